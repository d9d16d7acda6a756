/*
 * Builds heatmap images from a tab-separated text table through one tabbed window. Loading a file
 * parses it into listOfRows, a list of string lists. Its first row holds header and column labels,
 * and each later row holds two label fields followed by numbers. On Generate, one of two drawing
 * methods sizes a bitmap, draws labels and one colored shape per number, and then saves the bitmap
 * in the chosen format. The two methods bin values against either the whole dataset's range or
 * each row's own range. The form's controls hold every setting between calls, and generation is
 * refused until a file has loaded without error.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.IO;
using System.Diagnostics;
using System.Collections;

namespace HeatmapBuilder
{
	public class HeatmapBuilder_Main : System.Windows.Forms.Form
	{
		/// <summary>
		/// Rows of the loaded file, each an ArrayList of that line's non-empty tab-separated fields
		/// as strings. Row 0 is the header: its first two fields head the label columns and the
		/// rest become column labels. In later rows, fields 0 and 1 are row labels and fields 2
		/// onward must parse as numbers. The list is replaced on every load, including failed ones,
		/// and stays null until the first file is chosen.
		/// </summary>
		private System.Collections.ArrayList listOfRows;
		private System.Windows.Forms.Button inputFileButton;
		/// <summary>
		/// Range 1 to 99, default 50. The generators read the bin count from this bar's Value, not
		/// from the text box; the two controls mirror each other through their event handlers.
		/// </summary>
		private System.Windows.Forms.TrackBar numBinsTrackBar;
		private System.Windows.Forms.GroupBox numBinsGroupBox;
		private System.Windows.Forms.Label minBinsLabel;
		private System.Windows.Forms.Label maxBinsLabel;
		/// <summary>
		/// Limited to two characters, so typed input can't exceed 99. Its TextChanged handler
		/// pushes the value into the track bar and records any problem on errorProvider.
		/// </summary>
		private System.Windows.Forms.TextBox numBinsTextBox;
		/// <summary>
		/// Besides showing an icon, its message for numBinsTextBox acts as a flag: generation
		/// refuses to run while that message is non-empty.
		/// </summary>
		private System.Windows.Forms.ErrorProvider errorProvider;
		private System.Windows.Forms.Button imageGenerationButton;
		/// <summary>
		/// Its FileName doubles as the path of the loaded file. The parser, the link label handler
		/// and the success branch of the file button all read it.
		/// </summary>
		private System.Windows.Forms.OpenFileDialog openInputFileDialog;
		private System.Windows.Forms.TabControl tabControl;
		private System.Windows.Forms.TabPage mainTabPage;
		private System.Windows.Forms.LinkLabel fileLinkLabel;
		private System.Windows.Forms.GroupBox imagePropertiesGroupBox;
		private System.Windows.Forms.ColorDialog color1Dialog;
		/// <summary>
		/// Its Font is used both to measure label widths for auto sizing and to draw all text on
		/// the image; fontLabel previews the same font.
		/// </summary>
		private System.Windows.Forms.FontDialog fontDialog;
		private System.Windows.Forms.GroupBox fileGroupBox;
		private System.Windows.Forms.Button changeFontButton;
		private System.Windows.Forms.Label fontLabel;
		/// <summary>
		/// The button's BackColor is where the begin color for linear morphing is stored. It starts
		/// red and stays hidden until the linear checkbox is ticked.
		/// </summary>
		private System.Windows.Forms.Button color1Button;
		/// <summary>
		/// Stores the end color for linear morphing the same way, starting green.
		/// </summary>
		private System.Windows.Forms.Button color2Button;
		private System.Windows.Forms.ColorDialog color2Dialog;
		private System.Windows.Forms.Label color1Label;
		private System.Windows.Forms.Label color2Label;
		private System.Windows.Forms.TabPage aboutTabPage;
		private System.Windows.Forms.CheckBox gridLinesVisibleCheckBox;
		private System.Windows.Forms.SaveFileDialog saveImageDialog;
		private System.Windows.Forms.Label aboutLabel;
		private System.Windows.Forms.CheckBox openHeatmapCheckBox;
		/// <summary>
		/// The generators set Maximum to the row count and step once per drawn data row.
		/// </summary>
		private System.Windows.Forms.ProgressBar generateImageProgressBar;
		private System.Windows.Forms.StatusBar generateImageStatusBar;
		private System.Windows.Forms.TabPage imageTabPage;
		private System.Windows.Forms.TabPage colorFontTabPage;
		private System.Windows.Forms.GroupBox fileFormatGroupBox;
		private System.Windows.Forms.GroupBox colorGroupBox;
		private System.Windows.Forms.GroupBox fontGroupBox;
		private System.Windows.Forms.TabPage heatmapTabPage;
		private System.Windows.Forms.GroupBox sortingGroupBox;
		private System.Windows.Forms.RadioButton absValSortRadioButton;
		private System.Windows.Forms.RadioButton rowNormalSortRadioButton;
		private System.Windows.Forms.GroupBox heatmapFormatGroupBox;
		private System.Windows.Forms.RadioButton filledRectRadioButton;
		private System.Windows.Forms.RadioButton inkBlotRadioButton;
		private System.Windows.Forms.RadioButton vertFillRadioButton;
		private System.Windows.Forms.RadioButton horizontalFillRadioButton;
		private System.Windows.Forms.Label gridHeightLabel;
		/// <summary>
		/// Cell height in pixels, 1 to 50, default 12. It is also the height of the header label
		/// row and of the spare rows in auto sizing.
		/// </summary>
		private System.Windows.Forms.NumericUpDown gridHeightNumericUpDown;
		private System.Windows.Forms.Label gridWidthLabel;
		/// <summary>
		/// Cell width in pixels, 1 to 50, default 12. It also sets the gap column before the row
		/// labels and the spacing of column labels.
		/// </summary>
		private System.Windows.Forms.NumericUpDown gridWidthNumericUpDown;
		private System.Windows.Forms.Label imageWidthLabel;
		private System.Windows.Forms.Label imageHeightLabel;
		/// <summary>
		/// When unchecked, cells use a fixed red/green scheme split at the midpoint of the value
		/// range. When checked, colors are interpolated between the two color buttons.
		/// </summary>
		private System.Windows.Forms.CheckBox linearColorCheckBox;
		private System.Windows.Forms.GroupBox gridPropertiesGroupBox;
		private System.Windows.Forms.PictureBox horizontalFillPictureBox;
		private System.Windows.Forms.PictureBox vertFillPictureBox;
		private System.Windows.Forms.PictureBox inkBlotPictureBox;
		private System.Windows.Forms.PictureBox filledRectPictureBox;
		private System.Windows.Forms.NumericUpDown imageHeightNumericUpDown;
		private System.Windows.Forms.NumericUpDown imageWidthNumericUpDown;
		/// <summary>
		/// Checked by default. While checked, the bitmap size is computed from labels and grid, and
		/// the two size boxes are disabled and ignored.
		/// </summary>
		private System.Windows.Forms.CheckBox autoImageSizingCheckBox;
		private System.Windows.Forms.RichTextBox aboutTextBox;
		private System.Windows.Forms.CheckBox fitFontCheckBox;
		private System.Windows.Forms.Button defaultPropertiesButton;
		/// <summary>
		/// The generators compare each item's text literally to pick the save filter and the
		/// encoder, so renaming an item here means changing those comparisons too. Starts on "PNG
		/// file".
		/// </summary>
		private System.Windows.Forms.ListBox outputFileFormatListBox;
		private System.Windows.Forms.GroupBox columnLabelsGroupBox;
		/// <summary>
		/// Chooses whether column labels are drawn above the grid (rotated) or below it. This
		/// choice also changes the auto-sized image height by one row.
		/// </summary>
		private System.Windows.Forms.RadioButton colLabelsAboveRadioButton;
		private System.Windows.Forms.RadioButton colLabelsBelowRadioButton;
		private System.Windows.Forms.TabPage formatTabPage;
		/// <summary>
		/// With one column, only field 1 of each row is drawn as its label. With two columns, field
		/// 0 is drawn first, then field 1, offset by the widest field-0 label.
		/// </summary>
		private System.Windows.Forms.RadioButton oneLabelColRadioButton;
		private System.Windows.Forms.RadioButton twoLabelColsRadioButton;
		private System.Windows.Forms.GroupBox numLabelColsGroupBox;
		private System.Windows.Forms.PictureBox oneColPictureBox;
		private System.Windows.Forms.PictureBox twoColsPictureBox; 
		/// <summary>
		/// True only after BringoverFileData returns NoError, and every failed load resets it. The
		/// generate button and the link label both check it before acting.
		/// </summary>
		private bool inputFileNameSelected = false;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		/// <summary>
		/// Only builds the controls; no file is read here, so listOfRows is null until the first
		/// file selection.
		/// </summary>
		public HeatmapBuilder_Main()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Components in the container are released only on explicit disposal (disposing true);
			// the base call runs in both cases.
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(HeatmapBuilder_Main));
			this.inputFileButton = new System.Windows.Forms.Button();
			this.fileFormatGroupBox = new System.Windows.Forms.GroupBox();
			this.outputFileFormatListBox = new System.Windows.Forms.ListBox();
			this.numBinsTrackBar = new System.Windows.Forms.TrackBar();
			this.numBinsGroupBox = new System.Windows.Forms.GroupBox();
			this.numBinsTextBox = new System.Windows.Forms.TextBox();
			this.maxBinsLabel = new System.Windows.Forms.Label();
			this.minBinsLabel = new System.Windows.Forms.Label();
			this.errorProvider = new System.Windows.Forms.ErrorProvider();
			this.imageGenerationButton = new System.Windows.Forms.Button();
			this.tabControl = new System.Windows.Forms.TabControl();
			this.mainTabPage = new System.Windows.Forms.TabPage();
			this.fileGroupBox = new System.Windows.Forms.GroupBox();
			this.generateImageStatusBar = new System.Windows.Forms.StatusBar();
			this.generateImageProgressBar = new System.Windows.Forms.ProgressBar();
			this.openHeatmapCheckBox = new System.Windows.Forms.CheckBox();
			this.fileLinkLabel = new System.Windows.Forms.LinkLabel();
			this.heatmapTabPage = new System.Windows.Forms.TabPage();
			this.sortingGroupBox = new System.Windows.Forms.GroupBox();
			this.rowNormalSortRadioButton = new System.Windows.Forms.RadioButton();
			this.absValSortRadioButton = new System.Windows.Forms.RadioButton();
			this.heatmapFormatGroupBox = new System.Windows.Forms.GroupBox();
			this.horizontalFillPictureBox = new System.Windows.Forms.PictureBox();
			this.vertFillPictureBox = new System.Windows.Forms.PictureBox();
			this.inkBlotPictureBox = new System.Windows.Forms.PictureBox();
			this.filledRectPictureBox = new System.Windows.Forms.PictureBox();
			this.horizontalFillRadioButton = new System.Windows.Forms.RadioButton();
			this.vertFillRadioButton = new System.Windows.Forms.RadioButton();
			this.inkBlotRadioButton = new System.Windows.Forms.RadioButton();
			this.filledRectRadioButton = new System.Windows.Forms.RadioButton();
			this.imageTabPage = new System.Windows.Forms.TabPage();
			this.columnLabelsGroupBox = new System.Windows.Forms.GroupBox();
			this.colLabelsBelowRadioButton = new System.Windows.Forms.RadioButton();
			this.colLabelsAboveRadioButton = new System.Windows.Forms.RadioButton();
			this.defaultPropertiesButton = new System.Windows.Forms.Button();
			this.gridPropertiesGroupBox = new System.Windows.Forms.GroupBox();
			this.gridHeightNumericUpDown = new System.Windows.Forms.NumericUpDown();
			this.gridWidthLabel = new System.Windows.Forms.Label();
			this.gridWidthNumericUpDown = new System.Windows.Forms.NumericUpDown();
			this.gridLinesVisibleCheckBox = new System.Windows.Forms.CheckBox();
			this.gridHeightLabel = new System.Windows.Forms.Label();
			this.imagePropertiesGroupBox = new System.Windows.Forms.GroupBox();
			this.imageHeightNumericUpDown = new System.Windows.Forms.NumericUpDown();
			this.autoImageSizingCheckBox = new System.Windows.Forms.CheckBox();
			this.imageWidthLabel = new System.Windows.Forms.Label();
			this.imageHeightLabel = new System.Windows.Forms.Label();
			this.imageWidthNumericUpDown = new System.Windows.Forms.NumericUpDown();
			this.formatTabPage = new System.Windows.Forms.TabPage();
			this.numLabelColsGroupBox = new System.Windows.Forms.GroupBox();
			this.twoColsPictureBox = new System.Windows.Forms.PictureBox();
			this.oneColPictureBox = new System.Windows.Forms.PictureBox();
			this.oneLabelColRadioButton = new System.Windows.Forms.RadioButton();
			this.twoLabelColsRadioButton = new System.Windows.Forms.RadioButton();
			this.colorFontTabPage = new System.Windows.Forms.TabPage();
			this.fontGroupBox = new System.Windows.Forms.GroupBox();
			this.fitFontCheckBox = new System.Windows.Forms.CheckBox();
			this.fontLabel = new System.Windows.Forms.Label();
			this.changeFontButton = new System.Windows.Forms.Button();
			this.colorGroupBox = new System.Windows.Forms.GroupBox();
			this.linearColorCheckBox = new System.Windows.Forms.CheckBox();
			this.color2Label = new System.Windows.Forms.Label();
			this.color1Label = new System.Windows.Forms.Label();
			this.color2Button = new System.Windows.Forms.Button();
			this.color1Button = new System.Windows.Forms.Button();
			this.aboutTabPage = new System.Windows.Forms.TabPage();
			this.aboutTextBox = new System.Windows.Forms.RichTextBox();
			this.aboutLabel = new System.Windows.Forms.Label();
			this.color1Dialog = new System.Windows.Forms.ColorDialog();
			this.fontDialog = new System.Windows.Forms.FontDialog();
			this.color2Dialog = new System.Windows.Forms.ColorDialog();
			this.saveImageDialog = new System.Windows.Forms.SaveFileDialog();
			this.openInputFileDialog = new System.Windows.Forms.OpenFileDialog();
			this.fileFormatGroupBox.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.numBinsTrackBar)).BeginInit();
			this.numBinsGroupBox.SuspendLayout();
			this.tabControl.SuspendLayout();
			this.mainTabPage.SuspendLayout();
			this.fileGroupBox.SuspendLayout();
			this.heatmapTabPage.SuspendLayout();
			this.sortingGroupBox.SuspendLayout();
			this.heatmapFormatGroupBox.SuspendLayout();
			this.imageTabPage.SuspendLayout();
			this.columnLabelsGroupBox.SuspendLayout();
			this.gridPropertiesGroupBox.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.gridHeightNumericUpDown)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.gridWidthNumericUpDown)).BeginInit();
			this.imagePropertiesGroupBox.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.imageHeightNumericUpDown)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.imageWidthNumericUpDown)).BeginInit();
			this.formatTabPage.SuspendLayout();
			this.numLabelColsGroupBox.SuspendLayout();
			this.colorFontTabPage.SuspendLayout();
			this.fontGroupBox.SuspendLayout();
			this.colorGroupBox.SuspendLayout();
			this.aboutTabPage.SuspendLayout();
			this.SuspendLayout();
			// 
			// inputFileButton
			// 
			this.inputFileButton.Location = new System.Drawing.Point(16, 24);
			this.inputFileButton.Name = "inputFileButton";
			this.inputFileButton.Size = new System.Drawing.Size(96, 32);
			this.inputFileButton.TabIndex = 0;
			this.inputFileButton.Text = "Select input file";
			this.inputFileButton.Click += new System.EventHandler(this.inputFileButton_Click);
			// 
			// fileFormatGroupBox
			// 
			this.fileFormatGroupBox.Controls.Add(this.outputFileFormatListBox);
			this.fileFormatGroupBox.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.fileFormatGroupBox.Location = new System.Drawing.Point(8, 280);
			this.fileFormatGroupBox.Name = "fileFormatGroupBox";
			this.fileFormatGroupBox.Size = new System.Drawing.Size(192, 112);
			this.fileFormatGroupBox.TabIndex = 11;
			this.fileFormatGroupBox.TabStop = false;
			this.fileFormatGroupBox.Text = "Output file format";
			// 
			// outputFileFormatListBox
			// 
			this.outputFileFormatListBox.Items.AddRange(new object[] {
																	 "PNG file",
																	 "GIF file",
																		 "JPEG file",
																		 "BMP file",
																		 "TIFF file"});
			this.outputFileFormatListBox.Location = new System.Drawing.Point(16, 24);
			this.outputFileFormatListBox.Name = "outputFileFormatListBox";
			this.outputFileFormatListBox.Size = new System.Drawing.Size(104, 69);
			this.outputFileFormatListBox.TabIndex = 7;
			this.outputFileFormatListBox.SelectedItem = "PNG file";
			// 
			// numBinsTrackBar
			// 
			this.numBinsTrackBar.LargeChange = 3;
			this.numBinsTrackBar.Location = new System.Drawing.Point(24, 32);
			this.numBinsTrackBar.Maximum = 99;
			this.numBinsTrackBar.Minimum = 1;
			this.numBinsTrackBar.Name = "numBinsTrackBar";
			this.numBinsTrackBar.Size = new System.Drawing.Size(336, 45);
			this.numBinsTrackBar.TabIndex = 2;
			this.numBinsTrackBar.TickFrequency = 3;
			this.numBinsTrackBar.Value = 50;
			this.numBinsTrackBar.Scroll += new System.EventHandler(this.numBinsTrackBar_Scroll);
			// 
			// numBinsGroupBox
			// 
			this.numBinsGroupBox.Controls.Add(this.numBinsTextBox);
			this.numBinsGroupBox.Controls.Add(this.maxBinsLabel);
			this.numBinsGroupBox.Controls.Add(this.minBinsLabel);
			this.numBinsGroupBox.Controls.Add(this.numBinsTrackBar);
			this.numBinsGroupBox.Location = new System.Drawing.Point(8, 80);
			this.numBinsGroupBox.Name = "numBinsGroupBox";
			this.numBinsGroupBox.Size = new System.Drawing.Size(400, 128);
			this.numBinsGroupBox.TabIndex = 1;
			this.numBinsGroupBox.TabStop = false;
			this.numBinsGroupBox.Text = "Number of bins for sorting";
			// 
			// numBinsTextBox
			// 
			this.numBinsTextBox.Location = new System.Drawing.Point(176, 88);
			this.numBinsTextBox.MaxLength = 2;
			this.numBinsTextBox.Name = "numBinsTextBox";
			this.numBinsTextBox.Size = new System.Drawing.Size(48, 20);
			this.numBinsTextBox.TabIndex = 3;
			this.numBinsTextBox.Text = "50";
			this.numBinsTextBox.TextChanged += new System.EventHandler(this.numBinsTextBox_TextChanged);
			// 
			// maxBinsLabel
			// 
			this.maxBinsLabel.Location = new System.Drawing.Point(360, 32);
			this.maxBinsLabel.Name = "maxBinsLabel";
			this.maxBinsLabel.Size = new System.Drawing.Size(24, 16);
			this.maxBinsLabel.TabIndex = 10;
			this.maxBinsLabel.Text = "99";
			// 
			// minBinsLabel
			// 
			this.minBinsLabel.Location = new System.Drawing.Point(8, 32);
			this.minBinsLabel.Name = "minBinsLabel";
			this.minBinsLabel.Size = new System.Drawing.Size(16, 23);
			this.minBinsLabel.TabIndex = 9;
			this.minBinsLabel.Text = "1";
			// 
			// errorProvider
			// 
			this.errorProvider.ContainerControl = this;
			// 
			// imageGenerationButton
			// 
			this.imageGenerationButton.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.imageGenerationButton.Location = new System.Drawing.Point(144, 192);
			this.imageGenerationButton.Name = "imageGenerationButton";
			this.imageGenerationButton.Size = new System.Drawing.Size(112, 48);
			this.imageGenerationButton.TabIndex = 3;
			this.imageGenerationButton.Text = "Generate image file";
			this.imageGenerationButton.Click += new System.EventHandler(this.imageGenerationButton_Click);
			// 
			// tabControl
			// 
			this.tabControl.Controls.Add(this.mainTabPage);
			this.tabControl.Controls.Add(this.heatmapTabPage);
			this.tabControl.Controls.Add(this.imageTabPage);
			this.tabControl.Controls.Add(this.formatTabPage);
			this.tabControl.Controls.Add(this.colorFontTabPage);
			this.tabControl.Controls.Add(this.aboutTabPage);
			this.tabControl.Location = new System.Drawing.Point(8, 8);
			this.tabControl.Name = "tabControl";
			this.tabControl.SelectedIndex = 0;
			this.tabControl.Size = new System.Drawing.Size(424, 432);
			this.tabControl.TabIndex = 10;
			// 
			// mainTabPage
			// 
			this.mainTabPage.Controls.Add(this.fileGroupBox);
			this.mainTabPage.Location = new System.Drawing.Point(4, 22);
			this.mainTabPage.Name = "mainTabPage";
			this.mainTabPage.Size = new System.Drawing.Size(416, 406);
			this.mainTabPage.TabIndex = 0;
			this.mainTabPage.Text = "Main";
			// 
			// fileGroupBox
			// 
			this.fileGroupBox.Controls.Add(this.generateImageStatusBar);
			this.fileGroupBox.Controls.Add(this.generateImageProgressBar);
			this.fileGroupBox.Controls.Add(this.openHeatmapCheckBox);
			this.fileGroupBox.Controls.Add(this.inputFileButton);
			this.fileGroupBox.Controls.Add(this.imageGenerationButton);
			this.fileGroupBox.Controls.Add(this.fileLinkLabel);
			this.fileGroupBox.Location = new System.Drawing.Point(8, 8);
			this.fileGroupBox.Name = "fileGroupBox";
			this.fileGroupBox.Size = new System.Drawing.Size(400, 384);
			this.fileGroupBox.TabIndex = 12;
			this.fileGroupBox.TabStop = false;
			this.fileGroupBox.Text = "Input and output";
			// 
			// generateImageStatusBar
			// 
			this.generateImageStatusBar.Location = new System.Drawing.Point(3, 357);
			this.generateImageStatusBar.Name = "generateImageStatusBar";
			this.generateImageStatusBar.Size = new System.Drawing.Size(394, 24);
			this.generateImageStatusBar.SizingGrip = false;
			this.generateImageStatusBar.TabIndex = 14;
			// 
			// generateImageProgressBar
			// 
			this.generateImageProgressBar.Location = new System.Drawing.Point(16, 328);
			this.generateImageProgressBar.Name = "generateImageProgressBar";
			this.generateImageProgressBar.Size = new System.Drawing.Size(368, 23);
			this.generateImageProgressBar.TabIndex = 13;
			// 
			// openHeatmapCheckBox
			// 
			this.openHeatmapCheckBox.Checked = true;
			this.openHeatmapCheckBox.CheckState = System.Windows.Forms.CheckState.Checked;
			this.openHeatmapCheckBox.Location = new System.Drawing.Point(16, 88);
			this.openHeatmapCheckBox.Name = "openHeatmapCheckBox";
			this.openHeatmapCheckBox.Size = new System.Drawing.Size(136, 40);
			this.openHeatmapCheckBox.TabIndex = 2;
			this.openHeatmapCheckBox.Text = "Open heatmap after generation";
			// 
			// fileLinkLabel
			// 
			this.fileLinkLabel.Location = new System.Drawing.Point(144, 32);
			this.fileLinkLabel.Name = "fileLinkLabel";
			this.fileLinkLabel.Size = new System.Drawing.Size(240, 96);
			this.fileLinkLabel.TabIndex = 1;
			this.fileLinkLabel.TabStop = true;
			this.fileLinkLabel.Text = "File not selected";
			this.fileLinkLabel.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.fileLinkLabel_LinkClicked);
			// 
			// heatmapTabPage
			// 
			this.heatmapTabPage.Controls.Add(this.sortingGroupBox);
			this.heatmapTabPage.Controls.Add(this.numBinsGroupBox);
			this.heatmapTabPage.Controls.Add(this.heatmapFormatGroupBox);
			this.heatmapTabPage.Location = new System.Drawing.Point(4, 22);
			this.heatmapTabPage.Name = "heatmapTabPage";
			this.heatmapTabPage.Size = new System.Drawing.Size(416, 406);
			this.heatmapTabPage.TabIndex = 4;
			this.heatmapTabPage.Text = "Heatmap";
			// 
			// sortingGroupBox
			// 
			this.sortingGroupBox.Controls.Add(this.rowNormalSortRadioButton);
			this.sortingGroupBox.Controls.Add(this.absValSortRadioButton);
			this.sortingGroupBox.Location = new System.Drawing.Point(8, 8);
			this.sortingGroupBox.Name = "sortingGroupBox";
			this.sortingGroupBox.Size = new System.Drawing.Size(400, 64);
			this.sortingGroupBox.TabIndex = 0;
			this.sortingGroupBox.TabStop = false;
			this.sortingGroupBox.Text = "Color bin sorting method";
			// 
			// rowNormalSortRadioButton
			// 
			this.rowNormalSortRadioButton.Checked = true;
			this.rowNormalSortRadioButton.Location = new System.Drawing.Point(40, 24);
			this.rowNormalSortRadioButton.Name = "rowNormalSortRadioButton";
			this.rowNormalSortRadioButton.Size = new System.Drawing.Size(144, 24);
			this.rowNormalSortRadioButton.TabIndex = 0;
			this.rowNormalSortRadioButton.TabStop = true;
			this.rowNormalSortRadioButton.Text = "Row-normalized sorting";
			// 
			// absValSortRadioButton
			// 
			this.absValSortRadioButton.Location = new System.Drawing.Point(224, 24);
			this.absValSortRadioButton.Name = "absValSortRadioButton";
			this.absValSortRadioButton.Size = new System.Drawing.Size(160, 24);
			this.absValSortRadioButton.TabIndex = 1;
			this.absValSortRadioButton.TabStop = true;
			this.absValSortRadioButton.Text = "Dataset-normalized sorting";
			// 
			// heatmapFormatGroupBox
			// 
			this.heatmapFormatGroupBox.Controls.Add(this.horizontalFillPictureBox);
			this.heatmapFormatGroupBox.Controls.Add(this.vertFillPictureBox);
			this.heatmapFormatGroupBox.Controls.Add(this.inkBlotPictureBox);
			this.heatmapFormatGroupBox.Controls.Add(this.filledRectPictureBox);
			this.heatmapFormatGroupBox.Controls.Add(this.horizontalFillRadioButton);
			this.heatmapFormatGroupBox.Controls.Add(this.vertFillRadioButton);
			this.heatmapFormatGroupBox.Controls.Add(this.inkBlotRadioButton);
			this.heatmapFormatGroupBox.Controls.Add(this.filledRectRadioButton);
			this.heatmapFormatGroupBox.Location = new System.Drawing.Point(8, 216);
			this.heatmapFormatGroupBox.Name = "heatmapFormatGroupBox";
			this.heatmapFormatGroupBox.Size = new System.Drawing.Size(400, 184);
			this.heatmapFormatGroupBox.TabIndex = 2;
			this.heatmapFormatGroupBox.TabStop = false;
			this.heatmapFormatGroupBox.Text = "Heatmap format";
			// 
			// horizontalFillPictureBox
			// 
			this.horizontalFillPictureBox.Image = ((System.Drawing.Image)(resources.GetObject("horizontalFillPictureBox.Image")));
			this.horizontalFillPictureBox.Location = new System.Drawing.Point(304, 104);
			this.horizontalFillPictureBox.Name = "horizontalFillPictureBox";
			this.horizontalFillPictureBox.Size = new System.Drawing.Size(60, 60);
			this.horizontalFillPictureBox.TabIndex = 7;
			this.horizontalFillPictureBox.TabStop = false;
			// 
			// vertFillPictureBox
			// 
			this.vertFillPictureBox.Image = ((System.Drawing.Image)(resources.GetObject("vertFillPictureBox.Image")));
			this.vertFillPictureBox.Location = new System.Drawing.Point(112, 104);
			this.vertFillPictureBox.Name = "vertFillPictureBox";
			this.vertFillPictureBox.Size = new System.Drawing.Size(60, 60);
			this.vertFillPictureBox.TabIndex = 6;
			this.vertFillPictureBox.TabStop = false;
			// 
			// inkBlotPictureBox
			// 
			this.inkBlotPictureBox.Image = ((System.Drawing.Image)(resources.GetObject("inkBlotPictureBox.Image")));
			this.inkBlotPictureBox.Location = new System.Drawing.Point(304, 24);
			this.inkBlotPictureBox.Name = "inkBlotPictureBox";
			this.inkBlotPictureBox.Size = new System.Drawing.Size(60, 60);
			this.inkBlotPictureBox.TabIndex = 5;
			this.inkBlotPictureBox.TabStop = false;
			// 
			// filledRectPictureBox
			// 
			this.filledRectPictureBox.Image = ((System.Drawing.Image)(resources.GetObject("filledRectPictureBox.Image")));
			this.filledRectPictureBox.Location = new System.Drawing.Point(112, 24);
			this.filledRectPictureBox.Name = "filledRectPictureBox";
			this.filledRectPictureBox.Size = new System.Drawing.Size(60, 60);
			this.filledRectPictureBox.TabIndex = 4;
			this.filledRectPictureBox.TabStop = false;
			// 
			// horizontalFillRadioButton
			// 
			this.horizontalFillRadioButton.Location = new System.Drawing.Point(216, 104);
			this.horizontalFillRadioButton.Name = "horizontalFillRadioButton";
			this.horizontalFillRadioButton.TabIndex = 7;
			this.horizontalFillRadioButton.TabStop = true;
			this.horizontalFillRadioButton.Text = "Horizontal fill";
			// 
			// vertFillRadioButton
			// 
			this.vertFillRadioButton.Location = new System.Drawing.Point(16, 104);
			this.vertFillRadioButton.Name = "vertFillRadioButton";
			this.vertFillRadioButton.TabIndex = 6;
			this.vertFillRadioButton.TabStop = true;
			this.vertFillRadioButton.Text = "Vertical fill";
			// 
			// inkBlotRadioButton
			// 
			this.inkBlotRadioButton.Location = new System.Drawing.Point(216, 24);
			this.inkBlotRadioButton.Name = "inkBlotRadioButton";
			this.inkBlotRadioButton.TabIndex = 5;
			this.inkBlotRadioButton.TabStop = true;
			this.inkBlotRadioButton.Text = "Ink blot";
			// 
			// filledRectRadioButton
			// 
			this.filledRectRadioButton.Checked = true;
			this.filledRectRadioButton.Location = new System.Drawing.Point(16, 24);
			this.filledRectRadioButton.Name = "filledRectRadioButton";
			this.filledRectRadioButton.TabIndex = 4;
			this.filledRectRadioButton.TabStop = true;
			this.filledRectRadioButton.Text = "Filled rectangle";
			// 
			// imageTabPage
			// 
			this.imageTabPage.Controls.Add(this.columnLabelsGroupBox);
			this.imageTabPage.Controls.Add(this.defaultPropertiesButton);
			this.imageTabPage.Controls.Add(this.gridPropertiesGroupBox);
			this.imageTabPage.Controls.Add(this.imagePropertiesGroupBox);
			this.imageTabPage.Controls.Add(this.fileFormatGroupBox);
			this.imageTabPage.Location = new System.Drawing.Point(4, 22);
			this.imageTabPage.Name = "imageTabPage";
			this.imageTabPage.Size = new System.Drawing.Size(416, 406);
			this.imageTabPage.TabIndex = 1;
			this.imageTabPage.Text = "Image";
			// 
			// columnLabelsGroupBox
			// 
			this.columnLabelsGroupBox.Controls.Add(this.colLabelsBelowRadioButton);
			this.columnLabelsGroupBox.Controls.Add(this.colLabelsAboveRadioButton);
			this.columnLabelsGroupBox.Location = new System.Drawing.Point(208, 280);
			this.columnLabelsGroupBox.Name = "columnLabelsGroupBox";
			this.columnLabelsGroupBox.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
			this.columnLabelsGroupBox.Size = new System.Drawing.Size(200, 112);
			this.columnLabelsGroupBox.TabIndex = 12;
			this.columnLabelsGroupBox.TabStop = false;
			this.columnLabelsGroupBox.Text = "Column labels";
			// 
			// colLabelsBelowRadioButton
			// 
			this.colLabelsBelowRadioButton.Location = new System.Drawing.Point(32, 72);
			this.colLabelsBelowRadioButton.Name = "colLabelsBelowRadioButton";
			this.colLabelsBelowRadioButton.TabIndex = 9;
			this.colLabelsBelowRadioButton.Text = "Below heatmap";
			// 
			// colLabelsAboveRadioButton
			// 
			this.colLabelsAboveRadioButton.Checked = true;
			this.colLabelsAboveRadioButton.Location = new System.Drawing.Point(32, 24);
			this.colLabelsAboveRadioButton.Name = "colLabelsAboveRadioButton";
			this.colLabelsAboveRadioButton.TabIndex = 8;
			this.colLabelsAboveRadioButton.TabStop = true;
			this.colLabelsAboveRadioButton.Text = "Above heatmap";
			// 
			// defaultPropertiesButton
			// 
			this.defaultPropertiesButton.Location = new System.Drawing.Point(128, 240);
			this.defaultPropertiesButton.Name = "defaultPropertiesButton";
			this.defaultPropertiesButton.Size = new System.Drawing.Size(152, 40);
			this.defaultPropertiesButton.TabIndex = 6;
			this.defaultPropertiesButton.Text = "Restore default image/grid properties";
			this.defaultPropertiesButton.Click += new System.EventHandler(this.defaultPropertiesButton_Click);
			// 
			// gridPropertiesGroupBox
			// 
			this.gridPropertiesGroupBox.Controls.Add(this.gridHeightNumericUpDown);
			this.gridPropertiesGroupBox.Controls.Add(this.gridWidthLabel);
			this.gridPropertiesGroupBox.Controls.Add(this.gridWidthNumericUpDown);
			this.gridPropertiesGroupBox.Controls.Add(this.gridLinesVisibleCheckBox);
			this.gridPropertiesGroupBox.Controls.Add(this.gridHeightLabel);
			this.gridPropertiesGroupBox.Location = new System.Drawing.Point(208, 8);
			this.gridPropertiesGroupBox.Name = "gridPropertiesGroupBox";
			this.gridPropertiesGroupBox.Size = new System.Drawing.Size(200, 224);
			this.gridPropertiesGroupBox.TabIndex = 1;
			this.gridPropertiesGroupBox.TabStop = false;
			this.gridPropertiesGroupBox.Text = "Grid properties";
			// 
			// gridHeightNumericUpDown
			// 
			this.gridHeightNumericUpDown.Location = new System.Drawing.Point(24, 80);
			this.gridHeightNumericUpDown.Maximum = new System.Decimal(new int[] {
																				50,
																				0,
																				0,
																				0});
			this.gridHeightNumericUpDown.Minimum = new System.Decimal(new int[] {
																				1,
																				0,
																				0,
																				0});
			this.gridHeightNumericUpDown.Name = "gridHeightNumericUpDown";
			this.gridHeightNumericUpDown.Size = new System.Drawing.Size(40, 20);
			this.gridHeightNumericUpDown.TabIndex = 3;
			this.gridHeightNumericUpDown.Value = new System.Decimal(new int[] {
																				  12,
																				  0,
																				  0,
																				  0});
			this.gridHeightNumericUpDown.Validating += new System.ComponentModel.CancelEventHandler(this.gridHeightNumericUpDown_Validating);
			this.gridHeightNumericUpDown.ValueChanged += new System.EventHandler(this.gridHeightNumericUpDown_ValueChanged);
			// 
			// gridWidthLabel
			// 
			this.gridWidthLabel.Location = new System.Drawing.Point(24, 152);
			this.gridWidthLabel.Name = "gridWidthLabel";
			this.gridWidthLabel.Size = new System.Drawing.Size(56, 16);
			this.gridWidthLabel.TabIndex = 8;
			this.gridWidthLabel.Text = "Grid width";
			// 
			// gridWidthNumericUpDown
			// 
			this.gridWidthNumericUpDown.Location = new System.Drawing.Point(24, 168);
			this.gridWidthNumericUpDown.Maximum = new System.Decimal(new int[] {
																				   50,
																				   0,
																				   0,
																				   0});
			this.gridWidthNumericUpDown.Minimum = new System.Decimal(new int[] {
																				   1,
																				   0,
																				   0,
																				   0});
			this.gridWidthNumericUpDown.Name = "gridWidthNumericUpDown";
			this.gridWidthNumericUpDown.Size = new System.Drawing.Size(40, 20);
			this.gridWidthNumericUpDown.TabIndex = 4;
			this.gridWidthNumericUpDown.Value = new System.Decimal(new int[] {
																				 12,
																				 0,
																				 0,
																				 0});
			this.gridWidthNumericUpDown.Validating += new System.ComponentModel.CancelEventHandler(this.gridWidthNumericUpDown_Validating);
			this.gridWidthNumericUpDown.ValueChanged += new System.EventHandler(this.gridWidthNumericUpDown_ValueChanged);
			// 
			// gridLinesVisibleCheckBox
			// 
			this.gridLinesVisibleCheckBox.Location = new System.Drawing.Point(104, 104);
			this.gridLinesVisibleCheckBox.Name = "gridLinesVisibleCheckBox";
			this.gridLinesVisibleCheckBox.Size = new System.Drawing.Size(72, 40);
			this.gridLinesVisibleCheckBox.TabIndex = 5;
			this.gridLinesVisibleCheckBox.Text = "Grid lines visible";
			// 
			// gridHeightLabel
			// 
			this.gridHeightLabel.Location = new System.Drawing.Point(24, 64);
			this.gridHeightLabel.Name = "gridHeightLabel";
			this.gridHeightLabel.Size = new System.Drawing.Size(64, 16);
			this.gridHeightLabel.TabIndex = 5;
			this.gridHeightLabel.Text = "Grid height";
			// 
			// imagePropertiesGroupBox
			// 
			this.imagePropertiesGroupBox.Controls.Add(this.imageHeightNumericUpDown);
			this.imagePropertiesGroupBox.Controls.Add(this.autoImageSizingCheckBox);
			this.imagePropertiesGroupBox.Controls.Add(this.imageWidthLabel);
			this.imagePropertiesGroupBox.Controls.Add(this.imageHeightLabel);
			this.imagePropertiesGroupBox.Controls.Add(this.imageWidthNumericUpDown);
			this.imagePropertiesGroupBox.Location = new System.Drawing.Point(8, 8);
			this.imagePropertiesGroupBox.Name = "imagePropertiesGroupBox";
			this.imagePropertiesGroupBox.Size = new System.Drawing.Size(192, 224);
			this.imagePropertiesGroupBox.TabIndex = 0;
			this.imagePropertiesGroupBox.TabStop = false;
			this.imagePropertiesGroupBox.Text = "Image properties";
			// 
			// imageHeightNumericUpDown
			// 
			this.imageHeightNumericUpDown.Enabled = false;
			this.imageHeightNumericUpDown.Location = new System.Drawing.Point(104, 80);
			this.imageHeightNumericUpDown.Maximum = new System.Decimal(new int[] {
																					 30000,
																					 0,
																					 0,
																					 0});
			this.imageHeightNumericUpDown.Minimum = new System.Decimal(new int[] {
																					 1,
																					 0,
																					 0,
																					 0});
			this.imageHeightNumericUpDown.Name = "imageHeightNumericUpDown";
			this.imageHeightNumericUpDown.Size = new System.Drawing.Size(56, 20);
			this.imageHeightNumericUpDown.TabIndex = 1;
			this.imageHeightNumericUpDown.Value = new System.Decimal(new int[] {
																				   1000,
																				   0,
																				   0,
																				   0});
			this.imageHeightNumericUpDown.Validating += new System.ComponentModel.CancelEventHandler(this.imageHeightNumericUpDown_Validating);
			// 
			// autoImageSizingCheckBox
			// 
			this.autoImageSizingCheckBox.Checked = true;
			this.autoImageSizingCheckBox.CheckState = System.Windows.Forms.CheckState.Checked;
			this.autoImageSizingCheckBox.Location = new System.Drawing.Point(16, 104);
			this.autoImageSizingCheckBox.Name = "autoImageSizingCheckBox";
			this.autoImageSizingCheckBox.Size = new System.Drawing.Size(112, 32);
			this.autoImageSizingCheckBox.TabIndex = 0;
			this.autoImageSizingCheckBox.Text = "Automatic image sizing";
			this.autoImageSizingCheckBox.CheckedChanged += new System.EventHandler(this.autoImageSizingCheckBox_CheckedChanged);
			// 
			// imageWidthLabel
			// 
			this.imageWidthLabel.ForeColor = System.Drawing.SystemColors.GrayText;
			this.imageWidthLabel.Location = new System.Drawing.Point(104, 152);
			this.imageWidthLabel.Name = "imageWidthLabel";
			this.imageWidthLabel.Size = new System.Drawing.Size(72, 16);
			this.imageWidthLabel.TabIndex = 3;
			this.imageWidthLabel.Text = "Image width";
			// 
			// imageHeightLabel
			// 
			this.imageHeightLabel.ForeColor = System.Drawing.SystemColors.GrayText;
			this.imageHeightLabel.Location = new System.Drawing.Point(104, 64);
			this.imageHeightLabel.Name = "imageHeightLabel";
			this.imageHeightLabel.Size = new System.Drawing.Size(72, 16);
			this.imageHeightLabel.TabIndex = 2;
			this.imageHeightLabel.Text = "Image height";
			// 
			// imageWidthNumericUpDown
			// 
			this.imageWidthNumericUpDown.Enabled = false;
			this.imageWidthNumericUpDown.Location = new System.Drawing.Point(104, 168);
			this.imageWidthNumericUpDown.Maximum = new System.Decimal(new int[] {
																					30000,
																					0,
																					0,
																					0});
			this.imageWidthNumericUpDown.Minimum = new System.Decimal(new int[] {
																					1,
																					0,
																					0,
																					0});
			this.imageWidthNumericUpDown.Name = "imageWidthNumericUpDown";
			this.imageWidthNumericUpDown.Size = new System.Drawing.Size(56, 20);
			this.imageWidthNumericUpDown.TabIndex = 2;
			this.imageWidthNumericUpDown.Value = new System.Decimal(new int[] {
																				  1000,
																				  0,
																				  0,
																				  0});
			this.imageWidthNumericUpDown.Validating += new System.ComponentModel.CancelEventHandler(this.imageWidthNumericUpDown_Validating);
			// 
			// formatTabPage
			// 
			this.formatTabPage.Controls.Add(this.numLabelColsGroupBox);
			this.formatTabPage.Location = new System.Drawing.Point(4, 22);
			this.formatTabPage.Name = "formatTabPage";
			this.formatTabPage.Size = new System.Drawing.Size(416, 406);
			this.formatTabPage.TabIndex = 5;
			this.formatTabPage.Text = "Format";
			// 
			// numLabelColsGroupBox
			// 
			this.numLabelColsGroupBox.Controls.Add(this.twoColsPictureBox);
			this.numLabelColsGroupBox.Controls.Add(this.oneColPictureBox);
			this.numLabelColsGroupBox.Controls.Add(this.oneLabelColRadioButton);
			this.numLabelColsGroupBox.Controls.Add(this.twoLabelColsRadioButton);
			this.numLabelColsGroupBox.Location = new System.Drawing.Point(16, 16);
			this.numLabelColsGroupBox.Name = "numLabelColsGroupBox";
			this.numLabelColsGroupBox.Size = new System.Drawing.Size(384, 152);
			this.numLabelColsGroupBox.TabIndex = 2;
			this.numLabelColsGroupBox.TabStop = false;
			this.numLabelColsGroupBox.Text = "Number of vertical label columns";
			// 
			// twoColsPictureBox
			// 
			this.twoColsPictureBox.Image = ((System.Drawing.Image)(resources.GetObject("twoColsPictureBox.Image")));
			this.twoColsPictureBox.Location = new System.Drawing.Point(176, 24);
			this.twoColsPictureBox.Name = "twoColsPictureBox";
			this.twoColsPictureBox.Size = new System.Drawing.Size(144, 88);
			this.twoColsPictureBox.TabIndex = 3;
			this.twoColsPictureBox.TabStop = false;
			// 
			// oneColPictureBox
			// 
			this.oneColPictureBox.Image = ((System.Drawing.Image)(resources.GetObject("oneColPictureBox.Image")));
			this.oneColPictureBox.Location = new System.Drawing.Point(8, 24);
			this.oneColPictureBox.Name = "oneColPictureBox";
			this.oneColPictureBox.Size = new System.Drawing.Size(104, 88);
			this.oneColPictureBox.TabIndex = 2;
			this.oneColPictureBox.TabStop = false;
			// 
			// oneLabelColRadioButton
			// 
			this.oneLabelColRadioButton.Checked = true;
			this.oneLabelColRadioButton.Location = new System.Drawing.Point(8, 120);
			this.oneLabelColRadioButton.Name = "oneLabelColRadioButton";
			this.oneLabelColRadioButton.Size = new System.Drawing.Size(88, 24);
			this.oneLabelColRadioButton.TabIndex = 0;
			this.oneLabelColRadioButton.TabStop = true;
			this.oneLabelColRadioButton.Text = "One column";
			// 
			// twoLabelColsRadioButton
			// 
			this.twoLabelColsRadioButton.Location = new System.Drawing.Point(184, 120);
			this.twoLabelColsRadioButton.Name = "twoLabelColsRadioButton";
			this.twoLabelColsRadioButton.Size = new System.Drawing.Size(96, 24);
			this.twoLabelColsRadioButton.TabIndex = 1;
			this.twoLabelColsRadioButton.Text = "Two columns";
			// 
			// colorFontTabPage
			// 
			this.colorFontTabPage.Controls.Add(this.fontGroupBox);
			this.colorFontTabPage.Controls.Add(this.colorGroupBox);
			this.colorFontTabPage.Location = new System.Drawing.Point(4, 22);
			this.colorFontTabPage.Name = "colorFontTabPage";
			this.colorFontTabPage.Size = new System.Drawing.Size(416, 406);
			this.colorFontTabPage.TabIndex = 3;
			this.colorFontTabPage.Text = "Color and font";
			// 
			// fontGroupBox
			// 
			this.fontGroupBox.Controls.Add(this.fitFontCheckBox);
			this.fontGroupBox.Controls.Add(this.fontLabel);
			this.fontGroupBox.Controls.Add(this.changeFontButton);
			this.fontGroupBox.Location = new System.Drawing.Point(8, 208);
			this.fontGroupBox.Name = "fontGroupBox";
			this.fontGroupBox.Size = new System.Drawing.Size(400, 184);
			this.fontGroupBox.TabIndex = 1;
			this.fontGroupBox.TabStop = false;
			this.fontGroupBox.Text = "Font";
			// 
			// fitFontCheckBox
			// 
			this.fitFontCheckBox.Checked = true;
			this.fitFontCheckBox.CheckState = System.Windows.Forms.CheckState.Checked;
			this.fitFontCheckBox.Location = new System.Drawing.Point(16, 32);
			this.fitFontCheckBox.Name = "fitFontCheckBox";
			this.fitFontCheckBox.TabIndex = 1;
			this.fitFontCheckBox.Text = "Fit font to grid";
			this.fitFontCheckBox.CheckedChanged += new System.EventHandler(this.fitFontCheckBox_CheckedChanged);
			// 
			// fontLabel
			// 
			this.fontLabel.Font = new System.Drawing.Font("Arial", 9F);
			this.fontLabel.Location = new System.Drawing.Point(136, 104);
			this.fontLabel.Name = "fontLabel";
			this.fontLabel.Size = new System.Drawing.Size(240, 64);
			this.fontLabel.TabIndex = 1;
			this.fontLabel.Text = "Current Font";
			// 
			// changeFontButton
			// 
			this.changeFontButton.Enabled = false;
			this.changeFontButton.Location = new System.Drawing.Point(16, 96);
			this.changeFontButton.Name = "changeFontButton";
			this.changeFontButton.Size = new System.Drawing.Size(96, 23);
			this.changeFontButton.TabIndex = 2;
			this.changeFontButton.Text = "Change font";
			this.changeFontButton.Click += new System.EventHandler(this.changeFontButton_Click);
			// 
			// colorGroupBox
			// 
			this.colorGroupBox.Controls.Add(this.linearColorCheckBox);
			this.colorGroupBox.Controls.Add(this.color2Label);
			this.colorGroupBox.Controls.Add(this.color1Label);
			this.colorGroupBox.Controls.Add(this.color2Button);
			this.colorGroupBox.Controls.Add(this.color1Button);
			this.colorGroupBox.Location = new System.Drawing.Point(8, 8);
			this.colorGroupBox.Name = "colorGroupBox";
			this.colorGroupBox.Size = new System.Drawing.Size(400, 184);
			this.colorGroupBox.TabIndex = 0;
			this.colorGroupBox.TabStop = false;
			this.colorGroupBox.Text = "Colors";
			// 
			// linearColorCheckBox
			// 
			this.linearColorCheckBox.Location = new System.Drawing.Point(24, 32);
			this.linearColorCheckBox.Name = "linearColorCheckBox";
			this.linearColorCheckBox.Size = new System.Drawing.Size(208, 24);
			this.linearColorCheckBox.TabIndex = 0;
			this.linearColorCheckBox.Text = "Use linear color morphing algorithm";
			this.linearColorCheckBox.CheckedChanged += new System.EventHandler(this.linearColorCheckBox_CheckedChanged);
			// 
			// color2Label
			// 
			this.color2Label.Location = new System.Drawing.Point(272, 72);
			this.color2Label.Name = "color2Label";
			this.color2Label.Size = new System.Drawing.Size(56, 16);
			this.color2Label.TabIndex = 6;
			this.color2Label.Text = "End color";
			this.color2Label.Visible = false;
			// 
			// color1Label
			// 
			this.color1Label.Location = new System.Drawing.Point(80, 72);
			this.color1Label.Name = "color1Label";
			this.color1Label.Size = new System.Drawing.Size(64, 23);
			this.color1Label.TabIndex = 5;
			this.color1Label.Text = "Begin color";
			this.color1Label.Visible = false;
			// 
			// color2Button
			// 
			this.color2Button.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(0)), ((System.Byte)(255)), ((System.Byte)(0)));
			this.color2Button.Enabled = false;
			this.color2Button.Location = new System.Drawing.Point(256, 104);
			this.color2Button.Name = "color2Button";
			this.color2Button.Size = new System.Drawing.Size(75, 48);
			this.color2Button.TabIndex = 4;
			this.color2Button.Visible = false;
			this.color2Button.Click += new System.EventHandler(this.color2Button_Click);
			// 
			// color1Button
			// 
			this.color1Button.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(255)), ((System.Byte)(0)), ((System.Byte)(0)));
			this.color1Button.Enabled = false;
			this.color1Button.Location = new System.Drawing.Point(72, 104);
			this.color1Button.Name = "color1Button";
			this.color1Button.Size = new System.Drawing.Size(80, 48);
			this.color1Button.TabIndex = 3;
			this.color1Button.Visible = false;
			this.color1Button.Click += new System.EventHandler(this.color1Button_Click);
			// 
			// aboutTabPage
			// 
			this.aboutTabPage.Controls.Add(this.aboutTextBox);
			this.aboutTabPage.Controls.Add(this.aboutLabel);
			this.aboutTabPage.Location = new System.Drawing.Point(4, 22);
			this.aboutTabPage.Name = "aboutTabPage";
			this.aboutTabPage.Size = new System.Drawing.Size(416, 406);
			this.aboutTabPage.TabIndex = 2;
			this.aboutTabPage.Text = "About";
			// 
			// aboutTextBox
			// 
			this.aboutTextBox.BackColor = System.Drawing.SystemColors.Info;
			this.aboutTextBox.Location = new System.Drawing.Point(40, 56);
			this.aboutTextBox.Name = "aboutTextBox";
			this.aboutTextBox.ReadOnly = true;
			this.aboutTextBox.Size = new System.Drawing.Size(336, 312);
			this.aboutTextBox.TabIndex = 3;
			this.aboutTextBox.TabStop = false;
			this.aboutTextBox.Text = "Heatmap development team\n\nC# coding: Sam Rivera\nAlgorithm development: Jordan Blake" +
				", Casey Morgan, Sam Rivera\nOriginal Perl script: Jordan Blake, Casey Morgan\n\nThanks to" +
				" Lee Porter and Robin Hale.\n\nCopyright © 2003\nInquiries to Sam Rive" +
				"ra (sam@cs.university.example) or Jordan Blake (jordan@university.example)";
			// 
			// aboutLabel
			// 
			this.aboutLabel.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.aboutLabel.Location = new System.Drawing.Point(32, 24);
			this.aboutLabel.Name = "aboutLabel";
			this.aboutLabel.Size = new System.Drawing.Size(288, 24);
			this.aboutLabel.TabIndex = 1;
			this.aboutLabel.Text = "Heatmap Builder ® Version 1.1";
			// 
			// HeatmapBuilder_Main
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(440, 446);
			this.Controls.Add(this.tabControl);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Fixed3D;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MaximizeBox = false;
			this.Name = "HeatmapBuilder_Main";
			this.Text = "Heatmap Builder";
			this.fileFormatGroupBox.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.numBinsTrackBar)).EndInit();
			this.numBinsGroupBox.ResumeLayout(false);
			this.tabControl.ResumeLayout(false);
			this.mainTabPage.ResumeLayout(false);
			this.fileGroupBox.ResumeLayout(false);
			this.heatmapTabPage.ResumeLayout(false);
			this.sortingGroupBox.ResumeLayout(false);
			this.heatmapFormatGroupBox.ResumeLayout(false);
			this.imageTabPage.ResumeLayout(false);
			this.columnLabelsGroupBox.ResumeLayout(false);
			this.gridPropertiesGroupBox.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.gridHeightNumericUpDown)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.gridWidthNumericUpDown)).EndInit();
			this.imagePropertiesGroupBox.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.imageHeightNumericUpDown)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.imageWidthNumericUpDown)).EndInit();
			this.formatTabPage.ResumeLayout(false);
			this.numLabelColsGroupBox.ResumeLayout(false);
			this.colorFontTabPage.ResumeLayout(false);
			this.fontGroupBox.ResumeLayout(false);
			this.colorGroupBox.ResumeLayout(false);
			this.aboutTabPage.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// The main entry point for the application.
		/// </summary>
		[STAThread]
		static void Main() 
		{
			// Runs the message loop with this form as the main window. [STAThread] matters because
			// the common dialogs this form opens need a single-threaded apartment.
			Application.Run(new HeatmapBuilder_Main());
		}

		/// <summary>
		/// Outcomes of BringoverFileData. Only NoError makes a file count as loaded, and each other
		/// code maps to its own message in inputFileButton_Click.
		/// </summary>
		private enum ErrorCodes {NoError, EmptyFile, UnequalCols, ColsLessThanThree, IOError, GeneralErr};

		/// <summary>
		/// Launches the dialog in which the file is selected.
		/// Errors are checked for and invalid files are disregarded.
		/// </summary>
		private void inputFileButton_Click(object sender, System.EventArgs e)
		{
			// The dialog is created once in InitializeComponent, so a cancelled selection keeps the
			// FileName of the loaded file, which the loader and the link label read.
			openInputFileDialog.Filter = "txt files (*.txt)|*.txt|All files (*.*)|*.*";
			// FilterIndex is 1-based, so this preselects the txt filter.
			openInputFileDialog.FilterIndex = 1;
			// With RestoreDirectory false, the process's current directory is left at the folder
			// the user browsed to.
			openInputFileDialog.RestoreDirectory = false;
			
			// Only OK triggers parsing. On cancel, the previous load state and link text stay as
			// they were.
			if(openInputFileDialog.ShowDialog() == DialogResult.OK)
			{
				// BringoverFileData replaces listOfRows before it reads, so on any failure the old
				// data is gone as well. Each failure branch therefore clears
				// inputFileNameSelected.
				ErrorCodes outcome = BringoverFileData();
				if (outcome == ErrorCodes.ColsLessThanThree)
				{
					MessageBox.Show(this, "Invalid file - must have two columns with text and at least one column with numerical data", 
					"Error!", MessageBoxButtons.OK, MessageBoxIcon.Error);
					inputFileNameSelected = false;
					fileLinkLabel.Text = "File not selected";
				}
				else if (outcome == ErrorCodes.EmptyFile)
				{
					MessageBox.Show(this, "Empty file", "Error!", MessageBoxButtons.OK, MessageBoxIcon.Error);
					inputFileNameSelected = false;
					fileLinkLabel.Text = "File not selected";
				}
				else if (outcome == ErrorCodes.UnequalCols)
				{
					// On a column mismatch, the parser has already appended the offending row, so
					// listOfRows.Count is that row's 1-based number. For example, a bad third line
					// gives Count 3.
					String intMsg = "Invalid file - number of columns not equal - error in row " + listOfRows.Count;
					MessageBox.Show(this, intMsg, "Error!", MessageBoxButtons.OK, MessageBoxIcon.Error);
					inputFileNameSelected = false;
					fileLinkLabel.Text = "File not selected";
				}
				else if (outcome == ErrorCodes.IOError)
				{
					MessageBox.Show(this, "Error opening file - check if file is being used by another application", "Error!", 
						MessageBoxButtons.OK, MessageBoxIcon.Error);
					inputFileNameSelected = false;
					fileLinkLabel.Text = "File not selected";
				}
				else if (outcome == ErrorCodes.GeneralErr)
				{
					MessageBox.Show(this, "Error - could not parse file contents", "Error!", 
						MessageBoxButtons.OK, MessageBoxIcon.Error);
					inputFileNameSelected = false;
					fileLinkLabel.Text = "File not selected";
				}
				else
				{
					// Showing the full path also gives the link label something to open when
					// clicked.
					inputFileNameSelected = true;
					fileLinkLabel.Text = openInputFileDialog.FileName;
				}
			}
		}

		/// <summary>
		/// Checks the inputs and generates the image with the selected sorting method.
		/// </summary>
		private void imageGenerationButton_Click(object sender, System.EventArgs e)
		{
			// Checks run in order: a loaded file, no pending bin-count error, a non-empty bin box,
			// and then the sorting mode picks the generator.
			if(!inputFileNameSelected)
			{
				MessageBox.Show(this, "Input file not yet selected", "Error!",
					MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
			else if(errorProvider.GetError(numBinsTextBox) != "")
			{
				// An out-of-range or non-numeric entry leaves the track bar at its last valid
				// value, so generating now would silently use that stale count.
				MessageBox.Show(this, "Invalid number of bins", "Error!",
					MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
			else if(numBinsTextBox.Text == "")
			{
				MessageBox.Show(this, "Please set a number of bins", "Error!",
					MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
			else if(absValSortRadioButton.Checked == true)
			{
				// Dataset-normalized: one min and max over every number in the file define the
				// bins for all cells.
				GenerateAbsValImage();
			}
			else if(rowNormalSortRadioButton.Checked == true)
			{
				// Row-normalized: each row's own min and max define its bins, so rows are colored
				// relative to themselves.
				GenerateRowNormalImage();
			}
		}

		/// <summary>
		/// Launches the font dialog box in which the font is selected.
		/// </summary>
		private void changeFontButton_Click(object sender, System.EventArgs e)
		{
			// Seeding the dialog with the preview label's font makes it open on the current
			// choice. Any result other than Cancel is accepted.
			fontDialog.Font = fontLabel.Font;
			if(fontDialog.ShowDialog() != DialogResult.Cancel)
			{
				fontLabel.Font = fontDialog.Font;
			}
		}

		/// <summary>
		/// Checks the checkbox for fit font to grid.  Restores the button
		/// for changing font if unchecked.
		/// </summary>
		private void fitFontCheckBox_CheckedChanged(object sender, System.EventArgs e)
		{
			// Fitting and manual choice exclude each other. While fitting is checked, the
			// change-font button is disabled and the font is refitted at once to the current grid.
			if(fitFontCheckBox.Checked == true)
			{
				changeFontButton.Enabled = false;
				FitFontToGrid();
			}
			else
				if(fitFontCheckBox.Checked == false)
				changeFontButton.Enabled = true;
		}

		/// <summary>
		/// Tries to resize current font so that the text exactly fits within the grid size.
		/// </summary>
		private void FitFontToGrid()
		{
			// The smaller of grid width and height, in pixels, becomes the target font size.
			float width = (float)gridWidthNumericUpDown.Value;
			float height = (float)gridHeightNumericUpDown.Value;
			float newFontSize;

			if(width > height)
			{
				newFontSize = height;
			}
			else
			{
				newFontSize = width;
			}
			
			// Pixels are converted to points assuming 96 pixels and 72 points per inch; a 12×16
			// grid gives 12 px, which becomes 9 pt. Family and style are kept. Both the dialog and
			// the preview label are updated because the generators read fontDialog.Font.
			fontDialog.Font = new Font(fontDialog.Font.Name, (newFontSize * 72) / 96, fontDialog.Font.Style);
			fontLabel.Font = fontDialog.Font;
		}

		/// <summary>
		/// If gridWidthNumericUpDown changes, fit font
		/// </summary>
		private void gridWidthNumericUpDown_ValueChanged(object sender, System.EventArgs e)
		{
			// Refits only while fitting is on, so a manually chosen font survives grid changes.
			if(fitFontCheckBox.Checked == true)
			{
				FitFontToGrid();
			}
		}

		/// <summary>
		/// If gridHeightNumericUpDown changes, fit font
		/// </summary>
		private void gridHeightNumericUpDown_ValueChanged(object sender, System.EventArgs e)
		{
			// Same rule for height changes: the smaller dimension may now be the height.
			if(fitFontCheckBox.Checked == true)
			{
				FitFontToGrid();
			}
		}

		
		/// <summary>
		/// Defines the first linear color.
		/// </summary>
		private void color1Button_Click(object sender, System.EventArgs e)
		{
			// The button's own BackColor is both the dialog's starting color and where the choice
			// is kept; cancelling leaves it unchanged.
			color1Dialog.Color = color1Button.BackColor;
			if(color1Dialog.ShowDialog() == DialogResult.OK)
				color1Button.BackColor = color1Dialog.Color;
		}

		/// <summary>
		/// Defines the second linear color.
		/// </summary>
		private void color2Button_Click(object sender, System.EventArgs e)
		{
			// Same pattern for the end color.
			color2Dialog.Color = color2Button.BackColor;
			if(color2Dialog.ShowDialog() == DialogResult.OK)
				color2Button.BackColor = color2Dialog.Color;
		}

		/// <summary>
		/// Updates the linear color buttons based on the check.
		/// </summary>
		private void linearColorCheckBox_CheckedChanged(object sender, System.EventArgs e)
		{
			// The color buttons and their labels are shown and enabled together, so the colors can
			// be edited only while linear morphing will use them.
			if(linearColorCheckBox.Checked == true)
			{
				color1Button.Enabled = true;
				color2Button.Enabled = true;
				color1Button.Visible = true;
				color2Button.Visible = true;
				color1Label.Visible = true;
				color2Label.Visible = true;
			}
			else
				if(linearColorCheckBox.Checked == false)
			{
				color1Button.Enabled = false;
				color2Button.Enabled = false;
				color1Button.Visible = false;
				color2Button.Visible = false;
				color1Label.Visible = false;
				color2Label.Visible = false;
			}
		}

		/// <summary>
		/// Copies the scroll value to the text box.
		/// </summary>
		private void numBinsTrackBar_Scroll(object sender, System.EventArgs e)
		{
			// Setting the text raises numBinsTextBox_TextChanged, which writes the same value back
			// to the bar and clears any error shown for the box.
			numBinsTextBox.Text = Convert.ToString(numBinsTrackBar.Value);
		}

		/// <summary>
		/// Copies the text box value to the scroll box.  Error is
		/// caught if no value is in the text box.
		/// </summary>
		private void numBinsTextBox_TextChanged(object sender, System.EventArgs e)
		{
			try
			{
				// Clearing first lets a corrected entry remove an old error. An error set below
				// stays until the next edit.
				errorProvider.SetError(numBinsTextBox, "");
				if(numBinsTextBox.Text == "")
				{
					// An empty box parks the bar at its minimum of 1 but leaves the text empty;
					// generation checks for empty text separately.
					numBinsTrackBar.Value = numBinsTrackBar.Minimum;
				}
				else
				{
					// Convert.ToInt32 throws FormatException for text such as "a5". A number
					// outside 1..99, such as "0" or "-5", makes the TrackBar.Value setter throw
					// ArgumentOutOfRangeException, caught as ArgumentException. In both cases the
					// bar keeps its previous value.
					numBinsTrackBar.Value = Convert.ToInt32(numBinsTextBox.Text);
				}
			}
			catch (ArgumentException)
			{
				errorProvider.SetError(numBinsTextBox, "Number of bins must be an integer between 1 and 99");
			}
			catch (FormatException)
			{
				errorProvider.SetError(numBinsTextBox, "Invalid integer");
			}
		}

		/// <summary>
		/// Opens up the input file in the user's default text editor.
		/// Error is caught if the file dialog has still not been opened.
		/// </summary>
		private void fileLinkLabel_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
		{
			// Nothing happens before a file is loaded, because the label's default text isn't a
			// path.
			if(inputFileNameSelected == true)
			{
				// Marks the clicked link as visited by locating it in the label's Links
				// collection.
				fileLinkLabel.Links[fileLinkLabel.Links.IndexOf(e.Link)].Visited = true; 
				try
				{
					// Process.Start with a file path hands it to the shell, which opens it with
					// the program associated with its extension. Failures, such as a file that has
					// since moved, are reported.
					Process.Start(openInputFileDialog.FileName);
				}
				catch (Exception) 
				{
					MessageBox.Show(this, "Error in opening file - check path", "Error!",
						MessageBoxButtons.OK, MessageBoxIcon.Error);
					return;
				}
			} 
		}

		/// <summary>
		/// If checked, desable editing height/width of image.  Also change colors
		/// for label text.
		/// </summary>
		private void autoImageSizingCheckBox_CheckedChanged(object sender, System.EventArgs e)
		{
			// Gray labels and disabled boxes show that the manual size is ignored while auto
			// sizing is on.
			if(autoImageSizingCheckBox.Checked == true)
			{
				imageHeightLabel.ForeColor = System.Drawing.SystemColors.GrayText;
				imageWidthLabel.ForeColor = System.Drawing.SystemColors.GrayText;
				imageHeightNumericUpDown.Enabled = false;
				imageWidthNumericUpDown.Enabled = false;
			}
			else
				if(autoImageSizingCheckBox.Checked == false)
			{
				imageHeightLabel.ForeColor = System.Drawing.SystemColors.ControlText;
				imageWidthLabel.ForeColor = System.Drawing.SystemColors.ControlText;
				imageHeightNumericUpDown.Enabled = true;
				imageWidthNumericUpDown.Enabled = true;
			}
		}

		/// <summary>
		/// Make sure the grid width hasn't exceeded user created limits.
		/// </summary>
		private void gridWidthNumericUpDown_Validating(object sender, System.ComponentModel.CancelEventArgs e)
		{
			// The message only informs: e.Cancel is not set, so focus can still leave the control.
			if(gridWidthNumericUpDown.Value < gridWidthNumericUpDown.Minimum ||
				gridWidthNumericUpDown.Value > gridWidthNumericUpDown.Maximum)
			{
				MessageBox.Show(this, "Grid width out of bounds", "Error!",
					MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
		}

		/// <summary>
		/// Make sure the grid height hasn't exceeded user created limits.
		/// </summary>
		private void gridHeightNumericUpDown_Validating(object sender, System.ComponentModel.CancelEventArgs e)
		{
			// Same informational check for grid height, against the 1 to 50 range set on the
			// control.
			if(gridHeightNumericUpDown.Value < gridHeightNumericUpDown.Minimum ||
				gridHeightNumericUpDown.Value > gridHeightNumericUpDown.Maximum)
			{
				MessageBox.Show(this, "Grid height out of bounds", "Error!",
					MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
		}

		/// <summary>
		/// Make sure the image width hasn't exceeded user created limits.
		/// </summary>
		private void imageWidthNumericUpDown_Validating(object sender, System.ComponentModel.CancelEventArgs e)
		{
			// Same informational check for image width, against the 1 to 30000 range set on the
			// control.
			if(imageWidthNumericUpDown.Value < imageWidthNumericUpDown.Minimum ||
				imageWidthNumericUpDown.Value > imageWidthNumericUpDown.Maximum)
			{
				MessageBox.Show(this, "Image width out of bounds", "Error!",
					MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
		}

		/// <summary>
		/// Make sure the image height hasn't exceeded user created limits.
		/// </summary>
		private void imageHeightNumericUpDown_Validating(object sender, System.ComponentModel.CancelEventArgs e)
		{
			// Same informational check for image height.
			if(imageHeightNumericUpDown.Value < imageHeightNumericUpDown.Minimum ||
				imageHeightNumericUpDown.Value > imageHeightNumericUpDown.Maximum)
			{
				MessageBox.Show(this, "Image height out of bounds", "Error!",
					MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
		}

		/// <summary>
		/// Restores the designer defaults for image and grid settings. Changing the grid values
		/// raises their ValueChanged handlers, which refit the font if fitting is on, and
		/// re-checking auto sizing disables the size boxes again. Font, colors, bins and label
		/// options are left alone.
		/// </summary>
		private void defaultPropertiesButton_Click(object sender, System.EventArgs e)
		{
			autoImageSizingCheckBox.Checked = true;
			imageWidthNumericUpDown.Value = 1000;
			imageHeightNumericUpDown.Value = 1000;
			gridWidthNumericUpDown.Value = 12;
			gridHeightNumericUpDown.Value = 12;
			gridLinesVisibleCheckBox.Checked = false;
		}

		/// <summary>
		/// Returns the pixel width of the longest label in the first column.
		/// </summary>
		private float GetMaxPixelsHorizontalLabelFirstCol()
		{
			// A throwaway 10×10 bitmap only supplies a Graphics object for MeasureString; its size
			// doesn't affect the measurement.
			Bitmap defaultmap = new Bitmap(10, 10);
			Graphics defaultgraphic = Graphics.FromImage(defaultmap);

			// The header row is scanned too, so its field 0 also counts toward the widest label.
			float maxLen = 0;
			foreach(ArrayList itemRow in listOfRows)
			{
				String currHorizLabel;
				try
				{
					// Quotes are stripped before measuring so the widths match the text that gets
					// drawn.
					currHorizLabel = RemoveQuotes((String)itemRow[0]);
				}
				catch (ArgumentOutOfRangeException)
				{
					String intMsg = "Error in reading horizontal label at row " + (listOfRows.IndexOf(itemRow) + 1);
					MessageBox.Show(this, intMsg, "Error!",
						MessageBoxButtons.OK, MessageBoxIcon.Error);
					defaultgraphic.Dispose();
					defaultmap.Dispose();
					// Returns -1 as a sentinel; the generators test for a value below 0 and stop
					// before allocating an image.
					return -1;
				}

				SizeF size2 = defaultgraphic.MeasureString(currHorizLabel, fontDialog.Font);

				if(size2.Width > maxLen)
					maxLen = size2.Width;
			}

			defaultgraphic.Dispose();
			defaultmap.Dispose();
			return maxLen;
		}

		/// <summary>
		/// Returns the pixel width of the longest label in the second column.
		/// </summary>
		private float GetMaxPixelsHorizontalLabelSecondCol()
		{
			// Same pattern over field 1, the only label drawn in one-column mode.
			Bitmap defaultmap = new Bitmap(10, 10);
			Graphics defaultgraphic = Graphics.FromImage(defaultmap);

			float maxLen = 0;

			foreach(ArrayList itemRow in listOfRows)
			{
				String currHorizLabel;
				try
				{
					currHorizLabel = RemoveQuotes((String)itemRow[1]);
				}
				catch (ArgumentOutOfRangeException)
				{
					String intMsg = "Error in reading horizontal label at row " + (listOfRows.IndexOf(itemRow) + 1);
					MessageBox.Show(this, intMsg, "Error!",
						MessageBoxButtons.OK, MessageBoxIcon.Error);
					defaultgraphic.Dispose();
					defaultmap.Dispose();
					return -1;
				}

				SizeF size2 = defaultgraphic.MeasureString(currHorizLabel, fontDialog.Font);

				if(size2.Width > maxLen)
					maxLen = size2.Width;
			}

			defaultgraphic.Dispose();
			defaultmap.Dispose();
			return maxLen;
		}

		/// <summary>
		/// Returns the pixel width of the longest combined first and second column label.
		/// </summary>
		private float GetMaxPixelsHorizontalLabelFirstAndSecondCols()
		{
			Bitmap defaultmap = new Bitmap(10, 10);
			Graphics defaultgraphic = Graphics.FromImage(defaultmap);

			float maxLen = 0;
			foreach(ArrayList itemRow in listOfRows)
			{
				String currHorizLabel;
				try
				{
					// Fields 0 and 1 are joined with a space and measured as one string, giving a
					// single width for the two-column layout.
					currHorizLabel = RemoveQuotes((String)itemRow[0]) + " " + RemoveQuotes((String)itemRow[1]);
				}
				catch (ArgumentOutOfRangeException)
				{
					String intMsg = "Error in reading horizontal label at row " + (listOfRows.IndexOf(itemRow) + 1);
					MessageBox.Show(this, intMsg, "Error!",
						MessageBoxButtons.OK, MessageBoxIcon.Error);
					defaultgraphic.Dispose();
					defaultmap.Dispose();
					return -1;
				}

				SizeF size2 = defaultgraphic.MeasureString(currHorizLabel, fontDialog.Font);

				if(size2.Width > maxLen)
					maxLen = size2.Width;
			}
			defaultgraphic.Dispose();
			defaultmap.Dispose();
			return maxLen;
		}

		/// <summary>
		/// Returns the widest header column label, measured horizontally. Because those labels are
		/// drawn turned sideways, this width becomes the height of the label band in auto sizing
		/// and in the above-grid layout. Returns -1 if there is no row.
		/// </summary>
		private float GetMaxPixelsVerticalLabel()
		{
			Bitmap defaultmap = new Bitmap(10, 10);
			Graphics defaultgraphic = Graphics.FromImage(defaultmap);

			float maxLen = 0;

			IEnumerator col;
			try
			{
				// Indexing listOfRows[0] throws ArgumentOutOfRangeException only when the list
				// holds no row.
				col = ((ArrayList)listOfRows[0]).GetEnumerator();
			}
			catch (ArgumentOutOfRangeException)
			{
				MessageBox.Show(this, "Error in reading vertical labels in first row", "Error!",
					MessageBoxButtons.OK, MessageBoxIcon.Error);
				defaultgraphic.Dispose();
				defaultmap.Dispose();
				return -1;
			}
			// These two moves step past the header's two label fields.
			col.MoveNext();
			col.MoveNext();

			// skip another one for second vert label col
			if (twoLabelColsRadioButton.Checked == true)
				col.MoveNext();

			while(col.MoveNext())
			{
				// Each label is measured with its quotes removed, as it is drawn above the grid.
				String currStr = RemoveQuotes((String)col.Current);
				SizeF size2 = defaultgraphic.MeasureString(currStr, fontDialog.Font);

				if(size2.Width > maxLen)
				{
					maxLen = size2.Width;
				}
			}

			defaultgraphic.Dispose();
			defaultmap.Dispose();
			return maxLen;
		}

		/// <summary>
		/// This function reads in the file into a list of rows, which contains a list of columns
		/// in every row.
		/// </summary>
		private ErrorCodes BringoverFileData()
		{
			// A fresh list is assigned before the file is opened, so earlier data is discarded
			// even if this load fails.
			listOfRows = new ArrayList();
            
			try
			{
				// The using block closes the reader on every return path, including the early
				// error returns inside it.
				using (StreamReader sr = new StreamReader(openInputFileDialog.FileName))
				{
					String line;
					String textStr; // character text that constitutes a column
					int charCode;
					char oneChar;
					ArrayList colOfText;
					// The value -1 marks that no row has been read yet, so the first row sets the
					// expected count.
					int numCols = -1;

					// Read lines from the file until the end of
					// the file is reached.
					if(sr.Peek() < 0) return ErrorCodes.EmptyFile;

					// ReadLine splits on \n, \r or \r\n. A file with no characters at all was
					// already turned away by the Peek check above.
					while ((line = sr.ReadLine()) != null) 
					{
						colOfText = new ArrayList();
						// The row is added before its fields are parsed, so if a count mismatch
						// aborts the load, the failing row is already in the list. The caller uses
						// that row for the row number in its message.
						listOfRows.Add(colOfText);

						textStr = "";
						using (StringReader lineReader = new StringReader(line))
						{
							// Text accumulates until a tab. A tab after text closes a field, while
							// a tab with nothing pending is skipped, so runs of tabs and leading
							// tabs produce no empty fields. For example, a\t\tb\t1 yields [a, b,
							// 1].
							while((charCode = lineReader.Read()) != -1)
							{
								// charCode is never -1 here, so the conversion to char can't fail.
								oneChar = System.Convert.ToChar(charCode);
								if (oneChar != '\t')
									textStr += System.Convert.ToString(oneChar);
								else if (textStr != "")
								{
									// append textStr	
									colOfText.Add(textStr);
									textStr = "";
								}
							}

							// The last field has no trailing tab, so it is added after the loop.
							if (textStr != "") colOfText.Add(textStr);

							// A blank or all-tab line yields one empty-string field, so it counts
							// as one column and won't match any wider row.
							if (colOfText.Count == 0) colOfText.Add(textStr);

						}

						// Each row is compared with the previous one, which, chained, means every
						// row matches the first row's count.
						if (numCols > 0 && numCols != colOfText.Count)
							return ErrorCodes.UnequalCols;

						numCols = colOfText.Count;
					}

					// Three fields is the minimum: two labels and one number. Since every row has
					// the same count, this holds for all rows.
					if(numCols < 3)
						return ErrorCodes.ColsLessThanThree;
				}
			}
			catch (IOException)
			{
				// IOException covers a file locked by another program. The general catch below
				// maps anything else, such as an access denial, to GeneralErr.
				return ErrorCodes.IOError;
			}
			catch (Exception)
			{
				return ErrorCodes.GeneralErr;
			}

			return ErrorCodes.NoError;
		}

		/// <summary>
		/// Draws the dataset-normalized heatmap and saves it. It sizes the bitmap, draws column
		/// labels and the header row, and finds the file-wide min and max. It then draws each data
		/// row's cells and labels, optionally adds column labels below, asks for a file name and
		/// saves. Every exit after the bitmap exists disposes it along with the pen and brush.
		/// </summary>
		private void GenerateAbsValImage()
		{
			float xBorderSize = 10; //arbitrary 10 pixel
			float yBorderSize = 10; //arbitrary 10 pixel
			// The grid settings are read as floats for the drawing math; the same values are also
			// used as ints in the size formulas.
			float colWidth = (float)gridWidthNumericUpDown.Value;
			float rowHeight = (float)gridHeightNumericUpDown.Value;

			Bitmap theOutputImage;
			if(autoImageSizingCheckBox.Checked == true) // auto resize image
			{
				int imageWidth;
				int imageHeight;
				// In one-column mode only field 1 is drawn as a row label, so only its width is
				// needed.
				if(oneLabelColRadioButton.Checked == true)
					imageWidth = (int)GetMaxPixelsHorizontalLabelSecondCol();
				else
					imageWidth = (int)GetMaxPixelsHorizontalLabelFirstAndSecondCols();
				int imageVertLabelHeight = (int)GetMaxPixelsVerticalLabel();
				
				// A -1 from either measurement means a label couldn't be read and a message was
				// already shown, so generation just stops.
				if(imageWidth < 0 || imageVertLabelHeight < 0)
					return;

				// Width is the border plus the data columns, two spare cell widths and the widest
				// row label. For 5 fields (3 numbers), 12 px cells and 80 px labels: 10 + 24 + 36
				// + 80 = 150 px.
				imageWidth = (int)(xBorderSize + 
					2 * colWidth +
					(int)gridWidthNumericUpDown.Value * (((ArrayList)listOfRows[0]).Count - 2) +
					imageWidth);
				// Height is the border plus the data rows, two spare rows and the label band; the
				// below layout adds a third spare row for the gap above the labels. For 4 rows, 12
				// px cells and a 40 px band: 10 + 24 + 36 + 40 = 110 above, or 122 below.
				if(colLabelsAboveRadioButton.Checked == true)
					imageHeight = (int)(yBorderSize + 
						2 * rowHeight +
						(int)gridHeightNumericUpDown.Value * (listOfRows.Count - 1) +
						imageVertLabelHeight);
				else
					imageHeight = (int)(yBorderSize + 
						3 * rowHeight +
						(int)gridHeightNumericUpDown.Value * (listOfRows.Count - 1) +
						imageVertLabelHeight);

				theOutputImage = new Bitmap(imageWidth, imageHeight);
			}
			else // manual resizing
				theOutputImage = new Bitmap(Convert.ToInt32(imageWidthNumericUpDown.Value), 
					Convert.ToInt32(imageHeightNumericUpDown.Value));

			// In manual mode the bitmap has whatever size the boxes say, and anything drawn beyond
			// it is clipped.
			Graphics graphicIO = Graphics.FromImage(theOutputImage);

			//makes the background white
			graphicIO.Clear(Color.White);

			// setting up pens, font, brushes, format
			Pen blackPen = new Pen(Color.Black, 2);
			// labelFont refers to the dialog's own font object, so it is not disposed here.
			Font labelFont = fontDialog.Font;
			// This brush is shared: each cell recolors it, and it is reset to black before each
			// row's labels.
			SolidBrush textBrush = new SolidBrush(Color.Black);
			// Its FormatFlags switch between DirectionVertical for column labels and 0 for
			// horizontal text.
			StringFormat labelFormat = new StringFormat();

			// initialize progress bar's value
			generateImageProgressBar.Minimum = 0;
			// Maximum counts the header too, so one step per data row ends one short; the full
			// value is set explicitly once drawing finishes.
			generateImageProgressBar.Maximum = listOfRows.Count;
			generateImageProgressBar.Step = 1;
			generateImageProgressBar.Value = 0;

			// set up variables for sorting
			int numBins = numBinsTrackBar.Value;
			float binSize;

			// code for making gradient from color1Button.BackColor to color2Button.BackColor
			int red, green, blue;
			// Per-channel maximum and minimum of the two chosen colors, used only by the linear
			// morphing branch below.
			byte colorMaxR, colorMinR;
			if(color1Button.BackColor.R > color2Button.BackColor.R)
			{
				colorMaxR = color1Button.BackColor.R;
				colorMinR = color2Button.BackColor.R;
			}
			else if(color1Button.BackColor.R < color2Button.BackColor.R)
			{
				colorMaxR = color2Button.BackColor.R;
				colorMinR = color1Button.BackColor.R;
			}
			else // same color
			{
				colorMaxR = colorMinR = color1Button.BackColor.R;
			}

			byte colorMaxG, colorMinG;
			if(color1Button.BackColor.G > color2Button.BackColor.G)
			{
				colorMaxG = color1Button.BackColor.G;
				colorMinG = color2Button.BackColor.G;
			}
			else if(color1Button.BackColor.G < color2Button.BackColor.G)
			{
				colorMaxG = color2Button.BackColor.G;
				colorMinG = color1Button.BackColor.G;
			}
			else // same color
			{
				colorMaxG = colorMinG = color1Button.BackColor.G;
			}

			byte colorMaxB, colorMinB;
			if(color1Button.BackColor.B > color2Button.BackColor.B)
			{
				colorMaxB = color1Button.BackColor.B;
				colorMinB = color2Button.BackColor.B;
			}
			else if(color1Button.BackColor.B < color2Button.BackColor.B)
			{
				colorMaxB = color2Button.BackColor.B;
				colorMinB = color1Button.BackColor.B;
			}
			else // same color
			{
				colorMaxB = colorMinB = color1Button.BackColor.B;
			}

			// rowEnum is left on the header row, and the data loop later continues from here, so
			// the header is never read as numbers.
			IEnumerator rowEnum = listOfRows.GetEnumerator();
			rowEnum.MoveNext();
			// colEnum walks the header's fields for the label drawing that follows.
			IEnumerator colEnum = ((ArrayList)rowEnum.Current).GetEnumerator();

			// set up variables for text writing
			RectangleF labelPointStart;
			Single vertLabelLength;

			// output vertical labels if colLabelsAboveRadioButton is checked
			float xTraversed = xBorderSize;
			float yTraversed = yBorderSize;
			if(colLabelsAboveRadioButton.Checked == true)
			{
				xTraversed = xBorderSize + colWidth / 3;
				vertLabelLength = GetMaxPixelsVerticalLabel();
				// Only this rectangle's X, Y and Height are used: X and Y as the label's drawing
				// point, and Height for the first translation.
				labelPointStart = new RectangleF(
					-xTraversed, 
					-yTraversed, 
					colWidth, 
					vertLabelLength);

				// GDI+ prepends each transform by default. Traced, label k (counting from 1) is
				// drawn at image x = xBorderSize + colWidth/3 + k·colWidth and y = yBorderSize +
				// vertLabelLength, turned half around so the vertical text runs upward from the
				// bottom of the label band.
				graphicIO.TranslateTransform(0, labelPointStart.Height);
				graphicIO.RotateTransform(180);

				labelFormat.FormatFlags = StringFormatFlags.DirectionVertical;
				// Skip the header's two label fields so only the column labels are drawn.
				colEnum.MoveNext();
				colEnum.MoveNext();
				while(colEnum.MoveNext())
				{
					// Each label adds another colWidth shift; under the half-turn, a negative x
					// shift moves the text right on the image.
					graphicIO.TranslateTransform(-colWidth, 0);
					graphicIO.DrawString(RemoveQuotes((String)colEnum.Current), labelFont,
						textBrush, labelPointStart.X, labelPointStart.Y, labelFormat);
				}

				xTraversed = xBorderSize;
				yTraversed += vertLabelLength;
				labelFormat.FormatFlags = 0;

				// With n = field count − 2 shifts applied, this translate plus the second
				// half-turn brings the net transform back to identity. The grid below therefore
				// draws in plain pixel coordinates.
				graphicIO.TranslateTransform(colWidth * (((ArrayList)listOfRows[0]).Count - 2),
					vertLabelLength);
				graphicIO.RotateTransform(180);
			}
			// Places x at xBorderSize + (fields − 1)·colWidth, past all data columns plus one gap
			// column, where the row labels go. With 5 fields and 12 px cells: 10 + 48 = 58.
			for(int i = 0; i < ((ArrayList)rowEnum.Current).Count - 1; i++)
				xTraversed += colWidth;
			// The header's own label fields are drawn in the same label columns that the data rows
			// use.
			if(oneLabelColRadioButton.Checked == true) // output horizontal labels one column
			{
				colEnum.Reset();
				colEnum.MoveNext();
				colEnum.MoveNext();
				graphicIO.DrawString(Convert.ToString(colEnum.Current), labelFont, textBrush,
					xTraversed, yTraversed, labelFormat);
			}
			else // output horizontal labels two columns
			{
				colEnum.Reset();
				colEnum.MoveNext();
				graphicIO.DrawString(Convert.ToString(colEnum.Current), labelFont, textBrush,
					xTraversed, yTraversed, labelFormat);
				// The second label column starts after the widest first-column label, truncated to
				// whole pixels, so every row's second field lines up.
				xTraversed += (int)GetMaxPixelsHorizontalLabelFirstCol();
				colEnum.MoveNext();
				graphicIO.DrawString(Convert.ToString(colEnum.Current), labelFont, textBrush,
					xTraversed, yTraversed, labelFormat);
			}
			// Return to the left border and move down one row for the first data row.
			xTraversed = xBorderSize;
			yTraversed += rowHeight;

			MinMax minMax = new MinMax();
			// Every number is checked and the file-wide range found before any cell is drawn. On
			// failure, the message has already been shown and the partly drawn image is discarded
			// unsaved.
			Boolean allNumeric = SetFileMinMax(minMax, listOfRows); // check that they're all number
			
			if(allNumeric == false) // make sure data is all numbers
			{
				generateImageProgressBar.Value = 0;
				generateImageStatusBar.Text = "";
				graphicIO.Dispose();
				theOutputImage.Dispose();
				blackPen.Dispose();
				textBrush.Dispose();
				return;
			}

			// Continues from the header, so this loop visits data rows only.
			while(rowEnum.MoveNext())
			{
				// The range is file-wide here, so this gives the same bin width for every row. For
				// min 0, max 10 and 5 bins it is 2.
				binSize = (minMax.max - minMax.min)/numBins;

				colEnum = ((ArrayList)rowEnum.Current).GetEnumerator();
				
				// Step past the row's two label fields to reach the numbers.
				colEnum.MoveNext();
				colEnum.MoveNext();

				while(colEnum.MoveNext())
				{
					// The outline is drawn before the fill, so a full-cell fill paints over part
					// of the 2 px line.
					if(gridLinesVisibleCheckBox.Checked == true)
						graphicIO.DrawRectangle(blackPen, xTraversed, yTraversed, colWidth, rowHeight);

					// SetFileMinMax already converted every field the same way, so this conversion
					// succeeds.
					float cellValue = (float)Convert.ToDouble(colEnum.Current);
					int bin;
					// Linear search for the half-open bin [binMin, binMax) that holds the value.
					// With min 0, max 10 and 5 bins, 3 falls in bin 2, which is [2, 4).
					for(bin = 1; bin <= numBins; bin++)
					{
						Single binMin = minMax.min + (bin - 1) * binSize;
						Single binMax = minMax.min + bin * binSize;
						if(cellValue < binMax && cellValue >= binMin)
						{
							break;
						}
					}
					// The maximum itself lies in no half-open bin, so the search ends at numBins +
					// 1 and is clamped to the top bin. When min equals max, binSize is 0, no bin
					// matches, and every cell lands in the top bin.
					if(bin > numBins) bin = numBins;

					// Default scheme: values at or above the range midpoint are red, brighter in
					// higher bins, and values below are green, brighter in lower bins. Integer
					// math, so with 5 bins, bin 4 gives red 204 and bin 2 gives green 255 − 102 =
					// 153.
					if(linearColorCheckBox.Checked == false)
					{
						if(cellValue >= (minMax.max + minMax.min)/2) // red
						{
							red = 255 * bin/numBins;
							green = blue = 0;
						}
						else // green
						{
							green = 255 - (255*bin)/numBins;
							red = blue = 0;
						}
					}
					else // make red, blue, green from colors
					{

						// Each channel moves from color 1 toward color 2 as the bin rises, sampled
						// at the bin's center (bin − 0.5). For red going 255 → 0 over 5 bins, bin
						// 1 gives 229 and bin 5 gives 25. Channels equal in both colors stay
						// constant.
						if(color1Button.BackColor.R > color2Button.BackColor.R) red = (int)(colorMaxR - (colorMaxR - colorMinR)/(double)numBins * (bin - 0.5));
						else if(color1Button.BackColor.R < color2Button.BackColor.R) red = (int)(colorMinR + (colorMaxR - colorMinR)/(double)numBins * (bin - 0.5));
						else red = colorMaxR;

						if(color1Button.BackColor.G > color2Button.BackColor.G) green = (int)(colorMaxG - (colorMaxG - colorMinG)/(double)numBins * (bin - 0.5));
						else if(color1Button.BackColor.G < color2Button.BackColor.G) green = (int)(colorMinG + (colorMaxG - colorMinG)/(double)numBins * (bin - 0.5));
						else green = colorMaxG;

						if(color1Button.BackColor.B > color2Button.BackColor.B) blue = (int)(colorMaxB - (colorMaxB - colorMinB)/(double)numBins * (bin - 0.5));
						else if(color1Button.BackColor.B < color2Button.BackColor.B) blue = (int)(colorMinB + (colorMaxB - colorMinB)/(double)numBins * (bin - 0.5));
						else blue = colorMaxB;
					}
					// Fully opaque; for bins 1..numBins every channel computed above stays within
					// 0..255.
					textBrush.Color = Color.FromArgb(0xFF, red, green, blue);

					Single fillRectHeight;
					Single fillRectX;
					Single fillRectY;
					// The filled rectangle covers the whole cell, so only color carries the value.
					if(filledRectRadioButton.Checked == true)
					{
						fillRectX = xTraversed;
						fillRectY = yTraversed;
						graphicIO.FillRectangle(textBrush, fillRectX, fillRectY, colWidth, rowHeight);
					}
					else if(inkBlotRadioButton.Checked == true)
					{
						// The diameter is the cell's shorter side scaled by the bin's distance
						// from the middle, as a fraction of numBins/2. With 10 bins and a 12 px
						// cell: bin 10 gives 12, bin 8 gives 7.2, and bin 1 gives 9.6.
						if(colWidth < rowHeight)
						{
							if(cellValue >= (minMax.max + minMax.min)/2) // red
								fillRectHeight = colWidth * ((bin - numBins / 2f) / (numBins / 2f));
							else
								fillRectHeight = colWidth * ((numBins / 2f - bin) / (numBins / 2f));
						}
						else
						{
							if(cellValue >= (minMax.max + minMax.min)/2) // red
								fillRectHeight = rowHeight * ((bin - numBins / 2f) / (numBins / 2f));
							else
								fillRectHeight = rowHeight * ((numBins / 2f - bin) / (numBins / 2f));
						}

						// Offsetting by half the unused width and height centers the circle in its
						// cell.
						fillRectX = xTraversed + (colWidth - fillRectHeight) / 2;
						fillRectY = yTraversed + (rowHeight - fillRectHeight) / 2;

						graphicIO.FillEllipse(textBrush, fillRectX, fillRectY, fillRectHeight, 
							fillRectHeight);
					}
					else if(vertFillRadioButton.Checked == true)
					{
						// The bar height is rowHeight scaled by the same distance fraction as the
						// ink blot. Starting at yTraversed + rowHeight − height anchors the bar to
						// the cell's bottom edge.
						fillRectX = xTraversed;
						if(cellValue >= (minMax.max + minMax.min)/2) // red
						{
							fillRectY = yTraversed + rowHeight - rowHeight * ((bin - numBins / 2f) / (numBins / 2f));
							graphicIO.FillRectangle(textBrush, 
								fillRectX, 
								fillRectY, 
								colWidth, 
								rowHeight * ((bin - numBins / 2f) / (numBins / 2f)));
						}
						else
						{
							fillRectY = yTraversed + rowHeight - rowHeight * ((numBins / 2f - bin) / (numBins / 2f));
							graphicIO.FillRectangle(textBrush, 
								fillRectX, 
								fillRectY, 
								colWidth, 
								rowHeight * ((numBins / 2f - bin) / (numBins / 2f)));
						}
					}
					else if(horizontalFillRadioButton.Checked == true)
					{
						// The bar is anchored at the cell's left edge, and its width is colWidth
						// scaled by the distance fraction.
						fillRectX = xTraversed;
						fillRectY = yTraversed;
						if(cellValue >= (minMax.max + minMax.min)/2) // red
							graphicIO.FillRectangle(textBrush, 
								fillRectX, 
								fillRectY, 
								colWidth * ((bin - numBins / 2f) / (numBins / 2f)), 
								rowHeight);
						else
							graphicIO.FillRectangle(textBrush, 
								fillRectX, 
								fillRectY, 
								colWidth * ((numBins / 2f - bin) / (numBins / 2f)), 
								rowHeight);
					}



					// Advance one cell to the right for the next number.
					xTraversed += colWidth;
				}

				// Reset the shared brush so the row labels are drawn in black rather than the last
				// cell's color.
				textBrush.Color = Color.Black;
				// Skip one gap column between the grid and the row labels, matching the header
				// layout.
				xTraversed += colWidth;
				// Rewind to the row's first field so the label fields can be read again.
				colEnum.Reset();
				if(oneLabelColRadioButton.Checked == true)
				{
					colEnum.MoveNext();
					colEnum.MoveNext();
					graphicIO.DrawString(RemoveQuotes((String)colEnum.Current), labelFont, textBrush,
						xTraversed, yTraversed, labelFormat);
				}
				else
				{
					colEnum.MoveNext();
					graphicIO.DrawString(RemoveQuotes((String)colEnum.Current), labelFont, textBrush,
						xTraversed, yTraversed, labelFormat);
					// Same offset as used for the header, so the second label column lines up
					// across rows.
					xTraversed += (int)GetMaxPixelsHorizontalLabelFirstCol();
					colEnum.MoveNext();
					graphicIO.DrawString(RemoveQuotes((String)colEnum.Current), labelFont, textBrush,
						xTraversed, yTraversed, labelFormat);
				}

				// Return to the left border and move down a row.
				xTraversed = xBorderSize;
				yTraversed += rowHeight;

				// One step per finished data row.
				generateImageProgressBar.PerformStep();
				generateImageStatusBar.Text = "Generating image...";
			}
			// output vertical labels if colLabelsBelowRadioButton is checked
			if(colLabelsBelowRadioButton.Checked == true)
			{
				// Below layout: there is no transform here. Labels start a third of a cell left of
				// the border, one empty row below the last data row, and read top to bottom, one
				// colWidth apart.
				xTraversed = xBorderSize - colWidth / 3;
				yTraversed += rowHeight;

				// The enumerator is rewound to re-read the header row's column labels.
				rowEnum.Reset();
				rowEnum.MoveNext();
				colEnum = ((ArrayList)rowEnum.Current).GetEnumerator();
				colEnum.MoveNext();
				colEnum.MoveNext();
				labelFormat.FormatFlags = StringFormatFlags.DirectionVertical;
				while(colEnum.MoveNext())
				{
					graphicIO.DrawString((String)colEnum.Current, labelFont,
						textBrush, xTraversed, yTraversed, labelFormat);
					xTraversed += colWidth;
				}
			}


			// Drawing is finished, so the bar is filled completely.
			generateImageProgressBar.Value = listOfRows.Count;
			generateImageStatusBar.Text = "Generating image... done!";
			// The default name has no extension; the dialog appends one from the single filter set
			// below.
			saveImageDialog.FileName = "heatmap1";
			saveImageDialog.RestoreDirectory = false;

			// The filter is chosen by the list's text, and the same text later picks the encoder,
			// so the offered extension and the saved format match.
			if((String)outputFileFormatListBox.SelectedItem == "PNG file")
				saveImageDialog.Filter = "PNG files (*.png)|*.png";
			else if((String)outputFileFormatListBox.SelectedItem == "GIF file")
				saveImageDialog.Filter = "GIF files (*.gif)|*.gif";
			else if((String)outputFileFormatListBox.SelectedItem == "JPEG file")
				saveImageDialog.Filter = "JPEG files (*.jpg)|*.jpg";
			else if((String)outputFileFormatListBox.SelectedItem == "BMP file")
				saveImageDialog.Filter = "BMP files (*.bmp)|*.bmp";
			else if((String)outputFileFormatListBox.SelectedItem == "TIFF file")
				saveImageDialog.Filter = "TIFF files (*.tif)|*.tif";
			// Only OK saves; any other result shows the not-saved warning.
			if(saveImageDialog.ShowDialog() == DialogResult.OK)
			{
				generateImageProgressBar.Value = 0;
				generateImageStatusBar.Text = "Saving image...";
				// A single step gives visible progress while saving.
				generateImageProgressBar.PerformStep();

				// A target that can't be written, or a full disk, is reported instead of saved.
				try
				{
					if((String)outputFileFormatListBox.SelectedItem == "PNG file")
					{
						// FileMode.Create overwrites an existing file, and the using block closes
						// the stream even when Save throws.
						using(FileStream imageFile = new FileStream(saveImageDialog.FileName, FileMode.Create))
							theOutputImage.Save(imageFile, System.Drawing.Imaging.ImageFormat.Png);
					}
					else if((String)outputFileFormatListBox.SelectedItem == "GIF file")
					{
						using(FileStream imageFile = new FileStream(saveImageDialog.FileName, FileMode.Create))
							theOutputImage.Save(imageFile, System.Drawing.Imaging.ImageFormat.Gif);
					}
					else if((String)outputFileFormatListBox.SelectedItem == "JPEG file")
					{
						using(FileStream imageFile = new FileStream(saveImageDialog.FileName, FileMode.Create))
							theOutputImage.Save(imageFile, System.Drawing.Imaging.ImageFormat.Jpeg);
					}
					else if((String)outputFileFormatListBox.SelectedItem == "BMP file")
					{
						using(FileStream imageFile = new FileStream(saveImageDialog.FileName, FileMode.Create))
							theOutputImage.Save(imageFile, System.Drawing.Imaging.ImageFormat.Bmp);
					}
					else if((String)outputFileFormatListBox.SelectedItem == "TIFF file")
					{
						using(FileStream imageFile = new FileStream(saveImageDialog.FileName, FileMode.Create))
							theOutputImage.Save(imageFile, System.Drawing.Imaging.ImageFormat.Tiff);
					}

					// Reached only if the save didn't throw.
					generateImageProgressBar.Value = listOfRows.Count;
					generateImageStatusBar.Text = "Saving image... done!";
					MessageBox.Show(this, "Heatmap image saved at " + saveImageDialog.FileName, "Heatmap generated!",
						MessageBoxButtons.OK, MessageBoxIcon.Information);
					if(openHeatmapCheckBox.Checked == true)
					{
						try
						{
							// Opens the saved image with the shell's associated program. A failure
							// here is reported on its own and doesn't count as a save error.
							Process.Start(saveImageDialog.FileName);
						}
						catch (Exception) 
						{
							MessageBox.Show(this, "Error in opening file - check path", "Error!",
								MessageBoxButtons.OK, MessageBoxIcon.Error);
						}
					}
				}
				catch (Exception)
				{
					MessageBox.Show(this, "Error in saving file - check path", "Error!",
						MessageBoxButtons.OK, MessageBoxIcon.Error);
				}
			}
			else
			{
				MessageBox.Show(this, "Heatmap image not saved", "Heatmap not saved!",
					MessageBoxButtons.OK, MessageBoxIcon.Warning);
			}
			// Reached on every path after drawing, saved or not: the status resets, and the
			// bitmap, pen and brush are released.
			generateImageProgressBar.Value = 0;
			generateImageStatusBar.Text = "";
			graphicIO.Dispose();
			theOutputImage.Dispose();
			blackPen.Dispose();
			textBrush.Dispose();
		}

		/// <summary>
		/// Same sizing, layout, drawing and saving as GenerateAbsValImage, except that min, max and
		/// bin size are computed per data row inside the loop. Each row therefore spans the full
		/// color range on its own. For a row of 2, 4 and 10 with 4 bins, the bin size is 2 and the
		/// midpoint 6: 2 gives green 192, 4 gives green 128, and 10 gives red 255.
		/// </summary>
		private void GenerateRowNormalImage()
		{
			float xBorderSize = 10; //arbitrary 10 pixel
			float yBorderSize = 10; //arbitrary 10 pixel
			float colWidth = (float)gridWidthNumericUpDown.Value;
			float rowHeight = (float)gridHeightNumericUpDown.Value;

			Bitmap theOutputImage;
			if(autoImageSizingCheckBox.Checked == true) // auto resize image
			{
				int imageWidth;
				int imageHeight;
				if(oneLabelColRadioButton.Checked == true)
					imageWidth = (int)GetMaxPixelsHorizontalLabelSecondCol();
				else
					imageWidth = (int)GetMaxPixelsHorizontalLabelFirstAndSecondCols();
				int imageVertLabelHeight = (int)GetMaxPixelsVerticalLabel();
				
				// The measurement methods return -1 after showing their own message, so generation
				// stops here without allocating.
				if(imageWidth < 0 || imageVertLabelHeight < 0)
					return;

				// Same width formula as the dataset-normalized method: border, data columns, two
				// spare cells, widest row label.
				imageWidth = (int)(xBorderSize + 
					2 * colWidth +
					(int)gridWidthNumericUpDown.Value * (((ArrayList)listOfRows[0]).Count - 2) +
					imageWidth);
				// Same height formula: the below layout needs one extra row for the gap above the
				// vertical labels.
				if(colLabelsAboveRadioButton.Checked == true)
					imageHeight = (int)(yBorderSize + 
						2 * rowHeight +
						(int)gridHeightNumericUpDown.Value * (listOfRows.Count - 1) +
						imageVertLabelHeight);
				else
					imageHeight = (int)(yBorderSize + 
						3 * rowHeight +
						(int)gridHeightNumericUpDown.Value * (listOfRows.Count - 1) +
						imageVertLabelHeight);

				theOutputImage = new Bitmap(imageWidth, imageHeight);
			}
			else // manual resizing
				theOutputImage = new Bitmap(Convert.ToInt32(imageWidthNumericUpDown.Value), 
					Convert.ToInt32(imageHeightNumericUpDown.Value));

			Graphics graphicIO = Graphics.FromImage(theOutputImage);

			//makes the background white
			graphicIO.Clear(Color.White);

			// setting up pens, font, brushes, format
			Pen blackPen = new Pen(Color.Black, 2);
			Font labelFont = fontDialog.Font;
			SolidBrush textBrush = new SolidBrush(Color.Black);
			StringFormat labelFormat = new StringFormat();

			// initialize progress bar's value
			generateImageProgressBar.Minimum = 0;
			generateImageProgressBar.Maximum = listOfRows.Count;
			generateImageProgressBar.Step = 1;
			generateImageProgressBar.Value = 0;

			// set up variables for sorting
			int numBins = numBinsTrackBar.Value;
			float binSize;

			// code for making gradient from color1Button.BackColor to color2Button.BackColor
			int red, green, blue;
			byte colorMaxR, colorMinR;
			if(color1Button.BackColor.R > color2Button.BackColor.R)
			{
				colorMaxR = color1Button.BackColor.R;
				colorMinR = color2Button.BackColor.R;
			}
			else if(color1Button.BackColor.R < color2Button.BackColor.R)
			{
				colorMaxR = color2Button.BackColor.R;
				colorMinR = color1Button.BackColor.R;
			}
			else // same color
			{
				colorMaxR = colorMinR = color1Button.BackColor.R;
			}

			byte colorMaxG, colorMinG;
			if(color1Button.BackColor.G > color2Button.BackColor.G)
			{
				colorMaxG = color1Button.BackColor.G;
				colorMinG = color2Button.BackColor.G;
			}
			else if(color1Button.BackColor.G < color2Button.BackColor.G)
			{
				colorMaxG = color2Button.BackColor.G;
				colorMinG = color1Button.BackColor.G;
			}
			else // same color
			{
				colorMaxG = colorMinG = color1Button.BackColor.G;
			}

			byte colorMaxB, colorMinB;
			if(color1Button.BackColor.B > color2Button.BackColor.B)
			{
				colorMaxB = color1Button.BackColor.B;
				colorMinB = color2Button.BackColor.B;
			}
			else if(color1Button.BackColor.B < color2Button.BackColor.B)
			{
				colorMaxB = color2Button.BackColor.B;
				colorMinB = color1Button.BackColor.B;
			}
			else // same color
			{
				colorMaxB = colorMinB = color1Button.BackColor.B;
			}
			
			// rowEnum stays on the header row, so the per-row loop below starts at the first data
			// row.
			IEnumerator rowEnum = listOfRows.GetEnumerator();
			rowEnum.MoveNext();
			IEnumerator colEnum = ((ArrayList)rowEnum.Current).GetEnumerator();

			// set up variables for text writing
			RectangleF labelPointStart;
			Single vertLabelLength;

			// output vertical labels if colLabelsAboveRadioButton is checked
			float xTraversed = xBorderSize;
			float yTraversed = yBorderSize;
			if(colLabelsAboveRadioButton.Checked == true)
			{
				xTraversed = xBorderSize + colWidth / 3;
				vertLabelLength = GetMaxPixelsVerticalLabel();
				labelPointStart = new RectangleF(
					-xTraversed, 
					-yTraversed, 
					colWidth, 
					vertLabelLength);

				// Same half-turn setup as the dataset-normalized method: label k lands at
				// xBorderSize + colWidth/3 + k·colWidth, with text running upward from the bottom
				// of the band.
				graphicIO.TranslateTransform(0, labelPointStart.Height);
				graphicIO.RotateTransform(180);

				labelFormat.FormatFlags = StringFormatFlags.DirectionVertical;
				colEnum.MoveNext();
				colEnum.MoveNext();
				while(colEnum.MoveNext())
				{
					graphicIO.TranslateTransform(-colWidth, 0);
					graphicIO.DrawString(RemoveQuotes((String)colEnum.Current), labelFont,
						textBrush, labelPointStart.X, labelPointStart.Y, labelFormat);
				}

				xTraversed = xBorderSize;
				yTraversed += vertLabelLength;
				labelFormat.FormatFlags = 0;

				// Cancels the column shifts and both half-turns, leaving an identity transform for
				// the grid.
				graphicIO.TranslateTransform(colWidth * (((ArrayList)listOfRows[0]).Count - 2),
					vertLabelLength);
				graphicIO.RotateTransform(180);
			}
			// Puts x one gap column past the last data column, where the label columns start.
			for(int i = 0; i < ((ArrayList)rowEnum.Current).Count - 1; i++)
				xTraversed += colWidth;
			if(oneLabelColRadioButton.Checked == true) // output horizontal labels one column
			{
				colEnum.Reset();
				colEnum.MoveNext();
				colEnum.MoveNext();
				graphicIO.DrawString(Convert.ToString(colEnum.Current), labelFont, textBrush,
					xTraversed, yTraversed, labelFormat);
			}
			else // output horizontal labels two columns
			{
				colEnum.Reset();
				colEnum.MoveNext();
				graphicIO.DrawString(Convert.ToString(colEnum.Current), labelFont, textBrush,
					xTraversed, yTraversed, labelFormat);
				xTraversed += (int)GetMaxPixelsHorizontalLabelFirstCol();
				colEnum.MoveNext();
				graphicIO.DrawString(Convert.ToString(colEnum.Current), labelFont, textBrush,
					xTraversed, yTraversed, labelFormat);
			}
			xTraversed = xBorderSize;
			yTraversed += rowHeight;

			MinMax minMax;
			Boolean allNumeric;
			int currRow;
			while(rowEnum.MoveNext())
			{
				// A new range object per row, so no values carry over from the previous row.
				minMax = new MinMax();
				// ArrayList doesn't override Equals, so IndexOf finds this exact row object by
				// reference. Adding 1 gives the 1-based row number, counting the header, used in
				// error messages.
				currRow = listOfRows.IndexOf(rowEnum.Current) + 1;
				allNumeric = SetRowMinMax(minMax, (ArrayList)rowEnum.Current, currRow); // check that they're all number
			
				// Validation is per row, so earlier rows are already drawn when a bad value stops
				// generation; the image is then discarded unsaved.
				if(allNumeric == false) // make sure data is all numbers
				{
					generateImageProgressBar.Value = 0;
					generateImageStatusBar.Text = "";
					graphicIO.Dispose();
					theOutputImage.Dispose();
					blackPen.Dispose();
					textBrush.Dispose();
					return;
				}
				// Recomputed from this row's own range. A row whose values are all equal gets
				// binSize 0, so every cell goes to the top bin and, under the default scheme,
				// draws full red.
				binSize = (minMax.max - minMax.min)/numBins;

				colEnum = ((ArrayList)rowEnum.Current).GetEnumerator();
				
				colEnum.MoveNext();
				colEnum.MoveNext();

				while(colEnum.MoveNext())
				{
					if(gridLinesVisibleCheckBox.Checked == true)
						graphicIO.DrawRectangle(blackPen, xTraversed, yTraversed, colWidth, rowHeight);

					float cellValue = (float)Convert.ToDouble(colEnum.Current);
					int bin;
					// Same half-open bin search as before, but against this row's range.
					for(bin = 1; bin <= numBins; bin++)
					{
						Single binMin = minMax.min + (bin - 1) * binSize;
						Single binMax = minMax.min + bin * binSize;
						if(cellValue < binMax && cellValue >= binMin)
						{
							break;
						}
					}
					// The row's own maximum falls outside every half-open bin and is clamped to
					// the top bin.
					if(bin > numBins) bin = numBins;

					// The midpoint here is the row's, so each row has both red and green cells
					// unless all its values are equal.
					if(linearColorCheckBox.Checked == false)
					{
						if(cellValue >= (minMax.max + minMax.min)/2) // red
						{
							red = 255 * bin/numBins;
							green = blue = 0;
						}
						else // green
						{
							green = 255 - (255*bin)/numBins;
							red = blue = 0;
						}
					}
					else // make red, blue, green from colors
					{

						// The color interpolation is the same as in the dataset-normalized method,
						// driven by the row-relative bin.
						if(color1Button.BackColor.R > color2Button.BackColor.R) red = (int)(colorMaxR - (colorMaxR - colorMinR)/(double)numBins * (bin - 0.5));
						else if(color1Button.BackColor.R < color2Button.BackColor.R) red = (int)(colorMinR + (colorMaxR - colorMinR)/(double)numBins * (bin - 0.5));
						else red = colorMaxR;

						if(color1Button.BackColor.G > color2Button.BackColor.G) green = (int)(colorMaxG - (colorMaxG - colorMinG)/(double)numBins * (bin - 0.5));
						else if(color1Button.BackColor.G < color2Button.BackColor.G) green = (int)(colorMinG + (colorMaxG - colorMinG)/(double)numBins * (bin - 0.5));
						else green = colorMaxG;

						if(color1Button.BackColor.B > color2Button.BackColor.B) blue = (int)(colorMaxB - (colorMaxB - colorMinB)/(double)numBins * (bin - 0.5));
						else if(color1Button.BackColor.B < color2Button.BackColor.B) blue = (int)(colorMinB + (colorMaxB - colorMinB)/(double)numBins * (bin - 0.5));
						else blue = colorMaxB;
					}
					textBrush.Color = Color.FromArgb(0xFF, red, green, blue);
					
					Single fillRectHeight;
					Single fillRectX;
					Single fillRectY;
					if(filledRectRadioButton.Checked == true)
					{
						fillRectX = xTraversed;
						fillRectY = yTraversed;
						graphicIO.FillRectangle(textBrush, fillRectX, fillRectY, colWidth, rowHeight);
						Console.WriteLine("the x value is " + fillRectX);
					}
					else if(inkBlotRadioButton.Checked == true)
					{
						// The ink blot uses the shorter cell side scaled by the bin's distance
						// from the middle bin.
						if(colWidth < rowHeight)
						{
							if(cellValue >= (minMax.max + minMax.min)/2) // red
								fillRectHeight = colWidth * ((bin - numBins / 2f) / (numBins / 2f));
							else
								fillRectHeight = colWidth * ((numBins / 2f - bin) / (numBins / 2f));
						}
						else
						{
							if(cellValue >= (minMax.max + minMax.min)/2) // red
								fillRectHeight = rowHeight * ((bin - numBins / 2f) / (numBins / 2f));
							else
								fillRectHeight = rowHeight * ((numBins / 2f - bin) / (numBins / 2f));
						}

						fillRectX = xTraversed + (colWidth - fillRectHeight) / 2;
						fillRectY = yTraversed + (rowHeight - fillRectHeight) / 2;

						graphicIO.FillEllipse(textBrush, fillRectX, fillRectY, fillRectHeight, 
							fillRectHeight);
					}
					else if(vertFillRadioButton.Checked == true)
					{
						fillRectX = xTraversed;
						if(cellValue >= (minMax.max + minMax.min)/2) // red
						{
							fillRectY = yTraversed + rowHeight - rowHeight * ((bin - numBins / 2f) / (numBins / 2f));
							graphicIO.FillRectangle(textBrush, 
								fillRectX, 
								fillRectY, 
								colWidth, 
								rowHeight * ((bin - numBins / 2f) / (numBins / 2f)));
						}
						else
						{
							fillRectY = yTraversed + rowHeight - rowHeight * ((numBins / 2f - bin) / (numBins / 2f));
							graphicIO.FillRectangle(textBrush, 
								fillRectX, 
								fillRectY, 
								colWidth, 
								rowHeight * ((numBins / 2f - bin) / (numBins / 2f)));
						}
					}
					else if(horizontalFillRadioButton.Checked == true)
					{
						fillRectX = xTraversed;
						fillRectY = yTraversed;
						if(cellValue >= (minMax.max + minMax.min)/2) // red
							graphicIO.FillRectangle(textBrush, 
								fillRectX, 
								fillRectY, 
								colWidth * ((bin - numBins / 2f) / (numBins / 2f)), 
								rowHeight);
						else
							graphicIO.FillRectangle(textBrush, 
								fillRectX, 
								fillRectY, 
								colWidth * ((numBins / 2f - bin) / (numBins / 2f)), 
								rowHeight);
					}



					xTraversed += colWidth;
				}
				// Back to black before drawing this row's labels with the shared brush.
				textBrush.Color = Color.Black;
				xTraversed += colWidth;
				// Rewind so the label fields at positions 0 and 1 can be read.
				colEnum.Reset();
				if(oneLabelColRadioButton.Checked == true)
				{
					colEnum.MoveNext();
					colEnum.MoveNext();
					graphicIO.DrawString(RemoveQuotes((String)colEnum.Current), labelFont, textBrush,
						xTraversed, yTraversed, labelFormat);
				}
				else
				{
					colEnum.MoveNext();
					graphicIO.DrawString(RemoveQuotes((String)colEnum.Current), labelFont, textBrush,
						xTraversed, yTraversed, labelFormat);
					xTraversed += (int)GetMaxPixelsHorizontalLabelFirstCol();
					colEnum.MoveNext();
					graphicIO.DrawString(RemoveQuotes((String)colEnum.Current), labelFont, textBrush,
						xTraversed, yTraversed, labelFormat);
				}
				xTraversed = xBorderSize;
				yTraversed += rowHeight;

				generateImageProgressBar.PerformStep();
				generateImageStatusBar.Text = "Generating image...";
			}
			// output vertical labels if colLabelsBelowRadioButton is checked
			if(colLabelsBelowRadioButton.Checked == true)
			{
				// Below layout, as in the other method: an empty row, then unrotated vertical text
				// one colWidth apart.
				xTraversed = xBorderSize - colWidth / 3;
				yTraversed += rowHeight;

				rowEnum.Reset();
				rowEnum.MoveNext();
				colEnum = ((ArrayList)rowEnum.Current).GetEnumerator();
				colEnum.MoveNext();
				colEnum.MoveNext();
				labelFormat.FormatFlags = StringFormatFlags.DirectionVertical;
				while(colEnum.MoveNext())
				{
					graphicIO.DrawString((String)colEnum.Current, labelFont,
						textBrush, xTraversed, yTraversed, labelFormat);
					xTraversed += colWidth;
				}
			}


			generateImageProgressBar.Value = listOfRows.Count;
			generateImageStatusBar.Text = "Generating image... done!";
			saveImageDialog.FileName = "heatmap1";
			saveImageDialog.RestoreDirectory = false;

			// The list text picks the filter here and the encoder below, keeping the two
			// consistent.
			if((String)outputFileFormatListBox.SelectedItem == "PNG file")
				saveImageDialog.Filter = "PNG files (*.png)|*.png";
			else if((String)outputFileFormatListBox.SelectedItem == "GIF file")
				saveImageDialog.Filter = "GIF files (*.gif)|*.gif";
			else if((String)outputFileFormatListBox.SelectedItem == "JPEG file")
				saveImageDialog.Filter = "JPEG files (*.jpg)|*.jpg";
			else if((String)outputFileFormatListBox.SelectedItem == "BMP file")
				saveImageDialog.Filter = "BMP files (*.bmp)|*.bmp";
			else if((String)outputFileFormatListBox.SelectedItem == "TIFF file")
				saveImageDialog.Filter = "TIFF files (*.tif)|*.tif";
			if(saveImageDialog.ShowDialog() == DialogResult.OK)
			{
				generateImageProgressBar.Value = 0;
				generateImageProgressBar.PerformStep();
				generateImageStatusBar.Text = "Saving image...";

				// A target that can't be written, or a full disk, is reported instead of saved.
				try
				{
					if((String)outputFileFormatListBox.SelectedItem == "PNG file")
					{
						// FileMode.Create overwrites any existing file; the stream closes even if
						// encoding fails.
						using(FileStream imageFile = new FileStream(saveImageDialog.FileName, FileMode.Create))
							theOutputImage.Save(imageFile, System.Drawing.Imaging.ImageFormat.Png);
					}
					else if((String)outputFileFormatListBox.SelectedItem == "GIF file")
					{
						using(FileStream imageFile = new FileStream(saveImageDialog.FileName, FileMode.Create))
							theOutputImage.Save(imageFile, System.Drawing.Imaging.ImageFormat.Gif);
					}
					else if((String)outputFileFormatListBox.SelectedItem == "JPEG file")
					{
						using(FileStream imageFile = new FileStream(saveImageDialog.FileName, FileMode.Create))
							theOutputImage.Save(imageFile, System.Drawing.Imaging.ImageFormat.Jpeg);
					}
					else if((String)outputFileFormatListBox.SelectedItem == "BMP file")
					{
						using(FileStream imageFile = new FileStream(saveImageDialog.FileName, FileMode.Create))
							theOutputImage.Save(imageFile, System.Drawing.Imaging.ImageFormat.Bmp);
					}
					else if((String)outputFileFormatListBox.SelectedItem == "TIFF file")
					{
						using(FileStream imageFile = new FileStream(saveImageDialog.FileName, FileMode.Create))
							theOutputImage.Save(imageFile, System.Drawing.Imaging.ImageFormat.Tiff);
					}

					generateImageProgressBar.Value = listOfRows.Count;
					generateImageStatusBar.Text = "Saving image... done!";
					MessageBox.Show(this, "Heatmap image saved at " + saveImageDialog.FileName, "Heatmap generated!",
						MessageBoxButtons.OK, MessageBoxIcon.Information);
					if(openHeatmapCheckBox.Checked == true)
					{
						try
						{
							Process.Start(saveImageDialog.FileName);
						}
						catch (Exception) 
						{
							MessageBox.Show(this, "Error in opening file - check path", "Error!",
								MessageBoxButtons.OK, MessageBoxIcon.Error);
						}
					}
				}
				catch (Exception)
				{
					MessageBox.Show(this, "Error in saving file - check path", "Error!",
						MessageBoxButtons.OK, MessageBoxIcon.Error);
				}
			}
			else
			{
				MessageBox.Show(this, "Heatmap image not saved", "Heatmap not saved!",
					MessageBoxButtons.OK, MessageBoxIcon.Warning);
			}
			// Cleanup runs whether or not the image was saved.
			generateImageProgressBar.Value = 0;
			generateImageStatusBar.Text = "";
			graphicIO.Dispose();
			theOutputImage.Dispose();
			blackPen.Dispose();
			textBrush.Dispose();
		}

		/// <summary>
		/// Removes all instances of quotation marks from a string.
		/// </summary>
		private String RemoveQuotes(String quoteStr)
		{
			// Removes every double-quote character one at a time, wherever it appears; a field
			// such as "A1" wrapped in quote characters becomes A1. A string without quotes is
			// returned unchanged.
			int quotePlace;
			while((quotePlace = quoteStr.IndexOf("\"")) != -1)
			{
				quoteStr = quoteStr.Remove(quotePlace, 1);
			}
			return quoteStr;
		}

		/// <summary>
		/// Finds the minimum and maximum over every numeric field of all data rows, skipping the
		/// header and each row's two label fields, and writes them into minmax. It returns false
		/// after showing a message at the first field that won't convert. The listOfRows parameter
		/// hides the field of the same name.
		/// </summary>
		private Boolean SetFileMinMax(MinMax minmax, ArrayList listOfRows)
		{
			float currVal;

			IEnumerator rowEnum = listOfRows.GetEnumerator();
			// Step past the header so only data rows are parsed.
			rowEnum.MoveNext();
			IEnumerator colEnum;

			while(rowEnum.MoveNext())
			{
				// First pass: each row's first numeric field is parsed and becomes the seed, so
				// afterwards min and max both hold the last data row's first value. Any real value
				// is a valid starting point for the scan. With no data rows, both stay 0.
				colEnum = ((ArrayList)rowEnum.Current).GetEnumerator();
				colEnum.MoveNext();
				colEnum.MoveNext();
				try
				{
					colEnum.MoveNext();
					currVal = (Single)System.Convert.ToDouble(colEnum.Current);
					minmax.max = currVal;
					minmax.min = currVal;
				}
				catch (OverflowException)
				{
					// The row number is 1-based and counts the header. The column is searched for
					// from the first numeric field, so a label with the same text is passed over.
					String err = "Conversion from string-to-double overflowed. Check numerical values at row " +
						(listOfRows.IndexOf(rowEnum.Current) + 1) + " column " +
						(((ArrayList)rowEnum.Current).IndexOf(colEnum.Current, 2) + 1);
					MessageBox.Show(this, err, "Error!",
						MessageBoxButtons.OK, MessageBoxIcon.Error);
					return false;
				}
				catch (FormatException)
				{
					String err = "The string was not formatted as a double. Check numerical values at row " + 
						(listOfRows.IndexOf(rowEnum.Current) + 1) + " column " +
						(((ArrayList)rowEnum.Current).IndexOf(colEnum.Current, 2) + 1);
					MessageBox.Show(this, err, "Error!",
						MessageBoxButtons.OK, MessageBoxIcon.Error);
					return false;
				}
				catch (ArgumentException)
				{
					String err = "The string pointed to null. Check numerical values at row " +
						(listOfRows.IndexOf(rowEnum.Current) + 1) + " column " +
						(((ArrayList)rowEnum.Current).IndexOf(colEnum.Current, 2) + 1);
					MessageBox.Show(this, err, "Error!",
						MessageBoxButtons.OK, MessageBoxIcon.Error);
					return false;
				}
			}

			// Second pass re-walks the data rows and widens min and max with every numeric field,
			// including the first fields again.
			rowEnum.Reset();
			rowEnum.MoveNext();
			while(rowEnum.MoveNext())
			{
				colEnum = ((ArrayList)rowEnum.Current).GetEnumerator();
				colEnum.MoveNext();
				colEnum.MoveNext();

				while(colEnum.MoveNext())
				{
					try
					{
						currVal = (Single)System.Convert.ToDouble(colEnum.Current);
						if (currVal < minmax.min)
							minmax.min = currVal;
						if (currVal > minmax.max)
							minmax.max = currVal;
					}
					catch (OverflowException)
					{
						String err = "Conversion from string-to-double overflowed. Check numerical values at row " +
							(listOfRows.IndexOf(rowEnum.Current) + 1) + " column " +
							(((ArrayList)rowEnum.Current).IndexOf(colEnum.Current, 2) + 1);
						MessageBox.Show(this, err, "Error!",
							MessageBoxButtons.OK, MessageBoxIcon.Error);
						return false;
					}
					catch (FormatException)
					{
						String err = "The string was not formatted as a double. Check numerical values at row " + 
							(listOfRows.IndexOf(rowEnum.Current) + 1) + " column " +
							(((ArrayList)rowEnum.Current).IndexOf(colEnum.Current, 2) + 1);
						MessageBox.Show(this, err, "Error!",
							MessageBoxButtons.OK, MessageBoxIcon.Error);
						return false;
					}
					catch (ArgumentException)
					{
						String err = "The string pointed to null. Check numerical values at row " +
							(listOfRows.IndexOf(rowEnum.Current) + 1) + " column " +
							(((ArrayList)rowEnum.Current).IndexOf(colEnum.Current, 2) + 1);
						MessageBox.Show(this, err, "Error!",
							MessageBoxButtons.OK, MessageBoxIcon.Error);
						return false;
					}
				}
			}
			// Every field converted, so minmax now holds the file-wide range.
			return true;
		}

		/// <summary>
		/// Two-stage scan for a single row: the row's first numeric field seeds min and max, and
		/// every later field widens them. index appears only in the error messages.
		/// </summary>
		private Boolean SetRowMinMax(MinMax minmax, ArrayList list, int index)
		{
			float currVal;

			IEnumerator colEnum = list.GetEnumerator();
			colEnum.MoveNext();
			colEnum.MoveNext();
			try
			{
				// Every row has at least three fields, since the loader rejects narrower files, so
				// this move reaches the first number.
				colEnum.MoveNext();
				currVal = (Single)System.Convert.ToDouble(colEnum.Current);
				minmax.max = currVal;
				minmax.min = currVal;
			}
			catch (OverflowException)
			{
				String err = "Conversion from string-to-double overflowed. Check numerical values at row " +
					index + " column " +
					(list.IndexOf(colEnum.Current, 2) + 1);
				MessageBox.Show(this, err, "Error!",
					MessageBoxButtons.OK, MessageBoxIcon.Error);
				return false;
			}
			catch (FormatException)
			{
				String err = "The string was not formatted as a double. Check numerical values at row " + 
					index + " column " +
					(list.IndexOf(colEnum.Current, 2) + 1);
				MessageBox.Show(this, err, "Error!",
					MessageBoxButtons.OK, MessageBoxIcon.Error);
				return false;
			}
			catch (ArgumentException)
			{
				String err = "The string pointed to null. Check numerical values at row " +
					index + " column " +
					(list.IndexOf(colEnum.Current, 2) + 1);
				MessageBox.Show(this, err, "Error!",
					MessageBoxButtons.OK, MessageBoxIcon.Error);
				return false;
			}

			// The enumerator is already past the seed field, so the scan continues from the second
			// number.
			while(colEnum.MoveNext())
			{
				try
				{
					currVal = (Single)System.Convert.ToDouble(colEnum.Current);
					if (currVal < minmax.min)
						minmax.min = currVal;
					if (currVal > minmax.max)
						minmax.max = currVal;
				}
				catch (OverflowException)
				{
					String err = "Conversion from string-to-double overflowed. Check numerical values at row " +
						index + " column " +
						(list.IndexOf(colEnum.Current, 2) + 1);
					MessageBox.Show(this, err, "Error!",
						MessageBoxButtons.OK, MessageBoxIcon.Error);
					return false;
				}
				catch (FormatException)
				{
					String err = "The string was not formatted as a double. Check numerical values at row " + 
						index + " column " +
						(list.IndexOf(colEnum.Current, 2) + 1);
					MessageBox.Show(this, err, "Error!",
						MessageBoxButtons.OK, MessageBoxIcon.Error);
					return false;
				}
				catch (ArgumentException)
				{
					String err = "The string pointed to null. Check numerical values at row " +
						index + " column " +
						(list.IndexOf(colEnum.Current, 2) + 1);
					MessageBox.Show(this, err, "Error!",
						MessageBoxButtons.OK, MessageBoxIcon.Error);
					return false;
				}
			}
			// All of the row's numbers converted, and minmax holds its range.
			return true;
		}

		/// <summary>
		/// A mutable holder, so the min/max methods can hand back the range through the caller's
		/// instance alongside their bool result. Both fields start at 0.
		/// </summary>
		public class MinMax
		{
			public float min;
			public float max;
		}
	}
}

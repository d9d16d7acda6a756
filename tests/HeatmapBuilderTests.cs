using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

// Two forms drawing text at once on two threads crash libgdiplus.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace HeatmapBuilder.Tests
{
	/// <summary>
	/// Runs each job of Heatmap Builder through the form's own handlers, answering its dialogs as a
	/// user would.
	/// </summary>
	public class HeatmapBuilderTests : IDisposable
	{
		const BindingFlags Members = BindingFlags.Instance | BindingFlags.NonPublic;
		// g1 runs from 0 to 4; g2 holds one value five times.
		const String Table = "id\tname\ta\tb\tc\td\te\ng1\tone\t0\t1\t2\t3\t4\ng2\ttwo\t5\t5\t5\t5\t5\n";
		readonly HeatmapBuilder_Main form = new HeatmapBuilder_Main();
		// Every test uses the same folder: Mono's file dialog starts in the last one it used and
		// refuses to open a file while that folder is gone.
		readonly String dir = Path.Combine(Path.GetTempPath(), "HeatmapBuilder.Tests");
		readonly String input;

		public HeatmapBuilderTests()
		{
			Directory.CreateDirectory(dir);
			input = Path.Combine(dir, "input.txt");
			// Mono hands no document to a viewer, so generation here opens nothing afterwards.
			Get<CheckBox>("openHeatmapCheckBox").Checked = false;
		}

		public void Dispose()
		{
			form.Dispose();
			Directory.Delete(dir, true);
		}

		[Fact]
		public void MainOpensTheWindowWithItsTabsPicturesAndIcon()
		{
			String[] pictures = { "horizontalFillPictureBox", "vertFillPictureBox", "inkBlotPictureBox",
				"filledRectPictureBox", "twoColsPictureBox", "oneColPictureBox" };
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(HeatmapBuilder_Main));
			String[] tabs = null;
			int shownPictures = 0;
			Size icon = Size.Empty;
			Timer timer = new Timer();
			timer.Interval = 100;
			timer.Tick += delegate
			{
				foreach (Form open in new ArrayList(Application.OpenForms))
				{
					if (open is HeatmapBuilder_Main && open != form)
					{
						timer.Stop();
						tabs = Get<TabControl>("tabControl", open).TabPages.Cast<TabPage>().Select(page => page.Text).ToArray();
						shownPictures = pictures.Count(name => Get<PictureBox>(name, open).Image != null);
						icon = open.Icon.Size;
						open.Close();
					}
				}
			};
			timer.Start();
			typeof(HeatmapBuilder_Main).GetMethod("Main", BindingFlags.Static | BindingFlags.NonPublic).Invoke(null, null);
			timer.Dispose();
			Assert.Equal(new[] { "Main", "Heatmap", "Image", "Format", "Color and font", "About" }, tabs);
			Assert.Equal(6, shownPictures);
			Assert.Equal(((Icon)resources.GetObject("$this.Icon")).Size, icon);
		}

		[Fact]
		public void SelectingAnInputFileShowsItsPathInTheLink()
		{
			Assert.Equal(new[] { "Open" }, Load(Table));
			Assert.Equal(input, Get<LinkLabel>("fileLinkLabel").Text);
		}

		[Fact]
		public void LoadingRefusesEachBadFileWithItsOwnMessage()
		{
			Load(Table);
			Assert.Equal("Empty file", Refused(""));
			Assert.Equal("Invalid file - number of columns not equal - error in row 3", Refused("h\tn\ta\ng1\tx\t1\ng2\t2\n"));
			Assert.Equal("Invalid file - must have two columns with text and at least one column with numerical data",
				Refused("h\tn\ng1\tx\n"));
			using (new FileStream(input, FileMode.Create, FileAccess.ReadWrite, FileShare.None))
			{
				Assert.Equal("Error opening file - check if file is being used by another application", Refused(null));
			}
			// A refused file is not used for generation.
			Assert.Equal(new[] { "Input file not yet selected" }, Generate());
		}

		[Fact]
		public void FileLinkDoesNothingBeforeALoadAndIsMarkedVisitedAfterOne()
		{
			LinkLabel link = Get<LinkLabel>("fileLinkLabel");
			Assert.Empty(Click("fileLinkLabel_LinkClicked", new LinkLabelLinkClickedEventArgs(link.Links[0])));
			Assert.False(link.Links[0].Visited);
			Load(Table);
			// Mono can't hand the document on, so the program's own error message may follow.
			Click("fileLinkLabel_LinkClicked", new LinkLabelLinkClickedEventArgs(link.Links[0]));
			Assert.True(link.Links[0].Visited);
		}

		[Fact]
		public void CancellingAnotherSelectionKeepsTheLoadedFile()
		{
			Load(Table);
			Assert.Equal(new[] { "Open" }, Click("inputFileButton_Click", null));
			Assert.Equal(input, Get<LinkLabel>("fileLinkLabel").Text);
			// The link and the loader read the dialog's FileName.
			Assert.Equal(input, Get<OpenFileDialog>("openInputFileDialog").FileName);
		}

		[Fact]
		public void ANonNumericCellIsReportedWithItsOwnColumnUnderBothSortings()
		{
			Load("id\tname\ta\tb\ng7\tNA\t1.5\tNA\n");
			String[] message = { "The string was not formatted as a double. Check numerical values at row 2 column 4" };
			// No save dialog follows: nothing is drawn.
			Assert.Equal(message, Generate());
			Get<RadioButton>("absValSortRadioButton").Checked = true;
			Assert.Equal(message, Generate());
		}

		[Fact]
		public void NumberOfBinsTrackBarAndTextBoxFollowEachOther()
		{
			TrackBar bar = Get<TrackBar>("numBinsTrackBar");
			TextBox box = Get<TextBox>("numBinsTextBox");
			bar.Value = 20;
			Click("numBinsTrackBar_Scroll", null);
			Assert.Equal("20", box.Text);
			box.Text = "7";
			Assert.Equal(7, bar.Value);
		}

		[Fact]
		public void GenerationIsRefusedWithoutAFileOrValidBinsAndNothingIsSavedWhenCancelled()
		{
			TextBox box = Get<TextBox>("numBinsTextBox");
			ErrorProvider error = Get<ErrorProvider>("errorProvider");
			Assert.Equal(new[] { "Input file not yet selected" }, Generate());
			Load(Table);
			box.Text = "0";
			Assert.Equal("Number of bins must be an integer between 1 and 99", error.GetError(box));
			Assert.Equal(new[] { "Invalid number of bins" }, Generate());
			box.Text = "ab";
			Assert.Equal("Invalid integer", error.GetError(box));
			Assert.Equal(new[] { "Invalid number of bins" }, Generate());
			box.Text = "";
			Assert.Equal("", error.GetError(box));
			Assert.Equal(new[] { "Please set a number of bins" }, Generate());
			box.Text = "4";
			Assert.Equal(new[] { "Save As", "Heatmap image not saved" }, Generate());
			Assert.Equal(new[] { input }, Directory.GetFiles(dir));
		}

		[Fact]
		public void GenerationDrawsRowNormalizedCellsOnTheRedGreenScaleAndSavesThem()
		{
			Load(Table);
			Get<TextBox>("numBinsTextBox").Text = "4";
			Bitmap image = Saved("heatmap.png");
			Assert.Equal(ImageFormat.Png, image.RawFormat);
			// Below the row's midpoint green fades as the bin rises; above it red grows. The
			// maximum falls in the top bin.
			Assert.Equal(new[] { Rgb(0, 192, 0), Rgb(0, 128, 0), Rgb(191, 0, 0), Rgb(255, 0, 0), Rgb(255, 0, 0) }, Row(image, 0));
			// A row of equal values falls in the top bin.
			Assert.Equal(Enumerable.Repeat(Rgb(255, 0, 0), 5), Row(image, 1));
			Assert.Equal(0, Get<ProgressBar>("generateImageProgressBar").Value);
		}

		[Fact]
		public void DatasetNormalizedSortingBinsEachCellAgainstTheWholeTable()
		{
			Load(Table);
			Get<TextBox>("numBinsTextBox").Text = "4";
			Get<RadioButton>("absValSortRadioButton").Checked = true;
			Bitmap image = Saved("heatmap.png");
			// The table runs from 0 to 5, so 2 falls below the midpoint here; row-normalized
			// sorting draws it red.
			Assert.Equal(new[] { Rgb(0, 192, 0), Rgb(0, 192, 0), Rgb(0, 128, 0), Rgb(191, 0, 0), Rgb(255, 0, 0) }, Row(image, 0));
			Assert.Equal(Enumerable.Repeat(Rgb(255, 0, 0), 5), Row(image, 1));
		}

		[Fact]
		public void EachHeatmapFormatDrawsItsShapeSizedByTheBin()
		{
			Load(Table);
			Get<TextBox>("numBinsTextBox").Text = "4";
			int red = Rgb(191, 0, 0);
			int white = Rgb(255, 255, 255);
			// The value 2 of g1 is one bin above the middle and fills half of its shape; 3 fills
			// all of it.
			Get<RadioButton>("inkBlotRadioButton").Checked = true;
			Bitmap blot = Saved("blot.png");
			Assert.Equal(new[] { red, white, white }, new[] { Pixel(blot, 2, 6, 6), Pixel(blot, 2, 1, 6), Pixel(blot, 3, 0, 0) });
			Get<RadioButton>("vertFillRadioButton").Checked = true;
			Bitmap vertical = Saved("vertical.png");
			Assert.Equal(new[] { red, white }, new[] { Pixel(vertical, 2, 6, 9), Pixel(vertical, 2, 6, 2) });
			Get<RadioButton>("horizontalFillRadioButton").Checked = true;
			Bitmap horizontal = Saved("horizontal.png");
			Assert.Equal(new[] { red, white }, new[] { Pixel(horizontal, 2, 2, 6), Pixel(horizontal, 2, 9, 6) });
			// With a single bin each red cell fills its whole shape.
			Get<TextBox>("numBinsTextBox").Text = "1";
			foreach (String format in new[] { "inkBlot", "vertFill", "horizontalFill" })
			{
				Get<RadioButton>(format + "RadioButton").Checked = true;
				Assert.Equal(Rgb(255, 0, 0), Pixel(Saved(format + ".png"), 3, 6, 6));
			}
		}

		[Fact]
		public void EachOutputFormatIsWrittenAndNothingIsOpenedWhenUnticked()
		{
			Load(Table);
			ListBox formats = Get<ListBox>("outputFileFormatListBox");
			formats.SelectedItem = "GIF file";
			Assert.Equal(ImageFormat.Gif, Saved("heatmap.gif").RawFormat);
			formats.SelectedItem = "JPEG file";
			Assert.Equal(ImageFormat.Jpeg, Saved("heatmap.jpg").RawFormat);
			formats.SelectedItem = "BMP file";
			Assert.Equal(ImageFormat.Bmp, Saved("heatmap.bmp").RawFormat);
			formats.SelectedItem = "TIFF file";
			Assert.Equal(ImageFormat.Tiff, Saved("heatmap.tif").RawFormat);
		}

		[Fact]
		public void ImageSizeFollowsTheGridOrTheManualSizeAndDefaultsCanBeRestored()
		{
			Load(Table);
			CheckBox automatic = Get<CheckBox>("autoImageSizingCheckBox");
			NumericUpDown width = Get<NumericUpDown>("imageWidthNumericUpDown");
			NumericUpDown height = Get<NumericUpDown>("imageHeightNumericUpDown");
			NumericUpDown gridWidth = Get<NumericUpDown>("gridWidthNumericUpDown");
			CheckBox gridLines = Get<CheckBox>("gridLinesVisibleCheckBox");
			// The font stays fitted to the 12-pixel grid height.
			gridWidth.Value = 20;
			Bitmap narrow = Saved("narrow.png");
			gridWidth.Value = 30;
			gridLines.Checked = true;
			Bitmap wide = Saved("wide.png");
			// Seven columns widen by 10 pixels each: five cells, the gap and the border's column.
			Assert.Equal(new Size(narrow.Width + 7 * 10, narrow.Height), wide.Size);
			// The grid line runs just left of the first cell.
			Assert.Equal(new[] { Rgb(255, 255, 255), Rgb(0, 0, 0) }, new[] { Pixel(narrow, 0, -1, 6), Pixel(wide, 0, -1, 6) });
			automatic.Checked = false;
			Assert.True(width.Enabled && height.Enabled);
			width.Value = 300;
			height.Value = 200;
			foreach (String box in new[] { "imageWidth", "imageHeight", "gridWidth", "gridHeight" })
				Assert.Empty(Click(box + "NumericUpDown_Validating", new CancelEventArgs()));
			Assert.Equal(new Size(300, 200), Saved("manual.png").Size);
			Click("defaultPropertiesButton_Click", null);
			Assert.True(automatic.Checked && !width.Enabled && !height.Enabled && !gridLines.Checked);
			Assert.Equal(new[] { 1000m, 1000m, 12m }, new[] { width.Value, height.Value, gridWidth.Value });
		}

		[Fact]
		public void ColumnLabelsGoAboveOrBelowAndRowLabelsTakeOneOrTwoColumns()
		{
			Load(Table);
			Bitmap above = Saved("above.png");
			Get<RadioButton>("colLabelsBelowRadioButton").Checked = true;
			Bitmap below = Saved("below.png");
			// Below, the grid starts under the header row and a gap row comes before the labels.
			Assert.Equal(above.Height + 12, below.Height);
			Assert.Equal(Row(above, 0)[0], below.GetPixel(16, 28).ToArgb());
			Get<RadioButton>("twoLabelColsRadioButton").Checked = true;
			// The first label column is drawn before the second.
			Assert.True(Saved("two.png").Width > below.Width);
		}

		[Fact]
		public void LinearColourMorphingStepsFromThePickedBeginColourToTheEndColour()
		{
			Load(Table);
			Get<TextBox>("numBinsTextBox").Text = "2";
			Get<CheckBox>("linearColorCheckBox").Checked = true;
			Assert.True(Get<Button>("color1Button").Enabled && Get<Button>("color2Button").Enabled);
			Assert.Equal(new[] { "Color" }, Click("color1Button_Click", null, Color.FromArgb(201, 0, 0)));
			Assert.Equal(new[] { "Color" }, Click("color2Button_Click", null, Color.FromArgb(0, 0, 201)));
			// Each bin takes the colour at its centre: a quarter and three quarters of the way,
			// 50.25 and 150.75, rounded down.
			int first = Rgb(150, 0, 50);
			int second = Rgb(50, 0, 150);
			Assert.Equal(new[] { first, first, second, second, second }, Row(Saved("morph.png"), 0));
		}

		[Fact]
		public void FontFitsTheSmallerGridSideUntilFittingIsTurnedOff()
		{
			Get<NumericUpDown>("gridWidthNumericUpDown").Value = 30;
			Get<NumericUpDown>("gridHeightNumericUpDown").Value = 16;
			// 16 pixels at 96 per inch are 12 points.
			Assert.Equal(12f, Get<Label>("fontLabel").Font.SizeInPoints);
			Button change = Get<Button>("changeFontButton");
			Assert.False(change.Enabled);
			Get<CheckBox>("fitFontCheckBox").Checked = false;
			Assert.True(change.Enabled);
		}

		[Fact]
		public void LabelsAreDrawnInThePickedFont()
		{
			Load(Table);
			Bitmap fitted = Saved("fitted.png");
			Get<CheckBox>("fitFontCheckBox").Checked = false;
			Assert.Equal(new[] { "Font" }, Click("changeFontButton_Click", null, new Font(FontFamily.GenericSansSerif, 24f)));
			Assert.Equal(24f, Get<Label>("fontLabel").Font.SizeInPoints);
			Bitmap large = Saved("large.png");
			Assert.True(large.Width > fitted.Width && large.Height > fitted.Height);
		}

		/// <summary>
		/// Reads a private member of the form, or of another instance of it.
		/// </summary>
		T Get<T>(String name, Form owner = null)
		{
			return (T)typeof(HeatmapBuilder_Main).GetField(name, Members).GetValue(owner ?? form);
		}

		/// <summary>
		/// Calls a handler of the form. Each dialog it opens takes the next answer: a path for a
		/// file dialog (none cancels it), a Color or a Font for the colour and font dialogs. Message
		/// boxes are closed with OK. Returns each message box's text and each other dialog's title.
		/// </summary>
		List<String> Click(String handler, EventArgs e, params object[] answers)
		{
			List<String> seen = new List<String>();
			Queue<object> queue = new Queue<object>(answers);
			// A dialog's button may open a message box of its own. The buttons are pressed after
			// the tick, since Mono fires no tick while one is running.
			HashSet<Form> answered = new HashSet<Form>();
			Timer timer = new Timer();
			timer.Interval = 100;
			timer.Tick += delegate
			{
				foreach (Form dialog in new ArrayList(Application.OpenForms))
					if (dialog != form && dialog.Visible && answered.Add(dialog))
						Answer(dialog, seen, queue);
			};
			timer.Start();
			try
			{
				typeof(HeatmapBuilder_Main).GetMethod(handler, Members).Invoke(form, new object[] { form, e ?? EventArgs.Empty });
			}
			finally
			{
				timer.Dispose();
			}
			return seen;
		}

		/// <summary>
		/// Answers one of Mono's modal dialogs and presses its button.
		/// </summary>
		static void Answer(Form dialog, List<String> seen, Queue<object> answers)
		{
			FieldInfo message = dialog.GetType().GetField("msgbox_text", Members);
			String button = "OK";
			if (message != null)
				seen.Add((String)message.GetValue(dialog));
			else
			{
				seen.Add(dialog.Text);
				object answer = answers.Count > 0 ? answers.Dequeue() : null;
				object common = dialog.GetType().GetField("owner", Members).GetValue(dialog);
				if (common is ColorDialog)
					((ColorDialog)common).Color = (Color)answer;
				else if (common is FontDialog)
					((FontDialog)common).Font = (Font)answer;
				else if (answer == null)
					button = "Cancel";
				else
				{
					// The file name box is the editable one; the other lists the file types.
					foreach (ComboBox box in dialog.Controls.OfType<ComboBox>())
						if (box.DropDownStyle == ComboBoxStyle.DropDown)
							box.Text = (String)answer;
					button = common is OpenFileDialog ? "Open" : "Save";
				}
			}
			foreach (Button press in dialog.Controls.OfType<Button>())
				if (press.Text == button)
					press.BeginInvoke(new MethodInvoker(press.PerformClick));
		}

		/// <summary>
		/// Writes a table to input.txt and selects it with "Select input file".
		/// </summary>
		List<String> Load(String table)
		{
			File.WriteAllText(input, table);
			return Click("inputFileButton_Click", null, input);
		}

		/// <summary>
		/// Selects input.txt with the given contents, or as it is for null, expecting it refused;
		/// returns the message.
		/// </summary>
		String Refused(String table)
		{
			List<String> seen = table == null ? Click("inputFileButton_Click", null, input) : Load(table);
			Assert.Equal("File not selected", Get<LinkLabel>("fileLinkLabel").Text);
			Assert.Equal(2, seen.Count);
			return seen[1];
		}

		/// <summary>
		/// Presses "Generate image file", answering the save dialog with the given path or none.
		/// </summary>
		List<String> Generate(params object[] answers)
		{
			return Click("imageGenerationButton_Click", null, answers);
		}

		/// <summary>
		/// Generates the heatmap, saves it in the test's folder and reads the image back.
		/// </summary>
		Bitmap Saved(String name)
		{
			String path = Path.Combine(dir, name);
			Assert.Equal(new[] { "Save As", "Heatmap image saved at " + path }, Generate(path));
			return new Bitmap(new MemoryStream(File.ReadAllBytes(path)));
		}

		/// <summary>
		/// Returns the colour at a point of a cell of g1 in an automatically sized image with
		/// 12-pixel cells, whose last row ends one row above the bottom.
		/// </summary>
		static int Pixel(Bitmap image, int column, int x, int y)
		{
			return image.GetPixel(10 + 12 * column + x, image.Height - 36 + y).ToArgb();
		}

		/// <summary>
		/// Returns the colours at the centres of the five cells of a data row.
		/// </summary>
		static int[] Row(Bitmap image, int row)
		{
			return Enumerable.Range(0, 5).Select(column => Pixel(image, column, 6, 6 + 12 * row)).ToArray();
		}

		/// <summary>
		/// Returns a colour as the image reads it back.
		/// </summary>
		static int Rgb(int red, int green, int blue)
		{
			return Color.FromArgb(red, green, blue).ToArgb();
		}
	}
}

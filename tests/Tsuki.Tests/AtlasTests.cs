// The lunar atlas (lists, details, enlarged map, close-ups, measuring, filters, maps, grid).
using System;
using System.Collections;
using System.Data;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Telnorel.EnhancedControls;
using Xunit;

/// <summary>
/// Drives the program's lunar atlas through xUnit facts. Each fact starts from the all-features
/// list chosen in the constructor and goes back to the chart map in Dispose. The helpers read
/// features.csv once to find a feature's row and to project its coordinates onto the chart. They
/// also pick rows in the combo box, and click controls or press the mouse by invoking their
/// protected On methods through reflection inside tsuki.Run. The asserts compare list contents,
/// message boxes raised since a saved count, program variables and form pixels against the data
/// files and images.
/// </summary>
public class AtlasTests : IDisposable
{
	readonly TsukiApp tsuki;
	static readonly CultureInfo culture = TsukiApp.Culture;
	/// <summary>
	/// Read once for the whole class. The index of a name's line here is taken as its index in the
	/// features combo box, which Choose and the count checks rely on.
	/// </summary>
	static readonly string[] features = File.ReadAllLines(Path.Combine(TsukiApp.Dir, "features.csv"));

	public AtlasTests(TsukiApp tsuki)
	{
		this.tsuki = tsuki;
		// Each fact starts from the full list. The Lunar 100 and My Photos facts change that list,
		// and Dispose picks it again.
		tsuki.Sub("__main_mnufeatures_click");
	}

	// back to the map as the program starts
	public void Dispose()
	{
		tsuki.Sub("__main_mnumapschart_click");
		// Picks the full feature list again, in case a fact left Lunar 100 or My Photos chosen.
		tsuki.Sub("__main_mnufeatures_click");
	}

	ComboBox Features { get { return tsuki.Get<ComboBox>("__main_cmbf"); } }

	/// <summary>
	/// Matches the name followed by a comma, so "Plato" does not hit a longer name that begins with
	/// it. It gives the first matching line, or -1 when none matches.
	/// </summary>
	static int Row(string name) { return Array.FindIndex(features, line => line.StartsWith(name + ",")); }

	void Choose(string name) { tsuki.Run(() => Features.SelectedIndex = Row(name)); }

	// where the chart marks a feature of features.csv
	static Point Mark(string name)
	{
		// Takes the second and third fields as longitude and latitude in degrees and projects them
		// onto a disc of radius 120 centred at (120,120), with north up. Tycho (-11.2, -43.3): x =
		// 120 + 120 * sin(-11.2°) * cos(-43.3°) = 120 - 16.96, which truncates to 103; y = 120 -
		// 120 * sin(-43.3°) = 202.3, which truncates to 202.
		double[] at = features[Row(name)].Split(',').Skip(1).Take(2).Select(v => double.Parse(v, culture) * Math.PI / 180).ToArray();
		return new Point((int)(120 + 120 * Math.Sin(at[0]) * Math.Cos(at[1])), (int)(120 - 120 * Math.Sin(at[1])));
	}

	bool Visible(string control) { return tsuki.Run(() => tsuki.Get<Control>(control).Visible); }

	/// <summary>
	/// Raises the control's Click handlers as a real click would, with no mouse input and no need
	/// for the control to be on screen.
	/// </summary>
	void Click(object control) { tsuki.Run(() => control.GetType().GetMethod("OnClick", TsukiApp.Any).Invoke(control, new object[] { EventArgs.Empty })); }

	void MouseDown(string form, int x, int y)
	{
		CEnhancedForm target = tsuki.Get<CEnhancedForm>(form);
		// Presses the left button once at (x, y) in the form's own coordinates, through
		// CEnhancedForm's own OnMouseDown.
		tsuki.Run(() => typeof(CEnhancedForm).GetMethod("OnMouseDown", TsukiApp.Any).Invoke(target, new object[] { new MouseEventArgs(MouseButtons.Left, 1, x, y, 0) }));
	}

	/// <summary>
	/// Colour at (5,5) of an image under the program folder. The facts compare it with a form pixel
	/// to tell which picture the form shows. The bitmap is disposed at once, so the file stays
	/// free.
	/// </summary>
	int ImageColor(string file) { using (Bitmap image = new Bitmap(Path.Combine(TsukiApp.Dir, file))) return image.GetPixel(5, 5).ToArgb(); }

	[Fact]
	public void Lists_AllFeaturesLunar100AndMyPhotosFillTheListAndTheChoiceIsMarked()
	{
		// One combo item for each line of features.csv.
		Assert.Equal(features.Length, tsuki.Run(() => Features.Items.Count));
		Assert.True(tsuki.Run(() => tsuki.Get<Control>("__main_buttfilter").Enabled));
		Choose("Tycho");
		Assert.Equal("Tycho | Crater", tsuki.Run(() => Features.Text));
		Point tycho = Mark("Tycho");
		// The chosen feature is marked in white five pixels to the right of its projected point.
		Assert.Equal(Color.White.ToArgb(), tsuki.Pixel("__main_frmmoon", tycho.X + 5, tycho.Y, true).ToArgb());

		tsuki.Sub("__main_mnulunar100_click");
		Assert.Equal(File.ReadAllLines(Path.Combine(TsukiApp.Dir, "lunar100.csv")).Length, tsuki.Run(() => Features.Items.Count));
		// The Lunar 100 list has one item per line of lunar100.csv. While it is shown, its menu
		// entry is checked and the filter button is disabled.
		Assert.StartsWith("4 ", tsuki.Run(() => Features.Items[0].ToString()));
		Assert.True(tsuki.Run(() => tsuki.Get<MenuItem>("__main_mnulunar100").Checked && !tsuki.Get<Control>("__main_buttfilter").Enabled));

		tsuki.Sub("__main_mnumyphotos_click");
		Assert.Equal(new object[] { "Crisium Mare", "Plato Crater" }, tsuki.Run(() => Features.Items.Cast<object>().ToArray()));
		tsuki.Run(() => Features.SelectedIndex = 1);
		// xo and yo hold where the program puts the mark for the choice. They are parsed in the
		// program culture and truncated, as Mark does.
		int x = (int)double.Parse(tsuki.Var("xo"), culture), y = (int)double.Parse(tsuki.Var("yo"), culture);
		Assert.Equal(Mark("Plato"), new Point(x, y));
		Assert.Equal(Color.White.ToArgb(), tsuki.Pixel("__main_frmmoon", x + 5, y, true).ToArgb());

		// rows added to the columns there are: a number left out stays empty
		CEnhancedTable table = tsuki.Get<CEnhancedTable>("__main_tblf");
		// The table still holds the two My Photos rows, so this line becomes row 2. Only the first
		// four columns are checked, and the empty third field reads back as an empty string.
		File.WriteAllText(Path.Combine(TsukiApp.Dir, "more.csv"), "Copernicus Crater,-20.1,,93,,\r\n");
		tsuki.Run(() => table.LoadCSV("more.csv", ',', false, false));
		Assert.Equal(new[] { "Copernicus Crater", "-20.1", "", "93" }, tsuki.Run(() => Enumerable.Range(0, 4).Select(c => (string)table.GetCell(table.dataTable.Columns[c].ColumnName, 2, true)).ToArray()));
	}

	[Fact]
	public void Info_ShowsNameTypeLongitudeLatitudeAndSize()
	{
		Choose("Copernicus");
		int boxes = tsuki.Boxes.Count;
		Click(tsuki.Get<Control>("__main_buttinfo"));
		// Exactly one box must appear since the count was taken. Its lines are split on CRLF.
		string[] lines = tsuki.BoxesSince(boxes).Single().Split(new[] { "\r\n" }, StringSplitOptions.None);
		Assert.Equal(new[] { "Feature Details: Copernicus", "Crater" }, lines.Take(2));
		// Either hemisphere letter is accepted for the 20.1° longitude; the latitude line is fixed
		// to N 9.6°.
		Assert.Matches("^Long: [EW] 20\\.1°$", lines[2]);
		Assert.Equal("Lat: N 9.6°", lines[3]);
		Assert.Equal("Size: 93 km", lines[4]);
	}

	[Fact]
	public void EnlargedMap_ShowsTheChosenFeatureAtTheCentreWithItsName()
	{
		Choose("Plato");
		tsuki.Sub("__main_buttgo_click");
		Assert.True(Visible("__main_frmenlarge"));
		// On the chart, the enlarged map has a gold mark at its centre, the m0 picture behind it,
		// and the name in black just to the right of centre.
		Assert.Equal(Color.Gold.ToArgb(), tsuki.Pixel("__main_frmenlarge", 120, 120).ToArgb());
		Assert.Equal(ImageColor("images/m0.jpg"), tsuki.Pixel("__main_frmenlarge", 60, 60).ToArgb());
		Assert.True(tsuki.Drawn("__main_frmenlarge", Rectangle.FromLTRB(123, 120, 200, 135), Color.Black));
		// The form is closed so that later facts find it hidden.
		tsuki.Run(() => tsuki.Get<Form>("__main_frmenlarge").Close());
	}

	[Fact]
	public void MapClick_AMarkOfTheFilterShowsItsDetailsOrCloseUpElsewhereTheEnlargedMap()
	{
		// This point lies on no filter mark, since no filter is active yet, so the click opens the
		// enlarged map.
		MouseDown("__main_frmmoon", 100, 100);
		Assert.True(Visible("__main_frmenlarge"));
		Assert.Equal(Color.White.ToArgb(), tsuki.Pixel("__main_frmenlarge", 108, 120).ToArgb());
		tsuki.Run(() => tsuki.Get<Form>("__main_frmenlarge").Close());

		Filter(0);
		Point apollo = Mark("Apollo-11");
		int boxes = tsuki.Boxes.Count;
		// A click two pixels right of and two above the projected point still hits the mark. The
		// details box here says "Longitude:", not the "Long:" of the Info button.
		MouseDown("__main_frmmoon", apollo.X + 2, apollo.Y - 2);
		Assert.StartsWith("Feature Details: Apollo-11\r\nLanding site\r\nSize: 1 km\r\nLongitude: ", tsuki.BoxesSince(boxes).Single());

		Filter(7);
		Point tycho = Mark("Tycho");
		// With crater close-ups filtered, a click on Tycho's mark opens its close-up picture
		// instead of details.
		MouseDown("__main_frmmoon", tycho.X, tycho.Y);
		Assert.True(Visible("__main_frmcloseup"));
		Assert.Equal(ImageColor("features/Tycho.jpg"), tsuki.Pixel("__main_frmcloseup", 120, 120).ToArgb());
		tsuki.Run(() => tsuki.Get<Form>("__main_frmcloseup").Close());
		// Removes the filter so that later facts see the whole list.
		Filter(10);
	}

	[Fact]
	public void Camera_ShowsOnlyForAFeatureWithACloseUpAndOpensIt()
	{
		Choose("Mare Nectaris");
		// The camera button shows only for a feature with a close-up image, and Mare Nectaris has
		// none.
		Assert.False(Visible("__main_buttphoto"));
		Choose("Copernicus");
		Assert.True(Visible("__main_buttphoto"));
		Click(tsuki.Get<Control>("__main_buttphoto"));
		Assert.True(Visible("__main_frmcloseup"));
		Assert.Equal(ImageColor("features/Copernicus.jpg"), tsuki.Pixel("__main_frmcloseup", 120, 120).ToArgb());
		// White text is drawn in a strip at the top and another at the bottom of the close-up.
		Assert.True(tsuki.Drawn("__main_frmcloseup", Rectangle.FromLTRB(5, 4, 120, 20), Color.White));
		Assert.True(tsuki.Drawn("__main_frmcloseup", Rectangle.FromLTRB(5, 250, 200, 265), Color.White));
		tsuki.Run(() => tsuki.Get<Form>("__main_frmcloseup").Close());
	}

	[Fact]
	public void Measure_TheDistanceToAnotherFeatureInKilometres()
	{
		Control ruler = tsuki.Get<Control>("__main_buttmeasure");
		Choose("Copernicus");
		// The first click starts measuring from the current choice and sets the button text to
		// "km".
		Click(ruler);
		Assert.Equal("km", tsuki.Run(() => ruler.Text));
		int boxes = tsuki.Boxes.Count;
		Choose("Tycho");
		// great circle on a sphere of 1738.14 km: Copernicus (-20.1, 9.6) to Tycho (-11.2, -43.3)
		Assert.Equal(new[] { "Tycho: Distance to Copernicus:\r\n\r\n1623 km" }, tsuki.BoxesSince(boxes));
		// A second click ends measuring and clears the text. After that, choosing Plato must raise
		// no box beyond the distance box already counted.
		Click(ruler);
		Assert.Equal("", tsuki.Run(() => ruler.Text));
		Choose("Plato");
		Assert.Empty(tsuki.BoxesSince(boxes + 1));
	}

	void Filter(int item)
	{
		// Item 9 is the "-" separator and item 10 is REMOVE FILTER.
		tsuki.Run(() => tsuki.Get<Control>("__main_buttfilter").ContextMenu.MenuItems[item].PerformClick());
	}

	[Fact]
	public void Filters_NineFiltersMarkTheirFeaturesAndRemoveFilterGivesTheListBack()
	{
		DataView view = tsuki.Get<CEnhancedTable>("__main_tblf").dataTable.DefaultView;
		Assert.Equal(new[] { "Apollo Landings", "Surveyor Landers", "Luna Landers", "Major Marae", "Major Craters", "Major Montes", "Major Mons", "Crater Closeup Images", "Mare Closeup Images", "-", "REMOVE FILTER" },
			tsuki.Run(() => tsuki.Get<Control>("__main_buttfilter").ContextMenu.MenuItems.Cast<MenuItem>().Select(m => m.Text).ToArray()));
		string[] first = { "Apollo-11", "Surveyor-1", "Luna-2", "Mare Crisium", "Bailly", "Montes Alpes", "Mons Hadley", "Aristarchus", "Mare Crisium" };
		// Each filter replaces the one before it. After the loop, only the ninth filter's mares
		// remain, as the Assert.All after it shows.
		for (int item = 0; item < 9; item++) {
			Filter(item);
			Assert.True(Visible("__main_imgbuttfilter"));
			Assert.Contains(first[item], tsuki.Run(() => view.Cast<DataRowView>().Select(row => (string)row[0]).ToArray()));
			// __main_alx holds one entry for each row the filter leaves.
			Assert.Equal(tsuki.Run(() => view.Count), tsuki.Get<ArrayList>("__main_alx").Count);
			Point mark = Mark(first[item]);
			// A 5×5 square centred on the mark shows the filter's mark colour.
			Assert.True(tsuki.Drawn("__main_frmmoon", new Rectangle(mark.X - 2, mark.Y - 2, 5, 5), Color.FromArgb(-23040), true));
		}
		Assert.All(tsuki.Run(() => view.Cast<DataRowView>().ToArray()), row => Assert.StartsWith("Mare ", (string)row[0]));

		// REMOVE FILTER restores every row and hides the filter image button.
		Filter(10);
		Assert.Equal(features.Length, tsuki.Run(() => view.Count));
		Assert.False(Visible("__main_imgbuttfilter"));
		Filter(4);
		// A click on the filter image button also removes the filter and leaves the sorted
		// variable at "false".
		Click(tsuki.Get<Control>("__main_imgbuttfilter"));
		Assert.Equal(features.Length, tsuki.Run(() => view.Count));
		Assert.Equal("false", tsuki.Var("sorted"));
	}

	[Fact]
	public void PhaseIcon_SwitchesBetweenAgeAndIllumination()
	{
		Control icon = tsuki.Get<Control>("__main_buttphaseicon");
		Click(icon);
		string first = tsuki.Run(() => icon.Text);
		Click(icon);
		string second = tsuki.Run(() => icon.Text);
		string age = Math.Round(double.Parse(tsuki.Var("mage"), culture)).ToString(culture);
		string illumination = Math.Round(double.Parse(tsuki.Var("kf"), culture) * 100).ToString(culture) + "%";
		// OrderBy puts the text without "%" first, so the check holds whichever mode the icon
		// showed before the first click. Age and illumination are rounded from mage and kf as the
		// icon shows them.
		Assert.Equal(new[] { age, illumination }, new[] { first, second }.OrderBy(text => text.EndsWith("%")));
	}

	[Fact]
	public void Maps_ChartAndPhotographicSwitchTheMapItsCheckAndTheEnlargedMap()
	{
		tsuki.Sub("__main_mnumapsphoto_click");
		Assert.True(tsuki.Run(() => tsuki.Get<MenuItem>("__main_mnumapsphoto").Checked && !tsuki.Get<MenuItem>("__main_mnumapschart").Checked));
		int photo = tsuki.IconColor(5);
		// IconColor(5) must be the colour at (120,200) while the photographic map is shown, and a
		// different colour once the chart is back.
		Assert.Equal(photo, tsuki.Pixel("__main_frmmoon", 120, 200).ToArgb());
		Choose("Plato");
		tsuki.Sub("__main_buttgo_click");
		// The photographic map switches the enlarged map to the m2 picture and the name to white.
		Assert.Equal(ImageColor("images/m2.jpg"), tsuki.Pixel("__main_frmenlarge", 60, 60).ToArgb());
		Assert.True(tsuki.Drawn("__main_frmenlarge", Rectangle.FromLTRB(123, 120, 200, 135), Color.White));

		tsuki.Sub("__main_mnumapschart_click");
		Assert.True(tsuki.Run(() => tsuki.Get<MenuItem>("__main_mnumapschart").Checked && !tsuki.Get<MenuItem>("__main_mnumapsphoto").Checked));
		Assert.NotEqual(photo, tsuki.Pixel("__main_frmmoon", 120, 200).ToArgb());
		tsuki.Sub("__main_buttgo_click");
		// Back on the chart, the enlarged map shows m0 again.
		Assert.Equal(ImageColor("images/m0.jpg"), tsuki.Pixel("__main_frmenlarge", 60, 60).ToArgb());
		tsuki.Run(() => tsuki.Get<Form>("__main_frmenlarge").Close());
	}

	[Fact]
	public void Grid_ACellClickShowsItsSectionTheCornersDoNothingAndAClickClosesIt()
	{
		Form mosaic = tsuki.Get<Form>("__main_frmmosaic");
		tsuki.Sub("__main_mnugrid_click");
		Assert.Equal(Color.Black.ToArgb(), tsuki.Pixel("__main_frmmoon", 100, 60).ToArgb());
		Assert.True(tsuki.Drawn("__main_frmmoon", Rectangle.FromLTRB(2, 2, 20, 14), Color.White));
		// (20,15) is a corner cell, so the click leaves the mosaic hidden.
		MouseDown("__main_frmmoon", 20, 15);
		Assert.False(tsuki.Run(() => mosaic.Visible));
		MouseDown("__main_frmmoon", 60, 45);
		// The cell at (60,45) opens section b2 with a white caption, and a click anywhere on the
		// mosaic hides it again.
		Assert.True(tsuki.Run(() => mosaic.Visible));
		Assert.Equal(ImageColor("mosaic/b2.jpg"), tsuki.Pixel("__main_frmmosaic", 120, 120).ToArgb());
		Assert.True(tsuki.Drawn("__main_frmmosaic", Rectangle.FromLTRB(5, 5, 80, 20), Color.White));
		MouseDown("__main_frmmosaic", 100, 100);
		Assert.False(tsuki.Run(() => mosaic.Visible));
		// The grid menu toggles: the second click takes the grid off, and the black pixel goes.
		tsuki.Sub("__main_mnugrid_click");
		Assert.NotEqual(Color.Black.ToArgb(), tsuki.Pixel("__main_frmmoon", 100, 60).ToArgb());
	}
}

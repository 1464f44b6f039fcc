// Ephemerides, Calendar, Events, Libration, Moon Phases, Earth View; and the computations they rest on.
using System;
using System.Collections;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

/// <summary>
/// Checks the program's astronomy subs and data windows. The facts call subs by name with string
/// arguments and read program variables back as numbers in the program culture. AgeAt chains the
/// Julian date, Sun longitude and Moon longitude subs, in that order, before reading the age in
/// mage. The other facts open a window through its menu sub and read its Listview cells by column
/// name and row. A UT instant is turned into local time by adding the program's zone hours zt
/// before its ticks are passed on.
/// </summary>
public class DataTests
{
	readonly TsukiApp tsuki;
	static readonly CultureInfo culture = TsukiApp.Culture;

	public DataTests(TsukiApp tsuki) { this.tsuki = tsuki; }

	/// <summary>
	/// Program variables come back as text, parsed here in the program culture.
	/// </summary>
	double Number(string name) { return double.Parse(tsuki.Var(name), culture); }

	ListView.Listview List(string name) { return tsuki.Get<ListView.Listview>("__main_" + name); }

	string Cell(string list, string column, int row) { return tsuki.Run(() => List(list).Cellget(column, row)); }

	// The Moon's age in days at a local time, through the program's own subs.
	double AgeAt(DateTime local)
	{
		// The sub takes the local time as DateTime ticks written as a string.
		tsuki.Sub("__main_juliandate", local.Ticks.ToString(culture));
		tsuki.Sub("__main_sunlongitude");
		tsuki.Sub("__main_moonlongitude");
		return Number("mage");
	}

	[Fact]
	public void Computations_HoldToKnownValues()
	{
		double zone = Number("zt");
		tsuki.Sub("__main_juliandate", new DateTime(2000, 1, 1, 12, 0, 0).AddHours(zone).Ticks.ToString(culture));
		// Noon UT on 1 January 2000 is the J2000.0 epoch, JD 2451545.0, checked to six decimals.
		Assert.Equal(2451545.0, Number("jd"), 6);
		tsuki.Sub("__main_sunposition");
		// The Sun is near perihelion in early January, so its distance is about 0.983 AU.
		Assert.Equal(0.9833, Number("r_sun"), 3);
		Assert.Equal("01/01/2000", tsuki.Sub("__main_jddatetime", "2451545", "0"));
		// With "1", the time is added to the date. The fraction 0.27084 of a day from the JD start
		// at noon, 2460482.5 being midnight of 21 June 2024, gives 0.77084 of a day, that is 18.5
		// h, or 18:30. With "0", only the date is given.
		Assert.Equal("21/06/2024 - 18:30", tsuki.Sub("__main_jddatetime", "2460483.27084", "1"));
		// new moon 2000-01-06 18:14 UT, full moon 2024-01-25 17:54 UT
		double age = AgeAt(new DateTime(2000, 1, 6, 18, 14, 0).AddHours(zone));
		// At new moon, the age may sit just past 0 or just short of a whole cycle, so both ends
		// are accepted.
		Assert.True(age < 0.3 || age > 29.2, age.ToString(culture));
		// Both values are rounded to whole days, so the age must lie in [14.5, 15.5).
		Assert.Equal(14.77, AgeAt(new DateTime(2024, 1, 25, 17, 54, 0).AddHours(zone)), 0);
		Assert.Equal(100d, Math.Round(Number("kf") * 100));
		// first quarter 2024-01-18 03:53 UT: phase angle 90 degrees, magnitude -12.73 + 0.026 * 90 + 4E-9 * 90^4
		AgeAt(new DateTime(2024, 1, 18, 3, 53, 0).AddHours(zone));
		// The formula gives -12.73 + 2.34 + 0.2624 = -10.1276, compared at two decimals as -10.13.
		Assert.Equal(-10.13, double.Parse(tsuki.Sub("__main_magnitudemoon"), culture), 2);
	}

	[Fact]
	public void Ephemerides_FifteenRowsGeocentricAndTopocentricSwitchAndUpdate()
	{
		string[] parameters = { "Date", "Time", "Moon Age", "Right Ascension", "Declination", "Visual magnitude", "Apparent size", "Distance to Earth", "Light time to Earth", "Phase/Illumination", "Parallactic angle", "Azimuth", "Altitude", "Maximum elevation", "Rise/Set" };
		// The distance cell is "N km" with group separators, parsed with NumberStyles.Number once
		// the unit is removed.
		Func<double> distance = () => double.Parse(Cell("lv1", "Value", 7).Replace(" km", ""), NumberStyles.Number, culture);
		tsuki.Sub("__main_mnugmephem_click");
		Assert.True(tsuki.Run(() => tsuki.Get<Form>("__main_frmmoonephem").Visible));
		Assert.Equal(parameters, tsuki.Run(() => Enumerable.Range(0, List("lv1").RowCount).Select(row => List("lv1").Cellget("Parameter", row)).ToArray()));
		// The menu entry of the view being shown is disabled; the other one stays enabled.
		Assert.False(tsuki.Run(() => tsuki.Get<MenuItem>("__main_mnugeocenephem").Enabled));
		double geocentric = distance();
		// The bounds hold the geocentric distance for any date: the Moon's range lies within them.
		Assert.InRange(geocentric, 356000, 407000);

		tsuki.Sub("__main_mnutopocenephem_click");
		Assert.False(tsuki.Run(() => tsuki.Get<MenuItem>("__main_mnutopocenephem").Enabled));
		Assert.True(tsuki.Run(() => tsuki.Get<MenuItem>("__main_mnugeocenephem").Enabled));
		// The topocentric distance differs from the geocentric one by at most about one Earth
		// radius.
		Assert.InRange(Math.Abs(geocentric - distance()), 20, 6400);

		tsuki.Sub("__main_mnugeocenephem_click");
		// Back to geocentric, the distance must return to within 5 km of the first reading.
		Assert.InRange(Math.Abs(geocentric - distance()), 0, 5);
		tsuki.Sub("__main_mnuupdateephem_click");
		Assert.Equal(15, tsuki.Run(() => List("lv1").RowCount));
		Assert.Equal(DateTime.Now.ToString(tsuki.App.dateFormat, culture), Cell("lv1", "Value", 0));

		// south of the equator the Moon culminates at 90 - |latitude - declination| as well
		Action<int> hemisphere = index => {
			tsuki.Sub("__main_mnulocation_click");
			// Closing the location dialog applies the hemisphere. Index 1 is south and index 0 is
			// north, as the finally block restores.
			tsuki.Run(() => { tsuki.Get<ComboBox>("__main_cmbgmns").SelectedIndex = index; tsuki.Get<Form>("__main_frmgmlocation").Close(); });
		};
		hemisphere(1);
		try {
			tsuki.Sub("__main_moonephem", new DateTime(2024, 1, 10, 12, 0, 0).Ticks.ToString(culture), "0");
			// Splits the declination on every run of characters that are not digits or dots and
			// drops empty parts, which leaves degrees, minutes and seconds without the sign.
			double[] dms = System.Text.RegularExpressions.Regex.Split(Cell("lv1", "Value", 4), "[^0-9.]+").Where(part => part != "").Select(part => double.Parse(part, culture)).ToArray();
			// The sign is put back by hand, since the next line requires the declination to be
			// negative. gb holds the latitude in radians.
			double latitude = Number("gb") * 180 / Math.PI, declination = -(dms[0] + dms[1] / 60 + dms[2] / 3600);
			Assert.StartsWith("-", Cell("lv1", "Value", 4));
			Assert.Equal((90 - Math.Abs(latitude - declination)).ToString("N2", culture) + "\u00b0", Cell("lv1", "Value", 13));
		}
		finally {
			// Puts the location back in the northern hemisphere even if an assert failed, so the
			// other facts keep the same observer.
			hemisphere(0);
		}
	}

	[Fact]
	public void Calendar_ThirtyDaysFromYesterdayNoonAndMidnightAndTheSelectedDay()
	{
		tsuki.Sub("__main_mnumoonmidnight_click");
		tsuki.Sub("__main_mnucalendar_click");
		Assert.Equal(30, tsuki.Run(() => List("lv2").RowCount));
		// The 30 rows run from yesterday to 28 days ahead.
		Assert.Equal(DateTime.Today.AddDays(-1).ToString("dd/MM/yyyy", culture), Cell("lv2", "Day", 0));
		Assert.Equal(DateTime.Today.AddDays(28).ToString("dd/MM/yyyy", culture), Cell("lv2", "Day", 29));
		double midnight = double.Parse(Cell("lv2", "Age [d]", 3), culture);

		tsuki.Sub("__main_mnumoonnoon_click");
		Assert.Equal("Moon Calendar (Local Noon)", tsuki.Run(() => tsuki.Get<Control>("__main_lablocal").Text));
		Assert.False(tsuki.Run(() => tsuki.Get<MenuItem>("__main_mnumoonnoon").Enabled));
		// Noon comes half a day after midnight. Adding a cycle, then taking the remainder, absorbs
		// a wrap at new moon: midnight 29.4 and noon 0.4 give (0.4 - 29.4 + 29.53) % 29.53 = 0.53.
		Assert.InRange((double.Parse(Cell("lv2", "Age [d]", 3), culture) - midnight + 29.53) % 29.53, 0.3, 0.7);

		tsuki.Run(() => List("lv2").SelectRow(5));
		Assert.Equal(5, tsuki.Run(() => List("lv2").SelectedRow));
		// Selecting a row sets jd to that day's noon. Adding zt / 24 and formatting it must show
		// the row's day at 12:00.
		Assert.Equal(Cell("lv2", "Day", 5) + " - 12:00", tsuki.Sub("__main_jddatetime", (Number("jd") + Number("zt") / 24).ToString(culture), "1"));
		// The phase picture shown is the one indexed by the whole part of the row's age, read at
		// its own (50,50).
		int phase = tsuki.Run(() => ((Bitmap)tsuki.Get<ArrayList>("__main_ilphase")[(int)double.Parse(List("lv2").Cellget("Age [d]", 5), culture)]).GetPixel(50, 50).ToArgb());
		Assert.Equal(phase, tsuki.Pixel("__main_frmmooncalendar", 170, 75).ToArgb());
		Assert.True(tsuki.Drawn("__main_frmmooncalendar", Rectangle.FromLTRB(5, 36, 100, 50), Color.FromArgb(-10496)));

		tsuki.Sub("__main_mnumoonmidnight_click");
		Assert.Equal("Moon Calendar (Local Midnight)", tsuki.Run(() => tsuki.Get<Control>("__main_lablocal").Text));
		// Switching back to midnight must give exactly the first age, in N1 format.
		Assert.Equal(midnight.ToString("N1", culture), Cell("lv2", "Age [d]", 3));
	}

	[Fact]
	public void Events_SixFullAndSixNewMoonsInDateOrder()
	{
		int boxes = tsuki.Boxes.Count;
		tsuki.Sub("__main_mnumoonevents_click");
		string box = tsuki.BoxesSince(boxes).Single();
		Assert.StartsWith("New & Full Moon (LT): Full\t", box);
		// The text after the first ": " holds twelve lines. Each starts with "Full\t" or "New \t",
		// five characters, which Substring(5) skips before the date.
		string[] lines = box.Substring(box.IndexOf(':') + 2).Split(new[] { "\r\n" }, StringSplitOptions.RemoveEmptyEntries);
		Assert.Equal(12, lines.Length);
		DateTime[] dates = lines.Select(line => DateTime.ParseExact(line.Substring(5), "dd/MM/yyyy - HH:mm", culture)).ToArray();
		// The dates must already be in ascending order.
		Assert.Equal(dates.OrderBy(d => d), dates);
		for (int i = 0; i < 12; i++) {
			Assert.StartsWith(i % 2 == 0 ? "Full\t" : "New \t", lines[i]);
			// Full and new moons alternate, starting with a full moon. Each date is checked
			// through the program's own age, shifted back by the program's sv hours.
			double age = AgeAt(dates[i].AddHours(-Number("sv")));
			if (i % 2 == 0)
				Assert.InRange(age, 14, 15.6);
			else
				Assert.True(age < 0.8 || age > 28.7, lines[i] + " " + age);
		}
	}

	[Fact]
	public void Libration_FiftyPicturesPlayPauseStopPrevNextAndSpeed()
	{
		Func<string> label = () => tsuki.Run(() => tsuki.Get<Control>("__main_buttlabd").Text);
		Timer timer = tsuki.Get<Timer>("__main_timerlib");
		// a short file is an error, and once it is whole again the pictures load
		string file = Path.Combine(TsukiApp.Dir, "images", "libration.dat");
		byte[] pictures = File.ReadAllBytes(file);
		File.WriteAllBytes(file, pictures.Take(pictures.Length / 2).ToArray());
		try {
			// With half the file, the sub fails, and the error surfaced to the test names the sub.
			Assert.Contains("__main_mnulibration_click", Assert.ThrowsAny<Xunit.Sdk.XunitException>(() => tsuki.Sub("__main_mnulibration_click")).Message);
		}
		finally {
			// The whole file is written back even when the check fails, so the pictures can load
			// below.
			File.WriteAllBytes(file, pictures);
		}
		tsuki.Sub("__main_mnulibration_click");
		Assert.True(tsuki.Run(() => tsuki.Get<Form>("__main_frmlibration").Visible));
		Assert.Equal(50, tsuki.Run(() => tsuki.Get<ArrayList>("__main_illib").Count));
		Assert.Equal(300, tsuki.Run(() => timer.Interval));
		Assert.Equal("406,223km", label());
		tsuki.Sub("__main_buttlibnext_click");
		Assert.Equal("406,103km", label());
		tsuki.Sub("__main_buttlibprev_click");
		tsuki.Sub("__main_buttlibprev_click");
		// Next moves from picture 0 to 1. Two prevs then go to 0 and wrap round to 49.
		Assert.Equal("49", tsuki.Var("lib"));
		Assert.Equal("404,885km", label());

		tsuki.Run(() => tsuki.Get<ComboBox>("__main_cmblib").SelectedIndex = 0);
		// Speed choice 0 sets a 100 ms step, against the default of 300 ms.
		Assert.Equal(100, tsuki.Run(() => timer.Interval));
		tsuki.Sub("__main_buttlibplay_click");
		Assert.True(tsuki.WaitFor(() => tsuki.Var("lib") != "49"));
		tsuki.Sub("__main_buttlibpause_click");
		Assert.False(tsuki.Run(() => timer.Enabled));
		tsuki.Sub("__main_buttlibstop_click");
		Assert.Equal("0", tsuki.Var("lib"));
		// Stop returns to picture 0 and its label.
		Assert.Equal("406,223km", label());
		tsuki.Run(() => tsuki.Get<Form>("__main_frmlibration").Close());
	}

	[Fact]
	public void MoonPhases_PlayStepsADayPrevNextStopAndTheDataToggle()
	{
		Func<string> date = () => tsuki.Run(() => tsuki.Get<Control>("__main_buttphdate").Text).Substring(0, 10);
		Func<bool> figures = () => tsuki.Drawn("__main_frmmoonphases", Rectangle.FromLTRB(5, 25, 100, 40), Color.White);
		// the day of the Julian date of now, in the program's time zone
		DateTime day = DateTime.Now.AddHours(-Number("zt")).Date;
		string today = day.ToString("dd/MM/yyyy", culture);
		tsuki.Sub("__main_mnuphases_click");
		Assert.True(tsuki.Run(() => tsuki.Get<Form>("__main_frmmoonphases").Visible));
		Assert.Equal(today, date());
		Assert.True(figures());
		tsuki.Sub("__main_buttphnext_click");
		Assert.Equal(day.AddDays(1).ToString("dd/MM/yyyy", culture), date());
		tsuki.Sub("__main_buttphprev_click");
		tsuki.Sub("__main_buttphprev_click");
		Assert.Equal(day.AddDays(-1).ToString("dd/MM/yyyy", culture), date());

		tsuki.Sub("__main_buttphplay_click");
		// Play starts from yesterday, so the wait ends once two daily steps have reached tomorrow.
		Assert.True(tsuki.WaitFor(() => tsuki.Get<Control>("__main_buttphdate").Text.StartsWith(day.AddDays(1).ToString("dd/MM/yyyy", culture))));
		tsuki.Sub("__main_buttphpause_click");
		Assert.False(tsuki.Run(() => tsuki.Get<Timer>("__main_timerphase").Enabled));
		tsuki.Sub("__main_buttphstop_click");
		// Stop returns to today's date whatever play reached.
		Assert.Equal(today, date());

		tsuki.Sub("__main_buttphnodata_click");
		// The data button toggles the figures drawn at the top of the window.
		Assert.False(figures());
		tsuki.Sub("__main_buttphnodata_click");
		Assert.True(figures());
		tsuki.Run(() => tsuki.Get<Form>("__main_frmmoonphases").Close());
	}

	[Fact]
	public void EarthView_DrawsTheMapTheObserverAndUpdates()
	{
		tsuki.Sub("__main_mnugmearth_click");
		Assert.True(tsuki.Run(() => tsuki.Get<Form>("__main_frmearthview").Visible));
		int map = tsuki.IconColor(1);
		Assert.Equal(map, tsuki.Pixel("__main_frmearthview", 2, 138).ToArgb());
		// Converts the observer's radians to degrees and scales them by 0.6667 pixels per degree
		// about (120,80). Latitude 45° with longitude 0 gives (120, 80 - 30) = (120, 50).
		Func<Point> observer = () => new Point((int)(120 + Number("gl") * 57.2957795130824 * 0.6667), (int)(80 - Number("gb") * 57.2957795130824 * 0.6667));
		Point point = observer();
		Assert.Equal(Color.Red.ToArgb(), tsuki.Pixel("__main_frmearthview", point.X, point.Y).ToArgb());

		tsuki.Sub("__main_mnulocation_click");
		// Closing the dialog applies the 45 degrees of longitude, so the updated view must draw
		// the red observer elsewhere.
		tsuki.Run(() => { tsuki.Get<NumericUpDown>("__main_numlondeg").Value = 45; tsuki.Get<Form>("__main_frmgmlocation").Close(); });
		tsuki.Sub("__main_mnuupdateearth_click");
		Assert.NotEqual(point, observer());
		Assert.Equal(Color.Red.ToArgb(), tsuki.Pixel("__main_frmearthview", observer().X, observer().Y).ToArgb());
		tsuki.Run(() => tsuki.Get<Form>("__main_frmearthview").Close());
	}
}

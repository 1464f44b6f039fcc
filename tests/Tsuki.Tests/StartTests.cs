// Start, About, Registration, Setting, Exit, Fact Sheet.
using System;
using System.Collections;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Microsoft.Win32;
using Telnorel.EnhancedControls;
using Xunit;

/// <summary>
/// Checks the start screen, the About box, registration, the location setting, exit and the fact
/// sheet through the TsukiApp fixture, which runs the real program on its own UI thread. Each test
/// calls a sub or closes a form on that thread, then reads back fields, variables, message boxes or
/// pixels. The exit test ends the program and starts it again in finally, so the tests after it
/// still have a running instance, and it also reads the tsuki.ini written on exit.
/// </summary>
public class StartTests
{
	readonly TsukiApp tsuki;

	public StartTests(TsukiApp tsuki) { this.tsuki = tsuki; }

	[Fact]
	public void Start_ShowsTheChartWithTheFeatureMarkedThePhaseIconAndTheSettingOnAFirstStart()
	{
		// Starts[0] is the snapshot from the fixture's constructor, which deleted tsuki.ini first,
		// so it records a first start.
		TsukiApp.Started first = tsuki.Starts[0];
		// Shown is sorted by form name, so the location form comes before the moon form.
		Assert.Equal(new[] { "__main_frmgmlocation", "__main_frmmoon" }, first.Shown);
		Assert.Equal(tsuki.IconColor(4), first.Background.GetPixel(120, 120).ToArgb());
		Assert.Equal(102, first.Selected);
		// The feature's row in features.csv is read at the same index as the combo selection, and
		// its second and third fields are taken in degrees and turned into radians, so 90 becomes
		// π/2.
		double[] feature = File.ReadAllLines(Path.Combine(TsukiApp.Dir, "features.csv"))[102].Split(',').Skip(1).Take(2).Select(v => double.Parse(v, TsukiApp.Culture) * Math.PI / 180).ToArray();
		// Projects the feature onto a disc of radius 120 centred at (120,120): for 30° and 0°, x =
		// 120 + 120·0.5·1 = 180 and y = 120.
		int x = (int)(120 + 120 * Math.Sin(feature[0]) * Math.Cos(feature[1])), y = (int)(120 - 120 * Math.Sin(feature[1]));
		// The white mark is checked 5 pixels right of the projected point, on the fore layer.
		Assert.Equal(Color.White.ToArgb(), first.Fore.GetPixel(x + 5, y).ToArgb());
		// The phase button shows mage rounded to a whole number, so 14.6 shows as 15.
		Assert.Equal(Math.Round(double.Parse(tsuki.Var("mage"), TsukiApp.Culture)).ToString(), first.PhaseText);
		Assert.NotNull(tsuki.Run(() => tsuki.Get<PictureBox>("__main_imgsplash").Image));
	}

	[Fact]
	public void About_ShowsTheIconAndTheTextWithTheNetVersion()
	{
		tsuki.Sub("__main_mnuabout_click");
		Assert.True(tsuki.Run(() => tsuki.Get<Form>("__main_frmabout").Visible));
		Assert.Contains(".NET Ver " + Environment.Version + "\r\n", tsuki.Run(() => tsuki.Get<Label>("__main_lababout").Text));
		Assert.Equal(tsuki.IconColor(0), tsuki.Pixel("__main_frmabout", 36, 36).ToArgb());
		tsuki.Run(() => tsuki.Get<Form>("__main_frmabout").Close());
	}

	[Fact]
	public void Registration_AWrongKeyIsRefusedAndAnEmptyAnswerDoesNothing()
	{
		int boxes = tsuki.Boxes.Count;
		// The next modal form that is not a message box gets an eight-digit key typed into its
		// text field before OK is pressed.
		tsuki.Dialog = form => { form.Controls.Find("text", true)[0].Text = "12345678"; ((Button)form.Controls.Find("ok", true)[0]).PerformClick(); };
		tsuki.Sub("__main_mnuregister_click");
		Assert.Equal(new[] { "Error: Wrong registration key!" }, tsuki.BoxesSince(boxes));
		tsuki.Dialog = form => ((Button)form.Controls.Find("cancel", true)[0]).PerformClick();
		tsuki.Sub("__main_mnuregister_click");
		// Still a single box since the count: cancelling added nothing, and only the earlier error
		// remains.
		Assert.Single(tsuki.BoxesSince(boxes));
		Assert.True(tsuki.Run(() => tsuki.Get<Timer>("__main_timerreg").Enabled));
		Assert.True(tsuki.Run(() => tsuki.Get<MenuItem>("__main_mnuregister").Enabled));
		// key? also passes when the whole key is absent.
		using (RegistryKey key = Microsoft.Win32.Registry.CurrentUser.OpenSubKey("Software\\ZalroVia\\Tsuki"))
			Assert.Null(key?.GetValue("Owner"));
	}

	[Fact]
	public void Registration_UnregisteredTheReminderComesEachMinute()
	{
		Timer reminder = tsuki.Get<Timer>("__main_timerreg");
		Assert.Equal(60000, tsuki.Run(() => reminder.Interval));
		int boxes = tsuki.Boxes.Count;
		// OnTick is not public, so it is invoked through reflection to fire the reminder now
		// rather than after a minute.
		tsuki.Run(() => typeof(Timer).GetMethod("OnTick", TsukiApp.Any).Invoke(reminder, new object[] { EventArgs.Empty }));
		// Reads Boxes directly because BoxesSince drops reminder boxes.
		Assert.Equal(TsukiApp.Reminder + "Please register Tsuki.\r\nhttp://www.torvetro.example/pocket/tsuki.html", tsuki.Boxes.Last());
		Assert.True(tsuki.Run(() => reminder.Enabled));
	}

	[Fact]
	public void Setting_ClosingItUsesTheNewLocationTimeZoneAndDst()
	{
		tsuki.Sub("__main_mnulocation_click");
		tsuki.Run(() => {
			tsuki.Get<ComboBox>("__main_cmbgmew").SelectedIndex = 1;
			tsuki.Get<NumericUpDown>("__main_numlondeg").Value = 20;
			tsuki.Get<NumericUpDown>("__main_numlonmin").Value = 30;
			tsuki.Get<TextBox>("__main_txtzt").Text = "+02.00";
			tsuki.Get<NumericUpDown>("__main_numsv").Value = 1;
			tsuki.Get<Form>("__main_frmgmlocation").Close();
		});
		Assert.False(tsuki.Run(() => tsuki.Get<Form>("__main_frmgmlocation").Visible));
		// gl is held in radians, and multiplying by 180/π gives degrees: 20° 30′ is 20.5, and
		// combo index 1 makes it negative.
		Assert.Equal(-20.5, double.Parse(tsuki.Var("gl"), TsukiApp.Culture) * 57.2957795130824, 6);
		// deltat is in days: a zone of +02.00 plus 1 from numsv gives 3 hours, and 3/24 = 0.125.
		Assert.Equal(3d / 24, double.Parse(tsuki.Var("deltat"), TsukiApp.Culture), 9);
		Assert.Equal("1", tsuki.Get<string[]>("var__main_loc")[0]);
		tsuki.Sub("__main_mnugmephem_click");
		// The ephemeris list shows that 3-hour offset at the end of the Value cell in row 1.
		Assert.EndsWith(" (3H)", tsuki.Run(() => tsuki.Get<ListView.Listview>("__main_lv1").Cellget("Value", 1)));
	}

	[Fact]
	public void Exit_NoKeepsRunningYesSavesTheSettingsStoresThePathAndEnds()
	{
		string ini = Path.Combine(TsukiApp.Dir, "tsuki.ini");
		tsuki.Sub("__main_mnulocation_click");
		tsuki.Run(() => { tsuki.Get<NumericUpDown>("__main_numlatdeg").Value = 33; tsuki.Get<Form>("__main_frmgmlocation").Close(); });
		int boxes = tsuki.Boxes.Count;
		tsuki.Answers.Enqueue(DialogResult.No);
		tsuki.Sub("__main_mnuexit_click");
		Assert.Equal(new[] { "Confirmation: Sure to close Tsuki?" }, tsuki.BoxesSince(boxes));
		Assert.True(tsuki.Run(() => tsuki.App.mainForm.Visible));

		tsuki.Answers.Enqueue(DialogResult.Yes);
		// BeginInvoke posts the close without waiting, and the Join then waits up to 20 seconds
		// for the UI thread to end after the queued Yes.
		tsuki.App.mainForm.BeginInvoke(new Action(() => tsuki.App.mainForm.Close()));
		Assert.True(tsuki.UiThread.Join(TimeSpan.FromSeconds(20)), "Tsuki did not end");
		string[] lines;
		try {
			// Empty entries are dropped, so the counts below are of written values, each of which
			// ends in a comma.
			lines = File.ReadAllText(ini).Split(new[] { "\r\n" }, StringSplitOptions.RemoveEmptyEntries);
			Assert.Equal(33, lines.Length);
			Assert.Equal("33,", lines[5]);
			Assert.All(lines.Skip(13), line => Assert.Equal("0,", line));
			using (RegistryKey key = Microsoft.Win32.Registry.CurrentUser.OpenSubKey("Software\\ZalroVia\\Tsuki"))
				Assert.Equal(TsukiApp.Dir + "\\tsuki.exe", key.GetValue("Path"));
		}
		finally {
			// Restarting in finally means later tests still have a program to drive, even if an
			// assert above failed.
			tsuki.Start();
		}
		// Once an ini exists, the location form no longer opens at start.
		Assert.DoesNotContain("__main_frmgmlocation", tsuki.Starts.Last().Shown);
		Assert.Equal(33, tsuki.Run(() => tsuki.Get<NumericUpDown>("__main_numlatdeg").Value));
		// The zone text and mapn come back from ini entries 8 and 12, which were written with a
		// trailing comma.
		Assert.Equal(lines[8], tsuki.Run(() => tsuki.Get<TextBox>("__main_txtzt").Text) + ",");
		Assert.Equal(lines[12], tsuki.Var("mapn") + ",");
	}

	[Fact]
	public void FactSheet_ShowsTextAndPictureAndClosingClearsTheText()
	{
		tsuki.Sub("__main_mnufactsheet_click");
		Assert.StartsWith("ORBIT CHARACTERISTICS\r\nPerigee: 363,104 km", tsuki.Run(() => tsuki.Get<TextBox>("__main_txtfact").Text));
		Assert.Equal(tsuki.IconColor(3), tsuki.Pixel("__main_frmfactsheet", 120, 70).ToArgb());
		tsuki.Run(() => tsuki.Get<Form>("__main_frmfactsheet").Close());
		// Closing the fact sheet empties its text box.
		Assert.Equal("", tsuki.Run(() => tsuki.Get<TextBox>("__main_txtfact").Text));
		Assert.False(tsuki.Run(() => tsuki.Get<Form>("__main_frmfactsheet").Visible));
	}
}

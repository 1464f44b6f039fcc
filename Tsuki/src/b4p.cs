/*
 * Starts and shuts down a Windows Forms moon program and supplies shared helpers for its generated
 * subs, plus two of those subs: a fixed lunar fact sheet and a moonrise/moonset time estimate. The
 * constructor builds helper objects, calls initialize, fills global state in _globals, runs
 * __main_app_start and then the message loop on shownForm. Most numeric state lives in string
 * fields that are parsed with cul wherever they are used, and an empty string is read as 0.
 * Controls and streams are kept by name in htControls and htStreams, which ShowError and
 * CloseProgram walk. Subs catch their own exceptions, pass them to ShowError and then return "".
 */
using Telnorel.EnhancedControls;
using System;
using System.Collections;
using System.Drawing;
using System.Windows.Forms;
using System.Text;
using System.Threading;
using Timer = System.Windows.Forms.Timer;
namespace Telnorel
{
public partial class b4p
{
	/// <summary>
	/// Set when the user chooses to stop after an error or when CloseProgram runs; once it is true,
	/// ShowError returns at once without showing a dialog.
	/// </summary>
	public bool quitFlag = false;
	public Color transColor = Color.Violet;
	public SolidBrush foreBrush = new SolidBrush(Color.Violet);
	public CEnhancedForm mainForm;
	public CEnhancedForm shownForm;
	public CEnhancedObject CEnhancedObject;
	public CaseInsensitiveComparer caseNotCompare;
	public Comparer caseCompare;
	public CCompareNumbers numbersCompare;
	public Hashtable htSubs = new Hashtable();
	/// <summary>
	/// Maps a control name to its object; AddRuntimeEvent looks controls up here, ShowError pauses
	/// the running Timers in it, and CloseProgram closes and disposes every entry.
	/// </summary>
	public Hashtable htControls = new Hashtable();
	ControlsExDevice.InputBox __main_input;
	FormLib.FormLib __main_flb;
	Random rnd = new Random();
	BinaryFile.BinaryFile __main_bin;
	public ASCIIEncoding ae = new ASCIIEncoding();
	Registry.Registry __main_reg;
	public string sender = "";
	BinaryFile.BinaryFile __main_writer;
	HTTP.WebRequest __main_request;
	BinaryFile.BinaryFile __main_reader;
	HTTP.WebResponse __main_response;
	/// <summary>
	/// Every value must be an IStream, because CloseProgram casts each entry and closes it before
	/// clearing the table.
	/// </summary>
	public Hashtable htStreams = new Hashtable();
	
	Other Other;
	public int screenY = 268;
	public int screenX = 238;
	public string icon = "";
	string[] localVars;
	public string dateFormat;
	public string timeFormat;
	public string b4pdir;
	string cPPC;
	/// <summary>
	/// Set to the thread that runs the constructor, which is also the thread that later runs the
	/// message loop.
	/// </summary>
	public Thread tdRunning;
	public Exception lastError;
	public ArrayList alFormsDisplayOrder;
	string[] var__main_args;
	CEnhancedForm __main_frmmosaic = null; 
	CEnhancedForm __main_frmcloseup = null;
	CEnhancedForm __main_frmabout = null;
	CEnhancedLabel __main_lababout = null;
	CEnhancedForm __main_frmearthview = null;
	CEnhancedImageButton __main_imagebutton136 = null;
	ListView.Listview __main_lv2 = null;
	CEnhancedMenu __main_mnuupdateearth = null;
	CEnhancedForm __main_frmlibration = null;
	CEnhancedImageButton __main_imagebutton137 = null;
	CEnhancedImageButton __main_buttlabd = null;
	CEnhancedCombo __main_cmblib = null;
	CEnhancedImageButton __main_buttlibplay = null;
	CEnhancedImageButton __main_buttlibnext = null;
	CEnhancedImageButton __main_buttlibpause = null;
	CEnhancedImageButton __main_buttlibstop = null;
	CEnhancedImageButton __main_buttlibprev = null;
	CEnhancedTimer __main_timerlib = null;
	ArrayList __main_illib = null;
	CEnhancedForm __main_frmfactsheet = null;
	CEnhancedImageButton __main_labfact = null;
	CEnhancedTextBox __main_txtfact = null;
	CEnhancedForm __main_frmmoonephem = null;
	CEnhancedImageButton __main_labephem = null;
	CEnhancedMenu __main_mnuupdateephem = null;
	CEnhancedMenu __main_mnugeocenephem = null;
	CEnhancedMenu __main_mnutopocenephem = null;
	CEnhancedForm __main_frmenlarge = null;
	CEnhancedForm __main_frmhtml = null;
	CEnhancedImageButton __main_labhtml = null;
	CEnhancedForm __main_frmmoonphases = null;
	CEnhancedImageButton __main_imagebutton141 = null;
	CEnhancedImageButton __main_buttphplay = null;
	CEnhancedImageButton __main_buttphnodata = null;
	CEnhancedImageButton __main_buttphdate = null;
	CEnhancedImageButton __main_buttphstop = null;
	CEnhancedImageButton __main_buttphpause = null;
	CEnhancedImageButton __main_buttphnext = null;
	CEnhancedImageButton __main_buttphprev = null;
	ArrayList __main_ilphaseicon = null;
	CEnhancedTimer __main_timerphase = null;
	CEnhancedForm __main_frmmooncalendar = null;
	CEnhancedImageButton __main_lablocal = null;
	CEnhancedMenu __main_mnumoonmidnight = null;
	CEnhancedMenu __main_mnumoonnoon = null;
	CEnhancedMenu __main_mnumoonevents = null;
	CEnhancedForm __main_frmgmlocation = null;
	CEnhancedTextBox __main_txtzt = null;
	CEnhancedImageButton __main_imagebutton140 = null;
	CEnhancedCombo __main_cmbgmew = null;
	CEnhancedNumUpDown __main_numlondeg = null;
	CEnhancedNumUpDown __main_numlonmin = null;
	CEnhancedNumUpDown __main_numlonsec = null;
	CEnhancedCombo __main_cmbgmns = null;
	CEnhancedNumUpDown __main_numlatdeg = null;
	CEnhancedNumUpDown __main_numlatmin = null;
	CEnhancedNumUpDown __main_numlatsec = null;
	CEnhancedNumUpDown __main_numsv = null;
	CEnhancedCheckBox __main_chksplash = null;
	CEnhancedLabel __main_label191 = null;
	CEnhancedLabel __main_label192 = null;
	CEnhancedLabel __main_label193 = null;
	CEnhancedLabel __main_label194 = null;
	CEnhancedForm __main_frmmoon = null;
	CEnhancedImage __main_imgsplash = null;
	CEnhancedImageButton __main_buttmeasure = null;
	CEnhancedImageButton __main_buttphaseicon = null;
	CEnhancedTimer __main_timerreg = null;
	CEnhancedLabel __main_labcooy = null;
	CEnhancedLabel __main_labcoox = null;
	ArrayList __main_aly = null;
	ArrayList __main_alx = null;
	CEnhancedImageButton __main_buttphoto = null;
	CEnhancedImageButton __main_buttfilter = null;
	CEnhancedImageButton __main_buttgo = null;
	CEnhancedImageButton __main_buttinfo = null;
	CEnhancedCombo __main_cmbf = null;
	CEnhancedTable __main_tblf = null;
	ArrayList __main_ilicons = null;
	ArrayList __main_ilphase = null;
	CEnhancedImageButton __main_imgbuttfilter = null;
	CEnhancedMenu __main_mnufile = null;
	CEnhancedMenu __main_mnuabout = null;
	CEnhancedMenu __main_mnuregister = null;
	CEnhancedMenu __main_mnusep4 = null;
	CEnhancedMenu __main_mnulocation = null;
	CEnhancedMenu __main_mnusep3 = null;
	CEnhancedMenu __main_mnuexit = null;
	CEnhancedMenu __main_mnudata = null;
	CEnhancedMenu __main_mnufactsheet = null;
	CEnhancedMenu __main_mnugmephem = null;
	CEnhancedMenu __main_mnucalendar = null;
	CEnhancedMenu __main_mnulibration = null;
	CEnhancedMenu __main_mnuphases = null;
	CEnhancedMenu __main_mnugmearth = null;
	CEnhancedMenu __main_mnusep1 = null;
	CEnhancedMenu __main_mnufeatures = null;
	CEnhancedMenu __main_mnulunar100 = null;
	CEnhancedMenu __main_mnumyphotos = null;
	CEnhancedMenu __main_mnusep0 = null;
	CEnhancedMenu __main_mnuonlinedata = null;
	CEnhancedMenu __main_mnuem = null;
	CEnhancedMenu __main_mnums = null;
	CEnhancedMenu __main_mnume = null;
	CEnhancedMenu __main_mnuel = null;
	CEnhancedMenu __main_mnugrid = null;
	CEnhancedMenu __main_mnumaps = null;
	CEnhancedMenu __main_mnumapschart = null;
	CEnhancedMenu __main_mnumapsphoto = null;
	CEnhancedMenu __main_mnusystem = null;
	CEnhancedMenu __main_mnubacklight = null;
	CEnhancedMenu __main_mnuminimize = null;
	NotifyIconNS.NotifyIcon __main_ni = null;
	string var__main_edez = "";
	System.Hardware __main_hard = null;
	string var__main_backlight = "";
	private string var__main_raz = "";
	string var__main_dre = "";
	private string var__main_ras = "";
	private string var__main_sc_m = "";
	private string var__main_geo_l = "";
	private string var__main_lib = "";
	private string var__main_l_p = "";
	private string var__main_gl_0 = "";
	private string var__main_ho = "";
	private string var__main_ph_moon = "";
	private string var__main_lsa = "";
	private string var__main_xo = "";
	private string var__main_jd = "";
	private string var__main_geo_b = "";
	private string var__main_b_p = "";
	string var__main_rad = "";
	string var__main_rad_earth_au = "";
	private string var__main_measure = "";
	string var__main_lst = "";
	string var__main_pi2 = "";
	string var__main_ph = "";
	string var__main_pi4 = "";
	string var__main_nodata = "";
	string var__main_ltt = "";
	string var__main_au = "";
	string var__main_re = "";
	ListView.Listview __main_lv1 = null;
	string var__main_honyaku = "";
	string var__main_sd = "";
	string var__main_sd0 = "";
	string var__main_pi = "";
	string var__main_deltat = "";
	string var__main_l_moon = "";
	string var__main_lra = "";
	string var__main_gb_1 = "";
	string var__main_kf = "";
	string var__main_maxx = "";
	string var__main_eraz = "";
	string var__main_interval = "";
	string var__main_maxy = "";
	string var__main_topo = "";
	string var__main_lrt = "";
	string var__main_mv = "";
	string var__main_dez = "";
	string var__main_az = "";
	string var__main_des = "";
	string var__main_grid = "";
	string var__main_phasestep = "";
	string var__main_ep = "";
	string var__main_sd_moon = "";
	private string var__main_gb_0 = "";
	string var__main_t = "";
	private string var__main_l_sun = "";
	private string var__main_m_ob = "";
	private string var__main_sl = "";
	private string var__main_y1 = "";
	string var__main_yo = "";
	string var__main_mapn = "";
	private string var__main_gl = "";
	string var__main_rad_earth = "";
	private string var__main_p_moon = "";
	string var__main_closeup = "";
	private string var__main_zt = "";
	string var__main_m_time = "";
	string var__main_el = "";
	string var__main_gb = "";
	private string var__main_dde = "";
	string var__main_b_moon = "";
	string var__main_rad_moon = "";
	string var__main_regkey = "";
	string var__main_imgfolder = "";
	string var__main_b_sun = "";
	string var__main_r_moon = "";
	string var__main_x1 = "";
	string var__main_gl_1 = "";
	string var__main_sv = "";
	private string var__main_r_sun = "";
	string var__main_sorted = "";
	string var__main_mage = "";
	string var__main_sma = "";
	string var__main_size_earth = "";
	string var__main_phicon = "";
	string var__main_r_p = "";
	FormLib.ContextMenu __main_context1 = null;
	/// <summary>
	/// Declared as object but given string arrays in _globals, for example a 50-element array for
	/// var__main_loc and a 3 by 6 array for var__main_map.
	/// </summary>
	object var__main_loc;
	object var__main_data;
	object var__main_mdata;
	object var__main_mld;
	object var__main_xy;
	object var__main_buffer;
	object var__main_map;
	object var__main_controls;
	FormLib.FormLib __main_flib = null;
	string var__main_drb = "";
	int err__main_showcloseup = 0;
	int err__main_downloadfile = 0;
	/// <summary>
	/// Windows Forms controls need a single-threaded apartment; all the work happens in the
	/// constructor, so Main returns only once the message loop has ended.
	/// </summary>
	[STAThread]
	static void Main(string[] args)
	{
		new b4p(args);
	}
	/// <summary>
	/// Controls that implement IEnhancedControl register the event themselves; any other object is
	/// handed to CEnhancedObject together with its name, so CEnhancedObject must exist before this
	/// runs.
	/// </summary>
	void AddRuntimeEvent(string name, string eventName, string subName) {
		if (htControls[name] is IEnhancedControl) { //if control
			((IEnhancedControl)htControls[name]).AddRunTimeEvent(eventName, subName);
		}
		else  { //if not
			CEnhancedObject.AddRunTimeEvent(htControls[name], name, eventName, subName);
		}
	}
	/// <summary>
	/// Treats "" and "0" as equal in either order, matching the rule that an empty numeric string
	/// is read as 0; for example CompareEqual("", "0") and CompareEqual("0", "") are both true.
	/// </summary>
	public bool CompareEqual(string lSide, string rSide) {
		if (lSide == "" && rSide == "0" || lSide=="0" && rSide=="")
			return true;
		else
			return (lSide == rSide);
	}
	/// <summary>
	/// Only an empty left side matches "0" on the right: LCompareEqual("", "0") is true, but
	/// LCompareEqual("0", "") is false.
	/// </summary>
	public bool LCompareEqual(string lSide, string rSide) {
		if (lSide == "" && rSide == "0")
			return true;
		else
			return (lSide == rSide);
	}
	/// <summary>
	/// Mirror of LCompareEqual: only "0" on the left matches an empty right side, so
	/// RCompareEqual("0", "") is true and RCompareEqual("", "0") is false.
	/// </summary>
	public bool RCompareEqual(string lSide, string rSide) {
		if (lSide == "0" && rSide == "")
			return true;
		else
			return (lSide == rSide);
	}
	
	/// <summary>
	/// Returns true when the program is quitting, either because quitFlag was already set or
	/// because the user answered No, and false when the user chose to continue.
	/// </summary>
	public bool ShowError(Exception ex, string subName) {
		Cursor.Current = Cursors.Default;
		if (quitFlag)
			return true;
		// Only Timers that were enabled are collected, so the ones that get re-enabled later are
		// exactly those that were paused here and their Tick handlers do not run while the modal
		// box is open.
		ArrayList alTimers = new ArrayList();
		foreach (DictionaryEntry de in htControls) {
			object obj = de.Value;
			if (obj is Timer && ((Timer)obj).Enabled) {
				((Timer)obj).Enabled = false;
				alTimers.Add(obj);
			}
		}
		// Yes is the default button; answering No sets quitFlag before closing mainForm, so any
		// errors raised during the close are not reported again.
		if (MessageBox.Show("An error occurred on sub " + subName + ".\r\n\r\n" +
							ex.Message + "\r\nContinue?", "Basic4ppc", MessageBoxButtons.YesNo, 
							MessageBoxIcon.Error, MessageBoxDefaultButton.Button1) == DialogResult.No) {
			quitFlag = true;
			if (mainForm != null)
			mainForm.Close();
			return true;
		}
		else {
			// Resumes only the timers paused above; timers that were already off stay off.
			foreach (Timer timer in alTimers) 
				timer.Enabled = true;
			return false;
		}
	}
	
	/// <summary>
	/// Sets quitFlag first so that errors raised during teardown are silenced by ShowError.
	/// </summary>
	public void CloseProgram() {
		quitFlag = true;
		shownForm = null;
		if (CEnhancedObject.htShemotAzamim != null)
		CEnhancedObject.htShemotAzamim.Clear();
		foreach (DictionaryEntry de in htStreams)
			((IStream)de.Value).Close();
		htStreams.Clear();
		// Closes every form except mainForm and turns off Timers, then tries to dispose each
		// disposable entry and ignores any exception from Dispose so that the loop still reaches
		// every control.
		foreach (DictionaryEntry de in htControls) {
			object obj = de.Value;
			if (obj is CEnhancedForm && obj != mainForm) //so, in form_unload close_form will also be called on the mainModuleForm as well!
				((CEnhancedForm)obj).Close();
			else if (obj is Timer)
			((Timer)obj).Enabled = false;
			
			try {
				if (obj != null && obj is IDisposable)
				((IDisposable)obj).Dispose();
			}
			catch{}
		}
		htControls.Clear();
		// After the tables are cleared, the collection is forced and ExitThread ends the message
		// loop on the current thread, which lets Application.Run in the constructor return.
		GC.Collect();
		Application.ExitThread();
		Cursor.Current = Cursors.Default;
	}
	/// <summary>
	/// The order matters: CEnhancedObject and Other are built before initialize, and _globals runs
	/// before __main_app_start so that the start-up sub sees the constants already set.
	/// </summary>
	public b4p(string[] args) {
	try {
		CEnhancedObject = new CEnhancedObject(this);
		this.Other = new Other(this);
		dateFormat = "MM/dd/yyyy";
		timeFormat = "HH:mm";
		tdRunning = Thread.CurrentThread;
		b4pdir = Application.StartupPath;
		cPPC = "false";
		alFormsDisplayOrder = new ArrayList();
		var__main_args = args;
		initialize();
		// Application.Run is reached only if the start-up sub left a form in shownForm; otherwise
		// the constructor returns and the program ends without a message loop.
		_globals();
		//Sub Main ***********************
			__main_app_start();
		//********************************
		if (shownForm != null)
			Application.Run(shownForm);
	}
	catch (Exception ex) {
		// Any exception that escapes start-up is shown once, after which the constructor returns
		// and Main ends.
		MessageBox.Show("Error loading program.\n" + ex.Message, "Basic4ppc", 
						MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
	}
	}
/// <summary>
/// Stores constants and defaults as strings using cul, and creates the shared arrays; the returned
/// "" carries no information.
/// </summary>
private string _globals()
{
	var__main_pi = "3.14159265358979";
	var__main_pi2 = "6.28318530717958";
	// var__main_pi4 is computed as pi / 2, about 1.5707963, and not as pi / 4.
	var__main_pi4 = ( (var__main_pi   ==""?0:double.Parse(var__main_pi, cul))/2 ).ToString(cul);
	// Degrees per radian, 180 / pi; the moon code multiplies radian values by it to get degrees
	// and divides degrees by it to get radians.
	var__main_rad = "57.2957795130824";
	var__main_au = "149597870.691";
	var__main_size_earth = "8.794";
	var__main_rad_earth = "6378.137";
	// Equals var__main_rad_earth divided by var__main_au: 6378.137 / 149597870.691 is about
	// 4.2635E-05.
	var__main_rad_earth_au = "4.26352325105903E-05";
	var__main_rad_moon = "1738.14";
	// 240 divided by var__main_rad_moon: 240 / 1738.14 is about 0.13808.
	var__main_sc_m = ( 240/(var__main_rad_moon ==""?0:double.Parse(var__main_rad_moon, cul)) ).ToString(cul);
	var__main_sorted = "false";
	var__main_grid = "false";
	var__main_phicon = "true";
	var__main_imgfolder = "closeups";
	var__main_measure = "false";
	var__main_loc = new string[50];
	var__main_data = new string[5];
	var__main_mdata = new string[7];
	var__main_mld = new string[50];
	var__main_m_time = "0";
	var__main_backlight = "false";
	var__main_honyaku = "AF7C221D";
	var__main_regkey = "Software\\ZalroVia\\Tsuki";
	// Empty arrays here are placeholders that later code is expected to replace with arrays of the
	// right size.
	var__main_xy = new string[0];
	var__main_map = new string[3, 6];
	var__main_buffer = new string[0];
	var__main_controls = new string[0];
	return "";
}
/// <summary>
/// Builds a fixed multi-line text of orbit and physical figures; the non-ASCII degree and
/// superscript characters are added one at a time through char.ToString.
/// </summary>
private string __main_moondatasheet()
{
	//	 ORBIT	
	string sb = "";
	try {
	sb = sb + "ORBIT CHARACTERISTICS\r\n";
	sb = sb + "Perigee: 363,104 km\r\n";
	sb = sb + "Apogee: 405,696 km\r\n";
	sb = sb + "Semi-major axis: 384,399 km\r\n";
	sb = sb + "Orbital circumference: 2,413,402 km\r\n";
	sb = sb + "Eccentricity: 0.0549\r\n";
	sb = sb + "Sidereal month: 27.321 582 d\r\n";
	sb = sb + "Synodic month: 29.530 588 d\r\n";
	sb = sb + "Anomalistic month: 27.554 550 d\r\n";
	sb = sb + "Draconic month: 27.212 221 d\r\n";
	sb = sb + "Tropical month: 27.321 582 d\r\n";
	sb = sb + "Avg. orbital speed: 1.022 km/s\r\n";
	sb = sb + "Max. orbital speed: 1.082 km/s\r\n";
	sb = sb + "Min. orbital speed: 0.968 km/s\r\n";
	sb = sb + "Inclination: 5.145" + '°'.ToString(cul) + "to ecliptic\r\n\r\n";
	//	 PHYSICAL	
	sb = sb + "PHYSICAL CHARACTERISTICS\r\n";
	sb = sb + "Mean radius: 1,737.103 km\r\n";
	sb = sb + "Equatorial radius: 1,738.14 km\r\n";
	sb = sb + "Polar radius: 1,735.97 km\r\n";
	sb = sb + "Oblateness: 0.00125\r\n";
	sb = sb + "Circumference: 10,921 km (eqt)\r\n";
	// The two superscript twos placed after "10" show the exponent 22, giving 7.3477x10²²kg.
	sb = sb + "Mass: 7.3477x10" + '²'.ToString(cul) + '²'.ToString(cul) + "kg\r\n";
	sb = sb + "Mean density: 3,346.4 kg/m" + '³'.ToString(cul) + "\r\n";
	sb = sb + "Surface gravity: 1.622 m/s" + '²'.ToString(cul) + " (eqt)\r\n";
	sb = sb + "Escape velocity: 2.38 km/s\r\n";
	sb = sb + "Rotation period: 27.321 582 d (sync)\r\n";
	sb = sb + "Rotation velocity: 4.627 m/s (eqt)\r\n";
	sb = sb + "Axial tilt: 1.5424" + '°'.ToString(cul) + " (to ecliptic)\r\n";
	sb = sb + "Obliquity: 6.687" + '°'.ToString(cul) + " (to orbit plane)\r\n";
	sb = sb + "Albedo: 0.12\r\n";
	sb = sb + "Apparent magnitude: up to -12.74\r\n";
	sb = sb + "Angular size: from 29' to 33'\r\n";
	return sb;
	}
	catch (Exception ex) {
		ShowError(ex, "__main_moondatasheet");
	}
	return "";
}
/// <summary>
/// Estimates today's moonrise or moonset time as hh:mm by refining a day fraction g over three
/// passes, beginning at noon (0.5). var__main_rs multiplies the hour angle and so decides its sign.
/// The result is "--/--" when the altitude test has no solution, "--:--" when the refined time
/// falls outside the day, and "" after an error.
/// </summary>
private string __main_moonriseset(string var__main_rs)
{
	//	 出没予報	
	
	string a = "";
	string b = "";
	string c = "";
	string d = "";
	string e = "";
	string g = "";
	string i = "";
	string m = "";
	string o = "";
	string p = "";
	string q = "";
	string r = "";
	double s, t;
	try {
	//	 当座の時刻	
	q = ( System.DateTime.Now.Ticks-System.DateTime.Now.Ticks%TimeSpan.TicksPerDay ).ToString(cul);
	//	 地方時刻の端数	
	g = "0.5";
	//	 ループ変数	
	p = "1";
	// s and t drive exactly three passes (t = 1, 2, 3); p is kept in step with t as a string.
	s = 3;
	t = Double.Parse(p, cul);
	while (t <= s) {
		//		 (r_moon用)ユリウス日の計算	
		__main_juliandate( ((q   ==""?0:double.Parse(q, cul)) + (g   ==""?0:double.Parse(g, cul))*TimeSpan.TicksPerDay).ToString(cul) );
		// __main_juliandate is called with today's midnight tick count plus g days, then
		// __main_moonposition with var__main_topo; after these calls the code reads var__main_sl,
		// var__main_p_moon and var__main_dez.
		__main_moonposition(var__main_topo);
		//		 sl(rad)->sl(deg)	
		r = ( (var__main_sl   ==""?0:double.Parse(var__main_sl, cul)) * (var__main_rad ==""?0:double.Parse(var__main_rad, cul)) ).ToString(cul);
		//		 p_moon(deg)	
		o = ( (var__main_p_moon   ==""?0:double.Parse(var__main_p_moon, cul)) * (var__main_rad ==""?0:double.Parse(var__main_rad, cul)) ).ToString(cul);
		// A fixed correction of about 0.24985 degrees (0.0353333 times the square root of 50,
		// about 7.0711), subtracted from the target altitude c.
		a = ( 0.0353333 * System.Math.Sqrt(50) ).ToString(cul);
		//		 地平線効果g0	
		c = ( -0.585556 + (o==""?0:double.Parse(o, cul)) - (a==""?0:double.Parse(a, cul)) ).ToString(cul);
		// The cosine of the hour angle at which altitude c (converted to radians) is reached, with
		// var__main_dez and var__main_gb used as radians: (sin c minus sin dez times sin gb)
		// divided by (cos dez times cos gb).
		b = ( ( System.Math.Sin((c==""?0:double.Parse(c, cul))   / (var__main_rad ==""?0:double.Parse(var__main_rad, cul)))-System.Math.Sin(var__main_dez   ==""?0:double.Parse(var__main_dez, cul))*System.Math.Sin(var__main_gb   ==""?0:double.Parse(var__main_gb, cul)) ) / (System.Math.Cos(var__main_dez   ==""?0:double.Parse(var__main_dez, cul))*System.Math.Cos(var__main_gb   ==""?0:double.Parse(var__main_gb, cul))) ).ToString(cul);
		// Stops at 0.99 rather than 1, which keeps Acos away from the ends of its range; once the
		// bound is passed no time is given for the day.
		if (System.Math.Abs(b   ==""?0:double.Parse(b, cul)) > 0.99) {
			//			 円を完全に分割できないときは --/--	
			return "--/--";
		}
		//		 余弦から視半径の余弦を減じて緯度と赤緯の余弦で割ると時角になるut
		m = ( (var__main_rs   ==""?0:double.Parse(var__main_rs, cul)) * System.Math.Acos(b   ==""?0:double.Parse(b, cul)) * (var__main_rad ==""?0:double.Parse(var__main_rad, cul)) ).ToString(cul);
		// d is the moon's longitude in degrees minus var__main_raz converted to degrees, and e = m
		// minus d is the correction in degrees.
		d = ( (r   ==""?0:double.Parse(r, cul)) - (var__main_raz   ==""?0:double.Parse(var__main_raz, cul)) * (var__main_rad ==""?0:double.Parse(var__main_rad, cul)) ).ToString(cul);
		e = ( (m   ==""?0:double.Parse(m, cul)) - (d   ==""?0:double.Parse(d, cul)) ).ToString(cul);
		// Wraps e into the range -180 to 180, so that for example 200 becomes -160 and -190
		// becomes 170.
		if ((e   ==""?0:double.Parse(e, cul)) > 180) {
			e = ( (e   ==""?0:double.Parse(e, cul)) - 360 ).ToString(cul);
		}
		if ((e   ==""?0:double.Parse(e, cul)) < -180) {
			e = ( (e   ==""?0:double.Parse(e, cul)) + 360 ).ToString(cul);
		}
		//		 単位時を求める	
		i = ( (e   ==""?0:double.Parse(e, cul)) / 347.8 ).ToString(cul);
		// The correction is turned into a day fraction by dividing by 347.8 and added to g; for
		// example e = -160 moves g by about -0.46.
		g = ( (g   ==""?0:double.Parse(g, cul)) + (i   ==""?0:double.Parse(i, cul)) ).ToString(cul);
		{double an = t = t + 1; p = an.ToString(cul);	}
	}
	// A refined time before midnight or after the next midnight means the event does not fall on
	// this day.
	if ((g   ==""?0:double.Parse(g, cul)) > 1 || (g   ==""?0:double.Parse(g, cul)) < 0) {
		return "--:--";
	}
	// The day fraction becomes hours before formatting; for example g = 0.75 gives 18 hours, which
	// is passed to __main_hrs and then __main_hours2hhmm.
	return __main_hours2hhmm( __main_hrs(( (g   ==""?0:double.Parse(g, cul))*24).ToString(cul)) );
	
	}
	catch (Exception ex) {
		// ShowError's answer is ignored here; the sub always falls through and returns "" after an
		// error.
		ShowError(ex, "__main_moonriseset");
	}
	return "";
}
}

}//namespace

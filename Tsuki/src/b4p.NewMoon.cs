/*
 * Part of the b4p class: a new-moon calculation plus several UI handlers and angle helpers.
 * __main_neumond turns a year, month, day and lunation offset into a number by summing a
 * mean-phase polynomial, 25 periodic corrections and 14 further sine terms. The handlers cover the
 * fact-sheet menu, exit confirmation, the library timer interval and a close-up window. Numbers
 * pass between steps as text written by FormatNumber with the class culture cul and read back with
 * ParseNumber. Every method except FormatNumber catches its own exceptions; most report them
 * through ShowError and return an empty string, while showcloseup records the error in shared
 * fields and re-enters itself once.
 */
using Telnorel;
using Telnorel.EnhancedControls;
using System;
using System.Drawing;
using System.Windows.Forms;
namespace Telnorel
{
	public partial class b4p
	{
		/// <summary>
		/// Writes a double using the class culture cul, so it matches the culture the rest of the
		/// class uses for number text. Every intermediate value in __main_neumond goes through this
		/// method and is then parsed back.
		/// </summary>
		private static String FormatNumber(double value) {
			return value.ToString(cul);
		}
		/// <summary>
		/// All arguments and the result are numeric text. kw moves the chosen lunation forward or
		/// back by whole lunations from the one nearest the date. On any exception the error is
		/// shown and an empty string is returned, so callers must handle "" before parsing.
		/// </summary>
		string __main_neumond( String var__main_jahr,  String var__main_monat,  String var__main_tag,  String var__main_kw) {
			String func__main_neumond;
			// Each local starts as "" and holds a number as text once it is assigned. The values
			// are written in the order below because each step parses the one before it.
			String var__main_t = "";
			String var__main_lunation = "";
			String var__main_shiftedlunation = "";
			String var__main_k = "";
			String var__main_centuries = "";
			String var__main_sunanomaly = "";
			String var__main_moonanomaly = "";
			String var__main_latitudeargument = "";
			String var__main_ascendingnode = "";
			String var__main_eccentricity = "";
			String var__main_eccentricitysquared = "";
			String var__main_a1 = "";
			String var__main_a2 = "";
			String var__main_a3 = "";
			String var__main_a4 = "";
			String var__main_a5 = "";
			String var__main_a6 = "";
			String var__main_a7 = "";
			String var__main_a8 = "";
			String var__main_a9 = "";
			String var__main_a10 = "";
			String var__main_a11 = "";
			String var__main_a12 = "";
			String var__main_a13 = "";
			String var__main_a14 = "";
			String var__main_term1 = "";
			String var__main_term2 = "";
			String var__main_term3 = "";
			String var__main_term4 = "";
			String var__main_term5 = "";
			String var__main_term6 = "";
			String var__main_term7 = "";
			String var__main_term8 = "";
			String var__main_term9 = "";
			String var__main_term10 = "";
			String var__main_term11 = "";
			String var__main_term12 = "";
			String var__main_term13 = "";
			String var__main_term14 = "";
			String var__main_planetarysum = "";
			String var__main_correction = "";
			try {
// Builds a fractional year. Example: year 2024, month 6, day 15 gives 2024 + 6/13 + 15/403 ≈
// 2024.4987.
var__main_t = FormatNumber(ParseNumber(var__main_jahr) + (ParseNumber(var__main_monat) / 13) + (ParseNumber(var__main_tag) / 403));
// Counts lunations since 2000. For the example, 24.4987 × 12.3685 ≈ 303.012.
var__main_lunation = FormatNumber((ParseNumber(var__main_t) - 2000) * 12.3685);
// Rounds to the nearest whole lunation. A fraction of exactly 0.5 goes down, because the test is
// strictly greater than 0.5. In the example the fraction 0.012 gives 303.
if (ParseNumber(var__main_lunation) - System.Math.Floor(ParseNumber(var__main_lunation)) > 0.5) {
var__main_lunation = FormatNumber(System.Math.Floor(ParseNumber(var__main_lunation)) + 1);
} else {
var__main_lunation = FormatNumber(System.Math.Floor(ParseNumber(var__main_lunation)));
}
// Adds the caller's offset. A kw of 1 selects the next lunation and -1 the previous one.
var__main_shiftedlunation = FormatNumber(ParseNumber(var__main_lunation) + ParseNumber(var__main_kw));
// k is one less than the shifted lunation, so the example with kw 0 gives k = 302. All later terms
// are driven by k and by centuries.
var__main_k = FormatNumber(ParseNumber(var__main_shiftedlunation) - 1);
// For the example, 302 / 1236.85 ≈ 0.2442. This value feeds the higher-order parts of every
// polynomial below.
var__main_centuries = FormatNumber(ParseNumber(var__main_k) / 1236.85);
// These four arguments are divided by the class field rad here and later go straight into
// Math.Sin. The a1–a14 values below stay undivided and are divided by rad only inside each Sin
// call.
var__main_sunanomaly = FormatNumber((2.5534 + (29.10535669 * ParseNumber(var__main_k)) - (0.0000218 * (ParseNumber(var__main_centuries) * new DDouble(2d))) - (0.00000011 * (ParseNumber(var__main_centuries) * new DDouble(3d)))) / ParseNumber(var__main_rad));
var__main_moonanomaly = FormatNumber((201.5643 + (385.816935 * ParseNumber(var__main_k)) + (0.1017438 * (ParseNumber(var__main_centuries) * new DDouble(2d))) + (0.00001239 * (ParseNumber(var__main_centuries) * new DDouble(3d))) - (0.000000058 * (ParseNumber(var__main_centuries) * new DDouble(4d)))) / ParseNumber(var__main_rad));
var__main_latitudeargument = FormatNumber((160.7108 + (390.670502 * ParseNumber(var__main_k)) - (0.0016341 * (ParseNumber(var__main_centuries) * new DDouble(2d))) - (0.00000227 * (ParseNumber(var__main_centuries) * new DDouble(3d)))) / ParseNumber(var__main_rad));
var__main_ascendingnode = FormatNumber((124.7746 - (1.5637558 * ParseNumber(var__main_k)) + ParseNumber(var__main_centuries) * new DDouble(2d) * 0.0020691 + (0.00000215 * (ParseNumber(var__main_centuries) * new DDouble(3d)))) / ParseNumber(var__main_rad));
// The eccentricity factor and its square scale the correction terms that involve sunanomaly.
// Because the factor shrinks as centuries grows, those terms weaken for dates further along.
var__main_eccentricity = FormatNumber(1 - 0.002516 * ParseNumber(var__main_centuries) - 0.0000074 * (ParseNumber(var__main_centuries) * new DDouble(2d)));
var__main_eccentricitysquared = FormatNumber(ParseNumber(var__main_eccentricity) * ParseNumber(var__main_eccentricity));
// a1 is the only one of these fourteen arguments with a centuries term. The others are linear in
// k.
var__main_a1 = FormatNumber(299.77 + 0.107408 * ParseNumber(var__main_k) - 0.009173 * (ParseNumber(var__main_centuries) * new DDouble(2d)));
var__main_a2 = FormatNumber(251.88 + 0.016321 * ParseNumber(var__main_k));
var__main_a3 = FormatNumber(251.83 + 26.651886 * ParseNumber(var__main_k));
var__main_a4 = FormatNumber(349.42 + 36.412478 * ParseNumber(var__main_k));
var__main_a5 = FormatNumber(84.66 + 18.206239 * ParseNumber(var__main_k));
var__main_a6 = FormatNumber(141.74 + 53.303771 * ParseNumber(var__main_k));
var__main_a7 = FormatNumber(207.14 + 2.453732 * ParseNumber(var__main_k));
var__main_a8 = FormatNumber(154.84 + 7.30686 * ParseNumber(var__main_k));
var__main_a9 = FormatNumber(34.52 + 27.261239 * ParseNumber(var__main_k));
var__main_a10 = FormatNumber(207.19 + 0.121824 * ParseNumber(var__main_k));
var__main_a11 = FormatNumber(291.34 + 1.844379 * ParseNumber(var__main_k));
var__main_a12 = FormatNumber(161.72 + 24.198154 * ParseNumber(var__main_k));
var__main_a13 = FormatNumber(239.56 + 25.513 * ParseNumber(var__main_k));
var__main_a14 = FormatNumber(331.55 + 3.592518 * ParseNumber(var__main_k));
// Each term is a small fixed amplitude times the sine of its argument. Amplitudes fall from
// 0.000325 down to 0.000023.
var__main_term1 = FormatNumber(0.000325 * System.Math.Sin(ParseNumber(var__main_a1) / ParseNumber(var__main_rad)));
var__main_term2 = FormatNumber(0.000165 * System.Math.Sin(ParseNumber(var__main_a2) / ParseNumber(var__main_rad)));
var__main_term3 = FormatNumber(0.000164 * System.Math.Sin(ParseNumber(var__main_a3) / ParseNumber(var__main_rad)));
var__main_term4 = FormatNumber(0.000126 * System.Math.Sin(ParseNumber(var__main_a4) / ParseNumber(var__main_rad)));
var__main_term5 = FormatNumber(0.00011 * System.Math.Sin(ParseNumber(var__main_a5) / ParseNumber(var__main_rad)));
var__main_term6 = FormatNumber(0.000062 * System.Math.Sin(ParseNumber(var__main_a6) / ParseNumber(var__main_rad)));
var__main_term7 = FormatNumber(0.00006 * System.Math.Sin(ParseNumber(var__main_a7) / ParseNumber(var__main_rad)));
var__main_term8 = FormatNumber(0.000056 * System.Math.Sin(ParseNumber(var__main_a8) / ParseNumber(var__main_rad)));
var__main_term9 = FormatNumber(0.000047 * System.Math.Sin(ParseNumber(var__main_a9) / ParseNumber(var__main_rad)));
var__main_term10 = FormatNumber(0.000042 * System.Math.Sin(ParseNumber(var__main_a10) / ParseNumber(var__main_rad)));
var__main_term11 = FormatNumber(0.00004 * System.Math.Sin(ParseNumber(var__main_a11) / ParseNumber(var__main_rad)));
var__main_term12 = FormatNumber(0.000037 * System.Math.Sin(ParseNumber(var__main_a12) / ParseNumber(var__main_rad)));
var__main_term13 = FormatNumber(0.000035 * System.Math.Sin(ParseNumber(var__main_a13) / ParseNumber(var__main_rad)));
var__main_term14 = FormatNumber(0.000023 * System.Math.Sin(ParseNumber(var__main_a14) / ParseNumber(var__main_rad)));
// The fourteen terms are added in two steps: the first eight here and the remaining six on the
// next line. The order of addition does not change what the sum means.
double var__main_partialsum = (ParseNumber(var__main_term1) + ParseNumber(var__main_term2) + ParseNumber(var__main_term3) + ParseNumber(var__main_term4) + ParseNumber(var__main_term5) + ParseNumber(var__main_term6) + ParseNumber(var__main_term7) + ParseNumber(var__main_term8));
var__main_planetarysum = FormatNumber(var__main_partialsum + ParseNumber(var__main_term9) + ParseNumber(var__main_term10) + ParseNumber(var__main_term11) + ParseNumber(var__main_term12) + ParseNumber(var__main_term13) + ParseNumber(var__main_term14));
// The correction is built up one sine term at a time, with 25 terms in all. Terms with sunanomaly
// in their argument are mostly scaled by the eccentricity or its square. Each step reparses the
// running total, so the order of lines matters only through text rounding.
var__main_correction = FormatNumber(-0.4072 * System.Math.Sin(ParseNumber(var__main_moonanomaly)));
var__main_correction = FormatNumber(ParseNumber(var__main_correction) + (0.17241 * System.Math.Sin(ParseNumber(var__main_sunanomaly)) * ParseNumber(var__main_eccentricity)));
var__main_correction = FormatNumber(ParseNumber(var__main_correction) + (0.01608 * System.Math.Sin(ParseNumber(var__main_moonanomaly) * 2)));
var__main_correction = FormatNumber(ParseNumber(var__main_correction) + (0.01039 * System.Math.Sin(ParseNumber(var__main_latitudeargument) * 2)));
var__main_correction = FormatNumber(ParseNumber(var__main_correction) + (0.00739 * System.Math.Sin(ParseNumber(var__main_moonanomaly) - ParseNumber(var__main_sunanomaly)) * ParseNumber(var__main_eccentricity)));
var__main_correction = FormatNumber(ParseNumber(var__main_correction) + ( -0.00514 * System.Math.Sin(ParseNumber(var__main_moonanomaly) + ParseNumber(var__main_sunanomaly)) * ParseNumber(var__main_eccentricity)));
var__main_correction = FormatNumber(ParseNumber(var__main_correction) + (0.00208 * System.Math.Sin(ParseNumber(var__main_sunanomaly) * 2) * ParseNumber(var__main_eccentricitysquared)));
var__main_correction = FormatNumber(ParseNumber(var__main_correction) + ( -0.00111 * System.Math.Sin(ParseNumber(var__main_moonanomaly) - ParseNumber(var__main_latitudeargument) * 2)));
var__main_correction = FormatNumber(ParseNumber(var__main_correction) + ( -0.00057 * System.Math.Sin(ParseNumber(var__main_moonanomaly) + ParseNumber(var__main_latitudeargument) * 2)));
var__main_correction = FormatNumber(ParseNumber(var__main_correction) + (0.00056 * System.Math.Sin(ParseNumber(var__main_moonanomaly) * 2 + ParseNumber(var__main_sunanomaly)) * ParseNumber(var__main_eccentricity)));
var__main_correction = FormatNumber(ParseNumber(var__main_correction) + ( -0.00042 * System.Math.Sin(ParseNumber(var__main_moonanomaly) * 3)));
var__main_correction = FormatNumber(ParseNumber(var__main_correction) + (0.00042 * System.Math.Sin(ParseNumber(var__main_sunanomaly) + ParseNumber(var__main_latitudeargument) * 2) * ParseNumber(var__main_eccentricity)));
var__main_correction = FormatNumber(ParseNumber(var__main_correction) + (0.00038 * System.Math.Sin(ParseNumber(var__main_sunanomaly) - ParseNumber(var__main_latitudeargument) * 2) * ParseNumber(var__main_eccentricity)));
var__main_correction = FormatNumber(ParseNumber(var__main_correction) + ( -0.00024 * System.Math.Sin(ParseNumber(var__main_moonanomaly) * 2 - ParseNumber(var__main_sunanomaly)) * ParseNumber(var__main_eccentricity)));
var__main_correction = FormatNumber(ParseNumber(var__main_correction) + ( -0.00017 * System.Math.Sin(ParseNumber(var__main_ascendingnode))));
var__main_correction = FormatNumber(ParseNumber(var__main_correction) + ( -0.00007 * System.Math.Sin(ParseNumber(var__main_sunanomaly) * 2 + ParseNumber(var__main_moonanomaly))));
var__main_correction = FormatNumber(ParseNumber(var__main_correction) + (0.00004 * System.Math.Sin(ParseNumber(var__main_moonanomaly) * 2 - ParseNumber(var__main_latitudeargument))));
var__main_correction = FormatNumber(ParseNumber(var__main_correction) + (0.00004 * System.Math.Sin(ParseNumber(var__main_sunanomaly) * 3)));
var__main_correction = FormatNumber(ParseNumber(var__main_correction) + (0.00003 * System.Math.Sin(ParseNumber(var__main_moonanomaly) + ParseNumber(var__main_sunanomaly) - ParseNumber(var__main_latitudeargument) * 2)));
var__main_correction = FormatNumber(ParseNumber(var__main_correction) + (0.00003 * System.Math.Sin(ParseNumber(var__main_sunanomaly) + ParseNumber(var__main_moonanomaly) + ParseNumber(var__main_latitudeargument) * 2)));
var__main_correction = FormatNumber(ParseNumber(var__main_correction) + ( -0.00003 * System.Math.Sin(ParseNumber(var__main_moonanomaly) + ParseNumber(var__main_sunanomaly) + ParseNumber(var__main_latitudeargument) * 2)));
var__main_correction = FormatNumber(ParseNumber(var__main_correction) + (0.00003 * System.Math.Sin(ParseNumber(var__main_moonanomaly) - ParseNumber(var__main_sunanomaly) + ParseNumber(var__main_latitudeargument) * 2)));
var__main_correction = FormatNumber(ParseNumber(var__main_correction) + ( -0.00002 * System.Math.Sin(ParseNumber(var__main_moonanomaly) - ParseNumber(var__main_sunanomaly) - ParseNumber(var__main_latitudeargument) * 2)));
var__main_correction = FormatNumber(ParseNumber(var__main_correction) + ( -0.00002 * System.Math.Sin(ParseNumber(var__main_moonanomaly) * 3 + ParseNumber(var__main_sunanomaly))));
var__main_correction = FormatNumber(ParseNumber(var__main_correction) + (0.00002 * System.Math.Sin(ParseNumber(var__main_sunanomaly) * 4)));
// A polynomial in k and centuries. The k coefficient sets the spacing between successive results:
// moving k by one moves the mean value by about 29.53.
double var__main_meanphase = 2451550.09765 + 29.530588853 * ParseNumber(var__main_k) + 0.0001337 * ParseNumber(var__main_centuries) * ParseNumber(var__main_centuries) - 0.000000150 * (ParseNumber(var__main_centuries) * new DDouble(3d));
// The result is the mean value plus a fourth-order centuries term, the correction total and the
// planetary sum, minus 1/1440.
func__main_neumond = FormatNumber(var__main_meanphase + 0.00000000073 * (ParseNumber(var__main_centuries) * new DDouble(4d)) + ParseNumber(var__main_correction) + ParseNumber(var__main_planetarysum) - 1.0 / 1440.0);
} catch (Exception ex) {ShowError(ex, "__main_neumond"); func__main_neumond = ""; }
return func__main_neumond;
}
/// <summary>
/// Fills the fact text box first, then draws image 3 from __main_ilicons into a 240×120 area at (0,
/// 20), and only then shows the form. It returns "" whether or not an error occurred.
/// </summary>
string __main_mnufactsheet_click() {
try {
__main_txtfact.Text = __main_moondatasheet();
__main_frmfactsheet.drawImage(__main_frmfactsheet.graphics, Other.GetBitmapFromString(__main_ilicons[3]), 0, 20, 240, 120);
__main_frmfactsheet.show();
} catch (Exception ex) {ShowError(ex, "__main_mnufactsheet_click"); }
return "";
}
/// <summary>
/// Asks the user to confirm closing. The dialog result is turned into its integer text and compared
/// with the text of DialogResult.No.
/// </summary>
string __main_exitprogram() {
string func__main_exitprogram;
String var__main_dlgout = "";
try {
var__main_dlgout = ((int)MessageBox.Show("Sure to close Tsuki?", " Confirmation", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1)).ToString(cul);
// When the answer is No, setting cancelClose on the main form is the only action taken. Nothing is
// saved in that case.
if (LCompareEqual(var__main_dlgout , ((int)DialogResult.No).ToString(cul))) {
__main_frmmoon.cancelClose = true;
func__main_exitprogram = "";
} else {
// On Yes, the wait cursor is shown while the ini file is saved, the path is registered and
// __main_hard.GCCollect runs. The cursor is then set back to default.
System.Windows.Forms.Cursor.Current = Cursors.WaitCursor;
__main_saveinifile();
__main_registerpath();
__main_hard.GCCollect();
System.Windows.Forms.Cursor.Current = Cursors.Default;
func__main_exitprogram = "";
}
} catch (Exception ex) {ShowError(ex, "__main_exitprogram"); func__main_exitprogram = ""; }
return func__main_exitprogram;
}
/// <summary>
/// Wraps x into the range from 0 up to pi2 when pi2 is positive, using floor rather than the %
/// operator so negative inputs wrap upward. Example: x = -1 gives -1 - floor(-1/pi2)·pi2 = pi2 - 1.
/// A value of exactly pi2 gives 0.
/// </summary>
string __main_pai( String var__main_x) {
String func__main_pai;
try {
func__main_pai = FormatNumber(ParseNumber(var__main_x) - System.Math.Floor(ParseNumber(var__main_x) / ParseNumber(var__main_pi2)) * ParseNumber(var__main_pi2));
} catch (Exception ex) {ShowError(ex, "__main_pai"); func__main_pai = ""; }
return func__main_pai;
}
/// <summary>
/// Sets the library timer to 100 ms per position, counted from 1. Index 0 gives 100 ms and index 2
/// gives 300 ms. A non-integer index is truncated by the int cast after multiplying.
/// </summary>
string __main_cmblib_selectionchanged( String var__main_index,  String var__main_value) {
try {
__main_timerlib.Interval = (int)((ParseNumber(var__main_index) + 1) * 100);
} catch (Exception ex) {ShowError(ex, "__main_cmblib_selectionchanged"); }
return "";
}
/// <summary>
/// Uses the class fields sl and gb with the given ra and de, and takes H = sl - ra. The result is
/// atan(sin H / (tan gb · cos de - sin de · cos H)). Math.Atan returns a value between -π/2 and
/// π/2, and a zero denominator gives ±π/2, or NaN if sin H is also zero.
/// </summary>
string __main_parallacticangle( String var__main_ra,  String var__main_de) {
String func__main_parallacticangle;
try {
func__main_parallacticangle = FormatNumber(System.Math.Atan(System.Math.Sin(ParseNumber(var__main_sl) - ParseNumber(var__main_ra)) / (System.Math.Tan(ParseNumber(var__main_gb)) * System.Math.Cos(ParseNumber(var__main_de)) - System.Math.Sin(ParseNumber(var__main_de)) * System.Math.Cos(ParseNumber(var__main_sl) - ParseNumber(var__main_ra)))));
} catch (Exception ex) {ShowError(ex, "__main_parallacticangle"); func__main_parallacticangle = ""; }
return func__main_parallacticangle;
}
/// <summary>
/// Draws row i of __main_tblf into the close-up form and shows it. The field err__main_showcloseup
/// coordinates a single retry with the catch block below.
/// </summary>
string __main_showcloseup( String var__main_img,  String var__main_i) {
string func__main_showcloseup;
int currentErrMode_main_showcloseup = 0;
try {
// This branch runs only on the re-entry made by the catch block. It clears the flag and skips all
// drawing, so that re-entry returns "" without showing anything.
if (err__main_showcloseup > 0 && err__main_showcloseup == 1) {
err__main_showcloseup = 0;
} else {
// The mode is set before any drawing, so any exception from the drawing calls takes the retry
// path.
currentErrMode_main_showcloseup = 1;
__main_frmcloseup.line(__main_frmcloseup.graphics, 0, 0, 240, 270, Color.FromArgb(-16777216), true, true);
__main_frmcloseup.drawImage(__main_frmcloseup.graphics, Other.GetBitmapFromString(var__main_img), 0, 25, 240, 245);
// The caption is column 0 of row i followed by column 4 in parentheses.
__main_frmcloseup.drawString(__main_frmcloseup.graphics, (string)__main_tblf.GetCell(__main_tblf.TableStyles[0].GridColumnStyles[0].MappingName, (int)ParseNumber(var__main_i), true) + " (" + (string)__main_tblf.GetCell(__main_tblf.TableStyles[0].GridColumnStyles[4].MappingName, (int)ParseNumber(var__main_i), true) + ")" , 9d, 5, 4, 400, 400, Color.FromArgb(-1));
// The footer shows column 1 through __main_modlon, column 2 through __main_modlat and column 3
// followed by " km".
__main_frmcloseup.drawString(__main_frmcloseup.graphics, "Long: " + __main_modlon((string)__main_tblf.GetCell(__main_tblf.TableStyles[0].GridColumnStyles[1].MappingName, (int)ParseNumber(var__main_i), true)) + System.Convert.ToChar(0xb0) + " Lat: " + __main_modlat((string)__main_tblf.GetCell(__main_tblf.TableStyles[0].GridColumnStyles[2].MappingName, (int)ParseNumber(var__main_i), true)) + System.Convert.ToChar(0xb0) + " Size: " + (string)__main_tblf.GetCell(__main_tblf.TableStyles[0].GridColumnStyles[3].MappingName, (int)ParseNumber(var__main_i), true) + " km", 8d, 5, 250, 400, 400, Color.FromArgb(-1));
__main_frmcloseup.show();
}
func__main_showcloseup = "";
} catch (Exception ex) {
// On the retry path, the exception is stored in lastError, localVars is reset, the flag is set to
// 1 and the method calls itself. The inner call sees the flag, resets it and returns "", so an
// error ends quietly without ShowError.
if ((currentErrMode_main_showcloseup > 0)) {
lastError = ex;
err__main_showcloseup = currentErrMode_main_showcloseup;
localVars = new String[0];
func__main_showcloseup = __main_showcloseup(var__main_img, var__main_i);
} else {ShowError(ex, "__main_showcloseup"); func__main_showcloseup = ""; }
}
return func__main_showcloseup;
}
	}
}

/*
 * Solar and lunar helpers for the moon screens: two series turn the Julian date in var__main_jd
 * into a solar longitude in var__main_l_sun (and, in one of them, var__main_r_sun), while the
 * others build list views and a filter context menu, draw a marker on the enlarge form, list
 * upcoming full and new moons, shrink control fonts, and convert angles into minute/second text or
 * arc lengths. Numbers live in shared fields as strings formatted with cul, and an empty string
 * reads back as 0. Each method catches any exception, reports it through ShowError with its own
 * name and returns "". Only __main_degreetime and __main_angdist return a value; the rest return
 * "" and work through shared fields and controls.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Xml.XPath;
using System.Xml.Xsl;
using System.Resources;
namespace  Telnorel
{
    public partial class b4p
    {
        #region "Moon@Sun Position"
        /// <summary>
        /// Sums a fixed series of sine terms onto a linear solar longitude; reads var__main_jd,
        /// var__main_rad and var__main_pi2 and writes var__main_l_sun, var__main_b_sun and
        /// var__main_r_sun, so var__main_jd must be set before the call.
        /// </summary>
        private string __main_sunposition()
        {
            // Holds the time from the J2000 day number in Julian years (divisor 365.25), not
            // centuries as in __main_sunlongitude; e.g. jd 2451910.25 gives t ≈ 1.0.
            string t = "";
            string FunctionReturnValue = "";

            try {
                // The small day offset is added before dividing, so at jd 2451545 t is slightly
                // above zero rather than exactly zero.
                t = ((((var__main_jd == "" ? 0d : Double.Parse(var__main_jd, cul)) - 2451545 + 0.00074074) / 365.25)).ToString(cul);
                // Mean term in degrees: 280.4603 plus 360.00769 per year; with t = 1 this is about
                // 640.47 and is not reduced to one turn here.
                var__main_l_sun = ((280.4603 + 360.00769 * (t == "" ? 0d : Double.Parse(t, cul))).ToString(cul));
                // Each following line adds one periodic correction in degrees; the sine argument
                // is built in degrees and divided by var__main_rad before Math.Sin, which takes
                // radians. The first amplitude also drifts with t.
                var__main_l_sun = ((((var__main_l_sun == "" ? 0d : Double.Parse(var__main_l_sun, cul)) + (1.9146 - 0.00005 * (t == "" ? 0d : Double.Parse(t, cul))) * Math.Sin((359.991 * (t == "" ? 0d : Double.Parse(t, cul)) + 357.538) / (var__main_rad == "" ? 0d : Double.Parse(var__main_rad, cul)))))).ToString(cul);
                var__main_l_sun = ((((var__main_l_sun == "" ? 0d : Double.Parse(var__main_l_sun, cul)) + 0.02 * Math.Sin((719.981 * (t == "" ? 0d : Double.Parse(t, cul)) + 355.05) / (var__main_rad == "" ? 0d : Double.Parse(var__main_rad, cul)))))).ToString(cul);
                var__main_l_sun = ((((var__main_l_sun == "" ? 0d : Double.Parse(var__main_l_sun, cul)) + 0.0048 * Math.Sin((19.341 * (t == "" ? 0d : Double.Parse(t, cul)) + 234.95) / (var__main_rad == "" ? 0d : Double.Parse(var__main_rad, cul)))))).ToString(cul);
                var__main_l_sun = ((((var__main_l_sun == "" ? 0d : Double.Parse(var__main_l_sun, cul)) + 0.002 * Math.Sin((329.64 * (t == "" ? 0d : Double.Parse(t, cul)) + 247.1) / (var__main_rad == "" ? 0d : Double.Parse(var__main_rad, cul)))))).ToString(cul);
                // The corrections must stay additive and in this order only for readability; each
                // line reparses the previous string, so a value that fails to parse stops the
                // chain and goes to the catch.
                var__main_l_sun = ((((var__main_l_sun == "" ? 0d : Double.Parse(var__main_l_sun, cul)) + 0.0018 * Math.Sin((4452.67 * (t == "" ? 0d : Double.Parse(t, cul)) + 297.8) / (var__main_rad == "" ? 0d : Double.Parse(var__main_rad, cul)))))).ToString(cul);
                var__main_l_sun = ((((var__main_l_sun == "" ? 0d : Double.Parse(var__main_l_sun, cul)) + 0.0018 * Math.Sin((0.2 * (t == "" ? 0d : Double.Parse(t, cul)) + 251.3) / (var__main_rad == "" ? 0d : Double.Parse(var__main_rad, cul)))))).ToString(cul);
                var__main_l_sun = ((((var__main_l_sun == "" ? 0d : Double.Parse(var__main_l_sun, cul)) + 0.0015 * Math.Sin((450.37 * (t == "" ? 0d : Double.Parse(t, cul)) + 343.2) / (var__main_rad == "" ? 0d : Double.Parse(var__main_rad, cul)))))).ToString(cul);
                var__main_l_sun = ((((var__main_l_sun == "" ? 0d : Double.Parse(var__main_l_sun, cul)) + 0.0013 * Math.Sin((225.18 * (t == "" ? 0d : Double.Parse(t, cul)) + 81.4) / (var__main_rad == "" ? 0d : Double.Parse(var__main_rad, cul)))))).ToString(cul);
                var__main_l_sun = ((((var__main_l_sun == "" ? 0d : Double.Parse(var__main_l_sun, cul)) + 0.0008 * Math.Sin((659.29 * (t == "" ? 0d : Double.Parse(t, cul)) + 132.5) / (var__main_rad == "" ? 0d : Double.Parse(var__main_rad, cul)))))).ToString(cul);
                var__main_l_sun = ((((var__main_l_sun == "" ? 0d : Double.Parse(var__main_l_sun, cul)) + 0.0007 * Math.Sin((90.38 * (t == "" ? 0d : Double.Parse(t, cul)) + 153.3) / (var__main_rad == "" ? 0d : Double.Parse(var__main_rad, cul)))))).ToString(cul);
                var__main_l_sun = ((((var__main_l_sun == "" ? 0d : Double.Parse(var__main_l_sun, cul)) + 0.0007 * Math.Sin((30.35 * (t == "" ? 0d : Double.Parse(t, cul)) + 206.8) / (var__main_rad == "" ? 0d : Double.Parse(var__main_rad, cul)))))).ToString(cul);
                var__main_l_sun = ((((var__main_l_sun == "" ? 0d : Double.Parse(var__main_l_sun, cul)) + 0.0006 * Math.Sin((337.18 * (t == "" ? 0d : Double.Parse(t, cul)) + 29.8) / (var__main_rad == "" ? 0d : Double.Parse(var__main_rad, cul)))))).ToString(cul);
                var__main_l_sun = ((((var__main_l_sun == "" ? 0d : Double.Parse(var__main_l_sun, cul)) + 0.0005 * Math.Sin((1.5 * (t == "" ? 0d : Double.Parse(t, cul)) + 207.4) / (var__main_rad == "" ? 0d : Double.Parse(var__main_rad, cul)))))).ToString(cul);
                var__main_l_sun = ((((var__main_l_sun == "" ? 0d : Double.Parse(var__main_l_sun, cul)) + 0.0005 * Math.Sin((22.81 * (t == "" ? 0d : Double.Parse(t, cul)) + 291.2) / (var__main_rad == "" ? 0d : Double.Parse(var__main_rad, cul)))))).ToString(cul);
                var__main_l_sun = ((((var__main_l_sun == "" ? 0d : Double.Parse(var__main_l_sun, cul)) + 0.0004 * Math.Sin((315.56 * (t == "" ? 0d : Double.Parse(t, cul)) + 234.9) / (var__main_rad == "" ? 0d : Double.Parse(var__main_rad, cul)))))).ToString(cul);
                var__main_l_sun = ((((var__main_l_sun == "" ? 0d : Double.Parse(var__main_l_sun, cul)) + 0.0004 * Math.Sin((299.3 * (t == "" ? 0d : Double.Parse(t, cul)) + 157.3) / (var__main_rad == "" ? 0d : Double.Parse(var__main_rad, cul)))))).ToString(cul);
                var__main_l_sun = ((((var__main_l_sun == "" ? 0d : Double.Parse(var__main_l_sun, cul)) + 0.0004 * Math.Sin((720.02 * (t == "" ? 0d : Double.Parse(t, cul)) + 21.1) / (var__main_rad == "" ? 0d : Double.Parse(var__main_rad, cul)))))).ToString(cul);
                var__main_l_sun = ((((var__main_l_sun == "" ? 0d : Double.Parse(var__main_l_sun, cul)) + 0.0003 * Math.Sin((1079.97 * (t == "" ? 0d : Double.Parse(t, cul)) + 352.5) / (var__main_rad == "" ? 0d : Double.Parse(var__main_rad, cul)))))).ToString(cul);
                var__main_l_sun = ((((var__main_l_sun == "" ? 0d : Double.Parse(var__main_l_sun, cul)) + 0.0003 * Math.Sin((44.43 * (t == "" ? 0d : Double.Parse(t, cul)) + 329.7) / (var__main_rad == "" ? 0d : Double.Parse(var__main_rad, cul)))))).ToString(cul);
                // The degree sum goes through __main_ang, then is divided by var__main_rad, so
                // from here var__main_l_sun is held in the same unit that var__main_pi2 measures.
                var__main_l_sun = ((Double.Parse(__main_ang(var__main_l_sun), cul) / (var__main_rad == "" ? 0d : Double.Parse(var__main_rad, cul)))).ToString(cul);

                // Only one var__main_pi2 is added, so a single negative turn is corrected;
                // positive values are left as __main_ang returned them.
                if ((var__main_l_sun == "" ? 0d : Double.Parse(var__main_l_sun, cul)) < 0) {
                    var__main_l_sun = (((var__main_l_sun == "" ? 0d : Double.Parse(var__main_l_sun, cul)) + (var__main_pi2 == "" ? 0d : Double.Parse(var__main_pi2, cul)))).ToString(cul);
                }

                // Reset to "0" on every call; no latitude term is computed.
                var__main_b_sun = "0";
                // Starts a second sine series; its first amplitude shrinks slowly with t, and
                // every argument is again divided by var__main_rad.
                var__main_r_sun = (((0.007256 - 0.0000002 * (t == "" ? 0d : Double.Parse(t, cul))) * Math.Sin((359.991 * (t == "" ? 0d : Double.Parse(t, cul)) + 267.54) / (var__main_rad == "" ? 0d : Double.Parse(var__main_rad, cul))))).ToString(cul);
                var__main_r_sun = (((var__main_r_sun == "" ? 0d : Double.Parse(var__main_r_sun, cul)) + 0.000091 * Math.Sin((719.98 * (t == "" ? 0d : Double.Parse(t, cul)) + 265.1) / (var__main_rad == "" ? 0d : Double.Parse(var__main_rad, cul))))).ToString(cul);
                // This term has no t in its argument, so it adds the same constant on every call.
                var__main_r_sun = (((var__main_r_sun == "" ? 0d : Double.Parse(var__main_r_sun, cul)) + 0.00003 * Math.Sin(90 / (var__main_rad == "" ? 0d : Double.Parse(var__main_rad, cul))))).ToString(cul);
                var__main_r_sun = (((var__main_r_sun == "" ? 0d : Double.Parse(var__main_r_sun, cul)) + 0.000013 * Math.Sin((4452.67 * (t == "" ? 0d : Double.Parse(t, cul)) + 27.8) / (var__main_rad == "" ? 0d : Double.Parse(var__main_rad, cul))))).ToString(cul);
                var__main_r_sun = (((var__main_r_sun == "" ? 0d : Double.Parse(var__main_r_sun, cul)) + 0.000007 * Math.Sin((450.4 * (t == "" ? 0d : Double.Parse(t, cul)) + 254) / (var__main_rad == "" ? 0d : Double.Parse(var__main_rad, cul))))).ToString(cul);
                var__main_r_sun = (((var__main_r_sun == "" ? 0d : Double.Parse(var__main_r_sun, cul)) + 0.000007 * Math.Sin((329.6 * (t == "" ? 0d : Double.Parse(t, cul)) + 156) / (var__main_rad == "" ? 0d : Double.Parse(var__main_rad, cul))))).ToString(cul);
                // The summed series is wrapped in DDouble and combined with 10 through its *
                // operator before being stored as the result string.
                var__main_r_sun = ((10d * new DDouble((var__main_r_sun == "" ? 0d : Double.Parse(var__main_r_sun, cul))))).ToString(cul);
                FunctionReturnValue = "";
            }
            catch (Exception ex) {
                ShowError(ex, "__main_sunposition");
                FunctionReturnValue = "";
            }

            return FunctionReturnValue;
        }
        #endregion

        #region "Moon@buttgo_Click"
        /// <summary>
        /// Shows the enlarge form with a gold point and the current object's name, unless
        /// var__main_sorted says "true" (any letter case), in which case it returns at once.
        /// </summary>
        private string __main_buttgo_click()
        {
            string FunctionReturnValue = "";

            try {
                if (var__main_sorted.ToLower(cul) == "true") {
                    return FunctionReturnValue;
                }
                // The wait cursor covers __main_enlarge, which runs with the shared var__main_xo
                // and var__main_yo.
                Cursor.Current = Cursors.WaitCursor;
                __main_enlarge(var__main_xo, var__main_yo);
                // Filled gold circle of radius 2 at (120,120); the label below starts three pixels
                // to its right at (123,120).
                __main_frmenlarge.circle(__main_frmenlarge.graphics, 120, 120, 2, Color.Gold, true);
                // The label text is the first column's cell at the row picked in __main_cmbf, so
                // the combo's index must line up with __main_tblf's rows. Map "0" gets black text,
                // any other map white.
                if (LCompareEqual(var__main_mapn, "0")) {
                    __main_frmenlarge.drawString(__main_frmenlarge.graphics, (string)__main_tblf.GetCell(__main_tblf.TableStyles[0].GridColumnStyles[0].MappingName, __main_cmbf.SelectedIndex, true), 9d, 123, 120, 400, 400, Color.Black);
                } else {
                    __main_frmenlarge.drawString(__main_frmenlarge.graphics, (string)__main_tblf.GetCell(__main_tblf.TableStyles[0].GridColumnStyles[0].MappingName, __main_cmbf.SelectedIndex, true), 9d, 123, 120, 400, 400, Color.White);
                }
                // Shown only after drawing, so the marker and label are already on the graphics
                // when it appears.
                __main_frmenlarge.show();
                Cursor.Current = Cursors.Default;
                FunctionReturnValue = "";
            }
            catch (Exception ex) {
                ShowError(ex, "__main_buttgo_click");
                FunctionReturnValue = "";
            }
            return FunctionReturnValue;
        }
        #endregion

        #region "Moon@SunLongitude"
        /// <summary>
        /// Computes the solar longitude from mean longitude plus equation of center, writing
        /// var__main_l_sun in the unit given by dividing degrees by var__main_rad; unlike
        /// __main_sunposition it does no wrap and leaves var__main_r_sun untouched.
        /// </summary>
        private string __main_sunlongitude()
        {
            string t = "";
            string anomaly = "";
            string center = "";
            string FunctionReturnValue = "";

            try {
                // Here t is in Julian centuries (divisor 36525); jd 2488070 gives t ≈ 1.0.
                t = ((((var__main_jd == "" ? 0d : Double.Parse(var__main_jd, cul)) - 2451545 + 0.00074074) / 36525)).ToString(cul);
                // Mean longitude in degrees, converted at the end by dividing by var__main_rad;
                // its last term combines t with DDouble(2d) rather than squaring with Math.
                var__main_l_sun = ((280.46645 + 36000.76983 * (t == "" ? 0d : Double.Parse(t, cul)) + 0.0003032 * ((t == "" ? 0d : Double.Parse(t, cul)) * new DDouble(2d))) / (var__main_rad == "" ? 0d : Double.Parse(var__main_rad, cul))).ToString(cul);
                // Mean anomaly, converted the same way, so Math.Sin below receives it without
                // further division.
                anomaly = ((357.5291 + 35999.0503 * (t == "" ? 0d : Double.Parse(t, cul)) - 0.0001559 * ((t == "" ? 0d : Double.Parse(t, cul)) * new DDouble(2d)) - 0.00000048 * ((t == "" ? 0d : Double.Parse(t, cul)) * new DDouble(3d))) / (var__main_rad == "" ? 0d : Double.Parse(var__main_rad, cul))).ToString(cul);
                // Equation of center: sine terms of one, two and three times the anomaly, with
                // amplitudes in degrees that drift with t, then divided by var__main_rad to match
                // var__main_l_sun.
                center = ((((1.9146 - 0.004817 * (t == "" ? 0d : Double.Parse(t, cul)) - 0.000014 * ((t == "" ? 0d : Double.Parse(t, cul)) * new DDouble(2d))) * Math.Sin(anomaly == "" ? 0d : Double.Parse(anomaly, cul)) + (0.019993 - 0.000101 * (t == "" ? 0d : Double.Parse(t, cul))) * Math.Sin(2 * (anomaly == "" ? 0d : Double.Parse(anomaly, cul))) + 0.00029 * Math.Sin(3 * (anomaly == "" ? 0d : Double.Parse(anomaly, cul)))) / (var__main_rad == "" ? 0d : Double.Parse(var__main_rad, cul)))).ToString(cul);
                // Adds the center to the mean longitude; the sum may lie outside one turn because
                // no reduction follows.
                var__main_l_sun = ((((var__main_l_sun == "" ? 0d : Double.Parse(var__main_l_sun, cul)) + (center == "" ? 0d : Double.Parse(center, cul))))).ToString(cul);
                FunctionReturnValue = "";
            }
            catch (Exception ex) {
                ShowError(ex, "__main_sunlongitude");
                FunctionReturnValue = "";
            }
            return FunctionReturnValue;
        }
        #endregion

        #region "Moon@definelistviews"
        /// <summary>
        /// Builds the ephemeris list view on frmMoonEphem and the five-column calendar list view on
        /// frmMoonCalendar, with alternating dark row colours and white text.
        /// </summary>
        private string __main_definelistviews()
        {
            string FunctionReturnValue = "";

            try {
                // The old key is removed first, so the Add that follows never meets an existing
                // "__main_lv1" key when this runs again.
                htControls.Remove("__main_lv1");
                // Placed at x -4 and y 20, 240 wide, and as tall as screenY minus 20, so it fills
                // the screen below a 20-pixel strip.
                __main_lv1 = new ListView.Listview((Control)CEnhancedObject.GetControlStringOrRef("main", "frmMoonEphem"), -4, 20, 240, screenY - 20);
                htControls.Add("__main_lv1", __main_lv1);
                // htShemotAzamim maps the object back to its name; the Contains check keeps a
                // repeat call from adding the same object twice.
                if (!CEnhancedObject.htShemotAzamim.Contains(__main_lv1)) {
                    CEnhancedObject.htShemotAzamim.Add(__main_lv1, "__main_lv1");
                }
                __main_lv1.FullRowSelect = true;
                __main_lv1.SetRowColor(Color.Black, Color.FromArgb(64, 64, 64));
                __main_lv1.FontColor = Color.White;
                htControls.Remove("__main_lv2");
                __main_lv2 = new ListView.Listview((Control)CEnhancedObject.GetControlStringOrRef("main", "frmMoonCalendar"), -4, 130, 245, 140);
                htControls.Add("__main_lv2", __main_lv2);
                if (!CEnhancedObject.htShemotAzamim.Contains(__main_lv2)) {
                    CEnhancedObject.htShemotAzamim.Add(__main_lv2, "__main_lv2");
                }
                // Selection changes go to the shared handler CEnhancedObject.MetapelEruim rather
                // than to a method here.
                __main_lv2.SelectionChanged += new EventHandler(CEnhancedObject.MetapelEruim);
                __main_lv2.SetRowColor(Color.Black, Color.FromArgb(64, 64, 64));
                __main_lv2.FontColor = Color.White;
                __main_lv2.AddColumn("Day", 68, 0, false);
                // The age column is 40 wide when cPPC is "true" and 34 otherwise, so the five
                // columns total 225 or 219 pixels.
                if (cPPC == "true") {
                    __main_lv2.AddColumn("Age [d]", 40, 1, false);
                } else {
                    __main_lv2.AddColumn("Age [d]", 34, 1, false);
                }
                // The degree sign is appended as a character so the header reads "Phase [°]".
                __main_lv2.AddColumn("Phase [" + '°'.ToString(cul) + "]", 41, 1, false);
                __main_lv2.AddColumn("Illum [%]", 37, 1, false);
                __main_lv2.AddColumn("Size [']", 39, 1, false);
                __main_lv2.FullRowSelect = true;
                FunctionReturnValue = "";
            }
            catch (Exception ex) {
                ShowError(ex, "__main_definelistviews");
                FunctionReturnValue = "";
            }

            return FunctionReturnValue;
        }
        #endregion

        #region "Moon@mnuMoonEvents_Click"
        /// <summary>
        /// Lists six full moons and six new moons, starting from the 15th of the current month, in
        /// one message box.
        /// </summary>
        private string __main_mnumoonevents_click() {
            string newMoon = "";
            string fullMoon = "";
            string text = "";
            string index = "";
            double last, counter;
            string FunctionReturnValue = "";

            try {
                Cursor.Current = Cursors.WaitCursor;
                // index is the string form of counter, kept in step because __main_vollmond and
                // __main_neumond take their arguments as strings.
                index = "0";
                // The loop runs while counter is at most 5, so indexes 0 to 5 give six passes and
                // twelve lines.
                last = 5d;
                counter = Double.Parse(index, cul);
                while (counter <= last) {
                    fullMoon = __main_vollmond(new DateTime(DateTime.Now.Ticks).Year.ToString(cul), new DateTime(DateTime.Now.Ticks).Month.ToString(cul), "15", index);
                    // The returned day number has var__main_deltat added before __main_jddatetime
                    // formats it with mode "1".
                    text = text + "Full\t" + __main_jddatetime((((fullMoon == "" ? 0d : Double.Parse(fullMoon, cul)) + (var__main_deltat == "" ? 0d : Double.Parse(var__main_deltat, cul)))).ToString(cul), "1") + "\r\n";
                    newMoon = __main_neumond(new DateTime(DateTime.Now.Ticks).Year.ToString(cul), new DateTime(DateTime.Now.Ticks).Month.ToString(cul), "15", index);
                    // "New " carries a trailing space so both labels are four characters and the
                    // tab lines up the dates.
                    text = text + "New \t" + __main_jddatetime((((newMoon == "" ? 0d : Double.Parse(newMoon, cul)) + (var__main_deltat == "" ? 0d : Double.Parse(var__main_deltat, cul)))).ToString(cul), "1") + "\r\n";
                    counter = counter + 1;
                    index = counter.ToString(cul);
                }
                Cursor.Current = Cursors.Default;
                MessageBox.Show(text, " New & Full Moon (LT)", MessageBoxButtons.OK, MessageBoxIcon.None, MessageBoxDefaultButton.Button1);
                FunctionReturnValue = "";
            }
            catch (Exception ex) {
                ShowError(ex, "__main_mnumoonevents_click");
                FunctionReturnValue = "";
            }
            return FunctionReturnValue;
        }
        #endregion

        #region "Moon@ChangeFont"
        /// <summary>
        /// Sets every supported control on "main" to Tahoma and then makes its font half a point
        /// smaller, e.g. 9 pt becomes 8.5 pt.
        /// </summary>
        private string __main_changefont()
        {
            string index = "";
            double last, counter;
            string controlType;
            string FunctionReturnValue = "";

            try {
                var__main_controls = Other.GetControls("main", "");
                index = "0";
                // With no controls last is -1 and the loop body never runs.
                last = ((Array)var__main_controls).GetLength(0) - 1;
                counter = Double.Parse(index, cul);
                while (counter <= last) {
                    string name = ((string[])var__main_controls)[(int)(index == "" ? 0d : Double.Parse(index, cul))];
                    // A null name is replaced by "" before it is passed to Other.ControlType.
                    if (name == null) {
                        name = "";
                    }
                    controlType = Other.ControlType("main", name);
                    // Only these twelve control types are changed; any other type is skipped but
                    // still advances the counter.
                    if (controlType == "Form" || controlType == "MenuItems" || controlType == "ListBox" || controlType == "NumUpDown" || controlType == "Button" || controlType == "TextBox" || controlType == "Label" || controlType == "ComboBox" || controlType == "RadioBtn" || controlType == "Table" || controlType == "ImageButton" || controlType == "CheckBox") {
                        __main_flb.ChangeFont(CEnhancedObject.GetControlStringOrRef("main", name), "Tahoma");
                        // The control is looked up in htControls under "_" plus the fixed,
                        // lower-cased name; if no entry exists, reading its Font throws and the
                        // catch ends the whole loop.
                        Control control = (Control)htControls["_" + Other.FixRuntimeControlName(name, "main").ToLower(cul)];
                        // The font is read after ChangeFont, keeping its name and style and only
                        // lowering its size; a second call would shrink it again.
                        control.Font = new Font(control.Font.Name, (float)(control.Font.Size - 0.5), control.Font.Style);
                    }
                    counter = counter + 1;
                    index = counter.ToString(cul);
                }
                FunctionReturnValue = "";
            }
            catch (Exception ex) {
                ShowError(ex, "__main_changefont");
                FunctionReturnValue = "";
            }
            return FunctionReturnValue;
        }
        #endregion

        #region "Moon@DegreeTime"
        /// <summary>
        /// Turns an angle into time text "MMmSSs": the angle times var__main_rad over 15 gives
        /// hours, at 15 degrees per hour.
        /// </summary>
        private string __main_degreetime(string var__main_x)
        {
            string hours = "";
            string totalHours = "";
            string minutes = "";
            string seconds = "";
            string FunctionReturnValue = "";

            try {
                totalHours = (((var__main_x == "" ? 0d : Double.Parse(var__main_x, cul)) * (var__main_rad == "" ? 0d : Double.Parse(var__main_rad, cul)) / 15)).ToString(cul);
                // The whole hours are split off only so their fraction can become minutes; they
                // are not part of the returned text.
                hours = Math.Floor(totalHours == "" ? 0d : Double.Parse(totalHours, cul)).ToString(cul);
                // Fractions are scaled by 59.9999 rather than 60, so the floored minute and second
                // values never reach 60.
                minutes = (((totalHours == "" ? 0d : Double.Parse(totalHours, cul)) - (hours == "" ? 0d : Double.Parse(hours, cul))) * 59.9999).ToString(cul);
                seconds = (((minutes == "" ? 0d : Double.Parse(minutes, cul)) - Math.Floor(minutes == "" ? 0d : Double.Parse(minutes, cul))) * 59.9999).ToString(cul);
                // Trace: 2.5 hours gives minutes 29.99995, floored to 29, and seconds 0.99995
                // times 59.9999 ≈ 59.997, floored to 59, returning "29m59s".
                FunctionReturnValue = ((int)Math.Floor(minutes == "" ? 0d : Double.Parse(minutes, cul))).ToString("D2", cul) + "m" + ((int)Math.Floor(seconds == "" ? 0d : Double.Parse(seconds, cul))).ToString("D2", cul) + "s";
            }
            catch (Exception ex) {
                ShowError(ex, "__main_degreetime");
                FunctionReturnValue = "";
            }

            return FunctionReturnValue;
        }
        #endregion

        #region "Moon@AngDist"
        /// <summary>
        /// Returns the arc length between two points given as longitude/latitude pairs, using the
        /// spherical law of cosines on inputs that Math.Sin and Math.Cos take as radians.
        /// </summary>
        private string __main_angdist(string var__main_gl0, string var__main_gb0, string var__main_gl1, string var__main_gb1)
        {
            string dist = "";
            string FunctionReturnValue = "";

            try {
                // dist first holds the cosine of the central angle: sin b0·sin b1 + cos b0·cos
                // b1·cos(l1 − l0).
                dist = (Math.Sin(var__main_gb0 == "" ? 0d : Double.Parse(var__main_gb0, cul)) * Math.Sin(var__main_gb1 == "" ? 0d : Double.Parse(var__main_gb1, cul)) + Math.Cos(var__main_gb0 == "" ? 0d : Double.Parse(var__main_gb0, cul)) * Math.Cos(var__main_gb1 == "" ? 0d : Double.Parse(var__main_gb1, cul)) * Math.Cos((var__main_gl1 == "" ? 0d : Double.Parse(var__main_gl1, cul)) - (var__main_gl0 == "" ? 0d : Double.Parse(var__main_gl0, cul)))).ToString(cul);
                // Only cosines strictly between -1 and 1 go to Math.Acos, so rounding just past ±1
                // cannot give NaN; exactly 1 or -1, same or opposite points, yields "0".
                if ((dist == "" ? 0d : Double.Parse(dist, cul)) < 1 && (dist == "" ? 0d : Double.Parse(dist, cul)) > -1) {
                    // The angle from Math.Acos is multiplied by var__main_rad, then treated as a
                    // part of 360 in the next step.
                    dist = (Math.Acos(dist == "" ? 0d : Double.Parse(dist, cul)) * (var__main_rad == "" ? 0d : Double.Parse(var__main_rad, cul))).ToString(cul);
                    // Arc length is the share angle/360 of var__main_pi2 times var__main_rad_moon,
                    // floored to a whole number; e.g. a cosine of 0 gives a quarter of that
                    // product.
                    dist = Math.Floor((var__main_pi2 == "" ? 0d : Double.Parse(var__main_pi2, cul)) * (var__main_rad_moon == "" ? 0d : Double.Parse(var__main_rad_moon, cul)) * (dist == "" ? 0d : Double.Parse(dist, cul)) / 360).ToString(cul);
                } else {
                    dist = "0";
                }
                // The value is already whole, so Math.Round here only fixes the text form.
                FunctionReturnValue = Math.Round(dist == "" ? 0d : Double.Parse(dist, cul), 0).ToString(cul);
            }
            catch (Exception ex) {
                ShowError(ex, "__main_angdist");
                FunctionReturnValue = "";
            }
            return FunctionReturnValue;
        }
        #endregion

        #region "Moon@generatecontext"
        /// <summary>
        /// Creates the form helper for frmMoon and a filter menu of eleven items, a "-" separator
        /// among them, then attaches the menu to buttFilter.
        /// </summary>
        private string __main_generatecontext()
        {
            string FunctionReturnValue = "";

            try {
                htControls.Remove("__main_flib");
                // __main_flib must exist before AddContextMenu at the end, which is called on it.
                __main_flib = new FormLib.FormLib((Form)CEnhancedObject.GetControlStringOrRef("main", "frmMoon"), this);
                htControls.Add("__main_flib", __main_flib);
                if (!CEnhancedObject.htShemotAzamim.Contains(__main_flib)) {
                    CEnhancedObject.htShemotAzamim.Add(__main_flib, "__main_flib");
                }
                htControls.Remove("__main_context1");
                __main_context1 = new FormLib.ContextMenu();
                htControls.Add("__main_context1", __main_context1);
                if (!CEnhancedObject.htShemotAzamim.Contains(__main_context1)) {
                    CEnhancedObject.htShemotAzamim.Add(__main_context1, "__main_context1");
                }
                // Item clicks go to the shared handler CEnhancedObject.MetapelEruim, as with the
                // calendar list view.
                __main_context1.Click += new EventHandler(CEnhancedObject.MetapelEruim);
                __main_context1.AddItem("Apollo Landings");
                __main_context1.AddItem("Surveyor Landers");
                __main_context1.AddItem("Luna Landers");
                __main_context1.AddItem("Major Marae");
                __main_context1.AddItem("Major Craters");
                __main_context1.AddItem("Major Montes");
                __main_context1.AddItem("Major Mons");
                __main_context1.AddItem("Crater Closeup Images");
                __main_context1.AddItem("Mare Closeup Images");
                __main_context1.AddItem("-");
                __main_context1.AddItem("REMOVE FILTER");
                // Items are all added before the menu's Value is handed to buttFilter.
                __main_flib.AddContextMenu(CEnhancedObject.GetControlStringOrRef("main", "buttFilter"), __main_context1.Value);
                FunctionReturnValue = "";
            }
            catch (Exception ex) {
                ShowError(ex, "__main_generatecontext");
                FunctionReturnValue = "";
            }
            return FunctionReturnValue;
        }
        #endregion
    }
}

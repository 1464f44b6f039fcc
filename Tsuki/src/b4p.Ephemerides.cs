/*
 * Part of the main form's logic: the Moon ephemeris table, the lunar feature map and its measuring
 * mode, a grid on the map and a few menu and timer handlers. Numbers live in shared string fields
 * that are parsed and formatted with `cul`; an empty string is read as 0. Picking a feature stores
 * map coordinates in `var__main_xo`/`var__main_yo`, and measuring mode stores a start point
 * (`gl_0`, `gb_0`, `m_ob`) that `__main_calculatedistance` compares with the end point (`gl_1`,
 * `gb_1`) set on a later selection. Each method returns "" and reports any exception through
 * `ShowError` with its own name.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Telnorel.EnhancedControls;

namespace Telnorel
{
	public partial class b4p
	{
        /// <summary>
        /// Turns a decimal hour count in string form into "hh:mm". The whole hours are the floor,
        /// and the rest is multiplied by 60 and floored, so "5.75" gives h=5, m=45 and "05:45", and
        /// "5.999" gives minutes 59.94, shown as "05:59". An empty input gives "00:00".
        /// </summary>
        private string __main_hours2hhmm(string var__main_x)
        {
            try
            {

                // Working values are kept as strings, like the shared fields, and each is parsed
                // again with `cul` each time it is read.
                var var__main_h = "";
                var var__main_m = "";
                var var__main_result = "";
                var var__main_fmt = "";

                //Extract Hours
                var__main_h = (Math.Floor(var__main_x == "" ? 0d : double.Parse(var__main_x, cul))).ToString(cul);

                //Extract part of hours and convert to minutes
                var__main_m = ((((var__main_x == "" ? 0d : double.Parse(var__main_x, cul))) - (var__main_h == "" ? 0d : double.Parse(var__main_h, cul))) * 60).ToString(cul);


                // The format is lowercased to "d2", so the test on its first character picks the
                // integer branch. Both parts are then cast to int and padded to two digits.
                var__main_fmt = "D2".ToLower(cul);
                var__main_result = (var__main_fmt[0] == 'd' ? ((int)(var__main_h == "" ? 0d : double.Parse(var__main_h, cul))).ToString(var__main_fmt, cul) : (var__main_h == "" ? 0d : double.Parse(var__main_h, cul)).ToString(var__main_fmt, cul)) + ":" + (var__main_fmt[0] == 'd' ? ((int)Math.Floor(var__main_m == "" ? 0d : double.Parse(var__main_m, cul))).ToString(var__main_fmt, cul) : Math.Floor(var__main_m == "" ? 0d : double.Parse(var__main_m, cul)).ToString(var__main_fmt, cul));
                return var__main_result;
            }

            catch (Exception e)
            {
                // On a parse error, such as a non-numeric input, the caller gets "" instead of a
                // time.
                ShowError(e, "__main_hours2hhmm");
                return "";
            }


        }
        /// <summary>
        /// Uses the start point in `gl_0`/`gb_0` and the end point in `gl_1`/`gb_1` to show
        /// `__main_angdist`'s result in km. The text names the feature saved in `var__main_m_ob`,
        /// and the box title is the name of the feature now selected in `__main_cmbf`.
        /// </summary>
        private string __main_calculatedistance()
        {
            try
            {

                // The box title is read from column 0 of the table row at the combo box's current
                // index, not from the `index` argument that `__main_cmbf_selectionchanged`
                // receives.
                MessageBox.Show(("Distance to " + var__main_m_ob + ":" + "\r\n\r\n" + __main_angdist(var__main_gl_0, var__main_gb_0, var__main_gl_1, var__main_gb_1) + " km"), (string)(__main_tblf.GetCell(__main_tblf.TableStyles[0].GridColumnStyles[0].MappingName, __main_cmbf.SelectedIndex, true)), MessageBoxButtons.OK, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1);
                return "";
            }

            catch (Exception e)
            {
                ShowError(e, "__main_calculatedistance");
                return "";
            }


        }
        /// <summary>
        /// Handles picking a feature. It erases the old marker, places a new one on the Moon map,
        /// decides whether a close-up photo exists, and in measuring mode reports the distance from
        /// the saved start point. `var__main_index` is the table row as a numeric string.
        /// </summary>
        private string __main_cmbf_selectionchanged(string var__main_index, string var__main_value)
        {
            try
            {

                // Draws over the foreground layer from 0,0 to 240,270 in `transColor` first, so
                // only the marker for the new selection remains.
                __main_frmmoon.line(__main_frmmoon.foreGraphics, 0, 0, 240, 270, transColor, true, true);
                if (var__main_sorted.ToLower(cul) == "true")
                {
                    // When the table is sorted or filtered, the filter is removed before the row
                    // index is used.
                    __main_removetablefilter();
                }
                // Columns 1 and 2 hold the feature's longitude and latitude. They are divided by
                // `var__main_rad`, the factor that other lines multiply by to show angles in
                // degrees, so `sin` and `cos` below get the other unit.
                var__main_xo = (((double)(__main_tblf.GetCell(__main_tblf.TableStyles[0].GridColumnStyles[1].MappingName, (int)(var__main_index == "" ? 0d : double.Parse(var__main_index, cul)), false))) / (var__main_rad == "" ? 0d : double.Parse(var__main_rad, cul))).ToString(cul);
                var__main_yo = (((double)(__main_tblf.GetCell(__main_tblf.TableStyles[0].GridColumnStyles[2].MappingName, (int)(var__main_index == "" ? 0d : double.Parse(var__main_index, cul)), false))) / (var__main_rad == "" ? 0d : double.Parse(var__main_rad, cul))).ToString(cul);
                // Projects onto a disc of radius 120 centred at (120,120): x = 120 +
                // 120·sin(lon)·cos(lat) and y = 120 − 120·sin(lat). Longitude 0 and latitude 0
                // land at (120,120). Latitude 90° gives y = 0, the top edge, and longitude 90° at
                // latitude 0 gives x = 240.
                var__main_xo = ((120) + (120) * Math.Sin(var__main_xo == "" ? 0d : double.Parse(var__main_xo, cul)) * Math.Cos(var__main_yo == "" ? 0d : double.Parse(var__main_yo, cul))).ToString(cul);
                var__main_yo = ((120) - (120) * Math.Sin(var__main_yo == "" ? 0d : double.Parse(var__main_yo, cul))).ToString(cul);
                // The marker is a circle of radius 5 with a diagonal line from (x−30, y−30) to
                // (x+30, y+30), both drawn on the foreground layer.
                __main_frmmoon.circle(__main_frmmoon.foreGraphics, (int)((var__main_xo == "" ? 0d : double.Parse(var__main_xo, cul))), (int)((var__main_yo == "" ? 0d : double.Parse(var__main_yo, cul))), 5, Color.FromArgb((-1)), false);
                __main_frmmoon.line(__main_frmmoon.foreGraphics, (int)(((var__main_xo == "" ? 0d : double.Parse(var__main_xo, cul))) - ((30))), (int)(((var__main_yo == "" ? 0d : double.Parse(var__main_yo, cul))) - ((30))), (int)(((var__main_xo == "" ? 0d : double.Parse(var__main_xo, cul))) + ((30))), (int)(((var__main_yo == "" ? 0d : double.Parse(var__main_yo, cul))) + ((30))), Color.FromArgb((-1)), true, false);


                // If column 5 holds more than two characters, it is used as the photo's file name.
                // Otherwise the name is built from column 0 plus ".jpg". Only the folder part is
                // lowercased.
                if (((string)(__main_tblf.GetCell(__main_tblf.TableStyles[0].GridColumnStyles[5].MappingName, (int)(var__main_index == "" ? 0d : double.Parse(var__main_index, cul)), true))).Length > ((2)))
                {
                    var__main_closeup = ((var__main_imgfolder.ToLower(cul) + "\\" + (string)(__main_tblf.GetCell(__main_tblf.TableStyles[0].GridColumnStyles[5].MappingName, (int)(var__main_index == "" ? 0d : double.Parse(var__main_index, cul)), true))));
                }
                
                else
                {
                    var__main_closeup = ((var__main_imgfolder.ToLower(cul) + "\\" + (string)(__main_tblf.GetCell(__main_tblf.TableStyles[0].GridColumnStyles[0].MappingName, (int)(var__main_index == "" ? 0d : double.Parse(var__main_index, cul)), true))) + ".jpg");
                }
                // `Path.Combine` puts the relative path under `b4pdir`; if `var__main_closeup` is
                // rooted, `b4pdir` is ignored. A missing file hides the photo button and clears
                // the path, so later code sees "" for "no photo".
                if (System.IO.File.Exists(System.IO.Path.Combine(b4pdir, var__main_closeup)).ToString(cul).ToLower(cul).ToLower(cul) == "true")
                {
                    __main_buttphoto.Visible = true;
                    
                }
                else
                {
                    __main_buttphoto.Visible = false;
                    var__main_closeup = "";
                }


                if (var__main_measure.ToLower(cul) == "true")
                {
                    var__main_gl_1 = (((double)(__main_tblf.GetCell(__main_tblf.TableStyles[0].GridColumnStyles[1].MappingName, (int)(var__main_index == "" ? 0d : double.Parse(var__main_index, cul)), false))) / (var__main_rad == "" ? 0d : double.Parse(var__main_rad, cul))).ToString(cul);
                    var__main_gb_1 = (((double)(__main_tblf.GetCell(__main_tblf.TableStyles[0].GridColumnStyles[2].MappingName, (int)(var__main_index == "" ? 0d : double.Parse(var__main_index, cul)), false))) / (var__main_rad == "" ? 0d : double.Parse(var__main_rad, cul))).ToString(cul);
                    __main_calculatedistance();


                }

                return "";
            }

            catch (Exception e)
            {
                ShowError(e, "__main_cmbf_selectionchanged");
                return "";
            }


        }
        /// <summary>
        /// Shows a reminder dialog each time the timer fires.
        /// </summary>
        private string __main_timerreg_tick()
        {
            try
            {

                // The timer is switched off while the modal box is open, so no more ticks arrive
                // until it is closed. It is switched back on after the box returns.
                __main_timerreg.Enabled = Boolean.Parse(("false".ToLower(cul)));
                ((int)(MessageBox.Show(("Please register Tsuki." + "\r\n" + "http://www.torvetro.example/pocket/tsuki.html"), (" Unregistered Software"), MessageBoxButtons.OK, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1))).ToString(cul);
                __main_timerreg.Enabled = Boolean.Parse(("true".ToLower(cul)));
                return "";
            }

            catch (Exception e)
            {
                ShowError(e, "__main_timerreg_tick");
                return "";
            }

        }
        /// <summary>
        /// Turns measuring mode on or off by flipping the string flag between "true" and "false".
        /// It then saves the feature selected now as the start point for
        /// `__main_cmbf_selectionchanged` and `__main_calculatedistance`.
        /// </summary>
        private string __main_buttmeasure_click()
        {
            try
            {

                var__main_measure = ((!(var__main_measure.ToLower(cul) == "true"))).ToString(cul).ToLower(cul);
                if (var__main_measure.ToLower(cul) == "true")
                {
                    // The button caption shows "km" while measuring is active and is empty
                    // otherwise.
                    __main_buttmeasure.Text = "km";
                }
                
                else
                {
                    __main_buttmeasure.Text = "";
                }
                // The start point is saved in both directions of the toggle, in the same units as
                // `gl_1`/`gb_1`, together with the feature name from column 0 for the result text.
                var__main_gl_0 = (((double)(__main_tblf.GetCell(__main_tblf.TableStyles[0].GridColumnStyles[1].MappingName, __main_cmbf.SelectedIndex, false))) / (var__main_rad == "" ? 0d : double.Parse(var__main_rad, cul))).ToString(cul);
                var__main_gb_0 = (((double)(__main_tblf.GetCell(__main_tblf.TableStyles[0].GridColumnStyles[2].MappingName, __main_cmbf.SelectedIndex, false))) / (var__main_rad == "" ? 0d : double.Parse(var__main_rad, cul))).ToString(cul);
                var__main_m_ob = (string)(__main_tblf.GetCell(__main_tblf.TableStyles[0].GridColumnStyles[0].MappingName, __main_cmbf.SelectedIndex, true));

                return "";
            }

            catch (Exception e)
            {
                ShowError(e, "__main_buttmeasure_click");
                return "";
            }
        }

        /// <summary>
        /// Fills the list view `__main_lv1` with the Moon's data for the instant `var__main_x`.
        /// That value is a count of `DateTime` ticks in string form. The topocentric flag is passed
        /// through to the Moon calculation.
        /// </summary>
        private string __main_moonephem(string var__main_x, string var__main_topocentric)
        {
            try
            {

                var var__main_max_alt = "";


                // The rows below read shared fields such as `var__main_raz`, `var__main_dez`,
                // `var__main_mage` and `var__main_kf`, so the date, Sun and Moon routines run in
                // this order before any row is built.
                __main_juliandate(var__main_x);
                __main_sunposition();
                __main_moonposition(var__main_topocentric);
                // Highest altitude over the horizon, from `gb` and the declination `dez`, both
                // scaled by `rad`. If gb·rad = 45 and dez·rad = 20, the value is 90 − 45 + 20 =
                // 65. For gb·rad = −30 and dez·rad = 10, it is −30 − 10 + 90 = 50.
                if ((var__main_gb == "" ? 0d : double.Parse(var__main_gb, cul)) > 0)
                {
                    var__main_max_alt = (((90) - (var__main_gb == "" ? 0d : double.Parse(var__main_gb, cul)) * (var__main_rad == "" ? 0d : double.Parse(var__main_rad, cul))) + (var__main_dez == "" ? 0d : double.Parse(var__main_dez, cul)) * (var__main_rad == "" ? 0d : double.Parse(var__main_rad, cul))).ToString(cul);
                }
                
                else
                {
                    var__main_max_alt = (((var__main_gb == "" ? 0d : double.Parse(var__main_gb, cul))) * (var__main_rad == "" ? 0d : double.Parse(var__main_rad, cul)) - (((var__main_dez == "" ? 0d : double.Parse(var__main_dez, cul))) * (var__main_rad == "" ? 0d : double.Parse(var__main_rad, cul))) + ((90))).ToString(cul);
                }
                // A result above 90 is folded back. With gb·rad = 10 and dez·rad = 28, the raw
                // value is 108, which becomes 180 − 108 = 72.
                if ((var__main_max_alt == "" ? 0d : double.Parse(var__main_max_alt, cul)) > ((90)))
                {
                    var__main_max_alt = (((((180))) - (var__main_max_alt == "" ? 0d : double.Parse(var__main_max_alt, cul)))).ToString(cul);
                }




                __main_lv1.Visible = true;
                __main_lv1.Clear();
                // The first column is 120 wide when `cPPC` is "true" and 118 otherwise. The value
                // column is always 118.
                if (cPPC == "true")
                {
                    __main_lv1.AddColumn("Parameter", ((120)), ((0)), false);
                }    
                else	
                {
                    __main_lv1.AddColumn("Parameter", ((118)), ((0)), false);
                }
                __main_lv1.AddColumn("Value", ((118)), ((1)), false);


                ((string[])var__main_data)[0] = "Date";
                ((string[])var__main_data)[((1))] = (((new DateTime((long)(var__main_x == "" ? 0d : double.Parse(var__main_x, cul))))).ToString(dateFormat,cul));
                // `var__main_data` is one string array reused for every row. Element 0 is the
                // label and element 1 the value, both overwritten before each `AddRow`.
                __main_lv1.AddRow((string[])var__main_data);


                ((string[])var__main_data)[0] = "Time";
                ((string[])var__main_data)[((1))] = (((new DateTime((long)(var__main_x == "" ? 0d : double.Parse(var__main_x, cul))))).ToString(timeFormat,cul)) + (" (") + (((var__main_zt == "" ? 0d : double.Parse(var__main_zt, cul)) + (var__main_sv == "" ? 0d : double.Parse(var__main_sv, cul)))).ToString(cul) + ("H)");
                // After the time comes the sum of `var__main_zt` and `var__main_sv` in brackets
                // with "H", for example " (2H)" when they add up to 2.
                __main_lv1.AddRow((string[])var__main_data);


                ((string[])var__main_data)[0] = "Moon Age";
                ((string[])var__main_data)[((1))] = (((Math.Round((var__main_mage == "" ? 0d : double.Parse(var__main_mage, cul)), ((2)))))).ToString(cul);
                // The Moon's age is rounded to two decimals.
                __main_lv1.AddRow((string[])var__main_data);


                ((string[])var__main_data)[0] = "Right Ascension";
                ((string[])var__main_data)[((1))] = (__main_degreera((((var__main_raz == "" ? 0d : double.Parse(var__main_raz, cul)) * (var__main_rad == "" ? 0d : double.Parse(var__main_rad, cul)))).ToString(cul)));
                __main_lv1.AddRow((string[])var__main_data);


                ((string[])var__main_data)[0] = "Declination";
                ((string[])var__main_data)[((1))] = (__main_degreede((((var__main_dez == "" ? 0d : double.Parse(var__main_dez, cul)) * (var__main_rad == "" ? 0d : double.Parse(var__main_rad, cul)))).ToString(cul)));
                __main_lv1.AddRow((string[])var__main_data);


                ((string[])var__main_data)[0] = "Visual magnitude";
                ((string[])var__main_data)[((1))] = ((("N2".ToLower(cul)[0] == 'd' ? ((int)(Double.Parse(__main_magnitudemoon(), cul))).ToString(("N2".ToLower(cul)), cul) : (Double.Parse(__main_magnitudemoon(), cul)).ToString(("N2".ToLower(cul)), cul))));
                // "n2" never starts with 'd', so this row and the other "N2"/"N0" rows always take
                // the floating-point branch. They are formatted with two decimals (or none for
                // "n0") and the group separators of `cul`.
                __main_lv1.AddRow((string[])var__main_data);


                ((string[])var__main_data)[0] = "Apparent size";
                ((string[])var__main_data)[((1))] = ((("N2".ToLower(cul)[0] == 'd' ? ((int)((var__main_sd_moon == "" ? 0d : double.Parse(var__main_sd_moon, cul)))).ToString(("N2".ToLower(cul)), cul) : ((var__main_sd_moon == "" ? 0d : double.Parse(var__main_sd_moon, cul))).ToString(("N2".ToLower(cul)), cul)))) + ("\'");
                __main_lv1.AddRow((string[])var__main_data);


                ((string[])var__main_data)[0] = "Distance to Earth";
                ((string[])var__main_data)[((1))] = ((("N0".ToLower(cul)[0] == 'd' ? ((int)((var__main_r_moon == "" ? 0d : double.Parse(var__main_r_moon, cul)))).ToString(("N0".ToLower(cul)), cul) : ((var__main_r_moon == "" ? 0d : double.Parse(var__main_r_moon, cul))).ToString(("N0".ToLower(cul)), cul)))) + (" km");
                __main_lv1.AddRow((string[])var__main_data);


                ((string[])var__main_data)[0] = "Light time to Earth";
                ((string[])var__main_data)[((1))] = (__main_degreetimehhmm((((var__main_r_moon == "" ? 0d : double.Parse(var__main_r_moon, cul)) / (var__main_au == "" ? 0d : double.Parse(var__main_au, cul)) / 173.14463348442 * (var__main_pi2 == "" ? 0d : double.Parse(var__main_pi2, cul)))).ToString(cul)));
                // The light time is computed from the distance `r_moon`, `au`, the fixed divisor
                // and `pi2`, then turned into text by `__main_degreetimehhmm`.
                __main_lv1.AddRow((string[])var__main_data);


                ((string[])var__main_data)[0] = "Phase/Illumination";
                ((string[])var__main_data)[((1))] = ((("N2".ToLower(cul)[0] != 'd' ? ((var__main_ph_moon == "" ? 0d : double.Parse(var__main_ph_moon, cul))).ToString(("N2".ToLower(cul)), cul) : ((int)((var__main_ph_moon == "" ? 0d : double.Parse(var__main_ph_moon, cul)))).ToString(("N2".ToLower(cul)), cul)))) + ((char)(176)).ToString(cul) + ("/") + (Math.Round(((var__main_kf == "" ? 0d : double.Parse(var__main_kf, cul)) * (100)), ((1)))).ToString(cul) + ("%");
                // Phase angle, a separator, and the illuminated fraction as a percentage to one
                // decimal. `kf` = 0.4567 shows as "45.7%".
                __main_lv1.AddRow((string[])var__main_data);


                ((string[])var__main_data)[0] = "Parallactic angle";
                ((string[])var__main_data)[((1))] = ((("N2".ToLower(cul)[0] != 'd' ? (Double.Parse(__main_parallacticangle(var__main_raz, var__main_dez), cul) * (var__main_rad == "" ? 0d : double.Parse(var__main_rad, cul))).ToString(("N2".ToLower(cul)), cul) : ((int)((Double.Parse(__main_parallacticangle(var__main_raz, var__main_dez), cul) * (var__main_rad == "" ? 0d : double.Parse(var__main_rad, cul))))).ToString(("N2".ToLower(cul)), cul)))) + ((char)(176)).ToString(cul);
                // `__main_parallacticangle` returns a numeric string, which is parsed and scaled
                // by `rad` in the same way as the azimuth and altitude rows.
                __main_lv1.AddRow((string[])var__main_data);


                ((string[])var__main_data)[0] = "Azimuth";
                ((string[])var__main_data)[((1))] = ((("N2".ToLower(cul)[0] != 'd' ? (((var__main_az == "" ? 0d : double.Parse(var__main_az, cul)) * (var__main_rad == "" ? 0d : double.Parse(var__main_rad, cul)))).ToString(("N2".ToLower(cul)), cul) : ((int)((var__main_az == "" ? 0d : double.Parse(var__main_az, cul)) * (var__main_rad == "" ? 0d : double.Parse(var__main_rad, cul)))).ToString(("N2".ToLower(cul)), cul)))) + ((char)(176)).ToString(cul);
                __main_lv1.AddRow((string[])var__main_data);


                ((string[])var__main_data)[0] = "Altitude";
                ((string[])var__main_data)[((1))] = ((("N2".ToLower(cul)[0] != 'd' ? (((var__main_ho == "" ? 0d : double.Parse(var__main_ho, cul)) * (var__main_rad == "" ? 0d : double.Parse(var__main_rad, cul)))).ToString(("N2".ToLower(cul)), cul) : ((int)((var__main_ho == "" ? 0d : double.Parse(var__main_ho, cul)) * (var__main_rad == "" ? 0d : double.Parse(var__main_rad, cul)))).ToString(("N2".ToLower(cul)), cul)))) + ((char)(176)).ToString(cul);
                __main_lv1.AddRow((string[])var__main_data);


                ((string[])var__main_data)[0] = "Maximum elevation";
                ((string[])var__main_data)[((1))] = ((("N2".ToLower(cul)[0] != 'd' ? (var__main_max_alt == "" ? 0d : double.Parse(var__main_max_alt, cul)).ToString(("N2".ToLower(cul)), cul) : ((int)((var__main_max_alt == "" ? 0d : double.Parse(var__main_max_alt, cul)))).ToString(("N2".ToLower(cul)), cul)))) + ((char)(176)).ToString(cul);
                __main_lv1.AddRow((string[])var__main_data);


                ((string[])var__main_data)[0] = "Rise/Set";
                ((string[])var__main_data)[((1))] = (__main_moonriseset((((-1))).ToString(cul))) + ("/") + (__main_moonriseset((("1"))));
                // `__main_moonriseset` is called with "-1" and then "1", and the two results are
                // joined with "/" under the label Rise/Set.
                __main_lv1.AddRow((string[])var__main_data);


                return "";
            }

            catch (Exception e)
            {
                ShowError(e, "__main_moonephem");
                return "";
            }
        }

        /// <summary>
        /// Shows the selected feature's name, column 4, longitude, latitude and size in a message
        /// box. It does nothing while the table is sorted or filtered.
        /// </summary>
        private string __main_buttinfo_click()
        {
            try
            {

                var var__main_feat_details = "";
                var var__main_i = "";
                if (var__main_sorted.ToLower(cul) == "true")
                {
                    return "";
                }
                var__main_i = __main_cmbf.SelectedIndex.ToString(cul);
                var__main_feat_details = var__main_feat_details + (string)(__main_tblf.GetCell(__main_tblf.TableStyles[0].GridColumnStyles[0].MappingName, (int)(var__main_i == "" ? 0d : double.Parse(var__main_i, cul)), true)) + ("\r\n");
                var__main_feat_details = var__main_feat_details + (string)(__main_tblf.GetCell(__main_tblf.TableStyles[0].GridColumnStyles[4].MappingName, (int)(var__main_i == "" ? 0d : double.Parse(var__main_i, cul)), true)) + ("\r\n");
                // The longitude and latitude cells are read as strings and passed through
                // `__main_modlon`/`__main_modlat` before display.
                var__main_feat_details = var__main_feat_details + ("Long: ") + __main_modlon((string)(__main_tblf.GetCell(__main_tblf.TableStyles[0].GridColumnStyles[1].MappingName, (int)(var__main_i == "" ? 0d : double.Parse(var__main_i, cul)), true))) + ((char)(176)).ToString(cul) + ("\r\n");
                var__main_feat_details = var__main_feat_details + ("Lat: ") + __main_modlat((string)(__main_tblf.GetCell(__main_tblf.TableStyles[0].GridColumnStyles[2].MappingName, (int)(var__main_i == "" ? 0d : double.Parse(var__main_i, cul)), true))) + ((char)(176)).ToString(cul) + ("\r\n");
                var__main_feat_details = var__main_feat_details + ("Size: ") + (string)(__main_tblf.GetCell(__main_tblf.TableStyles[0].GridColumnStyles[3].MappingName, (int)(var__main_i == "" ? 0d : double.Parse(var__main_i, cul)), true)) + (" km");
                MessageBox.Show(var__main_feat_details, (" Feature Details"), MessageBoxButtons.OK, MessageBoxIcon.None, MessageBoxDefaultButton.Button1);
                return "";
            }

            catch (Exception e)
            {
                ShowError(e, "__main_buttinfo_click");
                return "";
            }
        }
        /// <summary>
        /// Opens the Moon map form.
        /// </summary>
        private string __main_ni_click()
        {
            try
            {

                __main_frmmoon.show();
                return "";
            }

            catch (Exception e)
            {
                ShowError(e, "__main_ni_click");
                return "";
            }
        }

        /// <summary>
        /// Switches the backlight flag between "true" and "false", calls the matching hardware
        /// method, and sets the menu tick to agree with the new state.
        /// </summary>
        private string __main_mnubacklight_click()
        {
            try
            {

                var__main_backlight = ((!(var__main_backlight.ToLower(cul) == "true"))).ToString(cul).ToLower(cul);
                if (var__main_backlight.ToLower(cul) == "true")
                {
                    __main_hard.BackLightOn();    
                }
                
                else	
                {
                    __main_hard.BackLightNormal();    
                }
                __main_mnubacklight.Checked = Boolean.Parse((var__main_backlight.ToLower(cul)));


                return "";
            }

            catch (Exception e)
            {
                ShowError(e, "__main_mnubacklight_click");
                return "";
            }

        }
        /// <summary>
        /// When the phases form closes, its timer is stopped. The date routine is run again with
        /// the current `DateTime.Now` ticks, in the same tick string form that `__main_moonephem`
        /// passes.
        /// </summary>
        private string __main_frmmoonphases_close()
        {
            try
            {

                __main_timerphase.Enabled = false;
                __main_juliandate(((DateTime.Now.Ticks)).ToString(cul));


                return "";
            }

            catch (Exception e)
            {
                ShowError(e, "__main_frmmoonphases_close");
                return "";
            }
        }
        /// <summary>
        /// Draws a labelled reference grid on the map's background layer, which is 240 pixels wide.
        /// The loop counters are strings, parsed on each test and step.
        /// </summary>
        private string __main_drawgrid()
        {
            try
            {

                var var__main_x = "";
                var var__main_charcode = "";
                var var__main_pos = "";
                // Horizontal lines at y = 30, 60, … 210, seven in all, split the height into eight
                // bands of 30 pixels.
                for (var__main_pos = "30";
                        (var__main_pos == "" ? 0d : double.Parse(var__main_pos, cul)) <= ((210));
                        var__main_pos = (((var__main_pos == "" ? 0d : double.Parse(var__main_pos, cul))) + ((30))).ToString(cul))
                {
                    __main_frmmoon.line(__main_frmmoon.graphics, 0, (int)((var__main_pos == "" ? 0d : double.Parse(var__main_pos, cul))), 240, (int)((var__main_pos == "" ? 0d : double.Parse(var__main_pos, cul))), Color.FromArgb((-16777216)), false, false);
                }
                var__main_charcode = "65";
                // One row label per band at y = 2, 32, … 212, eight labels, using consecutive
                // characters from code 65 upward. The first label gets "1" appended because it
                // sits in the corner the column labels leave free.
                for (var__main_pos = "2";
                        (var__main_pos == "" ? 0d : double.Parse(var__main_pos, cul)) <= ((212));
                        var__main_pos = (((var__main_pos == "" ? 0d : double.Parse(var__main_pos, cul))) + ((30))).ToString(cul))
                {
                    if (LCompareEqual(var__main_charcode, "65"))
                    {
                        __main_frmmoon.drawString(__main_frmmoon.graphics, ((char)((var__main_charcode == "" ? 0d : double.Parse(var__main_charcode, cul)))).ToString(cul) + "1", 8, 2, (int)((var__main_pos == "" ? 0d : double.Parse(var__main_pos, cul))), 400, 400, Color.FromArgb((-1)));    
                    }
                    
                    else
                    {
                        __main_frmmoon.drawString(__main_frmmoon.graphics, ((char)((var__main_charcode == "" ? 0d : double.Parse(var__main_charcode, cul)))).ToString(cul), 8, 2, (int)((var__main_pos == "" ? 0d : double.Parse(var__main_pos, cul))), 400, 400, Color.FromArgb((-1)));    
                    }
                    var__main_charcode = (((var__main_charcode == "" ? 0d : double.Parse(var__main_charcode, cul))) + ((1))).ToString(cul);
                }
                // Vertical lines at x = 40, 80, … 200, five in all, make six columns of 40 pixels.
                for (var__main_x = "40";
                        (var__main_x == "" ? 0d : double.Parse(var__main_x, cul)) <= ((200));
                        var__main_x = (((var__main_x == "" ? 0d : double.Parse(var__main_x, cul))) + ((40))).ToString(cul))
                {
                    __main_frmmoon.line(__main_frmmoon.graphics, (int)((var__main_x == "" ? 0d : double.Parse(var__main_x, cul))), 0, (int)((var__main_x == "" ? 0d : double.Parse(var__main_x, cul))), 240, Color.FromArgb((-16777216)), false, false);
                }
                var__main_charcode = "50";
                // Column labels at x = 44, 84, … 204, five labels, use consecutive characters from
                // code 50 upward. The next step, 244, is past the limit of 214. The leftmost
                // column, from 0 to 40, gets no label of its own.
                for (var__main_pos = "44";
                        (var__main_pos == "" ? 0d : double.Parse(var__main_pos, cul)) <= ((214));
                        var__main_pos = (((var__main_pos == "" ? 0d : double.Parse(var__main_pos, cul))) + ((40))).ToString(cul))
                {
                    __main_frmmoon.drawString(__main_frmmoon.graphics, ((char)((var__main_charcode == "" ? 0d : double.Parse(var__main_charcode, cul)))).ToString(cul), 8, (int)((var__main_pos == "" ? 0d : double.Parse(var__main_pos, cul))), 2, 400, 400, Color.FromArgb((-1)));
                    var__main_charcode = (((var__main_charcode == "" ? 0d : double.Parse(var__main_charcode, cul))) + ((1))).ToString(cul);
                }



                return "";
            }

            catch (Exception e)
            {
                ShowError(e, "__main_drawgrid");
                return "";
            }

        }
	}
}

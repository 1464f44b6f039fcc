/*
 * Turns the current clock time into Julian-date quantities, fills a 30-day lunar table, formats
 * angles and coordinates as text, and draws filtered lunar features onto the moon form. State
 * lives in shared string fields that are parsed with the culture cul, and an empty string counts
 * as zero. __main_juliandate writes var__main_jd, var__main_t, var__main_ep and var__main_sl, and
 * the calendar builder and the phase stop handler read var__main_jd after calling it. The
 * context-menu handler sets a DataView RowFilter on tblf and then calls __main_filter, which
 * projects each visible row onto a disk and draws it. Each method catches any exception, reports
 * it to ShowError with its own name and returns an empty string.
 */
using System;
using System.Drawing;
using Telnorel.EnhancedControls;

namespace Telnorel
{
    public partial class b4p
    {
        /// <summary>
        /// Builds 30 list rows, one per day, starting var__main_x days from the base day;
        /// var__main_x may be negative or fractional because it is parsed as a double.
        /// </summary>
        string __main_computemooncalendar(string var__main_x)
        {
            string result = "";
            string var_fmt = "";
            string var_start = "";
            try
            {
                // The tick count is floored to a whole day and one day is subtracted, so the
                // Julian date is taken at local midnight of the previous day.
                __main_juliandate((System.DateTime.Now.Ticks - System.DateTime.Now.Ticks % TimeSpan.TicksPerDay - TimeSpan.TicksPerDay).ToString(cul));
                // Zone offset plus var__main_sv, in hours, divided by 24 gives days; for example 9
                // and 0 give 0.375.
                var__main_deltat = (((var__main_zt == "" ? 0 : double.Parse(var__main_zt, cul)) + (var__main_sv == "" ? 0 : double.Parse(var__main_sv, cul))) / 24).ToString(cul);
                // Because the integer part of the Julian date is taken first, the zone shift is
                // applied to a whole-day value, so every row lands at the same local hour.
                var_start = (System.Math.Floor((var__main_jd == "" ? 0 : double.Parse(var__main_jd, cul))) + (var__main_x == "" ? 0 : double.Parse(var__main_x, cul)) - (var__main_deltat == "" ? 0 : double.Parse(var__main_deltat, cul))).ToString(cul);
                __main_lv2.RemoveAllRows();
                var__main_jd = var_start;
                // The loop includes the limit, so the start day plus 29 more days gives 30 rows.
                double var_limit = (var_start == "" ? 0 : double.Parse(var_start, cul)) + 29;
                double var_index = double.Parse(var__main_jd, cul);
                while (var_index <= var_limit)
                {
                    // On the Pocket PC build the UI message queue is pumped on each pass, so the
                    // form stays responsive during the slow per-day computation.
                    if (cPPC == "true")
                    {
                        System.Windows.Forms.Application.DoEvents();
                    }
                    // These two calls run against the current var__main_jd before the row is read,
                    // so the row fields show values for that day.
                    __main_sunlongitude();
                    __main_moonlongitude();
                    (((string[])var__main_data))[0] = __main_jddatetime((((var__main_jd == "" ? 0 : double.Parse(var__main_jd, cul)) + (var__main_deltat == "" ? 0 : double.Parse(var__main_deltat, cul)))).ToString(cul), "0");
                    (((string[])var__main_data))[1] = (var_fmt = "N1".ToLower(cul))[0] == 'd' ? ((int)(var__main_mage == "" ? 0 : double.Parse(var__main_mage, cul))).ToString(var_fmt, cul) : (var__main_mage == "" ? 0 : double.Parse(var__main_mage, cul)).ToString(var_fmt, cul);
                    (((string[])var__main_data))[2] = (var_fmt = "N1".ToLower(cul))[0] == 'd' ? ((int)(var__main_ph_moon == "" ? 0 : double.Parse(var__main_ph_moon, cul))).ToString(var_fmt, cul) : (var__main_ph_moon == "" ? 0 : double.Parse(var__main_ph_moon, cul)).ToString(var_fmt, cul);
                    (((string[])var__main_data))[3] = (var_fmt = "N1".ToLower(cul))[0] == 'd' ? ((int)((var__main_kf == "" ? 0 : double.Parse(var__main_kf, cul)) * 100)).ToString(var_fmt, cul) : ((var__main_kf == "" ? 0 : double.Parse(var__main_kf, cul)) * 100).ToString(var_fmt, cul);
                    (((string[])var__main_data))[4] = (var_fmt = "N1".ToLower(cul))[0] == 'd' ? ((int)(var__main_sd_moon == "" ? 0 : double.Parse(var__main_sd_moon, cul))).ToString(var_fmt, cul) : (var__main_sd_moon == "" ? 0 : double.Parse(var__main_sd_moon, cul)).ToString(var_fmt, cul);
                    // The columns are the local date (jd plus deltat passed back through
                    // __main_jddatetime), then mage, ph_moon, kf times 100 and sd_moon.
                    // "N1".ToLower gives "n1", which does not start with 'd', so the double branch
                    // runs and prints one decimal with cul group separators; for example, a kf of
                    // 0.4567 shows as 45.7.
                    __main_lv2.AddRow((string[])var__main_data);
                    // The next day is read back from var__main_jd rather than var_index, so the
                    // loop advances from the value the field holds after the two longitude calls.
                    var_index = double.Parse(var__main_jd, cul) + 1;
                    var__main_jd = var_index.ToString(cul);
                }
                // Row selection happens only after all 30 rows have been added.
                __main_lv2.SelectRow(1);
                result = "";
            }
            catch (System.Exception e)
            {
                ShowError(e, "__main_computemooncalendar");
                result = "";
            }
            return result;
        }

        /// <summary>
        /// Negative latitudes get an S prefix and all others get N, followed by the absolute value;
        /// for example, -12.5 gives "S 12.5" and 0 gives "N 0".
        /// </summary>
        string __main_modlat(string var__main_lat)
        {
            string result = "";
            try
            {
                if ((var__main_lat == "" ? 0 : double.Parse(var__main_lat, cul)) < 0)
                {
                    result = "S " + System.Math.Abs(var__main_lat == "" ? 0 : double.Parse(var__main_lat, cul)).ToString(cul);
                }
                else
                {
                    result = "N " + System.Math.Abs(var__main_lat == "" ? 0 : double.Parse(var__main_lat, cul)).ToString(cul);
                }
            }
            catch (System.Exception e)
            {
                ShowError(e, "__main_modlat");
                result = "";
            }
            return result;
        }

        /// <summary>
        /// Composes the about text, with its first line chosen by the platform flag cPPC, draws the
        /// first icon and then shows the about form.
        /// </summary>
        string __main_mnuabout_click()
        {
            string var_msg = "";
            try
            {
                if (cPPC == "true")
                {
                    var_msg = "Tsuki for the Pocket PC\r\n";
                }
                else
                {
                    var_msg = "Tsuki for the Desktop\r\n";
                }
                var_msg += "Ver 0.63 beta (provided as-is)\r\n";
                var_msg += "No liability whatsoever assumed.\r\n\r\n";
                var_msg += "Kenji Sample\r\n";
                var_msg += "contact@tsuki-home.example\r\n";
                var_msg += "www.tsuki-home.example/pocket/\r\n\r\n";
                var_msg += "Basic4PPC Ver 6.50\r\n";
                var_msg += ".NET Ver " + __main_hard.NetVersion + "\r\n";
                var_msg += "listview.dll: Luca Sample\r\n\r\n";
                var_msg += "Libration: Wikipedia, MoonUser\r\n";
                var_msg += "Lunar 100: Charles Wood (S&&T)\r\n";
                var_msg += "World map: NASA\r\n";
                var_msg += "Moon map && images: NASA";
                // The icon is decoded from its stored string form and drawn at (20,20), scaled to
                // 52 by 52 pixels.
                __main_frmabout.drawImage(__main_frmabout.graphics, this.Other.GetBitmapFromString(__main_ilicons[0]), 20, 20, 52, 52);
                __main_lababout.Text = var_msg;
                __main_frmabout.show();
                return "";
            }
            catch (System.Exception e)
            {
                ShowError(e, "__main_mnuabout_click");
                return "";
            }
        }

        /// <summary>
        /// Formats signed degrees as ±DD°MM'SS". For -12.5, dt is 12, mt is 0.5 × 59.9999 =
        /// 29.99995 and st is about 59.997, which gives "-12°29'59"".
        /// </summary>
        string __main_degreede(string var__main_x)
        {
            string result = "";
            string var_fmt = "";
            string var_dt = "";
            string var_mt = "";
            string var_st = "";
            try
            {
                var_dt = System.Math.Floor(System.Math.Abs(var__main_x == "" ? 0 : double.Parse(var__main_x, cul))).ToString(cul);
                // A factor of 59.9999 rather than 60 keeps the floored minutes and seconds at 59
                // or below, because any fraction below 1 times this factor stays under 60.
                var_mt = ((System.Math.Abs(var__main_x == "" ? 0 : double.Parse(var__main_x, cul)) - (var_dt == "" ? 0 : double.Parse(var_dt, cul))) * 59.9999).ToString(cul);
                var_st = (((var_mt == "" ? 0 : double.Parse(var_mt, cul)) - System.Math.Floor((var_mt == "" ? 0 : double.Parse(var_mt, cul)))) * 59.9999).ToString(cul);
                // Zero and positive values get "+", so an empty input prints "+00°00'00"".
                if ((var__main_x == "" ? 0 : double.Parse(var__main_x, cul)) >= 0)
                {
                    // "d2" starts with 'd', so each part is cast to int and zero-padded to two
                    // digits; values of 100 or more print three digits.
                    result = "+" + ((var_fmt = "D2".ToLower(cul))[0] == 'd' ? ((int)(var_dt == "" ? 0 : double.Parse(var_dt, cul))).ToString(var_fmt, cul) : (var_dt == "" ? 0 : double.Parse(var_dt, cul)).ToString(var_fmt, cul)) + '°' + ((var_fmt = "D2".ToLower(cul))[0] == 'd' ? ((int)System.Math.Floor(((var_mt == "" ? 0 : double.Parse(var_mt, cul))))).ToString(var_fmt, cul) : (System.Math.Floor(((var_mt == "" ? 0 : double.Parse(var_mt, cul))))).ToString(var_fmt, cul)) + (char)39 + ((var_fmt = "D2".ToLower(cul))[0] == 'd' ? ((int)System.Math.Floor(((var_st == "" ? 0 : double.Parse(var_st, cul))))).ToString(var_fmt, cul) : (System.Math.Floor(((var_st == "" ? 0 : double.Parse(var_st, cul))))).ToString(var_fmt, cul)) + '"';
                }
                else
                {
                    // var_dt was already built from the absolute value, so this step leaves it
                    // unchanged.
                    var_dt = System.Math.Abs(var_dt == "" ? 0 : double.Parse(var_dt, cul)).ToString(cul);
                    result = "-" + ((var_fmt = "D2".ToLower(cul))[0] == 'd' ? ((int)(var_dt == "" ? 0 : double.Parse(var_dt, cul))).ToString(var_fmt, cul) : (var_dt == "" ? 0 : double.Parse(var_dt, cul)).ToString(var_fmt, cul)) + '°' + ((var_fmt = "D2".ToLower(cul))[0] == 'd' ? ((int)System.Math.Floor(((var_mt == "" ? 0 : double.Parse(var_mt, cul))))).ToString(var_fmt, cul) : (System.Math.Floor(((var_mt == "" ? 0 : double.Parse(var_mt, cul))))).ToString(var_fmt, cul)) + (char)39 + ((var_fmt = "D2".ToLower(cul))[0] == 'd' ? ((int)System.Math.Floor(((var_st == "" ? 0 : double.Parse(var_st, cul))))).ToString(var_fmt, cul) : (System.Math.Floor(((var_st == "" ? 0 : double.Parse(var_st, cul))))).ToString(var_fmt, cul)) + '"';
                }
            }
            catch (System.Exception e)
            {
                ShowError(e, "__main_degreede");
                result = "";
            }
            return result;
        }

        /// <summary>
        /// Takes a .NET tick count as text and fills var__main_jd (Julian date), var__main_t
        /// (Julian centuries), var__main_ep (obliquity) and var__main_sl (local sidereal angle).
        /// </summary>
        string __main_juliandate(string var__main_x)
        {
            string result = "";
            string var_d = "";
            string var_j0 = "";
            string var_jd0 = "";
            try
            {
                // Clock hours shifted by the zone offset and var__main_sv, plus minutes and
                // seconds, are multiplied by 15 to turn hours into degrees; for example, 21:30
                // with zone 9 gives 12.5 × 15 = 187.5 before __main_ang.
                var_d = __main_ang((((new System.DateTime((long)(var__main_x == "" ? 0 : double.Parse(var__main_x, cul))).Hour - ((var__main_zt == "" ? 0 : double.Parse(var__main_zt, cul)) + (var__main_sv == "" ? 0 : double.Parse(var__main_sv, cul)))) + (new System.DateTime((long)(var__main_x == "" ? 0 : double.Parse(var__main_x, cul))).Minute / 60.0) + (new System.DateTime((long)(var__main_x == "" ? 0 : double.Parse(var__main_x, cul))).Second / 3600.0)) * 15).ToString(cul));
                // Ticks count days from midnight at the start of year 1, whose Julian date is
                // 1721425.5. The zone hours over 24 then convert local time to UT, so 0 ticks with
                // zone 9 gives 1721425.125.
                var__main_jd = ((var__main_x == "" ? 0 : double.Parse(var__main_x, cul)) / TimeSpan.TicksPerDay + 1721425.5 - (var__main_zt == "" ? 0 : double.Parse(var__main_zt, cul)) / 24).ToString(cul);
                // Centuries of 36525 days measured from JD 2451545, with a small fixed day offset
                // added before the division.
                var__main_t = (((var__main_jd == "" ? 0 : double.Parse(var__main_jd, cul)) - 2451545 + 0.00074074) / 36525).ToString(cul);
                // Gives the Julian date of the preceding 0h UT, which falls on a .5 value; for
                // example, 2451545.3 becomes floor(2451544.8) + 0.5 = 2451544.5.
                var_jd0 = ((System.Math.Floor(((var__main_jd == "" ? 0 : double.Parse(var__main_jd, cul))) - 0.5)) + 0.5).ToString(cul);
                var_j0 = (((var_jd0 == "" ? 0 : double.Parse(var_jd0, cul)) - 2451545) / 36525).ToString(cul);
                // A cubic in var__main_t gives degrees, and dividing by var__main_rad puts the
                // result in the same unit that this file passes to Math.Sin and Math.Cos.
                var__main_ep = ((23.4392911 - 0.0130041 * (var__main_t == "" ? 0 : double.Parse(var__main_t, cul)) - 0.000000163888 * ((var__main_t == "" ? 0 : double.Parse(var__main_t, cul))) * ((var__main_t == "" ? 0 : double.Parse(var__main_t, cul))) + 0.000000503611 * ((var__main_t == "" ? 0 : double.Parse(var__main_t, cul))) * ((var__main_t == "" ? 0 : double.Parse(var__main_t, cul))) * ((var__main_t == "" ? 0 : double.Parse(var__main_t, cul)))) / (var__main_rad == "" ? 0 : double.Parse(var__main_rad, cul))).ToString(cul);
                // The sidereal angle at 0h is computed as a polynomial in j0, the centuries
                // measured at var_jd0 rather than at the full Julian date.
                var__main_sl = (100.46061837 + 36000.770053608 * (var_j0 == "" ? 0 : double.Parse(var_j0, cul)) + 0.000387933 * ((var_j0 == "" ? 0 : double.Parse(var_j0, cul))) * ((var_j0 == "" ? 0 : double.Parse(var_j0, cul))) - (var_j0 == "" ? 0 : double.Parse(var_j0, cul)) * ((var_j0 == "" ? 0 : double.Parse(var_j0, cul))) * ((var_j0 == "" ? 0 : double.Parse(var_j0, cul))) / 38710000).ToString(cul);
                // The elapsed solar-time angle var_d is scaled by 1.00273790935, the ratio of
                // sidereal to solar time, to give sidereal degrees.
                var__main_sl = __main_ang((((var__main_sl == "" ? 0 : double.Parse(var__main_sl, cul)) + (var_d == "" ? 0 : double.Parse(var_d, cul)) * 1.00273790935)).ToString(cul));
                // The value is converted by var__main_rad before var__main_gl is added, so
                // var__main_gl must already be in that converted unit.
                var__main_sl = __main_pai((((var__main_sl == "" ? 0 : double.Parse(var__main_sl, cul)) / (var__main_rad == "" ? 0 : double.Parse(var__main_rad, cul)) + (var__main_gl == "" ? 0 : double.Parse(var__main_gl, cul)))).ToString(cul));
                result = "";
            }
            catch (System.Exception e)
            {
                ShowError(e, "__main_juliandate");
                result = "";
            }
            return result;
        }

        /// <summary>
        /// Draws every row left visible by the table's current RowFilter. var__main_s is the disk
        /// radius in pixels, var__main_l shifts labels left, and every occurrence of var__main_cut
        /// is removed from the names.
        /// </summary>
        string __main_filter(string var__main_s, string var__main_l, string var__main_cut)
        {
            string result = "";
            string var_name = "";
            string var_i = "";
            try
            {
                // The sorted flag and the two point lists are reset on every call, so alx and aly
                // always match the markers of this pass one to one, in view order.
                var__main_sorted = "true";
                __main_alx.Clear();
                __main_aly.Clear();
                // This transColor drawing over the area from (0,0) to (240,270) runs once, before
                // the loop, so it comes before every marker and label of this pass.
                __main_frmmoon.line(__main_frmmoon.foreGraphics, 0, 0, 240, 270, transColor, true, true);
                var_i = "0";
                // DefaultView.Count counts only rows that pass the RowFilter, and GetCell is
                // indexed within that same filtered view.
                double var_limit = __main_tblf.dataTable.DefaultView.Count - 1d;
                double var_index = double.Parse(var_i, cul);
                while (var_index <= var_limit)
                {
                    // Columns 1 and 2 must hold boxed doubles; any other cell type throws on the
                    // cast, and the exception handler then ends the pass with the later rows
                    // undrawn.
                    var__main_xo = (((double)__main_tblf.GetCell(__main_tblf.TableStyles[0].GridColumnStyles[1].MappingName, (int)(var_i == "" ? 0 : double.Parse(var_i, cul)), false)) / (var__main_rad == "" ? 0 : double.Parse(var__main_rad, cul))).ToString(cul);
                    var__main_yo = (((double)__main_tblf.GetCell(__main_tblf.TableStyles[0].GridColumnStyles[2].MappingName, (int)(var_i == "" ? 0 : double.Parse(var_i, cul)), false)) / (var__main_rad == "" ? 0 : double.Parse(var__main_rad, cul))).ToString(cul);
                    // An orthographic projection centred at (120,120); for example, radius 120
                    // with column values 30 and 0 gives x = 120 + 120 × 0.5 × 1 = 180 and y = 120.
                    var__main_xo = ((120 + (var__main_s == "" ? 0 : double.Parse(var__main_s, cul)) * System.Math.Sin((var__main_xo == "" ? 0 : double.Parse(var__main_xo, cul))) * System.Math.Cos((var__main_yo == "" ? 0 : double.Parse(var__main_yo, cul))))).ToString(cul);
                    // The y value is subtracted because screen y grows downward, so positive
                    // column 2 values are drawn above the centre.
                    var__main_yo = ((120 - (var__main_s == "" ? 0 : double.Parse(var__main_s, cul)) * System.Math.Sin((var__main_yo == "" ? 0 : double.Parse(var__main_yo, cul))))).ToString(cul);
                    __main_alx.Add(var__main_xo);
                    __main_aly.Add(var__main_yo);
                    // Coordinates are truncated to int for drawing, while the lists keep the
                    // unrounded strings.
                    __main_frmmoon.circle(__main_frmmoon.foreGraphics, (int)(var__main_xo == "" ? 0 : double.Parse(var__main_xo, cul)), (int)(var__main_yo == "" ? 0 : double.Parse(var__main_yo, cul)), 2, Color.FromArgb(-23040), true);
                    // With cut "Mare", "Mare Imbrium" becomes " Imbrium", keeping the leading
                    // space.
                    if (!LCompareEqual(var__main_cut, ""))
                    {
                        var_name = ((string)__main_tblf.GetCell(__main_tblf.TableStyles[0].GridColumnStyles[0].MappingName, (int)(var_i == "" ? 0 : double.Parse(var_i, cul)), true)).Replace(var__main_cut, "");
                    }
                    else
                    {
                        var_name = (string)__main_tblf.GetCell(__main_tblf.TableStyles[0].GridColumnStyles[0].MappingName, (int)(var_i == "" ? 0 : double.Parse(var_i, cul)), true);
                    }
                    // The label's left edge sits var__main_l pixels left of the marker and 3
                    // pixels below it, drawn at size 8.
                    __main_frmmoon.drawString(__main_frmmoon.foreGraphics, var_name, 8d, (int)((var__main_xo == "" ? 0 : double.Parse(var__main_xo, cul)) - (var__main_l == "" ? 0 : double.Parse(var__main_l, cul))), (int)((var__main_yo == "" ? 0 : double.Parse(var__main_yo, cul)) + 3), 400, 400, Color.FromArgb(-256));
                    var_index = var_index + 1;
                    var_i = var_index.ToString(cul);
                }
                result = "";
            }
            catch (System.Exception e)
            {
                ShowError(e, "__main_filter");
                result = "";
            }
            return result;
        }

        /// <summary>
        /// Compares the Owner value under var__main_regkey with var__main_honyaku. On a match it
        /// disables the register menu; otherwise it starts timerreg.
        /// </summary>
        string __main_registration()
        {
            try
            {
                if (RCompareEqual(this.Other.GetStringFromObject(__main_reg.GetValue(var__main_regkey, "Owner")), var__main_honyaku))
                {
                    __main_mnuregister.Enabled = Convert.ToBoolean("false".ToLower(cul));
                    return "";
                }
                __main_timerreg.Enabled = Convert.ToBoolean("true".ToLower(cul));
                return "";
            }
            catch (System.Exception e)
            {
                ShowError(e, "__main_registration");
                return "";
            }
        }

        /// <summary>
        /// Turns degrees into hours, minutes and seconds of right ascension; for example, 100 gives
        /// hd 6.6667, hh 6, mn 39.99993 and ms about 59.996, so the result is "06h39m59s".
        /// </summary>
        string __main_degreera(string var__main_x)
        {
            string result = "";
            string var_hd = "";
            string var_mn = "";
            string var_fmt = "";
            string var_hh = "";
            string var_ms = "";
            try
            {
                var_hd = ((var__main_x == "" ? 0 : double.Parse(var__main_x, cul)) / 15).ToString(cul);
                var_hh = ((System.Math.Floor(((var_hd == "" ? 0 : double.Parse(var_hd, cul)))))).ToString(cul);
                // The same 59.9999 factor as in __main_degreede keeps minutes and seconds at 59 or
                // below.
                var_mn = (((var_hd == "" ? 0 : double.Parse(var_hd, cul)) - (var_hh == "" ? 0 : double.Parse(var_hh, cul))) * 59.9999).ToString(cul);
                var_ms = (((var_mn == "" ? 0 : double.Parse(var_mn, cul)) - System.Math.Floor((var_mn == "" ? 0 : double.Parse(var_mn, cul)))) * 59.9999).ToString(cul);
                // There is no sign branch, so a negative input floors toward the more negative
                // hour: -22.5 gives hd -1.5, hh -2 and the text "-02h29m59s".
                result = ((var_fmt = "D2".ToLower(cul))[0] == 'd' ? ((int)(var_hh == "" ? 0 : double.Parse(var_hh, cul))).ToString(var_fmt, cul) : (var_hh == "" ? 0 : double.Parse(var_hh, cul)).ToString(var_fmt, cul)) + "h" + ((var_fmt = "D2".ToLower(cul))[0] == 'd' ? ((int)System.Math.Floor(((var_mn == "" ? 0 : double.Parse(var_mn, cul))))).ToString(var_fmt, cul) : (System.Math.Floor(((var_mn == "" ? 0 : double.Parse(var_mn, cul))))).ToString(var_fmt, cul)) + "m" + (((var_fmt = "D2".ToLower(cul))[0] == 'd' ? ((int)System.Math.Floor(((var_ms == "" ? 0 : double.Parse(var_ms, cul))))).ToString(var_fmt, cul) : (System.Math.Floor(((var_ms == "" ? 0 : double.Parse(var_ms, cul))))).ToString(var_fmt, cul)) + "s");
            }
            catch (System.Exception e)
            {
                ShowError(e, "__main_degreera");
                result = "";
            }
            return result;
        }

        /// <summary>
        /// Maps the chosen context-menu entry to a RowFilter on tblf, a label shift var_d and a
        /// name cut var_flt, then redraws the features.
        /// </summary>
        string __main_context1_click()
        {
            string var_d = "";
            string var_flt = "";
            bool var_found = false;
            string var_i = "";
            try
            {
                var_found = false;
                // SelectedIndex is turned into text, so each entry is matched by its string form.
                var_i = __main_context1.SelectedIndex.ToString(cul);
                while (true)
                {
                    if (var_i == "0")
                    {
                        // DataView LIKE treats * as a wildcard, so this keeps names that start
                        // with the literal prefix; other entries add numeric limits on column 3.
                        __main_tblf.dataTable.DefaultView.RowFilter = __main_tblf.TableStyles[0].GridColumnStyles[0].MappingName + " LIKE 'Apollo-*'";
                        var_d = "20";
                        var_found = true;
                    }
                    else if (var_i == "1")
                    {
                        __main_tblf.dataTable.DefaultView.RowFilter = __main_tblf.TableStyles[0].GridColumnStyles[0].MappingName + " LIKE 'Surveyor-*'";
                        var_d = "30";
                        var_found = true;
                    }
                    else if (var_i == "2")
                    {
                        __main_tblf.dataTable.DefaultView.RowFilter = __main_tblf.TableStyles[0].GridColumnStyles[0].MappingName + " LIKE 'Luna-*'";
                        var_d = "15";
                        var_found = true;
                    }
                    else if (var_i == "3")
                    {
                        // Entries that set var_flt remove that word from every label, so the
                        // shared prefix does not repeat beside each marker.
                        __main_tblf.dataTable.DefaultView.RowFilter = __main_tblf.TableStyles[0].GridColumnStyles[0].MappingName + " LIKE 'Mare *' AND " + __main_tblf.TableStyles[0].GridColumnStyles[3].MappingName + " > 400";
                        var_d = "35";
                        var_flt = "Mare";
                        var_found = true;
                    }
                    else if (var_i == "4")
                    {
                        __main_tblf.dataTable.DefaultView.RowFilter = __main_tblf.TableStyles[0].GridColumnStyles[4].MappingName + " LIKE 'Crater' AND " + __main_tblf.TableStyles[0].GridColumnStyles[3].MappingName + " > 106";
                        var_d = "20";
                        var_found = true;
                    }
                    else if (var_i == "5")
                    {
                        __main_tblf.dataTable.DefaultView.RowFilter = __main_tblf.TableStyles[0].GridColumnStyles[0].MappingName + " LIKE 'Montes *' AND " + __main_tblf.TableStyles[0].GridColumnStyles[3].MappingName + " > 100";
                        var_d = "20";
                        var_flt = "Montes";
                        var_found = true;
                    }
                    else if (var_i == "6")
                    {
                        __main_tblf.dataTable.DefaultView.RowFilter = __main_tblf.TableStyles[0].GridColumnStyles[0].MappingName + " LIKE 'Mons *' AND " + __main_tblf.TableStyles[0].GridColumnStyles[3].MappingName + " > 20";
                        var_d = "20";
                        var_flt = "Mons";
                        var_found = true;
                    }
                    else if (var_i == "7")
                    {
                        // Columns 5 and 4 are combined here, so a row must satisfy both
                        // conditions.
                        __main_tblf.dataTable.DefaultView.RowFilter = __main_tblf.TableStyles[0].GridColumnStyles[5].MappingName + " = -1 AND " + __main_tblf.TableStyles[0].GridColumnStyles[4].MappingName + " LIKE 'Crater'";
                        var_d = "30";
                        var_found = true;
                    }
                    else if (var_i == "8")
                    {
                        __main_tblf.dataTable.DefaultView.RowFilter = __main_tblf.TableStyles[0].GridColumnStyles[5].MappingName + " = -1 AND " + __main_tblf.TableStyles[0].GridColumnStyles[0].MappingName + " LIKE 'Mare *'";
                        var_d = "35";
                        var_flt = "Mare";
                        var_found = true;
                    }
                    else if (var_i == "10")
                    {
                        // Entry 10 hands off to the combo-box selection handler and returns at
                        // once, skipping the redraw and the button changes below.
                        __main_cmbf_selectionchanged(__main_cmbf.SelectedIndex.ToString(cul), __main_cmbf.Items[__main_cmbf.SelectedIndex].ToString());
                        return "";
                    }
                    // Any index that is not empty stops the loop after one pass. An unlisted index
                    // such as 9 leaves the previous RowFilter in place, with var_d empty, which
                    // parses as a zero label shift.
                    if (var_found || var_i != "")
                    {
                        break;
                    }
                    var_i = "0";
                }
                // A radius of 120 around centre (120,120) spans 240 pixels, the width that
                // __main_filter draws over.
                __main_filter("120", var_d, var_flt);
                __main_buttphoto.Visible = false;
                __main_buttmeasure.Visible = false;
                __main_imgbuttfilter.Visible = true;
                return "";
            }
            catch (System.Exception e)
            {
                ShowError(e, "__main_context1_click");
                return "";
            }
        }

        /// <summary>
        /// Negative longitudes are labeled E and zero or positive ones W, followed by the absolute
        /// value; for example, -135.5 gives "E 135.5".
        /// </summary>
        string __main_modlon(string var__main_lon)
        {
            string result = "";
            try
            {
                if ((var__main_lon == "" ? 0 : double.Parse(var__main_lon, cul)) < 0)
                {
                    result = "E " + System.Math.Abs(var__main_lon == "" ? 0 : double.Parse(var__main_lon, cul)).ToString(cul);
                }
                else
                {
                    result = "W " + System.Math.Abs(var__main_lon == "" ? 0 : double.Parse(var__main_lon, cul)).ToString(cul);
                }
            }
            catch (System.Exception e)
            {
                ShowError(e, "__main_modlon");
                result = "";
            }
            return result;
        }

        /// <summary>
        /// Switches the feature source to the Lunar 100 table, checks only its menu item among the
        /// three, writes the folder name and disables the filter button.
        /// </summary>
        string __main_mnulunar100_click()
        {
            try
            {
                __main_loadlunar100table();
                __main_mnufeatures.Checked = false;
                __main_mnulunar100.Checked = true;
                __main_mnumyphotos.Checked = false;
                // This runs after __main_loadlunar100table, which sets var__main_imgfolder, so the
                // new folder name is the one drawn at (4,233).
                __main_frmmoon.drawString(__main_frmmoon.foreGraphics, var__main_imgfolder, 8d, 4, 233, 400, 400, Color.FromArgb(-1));
                __main_buttfilter.Enabled = false;
                return "";
            }
            catch (System.Exception e)
            {
                ShowError(e, "__main_mnulunar100_click");
                return "";
            }
        }

        /// <summary>
        /// Reloads tblf from lunar100.csv and refills cmbf with one entry per row, each numbered as
        /// the row index plus 4 followed by the name.
        /// </summary>
        string __main_loadlunar100table()
        {
            string var_i = "";
            string result = "";
            try
            {
                var__main_imgfolder = "Lunar100";
                System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;
                // Clear followed by AcceptChanges empties the table before the CSV is loaded, so
                // rows from the previous source are not kept.
                __main_tblf.dataTable.Clear();
                __main_tblf.dataTable.AcceptChanges();
                // The separator is the single comma character taken from the string.
                __main_tblf.LoadCSV("lunar100.csv", ","[0], false, true);
                __main_cmbf.Items.Clear();
                var_i = "0";
                double var_limit = __main_tblf.dataTable.DefaultView.Count - 1d;
                double var_index = double.Parse(var_i, cul);
                while (var_index <= var_limit)
                {
                    // The first row becomes "4 " followed by its name, the second "5 ", and so on.
                    __main_cmbf.Items.Add((((var_i == "" ? 0 : double.Parse(var_i, cul)) + 4).ToString(cul) + " " + (string)__main_tblf.GetCell(__main_tblf.TableStyles[0].GridColumnStyles[0].MappingName, (int)(var_i == "" ? 0 : double.Parse(var_i, cul)), true)));
                    var_index = var_index + 1;
                    var_i = var_index.ToString(cul);
                }
                // Setting the selection to 0 on a combo box with no items throws, and the
                // exception handler then runs instead of the cursor reset below.
                __main_cmbf.SelectedIndex = 0;
                System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.Default;
                result = "";
            }
            catch (System.Exception e)
            {
                ShowError(e, "__main_loadlunar100table");
                result = "";
            }
            return result;
        }

        /// <summary>
        /// The step is set to 1 before the timer is enabled, so its first tick already sees it.
        /// </summary>
        string __main_buttphplay_click()
        {
            try
            {
                var__main_phasestep = "1";
                __main_timerphase.Enabled = true;
                return "";
            }
            catch (System.Exception e)
            {
                ShowError(e, "__main_buttphplay_click");
                return "";
            }
        }

        /// <summary>
        /// Resets the phase view to the current day: the Julian date is recomputed, snapped to a
        /// day boundary and shown once with a step of 0, and then the timer is stopped.
        /// </summary>
        string __main_buttphstop_click()
        {
            try
            {
                // The Julian date is recomputed from the current tick count, without the day
                // flooring used by the calendar.
                __main_juliandate(System.DateTime.Now.Ticks.ToString(cul));
                var__main_phasestep = "0";
                // floor(jd + 0.5) - 0.5 gives the .5 boundary at or before jd (2451545.7 becomes
                // 2451545.5, 2451545.3 becomes 2451544.5), and then var__main_deltat from the last
                // calendar build is subtracted.
                var__main_jd = ((System.Math.Floor(((var__main_jd == "" ? 0 : double.Parse(var__main_jd, cul)) + 0.5))) - 0.5 - (var__main_deltat == "" ? 0 : double.Parse(var__main_deltat, cul))).ToString(cul);
                // The tick handler is called directly with step 0, so the display is redrawn for
                // that date before the timer is disabled.
                __main_timerphase_tick();
                __main_timerphase.Enabled = false;
                return "";
            }
            catch (System.Exception e)
            {
                ShowError(e, "__main_buttphstop_click");
                return "";
            }
        }
    }
}

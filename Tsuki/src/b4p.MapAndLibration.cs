/*
 * Handles map and libration menu commands, clicks on the moon and mosaic views, startup settings
 * from tsuki.ini, and angle, hour and degree-minute-second arithmetic. All methods share state
 * through fields of the partial class, such as var__main_grid, var__main_mapn, var__main_lib, the
 * var__main_mld table, and the htStreams and htControls registries. Numbers are passed as strings
 * parsed with the culture field cul, and an empty string counts as 0. Every method catches its own
 * exceptions, reports them with ShowError together with the method's name, and returns an empty
 * string.
 */
namespace Telnorel
{
    using System;
    using System.Drawing;
    using System.Windows.Forms;
    using Telnorel.EnhancedControls;
    using System.IO;
    using BinaryFile;
    using System.Text;
    
    
    public partial class b4p
    {
        /// <summary>
        /// Wraps an angle into the range [0, 360) with floor-based modulo, so negative input also
        /// comes out positive. For example, -30 gives -30 - floor(-0.083) * 360 = -30 + 360 = 330,
        /// 725 gives 5, and "" gives 0.
        /// </summary>
        private string __main_ang(string var__main_x)
        {
            try
            {
                return ((var__main_x == "" ? 0d : double.Parse(var__main_x, cul)) - Math.Floor((var__main_x == "" ? 0d : double.Parse(var__main_x, cul)) / 360.0) * 360.0).ToString(cul);
            }
            catch (Exception __e)
            {
                ShowError(__e, "__main_ang");
                return "";
            }
        }
        
        /// <summary>
        /// Switches the view to the user's own photos and marks only that item among the three
        /// map-source menu entries as checked.
        /// </summary>
        private string __main_mnumyphotos_click()
        {
            try
            {
                // The photo table is loaded before the checkmarks change, so if loading throws,
                // the menu state stays as it was.
                __main_loadmyphotostable();
                __main_mnufeatures.Checked = false;
                __main_mnulunar100.Checked = false;
                __main_mnumyphotos.Checked = true;
                // Writes the image folder text onto the moon form's foreground graphics in white,
                // because ARGB -1 is 0xFFFFFFFF.
                __main_frmmoon.drawString(__main_frmmoon.foreGraphics, var__main_imgfolder, 8.0, 4, 233, 400, 400, Color.FromArgb(-1));
                // The filter button is disabled in this mode.
                __main_buttfilter.Enabled = false;
                return "";
            }
            catch (Exception __e)
            {
                ShowError(__e, "__main_mnumyphotos_click");
                return "";
            }
        }
        
        /// <summary>
        /// Loads the 50 libration frames from images\libration.dat, fills the distance table, and
        /// opens the libration form at frame 0.
        /// </summary>
        private string __main_mnulibration_click()
        {
            string var__main_il_libration;
            double var__i_libration;
            try
            {
                // The wait cursor stays up during the 50 sequential image reads.
                Cursor.Current = Cursors.WaitCursor;
                // The list is cleared first so that opening the form again does not stack a second
                // set of 50 frames.
                __main_illib.Clear();
                // The stream is registered under the key "_main_p1". Both the success path and the
                // catch remove that key, so the next call can add it again without a duplicate-key
                // failure.
                htStreams.Add("_main_p1", new CStreamRandom(Path.Combine(b4pdir, "images\\libration.dat"), FileMode.OpenOrCreate, FileAccess.ReadWrite));
                // Any earlier __main_bin entry is removed before the new reader is added under the
                // same name.
                htControls.Remove("__main_bin");
                __main_bin = new BinaryFile(((CStreamRandom)(htStreams["_main_p1"])), true);
                htControls.Add("__main_bin", __main_bin);
                // The reverse name lookup gets an entry only once per reader object.
                if ((!CEnhancedObject.htShemotAzamim.Contains(__main_bin)))
                {
                    CEnhancedObject.htShemotAzamim.Add(__main_bin, "__main_bin");
                }
                var__main_il_libration = "0";
                double var__i_libration_VarEndValue = 49.0;
                // Reads frames 0 through 49 in file order, one RetrieveImage call per frame. Frame
                // i therefore ends up at index i of __main_illib, the same index that
                // var__main_lib and var__main_mld use.
                for (var__i_libration = double.Parse(var__main_il_libration, cul); (var__i_libration <= var__i_libration_VarEndValue); var__i_libration = (var__i_libration + 1))
                {
                    __main_illib.Add(Other.GetBitmapFromString(__main_bin.RetrieveImage()));
                    var__main_il_libration = (var__i_libration + 1).ToString(cul);
                }
                // The file is closed as soon as all frames are in memory, so it is not held open
                // while the form is showing.
                if (htStreams.Contains("_main_p1"))
                {
                    ((CStreamRandom)(htStreams["_main_p1"])).Close();
                    htStreams.Remove("_main_p1");
                    GC.Collect();
                }
                __main_moonlibdist();
                // SelectedIndex is -1 when nothing is selected. In that case the third entry,
                // index 2, becomes the default.
                if (__main_cmblib.SelectedIndex < 0.0)
                {
                    __main_cmblib.SelectedIndex = 2;
                }
                __main_frmlibration.show();
                // Resets the frame counter that __main_timerlib_tick advances. The first scene
                // drawn is therefore frame 0.
                var__main_lib = "0";
                __main_showlibrationscene();
                Cursor.Current = Cursors.Default;
                return "";
            }
            catch (Exception __e)
            {
                // On failure the stream is closed and unregistered, so a later click can open the
                // file again. Frames already read stay in __main_illib.
                if (htStreams.Contains("_main_p1"))
                {
                    ((CStreamRandom)(htStreams["_main_p1"])).Close();
                    htStreams.Remove("_main_p1");
                }
                ShowError(__e, "__main_mnulibration_click");
                return "";
            }
        }
        
        /// <summary>
        /// Handles a click on the moon image in one of three ways: a grid cell opens a mosaic tile,
        /// a nearby listed feature shows its details, and anything else enlarges the clicked area.
        /// </summary>
        private string __main_frmmoon_mousedown(string var__main_x, string var__main_y)
        {
            string var__main_xx = "";
            string var__main_yy = "";
            string var__main_details = "";
            string var__i = "";
            try
            {
                // Clicks below y = 245 fall outside the image area and are ignored.
                if (((var__main_y == "" ? 0d : double.Parse(var__main_y, cul)) > 245.0))
                {
                    return "";
                }
                // In grid mode, x is sorted into columns "1" to "6" of 40-pixel bands, and y into
                // rows "a" to "h" of 30-pixel bands. Each test is strict, so a click exactly on a
                // band edge such as x = 41 matches none of the bands.
                if ((var__main_grid.ToLower(cul) == "true"))
                {
                    if (((var__main_x == "" ? 0d : double.Parse(var__main_x, cul)) > 0.0))
                    {
                        if (((var__main_x == "" ? 0d : double.Parse(var__main_x, cul)) < 41.0))
                        {
                            var__main_xx = "1";
                        }
                    }
                    if (((var__main_x == "" ? 0d : double.Parse(var__main_x, cul)) > 41.0))
                    {
                        if (((var__main_x == "" ? 0d : double.Parse(var__main_x, cul)) < 81.0))
                        {
                            var__main_xx = "2";
                        }
                    }
                    if (((var__main_x == "" ? 0d : double.Parse(var__main_x, cul)) > 81.0))
                    {
                        if (((var__main_x == "" ? 0d : double.Parse(var__main_x, cul)) < 121.0))
                        {
                            var__main_xx = "3";
                        }
                    }
                    if (((var__main_x == "" ? 0d : double.Parse(var__main_x, cul)) > 121.0))
                    {
                        if (((var__main_x == "" ? 0d : double.Parse(var__main_x, cul)) < 161.0))
                        {
                            var__main_xx = "4";
                        }
                    }
                    if (((var__main_x == "" ? 0d : double.Parse(var__main_x, cul)) > 161.0))
                    {
                        if (((var__main_x == "" ? 0d : double.Parse(var__main_x, cul)) < 201.0))
                        {
                            var__main_xx = "5";
                        }
                    }
                    if (((var__main_x == "" ? 0d : double.Parse(var__main_x, cul)) > 201.0))
                    {
                        if (((var__main_x == "" ? 0d : double.Parse(var__main_x, cul)) < 241.0))
                        {
                            var__main_xx = "6";
                        }
                    }
                    if (((var__main_y == "" ? 0d : double.Parse(var__main_y, cul)) > 0.0))
                    {
                        if (((var__main_y == "" ? 0d : double.Parse(var__main_y, cul)) < 31.0))
                        {
                            var__main_yy = "a";
                        }
                    }
                    if (((var__main_y == "" ? 0d : double.Parse(var__main_y, cul)) > 31.0))
                    {
                        if (((var__main_y == "" ? 0d : double.Parse(var__main_y, cul)) < 61.0))
                        {
                            var__main_yy = "b";
                        }
                    }
                    if (((var__main_y == "" ? 0d : double.Parse(var__main_y, cul)) > 61.0))
                    {
                        if (((var__main_y == "" ? 0d : double.Parse(var__main_y, cul)) < 91.0))
                        {
                            var__main_yy = "c";
                        }
                    }
                    if (((var__main_y == "" ? 0d : double.Parse(var__main_y, cul)) > 91.0))
                    {
                        if (((var__main_y == "" ? 0d : double.Parse(var__main_y, cul)) < 121.0))
                        {
                            var__main_yy = "d";
                        }
                    }
                    if (((var__main_y == "" ? 0d : double.Parse(var__main_y, cul)) > 121.0))
                    {
                        if (((var__main_y == "" ? 0d : double.Parse(var__main_y, cul)) < 151.0))
                        {
                            var__main_yy = "e";
                        }
                    }
                    if (((var__main_y == "" ? 0d : double.Parse(var__main_y, cul)) > 151.0))
                    {
                        if (((var__main_y == "" ? 0d : double.Parse(var__main_y, cul)) < 181.0))
                        {
                            var__main_yy = "f";
                        }
                    }
                    if (((var__main_y == "" ? 0d : double.Parse(var__main_y, cul)) > 181.0))
                    {
                        if (((var__main_y == "" ? 0d : double.Parse(var__main_y, cul)) < 211.0))
                        {
                            var__main_yy = "g";
                        }
                    }
                    if (((var__main_y == "" ? 0d : double.Parse(var__main_y, cul)) > 211.0))
                    {
                        if (((var__main_y == "" ? 0d : double.Parse(var__main_y, cul)) < 241.0))
                        {
                            var__main_yy = "h";
                        }
                    }
                    // The four corner cells a1, a6, h1 and h6 do nothing when clicked.
                    if (LCompareEqual(var__main_yy, "a"))
                    {
                        if (LCompareEqual(var__main_xx, "1"))
                        {
                            return "";
                        }
                    }
                    if (LCompareEqual(var__main_yy, "a"))
                    {
                        if (LCompareEqual(var__main_xx, "6"))
                        {
                            return "";
                        }
                    }
                    if (LCompareEqual(var__main_yy, "h"))
                    {
                        if (LCompareEqual(var__main_xx, "1"))
                        {
                            return "";
                        }
                    }
                    if (LCompareEqual(var__main_yy, "h"))
                    {
                        if (LCompareEqual(var__main_xx, "6"))
                        {
                            return "";
                        }
                    }
                    // The mosaic form is shown before the FormLib wrapper is built, and the
                    // wrapper is created from the registered FrmMosaic form.
                    __main_frmmosaic.show();
                    htControls.Remove("__main_flib");
                    __main_flib = new FormLib.FormLib(((System.Windows.Forms.Form)(CEnhancedObject.GetControlStringOrRef("main", "FrmMosaic"))), this);
                    htControls.Add("__main_flib", __main_flib);
                    if ((!CEnhancedObject.htShemotAzamim.Contains(__main_flib)))
                    {
                        CEnhancedObject.htShemotAzamim.Add(__main_flib, "__main_flib");
                    }
                    // cPPC must read "true" or "false" in any case, otherwise bool.Parse throws
                    // and the catch reports the error.
                    __main_flib.FullScreen(bool.Parse(cPPC.ToLower(cul)), bool.Parse(cPPC.ToLower(cul)));
                    // The tile name is row letter plus column digit. For example, a click at (50,
                    // 100) gives column "2" and row "d", which loads mosaic\d2.jpg and labels it
                    // "Section D2".
                    __main_frmmosaic.MyBitmap = Other.GetBitmapFromString("mosaic\\" + var__main_yy + var__main_xx + ".jpg");
                    __main_frmmosaic.drawString(__main_frmmosaic.graphics, ("Section " + var__main_yy.ToUpper(cul) + var__main_xx.ToUpper(cul)), 9.0, 5, 5, 400, 400, Color.FromArgb(-1));
                    return "";
                }
                // Not in grid mode: scans the parallel coordinate lists __main_alx and __main_aly
                // for the first feature whose point lies strictly within 5 pixels of the click on
                // both axes. With empty lists the end value is -1, so the loop does not run.
                var__i = "0";
                double var__i_VarEndValue = (__main_alx.Count - 1.0);
                // The increment step also writes the index back into var__i, so var__i always
                // holds the current row number as text when it is passed to __main_showcloseup.
                for (double var__i_Value = double.Parse(var__i, cul); (var__i_Value <= var__i_VarEndValue); var__i = (var__i_Value = (var__i_Value + 1.0)).ToString(cul))
                {
                    if ((double.Parse(__main_alx[((int)(var__i_Value))].ToString(), cul) > ((var__main_x == "" ? 0d : double.Parse(var__main_x, cul)) - 5.0)))
                    {
                        if ((double.Parse(__main_alx[((int)(var__i_Value))].ToString(), cul) < ((var__main_x == "" ? 0d : double.Parse(var__main_x, cul)) + 5.0)))
                        {
                            if ((double.Parse(__main_aly[((int)(var__i_Value))].ToString(), cul) > ((var__main_y == "" ? 0d : double.Parse(var__main_y, cul)) - 5.0)))
                            {
                                if ((double.Parse(__main_aly[((int)(var__i_Value))].ToString(), cul) < ((var__main_y == "" ? 0d : double.Parse(var__main_y, cul)) + 5.0)))
                                {
                                    // The text is assembled from table columns 0, 4 and 3,
                                    // followed by column 1 converted by __main_modlon and column 2
                                    // converted by __main_modlat. Each line ends with CRLF except
                                    // the last.
                                    var__main_details = (((string)(__main_tblf.GetCell(__main_tblf.TableStyles[0].GridColumnStyles[0].MappingName, ((int)(var__i_Value)), true))) + "\r\n");
                                    var__main_details = (var__main_details + (((string)(__main_tblf.GetCell(__main_tblf.TableStyles[0].GridColumnStyles[4].MappingName, ((int)(var__i_Value)), true))) + "\r\n"));
                                    var__main_details = (var__main_details + ("Size: " + (((string)(__main_tblf.GetCell(__main_tblf.TableStyles[0].GridColumnStyles[3].MappingName, ((int)(var__i_Value)), true))) + " km\r\n")));
                                    var__main_details = (var__main_details + ("Longitude: " + (__main_modlon(((string)(__main_tblf.GetCell(__main_tblf.TableStyles[0].GridColumnStyles[1].MappingName, ((int)(var__i_Value)), true)))) + ('\u00B0'.ToString(cul) + "\r\n"))));
                                    var__main_details = (var__main_details + ("Latitude: " + (__main_modlat(((string)(__main_tblf.GetCell(__main_tblf.TableStyles[0].GridColumnStyles[2].MappingName, ((int)(var__i_Value)), true)))) + '\u00B0'.ToString(cul))));
                                    // If features/ contains a JPEG named after column 0 of the
                                    // row, the close-up is shown. Otherwise the collected text
                                    // appears in a message box.
                                    if ((File.Exists(Path.Combine(b4pdir, ("features/" + (((string)(__main_tblf.GetCell(__main_tblf.TableStyles[0].GridColumnStyles[0].MappingName, ((int)(var__i_Value)), true))) + ".jpg")))).ToString(cul).ToLower(cul).ToLower(cul) == "true"))
                                    {
                                        __main_showcloseup(("features/" + (((string)(__main_tblf.GetCell(__main_tblf.TableStyles[0].GridColumnStyles[0].MappingName, ((int)(var__i_Value)), true))) + ".jpg")), var__i);
                                    }
                                    else
                                    {
                                        MessageBox.Show(var__main_details, " Feature Details", MessageBoxButtons.OK, MessageBoxIcon.None, MessageBoxDefaultButton.Button1);
                                    }
                                    return "";
                                }
                            }
                        }
                    }
                }
                // A click that hit no feature enlarges the area around the point, overlays
                // crosshairs, and shows the enlarged view.
                Cursor.Current = Cursors.WaitCursor;
                __main_enlarge(var__main_x, var__main_y);
                __main_drawcrosshairs();
                __main_frmenlarge.show();
                Cursor.Current = Cursors.Default;
                return "";
            }
            catch (Exception __e)
            {
                ShowError(__e, "__main_frmmoon_mousedown");
                return "";
            }
        }
        
        /// <summary>
        /// Downloads an image from a fixed remote address into em.gif through __main_downloadfile,
        /// with a window title and a credit line.
        /// </summary>
        private string __main_mnuem_click()
        {
            string var__main_url;
            try
            {
                var__main_url = "http://www.fourmilab.ch/cgi-bin/uncgi/Earth?img=learth.evif&imgsize=240&dynimg=y&opt=-m&date=0";
                __main_downloadfile("em.gif", var__main_url, " Earth from The Moon", "Courtesy www.fourmilab.ch");
                return "";
            }
            catch (Exception __e)
            {
                ShowError(__e, "__main_mnuem_click");
                return "";
            }
        }
        
        /// <summary>
        /// Converts x to hours as x * var__main_rad / 15, splits off whole hours and minutes, and
        /// returns only the seconds part formatted with N2 plus "s". For example, a product of
        /// 1.2625 hours gives minutes 15.75 and seconds 45, returned as "45.00s".
        /// </summary>
        private string __main_degreetimehhmm(string var__main_x)
        {
            string var__main_hours;
            string var__main_m;
            string var__main_h;
            string var__main_s;
            string var__main_fmt;
            try
            {
                var__main_hours = ((var__main_x == "" ? 0d : double.Parse(var__main_x, cul)) * (var__main_rad == "" ? 0d : double.Parse(var__main_rad, cul)) / 15).ToString(cul);
                var__main_h = Math.Floor((var__main_hours == "" ? 0d : double.Parse(var__main_hours, cul))).ToString(cul);
                var__main_m = (((var__main_hours == "" ? 0d : double.Parse(var__main_hours, cul)) - (var__main_h == "" ? 0d : double.Parse(var__main_h, cul))) * 60.0).ToString(cul);
                var__main_s = (((var__main_m == "" ? 0d : double.Parse(var__main_m, cul)) - Math.Floor((var__main_m == "" ? 0d : double.Parse(var__main_m, cul)))) * 60.0).ToString(cul);
                // "n2" does not start with 'd', so the first branch below formats the seconds as a
                // double with two decimals.
                var__main_fmt = "N2".ToLower(cul);
                return (((var__main_fmt[0] != 'd') ? (var__main_s == "" ? 0d : double.Parse(var__main_s, cul)).ToString(var__main_fmt, cul) : ((int)(var__main_s == "" ? 0d : double.Parse(var__main_s, cul))).ToString(var__main_fmt, cul)) + "s");
            }
            catch (Exception __e)
            {
                ShowError(__e, "__main_degreetimehhmm");
                return "";
            }
        }
        
        /// <summary>
        /// Any click on the mosaic closes it.
        /// </summary>
        private string __main_frmmosaic_mousedown(string var__main_x, string var__main_y)
        {
            try
            {
                __main_frmmosaic.close();
                return "";
            }
            catch (Exception __e)
            {
                ShowError(__e, "__main_frmmosaic_mousedown");
                return "";
            }
        }
        
        /// <summary>
        /// Restores the saved location and options from tsuki.ini in b4pdir and then switches to
        /// the chart or photo maps. If the file is missing, only the time zone field is filled.
        /// </summary>
        private string __main_loadinifile()
        {
            string var__main_content;
            try
            {
                if ((File.Exists(Path.Combine(b4pdir, "tsuki.ini")).ToString(cul).ToLower(cul) == "true"))
                {
                    // The reader is registered under "_main_c1", read in full as UTF-8, and
                    // unregistered straight away.
                    htStreams.Add("_main_c1", new CStreamReader(Path.Combine(b4pdir, "tsuki.ini"), Encoding.UTF8));
                    var__main_content = ((StreamReader)(htStreams["_main_c1"])).ReadToEnd();
                    if (htStreams.Contains("_main_c1"))
                    {
                        ((CStreamReader)(htStreams["_main_c1"])).Close();
                        htStreams.Remove("_main_c1");
                        GC.Collect();
                    }
                    // Line breaks are deleted rather than treated as separators, so values on
                    // separate lines run together unless a comma ends each line.
                    var__main_content = var__main_content.Replace("\r\n", "");
                    // The file must hold at least 13 comma-separated fields. Field 11 is not read
                    // here.
                    var__main_loc = var__main_content.Split(",".ToCharArray());
                    // Empty fields count as 0, and casting to int truncates, so "12.7" becomes 12.
                    // A NumericUpDown throws if the value falls outside its Minimum and Maximum.
                    // An exception after some controls are set leaves those controls changed.
                    __main_cmbgmew.SelectedIndex = ((int)((((string[])(var__main_loc))[0] == null) ? 0d : double.Parse(((((string[])(var__main_loc))[0] == "") ? "0" : ((string[])(var__main_loc))[0]), cul)));
                    __main_numlondeg.Value = ((int)((((string[])(var__main_loc))[1] == null) ? 0d : double.Parse(((((string[])(var__main_loc))[1] == "") ? "0" : ((string[])(var__main_loc))[1]), cul)));
                    __main_numlonmin.Value = ((int)((((string[])(var__main_loc))[2] == null) ? 0d : double.Parse(((((string[])(var__main_loc))[2] == "") ? "0" : ((string[])(var__main_loc))[2]), cul)));
                    __main_numlonsec.Value = ((int)((((string[])(var__main_loc))[3] == null) ? 0d : double.Parse(((((string[])(var__main_loc))[3] == "") ? "0" : ((string[])(var__main_loc))[3]), cul)));
                    __main_cmbgmns.SelectedIndex = ((int)((((string[])(var__main_loc))[4] == null) ? 0d : double.Parse(((((string[])(var__main_loc))[4] == "") ? "0" : ((string[])(var__main_loc))[4]), cul)));
                    __main_numlatdeg.Value = ((int)((((string[])(var__main_loc))[5] == null) ? 0d : double.Parse(((((string[])(var__main_loc))[5] == "") ? "0" : ((string[])(var__main_loc))[5]), cul)));
                    __main_numlatmin.Value = ((int)((((string[])(var__main_loc))[6] == null) ? 0d : double.Parse(((((string[])(var__main_loc))[6] == "") ? "0" : ((string[])(var__main_loc))[6]), cul)));
                    __main_numlatsec.Value = ((int)((((string[])(var__main_loc))[7] == null) ? 0d : double.Parse(((((string[])(var__main_loc))[7] == "") ? "0" : ((string[])(var__main_loc))[7]), cul)));
                    __main_txtzt.Text = (((string[])(var__main_loc))[8] ?? "");
                    __main_numsv.Value = ((int)((((string[])(var__main_loc))[9] == null) ? 0d : double.Parse(((((string[])(var__main_loc))[9] == "") ? "0" : ((string[])(var__main_loc))[9]), cul)));
                    // Field 10 must read "true" or "false" in any case, otherwise bool.Parse
                    // throws.
                    __main_chksplash.Checked = bool.Parse((((string[])(var__main_loc))[10] ?? "").ToLower(cul));
                    var__main_mapn = (((string[])(var__main_loc))[12] ?? "");
                }
                else
                {
                    __main_txtzt.Text = __main_gettimezone();
                }
                // Map set "0" selects the chart maps. Any other value, including a value left over
                // when no ini file was read, selects the photo maps.
                if (LCompareEqual(var__main_mapn, "0"))
                {
                    __main_mnumapschart_click();
                }
                else
                {
                    __main_mnumapsphoto_click();
                }
                return "";
            }
            catch (Exception __e)
            {
                ShowError(__e, "__main_loadinifile");
                return "";
            }
        }
        
        /// <summary>
        /// Returns the local UTC offset with ':' replaced by '.', for example "+02:00" becomes
        /// "+02.00", and also stores it in var__main_zt.
        /// </summary>
        private string __main_gettimezone()
        {
            try
            {
                // The shared timeFormat field is set to "zzz" only for this call and then set back
                // to "HH:mm:ss", so later time formatting with timeFormat still gets hours,
                // minutes and seconds.
                timeFormat = "zzz".Replace("M", "m").Replace("S", "s").Replace("T", "t");
                // A DateTime built from ticks has an unspecified kind, so "zzz" formats the local
                // zone's offset.
                var__main_zt = new DateTime(System.DateTime.Now.Ticks).ToString(timeFormat, cul).Replace(":", ".");
                timeFormat = "HH:mm:ss".Replace("M", "m").Replace("S", "s").Replace("T", "t");
                return var__main_zt;
            }
            catch (Exception __e)
            {
                ShowError(__e, "__main_gettimezone");
                return "";
            }
        }
        
        /// <summary>
        /// Computes the current ephemeris in geocentric mode, with topo set to "0". The geocentric
        /// menu item is disabled and the topocentric one enabled, so only the other mode can be
        /// picked next.
        /// </summary>
        private string __main_mnugeocenephem_click()
        {
            try
            {
                var__main_topo = "0";
                __main_moonephem(System.DateTime.Now.Ticks.ToString(cul), var__main_topo);
                __main_mnugeocenephem.Enabled = false;
                __main_mnutopocenephem.Enabled = true;
                return "";
            }
            catch (Exception __e)
            {
                ShowError(__e, "__main_mnugeocenephem_click");
                return "";
            }
        }
        
        /// <summary>
        /// Sets the shared step to -1 and runs the phase tick handler once by hand to step back.
        /// </summary>
        private string __main_buttphprev_click()
        {
            try
            {
                var__main_phasestep = (-1.0).ToString(cul);
                __main_timerphase_tick();
                return "";
            }
            catch (Exception __e)
            {
                ShowError(__e, "__main_buttphprev_click");
                return "";
            }
        }
        
        /// <summary>
        /// Same as the previous-phase button, but with a step of +1.
        /// </summary>
        private string __main_buttphnext_click()
        {
            try
            {
                var__main_phasestep = "1";
                __main_timerphase_tick();
                return "";
            }
            catch (Exception __e)
            {
                ShowError(__e, "__main_buttphnext_click");
                return "";
            }
        }
        
        /// <summary>
        /// Fills the 50 slots of var__main_mld with fixed text values, one for each libration frame
        /// index 0 to 49. The array must already have at least 50 elements.
        /// </summary>
        private string __main_moonlibdist()
        {
            try
            {
                ((string[])(var__main_mld))[0] = "406,223";
                ((string[])(var__main_mld))[1] = "406,103";
                ((string[])(var__main_mld))[2] = "405,576";
                ((string[])(var__main_mld))[3] = "405,202";
                ((string[])(var__main_mld))[4] = "404,457";
                ((string[])(var__main_mld))[5] = "403,536";
                ((string[])(var__main_mld))[6] = "402,453";
                ((string[])(var__main_mld))[7] = "401,217";
                ((string[])(var__main_mld))[8] = "399,836";
                ((string[])(var__main_mld))[9] = "398,314";
                ((string[])(var__main_mld))[10] = "396,655";
                ((string[])(var__main_mld))[11] = "394,861";
                ((string[])(var__main_mld))[12] = "392,935";
                ((string[])(var__main_mld))[13] = "390,880";
                ((string[])(var__main_mld))[14] = "388,701";
                ((string[])(var__main_mld))[15] = "386,406";
                ((string[])(var__main_mld))[16] = "384,009";
                ((string[])(var__main_mld))[17] = "381,528";
                ((string[])(var__main_mld))[18] = "378,989";
                ((string[])(var__main_mld))[19] = "376,422";
                ((string[])(var__main_mld))[20] = "373,869";
                ((string[])(var__main_mld))[21] = "371,376";
                ((string[])(var__main_mld))[22] = "368,997";
                ((string[])(var__main_mld))[23] = "366,790";
                ((string[])(var__main_mld))[24] = "364,818";
                ((string[])(var__main_mld))[25] = "363,143";
                ((string[])(var__main_mld))[26] = "361,825";
                ((string[])(var__main_mld))[27] = "360,889";
                ((string[])(var__main_mld))[28] = "360,459";
                ((string[])(var__main_mld))[29] = "360,488";
                ((string[])(var__main_mld))[30] = "361,018";
                ((string[])(var__main_mld))[31] = "362,049";
                ((string[])(var__main_mld))[32] = "363,563";
                ((string[])(var__main_mld))[33] = "365,528";
                ((string[])(var__main_mld))[34] = "367,894";
                ((string[])(var__main_mld))[35] = "370,597";
                ((string[])(var__main_mld))[36] = "373,566";
                ((string[])(var__main_mld))[37] = "376,723";
                ((string[])(var__main_mld))[38] = "379,987";
                ((string[])(var__main_mld))[39] = "383,277";
                ((string[])(var__main_mld))[40] = "386,518";
                ((string[])(var__main_mld))[41] = "389,641";
                ((string[])(var__main_mld))[42] = "392,584";
                ((string[])(var__main_mld))[43] = "395,296";
                ((string[])(var__main_mld))[44] = "397,731";
                ((string[])(var__main_mld))[45] = "399,857";
                ((string[])(var__main_mld))[46] = "401,647";
                ((string[])(var__main_mld))[47] = "403,086";
                ((string[])(var__main_mld))[48] = "404,165";
                ((string[])(var__main_mld))[49] = "404,885";
                return "";
            }
            catch (Exception __e)
            {
                ShowError(__e, "__main_moonlibdist");
                return "";
            }
        }
        
        /// <summary>
        /// Opens the location form.
        /// </summary>
        private string __main_mnulocation_click()
        {
            try
            {
                __main_frmgmlocation.show();
                return "";
            }
            catch (Exception __e)
            {
                ShowError(__e, "__main_mnulocation_click");
                return "";
            }
        }
        
        /// <summary>
        /// Wraps hours into [0, 24) with floor-based modulo. For example, 25.5 gives 1.5 and -2
        /// gives 22.
        /// </summary>
        private string __main_hrs(string var__main_x)
        {
            try
            {
                return ((var__main_x == "" ? 0d : double.Parse(var__main_x, cul)) - Math.Floor((var__main_x == "" ? 0d : double.Parse(var__main_x, cul)) / 24.0) * 24.0).ToString(cul);
            }
            catch (Exception __e)
            {
                ShowError(__e, "__main_hrs");
                return "";
            }
        }
        
        /// <summary>
        /// Draws the current libration frame and then advances the counter 0 to 49, wrapping at 50
        /// to match the 50 loaded frames. Drawing comes before the increment, so after a reset to
        /// "0" frame 0 is shown first.
        /// </summary>
        private string __main_timerlib_tick()
        {
            try
            {
                __main_showlibrationscene();
                var__main_lib = ((var__main_lib == "" ? 0d : double.Parse(var__main_lib, cul)) + 1.0).ToString(cul);
                // The counter is compared as text against "50", so it must count up by whole steps
                // from "0" to hit that value.
                if (LCompareEqual(var__main_lib, "50"))
                {
                    var__main_lib = "0";
                }
                return "";
            }
            catch (Exception __e)
            {
                ShowError(__e, "__main_timerlib_tick");
                return "";
            }
        }
        
        /// <summary>
        /// Toggles var__main_grid between "true" and "false". Turning it on draws the grid overlay.
        /// Turning it off redraws the current map's icon over the grid.
        /// </summary>
        private string __main_mnugrid_click()
        {
            try
            {
                var__main_grid = (!(var__main_grid.ToLower(cul) == "true")).ToString(cul).ToLower(cul);
                if ((var__main_grid.ToLower(cul) == "true"))
                {
                    __main_drawgrid();
                }
                else
                {
                    // The redraw uses var__main_map[mapn, 0] as an index into __main_ilicons. For
                    // example, if mapn is "1" and map[1,0] is "3", icon 3 is drawn at (0, 0).
                    // Empty text counts as 0.
                    __main_frmmoon.drawImage(__main_frmmoon.graphics, Other.GetBitmapFromString(__main_ilicons[((int)((((string[,])(var__main_map))[((int)(var__main_mapn == "" ? 0d : double.Parse(var__main_mapn, cul))), 0] == null) ? 0d : double.Parse(((((string[,])(var__main_map))[((int)(var__main_mapn == "" ? 0d : double.Parse(var__main_mapn, cul))), 0] == "") ? "0" : ((string[,])(var__main_map))[((int)(var__main_mapn == "" ? 0d : double.Parse(var__main_mapn, cul))), 0]), cul)))]), 0, 0);
                }
                return "";
            }
            catch (Exception __e)
            {
                ShowError(__e, "__main_mnugrid_click");
                return "";
            }
        }
        
        /// <summary>
        /// Formats decimal degrees as whole degrees, minutes and seconds, each at least two digits,
        /// with °, ' and ". For example, 12.75 gives "12°45'00\"" and -12.75 gives "-12°45'00\"".
        /// </summary>
        private string __main_gps2degrees(string var__main_x)
        {
            string var__main_result;
            string var__main_dd;
            string var__main_m;
            string var__main_s;
            string var__main_fmt;
            try
            {
                // Minutes and seconds come from the absolute value, so only the degrees carry the
                // sign.
                var__main_dd = Math.Floor(Math.Abs((var__main_x == "" ? 0d : double.Parse(var__main_x, cul)))).ToString(cul);
                var__main_m = ((Math.Abs((var__main_x == "" ? 0d : double.Parse(var__main_x, cul))) - (var__main_dd == "" ? 0d : double.Parse(var__main_dd, cul))) * 60.0).ToString(cul);
                var__main_s = (((var__main_m == "" ? 0d : double.Parse(var__main_m, cul)) - Math.Floor((var__main_m == "" ? 0d : double.Parse(var__main_m, cul)))) * 60.0).ToString(cul);
                if (((var__main_x == "" ? 0d : double.Parse(var__main_x, cul)) < 0.0))
                {
                    var__main_dd = (0 - (var__main_dd == "" ? 0d : double.Parse(var__main_dd, cul))).ToString(cul);
                }
                // "d2" starts with 'd', so each part is cast to int and zero-padded to two digits.
                var__main_fmt = "D2".ToLower(cul);
                var__main_result = (((var__main_fmt[0] != 'd') ? (var__main_dd == "" ? 0d : double.Parse(var__main_dd, cul)).ToString(var__main_fmt, cul) : ((int)(var__main_dd == "" ? 0d : double.Parse(var__main_dd, cul))).ToString(var__main_fmt, cul))
                    + '\u00B0'.ToString(cul)
                    + ((var__main_fmt[0] != 'd') ? Math.Floor((var__main_m == "" ? 0d : double.Parse(var__main_m, cul))).ToString(var__main_fmt, cul) : ((int)Math.Floor((var__main_m == "" ? 0d : double.Parse(var__main_m, cul)))).ToString(var__main_fmt, cul))
                    + "\'"
                    + ((var__main_fmt[0] != 'd') ? Math.Floor((var__main_s == "" ? 0d : double.Parse(var__main_s, cul))).ToString(var__main_fmt, cul) : ((int)Math.Floor((var__main_s == "" ? 0d : double.Parse(var__main_s, cul)))).ToString(var__main_fmt, cul))
                    + '\u0022'.ToString(cul));
                return var__main_result;
            }
            catch (Exception __e)
            {
                ShowError(__e, "__main_gps2degrees");
                return "";
            }
        }
    }
}

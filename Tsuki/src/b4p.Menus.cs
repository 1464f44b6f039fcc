/*
 * Event handlers and helpers for a moon-viewing form: they compute lunar longitude, phase and sky
 * position, load photo and feature lists, draw map and phase images, and save settings. Numeric
 * state lives in shared string fields formatted with `cul` and parsed back with `ParseNumber` at
 * each step, so one method's output is another's input. The moon routines read `var__main_jd` and
 * `var__main_l_sun`, so the Julian date and sun position must be set before `__main_moonlongitude`
 * runs. Each method returns an empty string and sends any exception to `ShowError` with its own
 * name.
 */
using System;
using System.IO;
using System.Text;
using System.Windows.Forms;

using Telnorel.EnhancedControls;

namespace Telnorel {
	public partial class b4p {
		
		/// <summary>
		/// Each tick moves the date forward by `var__main_phasestep` and recomputes sun then moon,
		/// in that order, so the moon routine reads the new sun longitude before the animation
		/// redraws.
		/// </summary>
		private string __main_timerphase_tick() {
			try {
				var__main_jd = (ParseNumber(var__main_jd) + ParseNumber(var__main_phasestep)).ToString(cul);
				__main_sunposition();
				__main_moonlongitude();
				__main_animatephases();
				return "";
			} catch(Exception errExc) {
				ShowError(errExc, "__main_timerphase_tick");
				return "";
			}
		}
		private string __main_magnitudemoon() {
			string var__main_ph1 = "";


			try {
				// The angle from `__main_moonlongitude` is folded into 0..180 units; subtracting
				// it from 180 turns a full moon (180) into 0 and a new moon into 180.
				var__main_ph1 = (180 - ParseNumber(var__main_ph_moon)).ToString(cul);
				return (-12.73 + 0.026 * ParseNumber(var__main_ph1) + 0.000000004 * (ParseNumber(var__main_ph1) * new DDouble(4d))).ToString(cul);
			} catch(Exception errExc) {
				ShowError(errExc, "__main_magnitudemoon");
				return "";
			}
		}
		private string __main_loadmyphotostable() {
			string var__main_i = "";
			double var__main_k = 0;
			double var__main_to ;
			try {
				var__main_imgfolder = "MyPhotos";
				
				
				Cursor.Current = Cursors.WaitCursor;
				
				__main_tblf.dataTable.Clear();
				
				__main_tblf.dataTable.AcceptChanges();
				
				__main_tblf.LoadCSV("myphotos.csv", ","[0], true, true);
				
				__main_cmbf.Items.Clear();
				
				var__main_i = "0";
				
				// The last row index is Count - 1, so an empty view gives -1 and the loop below
				// runs no times.
				var__main_to = __main_tblf.dataTable.DefaultView.Count - 1;
				
				// The loop keeps the double `k` and its string copy `i` in step, and `i` is the
				// row index passed to `GetCell`.
				var__main_k = double.Parse(var__main_i, cul);
				while (var__main_k <= var__main_to) {
					// Each combo item is the text of the first grid column of that row, so combo
					// index and table row index match.
					__main_cmbf.Items.Add((string) __main_tblf.GetCell(__main_tblf.TableStyles[0].GridColumnStyles[0].MappingName, (int)(ParseNumber(var__main_i)), true));
					var__main_k++;
					var__main_i = var__main_k.ToString(cul);
				}
				
				__main_cmbf.SelectedIndex = 0;
				
				
				Cursor.Current = Cursors.Default;
				
				return "";
			} catch(Exception errExc) {
				ShowError(errExc, "__main_loadmyphotostable");
				return "";
			}
		}
		private string __main_moonlongitude() {
			string var__main_t = "";
			try {
				// `t` counts centuries of 36525 days from day 2451545, so the periodic terms below
				// are evaluated at the current `var__main_jd`.
				var__main_t = ((ParseNumber(var__main_jd) - 2451545 + 0.00074074) / 36525).ToString(cul);
				var__main_l_moon = (218.3166 + 481267.8811 * ParseNumber(var__main_t) - 0.0015 * ParseNumber(var__main_t) * ParseNumber(var__main_t)).ToString(cul);
				// Each line adds one cosine term; arguments are built in the same units as the
				// base longitude and divided by `var__main_rad` before `Math.Cos`.
				var__main_l_moon = (ParseNumber(var__main_l_moon) + 6.2888 * Math.Cos((477198.868 * ParseNumber(var__main_t) + 44.963) / ParseNumber(var__main_rad))).ToString(cul);
				var__main_l_moon = (ParseNumber(var__main_l_moon) + 1.274 * Math.Cos((413335.35 * ParseNumber(var__main_t) + 10.74) / ParseNumber(var__main_rad))).ToString(cul);
				var__main_l_moon = (ParseNumber(var__main_l_moon) + 0.6583 * Math.Cos((890534.22 * ParseNumber(var__main_t) + 145.7) / ParseNumber(var__main_rad))).ToString(cul);
				var__main_l_moon = (ParseNumber(var__main_l_moon) + 0.2136 * Math.Cos((954397.74 * ParseNumber(var__main_t) + 179.93) / ParseNumber(var__main_rad))).ToString(cul);
				var__main_l_moon = (ParseNumber(var__main_l_moon) + 0.1851 * Math.Cos((35999.05 * ParseNumber(var__main_t) + 87.53) / ParseNumber(var__main_rad))).ToString(cul);
				var__main_l_moon = (ParseNumber(var__main_l_moon) + 0.1144 * Math.Cos((966404 * ParseNumber(var__main_t) + 276.5) / ParseNumber(var__main_rad))).ToString(cul);
				var__main_l_moon = (ParseNumber(var__main_l_moon) + 0.0588 * Math.Cos((63863.5 * ParseNumber(var__main_t) + 124.2) / ParseNumber(var__main_rad))).ToString(cul);
				var__main_l_moon = (ParseNumber(var__main_l_moon) + 0.0571 * Math.Cos((377336.3 * ParseNumber(var__main_t) + 13.2) / ParseNumber(var__main_rad))).ToString(cul);
				// The summed longitude is divided by `var__main_rad` and passed through
				// `__main_pai`, so later steps such as the `Math.Cos(mage)` call work on this
				// converted value.
				var__main_l_moon = __main_pai((ParseNumber(var__main_l_moon) / ParseNumber(var__main_rad)).ToString(cul));
				
				var__main_p_moon = "0.950725";;
				// A second, shorter series starts from a fixed base and uses the same `t`, then is
				// converted the same way; its sine divides `var__main_rad_earth` to give
				// `var__main_r_moon`.
				var__main_p_moon = (ParseNumber(var__main_p_moon) + 0.05182 * Math.Cos((477198.868 * ParseNumber(var__main_t) + 134.963) / ParseNumber(var__main_rad))).ToString(cul);
				var__main_p_moon = (ParseNumber(var__main_p_moon) + 0.00953 * Math.Cos((413335.35 * ParseNumber(var__main_t) + 100.74) / ParseNumber(var__main_rad))).ToString(cul);
				var__main_p_moon = (ParseNumber(var__main_p_moon) + 0.007842 * Math.Cos((890534.22 * ParseNumber(var__main_t) + 235.7) / ParseNumber(var__main_rad))).ToString(cul);
				var__main_p_moon = __main_pai((ParseNumber(var__main_p_moon) / ParseNumber(var__main_rad)).ToString(cul));
				
				var__main_r_moon = (ParseNumber(var__main_rad_earth) / Math.Sin(ParseNumber(var__main_p_moon))).ToString(cul);
				
				// `mage` is the moon-minus-sun longitude, so `var__main_l_sun` must already hold
				// the current sun value.
				var__main_mage = __main_pai((ParseNumber(var__main_l_moon) - ParseNumber(var__main_l_sun)).ToString(cul));
				// The lit fraction `kf` is 0 when `mage` is 0 and 1 when `mage` is pi, e.g. `mage`
				// = pi/2 gives 0.5*(1-0) = 0.5.
				var__main_kf = (0.5 * (1 - Math.Cos(ParseNumber(var__main_mage)))).ToString(cul);
				// `Acos(Cos(mage))` folds any angle into 0..pi before scaling by `var__main_rad`,
				// so the phase angle does not depend on which side of the sun the moon lies.
				var__main_ph_moon = (Math.Acos(Math.Cos(ParseNumber(var__main_mage))) * ParseNumber(var__main_rad)).ToString(cul);
				
				// After this division `mage` is the value `__main_buttphaseicon_click` rounds and
				// reduces modulo 30 to pick one of the 30 phase icons.
				var__main_mage = (ParseNumber(var__main_mage) / 0.21276871038558).ToString(cul);
				var__main_sd_moon = (0.2724993 * ParseNumber(var__main_p_moon) * 60 * ParseNumber(var__main_rad) * 2).ToString(cul);
				return "";
			} catch(Exception errExc) {
				ShowError(errExc, "__main_moonlongitude");
				return "";
			}
		}
		private string __main_mnucalendar_click() {
			try {
				__main_frmmooncalendar.show();
				
				// The calendar is computed only while its list has no rows, so later clicks reuse
				// the existing rows.
				if (__main_lv2.RowCount.ToString(cul) == "0") {
					
					__main_computemooncalendar("0.5");
				}
				return "";
			} catch(Exception errExc) {
				ShowError(errExc, "__main_mnucalendar_click");
				return "";
			}
		}
		private string __main_mnuregister_click() { string functionReturnValue = "";
			string var__main_ans = "";
			try {
				// The registration timer is stopped while the dialog is open and restarted on
				// every path except a correct key.
				__main_timerreg.Enabled = bool.Parse("False");
				
				var__main_ans = __main_input.Show("Please enter your registration key\r\nand press the [OK] button.", "Registration", "", -1, -1);
				
				
				// A match writes the key under "Owner" in the current user's registry hive,
				// disables the menu item and returns without restarting the timer.
				if (var__main_ans == var__main_honyaku) {
					
					__main_reg.RootKey(Registry.Registry.rtCurrentUser);
					
					__main_reg.SetStringValue(var__main_regkey, "Owner", var__main_honyaku);
					
					((int)MessageBox.Show("The software is now registered. Thank you!", " Confirmation", MessageBoxButtons.OK, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1)).ToString(cul);
					
					__main_mnuregister.Enabled = bool.Parse("False");
					return functionReturnValue;
				} else if (var__main_ans != "") {
					((int)MessageBox.Show("Wrong registration key!", " Error", MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1)).ToString(cul);
				}
				
				__main_timerreg.Enabled = bool.Parse("True");
				
				return functionReturnValue;
			} catch(Exception errExc) {
				ShowError(errExc, "__main_mnuregister_click");
				return "";
			}
		}
		/// <summary>
		/// `x/y` with `y` equal to 0 gives an infinite double, so `Atan` returns plus or minus a
		/// quarter turn and neither branch fires; both zero gives NaN.
		/// </summary>
		private string __main_atnq(string var__main_x, string var__main_y) { string var__main_r = "";
			try {
				var__main_r = Math.Atan(ParseNumber(var__main_x) / ParseNumber(var__main_y)).ToString(cul);
				// With `y` negative, `var__main_pi` is added; e.g. x = 1, y = -1 gives `Atan(-1)`
				// = -0.785 plus `var__main_pi`.
				if (ParseNumber(var__main_y) < 0)
					var__main_r = (ParseNumber(var__main_r) + ParseNumber(var__main_pi)).ToString(cul);
				// With `y` positive and `x` negative the raw result is negative, so
				// `var__main_pi2` is added to move it into the positive range.
				if (ParseNumber(var__main_y) > 0)
					if (ParseNumber(var__main_x) < 0)
						var__main_r = (ParseNumber(var__main_r) + ParseNumber(var__main_pi2)).ToString(cul);
				
				return var__main_r;
			} catch(Exception errExc) {
				ShowError(errExc, "__main_atnq");
				return "";
			}
		}
		private string __main_loadfeaturetable() {
			string var__main_i = "";
			double var__main_k = 0;
			double var__main_to ;
			try {
				
				Cursor.Current = Cursors.WaitCursor;
				
				var__main_imgfolder = "Features";
				
				__main_tblf.dataTable.Clear();
				
				__main_tblf.dataTable.AcceptChanges();
				
				__main_tblf.LoadCSV("features.csv", ","[0], false, true);
				
				__main_cmbf.Items.Clear();
				
				var__main_i = "0";
				
				var__main_to = __main_tblf.dataTable.DefaultView.Count - 1;
				
				var__main_k = double.Parse(var__main_i, cul);
				while (var__main_k <= var__main_to) {
					// Each item joins the first and fifth grid columns of the row with " | ".
					__main_cmbf.Items.Add((string) __main_tblf.GetCell(__main_tblf.TableStyles[0].GridColumnStyles[0].MappingName, (int)(ParseNumber(var__main_i)), true) + " | " + (string) __main_tblf.GetCell(__main_tblf.TableStyles[0].GridColumnStyles[4].MappingName, (int)(ParseNumber(var__main_i)), true));
					var__main_k++;
					var__main_i = var__main_k.ToString(cul);
				}
				
				// The initial selection is item 102, so the features file must supply at least 103
				// rows.
				__main_cmbf.SelectedIndex = 102;
				
				
				Cursor.Current = Cursors.Default;
				
				return "";
			} catch(Exception errExc) {
				ShowError(errExc, "__main_loadfeaturetable");
				return "";
			}
		}
		private string __main_frmfactsheet_close() {
			try {
				__main_txtfact.Text = "";
				
				return "";
			} catch(Exception errExc) {
				ShowError(errExc, "__main_frmfactsheet_close");
				return "";
			}
		}
		private string __main_mnuupdateearth_click() {
			try {
				__main_earthview();
				
				return "";
			} catch(Exception errExc) {
				ShowError(errExc, "__main_mnuupdateearth_click");
				return "";
			}
		}
		private string __main_enlarge(string var__main_x, string var__main_y) {
			try {
				// The row chosen by `var__main_mapn` supplies scale (columns 2 and 3), offset (4)
				// and image size (5); e.g. x = 0.5, column 2 = 100, column 4 = 20 gives x1 = -50 +
				// 20 = -30.
				var__main_x1 = (0 - ParseNumber(var__main_x) * ParseNumber(GetMapCell(2)) + ParseNumber(GetMapCell(4))).ToString(cul);
				var__main_y1 = (0 - ParseNumber(var__main_y) * ParseNumber(GetMapCell(3)) + ParseNumber(GetMapCell(4))).ToString(cul);
				// The map bitmap from column 1 is drawn in a square of side column 5 starting at
				// (x1, y1).
				__main_frmenlarge.drawImage(__main_frmenlarge.graphics, this.Other.GetBitmapFromString(GetMapCell(1)), (int) (ParseNumber(var__main_x1)), (int) (ParseNumber(var__main_y1)), (int) (ParseNumber(var__main_x1) + ParseNumber(GetMapCell(5))), (int) (ParseNumber(var__main_y1) + ParseNumber(GetMapCell(5))));
				
				return "";
			} catch(Exception errExc) {
				ShowError(errExc, "__main_enlarge");
				return "";
			}
		}
		private string __main_mnume_click() {
			string var__main_url = "";
			try {
				var__main_url = "http://www.fourmilab.ch/cgi-bin/uncgi/Earth?img=Moon.evif&imgsize=240&dynimg=y&opt=-m&date=0";
				
				__main_downloadfile("me.gif", var__main_url, " The Moon from Earth", "Courtesy www.fourmilab.ch");
				
				return "";
			} catch(Exception errExc) {
				ShowError(errExc, "__main_mnume_click");
				return "";
			}
		}
		private string __main_mnumapschart_click() {
			try {
				__main_mnumapschart.Checked = true;
				__main_mnumapsphoto.Checked = false;
				
				var__main_mapn = "0";
				
				((string[]) var__main_loc)[12] = var__main_mapn;
				var__main_grid = "false";
				
				// Column 0 of the current map row is the index into `__main_ilicons` of the image
				// drawn at the origin.
				__main_frmmoon.drawImage(__main_frmmoon.graphics, this.Other.GetBitmapFromString(__main_ilicons[(int) ParseNumber(GetMapCell(0))]), 0, 0);
				
				return "";
			} catch(Exception errExc) {
				ShowError(errExc, "__main_mnumapschart_click");
				return "";
			}
		}
		private string __main_mnuphases_click() {
			try {
				
				__main_buttphnodata.MyBitmap = this.Other.GetBitmapFromString(__main_ilicons[2]);
				var__main_nodata = "false";
				// Any running animation is stopped before the phases form opens.
				__main_buttphstop_click();
				
				__main_frmmoonphases.show();
				
				return "";
			} catch(Exception errExc) {
				ShowError(errExc, "__main_mnuphases_click");
				return "";
			}
		}
		private string __main_frmmoon_close() {
			try {
				__main_exitprogram();
				
				return "";
			} catch(Exception errExc) {
				ShowError(errExc, "__main_frmmoon_close");
				return "";
			}
		}
		private string __main_mnugmephem_click() {
			try {
				__main_frmmoonephem.show();
				// The geocentric menu item is disabled and "0" passed as the second argument,
				// while `__main_mnutopocenephem_click` passes "1" and swaps which item is enabled.
				__main_mnugeocenephem.Enabled = false;
				
				__main_moonephem(DateTime.Now.Ticks.ToString(cul), "0");
				
				return "";
			} catch(Exception errExc) {
				ShowError(errExc, "__main_mnugmephem_click");
				return "";
			}
		}
		private string __main_buttphpause_click() {
			try {
				__main_timerphase.Enabled = false;
				
				return "";
			} catch(Exception errExc) {
				ShowError(errExc, "__main_buttphpause_click");
				return "";
			}
		}
		private string __main_saveinifile() {
			string var__main_i = "";
			double var__main_k = 0;
			double var__main_to ;

			try {
				// The writer is registered in `htStreams` under "_main_c1" and looked up by that
				// key for every write, then closed and removed at the end.
				htStreams.Add("_main_c1", new CStreamWriter(Path.Combine(b4pdir, "tsuki.ini"), false, Encoding.UTF8));
				var__main_i = "0";
				
				var__main_to = 12;
				
				var__main_k = double.Parse(var__main_i, cul);
				// Slots 0 to 12 of `var__main_loc` give 13 lines, each ending in a comma; a null
				// slot writes just ",".
				while (var__main_k <= var__main_to) {
					((System.IO.StreamWriter) htStreams["_main_c1"]).WriteLine((((string[]) var__main_loc)[(int) ParseNumber(var__main_i)] ?? "") + ",");
					var__main_k++;
					var__main_i = var__main_k.ToString(cul);
				}
				
				var__main_i = "1";
				
				var__main_to = 20;
				
				var__main_k = double.Parse(var__main_i, cul);
				// Twenty more lines of "0," follow, so the file always has 33 lines after a
				// successful run.
				while (var__main_k <= var__main_to) {
					((System.IO.StreamWriter) htStreams["_main_c1"]).WriteLine("0" + ",");
					var__main_k++;
					var__main_i = var__main_k.ToString(cul);
				}
				if (htStreams.Contains("_main_c1"))
				{((IStream) htStreams["_main_c1"]).Close();
				htStreams.Remove("_main_c1");
				GC.Collect();}
				
				return "";
			} catch(Exception errExc) {
				ShowError(errExc, "__main_saveinifile");
				return "";
			}
		}
		private string __main_azimuth(string var__main_r, string var__main_d) {
			string var__main_x = "";
			string var__main_y = "";
			string var__main_ht = "";
			try {
				// `x`, `y` and `ht` come from the angle `var__main_sl` minus `r` together with `d`
				// and `var__main_gb`; results go to `var__main_az` and `var__main_ho`, not the
				// return value.
				var__main_x = (0 - Math.Cos(ParseNumber(var__main_d)) * Math.Sin(ParseNumber(var__main_sl) - ParseNumber(var__main_r))).ToString(cul);
				var__main_y = (Math.Sin(ParseNumber(var__main_d)) * Math.Cos(ParseNumber(var__main_gb)) - Math.Cos(ParseNumber(var__main_d)) * Math.Cos(ParseNumber(var__main_sl) - ParseNumber(var__main_r)) * Math.Sin(ParseNumber(var__main_gb))).ToString(cul);
				var__main_ht = (Math.Sin(ParseNumber(var__main_d)) * Math.Sin(ParseNumber(var__main_gb)) + Math.Cos(ParseNumber(var__main_d)) * Math.Cos(ParseNumber(var__main_sl) - ParseNumber(var__main_r)) * Math.Cos(ParseNumber(var__main_gb))).ToString(cul);
				var__main_az = __main_atnq(var__main_x, var__main_y);
				// The height angle uses `Atan` of `ht` over the horizontal length, so it stays
				// between minus and plus a quarter turn.
				var__main_ho = Math.Atan(ParseNumber(var__main_ht) / Math.Sqrt(ParseNumber(var__main_x) * ParseNumber(var__main_x) + ParseNumber(var__main_y) * ParseNumber(var__main_y))).ToString(cul);
				
				return "";
			} catch(Exception errExc) {
				ShowError(errExc, "__main_azimuth");
				return "";
			}
		}
		private string __main_loadmoonphaseimages() {
			string var__main_i = "";
			double var__main_k = 0;
			double var__main_to ;


			try {
				// The large images file is opened under the key "_main_p1" and wrapped in a fresh
				// `__main_bin`, which replaces the old entry in `htControls` and is added to
				// `CEnhancedObject.htShemotAzamim` if absent.
				htStreams.Add("_main_p1", new CStreamRandom(Path.Combine(b4pdir, "images\\moonslarge.dat"), FileMode.OpenOrCreate, FileAccess.ReadWrite));
				htControls.Remove("__main_bin");
				__main_bin = new BinaryFile.BinaryFile(((System.IO.Stream) htStreams["_main_p1"]), true);
				htControls.Add("__main_bin", __main_bin);;
				if (!CEnhancedObject.htShemotAzamim.Contains(__main_bin)) {
					CEnhancedObject.htShemotAzamim.Add(__main_bin, "__main_bin");
				}
				var__main_i = "0";
				
				var__main_to = 29;
				
				var__main_k = double.Parse(var__main_i, cul);
				// Thirty images (0 to 29) are read in sequence from the stream, one per
				// `RetrieveImage` call, into `__main_ilphase`.
				while (var__main_k <= var__main_to) {
					__main_ilphase.Add(this.Other.GetBitmapFromString(__main_bin.RetrieveImage()));
					var__main_k++;
					var__main_i = var__main_k.ToString(cul);
				}
				// The key must be closed and removed here because the same key is added again for
				// the second file below.
				if (htStreams.Contains("_main_p1"))
				{((IStream) htStreams["_main_p1"]).Close();
				htStreams.Remove("_main_p1");
				GC.Collect();}
				htStreams.Add("_main_p1", new CStreamRandom(Path.Combine(b4pdir, "images\\moons.dat"), FileMode.OpenOrCreate, FileAccess.ReadWrite));
				htControls.Remove("__main_bin");
				__main_bin = new BinaryFile.BinaryFile(((System.IO.Stream) htStreams["_main_p1"]), true);
				htControls.Add("__main_bin", __main_bin);;
				if (!CEnhancedObject.htShemotAzamim.Contains(__main_bin)) {
					CEnhancedObject.htShemotAzamim.Add(__main_bin, "__main_bin");
				}
				var__main_i = "0";
				
				var__main_to = 29;
				
				var__main_k = double.Parse(var__main_i, cul);
				while (var__main_k <= var__main_to) {
					// The small images fill `__main_ilphaseicon` with the same 30 entries,
					// matching the modulo 30 used for the phase icon.
					__main_ilphaseicon.Add(this.Other.GetBitmapFromString(__main_bin.RetrieveImage()));
					var__main_k++;
					var__main_i = var__main_k.ToString(cul);
				}
				if (htStreams.Contains("_main_p1"))
				{((IStream) htStreams["_main_p1"]).Close();
				htStreams.Remove("_main_p1");
				GC.Collect();}
				
				return "";
			} catch(Exception errExc) {
				// On failure the open stream, if any, is closed and its key freed so a later call
				// can add it again.
				if (htStreams.Contains("_main_p1"))
				{((IStream) htStreams["_main_p1"]).Close();
				htStreams.Remove("_main_p1");}
				ShowError(errExc, "__main_loadmoonphaseimages");
				return "";
			}
		}
		private string __main_mnutopocenephem_click() {
			try {
				var__main_topo = "1";
				
				__main_moonephem(DateTime.Now.Ticks.ToString(cul), var__main_topo);
				__main_mnugeocenephem.Enabled = true;
				__main_mnutopocenephem.Enabled = false;
				
				return "";
			} catch(Exception errExc) {
				ShowError(errExc, "__main_mnutopocenephem_click");
				return "";
			}
		}
		private string __main_buttphaseicon_click() {
			try {
				// The flag is toggled first; the test further down checks its negation, so it acts
				// on the value held before this click.
				var__main_phicon = (!(var__main_phicon.ToLower(cul) == "true") ).ToString(cul).ToLower(cul);
				
				__main_juliandate(DateTime.Now.Ticks.ToString(cul));
				
				__main_sunlongitude();
				
				__main_moonlongitude();
				
				// E.g. `mage` 29.6 rounds to 30 and `% 30` wraps it to icon 0, keeping the index
				// inside the 30 icons.
				__main_buttphaseicon.MyBitmap = this.Other.GetBitmapFromString(__main_ilphaseicon[(int) Math.Round(ParseNumber(var__main_mage), 0) % 30]);
				
				// When the flag was "true" before the click the icon shows the rounded `mage`;
				// otherwise the lit fraction as a percent, e.g. `kf` 0.437 shows "44%".
				if ((!(var__main_phicon.ToLower(cul) == "true") ).ToString(cul).ToLower(cul).ToLower(cul) == "true")
					__main_buttphaseicon.Text = Math.Round(ParseNumber(var__main_mage), 0).ToString(cul);
				else
					__main_buttphaseicon.Text = Math.Round(ParseNumber(var__main_kf) * 100, 0).ToString(cul) + "%";
				
				return "";
			} catch(Exception errExc) {
				ShowError(errExc, "__main_buttphaseicon_click");
				return "";
			}
		}
		private string GetMapCell(int column) {
			// The row is `var__main_mapn` parsed as a number; a null cell returns "" so callers
			// that parse it do not get null.
			return ((string[,]) var__main_map)[(int) ParseNumber(var__main_mapn), column] ?? "";
		}
	}
}

/*
 * Startup and event handlers for the main moon form; the startup code builds helper objects, loads
 * icons and settings, and shows the form, and the other methods respond to menu, button and
 * form-close events. Most state is kept as culture-formatted strings in shared fields
 * (var__main_gl, var__main_gb, var__main_lib, var__main_loc and others), and each reader parses
 * them back with double.Parse and cul. Helper objects are registered by name in htControls and in
 * CEnhancedObject.htShemotAzamim, and open files are tracked by key in htStreams. Every handler
 * returns an empty string and passes any exception to ShowError with its own name. Downloads use a
 * retry pattern in which a failed attempt calls the same method again to run its error branch.
 */
namespace Telnorel {
	public partial class b4p {
		/// <summary>
		/// Pausing only disables the timer and leaves var__main_lib alone, so playback resumes from
		/// the current scene; compare the stop handler, which also rewinds.
		/// </summary>
		private string __main_buttlibpause_click() {
			try {
				__main_timerlib.Enabled = false;
				return "";
			}
			catch(System.Exception __exception__) {
				ShowError(__exception__, "__main_buttlibpause_click");
				return "";
			}
		}
		private string __main_app_start() {
			// var__main_i and var__main_k both hold the icon loop counter, one as a string and one
			// as a double, and they are kept equal on each pass.
			string var__main_i=""; double var__main_to; double var__main_k; System.Drawing.Color var__main_color; string result;
			try {
				// Remove before Add: a Hashtable Add throws on a duplicate key, so removing first
				// lets startup run again without failing here; the Contains check below guards
				// htShemotAzamim the same way.
				htControls.Remove((object)"__main_reg");
				__main_reg = new Registry.Registry();
				htControls.Add((object)"__main_reg", (object)__main_reg);
				if(!CEnhancedObject.htShemotAzamim.Contains((object)__main_reg)) {
					CEnhancedObject.htShemotAzamim.Add((object)__main_reg, (object)"__main_reg");
				}
				__main_reg.RootKey(Registry.Registry.rtCurrentUser);
				htControls.Remove((object)"__main_input");
				__main_input = new ControlsExDevice.InputBox();
				htControls.Add((object)"__main_input", (object)__main_input);
				if(!CEnhancedObject.htShemotAzamim.Contains((object)__main_input)) {
					CEnhancedObject.htShemotAzamim.Add((object)__main_input, (object)"__main_input");
				}
				// Registration runs once __main_reg and __main_input exist, because both are
				// created just above.
				__main_registration();
				System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;
				htControls.Remove("__main_hard");
				__main_hard = new System.Hardware();
				htControls.Add("__main_hard", __main_hard);
				if(!CEnhancedObject.htShemotAzamim.Contains(__main_hard)) {
					CEnhancedObject.htShemotAzamim.Add(__main_hard, "__main_hard");
				}
				__main_hard.GCCollect();
				__main_cmbgmew.SelectedIndex = 0;
				__main_cmbgmns.SelectedIndex = 0;
				((string [, ])var__main_map)[0, 0] = "4";
				((string [, ])var__main_map)[0, 1] = b4pdir+""+"\\images\\m0.jpg";
				((string [, ])var__main_map)[0, 2] = "4.3";
				((string [, ])var__main_map)[0, 3] = "4.3";
				((string [, ])var__main_map)[0, 4] = "100";
				((string [, ])var__main_map)[0, 5] = "1070";
				((string [, ])var__main_map)[1, 0] = "5";
				((string [, ])var__main_map)[1, 1] = b4pdir+""+"\\images\\m2.jpg";
				((string [, ])var__main_map)[1, 2] = "4.1667";
				((string [, ])var__main_map)[1, 3] = "4.1667";
				((string [, ])var__main_map)[1, 4] = "120";
				((string [, ])var__main_map)[1, 5] = "1000";
				var__main_mapn = "0";
				// File.Exists gives a bool whose ToString is "False" or "True", so lower-casing it
				// lets the check compare against "false".
				if(System.IO.File.Exists(System.IO.Path.Combine(b4pdir,"images\\libration.dat")).ToString(cul).ToLower(cul)=="false") {
					__main_mnulibration.Enabled = false;
				}
				// If "_main_p1" is still in htStreams from an earlier failed run, Add throws; the
				// catch below closes and removes that key so a later run can proceed.
				htStreams.Add("_main_p1", new CStreamRandom(System.IO.Path.Combine(b4pdir,"images\\icons.dat"), System.IO.FileMode.OpenOrCreate, System.IO.FileAccess.ReadWrite));
				htControls.Remove("__main_bin");
				// BinaryFile reads the images one after another from icons.dat, so each
				// RetrieveImage call returns the next stored image.
				__main_bin = new BinaryFile.BinaryFile((System.IO.Stream)htStreams["_main_p1"], true);
				htControls.Add("__main_bin", __main_bin);
				if(!CEnhancedObject.htShemotAzamim.Contains(__main_bin)) {
					CEnhancedObject.htShemotAzamim.Add(__main_bin, "__main_bin");
				}
				var__main_i = "0";
				// Counting from 0 to 5 inclusive reads six images, so __main_ilicons ends with
				// indexes 0 through 5, which covers the icon indexes 4 and 5 named in the map
				// table.
				var__main_to = 5f;
				var__main_k = double.Parse(var__main_i, cul);
				while(var__main_k <= var__main_to) {
					__main_ilicons.Add(this.Other.GetBitmapFromString(__main_bin.RetrieveImage()));
					var__main_k++;
					var__main_i = var__main_k.ToString(cul);
				}
				// The icon file is closed and dropped from htStreams as soon as the images are
				// loaded, so the "_main_p1" key is free the next time it is used.
				if(htStreams.Contains("_main_p1")) {
					((IStream)htStreams["_main_p1"]).Close();
					htStreams.Remove("_main_p1");
					System.GC.Collect();
				}
				// FromArgb(-16777216) is 0xFF000000, opaque black; it becomes both the transparent
				// colour and the foreground brush colour.
				var__main_color = System.Drawing.Color.FromArgb(-16777216);
				transColor = var__main_color;
				foreBrush.Color = var__main_color;
				__main_frmmoon.ForeLayer = true;
				// The ini file is loaded before the cPPC branch, so cPPC and the location controls
				// reflect saved settings by the time they are read below.
				__main_loadinifile();
				// When cPPC is "true" a notify icon is added and its clicks go to the shared event
				// dispatcher; otherwise a FormLib wraps frmMoon, the font is changed and the
				// system menu is disabled.
				if(cPPC=="true") {
					htControls.Remove("__main_ni");
					__main_ni = new NotifyIconNS.NotifyIcon();
					htControls.Add("__main_ni", __main_ni);
					if(!CEnhancedObject.htShemotAzamim.Contains(__main_ni)) {
						CEnhancedObject.htShemotAzamim.Add(__main_ni, "__main_ni");
					}
					__main_ni.Click+= new System.EventHandler(CEnhancedObject.MetapelEruim);
					__main_ni.Add();
				}
				else {
					htControls.Remove("__main_flb");
					__main_flb = new FormLib.FormLib((System.Windows.Forms.Form)CEnhancedObject.GetControlStringOrRef("main","frmMoon"), this);
					htControls.Add("__main_flb", __main_flb);
					if(!CEnhancedObject.htShemotAzamim.Contains(__main_flb)) {
						CEnhancedObject.htShemotAzamim.Add(__main_flb, "__main_flb");
					}
					__main_changefont();
					__main_mnusystem.Enabled = false;
				}
				__main_frmmoon.show();
				// The location is computed after the ini load and after the form is shown, so the
				// numeric controls already hold the saved coordinates.
				__main_computelocation();
				// The splash image and sound play only when the splash folder exists and the
				// chksplash box is unchecked.
				if(System.IO.Directory.Exists(System.IO.Path.Combine(b4pdir,"splash")).ToString(cul).ToLower(cul).ToLower(cul)=="true") {
					if(__main_chksplash.Checked.ToString(cul).ToLower(cul)=="false") {
						__main_imgsplash.MyBitmap = this.Other.GetBitmapFromString("splash/onesmallstep.jpg");
						__main_imgsplash.Visible = true;
						this.Other.Sound(System.IO.Path.Combine(b4pdir,"splash/stepmoon.wav"));
					}
				}
				// DoEvents lets the form and splash paint before the slower list view, phase image
				// and context setup below.
				System.Windows.Forms.Application.DoEvents();
				__main_definelistviews();
				__main_loadmoonphaseimages();
				__main_generatecontext();
				System.IO.Directory.CreateDirectory(System.IO.Path.Combine(b4pdir,"lunar100"));
				System.IO.Directory.CreateDirectory(System.IO.Path.Combine(b4pdir,"myphotos"));
				// The sample CSV is written only when myphotos.csv is missing: a header line and
				// two example rows, so an existing user file is never overwritten.
				if(System.IO.File.Exists(System.IO.Path.Combine(b4pdir,"myphotos.csv")).ToString(cul).ToLower(cul)=="false") {
					htStreams.Add("_main_c1", new CStreamWriter(System.IO.Path.Combine(b4pdir,"myphotos.csv"), false, System.Text.Encoding.UTF8));
					((System.IO.StreamWriter)htStreams["_main_c1"]).WriteLine("name,lon (W negative),lat (S negative),size (km),comment,photo file name\r\nCrisium Mare,59.0,18.0,540,27/12/2003 Tokyo,crisium1.jpg\r\nPlato Crater,-9.4,51.6,101,16/12/2003 3:15 Tokyo,plato1.jpg");
					if(htStreams.Contains("_main_c1")) {
						((IStream)htStreams["_main_c1"]).Close();
						htStreams.Remove("_main_c1");
						System.GC.Collect();
					}
				}
				// Feature mode is selected at startup through its own click handler, so the
				// feature table is loaded and the menu checks are set as if the user had chosen
				// it.
				__main_mnufeatures_click();
				__main_imgsplash.Visible = false;
				__main_buttphaseicon_click();
				System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.Default;
				// With no tsuki.ini on disk the location form opens, so a first run asks for the
				// observer's position.
				if(System.IO.File.Exists(System.IO.Path.Combine(b4pdir,"tsuki.ini")).ToString(cul).ToLower(cul)=="false") {
					__main_frmgmlocation.show();
				}
				result = "";
			}
			catch(System.Exception __exception__) {
				// Only the icon stream is closed on failure; a failure while writing the CSV
				// leaves "_main_c1" in htStreams.
				if(htStreams.Contains("_main_p1")) {
					((IStream)htStreams["_main_p1"]).Close();
					htStreams.Remove("_main_p1");
				}
				ShowError(__exception__, "__main_app_start");
				result = "";
			}
			return result;
		}
		private string __main_mnums_click() {
			string var__main_url = "";
			try {
				// Fixed request with date=0; the result is saved as ms.gif under b4pdir and shown
				// with the given title and credit.
				var__main_url = "http://www.fourmilab.ch/cgi-bin/uncgi/Earth?img=Moon.evif&imgsize=240&dynimg=y&opt=-s&date=0";
				__main_downloadfile("ms.gif", var__main_url, " The Moon from The Sun", "Courtesy www.fourmilab.ch");
				return "";
			}
			catch(System.Exception __exception__) {
				ShowError(__exception__, "__main_mnums_click");
				return "";
			}
		}
		private string __main_frmcloseup_close() {
			try {
				__main_hard.GCCollect();
				return "";
			}
			catch(System.Exception __exception__) {
				ShowError(__exception__, "__main_frmcloseup_close");
				return "";
			}
		}
		/// <summary>
		/// Two passes: the normal pass downloads url to var__main_localfile and draws it, and if
		/// that throws after currentErrMode is set, the catch saves state in fields and calls this
		/// method again, which then takes the error branch.
		/// </summary>
		private string __main_downloadfile(string var__main_localfile, string var__main_url, string var__main_tit, string var__main_copy) {
			string var__main_count = "";
			int currentErrMode_main_downloadfile = 0;
			string result;
			try {
				bool atErrorHandler = false;
				// err__main_downloadfile is non-zero only on the recursive call from the catch;
				// localVars[0] restores the byte count saved there.
				if(err__main_downloadfile > 0) {
					var__main_count = localVars[0];
					if(err__main_downloadfile == 1) {
						err__main_downloadfile = 0;
						atErrorHandler = true;
					}
				}
				if(atErrorHandler) {
					// The error branch closes the partly written file and any open response before
					// resetting the cursor and showing the offline message.
					if(htStreams.Contains("_main_c1")) {
						((IStream)htStreams["_main_c1"]).Close();
						htStreams.Remove("_main_c1");
					}
					if(__main_response.Value != null) {
						__main_response.Close();
					}
					System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.Default;
					System.Windows.Forms.MessageBox.Show("Connection error or Device is offline.", " Online Data", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Hand, System.Windows.Forms.MessageBoxDefaultButton.Button1);
					result = "";
				}
				else {
					__main_frmmoon.Refresh();
					// currentErrMode is raised only after the refresh, so a failure in Refresh
					// goes straight to ShowError instead of the retry path.
					currentErrMode_main_downloadfile = 1;
					htControls.Remove("__main_response");
					__main_response = new HTTP.WebResponse();
					htControls.Add("__main_response", __main_response);
					if(!CEnhancedObject.htShemotAzamim.Contains(__main_response)) {
						CEnhancedObject.htShemotAzamim.Add(__main_response, "__main_response");
					}
					htControls.Remove("__main_request");
					__main_request = new HTTP.WebRequest(var__main_url);
					htControls.Add("__main_request", __main_request);
					if(!CEnhancedObject.htShemotAzamim.Contains(__main_request)) {
						CEnhancedObject.htShemotAzamim.Add(__main_request, "__main_request");
					}
					System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;
					__main_response.Value = __main_request.GetResponse();
					htControls.Remove("__main_reader");
					__main_reader = new BinaryFile.BinaryFile(__main_response.GetStream(), true);
					htControls.Add("__main_reader", __main_reader);
					if(!CEnhancedObject.htShemotAzamim.Contains(__main_reader)) {
						CEnhancedObject.htShemotAzamim.Add(__main_reader, "__main_reader");
					}
					__main_frmhtml.show();
					// FileMode.Create truncates any earlier copy of the local file, so each
					// download replaces it.
					htStreams.Add("_main_c1", new CStreamRandom(System.IO.Path.Combine(b4pdir,var__main_localfile), System.IO.FileMode.Create, System.IO.FileAccess.ReadWrite));
					htControls.Remove("__main_writer");
					__main_writer = new BinaryFile.BinaryFile((System.IO.Stream)htStreams["_main_c1"], false);
					htControls.Add("__main_writer", __main_writer);
					if(!CEnhancedObject.htShemotAzamim.Contains(__main_writer)) {
						CEnhancedObject.htShemotAzamim.Add(__main_writer, "__main_writer");
					}
					var__main_buffer = new byte[4096];
					// Reads up to 4096 bytes into the shared buffer; the loop stops when a read
					// returns 0, and each pass writes only the count actually read, so a final
					// short chunk of, say, 1500 bytes writes 1500 bytes, not 4096.
					var__main_count = __main_reader.ReadBytes((byte[])var__main_buffer, 4096).ToString(cul);
					while((var__main_count == "" ? 0d : double.Parse(var__main_count, cul)) > 0) {
						__main_writer.WriteBytes((byte[])var__main_buffer, 0, (int)(var__main_count == "" ? 0d : double.Parse(var__main_count, cul)));
						var__main_count = __main_reader.ReadBytes((byte[])var__main_buffer, 4096).ToString(cul);
					}
					// The file must be closed before it is loaded back by name for drawImage
					// below, so all written bytes are flushed first.
					if(htStreams.Contains("_main_c1")) {
						((IStream)htStreams["_main_c1"]).Close();
						htStreams.Remove("_main_c1");
						System.GC.Collect();
					}
					__main_response.Close();
					__main_frmhtml.drawImage(__main_frmhtml.graphics, this.Other.GetBitmapFromString(var__main_localfile), 0, 20, 240, 260);
					__main_labhtml.Text = var__main_tit;
					// FromArgb(-1) is 0xFFFFFFFF, opaque white, for the credit text.
					__main_frmhtml.drawString(__main_frmhtml.graphics, var__main_copy, 8, 3, 253, 400, 400, System.Drawing.Color.FromArgb(-1));
					System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.Default;
					result = "";
				}
			}
			catch(System.Exception __exception__) {
				// On the error branch currentErrMode stays 0, so a second failure there goes to
				// ShowError and does not recurse again.
				if(currentErrMode_main_downloadfile > 0) {
					lastError = __exception__;
					err__main_downloadfile = currentErrMode_main_downloadfile;
					localVars = new string[] {var__main_count};
					result = __main_downloadfile(var__main_localfile, var__main_url, var__main_tit, var__main_copy);
				}
				else {
					ShowError(__exception__, "__main_downloadfile");
					result = "";
				}
			}
			return result;
		}
		private string __main_mnumapsphoto_click() {
			string var__main_mapicon = "";
			try {
				__main_mnumapschart.Checked = false;
				__main_mnumapsphoto.Checked = true;
				// The chosen map row is also stored in var__main_loc[12], next to the location
				// values kept in slots 0 through 10.
				var__main_mapn = "1";
				((string [])var__main_loc)[12] = var__main_mapn;
				var__main_grid = "false";
				// With var__main_mapn "1", column 0 of row 1 gives icon "5", so the sixth loaded
				// icon is drawn at the top left of the form.
				var__main_mapicon = ((string [, ])var__main_map)[(int)(var__main_mapn == "" ? 0d : double.Parse(var__main_mapn, cul)), 0];
				__main_frmmoon.drawImage(__main_frmmoon.graphics, this.Other.GetBitmapFromString(__main_ilicons[(int)(string.IsNullOrEmpty(var__main_mapicon) ? 0d : double.Parse(var__main_mapicon, cul))]), 0, 0);
				return "";
			}
			catch(System.Exception __exception__) {
				ShowError(__exception__, "__main_mnumapsphoto_click");
				return "";
			}
		}
		private string __main_computelocation() {
			string result;
			try {
				// Longitude in decimal degrees is deg + min/60 + sec/3600, divided by
				// var__main_rad; for example 10° 30' 0" gives 10.5 / var__main_rad, and selecting
				// index 1 in cmbgmew negates it.
				var__main_gl = ((((double)__main_numlondeg.Value + (double)__main_numlonmin.Value / 60d + (double)__main_numlonsec.Value / 3600d) / (var__main_rad == "" ? 0d : double.Parse(var__main_rad, cul)))).ToString(cul);
				if(__main_cmbgmew.SelectedIndex.ToString(cul)=="1") {
					var__main_gl = (0d - (var__main_gl == "" ? 0d : double.Parse(var__main_gl, cul))).ToString(cul);
				}
				// Latitude is built the same way from the lat controls, and is negated when
				// cmbgmns has index 1 selected.
				var__main_gb = ((((double)__main_numlatdeg.Value + (double)__main_numlatmin.Value / 60d + (double)__main_numlatsec.Value / 3600d) / (var__main_rad == "" ? 0d : double.Parse(var__main_rad, cul)))).ToString(cul);
				if(__main_cmbgmns.SelectedIndex.ToString(cul)=="1") {
					var__main_gb = (0d - (var__main_gb == "" ? 0d : double.Parse(var__main_gb, cul))).ToString(cul);
				}
				var__main_zt = __main_txtzt.Text;
				var__main_sv = __main_numsv.Value.ToString(cul);
				// var__main_deltat is the zone offset plus the numsv value, in hours, converted to
				// days; for example a zone of 9 and numsv 0 gives 9/24 = 0.375.
				var__main_deltat = (((var__main_zt == "" ? 0d : double.Parse(var__main_zt, cul)) + (var__main_sv == "" ? 0d : double.Parse(var__main_sv, cul))) / 24d).ToString(cul);
				result = "";
			}
			catch(System.Exception __exception__) {
				ShowError(__exception__, "__main_computelocation");
				result = "";
			}
			return result;
		}
		private string __main_mnumoonnoon_click() {
			try {
				__main_lablocal.Text = "Moon Calendar (Local Noon)";
				__main_mnumoonmidnight.Enabled = true;
				__main_mnumoonnoon.Enabled = false;
				// Noon sets var__main_m_time to "0.5" and passes "1" to the calendar, while the
				// midnight handler sets "0" and passes "0.5"; the two menu items are toggled so
				// only the other mode can be chosen.
				var__main_m_time = "0.5";
				__main_computemooncalendar("1");
				return "";
			}
			catch(System.Exception __exception__) {
				ShowError(__exception__, "__main_mnumoonnoon_click");
				return "";
			}
		}
		private string __main_registerpath() {
			try {
				__main_reg.RootKey(Registry.Registry.rtCurrentUser);
				// The subkey is created first so that SetStringValue has a key to write the
				// executable path into under the current user root.
				__main_reg.CreateSubKey("", var__main_regkey);
				__main_reg.SetStringValue(var__main_regkey, "Path", b4pdir+""+"\\tsuki.exe");
				return "";
			}
			catch(System.Exception __exception__) {
				ShowError(__exception__, "__main_registerpath");
				return "";
			}
		}
		private string __main_mnufeatures_click() {
			try {
				__main_loadfeaturetable();
				__main_mnufeatures.Checked = true;
				__main_mnulunar100.Checked = false;
				__main_mnumyphotos.Checked = false;
				// Redraws the image folder label on the foreground layer each time feature mode is
				// chosen, since the removetablefilter handler also redraws it there.
				__main_frmmoon.drawString(__main_frmmoon.foreGraphics, var__main_imgfolder, 8, 4, 233, 400, 400, System.Drawing.Color.FromArgb(-1));
				__main_buttfilter.Enabled = true;
				return "";
			}
			catch(System.Exception __exception__) {
				ShowError(__exception__, "__main_mnufeatures_click");
				return "";
			}
		}
		private string __main_mnuel_click() {
			string var__main_url = ""; string result;
			try {
				// Multiplying gb and gl by var__main_rad reverses the division done in
				// computelocation, so the URL carries signed latitude and longitude in degrees.
				var__main_url = "http://www.fourmilab.ch/cgi-bin/Earth?img=learth.evif&imgsize=240&dynimg=y&opt=-l&lat="+""+((var__main_gb == "" ? 0d : double.Parse(var__main_gb, cul)) * (var__main_rad == "" ? 0d : double.Parse(var__main_rad, cul))).ToString(cul)+""+"&ns=&lon="+""+((var__main_gl == "" ? 0d : double.Parse(var__main_gl, cul)) * (var__main_rad == "" ? 0d : double.Parse(var__main_rad, cul))).ToString(cul)+""+"&ew=";
				__main_downloadfile("el.gif", var__main_url, " View on Local Coordinates", "Courtesy www.fourmilab.ch");
				result = "";
			}
			catch(System.Exception __exception__) {
				ShowError(__exception__, "__main_mnuel_click");
				result = "";
			}
			return result;
		}
		private string __main_buttphoto_click() {
			string result;
			try {
				__main_showcloseup(var__main_closeup, __main_cmbf.SelectedIndex.ToString(cul));
				result = "";
			}
			catch(System.Exception __exception__) {
				ShowError(__exception__, "__main_buttphoto_click");
				result = "";
			}
			return result;
		}
		private string __main_buttphnodata_click() {
			string result;
			try {
				// Toggles the flag: "true" becomes "false", and any other value, including an
				// empty string, becomes "true"; the phases are then animated again with the new
				// setting.
				var__main_nodata = (!(var__main_nodata.ToLower(cul)=="true")).ToString(cul).ToLower(cul);
				__main_animatephases();
				result = "";
			}
			catch(System.Exception __exception__) {
				ShowError(__exception__, "__main_buttphnodata_click");
				result = "";
			}
			return result;
		}
		private string __main_mnumoonmidnight_click() {
			try {
				__main_lablocal.Text = "Moon Calendar (Local Midnight)";
				__main_mnumoonmidnight.Enabled = false;
				__main_mnumoonnoon.Enabled = true;
				var__main_m_time = "0";
				__main_computemooncalendar("0.5");
				return "";
			}
			catch(System.Exception __exception__) {
				ShowError(__exception__, "__main_mnumoonmidnight_click");
				return "";
			}
		}
		private string __main_imgbuttfilter_click() {
			string result;
			try {
				// The filter is reapplied only while the table is sorted; the current cmbf index
				// and item text are passed to the selection handler, and the filter button is then
				// hidden.
				if(var__main_sorted.ToLower(cul)=="true") {
					__main_cmbf_selectionchanged(__main_cmbf.SelectedIndex.ToString(cul), __main_cmbf.Items[__main_cmbf.SelectedIndex].ToString());
					__main_imgbuttfilter.Visible = false;
				}
				result = "";
			}
			catch(System.Exception __exception__) {
				ShowError(__exception__, "__main_imgbuttfilter_click");
				result = "";
			}
			return result;
		}
		private string __main_mnugmearth_click() {
			try {
				__main_earthview();
				__main_frmearthview.show();
				return "";
			}
			catch(System.Exception __exception__) {
				ShowError(__exception__, "__main_mnugmearth_click");
				return "";
			}
		}
		private string __main_mnuexit_click() {
			try {
				// Closing mainForm lets the normal form shutdown run; CloseProgram is used only
				// when no main form exists.
				if(mainForm != null) {
					mainForm.Close();
				}
				else {
					CloseProgram();
				}
				return "";
			}
			catch(System.Exception __exception__) {
				ShowError(__exception__, "__main_mnuexit_click");
				return "";
			}
		}
		private string __main_frmgmlocation_close() {
			string result;
			try {
				((string [])var__main_loc)[0] = __main_cmbgmew.SelectedIndex.ToString(cul);
				((string [])var__main_loc)[1] = __main_numlondeg.Value.ToString(cul);
				((string [])var__main_loc)[2] = __main_numlonmin.Value.ToString(cul);
				((string [])var__main_loc)[3] = __main_numlonsec.Value.ToString(cul);
				((string [])var__main_loc)[4] = __main_cmbgmns.SelectedIndex.ToString(cul);
				((string [])var__main_loc)[5] = __main_numlatdeg.Value.ToString(cul);
				((string [])var__main_loc)[6] = __main_numlatmin.Value.ToString(cul);
				((string [])var__main_loc)[7] = __main_numlatsec.Value.ToString(cul);
				((string [])var__main_loc)[8] = __main_txtzt.Text;
				((string [])var__main_loc)[9] = __main_numsv.Value.ToString(cul);
				((string [])var__main_loc)[10] = __main_chksplash.Checked.ToString(cul).ToLower(cul);
				__main_computelocation();
				result = "";
			}
			catch(System.Exception __exception__) {
				ShowError(__exception__, "__main_frmgmlocation_close");
				result = "";
			}
			return result;
		}
		private string __main_removetablefilter() {
			try {
				// An empty RowFilter shows every row again; the alx and aly lists are cleared
				// along with it and the measure button is shown again.
				__main_tblf.dataTable.DefaultView.RowFilter = "";
				__main_alx.Clear();
				__main_aly.Clear();
				__main_imgbuttfilter.Visible = false;
				var__main_sorted = "false";
				__main_buttmeasure.Visible = true;
				__main_frmmoon.drawString(__main_frmmoon.foreGraphics, var__main_imgfolder, 8, 4, 233, 400, 400, System.Drawing.Color.FromArgb(-1));
				return "";
			}
			catch(System.Exception __exception__) {
				ShowError(__exception__, "__main_removetablefilter");
				return "";
			}
		}
		private string __main_buttlibstop_click() {
			try {
				// Stop rewinds to scene 0 and draws it before the timer is disabled, unlike pause,
				// which keeps the current scene.
				var__main_lib = "0";
				__main_showlibrationscene();
				__main_timerlib.Enabled = false;
				return "";
			}
			catch(System.Exception __exception__) {
				ShowError(__exception__, "__main_buttlibstop_click");
				return "";
			}
		}
		private string __main_buttlibprev_click() {
			string result;
			try {
				// Adding Count - 1 before the modulo steps back one scene without going negative;
				// with 8 scenes, scene 0 goes to (0 + 8 - 1) % 8 = 7, and scene 3 goes to 2.
				var__main_lib = (((var__main_lib == "" ? 0d : double.Parse(var__main_lib, cul)) + __main_illib.Count - 1d) % __main_illib.Count).ToString(cul);
				__main_showlibrationscene();
				result = "";
			}
			catch(System.Exception __exception__) {
				ShowError(__exception__, "__main_buttlibprev_click");
				result = "";
			}
			return result;
		}
		private string __main_mnuupdateephem_click() {
			string result;
			try {
				// The current time is passed as a tick count string, together with the
				// var__main_topo setting.
				__main_moonephem(System.DateTime.Now.Ticks.ToString(cul), var__main_topo);
				result = "";
			}
			catch(System.Exception __exception__) {
				ShowError(__exception__, "__main_mnuupdateephem_click");
				result = "";
			}
			return result;
		}
		private string __main_frmlibration_close() {
			try {
				// The timer is stopped before the libration images are cleared, so no further
				// timer tick runs while the list is being emptied.
				__main_timerlib.Enabled = false;
				__main_illib.Clear();
				return "";
			}
			catch(System.Exception __exception__) {
				ShowError(__exception__, "__main_frmlibration_close");
				return "";
			}
		}
	}
}

namespace Telnorel {
	public partial class b4p {
		private string __main_buttlibpause_click() {
			try {
				__main_timerlib.Enabled = bool.Parse("false".ToLower(cul));
				return "";
			}
			catch(System.Exception __exception__) {
				ShowError(__exception__, "__main_buttlibpause_click");
				return "";
			}
		}
		private string __main_app_start() {
			string var__main_i=""; double var__main_to; double var__main_k; System.Drawing.Color var__main_color; string result;
			try {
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
				__main_registration();
				System.Windows.Forms.Cursor.Current = bool.Parse("true".ToLower(cul)) ? System.Windows.Forms.Cursors.WaitCursor : System.Windows.Forms.Cursors.Default;
				htControls.Remove((object)"__main_hard");
				__main_hard = new System.Hardware();
				htControls.Add((object)"__main_hard", (object)__main_hard);
				if(!CEnhancedObject.htShemotAzamim.Contains((object)__main_hard)) {
					CEnhancedObject.htShemotAzamim.Add((object)__main_hard, (object)"__main_hard");
				}
				__main_hard.GCCollect();
				__main_cmbgmew.SelectedIndex = (int)("0" == "" ? 0d : double.Parse("0", (System.IFormatProvider)cul));
				__main_cmbgmns.SelectedIndex = (int)("0" == "" ? 0d : double.Parse("0", (System.IFormatProvider)cul));
				((string [, ])var__main_map)[(int)("0" == "" ? 0d : double.Parse("0", (System.IFormatProvider)cul)), (int)("0" == "" ? 0d : double.Parse("0", (System.IFormatProvider)cul))] = "4";
				((string [, ])var__main_map)[(int)("0" == "" ? 0d : double.Parse("0", (System.IFormatProvider)cul)), (int)("1" == "" ? 0d : double.Parse("1", (System.IFormatProvider)cul))] = b4pdir+""+"\\images\\m0.jpg";
				((string [, ])var__main_map)[(int)("0" == "" ? 0d : double.Parse("0", (System.IFormatProvider)cul)), (int)("2" == "" ? 0d : double.Parse("2", (System.IFormatProvider)cul))] = "4.3";
				((string [, ])var__main_map)[(int)("0" == "" ? 0d : double.Parse("0", (System.IFormatProvider)cul)), (int)("3" == "" ? 0d : double.Parse("3", (System.IFormatProvider)cul))] = "4.3";
				((string [, ])var__main_map)[(int)("0" == "" ? 0d : double.Parse("0", (System.IFormatProvider)cul)), (int)("4" == "" ? 0d : double.Parse("4", (System.IFormatProvider)cul))] = "100";
				((string [, ])var__main_map)[(int)("0" == "" ? 0d : double.Parse("0", (System.IFormatProvider)cul)), (int)("5" == "" ? 0d : double.Parse("5", (System.IFormatProvider)cul))] = "1070";
				((string [, ])var__main_map)[(int)("1" == "" ? 0d : double.Parse("1", (System.IFormatProvider)cul)), (int)("0" == "" ? 0d : double.Parse("0", (System.IFormatProvider)cul))] = "5";
				((string [, ])var__main_map)[(int)("1" == "" ? 0d : double.Parse("1", (System.IFormatProvider)cul)), (int)("1" == "" ? 0d : double.Parse("1", (System.IFormatProvider)cul))] = b4pdir+""+"\\images\\m2.jpg";
				((string [, ])var__main_map)[(int)("1" == "" ? 0d : double.Parse("1", (System.IFormatProvider)cul)), (int)("2" == "" ? 0d : double.Parse("2", (System.IFormatProvider)cul))] = "4.1667";
				((string [, ])var__main_map)[(int)("1" == "" ? 0d : double.Parse("1", (System.IFormatProvider)cul)), (int)("3" == "" ? 0d : double.Parse("3", (System.IFormatProvider)cul))] = "4.1667";
				((string [, ])var__main_map)[(int)("1" == "" ? 0d : double.Parse("1", (System.IFormatProvider)cul)), (int)("4" == "" ? 0d : double.Parse("4", (System.IFormatProvider)cul))] = "120";
				((string [, ])var__main_map)[(int)("1" == "" ? 0d : double.Parse("1", (System.IFormatProvider)cul)), (int)("5" == "" ? 0d : double.Parse("5", (System.IFormatProvider)cul))] = "1000";
				var__main_mapn = "0";
				if(System.IO.File.Exists(System.IO.Path.Combine(b4pdir,"images\\libration.dat")).ToString((System.IFormatProvider)cul).ToLower(cul)=="false") {
					__main_mnulibration.Enabled = bool.Parse("false".ToLower(cul));
				}
				htStreams.Add((object)"_main_p1", (object)new CStreamRandom(System.IO.Path.Combine(b4pdir,"images\\icons.dat"), System.IO.FileMode.OpenOrCreate, System.IO.FileAccess.ReadWrite));
				htControls.Remove((object)"__main_bin");
				__main_bin = new BinaryFile.BinaryFile((System.IO.Stream)htStreams[(object)"_main_p1"], bool.Parse("true".ToLower(cul)));
				htControls.Add((object)"__main_bin", (object)__main_bin);
				if(!CEnhancedObject.htShemotAzamim.Contains((object)__main_bin)) {
					CEnhancedObject.htShemotAzamim.Add((object)__main_bin, (object)"__main_bin");
				}
				var__main_i = "0";
				var__main_to = 5f;
				var__main_k = double.Parse(var__main_i, (System.IFormatProvider)cul);
				while(var__main_k <= var__main_to) {
					__main_ilicons.Add((object)this.Other.GetBitmapFromString(__main_bin.RetrieveImage()));
					double var__main_next = var__main_k = var__main_k + (float) (double)("1" == "" ? 0d : double.Parse("1", (System.IFormatProvider)cul));
					var__main_i = var__main_next.ToString((System.IFormatProvider)cul);
				}
				if(htStreams.Contains((object)"_main_p1")) {
					((IStream)htStreams[(object)"_main_p1"]).Close();
					htStreams.Remove((object)"_main_p1");
					System.GC.Collect();
				}
				var__main_color = System.Drawing.Color.FromArgb(-16777216);
				transColor = var__main_color;
				foreBrush.Color = var__main_color;
				__main_frmmoon.ForeLayer = bool.Parse("true".ToLower(cul));
				__main_loadinifile();
				if(cPPC=="true") {
					htControls.Remove((object)"__main_ni");
					__main_ni = new NotifyIconNS.NotifyIcon();
					htControls.Add((object)"__main_ni", (object)__main_ni);
					if(!CEnhancedObject.htShemotAzamim.Contains((object)__main_ni)) {
						CEnhancedObject.htShemotAzamim.Add((object)__main_ni, (object)"__main_ni");
					}
					__main_ni.Click+= new System.EventHandler(CEnhancedObject.MetapelEruim);
					__main_ni.Add();
				}
				else {
					htControls.Remove((object)"__main_flb");
					__main_flb = new FormLib.FormLib((System.Windows.Forms.Form)(object)CEnhancedObject.GetControlStringOrRef("main","frmMoon"), this);
					htControls.Add((object)"__main_flb", (object)__main_flb);
					if(!CEnhancedObject.htShemotAzamim.Contains((object)__main_flb)) {
						CEnhancedObject.htShemotAzamim.Add((object)__main_flb, (object)"__main_flb");
					}
					__main_changefont();
					__main_mnusystem.Enabled = bool.Parse("false".ToLower(cul));
				}
				__main_frmmoon.show();
				__main_computelocation();
				if(System.IO.Directory.Exists(System.IO.Path.Combine(b4pdir,"splash")).ToString((System.IFormatProvider)cul).ToLower(cul).ToLower(cul)=="true") {
					if(__main_chksplash.Checked.ToString((System.IFormatProvider)cul).ToLower(cul)=="false") {
						__main_imgsplash.MyBitmap = this.Other.GetBitmapFromString("splash/onesmallstep.jpg");
						__main_imgsplash.Visible = bool.Parse("true".ToLower(cul));
						this.Other.Sound(System.IO.Path.Combine(b4pdir,"splash/stepmoon.wav"));
					}
				}
				System.Windows.Forms.Application.DoEvents();
				__main_definelistviews();
				__main_loadmoonphaseimages();
				__main_generatecontext();
				System.IO.Directory.CreateDirectory(System.IO.Path.Combine(b4pdir,"lunar100"));
				System.IO.Directory.CreateDirectory(System.IO.Path.Combine(b4pdir,"myphotos"));
				if(System.IO.File.Exists(System.IO.Path.Combine(b4pdir,"myphotos.csv")).ToString((System.IFormatProvider)cul).ToLower(cul)=="false") {
					htStreams.Add((object)"_main_c1", (object)new CStreamWriter(System.IO.Path.Combine(b4pdir,"myphotos.csv"), false, System.Text.Encoding.UTF8));
					((System.IO.StreamWriter)htStreams[(object)"_main_c1"]).WriteLine("name,lon (W negative),lat (S negative),size (km),comment,photo file name\r\nCrisium Mare,59.0,18.0,540,27/12/2003 Tokyo,crisium1.jpg\r\nPlato Crater,-9.4,51.6,101,16/12/2003 3:15 Tokyo,plato1.jpg");
					if(htStreams.Contains((object)"_main_c1")) {
						((IStream)htStreams[(object)"_main_c1"]).Close();
						htStreams.Remove((object)"_main_c1");
						System.GC.Collect();
					}
				}
				__main_mnufeatures_click();
				__main_imgsplash.Visible = bool.Parse("false".ToLower(cul));
				__main_buttphaseicon_click();
				System.Windows.Forms.Cursor.Current = bool.Parse("false".ToLower(cul)) ? System.Windows.Forms.Cursors.WaitCursor : System.Windows.Forms.Cursors.Default;
				if(System.IO.File.Exists(System.IO.Path.Combine(b4pdir,"tsuki.ini")).ToString((System.IFormatProvider)cul).ToLower(cul)=="false") {
					__main_frmgmlocation.show();
				}
				result = "";
			}
			catch(System.Exception __exception__) {
				if(htStreams.Contains((object)"_main_p1")) {
					((IStream)htStreams[(object)"_main_p1"]).Close();
					htStreams.Remove((object)"_main_p1");
				}
				ShowError(__exception__, "__main_app_start");
				result = "";
			}
			return result;
		}
		private string __main_mnums_click() {
			string var__main_url = "";
			try {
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
		private string __main_downloadfile(string var__main_localfile, string var__main_url, string var__main_tit, string var__main_copy) {
			string var__main_count = "";
			int currentErrMode_main_downloadfile = 0;
			string result;
			try {
				bool atErrorHandler = false;
				if(err__main_downloadfile > 0) {
					var__main_count = localVars[(int)("0" == "" ? 0d : double.Parse("0", (System.IFormatProvider)cul))];
					if(err__main_downloadfile == 1) {
						err__main_downloadfile = 0;
						atErrorHandler = true;
					}
				}
				if(atErrorHandler) {
					if(htStreams.Contains((object)"_main_c1")) {
						((IStream)htStreams[(object)"_main_c1"]).Close();
						htStreams.Remove((object)"_main_c1");
					}
					if(__main_response.Value != null) {
						__main_response.Close();
					}
					System.Windows.Forms.Cursor.Current = bool.Parse("false".ToLower(cul)) ? System.Windows.Forms.Cursors.WaitCursor : System.Windows.Forms.Cursors.Default;
					((int)System.Windows.Forms.MessageBox.Show("Connection error or Device is offline.", " Online Data", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Hand, System.Windows.Forms.MessageBoxDefaultButton.Button1)).ToString((System.IFormatProvider)cul);
					result = "";
				}
				else {
					__main_frmmoon.Refresh();
					currentErrMode_main_downloadfile = (int)("1" == "" ? 0d : double.Parse("1", (System.IFormatProvider)cul));
					htControls.Remove((object)"__main_response");
					__main_response = new HTTP.WebResponse();
					htControls.Add((object)"__main_response", (object)__main_response);
					if(!CEnhancedObject.htShemotAzamim.Contains((object)__main_response)) {
						CEnhancedObject.htShemotAzamim.Add((object)__main_response, (object)"__main_response");
					}
					htControls.Remove((object)"__main_request");
					__main_request = new HTTP.WebRequest(var__main_url);
					htControls.Add((object)"__main_request", (object)__main_request);
					if(!CEnhancedObject.htShemotAzamim.Contains((object)__main_request)) {
						CEnhancedObject.htShemotAzamim.Add((object)__main_request, (object)"__main_request");
					}
					System.Windows.Forms.Cursor.Current = bool.Parse("true".ToLower(cul)) ? System.Windows.Forms.Cursors.WaitCursor : System.Windows.Forms.Cursors.Default;
					__main_response.Value = __main_request.GetResponse();
					htControls.Remove((object)"__main_reader");
					__main_reader = new BinaryFile.BinaryFile(__main_response.GetStream(), bool.Parse("true".ToLower(cul)));
					htControls.Add((object)"__main_reader", (object)__main_reader);
					if(!CEnhancedObject.htShemotAzamim.Contains((object)__main_reader)) {
						CEnhancedObject.htShemotAzamim.Add((object)__main_reader, (object)"__main_reader");
					}
					__main_frmhtml.show();
					htStreams.Add((object)"_main_c1", (object)new CStreamRandom(System.IO.Path.Combine(b4pdir,var__main_localfile), System.IO.FileMode.Create, System.IO.FileAccess.ReadWrite));
					htControls.Remove((object)"__main_writer");
					__main_writer = new BinaryFile.BinaryFile((System.IO.Stream)htStreams[(object)"_main_c1"], bool.Parse("false".ToLower(cul)));
					htControls.Add((object)"__main_writer", (object)__main_writer);
					if(!CEnhancedObject.htShemotAzamim.Contains((object)__main_writer)) {
						CEnhancedObject.htShemotAzamim.Add((object)__main_writer, (object)"__main_writer");
					}
					var__main_buffer = new byte[4096];
					var__main_count = __main_reader.ReadBytes((byte[])var__main_buffer, 4096).ToString((System.IFormatProvider)cul);
					while((var__main_count == "" ? 0d : double.Parse(var__main_count, (System.IFormatProvider)cul)) > (float) (double)("0" == "" ? 0d : double.Parse("0", (System.IFormatProvider)cul))) {
						__main_writer.WriteBytes((byte[])var__main_buffer, (int)("0" == "" ? 0d : double.Parse("0", (System.IFormatProvider)cul)), (int)(var__main_count == "" ? 0d : double.Parse(var__main_count, (System.IFormatProvider)cul)));
						var__main_count = __main_reader.ReadBytes((byte[])var__main_buffer, 4096).ToString((System.IFormatProvider)cul);
					}
					if(htStreams.Contains((object)"_main_c1")) {
						((IStream)htStreams[(object)"_main_c1"]).Close();
						htStreams.Remove((object)"_main_c1");
						System.GC.Collect();
					}
					__main_response.Close();
					__main_frmhtml.drawImage(__main_frmhtml.graphics, this.Other.GetBitmapFromString(var__main_localfile), (int)("0" == "" ? 0d : double.Parse("0", (System.IFormatProvider)cul)), (int)("20" == "" ? 0d : double.Parse("20", (System.IFormatProvider)cul)), (int)("240" == "" ? 0d : double.Parse("240", (System.IFormatProvider)cul)), (int)("260" == "" ? 0d : double.Parse("260", (System.IFormatProvider)cul)));
					__main_labhtml.Text = var__main_tit;
					__main_frmhtml.drawString(__main_frmhtml.graphics, var__main_copy, (float) (double)("8" == "" ? 0d : double.Parse("8", (System.IFormatProvider)cul)), (int)("3" == "" ? 0d : double.Parse("3", (System.IFormatProvider)cul)), (int)("253" == "" ? 0d : double.Parse("253", (System.IFormatProvider)cul)), (int)("400" == "" ? 0d : double.Parse("400", (System.IFormatProvider)cul)), (int)("400" == "" ? 0d : double.Parse("400", (System.IFormatProvider)cul)), System.Drawing.Color.FromArgb(-1));
					System.Windows.Forms.Cursor.Current = bool.Parse("false".ToLower(cul)) ? System.Windows.Forms.Cursors.WaitCursor : System.Windows.Forms.Cursors.Default;
					result = "";
				}
			}
			catch(System.Exception __exception__) {
				if(currentErrMode_main_downloadfile > (float) (double)("0" == "" ? 0d : double.Parse("0", (System.IFormatProvider)cul))) {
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
				__main_mnumapschart.Checked = bool.Parse("false".ToLower(cul));
				__main_mnumapsphoto.Checked = bool.Parse("true".ToLower(cul));
				var__main_mapn = "1";
				((string [])var__main_loc)[(int)("12" == "" ? 0d : double.Parse("12", (System.IFormatProvider)cul))] = var__main_mapn;
				var__main_grid = "false";
				var__main_mapicon = ((string [, ])var__main_map)[(int)(var__main_mapn == "" ? 0d : double.Parse(var__main_mapn, (System.IFormatProvider)cul)), (int)("0" == "" ? 0d : double.Parse("0", (System.IFormatProvider)cul))];
				__main_frmmoon.drawImage(__main_frmmoon.graphics, this.Other.GetBitmapFromString(__main_ilicons[(int)(string.IsNullOrEmpty(var__main_mapicon) ? 0d : double.Parse(var__main_mapicon, (System.IFormatProvider)cul))]), (int)("0" == "" ? 0d : double.Parse("0", (System.IFormatProvider)cul)), (int)("0" == "" ? 0d : double.Parse("0", (System.IFormatProvider)cul)));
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
				var__main_gl = ((((double)(double)__main_numlondeg.Value + (double)(double)__main_numlonmin.Value / ("60" == "" ? 0d : double.Parse("60", (System.IFormatProvider)cul)) + (double)(double)__main_numlonsec.Value / ("3600" == "" ? 0d : double.Parse("3600", (System.IFormatProvider)cul))) / (var__main_rad == "" ? 0d : double.Parse(var__main_rad, (System.IFormatProvider)cul)))).ToString((System.IFormatProvider)cul);
				if(__main_cmbgmew.SelectedIndex.ToString((System.IFormatProvider)cul)=="1") {
					var__main_gl = (("0" == "" ? 0d : double.Parse("0", (System.IFormatProvider)cul)) - (var__main_gl == "" ? 0d : double.Parse(var__main_gl, (System.IFormatProvider)cul))).ToString((System.IFormatProvider)cul);
				}
				var__main_gb = ((((double)(double)__main_numlatdeg.Value + (double)(double)__main_numlatmin.Value / ("60" == "" ? 0d : double.Parse("60", (System.IFormatProvider)cul)) + (double)(double)__main_numlatsec.Value / ("3600" == "" ? 0d : double.Parse("3600", (System.IFormatProvider)cul))) / (var__main_rad == "" ? 0d : double.Parse(var__main_rad, (System.IFormatProvider)cul)))).ToString((System.IFormatProvider)cul);
				if(__main_cmbgmns.SelectedIndex.ToString((System.IFormatProvider)cul)=="1") {
					var__main_gb = (("0" == "" ? 0d : double.Parse("0", (System.IFormatProvider)cul)) - (var__main_gb == "" ? 0d : double.Parse(var__main_gb, (System.IFormatProvider)cul))).ToString((System.IFormatProvider)cul);
				}
				var__main_zt = __main_txtzt.Text;
				var__main_sv = __main_numsv.Value.ToString((System.IFormatProvider)cul);
				var__main_deltat = (((var__main_zt == "" ? 0d : double.Parse(var__main_zt, (System.IFormatProvider)cul)) + (var__main_sv == "" ? 0d : double.Parse(var__main_sv, (System.IFormatProvider)cul))) / ("24" == "" ? 0d : double.Parse("24", (System.IFormatProvider)cul))).ToString((System.IFormatProvider)cul);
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
				__main_mnumoonmidnight.Enabled = bool.Parse("true".ToLower(cul));
				__main_mnumoonnoon.Enabled = bool.Parse("false".ToLower(cul));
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
				__main_mnufeatures.Checked = bool.Parse("true".ToLower(cul));
				__main_mnulunar100.Checked = bool.Parse("false".ToLower(cul));
				__main_mnumyphotos.Checked = bool.Parse("false".ToLower(cul));
				__main_frmmoon.drawString(__main_frmmoon.foreGraphics, var__main_imgfolder, (float) (double)("8" == "" ? 0d : double.Parse("8", (System.IFormatProvider)cul)), (int)("4" == "" ? 0d : double.Parse("4", (System.IFormatProvider)cul)), (int)("233" == "" ? 0d : double.Parse("233", (System.IFormatProvider)cul)), (int)("400" == "" ? 0d : double.Parse("400", (System.IFormatProvider)cul)), (int)("400" == "" ? 0d : double.Parse("400", (System.IFormatProvider)cul)), System.Drawing.Color.FromArgb(-1));
				__main_buttfilter.Enabled = bool.Parse("true".ToLower(cul));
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
				var__main_url = "http://www.fourmilab.ch/cgi-bin/Earth?img=learth.evif&imgsize=240&dynimg=y&opt=-l&lat="+""+((var__main_gb == "" ? 0d : double.Parse(var__main_gb, (System.IFormatProvider)cul)) * (var__main_rad == "" ? 0d : double.Parse(var__main_rad, (System.IFormatProvider)cul))).ToString((System.IFormatProvider)cul)+""+"&ns=&lon="+""+((var__main_gl == "" ? 0d : double.Parse(var__main_gl, (System.IFormatProvider)cul)) * (var__main_rad == "" ? 0d : double.Parse(var__main_rad, (System.IFormatProvider)cul))).ToString((System.IFormatProvider)cul)+""+"&ew=";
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
				__main_showcloseup(var__main_closeup, __main_cmbf.SelectedIndex.ToString((System.IFormatProvider)cul));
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
				var__main_nodata = (!(var__main_nodata.ToLower(cul)=="true")).ToString((System.IFormatProvider)cul).ToLower(cul);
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
				__main_mnumoonmidnight.Enabled = bool.Parse("false".ToLower(cul));
				__main_mnumoonnoon.Enabled = bool.Parse("true".ToLower(cul));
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
				if(var__main_sorted.ToLower(cul)=="true") {
					__main_cmbf_selectionchanged(__main_cmbf.SelectedIndex.ToString((System.IFormatProvider)cul), __main_cmbf.Items[(int)(double)__main_cmbf.SelectedIndex].ToString());
					__main_imgbuttfilter.Visible = bool.Parse("false".ToLower(cul));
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
				((string [])var__main_loc)[(int)("0" == "" ? 0d : double.Parse("0", (System.IFormatProvider)cul))] = __main_cmbgmew.SelectedIndex.ToString((System.IFormatProvider)cul);
				((string [])var__main_loc)[(int)("1" == "" ? 0d : double.Parse("1", (System.IFormatProvider)cul))] = __main_numlondeg.Value.ToString((System.IFormatProvider)cul);
				((string [])var__main_loc)[(int)("2" == "" ? 0d : double.Parse("2", (System.IFormatProvider)cul))] = __main_numlonmin.Value.ToString((System.IFormatProvider)cul);
				((string [])var__main_loc)[(int)("3" == "" ? 0d : double.Parse("3", (System.IFormatProvider)cul))] = __main_numlonsec.Value.ToString((System.IFormatProvider)cul);
				((string [])var__main_loc)[(int)("4" == "" ? 0d : double.Parse("4", (System.IFormatProvider)cul))] = __main_cmbgmns.SelectedIndex.ToString((System.IFormatProvider)cul);
				((string [])var__main_loc)[(int)("5" == "" ? 0d : double.Parse("5", (System.IFormatProvider)cul))] = __main_numlatdeg.Value.ToString((System.IFormatProvider)cul);
				((string [])var__main_loc)[(int)("6" == "" ? 0d : double.Parse("6", (System.IFormatProvider)cul))] = __main_numlatmin.Value.ToString((System.IFormatProvider)cul);
				((string [])var__main_loc)[(int)("7" == "" ? 0d : double.Parse("7", (System.IFormatProvider)cul))] = __main_numlatsec.Value.ToString((System.IFormatProvider)cul);
				((string [])var__main_loc)[(int)("8" == "" ? 0d : double.Parse("8", (System.IFormatProvider)cul))] = __main_txtzt.Text;
				((string [])var__main_loc)[(int)("9" == "" ? 0d : double.Parse("9", (System.IFormatProvider)cul))] = __main_numsv.Value.ToString((System.IFormatProvider)cul);
				((string [])var__main_loc)[(int)("10" == "" ? 0d : double.Parse("10", (System.IFormatProvider)cul))] = __main_chksplash.Checked.ToString((System.IFormatProvider)cul).ToLower(cul);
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
				__main_tblf.dataTable.DefaultView.RowFilter = "";
				__main_alx.Clear();
				__main_aly.Clear();
				__main_imgbuttfilter.Visible = bool.Parse("false".ToLower(cul));
				var__main_sorted = "false";
				__main_buttmeasure.Visible = bool.Parse("true".ToLower(cul));
				__main_frmmoon.drawString(__main_frmmoon.foreGraphics, var__main_imgfolder, (float) (double)("8" == "" ? 0d : double.Parse("8", (System.IFormatProvider)cul)), (int)("4" == "" ? 0d : double.Parse("4", (System.IFormatProvider)cul)), (int)("233" == "" ? 0d : double.Parse("233", (System.IFormatProvider)cul)), (int)("400" == "" ? 0d : double.Parse("400", (System.IFormatProvider)cul)), (int)("400" == "" ? 0d : double.Parse("400", (System.IFormatProvider)cul)), System.Drawing.Color.FromArgb(-1));
				return "";
			}
			catch(System.Exception __exception__) {
				ShowError(__exception__, "__main_removetablefilter");
				return "";
			}
		}
		private string __main_buttlibstop_click() {
			try {
				var__main_lib = "0";
				__main_showlibrationscene();
				__main_timerlib.Enabled = bool.Parse("false".ToLower(cul));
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
				var__main_lib = (((var__main_lib == "" ? 0d : double.Parse(var__main_lib, (System.IFormatProvider)cul)) + __main_illib.Count - 1d) % __main_illib.Count).ToString((System.IFormatProvider)cul);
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
				__main_moonephem(System.DateTime.Now.Ticks.ToString((System.IFormatProvider)cul), var__main_topo);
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
				__main_timerlib.Enabled = bool.Parse("false".ToLower(cul));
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

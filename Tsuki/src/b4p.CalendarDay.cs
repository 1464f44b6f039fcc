  using System;
  using System.Drawing;
  using System.Windows.Forms;
  using System.Resources;
  using Telnorel.EnhancedControls;



  namespace Telnorel {
	  public partial class b4p {

		  private string __main_lv2_selectionchanged() {
			  string var__main_day = "";
			  string var__main_ticks = "";
			  string var__main_fmt = "";
			  string var__main_result;
			  try {
				  __main_showmoonphaseimage(this.__main_lv2.Cellget(global::System.Convert.ToString("Age [d]"),global::System.Convert.ToInt32(this.__main_lv2.SelectedRow)));
				  this.dateFormat = global::System.Convert.ToString("dd/mm/yyyy".ToLower(cul).Replace(global::System.Convert.ToString("m"),global::System.Convert.ToString("M")));
				  var__main_day = global::System.Convert.ToString(this.__main_lv2.Cellget(global::System.Convert.ToString("Day"),global::System.Convert.ToInt32(this.__main_lv2.SelectedRow)));
				  var__main_ticks = global::System.Convert.ToString(this.Other.DateTimeParse(var__main_day,this.dateFormat).ToString((System.IFormatProvider)cul));
				  __main_juliandate(((var__main_ticks == "" ? 0d : double.Parse(var__main_ticks, (System.IFormatProvider)cul)) + (var__main_m_time == "" ? 0d : double.Parse(var__main_m_time, (System.IFormatProvider)cul)) * TimeSpan.TicksPerDay).ToString((System.IFormatProvider)cul));
				  __main_sunposition();
				  __main_moonposition("1");
				  this.__main_frmmooncalendar.drawString(this.__main_frmmooncalendar.graphics, global::System.Convert.ToString("Altitude"), 8, 5,global::System.Convert.ToInt32(25),global::System.Convert.ToInt32(400),global::System.Convert.ToInt32(400),global::System.Drawing.Color.FromArgb(global::System.Convert.ToInt32(-3750970)));
				  var__main_fmt = "N2".ToLower(cul);
				  this.__main_frmmooncalendar.drawString(this.__main_frmmooncalendar.graphics, (var__main_fmt[0] != 'd' ? ((var__main_ho == "" ? 0d : double.Parse(var__main_ho, (System.IFormatProvider)cul)) * (var__main_rad == "" ? 0d : double.Parse(var__main_rad, (System.IFormatProvider)cul))).ToString(var__main_fmt, (System.IFormatProvider)cul) : ((int)((var__main_ho == "" ? 0d : double.Parse(var__main_ho, (System.IFormatProvider)cul)) * (var__main_rad == "" ? 0d : double.Parse(var__main_rad, (System.IFormatProvider)cul)))).ToString(var__main_fmt, (System.IFormatProvider)cul)) + '\u00B0'.ToString((System.IFormatProvider)cul), 9, 5,global::System.Convert.ToInt32(36),global::System.Convert.ToInt32(400),global::System.Convert.ToInt32(400),global::System.Drawing.Color.FromArgb(global::System.Convert.ToInt32(-10496)));
				  this.__main_frmmooncalendar.drawString(this.__main_frmmooncalendar.graphics, global::System.Convert.ToString("Azimuth"), 8, 5,global::System.Convert.ToInt32(51),global::System.Convert.ToInt32(400),global::System.Convert.ToInt32(400),global::System.Drawing.Color.FromArgb(global::System.Convert.ToInt32(-3750970)));
				  var__main_fmt = "N2".ToLower(cul);
				  this.__main_frmmooncalendar.drawString(this.__main_frmmooncalendar.graphics, (var__main_fmt[0] != 'd' ? ((var__main_az == "" ? 0d : double.Parse(var__main_az, (System.IFormatProvider)cul)) * (var__main_rad == "" ? 0d : double.Parse(var__main_rad, (System.IFormatProvider)cul))).ToString(var__main_fmt, (System.IFormatProvider)cul) : ((int)((var__main_az == "" ? 0d : double.Parse(var__main_az, (System.IFormatProvider)cul)) * (var__main_rad == "" ? 0d : double.Parse(var__main_rad, (System.IFormatProvider)cul)))).ToString(var__main_fmt, (System.IFormatProvider)cul)) + '\u00B0'.ToString((System.IFormatProvider)cul), 9, 5,global::System.Convert.ToInt32(62),global::System.Convert.ToInt32(400),global::System.Convert.ToInt32(400),global::System.Drawing.Color.FromArgb(global::System.Convert.ToInt32(-10496)));
				  this.__main_frmmooncalendar.drawString(this.__main_frmmooncalendar.graphics, global::System.Convert.ToString("Magnitude"), 8, 5,global::System.Convert.ToInt32(77),global::System.Convert.ToInt32(400),global::System.Convert.ToInt32(400),global::System.Drawing.Color.FromArgb(global::System.Convert.ToInt32(-3750970)));
				  var__main_fmt = "N2".ToLower(cul);
				  this.__main_frmmooncalendar.drawString(this.__main_frmmooncalendar.graphics, (var__main_fmt[0] != 'd' ? double.Parse(__main_magnitudemoon(), (System.IFormatProvider)cul).ToString(var__main_fmt, (System.IFormatProvider)cul) : ((int)double.Parse(__main_magnitudemoon(), (System.IFormatProvider)cul)).ToString(var__main_fmt, (System.IFormatProvider)cul)), 9, 5,global::System.Convert.ToInt32(88),global::System.Convert.ToInt32(400),global::System.Convert.ToInt32(400),global::System.Drawing.Color.FromArgb(global::System.Convert.ToInt32(-10496)));
				  this.__main_frmmooncalendar.drawString(this.__main_frmmooncalendar.graphics, global::System.Convert.ToString("Distance"), 8, 5,global::System.Convert.ToInt32(103),global::System.Convert.ToInt32(400),global::System.Convert.ToInt32(400),global::System.Drawing.Color.FromArgb(global::System.Convert.ToInt32(-3750970)));
				  var__main_fmt = "N0".ToLower(cul);
				  this.__main_frmmooncalendar.drawString(this.__main_frmmooncalendar.graphics, (var__main_fmt[0] != 'd' ? (var__main_r_moon == "" ? 0d : double.Parse(var__main_r_moon, (System.IFormatProvider)cul)).ToString(var__main_fmt, (System.IFormatProvider)cul) : ((int)(var__main_r_moon == "" ? 0d : double.Parse(var__main_r_moon, (System.IFormatProvider)cul))).ToString(var__main_fmt, (System.IFormatProvider)cul)) + "km", 9, 5,global::System.Convert.ToInt32(114),global::System.Convert.ToInt32(400),global::System.Convert.ToInt32(400),global::System.Drawing.Color.FromArgb(global::System.Convert.ToInt32(-10496)));
				  var__main_result = "";
			  } catch (Exception e) {
				  ShowError(e, "__main_lv2_selectionchanged");
				  var__main_result = "";
			  }
			  return var__main_result;
		  }

		  private string __main_showmoonphaseimage(string var__main_x) {
			  try {
				  this.__main_frmmooncalendar.line(this.__main_frmmooncalendar.graphics,global::System.Convert.ToInt32(0),global::System.Convert.ToInt32(20),global::System.Convert.ToInt32(240),global::System.Convert.ToInt32(130),global::System.Drawing.Color.FromArgb(global::System.Convert.ToInt32(-16777216)),global::System.Convert.ToBoolean(true),global::System.Convert.ToBoolean(true));
				  this.__main_frmmooncalendar.drawImage(this.__main_frmmooncalendar.graphics,this.Other.GetBitmapFromString(this.__main_ilphase[(int)Math.Floor(var__main_x == "" ? 0d : double.Parse(var__main_x, (System.IFormatProvider)cul))]),global::System.Convert.ToInt32(120),global::System.Convert.ToInt32(25),global::System.Convert.ToInt32(220),global::System.Convert.ToInt32(125));
				  return "";
			  } catch (Exception e) {
				  ShowError(e, "__main_showmoonphaseimage");
				  return "";
			  }
		  }

		  private string __main_mnuminimize_click() {
			  try {
				  this.__main_hard.ShowTodayScreen();
				  return "";
			  } catch (Exception e) {
				  ShowError(e, "__main_mnuminimize_click");
				  return "";
			  }
		  }

		  private string __main_drawcrosshairs() {
			  try {
				  this.__main_frmenlarge.line(this.__main_frmenlarge.graphics,global::System.Convert.ToInt32(100),global::System.Convert.ToInt32(120),global::System.Convert.ToInt32(115),global::System.Convert.ToInt32(120),global::System.Drawing.Color.White,global::System.Convert.ToBoolean(false),global::System.Convert.ToBoolean(false));
				  this.__main_frmenlarge.line(this.__main_frmenlarge.graphics,global::System.Convert.ToInt32(125),global::System.Convert.ToInt32(120),global::System.Convert.ToInt32(140),global::System.Convert.ToInt32(120),global::System.Drawing.Color.White,global::System.Convert.ToBoolean(false),global::System.Convert.ToBoolean(false));
				  this.__main_frmenlarge.line(this.__main_frmenlarge.graphics,global::System.Convert.ToInt32(120),global::System.Convert.ToInt32(100),global::System.Convert.ToInt32(120),global::System.Convert.ToInt32(115),global::System.Drawing.Color.White,global::System.Convert.ToBoolean(false),global::System.Convert.ToBoolean(false));
				  this.__main_frmenlarge.line(this.__main_frmenlarge.graphics,global::System.Convert.ToInt32(120),global::System.Convert.ToInt32(125),global::System.Convert.ToInt32(120),global::System.Convert.ToInt32(140),global::System.Drawing.Color.White,global::System.Convert.ToBoolean(false),global::System.Convert.ToBoolean(false));
				  return "";
			  } catch (Exception e) {
				  ShowError(e, "__main_drawcrosshairs");
				  return "";
			  }
		  }

		  private string __main_ecliptic2equator(string var__main_elg, string var__main_ebg) {
			  string var__main_x = "";
			  string var__main_z = "";
			  string var__main_y = "";
			  string var__main_result;
			  try {
				  var__main_x = (Math.Cos(var__main_ebg == "" ? 0d : double.Parse(var__main_ebg, (System.IFormatProvider)cul)) * Math.Cos(var__main_elg == "" ? 0d : double.Parse(var__main_elg, (System.IFormatProvider)cul))).ToString((System.IFormatProvider)cul);
				  var__main_y = (Math.Cos(var__main_ebg == "" ? 0d : double.Parse(var__main_ebg, (System.IFormatProvider)cul)) * Math.Sin(var__main_elg == "" ? 0d : double.Parse(var__main_elg, (System.IFormatProvider)cul)) * Math.Cos(var__main_ep == "" ? 0d : double.Parse(var__main_ep, (System.IFormatProvider)cul)) - Math.Sin(var__main_ebg == "" ? 0d : double.Parse(var__main_ebg, (System.IFormatProvider)cul)) * Math.Sin(var__main_ep == "" ? 0d : double.Parse(var__main_ep, (System.IFormatProvider)cul))).ToString((System.IFormatProvider)cul);
				  var__main_z = (Math.Cos(var__main_ebg == "" ? 0d : double.Parse(var__main_ebg, (System.IFormatProvider)cul)) * Math.Sin(var__main_elg == "" ? 0d : double.Parse(var__main_elg, (System.IFormatProvider)cul)) * Math.Sin(var__main_ep == "" ? 0d : double.Parse(var__main_ep, (System.IFormatProvider)cul)) + Math.Sin(var__main_ebg == "" ? 0d : double.Parse(var__main_ebg, (System.IFormatProvider)cul)) * Math.Cos(var__main_ep == "" ? 0d : double.Parse(var__main_ep, (System.IFormatProvider)cul))).ToString((System.IFormatProvider)cul);
				  this.var__main_raz = global::System.Convert.ToString(__main_atnq(var__main_y, var__main_x));
				  this.var__main_dez = global::System.Convert.ToString(Math.Atan((var__main_z == "" ? 0d : double.Parse(var__main_z, (System.IFormatProvider)cul)) / Math.Sqrt((var__main_x == "" ? 0d : double.Parse(var__main_x, (System.IFormatProvider)cul)) * (var__main_x == "" ? 0d : double.Parse(var__main_x, (System.IFormatProvider)cul)) + (var__main_y == "" ? 0d : double.Parse(var__main_y, (System.IFormatProvider)cul)) * (var__main_y == "" ? 0d : double.Parse(var__main_y, (System.IFormatProvider)cul)))).ToString((System.IFormatProvider)cul));
				  var__main_result = "";
			  } catch (Exception e) {
				  ShowError(e, "__main_ecliptic2equator");
				  var__main_result = "";
			  }
			  return var__main_result;
		  }
	  }
  }

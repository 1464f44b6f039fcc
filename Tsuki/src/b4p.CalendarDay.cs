  using System;
  using System.Drawing;
  using System.Windows.Forms;
  using System.Resources;
  using Telnorel.EnhancedControls;



  namespace Telnorel {
	  public partial class b4p {

		  /// <summary>
		  /// Handles a change of the selected row in __main_lv2 and draws the moon data for that
		  /// day. The row's "Age [d]" value picks the phase image. The "Day" text is parsed into
		  /// ticks and passed on as a time value. The sun and moon routines then run, and four
		  /// labelled values are drawn at fixed y positions. Any exception goes to ShowError, and
		  /// the method returns "" either way.
		  /// </summary>
		  private string __main_lv2_selectionchanged() {
			  string var__main_day = "";
			  string var__main_ticks = "";
			  string var__main_fmt = "";
			  string var__main_result;
			  try {
				  __main_showmoonphaseimage(this.__main_lv2.Cellget("Age [d]",this.__main_lv2.SelectedRow));
				  // Lowering and then upper-casing every m turns the pattern into "dd/MM/yyyy", so
				  // the month letters are capitals and the day and year letters stay lowercase.
				  this.dateFormat = "dd/mm/yyyy".ToLower(cul).Replace("m","M");
				  var__main_day = this.__main_lv2.Cellget("Day",this.__main_lv2.SelectedRow);
				  var__main_ticks = this.Other.DateTimeParse(var__main_day,this.dateFormat).ToString(cul);
				  // The day fraction in var__main_m_time is scaled by TimeSpan.TicksPerDay
				  // (864,000,000,000) and added to the date's ticks, so 0.5 adds 432,000,000,000
				  // ticks, which is 12 hours. An empty string on either side counts as 0.
				  __main_juliandate(((var__main_ticks == "" ? 0d : double.Parse(var__main_ticks, cul)) + (var__main_m_time == "" ? 0d : double.Parse(var__main_m_time, cul)) * TimeSpan.TicksPerDay).ToString(cul));
				  // The drawing below reads var__main_ho, var__main_az, var__main_rad and
				  // var__main_r_moon, none of which is set in this method.
				  __main_sunposition();
				  __main_moonposition("1");
				  this.__main_frmmooncalendar.drawString(this.__main_frmmooncalendar.graphics, "Altitude", 8, 5,25,400,400,global::System.Drawing.Color.FromArgb(-3750970));
				  var__main_fmt = "N2".ToLower(cul);
				  // "N2" lowered is "n2", whose first letter is not 'd', so the double branch
				  // runs. With var__main_ho 0.5 and var__main_rad 57.29578, the product 28.64789
				  // is drawn as "28.65°".
				  this.__main_frmmooncalendar.drawString(this.__main_frmmooncalendar.graphics, (var__main_fmt[0] != 'd' ? ((var__main_ho == "" ? 0d : double.Parse(var__main_ho, cul)) * (var__main_rad == "" ? 0d : double.Parse(var__main_rad, cul))).ToString(var__main_fmt, cul) : ((int)((var__main_ho == "" ? 0d : double.Parse(var__main_ho, cul)) * (var__main_rad == "" ? 0d : double.Parse(var__main_rad, cul)))).ToString(var__main_fmt, cul)) + '\u00B0'.ToString(cul), 9, 5,36,400,400,global::System.Drawing.Color.FromArgb(-10496));
				  this.__main_frmmooncalendar.drawString(this.__main_frmmooncalendar.graphics, "Azimuth", 8, 5,51,400,400,global::System.Drawing.Color.FromArgb(-3750970));
				  var__main_fmt = "N2".ToLower(cul);
				  this.__main_frmmooncalendar.drawString(this.__main_frmmooncalendar.graphics, (var__main_fmt[0] != 'd' ? ((var__main_az == "" ? 0d : double.Parse(var__main_az, cul)) * (var__main_rad == "" ? 0d : double.Parse(var__main_rad, cul))).ToString(var__main_fmt, cul) : ((int)((var__main_az == "" ? 0d : double.Parse(var__main_az, cul)) * (var__main_rad == "" ? 0d : double.Parse(var__main_rad, cul)))).ToString(var__main_fmt, cul)) + '\u00B0'.ToString(cul), 9, 5,62,400,400,global::System.Drawing.Color.FromArgb(-10496));
				  this.__main_frmmooncalendar.drawString(this.__main_frmmooncalendar.graphics, "Magnitude", 8, 5,77,400,400,global::System.Drawing.Color.FromArgb(-3750970));
				  var__main_fmt = "N2".ToLower(cul);
				  // Here double.Parse gets the result of __main_magnitudemoon with no empty-string
				  // check, so a non-numeric return throws and ends in the catch, skipping the
				  // distance line.
				  this.__main_frmmooncalendar.drawString(this.__main_frmmooncalendar.graphics, (var__main_fmt[0] != 'd' ? double.Parse(__main_magnitudemoon(), cul).ToString(var__main_fmt, cul) : ((int)double.Parse(__main_magnitudemoon(), cul)).ToString(var__main_fmt, cul)), 9, 5,88,400,400,global::System.Drawing.Color.FromArgb(-10496));
				  this.__main_frmmooncalendar.drawString(this.__main_frmmooncalendar.graphics, "Distance", 8, 5,103,400,400,global::System.Drawing.Color.FromArgb(-3750970));
				  var__main_fmt = "N0".ToLower(cul);
				  // "n0" gives a whole number with the culture's group separators, and "km" is
				  // appended.
				  this.__main_frmmooncalendar.drawString(this.__main_frmmooncalendar.graphics, (var__main_fmt[0] != 'd' ? (var__main_r_moon == "" ? 0d : double.Parse(var__main_r_moon, cul)).ToString(var__main_fmt, cul) : ((int)(var__main_r_moon == "" ? 0d : double.Parse(var__main_r_moon, cul))).ToString(var__main_fmt, cul)) + "km", 9, 5,114,400,400,global::System.Drawing.Color.FromArgb(-10496));
				  var__main_result = "";
			  } catch (Exception e) {
				  ShowError(e, "__main_lv2_selectionchanged");
				  var__main_result = "";
			  }
			  return var__main_result;
		  }

		  /// <summary>
		  /// Calls line in black over the box from (0,20) to (240,130), then draws the phase bitmap
		  /// into (120,25)-(220,125). The age is floored to pick the bitmap from __main_ilphase, so
		  /// age 14.7 uses index 14. An index outside the array throws, and ShowError reports it.
		  /// </summary>
		  private string __main_showmoonphaseimage(string var__main_x) {
			  try {
				  this.__main_frmmooncalendar.line(this.__main_frmmooncalendar.graphics,0,20,240,130,global::System.Drawing.Color.FromArgb(-16777216),true,true);
				  this.__main_frmmooncalendar.drawImage(this.__main_frmmooncalendar.graphics,this.Other.GetBitmapFromString(this.__main_ilphase[(int)Math.Floor(var__main_x == "" ? 0d : double.Parse(var__main_x, cul))]),120,25,220,125);
				  return "";
			  } catch (Exception e) {
				  ShowError(e, "__main_showmoonphaseimage");
				  return "";
			  }
		  }

		  /// <summary>
		  /// Calls ShowTodayScreen on __main_hard and reports any failure through ShowError.
		  /// </summary>
		  private string __main_mnuminimize_click() {
			  try {
				  this.__main_hard.ShowTodayScreen();
				  return "";
			  } catch (Exception e) {
				  ShowError(e, "__main_mnuminimize_click");
				  return "";
			  }
		  }

		  /// <summary>
		  /// Draws four 15-pixel white arms around the point (120,120), leaving a gap from 115 to
		  /// 125 on each axis so the centre stays uncovered.
		  /// </summary>
		  private string __main_drawcrosshairs() {
			  try {
				  this.__main_frmenlarge.line(this.__main_frmenlarge.graphics,100,120,115,120,global::System.Drawing.Color.White,false,false);
				  this.__main_frmenlarge.line(this.__main_frmenlarge.graphics,125,120,140,120,global::System.Drawing.Color.White,false,false);
				  this.__main_frmenlarge.line(this.__main_frmenlarge.graphics,120,100,120,115,global::System.Drawing.Color.White,false,false);
				  this.__main_frmenlarge.line(this.__main_frmenlarge.graphics,120,125,120,140,global::System.Drawing.Color.White,false,false);
				  return "";
			  } catch (Exception e) {
				  ShowError(e, "__main_drawcrosshairs");
				  return "";
			  }
		  }

		  /// <summary>
		  /// Rotates ecliptic longitude var__main_elg and latitude var__main_ebg, in radians, about
		  /// the x axis by the angle in var__main_ep. The results go into the fields var__main_raz
		  /// and var__main_dez rather than the return value, which is always "".
		  /// </summary>
		  private string __main_ecliptic2equator(string var__main_elg, string var__main_ebg) {
			  string var__main_x = "";
			  string var__main_z = "";
			  string var__main_y = "";
			  string var__main_result;
			  try {
				  // With elg = 0 and ebg = 0 the vector is x = 1, y = 0, z = 0, so var__main_dez
				  // becomes 0.
				  var__main_x = (Math.Cos(var__main_ebg == "" ? 0d : double.Parse(var__main_ebg, cul)) * Math.Cos(var__main_elg == "" ? 0d : double.Parse(var__main_elg, cul))).ToString(cul);
				  var__main_y = (Math.Cos(var__main_ebg == "" ? 0d : double.Parse(var__main_ebg, cul)) * Math.Sin(var__main_elg == "" ? 0d : double.Parse(var__main_elg, cul)) * Math.Cos(var__main_ep == "" ? 0d : double.Parse(var__main_ep, cul)) - Math.Sin(var__main_ebg == "" ? 0d : double.Parse(var__main_ebg, cul)) * Math.Sin(var__main_ep == "" ? 0d : double.Parse(var__main_ep, cul))).ToString(cul);
				  var__main_z = (Math.Cos(var__main_ebg == "" ? 0d : double.Parse(var__main_ebg, cul)) * Math.Sin(var__main_elg == "" ? 0d : double.Parse(var__main_elg, cul)) * Math.Sin(var__main_ep == "" ? 0d : double.Parse(var__main_ep, cul)) + Math.Sin(var__main_ebg == "" ? 0d : double.Parse(var__main_ebg, cul)) * Math.Cos(var__main_ep == "" ? 0d : double.Parse(var__main_ep, cul))).ToString(cul);
				  this.var__main_raz = __main_atnq(var__main_y, var__main_x);
				  // When x and y are both 0, the division gives ±Infinity and Math.Atan returns
				  // ±π/2, so latitudes at ±90° still give a value.
				  this.var__main_dez = Math.Atan((var__main_z == "" ? 0d : double.Parse(var__main_z, cul)) / Math.Sqrt((var__main_x == "" ? 0d : double.Parse(var__main_x, cul)) * (var__main_x == "" ? 0d : double.Parse(var__main_x, cul)) + (var__main_y == "" ? 0d : double.Parse(var__main_y, cul)) * (var__main_y == "" ? 0d : double.Parse(var__main_y, cul)))).ToString(cul);
				  var__main_result = "";
			  } catch (Exception e) {
				  ShowError(e, "__main_ecliptic2equator");
				  var__main_result = "";
			  }
			  return var__main_result;
		  }
	  }
  }

/*
 * Draws the moon-phase and libration panels and turns Julian day numbers into calendar text.
 * __main_animatephases reads shared string fields such as moon age, illuminated fraction,
 * longitudes and distances. It parses each with the shared culture cul, treating an empty string
 * as 0, and paints text, icons and a small Sun–Moon diagram onto __main_frmmoonphases, calling
 * __main_jddatetime for its date label. __main_showlibrationscene picks an image and distance
 * label by the index in var__main_lib. Every method catches its own exceptions and passes them to
 * ShowError.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Security.Principal;
using Telnorel.EnhancedControls;

namespace Telnorel{
   public partial class b4p {

      private string __main_animatephases(){string var__main_rm="";try{string var__main_dtei="",var__main_phs="",var__main_fdat="",var__main_dt="",var__main_mx="",var__main_my="",var__main_fmt="",var__main_i="",var__main_mn="",var__main_phk="";
// Mode "1" yields the date followed by the time of day, computed from var__main_jd plus
// var__main_deltat; the suffix "LT" is appended to that text.
__main_buttphdate.Text = __main_jddatetime( ( ( var__main_jd == "" ? 0 : double.Parse(var__main_jd, cul) ) + ( var__main_deltat == "" ? 0 : double.Parse(var__main_deltat, cul) ) ).ToString(cul),"1")+"LT";
// Drawn in opaque black (ARGB -16777216) before any text or icon, so everything painted later
// lands on top of it.
__main_frmmoonphases.line( __main_frmmoonphases.graphics, 0,0,240,270,Color.FromArgb(-16777216),true,true);
// The age is floored to pick the icon, so an age of 29.6 shows icon 29; an index outside
// __main_ilphaseicon throws and ends in ShowError.
__main_frmmoonphases.drawImage( __main_frmmoonphases.graphics,this.Other.GetBitmapFromString( __main_ilphaseicon[( (int) (Math.Floor((var__main_mage == "" ? 0 : double.Parse(var__main_mage, cul))))) ]),20,50,52,82);
// The text block is drawn only when var__main_nodata is not "true" (any case); the icons and
// diagram below are drawn either way.
if((((!(var__main_nodata.ToLower(cul) == "true"))).ToString(cul).ToLower(cul).ToLower(cul) == "true")){
// "N1" starts with 'n', so the double branch formats the age with one decimal. The fraction
// var__main_kf is shown as a percent, so 0.4567 becomes 45.7%.
__main_frmmoonphases.drawString( __main_frmmoonphases.graphics,"Moon Age: "+( ("N1".ToLower(cul))[0] != 'd' ? (var__main_mage == "" ? 0 : double.Parse(var__main_mage, cul)).ToString("N1".ToLower(cul), cul) : ((int) (var__main_mage == "" ? 0 : double.Parse(var__main_mage, cul))).ToString("N1".ToLower(cul), cul) )+" ("+Math.Round( var__main_kf == "" ? 0 : double.Parse(var__main_kf, cul) * 100,1).ToString(cul)+"%)",9,5,25,400,400,Color.FromArgb(-1));
var__main_mn="0";
do{
// The age is rounded to a whole day, and Math.Round rounds halves to even: 14.6 gives "15" (Full),
// 29.5 gives "30" (New), 0.5 gives "0". A result outside 0–30 matches no case and leaves the phase
// name empty.
switch (Math.Round( var__main_mage == "" ? 0 : double.Parse(var__main_mage, cul),0).ToString(cul)){
case "29":case "30":case "0":case "1":
var__main_phs="New";
var__main_mn="1";
break;
case "2":case "3":case "4":case "5":
var__main_phs="Waxing crescent";
var__main_mn="1";
break;
case "6":case "7":case "8":
var__main_phs="First quarter";
var__main_mn="1";
break;
case "9":case "10":case "11":case "12":case "13":
var__main_phs="Waxing gibbous";
var__main_mn="1";
break;
case "14":case "15":
var__main_phs="Full";
var__main_mn="1";
break;
case "16":case "17":case "18":case "19":case "20":
var__main_phs="Waning gibbous";
var__main_mn="1";
break;
case "21":case "22":case "23":
var__main_phs="Last quarter";
var__main_mn="1";
break;
case "24":case "25":case "26":case "27":case "28":
var__main_phs="Waning crescent";
var__main_mn="1";
break;
}
// The rounded value's string is never empty, so the loop ends after its first pass whatever the
// switch matched.
if ((var__main_mn == "1")||(Math.Round( var__main_mage == "" ? 0 : double.Parse(var__main_mage, cul),0).ToString(cul) != "")){
break;
}
var__main_mn="0";
}while(true);
__main_frmmoonphases.drawString( __main_frmmoonphases.graphics,var__main_phs,8,65,61,400,400,Color.FromArgb(-1));
__main_frmmoonphases.drawString( __main_frmmoonphases.graphics,"Phase: "+Math.Round( var__main_ph_moon == "" ? 0 : double.Parse(var__main_ph_moon, cul),1).ToString(cul)+"°".ToString(cul),9,162,25,400,400,Color.FromArgb(-1));
__main_frmmoonphases.drawString( __main_frmmoonphases.graphics,"Size: "+Math.Round( var__main_sd_moon == "" ? 0 : double.Parse(var__main_sd_moon, cul),1).ToString(cul)+"'",9,162,40,400,400,Color.FromArgb(-1));
__main_frmmoonphases.drawString( __main_frmmoonphases.graphics,"Mag: "+Math.Round( ( double.Parse(__main_magnitudemoon(), cul)),1).ToString(cul),9,162,55,400,400,Color.FromArgb(-1));
__main_frmmoonphases.drawString( __main_frmmoonphases.graphics,"L Moon: "+Math.Round( ( var__main_l_moon == "" ? 0 : double.Parse(var__main_l_moon, cul) ) * ( var__main_rad == "" ? 0 : double.Parse(var__main_rad, cul) ),1).ToString(cul)+"°".ToString(cul),8,5,215,400,400,Color.FromArgb(-1));
__main_frmmoonphases.drawString( __main_frmmoonphases.graphics,"L Sun: "+Math.Round( ( var__main_l_sun == "" ? 0 : double.Parse(var__main_l_sun, cul) ) * ( var__main_rad == "" ? 0 : double.Parse(var__main_rad, cul) ),1).ToString(cul)+"°".ToString(cul),8,5,228,400,400,Color.FromArgb(-1));
// "N0" rounds the Moon distance to whole kilometres with group separators; "N5" below keeps five
// decimals for the Sun distance in AU.
__main_frmmoonphases.drawString( __main_frmmoonphases.graphics,"D Moon: "+( ("N0".ToLower(cul))[0] != 'd' ? (var__main_r_moon == "" ? 0 : double.Parse(var__main_r_moon, cul)).ToString("N0".ToLower(cul), cul) : ((int) (var__main_r_moon == "" ? 0 : double.Parse(var__main_r_moon, cul))).ToString("N0".ToLower(cul), cul) )+"km",8,135,215,400,400,Color.FromArgb(-1));
__main_frmmoonphases.drawString( __main_frmmoonphases.graphics,"D Sun: "+( ("N5".ToLower(cul))[0] != 'd' ? (var__main_r_sun == "" ? 0 : double.Parse(var__main_r_sun, cul)).ToString("N5".ToLower(cul), cul) : ((int) (var__main_r_sun == "" ? 0 : double.Parse(var__main_r_sun, cul))).ToString("N5".ToLower(cul), cul) )+"AU",8,135,228,400,400,Color.FromArgb(-1));
}
// The box 104–136 by 134–166 is centred on (120,150), the same centre the Sun marker below is
// placed around.
__main_frmmoonphases.drawImage( __main_frmmoonphases.graphics,this.Other.GetBitmapFromString( __main_ilicons[2]),104,134,136,166);
// The Sun marker sits at angle l_sun + pi, r_sun × 65 pixels from (120,150), and y is subtracted
// because screen y grows downward. For example, l_sun = 0 and r_sun = 1 give cos(pi) = -1, so x =
// 55 and y = 150.
var__main_mx= ( 120 + Math.Cos( ( var__main_l_sun == "" ? 0 : double.Parse(var__main_l_sun, cul) ) + ( var__main_pi == "" ? 0 : double.Parse(var__main_pi, cul) ) ) * ( var__main_r_sun == "" ? 0 : double.Parse(var__main_r_sun, cul) ) * 65 ).ToString(cul);
var__main_my= ( 150 - Math.Sin( ( var__main_l_sun == "" ? 0 : double.Parse(var__main_l_sun, cul) ) + ( var__main_pi == "" ? 0 : double.Parse(var__main_pi, cul) ) ) * ( var__main_r_sun == "" ? 0 : double.Parse(var__main_r_sun, cul) ) * 65 ).ToString(cul);
// Filled circle of radius 5 in ARGB -16711681 (opaque cyan).
__main_frmmoonphases.circle( __main_frmmoonphases.graphics,((int) (var__main_mx == "" ? 0 : double.Parse(var__main_mx, cul))),((int) (var__main_my == "" ? 0 : double.Parse(var__main_my, cul))),5,Color.FromArgb(-16711681),true);
// The Moon is placed 15 pixels from the Sun marker, not from the centre, in the direction of
// l_moon, then drawn as a white circle of radius 2.
var__main_mx= ( ( var__main_mx == "" ? 0 : double.Parse(var__main_mx, cul) ) + Math.Cos( var__main_l_moon == "" ? 0 : double.Parse(var__main_l_moon, cul) ) * 15 ).ToString(cul);
var__main_my= ( ( var__main_my == "" ? 0 : double.Parse(var__main_my, cul) ) - Math.Sin( var__main_l_moon == "" ? 0 : double.Parse(var__main_l_moon, cul) ) * 15 ).ToString(cul);
__main_frmmoonphases.circle( __main_frmmoonphases.graphics,((int) (var__main_mx == "" ? 0 : double.Parse(var__main_mx, cul))),((int) (var__main_my == "" ? 0 : double.Parse(var__main_my, cul))),2,Color.FromArgb(-1),true);
return "";
}catch(Exception __exError){
 ShowError(__exError,"__main_animatephases");var__main_rm="";
}return var__main_rm;
}
      /// <summary>
      /// The index var__main_lib is truncated to int and selects both the image and the matching
      /// entry of var__main_mld. An index out of range in either list is caught, reported through
      /// ShowError, and returns "".
      /// </summary>
      private string __main_showlibrationscene(){try{
__main_frmlibration.drawImage( __main_frmlibration.graphics,this.Other.GetBitmapFromString( __main_illib[( (int) ( var__main_lib == "" ? 0 : double.Parse(var__main_lib, cul))) ]),0,20);
__main_buttlabd.Text = (((string[]) var__main_mld)[( (int) ( var__main_lib == "" ? 0 : double.Parse(var__main_lib, cul))) ])+"km";
return "";
}catch(Exception __exError){
 ShowError(__exError,"__main_showlibrationscene");return "";
}}
      /// <summary>
      /// Converts a Julian day to a calendar date. Example: JD 2451545.0 gives p = 2451545, w =
      /// 0.5, i = 15, d = 2451558, a = 2453082, v = 6715, e = 2452653 and b = 14. That yields day
      /// 1.5, month 1 and year 2000, so mode "0" returns "01/01/2000" and the hour is 12.
      /// </summary>
      private string __main_jddatetime(string var__main_jdt,string var__main_modus){string var__main_rm="";try{string var__main_a="",var__main_b="",var__main_c="",var__main_d="",var__main_e="",var__main_fmt="",var__main_g="",var__main_i="",var__main_m="",var__main_o="",var__main_p="",var__main_q="",var__main_r="",var__main_s="",var__main_t="",var__main_u="",var__main_v="",var__main_w="",var__main_x="",var__main_y="";
// Julian days begin at noon, so 0.5 is added before splitting the value into the whole day p and
// the fraction w.
var__main_g= ( ( var__main_jdt == "" ? 0 : double.Parse(var__main_jdt, cul) ) + 0.5 ).ToString(cul);var__main_p=Math.Floor(( var__main_g == "" ? 0 : double.Parse(var__main_g, cul) )).ToString(cul);var__main_w= ( ( var__main_g == "" ? 0 : double.Parse(var__main_g, cul) ) - ( var__main_p == "" ? 0 : double.Parse(var__main_p, cul) ) ).ToString(cul);
// From day 2299161, the first Gregorian date, the skipped century leap days i − floor(i/4) are
// added back. Earlier days stay on the Julian calendar with d = p.
if(( ( var__main_p == "" ? 0 : double.Parse(var__main_p, cul) ) >= 2299161 )){
var__main_i=Math.Floor(( ( ( var__main_p == "" ? 0 : double.Parse(var__main_p, cul) ) - 1867216.25 ) / 36524.25 )).ToString(cul);var__main_d= ( ( ( var__main_p == "" ? 0 : double.Parse(var__main_p, cul) ) + 1 ) + ( var__main_i == "" ? 0 : double.Parse(var__main_i, cul) ) - Math.Floor(( ( var__main_i == "" ? 0 : double.Parse(var__main_i, cul) ) / 4 )) ).ToString(cul);
}
if(( ( var__main_p == "" ? 0 : double.Parse(var__main_p, cul) ) < 2299161 )){
var__main_d=var__main_p;
}
// From a, the code derives a year count v, the days e in whole years, a month index b, and the day
// of month plus fraction in m.
var__main_a= ( ( var__main_d == "" ? 0 : double.Parse(var__main_d, cul) ) + 1524 ).ToString(cul);var__main_v=Math.Floor(( ( ( var__main_a == "" ? 0 : double.Parse(var__main_a, cul) ) - 122.1 ) / 365.25 )).ToString(cul);var__main_e=Math.Floor(( 365.25 * ( var__main_v == "" ? 0 : double.Parse(var__main_v, cul) ) )).ToString(cul);var__main_b=Math.Floor(( ( ( var__main_a == "" ? 0 : double.Parse(var__main_a, cul) ) - ( var__main_e == "" ? 0 : double.Parse(var__main_e, cul) ) ) / 30.6001 )).ToString(cul);var__main_m= ( ( ( ( var__main_a == "" ? 0 : double.Parse(var__main_a, cul) ) - ( var__main_e == "" ? 0 : double.Parse(var__main_e, cul) ) ) - Math.Floor(( 30.6001 * ( var__main_b == "" ? 0 : double.Parse(var__main_b, cul) ) )) ) + ( var__main_w == "" ? 0 : double.Parse(var__main_w, cul) ) ).ToString(cul);
// With b at most 13 the month is March–December of year v − 4716. With b of 14 or 15 it is January
// or February, counted one year later as v − 4715.
if(( ( var__main_b == "" ? 0 : double.Parse(var__main_b, cul) ) <= 13 )){
var__main_q= ( ( var__main_b == "" ? 0 : double.Parse(var__main_b, cul) ) - 1 ).ToString(cul);var__main_o= ( ( var__main_v == "" ? 0 : double.Parse(var__main_v, cul) ) - 4716 ).ToString(cul);
}
if(( ( var__main_b == "" ? 0 : double.Parse(var__main_b, cul) ) > 13 )){
var__main_q= ( ( var__main_b == "" ? 0 : double.Parse(var__main_b, cul) ) - 13 ).ToString(cul);var__main_o= ( ( var__main_v == "" ? 0 : double.Parse(var__main_v, cul) ) - 4715 ).ToString(cul);
}
// u keeps the whole day, and m becomes the hours into that day, so a fraction of 0.5 becomes 12.
var__main_u=Math.Floor(( var__main_m == "" ? 0 : double.Parse(var__main_m, cul) )).ToString(cul);var__main_m= ( ( ( var__main_m == "" ? 0 : double.Parse(var__main_m, cul) ) - ( var__main_u == "" ? 0 : double.Parse(var__main_u, cul) ) ) * 24 ).ToString(cul);
do{
switch (var__main_modus){
case "0":
// "D2" starts with 'd', so the int branch zero-pads to two digits (5 → "05"). The year is appended
// unpadded.
var__main_rm= ( ("D2".ToLower(cul))[0] != 'd' ? (var__main_u == "" ? 0 : double.Parse(var__main_u, cul)).ToString("D2".ToLower(cul), cul) : ((int) (var__main_u == "" ? 0 : double.Parse(var__main_u, cul))).ToString("D2".ToLower(cul), cul) )+"/"+( ("D2".ToLower(cul))[0] != 'd' ? (var__main_q == "" ? 0 : double.Parse(var__main_q, cul)).ToString("D2".ToLower(cul), cul) : ((int) (var__main_q == "" ? 0 : double.Parse(var__main_q, cul))).ToString("D2".ToLower(cul), cul) )+"/"+var__main_o;
return var__main_rm;
case "1":
var__main_rm= ( ("D2".ToLower(cul))[0] != 'd' ? (var__main_u == "" ? 0 : double.Parse(var__main_u, cul)).ToString("D2".ToLower(cul), cul) : ((int) (var__main_u == "" ? 0 : double.Parse(var__main_u, cul))).ToString("D2".ToLower(cul), cul) )+"/"+( ("D2".ToLower(cul))[0] != 'd' ? (var__main_q == "" ? 0 : double.Parse(var__main_q, cul)).ToString("D2".ToLower(cul), cul) : ((int) (var__main_q == "" ? 0 : double.Parse(var__main_q, cul))).ToString("D2".ToLower(cul), cul) )+"/"+var__main_o+" - "+__main_hours2hhmm(var__main_m);
return var__main_rm;
case "2":
// Mode "2" gives month/day with no year, and mode "3" below gives only the time text from
// __main_hours2hhmm.
var__main_rm= ( ("D2".ToLower(cul))[0] != 'd' ? (var__main_q == "" ? 0 : double.Parse(var__main_q, cul)).ToString("D2".ToLower(cul), cul) : ((int) (var__main_q == "" ? 0 : double.Parse(var__main_q, cul))).ToString("D2".ToLower(cul), cul) )+"/"+( ("D2".ToLower(cul))[0] != 'd' ? (var__main_u == "" ? 0 : double.Parse(var__main_u, cul)).ToString("D2".ToLower(cul), cul) : ((int) (var__main_u == "" ? 0 : double.Parse(var__main_u, cul))).ToString("D2".ToLower(cul), cul) );
return var__main_rm;
case "3":
var__main_rm=__main_hours2hhmm(var__main_m);
return var__main_rm;
}
// An unknown non-empty mode leaves the loop and returns "". An empty mode is set to "0" and the
// loop repeats, giving the dd/mm/yyyy form.
if (var__main_modus != ""){
break;
}
var__main_modus="0";
}while(true);
return var__main_rm;
}catch(Exception __exError){
 ShowError(__exError,"__main_jddatetime");var__main_rm="";
}return var__main_rm;
}
      /// <summary>
      /// Only enables __main_timerlib; the method itself draws nothing.
      /// </summary>
      private string __main_buttlibplay_click(){try{
__main_timerlib.Enabled = true;
return "";
}catch(Exception __exError){
 ShowError(__exError,"__main_buttlibplay_click");return "";
}}
      

   }
}

/*
 * Computes the Moon's position for the Julian date in var__main_jd by summing fixed cosine series
 * in Julian centuries for ecliptic longitude, ecliptic latitude and horizontal parallax, then
 * derives distance, lit fraction, an age-like value and apparent diameter from them. Results and
 * inputs live in shared var__main_ fields held as culture-formatted strings, so every step parses
 * with ParseNumber and writes back with ToString(cul). var__main_l_sun must already be set before
 * the call, since the phase step reads it. The ecliptic coordinates are then handed to
 * __main_ecliptic2equator, optionally corrected with __main_geocentric2topocentricii when the flag
 * is "1", and finally passed through __main_azimuth.
 */
namespace Telnorel {
	public partial class b4p {

/// <summary>
/// The string argument is only compared with "1" to choose the topocentric branch; the return value
/// is "" on every path, so callers read the results from the var__main_ fields this method writes
/// (l_moon, b_moon, p_moon, r_moon, kf, ph_moon, mage, sd_moon and, in the branch, raz, dez).
/// </summary>
string __main_moonposition(string var__main_topocentric)
 {string returnValue = "";
// Any exception anywhere in the chain, including a failing ParseNumber on a field that was never
// set, ends in the catch below, which reports it through ShowError and leaves whatever fields were
// already overwritten in their partly updated state.
try {
// Time in Julian centuries, kept only as a local string and re-parsed by every term below; for
// example var__main_jd = 2460000 gives (8455 + 0.00074074) / 36525, about 0.231485.
string var__main_t = ((ParseNumber(var__main_jd) - 2451545 + 0.00074074) / 36525).ToString(cul);
 // Mean term of the longitude in degrees, not reduced to 0..360: with T = 0.231485 the linear part
 // is about 481267.8811 * 0.231485 = 111406.3, so the sum is about 111624.6 degrees, and the
 // quadratic part adds only about -0.00008.
 var__main_l_moon = ((218.3166 + 481267.8811 * ParseNumber(var__main_t)) - (0.0015 * ParseNumber(var__main_t) * ParseNumber(var__main_t))).ToString(cul);


//Länge des Mondes

 var__main_l_moon = (ParseNumber(var__main_l_moon) + 6.2888 * System.Math.Cos((477198.868 * ParseNumber(var__main_t) + 44.963) / ParseNumber(var__main_rad))).ToString(cul);
 // Each of these lines adds one periodic term A * cos((k * T + phase) / var__main_rad): the
 // argument is built in degrees and divided by var__main_rad before System.Math.Cos, which takes
 // radians, so var__main_rad is used as the degrees-per-radian factor; the amplitudes A are
 // degrees, added to the degree sum started above, and the partial sum goes back through text
 // after every term.
 var__main_l_moon = (ParseNumber(var__main_l_moon) + 1.274 * System.Math.Cos((413335.35 * ParseNumber(var__main_t) + 10.74) / ParseNumber(var__main_rad))).ToString(cul);
 var__main_l_moon = (ParseNumber(var__main_l_moon) + 0.6583 * System.Math.Cos((890534.22 * ParseNumber(var__main_t) + 145.7) / ParseNumber(var__main_rad))).ToString(cul);
 var__main_l_moon = (ParseNumber(var__main_l_moon) + 0.2136 * System.Math.Cos((954397.74 * ParseNumber(var__main_t) + 179.93) / ParseNumber(var__main_rad))).ToString(cul);
 var__main_l_moon = (ParseNumber(var__main_l_moon) + 0.1851 * System.Math.Cos((35999.05 * ParseNumber(var__main_t) + 87.53) / ParseNumber(var__main_rad))).ToString(cul);
 var__main_l_moon = (ParseNumber(var__main_l_moon) + 0.1144 * System.Math.Cos((966404 * ParseNumber(var__main_t) + 276.5) / ParseNumber(var__main_rad))).ToString(cul);
 var__main_l_moon = (ParseNumber(var__main_l_moon) + 0.0588 * System.Math.Cos((63863.5 * ParseNumber(var__main_t) + 124.2) / ParseNumber(var__main_rad))).ToString(cul);
 var__main_l_moon = (ParseNumber(var__main_l_moon) + 0.0571 * System.Math.Cos((377336.3 * ParseNumber(var__main_t) + 13.2) / ParseNumber(var__main_rad))).ToString(cul);
 var__main_l_moon = (ParseNumber(var__main_l_moon) + 0.0533 * System.Math.Cos((1367733.1 * ParseNumber(var__main_t) + 280.7) / ParseNumber(var__main_rad))).ToString(cul);
 var__main_l_moon = (ParseNumber(var__main_l_moon) + 0.0458 * System.Math.Cos((854535.2 * ParseNumber(var__main_t) + 148.2) / ParseNumber(var__main_rad))).ToString(cul);
 var__main_l_moon = (ParseNumber(var__main_l_moon) + 0.0409 * System.Math.Cos((441199.8 * ParseNumber(var__main_t) + 47.4) / ParseNumber(var__main_rad))).ToString(cul);
 var__main_l_moon = (ParseNumber(var__main_l_moon) + 0.0347 * System.Math.Cos((445267.1 * ParseNumber(var__main_t) + 27.9) / ParseNumber(var__main_rad))).ToString(cul);
 var__main_l_moon = (ParseNumber(var__main_l_moon) + 0.0304 * System.Math.Cos((513197.9 * ParseNumber(var__main_t) + 222.5) / ParseNumber(var__main_rad))).ToString(cul);
 var__main_l_moon = (ParseNumber(var__main_l_moon) + 0.0154 * System.Math.Cos((75870 * ParseNumber(var__main_t) + 41) / ParseNumber(var__main_rad))).ToString(cul);
 var__main_l_moon = (ParseNumber(var__main_l_moon) + 0.0125 * System.Math.Cos((1443603 * ParseNumber(var__main_t) + 52) / ParseNumber(var__main_rad))).ToString(cul);
 var__main_l_moon = (ParseNumber(var__main_l_moon) + 0.011 * System.Math.Cos((489205 * ParseNumber(var__main_t) + 142) / ParseNumber(var__main_rad))).ToString(cul);
 var__main_l_moon = (ParseNumber(var__main_l_moon) + 0.0107 * System.Math.Cos((1303870 * ParseNumber(var__main_t) + 246) / ParseNumber(var__main_rad))).ToString(cul);
 var__main_l_moon = (ParseNumber(var__main_l_moon) + 0.01 * System.Math.Cos((1431597 * ParseNumber(var__main_t) + 315) / ParseNumber(var__main_rad))).ToString(cul);
 var__main_l_moon = (ParseNumber(var__main_l_moon) + 0.0085 * System.Math.Cos((826671 * ParseNumber(var__main_t) + 111) / ParseNumber(var__main_rad))).ToString(cul);
 var__main_l_moon = (ParseNumber(var__main_l_moon) + 0.0079 * System.Math.Cos((449334 * ParseNumber(var__main_t) + 188) / ParseNumber(var__main_rad))).ToString(cul);
 var__main_l_moon = (ParseNumber(var__main_l_moon) + 0.0068 * System.Math.Cos((926533 * ParseNumber(var__main_t) + 323) / ParseNumber(var__main_rad))).ToString(cul);
 var__main_l_moon = (ParseNumber(var__main_l_moon) + 0.0052 * System.Math.Cos((31932 * ParseNumber(var__main_t) + 107) / ParseNumber(var__main_rad))).ToString(cul);
 var__main_l_moon = (ParseNumber(var__main_l_moon) + 0.005 * System.Math.Cos((481266 * ParseNumber(var__main_t) + 205) / ParseNumber(var__main_rad))).ToString(cul);
 var__main_l_moon = (ParseNumber(var__main_l_moon) + 0.004 * System.Math.Cos((1331734 * ParseNumber(var__main_t) + 283) / ParseNumber(var__main_rad))).ToString(cul);
 var__main_l_moon = (ParseNumber(var__main_l_moon) + 0.004 * System.Math.Cos((1844932 * ParseNumber(var__main_t) + 56) / ParseNumber(var__main_rad))).ToString(cul);
 // Terms with small rates such as 133 or 1934 per century change very slowly with T and act almost
 // as constant offsets over a span of a few years.
 var__main_l_moon = (ParseNumber(var__main_l_moon) + 0.004 * System.Math.Cos((133 * ParseNumber(var__main_t) + 29) / ParseNumber(var__main_rad))).ToString(cul);
 var__main_l_moon = (ParseNumber(var__main_l_moon) + 0.0038 * System.Math.Cos((1781068 * ParseNumber(var__main_t) + 21) / ParseNumber(var__main_rad))).ToString(cul);
 var__main_l_moon = (ParseNumber(var__main_l_moon) + 0.0037 * System.Math.Cos((541062 * ParseNumber(var__main_t) + 259) / ParseNumber(var__main_rad))).ToString(cul);
 var__main_l_moon = (ParseNumber(var__main_l_moon) + 0.0028 * System.Math.Cos((1934 * ParseNumber(var__main_t) + 145) / ParseNumber(var__main_rad))).ToString(cul);
 var__main_l_moon = (ParseNumber(var__main_l_moon) + 0.0027 * System.Math.Cos((918399 * ParseNumber(var__main_t) + 182) / ParseNumber(var__main_rad))).ToString(cul);
 var__main_l_moon = (ParseNumber(var__main_l_moon) + 0.0026 * System.Math.Cos((1379739 * ParseNumber(var__main_t) + 17) / ParseNumber(var__main_rad))).ToString(cul);
 var__main_l_moon = (ParseNumber(var__main_l_moon) + 0.0024 * System.Math.Cos((99863 * ParseNumber(var__main_t) + 122) / ParseNumber(var__main_rad))).ToString(cul);
 var__main_l_moon = (ParseNumber(var__main_l_moon) + 0.0023 * System.Math.Cos((922466 * ParseNumber(var__main_t) + 163) / ParseNumber(var__main_rad))).ToString(cul);
 var__main_l_moon = (ParseNumber(var__main_l_moon) + 0.0022 * System.Math.Cos((818536 * ParseNumber(var__main_t) + 151) / ParseNumber(var__main_rad))).ToString(cul);
 var__main_l_moon = (ParseNumber(var__main_l_moon) + 0.0021 * System.Math.Cos((990397 * ParseNumber(var__main_t) + 357) / ParseNumber(var__main_rad))).ToString(cul);
 var__main_l_moon = (ParseNumber(var__main_l_moon) + 0.0021 * System.Math.Cos((71998 * ParseNumber(var__main_t) + 85) / ParseNumber(var__main_rad))).ToString(cul);
 var__main_l_moon = (ParseNumber(var__main_l_moon) + 0.0021 * System.Math.Cos((341337 * ParseNumber(var__main_t) + 16) / ParseNumber(var__main_rad))).ToString(cul);
 var__main_l_moon = (ParseNumber(var__main_l_moon) + 0.0018 * System.Math.Cos((401329 * ParseNumber(var__main_t) + 274) / ParseNumber(var__main_rad))).ToString(cul);
 var__main_l_moon = (ParseNumber(var__main_l_moon) + 0.0016 * System.Math.Cos((1856938 * ParseNumber(var__main_t) + 152) / ParseNumber(var__main_rad))).ToString(cul);
 var__main_l_moon = (ParseNumber(var__main_l_moon) + 0.0012 * System.Math.Cos((1267871 * ParseNumber(var__main_t) + 249) / ParseNumber(var__main_rad))).ToString(cul);
 var__main_l_moon = (ParseNumber(var__main_l_moon) + 0.0011 * System.Math.Cos((1920802 * ParseNumber(var__main_t) + 186) / ParseNumber(var__main_rad))).ToString(cul);
 var__main_l_moon = (ParseNumber(var__main_l_moon) + 0.0009 * System.Math.Cos((858602 * ParseNumber(var__main_t) + 129) / ParseNumber(var__main_rad))).ToString(cul);
 var__main_l_moon = (ParseNumber(var__main_l_moon) + 0.0008 * System.Math.Cos((1403732 * ParseNumber(var__main_t) + 98) / ParseNumber(var__main_rad))).ToString(cul);
 var__main_l_moon = (ParseNumber(var__main_l_moon) + 0.0007 * System.Math.Cos((790672 * ParseNumber(var__main_t) + 114) / ParseNumber(var__main_rad))).ToString(cul);
 var__main_l_moon = (ParseNumber(var__main_l_moon) + 0.0007 * System.Math.Cos((405201 * ParseNumber(var__main_t) + 50) / ParseNumber(var__main_rad))).ToString(cul);
 var__main_l_moon = (ParseNumber(var__main_l_moon) + 0.0007 * System.Math.Cos((485333 * ParseNumber(var__main_t) + 186) / ParseNumber(var__main_rad))).ToString(cul);
 var__main_l_moon = (ParseNumber(var__main_l_moon) + 0.0007 * System.Math.Cos((27864 * ParseNumber(var__main_t) + 127) / ParseNumber(var__main_rad))).ToString(cul);
 var__main_l_moon = (ParseNumber(var__main_l_moon) + 0.0006 * System.Math.Cos((111869 * ParseNumber(var__main_t) + 38) / ParseNumber(var__main_rad))).ToString(cul);
 var__main_l_moon = (ParseNumber(var__main_l_moon) + 0.0006 * System.Math.Cos((2258267 * ParseNumber(var__main_t) + 156) / ParseNumber(var__main_rad))).ToString(cul);
 var__main_l_moon = (ParseNumber(var__main_l_moon) + 0.0005 * System.Math.Cos((1908795 * ParseNumber(var__main_t) + 90) / ParseNumber(var__main_rad))).ToString(cul);
 var__main_l_moon = (ParseNumber(var__main_l_moon) + 0.0005 * System.Math.Cos((1745069 * ParseNumber(var__main_t) + 24) / ParseNumber(var__main_rad))).ToString(cul);
 var__main_l_moon = (ParseNumber(var__main_l_moon) + 0.0005 * System.Math.Cos((509131 * ParseNumber(var__main_t) + 242) / ParseNumber(var__main_rad))).ToString(cul);
 var__main_l_moon = (ParseNumber(var__main_l_moon) + 0.0004 * System.Math.Cos((39871 * ParseNumber(var__main_t) + 223) / ParseNumber(var__main_rad))).ToString(cul);
 var__main_l_moon = (ParseNumber(var__main_l_moon) + 0.0004 * System.Math.Cos((12006 * ParseNumber(var__main_t) + 187) / ParseNumber(var__main_rad))).ToString(cul);
 // Only here does the whole longitude sum switch from degrees to radians; every term above must
 // stay in degrees or this single division would give the wrong scale.
 var__main_l_moon = (ParseNumber(var__main_l_moon) / ParseNumber(var__main_rad)).ToString(cul);
 // A negative longitude gets var__main_pi2 added once, so a value just below zero moves into the
 // range just below that constant.
 if (ParseNumber(var__main_l_moon) < 0)var__main_l_moon = (ParseNumber(var__main_l_moon) + ParseNumber(var__main_pi2)).ToString(cul);


//Breite des Mondes
 var__main_b_moon = (5.1281 * System.Math.Cos((483202.019 * ParseNumber(var__main_t) + 3.273) / ParseNumber(var__main_rad))).ToString(cul);
 // The latitude sum starts fresh from its first term on the line above rather than adding to an
 // earlier value; there is no mean term, so adding all amplitudes from 5.1281 down to 0.0004
 // bounds the degree sum to about -6.08..6.08 before conversion.
 var__main_b_moon = (ParseNumber(var__main_b_moon) + 0.2806 * System.Math.Cos((960400.89 * ParseNumber(var__main_t) + 138.24) / ParseNumber(var__main_rad))).ToString(cul);
 var__main_b_moon = (ParseNumber(var__main_b_moon) + 0.2777 * System.Math.Cos((6003.15 * ParseNumber(var__main_t) + 48.31) / ParseNumber(var__main_rad))).ToString(cul);
 var__main_b_moon = (ParseNumber(var__main_b_moon) + 0.1733 * System.Math.Cos((407332.2 * ParseNumber(var__main_t) + 52.43) / ParseNumber(var__main_rad))).ToString(cul);
 var__main_b_moon = (ParseNumber(var__main_b_moon) + 0.0554 * System.Math.Cos((896537.4 * ParseNumber(var__main_t) + 104) / ParseNumber(var__main_rad))).ToString(cul);
 var__main_b_moon = (ParseNumber(var__main_b_moon) + 0.0463 * System.Math.Cos((69866.7 * ParseNumber(var__main_t) + 82.5) / ParseNumber(var__main_rad))).ToString(cul);
 var__main_b_moon = (ParseNumber(var__main_b_moon) + 0.0326 * System.Math.Cos((1373736.2 * ParseNumber(var__main_t) + 239) / ParseNumber(var__main_rad))).ToString(cul);
 var__main_b_moon = (ParseNumber(var__main_b_moon) + 0.0172 * System.Math.Cos((1437599.8 * ParseNumber(var__main_t) + 273.2) / ParseNumber(var__main_rad))).ToString(cul);
 var__main_b_moon = (ParseNumber(var__main_b_moon) + 0.0093 * System.Math.Cos((884531 * ParseNumber(var__main_t) + 187) / ParseNumber(var__main_rad))).ToString(cul);
 var__main_b_moon = (ParseNumber(var__main_b_moon) + 0.0088 * System.Math.Cos((471196 * ParseNumber(var__main_t) + 87) / ParseNumber(var__main_rad))).ToString(cul);
 var__main_b_moon = (ParseNumber(var__main_b_moon) + 0.0082 * System.Math.Cos((371333 * ParseNumber(var__main_t) + 55) / ParseNumber(var__main_rad))).ToString(cul);
 var__main_b_moon = (ParseNumber(var__main_b_moon) + 0.0043 * System.Math.Cos((547066 * ParseNumber(var__main_t) + 217) / ParseNumber(var__main_rad))).ToString(cul);
 var__main_b_moon = (ParseNumber(var__main_b_moon) + 0.0042 * System.Math.Cos((1850935 * ParseNumber(var__main_t) + 14) / ParseNumber(var__main_rad))).ToString(cul);
 var__main_b_moon = (ParseNumber(var__main_b_moon) + 0.0034 * System.Math.Cos((443331 * ParseNumber(var__main_t) + 230) / ParseNumber(var__main_rad))).ToString(cul);
 var__main_b_moon = (ParseNumber(var__main_b_moon) + 0.0025 * System.Math.Cos((860538 * ParseNumber(var__main_t) + 106) / ParseNumber(var__main_rad))).ToString(cul);
 var__main_b_moon = (ParseNumber(var__main_b_moon) + 0.0022 * System.Math.Cos((481268 * ParseNumber(var__main_t) + 308) / ParseNumber(var__main_rad))).ToString(cul);
 var__main_b_moon = (ParseNumber(var__main_b_moon) + 0.0022 * System.Math.Cos((1337737 * ParseNumber(var__main_t) + 241) / ParseNumber(var__main_rad))).ToString(cul);
 var__main_b_moon = (ParseNumber(var__main_b_moon) + 0.0021 * System.Math.Cos((105866 * ParseNumber(var__main_t) + 80) / ParseNumber(var__main_rad))).ToString(cul);
 var__main_b_moon = (ParseNumber(var__main_b_moon) + 0.0019 * System.Math.Cos((924402 * ParseNumber(var__main_t) + 141) / ParseNumber(var__main_rad))).ToString(cul);
 var__main_b_moon = (ParseNumber(var__main_b_moon) + 0.0018 * System.Math.Cos((820668 * ParseNumber(var__main_t) + 153) / ParseNumber(var__main_rad))).ToString(cul);
 var__main_b_moon = (ParseNumber(var__main_b_moon) + 0.0018 * System.Math.Cos((519201 * ParseNumber(var__main_t) + 181) / ParseNumber(var__main_rad))).ToString(cul);
 var__main_b_moon = (ParseNumber(var__main_b_moon) + 0.0018 * System.Math.Cos((1449606 * ParseNumber(var__main_t) + 10) / ParseNumber(var__main_rad))).ToString(cul);
 var__main_b_moon = (ParseNumber(var__main_b_moon) + 0.0015 * System.Math.Cos((42002 * ParseNumber(var__main_t) + 46) / ParseNumber(var__main_rad))).ToString(cul);
 var__main_b_moon = (ParseNumber(var__main_b_moon) + 0.0015 * System.Math.Cos((928469 * ParseNumber(var__main_t) + 121) / ParseNumber(var__main_rad))).ToString(cul);
 var__main_b_moon = (ParseNumber(var__main_b_moon) + 0.0015 * System.Math.Cos((996400 * ParseNumber(var__main_t) + 316) / ParseNumber(var__main_rad))).ToString(cul);
 var__main_b_moon = (ParseNumber(var__main_b_moon) + 0.0014 * System.Math.Cos((29996 * ParseNumber(var__main_t) + 129) / ParseNumber(var__main_rad))).ToString(cul);
 var__main_b_moon = (ParseNumber(var__main_b_moon) + 0.0013 * System.Math.Cos((447203 * ParseNumber(var__main_t) + 6) / ParseNumber(var__main_rad))).ToString(cul);
 var__main_b_moon = (ParseNumber(var__main_b_moon) + 0.0013 * System.Math.Cos((37935 * ParseNumber(var__main_t) + 65) / ParseNumber(var__main_rad))).ToString(cul);
 var__main_b_moon = (ParseNumber(var__main_b_moon) + 0.0011 * System.Math.Cos((1914799 * ParseNumber(var__main_t) + 48) / ParseNumber(var__main_rad))).ToString(cul);
 var__main_b_moon = (ParseNumber(var__main_b_moon) + 0.001 * System.Math.Cos((1297866 * ParseNumber(var__main_t) + 288) / ParseNumber(var__main_rad))).ToString(cul);
 var__main_b_moon = (ParseNumber(var__main_b_moon) + 0.0009 * System.Math.Cos((1787072 * ParseNumber(var__main_t) + 340) / ParseNumber(var__main_rad))).ToString(cul);
 var__main_b_moon = (ParseNumber(var__main_b_moon) + 0.0008 * System.Math.Cos((972407 * ParseNumber(var__main_t) + 235) / ParseNumber(var__main_rad))).ToString(cul);
 var__main_b_moon = (ParseNumber(var__main_b_moon) + 0.0007 * System.Math.Cos((1309873 * ParseNumber(var__main_t) + 205) / ParseNumber(var__main_rad))).ToString(cul);
 var__main_b_moon = (ParseNumber(var__main_b_moon) + 0.0006 * System.Math.Cos((559072 * ParseNumber(var__main_t) + 134) / ParseNumber(var__main_rad))).ToString(cul);
 var__main_b_moon = (ParseNumber(var__main_b_moon) + 0.0006 * System.Math.Cos((1361730 * ParseNumber(var__main_t) + 322) / ParseNumber(var__main_rad))).ToString(cul);
 var__main_b_moon = (ParseNumber(var__main_b_moon) + 0.0005 * System.Math.Cos((848532 * ParseNumber(var__main_t) + 190) / ParseNumber(var__main_rad))).ToString(cul);
 var__main_b_moon = (ParseNumber(var__main_b_moon) + 0.0005 * System.Math.Cos((419339 * ParseNumber(var__main_t) + 149) / ParseNumber(var__main_rad))).ToString(cul);
 var__main_b_moon = (ParseNumber(var__main_b_moon) + 0.0005 * System.Math.Cos((948395 * ParseNumber(var__main_t) + 222) / ParseNumber(var__main_rad))).ToString(cul);
 var__main_b_moon = (ParseNumber(var__main_b_moon) + 0.0004 * System.Math.Cos((2328134 * ParseNumber(var__main_t) + 149) / ParseNumber(var__main_rad))).ToString(cul);
 var__main_b_moon = (ParseNumber(var__main_b_moon) + 0.0004 * System.Math.Cos((1024264 * ParseNumber(var__main_t) + 352) / ParseNumber(var__main_rad))).ToString(cul);
 // Converts the latitude to radians; because of the bound above it needs no wrapping, unlike the
 // longitude.
 var__main_b_moon = (ParseNumber(var__main_b_moon) / ParseNumber(var__main_rad)).ToString(cul);


//Horizontal-Parallaxe
var__main_p_moon = "0.950725";
 // The parallax series starts at 0.950725 degrees and reuses many longitude rates with the phase
 // raised by 90 degrees (44.963 to 134.963, 10.74 to 100.74), so cos(x + 90) = -sin x; a rate
 // changed in one table has a partner in the other. The amplitudes sum to about 0.0762, so the
 // result stays between about 0.8745 and 1.0269 degrees.
 var__main_p_moon = (ParseNumber(var__main_p_moon) + 0.05182 * System.Math.Cos((477198.868 * ParseNumber(var__main_t) + 134.963) / ParseNumber(var__main_rad))).ToString(cul);
 var__main_p_moon = (ParseNumber(var__main_p_moon) + 0.00953 * System.Math.Cos((413335.35 * ParseNumber(var__main_t) + 100.74) / ParseNumber(var__main_rad))).ToString(cul);
 var__main_p_moon = (ParseNumber(var__main_p_moon) + 0.007842 * System.Math.Cos((890534.22 * ParseNumber(var__main_t) + 235.7) / ParseNumber(var__main_rad))).ToString(cul);
 var__main_p_moon = (ParseNumber(var__main_p_moon) + 0.002824 * System.Math.Cos((954397.74 * ParseNumber(var__main_t) + 269.93) / ParseNumber(var__main_rad))).ToString(cul);
 var__main_p_moon = (ParseNumber(var__main_p_moon) + 0.000858 * System.Math.Cos((1367733.1 * ParseNumber(var__main_t) + 10.7) / ParseNumber(var__main_rad))).ToString(cul);
 var__main_p_moon = (ParseNumber(var__main_p_moon) + 0.000531 * System.Math.Cos((854535.2 * ParseNumber(var__main_t) + 238.2) / ParseNumber(var__main_rad))).ToString(cul);
 var__main_p_moon = (ParseNumber(var__main_p_moon) + 0.0004 * System.Math.Cos((377336.3 * ParseNumber(var__main_t) + 103.2) / ParseNumber(var__main_rad))).ToString(cul);
 var__main_p_moon = (ParseNumber(var__main_p_moon) + 0.000319 * System.Math.Cos((441199.8 * ParseNumber(var__main_t) + 137.4) / ParseNumber(var__main_rad))).ToString(cul);
 var__main_p_moon = (ParseNumber(var__main_p_moon) + 0.000271 * System.Math.Cos((445267 * ParseNumber(var__main_t) + 118) / ParseNumber(var__main_rad))).ToString(cul);
 var__main_p_moon = (ParseNumber(var__main_p_moon) + 0.000263 * System.Math.Cos((513198 * ParseNumber(var__main_t) + 312) / ParseNumber(var__main_rad))).ToString(cul);
 var__main_p_moon = (ParseNumber(var__main_p_moon) + 0.000197 * System.Math.Cos((489205 * ParseNumber(var__main_t) + 232) / ParseNumber(var__main_rad))).ToString(cul);
 var__main_p_moon = (ParseNumber(var__main_p_moon) + 0.000173 * System.Math.Cos((1431597 * ParseNumber(var__main_t) + 45) / ParseNumber(var__main_rad))).ToString(cul);
 var__main_p_moon = (ParseNumber(var__main_p_moon) + 0.000167 * System.Math.Cos((1303870 * ParseNumber(var__main_t) + 336) / ParseNumber(var__main_rad))).ToString(cul);
 var__main_p_moon = (ParseNumber(var__main_p_moon) + 0.000111 * System.Math.Cos((35999 * ParseNumber(var__main_t) + 178) / ParseNumber(var__main_rad))).ToString(cul);
 var__main_p_moon = (ParseNumber(var__main_p_moon) + 0.000103 * System.Math.Cos((826671 * ParseNumber(var__main_t) + 201) / ParseNumber(var__main_rad))).ToString(cul);
 var__main_p_moon = (ParseNumber(var__main_p_moon) + 0.000084 * System.Math.Cos((63864 * ParseNumber(var__main_t) + 214) / ParseNumber(var__main_rad))).ToString(cul);
 var__main_p_moon = (ParseNumber(var__main_p_moon) + 0.000083 * System.Math.Cos((926533 * ParseNumber(var__main_t) + 53) / ParseNumber(var__main_rad))).ToString(cul);
 var__main_p_moon = (ParseNumber(var__main_p_moon) + 0.000078 * System.Math.Cos((1844932 * ParseNumber(var__main_t) + 146) / ParseNumber(var__main_rad))).ToString(cul);
 var__main_p_moon = (ParseNumber(var__main_p_moon) + 0.000078 * System.Math.Cos((1781068 * ParseNumber(var__main_t) + 111) / ParseNumber(var__main_rad))).ToString(cul);
 var__main_p_moon = (ParseNumber(var__main_p_moon) + 0.000064 * System.Math.Cos((1331734 * ParseNumber(var__main_t) + 13) / ParseNumber(var__main_rad))).ToString(cul);
 var__main_p_moon = (ParseNumber(var__main_p_moon) + 0.000063 * System.Math.Cos((449334 * ParseNumber(var__main_t) + 278) / ParseNumber(var__main_rad))).ToString(cul);
 var__main_p_moon = (ParseNumber(var__main_p_moon) + 0.000041 * System.Math.Cos((481266 * ParseNumber(var__main_t) + 295) / ParseNumber(var__main_rad))).ToString(cul);
 var__main_p_moon = (ParseNumber(var__main_p_moon) + 0.000034 * System.Math.Cos((918399 * ParseNumber(var__main_t) + 272) / ParseNumber(var__main_rad))).ToString(cul);
 var__main_p_moon = (ParseNumber(var__main_p_moon) + 0.000033 * System.Math.Cos((541062 * ParseNumber(var__main_t) + 349) / ParseNumber(var__main_rad))).ToString(cul);
 var__main_p_moon = (ParseNumber(var__main_p_moon) + 0.000031 * System.Math.Cos((922466 * ParseNumber(var__main_t) + 253) / ParseNumber(var__main_rad))).ToString(cul);
 var__main_p_moon = (ParseNumber(var__main_p_moon) + 0.00003 * System.Math.Cos((75870 * ParseNumber(var__main_t) + 131) / ParseNumber(var__main_rad))).ToString(cul);
 var__main_p_moon = (ParseNumber(var__main_p_moon) + 0.000029 * System.Math.Cos((990397 * ParseNumber(var__main_t) + 87) / ParseNumber(var__main_rad))).ToString(cul);
 var__main_p_moon = (ParseNumber(var__main_p_moon) + 0.000026 * System.Math.Cos((818536 * ParseNumber(var__main_t) + 241) / ParseNumber(var__main_rad))).ToString(cul);
 var__main_p_moon = (ParseNumber(var__main_p_moon) + 0.000023 * System.Math.Cos((553069 * ParseNumber(var__main_t) + 266) / ParseNumber(var__main_rad))).ToString(cul);
 var__main_p_moon = (ParseNumber(var__main_p_moon) + 0.000019 * System.Math.Cos((1267871 * ParseNumber(var__main_t) + 339) / ParseNumber(var__main_rad))).ToString(cul);
 var__main_p_moon = (ParseNumber(var__main_p_moon) + 0.000013 * System.Math.Cos((1403732 * ParseNumber(var__main_t) + 188) / ParseNumber(var__main_rad))).ToString(cul);
 var__main_p_moon = (ParseNumber(var__main_p_moon) + 0.000013 * System.Math.Cos((341337 * ParseNumber(var__main_t) + 106) / ParseNumber(var__main_rad))).ToString(cul);
 var__main_p_moon = (ParseNumber(var__main_p_moon) + 0.000013 * System.Math.Cos((401329 * ParseNumber(var__main_t) + 4) / ParseNumber(var__main_rad))).ToString(cul);
 var__main_p_moon = (ParseNumber(var__main_p_moon) + 0.000012 * System.Math.Cos((2258267 * ParseNumber(var__main_t) + 246) / ParseNumber(var__main_rad))).ToString(cul);
 var__main_p_moon = (ParseNumber(var__main_p_moon) + 0.000011 * System.Math.Cos((1908795 * ParseNumber(var__main_t) + 180) / ParseNumber(var__main_rad))).ToString(cul);
 var__main_p_moon = (ParseNumber(var__main_p_moon) + 0.000011 * System.Math.Cos((858602 * ParseNumber(var__main_t) + 219) / ParseNumber(var__main_rad))).ToString(cul);
 var__main_p_moon = (ParseNumber(var__main_p_moon) + 0.00001 * System.Math.Cos((1745069 * ParseNumber(var__main_t) + 114) / ParseNumber(var__main_rad))).ToString(cul);
 // Parallax in radians; it is kept in this field for the diameter step below and the distance on
 // the next line.
 var__main_p_moon = (ParseNumber(var__main_p_moon) / ParseNumber(var__main_rad)).ToString(cul);
 // Distance as var__main_rad_earth / sin(parallax): with var__main_rad at 180/pi the base 0.950725
 // degrees is about 0.016593 rad, giving about 60.27 times var__main_rad_earth, and the parallax
 // range above keeps it between about 55.8 and 65.5, with sin never zero.
 var__main_r_moon = (ParseNumber(var__main_rad_earth) / System.Math.Sin(ParseNumber(var__main_p_moon))).ToString(cul);


//Mondschein
var__main_mage = __main_pai((ParseNumber(var__main_l_moon) - ParseNumber(var__main_l_sun)).ToString(cul));
 // Lit fraction 0.5 * (1 - cos(angle)) from the longitude difference to the Sun computed just
 // above: 0 when the angle is 0, 0.5 at pi/2 and 1 at pi; since cos has period 2*pi, how
 // __main_pai wraps the angle does not change this value. kf and ph_moon must read var__main_mage
 // before the division further down overwrites it.
 var__main_kf = (0.5 * (1 - System.Math.Cos(ParseNumber(var__main_mage)))).ToString(cul);


//Winkelabstand Mondmitte bis zum erleuchteten Rand
 var__main_ph_moon = (System.Math.Acos(System.Math.Cos(ParseNumber(var__main_mage))) * ParseNumber(var__main_rad)).ToString(cul);




//Monatsalter des Mondes
 var__main_mage = (ParseNumber(var__main_mage) / 0.21276871038558D).ToString(cul);


//Scheinbarer Monddurchmesser
 var__main_sd_moon = ((0.272493 * ParseNumber(var__main_p_moon) * 60) * ParseNumber(var__main_rad) * 2).ToString(cul);

//Ekliptikale Koordinaten in äquatoriale umrechnen
 __main_ecliptic2equator(var__main_l_moon, var__main_b_moon);

// Before this branch ph_moon folds the angle into 0..pi and turns it back into degrees (an angle
// of 4.0 rad gives 2*pi - 4 = 2.2832 rad, about 130.8), the division by 0.21276871038558 turns an
// angle of pi into about 14.765, and the diameter from the base parallax comes to about 0.272493 *
// 0.016593 * 60 * 57.2958 * 2, roughly 31.1. Only a flag that LCompareEqual matches with "1" takes
// the correction; any other value keeps the geocentric coordinates, distance and diameter.
if (LCompareEqual(var__main_topocentric, "1"))
{__main_geocentric2topocentricii(var__main_raz, var__main_dez, (ParseNumber(var__main_r_moon) / ParseNumber(var__main_au)).ToString(cul), "50");

 // Copies the corrected right ascension from var__main_drb, written by the call above, so
 // __main_azimuth below receives the corrected coordinates instead of the geocentric ones.
 var__main_raz = var__main_drb;

 // Same for the declination, taken from var__main_dde.
 var__main_dez = var__main_dde;

 // Scales the diameter by old distance over new distance (var__main_dre times var__main_au); this
 // must run before the next line, which overwrites var__main_r_moon, or the ratio would always be
 // 1. For example, a distance of 60 units that becomes 59 raises the diameter by 60 / 59, about
 // 1.017.
 var__main_sd_moon = (ParseNumber(var__main_r_moon) / (ParseNumber(var__main_dre) * ParseNumber(var__main_au)) * ParseNumber(var__main_sd_moon)).ToString(cul);
 // The distance field takes the corrected distance in the units of var__main_rad_earth, undoing
 // the division by var__main_au used when it was passed to the correction call.
 var__main_r_moon = (ParseNumber(var__main_dre) * ParseNumber(var__main_au)).ToString(cul);}
// Runs on both paths, with geocentric coordinates when the flag is not "1" and corrected ones
// otherwise.
__main_azimuth(var__main_raz,var__main_dez);
// The success path also returns an empty string; the computed values exist only in the fields set
// above.
returnValue = "";
}
catch (System.Exception ex) {ShowError(ex, "__main_moonposition");returnValue = "";}
// The result is always "", both after success and after the catch, so an empty return does not
// tell a caller whether the computation failed.
return returnValue;
}
}
}

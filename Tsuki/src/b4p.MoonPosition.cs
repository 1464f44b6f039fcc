namespace Telnorel {
	public partial class b4p {

static double stod(string value) { return ParseNumber(value); }

string __main_moonposition(string var__main_topocentric)
 {string returnValue = "";
try {
var var__main_t = (stod(var__main_jd) - 2451545 + 0.00074074) / 36525;
 string var__main_PT_InternalSub_Cos_Temporary_Variable_1 = var__main_t.ToString((System.IFormatProvider)cul);
 var__main_l_moon = ((218.3166 + 481267.8811 * stod(var__main_PT_InternalSub_Cos_Temporary_Variable_1)) - (0.0015 * stod(var__main_PT_InternalSub_Cos_Temporary_Variable_1) * stod(var__main_PT_InternalSub_Cos_Temporary_Variable_1))).ToString((System.IFormatProvider)cul);


//Länge des Mondes

 var__main_l_moon = (stod(var__main_l_moon) + 6.2888 * System.Math.Cos((477198.868 * stod(var__main_PT_InternalSub_Cos_Temporary_Variable_1) + 44.963) / stod(var__main_rad))).ToString((System.IFormatProvider)cul);
 var__main_l_moon = (stod(var__main_l_moon) + 1.274 * System.Math.Cos((413335.35 * stod(var__main_PT_InternalSub_Cos_Temporary_Variable_1) + 10.74) / stod(var__main_rad))).ToString((System.IFormatProvider)cul);
 var__main_l_moon = (stod(var__main_l_moon) + 0.6583 * System.Math.Cos((890534.22 * stod(var__main_PT_InternalSub_Cos_Temporary_Variable_1) + 145.7) / stod(var__main_rad))).ToString((System.IFormatProvider)cul);
 var__main_l_moon = (stod(var__main_l_moon) + 0.2136 * System.Math.Cos((954397.74 * stod(var__main_PT_InternalSub_Cos_Temporary_Variable_1) + 179.93) / stod(var__main_rad))).ToString((System.IFormatProvider)cul);
 var__main_l_moon = (stod(var__main_l_moon) + 0.1851 * System.Math.Cos((35999.05 * stod(var__main_PT_InternalSub_Cos_Temporary_Variable_1) + 87.53) / stod(var__main_rad))).ToString((System.IFormatProvider)cul);
 var__main_l_moon = (stod(var__main_l_moon) + 0.1144 * System.Math.Cos((966404 * stod(var__main_PT_InternalSub_Cos_Temporary_Variable_1) + 276.5) / stod(var__main_rad))).ToString((System.IFormatProvider)cul);
 var__main_l_moon = (stod(var__main_l_moon) + 0.0588 * System.Math.Cos((63863.5 * stod(var__main_PT_InternalSub_Cos_Temporary_Variable_1) + 124.2) / stod(var__main_rad))).ToString((System.IFormatProvider)cul);
 var__main_l_moon = (stod(var__main_l_moon) + 0.0571 * System.Math.Cos((377336.3 * stod(var__main_PT_InternalSub_Cos_Temporary_Variable_1) + 13.2) / stod(var__main_rad))).ToString((System.IFormatProvider)cul);
 var__main_l_moon = (stod(var__main_l_moon) + 0.0533 * System.Math.Cos((1367733.1 * stod(var__main_PT_InternalSub_Cos_Temporary_Variable_1) + 280.7) / stod(var__main_rad))).ToString((System.IFormatProvider)cul);
 var__main_l_moon = (stod(var__main_l_moon) + 0.0458 * System.Math.Cos((854535.2 * stod(var__main_PT_InternalSub_Cos_Temporary_Variable_1) + 148.2) / stod(var__main_rad))).ToString((System.IFormatProvider)cul);
 var__main_l_moon = (stod(var__main_l_moon) + 0.0409 * System.Math.Cos((441199.8 * stod(var__main_PT_InternalSub_Cos_Temporary_Variable_1) + 47.4) / stod(var__main_rad))).ToString((System.IFormatProvider)cul);
 var__main_l_moon = (stod(var__main_l_moon) + 0.0347 * System.Math.Cos((445267.1 * stod(var__main_PT_InternalSub_Cos_Temporary_Variable_1) + 27.9) / stod(var__main_rad))).ToString((System.IFormatProvider)cul);
 var__main_l_moon = (stod(var__main_l_moon) + 0.0304 * System.Math.Cos((513197.9 * stod(var__main_PT_InternalSub_Cos_Temporary_Variable_1) + 222.5) / stod(var__main_rad))).ToString((System.IFormatProvider)cul);
 var__main_l_moon = (stod(var__main_l_moon) + 0.0154 * System.Math.Cos((75870 * stod(var__main_PT_InternalSub_Cos_Temporary_Variable_1) + 41) / stod(var__main_rad))).ToString((System.IFormatProvider)cul);
 var__main_l_moon = (stod(var__main_l_moon) + 0.0125 * System.Math.Cos((1443603 * stod(var__main_PT_InternalSub_Cos_Temporary_Variable_1) + 52) / stod(var__main_rad))).ToString((System.IFormatProvider)cul);
 var__main_l_moon = (stod(var__main_l_moon) + 0.011 * System.Math.Cos((489205 * stod(var__main_PT_InternalSub_Cos_Temporary_Variable_1) + 142) / stod(var__main_rad))).ToString((System.IFormatProvider)cul);
 var__main_l_moon = (stod(var__main_l_moon) + 0.0107 * System.Math.Cos((1303870 * stod(var__main_PT_InternalSub_Cos_Temporary_Variable_1) + 246) / stod(var__main_rad))).ToString((System.IFormatProvider)cul);
 var__main_l_moon = (stod(var__main_l_moon) + 0.01 * System.Math.Cos((1431597 * stod(var__main_PT_InternalSub_Cos_Temporary_Variable_1) + 315) / stod(var__main_rad))).ToString((System.IFormatProvider)cul);
 var__main_l_moon = (stod(var__main_l_moon) + 0.0085 * System.Math.Cos((826671 * stod(var__main_PT_InternalSub_Cos_Temporary_Variable_1) + 111) / stod(var__main_rad))).ToString((System.IFormatProvider)cul);
 var__main_l_moon = (stod(var__main_l_moon) + 0.0079 * System.Math.Cos((449334 * stod(var__main_PT_InternalSub_Cos_Temporary_Variable_1) + 188) / stod(var__main_rad))).ToString((System.IFormatProvider)cul);
 var__main_l_moon = (stod(var__main_l_moon) + 0.0068 * System.Math.Cos((926533 * stod(var__main_PT_InternalSub_Cos_Temporary_Variable_1) + 323) / stod(var__main_rad))).ToString((System.IFormatProvider)cul);
 var__main_l_moon = (stod(var__main_l_moon) + 0.0052 * System.Math.Cos((31932 * stod(var__main_PT_InternalSub_Cos_Temporary_Variable_1) + 107) / stod(var__main_rad))).ToString((System.IFormatProvider)cul);
 var__main_l_moon = (stod(var__main_l_moon) + 0.005 * System.Math.Cos((481266 * stod(var__main_PT_InternalSub_Cos_Temporary_Variable_1) + 205) / stod(var__main_rad))).ToString((System.IFormatProvider)cul);
 var__main_l_moon = (stod(var__main_l_moon) + 0.004 * System.Math.Cos((1331734 * stod(var__main_PT_InternalSub_Cos_Temporary_Variable_1) + 283) / stod(var__main_rad))).ToString((System.IFormatProvider)cul);
 var__main_l_moon = (stod(var__main_l_moon) + 0.004 * System.Math.Cos((1844932 * stod(var__main_PT_InternalSub_Cos_Temporary_Variable_1) + 56) / stod(var__main_rad))).ToString((System.IFormatProvider)cul);
 var__main_l_moon = (stod(var__main_l_moon) + 0.004 * System.Math.Cos((133 * stod(var__main_PT_InternalSub_Cos_Temporary_Variable_1) + 29) / stod(var__main_rad))).ToString((System.IFormatProvider)cul);
 var__main_l_moon = (stod(var__main_l_moon) + 0.0038 * System.Math.Cos((1781068 * stod(var__main_PT_InternalSub_Cos_Temporary_Variable_1) + 21) / stod(var__main_rad))).ToString((System.IFormatProvider)cul);
 var__main_l_moon = (stod(var__main_l_moon) + 0.0037 * System.Math.Cos((541062 * stod(var__main_PT_InternalSub_Cos_Temporary_Variable_1) + 259) / stod(var__main_rad))).ToString((System.IFormatProvider)cul);
 var__main_l_moon = (stod(var__main_l_moon) + 0.0028 * System.Math.Cos((1934 * stod(var__main_PT_InternalSub_Cos_Temporary_Variable_1) + 145) / stod(var__main_rad))).ToString((System.IFormatProvider)cul);
 var__main_l_moon = (stod(var__main_l_moon) + 0.0027 * System.Math.Cos((918399 * stod(var__main_PT_InternalSub_Cos_Temporary_Variable_1) + 182) / stod(var__main_rad))).ToString((System.IFormatProvider)cul);
 var__main_l_moon = (stod(var__main_l_moon) + 0.0026 * System.Math.Cos((1379739 * stod(var__main_PT_InternalSub_Cos_Temporary_Variable_1) + 17) / stod(var__main_rad))).ToString((System.IFormatProvider)cul);
 var__main_l_moon = (stod(var__main_l_moon) + 0.0024 * System.Math.Cos((99863 * stod(var__main_PT_InternalSub_Cos_Temporary_Variable_1) + 122) / stod(var__main_rad))).ToString((System.IFormatProvider)cul);
 var__main_l_moon = (stod(var__main_l_moon) + 0.0023 * System.Math.Cos((922466 * stod(var__main_PT_InternalSub_Cos_Temporary_Variable_1) + 163) / stod(var__main_rad))).ToString((System.IFormatProvider)cul);
 var__main_l_moon = (stod(var__main_l_moon) + 0.0022 * System.Math.Cos((818536 * stod(var__main_PT_InternalSub_Cos_Temporary_Variable_1) + 151) / stod(var__main_rad))).ToString((System.IFormatProvider)cul);
 var__main_l_moon = (stod(var__main_l_moon) + 0.0021 * System.Math.Cos((990397 * stod(var__main_PT_InternalSub_Cos_Temporary_Variable_1) + 357) / stod(var__main_rad))).ToString((System.IFormatProvider)cul);
 var__main_l_moon = (stod(var__main_l_moon) + 0.0021 * System.Math.Cos((71998 * stod(var__main_PT_InternalSub_Cos_Temporary_Variable_1) + 85) / stod(var__main_rad))).ToString((System.IFormatProvider)cul);
 var__main_l_moon = (stod(var__main_l_moon) + 0.0021 * System.Math.Cos((341337 * stod(var__main_PT_InternalSub_Cos_Temporary_Variable_1) + 16) / stod(var__main_rad))).ToString((System.IFormatProvider)cul);
 var__main_l_moon = (stod(var__main_l_moon) + 0.0018 * System.Math.Cos((401329 * stod(var__main_PT_InternalSub_Cos_Temporary_Variable_1) + 274) / stod(var__main_rad))).ToString((System.IFormatProvider)cul);
 var__main_l_moon = (stod(var__main_l_moon) + 0.0016 * System.Math.Cos((1856938 * stod(var__main_PT_InternalSub_Cos_Temporary_Variable_1) + 152) / stod(var__main_rad))).ToString((System.IFormatProvider)cul);
 var__main_l_moon = (stod(var__main_l_moon) + 0.0012 * System.Math.Cos((1267871 * stod(var__main_PT_InternalSub_Cos_Temporary_Variable_1) + 249) / stod(var__main_rad))).ToString((System.IFormatProvider)cul);
 var__main_l_moon = (stod(var__main_l_moon) + 0.0011 * System.Math.Cos((1920802 * stod(var__main_PT_InternalSub_Cos_Temporary_Variable_1) + 186) / stod(var__main_rad))).ToString((System.IFormatProvider)cul);
 var__main_l_moon = (stod(var__main_l_moon) + 0.0009 * System.Math.Cos((858602 * stod(var__main_PT_InternalSub_Cos_Temporary_Variable_1) + 129) / stod(var__main_rad))).ToString((System.IFormatProvider)cul);
 var__main_l_moon = (stod(var__main_l_moon) + 0.0008 * System.Math.Cos((1403732 * stod(var__main_PT_InternalSub_Cos_Temporary_Variable_1) + 98) / stod(var__main_rad))).ToString((System.IFormatProvider)cul);
 var__main_l_moon = (stod(var__main_l_moon) + 0.0007 * System.Math.Cos((790672 * stod(var__main_PT_InternalSub_Cos_Temporary_Variable_1) + 114) / stod(var__main_rad))).ToString((System.IFormatProvider)cul);
 var__main_l_moon = (stod(var__main_l_moon) + 0.0007 * System.Math.Cos((405201 * stod(var__main_PT_InternalSub_Cos_Temporary_Variable_1) + 50) / stod(var__main_rad))).ToString((System.IFormatProvider)cul);
 var__main_l_moon = (stod(var__main_l_moon) + 0.0007 * System.Math.Cos((485333 * stod(var__main_PT_InternalSub_Cos_Temporary_Variable_1) + 186) / stod(var__main_rad))).ToString((System.IFormatProvider)cul);
 var__main_l_moon = (stod(var__main_l_moon) + 0.0007 * System.Math.Cos((27864 * stod(var__main_PT_InternalSub_Cos_Temporary_Variable_1) + 127) / stod(var__main_rad))).ToString((System.IFormatProvider)cul);
 var__main_l_moon = (stod(var__main_l_moon) + 0.0006 * System.Math.Cos((111869 * stod(var__main_PT_InternalSub_Cos_Temporary_Variable_1) + 38) / stod(var__main_rad))).ToString((System.IFormatProvider)cul);
 var__main_l_moon = (stod(var__main_l_moon) + 0.0006 * System.Math.Cos((2258267 * stod(var__main_PT_InternalSub_Cos_Temporary_Variable_1) + 156) / stod(var__main_rad))).ToString((System.IFormatProvider)cul);
 var__main_l_moon = (stod(var__main_l_moon) + 0.0005 * System.Math.Cos((1908795 * stod(var__main_PT_InternalSub_Cos_Temporary_Variable_1) + 90) / stod(var__main_rad))).ToString((System.IFormatProvider)cul);
 var__main_l_moon = (stod(var__main_l_moon) + 0.0005 * System.Math.Cos((1745069 * stod(var__main_PT_InternalSub_Cos_Temporary_Variable_1) + 24) / stod(var__main_rad))).ToString((System.IFormatProvider)cul);
 var__main_l_moon = (stod(var__main_l_moon) + 0.0005 * System.Math.Cos((509131 * stod(var__main_PT_InternalSub_Cos_Temporary_Variable_1) + 242) / stod(var__main_rad))).ToString((System.IFormatProvider)cul);
 var__main_l_moon = (stod(var__main_l_moon) + 0.0004 * System.Math.Cos((39871 * stod(var__main_PT_InternalSub_Cos_Temporary_Variable_1) + 223) / stod(var__main_rad))).ToString((System.IFormatProvider)cul);
 var__main_l_moon = (stod(var__main_l_moon) + 0.0004 * System.Math.Cos((12006 * stod(var__main_PT_InternalSub_Cos_Temporary_Variable_1) + 187) / stod(var__main_rad))).ToString((System.IFormatProvider)cul);
 var__main_l_moon = (stod(var__main_l_moon) / stod(var__main_rad)).ToString((System.IFormatProvider)cul);
 if (stod(var__main_l_moon) < 0)var__main_l_moon = (stod(var__main_l_moon) + stod(var__main_pi2)).ToString((System.IFormatProvider)cul);


//Breite des Mondes
 var__main_b_moon = (5.1281 * System.Math.Cos((483202.019 * stod(var__main_PT_InternalSub_Cos_Temporary_Variable_1) + 3.273) / stod(var__main_rad))).ToString((System.IFormatProvider)cul);
 var__main_b_moon = (stod(var__main_b_moon) + 0.2806 * System.Math.Cos((960400.89 * stod(var__main_PT_InternalSub_Cos_Temporary_Variable_1) + 138.24) / stod(var__main_rad))).ToString((System.IFormatProvider)cul);
 var__main_b_moon = (stod(var__main_b_moon) + 0.2777 * System.Math.Cos((6003.15 * stod(var__main_PT_InternalSub_Cos_Temporary_Variable_1) + 48.31) / stod(var__main_rad))).ToString((System.IFormatProvider)cul);
 var__main_b_moon = (stod(var__main_b_moon) + 0.1733 * System.Math.Cos((407332.2 * stod(var__main_PT_InternalSub_Cos_Temporary_Variable_1) + 52.43) / stod(var__main_rad))).ToString((System.IFormatProvider)cul);
 var__main_b_moon = (stod(var__main_b_moon) + 0.0554 * System.Math.Cos((896537.4 * stod(var__main_PT_InternalSub_Cos_Temporary_Variable_1) + 104) / stod(var__main_rad))).ToString((System.IFormatProvider)cul);
 var__main_b_moon = (stod(var__main_b_moon) + 0.0463 * System.Math.Cos((69866.7 * stod(var__main_PT_InternalSub_Cos_Temporary_Variable_1) + 82.5) / stod(var__main_rad))).ToString((System.IFormatProvider)cul);
 var__main_b_moon = (stod(var__main_b_moon) + 0.0326 * System.Math.Cos((1373736.2 * stod(var__main_PT_InternalSub_Cos_Temporary_Variable_1) + 239) / stod(var__main_rad))).ToString((System.IFormatProvider)cul);
 var__main_b_moon = (stod(var__main_b_moon) + 0.0172 * System.Math.Cos((1437599.8 * stod(var__main_PT_InternalSub_Cos_Temporary_Variable_1) + 273.2) / stod(var__main_rad))).ToString((System.IFormatProvider)cul);
 var__main_b_moon = (stod(var__main_b_moon) + 0.0093 * System.Math.Cos((884531 * stod(var__main_PT_InternalSub_Cos_Temporary_Variable_1) + 187) / stod(var__main_rad))).ToString((System.IFormatProvider)cul);
 var__main_b_moon = (stod(var__main_b_moon) + 0.0088 * System.Math.Cos((471196 * stod(var__main_PT_InternalSub_Cos_Temporary_Variable_1) + 87) / stod(var__main_rad))).ToString((System.IFormatProvider)cul);
 var__main_b_moon = (stod(var__main_b_moon) + 0.0082 * System.Math.Cos((371333 * stod(var__main_PT_InternalSub_Cos_Temporary_Variable_1) + 55) / stod(var__main_rad))).ToString((System.IFormatProvider)cul);
 var__main_b_moon = (stod(var__main_b_moon) + 0.0043 * System.Math.Cos((547066 * stod(var__main_PT_InternalSub_Cos_Temporary_Variable_1) + 217) / stod(var__main_rad))).ToString((System.IFormatProvider)cul);
 var__main_b_moon = (stod(var__main_b_moon) + 0.0042 * System.Math.Cos((1850935 * stod(var__main_PT_InternalSub_Cos_Temporary_Variable_1) + 14) / stod(var__main_rad))).ToString((System.IFormatProvider)cul);
 var__main_b_moon = (stod(var__main_b_moon) + 0.0034 * System.Math.Cos((443331 * stod(var__main_PT_InternalSub_Cos_Temporary_Variable_1) + 230) / stod(var__main_rad))).ToString((System.IFormatProvider)cul);
 var__main_b_moon = (stod(var__main_b_moon) + 0.0025 * System.Math.Cos((860538 * stod(var__main_PT_InternalSub_Cos_Temporary_Variable_1) + 106) / stod(var__main_rad))).ToString((System.IFormatProvider)cul);
 var__main_b_moon = (stod(var__main_b_moon) + 0.0022 * System.Math.Cos((481268 * stod(var__main_PT_InternalSub_Cos_Temporary_Variable_1) + 308) / stod(var__main_rad))).ToString((System.IFormatProvider)cul);
 var__main_b_moon = (stod(var__main_b_moon) + 0.0022 * System.Math.Cos((1337737 * stod(var__main_PT_InternalSub_Cos_Temporary_Variable_1) + 241) / stod(var__main_rad))).ToString((System.IFormatProvider)cul);
 var__main_b_moon = (stod(var__main_b_moon) + 0.0021 * System.Math.Cos((105866 * stod(var__main_PT_InternalSub_Cos_Temporary_Variable_1) + 80) / stod(var__main_rad))).ToString((System.IFormatProvider)cul);
 var__main_b_moon = (stod(var__main_b_moon) + 0.0019 * System.Math.Cos((924402 * stod(var__main_PT_InternalSub_Cos_Temporary_Variable_1) + 141) / stod(var__main_rad))).ToString((System.IFormatProvider)cul);
 var__main_b_moon = (stod(var__main_b_moon) + 0.0018 * System.Math.Cos((820668 * stod(var__main_PT_InternalSub_Cos_Temporary_Variable_1) + 153) / stod(var__main_rad))).ToString((System.IFormatProvider)cul);
 var__main_b_moon = (stod(var__main_b_moon) + 0.0018 * System.Math.Cos((519201 * stod(var__main_PT_InternalSub_Cos_Temporary_Variable_1) + 181) / stod(var__main_rad))).ToString((System.IFormatProvider)cul);
 var__main_b_moon = (stod(var__main_b_moon) + 0.0018 * System.Math.Cos((1449606 * stod(var__main_PT_InternalSub_Cos_Temporary_Variable_1) + 10) / stod(var__main_rad))).ToString((System.IFormatProvider)cul);
 var__main_b_moon = (stod(var__main_b_moon) + 0.0015 * System.Math.Cos((42002 * stod(var__main_PT_InternalSub_Cos_Temporary_Variable_1) + 46) / stod(var__main_rad))).ToString((System.IFormatProvider)cul);
 var__main_b_moon = (stod(var__main_b_moon) + 0.0015 * System.Math.Cos((928469 * stod(var__main_PT_InternalSub_Cos_Temporary_Variable_1) + 121) / stod(var__main_rad))).ToString((System.IFormatProvider)cul);
 var__main_b_moon = (stod(var__main_b_moon) + 0.0015 * System.Math.Cos((996400 * stod(var__main_PT_InternalSub_Cos_Temporary_Variable_1) + 316) / stod(var__main_rad))).ToString((System.IFormatProvider)cul);
 var__main_b_moon = (stod(var__main_b_moon) + 0.0014 * System.Math.Cos((29996 * stod(var__main_PT_InternalSub_Cos_Temporary_Variable_1) + 129) / stod(var__main_rad))).ToString((System.IFormatProvider)cul);
 var__main_b_moon = (stod(var__main_b_moon) + 0.0013 * System.Math.Cos((447203 * stod(var__main_PT_InternalSub_Cos_Temporary_Variable_1) + 6) / stod(var__main_rad))).ToString((System.IFormatProvider)cul);
 var__main_b_moon = (stod(var__main_b_moon) + 0.0013 * System.Math.Cos((37935 * stod(var__main_PT_InternalSub_Cos_Temporary_Variable_1) + 65) / stod(var__main_rad))).ToString((System.IFormatProvider)cul);
 var__main_b_moon = (stod(var__main_b_moon) + 0.0011 * System.Math.Cos((1914799 * stod(var__main_PT_InternalSub_Cos_Temporary_Variable_1) + 48) / stod(var__main_rad))).ToString((System.IFormatProvider)cul);
 var__main_b_moon = (stod(var__main_b_moon) + 0.001 * System.Math.Cos((1297866 * stod(var__main_PT_InternalSub_Cos_Temporary_Variable_1) + 288) / stod(var__main_rad))).ToString((System.IFormatProvider)cul);
 var__main_b_moon = (stod(var__main_b_moon) + 0.0009 * System.Math.Cos((1787072 * stod(var__main_PT_InternalSub_Cos_Temporary_Variable_1) + 340) / stod(var__main_rad))).ToString((System.IFormatProvider)cul);
 var__main_b_moon = (stod(var__main_b_moon) + 0.0008 * System.Math.Cos((972407 * stod(var__main_PT_InternalSub_Cos_Temporary_Variable_1) + 235) / stod(var__main_rad))).ToString((System.IFormatProvider)cul);
 var__main_b_moon = (stod(var__main_b_moon) + 0.0007 * System.Math.Cos((1309873 * stod(var__main_PT_InternalSub_Cos_Temporary_Variable_1) + 205) / stod(var__main_rad))).ToString((System.IFormatProvider)cul);
 var__main_b_moon = (stod(var__main_b_moon) + 0.0006 * System.Math.Cos((559072 * stod(var__main_PT_InternalSub_Cos_Temporary_Variable_1) + 134) / stod(var__main_rad))).ToString((System.IFormatProvider)cul);
 var__main_b_moon = (stod(var__main_b_moon) + 0.0006 * System.Math.Cos((1361730 * stod(var__main_PT_InternalSub_Cos_Temporary_Variable_1) + 322) / stod(var__main_rad))).ToString((System.IFormatProvider)cul);
 var__main_b_moon = (stod(var__main_b_moon) + 0.0005 * System.Math.Cos((848532 * stod(var__main_PT_InternalSub_Cos_Temporary_Variable_1) + 190) / stod(var__main_rad))).ToString((System.IFormatProvider)cul);
 var__main_b_moon = (stod(var__main_b_moon) + 0.0005 * System.Math.Cos((419339 * stod(var__main_PT_InternalSub_Cos_Temporary_Variable_1) + 149) / stod(var__main_rad))).ToString((System.IFormatProvider)cul);
 var__main_b_moon = (stod(var__main_b_moon) + 0.0005 * System.Math.Cos((948395 * stod(var__main_PT_InternalSub_Cos_Temporary_Variable_1) + 222) / stod(var__main_rad))).ToString((System.IFormatProvider)cul);
 var__main_b_moon = (stod(var__main_b_moon) + 0.0004 * System.Math.Cos((2328134 * stod(var__main_PT_InternalSub_Cos_Temporary_Variable_1) + 149) / stod(var__main_rad))).ToString((System.IFormatProvider)cul);
 var__main_b_moon = (stod(var__main_b_moon) + 0.0004 * System.Math.Cos((1024264 * stod(var__main_PT_InternalSub_Cos_Temporary_Variable_1) + 352) / stod(var__main_rad))).ToString((System.IFormatProvider)cul);
 var__main_b_moon = (stod(var__main_b_moon) / stod(var__main_rad)).ToString((System.IFormatProvider)cul);


//Horizontal-Parallaxe
var__main_p_moon = "0.950725";
 var__main_p_moon = (stod(var__main_p_moon) + 0.05182 * System.Math.Cos((477198.868 * stod(var__main_PT_InternalSub_Cos_Temporary_Variable_1) + 134.963) / stod(var__main_rad))).ToString((System.IFormatProvider)cul);
 var__main_p_moon = (stod(var__main_p_moon) + 0.00953 * System.Math.Cos((413335.35 * stod(var__main_PT_InternalSub_Cos_Temporary_Variable_1) + 100.74) / stod(var__main_rad))).ToString((System.IFormatProvider)cul);
 var__main_p_moon = (stod(var__main_p_moon) + 0.007842 * System.Math.Cos((890534.22 * stod(var__main_PT_InternalSub_Cos_Temporary_Variable_1) + 235.7) / stod(var__main_rad))).ToString((System.IFormatProvider)cul);
 var__main_p_moon = (stod(var__main_p_moon) + 0.002824 * System.Math.Cos((954397.74 * stod(var__main_PT_InternalSub_Cos_Temporary_Variable_1) + 269.93) / stod(var__main_rad))).ToString((System.IFormatProvider)cul);
 var__main_p_moon = (stod(var__main_p_moon) + 0.000858 * System.Math.Cos((1367733.1 * stod(var__main_PT_InternalSub_Cos_Temporary_Variable_1) + 10.7) / stod(var__main_rad))).ToString((System.IFormatProvider)cul);
 var__main_p_moon = (stod(var__main_p_moon) + 0.000531 * System.Math.Cos((854535.2 * stod(var__main_PT_InternalSub_Cos_Temporary_Variable_1) + 238.2) / stod(var__main_rad))).ToString((System.IFormatProvider)cul);
 var__main_p_moon = (stod(var__main_p_moon) + 0.0004 * System.Math.Cos((377336.3 * stod(var__main_PT_InternalSub_Cos_Temporary_Variable_1) + 103.2) / stod(var__main_rad))).ToString((System.IFormatProvider)cul);
 var__main_p_moon = (stod(var__main_p_moon) + 0.000319 * System.Math.Cos((441199.8 * stod(var__main_PT_InternalSub_Cos_Temporary_Variable_1) + 137.4) / stod(var__main_rad))).ToString((System.IFormatProvider)cul);
 var__main_p_moon = (stod(var__main_p_moon) + 0.000271 * System.Math.Cos((445267 * stod(var__main_PT_InternalSub_Cos_Temporary_Variable_1) + 118) / stod(var__main_rad))).ToString((System.IFormatProvider)cul);
 var__main_p_moon = (stod(var__main_p_moon) + 0.000263 * System.Math.Cos((513198 * stod(var__main_PT_InternalSub_Cos_Temporary_Variable_1) + 312) / stod(var__main_rad))).ToString((System.IFormatProvider)cul);
 var__main_p_moon = (stod(var__main_p_moon) + 0.000197 * System.Math.Cos((489205 * stod(var__main_PT_InternalSub_Cos_Temporary_Variable_1) + 232) / stod(var__main_rad))).ToString((System.IFormatProvider)cul);
 var__main_p_moon = (stod(var__main_p_moon) + 0.000173 * System.Math.Cos((1431597 * stod(var__main_PT_InternalSub_Cos_Temporary_Variable_1) + 45) / stod(var__main_rad))).ToString((System.IFormatProvider)cul);
 var__main_p_moon = (stod(var__main_p_moon) + 0.000167 * System.Math.Cos((1303870 * stod(var__main_PT_InternalSub_Cos_Temporary_Variable_1) + 336) / stod(var__main_rad))).ToString((System.IFormatProvider)cul);
 var__main_p_moon = (stod(var__main_p_moon) + 0.000111 * System.Math.Cos((35999 * stod(var__main_PT_InternalSub_Cos_Temporary_Variable_1) + 178) / stod(var__main_rad))).ToString((System.IFormatProvider)cul);
 var__main_p_moon = (stod(var__main_p_moon) + 0.000103 * System.Math.Cos((826671 * stod(var__main_PT_InternalSub_Cos_Temporary_Variable_1) + 201) / stod(var__main_rad))).ToString((System.IFormatProvider)cul);
 var__main_p_moon = (stod(var__main_p_moon) + 0.000084 * System.Math.Cos((63864 * stod(var__main_PT_InternalSub_Cos_Temporary_Variable_1) + 214) / stod(var__main_rad))).ToString((System.IFormatProvider)cul);
 var__main_p_moon = (stod(var__main_p_moon) + 0.000083 * System.Math.Cos((926533 * stod(var__main_PT_InternalSub_Cos_Temporary_Variable_1) + 53) / stod(var__main_rad))).ToString((System.IFormatProvider)cul);
 var__main_p_moon = (stod(var__main_p_moon) + 0.000078 * System.Math.Cos((1844932 * stod(var__main_PT_InternalSub_Cos_Temporary_Variable_1) + 146) / stod(var__main_rad))).ToString((System.IFormatProvider)cul);
 var__main_p_moon = (stod(var__main_p_moon) + 0.000078 * System.Math.Cos((1781068 * stod(var__main_PT_InternalSub_Cos_Temporary_Variable_1) + 111) / stod(var__main_rad))).ToString((System.IFormatProvider)cul);
 var__main_p_moon = (stod(var__main_p_moon) + 0.000064 * System.Math.Cos((1331734 * stod(var__main_PT_InternalSub_Cos_Temporary_Variable_1) + 13) / stod(var__main_rad))).ToString((System.IFormatProvider)cul);
 var__main_p_moon = (stod(var__main_p_moon) + 0.000063 * System.Math.Cos((449334 * stod(var__main_PT_InternalSub_Cos_Temporary_Variable_1) + 278) / stod(var__main_rad))).ToString((System.IFormatProvider)cul);
 var__main_p_moon = (stod(var__main_p_moon) + 0.000041 * System.Math.Cos((481266 * stod(var__main_PT_InternalSub_Cos_Temporary_Variable_1) + 295) / stod(var__main_rad))).ToString((System.IFormatProvider)cul);
 var__main_p_moon = (stod(var__main_p_moon) + 0.000034 * System.Math.Cos((918399 * stod(var__main_PT_InternalSub_Cos_Temporary_Variable_1) + 272) / stod(var__main_rad))).ToString((System.IFormatProvider)cul);
 var__main_p_moon = (stod(var__main_p_moon) + 0.000033 * System.Math.Cos((541062 * stod(var__main_PT_InternalSub_Cos_Temporary_Variable_1) + 349) / stod(var__main_rad))).ToString((System.IFormatProvider)cul);
 var__main_p_moon = (stod(var__main_p_moon) + 0.000031 * System.Math.Cos((922466 * stod(var__main_PT_InternalSub_Cos_Temporary_Variable_1) + 253) / stod(var__main_rad))).ToString((System.IFormatProvider)cul);
 var__main_p_moon = (stod(var__main_p_moon) + 0.00003 * System.Math.Cos((75870 * stod(var__main_PT_InternalSub_Cos_Temporary_Variable_1) + 131) / stod(var__main_rad))).ToString((System.IFormatProvider)cul);
 var__main_p_moon = (stod(var__main_p_moon) + 0.000029 * System.Math.Cos((990397 * stod(var__main_PT_InternalSub_Cos_Temporary_Variable_1) + 87) / stod(var__main_rad))).ToString((System.IFormatProvider)cul);
 var__main_p_moon = (stod(var__main_p_moon) + 0.000026 * System.Math.Cos((818536 * stod(var__main_PT_InternalSub_Cos_Temporary_Variable_1) + 241) / stod(var__main_rad))).ToString((System.IFormatProvider)cul);
 var__main_p_moon = (stod(var__main_p_moon) + 0.000023 * System.Math.Cos((553069 * stod(var__main_PT_InternalSub_Cos_Temporary_Variable_1) + 266) / stod(var__main_rad))).ToString((System.IFormatProvider)cul);
 var__main_p_moon = (stod(var__main_p_moon) + 0.000019 * System.Math.Cos((1267871 * stod(var__main_PT_InternalSub_Cos_Temporary_Variable_1) + 339) / stod(var__main_rad))).ToString((System.IFormatProvider)cul);
 var__main_p_moon = (stod(var__main_p_moon) + 0.000013 * System.Math.Cos((1403732 * stod(var__main_PT_InternalSub_Cos_Temporary_Variable_1) + 188) / stod(var__main_rad))).ToString((System.IFormatProvider)cul);
 var__main_p_moon = (stod(var__main_p_moon) + 0.000013 * System.Math.Cos((341337 * stod(var__main_PT_InternalSub_Cos_Temporary_Variable_1) + 106) / stod(var__main_rad))).ToString((System.IFormatProvider)cul);
 var__main_p_moon = (stod(var__main_p_moon) + 0.000013 * System.Math.Cos((401329 * stod(var__main_PT_InternalSub_Cos_Temporary_Variable_1) + 4) / stod(var__main_rad))).ToString((System.IFormatProvider)cul);
 var__main_p_moon = (stod(var__main_p_moon) + 0.000012 * System.Math.Cos((2258267 * stod(var__main_PT_InternalSub_Cos_Temporary_Variable_1) + 246) / stod(var__main_rad))).ToString((System.IFormatProvider)cul);
 var__main_p_moon = (stod(var__main_p_moon) + 0.000011 * System.Math.Cos((1908795 * stod(var__main_PT_InternalSub_Cos_Temporary_Variable_1) + 180) / stod(var__main_rad))).ToString((System.IFormatProvider)cul);
 var__main_p_moon = (stod(var__main_p_moon) + 0.000011 * System.Math.Cos((858602 * stod(var__main_PT_InternalSub_Cos_Temporary_Variable_1) + 219) / stod(var__main_rad))).ToString((System.IFormatProvider)cul);
 var__main_p_moon = (stod(var__main_p_moon) + 0.00001 * System.Math.Cos((1745069 * stod(var__main_PT_InternalSub_Cos_Temporary_Variable_1) + 114) / stod(var__main_rad))).ToString((System.IFormatProvider)cul);
 var__main_p_moon = (stod(var__main_p_moon) / stod(var__main_rad)).ToString((System.IFormatProvider)cul);
 var__main_r_moon = (6378.137D / System.Math.Sin((double)(stod(var__main_p_moon)))).ToString((System.IFormatProvider)cul);


//Mondschein
var__main_mage = __main_pai((stod(var__main_l_moon) - stod(var__main_l_sun)).ToString((System.IFormatProvider)cul));
 var__main_kf = (0.5 * (1 - System.Math.Cos(stod(var__main_mage)))).ToString((System.IFormatProvider)cul);


//Winkelabstand Mondmitte bis zum erleuchteten Rand
 var__main_ph_moon = (System.Math.Acos(System.Math.Cos(stod(var__main_mage))) * stod(var__main_rad)).ToString((System.IFormatProvider)cul);




//Monatsalter des Mondes
 var__main_mage = (stod(var__main_mage) / 0.21276871038558D).ToString((System.IFormatProvider)cul);


//Scheinbarer Monddurchmesser
 var__main_sd_moon = ((0.272493 * stod(var__main_p_moon) * 60) * stod(var__main_rad) * 2).ToString((System.IFormatProvider)cul);

//Ekliptikale Koordinaten in äquatoriale umrechnen
 __main_ecliptic2equator(var__main_l_moon, var__main_b_moon);

 var var__main_PT_Select_Case1 = var__main_topocentric;
if (LCompareEqual(var__main_PT_Select_Case1, "1"))
{__main_geocentric2topocentricii(var__main_raz, var__main_dez, (stod(var__main_r_moon) / stod(var__main_au)).ToString((System.IFormatProvider)cul), "50");

 var__main_raz = var__main_drb;

 var__main_dez = var__main_dde;

 var__main_sd_moon = (stod(var__main_r_moon) / (stod(var__main_dre) * stod(var__main_au)) * stod(var__main_sd_moon)).ToString((System.IFormatProvider)cul);
 var__main_r_moon = (stod(var__main_dre) * stod(var__main_au)).ToString((System.IFormatProvider)cul);}
__main_azimuth(var__main_raz,var__main_dez);
returnValue = "";
}
catch (System.Exception PT_Coerce_ex1) {ShowError(PT_Coerce_ex1, "__main_moonposition");returnValue = "";}
return returnValue;
}
}
}

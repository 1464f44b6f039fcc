/*
 * Computes a lunar phase instant as a Julian-day value from a date, clears the bitmap of an
 * enlarged-image form, and converts a body's position into observer-centred angles and distance.
 * Numbers travel as strings formatted with cul and read back through ParseNumber, and StoredNumber
 * applies that same round trip to intermediate doubles. Both calculations read shared fields such
 * as var__main_rad, var__main_gb and var__main_sl, so those must be set first. The coordinate
 * conversion hands its results back through fields, not its return value. Each string-returning
 * method catches any exception, reports it through ShowError with its own name and returns "".
 */
namespace Telnorel {
public partial class b4p {

/// <summary>
/// Formats value with cul and parses it back, so an intermediate double keeps only what that text
/// form keeps, just like values stored as strings elsewhere. There is no catch here, so any
/// exception reaches the caller's handler.
/// </summary>
private static double StoredNumber(double value) {
    return ParseNumber(value.ToString(cul));
}

/// <summary>
/// Returns the phase instant formatted with cul, or "" after ShowError if anything throws. The date
/// is folded into a fractional year using month/13 and day/403. For example, 2024, 3, 15 gives 2024
/// + 0.2308 + 0.0372 = 2024.2680.
/// </summary>
private string __main_vollmond(string var__main_jahr, string var__main_monat, string var__main_tag, string var__main_kw) {
    string result;
    try {
        double yearFraction = StoredNumber(ParseNumber(var__main_jahr) + ParseNumber(var__main_monat) / 13d + ParseNumber(var__main_tag) / 403d);
        double lunation = StoredNumber((yearFraction - 2000d) * 12.3685);
        // Rounds to the nearest whole lunation count, and a fraction of exactly 0.5 rounds down.
        // For 2024.2680, 24.2680 × 12.3685 = 300.16, so lunation becomes 300. Floor keeps this
        // right for counts below zero: -3.7 has fraction 0.3 and becomes -4.
        if (lunation - System.Math.Floor(lunation) > 0.5) {
            lunation = StoredNumber(System.Math.Floor(lunation) + 1d);
        } else {
            lunation = StoredNumber(System.Math.Floor(lunation));
        }
        // var__main_kw shifts the count before the fixed 1.5 is subtracted, so with kw 0 the
        // example gives 298.5. centuries then divides that count by 1236.85 for the polynomial
        // terms.
        double shiftedLunation = StoredNumber(lunation + ParseNumber(var__main_kw));
        lunation = StoredNumber(shiftedLunation - 1.5);
        double centuries = StoredNumber(lunation / 1236.85);
        // rad comes from a shared field and divides each polynomial below before it reaches
        // Math.Sin, so the field must hold a value before this method runs.
        double rad = ParseNumber(var__main_rad);

        // These are polynomials in lunation and centuries. eccentricity later scales each
        // correction term containing sunAnomaly, and eccentricitySquared is used where that angle
        // is doubled.
        double sunAnomaly = StoredNumber((2.5534 + 29.10535669 * lunation - 2.18e-05 * System.Math.Pow(centuries, 2d) - 1.1e-07 * System.Math.Pow(centuries, 3d)) / rad);
        double moonAnomaly = StoredNumber((201.5643 + 385.816935 * lunation + 0.1017438 * System.Math.Pow(centuries, 2d) + 1.239e-05 * System.Math.Pow(centuries, 3d) - 5.8e-08 * System.Math.Pow(centuries, 4d)) / rad);
        double latitudeArgument = StoredNumber((160.7108 + 390.670502 * lunation - 0.0016341 * System.Math.Pow(centuries, 2d) - 2.27e-06 * System.Math.Pow(centuries, 3d)) / rad);
        double ascendingNode = StoredNumber((124.7746 - 1.5637558 * lunation + System.Math.Pow(centuries, 2d) * 0.0020691 + 2.15e-06 * System.Math.Pow(centuries, 3d)) / rad);
        double eccentricity = StoredNumber(1d - 0.002516 * centuries - 7.4e-06 * System.Math.Pow(centuries, 2d));
        double eccentricitySquared = StoredNumber(eccentricity * eccentricity);

        // Fourteen extra arguments, each linear in lunation. Below, each is replaced by its
        // amplitude times the sine of the argument over rad, and all fourteen are summed into
        // planetarySum.
        double arg1 = StoredNumber(299.77 + 0.107408 * lunation - 0.009173 * System.Math.Pow(centuries, 2d));
        double arg2 = StoredNumber(251.88 + 0.016321 * lunation);
        double arg3 = StoredNumber(251.83 + 26.651886 * lunation);
        double arg4 = StoredNumber(349.42 + 36.412478 * lunation);
        double arg5 = StoredNumber(84.66 + 18.206239 * lunation);
        double arg6 = StoredNumber(141.74 + 53.303771 * lunation);
        double arg7 = StoredNumber(207.14 + 2.453732 * lunation);
        double arg8 = StoredNumber(154.84 + 7.30686 * lunation);
        double arg9 = StoredNumber(34.52 + 27.261239 * lunation);
        double arg10 = StoredNumber(207.19 + 0.121824 * lunation);
        double arg11 = StoredNumber(291.34 + 1.844379 * lunation);
        double arg12 = StoredNumber(161.72 + 24.198154 * lunation);
        double arg13 = StoredNumber(239.56 + 25.513 * lunation);
        double arg14 = StoredNumber(331.55 + 3.592518 * lunation);

        arg1 = StoredNumber(0.000325 * System.Math.Sin(arg1 / rad));
        arg2 = StoredNumber(0.000165 * System.Math.Sin(arg2 / rad));
        arg3 = StoredNumber(0.000164 * System.Math.Sin(arg3 / rad));
        arg4 = StoredNumber(0.000126 * System.Math.Sin(arg4 / rad));
        arg5 = StoredNumber(0.00011 * System.Math.Sin(arg5 / rad));
        arg6 = StoredNumber(6.2e-05 * System.Math.Sin(arg6 / rad));
        arg7 = StoredNumber(6e-05 * System.Math.Sin(arg7 / rad));
        arg8 = StoredNumber(5.6e-05 * System.Math.Sin(arg8 / rad));
        arg9 = StoredNumber(4.7e-05 * System.Math.Sin(arg9 / rad));
        arg10 = StoredNumber(4.2e-05 * System.Math.Sin(arg10 / rad));
        arg11 = StoredNumber(4e-05 * System.Math.Sin(arg11 / rad));
        arg12 = StoredNumber(3.7e-05 * System.Math.Sin(arg12 / rad));
        arg13 = StoredNumber(3.5e-05 * System.Math.Sin(arg13 / rad));
        arg14 = StoredNumber(2.3e-05 * System.Math.Sin(arg14 / rad));

        double partialSum = arg1 + arg2 + arg3 + arg4 + arg5 + arg6 + arg7 + arg8;
        double planetarySum = StoredNumber(partialSum + arg9 + arg10 + arg11 + arg12 + arg13 + arg14);

        // The periodic correction is built one term at a time. Each partial total passes through
        // StoredNumber, so the rounding follows the order in which the terms are listed.
        double correction = StoredNumber(0d - 0.40614 * System.Math.Sin(moonAnomaly));
        correction = StoredNumber(correction + 0.17302 * System.Math.Sin(sunAnomaly) * eccentricity);
        correction = StoredNumber(correction + 0.01614 * System.Math.Sin(2d * moonAnomaly));
        correction = StoredNumber(correction + 0.01043 * System.Math.Sin(2d * latitudeArgument));
        correction = StoredNumber(correction + 0.00734 * System.Math.Sin(moonAnomaly - sunAnomaly) * eccentricity);
        correction = StoredNumber(correction - 0.00515 * System.Math.Sin(sunAnomaly + moonAnomaly) * eccentricity);
        correction = StoredNumber(correction + 0.00209 * System.Math.Sin(2d * sunAnomaly) * eccentricitySquared);
        correction = StoredNumber(correction - 0.00111 * System.Math.Sin(moonAnomaly - 2d * latitudeArgument));
        correction = StoredNumber(correction - 0.00057 * System.Math.Sin(moonAnomaly + 2d * latitudeArgument));
        correction = StoredNumber(correction + 0.00056 * System.Math.Sin(2d * moonAnomaly + sunAnomaly) * eccentricity);
        correction = StoredNumber(correction - 0.00042 * System.Math.Sin(3d * moonAnomaly));
        correction = StoredNumber(correction + 0.00042 * System.Math.Sin(sunAnomaly + 2d * latitudeArgument) * eccentricity);
        correction = StoredNumber(correction + 0.00038 * System.Math.Sin(sunAnomaly - 2d * latitudeArgument) * eccentricity);
        correction = StoredNumber(correction - 0.00024 * System.Math.Sin(2d * moonAnomaly - sunAnomaly) * eccentricity);
        correction = StoredNumber(correction - 0.00017 * System.Math.Sin(ascendingNode));
        correction = StoredNumber(correction - 7e-05 * System.Math.Sin(moonAnomaly + 2d * sunAnomaly));
        correction = StoredNumber(correction + 4e-05 * System.Math.Sin(2d * moonAnomaly - 2d * latitudeArgument));
        correction = StoredNumber(correction + 4e-05 * System.Math.Sin(3d * sunAnomaly));
        correction = StoredNumber(correction + 3e-05 * System.Math.Sin(sunAnomaly + moonAnomaly - 2d * latitudeArgument));
        correction = StoredNumber(correction + 3e-05 * System.Math.Sin(2d * moonAnomaly + 2d * latitudeArgument));
        correction = StoredNumber(correction - 3e-05 * System.Math.Sin(moonAnomaly + sunAnomaly + 2d * latitudeArgument));
        correction = StoredNumber(correction + 3e-05 * System.Math.Sin(moonAnomaly - sunAnomaly + 2d * latitudeArgument));
        correction = StoredNumber(correction - 2e-05 * System.Math.Sin(moonAnomaly - sunAnomaly - 2d * latitudeArgument));
        correction = StoredNumber(correction - 2e-05 * System.Math.Sin(sunAnomaly + 3d * moonAnomaly));
        correction = StoredNumber(correction + 2e-05 * System.Math.Sin(4d * moonAnomaly));

        // meanPhase is not passed through StoredNumber. The final sum adds the centuries⁴ term and
        // both corrections, then subtracts 0.000694…, which is 1/1440 of a day.
        double meanPhase = 2451550.09765 + 29.530588853 * lunation + 0.0001337 * centuries * centuries - 1.5e-07 * System.Math.Pow(centuries, 3d);
        result = (meanPhase + 7.3e-10 * System.Math.Pow(centuries, 4d) + correction + planetarySum - 0.0006944444444444445).ToString(cul);
    } catch (System.Exception ex) {
        ShowError(ex, "__main_vollmond");
        result = "";
    }
    return result;
}

private string __main_frmenlarge_close() {
    try {
        // Replaces the form's bitmap with whatever GetBitmapFromString returns for an empty
        // string. GCCollect is called after that reassignment, so the earlier bitmap is no longer
        // referenced from this field when it runs. The method always returns "".
        __main_frmenlarge.MyBitmap = this.Other.GetBitmapFromString("");
        __main_hard.GCCollect();
        return "";
    } catch (System.Exception ex) {
        ShowError(ex, "__main_frmenlarge_close");
        return "";
    }
}

/// <summary>
/// Converts the body's angles rb and db and distance rl to rectangular form, then subtracts the
/// observer's position built from gb, sl and an observer distance. The difference is turned back
/// into angles and a length, stored in var__main_drb, var__main_dde and var__main_dre; the return
/// value is always "".
/// </summary>
private string __main_geocentric2topocentricii(string var__main_rb, string var__main_db, string var__main_rl, string var__main_hg) {
    string result;
    try {
        // polarRadius scales var__main_rad_earth by a fixed ratio. distance starts as a factor
        // that depends on gb, becomes polarRadius divided by that factor plus hg/1000, and is then
        // divided by var__main_au so it is in rl's units.
        string polarRadius = (ParseNumber(var__main_rad_earth) * 0.996647187).ToString(cul);
        string distance = (0.9983271 - 0.0016764 * System.Math.Cos(2d * ParseNumber(var__main_gb)) - 3.5e-06 * System.Math.Cos(4d * ParseNumber(var__main_gb))).ToString(cul);
        distance = (1d / ParseNumber(distance) * ParseNumber(polarRadius) + ParseNumber(var__main_hg) / 1000d).ToString(cul);
        distance = (ParseNumber(distance) / ParseNumber(var__main_au)).ToString(cul);
        // x, y and z stay strings because __main_atnq takes string arguments. The doubles below
        // are re-parsed copies used for the other two results.
        string x = (ParseNumber(var__main_rl) * System.Math.Cos(ParseNumber(var__main_db)) * System.Math.Cos(ParseNumber(var__main_rb)) - ParseNumber(distance) * System.Math.Cos(ParseNumber(var__main_gb)) * System.Math.Cos(ParseNumber(var__main_sl))).ToString(cul);
        string y = (ParseNumber(var__main_rl) * System.Math.Cos(ParseNumber(var__main_db)) * System.Math.Sin(ParseNumber(var__main_rb)) - ParseNumber(distance) * System.Math.Cos(ParseNumber(var__main_gb)) * System.Math.Sin(ParseNumber(var__main_sl))).ToString(cul);
        string z = (ParseNumber(var__main_rl) * System.Math.Sin(ParseNumber(var__main_db)) - ParseNumber(distance) * System.Math.Sin(ParseNumber(var__main_gb))).ToString(cul);
        double xValue = ParseNumber(x);
        double yValue = ParseNumber(y);
        double zValue = ParseNumber(z);
        var__main_drb = __main_atnq(y, x);
        // Double division does not throw here. When x and y are both 0 the quotient is infinite
        // and Atan gives ±π/2, and if z is also 0 the result is NaN.
        var__main_dde = System.Math.Atan(zValue / System.Math.Sqrt(xValue * xValue + yValue * yValue)).ToString(cul);
        var__main_dre = System.Math.Sqrt(xValue * xValue + yValue * yValue + zValue * zValue).ToString(cul);
        result = "";
    } catch (System.Exception ex) {
        ShowError(ex, "__main_geocentric2topocentricii");
        result = "";
    }
    return result;
}

}
}

/*
 * Draws an Earth-view panel showing where the Moon is overhead on a world map and lists some Moon
 * and Sun figures, and also cycles through libration scenes. Numbers live in shared string fields
 * and are parsed with ParseNumber and the shared culture before each use. Any exception is passed
 * to ShowError, and the method returns an empty string.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Telnorel.EnhancedControls;

namespace Telnorel
{
	public partial class b4p
	{
		private static double ParseNumber(string value)
		{
			// An empty string counts as zero. Any other text that isn't a number makes
			// Double.Parse throw, which the callers' catch blocks handle.
			return value == "" ? 0d : Double.Parse(value, cul);
		}

		private string __main_earthview()
		{
			string var__toshow = "";
			try
			{
				string var__x = "";
				string var__y = "";
				string var__xs = "";
				string var__ys = "";
				string var__format1 = "";
				string var__format2 = "";
				string var__h = "";
				// These routines run before any drawing because the lines below only read shared
				// var__main_ fields.
				__main_juliandate(DateTime.Now.Ticks.ToString(cul));
				__main_sunposition();
				__main_moonposition("0");
				__main_frmearthview.line(__main_frmearthview.graphics, 0, 0, 240, 270, Color.FromArgb(-16777216), true, true);
				__main_frmearthview.drawImage(__main_frmearthview.graphics, Other.GetBitmapFromString(__main_ilicons[1]), 0, 20, 240, 140);
				var__x = (Double.Parse(__main_pai((ParseNumber(var__main_sl) - ParseNumber(var__main_raz) - ParseNumber(var__main_gl)).ToString(cul)), cul) * ParseNumber(var__main_rad)).ToString(cul);
				// Wraps the longitude into -180..180. For example, 200 becomes -160.
				if (ParseNumber(var__x) > 180d) {
					var__x = (ParseNumber(var__x) - 360d).ToString(cul);
				};
				if (ParseNumber(var__x) < -180d) {
					var__x = (ParseNumber(var__x) + 360d).ToString(cul);
				};
				// Multiplying by 0.6667 maps ±180 to about ±120, so 120 - h spans the 240-pixel
				// width. The latitude uses the same factor around the centre row of 80.
				var__h = (ParseNumber(var__x) * 0.6667).ToString(cul);
				var__y = (ParseNumber(var__main_dez) * ParseNumber(var__main_rad) * 0.6667).ToString(cul);
				// A negative longitude is labelled E. The label uses the absolute value.
				if (ParseNumber(var__x) < 0d) {
					var__format1 = "E ";
				}
				else {
					var__format1 = "W ";
				};
				if (ParseNumber(var__main_dez) < 0d) {
					var__format2 = "S ";
				}
				else {
					var__format2 = "N ";
				};
				// The rounded value mod 30 picks one of 30 phase icons, so 29.6 rounds to 30 and
				// picks icon 0. The icon is a 16-pixel square centred on the same point as the
				// circle of radius 9 drawn next.
				__main_frmearthview.drawImage(__main_frmearthview.graphics, Other.GetBitmapFromString(__main_ilphaseicon[(int)Math.Round(ParseNumber(var__main_mage), 0) % 30]), (int)(120d - ParseNumber(var__h) - 8d), (int)(80d - ParseNumber(var__y) - 8d), (int)(120d - ParseNumber(var__h) + 8d), (int)(80d - ParseNumber(var__y) + 8d));
				__main_frmearthview.circle(__main_frmearthview.graphics, (int)(120d - ParseNumber(var__h)), (int)(80d - ParseNumber(var__y)), 9, Color.FromArgb(-8093052), false);
				var__xs = (ParseNumber(var__main_gl) * ParseNumber(var__main_rad) * 0.6667).ToString(cul);
				var__ys = (ParseNumber(var__main_gb) * ParseNumber(var__main_rad) * 0.6667).ToString(cul);
				// Unlike the Moon marker, this x offset is added to 120, not subtracted.
				__main_frmearthview.circle(__main_frmearthview.graphics, (int)(120d + ParseNumber(var__xs)), (int)(80d - ParseNumber(var__ys)), 2, Color.FromArgb(-65536), true);
				__main_frmearthview.drawString(__main_frmearthview.graphics, "Size of Earth: " + (ParseNumber(var__main_size_earth) / (ParseNumber(var__main_r_moon) / ParseNumber(var__main_au)) * 2d / 3600d).ToString("n3", cul) + "°", 9, 5, 145, 400, 400, Color.FromArgb(-1));
				__main_frmearthview.drawString(__main_frmearthview.graphics, "Size of the Sun: " + (1919.26 / ParseNumber(var__main_r_sun) / 60d).ToString("n2", cul) + "'", 9, 5, 160, 400, 400, Color.FromArgb(-1));
				__main_frmearthview.drawString(__main_frmearthview.graphics, "Moon azimuth: " + (ParseNumber(var__main_az) * ParseNumber(var__main_rad)).ToString("n2", cul) + "°", 9, 5, 180, 400, 400, Color.FromArgb(-1));
				__main_frmearthview.drawString(__main_frmearthview.graphics, "Moon altitude: " + (ParseNumber(var__main_ho) * ParseNumber(var__main_rad)).ToString("n2", cul) + "°", 9, 5, 195, 400, 400, Color.FromArgb(-1));
				__main_frmearthview.drawString(__main_frmearthview.graphics, "Zenith longitude: " + var__format1 + __main_gps2degrees(Math.Abs(ParseNumber(var__x)).ToString(cul)), 9, 5, 215, 400, 400, Color.FromArgb(-1));
				__main_frmearthview.drawString(__main_frmearthview.graphics, "Zenith latitude: " + var__format2 + __main_gps2degrees(Math.Abs(ParseNumber(var__main_dez) * ParseNumber(var__main_rad)).ToString(cul)), 9, 5, 230, 400, 400, Color.FromArgb(-1));
				var__toshow = "";
				return var__toshow;
			}
			catch (Exception __e) {
				ShowError(__e, "__main_earthview");
				return var__toshow;
			}
		}
		private string __main_buttlibnext_click()
		{
			try
			{
				// Steps to the next scene and wraps to 0 after the last one, so with 5 scenes,
				// index 4 goes to 0.
				var__main_lib = ((ParseNumber(var__main_lib) + 1d) % __main_illib.Count).ToString(cul);
				__main_showlibrationscene();
			return "";
			}
			catch (Exception __e) {
				ShowError(__e, "__main_buttlibnext_click");
				return "";
			}
		}
	}
}

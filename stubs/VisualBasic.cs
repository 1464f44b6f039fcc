// Stand-in for the parts of Microsoft.VisualBasic.dll that ListView.dll (Listview.cs) calls:
// Debian's Mono has no Microsoft.VisualBasic.dll. Same names and Visual Basic meaning.
using System;
using System.Globalization;
using System.Text.RegularExpressions;
using System.Windows.Forms;

namespace Microsoft.VisualBasic
{
    public enum CompareMethod
    {
        Binary = 0,
        Text = 1
    }

    // The buttons (low bits) and icons of a box have the numbers of MessageBoxButtons and MessageBoxIcon.
    [Flags]
    public enum MsgBoxStyle
    {
        OkOnly = 0,
        Information = 64
    }

    // The numbers of DialogResult.
    public enum MsgBoxResult
    {
        Ok = 1,
        Cancel = 2,
        Abort = 3,
        Retry = 4,
        Ignore = 5,
        Yes = 6,
        No = 7
    }

    public static class Information
    {
        // A text that reads as a date and not as a number ("12", "1.5" are numbers).
        public static bool IsDate(object expression)
        {
            DateTime date;
            string text = expression as string;
            return expression is DateTime || text != null && !CompilerServices.Versioned.IsNumeric(text)
                && DateTime.TryParse(text, CultureInfo.CurrentCulture, DateTimeStyles.AllowWhiteSpaces, out date);
        }

        public static int UBound(Array array, int rank = 1)
        {
            return array.GetUpperBound(rank - 1);
        }
    }

    public static class Interaction
    {
        public static object IIf(bool expression, object truePart, object falsePart)
        {
            return expression ? truePart : falsePart;
        }

        public static MsgBoxResult MsgBox(object prompt, MsgBoxStyle buttons = MsgBoxStyle.OkOnly, object title = null)
        {
            // A null title gives an empty caption here, whereas Visual Basic shows the
            // application's name.
            return (MsgBoxResult)MessageBox.Show(Convert.ToString(prompt), Convert.ToString(title),
                (MessageBoxButtons)((int)buttons & 7), (MessageBoxIcon)((int)buttons & 0x70));
        }
    }

    public static class Strings
    {
        // 1-based position of string2 in string1, 0 when absent.
        public static int InStr(string string1, string string2, CompareMethod compare = CompareMethod.Binary)
        {
            return (string1 ?? "").IndexOf(string2 ?? "", compare == CompareMethod.Text ? StringComparison.CurrentCultureIgnoreCase : StringComparison.Ordinal) + 1;
        }

        // The expression from position start, with count (-1: all) occurrences of find replaced.
        public static string Replace(string expression, string find, string replacement, int start = 1, int count = -1, CompareMethod compare = CompareMethod.Binary)
        {
            Regex pattern = new Regex(Regex.Escape(find), compare == CompareMethod.Text ? RegexOptions.IgnoreCase : RegexOptions.None);
            // An empty find puts the replacement between all characters here, whereas Visual Basic
            // returns the expression unchanged.
            return pattern.Replace(expression.Substring(start - 1), (replacement ?? "").Replace("$", "$$"), count);
        }

        public static string UCase(string value)
        {
            return value == null ? null : value.ToUpper(CultureInfo.CurrentCulture);
        }
    }
}

namespace Microsoft.VisualBasic.CompilerServices
{
    public static class Conversions
    {
        public static DateTime ToDate(string value)
        {
            return DateTime.Parse(value, CultureInfo.CurrentCulture, DateTimeStyles.AllowWhiteSpaces);
        }

        public static double ToDouble(string value)
        {
            return double.Parse(value, NumberStyles.Float | NumberStyles.AllowThousands, CultureInfo.CurrentCulture);
        }

        public static int ToInteger(object value)
        {
            // A string such as "1.5" throws a FormatException here, whereas Visual Basic's
            // ToInteger rounds it to 2.
            return Convert.ToInt32(value, CultureInfo.CurrentCulture);
        }

        public static string ToString(char value)
        {
            return value.ToString();
        }
    }

    public static class Operators
    {
        // The product keeps the type of two Integers, else it is a Double.
        public static object MultiplyObject(object left, object right)
        {
            if (left is int && right is int)
                return (int)left * (int)right;
            return Convert.ToDouble(left, CultureInfo.CurrentCulture) * Convert.ToDouble(right, CultureInfo.CurrentCulture);
        }

        // -1, 0 or 1; textCompare ignores case.
        public static int CompareString(string left, string right, bool textCompare)
        {
            return Math.Sign(textCompare ? string.Compare(left ?? "", right ?? "", StringComparison.CurrentCultureIgnoreCase) : string.CompareOrdinal(left ?? "", right ?? ""));
        }
    }

    public static class Versioned
    {
        public static bool IsNumeric(object expression)
        {
            double number;
            string text = expression as string;
            if (text != null)
                return double.TryParse(text, NumberStyles.Float | NumberStyles.AllowThousands, CultureInfo.CurrentCulture, out number);
            TypeCode code = Convert.GetTypeCode(expression);
            return code >= TypeCode.SByte && code <= TypeCode.Decimal;
        }
    }

    public static class ProjectData
    {
        [ThreadStatic]
        internal static Exception lastError;

        public static void SetProjectError(Exception ex)
        {
            // This only keeps the exception, whereas Visual Basic's SetProjectError also loads it
            // into the Err object.
            lastError = ex;
        }

        public static void ClearProjectError()
        {
            lastError = null;
        }
    }
}

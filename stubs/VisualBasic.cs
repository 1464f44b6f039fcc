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

    [Flags]
    public enum MsgBoxStyle
    {
        OkOnly = 0,
        OkCancel = 1,
        AbortRetryIgnore = 2,
        YesNoCancel = 3,
        YesNo = 4,
        RetryCancel = 5,
        Critical = 16,
        Question = 32,
        Exclamation = 48,
        Information = 64,
        DefaultButton1 = 0,
        DefaultButton2 = 256,
        DefaultButton3 = 512
    }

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
        public static bool IsDate(object expression)
        {
            if (expression is DateTime)
                return true;
            string s = expression as string;
            if (s == null)
                return false;
            DateTime date;
            return !IsPlainNumber(s) && CompilerServices.Conversions.TryParseDate(s, out date);
        }

        // "12", "1.5", "-3e2" or a number in proper thousands groups ("1,234.5") is not a date.
        private static bool IsPlainNumber(string s)
        {
            double number;
            if (double.TryParse(s, NumberStyles.Float, CultureInfo.CurrentCulture, out number))
                return true;
            NumberFormatInfo nf = NumberFormatInfo.CurrentInfo;
            string grouped = @"^\s*[+-]?\d{1,3}(" + Regex.Escape(nf.NumberGroupSeparator) + @"\d{3})+("
                + Regex.Escape(nf.NumberDecimalSeparator) + @"\d*)?\s*$";
            return Regex.IsMatch(s, grouped);
        }

        public static int UBound(Array array, int rank = 1)
        {
            if (array == null)
                throw new ArgumentNullException("array");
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
            MessageBoxButtons b;
            switch ((int)buttons & 7)
            {
                case 1: b = MessageBoxButtons.OKCancel; break;
                case 2: b = MessageBoxButtons.AbortRetryIgnore; break;
                case 3: b = MessageBoxButtons.YesNoCancel; break;
                case 4: b = MessageBoxButtons.YesNo; break;
                case 5: b = MessageBoxButtons.RetryCancel; break;
                default: b = MessageBoxButtons.OK; break;
            }
            MessageBoxIcon icon;
            switch ((int)buttons & 0x70)
            {
                case 16: icon = MessageBoxIcon.Error; break;
                case 32: icon = MessageBoxIcon.Question; break;
                case 48: icon = MessageBoxIcon.Exclamation; break;
                case 64: icon = MessageBoxIcon.Information; break;
                default: icon = MessageBoxIcon.None; break;
            }
            MessageBoxDefaultButton def;
            switch ((int)buttons & 0x300)
            {
                case 256: def = MessageBoxDefaultButton.Button2; break;
                case 512: def = MessageBoxDefaultButton.Button3; break;
                default: def = MessageBoxDefaultButton.Button1; break;
            }
            string text = prompt == null ? "" : prompt.ToString();
            string caption = title == null ? "" : title.ToString();
            // DialogResult uses the same numbers as MsgBoxResult (OK 1 ... No 7).
            return (MsgBoxResult)(int)MessageBox.Show(text, caption, b, icon, def);
        }
    }

    public static class Strings
    {
        public static int InStr(string string1, string string2, CompareMethod compare = CompareMethod.Binary)
        {
            if (string.IsNullOrEmpty(string1))
                return 0;
            if (string.IsNullOrEmpty(string2))
                return 1;
            return IndexOf(string1, string2, 0, compare) + 1;
        }

        public static string Replace(string expression, string find, string replacement, int start = 1, int count = -1, CompareMethod compare = CompareMethod.Binary)
        {
            if (count < -1)
                throw new ArgumentException("Count must be -1 or more.", "count");
            if (start < 1)
                throw new ArgumentException("Start must be 1 or more.", "start");
            if (string.IsNullOrEmpty(expression) || start > expression.Length)
                return null;
            string text = expression.Substring(start - 1);
            if (string.IsNullOrEmpty(find) || count == 0)
                return text;
            if (replacement == null)
                replacement = "";

            var result = new System.Text.StringBuilder();
            int pos = 0;
            int done = 0;
            while (count == -1 || done < count)
            {
                int found = IndexOf(text, find, pos, compare);
                if (found < 0)
                    break;
                result.Append(text, pos, found - pos).Append(replacement);
                pos = found + find.Length;
                done++;
            }
            result.Append(text, pos, text.Length - pos);
            return result.ToString();
        }

        public static string UCase(string value)
        {
            return value == null ? null : CultureInfo.CurrentCulture.TextInfo.ToUpper(value);
        }

        private static int IndexOf(string s, string find, int from, CompareMethod compare)
        {
            if (compare == CompareMethod.Binary)
                return s.IndexOf(find, from, StringComparison.Ordinal);
            return CultureInfo.CurrentCulture.CompareInfo.IndexOf(s, find, from, CompilerServices.Operators.TextOptions);
        }
    }
}

namespace Microsoft.VisualBasic.CompilerServices
{
    public static class Conversions
    {
        private const NumberStyles NumberStyle = NumberStyles.Float | NumberStyles.AllowThousands | NumberStyles.AllowCurrencySymbol;

        internal static bool TryParseDate(string value, out DateTime date)
        {
            return DateTime.TryParse(value, CultureInfo.CurrentCulture,
                DateTimeStyles.AllowWhiteSpaces | DateTimeStyles.NoCurrentDateDefault, out date);
        }

        internal static bool TryParseDouble(string value, out double result)
        {
            return double.TryParse(value, NumberStyle, CultureInfo.CurrentCulture, out result);
        }

        public static DateTime ToDate(string value)
        {
            DateTime date;
            if (value == null)
                return default(DateTime);
            if (!TryParseDate(value, out date))
                throw new InvalidCastException("Conversion from string \"" + value + "\" to type 'Date' is not valid.");
            return date;
        }

        public static double ToDouble(string value)
        {
            double result;
            if (value == null)
                return 0d;
            if (!TryParseDouble(value, out result))
                throw new InvalidCastException("Conversion from string \"" + value + "\" to type 'Double' is not valid.");
            return result;
        }

        public static int ToInteger(object value)
        {
            if (value == null)
                return 0;
            if (value is bool)
                return (bool)value ? -1 : 0;
            string s = value as string;
            if (s != null)
                return Convert.ToInt32(ToDouble(s));
            // Convert rounds half to even, as Visual Basic's CInt does.
            return Convert.ToInt32(value, CultureInfo.CurrentCulture);
        }

        public static string ToString(char value)
        {
            return value.ToString();
        }

        public static string ToString(object value)
        {
            if (value == null)
                return "";
            if (value is bool)
                return (bool)value ? "True" : "False";
            return Convert.ToString(value, CultureInfo.CurrentCulture);
        }
    }

    public static class Operators
    {
        internal const CompareOptions TextOptions = CompareOptions.IgnoreCase | CompareOptions.IgnoreKanaType | CompareOptions.IgnoreWidth;

        public static object MultiplyObject(object left, object right)
        {
            TypeCode a = CodeOf(left);
            TypeCode b = CodeOf(right);
            if (IsIntegral(a) && IsIntegral(b))
            {
                long product = checked(ToLong(left) * ToLong(right));
                bool small = a != TypeCode.Int64 && a != TypeCode.UInt32 && a != TypeCode.UInt64
                          && b != TypeCode.Int64 && b != TypeCode.UInt32 && b != TypeCode.UInt64;
                if (small && product >= int.MinValue && product <= int.MaxValue)
                    return (int)product;
                return product;
            }
            if ((a == TypeCode.Decimal || IsIntegral(a)) && (b == TypeCode.Decimal || IsIntegral(b)))
                return ToDecimal(left) * ToDecimal(right);
            return ToDouble(left) * ToDouble(right);
        }

        public static int CompareString(string left, string right, bool textCompare)
        {
            if (left == null)
                left = "";
            if (right == null)
                right = "";
            int result = textCompare
                ? CultureInfo.CurrentCulture.CompareInfo.Compare(left, right, TextOptions)
                : string.CompareOrdinal(left, right);
            return Math.Sign(result);
        }

        private static TypeCode CodeOf(object value)
        {
            if (value == null)
                return TypeCode.Int32; // Nothing counts as 0
            TypeCode code = Convert.GetTypeCode(value);
            if (code == TypeCode.Boolean)
                return TypeCode.Int16;
            if (code == TypeCode.String || code == TypeCode.Single || code == TypeCode.Double || IsIntegral(code) || code == TypeCode.Decimal)
                return code;
            throw new InvalidCastException("Operator '*' is not defined for type '" + value.GetType().Name + "'.");
        }

        private static bool IsIntegral(TypeCode code)
        {
            return code >= TypeCode.SByte && code <= TypeCode.UInt64;
        }

        private static long ToLong(object value)
        {
            if (value == null)
                return 0;
            if (value is bool)
                return (bool)value ? -1 : 0;
            return Convert.ToInt64(value, CultureInfo.CurrentCulture);
        }

        private static decimal ToDecimal(object value)
        {
            if (value == null)
                return 0m;
            if (value is bool)
                return (bool)value ? -1m : 0m;
            return Convert.ToDecimal(value, CultureInfo.CurrentCulture);
        }

        private static double ToDouble(object value)
        {
            if (value == null)
                return 0d;
            if (value is bool)
                return (bool)value ? -1d : 0d;
            string s = value as string;
            if (s != null)
                return Conversions.ToDouble(s);
            return Convert.ToDouble(value, CultureInfo.CurrentCulture);
        }
    }

    public static class Versioned
    {
        public static bool IsNumeric(object expression)
        {
            if (expression == null)
                return false;
            string s = expression as string;
            if (s != null)
            {
                double number;
                return Conversions.TryParseDouble(s, out number);
            }
            switch (Convert.GetTypeCode(expression))
            {
                case TypeCode.Boolean:
                case TypeCode.SByte:
                case TypeCode.Byte:
                case TypeCode.Int16:
                case TypeCode.UInt16:
                case TypeCode.Int32:
                case TypeCode.UInt32:
                case TypeCode.Int64:
                case TypeCode.UInt64:
                case TypeCode.Single:
                case TypeCode.Double:
                case TypeCode.Decimal:
                    return true;
                default:
                    return false;
            }
        }
    }

    public static class ProjectData
    {
        [ThreadStatic]
        private static Exception lastError;

        public static Exception LastError
        {
            get { return lastError; }
        }

        public static void SetProjectError(Exception ex)
        {
            lastError = ex;
        }

        public static void ClearProjectError()
        {
            lastError = null;
        }
    }
}

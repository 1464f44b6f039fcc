// The Basic4PPC runtime that the compiler puts beside every program: the delegates of the subs,
// the culture of the numbers, the file streams and the power operator.
using System;
using System.Globalization;
using System.IO;
using System.Text;

namespace Telnorel
{
	/// <summary>
	/// Every sub takes and returns strings. The delegate is chosen by the number of parameters,
	/// from 0 to 3.
	/// </summary>
	public delegate string del0();
	public delegate string del1(string a);
	public delegate string del2(string a, string b);
	public delegate string del3(string a, string b, string c);

	public partial class b4p
	{
		/// <summary>
		/// Numbers are kept as strings, so one fixed culture makes "." the decimal point
		/// everywhere. A value written on any device then parses back the same.
		/// </summary>
		public static CultureInfo cul = CultureInfo.InvariantCulture;
	}

	/// <summary>
	/// Lets the streams held in htStreams be closed without knowing their kind.
	/// </summary>
	public interface IStream
	{
		void Close();
	}

	// Lines end as on the devices the programs were written for (tsuki.ini is read back split at "\r\n").
	public class CStreamWriter : StreamWriter, IStream
	{
		public CStreamWriter(string path, bool append, Encoding encoding) : base(path, append, encoding) { NewLine = "\r\n"; }
	}

	public class CStreamReader : StreamReader, IStream
	{
		public CStreamReader(string path, Encoding encoding) : base(path, encoding) { }
	}

	public class CStreamRandom : FileStream, IStream
	{
		public CStreamRandom(string path, FileMode mode, FileAccess access) : base(path, mode, access) { }
	}

	// x ^ e of Basic4PPC: x * new DDouble(e)
	public class DDouble
	{
		double e;

		public DDouble(double e) { this.e = e; }

		/// <summary>
		/// The left operand is the base. For example, 2 * new DDouble(3) is Math.Pow(2, 3) = 8.
		/// </summary>
		public static double operator *(double left, DDouble right) { return Math.Pow(left, right.e); }
	}

	public class CCompareNumbers { }
}

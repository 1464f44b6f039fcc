// Basic4PPC runtime: a table control over a DataTable, filled from CSV files.
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Text;
using System.Windows.Forms;

namespace Telnorel.EnhancedControls
{
	public class CEnhancedTable : DataGrid, IEnhancedControl
	{
		b4p b4p;
		public string name;
		public DataTable dataTable;

		public CEnhancedTable(b4p b4p, string name)
		{
			this.b4p = b4p;
			this.name = name;
			dataTable = new DataTable(name);
			DataSource = dataTable;
			// DataGrid applies a table style only when its MappingName equals the table name.
			TableStyles.Add(new DataGridTableStyle { MappingName = name });
		}

		public Color propColor { get { return BackgroundColor; } set { BackgroundColor = value; } }

		// file is relative to the program's folder. createColumns replaces the columns: the header's names,
		// else Col1..ColN; a column whose values are all numbers holds doubles, the others strings.
		public void LoadCSV(string file, char separator, bool headerExists, bool createColumns)
		{
			List<string[]> rows = new List<string[]>();
			string[] header = null;
			foreach (string line in File.ReadAllLines(Path.Combine(b4p.b4pdir, file), Encoding.UTF8)) {
				// Empty lines are skipped, so the header is the first non-empty line.
				if (line == "")
					continue;
				string[] fields = SplitLine(line, separator);
				if (headerExists && header == null)
					header = fields;
				else
					rows.Add(fields);
			}
			if (createColumns) {
				// The filter is cleared together with the old columns it may name.
				dataTable.DefaultView.RowFilter = "";
				dataTable.Clear();
				dataTable.Columns.Clear();
				TableStyles[0].GridColumnStyles.Clear();
				// The column count comes from the header, else from the first row.
				int count = header != null ? header.Length : rows.Count > 0 ? rows[0].Length : 0;
				for (int c = 0; c < count; c++) {
					bool numbers = true;
					foreach (string[] row in rows) {
						double value;
						// A column holds doubles only when every row has a field there that parses
						// with b4p.cul; with no data rows every column holds doubles.
						numbers = numbers && c < row.Length && double.TryParse(row[c], NumberStyles.Float, b4p.cul, out value);
					}
					DataColumn column = dataTable.Columns.Add(header != null ? header[c] : "Col" + (c + 1), numbers ? typeof(double) : typeof(string));
					TableStyles[0].GridColumnStyles.Add(new DataGridTextBoxColumn { MappingName = column.ColumnName, HeaderText = column.ColumnName });
				}
			}
			foreach (string[] row in rows) {
				DataRow dataRow = dataTable.NewRow();
				// Fields past the last column are dropped. A field that does not parse in a double
				// column becomes DBNull, which can happen only when rows are appended to existing
				// columns.
				for (int c = 0; c < row.Length && c < dataTable.Columns.Count; c++) {
					double number;
					dataRow[c] = dataTable.Columns[c].DataType != typeof(double) ? (object)row[c]
						: double.TryParse(row[c], NumberStyles.Float, b4p.cul, out number) ? (object)number : DBNull.Value;
				}
				dataTable.Rows.Add(dataRow);
			}
		}

		// Fields split at the separator; a quoted field may hold the separator, and "" stands for a quote in it.
		static string[] SplitLine(string line, char separator)
		{
			List<string> fields = new List<string>();
			StringBuilder field = new StringBuilder();
			bool quoted = false;
			char previous = separator;
			foreach (char c in line) {
				if (c == '"') {
					// A quote right after a closing quote is kept: "x""y" gives x"y, and "" alone
					// gives an empty field.
					if (!quoted && previous == '"')
						field.Append(c);
					quoted = !quoted;
				}
				else if (c == separator && !quoted) {
					fields.Add(field.ToString());
					field.Length = 0;
				}
				else
					field.Append(c);
				previous = c;
			}
			fields.Add(field.ToString());
			return fields.ToArray();
		}

		// The value in the row of the view (so a RowFilter applies): its text, or the typed value.
		public object GetCell(string column, int row, bool asText)
		{
			// The row number counts rows of the view, which differ from dataTable.Rows under a
			// filter or sort.
			object value = dataTable.DefaultView[row][column];
			return asText ? Convert.ToString(value, b4p.cul) : value;
		}

		public void AddEvents() { b4p.CEnhancedObject.AddEvents(this, name, "Click"); }

		public void AddRunTimeEvent(string eventName, string subName) { b4p.CEnhancedObject.AddRunTimeEvent(this, name, eventName, subName); }
	}
}

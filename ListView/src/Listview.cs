/*
 * Wraps a WinForms ListView in details view behind a simpler table API: columns and rows are added
 * as text, and rows are recolored in alternating bands after each add, remove, load or sort.
 * Tables can also be loaded from and saved to delimited text files. Clicking a sortable column
 * header flips the direction stored on that header, and the items are then rebuilt in sorted order
 * through SortWrapper and its comparer. Selection changes and context menu clicks are raised again
 * as the SelectionChanged and ContextClick events, whose sender is an object array holding this
 * wrapper and the event name. The tracked row index, selecteditem, is updated by selection, row
 * removal, clearing and sorting.
 */
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;
using System;
using System.Collections;
using System.Drawing;
using System.IO;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Text;
using System.Windows.Forms;

namespace ListView
{
	public class Listview : IDisposable
	{
		/// <summary>
		/// Column header that carries its own sort direction. Only columns added with ClickSort are
		/// of this type, so only they respond to header clicks. The ascending flag is flipped
		/// before each sort, so a column created with asc true sorts descending on its first click.
		/// </summary>
		public class ColHeader : ColumnHeader
		{
			public bool ascending;

			public ColHeader(string text, int width, HorizontalAlignment align, bool asc)
			{
				base.Text = text;
				base.Width = width;
				base.TextAlign = align;
				this.ascending = asc;
			}
		}

		public class SortWrapper
		{
			public class SortComparer : IComparer
			{
				private bool ascending;

				public SortComparer(bool asc)
				{
					this.ascending = asc;
				}

				/// <summary>
				/// Compares the cell text of two wrapped rows. If both texts parse as dates, they
				/// are compared by ticks; otherwise, if both are numeric, they are compared as
				/// doubles; otherwise an ordinary string CompareTo is used. For example, "10" and
				/// "9" compare as numbers and give 1, whereas as strings "10" would sort first. The
				/// sign is then flipped when sorting descending.
				/// </summary>
				int IComparer.Compare(object x, object y)
				{
					int result = 0;
					string text = ((SortWrapper)x).Text;
					string text2 = ((SortWrapper)y).Text;
					double d;
					double d2;
					if (Information.IsDate(text) && Information.IsDate(text2))
					{
						d = (Conversions.ToDate(text)).Ticks;
						d2 = (Conversions.ToDate(text2)).Ticks;
						if (d > d2)
						{
							result = 1;
						}
						else if (d < d2)
						{
							result = -1;
						}
						return Conversions.ToInteger(Operators.MultiplyObject(result, Interaction.IIf(this.ascending, 1, -1)));
					}
					// Reached when at most one of the two texts is a date, so a date mixed with a
					// number or plain text falls through to the numeric or string comparison.
					if (Versioned.IsNumeric(text) && Versioned.IsNumeric(text2))
					{
						d = Conversions.ToDouble(text);
						d2 = Conversions.ToDouble(text2);
						if (d > d2)
						{
							result = 1;
						}
						else if (d < d2)
						{
							result = -1;
						}
						return Conversions.ToInteger(Operators.MultiplyObject(result, Interaction.IIf(this.ascending, 1, -1)));
					}
					return Conversions.ToInteger(Operators.MultiplyObject(text.CompareTo(text2), Interaction.IIf(this.ascending, 1, -1)));
				}
			}

			/// <summary>
			/// The row being sorted and the column whose text decides its position; the sorted
			/// wrappers hand the original items back to the list.
			/// </summary>
			internal ListViewItem sortItem;

			internal int sortColumn;

			private string Text
			{
				get
				{
					// Rows with fewer subitems than the column index compare as an empty string,
					// so short rows still sort without an index error.
					return this.sortColumn < this.sortItem.SubItems.Count ? this.sortItem.SubItems[this.sortColumn].Text : "";
				}
			}

			public SortWrapper(ListViewItem Item, int iColumn)
			{
				this.sortItem = Item;
				this.sortColumn = iColumn;
			}
		}

		[AccessedThroughProperty("LV")]
		private System.Windows.Forms.ListView _LV;

		/// <summary>
		/// Raw delegate behind SelectionChanged; it is invoked with eventClickObject as sender and
		/// null event args.
		/// </summary>
		private EventHandler SelectionChangedEvent;

		private object[] eventClickObject;

		/// <summary>
		/// Index of the row the wrapper treats as selected. It is read by SelectedRow and
		/// SelectRow, and it is reset or moved by row removal, clearing and sorting.
		/// </summary>
		private int selecteditem;

		private int selectnummer;

		/// <summary>
		/// Alternating row background colors applied by ZeileEinfarben: the second, fourth and
		/// later even rows get Color1, the others get Color2.
		/// </summary>
		private Color Color1;

		private Color Color2;

		private object[] ContextMenuClick;

		[AccessedThroughProperty("ContextMenu1")]
		private System.Windows.Forms.ContextMenu _ContextMenu1;

		private EventHandler ContextClickEvent;

		/// <summary>
		/// Text of the last clicked context menu entry, exposed through SelectedContextMenu.
		/// </summary>
		private string ContextMenuText;

		private System.Windows.Forms.ListView LV
		{
			get
			{
				return this._LV;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
				if (this._LV != null)
				{
					this._LV.ColumnClick -= this.LV_ColumnClick;
					this._LV.SelectedIndexChanged -= this.LV_SelectedIndexChanged;
					this._LV.MouseUp -= this.LV_MouseUp;
				}
				this._LV = value;
				if (this._LV != null)
				{
					this._LV.ColumnClick += this.LV_ColumnClick;
					this._LV.SelectedIndexChanged += this.LV_SelectedIndexChanged;
					this._LV.MouseUp += this.LV_MouseUp;
				}
			}
		}

		public event EventHandler SelectionChanged
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				this.SelectionChangedEvent += value;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				this.SelectionChangedEvent -= value;
			}
		}

		private System.Windows.Forms.ContextMenu ContextMenu1
		{
			get
			{
				return this._ContextMenu1;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
				this._ContextMenu1 = value;
			}
		}

		public event EventHandler ContextClick
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				this.ContextClickEvent += value;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				this.ContextClickEvent -= value;
			}
		}

		/// <summary>
		/// Creates the ListView in details view at the given bounds and adds it to the host
		/// control's Controls. It also gives the list an empty context menu that AddContextMenu
		/// fills later.
		/// </summary>
		public Listview(Control FormName, int Left, int Top, int Width, int Height)
		{
			this.LV = new System.Windows.Forms.ListView();
			System.Windows.Forms.ListView listView = this.LV;
			listView.View = View.Details;
			listView.Left = Left;
			listView.Top = Top;
			listView.Width = Width;
			listView.Height = Height;
			this.Color1 = Color.LightBlue;
			this.Color2 = Color.White;
			FormName.Controls.Add(this.LV);
			// Handlers receive this array, not the ListView, as their sender, so they can tell
			// which wrapper and which event fired.
			this.eventClickObject = new object[]
			{
				this,
				"SelectionChanged"
			};
			this.ContextMenu1 = new System.Windows.Forms.ContextMenu();
			this.LV.ContextMenu = this.ContextMenu1;
			this.ContextMenuClick = new object[]
			{
				this,
				"ContextClick"
			};
		}

		/// <summary>
		/// Every added entry shares CMenuClick, which tells entries apart only by their text.
		/// </summary>
		public void AddContextMenu(string Menue)
		{
			MenuItem menuItem = new MenuItem();
			menuItem.Text = Menue;
			this.ContextMenu1.MenuItems.Add(menuItem);
			menuItem.Click += new EventHandler(this.CMenuClick);
		}

		private void CMenuClick(object sender, EventArgs e)
		{
			MenuItem menuItem = (MenuItem)sender;
			// The text is stored before the event is raised so handlers can read it through
			// SelectedContextMenu.
			this.ContextMenuText = menuItem.Text;
			EventHandler contextClickEvent = this.ContextClickEvent;
			if (contextClickEvent != null)
			{
				contextClickEvent(this.ContextMenuClick, null);
			}
		}

		public string SelectedContextMenu
		{
			get
			{
				return this.ContextMenuText;
			}
		}

		private void LV_MouseUp(object sender, MouseEventArgs e)
		{
		}

		private void LV_SelectedIndexChanged(object sender, EventArgs e)
		{
			this.selectnummer = 0;
			ListViewItem listViewItem = new ListViewItem();
			// Finds the first selected item and records its index; the break means selectnummer
			// ends as either 0 or 1.
			IEnumerator enumerator = this.LV.Items.GetEnumerator();
			while (enumerator.MoveNext())
			{
				listViewItem = (ListViewItem)enumerator.Current;
				if (listViewItem.Selected)
				{
					this.selectnummer++;
					this.selecteditem = listViewItem.Index;
					break;
				}
			}
			try
			{
				if (this.selectnummer == 0 | listViewItem.Index == -1)
				{
					Listview listview = (Listview)sender;
				}
				EventHandler selectionChangedEvent = this.SelectionChangedEvent;
				if (selectionChangedEvent != null)
				{
					selectionChangedEvent(this.eventClickObject, null);
				}
			}
			catch (Exception ex)
			{
				ProjectData.SetProjectError(ex);
				ProjectData.ClearProjectError();
			}
		}

		/// <summary>
		/// Color.Empty leaves the matching color unchanged, so one color can be set alone. The new
		/// colors take effect at the next recoloring, not immediately.
		/// </summary>
		public void SetRowColor(Color RowColor1, Color RowColor2)
		{
			if (RowColor1 != Color.Empty)
			{
				this.Color1 = RowColor1;
			}
			if (RowColor2 != Color.Empty)
			{
				this.Color2 = RowColor2;
			}
		}

		/// <summary>
		/// TextAlignment 0, 1 and 2 mean left, right and center; any other value adds no column.
		/// The default width of -2 is the WinForms value that sizes the column to its header. With
		/// ClickSort the column is a ColHeader, which makes it sortable by clicking.
		/// </summary>
		public void AddColumn(string Text, int ColumnWidth = -2, int TextAlignment = 0, bool ClickSort = false)
		{
			if (ClickSort)
			{
				if (TextAlignment == 0)
				{
					this.LV.Columns.Add(new ColHeader(Text, ColumnWidth, HorizontalAlignment.Left, true));
					return;
				}
				if (TextAlignment == 1)
				{
					this.LV.Columns.Add(new ColHeader(Text, ColumnWidth, HorizontalAlignment.Right, true));
					return;
				}
				if (TextAlignment == 2)
				{
					this.LV.Columns.Add(new ColHeader(Text, ColumnWidth, HorizontalAlignment.Center, true));
					return;
				}
			}
			else
			{
				if (TextAlignment == 0)
				{
					this.LV.Columns.Add(Text, ColumnWidth, HorizontalAlignment.Left);
					return;
				}
				if (TextAlignment == 1)
				{
					this.LV.Columns.Add(Text, ColumnWidth, HorizontalAlignment.Right);
					return;
				}
				if (TextAlignment == 2)
				{
					this.LV.Columns.Add(Text, ColumnWidth, HorizontalAlignment.Center);
				}
			}
		}

		/// <summary>
		/// Puts the first cell in the item text and adds further cells as subitems only while a
		/// column exists for them. With three columns and five cells, the last two cells are
		/// dropped. An empty array adds no row, but the rows are still recolored.
		/// </summary>
		public void AddRow(params string[] Celle)
		{
			if (Information.UBound(Celle, 1) >= 0)
			{
				ListViewItem listViewItem = this.LV.Items.Add(new ListViewItem(Celle[0]));
				checked
				{
					for (int i = 1; i <= this.LV.Columns.Count - 1; i++)
					{
						if (i <= Information.UBound(Celle, 1))
						{
							listViewItem.SubItems.Add(Celle[i]);
						}
					}
				}
			}
			this.ZeileEinfarben();
		}

		/// <summary>
		/// Out-of-range indexes are ignored. After a removal the tracked row moves to the one
		/// before it, or to 0 when the first row was removed.
		/// </summary>
		public void RemoveRow(int Index)
		{
			if (Index >= 0 & Index < this.LV.Items.Count)
			{
				this.LV.Items.RemoveAt(Index);
				if (Index > 0)
				{
					this.selecteditem = checked(Index - 1);
				}
				else
				{
					this.selecteditem = 0;
				}
				this.ZeileEinfarben();
			}
		}

		/// <summary>
		/// Reads the file as UTF-8 one line at a time. If HeaderExist is set, the first line is
		/// consumed and, with CreateColumns, becomes left-aligned columns. Each later line becomes
		/// a row, and cells beyond the column count are not added. The wait cursor stays on and
		/// drawing is suspended while the rows load.
		/// </summary>
		public void LoadCSV(string Filename, char Separator, bool HeaderExist, bool CreateColumns)
		{
			char quote = '"';
			StreamReader streamReader = new StreamReader(Filename, Encoding.UTF8);
			this.CursorBusy(true);
			string text = "";
			if (HeaderExist)
			{
				text = streamReader.ReadLine();
				if (CreateColumns)
				{
					string[] array = text.Split(new char[]
					{
						Separator
					});
					checked
					{
						for (int i = 0; i <= Information.UBound(array, 1); i++)
						{
							this.AddColumn(array[i], -3, 0, false);
						}
					}
				}
			}
			this.LV.BeginUpdate();
			string[] cells;
			int quotePos;
			int firstSubItem;
			do
			{
				text = streamReader.ReadLine();
				if (text != null)
				{
					string[] array = text.Split(new char[]
					{
						Separator
					});
					cells = new string[checked(Information.UBound(array, 1) + 1)];
					checked
					{
						int fieldIndex = 0;
						int cellIndex = 0;
						do
						{
							quotePos = Strings.InStr(array[fieldIndex], Conversions.ToString(quote), CompareMethod.Text);
							// Quote handling applies only when the separator is a comma; with any
							// other separator each split field is taken verbatim, quotes included.
							if (quotePos == 0 || Operators.CompareString(Conversions.ToString(Separator), ",", false) != 0)
							{
								cells[cellIndex] = array[fieldIndex];
							}
							else
							{
								// a quoted field goes on past each separator until its quotes are closed
								cells[cellIndex] = array[fieldIndex];
								// An even number of parts after splitting on the quote means an
								// odd number of quotes, so the field is still open. For example,
								// "a then b" joins into "a,b", which splits into three parts and
								// stops the loop. The loop also stops at the last field.
								while (cells[cellIndex].Split(quote).Length % 2 == 0 && fieldIndex < Information.UBound(array, 1))
								{
									fieldIndex++;
									cells[cellIndex] = cells[cellIndex] + Conversions.ToString(Separator) + array[fieldIndex];
								}
								// Every quote character is removed from the joined cell, so
								// doubled quotes inside a field are removed too rather than
								// reduced to one.
								cells[cellIndex] = Strings.Replace(cells[cellIndex], Conversions.ToString(quote), "", 1, -1, CompareMethod.Binary);
							}
							cellIndex++;
							fieldIndex++;
						}
						while (fieldIndex <= Information.UBound(array, 1));
						ListViewItem listViewItem = this.LV.Items.Add(new ListViewItem(cells[0]));
						firstSubItem = 1;
						int lastColumn = this.LV.Columns.Count - 1;
						for (int j = firstSubItem; j <= lastColumn; j++)
						{
							if (j < fieldIndex)
							{
								listViewItem.SubItems.Add(cells[j]);
							}
						}
					}
				}
			}
			while (text != null);
			streamReader.Close();
			this.ZeileEinfarben();
			this.LV.EndUpdate();
			this.CursorBusy(false);
		}

		/// <summary>
		/// Formats one CSV cell followed by the separator. Text containing a quote, CR, LF or the
		/// separator is wrapped in quotes, and each inner quote is doubled. For example, a"b
		/// becomes "a""b", since the quote found at position 2 gets a second quote inserted and the
		/// search then resumes past both quotes.
		/// </summary>
		private string Word(string Text, char[] problemChars, char sep)
		{
			checked
			{
				if (Text.IndexOfAny(problemChars) > -1)
				{
					Text = "\"" + Text + "\"";
					for (int quote = Text.IndexOf('"', 1); quote > -1 && quote < Text.Length - 1; quote = Text.IndexOf("\"", quote + 2))
					{
						Text = Text.Insert(quote, "\"");
					}
				}
				return Text + Conversions.ToString(sep);
			}
		}

		/// <summary>
		/// Writes all rows as UTF-8, optionally after a header line of column names. The file is
		/// overwritten. Each row has exactly ColCount cells, and items with fewer subitems are
		/// padded with empty cells.
		/// </summary>
		public void SaveCSV(string fileName, char sep, bool includeHeader)
		{
			int rowCount = this.RowCount;
			int colCount = this.ColCount;
			StringBuilder stringBuilder = new StringBuilder();
			char[] problemChars = ("\"\r\n" + Conversions.ToString(sep)).ToCharArray();
			checked
			{
				using (StreamWriter streamWriter = new StreamWriter(fileName, false, Encoding.UTF8))
				{
					for (int i = 0; i <= colCount - 1; i++)
					{
						if (includeHeader)
						{
							stringBuilder.Append(this.Word(this.LV.Columns[i].Text, problemChars, sep));
						}
					}
					if (includeHeader)
					{
						// The separator that Word appended after the last cell is overwritten with
						// CR and then LF is appended, so every line ends in CRLF without a
						// trailing separator.
						stringBuilder[stringBuilder.Length - 1] = '\r';
						stringBuilder.Append('\n');
					}
					IEnumerator enumerator = this.LV.Items.GetEnumerator();
					while (enumerator.MoveNext())
					{
						ListViewItem listViewItem = (ListViewItem)enumerator.Current;
						for (int i = 0; i <= colCount - 1; i++)
						{
							stringBuilder.Append(this.Word(i < listViewItem.SubItems.Count ? listViewItem.SubItems[i].Text : "", problemChars, sep));
						}
						stringBuilder[stringBuilder.Length - 1] = '\r';
						stringBuilder.Append('\n');
					}
					streamWriter.Write(stringBuilder);
				}
			}
		}

		/// <summary>
		/// Restarts the banding from the first item each time, so the pattern stays correct after
		/// rows are inserted, removed or reordered.
		/// </summary>
		private void ZeileEinfarben()
		{
			bool flag = false;
			IEnumerator enumerator = this.LV.Items.GetEnumerator();
			while (enumerator.MoveNext())
			{
				ListViewItem listViewItem = (ListViewItem)enumerator.Current;
				if (flag)
				{
					listViewItem.BackColor = this.Color1;
					flag = false;
				}
				else
				{
					listViewItem.BackColor = this.Color2;
					flag = true;
				}
			}
		}

		/// <summary>
		/// Clearing the underlying ListView removes its columns as well as its rows; RemoveAllRows
		/// keeps the columns.
		/// </summary>
		public void Clear()
		{
			this.LV.Clear();
			this.selecteditem = 0;
		}

		public void RemoveAllRows()
		{
			this.LV.Items.Clear();
			this.selecteditem = 0;
		}

		/// <summary>
		/// Walks backward so removing a row does not shift the indexes of the rows still to be
		/// checked. Each removal recolors the list and moves the tracked row.
		/// </summary>
		public void RemoveCheckedRows()
		{
			int i = this.LV.Items.Count;
			checked
			{
				while (i > 0)
				{
					i--;
					if (this.LV.Items[i].Checked)
					{
						this.RemoveRow(i);
					}
				}
			}
		}

		public bool CheckedRow(int RowNumber)
		{
			return this.LV.Items[RowNumber].Checked;
		}

		public string Cellget(string ColName, int RowNumber)
		{
			return this.LV.Items[RowNumber].SubItems[this.ColNumber(ColName)].Text;
		}

		public void Cellset(string ColName, int RowNumber, string Celle)
		{
			this.LV.Items[RowNumber].SubItems[this.ColNumber(ColName)].Text = Celle;
		}

		public int ColWidthget(string ColName)
		{
			return this.LV.Columns[this.ColNumber(ColName)].Width;
		}

		public void ColWidthSet(string ColName, int ColWidth)
		{
			this.LV.Columns[this.ColNumber(ColName)].Width = ColWidth;
		}

		/// <summary>
		/// Matches column headers case-insensitively by upper-casing both sides and returns the
		/// first match, or -1 when no header matches.
		/// </summary>
		private int ColNumber(string ColName)
		{
			int result = -1;
			checked
			{
				for (int i = 0; i <= this.LV.Columns.Count - 1; i++)
				{
					if (Operators.CompareString(Strings.UCase(this.LV.Columns[i].Text), Strings.UCase(ColName), false) == 0)
					{
						result = i;
						break;
					}
				}
				return result;
			}
		}

		public string ColName(int Index)
		{
			string text = "";
			checked
			{
				if (Index <= this.LV.Columns.Count - 1)
				{
					text = this.LV.Columns[Index].Text;
				}
				return text;
			}
		}

		public void Focus()
		{
			this.LV.Focus();
		}

		public void CheckRow(int Index)
		{
			// Checking only happens when the list shows checkboxes and the index is in range;
			// otherwise the call does nothing.
			if (this.LV.CheckBoxes & (Index >= 0 & Index < this.LV.Items.Count))
			{
				this.LV.Items[Index].Checked = true;
			}
		}

		public void UnCheckRow(int Index)
		{
			if (this.LV.CheckBoxes & (Index >= 0 & Index < this.LV.Items.Count))
			{
				this.LV.Items[Index].Checked = false;
			}
		}

		public void CheckAllRows()
		{
			this.CheckUnCheckRow(true);
		}

		public void UnCheckAllRows()
		{
			this.CheckUnCheckRow(false);
		}

		private void CheckUnCheckRow(bool check)
		{
			if (this.LV.CheckBoxes)
			{
				checked
				{
					for (int i = 0; i <= this.LV.Items.Count - 1; i++)
					{
						this.LV.Items[i].Checked = check;
					}
				}
			}
		}

		public int ColCount
		{
			get
			{
				return this.LV.Columns.Count;
			}
		}

		public int Left
		{
			get
			{
				return this.LV.Left;
			}
			set
			{
				this.LV.Left = value;
			}
		}

		public int Top
		{
			get
			{
				return this.LV.Top;
			}
			set
			{
				this.LV.Top = value;
			}
		}

		public int Width
		{
			get
			{
				return this.LV.Width;
			}
			set
			{
				this.LV.Width = value;
			}
		}

		public int Height
		{
			get
			{
				return this.LV.Height;
			}
			set
			{
				this.LV.Height = value;
			}
		}

		public bool Enabled
		{
			get
			{
				return this.LV.Enabled;
			}
			set
			{
				this.LV.Enabled = value;
			}
		}

		public bool Visible
		{
			get
			{
				return this.LV.Visible;
			}
			set
			{
				this.LV.Visible = value;
			}
		}

		public bool FullRowSelect
		{
			get
			{
				return this.LV.FullRowSelect;
			}
			set
			{
				this.LV.FullRowSelect = value;
			}
		}

		public Color FontColor
		{
			get
			{
				return this.LV.ForeColor;
			}
			set
			{
				this.LV.ForeColor = value;
			}
		}

		public int FontSize
		{
			get
			{
				// The font size is a float in points, so it is rounded to the nearest whole
				// number.
				return checked((int)Math.Round(this.LV.Font.Size));
			}
			set
			{
				if (value < 1)
				{
					value = 1;
				}
				// Values below 1 are raised to 1. A new font is built from the current font name,
				// and its style is reset to regular.
				this.LV.Font = new Font(this.LV.Font.Name, value, FontStyle.Regular);
			}
		}

		public bool CheckBoxes
		{
			get
			{
				return this.LV.CheckBoxes;
			}
			set
			{
				this.LV.CheckBoxes = value;
				this.LV.Update();
			}
		}

		/// <summary>
		/// Takes a column name optionally followed by a space and a direction, such as "Price
		/// DESC". Only a missing second word or an exact, case-sensitive "ASC" sorts ascending, so
		/// "Price asc" sorts descending. A name that matches no column gives -1, which SortColumn
		/// rejects without sorting.
		/// </summary>
		public void TableSort(string ColName)
		{
			string[] array = ColName.Split(new char[]
			{
				' '
			});
			string text = array[0];
			bool ascending;
			if (array.Length < 2 || Operators.CompareString(array[1], "ASC", false) == 0)
			{
				ascending = true;
			}
			else
			{
				ascending = false;
			}
			this.SortColumn(this.ColNumber(text), ascending, 0);
		}

		public int RowCount
		{
			get
			{
				return this.LV.Items.Count;
			}
		}

		/// <summary>
		/// Row numbers past the end are lowered to the last row. The previously tracked row is
		/// deselected before the new one is selected, scrolled into view and focused.
		/// </summary>
		public void SelectRow(int Row)
		{
			checked
			{
				int row = Row;
				if (row > this.LV.Items.Count - 1)
				{
					row = this.LV.Items.Count - 1;
				}
				this.LV.Items[this.selecteditem].Selected = false;
				this.LV.Items[row].Selected = true;
				this.LV.EnsureVisible(row);
				this.selecteditem = row;
				this.Focus();
			}
		}

		public int SelectedRow
		{
			get
			{
				return this.selecteditem;
			}
		}

		/// <summary>
		/// Returns the four-part version number of the assembly that holds this class.
		/// </summary>
		public string DLLVersion()
		{
			return Assembly.GetExecutingAssembly().GetName().Version.ToString(4);
		}

		public void About()
		{
			Interaction.MsgBox("Version: " + this.DLLVersion() + "\r(Freeware-Version)\r\rControl für Basic4ppc\r(www.basic4ppc.com)\r\rCopyright © Example Author 2008\rauthor@mail.example", MsgBoxStyle.Information, "ListView");
		}

		public void Dispose()
		{
			if (this.LV != null)
			{
				this.LV.Dispose();
			}
		}

		/// <summary>
		/// Sorts by the clicked column in the direction opposite to the one stored on its header.
		/// Columns that are not ColHeader make the cast throw, and the exception is swallowed, so
		/// clicking them does nothing.
		/// </summary>
		private void LV_ColumnClick(object sender, ColumnClickEventArgs e)
		{
			try
			{
				this.SortColumn(e.Column, !((ColHeader)this.LV.Columns[e.Column]).ascending, this.selecteditem);
			}
			catch (Exception ex)
			{
				ProjectData.SetProjectError(ex);
				ProjectData.ClearProjectError();
			}
		}

		/// <summary>
		/// Stores the direction on the header; a non-sortable column or a bad index returns
		/// silently before anything changes. The item at RowNr is remembered, all items are
		/// wrapped, sorted with SortComparer, and then cleared and re-added in the new order.
		/// Afterwards selecteditem is set to that item's new index, or to 0 if there was none.
		/// </summary>
		private void SortColumn(int Column, bool Sortmodus, int RowNr)
		{
			ColHeader colHeader;
			try
			{
				colHeader = (ColHeader)this.LV.Columns[Column];
				colHeader.ascending = Sortmodus;
			}
			catch (Exception ex)
			{
				ProjectData.SetProjectError(ex);
				ProjectData.ClearProjectError();
				return;
			}
			int count = this.LV.Items.Count;
			ListViewItem rowItem = RowNr < count ? this.LV.Items[RowNr] : null;
			this.CursorBusy(true);
			this.LV.BeginUpdate();
			ArrayList arrayList = new ArrayList();
			checked
			{
				int i;
				for (i = 0; i <= count - 1; i++)
				{
					arrayList.Add(new SortWrapper(this.LV.Items[i], Column));
				}
				// ArrayList.Sort is not stable, so rows with equal cells may change their relative
				// order.
				arrayList.Sort(0, arrayList.Count, new SortWrapper.SortComparer(colHeader.ascending));
				this.LV.Items.Clear();
				for (i = 0; i <= count - 1; i++)
				{
					this.LV.Items.Add(((SortWrapper)arrayList[i]).sortItem);
				}
				this.LV.EndUpdate();
				this.ZeileEinfarben();
				this.CursorBusy(false);
				if (rowItem != null)
				{
					this.selecteditem = rowItem.Index;
				}
				else
				{
					this.selecteditem = 0;
				}
			}
		}

		/// <summary>
		/// Sets the application-wide wait cursor while loads and sorts run, and restores the
		/// default cursor when they finish.
		/// </summary>
		private void CursorBusy(bool Start)
		{
			if (Start)
			{
				Cursor.Current = Cursors.WaitCursor;
				return;
			}
			Cursor.Current = Cursors.Default;
		}
	}
}

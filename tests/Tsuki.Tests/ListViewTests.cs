// The ListView control library, through its public members as a program uses them.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;
using Inner = System.Windows.Forms.ListView;

/// <summary>
/// Exercises the ListView library's Listview wrapper directly. Each fact builds a fresh one on a
/// form of its own through With and reaches the inner WinForms ListView, kept as _LV, to check what
/// the wrapper set. Moons fills three click-sortable columns whose date, number and name orders all
/// differ, so a sort of the wrong kind shows. The facts cover cells by column name in any case, a
/// CSV load and save round trip, header-click and TableSort sorting, selection events, check boxes,
/// row removal, context-menu entries and the About box.
/// </summary>
public class ListViewTests
{
	readonly TsukiApp tsuki;

	public ListViewTests(TsukiApp tsuki) { this.tsuki = tsuki; }

	// A Listview on a form of its own, used and disposed on the program's UI thread. The form is shown:
	// without a handle Mono's ListView raises no SelectedIndexChanged, so no SelectionChanged.
	T With<T>(Func<ListView.Listview, T> step)
	{
		// The step's result is handed back through Run. The using blocks dispose the list, then
		// the form, even when the step throws.
		return tsuki.Run(() => {
			using (Form form = new Form { ShowInTaskbar = false })
			using (ListView.Listview list = new ListView.Listview(form, 0, 0, 300, 200)) {
				form.Show();
				return step(list);
			}
		});
	}

	/// <summary>
	/// Turns an action into a step that returns 0, so the same With serves both.
	/// </summary>
	void With(Action<ListView.Listview> step) { With(list => { step(list); return 0; }); }

	static Inner Inside(ListView.Listview list) { return (Inner)TsukiApp.Private(list, "_LV"); }

	/// <summary>
	/// A named column's cells in row order.
	/// </summary>
	static string[] Column(ListView.Listview list, string name) { return Enumerable.Range(0, list.RowCount).Select(row => list.Cellget(name, row)).ToArray(); }

	// Three click-sort columns; the dates, the numbers and the names each sort in another order, and not as text.
	static void Moons(ListView.Listview list)
	{
		// The third argument sets the alignment (0 left, 1 right, 2 centre, as the first fact
		// reads back), and true makes the column sort on a header click.
		list.AddColumn("Date", 80, 0, true);
		list.AddColumn("Size", 50, 1, true);
		list.AddColumn("Name", 90, 2, true);
		list.AddRow("03/01/2024", "9", "Copernicus");
		// The data is chosen so that sorting as text goes wrong: the dates are month first, so
		// 12/25/2023 is earliest, and "-5", "9", "10", "100" would order differently as text.
		list.AddRow("12/25/2023", "100", "Tycho");
		list.AddRow("01/15/2024", "10", "Apollo");
		list.AddRow("02/10/2024", "-5", "Plato");
	}

	[Fact]
	public void ColumnsAndRows_CellsByNameWidthsAlignmentsRowColoursAndFont()
	{
		With(list => {
			Moons(list);
			Assert.Equal(3, list.ColCount);
			Assert.Equal(4, list.RowCount);
			Assert.Equal("Size", list.ColName(1));
			// Column names are matched in any case.
			Assert.Equal("Tycho", list.Cellget("name", 1));
			list.Cellset("SIZE", 1, "93");
			Assert.Equal("93", list.Cellget("Size", 1));
			Assert.Equal(new[] { "12/25/2023", "93", "Tycho" }, Inside(list).Items[1].SubItems.Cast<ListViewItem.ListViewSubItem>().Select(cell => cell.Text).ToArray());
			Assert.Equal(new[] { HorizontalAlignment.Left, HorizontalAlignment.Right, HorizontalAlignment.Center }, Inside(list).Columns.Cast<ColumnHeader>().Select(column => column.TextAlign).ToArray());
			Assert.Equal(50, list.ColWidthget("size"));
			list.ColWidthSet("Name", 120);
			Assert.Equal(120, list.ColWidthget("Name"));
			list.SetRowColor(Color.Yellow, Color.Gray);
			list.AddRow("06/30/2024", "1", "Kepler");
			// Row 0 takes the second colour and odd rows the first. The rows already there and the
			// row added afterwards all follow this.
			Assert.Equal(new[] { Color.Gray, Color.Yellow, Color.Gray, Color.Yellow, Color.Gray }, Inside(list).Items.Cast<ListViewItem>().Select(row => row.BackColor).ToArray());
			list.FontColor = Color.Red;
			list.FontSize = 14;
			Assert.Equal(Color.Red, Inside(list).ForeColor);
			Assert.Equal(14f, Inside(list).Font.Size);
			// FontSize sets the inner font's size and reads it back as an int.
			Assert.Equal(14, list.FontSize);
		});
	}

	[Fact]
	public void LoadCsvAndSaveCsv_HeaderAndQuotedFieldsAndAShortRow()
	{
		string source = Path.Combine(Path.GetTempPath(), "listview-load.csv"), saved = Path.Combine(Path.GetTempPath(), "listview-save.csv");
		// The file has a header line, a quoted field holding a comma, and a quoted field without
		// one.
		File.WriteAllText(source, "Name,Size,Note\r\nCopernicus,93,\"Bright, rayed\"\r\n\"Tycho\",85,\"Young\"\r\n");
		try {
			string[][] loaded = With(list => {
				list.LoadCSV(source, ',', true, true);
				// The header line becomes the column names.
				Assert.Equal(new[] { "Name", "Size", "Note" }, Enumerable.Range(0, list.ColCount).Select(list.ColName).ToArray());
				Assert.Equal(new[] { "Copernicus", "Tycho" }, Column(list, "Name"));
				Assert.Equal(new[] { "Bright, rayed", "Young" }, Column(list, "Note"));
				string[][] columns = { Column(list, "Name"), Column(list, "Size"), Column(list, "Note") };
				// a row with fewer cells than columns is saved with empty cells
				list.AddRow("Kepler", "32");
				list.SaveCSV(saved, ',', true);
				// The expected reload is the three loaded columns with the Kepler row appended,
				// its missing Note cell as "".
				return columns.Select((column, index) => column.Concat(new[] { new[] { "Kepler", "32", "" }[index] }).ToArray()).ToArray();
			});
			// Saving quotes only the field that holds the separator, so "Tycho" is written bare.
			Assert.Equal(new[] { "Name,Size,Note", "Copernicus,93,\"Bright, rayed\"", "Tycho,85,Young", "Kepler,32," }, File.ReadAllLines(saved));
			// Loading the saved file must give back the same columns: the round trip keeps the
			// data.
			Assert.Equal(loaded, With(list => {
				list.LoadCSV(saved, ',', true, true);
				return new[] { Column(list, "Name"), Column(list, "Size"), Column(list, "Note") };
			}));
		}
		finally {
			File.Delete(source);
			File.Delete(saved);
		}
	}

	[Fact]
	public void Sorting_HeaderClicksSortDatesNumbersAndTextAndReverseAndTableSort()
	{
		With(list => {
			Moons(list);
			// Calls the inner ListView's OnColumnClick, as a header click would.
			Action<int> header = column => typeof(Inner).GetMethod("OnColumnClick", TsukiApp.Any).Invoke(Inside(list), new object[] { new ColumnClickEventArgs(column) });
			Func<int, string[]> click = column => { header(column); return Column(list, "Name"); };
			// ascending order of each column, by date, by number, by text
			string[][] ascending = {
				new[] { "Tycho", "Apollo", "Plato", "Copernicus" },
				new[] { "Plato", "Copernicus", "Apollo", "Tycho" },
				new[] { "Apollo", "Copernicus", "Plato", "Tycho" } };
			for (int column = 0; column < 3; column++) {
				// A second click on the same column reverses the order. Which of the two clicks
				// gives ascending is not fixed, so the check uses whichever starts with the
				// expected first name.
				string[] once = click(column), twice = click(column);
				Assert.Equal(Enumerable.Reverse(once), twice);
				Assert.Equal(ascending[column], once[0] == ascending[column][0] ? once : twice);
			}
			list.TableSort("Name DESC");
			Assert.Equal(Enumerable.Reverse(ascending[2]), Column(list, "Name"));
			// TableSort moves whole rows: in descending name order, row 3 is Apollo, still with
			// its own date and size.
			Assert.Equal(new[] { "01/15/2024", "10" }, new[] { list.Cellget("Date", 3), list.Cellget("Size", 3) });
			list.TableSort("Name ASC");
			Assert.Equal(ascending[2], Column(list, "Name"));

			// the selected row is followed, and a row with no cell in that column sorts as empty
			list.SelectRow(3);
			// After the ascending sort, row 3 is Tycho. The size click here sorts descending, 100,
			// 10, 9, -5, and the selection moves with Tycho to row 0.
			Assert.Equal(new[] { "Tycho", "Apollo", "Copernicus", "Plato" }, click(1));
			Assert.Equal("Tycho", list.Cellget("Name", list.SelectedRow));
			list.AddRow("06/30/2024", "7");
			header(2);
			// The name click sorts descending this time, so the new row without a name cell,
			// sorting as empty, comes last.
			Assert.Equal(new[] { "12/25/2023", "02/10/2024", "03/01/2024", "01/15/2024", "06/30/2024" }, Column(list, "Date"));
		});
	}

	[Fact]
	public void SelectRow_RaisesSelectionChangedAndSelectedRowFollows()
	{
		With(list => {
			Moons(list);
			List<object> senders = new List<object>();
			List<int> rows = new List<int>();
			list.SelectionChanged += (sender, e) => { senders.Add(sender); rows.Add(list.SelectedRow); };
			list.SelectRow(2);
			Assert.Equal(2, list.SelectedRow);
			Assert.True(Inside(list).Items[2].Selected);
			// A row past the end selects the last row, and only one row stays selected.
			list.SelectRow(9);
			Assert.Equal(3, list.SelectedRow);
			Assert.Single(Inside(list).SelectedItems);
			// a choice in the list itself (as a click makes it)
			Inside(list).Items[3].Selected = false;
			Inside(list).Items[1].Selected = true;
			Assert.Equal(1, list.SelectedRow);
			// Only three events are recorded: clearing row 3 on its own adds none.
			Assert.Equal(new[] { 2, 3, 1 }, rows);
			// Each sender is an object[] holding the list and the event's name.
			Assert.All(senders, sender => Assert.Equal(new object[] { list, "SelectionChanged" }, (object[])sender));
		});
	}

	[Fact]
	public void CheckBoxes_CheckUncheckAllAndRemoveCheckedRows()
	{
		With(list => {
			Moons(list);
			list.CheckBoxes = true;
			Func<bool[]> checkedRows = () => Enumerable.Range(0, list.RowCount).Select(list.CheckedRow).ToArray();
			list.CheckRow(1);
			list.CheckRow(3);
			list.UnCheckRow(3);
			Assert.Equal(new[] { false, true, false, false }, checkedRows());
			list.CheckAllRows();
			Assert.Equal(new[] { true, true, true, true }, checkedRows());
			list.UnCheckAllRows();
			Assert.Equal(new[] { false, false, false, false }, checkedRows());
			list.CheckRow(0);
			list.CheckRow(2);
			// Rows 0 and 2 go, and the two rows left keep no check.
			list.RemoveCheckedRows();
			Assert.Equal(new[] { "Tycho", "Plato" }, Column(list, "Name"));
			Assert.Equal(new[] { false, false }, checkedRows());
		});
	}

	[Fact]
	public void RemoveRowRemoveAllRowsAndClear()
	{
		With(list => {
			Moons(list);
			list.RemoveRow(1);
			// Removing a row past the end changes nothing.
			list.RemoveRow(7);
			Assert.Equal(new[] { "Copernicus", "Apollo", "Plato" }, Column(list, "Name"));
			list.RemoveAllRows();
			Assert.Equal(0, list.RowCount);
			// RemoveAllRows keeps the columns, while Clear removes both rows and columns.
			Assert.Equal(3, list.ColCount);
			list.AddRow("03/01/2024", "9", "Copernicus");
			list.Clear();
			Assert.Equal(0, list.RowCount);
			Assert.Equal(0, list.ColCount);
		});
	}

	[Fact]
	public void ContextMenu_AClickOnAnEntryRaisesContextClickAndNamesIt()
	{
		With(list => {
			Moons(list);
			list.AddContextMenu("A");
			list.AddContextMenu("B");
			List<object> senders = new List<object>();
			List<string> clicked = new List<string>();
			list.ContextClick += (sender, e) => { senders.Add(sender); clicked.Add(list.SelectedContextMenu); };
			Menu.MenuItemCollection entries = Inside(list).ContextMenu.MenuItems;
			// The entries appear in the order they were added.
			Assert.Equal(new[] { "A", "B" }, entries.Cast<MenuItem>().Select(entry => entry.Text).ToArray());
			entries[1].PerformClick();
			// SelectedContextMenu already names the entry when ContextClick runs, as the handler's
			// record shows.
			Assert.Equal("B", list.SelectedContextMenu);
			entries[0].PerformClick();
			Assert.Equal(new[] { "B", "A" }, clicked);
			Assert.All(senders, sender => Assert.Equal(new object[] { list, "ContextClick" }, (object[])sender));
		});
	}

	[Fact]
	public void About_ShowsTheVersionBoxOfDllVersion()
	{
		int boxes = tsuki.Boxes.Count;
		string version = With(list => { list.About(); return list.DLLVersion(); });
		// DLLVersion is the assembly's version in four parts, and the About box starts with it.
		Assert.Equal(typeof(ListView.Listview).Assembly.GetName().Version.ToString(4), version);
		Assert.Matches(@"^\d+\.\d+\.\d+\.\d+$", version);
		string box = Assert.Single(tsuki.BoxesSince(boxes));
		Assert.StartsWith("ListView: Version: " + version + "\r", box);
	}
}

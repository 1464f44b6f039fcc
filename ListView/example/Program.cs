// A small program using the ListView control library: columns, a CSV file, check boxes,
// sorting by a click on a column header, a context menu and the selected row.
using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

namespace ListViewExample
{
	public class MainForm : Form
	{
		readonly ListView.Listview list;
		readonly Label status = new Label();

		public MainForm()
		{
			Text = "ListView example";
			ClientSize = new Size(420, 260);
			status.SetBounds(10, 230, 400, 20);
			Controls.Add(status);

			// The list fills the top of the form from y 10 to y 220, which leaves the status label
			// set up above free below it at y 230.
			list = new ListView.Listview(this, 10, 10, 400, 210);
			list.AddColumn("Date", 100, 0, true);
			list.AddColumn("Magnitude", 90, 1, true);
			list.AddColumn("Note", 180, 0, true);
			list.SetRowColor(Color.LightYellow, Color.White);
			list.CheckBoxes = true;
			list.FullRowSelect = true;
			// Combining with Application.StartupPath finds the file beside the executable whatever
			// the current directory is.
			list.LoadCSV(Path.Combine(Application.StartupPath, "observations.csv"), ',', true, false);

			// OnContextClick compares SelectedContextMenu against these exact texts, so renaming
			// an entry here means changing the matching branch there too.
			list.AddContextMenu("Check all");
			list.AddContextMenu("Uncheck all");
			list.AddContextMenu("Remove checked");
			list.AddContextMenu("About");
			list.ContextClick += OnContextClick;
			list.SelectionChanged += OnSelectionChanged;
			// This is read after LoadCSV, so the count includes the loaded rows.
			status.Text = list.RowCount + " rows; click a header to sort, right-click for the menu";
		}

		void OnSelectionChanged(object sender, EventArgs e)
		{
			int row = list.SelectedRow;
			// Each column is looked up by its header text, so these names must match the texts
			// given to AddColumn above.
			status.Text = "Row " + row + ": " + list.Cellget("Date", row) + ", " + list.Cellget("Magnitude", row) + ", " + list.Cellget("Note", row);
		}

		void OnContextClick(object sender, EventArgs e)
		{
			string entry = list.SelectedContextMenu;
			status.Text = "Menu: " + entry;
			if (entry == "Check all")
				list.CheckAllRows();
			else if (entry == "Uncheck all")
				list.UnCheckAllRows();
			else if (entry == "Remove checked")
				list.RemoveCheckedRows();
			else if (entry == "About")
				list.About();
		}

		/// <summary>
		/// Windows Forms needs the UI thread in a single-threaded COM apartment, for example for
		/// the clipboard and common dialogs.
		/// </summary>
		[STAThread]
		static void Main()
		{
			// This must come before any control is created; the form is built only in the argument
			// to Run, after this call.
			Application.EnableVisualStyles();
			Application.Run(new MainForm());
		}
	}
}

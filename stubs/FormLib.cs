// Stand-in for the Basic4PPC FormLib library (FormLib.dll): font change, context menus and
// full screen for a form, plus its ContextMenu object (events with sender object[] { this, "Click" }).
using System;
using System.Drawing;
using System.Windows.Forms;

namespace FormLib
{
    public class FormLib
    {
        private readonly Form form;
        private FormBorderStyle normalBorder;
        private bool isFullScreen;

        public FormLib(Form form, object owner)
        {
            this.form = form;
        }

        public void ChangeFont(object control, string fontName)
        {
            var c = (Control)control;
            Font old = c.Font;
            c.Font = new Font(fontName, old.Size, old.Style, old.Unit);
        }

        public void AddContextMenu(object control, System.Windows.Forms.ContextMenu menu)
        {
            ((Control)control).ContextMenu = menu;
        }

        public void FullScreen(bool fullScreen, bool hideMenu)
        {
            if (fullScreen && !isFullScreen)
            {
                normalBorder = form.FormBorderStyle;
                form.FormBorderStyle = FormBorderStyle.None;
                form.WindowState = FormWindowState.Maximized;
                isFullScreen = true;
            }
            else if (!fullScreen && isFullScreen)
            {
                form.FormBorderStyle = normalBorder;
                form.WindowState = FormWindowState.Normal;
                isFullScreen = false;
            }
        }
    }

    public class ContextMenu
    {
        private readonly System.Windows.Forms.ContextMenu menu = new System.Windows.Forms.ContextMenu();

        public event EventHandler Click;

        public int SelectedIndex { get; private set; } = -1;

        public System.Windows.Forms.ContextMenu Value
        {
            get { return menu; }
        }

        public void AddItem(string text)
        {
            var item = new MenuItem(text);
            item.Click += ItemClick;
            menu.MenuItems.Add(item);
        }

        private void ItemClick(object sender, EventArgs e)
        {
            SelectedIndex = ((MenuItem)sender).Index;
            EventHandler handler = Click;
            if (handler != null)
                handler(new object[] { this, "Click" }, EventArgs.Empty);
        }
    }
}

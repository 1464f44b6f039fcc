// Stand-in for the Basic4PPC NotifyIcon library (NotifyIcon.dll): a tray icon whose click
// raises Click with sender object[] { this, "Click" }, the way Basic4PPC libraries raise events.
using System;
using System.Drawing;

namespace NotifyIconNS
{
    public class NotifyIcon
    {
        private System.Windows.Forms.NotifyIcon icon;

        public event EventHandler Click;

        public void Add()
        {
            if (icon == null)
            {
                icon = new System.Windows.Forms.NotifyIcon();
                icon.Icon = SystemIcons.Application;
                icon.Click += (s, e) => OnClick();
            }
            icon.Visible = true;
        }

        private void OnClick()
        {
            EventHandler handler = Click;
            if (handler != null)
                handler(new object[] { this, "Click" }, EventArgs.Empty);
        }
    }
}

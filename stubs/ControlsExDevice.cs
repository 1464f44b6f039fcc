// Stand-in for the Basic4PPC ControlsExDevice library (ControlsExDevice.dll): its InputBox,
// a modal dialog asking for one line of text.
using System.Drawing;
using System.Windows.Forms;

namespace ControlsExDevice
{
    public class InputBox
    {
        public string Show(string prompt, string title, string defaultText, int x, int y)
        {
            using (var form = new Form())
            {
                form.Text = title;
                form.FormBorderStyle = FormBorderStyle.FixedDialog;
                form.MinimizeBox = false;
                form.MaximizeBox = false;
                form.ShowInTaskbar = false;
                form.ClientSize = new Size(300, 130);

                var label = new Label { Name = "prompt", Text = prompt, Location = new Point(10, 10), Size = new Size(280, 45) };
                var text = new TextBox { Name = "text", Text = defaultText ?? "", Location = new Point(10, 60), Size = new Size(280, 20) };
                var ok = new Button { Name = "ok", Text = "OK", DialogResult = DialogResult.OK, Location = new Point(130, 95), Size = new Size(75, 25) };
                var cancel = new Button { Name = "cancel", Text = "Cancel", DialogResult = DialogResult.Cancel, Location = new Point(215, 95), Size = new Size(75, 25) };
                form.Controls.AddRange(new Control[] { label, text, ok, cancel });
                form.AcceptButton = ok;
                form.CancelButton = cancel;

                if (x == -1 && y == -1)
                {
                    form.StartPosition = FormStartPosition.CenterScreen;
                }
                else
                {
                    form.StartPosition = FormStartPosition.Manual;
                    form.Location = new Point(x, y);
                }

                return form.ShowDialog() == DialogResult.OK ? text.Text : "";
            }
        }
    }
}

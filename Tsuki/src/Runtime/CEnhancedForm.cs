// Basic4PPC runtime: a form of the compiled program. It has a 240 x 270 drawing surface, the background
// layer (graphics) and, when ForeLayer is set, a fore layer (foreGraphics) drawn over it with
// b4p.transColor transparent. It calls the subs <name>_close and <name>_mousedown.
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.Windows.Forms;

namespace Telnorel.EnhancedControls
{
	public class CEnhancedForm : Form, IEnhancedControl
	{
		const int FormWidth = 240, FormHeight = 270;
		b4p b4p;
		public string name;
		public bool cancelClose;
		public Graphics graphics;
		public Graphics foreGraphics;
		Bitmap background = new Bitmap(FormWidth, FormHeight);
		Bitmap foreground;

		public CEnhancedForm(b4p b4p)
		{
			this.b4p = b4p;
			graphics = Graphics.FromImage(background);
			FormBorderStyle = FormBorderStyle.FixedSingle;
			MaximizeBox = false;
			ClientSize = new Size(FormWidth, FormHeight);
			DoubleBuffered = true;
		}

		public bool ForeLayer
		{
			get { return foreground != null; }
			set {
				// The fore layer can only be switched on: false, or true while it exists, does
				// nothing.
				if (!value || foreground != null) return;
				foreground = new Bitmap(FormWidth, FormHeight);
				foreGraphics = Graphics.FromImage(foreground);
				// Filled with the transparent color, so the layer starts fully see-through.
				foreGraphics.Clear(b4p.transColor);
				Invalidate();
			}
		}

		// The background image (natural size at the top left); null clears the background to BackColor.
		public Image MyBitmap
		{
			set {
				graphics.Clear(BackColor);
				if (value != null)
					graphics.DrawImage(value, 0, 0, value.Width, value.Height);
				Invalidate();
			}
		}

		internal void AddMenu(MenuItem item)
		{
			if (Menu == null)
				Menu = new MainMenu();
			Menu.MenuItems.Add(item);
			// A main menu takes client height, so the size is set again to keep the 240 x 270
			// surface.
			ClientSize = new Size(FormWidth, FormHeight);
		}

		// box: a rectangle from (x1, y1) to (x2, y2), fill: a filled one.
		public void line(Graphics g, int x1, int y1, int x2, int y2, Color color, bool box, bool fill)
		{
			// The corners may come in any order: (10, 10) to (5, 20) gives the rectangle at (5,
			// 10), 5 wide and 10 high.
			Rectangle rect = Rectangle.FromLTRB(Math.Min(x1, x2), Math.Min(y1, y2), Math.Max(x1, x2), Math.Max(y1, y2));
			if (box && fill)
				using (SolidBrush brush = new SolidBrush(color)) g.FillRectangle(brush, rect);
			else
				using (Pen pen = new Pen(color)) {
					if (box) g.DrawRectangle(pen, rect);
					else g.DrawLine(pen, x1, y1, x2, y2);
				}
			Invalidate();
		}

		public void circle(Graphics g, int x, int y, int radius, Color color, bool fill)
		{
			if (fill)
				using (SolidBrush brush = new SolidBrush(color)) g.FillEllipse(brush, x - radius, y - radius, 2 * radius, 2 * radius);
			else
				using (Pen pen = new Pen(color)) g.DrawEllipse(pen, x - radius, y - radius, 2 * radius, 2 * radius);
			Invalidate();
		}

		public void drawImage(Graphics g, Image image, int x, int y)
		{
			g.DrawImage(image, x, y, image.Width, image.Height);
			Invalidate();
		}

		// Stretched into left, top, right, bottom.
		public void drawImage(Graphics g, Image image, int x1, int y1, int x2, int y2)
		{
			g.DrawImage(image, Rectangle.FromLTRB(x1, y1, x2, y2));
			Invalidate();
		}

		public void drawString(Graphics g, string text, double size, int x1, int y1, int x2, int y2, Color color)
		{
			using (Font font = new Font(Font.FontFamily, (float)size))
			using (SolidBrush brush = new SolidBrush(color))
				g.DrawString(text, font, brush, RectangleF.FromLTRB(x1, y1, x2, y2));
			Invalidate();
		}

		protected override void OnPaintBackground(PaintEventArgs e)
		{
			e.Graphics.DrawImageUnscaled(background, 0, 0);
			if (foreground != null)
				using (ImageAttributes attributes = new ImageAttributes()) {
					attributes.SetColorKey(b4p.transColor, b4p.transColor);
					// Pixels of exactly b4p.transColor let the background show through.
					e.Graphics.DrawImage(foreground, new Rectangle(0, 0, FormWidth, FormHeight), 0, 0, FormWidth, FormHeight, GraphicsUnit.Pixel, attributes);
				}
		}

		// The first form shown is the main form.
		public void show()
		{
			if (b4p.mainForm == null)
				b4p.mainForm = this;
			b4p.shownForm = this;
			// Removing first moves the form to the end of the order without a duplicate.
			b4p.alFormsDisplayOrder.Remove(this);
			b4p.alFormsDisplayOrder.Add(this);
			Show();
			Activate();
		}

		public void close()
		{
			Close();
		}

		// The main form's sub may cancel through cancelClose; the other forms are hidden, to be shown again.
		protected override void OnFormClosing(FormClosingEventArgs e)
		{
			base.OnFormClosing(e);
			// While quitting, no sub is called and nothing is cancelled.
			if (b4p.quitFlag)
				return;
			// Reset before the sub runs, so the main form stays open only when the sub sets it.
			cancelClose = false;
			b4p.CEnhancedObject.CallSub(name + "_close");
			if (this == b4p.mainForm) {
				e.Cancel = cancelClose;
				return;
			}
			e.Cancel = true;
			Hide();
			b4p.alFormsDisplayOrder.Remove(this);
			// The shown form falls back to the last one still displayed, else to the main form.
			if (b4p.shownForm == this)
				b4p.shownForm = b4p.alFormsDisplayOrder.Count > 0 ? (CEnhancedForm)b4p.alFormsDisplayOrder[b4p.alFormsDisplayOrder.Count - 1] : b4p.mainForm;
		}

		protected override void OnFormClosed(FormClosedEventArgs e)
		{
			base.OnFormClosed(e);
			// Closing the main form ends the program.
			if (this == b4p.mainForm)
				b4p.CloseProgram();
		}

		protected override void OnMouseDown(MouseEventArgs e)
		{
			base.OnMouseDown(e);
			// Coordinates are passed as strings formatted with b4p.cul.
			b4p.CEnhancedObject.CallSub(name + "_mousedown", e.X.ToString(b4p.cul), e.Y.ToString(b4p.cul));
		}

		// Events go through the overrides above; AddEvents has nothing more to wire.
		public void AddEvents() { }

		public void AddRunTimeEvent(string eventName, string subName) { b4p.CEnhancedObject.AddRunTimeEvent(this, name, eventName, subName); }
	}
}

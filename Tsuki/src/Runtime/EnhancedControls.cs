// Basic4PPC runtime: the controls of the compiled program and the routing of their events to the subs
// (a control named "__main_x" calls the sub "__main_x_click", "__main_x_tick" ... when htSubs holds it).
using System;
using System.Collections;
using System.Drawing;
using System.Windows.Forms;

namespace Telnorel.EnhancedControls
{
	/// <summary>
	/// CEnhancedObject.AddEvents takes this interface and leaves the wiring to each control, which
	/// lets a control such as the combo box hook a different event and pass arguments.
	/// </summary>
	public interface IEnhancedControl
	{
		void AddRunTimeEvent(string eventName, string subName);
	}

	public class CEnhancedObject
	{
		b4p b4p;
		// library object -> its name in htControls
		public Hashtable htShemotAzamim = new Hashtable();

		public CEnhancedObject(b4p b4p) { this.b4p = b4p; }

		public object GetControlStringOrRef(string module, string name)
		{
			// Keys are "__" + module + "_" + lower-cased name, and only the name is lower-cased:
			// module "main" and "Btn1" give "__main_btn1"; a missing key gives null from the
			// Hashtable.
			return b4p.htControls["__" + module + "_" + name.ToLower(b4p.cul)];
		}

		// Library objects raise their events with the sender { object, "Event" }.
		public void MetapelEruim(object sender, EventArgs e)
		{
			// The object's registered name is joined with the lower-cased event name: a name
			// "__main_cm1" and "Click" call "__main_cm1_click".
			object[] source = (object[])sender;
			CallSub(htShemotAzamim[source[0]] + "_" + ((string)source[1]).ToLower(b4p.cul));
		}

		public void AddRunTimeEvent(object obj, string name, string eventName, string subName)
		{
			// eventName must name a public event of the object's type, or GetEvent gives null. The
			// handler drops sender and args and calls the sub with no arguments. Each call adds
			// one more handler, so wiring the same event twice calls the sub twice.
			obj.GetType().GetEvent(eventName).AddEventHandler(obj, new EventHandler(delegate { CallSub(subName); }));
		}

		internal void AddEvents(IEnhancedControl control, string name, params string[] events)
		{
			foreach (string eventName in events) {
				// "SelectionChanged" on "__main_c1" looks for "__main_c1_selectionchanged". Events
				// without a matching sub get no handler at all.
				string sub = name + "_" + eventName.ToLower(b4p.cul);
				if (b4p.htSubs.Contains(sub))
					control.AddRunTimeEvent(eventName, sub);
			}
		}

		internal void CallSub(string sub, params string[] args)
		{
			// A missing sub is skipped silently. The number of args must fit the stored delegate
			// (del0 to del3), or DynamicInvoke throws; the string the sub returns is dropped.
			if (b4p.htSubs.Contains(sub))
				((Delegate)b4p.htSubs[sub]).DynamicInvoke(args);
		}
	}

	public class CEnhancedImageButton : Control, IEnhancedControl
	{
		b4p b4p;
		public string name;
		/// <summary>
		/// Only "cStretchImage" and "cCenterImage" are recognised; any other text draws the image
		/// at its natural size at the top left.
		/// </summary>
		public string imageMode = "cStretchImage";
		Image image;
		bool transparent;

		public CEnhancedImageButton(b4p b4p)
		{
			this.b4p = b4p;
			// UserPaint with AllPaintingInWmPaint routes all drawing through OnPaint, double
			// buffering avoids flicker, and SupportsTransparentBackColor is what lets Transparent
			// assign Color.Transparent.
			SetStyle(ControlStyles.SupportsTransparentBackColor | ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer, true);
		}

		public Image MyBitmap { get { return image; } set { image = value; Invalidate(); } }

		public bool Transparent
		{
			get { return transparent; }
			set { transparent = value; if (value) BackColor = Color.Transparent; }
		}

		protected override void OnTextChanged(EventArgs e)
		{
			base.OnTextChanged(e);
			// The text is painted by OnPaint rather than by the base control, so a new text needs
			// an explicit repaint.
			Invalidate();
		}

		// The text is drawn in ForeColor also when the button is disabled (the title bars are).
		protected override void OnPaint(PaintEventArgs e)
		{
			if (image != null) {
				if (imageMode == "cStretchImage")
					e.Graphics.DrawImage(image, ClientRectangle);
				else if (imageMode == "cCenterImage")
					e.Graphics.DrawImage(image, (Width - image.Width) / 2, (Height - image.Height) / 2, image.Width, image.Height);
				else
					e.Graphics.DrawImage(image, 0, 0, image.Width, image.Height);
			}
			// The text is drawn after the image, so it lies on top of it, centred both ways in the
			// client area.
			using (SolidBrush brush = new SolidBrush(ForeColor))
			using (StringFormat format = new StringFormat { Alignment = StringAlignment.Center, LineAlignment = StringAlignment.Center })
				e.Graphics.DrawString(Text, Font, brush, ClientRectangle, format);
		}

		public void AddEvents() { b4p.CEnhancedObject.AddEvents(this, name, "Click"); }

		public void AddRunTimeEvent(string eventName, string subName) { b4p.CEnhancedObject.AddRunTimeEvent(this, name, eventName, subName); }
	}

	public class CEnhancedMenu : MenuItem, IEnhancedControl
	{
		b4p b4p;
		public string name;

		public CEnhancedMenu(b4p b4p) { this.b4p = b4p; }

		// Into the main menu of a form, or under another menu item.
		public void AddToObject(string parentName)
		{
			// parentName is the full htControls key, not the short name that GetControlStringOrRef
			// takes. A parent that is neither a CEnhancedForm nor a MenuItem fails the cast.
			object parent = b4p.htControls[parentName];
			if (parent is CEnhancedForm)
				((CEnhancedForm)parent).AddMenu(this);
			else
				((MenuItem)parent).MenuItems.Add(this);
		}

		public void AddEvents() { b4p.CEnhancedObject.AddEvents(this, name, "Click"); }

		public void AddRunTimeEvent(string eventName, string subName) { b4p.CEnhancedObject.AddRunTimeEvent(this, name, eventName, subName); }
	}

	public class CEnhancedCombo : ComboBox, IEnhancedControl
	{
		b4p b4p;
		public string name;

		public CEnhancedCombo(b4p b4p)
		{
			this.b4p = b4p;
			// DropDownList allows only items from the list, so the selection always has an index
			// and an item.
			DropDownStyle = ComboBoxStyle.DropDownList;
		}

		public void AddEvents() { b4p.CEnhancedObject.AddEvents(this, name, "SelectionChanged"); }

		// SelectionChanged(index, value), also when the code sets SelectedIndex; not for "no selection".
		public void AddRunTimeEvent(string eventName, string subName)
		{
			// eventName is not used; any event name wires SelectedIndexChanged. Picking the third
			// item "Moon" calls the sub with "2" and "Moon".
			SelectedIndexChanged += delegate {
				if (SelectedIndex >= 0)
					b4p.CEnhancedObject.CallSub(subName, SelectedIndex.ToString(b4p.cul), Items[SelectedIndex].ToString());
			};
		}
	}

	public class CEnhancedTimer : Timer, IEnhancedControl
	{
		b4p b4p;
		public string name;

		public CEnhancedTimer(b4p b4p) { this.b4p = b4p; }

		public void AddEvents() { b4p.CEnhancedObject.AddEvents(this, name, "Tick"); }

		public void AddRunTimeEvent(string eventName, string subName) { b4p.CEnhancedObject.AddRunTimeEvent(this, name, eventName, subName); }
	}

	public class CEnhancedLabel : Label, IEnhancedControl
	{
		b4p b4p;
		public string name;

		public CEnhancedLabel(b4p b4p) { this.b4p = b4p; }

		public void AddEvents() { b4p.CEnhancedObject.AddEvents(this, name, "Click"); }

		public void AddRunTimeEvent(string eventName, string subName) { b4p.CEnhancedObject.AddRunTimeEvent(this, name, eventName, subName); }
	}

	public class CEnhancedTextBox : TextBox, IEnhancedControl
	{
		b4p b4p;
		public string name;

		public CEnhancedTextBox(b4p b4p) { this.b4p = b4p; }

		public bool multiline
		{
			get { return Multiline; }
			// A multiline box also gets a vertical scroll bar, and a single-line box loses it.
			set { Multiline = value; ScrollBars = value ? ScrollBars.Vertical : ScrollBars.None; }
		}

		/// <summary>
		/// This wires two subs, name_gotfocus and name_lostfocus, each only if it exists.
		/// </summary>
		public void AddEvents() { b4p.CEnhancedObject.AddEvents(this, name, "GotFocus", "LostFocus"); }

		public void AddRunTimeEvent(string eventName, string subName) { b4p.CEnhancedObject.AddRunTimeEvent(this, name, eventName, subName); }
	}

	public class CEnhancedNumUpDown : NumericUpDown, IEnhancedControl
	{
		b4p b4p;
		public string name;

		public CEnhancedNumUpDown(b4p b4p) { this.b4p = b4p; }

		public void AddEvents() { b4p.CEnhancedObject.AddEvents(this, name, "ValueChanged"); }

		public void AddRunTimeEvent(string eventName, string subName) { b4p.CEnhancedObject.AddRunTimeEvent(this, name, eventName, subName); }
	}

	public class CEnhancedCheckBox : CheckBox, IEnhancedControl
	{
		b4p b4p;
		public string name;

		public CEnhancedCheckBox(b4p b4p) { this.b4p = b4p; }

		public void AddEvents() { b4p.CEnhancedObject.AddEvents(this, name, "Click"); }

		public void AddRunTimeEvent(string eventName, string subName) { b4p.CEnhancedObject.AddRunTimeEvent(this, name, eventName, subName); }
	}

	public class CEnhancedImage : PictureBox, IEnhancedControl
	{
		b4p b4p;
		public string name;
		string imageMode = "cNormalImage";

		public CEnhancedImage(b4p b4p) { this.b4p = b4p; }

		public Image MyBitmap { get { return Image; } set { Image = value; } }

		public string MyImageMode
		{
			get { return imageMode; }
			set {
				imageMode = value;
				// Unknown mode names fall back to PictureBoxSizeMode.Normal, while imageMode still
				// keeps the given text.
				SizeMode = value == "cStretchImage" ? PictureBoxSizeMode.StretchImage : value == "cCenterImage" ? PictureBoxSizeMode.CenterImage : PictureBoxSizeMode.Normal;
			}
		}

		public void AddEvents() { b4p.CEnhancedObject.AddEvents(this, name, "Click"); }

		public void AddRunTimeEvent(string eventName, string subName) { b4p.CEnhancedObject.AddRunTimeEvent(this, name, eventName, subName); }
	}
}

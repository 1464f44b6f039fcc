// Basic4PPC runtime: the helpers that the compiled code reaches through b4p.Other.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Media;
using System.Windows.Forms;
using Telnorel.EnhancedControls;

namespace Telnorel
{
	public class Other
	{
		b4p b4p;

		public Other(b4p b4p) { this.b4p = b4p; }

		// An image as is, "" as no image, else a file (relative to the program's folder) read into memory.
		public Image GetBitmapFromString(object image)
		{
			// An Image is returned as the same instance, without a copy.
			if (image is Image) return (Image)image;
			string path = GetStringFromObject(image);
			if (path == "") return null;
			// The bytes are read fully and the image is copied into a new Bitmap, so neither the
			// file nor the stream has to stay open for the image's lifetime, as Image.FromStream
			// would otherwise require.
			using (MemoryStream ms = new MemoryStream(File.ReadAllBytes(Path.Combine(b4p.b4pdir, path))))
				return CopyOf(ms);
		}

		public Image GetBitmapFromResource(string name)
		{
			// The name must match the manifest resource name exactly; an unknown name gives a null
			// stream.
			using (Stream stream = typeof(Other).Assembly.GetManifestResourceStream(name))
				return CopyOf(stream);
		}

		static Bitmap CopyOf(Stream stream)
		{
			using (Image image = Image.FromStream(stream))
				return new Bitmap(image);
		}

		public long DateTimeParse(string text, string format)
		{
			// The result is DateTime ticks (100 ns units). The text must match format exactly
			// under the invariant culture, or ParseExact throws FormatException.
			return DateTime.ParseExact(text, format, b4p.cul).Ticks;
		}

		public void Sound(string file)
		{
			// Play returns at once and plays in the background. Unlike the image loader, the path
			// is not joined with b4pdir, so a relative path resolves against the current
			// directory.
			new SoundPlayer(file).Play();
		}

		// Names of the module's controls, as GetControlStringOrRef takes them.
		public string[] GetControls(string module, string form)
		{
			string prefix = "__" + module + "_";
			// An empty form lists every control of the module. Otherwise only Control entries
			// whose FindForm is that form count, so timers and menu items, which are not Controls,
			// drop out.
			object owner = form == "" ? null : b4p.CEnhancedObject.GetControlStringOrRef(module, form);
			List<string> names = new List<string>();
			foreach (DictionaryEntry de in b4p.htControls) {
				string key = (string)de.Key;
				Control control = de.Value as Control;
				// Every key must be a string, or the cast above throws. "__main_btn1" is returned
				// as "btn1".
				if (key.StartsWith(prefix) && (owner == null || control != null && control.FindForm() == owner))
					names.Add(key.Substring(prefix.Length));
			}
			return names.ToArray();
		}

		public string ControlType(string module, string name)
		{
			object obj = b4p.CEnhancedObject.GetControlStringOrRef(module, name);
			if (obj is CEnhancedForm) return "Form";
			if (obj is CEnhancedMenu) return "MenuItem";
			if (obj is CEnhancedLabel) return "Label";
			if (obj is CEnhancedImageButton) return "ImageButton";
			if (obj is CEnhancedCombo) return "ComboBox";
			if (obj is CEnhancedTextBox) return "TextBox";
			if (obj is CEnhancedNumUpDown) return "NumUpDown";
			if (obj is CEnhancedCheckBox) return "CheckBox";
			if (obj is CEnhancedTable) return "Table";
			if (obj is CEnhancedImage) return "Image";
			if (obj is CEnhancedTimer) return "Timer";
			// Anything else gives its .NET type name, and a missing name gives "".
			return obj == null ? "" : obj.GetType().Name;
		}

		public string FixRuntimeControlName(string name, string module)
		{
			// This uses a single leading underscore, unlike the "__" keys of htControls: ("btn1",
			// "main") gives "_main_btn1".
			return "_" + module + "_" + name;
		}

		public string GetStringFromObject(object obj)
		{
			return obj == null ? "" : obj.ToString();
		}
	}
}

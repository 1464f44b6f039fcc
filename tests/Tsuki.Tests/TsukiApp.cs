// The real program, started through its constructor on an STA thread; test steps run on its UI thread.
// A WinForms timer answers the message boxes (Mono's MessageBoxForm) and other modal dialogs;
// a box titled Basic4ppc (ShowError) fails the step that raised it.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Telnorel;
using Telnorel.EnhancedControls;
using Xunit;

[assembly: AssemblyFixture(typeof(TsukiApp))]
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public sealed class TsukiApp : IDisposable
{
	public static readonly string Dir = Application.StartupPath;
	public static readonly System.Globalization.CultureInfo Culture = System.Globalization.CultureInfo.InvariantCulture;
	public const BindingFlags Any = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;
	public b4p App { get; private set; }
	public Thread UiThread { get; private set; }
	// what each start showed, when it was over
	public readonly List<Started> Starts = new List<Started>();
	// "title: text" of every message box answered
	public readonly List<string> Boxes = new List<string>();
	readonly List<string> errors = new List<string>();
	// answers for the next Yes/No boxes (else No)
	public readonly Queue<DialogResult> Answers = new Queue<DialogResult>();
	// handles the next modal dialog that is not a message box (the input box)
	public Action<Form> Dialog;

	public TsukiApp()
	{
		// Without these files, the start in the constructor is a first start.
		foreach (string file in new[] { "tsuki.ini", "myphotos.csv" })
			File.Delete(Path.Combine(Dir, file));
		Start();
	}

	public void Start()
	{
		ManualResetEventSlim ready = new ManualResetEventSlim();
		UiThread = new Thread(() => {
			EventHandler idle = null;
			// Runs once, at the first idle after the program's form is open, then unhooks itself.
			idle = delegate {
				Application.Idle -= idle;
				// The program object is read from the private b4p field of the first open form.
				App = (b4p)typeof(CEnhancedForm).GetField("b4p", Any).GetValue(Application.OpenForms[0]);
				Starts.Add(new Started(this));
				// The timer runs on the UI thread every 50 ms. Modal dialogs pump messages, so it
				// still fires while a box is open.
				System.Windows.Forms.Timer answer = new System.Windows.Forms.Timer { Interval = 50 };
				answer.Tick += AnswerDialogs;
				answer.Start();
				ready.Set();
			};
			Application.Idle += idle;
			// The constructor runs the message loop and returns only when the program ends.
			new b4p(new string[0]);
		});
		UiThread.SetApartmentState(ApartmentState.STA);
		UiThread.IsBackground = true;
		UiThread.Start();
		Assert.True(ready.Wait(TimeSpan.FromSeconds(60)), "Tsuki did not start");
		// An empty step makes any error box raised during the start fail here.
		Run(() => { });
	}

	void AnswerDialogs(object sender, EventArgs e)
	{
		foreach (Form form in Application.OpenForms.Cast<Form>().ToArray()) {
			if (!form.Visible || !form.Modal)
				continue;
			if (form.GetType().Name == "MessageBoxForm") {
				string box = form.Text.Trim() + ": " + form.GetType().GetField("msgbox_text", Any).GetValue(form);
				bool yesNo = (MessageBoxButtons)form.GetType().GetField("msgbox_buttons", Any).GetValue(form) == MessageBoxButtons.YesNo;
				lock (Boxes) {
					Boxes.Add(box);
					if (form.Text == "Basic4ppc")
						errors.Add(box);
				}
				// Basic4ppc error boxes get Yes, and boxes without Yes/No get OK. Yes/No boxes
				// take the next queued answer, or No when the queue is empty.
				form.DialogResult = form.Text == "Basic4ppc" ? DialogResult.Yes : !yesNo ? DialogResult.OK : Answers.Count > 0 ? Answers.Dequeue() : DialogResult.No;
			}
			else if (Dialog != null) {
				Action<Form> dialog = Dialog;
				// Cleared before the call, so one handler serves only one dialog.
				Dialog = null;
				dialog(form);
			}
		}
	}

	public T Run<T>(Func<T> step)
	{
		// Invoke blocks until the step ends on the UI thread. Any error box answered meanwhile is
		// already in errors below.
		T result = (T)App.mainForm.Invoke(step);
		// Boxes is the lock AnswerDialogs also takes when it writes the lists.
		lock (Boxes) {
			string[] seen = errors.ToArray();
			errors.Clear();
			Assert.True(seen.Length == 0, string.Join("\n", seen));
		}
		return result;
	}

	public void Run(Action step) { Run(() => { step(); return 0; }); }

	// A sub of the program, as its events call it.
	public string Sub(string name, params string[] args)
	{
		// Exceptions from the sub arrive wrapped in TargetInvocationException.
		return Run(() => (string)((Delegate)App.htSubs[name]).DynamicInvoke(args));
	}

	public T Get<T>(string field) { return (T)typeof(b4p).GetField(field, Any).GetValue(App); }

	public string Var(string name) { return Get<string>("var__main_" + name); }

	public static object Private(object obj, string field)
	{
		// Each base type is searched in turn, since private fields of a base class are not found
		// through the derived type.
		for (Type type = obj.GetType(); type != null; type = type.BaseType) {
			FieldInfo info = type.GetField(field, Any);
			if (info != null)
				return info.GetValue(obj);
		}
		throw new MissingFieldException(field);
	}

	// A pixel of a form's drawing surface (the background layer, or the fore layer).
	public Color Pixel(string form, int x, int y, bool fore = false)
	{
		return Run(() => ((Bitmap)Private(Get<CEnhancedForm>(form), fore ? "foreground" : "background")).GetPixel(x, y));
	}

	// The colour of one of the program's blank icons (image records of icons.dat).
	public int IconColor(int index) { return Run(() => ((Bitmap)Get<System.Collections.ArrayList>("__main_ilicons")[index]).GetPixel(0, 0).ToArgb()); }

	// Whether anything in that colour is drawn in the area of a form's background (or fore) layer.
	public bool Drawn(string form, Rectangle area, Color color, bool fore = false)
	{
		return Run(() => {
			Bitmap surface = (Bitmap)Private(Get<CEnhancedForm>(form), fore ? "foreground" : "background");
			for (int x = area.Left; x < area.Right; x++)
				for (int y = area.Top; y < area.Bottom; y++)
					if (surface.GetPixel(x, y).ToArgb() == color.ToArgb())
						return true;
			return false;
		});
	}

	// The boxes after the first count, but for the reminder of the unregistered program, which may come any minute.
	public List<string> BoxesSince(int count)
	{
		// Reminder boxes are dropped because the minute timer may fire during any step.
		lock (Boxes) return Boxes.Skip(count).Where(box => !box.StartsWith(Reminder)).ToList();
	}

	public const string Reminder = "Unregistered Software: ";

	// Waits (off the UI thread) until the condition, checked on the UI thread, holds.
	public bool WaitFor(Func<bool> condition, int seconds = 10)
	{
		// Checks every 100 ms. Each check goes through Run, so an error box also fails here.
		for (DateTime end = DateTime.Now.AddSeconds(seconds); DateTime.Now < end; Thread.Sleep(100))
			if (Run(condition))
				return true;
		return false;
	}

	public class Started
	{
		public readonly string[] Shown;
		public readonly int Selected;
		public readonly string PhaseText;
		public readonly Bitmap Background, Fore;

		public Started(TsukiApp tsuki)
		{
			Shown = Application.OpenForms.Cast<Form>().Where(f => f.Visible && f is CEnhancedForm).Select(f => ((CEnhancedForm)f).name).OrderBy(n => n).ToArray();
			Selected = tsuki.Get<ComboBox>("__main_cmbf").SelectedIndex;
			PhaseText = tsuki.Get<Control>("__main_buttphaseicon").Text;
			CEnhancedForm moon = tsuki.Get<CEnhancedForm>("__main_frmmoon");
			// Cloned so later drawing does not change what this start recorded.
			Background = (Bitmap)((Bitmap)Private(moon, "background")).Clone();
			Fore = (Bitmap)((Bitmap)Private(moon, "foreground")).Clone();
		}
	}

	public void Dispose()
	{
		// Closes only a program still running. The thread is a background one, so a Join that
		// times out does not keep the process alive.
		if (UiThread.IsAlive)
			App.mainForm.BeginInvoke(new Action(() => { App.quitFlag = true; App.mainForm.Close(); }));
		UiThread.Join(TimeSpan.FromSeconds(10));
	}
}

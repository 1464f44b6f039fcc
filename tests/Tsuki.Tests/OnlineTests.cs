// Online Data through the stand-in of the image server, and the Pocket PC parts.
using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using System.Windows.Forms;
using Telnorel.EnhancedControls;
using Xunit;

/// <summary>
/// Checks the program's online-data menu items by sending WebRequest through a local proxy port and
/// calling the click subs through the shared TsukiApp fixture. FreePort and StandIn pick loopback
/// ports, and Proxy routes HTTP through the chosen port. Each test then compares the saved image,
/// the labels and the message boxes with what the forms show. The proxy setting is process-wide, so
/// each test sets it before it downloads; the no-server test also covers a chunked reply cut short
/// before a good download.
/// </summary>
public class OnlineTests
{
	readonly TsukiApp tsuki;

	public OnlineTests(TsukiApp tsuki) { this.tsuki = tsuki; }

	/// <summary>
	/// Binding port 0 lets the OS pick an unused loopback port, which is read back and released;
	/// with nothing listening there afterwards, a connection to it is refused.
	/// </summary>
	static int FreePort()
	{
		TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
		listener.Start();
		int port = ((IPEndPoint)listener.LocalEndpoint).Port;
		listener.Stop();
		return port;
	}

	// Mono's WebRequest takes its proxy from http_proxy.
	static void Proxy(int port)
	{
		Environment.SetEnvironmentVariable("http_proxy", "http://127.0.0.1:" + port);
		// Reassigning DefaultWebProxy from GetSystemWebProxy after the variable changes is what
		// lets later requests use the new port.
		WebRequest.DefaultWebProxy = WebRequest.GetSystemWebProxy();
	}

	// The stand-in of the image server, on a port of its own.
	static int StandIn()
	{
		int port = FreePort();
		// A background thread cannot keep the test process alive; the server gets the port as its
		// only argument.
		new Thread(() => Fourmilab.Program.Main(new[] { port.ToString() })) { IsBackground = true }.Start();
		// Retries a TCP connect for up to 10 seconds, each failure throwing SocketException, so
		// the first download does not race the server's startup.
		Assert.True(SpinWait.SpinUntil(() => { try { new TcpClient("127.0.0.1", port).Close(); return true; } catch (SocketException) { return false; } }, 10000));
		return port;
	}

	[Fact]
	public void OnlineData_EachViewDownloadsItsImageThroughTheStandInAndShowsIt()
	{
		Proxy(StandIn());
		// Each entry holds the menu sub suffix, the image file saved in the program folder and the
		// expected label text with its leading space.
		foreach (string[] view in new[] { new[] { "mnuem", "em.gif", " Earth from The Moon" }, new[] { "mnums", "ms.gif", " The Moon from The Sun" },
			new[] { "mnume", "me.gif", " The Moon from Earth" }, new[] { "mnuel", "el.gif", " View on Local Coordinates" } }) {
			string file = Path.Combine(TsukiApp.Dir, view[1]);
			// With the old file deleted, the Bitmap below can only open what this click
			// downloaded.
			File.Delete(file);
			tsuki.Sub("__main_" + view[0] + "_click");
			using (Bitmap image = new Bitmap(file)) {
				// One pixel of the saved image must match the form's background layer, showing
				// that the download was drawn; the next assert rules out both being plain black.
				Assert.Equal(image.GetPixel(5, 5).ToArgb(), tsuki.Pixel("__main_frmhtml", 120, 140).ToArgb());
				Assert.NotEqual(Color.Black.ToArgb(), image.GetPixel(5, 5).ToArgb());
			}
			Assert.Equal(view[2], tsuki.Run(() => tsuki.Get<Control>("__main_labhtml").Text));
			Assert.True(tsuki.Run(() => tsuki.Get<Form>("__main_frmhtml").Visible));
			Assert.True(tsuki.Drawn("__main_frmhtml", Rectangle.FromLTRB(3, 253, 200, 268), Color.White));
		}
		// Closes the viewer so that the later tests start without it open.
		tsuki.Run(() => tsuki.Get<Form>("__main_frmhtml").Close());
	}

	[Fact]
	public void OnlineData_WithNoServerSaysSoAndGoesOn()
	{
		// A port that was just released has no listener, so the proxy connection is refused.
		Proxy(FreePort());
		int boxes = tsuki.Boxes.Count;
		tsuki.Sub("__main_mnume_click");
		Assert.Equal(new[] { "Online Data: Connection error or Device is offline." }, tsuki.BoxesSince(boxes));
		Assert.Equal(0, tsuki.Get<int>("err__main_downloadfile"));

		// a transfer cut off halfway says so too, and the next download works
		TcpListener server = new TcpListener(IPAddress.Loopback, 0);
		server.Start();
		new Thread(() => {
			using (Socket client = server.AcceptSocket()) {
				// Reads the request, up to 4096 bytes, before replying.
				client.Receive(new byte[4096]);
				// The header announces a chunk of 0x1000 bytes but only six follow, and disposing
				// the socket ends the transfer early.
				client.Send(System.Text.Encoding.ASCII.GetBytes("HTTP/1.1 200 OK\r\nContent-Type: image/gif\r\nTransfer-Encoding: chunked\r\n\r\n1000\r\nGIF89a"));
			}
			server.Stop();
		}) { IsBackground = true }.Start();
		Proxy(((IPEndPoint)server.LocalEndpoint).Port);
		boxes = tsuki.Boxes.Count;
		tsuki.Sub("__main_mnume_click");
		Assert.Equal(new[] { "Online Data: Connection error or Device is offline." }, tsuki.BoxesSince(boxes));
		// Switches back to a working server to show that the failures left later downloads usable.
		Proxy(StandIn());
		boxes = tsuki.Boxes.Count;
		tsuki.Sub("__main_mnume_click");
		Assert.Empty(tsuki.BoxesSince(boxes));
		using (Bitmap image = new Bitmap(Path.Combine(TsukiApp.Dir, "me.gif")))
			Assert.Equal(image.GetPixel(5, 5).ToArgb(), tsuki.Pixel("__main_frmhtml", 120, 140).ToArgb());
		tsuki.Run(() => tsuki.Get<Form>("__main_frmhtml").Close());
		tsuki.Sub("__main_mnumapschart_click");
	}

	[Fact]
	public void PocketPcParts_SystemIsDisabledOnTheDesktopAndItsSubsStillRun()
	{
		MenuItem backlight = tsuki.Get<MenuItem>("__main_mnubacklight");
		Assert.False(tsuki.Run(() => tsuki.Get<MenuItem>("__main_mnusystem").Enabled));
		tsuki.Sub("__main_mnubacklight_click");
		Assert.True(tsuki.Run(() => backlight.Checked && tsuki.Get<Hardware>("__main_hard").BackLightIsOn));
		tsuki.Sub("__main_mnubacklight_click");
		Assert.False(tsuki.Run(() => backlight.Checked || tsuki.Get<Hardware>("__main_hard").BackLightIsOn));

		tsuki.Sub("__main_mnuminimize_click");
		Assert.All(tsuki.Run(() => Application.OpenForms.Cast<Form>().ToArray()), form => Assert.Equal(FormWindowState.Minimized, TsukiApp.Private(form, "window_state")));
		tsuki.Run(() => { foreach (Form form in Application.OpenForms) form.WindowState = FormWindowState.Normal; });

		tsuki.Sub("__main_mnuabout_click");
		tsuki.Sub("__main_ni_click");
		Assert.Same(tsuki.Get<CEnhancedForm>("__main_frmmoon"), tsuki.App.shownForm);
		tsuki.Run(() => tsuki.Get<Form>("__main_frmabout").Close());
	}
}

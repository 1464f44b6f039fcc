// Stand-in for the online image renderer www.fourmilab.ch (Earth and Moon Viewer) that Tsuki's
// Data > Online Data downloads from. Tsuki reaches it as an HTTP proxy
// (http_proxy=http://127.0.0.1:8040): every GET, whatever the path or URL, gets a placeholder
// GIF, a plain grey 240x240 picture.
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;

namespace Fourmilab
{
    public static class Program
    {
        private static byte[] gif;

        public static void Main(string[] args)
        {
            int port = args.Length > 0 ? int.Parse(args[0]) : 8040;
            gif = MakeGif();

            var listener = new TcpListener(IPAddress.Loopback, port);
            listener.Start();
            Console.WriteLine("Fourmilab stand-in listening on 127.0.0.1:" + port);

            while (true)
            {
                TcpClient client = listener.AcceptTcpClient();
                new Thread(() => Serve(client)) { IsBackground = true }.Start();
            }
        }

        private static byte[] MakeGif()
        {
            using (var bitmap = new Bitmap(240, 240))
            using (var g = Graphics.FromImage(bitmap))
            using (var ms = new MemoryStream())
            {
                g.Clear(Color.Gray);
                bitmap.Save(ms, ImageFormat.Gif);
                return ms.ToArray();
            }
        }

        private static void Serve(TcpClient client)
        {
            try
            {
                using (client)
                using (NetworkStream stream = client.GetStream())
                {
                    string requestLine = ReadHeaders(stream);
                    if (requestLine == null)
                        return;
                    Console.WriteLine(requestLine);

                    byte[] header;
                    byte[] body;
                    if (requestLine.StartsWith("GET ", StringComparison.Ordinal))
                    {
                        body = gif;
                        header = Encoding.ASCII.GetBytes("HTTP/1.1 200 OK\r\nContent-Type: image/gif\r\nContent-Length: "
                            + body.Length + "\r\nConnection: close\r\n\r\n");
                    }
                    else
                    {
                        body = Encoding.ASCII.GetBytes("Only GET is served.\n");
                        header = Encoding.ASCII.GetBytes("HTTP/1.1 405 Method Not Allowed\r\nAllow: GET\r\nContent-Type: text/plain\r\nContent-Length: "
                            + body.Length + "\r\nConnection: close\r\n\r\n");
                    }
                    stream.Write(header, 0, header.Length);
                    stream.Write(body, 0, body.Length);
                    stream.Flush();
                }
            }
            catch (IOException e)
            {
                Console.WriteLine("Connection dropped: " + e.Message);
            }
        }

        // Reads the request head up to the empty line; returns its first line (null if none came).
        private static string ReadHeaders(Stream stream)
        {
            var head = new StringBuilder();
            int b;
            while ((b = stream.ReadByte()) >= 0)
            {
                head.Append((char)b);
                if (head.Length >= 4 && head.ToString(head.Length - 4, 4) == "\r\n\r\n")
                    break;
                if (head.Length > 65536)
                    break;
            }
            string text = head.ToString();
            int end = text.IndexOf("\r\n", StringComparison.Ordinal);
            if (end < 0)
                return text.Length > 0 ? text.Trim() : null;
            return text.Substring(0, end);
        }
    }
}

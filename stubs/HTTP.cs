// Stand-in for the Basic4PPC HTTP library (HTTP.dll): WebRequest and WebResponse wrappers
// that hand on to System.Net.
using System.IO;

namespace HTTP
{
    public class WebRequest
    {
        private readonly string url;

        public WebRequest(string url)
        {
            this.url = url;
        }

        public System.Net.WebResponse GetResponse()
        {
            return System.Net.WebRequest.Create(url).GetResponse();
        }
    }

    public class WebResponse
    {
        public System.Net.WebResponse Value { get; set; }

        public Stream GetStream()
        {
            return Value.GetResponseStream();
        }

        public void Close()
        {
            Value.Close();
        }
    }
}

// Stands in for the maker's standards web service, which can't be had here: a small HTTP server on
// this machine that answers GET {base}standard/{query} and {base}sample/{query} with the paged XML
// that the program's WebServiceData reads, from the XML files in its data/standards and
// data/samples folders.
using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Threading;

namespace WebServiceStandIn
{
    public class WebServiceServer : IDisposable
    {
        private const int DEFAULT_LIMIT = 2;
        private readonly HttpListener _listener = new HttpListener();
        private readonly string _basePath;
        private readonly string _dataPath;

        /// <param name="baseUri">The address the program's WebServiceDataBaseUri setting names, ending in '/'.</param>
        public WebServiceServer(string baseUri, string dataPath)
        {
            _basePath = new Uri(baseUri).AbsolutePath;
            _dataPath = dataPath;
            _listener.Prefixes.Add(baseUri);
            _listener.Start();
            new Thread(_Serve) { IsBackground = true }.Start();
        }

        public static void Main(string[] args)
        {
            var baseUri = args.Length > 0 ? args[0] : "http://localhost:8731/api/v1/";
            var dataPath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "data");
            using (new WebServiceServer(baseUri, dataPath))
            {
                Console.WriteLine("Serving standards and samples at " + baseUri + " until Enter or end of input.");
                Console.ReadLine();
                // Without a terminal (started in the background) standard input ends at once.
                if (Console.IsInputRedirected) Thread.Sleep(Timeout.Infinite);
            }
        }

        public void Dispose()
        {
            _listener.Close();
        }

        private void _Serve()
        {
            while (_listener.IsListening)
            {
                HttpListenerContext context;
                try { context = _listener.GetContext(); }
                catch (HttpListenerException) { return; }
                catch (ObjectDisposedException) { return; }
                _Answer(context);
            }
        }

        private void _Answer(HttpListenerContext context)
        {
            var request = context.Request;
            var resource = request.Url.AbsolutePath.Substring(_basePath.Length).Trim('/');
            var folder = resource == "standard" ? "standards" : resource == "sample" ? "samples" : null;
            var response = context.Response;
            if (request.HttpMethod != "GET" || folder == null)
            {
                response.StatusCode = 404;
                response.Close();
                return;
            }
            var files = Directory.GetFiles(Path.Combine(_dataPath, folder), "*.xml").OrderBy(f => f).ToArray();
            int limit, offset;
            if (!int.TryParse(request.QueryString["limit"], out limit) || limit <= 0) limit = DEFAULT_LIMIT;
            if (!int.TryParse(request.QueryString["offset"], out offset) || offset < 0) offset = 0;
            var next = offset + limit < files.Length
                ? resource + "/?format=xml&limit=" + limit + "&offset=" + (offset + limit)
                : "";
            var xml = new StringBuilder("<?xml version=\"1.0\" encoding=\"utf-8\"?>\n<response><meta>");
            xml.AppendFormat("<next>{0}</next><total_count>{1}</total_count><limit>{2}</limit><offset>{3}</offset>",
                WebUtility.HtmlEncode(next), files.Length, limit, offset);
            xml.Append("</meta><objects>");
            foreach (var file in files.Skip(offset).Take(limit))
            {
                var text = File.ReadAllText(file);
                xml.Append(text.Substring(text.IndexOf("<object>", StringComparison.Ordinal)));
            }
            xml.Append("</objects></response>");
            var bytes = Encoding.UTF8.GetBytes(xml.ToString());
            response.ContentType = "application/xml; charset=utf-8";
            response.ContentLength64 = bytes.Length;
            response.OutputStream.Write(bytes, 0, bytes.Length);
            response.Close();
        }
    }
}

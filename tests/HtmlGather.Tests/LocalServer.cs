using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;

namespace HtmlGather.Tests
{
    /// <summary>
    /// Serves the given pages from 127.0.0.1 in-process; any other path answers 404. Counts the
    /// requests made for each path.
    /// </summary>
    internal sealed class LocalServer : IDisposable
    {
        private readonly HttpListener listener = new HttpListener();
        private readonly IDictionary<string, string> pages;

        public LocalServer(IDictionary<string, string> pages)
        {
            this.pages = pages;
            // Port 0 lets the OS choose a free port. The probe is stopped so HttpListener can bind
            // that port.
            var probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            var port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            BaseUrl = string.Format("http://127.0.0.1:{0}", port);
            listener.Prefixes.Add(BaseUrl + "/");
            listener.Start();
            // A background thread, so a blocked GetContext cannot keep the test process alive.
            new Thread(Serve) { IsBackground = true }.Start();
        }

        public string BaseUrl { get; private set; }

        public ConcurrentDictionary<string, int> Hits { get; } = new ConcurrentDictionary<string, int>();

        private void Serve()
        {
            while (listener.IsListening)
            {
                HttpListenerContext context;
                try { context = listener.GetContext(); }
                catch (Exception) { return; }
                // Keys include the query, so /x and /x?page=2 are served and counted separately.
                var path = context.Request.Url.PathAndQuery;
                Hits.AddOrUpdate(path, 1, (key, count) => count + 1);
                string body;
                context.Response.StatusCode = pages.TryGetValue(path, out body) ? 200 : 404;
                context.Response.ContentType = "text/html; charset=utf-8";
                // Unknown paths get a 404 with a short body.
                var bytes = Encoding.UTF8.GetBytes(body ?? "missing");
                context.Response.OutputStream.Write(bytes, 0, bytes.Length);
                context.Response.Close();
            }
        }

        public void Dispose()
        {
            listener.Close();
        }
    }
}

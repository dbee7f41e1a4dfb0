// Stand-in for the product's catalog web server, which can't be had here. It serves a folder
// (by default the sample data/ beside the assembly) over HTTP on 127.0.0.1 so the launcher
// (JsonWebReader) can download a catalog JSON and the bundles, resources, icons, captures and
// PDFs it lists. In .json files the text {{base}} becomes BaseUrl without its trailing slash
// (e.g. "http://127.0.0.1:8765"), so the catalog's URLs point at wherever this is running.
using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;

namespace CatalogServer
{
    public sealed class Server : IDisposable
    {
        private readonly string root;
        private readonly HttpListener listener = new HttpListener();

        public int Port { get; }
        public string BaseUrl => "http://127.0.0.1:" + Port + "/";

        public Server(string folder, int port)
        {
            root = Path.GetFullPath(folder).TrimEnd(Path.DirectorySeparatorChar) + Path.DirectorySeparatorChar;
            if (!Directory.Exists(root)) throw new DirectoryNotFoundException(root);
            Port = port != 0 ? port : FreePort();
            listener.Prefixes.Add(BaseUrl);
        }

        private static int FreePort()
        {
            var probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            int port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            return port;
        }

        public void Start()
        {
            listener.Start();
            new Thread(Loop) { IsBackground = true, Name = "CatalogServer" }.Start();
        }

        private void Loop()
        {
            while (listener.IsListening)
            {
                HttpListenerContext ctx;
                try { ctx = listener.GetContext(); }
                catch (Exception) { return; } // listener closed
                ThreadPool.QueueUserWorkItem(_ => Handle(ctx));
            }
        }

        private void Handle(HttpListenerContext ctx)
        {
            var res = ctx.Response;
            try
            {
                if (ctx.Request.HttpMethod != "GET") { Send(res, 405, "text/plain", "GET only"); return; }
                string raw = ctx.Request.RawUrl ?? "/";
                int q = raw.IndexOfAny(new[] { '?', '#' });
                string rel = Uri.UnescapeDataString(q < 0 ? raw : raw.Substring(0, q)).TrimStart('/');
                string full = Path.GetFullPath(Path.Combine(root, rel));
                if (rel.Contains('\0') || !full.StartsWith(root, StringComparison.Ordinal))
                { Send(res, 403, "text/plain", "outside the served folder"); return; }
                if (!File.Exists(full)) { Send(res, 404, "text/plain", "not found: /" + rel); return; }
                string ext = Path.GetExtension(full).ToLowerInvariant();
                if (ext == ".json")
                {
                    string text = File.ReadAllText(full).Replace("{{base}}", BaseUrl.TrimEnd('/'));
                    Send(res, 200, "application/json; charset=utf-8", text);
                }
                else Send(res, 200, ContentType(ext), File.ReadAllBytes(full));
            }
            catch (Exception e)
            {
                try { Send(res, 500, "text/plain", e.Message); } catch { }
            }
            Console.WriteLine(ctx.Request.HttpMethod + " " + ctx.Request.RawUrl + " -> " + res.StatusCode);
        }

        private static string ContentType(string ext) => ext switch
        {
            ".png" => "image/png",
            ".pdf" => "application/pdf",
            ".webm" => "video/webm",
            ".txt" => "text/plain; charset=utf-8",
            _ => "application/octet-stream",
        };

        private static void Send(HttpListenerResponse res, int status, string type, string body) =>
            Send(res, status, type.Contains("charset") ? type : type + "; charset=utf-8", Encoding.UTF8.GetBytes(body));

        private static void Send(HttpListenerResponse res, int status, string type, byte[] body)
        {
            res.StatusCode = status;
            res.ContentType = type;
            res.ContentLength64 = body.Length;
            res.OutputStream.Write(body, 0, body.Length);
            res.Close();
        }

        public void Dispose()
        {
            if (listener.IsListening) listener.Stop();
            listener.Close();
        }

        // Usage: CatalogServer [folder] [port]. CATALOG_PORT overrides args[1]; default 8765, 0 = any free port.
        // Serves until Ctrl+C or the process is killed (no stdin reading, so it also works in background).
        public static int Main(string[] args)
        {
            string folder = args.Length > 0 ? args[0] : Path.Combine(AppContext.BaseDirectory, "data");
            string? portText = Environment.GetEnvironmentVariable("CATALOG_PORT");
            if (string.IsNullOrEmpty(portText)) portText = args.Length > 1 ? args[1] : "8765";
            if (!int.TryParse(portText, out int port) || port < 0 || port > 65535)
            { Console.Error.WriteLine("bad port: " + portText); return 2; }

            using var server = new Server(folder, port);
            server.Start();
            Console.WriteLine("Serving " + folder);
            Console.WriteLine("Catalog: " + server.BaseUrl + "catalog.json");
            Console.WriteLine("Stop with Ctrl+C.");
            var stop = new ManualResetEventSlim();
            Console.CancelKeyPress += (_, e) => { e.Cancel = true; stop.Set(); };
            AppDomain.CurrentDomain.ProcessExit += (_, _) => stop.Set();
            stop.Wait();
            return 0;
        }
    }
}

// Stand-in for Unity's UnityWebRequest, not Unity itself: written from what the project's scripts
// call. A request runs to the end inside SendWebRequest, so the operation it returns is done.
#nullable disable
using System;
using System.IO;
using System.Net;
using System.Net.Http;
using System.Text;
using System.Threading.Tasks;

namespace UnityEngine.Networking
{
    /// <summary>
    /// A request resolves its URL to a local file or an HTTP call and records the status and any
    /// error on itself. It then hands the whole body to its download handler in one call. The
    /// handler's subclass decides whether to keep the body, write it to disk or read a texture size
    /// from it. Failures that the reading code catches set isNetworkError, a zero responseCode and
    /// an error message rather than throwing.
    /// </summary>
    public class UnityWebRequestAsyncOperation : AsyncOperation
    {
        public UnityWebRequest webRequest { get; internal set; }
    }

    public class UnityWebRequest : IDisposable
    {
        public const string kHttpVerbGET = "GET";

        /// <summary>
        /// Every HTTP request here gives up after ten seconds with "Request timeout". Unity's
        /// timeout defaults to 0, which applies no limit.
        /// </summary>
        static readonly HttpClient Client = new HttpClient { Timeout = TimeSpan.FromSeconds(10) };

        bool sent;

        public UnityWebRequest() : this(null, kHttpVerbGET) { }
        public UnityWebRequest(string url) : this(url, kHttpVerbGET) { }
        public UnityWebRequest(string url, string method)
        {
            this.url = url;
            this.method = method;
        }

        public string url { get; set; }
        public string method { get; set; }
        public DownloadHandler downloadHandler { get; set; }
        public bool isDone { get; private set; }
        public bool isNetworkError { get; private set; }
        public bool isHttpError => !isNetworkError && responseCode >= 400;
        public long responseCode { get; private set; }
        public string error { get; private set; }

        public UnityWebRequestAsyncOperation SendWebRequest()
        {
            if (sent) throw new InvalidOperationException("UnityWebRequest has already been sent; its field cannot be altered");
            sent = true;
            string path = LocalPath(url);
            byte[] body = path != null ? ReadFile(path) : ReadHttp();
            isDone = true;
            if (downloadHandler is DownloadHandlerTexture texture) texture.file = path;
            downloadHandler?.Deliver(body ?? Array.Empty<byte>(), !isNetworkError && !isHttpError);
            return new UnityWebRequestAsyncOperation { webRequest = this, isDone = true, progress = 1f };
        }

        // A file:// URL or a plain absolute path names a local file; anything else goes over HTTP.
        static string LocalPath(string url)
        {
            if (string.IsNullOrEmpty(url)) return null;
            if (url.StartsWith("file://", StringComparison.OrdinalIgnoreCase))
            {
                string rest = url.Substring("file://".Length);
                if (rest.StartsWith("localhost/", StringComparison.OrdinalIgnoreCase)) rest = rest.Substring("localhost".Length);
                return File.Exists(rest) ? rest : Uri.UnescapeDataString(rest);
            }
            return Path.IsPathRooted(url) && !url.Contains("://") ? url : null;
        }

        byte[] ReadFile(string path)
        {
            try
            {
                byte[] bytes = File.ReadAllBytes(path);
                responseCode = 200;
                return bytes;
            }
            catch (Exception e) when (e is IOException || e is UnauthorizedAccessException)
            {
                Fail("Cannot connect to destination host");
                return null;
            }
        }

        byte[] ReadHttp()
        {
            string target = url ?? "";
            if (!target.Contains("://")) target = "http://" + target;
            if (!Uri.TryCreate(target, UriKind.Absolute, out Uri uri) || (uri.Scheme != "http" && uri.Scheme != "https"))
            {
                Fail("Cannot resolve destination host");
                return null;
            }
            try
            {
                // Run on the thread pool so a caller's synchronization context cannot deadlock the wait.
                return Task.Run(async () =>
                {
                    using var request = new HttpRequestMessage(new HttpMethod(method ?? kHttpVerbGET), uri);
                    using HttpResponseMessage response = await Client.SendAsync(request).ConfigureAwait(false);
                    responseCode = (long)response.StatusCode;
                    if (responseCode >= 400)
                        error = ("HTTP/" + response.Version.ToString(2) + " " + responseCode + " " + response.ReasonPhrase).TrimEnd();
                    return await response.Content.ReadAsByteArrayAsync().ConfigureAwait(false);
                }).GetAwaiter().GetResult();
            }
            catch (HttpRequestException e)
            {
                Fail(e.HttpRequestError == HttpRequestError.NameResolutionError ? "Cannot resolve destination host"
                    : e.HttpRequestError == HttpRequestError.ConnectionError ? "Cannot connect to destination host"
                    : e.Message);
            }
            catch (TaskCanceledException)
            {
                Fail("Request timeout");
            }
            catch (Exception e) when (e is IOException || e is InvalidOperationException || e is FormatException)
            {
                Fail(e.Message);
            }
            return null;
        }

        void Fail(string message)
        {
            isNetworkError = true;
            responseCode = 0;
            error = message;
        }

        public void Dispose()
        {
            downloadHandler?.Dispose();
            GC.SuppressFinalize(this);
        }
    }

    public class DownloadHandler : IDisposable
    {
        byte[] received;

        public bool isDone { get; private set; }
        public byte[] data => GetData();
        public string text => GetText();

        internal void Deliver(byte[] bytes, bool succeeded)
        {
            ReceiveData(bytes, succeeded);
            isDone = true;
        }

        // Called once with the whole body; succeeded is false on a network or HTTP error.
        protected virtual void ReceiveData(byte[] bytes, bool succeeded) => received = bytes;

        protected virtual byte[] GetData() => received;

        protected virtual string GetText()
        {
            byte[] bytes = GetData();
            return bytes == null ? null : Encoding.UTF8.GetString(bytes);
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        protected virtual void Dispose(bool disposing) { }
    }

    public class DownloadHandlerBuffer : DownloadHandler
    {
    }

    public class DownloadHandlerFile : DownloadHandler
    {
        readonly string path;

        public DownloadHandlerFile(string path)
        {
            this.path = path;
        }

        protected override void ReceiveData(byte[] bytes, bool succeeded)
        {
            if (!succeeded) return;
            string directory = Path.GetDirectoryName(Path.GetFullPath(path));
            if (!string.IsNullOrEmpty(directory)) Directory.CreateDirectory(directory);
            File.WriteAllBytes(path, bytes);
        }

        protected override byte[] GetData() => null;
        protected override string GetText() => null;
    }

    public class DownloadHandlerTexture : DownloadHandler
    {
        Texture2D content;
        // The local file it was loaded from, whose name the texture keeps.
        internal string file;

        public DownloadHandlerTexture() { }
        /// <summary>
        /// The readable argument is ignored in this stub. In Unity it decides whether the texture's
        /// pixels stay readable from scripts.
        /// </summary>
        public DownloadHandlerTexture(bool readable) { }

        public Texture2D texture => content ??= Decode(data, file);

        public static Texture2D GetContent(UnityWebRequest www)
        {
            if (www?.downloadHandler is DownloadHandlerTexture handler) return handler.texture;
            throw new InvalidOperationException("The UnityWebRequest has no DownloadHandlerTexture");
        }

        // Only the size is read: PNG from its IHDR chunk, JPEG from its SOF marker. Anything else
        // gives an 8x8 texture, the size of Unity's placeholder for an image it cannot decode.
        static Texture2D Decode(byte[] b, string file)
        {
            int width = 8, height = 8;
            if (b != null && b.Length >= 24 && b[0] == 0x89 && b[1] == 'P' && b[2] == 'N' && b[3] == 'G'
                && b[12] == 'I' && b[13] == 'H' && b[14] == 'D' && b[15] == 'R')
            {
                width = BigEndian(b, 16, 4);
                height = BigEndian(b, 20, 4);
            }
            else if (b != null && b.Length >= 4 && b[0] == 0xFF && b[1] == 0xD8)
            {
                int i = 2;
                while (i + 3 < b.Length)
                {
                    if (b[i] != 0xFF) { i++; continue; }
                    byte marker = b[i + 1];
                    if (marker == 0xFF) { i++; continue; }
                    if (marker == 0xD8 || marker == 0x01 || (marker >= 0xD0 && marker <= 0xD7)) { i += 2; continue; }
                    if (marker == 0xD9 || marker == 0xDA) break;
                    int length = BigEndian(b, i + 2, 2);
                    bool sof = marker >= 0xC0 && marker <= 0xCF && marker != 0xC4 && marker != 0xC8 && marker != 0xCC;
                    if (sof && i + 8 < b.Length)
                    {
                        height = BigEndian(b, i + 5, 2);
                        width = BigEndian(b, i + 7, 2);
                        break;
                    }
                    i += 2 + length;
                }
            }
            return new Texture2D(width, height) { bytes = b, name = file == null ? "" : Path.GetFileNameWithoutExtension(file) };
        }

        static int BigEndian(byte[] b, int offset, int count)
        {
            int value = 0;
            for (int i = 0; i < count; i++) value = (value << 8) | b[offset + i];
            return value;
        }
    }

    public static class UnityWebRequestTexture
    {
        public static UnityWebRequest GetTexture(string uri) =>
            new UnityWebRequest(uri, UnityWebRequest.kHttpVerbGET) { downloadHandler = new DownloadHandlerTexture() };
    }
}

using System.IO;
using System.Net;
using System.Threading;

namespace Wellazo.Net.Web.Server
{
    /// <summary>
    /// 虚拟目录的web服务：从构造起在本机127.0.0.1的端口上提供一个目录下的文件
    /// </summary>
    public class HttpServer
    {
        private readonly string root;

        private readonly HttpListener listener = new HttpListener();

        public HttpServer(string root, int port)
        {
            this.root = Path.GetFullPath(root);
            listener.Prefixes.Add("http://127.0.0.1:" + port + "/");
            listener.Start();
            new Thread(Listen) { IsBackground = true }.Start();
        }

        private void Listen()
        {
            while (listener.IsListening)
            {
                var context = listener.GetContext();
                try
                {
                    // "/" and folders answer with their index.htm.
                    var file = Path.Combine(root, System.Uri.UnescapeDataString(context.Request.Url.AbsolutePath).TrimStart('/'));
                    if (Directory.Exists(file)) file = Path.Combine(file, "index.htm");
                    if (File.Exists(file))
                    {
                        var bytes = File.ReadAllBytes(file);
                        context.Response.ContentType = ContentType(Path.GetExtension(file));
                        context.Response.ContentLength64 = bytes.Length;
                        context.Response.OutputStream.Write(bytes, 0, bytes.Length);
                    }
                    else
                    {
                        context.Response.StatusCode = 404;
                    }
                    context.Response.Close();
                }
                catch (HttpListenerException)
                {
                }
                catch (IOException)
                {
                }
            }
        }

        private static string ContentType(string extension)
        {
            switch (extension.ToLowerInvariant())
            {
                case ".htm":
                case ".html": return "text/html; charset=utf-8";
                case ".css": return "text/css";
                case ".js": return "application/javascript";
                case ".jpg": return "image/jpeg";
                case ".gif": return "image/gif";
                case ".png": return "image/png";
                default: return "application/octet-stream";
            }
        }
    }
}

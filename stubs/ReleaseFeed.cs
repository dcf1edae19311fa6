// Stand-in for the product's release feed (a GitHub-releases "latest" document and its asset), served on
// 127.0.0.1 so the update check runs without reaching outside this machine. Not GitHub's code.
using System;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using Newtonsoft.Json.Linq;

namespace SimHub.Stub
{
    public sealed class ReleaseFeed : IDisposable
    {
        private readonly HttpListener listener = new HttpListener();
        private readonly string prefix;

        public ReleaseFeed(string tag, string assetName, byte[] asset, string notes = "", int status = 200)
        {
            Tag = tag; AssetName = assetName; Asset = asset; Notes = notes; Status = status;
            var probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            int port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            prefix = "http://127.0.0.1:" + port + "/";
            listener.Prefixes.Add(prefix);
            listener.Start();
            new Thread(Serve) { IsBackground = true }.Start();
        }

        public string Tag { get; set; }
        public string AssetName { get; set; }
        public byte[] Asset { get; set; }
        public string Notes { get; set; }
        public int Status { get; set; }
        public int Requests { get; private set; }

        public string LatestUrl => prefix + "releases/latest";
        public string AssetUrl => prefix + "download/" + AssetName;

        private void Serve()
        {
            while (listener.IsListening)
            {
                HttpListenerContext context;
                try { context = listener.GetContext(); }
                catch (Exception) { return; }
                try
                {
                    byte[] body;
                    string path = context.Request.Url.AbsolutePath;
                    Requests++;
                    if (Status != 200)
                    {
                        context.Response.StatusCode = Status;
                        body = Encoding.UTF8.GetBytes("{\"message\":\"error\"}");
                    }
                    else if (path == "/releases/latest")
                    {
                        var release = new JObject
                        {
                            ["tag_name"] = "v" + Tag,
                            ["body"] = Notes,
                            ["assets"] = new JArray(new JObject { ["name"] = AssetName, ["browser_download_url"] = AssetUrl })
                        };
                        context.Response.ContentType = "application/json";
                        body = Encoding.UTF8.GetBytes(release.ToString());
                    }
                    else if (path == "/download/" + AssetName)
                    {
                        context.Response.ContentType = "application/octet-stream";
                        body = Asset;
                    }
                    else
                    {
                        context.Response.StatusCode = 404;
                        body = new byte[0];
                    }
                    context.Response.OutputStream.Write(body, 0, body.Length);
                    context.Response.Close();
                }
                catch (Exception) { }
            }
        }

        public void Dispose()
        {
            listener.Close();
        }
    }
}

using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;

namespace DictNS.Tests
{
    /// <summary>
    /// Stands in for the dictionary sites: an HTTP proxy on 127.0.0.1 that the program reaches
    /// through its own proxy setting. It answers a page from Pages by its absolute URL, an .mp3
    /// URL with bytes that carry that URL, the Slow URL a few bytes at a time, and the Locked URL
    /// with a request for Basic credentials.
    /// </summary>
    sealed class FakeSites : IDisposable
    {
        public readonly Dictionary<string, string> Pages = new Dictionary<string, string>();
        public readonly List<string> Requests = new List<string>();
        public readonly List<string> Heads = new List<string>();
        public string Slow;
        public string Locked;
        /// <summary>
        /// Port 0 lets the system choose a free port, which the constructor reads back from
        /// LocalEndpoint once the listener has started.
        /// </summary>
        private readonly TcpListener listener = new TcpListener(IPAddress.Loopback, 0);

        public FakeSites()
        {
            listener.Start();
            new Thread(Serve) { IsBackground = true }.Start();
            DictUtils.SetAppSetting("useSysProxy", "false");
            // The empty fields after the port are where the tests put a proxy user and password,
            // by replacing "|||".
            DictUtils.SetAppSetting("userProxy", string.Format("127.0.0.1|{0}|||", ((IPEndPoint)listener.LocalEndpoint).Port));
        }

        public static string Sound(string url)
        {
            return "ID3 sound of " + url;
        }

        public string[] Requested()
        {
            // Answer adds requests from thread-pool threads, so every read of the lists takes the
            // same lock.
            lock (Requests) return Requests.ToArray();
        }

        /// <summary>
        /// The values of the named header line in each request, in order.
        /// </summary>
        public string[] Header(string name)
        {
            // Heads is read under the Requests lock because both lists are added to together,
            // under that lock.
            lock (Requests) return Heads.SelectMany(head => head.Split('\n')).Where(line => line.StartsWith(name + ": "))
                .Select(line => line.Substring(name.Length + 2)).ToArray();
        }

        private void Serve()
        {
            try
            {
                while (true)
                {
                    TcpClient client = listener.AcceptTcpClient();
                    ThreadPool.QueueUserWorkItem(_ => Answer(client));
                }
            }
            catch (SocketException) { }
            catch (ObjectDisposedException) { }
        }

        private void Answer(TcpClient client)
        {
            try
            {
                using (client)
                using (NetworkStream stream = client.GetStream())
                {
                    StreamReader reader = new StreamReader(stream, Encoding.ASCII);
                    string url = reader.ReadLine().Split(' ')[1];
                    string head = string.Empty, line;
                    while (!string.IsNullOrEmpty(line = reader.ReadLine())) head += line + "\n";
                    lock (Requests) { Requests.Add(url); Heads.Add(head); }

                    if (url == Slow)
                    {
                        // 1000000 bytes are announced but only 600 × 100 = 60000 are sent, over
                        // about 30 s, so the download is still running when Stop is pressed.
                        Write(stream, "200 OK", 1000000, new byte[0]);
                        for (int i = 0; i < 600; i++)
                        {
                            stream.Write(new byte[100], 0, 100);
                            Thread.Sleep(50);
                        }
                        return;
                    }
                    string page;
                    if (url == Locked)
                        Write(stream, "401 Unauthorized\r\nWWW-Authenticate: Basic realm=\"site\"", -1, new byte[0]);
                    else if (Pages.TryGetValue(url, out page))
                        Write(stream, "200 OK", -1, Encoding.ASCII.GetBytes(page));
                    else if (url.EndsWith(".mp3"))
                        Write(stream, "200 OK", -1, Encoding.ASCII.GetBytes(Sound(url)));
                    else
                        Write(stream, "404 Not Found", -1, new byte[0]);
                }
            }
            catch (IOException) { }
        }

        private static void Write(Stream stream, string status, int length, byte[] body)
        {
            byte[] head = Encoding.ASCII.GetBytes(string.Format("HTTP/1.1 {0}\r\nContent-Length: {1}\r\nConnection: close\r\n\r\n",
                status, length < 0 ? body.Length : length));
            stream.Write(head, 0, head.Length);
            stream.Write(body, 0, body.Length);
        }

        public void Dispose()
        {
            listener.Stop();
        }
    }
}

// Stand-in for the update server of My World Time, which can't be reached from here: a plain
// HTTP proxy on this machine that answers a request for
// http://updates.example/mwt/app_version.xml with the app_version.xml kept beside it, and any
// other request with 404. The program reaches it with http_proxy=http://127.0.0.1:PORT.
//
//    mono UpdateServer.exe [port [file]]     (port 8080 and app_version.xml by default)
using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;

namespace UpdateServer
{
    public static class Program
    {
        public const string Url = "http://updates.example/mwt/app_version.xml";

        public static void Main(string[] args)
        {
            int port = args.Length > 0 ? int.Parse(args[0]) : 8080;
            string file = args.Length > 1 ? args[1] : Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "app_version.xml");
            Start(port, file);
            Console.WriteLine("Serving {0} as {1} on http://127.0.0.1:{2}", file, Url, port);
            Thread.Sleep(Timeout.Infinite);
        }

        /// <summary>
        /// Listens on the port (0 for any free one) and serves the file on a background thread.
        /// </summary>
        public static TcpListener Start(int port, string file)
        {
            TcpListener listener = new TcpListener(IPAddress.Loopback, port);
            listener.Start();
            Thread thread = new Thread(() => Serve(listener, file));
            thread.IsBackground = true;
            thread.Start();
            return listener;
        }

        private static void Serve(TcpListener listener, string file)
        {
            while (true)
            {
                TcpClient client;
                try
                {
                    client = listener.AcceptTcpClient();
                }
                catch (SocketException)
                {
                    return;   // the listener was stopped
                }
                using (client)
                {
                    NetworkStream stream = client.GetStream();
                    StreamReader reader = new StreamReader(stream, Encoding.ASCII);
                    // A proxy's request line names the whole address: "GET http://host/path HTTP/1.1".
                    string[] request = (reader.ReadLine() ?? "").Split(' ');
                    while (!string.IsNullOrEmpty(reader.ReadLine()))
                    {
                    }
                    bool found = request.Length > 1 && request[1] == Url && File.Exists(file);
                    byte[] body = found ? File.ReadAllBytes(file) : Encoding.ASCII.GetBytes("Not Found");
                    byte[] head = Encoding.ASCII.GetBytes(string.Format(
                        "HTTP/1.1 {0}\r\nContent-Type: text/xml\r\nContent-Length: {1}\r\nConnection: close\r\n\r\n",
                        found ? "200 OK" : "404 Not Found", body.Length));
                    stream.Write(head, 0, head.Length);
                    stream.Write(body, 0, body.Length);
                }
            }
        }
    }
}

// Stand-in for the update server of My World Time, which can't be reached from here: an HTTP
// proxy on this machine that takes the CONNECT to updates.example:443, speaks TLS there with the
// certificate it is given (a PKCS#12 file with its key and no password), and answers a request
// for https://updates.example/mwt/app_version.xml with the app_version.xml kept beside it, and
// any other request with 404. The program reaches it with http_proxy=http://127.0.0.1:PORT and
// trusts the certificate once it is in Mono's store (cert-sync --user).
//
//    mono UpdateServer.exe port certificate.pfx [file]     (app_version.xml by default)
using System;
using System.IO;
using System.Net;
using System.Net.Security;
using System.Net.Sockets;
using System.Security.Cryptography.X509Certificates;
using System.Text;
using System.Threading;

namespace UpdateServer
{
    public static class Program
    {
        public const string Url = "https://updates.example/mwt/app_version.xml";

        public static void Main(string[] args)
        {
            int port = int.Parse(args[0]);
            string file = args.Length > 2 ? args[2] : Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "app_version.xml");
            Start(port, file, new X509Certificate2(args[1], ""));
            Console.WriteLine("Serving {0} as {1} on http://127.0.0.1:{2}", file, Url, port);
            Thread.Sleep(Timeout.Infinite);
        }

        /// <summary>
        /// Listens on the port (0 for any free one) and serves the file on a background thread.
        /// </summary>
        public static TcpListener Start(int port, string file, X509Certificate2 certificate)
        {
            TcpListener listener = new TcpListener(IPAddress.Loopback, port);
            listener.Start();
            Thread thread = new Thread(() => Serve(listener, file, certificate));
            thread.IsBackground = true;
            thread.Start();
            return listener;
        }

        private static void Serve(TcpListener listener, string file, X509Certificate2 certificate)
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
                    Stream stream = client.GetStream();
                    // An https request comes as "CONNECT host:443 HTTP/1.1"; once it is answered,
                    // TLS starts and the request for the path follows inside it.
                    string[] request = ReadRequest(stream);
                    Uri url = new Uri(Url);
                    if (request.Length > 1 && request[0] == "CONNECT" && request[1] == url.Host + ":" + url.Port)
                    {
                        Write(stream, "HTTP/1.1 200 Connection established\r\n\r\n");
                        SslStream ssl = new SslStream(stream);
                        try
                        {
                            ssl.AuthenticateAsServer(certificate);
                        }
                        catch (IOException)
                        {
                            continue;   // the client refused the certificate
                        }
                        stream = ssl;
                        request = ReadRequest(stream);
                        if (request.Length > 1)
                        {
                            request[1] = "https://" + url.Host + request[1];
                        }
                    }
                    bool found = request.Length > 1 && request[1] == Url && File.Exists(file);
                    byte[] body = found ? File.ReadAllBytes(file) : Encoding.ASCII.GetBytes("Not Found");
                    Write(stream, string.Format(
                        "HTTP/1.1 {0}\r\nContent-Type: text/xml\r\nContent-Length: {1}\r\nConnection: close\r\n\r\n",
                        found ? "200 OK" : "404 Not Found", body.Length));
                    stream.Write(body, 0, body.Length);
                    stream.Flush();
                }
            }
        }

        /// <summary>
        /// Reads the request line and the headers after it, a byte at a time so that nothing past
        /// them is taken from the stream, and gives back the request line's parts.
        /// </summary>
        private static string[] ReadRequest(Stream stream)
        {
            StringBuilder head = new StringBuilder();
            int b;
            while (!head.ToString().EndsWith("\r\n\r\n") && (b = stream.ReadByte()) != -1)
            {
                head.Append((char)b);
            }
            return head.ToString().Split('\r')[0].Split(' ');
        }

        private static void Write(Stream stream, string text)
        {
            byte[] bytes = Encoding.ASCII.GetBytes(text);
            stream.Write(bytes, 0, bytes.Length);
        }
    }
}

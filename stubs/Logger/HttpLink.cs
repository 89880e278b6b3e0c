// Stand-in for the data logger (a device), see Program.cs: HTTP over its network port and its serial line.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;

namespace LoggerStandIn
{
    public class HttpRequest
    {
        public string Method;
        public string Path;
        public Dictionary<string, string> Headers = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
        public byte[] Body = new byte[0];
    }

    /// <summary>
    /// One listening port: the web tool's GETs and the desktop program's POSTs. Each connection
    /// carries requests one after another: a network client may close it after an answer, the
    /// serial line (one socat connection) stays open for good.
    /// </summary>
    public static class HttpLink
    {
        /// <param name="credentials">"user:password" for Basic authentication, or null for none.</param>
        public static void Listen(IPAddress address, int port, string credentials, WebTool web, LoggerDevice device)
        {
            var listener = new TcpListener(address, port);
            listener.Start();
            var thread = new Thread(() =>
            {
                while (true)
                {
                    var client = listener.AcceptTcpClient();
                    new Thread(() => Serve(client, credentials, web, device)) { IsBackground = true }.Start();
                }
            }) { IsBackground = true };
            thread.Start();
        }

        private static void Serve(TcpClient client, string credentials, WebTool web, LoggerDevice device)
        {
            using (client)
            {
                var stream = client.GetStream();
                try
                {
                    HttpRequest request;
                    while ((request = ReadRequest(stream)) != null)
                    {
                        if (credentials != null && !Authorised(request, credentials))
                            WriteResponse(stream, 401, "Unauthorized", "text/plain", Encoding.ASCII.GetBytes("Authentication required"),
                                "WWW-Authenticate: Basic realm=\"logger\"\r\n");
                        else if (request.Method == "POST" && request.Path == "/rpc")
                            device.Rpc(request, stream);
                        else if (request.Method == "POST" && request.Path == "/stream")
                            device.Stream(stream, client);
                        else
                            web.Handle(request, stream);
                        // A reboot or a restart of the logger's comms ends a network connection
                        // after its answer; the serial line (the port without authentication) is the
                        // wire and stays.
                        if (LoggerDevice.TakeLinkDropped() && credentials != null)
                            break;
                        string connection;
                        if (request.Headers.TryGetValue("Connection", out connection) &&
                            connection.Equals("close", StringComparison.OrdinalIgnoreCase))
                            break;
                    }
                }
                catch (IOException)
                {
                }
                catch (SocketException)
                {
                }
            }
        }

        private static bool Authorised(HttpRequest request, string credentials)
        {
            string auth;
            if (!request.Headers.TryGetValue("Authorization", out auth) || !auth.StartsWith("Basic ")) return false;
            try
            {
                return Encoding.UTF8.GetString(Convert.FromBase64String(auth.Substring(6).Trim())) == credentials;
            }
            catch (FormatException)
            {
                return false;
            }
        }

        private static string ReadLine(Stream stream)
        {
            var line = new StringBuilder();
            while (true)
            {
                var b = stream.ReadByte();
                if (b < 0) return line.Length > 0 ? line.ToString() : null;
                if (b == '\n') return line.ToString().TrimEnd('\r');
                line.Append((char)b);
            }
        }

        /// <summary>Reads one request; null when the peer has closed. Blank lines between requests are skipped.</summary>
        public static HttpRequest ReadRequest(Stream stream)
        {
            string line;
            do
            {
                line = ReadLine(stream);
                if (line == null) return null;
            } while (line.Trim().Length == 0);

            var parts = line.Split(' ');
            var request = new HttpRequest { Method = parts[0], Path = parts.Length > 1 ? parts[1] : "/" };
            while (!string.IsNullOrEmpty(line = ReadLine(stream)))
            {
                var colon = line.IndexOf(':');
                if (colon > 0) request.Headers[line.Substring(0, colon).Trim()] = line.Substring(colon + 1).Trim();
            }
            string length;
            if (request.Headers.TryGetValue("Content-Length", out length))
            {
                request.Body = new byte[int.Parse(length)];
                var read = 0;
                while (read < request.Body.Length)
                {
                    var n = stream.Read(request.Body, read, request.Body.Length - read);
                    if (n <= 0) throw new IOException("Request body cut short");
                    read += n;
                }
            }
            return request;
        }

        public static void WriteResponse(Stream stream, int status, string reason, string contentType, byte[] body, string extraHeaders = "")
        {
            var head = string.Format("HTTP/1.1 {0} {1}\r\nContent-Type: {2}\r\nContent-Length: {3}\r\n{4}\r\n",
                status, reason, contentType, body.Length, extraHeaders);
            var bytes = Encoding.ASCII.GetBytes(head);
            stream.Write(bytes, 0, bytes.Length);
            stream.Write(body, 0, body.Length);
            stream.Flush();
        }
    }
}

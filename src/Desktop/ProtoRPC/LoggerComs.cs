/*
 * Frames each call to the logger as an HTTP/1.1 POST whose body is a protobuf-serialized RDEnv,
 * written through CommsChannel, and parses the answer's status line, headers and body out of one
 * shared receive buffer. A call runs BeginExchange (reset the buffer, connect, write), then
 * ReadHead, then ReadBytes for the body. Exchange runs these steps under a lock and turns an ERROR
 * envelope into a LoggerComsException. The connect methods close the channel on any exception and
 * return its message instead of throwing. Streaming runs BeginExchange and ReadHead without
 * reading a body, then starts RealTimeStreaming, which, like HistoricQuery, is built with this
 * instance.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Net.Sockets;
using System.Text;
using ProtoBuf;
using TxlProtoBuf.GeneratedProtoBufCode;

namespace dPanel.ProtoRPC
{
    /// <summary>
    /// Raised here for a non-200 answer, an ERROR reply, a read that gets no data in time, and a
    /// SocketException during Exchange.
    /// </summary>
    public class LoggerComsException : Exception
    {
        public LoggerComsException(string message)
            : base(message)
        {
        }
    }

    /// <summary>
    /// The desktop's calls to the logger: HTTP POSTs whose body is one RDEnv and whose answer
    /// carries one RDEnv, over a TCP or a serial channel. Streaming is a POST whose answer carries
    /// length-prefixed RDEnv messages until the client asks it to stop (an empty message ends it).
    /// </summary>
    public class LoggerComs
    {
        /// <summary>
        /// Applies to each wait in Fill, not to a whole reply: a long body gets this much time for
        /// every buffer refill.
        /// </summary>
        internal const int ReplyTimeoutMs = 10000;
        private readonly object _exchangeLock = new object();
        /// <summary>
        /// The bytes from _bufferStart up to, but not including, _bufferEnd have been received but
        /// not yet consumed.
        /// </summary>
        private readonly byte[] _buffer = new byte[8192];
        private int _bufferStart;
        private int _bufferEnd;
        /// <summary>
        /// Null means no Authorization header; while set, WriteRequest adds it to every request.
        /// </summary>
        private string _authorization;
        /// <summary>
        /// Either callback may be null; rx fires after a read that returned data, tx after each
        /// request is written.
        /// </summary>
        private Action _rxLed;
        private Action _txLed;

        public LoggerComs(CommunicationsChannel channel)
        {
            CommsChannel = channel;
            RealTimeStreaming = new RealTimeStreaming(this);
            HistoricQuery = new HistoricQuery(this);
        }

        public CommunicationsChannel CommsChannel { get; set; }

        /// <summary>
        /// Set only by a successful connect method and cleared only by Close; Exchange leaves it
        /// alone.
        /// </summary>
        public bool IsConnected { get; private set; }

        /// <summary>Streaming runs and has not been asked to stop.</summary>
        public bool IsStreaming
        {
            get { return RealTimeStreaming.ThreadRunning && !RealTimeStreaming.StopRequested; }
        }

        public RealTimeStreaming RealTimeStreaming { get; private set; }

        public HistoricQuery HistoricQuery { get; private set; }

        /// <summary>Told the reason when streaming has ended, from the streaming thread.</summary>
        public Action<string> ExternalNotifyEnded { get; set; }

        public void SetLedCallbacks(Action rx, Action tx)
        {
            _rxLed = rx;
            _txLed = tx;
        }

        /// <summary>The network port asks for Basic authentication.</summary>
        public void EnableAuthentication(string username, string password)
        {
            // For example, user "a" and password "b" give "Basic YTpi", the Base64 of "a:b" in
            // UTF-8.
            _authorization = "Basic " + Convert.ToBase64String(Encoding.UTF8.GetBytes(username + ":" + password));
        }

        public void DisableAuthentication()
        {
            _authorization = null;
        }

        /// <summary>Downloads the status; "" on success, else why not.</summary>
        public string ConnectByDownloadStatus(out RDStat stat)
        {
            // Cleared first so the out parameter holds null whenever an error is returned.
            stat = null;
            try
            {
                stat = Call<RDStat>(RDEnv.RDRPC.GETSTAT, null);
                IsConnected = true;
                return "";
            }
            catch (Exception e)
            {
                CommsChannel.Close();
                return e.Message;
            }
        }

        /// <summary>Downloads the config and the status; "" on success, else why not.</summary>
        public string ConnectByDownloadCfgAndStatus(out RDCfg cfg, out RDStat stat)
        {
            cfg = null;
            stat = null;
            try
            {
                // Runs before the status call, so if GETSTAT fails, cfg still holds the downloaded
                // config while an error is returned.
                cfg = Call<RDCfg>(RDEnv.RDRPC.GETCFG, null);
                stat = Call<RDStat>(RDEnv.RDRPC.GETSTAT, null);
                IsConnected = true;
                return "";
            }
            catch (Exception e)
            {
                CommsChannel.Close();
                return e.Message;
            }
        }

        /// <summary>
        /// Starts streaming: each RDEnv that arrives goes to data, on the streaming thread. "" on
        /// success, else why not.
        /// </summary>
        public string ConnectStreaming(Action<string> status, Action<RDEnv> data)
        {
            try
            {
                // Not locked and not through Exchange: the answer's body is left unread, so the
                // exchange is still open when RealTimeStreaming.Start runs.
                BeginExchange("/stream", new RDEnv { rpc = RDEnv.RDRPC.STREAM });
                ReadHead();
            }
            catch (Exception e)
            {
                CommsChannel.Close();
                return e.Message;
            }
            // Reached only once ReadHead has seen a 200 status line.
            IsConnected = true;
            RealTimeStreaming.Start(status, data);
            return "";
        }

        /// <summary>
        /// Ends the connection. Streaming is asked to stop and ends on its own thread, which then
        /// tells ExternalNotifyEnded; nothing here waits for it.
        /// </summary>
        public void Close()
        {
            IsConnected = false;
            // While the streaming thread runs, the channel is not closed here.
            if (RealTimeStreaming.ThreadRunning)
                RealTimeStreaming.Stop();
            else
                CommsChannel.Close();
        }

        /// <summary>One call: the reply's message, or a LoggerComsException with the logger's answer.</summary>
        public TReply Call<TReply>(RDEnv.RDRPC rpc, object request)
        {
            // A null payload is read as an empty stream rather than passed on as null.
            var reply = Exchange(rpc, request);
            using (var ms = new MemoryStream(reply.payload ?? new byte[0]))
                return Serializer.Deserialize<TReply>(ms);
        }

        /// <summary>One call whose reply carries nothing but success.</summary>
        public void Command(RDEnv.RDRPC rpc, object request = null)
        {
            // The reply envelope is discarded; a failure still reaches the caller as Exchange's
            // exception.
            Exchange(rpc, request);
        }

        private RDEnv Exchange(RDEnv.RDRPC rpc, object request)
        {
            lock (_exchangeLock)
            {
                try
                {
                    // A null request sends an envelope with no payload at all.
                    BeginExchange("/rpc", new RDEnv { rpc = rpc, payload = request == null ? null : ToBytes(request) });
                    var length = ReadHead();
                    RDEnv reply;
                    using (var ms = new MemoryStream(ReadBytes(length, ReplyTimeoutMs)))
                        reply = Serializer.Deserialize<RDEnv>(ms);
                    if (reply.rpc == RDEnv.RDRPC.ERROR)
                        throw new LoggerComsException("The logger answered: " + Encoding.UTF8.GetString(reply.payload ?? new byte[0]));
                    return reply;
                }
                catch (SocketException e)
                {
                    // Only socket errors are wrapped here; LoggerComsExceptions from ReadHead and
                    // ReadBytes pass through unchanged.
                    CommsChannel.Close();
                    throw new LoggerComsException("Unable to connect to the logger at " + CommsChannel.Host + ": " + e.Message);
                }
                finally
                {
                    // Runs after success and after any exception alike, so a channel that closes
                    // after each exchange is disconnected even after an error.
                    if (CommsChannel.ClosesAfterExchange) CommsChannel.Disconnect();
                }
            }
        }

        internal static byte[] ToBytes(object message)
        {
            using (var ms = new MemoryStream())
            {
                // NonGeneric serializes by the object's runtime type, which lets Call and Command
                // take a request of any message type.
                Serializer.NonGeneric.Serialize(ms, message);
                return ms.ToArray();
            }
        }

        internal void BeginExchange(string path, RDEnv envelope)
        {
            // Drops any unread bytes from an earlier exchange before the new request goes out.
            _bufferStart = _bufferEnd = 0;
            CommsChannel.Connect();
            var body = ToBytes(envelope);
            WriteRequest(path, body);
        }

        internal void WriteRequest(string path, byte[] body)
        {
            var head = new StringBuilder();
            // For a 12-byte body to "/rpc" this writes "POST /rpc HTTP/1.1", the Host, the content
            // type and "Content-Length: 12", each line ending "\r\n".
            head.AppendFormat("POST {0} HTTP/1.1\r\nHost: {1}\r\nContent-Type: application/octet-stream\r\nContent-Length: {2}\r\n", path, CommsChannel.Host, body.Length);
            if (_authorization != null) head.AppendFormat("Authorization: {0}\r\n", _authorization);
            head.Append("\r\n");
            var headBytes = Encoding.ASCII.GetBytes(head.ToString());
            // Head and body go out in a single Write.
            var request = new byte[headBytes.Length + body.Length];
            headBytes.CopyTo(request, 0);
            body.CopyTo(request, headBytes.Length);
            CommsChannel.Write(request);
            if (_txLed != null) _txLed();
        }

        /// <summary>Reads the answer's status line and headers; its Content-Length, or -1 without one.</summary>
        internal int ReadHead()
        {
            // For example, "HTTP/1.1 401 Unauthorized" splits into "HTTP/1.1", "401" and
            // "Unauthorized".
            var statusLine = ReadLine();
            var headers = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
            string line;
            // Headers end at the first empty line; names are matched case-insensitively, a
            // repeated name keeps its last value, and lines with no colon, or a colon first, are
            // ignored.
            while ((line = ReadLine()).Length > 0)
            {
                var colon = line.IndexOf(':');
                if (colon > 0) headers[line.Substring(0, colon).Trim()] = line.Substring(colon + 1).Trim();
            }
            string value;
            // int.Parse throws FormatException on a value that is not a number.
            var length = headers.TryGetValue("Content-Length", out value) ? int.Parse(value) : -1;
            var parts = statusLine.Split(new[] { ' ' }, 3);
            if (parts.Length < 2 || parts[1] != "200")
            {
                // The error body is read so its text can go into the message; Substring(9) skips
                // "HTTP/1.1 ", so the 401 example gives "401 Unauthorized".
                var text = length > 0 ? Encoding.UTF8.GetString(ReadBytes(length, ReplyTimeoutMs)) : "";
                if (parts.Length > 1 && parts[1] == "401")
                    throw new LoggerComsException("The logger refused the user name or password (" + statusLine.Substring(9) + ").");
                throw new LoggerComsException("The logger answered: " + (parts.Length > 1 ? statusLine.Substring(9) : statusLine) + " " + text);
            }
            return length;
        }

        /// <summary>Waits up to timeoutMs for data; false when none came.</summary>
        internal bool Fill(int timeoutMs)
        {
            // Unread bytes are still buffered, so nothing is read from the channel.
            if (_bufferStart < _bufferEnd) return true;
            _bufferStart = 0;
            // A count of zero or less counts as no data, and Fill returns false.
            _bufferEnd = CommsChannel.Read(_buffer, 0, _buffer.Length, timeoutMs);
            if (_bufferEnd > 0 && _rxLed != null) _rxLed();
            return _bufferEnd > 0;
        }

        internal byte ReadByte(int timeoutMs)
        {
            if (!Fill(timeoutMs)) throw new LoggerComsException("No answer from the logger.");
            return _buffer[_bufferStart++];
        }

        internal byte[] ReadBytes(int count, int timeoutMs)
        {
            var bytes = new byte[count];
            for (var i = 0; i < count; )
            {
                if (!Fill(timeoutMs)) throw new LoggerComsException("No answer from the logger.");
                // For example, with count 10000 and a full 8192-byte buffer, this copies 8192
                // bytes, refills, then copies 1808.
                var n = Math.Min(count - i, _bufferEnd - _bufferStart);
                Array.Copy(_buffer, _bufferStart, bytes, i, n);
                _bufferStart += n;
                i += n;
            }
            return bytes;
        }

        private string ReadLine()
        {
            var line = new StringBuilder();
            byte b;
            // Each byte becomes one char, so the head must be single-byte text; the loop stops at
            // '\n', and TrimEnd drops a preceding '\r'.
            while ((b = ReadByte(ReplyTimeoutMs)) != '\n')
                line.Append((char)b);
            return line.ToString().TrimEnd('\r');
        }
    }
}

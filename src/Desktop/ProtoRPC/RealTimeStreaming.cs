/*
 * Runs a background thread that reads the logger's real-time stream. It passes each decoded
 * envelope to a data callback and progress text to a status callback. Stop only sets a flag: the
 * thread sees it between polls, sends the stop request, and drains the remaining messages up to
 * the empty end message. However the thread ends, normally or by exception, it closes the channel,
 * clears ThreadRunning and reports the reason through ExternalNotifyEnded.
 */
using System;
using System.IO;
using System.Threading;
using ProtoBuf;
using TxlProtoBuf.GeneratedProtoBufCode;

namespace dPanel.ProtoRPC
{
    /// <summary>
    /// The thread that reads the streaming answer: each message is a base-128 length and an RDEnv;
    /// an empty message ends the stream. Stop asks the logger to end it (a POST to /stop).
    /// </summary>
    public class RealTimeStreaming
    {
        /// <summary>
        /// How long each Fill waits before the loop checks the stop flag again.
        /// </summary>
        private const int PollMs = 200;
        private readonly LoggerComs _coms;
        /// <summary>
        /// Volatile because the streaming thread and callers on other threads both use these flags.
        /// </summary>
        private volatile bool _threadRunning;
        private volatile bool _stopRequested;

        internal RealTimeStreaming(LoggerComs coms)
        {
            _coms = coms;
        }

        public bool ThreadRunning
        {
            get { return _threadRunning; }
        }

        public bool StopRequested
        {
            get { return _stopRequested; }
        }

        internal void Start(Action<string> status, Action<RDEnv> data)
        {
            // Both flags are set before the thread starts, so ThreadRunning is already true when
            // Start returns.
            _stopRequested = false;
            _threadRunning = true;
            new Thread(() => Run(status, data)) { IsBackground = true, Name = "RealTimeStreaming" }.Start();
        }

        internal void Stop()
        {
            _stopRequested = true;
        }

        private void Run(Action<string> status, Action<RDEnv> data)
        {
            string reason;
            status("Streaming...");
            try
            {
                while (true)
                {
                    if (_stopRequested)
                    {
                        _coms.WriteRequest("/stop", new byte[0]);
                        // Drains messages still in flight; the loop ends when the empty end
                        // message arrives.
                        while (ReadMessage(LoggerComs.ReplyTimeoutMs) != null)
                        {
                        }
                        reason = "Streaming stopped.";
                        break;
                    }
                    // When Fill returns false the loop goes back to the stop check, so a Stop is
                    // seen after at most one PollMs wait here.
                    if (!_coms.Fill(PollMs)) continue;
                    var envelope = ReadMessage(LoggerComs.ReplyTimeoutMs);
                    if (envelope == null)
                    {
                        reason = "The logger ended streaming.";
                        break;
                    }
                    data(envelope);
                }
            }
            catch (Exception e)
            {
                reason = "Streaming ended: " + e.Message;
            }
            // Runs on every exit path, including exceptions, so the channel is closed before the
            // end is reported.
            _coms.CommsChannel.Close();
            _threadRunning = false;
            // Read once into a local, so the null check and the call use the same delegate.
            var ended = _coms.ExternalNotifyEnded;
            if (ended != null) ended(reason);
        }

        /// <summary>The next message, or null for the empty message that ends the stream.</summary>
        private RDEnv ReadMessage(int timeoutMs)
        {
            var length = 0;
            for (var shift = 0; ; shift += 7)
            {
                var b = _coms.ReadByte(timeoutMs);
                // The length is base-128, low seven bits first, with the high bit set on every
                // byte but the last. For example, 0x96 0x01 gives 0x16 + (1 << 7) = 150.
                length |= (b & 0x7f) << shift;
                if ((b & 0x80) == 0) break;
            }
            // A zero length is the message that ends the stream.
            if (length == 0) return null;
            using (var ms = new MemoryStream(_coms.ReadBytes(length, timeoutMs)))
                return Serializer.Deserialize<RDEnv>(ms);
        }
    }
}

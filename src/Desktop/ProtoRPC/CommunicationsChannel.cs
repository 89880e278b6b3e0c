/*
 * Provides the two byte links that callers use through the abstract CommunicationsChannel: Connect
 * before an exchange, Write and Read during it, Disconnect after it and Close when done. The TCP
 * channel opens a new connection on each Connect and drops it on Disconnect. The serial channel
 * opens its port once at 115200 baud and keeps it open until Close. Read returns 0 when nothing
 * came within the timeout; otherwise it returns what is available, up to count.
 */
using System;
using System.IO;
using System.IO.Ports;
using System.Net.Sockets;
using System.Threading;

namespace dPanel.ProtoRPC
{
    /// <summary>
    /// A byte link to the logger that carries its HTTP: over the network one connection per
    /// exchange, over the serial line the port stays open between exchanges.
    /// </summary>
    public abstract class CommunicationsChannel
    {
        /// <summary>Makes the link ready for one exchange.</summary>
        public abstract void Connect();

        public abstract void Write(byte[] data);

        /// <summary>Reads what has arrived, waiting up to timeoutMs for something; 0 when nothing came.</summary>
        public abstract int Read(byte[] buffer, int offset, int count, int timeoutMs);

        /// <summary>Ends one exchange.</summary>
        public abstract void Disconnect();

        public abstract void Close();

        /// <summary>True where every exchange has its own connection, which the logger may close.</summary>
        public abstract bool ClosesAfterExchange { get; }

        /// <summary>
        /// Text naming the far end: "address:port" for TCP and a fixed "logger" for the serial
        /// line.
        /// </summary>
        public abstract string Host { get; }
    }

    public class TcpPortCommunicationsChannel : CommunicationsChannel
    {
        private readonly string _ipAddress;
        private readonly int _port;
        private TcpClient _client;
        private NetworkStream _stream;

        public TcpPortCommunicationsChannel(string ipAddress, int port)
        {
            _ipAddress = ipAddress;
            _port = port;
        }

        public override bool ClosesAfterExchange
        {
            get { return true; }
        }

        public override string Host
        {
            get { return _ipAddress + ":" + _port; }
        }

        public override void Connect()
        {
            // Closing any earlier connection first means that calling Connect twice does not leave
            // the old socket open.
            Disconnect();
            _client = new TcpClient();
            _client.Connect(_ipAddress, _port);
            _stream = _client.GetStream();
        }

        public override void Write(byte[] data)
        {
            _stream.Write(data, 0, data.Length);
        }

        public override int Read(byte[] buffer, int offset, int count, int timeoutMs)
        {
            // Poll takes microseconds, so a 200 ms timeout becomes 200000.
            if (!_client.Client.Poll(timeoutMs * 1000, SelectMode.SelectRead)) return 0;
            var n = _stream.Read(buffer, offset, count);
            // Poll also reports the socket readable when the peer has closed. The read then
            // returns 0 bytes, which is turned into an exception so callers don't mistake it for a
            // timeout.
            if (n == 0) throw new IOException("The logger closed the connection.");
            return n;
        }

        public override void Disconnect()
        {
            if (_client != null) _client.Close();
            _client = null;
            _stream = null;
        }

        public override void Close()
        {
            Disconnect();
        }
    }

    public class SerialPortCommunicationChannel : CommunicationsChannel
    {
        private SerialPort _port;

        public string PortName { get; set; }

        public override bool ClosesAfterExchange
        {
            get { return false; }
        }

        public override string Host
        {
            get { return "logger"; }
        }

        public override void Connect()
        {
            // An open port is reused, which keeps it open across exchanges.
            if (_port != null && _port.IsOpen) return;
            _port = new SerialPort(PortName, 115200);
            _port.Open();
            // Drops bytes left in the driver from before this open, so they aren't read as a
            // reply.
            _port.DiscardInBuffer();
        }

        public override void Write(byte[] data)
        {
            _port.Write(data, 0, data.Length);
        }

        public override int Read(byte[] buffer, int offset, int count, int timeoutMs)
        {
            // Checks every 5 ms, so the wait can run past timeoutMs by up to one step. A timeout
            // of 0 returns 0 at once when nothing is waiting.
            var waited = 0;
            while (_port.BytesToRead == 0)
            {
                if (waited >= timeoutMs) return 0;
                Thread.Sleep(5);
                waited += 5;
            }
            // Asking for no more than BytesToRead keeps the call from blocking on bytes that have
            // not arrived.
            return _port.Read(buffer, offset, Math.Min(count, _port.BytesToRead));
        }

        /// <summary>
        /// Empty because the port stays open between exchanges; only Close ends it.
        /// </summary>
        public override void Disconnect()
        {
        }

        public override void Close()
        {
            if (_port != null) _port.Close();
            _port = null;
        }
    }
}

// Stand-in for the data logger (a device), see Program.cs: real-time streaming.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using TxlProtoBuf.GeneratedProtoBufCode;

namespace LoggerStandIn
{
    /// <summary>
    /// Streaming: after the answer's head, RDEnv messages each with a base-128 length: SENDSTAT
    /// every second and SLAVESTREAM records every 50 ms, until the client sends a request (its
    /// /stop), which is answered with an empty message, or closes the connection.
    /// SLAVESTREAM records are 8 bytes: a 16-bit channel number at 6 (kind in bits 13-15: 0
    /// digital, 1 analogue, 5 EBI Track with unit, function and database id, 6 capture with its
    /// active flag in bit 12, 7 timestamp); a timestamp holds its milliseconds as a 32-bit high part
    /// at 0 and a 16-bit low part at 4; any other record its sample at 0 and at 4 the milliseconds
    /// since the last timestamp.
    /// </summary>
    public partial class LoggerDevice
    {
        private const int StreamTickMs = 50;

        public void Stream(Stream stream, TcpClient client)
        {
            var head = Encoding.ASCII.GetBytes("HTTP/1.1 200 OK\r\nContent-Type: application/x-rdenv-stream\r\n\r\n");
            stream.Write(head, 0, head.Length);
            ulong lastStatus = 0;
            bool[] digital = null;
            bool[] captures = null;
            while (true)
            {
                if (client.Available > 0)
                {
                    HttpLink.ReadRequest(stream);
                    stream.WriteByte(0);
                    stream.Flush();
                    return;
                }
                if (client.Client.Poll(0, SelectMode.SelectRead) && client.Available == 0)
                    throw new IOException("The client has gone.");

                var records = new List<byte>();
                lock (_lock)
                {
                    var t = Now;
                    records.AddRange(Record(0xE000, BitConverter.GetBytes((uint)(t >> 16)), (ushort)(t & 0xFFFF)));
                    var aip = Config.anaCfg.aip;
                    for (var i = 0; i < aip.Count && i < 10; i++)
                        if (aip[i].enable)
                            records.AddRange(Record((ushort)aip[i].id, BitConverter.GetBytes(Analogue(i, t))));
                    var dip = Config.dipCfg.dip;
                    if (digital == null || digital.Length != dip.Count) digital = new bool[dip.Count];
                    for (var i = 0; i < dip.Count; i++)
                    {
                        var state = Digital(i, t);
                        if (dip[i].enable && (state != digital[i] || lastStatus == 0))
                            records.AddRange(Record((ushort)i, BitConverter.GetBytes(state ? 1u : 0u)));
                        digital[i] = state;
                    }
                    var cap = Config.capCfg != null ? Config.capCfg.cap : new List<RDCapture>();
                    if (captures == null || captures.Length != cap.Count) captures = new bool[cap.Count];
                    for (var i = 0; i < cap.Count; i++)
                    {
                        var active = CaptureActive(cap[i], t);
                        if (active != captures[i] || lastStatus == 0)
                            records.AddRange(Record((ushort)(0xC000 | (active ? 0x1000 : 0) | i), BitConverter.GetBytes(0u)));
                        captures[i] = active;
                    }
                    if (t - lastStatus >= 1000)
                    {
                        for (var unit = 0; unit < 8; unit++)
                        {
                            if (!EbiTrackConnected(unit)) continue;
                            var channel = (ushort)(0xA000 | (unit << 10));
                            foreach (var id in EbiTrackValueIds)
                                records.AddRange(Record((ushort)(channel | id), BitConverter.GetBytes(EbiTrack(unit, id, t))));
                            records.AddRange(Record(channel, BitConverter.GetBytes(1u)));
                            records.AddRange(Record((ushort)(channel | 32), BitConverter.GetBytes(EbiTrackInternalError(t) ? 1u : 0u)));
                        }
                        WriteMessage(stream, new RDEnv { rpc = RDEnv.RDRPC.SENDSTAT, payload = ToBytes(Status()) });
                        lastStatus = t;
                    }
                }
                WriteMessage(stream, new RDEnv { rpc = RDEnv.RDRPC.SLAVESTREAM, payload = records.ToArray() });
                Thread.Sleep(StreamTickMs);
            }
        }

        private static byte[] Record(ushort channel, byte[] sample, ushort at4 = 0)
        {
            var record = new byte[8];
            sample.CopyTo(record, 0);
            BitConverter.GetBytes(at4).CopyTo(record, 4);
            BitConverter.GetBytes(channel).CopyTo(record, 6);
            return record;
        }

        private static void WriteMessage(Stream stream, RDEnv message)
        {
            var bytes = ToBytes(message);
            var length = new List<byte>();
            for (var n = (uint)bytes.Length; ; n >>= 7)
            {
                if (n < 0x80)
                {
                    length.Add((byte)n);
                    break;
                }
                length.Add((byte)(n & 0x7F | 0x80));
            }
            stream.Write(length.ToArray(), 0, length.Count);
            stream.Write(bytes, 0, bytes.Length);
            stream.Flush();
        }
    }
}

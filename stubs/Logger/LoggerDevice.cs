// Stand-in for the data logger (a device), see Program.cs: its state and its answers to the desktop program's calls.
using System;
using System.IO;
using System.Net.Sockets;
using System.Text;
using ProtoBuf;
using TxlProtoBuf.Configuration;
using TxlProtoBuf.GeneratedProtoBufCode;

namespace LoggerStandIn
{
    /// <summary>
    /// The logger's state (clock, config, event store) and its answers to the desktop program's
    /// calls: POST /rpc with one RDEnv answered by one RDEnv, POST /stream answered by RDEnv
    /// messages. Status, streaming and history are computed from the clock and the config
    /// (Signals); the commands change the state.
    /// </summary>
    public partial class LoggerDevice
    {
        private readonly object _lock = new object();
        private long _clockOffsetMs;

        public LoggerDevice()
        {
            Config = DefaultConfigurationCreator.CreateDefaultConfig();
            BootTime = Now;
            StoreStart = Now - 7 * 24 * 3600 * 1000ul;
        }

        /// <summary>The config that GETCFG answers and SETCFG replaces.</summary>
        public RDCfg Config { get; set; }

        /// <summary>The logger's clock, in JavaTime milliseconds.</summary>
        public ulong Now
        {
            get { return (ulong)((DateTime.UtcNow - new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc)).Ticks / TimeSpan.TicksPerMillisecond + _clockOffsetMs); }
        }

        public ulong BootTime { get; set; }

        /// <summary>The oldest time the event store holds.</summary>
        public ulong StoreStart { get; set; }

        public void Rpc(HttpRequest request, Stream stream)
        {
            RDEnv answer;
            try
            {
                RDEnv call;
                using (var ms = new MemoryStream(request.Body))
                    call = Serializer.Deserialize<RDEnv>(ms);
                lock (_lock)
                    answer = Answer(call);
            }
            catch (Exception e)
            {
                answer = new RDEnv { rpc = RDEnv.RDRPC.ERROR, payload = Encoding.UTF8.GetBytes(e.Message) };
            }
            HttpLink.WriteResponse(stream, 200, "OK", "application/octet-stream", ToBytes(answer));
        }

        private RDEnv Answer(RDEnv call)
        {
            switch (call.rpc)
            {
                case RDEnv.RDRPC.GETSTAT:
                    return Reply(Status());
                case RDEnv.RDRPC.GETCFG:
                    return Reply(Config);
                case RDEnv.RDRPC.SETCFG:
                    Config = Read<RDCfg>(call);
                    return Reply(null);
                default:
                    return Command(call);
            }
        }

        internal static RDEnv Reply(object message)
        {
            return new RDEnv { rpc = RDEnv.RDRPC.OK, payload = message == null ? null : ToBytes(message) };
        }

        internal static T Read<T>(RDEnv call)
        {
            using (var ms = new MemoryStream(call.payload ?? new byte[0]))
                return Serializer.Deserialize<T>(ms);
        }

        internal static byte[] ToBytes(object message)
        {
            using (var ms = new MemoryStream())
            {
                Serializer.NonGeneric.Serialize(ms, message);
                return ms.ToArray();
            }
        }
    }
}

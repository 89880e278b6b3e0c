// Stand-in for the data logger (a device), see Program.cs: the calls that change its state.
using System;
using System.Text.RegularExpressions;
using TxlProtoBuf.Configuration;
using TxlProtoBuf.GeneratedProtoBufCode;

namespace LoggerStandIn
{
    public partial class LoggerDevice
    {
        // Set by a call that drops the link (reboot, restart comms), for the connection whose
        // thread made it; HttpLink takes it after the answer.
        [ThreadStatic]
        private static bool _linkDropped;

        /// <summary>True once after a call on this thread's connection dropped the link.</summary>
        public static bool TakeLinkDropped()
        {
            var dropped = _linkDropped;
            _linkDropped = false;
            return dropped;
        }

        /// <summary>The calls that change the logger's state; the rest are historic queries.</summary>
        private RDEnv Command(RDEnv call)
        {
            switch (call.rpc)
            {
                case RDEnv.RDRPC.SETTIME:
                    _clockOffsetMs += (long)Read<RDTime>(call).tim - (long)Now;
                    break;
                case RDEnv.RDRPC.NTPSYNC:
                    NtpSyncTime = Now;
                    break;
                case RDEnv.RDRPC.ERASESD:
                    StoreStart = Now;
                    break;
                case RDEnv.RDRPC.REBOOT:
                    BootTime = Now;
                    _linkDropped = true;
                    break;
                case RDEnv.RDRPC.RESTARTCOMS:
                    _linkDropped = true;
                    break;
                case RDEnv.RDRPC.REVERTCFG:
                    Config = DefaultConfigurationCreator.CreateDefaultConfig();
                    break;
                case RDEnv.RDRPC.CLEARQUEUE:
                    QueueClearedTime = Now;
                    break;
                case RDEnv.RDRPC.FWUPGRADE:
                    var version = Read<RDFirmware>(call).version ?? "";
                    var match = Regex.Match(version, @"^(\d+)-(\d+)$");
                    if (!match.Success)
                        throw new ArgumentException("Invalid firmware version \"" + version + "\" (expected <master>-<slave>).");
                    FirmwareMaster = uint.Parse(match.Groups[1].Value);
                    FirmwareSlave = uint.Parse(match.Groups[2].Value);
                    break;
                default:
                    return History(call);
            }
            return Reply(null);
        }
    }
}

// Stand-in for the data logger (a device), see Program.cs: its status.
using System;
using System.Linq;
using TxlProtoBuf.GeneratedProtoBufCode;

namespace LoggerStandIn
{
    public partial class LoggerDevice
    {
        public uint FirmwareMaster = 216;
        public uint FirmwareSlave = 105;
        public ulong NtpSyncTime;
        public ulong QueueClearedTime;

        /// <summary>The status at the clock's time.</summary>
        public RDStat Status()
        {
            var t = Now;
            var stat = new RDStat
            {
                tim = t,
                intTemp = 35 + 2 * (float)Math.Sin(t / 600000.0),
                vcc15 = 15 + 0.1f * (float)Math.Sin(t / 60000.0),
                fwVerMaster = FirmwareMaster,
                fwVerSlave = FirmwareSlave,
                sdStat = new RDSdStat(),
                mstStartTim = BootTime,
                slvStartTim = BootTime + 1500,
                slvState = 1,
                cliStat = new RDCliStat { state = 2, timeout = 30 },
                cliLastConnTim = BootTime + 60000,
                // Every digital change since the queue was last emptied waits to be pushed.
                pushEvts = (uint)Enumerable.Range(0, Config.dipCfg.dip.Count).Sum(i => (long)((t - Math.Max(QueueClearedTime, BootTime)) / DigitalHalfPeriodMs(i))),
                srvStat = new RDSrvStat { state = 0, ip = "-" },
                ftpStat = new RDFtpStat { dlTim = BootTime, timeout = 60, upgTim = BootTime },
                ntpState = NtpSyncTime != 0 ? 1u : 0u,
                ntpTim = NtpSyncTime,
                modemState = 2,
                gsmStat = new RDGsmStat { reg = 1, oper = "Stand-in network", signal = 20 },
                modemTim = BootTime + 5000,
                gprsStat = new RDGprsStat { ip = "-", dns = "-" }
            };
            for (var i = 0; i < Config.anaCfg.aip.Count; i++)
                if (Config.anaCfg.aip[i].enable)
                    stat.anaVal.Add(new RDAnaVal { chNo = Config.anaCfg.aip[i].id, val = Analogue(i, t) });
            for (var i = 0; i < Config.dipCfg.dip.Count; i++)
                if (Config.dipCfg.dip[i].enable)
                    stat.digVal.Add(new RDDigVal { chNo = (uint)i, val = Digital(i, t) ? 1u : 0u });
            for (var i = 0; Config.capCfg != null && i < Config.capCfg.cap.Count; i++)
                if (CaptureActive(Config.capCfg.cap[i], t))
                    stat.capstate |= 1u << i;
            for (var unit = 0; Config.ebiCfg != null && unit < Config.ebiCfg.ebt.Count; unit++)
            {
                var state = new RDEbiState { state = EbiTrackConnected(unit) ? 1u : 0u };
                foreach (var id in EbiTrackValueIds)
                    state.val.Add(new RDEbiVal { val = EbiTrack(unit, id, t) });
                stat.ebistate.Add(state);
            }
            return stat;
        }
    }
}

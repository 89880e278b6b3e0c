using TxlProtoBuf.GeneratedProtoBufCode;

namespace TxlProtoBuf.Configuration
{
    /// <summary>
    /// The factory configuration of an SA380 logger: 8 analogue inputs, 16 digital inputs, two
    /// sets of points captured in both directions and 8 EBI Track units. The first capture of a
    /// set of points names the second as its pair; the second, like an unpaired capture, has
    /// pair 255 (none).
    /// </summary>
    public static class DefaultConfigurationCreator
    {
        private const uint FirstAnalogueChannel = 8192;

        public static RDCfg CreateDefaultConfig()
        {
            var cfg = new RDCfg
            {
                anaCfg = new RDAnaCfg(),
                dipCfg = new RDDipCfg(),
                capCfg = new RDCapCfg(),
                ebiCfg = new RDEbiCfg(),
                unitCfg = new RDUnitCfg { siteName = "New Site", serNo = 0 },
                comsCfg = new RDComsCfg { devId = 1, srvAddr = "0.0.0.0", srvPort = 5000, ntpSrv = "pool.ntp.org" },
                smpCfg = new RDSmpCfg { smpPeriod = 4, avgGroup = 5, smpmethod = RDSmpCfg.RDSmpMethod.AVERAGE }
            };

            // Every input is a 4-20 mA loop scaled to 0..100; the first two carry points motor
            // currents and the next two supply voltages.
            var units = new[] { "A", "A", "V", "V", "mA", "mA", "mA", "mA" };
            for (var i = 0; i < units.Length; i++)
            {
                cfg.anaCfg.aip.Add(new RDAnaIp
                {
                    id = FirstAnalogueChannel + (uint)i,
                    name = "Analogue " + (i + 1),
                    enable = true,
                    anaScale = new RDAnaScale { scaleType = 0, ma4 = 0, ma20 = 100, units = units[i] },
                    thresh = 5
                });
            }

            for (var i = 0; i < 16; i++)
            {
                cfg.dipCfg.dip.Add(new RDDigIp
                {
                    id = (uint)i,
                    name = "Digital " + (i + 1),
                    enable = true,
                    invert = false,
                    debounce = 20
                });
            }

            // Points n moves normal to reverse while digital input 2n-2 is set and reverse to
            // normal while input 2n-1 is set; both directions log the same motor current.
            for (var points = 0; points < 2; points++)
            {
                var nr = (uint)(points * 2);
                var rn = nr + 1;
                cfg.capCfg.cap.Add(CreatePointsCapture(nr, rn, 0, "Points " + (points + 1) + " NR", FirstAnalogueChannel + (uint)points, nr));
                cfg.capCfg.cap.Add(CreatePointsCapture(rn, 255, 1, "Points " + (points + 1) + " RN", FirstAnalogueChannel + (uint)points, rn));
            }

            for (var i = 0; i < 8; i++)
            {
                cfg.ebiCfg.ebt.Add(new RDEbiTrack { unitName = "EBI Track " + (i + 1), keyNo = 101 + (uint)i, logInterval = 60 });
            }
            cfg.ebiCfg.aoc.Add(new RDEbiAoc { dbId = 1, name = "Internal Temperature", thresh = 0.5f });
            cfg.ebiCfg.aoc.Add(new RDEbiAoc { dbId = 2, name = "PSU Voltage", thresh = 0.5f });
            cfg.ebiCfg.aoc.Add(new RDEbiAoc { dbId = 31, name = "Ave. Side-Band Current", thresh = 0.5f });
            cfg.ebiCfg.aoc.Add(new RDEbiAoc { dbId = 27, name = "Relay Voltage", thresh = 0.5f });
            cfg.ebiCfg.aoc.Add(new RDEbiAoc { dbId = 28, name = "Relay Current", thresh = 0.5f });
            cfg.ebiCfg.aoc.Add(new RDEbiAoc { dbId = 29, name = "Upper Side-Band Current", thresh = 0.5f });
            cfg.ebiCfg.aoc.Add(new RDEbiAoc { dbId = 30, name = "Lower Side-Band Current", thresh = 0.5f });

            return cfg;
        }

        /// <summary>
        /// A capture that starts when the digital input rises to 1 and ends when it falls back to 0.
        /// </summary>
        private static RDCapture CreatePointsCapture(uint id, uint pair, uint dir, string name, uint loggedChannel, uint triggerChannel)
        {
            return new RDCapture
            {
                id = id,
                offset = 500,
                push = false,
                enable = true,
                pair = pair,
                start = new RDTrigger { type = 0, chan = triggerChannel, push = false, level = 1 },
                end = new RDTrigger { type = 1, chan = triggerChannel, push = false, level = 0 },
                chan = loggedChannel,
                dir = dir,
                floor = 0.5f,
                name = name
            };
        }
    }
}

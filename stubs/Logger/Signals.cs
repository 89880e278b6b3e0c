// Stand-in for the data logger (a device), see Program.cs: what its inputs read at a time.
using System;
using TxlProtoBuf.GeneratedProtoBufCode;

namespace LoggerStandIn
{
    /// <summary>
    /// What the logger's inputs read at a time t (JavaTime ms): slow sine waves for the analogue
    /// inputs and the EBI Track values, square waves for the digital inputs. Status, streaming and
    /// the event store all read them, so each answer follows the clock and the config.
    /// </summary>
    public partial class LoggerDevice
    {
        /// <summary>The EBI Track values that the status and the stream carry, by database id, in status order.</summary>
        public static readonly uint[] EbiTrackValueIds = { 1, 2, 31, 27, 28, 29, 30 };

        public float Analogue(int index, ulong t)
        {
            var scale = Config.anaCfg.aip[index].anaScale;
            var periodMs = (60 + 15 * index) * 1000.0;
            return scale.ma4 + (scale.ma20 - scale.ma4) * (float)(0.5 + 0.4 * Math.Sin(2 * Math.PI * (t % (ulong)periodMs) / periodMs));
        }

        /// <summary>How long digital input index stays in one state.</summary>
        public static ulong DigitalHalfPeriodMs(int index)
        {
            return (ulong)(20 + 7 * index) * 1000;
        }

        public bool Digital(int index, ulong t)
        {
            return (t / DigitalHalfPeriodMs(index)) % 2 == 1;
        }

        /// <summary>A capture is active while its start input is in the state that its start trigger sets.</summary>
        public bool CaptureActive(RDCapture capture, ulong t)
        {
            return capture.enable && Digital((int)capture.start.chan, t) == (capture.start.type == 0);
        }

        public static float EbiTrack(int unit, uint databaseId, ulong t)
        {
            var wave = (float)Math.Sin(2 * Math.PI * ((t + (ulong)unit * 7000) % 120000) / 120000.0);
            switch (databaseId)
            {
                case 1:
                    return 25 + 3 * wave;
                case 2:
                    return 24 + 0.5f * wave;
                case 31:
                    return 10 + 2 * wave;
                case 27:
                    return 12 + wave;
                case 28:
                    return 50 + 5 * wave;
                case 29:
                    return 8 + wave;
                case 30:
                    return 7.5f + wave;
                default:
                    return 0;
            }
        }

        /// <summary>An EBI Track unit's internal error flag: raised for a minute every half hour, as History logs it.</summary>
        public static bool EbiTrackInternalError(ulong t)
        {
            return t % (EbiTrackInternalErrorEveryMs) < EbiTrackInternalErrorForMs;
        }

        /// <summary>An EBI Track unit is connected when it is fitted (its key number is not 0).</summary>
        public bool EbiTrackConnected(int unit)
        {
            return Config.ebiCfg != null && unit < Config.ebiCfg.ebt.Count && Config.ebiCfg.ebt[unit].keyNo != 0;
        }
    }
}

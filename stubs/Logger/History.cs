// Stand-in for the data logger (a device), see Program.cs: the event store that historic queries read.
using System;
using System.Collections.Generic;
using System.Linq;
using TxlProtoBuf.GeneratedProtoBufCode;

namespace LoggerStandIn
{
    /// <summary>
    /// The event store: what the inputs (Signals) and the config have logged since StoreStart up to
    /// the clock's time. A query's range is clipped to that span and its events are worked out from
    /// the same functions that drive the status and the stream; times are JavaTime milliseconds and a
    /// range is [start, end).
    /// </summary>
    public partial class LoggerDevice
    {
        private const ulong Second = 1000;
        private const ulong Hour = 3600 * Second;
        private const ulong Day = 24 * Hour;
        private const uint FirstAnalogueChannel = 8192;
        private const uint EbiTrackInternalErrorId = 32;
        private const ulong EbiTrackInternalErrorEveryMs = Hour / 2;
        private const ulong EbiTrackInternalErrorForMs = 60 * Second;
        private static readonly uint[] EbiTrackErrorCodes = { 101, 204, 312, 415 };

        /// <summary>The historic queries, answered from the event store.</summary>
        private RDEnv History(RDEnv call)
        {
            if (call.rpc < RDEnv.RDRPC.HISTANA || call.rpc > RDEnv.RDRPC.HISTEBIPAIR)
                throw new NotSupportedException("Unknown call " + call.rpc);
            var query = Read<RDQuery>(call);
            switch (call.rpc)
            {
                case RDEnv.RDRPC.HISTANA:
                    return Reply(AnalogueEvents(query.chan, query.start, query.end));
                case RDEnv.RDRPC.HISTANASECS:
                    return Reply(AnalogueEvents(query.chan, query.start * Second, query.end * Second));
                case RDEnv.RDRPC.HISTDIG:
                    return Reply(DigitalEvents(query.start, query.end));
                case RDEnv.RDRPC.HISTSYSLOG:
                    return Reply(Syslogs(query.start, query.end));
                case RDEnv.RDRPC.HISTCAP:
                    return Reply(CaptureEvents(query.start, query.end, query.summary));
                case RDEnv.RDRPC.GETCAP:
                    return Reply(OneCapture(query.tick));
                case RDEnv.RDRPC.HISTEBIANA:
                    return Reply(EbiTrackAnalogueEvents(query.chan, query.start, query.end));
                case RDEnv.RDRPC.HISTEBIPAIR:
                    return Reply(EbiTrackPairedEvents(query.chan, query.start, query.end));
                case RDEnv.RDRPC.HISTEBIDIG:
                    return Reply(EbiTrackDigitalEvents(query.chan, query.start, query.end));
                case RDEnv.RDRPC.HISTEBIUNIT:
                    return Reply(EbiTrackUnitEvents(query.chan, query.start, query.end));
                case RDEnv.RDRPC.HISTEBIERR:
                    return Reply(EbiTrackErrorEvents(query.chan, query.start, query.end));
                default:
                    throw new NotSupportedException("Unknown call " + call.rpc);
            }
        }

        /// <summary>The times in [start, end), clipped to the store, that are multiples of step.</summary>
        private IEnumerable<ulong> Times(ulong start, ulong end, ulong step)
        {
            var from = Math.Max(start, StoreStart);
            var to = Math.Min(end, Now);
            for (var t = (from + step - 1) / step * step; t < to; t += step)
                yield return t;
        }

        private bool Stored(ulong t, ulong start, ulong end)
        {
            return t >= Math.Max(start, StoreStart) && t < Math.Min(end, Now);
        }

        /// <summary>
        /// One input sampled each second, logged when it has moved more than thresh % of its span
        /// since the last logged value; the range's first sample is always logged.
        /// </summary>
        private RDAnaEvts AnalogueEvents(uint channel, ulong start, ulong end)
        {
            var index = (int)(channel - FirstAnalogueChannel);
            if (channel < FirstAnalogueChannel || index >= Config.anaCfg.aip.Count)
                throw new ArgumentException("Unknown analogue channel " + channel);
            var events = new RDAnaEvts();
            var aip = Config.anaCfg.aip[index];
            if (!aip.enable) return events;
            var step = Math.Abs(aip.anaScale.ma20 - aip.anaScale.ma4) * aip.thresh / 100;
            float? last = null;
            foreach (var t in Times(start, end, Second))
            {
                var value = Analogue(index, t);
                if (last.HasValue && Math.Abs(value - last.Value) <= step) continue;
                events.evts.Add(new RDAnaEvt { tim = t, chNo = channel, val = value });
                last = value;
            }
            return events;
        }

        /// <summary>Every change of every enabled input: input i changes at the multiples of its half period.</summary>
        private RDDigEvts DigitalEvents(ulong start, ulong end)
        {
            var events = new List<RDDigEvt>();
            for (var i = 0; i < Config.dipCfg.dip.Count; i++)
            {
                if (!Config.dipCfg.dip[i].enable) continue;
                foreach (var t in Times(start, end, DigitalHalfPeriodMs(i)))
                    events.Add(new RDDigEvt { tim = t, chNo = (uint)i, upDn = Digital(i, t) ? 1u : 0u });
            }
            var answer = new RDDigEvts();
            answer.evts.AddRange(events.OrderBy(e => e.tim).ThenBy(e => e.chNo));
            return answer;
        }

        /// <summary>An hourly status line, the boot, and the lines other calls have added.</summary>
        private RDSyslogs Syslogs(ulong start, ulong end)
        {
            var lines = Times(start, end, Hour).Select(t => new RDSyslog
            {
                tim = t,
                level = 6,
                msg = string.Format("Hourly status: internal temperature {0:F1} C, Vcc15 {1:F2} V",
                    35 + 2 * Math.Sin(t / 600000.0), 15 + 0.1 * Math.Sin(t / 60000.0))
            }).ToList();
            lines.Add(new RDSyslog { tim = BootTime, level = 5, msg = string.Format("Logger started, firmware {0}-{1}", FirmwareMaster, FirmwareSlave) });
            var answer = new RDSyslogs();
            answer.logs.AddRange(lines.Where(l => Stored(l.tim, start, end)).OrderBy(l => l.tim));
            return answer;
        }

        /// <summary>
        /// Each start edge of an enabled capture's start input gives a capture that ends at the next
        /// opposite edge, once it is complete (its end trigger and offset have passed).
        /// </summary>
        private RDCapEvts CaptureEvents(ulong start, ulong end, bool summary)
        {
            var events = new List<RDCapEvt>();
            for (var c = 0; Config.capCfg != null && c < Config.capCfg.cap.Count; c++)
            {
                var capture = Config.capCfg.cap[c];
                if (!capture.enable) continue;
                foreach (var t in Times(start, end, DigitalHalfPeriodMs((int)capture.start.chan)))
                {
                    var e = CaptureAt(c, t, !summary);
                    if (e != null) events.Add(e);
                }
            }
            var answer = new RDCapEvts();
            answer.evts.AddRange(events.OrderBy(e => e.tim).ThenBy(e => e.id));
            return answer;
        }

        private RDCapEvt OneCapture(ulong tick)
        {
            for (var c = 0; Config.capCfg != null && c < Config.capCfg.cap.Count; c++)
            {
                if (!Config.capCfg.cap[c].enable || !Stored(tick, tick, tick + 1)) continue;
                var e = CaptureAt(c, tick, true);
                if (e != null) return e;
            }
            throw new ArgumentException("No capture is stored for tick " + tick);
        }

        /// <summary>
        /// The capture c triggered at t, or null when t is not its start edge or it is not complete.
        /// Every fifth event of a capture is invalid (direction 2).
        /// </summary>
        private RDCapEvt CaptureAt(int c, ulong t, bool withSamples)
        {
            var capture = Config.capCfg.cap[c];
            var input = (int)capture.start.chan;
            var halfPeriod = DigitalHalfPeriodMs(input);
            if (t == 0 || t % halfPeriod != 0 || !CaptureActive(capture, t) || CaptureActive(capture, t - 1))
                return null;
            var endTrigger = t + halfPeriod;
            if (endTrigger + capture.offset > Now) return null;
            var e = new RDCapEvt
            {
                id = (uint)c,
                tim = t,
                etrigtim = endTrigger,
                starttim = t - capture.offset,
                dir = t / (2 * halfPeriod) % 5 == 4 ? 2 : capture.dir
            };
            var analogue = (int)(capture.chan - FirstAnalogueChannel);
            if (withSamples && capture.chan >= FirstAnalogueChannel && analogue < Config.anaCfg.aip.Count)
            {
                for (var s = e.starttim; s < endTrigger + capture.offset; s += 10)
                    e.val.Add(Analogue(analogue, s));
            }
            return e;
        }

        /// <summary>The unit of an EBI Track channel (bits 10-12), or -1 when that unit is not fitted.</summary>
        private int FittedUnit(uint channel)
        {
            if (channel >> 13 != 5)
                throw new ArgumentException("Not an EBI Track channel: " + channel);
            var unit = (int)((channel >> 10) & 7);
            return EbiTrackConnected(unit) ? unit : -1;
        }

        /// <summary>
        /// When a unit logs these values: it reads them each second and logs them when one has moved
        /// more than its acquire-on-change threshold, or its log interval has passed, since the last
        /// log; the range's first reading is always logged.
        /// </summary>
        private IEnumerable<ulong> EbiTrackLogTimes(int unit, uint[] ids, ulong start, ulong end)
        {
            var interval = Config.ebiCfg.ebt[unit].logInterval;
            var intervalMs = (interval == 0 ? 60 : interval) * Second;
            var thresholds = ids.Select(id => Config.ebiCfg.aoc.Where(a => a.dbId == id).Select(a => a.thresh).DefaultIfEmpty(float.MaxValue).First()).ToArray();
            float[] last = null;
            ulong lastTime = 0;
            foreach (var t in Times(start, end, Second))
            {
                var values = ids.Select(id => EbiTrack(unit, id, t)).ToArray();
                if (last != null && t - lastTime < intervalMs && !values.Where((v, i) => Math.Abs(v - last[i]) > thresholds[i]).Any())
                    continue;
                last = values;
                lastTime = t;
                yield return t;
            }
        }

        /// <summary>Temperature (1), Vpsu (2) or side-band current (31).</summary>
        private RDAnaEvts EbiTrackAnalogueEvents(uint channel, ulong start, ulong end)
        {
            var id = channel & 0xFF;
            if (id != 1 && id != 2 && id != 31)
                throw new ArgumentException("Not an EBI Track analogue value: " + id);
            var events = new RDAnaEvts();
            var unit = FittedUnit(channel);
            if (unit < 0) return events;
            foreach (var t in EbiTrackLogTimes(unit, new[] { id }, start, end))
                events.evts.Add(new RDAnaEvt { tim = t, chNo = channel, val = EbiTrack(unit, id, t) });
            return events;
        }

        /// <summary>Relay voltage and current (27, 28) or upper and lower side-band current (29, 30).</summary>
        private RDAnaPrEvts EbiTrackPairedEvents(uint channel, ulong start, ulong end)
        {
            var id = channel & 0xFF;
            if (id != 27 && id != 29)
                throw new ArgumentException("Not an EBI Track pair of values: " + id);
            var events = new RDAnaPrEvts();
            var unit = FittedUnit(channel);
            if (unit < 0) return events;
            foreach (var t in EbiTrackLogTimes(unit, new[] { id, id + 1 }, start, end))
                events.evts.Add(new RDAnaPrEvt { tim = t, val1 = EbiTrack(unit, id, t), val2 = EbiTrack(unit, id + 1, t) });
            return events;
        }

        /// <summary>The unit's connection (at boot) and its internal error flag (database id 32) rising and falling.</summary>
        private RDDigEvts EbiTrackDigitalEvents(uint channel, ulong start, ulong end)
        {
            var events = new RDDigEvts();
            var unit = FittedUnit(channel);
            if (unit < 0) return events;
            var connection = channel & ~0xFFu;
            var error = connection | EbiTrackInternalErrorId;
            var changes = new List<RDDigEvt>();
            if (Stored(BootTime, start, end))
                changes.Add(new RDDigEvt { tim = BootTime, chNo = connection, upDn = 1 });
            var from = start < EbiTrackInternalErrorForMs ? 0 : start - EbiTrackInternalErrorForMs;
            foreach (var t in Times(from, end, EbiTrackInternalErrorEveryMs))
            {
                changes.Add(new RDDigEvt { tim = t, chNo = error, upDn = 1 });
                changes.Add(new RDDigEvt { tim = t + EbiTrackInternalErrorForMs, chNo = error, upDn = 0 });
            }
            events.evts.AddRange(changes.Where(e => Stored(e.tim, start, end)).OrderBy(e => e.tim));
            return events;
        }

        /// <summary>The unit's parameters, read at boot and once a day.</summary>
        private RDEbiUnitEvts EbiTrackUnitEvents(uint channel, ulong start, ulong end)
        {
            var events = new RDEbiUnitEvts();
            var unit = FittedUnit(channel);
            if (unit < 0) return events;
            var times = Times(start, end, Day).ToList();
            if (Stored(BootTime, start, end)) times.Add(BootTime);
            var keyNo = Config.ebiCfg.ebt[unit].keyNo;
            foreach (var t in times.OrderBy(t => t))
                events.evts.Add(new RDEbiUnitEvt { tim = t, keyNo = keyNo, serNo = 40000 + keyNo, fwVer = 312, freq = 1700 + 100 * (uint)unit });
            return events;
        }

        /// <summary>An error code every two hours, logged 30 s after it occurred in the unit.</summary>
        private RDEbiErEvts EbiTrackErrorEvents(uint channel, ulong start, ulong end)
        {
            if ((channel & 0x3FF) != 0x214)
                throw new ArgumentException("Not an EBI Track error log channel: " + channel);
            var events = new RDEbiErEvts();
            var unit = FittedUnit(channel);
            if (unit < 0) return events;
            foreach (var t in Times(start, end, 2 * Hour))
            {
                var code = EbiTrackErrorCodes[(t / (2 * Hour) + (ulong)unit) % (ulong)EbiTrackErrorCodes.Length];
                events.evts.Add(new RDEbiErEvt { tim = t, code = code, occTim = t - 30 * Second });
            }
            return events;
        }
    }
}

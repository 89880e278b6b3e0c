using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms.DataVisualization.Charting;
using TxlProtoBuf.GeneratedProtoBufCode;
using TxlProtoBuf.Utilities;

namespace dPanel.ViewModel.QueryResults
{
    /// <summary>
    /// Recorded captures. Every capture seen (in a list, without samples, or fetched whole) is kept
    /// by its tick, so that a row of the list can be drawn without asking the logger again.
    /// </summary>
    public class CapturesEventsPresenter : IEventsPresenter<CapturesEventPresenter>
    {
        private static readonly object StoreLock = new object();
        private static readonly Dictionary<ulong, RDCapEvt> Store = new Dictionary<ulong, RDCapEvt>();
        // What the last list showed, which the filters choose from again.
        private static IList<CapturesEventPresenter> _listed = new List<CapturesEventPresenter>();

        public CapturesEventsPresenter(RDCapEvts events)
        {
            foreach (var e in events.evts)
                Remember(e, false);
            Events = events.evts.Select(e => new CapturesEventPresenter(e)).ToList();
        }

        public CapturesEventsPresenter(RDCapEvt capture)
        {
            Events = new List<CapturesEventPresenter> { new CapturesEventPresenter(capture) };
        }

        public IEnumerable<CapturesEventPresenter> Events { get; private set; }

        /// <summary>
        /// The events of the capture and of its pair that the direction boxes let through: time,
        /// tick, capture name, direction and the time between the triggers. Events null lists
        /// again what was last listed; cfg null gives the empty table.
        /// </summary>
        public static DataTable CreateDataTable(IList<CapturesEventPresenter> events, RDCfg cfg, uint capture, bool showNR, bool showInvalid, bool showRN)
        {
            var table = new DataTable("Captures");
            table.Columns.Add("Time", typeof(DateTime));
            table.Columns.Add("Tick", typeof(ulong));
            table.Columns.Add("Capture", typeof(string));
            table.Columns.Add("Direction", typeof(string));
            table.Columns.Add("Length (ms)", typeof(ulong));
            if (cfg == null || cfg.capCfg == null || capture >= cfg.capCfg.cap.Count)
            {
                _listed = new List<CapturesEventPresenter>();
                return table;
            }
            if (events != null)
                _listed = events;
            var pair = cfg.capCfg.cap[(int)capture].pair;
            foreach (var e in _listed.OrderBy(e => e.Tick))
            {
                if (e.Id != capture && (e.Id != pair || pair >= cfg.capCfg.cap.Count)) continue;
                var shown = e.Direction == 0 ? showNR : e.Direction == 1 ? showRN : showInvalid;
                if (!shown) continue;
                table.Rows.Add(e.Time, e.Tick, cfg.capCfg.cap[(int)e.Id].name, CaptureDirectionString(e.Direction), e.TriggerLength);
            }
            return table;
        }

        /// <summary>Marks on the analogue chart, between its first and last points, the stored captures that log the channel.</summary>
        public static void AddCapturesToAnalogueChart(RDCfg cfg, int channel, Chart chart)
        {
            var stripLines = chart.ChartAreas[0].AxisX.StripLines;
            stripLines.Clear();
            var points = chart.Series[0].Points;
            if (cfg == null || cfg.capCfg == null || points.Count == 0) return;
            var first = points[0].XValue;
            var last = points[points.Count - 1].XValue;
            List<RDCapEvt> captures;
            lock (StoreLock)
                captures = Store.Values.ToList();
            foreach (var e in captures.OrderBy(e => e.tim))
            {
                if (e.id >= cfg.capCfg.cap.Count || cfg.capCfg.cap[(int)e.id].chan != channel) continue;
                var start = JavaTime.DateTimeFrom(e.tim).ToOADate();
                var end = JavaTime.DateTimeFrom(e.etrigtim).ToOADate();
                if (end < first || start > last) continue;
                stripLines.Add(new StripLine
                {
                    IntervalType = DateTimeIntervalType.NotSet,
                    IntervalOffset = start,
                    StripWidth = end - start,
                    BackColor = Color.FromArgb(64, e.dir == 0 ? Color.Blue : e.dir == 1 ? Color.Green : Color.Red)
                });
            }
        }

        /// <summary>The direction of a capture event: 0 NR (normal to reverse), 1 RN, else invalid.</summary>
        public static string CaptureDirectionString(uint dir)
        {
            switch (dir)
            {
                case 0:
                    return "NR";
                case 1:
                    return "RN";
                default:
                    return "Invalid";
            }
        }

        /// <summary>The direction of a configured capture, with its pair's when it has one.</summary>
        public static string CaptureDirectionString(RDCapCfg capCfg, RDCapture capture)
        {
            var direction = CaptureDirectionString(capture.dir);
            if (capture.pair < capCfg.cap.Count)
                direction += "/" + CaptureDirectionString(capCfg.cap[(int)capture.pair].dir);
            return direction;
        }

        /// <summary>The stored capture with this tick (with its samples once fetched whole), or null.</summary>
        public static RDCapEvt GetCapEvt(ulong tick)
        {
            lock (StoreLock)
            {
                RDCapEvt capture;
                return Store.TryGetValue(tick, out capture) ? capture : null;
            }
        }

        public static void FullCaptureRetrieved(RDCapEvt capture)
        {
            Remember(capture, true);
        }

        /// <summary>A summary does not replace a capture already held with its samples.</summary>
        private static void Remember(RDCapEvt capture, bool full)
        {
            lock (StoreLock)
            {
                RDCapEvt held;
                if (!full && Store.TryGetValue(capture.tim, out held) && held.val.Count > 0) return;
                Store[capture.tim] = capture;
            }
        }
    }

    public class CapturesEventPresenter
    {
        private const ulong SampleIntervalMs = 10;

        public CapturesEventPresenter(RDCapEvt capture)
        {
            Id = capture.id;
            Tick = capture.tim;
            Time = JavaTime.DateTimeFrom(capture.tim);
            Direction = capture.dir;
            TriggerLength = capture.etrigtim > capture.tim ? capture.etrigtim - capture.tim : 0;
        }

        /// <summary>The index of the capture in the config.</summary>
        public uint Id { get; private set; }

        /// <summary>The trigger time in JavaTime milliseconds: the capture's key.</summary>
        public ulong Tick { get; private set; }

        public DateTime Time { get; private set; }

        public uint Direction { get; private set; }

        /// <summary>Milliseconds from the start trigger to the end trigger.</summary>
        public ulong TriggerLength { get; private set; }

        /// <summary>The capture's samples: time and value.</summary>
        public static DataTable CreateDataTable(RDCapEvt capture)
        {
            var table = new DataTable("CaptureSamples");
            // The samples are 10 ms apart, so the time is shown to the millisecond.
            table.Columns.Add("Time", typeof(string));
            table.Columns.Add("Value", typeof(float));
            for (var i = 0; i < capture.val.Count; i++)
                table.Rows.Add(JavaTime.DateTimeFrom(SampleTime(capture, i)).ToString("HH:mm:ss.fff"), capture.val[i]);
            return table;
        }

        /// <summary>One point per sample: X the sample's JavaTime milliseconds, Y its value, with a tooltip.</summary>
        public static void CreateChartPoints(RDCapEvt capture, DataPointCollection points, string units)
        {
            points.Clear();
            for (var i = 0; i < capture.val.Count; i++)
            {
                var time = SampleTime(capture, i);
                var point = new DataPoint(time, capture.val[i])
                {
                    ToolTip = string.Format("{0:HH:mm:ss.fff}: {1:F3} {2}", JavaTime.DateTimeFrom(time), capture.val[i], units)
                };
                points.Add(point);
            }
        }

        private static ulong SampleTime(RDCapEvt capture, int index)
        {
            return capture.starttim + (ulong)index * SampleIntervalMs;
        }
    }
}

using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms.DataVisualization.Charting;
using TxlProtoBuf.GeneratedProtoBufCode;
using TxlProtoBuf.Utilities;

namespace dPanel.ViewModel.QueryResults
{
    /// <summary>Analogue events: of a logger input (Analogue tab) or of an EBI Track value.</summary>
    public class AnalogueEventsPresenter : IEventsPresenter<AnalogueEventPresenter>
    {
        public AnalogueEventsPresenter(RDAnaEvts events)
        {
            Events = events.evts.Select(e => new AnalogueEventPresenter(e)).ToList();
        }

        public IEnumerable<AnalogueEventPresenter> Events { get; private set; }

        /// <param name="channelValue">0 for a logger input, else the EBI Track database id, which names the value.</param>
        public static DataTable CreateDataTable(IList<AnalogueEventPresenter> events, uint channelValue)
        {
            var table = new DataTable("Analogue");
            table.Columns.Add("Time", typeof(DateTime));
            table.Columns.Add(channelValue == 0 ? "Channel" : "Unit", typeof(uint));
            table.Columns.Add(ValueName(channelValue), typeof(float));
            if (events == null) return table;
            foreach (var e in events)
                table.Rows.Add(e.Time, channelValue == 0 ? e.Input : e.Unit, e.Value);
            return table;
        }

        /// <summary>Series[0] gets one point per event (X an OLE automation date).</summary>
        public static void AddEventsToChart(IList<AnalogueEventPresenter> events, Chart chart)
        {
            var points = chart.Series[0].Points;
            points.Clear();
            if (events == null) return;
            foreach (var e in events)
                points.AddXY(e.Time.ToOADate(), e.Value);
        }

        private static string ValueName(uint channelValue)
        {
            switch (channelValue)
            {
                case 1:
                    return "Temperature (°C)";
                case 2:
                    return "Vpsu (V)";
                case 31:
                    return "Ave. Side-band Current (mA)";
                default:
                    return "Value";
            }
        }
    }

    public class AnalogueEventPresenter
    {
        public AnalogueEventPresenter(RDAnaEvt e)
        {
            Time = JavaTime.DateTimeFrom(e.tim);
            Channel = e.chNo;
            Value = e.val;
        }

        public DateTime Time { get; private set; }

        public uint Channel { get; private set; }

        public float Value { get; private set; }

        /// <summary>The logger input's number as the user counts it (analogue channels start at 8192).</summary>
        public uint Input
        {
            get { return (Channel & 0x1FFF) + 1; }
        }

        /// <summary>The EBI Track unit's number as the user counts it (bits 10-12 of the channel).</summary>
        public uint Unit
        {
            get { return ((Channel >> 10) & 7) + 1; }
        }
    }
}

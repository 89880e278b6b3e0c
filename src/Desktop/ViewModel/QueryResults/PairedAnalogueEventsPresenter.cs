/*
 * Turns logger answers of paired EBI Track values into presenters and shows them either as a table
 * or as two chart series. Each event has one timestamp and two values. The table's headers depend
 * on the channel value, and the chart puts both values of an event at the same X so that the two
 * series line up point for point.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms.DataVisualization.Charting;
using TxlProtoBuf.GeneratedProtoBufCode;
using TxlProtoBuf.Utilities;

namespace dPanel.ViewModel.QueryResults
{
    /// <summary>Two EBI Track values logged together: relay voltage and current (27), or upper and lower side-band current (29).</summary>
    public class PairedAnalogueEventsPresenter : IEventsPresenter<PairedAnalogueEventPresenter>
    {
        public PairedAnalogueEventsPresenter(RDAnaPrEvts events)
        {
            Events = events.evts.Select(e => new PairedAnalogueEventPresenter(e)).ToList();
        }

        public IEnumerable<PairedAnalogueEventPresenter> Events { get; private set; }

        public static DataTable CreateDataTable(uint channelValue, IList<PairedAnalogueEventPresenter> events)
        {
            var table = new DataTable("PairedAnalogue");
            table.Columns.Add("Time", typeof(DateTime));
            // Only 27 picks the relay headers; any other channel value, 29 or not, gets the
            // side-band headers.
            table.Columns.Add(channelValue == 27 ? "Relay Voltage (V)" : "Upper Side-band Current (mA)", typeof(float));
            table.Columns.Add(channelValue == 27 ? "Relay Current (mA)" : "Lower Side-band Current (mA)", typeof(float));
            foreach (var e in events)
                table.Rows.Add(e.Time, e.Value1, e.Value2);
            return table;
        }

        /// <summary>Series[0] gets the first values and Series[1] the second (X an OLE automation date).</summary>
        public static void AddEventsToChart(IList<PairedAnalogueEventPresenter> events, Chart chart)
        {
            // The chart must already have at least two series. Both are cleared first, so a second
            // call replaces the points rather than adding to them. The list must not be null.
            var first = chart.Series[0].Points;
            var second = chart.Series[1].Points;
            first.Clear();
            second.Clear();
            foreach (var e in events)
            {
                // The OLE automation date is computed once per event and shared, so each pair of
                // points sits at exactly the same X.
                var x = e.Time.ToOADate();
                first.AddXY(x, e.Value1);
                second.AddXY(x, e.Value2);
            }
        }
    }

    public class PairedAnalogueEventPresenter
    {
        public PairedAnalogueEventPresenter(RDAnaPrEvt e)
        {
            Time = JavaTime.DateTimeFrom(e.tim);
            Value1 = e.val1;
            Value2 = e.val2;
        }

        public DateTime Time { get; private set; }

        public float Value1 { get; private set; }

        public float Value2 { get; private set; }
    }
}

using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using TxlProtoBuf.GeneratedProtoBufCode;
using TxlProtoBuf.Utilities;

namespace dPanel.ViewModel.QueryResults
{
    /// <summary>Digital changes: of the logger's inputs, or an EBI Track unit's connection and internal error.</summary>
    public class DigitalEventsPresenter : IEventsPresenter<DigitalEventPresenter>
    {
        /// <summary>The database id of an EBI Track unit's internal error flag; 0 is its connection.</summary>
        private const uint EbiTrackInternalErrorId = 32;

        public DigitalEventsPresenter(RDDigEvts events)
        {
            Events = events.evts.Select(e => new DigitalEventPresenter(e)).ToList();
        }

        public IEnumerable<DigitalEventPresenter> Events { get; private set; }

        /// <summary>
        /// Time, channel name, state, input number, and how long the input had been in the state
        /// it left (empty for its first change in the table).
        /// </summary>
        public static DataTable CreateLoggerDataTable(IList<DigitalEventPresenter> events = null, RDCfg cfg = null)
        {
            var table = new DataTable("Digital");
            table.Columns.Add("Time", typeof(DateTime));
            table.Columns.Add("Channel", typeof(string));
            table.Columns.Add("State", typeof(string));
            table.Columns.Add("Input", typeof(uint));
            table.Columns.Add("Time in previous state", typeof(TimeSpan));
            if (events == null) return table;
            var lastChange = new Dictionary<uint, DateTime>();
            foreach (var e in events)
            {
                var dip = cfg != null && cfg.dipCfg != null && e.Channel < cfg.dipCfg.dip.Count ? cfg.dipCfg.dip[(int)e.Channel] : null;
                DateTime last;
                object previous = lastChange.TryGetValue(e.Channel, out last) ? (object)(e.Time - last) : DBNull.Value;
                lastChange[e.Channel] = e.Time;
                table.Rows.Add(e.Time, dip != null ? dip.name : "Digital " + (e.Channel + 1), e.High ? "High" : "Low", e.Channel, previous);
            }
            return table;
        }

        /// <summary>Time, unit name and what changed: its connection or its internal error flag.</summary>
        public static DataTable CreateEbiTrackDataTable(IList<DigitalEventPresenter> events, RDCfg cfg)
        {
            var table = new DataTable("EbiTrackDigital");
            table.Columns.Add("Time", typeof(DateTime));
            table.Columns.Add("Unit", typeof(string));
            table.Columns.Add("State", typeof(string));
            if (events == null) return table;
            foreach (var e in events)
            {
                var unit = (int)((e.Channel >> 10) & 7);
                var name = cfg != null && cfg.ebiCfg != null && unit < cfg.ebiCfg.ebt.Count ? cfg.ebiCfg.ebt[unit].unitName : "Unit " + (unit + 1);
                string state;
                if ((e.Channel & 0xFF) == EbiTrackInternalErrorId)
                    state = e.High ? "Internal error" : "Internal error cleared";
                else
                    state = e.High ? "Connected" : "Disconnected";
                table.Rows.Add(e.Time, name, state);
            }
            return table;
        }
    }

    public class DigitalEventPresenter
    {
        public DigitalEventPresenter(RDDigEvt e)
        {
            Time = JavaTime.DateTimeFrom(e.tim);
            Channel = e.chNo;
            UpDn = e.upDn;
        }

        public DateTime Time { get; private set; }

        public uint Channel { get; private set; }

        public uint UpDn { get; private set; }

        /// <summary>The new state: bit 0 of UpDn.</summary>
        public bool High
        {
            get { return (UpDn & 1) == 1; }
        }
    }
}

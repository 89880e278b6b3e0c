/*
 * Turns a logger answer of EBI Track error-code events into presenters, then into a three-column
 * table. The constructor converts each event once, taking both of its JavaTime stamps to DateTime,
 * and CreateDataTable writes the presenters in list order, one row each, with no sorting or
 * filtering.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using TxlProtoBuf.GeneratedProtoBufCode;
using TxlProtoBuf.Utilities;

namespace dPanel.ViewModel.QueryResults
{
    /// <summary>An EBI Track unit's error codes: when logged and when they occurred in the unit.</summary>
    public class EbiTrackErrorCodeEventsPresenter : IEventsPresenter<EbiTrackErrorCodeEventPresenter>
    {
        public EbiTrackErrorCodeEventsPresenter(RDEbiErEvts events)
        {
            Events = events.evts.Select(e => new EbiTrackErrorCodeEventPresenter(e)).ToList();
        }

        public IEnumerable<EbiTrackErrorCodeEventPresenter> Events { get; private set; }

        public static DataTable CreateDataTable(IList<EbiTrackErrorCodeEventPresenter> events)
        {
            var table = new DataTable("EbiTrackErrors");
            table.Columns.Add("Time", typeof(DateTime));
            table.Columns.Add("Code", typeof(uint));
            table.Columns.Add("Occurred", typeof(DateTime));
            // The list is enumerated directly, with no null check, so callers pass a list; an
            // empty one gives a table with headers only.
            foreach (var e in events)
                table.Rows.Add(e.Time, e.Code, e.Occurred);
            return table;
        }
    }

    public class EbiTrackErrorCodeEventPresenter
    {
        public EbiTrackErrorCodeEventPresenter(RDEbiErEvt e)
        {
            Time = JavaTime.DateTimeFrom(e.tim);
            Code = e.code;
            Occurred = JavaTime.DateTimeFrom(e.occTim);
        }

        public DateTime Time { get; private set; }

        public uint Code { get; private set; }

        public DateTime Occurred { get; private set; }
    }
}

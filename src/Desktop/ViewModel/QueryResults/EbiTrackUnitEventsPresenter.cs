/*
 * Turns a logger answer of EBI Track unit-parameter events into presenters, one per event, then
 * lays them out as a five-column table. Each presenter copies the unit's numbers unchanged and
 * converts only the JavaTime stamp, and CreateDataTable adds the rows in list order.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using TxlProtoBuf.GeneratedProtoBufCode;
using TxlProtoBuf.Utilities;

namespace dPanel.ViewModel.QueryResults
{
    /// <summary>An EBI Track unit's parameters as the logger read them.</summary>
    public class EbiTrackUnitEventsPresenter : IEventsPresenter<EbiTrackUnitEventPresenter>
    {
        public EbiTrackUnitEventsPresenter(RDEbiUnitEvts events)
        {
            Events = events.evts.Select(e => new EbiTrackUnitEventPresenter(e)).ToList();
        }

        public IEnumerable<EbiTrackUnitEventPresenter> Events { get; private set; }

        public static DataTable CreateDataTable(IList<EbiTrackUnitEventPresenter> events)
        {
            var table = new DataTable("EbiTrackUnit");
            table.Columns.Add("Time", typeof(DateTime));
            table.Columns.Add("Key No.", typeof(uint));
            table.Columns.Add("Serial No.", typeof(uint));
            table.Columns.Add("Firmware", typeof(uint));
            table.Columns.Add("Frequency (Hz)", typeof(uint));
            // Rows.Add fills columns by position, so its arguments must follow the column order
            // above (time, key, serial, firmware, frequency); reordering one without the other
            // puts values under the wrong heading. The list must not be null.
            foreach (var e in events)
                table.Rows.Add(e.Time, e.KeyNumber, e.SerialNumber, e.FirmwareVersion, e.Frequency);
            return table;
        }
    }

    public class EbiTrackUnitEventPresenter
    {
        public EbiTrackUnitEventPresenter(RDEbiUnitEvt e)
        {
            // Only tim is converted; the other fields are copied as raw uints with no scaling.
            Time = JavaTime.DateTimeFrom(e.tim);
            KeyNumber = e.keyNo;
            SerialNumber = e.serNo;
            FirmwareVersion = e.fwVer;
            Frequency = e.freq;
        }

        public DateTime Time { get; private set; }

        public uint KeyNumber { get; private set; }

        public uint SerialNumber { get; private set; }

        public uint FirmwareVersion { get; private set; }

        public uint Frequency { get; private set; }
    }
}

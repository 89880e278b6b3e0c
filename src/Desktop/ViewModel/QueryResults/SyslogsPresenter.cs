/*
 * Turns a decoded RDSyslogs message into one SyslogPresenter per log line, and can lay a list of
 * them out as a DataTable named "Syslog" with Time, Level and Message columns. Each
 * SyslogPresenter converts its millisecond time to local time and its numeric level to a severity
 * name.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using TxlProtoBuf.GeneratedProtoBufCode;
using TxlProtoBuf.Utilities;

namespace dPanel.ViewModel.QueryResults
{
    /// <summary>The logger's system log lines.</summary>
    public class SyslogsPresenter : IEventsPresenter<SyslogPresenter>
    {
        public SyslogsPresenter(RDSyslogs events)
        {
            // ToList builds the presenters once, so enumerating Events again does not create new
            // ones.
            Events = events.logs.Select(e => new SyslogPresenter(e)).ToList();
        }

        public IEnumerable<SyslogPresenter> Events { get; private set; }

        public static DataTable CreateDataTable(IList<SyslogPresenter> events)
        {
            var table = new DataTable("Syslog");
            table.Columns.Add("Time", typeof(DateTime));
            table.Columns.Add("Level", typeof(string));
            table.Columns.Add("Message", typeof(string));
            // A null list still yields the table with its three columns and no rows.
            if (events == null) return table;
            foreach (var e in events)
                table.Rows.Add(e.Time, e.Level, e.Message);
            return table;
        }
    }

    public class SyslogPresenter
    {
        /// <summary>The syslog severities, by level.</summary>
        private static readonly string[] Levels = { "Emergency", "Alert", "Critical", "Error", "Warning", "Notice", "Info", "Debug" };

        public SyslogPresenter(RDSyslog e)
        {
            Time = JavaTime.DateTimeFrom(e.tim);
            // Levels 0 to 7 index the names, so 3 gives "Error"; a higher level, say 9, is shown
            // as its number, "9".
            Level = e.level < Levels.Length ? Levels[e.level] : e.level.ToString();
            Message = e.msg;
        }

        public DateTime Time { get; private set; }

        public string Level { get; private set; }

        public string Message { get; private set; }
    }
}

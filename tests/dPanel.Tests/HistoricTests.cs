/*
 * Exercises the Historic tab of the desktop window against the shared logger device, and the
 * LoggerQuery class behind it. Each test starts connected over TCP with the Historic tab shown. It
 * then sets a day and hours with Choose, picks a sub-tab and presses Refresh through Run. Run
 * answers boxes with OK and lets the ModalProgressDialog close itself. Results are read from each
 * grid's DataTable and from the charts, then compared with what the device computes at the same
 * times, which Ms converts. The last two tests call LoggerQuery directly with fake calls, to pin
 * down its chunking, its fallback and its failures.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;
using dPanel.ProtoRPC;
using dPanel.UI;
using dPanel.ViewModel.QueryResults;
using LoggerStandIn;
using TxlProtoBuf.GeneratedProtoBufCode;
using TxlProtoBuf.Utilities;
using Xunit;

namespace dPanel.Tests
{
    /// <summary>The Historic tab, clicked against the logger stand-in, and the rules it rests on.</summary>
    [Collection("Logger")]
    public class HistoricTests : IDisposable
    {
        // Yesterday lies inside the stand-in's store, which starts seven days before it did.
        private static readonly DateTime Yesterday = DateTime.Today.AddDays(-1);
        /// <summary>
        /// Shared device whose Analogue, Digital and EbiTrack results are the expected values.
        /// </summary>
        private readonly LoggerDevice _device;
        private readonly Form1 _form;

        /// <summary>
        /// The Historic tab is selected before connecting; Single means the authentication dialog
        /// was the only box.
        /// </summary>
        public HistoricTests(LoggerFixture logger)
        {
            _device = logger.Device;
            _form = Desktop.Start();
            Get<TabControl>("OptionTabControl").SelectedTab = Get<TabPage>("HistoricTabPage");
            Get<ToolStripTextBox>("IpAddressTextBox").Text = "127.0.0.1";
            Assert.Single(Desktop.Connect(_form, "LOGGER_USER", "LOGGER_PASSWORD"));
        }

        public void Dispose()
        {
            Desktop.Stop(_form);
        }

        private T Get<T>(string name)
        {
            return Ui.Get<T>(_form, name);
        }

        /// <summary>
        /// The grids are bound to a DataTable, which a query fills; the cells are read from that
        /// table.
        /// </summary>
        private DataTable Table(string grid)
        {
            return (DataTable)Get<DataGridView>(grid).DataSource;
        }

        /// <summary>
        /// Converts a time to milliseconds since JavaTime's base date, the unit the device
        /// functions take; for example, Yesterday at 10:00 gives the time of the first analogue
        /// row.
        /// </summary>
        private static ulong Ms(DateTime time)
        {
            return new JavaTime(time).MilliSecondsSinceBaseDate;
        }

        /// <summary>Sets the day and the hours (an end at or before the start runs into the next day) and shows the sub-tab.</summary>
        private void Choose(string page, DateTime day, int startHour, int endHour)
        {
            // For example, Choose(page, day, 0, 0) covers 24 hours from midnight, as the syslog
            // and EBI Track tests use.
            Get<DateTimePicker>("HistoricDateTimePicker").Value = day;
            Get<DateTimePicker>("StartTimeDateTimePicker").Value = day.AddHours(startHour);
            Get<DateTimePicker>("EndTimeDateTimePicker").Value = day.AddHours(endHour);
            Get<TabControl>("HistoricTabControl").SelectedTab = Get<TabPage>(page);
        }

        /// <summary>Runs what the user does and returns the message boxes; the progress dialog closes itself.</summary>
        private List<string> Run(Action action, Action<Form> onDialog = null)
        {
            // The progress dialog's type is passed so that AnswerBoxes does not answer it as a
            // box; onDialog still receives it, which the cancel test relies on.
            return Ui.AnswerBoxes(action, DialogResult.OK, onDialog, typeof(ModalProgressDialog));
        }

        private List<string> Refresh()
        {
            return Run(() => Get<Button>("HistoricRefreshButton").PerformClick());
        }

        [Fact]
        public void AnalogueDrawsTheChannelWithItsCapturesAndListsIt()
        {
            Choose("HistoricAnalogTabPage", Yesterday, 10, 11);
            Assert.Empty(Run(() =>
            {
                // A channel must be chosen before Refresh; without one the query is refused, as
                // AQueryWithoutEventsOrWithoutAChannelSaysSo checks.
                Get<ComboBox>("HistoricChannelComboBox").SelectedIndex = 0;
                Get<Button>("HistoricRefreshButton").PerformClick();
            }));

            var chart = Get<Chart>("AnalogHistoricChart");
            var points = chart.Series[0].Points;
            var table = Table("AnalogueDataGridView");
            Assert.True(points.Count > 100);
            // The grid shows one row for each chart point.
            Assert.Equal(points.Count, Get<DataGridView>("AnalogueDataGridView").Rows.Count);
            // X values are OLE Automation dates counted in days, so six decimal places are about
            // 0.09 s.
            Assert.Equal(Yesterday.AddHours(10).ToOADate(), points[0].XValue, 6);
            // Column 2 holds the value, boxed as a float; the first row equals the device's
            // analogue 0 exactly at the window's start.
            Assert.Equal(_device.Analogue(0, Ms(Yesterday.AddHours(10))), (float)table.Rows[0][2]);
            // Logged when it has moved more than 5 % of its 0..100 span.
            var values = table.Rows.Cast<DataRow>().Select(r => (float)r[2]).ToList();
            // Zip pairs each value with the one before it, so every step between neighbours must
            // be larger than 5.
            Assert.All(values.Skip(1).Zip(values, (b, a) => Math.Abs(b - a)), change => Assert.True(change > 5));
            Assert.Equal("A", chart.ChartAreas[0].AxisY.Title);
            // Points 1 logs this channel in both directions.
            Assert.True(chart.ChartAreas[0].AxisX.StripLines.Count > 50);
        }

        [Fact]
        public void DigitalListsEveryChangeOfTheInputs()
        {
            Choose("HistoricDigitalTabPage", Yesterday, 10, 11);
            Assert.Empty(Refresh());

            var rows = Table("DigitalDataGridView").Rows.Cast<DataRow>().ToList();
            // Each input i changes once every DigitalHalfPeriodMs(i), so one hour holds 3600000
            // divided by that many changes, summed over the 16 inputs; a 500 ms half period, for
            // example, would give 7200.
            var changes = Enumerable.Range(0, 16).Sum(i => (int)(3600000 / LoggerDevice.DigitalHalfPeriodMs(i)));
            // Allowing 16 either way leaves room for one change more or fewer per input at the
            // hour's two ends.
            Assert.InRange(rows.Count, changes - 16, changes + 16);
            Assert.Equal(rows.Count, Get<DataGridView>("DigitalDataGridView").Rows.Count);
            foreach (var row in rows.Take(100))
            {
                // The cell is unboxed as uint, its stored type, before narrowing; casting it
                // straight to int would throw. Column 1 counts from one, so input 0 is "Digital
                // 1".
                var input = (int)(uint)row[3];
                Assert.Equal("Digital " + (input + 1), row[1]);
                // The first 100 rows are checked against the device's level at each row's own
                // time.
                Assert.Equal(_device.Digital(input, Ms((DateTime)row[0])) ? "High" : "Low", row[2]);
            }
        }

        [Fact]
        public void SyslogShowsTheBootAndTheHourlyStatus()
        {
            // Asks for the whole day of the device's boot, midnight to midnight, so the boot entry
            // falls inside it.
            Choose("HistoricSyslogTabPage", JavaTime.DateTimeFrom(_device.BootTime).Date, 0, 0);
            Assert.Empty(Refresh());

            var messages = Table("SyslogDataGridView").Rows.Cast<DataRow>().Select(r => (string)r[2]).ToList();
            // Exactly one boot entry; every other message must be an hourly status.
            Assert.Single(messages, m => m.StartsWith("Logger started, firmware "));
            Assert.All(messages.Where(m => !m.StartsWith("Logger started")), m => Assert.StartsWith("Hourly status: ", m));
        }

        [Fact]
        public void EbiTrackShowsEachKindOfItsData()
        {
            Choose("HistoricEbiTrackTabPage", Yesterday, 0, 0);
            // Choosing the unit is wrapped in Run so that any progress dialog or box it raises is
            // handled.
            Assert.Empty(Run(() => Get<ComboBox>("EbiTrackUnitComboBox").SelectedIndex = 1));
            var chart = Get<Chart>("EbiTrackChart");
            var options = Get<ComboBox>("EbiTrackChannelComboBox");
            // Eight channel options for the unit.
            Assert.Equal(8, options.Items.Count);
            // One option of each kind (analogue, paired analogue, error log, unit parameters,
            // digital): its index, its rows over the day (0: at least one a minute, the unit's log
            // interval) and the Y axis title of the chart (null: the chart is hidden); an error code
            // every two hours, the parameters daily, the internal error flag raised and cleared every
            // half hour.
            var expected = new[]
            {
                Tuple.Create(0, 0, "Temperature (°C)"), Tuple.Create(3, 0, "Relay Voltage/Current (V/mA)"),
                Tuple.Create(5, 12, (string)null), Tuple.Create(6, 1, (string)null), Tuple.Create(7, 96, (string)null)
            };
            foreach (var option in expected)
            {
                // Each selection runs its own query; no boxes means it succeeded.
                Assert.Empty(Run(() => options.SelectedIndex = option.Item1));
                var rows = Table("EbiTrackDataGridView").Rows.Cast<DataRow>().ToList();
                // Panel1Collapsed says whether the chart is hidden, and it must be hidden exactly
                // for the options with a null title.
                Assert.Equal(option.Item3 == null, Get<SplitContainer>("HistoricEbiTrackSplitContainer").Panel1Collapsed);
                if (option.Item3 == null)
                {
                    // The exact counts follow from the day: 12 error codes are 24 hours at one
                    // every two hours, and 96 is 48 half hours with a raise and a clear in each.
                    Assert.Equal(option.Item2, rows.Count);
                    continue;
                }
                var times = rows.Select(r => (DateTime)r[0]).ToList();
                // No two neighbouring rows may be more than a minute apart.
                Assert.All(times.Skip(1).Zip(times, (b, a) => b - a), gap => Assert.True(gap <= TimeSpan.FromMinutes(1)));
                Assert.Equal(option.Item3, chart.ChartAreas[0].AxisY.Title);
                Assert.Equal(rows.Count, chart.Series[0].Points.Count);
                // Only the paired option at index 3 fills the second series, with one point per
                // row; the others leave it empty.
                Assert.Equal(option.Item1 == 3 ? rows.Count : 0, chart.Series[1].Points.Count);
            }

            // After the loop the table holds option 7's rows; unit index 1 is shown as "EBI Track
            // 2".
            Assert.Equal("EBI Track 2", Table("EbiTrackDataGridView").Rows[0][1]);
            Assert.Equal("Internal error", Table("EbiTrackDataGridView").Rows[0][2]);
            Assert.Empty(Run(() => options.SelectedIndex = 0));
            var first = Table("EbiTrackDataGridView").Rows[0];
            // Back on option 0, the first value must equal LoggerDevice.EbiTrack(1, 1, time) at
            // that row's own time.
            Assert.Equal(LoggerDevice.EbiTrack(1, 1, Ms((DateTime)first[0])), (float)first[2]);
        }

        [Fact]
        public void AQueryWithoutEventsOrWithoutAChannelSaysSo()
        {
            // Thirty days back lies before the device's store, so the query finds no rows and the
            // window says so in a box.
            Choose("HistoricDigitalTabPage", DateTime.Today.AddDays(-30), 10, 11);
            Assert.Equal(new[] { "dPanel: There are no events stored on the logger for that query." }, Refresh());
            Choose("HistoricAnalogTabPage", Yesterday, 10, 11);
            // A fresh window has no analogue channel chosen, so Refresh is refused before any
            // query.
            Assert.Equal(new[] { "dPanel: Please select an analogue channel first." }, Refresh());
            Choose("HistoricEbiTrackTabPage", Yesterday, 10, 11);
            Assert.Equal(new[] { "dPanel: Please select an EBI Track unit and a channel first." }, Refresh());
        }

        [Fact]
        public void CapturesAreListedFilteredAndDrawn()
        {
            Choose("HistoricCapturesTabPage", Yesterday, 10, 11);
            Assert.Empty(Refresh());
            // shown() lists the distinct pairs of type (column 3) and name (column 2) in the
            // current rows, sorted, so each filter is checked as a set.
            Func<string> shown = () => string.Join(" ", Table("HistoricCapturesGridView").Rows.Cast<DataRow>()
                .Select(r => r[3] + "/" + r[2]).Distinct().OrderBy(d => d));
            // Points 1 and its pair; every fifth capture is invalid.
            Assert.Equal("Invalid/Points 1 NR Invalid/Points 1 RN NR/Points 1 NR RN/Points 1 RN", shown());
            // Unticking a filter changes the grid at once, without another Refresh; NR rows go,
            // while invalid ones of either name stay.
            Get<CheckBox>("RecordedCapturesNRCheckbox").Checked = false;
            Assert.Equal("Invalid/Points 1 NR Invalid/Points 1 RN RN/Points 1 RN", shown());
            Get<CheckBox>("RecordedCapturesInvalidCheckbox").Checked = false;
            Assert.Equal("RN/Points 1 RN", shown());
            // Leaving only NR ticked shows just the NR rows.
            Get<CheckBox>("RecordedCapturesRNCheckbox").Checked = false;
            Get<CheckBox>("RecordedCapturesNRCheckbox").Checked = true;
            Assert.Equal("NR/Points 1 NR", shown());

            var grid = Get<DataGridView>("HistoricCapturesGridView");
            // The cell is unboxed as ulong, the capture's trigger tick in milliseconds, as the
            // chart's X values below show.
            var tick = (ulong)grid.Rows[0].Cells[1].Value;
            var click = new DataGridViewCellMouseEventArgs(0, 0, 10, 5, new MouseEventArgs(MouseButtons.Left, 2, 10, 5, 0));
            // A left double-click on row 0, delivered by calling the handler directly through
            // Ui.Call.
            Assert.Empty(Run(() => Ui.Call(grid, "OnCellMouseDoubleClick", click)));

            // The capture for that tick is read back to learn its sample count.
            var capture = CapturesEventsPresenter.GetCapEvt(tick);
            // 20 s between its triggers and 500 ms either side, a sample every 10 ms.
            Assert.Equal(2100, capture.val.Count);
            var chart = Get<Chart>("HistoricCapturesChart");
            var points = chart.Series[0].Points;
            Assert.Equal(capture.val.Count, points.Count);
            // The first point lies 500 ms before the trigger tick, and its value matches the
            // device's analogue 0 there to three decimals.
            Assert.Equal((double)tick - 500, points[0].XValue);
            Assert.Equal(_device.Analogue(0, tick - 500), points[0].YValues[0], 3);
            Assert.NotEmpty(chart.ChartAreas[0].AxisX.CustomLabels);
            // A single strip line marks the trigger tick.
            Assert.Equal((double)tick, Assert.Single(chart.ChartAreas[0].AxisX.StripLines).IntervalOffset);
            Assert.StartsWith("Capture 'Points 1 NR' (NR) Triggered from ", chart.Titles[0].Text);
            Assert.Equal(points.Count, Get<DataGridView>("CaptureAnalogDataGridView").Rows.Count);
        }

        [Fact]
        public void CancelInTheProgressDialogStopsTheQuery()
        {
            Choose("HistoricDigitalTabPage", Yesterday, 0, 0);
            // The stand-in answers nothing until the user has pressed Cancel.
            var gate = Ui.Get<object>(_device, "_lock");
            var cancelled = "";
            // The lock is entered on the test thread before Refresh, so the query blocks until
            // onDialog releases it after clicking Cancel.
            Monitor.Enter(gate);
            try
            {
                var boxes = Run(() => Get<Button>("HistoricRefreshButton").PerformClick(), dialog =>
                {
                    if (!(dialog is ModalProgressDialog)) return;
                    var cancel = Ui.Get<Button>(dialog, "_cancelButton");
                    cancel.PerformClick();
                    cancelled = cancel.Text;
                    // Released right after Cancel, so the blocked request completes and the query
                    // can see that it was cancelled.
                    Monitor.Exit(gate);
                });
                Assert.Equal(new[] { "dPanel: The query was cancelled." }, boxes);
            }
            finally
            {
                // Frees the lock if the dialog never came, so the shared device is not left
                // blocked for later tests.
                if (Monitor.IsEntered(gate)) Monitor.Exit(gate);
            }
            // The button's text, read just after the click, shows that it switched to
            // "Cancelling...".
            Assert.Equal("Cancelling...", cancelled);
            // Only the first hour of the day was read.
            Assert.InRange(Table("DigitalDataGridView").Rows.Count, 1, 2000);
        }

        /// <summary>
        /// Minimal presenter; each fake call fills Events with one value, the chunk's start minute.
        /// </summary>
        private class Answer : IEventsPresenter<int>
        {
            public IEnumerable<int> Events { get; set; }
        }

        [Fact]
        public void LoggerQuery_AsksHourByHourAndTriesTheOlderCallForAChunkThatFails()
        {
            var start = new DateTime(2024, 3, 1, 10, 0, 0, DateTimeKind.Utc);
            var asked = new List<string>();
            // call(name) builds a fake that logs "name from-to" in minutes from the start and
            // throws only for the new call's chunk starting at minute 60.
            Func<string, Func<PortableDateTime, PortableDateTime, IEventsPresenter<int>>> call = name => (s, e) =>
            {
                var from = (int)((s.MilliSeconds - Ms(start)) / 60000);
                asked.Add(name + " " + from + "-" + (e.MilliSeconds - Ms(start)) / 60000);
                if (name == "new" && from == 60) throw new LoggerComsException("Unknown call HISTANA");
                return new Answer { Events = new[] { from } };
            };
            // 150 minutes taken an hour at a time give the chunks 0-60, 60-120 and a shorter
            // 120-150.
            var query = new LoggerQuery<int>(start, start.AddMinutes(150), call("new"), call("old"));
            var progress = new List<int>();
            // Progress is reported only through this worker, so it is set before DoQuery runs.
            query.BackgroundWorker = new BackgroundWorker { WorkerReportsProgress = true };
            query.BackgroundWorker.ProgressChanged += (s, e) => progress.Add(e.ProgressPercentage);

            query.DoQuery();

            Assert.Equal(QueryResult.Success, query.Result);
            // The old call runs only for the chunk that failed, straight after it, and the next
            // chunk goes back to the new call.
            Assert.Equal(new[] { "new 0-60", "new 60-120", "old 60-120", "new 120-150" }, asked);
            // One event per chunk, kept in chunk order.
            Assert.Equal(new[] { 0, 60, 120 }, query.EventTable);
            Assert.Equal(3, query.EventTableCount);
            // Progress is minutes done out of 150: 60 gives 40, 120 gives 80 and 150 gives 100.
            Assert.Equal(new[] { 40, 80, 100 }, progress);
        }

        [Fact]
        public void LoggerQuery_FailsWhenBothCallsThrowOrTheAnswerIsMissing()
        {
            var start = new DateTime(2024, 3, 1, 10, 0, 0);
            // When both calls throw, Result is Failed and ErrorMessage comes from the second call,
            // not the first.
            var failing = new LoggerQuery<int>(start, start.AddMinutes(10),
                (s, e) => { throw new LoggerComsException("first"); },
                (s, e) => { throw new LoggerComsException("The logger answered: Unknown call HISTANASECS"); });
            failing.DoQuery();
            Assert.Equal(QueryResult.Failed, failing.Result);
            Assert.Equal("The logger answered: Unknown call HISTANASECS", failing.ErrorMessage);

            // Calls that return null count as a failure too, with some error message set.
            var missing = new LoggerQuery<int>(start, start.AddMinutes(10), (s, e) => null, (s, e) => null);
            missing.DoQuery();
            Assert.Equal(QueryResult.Failed, missing.Result);
            Assert.False(string.IsNullOrEmpty(missing.ErrorMessage));
        }
    }
}

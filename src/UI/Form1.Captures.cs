/*
 * Covers the capture parts of the main form: setting up trigger captures, and viewing captures the
 * logger has recorded. On the setup side, the table _capTable backs CapturesGridView. Edits go
 * through CapturesGridView_Edit, which turns the tables into an RDCfg, runs TriggerCaptureForm and
 * then rebuilds the table. For recorded captures, SetHistoricCaptureNames fills CapturesListBox
 * from _realTimeCfg and GetSelectedHistoricCapture maps the list selection back to a capture
 * index. HistoricCapturesFilter rebuilds the event grid, and a double-click fetches one capture
 * and draws it as a chart and a grid, which are kept in step by the chart cursor.
 */
namespace dPanel.UI
{
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Drawing;
    using System.Drawing.Printing;
    using System.Linq;
    using System.Management;
    using System.Windows.Forms;
    using System.Windows.Forms.DataVisualization.Charting;
    using System.Xml.Linq;
    using dPanel.Utility;
    using dPanel.ViewModel.QueryResults;
    using TxlProtoBuf.GeneratedProtoBufCode;
    using TxlProtoBuf.Utilities;
    
    public partial class Form1 : Form, dPanel.ViewModel.UserInteraction, dPanel.ViewModel.FileNameProvider
    {
        
        /// <summary>
        /// Maps numeric historic query option codes to display text; any code not in the dictionary
        /// resolves to the fallback text given as the second argument.
        /// </summary>
        private static readonly DescriptionLookup EbiTrackHistoricOptions = new DescriptionLookup(
            
                new Dictionary<UInt32, string>{
                    {1, "Internal Temperature"},
                    {2, "PSU Voltage"},
                    {31, "Ave. Side-Band Current"},
                    {27, "Relay Voltage/Current"},
                    {29, "Upper/Lower Side-Band Current"},
                    {20, "Error Log"},
                    {15, "Unit Parameters"},
                    {0, "Connection / Internal Error"},
                }, 
            "Unknown historic query option");
        
        public delegate void EndedDelegate(string reason);
        
        /// <summary>
        /// Colours and hides capture rows so that only enabled captures that are not claimed as the
        /// pair of another enabled capture remain visible. It also makes every column unsortable.
        /// </summary>
        private void ArrangeCapturesGridView()
        {
            // hide triggerchannels
            Int32 PairColumn = -1;
            Int32 EnabledColumn = -1;
            Int32 IdColumn = -1;
            // Walks the grid's column count but reads names from _capTable, so the grid columns
            // must be in the same order as the table columns.
            for (Int32 col = 0; col < this.CapturesGridView.Columns.Count; col++)
            {
                if (this._capTable.Columns[col].ColumnName == "pair")
                    PairColumn = col;
                if (this._capTable.Columns[col].ColumnName == "Enabled")
                    EnabledColumn = col;
                if (this._capTable.Columns[col].ColumnName == "id")
                    IdColumn = col;
                
                this.CapturesGridView.Columns[col].SortMode = DataGridViewColumnSortMode.NotSortable;
            }

            // Without the pair, Enabled and id columns, no colouring can be worked out, so every
            // row keeps its current style.
            if (PairColumn < 0 || EnabledColumn < 0 || IdColumn < 0)
            {
                return;
            }
            
            // Each table row gets a code: 1 means shown, 2 means disabled, 3 means it is the pair
            // of a later enabled row. For example, if row 2 is enabled and its pair is 1, row 1
            // gets code 3 and is hidden.
            Int32[] visible = new Int32[this._capTable.Rows.Count];
            for (Int32 r = 0; r < this._capTable.Rows.Count; r++)
            {
                visible[r] = 1;
                if (!Convert.ToBoolean(this._capTable.Rows[r].ItemArray[EnabledColumn]))
                    visible[r] = 2;
                // Only rows after r are checked, so a row is marked as a pair only by a later
                // enabled row naming it.
                for (Int32 r2 = r + 1; r2 < this._capTable.Rows.Count; r2++)
                {
                    if (r2 == r)
                        continue;
                    if (!Convert.ToBoolean(this._capTable.Rows[r2].ItemArray[EnabledColumn]))
                        continue;
                    if (r == Convert.ToUInt32(this._capTable.Rows[r2].ItemArray[PairColumn]))
                        visible[r] = 3;
                }
            }
                
            // Clears the current cell first, because a DataGridView will not hide the row that
            // holds the current cell.
            this.CapturesGridView.CurrentCell = null;
            for (Int32 r = 0; r < this._capTable.Rows.Count; r++)
            {
                // The lookup goes through each grid row's id value rather than its position, so it
                // still works when the grid order differs from the table order.
                Int32 displayRow = Convert.ToInt32(this.CapturesGridView.Rows[r].Cells[IdColumn].Value);
                switch (visible[displayRow])
                {
                    case 1:
                        this.CapturesGridView.Rows[r].DefaultCellStyle.BackColor = Color.White;
                        break;
                    case 2:
                        this.CapturesGridView.Rows[r].DefaultCellStyle.BackColor = Color.Firebrick;
                        break;
                    case 3:
                        this.CapturesGridView.Rows[r].DefaultCellStyle.BackColor = Color.DarkViolet;
                        break;
                    default:
                        this.CapturesGridView.Rows[r].DefaultCellStyle.BackColor = Color.DarkBlue;
                        break;
                }
                
                // Visibility follows the colour, so only code 1 (white) rows stay visible.
                this.CapturesGridView.Rows[r].Visible = this.CapturesGridView.Rows[r].DefaultCellStyle.BackColor == Color.White;
            }
        }
        
        /// <summary>
        /// Fills CapturesListBox with the names of enabled captures, listing only the first member
        /// of each pair, and keeps the previous selection when it is still in range.
        /// </summary>
        private void SetHistoricCaptureNames(RDCfg c)
        {
            if (c.capCfg == null)
            {
                this.CapturesListBox.Items.Clear();
                return;
            }
            // The selected index is read before the list is cleared so that it can be restored
            // afterwards.
            Int32 index = this.CapturesListBox.SelectedIndex;
            bool[] paired = new bool[c.capCfg.cap.Count];
            for (int i = 0; i < paired.Count(); i++)
            {
                paired[i] = false;
            }
            this.CapturesListBox.Items.Clear();
            for (int n = 0; n < c.capCfg.cap.Count; n++)
            {
                if (!c.capCfg.cap[n].enable)
                {
                    continue;
                }
                System.Diagnostics.Debug.Print("{0} - {1} {2}\n", c.capCfg.cap[n].id, c.capCfg.cap[n].name, c.capCfg.cap[n].pair);
                // A capture that was marked as the partner of an earlier enabled capture is
                // skipped. For example, with cap 0 paired to 1 and cap 1 paired to 0, only cap 0
                // is listed.
                if (!paired[n])
                    this.CapturesListBox.Items.Add(c.capCfg.cap[n].name);
                // Pair values at or beyond the capture count are not treated as partners, which
                // keeps the index inside the array.
                if (c.capCfg.cap[n].pair < c.capCfg.cap.Count)
                    paired[c.capCfg.cap[n].pair] = true;
                paired[n] = true;
            }
            // Falls back to the first item when the old index is now out of range, for example
            // after captures were disabled.
            if ((index < this.CapturesListBox.Items.Count) && (index >= 0))
                this.CapturesListBox.SelectedIndex = index;
            else if (this.CapturesListBox.Items.Count > 0)
                this.CapturesListBox.SelectedIndex = 0;
        }
        
        /// <summary>
        /// Turns the listbox selection back into an index into c.capCfg.cap by repeating the walk
        /// in SetHistoricCaptureNames. Both methods must skip the same entries, or the selection
        /// points at the wrong capture.
        /// </summary>
        private UInt32 GetSelectedHistoricCapture(RDCfg c)
        {
            int index = -1;
            if (c.capCfg == null)
            {
                // Returns 0 when there is no capture config. It also returns 0, at the end, when
                // nothing matches, such as when there is no selection (index -1).
                return 0;
            }
            bool[] paired = new bool[c.capCfg.cap.Count];
            for (int i = 0; i < paired.Count(); i++)
            {
                paired[i] = false;
            }
            for (int n = 0; n < c.capCfg.cap.Count; n++)
            {
                if (!c.capCfg.cap[n].enable)
                {
                    continue;
                }
                System.Diagnostics.Debug.Print("{0} - {1} {2}\n", c.capCfg.cap[n].id, c.capCfg.cap[n].name, c.capCfg.cap[n].pair);
                if (!paired[n])
                {
                    // index counts only listed entries. For example, if caps 0 and 2 are listed,
                    // SelectedIndex 1 matches when n is 2, and 2 is returned.
                    if (this.CapturesListBox.SelectedIndex == ++index) return Convert.ToUInt32(n);
                }
                if (c.capCfg.cap[n].pair < c.capCfg.cap.Count)
                    paired[c.capCfg.cap[n].pair] = true;
                paired[n] = true;
            }
            return 0;
        }
        
        /// <summary>
        /// Opens the capture dialog for the capture id given in Row. The value -2 is passed as the
        /// dialog's third argument (the create button uses it), and -1 comes from the fallbacks
        /// when no valid row is found. On OK the capture table is rebuilt and the config is marked
        /// as changed.
        /// </summary>
        private void CapturesGridView_Edit(object sender, Int32 Row)
        {
            // The firmware check runs only while connected, which is when the button reads
            // "Disconnect". Offline editing is not blocked.
            if (ConnectButton.Text == "Disconnect" && _realTimeStatus.fwVerMaster < MasterFirmwareRequiredForCaptures)
            {
                SimpleMessageBox.Show("Logger firmware doesn't support captures.", null);
                return;
            }
            RDCfg c;
            // The dialog works on an RDCfg built from all the tables, so it sees the current
            // analogue and digital channel setup as well as the captures.
            ConfigBinding.DataTablesToConfig(out c, this._anaTable, this._digTable, this._capTable, this.GeneralTreeView.Nodes);
            DialogResult res;
            using (TriggerCaptureForm capDlg = new TriggerCaptureForm())
            {
                capDlg.DataSet(c, Row, Row == -2);
                res = capDlg.ShowDialog();
            }
            if (res != DialogResult.OK)
            {
                System.Diagnostics.Debug.WriteLine("CapturesGridView_Edit:TriggerCaptureForm cancel");
                return;
            }
            // The table is rebuilt from c.capCfg.cap after the dialog returns. The values in each
            // row array must follow _capTable's column order, with id first.
            this._capTable.Rows.Clear();
            foreach (RDCapture cap in c.capCfg.cap)
            {
                this._capTable.Rows.Add(new Object[] {
                    cap.id,
                    cap.offset,
                    cap.push,
                    cap.enable,
                    cap.pair,
                    cap.start.type,
                    cap.start.chan,
                    cap.start.push,
                    cap.start.level,
                    cap.end.type,
                    cap.end.chan,
                    cap.end.push,
                    cap.end.level,
                    cap.chan,
                    cap.dir,
                    cap.floor,
                    cap.name});
            }
            // Rows are arranged again because the pair and enable values may have changed.
            ArrangeCapturesGridView();
            // The config is rebuilt from the tables just filled, so the warning check runs on the
            // same data the form now holds.
            ConfigBinding.DataTablesToConfig(out c, this._anaTable, this._digTable, this._capTable, this.GeneralTreeView.Nodes);
            WarningOnCommonCaptureLoggedChannels(c);
            ConfigChanged(true);
        }
        
        /// <summary>
        /// Shows a message when analogue channels are logged by more than one enabled capture,
        /// listing for each channel the captures involved. Nothing is shown when there is no
        /// overlap.
        /// </summary>
        private void WarningOnCommonCaptureLoggedChannels(RDCfg cfg)
        {
            System.Diagnostics.Debug.WriteLine("WarningOnCommonCaptureLoggedChannels");
            
            IEnumerable<uint> commonActiveLogChannel = ConfigUtils.CommonLoggedCaptureChannels(cfg);
            
            if (!commonActiveLogChannel.Any())
                return;
            
            string warning = "";
            System.Diagnostics.Debug.WriteLine("WarningOnCommonCaptureLoggedChannels found common channels");
            string caption = "These capture events share common analogue channels";

                foreach (uint channel in commonActiveLogChannel)
                {
                    warning += "'" + ConfigUtils.GetChannelNameFromChannel(cfg, channel)
                               + "' in ";
                    System.Diagnostics.Debug.WriteLine("WarningOnCommonCaptureLoggedChannels get captures for ch={0}", channel);
                    // A separator is added before every name except the first, and the last one is
                    // " and ". Tracing three captures: count goes 3→2 with no separator, then 2→1
                    // with ", ", then 1→0 with " and ". This gives 'a', 'b' and 'c'.
                    IEnumerable<RDCapture> captures = ConfigUtils.CaptureGroupsLoggingChannel(cfg, channel);
                    int count = captures.Count();
                    foreach (RDCapture capture in captures)
                    {
                        if (count-- < captures.Count())
                            if (count == 0)
                                warning += " and ";
                            else
                                warning += ", ";
                        warning += "'" + capture.name + "'";
                    }
                    warning += "\n";
                }
                warning += "\nWhere multiple overlapping triggers capture a single \nanalogue channel, the captured data will only be recorded against the \nfirst triggered event.";

            SimpleMessageBox.Show(warning, caption);
        }
        
        private void CapturesGridView_CellDoubleClick(System.Object sender, DataGridViewCellMouseEventArgs e)
        {
            // The Form has been opened by double-clicking on a capture entry.
            if (e.RowIndex < 0 || e.RowIndex >= this.CapturesGridView.Rows.Count)
                return;
            // Cell 0 holds the capture id, so the dialog opens on the capture whatever the grid's
            // display order.
            Int32 outputId = Convert.ToInt32(this.CapturesGridView.Rows[e.RowIndex].Cells[0].Value);
            // An id outside the grid's row count is sent as -1 rather than passed on.
            if (outputId < 0 || outputId >= this.CapturesGridView.Rows.Count)
                outputId = -1;
            CapturesGridView_Edit(sender, outputId);
        }
        
        private void CapturesGridView_MouseUp(object sender, MouseEventArgs e)
        {
        }
        
        private void CapturesGridView_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
        }
        
        private void createCaptureButton_Click(object sender, EventArgs e)
        {
            // -2 is the value the edit method passes to the dialog's DataSet as true, used here
            // when creating a capture.
            CapturesGridView_Edit(sender, -2);
        }
        
        private void capturesEditButton_Click(object sender, EventArgs e)
        {
            try
            {
                // When nothing is selected, SelectedRows[0] throws ArgumentOutOfRangeException,
                // and the catch below opens the dialog with -1.
                Int32 selectedRow = CapturesGridView.SelectedRows[0].Index;
                if (selectedRow < 0 || selectedRow >= this.CapturesGridView.Rows.Count)
                {
                    CapturesGridView_Edit(sender, -1);
                    return;
                }
                CapturesGridView_Edit(sender, Convert.ToInt32(this.CapturesGridView.Rows[selectedRow].Cells[0].Value));
            }
            catch (ArgumentOutOfRangeException)
            {
                CapturesGridView_Edit(sender, -1);
            }
        }
        
        private void CapturesGridView_VisibleChanged(object sender, EventArgs e)
        {
            this.ArrangeCapturesGridView();
        }
        
        /// <summary>
        /// Rebuilds the recorded events grid for the capture chosen in CapturesListBox, filtered by
        /// the three recorded-capture checkboxes.
        /// </summary>
        private void HistoricCapturesFilter()
        {
            this.HistoricCapturesGridView.DataSource = CapturesEventsPresenter.CreateDataTable(
                null,
                _realTimeCfg,
                GetSelectedHistoricCapture(_realTimeCfg),
                RecordedCapturesNRCheckbox.Checked, 
                RecordedCapturesInvalidCheckbox.Checked, 
                RecordedCapturesRNCheckbox.Checked);
        }
        
        /// <summary>
        /// Each filter checkbox, and a committed list selection, rebuilds the grid straight away.
        /// </summary>
        private void RecordedCapturesInvalidCheckbox_CheckedChanged(object sender, EventArgs e)
        {
            HistoricCapturesFilter();
        }
        
        private void RecordedCapturesRNCheckbox_CheckedChanged(object sender, EventArgs e)
        {
            HistoricCapturesFilter();
        }
        
        private void RecordedCapturesNRCheckbox_CheckedChanged(object sender, EventArgs e)
        {
            HistoricCapturesFilter();
        }
        
        private void CapturesListBox_SelectionChangeCommitted(object sender, EventArgs e)
        {
            HistoricCapturesFilter();
        }
        /// <summary>
        /// Passes the fetched event to FullCaptureRetrieved before wrapping it. The double-click
        /// handler then looks the capture up again through GetCapEvt.
        /// </summary>
        private static CapturesEventsPresenter RetrieveOneCapture(RDCapEvt e)
        {
            CapturesEventsPresenter.FullCaptureRetrieved(e);
        
            return new CapturesEventsPresenter(e);
        }           
        
        /// <summary>
        /// Shows the samples of one recorded capture, picked by the tick id in column 1. It uses
        /// any cached data from GetCapEvt, and when there is none it fetches the capture from the
        /// logger under a modal progress dialog.
        /// </summary>
        private void HistoricCapturesGridView_CellMouseDoubleClick(System.Object sender, DataGridViewCellMouseEventArgs e)
        {
            if (e.RowIndex < 0 || e.RowIndex >= HistoricCapturesGridView.Rows.Count)
                return;
            UInt64 tickid = Convert.ToUInt64(this.HistoricCapturesGridView.Rows[e.RowIndex].Cells[1].Value);
            var queryResult = CapturesEventsPresenter.GetCapEvt(tickid);
            if (queryResult == null || queryResult.val.Count == 0)
            {
                ModalProgressDialog progress = new ModalProgressDialog();
                progress.StartPosition = FormStartPosition.CenterParent;
                // Both callbacks fetch the same single capture by tickid.
                LoggerQuery<CapturesEventPresenter> query = new LoggerQuery<CapturesEventPresenter>(new DateTime(0), new DateTime(1),
                                                                                                             (s, ee) => RetrieveOneCapture(_connection.HistoricQuery.GetOneCapture(tickid)),
                                                                                                             (s, ee) => RetrieveOneCapture(_connection.HistoricQuery.GetOneCapture(tickid)));
                RunBackgroundQuery(progress, query, false);
                // The cache is read again after the background query because the result is reached
                // through GetCapEvt, not returned from the query.
                queryResult = CapturesEventsPresenter.GetCapEvt(tickid);
            }
            // A null result means the capture could not be fetched, while an empty val list means
            // it exists but holds no samples. Each case gets its own message.
            if (queryResult == null)
            {
                System.Windows.Forms.MessageBox.Show("Unable to retrieve capture data for tick " + tickid.ToString());
                return;
            }
            else if(queryResult.val.Count == 0)
            {
                System.Windows.Forms.MessageBox.Show("There is no capture data logged for tick " + tickid.ToString());
                return;
            }
            Int32 analog = (Int32)_realTimeCfg.capCfg.cap[(int)GetSelectedHistoricCapture(_realTimeCfg)].chan;
            // Analogue channels are numbered 8192 to 8223 and map to aip slots 0 to 31, so channel
            // 8195 reads aip[3]. A value outside that range falls back to the first channel.
            if (analog < 8192 || analog > 8223) analog = 8192;
            String anaScale = _realTimeCfg.anaCfg.aip[analog - 8192].anaScale.units;
            CaptureAnalogDataGridView.Columns.Clear();
            CaptureAnalogDataGridView.DataSource = CapturesEventPresenter.CreateDataTable(queryResult);
            CaptureAnalogDataGridView.Columns[0].AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            CaptureAnalogDataGridView.Columns[1].AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            CaptureAnalogDataGridView.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            CaptureAnalogDataGridView.MultiSelect = true;
            CaptureAnalogDataGridView.Columns[1].HeaderText = anaScale;
            
            HistoricCapturesChart.Series.Clear();
            Series series1 = new Series();
            series1.ChartType = SeriesChartType.Area;
            series1.Name = "Values (" + anaScale + ")";
            CapturesEventPresenter.CreateChartPoints(queryResult, series1.Points, anaScale);
            HistoricCapturesChart.Series.Add(series1);
            ChartArea chartArea = HistoricCapturesChart.ChartAreas[0];
            chartArea.CursorX.IsUserEnabled = true;
            chartArea.CursorX.IsUserSelectionEnabled = true;
            chartArea.CursorX.Interval = 0;
            chartArea.AxisX.CustomLabels.Clear();
            // The X values are time values that JavaTime turns into DateTime, so axis labels are
            // built by hand every 250 units. The axis minimum and maximum are set to the first and
            // last sample before the label range is widened below.
            UInt64 startTTime = (UInt64)series1.Points[0].XValue;
            UInt64 endTTime = (UInt64)series1.Points[series1.Points.Count() - 1].XValue;
            UInt64 customLabelInterval = 250;
            chartArea.AxisX.Minimum = startTTime;
            chartArea.AxisX.Maximum = endTTime;
            // The label range starts 1000 before the first sample, rounded down to a multiple of
            // 250, and ends 1250 after the last, also rounded down. For example, a start of 10130
            // gives 9000, and an end of 12040 gives 13290, then 13250.
            startTTime = startTTime - 1000ul - (startTTime % customLabelInterval);
            endTTime = endTTime + 1250ul;
            endTTime = endTTime - (endTTime % customLabelInterval);
            for (UInt64 i = startTTime; i < endTTime; i += customLabelInterval)
            {
                DateTime t = new JavaTime(i).DateTime;
                String label = String.Format(
                    "{0,2:HH}:{1,2:mm}:{2,2:ss}:{3,3:fff}", t, t, t, t);
                // Each label covers a band of 125 on either side of its tick, so neighbouring
                // labels meet without overlapping.
                chartArea.AxisX.CustomLabels.Add(i - (customLabelInterval / 2), i + (customLabelInterval / 2), label);
            }
            chartArea.AxisX.Interval = customLabelInterval;
            // The view is zoomed 200 beyond the widened label range at each end.
            chartArea.AxisX.ScaleView.Zoom(startTTime - 200ul, endTTime + 200ul);
            chartArea.AxisX.LabelStyle.Angle = -90;
            chartArea.AxisY.Title = anaScale;
            chartArea.AxisX.StripLines.Clear();
            // Shades the span from the trigger time (tim) to the end trigger time (etrigtim) in
            // translucent blue, with alpha 64 of 255.
            StripLine stripLine1 = new StripLine();
            stripLine1.IntervalType = DateTimeIntervalType.NotSet;
            stripLine1.StripWidth = queryResult.etrigtim - queryResult.tim;
            stripLine1.IntervalOffset = queryResult.tim;
            stripLine1.BackColor = Color.FromArgb(64, Color.Blue);
            chartArea.AxisX.StripLines.Add(stripLine1);
            
            HistoricCapturesChart.Legends.Clear();
            
            String name = _realTimeCfg.capCfg.cap[(int)GetSelectedHistoricCapture(_realTimeCfg)].name;
            String direction = CapturesEventsPresenter.CaptureDirectionString(queryResult.dir);
            String captrigformat = TxlProtoBuf.Utilities.JavaTime.DateTimeFrom(queryResult.starttim).ToString("HH:mm:ss.fff");
            String trigformat = TxlProtoBuf.Utilities.JavaTime.DateTimeFrom(queryResult.tim).ToString("HH:mm:ss.fff");
            String endtrigformat = TxlProtoBuf.Utilities.JavaTime.DateTimeFrom(queryResult.etrigtim).ToString("HH:mm:ss.fff");
            String heading = "";
            heading += "Capture '" + name + "' ";
            heading += "(";
            heading += direction;
            heading += ")";
            heading += " Triggered from " + trigformat;
            heading += " to ";
            heading += endtrigformat;
            heading += ". Total length ";
            // The total length counts each sample as 10 ms, so 150 values are shown as 1500ms.
            double captureLength = queryResult.val.Count * 10;
            heading += String.Format("{0}ms.", captureLength);

            this.CapturesRawDataGroupBox.Text = name + " (" + direction + ") " + captrigformat;
            this.HistoricCapturesChart.Titles.Clear();
            this.HistoricCapturesChart.Titles.Add(heading);
        }

        /// <summary>
        /// Moves the raw data grid to the first sample at or after the chart cursor. This relies on
        /// grid rows being in the same order as the chart points.
        /// </summary>
        private void HistoricCapturesChart_CursorPositionChanged(object sender, CursorEventArgs e)
        {
            // NaN is the position value for a cursor with no position, so nothing is changed.
            if (double.IsNaN(e.NewPosition)) return;
            int row = 0;
            for (; row < HistoricCapturesChart.Series[0].Points.Count(); row++)
            {
                if (e.NewPosition <= HistoricCapturesChart.Series[0].Points[row].XValue)
                {
                    break;
                }
            }
            // A cursor beyond the last point leaves the grid as it is.
            if (row >= HistoricCapturesChart.Series[0].Points.Count()) return;

            this.CaptureAnalogDataGridView.FirstDisplayedScrollingRowIndex = row;
            this.CaptureAnalogDataGridView.ClearSelection();
            this.CaptureAnalogDataGridView.Rows[row].Selected = true;
        }

        /// <summary>
        /// When the pointer is over the axis or tick marks, the chart is hit-tested again at the
        /// same spot for a data point. If one is found, that point's own tooltip is shown.
        /// </summary>
        private void HistoricCapturesChart_GetToolTipText(object sender, ToolTipEventArgs e)
        {
            switch (e.HitTestResult.ChartElementType)
            {
                case ChartElementType.Axis:
                case ChartElementType.TickMarks:
                
                    // Check selected series points
                    HitTestResult result = this.HistoricCapturesChart.HitTest(e.X, e.Y, ChartElementType.DataPoint);
                    
                    // Check selection point result type
                    if (result.ChartElementType == ChartElementType.DataPoint)
                    {
                        // Show point X,Y values as a tooltip
                        e.Text = result.Series.Points[result.PointIndex].ToolTip;
                    }
                    break;
            }
        }
        
        private void RealTimeStatusSplitter_SplitterMoved(object sender, SplitterEventArgs e)
        {
            // Keeps the splitter distance at 292 pixels or less. A larger value is pulled back
            // after the move.
            if (this.RealTimeStatusSplitter.SplitterDistance > 292)
                this.RealTimeStatusSplitter.SplitterDistance = 292;
        }
        
        private void RealTimeSpeedTrackBar_ValueChanged(object sender, EventArgs e)
        {
            // Inverts the trackbar, so moving it right gives a shorter interval. With a range of
            // 50..500, a value of 450 gives 100 ms.
            RealTimeSpeedMs = RealTimeSpeedTrackBar.Minimum - RealTimeSpeedTrackBar.Value + RealTimeSpeedTrackBar.Maximum;
            // A running rolling timer is restarted with the new interval so the change takes
            // effect at once. Otherwise only RealTimeSpeedMs is updated.
            if (this._realTimeRollingTimer != null)
            {
                this._realTimeSmpTimeoutMs = RealTimeSpeedMs;
                this._realTimeRollingTimer.Restart(this._realTimeSmpTimeoutMs);
            }
        }
        /// <summary>
        /// The kinds of historic data that can be requested, from analogue samples to error and
        /// unit parameter records.
        /// </summary>
        private enum HistoricDataType
        {
            Analogue, 
            
            Digital, 
            
            PairedAnalogue, 
            
            Error, 
            
            UnitParameters, 
        }

        /// <summary>
        /// The UI states the form can be in, from no connection through command, config and
        /// non-real-time modes.
        /// </summary>
        public enum UiStateEnum
        {
            StopConnection,

            Command,

            Config,

            NonRealTime,
        }

        /// <summary>
        /// A callback with no arguments and no return value.
        /// </summary>
        private delegate void FlashLedCallback();
    }
}

/*
 * Fetches historic logger data for a chosen time window and shows it in the historic tabs, and
 * handles the configuration tree, chart and command buttons that share the form's connection
 * state. Each refresh builds a LoggerQuery whose delegates turn a (start, end) window into a
 * presenter via _connection.HistoricQuery. It then passes the query to RunBackgroundQuery, which
 * blocks behind a modal progress dialog. Only after that does it read query.EventTable into a grid
 * and, for EBI Track analogue data, into EbiTrackChart. EBI Track refreshes first turn the
 * selected unit and channel into a historic code and dispatch on the data type that code maps to.
 * The connection-type buttons and the command handlers read and update _isConnectionUsb and
 * _hasThisLoggerConfig.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;
using TxlProtoBuf.GeneratedProtoBufCode;

namespace dPanel.UI
{
    public partial class Form1
    {
        /// <summary>
        /// Both delegates given to LoggerQuery fetch digital events for the window they receive.
        /// The grid is bound only after RunBackgroundQuery returns, because EventTable is filled by
        /// the background worker.
        /// </summary>
        private void RefreshHistoricDigitalData(ModalProgressDialog dlg, DateTime startTime, DateTime endTime)
        {
            ViewModel.QueryResults.LoggerQuery<ViewModel.QueryResults.DigitalEventPresenter> query =
                new ViewModel.QueryResults.LoggerQuery<ViewModel.QueryResults.DigitalEventPresenter>(startTime, endTime,
                                                                                                     (start, end) => ReceiveDigitalEvents(_connection.HistoricQuery.GetHistoricDigitalEvents(start, end)),
                                                                                                     (start, end) => ReceiveDigitalEvents(_connection.HistoricQuery.GetHistoricDigitalEvents(start, end)));
            // Blocks until the progress dialog closes, so query.EventTable is complete, or empty
            // after a failure or cancel, by the next line.
            RunBackgroundQuery(dlg, query);
            // Binds a table built from the events and _realTimeCfg. It is passed the real-time
            // configuration alongside the events.
            DigitalDataGridView.DataSource = ViewModel.QueryResults.DigitalEventsPresenter.CreateLoggerDataTable(
                query.EventTable, _realTimeCfg);
            // Column 3 is left at its default weight; only columns 0, 1, 2 and 4 are set, so these
            // indexes rely on the column order of the generated table.
            DigitalDataGridView.Columns[0].FillWeight = 25;
            DigitalDataGridView.Columns[1].FillWeight = 50;
            DigitalDataGridView.Columns[2].FillWeight = 20;
            DigitalDataGridView.Columns[4].FillWeight = 50;
        }

        /// <summary>
        /// A null event set gives a null presenter rather than an empty one; the same pattern is
        /// used by every Receive helper in this file.
        /// </summary>
        private static ViewModel.QueryResults.SyslogsPresenter ReceiveSyslogEvents(RDSyslogs events)
        {
            return events != null ? new ViewModel.QueryResults.SyslogsPresenter(events) : null;
        }

        /// <summary>
        /// Same flow as the digital refresh, but the table is built from the events alone, without
        /// _realTimeCfg.
        /// </summary>
        private void RefreshHistoricSyslogData(ModalProgressDialog dlg, DateTime startTime, DateTime endTime)
        {
            ViewModel.QueryResults.LoggerQuery<ViewModel.QueryResults.SyslogPresenter> query =
                new ViewModel.QueryResults.LoggerQuery<ViewModel.QueryResults.SyslogPresenter>(startTime, endTime,
                                                                                               (start, end) => ReceiveSyslogEvents(_connection.HistoricQuery.GetHistoricSyslogEvents(start, end)),
                                                                                               (start, end) => ReceiveSyslogEvents(_connection.HistoricQuery.GetHistoricSyslogEvents(start, end)));
            RunBackgroundQuery(dlg, query);
            SyslogDataGridView.DataSource = ViewModel.QueryResults.SyslogsPresenter.CreateDataTable(query.EventTable);
            SyslogDataGridView.Columns[0].FillWeight = 25;
            SyslogDataGridView.Columns[1].FillWeight = 10;
            SyslogDataGridView.Columns[2].FillWeight = 50;
        }

        /// <summary>
        /// Needs both a unit and a channel; if either is missing it shows a message and returns
        /// without touching the chart or grid.
        /// </summary>
        private void RefreshHistoricEbiTrackData(ModalProgressDialog dlg, DateTime startTime, DateTime endTime)
        {
            if (EbiTrackUnitComboBox.SelectedIndex == -1 || string.IsNullOrEmpty(EbiTrackChannelComboBox.Text))
            {
                SimpleMessageBox.Show("Please select an EBI Track unit and a channel first.");
                return;
            }

            // Both series are cleared up front because only some of the dispatched refreshes
            // redraw the chart; otherwise points from a previous channel could remain.
            EbiTrackChart.Series[0].Points.Clear();
            EbiTrackChart.Series[1].Points.Clear();
            // The unit number is simply the combo box position, so the order of items in
            // EbiTrackUnitComboBox defines the unit numbering.
            var unit = (uint)EbiTrackUnitComboBox.SelectedIndex;
            uint historicCode = EbiTrackHistoricOptions.GetCode(EbiTrackChannelComboBox.Text);
            uint channel = Utility.Sa380ChannelCreator.Create(unit, historicCode);
            // GetDataTypeFromChannelNumber is given the bare historic code, not the combined
            // channel; it throws for a code it does not recognise.
            switch (GetDataTypeFromChannelNumber(historicCode))
            {
                case HistoricDataType.Analogue:
                    RefreshHistoricAnalogueEbiTrackData(dlg, startTime, endTime, channel);
                    break;
                case HistoricDataType.PairedAnalogue:
                    RefreshHistoricPairedAnalogueEbiTrackData(dlg, startTime, endTime, channel);
                    break;
                case HistoricDataType.Error:
                    // The error refresh takes the unit rather than the combined channel and builds
                    // its own channel value from it.
                    RefreshHistoricEbiTrackErrorData(dlg, startTime, endTime, unit);
                    break;
                case HistoricDataType.UnitParameters:
                    RefreshHistoricEbiTrackUnitParametersData(dlg, startTime, endTime, channel);
                    break;
                case HistoricDataType.Digital:
                    RefreshHistoricDigitalEbiTrackData(dlg, startTime, endTime, channel);
                    break;
            }
        }

        /// <summary>
        /// Maps a historic code to the kind of data it returns. For example, 27 returns
        /// PairedAnalogue and 15 returns UnitParameters. Any code outside the eight listed values
        /// throws instead of falling back to a default.
        /// </summary>
        private static HistoricDataType GetDataTypeFromChannelNumber(uint channel)
        {
            const uint temperature = 1;
            const uint vpsu = 2;
            const uint log10SidebandCurrent = 31;
            const uint vrelr = 27;
            const uint log10CurrentV2s = 29;
            const uint him = 20;
            const uint parameters = 15;
            const uint digital = 0;

            if (channel == temperature || channel == vpsu || channel == log10SidebandCurrent)
            {
                return HistoricDataType.Analogue;
            }
            if (channel == vrelr || channel == log10CurrentV2s)
            {
                return HistoricDataType.PairedAnalogue;
            }
            if (channel == him)
            {
                return HistoricDataType.Error;
            }
            if (channel == parameters)
            {
                return HistoricDataType.UnitParameters;
            }
            if (channel == digital)
            {
                return HistoricDataType.Digital;
            }
            throw new Exception("Unknown channel number: " + channel);
        }

        /// <summary>
        /// Loads single-value analogue events for one combined channel into the grid and the chart,
        /// then labels the Y axis from the channel's low byte.
        /// </summary>
        private void RefreshHistoricAnalogueEbiTrackData(ModalProgressDialog dlg, DateTime startTime, DateTime endTime, uint channel)
        {
            var query = new ViewModel.QueryResults.LoggerQuery<ViewModel.QueryResults.AnalogueEventPresenter>(startTime, endTime,
                                                                                                              (start, end) => ReceiveAnalogueEvents(_connection.HistoricQuery.GetEbiTrackHistoricAnalogueEvents(channel, start, end)),
                                                                                                              (start, end) => ReceiveAnalogueEvents(_connection.HistoricQuery.GetEbiTrackHistoricAnalogueEvents(channel, start, end)));
            RunBackgroundQuery(dlg, query);
            // Masks the combined channel to its low 8 bits; the result is matched against the same
            // codes that GetDataTypeFromChannelNumber treats as Analogue.
            uint channelValue = (channel & 0xFF);
            EbiTrackDataGridView.DataSource = ViewModel.QueryResults.AnalogueEventsPresenter.CreateDataTable(query.EventTable, channelValue);
            // Shows the value column with three decimal places.
            EbiTrackDataGridView.Columns[2].DefaultCellStyle.Format = "F3";
            ViewModel.QueryResults.AnalogueEventsPresenter.AddEventsToChart(query.EventTable, EbiTrackChart);
            const uint temperature = 1;
            const uint vpsu = 2;
            const uint log10SidebandCurrent = 31;
            // A low byte other than 1, 2 or 31 matches no case, so the Y-axis title keeps whatever
            // an earlier refresh set.
            switch (channelValue)
            {
                case temperature:
                    SetEbiTrackChartYAxisLabel("Temperature (°C)");
                    break;
                case vpsu:
                    SetEbiTrackChartYAxisLabel("Vpsu (V)");
                    break;
                case log10SidebandCurrent:
                    SetEbiTrackChartYAxisLabel("Ave. Side-band Current (mA)");
                    break;
            }
            // A single series needs no legend; the chart panel is shown because other refreshes
            // collapse it.
            DisableEbiTrackChartLegend();
            ShowEbiTrackChart();
        }

        /// <summary>
        /// Digital EBI Track events are shown only as a grid, so the chart panel is collapsed and
        /// its legend turned off.
        /// </summary>
        private void RefreshHistoricDigitalEbiTrackData(ModalProgressDialog dlg, DateTime startTime, DateTime endTime, uint channel)
        {
            var query = new ViewModel.QueryResults.LoggerQuery<ViewModel.QueryResults.DigitalEventPresenter>(startTime, endTime,
                                                                                                              (start, end) => ReceiveDigitalEvents(_connection.HistoricQuery.GetEbiTrackHistoricDigitalEvents(channel, start, end)),
                                                                                                              (start, end) => ReceiveDigitalEvents(_connection.HistoricQuery.GetEbiTrackHistoricDigitalEvents(channel, start, end)));
            RunBackgroundQuery(dlg, query);
            EbiTrackDataGridView.DataSource = ViewModel.QueryResults.DigitalEventsPresenter.CreateEbiTrackDataTable(query.EventTable, _realTimeCfg);
            EbiTrackDataGridView.Columns[0].FillWeight = 25;
            EbiTrackDataGridView.Columns[1].FillWeight = 50;
            EbiTrackDataGridView.Columns[2].FillWeight = 20;
            DisableEbiTrackChartLegend();
            HideEbiTrackChart();
        }

        static private ViewModel.QueryResults.EbiTrackUnitEventsPresenter ReceiveEbiTrackUnitEvents(RDEbiUnitEvts events)
        {
            return events != null ? new ViewModel.QueryResults.EbiTrackUnitEventsPresenter(events) : null;
        }

        /// <summary>
        /// Unit-parameter events are shown as a grid whose columns all get the same weight of 100,
        /// so they share the width equally whatever their number.
        /// </summary>
        private void RefreshHistoricEbiTrackUnitParametersData(ModalProgressDialog dlg, DateTime startTime, DateTime endTime, uint channel)
        {
            var query = new ViewModel.QueryResults.LoggerQuery<ViewModel.QueryResults.EbiTrackUnitEventPresenter>(startTime, endTime,
                                                                                                                  (start, end) => ReceiveEbiTrackUnitEvents(_connection.HistoricQuery.GetEbiTrackHistoricEbiTrackUnitEvents(channel, start, end)),
                                                                                                                  (start, end) => ReceiveEbiTrackUnitEvents(_connection.HistoricQuery.GetEbiTrackHistoricEbiTrackUnitEvents(channel, start, end)));
            RunBackgroundQuery(dlg, query);
            EbiTrackDataGridView.DataSource = ViewModel.QueryResults.EbiTrackUnitEventsPresenter.CreateDataTable(query.EventTable);
            foreach (DataGridViewColumn column in EbiTrackDataGridView.Columns)
            {
                column.FillWeight = 100;
            }
            DisableEbiTrackChartLegend();
            HideEbiTrackChart();
        }

        private static ViewModel.QueryResults.EbiTrackErrorCodeEventsPresenter ReceiveEbiTrackErrorEvents(RDEbiErEvts events)
        {
            return events != null ? new ViewModel.QueryResults.EbiTrackErrorCodeEventsPresenter(events) : null;
        }

        /// <summary>
        /// Builds its own channel value and ignores endTime, always querying the one day that
        /// starts at startTime.
        /// </summary>
        private void RefreshHistoricEbiTrackErrorData(ModalProgressDialog dlg, DateTime startTime, DateTime endTime, uint unit)
        {
            // Parses the binary string in base 2 and ORs in the unit shifted left by 10 bits, so
            // the unit number lands from bit 10 upward.
            var errorChannel = Convert.ToUInt32("1010001000010100", 2) | (unit << 10);
            var query = new ViewModel.QueryResults.LoggerQuery<ViewModel.QueryResults.EbiTrackErrorCodeEventPresenter>(startTime, startTime.AddDays(1),
                                                                                                                        (start, end) => ReceiveEbiTrackErrorEvents(_connection.HistoricQuery.GetEbiTrackHistoricEbiTrackErrorEvents(errorChannel, start, end)),
                                                                                                                        (start, end) => ReceiveEbiTrackErrorEvents(_connection.HistoricQuery.GetEbiTrackHistoricEbiTrackErrorEvents(errorChannel, start, end)));
            RunBackgroundQuery(dlg, query);
            EbiTrackDataGridView.DataSource = ViewModel.QueryResults.EbiTrackErrorCodeEventsPresenter.CreateDataTable(query.EventTable);
            // Column 0 shows time of day with milliseconds and column 2 a full date and time, so
            // the column order of the generated table matters.
            EbiTrackDataGridView.Columns[0].DefaultCellStyle.Format = "HH:mm:ss.fff";
            EbiTrackDataGridView.Columns[2].DefaultCellStyle.Format = "yyyy-MM-dd HH:mm:ss";
            DisableEbiTrackChartLegend();
            HideEbiTrackChart();
        }

        private static ViewModel.QueryResults.PairedAnalogueEventsPresenter ReceivePairedAnalogueEvents(RDAnaPrEvts events)
        {
            return events != null ? new ViewModel.QueryResults.PairedAnalogueEventsPresenter(events) : null;
        }

        /// <summary>
        /// Loads paired analogue events, where each record carries two values. These are drawn as
        /// two named series with a legend, and the same two values fill grid columns 1 and 2.
        /// </summary>
        private void RefreshHistoricPairedAnalogueEbiTrackData(ModalProgressDialog dlg, DateTime startTime, DateTime endTime, uint channel)
        {
            var query = new ViewModel.QueryResults.LoggerQuery<ViewModel.QueryResults.PairedAnalogueEventPresenter>(startTime, endTime,
                                                                                                                    (start, end) => ReceivePairedAnalogueEvents(_connection.HistoricQuery.GetEbiTrackHistoricPairedAnalogueEvents(channel, start, end)),
                                                                                                                    (start, end) => ReceivePairedAnalogueEvents(_connection.HistoricQuery.GetEbiTrackHistoricPairedAnalogueEvents(channel, start, end)));
            RunBackgroundQuery(dlg, query);
            // Low 8 bits of the combined channel; 27 and 29 are the codes
            // GetDataTypeFromChannelNumber classes as PairedAnalogue.
            var channelValue = (channel & 0xFF);
            EbiTrackDataGridView.DataSource = ViewModel.QueryResults.PairedAnalogueEventsPresenter.CreateDataTable(channelValue, query.EventTable);
            EbiTrackDataGridView.Columns[1].DefaultCellStyle.Format = "F1";
            EbiTrackDataGridView.Columns[2].DefaultCellStyle.Format = "F1";
            // Any low byte other than 27 gets the side-band names, so 29 and any unexpected value
            // share them.
            string upperSeriesName = channelValue == 27 ? "Relay Voltage" : "Upper Side-band Current";
            string lowerSeriesName = channelValue == 27 ? "Relay Current" : "Lower Side-band Current";
            // Series names are set before AddEventsToChart runs at the end, so the legend enabled
            // below shows these names.
            EbiTrackChart.Series[0].Name = upperSeriesName;
            EbiTrackChart.Series[1].Name = lowerSeriesName;
            // A value other than 27 or 29 leaves the previous Y-axis title in place.
            switch (channelValue)
            {
                case 27:
                    SetEbiTrackChartYAxisLabel("Relay Voltage/Current (V/mA)");
                    break;
                case 29:
                    SetEbiTrackChartYAxisLabel("Side-band Current (ma)");
                    break;
            }
            EnableEbiTrackChartLegend();
            ShowEbiTrackChart();
            ViewModel.QueryResults.PairedAnalogueEventsPresenter.AddEventsToChart(query.EventTable, EbiTrackChart);
        }

        /// <summary>
        /// Runs the query on a BackgroundWorker while the modal dialog is shown. ShowDialog blocks
        /// until the dialog closes, so Result and EventTable are read only after the worker has
        /// finished or been cancelled. An empty successful result shows a message unless
        /// suppressErrors is set; any other result shows the query's error message.
        /// </summary>
        private static void RunBackgroundQuery(ModalProgressDialog dlg, ViewModel.QueryResults.LoggerQueryResult query, bool suppressErrors = false)
        {
            // A fresh worker is created per query, so event handlers never pile up across
            // refreshes.
            var backgroundWorker = new BackgroundWorker
            {
                WorkerReportsProgress = true,
                WorkerSupportsCancellation = true
            };
            // The query is given the worker, along with the progress and cancellation support
            // enabled on it.
            query.BackgroundWorker = backgroundWorker;
            // DoQuery runs on the worker thread. Progress and completion events are routed to the
            // dialog so it can update and close itself.
            backgroundWorker.DoWork += (sender, e) => query.DoQuery();
            backgroundWorker.ProgressChanged += dlg.UpdateProgress;
            backgroundWorker.RunWorkerCompleted += dlg.RunCompleted;
            // The dialog starts and cancels the worker through these delegates. They are set
            // before ShowDialog so they exist by the time the dialog shows.
            dlg.StartEvent = backgroundWorker.RunWorkerAsync;
            dlg.StopEvent = backgroundWorker.CancelAsync;
            dlg.ShowDialog();

            // Success with zero events is treated as a soft case: a message is shown, but the
            // caller still binds the empty table.
            if (query.Result == ViewModel.QueryResults.QueryResult.Success && query.EventTableCount == 0)
            {
                if (!suppressErrors)
                    SimpleMessageBox.Show("There are no events stored on the logger for that query.");
            }
            else if (query.Result != ViewModel.QueryResults.QueryResult.Success)
            {
                SimpleMessageBox.Show(query.ErrorMessage);
            }
        }

        /// <summary>
        /// Always writes to the first chart area's primary Y axis; the helpers below likewise act
        /// only on index 0 of chart areas and legends.
        /// </summary>
        private void SetEbiTrackChartYAxisLabel(string yAxisLabel)
        {
            EbiTrackChart.ChartAreas[0].AxisY.Title = yAxisLabel;
        }

        private void SetEbiTrackChartY2AxisLabel(string yAxisLabel)
        {
            EbiTrackChart.ChartAreas[0].AxisY2.Title = yAxisLabel;
        }

        private void EnableEbiTrackChartLegend()
        {
            EbiTrackChart.Legends[0].Enabled = true;
        }

        private void DisableEbiTrackChartLegend()
        {
            EbiTrackChart.Legends[0].Enabled = false;
        }

        private void ShowEbiTrackChart()
        {
            // The chart lives in Panel1 of the split container, so collapsing Panel1 hides the
            // chart and leaves the grid.
            HistoricEbiTrackSplitContainer.Panel1Collapsed = false;
        }

        private void HideEbiTrackChart()
        {
            HistoricEbiTrackSplitContainer.Panel1Collapsed = true;
        }

        private void HistoricRefreshButton_Click(object sender, EventArgs e)
        {
            RefreshCommand();
        }

        /// <summary>
        /// Fires when the date picker's drop-down closes. It does nothing while disconnected or if
        /// SetSelectedPort(false) fails.
        /// </summary>
        private void HistoricDateTimePicker_CloseUp(object sender, EventArgs e)
        {
            if (!_connection.IsConnected)
                return;

            if (!SetSelectedPort(false))
                return;

            Focus();
            // Data is cleared before the tab checks, so a tab whose selections are incomplete is
            // left empty rather than showing results for the old window.
            ClearHistoricData();

            // The analogue tab needs a chosen channel and the EBI Track tab needs both a unit and
            // a channel; the digital and syslog tabs refresh with no selection.
            if (HistoricAnalogTabPage == HistoricTabControl.SelectedTab && HistoricChannelComboBox.SelectedIndex != -1)
            {
                RefreshCommand();
            }
            else if (HistoricDigitalTabPage == HistoricTabControl.SelectedTab)
            {
                RefreshCommand();
            }
            else if (HistoricSyslogTabPage == HistoricTabControl.SelectedTab)
            {
                RefreshCommand();
            }
            else if (HistoricEbiTrackTabPage == HistoricTabControl.SelectedTab &&
                     EbiTrackChannelComboBox.SelectedIndex != -1 && EbiTrackUnitComboBox.SelectedIndex != -1)
            {
                RefreshCommand();
            }
        }

        private void GeneralTreeView_DoubleClick(object sender, EventArgs e)
        {
            // Double-click, Return and F2 all share one edit path, so the rules for what can be
            // edited live only in GeneralTreeView_EditSelectedNode.
            GeneralTreeView_EditSelectedNode((DropDownTreeView)sender);
        }

        private void GeneralTreeView_AfterLabelEdit(object sender, NodeLabelEditEventArgs e)
        {
            Debug.WriteLine("UI:GeneralTreeView_AfterLabelEdit");
            var view = (TreeView)sender;
            // A null label means the user cancelled the edit, so validation is skipped and only
            // the cleanup at the end runs.
            if (e.Label != null)
            {
                // Accepts either a bare value or a full "name = value" line. For example, "Sample
                // Period = 50" and "50" both give "50".
                var newNodeText = e.Label.IndexOf('=') == -1 ? e.Label.Trim() : e.Label.Substring(e.Label.IndexOf('=') + 1).Trim();
                string errorMessage = _validation.ValidateByName(newNodeText, e.Node.Name);
                if (!string.IsNullOrEmpty(errorMessage))
                {
                    SimpleMessageBox.Show(errorMessage);
                }
                else
                {
                    errorMessage = _validation.ValidateCombinationByName(newNodeText, e.Node.Name, view.Nodes);
                    // A message containing "Warning" still applies the new value, as an empty
                    // message does. The node's text before its first '=' is kept: "Sample Period =
                    // 10" becomes "Sample Period = 50".
                    if (errorMessage == string.Empty || errorMessage.IndexOf("Warning", StringComparison.Ordinal) != -1)
                        e.Node.Text = e.Node.Text.Substring(0, e.Node.Text.IndexOf('=')) + "= " + newNodeText;
                    // ConfigChanged(true) is only called when validation returned no message at
                    // all; a warning applies the text and shows the message instead.
                    if (errorMessage != string.Empty)
                        SimpleMessageBox.Show(errorMessage);
                    else
                        ConfigChanged(true);
                }
            }
            // The typed label is always cancelled because the node text was already rebuilt above.
            // Letting the edit commit would overwrite it with the raw input.
            e.CancelEdit = true;
            e.Node.EndEdit(true);
            // Turns label editing back off; GeneralTreeView_EditSelectedNode turns it on only for
            // the single edit it starts.
            view.LabelEdit = false;
        }

        private void GeneralTreeView_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar != (char)Keys.Return) return;
            GeneralTreeView_EditSelectedNode((DropDownTreeView)sender);
        }

        private void GeneralTreeView_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode != Keys.F2) return;
            GeneralTreeView_EditSelectedNode((DropDownTreeView)sender);
        }

        private void GeneralTreeView_EditSelectedNode(DropDownTreeView view)
        {
            // Root nodes (no parent) and an empty selection are never editable.
            if (view.SelectedNode == null || view.SelectedNode.Parent == null)
                return;
            if (view.SelectedNode is DropDownTreeNode)
            {
                // Drop-down nodes get a list instead of text editing, which is how enum-like
                // values are picked.
                view.ShowDropDownList((DropDownTreeNode)view.SelectedNode, false);
            }
            else
            {
                if (view.SelectedNode.IsEditing) return;
                // these nodes cannot have text edited
                if (view.SelectedNode.Name == "" || string.Compare(DataValidator.GetTypeName(view.SelectedNode.Name), "enum", StringComparison.OrdinalIgnoreCase) == 0 || string.Compare(DataValidator.GetTypeName(view.SelectedNode.Name), "bool", StringComparison.OrdinalIgnoreCase) == 0)
                    return;
                // LabelEdit must be enabled before BeginEdit, otherwise the tree view will not
                // start editing.
                view.LabelEdit = true;
                view.SelectedNode.BeginEdit();
            }
        }

        private void GeneralTreeView_MouseMove(object sender, MouseEventArgs e)
        {
            var view = (TreeView)sender;
            TreeNode node = view.GetNodeAt(e.X, e.Y);
            if (node != null)
            {
                string message;

                // Shows the sample frequency derived from the period, assumed to be in
                // milliseconds, using integer division. A period of 20 gives 1000 / 20 = 50 Hz,
                // and 3 gives 333 Hz; 0 gives the invalid message instead of dividing.
                if (string.Compare(node.Name, "Sample Period_uint", StringComparison.OrdinalIgnoreCase) == 0)
                {
                    uint val = uint.Parse(ConfigBinding.ParseValue(node.Text));
                    if (val != 0)
                        message = "Sample frequency " + (1000 / val).ToString(CultureInfo.InvariantCulture) + " Hz";
                    else
                        message = "Sample frequency is invalid!";
                }
                else if (string.Compare(node.Name, "Averaging Group Size_uint", StringComparison.OrdinalIgnoreCase) == 0)
                {
                    // Multiplies group size by the sample period found anywhere in the tree, then
                    // applies the same integer division. A group of 4 at a period of 20 gives 80,
                    // so 1000 / 80 = 12 Hz.
                    uint val = uint.Parse(ConfigBinding.ParseValue(node.Text)) * uint.Parse(ConfigBinding.ParseValue(view.Nodes.Find("Sample Period_uint", true)[0].Text));
                    if (val != 0)
                        message = "Averaged frequency " + (1000 / val).ToString(CultureInfo.InvariantCulture) + " Hz";
                    else
                        message = "Averaged frequency is invalid!";
                }
                else if (string.Compare(node.Name, "smpmethod_enum", StringComparison.OrdinalIgnoreCase) == 0)
                {
                    // Three texts indexed by the drop-down's selected position, so their order
                    // must match the order of the sample-method items.
                    var smpMethodTexts = new[] { "Simple averaging", "Usually for AC electrical signals", "Usually for rectified DC signals\ne.g. points or track circuit current" };
                    message = smpMethodTexts[((DropDownTreeNode)node).ComboBox.SelectedIndex];
                }
                else
                {
                    // Any node without a special message clears the tooltips and returns early, so
                    // the show logic below only runs for the three named settings.
                    GeneralTreeViewToolTip.RemoveAll();
                    return;
                }

                string tooltip = GeneralTreeViewToolTip.GetToolTip(view);
                // Shows the tooltip, offset from the pointer, only when the message differs from
                // the one GetToolTip returns for the view.
                if (!message.Equals(tooltip))
                    GeneralTreeViewToolTip.Show(message, view, e.X + 10, e.Y + 20);
            }
            else
            {
                GeneralTreeViewToolTip.RemoveAll();
            }
        }

        private void GeneralTreeView_MouseLeave(object sender, EventArgs e)
        {
            var view = (TreeView)sender;
            string tooltip = GeneralTreeViewToolTip.GetToolTip(view);
            // Clears the view's tooltip text only if there is any when the pointer leaves the
            // tree.
            if (!tooltip.Equals(""))
                GeneralTreeViewToolTip.SetToolTip(view, String.Empty);
        }

        private void EbiTrackUnitComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Refreshes only when connected and both a unit and a channel are chosen; the channel
            // handler below keeps the same rule from the other side.
            if (!_connection.IsConnected || EbiTrackUnitComboBox.SelectedIndex == -1 || string.IsNullOrEmpty(EbiTrackChannelComboBox.Text)) return;
            RefreshCommand();
        }

        private void EbiTrackChannelComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (!_connection.IsConnected || EbiTrackChannelComboBox.SelectedIndex == -1 || EbiTrackUnitComboBox.SelectedIndex == -1)
                return;

            RefreshCommand();
        }

        private void HistoricChannelComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (!_connection.IsConnected || HistoricChannelComboBox.SelectedIndex == -1)
                return;

            RefreshCommand();
        }

        private void EbiTrackChart_CursorPositionChanged(object sender, CursorEventArgs e)
        {

            // A NaN position means the cursor has no position, so there is nothing to match.
            if (double.IsNaN(e.NewPosition)) return;
            // Finds a point in the first series whose X value equals the cursor position within
            // 0.00001, allowing for floating-point rounding.
            var dataPoint = EbiTrackChart.Series[0].Points.Where(dp => Math.Abs(dp.XValue - e.NewPosition) < 0.00001);
            if (!dataPoint.Any()) return;
            int index = EbiTrackChart.Series[0].Points.IndexOf(dataPoint.First());
            // Uses the point's index in the series as a grid row index, so this only lines up if
            // the grid rows and the series points are in the same order.
            EbiTrackDataGridView.FirstDisplayedScrollingRowIndex = index;
        }

        private void Chart_MouseUp(object sender, MouseEventArgs e)
        {
            if (e.Button != MouseButtons.Right) return;
            var chart = (Chart)sender;
            // A right-click resets the X-axis zoom of the first chart area; passing 0 resets every
            // saved zoom level rather than undoing just one.
            chart.ChartAreas[0].AxisX.ScaleView.ZoomReset(0);
        }

        private void UsbButton_Click(object sender, EventArgs e)
        {
            // The transport cannot be switched while connected; the click is ignored until the
            // connection is closed.
            if (_connection.IsConnected)
                return;
            _isConnectionUsb = true;
            UsbButton.Checked = true;
            TcpButton.Checked = false;
            ConnectionToolStripLabel.Text = "Port:";
            // USB uses the port combo box and TCP a free-text IP address, so only one address
            // control is visible at a time.
            AddressComboBox.Visible = true;
            IpAddressTextBox.Visible = false;
        }

        private void TcpButton_Click(object sender, EventArgs e)
        {
            if (_connection.IsConnected)
                return;
            _isConnectionUsb = false;
            TcpButton.Checked = true;
            UsbButton.Checked = false;
            ConnectionToolStripLabel.Text = "IP address:";
            AddressComboBox.Visible = false;
            IpAddressTextBox.Visible = true;
        }

        private void SetTimeButton_Click(object sender, EventArgs e)
        {
            _commandsPresenter.SetUserSelectedDateTime();
        }

        private void SetTimeComputerButton_Click(object sender, EventArgs e)
        {
            _commandsPresenter.SetComputerDateTime();
        }

        private void SetTimeSyncButton_Click(object sender, EventArgs e)
        {
            _commandsPresenter.SendNtpSyncRequest();
        }

        private void EraseSdCardButton_Click(object sender, EventArgs e)
        {
            _commandsPresenter.SendEraseSdCardRequest();
        }

        private void RebootButton_Click(object sender, EventArgs e)
        {
            // After a reboot request the form always disconnects itself, whatever the connection
            // type.
            _commandsPresenter.SendRebootRequest();
            DisconnectCommand(false);
        }

        private void RestartCommsButton_Click(object sender, EventArgs e)
        {
            _commandsPresenter.SendRestartCommsRequest();
            // Over TCP the form disconnects after asking the logger to restart comms; over USB the
            // connection is kept.
            if (!_isConnectionUsb)
            {
                DisconnectCommand(false);
            }
        }

        private void DefaultConfigButton_Click(object sender, EventArgs e)
        {
            _commandsPresenter.SendRevertConfigRequest();
            // Clears the flag after the logger is told to revert its configuration, so the form no
            // longer treats its copy of the logger's configuration as current.
            _hasThisLoggerConfig = false;
            // Like RestartCommsButton_Click, this disconnects only on a TCP connection.
            if (!_isConnectionUsb)
            {
                DisconnectCommand(false);
            }
        }

        private void ClearCommsQueueButton_Click(object sender, EventArgs e)
        {
            _commandsPresenter.SendClearCommsQueueRequest();
        }

        private void FirmwareSelectButton_Click(object sender, EventArgs e)
        {
            _firmwareUpgradePresenter.LoadFirmwarePackage();
        }

        private void UpgradeButton_Click(object sender, EventArgs e)
        {
            _firmwareUpgradePresenter.UpgradeFirmware();
        }
    }
}

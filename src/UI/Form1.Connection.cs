using System;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.Globalization;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using System.Xml.Serialization;
using dPanel.ProtoRPC;
using dPanel.Utility;
using dPanel.ViewModel;
using TxlProtoBuf.GeneratedProtoBufCode;
using TxlProtoBuf.Utilities;
using dPanel.ViewModel.Status;
using dPanel.ViewModel.QueryResults;

#pragma warning disable 618

namespace dPanel.UI
{
    public partial class Form1 : Form, UserInteraction, FileNameProvider
    {
        

        private void UpdateStatus(RDStat stat)
        {
           _realTimeStatus = stat;
            var statusPresenter = new StatusPresenter(stat);

            LoggerIntTempLabel.Text = statusPresenter.Temperature;
            LoggerVcc15Label.Text = statusPresenter.VoltageLevelOfVcc15;
            MasterVersionLabel.Text = statusPresenter.MasterFirmwareVersion;
            SlaveVersionLabel.Text = statusPresenter.SlaveFirmwareVersion;
            FirmwareActiveLabel.Text = string.Format("{0}-{1}", statusPresenter.MasterFirmwareVersion, statusPresenter.SlaveFirmwareVersion);

            if (statusPresenter.SdCardStatus != null)
            {
                SdCardLabel.Text = statusPresenter.SdCardStatus.CardStatus;
                IntSramLabel.Text = statusPresenter.SdCardStatus.InternalRamStatus;
                ExtSram1Label.Text = statusPresenter.SdCardStatus.SerialRam1Status;
                ExtSram2Label.Text = statusPresenter.SdCardStatus.SerialRam2Status;
            }
            else
            {
                SdCardLabel.Text = "-";
                IntSramLabel.Text = "-";
                ExtSram1Label.Text = "-";
                ExtSram2Label.Text = "-";
            }


            MasterStartupLabel.Text = statusPresenter.MasterStartTime;
            SlaveStartupLabel.Text = statusPresenter.SlaveStartTime;
            SlaveStateLabel.Text = statusPresenter.SlaveProcessorRunState;

            if (statusPresenter.CommsClientStatus != null)
            {
                MimosaStateLabel.Text = statusPresenter.CommsClientStatus.MimosaClientStatus;
                MimosaSendStateLabel.Text = statusPresenter.CommsClientStatus.MimosaSendStatus;
                MimosaRetriesLabel.Text = statusPresenter.CommsClientStatus.NumberOfRetries.ToString(CultureInfo.InvariantCulture);
                MimosaTimeoutLabel.Text = statusPresenter.CommsClientStatus.MimosaTimeout;
            }
            else
            {
                MimosaStateLabel.Text = "-";
                MimosaSendStateLabel.Text = "-";
                MimosaRetriesLabel.Text = "-";
                MimosaTimeoutLabel.Text = "-";
            }

            MimosaClientLastConnectLabel.Text = statusPresenter.MimosaLastConnectionTime;
            MimosaEventCountLabel.Text = statusPresenter.NumberOfWaitingPushEvents;
            if (statusPresenter.CommsServerStatus != null)
            {
                MimosaSrvStateLabel.Text = statusPresenter.CommsServerStatus.ServerStatus;
                MimosaSrvCallingIpLabel.Text = statusPresenter.CommsServerStatus.LastConnectedIpAddress;
            }
            else
            {
                MimosaSrvStateLabel.Text = "-";
                MimosaSrvCallingIpLabel.Text = "-";
            }
            if (statusPresenter.FtpClientStatus != null)
            {
                FtpStateLabel.Text = statusPresenter.FtpClientStatus.FtpStatus;
                FtpDownloadTimeLabel.Text = statusPresenter.FtpClientStatus.FtpDownloadTime.ToString(RealTimeStatusDateFormat);
                FtpRetriesLabel.Text = statusPresenter.FtpClientStatus.NumberOfRetries.ToString(CultureInfo.InvariantCulture);
                FtpTimeoutLabel.Text = statusPresenter.FtpClientStatus.Timeout;
                FtpUpgradeTimeLabel.Text = statusPresenter.FtpClientStatus.UpgradeTime.ToString(RealTimeStatusDateFormat);
            }
            else
            {
                FtpStateLabel.Text = "-";
                FtpDownloadTimeLabel.Text = "-";
                FtpRetriesLabel.Text = "-";
                FtpTimeoutLabel.Text = "-";
                FtpUpgradeTimeLabel.Text = "-";
            }

            NtpStateLabel.Text = statusPresenter.NtpStatus;
            NtpLastTimeLabel.Text = statusPresenter.NtpLastSyncTime;
            ModemStateLabel.Text = statusPresenter.ModemStatus;
            if (statusPresenter.GsmStatus != null)
            {
                GsmRegLabel.Text = statusPresenter.GsmStatus.RegistrationStatus;
                GsmOperLabel.Text = statusPresenter.GsmStatus.Operator;
                GsmSignalLabel.Text = statusPresenter.GsmStatus.SignalStrengthPercentage;
            }
            else
            {
                GsmRegLabel.Text = "-";
                GsmOperLabel.Text = "-";
                GsmSignalLabel.Text = "-";
            }
            ModemLastPowerupLabel.Text = statusPresenter.ModemStartTime;

            if (statusPresenter.GprsIpAddress != null)
            {
                GprsIpLabel.Text = statusPresenter.GprsIpAddress.IpAddress;
                GprsDnsLabel.Text = statusPresenter.GprsIpAddress.DnsAddress;
            }
            else
            {
                GprsIpLabel.Text = "-";
                GprsDnsLabel.Text = "-";
            }

            for(int ebiIndex=0;ebiIndex < _realTimeStatus.ebistate.Count;ebiIndex++)
            {
                var ebiTrackControl = GetEbiTrackControl((uint)ebiIndex);
                if (ebiTrackControl != null)
                {
                    var ebiChannel = _realTimeStatus.ebistate[ebiIndex];
                    var values = ebiChannel.val;
                    if (values.Count >= 7)
                    {
                        ebiTrackControl.SetTemperature(values[0].val);
                        ebiTrackControl.SetVpsu(values[1].val);
                        ebiTrackControl.SetAverageSideBandCurrent(values[2].val);
                        ebiTrackControl.SetRelayVo(values[3].val);
                        ebiTrackControl.SetRelayVi(values[4].val);
                        ebiTrackControl.SetSideBandiUsb(values[5].val);
                        ebiTrackControl.SetSideBandiLsb(values[6].val);
                    }
                ebiTrackControl.SetConn(ebiChannel.state);
                    
                }
            }
        }



        /// <summary>
        /// Callback function from the connection. Called when new real time status data is received.
        /// </summary>
        /// <param name="data"> environment data recieved from logger.</param>
        private void DataReceiveCallback(RDEnv data)
        {
            DataAvailableDelegate d = DataReceive;
            try
            {
                BeginInvoke(d, data);
            }
            catch (ObjectDisposedException)
            {
            }
            catch (InvalidOperationException)
            {
                Debug.WriteLine("UI:DataReceiveCallback InvalidOperationException" );
            }
        }

        private void ConnectButton_Click(object sender, EventArgs e)
        {
            if (ConnectButton.Text == "Disconnect")
            {
                DisconnectCommand();
            }
            else
            {
                _realTimeStatus = new RDStat();

                if (_isConnectionUsb)
                {
                    SetupUsbConnection();
                }
                else
                {
                    // TCP connection.
                    if (!SetupTcpConnection()) return;
                }

                var isStreaming = (OptionTabControl.SelectedTab == RealTimeTabPage);
                var statusOnly = !_isConnectionUsb && (OptionTabControl.SelectedTab == CommandsTabPage);
                if (!ConnectCommand(isStreaming, !statusOnly)) return;
                var showConfig = (OptionTabControl.SelectedTab == ConfigTabPage);
                if (showConfig)
                {
                    if (OfferGetConfigDialog())
                    {
                        if (OfferToSaveIfDirty()) return;
                        // we're not streaming so this state is ok
                        if (!GetConfigCommand(_realTimeCfg))
                        {
                            DisconnectCommand();
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Issues disconnect command which will stop any streaming
        /// which is underway then make the connection object stop.
        /// The state object reverts to the logged out state.
        /// </summary>
        private void DisconnectCommand(bool desperate=false)
        {
            Debug.WriteLine("UI:+DisconnectCommand streaming={0}", _connection.IsStreaming);
            // stop streaming if streaming
            if (_connection.IsStreaming)
            {
                RealTimeAnalogStop();
                Debug.WriteLine("UI:DisconnectCommand -RealTimeAnalogStop");
            }
            else
            {
                Debug.WriteLine("UI:DisconnectCommand not streaming");
            }

            // set the state to be logged out,
            // so that data rec update is ignored (check for issue no. 65)
            _state = UiStateEnum.StopConnection;
            Debug.WriteLine("UI:DisconnectCommand Close connection" );
            if (desperate)
            {
                Debug.WriteLine("UI:DisconnectCommand forces to close port.");
                _connection.CommsChannel.Close();
            }
            _connection.Close();

            if (!_connection.IsStreaming)
                ShowDisconnectedState();

            _hasThisLoggerConfig = false;


            Debug.WriteLine("UI:-DisconnectCommand");
        }

        private bool ConnectCommand(bool isStreamingStarting, bool doReadConfigAndState=true)
        {
            Enabled = false;
            Debug.WriteLine("UI:ConnectCommand(streaming={0})", isStreamingStarting);

            ShowDisconnectedState();

#if !debug_no_hardware
            if (!SetSelectedPort(true))
            {
                Enabled = true;
                return false;
            }
#endif

            if (!doReadConfigAndState)
            {
                RDStat stat;
                SetStatus("Downloading status...");
                var retStat = _connection.ConnectByDownloadStatus(out stat);
                if (!string.IsNullOrEmpty(retStat))
                {
                    SimpleMessageBox.Show(retStat);
                    SetStatus("Disconnected");
                    Enabled = true;
                    return false;
                }
                _realTimeStatus = stat;
            }
            else
            {
                RDCfg cfg;
                RDStat stat;

                SetStatus("Downloading config and status...");
                var retStat = _connection.ConnectByDownloadCfgAndStatus(out cfg, out stat);
                if (!string.IsNullOrEmpty(retStat))
                {
                    SimpleMessageBox.Show ( retStat );
                    SetStatus("Disconnected");
                    Enabled = true;
                    return false;
                }
                if (cfg == null)
                {
                    SimpleMessageBox.Show("Could not download config from logger.");
                    SetStatus("Disconnected");
                    Enabled = true;
                    return false;
                }
                if (stat == null)
                {
                    SimpleMessageBox.Show("Could not download initial states from logger.");
                    SetStatus("Disconnected");
                    Enabled = true;
                    return false;
                }
                _realTimeCfg = cfg;
                _realTimeStatus = stat;
            }

            // connection was successful


            var connString = "";
            if (_realTimeCfg.unitCfg != null && _realTimeCfg.unitCfg.siteName != null)
                connString = _realTimeCfg.unitCfg.siteName;

            if (_realTimeCfg.unitCfg != null)
                _loggerInfo = string.Format(LoggerInfoFormat, _realTimeCfg.unitCfg.serNo,
                    ManufacturerId, _realTimeCfg.comsCfg.devId, connString);

            ConfigChanged(_isConfigChanged);

            UpdateStatus(_realTimeStatus);

            // Setup channel data
            RealTimeDigitalListBox.Items.Clear();
            for (var n = 0; n < RealTimeDigitalCheckBoxIndex.Count(); n++)
                RealTimeDigitalCheckBoxIndex[n] = -1;

            var index = 0;
            foreach (var v in _realTimeStatus.digVal)
            {
                // Assuming that all the channels are in the same order as the config list
                // NOTE, there can be channels where enable is false in the config, these are not
                // displayed in th UI, but couting the displayed items satisfies this setting as
                // we place ata in list sequentially as they arrive.
                RealTimeDigitalListBox.Items.Add(_realTimeCfg.dipCfg.dip[(int)v.chNo].name, ((v.val & 0x01) == 0x01));
                RealTimeDigitalCheckBoxIndex[(int)v.chNo] = index++;
            }

            RealTimeCapturesListBox.Items.Clear();
            if (_realTimeCfg.capCfg != null)
            {
                for (var n = 0; n < _realTimeCfg.capCfg.cap.Count; n++)
                {
                    if (!_realTimeCfg.capCfg.cap[n].enable) continue;

                    var str = string.Format ("{0} ({1})", _realTimeCfg.capCfg.cap[n].name, CapturesEventsPresenter.CaptureDirectionString ( _realTimeCfg.capCfg, _realTimeCfg.capCfg.cap [ n ] ) );
                    var captureActive = ((_realTimeStatus.capstate & (1 << n)) != 0);
                    RealTimeCapturesListBox.Items.Add(str, captureActive);
                }
            }

            SetHistoricAnalogueChannelNames(_realTimeCfg);
            InitialiseHistoricEbiTrack(_realTimeCfg);
            SetHistoricCaptureNames(_realTimeCfg);

            // Analog values
            _realTimeInitialized = false;
            ScrollingAnalogueGraphs.Reset();

            _mostRecentStatusTime = new JavaTime(_realTimeStatus.tim);
            SetRealTimeAnalogStartTime(new JavaTime(_realTimeStatus.tim).DateTime);

            foreach (var chan in _realTimeStatus.anaVal)
            {
                var anaIndex = AnalogChNoToIndex(chan.chNo);

                if (_realTimeCfg == null) continue;
                // guard against logger sending a bad channel number
                if (_realTimeCfg.anaCfg == null) continue;
                if (anaIndex >= _realTimeCfg.anaCfg.aip.Count || _realTimeCfg.anaCfg.aip[(int)anaIndex] == null) continue;
                
                SetRealTimeAnalogChartTitle(anaIndex, _realTimeCfg.anaCfg.aip[(int)anaIndex].name);
                if (_realTimeCfg.anaCfg.aip[(int)anaIndex].anaScale.scaleType == 0u)
                {
                    var ma4 = _realTimeCfg.anaCfg.aip[(int)anaIndex].anaScale.ma4;
                    var ma20 = _realTimeCfg.anaCfg.aip[(int)anaIndex].anaScale.ma20;

                    ScrollingAnalogueGraphs.SetScale(
                        (int)anaIndex,
                        Math.Min(ma4, ma20),
                        Math.Max(ma4, ma20),
                        _realTimeCfg.anaCfg.aip[(int)anaIndex].anaScale.units);

                    // EFM32 may not report all configured channels, so the value is this entry's own.
                    ScrollingAnalogueGraphs.SetValue((int)anaIndex, _mostRecentStatusTime, chan.val);
                }
            }


            SetRealTimeEbiTrackNamesFromConfig(_realTimeCfg);

            if (isStreamingStarting)
            {
                SetStatus("Start streaming...");
                if (!StartStreaming())
                {
                    SetStatus("Disconnected");
                    Enabled = true;
                    return false;
                }
            }

            Debug.WriteLine("UI:ConnectCommand connected");

            // show all the states now because we are connected 
            ShowConnectedState();


            Enabled = true;
            return true;
        }

        private bool StartStreaming()
        {
            var retStream = _connection.ConnectStreaming(PrintStatusCallback, DataReceiveCallback);
            if (retStream != "")
            {
                SimpleMessageBox.Show(retStream);
                return false;
            }
            RealTimeAnalogStart(RealTimeSpeedMs);
            return true;
        }

        private static uint AnalogChNoToIndex(uint chNo)
        {
            return (chNo - 8192u); // index starts from zero
        }

        private static int IndexToAnalogChNo(int Index)
        {
            return (Index + 8192);
        }

        private void SetRealTimeAnalogueChannelNamesFromConfig(RDCfg config)
        {
            if (config.anaCfg == null) return;

            // only update the channels the logger is reporting to be active
            foreach (var anaCh in config.anaCfg.aip.Where(anaCh => _activeChannels.Contains(anaCh.id)))
                SetRealTimeAnalogChartTitle(anaCh.id, anaCh.name);
        }

        private void SetRealTimeEbiTrackNamesFromConfig(RDCfg config)
        {
            if (config == null || config.ebiCfg == null) return;

            EbiTrackGroupBox1.Text = config.ebiCfg.ebt[0].unitName;
            EbiTrackGroupBox2.Text = config.ebiCfg.ebt[1].unitName;
            EbiTrackGroupBox3.Text = config.ebiCfg.ebt[2].unitName;
            EbiTrackGroupBox4.Text = config.ebiCfg.ebt[3].unitName;
            EbiTrackGroupBox5.Text = config.ebiCfg.ebt[4].unitName;
            EbiTrackGroupBox6.Text = config.ebiCfg.ebt[5].unitName;
            EbiTrackGroupBox7.Text = config.ebiCfg.ebt[6].unitName;
            EbiTrackGroupBox8.Text = config.ebiCfg.ebt[7].unitName;

            EbiTrackGroupBox1.Visible = config.ebiCfg.ebt[0].keyNo != 0;
            EbiTrackGroupBox2.Visible = config.ebiCfg.ebt[1].keyNo != 0;
            EbiTrackGroupBox3.Visible = config.ebiCfg.ebt[2].keyNo != 0;
            EbiTrackGroupBox4.Visible = config.ebiCfg.ebt[3].keyNo != 0;
            EbiTrackGroupBox5.Visible = config.ebiCfg.ebt[4].keyNo != 0;
            EbiTrackGroupBox6.Visible = config.ebiCfg.ebt[5].keyNo != 0;
            EbiTrackGroupBox7.Visible = config.ebiCfg.ebt[6].keyNo != 0;
            EbiTrackGroupBox8.Visible = config.ebiCfg.ebt[7].keyNo != 0;
        }

        private void SetHistoricAnalogueChannelNames(RDCfg config)
        {
            if (config.anaCfg == null) return;

            HistoricChannelComboBox.Items.Clear();
            HistoricChannelComboBox.SelectedIndex = -1;
            HistoricChannelComboBox.Text = string.Empty;

            foreach (var anaCh in config.anaCfg.aip)
                HistoricChannelComboBox.Items.Add(anaCh.name);
        }

        private void InitialiseHistoricEbiTrack(RDCfg config)
        {
            EbiTrackUnitComboBox.Items.Clear();
            EbiTrackUnitComboBox.SelectedIndex = -1;
            EbiTrackUnitComboBox.Text = string.Empty;

            EbiTrackChannelComboBox.Items.Clear();
            EbiTrackChannelComboBox.SelectedIndex = -1;
            EbiTrackChannelComboBox.Text = string.Empty;

            if (config.ebiCfg == null) return;
                EbiTrackUnitComboBox.Items.AddRange(config.ebiCfg.ebt.Select(ebt => ebt.unitName).ToArray());

                EbiTrackChannelComboBox.Items.AddRange(new object[] {
                    EbiTrackHistoricOptions.GetDescription(1u), 
                    EbiTrackHistoricOptions.GetDescription(2u),
                    EbiTrackHistoricOptions.GetDescription(31u),
                    EbiTrackHistoricOptions.GetDescription(27u),
                    EbiTrackHistoricOptions.GetDescription(29u),
                    EbiTrackHistoricOptions.GetDescription(20u),
                    EbiTrackHistoricOptions.GetDescription(15u),
                    EbiTrackHistoricOptions.GetDescription(0u)
                });
            
        }

        private void OptionTabControl_Selecting(object sender, TabControlCancelEventArgs e)
        {
            var senderControl = (TabControl)sender;
            ArrangeCapturesGridView();

            if (senderControl.SelectedTab == CommandsTabPage)
            {
                SetTimeDateTimePicker.Value = DateTime.Now;
            }

            if (!_connection.IsConnected) return;

            Debug.WriteLine("UI:OptionTab_Selecting:SelectedTab=" + senderControl.SelectedTab.Text);
            Debug.WriteLine("UI:OptionTab_Selecting:TabPage=" + e.TabPage.Text);

            if (senderControl.SelectedTab == RealTimeTabPage)
            {
                if (_connection.IsStreaming)
                {
                    Debug.WriteLine("UI:OptionTab_Selecting:" + e.TabPage.Text + " selected, already streaming");
                }
                else
                {
                    if (_connection.RealTimeStreaming.ThreadRunning) return;

                    if (ConnectCommand(true))
                    {
                        Debug.WriteLine("UI:OptionTab_Selecting:Streaming is started");
                    }
                }
            }
            else
            {
                if (_connection.IsStreaming)
                {
                        Debug.WriteLine("UI:OptionTab_Selecting:Stop streaming...");
                        if(senderControl.SelectedTab == CommandsTabPage)
                            _state = UiStateEnum.Command;
                        else if (senderControl.SelectedTab == ConfigTabPage)
                            _state = UiStateEnum.Config;
                        else if (senderControl.SelectedTab == HistoricTabPage)
                            _state = UiStateEnum.NonRealTime;
                        Enabled = false;
                        SetStatus("Stop streaming...");
                        _connection.Close();
                }
                else
                {
                    Enabled = false;
                    if (senderControl.SelectedTab != CommandsTabPage) //  this tab does not need or should get either telemetry command, because all these have been done.
                    {
                        if (ConnectCommand(false))
                        {
                                if (senderControl.SelectedTab == ConfigTabPage)
                                {
                                    if (_hasThisLoggerConfig) return;

                                    if (!OfferGetConfigDialog()) return;
                                    if (OfferToSaveIfDirty())
                                        return;
                                    GetConfigCommand(_realTimeCfg);
                                }
                        }
                    }
                    Enabled = true;
                }
            }
        }

        private void Form1_FormClosing(object sender, FormClosingEventArgs e)
        {
            Debug.WriteLine("UI:FormClosing streaming=" + _connection.IsStreaming);
            if (OfferToSaveIfDirty(true))
            {
                e.Cancel = true;
            }
            else
            {
                try
                {
                    DisconnectCommand();
                    _usbListener.Stop();
                    _connection.Close();
                }
                catch (Exception ex)
                {
                    Debug.WriteLine("UI:Form1_FormClosing:"+ex);
                }
            }
        }

        private void AddressComboBox_Click(object sender, EventArgs e)
        {
            SetPortNames();
        }

        private void AnalogHistoricChart_CursorPositionChanged(object sender, System.Windows.Forms.DataVisualization.Charting.CursorEventArgs e)
        {
            if (double.IsNaN(e.NewPosition)) return;

            var pointsInView = AnalogHistoricChart.Series[0].Points.Where(p => p.XValue >= e.NewPosition);
            if (!pointsInView.Any()) return;

            var i = AnalogHistoricChart.Series[0].Points.IndexOf(pointsInView.First());
            AnalogueDataGridView.FirstDisplayedScrollingRowIndex = i;
        }

        private void RefreshCommand()
        {
            if (!_connection.IsConnected)
            {
                SimpleMessageBox.Show("Please press \"Connect\" first.");
                return;
            }

            var dlg = new ModalProgressDialog {StartPosition = FormStartPosition.CenterParent};
            var date = HistoricDateTimePicker.Value.Date;
            var startTimeOfDay = StartTimeDateTimePicker.Value.TimeOfDay;
            var endTimeOfDay = EndTimeDateTimePicker.Value.TimeOfDay;
            var startTime = date.Add(startTimeOfDay);
            var endTime = date.Add(endTimeOfDay);

            if (endTime <= startTime) endTime = endTime.AddDays(1);
            dlg.SetTimeRange(startTime, endTime);

            if (HistoricAnalogTabPage == HistoricTabControl.SelectedTab)
            {
                RefreshHistoricCaptures(dlg, startTime, endTime, true);
                RefreshHistoricAnalogueData(dlg, startTime, endTime);
            }
            else if (HistoricDigitalTabPage == HistoricTabControl.SelectedTab)
                RefreshHistoricDigitalData(dlg, startTime, endTime);
            else if (HistoricSyslogTabPage == HistoricTabControl.SelectedTab)
                RefreshHistoricSyslogData(dlg, startTime, endTime);
            else if (HistoricEbiTrackTabPage == HistoricTabControl.SelectedTab)
                RefreshHistoricEbiTrackData(dlg, startTime, endTime);
            else if (HistoricTabControl.SelectedTab == HistoricCapturesTabPage)
                RefreshHistoricCaptures(dlg, startTime, endTime);
            else
                SimpleMessageBox.Show("No historic tab selected!");
        }

        private static AnalogueEventsPresenter ReceiveAnalogueEvents( RDAnaEvts events)
        {
            return events != null ? new AnalogueEventsPresenter(events) : null;
        }

        private void RefreshHistoricAnalogueData(ModalProgressDialog dlg, DateTime startTime, DateTime endTime)
        {
            var channel = HistoricChannelComboBox.SelectedIndex;

            if (-1 == channel)
            {
                SimpleMessageBox.Show("Please select an analogue channel first.");
                return;
            }
            var query = new LoggerQuery<AnalogueEventPresenter>(startTime, endTime,
                (s, e) => ReceiveAnalogueEvents(_connection.HistoricQuery.GetHistoricAnalogEvents((uint)IndexToAnalogChNo(channel), s, e)),
                (s, e) => ReceiveAnalogueEvents(_connection.HistoricQuery.GetHistoricAnalogEvents((uint)IndexToAnalogChNo(channel), (uint)s, (uint)(e.Ticks / PortableDateTime.TicksPerSecond))));

            RunBackgroundQuery(dlg, query);
            AnalogueEventsPresenter.AddEventsToChart(query.EventTable, AnalogHistoricChart);
            AnalogueDataGridView.DataSource =
                AnalogueEventsPresenter.CreateDataTable(query.EventTable, 0);
            AnalogueDataGridView.Columns[2].DefaultCellStyle.Format = "F3";
            if (AnalogGridView.Rows[channel].Cells[4] == null) return;
            var units = (string)AnalogGridView.Rows[channel].Cells[4].Value;
            SetAnalogueHistoricYAxisLabel(units);
            CapturesEventsPresenter.AddCapturesToAnalogueChart(_realTimeCfg, IndexToAnalogChNo ( channel), AnalogHistoricChart);
        }

        private static CapturesEventsPresenter ReceiveCapturesEvents(RDCapEvts events)
        {
            return events != null ? new CapturesEventsPresenter(events) : null;
        }

        private void RefreshHistoricCaptures(ModalProgressDialog dlg, DateTime startTime, DateTime endTime, bool suppressErrors = false)
        {
            if (_realTimeCfg.capCfg == null) return;
            var query = new LoggerQuery<CapturesEventPresenter>(startTime, endTime,
                (s, e) => ReceiveCapturesEvents(_connection.HistoricQuery.GetHistoricCaptureEvents(s, e, true)),
                (s, e) => ReceiveCapturesEvents(_connection.HistoricQuery.GetHistoricCaptureEvents(s, e, true)));

            RunBackgroundQuery(dlg, query, suppressErrors);

            HistoricCapturesGridView.DataSource = CapturesEventsPresenter.CreateDataTable(query.EventTable, _realTimeCfg, GetSelectedHistoricCapture(_realTimeCfg), RecordedCapturesNRCheckbox.Checked, RecordedCapturesInvalidCheckbox.Checked, RecordedCapturesRNCheckbox.Checked);
        }

        // Sets the analogue historic graph Y Axis label correctly
        private void SetAnalogueHistoricYAxisLabel(string yAxisLabel)
        {
            AnalogHistoricChart.ChartAreas[0].AxisY.Title = yAxisLabel;
        }

        private static DigitalEventsPresenter ReceiveDigitalEvents(RDDigEvts events)
        {
            return events != null ? new DigitalEventsPresenter(events) : null;
        }
    }
}

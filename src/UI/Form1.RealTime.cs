/*
 * Drives the main window's logger connection and its live streaming display. The constructor wires
 * a serial-backed LoggerComs connection, two presenters and data bindings, and registers LED and
 * stream-ended callbacks. Those callbacks are marshalled onto the UI thread with Invoke or
 * BeginInvoke before they touch controls. Incoming envelopes pass through DataReceive to per-RPC
 * decoders, which update digital rows, scrolling analogue graphs, EBI track controls and capture
 * rows, using _mostRecentStatusTime as the shared time base. A ChannelTimer with a Stopwatch
 * scrolls the graphs between samples. The connection helpers swap the comms channel between TCP
 * and USB serial and toggle the controls to match.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;
using dPanel.ProtoRPC;
using dPanel.Utility;
using dPanel.ViewModel;
using dPanel.ViewModel.QueryResults;
using ProtoBuf;
using TxlProtoBuf.Configuration;
using TxlProtoBuf.GeneratedProtoBufCode;
using TxlProtoBuf.Utilities;
using EventType = dPanel.Utility.EventType;
using Timer = System.Windows.Forms.Timer;

namespace dPanel.UI
{
    public partial class Form1 : Form, UserInteraction, FileNameProvider
    {
        private string _configFileName = "default.xml";
        private IContainer components = null;

        // this allows us to flash LED indicators via a callback

        private readonly Timer _rxTimer = new Timer();
        /// <summary>
        /// Each LED has its own WinForms timer; its Tick fires on the UI thread after
        /// LedFlashIntervalMs and turns that label black again.
        /// </summary>
        private readonly Timer _txTimer = new Timer();
        private int RealTimeSpeedMs = 50;

        /// <summary>
        /// Ten slots; SetRealTimeAnalogChartTitle uses only this length to reject indices above 9,
        /// while the titles themselves go to ScrollingAnalogueGraphs.
        /// </summary>
        private readonly Chart[] _realTimeCharts = new Chart[10];

        /// <summary>
        /// Set by the first timestamp record of a stream; that first timestamp also seeds the start
        /// time and the graphs' initial values.
        /// </summary>
        private bool _realTimeInitialized = false;
        private readonly List<uint> _activeChannels = new List<uint>();
        /// <summary>
        /// Time base handed to each SlaveSamplePresenter; while its milliseconds stay zero,
        /// ProcessSlaveStream drops every record except timestamps.
        /// </summary>
        private JavaTime _mostRecentStatusTime = new JavaTime(0);

        /// <summary>
        /// Read by StreamingEndedCallback to choose how to reconnect, and reset to StopConnection
        /// in its finally block.
        /// </summary>
        private UiStateEnum _state = UiStateEnum.StopConnection;

        private string FormName = "dPanel ";

        private string _loggerInfo = string.Empty;
        private string _formFileName = string.Empty;
        private readonly UsbEventListener _usbListener = new UsbEventListener();
        private readonly DataValidator _validation = new DataValidator();

        /// <summary>
        /// Windows erase-background message, swallowed in WndProc.
        /// </summary>
        private const int WM_ERASEBKGND = 0x0014;
        private const int LedFlashIntervalMs = 100;
        /// <summary>
        /// Day-first, 24-hour format used for the "Connected - " status text.
        /// </summary>
        private const string LoggerStatusDateFormat = "dd/MM/yyyy HH:mm:ss";
        private const string RealTimeStatusDateFormat = "dd/MM/yyyy HH:mm:ss";
        // Serial number, manufacturer and device id, site name.
        private const string LoggerInfoFormat = " - S/N {0} ({1}-{2}) {3}";
        private const string ManufacturerId = "TXL";
        private const uint MasterFirmwareRequiredForCaptures = 200;
        private const string SelectComPortUserMessageBoxStr = "Please select the logger's port first.";
        /// <summary>
        /// Substring searched for in port display names to auto-select the logger's port.
        /// </summary>
        private const string TxlPortFriendlyName = "SA380TXL";

        /// <summary>
        /// Signature matches RealTimeAnalogAddSteadyValueAll so the rolling timer callback can
        /// Invoke it on the UI thread.
        /// </summary>
        private delegate void TickDelegate(int channel, double timeGap);
        private delegate void PrintDelegate(string text);
        private delegate void DataAvailableDelegate(RDEnv envelope);

        /// <summary>
        /// Shared by both presenters; its CommsChannel is swapped between serial and TCP rather
        /// than the object being replaced.
        /// </summary>
        private LoggerComs _connection;
        /// <summary>
        /// Kept so SetSelectedPort can set the port name; SetupUsbConnection replaces it with a
        /// fresh instance before each USB connect.
        /// </summary>
        private SerialPortCommunicationChannel _serialPort;
        private CommandsPresenter _commandsPresenter;
        private FirmwareUpgradePresenter _firmwareUpgradePresenter;
        /// <summary>
        /// Read by the capture handling and filled by GetConfigCommand; starts as the default
        /// configuration.
        /// </summary>
        private RDCfg _realTimeCfg;
        /// <summary>
        /// A tim of zero means no status time is known, which ShowConnectedState reports as "Can
        /// send commands".
        /// </summary>
        private RDStat _realTimeStatus = new RDStat();
        private ChannelTimer _realTimeRollingTimer;
        private int _realTimeSmpTimeoutMs;
        /// <summary>
        /// Stream start as an OLE Automation date (fractional days), as produced by
        /// DateTime.ToOADate.
        /// </summary>
        private double _realTimeStartTime;
        private Stopwatch stopwatch;
        /// <summary>
        /// Stopwatch reading at the previous graph tick, so each tick advances the graphs by the
        /// real time since the last one.
        /// </summary>
        private TimeSpan LastStopwatchElapsed;
        /// <summary>
        /// Once true, later SetPortNames calls keep index 0 selected unless asked to auto-select
        /// again.
        /// </summary>
        private bool _addressComboBoxInitialised;

        /// <summary>
        /// Order matters: the presenters must exist before the data bindings that name them, and
        /// the LED and stream-ended callbacks are registered on the connection before any connect.
        /// The window starts in TCP mode.
        /// </summary>
        public Form1()
        {
            InitializeComponent();
            // Mono sizes a tool strip text box to its text, which would hide an empty one.
            IpAddressTextBox.TextBox.MinimumSize = new Size(100, 0);
            // Double buffering and painting everything in the paint pass, together with the
            // WndProc override, reduce flicker on resize.
            DoubleBuffered = true;
            SetStyle(ControlStyles.ContainerControl |
                 ControlStyles.UserPaint |
                 ControlStyles.ResizeRedraw |
                 ControlStyles.SupportsTransparentBackColor |
                 ControlStyles.AllPaintingInWmPaint |
                 ControlStyles.OptimizedDoubleBuffer,
                 true);
            // Appends a version label derived from the product version; see
            // AssemblyVersionToDPanelVersion for the format.
            FormName += AssemblyVersionToDPanelVersion(Application.ProductVersion);
            _serialPort = new SerialPortCommunicationChannel();
            _connection = new LoggerComs(_serialPort);
            _commandsPresenter = new CommandsPresenter(_connection, this);
            _firmwareUpgradePresenter = new FirmwareUpgradePresenter(_connection, this, this);
            // The picker, labels and Upgrade button follow the presenters' properties by name;
            // those names are strings, so a renamed property fails only at run time.
            SetTimeDateTimePicker.DataBindings.Add("Value", _commandsPresenter, "SelectedDateTime");
            FirmwareFilenameLabel.DataBindings.Add("Text", _firmwareUpgradePresenter, "FirmwareFileName");
            FirmwareFileLabel.DataBindings.Add("Text", _firmwareUpgradePresenter, "FirmwarePackageVersion");
            UpgradeButton.DataBindings.Add("Enabled", _firmwareUpgradePresenter, "CanUpgrade");
            InitConfigControls();
            _realTimeCfg = DefaultConfigurationCreator.CreateDefaultConfig();
            ScrollingAnalogueGraphs.Reset();
            // The connection may raise these from other threads, hence the InvokeRequired handling
            // in FlashTx, FlashRx and StreamingEndedCallback.
            _connection.SetLedCallbacks(FlashRx, FlashTx);
            _connection.ExternalNotifyEnded = StreamingEndedCallback;
            // TCP is the default transport; _isConnectionUsb must agree with the radio buttons.
            TcpButton.Checked = true;
            UsbButton.Checked = false;
            ConnectionToolStripLabel.Text = "IP address:";
            _isConnectionUsb = false;
        }

        /// <summary>
        /// Since the erase message never reaches the base class, the background is drawn only in
        /// the paint pass.
        /// </summary>
        protected override void WndProc(ref Message m)
        {
            // Try to stop background erase causing flicker when resizing
            if (m.Msg != WM_ERASEBKGND)
            {
                base.WndProc(ref m);
            }
        }

        #region UserInteraction Members

        /// <summary>
        /// Presenters receive this form as their UserInteraction and call these members for
        /// dialogs.
        /// </summary>
        public void ReportMessage(string message, string title = "dPanel")
        {
            SimpleMessageBox.Show(message, title);
        }

        public bool AreYouSure(string message, string title = "dPanel")
        {
            return YesNoMessageBox.Show(message, title) == DialogResult.Yes;
        }

        /// <summary>
        /// Returns null when the user cancels, which callers must check.
        /// </summary>
        public string GetFileToOpen(string filter = "All Files|*.*")
        {
            var openFileDialog = new OpenFileDialog
            {
                Filter = filter,
                RestoreDirectory = true
            };
            return openFileDialog.ShowDialog() == DialogResult.OK ? openFileDialog.FileName : null;
        }

        /// <summary>
        /// Same contract as GetFileToOpen: a path on OK, null otherwise; the default extension is
        /// added when the user types a name without one.
        /// </summary>
        public string GetFileToSave(string defaultExtension, string filter = "All Files|*.*")
        {
            var saveFileDialog = new SaveFileDialog
            {
                DefaultExt = defaultExtension,
                Filter = filter,
                RestoreDirectory = true
            };
            return saveFileDialog.ShowDialog() == DialogResult.OK ? saveFileDialog.FileName : null;
        }

        #endregion

        #region Connected callbacks

        /// <summary>
        /// A red foreground is the "on" flag. Returning early while lit keeps OnTxLedTick from
        /// being attached to the timer twice, which the single detach in DarkTxLabel would not
        /// undo.
        /// </summary>
        private void FlashTxLabel()
        {
            if (TXToolStripLabel.ForeColor == Color.Red)
                return; // already on

            TXToolStripLabel.ForeColor = Color.Red;
            TXToolStripLabel.Invalidate();
            // The handler is attached once per flash and detached in DarkTxLabel, so a flash that
            // arrives while lit just rides the running 100 ms timer.
            _txTimer.Tick += OnTxLedTick;
            _txTimer.Enabled = true;
            _txTimer.Interval = LedFlashIntervalMs;
            _txTimer.Start();
        }

        /// <summary>
        /// Receive-LED twin of FlashTxLabel, using _rxTimer and OnRxLedTick.
        /// </summary>
        private void FlashRxLabel()
        {
            if (RXToolStripLabel.ForeColor == Color.Red)
                return; // already on

            RXToolStripLabel.ForeColor = Color.Red;
            RXToolStripLabel.Invalidate();
            _rxTimer.Tick += OnRxLedTick;
            _rxTimer.Enabled = true;
            _rxTimer.Interval = LedFlashIntervalMs;
            _rxTimer.Start();
        }

        /// <summary>
        /// Stops the timer first so no further tick fires, then unlights the label and detaches the
        /// handler, leaving the timer ready for the next FlashTxLabel.
        /// </summary>
        private void DarkTxLabel()
        {
            _txTimer.Stop();
            TXToolStripLabel.ForeColor = Color.Black;
            TXToolStripLabel.Invalidate();
            _txTimer.Tick -= OnTxLedTick;
        }

        private void DarkRxLabel()
        {
            _rxTimer.Stop();
            RXToolStripLabel.ForeColor = Color.Black;
            RXToolStripLabel.Invalidate();
            _rxTimer.Tick -= OnRxLedTick;
        }

        /// <summary>
        /// Registered with LoggerComs as the transmit-LED callback, so it may run on a non-UI
        /// thread.
        /// </summary>
        private void FlashTx()
        {
            InvokeFlashLedCallbackIfRequired(FlashTxLabel);
        }

        private void FlashRx()
        {
            InvokeFlashLedCallbackIfRequired(FlashRxLabel);
        }

        /// <summary>
        /// Timer ticks already run on the UI thread, so the helper calls DarkTxLabel directly here.
        /// </summary>
        private void OnTxLedTick(object source, EventArgs e)
        {
            InvokeFlashLedCallbackIfRequired(DarkTxLabel);
        }

        private void OnRxLedTick(object source, EventArgs e)
        {
            InvokeFlashLedCallbackIfRequired(DarkRxLabel);
        }

        /// <summary>
        /// Runs the action directly on the UI thread; otherwise queues it with BeginInvoke so the
        /// calling thread does not wait on the UI. Failures, such as the window handle being gone
        /// during shutdown, are swallowed because the flash is display only.
        /// </summary>
        private void InvokeFlashLedCallbackIfRequired(Action flashAction)
        {
            if (InvokeRequired)
            {
                try
                {
                    BeginInvoke(new FlashLedCallback(flashAction));
                }
                catch
                {
                }
            }
            else
            {
                flashAction();
            }
        }

        /// <summary>
        /// Indices 0..9 are accepted, matching the ten-slot chart array.
        /// </summary>
        private void SetRealTimeAnalogChartTitle(uint index, string titlestr)
        {
            if (index >= _realTimeCharts.Length)
                return;
            ScrollingAnalogueGraphs.SetName((int)index, titlestr);
        }

        /// <summary>
        /// Stored as an OLE Automation date, for example midday is the whole day count plus 0.5.
        /// </summary>
        private void SetRealTimeAnalogStartTime(DateTime startTime)
        {
            _realTimeStartTime = startTime.ToOADate();
        }

        /// <summary>
        /// Resets the stopwatch baseline and replaces any running rolling timer, stopping the old
        /// one first so two timers never scroll the graphs at once. The timeout is stored and
        /// passed to the new timer's Restart.
        /// </summary>
        private void RealTimeAnalogStart(int timeout)
        {
            stopwatch = new Stopwatch();
            stopwatch.Start();
            LastStopwatchElapsed = stopwatch.Elapsed;
            _realTimeSmpTimeoutMs = timeout;
            if (_realTimeRollingTimer != null)
                _realTimeRollingTimer.Stop();
            _realTimeRollingTimer = new ChannelTimer(0, RealTimeRollCallback);
            _realTimeRollingTimer.Restart(_realTimeSmpTimeoutMs);
        }

        /// <summary>
        /// Leaves the timer instance in place; RealTimeAnalogStart replaces it on the next start.
        /// </summary>
        private void RealTimeAnalogStop()
        {
            if (_realTimeRollingTimer != null)
                _realTimeRollingTimer.Stop();
        }

        /// <summary>
        /// Invoke marshals the graph update to the UI thread and waits for it.
        /// ObjectDisposedException means the form has gone and is ignored;
        /// InvalidOperationException, for example no window handle, is only logged.
        /// </summary>
        private void RealTimeRollCallback(int channel, double timeGap)
        {
            TickDelegate handler = RealTimeAnalogAddSteadyValueAll;
            try
            {
                Invoke(handler, channel, timeGap);
            }
            catch (ObjectDisposedException)
            {
            }
            catch (InvalidOperationException)
            {
                Debug.WriteLine("RealTimeRollCallback InvalidOperationException");
            }
        }

        /// <summary>
        /// The timer's timeGap is not used; the graphs move by the stopwatch delta instead. For
        /// example, a previous reading of 1.000 s and a current one of 1.052 s moves them by 52 ms.
        /// Requires RealTimeAnalogStart to have created the stopwatch.
        /// </summary>
        private void RealTimeAnalogAddSteadyValueAll(int channel, double timeGap)
        {
            // need elapsed stopwatch time too because not as reliable
            var elapsed = stopwatch.Elapsed;
            var elapsedTimeSpan = elapsed - LastStopwatchElapsed;
            ScrollingAnalogueGraphs.TimeMoved(elapsedTimeSpan.TotalMilliseconds);

            ScrollingAnalogueGraphs.Invalidate();
            // Updates the baseline last, so the next tick measures from this one.
            LastStopwatchElapsed = elapsed;
        }

        private void RealTimeAnalogueAddEvent(SlaveSamplePresenter slaveSample)
        {

            // add everything to the analogue graph control
            var index = slaveSample.Channel.ChannelNumber;
            // Each analogue sample goes to the graph slot numbered by its channel, stamped with
            // the sample's own time.
            ScrollingAnalogueGraphs.SetValue((int)index, new JavaTime(slaveSample.Timestamp), slaveSample.SampleAsFloat);
        }
        /// <summary>
        /// Called by LoggerComs when streaming ends, and re-enters itself on the UI thread with
        /// Invoke when needed. It stops the rolling timer, closes the connection, shows the reason,
        /// clears the eight EBI track controls and then reconnects according to the state held when
        /// streaming ended.
        /// </summary>
        private void StreamingEndedCallback(string reason)
        {
            if (InvokeRequired)
            {
                var handler = new EndedDelegate(StreamingEndedCallback);

                try
                {
                    Invoke(handler, reason);
                }
                catch (ObjectDisposedException)
                {
                }
                catch (InvalidOperationException)
                {
                    Debug.WriteLine("EndedCallback InvalidOperationException");
                }
            }
            else
            {
                try
                {
                    RealTimeAnalogStop();
                    _connection.Close();
                    SetStatus(reason);

                    // Eight units, matching the 0..7 range of GetEbiTrackControl.
                    for (uint i = 0; i < 8; i++)
                    {
                        var ctrl = GetEbiTrackControl(i);
                        ctrl.Reset();
                    }

                    // _state still holds the pre-end value here; the finally block resets it only
                    // after the reconnect.
                    switch (_state)
                    {
                        case UiStateEnum.StopConnection:
                            ShowDisconnectedState();
                            break;
                        case UiStateEnum.Command:
                            // Reconnects for commands over whichever transport was in use.
                            ConnectCommand(false, _isConnectionUsb);
                            break;
                        // Reconnects with true as the second argument, then fetches the
                        // configuration only when this logger's configuration is not already held,
                        // the user accepts the offer and OfferToSaveIfDirty returns false.
                        case UiStateEnum.Config:
                            {
                                var success = ConnectCommand(false, true);
                                if (success)
                                {
                                    if (_hasThisLoggerConfig)
                                    {
                                        break;
                                    }
                                    if (!OfferGetConfigDialog())
                                    {
                                        break;
                                    }
                                    if (OfferToSaveIfDirty())
                                    {
                                        break;
                                    }
                                    GetConfigCommand(_realTimeCfg);
                                }
                            }
                            break;
                        case UiStateEnum.NonRealTime:
                            ConnectCommand(false, true);
                            break;
                        default:
                            break;
                    }
                }
                catch (Exception ex)
                {
                    Debug.WriteLine("StreamEndedCallback exception: " + ex);
                }
                finally
                {
                    // Runs even when reconnecting throws, so the state is reset and a disabled
                    // form is re-enabled in every case.
                    _state = UiStateEnum.StopConnection;
                    if (!Enabled)
                        Enabled = true;
                }
            }
        }

        /// <summary>
        /// Dispatches one decoded envelope by its RPC code; unknown codes are logged and dropped.
        /// Digital and analogue decode errors propagate to the caller after the payload is dumped.
        /// </summary>
        private void DataReceive(RDEnv envelope)
        {
            switch (envelope.rpc)
            {
                case RDEnv.RDRPC.DIG:
                    ProcessDigitalData(envelope.payload);
                    break;
                case RDEnv.RDRPC.ANA:
                    ProcessAnalogueData(envelope.payload);
                    break;
                case RDEnv.RDRPC.SENDSTAT:
                    ProcessStatusData(envelope.payload);
                    break;
                case RDEnv.RDRPC.SLAVESTREAM:
                    ProcessSlaveStream(envelope.payload);
                    break;
                default:
                    Debug.WriteLine("DataReceive:unknown RPC:{0}", envelope.rpc);
                    break;
            }
        }

        /// <summary>
        /// Maps a channel number to its row in RealTimeDigitalListBox. Channels index it directly,
        /// so they must lie in 0..99; unset entries are 0, the first row.
        /// </summary>
        int[] RealTimeDigitalCheckBoxIndex = new int[100];
        #endregion Connected callbacks

        #region Streaming data handling
        /// <summary>
        /// Rows outside the list box, including negative ones, are ignored rather than thrown.
        /// </summary>
        private void SetRealTimeDigitalData(int ChannelNumber, bool high)
        {
            int index = RealTimeDigitalCheckBoxIndex[ChannelNumber];
            if (index >= 0 && index < RealTimeDigitalListBox.Items.Count)
            {
                RealTimeDigitalListBox.SetItemChecked(index, high);
            }
        }

        /// <summary>
        /// Decodes a protobuf digital event batch and ticks or unticks each channel's row. On
        /// decode failure the raw payload is written to stream_wrongpayload.bin in the working
        /// directory, overwriting any earlier dump, and the exception is rethrown.
        /// </summary>
        private void ProcessDigitalData(byte[] payload)
        {
            if (payload == null)
            {
                Debug.WriteLine("DIG chunk null payload.");
                return;
            }
            using (var ms = new MemoryStream(payload))
            {
                RDDigEvts digEvts;
                DigitalEventsPresenter events;
                try
                {
                    digEvts = Serializer.Deserialize<RDDigEvts>(ms);
                    events = new DigitalEventsPresenter(digEvts);

                    foreach (var e in events.Events)
                    {
                        // Bit 0 of UpDn is the level: UpDn 3 ticks the row, UpDn 2 clears it.
                        SetRealTimeDigitalData(
                            (int) e.Channel,
                            (e.UpDn & 1) == 1
                            );
                    }
                }
                catch (Exception ex)
                {
                    ms.Position = 0;
                    var f = File.Create("stream_wrongpayload.bin");
                    using (f)
                    {
                        ms.WriteTo(f);
                    }

                    Debug.WriteLine(ex);
                    throw;
                }
            }
        }

        /// <summary>
        /// Decodes an analogue event batch into an AnalogueEventsPresenter; a failure dumps the
        /// payload and rethrows, as in ProcessDigitalData.
        /// </summary>
        private void ProcessAnalogueData(byte[] payload)
        {
            if (payload == null)
            {
                Debug.WriteLine("ANA chunk null payload.");
                return;
            }
            using (var ms = new MemoryStream(payload))
            {
                try
                {
                    var sampleEvts = Serializer.Deserialize<RDAnaEvts>(ms);
                    new AnalogueEventsPresenter(sampleEvts);
                }
                catch (Exception ex)
                {
                    ms.Position = 0;
                    using (var f = File.Create("stream_wrongpayload.bin"))
                    {
                        ms.WriteTo(f);
                    }

                    Debug.WriteLine(ex);
                    throw;
                }
            }
        }

        /// <summary>
        /// Unlike the digital and analogue decoders, a decode failure here is dumped and then
        /// swallowed, so it is not rethrown to DataReceive's caller.
        /// </summary>
        private void ProcessStatusData(byte[] payload)
        {
            if (payload == null)
            {
                Debug.WriteLine("SENDSTAT RPC has null payload.");
                return;
            }
            using (var ms = new MemoryStream(payload))
            {
                RDStat status;
                try
                {
                    status = Serializer.Deserialize<RDStat>(ms);
                }
                catch (Exception ex)
                {
                    ms.Position = 0;
                    using (var f = File.Create("stream_wrongpayload.bin"))
                    {
                        ms.WriteTo(f);
                    }

                    Debug.WriteLine(ex);
                    return;
                }
                // A zero time marks an empty status message, which leaves the label and the status
                // display untouched.
                if (status.tim == 0)
                {
                    Debug.WriteLine("Empty status message");
                    return;
                }
                var statusTime = new JavaTime(status.tim);
                SetStatus("Connected - " + statusTime.DateTime.ToString(LoggerStatusDateFormat));
                UpdateStatus(status);
            }
        }

        /// <summary>
        /// Splits the payload into 8-byte records and routes each by event type. For example, a
        /// 20-byte payload yields records at offsets 0 and 8, and the trailing 4 bytes are ignored.
        /// Timestamp records update _mostRecentStatusTime, which later records in the same payload
        /// then use.
        /// </summary>
        private void ProcessSlaveStream(byte[] payload)
        {
            if (payload == null || _mostRecentStatusTime == null)
            {
                Debug.WriteLine("SLAVESTREAM RPC has null payload");
                return;
            }

            var offset = 0;
            // The loop runs while at least 8 bytes remain.
            while (payload.Skip(offset).Count() > 7)
            {
                var thisSample = payload.Skip(offset).Take(8).ToArray();
                offset += 8;

                var slaveSample = new SlaveSamplePresenter(thisSample, _mostRecentStatusTime);
                if (_mostRecentStatusTime.MilliSecondsSinceBaseDate == 0 && slaveSample.Channel.EventType != EventType.Timestamp)
                {
                    // Ignore first events as we dont have a timestamp yet so live graph will be skewed.
                    continue;
                }

                switch (slaveSample.Channel.EventType)
                {
                    case EventType.Digital:
                        // A digital sample of exactly 1 is high; any other value is low.
                        SetRealTimeDigitalData((int) slaveSample.Channel.ChannelNumber, slaveSample.SampleAsUInt == 1);
                        break;
                    case EventType.Analogue:
                        RealTimeAnalogueAddEvent(slaveSample);
                        break;
                    case EventType.EbiTrack:
                        // Only value reports are shown; other function codes are dropped. Database
                        // ids 1, 2, 31 and 27 to 30 carry float readings and 0 and 32 carry
                        // integers; any other id is ignored.
                        if (slaveSample.Channel.EbiTrackFunctionCode == EbiTrackFunctionCode.AnalogueOrDigitalValue)
                        {
                            var ctrl = GetEbiTrackControl(slaveSample.Channel.EbiTrackUnitNumber);
                            // An EBI track unit number outside 0..7 has no control; only this
                            // sample is skipped.
                            if (ctrl == null) break;

                            if (new uint[] { 1, 2, 31 }.Contains(slaveSample.Channel.EbiTrackDatabaseId))
                            {
                                switch (slaveSample.Channel.EbiTrackDatabaseId)
                                {
                                    case 1:
                                        ctrl.SetTemperature(slaveSample.SampleAsFloat);
                                        break;
                                    case 2:
                                        ctrl.SetVpsu(slaveSample.SampleAsFloat);
                                        break;
                                    case 31:
                                        ctrl.SetAverageSideBandCurrent(slaveSample.SampleAsFloat);
                                        break;
                                }
                            }
                            else if (new uint[] { 27, 28, 29, 30 }.Contains(slaveSample.Channel.EbiTrackDatabaseId))
                            {
                                switch (slaveSample.Channel.EbiTrackDatabaseId)
                                {
                                    case 27:
                                        ctrl.SetRelayVo(slaveSample.SampleAsFloat);
                                        break;
                                    case 28:
                                        ctrl.SetRelayVi(slaveSample.SampleAsFloat);
                                        break;
                                    case 29:
                                        ctrl.SetSideBandiUsb(slaveSample.SampleAsFloat);
                                        break;
                                    case 30:
                                        ctrl.SetSideBandiLsb(slaveSample.SampleAsFloat);
                                        break;
                                }
                            }
                            else if (new uint[] { 0, 32 }.Contains(slaveSample.Channel.EbiTrackDatabaseId))
                            {
                                if (slaveSample.Channel.EbiTrackDatabaseId == 0)
                                    ctrl.SetConn(slaveSample.SampleAsUInt);
                                else
                                    ctrl.SetIErr(slaveSample.SampleAsUInt);
                            }
                        }
                        break;
                    case EventType.Timestamp:
                        // Bytes 0-3 form the high part and bytes 4-5 the low 16 bits, both in the
                        // machine's byte order, combined as low + 65536 * high; for example high 2
                        // and low 5 give 131077.
                        ulong high = BitConverter.ToUInt32(thisSample, 0);
                        ulong low = BitConverter.ToUInt16(thisSample, 4);
                        // The first timestamp of a session also sets the start time and plots each
                        // analogue value held in _realTimeStatus at that time, so the graphs begin
                        // from those values.
                        if (!_realTimeInitialized)
                        {
                            _realTimeInitialized = true;
                            _mostRecentStatusTime = new JavaTime(low + (65536 * high));
                            _realTimeStartTime = _mostRecentStatusTime.DateTime.ToOADate();
                            SetRealTimeAnalogStartTime(_mostRecentStatusTime.DateTime);
                            // populate initial values of graphs
                            foreach (var samples in _realTimeStatus.anaVal)
                            {
                                var index = AnalogChNoToIndex(samples.chNo);
                                ScrollingAnalogueGraphs.SetValue((int)index, _mostRecentStatusTime, samples.val);
                            }
                        }
                        else
                        {
                            _mostRecentStatusTime = new JavaTime(low + (65536 * high));
                        }

                        Debug.WriteLine("ATIME0:{0}:0", _mostRecentStatusTime.MilliSecondsSinceBaseDate);

                        break;
                    case EventType.Capture:
                        // Maps a capture number to its list-box row, which counts only enabled
                        // captures. With enable flags true, false, true and capture 2, chkIdx ends
                        // at 1, the second row. Capture numbers at or beyond the configured count
                        // are ignored.
                        var idx = slaveSample.Channel.ChannelNumber;
                        if (idx < _realTimeCfg.capCfg.cap.Count)
                        {
                            var chkIdx = -1;
                            for (var i = 0; i < _realTimeCfg.capCfg.cap.Count; i++)
                            {
                                if (_realTimeCfg.capCfg.cap[i].enable)
                                    chkIdx++;
                                if (i == idx)
                                {
                                    var cap = slaveSample.Channel.CaptureActive;
                                    // A disabled capture has no row in the list box.
                                    if (_realTimeCfg.capCfg.cap[i].enable)
                                        RealTimeCapturesListBox.SetItemChecked(chkIdx, cap);
                                    break;
                                }
                            }
                        }

                        break;
                    default:
                        Debug.WriteLine("{0}: {1}", 
                            slaveSample.Timestamp, slaveSample.Channel.EventType);
                        break;
                }
            }
        }

        /// <summary>
        /// Maps units 0..7 to the eight EBI track controls and any other number to null, which
        /// callers must check.
        /// </summary>
        private RealTimeEbiTrackControl GetEbiTrackControl(uint unitNumber)
        {
            switch (unitNumber)
            {
                case 0:
                    return realTimeEbiTrackControl1;
                case 1:
                    return realTimeEbiTrackControl2;
                case 2:
                    return realTimeEbiTrackControl3;
                case 3:
                    return realTimeEbiTrackControl4;
                case 4:
                    return realTimeEbiTrackControl5;
                case 5:
                    return realTimeEbiTrackControl6;
                case 6:
                    return realTimeEbiTrackControl7;
                case 7:
                    return realTimeEbiTrackControl8;
                default:
                    return null;
            }
        }

        public static string AssemblyVersionToDPanelVersion(string version)
        {
            var re = new System.Text.RegularExpressions.Regex(@"(\d+)[.](\d+)[.](\d+)[.].*");
            var match = re.Match(version);

            if (match.Success)
            {
                var extra = "";
                var postfix = match.Groups[3].ToString() ?? "";
                if (postfix != "0")
                    extra = " [INTERNAL USE ONLY]";
                return "v" + match.Groups[1] + "-b" + match.Groups[2] + extra;
            }
            return "v??-b?? INVALID RELEASE!!!";
        }

        #endregion
        #region Connection settings

        /// <summary>
        /// Last accepted values, reused to refill the IP box on bad input and to prefill the
        /// authentication dialog.
        /// </summary>
        private string _ipAddress = string.Empty;
        private string _username = string.Empty;
        private string _password = string.Empty;
        /// <summary>
        /// True selects the serial path; it decides the reconnection transport and whether SD card
        /// erase is enabled.
        /// </summary>
        private bool _isConnectionUsb = false;

        #endregion

        #region Connection setup


        /// <summary>
        /// Closes the current channel first, then replaces the shared connection's comms channel
        /// with a TCP one and turns on authentication with the given credentials.
        /// </summary>
        private void ConnectOverTcp(string ipAddress, int port, string username, string password)
        {
            _connection.Close();
            Debug.WriteLine("UI:ConnectOverTcp to " + _ipAddress);
            _connection.CommsChannel = new TcpPortCommunicationsChannel(ipAddress, port);
            _connection.EnableAuthentication(username, password);
        }

        /// <summary>
        /// Uses a fresh serial channel each time. The port name is taken from the combo box without
        /// a dialog, so with no valid selection this method leaves it unset.
        /// </summary>
        private void SetupUsbConnection()
        {
            _connection.Close();
            _serialPort = new SerialPortCommunicationChannel();
            SetSelectedPort(false);
            _connection.CommsChannel = _serialPort;
            _connection.DisableAuthentication();
        }

        /// <summary>
        /// Validates the address, then asks for credentials; cancelling either step returns false
        /// without touching the connection. The TCP port is fixed at 8080.
        /// </summary>
        private bool SetupTcpConnection()
        {
            if (!GetIpAddress())
                return false;

            if (!HasAuthenticationEntered())
                return false;

            ConnectOverTcp(_ipAddress, 8080, _username, _password);
            return true;
        }

        /// <summary>
        /// Prefills the dialog with the last credentials and stores new ones only on OK; the using
        /// block disposes the dialog either way.
        /// </summary>
        private bool HasAuthenticationEntered()
        {
            using (var authenticateDialog = new AuthenticationDialog() { Username = _username, Password = _password })
            {
                var res = authenticateDialog.ShowDialog();
                if (res != DialogResult.OK)
                    return false;
                _username = authenticateDialog.Username;
                _password = authenticateDialog.Password;
                return true;
            }
        }

        private bool GetIpAddress()
        {
            var pattern = @"^([1-9]|[1-9][0-9]|1[0-9][0-9]|2[0-4][0-9]|25[0-5])" +
            @"(\.([0-9]|[1-9][0-9]|1[0-9][0-9]|2[0-4][0-9]|25[0-5])){3}$";
            if (!Regex.IsMatch(IpAddressTextBox.Text, pattern))
            {
                ReportMessage("Invalid IP Address");
                IpAddressTextBox.Text = _ipAddress;
                return false;
            }
            _ipAddress = IpAddressTextBox.Text;
            return true;
        }

        /// <summary>
        /// Rebuilds the port list inside BeginUpdate/EndUpdate to avoid redraws and selects the
        /// first entry. Then, on the first call or when asked, it picks the first port whose text
        /// contains the logger's friendly name.
        /// </summary>
        private void SetPortNames(bool setAutomatically = false)
        {
            AddressComboBox.BeginUpdate();
            var portNames = new FriendlySerialPortNames();
            portNames.SetupCOMPortInformation();

            AddressComboBox.Items.Clear();
            AddressComboBox.Items.AddRange(portNames.ComPortInformation.ToArray<object>());

            if (AddressComboBox.Items.Count > 0)
                AddressComboBox.SelectedIndex = 0;

            if (!_addressComboBoxInitialised || setAutomatically)
            {
                _addressComboBoxInitialised = true;
                for (var i = 0; i < AddressComboBox.Items.Count; i++)
                    if (AddressComboBox.Items[i].ToString().Contains(TxlPortFriendlyName))
                    {
                        AddressComboBox.SelectedIndex = i;
                        break;
                    }
            }

            AddressComboBox.EndUpdate();
        }

        /// <summary>
        /// Returns false without a dialog when nothing is selected; an empty port name shows the
        /// select-port message only if showFailDialog is true.
        /// </summary>
        private bool SetSelectedPort(bool showFailDialog = true)
        {
            if (AddressComboBox.SelectedItem == null)
                return false;

            var portName = ((FriendlySerialPortNames.COMPortInfo)AddressComboBox.SelectedItem).portName;

            if (string.IsNullOrEmpty(portName))
            {
                if (showFailDialog)
                    SimpleMessageBox.Show(SelectComPortUserMessageBoxStr, null);
                return false;
            }
            _serialPort.PortName = portName;
            return true;
        }

        #endregion
        #region Logger Form events

        /// <summary>
        /// Runs once on load: titles the window, fills the port list, starts watching USB changes
        /// and shows the disconnected layout with an empty status.
        /// </summary>
        private void Form1_Load(object sender, EventArgs e)
        {
            Text = FormName;
            SetPortNames(true);
            HistoricTabControl.SelectedTab = HistoricDigitalTabPage;

            _usbListener.EventHandler = Form1_UsbEvent;
            _usbListener.Start();

            ShowDisconnectedState();

            UpdateStatus(new RDStat());
            FirmwareFilenameLabel.Text = string.Empty;
            UpgradeMessageLabel.Text = string.Empty;
            FirmwareFileLabel.Text = string.Empty;
        }

        /// <summary>
        /// Locks the connection settings while connected and unlocks the config, historic, EBI
        /// track and command controls; SD card erase is offered only over USB.
        /// </summary>
        private void ShowConnectedState()
        {
            AddressComboBox.Enabled = false;
            UsbButton.Enabled = false;
            TcpButton.Enabled = false;
            IpAddressTextBox.Enabled = false;
            ConnectionToolStripLabel.Enabled = false;

            SetConfigButton.Enabled = true;
            GetConfigButton.Enabled = true;
            HistoricDateTimePicker.Enabled = true;
            HistoricRefreshButton.Enabled = true;
            HistoricChannelComboBox.Enabled = true;

            EbiTrackUnitComboBox.Enabled = true;
            EbiTrackChannelComboBox.Enabled = true;

            foreach (Control ctrl in CommandsTabPage.Controls)
            {
                ctrl.Enabled = true;
            }

            if (_realTimeStatus.tim == 0)
            {
                SetStatus("Can send commands");
            }
            else
            {
                SetStatus("Connected - " + new JavaTime(_realTimeStatus.tim).DateTime.ToString(LoggerStatusDateFormat));
            }

            ConnectButton.Text = "Disconnect";
            EraseSdCardButton.Enabled = _isConnectionUsb;
        }

        /// <summary>
        /// Inverse of ShowConnectedState, also clearing the historic and EBI track selections.
        /// </summary>
        private void ShowDisconnectedState()
        {
            AddressComboBox.Enabled = true;
            UsbButton.Enabled = true;
            TcpButton.Enabled = true;
            IpAddressTextBox.Enabled = true;
            ConnectionToolStripLabel.Enabled = true;

            SetConfigButton.Enabled = false;
            GetConfigButton.Enabled = false;
            HistoricDateTimePicker.Enabled = false;
            HistoricRefreshButton.Enabled = false;
            HistoricChannelComboBox.Enabled = false;
            HistoricChannelComboBox.SelectedIndex = -1;
            EbiTrackUnitComboBox.SelectedIndex = -1;
            EbiTrackUnitComboBox.Enabled = false;
            EbiTrackChannelComboBox.SelectedIndex = -1;
            EbiTrackChannelComboBox.Enabled = false;

            foreach (Control ctrl in CommandsTabPage.Controls)
            {
                ctrl.Enabled = false;
            }
            SetStatus("Disconnected");
            ConnectButton.Text = "Connect";
            EraseSdCardButton.Enabled = false;
        }

        /// <summary>
        /// Replaces each historic grid's source with an empty table and clears the analogue chart's
        /// first series.
        /// </summary>
        private void ClearHistoricData()
        {
            AnalogHistoricChart.Series[0].Points.Clear();
            AnalogueDataGridView.DataSource = AnalogueEventsPresenter.CreateDataTable(null, 0);
            DigitalDataGridView.DataSource = DigitalEventsPresenter.CreateLoggerDataTable();
            SyslogDataGridView.DataSource = SyslogsPresenter.CreateDataTable(null);
            HistoricCapturesGridView.DataSource = CapturesEventsPresenter.CreateDataTable(null, null, 0, false, false, false);
        }

        /// <summary>
        /// Raised by the USB listener and re-queued onto the UI thread with BeginInvoke. If a USB
        /// connection is open and the selected port's friendly name no longer appears among the
        /// current ports, the logger is disconnected. The port list is then refreshed with
        /// auto-selection.
        /// </summary>
        private void Form1_UsbEvent()
        {
            if (InvokeRequired)
            {
                try
                {
                    BeginInvoke(new UsbEventListener.EventHandlerDelegate(Form1_UsbEvent));
                }
                catch
                {
                    Debug.WriteLine("UI:UsbEvent invoke failed");
                }
                return;
            }

            Debug.WriteLine("UI:UsbEvent");

            if (_connection.IsConnected && _isConnectionUsb)
            {
                if (AddressComboBox.Items[AddressComboBox.SelectedIndex] == null)
                    return;
                var oldFriendlyPort = ((FriendlySerialPortNames.COMPortInfo)AddressComboBox.Items[AddressComboBox.SelectedIndex]).friendlyName;
                Debug.WriteLine("UI:UsbEvent Connected as " + oldFriendlyPort);

                var portNames = new FriendlySerialPortNames();
                portNames.SetupCOMPortInformation();
                var present = false;
                foreach (var i in portNames.ComPortInformation.Where(s => s.friendlyName == oldFriendlyPort))
                {
                    Debug.WriteLine("UI:UsbEvent still have " + i.friendlyName);
                    present = true;
                    break;
                }
                if (!present)
                {
                    Debug.WriteLine("UI:UsbEvent has to close port");
                    DisconnectCommand(true);
                }
            }
            SetPortNames(true);
        }

        #endregion

        #region SetStatus

        /// <summary>
        /// Must run on the UI thread; PrintStatusCallback is the route from other threads.
        /// </summary>
        private void SetStatus(string text)
        {
            ConnectionLabel.Text = text;
        }

        /// <summary>
        /// Queues SetStatus on the UI thread; failures, for example no window handle, are ignored.
        /// </summary>
        private void PrintStatusCallback(string text)
        {
            var handler = new PrintDelegate(SetStatus);
            try
            {
                BeginInvoke(handler, text);
            }
            catch
            {
            }
        }

        #endregion
    }
}

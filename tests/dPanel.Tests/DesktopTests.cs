using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using dPanel.UI;
using TxlProtoBuf.Configuration;
using Xunit;

namespace dPanel.Tests
{
    /// <summary>The desktop program's start and connection, through Form1 as its Main starts it.</summary>
    [Collection("Logger")]
    public class DesktopTests : IDisposable
    {
        /// <summary>
        /// Shared fixture whose Device supplies the expected values and is reconfigured by one
        /// test.
        /// </summary>
        private readonly LoggerFixture _logger;
        private readonly Form1 _form;

        /// <summary>
        /// Each test starts with the window already shown, because Desktop.Start pumps until the
        /// title begins with "dPanel v".
        /// </summary>
        public DesktopTests(LoggerFixture logger)
        {
            _logger = logger;
            _form = Desktop.Start();
        }

        /// <summary>
        /// xUnit calls this after every test, even a failed one; any box that closing the window
        /// raises is answered No before the form is disposed.
        /// </summary>
        public void Dispose()
        {
            Desktop.Stop(_form);
        }

        /// <summary>
        /// Read afresh on every access, so repeated reads inside PumpUntil see each change to the
        /// label.
        /// </summary>
        private string Status
        {
            get { return Ui.Get<ToolStripLabel>(_form, "ConnectionLabel").Text; }
        }

        /// <summary>
        /// Which tab is shown matters: as the tests below check, showing the real-time tab streams
        /// on the connection and leaving it ends the streaming.
        /// </summary>
        private void ShowTab(string page)
        {
            var tabs = Ui.Get<TabControl>(_form, "OptionTabControl");
            tabs.SelectedTab = Ui.Get<TabPage>(_form, page);
        }

        [Fact]
        public void StartShowsTheDisconnectedWindow()
        {
            Assert.Equal("dPanel v1-b0", _form.Text);
            var tabs = Ui.Get<TabControl>(_form, "OptionTabControl").TabPages.Cast<TabPage>().Select(p => p.Name).ToList();
            // Assert.Subset takes the expected subset first, so this checks that the form's tab
            // names are all among these four: an extra tab fails.
            Assert.Subset(new HashSet<string>(tabs), new HashSet<string> { "RealTimeTabPage", "HistoricTabPage", "ConfigTabPage", "CommandsTabPage" });
            Assert.True(Ui.Get<ToolStripButton>(_form, "TcpButton").Checked);
            Assert.Equal("Disconnected", Status);
            Assert.Equal("Connect", Ui.Get<ToolStripButton>(_form, "ConnectButton").Text);
            // By the time the title is set, the address list is already filled and the fixture's
            // serial link is selected.
            Assert.Equal(LoggerFixture.SerialLink, Ui.Get<ToolStripComboBox>(_form, "AddressComboBox").SelectedItem.ToString());
        }

        [Fact]
        public void TcpAsksForAValidAddressAndTheLoggersPassword()
        {
            ShowTab("CommandsTabPage");
            Ui.Get<ToolStripTextBox>(_form, "IpAddressTextBox").Text = "1.2";
            // A malformed address gives only the invalid-address box, and no authentication dialog
            // is reached, so null credentials are enough.
            Assert.Equal(new[] { "dPanel: Invalid IP Address" }, Desktop.Connect(_form, null, null));

            Ui.Get<ToolStripTextBox>(_form, "IpAddressTextBox").Text = "127.0.0.1";
            // Cancelling the authentication dialog, which is recorded with an empty text, leaves
            // the window disconnected.
            Assert.Equal(new[] { "Logger authentication: " }, Ui.AnswerBoxes(() => Ui.Get<ToolStripButton>(_form, "ConnectButton").PerformClick(), DialogResult.Cancel));
            Assert.Equal("Disconnected", Status);

            var refused = Desktop.Connect(_form, "LOGGER_USER", "wrong");
            // Index 1 is used because the authentication dialog is the first entry; the refusal
            // box comes second.
            Assert.Equal("dPanel: The logger refused the user name or password (401 Unauthorized).", refused[1]);
            Assert.Equal("Disconnected", Status);

            // Single: when the credentials are accepted, the authentication dialog is the only
            // box.
            Assert.Single(Desktop.Connect(_form, "LOGGER_USER", "LOGGER_PASSWORD"));
            Assert.StartsWith("Connected - ", Status);
            // This label is filled from the device after connecting, so it shows that data was
            // read and not only that the status changed.
            Assert.Equal("216", Ui.Get<Label>(_form, "MasterVersionLabel").Text);
            Assert.Equal("Disconnect", Ui.Get<ToolStripButton>(_form, "ConnectButton").Text);

            // The same button toggles: a click while connected disconnects without any dialog.
            Ui.Get<ToolStripButton>(_form, "ConnectButton").PerformClick();
            Assert.Equal("Disconnected", Status);
        }

        [Fact]
        public void UsbConnectsWithoutPasswordAndDisconnectsWhenTheLineGoes()
        {
            const string line = "/dev/ttyUSB-SA380TXL-2";
            // The handle returned here is kept so the finally block can stop the line and free the
            // port for other tests.
            var socat = LoggerFixture.StartSerialLine(line, LoggerFixture.SerialLinePort);
            try
            {
                ShowTab("HistoricTabPage");
                Ui.Get<ToolStripButton>(_form, "UsbButton").PerformClick();
                var ports = Ui.Get<ToolStripComboBox>(_form, "AddressComboBox");
                // The port list refreshes by itself, so the test waits for the new line to appear
                // and then selects it by its index.
                Assert.True(Ui.PumpUntil(() => ports.Items.Cast<object>().Any(p => p.ToString() == line)));
                ports.SelectedIndex = ports.Items.Cast<object>().ToList().FindIndex(p => p.ToString() == line);

                // Empty: a USB connection raises no authentication dialog and no other box.
                Assert.Empty(Ui.AnswerBoxes(() => Ui.Get<ToolStripButton>(_form, "ConnectButton").PerformClick()));
                Assert.StartsWith("Connected - ", Status);
                // Eight historic channels and 16 digital inputs show that the configuration was
                // loaded over the serial line.
                Assert.Equal(8, Ui.Get<ComboBox>(_form, "HistoricChannelComboBox").Items.Count);
                Assert.Equal(16, Ui.Get<CheckedListBox>(_form, "RealTimeDigitalListBox").Items.Count);
            }
            finally
            {
                LoggerFixture.StopSerialLine(socat);
            }
            // This is checked after StopSerialLine: losing the port alone, with no click, must
            // bring the window back to Disconnected.
            Assert.True(Ui.PumpUntil(() => Status == "Disconnected"));
        }

        [Fact]
        public void RealTimeTabStreamsUntilAnotherTabIsShown()
        {
            var rx = Ui.Get<ToolStripLabel>(_form, "RXToolStripLabel");
            var flashed = false;
            // Subscribed before connecting so that any red flash of the RX label is caught; the |=
            // keeps the flag true once it has been seen.
            rx.ForeColorChanged += (s, e) => flashed |= rx.ForeColor == System.Drawing.Color.Red;
            // There is no ShowTab here: the window opens on the real-time tab, so connecting
            // starts streaming at once, as the next assert checks.
            Ui.Get<ToolStripButton>(_form, "UsbButton").PerformClick();
            Assert.Empty(Ui.AnswerBoxes(() => Ui.Get<ToolStripButton>(_form, "ConnectButton").PerformClick()));
            var connection = Ui.Get<ProtoRPC.LoggerComs>(_form, "_connection");
            Assert.True(connection.IsStreaming, "streaming");

            var graphs = Ui.Get<ScrollingGraph>(_form, "ScrollingAnalogueGraphs");
            // _nowMs is read once, so the wait below requires the graph's clock to move on by more
            // than 1000 ms.
            var now = Ui.Get<double>(graphs, "_nowMs");
            var ebiTrack = Ui.Get<Label>(Ui.Get<RealTimeEbiTrackControl>(_form, "realTimeEbiTrackControl1"), "_temperatureLabel");
            Assert.True(Ui.PumpUntil(() => Ui.Get<double>(graphs, "_nowMs") > now + 1000 && ebiTrack.Text.EndsWith("°C")), "graphs and EBI Track");
            Assert.True(flashed, "RX flash");
            var digital = Ui.Get<CheckedListBox>(_form, "RealTimeDigitalListBox");
            var captures = Ui.Get<CheckedListBox>(_form, "RealTimeCapturesListBox");
            Assert.Equal(16, digital.Items.Count);
            Assert.Equal(4, captures.Items.Count);
            var device = _logger.Device;
            // The wait polls until every box matches the device's own result at device.Now, since
            // the display only catches up as stream updates arrive.
            Assert.True(Ui.PumpUntil(() => Enumerable.Range(0, 16).All(i => digital.GetItemChecked(i) == device.Digital(i, device.Now))
                && Enumerable.Range(0, 4).All(i => captures.GetItemChecked(i) == device.CaptureActive(device.Config.capCfg.cap[i], device.Now))), "inputs");

            var speed = Ui.Get<TrackBar>(_form, "RealTimeSpeedTrackBar");
            // Moving the slider to its minimum must set _realTimeSmpTimeoutMs to the slider's
            // maximum.
            speed.Value = speed.Minimum;
            Assert.Equal(speed.Maximum, Ui.Get<int>(_form, "_realTimeSmpTimeoutMs"));

            ShowTab("CommandsTabPage");
            // Leaving the tab closes the connection; the end of streaming connects again for commands.
            Assert.True(Ui.PumpUntil(() => !connection.RealTimeStreaming.ThreadRunning && connection.IsConnected));
            Assert.StartsWith("Connected - ", Status);
            Assert.False(connection.IsStreaming);

            var statuses = new List<string>();
            // Every status text is collected from here on, because "Streaming..." is brief and
            // would be missed by reading Status only at the end.
            Ui.Get<ToolStripLabel>(_form, "ConnectionLabel").TextChanged += (s, e) => statuses.Add(Status);
            ShowTab("RealTimeTabPage");
            // Streaming is already on as soon as the tab is selected, before any pumping.
            Assert.True(connection.IsStreaming);
            Assert.True(Ui.PumpUntil(() => statuses.Contains("Streaming...") && Status.StartsWith("Connected - ")));
            // Disconnecting during streaming must stop the streaming thread and end at
            // Disconnected.
            Ui.Get<ToolStripButton>(_form, "ConnectButton").PerformClick();
            Assert.True(Ui.PumpUntil(() => !connection.RealTimeStreaming.ThreadRunning));
            Assert.Equal("Disconnected", Status);
        }

        [Fact]
        public void ChannelsLeftOutOfTheConfigMoveNoOtherChannel()
        {
            // Kept so it can be put back in finally, because every test in the collection shares
            // the fixture's device.
            var deviceConfig = _logger.Device.Config;
            var config = DefaultConfigurationCreator.CreateDefaultConfig();
            // This turns off the first analogue input and the second capture, at indexes 0 and 1,
            // before connecting, so the window loads this config.
            config.anaCfg.aip[0].enable = false;
            config.capCfg.cap[1].enable = false;
            _logger.Device.Config = config;
            try
            {
                ShowTab("HistoricTabPage");
                Ui.Get<ToolStripTextBox>(_form, "IpAddressTextBox").Text = "127.0.0.1";
                Assert.Single(Desktop.Connect(_form, "LOGGER_USER", "LOGGER_PASSWORD"));

                // The status leaves analogue 1 out, so its first value is analogue 2's.
                var channel = Ui.Get<Array>(Ui.Get<ScrollingGraph>(_form, "ScrollingAnalogueGraphs"), "_channels").GetValue(1);
                // Single: right after connecting, the channel in slot 1 holds exactly one sample,
                // and its TimeMs gives the device time to compare against.
                var sample = Ui.Get<System.Collections.IList>(channel, "Samples").Cast<object>().Single();
                // The value must be the device's analogue index 1 at that time, which shows that
                // slot 1 is not shifted onto a different input.
                Assert.Equal(_logger.Device.Analogue(1, (ulong)Ui.Get<double>(sample, "TimeMs")), Ui.Get<float>(sample, "Value"));

                // Capture 2 is disabled, so the list holds captures 1, 3 and 4; records: captures 2 and 3 active.
                var captures = Ui.Get<CheckedListBox>(_form, "RealTimeCapturesListBox");
                // Every box is cleared first, so only the records processed next can set one.
                for (var i = 0; i < captures.Items.Count; i++) captures.SetItemChecked(i, false);
                // ProcessSlaveStream is fed two 8-byte records directly, each made of six zero
                // bytes and then the code as a ushort in BitConverter's byte order, so the result
                // does not depend on live timing.
                Ui.Call(_form, "ProcessSlaveStream", new[] { 0xD001, 0xD002 }.SelectMany(c => new byte[6].Concat(BitConverter.GetBytes((ushort)c))).ToArray());
                // List index 1 holds capture 3; capture 2's record has no box and sets none of the
                // others.
                Assert.Equal(new[] { false, true, false }, Enumerable.Range(0, 3).Select(captures.GetItemChecked));
            }
            finally
            {
                // Restores the shared device's config even when an assertion failed.
                _logger.Device.Config = deviceConfig;
            }
        }
    }
}

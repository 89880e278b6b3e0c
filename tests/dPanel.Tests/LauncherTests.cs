/*
 * Drives the launcher's EntryForm. Each test shows a new form, waits until its progress label
 * reads "Idle.", and records every later text of progressLabel and tcpStatusBox, so tests can
 * check steps that pass quickly. The shared fixture's web side reports "current" firmware unless a
 * test changes it, and the firmware value decides whether the launcher offers the built-in tool or
 * starts the desktop program. Desktop.Launched runs a click in the output folder, finds the
 * desktop program it started, kills it and returns its arguments.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace dPanel.Tests
{
    /// <summary>The launcher's start, port list, connections and settings, through EntryForm as Program starts it.</summary>
    [Collection("Logger")]
    public class LauncherTests : IDisposable
    {
        private readonly LoggerFixture _logger;
        private readonly EntryForm _form;
        /// <summary>
        /// Filled by TextChanged handlers, so they hold every text in order, not just the last one.
        /// </summary>
        private readonly List<string> _progress = new List<string>();
        private readonly List<string> _counters = new List<string>();

        public LauncherTests(LoggerFixture logger)
        {
            _logger = logger;
            // Set for every test, because the fixture is shared and some tests change the firmware
            // value.
            _logger.Web.Firmware = "current";
            _form = Start();
            // Subscribed after Start returns, so "Idle." and earlier texts are not recorded.
            Label("progressLabel").TextChanged += (s, e) => _progress.Add(Label("progressLabel").Text);
            Label("tcpStatusBox").TextChanged += (s, e) => _counters.Add(Label("tcpStatusBox").Text);
        }

        public void Dispose()
        {
            // Terminate is called by name before disposing, also after a test that closed the form
            // itself.
            Ui.Call(_form, "Terminate");
            _form.Dispose();
        }

        private static EntryForm Start()
        {
            var form = new EntryForm();
            form.Show();
            // Start returns only once the progress label reads "Idle.".
            Assert.True(Ui.PumpUntil(() => Ui.Get<Label>(form, "progressLabel").Text == "Idle."));
            return form;
        }

        private Label Label(string name)
        {
            return Ui.Get<Label>(_form, name);
        }

        private ComboBox PortList
        {
            get { return Ui.Get<ComboBox>(_form, "serialPortList"); }
        }

        private List<string> ClickIpConnect(string address)
        {
            Ui.Get<MaskedTextBox>(_form, "IPAddressBox").Text = address;
            return Ui.AnswerBoxes(() => Ui.Get<Button>(_form, "IPConnectButton").PerformClick());
        }

        [Fact]
        public void StartShowsTitlePicturePortsAndIdle()
        {
            Assert.Equal("OBMELIN dPanel v1-b0", _form.Text);
            Assert.NotNull(Ui.Get<PictureBox>(_form, "pictureBox1").Image);
            Assert.NotNull(_form.Icon);
            // At least one serial port is listed.
            Assert.NotEmpty(PortList.Items);
        }

        [Fact]
        public void LoggerPortIsSelectedAndALaterLineIsListed()
        {
            Assert.Equal(LoggerFixture.SerialLink, PortList.SelectedItem.ToString());

            const string later = "/dev/ttyUSB-LATER";
            var socat = LoggerFixture.StartSerialLine(later, LoggerFixture.SerialLinePort);
            try
            {
                Assert.True(Ui.PumpUntil(() => PortList.Items.Cast<object>().Any(i => i.ToString() == later)));
                // A port that appears later is added without changing the selection.
                Assert.Equal(LoggerFixture.SerialLink, PortList.SelectedItem.ToString());
            }
            finally
            {
                LoggerFixture.StopSerialLine(socat);
            }
            // Once the line stops, the list drops that port by itself.
            Assert.True(Ui.PumpUntil(() => PortList.Items.Cast<object>().All(i => i.ToString() != later)));
        }

        [Fact]
        public void InvalidAddressIsRefusedBeforeAnyProbe()
        {
            var boxes = ClickIpConnect("300.1.1.1");
            // 300 is outside 0..255, so the box comes before any network probe, and the label says
            // why.
            Assert.Equal(new[] { "Invalid user input: IP Address is not valid" }, boxes);
            Assert.Equal("Invalid IP address", Label("progressLabel").Text);
        }

        [Fact]
        public void WebToolLeadsToTheBrowser()
        {
            // The probe that comes before the browser step (Mono 6.8 cannot open a URL).
            Assert.Equal("webSupported", Ui.Call(_form, "testBrowserSupported", LoggerFixture.RemoteAddress).ToString());
            Assert.Contains("Testing for built-in configuration tool, visiting http://" + LoggerFixture.RemoteAddress + ":8080/version.txt", _progress);
            // For current firmware, the tool check is the last progress step.
            Assert.Equal("Internal configuration tool available", _progress.Last());
        }

        [Theory]
        [InlineData("old", "Logger firmware too old.")]
        [InlineData("incomplete", "Logger firmware is incomplete.")]
        public void NoWebToolStartsTheDesktopProgram(string firmware, string message)
        {
            _logger.Web.Firmware = firmware;
            // Empty: neither firmware value raises a box; the desktop program gets "ip", the
            // address and the credentials as its arguments.
            var started = Desktop.Launched(() => Assert.Empty(ClickIpConnect(LoggerFixture.RemoteAddress)));
            Assert.Contains(message, _progress);
            Assert.Equal("ip " + LoggerFixture.RemoteAddress + " LOGGER_USER LOGGER_PASSWORD", started);
            Assert.Equal("dPanel Launched.", Label("progressLabel").Text);
        }

        [Fact]
        public void NothingListeningIsClassifiedAsUnknown()
        {
            var started = Desktop.Launched(() => ClickIpConnect("127.0.0.99"));
            Assert.Contains("Unknown failure.", _progress);
            Assert.Equal("ip 127.0.0.99 LOGGER_USER LOGGER_PASSWORD", started);
        }

        [Fact]
        public void UsbBridgeCarriesTheProbe()
        {
            // The bridge and the probe through it, which come before the browser step.
            Assert.Equal(true, Ui.Call(_form, "connectSerial"));
            Assert.Equal("webSupported", Ui.Call(_form, "testBrowserSupported", "127.0.0.1").ToString());
            // The stand-in holds 8080, so the bridge takes the next free port.
            Assert.Contains("Testing for built-in configuration tool, visiting http://127.0.0.1:8081/version.txt", _progress);
            Assert.Contains("Internal configuration tool available", _progress);
            // Waits until the counter label shows one client and a serial count other than 0,
            // which shows the probe passed through the bridge.
            Assert.True(Ui.PumpUntil(() => _counters.Any(c => c.StartsWith("clients:1 [serial:") && !c.Contains("serial:0/"))));
        }

        [Fact]
        public void OldFirmwareStopsTheBridgeAndStartsTheDesktopOnThePort()
        {
            _logger.Web.Firmware = "old";
            // With old firmware the bridge is stopped, which puts "Stopped" among the counters,
            // and the desktop program is started with "serial" and the selected port.
            var started = Desktop.Launched(() => Assert.Empty(Ui.AnswerBoxes(() => Ui.Get<Button>(_form, "connectLocalButton").PerformClick())));
            Assert.Contains("Logger firmware too old.", _progress);
            Assert.Contains("Stopped", _counters);
            Assert.Equal("serial " + LoggerFixture.SerialLink, started);
        }

        [Fact]
        public void PortThatCannotOpenFails()
        {
            // The launcher's own COMPortInfo (the desktop program compiles the same class).
            PortList.Items.Add(Activator.CreateInstance(typeof(EntryForm).Assembly.GetType("dPanel.FriendlySerialPortNames+COMPortInfo"), "/dev/ttyUSB-GONE", "gone"));
            // Selecting the added entry makes the next click try to open a port that cannot be
            // opened.
            PortList.SelectedIndex = PortList.Items.Count - 1;
            var boxes = Ui.AnswerBoxes(() => Ui.Get<Button>(_form, "connectLocalButton").PerformClick());
            // Two boxes: the serial error, with an empty caption, and then the connection failure.
            Assert.Equal(2, boxes.Count);
            Assert.StartsWith(": Unable to connect to serial port - ", boxes[0]);
            Assert.Equal("Connection failed: Cannot connect to the logger.", boxes[1]);
            Assert.Equal("Failed", Label("progressLabel").Text);
        }

        [Fact]
        public void AddressIsSavedAtCloseAndRestored()
        {
            Ui.Get<MaskedTextBox>(_form, "IPAddressBox").Text = "10.1.2.3";
            // Close, not Terminate, saves the address, so a form started afterwards shows it
            // again.
            _form.Close();
            using (var again = Start())
                Assert.Equal("10.1.2.3", Ui.Get<MaskedTextBox>(again, "IPAddressBox").Text);
        }
    }
}

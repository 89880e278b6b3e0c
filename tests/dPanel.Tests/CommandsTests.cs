using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using dPanel.UI;
using LoggerStandIn;
using TxlProtoBuf.Utilities;
using Xunit;

namespace dPanel.Tests
{
    /// <summary>The Commands tab and its firmware box, clicked against the logger stand-in.</summary>
    [Collection("Logger")]
    public class CommandsTests : IDisposable
    {
        private readonly LoggerDevice _device;
        /// <summary>
        /// These four values are read before any test step changes them, and Dispose restores
        /// exactly these.
        /// </summary>
        private readonly ulong _bootTime;
        private readonly ulong _storeStart;
        private readonly uint _firmwareMaster;
        private readonly uint _firmwareSlave;
        private readonly Form1 _form;

        public CommandsTests(LoggerFixture logger)
        {
            _device = logger.Device;
            _bootTime = _device.BootTime;
            _storeStart = _device.StoreStart;
            _firmwareMaster = _device.FirmwareMaster;
            _firmwareSlave = _device.FirmwareSlave;
            _form = Desktop.Start();
            // The Real-time tab would start streaming once connected.
            Ui.Get<TabControl>(_form, "OptionTabControl").SelectedTab = Ui.Get<TabPage>(_form, "CommandsTabPage");
        }

        /// <summary>Closes the window and puts the stand-in back as the other tests expect it.</summary>
        public void Dispose()
        {
            Desktop.Stop(_form);
            // These two go back to zero rather than to a snapshot, so the next test starts
            // unsynchronised with an untouched queue.
            _device.NtpSyncTime = 0;
            _device.QueueClearedTime = 0;
            _device.BootTime = _bootTime;
            _device.StoreStart = _storeStart;
            _device.FirmwareMaster = _firmwareMaster;
            _device.FirmwareSlave = _firmwareSlave;
        }

        /// <summary>
        /// Connection checks compare this label's "Connected - " prefix and the logger time that
        /// follows it.
        /// </summary>
        private string Status
        {
            get { return Ui.Get<ToolStripLabel>(_form, "ConnectionLabel").Text; }
        }

        private string LabelText(string name)
        {
            return Ui.Get<Label>(_form, name).Text;
        }

        /// <summary>Connects over the network and checks that it did.</summary>
        private void ConnectTcp()
        {
            Ui.Get<ToolStripTextBox>(_form, "IpAddressTextBox").Text = "127.0.0.1";
            // Exactly one box may appear while connecting over the network; any further prompt
            // fails the test.
            Assert.Single(Desktop.Connect(_form, "LOGGER_USER", "LOGGER_PASSWORD"));
            Assert.StartsWith("Connected - ", Status);
        }

        /// <summary>Connects over the serial line and checks that it did.</summary>
        private void ConnectUsb()
        {
            Ui.Get<ToolStripButton>(_form, "UsbButton").PerformClick();
            var ports = Ui.Get<ToolStripComboBox>(_form, "AddressComboBox");
            // Right after the click the port list may not yet hold the fixture's link, so the test
            // pumps until it does; Assert.True fails if PumpUntil gives up.
            Assert.True(Ui.PumpUntil(() => ports.Items.Cast<object>().Any(p => p.ToString() == LoggerFixture.SerialLink)));
            // The port is picked by its text; the assertion above rules out FindIndex returning
            // -1.
            ports.SelectedIndex = ports.Items.Cast<object>().ToList().FindIndex(p => p.ToString() == LoggerFixture.SerialLink);
            // Unlike the network connect with its single box, connecting over serial must raise no
            // box at all.
            Assert.Empty(Ui.AnswerBoxes(() => Ui.Get<ToolStripButton>(_form, "ConnectButton").PerformClick()));
            Assert.StartsWith("Connected - ", Status);
        }

        /// <summary>Disconnects and connects again over the network, which shows the logger's status anew.</summary>
        private void ReconnectTcp()
        {
            // Clicking ConnectButton while connected disconnects, as the Disconnected status
            // shows.
            Ui.Get<ToolStripButton>(_form, "ConnectButton").PerformClick();
            Assert.Equal("Disconnected", Status);
            ConnectTcp();
        }

        /// <summary>
        /// The answer defaults to OK, and the list holds the text of every box shown during the
        /// click.
        /// </summary>
        private List<string> Click(string name, DialogResult answer = DialogResult.OK, Action<Form> onDialog = null)
        {
            return Ui.Click(_form, name, answer, onDialog);
        }

        [Fact]
        public void TimeIsSetFromThePickerOrTheComputerOrByNtp()
        {
            ConnectTcp();
            Assert.Equal("Not synchronised", LabelText("NtpStateLabel"));

            var picked = new DateTime(2021, 3, 14, 15, 9, 0);
            var picker = Ui.Get<DateTimePicker>(_form, "SetTimeDateTimePicker");
            // Focus is given to the picker, as a user would give it, before its value changes.
            _form.ActiveControl = picker;
            picker.Value = picked;
            Assert.Equal(new[] { "dPanel: The logger's time has been set to 14/03/2021 15:09:00." }, Click("SetTimeButton"));
            Assert.InRange((long)_device.Now - (long)new JavaTime(picked).MilliSecondsSinceBaseDate, 0, 5000);
            // The status bar shows the logger's time only when a connection is made, hence the
            // reconnect.
            ReconnectTcp();
            // The check stops at the minute because the picked time has zero seconds, so a few
            // seconds of running do not change the minute.
            Assert.StartsWith("Connected - " + picked.ToString("dd/MM/yyyy HH:mm"), Status);

            // The computer's time is not known in advance, so only the prefix is checked.
            Assert.StartsWith("dPanel: The logger's time has been set to ", Click("SetTimeComputerButton").Single());

            Assert.Equal(new[] { "dPanel: The logger has been asked to synchronise its time with its NTP server." }, Click("SetTimeSyncButton"));
            ReconnectTcp();
            // The 19 characters are the "dd/MM/yyyy HH:mm:ss" pattern: 10 for the date, 1 space
            // and 8 for the time.
            var loggerTime = DateTime.ParseExact(Status.Substring("Connected - ".Length, 19), "dd/MM/yyyy HH:mm:ss", CultureInfo.InvariantCulture);
            Assert.InRange((DateTime.Now - loggerTime).TotalSeconds, -5, 5);
            Assert.Equal("Synchronised", LabelText("NtpStateLabel"));
        }

        [Fact]
        public void EraseDatabaseOverUsbAsksFirstAndEmptiesTheStore()
        {
            ConnectUsb();
            var before = _device.Now;

            // Answering No shows only the question and leaves the store start at its snapshot.
            Assert.Single(Click("EraseSdCardButton", DialogResult.No));
            Assert.Equal(_storeStart, _device.StoreStart);

            var boxes = Click("EraseSdCardButton", DialogResult.Yes);
            Assert.Equal(2, boxes.Count);
            Assert.StartsWith("dPanel: Erase the logger's database?", boxes[0]);
            Assert.Equal("dPanel: The logger's database has been erased.", boxes[1]);
            // The erase restarts the store at or after the moment read before the click.
            Assert.True(_device.StoreStart >= before);
            // Erasing over serial keeps the connection.
            Assert.StartsWith("Connected - ", Status);
        }

        [Fact]
        public void RebootRestartCommsAndDefaultConfigDropTheNetworkLink()
        {
            ConnectTcp();
            var before = _device.Now;
            var boxes = Click("RebootButton", DialogResult.Yes);
            Assert.Equal(new[] { "dPanel: Reboot the logger? The connection to it will be lost.", "dPanel: The logger is rebooting." }, boxes);
            Assert.True(_device.BootTime >= before);
            Assert.Equal("Disconnected", Status);

            ConnectTcp();
            Assert.Equal(new[] { "dPanel: The logger is restarting its communications." }, Click("RestartCommsButton"));
            Assert.Equal("Disconnected", Status);

            ConnectTcp();
            // The site name is changed so that restoring the defaults can be seen: "New Site" is
            // the default name.
            _device.Config.unitCfg.siteName = "Changed site";
            // Only the last box is checked; the first is the confirmation question answered Yes.
            Assert.Equal("dPanel: The logger has been reverted to its default configuration.", Click("DefaultConfigButton", DialogResult.Yes).Last());
            Assert.Equal("New Site", _device.Config.unitCfg.siteName);
            Assert.Equal("Disconnected", Status);
        }

        [Fact]
        public void RestartCommsKeepsTheSerialLineAndClearQueueEmptiesIt()
        {
            // An hour of digital changes wait to be pushed.
            _device.BootTime = _device.Now - 3600 * 1000;
            ConnectUsb();
            // With boot time an hour back, at least 100 queued events must be counted.
            Assert.InRange(int.Parse(LabelText("MimosaEventCountLabel")), 100, int.MaxValue);

            Assert.Equal(new[] { "dPanel: The logger is restarting its communications." }, Click("RestartCommsButton"));
            // Unlike the network case, restarting comms keeps the serial connection.
            Assert.StartsWith("Connected - ", Status);

            Assert.Equal(new[] { "dPanel: The logger's comms queue has been cleared." }, Click("ClearCommsQueueButton"));
            // Disconnect and connect again so the count is read anew.
            Ui.Get<ToolStripButton>(_form, "ConnectButton").PerformClick();
            ConnectUsb();
            // The range up to 15 allows for the few events gathered between the clear and the
            // reconnect.
            Assert.InRange(int.Parse(LabelText("MimosaEventCountLabel")), 0, 15);
        }

        [Fact]
        public void AFirmwarePackageIsShownAndUpgradesTheLoggerAnotherFileIsRefused()
        {
            var package = Path.Combine(Path.GetTempPath(), "sa380-217-106.fwp");
            var notPackage = Path.Combine(Path.GetTempPath(), "notes.fwp");
            // The package opens with a text line that names its version, followed by binary bytes;
            // the other file is plain text without that line.
            File.WriteAllBytes(package, Encoding.ASCII.GetBytes("SA380 FIRMWARE 217-106\n").Concat(new byte[] { 0, 1, 2, 255 }).ToArray());
            File.WriteAllText(notPackage, "Release notes for 217-106");
            try
            {
                ConnectTcp();
                // Before the upgrade, the active firmware reads as the master and slave numbers
                // joined by a hyphen.
                Assert.Equal(_firmwareMaster + "-" + _firmwareSlave, LabelText("FirmwareActiveLabel"));
                Assert.Single(Click("FirmwareSelectButton", DialogResult.OK, Ui.ChooseFile(package)));
                Assert.Equal("sa380-217-106.fwp", LabelText("FirmwareFilenameLabel"));
                Assert.Equal("Package version 217-106", LabelText("FirmwareFileLabel"));
                // Upgrade is enabled only once a valid package is chosen; the refused file at the
                // end disables it again.
                Assert.True(Ui.Get<Button>(_form, "UpgradeButton").Enabled);

                Assert.Equal(new[] { "dPanel: Upgrade the logger's firmware to version 217-106?", "dPanel: Firmware upgraded to 217-106." },
                    Click("UpgradeButton", DialogResult.Yes));
                // The new active version is shown only after a fresh connection.
                ReconnectTcp();
                Assert.Equal("217-106", LabelText("FirmwareActiveLabel"));

                var boxes = Click("FirmwareSelectButton", DialogResult.OK, Ui.ChooseFile(notPackage));
                Assert.StartsWith("dPanel: notes.fwp is not a firmware package", boxes.Last());
                // A refused file clears both labels, even though a valid package was chosen
                // before.
                Assert.Equal("", LabelText("FirmwareFilenameLabel"));
                Assert.Equal("", LabelText("FirmwareFileLabel"));
                Assert.False(Ui.Get<Button>(_form, "UpgradeButton").Enabled);
            }
            finally
            {
                // The temporary files are removed whether or not the assertions pass.
                File.Delete(package);
                File.Delete(notPackage);
            }
        }
    }
}

using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using System.Xml.Serialization;
using dPanel.UI;
using LoggerStandIn;
using TxlProtoBuf.Configuration;
using TxlProtoBuf.GeneratedProtoBufCode;
using Xunit;

namespace dPanel.Tests
{
    /// <summary>The Config tab, clicked against the logger stand-in, and the rules it rests on.</summary>
    [Collection("Logger")]
    public class ConfigTests : IDisposable
    {
        /// <summary>
        /// Threshold and Debounce are column indexes in the analogue and digital grids.
        /// </summary>
        private const int Threshold = 5;
        private const int Debounce = 4;
        /// <summary>
        /// This exact text serves both as an expected box and as the key that the Connect answer
        /// callback matches on.
        /// </summary>
        private const string SaveChanges = "Save Config: Config has been changed. Do you want to save your changes?";
        private readonly LoggerDevice _device;
        /// <summary>
        /// Only the reference is kept, so Dispose restores the object itself, not its contents.
        /// </summary>
        private readonly RDCfg _deviceConfig;
        private readonly Form1 _form;

        public ConfigTests(LoggerFixture logger)
        {
            _device = logger.Device;
            _deviceConfig = _device.Config;
            _form = Desktop.Start();
            Get<TabControl>("OptionTabControl").SelectedTab = Get<TabPage>("ConfigTabPage");
        }

        /// <summary>Closes the window and gives the stand-in its config back.</summary>
        public void Dispose()
        {
            Desktop.Stop(_form);
            _device.Config = _deviceConfig;
        }

        private T Get<T>(string name)
        {
            return Ui.Get<T>(_form, name);
        }

        private bool Changed
        {
            // An unsaved change is marked by " *" at the end of the window title; the title loses
            // it on save, New with No, and Get.
            get { return _form.Text.EndsWith(" *"); }
        }

        /// <summary>The config as the tab holds it.</summary>
        private RDCfg Config()
        {
            // Invokes the form's method by name, which returns the config built from the controls'
            // current values.
            return (RDCfg)Ui.Call(_form, "ConfigFromControls");
        }

        /// <summary>
        /// Serialising to XML lets two whole configs be compared as text.
        /// </summary>
        private static string Xml(RDCfg cfg)
        {
            var writer = new StringWriter();
            new XmlSerializer(typeof(RDCfg)).Serialize(writer, cfg);
            return writer.ToString();
        }

        /// <summary>Types the text into the grid's cell and leaves it for the next row; the boxes shown.</summary>
        private List<string> Type(string grid, int column, int row, string text)
        {
            var view = Get<DataGridView>(grid);
            _form.ActiveControl = view;
            view.CurrentCell = view[column, row];
            // BeginEdit(true) selects the cell's text, so setting the editor's text replaces it.
            view.BeginEdit(true);
            view.EditingControl.Text = text;
            // Moving to the next row commits and validates the edit, and any refusal box appears
            // during the move; row + 1 must therefore exist in the grid.
            return Ui.AnswerBoxes(() => view.CurrentCell = view[column, row + 1]);
        }

        /// <summary>Presses F2 on the General tree's node, types the value and ends the edit; the boxes shown.</summary>
        private List<string> EditNode(string name, string value)
        {
            var tree = Get<DropDownTreeView>("GeneralTreeView");
            var node = Node(name);
            _form.ActiveControl = tree;
            tree.SelectedNode = node;
            // F2 goes through the tree's own key handler, as a keystroke would. The single visible
            // TextBox among the tree's controls is then the label editor, and Single fails if none
            // or several are visible.
            Ui.Call(tree, "OnKeyDown", new KeyEventArgs(Keys.F2));
            Ui.AllControls(tree).OfType<TextBox>().Single(box => box.Visible).Text = value;
            // EndEdit(false) commits the edit, because its argument means cancel.
            return Ui.AnswerBoxes(() => node.EndEdit(false));
        }

        private TreeNode Node(string name)
        {
            // Node keys carry a type suffix such as "_uint", "_ip" or "_enum"; Single fails unless
            // exactly one node anywhere in the tree has the key.
            return Get<DropDownTreeView>("GeneralTreeView").Nodes.Find(name, true).Single();
        }

        /// <summary>The text that the form's tool tip shows: Mono's ToolTip keeps it in its window.</summary>
        private string ShownToolTip(string name)
        {
            // The form's ToolTip field is read first, then the window it keeps; null means no tip
            // is shown.
            var window = Ui.Get<Control>(Get<ToolTip>(name), "tooltip_window");
            return window.Visible ? window.Text : null;
        }

        /// <summary>Clicks the button, makes the change in the capture dialog it opens and clicks OK; the boxes shown.</summary>
        private List<string> Capture(string button, Action<TriggerCaptureForm> change)
        {
            return Ui.Click(_form, button, DialogResult.OK, dialog =>
            {
                var capture = dialog as TriggerCaptureForm;
                // The handler also sees dialogs other than the capture form, and those are left to
                // Ui.Click's default answer.
                if (capture == null) return;
                change(capture);
                Ui.Get<Button>(capture, "_okButton").PerformClick();
            });
        }

        /// <summary>Picks the item of a combo box of the capture dialog or of its trigger ("_start", "_end").</summary>
        private static void Choose(object dialog, string box, string item, string trigger = null)
        {
            // With a trigger name, the combo is looked up inside that trigger object of the dialog
            // instead of the dialog itself.
            var combo = Ui.Get<ComboBox>(trigger == null ? dialog : Ui.Get<object>(dialog, trigger), box);
            // An item text that is not found gives -1, which clears the selection instead of
            // failing here.
            combo.SelectedIndex = combo.Items.Cast<object>().ToList().FindIndex(i => i.ToString() == item);
        }

        [Fact]
        public void GridValuesAreCheckedAndAGoodOneMarksTheConfigChanged()
        {
            // Each out-of-range value raises one box naming its column and allowed range.
            Assert.Equal(new[] { "dPanel: Change Threshold [%] must be between 0 and 100." }, Type("AnalogGridView", Threshold, 0, "150"));
            Assert.Equal(new[] { "dPanel: Debounce [ms] must be a whole number between 0 and 10000." }, Type("DigitalGridView", Debounce, 0, "20000"));
            Assert.Equal(new[] { "dPanel: Key No must be a whole number between 0 and 65535." }, Type("EbiTrackUnitGridView", 2, 0, "70000"));
            // The refused edits leave the grids at their defaults of 5, 20 and 101.
            Assert.Equal(new[] { 5f, 20f, 101f }, new[] { Config().anaCfg.aip[0].thresh, Config().dipCfg.dip[0].debounce, Config().ebiCfg.ebt[0].keyNo });
            // Refused edits do not mark the config changed.
            Assert.False(Changed);

            // A decimal threshold is accepted and raises no box.
            Assert.Empty(Type("AnalogGridView", Threshold, 0, "7.5"));
            Assert.Equal(7.5f, Config().anaCfg.aip[0].thresh);
            Assert.True(Changed);

            // The threshold's tool tip gives it in the input's units: 7.5 % of 0..100 A. Mono's event
            // arguments have only an internal constructor: text, row, column.
            var args = (DataGridViewCellToolTipTextNeededEventArgs)Activator.CreateInstance(typeof(DataGridViewCellToolTipTextNeededEventArgs),
                BindingFlags.Instance | BindingFlags.NonPublic, null, new object[] { string.Empty, 0, Threshold }, null);
            // The handler is called directly with the arguments built above, and it fills in
            // ToolTipText.
            Ui.Call(_form, "AnalogGridView_CellToolTipTextNeeded", Get<DataGridView>("AnalogGridView"), args);
            // Worked: 7.5 % of a 0..100 A range is 7.5 A, shown with three decimals.
            Assert.Equal("7.500 A", args.ToolTipText);
        }

        [Fact]
        public void NewAndClosingOfferToSaveChangesAndCancelKeepsThem()
        {
            Type("AnalogGridView", Threshold, 1, "9");
            // Cancel keeps the unsaved edit of 9.
            Assert.Equal(new[] { SaveChanges }, Ui.Click(_form, "NewConfigButton", DialogResult.Cancel));
            Assert.Equal(9f, Config().anaCfg.aip[1].thresh);

            Assert.Equal(new[] { SaveChanges }, Ui.Click(_form, "NewConfigButton", DialogResult.No));
            // No discards the edit, and New resets the threshold to its default of 5.
            Assert.Equal(5f, Config().anaCfg.aip[1].thresh);
            Assert.False(Changed);

            Type("AnalogGridView", Threshold, 1, "9");
            // Closing with Cancel keeps the window open and the edit unsaved.
            Assert.Equal(new[] { SaveChanges }, Ui.AnswerBoxes(_form.Close, DialogResult.Cancel));
            Assert.True(_form.Visible);
            Assert.True(Changed);
        }

        [Fact]
        public void SaveAsSaveAndOpenKeepTheConfigInItsFile()
        {
            var path = Path.Combine(Path.GetTempPath(), "dpanel-config-test.xml");
            // Deleting the fixed file first keeps a file from an earlier run out of this one.
            File.Delete(path);
            try
            {
                Type("AnalogGridView", Threshold, 2, "12.5");
                string suggested = null;
                // The handler records the name that the save dialog suggests before choosing the
                // test path.
                Assert.Single(Ui.Click(_form, "SaveAsButton", DialogResult.OK, dialog =>
                {
                    var fileName = Ui.FileNameBox(dialog);
                    if (fileName != null) suggested = fileName.Text;
                    Ui.ChooseFile(path)(dialog);
                }));
                // A new config is offered as default.xml.
                Assert.Equal("default.xml", suggested);
                // After a save, the title shows the file name and no " *".
                Assert.Equal("dPanel v1-b0 - dpanel-config-test.xml", _form.Text);
                Assert.True(Get<Button>("SaveButton").Enabled);

                Type("AnalogGridView", Threshold, 3, "20");
                Assert.True(Changed);
                // Once a file has been chosen, Save writes to it with no dialog or box.
                Assert.Empty(Ui.Click(_form, "SaveButton"));
                Assert.False(Changed);
                var saved = Xml(Config());
                Assert.Contains("<thresh>20</thresh>", File.ReadAllText(path));

                // New raises no save prompt because nothing is unsaved.
                Assert.Empty(Ui.Click(_form, "NewConfigButton"));
                Assert.Equal(5f, Config().anaCfg.aip[3].thresh);
                Assert.Single(Ui.Click(_form, "OpenButton", DialogResult.OK, Ui.ChooseFile(path)));
                // Reopening the file must restore the whole config exactly as it was saved.
                Assert.Equal(saved, Xml(Config()));
                Assert.Equal("dPanel v1-b0 - dpanel-config-test.xml", _form.Text);
            }
            finally
            {
                File.Delete(path);
            }
        }

        [Fact]
        public void GetAndSetExchangeTheConfigWithTheLogger()
        {
            // The config differs from the default in three places, and each difference is checked
            // once Get loads it.
            var logger = DefaultConfigurationCreator.CreateDefaultConfig();
            logger.unitCfg.siteName = "Depot 7";
            logger.anaCfg.aip[1].thresh = 2.5f;
            logger.capCfg.cap[0].enable = false;
            _device.Config = logger;
            Get<ToolStripTextBox>("IpAddressTextBox").Text = "127.0.0.1";
            // Cancel in the save prompt keeps the unsaved edit instead of the logger's config.
            Type("AnalogGridView", Threshold, 1, "3");
            // The boxes come in order: the authentication box answered OK, the Get question
            // answered Yes, and the save prompt answered Cancel; the callback picks each answer
            // from the box's text.
            Assert.Equal(new[] { "Logger authentication: ", "Get Config: Do you want to get the config from the logger?", SaveChanges },
                Desktop.Connect(_form, "LOGGER_USER", "LOGGER_PASSWORD", box => box.StartsWith("Get Config") ? DialogResult.Yes : box == SaveChanges ? DialogResult.Cancel : DialogResult.OK));
            Assert.Equal(3f, Get<DataGridView>("AnalogGridView")[Threshold, 1].Value);
            Assert.True(Changed);

            // Answering No to the save prompt drops the edit and loads the logger's config.
            Assert.Equal(new[] { SaveChanges }, Ui.Click(_form, "GetConfigButton", DialogResult.No));
            Assert.Equal("Site Name = Depot 7", Node("Site Name_string").Text);
            Assert.Equal(2.5f, Get<DataGridView>("AnalogGridView")[Threshold, 1].Value);
            // The capture disabled in the logger's config is hidden in the grid.
            Assert.False(Get<DataGridView>("CapturesGridView").Rows[0].Visible);
            // After a Get, the title names the logger's serial number, unit and site.
            Assert.Equal("dPanel v1-b0 - S/N 0 (TXL-1) Depot 7", _form.Text);

            Type("AnalogGridView", Threshold, 1, "9");
            Assert.Equal(new[] { "dPanel: The config has been sent to the logger." }, Ui.Click(_form, "SetConfigButton"));
            // Set sends the edited threshold and keeps the site name fetched earlier.
            Assert.Equal(9f, _device.Config.anaCfg.aip[1].thresh);
            Assert.Equal("Depot 7", _device.Config.unitCfg.siteName);

            Type("AnalogGridView", Threshold, 1, "3");
            // Get with No replaces the unsaved 3 with the logger's 9 and clears the changed mark.
            Assert.Equal(new[] { SaveChanges }, Ui.Click(_form, "GetConfigButton", DialogResult.No));
            Assert.Equal(9f, Get<DataGridView>("AnalogGridView")[Threshold, 1].Value);
            Assert.False(Changed);
        }

        [Fact]
        public void CapturesAreCreatedPairedAndDisabledInTheirDialog()
        {
            // The only entry is the capture dialog's own, titled New Capture with no text.
            Assert.Equal(new[] { "New Capture: " }, Capture("createCaptureButton", dialog =>
            {
                Ui.Get<TextBox>(dialog, "_nameTextBox").Text = "Points 3 NR";
                Choose(dialog, "_chanComboBox", "Analogue 3");
                Choose(dialog, "_chanComboBox", "Digital 5", "_start");
                Choose(dialog, "_chanComboBox", "Digital 5", "_end");
            }));
            Capture("createCaptureButton", dialog =>
            {
                Ui.Get<TextBox>(dialog, "_nameTextBox").Text = "Points 3 RN";
                Choose(dialog, "_dirComboBox", "RN (reverse to normal)");
                // The new capture is paired with the first through the dialog's pair box.
                Choose(dialog, "_pairComboBox", "Points 3 NR");
                Choose(dialog, "_chanComboBox", "Analogue 3");
            });
            var captures = Config().capCfg.cap;
            // The default config holds four captures, so the two new ones sit at indexes 4 and 5.
            Assert.Equal(new[] { "Points 3 NR", "Points 3 RN" }, captures.Skip(4).Select(c => c.name));
            // As in the default config, the first of a pair names the second.
            Assert.Equal(new uint[] { 1, 255, 3, 255, 5, 255 }, captures.Select(c => c.pair));
            // Digital 5 is stored as channel 4 for both triggers, and RN as direction 1.
            Assert.Equal(new[] { 8194u, 4u, 4u, 1u }, new[] { captures[4].chan, captures[4].start.chan, captures[4].end.chan, captures[5].dir });
            Assert.True(Changed);

            // The second of a pair shows its partner; disabled, it is coloured and hidden.
            var grid = Get<DataGridView>("CapturesGridView");
            // Row 1 is the second capture of the first pair.
            grid.CurrentCell = grid[0, 1];
            string partner = null;
            Assert.Equal(new[] { "Edit Capture: " }, Capture("capturesEditButton", dialog =>
            {
                partner = Ui.Get<ComboBox>(dialog, "_pairComboBox").Text;
                Ui.Get<CheckBox>(dialog, "_enabledCheckBox").Checked = false;
            }));
            Assert.Equal("Points 1 NR", partner);
            Assert.False(Config().capCfg.cap[1].enable);
            // Only the disabled row 1 is hidden.
            Assert.Equal(new[] { true, false, true, true, true, true }, grid.Rows.Cast<DataGridViewRow>().Select(r => r.Visible));
            Assert.Equal("Firebrick", grid.Rows[1].DefaultCellStyle.BackColor.Name);
        }

        [Fact]
        public void TwoCaptureGroupsLoggingOneChannelGiveTheOverlapWarning()
        {
            // No name is typed, so the new capture is named "Capture 5". It logs the same analogue
            // channel as the default "Points 2 NR", which raises the overlap warning as a second
            // box.
            var boxes = Capture("createCaptureButton", dialog => Choose(dialog, "_chanComboBox", "Analogue 2"));
            Assert.Equal(2, boxes.Count);
            Assert.StartsWith("These capture events share common analogue channels: 'Analogue 2' in 'Points 2 NR' and 'Capture 5'\n", boxes[1]);
        }

        [Fact]
        public void GeneralTreeValuesAndDropDownsAreEditedWithTheirToolTips()
        {
            var tree = Get<DropDownTreeView>("GeneralTreeView");
            // Nodes with an "_enum" key are DropDownTreeNodes, which edit through a combo box.
            var method = (DropDownTreeNode)Node("smpmethod_enum");
            tree.SelectedNode = method;
            Ui.Call(tree, "OnKeyDown", new KeyEventArgs(Keys.F2));
            Assert.True(method.ComboBox.Visible);
            method.ComboBox.SelectedIndex = method.ComboBox.Items.IndexOf("RECTIFIED");
            // Committing the selection hides the combo and writes the value into the node's text
            // and the config.
            Ui.Call(method.ComboBox, "OnSelectionChangeCommitted", EventArgs.Empty);
            Assert.False(method.ComboBox.Visible);
            Assert.Equal("smpmethod = RECTIFIED", method.Text);
            Assert.Equal(RDSmpCfg.RDSmpMethod.RECTIFIED, Config().smpCfg.smpmethod);
            Assert.True(Changed);

            // An address with an octet above 255 is refused.
            Assert.Equal(new[] { "dPanel: Server Address must be an IPv4 address such as 192.168.0.1." }, EditNode("Server Address_ip", "10.0.0.256"));
            // The full "name = value" text is accepted as well, and only the value is stored.
            Assert.Empty(EditNode("Server Address_ip", "Server Address = 10.0.0.25"));
            Assert.Equal("10.0.0.25", Config().comsCfg.srvAddr);

            var node = Node("Sample Period_uint");
            // The mouse moves to a point just inside the node's bounds, which shows that node's
            // tool tip.
            Ui.Call(tree, "OnMouseMove", new MouseEventArgs(MouseButtons.None, 0, node.Bounds.X + 5, node.Bounds.Y + 3, 0));
            Assert.Equal("Sample frequency 250 Hz", ShownToolTip("GeneralTreeViewToolTip"));
        }

        [Fact]
        public void SamplePeriodTimesGroupSizeIsRefusedAbove60sAndWarnedAbove10s()
        {
            // Worked: with the default group size of 5, a period of 1000 ms gives 5000 ms, which
            // is accepted without a box.
            Assert.Empty(EditNode("Sample Period_uint", "1000"));
            Assert.Equal("Sample Period = 1000", Node("Sample Period_uint").Text);

            // Worked: 1000 ms x 61 = 61000 ms, which exceeds 60000 ms, so the edit is refused and
            // the size stays at 5.
            var refused = EditNode("Averaging Group Size_uint", "61");
            Assert.Equal(new[] { "dPanel: Sample Period x Averaging Group Size gives an averaged period of 61000 ms, which must not exceed 60000 ms." }, refused);
            Assert.Equal("Averaging Group Size = 5", Node("Averaging Group Size_uint").Text);

            // Worked: 1000 ms x 20 = 20000 ms, which is above 10000 ms but within 60000 ms, so a
            // warning appears and the value is kept.
            var warned = EditNode("Averaging Group Size_uint", "20").Single();
            Assert.StartsWith("dPanel: Warning: Sample Period x Averaging Group Size gives an averaged period of 20000 ms", warned);
            Assert.Equal(20u, Config().smpCfg.avgGroup);
        }
    }
}

/*
 * Dialog that edits one capture of a logger configuration, either changing an existing one or
 * appending a new one. DataSet fills the capture list and selects a row. The selection handler
 * then calls LoadCapture, which fills the fields and both TriggerEditor groups. OK checks the text
 * fields, writes every field back to the RDCapture and then rewrites the pair links of all
 * captures through Pair. The configuration is kept in _cfg and the mode in _isNew between these
 * calls, so DataSet must run before the dialog is shown.
 */
using System;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;
using TxlProtoBuf.GeneratedProtoBufCode;

namespace dPanel.UI
{
    /// <summary>
    /// Edits one capture of a configuration: call DataSet, then ShowDialog. The capture is changed
    /// in place, or a new one appended, only when the dialog closes with OK; so are the pairs of
    /// its former and new partners.
    /// </summary>
    public class TriggerCaptureForm : Form
    {
        /// <summary>
        /// Channel number of the first analogue input: analogue input i is logged as 8192 + i, and
        /// a new capture logs input 0 by default.
        /// </summary>
        private const uint FirstAnalogueChannel = 8192;
        /// <summary>
        /// Pair value meaning the capture names no partner; it is also the value of the None item
        /// in the pair list.
        /// </summary>
        private const uint NoPair = 255;

        private readonly ComboBox _captureComboBox = CreateComboBox();
        private readonly TextBox _nameTextBox = new TextBox { Width = 220, MaxLength = 32 };
        private readonly CheckBox _enabledCheckBox = new CheckBox { Text = "Enabled", AutoSize = true };
        private readonly ComboBox _dirComboBox = CreateComboBox();
        private readonly ComboBox _pairComboBox = CreateComboBox();
        private readonly ComboBox _chanComboBox = CreateComboBox();
        private readonly TextBox _offsetTextBox = new TextBox { Width = 100 };
        private readonly TextBox _floorTextBox = new TextBox { Width = 100 };
        private readonly CheckBox _pushCheckBox = new CheckBox { Text = "Push to server", AutoSize = true };
        private readonly TriggerEditor _start = new TriggerEditor("Start trigger");
        private readonly TriggerEditor _end = new TriggerEditor("End trigger");
        private readonly Button _okButton = new Button { Text = "OK" };
        private readonly Button _cancelButton = new Button { Text = "Cancel", DialogResult = DialogResult.Cancel };

        /// <summary>
        /// Configuration being edited, set by DataSet; OK writes straight into its capture list.
        /// </summary>
        private RDCfg _cfg;
        /// <summary>
        /// True when OK appends a capture instead of changing the selected one; it also makes the
        /// selection handler build a default capture instead of reading one.
        /// </summary>
        private bool _isNew;

        public TriggerCaptureForm()
        {
            Text = "Edit Capture";
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;
            MaximizeBox = false;
            MinimizeBox = false;
            ShowInTaskbar = false;
            ClientSize = new Size(370, 560);
            AcceptButton = _okButton;
            CancelButton = _cancelButton;

            // Two columns: labels sized to their text and controls taking the rest of the width.
            // Rows appear in the order AddRow and AddSpanningRow are called.
            var layout = new TableLayoutPanel
            {
                ColumnCount = 2,
                Dock = DockStyle.Fill,
                Padding = new Padding(8)
            };
            layout.ColumnStyles.Add(new ColumnStyle(SizeType.AutoSize));
            layout.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100));
            AddRow(layout, "Capture", _captureComboBox);
            AddRow(layout, "Name", _nameTextBox);
            AddRow(layout, "", _enabledCheckBox);
            AddRow(layout, "Direction", _dirComboBox);
            AddRow(layout, "Paired with", _pairComboBox);
            AddRow(layout, "Logged channel", _chanComboBox);
            AddRow(layout, "Offset [ms]", _offsetTextBox);
            AddRow(layout, "Floor", _floorTextBox);
            AddRow(layout, "", _pushCheckBox);
            AddSpanningRow(layout, _start.GroupBox);
            // The trigger groups get fixed heights because AddSpanningRow adds no row style of its
            // own.
            layout.RowStyles.Add(new RowStyle(SizeType.Absolute, TriggerEditor.Height));
            AddSpanningRow(layout, _end.GroupBox);
            layout.RowStyles.Add(new RowStyle(SizeType.Absolute, TriggerEditor.Height));

            // RightToLeft puts the first-added Cancel at the right edge, with OK to its left.
            var buttons = new FlowLayoutPanel
            {
                FlowDirection = FlowDirection.RightToLeft,
                Dock = DockStyle.Fill,
                Margin = new Padding(0, 8, 0, 0)
            };
            buttons.Controls.Add(_cancelButton);
            buttons.Controls.Add(_okButton);
            AddSpanningRow(layout, buttons);
            layout.RowStyles.Add(new RowStyle(SizeType.Absolute, 40));
            Controls.Add(layout);

            _captureComboBox.SelectedIndexChanged += CaptureComboBox_SelectedIndexChanged;
            _okButton.Click += OkButton_Click;
        }

        /// <summary>
        /// row is the index of the capture to edit, or -1 when there is no valid selection (the
        /// user picks one here); with isNew (row -2) a new capture is appended on OK.
        /// </summary>
        public void DataSet(RDCfg cfg, int row, bool isNew)
        {
            _cfg = cfg;
            // A configuration with no capture section gets an empty one, so later code can use
            // capCfg without checking it.
            if (_cfg.capCfg == null)
                _cfg.capCfg = new RDCapCfg();
            _isNew = isNew;

            var captures = _cfg.capCfg.cap;
            _captureComboBox.Items.Clear();
            if (_isNew)
            {
                Text = "New Capture";
                // The single item carries the index the new capture will take, which equals the
                // current count; with 3 captures it is 3.
                _captureComboBox.Items.Add(new Choice((uint)captures.Count, "(new capture)"));
                _captureComboBox.Enabled = false;
                // Selecting raises SelectedIndexChanged, which loads a default capture because
                // _isNew was set above.
                _captureComboBox.SelectedIndex = 0;
                return;
            }

            Text = "Edit Capture";
            _captureComboBox.Enabled = true;
            for (var i = 0; i < captures.Count; i++)
                _captureComboBox.Items.Add(new Choice((uint)i, CaptureText(i)));
            if (captures.Count == 0)
            {
                // With no captures nothing can be selected and the handler never runs, so the
                // fields are disabled here directly.
                LoadCapture(null, -1);
                return;
            }
            // Clear reset the selection, so this assignment raises the handler that loads the
            // fields. An out-of-range row, including -1, falls back to the first capture; row 5
            // with 3 captures selects index 0.
            _captureComboBox.SelectedIndex = row >= 0 && row < captures.Count ? row : 0;
        }

        /// <summary>
        /// Return and Escape in an open list are left to the list, to pick or keep its item;
        /// Mono would otherwise also press OK or Cancel.
        /// </summary>
        protected override bool ProcessDialogKey(Keys keyData)
        {
            var box = ActiveControl as ComboBox;
            if (box != null && box.DroppedDown && (keyData == Keys.Return || keyData == Keys.Escape))
                return false;
            return base.ProcessDialogKey(keyData);
        }

        private void CaptureComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (_isNew)
            {
                // The new capture's id and list index are both the current count, while its name
                // counts from 1: with 3 captures it gets id 3 and the name Capture 4.
                var count = _cfg.capCfg.cap.Count;
                // Defaults: enabled, unpaired, a 500 ms offset and logging analogue input 0. It
                // starts on a Rising edge (type 0) at level 1 and ends on a Falling edge (type 1)
                // at level 0, both on digital input 0.
                LoadCapture(new RDCapture
                {
                    id = (uint)count,
                    offset = 500,
                    push = false,
                    enable = true,
                    pair = NoPair,
                    start = new RDTrigger { type = 0, chan = 0, push = false, level = 1 },
                    end = new RDTrigger { type = 1, chan = 0, push = false, level = 0 },
                    chan = FirstAnalogueChannel,
                    dir = 0,
                    floor = 0.5f,
                    name = "Capture " + (count + 1)
                }, count);
            }
            else if (_captureComboBox.SelectedIndex >= 0)
            {
                // The live object from the configuration is loaded; its fields are only read here
                // and are written back only by OkButton_Click.
                LoadCapture(_cfg.capCfg.cap[_captureComboBox.SelectedIndex], _captureComboBox.SelectedIndex);
            }
        }

        /// <summary>Shows a capture in the controls; null leaves nothing to edit.</summary>
        private void LoadCapture(RDCapture capture, int index)
        {
            // The editable controls and OK follow whether a capture is loaded, so OK cannot write
            // anything when there is none.
            foreach (Control control in new Control[] { _nameTextBox, _enabledCheckBox, _dirComboBox, _pairComboBox, _chanComboBox, _offsetTextBox, _floorTextBox, _pushCheckBox, _start.GroupBox, _end.GroupBox, _okButton })
                control.Enabled = capture != null;
            if (capture == null) return;

            // The lists are refilled for each capture, so an odd value added to show one capture
            // is not offered for another.
            _nameTextBox.Text = capture.name ?? "";
            _enabledCheckBox.Checked = capture.enable;
            _dirComboBox.Items.Clear();
            _dirComboBox.Items.Add(new Choice(0, "NR (normal to reverse)"));
            _dirComboBox.Items.Add(new Choice(1, "RN (reverse to normal)"));
            // A dir other than 0 or 1 gets its own item so OK writes it back unchanged; dir 3
            // shows as Direction 3.
            SelectValue(_dirComboBox, capture.dir, "Direction " + capture.dir);

            // A capture pairs with any other capture, or none. Its partner is the capture it names
            // or, when it names none, the capture that names it.
            _pairComboBox.Items.Clear();
            _pairComboBox.Items.Add(new Choice(NoPair, "None"));
            var partner = capture.pair;
            for (var i = 0; i < _cfg.capCfg.cap.Count; i++)
            {
                // The capture is not offered as its own partner. Choice values stay capture
                // indices, but positions in this list then differ from them.
                if (i == index) continue;
                _pairComboBox.Items.Add(new Choice((uint)i, CaptureText(i)));
                // Only when this capture names none is a capture naming it taken, and a later
                // match replaces an earlier one. For example, capture 2 with pair 255 and capture
                // 0 with pair 2 shows capture 0 as its partner.
                if (partner == NoPair && _cfg.capCfg.cap[i].pair == index)
                    partner = (uint)i;
            }
            // A pair value that is no listed capture, such as one beyond the count, is added as an
            // extra item so OK writes it back.
            SelectValue(_pairComboBox, partner, "Capture " + partner);

            _chanComboBox.Items.Clear();
            // Without an analogue section the list starts empty, and only the capture's own
            // channel is added by SelectValue.
            if (_cfg.anaCfg != null)
            {
                for (var i = 0; i < _cfg.anaCfg.aip.Count; i++)
                    _chanComboBox.Items.Add(new Choice(FirstAnalogueChannel + (uint)i, _cfg.anaCfg.aip[i].name));
            }
            SelectValue(_chanComboBox, capture.chan, "Channel " + capture.chan);
            _offsetTextBox.Text = capture.offset.ToString(CultureInfo.CurrentCulture);
            // The R format gives text that parses back to the same float, so an unchanged floor is
            // written back exactly.
            _floorTextBox.Text = capture.floor.ToString("R", CultureInfo.CurrentCulture);
            _pushCheckBox.Checked = capture.push;
            // A missing trigger is shown as a default RDTrigger; OK writes a new trigger from the
            // controls in either case.
            _start.Load(capture.start ?? new RDTrigger(), _cfg.dipCfg);
            _end.Load(capture.end ?? new RDTrigger(), _cfg.dipCfg);
        }

        private void OkButton_Click(object sender, EventArgs e)
        {
            // Every field is checked before anything is written, so a rejected OK leaves the
            // configuration untouched and the dialog open. Any result other than an empty string
            // is shown as the message.
            var error = new DataValidator().ValidateByName(_nameTextBox.Text, "Name");
            if (error != string.Empty)
            {
                Reject(error, _nameTextBox);
                return;
            }
            uint offset;
            // Surrounding spaces are trimmed; input such as 2.5 does not parse as a uint and is
            // rejected.
            if (!uint.TryParse(_offsetTextBox.Text.Trim(), NumberStyles.Integer, CultureInfo.CurrentCulture, out offset))
            {
                Reject("Offset must be a whole number of milliseconds.", _offsetTextBox);
                return;
            }
            float floor;
            if (!TryParseFloat(_floorTextBox.Text, out floor))
            {
                Reject("Floor must be a number.", _floorTextBox);
                return;
            }
            float startLevel;
            if (!TryParseFloat(_start.LevelTextBox.Text, out startLevel))
            {
                Reject("The start trigger level must be a number.", _start.LevelTextBox);
                return;
            }
            float endLevel;
            if (!TryParseFloat(_end.LevelTextBox.Text, out endLevel))
            {
                Reject("The end trigger level must be a number.", _end.LevelTextBox);
                return;
            }

            // For a new capture the index is the count before the append, matching the id given
            // when it was loaded; 3 captures give index and id 3.
            var index = _isNew ? _cfg.capCfg.cap.Count : _captureComboBox.SelectedIndex;
            // An existing capture is changed in place, so the object held by the configuration
            // list is the one edited.
            var capture = _isNew ? new RDCapture { id = (uint)index } : _cfg.capCfg.cap[index];
            capture.name = _nameTextBox.Text;
            capture.enable = _enabledCheckBox.Checked;
            capture.dir = SelectedValue(_dirComboBox);
            capture.chan = SelectedValue(_chanComboBox);
            capture.offset = offset;
            capture.floor = floor;
            capture.push = _pushCheckBox.Checked;
            // Each trigger is replaced by a new RDTrigger built from the controls, not edited in
            // place.
            capture.start = _start.Read(startLevel);
            capture.end = _end.Read(endLevel);
            // The append must come before Pair, which reaches the capture through its list index.
            if (_isNew)
                _cfg.capCfg.cap.Add(capture);
            // Pair runs on every OK, even when the partner is unchanged, and may rewrite the links
            // of other captures too.
            Pair(index, SelectedValue(_pairComboBox));

            // The OK button has no DialogResult of its own, so only this line closes the dialog,
            // after all checks have passed.
            DialogResult = DialogResult.OK;
        }

        /// <summary>
        /// Pairs the capture with the partner one way, as the default configuration does: the first
        /// of the two names the second, which names none. (Form1 hides a capture that a later one
        /// names, and the grid cannot hide the row at its currency position, which is the first row
        /// once Form1 has refilled the captures.) Former partners of either are left unpaired; a
        /// partner that is no capture is kept as it is.
        /// </summary>
        private void Pair(int index, uint partner)
        {
            var captures = _cfg.capCfg.cap;
            // A partner at or beyond the count, including NoPair 255, is not a capture, and other
            // stays -1.
            var other = partner < captures.Count ? (int)partner : -1;
            // For example, if capture 1 named 3 and capture 0 is now paired with 3, capture 1 is
            // reset to 255.
            foreach (var capture in captures)
            {
                if (capture.pair == index || (other >= 0 && capture.pair == other))
                    capture.pair = NoPair;
            }
            if (other < 0)
            {
                // With no capture as partner the value itself is stored, so None writes 255 and an
                // out-of-range value from the list is kept.
                captures[index].pair = partner;
                return;
            }
            // Example: editing capture 4 with partner 1 sets capture 4's pair to 255 and capture
            // 1's pair to 4.
            captures[Math.Max(index, other)].pair = NoPair;
            captures[Math.Min(index, other)].pair = (uint)Math.Max(index, other);
        }

        private void Reject(string message, Control control)
        {
            // The caption is the dialog's own title, New Capture or Edit Capture.
            MessageBox.Show(this, message, Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            control.Focus();
        }

        private string CaptureText(int index)
        {
            var name = _cfg.capCfg.cap[index].name;
            // Unnamed captures are listed by their 0-based index, unlike the 1-based default name
            // given to new captures.
            return string.IsNullOrEmpty(name) ? "Capture " + index : name;
        }

        private static bool TryParseFloat(string text, out float value)
        {
            // Parsing uses the current culture, as does the R formatting that fills the boxes.
            // Infinity and NaN are refused even though float parsing accepts them.
            return float.TryParse(text.Trim(), NumberStyles.Float, CultureInfo.CurrentCulture, out value) &&
                   !float.IsInfinity(value) && !float.IsNaN(value);
        }

        private static ComboBox CreateComboBox()
        {
            // DropDownList allows no typed text, so a selection is always a Choice item, which
            // SelectedValue casts to.
            return new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList, Width = 220 };
        }

        private static void AddRow(TableLayoutPanel layout, string label, Control control)
        {
            layout.RowStyles.Add(new RowStyle(SizeType.AutoSize));
            // Both cells go into the row numbered by RowCount before it is increased, so each call
            // appends one row.
            layout.Controls.Add(new Label { Text = label, AutoSize = true, Anchor = AnchorStyles.Left }, 0, layout.RowCount);
            layout.Controls.Add(control, 1, layout.RowCount);
            layout.RowCount++;
        }

        /// <summary>A row across both columns; the caller adds its row style.</summary>
        private static void AddSpanningRow(TableLayoutPanel layout, Control control)
        {
            layout.Controls.Add(control, 0, layout.RowCount);
            layout.SetColumnSpan(control, 2);
            layout.RowCount++;
        }

        /// <summary>Selects the item holding value, adding one with the given text if there is none.</summary>
        private static void SelectValue(ComboBox box, uint value, string text)
        {
            // Items are matched by configuration value, not by position or text.
            for (var i = 0; i < box.Items.Count; i++)
            {
                if (((Choice)box.Items[i]).Value == value)
                {
                    box.SelectedIndex = i;
                    return;
                }
            }
            // Items.Add returns the new item's index, so the added value is selected at the end of
            // the list.
            box.SelectedIndex = box.Items.Add(new Choice(value, text));
        }

        private static uint SelectedValue(ComboBox box)
        {
            // LoadCapture selects an item in every list before it enables OK, so a selection
            // exists whenever this runs from OK.
            return ((Choice)box.SelectedItem).Value;
        }

        /// <summary>A ComboBox item: a field value and the text shown for it.</summary>
        private class Choice
        {
            public readonly uint Value;
            private readonly string _text;

            public Choice(uint value, string text)
            {
                Value = value;
                // An empty label falls back to the value, so an unnamed input shows as its number.
                _text = string.IsNullOrEmpty(text) ? value.ToString(CultureInfo.CurrentCulture) : text;
            }

            public override string ToString()
            {
                // ComboBox shows each item through ToString, so this text is what appears in the
                // list.
                return _text;
            }
        }

        /// <summary>The controls of one trigger: a digital input rising or falling through a level.</summary>
        private class TriggerEditor
        {
            /// <summary>
            /// Height the form gives each trigger group as an absolute row style.
            /// </summary>
            public const int Height = 140;
            public readonly GroupBox GroupBox;
            /// <summary>
            /// Public so the form can parse the level, and reject it, before calling Read.
            /// </summary>
            public readonly TextBox LevelTextBox = new TextBox { Width = 100 };
            private readonly ComboBox _typeComboBox = CreateComboBox();
            private readonly ComboBox _chanComboBox = CreateComboBox();
            private readonly CheckBox _pushCheckBox = new CheckBox { Text = "Push to server", AutoSize = true };

            public TriggerEditor(string title)
            {
                var layout = new TableLayoutPanel
                {
                    ColumnCount = 2,
                    Dock = DockStyle.Fill
                };
                layout.ColumnStyles.Add(new ColumnStyle(SizeType.AutoSize));
                layout.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100));
                AddRow(layout, "Edge", _typeComboBox);
                AddRow(layout, "Digital input", _chanComboBox);
                AddRow(layout, "Level", LevelTextBox);
                AddRow(layout, "", _pushCheckBox);
                GroupBox = new GroupBox
                {
                    Text = title,
                    Dock = DockStyle.Fill,
                    Padding = new Padding(6)
                };
                GroupBox.Controls.Add(layout);
            }

            public void Load(RDTrigger trigger, RDDipCfg dipCfg)
            {
                _typeComboBox.Items.Clear();
                _typeComboBox.Items.Add(new Choice(0, "Rising"));
                _typeComboBox.Items.Add(new Choice(1, "Falling"));
                // A type other than 0 or 1 is kept as an extra item, such as Type 4.
                SelectValue(_typeComboBox, trigger.type, "Type " + trigger.type);
                _chanComboBox.Items.Clear();
                if (dipCfg != null)
                {
                    // Digital input i has channel number i, unlike analogue inputs, which start at
                    // 8192.
                    for (var i = 0; i < dipCfg.dip.Count; i++)
                        _chanComboBox.Items.Add(new Choice((uint)i, dipCfg.dip[i].name));
                }
                SelectValue(_chanComboBox, trigger.chan, "Channel " + trigger.chan);
                LevelTextBox.Text = trigger.level.ToString("R", CultureInfo.CurrentCulture);
                _pushCheckBox.Checked = trigger.push;
            }

            /// <summary>
            /// The level comes in already parsed by the form; the other fields come from the
            /// selected items and the check box.
            /// </summary>
            public RDTrigger Read(float level)
            {
                return new RDTrigger
                {
                    type = SelectedValue(_typeComboBox),
                    chan = SelectedValue(_chanComboBox),
                    push = _pushCheckBox.Checked,
                    level = level
                };
            }
        }
    }
}

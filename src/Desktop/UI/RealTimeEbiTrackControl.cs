/*
 * Lays out the live read-outs of one unit as caption and value label pairs in a fixed grid, and
 * updates each value through its own typed setter. The constructor builds a four-column, five-row
 * table; AddReadOut puts a caption in an even column and its value in the next one, and only the
 * value labels are kept in fields. Reset and every setter write through SetText, which changes a
 * label only when its text differs. Float values are shown with two decimals and a unit in the
 * current culture, while the connection and error codes are turned into words.
 */
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;

namespace dPanel.UI
{
    /// <summary>
    /// The real-time read-outs of one EBI Track unit: its connection and internal error state and
    /// seven measured values. Used on the UI thread.
    /// </summary>
    public class RealTimeEbiTrackControl : UserControl
    {
        /// <summary>
        /// Placeholder text, used both for a value label when it is created and by Reset.
        /// </summary>
        private const string NoValue = "-";

        private readonly TableLayoutPanel _table;
        private readonly Label _connLabel;
        private readonly Label _iErrLabel;
        private readonly Label _temperatureLabel;
        private readonly Label _vpsuLabel;
        private readonly Label _averageSideBandCurrentLabel;
        private readonly Label _sideBandiUsbLabel;
        private readonly Label _sideBandiLsbLabel;
        private readonly Label _relayVoLabel;
        private readonly Label _relayViLabel;

        public RealTimeEbiTrackControl()
        {
            // Four columns hold two caption and value pairs side by side; the left pair uses rows
            // 0 to 3 and the right pair rows 0 to 4.
            _table = new TableLayoutPanel
            {
                Dock = DockStyle.Fill,
                ColumnCount = 4,
                RowCount = 5,
                Margin = Padding.Empty,
                Padding = Padding.Empty
            };
            // The widths add up to 100 percent: the caption columns get 25 and 27, the value
            // columns 26 and 22.
            _table.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 25F));
            _table.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 26F));
            _table.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 27F));
            _table.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 22F));
            // One 20 percent style per row, driven by RowCount, so the five rows split the height
            // evenly.
            for (var row = 0; row < _table.RowCount; row++)
                _table.RowStyles.Add(new RowStyle(SizeType.Percent, 20F));

            // Left: the unit's state and supply; right: the track circuit's currents and relay.
            _connLabel = AddReadOut("Connection:", 0, 0);
            _iErrLabel = AddReadOut("Internal error:", 0, 1);
            _temperatureLabel = AddReadOut("Temperature:", 0, 2);
            _vpsuLabel = AddReadOut("PSU voltage:", 0, 3);
            _averageSideBandCurrentLabel = AddReadOut("Side-band avg:", 2, 0);
            _sideBandiUsbLabel = AddReadOut("Side-band USB:", 2, 1);
            _sideBandiLsbLabel = AddReadOut("Side-band LSB:", 2, 2);
            _relayVoLabel = AddReadOut("Relay Vo:", 2, 3);
            // Relay Vi is the only read-out in row 4, so the left-hand cells of that row stay
            // empty.
            _relayViLabel = AddReadOut("Relay Vi:", 2, 4);

            // Layout is held off while the table is added and the size set; ResumeLayout(false)
            // leaves the layout pass for later instead of running it at once.
            SuspendLayout();
            Controls.Add(_table);
            Size = new Size(330, 118);
            ResumeLayout(false);

            Reset();
        }

        /// <summary>Shows "-" in every read-out.</summary>
        public void Reset()
        {
            SetText(_connLabel, NoValue);
            SetText(_iErrLabel, NoValue);
            SetText(_temperatureLabel, NoValue);
            SetText(_vpsuLabel, NoValue);
            SetText(_averageSideBandCurrentLabel, NoValue);
            SetText(_sideBandiUsbLabel, NoValue);
            SetText(_sideBandiLsbLabel, NoValue);
            SetText(_relayVoLabel, NoValue);
            SetText(_relayViLabel, NoValue);
        }

        /// <summary>Internal temperature, in °C.</summary>
        public void SetTemperature(float value)
        {
            SetText(_temperatureLabel, Format(value, "°C"));
        }

        /// <summary>Power supply voltage, in V.</summary>
        public void SetVpsu(float value)
        {
            SetText(_vpsuLabel, Format(value, "V"));
        }

        /// <summary>Average side-band current, in mA.</summary>
        public void SetAverageSideBandCurrent(float value)
        {
            SetText(_averageSideBandCurrentLabel, Format(value, "mA"));
        }

        /// <summary>Relay output voltage, in V.</summary>
        public void SetRelayVo(float value)
        {
            SetText(_relayVoLabel, Format(value, "V"));
        }

        /// <summary>Relay input current, in mA.</summary>
        public void SetRelayVi(float value)
        {
            SetText(_relayViLabel, Format(value, "mA"));
        }

        /// <summary>Upper side-band current, in mA.</summary>
        public void SetSideBandiUsb(float value)
        {
            SetText(_sideBandiUsbLabel, Format(value, "mA"));
        }

        /// <summary>Lower side-band current, in mA.</summary>
        public void SetSideBandiLsb(float value)
        {
            SetText(_sideBandiLsbLabel, Format(value, "mA"));
        }

        /// <summary>Connection state: 0 not connected, 1 connected.</summary>
        public void SetConn(uint state)
        {
            string text;
            // Codes other than 0 and 1 are still shown, with their number; for example 3 gives
            // "Unknown (3)".
            switch (state)
            {
                case 0:
                    text = "Not connected";
                    break;
                case 1:
                    text = "Connected";
                    break;
                default:
                    text = string.Format(CultureInfo.CurrentCulture, "Unknown ({0})", state);
                    break;
            }
            SetText(_connLabel, text);
        }

        /// <summary>Internal error code: 0 none.</summary>
        public void SetIErr(uint code)
        {
            // Any nonzero code is shown with its number; for example 5 gives "Error 5".
            SetText(_iErrLabel, code == 0 ? "None" : string.Format(CultureInfo.CurrentCulture, "Error {0}", code));
        }

        /// <summary>
        /// Puts the caption at (column, row) and its value at (column + 1, row); only the value
        /// label is returned, and the caption is held by the table alone. Both fill their cell,
        /// left-aligned, and end in an ellipsis when too narrow.
        /// </summary>
        private Label AddReadOut(string caption, int column, int row)
        {
            var captionLabel = new Label
            {
                Text = caption,
                Dock = DockStyle.Fill,
                Margin = Padding.Empty,
                TextAlign = ContentAlignment.MiddleLeft,
                AutoEllipsis = true
            };
            var valueLabel = new Label
            {
                Text = NoValue,
                Dock = DockStyle.Fill,
                Margin = Padding.Empty,
                TextAlign = ContentAlignment.MiddleLeft,
                AutoEllipsis = true
            };
            _table.Controls.Add(captionLabel, column, row);
            _table.Controls.Add(valueLabel, column + 1, row);
            return valueLabel;
        }

        private static string Format(float value, string units)
        {
            // For example, 23.456 with "°C" gives "23.46 °C", or "23,46 °C" in a culture that uses
            // a decimal comma.
            return value.ToString("0.00", CultureInfo.CurrentCulture) + " " + units;
        }

        private static void SetText(Label label, string text)
        {
            // Repainting only on a change keeps frequent updates from flickering.
            if (label.Text != text)
                label.Text = text;
        }
    }
}

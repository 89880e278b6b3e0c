/*
 * Runs the Config tab, which moves an RDCfg between the default creator, XML files, the logger
 * connection and the data tables bound to the grids and the tree. InitConfigControls turns a
 * config into tables and binds them, and ConfigFromControls builds a fresh config back from those
 * tables. Save and open go through XmlSerializer; Get and Set go through _connection. A dirty flag
 * is kept in _isConfigChanged and shown in the title, and the grid validators and tree dropdown
 * set it. Every command that would discard edits first calls OfferToSaveIfDirty and stops when it
 * returns true.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.IO;
using System.IO.Ports;
using System.Linq;
using System.Management;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;
using System.Xml.Serialization;
using Microsoft.Win32;
using ProtoBuf;
using ProtoBuf.Meta;
using TxlProtoBuf;
using TxlProtoBuf.Configuration;
using TxlProtoBuf.GeneratedProtoBufCode;
using dPanel.ViewModel;

using Timer = System.Windows.Forms.Timer;

namespace dPanel.UI
{
    public partial class Form1 : Form, UserInteraction, FileNameProvider
    {
        /// <summary>
        /// The column header text is the setting name passed to the validator. On an error the edit
        /// is cancelled and reverted. Otherwise the old and new values are compared as strings, so
        /// confirming an unchanged value leaves the config clean.
        /// </summary>
        private void AnalogGridView_CellValidating(object sender, DataGridViewCellValidatingEventArgs e)
        {
            var dgv = (DataGridView)sender;
            var setting = dgv.Columns[e.ColumnIndex].HeaderText;
            var value = e.FormattedValue.ToString();
            var errMessage = _validation.ValidateByName(value, setting);

            // An empty string from the validator means the value is accepted.
            if (errMessage != string.Empty)
            {
                SimpleMessageBox.Show(errMessage, null);
                e.Cancel = true;
                dgv.CancelEdit();
            }
            else
            {
                var oldValue = Convert.ToString(dgv[e.ColumnIndex, e.RowIndex].Value);
                if (oldValue != value)
                    ConfigChanged(true);
            }
        }

        /// <summary>
        /// Same rule as the analog grid, with a debug trace of the old and new values.
        /// </summary>
        private void DigitalGridView_CellValidating(object sender, DataGridViewCellValidatingEventArgs e)
        {
            var dgv = (DataGridView)sender;
            var setting = dgv.Columns[e.ColumnIndex].HeaderText;
            var value = e.FormattedValue.ToString();
            var errMessage = _validation.ValidateByName(value, setting);

            if (errMessage != string.Empty)
            {
                SimpleMessageBox.Show(errMessage, null);
                e.Cancel = true;
                dgv.CancelEdit();
            }
            else
            {
                var oldValue = Convert.ToString(dgv[e.ColumnIndex, e.RowIndex].Value);
                Debug.WriteLine(" old({0}) => new({1})", oldValue, value);
                if (oldValue != value)
                    ConfigChanged(true);
            }
        }

        /// <summary>
        /// Same rule as the other grids, except that a null validator result also counts as
        /// accepted here.
        /// </summary>
        private void EbiTrack_CellValidating(object sender, DataGridViewCellValidatingEventArgs e)
        {
            var dgv = (DataGridView)sender;
            var setting = dgv.Columns[e.ColumnIndex].HeaderText;
            var value = e.FormattedValue;
            var errMessage = _validation.ValidateByName(value.ToString(), setting);

            if (!string.IsNullOrEmpty(errMessage))
            {
                SimpleMessageBox.Show(errMessage, null);
                e.Cancel = true;
                dgv.CancelEdit();
            }
            else
            {
                var oldValue = Convert.ToString(dgv[e.ColumnIndex, e.RowIndex].Value);
                if (oldValue != value.ToString())
                    ConfigChanged(true);
            }
        }

        /// <summary>
        /// Shows the threshold as an absolute amount, using the three cells to its left: min at
        /// column-3, max at column-2 and unit at column-1. For example, with min 0, max 10,
        /// threshold 5 and unit V, the tooltip is |10-0|*0.05 = "0.500 V".
        /// </summary>
        private void AnalogGridView_CellToolTipTextNeeded(object sender, DataGridViewCellToolTipTextNeededEventArgs e)
        {
            var dgv = (DataGridView)sender;

            // Header cells report negative indices.
            if ((e.ColumnIndex < 0) || (e.RowIndex < 0)) return;

            var setting = dgv.Columns[e.ColumnIndex].HeaderText;
            var dataGridViewRow = dgv.Rows[e.RowIndex];

            if (string.Compare(setting, "Change Threshold [%]", StringComparison.OrdinalIgnoreCase) != 0) return;

            // The threshold cell and the three cells to its left must all hold values; otherwise
            // no tooltip is set.
            for (var i = 0; i < 4; i++)
            {
                if ((dataGridViewRow.Cells[e.ColumnIndex - i] == null) ||
                    (dataGridViewRow.Cells[e.ColumnIndex - i].Value == null))
                {
                    return;
                }
            }

            // The casts expect the bound cells to hold float and string values.
            var thresholdInPerc = (float)dataGridViewRow.Cells[e.ColumnIndex].Value;
            var max = (float)dataGridViewRow.Cells[e.ColumnIndex - 2].Value;
            var min = (float)dataGridViewRow.Cells[e.ColumnIndex - 3].Value;
            e.ToolTipText = (Math.Abs(max - min) * (thresholdInPerc * 0.01)).ToString("F3") + " " + (string)dataGridViewRow.Cells[e.ColumnIndex - 1].Value;
        }

        /// <summary>
        /// Returns true when the caller should abort. With canCancel, Yes saves and returns false,
        /// but returns true if the Save As dialog is backed out; No returns false; Cancel or
        /// closing returns true. Without canCancel, the result is always false.
        /// </summary>
        private bool OfferToSaveIfDirty(bool canCancel = true)
        {
            if (!_isConfigChanged) return false;
            if (canCancel)
            {
                var res = YesNoCancelMessageBox.Show("Config has been changed. Do you want to save your changes?", "Save Config");
                switch (res)
                {
                    case DialogResult.Yes:
                        if (_hasConfigFileName)
                            SaveConfig();
                        else if (!SaveAsCommand())
                            return true;
                        return false;
                    case DialogResult.No:
                        return false;
                    default:
                        return true;
                }
            }
            else
            {
                var res = YesNoMessageBox.Show("Config has been changed. Do you want to save your changes?", "Save Config");
                switch (res)
                {
                    case DialogResult.Yes:
                        if (_hasConfigFileName)
                            SaveConfig();
                        else
                            SaveAsCommand();
                        break;
                }
                return false;
            }
        }

        /// <summary>
        /// After the save offer, the file name is dropped and Save is disabled, so the next save
        /// goes through Save As.
        /// </summary>
        private void NewConfigButton_Click(object sender, EventArgs e)
        {
            if (OfferToSaveIfDirty(true)) return;

            _hasConfigFileName = false;
            _formFileName = "";
            SaveButton.Enabled = false;
            ConfigChanged(false);
            _cfg = DefaultConfigurationCreator.CreateDefaultConfig();
            InitConfigControls(_cfg);
        }

        private void GeneralTreeView_DropDownListSelectedChanged(object sender, EventArgs e)
        {
            Debug.WriteLine("GeneralTreeView_DropDownListSelectedChanged");
            ConfigChanged(true);
        }

        /// <summary>
        /// _cfg is the last loaded config. Grid edits go to the data tables, not to _cfg.
        /// </summary>
        private RDCfg _cfg;
        private bool _isConfigChanged;
        private bool _hasConfigFileName;
        /// <summary>
        /// Set when the shown config was read from or sent to the logger.
        /// </summary>
        private bool _hasThisLoggerConfig;
        /// <summary>
        /// Each table is a grid's DataSource and is replaced on every InitConfigControls call.
        /// </summary>
        private DataTable _anaTable;
        private DataTable _digTable;
        private DataTable _capTable;
        private DataTable _ebiTrackUnitTable;
        private DataTable _ebiTrackAocTable;

        /// <summary>Fills the Config tab with the default configuration.</summary>
        private void InitConfigControls()
        {
            _cfg = DefaultConfigurationCreator.CreateDefaultConfig();
            InitConfigControls(_cfg);
        }

        private void InitConfigControls(RDCfg cfg)
        {
            ConfigBinding.ConfigToDataTables(cfg, out _anaTable, out _digTable, out _capTable, GeneralTreeView.Nodes);
            ConfigBinding.EbiTrackToDataTables(cfg, out _ebiTrackUnitTable, out _ebiTrackAocTable);
            AnalogGridView.DataSource = _anaTable;
            DigitalGridView.DataSource = _digTable;
            CapturesGridView.DataSource = _capTable;
            EbiTrackUnitGridView.DataSource = _ebiTrackUnitTable;
            EbiTrackAcquireOnChangeParametersGridView.DataSource = _ebiTrackAocTable;
            // Dropdown changes in the tree mark the config changed.
            GeneralTreeView.NotifySelectedEvent = GeneralTreeView_DropDownListSelectedChanged;
            // The grid will not hide the row at its currency-manager position, so the position is put
            // on the first row that ArrangeCapturesGridView leaves shown: an enabled capture that no
            // later enabled capture names as its pair.
            var captures = cfg.capCfg != null ? cfg.capCfg.cap : new List<RDCapture>();
            // For example, if capture 0 and capture 1 are both enabled and capture 1 has pair 0,
            // row 0 is skipped because a later row names it, and row 1 becomes the position.
            for (var r = 0; r < captures.Count; r++)
            {
                if (captures[r].enable && !captures.Skip(r + 1).Any(c => c.enable && c.pair == r))
                {
                    CapturesGridView.BindingContext[_capTable].Position = r;
                    break;
                }
            }
            // Runs after the position is set, so the row at that position is one that stays shown.
            ArrangeCapturesGridView();
        }

        /// <summary>The configuration as the Config tab holds it.</summary>
        private RDCfg ConfigFromControls()
        {
            RDCfg cfg;
            // DataTablesToConfig creates the config, and the EBI track tables are then written
            // into it, so this order is required.
            ConfigBinding.DataTablesToConfig(out cfg, _anaTable, _digTable, _capTable, GeneralTreeView.Nodes);
            ConfigBinding.DataTablesToEbiTrack(cfg, _ebiTrackUnitTable, _ebiTrackAocTable);
            return cfg;
        }

        /// <summary>Marks the configuration changed or not, and shows it in the window title.</summary>
        private void ConfigChanged(bool changed)
        {
            _isConfigChanged = changed;
            // With a file open and changes, the title reads FormName, then the logger info, then "
            // - cfg.xml *"; without a file name the " - " part is left out.
            Text = FormName + _loggerInfo + (_formFileName != string.Empty ? " - " + _formFileName : "") + (changed ? " *" : "");
        }

        /// <summary>Shows the logger's configuration in the Config tab; false when there is none.</summary>
        private bool GetConfigCommand(RDCfg cfg)
        {
            // A null config is reported, and the tab keeps its current contents.
            if (cfg == null)
            {
                ReportMessage("Could not download config from logger.");
                return false;
            }
            _cfg = cfg;
            InitConfigControls(_cfg);
            _hasThisLoggerConfig = true;
            ConfigChanged(false);
            return true;
        }

        private bool OfferGetConfigDialog()
        {
            return YesNoMessageBox.Show("Do you want to get the config from the logger?", "Get Config") == DialogResult.Yes;
        }

        /// <summary>Writes the configuration to the config file.</summary>
        private void SaveConfig()
        {
            // The file is overwritten with the config built from the controls, not _cfg, so
            // unsaved grid edits are written.
            using (var writer = new StreamWriter(_configFileName))
                new XmlSerializer(typeof(RDCfg)).Serialize(writer, ConfigFromControls());
            ConfigChanged(false);
        }

        /// <summary>Asks for a config file and saves to it; false when the user backs out.</summary>
        private bool SaveAsCommand()
        {
            // The dialog proposes the current config file name.
            var saveFileDialog = new SaveFileDialog
            {
                FileName = _configFileName,
                DefaultExt = "xml",
                Filter = "Config files|*.xml|All Files|*.*",
                RestoreDirectory = true
            };
            // Backing out leaves the file name state and the dirty flag as they were.
            if (saveFileDialog.ShowDialog() != DialogResult.OK)
                return false;
            _configFileName = saveFileDialog.FileName;
            _formFileName = Path.GetFileName(_configFileName);
            _hasConfigFileName = true;
            SaveButton.Enabled = true;
            SaveConfig();
            return true;
        }

        private void OpenButton_Click(object sender, EventArgs e)
        {
            if (OfferToSaveIfDirty(true)) return;
            var fileName = GetFileToOpen("Config files|*.xml|All Files|*.*");
            if (fileName == null) return;
            // XmlSerializer reports unreadable content as InvalidOperationException, and _cfg is
            // assigned only when deserialization succeeds.
            try
            {
                using (var reader = new StreamReader(fileName))
                    _cfg = (RDCfg)new XmlSerializer(typeof(RDCfg)).Deserialize(reader);
            }
            catch (InvalidOperationException ex)
            {
                ReportMessage("Could not read the config file: " + ex.Message);
                return;
            }
            // File name state changes only after a successful read.
            _configFileName = fileName;
            _formFileName = Path.GetFileName(fileName);
            _hasConfigFileName = true;
            SaveButton.Enabled = true;
            InitConfigControls(_cfg);
            // A freshly loaded config counts as saved.
            ConfigChanged(false);
        }

        private void SaveButton_Click(object sender, EventArgs e)
        {
            if (_hasConfigFileName)
                SaveConfig();
            else
                SaveAsCommand();
        }

        private void SaveAsButton_Click(object sender, EventArgs e)
        {
            SaveAsCommand();
        }

        /// <summary>
        /// Errors from the RPC are shown and leave the tab unchanged. A null reply is still stored
        /// in _realTimeCfg, and GetConfigCommand reports it.
        /// </summary>
        private void GetButton_Click(object sender, EventArgs e)
        {
            if (OfferToSaveIfDirty(true)) return;
            RDCfg cfg;
            try
            {
                cfg = _connection.Call<RDCfg>(RDEnv.RDRPC.GETCFG, null);
            }
            catch (Exception ex)
            {
                ReportMessage(ex.Message);
                return;
            }
            _realTimeCfg = cfg;
            GetConfigCommand(cfg);
        }

        /// <summary>Sends the configuration of the Config tab to the logger.</summary>
        private void SetButton_Click(object sender, EventArgs e)
        {
            // The dirty flag is not cleared, because sending to the logger does not save the file.
            // _realTimeCfg is updated only when the command succeeds.
            var cfg = ConfigFromControls();
            try
            {
                _connection.Command(RDEnv.RDRPC.SETCFG, cfg);
            }
            catch (Exception ex)
            {
                ReportMessage(ex.Message);
                return;
            }
            _realTimeCfg = cfg;
            _hasThisLoggerConfig = true;
            ReportMessage("The config has been sent to the logger.");
        }

        /// <summary>
        /// Disposes the designer's component container before the base form.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}

/*
 * Converts an RDCfg into editable tables and a General tree, and back again. ConfigToDataTables
 * and EbiTrackToDataTables fill DataTables with one row per analogue input, digital input,
 * capture, EBI Track unit and acquire-on-change value. ConfigToDataTables also rebuilds the
 * General tree from the unit, communications and sampling sections. DataTablesToConfig and
 * DataTablesToEbiTrack read the edited rows and nodes back into a configuration. The node names,
 * "label_type", are the keys that FindValue and DataValidator look values up by, and the text
 * after '=' is the value. DataTablesToConfig builds a fresh RDCfg without setting ebiCfg, so its
 * result must then go to DataTablesToEbiTrack to get the EBI Track part.
 */
using System;
using System.Data;
using System.Globalization;
using System.Windows.Forms;
using dPanel.UI;
using TxlProtoBuf.GeneratedProtoBufCode;

namespace dPanel
{
    /// <summary>
    /// Moves a configuration between RDCfg and the Config tab: the analogue, digital, capture and
    /// EBI Track tables (bound to grids with generated columns, so column names are the headers)
    /// and the General tree, whose value nodes read "label = value" and are named "label_type".
    /// </summary>
    public static class ConfigBinding
    {
        /// <summary>
        /// Builds the three tables and replaces every node in the given collection. A missing
        /// section gives an empty table that still has its columns. A missing sub-message, such as
        /// an input's scale or a capture's trigger, is replaced by a new default one, so its cells
        /// get that message's defaults instead of failing on null.
        /// </summary>
        public static void ConfigToDataTables(RDCfg cfg, out DataTable ana, out DataTable dig, out DataTable cap, TreeNodeCollection nodes)
        {
            ana = new DataTable("Analogue");
            // Channel is read-only because it is the input's id, which DataTablesToConfig writes
            // back as it stands.
            ana.Columns.Add("Channel", typeof(uint)).ReadOnly = true;
            ana.Columns.Add("Name", typeof(string));
            ana.Columns.Add("4mA Value", typeof(float));
            ana.Columns.Add("20mA Value", typeof(float));
            ana.Columns.Add("Units", typeof(string));
            ana.Columns.Add("Change Threshold [%]", typeof(float));
            ana.Columns.Add("Enabled", typeof(bool));
            ana.Columns.Add("Scale Type", typeof(uint));
            if (cfg.anaCfg != null)
            {
                foreach (var aip in cfg.anaCfg.aip)
                {
                    var scale = aip.anaScale ?? new RDAnaScale();
                    // Values are added in column order. A null name or null units become an empty
                    // string, so these cells are not DBNull on load.
                    ana.Rows.Add(aip.id, aip.name ?? "", scale.ma4, scale.ma20, scale.units ?? "", aip.thresh, aip.enable, scale.scaleType);
                }
            }

            dig = new DataTable("Digital");
            dig.Columns.Add("Channel", typeof(uint)).ReadOnly = true;
            dig.Columns.Add("Name", typeof(string));
            dig.Columns.Add("Enabled", typeof(bool));
            dig.Columns.Add("Invert", typeof(bool));
            dig.Columns.Add("Debounce [ms]", typeof(uint));
            if (cfg.dipCfg != null)
            {
                foreach (var dip in cfg.dipCfg.dip)
                {
                    dig.Rows.Add(dip.id, dip.name ?? "", dip.enable, dip.invert, dip.debounce);
                }
            }

            // Form1 adds capture rows by position, so this order is binding.
            cap = new DataTable("Captures");
            cap.Columns.Add("id", typeof(uint));
            cap.Columns.Add("offset", typeof(uint));
            cap.Columns.Add("push", typeof(bool));
            cap.Columns.Add("Enabled", typeof(bool));
            cap.Columns.Add("pair", typeof(uint));
            cap.Columns.Add("start type", typeof(uint));
            cap.Columns.Add("start chan", typeof(uint));
            cap.Columns.Add("start push", typeof(bool));
            cap.Columns.Add("start level", typeof(float));
            cap.Columns.Add("end type", typeof(uint));
            cap.Columns.Add("end chan", typeof(uint));
            cap.Columns.Add("end push", typeof(bool));
            cap.Columns.Add("end level", typeof(float));
            cap.Columns.Add("chan", typeof(uint));
            cap.Columns.Add("dir", typeof(uint));
            cap.Columns.Add("floor", typeof(float));
            cap.Columns.Add("name", typeof(string));
            if (cfg.capCfg != null)
            {
                foreach (var capture in cfg.capCfg.cap)
                {
                    var start = capture.start ?? new RDTrigger();
                    var end = capture.end ?? new RDTrigger();
                    cap.Rows.Add(capture.id, capture.offset, capture.push, capture.enable, capture.pair,
                                 start.type, start.chan, start.push, start.level,
                                 end.type, end.chan, end.push, end.level,
                                 capture.chan, capture.dir, capture.floor, capture.name ?? "");
                }
            }

            // Missing sections read as defaults, so the tree always has every value node, filled
            // with zeros or empty text.
            var unit = cfg.unitCfg ?? new RDUnitCfg();
            var coms = cfg.comsCfg ?? new RDComsCfg();
            var smp = cfg.smpCfg ?? new RDSmpCfg();

            // Clearing first makes a second load replace the tree instead of adding to it.
            nodes.Clear();
            // Group nodes get an empty name, so a Find by a "label_type" name reaches only value
            // nodes.
            var unitNode = nodes.Add("", "Unit");
            AddValueNode(unitNode, "Site Name", "string", unit.siteName ?? "");
            // Numbers use the invariant culture because ParseUInt reads them back with it. For
            // example, serNo 1234 gives the text "Serial Number = 1234" under the name "Serial
            // Number_uint".
            AddValueNode(unitNode, "Serial Number", "uint", unit.serNo.ToString(CultureInfo.InvariantCulture));

            var comsNode = nodes.Add("", "Communications");
            AddValueNode(comsNode, "Device Id", "uint", coms.devId.ToString(CultureInfo.InvariantCulture));
            AddValueNode(comsNode, "Server Address", "ip", coms.srvAddr ?? "");
            AddValueNode(comsNode, "Server Port", "uint", coms.srvPort.ToString(CultureInfo.InvariantCulture));
            AddValueNode(comsNode, "NTP Server", "string", coms.ntpSrv ?? "");

            var smpNode = nodes.Add("", "Sampling");
            AddValueNode(smpNode, "Sample Period", "uint", smp.smpPeriod.ToString(CultureInfo.InvariantCulture));
            AddValueNode(smpNode, "Averaging Group Size", "uint", smp.avgGroup.ToString(CultureInfo.InvariantCulture));

            // The items follow the enum order, which Form1's tooltip relies on.
            var methodBox = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList };
            methodBox.Items.AddRange(Enum.GetNames(typeof(RDSmpCfg.RDSmpMethod)));
            // IndexOf gives -1 for a value that is not one of the enum's names, and that leaves no
            // item selected.
            methodBox.SelectedIndex = methodBox.Items.IndexOf(smp.smpmethod.ToString());
            // The node's type part is "enum", which has no rule in DataValidator, so
            // ValidateByName passes it.
            smpNode.Nodes.Add(new DropDownTreeNode
            {
                Name = "smpmethod_enum",
                Text = "smpmethod = " + smp.smpmethod,
                ComboBox = methodBox
            });

            // Expands each group so that all value nodes show.
            foreach (TreeNode node in nodes)
            {
                node.ExpandAll();
            }
        }

        /// <summary>
        /// Builds a new RDCfg from the tables and the tree, creating every section except ebiCfg so
        /// each is present even when its table is empty. Cells go through the To helpers and tree
        /// values through FindValue and ParseUInt, so emptied cells and missing nodes become 0,
        /// false or "" instead of throwing.
        /// </summary>
        public static void DataTablesToConfig(out RDCfg cfg, DataTable ana, DataTable dig, DataTable cap, TreeNodeCollection nodes)
        {
            cfg = new RDCfg
            {
                anaCfg = new RDAnaCfg(),
                dipCfg = new RDDipCfg(),
                capCfg = new RDCapCfg(),
                unitCfg = new RDUnitCfg(),
                comsCfg = new RDComsCfg(),
                smpCfg = new RDSmpCfg()
            };

            foreach (DataRow row in ana.Rows)
            {
                // Rows deleted in the grid stay in Rows until AcceptChanges, and reading their
                // values throws, so they are skipped.
                if (row.RowState == DataRowState.Deleted) continue;
                // Rows are added in table order, so the order of the inputs follows the grid.
                cfg.anaCfg.aip.Add(new RDAnaIp
                {
                    id = ToUInt(row["Channel"]),
                    name = ToText(row["Name"]),
                    enable = ToBool(row["Enabled"]),
                    anaScale = new RDAnaScale
                    {
                        scaleType = ToUInt(row["Scale Type"]),
                        ma4 = ToFloat(row["4mA Value"]),
                        ma20 = ToFloat(row["20mA Value"]),
                        units = ToText(row["Units"])
                    },
                    thresh = ToFloat(row["Change Threshold [%]"])
                });
            }

            foreach (DataRow row in dig.Rows)
            {
                if (row.RowState == DataRowState.Deleted) continue;
                cfg.dipCfg.dip.Add(new RDDigIp
                {
                    id = ToUInt(row["Channel"]),
                    name = ToText(row["Name"]),
                    enable = ToBool(row["Enabled"]),
                    invert = ToBool(row["Invert"]),
                    debounce = ToUInt(row["Debounce [ms]"])
                });
            }

            foreach (DataRow row in cap.Rows)
            {
                if (row.RowState == DataRowState.Deleted) continue;
                cfg.capCfg.cap.Add(new RDCapture
                {
                    id = ToUInt(row["id"]),
                    offset = ToUInt(row["offset"]),
                    push = ToBool(row["push"]),
                    enable = ToBool(row["Enabled"]),
                    pair = ToUInt(row["pair"]),
                    start = new RDTrigger
                    {
                        type = ToUInt(row["start type"]),
                        chan = ToUInt(row["start chan"]),
                        push = ToBool(row["start push"]),
                        level = ToFloat(row["start level"])
                    },
                    end = new RDTrigger
                    {
                        type = ToUInt(row["end type"]),
                        chan = ToUInt(row["end chan"]),
                        push = ToBool(row["end push"]),
                        level = ToFloat(row["end level"])
                    },
                    chan = ToUInt(row["chan"]),
                    dir = ToUInt(row["dir"]),
                    floor = ToFloat(row["floor"]),
                    name = ToText(row["name"])
                });
            }

            cfg.unitCfg.siteName = FindValue(nodes, "Site Name_string") ?? "";
            // ParseUInt turns a missing node, or text that is not a whole number, into 0; for
            // example "12a" gives serNo 0.
            cfg.unitCfg.serNo = ParseUInt(FindValue(nodes, "Serial Number_uint"));
            cfg.comsCfg.devId = ParseUInt(FindValue(nodes, "Device Id_uint"));
            cfg.comsCfg.srvAddr = FindValue(nodes, "Server Address_ip") ?? "";
            cfg.comsCfg.srvPort = ParseUInt(FindValue(nodes, "Server Port_uint"));
            cfg.comsCfg.ntpSrv = FindValue(nodes, "NTP Server_string") ?? "";
            cfg.smpCfg.smpPeriod = ParseUInt(FindValue(nodes, "Sample Period_uint"));
            cfg.smpCfg.avgGroup = ParseUInt(FindValue(nodes, "Averaging Group Size_uint"));
            RDSmpCfg.RDSmpMethod method;
            // FindValue reads the text "smpmethod = NAME". When parsing fails, including for a
            // missing node, smpmethod keeps the default of the new RDSmpCfg.
            if (Enum.TryParse(FindValue(nodes, "smpmethod_enum"), out method))
                cfg.smpCfg.smpmethod = method;
        }

        /// <summary>
        /// Builds the EBI Track tables. With no ebiCfg both come back empty but with their columns,
        /// so the grids still show headers.
        /// </summary>
        public static void EbiTrackToDataTables(RDCfg cfg, out DataTable units, out DataTable aoc)
        {
            units = new DataTable("EbiTrackUnits");
            units.Columns.Add("Unit", typeof(uint)).ReadOnly = true;
            units.Columns.Add("Name", typeof(string));
            units.Columns.Add("Key No", typeof(uint));
            units.Columns.Add("Log Interval [s]", typeof(uint));

            aoc = new DataTable("EbiTrackAcquireOnChange");
            aoc.Columns.Add("Database Id", typeof(uint)).ReadOnly = true;
            // Name is read-only here, so each acquire-on-change name passes back unchanged.
            aoc.Columns.Add("Name", typeof(string)).ReadOnly = true;
            aoc.Columns.Add("Threshold", typeof(float));

            if (cfg.ebiCfg == null) return;
            for (var i = 0; i < cfg.ebiCfg.ebt.Count; i++)
            {
                var track = cfg.ebiCfg.ebt[i];
                // The Unit column holds the list position, not a field of the track, and
                // DataTablesToEbiTrack does not read it. A unit's place in the list comes from its
                // row order.
                units.Rows.Add((uint)i, track.unitName ?? "", track.keyNo, track.logInterval);
            }
            foreach (var value in cfg.ebiCfg.aoc)
            {
                aoc.Rows.Add(value.dbId, value.name ?? "", value.thresh);
            }
        }

        public static void DataTablesToEbiTrack(RDCfg cfg, DataTable units, DataTable aoc)
        {
            // Replaces cfg.ebiCfg with one built only from the two tables, so tracks or values
            // that are not in them are dropped.
            cfg.ebiCfg = new RDEbiCfg();
            foreach (DataRow row in units.Rows)
            {
                if (row.RowState == DataRowState.Deleted) continue;
                cfg.ebiCfg.ebt.Add(new RDEbiTrack
                {
                    unitName = ToText(row["Name"]),
                    keyNo = ToUInt(row["Key No"]),
                    logInterval = ToUInt(row["Log Interval [s]"])
                });
            }
            foreach (DataRow row in aoc.Rows)
            {
                if (row.RowState == DataRowState.Deleted) continue;
                cfg.ebiCfg.aoc.Add(new RDEbiAoc
                {
                    dbId = ToUInt(row["Database Id"]),
                    name = ToText(row["Name"]),
                    thresh = ToFloat(row["Threshold"])
                });
            }
        }

        /// <summary>
        /// The value of a "name = value" node text: everything after the first '=', trimmed; a
        /// text without '=' is returned whole, trimmed.
        /// </summary>
        public static string ParseValue(string nodeText)
        {
            // A null text gives "", so callers always get a string. For example, "Server Port =
            // 502" gives "502", and "a = b = c" gives "b = c".
            if (nodeText == null) return "";
            var index = nodeText.IndexOf('=');
            return (index == -1 ? nodeText : nodeText.Substring(index + 1)).Trim();
        }

        private static void AddValueNode(TreeNode parent, string label, string type, string value)
        {
            // The name is the key that FindValue and DataValidator use. For example, "Server Port"
            // and "uint" give the name "Server Port_uint" and the text "Server Port = 502".
            parent.Nodes.Add(label + "_" + type, label + " = " + value);
        }

        /// <summary>The value of the first node with that name anywhere in the tree, or null.</summary>
        private static string FindValue(TreeNodeCollection nodes, string name)
        {
            // Passing true searches every level of the tree; if several nodes share the name, only
            // the first counts.
            var found = nodes.Find(name, true);
            return found.Length == 0 ? null : ParseValue(found[0].Text);
        }

        private static uint ParseUInt(string value)
        {
            uint result;
            // NumberStyles.Integer allows surrounding spaces and a sign. A negative value, one
            // above 4294967295, or null all fail and give 0.
            return uint.TryParse(value, NumberStyles.Integer, CultureInfo.InvariantCulture, out result) ? result : 0;
        }

        // A cell the user emptied holds DBNull; it reads as the field's default.

        private static uint ToUInt(object value)
        {
            return value == DBNull.Value ? 0 : Convert.ToUInt32(value, CultureInfo.InvariantCulture);
        }

        private static float ToFloat(object value)
        {
            return value == DBNull.Value ? 0 : Convert.ToSingle(value, CultureInfo.InvariantCulture);
        }

        private static bool ToBool(object value)
        {
            // DBNull reads as false; any other cell is converted.
            return value != DBNull.Value && Convert.ToBoolean(value, CultureInfo.InvariantCulture);
        }

        private static string ToText(object value)
        {
            return value == DBNull.Value ? "" : Convert.ToString(value, CultureInfo.InvariantCulture);
        }
    }
}

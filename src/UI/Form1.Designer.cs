namespace dPanel.UI
{
    partial class Form1
    {
        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.Windows.Forms.DataVisualization.Charting.ChartArea chartArea1 = new System.Windows.Forms.DataVisualization.Charting.ChartArea();
            System.Windows.Forms.DataVisualization.Charting.Series series1 = new System.Windows.Forms.DataVisualization.Charting.Series();
            System.Windows.Forms.DataVisualization.Charting.ChartArea chartArea2 = new System.Windows.Forms.DataVisualization.Charting.ChartArea();
            System.Windows.Forms.DataVisualization.Charting.Series series2 = new System.Windows.Forms.DataVisualization.Charting.Series();
            System.Windows.Forms.DataVisualization.Charting.Title title1 = new System.Windows.Forms.DataVisualization.Charting.Title();
            System.Windows.Forms.DataVisualization.Charting.ChartArea chartArea3 = new System.Windows.Forms.DataVisualization.Charting.ChartArea();
            System.Windows.Forms.DataVisualization.Charting.Legend legend1 = new System.Windows.Forms.DataVisualization.Charting.Legend();
            System.Windows.Forms.DataVisualization.Charting.Series series3 = new System.Windows.Forms.DataVisualization.Charting.Series();
            System.Windows.Forms.DataVisualization.Charting.Series series4 = new System.Windows.Forms.DataVisualization.Charting.Series();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Form1));
            this.OptionTabControl = new System.Windows.Forms.TabControl();
            this.RealTimeTabPage = new System.Windows.Forms.TabPage();
            this.RealTimeStatusSplitter = new System.Windows.Forms.SplitContainer();
            this.LoggerStatusBigGroupBox = new System.Windows.Forms.GroupBox();
            this.LoggerStatusPanel = new System.Windows.Forms.Panel();
            this.LoggerGroupBox = new System.Windows.Forms.GroupBox();
            this.IntTempStaticLabel = new System.Windows.Forms.Label();
            this.label10 = new System.Windows.Forms.Label();
            this.label12 = new System.Windows.Forms.Label();
            this.label13 = new System.Windows.Forms.Label();
            this.label34 = new System.Windows.Forms.Label();
            this.label33 = new System.Windows.Forms.Label();
            this.label15 = new System.Windows.Forms.Label();
            this.SlaveStartupLabel = new System.Windows.Forms.Label();
            this.SlaveStateLabel = new System.Windows.Forms.Label();
            this.MasterStartupLabel = new System.Windows.Forms.Label();
            this.ExtSram2Label = new System.Windows.Forms.Label();
            this.label16 = new System.Windows.Forms.Label();
            this.ExtSram1Label = new System.Windows.Forms.Label();
            this.LoggerIntTempLabel = new System.Windows.Forms.Label();
            this.IntSramLabel = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.LoggerVcc15Label = new System.Windows.Forms.Label();
            this.SdCardLabel = new System.Windows.Forms.Label();
            this.GprsGroupBox = new System.Windows.Forms.GroupBox();
            this.label11 = new System.Windows.Forms.Label();
            this.label14 = new System.Windows.Forms.Label();
            this.GprsIpLabel = new System.Windows.Forms.Label();
            this.GprsDnsLabel = new System.Windows.Forms.Label();
            this.GsmGroupBox = new System.Windows.Forms.GroupBox();
            this.label8 = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.label9 = new System.Windows.Forms.Label();
            this.GsmRegLabel = new System.Windows.Forms.Label();
            this.GsmOperLabel = new System.Windows.Forms.Label();
            this.label36 = new System.Windows.Forms.Label();
            this.ModemStateLabel = new System.Windows.Forms.Label();
            this.GsmSignalLabel = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.ModemLastPowerupLabel = new System.Windows.Forms.Label();
            this.ServerGroupBox = new System.Windows.Forms.GroupBox();
            this.label25 = new System.Windows.Forms.Label();
            this.label26 = new System.Windows.Forms.Label();
            this.MimosaSrvStateLabel = new System.Windows.Forms.Label();
            this.MimosaSrvCallingIpLabel = new System.Windows.Forms.Label();
            this.FtpGroupBox = new System.Windows.Forms.GroupBox();
            this.label5 = new System.Windows.Forms.Label();
            this.FtpStateLabel = new System.Windows.Forms.Label();
            this.label32 = new System.Windows.Forms.Label();
            this.label29 = new System.Windows.Forms.Label();
            this.label30 = new System.Windows.Forms.Label();
            this.FtpUpgradeTimeLabel = new System.Windows.Forms.Label();
            this.label31 = new System.Windows.Forms.Label();
            this.FtpDownloadTimeLabel = new System.Windows.Forms.Label();
            this.FtpRetriesLabel = new System.Windows.Forms.Label();
            this.FtpTimeoutLabel = new System.Windows.Forms.Label();
            this.NtpGroupBox = new System.Windows.Forms.GroupBox();
            this.label40 = new System.Windows.Forms.Label();
            this.NtpStateLabel = new System.Windows.Forms.Label();
            this.NtpLastTimeLabel = new System.Windows.Forms.Label();
            this.label38 = new System.Windows.Forms.Label();
            this.VersionGroupBox = new System.Windows.Forms.GroupBox();
            this.label2 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.MasterVersionLabel = new System.Windows.Forms.Label();
            this.SlaveVersionLabel = new System.Windows.Forms.Label();
            this.ClientGroupBox = new System.Windows.Forms.GroupBox();
            this.label28 = new System.Windows.Forms.Label();
            this.MimosaStateLabel = new System.Windows.Forms.Label();
            this.label22 = new System.Windows.Forms.Label();
            this.label27 = new System.Windows.Forms.Label();
            this.label23 = new System.Windows.Forms.Label();
            this.label24 = new System.Windows.Forms.Label();
            this.label35 = new System.Windows.Forms.Label();
            this.MimosaSendStateLabel = new System.Windows.Forms.Label();
            this.MimosaEventCountLabel = new System.Windows.Forms.Label();
            this.MimosaRetriesLabel = new System.Windows.Forms.Label();
            this.MimosaTimeoutLabel = new System.Windows.Forms.Label();
            this.MimosaClientLastConnectLabel = new System.Windows.Forms.Label();
            this.RealTimeTabControl = new System.Windows.Forms.TabControl();
            this.LoggerTabPage = new System.Windows.Forms.TabPage();
            this.LiveLoggerDataSplitter = new System.Windows.Forms.SplitContainer();
            this.RealTimeCheckBoxesSplitter = new System.Windows.Forms.SplitContainer();
            this.tableLayoutPanel4 = new System.Windows.Forms.TableLayoutPanel();
            this.groupBox7 = new System.Windows.Forms.GroupBox();
            this.RealTimeDigitalListBox = new System.Windows.Forms.CheckedListBox();
            this.tableLayoutPanel3 = new System.Windows.Forms.TableLayoutPanel();
            this.groupBox8 = new System.Windows.Forms.GroupBox();
            this.RealTimeCapturesListBox = new System.Windows.Forms.CheckedListBox();
            this.label39 = new System.Windows.Forms.Label();
            this.RealTimeSpeedTrackBar = new System.Windows.Forms.TrackBar();
            this.ScrollingAnalogueGraphs = new ScrollingGraph(this.components);
            this.EbiTrackTabPage = new System.Windows.Forms.TabPage();
            this.EbiTrackTableLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
            this.EbiTrackGroupBox1 = new System.Windows.Forms.GroupBox();
            this.realTimeEbiTrackControl1 = new dPanel.UI.RealTimeEbiTrackControl();
            this.EbiTrackGroupBox2 = new System.Windows.Forms.GroupBox();
            this.realTimeEbiTrackControl2 = new dPanel.UI.RealTimeEbiTrackControl();
            this.EbiTrackGroupBox3 = new System.Windows.Forms.GroupBox();
            this.realTimeEbiTrackControl3 = new dPanel.UI.RealTimeEbiTrackControl();
            this.EbiTrackGroupBox4 = new System.Windows.Forms.GroupBox();
            this.realTimeEbiTrackControl4 = new dPanel.UI.RealTimeEbiTrackControl();
            this.EbiTrackGroupBox5 = new System.Windows.Forms.GroupBox();
            this.realTimeEbiTrackControl5 = new dPanel.UI.RealTimeEbiTrackControl();
            this.EbiTrackGroupBox6 = new System.Windows.Forms.GroupBox();
            this.realTimeEbiTrackControl6 = new dPanel.UI.RealTimeEbiTrackControl();
            this.EbiTrackGroupBox7 = new System.Windows.Forms.GroupBox();
            this.realTimeEbiTrackControl7 = new dPanel.UI.RealTimeEbiTrackControl();
            this.EbiTrackGroupBox8 = new System.Windows.Forms.GroupBox();
            this.realTimeEbiTrackControl8 = new dPanel.UI.RealTimeEbiTrackControl();
            this.HistoricTabPage = new System.Windows.Forms.TabPage();
            this.HistoricTabControl = new System.Windows.Forms.TabControl();
            this.HistoricAnalogTabPage = new System.Windows.Forms.TabPage();
            this.HistoricAnalogSplitContainer = new System.Windows.Forms.SplitContainer();
            this.AnalogHistoricChart = new System.Windows.Forms.DataVisualization.Charting.Chart();
            this.AnalogueDataGridView = new System.Windows.Forms.DataGridView();
            this.HistoricAnalogueOptionsPanel = new System.Windows.Forms.Panel();
            this.HistoricChannelComboBox = new System.Windows.Forms.ComboBox();
            this.label1 = new System.Windows.Forms.Label();
            this.HistoricCapturesTabPage = new System.Windows.Forms.TabPage();
            this.HistoricCapturesLeftRightSplitter = new System.Windows.Forms.SplitContainer();
            this.splitContainer2 = new System.Windows.Forms.SplitContainer();
            this.ViewHistoricSetupAndListSplitterPanel = new System.Windows.Forms.SplitContainer();
            this.panel14 = new System.Windows.Forms.Panel();
            this.label37 = new System.Windows.Forms.Label();
            this.CapturesListBox = new System.Windows.Forms.ComboBox();
            this.groupBox9 = new System.Windows.Forms.GroupBox();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.HistoricCapturesGridView = new System.Windows.Forms.DataGridView();
            this.panel15 = new System.Windows.Forms.Panel();
            this.RecordedCapturesNRCheckbox = new System.Windows.Forms.CheckBox();
            this.RecordedCapturesRNCheckbox = new System.Windows.Forms.CheckBox();
            this.RecordedCapturesInvalidCheckbox = new System.Windows.Forms.CheckBox();
            this.CapturesRawDataGroupBox = new System.Windows.Forms.GroupBox();
            this.tableLayoutPanel2 = new System.Windows.Forms.TableLayoutPanel();
            this.CaptureAnalogDataGridView = new System.Windows.Forms.DataGridView();
            this.HistoricCapturesChart = new System.Windows.Forms.DataVisualization.Charting.Chart();
            this.HistoricDigitalTabPage = new System.Windows.Forms.TabPage();
            this.DigitalDataGridView = new System.Windows.Forms.DataGridView();
            this.HistoricEbiTrackTabPage = new System.Windows.Forms.TabPage();
            this.HistoricEbiTrackPanel = new System.Windows.Forms.Panel();
            this.HistoricEbiTrackSplitContainer = new System.Windows.Forms.SplitContainer();
            this.EbiTrackChart = new System.Windows.Forms.DataVisualization.Charting.Chart();
            this.EbiTrackDataGridView = new System.Windows.Forms.DataGridView();
            this.HistoricEbiTrackOptionsPanel = new System.Windows.Forms.Panel();
            this.panel8 = new System.Windows.Forms.Panel();
            this.EbiTrackChannelComboBox = new System.Windows.Forms.ComboBox();
            this.EbiTrackChannelLabel = new System.Windows.Forms.Label();
            this.panel9 = new System.Windows.Forms.Panel();
            this.EbiTrackUnitComboBox = new System.Windows.Forms.ComboBox();
            this.EbiTrackUnitLabel = new System.Windows.Forms.Label();
            this.HistoricSyslogTabPage = new System.Windows.Forms.TabPage();
            this.SyslogDataGridView = new System.Windows.Forms.DataGridView();
            this.panel2 = new System.Windows.Forms.Panel();
            this.label21 = new System.Windows.Forms.Label();
            this.EndTimeDateTimePicker = new System.Windows.Forms.DateTimePicker();
            this.StartTimeDateTimePicker = new System.Windows.Forms.DateTimePicker();
            this.label18 = new System.Windows.Forms.Label();
            this.label17 = new System.Windows.Forms.Label();
            this.HistoricRefreshButton = new System.Windows.Forms.Button();
            this.HistoricDateTimePicker = new System.Windows.Forms.DateTimePicker();
            this.ConfigTabPage = new System.Windows.Forms.TabPage();
            this.ConfigTabPanel = new System.Windows.Forms.TableLayoutPanel();
            this.GeneralPanel = new System.Windows.Forms.Panel();
            this.splitCapturesAndGeneral = new System.Windows.Forms.SplitContainer();
            this.groupBox6 = new System.Windows.Forms.GroupBox();
            this.panel13 = new System.Windows.Forms.Panel();
            this.CapturesGridView = new System.Windows.Forms.DataGridView();
            this.panel11 = new System.Windows.Forms.Panel();
            this.capturesEditButton = new System.Windows.Forms.Button();
            this.createCaptureButton = new System.Windows.Forms.Button();
            this.GeneralTreeGroupBox = new System.Windows.Forms.GroupBox();
            this.panel5 = new System.Windows.Forms.Panel();
            this.GeneralTreeView = new dPanel.UI.DropDownTreeView();
            this.EbiTrackConfigurationPanel = new System.Windows.Forms.Panel();
            this.EbiTrackGroupBox = new System.Windows.Forms.GroupBox();
            this.EbiTrackConfigPanel = new System.Windows.Forms.Panel();
            this.EbiTrackSplitContainer = new System.Windows.Forms.SplitContainer();
            this.EbiTrackUnitGridView = new System.Windows.Forms.DataGridView();
            this.UnitLabel = new System.Windows.Forms.Label();
            this.EbiTrackAcquireOnChangeParametersGridView = new System.Windows.Forms.DataGridView();
            this.AcquireLabel = new System.Windows.Forms.Label();
            this.PollTimePanel = new System.Windows.Forms.Panel();
            this.PollTimeTextBox = new System.Windows.Forms.TextBox();
            this.PollTimeLabel = new System.Windows.Forms.Label();
            this.DigitalConfigurationPanel = new System.Windows.Forms.Panel();
            this.DigitalConfigurationGroupBox = new System.Windows.Forms.GroupBox();
            this.panel3 = new System.Windows.Forms.Panel();
            this.DigitalGridView = new System.Windows.Forms.DataGridView();
            this.panel4 = new System.Windows.Forms.Panel();
            this.panel7 = new System.Windows.Forms.Panel();
            this.AnalogGridView = new System.Windows.Forms.DataGridView();
            this.AnalogLabel = new System.Windows.Forms.Label();
            this.panel6 = new System.Windows.Forms.Panel();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.SaveAsButton = new System.Windows.Forms.Button();
            this.SaveButton = new System.Windows.Forms.Button();
            this.NewConfigButton = new System.Windows.Forms.Button();
            this.OpenButton = new System.Windows.Forms.Button();
            this.SetConfigButton = new System.Windows.Forms.Button();
            this.GetConfigButton = new System.Windows.Forms.Button();
            this.CommandsTabPage = new System.Windows.Forms.TabPage();
            this.groupBox5 = new System.Windows.Forms.GroupBox();
            this.RestartCommsButton = new System.Windows.Forms.Button();
            this.ClearCommsQueueButton = new System.Windows.Forms.Button();
            this.FirmwareGroupBox = new System.Windows.Forms.GroupBox();
            this.FirmwareActiveLabel = new System.Windows.Forms.Label();
            this.label20 = new System.Windows.Forms.Label();
            this.FirmwareFileLabel = new System.Windows.Forms.Label();
            this.label19 = new System.Windows.Forms.Label();
            this.UpgradeMessageLabel = new System.Windows.Forms.Label();
            this.FirmwareFilenameLabel = new System.Windows.Forms.Label();
            this.UpgradeButton = new System.Windows.Forms.Button();
            this.FirmwareSelectButton = new System.Windows.Forms.Button();
            this.groupBox4 = new System.Windows.Forms.GroupBox();
            this.RebootButton = new System.Windows.Forms.Button();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.DefaultConfigButton = new System.Windows.Forms.Button();
            this.EraseSdCardButton = new System.Windows.Forms.Button();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.SetTimeDateTimePicker = new System.Windows.Forms.DateTimePicker();
            this.SetTimeComputerButton = new System.Windows.Forms.Button();
            this.SetTimeSyncButton = new System.Windows.Forms.Button();
            this.SetTimeButton = new System.Windows.Forms.Button();
            this.panel1 = new System.Windows.Forms.Panel();
            this.toolStrip1 = new System.Windows.Forms.ToolStrip();
            this.UsbButton = new System.Windows.Forms.ToolStripButton();
            this.TcpButton = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.ConnectionToolStripLabel = new System.Windows.Forms.ToolStripLabel();
            this.AddressComboBox = new System.Windows.Forms.ToolStripComboBox();
            this.IpAddressTextBox = new System.Windows.Forms.ToolStripTextBox();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.ConnectButton = new System.Windows.Forms.ToolStripButton();
            this.RXToolStripLabel = new System.Windows.Forms.ToolStripLabel();
            this.TXToolStripLabel = new System.Windows.Forms.ToolStripLabel();
            this.ConnectionLabel = new System.Windows.Forms.ToolStripLabel();
            this.GeneralTreeViewToolTip = new System.Windows.Forms.ToolTip(this.components);
            this.panel10 = new System.Windows.Forms.Panel();
            this.panel12 = new System.Windows.Forms.Panel();
            this.notifyIcon1 = new System.Windows.Forms.NotifyIcon(this.components);
            this.timer1 = new dPanel.Utility.Timer(this.components);
            this.timer2 = new dPanel.Utility.Timer(this.components);
            this.OptionTabControl.SuspendLayout();
            this.RealTimeTabPage.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.RealTimeStatusSplitter)).BeginInit();
            this.RealTimeStatusSplitter.Panel1.SuspendLayout();
            this.RealTimeStatusSplitter.Panel2.SuspendLayout();
            this.RealTimeStatusSplitter.SuspendLayout();
            this.LoggerStatusBigGroupBox.SuspendLayout();
            this.LoggerStatusPanel.SuspendLayout();
            this.LoggerGroupBox.SuspendLayout();
            this.GprsGroupBox.SuspendLayout();
            this.GsmGroupBox.SuspendLayout();
            this.ServerGroupBox.SuspendLayout();
            this.FtpGroupBox.SuspendLayout();
            this.NtpGroupBox.SuspendLayout();
            this.VersionGroupBox.SuspendLayout();
            this.ClientGroupBox.SuspendLayout();
            this.RealTimeTabControl.SuspendLayout();
            this.LoggerTabPage.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.LiveLoggerDataSplitter)).BeginInit();
            this.LiveLoggerDataSplitter.Panel1.SuspendLayout();
            this.LiveLoggerDataSplitter.Panel2.SuspendLayout();
            this.LiveLoggerDataSplitter.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.RealTimeCheckBoxesSplitter)).BeginInit();
            this.RealTimeCheckBoxesSplitter.Panel1.SuspendLayout();
            this.RealTimeCheckBoxesSplitter.Panel2.SuspendLayout();
            this.RealTimeCheckBoxesSplitter.SuspendLayout();
            this.tableLayoutPanel4.SuspendLayout();
            this.groupBox7.SuspendLayout();
            this.tableLayoutPanel3.SuspendLayout();
            this.groupBox8.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.RealTimeSpeedTrackBar)).BeginInit();
            this.EbiTrackTabPage.SuspendLayout();
            this.EbiTrackTableLayoutPanel.SuspendLayout();
            this.EbiTrackGroupBox1.SuspendLayout();
            this.EbiTrackGroupBox2.SuspendLayout();
            this.EbiTrackGroupBox3.SuspendLayout();
            this.EbiTrackGroupBox4.SuspendLayout();
            this.EbiTrackGroupBox5.SuspendLayout();
            this.EbiTrackGroupBox6.SuspendLayout();
            this.EbiTrackGroupBox7.SuspendLayout();
            this.EbiTrackGroupBox8.SuspendLayout();
            this.HistoricTabPage.SuspendLayout();
            this.HistoricTabControl.SuspendLayout();
            this.HistoricAnalogTabPage.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.HistoricAnalogSplitContainer)).BeginInit();
            this.HistoricAnalogSplitContainer.Panel1.SuspendLayout();
            this.HistoricAnalogSplitContainer.Panel2.SuspendLayout();
            this.HistoricAnalogSplitContainer.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.AnalogHistoricChart)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.AnalogueDataGridView)).BeginInit();
            this.HistoricAnalogueOptionsPanel.SuspendLayout();
            this.HistoricCapturesTabPage.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.HistoricCapturesLeftRightSplitter)).BeginInit();
            this.HistoricCapturesLeftRightSplitter.Panel1.SuspendLayout();
            this.HistoricCapturesLeftRightSplitter.Panel2.SuspendLayout();
            this.HistoricCapturesLeftRightSplitter.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer2)).BeginInit();
            this.splitContainer2.Panel1.SuspendLayout();
            this.splitContainer2.Panel2.SuspendLayout();
            this.splitContainer2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ViewHistoricSetupAndListSplitterPanel)).BeginInit();
            this.ViewHistoricSetupAndListSplitterPanel.Panel1.SuspendLayout();
            this.ViewHistoricSetupAndListSplitterPanel.Panel2.SuspendLayout();
            this.ViewHistoricSetupAndListSplitterPanel.SuspendLayout();
            this.panel14.SuspendLayout();
            this.groupBox9.SuspendLayout();
            this.tableLayoutPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.HistoricCapturesGridView)).BeginInit();
            this.panel15.SuspendLayout();
            this.CapturesRawDataGroupBox.SuspendLayout();
            this.tableLayoutPanel2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.CaptureAnalogDataGridView)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.HistoricCapturesChart)).BeginInit();
            this.HistoricDigitalTabPage.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.DigitalDataGridView)).BeginInit();
            this.HistoricEbiTrackTabPage.SuspendLayout();
            this.HistoricEbiTrackPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.HistoricEbiTrackSplitContainer)).BeginInit();
            this.HistoricEbiTrackSplitContainer.Panel1.SuspendLayout();
            this.HistoricEbiTrackSplitContainer.Panel2.SuspendLayout();
            this.HistoricEbiTrackSplitContainer.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.EbiTrackChart)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.EbiTrackDataGridView)).BeginInit();
            this.HistoricEbiTrackOptionsPanel.SuspendLayout();
            this.panel8.SuspendLayout();
            this.panel9.SuspendLayout();
            this.HistoricSyslogTabPage.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.SyslogDataGridView)).BeginInit();
            this.panel2.SuspendLayout();
            this.ConfigTabPage.SuspendLayout();
            this.ConfigTabPanel.SuspendLayout();
            this.GeneralPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splitCapturesAndGeneral)).BeginInit();
            this.splitCapturesAndGeneral.Panel1.SuspendLayout();
            this.splitCapturesAndGeneral.Panel2.SuspendLayout();
            this.splitCapturesAndGeneral.SuspendLayout();
            this.groupBox6.SuspendLayout();
            this.panel13.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.CapturesGridView)).BeginInit();
            this.panel11.SuspendLayout();
            this.GeneralTreeGroupBox.SuspendLayout();
            this.panel5.SuspendLayout();
            this.EbiTrackConfigurationPanel.SuspendLayout();
            this.EbiTrackGroupBox.SuspendLayout();
            this.EbiTrackConfigPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.EbiTrackSplitContainer)).BeginInit();
            this.EbiTrackSplitContainer.Panel1.SuspendLayout();
            this.EbiTrackSplitContainer.Panel2.SuspendLayout();
            this.EbiTrackSplitContainer.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.EbiTrackUnitGridView)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.EbiTrackAcquireOnChangeParametersGridView)).BeginInit();
            this.PollTimePanel.SuspendLayout();
            this.DigitalConfigurationPanel.SuspendLayout();
            this.DigitalConfigurationGroupBox.SuspendLayout();
            this.panel3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.DigitalGridView)).BeginInit();
            this.panel4.SuspendLayout();
            this.panel7.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.AnalogGridView)).BeginInit();
            this.panel6.SuspendLayout();
            this.CommandsTabPage.SuspendLayout();
            this.groupBox5.SuspendLayout();
            this.FirmwareGroupBox.SuspendLayout();
            this.groupBox4.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.panel1.SuspendLayout();
            this.toolStrip1.SuspendLayout();
            this.panel10.SuspendLayout();
            this.panel12.SuspendLayout();
            this.SuspendLayout();
            // 
            // OptionTabControl
            // 
            this.OptionTabControl.Controls.Add(this.RealTimeTabPage);
            this.OptionTabControl.Controls.Add(this.HistoricTabPage);
            this.OptionTabControl.Controls.Add(this.ConfigTabPage);
            this.OptionTabControl.Controls.Add(this.CommandsTabPage);
            this.OptionTabControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.OptionTabControl.Location = new System.Drawing.Point(0, 0);
            this.OptionTabControl.Name = "OptionTabControl";
            this.OptionTabControl.SelectedIndex = 0;
            this.OptionTabControl.Size = new System.Drawing.Size(1008, 638);
            this.OptionTabControl.TabIndex = 1;
            this.OptionTabControl.Selecting += new System.Windows.Forms.TabControlCancelEventHandler(this.OptionTabControl_Selecting);
            // 
            // RealTimeTabPage
            // 
            this.RealTimeTabPage.Controls.Add(this.RealTimeStatusSplitter);
            this.RealTimeTabPage.Location = new System.Drawing.Point(4, 22);
            this.RealTimeTabPage.Name = "RealTimeTabPage";
            this.RealTimeTabPage.Padding = new System.Windows.Forms.Padding(3);
            this.RealTimeTabPage.Size = new System.Drawing.Size(1000, 612);
            this.RealTimeTabPage.TabIndex = 0;
            this.RealTimeTabPage.Text = "Real-time";
            this.RealTimeTabPage.UseVisualStyleBackColor = true;
            // 
            // RealTimeStatusSplitter
            // 
            this.RealTimeStatusSplitter.Dock = System.Windows.Forms.DockStyle.Fill;
            this.RealTimeStatusSplitter.Location = new System.Drawing.Point(3, 3);
            this.RealTimeStatusSplitter.Name = "RealTimeStatusSplitter";
            // 
            // RealTimeStatusSplitter.Panel1
            // 
            this.RealTimeStatusSplitter.Panel1.Controls.Add(this.LoggerStatusBigGroupBox);
            // 
            // RealTimeStatusSplitter.Panel2
            // 
            this.RealTimeStatusSplitter.Panel2.Controls.Add(this.RealTimeTabControl);
            this.RealTimeStatusSplitter.Size = new System.Drawing.Size(994, 606);
            this.RealTimeStatusSplitter.SplitterDistance = 291;
            this.RealTimeStatusSplitter.TabIndex = 2;
            this.RealTimeStatusSplitter.SplitterMoved += new System.Windows.Forms.SplitterEventHandler(this.RealTimeStatusSplitter_SplitterMoved);
            // 
            // LoggerStatusBigGroupBox
            // 
            this.LoggerStatusBigGroupBox.AutoSize = true;
            this.LoggerStatusBigGroupBox.Controls.Add(this.LoggerStatusPanel);
            this.LoggerStatusBigGroupBox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.LoggerStatusBigGroupBox.Location = new System.Drawing.Point(0, 0);
            this.LoggerStatusBigGroupBox.Margin = new System.Windows.Forms.Padding(0);
            this.LoggerStatusBigGroupBox.Name = "LoggerStatusBigGroupBox";
            this.LoggerStatusBigGroupBox.Size = new System.Drawing.Size(291, 606);
            this.LoggerStatusBigGroupBox.TabIndex = 9;
            this.LoggerStatusBigGroupBox.TabStop = false;
            // 
            // LoggerStatusPanel
            // 
            this.LoggerStatusPanel.AutoScroll = true;
            this.LoggerStatusPanel.AutoSize = true;
            this.LoggerStatusPanel.Controls.Add(this.LoggerGroupBox);
            this.LoggerStatusPanel.Controls.Add(this.GprsGroupBox);
            this.LoggerStatusPanel.Controls.Add(this.GsmGroupBox);
            this.LoggerStatusPanel.Controls.Add(this.ServerGroupBox);
            this.LoggerStatusPanel.Controls.Add(this.FtpGroupBox);
            this.LoggerStatusPanel.Controls.Add(this.NtpGroupBox);
            this.LoggerStatusPanel.Controls.Add(this.VersionGroupBox);
            this.LoggerStatusPanel.Controls.Add(this.ClientGroupBox);
            this.LoggerStatusPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.LoggerStatusPanel.Location = new System.Drawing.Point(3, 16);
            this.LoggerStatusPanel.Name = "LoggerStatusPanel";
            this.LoggerStatusPanel.Size = new System.Drawing.Size(285, 587);
            this.LoggerStatusPanel.TabIndex = 9;
            // 
            // LoggerGroupBox
            // 
            this.LoggerGroupBox.Controls.Add(this.IntTempStaticLabel);
            this.LoggerGroupBox.Controls.Add(this.label10);
            this.LoggerGroupBox.Controls.Add(this.label12);
            this.LoggerGroupBox.Controls.Add(this.label13);
            this.LoggerGroupBox.Controls.Add(this.label34);
            this.LoggerGroupBox.Controls.Add(this.label33);
            this.LoggerGroupBox.Controls.Add(this.label15);
            this.LoggerGroupBox.Controls.Add(this.SlaveStartupLabel);
            this.LoggerGroupBox.Controls.Add(this.SlaveStateLabel);
            this.LoggerGroupBox.Controls.Add(this.MasterStartupLabel);
            this.LoggerGroupBox.Controls.Add(this.ExtSram2Label);
            this.LoggerGroupBox.Controls.Add(this.label16);
            this.LoggerGroupBox.Controls.Add(this.ExtSram1Label);
            this.LoggerGroupBox.Controls.Add(this.LoggerIntTempLabel);
            this.LoggerGroupBox.Controls.Add(this.IntSramLabel);
            this.LoggerGroupBox.Controls.Add(this.label4);
            this.LoggerGroupBox.Controls.Add(this.LoggerVcc15Label);
            this.LoggerGroupBox.Controls.Add(this.SdCardLabel);
            this.LoggerGroupBox.Location = new System.Drawing.Point(6, 3);
            this.LoggerGroupBox.Name = "LoggerGroupBox";
            this.LoggerGroupBox.Size = new System.Drawing.Size(257, 151);
            this.LoggerGroupBox.TabIndex = 5;
            this.LoggerGroupBox.TabStop = false;
            this.LoggerGroupBox.Text = "Logger Status";
            // 
            // IntTempStaticLabel
            // 
            this.IntTempStaticLabel.AutoSize = true;
            this.IntTempStaticLabel.Location = new System.Drawing.Point(3, 16);
            this.IntTempStaticLabel.Name = "IntTempStaticLabel";
            this.IntTempStaticLabel.Size = new System.Drawing.Size(105, 13);
            this.IntTempStaticLabel.TabIndex = 0;
            this.IntTempStaticLabel.Text = "Internal Temperature";
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Location = new System.Drawing.Point(3, 29);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(38, 13);
            this.label10.TabIndex = 0;
            this.label10.Text = "Vcc15";
            // 
            // label12
            // 
            this.label12.AutoSize = true;
            this.label12.Location = new System.Drawing.Point(3, 42);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(47, 13);
            this.label12.TabIndex = 0;
            this.label12.Text = "SD Card";
            // 
            // label13
            // 
            this.label13.AutoSize = true;
            this.label13.Location = new System.Drawing.Point(3, 54);
            this.label13.Name = "label13";
            this.label13.Size = new System.Drawing.Size(76, 13);
            this.label13.TabIndex = 0;
            this.label13.Text = "Internal SRAM";
            // 
            // label34
            // 
            this.label34.AutoSize = true;
            this.label34.Location = new System.Drawing.Point(3, 135);
            this.label34.Name = "label34";
            this.label34.Size = new System.Drawing.Size(94, 13);
            this.label34.TabIndex = 0;
            this.label34.Text = "Slave Last Startup";
            // 
            // label33
            // 
            this.label33.AutoSize = true;
            this.label33.Location = new System.Drawing.Point(3, 122);
            this.label33.Name = "label33";
            this.label33.Size = new System.Drawing.Size(99, 13);
            this.label33.TabIndex = 0;
            this.label33.Text = "Master Last Startup";
            // 
            // label15
            // 
            this.label15.AutoSize = true;
            this.label15.Location = new System.Drawing.Point(3, 67);
            this.label15.Name = "label15";
            this.label15.Size = new System.Drawing.Size(71, 13);
            this.label15.TabIndex = 0;
            this.label15.Text = "Extra SRAM1";
            // 
            // SlaveStartupLabel
            // 
            this.SlaveStartupLabel.AutoSize = true;
            this.SlaveStartupLabel.Location = new System.Drawing.Point(116, 135);
            this.SlaveStartupLabel.Name = "SlaveStartupLabel";
            this.SlaveStartupLabel.Size = new System.Drawing.Size(26, 13);
            this.SlaveStartupLabel.TabIndex = 1;
            this.SlaveStartupLabel.Text = "time";
            // 
            // SlaveStateLabel
            // 
            this.SlaveStateLabel.AutoSize = true;
            this.SlaveStateLabel.Location = new System.Drawing.Point(116, LedFlashIntervalMs);
            this.SlaveStateLabel.Name = "SlaveStateLabel";
            this.SlaveStateLabel.Size = new System.Drawing.Size(30, 13);
            this.SlaveStateLabel.TabIndex = 1;
            this.SlaveStateLabel.Text = "state";
            // 
            // MasterStartupLabel
            // 
            this.MasterStartupLabel.AutoSize = true;
            this.MasterStartupLabel.Location = new System.Drawing.Point(116, 122);
            this.MasterStartupLabel.Name = "MasterStartupLabel";
            this.MasterStartupLabel.Size = new System.Drawing.Size(26, 13);
            this.MasterStartupLabel.TabIndex = 1;
            this.MasterStartupLabel.Text = "time";
            // 
            // ExtSram2Label
            // 
            this.ExtSram2Label.AutoSize = true;
            this.ExtSram2Label.Location = new System.Drawing.Point(116, 80);
            this.ExtSram2Label.Name = "ExtSram2Label";
            this.ExtSram2Label.Size = new System.Drawing.Size(30, 13);
            this.ExtSram2Label.TabIndex = 1;
            this.ExtSram2Label.Text = "state";
            // 
            // label16
            // 
            this.label16.AutoSize = true;
            this.label16.Location = new System.Drawing.Point(3, 80);
            this.label16.Name = "label16";
            this.label16.Size = new System.Drawing.Size(71, 13);
            this.label16.TabIndex = 0;
            this.label16.Text = "Extra SRAM2";
            // 
            // ExtSram1Label
            // 
            this.ExtSram1Label.AutoSize = true;
            this.ExtSram1Label.Location = new System.Drawing.Point(116, 67);
            this.ExtSram1Label.Name = "ExtSram1Label";
            this.ExtSram1Label.Size = new System.Drawing.Size(30, 13);
            this.ExtSram1Label.TabIndex = 1;
            this.ExtSram1Label.Text = "state";
            // 
            // LoggerIntTempLabel
            // 
            this.LoggerIntTempLabel.AutoSize = true;
            this.LoggerIntTempLabel.Location = new System.Drawing.Point(116, 16);
            this.LoggerIntTempLabel.Name = "LoggerIntTempLabel";
            this.LoggerIntTempLabel.Size = new System.Drawing.Size(33, 13);
            this.LoggerIntTempLabel.TabIndex = 1;
            this.LoggerIntTempLabel.Text = "xxx°C";
            // 
            // IntSramLabel
            // 
            this.IntSramLabel.AutoSize = true;
            this.IntSramLabel.Location = new System.Drawing.Point(116, 54);
            this.IntSramLabel.Name = "IntSramLabel";
            this.IntSramLabel.Size = new System.Drawing.Size(30, 13);
            this.IntSramLabel.TabIndex = 1;
            this.IntSramLabel.Text = "state";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(3, LedFlashIntervalMs);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(62, 13);
            this.label4.TabIndex = 0;
            this.label4.Text = "Slave State";
            // 
            // LoggerVcc15Label
            // 
            this.LoggerVcc15Label.AutoSize = true;
            this.LoggerVcc15Label.Location = new System.Drawing.Point(116, 29);
            this.LoggerVcc15Label.Name = "LoggerVcc15Label";
            this.LoggerVcc15Label.Size = new System.Drawing.Size(24, 13);
            this.LoggerVcc15Label.TabIndex = 1;
            this.LoggerVcc15Label.Text = "xxV";
            // 
            // SdCardLabel
            // 
            this.SdCardLabel.AutoSize = true;
            this.SdCardLabel.Location = new System.Drawing.Point(116, 42);
            this.SdCardLabel.Name = "SdCardLabel";
            this.SdCardLabel.Size = new System.Drawing.Size(30, 13);
            this.SdCardLabel.TabIndex = 1;
            this.SdCardLabel.Text = "state";
            // 
            // GprsGroupBox
            // 
            this.GprsGroupBox.Controls.Add(this.label11);
            this.GprsGroupBox.Controls.Add(this.label14);
            this.GprsGroupBox.Controls.Add(this.GprsIpLabel);
            this.GprsGroupBox.Controls.Add(this.GprsDnsLabel);
            this.GprsGroupBox.Location = new System.Drawing.Point(6, 602);
            this.GprsGroupBox.Name = "GprsGroupBox";
            this.GprsGroupBox.Size = new System.Drawing.Size(257, 46);
            this.GprsGroupBox.TabIndex = 6;
            this.GprsGroupBox.TabStop = false;
            this.GprsGroupBox.Text = "GPRS";
            // 
            // label11
            // 
            this.label11.AutoSize = true;
            this.label11.Location = new System.Drawing.Point(3, 16);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(50, 13);
            this.label11.TabIndex = 0;
            this.label11.Text = "GPRS IP";
            // 
            // label14
            // 
            this.label14.AutoSize = true;
            this.label14.Location = new System.Drawing.Point(3, 29);
            this.label14.Name = "label14";
            this.label14.Size = new System.Drawing.Size(63, 13);
            this.label14.TabIndex = 0;
            this.label14.Text = "GPRS DNS";
            // 
            // GprsIpLabel
            // 
            this.GprsIpLabel.AutoSize = true;
            this.GprsIpLabel.Location = new System.Drawing.Point(116, 16);
            this.GprsIpLabel.Name = "GprsIpLabel";
            this.GprsIpLabel.Size = new System.Drawing.Size(88, 13);
            this.GprsIpLabel.TabIndex = 1;
            this.GprsIpLabel.Text = "???.???.???.???";
            // 
            // GprsDnsLabel
            // 
            this.GprsDnsLabel.AutoSize = true;
            this.GprsDnsLabel.Location = new System.Drawing.Point(116, 29);
            this.GprsDnsLabel.Name = "GprsDnsLabel";
            this.GprsDnsLabel.Size = new System.Drawing.Size(88, 13);
            this.GprsDnsLabel.TabIndex = 1;
            this.GprsDnsLabel.Text = "???.???.???.???";
            // 
            // GsmGroupBox
            // 
            this.GsmGroupBox.Controls.Add(this.label8);
            this.GsmGroupBox.Controls.Add(this.label7);
            this.GsmGroupBox.Controls.Add(this.label9);
            this.GsmGroupBox.Controls.Add(this.GsmRegLabel);
            this.GsmGroupBox.Controls.Add(this.GsmOperLabel);
            this.GsmGroupBox.Controls.Add(this.label36);
            this.GsmGroupBox.Controls.Add(this.ModemStateLabel);
            this.GsmGroupBox.Controls.Add(this.GsmSignalLabel);
            this.GsmGroupBox.Controls.Add(this.label6);
            this.GsmGroupBox.Controls.Add(this.ModemLastPowerupLabel);
            this.GsmGroupBox.Location = new System.Drawing.Point(6, 511);
            this.GsmGroupBox.Name = "GsmGroupBox";
            this.GsmGroupBox.Size = new System.Drawing.Size(257, 85);
            this.GsmGroupBox.TabIndex = 4;
            this.GsmGroupBox.TabStop = false;
            this.GsmGroupBox.Text = "GSM Modem";
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(3, 30);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(63, 13);
            this.label8.TabIndex = 0;
            this.label8.Text = "Registration";
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(3, 56);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(79, 13);
            this.label7.TabIndex = 0;
            this.label7.Text = "Signal Strength";
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Location = new System.Drawing.Point(3, 43);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(48, 13);
            this.label9.TabIndex = 0;
            this.label9.Text = "Operator";
            // 
            // GsmRegLabel
            // 
            this.GsmRegLabel.AutoSize = true;
            this.GsmRegLabel.Location = new System.Drawing.Point(116, 30);
            this.GsmRegLabel.Name = "GsmRegLabel";
            this.GsmRegLabel.Size = new System.Drawing.Size(30, 13);
            this.GsmRegLabel.TabIndex = 1;
            this.GsmRegLabel.Text = "state";
            // 
            // GsmOperLabel
            // 
            this.GsmOperLabel.AutoSize = true;
            this.GsmOperLabel.Location = new System.Drawing.Point(116, 43);
            this.GsmOperLabel.Name = "GsmOperLabel";
            this.GsmOperLabel.Size = new System.Drawing.Size(30, 13);
            this.GsmOperLabel.TabIndex = 1;
            this.GsmOperLabel.Text = "state";
            // 
            // label36
            // 
            this.label36.AutoSize = true;
            this.label36.Location = new System.Drawing.Point(3, 69);
            this.label36.Name = "label36";
            this.label36.Size = new System.Drawing.Size(72, 13);
            this.label36.TabIndex = 0;
            this.label36.Text = "Last Powerup";
            // 
            // ModemStateLabel
            // 
            this.ModemStateLabel.AutoSize = true;
            this.ModemStateLabel.Location = new System.Drawing.Point(116, 16);
            this.ModemStateLabel.Name = "ModemStateLabel";
            this.ModemStateLabel.Size = new System.Drawing.Size(30, 13);
            this.ModemStateLabel.TabIndex = 1;
            this.ModemStateLabel.Text = "state";
            // 
            // GsmSignalLabel
            // 
            this.GsmSignalLabel.AutoSize = true;
            this.GsmSignalLabel.Location = new System.Drawing.Point(116, 56);
            this.GsmSignalLabel.Name = "GsmSignalLabel";
            this.GsmSignalLabel.Size = new System.Drawing.Size(30, 13);
            this.GsmSignalLabel.TabIndex = 1;
            this.GsmSignalLabel.Text = "state";
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(3, 16);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(70, 13);
            this.label6.TabIndex = 0;
            this.label6.Text = "Modem State";
            // 
            // ModemLastPowerupLabel
            // 
            this.ModemLastPowerupLabel.AutoSize = true;
            this.ModemLastPowerupLabel.Location = new System.Drawing.Point(116, 69);
            this.ModemLastPowerupLabel.Name = "ModemLastPowerupLabel";
            this.ModemLastPowerupLabel.Size = new System.Drawing.Size(26, 13);
            this.ModemLastPowerupLabel.TabIndex = 1;
            this.ModemLastPowerupLabel.Text = "time";
            // 
            // ServerGroupBox
            // 
            this.ServerGroupBox.Controls.Add(this.label25);
            this.ServerGroupBox.Controls.Add(this.label26);
            this.ServerGroupBox.Controls.Add(this.MimosaSrvStateLabel);
            this.ServerGroupBox.Controls.Add(this.MimosaSrvCallingIpLabel);
            this.ServerGroupBox.Location = new System.Drawing.Point(6, 313);
            this.ServerGroupBox.Name = "ServerGroupBox";
            this.ServerGroupBox.Size = new System.Drawing.Size(257, 47);
            this.ServerGroupBox.TabIndex = 3;
            this.ServerGroupBox.TabStop = false;
            this.ServerGroupBox.Text = "Comms Listener";
            // 
            // label25
            // 
            this.label25.AutoSize = true;
            this.label25.Location = new System.Drawing.Point(3, 16);
            this.label25.Name = "label25";
            this.label25.Size = new System.Drawing.Size(32, 13);
            this.label25.TabIndex = 0;
            this.label25.Text = "State";
            // 
            // label26
            // 
            this.label26.AutoSize = true;
            this.label26.Location = new System.Drawing.Point(3, 29);
            this.label26.Name = "label26";
            this.label26.Size = new System.Drawing.Size(74, 13);
            this.label26.TabIndex = 0;
            this.label26.Text = "Last Calling IP";
            // 
            // MimosaSrvStateLabel
            // 
            this.MimosaSrvStateLabel.AutoSize = true;
            this.MimosaSrvStateLabel.Location = new System.Drawing.Point(116, 16);
            this.MimosaSrvStateLabel.Name = "MimosaSrvStateLabel";
            this.MimosaSrvStateLabel.Size = new System.Drawing.Size(30, 13);
            this.MimosaSrvStateLabel.TabIndex = 1;
            this.MimosaSrvStateLabel.Text = "state";
            // 
            // MimosaSrvCallingIpLabel
            // 
            this.MimosaSrvCallingIpLabel.AutoSize = true;
            this.MimosaSrvCallingIpLabel.Location = new System.Drawing.Point(116, 29);
            this.MimosaSrvCallingIpLabel.Name = "MimosaSrvCallingIpLabel";
            this.MimosaSrvCallingIpLabel.Size = new System.Drawing.Size(88, 13);
            this.MimosaSrvCallingIpLabel.TabIndex = 1;
            this.MimosaSrvCallingIpLabel.Text = "???.???.???.???";
            // 
            // FtpGroupBox
            // 
            this.FtpGroupBox.Controls.Add(this.label5);
            this.FtpGroupBox.Controls.Add(this.FtpStateLabel);
            this.FtpGroupBox.Controls.Add(this.label32);
            this.FtpGroupBox.Controls.Add(this.label29);
            this.FtpGroupBox.Controls.Add(this.label30);
            this.FtpGroupBox.Controls.Add(this.FtpUpgradeTimeLabel);
            this.FtpGroupBox.Controls.Add(this.label31);
            this.FtpGroupBox.Controls.Add(this.FtpDownloadTimeLabel);
            this.FtpGroupBox.Controls.Add(this.FtpRetriesLabel);
            this.FtpGroupBox.Controls.Add(this.FtpTimeoutLabel);
            this.FtpGroupBox.Location = new System.Drawing.Point(6, 366);
            this.FtpGroupBox.Name = "FtpGroupBox";
            this.FtpGroupBox.Size = new System.Drawing.Size(257, 86);
            this.FtpGroupBox.TabIndex = 7;
            this.FtpGroupBox.TabStop = false;
            this.FtpGroupBox.Text = "FTP Client";
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(3, 16);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(32, 13);
            this.label5.TabIndex = 0;
            this.label5.Text = "State";
            // 
            // FtpStateLabel
            // 
            this.FtpStateLabel.AutoSize = true;
            this.FtpStateLabel.Location = new System.Drawing.Point(116, 16);
            this.FtpStateLabel.Name = "FtpStateLabel";
            this.FtpStateLabel.Size = new System.Drawing.Size(30, 13);
            this.FtpStateLabel.TabIndex = 1;
            this.FtpStateLabel.Text = "state";
            // 
            // label32
            // 
            this.label32.AutoSize = true;
            this.label32.Location = new System.Drawing.Point(3, 68);
            this.label32.Name = "label32";
            this.label32.Size = new System.Drawing.Size(74, 13);
            this.label32.TabIndex = 0;
            this.label32.Text = "Upgrade Time";
            // 
            // label29
            // 
            this.label29.AutoSize = true;
            this.label29.Location = new System.Drawing.Point(3, 29);
            this.label29.Name = "label29";
            this.label29.Size = new System.Drawing.Size(81, 13);
            this.label29.TabIndex = 0;
            this.label29.Text = "Download Time";
            // 
            // label30
            // 
            this.label30.AutoSize = true;
            this.label30.Location = new System.Drawing.Point(3, 42);
            this.label30.Name = "label30";
            this.label30.Size = new System.Drawing.Size(30, 13);
            this.label30.TabIndex = 0;
            this.label30.Text = "Tries";
            // 
            // FtpUpgradeTimeLabel
            // 
            this.FtpUpgradeTimeLabel.AutoSize = true;
            this.FtpUpgradeTimeLabel.Location = new System.Drawing.Point(116, 68);
            this.FtpUpgradeTimeLabel.Name = "FtpUpgradeTimeLabel";
            this.FtpUpgradeTimeLabel.Size = new System.Drawing.Size(26, 13);
            this.FtpUpgradeTimeLabel.TabIndex = 1;
            this.FtpUpgradeTimeLabel.Text = "time";
            // 
            // label31
            // 
            this.label31.AutoSize = true;
            this.label31.Location = new System.Drawing.Point(3, 55);
            this.label31.Name = "label31";
            this.label31.Size = new System.Drawing.Size(45, 13);
            this.label31.TabIndex = 0;
            this.label31.Text = "Timeout";
            // 
            // FtpDownloadTimeLabel
            // 
            this.FtpDownloadTimeLabel.AutoSize = true;
            this.FtpDownloadTimeLabel.Location = new System.Drawing.Point(116, 29);
            this.FtpDownloadTimeLabel.Name = "FtpDownloadTimeLabel";
            this.FtpDownloadTimeLabel.Size = new System.Drawing.Size(26, 13);
            this.FtpDownloadTimeLabel.TabIndex = 1;
            this.FtpDownloadTimeLabel.Text = "time";
            // 
            // FtpRetriesLabel
            // 
            this.FtpRetriesLabel.AutoSize = true;
            this.FtpRetriesLabel.Location = new System.Drawing.Point(116, 42);
            this.FtpRetriesLabel.Name = "FtpRetriesLabel";
            this.FtpRetriesLabel.Size = new System.Drawing.Size(34, 13);
            this.FtpRetriesLabel.TabIndex = 1;
            this.FtpRetriesLabel.Text = "count";
            // 
            // FtpTimeoutLabel
            // 
            this.FtpTimeoutLabel.AutoSize = true;
            this.FtpTimeoutLabel.Location = new System.Drawing.Point(116, 55);
            this.FtpTimeoutLabel.Name = "FtpTimeoutLabel";
            this.FtpTimeoutLabel.Size = new System.Drawing.Size(26, 13);
            this.FtpTimeoutLabel.TabIndex = 1;
            this.FtpTimeoutLabel.Text = "time";
            // 
            // NtpGroupBox
            // 
            this.NtpGroupBox.Controls.Add(this.label40);
            this.NtpGroupBox.Controls.Add(this.NtpStateLabel);
            this.NtpGroupBox.Controls.Add(this.NtpLastTimeLabel);
            this.NtpGroupBox.Controls.Add(this.label38);
            this.NtpGroupBox.Location = new System.Drawing.Point(6, 458);
            this.NtpGroupBox.Name = "NtpGroupBox";
            this.NtpGroupBox.Size = new System.Drawing.Size(257, 47);
            this.NtpGroupBox.TabIndex = 8;
            this.NtpGroupBox.TabStop = false;
            this.NtpGroupBox.Text = "NTP Client";
            // 
            // label40
            // 
            this.label40.AutoSize = true;
            this.label40.Location = new System.Drawing.Point(3, 16);
            this.label40.Name = "label40";
            this.label40.Size = new System.Drawing.Size(32, 13);
            this.label40.TabIndex = 0;
            this.label40.Text = "State";
            // 
            // NtpStateLabel
            // 
            this.NtpStateLabel.AutoSize = true;
            this.NtpStateLabel.Location = new System.Drawing.Point(116, 16);
            this.NtpStateLabel.Name = "NtpStateLabel";
            this.NtpStateLabel.Size = new System.Drawing.Size(30, 13);
            this.NtpStateLabel.TabIndex = 1;
            this.NtpStateLabel.Text = "state";
            // 
            // NtpLastTimeLabel
            // 
            this.NtpLastTimeLabel.AutoSize = true;
            this.NtpLastTimeLabel.Location = new System.Drawing.Point(116, 29);
            this.NtpLastTimeLabel.Name = "NtpLastTimeLabel";
            this.NtpLastTimeLabel.Size = new System.Drawing.Size(26, 13);
            this.NtpLastTimeLabel.TabIndex = 1;
            this.NtpLastTimeLabel.Text = "time";
            // 
            // label38
            // 
            this.label38.AutoSize = true;
            this.label38.Location = new System.Drawing.Point(3, 29);
            this.label38.Name = "label38";
            this.label38.Size = new System.Drawing.Size(80, 13);
            this.label38.TabIndex = 0;
            this.label38.Text = "Last Sync Time";
            // 
            // VersionGroupBox
            // 
            this.VersionGroupBox.Controls.Add(this.label2);
            this.VersionGroupBox.Controls.Add(this.label3);
            this.VersionGroupBox.Controls.Add(this.MasterVersionLabel);
            this.VersionGroupBox.Controls.Add(this.SlaveVersionLabel);
            this.VersionGroupBox.Location = new System.Drawing.Point(6, 157);
            this.VersionGroupBox.Name = "VersionGroupBox";
            this.VersionGroupBox.Size = new System.Drawing.Size(257, 45);
            this.VersionGroupBox.TabIndex = 5;
            this.VersionGroupBox.TabStop = false;
            this.VersionGroupBox.Text = "Versions";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(3, 16);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(77, 13);
            this.label2.TabIndex = 0;
            this.label2.Text = "Master Version";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(3, 29);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(72, 13);
            this.label3.TabIndex = 0;
            this.label3.Text = "Slave Version";
            // 
            // MasterVersionLabel
            // 
            this.MasterVersionLabel.AutoSize = true;
            this.MasterVersionLabel.Location = new System.Drawing.Point(116, 16);
            this.MasterVersionLabel.Name = "MasterVersionLabel";
            this.MasterVersionLabel.Size = new System.Drawing.Size(41, 13);
            this.MasterVersionLabel.TabIndex = 1;
            this.MasterVersionLabel.Text = "version";
            // 
            // SlaveVersionLabel
            // 
            this.SlaveVersionLabel.AutoSize = true;
            this.SlaveVersionLabel.Location = new System.Drawing.Point(116, 29);
            this.SlaveVersionLabel.Name = "SlaveVersionLabel";
            this.SlaveVersionLabel.Size = new System.Drawing.Size(41, 13);
            this.SlaveVersionLabel.TabIndex = 1;
            this.SlaveVersionLabel.Text = "version";
            // 
            // ClientGroupBox
            // 
            this.ClientGroupBox.Controls.Add(this.label28);
            this.ClientGroupBox.Controls.Add(this.MimosaStateLabel);
            this.ClientGroupBox.Controls.Add(this.label22);
            this.ClientGroupBox.Controls.Add(this.label27);
            this.ClientGroupBox.Controls.Add(this.label23);
            this.ClientGroupBox.Controls.Add(this.label24);
            this.ClientGroupBox.Controls.Add(this.label35);
            this.ClientGroupBox.Controls.Add(this.MimosaSendStateLabel);
            this.ClientGroupBox.Controls.Add(this.MimosaEventCountLabel);
            this.ClientGroupBox.Controls.Add(this.MimosaRetriesLabel);
            this.ClientGroupBox.Controls.Add(this.MimosaTimeoutLabel);
            this.ClientGroupBox.Controls.Add(this.MimosaClientLastConnectLabel);
            this.ClientGroupBox.Location = new System.Drawing.Point(6, 208);
            this.ClientGroupBox.Name = "ClientGroupBox";
            this.ClientGroupBox.Size = new System.Drawing.Size(257, 99);
            this.ClientGroupBox.TabIndex = 2;
            this.ClientGroupBox.TabStop = false;
            this.ClientGroupBox.Text = "Comms Push Client";
            // 
            // label28
            // 
            this.label28.AutoSize = true;
            this.label28.Location = new System.Drawing.Point(3, 16);
            this.label28.Name = "label28";
            this.label28.Size = new System.Drawing.Size(32, 13);
            this.label28.TabIndex = 0;
            this.label28.Text = "State";
            // 
            // MimosaStateLabel
            // 
            this.MimosaStateLabel.AutoSize = true;
            this.MimosaStateLabel.Location = new System.Drawing.Point(116, 16);
            this.MimosaStateLabel.Name = "MimosaStateLabel";
            this.MimosaStateLabel.Size = new System.Drawing.Size(30, 13);
            this.MimosaStateLabel.TabIndex = 1;
            this.MimosaStateLabel.Text = "state";
            // 
            // label22
            // 
            this.label22.AutoSize = true;
            this.label22.Location = new System.Drawing.Point(3, 29);
            this.label22.Name = "label22";
            this.label22.Size = new System.Drawing.Size(74, 13);
            this.label22.TabIndex = 0;
            this.label22.Text = "Sending State";
            // 
            // label27
            // 
            this.label27.AutoSize = true;
            this.label27.Location = new System.Drawing.Point(4, 81);
            this.label27.Name = "label27";
            this.label27.Size = new System.Drawing.Size(80, 13);
            this.label27.TabIndex = 0;
            this.label27.Text = "Events to Send";
            // 
            // label23
            // 
            this.label23.AutoSize = true;
            this.label23.Location = new System.Drawing.Point(3, 42);
            this.label23.Name = "label23";
            this.label23.Size = new System.Drawing.Size(30, 13);
            this.label23.TabIndex = 0;
            this.label23.Text = "Tries";
            // 
            // label24
            // 
            this.label24.AutoSize = true;
            this.label24.Location = new System.Drawing.Point(3, 55);
            this.label24.Name = "label24";
            this.label24.Size = new System.Drawing.Size(45, 13);
            this.label24.TabIndex = 0;
            this.label24.Text = "Timeout";
            // 
            // label35
            // 
            this.label35.AutoSize = true;
            this.label35.Location = new System.Drawing.Point(4, 68);
            this.label35.Name = "label35";
            this.label35.Size = new System.Drawing.Size(82, 13);
            this.label35.TabIndex = 0;
            this.label35.Text = "Last Connected";
            // 
            // MimosaSendStateLabel
            // 
            this.MimosaSendStateLabel.AutoSize = true;
            this.MimosaSendStateLabel.Location = new System.Drawing.Point(116, 29);
            this.MimosaSendStateLabel.Name = "MimosaSendStateLabel";
            this.MimosaSendStateLabel.Size = new System.Drawing.Size(30, 13);
            this.MimosaSendStateLabel.TabIndex = 1;
            this.MimosaSendStateLabel.Text = "state";
            // 
            // MimosaEventCountLabel
            // 
            this.MimosaEventCountLabel.AutoSize = true;
            this.MimosaEventCountLabel.Location = new System.Drawing.Point(116, 81);
            this.MimosaEventCountLabel.Name = "MimosaEventCountLabel";
            this.MimosaEventCountLabel.Size = new System.Drawing.Size(34, 13);
            this.MimosaEventCountLabel.TabIndex = 1;
            this.MimosaEventCountLabel.Text = "count";
            // 
            // MimosaRetriesLabel
            // 
            this.MimosaRetriesLabel.AutoSize = true;
            this.MimosaRetriesLabel.Location = new System.Drawing.Point(116, 42);
            this.MimosaRetriesLabel.Name = "MimosaRetriesLabel";
            this.MimosaRetriesLabel.Size = new System.Drawing.Size(34, 13);
            this.MimosaRetriesLabel.TabIndex = 1;
            this.MimosaRetriesLabel.Text = "count";
            // 
            // MimosaTimeoutLabel
            // 
            this.MimosaTimeoutLabel.AutoSize = true;
            this.MimosaTimeoutLabel.Location = new System.Drawing.Point(116, 55);
            this.MimosaTimeoutLabel.Name = "MimosaTimeoutLabel";
            this.MimosaTimeoutLabel.Size = new System.Drawing.Size(26, 13);
            this.MimosaTimeoutLabel.TabIndex = 1;
            this.MimosaTimeoutLabel.Text = "time";
            // 
            // MimosaClientLastConnectLabel
            // 
            this.MimosaClientLastConnectLabel.AutoSize = true;
            this.MimosaClientLastConnectLabel.Location = new System.Drawing.Point(116, 68);
            this.MimosaClientLastConnectLabel.Name = "MimosaClientLastConnectLabel";
            this.MimosaClientLastConnectLabel.Size = new System.Drawing.Size(26, 13);
            this.MimosaClientLastConnectLabel.TabIndex = 1;
            this.MimosaClientLastConnectLabel.Text = "time";
            // 
            // RealTimeTabControl
            // 
            this.RealTimeTabControl.Controls.Add(this.LoggerTabPage);
            this.RealTimeTabControl.Controls.Add(this.EbiTrackTabPage);
            this.RealTimeTabControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.RealTimeTabControl.Location = new System.Drawing.Point(0, 0);
            this.RealTimeTabControl.Name = "RealTimeTabControl";
            this.RealTimeTabControl.SelectedIndex = 0;
            this.RealTimeTabControl.Size = new System.Drawing.Size(699, 606);
            this.RealTimeTabControl.TabIndex = 2;
            // 
            // LoggerTabPage
            // 
            this.LoggerTabPage.Controls.Add(this.LiveLoggerDataSplitter);
            this.LoggerTabPage.Location = new System.Drawing.Point(4, 22);
            this.LoggerTabPage.Name = "LoggerTabPage";
            this.LoggerTabPage.Padding = new System.Windows.Forms.Padding(3);
            this.LoggerTabPage.Size = new System.Drawing.Size(691, 580);
            this.LoggerTabPage.TabIndex = 0;
            this.LoggerTabPage.Text = "Logger";
            this.LoggerTabPage.UseVisualStyleBackColor = true;
            // 
            // LiveLoggerDataSplitter
            // 
            this.LiveLoggerDataSplitter.Dock = System.Windows.Forms.DockStyle.Fill;
            this.LiveLoggerDataSplitter.Location = new System.Drawing.Point(3, 3);
            this.LiveLoggerDataSplitter.Name = "LiveLoggerDataSplitter";
            // 
            // LiveLoggerDataSplitter.Panel1
            // 
            this.LiveLoggerDataSplitter.Panel1.Controls.Add(this.RealTimeCheckBoxesSplitter);
            // 
            // LiveLoggerDataSplitter.Panel2
            // 
            this.LiveLoggerDataSplitter.Panel2.Controls.Add(this.ScrollingAnalogueGraphs);
            this.LiveLoggerDataSplitter.Size = new System.Drawing.Size(685, 574);
            this.LiveLoggerDataSplitter.SplitterDistance = 91;
            this.LiveLoggerDataSplitter.TabIndex = 10;
            // 
            // RealTimeCheckBoxesSplitter
            // 
            this.RealTimeCheckBoxesSplitter.Dock = System.Windows.Forms.DockStyle.Fill;
            this.RealTimeCheckBoxesSplitter.Location = new System.Drawing.Point(0, 0);
            this.RealTimeCheckBoxesSplitter.Name = "RealTimeCheckBoxesSplitter";
            this.RealTimeCheckBoxesSplitter.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // RealTimeCheckBoxesSplitter.Panel1
            // 
            this.RealTimeCheckBoxesSplitter.Panel1.Controls.Add(this.tableLayoutPanel4);
            // 
            // RealTimeCheckBoxesSplitter.Panel2
            // 
            this.RealTimeCheckBoxesSplitter.Panel2.Controls.Add(this.tableLayoutPanel3);
            this.RealTimeCheckBoxesSplitter.Size = new System.Drawing.Size(91, 574);
            this.RealTimeCheckBoxesSplitter.SplitterDistance = 287;
            this.RealTimeCheckBoxesSplitter.TabIndex = 4;
            // 
            // tableLayoutPanel4
            // 
            this.tableLayoutPanel4.ColumnCount = 1;
            this.tableLayoutPanel4.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel4.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel4.Controls.Add(this.groupBox7, 0, 0);
            this.tableLayoutPanel4.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel4.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel4.Name = "tableLayoutPanel4";
            this.tableLayoutPanel4.RowCount = 1;
            this.tableLayoutPanel4.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel4.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel4.Size = new System.Drawing.Size(91, 287);
            this.tableLayoutPanel4.TabIndex = 2;
            // 
            // groupBox7
            // 
            this.groupBox7.AutoSize = true;
            this.groupBox7.Controls.Add(this.RealTimeDigitalListBox);
            this.groupBox7.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupBox7.Location = new System.Drawing.Point(3, 3);
            this.groupBox7.Name = "groupBox7";
            this.groupBox7.Size = new System.Drawing.Size(85, 281);
            this.groupBox7.TabIndex = 2;
            this.groupBox7.TabStop = false;
            this.groupBox7.Text = "Digital Inputs";
            // 
            // RealTimeDigitalListBox
            // 
            this.RealTimeDigitalListBox.BackColor = System.Drawing.SystemColors.Control;
            this.RealTimeDigitalListBox.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.RealTimeDigitalListBox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.RealTimeDigitalListBox.FormattingEnabled = true;
            this.RealTimeDigitalListBox.Location = new System.Drawing.Point(3, 16);
            this.RealTimeDigitalListBox.Name = "RealTimeDigitalListBox";
            this.RealTimeDigitalListBox.SelectionMode = System.Windows.Forms.SelectionMode.None;
            this.RealTimeDigitalListBox.Size = new System.Drawing.Size(79, 262);
            this.RealTimeDigitalListBox.TabIndex = 1;
            this.RealTimeDigitalListBox.TabStop = false;
            this.RealTimeDigitalListBox.ThreeDCheckBoxes = true;
            // 
            // tableLayoutPanel3
            // 
            this.tableLayoutPanel3.ColumnCount = 1;
            this.tableLayoutPanel3.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel3.Controls.Add(this.groupBox8, 0, 0);
            this.tableLayoutPanel3.Controls.Add(this.label39, 0, 2);
            this.tableLayoutPanel3.Controls.Add(this.RealTimeSpeedTrackBar, 0, 1);
            this.tableLayoutPanel3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel3.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel3.Name = "tableLayoutPanel3";
            this.tableLayoutPanel3.RowCount = 3;
            this.tableLayoutPanel3.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel3.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanel3.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanel3.Size = new System.Drawing.Size(91, 283);
            this.tableLayoutPanel3.TabIndex = 3;
            // 
            // groupBox8
            // 
            this.groupBox8.AutoSize = true;
            this.groupBox8.Controls.Add(this.RealTimeCapturesListBox);
            this.groupBox8.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupBox8.Location = new System.Drawing.Point(3, 3);
            this.groupBox8.Name = "groupBox8";
            this.groupBox8.Size = new System.Drawing.Size(85, 237);
            this.groupBox8.TabIndex = 3;
            this.groupBox8.TabStop = false;
            this.groupBox8.Text = "Captures";
            // 
            // RealTimeCapturesListBox
            // 
            this.RealTimeCapturesListBox.BackColor = System.Drawing.SystemColors.Control;
            this.RealTimeCapturesListBox.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.RealTimeCapturesListBox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.RealTimeCapturesListBox.FormattingEnabled = true;
            this.RealTimeCapturesListBox.Location = new System.Drawing.Point(3, 16);
            this.RealTimeCapturesListBox.Name = "RealTimeCapturesListBox";
            this.RealTimeCapturesListBox.SelectionMode = System.Windows.Forms.SelectionMode.None;
            this.RealTimeCapturesListBox.Size = new System.Drawing.Size(79, 218);
            this.RealTimeCapturesListBox.TabIndex = 2;
            this.RealTimeCapturesListBox.TabStop = false;
            this.RealTimeCapturesListBox.ThreeDCheckBoxes = true;
            // 
            // label39
            // 
            this.label39.AutoSize = true;
            this.label39.Dock = System.Windows.Forms.DockStyle.Fill;
            this.label39.Location = new System.Drawing.Point(3, 263);
            this.label39.Name = "label39";
            this.label39.Size = new System.Drawing.Size(85, 20);
            this.label39.TabIndex = 4;
            this.label39.Text = "Update Rate";
            // 
            // RealTimeSpeedTrackBar
            // 
            this.RealTimeSpeedTrackBar.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.RealTimeSpeedTrackBar.Location = new System.Drawing.Point(3, 246);
            this.RealTimeSpeedTrackBar.Maximum = 500;
            this.RealTimeSpeedTrackBar.Minimum = 50;
            this.RealTimeSpeedTrackBar.Name = "RealTimeSpeedTrackBar";
            this.RealTimeSpeedTrackBar.Size = new System.Drawing.Size(85, 14);
            this.RealTimeSpeedTrackBar.TabIndex = 113;
            this.RealTimeSpeedTrackBar.TickFrequency = 113;
            this.GeneralTreeViewToolTip.SetToolTip(this.RealTimeSpeedTrackBar, "Move the slider to the right to reduce the display update rate on a slow PC.");
            this.RealTimeSpeedTrackBar.Value = 500;
            this.RealTimeSpeedTrackBar.ValueChanged += new System.EventHandler(this.RealTimeSpeedTrackBar_ValueChanged);
            // 
            // ScrollingAnalogueGraphs
            // 
            this.ScrollingAnalogueGraphs.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ScrollingAnalogueGraphs.Location = new System.Drawing.Point(0, 0);
            this.ScrollingAnalogueGraphs.Name = "ScrollingAnalogueGraphs";
            this.ScrollingAnalogueGraphs.Size = new System.Drawing.Size(590, 574);
            this.ScrollingAnalogueGraphs.TabIndex = 2;
            // 
            // EbiTrackTabPage
            // 
            this.EbiTrackTabPage.Controls.Add(this.EbiTrackTableLayoutPanel);
            this.EbiTrackTabPage.Location = new System.Drawing.Point(4, 22);
            this.EbiTrackTabPage.Name = "EbiTrackTabPage";
            this.EbiTrackTabPage.Padding = new System.Windows.Forms.Padding(3);
            this.EbiTrackTabPage.Size = new System.Drawing.Size(691, 580);
            this.EbiTrackTabPage.TabIndex = 1;
            this.EbiTrackTabPage.Text = "EBI Track";
            this.EbiTrackTabPage.UseVisualStyleBackColor = true;
            // 
            // EbiTrackTableLayoutPanel
            // 
            this.EbiTrackTableLayoutPanel.ColumnCount = 2;
            this.EbiTrackTableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.EbiTrackTableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.EbiTrackTableLayoutPanel.Controls.Add(this.EbiTrackGroupBox1, 0, 0);
            this.EbiTrackTableLayoutPanel.Controls.Add(this.EbiTrackGroupBox2, 1, 0);
            this.EbiTrackTableLayoutPanel.Controls.Add(this.EbiTrackGroupBox3, 0, 1);
            this.EbiTrackTableLayoutPanel.Controls.Add(this.EbiTrackGroupBox4, 1, 1);
            this.EbiTrackTableLayoutPanel.Controls.Add(this.EbiTrackGroupBox5, 0, 2);
            this.EbiTrackTableLayoutPanel.Controls.Add(this.EbiTrackGroupBox6, 1, 2);
            this.EbiTrackTableLayoutPanel.Controls.Add(this.EbiTrackGroupBox7, 0, 3);
            this.EbiTrackTableLayoutPanel.Controls.Add(this.EbiTrackGroupBox8, 1, 3);
            this.EbiTrackTableLayoutPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.EbiTrackTableLayoutPanel.Location = new System.Drawing.Point(3, 3);
            this.EbiTrackTableLayoutPanel.Name = "EbiTrackTableLayoutPanel";
            this.EbiTrackTableLayoutPanel.RowCount = 4;
            this.EbiTrackTableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 25F));
            this.EbiTrackTableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 25F));
            this.EbiTrackTableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 25F));
            this.EbiTrackTableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 25F));
            this.EbiTrackTableLayoutPanel.Size = new System.Drawing.Size(685, 574);
            this.EbiTrackTableLayoutPanel.TabIndex = 0;
            // 
            // EbiTrackGroupBox1
            // 
            this.EbiTrackGroupBox1.Controls.Add(this.realTimeEbiTrackControl1);
            this.EbiTrackGroupBox1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.EbiTrackGroupBox1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.EbiTrackGroupBox1.Location = new System.Drawing.Point(3, 3);
            this.EbiTrackGroupBox1.Name = "EbiTrackGroupBox1";
            this.EbiTrackGroupBox1.Size = new System.Drawing.Size(336, 137);
            this.EbiTrackGroupBox1.TabIndex = 0;
            this.EbiTrackGroupBox1.TabStop = false;
            this.EbiTrackGroupBox1.Text = "EBI Track 1";
            this.EbiTrackGroupBox1.Visible = false;
            // 
            // realTimeEbiTrackControl1
            // 
            this.realTimeEbiTrackControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.realTimeEbiTrackControl1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.realTimeEbiTrackControl1.Location = new System.Drawing.Point(3, 16);
            this.realTimeEbiTrackControl1.Name = "realTimeEbiTrackControl1";
            this.realTimeEbiTrackControl1.Size = new System.Drawing.Size(330, 118);
            this.realTimeEbiTrackControl1.TabIndex = 0;
            // 
            // EbiTrackGroupBox2
            // 
            this.EbiTrackGroupBox2.Controls.Add(this.realTimeEbiTrackControl2);
            this.EbiTrackGroupBox2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.EbiTrackGroupBox2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.EbiTrackGroupBox2.Location = new System.Drawing.Point(345, 3);
            this.EbiTrackGroupBox2.Name = "EbiTrackGroupBox2";
            this.EbiTrackGroupBox2.Size = new System.Drawing.Size(337, 137);
            this.EbiTrackGroupBox2.TabIndex = 1;
            this.EbiTrackGroupBox2.TabStop = false;
            this.EbiTrackGroupBox2.Text = "EBI Track 2";
            this.EbiTrackGroupBox2.Visible = false;
            // 
            // realTimeEbiTrackControl2
            // 
            this.realTimeEbiTrackControl2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.realTimeEbiTrackControl2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.realTimeEbiTrackControl2.Location = new System.Drawing.Point(3, 16);
            this.realTimeEbiTrackControl2.Name = "realTimeEbiTrackControl2";
            this.realTimeEbiTrackControl2.Size = new System.Drawing.Size(331, 118);
            this.realTimeEbiTrackControl2.TabIndex = 0;
            // 
            // EbiTrackGroupBox3
            // 
            this.EbiTrackGroupBox3.Controls.Add(this.realTimeEbiTrackControl3);
            this.EbiTrackGroupBox3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.EbiTrackGroupBox3.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.EbiTrackGroupBox3.Location = new System.Drawing.Point(3, 146);
            this.EbiTrackGroupBox3.Name = "EbiTrackGroupBox3";
            this.EbiTrackGroupBox3.Size = new System.Drawing.Size(336, 137);
            this.EbiTrackGroupBox3.TabIndex = 2;
            this.EbiTrackGroupBox3.TabStop = false;
            this.EbiTrackGroupBox3.Text = "EBI Track 3";
            this.EbiTrackGroupBox3.Visible = false;
            // 
            // realTimeEbiTrackControl3
            // 
            this.realTimeEbiTrackControl3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.realTimeEbiTrackControl3.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.realTimeEbiTrackControl3.Location = new System.Drawing.Point(3, 16);
            this.realTimeEbiTrackControl3.Name = "realTimeEbiTrackControl3";
            this.realTimeEbiTrackControl3.Size = new System.Drawing.Size(330, 118);
            this.realTimeEbiTrackControl3.TabIndex = 0;
            // 
            // EbiTrackGroupBox4
            // 
            this.EbiTrackGroupBox4.Controls.Add(this.realTimeEbiTrackControl4);
            this.EbiTrackGroupBox4.Dock = System.Windows.Forms.DockStyle.Fill;
            this.EbiTrackGroupBox4.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.EbiTrackGroupBox4.Location = new System.Drawing.Point(345, 146);
            this.EbiTrackGroupBox4.Name = "EbiTrackGroupBox4";
            this.EbiTrackGroupBox4.Size = new System.Drawing.Size(337, 137);
            this.EbiTrackGroupBox4.TabIndex = 3;
            this.EbiTrackGroupBox4.TabStop = false;
            this.EbiTrackGroupBox4.Text = "EBI Track 4";
            this.EbiTrackGroupBox4.Visible = false;
            // 
            // realTimeEbiTrackControl4
            // 
            this.realTimeEbiTrackControl4.Dock = System.Windows.Forms.DockStyle.Fill;
            this.realTimeEbiTrackControl4.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.realTimeEbiTrackControl4.Location = new System.Drawing.Point(3, 16);
            this.realTimeEbiTrackControl4.Name = "realTimeEbiTrackControl4";
            this.realTimeEbiTrackControl4.Size = new System.Drawing.Size(331, 118);
            this.realTimeEbiTrackControl4.TabIndex = 0;
            // 
            // EbiTrackGroupBox5
            // 
            this.EbiTrackGroupBox5.Controls.Add(this.realTimeEbiTrackControl5);
            this.EbiTrackGroupBox5.Dock = System.Windows.Forms.DockStyle.Fill;
            this.EbiTrackGroupBox5.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.EbiTrackGroupBox5.Location = new System.Drawing.Point(3, 289);
            this.EbiTrackGroupBox5.Name = "EbiTrackGroupBox5";
            this.EbiTrackGroupBox5.Size = new System.Drawing.Size(336, 137);
            this.EbiTrackGroupBox5.TabIndex = 4;
            this.EbiTrackGroupBox5.TabStop = false;
            this.EbiTrackGroupBox5.Text = "EBI Track 5";
            this.EbiTrackGroupBox5.Visible = false;
            // 
            // realTimeEbiTrackControl5
            // 
            this.realTimeEbiTrackControl5.Dock = System.Windows.Forms.DockStyle.Fill;
            this.realTimeEbiTrackControl5.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.realTimeEbiTrackControl5.Location = new System.Drawing.Point(3, 16);
            this.realTimeEbiTrackControl5.Name = "realTimeEbiTrackControl5";
            this.realTimeEbiTrackControl5.Size = new System.Drawing.Size(330, 118);
            this.realTimeEbiTrackControl5.TabIndex = 0;
            // 
            // EbiTrackGroupBox6
            // 
            this.EbiTrackGroupBox6.Controls.Add(this.realTimeEbiTrackControl6);
            this.EbiTrackGroupBox6.Dock = System.Windows.Forms.DockStyle.Fill;
            this.EbiTrackGroupBox6.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.EbiTrackGroupBox6.Location = new System.Drawing.Point(345, 289);
            this.EbiTrackGroupBox6.Name = "EbiTrackGroupBox6";
            this.EbiTrackGroupBox6.Size = new System.Drawing.Size(337, 137);
            this.EbiTrackGroupBox6.TabIndex = 5;
            this.EbiTrackGroupBox6.TabStop = false;
            this.EbiTrackGroupBox6.Text = "EBI Track 6";
            this.EbiTrackGroupBox6.Visible = false;
            // 
            // realTimeEbiTrackControl6
            // 
            this.realTimeEbiTrackControl6.Dock = System.Windows.Forms.DockStyle.Fill;
            this.realTimeEbiTrackControl6.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.realTimeEbiTrackControl6.Location = new System.Drawing.Point(3, 16);
            this.realTimeEbiTrackControl6.Name = "realTimeEbiTrackControl6";
            this.realTimeEbiTrackControl6.Size = new System.Drawing.Size(331, 118);
            this.realTimeEbiTrackControl6.TabIndex = 0;
            // 
            // EbiTrackGroupBox7
            // 
            this.EbiTrackGroupBox7.Controls.Add(this.realTimeEbiTrackControl7);
            this.EbiTrackGroupBox7.Dock = System.Windows.Forms.DockStyle.Fill;
            this.EbiTrackGroupBox7.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.EbiTrackGroupBox7.Location = new System.Drawing.Point(3, 432);
            this.EbiTrackGroupBox7.Name = "EbiTrackGroupBox7";
            this.EbiTrackGroupBox7.Size = new System.Drawing.Size(336, 139);
            this.EbiTrackGroupBox7.TabIndex = 6;
            this.EbiTrackGroupBox7.TabStop = false;
            this.EbiTrackGroupBox7.Text = "EBI Track 7";
            this.EbiTrackGroupBox7.Visible = false;
            // 
            // realTimeEbiTrackControl7
            // 
            this.realTimeEbiTrackControl7.Dock = System.Windows.Forms.DockStyle.Fill;
            this.realTimeEbiTrackControl7.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.realTimeEbiTrackControl7.Location = new System.Drawing.Point(3, 16);
            this.realTimeEbiTrackControl7.Name = "realTimeEbiTrackControl7";
            this.realTimeEbiTrackControl7.Size = new System.Drawing.Size(330, 120);
            this.realTimeEbiTrackControl7.TabIndex = 0;
            // 
            // EbiTrackGroupBox8
            // 
            this.EbiTrackGroupBox8.Controls.Add(this.realTimeEbiTrackControl8);
            this.EbiTrackGroupBox8.Dock = System.Windows.Forms.DockStyle.Fill;
            this.EbiTrackGroupBox8.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.EbiTrackGroupBox8.Location = new System.Drawing.Point(345, 432);
            this.EbiTrackGroupBox8.Name = "EbiTrackGroupBox8";
            this.EbiTrackGroupBox8.Size = new System.Drawing.Size(337, 139);
            this.EbiTrackGroupBox8.TabIndex = 7;
            this.EbiTrackGroupBox8.TabStop = false;
            this.EbiTrackGroupBox8.Text = "EBI Track 8";
            this.EbiTrackGroupBox8.Visible = false;
            // 
            // realTimeEbiTrackControl8
            // 
            this.realTimeEbiTrackControl8.Dock = System.Windows.Forms.DockStyle.Fill;
            this.realTimeEbiTrackControl8.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.realTimeEbiTrackControl8.Location = new System.Drawing.Point(3, 16);
            this.realTimeEbiTrackControl8.Name = "realTimeEbiTrackControl8";
            this.realTimeEbiTrackControl8.Size = new System.Drawing.Size(331, 120);
            this.realTimeEbiTrackControl8.TabIndex = 0;
            // 
            // HistoricTabPage
            // 
            this.HistoricTabPage.Controls.Add(this.HistoricTabControl);
            this.HistoricTabPage.Controls.Add(this.panel2);
            this.HistoricTabPage.Location = new System.Drawing.Point(4, 22);
            this.HistoricTabPage.Name = "HistoricTabPage";
            this.HistoricTabPage.Padding = new System.Windows.Forms.Padding(3);
            this.HistoricTabPage.Size = new System.Drawing.Size(1000, 612);
            this.HistoricTabPage.TabIndex = 1;
            this.HistoricTabPage.Text = "Historic";
            this.HistoricTabPage.UseVisualStyleBackColor = true;
            // 
            // HistoricTabControl
            // 
            this.HistoricTabControl.Controls.Add(this.HistoricAnalogTabPage);
            this.HistoricTabControl.Controls.Add(this.HistoricCapturesTabPage);
            this.HistoricTabControl.Controls.Add(this.HistoricDigitalTabPage);
            this.HistoricTabControl.Controls.Add(this.HistoricEbiTrackTabPage);
            this.HistoricTabControl.Controls.Add(this.HistoricSyslogTabPage);
            this.HistoricTabControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.HistoricTabControl.Location = new System.Drawing.Point(3, 54);
            this.HistoricTabControl.Name = "HistoricTabControl";
            this.HistoricTabControl.SelectedIndex = 0;
            this.HistoricTabControl.Size = new System.Drawing.Size(994, 555);
            this.HistoricTabControl.TabIndex = 2;
            // 
            // HistoricAnalogTabPage
            // 
            this.HistoricAnalogTabPage.Controls.Add(this.HistoricAnalogSplitContainer);
            this.HistoricAnalogTabPage.Controls.Add(this.HistoricAnalogueOptionsPanel);
            this.HistoricAnalogTabPage.Location = new System.Drawing.Point(4, 22);
            this.HistoricAnalogTabPage.Name = "HistoricAnalogTabPage";
            this.HistoricAnalogTabPage.Padding = new System.Windows.Forms.Padding(3);
            this.HistoricAnalogTabPage.Size = new System.Drawing.Size(986, 529);
            this.HistoricAnalogTabPage.TabIndex = 0;
            this.HistoricAnalogTabPage.Text = "Aquire On Change";
            this.HistoricAnalogTabPage.UseVisualStyleBackColor = true;
            // 
            // HistoricAnalogSplitContainer
            // 
            this.HistoricAnalogSplitContainer.Dock = System.Windows.Forms.DockStyle.Fill;
            this.HistoricAnalogSplitContainer.Location = new System.Drawing.Point(3, 31);
            this.HistoricAnalogSplitContainer.Name = "HistoricAnalogSplitContainer";
            this.HistoricAnalogSplitContainer.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // HistoricAnalogSplitContainer.Panel1
            // 
            this.HistoricAnalogSplitContainer.Panel1.Controls.Add(this.AnalogHistoricChart);
            // 
            // HistoricAnalogSplitContainer.Panel2
            // 
            this.HistoricAnalogSplitContainer.Panel2.Controls.Add(this.AnalogueDataGridView);
            this.HistoricAnalogSplitContainer.Size = new System.Drawing.Size(980, 495);
            this.HistoricAnalogSplitContainer.SplitterDistance = 236;
            this.HistoricAnalogSplitContainer.TabIndex = 0;
            // 
            // AnalogHistoricChart
            // 
            chartArea1.AxisX.LabelStyle.Format = "HH:mm:ss.fff";
            chartArea1.AxisX.Title = "Time (hh:mm:ss)";
            chartArea1.CursorX.Interval = 0D;
            chartArea1.CursorX.IntervalType = System.Windows.Forms.DataVisualization.Charting.DateTimeIntervalType.Milliseconds;
            chartArea1.CursorX.IsUserEnabled = true;
            chartArea1.CursorX.IsUserSelectionEnabled = true;
            chartArea1.Name = "ChartArea1";
            this.AnalogHistoricChart.ChartAreas.Add(chartArea1);
            this.AnalogHistoricChart.Dock = System.Windows.Forms.DockStyle.Fill;
            this.AnalogHistoricChart.Location = new System.Drawing.Point(0, 0);
            this.AnalogHistoricChart.Name = "AnalogHistoricChart";
            series1.BorderWidth = 3;
            series1.ChartArea = "ChartArea1";
            series1.ChartType = System.Windows.Forms.DataVisualization.Charting.SeriesChartType.FastLine;
            series1.IsVisibleInLegend = false;
            series1.MarkerStyle = System.Windows.Forms.DataVisualization.Charting.MarkerStyle.Circle;
            series1.Name = "Series1";
            series1.ToolTip = "Time: #VALX{HH:mm:ss.fff} Value: #VAL{F3}";
            series1.XValueType = System.Windows.Forms.DataVisualization.Charting.ChartValueType.Time;
            this.AnalogHistoricChart.Series.Add(series1);
            this.AnalogHistoricChart.Size = new System.Drawing.Size(980, 236);
            this.AnalogHistoricChart.TabIndex = 0;
            this.AnalogHistoricChart.Text = "AnalogHistoricChart";
            this.AnalogHistoricChart.CursorPositionChanged += new System.EventHandler<System.Windows.Forms.DataVisualization.Charting.CursorEventArgs>(this.AnalogHistoricChart_CursorPositionChanged);
            this.AnalogHistoricChart.MouseUp += new System.Windows.Forms.MouseEventHandler(this.Chart_MouseUp);
            // 
            // AnalogueDataGridView
            // 
            this.AnalogueDataGridView.AllowUserToAddRows = false;
            this.AnalogueDataGridView.AllowUserToDeleteRows = false;
            this.AnalogueDataGridView.AllowUserToResizeRows = false;
            this.AnalogueDataGridView.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.AnalogueDataGridView.BackgroundColor = System.Drawing.SystemColors.Window;
            this.AnalogueDataGridView.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.AnalogueDataGridView.Dock = System.Windows.Forms.DockStyle.Fill;
            this.AnalogueDataGridView.Location = new System.Drawing.Point(0, 0);
            this.AnalogueDataGridView.Name = "AnalogueDataGridView";
            this.AnalogueDataGridView.ReadOnly = true;
            this.AnalogueDataGridView.RowHeadersVisible = false;
            this.AnalogueDataGridView.Size = new System.Drawing.Size(980, 255);
            this.AnalogueDataGridView.TabIndex = 1;
            // 
            // HistoricAnalogueOptionsPanel
            // 
            this.HistoricAnalogueOptionsPanel.Controls.Add(this.HistoricChannelComboBox);
            this.HistoricAnalogueOptionsPanel.Controls.Add(this.label1);
            this.HistoricAnalogueOptionsPanel.Dock = System.Windows.Forms.DockStyle.Top;
            this.HistoricAnalogueOptionsPanel.Location = new System.Drawing.Point(3, 3);
            this.HistoricAnalogueOptionsPanel.Name = "HistoricAnalogueOptionsPanel";
            this.HistoricAnalogueOptionsPanel.Size = new System.Drawing.Size(980, 28);
            this.HistoricAnalogueOptionsPanel.TabIndex = 1;
            // 
            // HistoricChannelComboBox
            // 
            this.HistoricChannelComboBox.FormattingEnabled = true;
            this.HistoricChannelComboBox.Location = new System.Drawing.Point(LedFlashIntervalMs, 4);
            this.HistoricChannelComboBox.Name = "HistoricChannelComboBox";
            this.HistoricChannelComboBox.Size = new System.Drawing.Size(300, 21);
            this.HistoricChannelComboBox.TabIndex = 2;
            this.HistoricChannelComboBox.SelectedIndexChanged += new System.EventHandler(this.HistoricChannelComboBox_SelectedIndexChanged);
            // 
            // label1
            // 
            this.label1.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(0, 7);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(94, 13);
            this.label1.TabIndex = 1;
            this.label1.Text = "Analogue Channel";
            // 
            // HistoricCapturesTabPage
            // 
            this.HistoricCapturesTabPage.Controls.Add(this.HistoricCapturesLeftRightSplitter);
            this.HistoricCapturesTabPage.Location = new System.Drawing.Point(4, 22);
            this.HistoricCapturesTabPage.Name = "HistoricCapturesTabPage";
            this.HistoricCapturesTabPage.Padding = new System.Windows.Forms.Padding(3);
            this.HistoricCapturesTabPage.Size = new System.Drawing.Size(986, 529);
            this.HistoricCapturesTabPage.TabIndex = 4;
            this.HistoricCapturesTabPage.Text = "Captures";
            this.HistoricCapturesTabPage.UseVisualStyleBackColor = true;
            // 
            // HistoricCapturesLeftRightSplitter
            // 
            this.HistoricCapturesLeftRightSplitter.Dock = System.Windows.Forms.DockStyle.Fill;
            this.HistoricCapturesLeftRightSplitter.FixedPanel = System.Windows.Forms.FixedPanel.Panel1;
            this.HistoricCapturesLeftRightSplitter.IsSplitterFixed = true;
            this.HistoricCapturesLeftRightSplitter.Location = new System.Drawing.Point(3, 3);
            this.HistoricCapturesLeftRightSplitter.Name = "HistoricCapturesLeftRightSplitter";
            // 
            // HistoricCapturesLeftRightSplitter.Panel1
            // 
            this.HistoricCapturesLeftRightSplitter.Panel1.Controls.Add(this.splitContainer2);
            // 
            // HistoricCapturesLeftRightSplitter.Panel2
            // 
            this.HistoricCapturesLeftRightSplitter.Panel2.Controls.Add(this.HistoricCapturesChart);
            this.HistoricCapturesLeftRightSplitter.Size = new System.Drawing.Size(980, 523);
            this.HistoricCapturesLeftRightSplitter.SplitterDistance = 326;
            this.HistoricCapturesLeftRightSplitter.TabIndex = 0;
            // 
            // splitContainer2
            // 
            this.splitContainer2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer2.FixedPanel = System.Windows.Forms.FixedPanel.Panel1;
            this.splitContainer2.Location = new System.Drawing.Point(0, 0);
            this.splitContainer2.Name = "splitContainer2";
            this.splitContainer2.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // splitContainer2.Panel1
            // 
            this.splitContainer2.Panel1.Controls.Add(this.ViewHistoricSetupAndListSplitterPanel);
            // 
            // splitContainer2.Panel2
            // 
            this.splitContainer2.Panel2.Controls.Add(this.CapturesRawDataGroupBox);
            this.splitContainer2.Size = new System.Drawing.Size(326, 523);
            this.splitContainer2.SplitterDistance = 327;
            this.splitContainer2.TabIndex = 0;
            // 
            // ViewHistoricSetupAndListSplitterPanel
            // 
            this.ViewHistoricSetupAndListSplitterPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ViewHistoricSetupAndListSplitterPanel.FixedPanel = System.Windows.Forms.FixedPanel.Panel1;
            this.ViewHistoricSetupAndListSplitterPanel.IsSplitterFixed = true;
            this.ViewHistoricSetupAndListSplitterPanel.Location = new System.Drawing.Point(0, 0);
            this.ViewHistoricSetupAndListSplitterPanel.Name = "ViewHistoricSetupAndListSplitterPanel";
            this.ViewHistoricSetupAndListSplitterPanel.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // ViewHistoricSetupAndListSplitterPanel.Panel1
            // 
            this.ViewHistoricSetupAndListSplitterPanel.Panel1.Controls.Add(this.panel14);
            this.ViewHistoricSetupAndListSplitterPanel.Panel1MinSize = 30;
            // 
            // ViewHistoricSetupAndListSplitterPanel.Panel2
            // 
            this.ViewHistoricSetupAndListSplitterPanel.Panel2.Controls.Add(this.groupBox9);
            this.ViewHistoricSetupAndListSplitterPanel.Size = new System.Drawing.Size(326, 327);
            this.ViewHistoricSetupAndListSplitterPanel.SplitterDistance = 30;
            this.ViewHistoricSetupAndListSplitterPanel.TabIndex = 5;
            // 
            // panel14
            // 
            this.panel14.Controls.Add(this.label37);
            this.panel14.Controls.Add(this.CapturesListBox);
            this.panel14.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel14.Location = new System.Drawing.Point(0, 0);
            this.panel14.Name = "panel14";
            this.panel14.Size = new System.Drawing.Size(326, 37);
            this.panel14.TabIndex = 3;
            // 
            // label37
            // 
            this.label37.AutoSize = true;
            this.label37.Location = new System.Drawing.Point(26, 11);
            this.label37.Name = "label37";
            this.label37.Size = new System.Drawing.Size(75, 13);
            this.label37.TabIndex = 0;
            this.label37.Text = "View Captures";
            // 
            // CapturesListBox
            // 
            this.CapturesListBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.CapturesListBox.FormattingEnabled = true;
            this.CapturesListBox.Location = new System.Drawing.Point(132, 8);
            this.CapturesListBox.Name = "CapturesListBox";
            this.CapturesListBox.Size = new System.Drawing.Size(121, 21);
            this.CapturesListBox.TabIndex = 1;
            this.CapturesListBox.SelectionChangeCommitted += new System.EventHandler(this.CapturesListBox_SelectionChangeCommitted);
            // 
            // groupBox9
            // 
            this.groupBox9.Controls.Add(this.tableLayoutPanel1);
            this.groupBox9.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupBox9.Location = new System.Drawing.Point(0, 0);
            this.groupBox9.Name = "groupBox9";
            this.groupBox9.Size = new System.Drawing.Size(326, 293);
            this.groupBox9.TabIndex = 2;
            this.groupBox9.TabStop = false;
            this.groupBox9.Text = "Recorded Captures";
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.ColumnCount = 1;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel1.Controls.Add(this.HistoricCapturesGridView, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this.panel15, 0, 0);
            this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel1.Location = new System.Drawing.Point(3, 16);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 2;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.Size = new System.Drawing.Size(320, 274);
            this.tableLayoutPanel1.TabIndex = 5;
            // 
            // HistoricCapturesGridView
            // 
            this.HistoricCapturesGridView.AllowUserToAddRows = false;
            this.HistoricCapturesGridView.AllowUserToDeleteRows = false;
            this.HistoricCapturesGridView.AllowUserToResizeColumns = false;
            this.HistoricCapturesGridView.AllowUserToResizeRows = false;
            this.HistoricCapturesGridView.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.HistoricCapturesGridView.BackgroundColor = System.Drawing.SystemColors.ControlLight;
            this.HistoricCapturesGridView.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.HistoricCapturesGridView.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.HistoricCapturesGridView.Dock = System.Windows.Forms.DockStyle.Fill;
            this.HistoricCapturesGridView.Location = new System.Drawing.Point(3, 33);
            this.HistoricCapturesGridView.MultiSelect = false;
            this.HistoricCapturesGridView.Name = "HistoricCapturesGridView";
            this.HistoricCapturesGridView.RowHeadersVisible = false;
            this.HistoricCapturesGridView.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.HistoricCapturesGridView.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.HistoricCapturesGridView.Size = new System.Drawing.Size(315, 238);
            this.HistoricCapturesGridView.TabIndex = 0;
            this.HistoricCapturesGridView.CellMouseDoubleClick += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.HistoricCapturesGridView_CellMouseDoubleClick);
            // 
            // panel15
            // 
            this.panel15.Controls.Add(this.RecordedCapturesNRCheckbox);
            this.panel15.Controls.Add(this.RecordedCapturesRNCheckbox);
            this.panel15.Controls.Add(this.RecordedCapturesInvalidCheckbox);
            this.panel15.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel15.Location = new System.Drawing.Point(3, 3);
            this.panel15.Name = "panel15";
            this.panel15.Size = new System.Drawing.Size(315, 24);
            this.panel15.TabIndex = 1;
            // 
            // RecordedCapturesNRCheckbox
            // 
            this.RecordedCapturesNRCheckbox.AutoSize = true;
            this.RecordedCapturesNRCheckbox.Checked = true;
            this.RecordedCapturesNRCheckbox.CheckState = System.Windows.Forms.CheckState.Checked;
            this.RecordedCapturesNRCheckbox.Location = new System.Drawing.Point(18, 3);
            this.RecordedCapturesNRCheckbox.Name = "RecordedCapturesNRCheckbox";
            this.RecordedCapturesNRCheckbox.Size = new System.Drawing.Size(45, 17);
            this.RecordedCapturesNRCheckbox.TabIndex = 2;
            this.RecordedCapturesNRCheckbox.Text = "N-R";
            this.RecordedCapturesNRCheckbox.UseVisualStyleBackColor = true;
            this.RecordedCapturesNRCheckbox.CheckedChanged += new System.EventHandler(this.RecordedCapturesNRCheckbox_CheckedChanged);
            // 
            // RecordedCapturesRNCheckbox
            // 
            this.RecordedCapturesRNCheckbox.AutoSize = true;
            this.RecordedCapturesRNCheckbox.Checked = true;
            this.RecordedCapturesRNCheckbox.CheckState = System.Windows.Forms.CheckState.Checked;
            this.RecordedCapturesRNCheckbox.Location = new System.Drawing.Point(121, 4);
            this.RecordedCapturesRNCheckbox.Name = "RecordedCapturesRNCheckbox";
            this.RecordedCapturesRNCheckbox.Size = new System.Drawing.Size(45, 17);
            this.RecordedCapturesRNCheckbox.TabIndex = 1;
            this.RecordedCapturesRNCheckbox.Text = "R-N";
            this.RecordedCapturesRNCheckbox.UseVisualStyleBackColor = true;
            this.RecordedCapturesRNCheckbox.CheckedChanged += new System.EventHandler(this.RecordedCapturesRNCheckbox_CheckedChanged);
            // 
            // RecordedCapturesInvalidCheckbox
            // 
            this.RecordedCapturesInvalidCheckbox.AutoSize = true;
            this.RecordedCapturesInvalidCheckbox.Checked = true;
            this.RecordedCapturesInvalidCheckbox.CheckState = System.Windows.Forms.CheckState.Checked;
            this.RecordedCapturesInvalidCheckbox.Location = new System.Drawing.Point(205, 4);
            this.RecordedCapturesInvalidCheckbox.Name = "RecordedCapturesInvalidCheckbox";
            this.RecordedCapturesInvalidCheckbox.Size = new System.Drawing.Size(57, 17);
            this.RecordedCapturesInvalidCheckbox.TabIndex = 0;
            this.RecordedCapturesInvalidCheckbox.Text = "Invalid";
            this.RecordedCapturesInvalidCheckbox.UseVisualStyleBackColor = true;
            this.RecordedCapturesInvalidCheckbox.CheckedChanged += new System.EventHandler(this.RecordedCapturesInvalidCheckbox_CheckedChanged);
            // 
            // CapturesRawDataGroupBox
            // 
            this.CapturesRawDataGroupBox.Controls.Add(this.tableLayoutPanel2);
            this.CapturesRawDataGroupBox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.CapturesRawDataGroupBox.Location = new System.Drawing.Point(0, 0);
            this.CapturesRawDataGroupBox.Name = "CapturesRawDataGroupBox";
            this.CapturesRawDataGroupBox.Size = new System.Drawing.Size(326, 192);
            this.CapturesRawDataGroupBox.TabIndex = 5;
            this.CapturesRawDataGroupBox.TabStop = false;
            this.CapturesRawDataGroupBox.Text = "Capture Data";
            // 
            // tableLayoutPanel2
            // 
            this.tableLayoutPanel2.ColumnCount = 1;
            this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel2.Controls.Add(this.CaptureAnalogDataGridView, 0, 0);
            this.tableLayoutPanel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel2.Location = new System.Drawing.Point(3, 16);
            this.tableLayoutPanel2.Name = "tableLayoutPanel2";
            this.tableLayoutPanel2.RowCount = 1;
            this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel2.Size = new System.Drawing.Size(320, 173);
            this.tableLayoutPanel2.TabIndex = 5;
            // 
            // CaptureAnalogDataGridView
            // 
            this.CaptureAnalogDataGridView.AllowUserToAddRows = false;
            this.CaptureAnalogDataGridView.AllowUserToDeleteRows = false;
            this.CaptureAnalogDataGridView.AllowUserToResizeColumns = false;
            this.CaptureAnalogDataGridView.AllowUserToResizeRows = false;
            this.CaptureAnalogDataGridView.BackgroundColor = System.Drawing.SystemColors.ControlLight;
            this.CaptureAnalogDataGridView.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.CaptureAnalogDataGridView.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.CaptureAnalogDataGridView.Dock = System.Windows.Forms.DockStyle.Fill;
            this.CaptureAnalogDataGridView.Location = new System.Drawing.Point(3, 3);
            this.CaptureAnalogDataGridView.MultiSelect = false;
            this.CaptureAnalogDataGridView.Name = "CaptureAnalogDataGridView";
            this.CaptureAnalogDataGridView.ReadOnly = true;
            this.CaptureAnalogDataGridView.RowHeadersVisible = false;
            this.CaptureAnalogDataGridView.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.CaptureAnalogDataGridView.Size = new System.Drawing.Size(314, 167);
            this.CaptureAnalogDataGridView.TabIndex = 4;
            // 
            // HistoricCapturesChart
            // 
            this.HistoricCapturesChart.Dock = System.Windows.Forms.DockStyle.Fill;
            this.HistoricCapturesChart.Location = new System.Drawing.Point(0, 0);
            this.HistoricCapturesChart.Name = "HistoricCapturesChart";
            chartArea2.Name = "ChartArea1";
            this.HistoricCapturesChart.ChartAreas.Add(chartArea2);
            series2.ChartArea = "ChartArea1";
            series2.Name = "Series2";
            this.HistoricCapturesChart.Series.Add(series2);
            this.HistoricCapturesChart.Size = new System.Drawing.Size(650, 523);
            this.HistoricCapturesChart.TabIndex = 0;
            this.HistoricCapturesChart.Text = "chart11";
            title1.Name = "SOme Tuidle";
            this.HistoricCapturesChart.Titles.Add(title1);
            this.HistoricCapturesChart.GetToolTipText += new System.EventHandler<System.Windows.Forms.DataVisualization.Charting.ToolTipEventArgs>(this.HistoricCapturesChart_GetToolTipText);
            this.HistoricCapturesChart.CursorPositionChanged += new System.EventHandler<System.Windows.Forms.DataVisualization.Charting.CursorEventArgs>(this.HistoricCapturesChart_CursorPositionChanged);
            // 
            // HistoricDigitalTabPage
            // 
            this.HistoricDigitalTabPage.Controls.Add(this.DigitalDataGridView);
            this.HistoricDigitalTabPage.Location = new System.Drawing.Point(4, 22);
            this.HistoricDigitalTabPage.Name = "HistoricDigitalTabPage";
            this.HistoricDigitalTabPage.Size = new System.Drawing.Size(986, 529);
            this.HistoricDigitalTabPage.TabIndex = 1;
            this.HistoricDigitalTabPage.Text = "Digital";
            this.HistoricDigitalTabPage.UseVisualStyleBackColor = true;
            // 
            // DigitalDataGridView
            // 
            this.DigitalDataGridView.AllowUserToAddRows = false;
            this.DigitalDataGridView.AllowUserToDeleteRows = false;
            this.DigitalDataGridView.AllowUserToResizeRows = false;
            this.DigitalDataGridView.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.DigitalDataGridView.BackgroundColor = System.Drawing.SystemColors.Window;
            this.DigitalDataGridView.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.DigitalDataGridView.Dock = System.Windows.Forms.DockStyle.Fill;
            this.DigitalDataGridView.Location = new System.Drawing.Point(0, 0);
            this.DigitalDataGridView.Name = "DigitalDataGridView";
            this.DigitalDataGridView.ReadOnly = true;
            this.DigitalDataGridView.RowHeadersVisible = false;
            this.DigitalDataGridView.RowTemplate.Height = 18;
            this.DigitalDataGridView.Size = new System.Drawing.Size(986, 529);
            this.DigitalDataGridView.TabIndex = 0;
            // 
            // HistoricEbiTrackTabPage
            // 
            this.HistoricEbiTrackTabPage.Controls.Add(this.HistoricEbiTrackPanel);
            this.HistoricEbiTrackTabPage.Location = new System.Drawing.Point(4, 22);
            this.HistoricEbiTrackTabPage.Name = "HistoricEbiTrackTabPage";
            this.HistoricEbiTrackTabPage.Padding = new System.Windows.Forms.Padding(3);
            this.HistoricEbiTrackTabPage.Size = new System.Drawing.Size(986, 529);
            this.HistoricEbiTrackTabPage.TabIndex = 3;
            this.HistoricEbiTrackTabPage.Text = "EBITrack";
            this.HistoricEbiTrackTabPage.UseVisualStyleBackColor = true;
            // 
            // HistoricEbiTrackPanel
            // 
            this.HistoricEbiTrackPanel.Controls.Add(this.HistoricEbiTrackSplitContainer);
            this.HistoricEbiTrackPanel.Controls.Add(this.HistoricEbiTrackOptionsPanel);
            this.HistoricEbiTrackPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.HistoricEbiTrackPanel.Location = new System.Drawing.Point(3, 3);
            this.HistoricEbiTrackPanel.Name = "HistoricEbiTrackPanel";
            this.HistoricEbiTrackPanel.Size = new System.Drawing.Size(980, 523);
            this.HistoricEbiTrackPanel.TabIndex = 1;
            // 
            // HistoricEbiTrackSplitContainer
            // 
            this.HistoricEbiTrackSplitContainer.Dock = System.Windows.Forms.DockStyle.Fill;
            this.HistoricEbiTrackSplitContainer.Location = new System.Drawing.Point(0, 36);
            this.HistoricEbiTrackSplitContainer.Name = "HistoricEbiTrackSplitContainer";
            this.HistoricEbiTrackSplitContainer.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // HistoricEbiTrackSplitContainer.Panel1
            // 
            this.HistoricEbiTrackSplitContainer.Panel1.Controls.Add(this.EbiTrackChart);
            // 
            // HistoricEbiTrackSplitContainer.Panel2
            // 
            this.HistoricEbiTrackSplitContainer.Panel2.Controls.Add(this.EbiTrackDataGridView);
            this.HistoricEbiTrackSplitContainer.Size = new System.Drawing.Size(980, 487);
            this.HistoricEbiTrackSplitContainer.SplitterDistance = 233;
            this.HistoricEbiTrackSplitContainer.TabIndex = 1;
            // 
            // EbiTrackChart
            // 
            chartArea3.AxisX.LabelStyle.Format = "HH:mm:ss.fff";
            chartArea3.AxisX.Title = "Time (hh:mm:ss)";
            chartArea3.AxisY.Title = "Y Axis";
            chartArea3.CursorX.Interval = 0D;
            chartArea3.CursorX.IntervalType = System.Windows.Forms.DataVisualization.Charting.DateTimeIntervalType.Milliseconds;
            chartArea3.CursorX.IsUserEnabled = true;
            chartArea3.CursorX.IsUserSelectionEnabled = true;
            chartArea3.Name = "ChartArea1";
            this.EbiTrackChart.ChartAreas.Add(chartArea3);
            this.EbiTrackChart.Dock = System.Windows.Forms.DockStyle.Fill;
            legend1.Enabled = false;
            legend1.Name = "Legend1";
            this.EbiTrackChart.Legends.Add(legend1);
            this.EbiTrackChart.Location = new System.Drawing.Point(0, 0);
            this.EbiTrackChart.Name = "EbiTrackChart";
            series3.BorderWidth = 3;
            series3.ChartArea = "ChartArea1";
            series3.ChartType = System.Windows.Forms.DataVisualization.Charting.SeriesChartType.FastLine;
            series3.Legend = "Legend1";
            series3.MarkerStyle = System.Windows.Forms.DataVisualization.Charting.MarkerStyle.Circle;
            series3.Name = "Value 1";
            series3.ToolTip = "Time: #VALX{HH:mm:ss.fff} Value: #VAL{F3}";
            series3.XValueType = System.Windows.Forms.DataVisualization.Charting.ChartValueType.Time;
            series4.BorderWidth = 3;
            series4.ChartArea = "ChartArea1";
            series4.ChartType = System.Windows.Forms.DataVisualization.Charting.SeriesChartType.FastLine;
            series4.Color = System.Drawing.Color.IndianRed;
            series4.Legend = "Legend1";
            series4.MarkerStyle = System.Windows.Forms.DataVisualization.Charting.MarkerStyle.Circle;
            series4.Name = "Value 2";
            series4.ToolTip = "Time: #VALX{HH:mm:ss.fff} Value: #VAL{F3}";
            series4.XValueType = System.Windows.Forms.DataVisualization.Charting.ChartValueType.Time;
            this.EbiTrackChart.Series.Add(series3);
            this.EbiTrackChart.Series.Add(series4);
            this.EbiTrackChart.Size = new System.Drawing.Size(980, 233);
            this.EbiTrackChart.TabIndex = 0;
            this.EbiTrackChart.Text = "chart11";
            this.EbiTrackChart.CursorPositionChanged += new System.EventHandler<System.Windows.Forms.DataVisualization.Charting.CursorEventArgs>(this.EbiTrackChart_CursorPositionChanged);
            this.EbiTrackChart.MouseUp += new System.Windows.Forms.MouseEventHandler(this.Chart_MouseUp);
            // 
            // EbiTrackDataGridView
            // 
            this.EbiTrackDataGridView.AllowUserToAddRows = false;
            this.EbiTrackDataGridView.AllowUserToDeleteRows = false;
            this.EbiTrackDataGridView.AllowUserToResizeRows = false;
            this.EbiTrackDataGridView.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.EbiTrackDataGridView.BackgroundColor = System.Drawing.SystemColors.Window;
            this.EbiTrackDataGridView.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.EbiTrackDataGridView.Dock = System.Windows.Forms.DockStyle.Fill;
            this.EbiTrackDataGridView.Location = new System.Drawing.Point(0, 0);
            this.EbiTrackDataGridView.Name = "EbiTrackDataGridView";
            this.EbiTrackDataGridView.RowHeadersVisible = false;
            this.EbiTrackDataGridView.Size = new System.Drawing.Size(980, 250);
            this.EbiTrackDataGridView.TabIndex = 0;
            // 
            // HistoricEbiTrackOptionsPanel
            // 
            this.HistoricEbiTrackOptionsPanel.Controls.Add(this.panel8);
            this.HistoricEbiTrackOptionsPanel.Controls.Add(this.panel9);
            this.HistoricEbiTrackOptionsPanel.Dock = System.Windows.Forms.DockStyle.Top;
            this.HistoricEbiTrackOptionsPanel.Location = new System.Drawing.Point(0, 0);
            this.HistoricEbiTrackOptionsPanel.Name = "HistoricEbiTrackOptionsPanel";
            this.HistoricEbiTrackOptionsPanel.Padding = new System.Windows.Forms.Padding(0, 5, 0, 5);
            this.HistoricEbiTrackOptionsPanel.Size = new System.Drawing.Size(980, 36);
            this.HistoricEbiTrackOptionsPanel.TabIndex = 0;
            // 
            // panel8
            // 
            this.panel8.Controls.Add(this.EbiTrackChannelComboBox);
            this.panel8.Controls.Add(this.EbiTrackChannelLabel);
            this.panel8.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel8.Location = new System.Drawing.Point(387, 5);
            this.panel8.Margin = new System.Windows.Forms.Padding(0);
            this.panel8.Name = "panel8";
            this.panel8.Padding = new System.Windows.Forms.Padding(10, 0, 0, 0);
            this.panel8.Size = new System.Drawing.Size(593, 26);
            this.panel8.TabIndex = 1;
            // 
            // EbiTrackChannelComboBox
            // 
            this.EbiTrackChannelComboBox.FormattingEnabled = true;
            this.EbiTrackChannelComboBox.Location = new System.Drawing.Point(96, 4);
            this.EbiTrackChannelComboBox.Margin = new System.Windows.Forms.Padding(0);
            this.EbiTrackChannelComboBox.Name = "EbiTrackChannelComboBox";
            this.EbiTrackChannelComboBox.Size = new System.Drawing.Size(199, 21);
            this.EbiTrackChannelComboBox.TabIndex = 3;
            this.EbiTrackChannelComboBox.SelectedIndexChanged += new System.EventHandler(this.EbiTrackChannelComboBox_SelectedIndexChanged);
            // 
            // EbiTrackChannelLabel
            // 
            this.EbiTrackChannelLabel.Dock = System.Windows.Forms.DockStyle.Left;
            this.EbiTrackChannelLabel.Location = new System.Drawing.Point(10, 0);
            this.EbiTrackChannelLabel.Margin = new System.Windows.Forms.Padding(0);
            this.EbiTrackChannelLabel.Name = "EbiTrackChannelLabel";
            this.EbiTrackChannelLabel.Size = new System.Drawing.Size(77, 26);
            this.EbiTrackChannelLabel.TabIndex = 2;
            this.EbiTrackChannelLabel.Text = "Channel Name";
            this.EbiTrackChannelLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // panel9
            // 
            this.panel9.Controls.Add(this.EbiTrackUnitComboBox);
            this.panel9.Controls.Add(this.EbiTrackUnitLabel);
            this.panel9.Dock = System.Windows.Forms.DockStyle.Left;
            this.panel9.Location = new System.Drawing.Point(0, 5);
            this.panel9.Name = "panel9";
            this.panel9.Size = new System.Drawing.Size(387, 26);
            this.panel9.TabIndex = 1;
            // 
            // EbiTrackUnitComboBox
            // 
            this.EbiTrackUnitComboBox.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.EbiTrackUnitComboBox.FormattingEnabled = true;
            this.EbiTrackUnitComboBox.Location = new System.Drawing.Point(87, 4);
            this.EbiTrackUnitComboBox.Margin = new System.Windows.Forms.Padding(0);
            this.EbiTrackUnitComboBox.Name = "EbiTrackUnitComboBox";
            this.EbiTrackUnitComboBox.Size = new System.Drawing.Size(300, 21);
            this.EbiTrackUnitComboBox.TabIndex = 0;
            this.EbiTrackUnitComboBox.SelectedIndexChanged += new System.EventHandler(this.EbiTrackUnitComboBox_SelectedIndexChanged);
            // 
            // EbiTrackUnitLabel
            // 
            this.EbiTrackUnitLabel.Dock = System.Windows.Forms.DockStyle.Left;
            this.EbiTrackUnitLabel.Location = new System.Drawing.Point(0, 0);
            this.EbiTrackUnitLabel.Margin = new System.Windows.Forms.Padding(0);
            this.EbiTrackUnitLabel.Name = "EbiTrackUnitLabel";
            this.EbiTrackUnitLabel.Size = new System.Drawing.Size(77, 26);
            this.EbiTrackUnitLabel.TabIndex = 1;
            this.EbiTrackUnitLabel.Text = "EBI Track Unit";
            this.EbiTrackUnitLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // HistoricSyslogTabPage
            // 
            this.HistoricSyslogTabPage.Controls.Add(this.SyslogDataGridView);
            this.HistoricSyslogTabPage.Location = new System.Drawing.Point(4, 22);
            this.HistoricSyslogTabPage.Name = "HistoricSyslogTabPage";
            this.HistoricSyslogTabPage.Size = new System.Drawing.Size(986, 529);
            this.HistoricSyslogTabPage.TabIndex = 2;
            this.HistoricSyslogTabPage.Text = "Syslog";
            this.HistoricSyslogTabPage.UseVisualStyleBackColor = true;
            // 
            // SyslogDataGridView
            // 
            this.SyslogDataGridView.AllowUserToAddRows = false;
            this.SyslogDataGridView.AllowUserToDeleteRows = false;
            this.SyslogDataGridView.AllowUserToResizeRows = false;
            this.SyslogDataGridView.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.SyslogDataGridView.BackgroundColor = System.Drawing.SystemColors.Window;
            this.SyslogDataGridView.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.SyslogDataGridView.Dock = System.Windows.Forms.DockStyle.Fill;
            this.SyslogDataGridView.Location = new System.Drawing.Point(0, 0);
            this.SyslogDataGridView.Name = "SyslogDataGridView";
            this.SyslogDataGridView.ReadOnly = true;
            this.SyslogDataGridView.RowHeadersVisible = false;
            this.SyslogDataGridView.Size = new System.Drawing.Size(986, 529);
            this.SyslogDataGridView.TabIndex = 0;
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.label21);
            this.panel2.Controls.Add(this.EndTimeDateTimePicker);
            this.panel2.Controls.Add(this.StartTimeDateTimePicker);
            this.panel2.Controls.Add(this.label18);
            this.panel2.Controls.Add(this.label17);
            this.panel2.Controls.Add(this.HistoricRefreshButton);
            this.panel2.Controls.Add(this.HistoricDateTimePicker);
            this.panel2.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel2.Location = new System.Drawing.Point(3, 3);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(994, 51);
            this.panel2.TabIndex = 0;
            // 
            // label21
            // 
            this.label21.AutoSize = true;
            this.label21.Location = new System.Drawing.Point(400, 19);
            this.label21.Name = "label21";
            this.label21.Size = new System.Drawing.Size(31, 13);
            this.label21.TabIndex = 8;
            this.label21.Text = "GMT";
            // 
            // EndTimeDateTimePicker
            // 
            this.EndTimeDateTimePicker.Format = System.Windows.Forms.DateTimePickerFormat.Time;
            this.EndTimeDateTimePicker.Location = new System.Drawing.Point(327, 15);
            this.EndTimeDateTimePicker.Name = "EndTimeDateTimePicker";
            this.EndTimeDateTimePicker.ShowUpDown = true;
            this.EndTimeDateTimePicker.Size = new System.Drawing.Size(67, 20);
            this.EndTimeDateTimePicker.TabIndex = 7;
            this.EndTimeDateTimePicker.Value = new System.DateTime(2012, 1, 26, 0, 0, 0, 0);
            // 
            // StartTimeDateTimePicker
            // 
            this.StartTimeDateTimePicker.Format = System.Windows.Forms.DateTimePickerFormat.Time;
            this.StartTimeDateTimePicker.Location = new System.Drawing.Point(195, 15);
            this.StartTimeDateTimePicker.Name = "StartTimeDateTimePicker";
            this.StartTimeDateTimePicker.ShowUpDown = true;
            this.StartTimeDateTimePicker.Size = new System.Drawing.Size(68, 20);
            this.StartTimeDateTimePicker.TabIndex = 6;
            this.StartTimeDateTimePicker.Value = new System.DateTime(2012, 1, 26, 0, 0, 0, 0);
            // 
            // label18
            // 
            this.label18.AutoSize = true;
            this.label18.Location = new System.Drawing.Point(269, 19);
            this.label18.Name = "label18";
            this.label18.Size = new System.Drawing.Size(52, 13);
            this.label18.TabIndex = 3;
            this.label18.Text = "End Time";
            // 
            // label17
            // 
            this.label17.AutoSize = true;
            this.label17.Location = new System.Drawing.Point(134, 19);
            this.label17.Name = "label17";
            this.label17.Size = new System.Drawing.Size(55, 13);
            this.label17.TabIndex = 2;
            this.label17.Text = "Start Time";
            // 
            // HistoricRefreshButton
            // 
            this.HistoricRefreshButton.Location = new System.Drawing.Point(437, 14);
            this.HistoricRefreshButton.Name = "HistoricRefreshButton";
            this.HistoricRefreshButton.Size = new System.Drawing.Size(87, 23);
            this.HistoricRefreshButton.TabIndex = 1;
            this.HistoricRefreshButton.Text = "Refresh data";
            this.HistoricRefreshButton.UseVisualStyleBackColor = true;
            this.HistoricRefreshButton.Click += new System.EventHandler(this.HistoricRefreshButton_Click);
            // 
            // HistoricDateTimePicker
            // 
            this.HistoricDateTimePicker.Location = new System.Drawing.Point(7, 15);
            this.HistoricDateTimePicker.Name = "HistoricDateTimePicker";
            this.HistoricDateTimePicker.Size = new System.Drawing.Size(121, 20);
            this.HistoricDateTimePicker.TabIndex = 0;
            this.HistoricDateTimePicker.CloseUp += new System.EventHandler(this.HistoricDateTimePicker_CloseUp);
            // 
            // ConfigTabPage
            // 
            this.ConfigTabPage.Controls.Add(this.ConfigTabPanel);
            this.ConfigTabPage.Controls.Add(this.panel4);
            this.ConfigTabPage.Location = new System.Drawing.Point(4, 22);
            this.ConfigTabPage.Name = "ConfigTabPage";
            this.ConfigTabPage.Size = new System.Drawing.Size(1000, 612);
            this.ConfigTabPage.TabIndex = 2;
            this.ConfigTabPage.Text = "Configuration";
            this.ConfigTabPage.UseVisualStyleBackColor = true;
            // 
            // ConfigTabPanel
            // 
            this.ConfigTabPanel.ColumnCount = 3;
            this.ConfigTabPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 33.33333F));
            this.ConfigTabPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 33.33333F));
            this.ConfigTabPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 33.33333F));
            this.ConfigTabPanel.Controls.Add(this.GeneralPanel, 0, 0);
            this.ConfigTabPanel.Controls.Add(this.EbiTrackConfigurationPanel, 0, 0);
            this.ConfigTabPanel.Controls.Add(this.DigitalConfigurationPanel, 0, 0);
            this.ConfigTabPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ConfigTabPanel.Location = new System.Drawing.Point(0, 242);
            this.ConfigTabPanel.Name = "ConfigTabPanel";
            this.ConfigTabPanel.RowCount = 2;
            this.ConfigTabPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.ConfigTabPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.ConfigTabPanel.Size = new System.Drawing.Size(1000, 370);
            this.ConfigTabPanel.TabIndex = 3;
            // 
            // GeneralPanel
            // 
            this.GeneralPanel.Controls.Add(this.splitCapturesAndGeneral);
            this.GeneralPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.GeneralPanel.Location = new System.Drawing.Point(666, 0);
            this.GeneralPanel.Margin = new System.Windows.Forms.Padding(0);
            this.GeneralPanel.Name = "GeneralPanel";
            this.GeneralPanel.Padding = new System.Windows.Forms.Padding(5, 0, 5, 0);
            this.GeneralPanel.Size = new System.Drawing.Size(334, 350);
            this.GeneralPanel.TabIndex = 1;
            // 
            // splitCapturesAndGeneral
            // 
            this.splitCapturesAndGeneral.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitCapturesAndGeneral.Location = new System.Drawing.Point(5, 0);
            this.splitCapturesAndGeneral.Name = "splitCapturesAndGeneral";
            this.splitCapturesAndGeneral.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // splitCapturesAndGeneral.Panel1
            // 
            this.splitCapturesAndGeneral.Panel1.Controls.Add(this.groupBox6);
            // 
            // splitCapturesAndGeneral.Panel2
            // 
            this.splitCapturesAndGeneral.Panel2.Controls.Add(this.GeneralTreeGroupBox);
            this.splitCapturesAndGeneral.Size = new System.Drawing.Size(324, 350);
            this.splitCapturesAndGeneral.SplitterDistance = 124;
            this.splitCapturesAndGeneral.TabIndex = 2;
            // 
            // groupBox6
            // 
            this.groupBox6.AutoSize = true;
            this.groupBox6.Controls.Add(this.panel13);
            this.groupBox6.Controls.Add(this.panel11);
            this.groupBox6.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupBox6.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.groupBox6.Location = new System.Drawing.Point(0, 0);
            this.groupBox6.Name = "groupBox6";
            this.groupBox6.Size = new System.Drawing.Size(324, 124);
            this.groupBox6.TabIndex = 3;
            this.groupBox6.TabStop = false;
            this.groupBox6.Text = "Captures";
            // 
            // panel13
            // 
            this.panel13.AutoSize = true;
            this.panel13.Controls.Add(this.CapturesGridView);
            this.panel13.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel13.Location = new System.Drawing.Point(3, 20);
            this.panel13.Margin = new System.Windows.Forms.Padding(9);
            this.panel13.Name = "panel13";
            this.panel13.Size = new System.Drawing.Size(224, 101);
            this.panel13.TabIndex = 5;
            // 
            // CapturesGridView
            // 
            this.CapturesGridView.AllowUserToAddRows = false;
            this.CapturesGridView.AllowUserToDeleteRows = false;
            this.CapturesGridView.AllowUserToResizeColumns = false;
            this.CapturesGridView.AllowUserToResizeRows = false;
            this.CapturesGridView.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.CapturesGridView.BackgroundColor = System.Drawing.SystemColors.Window;
            this.CapturesGridView.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.CapturesGridView.Dock = System.Windows.Forms.DockStyle.Fill;
            this.CapturesGridView.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.CapturesGridView.Location = new System.Drawing.Point(0, 0);
            this.CapturesGridView.MultiSelect = false;
            this.CapturesGridView.Name = "CapturesGridView";
            this.CapturesGridView.ReadOnly = true;
            this.CapturesGridView.RowHeadersVisible = false;
            this.CapturesGridView.RowTemplate.Height = 18;
            this.CapturesGridView.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.CapturesGridView.Size = new System.Drawing.Size(224, 101);
            this.CapturesGridView.TabIndex = 4;
            this.CapturesGridView.CellMouseDoubleClick += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.CapturesGridView_CellDoubleClick);
            this.CapturesGridView.VisibleChanged += new System.EventHandler(this.CapturesGridView_VisibleChanged);
            this.CapturesGridView.MouseUp += new System.Windows.Forms.MouseEventHandler(this.CapturesGridView_MouseUp);
            // 
            // panel11
            // 
            this.panel11.Controls.Add(this.capturesEditButton);
            this.panel11.Controls.Add(this.createCaptureButton);
            this.panel11.Dock = System.Windows.Forms.DockStyle.Right;
            this.panel11.Location = new System.Drawing.Point(227, 20);
            this.panel11.Name = "panel11";
            this.panel11.Size = new System.Drawing.Size(94, 101);
            this.panel11.TabIndex = 0;
            // 
            // capturesEditButton
            // 
            this.capturesEditButton.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.capturesEditButton.Location = new System.Drawing.Point(3, 3);
            this.capturesEditButton.Name = "capturesEditButton";
            this.capturesEditButton.Size = new System.Drawing.Size(88, 23);
            this.capturesEditButton.TabIndex = 6;
            this.capturesEditButton.Text = "Edit";
            this.capturesEditButton.UseVisualStyleBackColor = true;
            this.capturesEditButton.Click += new System.EventHandler(this.capturesEditButton_Click);
            // 
            // createCaptureButton
            // 
            this.createCaptureButton.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.createCaptureButton.Location = new System.Drawing.Point(3, 32);
            this.createCaptureButton.Name = "createCaptureButton";
            this.createCaptureButton.Size = new System.Drawing.Size(88, 23);
            this.createCaptureButton.TabIndex = 5;
            this.createCaptureButton.Text = "Add...";
            this.createCaptureButton.UseVisualStyleBackColor = true;
            this.createCaptureButton.Click += new System.EventHandler(this.createCaptureButton_Click);
            // 
            // GeneralTreeGroupBox
            // 
            this.GeneralTreeGroupBox.Controls.Add(this.panel5);
            this.GeneralTreeGroupBox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.GeneralTreeGroupBox.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.GeneralTreeGroupBox.Location = new System.Drawing.Point(0, 0);
            this.GeneralTreeGroupBox.Name = "GeneralTreeGroupBox";
            this.GeneralTreeGroupBox.Size = new System.Drawing.Size(324, 222);
            this.GeneralTreeGroupBox.TabIndex = 2;
            this.GeneralTreeGroupBox.TabStop = false;
            this.GeneralTreeGroupBox.Text = "General";
            // 
            // panel5
            // 
            this.panel5.Controls.Add(this.GeneralTreeView);
            this.panel5.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel5.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.panel5.Location = new System.Drawing.Point(3, 20);
            this.panel5.Name = "panel5";
            this.panel5.Size = new System.Drawing.Size(318, 199);
            this.panel5.TabIndex = 2;
            // 
            // GeneralTreeView
            // 
            this.GeneralTreeView.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.GeneralTreeView.Dock = System.Windows.Forms.DockStyle.Fill;
            this.GeneralTreeView.Location = new System.Drawing.Point(0, 0);
            this.GeneralTreeView.Margin = new System.Windows.Forms.Padding(5);
            this.GeneralTreeView.Name = "GeneralTreeView";
            this.GeneralTreeView.NotifySelectedEvent = null;
            this.GeneralTreeView.Size = new System.Drawing.Size(318, 199);
            this.GeneralTreeView.TabIndex = 1;
            this.GeneralTreeView.AfterLabelEdit += new System.Windows.Forms.NodeLabelEditEventHandler(this.GeneralTreeView_AfterLabelEdit);
            this.GeneralTreeView.DoubleClick += new System.EventHandler(this.GeneralTreeView_DoubleClick);
            this.GeneralTreeView.KeyDown += new System.Windows.Forms.KeyEventHandler(this.GeneralTreeView_KeyDown);
            this.GeneralTreeView.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.GeneralTreeView_KeyPress);
            this.GeneralTreeView.MouseLeave += new System.EventHandler(this.GeneralTreeView_MouseLeave);
            this.GeneralTreeView.MouseMove += new System.Windows.Forms.MouseEventHandler(this.GeneralTreeView_MouseMove);
            // 
            // EbiTrackConfigurationPanel
            // 
            this.EbiTrackConfigurationPanel.Controls.Add(this.EbiTrackGroupBox);
            this.EbiTrackConfigurationPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.EbiTrackConfigurationPanel.Location = new System.Drawing.Point(333, 0);
            this.EbiTrackConfigurationPanel.Margin = new System.Windows.Forms.Padding(0);
            this.EbiTrackConfigurationPanel.Name = "EbiTrackConfigurationPanel";
            this.EbiTrackConfigurationPanel.Size = new System.Drawing.Size(333, 350);
            this.EbiTrackConfigurationPanel.TabIndex = 2;
            // 
            // EbiTrackGroupBox
            // 
            this.EbiTrackGroupBox.Controls.Add(this.EbiTrackConfigPanel);
            this.EbiTrackGroupBox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.EbiTrackGroupBox.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.EbiTrackGroupBox.Location = new System.Drawing.Point(0, 0);
            this.EbiTrackGroupBox.Margin = new System.Windows.Forms.Padding(5, 10, 5, 10);
            this.EbiTrackGroupBox.Name = "EbiTrackGroupBox";
            this.EbiTrackGroupBox.Padding = new System.Windows.Forms.Padding(5, 0, 5, 3);
            this.EbiTrackGroupBox.Size = new System.Drawing.Size(333, 350);
            this.EbiTrackGroupBox.TabIndex = 8;
            this.EbiTrackGroupBox.TabStop = false;
            this.EbiTrackGroupBox.Text = "EBI Track (TI21)";
            // 
            // EbiTrackConfigPanel
            // 
            this.EbiTrackConfigPanel.Controls.Add(this.EbiTrackSplitContainer);
            this.EbiTrackConfigPanel.Controls.Add(this.PollTimePanel);
            this.EbiTrackConfigPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.EbiTrackConfigPanel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.EbiTrackConfigPanel.Location = new System.Drawing.Point(5, 17);
            this.EbiTrackConfigPanel.Name = "EbiTrackConfigPanel";
            this.EbiTrackConfigPanel.Size = new System.Drawing.Size(323, 330);
            this.EbiTrackConfigPanel.TabIndex = 2;
            // 
            // EbiTrackSplitContainer
            // 
            this.EbiTrackSplitContainer.Dock = System.Windows.Forms.DockStyle.Fill;
            this.EbiTrackSplitContainer.Location = new System.Drawing.Point(0, 0);
            this.EbiTrackSplitContainer.Margin = new System.Windows.Forms.Padding(0);
            this.EbiTrackSplitContainer.Name = "EbiTrackSplitContainer";
            this.EbiTrackSplitContainer.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // EbiTrackSplitContainer.Panel1
            // 
            this.EbiTrackSplitContainer.Panel1.Controls.Add(this.EbiTrackUnitGridView);
            this.EbiTrackSplitContainer.Panel1.Controls.Add(this.UnitLabel);
            this.EbiTrackSplitContainer.Panel1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            // 
            // EbiTrackSplitContainer.Panel2
            // 
            this.EbiTrackSplitContainer.Panel2.Controls.Add(this.EbiTrackAcquireOnChangeParametersGridView);
            this.EbiTrackSplitContainer.Panel2.Controls.Add(this.AcquireLabel);
            this.EbiTrackSplitContainer.Panel2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.EbiTrackSplitContainer.Size = new System.Drawing.Size(323, 296);
            this.EbiTrackSplitContainer.SplitterDistance = 122;
            this.EbiTrackSplitContainer.TabIndex = 6;
            // 
            // EbiTrackUnitGridView
            // 
            this.EbiTrackUnitGridView.AllowUserToAddRows = false;
            this.EbiTrackUnitGridView.AllowUserToDeleteRows = false;
            this.EbiTrackUnitGridView.AllowUserToResizeRows = false;
            this.EbiTrackUnitGridView.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.EbiTrackUnitGridView.AutoSizeRowsMode = System.Windows.Forms.DataGridViewAutoSizeRowsMode.AllCellsExceptHeaders;
            this.EbiTrackUnitGridView.BackgroundColor = System.Drawing.SystemColors.Window;
            this.EbiTrackUnitGridView.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.EbiTrackUnitGridView.Dock = System.Windows.Forms.DockStyle.Fill;
            this.EbiTrackUnitGridView.Location = new System.Drawing.Point(0, 18);
            this.EbiTrackUnitGridView.Margin = new System.Windows.Forms.Padding(0);
            this.EbiTrackUnitGridView.Name = "EbiTrackUnitGridView";
            this.EbiTrackUnitGridView.RowHeadersVisible = false;
            this.EbiTrackUnitGridView.Size = new System.Drawing.Size(323, 104);
            this.EbiTrackUnitGridView.TabIndex = 0;
            this.EbiTrackUnitGridView.CellValidating += new System.Windows.Forms.DataGridViewCellValidatingEventHandler(this.EbiTrack_CellValidating);
            // 
            // UnitLabel
            // 
            this.UnitLabel.AutoSize = true;
            this.UnitLabel.Dock = System.Windows.Forms.DockStyle.Top;
            this.UnitLabel.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.UnitLabel.Location = new System.Drawing.Point(0, 0);
            this.UnitLabel.Margin = new System.Windows.Forms.Padding(0);
            this.UnitLabel.Name = "UnitLabel";
            this.UnitLabel.Padding = new System.Windows.Forms.Padding(0, 5, 0, 0);
            this.UnitLabel.Size = new System.Drawing.Size(68, 18);
            this.UnitLabel.TabIndex = 1;
            this.UnitLabel.Text = "Unit Settings";
            // 
            // EbiTrackAcquireOnChangeParametersGridView
            // 
            this.EbiTrackAcquireOnChangeParametersGridView.AllowUserToAddRows = false;
            this.EbiTrackAcquireOnChangeParametersGridView.AllowUserToDeleteRows = false;
            this.EbiTrackAcquireOnChangeParametersGridView.AllowUserToResizeRows = false;
            this.EbiTrackAcquireOnChangeParametersGridView.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.EbiTrackAcquireOnChangeParametersGridView.AutoSizeRowsMode = System.Windows.Forms.DataGridViewAutoSizeRowsMode.AllCellsExceptHeaders;
            this.EbiTrackAcquireOnChangeParametersGridView.BackgroundColor = System.Drawing.SystemColors.Window;
            this.EbiTrackAcquireOnChangeParametersGridView.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.EbiTrackAcquireOnChangeParametersGridView.Dock = System.Windows.Forms.DockStyle.Fill;
            this.EbiTrackAcquireOnChangeParametersGridView.Location = new System.Drawing.Point(0, 18);
            this.EbiTrackAcquireOnChangeParametersGridView.Margin = new System.Windows.Forms.Padding(0);
            this.EbiTrackAcquireOnChangeParametersGridView.Name = "EbiTrackAcquireOnChangeParametersGridView";
            this.EbiTrackAcquireOnChangeParametersGridView.RowHeadersVisible = false;
            this.EbiTrackAcquireOnChangeParametersGridView.Size = new System.Drawing.Size(323, 152);
            this.EbiTrackAcquireOnChangeParametersGridView.TabIndex = 3;
            this.EbiTrackAcquireOnChangeParametersGridView.CellValidating += new System.Windows.Forms.DataGridViewCellValidatingEventHandler(this.EbiTrack_CellValidating);
            // 
            // AcquireLabel
            // 
            this.AcquireLabel.AutoSize = true;
            this.AcquireLabel.Dock = System.Windows.Forms.DockStyle.Top;
            this.AcquireLabel.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.AcquireLabel.Location = new System.Drawing.Point(0, 0);
            this.AcquireLabel.Margin = new System.Windows.Forms.Padding(0);
            this.AcquireLabel.Name = "AcquireLabel";
            this.AcquireLabel.Padding = new System.Windows.Forms.Padding(0, 5, 0, 0);
            this.AcquireLabel.Size = new System.Drawing.Size(86, 18);
            this.AcquireLabel.TabIndex = 2;
            this.AcquireLabel.Text = "Change Settings";
            // 
            // PollTimePanel
            // 
            this.PollTimePanel.Controls.Add(this.PollTimeTextBox);
            this.PollTimePanel.Controls.Add(this.PollTimeLabel);
            this.PollTimePanel.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.PollTimePanel.Location = new System.Drawing.Point(0, 296);
            this.PollTimePanel.Margin = new System.Windows.Forms.Padding(5);
            this.PollTimePanel.Name = "PollTimePanel";
            this.PollTimePanel.Padding = new System.Windows.Forms.Padding(0, 5, 0, 0);
            this.PollTimePanel.Size = new System.Drawing.Size(323, 34);
            this.PollTimePanel.TabIndex = 7;
            this.PollTimePanel.Visible = false;
            // 
            // PollTimeTextBox
            // 
            this.PollTimeTextBox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.PollTimeTextBox.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.PollTimeTextBox.Location = new System.Drawing.Point(72, 5);
            this.PollTimeTextBox.Margin = new System.Windows.Forms.Padding(0);
            this.PollTimeTextBox.Name = "PollTimeTextBox";
            this.PollTimeTextBox.Size = new System.Drawing.Size(251, 20);
            this.PollTimeTextBox.TabIndex = 5;
            // 
            // PollTimeLabel
            // 
            this.PollTimeLabel.AutoSize = true;
            this.PollTimeLabel.Dock = System.Windows.Forms.DockStyle.Left;
            this.PollTimeLabel.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.PollTimeLabel.Location = new System.Drawing.Point(0, 5);
            this.PollTimeLabel.Margin = new System.Windows.Forms.Padding(0);
            this.PollTimeLabel.Name = "PollTimeLabel";
            this.PollTimeLabel.Size = new System.Drawing.Size(72, 13);
            this.PollTimeLabel.TabIndex = 4;
            this.PollTimeLabel.Text = "Poll Time (ms)";
            // 
            // DigitalConfigurationPanel
            // 
            this.DigitalConfigurationPanel.Controls.Add(this.DigitalConfigurationGroupBox);
            this.DigitalConfigurationPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.DigitalConfigurationPanel.Location = new System.Drawing.Point(0, 0);
            this.DigitalConfigurationPanel.Margin = new System.Windows.Forms.Padding(0);
            this.DigitalConfigurationPanel.Name = "DigitalConfigurationPanel";
            this.DigitalConfigurationPanel.Padding = new System.Windows.Forms.Padding(5, 0, 5, 0);
            this.DigitalConfigurationPanel.Size = new System.Drawing.Size(333, 350);
            this.DigitalConfigurationPanel.TabIndex = 2;
            // 
            // DigitalConfigurationGroupBox
            // 
            this.DigitalConfigurationGroupBox.Controls.Add(this.panel3);
            this.DigitalConfigurationGroupBox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.DigitalConfigurationGroupBox.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.DigitalConfigurationGroupBox.Location = new System.Drawing.Point(5, 0);
            this.DigitalConfigurationGroupBox.Name = "DigitalConfigurationGroupBox";
            this.DigitalConfigurationGroupBox.Size = new System.Drawing.Size(323, 350);
            this.DigitalConfigurationGroupBox.TabIndex = 2;
            this.DigitalConfigurationGroupBox.TabStop = false;
            this.DigitalConfigurationGroupBox.Text = "Digital";
            // 
            // panel3
            // 
            this.panel3.Controls.Add(this.DigitalGridView);
            this.panel3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel3.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.panel3.Location = new System.Drawing.Point(3, 20);
            this.panel3.Name = "panel3";
            this.panel3.Size = new System.Drawing.Size(317, 327);
            this.panel3.TabIndex = 2;
            // 
            // DigitalGridView
            // 
            this.DigitalGridView.AllowUserToAddRows = false;
            this.DigitalGridView.AllowUserToDeleteRows = false;
            this.DigitalGridView.AllowUserToResizeRows = false;
            this.DigitalGridView.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.DigitalGridView.BackgroundColor = System.Drawing.SystemColors.Window;
            this.DigitalGridView.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.DigitalGridView.Dock = System.Windows.Forms.DockStyle.Fill;
            this.DigitalGridView.Location = new System.Drawing.Point(0, 0);
            this.DigitalGridView.Margin = new System.Windows.Forms.Padding(5);
            this.DigitalGridView.Name = "DigitalGridView";
            this.DigitalGridView.RowHeadersVisible = false;
            this.DigitalGridView.RowTemplate.Height = 18;
            this.DigitalGridView.Size = new System.Drawing.Size(317, 327);
            this.DigitalGridView.TabIndex = 1;
            this.DigitalGridView.CellValidating += new System.Windows.Forms.DataGridViewCellValidatingEventHandler(this.DigitalGridView_CellValidating);
            // 
            // panel4
            // 
            this.panel4.Controls.Add(this.panel7);
            this.panel4.Controls.Add(this.panel6);
            this.panel4.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel4.Location = new System.Drawing.Point(0, 0);
            this.panel4.Name = "panel4";
            this.panel4.Size = new System.Drawing.Size(1000, 242);
            this.panel4.TabIndex = 0;
            // 
            // panel7
            // 
            this.panel7.Controls.Add(this.AnalogGridView);
            this.panel7.Controls.Add(this.AnalogLabel);
            this.panel7.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel7.Location = new System.Drawing.Point(0, 0);
            this.panel7.Name = "panel7";
            this.panel7.Padding = new System.Windows.Forms.Padding(5);
            this.panel7.Size = new System.Drawing.Size(898, 242);
            this.panel7.TabIndex = 1;
            // 
            // AnalogGridView
            // 
            this.AnalogGridView.AllowUserToAddRows = false;
            this.AnalogGridView.AllowUserToDeleteRows = false;
            this.AnalogGridView.AllowUserToResizeRows = false;
            this.AnalogGridView.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.AnalogGridView.BackgroundColor = System.Drawing.SystemColors.Window;
            this.AnalogGridView.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.AnalogGridView.Dock = System.Windows.Forms.DockStyle.Fill;
            this.AnalogGridView.Location = new System.Drawing.Point(5, 24);
            this.AnalogGridView.Name = "AnalogGridView";
            this.AnalogGridView.RowHeadersVisible = false;
            this.AnalogGridView.RowTemplate.Height = 18;
            this.AnalogGridView.Size = new System.Drawing.Size(888, 213);
            this.AnalogGridView.TabIndex = 1;
            this.AnalogGridView.CellToolTipTextNeeded += new System.Windows.Forms.DataGridViewCellToolTipTextNeededEventHandler(this.AnalogGridView_CellToolTipTextNeeded);
            this.AnalogGridView.CellValidating += new System.Windows.Forms.DataGridViewCellValidatingEventHandler(this.AnalogGridView_CellValidating);
            // 
            // AnalogLabel
            // 
            this.AnalogLabel.AutoSize = true;
            this.AnalogLabel.Dock = System.Windows.Forms.DockStyle.Top;
            this.AnalogLabel.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.AnalogLabel.Location = new System.Drawing.Point(5, 5);
            this.AnalogLabel.Name = "AnalogLabel";
            this.AnalogLabel.Padding = new System.Windows.Forms.Padding(0, 0, 0, 2);
            this.AnalogLabel.Size = new System.Drawing.Size(64, 19);
            this.AnalogLabel.TabIndex = 0;
            this.AnalogLabel.Text = "Analogue";
            // 
            // panel6
            // 
            this.panel6.Controls.Add(this.groupBox3);
            this.panel6.Controls.Add(this.SaveAsButton);
            this.panel6.Controls.Add(this.SaveButton);
            this.panel6.Controls.Add(this.NewConfigButton);
            this.panel6.Controls.Add(this.OpenButton);
            this.panel6.Controls.Add(this.SetConfigButton);
            this.panel6.Controls.Add(this.GetConfigButton);
            this.panel6.Dock = System.Windows.Forms.DockStyle.Right;
            this.panel6.Location = new System.Drawing.Point(898, 0);
            this.panel6.Name = "panel6";
            this.panel6.Size = new System.Drawing.Size(102, 242);
            this.panel6.TabIndex = 0;
            // 
            // groupBox3
            // 
            this.groupBox3.Location = new System.Drawing.Point(6, 82);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new System.Drawing.Size(92, 2);
            this.groupBox3.TabIndex = 1;
            this.groupBox3.TabStop = false;
            // 
            // SaveAsButton
            // 
            this.SaveAsButton.Location = new System.Drawing.Point(6, 179);
            this.SaveAsButton.Name = "SaveAsButton";
            this.SaveAsButton.Size = new System.Drawing.Size(92, 23);
            this.SaveAsButton.TabIndex = 0;
            this.SaveAsButton.Text = "Save As...";
            this.SaveAsButton.UseVisualStyleBackColor = true;
            this.SaveAsButton.Click += new System.EventHandler(this.SaveAsButton_Click);
            // 
            // SaveButton
            // 
            this.SaveButton.Enabled = false;
            this.SaveButton.Location = new System.Drawing.Point(6, 150);
            this.SaveButton.Name = "SaveButton";
            this.SaveButton.Size = new System.Drawing.Size(92, 23);
            this.SaveButton.TabIndex = 0;
            this.SaveButton.Text = "Save";
            this.SaveButton.UseVisualStyleBackColor = true;
            this.SaveButton.Click += new System.EventHandler(this.SaveButton_Click);
            // 
            // NewConfigButton
            // 
            this.NewConfigButton.Location = new System.Drawing.Point(6, 92);
            this.NewConfigButton.Name = "NewConfigButton";
            this.NewConfigButton.Size = new System.Drawing.Size(92, 23);
            this.NewConfigButton.TabIndex = 0;
            this.NewConfigButton.Text = "New";
            this.NewConfigButton.UseVisualStyleBackColor = true;
            this.NewConfigButton.Click += new System.EventHandler(this.NewConfigButton_Click);
            // 
            // OpenButton
            // 
            this.OpenButton.Location = new System.Drawing.Point(6, 121);
            this.OpenButton.Name = "OpenButton";
            this.OpenButton.Size = new System.Drawing.Size(92, 23);
            this.OpenButton.TabIndex = 0;
            this.OpenButton.Text = "Open...";
            this.OpenButton.UseVisualStyleBackColor = true;
            this.OpenButton.Click += new System.EventHandler(this.OpenButton_Click);
            // 
            // SetConfigButton
            // 
            this.SetConfigButton.Location = new System.Drawing.Point(6, 53);
            this.SetConfigButton.Name = "SetConfigButton";
            this.SetConfigButton.Size = new System.Drawing.Size(92, 23);
            this.SetConfigButton.TabIndex = 0;
            this.SetConfigButton.Text = "Set";
            this.SetConfigButton.UseVisualStyleBackColor = true;
            this.SetConfigButton.Click += new System.EventHandler(this.SetButton_Click);
            // 
            // GetConfigButton
            // 
            this.GetConfigButton.Location = new System.Drawing.Point(6, 24);
            this.GetConfigButton.Name = "GetConfigButton";
            this.GetConfigButton.Size = new System.Drawing.Size(92, 23);
            this.GetConfigButton.TabIndex = 0;
            this.GetConfigButton.Text = "Get";
            this.GetConfigButton.UseVisualStyleBackColor = true;
            this.GetConfigButton.Click += new System.EventHandler(this.GetButton_Click);
            // 
            // CommandsTabPage
            // 
            this.CommandsTabPage.Controls.Add(this.groupBox5);
            this.CommandsTabPage.Controls.Add(this.FirmwareGroupBox);
            this.CommandsTabPage.Controls.Add(this.groupBox4);
            this.CommandsTabPage.Controls.Add(this.groupBox2);
            this.CommandsTabPage.Controls.Add(this.groupBox1);
            this.CommandsTabPage.Location = new System.Drawing.Point(4, 22);
            this.CommandsTabPage.Name = "CommandsTabPage";
            this.CommandsTabPage.Size = new System.Drawing.Size(1000, 612);
            this.CommandsTabPage.TabIndex = 3;
            this.CommandsTabPage.Text = "Commands";
            this.CommandsTabPage.UseVisualStyleBackColor = true;
            // 
            // groupBox5
            // 
            this.groupBox5.Controls.Add(this.RestartCommsButton);
            this.groupBox5.Controls.Add(this.ClearCommsQueueButton);
            this.groupBox5.Location = new System.Drawing.Point(8, 164);
            this.groupBox5.Name = "groupBox5";
            this.groupBox5.Size = new System.Drawing.Size(259, 58);
            this.groupBox5.TabIndex = 4;
            this.groupBox5.TabStop = false;
            this.groupBox5.Text = "Comms";
            // 
            // RestartCommsButton
            // 
            this.RestartCommsButton.Location = new System.Drawing.Point(7, 19);
            this.RestartCommsButton.Name = "RestartCommsButton";
            this.RestartCommsButton.Size = new System.Drawing.Size(116, 23);
            this.RestartCommsButton.TabIndex = 0;
            this.RestartCommsButton.Text = "Restart Comms";
            this.RestartCommsButton.UseVisualStyleBackColor = true;
            this.RestartCommsButton.Click += new System.EventHandler(this.RestartCommsButton_Click);
            // 
            // ClearCommsQueueButton
            // 
            this.ClearCommsQueueButton.Location = new System.Drawing.Point(135, 19);
            this.ClearCommsQueueButton.Name = "ClearCommsQueueButton";
            this.ClearCommsQueueButton.Size = new System.Drawing.Size(116, 23);
            this.ClearCommsQueueButton.TabIndex = 0;
            this.ClearCommsQueueButton.Text = "Clear Comms Queue";
            this.ClearCommsQueueButton.UseVisualStyleBackColor = true;
            this.ClearCommsQueueButton.Click += new System.EventHandler(this.ClearCommsQueueButton_Click);
            // 
            // FirmwareGroupBox
            // 
            this.FirmwareGroupBox.Controls.Add(this.FirmwareActiveLabel);
            this.FirmwareGroupBox.Controls.Add(this.label20);
            this.FirmwareGroupBox.Controls.Add(this.FirmwareFileLabel);
            this.FirmwareGroupBox.Controls.Add(this.label19);
            this.FirmwareGroupBox.Controls.Add(this.UpgradeMessageLabel);
            this.FirmwareGroupBox.Controls.Add(this.FirmwareFilenameLabel);
            this.FirmwareGroupBox.Controls.Add(this.UpgradeButton);
            this.FirmwareGroupBox.Controls.Add(this.FirmwareSelectButton);
            this.FirmwareGroupBox.Location = new System.Drawing.Point(8, 238);
            this.FirmwareGroupBox.Name = "FirmwareGroupBox";
            this.FirmwareGroupBox.Size = new System.Drawing.Size(574, 126);
            this.FirmwareGroupBox.TabIndex = 3;
            this.FirmwareGroupBox.TabStop = false;
            this.FirmwareGroupBox.Text = "Firmware Upgrade";
            // 
            // FirmwareActiveLabel
            // 
            this.FirmwareActiveLabel.AutoSize = true;
            this.FirmwareActiveLabel.Location = new System.Drawing.Point(117, 68);
            this.FirmwareActiveLabel.Name = "FirmwareActiveLabel";
            this.FirmwareActiveLabel.Size = new System.Drawing.Size(25, 13);
            this.FirmwareActiveLabel.TabIndex = 3;
            this.FirmwareActiveLabel.Text = "???";
            this.FirmwareActiveLabel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // label20
            // 
            this.label20.AutoSize = true;
            this.label20.Location = new System.Drawing.Point(94, 44);
            this.label20.Name = "label20";
            this.label20.Size = new System.Drawing.Size(75, 13);
            this.label20.TabIndex = 3;
            this.label20.Text = "Active Version";
            // 
            // FirmwareFileLabel
            // 
            this.FirmwareFileLabel.AutoSize = true;
            this.FirmwareFileLabel.Location = new System.Drawing.Point(214, 68);
            this.FirmwareFileLabel.Name = "FirmwareFileLabel";
            this.FirmwareFileLabel.Size = new System.Drawing.Size(25, 13);
            this.FirmwareFileLabel.TabIndex = 3;
            this.FirmwareFileLabel.Text = "???";
            this.FirmwareFileLabel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // label19
            // 
            this.label19.AutoSize = true;
            this.label19.Location = new System.Drawing.Point(197, 44);
            this.label19.Name = "label19";
            this.label19.Size = new System.Drawing.Size(61, 13);
            this.label19.TabIndex = 3;
            this.label19.Text = "File Version";
            // 
            // UpgradeMessageLabel
            // 
            this.UpgradeMessageLabel.AutoSize = true;
            this.UpgradeMessageLabel.Location = new System.Drawing.Point(94, 97);
            this.UpgradeMessageLabel.Name = "UpgradeMessageLabel";
            this.UpgradeMessageLabel.Size = new System.Drawing.Size(85, 13);
            this.UpgradeMessageLabel.TabIndex = 2;
            this.UpgradeMessageLabel.Text = "Install Messages";
            // 
            // FirmwareFilenameLabel
            // 
            this.FirmwareFilenameLabel.AutoSize = true;
            this.FirmwareFilenameLabel.Location = new System.Drawing.Point(94, 24);
            this.FirmwareFilenameLabel.Name = "FirmwareFilenameLabel";
            this.FirmwareFilenameLabel.Size = new System.Drawing.Size(94, 13);
            this.FirmwareFilenameLabel.TabIndex = 2;
            this.FirmwareFilenameLabel.Text = "Firmware Filename";
            // 
            // UpgradeButton
            // 
            this.UpgradeButton.Enabled = false;
            this.UpgradeButton.Location = new System.Drawing.Point(7, 92);
            this.UpgradeButton.Name = "UpgradeButton";
            this.UpgradeButton.Size = new System.Drawing.Size(76, 23);
            this.UpgradeButton.TabIndex = 0;
            this.UpgradeButton.Text = "Upgrade";
            this.UpgradeButton.UseVisualStyleBackColor = true;
            this.UpgradeButton.Click += new System.EventHandler(this.UpgradeButton_Click);
            // 
            // FirmwareSelectButton
            // 
            this.FirmwareSelectButton.Location = new System.Drawing.Point(6, 19);
            this.FirmwareSelectButton.Name = "FirmwareSelectButton";
            this.FirmwareSelectButton.Size = new System.Drawing.Size(75, 23);
            this.FirmwareSelectButton.TabIndex = 0;
            this.FirmwareSelectButton.Text = "Select File...";
            this.FirmwareSelectButton.UseVisualStyleBackColor = true;
            this.FirmwareSelectButton.Click += new System.EventHandler(this.FirmwareSelectButton_Click);
            // 
            // groupBox4
            // 
            this.groupBox4.Controls.Add(this.RebootButton);
            this.groupBox4.Location = new System.Drawing.Point(319, 90);
            this.groupBox4.Name = "groupBox4";
            this.groupBox4.Size = new System.Drawing.Size(263, 58);
            this.groupBox4.TabIndex = 2;
            this.groupBox4.TabStop = false;
            this.groupBox4.Text = "Restart";
            // 
            // RebootButton
            // 
            this.RebootButton.Location = new System.Drawing.Point(11, 19);
            this.RebootButton.Name = "RebootButton";
            this.RebootButton.Size = new System.Drawing.Size(116, 23);
            this.RebootButton.TabIndex = 0;
            this.RebootButton.Text = "Reboot";
            this.RebootButton.UseVisualStyleBackColor = true;
            this.RebootButton.Click += new System.EventHandler(this.RebootButton_Click);
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.DefaultConfigButton);
            this.groupBox2.Controls.Add(this.EraseSdCardButton);
            this.groupBox2.Location = new System.Drawing.Point(8, 90);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(259, 58);
            this.groupBox2.TabIndex = 2;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "Re-Initialisation";
            // 
            // DefaultConfigButton
            // 
            this.DefaultConfigButton.Location = new System.Drawing.Point(7, 19);
            this.DefaultConfigButton.Name = "DefaultConfigButton";
            this.DefaultConfigButton.Size = new System.Drawing.Size(116, 23);
            this.DefaultConfigButton.TabIndex = 0;
            this.DefaultConfigButton.Text = "Default Config";
            this.DefaultConfigButton.UseVisualStyleBackColor = true;
            this.DefaultConfigButton.Click += new System.EventHandler(this.DefaultConfigButton_Click);
            // 
            // EraseSdCardButton
            // 
            this.EraseSdCardButton.Location = new System.Drawing.Point(135, 19);
            this.EraseSdCardButton.Name = "EraseSdCardButton";
            this.EraseSdCardButton.Size = new System.Drawing.Size(116, 23);
            this.EraseSdCardButton.TabIndex = 0;
            this.EraseSdCardButton.Text = "Erase Database";
            this.EraseSdCardButton.UseVisualStyleBackColor = true;
            this.EraseSdCardButton.Click += new System.EventHandler(this.EraseSdCardButton_Click);
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.SetTimeDateTimePicker);
            this.groupBox1.Controls.Add(this.SetTimeComputerButton);
            this.groupBox1.Controls.Add(this.SetTimeSyncButton);
            this.groupBox1.Controls.Add(this.SetTimeButton);
            this.groupBox1.Location = new System.Drawing.Point(8, 15);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(574, 57);
            this.groupBox1.TabIndex = 1;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Time";
            // 
            // SetTimeDateTimePicker
            // 
            this.SetTimeDateTimePicker.CustomFormat = LoggerStatusDateFormat;
            this.SetTimeDateTimePicker.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.SetTimeDateTimePicker.Location = new System.Drawing.Point(7, 21);
            this.SetTimeDateTimePicker.Name = "SetTimeDateTimePicker";
            this.SetTimeDateTimePicker.Size = new System.Drawing.Size(163, 20);
            this.SetTimeDateTimePicker.TabIndex = 1;
            // 
            // SetTimeComputerButton
            // 
            this.SetTimeComputerButton.Location = new System.Drawing.Point(322, 20);
            this.SetTimeComputerButton.Name = "SetTimeComputerButton";
            this.SetTimeComputerButton.Size = new System.Drawing.Size(116, 23);
            this.SetTimeComputerButton.TabIndex = 0;
            this.SetTimeComputerButton.Text = "Set Current Time";
            this.SetTimeComputerButton.UseVisualStyleBackColor = true;
            this.SetTimeComputerButton.Click += new System.EventHandler(this.SetTimeComputerButton_Click);
            // 
            // SetTimeSyncButton
            // 
            this.SetTimeSyncButton.Location = new System.Drawing.Point(444, 20);
            this.SetTimeSyncButton.Name = "SetTimeSyncButton";
            this.SetTimeSyncButton.Size = new System.Drawing.Size(116, 23);
            this.SetTimeSyncButton.TabIndex = 0;
            this.SetTimeSyncButton.Text = "Sync to NTP Now";
            this.SetTimeSyncButton.UseVisualStyleBackColor = true;
            this.SetTimeSyncButton.Click += new System.EventHandler(this.SetTimeSyncButton_Click);
            // 
            // SetTimeButton
            // 
            this.SetTimeButton.Location = new System.Drawing.Point(176, 20);
            this.SetTimeButton.Name = "SetTimeButton";
            this.SetTimeButton.Size = new System.Drawing.Size(75, 23);
            this.SetTimeButton.TabIndex = 0;
            this.SetTimeButton.Text = "Set Time";
            this.SetTimeButton.UseVisualStyleBackColor = true;
            this.SetTimeButton.Click += new System.EventHandler(this.SetTimeButton_Click);
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.toolStrip1);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel1.Location = new System.Drawing.Point(0, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(1008, 35);
            this.panel1.TabIndex = 0;
            // 
            // toolStrip1
            // 
            this.toolStrip1.BackColor = System.Drawing.SystemColors.Control;
            this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.UsbButton,
            this.TcpButton,
            this.toolStripSeparator1,
            this.ConnectionToolStripLabel,
            this.AddressComboBox,
            this.IpAddressTextBox,
            this.toolStripSeparator2,
            this.ConnectButton,
            this.RXToolStripLabel,
            this.TXToolStripLabel,
            this.ConnectionLabel});
            this.toolStrip1.Location = new System.Drawing.Point(0, 0);
            this.toolStrip1.Name = "toolStrip1";
            this.toolStrip1.Size = new System.Drawing.Size(1008, 25);
            this.toolStrip1.TabIndex = 0;
            this.toolStrip1.Text = "toolStrip1";
            // 
            // UsbButton
            // 
            this.UsbButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.UsbButton.Image = ((System.Drawing.Image)(resources.GetObject("UsbButton.Image")));
            this.UsbButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.UsbButton.Name = "UsbButton";
            this.UsbButton.Size = new System.Drawing.Size(30, 22);
            this.UsbButton.Text = "USB";
            this.UsbButton.Click += new System.EventHandler(this.UsbButton_Click);
            // 
            // TcpButton
            // 
            this.TcpButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.TcpButton.Image = ((System.Drawing.Image)(resources.GetObject("TcpButton.Image")));
            this.TcpButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.TcpButton.Name = "TcpButton";
            this.TcpButton.Size = new System.Drawing.Size(30, 22);
            this.TcpButton.Text = "TCP";
            this.TcpButton.Click += new System.EventHandler(this.TcpButton_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(6, 25);
            // 
            // ConnectionToolStripLabel
            // 
            this.ConnectionToolStripLabel.Name = "ConnectionToolStripLabel";
            this.ConnectionToolStripLabel.Size = new System.Drawing.Size(88, 22);
            this.ConnectionToolStripLabel.Text = "Serial/IP address";
            // 
            // AddressComboBox
            // 
            this.AddressComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.AddressComboBox.Name = "AddressComboBox";
            this.AddressComboBox.Size = new System.Drawing.Size(255, 25);
            this.AddressComboBox.Visible = false;
            this.AddressComboBox.Click += new System.EventHandler(this.AddressComboBox_Click);
            // 
            // IpAddressTextBox
            // 
            this.IpAddressTextBox.Name = "IpAddressTextBox";
            this.IpAddressTextBox.Size = new System.Drawing.Size(LedFlashIntervalMs, 25);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new System.Drawing.Size(6, 25);
            // 
            // ConnectButton
            // 
            this.ConnectButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.ConnectButton.Image = ((System.Drawing.Image)(resources.GetObject("ConnectButton.Image")));
            this.ConnectButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.ConnectButton.Name = "ConnectButton";
            this.ConnectButton.Size = new System.Drawing.Size(51, 22);
            this.ConnectButton.Text = "Connect";
            this.ConnectButton.Click += new System.EventHandler(this.ConnectButton_Click);
            // 
            // RXToolStripLabel
            // 
            this.RXToolStripLabel.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.RXToolStripLabel.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.RXToolStripLabel.Name = "RXToolStripLabel";
            this.RXToolStripLabel.Size = new System.Drawing.Size(22, 22);
            this.RXToolStripLabel.Text = "RX";
            // 
            // TXToolStripLabel
            // 
            this.TXToolStripLabel.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.TXToolStripLabel.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.TXToolStripLabel.ForeColor = System.Drawing.SystemColors.ControlText;
            this.TXToolStripLabel.Name = "TXToolStripLabel";
            this.TXToolStripLabel.Size = new System.Drawing.Size(21, 22);
            this.TXToolStripLabel.Text = "TX";
            // 
            // ConnectionLabel
            // 
            this.ConnectionLabel.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.ConnectionLabel.Name = "ConnectionLabel";
            this.ConnectionLabel.Size = new System.Drawing.Size(71, 22);
            this.ConnectionLabel.Text = "Disconnected";
            // 
            // panel10
            // 
            this.panel10.Controls.Add(this.OptionTabControl);
            this.panel10.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel10.Location = new System.Drawing.Point(0, 0);
            this.panel10.Name = "panel10";
            this.panel10.Size = new System.Drawing.Size(1008, 638);
            this.panel10.TabIndex = 2;
            // 
            // panel12
            // 
            this.panel12.Controls.Add(this.panel10);
            this.panel12.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel12.Location = new System.Drawing.Point(0, 35);
            this.panel12.Name = "panel12";
            this.panel12.Size = new System.Drawing.Size(1008, 638);
            this.panel12.TabIndex = 4;
            // 
            // notifyIcon1
            // 
            this.notifyIcon1.Text = "notifyIcon1";
            this.notifyIcon1.Visible = true;
            // 
            // timer1
            // 
            this.timer1.Mode = dPanel.Utility.TimerMode.Periodic;
            this.timer1.Period = 1;
            this.timer1.Resolution = 1;
            this.timer1.SynchronizingObject = null;
            // 
            // timer2
            // 
            this.timer2.Mode = dPanel.Utility.TimerMode.Periodic;
            this.timer2.Period = 1;
            this.timer2.Resolution = 1;
            this.timer2.SynchronizingObject = null;
            // 
            // Form1
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1008, 673);
            this.Controls.Add(this.panel12);
            this.Controls.Add(this.panel1);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MinimumSize = new System.Drawing.Size(785, 520);
            this.Name = "Form1";
            this.Text = "dPanel";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.Form1_FormClosing);
            this.Load += new System.EventHandler(this.Form1_Load);
            this.OptionTabControl.ResumeLayout(false);
            this.RealTimeTabPage.ResumeLayout(false);
            this.RealTimeStatusSplitter.Panel1.ResumeLayout(false);
            this.RealTimeStatusSplitter.Panel1.PerformLayout();
            this.RealTimeStatusSplitter.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.RealTimeStatusSplitter)).EndInit();
            this.RealTimeStatusSplitter.ResumeLayout(false);
            this.LoggerStatusBigGroupBox.ResumeLayout(false);
            this.LoggerStatusBigGroupBox.PerformLayout();
            this.LoggerStatusPanel.ResumeLayout(false);
            this.LoggerGroupBox.ResumeLayout(false);
            this.LoggerGroupBox.PerformLayout();
            this.GprsGroupBox.ResumeLayout(false);
            this.GprsGroupBox.PerformLayout();
            this.GsmGroupBox.ResumeLayout(false);
            this.GsmGroupBox.PerformLayout();
            this.ServerGroupBox.ResumeLayout(false);
            this.ServerGroupBox.PerformLayout();
            this.FtpGroupBox.ResumeLayout(false);
            this.FtpGroupBox.PerformLayout();
            this.NtpGroupBox.ResumeLayout(false);
            this.NtpGroupBox.PerformLayout();
            this.VersionGroupBox.ResumeLayout(false);
            this.VersionGroupBox.PerformLayout();
            this.ClientGroupBox.ResumeLayout(false);
            this.ClientGroupBox.PerformLayout();
            this.RealTimeTabControl.ResumeLayout(false);
            this.LoggerTabPage.ResumeLayout(false);
            this.LiveLoggerDataSplitter.Panel1.ResumeLayout(false);
            this.LiveLoggerDataSplitter.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.LiveLoggerDataSplitter)).EndInit();
            this.LiveLoggerDataSplitter.ResumeLayout(false);
            this.RealTimeCheckBoxesSplitter.Panel1.ResumeLayout(false);
            this.RealTimeCheckBoxesSplitter.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.RealTimeCheckBoxesSplitter)).EndInit();
            this.RealTimeCheckBoxesSplitter.ResumeLayout(false);
            this.tableLayoutPanel4.ResumeLayout(false);
            this.tableLayoutPanel4.PerformLayout();
            this.groupBox7.ResumeLayout(false);
            this.tableLayoutPanel3.ResumeLayout(false);
            this.tableLayoutPanel3.PerformLayout();
            this.groupBox8.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.RealTimeSpeedTrackBar)).EndInit();
            this.EbiTrackTabPage.ResumeLayout(false);
            this.EbiTrackTableLayoutPanel.ResumeLayout(false);
            this.EbiTrackGroupBox1.ResumeLayout(false);
            this.EbiTrackGroupBox2.ResumeLayout(false);
            this.EbiTrackGroupBox3.ResumeLayout(false);
            this.EbiTrackGroupBox4.ResumeLayout(false);
            this.EbiTrackGroupBox5.ResumeLayout(false);
            this.EbiTrackGroupBox6.ResumeLayout(false);
            this.EbiTrackGroupBox7.ResumeLayout(false);
            this.EbiTrackGroupBox8.ResumeLayout(false);
            this.HistoricTabPage.ResumeLayout(false);
            this.HistoricTabControl.ResumeLayout(false);
            this.HistoricAnalogTabPage.ResumeLayout(false);
            this.HistoricAnalogSplitContainer.Panel1.ResumeLayout(false);
            this.HistoricAnalogSplitContainer.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.HistoricAnalogSplitContainer)).EndInit();
            this.HistoricAnalogSplitContainer.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.AnalogHistoricChart)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.AnalogueDataGridView)).EndInit();
            this.HistoricAnalogueOptionsPanel.ResumeLayout(false);
            this.HistoricAnalogueOptionsPanel.PerformLayout();
            this.HistoricCapturesTabPage.ResumeLayout(false);
            this.HistoricCapturesLeftRightSplitter.Panel1.ResumeLayout(false);
            this.HistoricCapturesLeftRightSplitter.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.HistoricCapturesLeftRightSplitter)).EndInit();
            this.HistoricCapturesLeftRightSplitter.ResumeLayout(false);
            this.splitContainer2.Panel1.ResumeLayout(false);
            this.splitContainer2.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer2)).EndInit();
            this.splitContainer2.ResumeLayout(false);
            this.ViewHistoricSetupAndListSplitterPanel.Panel1.ResumeLayout(false);
            this.ViewHistoricSetupAndListSplitterPanel.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.ViewHistoricSetupAndListSplitterPanel)).EndInit();
            this.ViewHistoricSetupAndListSplitterPanel.ResumeLayout(false);
            this.panel14.ResumeLayout(false);
            this.panel14.PerformLayout();
            this.groupBox9.ResumeLayout(false);
            this.tableLayoutPanel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.HistoricCapturesGridView)).EndInit();
            this.panel15.ResumeLayout(false);
            this.panel15.PerformLayout();
            this.CapturesRawDataGroupBox.ResumeLayout(false);
            this.tableLayoutPanel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.CaptureAnalogDataGridView)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.HistoricCapturesChart)).EndInit();
            this.HistoricDigitalTabPage.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.DigitalDataGridView)).EndInit();
            this.HistoricEbiTrackTabPage.ResumeLayout(false);
            this.HistoricEbiTrackPanel.ResumeLayout(false);
            this.HistoricEbiTrackSplitContainer.Panel1.ResumeLayout(false);
            this.HistoricEbiTrackSplitContainer.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.HistoricEbiTrackSplitContainer)).EndInit();
            this.HistoricEbiTrackSplitContainer.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.EbiTrackChart)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.EbiTrackDataGridView)).EndInit();
            this.HistoricEbiTrackOptionsPanel.ResumeLayout(false);
            this.panel8.ResumeLayout(false);
            this.panel9.ResumeLayout(false);
            this.HistoricSyslogTabPage.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.SyslogDataGridView)).EndInit();
            this.panel2.ResumeLayout(false);
            this.panel2.PerformLayout();
            this.ConfigTabPage.ResumeLayout(false);
            this.ConfigTabPanel.ResumeLayout(false);
            this.GeneralPanel.ResumeLayout(false);
            this.splitCapturesAndGeneral.Panel1.ResumeLayout(false);
            this.splitCapturesAndGeneral.Panel1.PerformLayout();
            this.splitCapturesAndGeneral.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitCapturesAndGeneral)).EndInit();
            this.splitCapturesAndGeneral.ResumeLayout(false);
            this.groupBox6.ResumeLayout(false);
            this.groupBox6.PerformLayout();
            this.panel13.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.CapturesGridView)).EndInit();
            this.panel11.ResumeLayout(false);
            this.GeneralTreeGroupBox.ResumeLayout(false);
            this.panel5.ResumeLayout(false);
            this.EbiTrackConfigurationPanel.ResumeLayout(false);
            this.EbiTrackGroupBox.ResumeLayout(false);
            this.EbiTrackConfigPanel.ResumeLayout(false);
            this.EbiTrackSplitContainer.Panel1.ResumeLayout(false);
            this.EbiTrackSplitContainer.Panel1.PerformLayout();
            this.EbiTrackSplitContainer.Panel2.ResumeLayout(false);
            this.EbiTrackSplitContainer.Panel2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.EbiTrackSplitContainer)).EndInit();
            this.EbiTrackSplitContainer.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.EbiTrackUnitGridView)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.EbiTrackAcquireOnChangeParametersGridView)).EndInit();
            this.PollTimePanel.ResumeLayout(false);
            this.PollTimePanel.PerformLayout();
            this.DigitalConfigurationPanel.ResumeLayout(false);
            this.DigitalConfigurationGroupBox.ResumeLayout(false);
            this.panel3.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.DigitalGridView)).EndInit();
            this.panel4.ResumeLayout(false);
            this.panel7.ResumeLayout(false);
            this.panel7.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.AnalogGridView)).EndInit();
            this.panel6.ResumeLayout(false);
            this.CommandsTabPage.ResumeLayout(false);
            this.groupBox5.ResumeLayout(false);
            this.FirmwareGroupBox.ResumeLayout(false);
            this.FirmwareGroupBox.PerformLayout();
            this.groupBox4.ResumeLayout(false);
            this.groupBox2.ResumeLayout(false);
            this.groupBox1.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            this.panel10.ResumeLayout(false);
            this.panel12.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.TabControl OptionTabControl;
        private System.Windows.Forms.TabPage RealTimeTabPage;
        private System.Windows.Forms.SplitContainer RealTimeStatusSplitter;
        private System.Windows.Forms.GroupBox LoggerStatusBigGroupBox;
        private System.Windows.Forms.Panel LoggerStatusPanel;
        private System.Windows.Forms.GroupBox LoggerGroupBox;
        private System.Windows.Forms.Label IntTempStaticLabel;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.Label label12;
        private System.Windows.Forms.Label label13;
        private System.Windows.Forms.Label label34;
        private System.Windows.Forms.Label label33;
        private System.Windows.Forms.Label label15;
        private System.Windows.Forms.Label SlaveStartupLabel;
        private System.Windows.Forms.Label SlaveStateLabel;
        private System.Windows.Forms.Label MasterStartupLabel;
        private System.Windows.Forms.Label ExtSram2Label;
        private System.Windows.Forms.Label label16;
        private System.Windows.Forms.Label ExtSram1Label;
        private System.Windows.Forms.Label LoggerIntTempLabel;
        private System.Windows.Forms.Label IntSramLabel;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label LoggerVcc15Label;
        private System.Windows.Forms.Label SdCardLabel;
        private System.Windows.Forms.GroupBox GprsGroupBox;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.Label label14;
        private System.Windows.Forms.Label GprsIpLabel;
        private System.Windows.Forms.Label GprsDnsLabel;
        private System.Windows.Forms.GroupBox GsmGroupBox;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.Label GsmRegLabel;
        private System.Windows.Forms.Label GsmOperLabel;
        private System.Windows.Forms.Label label36;
        private System.Windows.Forms.Label ModemStateLabel;
        private System.Windows.Forms.Label GsmSignalLabel;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Label ModemLastPowerupLabel;
        private System.Windows.Forms.GroupBox ServerGroupBox;
        private System.Windows.Forms.Label label25;
        private System.Windows.Forms.Label label26;
        private System.Windows.Forms.Label MimosaSrvStateLabel;
        private System.Windows.Forms.Label MimosaSrvCallingIpLabel;
        private System.Windows.Forms.GroupBox FtpGroupBox;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label FtpStateLabel;
        private System.Windows.Forms.Label label32;
        private System.Windows.Forms.Label label29;
        private System.Windows.Forms.Label label30;
        private System.Windows.Forms.Label FtpUpgradeTimeLabel;
        private System.Windows.Forms.Label label31;
        private System.Windows.Forms.Label FtpDownloadTimeLabel;
        private System.Windows.Forms.Label FtpRetriesLabel;
        private System.Windows.Forms.Label FtpTimeoutLabel;
        private System.Windows.Forms.GroupBox NtpGroupBox;
        private System.Windows.Forms.Label label40;
        private System.Windows.Forms.Label NtpStateLabel;
        private System.Windows.Forms.Label NtpLastTimeLabel;
        private System.Windows.Forms.Label label38;
        private System.Windows.Forms.GroupBox VersionGroupBox;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label MasterVersionLabel;
        private System.Windows.Forms.Label SlaveVersionLabel;
        private System.Windows.Forms.GroupBox ClientGroupBox;
        private System.Windows.Forms.Label label28;
        private System.Windows.Forms.Label MimosaStateLabel;
        private System.Windows.Forms.Label label22;
        private System.Windows.Forms.Label label27;
        private System.Windows.Forms.Label label23;
        private System.Windows.Forms.Label label24;
        private System.Windows.Forms.Label label35;
        private System.Windows.Forms.Label MimosaSendStateLabel;
        private System.Windows.Forms.Label MimosaEventCountLabel;
        private System.Windows.Forms.Label MimosaRetriesLabel;
        private System.Windows.Forms.Label MimosaTimeoutLabel;
        private System.Windows.Forms.Label MimosaClientLastConnectLabel;
        private System.Windows.Forms.TabControl RealTimeTabControl;
        private System.Windows.Forms.TabPage LoggerTabPage;
        private System.Windows.Forms.SplitContainer LiveLoggerDataSplitter;
        private System.Windows.Forms.SplitContainer RealTimeCheckBoxesSplitter;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel4;
        private System.Windows.Forms.GroupBox groupBox7;
        private System.Windows.Forms.CheckedListBox RealTimeDigitalListBox;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel3;
        private System.Windows.Forms.GroupBox groupBox8;
        private System.Windows.Forms.CheckedListBox RealTimeCapturesListBox;
        private System.Windows.Forms.Label label39;
        private System.Windows.Forms.TrackBar RealTimeSpeedTrackBar;
        private ScrollingGraph ScrollingAnalogueGraphs;
        private System.Windows.Forms.TabPage EbiTrackTabPage;
        private System.Windows.Forms.TableLayoutPanel EbiTrackTableLayoutPanel;
        private System.Windows.Forms.GroupBox EbiTrackGroupBox1;
        private dPanel.UI.RealTimeEbiTrackControl realTimeEbiTrackControl1;
        private System.Windows.Forms.GroupBox EbiTrackGroupBox2;
        private dPanel.UI.RealTimeEbiTrackControl realTimeEbiTrackControl2;
        private System.Windows.Forms.GroupBox EbiTrackGroupBox3;
        private dPanel.UI.RealTimeEbiTrackControl realTimeEbiTrackControl3;
        private System.Windows.Forms.GroupBox EbiTrackGroupBox4;
        private dPanel.UI.RealTimeEbiTrackControl realTimeEbiTrackControl4;
        private System.Windows.Forms.GroupBox EbiTrackGroupBox5;
        private dPanel.UI.RealTimeEbiTrackControl realTimeEbiTrackControl5;
        private System.Windows.Forms.GroupBox EbiTrackGroupBox6;
        private dPanel.UI.RealTimeEbiTrackControl realTimeEbiTrackControl6;
        private System.Windows.Forms.GroupBox EbiTrackGroupBox7;
        private dPanel.UI.RealTimeEbiTrackControl realTimeEbiTrackControl7;
        private System.Windows.Forms.GroupBox EbiTrackGroupBox8;
        private dPanel.UI.RealTimeEbiTrackControl realTimeEbiTrackControl8;
        private System.Windows.Forms.TabPage HistoricTabPage;
        private System.Windows.Forms.TabControl HistoricTabControl;
        private System.Windows.Forms.TabPage HistoricAnalogTabPage;
        private System.Windows.Forms.SplitContainer HistoricAnalogSplitContainer;
        private System.Windows.Forms.DataVisualization.Charting.Chart AnalogHistoricChart;
        private System.Windows.Forms.DataGridView AnalogueDataGridView;
        private System.Windows.Forms.Panel HistoricAnalogueOptionsPanel;
        private System.Windows.Forms.ComboBox HistoricChannelComboBox;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TabPage HistoricCapturesTabPage;
        private System.Windows.Forms.SplitContainer HistoricCapturesLeftRightSplitter;
        private System.Windows.Forms.SplitContainer splitContainer2;
        private System.Windows.Forms.SplitContainer ViewHistoricSetupAndListSplitterPanel;
        private System.Windows.Forms.Panel panel14;
        private System.Windows.Forms.Label label37;
        private System.Windows.Forms.ComboBox CapturesListBox;
        private System.Windows.Forms.GroupBox groupBox9;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private System.Windows.Forms.DataGridView HistoricCapturesGridView;
        private System.Windows.Forms.Panel panel15;
        private System.Windows.Forms.CheckBox RecordedCapturesNRCheckbox;
        private System.Windows.Forms.CheckBox RecordedCapturesRNCheckbox;
        private System.Windows.Forms.CheckBox RecordedCapturesInvalidCheckbox;
        private System.Windows.Forms.GroupBox CapturesRawDataGroupBox;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel2;
        private System.Windows.Forms.DataGridView CaptureAnalogDataGridView;
        private System.Windows.Forms.DataVisualization.Charting.Chart HistoricCapturesChart;
        private System.Windows.Forms.TabPage HistoricDigitalTabPage;
        private System.Windows.Forms.DataGridView DigitalDataGridView;
        private System.Windows.Forms.TabPage HistoricEbiTrackTabPage;
        private System.Windows.Forms.Panel HistoricEbiTrackPanel;
        private System.Windows.Forms.SplitContainer HistoricEbiTrackSplitContainer;
        private System.Windows.Forms.DataVisualization.Charting.Chart EbiTrackChart;
        private System.Windows.Forms.DataGridView EbiTrackDataGridView;
        private System.Windows.Forms.Panel HistoricEbiTrackOptionsPanel;
        private System.Windows.Forms.Panel panel8;
        private System.Windows.Forms.ComboBox EbiTrackChannelComboBox;
        private System.Windows.Forms.Label EbiTrackChannelLabel;
        private System.Windows.Forms.Panel panel9;
        private System.Windows.Forms.ComboBox EbiTrackUnitComboBox;
        private System.Windows.Forms.Label EbiTrackUnitLabel;
        private System.Windows.Forms.TabPage HistoricSyslogTabPage;
        private System.Windows.Forms.DataGridView SyslogDataGridView;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.Label label21;
        private System.Windows.Forms.DateTimePicker EndTimeDateTimePicker;
        private System.Windows.Forms.DateTimePicker StartTimeDateTimePicker;
        private System.Windows.Forms.Label label18;
        private System.Windows.Forms.Label label17;
        private System.Windows.Forms.Button HistoricRefreshButton;
        private System.Windows.Forms.DateTimePicker HistoricDateTimePicker;
        private System.Windows.Forms.TabPage ConfigTabPage;
        private System.Windows.Forms.TableLayoutPanel ConfigTabPanel;
        private System.Windows.Forms.Panel GeneralPanel;
        private System.Windows.Forms.SplitContainer splitCapturesAndGeneral;
        private System.Windows.Forms.GroupBox groupBox6;
        private System.Windows.Forms.Panel panel13;
        private System.Windows.Forms.DataGridView CapturesGridView;
        private System.Windows.Forms.Panel panel11;
        private System.Windows.Forms.Button capturesEditButton;
        private System.Windows.Forms.Button createCaptureButton;
        private System.Windows.Forms.GroupBox GeneralTreeGroupBox;
        private System.Windows.Forms.Panel panel5;
        private dPanel.UI.DropDownTreeView GeneralTreeView;
        private System.Windows.Forms.Panel EbiTrackConfigurationPanel;
        private System.Windows.Forms.GroupBox EbiTrackGroupBox;
        private System.Windows.Forms.Panel EbiTrackConfigPanel;
        private System.Windows.Forms.SplitContainer EbiTrackSplitContainer;
        private System.Windows.Forms.DataGridView EbiTrackUnitGridView;
        private System.Windows.Forms.Label UnitLabel;
        private System.Windows.Forms.DataGridView EbiTrackAcquireOnChangeParametersGridView;
        private System.Windows.Forms.Label AcquireLabel;
        private System.Windows.Forms.Panel PollTimePanel;
        private System.Windows.Forms.TextBox PollTimeTextBox;
        private System.Windows.Forms.Label PollTimeLabel;
        private System.Windows.Forms.Panel DigitalConfigurationPanel;
        private System.Windows.Forms.GroupBox DigitalConfigurationGroupBox;
        private System.Windows.Forms.Panel panel3;
        private System.Windows.Forms.DataGridView DigitalGridView;
        private System.Windows.Forms.Panel panel4;
        private System.Windows.Forms.Panel panel7;
        private System.Windows.Forms.DataGridView AnalogGridView;
        private System.Windows.Forms.Label AnalogLabel;
        private System.Windows.Forms.Panel panel6;
        private System.Windows.Forms.GroupBox groupBox3;
        private System.Windows.Forms.Button SaveAsButton;
        private System.Windows.Forms.Button SaveButton;
        private System.Windows.Forms.Button NewConfigButton;
        private System.Windows.Forms.Button OpenButton;
        private System.Windows.Forms.Button SetConfigButton;
        private System.Windows.Forms.Button GetConfigButton;
        private System.Windows.Forms.TabPage CommandsTabPage;
        private System.Windows.Forms.GroupBox groupBox5;
        private System.Windows.Forms.Button RestartCommsButton;
        private System.Windows.Forms.Button ClearCommsQueueButton;
        private System.Windows.Forms.GroupBox FirmwareGroupBox;
        private System.Windows.Forms.Label FirmwareActiveLabel;
        private System.Windows.Forms.Label label20;
        private System.Windows.Forms.Label FirmwareFileLabel;
        private System.Windows.Forms.Label label19;
        private System.Windows.Forms.Label UpgradeMessageLabel;
        private System.Windows.Forms.Label FirmwareFilenameLabel;
        private System.Windows.Forms.Button UpgradeButton;
        private System.Windows.Forms.Button FirmwareSelectButton;
        private System.Windows.Forms.GroupBox groupBox4;
        private System.Windows.Forms.Button RebootButton;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.Button DefaultConfigButton;
        private System.Windows.Forms.Button EraseSdCardButton;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.DateTimePicker SetTimeDateTimePicker;
        private System.Windows.Forms.Button SetTimeComputerButton;
        private System.Windows.Forms.Button SetTimeSyncButton;
        private System.Windows.Forms.Button SetTimeButton;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.ToolStrip toolStrip1;
        private System.Windows.Forms.ToolStripButton UsbButton;
        private System.Windows.Forms.ToolStripButton TcpButton;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripLabel ConnectionToolStripLabel;
        private System.Windows.Forms.ToolStripComboBox AddressComboBox;
        private System.Windows.Forms.ToolStripTextBox IpAddressTextBox;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
        private System.Windows.Forms.ToolStripButton ConnectButton;
        private System.Windows.Forms.ToolStripLabel RXToolStripLabel;
        private System.Windows.Forms.ToolStripLabel TXToolStripLabel;
        private System.Windows.Forms.ToolStripLabel ConnectionLabel;
        private System.Windows.Forms.ToolTip GeneralTreeViewToolTip;
        private System.Windows.Forms.Panel panel10;
        private System.Windows.Forms.Panel panel12;
        private System.Windows.Forms.NotifyIcon notifyIcon1;
        private dPanel.Utility.Timer timer1;
        private dPanel.Utility.Timer timer2;
    }
}

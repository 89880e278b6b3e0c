/*
 * Formats a logger status message (RDStat) as display strings for the status panel, all built once
 * in the constructor with invariant culture. A nested presenter is created only for a sub-message
 * that is present, so that property stays null when the logger omits the part, and readers must
 * allow for that. Two private helpers do most of the work: Time turns a millisecond time into a
 * local date text, or "-" for zero, and Text maps a numeric state code to a name by its position
 * in a list. The nested presenters call Text too, since a nested class can reach its outer class's
 * private static members.
 */
using System;
using System.Globalization;
using TxlProtoBuf.GeneratedProtoBufCode;
using TxlProtoBuf.Utilities;

namespace dPanel.ViewModel.Status
{
    /// <summary>The logger's status (RDStat) as the texts of the status panel.</summary>
    public class StatusPresenter
    {
        /// <summary>
        /// Day, month and four-digit year, then a 24-hour clock with seconds.
        /// </summary>
        private const string TimeFormat = "dd/MM/yyyy HH:mm:ss";

        public StatusPresenter(RDStat stat)
        {
            // F1 rounds to one decimal, so an intTemp of 23.46 shows "23.5 °C". Invariant culture
            // keeps the point as the decimal separator whatever the machine's locale.
            Temperature = string.Format(CultureInfo.InvariantCulture, "{0:F1} °C", stat.intTemp);
            // Two decimals: a vcc15 of 15.004 shows "15.00 V".
            VoltageLevelOfVcc15 = string.Format(CultureInfo.InvariantCulture, "{0:F2} V", stat.vcc15);
            MasterFirmwareVersion = stat.fwVerMaster.ToString(CultureInfo.InvariantCulture);
            SlaveFirmwareVersion = stat.fwVerSlave.ToString(CultureInfo.InvariantCulture);
            // Left null when the logger sends no sdStat; the same holds for every sub-message
            // property set below.
            if (stat.sdStat != null) SdCardStatus = new SdCardStatusPresenter(stat.sdStat);
            MasterStartTime = Time(stat.mstStartTim);
            SlaveStartTime = Time(stat.slvStartTim);
            // Codes follow the order of the texts: 0 Stopped, 1 Running, 2 Bootloader; a code of 5
            // would show "Unknown (5)".
            SlaveProcessorRunState = Text(stat.slvState, "Stopped", "Running", "Bootloader");
            if (stat.cliStat != null) CommsClientStatus = new CommsClientStatusPresenter(stat.cliStat);
            // A zero time means none was recorded and shows "-".
            MimosaLastConnectionTime = Time(stat.cliLastConnTim);
            NumberOfWaitingPushEvents = stat.pushEvts.ToString(CultureInfo.InvariantCulture);
            if (stat.srvStat != null) CommsServerStatus = new CommsServerStatusPresenter(stat.srvStat);
            if (stat.ftpStat != null) FtpClientStatus = new FtpClientStatusPresenter(stat.ftpStat);
            NtpStatus = Text(stat.ntpState, "Not synchronised", "Synchronised", "Synchronising");
            NtpLastSyncTime = Time(stat.ntpTim);
            ModemStatus = Text(stat.modemState, "Off", "On", "Registered", "Data connection");
            if (stat.gsmStat != null) GsmStatus = new GsmStatusPresenter(stat.gsmStat);
            ModemStartTime = Time(stat.modemTim);
            if (stat.gprsStat != null) GprsIpAddress = new GprsIpAddressPresenter(stat.gprsStat);
        }

        public string Temperature { get; private set; }
        public string VoltageLevelOfVcc15 { get; private set; }
        public string MasterFirmwareVersion { get; private set; }
        public string SlaveFirmwareVersion { get; private set; }
        public SdCardStatusPresenter SdCardStatus { get; private set; }
        public string MasterStartTime { get; private set; }
        public string SlaveStartTime { get; private set; }
        public string SlaveProcessorRunState { get; private set; }
        public CommsClientStatusPresenter CommsClientStatus { get; private set; }
        public string MimosaLastConnectionTime { get; private set; }
        public string NumberOfWaitingPushEvents { get; private set; }
        public CommsServerStatusPresenter CommsServerStatus { get; private set; }
        public FtpClientStatusPresenter FtpClientStatus { get; private set; }
        public string NtpStatus { get; private set; }
        public string NtpLastSyncTime { get; private set; }
        public string ModemStatus { get; private set; }
        public GsmStatusPresenter GsmStatus { get; private set; }
        public string ModemStartTime { get; private set; }
        public GprsIpAddressPresenter GprsIpAddress { get; private set; }

        /// <summary>A logger time, or "-" for none (0).</summary>
        private static string Time(ulong milliSeconds)
        {
            // Any non-zero value goes through JavaTime to local time before formatting, so the
            // same status shows differently on machines in different time zones.
            return milliSeconds == 0 ? "-" : JavaTime.DateTimeFrom(milliSeconds).ToString(TimeFormat, CultureInfo.InvariantCulture);
        }

        /// <summary>The text of a state code, by its index in texts.</summary>
        private static string Text(uint code, params string[] texts)
        {
            // The code indexes texts directly: with three texts, codes 0 to 2 name an entry and 3
            // or more give "Unknown (3)" and so on. An empty texts array turns every code into the
            // "Unknown" form.
            return code < texts.Length ? texts[code] : string.Format(CultureInfo.InvariantCulture, "Unknown ({0})", code);
        }

        public class SdCardStatusPresenter
        {
            public SdCardStatusPresenter(RDSdStat stat)
            {
                // The card code has three texts (0 OK, 1 Not present, 2 Error); each RAM code has
                // only two, so a RAM code of 2 shows "Unknown (2)".
                CardStatus = Text(stat.card, "OK", "Not present", "Error");
                InternalRamStatus = Text(stat.intRam, "OK", "Failed");
                SerialRam1Status = Text(stat.serRam1, "OK", "Failed");
                SerialRam2Status = Text(stat.serRam2, "OK", "Failed");
            }

            public string CardStatus { get; private set; }
            public string InternalRamStatus { get; private set; }
            public string SerialRam1Status { get; private set; }
            public string SerialRam2Status { get; private set; }
        }

        public class CommsClientStatusPresenter
        {
            public CommsClientStatusPresenter(RDCliStat stat)
            {
                MimosaClientStatus = Text(stat.state, "Idle", "Connecting", "Connected", "Error");
                MimosaSendStatus = Text(stat.sendState, "Idle", "Sending", "Waiting for acknowledgement");
                // The retry count is kept as a number rather than formatted text.
                NumberOfRetries = stat.retries;
                // The timeout is shown as a whole number with " s", for example 30 gives "30 s".
                MimosaTimeout = string.Format(CultureInfo.InvariantCulture, "{0} s", stat.timeout);
            }

            public string MimosaClientStatus { get; private set; }
            public string MimosaSendStatus { get; private set; }
            public uint NumberOfRetries { get; private set; }
            public string MimosaTimeout { get; private set; }
        }

        public class CommsServerStatusPresenter
        {
            public CommsServerStatusPresenter(RDSrvStat stat)
            {
                ServerStatus = Text(stat.state, "Listening", "Client connected", "Disabled");
                // Null or empty addresses show "-".
                LastConnectedIpAddress = string.IsNullOrEmpty(stat.ip) ? "-" : stat.ip;
            }

            public string ServerStatus { get; private set; }
            public string LastConnectedIpAddress { get; private set; }
        }

        public class FtpClientStatusPresenter
        {
            public FtpClientStatusPresenter(RDFtpStat stat)
            {
                FtpStatus = Text(stat.state, "Idle", "Downloading", "Error");
                // Unlike the outer Time helper, these keep DateTime values and do not map 0 to
                // "-"; a zero dlTim or upgTim gives the base date converted to local time.
                FtpDownloadTime = JavaTime.DateTimeFrom(stat.dlTim);
                NumberOfRetries = stat.retries;
                Timeout = string.Format(CultureInfo.InvariantCulture, "{0} s", stat.timeout);
                UpgradeTime = JavaTime.DateTimeFrom(stat.upgTim);
            }

            public string FtpStatus { get; private set; }
            public DateTime FtpDownloadTime { get; private set; }
            public uint NumberOfRetries { get; private set; }
            public string Timeout { get; private set; }
            public DateTime UpgradeTime { get; private set; }
        }

        public class GsmStatusPresenter
        {
            /// <summary>
            /// Integer division truncates the percentage: a signal of 15 gives 1500 / 31 = 48, so
            /// "48 %", and 31 gives "100 %".
            /// </summary>
            public GsmStatusPresenter(RDGsmStat stat)
            {
                // Six texts, so reg codes 0 to 5 are named; code 4 has the text "Unknown", while 6
                // and above give "Unknown (6)" and so on.
                RegistrationStatus = Text(stat.reg, "Not registered", "Registered (home)", "Searching", "Denied", "Unknown", "Registered (roaming)");
                Operator = string.IsNullOrEmpty(stat.oper) ? "-" : stat.oper;
                // The modem reports the signal as 0..31, or 99 when it is not known.
                SignalStrengthPercentage = stat.signal > 31 ? "-" : string.Format(CultureInfo.InvariantCulture, "{0} %", stat.signal * 100 / 31);
            }

            public string RegistrationStatus { get; private set; }
            public string Operator { get; private set; }
            public string SignalStrengthPercentage { get; private set; }
        }

        public class GprsIpAddressPresenter
        {
            public GprsIpAddressPresenter(RDGprsStat stat)
            {
                // Each address shows "-" when the logger sends it null or empty.
                IpAddress = string.IsNullOrEmpty(stat.ip) ? "-" : stat.ip;
                DnsAddress = string.IsNullOrEmpty(stat.dns) ? "-" : stat.dns;
            }

            public string IpAddress { get; private set; }
            public string DnsAddress { get; private set; }
        }
    }
}

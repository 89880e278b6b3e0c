/*
 * Turns each command of the tab into one LoggerComs.Command call with a fixed RDRPC code. Erase,
 * reboot and revert first ask UserInteraction for confirmation. Every call goes through Send, so
 * each command that is sent produces exactly one message, either success or the exception text.
 * Only setting the time sends a request body.
 */
using System;
using System.Globalization;
using dPanel.ProtoRPC;
using TxlProtoBuf.GeneratedProtoBufCode;
using TxlProtoBuf.Utilities;

namespace dPanel.ViewModel
{
    /// <summary>
    /// The Commands tab: each command is one call to the logger, whose outcome is reported to the
    /// user. The destructive ones ask first.
    /// </summary>
    public class CommandsPresenter
    {
        /// <summary>
        /// Day first with a 24-hour clock; it is formatted with the invariant culture, so the
        /// message reads the same on every machine.
        /// </summary>
        private const string TimeFormat = "dd/MM/yyyy HH:mm:ss";
        private readonly LoggerComs _connection;
        private readonly UserInteraction _userInteraction;

        public CommandsPresenter(LoggerComs connection, UserInteraction userInteraction)
        {
            _connection = connection;
            _userInteraction = userInteraction;
            // The user-selected time starts at the moment the presenter was created.
            SelectedDateTime = DateTime.Now;
        }

        public DateTime SelectedDateTime { get; set; }

        public void SetUserSelectedDateTime()
        {
            SetDateTime(SelectedDateTime);
        }

        public void SetComputerDateTime()
        {
            // The time is taken when the command is issued, not when the presenter was created.
            SetDateTime(DateTime.Now);
        }

        public void SendNtpSyncRequest()
        {
            Send(RDEnv.RDRPC.NTPSYNC, null, "The logger has been asked to synchronise its time with its NTP server.");
        }

        public void SendEraseSdCardRequest()
        {
            // Declining returns before anything is sent, and no message is shown.
            if (!_userInteraction.AreYouSure("Erase the logger's database? All the events stored on its SD card will be lost.")) return;
            Send(RDEnv.RDRPC.ERASESD, null, "The logger's database has been erased.");
        }

        public void SendRebootRequest()
        {
            if (!_userInteraction.AreYouSure("Reboot the logger? The connection to it will be lost.")) return;
            Send(RDEnv.RDRPC.REBOOT, null, "The logger is rebooting.");
        }

        public void SendRestartCommsRequest()
        {
            Send(RDEnv.RDRPC.RESTARTCOMS, null, "The logger is restarting its communications.");
        }

        public void SendRevertConfigRequest()
        {
            if (!_userInteraction.AreYouSure("Revert the logger to its default configuration? Its current configuration will be lost.")) return;
            Send(RDEnv.RDRPC.REVERTCFG, null, "The logger has been reverted to its default configuration.");
        }

        public void SendClearCommsQueueRequest()
        {
            Send(RDEnv.RDRPC.CLEARQUEUE, null, "The logger's comms queue has been cleared.");
        }

        private void SetDateTime(DateTime dateTime)
        {
            // The time goes in the tim field as JavaTime's milliseconds since its base date.
            var time = new RDTime { tim = new JavaTime(dateTime).MilliSecondsSinceBaseDate };
            // The message repeats the time that was sent, not a time read back from the logger.
            Send(RDEnv.RDRPC.SETTIME, time, "The logger's time has been set to " + dateTime.ToString(TimeFormat, CultureInfo.InvariantCulture) + ".");
        }

        /// <summary>Sends one request and reports success, or why it failed.</summary>
        private void Send(RDEnv.RDRPC rpc, object request, string success)
        {
            try
            {
                // Success is reported only when Command returns without throwing.
                _connection.Command(rpc, request);
            }
            catch (Exception e)
            {
                // Any failure of the link (refused, closed, port gone) is reported the same way.
                _userInteraction.ReportMessage(e.Message);
                return;
            }
            _userInteraction.ReportMessage(success);
        }
    }
}

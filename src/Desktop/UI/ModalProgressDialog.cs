using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace dPanel.UI
{
    /// <summary>
    /// Shown while a historic query runs: the time range, the progress and a Cancel button. It
    /// starts the work when shown and closes itself when the work has completed; until then a close
    /// (the window's close box) only asks the work to stop.
    /// </summary>
    public class ModalProgressDialog : Form
    {
        private readonly Label _rangeLabel;
        private readonly ProgressBar _progressBar;
        private readonly Button _cancelButton;
        private bool _running;

        public ModalProgressDialog()
        {
            Text = "Reading from the logger";
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MinimizeBox = false;
            MaximizeBox = false;
            ShowInTaskbar = false;
            ClientSize = new Size(340, 105);

            _rangeLabel = new Label { Location = new Point(12, 12), Size = new Size(316, 20), Text = "Reading from the logger..." };
            _progressBar = new ProgressBar { Location = new Point(12, 38), Size = new Size(316, 20), Minimum = 0, Maximum = 100 };
            _cancelButton = new Button { Location = new Point(238, 70), Size = new Size(90, 25), Text = "Cancel" };
            _cancelButton.Click += (sender, e) => Cancel();
            Controls.AddRange(new Control[] { _rangeLabel, _progressBar, _cancelButton });
        }

        public Action StartEvent { get; set; }

        public Action StopEvent { get; set; }

        public void SetTimeRange(DateTime startTime, DateTime endTime)
        {
            _rangeLabel.Text = string.Format("From {0:yyyy-MM-dd HH:mm:ss} to {1:yyyy-MM-dd HH:mm:ss}", startTime, endTime);
        }

        public void UpdateProgress(object sender, ProgressChangedEventArgs e)
        {
            _progressBar.Value = e.ProgressPercentage;
        }

        public void RunCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            _running = false;
            Close();
        }

        /// <summary>The same dialog may be shown again for a further query, so each showing starts afresh.</summary>
        protected override void OnShown(EventArgs e)
        {
            base.OnShown(e);
            _progressBar.Value = 0;
            _cancelButton.Text = "Cancel";
            _cancelButton.Enabled = true;
            _running = StartEvent != null;
            if (_running) StartEvent();
        }

        protected override void OnFormClosing(FormClosingEventArgs e)
        {
            base.OnFormClosing(e);
            if (!_running) return;
            e.Cancel = true;
            Cancel();
        }

        private void Cancel()
        {
            if (StopEvent != null) StopEvent();
            _cancelButton.Text = "Cancelling...";
            _cancelButton.Enabled = false;
        }
    }
}

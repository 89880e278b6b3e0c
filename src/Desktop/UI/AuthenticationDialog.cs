/*
 * Builds a small, fixed-size modal form in code with a user name box, a password box and OK and
 * Cancel buttons. The caller shows it, checks the DialogResult, and reads or presets Username and
 * Password.
 */
using System.Drawing;
using System.Windows.Forms;

namespace dPanel.UI
{
    /// <summary>Asks for the user name and password of the logger's network port.</summary>
    public class AuthenticationDialog : Form
    {
        private readonly TextBox _usernameTextBox = new TextBox { Location = new Point(90, 12), Width = 180, Name = "UsernameTextBox" };
        /// <summary>
        /// UseSystemPasswordChar masks the typed password.
        /// </summary>
        private readonly TextBox _passwordTextBox = new TextBox { Location = new Point(90, 40), Width = 180, Name = "PasswordTextBox", UseSystemPasswordChar = true };

        public AuthenticationDialog()
        {
            Text = "Logger authentication";
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;
            MaximizeBox = false;
            MinimizeBox = false;
            ShowInTaskbar = false;
            ClientSize = new Size(284, 106);
            // Because each button has a DialogResult, clicking it closes a form shown with
            // ShowDialog and returns that result without a click handler.
            var okButton = new Button { Text = "OK", DialogResult = DialogResult.OK, Location = new Point(114, 72), Name = "OkButton" };
            var cancelButton = new Button { Text = "Cancel", DialogResult = DialogResult.Cancel, Location = new Point(195, 72), Name = "CancelButton" };
            Controls.AddRange(new Control[]
            {
                new Label { Text = "User name:", Location = new Point(12, 15), AutoSize = true },
                new Label { Text = "Password:", Location = new Point(12, 43), AutoSize = true },
                _usernameTextBox, _passwordTextBox, okButton, cancelButton
            });
            // Enter presses OK and Escape presses Cancel.
            AcceptButton = okButton;
            CancelButton = cancelButton;
        }

        /// <summary>
        /// Reads and writes the text box directly, so a value set before showing the dialog appears
        /// in the box.
        /// </summary>
        public string Username
        {
            get { return _usernameTextBox.Text; }
            set { _usernameTextBox.Text = value; }
        }

        public string Password
        {
            get { return _passwordTextBox.Text; }
            set { _passwordTextBox.Text = value; }
        }
    }
}

using System.Windows.Forms;

namespace dPanel.UI
{
    /// <summary>A message with an OK button.</summary>
    public static class SimpleMessageBox
    {
        public static DialogResult Show(string text, string caption = null)
        {
            return MessageBox.Show(text, caption ?? "dPanel", MessageBoxButtons.OK);
        }
    }

    /// <summary>A question answered Yes or No.</summary>
    public static class YesNoMessageBox
    {
        public static DialogResult Show(string text, string caption = null)
        {
            return MessageBox.Show(text, caption ?? "dPanel", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
        }
    }

    /// <summary>A question answered Yes, No or Cancel.</summary>
    public static class YesNoCancelMessageBox
    {
        public static DialogResult Show(string text, string caption = null)
        {
            return MessageBox.Show(text, caption ?? "dPanel", MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question);
        }
    }
}

namespace dPanel.ViewModel
{
    /// <summary>How a presenter reports to the user and asks for confirmation (Form1 implements it).</summary>
    public interface UserInteraction
    {
        void ReportMessage(string message, string title = "dPanel");

        bool AreYouSure(string message, string title = "dPanel");
    }

    /// <summary>How a presenter asks the user for a file (Form1 implements it).</summary>
    public interface FileNameProvider
    {
        string GetFileToOpen(string filter = "All Files|*.*");
    }
}

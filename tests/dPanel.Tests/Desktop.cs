using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using dPanel.UI;

namespace dPanel.Tests
{
    /// <summary>The desktop program's window, and the launcher's start of "dPanel Desktop.exe".</summary>
    public static class Desktop
    {
        public static Form1 Start()
        {
            var form = new Form1();
            form.Show();
            Ui.PumpUntil(() => form.Text.StartsWith("dPanel v"));
            return form;
        }

        public static void Stop(Form1 form)
        {
            Ui.AnswerBoxes(form.Close, DialogResult.No);
            form.Dispose();
        }

        /// <summary>
        /// Clicks Connect, filling the authentication dialog with these and answering each box with
        /// answerOf (by its "caption: text"; OK when not given); the boxes it showed.
        /// </summary>
        public static List<string> Connect(Form1 form, string username, string password, Func<string, DialogResult> answerOf = null)
        {
            return Ui.AnswerBoxes(() => Ui.Get<ToolStripButton>(form, "ConnectButton").PerformClick(), answerOf ?? (box => DialogResult.OK), dialog =>
            {
                var authentication = dialog as AuthenticationDialog;
                if (authentication == null) return;
                authentication.Username = username;
                authentication.Password = password;
            });
        }

        /// <summary>Runs the action in the output folder and returns the arguments of the desktop program it started, which is then stopped.</summary>
        public static string Launched(Action action)
        {
            var before = Running().Keys.ToList();
            var previous = Environment.CurrentDirectory;
            Environment.CurrentDirectory = Paths.OutputFolder;
            try
            {
                action();
            }
            finally
            {
                Environment.CurrentDirectory = previous;
            }
            for (var i = 0; i < 100; i++)
            {
                foreach (var started in Running().Where(p => !before.Contains(p.Key)))
                {
                    Process.GetProcessById(started.Key).Kill();
                    return started.Value;
                }
                Thread.Sleep(50);
            }
            return null;
        }

        /// <summary>The desktop programs running, by process id, with their arguments.</summary>
        private static Dictionary<int, string> Running()
        {
            var running = new Dictionary<int, string>();
            foreach (var dir in Directory.GetDirectories("/proc").Where(d => char.IsDigit(Path.GetFileName(d)[0])))
            {
                string[] args;
                try
                {
                    args = Encoding.UTF8.GetString(File.ReadAllBytes(Path.Combine(dir, "cmdline"))).Split('\0');
                }
                catch (IOException)
                {
                    continue;
                }
                var at = Array.FindIndex(args, a => a.EndsWith("dPanel Desktop.exe"));
                if (at >= 0) running[int.Parse(Path.GetFileName(dir))] = string.Join(" ", args.Skip(at + 1).Where(a => a.Length > 0));
            }
            return running;
        }
    }
}

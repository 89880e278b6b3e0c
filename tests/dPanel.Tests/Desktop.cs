using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading;

namespace dPanel.Tests
{
    /// <summary>Watches for the launcher's start of "dPanel Desktop.exe" from the output folder.</summary>
    public static class Desktop
    {
        /// <summary>Runs the action in the output folder and returns the arguments of the desktop program it started, which is then stopped.</summary>
        public static string Launched(Action action)
        {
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
                    if (at < 0) continue;
                    Process.GetProcessById(int.Parse(Path.GetFileName(dir))).Kill();
                    return string.Join(" ", args.Skip(at + 1).Where(a => a.Length > 0));
                }
                Thread.Sleep(50);
            }
            return null;
        }
    }
}

using System;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Threading;
using LoggerStandIn;
using Xunit;

namespace dPanel.Tests
{
    /// <summary>
    /// The logger stand-in, in this process: its network port on 8080 (where the programs look) and
    /// its serial-line port put on /dev/ttyUSB-SA380TXL by socat.
    /// </summary>
    public class LoggerFixture : IDisposable
    {
        public const string SerialLink = "/dev/ttyUSB-SA380TXL";
        public const int SerialLinePort = 18090;
        public const string RemoteAddress = "127.0.0.2";
        public const string Credentials = "LOGGER_USER:LOGGER_PASSWORD";
        public readonly WebTool Web = new WebTool("current");
        public readonly LoggerDevice Device = new LoggerDevice();
        private readonly Process _socat;

        public LoggerFixture()
        {
            HttpLink.Listen(IPAddress.Loopback, 8080, Credentials, Web, Device);
            // A second address of this machine, for the launcher's path to a remote logger.
            HttpLink.Listen(IPAddress.Parse(RemoteAddress), 8080, Credentials, Web, Device);
            HttpLink.Listen(IPAddress.Loopback, SerialLinePort, null, Web, Device);
            _socat = StartSerialLine(SerialLink, SerialLinePort);
        }

        public static Process StartSerialLine(string link, int port)
        {
            var socat = Process.Start(new ProcessStartInfo("socat",
                string.Format("pty,link={0},raw,echo=0 tcp:127.0.0.1:{1}", link, port)) { UseShellExecute = false });
            for (var i = 0; i < 100 && !File.Exists(link); i++) Thread.Sleep(50);
            return socat;
        }

        /// <summary>Ends socat with SIGTERM, so that it removes its link.</summary>
        public static void StopSerialLine(Process socat)
        {
            Process.Start("kill", socat.Id.ToString()).WaitForExit();
            socat.WaitForExit();
        }

        public void Dispose()
        {
            StopSerialLine(_socat);
        }
    }

    [CollectionDefinition("Logger")]
    public class LoggerCollection : ICollectionFixture<LoggerFixture>
    {
    }

    /// <summary>Where the build puts both programs.</summary>
    public static class Paths
    {
        public static string OutputFolder
        {
            get
            {
                var dir = AppDomain.CurrentDomain.BaseDirectory;
                while (!File.Exists(Path.Combine(dir, "Directory.Build.props"))) dir = Path.GetDirectoryName(dir.TrimEnd('/'));
                return Path.Combine(dir, "bin");
            }
        }
    }
}

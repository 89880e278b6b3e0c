// Stand-in for the data logger (a device), for runs and tests on a machine without one. It speaks
// HTTP on 127.0.0.1: the network port asks for Basic authentication, the serial-line port (which
// socat puts on a pty) does not. Settings, as --name=value:
//   address (127.0.0.1) and port (8080) of the network side, serial-port (8090), user (LOGGER_USER), password (LOGGER_PASSWORD),
//   firmware: current (the web tool), old (every GET answers 405), incomplete (no version.txt: 404).
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Threading;

namespace LoggerStandIn
{
    public static class Program
    {
        public static void Main(string[] args)
        {
            var settings = new Dictionary<string, string>
            {
                { "address", "127.0.0.1" }, { "port", "8080" }, { "serial-port", "8090" }, { "user", "LOGGER_USER" },
                { "password", "LOGGER_PASSWORD" }, { "firmware", "current" }
            };
            foreach (var arg in args.Where(a => a.StartsWith("--") && a.Contains('=')))
            {
                var eq = arg.IndexOf('=');
                settings[arg.Substring(2, eq - 2)] = arg.Substring(eq + 1);
            }

            var web = new WebTool(settings["firmware"]);
            var device = new LoggerDevice();
            var address = IPAddress.Parse(settings["address"]);
            HttpLink.Listen(address, int.Parse(settings["port"]), settings["user"] + ":" + settings["password"], web, device);
            HttpLink.Listen(IPAddress.Loopback, int.Parse(settings["serial-port"]), null, web, device);
            Console.WriteLine("Logger stand-in: network port {0}, serial-line port {1}, firmware {2}",
                settings["port"], settings["serial-port"], settings["firmware"]);
            Thread.Sleep(Timeout.Infinite);
        }
    }
}

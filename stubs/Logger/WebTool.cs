// Stand-in for the data logger (a device), see Program.cs: the web tool.
using System.IO;
using System.Text;

namespace LoggerStandIn
{
    /// <summary>
    /// The logger's web tool: GET /version.txt and GET /index.html. Older firmware answers every
    /// GET with 405; incomplete firmware has no version.txt (404).
    /// </summary>
    public class WebTool
    {
        public const string FirmwareVersion = "2.1.0";
        /// <summary>The firmware setting: current, old or incomplete.</summary>
        public string Firmware;

        public WebTool(string firmware)
        {
            Firmware = firmware;
        }

        public void Handle(HttpRequest request, Stream stream)
        {
            if (request.Method == "GET" && Firmware == "old")
                HttpLink.WriteResponse(stream, 405, "Method Not Allowed", "text/plain", Encoding.ASCII.GetBytes("Method Not Allowed"));
            else if (request.Method == "GET" && request.Path == "/version.txt" && Firmware != "incomplete")
                HttpLink.WriteResponse(stream, 200, "OK", "text/plain", Encoding.ASCII.GetBytes(FirmwareVersion));
            else if (request.Method == "GET" && request.Path == "/index.html")
                HttpLink.WriteResponse(stream, 200, "OK", "text/html", Encoding.ASCII.GetBytes(
                    "<html><head><title>SA380 logger</title></head><body><h1>SA380 logger</h1><p>Firmware " + FirmwareVersion + "</p></body></html>"));
            else
                HttpLink.WriteResponse(stream, 404, "Not Found", "text/plain", Encoding.ASCII.GetBytes("Not Found"));
        }
    }
}

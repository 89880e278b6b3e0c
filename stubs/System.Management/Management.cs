// Stand-in for WMI (System.Management), which Mono does not implement: only the members that
// FriendlySerialPortNames and UsbEventListener call. The searcher answers from the machine's serial
// ports; the watcher polls them at WithinInterval and raises EventArrived when they change.
using System.Collections.Generic;
using System.IO;
using System.IO.Ports;
using System.Linq;
using System.Threading;

namespace System.Management
{
    public class ManagementObject : IDisposable
    {
        private readonly Dictionary<string, object> _properties = new Dictionary<string, object>();

        public object this[string propertyName]
        {
            get { return _properties.ContainsKey(propertyName) ? _properties[propertyName] : null; }
            set { _properties[propertyName] = value; }
        }

        public void Dispose() { }
    }

    public class ManagementObjectCollection : List<ManagementObject>, IDisposable
    {
        public void Dispose() { }
    }

    /// <summary>Answers a Win32_PnPEntity query with one entry per serial port of the machine.</summary>
    public class ManagementObjectSearcher : IDisposable
    {
        public ManagementObjectSearcher(string queryString) { }

        public ManagementObjectCollection Get()
        {
            var found = new ManagementObjectCollection();
            found.AddRange(SerialPort.GetPortNames().Select(port =>
                new ManagementObject { ["Name"] = string.Format("{0} ({1})", Path.GetFileName(port), port) }));
            return found;
        }

        public void Dispose() { }
    }

    public class WqlEventQuery
    {
        public string EventClassName { get; set; }
        public TimeSpan WithinInterval { get; set; }
        public string Condition { get; set; }
    }

    public class ConnectionOptions
    {
        public bool EnablePrivileges { get; set; }
    }

    public class ManagementScope
    {
        public ManagementScope(string path) { Options = new ConnectionOptions(); }
        public ConnectionOptions Options { get; set; }
    }

    public class EventArrivedEventArgs : EventArgs { }

    public delegate void EventArrivedEventHandler(object sender, EventArrivedEventArgs e);

    /// <summary>Raises EventArrived when the set of serial ports changes, checked every WithinInterval.</summary>
    public class ManagementEventWatcher
    {
        private readonly TimeSpan _interval;
        private Timer _timer;
        private string[] _ports;

        public event EventArrivedEventHandler EventArrived;

        public ManagementEventWatcher(ManagementScope scope, WqlEventQuery query)
        {
            _interval = query.WithinInterval;
        }

        public void Start()
        {
            _ports = SerialPort.GetPortNames().OrderBy(p => p).ToArray();
            _timer = new Timer(Poll, null, _interval, _interval);
        }

        public void Stop()
        {
            if (_timer != null) _timer.Dispose();
            _timer = null;
        }

        private void Poll(object state)
        {
            var ports = SerialPort.GetPortNames().OrderBy(p => p).ToArray();
            if (ports.SequenceEqual(_ports)) return;
            _ports = ports;
            var handler = EventArrived;
            if (handler != null) handler(this, new EventArrivedEventArgs());
        }
    }
}

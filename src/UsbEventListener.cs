using System.Management;
using System.Diagnostics;
using System;

namespace dPanel
{
    /// <summary>
    /// This is a helper class that detects events relating to the insertion 
    /// and removal of USB devices.
    /// </summary>
    public class UsbEventListener
    {
        /// <summary>
        /// Object to observe for changes to the USB controller object
        /// </summary>
        ManagementEventWatcher m_mewWatcher;

        public delegate void EventHandlerDelegate();
        private EventHandlerDelegate handler;

        public EventHandlerDelegate EventHandler
        {
            get { return handler; }
            set { handler = value; }
        }

        /// <summary>
        /// Start monitoring events
        /// </summary>
        public void Start()
        {
            try
            {
                WqlEventQuery wqlEventQuery = new WqlEventQuery();
                wqlEventQuery.EventClassName = "__InstanceOperationEvent";
                // WMI polls at this interval, so a notification can lag the device change by up to
                // 3 s.
                wqlEventQuery.WithinInterval = new System.TimeSpan(0, 0, 3);
                // Matches creation, deletion and modification of any USB controller device, not
                // only the logger's.
                wqlEventQuery.Condition = @"TargetInstance ISA 'Win32_USBControllerdevice'";

                ManagementScope oMs = new ManagementScope(@"root\CIMV2");
                oMs.Options.EnablePrivileges = true;
                m_mewWatcher = new ManagementEventWatcher(oMs, wqlEventQuery);

                m_mewWatcher.EventArrived += new EventArrivedEventHandler(m_mewWatcher_EventArrived);
                m_mewWatcher.Start();

                Debug.WriteLine("UsbEventListener started");
            }
            catch (Exception e)
            {
                // A failed start is only logged; the port list then refreshes only at load.
                Debug.WriteLine(e.Message);
            }
        }

        /// <summary>
        /// Stop monitoring events
        /// </summary>
        public void Stop()
        {
            // Requires a Start that reached the assignment of m_mewWatcher.
            m_mewWatcher.Stop();
            m_mewWatcher.EventArrived -= new EventArrivedEventHandler(m_mewWatcher_EventArrived);

            Debug.WriteLine("UsbEventListener stopped");
        }

        /// <summary>
        /// Runs on a WMI thread; the handler must marshal to the UI thread itself, as
        /// EntryForm_UsbEvent does.
        /// </summary>
        void m_mewWatcher_EventArrived(object sender, EventArrivedEventArgs e)
        {
            Debug.WriteLine("m_mewWatcher_EventArrived");
            if( EventHandler != null ) EventHandler();
        }
    }
}

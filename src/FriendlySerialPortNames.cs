/*
 * Builds a list of serial ports for display, pairing each port name from SerialPort.GetPortNames
 * with a longer device description where one exists. SetupCOMPortInformation first adds one entry
 * per port using the bare name. It then scans Plug and Play device names from WMI and replaces the
 * display text of any entry whose name appears there in parentheses. Entries are appended to
 * ComPortInformation, so each call adds to whatever earlier calls left.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Management;
using System.Diagnostics;
using System.IO.Ports;

namespace dPanel
{
    public class FriendlySerialPortNames
    {
        public List<COMPortInfo> ComPortInformation = new List<COMPortInfo>();

        /// <summary>
        /// ToString returns friendlyName, so a ComboBox shows the description while portName keeps
        /// the name to open.
        /// </summary>
        public class COMPortInfo
        {
            public String portName;
            public String friendlyName;

            public COMPortInfo()
            { }

            public COMPortInfo(String name, String friendlyName)
            {
                portName = name;
                this.friendlyName = friendlyName;
            }

            public override string ToString()
            {
                return friendlyName;
            }
        };

        public void SetupCOMPortInformation()
        {
            // First get available ports
            // [0]COM1 [1] COM3 [2] COM4…
            string[] PortNames = SerialPort.GetPortNames();

            // Populate port info with available port names
            foreach (String s in PortNames)
            {
                COMPortInfo info = new COMPortInfo();
                info.portName = s;
                info.friendlyName = s;
                ComPortInformation.Add(info);
            }


            // Now try and find corresponding friendly names from usb descriptors
            string[] UsbDeviceNames = GetUSBCOMDevices();
            foreach (String s in UsbDeviceNames)
            {

                // For "USB Serial Device (COM5)" the parenthesis is at 18, so start is 19. The
                // search for ")" begins three characters on, at 22, and finds 23, so the substring
                // of length 4 is COM5.
                int start = s.IndexOf("(COM") + 1;
                if (start >= 0)
                {
                    int end = s.IndexOf(")", start + 3);
                    if (end >= 0)
                    {
                        string comPortName = s.Substring(start, end - start);
                        for (int i = 0; i < ComPortInformation.Count; i++)
                        {
                            if (ComPortInformation[i].portName == comPortName)
                            {
                                ComPortInformation[i].friendlyName = s;
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Gathers the names of all Plug and Play devices that contain "(COM". The empty catch
        /// skips any entity whose Name cannot be read, and the result is de-duplicated and sorted.
        /// </summary>
        private static string[] GetUSBCOMDevices()
        {
            List<string> ret = new List<string>();

            using (ManagementObjectSearcher searcher = new ManagementObjectSearcher("SELECT * FROM Win32_PnPEntity"))
            using (ManagementObjectCollection devices = searcher.Get())
            foreach (ManagementObject obj in devices)
            {
                try
                {
                    string name = obj["Name"].ToString();
                    if (name.Contains("(COM"))
                    {
                        Debug.WriteLine("USB:{0}", name);
                        ret.Add(name);
                    }
                }
                catch { }
                obj.Dispose();
            }

            return ret.Distinct().OrderBy(s => s).ToArray();
        }

    }

}

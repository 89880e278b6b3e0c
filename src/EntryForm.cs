using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text.RegularExpressions;
using System.Threading;
using System.Windows.Forms;
using System.IO.Ports;
using System.Diagnostics;
using System.Reflection;


namespace dPanel
{
    public class EntryForm : Form
    {
        SerialPort serialPort;
        private Button connectLocalButton;
        private ComboBox serialPortList;
        private MaskedTextBox IPAddressBox;
        private Button IPConnectButton;
        private Label label1;
        private Label label2;
        private Label label3;
        private PictureBox pictureBox1;
        private Label progressLabel;
        private Label tcpStatusBox;

        /// <summary>
        /// Substring searched for in the friendly port names; EntryForm_UsbEvent preselects the
        /// first list entry that contains it.
        /// </summary>
        private const string TxlPortFriendlyName = "SA380TXL";

        /// <summary>
        /// Thread running bridgeSerialToTcp; null until the first successful port open, and checked
        /// by connectSerial and Terminate.
        /// </summary>
        private Thread bridgeThread = null;

        protected override void Dispose(bool disposing)
        {
            // serialPort was created inside components, so disposing the container here also
            // disposes the port.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }


        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(EntryForm));
            this.serialPort = new System.IO.Ports.SerialPort(this.components);
            this.connectLocalButton = new System.Windows.Forms.Button();
            this.serialPortList = new System.Windows.Forms.ComboBox();
            this.IPAddressBox = new System.Windows.Forms.MaskedTextBox();
            this.IPConnectButton = new System.Windows.Forms.Button();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.progressLabel = new System.Windows.Forms.Label();
            this.tcpStatusBox = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.SuspendLayout();
            // 
            // serialPort
            // 
            this.serialPort.BaudRate = 115200;
            this.serialPort.PortName = "COM22";
            // 
            // connectLocalButton
            // 
            this.connectLocalButton.Location = new System.Drawing.Point(529, 4);
            this.connectLocalButton.Name = "connectLocalButton";
            this.connectLocalButton.Size = new System.Drawing.Size(75, 23);
            this.connectLocalButton.TabIndex = 2;
            this.connectLocalButton.Text = "Connect";
            this.connectLocalButton.UseVisualStyleBackColor = true;
            this.connectLocalButton.Click += new System.EventHandler(this.connectLocalButton_Click);
            // 
            // serialPortList
            // 
            this.serialPortList.FormattingEnabled = true;
            this.serialPortList.Location = new System.Drawing.Point(257, 6);
            this.serialPortList.Name = "serialPortList";
            this.serialPortList.Size = new System.Drawing.Size(258, 21);
            this.serialPortList.TabIndex = 3;
            // 
            // IPAddressBox
            // 
            this.IPAddressBox.Location = new System.Drawing.Point(257, 42);
            this.IPAddressBox.Name = "IPAddressBox";
            this.IPAddressBox.Size = new System.Drawing.Size(258, 20);
            this.IPAddressBox.TabIndex = 5;
            // 
            // IPConnectButton
            // 
            this.IPConnectButton.Location = new System.Drawing.Point(529, 40);
            this.IPConnectButton.Name = "IPConnectButton";
            this.IPConnectButton.Size = new System.Drawing.Size(75, 23);
            this.IPConnectButton.TabIndex = 6;
            this.IPConnectButton.Text = "Connect";
            this.IPConnectButton.UseVisualStyleBackColor = true;
            this.IPConnectButton.Click += new System.EventHandler(this.IPConnectButton_Click);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(135, 82);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(64, 13);
            this.label1.TabIndex = 7;
            this.label1.Text = "Connection:";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(135, 9);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(89, 13);
            this.label2.TabIndex = 8;
            this.label2.Text = "USB Connection:";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(135, 46);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(58, 13);
            this.label3.TabIndex = 9;
            this.label3.Text = "or TCP/IP:";
            // 
            // pictureBox1
            // 
            this.pictureBox1.Image = global::dPanel.Properties.Resources.prod_3;
            this.pictureBox1.Location = new System.Drawing.Point(1, 1);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(128, 119);
            this.pictureBox1.TabIndex = 10;
            this.pictureBox1.TabStop = false;
            // 
            // progressLabel
            // 
            this.progressLabel.AutoSize = true;
            this.progressLabel.Location = new System.Drawing.Point(254, 82);
            this.progressLabel.MaximumSize = new System.Drawing.Size(350, 0);
            this.progressLabel.Name = "progressLabel";
            this.progressLabel.Size = new System.Drawing.Size(338, 26);
            this.progressLabel.TabIndex = 11;
            this.progressLabel.Text = "Lorem ipsum dolor sit amet, consectetur adipiscing elit. Ut viverra arcu eget met" +
                "us posuere dapibus. Donec in convallis libero.";
            // 
            // tcpStatusBox
            // 
            this.tcpStatusBox.AutoSize = true;
            this.tcpStatusBox.Location = new System.Drawing.Point(473, 66);
            this.tcpStatusBox.Name = "tcpStatusBox";
            this.tcpStatusBox.Size = new System.Drawing.Size(73, 13);
            this.tcpStatusBox.TabIndex = 12;
            this.tcpStatusBox.Text = "TCP Counters";
            // 
            // EntryForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(617, 121);
            this.Controls.Add(this.tcpStatusBox);
            this.Controls.Add(this.progressLabel);
            this.Controls.Add(this.pictureBox1);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.IPConnectButton);
            this.Controls.Add(this.IPAddressBox);
            this.Controls.Add(this.serialPortList);
            this.Controls.Add(this.connectLocalButton);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "EntryForm";
            this.Text = "OBMELIN dPanel";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.EntryForm_FormClosing);
            this.Load += new System.EventHandler(this.EntryForm_Load);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Set to stop the bridge loop. Terminate and connectSerial write it on the UI thread, and
        /// the bridge thread sets it when its port search gives up or the serial device fails.
        /// </summary>
        volatile bool Done = false;
        /// <summary>
        /// True once the bridge thread has a listener started; connectSerial polls it to decide
        /// whether the connection succeeded.
        /// </summary>
        volatile bool TcpListenerRunning = false;
        /// <summary>
        /// Also read by getLoggerURL, so a local URL points at whichever port the bridge actually
        /// bound.
        /// </summary>
        int ListenerPort = FirstListenerPort; // preferred TCP port, increment to find next open port.
        const int FirstListenerPort = 8080;   // first default TCP port
        /// <summary>
        /// With 100 tries, ports 8080 through 8179 are attempted before the bridge gives up.
        /// </summary>
        const int ListenerPortsToTry = 100; // maximum number of TCP/IP ports to try

        /// <summary>
        /// Calls EntryForm_UsbEvent from a management event thread whenever a USB controller device
        /// changes.
        /// </summary>
        UsbEventListener usbListener = new UsbEventListener();


        public EntryForm()
        {
            InitializeComponent();
        }


        private void EntryForm_Load(object sender, EventArgs e)
        {
            this.Text = getWindowTitle();

            setProgress(true, "Loading...");

            loadSettings();

            usbListener.EventHandler = EntryForm_UsbEvent;
            usbListener.Start();

            // Fills the port list once at start-up, because the watcher only reports later
            // changes.
            EntryForm_UsbEvent();

            setProgress( false, "Idle.");
        }

        private void EntryForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            setProgress(true, "Exiting...");

            // Stops the watcher before the form closes so no further USB events are delivered to
            // it.
            usbListener.Stop();

            saveSettings();
        }

        /// <summary>
        /// Rebuilds the serial port list; it may be called on the UI thread or on the watcher's
        /// thread.
        /// </summary>
        void EntryForm_UsbEvent()
        {
            // check we are running in UI thead
            if (this.InvokeRequired)
            {
                try
                {  // invoke doesn't catch exceptions, so capture here
                    // BeginInvoke posts this same method to the UI thread without waiting. It
                    // throws when the window handle does not exist yet or is already gone, which
                    // the catch absorbs.
                    this.BeginInvoke(new UsbEventListener.EventHandlerDelegate(EntryForm_UsbEvent));
                }
                catch
                {
                    Debug.WriteLine("UI:UsbEvent invoke failed");
                }
            }
            else
            {
                // A fresh helper on each call, so its list starts empty and ports from earlier
                // calls do not pile up.
                FriendlySerialPortNames helper = new FriendlySerialPortNames();

                // BeginUpdate and EndUpdate keep the combo box from redrawing while it is cleared
                // and refilled.
                serialPortList.BeginUpdate();

                helper.SetupCOMPortInformation();
                serialPortList.Items.Clear();
                serialPortList.Items.AddRange(helper.ComPortInformation.ToArray());
                // Defaults to the first port; the loop below overrides this when a matching device
                // is present, and an empty list leaves nothing selected.
                if (serialPortList.Items.Count > 0) serialPortList.SelectedIndex = 0;

                // Auto select the appliance, if found
                for( int i=0; i<serialPortList.Items.Count; i++)
                    if (serialPortList.Items[i].ToString().Contains(TxlPortFriendlyName))
                    {
                        serialPortList.SelectedIndex = i;
                        break;
                    }

                serialPortList.EndUpdate();
            }
        }

        private void loadSettings()
        {
            UserSettings settings = new UserSettings();
            IPAddressBox.Text = settings.IPAddress;
        }

        private void saveSettings()
        {
            // Save persists the user-scoped IPAddress value, which loadSettings reads back into
            // the box on the next start.
            UserSettings settings = new UserSettings();
            settings.IPAddress = IPAddressBox.Text;
            settings.Save();
        }

        private void IPConnectButton_Click(object sender, EventArgs e)
        {
            setProgress(false, "Connecting...");

            String IP = IPAddressBox.Text;


            // Only a dotted IPv4 address passes this check; host names are rejected.
            if (!validIPAddress(IP))
            {
                MessageBox.Show("IP Address is not valid", "Invalid user input");
                setProgress(false, "Invalid IP address");
            }
            else
                attemptLaunch(IP);

        }


        /// <summary>
        /// On the serial path, once the bridge is up the logger is reached through the local
        /// listener, so the launch uses 127.0.0.1.
        /// </summary>
        private void connectLocalButton_Click(object sender, EventArgs e)
        {
            setProgress(false, "Connecting...");

            // Connect to serial port
            if (!connectSerial())
            {
                MessageBox.Show("Cannot connect to the logger.", "Connection failed");
                setProgress(false, "Failed");
            }
            else
                attemptLaunch("127.0.0.1");
        }



    /// <summary>
    /// Retrieves the window title; strips build number unless it's an internal release. Returns the string for setting in the title bar.
    /// </summary>
    public string getWindowTitle()
    {
        string toReturn = "OBMELIN dPanel ";
        string version = System.Windows.Forms.Application.ProductVersion;
        Regex rx = new Regex(@"(\d+)[.](\d+)[.](\d+)[.].*");
        Match m = rx.Match(version);

        if (m.Success)
        {
            string extra = "";
            string buildNo = m.Groups[3].ToString() ?? "";
            if (buildNo != "0") extra = " [INTERNAL USE ONLY]";
            toReturn += "v" + m.Groups[1] + "-b" + m.Groups[2] + extra;
        }
        else
        {
            toReturn += "v??-b?? INVALID RELEASE!!!";
        }

        return toReturn;
    }


        /// <summary>
        /// Shows a status message and, when busy is true, disables every input so a second connect
        /// cannot start. It also clears the TCP counters, forces the label to repaint and pumps
        /// pending messages. Callers such as testBrowserSupported then block the UI thread in a
        /// download, and the text must already be visible.
        /// </summary>
        private void setProgress(bool busy, String userMessage)
        {
            progressLabel.Text = userMessage;
            bool enabled = !busy;
            serialPortList.Enabled = enabled;
            IPAddressBox.Enabled = enabled;
            connectLocalButton.Enabled = enabled;
            IPConnectButton.Enabled = enabled;
            setTCPStatusText("");

            progressLabel.Invalidate();
            progressLabel.Update();
            progressLabel.Refresh();
            Application.DoEvents();
        }

        /// <summary>
        /// Callable from the bridge thread: off the UI thread the update is posted with
        /// BeginInvoke, and on it the delegate runs at once.
        /// </summary>
        private void setTCPStatusText(string text)
        {
            // we need to marshal to the UI thread
            MethodInvoker m = delegate
            {
                tcpStatusBox.Text = text;
            };
            if (tcpStatusBox.InvokeRequired)
                tcpStatusBox.BeginInvoke(m);
            else
                m();
        }

        private void bridgeSerialToTcp()
        {
            int clients = 0;            //Client count
            int txTCP= 0;                 //Tx Bytes
            int txSerial = 0;                 //Tx Bytes
            // Cleared first so connectSerial does not see a stale true from an earlier run.
            TcpListenerRunning = false;

            ListenerPort = FirstListenerPort;
            int tries = ListenerPortsToTry; // number of ports to try, before we cry

            TcpListener server = null;
            IPAddress ip = IPAddress.Parse("127.0.0.1");

            // find a TCP port we can open
            do
            {
                // After each failure the next port is tried. On the 100th failure the thread sets
                // Done and returns, which connectSerial reads as failure.
                try
                {
                    server = new TcpListener(ip, ListenerPort);
                    server.Start();
                    TcpListenerRunning = true;
                }
                catch (Exception e)
                {
                    ++ListenerPort;
                    if (--tries <= 0)
                    {
                        Done = true;
                        Console.WriteLine(e.Message);
                        System.Windows.Forms.MessageBox.Show(e.Message + "\nMost likely another application is using the port or local firewall blocks the access.", "TCP Listener error");
                        return;
                    }
                }
            } while (!TcpListenerRunning);

            List<TcpClient> clientlist = new List<TcpClient>();

            byte[] buffer = new byte[256];
            // Index into clientlist of the client being served, or -1 when no client is active.
            int client = -1;
            // Time of the last byte moved in either direction for the active client; it drives the
            // two-second idle drop.
            DateTime lastTx = DateTime.UtcNow;
            
            while (!Done)
            {
                // Pending does not block, so the loop keeps servicing the serial port when nobody
                // is connecting.
                if (server.Pending())
                {
                    TcpClient tcpclient = server.AcceptTcpClient();
                    // A short receive timeout keeps Receive from stalling the loop for long.
                    tcpclient.Client.ReceiveTimeout = 10;
                    clientlist.Add(tcpclient);
                    Console.WriteLine("adding client");
                    ++clients;
                }

                // do they want to talk to us?
                if (client == -1)
                {
                    // Picks the first client that has data or a closed connection waiting; Poll
                    // with zero microseconds returns immediately.
                    foreach (TcpClient tcpClient in clientlist)
                    {
                        if (tcpClient.Client.Poll(0, SelectMode.SelectRead))
                        {
                            client = clientlist.IndexOf(tcpClient);
                            Console.WriteLine("excited client");
                            break;
                        }
                    }
                }

                // read from excitd tcpclient and write to serial
                Boolean dropCurrentClient = false;
                if( client >= 0)
                {
                    TcpClient tcpClient = clientlist.ElementAt(client);
                    // is this client still talking to us?
                    if (tcpClient.Client.Poll(0, SelectMode.SelectRead))
                    {
                        try
                        {
                            // does the client still want to talk, or did they close the connection
                            int readBytes = tcpClient.Client.Receive(buffer); //Blocking
                            if (readBytes == 0)
                            {
                                dropCurrentClient = true;
                            }
                            else
                            {
                                serialPort.Write(buffer, 0, readBytes);
                                lastTx = DateTime.UtcNow;
                                txTCP += readBytes;
                            }
                        }
                        catch (Exception e)
                        {
                            // drop client
                            Console.WriteLine("exception "+e.Message);
                            dropCurrentClient = true;
                        }
                    }
                    else
                    {
                        // No data is waiting, so the client is dropped once 2000 ms pass with no
                        // traffic either way, freeing the slot for another client.
                        TimeSpan timeout = DateTime.UtcNow - lastTx;
                        if (timeout > TimeSpan.FromMilliseconds(2000))
                        {
                            client = -1;
                            Console.WriteLine("we got bored with that one");
                            dropCurrentClient = true;
                        }
                    }

                    // Closing and removing the client here keeps clients equal to
                    // clientlist.Count, and resetting client lets the next pass pick again.
                    if (dropCurrentClient)
                    {
                        // we should drop this client
                        client = -1;
                        tcpClient.Client.Close();
                        clientlist.Remove(tcpClient);
                        Console.WriteLine("lose one");
                        --clients;
                    }
                }

                // read from serial and write to tcpclient

                try {
                    // ReadTimeout is 10 ms (set in connectSerial), so with no serial data this
                    // throws TimeoutException, which is caught and the loop continues.
                    int bytes = serialPort.Read(buffer, 0, 256);
                    if ( bytes > 0) {
                        // Serial data that arrives with no active client is dropped, not buffered.
                        if (client != -1)
                        {
                            TcpClient tcpClient = clientlist.ElementAt(client);
                            txSerial += bytes;
                            tcpClient.Client.Send(buffer, 0, bytes, SocketFlags.None);
                            lastTx = DateTime.UtcNow;
                        }
                        else
                        {
                            // we discard
                            Console.WriteLine("discarding serial");
                        }
                    }
                } catch( System.TimeoutException e)
                {
                    Console.WriteLine(e.Message);
                }
                catch( System.IO.IOException e)
                {
                    // The serial device has gone (unplugged): end the bridge.
                    Console.WriteLine(e.Message);
                    Done = true;
                }
                catch( Exception e)
                {
                    Console.WriteLine(e.Message);
                }

                // One millisecond per pass stops the loop from spinning a core. The status shows
                // the client count, bytes from serial and bytes from TCP.
                Thread.Sleep(1);
                if (clients > 0)
                {
                    setTCPStatusText(String.Format("clients:{0} [serial:{1}/TCP:{2}]", clients, txSerial, txTCP));
                }
                else
                {
                    setTCPStatusText( "");
                }
            } // loop while not done

            Console.WriteLine("exiting thread");

            foreach (TcpClient c in clientlist)
            {
                c.Close();
            }
            if( server != null ) server.Stop();
            setTCPStatusText("Stopped");
            TcpListenerRunning = false;
        } // method


        /// <summary>
        /// Stops the bridge thread, waiting about 200 ms in all, then closes the serial port even
        /// if the thread is still running. It is called before each new port open and before the
        /// desktop program is given the port.
        /// </summary>
        public void Terminate()
        {
            if (bridgeThread != null)
            {
                Done = true;
                Thread.Sleep(100);
                bridgeThread.Join(100);
            }
            try
            {
                Console.WriteLine("Closing port");
                serialPort.Close();
            }
            catch( Exception e)
            {
                Console.WriteLine(e.Message);
            }
        }

        private string getSerialPort()
        {
            // Returns the real port name behind the friendly text shown in the list.
            return ((FriendlySerialPortNames.COMPortInfo)serialPortList.SelectedItem).portName;
        }

        /// <summary>
        /// Returns true when the bridge is already running, or when, after the port opens, the
        /// thread has bound a listener or is still searching at the end of the wait. Returns false
        /// when the open fails or the thread gave up.
        /// </summary>
        private bool connectSerial()
        {
            // check if serial port thread is already running. this can happen when
            // a user clicks the connect buttons twice (USB voltage glitch etc).
            if (bridgeThread != null && bridgeThread.IsAlive)
            {
                Console.WriteLine("connectSerial thread is already running, return true");
                return true;
            }

            // terminate existing serial port setup
            Terminate();

            // open serial port
            try
            {
                serialPort.PortName = getSerialPort();
                serialPort.Open();
                // A 10 ms read timeout keeps serialPort.Read in the bridge loop from blocking.
                serialPort.ReadTimeout = 10;
                Console.WriteLine("Opened Pport");
            }
            catch (System.UnauthorizedAccessException e)
            {
                System.Windows.Forms.MessageBox.Show(e.Message + "\nMost likely another application is using the port already.");
                return false;
            }
            catch (Exception e)
            {
                System.Windows.Forms.MessageBox.Show("Unable to connect to serial port - " + e.Message);
                return false;
            }

            // start up serial port thread
            Done = false;
            // Done was cleared just above because Terminate leaves it set, and the bridge loop
            // would otherwise exit at once.
            bridgeThread = new Thread(new ThreadStart(this.bridgeSerialToTcp));
            bridgeThread.IsBackground = true;    // don' wait for me during app.exit
            bridgeThread.Start();

            // wait for up to 10 seconds to determine success or failure
            int timeout = 0;
            // 200 passes of 50 ms give the 10-second limit, and the wait ends early once the
            // thread has started its listener or set Done.
            do
            {
                Thread.Sleep(50);
            }
            while (!Done && !TcpListenerRunning && ((++timeout) < 200));

            return TcpListenerRunning || !Done;
        }

        private Boolean validIPAddress(String IP)
        {
            if (!Regex.IsMatch(IP, @"^([1-9]|[1-9][0-9]|1[0-9][0-9]|2[0-4][0-9]|25[0-5])(\.([0-9]|[1-9][0-9]|1[0-9][0-9]|2[0-4][0-9]|25[0-5])){3}$"))
            {
                return false;
            }
            else return true;
        }

        /// <summary>
        /// Outcomes of testBrowserSupported; attemptLaunch handles unknown the same way as
        /// noWebSupport.
        /// </summary>
        private enum BrowserSupportResult { connectionFailed, noWebSupport, webSupported, unknown };

        private Boolean isLocalHost( String IPAddress)
        {
            return IPAddress == "127.0.0.1";
        }

        private String getLoggerURL( String IPAddress, String pageName)
        {
            if (isLocalHost(IPAddress))
                return String.Format( "http://{0}:{1}/{2}", IPAddress, ListenerPort, pageName);
            else
                return String.Format( "http://{0}:8080/{1}", IPAddress, pageName);
        }
        private String getLoggerURL( String IPAddress)
        {
            return getLoggerURL( IPAddress, "index.html");
        }

        /// <summary>
        /// Classifies the logger by requesting version.txt with fixed credentials; success or a 401
        /// reply counts as web support. Other failures are sorted by matching text in the exception
        /// message.
        /// </summary>
        private BrowserSupportResult testBrowserSupported(String IPAddress)
        {
            BrowserSupportResult res = BrowserSupportResult.unknown;

            TimedWebClient wc = new TimedWebClient();

            wc.Timeout = isLocalHost(IPAddress) ? 10000 : 60000; // shorter timeout for localhost, when 127.0.0.1 we already update progressLabel

            wc.Credentials = new NetworkCredential("LOGGER_USER", "LOGGER_PASSWORD");

            String test_url = getLoggerURL(IPAddress, "version.txt");
            setProgress(true, "Testing for built-in configuration tool, visiting "+test_url);

            try
            {
                wc.DownloadString( test_url);
                res = BrowserSupportResult.webSupported;
            }
            catch (System.Exception ex)
            {
                res = BrowserSupportResult.unknown;

                if (ex.Message.Contains("Unable to connect to the remote server"))
                {
                    res = BrowserSupportResult.connectionFailed;
                    setProgress(true, "Unable to connect to logger.");
                }
                else if (ex.Message.Contains("(405) Method Not Allowed"))
                {
                    res = BrowserSupportResult.noWebSupport; // firmware too old to have any microhttpd support - use as usual
                    setProgress(true, "Logger firmware too old.");
                }
                else if (ex.Message.Contains("(404)"))
                {
                    res = BrowserSupportResult.noWebSupport; // for now use as usual
                    setProgress(true, "Logger firmware is incomplete.");
                }
                else if (ex.Message.Contains("(401)"))
                {
                    // Possible wrong password error, but actually if username/pwd are 
                    // wrong we'll get the login dialog and can resume testing from there.
                    res = BrowserSupportResult.webSupported;
                    setProgress(true, "Logger credentials unknown.");
                }
                else
                {
                    setProgress(true, "Unknown failure.");
                }
            }

            if (res == BrowserSupportResult.webSupported)
            {
                setProgress(true, "Internal configuration tool available");
            }

            return res;
        }

        private void attemptLaunch(String IPAddress)
        {
            String url;

            // Chooses how to open the logger from the test result: the browser for web support,
            // nothing for a failed connection, and the desktop program for anything else.
            switch (testBrowserSupported(IPAddress))
            {
                case BrowserSupportResult.webSupported:
                    url = getLoggerURL(IPAddress);
                    
                    setProgress(true, "Launching web browser.");
                    // Process.Start with a URL hands it to the default browser and may return
                    // null, hence the null-conditional Dispose.
                    System.Diagnostics.Process.Start(url)?.Dispose();
                    if (isLocalHost(IPAddress))
                    {
                        setProgress(false, "Launched web browser. Please do not close this window whilst using the web browser tool.");
                    }
                    else
                    {
                        setProgress(false, "Launched web browser. You can connect directly to the logger in future using the following URL: " + url + ".");
                    }
                    break;

                case BrowserSupportResult.connectionFailed:

                    setProgress(false, "Unable to connect to logger.");
                    break;

                case BrowserSupportResult.noWebSupport:
                default:
                    try
                    {
                        setProgress(true, "Attempting to launch dPanel.");

                        System.Diagnostics.Process process = new Process();
                        process.StartInfo.FileName = "dPanel Desktop.exe";

                        if (isLocalHost(IPAddress))
                        {
                            // Closes the bridge and serial port first so the desktop program can
                            // open the same port by name.
                            Terminate();
                            process.StartInfo.Arguments = String.Format("serial {0}", getSerialPort());
                        }
                        else
                        {
                            process.StartInfo.Arguments = String.Format("ip {0} LOGGER_USER LOGGER_PASSWORD", IPAddress);
                        }

                        process.StartInfo.CreateNoWindow = true;
                        process.Start();
                        // Disposing only releases this handle; the started program keeps running.
                        process.Dispose();

                        setProgress(false, "dPanel Launched.");
                    }
                    catch (Exception ex)
                    {
                        setProgress(false, "Failed to launch dPanel.");
                        MessageBox.Show(String.Format("Unable to launch dPanel, please try manually from the start menu. Reported error is '{0}'.", ex.Message), "Web Browser support is not available for this logger");
                    }
                    break;
            }
        }
    }
}

/*
 * Implements a WPF panel that polls a gateway over Modbus RTU on a serial port and shows, edits
 * and logs the values of up to 16 nodes behind it, each in its own 27-word block of holding
 * registers. Clicking the connect image does one read at once and starts tmrModbus, whose ticks
 * call readModBusRegisters for the selected node and for every node with logging on, and
 * tmrStatusString, which animates the status line each second. Reads and writes share one
 * SerialPort and one RTU master, created lazily by the two Modbus helper methods and rebuilt only
 * after Value_Changed sets Port_config_change. The write image sends the selected node's
 * transmission interval and probe type, and the logging image picks a CSV file per node, to which
 * each successful read of that node appends one line.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using System.IO;
using System.IO.Ports;
using Modbus.Device;


namespace WGW1104_Modbus
{
    /// <summary>
    /// Interaction logic for WGW1104.xaml
    /// </summary>
    public partial class WGW1104 : System.Windows.Controls.UserControl
    {
        /// <summary>
        /// Word offsets inside one node's block; the absolute address is nodeIndex *
        /// NUM_WORDS_PER_NODE + offset. For node 3 the sensor temperature starts at 81, the
        /// interval at 99, the probe type at 101 and the board temperature at 107. Sensor
        /// temperature, interval and lifetime take two words each (0-1, 18-19, 24-25), the rest one
        /// word.
        /// </summary>
        private const int OFFSET_SENSOR_TEMP_ADD  = 0;
        private const int OFFSET_INTERVAL_REFRESH_ADD  = 18;
        private const int OFFSET_PROBE_TYPE_ADD  = 20;
        private const int OFFSET_NODE_MODEL_ADD  = 21;
        private const int OFFSET_BATTERY_VOLTAGE_ADD  = 22;
        private const int OFFSET_RSSI_ADD  = 23;
        private const int OFFSET_LIFE_TIME_ADD  = 24;
        private const int OFFSET_BOARD_TEMP_ADD = 26;


        private const int NUM_WORDS_INTERVAL_REFRESH = 2;
        private const int NUM_WORDS_NODE_MODEL = 1;
        private const int NUM_WORDS_PROBE_TYPE = 1;

        /// <summary>
        /// Each node owns 27 consecutive registers, and readModBusRegisters reads a whole block at
        /// once. With NUM_MAX_NODES = 16 the nodes are indexes 0 to 15, so the last block covers
        /// addresses 405 to 431.
        /// </summary>
        private const int NUM_WORDS_PER_NODE = 27;
        private const int NUM_MAX_NODES = 16;
        /// <summary>
        /// Both values are in milliseconds and go to the serial port timeouts and to the master
        /// transport; MODBUS_TIMEOUT_MS + 100 becomes the 300 ms retry wait.
        /// </summary>
        private const int MODBUS_TIMEOUT = 200;
        private const int MODBUS_TIMEOUT_MS = 200;
        
        /// <summary>
        /// tmrModbus drives polling at the refresh interval; tmrStatusString only updates the
        /// status text and the saving icon, once per second.
        /// </summary>
        private System.Windows.Forms.Timer tmrModbus;
        private System.Windows.Forms.Timer tmrStatusString;
        /// <summary>
        /// Each flag is set around a Modbus call so that a read and a write wait for each other
        /// before touching the shared port.
        /// </summary>
        private bool bReadingRegisters = false;
        private bool bWritingRegisters = false;
        private bool btnStartMouseDown = false;
        private bool btnWriteMouseDown = false;
        private bool btnLoggingMouseDown = false;
        /// <summary>
        /// True while polling runs; the connect image shows the connected or disconnected icon from
        /// it, and a click toggles on it.
        /// </summary>
        private bool bConnectionActive = false;
        private bool bSetInitialValues = false;
        private System.IO.Ports.SerialPort port = new System.IO.Ports.SerialPort();
        /// <summary>
        /// Sizes of the clickable images as loaded at startup; the press effect shrinks an image by
        /// 3 and the release puts these stored sizes back.
        /// </summary>
        private double imgWriteWidth;
        private double imgWriteHeight;
        private double imgConnectHeight;
        private double imgConnectWidth;
        private double imgLoggingWidth;
        private double imgLoggingHeight;
        private double imgLogSaveWidth;
        private double imgLogSaveHeight;
        
        string appPath;
        /// <summary>
        /// Per node state indexed by node index 0 to 15: whether logging is on and which CSV file
        /// receives that node's lines.
        /// </summary>
        private bool[] bLoggingData = new bool[16];
        private string[] strFileLoggingData = new string[16];
        /// <summary>
        /// Number of dots appended to the success message, cycling from 0 to 4.
        /// </summary>
        private int intPointsCounter;

        /// <summary>
        /// Holds the last 27-word block read; each read replaces the whole array with the one the
        /// master returns.
        /// </summary>
        private ushort[] registers = new ushort[(int)NUM_WORDS_PER_NODE];
        Image imgBtnStart = new Image();
        // Instances of classes
        public WGW1104Functions Functions = new WGW1104Functions();
        
        //Icons:
        string ProdutcsPath = @"/images/Products/";
        string IconsPath = @"/images/Icons/";
        string TemperatureIcon = @"temperature.png";
        string IntervalTimeIcon = @"IntervalTime.png";
        string BatteryIcon = @"Battery.png";
        string ProbeIcon = @"Probe.png";
        string RSSI_1Icon = @"RSSI_1.png";
        string RSSI_2Icon = @"RSSI_2.png";
        string RSSI_3Icon = @"RSSI_3.png";
        string RSSI_4Icon = @"RSSI_4.png";
        string LifeTimeIcon = @"LifeTime.png";
        string BoardTempIcon = @"BoardTemp.png";
        string disconnectedFramedIcon = @"disconnectedFramed.png";
        string connectedframedIcon = @"connectedframed.png";
        string writeFramedIcon = @"writeFramed.png";
        string loggingFramedIcon = @"loggerFramed.png";
        string logSaveIcon = @"logSave.png";

        /// <summary>
        /// Indexed by the node model register; an entry that is blank adds no suffix to the node
        /// label.
        /// </summary>
        String[] nodeModels = new string[2] { @""/*0 - endnoden*/, @"THUW1103"/*1 - endnoden*/ };
        /// <summary>
        /// Built on first use by the Modbus helpers and reused for every later read and write until
        /// Port_config_change asks for a new port and master.
        /// </summary>
        IModbusSerialMaster master;
        SerialPort port_modbus;
        bool Port_config_change;
        /// <summary>
        /// Polling interval in milliseconds, derived from the refresh spinner in seconds (1 becomes
        /// 1000); the backup keeps the spinner's previous value for the step jumps in
        /// updownRefreshTime_ValueChanged.
        /// </summary>
        int refreshTimeModbus;
        decimal refreshTimeModbus_backup;
        /// <summary>
        /// Set when the most recent node read threw; while it is true the status timer leaves the
        /// error text on screen instead of the success animation.
        /// </summary>
        bool exceptionReadModbus;
        
        /// <summary>
        /// Used to replace the dot before the milliseconds in each log timestamp.
        /// </summary>
        string decimalSeparator = System.Globalization.CultureInfo.CurrentUICulture.NumberFormat.NumberDecimalSeparator;

        /// <summary>
        /// The XAML controls must exist before images and values are set, so InitializeComponent
        /// runs first; the Modbus and gateway controls are filled before Set_Strings2User applies
        /// labels and tooltips.
        /// </summary>
        public WGW1104()
        {
            InitializeComponent();

            // Data timer configuration
            tmrModbus = new System.Windows.Forms.Timer();
            // Both timers are only created and wired here; they start when the connect image is
            // clicked.
            tmrModbus.Tick += new EventHandler(tmrModbus_Tick);

            tmrStatusString = new System.Windows.Forms.Timer();
            tmrStatusString.Tick += new EventHandler(tmrStatusString_Tick);

            // Set some enviroment variables
            appPath = System.IO.Path.GetDirectoryName(System.Diagnostics.Process.GetCurrentProcess().MainModule.FileName);

            //Load logo to window
            string productCode = "WGW1104";
            // Display size for the gateway and node product pictures.
            int x = 96;
            int y = 84;
            // Gateway
            Functions.LoadImageFromFile2ImageControl(imgGateway, appPath + ProdutcsPath + productCode + ".png", x, y);
            //Node
            productCode = "THUW1103";
            Functions.LoadImageFromFile2ImageControl(imgNode, appPath + ProdutcsPath + productCode + ".png", x, y);

            //Load icons to window
            x = y = 22;
            // Field icons are shown at 22 by 22.
            Functions.LoadImageFromFile2ImageControl(imgSensTemp, appPath + IconsPath + TemperatureIcon, x, y);
            Functions.LoadImageFromFile2ImageControl(imgTransInterval, appPath + IconsPath + IntervalTimeIcon, x, y);
            Functions.LoadImageFromFile2ImageControl(imgBattery, appPath + IconsPath + BatteryIcon, x, y);
            Functions.LoadImageFromFile2ImageControl(imgProbeType, appPath + IconsPath + ProbeIcon, x, y);
            Functions.LoadImageFromFile2ImageControl(imgRssi1, appPath + IconsPath + RSSI_1Icon, x, y);
            Functions.LoadImageFromFile2ImageControl(imgRssi2, appPath + IconsPath + RSSI_2Icon, x, y);
            Functions.LoadImageFromFile2ImageControl(imgRssi3, appPath + IconsPath + RSSI_3Icon, x, y);
            Functions.LoadImageFromFile2ImageControl(imgRssi4, appPath + IconsPath + RSSI_4Icon, x, y);
            Functions.LoadImageFromFile2ImageControl(imgLifeTime, appPath + IconsPath + LifeTimeIcon, x, y);
            Functions.LoadImageFromFile2ImageControl(ImgBoardTemp, appPath + IconsPath + BoardTempIcon, x, y);
            imgRssi1.Visibility = Visibility.Visible;
            imgRssi2.Visibility = imgRssi3.Visibility = imgRssi4.Visibility = Visibility.Visible;


            // The button images are loaded at the size given in the XAML, and that size is stored
            // so the press effect can shrink the image and restore it afterwards.
            Functions.LoadImageFromFile2ImageControl(imgConnect, appPath + IconsPath + disconnectedFramedIcon, (int)imgConnect.Width, (int)imgConnect.Height);
            imgConnectHeight = imgConnect.Height;
            imgConnectWidth = imgConnect.Width;
            Functions.LoadImageFromFile2ImageControl(imgWrite, appPath + IconsPath + writeFramedIcon, (int)imgWrite.Width, (int)imgWrite.Height);
            imgWriteHeight = imgWrite.Height;
            imgWriteWidth = imgWrite.Width;
            Functions.LoadImageFromFile2ImageControl(imgLogging, appPath + IconsPath + loggingFramedIcon, (int)imgLogging.Width, (int)imgLogging.Height);
            imgLoggingHeight = imgLogging.Height;
            imgLoggingWidth = imgLogging.Width;
            Functions.LoadImageFromFile2ImageControl(imgSavingData, appPath + IconsPath + logSaveIcon, (int)imgSavingData.Width, (int)imgSavingData.Height);
            imgLogSaveHeight = imgSavingData.Height;
            imgLogSaveWidth = imgSavingData.Width;
            // The saving icon stays hidden until the status timer blinks it for a node that is
            // logging.
            imgSavingData.Visibility = Visibility.Hidden;

            // Fills port, parity, refresh time, gateway address and baud rate, then limits the
            // node index to 0 to 15 and selects 0.
            PopulateModbusControls();
            PopulateGatewayControls();


            // Funtions for translation
            Set_Strings2User();

            // Set Modbus modbus params fonts to black
            txtModbusAdd1.Foreground = txtModbusAdd2.Foreground = txtModbusAdd3.Foreground =
            txtModbusAdd4.Foreground = txtModbusAdd5.Foreground = txtModbusAdd6.Foreground =
            txtModbusAdd7.Foreground = txtModbusValue1.Foreground = txtModbusValue2.Foreground =
            txtModbusValue3.Foreground = txtModbusValue4.Foreground = txtModbusValue5.Foreground =
            txtModbusValue6.Foreground = txtModbusValue7.Foreground = txtNodeBattVoltage.Foreground =
            txtNodeBoardTemp.Foreground = txtNodeLifetime.Foreground = txtNodeProbeType.Foreground = 
            txtNodeRSSI.Foreground = txtNodeSensTemp.Foreground = txtNodeTransInterval.Foreground = System.Windows.Media.Brushes.Black;
        }

        // ********************************************************************************************************
        // EVENTS
        // ********************************************************************************************************

        private void tmrStatusString_Tick(object sender, EventArgs e)
        {
            // Animation string state
            if (bConnectionActive && !exceptionReadModbus)
            {
                // Runs only while connected and after a read without error. The text gains
                // intPointsCounter dots, and the counter then rises: 0, 1, 2, 3, 4 dots, then back
                // to none once it passes 4.
                lblStatus.Content = Functions.Get_Translation_Phrase(@"READINGSUCCESS");
                for (uint w = 0; w < intPointsCounter;w++ )
                    lblStatus.Content += ".";
                intPointsCounter++;
                if (intPointsCounter > 4)
                    intPointsCounter = 0;
                // For the selected node with logging on, the saving icon toggles on each
                // one-second tick, which makes it blink; otherwise it is kept hidden.
                lblStatus.Foreground = System.Windows.Media.Brushes.Green;
                //check if sensor is logging
                if (bLoggingData[upDownNodeIndex.Value.Value])
                {
                    //blinking effect
                    if (imgSavingData.Visibility == Visibility.Visible)
                        imgSavingData.Visibility = Visibility.Hidden;
                    else
                        imgSavingData.Visibility = Visibility.Visible;
                }
                else
                    imgSavingData.Visibility = Visibility.Hidden;
            }
        }

        /// <summary>
        /// The interval is set again on every tick, so a change in the refresh spinner takes effect
        /// from the next cycle; the read runs synchronously inside the tick.
        /// </summary>
        private void tmrModbus_Tick(object sender, EventArgs e)
        {
            // Data read and status update
            tmrModbus.Interval = refreshTimeModbus;
            // Reads the selected node and every logging node before the handler returns.
            readModBusRegisters();
        }
        
        /// <summary>
        /// Stops both timers, clears the connection and reading flags, shows the disconnected icon
        /// and closes the shared port if it is open; port and master objects are kept for the next
        /// connection.
        /// </summary>
        private void StopCommunication()
        {
            // Stop data aquisition
            tmrModbus.Stop();
            tmrStatusString.Stop();

            bConnectionActive = false;
            bReadingRegisters = false;

            Functions.LoadImageFromFile2ImageControl(imgConnect, appPath + IconsPath + disconnectedFramedIcon, (int)imgConnect.Width, (int)imgConnect.Height);
            imgSavingData.Visibility = Visibility.Hidden;
            
            // Disconnect from the port
            if (port_modbus.IsOpen)
            {
                port_modbus.Close();
            }
        }

        private void updownRefreshTime_KeyDown(object sender, System.Windows.Input.KeyEventArgs e)
        {
        }

        /// <summary>
        /// Shows the absolute register addresses of the newly selected node. For node 2, sensor
        /// temperature is 54, interval 72, probe type 74, battery 76, RSSI 77, lifetime 78 and
        /// board temperature 80; values follow on the next read.
        /// </summary>
        private void upDownNodeIndex_ValueChanged(object sender, RoutedPropertyChangedEventArgs<object> e)
        {
            int nodeIndex = upDownNodeIndex.Value.Value;
            // Change Address modbus
            txtModbusAdd1.Text = (nodeIndex * NUM_WORDS_PER_NODE + OFFSET_SENSOR_TEMP_ADD).ToString();
            txtModbusAdd2.Text = (nodeIndex * NUM_WORDS_PER_NODE + OFFSET_INTERVAL_REFRESH_ADD).ToString();
            txtModbusAdd3.Text = (nodeIndex * NUM_WORDS_PER_NODE + OFFSET_PROBE_TYPE_ADD).ToString();
            txtModbusAdd4.Text = (nodeIndex * NUM_WORDS_PER_NODE + OFFSET_BATTERY_VOLTAGE_ADD).ToString();
            txtModbusAdd5.Text = (nodeIndex * NUM_WORDS_PER_NODE + OFFSET_RSSI_ADD).ToString();
            txtModbusAdd6.Text = (nodeIndex * NUM_WORDS_PER_NODE + OFFSET_LIFE_TIME_ADD).ToString();
            txtModbusAdd7.Text = (nodeIndex * NUM_WORDS_PER_NODE + OFFSET_BOARD_TEMP_ADD).ToString();
            
            //update values
            bSetInitialValues = true;
            // The blink state belonged to the previous node, so the saving icon is hidden until
            // the next status tick decides again.
            imgSavingData.Visibility = Visibility.Hidden;
        }

        /// <summary>
        /// Hovering reloads the icon that matches the connection state.
        /// </summary>
        private void imgConnect_MouseEnter(object sender, System.Windows.Input.MouseEventArgs e)
        {
            if (bConnectionActive)
                Functions.LoadImageFromFile2ImageControl(imgConnect, appPath + IconsPath + connectedframedIcon, (int)imgConnect.Width, (int)imgConnect.Height);
            else
                Functions.LoadImageFromFile2ImageControl(imgConnect, appPath + IconsPath + disconnectedFramedIcon, (int)imgConnect.Width, (int)imgConnect.Height);
        }

        private void imgConnect_MouseLeave(object sender, System.Windows.Input.MouseEventArgs e)
        {
            if (bConnectionActive)
                Functions.LoadImageFromFile2ImageControl(imgConnect, appPath + IconsPath + connectedframedIcon, (int)imgConnect.Width, (int)imgConnect.Height);
            else
                Functions.LoadImageFromFile2ImageControl(imgConnect, appPath + IconsPath + disconnectedFramedIcon, (int)imgConnect.Width, (int)imgConnect.Height);

            // If the pointer leaves while the button is pressed, the image gets its size and
            // opacity back; btnStartMouseDown stays set, so releasing later over the image still
            // counts as a click.
            if (btnStartMouseDown)
            {
                imgConnect.Height = this.imgConnectHeight;
                imgConnect.Width = this.imgConnectWidth;
                imgConnect.Opacity = 1;
            }
        }

        /// <summary>
        /// Marks the press and gives visual feedback: the image shrinks by 3 in each direction and
        /// turns 70 percent opaque.
        /// </summary>
        private void imgConnect_MouseDown(object sender, MouseButtonEventArgs e)
        {
            btnStartMouseDown = true;
            imgConnect.Height = this.imgConnectHeight - 3;
            imgConnect.Width = this.imgConnectWidth - 3;
            imgConnect.Opacity = 0.7;
        }

        /// <summary>
        /// A click counts only when the press started on this image; the flag is cleared here and
        /// by imgConnect_LostFocus.
        /// </summary>
        private void imgConnect_MouseUp(object sender, MouseButtonEventArgs e)
        {
            //Give focus to image
            System.Windows.Input.Keyboard.Focus(imgConnect);

            if (btnStartMouseDown)
            {
                btnStartMouseDown = false;

                imgConnect.Height = this.imgConnectHeight;
                imgConnect.Width = this.imgConnectWidth;
                imgConnect.Opacity = 1;
            
                if (!bConnectionActive)
                {
                    // With no serial port there is nothing to connect to, and the link stays off.
                    if (cmbPortName.SelectedItem == null) return;
                    // One read runs at once so values appear without waiting for the first tick;
                    // its errors show in the status label and do not stop the connection from
                    // starting.
                    readModBusRegisters();
                    
                    // Stopping before setting the interval and starting again resets the timer, so
                    // the first tick comes one full refresh interval after this click.
                    tmrModbus.Stop();
                    tmrModbus.Interval = refreshTimeModbus;
                    tmrModbus.Start();

                    // The status animation runs once per second, independent of the polling rate.
                    tmrStatusString.Interval = 1000;
                    tmrStatusString.Start();
                    bConnectionActive = true;
                    lblStatus.Content = Functions.Get_Translation_Phrase(@"STATE") + Functions.Get_Translation_Phrase(@"COMMUNICATIONON");
                    lblStatus.Foreground = System.Windows.Media.Brushes.Green;
                    Functions.LoadImageFromFile2ImageControl(imgConnect, appPath + IconsPath + @"connectedFramed.png", (int)imgConnect.Width, (int)imgConnect.Height);

                    bSetInitialValues = true;
                }
                else
                {
                    // Clicking while connected stops polling and closes the port.
                    EndCoomunication2Slave();
                }
            }
        }

        /// <summary>
        /// Reads the 27-word block of the selected node and of each node with logging on, one
        /// Modbus request per node, all through the gateway address. A successful block is decoded
        /// into the screen fields (for the selected node only) and into a semicolon-separated log
        /// line (written only for logging nodes). A failed block sets exceptionReadModbus, writes
        /// the error in the status label and moves on to the next node.
        /// </summary>
        private void readModBusRegisters()
        {
            // Without a selected port nothing is read; the combo is empty when no serial port was
            // found.
            if (cmbPortName.SelectedItem == null) return;
            string PortName = cmbPortName.SelectedItem.ToString();
            int BaudRate = Convert.ToInt32(cmbBaudRate.SelectedItem.ToString());
            Parity parity;
            // The parity combo holds enum names; any text other than None or Odd is treated as
            // Even.
            if (cmbParity.Text == Parity.None.ToString())
                parity = Parity.None;
            else if (cmbParity.Text == Parity.Odd.ToString())
                parity = Parity.Odd;
            else
                parity = Parity.Even;
            // Loops over all 16 node indexes, skipping those that are neither selected nor
            // logging.
            for (byte j = 0; j < NUM_MAX_NODES; j++)
            {
                // Every request goes to the one gateway address; nodes are told apart only by
                // their register block.
                byte SlaveAdd = Convert.ToByte(upDownGatewayAdd.Value);
                ushort startAdd = Convert.ToUInt16(upDownNodeIndex.Value.Value * NUM_WORDS_PER_NODE);
                //read data from logging nodes
                if (bLoggingData[j] == false)
                {
                    if (!(j == upDownNodeIndex.Value.Value))
                    {
                        //not logging and not the current selected node => continue
                        //exit from the cyclic
                        continue;
                    }
                }
                // The request starts at this node's block: node 5 reads 27 words from address 135.
                startAdd = Convert.ToUInt16(j * NUM_WORDS_PER_NODE);

                try
                {
                    // Waits while a write is flagged, then flags this read so a write waits in
                    // turn.
                    do { } while (bWritingRegisters);

                    bReadingRegisters = true;
                    // Passes the shared registers array by reference; the helper replaces it with
                    // the block returned by the master.
                    ModbusSerialRtuMasterReadRegisters(PortName, MODBUS_TIMEOUT, BaudRate, parity, SlaveAdd,
                                          startAdd, (int)NUM_WORDS_PER_NODE, ref registers);
                    // Cleared on success, so a later successful node in the same pass puts the
                    // status timer back to the success text.
                    exceptionReadModbus = false;
                }
                catch (Exception error)
                {
                    // The label shows the error class: a timeout or NotImplementedException shows
                    // the timeout phrase, an IOException the I/O error phrase,
                    // UnauthorizedAccessException port not available, and anything else the
                    // generic exception phrase.
                    exceptionReadModbus = true;
                    lblStatus.Foreground = System.Windows.Media.Brushes.Red;
                    string statusString = Functions.Get_Translation_Phrase(@"STATUS");
                    if (error is System.TimeoutException)
                    {
                        lblStatus.Content = statusString + Functions.Get_Translation_Phrase(@"TIMEOUT");
                    }
                    else if (error is System.NotImplementedException)
                    {
                        lblStatus.Content = statusString + Functions.Get_Translation_Phrase(@"TIMEOUT");
                    }
                    else if (error is System.IO.IOException)
                    {
                        lblStatus.Content = statusString + Functions.Get_Translation_Phrase(@"IOERROR");
                    }
                    else if (error is System.FormatException)
                    {
                        lblStatus.Content = statusString + Functions.Get_Translation_Phrase(@"EXCEPTION");
                    }
                    else if (error is UnauthorizedAccessException)
                    {
                        lblStatus.Content = statusString + Functions.Get_Translation_Phrase(@"PORTNOTAVAILABLE");
                    }
                    else
                    {
                        lblStatus.Content = statusString + Functions.Get_Translation_Phrase(@"EXCEPTION");
                    }
                }
                if (!exceptionReadModbus)
                {
                    // Builds the log line from a timestamp such as 05-03-2024;14:07:09.123;
                    // followed by the decoded values, each ending in a semicolon except the last:
                    // sensor temperature, interval, probe type, battery, RSSI, lifetime and board
                    // temperature.
                    bConnectionActive = true;
                    // Process data in bytes
                    string sLineLog = System.DateTime.Now.ToString(@"dd-MM-yyyy;HH:mm:ss.fff") + ";";

                    // fix date separator
                    sLineLog = sLineLog.Replace(@".", decimalSeparator);
                    // Words 0 and 1 form a signed 32-bit value, high word first. Words 0x0000 and
                    // 0x09C4 give 2500, shown as 25; words 0xFFFF and 0xF830 give -2000, shown as
                    // -20.
                    int rawValue;
                    //Sensor Temperature
                    rawValue = registers[0];
                    rawValue = rawValue << 16;
                    rawValue = rawValue | registers[1];
                    if (j == upDownNodeIndex.Value.Value)
                        txtModbusValue1.Text = rawValue.ToString();
                    float convertedValue;
                    convertedValue = rawValue;
                    // The raw value is in hundredths of a degree.
                    convertedValue = convertedValue / 100;
                    sLineLog = sLineLog + convertedValue.ToString() + @";";
                    if (j == upDownNodeIndex.Value.Value)
                        txtNodeSensTemp.Text = convertedValue.ToString();
                    //Transimission Interval
                    uint rawValue1;
                    // Words 18 and 19 form an unsigned 32-bit interval, high word first; 0x0001
                    // and 0x5180 give 86400.
                    rawValue1 = registers[OFFSET_INTERVAL_REFRESH_ADD];
                    rawValue1 = rawValue1 << 16;
                    rawValue1 = rawValue1 | registers[19];
                    sLineLog = sLineLog + rawValue1.ToString() + @";";
                    if (j == upDownNodeIndex.Value.Value)
                    {
                        txtModbusValue2.Text = rawValue1.ToString();
                        // Copies the read value into the editable box only when it differs and the
                        // user is not editing it, so typing before a write is not overwritten by
                        // polling.
                        if (txtModbusValue2.Text != txtNodeTransInterval.Text)
                        {
                            if (!txtNodeTransInterval.IsFocused)
                                txtNodeTransInterval.Text = txtModbusValue2.Text;
                        }
                    }

                    //Probe Type
                    ushort rawValue2;
                    // The probe type is a raw number, written to the log and to the editable box
                    // the same way as the interval.
                    rawValue2 = registers[OFFSET_PROBE_TYPE_ADD];
                    sLineLog = sLineLog + rawValue2.ToString() + @";";
                    if (j == upDownNodeIndex.Value.Value)
                    {
                        txtModbusValue3.Text = rawValue2.ToString();
                        if (txtModbusValue3.Text != txtNodeProbeType.Text)
                        {
                            if (!txtNodeProbeType.IsFocused)
                                txtNodeProbeType.Text = txtModbusValue3.Text;
                        }
                    }

                    //Node Model
                    ushort rawValue3;
                    // The node model only affects the node label and is not logged.
                    rawValue3 = registers[OFFSET_NODE_MODEL_ADD];
                    
                    lblEndNode.Content = Functions.Get_Translation_Phrase(@"NODE");
                    try
                    {
                        // A model number beyond the table throws IndexOutOfRangeException, which
                        // is swallowed, leaving the label as the node phrase alone.
                        if (!string.IsNullOrWhiteSpace(nodeModels[rawValue3]))
                            lblEndNode.Content += @" - " + nodeModels[rawValue3];
                    }
                    catch { }
                        
                    //Battery Voltage
                    ushort rawValue4;
                    // Battery voltage in hundredths of a volt: 365 shows as 3.65.
                    rawValue4 = registers[OFFSET_BATTERY_VOLTAGE_ADD];
                    if (j == upDownNodeIndex.Value.Value)
                        txtModbusValue4.Text = rawValue4.ToString();
                    convertedValue = rawValue4;
                    convertedValue = convertedValue / 100;
                    sLineLog = sLineLog + convertedValue.ToString() + @";";
                    if (j == upDownNodeIndex.Value.Value)
                        txtNodeBattVoltage.Text = convertedValue.ToString();
                    //RSSI
                    ushort rawValue5;
                    // The index works out to 1 + 23 - 1 = 23, the RSSI word.
                    rawValue5 = registers[NUM_WORDS_PROBE_TYPE +OFFSET_RSSI_ADD-1];
                    if (j == upDownNodeIndex.Value.Value)
                        txtModbusValue5.Text = rawValue5.ToString();
                    short rssiValue;
                    // The word is treated as signed and halved with a sign change, so a raw 140 is
                    // logged and shown as -70 dBm.
                    rssiValue = (short)(rawValue5);
                    rssiValue = (short)(rssiValue / -2);
                    sLineLog = sLineLog + rssiValue.ToString() + @";";
                    if (j == upDownNodeIndex.Value.Value)
                    {
                        txtNodeRSSI.Text = rssiValue.ToString();
                        // The bar image is chosen from the raw word, not the dBm value.
                        SetRssiImage(rawValue5);
                    }                        

                    //Life Time
                    uint rawValue6;
                    // Words 24 and 25 form an unsigned 32-bit lifetime, high word first, shown
                    // without scaling.
                    rawValue6 = registers[OFFSET_LIFE_TIME_ADD];
                    rawValue6 = rawValue6 << 16;
                    rawValue6 = rawValue6 | registers[25];
                    sLineLog = sLineLog + rawValue6.ToString() + @";";
                    if (j == upDownNodeIndex.Value.Value)
                    {
                        txtModbusValue6.Text = rawValue6.ToString();
                        txtNodeLifetime.Text = txtModbusValue6.Text;
                    }
                        
                    //Intern Temperature
                    short rawValue7;
                    // Board temperature is one signed word in hundredths of a degree: 0xFF38 is
                    // -200, shown as -2.
                    rawValue7 = (short)registers[OFFSET_BOARD_TEMP_ADD];
                    if (j == upDownNodeIndex.Value.Value)
                        txtModbusValue7.Text = rawValue7.ToString();
                    convertedValue = rawValue7;
                    convertedValue = convertedValue / 100;
                    sLineLog = sLineLog + convertedValue.ToString();
                    if (j == upDownNodeIndex.Value.Value)
                        txtNodeBoardTemp.Text = convertedValue.ToString();

                    // Starting the timer here keeps polling scheduled after each successful block.
                    tmrModbus.Start();

                    //Logging data from node?
                    if (bLoggingData[j] == true)
                    {
                        // Opens the node's file in append mode for each line and closes it again,
                        // so each successful read adds exactly one line.
                        try
                        {
                            // write the data into the file
                            StreamWriter writeData = new StreamWriter(strFileLoggingData[j], true);
                            writeData.WriteLine(sLineLog);
                            writeData.Close();
                        }
                        catch (Exception E)
                        {
                            // A file error stops communication, turns logging off for this node
                            // and reports the message; other nodes keep their logging state.
                            EndCoomunication2Slave();
                            bLoggingData[j] = false;
                            System.Windows.MessageBox.Show(E.Message, Functions.Get_Translation_Phrase(@"WARNING"), MessageBoxButton.OK, MessageBoxImage.Warning);
                        }
                    }
                }
                // Cleared after every node, whether the read failed or not, so a waiting write can
                // proceed between nodes.
                bReadingRegisters = false;
            }
        }

        /// <summary>
        /// Stops polling through StopCommunication and puts the idle text and icon back.
        /// </summary>
        private void EndCoomunication2Slave()
        {
            bConnectionActive = false;
            StopCommunication();
            lblStatus.Content = Functions.Get_Translation_Phrase(@"STATE") + Functions.Get_Translation_Phrase(@"COMMUNICATIONOFF");
            lblStatus.Foreground = System.Windows.Media.Brushes.Black;
            Functions.LoadImageFromFile2ImageControl(imgConnect, appPath + IconsPath + @"disconnectedFramed.png", (int)imgConnect.Width, (int)imgConnect.Height);
        }
 

        /// <summary>
        /// Losing focus cancels a pending press, so a later release does not count as a click.
        /// </summary>
        private void imgConnect_LostFocus(object sender, RoutedEventArgs e)
        {
            btnStartMouseDown = false;
        }

        /// <summary>
        /// Hover reloads the same icon; the write and logging images have a single icon each.
        /// </summary>
        private void imgWrite_MouseEnter(object sender, System.Windows.Input.MouseEventArgs e)
        {
            Functions.LoadImageFromFile2ImageControl(imgWrite, appPath + IconsPath + writeFramedIcon, (int)imgWrite.Width, (int)imgWrite.Height);
        }
        private void imgLogging_MouseEnter(object sender, System.Windows.Input.MouseEventArgs e)
        {
            Functions.LoadImageFromFile2ImageControl(imgLogging, appPath + IconsPath + loggingFramedIcon, (int)imgLogging.Width, (int)imgLogging.Height);
        }

        /// <summary>
        /// Restores size and opacity if the pointer leaves mid-press; unlike the connect image,
        /// release always triggers the write.
        /// </summary>
        private void imgWrite_MouseLeave(object sender, System.Windows.Input.MouseEventArgs e)
        {
            Functions.LoadImageFromFile2ImageControl(imgWrite, appPath + IconsPath + writeFramedIcon, (int)imgWrite.Width, (int)imgWrite.Height);
           
            if (btnWriteMouseDown)
            {
                imgWrite.Width = this.imgWriteWidth;
                imgWrite.Height = this.imgWriteHeight;
                imgWrite.Opacity = 1;
            }
        }
        private void imgLogging_MouseLeave(object sender, System.Windows.Input.MouseEventArgs e)
        {
            Functions.LoadImageFromFile2ImageControl(imgLogging, appPath + IconsPath + loggingFramedIcon, (int)imgLogging.Width, (int)imgLogging.Height);
            if (btnLoggingMouseDown)
            {
                imgLogging.Width = this.imgLoggingWidth;
                imgLogging.Height = this.imgLoggingHeight;
                imgLogging.Opacity = 1;
            }
        }

        /// <summary>
        /// Restores the pressed image, validates the interval and probe type from the node boxes,
        /// then writes both to the selected node with one Write Multiple Registers request. Invalid
        /// input is marked red with a message and nothing is sent.
        /// </summary>
        private void imgWrite_MouseUp(object sender, MouseButtonEventArgs e)
        {
            System.Windows.Input.Keyboard.Focus(imgWrite);
            btnWriteMouseDown = false;
            imgWrite.Width = this.imgWriteWidth;
            imgWrite.Height = this.imgWriteHeight;
            imgWrite.Opacity = 1;
            // Three words matching the node's registers 18, 19 and 20: interval high word,
            // interval low word and probe type.
            ushort[] registers1 = new ushort[3];
            // The press visuals are restored before this check, so with no port the click only
            // resets the image.
            if (cmbPortName.SelectedItem == null) return;
            string PortName = cmbPortName.SelectedItem.ToString();
            bool exception = false;
            int BaudRate = Convert.ToInt32(cmbBaudRate.SelectedItem.ToString());
            //refresh time
            tmrModbus.Interval = refreshTimeModbus;
            // Port settings are read the same way as in readModBusRegisters, so the helper can
            // rebuild the port with them if needed.
            Parity parity;
            if (cmbParity.Text == Parity.None.ToString())
                parity = Parity.None;
            else if (cmbParity.Text == Parity.Odd.ToString())
                parity = Parity.Odd;
            else
                parity = Parity.Even;
            byte SlaveAdd = Convert.ToByte(upDownGatewayAdd.Value);
            // The write starts at the interval word of the selected node: node 2 writes to 72, 73
            // and 74.
            ushort startAdd = Convert.ToUInt16(upDownNodeIndex.Value.Value * NUM_WORDS_PER_NODE + OFFSET_INTERVAL_REFRESH_ADD);
            int value;
            try
            {
                // Text that is empty, not a number or outside Int32 throws and lands in the catch
                // below.
                value = Convert.ToInt32(txtNodeTransInterval.Text);
                txtNodeTransInterval.Foreground = System.Windows.Media.Brushes.Black;
                txtNodeTransInterval.FontWeight = FontWeights.Normal;
                setTextBoxFont(txtNodeTransInterval, false);
                // Accepts 0 to 86400 seconds; anything else keeps the box red and sends nothing.
                if ((value < 0) || (value > 86400))
                {
                    System.Windows.MessageBox.Show(Functions.Get_Translation_Phrase(@"TRANSINTINVALID"), @"", MessageBoxButton.OK, MessageBoxImage.Information);
                    setTextBoxFont(txtNodeTransInterval, true);
                    return;
                }
            }
            catch
            {
                System.Windows.MessageBox.Show(Functions.Get_Translation_Phrase(@"TRANSINTINVALID"), @"", MessageBoxButton.OK, MessageBoxImage.Information);
                setTextBoxFont(txtNodeTransInterval, true);
                return;
            }
            short pType;
            try
            {
                // Any value that fits Int16 is accepted; no further range check is made on the
                // probe type.
                pType = Convert.ToInt16(txtNodeProbeType.Text);
                setTextBoxFont(txtNodeProbeType, false);
            }
            catch
            {
                System.Windows.MessageBox.Show(Functions.Get_Translation_Phrase(@"PROBEINVALID"), @"", MessageBoxButton.OK, MessageBoxImage.Information);
                setTextBoxFont(txtNodeProbeType, true);
                return;
            }
            // Splits the interval into two words, high first: 86400 becomes 1 and 20864.
            registers1[0] = (ushort)(value >> 16);
            registers1[1] = (ushort)value;
            registers1[2] = (ushort)pType;
            // Waits until no read is flagged, then flags the write so polling waits.
            do { } while (bReadingRegisters);

            bWritingRegisters = true;
            try
            {
                // This text is replaced by the success or error text below once the write returns.
                lblStatus.Content = Functions.Get_Translation_Phrase(@"STATUS") + Functions.Get_Translation_Phrase(@"STATUS")
                                    + Functions.Get_Translation_Phrase(@"WRITINGNODE");
                lblStatus.Foreground = System.Windows.Media.Brushes.Green;
                //update values
                bSetInitialValues = true;
                ModbusSerialRtuMasterWriteRegisters(PortName, MODBUS_TIMEOUT, BaudRate, parity, SlaveAdd,
                                                     startAdd, ref registers1);
                // Moves focus off the edited box, so polling may update it again from the next
                // read.
                upDownNodeIndex.Focus();
            }
            catch
            {
                exception = true;
            }
            // Any exception from the write shows the writing error; the port stays as it is and
            // polling continues.
            if (exception)
            {
                lblStatus.Content = Functions.Get_Translation_Phrase(@"STATUS") + Functions.Get_Translation_Phrase(@"WRITINGERROR");
                lblStatus.Foreground = System.Windows.Media.Brushes.Red;
            }
            else
            {
                lblStatus.Content = Functions.Get_Translation_Phrase(@"STATUS") + Functions.Get_Translation_Phrase(@"WRITINGSUCESS");
                lblStatus.Foreground = System.Windows.Media.Brushes.Green;
            }
            // Cleared in both outcomes, letting the next read proceed.
            bWritingRegisters = false;
        }

        /// <summary>
        /// Marks a box as invalid with red demi-bold text, or puts back black regular text.
        /// </summary>
        private void setTextBoxFont(System.Windows.Controls.TextBox txt, bool error)
        {
            if (error)
            {
                txt.FontWeight = FontWeights.DemiBold;
                txt.Foreground = System.Windows.Media.Brushes.Red;
            }
            else
            {
                txt.FontWeight = FontWeights.Regular;
                txt.Foreground = System.Windows.Media.Brushes.Black;
            }
        }

        /// <summary>
        /// Releasing the logging image always runs the logging toggle, after restoring its size and
        /// opacity.
        /// </summary>
        private void imgLogging_MouseUp(object sender, MouseButtonEventArgs e)
        {
            System.Windows.Input.Keyboard.Focus(imgLogging);
            btnLoggingMouseDown = false;
            imgLogging.Width = this.imgLoggingWidth;
            imgLogging.Height = this.imgLoggingHeight;
            imgLogging.Opacity = 1;
            btnLoggin_click();
        }

        /// <summary>
        /// Same press effect as the connect image: 3 smaller in each direction and 70 percent
        /// opacity.
        /// </summary>
        private void imgWrite_MouseDown(object sender, MouseButtonEventArgs e)
        {
            btnWriteMouseDown = true;
            imgWrite.Width = this.imgWriteWidth - 3;
            imgWrite.Height = this.imgWriteHeight - 3;
            imgWrite.Opacity = 0.7;
        }
        private void imgLogging_MouseDown(object sender, MouseButtonEventArgs e)
        {
            btnLoggingMouseDown = true;
            imgLogging.Width = this.imgLoggingWidth - 3;
            imgLogging.Height = this.imgLoggingHeight - 3;
            imgLogging.Opacity = 0.7;
        }

        /// <summary>
        /// Re-lists the serial ports; the first one found is selected again.
        /// </summary>
        private void btnRefreshPorts_Click(object sender, RoutedEventArgs e)
        {
            PopulateSerialPortNames();
        }

        // ********************************************************************************************************
        // AUXILIAR FUNCTIONS
        // ********************************************************************************************************
        private void PopulateSerialPortNames()
        {
            // Replaces the combo items with the current port names and selects the first; with no
            // ports the combo stays empty and every Modbus action returns early.
            String[] availablePorts = SerialPort.GetPortNames();
            if (availablePorts != null)
            {
                if (cmbPortName.Items.Count != 0)
                    cmbPortName.Items.Clear();
                for (uint i = 0; i < availablePorts.Length; i++)
                {
                    cmbPortName.Items.Add(availablePorts[i]);
                }
                if (cmbPortName.Items.Count != 0)
                    cmbPortName.SelectedItem = cmbPortName.Items[0];
            }
            cmbPortName.IsEditable = false;
        }

        /// <summary>
        /// Offers None, Even and Odd by enum name, with None selected.
        /// </summary>
        private void PopulateParityValues()
        {
            if (cmbParity.Items.Count != 0)
                cmbParity.Items.Clear();
            cmbParity.Items.Add(Parity.None.ToString());
            cmbParity.Items.Add(Parity.Even.ToString());
            cmbParity.Items.Add(Parity.Odd.ToString());
            cmbParity.SelectedItem = cmbParity.Items[0];
            cmbParity.IsEditable = false;
        }

        /// <summary>
        /// The refresh spinner works in seconds from 0.3 to 3600, starting at 1.
        /// </summary>
        private void PopulateTimeRefresh()
        {
            //modbus refresh values
            updownRefreshTime.Maximum = 3600;
            updownRefreshTime.Minimum = (decimal)0.3;
            updownRefreshTime.Increment = (decimal)0.1;
            updownRefreshTime.Value = 1;
            updownRefreshTime.Height = cmbPortName.Height;
            updownRefreshTime.IsEditable = true;
            //convert seconds to miliseconds
            refreshTimeModbus = (int)((updownRefreshTime.Value) * 1000);
            // A value of 1 gives 1000 ms for tmrModbus; the backup records 1 for the step jumps.
            refreshTimeModbus_backup = (decimal)updownRefreshTime.Value;
        }

        /// <summary>
        /// Fixed baud rate list with 9600 selected; readModBusRegisters parses the selected text as
        /// an integer.
        /// </summary>
        private void PopulateBaudRate()
        {
            if (cmbBaudRate.Items.Count != 0)
                cmbBaudRate.Items.Clear();
            cmbBaudRate.Items.Add("4800");
            cmbBaudRate.Items.Add("9600");
            cmbBaudRate.Items.Add("14400");
            cmbBaudRate.Items.Add("19200");
            cmbBaudRate.Items.Add("38400");
            cmbBaudRate.Items.Add("56000");
            cmbBaudRate.Items.Add("57600");
            cmbBaudRate.Items.Add("115200");
            cmbBaudRate.SelectedItem = cmbBaudRate.Items[1];
            cmbBaudRate.IsEditable = false;
        }

        /// <summary>
        /// The gateway address is limited to 1 to 247, the Modbus RTU range for individual slave
        /// addresses.
        /// </summary>
        private void PopulateGatewayAddress()
        {
            upDownGatewayAdd.Maximum = 247;
            upDownGatewayAdd.Minimum = 1;
            upDownGatewayAdd.Increment = 1;
            upDownGatewayAdd.Value = 1;
            upDownGatewayAdd.Height = cmbPortName.Height;
            upDownGatewayAdd.IsEditable = false;
        }

        /// <summary>
        /// The node index spans 0 to 15, matching the 16 entries of the logging arrays.
        /// </summary>
        private void PopulateGatewayControls()
        {
            upDownNodeIndex.IsEditable = false;
            //modbus refresh values
            upDownNodeIndex.Maximum = 15;
            upDownNodeIndex.Minimum = 0;
            upDownNodeIndex.Increment = 1;
            upDownNodeIndex.Value = 0;
        }

        /// <summary>
        /// Fills every communication control with its choices and defaults.
        /// </summary>
        private void PopulateModbusControls()
        {
            PopulateSerialPortNames();
            PopulateParityValues();
            PopulateTimeRefresh();
            PopulateGatewayAddress();
            PopulateBaudRate();
        }
        
        /// <summary>
        /// Pulls every label, group header and tooltip text from Functions by phrase key; the probe
        /// type tooltip lists the probe names one per line after its heading.
        /// </summary>
        public void Set_Strings2User()
        {
           // Update System strings
            lblPortName.Content = Functions.Get_Translation_Phrase(@"PORTNAME");
            lblBaudrate.Content = Functions.Get_Translation_Phrase(@"BAUDRATE");
            lblRefreshTime.Content = Functions.Get_Translation_Phrase(@"REFRESHTIME");
            lblMs.Content = Functions.Get_Translation_Phrase(@"TIMEUNIT");
            lblGatewayAdd.Content = Functions.Get_Translation_Phrase(@"GTWADDRESS");
            lblGateway.Content = Functions.Get_Translation_Phrase(@"GATEWAY");
            lblParity.Content = Functions.Get_Translation_Phrase(@"PARITY");
            lblEndNode.Content = Functions.Get_Translation_Phrase(@"NODE");
            lblNodeIndex.Content = Functions.Get_Translation_Phrase(@"NODEINDEX");
            lblValue.Content = lblValue2.Content = Functions.Get_Translation_Phrase(@"VALUE");
            lblModbusAdd.Content = Functions.Get_Translation_Phrase(@"ADDRESS");
            lblNodeSensTemp.Content = lblNodeBoardTemp.Content = Functions.Get_Translation_Phrase(@"CENTIGRADE");
            lblNodeTransInterval.Content = lblNodeLifeTime.Content = Functions.Get_Translation_Phrase(@"SECONDS");
            lblNodeBattVoltage.Content = Functions.Get_Translation_Phrase(@"VOLTS");
            lblNodeRssi.Content = Functions.Get_Translation_Phrase(@"DBM");

            lblSensTemp.Content = Functions.Get_Translation_Phrase(@"SENSTEMP");
            lblTransInterval.Content = Functions.Get_Translation_Phrase(@"TRANSINT");
            lblProbeType.Content = Functions.Get_Translation_Phrase(@"PROBETYPE");
            lblBattVoltage.Content = Functions.Get_Translation_Phrase(@"BATTVOLTAGE");
            lblRSSI.Content = Functions.Get_Translation_Phrase(@"RSSI");
            lblLifeTime.Content = Functions.Get_Translation_Phrase(@"LIFETIME");
            lblBoardTemp.Content = Functions.Get_Translation_Phrase(@"BOARDTEMP");

            

            lblStatus.Content = Functions.Get_Translation_Phrase(@"STATUS");
            grpModbus.Header = Functions.Get_Translation_Phrase(@"MODBUS");
            btnRefreshPorts.Content = Functions.Get_Translation_Phrase(@"REFRESH");
            
            //ToolTips
            Functions.Add_ToolTip(upDownNodeIndex, Functions.Get_Translation_Phrase(@"TTNODEINDEX"));
            Functions.Add_ToolTip(txtNodeTransInterval, Functions.Get_Translation_Phrase(@"TTINTERVAL"));
            Functions.Add_ToolTip(txtNodeProbeType, Functions.Get_Translation_Phrase(@"TTPROBETYPE") + System.Environment.NewLine +
                Functions.Get_Translation_Phrase(@"PT100-2F") + System.Environment.NewLine +
                Functions.Get_Translation_Phrase(@"PT100-3F") + System.Environment.NewLine +
                Functions.Get_Translation_Phrase(@"PT100-4F") + System.Environment.NewLine +
                Functions.Get_Translation_Phrase(@"PT500-2F") + System.Environment.NewLine +
                Functions.Get_Translation_Phrase(@"PT500-3F") + System.Environment.NewLine +
                Functions.Get_Translation_Phrase(@"PT500-4F") + System.Environment.NewLine +
                Functions.Get_Translation_Phrase(@"PT1000-2F") + System.Environment.NewLine +
                Functions.Get_Translation_Phrase(@"PT1000-3F") + System.Environment.NewLine +
                Functions.Get_Translation_Phrase(@"PT1000-4F") + System.Environment.NewLine +
                Functions.Get_Translation_Phrase(@"TCK") + System.Environment.NewLine +
                Functions.Get_Translation_Phrase(@"TCJ") + System.Environment.NewLine +
                Functions.Get_Translation_Phrase(@"TCT") + System.Environment.NewLine +
                Functions.Get_Translation_Phrase(@"TCS") + System.Environment.NewLine +
                Functions.Get_Translation_Phrase(@"TCR") + System.Environment.NewLine +
                Functions.Get_Translation_Phrase(@"TCN") + System.Environment.NewLine +
                Functions.Get_Translation_Phrase(@"TCB") + System.Environment.NewLine +
                Functions.Get_Translation_Phrase(@"TCE"));
            //modbus
            Functions.Add_ToolTip(cmbPortName, Functions.Get_Translation_Phrase(@"TTPORTNAME"));
            Functions.Add_ToolTip(cmbParity, Functions.Get_Translation_Phrase(@"TTPARITY"));
            Functions.Add_ToolTip(cmbBaudRate, Functions.Get_Translation_Phrase(@"TTBAUDRATE"));
            Functions.Add_ToolTip(updownRefreshTime, Functions.Get_Translation_Phrase(@"TTREFRESHTIME"));
            Functions.Add_ToolTip(upDownGatewayAdd, Functions.Get_Translation_Phrase(@"TTGATEWAYADD"));
            Functions.Add_ToolTip(btnRefreshPorts, Functions.Get_Translation_Phrase(@"TTREFRESH"));
            //images
            Functions.Add_ToolTip(imgConnect, Functions.Get_Translation_Phrase(@"TTIMAGECONNECT"));
            Functions.Add_ToolTip(imgWrite, Functions.Get_Translation_Phrase(@"TTIMAGEWRITE"));
            Functions.Add_ToolTip(imgLogging, Functions.Get_Translation_Phrase(@"TTIMAGELOGG"));
        }

        //Modbus functions
        public void ModbusSerialRtuMasterWriteRegisters(string PortName, int Timeout,
                            int BaudRate, Parity parity, byte SlaveAdd, ushort startAdd, ref ushort[] registers)
        {
            // Writes the given words starting at startAdd. The port is reused unless it is missing
            // or Port_config_change is set, its settings are applied again on every call, it is
            // opened if closed, and a master is built over it when needed.
            try
            {
                //Create and open the port
                if (port_modbus == null || Port_config_change==true)
                        port_modbus = new SerialPort(PortName);
                // 8 data bits, the chosen parity and baud rate, and the timeouts are applied even
                // to an open port, so a new baud rate or parity takes effect without a new port
                // object.
                port_modbus.BaudRate = BaudRate;
                port_modbus.DataBits = 8;
                port_modbus.Parity = parity;
                port_modbus.ReadTimeout = Timeout;
                port_modbus.WriteTimeout = MODBUS_TIMEOUT;
                // Without parity, two stop bits keep each character at the same 11 bits Modbus RTU
                // expects with one parity bit and one stop bit.
                if (port_modbus.Parity != Parity.None)
                    port_modbus.StopBits = StopBits.One;
                else
                    port_modbus.StopBits = StopBits.Two;

                if (!port_modbus.IsOpen)
                {
                    port_modbus.Open();
                }
                // A new master is only built for a new port or after a settings change; that
                // clears Port_config_change, so later calls reuse both.
                if (master == null || Port_config_change == true)
                {
                    //Create modbus masters
                    master = ModbusSerialMaster.CreateRtu(port_modbus);
                    // Configure master
                    master.Transport.ReadTimeout = port_modbus.ReadTimeout;
                    master.Transport.WaitToRetryMilliseconds = MODBUS_TIMEOUT_MS+100;
                    master.Transport.WriteTimeout = MODBUS_TIMEOUT;
                    // With no retries, a missing or bad reply throws at once, and the caller
                    // reports it as a failed write.
                    master.Transport.Retries = 0;   //don't have retries
                    Port_config_change = false;
                }
                // Write data                
                master.WriteMultipleRegisters(SlaveAdd, startAdd, registers);
            }
            catch
            {
                // Exception communication
                throw;
            }
        }

        /// <summary>
        /// Same port and master handling as the write helper, then a Read Holding Registers
        /// request; the caller's array is replaced by the returned array, whose length is
        /// numRegisters.
        /// </summary>
        public void ModbusSerialRtuMasterReadRegisters(string PortName, int Timeout,
                                                        int BaudRate, Parity parity, byte SlaveAdd,
                                                        ushort startAdd, ushort numRegisters,
                                                        ref ushort[] registers)
        {
            try
            {
                //Create and open the port
                if (port_modbus == null || Port_config_change)
                    port_modbus = new SerialPort(PortName);
                port_modbus.BaudRate = BaudRate;
                port_modbus.DataBits = 8;
                port_modbus.Parity = parity;
                port_modbus.ReadTimeout = Timeout;
                port_modbus.WriteTimeout = Timeout;
                if (port_modbus.Parity != Parity.None)
                    port_modbus.StopBits = StopBits.One;
                else
                    port_modbus.StopBits = StopBits.Two;
                if (!port_modbus.IsOpen)
                {
                    port_modbus.Open();
                }
                if (master == null || Port_config_change)
                {
                    //Create modbus master
                    master = ModbusSerialMaster.CreateRtu(port_modbus);

                    // Configure master
                    master.Transport.ReadTimeout = port_modbus.ReadTimeout;
                    master.Transport.WriteTimeout = MODBUS_TIMEOUT;
                    master.Transport.WaitToRetryMilliseconds = MODBUS_TIMEOUT_MS+100;
                    master.Transport.Retries = 0;   //don't have retries
                    Port_config_change = false;
                }
                // Read registers              
                registers = master.ReadHoldingRegisters(SlaveAdd, startAdd, numRegisters);
            }
            catch
            {
                // Rethrows the original exception so the caller can choose the status text by its
                // type.
                throw;
            }
        }

        /// <summary>
        /// Only hands the language to Functions; this method changes no label, and Set_Strings2User
        /// is what puts translated text on the controls.
        /// </summary>
        public void Set_Language(string Language)
        {
            Functions.Set_Language_Selected(Language);
        }

        private void SetRssiImage(ushort rssiValue)
        {
            // All four bar images are hidden first; the branches below cover every ushort value,
            // so exactly one is shown afterwards.
            imgRssi1.Visibility = imgRssi2.Visibility = imgRssi3.Visibility =
            imgRssi4.Visibility = Visibility.Hidden;

            // The raw value is twice the magnitude in dBm, so a larger value is a weaker signal:
            // 130 and above shows one bar, 100..129 shows two, 71..99 shows three, and 70 or
            // below shows four.
            if (rssiValue >= 130)
            {
                imgRssi1.Visibility = Visibility.Visible;
            }
            else if ((rssiValue >= 100) && (rssiValue < 130))
            {
                imgRssi2.Visibility = Visibility.Visible;
            }
            else if((rssiValue > 70) && (rssiValue < 100))
            {
                imgRssi3.Visibility = Visibility.Visible;
            }
            else if(rssiValue<=70)
            {
                imgRssi4.Visibility = Visibility.Visible;
            }
        }
        
        /// <summary>
        /// Toggles logging for the selected node: when it is off a save dialog picks the file, and
        /// when it is on the user must confirm with Yes to stop.
        /// </summary>
        private void btnLoggin_click()
        {
            if (bLoggingData[upDownNodeIndex.Value.Value ] == false)
                OpenFileDialogBox_LogData();
            else
            {
                // Only Yes turns logging off; the file name stays stored and is replaced the next
                // time logging is started.
                MessageBoxResult res = System.Windows.MessageBox.Show(Functions.Get_Translation_Phrase(@"WRNLOGGER"), Functions.Get_Translation_Phrase(@"WARNING"), MessageBoxButton.YesNo, MessageBoxImage.Warning);
                if (res == MessageBoxResult.Yes)
                {
                    bLoggingData[upDownNodeIndex.Value.Value] = false;
                    imgSavingData.Visibility = Visibility.Hidden;
                }
            }
        }
        /// <summary>
        /// Runs the same toggle as releasing the logging image.
        /// </summary>
        private void btnLog_Click(object sender, RoutedEventArgs e)
        {
            btnLoggin_click();
        }

        /// <summary>
        /// Only an accepted dialog turns logging on; cancelling leaves the node as it was.
        /// </summary>
        private void OpenFileDialogBox_LogData()
        {            
            System.Windows.Forms.SaveFileDialog dlg = new System.Windows.Forms.SaveFileDialog();
            dlg.Filter = @"csv file|*.csv";
            if (dlg.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                bLoggingData[upDownNodeIndex.Value.Value] = true;
                strFileLoggingData[upDownNodeIndex.Value.Value] = dlg.FileName;
                // Deleting an existing file makes the log start empty; if the delete fails the
                // error is ignored and new lines are appended to the old content.
                if(File.Exists(dlg.FileName))
                {
                    try
                    {
                            File.Delete(dlg.FileName);
                    }
                    catch {}
                }
            }
        }

        /// <summary>
        /// Keeps refreshTimeModbus in step with the spinner and makes steps finer below one second.
        /// Stepping down from 1 lands on 0.3 and jumps to 0.9; stepping up from 1 lands on 1.1 and
        /// jumps to 2. Setting the value inside the handler raises it again, and that nested call
        /// stores the new value.
        /// </summary>
        private void updownRefreshTime_ValueChanged(object sender, RoutedPropertyChangedEventArgs<object> e)
        {
            try
            {
                // Below 1 second the spinner steps by 0.1, and from 1 upward by whole seconds.
                if ((updownRefreshTime.Value < 1) && (updownRefreshTime.Value != null))
                    updownRefreshTime.Increment = (decimal)0.1;
                else
                    updownRefreshTime.Increment = 1;
                if (refreshTimeModbus_backup == 1 && updownRefreshTime.Value == 0.3M)
                {
                    updownRefreshTime.Value = 0.9M;
                }
                else
                {
                    if (refreshTimeModbus_backup == 1 && updownRefreshTime.Value == 1.1M)
                        updownRefreshTime.Value = 2;
                }
                //refresh time = value in miliseconds
                refreshTimeModbus = (int)((updownRefreshTime.Value) * 1000);
                // Stores the value for the next change, so the jumps only apply when leaving
                // exactly 1.
                refreshTimeModbus_backup = (decimal)updownRefreshTime.Value;
            }
            catch
            {
                // When the value is empty, converting it throws, so the spinner falls back to its
                // minimum of 0.3 and the interval to 300 ms.
                updownRefreshTime.Value = updownRefreshTime.Minimum;
                refreshTimeModbus = (int)((updownRefreshTime.Value) * 1000);
            }
        }

        //On edit port config change the variable Port_config_change to true
        //Wen the following functions aren't disable only need to update changes in modbus master instead of dispose and create a new connection end execution time will decrease
        private void Value_Changed(object sender, SelectionChangedEventArgs e)
        {
            try
            {
                // Closes the open port and marks the settings as changed, so the next read or
                // write builds a new port and master with the current settings; during polling the
                // next tick reconnects.
                Port_config_change = true;
                if (port_modbus != null)
                 {
                    if (port_modbus.IsOpen)
                        port_modbus.Close();
                 }
            }
            catch { }
        }
    }
}

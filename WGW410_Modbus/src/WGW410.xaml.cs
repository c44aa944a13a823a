/*
 * Polls a Modbus RTU gateway over a serial port, then shows, logs and writes the data of its 16
 * wireless nodes and 8 analog outputs, and offers a calibration screen for the outputs. A Windows
 * Forms timer drives readModBusRegisters. That method reads the port settings from the combo boxes
 * and reads each node and output that is being logged or is selected on the open tab, then reads
 * the calibration block while that tab is open. A second timer animates the status line once a
 * second. Every read and write goes through ModbusSerialRtuMasterReadRegisters or
 * ModbusSerialRtuMasterWriteRegisters, which share one SerialPort and one RTU master and rebuild
 * them after Value_Changed flags a settings change. Reads and writes coordinate through the
 * bReadingRegisters and bWritingRegisters flags, and every read replaces the shared registers
 * field with the block it just fetched.
 */
namespace WGW410_Modbus
{
    using System;
    using System.IO.Ports;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Input;
    using System.Windows.Media;
    
    using Modbus.Device;




    public partial class WGW410 : UserControl
    {

        #region Define
       
        
        System.Windows.Controls.Image imgBtnStart = new System.Windows.Controls.Image();
      
        //Calibration 
        private const Boolean CALIBRATION_ACTIVE = false;




        /// <summary>
        /// Word offsets inside one node's block of NUM_WORDS_PER_NODE words, where node n starts at
        /// n * 27; they index the registers array after a node read. Sensor temperature,
        /// transmission interval and life time take two words each, high word first, so their low
        /// halves sit at offsets 1, 19 and 25.
        /// </summary>
        private const int OFFSET_SENSOR_TEMP_ADD        = 0;
        private const int OFFSET_SENSOR_CURRENT_ADD     = 2;
        private const int OFFSET_INTERVAL_REFRESH_ADD   = 18;
        private const int OFFSET_PROBE_TYPE_ADD         = 20;
        private const int OFFSET_NODE_MODEL_ADD         = 21;     
        private const int OFFSET_BATTERY_VOLTAGE_ADD    = 22;   
        private const int OFFSET_RSSI_ADD               = 23;    
        private const int OFFSET_LIFE_TIME_ADD          = 24;      
        private const int OFFSET_BOARD_TEMP_ADD         = 26;     
        /// <summary>
        /// Word counts for a node write: the interval's two words plus the probe type word make the
        /// three-register write that starts at offset 18.
        /// </summary>
        private const int NUM_WORDS_INTERVAL_REFRESH    = 2;    
        private const int NUM_WORDS_NODE_MODEL          = 1;    
        private const int NUM_WORDS_PROBE_TYPE          = 1;      
        /// <summary>
        /// 16 nodes of 27 words fill addresses 0 to 431, and the output area starts right after
        /// them at 432.
        /// </summary>
        private const int NUM_WORDS_PER_NODE            = 27;  
        /// <summary>
        /// Also used as the 16-bit shift count that joins or splits two-word values, and as the
        /// size of the per-node logging arrays; the node index control runs from 0 to 15.
        /// </summary>
        private const int NUM_MAX_NODES                 = 16;  


        /// <summary>
        /// Each of the 8 outputs has an 11-word block at OFFSET_OUTPUTS + index * 11. Output 7
        /// therefore ends at 432 + 88 − 1 = 519, and the calibration area follows at 520.
        /// </summary>
        private const int NUM_OUTPUTS                   = 8;
        private const int NUM_WORDS_OUTPUT              = 11;
        private const int OFFSET_OUTPUTS                = 432; //NUM_MAX_NODES * NUM_WORDS_NODE Modbus Addresses (0x1B0)
        /// <summary>
        /// Offsets inside one output block. Minimum, maximum and attempts are the three words an
        /// output write replaces. The analog temperature at 8 spans two words, high word first.
        /// </summary>
        private const int OFFSET_MIN_TEMP               = 0;
        private const int OFFSET_MAX_TEMP               = 1;
        private const int OFFSET_NUM_TENTATIVAS         = 2;
        private const int OFFSET_STATUS                 = 7;
        private const int OFFSET_TEMPANALOG             = 8;
        private const int OFFSET_CURRENT                = 10;
        private const int NUM_WORDS_MIN_TEMP            = 1;
        private const int NUM_WORDS_MAX_TEMP            = 1;
        private const int NUM_WORDS_ATTEMPTS            = 1;         

     
        //Calibration
        private const int NUM_WORDS_CALIB = 5;
        /// <summary>
        /// The calibration area starts right after the last output word, and the offsets below are
        /// added to this base. Modbus_Write_OutputCalib fills 521 to 524 with its OutputNum,
        /// PointArray and Value arguments followed by a 1.
        /// </summary>
        private const int ADD_CALIB = 520;
        private const int OFFSET_ESTADO_CALIB           = 0;
        private const int OFFSET_SAIDA_EM_CALIB         = 1;
        private const int OFFSET_PONTO_EM_CALIB         = 2;
        private const int OFFSET_VALOR_DAC              = 3;
        private const int OFFSET_GUARDAR                = 4;
        
        //Misc
        private const int    MODBUS_TIMEOUT             = 200;
        private const int    MODBUS_TIMEOUT_MS          = 200;

        /// <summary>
        /// Both are Windows Forms timers, so they raise Tick on the thread that created them, here
        /// the UI thread, and their handlers can touch the WPF controls directly.
        /// </summary>
        private System.Windows.Forms.Timer tmrModbus;
        private System.Windows.Forms.Timer tmrStatusString;

        /// <summary>
        /// Set while a bus operation runs. Readers wait while bWritingRegisters is set and writers
        /// wait while bReadingRegisters is set. Each operation clears its own flag when it ends,
        /// and StopCommunication also clears the read flag.
        /// </summary>
        private bool bReadingRegisters     = false;
        private bool bWritingRegisters     = false;

        /// <summary>
        /// Press flags for the image buttons. MouseDown shrinks the image and sets the flag, so
        /// MouseLeave restores the size only for a press that began on that button.
        /// </summary>
        private bool btnStartMouseDown     = false;
        private bool btnWriteMouseDown     = false;
        private bool btnLoggingMouseDown   = false;
        /// <summary>
        /// True from a successful read or a connect click until StopCommunication. It picks which
        /// connect icon is shown and gates the status animation.
        /// </summary>
        private bool bConnectionActive     = false;
        /// <summary>
        /// Per-node and per-output logging switches, indexed by node 0-15 and output 0-7. The path
        /// arrays below hold the CSV file chosen for each index. A logged node or output is polled
        /// even when it is not the selected one.
        /// </summary>
        private bool[] bLoggingData        = new bool[NUM_MAX_NODES];
        private bool[] bLoggingAnalogOut   = new bool[NUM_OUTPUTS];

        private string[] strFileLoggingData   = new String[NUM_MAX_NODES];
        private string[] strFileLoggingAnalog = new String[NUM_OUTPUTS];

        /// <summary>
        /// Shared buffer for every read. The read helper replaces it with the array the master
        /// returns, so its length is that of the last block read (27, 11 or 5 words), and the
        /// offsets used afterwards refer to that block only.
        /// </summary>
        private ushort[] registers = new ushort[NUM_WORDS_PER_NODE];

        private bool bSetInitialValues = false;
        private double imgWriteWidth;
        private double imgWriteHeight;
        private double imgConnectHeight;
        private double imgConnectWidth;
        private double imgLoggingWidth;
        private double imgLoggingHeight;
        private double imgLogOutputWidth;
        private double imgLogOutputHeight;
        private double imgLogSaveWidth;
        private double imgLogSaveHeight;
        private double imgWriteOutputsWidth;
        private double imgWriteOutputsHeight;

        //Tabs
        private bool Analog_TAB_active = false;
        private bool Calib_TAB_active = false;

        //Modbus
        private IModbusSerialMaster master;
        private SerialPort port_modbus;
        private SerialPort port = new SerialPort();
        private bool Port_config_change = false;
        /// <summary>
        /// Poll period in milliseconds, derived from the refresh control in seconds; for example
        /// 1.5 s gives 1500. The backup keeps the last value in seconds for the step correction in
        /// updownRefreshTime_ValueChanged.
        /// </summary>
        private int refreshTimeModbus;
        private decimal refreshTimeModbus_backup;
        /// <summary>
        /// Outcome of the most recent read in the output and node loops. The status tick shows the
        /// success text only when both flags are false.
        /// </summary>
        private bool exceptionReadAnalogOutputs = false;
        private bool exceptionReadWirelessModbus = false;

        //Aux Vars
        private int intPointsCounter = 0;

        //Visualized Path for icons
        public WGW410Functions Functions = new WGW410Functions();
        /// <summary>
        /// Image paths are built as appPath + folder + file name, for example the executable's
        /// folder followed by /images/Icons/Battery.png.
        /// </summary>
        private String ProdutcsPath = "/images/Products/";
        private String IconsPath = "/images/Icons/";
        
        
        private String TemperatureIcon        = "temperature.png";
        private String IntervalTimeIcon       = "IntervalTime.png";
        private String BatteryIcon            = "Battery.png";
        private String ProbeIcon              = "Probe.png";
        private String RSSI_1Icon             = "RSSI_1.png";
        private String RSSI_2Icon             = "RSSI_2.png";
        private String RSSI_3Icon             = "RSSI_3.png";
        private String RSSI_4Icon             = "RSSI_4.png";
        private String LifeTimeIcon           = "LifeTime.png";
        private String BoardTempIcon          = "BoardTemp.png";

        private String disconnectedFramedIcon = "disconnectedFramed.png";
        private String connectedframedIcon    = "connectedframed.png";
        private String writeFramedIcon        = "writeFramed.png";
        private String loggingFramedIcon      = "loggerFramed.png";
        private String logSaveIcon            = "logSave.png";
        private String LoopIcon               = "Loop.png";
        private String MinTempIcon            = "MinTemp.png";
        private String MaxTempIcon            = "MaxTemp.png";
        private String AttemptsIcon           = "NumAttempts.png";
        private String StatusIcon             = "Status.png";
        private String CurrentIcon            = "Current.png";
        private String TempAnalogIcon         = "TempAnalog.png";

        /// <summary>
        /// Folder of the running executable, set in the constructor; every image path starts here.
        /// </summary>
        String appPath;

        /// <summary>
        /// Indexed by the model word read from a node. Entries 1 and 2 name the product image and
        /// the label suffix, entry 0 is an empty name, and a word of 3 or more leaves the current
        /// image in place.
        /// </summary>
        private string[] nodeModels = {"", "THUW1103", "THW401" };
        /// <summary>
        /// Name of the product image being loaded. The constructor uses it first for the gateway
        /// and then for the node. WorkingModel_Node_backup keeps the node model on screen, so the
        /// node image is reloaded only when the model word changes.
        /// </summary>
        String WorkingModel = "";
        String WorkingModel_Node_backup = "";
        /// <summary>
        /// Culture decimal separator. It replaces the '.' before the milliseconds in the log time
        /// stamp, so that column is written the way numbers are written locally.
        /// </summary>
        private String decimalSeparator = System.Globalization.CultureInfo.CurrentUICulture.NumberFormat.NumberDecimalSeparator;

        #endregion
        #region Constructors

        /// <summary>
        /// Builds the view. It wires both timers, loads the product and field icons from the
        /// executable's folder, fills the serial and gateway controls, sets the translated texts
        /// and tool tips, and hides the third tab.
        /// </summary>
        public WGW410()
        {
            // Must run first, because every control referenced below is created by it.
            InitializeComponent();
           
            // Intervals are set later: tmrModbus on connect and again on each tick,
            // tmrStatusString to 1000 ms on connect.
            tmrModbus = new System.Windows.Forms.Timer();
            tmrModbus.Tick += new EventHandler(this.tmrModbus_Tick);
            tmrStatusString = new System.Windows.Forms.Timer();
            tmrStatusString.Tick += new EventHandler(this.tmrStatusString_Tick);
            //initialize Directories
            appPath = System.IO.Path.GetDirectoryName(System.Diagnostics.Process.GetCurrentProcess().MainModule.FileName);
         

            //Set Resources
            WorkingModel = "WGW410";
            // Product images are drawn at 96 by 84; the field icons further down use 22 by 22.
            int width = 96;
            int height = 84;

            //Wireless Nodes
             Functions.LoadImageFromFile2ImageControl(imgGateway, appPath + ProdutcsPath + WorkingModel + ".png", width, height);
             Functions.LoadImageFromFile2ImageControl(imgGateway2, appPath + ProdutcsPath + WorkingModel + ".png", width, height);
             // The node image starts as the THW401 picture. Read_WirelessNodes swaps it when a
             // node's model word names another entry of nodeModels.
             WorkingModel = "THW401";
             WorkingModel_Node_backup = WorkingModel;
             Functions.LoadImageFromFile2ImageControl(imgNode, appPath + ProdutcsPath + WorkingModel + ".png", width, height);
             Functions.LoadImageFromFile2ImageControl(imgNode2, appPath + IconsPath + LoopIcon, width, height);

            //Icons with Dimensions 22x22
            width = 22;
            height = 22;
            Functions.LoadImageFromFile2ImageControl(imgSensTemp, appPath + IconsPath + TemperatureIcon, width, height);
            Functions.LoadImageFromFile2ImageControl(imgTransInterval, appPath + IconsPath + IntervalTimeIcon, width, height);
            Functions.LoadImageFromFile2ImageControl(imgBattery, appPath + IconsPath + BatteryIcon, width, height);
            Functions.LoadImageFromFile2ImageControl(imgProbeType, appPath + IconsPath + ProbeIcon, width, height);
            Functions.LoadImageFromFile2ImageControl(imgRssi1, appPath + IconsPath + RSSI_1Icon, width, height);
            Functions.LoadImageFromFile2ImageControl(imgRssi2, appPath + IconsPath + RSSI_2Icon, width, height);
            Functions.LoadImageFromFile2ImageControl(imgRssi3, appPath + IconsPath + RSSI_3Icon, width, height);
            Functions.LoadImageFromFile2ImageControl(imgRssi4, appPath + IconsPath + RSSI_4Icon, width, height);
            Functions.LoadImageFromFile2ImageControl(imgLifeTime, appPath + IconsPath + LifeTimeIcon, width, height);
            Functions.LoadImageFromFile2ImageControl(ImgBoardTemp, appPath + IconsPath + BoardTempIcon, width, height);
            
            //OutPut Icons
            Functions.LoadImageFromFile2ImageControl(imgMinTemp, appPath + IconsPath + MinTempIcon, width, height);
            Functions.LoadImageFromFile2ImageControl(imgMaxTemp, appPath + IconsPath + MaxTempIcon, width, height);
            Functions.LoadImageFromFile2ImageControl(imgNumTentativas, appPath + IconsPath + AttemptsIcon, width, height);
            Functions.LoadImageFromFile2ImageControl(imgState, appPath + IconsPath + StatusIcon, width, height);
            Functions.LoadImageFromFile2ImageControl(imgCurrent, appPath + IconsPath + CurrentIcon, width, height);
            Functions.LoadImageFromFile2ImageControl(imgTempAnalog, appPath + IconsPath + TempAnalogIcon, width, height);

                       



            //Load Other Icons
            imgRssi1.Visibility = System.Windows.Visibility.Visible;
            // All four signal images start visible; SetRssiImage leaves one shown once the
            // selected node has been read.
            imgRssi2.Visibility = imgRssi3.Visibility = imgRssi4.Visibility = imgRssi1.Visibility;
          
            // The connect, write and logging images keep their designed size in the fields below,
            // so the press effect can shrink them by 3 pixels and restore them afterwards.
            Functions.LoadImageFromFile2ImageControl(imgConnect, appPath + IconsPath + disconnectedFramedIcon,(int) imgConnect.Width,(int) imgConnect.Height);
            imgConnectHeight = imgConnect.Height;
            imgConnectWidth = imgConnect.Width;
          
            Functions.LoadImageFromFile2ImageControl(imgWrite, appPath + IconsPath + writeFramedIcon, (int)imgWrite.Width, (int)imgWrite.Height);
            imgWriteHeight = imgWrite.Height;
            imgWriteWidth = imgWrite.Width;

            Functions.LoadImageFromFile2ImageControl(imgWriteOutput, appPath + IconsPath + writeFramedIcon, (int)imgWriteOutput.Width, (int)imgWriteOutput.Height);
            imgWriteOutputsHeight = imgWrite.Height;
            imgWriteOutputsWidth = imgWrite.Width;
          
            Functions.LoadImageFromFile2ImageControl(imgLogging, appPath + IconsPath + loggingFramedIcon ,(int) imgLogging.Width,(int) imgLogging.Height); 
            imgLoggingHeight = imgLogging.Height;
            imgLoggingWidth = imgLogging.Width;
      
            Functions.LoadImageFromFile2ImageControl(imgLogOutput, appPath + IconsPath + loggingFramedIcon, (int)imgLogOutput.Width, (int)imgLogOutput.Height);
            imgLogOutputHeight = imgLogging.Height;
            imgLogOutputWidth = imgLogging.Width;
            
            
                      
            Functions.LoadImageFromFile2ImageControl(imgSavingData, appPath + IconsPath + logSaveIcon,(int)imgSavingData.Width, (int)imgSavingData.Height);
            Functions.LoadImageFromFile2ImageControl(imgSaveOuptut, appPath + IconsPath + logSaveIcon, (int)imgSavingData.Width, (int)imgSavingData.Height);
            imgLogSaveHeight = imgSavingData.Height;
            imgLogSaveWidth = imgSavingData.Width;
            // The saving indicators start hidden and blink only while the node or output on screen
            // is being logged.
            imgSaveOuptut.Visibility = imgSavingData.Visibility = System.Windows.Visibility.Hidden;

            // PopulateModbusControls also sets the refresh time and therefore refreshTimeModbus,
            // which the timer intervals and several write timeouts use.
            PopulateModbusControls();
            PopulateGatewayControls();

            // Labels, tab headers and tool tips are filled from translation keys.
            Set_Strings2User();
          
            //turn the texbox of addresses color to black
            txtModbusAdd1.Foreground = txtModbusAdd2.Foreground = txtModbusAdd3.Foreground = txtModbusAdd4.Foreground = txtModbusAdd5.Foreground = txtModbusAdd6.Foreground = txtModbusAdd7.Foreground = Brushes.Black;
            txtModbusValue1.Foreground = txtModbusValue2.Foreground = txtModbusValue3.Foreground = txtModbusValue4.Foreground = txtModbusValue5.Foreground = txtModbusValue6.Foreground = txtModbusValue7.Foreground = Brushes.Black;
           
            txtNodeBattVoltage.Foreground = txtNodeBoardTemp.Foreground = txtNodeLifetime.Foreground = txtNodeProbeType.Foreground = txtNodeRSSI.Foreground = txtNodeSensTemp.Foreground = Brushes.Black;
          
            txtModbusOut1.Foreground= txtModbusOut2.Foreground=txtModbusOut3.Foreground=txtModbusOut4.Foreground=txtModbusOut5.Foreground=txtModbusOut6.Foreground= Brushes.Black;
            
            txtNodeTransInterval.Foreground = Brushes.Black;
            txtMinValue.Foreground= txtMaxValue.Foreground= txtMaxTemp.Foreground =  txtMinTemp.Foreground= Brushes.Black;
            txtNumTentativasValue.Foreground = txtNumTentativas.Foreground = txtStateValue.Foreground = txtState. Foreground = txtCurrent.Foreground = txtCurrentValue.Foreground = txtTempAnalog.Foreground = txtTempAnalogValue.Foreground= Brushes.Black;
            

            // Hides the tab at index 2, the one whose selection turns on calibration reads in
            // tabControl1_SelectionChanged.
            TabItem AnalogOutput_T= (TabItem)tabControl1.Items[2];
            AnalogOutput_T.Visibility = Visibility.Hidden;

         }  


        #endregion

        #region Timers


        /// <summary>
        /// Runs once a second while connected. If the last node and output reads both succeeded, it
        /// redraws the success text with 0 to 4 trailing dots and blinks the node saving icon while
        /// the selected node is logged. After a failed read it leaves the error text set by that
        /// read in place.
        /// </summary>
        private void tmrStatusString_Tick(object sender, EventArgs e)
        {
            if (bConnectionActive)
            {
                if (!exceptionReadWirelessModbus && !exceptionReadAnalogOutputs)
                {


                    lblStatus.Content = Functions.Get_Translation_Phrase("READINGSUCCESS");
                    // The dot count grows 0, 1, 2, 3, 4 and then wraps back to 0 on the next tick.
                    for (uint i = 0; i < intPointsCounter; i++) { lblStatus.Content += "."; };
                    intPointsCounter++;
                    if (intPointsCounter > 4) { intPointsCounter = 0; }
                    lblStatus.Foreground = Brushes.Green;
                    // Visibility flips on each one-second tick, so the icon blinks with a
                    // two-second period.
                    if (bLoggingData[upDownNodeIndex.Value.Value])
                    {
                        if (imgSavingData.Visibility == Visibility.Visible) { imgSavingData.Visibility = Visibility.Hidden; }
                        else { imgSavingData.Visibility = Visibility.Visible; }
                    }
                    else
                    {
                        imgSavingData.Visibility = Visibility.Hidden;
                    }
                }
            }
        }

        /// <summary>
        /// Reapplies the period on every tick, so a change to the refresh control takes effect from
        /// the next poll without reconnecting.
        /// </summary>
        private void tmrModbus_Tick(object sender, EventArgs e)
        {
            tmrModbus.Interval = refreshTimeModbus;
            readModBusRegisters();
        }
        #endregion
        #region Modbus Functions

        
        /// <summary>
        /// METHOD: TO READ DATA FROM NODE
        /// </summary>
        private void readModBusRegisters()
        {
            // With no port selected there is nothing to poll, so the tick is skipped.
            if (cmbPortName.SelectedItem == null) return;
            String portName             = cmbPortName.SelectedItem.ToString();
            // PopulateBaudRate fills this combo with digit strings, so converting its selection
            // gives the rate directly.
            int BaudRate                = Convert.ToInt32(cmbBaudRate.SelectedItem.ToString());
            Parity par;
            // Parity is matched against the enum names put in the combo; any text other than None
            // or Odd is taken as Even.
            if (cmbParity.Text == Parity.None.ToString()) par = Parity.None;                            
            else if(cmbParity.Text == Parity.Odd.ToString()) par = Parity.Odd;        
            else par = Parity.Even;
            

            // Nodes are read before outputs, and the calibration block last, only while the
            // calibration tab is selected.
            Read_WirelessNodes(portName, BaudRate, par);
            Read_AnalogOutputs(portName, BaudRate, par);
            if (Calib_TAB_active) Read_CalibrationRegisters(portName, BaudRate, par);
        }

        /// <summary>
        /// Reads the 5 calibration words at 520 with a timeout of a third of the poll period, for
        /// example 333 ms at 1000 ms. It shows the words at offsets 1, 3 and 4. On an error it
        /// writes only the error text: it neither sets an exception flag nor stops communication.
        /// </summary>
        private void Read_CalibrationRegisters(String portName, int Baud, Parity Par)
        {

            bool bErro = false;

            byte SlaveAdd               = Convert.ToByte(upDownGatewayAdd.Value);
            ushort startAdd             = ADD_CALIB;

            try
            {

                while (bWritingRegisters) ;
                // Marks a read in progress so the write helpers wait; it is cleared at the end
                // whether or not the read failed.
                bReadingRegisters = true;
                
                ModbusSerialRtuMasterReadRegisters(portName, refreshTimeModbus / 3, Baud, Par, SlaveAdd, startAdd, NUM_WORDS_CALIB, ref registers);                
            }            
            catch (Exception ee)
            {
                bErro = true;
                lblStatus.Foreground = Brushes.Red;
                // The error text depends on the exception type. Timeouts and
                // NotImplementedException show TIMEOUT, IOException shows IOERROR,
                // UnauthorizedAccessException (port in use by another process) shows
                // PORTNOTAVAILABLE, and anything else shows EXCEPTION.
                if (ee is TimeoutException) { lblStatus.Content = Functions.Get_Translation_Phrase("TIMEOUT");}
                else if (ee is NotImplementedException) { lblStatus.Content = Functions.Get_Translation_Phrase("TIMEOUT"); }
                else if (ee is System.IO.IOException) { lblStatus.Content = Functions.Get_Translation_Phrase("IOERROR");}
                else if (ee is FormatException) { lblStatus.Content = Functions.Get_Translation_Phrase("EXCEPTION"); }
                else if (ee is System.UnauthorizedAccessException) { lblStatus.Content = Functions.Get_Translation_Phrase("PORTNOTAVAILABLE"); }
                else { lblStatus.Content = Functions.Get_Translation_Phrase("EXCEPTION"); }
            }
            if (bErro == false)
            {
               
                // Indexes the 5-word block just read, because the read replaced the shared
                // registers array.
                txt_Value1.Text = registers[OFFSET_SAIDA_EM_CALIB].ToString();
                txt_Value3.Text = registers[OFFSET_VALOR_DAC].ToString();
                txt_Value4.Text = registers[OFFSET_GUARDAR].ToString();
            }
          
            bReadingRegisters = false;  
           
        }

        /// <summary>
        /// Polls each of the 8 output blocks at 432 + index * 11 that is being logged or, with a
        /// tab other than the node tab open, is selected in upDownOutputIndex. Each good read
        /// updates the selected output's fields and, for a logged output, builds a CSV row and
        /// appends it to its file. A read error stops communication and shows the error text, yet
        /// the loop still goes on to the next output.
        /// </summary>
        private void Read_AnalogOutputs(String portName, int Baud, Parity Par)
        {
            //COMUNICAÇÕES MODBUS
            for (byte outputsCounter = 0; outputsCounter < NUM_OUTPUTS; outputsCounter++)
            {

                byte SlaveAdd = Convert.ToByte(upDownGatewayAdd.Value);

                if (bLoggingAnalogOut[outputsCounter] == false)
                {
                    // An unlogged output is skipped unless it is the selected one and a non-node
                    // tab is open; on the node tab only logged outputs are read.
                    if (outputsCounter != upDownOutputIndex.Value.Value || !Analog_TAB_active) continue;

                }
                // For example, output 3 starts at 3 * 11 + 432 = 465.
                ushort startAdd = Convert.ToUInt16(outputsCounter * NUM_WORDS_OUTPUT + OFFSET_OUTPUTS);
              
                try
                {
                  
                    while (bWritingRegisters) ;
                    bReadingRegisters = true;
                    // Uses the fixed 200 ms timeout rather than the poll period.
                    ModbusSerialRtuMasterReadRegisters(portName, MODBUS_TIMEOUT, Baud, Par, SlaveAdd, startAdd, NUM_WORDS_OUTPUT, ref registers);
                    exceptionReadAnalogOutputs = false;
                
                }
                catch (Exception e)
                {
                    exceptionReadAnalogOutputs = true;
                    lblStatus.Foreground = Brushes.Red;
                    // A failed output read ends the session: both timers stop, the port closes and
                    // bConnectionActive goes false.
                    StopCommunication();
                    if (e is TimeoutException) { lblStatus.Content = Functions.Get_Translation_Phrase("TIMEOUT"); }
                    else if (e is NotImplementedException) { lblStatus.Content = Functions.Get_Translation_Phrase("TIMEOUT"); }
                    else if (e is System.IO.IOException) { lblStatus.Content = Functions.Get_Translation_Phrase("IOERROR"); }
                    else if (e is FormatException) { lblStatus.Content = Functions.Get_Translation_Phrase("EXCEPTION"); }
                    else if (e is System.UnauthorizedAccessException) { lblStatus.Content = Functions.Get_Translation_Phrase("PORTNOTAVAILABLE"); }
                    else { lblStatus.Content = Functions.Get_Translation_Phrase("EXCEPTION"); }
                }

                // Only a good read gets here. It marks the link active again, even after a failure
                // on an earlier output in this same loop.
                if (!exceptionReadAnalogOutputs)
                {
                  
                    bConnectionActive = true;
                    String auxString = "";
                    //Check Logging
                    if (bLoggingAnalogOut[outputsCounter])
                    {
                        // The time stamp fills both the DATE and TIME columns, because the format
                        // puts a ';' between date and time.
                        auxString = DateTime.Now.ToString("dd-MM-yyyy;HH:mm:ss.fff") + ";"; //date and time
                        auxString = auxString.Replace(".", this.decimalSeparator);
                    }
                    // The limits are signed 16-bit values, so a word of 65526 reads as -10.
                    Int16 outputMinTemp = (Int16) registers[OFFSET_MIN_TEMP];
                   
                    if (bLoggingAnalogOut[outputsCounter]) { auxString += outputMinTemp.ToString() + ";"; }
                    //Check Selected Index
                  
                    if (outputsCounter == upDownOutputIndex.Value.Value)
                    {
                        this.txtMinTemp.Text = outputMinTemp.ToString();
                        // The edit box follows the device value unless it has focus, so text the
                        // user is typing is not overwritten between polls.
                        if ((this.txtMinTemp.Text != this.txtMinValue.Text) && (!this.txtMinValue.IsFocused)) this.txtMinValue.Text = this.txtMinTemp.Text;
                    }



                    Int16 outputMaxTemp = (Int16) registers[OFFSET_MAX_TEMP];
                    
                    
                    //write value in text block if index correspond
                    if (outputsCounter == upDownOutputIndex.Value.Value)
                    {
                        this.txtMaxTemp.Text = outputMaxTemp.ToString();
                        if ((this.txtMaxTemp.Text != this.txtMaxValue.Text) && (!this.txtMaxValue.IsFocused)) this.txtMaxValue.Text = this.txtMaxTemp.Text;

                    }
                         
                    if (bLoggingAnalogOut[outputsCounter]) { auxString += outputMaxTemp.ToString() + ";"; }




                    // Attempts is unsigned. It is shown in the read-only field and copied to the
                    // edit box under the same focus rule.
                    ushort outputNumAttempts = registers[OFFSET_NUM_TENTATIVAS];
                    
                    //write value in text block if index correspond
                    if (outputsCounter == upDownOutputIndex.Value.Value)
                    {
                        this.txtNumTentativas.Text = outputNumAttempts.ToString();

                        if ((this.txtNumTentativas.Text != this.txtNumTentativasValue.Text) && (!this.txtNumTentativasValue.IsFocused)) this.txtNumTentativasValue.Text = this.txtNumTentativas.Text;

                    }
                
                    // This logs the value just read from this output's register.
                    if (bLoggingAnalogOut[outputsCounter]) { auxString += outputNumAttempts.ToString()+ ";"; }


                    //Ouput State
                    ushort outputState = registers[OFFSET_STATUS];
                    
                    //write value in text block if index correspond
                    if (outputsCounter == upDownOutputIndex.Value.Value)
                    {
                        // Status has no separate editable copy, so both boxes show the raw word.
                        this.txtState.Text = this.txtStateValue.Text = outputState.ToString();
                    }
                     
                    if (bLoggingAnalogOut[outputsCounter]) { auxString += outputState.ToString()+ ";"; }

                    // Sets the header to the OUTPUT phrase followed by the selected index, on each
                    // good output read.
                    lblOutput.Content = Functions.Get_Translation_Phrase("OUTPUT") + " " + upDownOutputIndex.Value.ToString();

                    
                    //Ouput Temp Analog
                    Int32 outputTempAnalog = (Int32)registers[OFFSET_TEMPANALOG];
                    // Joins the two temperature words, high word first: the first word is shifted
                    // by NUM_MAX_NODES, which is 16, then OR-ed with the low word. For example,
                    // words 0 and 2350 give 2350.
                    outputTempAnalog = outputTempAnalog << NUM_MAX_NODES;
                    outputTempAnalog |= (Int32)registers[OFFSET_TEMPANALOG+1];

                    if (outputsCounter == upDownOutputIndex.Value.Value)
                    {
                        this.txtTempAnalog.Text = outputTempAnalog.ToString();
                    }

                    // Values are stored in hundredths, so dividing by 100 as float gives the
                    // displayed unit; 2350 becomes 23.5.
                    float auxFloat = outputTempAnalog;
                    auxFloat = auxFloat / 100;
                   
                    //write value in text block if index correspond
                    if (outputsCounter == upDownOutputIndex.Value.Value)
                    {
                        this.txtTempAnalogValue.Text = auxFloat.ToString();
                    }

                    if (bLoggingAnalogOut[outputsCounter]) 
                    { 
                        auxString += auxFloat.ToString()+ ";"; 
                    }


                    //Ouput Current
                    ushort outputCurrent = registers[OFFSET_CURRENT];
                   
                    //write value in text block if index correspond
                    if (outputsCounter == upDownOutputIndex.Value.Value)
                    {
                        this.txtCurrent.Text = outputCurrent.ToString();
                    }

                    // Current is also in hundredths, for example 1234 becomes 12.34, shown next to
                    // the current unit label.
                    auxFloat = outputCurrent;
                    auxFloat = auxFloat / 100;
                    if (outputsCounter == upDownOutputIndex.Value.Value)
                    {
                        this.txtCurrentValue.Text = auxFloat.ToString();
                    }


                    if (bLoggingAnalogOut[outputsCounter]) { auxString += auxFloat.ToString() + ";"; }
                    // Starts the poll timer after a good read. This also re-enables the timer when
                    // a failure on an earlier output in the same loop had stopped it.
                    tmrModbus.Start();


                    if (bLoggingAnalogOut[outputsCounter])
                    {
                        bool escritaAnterior = false;

                        //check if already exists
                        try
                        {
                            // The header row is written only when the file does not exist yet.
                            // OpenFileDialogBox_LogData deletes an existing chosen file, so a new
                            // log starts with its header.
                            escritaAnterior = System.IO.File.Exists(strFileLoggingAnalog[outputsCounter]);
                            // The file is opened in append mode and closed after each row, so
                            // every row is on disk once Close returns.
                            System.IO.StreamWriter streamWriter = new System.IO.StreamWriter(strFileLoggingAnalog[outputsCounter], true);
                            if (!escritaAnterior) { streamWriter.WriteLine("DATE;TIME;MINIMUM VALUE; MAXIMUM VALUE;NUM ATTEMPTS; STATUS;ACTUAL VALUE;ACTUAL CURRENT"); };
                            streamWriter.WriteLine(auxString);
                            streamWriter.Close();
                        }
                     
                        catch (Exception e)
                        {
                            // A file error stops communication and turns off logging for this
                            // output only, then shows the exception text.
                            EndCoomunication2Slave();
                            bLoggingAnalogOut[outputsCounter] = false;
                            MessageBox.Show(e.Message, Functions.Get_Translation_Phrase("WARNING"), MessageBoxButton.OK, MessageBoxImage.Exclamation);
                        }

                        if (outputsCounter == upDownOutputIndex.Value.Value)
                        {
                            // Blinks the output saving icon once per logged poll of the selected
                            // output, so its rate follows the poll period rather than the status
                            // timer.
                            if (bLoggingAnalogOut[outputsCounter]) { if (imgSaveOuptut.Visibility== Visibility.Visible) { imgSaveOuptut.Visibility = System.Windows.Visibility.Hidden; } else { imgSaveOuptut.Visibility = System.Windows.Visibility.Visible; } }

                        }
                    }
                    else
                    {
                        // The polled output is not logged, so its icon stays hidden.
                        imgSaveOuptut.Visibility = System.Windows.Visibility.Hidden;                       
                    }
                }
                // Cleared after each output, whether the read succeeded or failed.
                this.bReadingRegisters = false;           
            }             
        }

      
        /// <summary>
        /// Polls node blocks at index * 27. A node is read when it is being logged or, with the
        /// node tab open, is the selected one. The selected node's raw words go to the Modbus value
        /// column and its scaled values to the display fields, and a logged node's values are
        /// appended as one CSV row. Unlike the output loop, a read error only records the flag and
        /// the error text and does not stop communication.
        /// </summary>
        private void Read_WirelessNodes(String portName, int Baud, Parity Par)
        {
        //COMUNICAÇÕES MODBUS
            for (byte nodeCounter = 0; nodeCounter < NUM_MAX_NODES; nodeCounter++)
            {
                byte SlaveAdd = Convert.ToByte(upDownGatewayAdd.Value);              
                ushort startAdd = Convert.ToUInt16(this.upDownNodeIndex.Value.Value * NUM_WORDS_PER_NODE);
               

               if (bLoggingData[nodeCounter] == false)
                {
                    // With any other tab open, only logged nodes are read.
                    if (nodeCounter != this.upDownNodeIndex.Value.Value || Analog_TAB_active) continue;
                }

                // For example, node 5 starts at 135 and its 27 words end at 161.
                startAdd = Convert.ToUInt16(nodeCounter * NUM_WORDS_PER_NODE);                // read 27 words of the accesion area
              
                //Read Modbus Registers
                try
                {
                    while (bWritingRegisters) ;
                    bReadingRegisters = true;
                    // Reads the node's whole block in one request, so every field below comes from
                    // the same poll.
                    ModbusSerialRtuMasterReadRegisters(portName, MODBUS_TIMEOUT, Baud, Par, SlaveAdd, startAdd, NUM_WORDS_PER_NODE, ref registers);
                    exceptionReadWirelessModbus = false;
                
                }
                catch (Exception e)
                {
                    // While this flag is set the status tick stops showing the success text; the
                    // next good node read clears it.
                    exceptionReadWirelessModbus = true;
                    lblStatus.Foreground = Brushes.Red;
                    if (e is TimeoutException) { lblStatus.Content = Functions.Get_Translation_Phrase("TIMEOUT"); }
                    else if (e is NotImplementedException) { lblStatus.Content = Functions.Get_Translation_Phrase("TIMEOUT"); }
                    else if (e is System.IO.IOException) { lblStatus.Content = Functions.Get_Translation_Phrase("IOERROR"); }
                    else if (e is FormatException) { lblStatus.Content = Functions.Get_Translation_Phrase("EXCEPTION"); }
                    else if (e is System.UnauthorizedAccessException) { lblStatus.Content = Functions.Get_Translation_Phrase("PORTNOTAVAILABLE"); }
                    else { lblStatus.Content = Functions.Get_Translation_Phrase("EXCEPTION"); }
                }

                if (!exceptionReadWirelessModbus)
                {
                    bConnectionActive = true;
                    String auxString = "";
                    //Check Logging
                    if (bLoggingData[nodeCounter])
                    {
                        auxString = DateTime.Now.ToString("dd-MM-yyyy;HH:mm:ss.fff") + ";"; //date and time
                        auxString = auxString.Replace(".", this.decimalSeparator);
                    }
                    //Read Sensor Temperature
                    Int32 nodeSensTemp = (Int32)registers[OFFSET_SENSOR_TEMP_ADD];
                    // Two-word signed value: the high word shifted by 16 (NUM_MAX_NODES), OR-ed
                    // with the low word. For example, words 0xFFFF and 0xFF9C give -100, shown as
                    // -1 after the division by 100.
                    nodeSensTemp = nodeSensTemp << NUM_MAX_NODES;
                    nodeSensTemp |= (Int32)registers[OFFSET_SENSOR_TEMP_ADD + 1];
                    if (nodeCounter == this.upDownNodeIndex.Value.Value)
                    {
                        // The raw combined value goes to the Modbus column, and the scaled value
                        // goes to the display field below.
                        this.txtModbusValue1.Text = nodeSensTemp.ToString();
                    }


                    // Logged and shown in hundredths divided out, for example 2350 becomes 23.5.
                    float auxFloat = nodeSensTemp;
                    auxFloat = auxFloat / 100;
                    if (bLoggingData[nodeCounter]) { auxString += auxFloat.ToString() + ";"; }

                    if (nodeCounter == this.upDownNodeIndex.Value.Value)
                    {
                        this.txtNodeSensTemp.Text =  auxFloat.ToString();
                    }
                    //Read Transmission INterval
                    UInt32 nodeTransInterval = (UInt32)registers[OFFSET_INTERVAL_REFRESH_ADD];
                    // Unsigned two-word interval in seconds; for example, words 1 and 20864 give
                    // 65536 + 20864 = 86400.
                    nodeTransInterval = nodeTransInterval << NUM_MAX_NODES;
                    nodeTransInterval |= (UInt32)registers[OFFSET_INTERVAL_REFRESH_ADD +1];
                    //and write it in the textbox

                    //write value in text block if index correspond
                    if (nodeCounter == this.upDownNodeIndex.Value.Value)
                    {

                        txtModbusValue2.Text = nodeTransInterval.ToString();
                        // Copied to the edit box only when it differs and the box has no focus, so
                        // a pending edit survives the next poll.
                        if ((txtModbusValue2.Text != txtNodeTransInterval.Text) && (!txtNodeTransInterval.IsFocused)) txtNodeTransInterval.Text = txtModbusValue2.Text;
                    }

                    if (bLoggingData[nodeCounter]) { auxString += nodeTransInterval.ToString() + ";"; }
                    
                    //Read Probe Type

                    UInt16 nodeProbeType = registers[OFFSET_PROBE_TYPE_ADD];
                    //and write it in the textbox

                    //write value in text block if index correspond
                    if (nodeCounter == this.upDownNodeIndex.Value.Value)
                    {
                        // The probe type goes unscaled to both columns; the edit box's tool tip
                        // lists the codes.
                        txtModbusValue3.Text = nodeProbeType.ToString();
                        if ((txtModbusValue3.Text != txtNodeProbeType.Text) && (!txtNodeProbeType.IsFocused)) txtNodeProbeType.Text = txtModbusValue3.Text;
                    }

                    if (bLoggingData[nodeCounter]) { auxString += nodeProbeType.ToString() + ";"; }


                    // The model word picks the product image and the label suffix from nodeModels,
                    // and the image is reloaded only when the model changes. Unlike the fields
                    // above, the image and label update for every node read in the loop, not only
                    // the selected one.
                    UInt16 modelNode = registers[OFFSET_NODE_MODEL_ADD];
                    if (modelNode < nodeModels.Length && WorkingModel_Node_backup != nodeModels[modelNode])
                    {
                        WorkingModel_Node_backup = nodeModels[modelNode];

                        Functions.LoadImageFromFile2ImageControl(imgNode, appPath + ProdutcsPath + WorkingModel_Node_backup + ".png", (int)imgNode.Width, (int)imgNode.Height);
                    }
                    this.lblEndNode.Content = Functions.Get_Translation_Phrase("NODE");
                    // The catch absorbs a model word beyond the nodeModels table, leaving the
                    // label as the NODE phrase alone.
                    try { if (nodeModels[modelNode] != " ") this.lblEndNode.Content += " - " + nodeModels[modelNode]; } catch { };
                    
                    //Read Battery Voltage
                    UInt16 nodeBattVoltage = registers[OFFSET_BATTERY_VOLTAGE_ADD];
                    //and write it in the textbox

                    //write value in text block if index correspond
                    if (nodeCounter == this.upDownNodeIndex.Value.Value)
                    {
                        this.txtModbusValue4.Text = nodeBattVoltage.ToString();

                    }

                    // Battery word in hundredths of a volt, for example 362 becomes 3.62.
                    auxFloat = nodeBattVoltage;
                    auxFloat = auxFloat / 100;
                    if (nodeCounter == this.upDownNodeIndex.Value.Value)
                    {
                        this.txtNodeBattVoltage.Text = auxFloat.ToString();
                    }


                    if (bLoggingData[nodeCounter]) { auxString += auxFloat.ToString() + ";"; }


                   //Read RSSI
                    UInt16 nodeRSSI = registers[OFFSET_RSSI_ADD];
                    if (nodeCounter == this.upDownNodeIndex.Value.Value)
                    {
                        this.txtModbusValue5.Text = nodeRSSI.ToString();
                    }
                    // The RSSI word holds twice the magnitude in dBm, so dividing by -2 gives the
                    // displayed dBm; 150 becomes -75.
                    Int16 RSSI_Val = (Int16)nodeRSSI;
                    RSSI_Val = (Int16)(RSSI_Val / -2);
                    if (nodeCounter == this.upDownNodeIndex.Value.Value)
                    {
                        this.txtNodeRSSI.Text = RSSI_Val.ToString();
                        // The bar image is chosen from the raw word, not from the converted dBm.
                        SetRssiImage(nodeRSSI);
                    }

                    if (bLoggingData[nodeCounter]) { auxString += RSSI_Val.ToString() + ";"; }


                   // Read Node Life Time
                    UInt32 nodeLifeTime = registers[OFFSET_LIFE_TIME_ADD];
                    // Life time is an unsigned two-word value, high word first, joined the same
                    // way as the interval.
                    nodeLifeTime = nodeLifeTime << NUM_MAX_NODES;
                    nodeLifeTime |= (UInt32)registers[OFFSET_LIFE_TIME_ADD +1];
                    //and write it in the textbox
                    if (nodeCounter == this.upDownNodeIndex.Value.Value)
                    {
                        txtModbusValue6.Text = nodeLifeTime.ToString();
                        this.txtNodeLifetime.Text = txtModbusValue6.Text;
                    }
                    if (bLoggingData[nodeCounter]) { auxString += nodeLifeTime.ToString() + ";"; }


                    //Read Node Board Temp
                    Int16 nodeBoardTemp = (Int16)registers[OFFSET_BOARD_TEMP_ADD];
                    //and write it in the textbox

                    //write value in text block if index correspond
                    if (nodeCounter == this.upDownNodeIndex.Value.Value)
                    {
                        txtModbusValue7.Text = nodeBoardTemp.ToString();
                    }

                    // Board temperature is a signed single word in hundredths; 0xFFCE reads as -50
                    // and is shown as -0.5.
                    auxFloat = nodeBoardTemp;
                    auxFloat = auxFloat / 100;
                    if (nodeCounter == this.upDownNodeIndex.Value.Value)
                    {
                        this.txtNodeBoardTemp.Text = auxFloat.ToString();
                    }


                    // The last field gets no trailing ';', whereas output rows end with one.
                    if (bLoggingData[nodeCounter]) { auxString += auxFloat.ToString(); }

                           
                    // A good node read starts the poll timer.
                    tmrModbus.Start();


                    if (bLoggingData[nodeCounter])
                    {
                        bool escritaAnterior = false;
                        
                        //check if already exists
                        try
                        {
                            escritaAnterior = System.IO.File.Exists(strFileLoggingData[nodeCounter]);
                            System.IO.StreamWriter streamWriter = new System.IO.StreamWriter(strFileLoggingData[nodeCounter], true);
                            // The header columns follow the order in which the values were
                            // appended above.
                            if(!escritaAnterior){streamWriter.WriteLine("DATE;TIME;SENSOR VALUE;TRANSMISSION INTERVAL;PROBE TYPE;BATTERY VOLTAGE;RSSI;LIFE TIME; BOARD TEMPERATURE");};                       
                            streamWriter.WriteLine(auxString);                        
                            streamWriter.Close();
                        }
                        catch (Exception e)
                        {
                            // A file error ends the session and turns off logging for this node
                            // only.
                            EndCoomunication2Slave();
                            bLoggingData[nodeCounter] = false;
                            MessageBox.Show(e.Message, Functions.Get_Translation_Phrase("WARNING"), MessageBoxButton.OK, MessageBoxImage.Exclamation);
                          
                        }
                    }//LOGGING
                }//IF EXCEPTION
                // Cleared after each node, whether the read succeeded or not.
                this.bReadingRegisters = false; ;
            }//FOR NODECOUNTER               
        }


        /// <summary>
        /// Stops both timers, clears the connection and read flags, shows the disconnected icon,
        /// hides the node saving icon and closes the shared port. The read and write helpers open
        /// the port again when they find it closed.
        /// </summary>
        private void StopCommunication()
        {
            tmrModbus.Stop();
            tmrStatusString.Stop();
            bConnectionActive = false;
            bReadingRegisters = false;
            this.Functions.LoadImageFromFile2ImageControl(this.imgConnect, appPath + IconsPath + disconnectedFramedIcon, (int)imgConnect.Width, (int)imgConnect.Height);
            this.imgSavingData.Visibility = System.Windows.Visibility.Hidden;
            if (this.port_modbus.IsOpen) 
            { 
                this.port_modbus.Close();
            }
        }

       



        private void updownRefreshTime_KeyDown(object sender, KeyEventArgs e)
        {

        }

       
        /// <summary>
        /// Shows the absolute Modbus address of each field of the newly selected node. For node 3
        /// these are sensor 81, interval 99, probe 101, battery 103, RSSI 104, life time 105 and
        /// board temperature 107. The saving icon is hidden until the next status tick decides.
        /// </summary>
        private void upDownNodeIndex_ValueChanged(object sender, RoutedPropertyChangedEventArgs<Object> e)
        {
            Int32 tempIndex =  this.upDownNodeIndex.Value.Value;

            this.txtModbusAdd1.Text = (tempIndex * NUM_WORDS_PER_NODE).ToString();
            this.txtModbusAdd2.Text = (tempIndex * NUM_WORDS_PER_NODE + OFFSET_INTERVAL_REFRESH_ADD).ToString();
            this.txtModbusAdd3.Text = (tempIndex * NUM_WORDS_PER_NODE + OFFSET_PROBE_TYPE_ADD).ToString(); 
            this.txtModbusAdd4.Text = (tempIndex * NUM_WORDS_PER_NODE + OFFSET_BATTERY_VOLTAGE_ADD).ToString();
            this.txtModbusAdd5.Text = (tempIndex * NUM_WORDS_PER_NODE + OFFSET_RSSI_ADD).ToString();
            this.txtModbusAdd6.Text = (tempIndex * NUM_WORDS_PER_NODE + OFFSET_LIFE_TIME_ADD).ToString();
            this.txtModbusAdd7.Text = (tempIndex * NUM_WORDS_PER_NODE + OFFSET_BOARD_TEMP_ADD).ToString();
            bSetInitialValues = true;
            imgSavingData.Visibility = System.Windows.Visibility.Hidden;

        }
        /// <summary>
        /// Hover only swaps the icon to match the connection state; the press look is handled by
        /// the mouse-down and mouse-up handlers.
        /// </summary>
        private void imgConnect_MouseEnter(object sender, MouseEventArgs e)
        {
            //Start button pressed mask
            if (bConnectionActive) Functions.LoadImageFromFile2ImageControl(imgConnect, appPath + IconsPath + connectedframedIcon, (int)imgConnect.Width, (int)imgConnect.Height);
            else  Functions.LoadImageFromFile2ImageControl(imgConnect, appPath + IconsPath + disconnectedFramedIcon, (int)imgConnect.Width, (int)imgConnect.Height);

        }
        private void imgConnect_MouseLeave(object sender, MouseEventArgs e)
        {
            //Start button pressed mask
            if (bConnectionActive) Functions.LoadImageFromFile2ImageControl(imgConnect, appPath + IconsPath +connectedframedIcon, (int)imgConnect.Width, (int)imgConnect.Height);
            else Functions.LoadImageFromFile2ImageControl(imgConnect, appPath + IconsPath + disconnectedFramedIcon, (int)imgConnect.Width, (int)imgConnect.Height);

            // Leaving during a press undoes the shrink, but btnStartMouseDown stays set, so
            // releasing over the image later still toggles the connection.
            if (btnStartMouseDown)
            {
                imgConnect.Height = imgConnectHeight;
                imgConnect.Width = imgConnectWidth;
                imgConnect.Opacity = 1;
            }

           
        }
        /// <summary>
        /// Press look: 3 pixels smaller and 70% opacity until release or leave.
        /// </summary>
        private void imgConnect_MouseDown(object sender, MouseButtonEventArgs e)
        {
            btnStartMouseDown = true;
            imgConnect.Height = imgConnectHeight - 3;
            imgConnect.Width = imgConnectWidth - 3;
            imgConnect.Opacity = 0.7;
        }
        /// <summary>
        /// Release toggles the connection. When it is off, the handler polls once and starts both
        /// timers; when it is on, the handler ends communication. Nothing happens unless the press
        /// started on this image.
        /// </summary>
        private void imgConnect_MouseUp(object sender, MouseButtonEventArgs e)
        {
            if (btnStartMouseDown)
            {
                Keyboard.Focus(imgConnect);
                btnStartMouseDown = false;
                imgConnect.Height = imgConnectHeight;
                imgConnect.Width = imgConnectWidth;
                imgConnect.Opacity = 1;

                if (bConnectionActive == false)
               {
                  
                        // The first poll runs before the timers start, so errors in the settings
                        // show up at once. A failed output read inside it calls StopCommunication,
                        // but the lines below still mark the link as active. With no serial port
                        // there is nothing to connect to, and the link stays off.
                        if (cmbPortName.SelectedItem == null) return;
                        readModBusRegisters();
                        tmrModbus.Stop();
                        // The timer period in ms comes from the refresh control, for example 1000
                        // for 1 s; Stop followed by Start restarts the countdown.
                        tmrModbus.Interval = refreshTimeModbus;
                        tmrModbus.Start();
                        // The status line animates once a second, whatever the poll period is.
                        tmrStatusString.Interval = 1000;
                        tmrStatusString.Start();
                        bConnectionActive = true;
                        lblStatus.Content = Functions.Get_Translation_Phrase("COMMUNICATIONON");
                       
                        lblStatus.Foreground = Brushes.Green;
                        Functions.LoadImageFromFile2ImageControl(imgConnect, appPath + IconsPath + connectedframedIcon, (int)imgConnect.Width, (int)imgConnect.Height);
                        bSetInitialValues = true;
                    

                }
                else
                {
                    EndCoomunication2Slave();                
                }
            }
                
            }
        /// <summary>
        /// Called by the connect button and by log-file errors. It stops everything through
        /// StopCommunication and replaces any error text with the off message in black.
        /// </summary>
        private void EndCoomunication2Slave()
        {
            bConnectionActive = false;
            StopCommunication();
            lblStatus.Content = Functions.Get_Translation_Phrase("COMMUNICATIONOFF");
            lblStatus.Foreground = Brushes.Black;
            Functions.LoadImageFromFile2ImageControl(imgConnect, appPath + IconsPath + disconnectedFramedIcon, (int)imgConnect.Width, (int)imgConnect.Height);

        }
        /// <summary>
        /// Clears the press flag, so a release after focus has moved away does not toggle the
        /// connection.
        /// </summary>
        private void imgConnect_LostFocus(object sender, RoutedEventArgs e)
        {
            btnStartMouseDown = false;
            
        }

        /// <summary>
        /// The write and logging images appear on both tabs, so these handlers act on the sender
        /// image but size the icon from imgWrite or imgLogging.
        /// </summary>
        private void imgWrite_MouseEnter(object sender, MouseEventArgs e)
        {
            Image image = (Image)sender;

            Functions.LoadImageFromFile2ImageControl(image, appPath + IconsPath + writeFramedIcon, (int)imgWrite.Width, (int)imgWrite.Height);

        }
        private void imgLogging_MouseEnter(object sender, MouseEventArgs e)
        {
            Image image = (Image)sender;


            Functions.LoadImageFromFile2ImageControl(image, appPath + IconsPath + loggingFramedIcon, (int)imgLogging.Width, (int)imgLogging.Height);


        }
        /// <summary>
        /// Reloads the icon and, after a press, restores the designed size and full opacity.
        /// </summary>
        private void imgWrite_MouseLeave(object sender, MouseEventArgs e)
        {
            Image image = (Image)sender;

            Functions.LoadImageFromFile2ImageControl(image, appPath + IconsPath + writeFramedIcon, (int)imgWrite.Width, (int)imgWrite.Height);

            if (btnWriteMouseDown)
            {
                imgWrite.Width = imgWriteWidth;
                imgWrite.Height = imgWriteHeight;
                imgWrite.Opacity = 1;
            }

           
        }
        private void imgLogging_MouseLeave(object sender, MouseEventArgs e)
        {
            Image image = (Image)sender;
            Functions.LoadImageFromFile2ImageControl(image, appPath + IconsPath + loggingFramedIcon, (int)imgLogging.Width, (int)imgLogging.Height);

            
            if (btnLoggingMouseDown)
            {
                image.Width = imgLoggingWidth;
                image.Height = imgLoggingHeight;
                image.Opacity = 1;
            }
          
        }

        /// <summary>
        /// Release restores the press look and writes the values on screen: node interval and probe
        /// type on the node tab, output limits and attempts on any other tab. With no port selected
        /// it returns without writing.
        /// </summary>
        private void imgWrite_MouseUp(object sender, MouseButtonEventArgs e)
        {

            Keyboard.Focus(imgWrite);
            Image img = (Image)sender;
            
            btnWriteMouseDown = false;
            img.Width = imgWriteWidth;
            img.Height = imgWriteHeight;
            img.Opacity = 1;


            //Write Modbus Parameters
            if (cmbPortName.SelectedItem == null) return;
            String portName = cmbPortName.SelectedItem.ToString();
            int BaudRate    = Convert.ToInt32(cmbBaudRate.SelectedItem.ToString());
            this.tmrModbus.Interval = refreshTimeModbus;
            Parity par;
            if (cmbParity.Text == Parity.None.ToString()) par = Parity.None;
            else if(cmbParity.Text == Parity.Odd.ToString()) par = Parity.Odd;
            else par = Parity.Even;

           

            // The gateway address control runs from 1 to 247, so the value fits a byte.
            byte slaveAdd = Convert.ToByte(upDownGatewayAdd.Value);
            if (this.Analog_TAB_active == false) 
            {
                Modbus_Write_WirelessNodes(portName,BaudRate, par, slaveAdd);
            }
            else if (this.Analog_TAB_active == true) 
            {
                Modbus_Write_AnalogOutput(portName, BaudRate, par, slaveAdd);
            }
        }

        /// <summary>
        /// Validates the three edit boxes and writes minimum, maximum and attempts as one
        /// three-register write at the selected output's block start; output 2, for example, writes
        /// addresses 454 to 456. An invalid field is marked red and semi-bold, a message is shown
        /// and nothing is written.
        /// </summary>
        private void Modbus_Write_AnalogOutput(String portName,int Baud, Parity Par, byte SlaveAdd)
        {

            bool bErro = false;
            ushort startAdd = Convert.ToUInt16(this.upDownOutputIndex.Value.Value * NUM_WORDS_OUTPUT + OFFSET_OUTPUTS);
         
           

            // A local array hides the shared read buffer, so the write leaves the last read block
            // untouched.
            ushort[] registers = new ushort[3];
            
             //First Update Max and Min Temps

            Int16 min, max;
            ushort numAttemps;
            try
            {
                // Min and max must parse as signed 16-bit integers; text such as 12.5 or 40000
                // fails and aborts the write.
                min = Convert.ToInt16(txtMinValue.Text);
                setTextBoxFont(txtMinValue, false);

            }
            catch
            {
                MessageBox.Show(Functions.Get_Translation_Phrase("MINTEMP_ERROR"), "", MessageBoxButton.OK, MessageBoxImage.Asterisk);
                setTextBoxFont(txtMinValue,true);
                return;
            }
            try
            {

                max = Convert.ToInt16(txtMaxValue.Text);
                setTextBoxFont(txtMaxValue, false);

            }
            catch
            {
                setTextBoxFont(txtMaxValue, true);
                MessageBox.Show(Functions.Get_Translation_Phrase("MAXTEMP_ERROR"), "", MessageBoxButton.OK, MessageBoxImage.Asterisk);
                return;
            }

            try
            {
                numAttemps = Convert.ToUInt16(txtNumTentativasValue.Text);
                setTextBoxFont(txtNumTentativasValue, false);
                // Zero attempts is refused, and a negative entry already fails the unsigned
                // conversion.
                if (numAttemps <= 0)
                {
                    MessageBox.Show(Functions.Get_Translation_Phrase("ATTEMPTS_ERROR"), "", MessageBoxButton.OK, MessageBoxImage.Asterisk);
                    setTextBoxFont(txtNumTentativasValue, true);
                    return;
                }
            }
            catch { 
                MessageBox.Show(Functions.Get_Translation_Phrase("ATTEMPTS_ERROR"), "", MessageBoxButton.OK, MessageBoxImage.Asterisk);
                setTextBoxFont(txtNumTentativasValue, true);
                return;
            }


            // Min must not exceed max; equal values pass this check but fail the next one.
            if (min > max) {
                MessageBox.Show(Functions.Get_Translation_Phrase("TEMP_RANGE"), "", MessageBoxButton.OK, MessageBoxImage.Asterisk);
                setTextBoxFont(txtMaxValue, true);
                setTextBoxFont(txtMinValue, true);
                return;
            }

            // The limits must be at least 40 apart. Min 10 with max 45 (a gap of 35) is refused,
            // while 10 with 50 is accepted.
            if ((max - min) < 40) {
                MessageBox.Show(Functions.Get_Translation_Phrase("TEMP_GAP"), "", MessageBoxButton.OK, MessageBoxImage.Asterisk);
                setTextBoxFont(txtMaxValue, true);
                setTextBoxFont(txtMinValue, true);
                return;
            }

            // Negative limits are sent as their two's-complement word, so -10 is sent as 65526,
            // matching the signed cast used when reading them.
            registers[0] = (ushort)min;
            registers[1] = (ushort)max;
            registers[2] = (ushort)numAttemps;


            while (bReadingRegisters) ;
            // A writer waits for a read in progress to end, then holds the write flag so the read
            // helpers wait in turn.
            bWritingRegisters = true;

            try
            {

                // The writing text is set before the call, and the result text below replaces it.
                lblStatus.Content = Functions.Get_Translation_Phrase("WRITINGNODE");
                lblStatus.Foreground = Brushes.Green;
                this.bSetInitialValues = true;
                ModbusSerialRtuMasterWriteRegisters(portName, MODBUS_TIMEOUT, Baud, Par, SlaveAdd, startAdd, ref registers);
                // Moves focus to the index control, so the edit boxes lose focus and the next poll
                // can refresh them from the device.
                upDownOutputIndex.Focus();
            }

            catch
            {
                // Any exception is reported only as the generic writing-error text, and the
                // connection state is left as it was.
                bErro = true;
            }

            if (bErro)
            {
                this.lblStatus.Content = Functions.Get_Translation_Phrase("WRITINGERROR");
                lblStatus.Foreground = Brushes.Red;
            }
            else
            {
                lblStatus.Content = Functions.Get_Translation_Phrase("WRITINGSUCESS");
                lblStatus.Foreground = Brushes.Green;

            }
            bWritingRegisters = false;

                
        }


        /// <summary>
        /// Sends one calibration point: OutputNum, PointArray, Value and a 1 go to the four
        /// registers 521 to 524 in one request, with the poll period as timeout.
        /// btn_GuardarPonto_Click calls it once per output and point.
        /// </summary>
        private void Modbus_Write_OutputCalib(ushort OutputNum, ushort PointArray, ushort Value)
        {
            bool bErro = false;

            if (cmbPortName.SelectedItem == null) return;
            String portName = cmbPortName.SelectedItem.ToString();
            int BaudRate = Convert.ToInt32(cmbBaudRate.SelectedItem.ToString());
            this.tmrModbus.Interval = refreshTimeModbus;            
            Parity par;
            if (cmbParity.Text == Parity.None.ToString()) par = Parity.None;
            else if (cmbParity.Text == Parity.Odd.ToString()) par = Parity.Odd;
            else par = Parity.Even;
            byte SlaveAdd = Convert.ToByte(upDownGatewayAdd.Value);
            // Starts one word after the calibration base, so the four words land at offsets 1, 2,
            // 3 and 4.
            ushort startAdd = (ADD_CALIB + 1);

            ushort[] registers = new ushort[4];
            

            registers[0] = OutputNum;
            registers[1] = PointArray;
            registers[2] = Value;
            // The fourth word, offset 4, is written as 1 with each point.
            registers[3] = 1;

            while (bReadingRegisters) ;
            bWritingRegisters = true;

            try
            {

                lblStatus.Content = Functions.Get_Translation_Phrase("WRITINGNODE");
                lblStatus.Foreground = Brushes.Green;
                this.bSetInitialValues = true;
                ModbusSerialRtuMasterWriteRegisters(portName, refreshTimeModbus, BaudRate, par, SlaveAdd, startAdd, ref registers);
                upDownOutputIndex.Focus();
            }

            catch
            {
                bErro = true;
            }

            if (bErro)
            {
                this.lblStatus.Content = Functions.Get_Translation_Phrase("WRITINGERROR");
                lblStatus.Foreground = Brushes.Red;
            }
            else
            {
                lblStatus.Content = Functions.Get_Translation_Phrase("WRITINGSUCESS");
                lblStatus.Foreground = Brushes.Green;

            }
            bWritingRegisters = false;
        }

        /// <summary>
        /// Validates the interval and probe type edit boxes and writes them to the selected node as
        /// three registers at index * 27 + 18: interval high word, interval low word, then probe
        /// type at offset 20. Node 2, for example, writes addresses 72 to 74.
        /// </summary>
        private void Modbus_Write_WirelessNodes(String portName, int Baud, Parity Par, byte SlaveAdd)
        {

            bool bErro = false;
            ushort startAdd = Convert.ToUInt16(this.upDownNodeIndex.Value.Value * NUM_WORDS_PER_NODE +OFFSET_INTERVAL_REFRESH_ADD );
            // 2 + 1 = 3 registers, contiguous because the probe type offset (20) follows the
            // interval's two words (18 and 19).
            ushort numRegisters = NUM_WORDS_INTERVAL_REFRESH + NUM_WORDS_PROBE_TYPE;

            ushort[] registers = new ushort[numRegisters];
            int TransInt;

            //First Update Transmission Interval

            try
            {
                // Convert.ToInt32 rejects text with decimals or letters, which lands in the catch
                // below.
                TransInt = Convert.ToInt32(txtNodeTransInterval.Text);

                txtNodeTransInterval.Foreground = Brushes.Black;
                txtNodeTransInterval.FontWeight = System.Windows.FontWeights.Normal;
                setTextBoxFont(txtNodeTransInterval, false);

                
                // Intervals from 0 to 86400 seconds are accepted; anything else shows
                // TRANSINTINVALID and marks the box.
                if (TransInt < 0 || TransInt > 86400) 
                {
                    MessageBox.Show(Functions.Get_Translation_Phrase("TRANSINTINVALID"), "", MessageBoxButton.OK, MessageBoxImage.Asterisk);
                    setTextBoxFont(txtNodeTransInterval, true);
                    return;
                
                }
            }
            catch
            {
                MessageBox.Show(Functions.Get_Translation_Phrase("TRANSINTINVALID"), "", MessageBoxButton.OK, MessageBoxImage.Asterisk);
                setTextBoxFont(txtNodeTransInterval, true);
                
                return;
            }

            //Second Update ProbeType
            Int16 ProbeType;
            try
            {
                // The probe type must parse as a signed 16-bit number; its range is not checked
                // here.
                ProbeType = Convert.ToInt16(txtNodeProbeType.Text);
                setTextBoxFont(txtNodeProbeType, false);
            }
            catch
            {
                MessageBox.Show(Functions.Get_Translation_Phrase("PROBEINVALID"), "", MessageBoxButton.OK, MessageBoxImage.Asterisk);
                setTextBoxFont(txtNodeProbeType, true);
                return;
            }

            // Splits the interval, high word first: 86400 becomes 1 and 20864, which
            // Read_WirelessNodes joins back into 86400.
            registers [0] = (ushort)(TransInt >> NUM_MAX_NODES);
            registers [1] =  (ushort)(TransInt);
            // A negative probe type is sent as its two's-complement word.
            registers [2] = (ushort)ProbeType;
           
            while (bReadingRegisters) ;
            bWritingRegisters = true;

            try
            {

                lblStatus.Content =Functions.Get_Translation_Phrase("WRITINGNODE");
                lblStatus.Foreground = Brushes.Green;
                this.bSetInitialValues = true;
                ModbusSerialRtuMasterWriteRegisters(portName, MODBUS_TIMEOUT, Baud, Par, SlaveAdd, startAdd, ref registers);
                upDownNodeIndex.Focus();
            }
           
            catch
            {
                bErro = true;
            }

            if (bErro)
            {
                this.lblStatus.Content = Functions.Get_Translation_Phrase("WRITINGERROR");
                lblStatus.Foreground = Brushes.Red;
            }
            else
            {
                lblStatus.Content = Functions.Get_Translation_Phrase("WRITINGSUCESS");
                lblStatus.Foreground = Brushes.Green;

            }
            bWritingRegisters = false;
        }
        /// <summary>
        /// Marks a box red and semi-bold for invalid input, and restores black regular text once
        /// the input parses.
        /// </summary>
        private void setTextBoxFont(TextBox txt, bool error)
        {
            if (error)
            {

                txt.FontWeight = System.Windows.FontWeights.DemiBold;
                txt.Foreground = Brushes.Red;
            }
            else
            {
                txt.FontWeight = System.Windows.FontWeights.Regular;
                txt.Foreground = Brushes.Black;
            }
        }

        /// <summary>
        /// Restores the press look on the sender, then starts or stops logging for the selected
        /// index on the current tab.
        /// </summary>
        private void imgLogging_MouseUp(object sender, MouseButtonEventArgs e)
        {

            Keyboard.Focus(imgLogging);
            this.btnLoggingMouseDown = false;

            Image img = (Image)sender;
            

            img.Width = imgLoggingWidth;
            img.Height = imgLoggingHeight;
            img.Opacity = 1;


            btnLoggin_click();
        }

        /// <summary>
        /// Press look for whichever write image was pressed: 3 pixels smaller and 70% opacity.
        /// </summary>
        private void imgWrite_MouseDown(object sender, MouseButtonEventArgs e)
        {
            this.btnWriteMouseDown = true;
            Image img = (Image)sender;
            img.Width = imgWriteWidth - 3;
            img.Height = imgWriteHeight - 3;
            img.Opacity = 0.7;
        }
        private void imgLogging_MouseDown(object sender, MouseButtonEventArgs e)
        {

            this.btnLoggingMouseDown = true;
            Image img = (Image)sender;
            img.Width = imgLoggingWidth - 3;
            img.Height = imgLoggingHeight - 3;
            img.Opacity = 0.7;
        }

        private void btnRefreshPorts_Click(object sender, RoutedEventArgs e)
        {
            this.PopulateSerialPortNames();
        }

        /// <summary>
        /// Method to Populate Serial Port Names
        /// </summary>
        private void PopulateSerialPortNames()
        {
            this.cmbPortName.IsEditable = false;

            // Rebuilds the list from the ports present now and selects the first one. With no
            // ports the selection stays empty, and reads and writes then return early.
            string[] ports = SerialPort.GetPortNames();

            if (ports != null)
            {
                if (cmbPortName.Items.Count != 0) { cmbPortName.Items.Clear(); }
                for (uint i = 0; i < ports.Length; i++)
                    cmbPortName.Items.Add(ports[i]);

                if (cmbPortName.Items.Count != 0) cmbPortName.SelectedItem = cmbPortName.Items[0];

            }
        }
        /// <summary>
        /// Method to Populate Parity Values
        /// </summary>
        private void PopulateParityValues()
        {

            // The order is None, Even, Odd, with None selected; readModBusRegisters compares the
            // combo text against these names.
            this.cmbParity.IsEditable = false;
            if (cmbParity.Items.Count != 0) { cmbParity.Items.Clear(); }
            this.cmbParity.Items.Add(Parity.None.ToString());
            this.cmbParity.Items.Add(Parity.Even.ToString());
            this.cmbParity.Items.Add(Parity.Odd.ToString());
            this.cmbParity.SelectedItem = this.cmbParity.Items[0];
        }
        /// <summary>
        /// Populating the Refresh Times Down Box
        /// </summary>
        private void PopulateTimeRefresh()
        {
            // Refresh time is in seconds, from 0.3 to 3600, default 1, which gives
            // refreshTimeModbus = 1000 ms.
            this.updownRefreshTime.Maximum = 3600;
            this.updownRefreshTime.Minimum = 0.3M;
            this.updownRefreshTime.Increment = .1M;
            this.updownRefreshTime.Value = 1;
            this.updownRefreshTime.Height = this.cmbPortName.Height;
            this.updownRefreshTime.IsEditable = true;
            this.refreshTimeModbus = (int)(this.updownRefreshTime.Value.Value * 1000);
            this.refreshTimeModbus_backup = this.updownRefreshTime.Value.Value;
        }

        /// <summary>
        /// Method to Populate Baud Rate
        /// </summary>
        private void PopulateBaudRate()
        {
            this.cmbBaudRate.IsEditable = false;
            if (this.cmbBaudRate.Items.Count != 0) { this.cmbBaudRate.Items.Clear(); }
            this.cmbBaudRate.Items.Add("4800");
            this.cmbBaudRate.Items.Add("9600");
            this.cmbBaudRate.Items.Add("14400");
            this.cmbBaudRate.Items.Add("19200");
            this.cmbBaudRate.Items.Add("38400");
            this.cmbBaudRate.Items.Add("56000");
            this.cmbBaudRate.Items.Add("57600");
            this.cmbBaudRate.Items.Add("115200");
            // Index 1 selects 9600 baud by default.
            this.cmbBaudRate.SelectedItem = this.cmbBaudRate.Items[1];



        }

        /// <summary>
        /// Method to Populate the Gateway Add
        /// </summary>
        private void PopulateGatewayAddress()
        {
            // 1 to 247 is the range of individual slave addresses in Modbus.
            this.upDownGatewayAdd.Maximum = 247;
            this.upDownGatewayAdd.Minimum = 1;
            this.upDownGatewayAdd.Increment = 1;
            this.upDownGatewayAdd.Value = 1;
            this.upDownGatewayAdd.Height = this.cmbPortName.Height;
            this.upDownGatewayAdd.IsEditable = false;
        }
        /// <summary>
        /// Method to Populate All Gateway Controls
        /// </summary>
        private void PopulateGatewayControls()
        {
            // Nodes 0-15 and outputs 0-7 match the sizes of the logging arrays, so the index
            // controls serve directly as array indices.
            this.upDownNodeIndex.IsEditable = false;
            upDownNodeIndex.Maximum = NUM_MAX_NODES-1;
            upDownNodeIndex.Minimum = 0;
            upDownNodeIndex.Increment = 1;
            upDownNodeIndex.Value = 0;

            this.upDownOutputIndex.IsEditable = false;
            upDownOutputIndex.Maximum = NUM_OUTPUTS - 1;
            upDownOutputIndex.Minimum = 0;
            upDownOutputIndex.Increment = 1;
            upDownOutputIndex.Value = 0;
        }
        /// <summary>
        /// Populating All Modbus/Gateway Controls
        /// </summary>
        private void PopulateModbusControls()
        {
            //Lista com as portas
            this.PopulateSerialPortNames();
            this.PopulateParityValues();
            this.PopulateTimeRefresh();
            this.PopulateGatewayAddress();
            this.PopulateBaudRate();

        }

        /// <summary>
        /// Fills labels, tab headers and tool tips from translation keys. The probe-type and status
        /// tool tips list one translated line per entry after a heading line.
        /// </summary>
        public void Set_Strings2User()
        {
            lblPortName.Content = Functions.Get_Translation_Phrase("PORTNAME");
            lblBaudrate.Content = Functions.Get_Translation_Phrase("BAUDRATE"); ;
            lblRefreshTime.Content = Functions.Get_Translation_Phrase("REFRESHTIME");
            lblMs.Content = Functions.Get_Translation_Phrase("TIMEUNIT"); ;
            
            lblGatewayAdd.Content = Functions.Get_Translation_Phrase("GTWADDRESS"); 
            lblParity.Content = Functions.Get_Translation_Phrase("PARITY"); 


            this.lblEndNode.Content = Functions.Get_Translation_Phrase("NODE"); 
            this.lblNodeIndex.Content = Functions.Get_Translation_Phrase("NODEINDEX"); 
            this.lblValue.Content = this.lblValue2.Content = Functions.Get_Translation_Phrase("VALUE");
            this.lblModbusAdd.Content = Functions.Get_Translation_Phrase("ADDRESS");


            this.lblNodeBoardTemp.Content = Functions.Get_Translation_Phrase("CENTIGRADE");
            this.lblNodeTransInterval.Content = this.lblNodeLifeTime.Content = Functions.Get_Translation_Phrase("SECONDS"); ;
            this.lblNodeBattVoltage.Content = Functions.Get_Translation_Phrase("VOLTS"); 
            this.lblNodeRssi.Content = Functions.Get_Translation_Phrase("DBM");

            this.lblSensTemp.Content = Functions.Get_Translation_Phrase("SENSTEMP");
            this.lblTransInterval.Content = Functions.Get_Translation_Phrase("TRANSINT"); ;
            this.lblProbeType.Content = Functions.Get_Translation_Phrase("PROBETYPE");
            this.lblBattVoltage.Content = Functions.Get_Translation_Phrase("BATTVOLTAGE"); 
            this.lblRSSI.Content = Functions.Get_Translation_Phrase("RSSI");
            this.lblLifeTime.Content = Functions.Get_Translation_Phrase("LIFETIME");
            this.lblBoardTemp.Content = Functions.Get_Translation_Phrase("BOARDTEMP"); 
            this.lblStatus.Content = Functions.Get_Translation_Phrase("STATUS");
            grpModbus.Header = Functions.Get_Translation_Phrase("MODBUS");

            btnRefreshPorts.Content = Functions.Get_Translation_Phrase("REFRESH"); 
            
            lblOutputIndex.Content = Functions.Get_Translation_Phrase("OUTPUTINDEX");

            lblMinTemp.Content = Functions.Get_Translation_Phrase("MINTEMPERATURE");
            lblMaxTemp.Content = Functions.Get_Translation_Phrase("MAXTEMPERATURE");
            
            lblMbAddress_Output.Content = Functions.Get_Translation_Phrase("ADDRESS");
            lblMbValue_Output.Content = Functions.Get_Translation_Phrase("VALUE");
            lblMb_OutValue.Content = Functions.Get_Translation_Phrase("VALUE");
            lblNumTentativas.Content=  Functions.Get_Translation_Phrase("NUM_ATTEMPTS");
            lblEstado.Content =Functions.Get_Translation_Phrase("STATE");
            lblCurrent.Content = Functions.Get_Translation_Phrase("CURRENT");
            lblCurrentUnit.Content = Functions.Get_Translation_Phrase("MA");
            lblOutput.Content = Functions.Get_Translation_Phrase("OUTPUT");
            lblTempAnalog.Content = Functions.Get_Translation_Phrase("TEMP_ANALOG");

            ((TabItem)tabControl1.Items[0]).Header = Functions.Get_Translation_Phrase("WIRELESSNODES");
            ((TabItem)tabControl1.Items[1]).Header = Functions.Get_Translation_Phrase("ANALOGOUTPUTS");

            //Tool Tips
            Functions.Add_ToolTip(this.upDownNodeIndex, Functions.Get_Translation_Phrase("TTNODEINDEX"));
            Functions.Add_ToolTip(this.txtNodeTransInterval, Functions.Get_Translation_Phrase("TTINTERVAL"));
            // The tool tip lists the probe codes, one per line, after the heading.
            Functions.Add_ToolTip(this.txtNodeProbeType, 
                Functions.Get_Translation_Phrase("TTPROBETYPE")    + Environment.NewLine +
                Functions.Get_Translation_Phrase("PT100-2F") + Environment.NewLine +
                Functions.Get_Translation_Phrase("PT100-3F") + Environment.NewLine +
                Functions.Get_Translation_Phrase("PT100-4F") + Environment.NewLine +
                Functions.Get_Translation_Phrase("PT500-2F") + Environment.NewLine +
                Functions.Get_Translation_Phrase("PT500-3F") + Environment.NewLine +
                Functions.Get_Translation_Phrase("PT500-4F") + Environment.NewLine +
                Functions.Get_Translation_Phrase("PT1000-2F") + Environment.NewLine +
                Functions.Get_Translation_Phrase("PT1000-3F") + Environment.NewLine +
                Functions.Get_Translation_Phrase("PT1000-4F") + Environment.NewLine +
                Functions.Get_Translation_Phrase("TCK") + Environment.NewLine +
                Functions.Get_Translation_Phrase("TCJ") + Environment.NewLine +
                Functions.Get_Translation_Phrase("TCT") + Environment.NewLine +
                Functions.Get_Translation_Phrase("TCS") + Environment.NewLine +
                Functions.Get_Translation_Phrase("TCR") + Environment.NewLine +
                Functions.Get_Translation_Phrase("TCN") + Environment.NewLine +
                Functions.Get_Translation_Phrase("TCB") + Environment.NewLine +
                Functions.Get_Translation_Phrase("TCE") + Environment.NewLine +
                Functions.Get_Translation_Phrase("MV") 
                
                );
            Functions.Add_ToolTip(this.cmbPortName, Functions.Get_Translation_Phrase("TTPORTNAME"));
            Functions.Add_ToolTip(this.cmbParity, Functions.Get_Translation_Phrase("TTPARITY"));
            Functions.Add_ToolTip(this.cmbBaudRate, Functions.Get_Translation_Phrase("TTBAUDRATE"));
            Functions.Add_ToolTip(this.updownRefreshTime, Functions.Get_Translation_Phrase("TTREFRESHTIME"));
            Functions.Add_ToolTip(this.upDownGatewayAdd, Functions.Get_Translation_Phrase("TTGATEWAYADD"));
            Functions.Add_ToolTip(this.btnRefreshPorts, Functions.Get_Translation_Phrase("TTREFRESH"));
            Functions.Add_ToolTip(this.imgConnect, Functions.Get_Translation_Phrase("TTIMAGECONNECT"));
            Functions.Add_ToolTip(this.imgWrite, Functions.Get_Translation_Phrase("TTIMAGEWRITE"));
            Functions.Add_ToolTip(this.imgLogging, Functions.Get_Translation_Phrase("TTIMAGELOGG"));


            Functions.Add_ToolTip(this.txtMinValue, Functions.Get_Translation_Phrase("TTMINTEMP"));
            Functions.Add_ToolTip(this.txtMaxValue, Functions.Get_Translation_Phrase("TTMAXTEMP"));
            Functions.Add_ToolTip(this.txtNumTentativasValue, Functions.Get_Translation_Phrase("TTATTEMPTS"));
            Functions.Add_ToolTip(this.txtStateValue, 
                Functions.Get_Translation_Phrase("TTSTATUS") + Environment.NewLine + 
                Functions.Get_Translation_Phrase("TTSTATUS_1") + Environment.NewLine + 
                Functions.Get_Translation_Phrase("TTSTATUS_2") + Environment.NewLine + 
                Functions.Get_Translation_Phrase("TTSTATUS_3") + Environment.NewLine + 
                Functions.Get_Translation_Phrase("TTSTATUS_4"));

        }

        /// <summary>
        /// Function to Write Modbus RTU Mode
        /// </summary>
        public void ModbusSerialRtuMasterWriteRegisters(String PortName, int Timeout, int BaudRate, Parity parity, byte SlaveAdd,  ushort startAdd, ref ushort[] registers)
        
        {
            // Configures and opens the shared port if needed, creates the RTU master on first use
            // or after a settings change, and writes the array from startAdd on in one request.
            // Exceptions pass to the caller unchanged.
            try
            {
                // A new port object is made only the first time or after a settings change.
                // Otherwise the existing object is reused, and the name passed in is not applied
                // to it.
                if (port_modbus == null || Port_config_change)
                {
                    port_modbus = new System.IO.Ports.SerialPort(PortName);
                }
                // Settings are reapplied on every call, so a new baud rate or parity takes effect
                // without a new port object.
                port_modbus.BaudRate = BaudRate;
                port_modbus.DataBits = 8;
                port_modbus.Parity = parity;
                port_modbus.ReadTimeout = Timeout;
                port_modbus.WriteTimeout = MODBUS_TIMEOUT;
                // Modbus RTU uses 11-bit characters: one stop bit with parity, two without.
                if (port_modbus.Parity != Parity.None)
                { port_modbus.StopBits = StopBits.One; }
                else { port_modbus.StopBits = StopBits.Two; }


                //Open the port
                if (!port_modbus.IsOpen) { port_modbus.Open(); }

                // The master is built on the port object, so it is rebuilt along with it;
                // Port_config_change is cleared only here, once both exist.
                if (master == null || Port_config_change)
                {
                    master = ModbusSerialMaster.CreateRtu(port_modbus);
                    master.Transport.ReadTimeout = port_modbus.ReadTimeout;
                    master.Transport.WaitToRetryMilliseconds = 300;
                    master.Transport.WriteTimeout = MODBUS_TIMEOUT;
                    // No automatic retries: a single failed request throws straight to the caller.
                    master.Transport.Retries = 0;
                    Port_config_change = false;
                }
                
                // One function-16 request writes every word of the array from startAdd on.
                master.WriteMultipleRegisters(SlaveAdd, startAdd, registers);                    
            }
            catch { throw; }
            
        }

        /// <summary>
        /// Function to Read Modbus RTU Mode
        /// </summary>
        public void ModbusSerialRtuMasterReadRegisters(String PortName, int Timeout, int BaudRate, Parity parity, byte SlaveAdd, ushort startAdd, ushort numRegisters, ref ushort[] registers)
        {
            // Same port and master setup as the write helper, followed by one holding-register
            // read.
            try
            {
                if (port_modbus == null || Port_config_change)
                {
                    port_modbus = new System.IO.Ports.SerialPort(PortName);
                }
                port_modbus.BaudRate = BaudRate;
                port_modbus.DataBits = 8;
                port_modbus.Parity = parity;
                port_modbus.ReadTimeout = Timeout;
                // Here both port timeouts follow the caller's value, for example 200 ms for node
                // and output polls.
                port_modbus.WriteTimeout = Timeout;
                if (port_modbus.Parity != Parity.None) { port_modbus.StopBits = StopBits.One; }
                else { port_modbus.StopBits = StopBits.Two; }


                //Open the port
                if (!port_modbus.IsOpen) { port_modbus.Open(); }

                if (master == null || Port_config_change)
                {
                    master = ModbusSerialMaster.CreateRtu(port_modbus);
                    master.Transport.ReadTimeout = port_modbus.ReadTimeout;
                    master.Transport.WriteTimeout = MODBUS_TIMEOUT;
                    master.Transport.WaitToRetryMilliseconds = 300;
                    master.Transport.Retries = 0;
                    Port_config_change = false;
                }
               
                // Assigns the returned array to the ref argument, so passing the registers field
                // replaces that field.
                registers = master.ReadHoldingRegisters(SlaveAdd, startAdd, numRegisters);

            }
            catch { throw; }
           
        }

        /// <summary>
        /// Changes the language used by later translation lookups.
        /// </summary>
        public void Set_Language(String Language)
        {
            this.Functions.Set_Language_Selected(Language);           

        }
        /// <summary>
        /// Chooses the signal-strength image from the raw word, twice the magnitude in dBm: 130 and
        /// above shows one bar, 100 to 129 two, 71 to 99 three, 70 and below four. For example,
        /// 120 (-60 dBm) shows two bars.
        /// </summary>
        private void SetRssiImage(UInt16 rssiValue)
        {
           
            // Hides all four images first, so exactly one stays visible after the checks; the four
            // ranges cover every value.
            imgRssi1.Visibility = imgRssi2.Visibility = imgRssi3.Visibility = imgRssi4.Visibility = System.Windows.Visibility.Hidden;
            if (rssiValue >= 130) { imgRssi1.Visibility = System.Windows.Visibility.Visible; }
            else if (rssiValue >= 100 && rssiValue < 130) { imgRssi2.Visibility = System.Windows.Visibility.Visible; }
            else if (rssiValue > 70 && rssiValue < 100) { imgRssi3.Visibility = System.Windows.Visibility.Visible; }
            else if (rssiValue <= 70) { imgRssi4.Visibility = System.Windows.Visibility.Visible; }

        }

        /// <summary>
        /// Toggles logging for the selected node or output, depending on the tab. When logging is
        /// off it asks for a file; when it is on it asks for confirmation before turning it off.
        /// Turning logging off keeps the file.
        /// </summary>
        private void btnLoggin_click()
        {            
            if (Analog_TAB_active)
            {
                if (bLoggingAnalogOut[upDownOutputIndex.Value.Value] == false)
                {
                    OpenFileDialogBox_LogData(Analog_TAB_active);

                }
                else
                {
                    // Turning logging off needs a Yes; No leaves it running.
                    MessageBoxResult result = MessageBox.Show(Functions.Get_Translation_Phrase("WRNLOGGER"), Functions.Get_Translation_Phrase("WARNING"), MessageBoxButton.YesNo, MessageBoxImage.Exclamation);

                    if (result == MessageBoxResult.Yes)
                    {
                        bLoggingAnalogOut[upDownOutputIndex.Value.Value] = false;
                        // Hides the node saving icon; the output icon is hidden by the next poll
                        // of that output.
                        imgSavingData.Visibility = System.Windows.Visibility.Hidden;
                    }
                }
            }
            else
            {
                if (bLoggingData[upDownNodeIndex.Value.Value] == false)
                {
                    OpenFileDialogBox_LogData(Analog_TAB_active);

                }
                else
                {
                    MessageBoxResult result = MessageBox.Show(Functions.Get_Translation_Phrase("WRNLOGGER"), Functions.Get_Translation_Phrase("WARNING"), MessageBoxButton.YesNo, MessageBoxImage.Exclamation);

                    if (result == MessageBoxResult.Yes)
                    {
                        bLoggingData[upDownNodeIndex.Value.Value] = false;
                        imgSavingData.Visibility = System.Windows.Visibility.Hidden;
                    }
                }
            }
        
        } 

        private void btnLog_Click(object sender, RoutedEventArgs e)
        {
            btnLoggin_click();
        }
        /// <summary>
        /// Asks for a CSV path. On OK it turns on logging for the selected node or output, stores
        /// the path and deletes any existing file, so the next poll writes the header row first.
        /// Cancel leaves logging off.
        /// </summary>
        private void OpenFileDialogBox_LogData(bool Analog)
        {

            System.Windows.Forms.SaveFileDialog saveFileDialog1 = new System.Windows.Forms.SaveFileDialog();
            saveFileDialog1.Filter = "csv file|*.csv";
            
            if (saveFileDialog1.ShowDialog() == System.Windows.Forms.DialogResult.OK) 
            {
                if (Analog == false)
                {
                    bLoggingData[this.upDownNodeIndex.Value.Value] = true;
                    strFileLoggingData[this.upDownNodeIndex.Value.Value] = saveFileDialog1.FileName;
                }
                else
                {
                    bLoggingAnalogOut[this.upDownOutputIndex.Value.Value] = true;
                    strFileLoggingAnalog[this.upDownOutputIndex.Value.Value] = saveFileDialog1.FileName;
                }

                if (System.IO.File.Exists(saveFileDialog1.FileName)) 
                { 
                    // A failed delete is ignored; rows are then appended to the old file without a
                    // new header.
                    try { System.IO.File.Delete(saveFileDialog1.FileName); }
                    catch { }
                }

            } 
        }

        /// <summary>
        /// Shows the absolute addresses of the selected output's fields. For output 2 these are min
        /// 454, max 455, attempts 456, status 461, analog temperature 462 and current 464.
        /// </summary>
        private void upDownOutputIndex_ValueChanged(object sender, RoutedPropertyChangedEventArgs<Object> e)
        {
                      
            Int32 tempIndex = this.upDownOutputIndex.Value.Value;

            this.txtModbusOut1.Text = (OFFSET_OUTPUTS +tempIndex * NUM_WORDS_OUTPUT + OFFSET_MIN_TEMP).ToString();
            txtModbusOut2.Text = (OFFSET_OUTPUTS+tempIndex* NUM_WORDS_OUTPUT + OFFSET_MAX_TEMP).ToString();
            txtModbusOut3.Text = (OFFSET_OUTPUTS+tempIndex* NUM_WORDS_OUTPUT + OFFSET_NUM_TENTATIVAS).ToString(); 
            txtModbusOut4.Text = (OFFSET_OUTPUTS+tempIndex* NUM_WORDS_OUTPUT + OFFSET_STATUS).ToString();
            txtModbusOut5.Text = (OFFSET_OUTPUTS + tempIndex * NUM_WORDS_OUTPUT + OFFSET_TEMPANALOG).ToString();
            txtModbusOut6.Text = (OFFSET_OUTPUTS + tempIndex * NUM_WORDS_OUTPUT + OFFSET_CURRENT).ToString();

            bSetInitialValues = true;
        }

        /// <summary>
        /// Tab 0 is the node view. Any other tab counts as analog for polling and writing, and tab
        /// 2 also turns on calibration reads.
        /// </summary>
        private void tabControl1_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            Calib_TAB_active = false;
            if (tabControl1.SelectedIndex == 0) this.Analog_TAB_active = false;
            else this.Analog_TAB_active = true;
            if (tabControl1.SelectedIndex == 2) this.Calib_TAB_active = true;

        }

      
        /// <summary>
        /// Writes 1 to the calibration base word at 520.
        /// </summary>
        private void btn_Init_Calib_Click(object sender, RoutedEventArgs e)
        {
            Write_ModBus_Register(ADD_CALIB, 1);
        }

        private void btn_escrever_Saida_Click(object sender, RoutedEventArgs e)
        {

            // Writes the value of int_Saida to word 521.
            Write_ModBus_Register(ADD_CALIB + OFFSET_SAIDA_EM_CALIB, Convert.ToUInt16(int_Saida.Value));
           
        }

        private void btn_EscreverPonto_Click(object sender, RoutedEventArgs e)
        {
        }

        private void btn_EscreverDAC_Click(object sender, RoutedEventArgs e)
        {
            // Writes the value of int_DAC to word 523.
            Write_ModBus_Register(ADD_CALIB + OFFSET_VALOR_DAC, Convert.ToUInt16(int_DAC.Value));
        }

        /// <summary>
        /// Reads 88 values, 8 outputs by 11 points, from textBox1 to textBox88 taken point by
        /// point: box n holds output (n − 1) mod 8 and point (n − 1) div 8, so textBox20 is output
        /// 3, point 2. All boxes are parsed before any write, so one empty or invalid box aborts
        /// with a message and nothing is sent.
        /// </summary>
        private void btn_GuardarPonto_Click(object sender, RoutedEventArgs e)
        {
            //This function  writes all parameters and store all outputs calibration parameters
            UInt16[,] Parametros = new UInt16[NUM_OUTPUTS, NUM_WORDS_OUTPUT];
            
            //POR LIMITAÇÕES ESTE BLOCO TEM GRANDES BLOCOS DE INSTRUÇÕES. APRENDEMOS EM CASA A FAZER ISTO COM MAIS FARILIDADE
            try
            {
                Parametros[0, 0] = Convert.ToUInt16(textBox1.Text);
                Parametros[1, 0] = Convert.ToUInt16(textBox2.Text);
                Parametros[2, 0] = Convert.ToUInt16(textBox3.Text);
                Parametros[3, 0] = Convert.ToUInt16(textBox4.Text);
                Parametros[4, 0] = Convert.ToUInt16(textBox5.Text);
                Parametros[5, 0] = Convert.ToUInt16(textBox6.Text);
                Parametros[6, 0] = Convert.ToUInt16(textBox7.Text);
                Parametros[7, 0] = Convert.ToUInt16(textBox8.Text);

                Parametros[0, 1] = Convert.ToUInt16(textBox9.Text);
                Parametros[1, 1] = Convert.ToUInt16(textBox10.Text);
                Parametros[2, 1] = Convert.ToUInt16(textBox11.Text);
                Parametros[3, 1] = Convert.ToUInt16(textBox12.Text);
                Parametros[4, 1] = Convert.ToUInt16(textBox13.Text);
                Parametros[5, 1] = Convert.ToUInt16(textBox14.Text);
                Parametros[6, 1] = Convert.ToUInt16(textBox15.Text);
                Parametros[7, 1] = Convert.ToUInt16(textBox16.Text);

                Parametros[0, 2] = Convert.ToUInt16(textBox17.Text);
                Parametros[1, 2] = Convert.ToUInt16(textBox18.Text);
                Parametros[2, 2] = Convert.ToUInt16(textBox19.Text);
                Parametros[3, 2] = Convert.ToUInt16(textBox20.Text);
                Parametros[4, 2] = Convert.ToUInt16(textBox21.Text);
                Parametros[5, 2] = Convert.ToUInt16(textBox22.Text);
                Parametros[6, 2] = Convert.ToUInt16(textBox23.Text);
                Parametros[7, 2] = Convert.ToUInt16(textBox24.Text);

                Parametros[0, 3] = Convert.ToUInt16(textBox25.Text);
                Parametros[1, 3] = Convert.ToUInt16(textBox26.Text);
                Parametros[2, 3] = Convert.ToUInt16(textBox27.Text);
                Parametros[3, 3] = Convert.ToUInt16(textBox28.Text);
                Parametros[4, 3] = Convert.ToUInt16(textBox29.Text);
                Parametros[5, 3] = Convert.ToUInt16(textBox30.Text);
                Parametros[6, 3] = Convert.ToUInt16(textBox31.Text);
                Parametros[7, 3] = Convert.ToUInt16(textBox32.Text);

                Parametros[0, 4] = Convert.ToUInt16(textBox33.Text);
                Parametros[1, 4] = Convert.ToUInt16(textBox34.Text);
                Parametros[2, 4] = Convert.ToUInt16(textBox35.Text);
                Parametros[3, 4] = Convert.ToUInt16(textBox36.Text);
                Parametros[4, 4] = Convert.ToUInt16(textBox37.Text);
                Parametros[5, 4] = Convert.ToUInt16(textBox38.Text);
                Parametros[6, 4] = Convert.ToUInt16(textBox39.Text);
                Parametros[7, 4] = Convert.ToUInt16(textBox40.Text);

                Parametros[0, 5] = Convert.ToUInt16(textBox41.Text);
                Parametros[1, 5] = Convert.ToUInt16(textBox42.Text);
                Parametros[2, 5] = Convert.ToUInt16(textBox43.Text);
                Parametros[3, 5] = Convert.ToUInt16(textBox44.Text);
                Parametros[4, 5] = Convert.ToUInt16(textBox45.Text);
                Parametros[5, 5] = Convert.ToUInt16(textBox46.Text);
                Parametros[6, 5] = Convert.ToUInt16(textBox47.Text);
                Parametros[7, 5] = Convert.ToUInt16(textBox48.Text);

                Parametros[0, 6] = Convert.ToUInt16(textBox49.Text);
                Parametros[1, 6] = Convert.ToUInt16(textBox50.Text);
                Parametros[2, 6] = Convert.ToUInt16(textBox51.Text);
                Parametros[3, 6] = Convert.ToUInt16(textBox52.Text);
                Parametros[4, 6] = Convert.ToUInt16(textBox53.Text);
                Parametros[5, 6] = Convert.ToUInt16(textBox54.Text);
                Parametros[6, 6] = Convert.ToUInt16(textBox55.Text);
                Parametros[7, 6] = Convert.ToUInt16(textBox56.Text);

                Parametros[0, 7] = Convert.ToUInt16(textBox57.Text);
                Parametros[1, 7] = Convert.ToUInt16(textBox58.Text);
                Parametros[2, 7] = Convert.ToUInt16(textBox59.Text);
                Parametros[3, 7] = Convert.ToUInt16(textBox60.Text);
                Parametros[4, 7] = Convert.ToUInt16(textBox61.Text);
                Parametros[5, 7] = Convert.ToUInt16(textBox62.Text);
                Parametros[6, 7] = Convert.ToUInt16(textBox63.Text);
                Parametros[7, 7] = Convert.ToUInt16(textBox64.Text);

                Parametros[0, 8] = Convert.ToUInt16(textBox65.Text);
                Parametros[1, 8] = Convert.ToUInt16(textBox66.Text);
                Parametros[2, 8] = Convert.ToUInt16(textBox67.Text);
                Parametros[3, 8] = Convert.ToUInt16(textBox68.Text);
                Parametros[4, 8] = Convert.ToUInt16(textBox69.Text);
                Parametros[5, 8] = Convert.ToUInt16(textBox70.Text);
                Parametros[6, 8] = Convert.ToUInt16(textBox71.Text);
                Parametros[7, 8] = Convert.ToUInt16(textBox72.Text);

                Parametros[0, 9] = Convert.ToUInt16(textBox73.Text);
                Parametros[1, 9] = Convert.ToUInt16(textBox74.Text);
                Parametros[2, 9] = Convert.ToUInt16(textBox75.Text);
                Parametros[3, 9] = Convert.ToUInt16(textBox76.Text);
                Parametros[4, 9] = Convert.ToUInt16(textBox77.Text);
                Parametros[5, 9] = Convert.ToUInt16(textBox78.Text);
                Parametros[6, 9] = Convert.ToUInt16(textBox79.Text);
                Parametros[7, 9] = Convert.ToUInt16(textBox80.Text);

                Parametros[0, 10] = Convert.ToUInt16(textBox81.Text);
                Parametros[1, 10] = Convert.ToUInt16(textBox82.Text);
                Parametros[2, 10] = Convert.ToUInt16(textBox83.Text);
                Parametros[3, 10] = Convert.ToUInt16(textBox84.Text);
                Parametros[4, 10] = Convert.ToUInt16(textBox85.Text);
                Parametros[5, 10] = Convert.ToUInt16(textBox86.Text);
                Parametros[6, 10] = Convert.ToUInt16(textBox87.Text);
                Parametros[7, 10] = Convert.ToUInt16(textBox88.Text);


                //Init dialog
                Write_ModBus_Register(ADD_CALIB, 1);


                 //Write all
                        lblEscrita.Visibility = System.Windows.Visibility.Visible;
                        // After writing 1 to word 520, sends each output and point in turn. A
                        // failed write shows only in the status label, and the loop moves on.
                        for (ushort j = 0; j < NUM_OUTPUTS; j++)
                        {
                            for (ushort i = 0; i < NUM_WORDS_OUTPUT; i++)
                            {
                                // Each call sends output, point, value and the 1 flag as one
                                // four-register write.
                                Modbus_Write_OutputCalib(j, i, Parametros[j, i]);
                                lblEscrita.Content = "Saída " + j.ToString() + ", Ponto " + i.ToString();
                                // Invoking an empty action at SystemIdle priority lets the
                                // dispatcher render the progress label before the next write,
                                // because this loop runs on the UI thread.
                                this.Dispatcher.Invoke((Action)(() =>
                                {
                                }), System.Windows.Threading.DispatcherPriority.SystemIdle, null);
                            }
                        }
            }
            catch { MessageBox.Show("Existem campos por preencher ou campos com dados inválidos. Verfique a consistência dos dados e volte a tentar.", "Calibração de Analógicas", MessageBoxButton.OK, MessageBoxImage.Asterisk); return; }
        }

        /// <summary>
        /// Writes one word to an absolute address with a timeout of a third of the poll period, for
        /// example 333 ms at 1000 ms; the calibration buttons and value controls use it.
        /// </summary>
        private void Write_ModBus_Register(ushort address, ushort Value)
        {
            bool bErro = false;

            if (cmbPortName.SelectedItem == null) return;
            String portName = cmbPortName.SelectedItem.ToString();
            int BaudRate = Convert.ToInt32(cmbBaudRate.SelectedItem.ToString());
            this.tmrModbus.Interval = refreshTimeModbus;
            Parity par;
            if (cmbParity.Text == Parity.None.ToString()) par = Parity.None;
            else if (cmbParity.Text == Parity.Odd.ToString()) par = Parity.Odd;
            else par = Parity.Even;
            byte SlaveAdd = Convert.ToByte(upDownGatewayAdd.Value);
            ushort startAdd = address;
            ushort[] registers = new ushort[1];
            registers[0] = Value;

            while (bReadingRegisters) ;


            bWritingRegisters = true;

            try
            {
                lblStatus.Content = Functions.Get_Translation_Phrase("WRITINGNODE");
                lblStatus.Foreground = Brushes.Green;
                this.bSetInitialValues = true;
                ModbusSerialRtuMasterWriteRegisters(portName, refreshTimeModbus/3, BaudRate, par, SlaveAdd, startAdd, ref registers);
                // Moves focus to the output index control, as the other write helpers do, so the
                // edit boxes can refresh on the next poll.
                upDownOutputIndex.Focus();
            }

            catch
            {
                bErro = true;
            }

            if (bErro)
            {
                this.lblStatus.Content = Functions.Get_Translation_Phrase("WRITINGERROR");
                lblStatus.Foreground = Brushes.Red;
            }
            else
            {
                lblStatus.Content = Functions.Get_Translation_Phrase("WRITINGSUCESS");
                lblStatus.Foreground = Brushes.Green;

            }
            bWritingRegisters = false;

        }

        /// <summary>
        /// Every change of the control is sent at once to word 521.
        /// </summary>
        private void int_Saida_ValueChanged(object sender, RoutedPropertyChangedEventArgs<Object> e)
        {
            Write_ModBus_Register(ADD_CALIB + OFFSET_SAIDA_EM_CALIB, Convert.ToUInt16(int_Saida.Value));
        }

        private void int_Ponto_ValueChanged(object sender, RoutedPropertyChangedEventArgs<Object> e)
        {
        }

        /// <summary>
        /// Every change of the control is sent at once to word 523.
        /// </summary>
        private void int_DAC_ValueChanged(object sender, RoutedPropertyChangedEventArgs<Object> e)
        {
             Write_ModBus_Register(ADD_CALIB + OFFSET_VALOR_DAC, Convert.ToUInt16(int_DAC.Value));
        }

        /// <summary>
        /// Keeps refreshTimeModbus in step with the control, using steps of 0.1 s below 1 s and 1 s
        /// from 1 s upward. The timer applies the new period on its next tick.
        /// </summary>
        private void updownRefreshTime_ValueChanged(object sender, RoutedPropertyChangedEventArgs<Object> e)
        {
            try
            {
                if (updownRefreshTime.Value < 1) { updownRefreshTime.Increment = .1M; }
                else { updownRefreshTime.Increment = 1; }

                // When the previous value was exactly 1 s, 0.3 is turned into 0.9 and 1.1 into 2,
                // so a step away from 1 lands on the neighbouring value of the other grid.
                if (refreshTimeModbus_backup == 1 && updownRefreshTime.Value == .3M) { updownRefreshTime.Value = 0.9M; }
                if (refreshTimeModbus_backup == 1 && updownRefreshTime.Value == 1.1M) { updownRefreshTime.Value = 2; }

                // For example, 2.5 s becomes 2500 ms; the cast truncates any fraction of a
                // millisecond.
                refreshTimeModbus = (int)(updownRefreshTime.Value.Value * 1000);
                refreshTimeModbus_backup = updownRefreshTime.Value.Value;
            }
            catch
            {
                // An empty value throws on .Value, so the control is reset to the 0.3 s minimum,
                // which gives 300 ms.
                this.updownRefreshTime.Value = this.updownRefreshTime.Minimum;
                refreshTimeModbus = (int)(updownRefreshTime.Value.Value * 1000);

            }


            
           
         }

        /// <summary>
        /// Raised when a serial setting changes. It flags the change and closes the open port, so
        /// the next read or write builds a new port and master with the new settings. Errors while
        /// closing are ignored.
        /// </summary>
        private void Value_Changed(object sender, SelectionChangedEventArgs e)
        {
            try
            {
                this.Port_config_change = true;
                if(this.port_modbus != null)
                if (this.port_modbus.IsOpen)
                     this.port_modbus.Close();
            }
            catch { }
        }

        #endregion
    }
}

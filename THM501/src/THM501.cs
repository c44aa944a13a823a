/*
 * Configures and polls transmitters over Modbus RTU from a WPF user control. A refresh timer lists
 * the node addresses to poll, which are the selected node plus any node being logged, and a second
 * timer reads them one per tick through read_Node_Modbus. That method decodes the holding
 * registers into the form, into the transmitter structs and into optional CSV log files.
 * writeModbusNode packs the form back into a register block written from address 0. Configuration
 * mode pins the port settings and node 101, and writes the form once that node answers. Both
 * Modbus helpers share one serial port and one master, rebuilt when Port_config_change is set,
 * while XML load/save goes through THM501Functions and createPDF reports the last device read.
 */
using System;
using System.Globalization;
using System.IO;
using System.IO.Ports;
using ReportPDF;
using Modbus.Device;
using Microsoft.Win32;

using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using THM501;

namespace THM501
{
    /// <summary>
    /// Interaction logic for THM501.xaml
    /// </summary>
    public partial class THM501 : System.Windows.Controls.UserControl
    {

        #region Properties

        /// <summary>
        /// Shared helper instance. Image loading, translations, tooltips and XML load/save all go
        /// through it, and Set_Language changes its selected language.
        /// </summary>
        public THM501Functions Functions = new THM501Functions();

        #region Functions
        #endregion

        #region Events

        #region FileOpened 
        //Event handler for FileNameChanged event to notify MainWindow
        public delegate void FileOpened_Handler(string FileName);
        /// <summary>
        /// Raised with the text of txtFileName whenever it changes, including the trailing asterisk
        /// added for unsaved changes. It is invoked without a null check, so a subscriber must be
        /// attached before the name box changes.
        /// </summary>
        public event FileOpened_Handler FileNameChanged;
        #endregion

        #region ConfigChanged 
        //Event handler for ConfigChanged event to notify MainWindow
        private delegate void ConfigChangedHandler();
        /// <summary>
        /// Raised by the Value_Changed handlers. Its only subscriber, attached in the constructor,
        /// is MBTRANS_ConfigChanged.
        /// </summary>
        private event ConfigChangedHandler ConfigChanged;
        #endregion

        #endregion

        #endregion

        #region STRUCTS

        /// <summary>
        /// Transmitter_conf and modbus_conf hold values loaded from or compiled for an XML file.
        /// The _device pair is filled by read_Node_Modbus from the latest successful poll and feeds
        /// the stop-bits check in writeModbusNode, the firmware copy in Compile_Trasmitter_Info and
        /// the PDF report.
        /// </summary>
        private THM501Functions.Transmitter_struct Transmitter_conf = new THM501Functions.Transmitter_struct();
        private THM501Functions.Transmitter_struct Transmitter_conf_device = new THM501Functions.Transmitter_struct();
        private THM501Functions.Modbus_Serial_Conf modbus_conf = new THM501Functions.Modbus_Serial_Conf();
        private THM501Functions.Modbus_Serial_Conf modbus_conf_device = new THM501Functions.Modbus_Serial_Conf();

        #endregion

        #region CONSTANTS
        #region DEVICE
        //DEVICE
        //Number of modbus words 
        private const int NUM_WORDS_SERIAL_NUMBER = 8;
        /// <summary>
        /// Word counts per field. Together with the offsets below, each field starts where the
        /// previous one ends; for example the sensor type starts at 8 because the serial number
        /// takes words 0 to 7.
        /// </summary>
        private const int NUM_WORDS_SENSOR_TYPE = 5;
        private const int NUM_WORDS_MIN_IRRADIANCE = 1;
        private const int NUM_WORDS_MAX_IRRADIANCE = 1;
        private const int NUM_WORDS_AQUISITION_MODE = 1;
        private const int NUM_WORDS_SENSITIVITY = 2;
        private const int NUM_WORDS_TEMP_FORMAT = 1;
        private const int NUM_WORDS_MILIVOLTS = 2;
        private const int NUM_WORDS_IRRADIANCE = 2;
        private const int NUM_WORDS_EXTERNAL_TEMP = 2;
        private const int NUM_WORDS_PASSWORD = 1;
        private const int NUM_WORDS_TCa = 2;
        private const int NUM_WORDS_TCb = 2;
        private const int NUM_WORDS_TCc = 2;
        private const int NUM_WORDS_TCd = 2;
        private const int NUM_WORDS_NL_k1 = 2;
        private const int NUM_WORDS_NL_k2 = 2;
        private const int NUM_WORDS_NL_k3 = 2;
        private const int NUM_WORDS_NL_k4 = 2;
        private const int NUM_WORDS_MB_ID = 1;
        private const int NUM_WORDS_MB_BAUDRATE = 2;
        private const int NUM_WORDS_MB_PARITY = 1;
        private const int NUM_WORDS_VOLT_REF = 2;
        private const int NUM_WORDS_RES_REF_1 = 2;
        private const int NUM_WORDS_RES_REF_2 = 2;
        private const int NUM_WORDS_RESISTANCE = 2;
        private const int NUM_WORDS_RANDOM_KEY = 1;
        private const int NUM_WORDS_DALNELOR_PASSWORD = 1;
        private const int NUM_WORDS_FW_HW_VERSION = 3;
        private const int NUM_WORDS_STATE = 1;
        private const int NUM_WORDS_ADC_MILIVOLTS = 2;
        private const int NUM_WORDS_ADC_RESISTANCE = 2;
        private const int NUM_WORDS_MB_STOPBITS = 1;

        //Temperature formats
        private const int TEMP_CELSIUS = 1;
        /// <summary>
        /// Values of the temperature-format register that read_Node_Modbus and createPDF map to
        /// unit labels; any other value leaves the label as it was.
        /// </summary>
        private const int TEMP_FAHRENTHEIT = 3;
        private const int TEMP_KELVIN = 2;

        //Register offset 
        private const int OFFSET_SERIAL_NUMBER = 0;
        /// <summary>
        /// Holding-register addresses within one node's block. Two-word values occupy offset and
        /// offset + 1, so the external temperature spans 23 and 24. Offsets from 60 upward only
        /// exist in the longer blocks read from newer firmware.
        /// </summary>
        private const int OFFSET_SENSOR_TYPE = 8;
        private const int OFFSET_MIN_IRRADIANCE = 13;
        private const int OFFSET_MAX_IRRADIANCE = 14;
        private const int OFFSET_AQUISITION_MODE = 15;
        private const int OFFSET_SENSITIVITY = 16;
        private const int OFFSET_TEMP_FORMAT = 18;
        private const int OFFSET_MILIVOLTS = 19;
        private const int OFFSET_IRRADIANCE = 21;
        private const int OFFSET_EXTERNAL_TEMP = 23;
        private const int OFFSET_PASSWORD = 25;
        private const int OFFSET_TCa = 26;
        private const int OFFSET_TCb = 28;
        private const int OFFSET_TCc = 30;
        private const int OFFSET_TCd = 32;
        private const int OFFSET_NL_k1 = 34;
        private const int OFFSET_NL_k2 = 36;
        private const int OFFSET_NL_k3 = 38;
        private const int OFFSET_NL_k4 = 40;
        private const int OFFSET_MB_ID = 42;
        private const int OFFSET_MB_BAUDRATE = 43;
        private const int OFFSET_MB_PARITY = 45;
        private const int OFFSET_VOLT_REF = 46;
        private const int OFFSET_RES_REF_1 = 48;
        private const int OFFSET_RES_REF_2 = 50;
        private const int OFFSET_RESISTANCE = 52;
        private const int OFFSET_RANDOM_KEY = 54;
        private const int OFFSET_DALNELOR_PASSWORD = 55;
        private const int OFFSET_FW_HW_VERSION = 56;
        private const int OFFSET_STATE = 59;
        private const int OFFSET_ADC_MILIVOLTS = 60;
        private const int OFFSET_ADC_RESISTANCE = 62;
        private const int OFFSET_MB_STOPBITS = 64;

        //StateMachine
        private const ushort STATE_NORMAL_OPERATION = 1;
        /// <summary>
        /// Device state values read from OFFSET_STATE; USerInterfaceAccordingState uses them to
        /// choose which controls are editable and visible.
        /// </summary>
        private const ushort STATE_CONFIGURATION = 2;
        private const ushort STATE_CONFIGURATION_IXSAVIO = 3;
        private const ushort STATE_CONFIGURATION_DALNELOR = 4;

        private const ushort STATE_INIT_CALIB_VREF = 6;
        private const ushort STATE_CALIBRATING_VREF = 7;
        private const ushort STATE_CALIB_VREF_FINISH = 8;

        /// <summary>
        /// Values written to the password registers to enter configuration, factory or
        /// default-settings modes; writeModbusNode and Load_DefaultSettings choose which ones to
        /// send.
        /// </summary>
        private const ushort PASSWORD_CONFIG = 5102;
        private const ushort PASSWORD_DALNELOR_LEVEL_1 = 5334;
        private const ushort PASSWORD_DALNELOR_LEVEL_2 = 4897;
        private const ushort PASSWORD_CAL_VREF_LEVEL_1 = 52340;
        private const ushort PASSWORD_CAL_VREF_LEVEL_2 = 64258;
        private const ushort PASSWORD_DALNELOR_DEF_SETTINGS_LEVEL_1 = 1516;
        private const ushort PASSWORD_DALNELOR_DEF_SETTINGS_LEVEL_2 = 5659;

        //----------------------------------------------------------

        private const int MODBUS_TIMEOUT_MS = 500;      // Time-out in ms per node, used to determine the network performance for each node
        
        // Number of registers to read: v1.00 -> 60 registers; v1.10 -> 64 registers; v1.40 - > 65 registers
        private const int NUM_WORDS_PER_NODE_v100 = 60;
        /// <summary>
        /// Block lengths read from address 0. read_Node_Modbus starts with the 60-word size and
        /// moves to 64 or 65 once it has seen the firmware version, because the ADC and stop-bit
        /// registers lie past word 59.
        /// </summary>
        private const int NUM_WORDS_PER_NODE_v110 = 64;
        private const int NUM_WORDS_PER_NODE_v140 = 65;
        private const int NUM_WORDS_TO_WRITE = 56;


        //Max number of nodes= 247. Do no controlled by device 
        private const int NUM_MAX_NODES = 100;      

        #endregion

        #region CONFIGURATION
        //CONFIGURATION
        private const string BAUDRATE_CONFIG = "9600";
        /// <summary>
        /// Port settings and node address forced by chk_Config_Checked. Node 101 is one above the
        /// normal node range, so the node selector's maximum is raised while configuration mode is
        /// on.
        /// </summary>
        private const string PARITY_CONFIG = "None";
        private const int ADDRESS_NODE_CONFIG = 101;
        private const int REFRESH_TIME_CONFIG = 500;

        //AQUISITION MODE LIMITS
        private const ushort MIN_AQUISITION_MODE = 3; //Volt Single-ended
        /// <summary>
        /// writeModbusNode refuses an acquisition mode outside 3..5 inclusive.
        /// </summary>
        private const ushort MAX_AQUISITION_MODE = 5; //4W
        #endregion

        #endregion

        #region VARIABLES

        /// <summary>
        /// True while the user has started polling. tmrModbus only rearms itself, and a write only
        /// resumes polling, while this is set.
        /// </summary>
        private bool bConnectionActive = false;

        /// <summary>
        /// Busy flags set around a read and a write. writeModbusNode waits while a read is flagged,
        /// read_Node_Modbus waits while a write is flagged, and Read_Configuration stops
        /// communication if either is set.
        /// </summary>
        private bool bReadingRegisters = false;
        private bool bWritingRegisters = false;
        /// <summary>
        /// Pressed-state flags for the three image buttons, used to restore the shrunken image on
        /// mouse up or mouse leave.
        /// </summary>
        private bool btnStartMouseDown = false;
        private bool btnWriteMouseDown = false;
        private bool btnLoggingMouseDown = false;

        private bool bSetInitialValues = false;

        /// <summary>
        /// tmrModbus fires at the refresh interval and rebuilds the node list, then tmrNode reads
        /// one node per tick. Both are WinForms timers, whose Tick runs on the thread that created
        /// them, here the UI thread.
        /// </summary>
        System.Windows.Forms.Timer tmrModbus;
        System.Windows.Forms.Timer tmrNode;

        //-----------------CONFIGURATION---------------------------
        private bool blnInconfigurationMode = false;
        /// <summary>
        /// blnInconfigurationMode holds whether node 101 answered on the last configuration tick.
        /// blnSetConfigurationPassword records that the form has already been written to it, so the
        /// write happens once and is repeated after a failed read.
        /// </summary>
        private bool blnSetConfigurationPassword = false;
        private bool blnSetDALNELORConfigurationPassword = false;
        //-----------------CONFIGURATION---------------------------
        #region Backup Variables
        //-----------------CONFIGURATION---------------------------
        //Backup variables 
        string parity_backup;
        /// <summary>
        /// Port settings saved by chk_Config_Checked and restored by chk_Config_Unchecked.
        /// </summary>
        string baudrate_backup;
        int address_backup;
        int refresh_time_backup;

        //Variables to perform calibration
        uint ADC_milvolts = 0;
        /// <summary>
        /// 32-bit ADC readings assembled from two registers each by read_Node_Modbus, high word
        /// first, and used as divisors by the calibration label handlers. They stay 0 until a
        /// firmware version that reports them has been read.
        /// </summary>
        uint ADC_Resistance = 0;

        //-----------------CONFIGURATION---------------------------

        #endregion//Backup variables 

        #region File
        private bool FileOpen;
        /// <summary>
        /// FileOpen means the control is bound to an XML file at FilePath. FileSaved turns false on
        /// any edit while bound and true after a load or save, and FileName is the bare name shown
        /// in txtFileName.
        /// </summary>
        private string FilePath;
        private bool FileSaved = true;
        private string FileName = "";
        public bool AdvancedOptions;
        /// <summary>
        /// Model used to tag saved XML files, to check loaded ones and to build the report image
        /// file names.
        /// </summary>
        protected Device_Models WorkingModel = Device_Models.THM501;
        /// <summary>
        /// Last temperature-format register value seen for the selected or configuration node, so
        /// the unit label is only rewritten when the format changes.
        /// </summary>
        private string txtTemp = "";
        #endregion

        #region Report
        /// <summary>
        /// Report asset folders under the executable's directory; createPDF appends LayoutName or
        /// the model name plus an image extension.
        /// </summary>
        private string ReportLayoutPath = "/images/PDF/Layouts/";
        private string ReportProdutcsPath = "/images/PDF/Products/";
        private string LayoutName = "Layout_";
        #endregion

        #region Imagens size
        //----------------------------------------W~H
        private double imgWriteWidth;
        /// <summary>
        /// Image sizes captured in the constructor; the press effect shrinks the images by 3 and
        /// these values restore them.
        /// </summary>
        private double imgWriteHeight;
        private double imgConnectHeight;
        private double imgConnectWidth;
        private double imgLoggingWidth;
        private double imgLoggingHeight;
        private double imgLogSaveWidth;
        private double imgLogSaveHeight;
        //---------------------------------------
        #endregion//Images Size

        #region Imagens channels
        //------------------------------------------
        private Image imgBtnStart = new Image();
        /// <summary>
        /// Icon folder relative to appPath; the icon file names below are appended to it for the
        /// connect, write, logging and saving images.
        /// </summary>
        private String ProdutcsPath = "/images/Products/";
        private String IconsPath = "/images/Icons/";
        //------------------------------------------
        private String disconnectedFramedIcon = "disconnectedFramed.png";
        private String connectedframedIcon = "connectedframed.png";
        private String writeFramedIcon = "writeFramed.png";
        private String loggingFramedIcon = "loggerFramed.png";
        private String logSaveIcon = "logSave.png";

        //--------------------------------------------------
        #endregion//Images channel

        #region BOOLEANS

        bool[] bLoggingData = new bool[101 + 1];
        /// <summary>
        /// Logging flag and CSV path per node address. The arrays have 102 slots, indices 0 to 101,
        /// so the configuration node 101 can be indexed as well.
        /// </summary>
        string[] strFileLoggingData = new string[101 + 1];

        #endregion//BOOLEANS

        #region Modbus
        // Modbus:
        ushort Num_words_PerNode = NUM_WORDS_PER_NODE_v100;
        /// <summary>
        /// Holds the last read block. ModbusSerialRtuMasterReadRegisters replaces this array with
        /// the one returned by the library, so after a read its length equals Num_words_PerNode
        /// (60, 64 or 65) rather than 64. Num_words_PerNode falls back to 60 after any read error
        /// so firmware detection starts over.
        /// </summary>
        ushort[] registers = new ushort[64];        // buffer to store the modbus read registers
        /// <summary>
        /// Number of addresses in nodes2Read after the last refresh tick; tmrNode_Tick compares
        /// NodesReaded against it to know when the cycle is done.
        /// </summary>
        byte Nodes2ReadCounter;                     // This is updated with the number of nodes to be read
        byte NodesReaded = 0;                       // Nodes already readed
        /// <summary>
        /// Replaced on each refresh tick by an array sized exactly to the nodes to poll, in
        /// ascending address order.
        /// </summary>
        byte[] nodes2Read = new byte[NUM_MAX_NODES];     // This array has all the nodes indexes to be readed

        //Objectos para configurar porto série utilizando MODBUS RTU

        String[] nodeModels = {"","MBTRANS"}; 

        /// <summary>
        /// One port and one RTU master are shared by the read and write helpers. They are created
        /// on first use and rebuilt when Port_config_change is set.
        /// </summary>
        private SerialPort port_modbus;
        private IModbusSerialMaster master = null;

        /// <summary>
        /// Set by a combobox selection change; tells the next Modbus call to create a new
        /// SerialPort and master with the current settings.
        /// </summary>
        private bool Port_config_change = false;

        #endregion

        /// <summary>
        /// Decimal separator of the UI culture, substituted for the dot in logged timestamps so the
        /// milliseconds use the same number format as the temperature column.
        /// </summary>
        string decimalSeparator = CultureInfo.CurrentUICulture.NumberFormat.NumberDecimalSeparator;

        #endregion

        #region CTOR

        /// <summary>
        /// Creates the timers, loads the button images at their XAML sizes, fills the port and node
        /// controls, and applies translations. The calibration, stop-bit and plain-button controls
        /// start hidden until a device state calls for them.
        /// </summary>
        public THM501()
        {
            InitializeComponent();

            // The timers are created without intervals. tmrModbus gets the refresh time when
            // connecting, and tmrNode gets 300 ms on each refresh tick.
            tmrModbus = new System.Windows.Forms.Timer();
            tmrModbus.Tick += new EventHandler(tmrModbus_Tick);
            tmrNode = new System.Windows.Forms.Timer();
            tmrNode.Tick += new EventHandler(tmrNode_Tick);

            appPath = System.IO.Path.GetDirectoryName(System.Diagnostics.Process.GetCurrentProcess().MainModule.FileName); //Get path of the current .exe (necessary cause the user can execute from any folder)
            ConfigChanged += new ConfigChangedHandler(MBTRANS_ConfigChanged);   //Initialize event

            //Load Images Content 

            // Initialize Images
            Functions.LoadImageFromFile2ImageControl(imgConnect, appPath + IconsPath + disconnectedFramedIcon, (int)imgConnect.Width, (int)imgConnect.Height); //carrega imagem de ligado para o botao start/stop
            // Sizes are stored after loading so the press effect has a base to shrink from and
            // restore to.
            imgConnectHeight = imgConnect.Height;
            imgConnectWidth = imgConnect.Width;
            Functions.LoadImageFromFile2ImageControl(imgWrite, appPath + IconsPath + writeFramedIcon, (int)imgWrite.Width, (int)imgWrite.Height); //carrega imagem de ligado para o botao start/stop
            imgWriteHeight = imgWrite.Height;
            imgWriteWidth = imgWrite.Width;
            Functions.LoadImageFromFile2ImageControl(imgLogging, appPath + IconsPath + loggingFramedIcon, (int)imgLogging.Width, (int)imgLogging.Height); //carrega imagem de ligado para o botao start/stop
            imgLoggingHeight = imgLogging.Height;
            imgLoggingWidth = imgLogging.Width;
            Functions.LoadImageFromFile2ImageControl(imgSavingData, appPath + IconsPath + logSaveIcon, (int)imgSavingData.Width, (int)imgSavingData.Height); //carrega imagem usada para ficheiro .csv
            imgLogSaveHeight = imgSavingData.Height;
            imgLogSaveWidth = imgSavingData.Width;
            imgSavingData.Visibility = Visibility.Hidden;       // Esta imagem so e' visivel durante a escrita no ficheiro .csv feita pela thread do timer

            // The port, baud, parity, refresh and stop-bit lists must be filled before
            // Set_Strings2User attaches tooltips and before any timer reads the selections.
            PopulateModbusControls(); //Preenche os combobox existentes com todos os softwareserial,parity,time refresh disponíveis
            PopulateGatewayControls();//Preenche com "file" e "Ports"
            Set_Strings2User();  //set all strings depending on the language selected by the user


            // Register-address labels and the main input boxes start black; the calibration boxes
            // and stop-bit controls are hidden below.
            txtModbusAdd1.Foreground = txtModbusAdd2.Foreground = txtModbusAdd5.Foreground =
            txtModbusAdd7.Foreground = txtModbusAdd10.Foreground = txtModbusAdd11.Foreground =
            txtModbusAdd20.Foreground = txtModbusAdd21.Foreground = txtModbusAdd22.Foreground =
            txtModbusAdd23.Foreground = txtModbusAdd24.Foreground = txtModbusAdd25.Foreground =
            txtModbusAdd26.Foreground = txtTempFormat.Foreground = txtAquisitionMode.Foreground =
      txtSerialNumber.Foreground = txtModbusAdd64.Foreground = txtSensorModel.Foreground = System.Windows.Media.Brushes.Black;

            //Set Visibility of Textbox and labels of calibration
            txtResistance.Visibility = txtResistanceRef2F.Visibility = txtResistanceRef_3F.Visibility = txtVoltageReference.Visibility = System.Windows.Visibility.Hidden;

            txtModbusAdd20.Visibility = txtModbusAdd21.Visibility = txtModbusAdd22.Visibility = txtModbusAdd26.Visibility = System.Windows.Visibility.Hidden;
            lblResistance.Visibility = lblResRef_2F.Visibility = lblResRef_3F.Visibility = lblVoltageRef.Visibility = System.Windows.Visibility.Hidden;

            // The plain Write and Log buttons only appear in factory and calibration states; the
            // image buttons are used otherwise.
            btnWrite.Visibility = btnLogData.Visibility = System.Windows.Visibility.Hidden;

            txtFileName.Visibility = Visibility.Hidden;
            // Hooked in code so every change of the displayed name, including the unsaved
            // asterisk, is forwarded through FileNameChanged.
            txtFileName.TextChanged += new TextChangedEventHandler(txtFileName_TextChanged);

            lbl_mbStopBits.Visibility = txt_mbStopBits.Visibility = txtModbusAdd64.Visibility = cmb_mbStopBits.Visibility = Visibility.Hidden;
            // Current XAML margins of the image buttons are kept in the backup fields.
            imgSavingData_Margin_backup = imgSavingData.Margin;      
            imgLogging_Margin_backup = imgLogging.Margin;
            imgWrite_Margin_backup = imgWrite.Margin;

    }


        #endregion

        #region Events

        /// <summary>
        /// Marks a bound file as modified and appends an asterisk to the shown name. With no file
        /// bound, edits are not tracked.
        /// </summary>
        private void MBTRANS_ConfigChanged()
        {
            if (FileOpen)
            {
                FileSaved = false;
                txtFileName.Text = FileName + "*";              // Show that there are unsaved changes
            }
        }

        /// <summary>
        /// False only when a bound file has unsaved changes; with no file bound it reports true.
        /// </summary>
        public Boolean allConfigsSaved()
        {
            if (FileOpen && !FileSaved)
                return false;
            else
                return true;
        }

        /// <summary>
        /// Returns the bound file's name without its path, or null when no file is bound.
        /// </summary>
        public string GetFileName()
        {
            if (FileOpen)
                return FileName;
            else
                return null;
        }

        private void txtFileName_TextChanged(object sender, System.Windows.Controls.TextChangedEventArgs e)
        {
            FileNameChanged(txtFileName.Text);                  //Notify MainWindow that the file name has chanted
        }

        /// <summary>
        /// Refresh-timer handler. Outside configuration mode it lists every address from 0 to
        /// NUM_MAX_NODES that is being logged or is selected; for example, logging on 3 and 7 with
        /// node 5 selected gives [3, 5, 7], which it hands to tmrNode. In configuration mode it
        /// polls node 101 directly and writes the form to it once it answers.
        /// </summary>
        private void tmrModbus_Tick(object sender, EventArgs e)
        {
            tmrModbus.Stop();
            // Reading the refresh value here means a change in the control takes effect from the
            // next tick.
            tmrModbus.Interval = (int)updownRefreshTime.Value;


            if (chk_Config.IsChecked == false)
            {
                // The first pass counts matching addresses so nodes2Read can be sized exactly; the
                // second pass fills it in the same order.
                Nodes2ReadCounter = 0;
                for (byte addr = 0; addr <= NUM_MAX_NODES; addr++)
                {
                    if ((bLoggingData[addr] == true) ||
                        (addr == upDownNodeIndex.Value.Value))
                    {
                        Nodes2ReadCounter++;
                    }
                }
                nodes2Read = new byte[Nodes2ReadCounter];
                Nodes2ReadCounter = 0;
                for (byte addr = 0; addr <= NUM_MAX_NODES; addr++)
                {
                    if ((bLoggingData[addr] == true) ||
                        (addr == upDownNodeIndex.Value.Value))
                    {
                        nodes2Read[Nodes2ReadCounter] = addr;
                        Nodes2ReadCounter++;
                    }
                }
                // Start the node timer. the rest of the nodes will be read by this timer 
                tmrNode.Interval = 300;
                // tmrNode's first read happens 300 ms later. tmrModbus is rearmed below in the
                // meantime, so the two timers' ticks interleave on the UI thread.
                tmrNode.Start();
            }
            else
            {
                // Configuration mode bypasses the node list and reads the fixed configuration
                // address with the forced port settings.
                blnInconfigurationMode = read_Node_Modbus(ADDRESS_NODE_CONFIG, ref Transmitter_conf_device, ref modbus_conf_device);
                if (blnInconfigurationMode == false)//Falha na leirura...Sensor não está em configuração
                {
                    // A failed read clears the flag, so the form is written again when the device
                    // next answers.
                    blnSetConfigurationPassword = false;
                }
                else if (blnInconfigurationMode == true && !blnSetConfigurationPassword)
                {
                    // The write's result becomes the flag, so a failed write is retried on the
                    // next successful read.
                    blnSetConfigurationPassword = writeModbusNode();

                }
            }

            // The timer restarts only after this tick's work, so a dialog shown during it does not
            // let another tick run.
            if (bConnectionActive == true)
            {
                tmrModbus.Start();
            }
        }

        /// <summary>
        /// Reads one address from nodes2Read per tick and rearms itself until every address has
        /// been read. It then resets the index and stays stopped until the next refresh tick
        /// rebuilds the list.
        /// </summary>
        private void tmrNode_Tick(object sender, EventArgs e)
        {
            tmrNode.Stop();

            // Guards the index in case nodes2Read was rebuilt shorter than the position reached in
            // the previous list.
            if (NodesReaded >= nodes2Read.Length)
            {
                NodesReaded = 0;
            }

            // Errors are handled inside read_Node_Modbus, so a silent node does not stop the
            // cycle; the next tick moves on to the following address.
            read_Node_Modbus(nodes2Read[NodesReaded], ref Transmitter_conf_device, ref modbus_conf_device);
            NodesReaded++;

            // Compared against Nodes2ReadCounter, the list length set on the last refresh tick.
            if (NodesReaded >= Nodes2ReadCounter)
            {
                NodesReaded = 0;
                // Stop this timer and start the principal
                tmrNode.Stop();
            }
            else
            {
                tmrNode.Start();
            }
        }

        #region Stop Function
        /// <summary>
        /// Stops both timers, clears the connection and busy flags, shows the disconnected icon,
        /// hides the saving indicator and closes the port. The master is kept, so the next Modbus
        /// call reopens the same port object and reuses it.
        /// </summary>
        private void StopCommunication()
        {
            tmrModbus.Stop();
            tmrNode.Stop();
            bConnectionActive = false;

            bReadingRegisters = false;
            bWritingRegisters = false;

            Functions.LoadImageFromFile2ImageControl(imgConnect, appPath + IconsPath + disconnectedFramedIcon, (int)imgConnect.Width, (int)imgConnect.Height);
            imgSavingData.Visibility = Visibility.Hidden;

            // port_modbus is null until the first Modbus call.
            if (port_modbus != null && port_modbus.IsOpen)
            {
                port_modbus.Close();
            }
        }
        #endregion
        private void updownRefreshTime_KeyDown(object sender, KeyEventArgs e)
        {
            //Prevents gives the user to write any value on the time refresh controlbox 
            //e.Handled=true permits not to do anything in the case the user puts some key
            //Otherwise the user only changes the value trowght the ArrowKeys UP and DOWN
            e.Handled = true;
        }

        private void upDownNodeIndex_ValueChanged(object sender, RoutedPropertyChangedEventArgs<object> e)
        {
            int tmp = upDownNodeIndex.Value.Value;
            bSetInitialValues = true;
        }

        #region Buttons
        /* Button Start Events*/
        private void imgConnect_MouseEnter(object sender, MouseEventArgs e)
        {
            // Reloads the icon matching the connection state; enter and leave load the same files.
            if (bConnectionActive == true)
            {
                Functions.LoadImageFromFile2ImageControl(imgConnect, appPath + IconsPath + connectedframedIcon, (int)imgConnect.Width, (int)imgConnect.Height);
            }
            else
            { Functions.LoadImageFromFile2ImageControl(imgConnect, appPath + IconsPath + disconnectedFramedIcon, (int)imgConnect.Width, (int)imgConnect.Height); }
        }

        private void imgConnect_MouseLeave(object sender, MouseEventArgs e)
        {
            if (bConnectionActive == true)
            { Functions.LoadImageFromFile2ImageControl(imgConnect, appPath + IconsPath + connectedframedIcon, (int)imgConnect.Width, (int)imgConnect.Height); }
            else
            { Functions.LoadImageFromFile2ImageControl(imgConnect, appPath + IconsPath + disconnectedFramedIcon, (int)imgConnect.Width, (int)imgConnect.Height); }
            //WPFToolKit Bug!!!...It seems that when MOUSE Leaves button component MU and LostFocus events are triggered
            if (btnStartMouseDown == true)
            { imgConnect.Height = imgConnectHeight; imgConnect.Width = imgConnectWidth; imgConnect.Opacity = 1; }
        }

        /// <summary>
        /// Press effect: shrinks the image by 3 and dims it to 0.7. MouseUp or MouseLeave restore
        /// the saved size.
        /// </summary>
        private void imgConnect_MouseDown(object sender, MouseButtonEventArgs e)
        {
            btnStartMouseDown = true;
            imgConnect.Height = imgConnectHeight - 3;
            imgConnect.Width = imgConnectWidth - 3;
            imgConnect.Opacity = 0.7;
        }

        /// <summary>
        /// Toggles polling only when the press started on this image, so a release dragged in from
        /// elsewhere does nothing. Starting arms tmrModbus with the refresh interval, so the first
        /// read happens one interval later; stopping goes through EndCoomunication2Slave.
        /// </summary>
        private void imgConnect_MouseUp(object sender, MouseButtonEventArgs e)
        {
            Keyboard.Focus(cmbPortName); //Muda o foco para evitar alteraçoes de valores nos controlos.
            if (btnStartMouseDown == true)
            {
                btnStartMouseDown = false;
                imgConnect.Height = imgConnectHeight;
                imgConnect.Width = imgConnectWidth;
                imgConnect.Opacity = 1;

                if (bConnectionActive == false)//Start Comunication
                {
                    tmrModbus.Stop();
                    tmrModbus.Interval = (int)updownRefreshTime.Value;
                    // Start the timer which periodically reads the registers
                    tmrModbus.Start();

                    bConnectionActive = true;
                    lblStatus.Content = Functions.Get_Translation_Phrase("STATE") + Functions.Get_Translation_Phrase("COMMUNICATIONON");
                    lblStatus.Foreground = System.Windows.Media.Brushes.Green;
                    Functions.LoadImageFromFile2ImageControl(imgConnect, appPath + IconsPath + "connectedFramed.png", (int)imgConnect.Width, (int)imgConnect.Height);
                    bSetInitialValues = true;
                }
                else //Stop Comunication With Slaves
                {
                    EndCoomunication2Slave();
                }
            }
        }

        /// <summary>
        /// Clears the connection flag, calls StopCommunication, then sets the off status text and
        /// icon.
        /// </summary>
        private void EndCoomunication2Slave()
        {
            bConnectionActive = false;			// Stop the timer which periodically reads the registers
            StopCommunication();

            lblStatus.Content = Functions.Get_Translation_Phrase("STATE") + Functions.Get_Translation_Phrase("COMMUNICATIONOFF");
            lblStatus.Foreground = System.Windows.Media.Brushes.Black;
            Functions.LoadImageFromFile2ImageControl(imgConnect, appPath + IconsPath + "disconnectedFramed.png", (int)imgConnect.Width, (int)imgConnect.Height);

        }

        /// <summary>
        /// With the flag cleared, a later MouseUp without a matching MouseDown is ignored.
        /// </summary>
        private void imgConnect_LostFocus(object sender, RoutedEventArgs e)
        {
            btnStartMouseDown = false;
            //WPFToolkit Bug...Tells that MouseUp event it triggered when not. Bug arises when the user double clicks
            //in the button and does not releases after movement in button area. Then the server is not restarted
        }
        /*END of Button Start Events*/

        private void imgWrite_MouseEnter(object sender, MouseEventArgs e)
        {
            Functions.LoadImageFromFile2ImageControl(imgWrite, appPath + IconsPath + writeFramedIcon, (int)imgWrite.Width, (int)imgWrite.Height);
        }

        private void imgLogging_MouseEnter(object sender, MouseEventArgs e)
        {
            Functions.LoadImageFromFile2ImageControl(imgLogging, appPath + IconsPath + loggingFramedIcon, (int)imgLogging.Width, (int)imgLogging.Height);
        }

        private void imgWrite_MouseLeave(object sender, MouseEventArgs e)
        {
            Functions.LoadImageFromFile2ImageControl(imgWrite, appPath + IconsPath + writeFramedIcon, (int)imgWrite.Width, (int)imgWrite.Height);
            //WPFToolKit Bug!!!...It seems that when MOUSE Leaves button component MU and LostFocus events are triggered
            //Then and no warning is done to the user
            if (btnWriteMouseDown == true)
            { imgWrite.Width = imgWriteWidth; imgWrite.Height = imgWriteHeight; imgWrite.Opacity = 1; }
        }
        private void imgLogging_MouseLeave(object sender, MouseEventArgs e)
        {
            Functions.LoadImageFromFile2ImageControl(imgLogging, appPath + IconsPath + loggingFramedIcon, (int)imgLogging.Width, (int)imgLogging.Height);
            //WPFToolKit Bug!!!...It seems that when MOUSE Leaves button component MU and LostFocus events are triggered
            //Then and no warning is done to the user
            if (btnLoggingMouseDown == true)
            { imgLogging.Width = imgLoggingWidth; imgLogging.Height = imgLoggingHeight; imgLogging.Opacity = 1; }
        }

        /// <summary>
        /// Write image release; writeModbusNode itself resets the press flag and the image size.
        /// </summary>
        private void imgWrite_MouseUp(object sender, MouseButtonEventArgs e)
        {
            writeModbusNode();
        }

        /// <summary>
        /// Builds a block of Num_words_PerNode registers from the form and writes it to the
        /// selected node from address 0. Fields are validated in turn; the first invalid one turns
        /// its label red, shows a message and returns false before anything is sent. Registers the
        /// form does not set are sent as 0. Polling is paused around the write and resumed if it
        /// was active, and the method returns true only when the write succeeded.
        /// </summary>
        private unsafe bool writeModbusNode()
        {
            btnWriteMouseDown = false;
            imgWrite.Width = imgWriteWidth;
            imgWrite.Height = imgWriteHeight;
            imgWrite.Opacity = 1;
            /** OBTAIN INFORMATION FROM USER INTERFACE; Prepare all registers to be written to the device**/
            ushort[] registers = new ushort[Num_words_PerNode];
            // COM1 is used when no port is selected.
            string portName = "COM1";
            if (cmbPortName.SelectedItem != null)
                portName = cmbPortName.SelectedItem.ToString();					// serial port
            bool error = false;													// a flag which turns into true when any modbus error is detected
            int baudRate = Convert.ToInt32(cmbBaudRate.SelectedItem.ToString()); 								// baud rate
            tmrModbus.Interval = (int)(updownRefreshTime.Value);	// the reference for the response-time and refresh-frequency calcultaions
            System.IO.Ports.Parity parity;
            // Parity text is matched against the enum names; anything other than None or Odd,
            // including empty text, becomes Even.
            if (cmbParity.Text == Parity.None.ToString())
                parity = Parity.None;
            else if (cmbParity.Text == Parity.Odd.ToString())
                parity = Parity.Odd;
            else
                parity = Parity.Even;
            // The node address comes from the selector, which shows 101 in configuration mode.
            byte nodeIndex = Convert.ToByte(upDownNodeIndex.Value);

            #region SERIALNUMBER
            //Serial Number
            ushort startAddress = OFFSET_SERIAL_NUMBER;
            try
            {
                // The serial number is packed two characters per register, first character in the
                // high byte, so "AB" becomes 0x4142. Text past 16 characters is cut off and unused
                // slots become spaces, so "SN1" fills word 0 with 0x534E, word 1 with 0x3120 and
                // words 2 to 7 with 0x2020.
                char[] chs = new char[NUM_WORDS_SERIAL_NUMBER << 1];
                for (int i = 0; i < txtSerialNumber.Text.Length; i++)
                {
                    if (i >= (NUM_WORDS_SERIAL_NUMBER << 1)) break;
                    chs[i] = txtSerialNumber.Text[i];
                }
                for (int i = 0; i < (NUM_WORDS_SERIAL_NUMBER << 1); i++)
                {
                    if (chs[i] == (char)0)
                        chs[i] = ' ';
                }

                // store these values in the array; here `|` is bitwise-OR operator
                for (int i = 0; i < NUM_WORDS_SERIAL_NUMBER; i++)
                {
                    registers[i] = chs[i * 2];
                    registers[i] <<= 8;
                    registers[i] |= chs[i * 2 + 1];
                }
                Set_Font_Normal_Black(lblSerialNumber);
            }
            catch
            {
                Set_Font_Bold_RED(lblSerialNumber);
                MessageBox.Show(Functions.Get_Translation_Phrase("INVALIDVALUE"), "", MessageBoxButton.OK, MessageBoxImage.Asterisk);
                return false;
            }
            #endregion SERIALNUMBER

            #region SENSOR TYPE
            //Device model
            try
            {
                // Same packing for the sensor model: up to 10 characters into words 8 to 12,
                // padded with spaces.
                char[] chs = new char[NUM_WORDS_SENSOR_TYPE << 1];
                for (int i = 0; i < txtSensorModel.Text.Length; i++)
                {
                    if (i >= (NUM_WORDS_SENSOR_TYPE << 1)) break;
                    chs[i] = txtSensorModel.Text[i];
                }
                for (int i = 0; i < (NUM_WORDS_SENSOR_TYPE << 1); i++)
                {
                    if (chs[i] == (char)0)
                        chs[i] = ' ';
                }

                // store these values in the array; here `|` is bitwise-OR operator
                for (int i = 0; i < NUM_WORDS_SENSOR_TYPE; i++)
                {
                    registers[i + OFFSET_SENSOR_TYPE] = chs[i * 2];
                    registers[i + OFFSET_SENSOR_TYPE] <<= 8;
                    registers[i + OFFSET_SENSOR_TYPE] |= chs[i * 2 + 1];
                }
                Set_Font_Normal_Black(lblSensorType);
            }
            catch
            {
                Set_Font_Bold_RED(lblSensorType);
                MessageBox.Show(Functions.Get_Translation_Phrase("INVALIDVALUE"), "", MessageBoxButton.OK, MessageBoxImage.Asterisk);
                return false;
            }
            #endregion SENSOR TYPE

            #region AQUISITION_MODE
            // Non-numeric, empty or negative text throws in the conversion and lands in the catch;
            // a number outside 3..5 takes the else branch. Both stop the write.
            try
            {
                //Acquisition mode
                ushort aquisitonMode = Convert.ToUInt16(txtAquisitionMode.Text);
                if (aquisitonMode >= MIN_AQUISITION_MODE && aquisitonMode <= MAX_AQUISITION_MODE)
                {
                    registers[OFFSET_AQUISITION_MODE] = Convert.ToUInt16(txtAquisitionMode.Text);
                    Set_Font_Normal_Black(lblAquisitonMode);
                }
                else
                {
                    txtAquisitionMode.Focus();
                    Set_Font_Bold_RED(lblAquisitonMode);
                    MessageBox.Show(Functions.Get_Translation_Phrase("INVALIDVALUE"), "", MessageBoxButton.OK, MessageBoxImage.Asterisk);
                    return false;
                }
            }
            catch
            {
                Set_Font_Bold_RED(lblAquisitonMode);
                MessageBox.Show(Functions.Get_Translation_Phrase("INVALIDVALUE"), "", MessageBoxButton.OK, MessageBoxImage.Asterisk);
                return false;
            }
            #endregion AQUISITION_MODE
            #region TEMPERATURE_FORMAT
            // Only a parse check: values outside the three known formats are written as given.
            try
            {
                //Temperature format
                registers[OFFSET_TEMP_FORMAT] = Convert.ToUInt16(txtTempFormat.Text);
                Set_Font_Normal_Black(lblTempFormat);
            }
            catch
            {
                Set_Font_Bold_RED(lblTempFormat);
                MessageBox.Show(Functions.Get_Translation_Phrase("INVALIDVALUE"), "", MessageBoxButton.OK, MessageBoxImage.Asterisk);
                return false;
            }
            #endregion TEMPERATURE_FORMAT

            #region PASSWORD
            try
            {
                // Factory mode writes two password words, at OFFSET_PASSWORD and
                // OFFSET_DALNELOR_PASSWORD. Configuration mode writes only the first. Normal mode
                // writes zero to the first.
                if (chk_dalnelor.IsChecked == true && chk_Config.IsChecked == true)
                {
                    try
                    {
                        registers[OFFSET_PASSWORD] = PASSWORD_DALNELOR_LEVEL_1;
                        registers[OFFSET_DALNELOR_PASSWORD] = PASSWORD_DALNELOR_LEVEL_2;
                    }
                    catch
                    {
                        return false;
                    }
                }
                else if (chk_Config.IsChecked == true)
                    registers[OFFSET_PASSWORD] = PASSWORD_CONFIG;
                else
                    registers[OFFSET_PASSWORD] = 0x00;
            }
            catch
            {
                return false;
            }
            #endregion PASSWORD

            #region MODBUS_ID
            //Modbus ID
            try
            {
                // Parsed as a 16-bit unsigned value with no range check before writing.
                registers[OFFSET_MB_ID] = Convert.ToUInt16(txt_mbID.Text);
                Set_Font_Normal_Black(lbl_mbID);
            }
            catch
            {
                Set_Font_Bold_RED(lbl_mbID);
                MessageBox.Show(Functions.Get_Translation_Phrase("INVALIDVALUE"), "", MessageBoxButton.OK, MessageBoxImage.Asterisk);
                return false;
            }
            #endregion MODBUS_ID
            #region MODBUS_BAUD_RATE
            //Modbus Baud rate
            try
            {
                // The baud rate is sent as a 32-bit float split into two registers in memory
                // order; on little-endian hardware the first register gets the low word. 9600 is
                // 0x46160000, so OFFSET_MB_BAUDRATE gets 0x0000 and the next register 0x4616.
                // read_Node_Modbus rebuilds the float the same way.
                float tmp_fValue = Convert.ToSingle(cmb_mbBaudRate.Text);
                ushort* u_ptr;
                u_ptr = (ushort*)&tmp_fValue;
                registers[OFFSET_MB_BAUDRATE] = *u_ptr++;
                registers[OFFSET_MB_BAUDRATE + 1] = *u_ptr;
                Set_Font_Normal_Black(lbl_mbBaudrate);
            }
            catch
            {
                Set_Font_Bold_RED(lbl_mbBaudrate);
                MessageBox.Show(Functions.Get_Translation_Phrase("INVALIDVALUE"), "", MessageBoxButton.OK, MessageBoxImage.Asterisk);
                return false;
            }
            #endregion MODBUS_BAUD_RATE

            #region MODBUS_PARITY
            //Modbus Parity
            try
            {
                // Get_cmbParity maps None/Even/Odd to 1/2/3 and returns 0 for unmatched text; a 0
                // is written here without an error.
                registers[OFFSET_MB_PARITY] = Get_cmbParity();
                Set_Font_Normal_Black(lbl_mbParity);
            }
            catch
            {
                Set_Font_Bold_RED(lbl_mbParity);
                MessageBox.Show(Functions.Get_Translation_Phrase("INVALIDVALUE"), "", MessageBoxButton.OK, MessageBoxImage.Asterisk);
                return false;
            }
            #endregion MODBUS_PARITY

            #region MODBUS_STOP_BITS
            // Stop bits are only written when the last device read reported a major version of at
            // least 1 and a middle version of at least 4.
            if (Transmitter_conf_device.Firmware_Version.Major >= 1) //If FW<V1.4 does not make this....Stop Bits does not exist 
            {
                if (Transmitter_conf_device.Firmware_Version.Midle >= 4)
                {
                    //Modbus Stop Bits
                    try
                    {
                        registers[OFFSET_MB_STOPBITS] = Get_cmbStopBits();
                        Set_Font_Normal_Black(lbl_mbStopBits);
                    }
                    catch
                    {
                        Set_Font_Bold_RED(lbl_mbStopBits);
                        MessageBox.Show(Functions.Get_Translation_Phrase("INVALIDVALUE"), "", MessageBoxButton.OK, MessageBoxImage.Asterisk);
                        return false;
                    }
                }
            }
            #endregion MODBUS_STOP_BITS


            #region VOLTAGE REF.CALIB
            // Voltage references
            if (chk_dalnelor.IsChecked == true || chk_Config.IsChecked == true)
            {
                // In configuration or factory mode, each calibration reference is a float split
                // into two registers in the same order as the baud rate.
                try
                {
                    // Voltage reference
                    float tmp_fValue = Convert.ToSingle(txtVoltageReference.Text);
                    ushort* u_ptr;
                    u_ptr = (ushort*)(&tmp_fValue);
                    registers[OFFSET_VOLT_REF] = *u_ptr++;
                    registers[OFFSET_VOLT_REF + 1] = *u_ptr++;
                    Set_Font_Normal_Black(lblVoltageRef);
                }
                catch
                {
                    Set_Font_Bold_RED(lblVoltageRef);
                    MessageBox.Show(Functions.Get_Translation_Phrase("INVALIDVALUE"), "", MessageBoxButton.OK, MessageBoxImage.Asterisk);
                    return false;
                }
            }
            else
            {
                // Outside configuration and factory mode, the reference registers are sent as
                // zero.
                registers[OFFSET_VOLT_REF] = registers[OFFSET_VOLT_REF + 1] = 0x0000;
            }
            #endregion VOLTAGE REF.CALIB

            #region RESISTANCE REF1.CALIB
            if (chk_Config.IsChecked == true || chk_dalnelor.IsChecked == true)
            {
                try
                {
                    //Resistance Ref 1 
                    float tmp_fValue = Convert.ToSingle(txtResistanceRef2F.Text);
                    ushort* u_ptr;
                    u_ptr = (ushort*)(&tmp_fValue);
                    registers[OFFSET_RES_REF_1] = *u_ptr++;
                    registers[OFFSET_RES_REF_1 + 1] = *u_ptr++;
                    Set_Font_Normal_Black(lblResRef_2F);
                }
                catch
                {
                    Set_Font_Bold_RED(lblResRef_2F);
                    MessageBox.Show(Functions.Get_Translation_Phrase("INVALIDVALUE"), "", MessageBoxButton.OK, MessageBoxImage.Asterisk);
                    return false;
                }
            }
            else
            {
                registers[OFFSET_RES_REF_1] = registers[OFFSET_RES_REF_1 + 1] = 0x0000;
            }
            #endregion RESISTANCE REF1.CALIB
            #region RESISTANCE REF2.CALIB
            if (chk_Config.IsChecked == true || chk_dalnelor.IsChecked == true)
            {
                try
                {
                    // Resistance Ref 2

                    float tmp_fValue = Convert.ToSingle(txtResistanceRef_3F.Text);
                    ushort* u_ptr;
                    u_ptr = (ushort*)(&tmp_fValue);
                    registers[OFFSET_RES_REF_2] = *u_ptr++;
                    registers[OFFSET_RES_REF_2 + 1] = *u_ptr++;
                    Set_Font_Normal_Black(lblResRef_3F);
                }
                catch
                {
                    Set_Font_Bold_RED(lblResRef_3F);
                    MessageBox.Show(Functions.Get_Translation_Phrase("INVALIDVALUE"), "", MessageBoxButton.OK, MessageBoxImage.Asterisk);
                    return false;
                }
            }
            else
            {
                registers[OFFSET_RES_REF_2] = registers[OFFSET_RES_REF_2 + 1] = 0x0000;
            }
            #endregion RESISTANCE REF2.CALIB
            /***********      WRITE THE RESGISTERS TO DEVICE      *************/
            if (bConnectionActive == true)  // if modbus read task is running, stop it
            {
                // The timers are stopped so no poll runs during the write. bConnectionActive stays
                // set, so polling resumes afterward.
                tmrModbus.Stop();
                tmrNode.Stop();
            }
            while (bReadingRegisters == true) ;

            // Raised so that read_Node_Modbus waits instead of starting a read while the write is
            // in progress.
            bWritingRegisters = true;
            try // to perform modbus write
            {
                lblStatus.Content = Functions.Get_Translation_Phrase("STATUS") + Functions.Get_Translation_Phrase("WRITINGNODE");
                lblStatus.Foreground = System.Windows.Media.Brushes.Green;
                bSetInitialValues = true;			// Required later in the thread
                // Exceptions from the port or the device set the error flag below instead of being
                // shown.
                ModbusSerialRtuMasterWriteRegisters(portName, MODBUS_TIMEOUT_MS, baudRate, parity, nodeIndex, startAddress, ref registers);
                upDownNodeIndex.Focus();
            }
            catch // unable to write to slave
            {
                // An exception is reported below, where the busy flag is cleared and polling
                // resumes.
                error = true;
            }
            if (error == false)	// writing is successful
            {
                lblStatus.Content = Functions.Get_Translation_Phrase("STATUS") + Functions.Get_Translation_Phrase("WRITINGSUCESS");
                lblStatus.Foreground = System.Windows.Media.Brushes.Green;
            }
            else
            {
                lblStatus.Content = Functions.Get_Translation_Phrase("STATUS") + Functions.Get_Translation_Phrase("WRITINGERROR");
                lblStatus.Foreground = System.Windows.Media.Brushes.Red;
                bWritingRegisters = false;
                if (bConnectionActive == true)
                {
                    tmrModbus.Start();
                }
                return false;
            }
            // Polling resumes only if the connection was active before the write.
            bWritingRegisters = false;
            if (bConnectionActive == true)
            {
                tmrModbus.Start();
            }
            return true;
        }

        /// <summary>
        /// Resets the press effect, then toggles logging for the selected node.
        /// </summary>
        private void imgLogging_MouseUp(object sender, MouseButtonEventArgs e)
        {
            //This MouseUp Event is placed to warn the use that the the penultimate message was detected 
            //and the last one arrived
            //This was done due to problems of the componenet of MOUSEDown/MOUSEUp/MOUSELeave behavior...
            btnLoggingMouseDown = false;
            imgLogging.Width = imgLoggingWidth;
            imgLogging.Height = imgLoggingHeight;
            imgLogging.Opacity = 1;
            btnLoggin_click();
        }

        private void imgWrite_MouseDown(object sender, MouseButtonEventArgs e)
        {
            btnWriteMouseDown = true;
            imgWrite.Width = imgWriteWidth - 3;
            imgWrite.Height = imgWriteHeight - 3;
            imgWrite.Opacity = 0.7;
        }
        private void imgLogging_MouseDown(object sender, MouseButtonEventArgs e)
        {
            btnLoggingMouseDown = true;
            imgLogging.Width = imgLoggingWidth - 3;
            imgLogging.Height = imgLoggingHeight - 3;
            imgLogging.Opacity = 0.7;
        }
        #endregion

        #endregion

        private void btnRefreshPorts_Click(object sender, RoutedEventArgs e)
        {
            PopulateSerialPortNames();
        }

        /// <summary>
        /// Lists the system's serial ports and selects the first. If none exist, the list ends
        /// empty with nothing selected, and the read and write paths then fall back to COM1.
        /// </summary>
        private void PopulateSerialPortNames()
        {
            // Serial port name
            string[] portNames = System.IO.Ports.SerialPort.GetPortNames();
            if (portNames != null)
            {
                if (cmbPortName.Items.Count > 0)
                {
                    // Clears the items first and than add
                    cmbPortName.Items.Clear();
                }

                for (uint index = 0; index < portNames.Length; index++)
                {
                    //Add to combobox
                    cmbPortName.Items.Add(portNames[index]);
                }
                if (cmbPortName.Items.Count > 0)
                    cmbPortName.SelectedItem = cmbPortName.Items[0];
            }
            cmbPortName.IsEditable = false;
        }

        /// <summary>
        /// Fills the polling-port parity list, selecting None, and the device parity list. The
        /// order None, Even, Odd matches the 1, 2, 3 codes of Get_cmbParity and Set_cmbParity.
        /// </summary>
        private void PopulateParityValues()
        {
            // Parity
            if (cmbParity.Items.Count > 0)
            {
                // Clears the items first and than add
                cmbParity.Items.Clear();
            }
            cmbParity.Items.Add(Parity.None.ToString());
            cmbParity.Items.Add(Parity.Even.ToString());
            cmbParity.Items.Add(Parity.Odd.ToString());
            cmbParity.SelectedItem = cmbParity.Items[0];
            cmbParity.IsEditable = false;
            //
            //Modbus Parity
            cmb_mbParity.Items.Add(Parity.None.ToString());
            cmb_mbParity.Items.Add(Parity.Even.ToString());
            cmb_mbParity.Items.Add(Parity.Odd.ToString());
            cmb_mbParity.IsEditable = false;

        }

        /// <summary>
        /// The refresh time steps by NUM_MAX_NODES, i.e. 100 ms, between 300 and 3000 ms and starts
        /// at 1000.
        /// </summary>
        private void PopulateTimeRefresh()
        {
            // Refresh time in ms
            // Max value can be 3000 ms; min value depends on the network load due to number of nodes, baud rate and parity;
            // an initial value (max) is chosen so that all the nodes respond without errors
            updownRefreshTime.Maximum = 3000;
            updownRefreshTime.Minimum = 300;
            updownRefreshTime.Increment = NUM_MAX_NODES;
            updownRefreshTime.Value = 1000;
            updownRefreshTime.Height = cmbPortName.Height;
            updownRefreshTime.IsEditable = false;
        }

        /// <summary>
        /// Index 1 selects BAUDRATE_CONFIG, so the polling port starts at 9600. The device baud
        /// list gets the same values but no selection; read_Node_Modbus sets its text from the
        /// device.
        /// </summary>
        private void PopulateBaudRate()
        {
            // Baud rate
            if (cmbBaudRate.Items.Count > 0)
            {
                // Clears the items first and than add
                cmbBaudRate.Items.Clear();
            }
            cmbBaudRate.Items.Add("4800");
            cmbBaudRate.Items.Add(BAUDRATE_CONFIG);
            cmbBaudRate.Items.Add("19200");
            cmbBaudRate.Items.Add("38400");
            cmbBaudRate.Items.Add("56000");
            cmbBaudRate.Items.Add("57600");
            cmbBaudRate.Items.Add("115200");
            cmbBaudRate.SelectedItem = cmbBaudRate.Items[2-1];
            cmbBaudRate.IsEditable = false;

            //Modbus Baudrate
            cmb_mbBaudRate.Items.Add("4800");
            cmb_mbBaudRate.Items.Add(BAUDRATE_CONFIG);
            cmb_mbBaudRate.Items.Add("19200");
            cmb_mbBaudRate.Items.Add("38400");
            cmb_mbBaudRate.Items.Add("56000");
            cmb_mbBaudRate.Items.Add("57600");
            cmb_mbBaudRate.Items.Add("115200");
            cmb_mbBaudRate.IsEditable = false;

        }

        /// <summary>
        /// The stop-bit names One and Two match the 1 and 2 codes of Set_cmbStopBits and
        /// Get_cmbStopBits.
        /// </summary>
        private void PopulateStopBitsValues()
        {
            //Modbus Stop Bits
            if (cmb_mbStopBits.Items.Count > 0)
            {
                // Clears the items first and than add
                cmb_mbStopBits.Items.Clear();
            }
            cmb_mbStopBits.Items.Add(System.IO.Ports.StopBits.One.ToString());
            cmb_mbStopBits.Items.Add(System.IO.Ports.StopBits.Two.ToString());
            cmb_mbStopBits.SelectedItem = cmb_mbStopBits.Items[0];
            cmb_mbStopBits.IsEditable = false;
        }

        /// <summary>
        /// The normal node range is 1 to NUM_MAX_NODES; configuration mode raises the maximum to
        /// 101 while it is on.
        /// </summary>
        private void PopulateGatewayControls()
        {
            // Modbus node index limits
            upDownNodeIndex.IsEditable = true;
            upDownNodeIndex.Maximum = NUM_MAX_NODES;
            upDownNodeIndex.Minimum = 001;
            upDownNodeIndex.Increment = 1;
            upDownNodeIndex.Value = 001;
        }

        /// <summary>
        /// Called once from the constructor; the refresh button can fill the port list again later.
        /// </summary>
        private void PopulateModbusControls()
        {
            PopulateSerialPortNames();
            PopulateParityValues();
            PopulateTimeRefresh();
            PopulateBaudRate();
            PopulateStopBitsValues();
        }


        /// <summary>
        /// Sets every label, header and tooltip from the translation table. It is public so a
        /// language change can apply the strings again after Set_Language.
        /// </summary>
        public void Set_Strings2User()
        {
            lblPortName.Content = Functions.Get_Translation_Phrase("PORTNAME");
            lblBaudrate.Content = Functions.Get_Translation_Phrase("BAUDRATE");
            lblRefreshTime.Content = Functions.Get_Translation_Phrase("REFRESHTIME");
            lblParity.Content = Functions.Get_Translation_Phrase("PARITY");
            lblEndNode.Content = Functions.Get_Translation_Phrase("NODE");
            lblNodeIndex.Content = Functions.Get_Translation_Phrase("NODEINDEX");
            lblValue2.Content = Functions.Get_Translation_Phrase("VALUE");
            lblModbusAdd.Content = Functions.Get_Translation_Phrase("ADDRESS");
            lblTemperatureUnit.Content = Functions.Get_Translation_Phrase("CENTIGRADE");
            lblSerialNumber.Content = Functions.Get_Translation_Phrase("SERIALNUMBER");
            lblSensorType.Content = Functions.Get_Translation_Phrase("TRANSINT");
            lblAquisitonMode.Content = Functions.Get_Translation_Phrase("AQUI_MODE");
            lblStatus.Content = Functions.Get_Translation_Phrase("STATUS");
            grpModbus.Header = Functions.Get_Translation_Phrase("MODBUS");
            btnRefreshPorts.Content = Functions.Get_Translation_Phrase("REFRESH");
            lblTempFormat.Content = Functions.Get_Translation_Phrase("TEMP_FORMAT");
            lblTemperature.Content = Functions.Get_Translation_Phrase("TEMPERATURE");
            lblTemperatureAB.Content = Functions.Get_Translation_Phrase("TEMPERATURE_AB");
            // Starts in Celsius; read_Node_Modbus switches the unit when the device reports
            // another format.
            lblTemperatureUnit.Content = Functions.Get_Translation_Phrase("TEMPERATURE_CELSIUS");
            lblVoltageRef.Content = Functions.Get_Translation_Phrase("VOLTAGE_REF");
            lblResRef_2F.Content = Functions.Get_Translation_Phrase("RESISTANCE_REF_2F");
            lblResRef_3F.Content = Functions.Get_Translation_Phrase("RESISTANCE_REF_3F");
            lblResistance.Content = Functions.Get_Translation_Phrase("RESISTANCE");

            lbl_mbID.Content = Functions.Get_Translation_Phrase("MB_ID");
            lbl_mbBaudrate.Content = Functions.Get_Translation_Phrase("MB_BDR");
            lbl_mbParity.Content = Functions.Get_Translation_Phrase("MB_PAR");
            lbl_mbStopBits.Content = Functions.Get_Translation_Phrase("MB_STOP");

            chk_Config.Content = Functions.Get_Translation_Phrase("CONFIGURATION");

            lblSendConfig.Content = Functions.Get_Translation_Phrase("SEND_CONFIG");
            lblLogData.Content = Functions.Get_Translation_Phrase("LOG_DATA");

            //Add ToolTips
            Functions.Add_ToolTip(chk_Config, Functions.Get_Translation_Phrase("TTCONFIGURATION"));
            Functions.Add_ToolTip(upDownNodeIndex, Functions.Get_Translation_Phrase("TTNODEINDEX"));
            Functions.Add_ToolTip(txtAquisitionMode, Functions.Get_Translation_Phrase("TTPROBETYPE") + Environment.NewLine+
                                                                Functions.Get_Translation_Phrase("PT100_2W") + Environment.NewLine +
                                                                Functions.Get_Translation_Phrase("PT100_3W") + Environment.NewLine +
                                                                Functions.Get_Translation_Phrase("PT100_4W"));

            Functions.Add_ToolTip(cmb_mbBaudRate, Functions.Get_Translation_Phrase("TT_MB_BAUDRATE"));

            Functions.Add_ToolTip(txt_mbID, Functions.Get_Translation_Phrase("TT_MB_ID"));
            Functions.Add_ToolTip(cmb_mbParity, Functions.Get_Translation_Phrase("TT_MB_PARITY") + Environment.NewLine +
                                                                Functions.Get_Translation_Phrase("TT_MB_NONE") + Environment.NewLine +
                                                                Functions.Get_Translation_Phrase("TT_MB_EVEN") + Environment.NewLine +
                                                                Functions.Get_Translation_Phrase("TT_MB_ODD"));

            Functions.Add_ToolTip(cmbPortName, Functions.Get_Translation_Phrase("TTPORTNAME"));
            Functions.Add_ToolTip(cmbParity, Functions.Get_Translation_Phrase("TTPARITY"));
            Functions.Add_ToolTip(cmbBaudRate, Functions.Get_Translation_Phrase("TTBAUDRATE"));
            Functions.Add_ToolTip(updownRefreshTime, Functions.Get_Translation_Phrase("TTREFRESHTIME"));
            Functions.Add_ToolTip(btnRefreshPorts, Functions.Get_Translation_Phrase("TTREFRESH"));
            Functions.Add_ToolTip(imgConnect, Functions.Get_Translation_Phrase("TTIMAGECONNECT"));
            Functions.Add_ToolTip(imgWrite, Functions.Get_Translation_Phrase("TTIMAGEWRITE"));
            Functions.Add_ToolTip(imgLogging, Functions.Get_Translation_Phrase("TTIMAGELOGG"));

            Functions.Add_ToolTip(txtTempFormat, Functions.Get_Translation_Phrase("TTTEMPFORMAT") + Environment.NewLine +
                                                                   Functions.Get_Translation_Phrase("TTCELSIUS") + Environment.NewLine +
                                                                   Functions.Get_Translation_Phrase("TTFAREN") + Environment.NewLine +
                                                                   Functions.Get_Translation_Phrase("TTKELVIN"));

            Functions.Add_ToolTip(txtSerialNumber, Functions.Get_Translation_Phrase("TTSERIALNUMBER"));
            Functions.Add_ToolTip(txtSensorModel, Functions.Get_Translation_Phrase("TTDEVICEMODEL"));
            Functions.Add_ToolTip(txtTemperature, Functions.Get_Translation_Phrase("TTTEMPERATURE"));

        }


        /// <summary>
        /// Writes registers to SlaveAdd from startAdd as one write-multiple request. The port uses
        /// 8 data bits, the given parity and timeouts, and two stop bits when parity is None or one
        /// otherwise, which keeps each character the same length. The port and master are created
        /// on first use or after a settings change; otherwise they are reused with their earlier
        /// transport timeouts. Any exception is rethrown unchanged for the caller.
        /// </summary>
        public void ModbusSerialRtuMasterWriteRegisters(string PortName, int Timeout, int BaudRate, System.IO.Ports.Parity parity, byte SlaveAdd, ushort startAdd, ref ushort[] registers)
        {
            try
            {
                if (port_modbus == null || Port_config_change == true)
                {
                    // A new port object is created because the port name is only given at
                    // construction; the selection handler has already closed the old port.
                    port_modbus = new SerialPort(PortName);
                }

                port_modbus.BaudRate = BaudRate;
                port_modbus.DataBits = 8;
                port_modbus.Parity = parity;
                port_modbus.ReadTimeout = Timeout;
                port_modbus.WriteTimeout = Timeout;
                    if(port_modbus.Parity == Parity.None) //If NONE 2 Stop Bits
                        port_modbus.StopBits = StopBits.Two;
                    else
                        port_modbus.StopBits = StopBits.One;
                     
                if (!port_modbus.IsOpen)
                {
                    port_modbus.Open();
                }

                if (master == null || Port_config_change==true)
                {

                        master = ModbusSerialMaster.CreateRtu(port_modbus);
                        master.Transport.ReadTimeout = port_modbus.ReadTimeout;
                        master.Transport.WriteTimeout = 1000;
                        // With no retries, a single timeout fails the write at once.
                        master.Transport.Retries = 0; 
                        Port_config_change = false;
                }

                    master.WriteMultipleRegisters(SlaveAdd, startAdd, registers);
                
                   
                // Writes the bytes over the serial connection.
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Reads numRegisters holding registers from startAdd on SlaveAdd and replaces the caller's
        /// array with the result, so its length follows numRegisters. Port and master handling
        /// match the write helper, except that a master created here gets a 500 ms write timeout
        /// and a 100 ms retry wait.
        /// </summary>
        public void ModbusSerialRtuMasterReadRegisters(string PortName, int Timeout, int BaudRate,System.IO.Ports.Parity parity, byte SlaveAdd, ushort startAdd, ushort numRegisters, ref ushort[] registers)
        {
            try
            {
                if (port_modbus == null || Port_config_change == true)
                {
                    port_modbus = new SerialPort(PortName);
                }

                port_modbus.BaudRate = BaudRate;
                port_modbus.DataBits = 8;
                port_modbus.Parity = parity;
                port_modbus.ReadTimeout = Timeout;
                port_modbus.WriteTimeout = Timeout;

                    if(port_modbus.Parity == Parity.None)
                        port_modbus.StopBits = StopBits.Two;
                    else
                        port_modbus.StopBits = StopBits.One;

                if (!port_modbus.IsOpen)
                {
                    port_modbus.Open();
                }

                if (master == null || Port_config_change == true)
                {
                    master = ModbusSerialMaster.CreateRtu(port_modbus);
                    master.Transport.ReadTimeout = port_modbus.ReadTimeout;
                    master.Transport.WriteTimeout = 500;

                    master.Transport.WaitToRetryMilliseconds = 100; 
                    // Nothing is retried, so a silent node costs one read timeout
                    // (MODBUS_TIMEOUT_MS) per poll.
                    master.Transport.Retries = 0;
                    Port_config_change = false;
                }

                registers = master.ReadHoldingRegisters(SlaveAdd, startAdd, numRegisters);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Changes the shared translation language; the labels update only when Set_Strings2User
        /// runs again.
        /// </summary>
        public void Set_Language(string Language)
        {
            Functions.Set_Language_Selected(Language);

        }

        private void SetRssiImage(ushort rssiValue)
        {
        }

        /// <summary>
        /// Toggle for the selected node. When it is not logging, a save dialog starts logging; when
        /// it is, the user confirms before logging stops. The file is kept when logging stops.
        /// </summary>
        private void btnLoggin_click()
        {
            if (bLoggingData[upDownNodeIndex.Value.Value] == false)
            {
                OpenFileDialogBox_LogData();
            }
            else
            {
                MessageBoxResult res = MessageBox.Show(Functions.Get_Translation_Phrase("WRNLOGGER"),
                    Functions.Get_Translation_Phrase("WARNING"), MessageBoxButton.YesNo, MessageBoxImage.Warning);
                if (res == MessageBoxResult.Yes)
                {
                    bLoggingData[upDownNodeIndex.Value.Value] = false;
                }
            }
        }
        private void btnLog_Click(object sender, RoutedEventArgs e)
        {
            btnLoggin_click();
        }

        /// <summary>
        /// Chooses the CSV path and turns logging on; reads append to the file from the next poll.
        /// An existing file is deleted first so it gets a fresh header. If the delete fails, lines
        /// are appended to the old file without a new header.
        /// </summary>
        private void OpenFileDialogBox_LogData()
        {
            System.Windows.Forms.SaveFileDialog Save = new System.Windows.Forms.SaveFileDialog();
            Save.Filter = "csv file|*.csv";
            if (Save.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                bLoggingData[upDownNodeIndex.Value.Value] = true;
                strFileLoggingData[upDownNodeIndex.Value.Value] = Save.FileName;

                // if it already exits, delete it and create a new one
                if (System.IO.File.Exists(Save.FileName))
                {
                    try { System.IO.File.Delete(Save.FileName); }
                    catch { }
                }
            }
        }
        /*Set focus in textbox text TextBox.Text*/
        private void txt_GotFocus(object sender, RoutedEventArgs e)
        {
            setFont_GotFocus(sender);
        }
        /*On LOST focus in textbox controls Text font become Normal*/
        private void txt_LostFocus(object sender, RoutedEventArgs e)
        {
            setFont_LostFocus(sender);
        }

        /// <summary>
        /// Casting a sender that is not a TextBox throws, and the empty catch leaves its font
        /// unchanged.
        /// </summary>
        private void setFont_GotFocus(object obj)
        {
            try
            {
                TextBox txtBox = (TextBox)obj;
                txtBox.FontWeight = FontWeights.DemiBold;
            }
            catch
            {
            }
        }

        /// <summary>
        /// Same cast-and-ignore handling as setFont_GotFocus, restoring normal weight.
        /// </summary>
        private void setFont_LostFocus(object obj)
        {
            try
            {
                TextBox txtBox = (TextBox)obj;
                txtBox.FontWeight = FontWeights.Normal;
            }
            catch
            {
            }
        }

        /// <summary>
        /// Loads an XML configuration from a given path into Transmitter_conf and modbus_conf and
        /// copies it into the form. MODEL_NOT_SUPPORTED and EXCEPTION results leave the current
        /// file binding untouched; on success the control binds to the file and marks it saved.
        /// </summary>
        public Func_Return OpenConfiguration(string filePath, string fileName)
        {
            try
            {
                //Configurar novo... Faz load de uma nova configuração 
                // This overload skips the dialog and the unsaved-changes prompt. The caller
                // supplies the path and display name.
                Func_Return ret = Functions.Open_Configuration(ref Transmitter_conf, ref modbus_conf, filePath, WorkingModel);

                if (ret == Func_Return.MODEL_NOT_SUPPORTED)
                {
                    Microsoft.Windows.Controls.MessageBox.Show(Functions.Get_Translation_Phrase("INVALID_CONFIG"), "", MessageBoxButton.OK, MessageBoxImage.Asterisk);
                    return ret;
                }
                if (ret == Func_Return.EXCEPTION)
                {
                    Microsoft.Windows.Controls.MessageBox.Show(Functions.Get_Translation_Phrase("CORRUPT_FILE"), "", MessageBoxButton.OK, MessageBoxImage.Asterisk);
                    return ret;
                }

                this.FilePath = filePath;                // Get the path to XML
                FileOpen = true;
                this.FileName = fileName;

                // The name and saved flag are set after the fields are filled, so any change
                // notifications raised while filling them are overridden.
                Load_Sensor_Fields(Transmitter_conf, modbus_conf);

                txtFileName.Text = this.FileName;
                FileSaved = true;

                return ret;
            }
            catch
            {
                return Func_Return.EXCEPTION;
            }
        }

        /// <summary>
        /// Loading factory defaults needs configuration mode and a device that answers. It writes
        /// the first default-settings password to OFFSET_PASSWORD, then the second to
        /// OFFSET_DALNELOR_PASSWORD, as two separate single-register writes in that order. It then
        /// re-reads the node to show the result.
        /// </summary>
        public void Load_DefaultSettings()
        {
            bool read_ok = false;
            #region READ INFO
            System.IO.Ports.Parity parity;
            if (cmbParity.Text == Parity.None.ToString())
                parity = Parity.None;
            else if (cmbParity.Text == Parity.Odd.ToString())
                parity = Parity.Odd;
            else
                parity = Parity.Even;
            byte nodeIndex = Convert.ToByte(upDownNodeIndex.Value);
            ushort startAddress = 0;
            #endregion READ INFO



            #region VALIDATE ADDRESS
            // Requires configuration mode. With polling off, the node is read first and must
            // answer; with polling on, no read is done before the writes.
            if (chk_Config.IsChecked == true)
            {
                if (bConnectionActive == false)
                {
                    lblStatus.Content = Functions.Get_Translation_Phrase("READSLAVE");
                    lblStatus.Foreground = System.Windows.Media.Brushes.Green;
                    read_ok = read_Node_Modbus(upDownNodeIndex.Value.Value, ref Transmitter_conf_device, ref modbus_conf_device);
                }
                if (bConnectionActive == true || read_ok == true)
                {
                    if (MessageBox.Show(Functions.Get_Translation_Phrase("LOAD_DEF_CONFIRM"), "", MessageBoxButton.OKCancel, MessageBoxImage.Question) == MessageBoxResult.OK)
                    {
                        #region WRITE PASSWORD
                        // Write failures are not caught here and propagate to the caller.
                        string portName = cmbPortName.SelectedItem.ToString();					// serial port
                        int baudRate = Convert.ToInt32(cmbBaudRate.SelectedItem.ToString()); 								// baud rate
                        // A one-element block, so each write touches a single register.
                        ushort[] registers = new ushort[1];
                        //****************FIRST PASSWORD****************
                        lblStatus.Content = Functions.Get_Translation_Phrase("STATUS") + Functions.Get_Translation_Phrase("WRITINGNODE");
                        lblStatus.Foreground = System.Windows.Media.Brushes.Green;
                        registers[0] = PASSWORD_DALNELOR_DEF_SETTINGS_LEVEL_1;
                        startAddress = OFFSET_PASSWORD;
                        ModbusSerialRtuMasterWriteRegisters(portName, MODBUS_TIMEOUT_MS, baudRate, parity, nodeIndex, startAddress, ref registers);

                        //****************SECOND PASSWORD****************
                        lblStatus.Content = Functions.Get_Translation_Phrase("STATUS") + Functions.Get_Translation_Phrase("WRITINGNODE");
                        lblStatus.Foreground = System.Windows.Media.Brushes.Green;
                        registers[0] = PASSWORD_DALNELOR_DEF_SETTINGS_LEVEL_2;
                        startAddress = OFFSET_DALNELOR_PASSWORD;
                        ModbusSerialRtuMasterWriteRegisters(portName, MODBUS_TIMEOUT_MS, baudRate, parity, nodeIndex, startAddress, ref registers);
                        #endregion WRITE PASSWORD
                        Keyboard.Focus(cmbPortName); //Muda o foco para evitar alteraçoes de valores nos controlos.
                        UpdateLayout();    //Force cmbPortName to LostFocus

                        lblStatus.Content = Functions.Get_Translation_Phrase("READSLAVE");
                        lblStatus.Foreground = System.Windows.Media.Brushes.Green;
                        // The second read refreshes the form and the device structs with the
                        // values after the reset.
                        read_ok = read_Node_Modbus(upDownNodeIndex.Value.Value, ref Transmitter_conf_device, ref modbus_conf_device);
                    }
                }
                else
                {
                    MessageBox.Show(Functions.Get_Translation_Phrase("DEVICE_NOT_READY"), "", MessageBoxButton.OK, MessageBoxImage.Asterisk);
                }
            }
            #endregion VALIDATE ADDRESS
            else
            {
                MessageBox.Show(Functions.Get_Translation_Phrase("CONFIG_NOK"), "", MessageBoxButton.OK, MessageBoxImage.Asterisk);
            }
        }



        /// <summary>
        /// Interactive open: asks about unsaved changes, then shows an open dialog and loads the
        /// chosen XML like the path overload. Cancel at the prompt returns FILE_NOT_OPEN, and
        /// cancelling the dialog returns FILE_OPENED with the binding unchanged. Load failures show
        /// a message and return their code.
        /// </summary>
        public Func_Return OpenConfiguration()
        {
            try
            {
                //Configurar novo... Faz load de uma nova configuração 
                System.Windows.DialogResultConverter Converter = new System.Windows.DialogResultConverter();
                OpenFileDialog ofd = new OpenFileDialog();
                ofd.CheckPathExists = true;
                ofd.DefaultExt = ".xml";
                ofd.Filter = "XML files|*.xml";

                if (FileOpen && !FileSaved)
                {
                    MessageBoxResult Message = MessageBox.Show(Functions.Get_Translation_Phrase("UNSAVED_QUESTION") + " " + FileName + " ?", "IXSAVIO Sense Configurator", MessageBoxButton.YesNoCancel, MessageBoxImage.Question);
                    // Yes saves first, No discards the changes, and Cancel aborts the open.
                    if (Message == MessageBoxResult.Yes)
                        Save_Configuration();
                    else if (Message == MessageBoxResult.Cancel)
                        return Func_Return.FILE_NOT_OPEN;
                }

                if (ofd.ShowDialog().Value == true)
                {
                    Func_Return ret = Functions.Open_Configuration(ref Transmitter_conf, ref modbus_conf, ofd.FileName, WorkingModel);

                    if (ret == Func_Return.MODEL_NOT_SUPPORTED)
                    {
                        MessageBox.Show(Functions.Get_Translation_Phrase("INVALID_CONFIG"), "", MessageBoxButton.OK, MessageBoxImage.Asterisk);
                        return ret;
                    }
                    if (ret == Func_Return.EXCEPTION)
                    {
                        MessageBox.Show(Functions.Get_Translation_Phrase("CORRUPT_FILE"), "", MessageBoxButton.OK, MessageBoxImage.Asterisk);
                        return ret;
                    }

                    FilePath = ofd.FileName;
                    FileOpen = true;
                    FileName = ofd.SafeFileName;                // Extract just the file name

                    Load_Sensor_Fields(Transmitter_conf, modbus_conf);

                    txtFileName.Text = FileName;
                    FileSaved = true;

                    return ret;
                }
                else
                {
                    return Func_Return.FILE_OPENED;

                }
            }
            catch
            {
                return Func_Return.EXCEPTION;
            }
        }

        /// <summary>
        /// Copies a loaded configuration into the form. chk_Config is unchecked first, which
        /// restores the port backup values if it was checked; the port controls are then
        /// overwritten from the file, so the file's port settings win. On failure the exception
        /// message is shown and the remaining fields keep their previous values.
        /// </summary>
        private void Load_Sensor_Fields(THM501Functions.Transmitter_struct transmitter,THM501Functions.Modbus_Serial_Conf mbus)
        {
            try
            {
                //----------HIDE PASSWORD TEXTBOX----------------

                chk_Config.IsChecked = false;

                //-----------SENSOR SPECIFIC CONTROLS--------------------
                txtSerialNumber.Text = transmitter.String_ID;
                txtSensorModel.Text = transmitter.Sensor_Model;
                txtAquisitionMode.Text = transmitter.Aquisition_Mode.ToString();
                txtTempFormat.Text = transmitter.Temp_Format.ToString();


                txt_mbID.Text = transmitter.Modbus_ID.ToString();
                cmb_mbBaudRate.Text = transmitter.Modbus_Baudrate.ToString();
                Set_cmbParity(transmitter.Modbus_Parity);


                //-----------PORT CONTROLS--------------------
                cmbPortName.Text = mbus.ComPort;
                cmbParity.Text = mbus.Parity;
                cmbBaudRate.Text = mbus.Baudrate;
                upDownNodeIndex.Value = mbus.NodeIndex;
                updownRefreshTime.Value = mbus.RefreshTime;
            }
            catch (Exception ex)
            {
                Microsoft.Windows.Controls.MessageBox.Show(ex.Message, "Loading sensor fields", MessageBoxButton.OK, MessageBoxImage.Exclamation);
                return;
            }
        }

        /// <summary>
        /// Maps 1/2/3 to None/Even/Odd; any other value, including 0, shows None.
        /// </summary>
        private void Set_cmbParity(ushort value)
        {
            if (value == 1)
                cmb_mbParity.Text = Parity.None.ToString();
            else if (value == 2)
                cmb_mbParity.Text = Parity.Even.ToString();
            else if (value == 3)
                cmb_mbParity.Text = Parity.Odd.ToString();
            else
                cmb_mbParity.Text = Parity.None.ToString();
        }

        /// <summary>
        /// Maps 2 to Two and any other value to One.
        /// </summary>
        private void Set_cmbStopBits(ushort value)
        {
            if (value == 1)
                cmb_mbStopBits.Text = System.IO.Ports.StopBits.One.ToString();
            else if (value == 2)
                cmb_mbStopBits.Text = System.IO.Ports.StopBits.Two.ToString();
            else
                cmb_mbStopBits.Text = System.IO.Ports.StopBits.One.ToString();
        }

        /// <summary>
        /// Case-insensitive reverse mapping. Text that matches no parity name yields 0, which
        /// Compile_Trasmitter_Info treats as invalid.
        /// </summary>
        private ushort Get_cmbParity()
        {
            ushort PARITY = 0;

            if (cmb_mbParity.Text.ToUpper() == Parity.None.ToString().ToUpper())
                PARITY = 1;
            else if (cmb_mbParity.Text.ToUpper() == Parity.Even.ToString().ToUpper())
                PARITY = 2;
            else if (cmb_mbParity.Text.ToUpper() == Parity.Odd.ToString().ToUpper())
                PARITY = 3;
            return PARITY;
        }
        /// <summary>
        /// Two gives 2; anything else, including empty text, gives 1.
        /// </summary>
        private ushort Get_cmbStopBits()
        {
            ushort STOP_BITS = 1;
            if (cmb_mbStopBits.Text.ToUpper() == System.IO.Ports.StopBits.One.ToString().ToUpper())
                STOP_BITS = 1;
            else if (cmb_mbStopBits.Text.ToUpper() == System.IO.Ports.StopBits.Two.ToString().ToUpper())
                STOP_BITS = 2;
            return STOP_BITS;
        }

        /// <summary>
        /// Saves to the bound file, or asks for a path when none is bound.
        /// </summary>
        public Func_Return Save_Configuration()
        {
            return SaveFunction();
        }

        /// <summary>
        /// Forces the path dialog by clearing FileOpen while SaveFunction runs.
        /// </summary>
        public Func_Return SaveAs_Configuration()
        {
            bool fileOpenBackup = FileOpen;
            string filePathBackup = FilePath;
            string fileNameBackup = FileName;
            FileOpen = false;
            Func_Return ret = SaveFunction();
            if (ret != Func_Return.FILE_SAVED)
            {
                // The previous file binding is kept when the save does not complete.
                FileOpen = fileOpenBackup;
                FilePath = filePathBackup;
                FileName = fileNameBackup;
            }
            return ret;
        }

        /// <summary>
        /// Asks for a path only when no file is bound, compiles the form into Transmitter_conf and
        /// modbus_conf, then writes the XML. Any validation or save failure returns FILE_NOT_SAVED.
        /// A path chosen in the dialog stays in FilePath and FileName even then, which is why
        /// SaveAs_Configuration restores them.
        /// </summary>
        private Func_Return SaveFunction()
        {
            try
            {
                System.Windows.DialogResultConverter Converter = new System.Windows.DialogResultConverter();
                SaveFileDialog ofd = new SaveFileDialog();
                ofd.CheckPathExists = true;
                ofd.DefaultExt = ".xml";
                ofd.Filter = "XML files|*.xml";

                if (FileOpen == false)
                {
                    if (ofd.ShowDialog().Value == true)
                    {
                        FilePath = ofd.FileName;
                        FileName = ofd.SafeFileName;                // Extract just the file name
                    }
                    else
                        return Func_Return.FILE_NOT_SAVED;
                }

                if (!Compile_Trasmitter_Info(ref Transmitter_conf, ref modbus_conf))
                    return Func_Return.FILE_NOT_SAVED;

                if (Functions.Save_Configuration(Transmitter_conf, modbus_conf, FilePath, WorkingModel) == Func_Return.EXCEPTION)
                    return Func_Return.FILE_NOT_SAVED;

                FileSaved = true;
                FileOpen = true;
                // Setting the name without the asterisk also raises FileNameChanged through the
                // text-changed handler.
                txtFileName.Text = FileName;
                return Func_Return.FILE_SAVED;
            }
            catch
            {
                return Func_Return.EXCEPTION;
            }
        }
        /// <summary>
        /// Fills the structs from the form. Each field is parsed in its own try, so one pass marks
        /// every invalid field red and a single message is shown at the end. The firmware version
        /// comes from the last device read, not from the form. Returns false if any field failed.
        /// </summary>
        private bool Compile_Trasmitter_Info(ref THM501Functions.Transmitter_struct Transmitter, ref THM501Functions.Modbus_Serial_Conf modbus)
        {
            bool _ret = true;
            Transmitter.Transmitter_Model = WorkingModel.ToString();

            Transmitter.Firmware_Version.Major = Transmitter_conf_device.Firmware_Version.Major;
            Transmitter.Firmware_Version.Midle = Transmitter_conf_device.Firmware_Version.Midle;
            Transmitter.Firmware_Version.Minor = Transmitter_conf_device.Firmware_Version.Minor;

            #region SENSOR_SPECIFIC
            try
            {
                Transmitter.String_ID = txtSerialNumber.Text;
                Set_Font_Normal_Black(lblSerialNumber);
            }
            catch { _ret = false; Set_Font_Bold_RED(lblSerialNumber); }
            try
            {
                Transmitter.Sensor_Model = txtSensorModel.Text;
                Set_Font_Normal_Black(lblSensorType);
            }
            catch { _ret = false; Set_Font_Bold_RED(lblSensorType); }
            try
            {
                // Only parsed here; the 3..5 range check applies when writing to the device, not
                // when saving.
                Transmitter.Aquisition_Mode = Convert.ToUInt16(txtAquisitionMode.Text);
                Set_Font_Normal_Black(lblAquisitonMode);
            }
            catch { _ret = false; Set_Font_Bold_RED(lblAquisitonMode); }
            try
            {
                Transmitter.Temp_Format = Convert.ToUInt16(txtTempFormat.Text);
                Set_Font_Normal_Black(lblTempFormat);
            }
            catch { _ret = false; Set_Font_Bold_RED(lblTempFormat); }

            try
            {
                Transmitter.Modbus_ID = Convert.ToUInt16(txt_mbID.Text);
                Set_Font_Normal_Black(lbl_mbID);
            }
            catch { _ret = false; Set_Font_Bold_RED(lbl_mbID); }
            try
            {
                Transmitter.Modbus_Baudrate = Convert.ToSingle(cmb_mbBaudRate.Text);
                Set_Font_Normal_Black(lbl_mbBaudrate);
            }
            catch { _ret = false; Set_Font_Bold_RED(lbl_mbBaudrate); }

            try
            {
                Transmitter.Modbus_Parity = Get_cmbParity();
                if (Transmitter.Modbus_Parity != 0)
                    Set_Font_Normal_Black(lbl_mbParity);
                else
                { _ret = false; Set_Font_Bold_RED(lbl_mbParity); }

            }
            catch { _ret = false; Set_Font_Bold_RED(lbl_mbParity); }
            /********MODBUS STOP BITS************/
            try
            {
                Transmitter.Modbus_StopBits = Get_cmbStopBits();
                if (Transmitter.Modbus_StopBits != 0)
                    Set_Font_Normal_Black(lbl_mbStopBits);
                else
                { _ret = false; Set_Font_Bold_RED(lbl_mbStopBits); }

            }
            catch { _ret = false; Set_Font_Bold_RED(lbl_mbStopBits); }
            #endregion TRANSMITTER_SCPECIFIC

            #region MODBUS
            // Port settings. Value.Value throws if a numeric selector is empty, and the catch
            // turns that into a failure.
            try
            {
                modbus.ComPort = cmbPortName.Text;
                modbus.Baudrate = cmbBaudRate.Text;
                modbus.Parity = cmbParity.Text;
                modbus.RefreshTime = updownRefreshTime.Value.Value;
                modbus.NodeIndex = upDownNodeIndex.Value.Value;
            }
            catch { _ret = false; }
            #endregion Modbus
            if (!_ret)
                MessageBox.Show(Functions.Get_Translation_Phrase("PARAMETER_ERROR"), "", MessageBoxButton.OK, MessageBoxImage.Exclamation);
            return _ret;
        }

        private void Set_Font_Bold_RED(object obj)
        {
            try
            {
                Label lbl = (Label)obj;
                lbl.FontWeight = FontWeights.Bold;
                lbl.Foreground = System.Windows.Media.Brushes.Red;
            }
            catch
            {
            }
        }

        private void Set_Font_Normal_Black(object obj)
        {
            try
            {
                Label lbl = (Label)obj;
                lbl.FontWeight = FontWeights.Normal;
                lbl.Foreground = System.Windows.Media.Brushes.Black;
            }
            catch
            {
            }
        }

        #region MODIFIED DETECTED EVENTS
        /// <summary>
        /// Text edits only mark the file as modified.
        /// </summary>
        private void Value_Changed(object sender, TextChangedEventArgs e)
        {
            try
            {
                ConfigChanged();
            }
            catch
            {
            }
        }

        /// <summary>
        /// Selection changes also invalidate the port. The flag makes the next Modbus call build a
        /// new port and master, and the open port is closed now so the new settings take effect.
        /// </summary>
        private void Value_Changed(object sender, System.Windows.Controls.SelectionChangedEventArgs e)
        {
            try
            {
                ConfigChanged();
                Port_config_change = true;
                if ((port_modbus != null) && port_modbus.IsOpen)
                {
                    port_modbus.Close();
                }
            }
            catch
            {
            }
        }

        /*This is especial cause component is from WPFToolKit Integer/Nummeric*/
        private void Value_Changed(object sender, RoutedPropertyChangedEventArgs<object> e)
        {
            try
            {
                ConfigChanged();
            }
            catch
            {
            }
        }
        #endregion

        #region VARIABLES

        private string appPath;
        /// <summary>
        /// Number of dots appended to the success status, cycling from 0 to 4.
        /// </summary>
        int intPointsCounter = 0;
        #endregion//VARIABLES

        /// <summary>
        /// Saves the user's port settings, then forces 9600, None, 500 ms and node 101 and locks
        /// those controls. The node maximum is raised first so that 101 is accepted.
        /// </summary>
        private void chk_Config_Checked(object sender, RoutedEventArgs e)
        {
            #region BACKUP
            address_backup = upDownNodeIndex.Value.Value;
            refresh_time_backup = updownRefreshTime.Value.Value;
            baudrate_backup = cmbBaudRate.Text;
            parity_backup = cmbParity.Text;
            #endregion BACKUP

            #region ASSIGN STANDARD CONFIG
            cmbBaudRate.Text = BAUDRATE_CONFIG;
            cmbBaudRate.IsEnabled = false;
            cmbParity.Text = PARITY_CONFIG;
            cmbParity.IsEnabled = false;
            updownRefreshTime.Value = REFRESH_TIME_CONFIG;
            updownRefreshTime.IsEnabled = false;
            upDownNodeIndex.Maximum = ADDRESS_NODE_CONFIG;
            upDownNodeIndex.Value = ADDRESS_NODE_CONFIG;
            upDownNodeIndex.IsEnabled = false;
            #endregion ASSIGN STANDARD CONFIG
        }

        /// <summary>
        /// Restores the saved settings and unlocks the controls. The maximum drops back to
        /// NUM_MAX_NODES before the saved node, which lies within that range, is restored.
        /// </summary>
        private void chk_Config_Unchecked(object sender, RoutedEventArgs e)
        {
            #region CHANGE TO BACKUP
            //Restore user configurations
            cmbBaudRate.Text = baudrate_backup;
            cmbBaudRate.IsEnabled = true;
            cmbParity.Text = parity_backup;
            cmbParity.IsEnabled = true;
            updownRefreshTime.Value = refresh_time_backup;
            updownRefreshTime.IsEnabled = true;
            upDownNodeIndex.Maximum = NUM_MAX_NODES;
            upDownNodeIndex.Value = address_backup;
            upDownNodeIndex.IsEnabled = true;
            #endregion CHANGE TO BACKUP
        }

        #region IMAGES

        private Thickness imgWrite_Margin_backup = new Thickness(0, 0, 0, 0);
        private Thickness imgLogging_Margin_backup = new Thickness(0, 0, 0, 0);
        private Thickness imgSavingData_Margin_backup = new Thickness(0, 0, 0, 0);

        private Thickness imgWrite_Margin_DALNELOR = new Thickness(281, 0, 0, 0);
        private Thickness imgLogging_Margin_DALNELOR = new Thickness(311, 0, 0, 0);
        private Thickness imgSavingData_Margin_DALNELOR = new Thickness(9, 0, 0, 0);
        #endregion

        /// <summary>
        /// Reads one node's block. For every node read it fills transConf and modbusConf and
        /// appends a CSV line if logging is on; only for the selected node or node 101 does it
        /// update the form. A node that is neither logged nor selected is skipped, and the method
        /// returns true with no traffic. Returns false only when the read threw.
        /// </summary>
        private unsafe bool read_Node_Modbus(int nodeAddress, ref THM501Functions.Transmitter_struct transConf, ref THM501Functions.Modbus_Serial_Conf modbusConf)
        {
            System.IO.Ports.Parity parity;  // serial port parity
            bool sendErrorHappened = false;
            bool returnValue = false;
            ushort startAddress = 0;			// starting register address for modbus read

            #region READ INFO
            string portName = "COM1";
            if (cmbPortName.SelectedItem != null)
                portName = cmbPortName.SelectedItem.ToString();					// serial port

            int baudRate = 9600;
            if (cmbBaudRate.SelectedItem != null)
                baudRate = Convert.ToInt32(cmbBaudRate.SelectedItem.ToString()); 					// baud		

            if (cmbParity.Text == Parity.None.ToString())
                parity = Parity.None;
            else if (cmbParity.Text == Parity.Odd.ToString())
                parity = Parity.Odd;
            else
                parity = Parity.Even;
            #endregion READ INFO
            string dataToBeSaved = "";
            // Only logged or selected addresses cause traffic; in configuration mode the selector
            // shows 101, so node 101 passes.
            if ((bLoggingData[nodeAddress] == true) || (nodeAddress == upDownNodeIndex.Value.Value))
            {
                try // to perform modbus read
                {
                    while (bWritingRegisters == true) ;
                    // The line starts with the request timestamp and the receive timestamp is
                    // added after the read, giving ask date;ask time;receive date;receive
                    // time;temperature.
                    dataToBeSaved = DateTime.Now.ToString("dd-MM-yyyy;HH:mm:ss.fff") + ";";
                    bReadingRegisters = true;
                    ModbusSerialRtuMasterReadRegisters(portName, MODBUS_TIMEOUT_MS, baudRate, parity, (byte)nodeAddress, startAddress, Num_words_PerNode, ref this.registers);
                }
                catch (Exception ex) // modbus error
                {
                    sendErrorHappened = true;
                    // The read size falls back to the smallest block, so the next read can detect
                    // the firmware again.
                    Num_words_PerNode = NUM_WORDS_PER_NODE_v100;
                    // Timeouts and unimplemented-function errors show the same TIMEOUT text.
                    if (ex is TimeoutException)
                        lblStatus.Content = Functions.Get_Translation_Phrase("TIMEOUT");
                    else if (ex is NotImplementedException)
                        lblStatus.Content = Functions.Get_Translation_Phrase("TIMEOUT");
                    else if (ex is IOException)
                        lblStatus.Content = Functions.Get_Translation_Phrase("IOERROR");
                    else if (ex is FormatException)
                        lblStatus.Content = Functions.Get_Translation_Phrase("EXCEPTION");
                    else if (ex is UnauthorizedAccessException)
                        lblStatus.Content = Functions.Get_Translation_Phrase("PORTNOTAVAILABLE");
                    else
                        lblStatus.Content = Functions.Get_Translation_Phrase("EXCEPTION");

                    lblStatus.Foreground = System.Windows.Media.Brushes.Red;
                    // The UI state is applied from the last stored state, since nothing new was
                    // read.
                    USerInterfaceAccordingState(transConf.State);
                    dataToBeSaved += DateTime.Now.ToString("dd-MM-yyyy;HH:mm:ss.fff") + ";";
                    // On an error the temperature column is later filled with ----.
                    dataToBeSaved = dataToBeSaved.Replace(".", decimalSeparator);
                }
                if (sendErrorHappened == false)
                {
                    dataToBeSaved += DateTime.Now.ToString("dd-MM-yyyy;HH:mm:ss.fff") + ";";
                    dataToBeSaved = dataToBeSaved.Replace(".", decimalSeparator);
                    lblStatus.Content = Functions.Get_Translation_Phrase("READINGSUCCESS");
                    // The success text gets 0 to 4 trailing dots, one more on each poll, so
                    // continuous polling is visible.
                    for (uint i = 0; i < intPointsCounter; i++)
                    {
                        lblStatus.Content += ".";
                    }
                    intPointsCounter++;
                    if (intPointsCounter > 4)
                    {
                        intPointsCounter = 0;
                    }
                    lblStatus.Foreground = System.Windows.Media.Brushes.Green;

                    #region READ VARIAVLES & NODE & UPDATE INTERFACE

                    #region SERIAL NUMBER
                    string tmp_string;
                    byte tmp_byte;
                    tmp_string = "";
                    // Unpacks two characters per register, high byte first, and stops at the first
                    // 0xFF byte, so 0x4142 0x43FF gives "ABC". Bytes of 0 are kept as NUL
                    // characters.
                    for (uint i = 0; i < NUM_WORDS_SERIAL_NUMBER; i++)
                    {

                        tmp_byte = Convert.ToByte(registers[i] >> 8);
                        if (tmp_byte == 0xff) break;
                        tmp_string += Convert.ToChar(tmp_byte);
                        tmp_byte = Convert.ToByte(registers[i] & 0xFF);
                        if (tmp_byte == 0xff) break;
                        tmp_string += Convert.ToChar(tmp_byte);
                    }

                    transConf.String_ID = tmp_string;
                    // Fields are only overwritten while the user is not editing them, and only for
                    // the selected or configuration node, so background polls of logged nodes do
                    // not change the form.
                    if (!txtSerialNumber.IsFocused)
                    {
                        Set_Font_Normal_Black(lblSerialNumber);
                        if ((nodeAddress == upDownNodeIndex.Value.Value) || (nodeAddress == ADDRESS_NODE_CONFIG))
                        {
                            if (transConf.String_ID != txtSerialNumber.Text)
                                txtSerialNumber.Text = transConf.String_ID;

                        }
                    }

                    #endregion SERIAL NUMBER
                    //SENSOR TYPE
                    tmp_string = "";
                    for (uint i = 0; i < NUM_WORDS_SENSOR_TYPE; i++)
                    {

                        tmp_byte = Convert.ToByte(registers[OFFSET_SENSOR_TYPE + i] >> 8);
                        if (tmp_byte == 0xff) break;
                        tmp_string += Convert.ToChar(tmp_byte);
                        tmp_byte = Convert.ToByte(registers[OFFSET_SENSOR_TYPE + i] & 0xFF);
                        if (tmp_byte == 0xff) break;
                        tmp_string += Convert.ToChar(tmp_byte);
                    }

                    transConf.Sensor_Model = tmp_string;
                    if ((nodeAddress == upDownNodeIndex.Value.Value) || (nodeAddress == ADDRESS_NODE_CONFIG))
                    {
                        if (!txtSensorModel.IsFocused)
                        {
                            Set_Font_Normal_Black(lblSensorType);
                            if (transConf.Sensor_Model != txtSensorModel.Text)
                                txtSensorModel.Text = transConf.Sensor_Model;

                        }
                    }

                    transConf.Aquisition_Mode = registers[OFFSET_AQUISITION_MODE];
                    // The _MB boxes show raw register values for whichever node was read last,
                    // whether selected or not.
                    txtAquisitionMode_MB.Text = registers[OFFSET_AQUISITION_MODE].ToString();
                    if (!txtAquisitionMode.IsFocused)
                    {
                        if ((nodeAddress == upDownNodeIndex.Value.Value) || (nodeAddress == ADDRESS_NODE_CONFIG))
                        {
                            txtAquisitionMode.Text = registers[OFFSET_AQUISITION_MODE].ToString();
                            Set_Font_Normal_Black(lblAquisitonMode);
                        }
                    }

                    transConf.Temp_Format = registers[OFFSET_TEMP_FORMAT];
                    txtTempFormat_MB.Text = registers[OFFSET_TEMP_FORMAT].ToString();
                    if (!txtTempFormat.IsFocused)
                    {
                        if ((nodeAddress == upDownNodeIndex.Value.Value) || (nodeAddress == ADDRESS_NODE_CONFIG))
                        {
                            txtTempFormat.Text = registers[OFFSET_TEMP_FORMAT].ToString();
                            Set_Font_Normal_Black(lblTempFormat);
                        }
                    }
                    // The unit label changes only when the format differs from the cached txtTemp;
                    // with the cache at "1" and a read of 2, the label switches to Kelvin.
                    if (txtTemp != registers[OFFSET_TEMP_FORMAT].ToString())
                    {
                        if (registers[OFFSET_TEMP_FORMAT] == TEMP_CELSIUS)
                        {
                            lblTemperatureUnit.Content = Functions.Get_Translation_Phrase("TEMPERATURE_CELSIUS");
                        }
                        else if (registers[OFFSET_TEMP_FORMAT] == TEMP_KELVIN)
                        {
                            lblTemperatureUnit.Content = Functions.Get_Translation_Phrase("TEMPERATURE_KELVIN");
                        }
                        else if (registers[OFFSET_TEMP_FORMAT] == TEMP_FAHRENTHEIT)
                        {
                            lblTemperatureUnit.Content = Functions.Get_Translation_Phrase("TEMPERATURE_FAHRENHEIT");
                        }
                        
                    }
                    if ((nodeAddress == upDownNodeIndex.Value.Value) || (nodeAddress == ADDRESS_NODE_CONFIG))
                    {
                        txtTemp = registers[OFFSET_TEMP_FORMAT].ToString();             // Evita a actuliazação do lable quando o ciclo corre e o node selecionado não é o que alterou o valor.                        
                    }
             
                    // Floats are rebuilt by writing the two registers into the float's memory in
                    // order, first register first, which mirrors the packing in writeModbusNode.
                    // The same result variable is reused for each float below.
                    float result;
                    ushort* r_ptr;
                    r_ptr = (ushort*)(&result);
                    
                    *r_ptr = registers[OFFSET_EXTERNAL_TEMP];
                    r_ptr++;
                    *r_ptr = registers[OFFSET_EXTERNAL_TEMP +1];

                    if ((nodeAddress == upDownNodeIndex.Value.Value) || (nodeAddress == ADDRESS_NODE_CONFIG))
                    {
                        txtTemperature.Text = result.ToString("F2", CultureInfo.CurrentCulture);             // Evita a actuliazação do lable quando o ciclo corre e o node selecionado não é o que alterou o valor.                        
                        
                    }                    
                    // The logged temperature is this node's own reading, in the same format as the
                    // text box.
                    dataToBeSaved += result.ToString("F2", CultureInfo.CurrentCulture) + ";";
                    // The raw temperature words are shown for each node read.
                    txtTemperature_CD.Text = registers[OFFSET_EXTERNAL_TEMP].ToString();
                    txtTemperature_AB.Text = registers[OFFSET_EXTERNAL_TEMP+1].ToString();

                    //Modbus ID
                    modbusConf.NodeIndex = (int)(registers[OFFSET_MB_ID]);
                    // The device's own Modbus ID is kept as NodeIndex in the device struct, which
                    // the report prints as its Modbus ID.
                    txt_mbID_MB.Text = registers[OFFSET_MB_ID].ToString();
                    if (!txt_mbID.IsFocused)
                    {
                        if ((nodeAddress == upDownNodeIndex.Value.Value) || (nodeAddress == ADDRESS_NODE_CONFIG))
                        {
                            txt_mbID.Text = registers[OFFSET_MB_ID].ToString();
                            Set_Font_Normal_Black(lbl_mbID);
                        }
                    }

                    //Modbus BaudRate
                    r_ptr = (ushort*)(&result);
                    *r_ptr = registers[OFFSET_MB_BAUDRATE];                               //LowWord
                    r_ptr++;
                    *r_ptr = registers[OFFSET_MB_BAUDRATE+1];                             //HighWord
                    // F0 drops the fraction, so a stored 9600.0 reads as 9600 and matches the baud
                    // list item.
                    modbusConf.Baudrate = result.ToString("F0", CultureInfo.CurrentCulture);                            //No decimals
                    txtmbBaudRate.Text = result.ToString();
                    if (!cmb_mbBaudRate.IsFocused)
                    {
                        if ((nodeAddress == upDownNodeIndex.Value.Value) || (nodeAddress == ADDRESS_NODE_CONFIG))
                        {
                            cmb_mbBaudRate.Text = result.ToString("F0", CultureInfo.CurrentCulture);                     //No decimals
                            Set_Font_Normal_Black(lbl_mbBaudrate);
                        }
                    }

                    //Modbus Parity
                    modbusConf.Parity =registers[OFFSET_MB_PARITY].ToString();
                    // Parity is kept as its numeric code text in modbusConf, for example "2",
                    // while the combobox shows the name through Set_cmbParity.
                    txt_mbParity.Text = registers[OFFSET_MB_PARITY].ToString();
                    if (!cmb_mbParity.IsFocused)
                    {
                        if ((nodeAddress == upDownNodeIndex.Value.Value) || (nodeAddress == ADDRESS_NODE_CONFIG))
                        {
                            Set_cmbParity(registers[OFFSET_MB_PARITY]);
                            Set_Font_Normal_Black(lbl_mbParity);
                        }
                    }

                    //Reference Voltage
                    r_ptr = (ushort*)(&result);
                    *r_ptr = registers[OFFSET_VOLT_REF];                                //LowWord
                    r_ptr++;
                    *r_ptr = registers[OFFSET_VOLT_REF+1];                              //HighWord
                    if (!txtVoltageReference.IsFocused)
                    {
                        if ((nodeAddress == upDownNodeIndex.Value.Value) || (nodeAddress == ADDRESS_NODE_CONFIG))
                            txtVoltageReference.Text = result.ToString("F3", System.Globalization.CultureInfo.CurrentCulture);
                    }

                    //Resistance Reference 2 Fixed
                    r_ptr = (ushort*)(&result);
                    *r_ptr = registers[OFFSET_RES_REF_1];                               //LowWord
                    r_ptr++;
                    *r_ptr = registers[OFFSET_RES_REF_1+1];                             //HighWord
                    if (!txtResistanceRef2F.IsFocused)
                    {
                        if ((nodeAddress == upDownNodeIndex.Value.Value) || (nodeAddress == ADDRESS_NODE_CONFIG))
                            txtResistanceRef2F.Text = result.ToString("F3", System.Globalization.CultureInfo.CurrentCulture);
                    }

                    //Resistance Reference 3 Fixed
                    r_ptr = (ushort*)(&result);
                    *r_ptr = registers[OFFSET_RES_REF_2];                               //LowWord
                    r_ptr++;
                    *r_ptr = registers[OFFSET_RES_REF_2 +1];                            //HighWord
                    if (!txtResistanceRef_3F.IsFocused)
                    {
                        if ((nodeAddress == upDownNodeIndex.Value.Value) || (nodeAddress == ADDRESS_NODE_CONFIG))
                            txtResistanceRef_3F.Text = result.ToString("F3", System.Globalization.CultureInfo.CurrentCulture);
                    }
                    
                    //Resistance
                    r_ptr = (ushort*)(&result);
                    *r_ptr = registers[OFFSET_RESISTANCE];                              //LowWord
                    r_ptr++;
                    *r_ptr = registers[OFFSET_RESISTANCE + 1];                          //HighWord
                    if (!txtResistance.IsFocused)
                    {
                        if ((nodeAddress == upDownNodeIndex.Value.Value) || (nodeAddress == ADDRESS_NODE_CONFIG))
                            txtResistance.Text = result.ToString("F3", System.Globalization.CultureInfo.CurrentCulture);
                    }
                    #region FW_HW_VERSION
                    //Firmware version
                    transConf.Firmware_Version.Major = (byte)(registers[OFFSET_FW_HW_VERSION] >> 8);
                    // Versions are packed one byte each across three words. Word 56 holds firmware
                    // major and middle, word 57 firmware minor and hardware major, and word 58
                    // hardware middle and minor; 0x0104 in word 56 reads as firmware 1.4. The byte
                    // casts keep the low 8 bits after each shift.
                    transConf.Firmware_Version.Midle = (byte)(registers[OFFSET_FW_HW_VERSION] >> 0);
                    transConf.Firmware_Version.Minor = (byte)(registers[OFFSET_FW_HW_VERSION + 1] >> 8);

                    //Hardware version
                    transConf.Hardware_Version.Major = (byte)(registers[OFFSET_FW_HW_VERSION + 1] >> 0);
                    transConf.Hardware_Version.Midle = (byte)(registers[OFFSET_FW_HW_VERSION + 2] >> 8);
                    transConf.Hardware_Version.Minor = (byte)(registers[OFFSET_FW_HW_VERSION + 2] >> 0);
                    #endregion FW_HW_VERSION

                    //STATE
                    transConf.State = registers[OFFSET_STATE];

                    // Firmware 1.0.0 keeps the 60-word read. Other 1.x versions first change the
                    // read length for the next poll: below 1.4 to 64 words, from 1.4 to 65. Once
                    // the length matches, the else branch reads the extra registers. For 1.4, the
                    // first poll reads 60 words and sets 65; the second reads 65 words and takes
                    // the else branch.
                    if (transConf.Firmware_Version.Major != 0x01 ||
                        transConf.Firmware_Version.Midle != 0x00 ||
                        transConf.Firmware_Version.Minor != 0x00)
                    {
                        if (transConf.Firmware_Version.Midle < 0x04 && transConf.Firmware_Version.Major == 0x1 && Num_words_PerNode != NUM_WORDS_PER_NODE_v110)//FW<V1.4
                        {
                            Num_words_PerNode = NUM_WORDS_PER_NODE_v110;
                        }
                        else if (transConf.Firmware_Version.Midle >= 0x04 && transConf.Firmware_Version.Major == 0x1 && Num_words_PerNode != NUM_WORDS_PER_NODE_v140)
                        {
                            Num_words_PerNode = NUM_WORDS_PER_NODE_v140;
                        }
                        else
                        {
                            #region VERIFY CONFIG
                            //Add READ ADDTIONAL REGISTERS FOR REFRESH VREF & REFRENCES 2 FIXED AND 3 FIXED 

                            //MILIVOLTS
                            ADC_milvolts = registers[OFFSET_ADC_MILIVOLTS];
                            // The ADC values are assembled high word first, unlike the floats:
                            // words 0x0001 and 0x0002 give 0x00010002, i.e. 65538.
                            ADC_milvolts <<= 16;
                            ADC_milvolts |= registers[OFFSET_ADC_MILIVOLTS + 1];
                            //RESISTANCE
                            ADC_Resistance = registers[OFFSET_ADC_RESISTANCE];
                            ADC_Resistance <<= 16;
                            ADC_Resistance |= registers[OFFSET_ADC_RESISTANCE + 1];
                            // Stop bits exist only from firmware 1.4, in word 64 of the 65-word
                            // block.
                            if (transConf.Firmware_Version.Major == 0x1 && transConf.Firmware_Version.Midle >= 0x04)
                            {
                                //MODBUS STOPBITS
                                modbusConf.StopBits = registers[OFFSET_MB_STOPBITS];
                                txt_mbStopBits.Text = registers[OFFSET_MB_STOPBITS].ToString();
                                if (!cmb_mbStopBits.IsFocused)
                                {
                                    if ((nodeAddress == upDownNodeIndex.Value.Value) || (nodeAddress == ADDRESS_NODE_CONFIG))
                                    {
                                        Set_cmbStopBits(registers[OFFSET_MB_STOPBITS]);
                                        Set_Font_Normal_Black(lbl_mbStopBits);
                                    }

                                    // The stop-bit controls, hidden at start, are shown on the
                                    // first such read while the stop-bit combobox is not focused.
                                    if (lbl_mbStopBits.Visibility == System.Windows.Visibility.Hidden)
                                    {
                                        lbl_mbStopBits.Visibility = txt_mbStopBits.Visibility = txtModbusAdd64.Visibility = cmb_mbStopBits.Visibility = System.Windows.Visibility.Visible;
                                    }
                                    
                                }
                            }
                            #endregion VERIFY CONFIG
                        }
                    }
                    //FW_HW_VERSION, STATE,ADC_milvolts,ADC_Resistance, MB_STOP
                    USerInterfaceAccordingState(transConf.State);
                    #endregion READ VARIAVLES & NODE & UPDATE INTERFACE
                }
                // Cleared after decoding, on success or failure, so a waiting write can go ahead.
                bReadingRegisters = false;

                // Failed reads are logged too, so gaps appear as lines ending in ----.
                if (bLoggingData[nodeAddress] == true)
                {
                    try
                    {
                        bool fileExist;
                        // Existence is checked before the writer creates the file, so the header
                        // is written only when the file is new; otherwise the writer appends.
                        fileExist = File.Exists(strFileLoggingData[nodeAddress]);
                        StreamWriter sWriter = new StreamWriter(strFileLoggingData[nodeAddress], true);
                        if (!fileExist)
                        {
                            sWriter.WriteLine("Date_ASK;Time_ASK;Date_RCV;Time_RCV;Temperature");
                        }
                        if (sendErrorHappened)
                        {
                            dataToBeSaved += "----";
                        }
                        sWriter.WriteLine(dataToBeSaved);
                        sWriter.Close();
                    }
                    catch { }
                    // The saving icon toggles on each logged read of the selected node, so it
                    // blinks at the poll rate.
                    if ((nodeAddress == upDownNodeIndex.Value.Value) && (bLoggingData[nodeAddress] == true))
                    {
                        if (imgSavingData.Visibility == Visibility.Visible)
                            imgSavingData.Visibility = System.Windows.Visibility.Hidden;
                        else
                            imgSavingData.Visibility = System.Windows.Visibility.Visible;
                    }
                }
                else
                {
                    // A read of a node without logging hides the icon.
                    imgSavingData.Visibility = System.Windows.Visibility.Hidden;
                }
            }
            if (sendErrorHappened == true)
            {
                returnValue = false;
            }
            else
            {
                returnValue = true;
            }
            return returnValue;
        }

        /// <summary>
        /// Maps the device state to the form. States 3, 4, 6, 7 and 8 unlock the device Modbus
        /// settings; of those, 4, 6, 7 and 8 also show the calibration fields and swap the image
        /// buttons for the plain Write and Log buttons, while 3 keeps the normal layout. Every
        /// other state, such as 1 or 2, locks the Modbus settings and hides calibration.
        /// </summary>
        private void USerInterfaceAccordingState(ushort State)
        {
            if (State == STATE_CONFIGURATION_IXSAVIO || State == STATE_CONFIGURATION_DALNELOR
                || State == STATE_CALIB_VREF_FINISH || State == STATE_CALIBRATING_VREF
                || State == STATE_INIT_CALIB_VREF)
            {
                cmb_mbBaudRate.IsEnabled = txt_mbID.IsEnabled = cmb_mbParity.IsEnabled =cmb_mbStopBits.IsEnabled= true;
                if (State == STATE_CONFIGURATION_DALNELOR || State == STATE_CALIB_VREF_FINISH || State == STATE_CALIBRATING_VREF || State == STATE_INIT_CALIB_VREF)
                {
                    // These states hide the stop-bit controls after each read. On 1.4 firmware the
                    // read shows them again first, so they return as soon as the device leaves
                    // these states.
                    lbl_mbStopBits.Visibility = txtModbusAdd64.Visibility = txt_mbStopBits.Visibility = cmb_mbStopBits.Visibility = System.Windows.Visibility.Hidden;

                    txtResistance.Visibility = txtResistanceRef2F.Visibility = txtResistanceRef_3F.Visibility = txtVoltageReference.Visibility = System.Windows.Visibility.Visible;
                    txtModbusAdd20.Visibility = txtModbusAdd21.Visibility = txtModbusAdd22.Visibility = txtModbusAdd26.Visibility = System.Windows.Visibility.Visible;
                    lblResistance.Visibility = lblResRef_2F.Visibility = lblResRef_3F.Visibility = lblVoltageRef.Visibility = System.Windows.Visibility.Visible;

                    txtResistance.IsEnabled = txtResistanceRef2F.IsEnabled = txtResistanceRef_3F.IsEnabled = txtVoltageReference.IsEnabled = true;

                    btnWrite.Visibility = System.Windows.Visibility.Visible;

                    btnLogData.Visibility = System.Windows.Visibility.Visible;

                    imgWrite.Visibility = System.Windows.Visibility.Hidden;

                    imgLogging.Visibility = System.Windows.Visibility.Hidden;
                    lblSendConfig.Visibility = System.Windows.Visibility.Hidden;
                    lblLogData.Visibility = System.Windows.Visibility.Hidden;
                }
                else
                {
                    txtResistance.Visibility = txtResistanceRef2F.Visibility = txtResistanceRef_3F.Visibility = txtVoltageReference.Visibility = System.Windows.Visibility.Hidden;
                    txtModbusAdd20.Visibility = txtModbusAdd21.Visibility = txtModbusAdd22.Visibility = txtModbusAdd26.Visibility = System.Windows.Visibility.Hidden;
                    lblResistance.Visibility = lblResRef_2F.Visibility = lblResRef_3F.Visibility = lblVoltageRef.Visibility = System.Windows.Visibility.Hidden;

                    txtResistance.IsEnabled = txtResistanceRef2F.IsEnabled = txtResistanceRef_3F.IsEnabled = txtVoltageReference.IsEnabled = false;

                    btnWrite.Visibility = System.Windows.Visibility.Hidden;

                    btnLogData.Visibility = System.Windows.Visibility.Hidden;

                    imgWrite.Visibility = System.Windows.Visibility.Visible;

                    imgLogging.Visibility = System.Windows.Visibility.Visible;
                    lblSendConfig.Visibility = System.Windows.Visibility.Visible;
                    lblLogData.Visibility = System.Windows.Visibility.Visible;
                }
            }
            else
            {
                cmb_mbBaudRate.IsEnabled = txt_mbID.IsEnabled = cmb_mbParity.IsEnabled = cmb_mbStopBits.IsEnabled = false;

                txtResistance.IsEnabled = txtResistanceRef2F.IsEnabled = txtResistanceRef_3F.IsEnabled = txtVoltageReference.IsEnabled = false;

                txtResistance.Visibility = txtResistanceRef2F.Visibility = txtResistanceRef_3F.Visibility = txtVoltageReference.Visibility = System.Windows.Visibility.Hidden;

                txtModbusAdd20.Visibility = txtModbusAdd21.Visibility = txtModbusAdd22.Visibility = txtModbusAdd26.Visibility = System.Windows.Visibility.Hidden;
                lblResistance.Visibility = lblResRef_2F.Visibility = lblResRef_3F.Visibility = lblVoltageRef.Visibility = System.Windows.Visibility.Hidden;

                btnWrite.Visibility = System.Windows.Visibility.Hidden;

                btnLogData.Visibility = System.Windows.Visibility.Hidden;

                imgWrite.Visibility = System.Windows.Visibility.Visible;

                imgLogging.Visibility = System.Windows.Visibility.Visible;
                lblSendConfig.Visibility = System.Windows.Visibility.Visible;
                lblLogData.Visibility = System.Windows.Visibility.Visible;
            }


            
        }

        /// <summary>
        /// Re-reads the selected node, asks for a PDF path and fills a report from
        /// Transmitter_conf_device and modbus_conf_device, with translated labels, the current date
        /// and model-specific images. A failed read shows READING_FAIL, and a cancelled dialog
        /// returns without output. A non-null result from the report builder is shown as a message.
        /// </summary>
        public void createPDF()
        {

            if (Read_Configuration())
            {
                System.Drawing.Image Product = null;
                System.Drawing.Image Product_connection = null;

                ReportPDF.ReportPDF PDF = new ReportPDF.ReportPDF();
                ReportPDF.ReportPDF.TransmitterMB_Report_Struct REPORT = new ReportPDF.ReportPDF.TransmitterMB_Report_Struct();

                Microsoft.Win32.SaveFileDialog ofd = new Microsoft.Win32.SaveFileDialog();
                System.Windows.DialogResultConverter Converter = new System.Windows.DialogResultConverter();
                ofd.CheckPathExists = true;
                ofd.DefaultExt = ".pdf";
                ofd.Filter = "PDF files|*.pdf";
                ofd.FileName = REPORT.String_ID;

                if (ofd.ShowDialog().Value == true)
                {
                    REPORT.FilePath2Save     = ofd.FileName;
                    REPORT.Transmitter_Model = WorkingModel.ToString()+" - "+Functions.Get_Translation_Phrase("REPORT_TITLE");
                    REPORT.String_ID         = Transmitter_conf_device.String_ID;
                    REPORT.Sensor_Model      = Transmitter_conf_device.Sensor_Model;
                    // Acquisition mode and parity are looked up as translation keys built from
                    // their numeric values, e.g. mode 4 uses AQUISITION_MODE_4 and parity code 2
                    // uses MODBUS_PARITY_2.
                    REPORT.Aquisition_Mode   = Functions.Get_Translation_Phrase("AQUISITION_MODE_"+Transmitter_conf_device.Aquisition_Mode.ToString());
                    REPORT.SensorSensivity   = Transmitter_conf_device.SensorSensivity.ToString("F3", CultureInfo.CurrentCulture);


                    // A format other than the three known codes leaves Temp_Format as initialised
                    // in the report struct.
                    if (Transmitter_conf_device.Temp_Format == (uint)TEMP_CELSIUS)
                    {
                        REPORT.Temp_Format = Functions.Get_Translation_Phrase("TEMPERATURE_CELSIUS");
                    }
                    else if (Transmitter_conf_device.Temp_Format == (uint)TEMP_FAHRENTHEIT)
                    {
                        REPORT.Temp_Format = Functions.Get_Translation_Phrase("TEMPERATURE_FAHRENHEIT");
                    }
                    else if (Transmitter_conf_device.Temp_Format == (uint)TEMP_KELVIN)
                    {
                        REPORT.Temp_Format = Functions.Get_Translation_Phrase("TEMPERATURE_KELVIN");
                    }

                    REPORT.MaximumSensorVal  = Transmitter_conf_device.MaximumSensorVal.ToString();
                    REPORT.MinimumSensorVal  = Transmitter_conf_device.MinimumSensorVal.ToString();

                    REPORT.TC_coef1          = Transmitter_conf_device.TC_coef1.ToString("e3", CultureInfo.CurrentCulture);
                    REPORT.TC_coef2          = Transmitter_conf_device.TC_coef2.ToString("e3", CultureInfo.CurrentCulture);
                    REPORT.TC_coef3          = Transmitter_conf_device.TC_coef3.ToString("e3", CultureInfo.CurrentCulture);
                    REPORT.TC_coef4          = Transmitter_conf_device.TC_coef4.ToString("e3", CultureInfo.CurrentCulture);
                    REPORT.NonLinear_coef1   = Transmitter_conf_device.NonLinear_coef1.ToString("e3",CultureInfo.CurrentCulture);
                    REPORT.NonLinear_coef2   = Transmitter_conf_device.NonLinear_coef2.ToString("e3", CultureInfo.CurrentCulture);
                    REPORT.NonLinear_coef3   = Transmitter_conf_device.NonLinear_coef3.ToString("e3", CultureInfo.CurrentCulture);
                    REPORT.NonLinear_coef4   = Transmitter_conf_device.NonLinear_coef4.ToString("e3", CultureInfo.CurrentCulture);

                    REPORT.Modbus_ID = modbus_conf_device.NodeIndex.ToString();
                    REPORT.Modbus_Baudrate = modbus_conf_device.Baudrate.ToString();
                    REPORT.Modbus_Parity = Functions.Get_Translation_Phrase("MODBUS_PARITY_" + modbus_conf_device.Parity.ToString());

                    // Versions print as major.middle.minor, e.g. 1.4.0.
                    REPORT.FW_Version = Transmitter_conf_device.Firmware_Version.Major.ToString()+"."
                        +Transmitter_conf_device.Firmware_Version.Midle.ToString()
                        + "."+Transmitter_conf_device.Firmware_Version.Minor.ToString();

                    REPORT.HW_Version = Transmitter_conf_device.Hardware_Version.Major.ToString() + "."
                                       + Transmitter_conf_device.Hardware_Version.Midle.ToString()
                                       + "." + Transmitter_conf_device.Hardware_Version.Minor.ToString();
                   
                   
                    // The configuration date is the day the report is made, in day-month-year
                    // form.
                    DateTime time = System.DateTime.Now;
                    REPORT.ConfigurationDate = time.ToString("dd-MM-yyyy");

                    // Images are loaded from files named after the model, such as
                    // Layout_THM501.jpg and THM501_CONNECTIONS.png; a missing file makes
                    // Image.FromFile throw out of this method.
                    System.Drawing.Image Layout    = System.Drawing.Image.FromFile(appPath + ReportLayoutPath + LayoutName + WorkingModel + ".jpg");

                    Product = System.Drawing.Image.FromFile(appPath + ReportProdutcsPath + WorkingModel +".png");
                    Product_connection = System.Drawing.Image.FromFile(appPath + ReportProdutcsPath + WorkingModel + "_CONNECTIONS.png");

                    string result = PDF.TransmitterModbusReport(REPORT, Layout, Product,Product_connection, Functions.Get_Language_Selected());

                    if (result != null)
                    {
                        Microsoft.Windows.Controls.MessageBox.Show(result, "", MessageBoxButton.OK, MessageBoxImage.Exclamation);
                    }
                }
                else
                    return;
            }
            else
            {
                Microsoft.Windows.Controls.MessageBox.Show(Functions.Get_Translation_Phrase("READING_FAIL"), "", MessageBoxButton.OK, MessageBoxImage.Exclamation);
            }
        }

        /// <summary>
        /// Stops polling first if a read or write is flagged, then reads the selected node into the
        /// device structs and returns the read's result. Polling is not restarted afterward.
        /// </summary>
        private bool Read_Configuration()
        {
            bool _ret = false;

            if (bReadingRegisters == true || bWritingRegisters == true)
            {
                StopCommunication();
            }
            _ret = read_Node_Modbus(upDownNodeIndex.Value.Value, ref Transmitter_conf_device, ref modbus_conf_device);

            return _ret;
        }

        private void txtPassword_TextChanged(object sender, TextChangedEventArgs e)
        {

        }

        /// <summary>
        /// Factory mode implies configuration mode: it checks chk_Config, which forces the
        /// configuration port settings, and locks that box.
        /// </summary>
        private void chk_dalnelor_Checked(object sender, RoutedEventArgs e)
        {
            chk_Config.IsChecked = true;
            chk_Config.IsEnabled = false;
        }

        /// <summary>
        /// Unchecking factory mode only unlocks chk_Config; configuration mode stays on.
        /// </summary>
        private void chk_dalnelor_Unchecked(object sender, RoutedEventArgs e)
        {
            chk_Config.IsEnabled = true;
        }

        private void btnWrite_Click(object sender, RoutedEventArgs e)
        {
            writeModbusNode();
        }

        /// <summary>
        /// Resets the logging image's press effect, then toggles logging for the selected node.
        /// </summary>
        private void btnLogData_Click(object sender, RoutedEventArgs e)
        {
            btnLoggingMouseDown = false;
            imgLogging.Width = imgLoggingWidth;
            imgLogging.Height = imgLoggingHeight;
            imgLogging.Opacity = 1;
            btnLoggin_click();
        }

        /// <summary>
        /// Fills the voltage reference from the last ADC millivolt reading when the
        /// acquisition-mode box reads 6, the same number as STATE_INIT_CALIB_VREF. The constant is
        /// divided by ADC_milvolts, so a reading of 1342177280 gives 10.000. With no reading yet
        /// the divisor is 0 and the result is infinity.
        /// </summary>
        private void lblVoltageRef_MouseUp(object sender, MouseButtonEventArgs e)
        {
            Keyboard.Focus(txtVoltageReference);

            //Verify if sensor is in Vref calibration acquisition mode
            if (Convert.ToInt16(txtAquisitionMode.Text) == STATE_INIT_CALIB_VREF)
            {
                //Apply Formula for Refresh 
                double _value = 13421772800;     //Seted Voltage reference (2.5V) * 536870912             
                _value = _value / (double)ADC_milvolts;
                txtVoltageReference.Text = _value.ToString("F3", CultureInfo.CurrentCulture);
            }
            else
            {
                MessageBox.Show("Configurar primeiro: \r Aquisition Mode = 6 ", "", MessageBoxButton.OK, MessageBoxImage.Hand);
            }
        }

        /// <summary>
        /// Resistance reference for mode 5: the constant divided by twice ADC_Resistance, so a
        /// reading of 268435456 gives 75.250.
        /// </summary>
        private void lblResRef_2F_MouseUp(object sender, MouseButtonEventArgs e)
        {
            Keyboard.Focus(txtResistanceRef2F);
            //Verify if sensor is in Ref 2 F calibration acquisition mode
            if (Convert.ToInt16(txtAquisitionMode.Text) == 5)
            {
                //Apply Formula for Refresh 
                double _value = 40399536128;     //Seted Resistance reference (300R Ohms) * 536870912      
                _value = _value / (2 * (double)ADC_Resistance);
                txtResistanceRef2F.Text = _value.ToString("F3", CultureInfo.CurrentCulture);
            }
            else
            {
                MessageBox.Show("Configurar primeiro: \r Aquisition Mode = 5 \r ", "", MessageBoxButton.OK, MessageBoxImage.Hand);
            }
        }

        /// <summary>
        /// Mode 4 uses twice the mode-5 constant divided by four times ADC_Resistance, so the same
        /// 268435456 reading also gives 75.250.
        /// </summary>
        private void lblResRef_3F_MouseUp(object sender, MouseButtonEventArgs e)
        {
            Keyboard.Focus(txtResistanceRef_3F);
            //Verify if sensor is in Ref 3 F calibration acquisition mode
            if (Convert.ToInt16(txtAquisitionMode.Text) == 4)
            {
                //Apply Formula for Refresh 
                double _value = 80799072256;     //Seted Resistance reference (300R Ohms) * 536870912      
                _value = _value / (4 * (double)ADC_Resistance);
                txtResistanceRef_3F.Text = _value.ToString("F3", CultureInfo.CurrentCulture);
            }
            else
            {
                MessageBox.Show("Configurar primeiro: \r Aquisition Mode = 4 \r ", "", MessageBoxButton.OK, MessageBoxImage.Hand);
            }
        }
    }
}

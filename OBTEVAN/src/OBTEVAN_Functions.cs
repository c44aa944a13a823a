/*
 * Sets up and drives the configuration of a serial-connected temperature transmitter. On
 * construction it writes XML settings and three language files beside the executable, rebuilding
 * any file whose VERSION differs from the assembly's product version, and then reads the chosen
 * language. The Get_ readers reload those files on each call and turn their tenths-of-mA integers
 * and text into the small structs declared here. Device operations go through
 * Send_Command_to_Device, which clears the shared message_received buffer that the receive event
 * appends to, polls until a whole frame has arrived and checks its additive checksum.
 * Get_Configurations_From_Device decodes the answer into Univ_Trans_001 at fixed offsets,
 * Send_Configuration_to_Device encodes it back in the same order, and Save_Configuration and
 * Open_Configuration keep a subset of its fields as XML text.
 */
using System;
using System.Linq;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using System.IO;
using System.Diagnostics;
using System.Xml;
using System.Reflection;

using System.Linq.Expressions;

using My_Serial_Port;

using MessageBox = System.Windows.Forms.MessageBox;
using MessageBoxButtons = System.Windows.Forms.MessageBoxButtons;
using MessageBoxIcon = System.Windows.Forms.MessageBoxIcon;



namespace OBTEVAN
{
    /// <summary>
    /// Holds the serial protocol, the XML settings and language files, and the device configuration
    /// layout for the transmitter model named in Model. The constructor builds or refreshes the XML
    /// files, so the other members can assume they exist.
    /// </summary>
    public class OBTEVAN_Functions
    {
        /// <summary>
        /// The byte counts below give the frame layout: start byte, command byte, payload-length
        /// byte, payload, and one checksum byte. Send_Configuration_to_Device sizes its buffer as
        /// their sum.
        /// </summary>
        private const int NUM_BYTES_START = 1;
        /// <summary>
        /// Each of these four overhead fields is one byte, so a frame with no payload is exactly 4
        /// bytes. That is the "length byte plus 4" rule that Send_Command_to_Device uses to decide
        /// when an answer is complete.
        /// </summary>
        private const int NUM_BYTES_CMD = 1;
        private const int NUM_BYTES_PAYLOAD = 1;
        private const int NUM_BYTES_CHK = 1;
        /// <summary>
        /// The descriptor always takes exactly 16 bytes on the wire. Shorter text is padded with
        /// 0xFF on write, and 0xFF bytes are skipped on read.
        /// </summary>
        private const int NUM_BYTES_DESCRIPTOR = 16;            /* Número máximo de caracteres na Descrição */
        /// <summary>
        /// This is the size of the common transmitter block in the SEND_CONFIG payload, counted
        /// before the sensor-specific block.
        /// </summary>
        private const int NUM_BYTES_STRUCT_TRANS_UNIV = 80;     /* SIZE OF TRANSMITTER Struct */
        private const int NUM_BYTES_STRUCT_THERMOCOUPLES = 0;
        /// <summary>
        /// The RTD block is 9 floats of 4 bytes, one float for cable resistance and one wire-count
        /// byte: 9*4 + 4 + 1 = 41.
        /// </summary>
        private const int NUM_BYTES_STRUCT_RTD = 41;            /* STRUCT RTD */
        private const int NUM_BYTES_STRUCT_PTC_NTC = 17;
        private const int NUM_BYTES_STRUCT_LINEAR = 21;
        /// <summary>
        /// This count sizes both the coefficient array created when an RTD answer is decoded and
        /// the loop of 4-byte slots written on send. Nine coefficients take 36 of the 41 bytes in
        /// the RTD block.
        /// </summary>
        private const int NUM_RTD_COEFICIENTS = 9;              /* Nº de Coeficientes na Struct RTD*/
        /// <summary>
        /// Bit 3 of Calibration_byte. NO_INVERT_OUTPUT_MASK (247 = 0xF7) is its complement, used to
        /// clear the bit.
        /// </summary>
        public const byte INVERT_OUTPUT_MASK = 8;
        /// <summary>
        /// Bit 5 of Calibration_byte. NO_NAMUR_STANDARD_MASK (223 = 0xDF) is its complement, used
        /// to clear the bit.
        /// </summary>
        public const byte NAMUR_STANDARD_MASK = 32;
        /// <summary>
        /// ANDing Calibration_byte with this mask keeps every bit except bit 3. For example, 0x28
        /// &amp; 0xF7 = 0x20, which clears the inversion bit and leaves the NAMUR bit set.
        /// </summary>
        public const byte NO_INVERT_OUTPUT_MASK = 247;
        /// <summary>
        /// ANDing with this mask clears only bit 5. For example, 0x28 &amp; 0xDF = 0x08, which
        /// leaves the inversion bit as it was.
        /// </summary>
        public const byte NO_NAMUR_STANDARD_MASK = 223;
        /// <summary>
        /// The same two bits of Calibration_byte as INVERT_OUTPUT_MASK and NAMUR_STANDARD_MASK,
        /// as the page sets and clears them.
        /// </summary>
        public enum Calibration_Mask : byte
        {
            /// <summary>
            /// The members take their values from the mask constants, so a cast of a
            /// Calibration_Mask value to byte can be ORed into or masked out of Calibration_byte
            /// directly.
            /// </summary>
            INVERT_OUTPUT = INVERT_OUTPUT_MASK,
            NAMUR_CONF = NAMUR_STANDARD_MASK
        }
        /****************************************************************************
         * DEFINITIONS AND CONSTANTS
         ****************************************************************************/
        public enum Command_Names
        {
            /// <summary>
            /// The enum member names must match the element names under COMMANDS in the settings
            /// file, because Get_Command_Info looks them up with Name.ToString().
            /// </summary>
            CONFIG_ENTER,
            CONFIG_EXIT,
            CALIB_ENTER,
            CALIB_EXIT,
            INCREMENT_PWM4MA,
            DECREMENT_PWM4MA,
            INCREMENT_PWM20MA,
            DECREMENT_PWM20MA,
            SAVE_CALIB_4MA,
            SAVE_CALIB_20MA,
            GET_TOTAL_INFO,
            GET_TEMP,
            GET_TEMP_CONT,
            STOP_TEMP,
            SAVE_USER_IDS,
            READ_USER_IDS,
            MEASURE_RES_CABLE,
            WRITE_TEST_RESULT,
            WRITE_TEST_DATE,
            CALIB_VOLTAGE_REF,
            GET_DEVICE_INFO,
            /// <summary>
            /// SEND_CONFIG, SAVE_USER_IDS and WRITE_TEST_DATE are stored in the settings file as
            /// two-byte headers only. Every other command holds a complete four-byte frame that can
            /// be sent unchanged.
            /// </summary>
            SEND_CONFIG,
            LOAD_DEFAULT,
        }

        /// <summary>
        /// Command_bytes is the raw frame to send. Timeout is in milliseconds and Retries is the
        /// number of send attempts.
        /// </summary>
        public struct Command_struct
        {
            /// <summary>
            /// This holds either a complete frame or, for header-only commands, just the start and
            /// command bytes. Send_Configuration_to_Device replaces it with the full frame it
            /// builds before sending.
            /// </summary>
            public byte[] Command_bytes;
            /// <summary>
            /// This is compared with the number of 10 ms polls times 10, so the actual wait is the
            /// first multiple of 10 ms that goes past this value.
            /// </summary>
            public int Timeout;
            /// <summary>
            /// With a value of 0 the send loop never runs. Send_Command_to_Device then writes
            /// nothing to the port and returns its one-byte failure array after opening and closing
            /// the port.
            /// </summary>
            public int Retries;
        }

        public enum Sensor_Family
        {
            /// <summary>
            /// The numeric values here are local only. The wire values are mapped by
            /// Define_Sensor_Family, where device byte 0 means RTD.
            /// </summary>
            RTD = 0,
            /// <summary>
            /// Any family byte other than 0 from the device decodes to this value. It encodes back
            /// as 0xFF on send.
            /// </summary>
            NONE = 1
        }

        public enum Sensor_Types
        {
            /// <summary>
            /// NONE encodes as 0x00 on send, and the device codes 0 and any code other than 10
            /// decode to it.
            /// </summary>
            NONE = 0,
            /// <summary>
            /// PT100 is 1 here but 10 (0x0A) on the wire. Define_Sensor_Type converts between the
            /// two.
            /// </summary>
            PT100 = 1,
        }

        public enum Number_Wires
        {
            /// <summary>
            /// Save_Configuration and Open_Configuration store these names as text, so renaming a
            /// member breaks files that were already saved.
            /// </summary>
            TWO_WIRES,
            THREE_WIRES,
            FOUR_WIRES
        }

        public struct Version_struct
        {
            /// <summary>
            /// Each part is one raw answer byte taken in Major, Midle, Minor order, so each ranges
            /// from 0 to 255.
            /// </summary>
            public byte Major, Midle, Minor;
        }

        public struct Device_Info_struct
        {
            /// <summary>
            /// This is the raw two-byte model code from GET_DEVICE_INFO. It is set to 0 when those
            /// bytes could not be read from the answer.
            /// </summary>
            public UInt16 Model;
            /// <summary>
            /// This is mapped from Model by the switch in Get_Device_Info. Unknown codes and failed
            /// exchanges both give NONE.
            /// </summary>
            public Device_Models Model_String;
            /// <summary>
            /// Only four bytes are shifted in, so only the low 32 bits of this 64-bit field can be
            /// non-zero.
            /// </summary>
            public UInt64 Serial_Number;
            public Version_struct Firmware_Version, Harware_Version;
        }
        
        public struct Refresh_Time_Struct
        {
            /// <summary>
            /// These values are parsed with Convert.ToDecimal from the REFRESH_TIME section and are
            /// in milliseconds. The defaults give 1000, 10000 and 1000.
            /// </summary>
            public decimal Default, Maximum, Minimum;
        }

        public struct Temperature_limits_struct
        {
            /// <summary>
            /// These are whole degrees parsed with Convert.ToInt32 from the sensor's TEMPERATURE
            /// element. Both stay 0 when the sensor key cannot be found.
            /// </summary>
            public int Maximum, Minimum;
        }

        /// <summary>
        /// This is the in-memory image of the GET_TOTAL_INFO answer and the SEND_CONFIG payload.
        /// Field order on the wire is fixed by the two methods that read and write it, not by the
        /// order of declaration here.
        /// </summary>
        public struct Univ_Trans_001
        {
            /// <summary>
            /// This field is two bytes with the low byte first, both when it is read from the
            /// answer and when BitConverter writes it on send.
            /// </summary>
            public UInt16 Transmitter_Type;                         /* should be TEKHD011_TEMP_THERMOCOUPLE */
            /// <summary>
            /// The text holds at most 16 characters on the wire, and longer text is cut to the
            /// first 16 on send. After a decode in which all 16 bytes are 0xFF, this stays null,
            /// because += only runs for non-padding bytes.
            /// </summary>
            public string Descriptor;                               /* String descriptor of transmitter number */
            /// <summary>
            /// Temp_Max and Temp_Min are signed 16-bit values with the low byte first. For example,
            /// bytes 38 FF decode to -200.
            /// </summary>
            public Int16 Temp_Max;                                  /* HI_LIMIT */
            public Int16 Temp_Min;                                  /* LO_LIMIT */
            /// <summary>
            /// The four current limits and two error currents are single raw bytes. They are copied
            /// straight between the answer, the struct and the saved file.
            /// </summary>
            public byte Curr_Max;                                   /* FULL_SCALE_OUTPUT */
            public byte Curr_Min;                                   /* LOW_SCALE_OUTPUT */
            public byte Curr_Out_Upper_Limit;                       /* UP LIMIT for Current Output in 4 to 20 mA mode only */
            public byte Curr_Out_Lower_Limit;                       /* DOWN LIMIT for Current Output in 4 to 20 mA mode only */
            public byte Curr_Out_Upper_Error;                       /* UP value for Current Output greater than 20mA */
            public byte Curr_Out_Lower_Error;                       /* DOWN value for Current Output less than 4 mA */
            /// <summary>
            /// This decides whether the 41-byte RTD block is decoded from the answer and appended
            /// to the SEND_CONFIG payload.
            /// </summary>
            public Sensor_Family Sensor_Family;                     /* family of sensor type */
            public Sensor_Types Sensor_Type;                        /* type of sensor */
            /// <summary>
            /// Two bytes, low byte first, on the wire. Save_Configuration stores the number as
            /// decimal text.
            /// </summary>
            public UInt16 Refresh_Time;                             /* refresh time of the transmitter */
            /// <summary>
            /// Each of the three board NTC floats is four bytes, converted with BitConverter in
            /// host byte order on both read and write.
            /// </summary>
            public float Beta_NTC_PCB;                              /* Beta of the NTC in the transmitter board*/
            public float Resistance_NTC_PCB;                        /* Resistance of the NTC(ref temperature) in the transmitter board*/
            public float Temperature_NTC_PCB;                       /* Reference Temperature of the NTC in the transmitter board*/
            /// <summary>
            /// InvertOutput and NAMUR_Activate are derived from this byte on read. On write, only
            /// this byte is sent.
            /// </summary>
            public byte Calibration_byte;                           /* Output inversion and NAMUR recommendation byte */
            /// <summary>
            /// PWM_4mA, PWM_20mA and CTMU_Current are each two bytes with the low byte first. They
            /// pass through a read and then a send unchanged.
            /// </summary>
            public UInt16 PWM_4mA;                                  /* PWM for 4mA calibration */
            public UInt16 PWM_20mA;                                 /* PWM for 20mA calibration */
            public UInt16 CTMU_Current;                             /* CTMU current measured for calibration files */
            /// <summary>
            /// This is a signed byte cast to and from the raw wire byte, so 0xFF on the wire reads
            /// as -1 and -1 goes back out as 0xFF.
            /// </summary>
            public sbyte CTMU_Register;                             /* Value of the constant added to the CTMU current output */
            /// <summary>
            /// This is signed, so a negative offset travels as its two's-complement byte. For
            /// example, -5 is sent as 0xFB. In saved files it is decimal text that Convert.ToSByte
            /// parses back.
            /// </summary>
            public sbyte Current_Offset;                            /* Value of the offset to add in the current output in centi mA */
            /// <summary>
            /// In this block the serial number is little-endian, four bytes with the low byte
            /// first.
            /// </summary>
            public UInt32 Serial_Number;                            /* Transmitter serial number */
            public Version_struct Firmware_Version, Hardware_Version;
            public byte ADC_Gain;                                   /* ADC setting of MUX, CH Mode, VREF source, Gain settings */
            public byte Current_Excitation;                         /* Excitation Current of temperature transmitter with PIC18F46K80 */
            /// <summary>
            /// Three raw bytes in Day, Month, Year order, read and written in that same order.
            /// </summary>
            public Date_Struct Production_Date;                     /*  Production date of the device in the format Day, Month, Year */
            public byte Test_Result;                                /* Result of the functions test in the production line */
            public UInt16 ADC_Voltage_Reference;                    /* Value of the ADC in the reference pin */
            public UInt16 Test_Temperature;                         /* Ambient temperature measured in the production line */
            public UInt16 Diode_ADC_Reference;                      /* Value of the ADC measured in the diode in the production line*/
            /// <summary>
            /// This value is an integer scaled by 100. For example, 150 stands for 1.50 ohm.
            /// </summary>
            public UInt16 Resistance_offset;                        /* Value of the offset calibration specified in ohms multiplied by 100 */
            public UInt16 AmplifiersGain;                           /* Values of the amplifiers gains. One nibble for IDAC other for temperature*/
            /* Other parameters */
            public bool InvertOutput;                               /* Transmitter Out inverted */
            /// <summary>
            /// This is set from bit 5 on read. Save_Configuration writes it as TRUE or FALSE, and
            /// Open_Configuration restores it from that text.
            /// </summary>
            public bool NAMUR_Activate;                             /* NAMUR Recommendatios */
            /// <summary>
            /// This is the checksum byte that closes the common block of the answer. It is kept as
            /// read and is not checked here.
            /// </summary>
            public byte CHK;                                        /* last byte of the message */

            /// <summary>
            /// This is filled only when Sensor_Family decodes as RTD. For other families its
            /// Coeficients array stays null.
            /// </summary>
            public RTD_Sensor_Struct RTD;                           /* Parameters of the type of sensor RTD*/
            /// <summary>
            /// In the code here, only the WIRES and WIRESRESIST cases of Open_Configuration write
            /// to this struct, setting its wire count and cable resistance.
            /// </summary>
            public Linear_Sensor_Struct Linear;                     /* Parameters of the type of sensor Linear*/
            public NTC_PTC_Sensor_Struct NTC_PTC;                   /* Parameters of the type of sensor NTC/PTC*/
        }

        public struct Date_Struct
        {
            /// <summary>
            /// Each part is one raw byte, so Year holds a value from 0 to 255 as sent by the
            /// device.
            /// </summary>
            public byte Day, Month, Year;
        }

        public struct RTD_Sensor_Struct
        {
            /// <summary>
            /// When an RTD answer is decoded, this array is created with NUM_RTD_COEFICIENTS
            /// entries and the nine consecutive floats are read into it in order.
            /// </summary>
            public float[] Coeficients;                             /* 9 RTD coeffients */
            /// <summary>
            /// This is the tenth float of the RTD block, four bytes in host order.
            /// Save_Configuration stores it as text through ToString.
            /// </summary>
            public float Resistance_Comp;                           /* Resistance of the Cable */
            /// <summary>
            /// This travels on the wire as the number 2, 3 or 4, and in saved files as the enum
            /// member name.
            /// </summary>
            public Number_Wires Wires_Number;
        }

        public struct Linear_Sensor_Struct
        {
            public float Maximum;                                   /* mV or ohms*/
            public float Minimum;                                   /* mV or ohms */
            public float M;                                         /* Multiplier */
            public float B;                                         /* Adder */
            public float Cable_Resistance;                          /* Resistance of the Cable */
            /// <summary>
            /// Open_Configuration keeps this in step with RTD.Wires_Number whenever a WIRES element
            /// is read.
            /// </summary>
            public Number_Wires Number_Wires;
        }

        public struct NTC_PTC_Sensor_Struct
        {
            public float Beta;                                      /* Beta of sensor */
            public float Resistance;                                /* Resistance*/
            public float Temperature;
            public Number_Wires Number_Wires;
        }

        /// <summary>
        /// All values are in mA. They are read from tenths-of-mA integers in the settings file.
        /// </summary>
        public struct NAMUR_Limits_struct
        {
            /// <summary>
            /// All four values come from integers in tenths of mA divided by 10. For example, the
            /// defaults give 20.5, 3.8, 21.6 and 3.2.
            /// </summary>
            public decimal Current_UP;
            public decimal Current_DOWN;
            public decimal Error_UpScale;
            public decimal Error_DownScale;
        }

        public struct Error_Limits_struct
        {
            /// <summary>
            /// With the default settings the upper error current range is 20.1 to 22.0 mA and the
            /// lower range is 3.0 to 3.9 mA, from 201/220 and 30/39 divided by 10.
            /// </summary>
            public decimal error_Up_maximum;
            public decimal error_Up_minimum;
            public decimal error_Down_maximum;
            public decimal error_Down_minimum;
        }

        public struct Current_Limits_struct
        {
            /// <summary>
            /// These limits are ints made by integer division of the stored tenths, so the default
            /// 200 and 40 become 20 and 4.
            /// </summary>
            public int current_max;
            public int current_min;
        }

        public struct Offset_Current_struct
        {
            public decimal offset_max;
            public decimal offset_min;
        }

        /// <summary>
        /// The order matches the model codes 1 to 4 in the GET_DEVICE_INFO answer, mapped by the
        /// switch in Get_Device_Info.
        /// </summary>
        public enum Device_Models : int
        { THU1102, THP1217, TDU1218, TDU1219, NONE }
        /***********************************************************************
         * GLOBAL VARIABLES
         ***********************************************************************/
        private string Model = "THP1217";
        /// <summary>
        /// All generated files are named after Model, for example appPath\THP1217_Settings.xml.
        /// Get_Translation_Phrase rebuilds the language file name the same way.
        /// </summary>
        private string Settings_File_path;
        /// <summary>
        /// This suffix is appended directly after Model, which gives a settings file name of the
        /// form &lt;Model&gt;_Settings.xml.
        /// </summary>
        private string Settings_file = "_Settings.xml";
        /// <summary>
        /// The constructor fills in the three language paths, and only the Create_ methods use
        /// them. The translation readers rebuild the path from Model and Language_Selected instead.
        /// </summary>
        private string English_File_path;
        private string Portugues_File_path;
        private string Spanish_File_path;
        /// <summary>
        /// Each language suffix carries the language name in upper case. This is the same form the
        /// readers produce with Model + "_" + Language_Selected.ToUpper() + ".xml".
        /// </summary>
        private string English_file = "_ENGLISH.xml";
        /// <summary>
        /// This suffix has a non-ASCII letter. The chosen language text, once upper-cased, must use
        /// the same characters to resolve to this file.
        /// </summary>
        private string Portugues_file = "_PORTUGUÊS.xml";
        private string Spanish_file = "_ESPAÑOL.xml";
        /// <summary>
        /// This is the folder of the running executable, not the current working directory, so the
        /// files are found however the program is started.
        /// </summary>
        private string appPath;
        /// <summary>
        /// This buffer is filled by the serial receive event and cleared before each send.
        /// Send_Command_to_Device polls it to detect a complete frame.
        /// </summary>
        private string message_received = "";
        /// <summary>
        /// This is set once in the constructor and again by Set_Language_Selected.
        /// Get_Translation_Phrase and Get_Temperature_Limits build the language file name from it
        /// on every call.
        /// </summary>
        public string Language_Selected;
        /*********************TOOL TIP STRUCTURE**************************************/

        private int ToolTip_delay = 300;
        /// <summary>
        /// Both tooltip values are in milliseconds and are passed to ToolTipService by Add_ToolTip.
        /// </summary>
        private int ToolTip_duration = 5000;
        /*********************SERIAL PORT COMUNICATION**************************************/
        My_Serial_Port.My_Serial_Port_conf Serial_Port = new My_Serial_Port.My_Serial_Port_conf();
        /// <summary>
        /// The last command used is shared across methods, so each method loads its own command
        /// before sending.
        /// </summary>
        private Command_struct command = new Command_struct();
        /// <summary>
        /// This is the product version string that each generated file stores in VERSION and that
        /// Get_Version_File compares on the next start.
        /// </summary>
        string AssemblyVersion;

        /// <summary>
        /// The file creation calls must come before Get_Language_Selected, which reads LANG_CHOSEN
        /// from the settings file written here.
        /// </summary>
        public OBTEVAN_Functions()
        {
            // The version is read from the assembly file on disk through its Location path, not
            // from attributes in memory.
            Assembly assembly = Assembly.GetExecutingAssembly();
            FileVersionInfo fileVersionInfo = FileVersionInfo.GetVersionInfo(assembly.Location);
            // The version string is written into every generated file. A mismatch on a later start
            // causes the file to be rebuilt.
            AssemblyVersion = fileVersionInfo.ProductVersion.ToString();
            // The main module's path is used, so the XML files are written next to the executable.
            appPath = Path.GetDirectoryName(Process.GetCurrentProcess().MainModule.FileName);
            // Model is read here once to build the four fixed paths. The translation readers
            // combine Model with the language each time they are called.
            Settings_File_path = appPath + "\\" + Model + Settings_file;
            English_File_path = appPath + "\\" + Model + English_file;
            Portugues_File_path = appPath + "\\" + Model + Portugues_file;
            Spanish_File_path = appPath + "\\" + Model + Spanish_file;
            // Each Create_ method keeps an existing file only when its VERSION equals
            // AssemblyVersion. Otherwise the file is replaced, and any user changes in it are
            // lost.
            Create_Settings_File(Settings_File_path);
            Create_English_File(English_File_path);
            Create_Portuguese_File(Portugues_File_path);
            Create_Spanish_File(Spanish_File_path);
            // Incoming data is appended rather than replaced, because one answer can arrive in
            // several receive events.
            Serial_Port.ReceivedMessage += new My_Serial_Port_conf.ReceivedMessage_Serial(Serial_Port_ReceivedMessage);
            // If the settings file cannot be read, this falls back to "English". Later lookups
            // upper-case that to reach the ENGLISH file.
            Language_Selected = Get_Language_Selected();
        }

        /// <summary>
        /// Received text is appended to the pending answer. Send_Command_to_Device clears it before
        /// each command.
        /// </summary>
        void Serial_Port_ReceivedMessage(string message)
        {
            // Each append makes a new, longer string. The length and index tests in
            // Send_Command_to_Device's polling loop read from this growing value.
            message_received += message;
        }

        /// <summary>
        /// Writes the settings file with serial defaults, sensor ranges, current limits and the
        /// command table. It returns early when the file already holds the current version.
        /// </summary>
        private void Create_Settings_File(string FileName)
        {
            // Any failure, whether in the delete, the building or the save, ends in the catch. If
            // the delete succeeded and the save failed, no settings file remains.
            try
            {
                if (File.Exists(FileName))
                {
                    // Get_Version_File returns "ERROR" for an unreadable file, which never matches
                    // a version, so a damaged file is deleted and rebuilt.
                    if (AssemblyVersion == Get_Version_File(FileName))
                    {
                        return;
                    }
                    // The old file is removed before a new document is built, so no stale content
                    // is carried into the rebuilt file.
                    File.Delete(FileName);
                }

                /********Create new settings XML file****************/
                XmlDocument doc = new XmlDocument();

                /* (1) the xml declaration is recommended, but not mandatory */
                XmlNode xmlDeclaration = doc.CreateXmlDeclaration("1.0", "UTF-16", null);
                doc.AppendChild(xmlDeclaration);

                // Every reader walks the direct children of ROOT. Sections such as SERIAL_PORT and
                // COMMANDS are searched one level below that.
                XmlNode Root = doc.CreateElement("ROOT");
                doc.AppendChild(Root);

                XmlNode AssVersion = doc.CreateElement("VERSION");
                // The readers scan all children for VERSION by name, so its position under ROOT
                // does not matter. It is written first for readability.
                AssVersion.InnerText = AssemblyVersion;
                Root.AppendChild(AssVersion);

                // LANGUAGES holds LANGUAGE_1. The language in use is the separate LANG_CHOSEN
                // element, which is the one read by Get_Language_Selected.
                XmlNode Languages = doc.CreateElement("LANGUAGES");
                Root.AppendChild(Languages);

                XmlNode Allanguage = doc.CreateElement("LANGUAGE_1");
                Allanguage.InnerText = "ENGLISH";
                Languages.AppendChild(Allanguage);

                XmlNode LanguageSelect = doc.CreateElement("LANG_CHOSEN");
                // The chosen language defaults to ENGLISH. This value, in upper case, selects the
                // language file "<Model>_ENGLISH.xml".
                LanguageSelect.InnerText = Allanguage.InnerText;
                Root.AppendChild(LanguageSelect);

                // Inside this method, this local XmlNode hides the class's Serial_Port field of
                // the same name. The field is not touched here.
                XmlNode Serial_Port = doc.CreateElement("SERIAL_PORT");
                Root.AppendChild(Serial_Port);

                XmlNode SerialName = doc.CreateElement("NAME");
                // These serial defaults are copied into the port settings by Copy_Serial_Settings.
                // The text values must parse as Int32 where that method converts them.
                SerialName.InnerText = "COM1";
                Serial_Port.AppendChild(SerialName);

                XmlNode SerialDatabits = doc.CreateElement("DATABITS");
                // DATABITS, BAUDRATE and both timeouts must be plain integer text, because
                // Copy_Serial_Settings runs Convert.ToInt32 on each of them.
                SerialDatabits.InnerText = "8";
                Serial_Port.AppendChild(SerialDatabits);

                XmlNode SerialBaudRate = doc.CreateElement("BAUDRATE");
                SerialBaudRate.InnerText = "2400";
                Serial_Port.AppendChild(SerialBaudRate);

                XmlNode SerialParity = doc.CreateElement("PARITY");
                // Parity, stop bits and handshake are passed to the port library's settings as
                // text, without conversion.
                SerialParity.InnerText = "NONE";
                Serial_Port.AppendChild(SerialParity);

                XmlNode SerialStopBits = doc.CreateElement("STOP_BITS");
                SerialStopBits.InnerText = "2";
                Serial_Port.AppendChild(SerialStopBits);

                XmlNode SerialWriteTimeOut = doc.CreateElement("WRITETIMEOUT");
                SerialWriteTimeOut.InnerText = "1000";
                Serial_Port.AppendChild(SerialWriteTimeOut);

                XmlNode SerialReadTimeOut = doc.CreateElement("READTIMEOUT");
                SerialReadTimeOut.InnerText = "1000";
                Serial_Port.AppendChild(SerialReadTimeOut);

                XmlNode SerialHandshake = doc.CreateElement("HANDSHAKE");
                SerialHandshake.InnerText = "None";
                Serial_Port.AppendChild(SerialHandshake);

                // DEVICES lists device entries, each with an ICON image file name and an OBJ
                // library file name. DIN is added as an empty element.
                XmlNode Devices = doc.CreateElement("DEVICES");
                Root.AppendChild(Devices);

                XmlNode Transmitter = doc.CreateElement("TRANSMITTERS");
                Devices.AppendChild(Transmitter);

                XmlNode Head = doc.CreateElement("HEAD");
                Transmitter.AppendChild(Head);

                XmlNode HeadDevice = doc.CreateElement("TELLARIX");
                Head.AppendChild(HeadDevice);

                XmlNode Icon = doc.CreateElement("ICON");
                Icon.InnerText = "TELLARIX.jpg";
                HeadDevice.AppendChild(Icon);

                XmlNode ObjFile = doc.CreateElement("OBJ");
                ObjFile.InnerText = "TELLARIX.dll";
                HeadDevice.AppendChild(ObjFile);

                XmlNode DIN = doc.CreateElement("DIN");
                Transmitter.AppendChild(DIN);

                // Each child of SENSORS is named with a sensor key that also exists as an element
                // in the language files. Get_Temperature_Limits relies on that to map displayed
                // text back to a section here.
                XmlNode Sensors = doc.CreateElement("SENSORS");
                Root.AppendChild(Sensors);

                XmlNode PT100 = doc.CreateElement("PT100");
                Sensors.AppendChild(PT100);

                XmlNode Temperature = doc.CreateElement("TEMPERATURE");
                PT100.AppendChild(Temperature);

                XmlNode Temp_Min = doc.CreateElement("MINIMUM");
                // The limits -200 and 850 become Temp.Minimum and Temp.Maximum as whole degrees
                // through Convert.ToInt32, so a fractional value here would make that read throw.
                Temp_Min.InnerText = "-200";
                Temperature.AppendChild(Temp_Min);

                XmlNode Temp_Max = doc.CreateElement("MAXIMUM");
                Temp_Max.InnerText = "850";
                // Appending a node that is already in the tree moves it. So MINIMUM stays a single
                // child and ends up just before MAXIMUM.
                Temperature.AppendChild(Temp_Min);
                Temperature.AppendChild(Temp_Max);

                // The nine coefficients are stored as scientific-notation text under COEF_0 to
                // COEF_8.
                XmlNode Coefiecients = doc.CreateElement("COEFICIENTS");
                PT100.AppendChild(Coefiecients);

                XmlNode PT100_Coef0 = doc.CreateElement("COEF_0");
                // Nine polynomial coefficients, COEF_0 to COEF_8, one for each entry of
                // NUM_RTD_COEFICIENTS.
                PT100_Coef0.InnerText = "-2.4152169938E+02";
                Coefiecients.AppendChild(PT100_Coef0);

                XmlNode PT100_Coef1 = doc.CreateElement("COEF_1");
                PT100_Coef1.InnerText = "2.1751586757E+00";
                Coefiecients.AppendChild(PT100_Coef1);

                XmlNode PT100_Coef2 = doc.CreateElement("COEF_2");
                PT100_Coef2.InnerText = "4.1862108954E-03";
                Coefiecients.AppendChild(PT100_Coef2);

                XmlNode PT100_Coef3 = doc.CreateElement("COEF_3");
                PT100_Coef3.InnerText = "-2.9473339286E-05";
                Coefiecients.AppendChild(PT100_Coef3);

                XmlNode PT100_Coef4 = doc.CreateElement("COEF_4");
                PT100_Coef4.InnerText = "1.5764946812E-07";
                Coefiecients.AppendChild(PT100_Coef4);

                XmlNode PT100_Coef5 = doc.CreateElement("COEF_5");
                PT100_Coef5.InnerText = "-5.0265070574E-10";
                Coefiecients.AppendChild(PT100_Coef5);

                XmlNode PT100_Coef6 = doc.CreateElement("COEF_6");
                PT100_Coef6.InnerText = "9.6013937980E-13";
                Coefiecients.AppendChild(PT100_Coef6);

                XmlNode PT100_Coef7 = doc.CreateElement("COEF_7");
                PT100_Coef7.InnerText = "-9.9773419505E-16";
                Coefiecients.AppendChild(PT100_Coef7);

                XmlNode PT100_Coef8 = doc.CreateElement("COEF_8");
                PT100_Coef8.InnerText = "4.3328433527E-19";
                Coefiecients.AppendChild(PT100_Coef8);

                // All output-current, NAMUR, error and offset limits live in this section, each as
                // an integer count of tenths of a mA.
                XmlNode OUT_Current = doc.CreateElement("OUTPUT_CURRENT");
                Root.AppendChild(OUT_Current);

                // Output currents are stored in tenths of mA. For example, 200 reads as 20 mA and
                // 40 reads as 4 mA after the division by 10 in the Get_ methods.
                XmlNode Current_Max = doc.CreateElement("CURRENT_MAX");
                Current_Max.InnerText = "200";
                OUT_Current.AppendChild(Current_Max);

                XmlNode Current_Min = doc.CreateElement("CURRENT_MIN");
                Current_Min.InnerText = "40";
                OUT_Current.AppendChild(Current_Min);

                // The NAMUR values are also in tenths of mA: 205 = 20.5 mA, 38 = 3.8 mA, 216 =
                // 21.6 mA and 32 = 3.2 mA.
                XmlNode Namur_Up_Scale = doc.CreateElement("NAMUR_UP_SCALE");
                Namur_Up_Scale.InnerText = "205";
                OUT_Current.AppendChild(Namur_Up_Scale);

                XmlNode Namur_Down_Scale = doc.CreateElement("NAMUR_DOWN_SCALE");
                Namur_Down_Scale.InnerText = "38";
                OUT_Current.AppendChild(Namur_Down_Scale);

                XmlNode Namur_Up_Error_Scale = doc.CreateElement("NAMUR_UP_SCALE_ERROR");
                Namur_Up_Error_Scale.InnerText = "216";
                OUT_Current.AppendChild(Namur_Up_Error_Scale);

                XmlNode Namur_Down_error_Scale = doc.CreateElement("NAMUR_DOWN_SCALE_ERROR");
                Namur_Down_error_Scale.InnerText = "32";
                OUT_Current.AppendChild(Namur_Down_error_Scale);

                XmlNode Error_Up_Max = doc.CreateElement("ERROR_UP_MAX");
                // ERROR_UP_MAX and ERROR_UP_MIN bound the upper error current: 220 and 201 read as
                // 22.0 and 20.1 mA.
                Error_Up_Max.InnerText = "220";
                OUT_Current.AppendChild(Error_Up_Max);

                XmlNode Error_Up_Min = doc.CreateElement("ERROR_UP_MIN");
                Error_Up_Min.InnerText = "201";
                OUT_Current.AppendChild(Error_Up_Min);

                XmlNode Error_Down_Max = doc.CreateElement("ERROR_DOWN_MAX");
                // The lower error pair is 39 and 30, that is 3.9 and 3.0 mA, with MAX above MIN as
                // in the upper pair.
                Error_Down_Max.InnerText = "39";
                OUT_Current.AppendChild(Error_Down_Max);

                XmlNode Error_Down_Min = doc.CreateElement("ERROR_DOWN_MIN");
                Error_Down_Min.InnerText = "30";
                OUT_Current.AppendChild(Error_Down_Min);

                // The offset is also in tenths: 10 and -10 become +1.0 and -1.0 mA in
                // Get_Offset_Limits.
                XmlNode Offset_Max = doc.CreateElement("OFFSET_MAX");
                Offset_Max.InnerText = "10";
                OUT_Current.AppendChild(Offset_Max);

                XmlNode Offset_Min = doc.CreateElement("OFFSET_MIN");
                Offset_Min.InnerText = "-10";
                OUT_Current.AppendChild(Offset_Min);

                XmlNode Probes = doc.CreateElement("PROBES");
                // Several probes can be listed here separated by ';'. Each name must also be an
                // element name in the language files, because Get_Sensor_Probes translates it.
                Probes.InnerText = "PT100";
                Root.AppendChild(Probes);

                // The three REFRESH_TIME children are read by position, not by name.
                XmlNode Refresh = doc.CreateElement("REFRESH_TIME");
                Root.AppendChild(Refresh);

                XmlNode Refresh_def = doc.CreateElement("DEFAULT");
                // The refresh time is read by child position: DEFAULT, MAXIMUM and MINIMUM must
                // stay in this order for Get_Time_Refresh_Values.
                Refresh_def.InnerText = "1000";
                Refresh.AppendChild(Refresh_def);

                XmlNode Refresh_max = doc.CreateElement("MAXIMUM");
                // MAXIMUM is 10000 ms and MINIMUM is 1000 ms, and DEFAULT equals the minimum.
                Refresh_max.InnerText = "10000";
                Refresh.AppendChild(Refresh_max);

                XmlNode Refresh_min = doc.CreateElement("MINIMUM");
                Refresh_min.InnerText = "1000";
                Refresh.AppendChild(Refresh_min);

                XmlNode Description = doc.CreateElement("DESCRIPTION");
                // This is a free-text description at ROOT level.
                Description.InnerText = "Head Universal";
                Root.AppendChild(Description);

                // Element names in this section must equal the Command_Names member names, so a
                // new command needs both an enum member and an element here.
                XmlNode Commands = doc.CreateElement("COMMANDS");
                Root.AppendChild(Commands);

                XmlNode Get_Dev_Info = doc.CreateElement("GET_DEVICE_INFO");
                Commands.AppendChild(Get_Dev_Info);
                // Each command frame is 0x3A, a command code, a payload length of 0 and a
                // checksum. The checksum is the low byte of the sum of the previous bytes, for
                // example 0x3A + 0x01 + 0x00 = 0x3B.
                byte[] comando = new byte[] { 0x3A, 0x01, 0x00, 0x3B };

                // The children of each command must be COMMAND, TIMEOUT and RETRIES in this order,
                // because Get_Command_Info reads them by index.
                XmlNode Command = doc.CreateElement("COMMAND");
                // The frame is stored as hex pairs joined by ';', for example "3A;01;00;3B".
                // ConvertCommand2ByteArray parses it back.
                Command.InnerText = Convert_ByteArray2String(comando);
                Get_Dev_Info.AppendChild(Command);

                XmlNode Get_Dev_Info_Timeout = doc.CreateElement("TIMEOUT");
                // The timeout is in milliseconds. Send_Command_to_Device polls every 10 ms, so
                // 2000 gives about 200 polls for each attempt.
                Get_Dev_Info_Timeout.InnerText = "2000";
                Get_Dev_Info.AppendChild(Get_Dev_Info_Timeout);

                XmlNode Get_Dev_Info_Tries = doc.CreateElement("RETRIES");
                // Three attempts with a 2000 ms timeout keep a caller waiting about 6 seconds when
                // no device answers.
                Get_Dev_Info_Tries.InnerText = "3";
                Get_Dev_Info.AppendChild(Get_Dev_Info_Tries);

                // The same local variables are reused for each command block. Each CreateElement
                // makes a new node, so the elements appended earlier are not affected.
                Get_Dev_Info = doc.CreateElement("CONFIG_ENTER");
                Commands.AppendChild(Get_Dev_Info);
                // The checksum is 0x3A + 0x02 + 0x00 = 0x3C, by the same low-byte sum as the first
                // command.
                comando = new byte[] { 0x3A, 0x02, 0x00, 0x3C };

                Command = doc.CreateElement("COMMAND");
                Command.InnerText = Convert_ByteArray2String(comando);
                Get_Dev_Info.AppendChild(Command);

                Get_Dev_Info_Timeout = doc.CreateElement("TIMEOUT");
                Get_Dev_Info_Timeout.InnerText = "2000";
                Get_Dev_Info.AppendChild(Get_Dev_Info_Timeout);

                Get_Dev_Info_Tries = doc.CreateElement("RETRIES");
                Get_Dev_Info_Tries.InnerText = "3";
                Get_Dev_Info.AppendChild(Get_Dev_Info_Tries);

                Get_Dev_Info = doc.CreateElement("CONFIG_EXIT");
                Commands.AppendChild(Get_Dev_Info);
                // The checksum is 0x3A + 0x03 = 0x3D. With a zero length byte, each checksum is
                // 0x3A plus the command code.
                comando = new byte[] { 0x3A, 0x03, 0x00, 0x3D };

                Command = doc.CreateElement("COMMAND");
                Command.InnerText = Convert_ByteArray2String(comando);
                Get_Dev_Info.AppendChild(Command);

                Get_Dev_Info_Timeout = doc.CreateElement("TIMEOUT");
                // CONFIG_EXIT waits 500 ms for each attempt, a quarter of the 2000 ms used for
                // CONFIG_ENTER.
                Get_Dev_Info_Timeout.InnerText = "500";
                Get_Dev_Info.AppendChild(Get_Dev_Info_Timeout);

                Get_Dev_Info_Tries = doc.CreateElement("RETRIES");
                Get_Dev_Info_Tries.InnerText = "3";
                Get_Dev_Info.AppendChild(Get_Dev_Info_Tries);

                Get_Dev_Info = doc.CreateElement("CALIB_ENTER");
                Commands.AppendChild(Get_Dev_Info);
                // The checksum is 0x3A + 0x04 = 0x3E.
                comando = new byte[] { 0x3A, 0x04, 0x00, 0x3E };

                Command = doc.CreateElement("COMMAND");
                Command.InnerText = Convert_ByteArray2String(comando);
                Get_Dev_Info.AppendChild(Command);

                Get_Dev_Info_Timeout = doc.CreateElement("TIMEOUT");
                Get_Dev_Info_Timeout.InnerText = "1000";
                Get_Dev_Info.AppendChild(Get_Dev_Info_Timeout);

                Get_Dev_Info_Tries = doc.CreateElement("RETRIES");
                Get_Dev_Info_Tries.InnerText = "3";
                Get_Dev_Info.AppendChild(Get_Dev_Info_Tries);

                Get_Dev_Info = doc.CreateElement("INCREMENT_PWM4MA");
                Commands.AppendChild(Get_Dev_Info);
                // The checksum is 0x3A + 0x05 = 0x3F.
                comando = new byte[] { 0x3A, 0x05, 0x00, 0x3F };

                Command = doc.CreateElement("COMMAND");
                Command.InnerText = Convert_ByteArray2String(comando);
                Get_Dev_Info.AppendChild(Command);

                Get_Dev_Info_Timeout = doc.CreateElement("TIMEOUT");
                Get_Dev_Info_Timeout.InnerText = "1000";
                Get_Dev_Info.AppendChild(Get_Dev_Info_Timeout);

                Get_Dev_Info_Tries = doc.CreateElement("RETRIES");
                Get_Dev_Info_Tries.InnerText = "3";
                Get_Dev_Info.AppendChild(Get_Dev_Info_Tries);

                Get_Dev_Info = doc.CreateElement("DECREMENT_PWM4MA");
                Commands.AppendChild(Get_Dev_Info);
                // 0x3A + 0x06 = 0x40. The checksum rises by one with each command code as long as
                // the sum stays below 0x100.
                comando = new byte[] { 0x3A, 0x06, 0x00, 0x40 };

                Command = doc.CreateElement("COMMAND");
                Command.InnerText = Convert_ByteArray2String(comando);
                Get_Dev_Info.AppendChild(Command);

                Get_Dev_Info_Timeout = doc.CreateElement("TIMEOUT");
                Get_Dev_Info_Timeout.InnerText = "1000";
                Get_Dev_Info.AppendChild(Get_Dev_Info_Timeout);

                Get_Dev_Info_Tries = doc.CreateElement("RETRIES");
                Get_Dev_Info_Tries.InnerText = "3";
                Get_Dev_Info.AppendChild(Get_Dev_Info_Tries);

                Get_Dev_Info = doc.CreateElement("SAVE_CALIB_4MA");
                Commands.AppendChild(Get_Dev_Info);
                // The checksum is 0x3A + 0x07 = 0x41.
                comando = new byte[] { 0x3A, 0x07, 0x00, 0x41 };

                Command = doc.CreateElement("COMMAND");
                Command.InnerText = Convert_ByteArray2String(comando);
                Get_Dev_Info.AppendChild(Command);

                Get_Dev_Info_Timeout = doc.CreateElement("TIMEOUT");
                Get_Dev_Info_Timeout.InnerText = "1000";
                Get_Dev_Info.AppendChild(Get_Dev_Info_Timeout);

                Get_Dev_Info_Tries = doc.CreateElement("RETRIES");
                Get_Dev_Info_Tries.InnerText = "3";
                Get_Dev_Info.AppendChild(Get_Dev_Info_Tries);

                Get_Dev_Info = doc.CreateElement("CALIB_EXIT");
                Commands.AppendChild(Get_Dev_Info);
                // The checksum is 0x3A + 0x08 = 0x42.
                comando = new byte[] { 0x3A, 0x08, 0x00, 0x42 };

                Command = doc.CreateElement("COMMAND");
                Command.InnerText = Convert_ByteArray2String(comando);
                Get_Dev_Info.AppendChild(Command);

                Get_Dev_Info_Timeout = doc.CreateElement("TIMEOUT");
                Get_Dev_Info_Timeout.InnerText = "500";
                Get_Dev_Info.AppendChild(Get_Dev_Info_Timeout);

                Get_Dev_Info_Tries = doc.CreateElement("RETRIES");
                Get_Dev_Info_Tries.InnerText = "3";
                Get_Dev_Info.AppendChild(Get_Dev_Info_Tries);

                Get_Dev_Info = doc.CreateElement("GET_TOTAL_INFO");
                Commands.AppendChild(Get_Dev_Info);
                // The checksum is 0x3A + 0x09 = 0x43.
                comando = new byte[] { 0x3A, 0x09, 0x00, 0x43 };

                Command = doc.CreateElement("COMMAND");
                Command.InnerText = Convert_ByteArray2String(comando);
                Get_Dev_Info.AppendChild(Command);

                Get_Dev_Info_Timeout = doc.CreateElement("TIMEOUT");
                // GET_TOTAL_INFO and SEND_CONFIG get the longest timeout, 3000 ms, because their
                // frames carry the whole configuration block.
                Get_Dev_Info_Timeout.InnerText = "3000";
                Get_Dev_Info.AppendChild(Get_Dev_Info_Timeout);

                Get_Dev_Info_Tries = doc.CreateElement("RETRIES");
                Get_Dev_Info_Tries.InnerText = "3";
                Get_Dev_Info.AppendChild(Get_Dev_Info_Tries);

                Get_Dev_Info = doc.CreateElement("SEND_CONFIG");
                Commands.AppendChild(Get_Dev_Info);
                // Only the start byte and command code are stored for SEND_CONFIG.
                // Send_Configuration_to_Device uses these two bytes as a header and adds the
                // length, payload and checksum itself.
                comando = new byte[] { 0x3A, 0x0A };

                Command = doc.CreateElement("COMMAND");
                Command.InnerText = Convert_ByteArray2String(comando);
                Get_Dev_Info.AppendChild(Command);

                Get_Dev_Info_Timeout = doc.CreateElement("TIMEOUT");
                Get_Dev_Info_Timeout.InnerText = "3000";
                Get_Dev_Info.AppendChild(Get_Dev_Info_Timeout);

                Get_Dev_Info_Tries = doc.CreateElement("RETRIES");
                Get_Dev_Info_Tries.InnerText = "3";
                Get_Dev_Info.AppendChild(Get_Dev_Info_Tries);

                Get_Dev_Info = doc.CreateElement("GET_TEMP");
                Commands.AppendChild(Get_Dev_Info);
                // The checksum is 0x3A + 0x0B = 0x45.
                comando = new byte[] { 0x3A, 0x0B, 0x00, 0x45 };

                Command = doc.CreateElement("COMMAND");
                Command.InnerText = Convert_ByteArray2String(comando);
                Get_Dev_Info.AppendChild(Command);

                Get_Dev_Info_Timeout = doc.CreateElement("TIMEOUT");
                Get_Dev_Info_Timeout.InnerText = "2000";
                Get_Dev_Info.AppendChild(Get_Dev_Info_Timeout);

                Get_Dev_Info_Tries = doc.CreateElement("RETRIES");
                Get_Dev_Info_Tries.InnerText = "3";
                Get_Dev_Info.AppendChild(Get_Dev_Info_Tries);

                Get_Dev_Info = doc.CreateElement("GET_TEMP_CONT");
                Commands.AppendChild(Get_Dev_Info);
                // The checksum is 0x3A + 0x0C = 0x46.
                comando = new byte[] { 0x3A, 0x0C, 0x00, 0x46 };

                Command = doc.CreateElement("COMMAND");
                Command.InnerText = Convert_ByteArray2String(comando);
                Get_Dev_Info.AppendChild(Command);

                Get_Dev_Info_Timeout = doc.CreateElement("TIMEOUT");
                Get_Dev_Info_Timeout.InnerText = "1000";
                Get_Dev_Info.AppendChild(Get_Dev_Info_Timeout);

                Get_Dev_Info_Tries = doc.CreateElement("RETRIES");
                Get_Dev_Info_Tries.InnerText = "3";
                Get_Dev_Info.AppendChild(Get_Dev_Info_Tries);

                Get_Dev_Info = doc.CreateElement("STOP_TEMP");
                Commands.AppendChild(Get_Dev_Info);

                // The checksum is 0x3A + 0x0D = 0x47.
                comando = new byte[] { 0x3A, 0x0D, 0x00, 0x47 };

                Command = doc.CreateElement("COMMAND");
                Command.InnerText = Convert_ByteArray2String(comando);
                Get_Dev_Info.AppendChild(Command);

                Get_Dev_Info_Timeout = doc.CreateElement("TIMEOUT");
                Get_Dev_Info_Timeout.InnerText = "500";
                Get_Dev_Info.AppendChild(Get_Dev_Info_Timeout);

                Get_Dev_Info_Tries = doc.CreateElement("RETRIES");
                Get_Dev_Info_Tries.InnerText = "3";
                Get_Dev_Info.AppendChild(Get_Dev_Info_Tries);

                Get_Dev_Info = doc.CreateElement("INCREMENT_PWM20MA");
                Commands.AppendChild(Get_Dev_Info);
                // The checksum is 0x3A + 0x0E = 0x48.
                comando = new byte[] { 0x3A, 0x0E, 0x00, 0x48 };

                Command = doc.CreateElement("COMMAND");
                Command.InnerText = Convert_ByteArray2String(comando);
                Get_Dev_Info.AppendChild(Command);

                Get_Dev_Info_Timeout = doc.CreateElement("TIMEOUT");
                Get_Dev_Info_Timeout.InnerText = "500";
                Get_Dev_Info.AppendChild(Get_Dev_Info_Timeout);

                Get_Dev_Info_Tries = doc.CreateElement("RETRIES");
                Get_Dev_Info_Tries.InnerText = "3";
                Get_Dev_Info.AppendChild(Get_Dev_Info_Tries);

                Get_Dev_Info = doc.CreateElement("DECREMENT_PWM20MA");
                Commands.AppendChild(Get_Dev_Info);
                // The checksum is 0x3A + 0x0F = 0x49.
                comando = new byte[] { 0x3A, 0x0F, 0x00, 0x49 };

                Command = doc.CreateElement("COMMAND");
                Command.InnerText = Convert_ByteArray2String(comando);
                Get_Dev_Info.AppendChild(Command);

                Get_Dev_Info_Timeout = doc.CreateElement("TIMEOUT");
                Get_Dev_Info_Timeout.InnerText = "500";
                Get_Dev_Info.AppendChild(Get_Dev_Info_Timeout);

                Get_Dev_Info_Tries = doc.CreateElement("RETRIES");
                Get_Dev_Info_Tries.InnerText = "3";
                Get_Dev_Info.AppendChild(Get_Dev_Info_Tries);

                Get_Dev_Info = doc.CreateElement("SAVE_CALIB_20MA");
                Commands.AppendChild(Get_Dev_Info);
                // The checksum is 0x3A + 0x10 = 0x4A.
                comando = new byte[] { 0x3A, 0x10, 0x00, 0x4A };

                Command = doc.CreateElement("COMMAND");
                Command.InnerText = Convert_ByteArray2String(comando);
                Get_Dev_Info.AppendChild(Command);

                Get_Dev_Info_Timeout = doc.CreateElement("TIMEOUT");
                Get_Dev_Info_Timeout.InnerText = "1000";
                Get_Dev_Info.AppendChild(Get_Dev_Info_Timeout);

                Get_Dev_Info_Tries = doc.CreateElement("RETRIES");
                Get_Dev_Info_Tries.InnerText = "3";
                Get_Dev_Info.AppendChild(Get_Dev_Info_Tries);

                Get_Dev_Info = doc.CreateElement("SAVE_USER_IDS");
                Commands.AppendChild(Get_Dev_Info);
                // This command is also stored with two bytes only, as a header for a variable
                // payload.
                comando = new byte[] { 0x3A, 0x11 };

                Command = doc.CreateElement("COMMAND");
                Command.InnerText = Convert_ByteArray2String(comando);
                Get_Dev_Info.AppendChild(Command);

                Get_Dev_Info_Timeout = doc.CreateElement("TIMEOUT");
                Get_Dev_Info_Timeout.InnerText = "500";
                Get_Dev_Info.AppendChild(Get_Dev_Info_Timeout);

                Get_Dev_Info_Tries = doc.CreateElement("RETRIES");
                Get_Dev_Info_Tries.InnerText = "3";
                Get_Dev_Info.AppendChild(Get_Dev_Info_Tries);

                Get_Dev_Info = doc.CreateElement("READ_USER_IDS");
                Commands.AppendChild(Get_Dev_Info);
                // The checksum is 0x3A + 0x12 = 0x4C.
                comando = new byte[] { 0x3A, 0x12, 0x00, 0x4C };

                Command = doc.CreateElement("COMMAND");
                Command.InnerText = Convert_ByteArray2String(comando);
                Get_Dev_Info.AppendChild(Command);

                Get_Dev_Info_Timeout = doc.CreateElement("TIMEOUT");
                Get_Dev_Info_Timeout.InnerText = "500";
                Get_Dev_Info.AppendChild(Get_Dev_Info_Timeout);

                Get_Dev_Info_Tries = doc.CreateElement("RETRIES");
                Get_Dev_Info_Tries.InnerText = "3";
                Get_Dev_Info.AppendChild(Get_Dev_Info_Tries);

                Get_Dev_Info = doc.CreateElement("MEASURE_RES_CABLE");
                Commands.AppendChild(Get_Dev_Info);
                // The checksum is 0x3A + 0x13 = 0x4D. This command gets a 2000 ms timeout.
                comando = new byte[] { 0x3A, 0x13, 0x00, 0x4D };

                Command = doc.CreateElement("COMMAND");
                Command.InnerText = Convert_ByteArray2String(comando);
                Get_Dev_Info.AppendChild(Command);

                Get_Dev_Info_Timeout = doc.CreateElement("TIMEOUT");
                Get_Dev_Info_Timeout.InnerText = "2000";
                Get_Dev_Info.AppendChild(Get_Dev_Info_Timeout);

                Get_Dev_Info_Tries = doc.CreateElement("RETRIES");
                Get_Dev_Info_Tries.InnerText = "3";
                Get_Dev_Info.AppendChild(Get_Dev_Info_Tries);

                Get_Dev_Info = doc.CreateElement("WRITE_TEST_RESULT");
                Commands.AppendChild(Get_Dev_Info);
                // The checksum is 0x3A + 0x14 = 0x4E.
                comando = new byte[] { 0x3A, 0x14, 0x00, 0x4E };

                Command = doc.CreateElement("COMMAND");
                Command.InnerText = Convert_ByteArray2String(comando);
                Get_Dev_Info.AppendChild(Command);

                Get_Dev_Info_Timeout = doc.CreateElement("TIMEOUT");
                Get_Dev_Info_Timeout.InnerText = "500";
                Get_Dev_Info.AppendChild(Get_Dev_Info_Timeout);

                Get_Dev_Info_Tries = doc.CreateElement("RETRIES");
                Get_Dev_Info_Tries.InnerText = "3";
                Get_Dev_Info.AppendChild(Get_Dev_Info_Tries);

                Get_Dev_Info = doc.CreateElement("WRITE_TEST_DATE");
                Commands.AppendChild(Get_Dev_Info);
                // Like SEND_CONFIG, this is stored as a two-byte header with no length byte and no
                // checksum.
                comando = new byte[] { 0x3A, 0x15 };

                Command = doc.CreateElement("COMMAND");
                Command.InnerText = Convert_ByteArray2String(comando);
                Get_Dev_Info.AppendChild(Command);

                Get_Dev_Info_Timeout = doc.CreateElement("TIMEOUT");
                Get_Dev_Info_Timeout.InnerText = "500";
                Get_Dev_Info.AppendChild(Get_Dev_Info_Timeout);

                Get_Dev_Info_Tries = doc.CreateElement("RETRIES");
                Get_Dev_Info_Tries.InnerText = "3";
                Get_Dev_Info.AppendChild(Get_Dev_Info_Tries);

                Get_Dev_Info = doc.CreateElement("CALIB_VOLTAGE_REF");
                Commands.AppendChild(Get_Dev_Info);
                // The checksum is 0x3A + 0x16 = 0x50.
                comando = new byte[] { 0x3A, 0x16, 0x00, 0x50 };

                Command = doc.CreateElement("COMMAND");
                Command.InnerText = Convert_ByteArray2String(comando);
                Get_Dev_Info.AppendChild(Command);

                Get_Dev_Info_Timeout = doc.CreateElement("TIMEOUT");
                Get_Dev_Info_Timeout.InnerText = "1000";
                Get_Dev_Info.AppendChild(Get_Dev_Info_Timeout);

                Get_Dev_Info_Tries = doc.CreateElement("RETRIES");
                Get_Dev_Info_Tries.InnerText = "3";
                Get_Dev_Info.AppendChild(Get_Dev_Info_Tries);

                Get_Dev_Info = doc.CreateElement("LOAD_DEFAULT");
                Commands.AppendChild(Get_Dev_Info);

                // The checksum is 0x3A + 0x17 = 0x51.
                comando = new byte[] { 0x3A, 0x17, 0x00, 0x51 };

                Command = doc.CreateElement("COMMAND");
                Command.InnerText = Convert_ByteArray2String(comando);
                Get_Dev_Info.AppendChild(Command);
                Get_Dev_Info_Timeout = doc.CreateElement("TIMEOUT");
                Get_Dev_Info_Timeout.InnerText = "1000";
                Get_Dev_Info.AppendChild(Get_Dev_Info_Timeout);

                Get_Dev_Info_Tries = doc.CreateElement("RETRIES");
                Get_Dev_Info_Tries.InnerText = "3";
                Get_Dev_Info.AppendChild(Get_Dev_Info_Tries);

                // The document is saved with a UTF-16 declaration, which the XmlDocument loads in
                // the other methods read back.
                doc.Save(FileName);
            }
            catch (Exception ex)
            {
                // A failure here is only reported to the user. Later reads of a missing file fall
                // back to each reader's defaults.
                MessageBox.Show(ex.Message, "Creating Settings.xml", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
        }

        /// <summary>
        /// Writes the English interface text, keyed by element name. Get_Translation_Phrase looks
        /// up these keys under ROOT.
        /// </summary>
        private void Create_English_File(string FileName)
        {
            // Any exception while checking, deleting, building or saving is reported by the catch,
            // and the method then returns without a file written.
            try
            {
                if (File.Exists(FileName))
                {
                    // This is the same version test as for the settings file. A match keeps any
                    // edits made to the text by hand, and a mismatch replaces them.
                    if (AssemblyVersion == Get_Version_File(FileName))
                    {
                        return;
                    }
                    File.Delete(FileName);
                }

                /*************Create language settings XML file****************/
                XmlDocument doc = new XmlDocument();

                // The language files use the same UTF-16 declaration as the settings file, so
                // their accented text is stored without escaping.
                XmlNode xmlDeclaration = doc.CreateXmlDeclaration("1.0", "UTF-16", null);
                doc.AppendChild(xmlDeclaration);

                XmlNode Root = doc.CreateElement("ROOT");
                doc.AppendChild(Root);

                XmlNode AssVersion = doc.CreateElement("VERSION");
                AssVersion.InnerText = AssemblyVersion;
                Root.AppendChild(AssVersion);

                // Every phrase is a direct child of ROOT. Get_Translation_Phrase scans only that
                // level, so a key nested deeper would not be found.
                XmlNode area = doc.CreateElement("FILE");
                area.InnerText = "File";
                Root.AppendChild(area);

                XmlNode OpenConfig = doc.CreateElement("OPEN_CONFIG");
                OpenConfig.InnerText = "Open";
                Root.AppendChild(OpenConfig);

                XmlNode SaveConfig = doc.CreateElement("SAVE_CONFIG");
                SaveConfig.InnerText = "Save";
                Root.AppendChild(SaveConfig);

                XmlNode SaveAsConfig = doc.CreateElement("SAVE_CONFIG_AS");
                SaveAsConfig.InnerText = "Save As";
                Root.AppendChild(SaveAsConfig);

                XmlNode Close = doc.CreateElement("CLOSE");
                Close.InnerText = "End";
                Root.AppendChild(Close);

                XmlNode area1 = doc.CreateElement("TOOLS");
                area1.InnerText = "Tools";
                Root.AppendChild(area1);

                // The C# variable names do not matter. Only the name given to CreateElement is the
                // lookup key.
                XmlNode SerialPort = doc.CreateElement("GET_CONFIG");
                SerialPort.InnerText = "Read Configuration";
                Root.AppendChild(SerialPort);

                XmlNode ChangeLanguage = doc.CreateElement("SEND_CONFIG");
                ChangeLanguage.InnerText = "Write Configuration";
                Root.AppendChild(ChangeLanguage);

                XmlNode SearchConnect = doc.CreateElement("SEARCH_CONNECT");
                SearchConnect.InnerText = "Search and Connect";
                Root.AppendChild(SearchConnect);

                XmlNode Themes = doc.CreateElement("THEMES");
                Themes.InnerText = "Themes";
                Root.AppendChild(Themes);

                XmlNode SerialPort1 = doc.CreateElement("SERIAL_CONFIG");
                SerialPort1.InnerText = "Serial Port Configuration";
                Root.AppendChild(SerialPort1);

                XmlNode TransmitterCalibration = doc.CreateElement("TRANS_CALIB");
                TransmitterCalibration.InnerText = "Transmitter Calibration";
                Root.AppendChild(TransmitterCalibration);

                XmlNode Configuration = doc.CreateElement("CONFIGURATION");
                Configuration.InnerText = "Configuration";
                Root.AppendChild(Configuration);

                XmlNode TransmitterDescription = doc.CreateElement("TRANS_DESCRI");
                TransmitterDescription.InnerText = "Transmitter Description";
                Root.AppendChild(TransmitterDescription);

                XmlNode TransmitterRefresh = doc.CreateElement("REFRESH_TIME");
                TransmitterRefresh.InnerText = "Refresh Time";
                Root.AppendChild(TransmitterRefresh);

                XmlNode SensorType = doc.CreateElement("SENSOR_TYPE");
                SensorType.InnerText = "Sensor Type";
                Root.AppendChild(SensorType);

                XmlNode InputConfigs = doc.CreateElement("INPUT_CONFIG");
                InputConfigs.InnerText = "Input Configurations";
                Root.AppendChild(InputConfigs);

                XmlNode OutputConfigs = doc.CreateElement("OUTPUT_CONFIG");
                OutputConfigs.InnerText = "Output Configurations";
                Root.AppendChild(OutputConfigs);

                XmlNode TempMin = doc.CreateElement("TEMP_MIN");
                TempMin.InnerText = "Temperature Min.";
                Root.AppendChild(TempMin);

                XmlNode TempMax = doc.CreateElement("TEMP_MAX");
                TempMax.InnerText = "Temperature Max.";
                Root.AppendChild(TempMax);

                XmlNode UnitDegrees = doc.CreateElement("UNIT_DEGREES");
                // The degree sign is stored as ordinary text in the element.
                UnitDegrees.InnerText = "ºC";
                Root.AppendChild(UnitDegrees);

                XmlNode WiresNumber = doc.CreateElement("WIRES_NUMBER");
                WiresNumber.InnerText = "Wires Number";
                Root.AppendChild(WiresNumber);

                XmlNode ResistWires = doc.CreateElement("RESIST_WIRES");
                ResistWires.InnerText = "Resistance of the Wires";
                Root.AppendChild(ResistWires);

                XmlNode Measure = doc.CreateElement("MEASURE");
                Measure.InnerText = "Measure";
                Root.AppendChild(Measure);

                XmlNode CurrentMax = doc.CreateElement("CURRENT_MAX");
                CurrentMax.InnerText = "Current Max.";
                Root.AppendChild(CurrentMax);

                XmlNode CurrentMin = doc.CreateElement("CURRENT_MIN");
                CurrentMin.InnerText = "Current Min.";
                Root.AppendChild(CurrentMin);

                XmlNode InvertOutput = doc.CreateElement("INVERT_OUTPUT");
                InvertOutput.InnerText = "Invert Output";
                Root.AppendChild(InvertOutput);

                XmlNode CurrentDown = doc.CreateElement("DOWN_ERROR");
                CurrentDown.InnerText = "Lower Limit";
                Root.AppendChild(CurrentDown);

                XmlNode CurrentUp = doc.CreateElement("UP_ERROR");
                CurrentUp.InnerText = "Upper Limit";
                Root.AppendChild(CurrentUp);

                XmlNode Namur = doc.CreateElement("NAMUR_STANDARD");
                Namur.InnerText = "Namur NE43";
                Root.AppendChild(Namur);

                XmlNode Units = doc.CreateElement("CURRENT_UNITS");
                Units.InnerText = "mA";
                Root.AppendChild(Units);

                // The sensor names are also keys. Get_Temperature_Limits matches the displayed
                // text back to one of these element names.
                XmlNode PT100 = doc.CreateElement("PT100");
                PT100.InnerText = "PT100";
                Root.AppendChild(PT100);

                XmlNode PT500 = doc.CreateElement("PT500");
                PT500.InnerText = "PT500";
                Root.AppendChild(PT500);

                XmlNode PT1000 = doc.CreateElement("PT1000");
                PT1000.InnerText = "PT1000";
                Root.AppendChild(PT1000);

                XmlNode NI100 = doc.CreateElement("NI100");
                NI100.InnerText = "NI100";
                Root.AppendChild(NI100);

                XmlNode NI500 = doc.CreateElement("NI500");
                NI500.InnerText = "NI500";
                Root.AppendChild(NI500);

                XmlNode NI1000 = doc.CreateElement("NI1000");
                NI1000.InnerText = "NI1000";
                Root.AppendChild(NI1000);

                XmlNode TermocoupleJ = doc.CreateElement("THERMOCOUPLE_J");
                TermocoupleJ.InnerText = "Thermocouple J";
                Root.AppendChild(TermocoupleJ);

                XmlNode TermocoupleK = doc.CreateElement("THERMOCOUPLE_K");
                TermocoupleK.InnerText = "Thermocouple K";
                Root.AppendChild(TermocoupleK);

                XmlNode TermocoupleS = doc.CreateElement("THERMOCOUPLE_S");
                TermocoupleS.InnerText = "Thermocouple S";
                Root.AppendChild(TermocoupleS);

                XmlNode TermocoupleR = doc.CreateElement("THERMOCOUPLE_R");
                TermocoupleR.InnerText = "Thermocouple R";
                Root.AppendChild(TermocoupleR);

                XmlNode TermocoupleT = doc.CreateElement("THERMOCOUPLE_T");
                TermocoupleT.InnerText = "Thermocouple T";
                Root.AppendChild(TermocoupleT);

                XmlNode TermocoupleB = doc.CreateElement("THERMOCOUPLE_B");
                TermocoupleB.InnerText = "Thermocouple B";
                Root.AppendChild(TermocoupleB);

                XmlNode TermocoupleN = doc.CreateElement("THERMOCOUPLE_N");
                TermocoupleN.InnerText = "Thermocouple N";
                Root.AppendChild(TermocoupleN);

                XmlNode TermocoupleE = doc.CreateElement("THERMOCOUPLE_E");
                TermocoupleE.InnerText = "Thermocouple E";
                Root.AppendChild(TermocoupleE);

                // NTC, PTC and the two linear keys sit beside the RTD and thermocouple names, so
                // any of them can be listed in PROBES and translated.
                XmlNode NTC = doc.CreateElement("NTC");
                NTC.InnerText = "NTC";
                Root.AppendChild(NTC);

                XmlNode PTC = doc.CreateElement("PTC");
                PTC.InnerText = "PTC";
                Root.AppendChild(PTC);

                XmlNode Linear = doc.CreateElement("LINEAR_RESISTANCE");
                Linear.InnerText = "Linear Resistance";
                Root.AppendChild(Linear);

                XmlNode LinearMv = doc.CreateElement("LINEAR_MV");
                LinearMv.InnerText = "Linear mV";
                Root.AppendChild(LinearMv);

                XmlNode OHMS_Units = doc.CreateElement("OHMS_UNITS");
                OHMS_Units.InnerText = "ohms";
                Root.AppendChild(OHMS_Units);

                // These three keys equal the Number_Wires member names, so an enum value's
                // ToString() can be used directly as the lookup key.
                XmlNode TwoWires = doc.CreateElement("TWO_WIRES");
                TwoWires.InnerText = "2 Wires";
                Root.AppendChild(TwoWires);

                XmlNode ThreeWires = doc.CreateElement("THREE_WIRES");
                ThreeWires.InnerText = "3 Wires";
                Root.AppendChild(ThreeWires);

                XmlNode FourWires = doc.CreateElement("FOUR_WIRES");
                FourWires.InnerText = "4 Wires";
                Root.AppendChild(FourWires);

                XmlNode Start = doc.CreateElement("START");
                Start.InnerText = "Start";
                Root.AppendChild(Start);

                XmlNode ReStart = doc.CreateElement("RESTART");
                ReStart.InnerText = "ReStart";
                Root.AppendChild(ReStart);

                XmlNode AdjustCurrent = doc.CreateElement("ADJUST_CURRENT");
                AdjustCurrent.InnerText = "Adjust Current";
                Root.AppendChild(AdjustCurrent);

                XmlNode Increment = doc.CreateElement("INCREMENT");
                Increment.InnerText = "Increment";
                Root.AppendChild(Increment);

                XmlNode Decrement = doc.CreateElement("DECREMENT");
                Decrement.InnerText = "Decrement";
                Root.AppendChild(Decrement);

                XmlNode Comandos = doc.CreateElement("COMMANDS");
                Comandos.InnerText = "Commands";
                Root.AppendChild(Comandos);

                XmlNode Save = doc.CreateElement("SAVE");
                Save.InnerText = "Save";
                Root.AppendChild(Save);

                // The success and failure messages come in pairs with _NOT_ in the failure key.
                XmlNode CurrIncremented = doc.CreateElement("CURRENT_INCREMENTED");
                CurrIncremented.InnerText = "Current Incremented";
                Root.AppendChild(CurrIncremented);

                XmlNode CurrNotIncremented = doc.CreateElement("CURRENT_NOT_INCREMENTED");
                CurrNotIncremented.InnerText = "Current Not Incremented. Please Retry...";
                Root.AppendChild(CurrNotIncremented);

                XmlNode CurrDecremented = doc.CreateElement("CURRENT_DECREMENTED");
                CurrDecremented.InnerText = "Current Decremented";
                Root.AppendChild(CurrDecremented);

                XmlNode CurrNotDecremented = doc.CreateElement("CURRENT_NOT_DECREMENTED");
                CurrNotDecremented.InnerText = "Current Not Decremented. Please Retry...";
                Root.AppendChild(CurrNotDecremented);

                XmlNode CalibStarted = doc.CreateElement("CALIB_STARTED");
                CalibStarted.InnerText = "Calibration Started";
                Root.AppendChild(CalibStarted);

                XmlNode CalibNotStarted = doc.CreateElement("CALIB_NOT_STARTED");
                CalibNotStarted.InnerText = "Calibration Not Started. Please Retry...";
                Root.AppendChild(CalibNotStarted);

                XmlNode CalibSaved = doc.CreateElement("CALIB_SAVED");
                CalibSaved.InnerText = "Calibration Saved";
                Root.AppendChild(CalibSaved);

                XmlNode CalibNotSaved = doc.CreateElement("CALIB_NOT_SAVED");
                CalibNotSaved.InnerText = "Calibration Not Saved. Please Retry...";
                Root.AppendChild(CalibNotSaved);

                XmlNode CalibEnded = doc.CreateElement("CALIB_ENDED");
                CalibEnded.InnerText = "Calibration donne";
                Root.AppendChild(CalibEnded);

                XmlNode CalibNotEnded = doc.CreateElement("CALIB_NOT_ENDED");
                CalibNotEnded.InnerText = "Calibration not ended. Please retry...";
                Root.AppendChild(CalibNotEnded);

                XmlNode CalibStep1 = doc.CreateElement("CALIB_STEP_1");
                CalibStep1.InnerText = "Step 1 of 2 - Calibrating 4mA";
                Root.AppendChild(CalibStep1);

                XmlNode CalibStep2 = doc.CreateElement("CALIB_STEP_2");
                CalibStep2.InnerText = "Step 2 of 2 - Calibrating 20mA";
                Root.AppendChild(CalibStep2);

                XmlNode Offset = doc.CreateElement("CURRENT_OFFSET");
                Offset.InnerText = "Current Offset";
                Root.AppendChild(Offset);

                XmlNode Milivolts = doc.CreateElement("MILIVOLTS");
                Milivolts.InnerText = "mV";
                Root.AppendChild(Milivolts);

                XmlNode ResistanceMax = doc.CreateElement("RES_MAX");
                ResistanceMax.InnerText = "Resistance Max.";
                Root.AppendChild(ResistanceMax);

                XmlNode ResistanceMin = doc.CreateElement("RES_MIN");
                ResistanceMin.InnerText = "Resistance Min.";
                Root.AppendChild(ResistanceMin);

                XmlNode MiliVoltsMax = doc.CreateElement("TENS_MAX");
                MiliVoltsMax.InnerText = "Tension Max.";
                Root.AppendChild(MiliVoltsMax);

                XmlNode MiliVoltsMin = doc.CreateElement("TENS_MIN");
                MiliVoltsMin.InnerText = "Tension Min.";
                Root.AppendChild(MiliVoltsMin);

                XmlNode GetTemperature = doc.CreateElement("GET_TEMPERATURE");
                GetTemperature.InnerText = "Read Temperature";
                Root.AppendChild(GetTemperature);

                XmlNode GetMiliVolts = doc.CreateElement("GET_MILIVOLTS");
                GetMiliVolts.InnerText = "Read MiliVolts";
                Root.AppendChild(GetMiliVolts);

                XmlNode GetResistance = doc.CreateElement("GET_RESISTANCE");
                GetResistance.InnerText = "Read Resistance";
                Root.AppendChild(GetResistance);

                XmlNode WarningTitle = doc.CreateElement("WARNING");
                WarningTitle.InnerText = "Warning";
                Root.AppendChild(WarningTitle);

                // This key shares its name with a command, but it lives in the language file, so
                // it does not clash with the entry in COMMANDS.
                XmlNode WarningText_GetDevInfo = doc.CreateElement("GET_DEVICE_INFO");
                WarningText_GetDevInfo.InnerText = "No device found. Please verify if your device is connected correctly. If the problem persist, please contact your product supplier.";
                Root.AppendChild(WarningText_GetDevInfo);

                // Send_Configuration_to_Device's catch looks up this key and shows its text before
                // the exception message.
                XmlNode WarningText_SendConfig = doc.CreateElement("SEND_CONFIG");
                WarningText_SendConfig.InnerText = "Sending configuration failed. Please retry. If the problem persist, please contact your product supplier.";
                Root.AppendChild(WarningText_SendConfig);

                XmlNode ComunicationError = doc.CreateElement("COMUNICATION_ERROR");
                ComunicationError.InnerText = "Comunication Error.";
                Root.AppendChild(ComunicationError);

                XmlNode BTN_Connect = doc.CreateElement("BTN_CONNECT");
                BTN_Connect.InnerText = "Connect";
                Root.AppendChild(BTN_Connect);

                XmlNode BTN_Read = doc.CreateElement("BTN_READ");
                BTN_Read.InnerText = "Read Device";
                Root.AppendChild(BTN_Read);

                XmlNode BTN_Write = doc.CreateElement("BTN_WRITE");
                BTN_Write.InnerText = "Write Device";
                Root.AppendChild(BTN_Write);

                XmlNode BTN_Pdf = doc.CreateElement("BTN_PDF");
                BTN_Pdf.InnerText = "Report";
                Root.AppendChild(BTN_Pdf);

                XmlNode BTN_LoadDefault = doc.CreateElement("BTN_LOAD_DEF");
                BTN_LoadDefault.InnerText = "Load Default";
                Root.AppendChild(BTN_LoadDefault);

                XmlNode BTN_Calibr = doc.CreateElement("BTN_CALIB");
                BTN_Calibr.InnerText = "Calibration";
                Root.AppendChild(BTN_Calibr);

                XmlNode Parameter = doc.CreateElement("PARAMETER");
                Parameter.InnerText = "Limits: ";
                Root.AppendChild(Parameter);

                // MAXIMUM and MAXIMUM_A have the same English text. The Portuguese and Spanish
                // files give them different gender endings, which is why both keys exist.
                XmlNode Max = doc.CreateElement("MAXIMUM");
                Max.InnerText = "Maximum: ";
                Root.AppendChild(Max);

                XmlNode Maximum = doc.CreateElement("MAXIMUM_A");
                Maximum.InnerText = "Maximum: ";
                Root.AppendChild(Maximum);

                XmlNode Min = doc.CreateElement("MINIMUM");
                Min.InnerText = "Minimum: ";
                Root.AppendChild(Min);

                XmlNode Minimum = doc.CreateElement("MINIMUM_A");
                Minimum.InnerText = "Minimum: ";
                Root.AppendChild(Minimum);

                XmlNode Tool_Open = doc.CreateElement("TOOLTIP_OPEN");
                Tool_Open.InnerText = "Click to open a saved configuration";
                Root.AppendChild(Tool_Open);

                XmlNode Tool_Save= doc.CreateElement("TOOLTIP_SAVE");
                Tool_Save.InnerText = "Click to save the current configuration";
                Root.AppendChild(Tool_Save);

                XmlNode Tool_SaveAs = doc.CreateElement("TOOLTIP_SAVE_AS");
                Tool_SaveAs.InnerText = "Click to save the current configuration at diferent file";
                Root.AppendChild(Tool_SaveAs);

                XmlNode Tool_READ = doc.CreateElement("TOOLTIP_READ");
                Tool_READ.InnerText = "Click to read configurations from the device";
                Root.AppendChild(Tool_READ);

                XmlNode Tool_Write = doc.CreateElement("TOOLTIP_WRITE");
                Tool_Write.InnerText = "Click to write configurations to device";
                Root.AppendChild(Tool_Write);

                XmlNode Tool_Pdf = doc.CreateElement("TOOLTIP_PDF");
                Tool_Pdf.InnerText = "Click to generate the configuration PDF report.";
                Root.AppendChild(Tool_Pdf);

                XmlNode Tool_LoadDefault = doc.CreateElement("TOOLTIP_LOAD_DEFAULT");
                Tool_LoadDefault.InnerText = "Click to load default factory settings";
                Root.AppendChild(Tool_LoadDefault);

                XmlNode Tool_DescriTransm = doc.CreateElement("TOOLTIP_DESC");
                Tool_DescriTransm.InnerText = "String descriptor of transmitter";
                Root.AppendChild(Tool_DescriTransm);

                XmlNode Tool_Refresh = doc.CreateElement("TOOLTIP_REFRESH");
                Tool_Refresh.InnerText = "Time in miliseconds to update the Transmitter output";
                Root.AppendChild(Tool_Refresh);

                XmlNode Tool_Sensor = doc.CreateElement("TOOLTIP_SENSOR");
                Tool_Sensor.InnerText = "Choose the temperature sensor";
                Root.AppendChild(Tool_Sensor);

                XmlNode Tool_Temperature = doc.CreateElement("TOOLTIP_TEMPERATURE");
                Tool_Temperature.InnerText = "Operating Temperature range";
                Root.AppendChild(Tool_Temperature);

                XmlNode Tool_Wires = doc.CreateElement("TOOLTIP_WIRES");
                Tool_Wires.InnerText = "Wires number of the temperature sensor";
                Root.AppendChild(Tool_Wires);

                XmlNode Tool_Medir_OHMS = doc.CreateElement("TOOLTIP_OHMS");
                Tool_Medir_OHMS.InnerText = "Click on Measure button to measure the cable resistance.";
                Root.AppendChild(Tool_Medir_OHMS);

                XmlNode Tool_BTN_MEDIR_OHMS = doc.CreateElement("TOOLTIP_BTN_MEASURE_OHMS");
                Tool_BTN_MEDIR_OHMS.InnerText = "Click to measure the cable resistance.";
                Root.AppendChild(Tool_BTN_MEDIR_OHMS);

                XmlNode Tool_BTN_MEDIR_TEMP = doc.CreateElement("TOOLTIP_BTN_MEASURE_TEMP");
                Tool_BTN_MEDIR_TEMP.InnerText = "Click to measure sensor temperature.";
                Root.AppendChild(Tool_BTN_MEDIR_TEMP);

                XmlNode Tool_TXT_TEMP = doc.CreateElement("TOOLTIP_TXT_TEMP");
                Tool_TXT_TEMP.InnerText = "Click on the button to measure sensor temperature.";
                Root.AppendChild(Tool_TXT_TEMP);

                XmlNode Tool_Current = doc.CreateElement("TOOLTIP_CURR");
                Tool_Current.InnerText = "Current Output range";
                Root.AppendChild(Tool_Current);

                XmlNode Tool_Invert = doc.CreateElement("TOOLTIP_INVERT");
                Tool_Invert.InnerText = "Toogle the output current mode.";
                Root.AppendChild(Tool_Invert);

                XmlNode Tool_CurrentOffset = doc.CreateElement("TOOLTIP_CURR_OFFSET");
                Tool_CurrentOffset.InnerText = "Current output offset in mA.";
                Root.AppendChild(Tool_CurrentOffset);

                XmlNode Tool_CurrentError = doc.CreateElement("TOOLTIP_ERROR");
                Tool_CurrentError.InnerText = "Current when sensor is below of the operation range.";
                Root.AppendChild(Tool_CurrentError);

                XmlNode Tool_CurrentErrorUp = doc.CreateElement("TOOLTIP_ERROR_UP");
                Tool_CurrentErrorUp.InnerText = "Current when sensor is above of the operation range.";
                Root.AppendChild(Tool_CurrentErrorUp);

                XmlNode Tool_CurrentLimits = doc.CreateElement("TOOLTIP_CURRENT_LIMIT");
                Tool_CurrentLimits.InnerText = "Output Current limit. Namur NE43 or user define.";
                Root.AppendChild(Tool_CurrentLimits);

                XmlNode Tool_Namur = doc.CreateElement("TOOLTIP_NAMUR");
                Tool_Namur.InnerText = "Output current according to NAMUR NE43 or user define.";
                Root.AppendChild(Tool_Namur);

                XmlNode Tool_DownScaleError = doc.CreateElement("TOOLTIP_DOWNSCALE_ERROR");
                Tool_DownScaleError.InnerText = "Define the current in case of fault error. Lower scale current.";
                Root.AppendChild(Tool_DownScaleError);

                XmlNode Tool_DownScaleError_Up = doc.CreateElement("TOOLTIP_UPSCALE_ERROR");
                Tool_DownScaleError_Up.InnerText = "Define the current in case of fault error. Superior scale current.";
                Root.AppendChild(Tool_DownScaleError_Up);

                // Load_default_settings shows this text when it catches an exception.
                XmlNode loadDefault = doc.CreateElement("LOAD_DEFAULT");
                loadDefault.InnerText = "Loading transmitter settings to default";
                Root.AppendChild(loadDefault);

                XmlNode Tool_Calibracao = doc.CreateElement("TOOLTIP_CALIB");
                Tool_Calibracao.InnerText = "Click to calibrate the transmitter";
                Root.AppendChild(Tool_Calibracao);

                XmlNode Temperature = doc.CreateElement("TEMPERATURE");
                Temperature.InnerText = "Temperature";
                Root.AppendChild(Temperature);

                XmlNode Resistance = doc.CreateElement("RESISTANCE");
                Resistance.InnerText = "Resistance";
                Root.AppendChild(Resistance);

                XmlNode Tension = doc.CreateElement("TENSION");
                Tension.InnerText = "Tension";
                Root.AppendChild(Tension);

                XmlNode Current = doc.CreateElement("CURRENT");
                Current.InnerText = "Current";
                Root.AppendChild(Current);

                XmlNode Continuos = doc.CreateElement("CONTINUOS");
                Continuos.InnerText = "Continuos";
                Root.AppendChild(Continuos);

                XmlNode ErrorLimits = doc.CreateElement("ERROR_LIMITS");
                ErrorLimits.InnerText = "Error Limits";
                Root.AppendChild(ErrorLimits);

                XmlNode UpScale = doc.CreateElement("UPSCALE");
                UpScale.InnerText = "Open circuit error";
                Root.AppendChild(UpScale);

                XmlNode DownScale = doc.CreateElement("DOWNSCALE");
                DownScale.InnerText = "Short circuit error";
                Root.AppendChild(DownScale);

                XmlNode CurrentLimits = doc.CreateElement("CURR_LIMITS");
                CurrentLimits.InnerText = "Current Limits";
                Root.AppendChild(CurrentLimits);

                // Both of these messages refer to configuration files that do not match the model.
                XmlNode Config_File_Error = doc.CreateElement("INVALID_CONFIG");
                Config_File_Error.InnerText = "This file is invalid for this model.";
                Root.AppendChild(Config_File_Error);

                XmlNode File_Corrupt = doc.CreateElement("CORRUPT_FILE");
                File_Corrupt.InnerText = "This file is invalid for this model or is corrupted.";
                Root.AppendChild(File_Corrupt);

                XmlNode Wrong_Device = doc.CreateElement("WRONG_DEVICE");
                Wrong_Device.InnerText = "You are trying to read a different device. Please click on Search and Connect button...";
                Root.AppendChild(Wrong_Device);

                // This is the title text for the report.
                XmlNode Report_Title = doc.CreateElement("REPORT_TITLE");
                Report_Title.InnerText = "PT100 Temperature Transmitter";
                Root.AppendChild(Report_Title);

                XmlNode UnsavedQuestion = doc.CreateElement("UNSAVED_QUESTION");
                UnsavedQuestion.InnerText = "Do you want to save the changes made to";
                Root.AppendChild(UnsavedQuestion);

                XmlNode ADVANCED_OPTIONS = doc.CreateElement("BTN_ADVANCED_OPTIONS");
                ADVANCED_OPTIONS.InnerText = "Advanced Options";
                Root.AppendChild(ADVANCED_OPTIONS);

                XmlNode TOOLTIP_AVANCADAS = doc.CreateElement("TOOLTIP_AVANCADAS");
                TOOLTIP_AVANCADAS.InnerText = "Show advanced options";
                Root.AppendChild(TOOLTIP_AVANCADAS);

                XmlNode BASIC_OPTIONS = doc.CreateElement("BTN_BASIC_OPTIONS");
                BASIC_OPTIONS.InnerText = "Basic Options";
                Root.AppendChild(BASIC_OPTIONS);

                XmlNode TOOLTIP_BASIC_OPTIONS = doc.CreateElement("TOOLTIP_BASIC_OPTIONS");
                TOOLTIP_BASIC_OPTIONS.InnerText = "Show basic options";
                Root.AppendChild(TOOLTIP_BASIC_OPTIONS);

                // The file is written only after all elements are appended, so a failure before
                // this point leaves no new file on disk.
                doc.Save(FileName);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Creating English Language File", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
        }

        /// <summary>
        /// Writes the Portuguese text under the same keys as the English file, so lookups by key
        /// work in every language.
        /// </summary>
        private void Create_Portuguese_File(string FileName)
        {
            try
            {
                // Same version test as the other generated files: a matching VERSION keeps the
                // existing Portuguese file unchanged.
                if (File.Exists(FileName))
                {
                    if (AssemblyVersion == Get_Version_File(FileName))
                    {
                        return;
                    }
                    File.Delete(FileName);
                }

                /*************Create language settings XML file****************/
                XmlDocument doc = new XmlDocument();

                XmlNode xmlDeclaration = doc.CreateXmlDeclaration("1.0", "UTF-16", null);
                doc.AppendChild(xmlDeclaration);

                XmlNode Root = doc.CreateElement("ROOT");
                doc.AppendChild(Root);

                XmlNode AssVersion = doc.CreateElement("VERSION");
                AssVersion.InnerText = AssemblyVersion;
                Root.AppendChild(AssVersion);

                // Lookups are by element name, so keys present in another language but absent from
                // this set return the empty string from Get_Translation_Phrase while Portuguese is
                // selected.
                XmlNode Header = doc.CreateElement("FILE");
                Header.InnerText = "Ficheiro";
                Root.AppendChild(Header);

                XmlNode OpenConfig = doc.CreateElement("OPEN_CONFIG");
                OpenConfig.InnerText = "Abrir";
                Root.AppendChild(OpenConfig);

                XmlNode SaveConfig = doc.CreateElement("SAVE_CONFIG");
                SaveConfig.InnerText = "Guardar";
                Root.AppendChild(SaveConfig);

                XmlNode SaveAsConfig = doc.CreateElement("SAVE_CONFIG_AS");
                SaveAsConfig.InnerText = "Guardar Como...";
                Root.AppendChild(SaveAsConfig);

                XmlNode Close = doc.CreateElement("CLOSE");
                Close.InnerText = "Fechar";
                Root.AppendChild(Close);

                XmlNode Ferramentas = doc.CreateElement("TOOLS");
                Ferramentas.InnerText = "Ferramentas";
                Root.AppendChild(Ferramentas);

                // Shorter labels are used here than in English, for example "Ler" for GET_CONFIG,
                // under the same keys.
                XmlNode SerialPort = doc.CreateElement("GET_CONFIG");
                SerialPort.InnerText = "Ler";
                Root.AppendChild(SerialPort);

                XmlNode ChangeLanguage = doc.CreateElement("SEND_CONFIG");
                ChangeLanguage.InnerText = "Escrever";
                Root.AppendChild(ChangeLanguage);

                XmlNode SearchConnect = doc.CreateElement("SEARCH_CONNECT");
                SearchConnect.InnerText = "Procurar e Ligar";
                Root.AppendChild(SearchConnect);

                XmlNode Configuration = doc.CreateElement("CONFIGURATION");
                Configuration.InnerText = "Configuração";
                Root.AppendChild(Configuration);

                XmlNode TransmitterCalibration = doc.CreateElement("TRANS_CALIB");
                TransmitterCalibration.InnerText = "Calibração Transmissor";
                Root.AppendChild(TransmitterCalibration);

                XmlNode TransmitterDescription = doc.CreateElement("TRANS_DESCRI");
                TransmitterDescription.InnerText = "Identificador";
                Root.AppendChild(TransmitterDescription);

                XmlNode TransmitterRefresh = doc.CreateElement("REFRESH_TIME");
                TransmitterRefresh.InnerText = "Período de Actualização";
                Root.AppendChild(TransmitterRefresh);

                XmlNode SensorType = doc.CreateElement("SENSOR_TYPE");
                SensorType.InnerText = "Tipo de Sensor";
                Root.AppendChild(SensorType);

                XmlNode InputConfigs = doc.CreateElement("INPUT_CONFIG");
                InputConfigs.InnerText = "Configurações de Entrada";
                Root.AppendChild(InputConfigs);

                XmlNode OutputConfigs = doc.CreateElement("OUTPUT_CONFIG");
                OutputConfigs.InnerText = "Configurações de Saída";
                Root.AppendChild(OutputConfigs);

                XmlNode TempMin = doc.CreateElement("TEMP_MIN");
                TempMin.InnerText = "Temperatura Mín.";
                Root.AppendChild(TempMin);

                XmlNode TempMax = doc.CreateElement("TEMP_MAX");
                TempMax.InnerText = "Temperatura Máx.";
                Root.AppendChild(TempMax);

                XmlNode UnitDegrees = doc.CreateElement("UNIT_DEGREES");
                UnitDegrees.InnerText = "ºC";
                Root.AppendChild(UnitDegrees);

                XmlNode WiresNumber = doc.CreateElement("WIRES_NUMBER");
                WiresNumber.InnerText = "Número de Fios";
                Root.AppendChild(WiresNumber);

                XmlNode OHMS_Units = doc.CreateElement("OHMS_UNITS");
                OHMS_Units.InnerText = "ohms";
                Root.AppendChild(OHMS_Units);

                XmlNode ResistWires = doc.CreateElement("RESIST_WIRES");
                ResistWires.InnerText = "Resistência dos fios";
                Root.AppendChild(ResistWires);

                XmlNode Measure = doc.CreateElement("MEASURE");
                Measure.InnerText = "Medir";
                Root.AppendChild(Measure);

                XmlNode CurrentMax = doc.CreateElement("CURRENT_MAX");
                CurrentMax.InnerText = "Corrente Máxima";
                Root.AppendChild(CurrentMax);

                XmlNode CurrentMin = doc.CreateElement("CURRENT_MIN");
                CurrentMin.InnerText = "Corrente Mínima";
                Root.AppendChild(CurrentMin);

                XmlNode InvertOutput = doc.CreateElement("INVERT_OUTPUT");
                InvertOutput.InnerText = "Inverter Saída";
                Root.AppendChild(InvertOutput);

                XmlNode CurrentDown = doc.CreateElement("DOWN_ERROR");
                CurrentDown.InnerText = "Corrente Mínima";
                Root.AppendChild(CurrentDown);

                XmlNode CurrentUp = doc.CreateElement("UP_ERROR");
                CurrentUp.InnerText = "Corrente Máxima";
                Root.AppendChild(CurrentUp);

                XmlNode Namur = doc.CreateElement("NAMUR_STANDARD");
                Namur.InnerText = "Namur NE43";
                Root.AppendChild(Namur);

                XmlNode Units = doc.CreateElement("CURRENT_UNITS");
                Units.InnerText = "mA";
                Root.AppendChild(Units);

                // PT100 is the only sensor key in this file, so with Portuguese selected
                // Get_Temperature_Limits can map back only this sensor's displayed name.
                XmlNode PT100 = doc.CreateElement("PT100");
                PT100.InnerText = "PT100";
                Root.AppendChild(PT100);

                // The wire keys match the Number_Wires member names, as in the English file.
                XmlNode TwoWires = doc.CreateElement("TWO_WIRES");
                TwoWires.InnerText = "2 Fios";
                Root.AppendChild(TwoWires);

                XmlNode ThreeWires = doc.CreateElement("THREE_WIRES");
                ThreeWires.InnerText = "3 Fios";
                Root.AppendChild(ThreeWires);

                XmlNode FourWires = doc.CreateElement("FOUR_WIRES");
                FourWires.InnerText = "4 Fios";
                Root.AppendChild(FourWires);

                XmlNode Start = doc.CreateElement("START");
                Start.InnerText = "Iniciar";
                Root.AppendChild(Start);

                XmlNode ReStart = doc.CreateElement("RESTART");
                ReStart.InnerText = "Reiniciar";
                Root.AppendChild(ReStart);

                XmlNode AdjustCurrent = doc.CreateElement("ADJUST_CURRENT");
                AdjustCurrent.InnerText = "Ajustar Corrente";
                Root.AppendChild(AdjustCurrent);

                XmlNode Increment = doc.CreateElement("INCREMENT");
                Increment.InnerText = "Incrementar";
                Root.AppendChild(Increment);

                XmlNode Decrement = doc.CreateElement("DECREMENT");
                Decrement.InnerText = "Decrementar";
                Root.AppendChild(Decrement);

                XmlNode Comandos = doc.CreateElement("COMMANDS");
                Comandos.InnerText = "Comandos";
                Root.AppendChild(Comandos);

                XmlNode Save = doc.CreateElement("SAVE");
                Save.InnerText = "Guardar";
                Root.AppendChild(Save);

                XmlNode CurrIncremented = doc.CreateElement("CURRENT_INCREMENTED");
                CurrIncremented.InnerText = "Corrente Incrementada";
                Root.AppendChild(CurrIncremented);

                XmlNode CurrNotIncremented = doc.CreateElement("CURRENT_NOT_INCREMENTED");
                CurrNotIncremented.InnerText = "Corrente não foi incrementada. Tente novamente...";
                Root.AppendChild(CurrNotIncremented);

                XmlNode CurrDecremented = doc.CreateElement("CURRENT_DECREMENTED");
                CurrDecremented.InnerText = "Corrente Decrementada";
                Root.AppendChild(CurrDecremented);

                XmlNode CurrNotDecremented = doc.CreateElement("CURRENT_NOT_DECREMENTED");
                CurrNotDecremented.InnerText = "Current não decremented. Tente novamente...";
                Root.AppendChild(CurrNotDecremented);

                XmlNode CalibStarted = doc.CreateElement("CALIB_STARTED");
                CalibStarted.InnerText = "Calibração Guardada";
                Root.AppendChild(CalibStarted);

                XmlNode CalibNotStarted = doc.CreateElement("CALIB_NOT_STARTED");
                CalibNotStarted.InnerText = "Calibração não iniciada. Tente novamente...";
                Root.AppendChild(CalibNotStarted);

                XmlNode CalibSaved = doc.CreateElement("CALIB_SAVED");
                CalibSaved.InnerText = "Calibração guardada";
                Root.AppendChild(CalibSaved);

                XmlNode CalibNotSaved = doc.CreateElement("CALIB_NOT_SAVED");
                CalibNotSaved.InnerText = "Calibração não guardada. Tente novamente...";
                Root.AppendChild(CalibNotSaved);

                XmlNode CalibEnded = doc.CreateElement("CALIB_ENDED");
                CalibEnded.InnerText = "Calibração terminada.";
                Root.AppendChild(CalibEnded);

                XmlNode CalibNotEnded = doc.CreateElement("CALIB_NOT_ENDED");
                CalibNotEnded.InnerText = "Calibração não terminada. Tente novamente...";
                Root.AppendChild(CalibNotEnded);

                XmlNode CalibStep1 = doc.CreateElement("CALIB_STEP_1");
                CalibStep1.InnerText = "Passo 1 de 2 - A calibrar os 4mA";
                Root.AppendChild(CalibStep1);

                XmlNode CalibStep2 = doc.CreateElement("CALIB_STEP_2");
                CalibStep2.InnerText = "Passo 2 de 2 - A calibrar os 19mA";
                Root.AppendChild(CalibStep2);

                // ERROR_CONDITION and the NAMUR and USER scale keys are defined here in the
                // Portuguese and Spanish files.
                XmlNode ErrorWindow = doc.CreateElement("ERROR_CONDITION");
                ErrorWindow.InnerText = "Condição de erro";
                Root.AppendChild(ErrorWindow);

                XmlNode NamurUpScale = doc.CreateElement("NAMUR_UPSCALE");
                NamurUpScale.InnerText = "Namur NE43 Escala Superior";
                Root.AppendChild(NamurUpScale);

                XmlNode NamurDownScale = doc.CreateElement("NAMUR_DOWNSCALE");
                NamurDownScale.InnerText = "Namur NE43 Escala Inferior";
                Root.AppendChild(NamurDownScale);

                XmlNode UserUpScale = doc.CreateElement("USER_UPSCALE");
                UserUpScale.InnerText = "Escala Superior Utilizador";
                Root.AppendChild(UserUpScale);

                XmlNode UserDownScale = doc.CreateElement("USER_DOWNSCALE");
                UserDownScale.InnerText = "Escala Inferior Utilizador";
                Root.AppendChild(UserDownScale);

                XmlNode Offset = doc.CreateElement("CURRENT_OFFSET");
                Offset.InnerText = "Desvio de Corrente";
                Root.AppendChild(Offset);

                XmlNode Milivolts = doc.CreateElement("MILIVOLTS");
                Milivolts.InnerText = "mV";
                Root.AppendChild(Milivolts);

                XmlNode ResistanceMax = doc.CreateElement("RES_MAX");
                ResistanceMax.InnerText = "Resistência Máx.";
                Root.AppendChild(ResistanceMax);

                XmlNode ResistanceMin = doc.CreateElement("RES_MIN");
                ResistanceMin.InnerText = "Resistência Mín.";
                Root.AppendChild(ResistanceMin);

                XmlNode MiliVoltsMax = doc.CreateElement("TENS_MAX");
                MiliVoltsMax.InnerText = "Tensão Máx.";
                Root.AppendChild(MiliVoltsMax);

                XmlNode MiliVoltsMin = doc.CreateElement("TENS_MIN");
                MiliVoltsMin.InnerText = "Tensão Mín.";
                Root.AppendChild(MiliVoltsMin);

                XmlNode GetTemperature = doc.CreateElement("GET_TEMPERATURE");
                GetTemperature.InnerText = "Ler Temperatura";
                Root.AppendChild(GetTemperature);

                XmlNode GetMiliVolts = doc.CreateElement("GET_MILIVOLTS");
                GetMiliVolts.InnerText = "Ler MiliVolts";
                Root.AppendChild(GetMiliVolts);

                XmlNode GetResistance = doc.CreateElement("GET_RESISTANCE");
                GetResistance.InnerText = "Ler Resistência";
                Root.AppendChild(GetResistance);

                XmlNode WarningTitle = doc.CreateElement("WARNING");
                WarningTitle.InnerText = "Aviso";
                Root.AppendChild(WarningTitle);

                // This key shares its name with a command element, but it lives in the language
                // file and holds the warning text.
                XmlNode WarningText_GetDevInfo = doc.CreateElement("GET_DEVICE_INFO");
                WarningText_GetDevInfo.InnerText = "Não foi encontrado nenhum dispositivo. Tente novamente por favor. Se o problema persistir contacte o seu fornecedor.";
                Root.AppendChild(WarningText_GetDevInfo);

                XmlNode WarningText_SendConfig = doc.CreateElement("SEND_CONFIG");
                WarningText_SendConfig.InnerText = "O envio da configuração falhou. Tente novamente por favor.Se o problema persistir contacte o seu fornecedor.";
                Root.AppendChild(WarningText_SendConfig);

                XmlNode ComunicationError = doc.CreateElement("COMUNICATION_ERROR");
                ComunicationError.InnerText = "Erro de Comunicação";
                Root.AppendChild(ComunicationError);

                XmlNode BTN_Connect = doc.CreateElement("BTN_CONNECT");
                BTN_Connect.InnerText = "Ligar";
                Root.AppendChild(BTN_Connect);

                XmlNode BTN_Read = doc.CreateElement("BTN_READ");
                BTN_Read.InnerText = "Ler";
                Root.AppendChild(BTN_Read);

                XmlNode BTN_Write = doc.CreateElement("BTN_WRITE");
                BTN_Write.InnerText = "Escrever";
                Root.AppendChild(BTN_Write);

                XmlNode BTN_Pdf = doc.CreateElement("BTN_PDF");
                BTN_Pdf.InnerText = "Relatório";
                Root.AppendChild(BTN_Pdf);

                XmlNode BTN_Default = doc.CreateElement("BTN_LOAD_DEF");
                BTN_Default.InnerText = "Definições Fábrica";
                Root.AppendChild(BTN_Default);

                XmlNode BTN_Calibr = doc.CreateElement("BTN_CALIB");
                BTN_Calibr.InnerText = "Calibração";
                Root.AppendChild(BTN_Calibr);

                XmlNode Parameter = doc.CreateElement("PARAMETER");
                Parameter.InnerText = "Limites: ";
                Root.AppendChild(Parameter);

                XmlNode Max = doc.CreateElement("MAXIMUM");
                Max.InnerText = "Máximo: ";
                Root.AppendChild(Max);

                // MAXIMUM_A and MINIMUM_A hold the feminine forms, for nouns such as "corrente".
                XmlNode Maximum = doc.CreateElement("MAXIMUM_A");
                Maximum.InnerText = "Máxima: ";
                Root.AppendChild(Maximum);

                XmlNode Min = doc.CreateElement("MINIMUM");
                Min.InnerText = "Mínimo: ";
                Root.AppendChild(Min);

                XmlNode Minimum = doc.CreateElement("MINIMUM_A");
                Minimum.InnerText = "Mínima: ";
                Root.AppendChild(Minimum);

                XmlNode Tool_Open = doc.CreateElement("TOOLTIP_OPEN");
                Tool_Open.InnerText = "Abrir uma configuração guardada";
                Root.AppendChild(Tool_Open);

                XmlNode Tool_Save = doc.CreateElement("TOOLTIP_SAVE");
                Tool_Save.InnerText = "Guardar a configuração actual";
                Root.AppendChild(Tool_Save);

                XmlNode Tool_SaveAs = doc.CreateElement("TOOLTIP_SAVE_AS");
                Tool_SaveAs.InnerText = "Guardar a configuração actual noutro ficheiro";
                Root.AppendChild(Tool_SaveAs);

                XmlNode Tool_Read = doc.CreateElement("TOOLTIP_READ");
                Tool_Read.InnerText = "Ler as configurações do dispositivo";
                Root.AppendChild(Tool_Read);

                XmlNode Tool_Write = doc.CreateElement("TOOLTIP_WRITE");
                Tool_Write.InnerText = "Escrever as configurações no dispositivo";
                Root.AppendChild(Tool_Write);

                XmlNode Tool_Pdf = doc.CreateElement("TOOLTIP_PDF");
                Tool_Pdf.InnerText = "Gerar um relatório da configuração em PDF";
                Root.AppendChild(Tool_Pdf);

                XmlNode Tool_Default = doc.CreateElement("TOOLTIP_LOAD_DEFAULT");
                Tool_Default.InnerText = "Escrever as configurações de fábrica";
                Root.AppendChild(Tool_Default);

                XmlNode Tool_Description = doc.CreateElement("TOOLTIP_DESC");
                Tool_Description.InnerText = "Frase descritiva do transmissor";
                Root.AppendChild(Tool_Description);

                XmlNode Tool_Refresh = doc.CreateElement("TOOLTIP_REFRESH");
                Tool_Refresh.InnerText = "Período de actualização da saída em milisegundos";
                Root.AppendChild(Tool_Refresh);

                XmlNode Tool_Sensor = doc.CreateElement("TOOLTIP_SENSOR");
                Tool_Sensor.InnerText = "Tipo de sensor ligado ao transmissor";
                Root.AppendChild(Tool_Sensor);

                XmlNode Tool_Temperature = doc.CreateElement("TOOLTIP_TEMPERATURE");
                Tool_Temperature.InnerText = "Gama de operação de temperatura do sensor";
                Root.AppendChild(Tool_Temperature);

                XmlNode Tool_Milivolts = doc.CreateElement("TOOLTIP_MILIVOLTS");
                Tool_Milivolts.InnerText = "Gama de operação em milivolts";
                Root.AppendChild(Tool_Milivolts);

                XmlNode Tool_Resistance = doc.CreateElement("TOOLTIP_RESISTANCE");
                Tool_Resistance.InnerText = "Gama de operação em ohms";
                Root.AppendChild(Tool_Resistance);

                XmlNode Tool_Wires = doc.CreateElement("TOOLTIP_WIRES");
                Tool_Wires.InnerText = "Número de fios do sensor";
                Root.AppendChild(Tool_Wires);

                XmlNode Tool_Medir_OHMS = doc.CreateElement("TOOLTIP_OHMS");
                Tool_Medir_OHMS.InnerText = "Clicar no botão Medir para medir a resistência ligada ao transmissor";
                Root.AppendChild(Tool_Medir_OHMS);

                XmlNode Tool_BTN_MEDIR_OHMS = doc.CreateElement("TOOLTIP_BTN_MEASURE_OHMS");
                Tool_BTN_MEDIR_OHMS.InnerText = "Medir a resistência ligada ao transmissor";
                Root.AppendChild(Tool_BTN_MEDIR_OHMS);

                XmlNode Tool_BTN_MEDIR_TEMP = doc.CreateElement("TOOLTIP_BTN_MEASURE_TEMP");
                Tool_BTN_MEDIR_TEMP.InnerText = "Medir a temperatura do sensor";
                Root.AppendChild(Tool_BTN_MEDIR_TEMP);

                XmlNode Tool_TXT_TEMP = doc.CreateElement("TOOLTIP_TXT_TEMP");
                // The escaped quotes become literal quote characters in the element text.
                Tool_TXT_TEMP.InnerText = "Clique no botão \"Ler Temperatura\" para medir a temperatura do sensor";
                Root.AppendChild(Tool_TXT_TEMP);

                XmlNode Tool_Current = doc.CreateElement("TOOLTIP_CURR");
                Tool_Current.InnerText = "Gama de saída da corrente em miliamperes";
                Root.AppendChild(Tool_Current);

                XmlNode Tool_Invert = doc.CreateElement("TOOLTIP_INVERT");
                Tool_Invert.InnerText = "Inverter a saída em corrente";
                Root.AppendChild(Tool_Invert);

                XmlNode Tool_CurrentOffset = doc.CreateElement("TOOLTIP_CURR_OFFSET");
                Tool_CurrentOffset.InnerText = "Desvio da corrente de saída em miliamperes";
                Root.AppendChild(Tool_CurrentOffset);

                XmlNode Tool_CurrentError = doc.CreateElement("TOOLTIP_ERROR");
                Tool_CurrentError.InnerText = "Corrente de saída quando sensor está abaixo da gama de operação";
                Root.AppendChild(Tool_CurrentError);

                XmlNode Tool_CurrentErrorUp = doc.CreateElement("TOOLTIP_ERROR_UP");
                Tool_CurrentErrorUp.InnerText = "Corrente de saída quando sensor está acima da gama de operação";
                Root.AppendChild(Tool_CurrentErrorUp);

                XmlNode Tool_CurrentLimits = doc.CreateElement("TOOLTIP_CURRENT_LIMIT");
                Tool_CurrentLimits.InnerText = "Limite da corrente de saída. Norma Namur NE43 ou definida pelo utilizador.";
                Root.AppendChild(Tool_CurrentLimits);

                XmlNode Tool_Namur = doc.CreateElement("TOOLTIP_NAMUR");
                Tool_Namur.InnerText = "Corrente de saída de acordo com a norma Namur NE43 ou definida pelo utilizador.";
                Root.AppendChild(Tool_Namur);

                XmlNode Tool_DownScaleError = doc.CreateElement("TOOLTIP_DOWNSCALE_ERROR");
                Tool_DownScaleError.InnerText = "Corrente de saída no caso de falha do sensor. Fim de escala inferior.";
                Root.AppendChild(Tool_DownScaleError);

                XmlNode Tool_DownScaleError_Up = doc.CreateElement("TOOLTIP_UPSCALE_ERROR");
                Tool_DownScaleError_Up.InnerText = "Corrente de saída no caso de falha do sensor. Fim de escala superior.";
                Root.AppendChild(Tool_DownScaleError_Up);

                XmlNode loadDefault = doc.CreateElement("LOAD_DEFAULT");
                loadDefault.InnerText = "Definições de fábrica";
                Root.AppendChild(loadDefault);

                XmlNode Tool_Calibracao = doc.CreateElement("TOOLTIP_CALIB");
                Tool_Calibracao.InnerText = "Calibrar o transmissor";
                Root.AppendChild(Tool_Calibracao);

                XmlNode Temperature = doc.CreateElement("TEMPERATURE");
                Temperature.InnerText = "Temperatura";
                Root.AppendChild(Temperature);

                XmlNode Resistance = doc.CreateElement("RESISTANCE");
                Resistance.InnerText = "Resistência";
                Root.AppendChild(Resistance);

                XmlNode Tension = doc.CreateElement("TENSION");
                Tension.InnerText = "Tensão";
                Root.AppendChild(Tension);

                XmlNode Current = doc.CreateElement("CURRENT");
                Current.InnerText = "Corrente";
                Root.AppendChild(Current);

                XmlNode Continuos = doc.CreateElement("CONTINUOS");
                Continuos.InnerText = "Continuo";
                Root.AppendChild(Continuos);

                XmlNode ErrorLimits = doc.CreateElement("ERROR_LIMITS");
                ErrorLimits.InnerText = "Limites de erro";
                Root.AppendChild(ErrorLimits);

                XmlNode UpScale = doc.CreateElement("UPSCALE");
                UpScale.InnerText = "Erro em circuito aberto";
                Root.AppendChild(UpScale);

                XmlNode DownScale = doc.CreateElement("DOWNSCALE");
                DownScale.InnerText = "Erro em curto circuito";
                Root.AppendChild(DownScale);

                XmlNode CurrentLimits = doc.CreateElement("CURR_LIMITS");
                CurrentLimits.InnerText = "Limites de Corrente";
                Root.AppendChild(CurrentLimits);

                XmlNode Config_File_Error = doc.CreateElement("INVALID_CONFIG");
                Config_File_Error.InnerText = "O ficheiro escolhido é inválido para este modelo de transmissor.";
                Root.AppendChild(Config_File_Error);

                XmlNode File_Corrupt = doc.CreateElement("CORRUPT_FILE");
                File_Corrupt.InnerText = "O ficheiro escolhido é inválido para este modelo de transmissor ou está danificado.";
                Root.AppendChild(File_Corrupt);

                XmlNode Wrong_Device = doc.CreateElement("WRONG_DEVICE");
                Wrong_Device.InnerText = "Está a tentar ler o dispositivo errado. Use o botão Procurar e Ligar, por favor...";
                Root.AppendChild(Wrong_Device);

                XmlNode Report_Title = doc.CreateElement("REPORT_TITLE");
                Report_Title.InnerText = "Transmissor de Temperatura Universal";
                Root.AppendChild(Report_Title);

                XmlNode Report_Title2 = doc.CreateElement("UNSAVED_QUESTION");
                Report_Title2.InnerText = "Pretende guardar as alterações realizadas no ficheiro ";
                Root.AppendChild(Report_Title2);

                XmlNode ADVANCED_OPTIONS = doc.CreateElement("BTN_ADVANCED_OPTIONS");
                ADVANCED_OPTIONS.InnerText = "Opções Avançadas";
                Root.AppendChild(ADVANCED_OPTIONS);

                XmlNode TOOLTIP_AVANCADAS = doc.CreateElement("TOOLTIP_AVANCADAS");
                TOOLTIP_AVANCADAS.InnerText = "Mostrar opções avançadas";
                Root.AppendChild(TOOLTIP_AVANCADAS);

                XmlNode BASIC_OPTIONS = doc.CreateElement("BTN_BASIC_OPTIONS");
                BASIC_OPTIONS.InnerText = "Opções Básicas";
                Root.AppendChild(BASIC_OPTIONS);

                XmlNode TOOLTIP_BASIC_OPTIONS = doc.CreateElement("TOOLTIP_BASIC_OPTIONS");
                TOOLTIP_BASIC_OPTIONS.InnerText = "Mostrar opções básicas";
                Root.AppendChild(TOOLTIP_BASIC_OPTIONS);

                // The file is written only after every element is appended.
                doc.Save(FileName);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Creating Portuguese Language File", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
        }

        /// <summary>
        /// Writes the Spanish text under the same keys. There is no FILE element in this set, so a
        /// lookup of "FILE" here returns the empty string.
        /// </summary>
        private void Create_Spanish_File(string FileName)
        {
            try
            {
                // Same version test as the other generated files.
                if (File.Exists(FileName))
                {
                    if (AssemblyVersion == Get_Version_File(FileName))
                    {
                        return;
                    }
                    File.Delete(FileName);
                }

                /*************Create language settings XML file****************/
                XmlDocument doc = new XmlDocument();

                XmlNode xmlDeclaration = doc.CreateXmlDeclaration("1.0", "UTF-16", null);
                doc.AppendChild(xmlDeclaration);

                XmlNode Root = doc.CreateElement("ROOT");
                doc.AppendChild(Root);

                XmlNode AssVersion = doc.CreateElement("VERSION");
                AssVersion.InnerText = AssemblyVersion;
                Root.AppendChild(AssVersion);

                // The first phrase after VERSION is OPEN_CONFIG.
                XmlNode OpenConfig = doc.CreateElement("OPEN_CONFIG");
                OpenConfig.InnerText = "Abrir";
                Root.AppendChild(OpenConfig);

                XmlNode SaveConfig = doc.CreateElement("SAVE_CONFIG");
                SaveConfig.InnerText = "Guardar";
                Root.AppendChild(SaveConfig);

                XmlNode SaveAsConfig = doc.CreateElement("SAVE_CONFIG_AS");
                SaveAsConfig.InnerText = "Guardar Como...";
                Root.AppendChild(SaveAsConfig);

                XmlNode Close = doc.CreateElement("CLOSE");
                Close.InnerText = "Cerrar";
                Root.AppendChild(Close);

                XmlNode Herramientas = doc.CreateElement("TOOLS");
                Herramientas.InnerText = "Herramientas";
                Root.AppendChild(Herramientas);

                XmlNode SerialPort = doc.CreateElement("GET_CONFIG");
                SerialPort.InnerText = "Leer";
                Root.AppendChild(SerialPort);

                XmlNode ChangeLanguage = doc.CreateElement("SEND_CONFIG");
                ChangeLanguage.InnerText = "Escribir";
                Root.AppendChild(ChangeLanguage);

                XmlNode SearchConnect = doc.CreateElement("SEARCH_CONNECT");
                SearchConnect.InnerText = "Buscar y Conectarse";
                Root.AppendChild(SearchConnect);

                XmlNode Configuration = doc.CreateElement("CONFIGURATION");
                Configuration.InnerText = "Configuración";
                Root.AppendChild(Configuration);

                XmlNode TransmitterCalibration = doc.CreateElement("TRANS_CALIB");
                TransmitterCalibration.InnerText = "Calibración del transmisor";
                Root.AppendChild(TransmitterCalibration);

                XmlNode TransmitterDescription = doc.CreateElement("TRANS_DESCRI");
                TransmitterDescription.InnerText = "Identificador";
                Root.AppendChild(TransmitterDescription);

                XmlNode TransmitterRefresh = doc.CreateElement("REFRESH_TIME");
                TransmitterRefresh.InnerText = "Periodo Actualización";
                Root.AppendChild(TransmitterRefresh);

                XmlNode SensorType = doc.CreateElement("SENSOR_TYPE");
                SensorType.InnerText = "Tipo de Sensor";
                Root.AppendChild(SensorType);

                XmlNode InputConfigs = doc.CreateElement("INPUT_CONFIG");
                InputConfigs.InnerText = "Configuraciones de Entrada";
                Root.AppendChild(InputConfigs);

                XmlNode OutputConfigs = doc.CreateElement("OUTPUT_CONFIG");
                OutputConfigs.InnerText = "Configuraciones de Salida";
                Root.AppendChild(OutputConfigs);

                XmlNode TempMin = doc.CreateElement("TEMP_MIN");
                TempMin.InnerText = "Temperatura Mín.";
                Root.AppendChild(TempMin);

                XmlNode TempMax = doc.CreateElement("TEMP_MAX");
                TempMax.InnerText = "Temperatura Máx.";
                Root.AppendChild(TempMax);

                XmlNode UnitDegrees = doc.CreateElement("UNIT_DEGREES");
                UnitDegrees.InnerText = "ºC";
                Root.AppendChild(UnitDegrees);

                XmlNode WiresNumber = doc.CreateElement("WIRES_NUMBER");
                WiresNumber.InnerText = "Número de Hilos";
                Root.AppendChild(WiresNumber);

                XmlNode OHMS_Units = doc.CreateElement("OHMS_UNITS");
                OHMS_Units.InnerText = "ohms";
                Root.AppendChild(OHMS_Units);

                XmlNode ResistWires = doc.CreateElement("RESIST_WIRES");
                ResistWires.InnerText = "Resistencia de los Hilos";
                Root.AppendChild(ResistWires);

                XmlNode Measure = doc.CreateElement("MEASURE");
                Measure.InnerText = "Medir";
                Root.AppendChild(Measure);

                XmlNode CurrentMax = doc.CreateElement("CURRENT_MAX");
                CurrentMax.InnerText = "Corriente Máxima";
                Root.AppendChild(CurrentMax);

                XmlNode CurrentMin = doc.CreateElement("CURRENT_MIN");
                CurrentMin.InnerText = "Corriente Mínima";
                Root.AppendChild(CurrentMin);

                XmlNode InvertOutput = doc.CreateElement("INVERT_OUTPUT");
                InvertOutput.InnerText = "Invertir la Salida";
                Root.AppendChild(InvertOutput);

                XmlNode CurrentDown = doc.CreateElement("DOWN_ERROR");
                CurrentDown.InnerText = "Corriente Mínima";
                Root.AppendChild(CurrentDown);

                XmlNode CurrentUp = doc.CreateElement("UP_ERROR");
                CurrentUp.InnerText = "Corriente Máxima";
                Root.AppendChild(CurrentUp);

                XmlNode Namur = doc.CreateElement("NAMUR_STANDARD");
                Namur.InnerText = "Namur NE43";
                Root.AppendChild(Namur);

                XmlNode Units = doc.CreateElement("CURRENT_UNITS");
                Units.InnerText = "mA";
                Root.AppendChild(Units);

                // PT100 is also the only sensor key in the Spanish set.
                XmlNode PT100 = doc.CreateElement("PT100");
                PT100.InnerText = "PT100";
                Root.AppendChild(PT100);

                XmlNode TwoWires = doc.CreateElement("TWO_WIRES");
                TwoWires.InnerText = "2 Hilos";
                Root.AppendChild(TwoWires);

                XmlNode ThreeWires = doc.CreateElement("THREE_WIRES");
                ThreeWires.InnerText = "3 Hilos";
                Root.AppendChild(ThreeWires);

                XmlNode FourWires = doc.CreateElement("FOUR_WIRES");
                FourWires.InnerText = "4 Hilos";
                Root.AppendChild(FourWires);

                XmlNode Start = doc.CreateElement("START");
                Start.InnerText = "Iniciar";
                Root.AppendChild(Start);

                XmlNode ReStart = doc.CreateElement("RESTART");
                ReStart.InnerText = "Reiniciar";
                Root.AppendChild(ReStart);

                XmlNode AdjustCurrent = doc.CreateElement("ADJUST_CURRENT");
                AdjustCurrent.InnerText = "Ajustar Corriente";
                Root.AppendChild(AdjustCurrent);

                XmlNode Increment = doc.CreateElement("INCREMENT");
                Increment.InnerText = "Incrementar";
                Root.AppendChild(Increment);

                XmlNode Decrement = doc.CreateElement("DECREMENT");
                Decrement.InnerText = "Decrementar";
                Root.AppendChild(Decrement);

                XmlNode Comandos = doc.CreateElement("COMMANDS");
                Comandos.InnerText = "Comandos";
                Root.AppendChild(Comandos);

                XmlNode Save = doc.CreateElement("SAVE");
                Save.InnerText = "Guardar";
                Root.AppendChild(Save);

                XmlNode CurrIncremented = doc.CreateElement("CURRENT_INCREMENTED");
                CurrIncremented.InnerText = "Corriente Incrementada";
                Root.AppendChild(CurrIncremented);

                XmlNode CurrNotIncremented = doc.CreateElement("CURRENT_NOT_INCREMENTED");
                CurrNotIncremented.InnerText = "Corriente no incrementada. Inténtelo de nuevo ...";
                Root.AppendChild(CurrNotIncremented);

                XmlNode CurrDecremented = doc.CreateElement("CURRENT_DECREMENTED");
                CurrDecremented.InnerText = "Corriente Decrementada";
                Root.AppendChild(CurrDecremented);

                XmlNode CurrNotDecremented = doc.CreateElement("CURRENT_NOT_DECREMENTED");
                CurrNotDecremented.InnerText = "Corriente no decrementada. Inténtelo de nuevo ...";
                Root.AppendChild(CurrNotDecremented);

                XmlNode CalibStarted = doc.CreateElement("CALIB_STARTED");
                CalibStarted.InnerText = "Calibración Guardada";
                Root.AppendChild(CalibStarted);

                XmlNode CalibNotStarted = doc.CreateElement("CALIB_NOT_STARTED");
                CalibNotStarted.InnerText = "Calibración no iniciada. Inténtelo de nuevo ...";
                Root.AppendChild(CalibNotStarted);

                XmlNode CalibSaved = doc.CreateElement("CALIB_SAVED");
                CalibSaved.InnerText = "Calibración guardada";
                Root.AppendChild(CalibSaved);

                XmlNode CalibNotSaved = doc.CreateElement("CALIB_NOT_SAVED");
                CalibNotSaved.InnerText = "Calibración no guardada. Inténtelo de nuevo ...";
                Root.AppendChild(CalibNotSaved);

                XmlNode CalibEnded = doc.CreateElement("CALIB_ENDED");
                CalibEnded.InnerText = "Calibración terminada.";
                Root.AppendChild(CalibEnded);

                XmlNode CalibNotEnded = doc.CreateElement("CALIB_NOT_ENDED");
                CalibNotEnded.InnerText = "Calibración no terminada. Inténtelo de nuevo...";
                Root.AppendChild(CalibNotEnded);

                XmlNode CalibStep1 = doc.CreateElement("CALIB_STEP_1");
                CalibStep1.InnerText = "Passo 1 de 2 - A calibrar los 4mA";
                Root.AppendChild(CalibStep1);

                XmlNode CalibStep2 = doc.CreateElement("CALIB_STEP_2");
                CalibStep2.InnerText = "Passo 2 de 2 - A calibrar los 19mA";
                Root.AppendChild(CalibStep2);

                // These keys match the ones in the Portuguese file, so both languages can show the
                // same set of labels.
                XmlNode ErrorWindow = doc.CreateElement("ERROR_CONDITION");
                ErrorWindow.InnerText = "Condición de error";
                Root.AppendChild(ErrorWindow);

                XmlNode NamurUpScale = doc.CreateElement("NAMUR_UPSCALE");
                NamurUpScale.InnerText = "Namur NE43 Escala Superior";
                Root.AppendChild(NamurUpScale);

                XmlNode NamurDownScale = doc.CreateElement("NAMUR_DOWNSCALE");
                NamurDownScale.InnerText = "Namur NE43 Escala Menor";
                Root.AppendChild(NamurDownScale);

                XmlNode UserUpScale = doc.CreateElement("USER_UPSCALE");
                UserUpScale.InnerText = "Escala Superior Usuario";
                Root.AppendChild(UserUpScale);

                XmlNode UserDownScale = doc.CreateElement("USER_DOWNSCALE");
                UserDownScale.InnerText = "Escala Menor Usuario";
                Root.AppendChild(UserDownScale);

                XmlNode Offset = doc.CreateElement("CURRENT_OFFSET");
                Offset.InnerText = "Offset de Corriente";
                Root.AppendChild(Offset);

                XmlNode Milivolts = doc.CreateElement("MILIVOLTS");
                Milivolts.InnerText = "mV";
                Root.AppendChild(Milivolts);

                XmlNode ResistanceMax = doc.CreateElement("RES_MAX");
                ResistanceMax.InnerText = "Resistencia Máx.";
                Root.AppendChild(ResistanceMax);

                XmlNode ResistanceMin = doc.CreateElement("RES_MIN");
                ResistanceMin.InnerText = "Resistencia Mín.";
                Root.AppendChild(ResistanceMin);

                XmlNode MiliVoltsMax = doc.CreateElement("TENS_MAX");
                MiliVoltsMax.InnerText = "Tension Máx.";
                Root.AppendChild(MiliVoltsMax);

                XmlNode MiliVoltsMin = doc.CreateElement("TENS_MIN");
                MiliVoltsMin.InnerText = "Tension Mín.";
                Root.AppendChild(MiliVoltsMin);

                XmlNode GetTemperature = doc.CreateElement("GET_TEMPERATURE");
                GetTemperature.InnerText = "Leer Temperatura";
                Root.AppendChild(GetTemperature);

                XmlNode GetMiliVolts = doc.CreateElement("GET_MILIVOLTS");
                GetMiliVolts.InnerText = "Leer MiliVolts";
                Root.AppendChild(GetMiliVolts);

                XmlNode GetResistance = doc.CreateElement("GET_RESISTANCE");
                GetResistance.InnerText = "Leer Resistencia";
                Root.AppendChild(GetResistance);

                XmlNode WarningTitle = doc.CreateElement("WARNING");
                WarningTitle.InnerText = "Aviso";
                Root.AppendChild(WarningTitle);

                XmlNode WarningText_GetDevInfo = doc.CreateElement("GET_DEVICE_INFO");
                WarningText_GetDevInfo.InnerText = "No se encontró dispositivo. Inténtelo de nuevo, por favor. Si el problema persiste, póngase en contacto con su distribuidor.";
                Root.AppendChild(WarningText_GetDevInfo);

                // This text is shown by the catch in Send_Configuration_to_Device when Spanish is
                // selected.
                XmlNode WarningText_SendConfig = doc.CreateElement("SEND_CONFIG");
                WarningText_SendConfig.InnerText = "Envío de la configuración ha fallado. Inténtelo de nuevo favor.Se el problema persiste, contacte con su distribuidor.";
                Root.AppendChild(WarningText_SendConfig);

                XmlNode ComunicationError = doc.CreateElement("COMUNICATION_ERROR");
                ComunicationError.InnerText = "Error de Comunicacion";
                Root.AppendChild(ComunicationError);

                XmlNode BTN_Connect = doc.CreateElement("BTN_CONNECT");
                BTN_Connect.InnerText = "Conectarse";
                Root.AppendChild(BTN_Connect);

                XmlNode BTN_Read = doc.CreateElement("BTN_READ");
                BTN_Read.InnerText = "Leer";
                Root.AppendChild(BTN_Read);

                XmlNode BTN_Write = doc.CreateElement("BTN_WRITE");
                BTN_Write.InnerText = "Escribir";
                Root.AppendChild(BTN_Write);

                XmlNode BTN_Pdf = doc.CreateElement("BTN_PDF");
                BTN_Pdf.InnerText = "Informe";
                Root.AppendChild(BTN_Pdf);

                XmlNode BTN_Default = doc.CreateElement("BTN_LOAD_DEF");
                BTN_Default.InnerText = "Definiciones Originales";
                Root.AppendChild(BTN_Default);

                XmlNode BTN_Calibr = doc.CreateElement("BTN_CALIB");
                BTN_Calibr.InnerText = "Calibracion";
                Root.AppendChild(BTN_Calibr);

                XmlNode Parameter = doc.CreateElement("PARAMETER");
                Parameter.InnerText = "Limites: ";
                Root.AppendChild(Parameter);

                XmlNode Max = doc.CreateElement("MAXIMUM");
                Max.InnerText = "Máximo: ";
                Root.AppendChild(Max);

                XmlNode Maximum = doc.CreateElement("MAXIMUM_A");
                Maximum.InnerText = "Máxima: ";
                Root.AppendChild(Maximum);

                XmlNode Min = doc.CreateElement("MINIMUM");
                Min.InnerText = "Mínimo: ";
                Root.AppendChild(Min);

                XmlNode Minimum = doc.CreateElement("MINIMUM_A");
                Minimum.InnerText = "Mínima: ";
                Root.AppendChild(Minimum);

                XmlNode Tool_Open = doc.CreateElement("TOOLTIP_OPEN");
                Tool_Open.InnerText = "Abrir una configuración guardada";
                Root.AppendChild(Tool_Open);

                XmlNode Tool_Save = doc.CreateElement("TOOLTIP_SAVE");
                Tool_Save.InnerText = "Guardar la configuración actual";
                Root.AppendChild(Tool_Save);

                XmlNode Tool_SaveAs = doc.CreateElement("TOOLTIP_SAVE_AS");
                Tool_SaveAs.InnerText = "Guardar la configuración actual en otro archivo";
                Root.AppendChild(Tool_SaveAs);

                XmlNode Tool_Read = doc.CreateElement("TOOLTIP_READ");
                Tool_Read.InnerText = "Leer la configuración del dispositivo";
                Root.AppendChild(Tool_Read);

                XmlNode Tool_Write = doc.CreateElement("TOOLTIP_WRITE");
                Tool_Write.InnerText = "Escribir la configuración del dispositivo";
                Root.AppendChild(Tool_Write);

                XmlNode Tool_Pdf = doc.CreateElement("TOOLTIP_PDF");
                Tool_Pdf.InnerText = "Generar un informe de configuración en formato PDF";
                Root.AppendChild(Tool_Pdf);

                XmlNode Tool_Default = doc.CreateElement("TOOLTIP_LOAD_DEFAULT");
                Tool_Default.InnerText = "Escribir las configuraciones de fábrica";
                Root.AppendChild(Tool_Default);

                XmlNode Tool_Description = doc.CreateElement("TOOLTIP_DESC");
                Tool_Description.InnerText = "Frase descriptiva del transmisor";
                Root.AppendChild(Tool_Description);

                XmlNode Tool_Refresh = doc.CreateElement("TOOLTIP_REFRESH");
                Tool_Refresh.InnerText = "Periodo de actualización de salida en milisegundos";
                Root.AppendChild(Tool_Refresh);

                XmlNode Tool_Sensor = doc.CreateElement("TOOLTIP_SENSOR");
                Tool_Sensor.InnerText = "Tipo de sensor conectado al transmisor";
                Root.AppendChild(Tool_Sensor);

                XmlNode Tool_Temperature = doc.CreateElement("TOOLTIP_TEMPERATURE");
                Tool_Temperature.InnerText = "Rango de temperatura de operation del sensor";
                Root.AppendChild(Tool_Temperature);

                XmlNode Tool_Milivolts = doc.CreateElement("TOOLTIP_MILIVOLTS");
                Tool_Milivolts.InnerText = "Rango de operation en milivolts";
                Root.AppendChild(Tool_Milivolts);

                XmlNode Tool_Resistance = doc.CreateElement("TOOLTIP_RESISTANCE");
                Tool_Resistance.InnerText = "Rango de operation en ohms";
                Root.AppendChild(Tool_Resistance);

                XmlNode Tool_Wires = doc.CreateElement("TOOLTIP_WIRES");
                Tool_Wires.InnerText = "Número de hilos del sensor";
                Root.AppendChild(Tool_Wires);

                XmlNode Tool_Medir_OHMS = doc.CreateElement("TOOLTIP_OHMS");
                Tool_Medir_OHMS.InnerText = "Haga clic en el botón Medir para medir la resistencia conectada al transmisor";
                Root.AppendChild(Tool_Medir_OHMS);

                XmlNode Tool_BTN_MEDIR_OHMS = doc.CreateElement("TOOLTIP_BTN_MEASURE_OHMS");
                Tool_BTN_MEDIR_OHMS.InnerText = "Medir la resistencia conectada al transmisor";
                Root.AppendChild(Tool_BTN_MEDIR_OHMS);

                XmlNode Tool_BTN_MEDIR_TEMP = doc.CreateElement("TOOLTIP_BTN_MEASURE_TEMP");
                Tool_BTN_MEDIR_TEMP.InnerText = "Medir la temperatura de sensor";
                Root.AppendChild(Tool_BTN_MEDIR_TEMP);

                XmlNode Tool_TXT_TEMP = doc.CreateElement("TOOLTIP_TXT_TEMP");
                Tool_TXT_TEMP.InnerText = "Clic en el botão \"Leer Temperatura\" para medir la temperatura del sensor";
                Root.AppendChild(Tool_TXT_TEMP);

                XmlNode Tool_Current = doc.CreateElement("TOOLTIP_CURR");
                Tool_Current.InnerText = "Rango de corriente de salida en miliamperes";
                Root.AppendChild(Tool_Current);

                XmlNode Tool_Invert = doc.CreateElement("TOOLTIP_INVERT");
                Tool_Invert.InnerText = "Invertir la corriente de salida";
                Root.AppendChild(Tool_Invert);

                XmlNode Tool_CurrentOffset = doc.CreateElement("TOOLTIP_CURR_OFFSET");
                Tool_CurrentOffset.InnerText = "Offset de corriente de salida en miliamperes";
                Root.AppendChild(Tool_CurrentOffset);

                XmlNode Tool_CurrentError = doc.CreateElement("TOOLTIP_ERROR");
                Tool_CurrentError.InnerText = "Corriente de salida quando el sensor está abajo del rango de operacion";
                Root.AppendChild(Tool_CurrentError);

                XmlNode Tool_CurrentErrorUp = doc.CreateElement("TOOLTIP_ERROR_UP");
                Tool_CurrentErrorUp.InnerText = "Corriente de salida quando el sensor está por encima del rango de operacion";
                Root.AppendChild(Tool_CurrentErrorUp);

                XmlNode Tool_CurrentLimits = doc.CreateElement("TOOLTIP_CURRENT_LIMIT");
                Tool_CurrentLimits.InnerText = "Limite da corriente de salida. Estándar Namur NE43 o definido por el usuario.";
                Root.AppendChild(Tool_CurrentLimits);

                XmlNode Tool_Namur = doc.CreateElement("TOOLTIP_NAMUR");
                Tool_Namur.InnerText = "Corriente de salida de acuerdo con NAMUR NE43 o definido por el usuario.";
                Root.AppendChild(Tool_Namur);

                XmlNode Tool_DownScaleError = doc.CreateElement("TOOLTIP_DOWNSCALE_ERROR");
                Tool_DownScaleError.InnerText = "Corriente de salida en caso de fallo del sensor. Fim escala menor.";
                Root.AppendChild(Tool_DownScaleError);

                XmlNode Tool_DownScaleError_Up = doc.CreateElement("TOOLTIP_UPSCALE_ERROR");
                Tool_DownScaleError_Up.InnerText = "Corriente de salida en caso de fallo del sensor. Fim escala menor.";
                Root.AppendChild(Tool_DownScaleError_Up);

                XmlNode loadDefault = doc.CreateElement("LOAD_DEFAULT");
                loadDefault.InnerText = "Ajustes de Fábrica";
                Root.AppendChild(loadDefault);

                XmlNode Tool_Calibracao = doc.CreateElement("TOOLTIP_CALIB");
                Tool_Calibracao.InnerText = "Calibrar el transmisor";
                Root.AppendChild(Tool_Calibracao);

                XmlNode Temperature = doc.CreateElement("TEMPERATURE");
                Temperature.InnerText = "Temperatura";
                Root.AppendChild(Temperature);

                XmlNode Resistance = doc.CreateElement("RESISTANCE");
                Resistance.InnerText = "Resistencia";
                Root.AppendChild(Resistance);

                XmlNode Tension = doc.CreateElement("TENSION");
                Tension.InnerText = "Tension";
                Root.AppendChild(Tension);

                XmlNode Current = doc.CreateElement("CURRENT");
                Current.InnerText = "Corriente";
                Root.AppendChild(Current);

                XmlNode Continuos = doc.CreateElement("CONTINUOS");
                Continuos.InnerText = "Continuo";
                Root.AppendChild(Continuos);

                XmlNode ErrorLimits = doc.CreateElement("ERROR_LIMITS");
                ErrorLimits.InnerText = "Limites de error";
                Root.AppendChild(ErrorLimits);

                XmlNode UpScale = doc.CreateElement("UPSCALE");
                UpScale.InnerText = "Error de circuito abierto";
                Root.AppendChild(UpScale);

                XmlNode DownScale = doc.CreateElement("DOWNSCALE");
                DownScale.InnerText = "Error en cortocircuito";
                Root.AppendChild(DownScale);

                XmlNode CurrentLimits = doc.CreateElement("CURR_LIMITS");
                CurrentLimits.InnerText = "Limites de Corriente";
                Root.AppendChild(CurrentLimits);

                XmlNode Config_File_Error = doc.CreateElement("INVALID_CONFIG");
                Config_File_Error.InnerText = "El archivo seleccionado no es válido para este modelo de transmisor.";
                Root.AppendChild(Config_File_Error);

                XmlNode File_Corrupt = doc.CreateElement("CORRUPT_FILE");
                File_Corrupt.InnerText = "El archivo seleccionado no es válido para este modelo de transmisor o dañado.";
                Root.AppendChild(File_Corrupt);

                XmlNode Wrong_Device = doc.CreateElement("WRONG_DEVICE");
                Wrong_Device.InnerText = "Está tratando de leer el dispositivo equivocado. Utilice el botón Buscar y Conectarse, por favor ...";
                Root.AppendChild(Wrong_Device);

                XmlNode Report_Title = doc.CreateElement("REPORT_TITLE");
                Report_Title.InnerText = "Transmisor de Temperatura Universal";
                Root.AppendChild(Report_Title);

                XmlNode Report_Title2 = doc.CreateElement("UNSAVED_QUESTION");
                Report_Title2.InnerText = "¿Desea guardar los cambios realizados en el archivo ";
                Root.AppendChild(Report_Title2);

                XmlNode ADVANCED_OPTIONS = doc.CreateElement("BTN_ADVANCED_OPTIONS");
                ADVANCED_OPTIONS.InnerText = "Opciones Avanzadas";
                Root.AppendChild(ADVANCED_OPTIONS);

                XmlNode TOOLTIP_AVANCADAS = doc.CreateElement("TOOLTIP_AVANCADAS");
                TOOLTIP_AVANCADAS.InnerText = "Mostrar opciones avanzadas";
                Root.AppendChild(TOOLTIP_AVANCADAS);

                XmlNode BASIC_OPTIONS = doc.CreateElement("BTN_BASIC_OPTIONS");
                BASIC_OPTIONS.InnerText = "Opciones Básicas";
                Root.AppendChild(BASIC_OPTIONS);

                XmlNode TOOLTIP_BASIC_OPTIONS = doc.CreateElement("TOOLTIP_BASIC_OPTIONS");
                TOOLTIP_BASIC_OPTIONS.InnerText = "Mostrar opciones básicas";
                Root.AppendChild(TOOLTIP_BASIC_OPTIONS);

                // The document is saved with its UTF-16 declaration, like the other files.
                doc.Save(FileName);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Creating Spanish Language File", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
        }

        /// <summary>
        /// Returns the VERSION text of an XML file, "NONE" when that element is absent, and "ERROR"
        /// when the file cannot be loaded or parsed.
        /// </summary>
        private string Get_Version_File(string filePath)
        {
            // If ROOT has no VERSION child, "NONE" is returned unchanged. It does not equal a
            // product version, so the caller rebuilds the file.
            string Version = "NONE";
            try
            {
                /*********open Settings File*********************/
                XmlDocument doc = new XmlDocument();
                // Load throws on a missing file or malformed XML, which sends control to the
                // catch.
                doc.Load(filePath);
                /* load the the root element into XmlElement object */
                XmlElement root = doc.DocumentElement;

                // Only direct children of ROOT are searched.
                foreach (XmlElement elm in root)
                {
                    // Names are compared exactly and are case-sensitive.
                    if (elm.Name == "VERSION")
                    {
                        Version = elm.InnerText;
                        break;
                    }
                }
                // The first VERSION found is returned, and any later duplicates are ignored.
                return Version;
            }
            catch
            {
                // Any failure to load or walk the file ends here.
                return "ERROR";
            }

        }

        /// <summary>
        /// Copies the serial settings from the XML file into the port library's own settings and
        /// applies them. Any parse error is swallowed and leaves the port unchanged.
        /// </summary>
        public void Copy_Serial_Settings()
        {
            try
            {
                // Each value starts as an empty string, and an element that is not found leaves it
                // empty.
                string baudrate = "", DataBits = "", Parity = "", StopBits = "", WriteTimeOut = "", ReadTimeOut="", Handshake="";
                /*********open Settings File*********************/
                XmlDocument doc = new XmlDocument();
                // The settings file is read fresh each time, so changes made since the constructor
                // ran are picked up.
                doc.Load(Settings_File_path);
                /* load the the root element into XmlElement object */
                XmlElement root = doc.DocumentElement;

                // Only the SERIAL_PORT section is used. Other sections are skipped.
                foreach (XmlElement elem in root)
                {
                    if (elem.Name == "SERIAL_PORT")
                    {
                        /*******Read settings file*********/
                        foreach (XmlElement elme in elem)
                        {
                            // Only the seven listed children are read, so the NAME child is not
                            // copied by this method.
                            if (elme.Name == "DATABITS")
                            {
                                DataBits = elme.InnerText;
                            }
                            else if (elme.Name == "BAUDRATE")
                            {
                                baudrate = elme.InnerText;
                            }
                            else if (elme.Name == "PARITY")
                            {
                                Parity = elme.InnerText;
                            }
                            else if (elme.Name == "STOP_BITS")
                            {
                                StopBits = elme.InnerText;
                            }
                            else if (elme.Name == "WRITETIMEOUT")
                            {
                                WriteTimeOut = elme.InnerText;
                            }
                            else if (elme.Name == "READTIMEOUT")
                            {
                                ReadTimeOut = elme.InnerText;
                            }
                            else if (elme.Name == "HANDSHAKE")
                            {
                                Handshake = elme.InnerText;
                            }

                        }
                    }
                }
                /**********Convert variables to My_Serial_Port_conf.Serial_Settings**************/
                

                My_Serial_Port_conf.Serial_Settings Serial_Settings = Serial_Port.Read_Settings_File();

                // A missing element leaves its string empty, and Convert.ToInt32 throws on an
                // empty string, so the whole copy is skipped.
                Serial_Settings.Baudrate = (Convert.ToInt32(baudrate));
                // The settings returned by the port library are the base, so any field not
                // assigned here keeps the value the library returned. Parity, stop bits and
                // handshake are copied as text.
                Serial_Settings.Parity = (Parity);
                Serial_Settings.DataBits = (Convert.ToInt32(DataBits));
                Serial_Settings.StopBits = (StopBits);
                Serial_Settings.WriteTimeout = (Convert.ToInt32(WriteTimeOut));
                Serial_Settings.ReadTimeout = (Convert.ToInt32(ReadTimeOut));
                Serial_Settings.Handshaking = Handshake;

                /**Saves the settings and configures the Serial Port with them******/
                Serial_Port.Write_Settings_file(Serial_Settings);
                // The settings are saved first and then applied. Send_Command_to_Device reloads
                // these same stored settings before every command.
                Serial_Port.Reload_Serial_Configs(Serial_Settings);
            }
            catch { }
        }

        /// <summary>
        /// Looks up a command frame, timeout and retry count by enum name. When the name is not
        /// found, it returns a struct with null Command_bytes and zero Timeout and Retries.
        /// </summary>
        public Command_struct Get_Command_Info(Command_Names Name)
        {
            // A default struct is prepared so that every failure path returns null bytes with zero
            // timeout and retries.
            Command_struct cmd = new Command_struct();

            try
            {
                /*********open file********************/
                XmlDocument doc = new XmlDocument();
                // The file is loaded on every call, so edits to COMMANDS take effect without a
                // restart, at the cost of one file read per command.
                doc.Load(Settings_File_path);
                /* load the the root element into XmlElement object */
                XmlElement root = doc.DocumentElement;

                foreach (XmlElement elem in root)
                {
                    if (elem.Name == "COMMANDS")
                    {
                        foreach (XmlElement elme in elem)
                        {
                            // The match is exact and case-sensitive against the enum member name.
                            if (elme.Name == Name.ToString())
                            {
                                // The children are read by position: 0 is COMMAND, 1 is TIMEOUT
                                // and 2 is RETRIES.
                                cmd.Command_bytes = ConvertCommand2ByteArray(elme.ChildNodes[0].InnerText);
                                // If TIMEOUT or RETRIES does not parse, the catch returns cmd with
                                // Command_bytes already set and the failed field and any after it
                                // left at 0.
                                cmd.Timeout = Convert.ToInt32(elme.ChildNodes[1].InnerText);
                                cmd.Retries = Convert.ToInt32(elme.ChildNodes[2].InnerText);
                                return (cmd);
                            }
                        }
                        // There is only one COMMANDS section, so the search stops after it.
                        break;
                    }
                }
            }
            catch (Exception ex)
            {
                // The message box is shown on the calling thread.
                MessageBox.Show(ex.Message, "Getting Command", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
            // A missing command gives Retries 0, so Send_Command_to_Device sends nothing and
            // returns its {0} failure array.
            return cmd;
        }

        /// <summary>
        /// Returns the refresh times in milliseconds. All three stay 0 if the section or file is
        /// missing.
        /// </summary>
        public Refresh_Time_Struct Get_Time_Refresh_Values()
        {
            Refresh_Time_Struct Time;
            // All three values are set to zero first, so each failure path returns 0 for every
            // value.
            Time.Default = Time.Maximum = Time.Minimum = 0;

            try
            {
                /*********open Settings File*********************/
                XmlDocument doc = new XmlDocument();
                doc.Load(Settings_File_path);
                /* load the the root element into XmlElement object */
                XmlElement root = doc.DocumentElement;

                foreach (XmlElement elem in root)
                {
                    if (elem.Name == "REFRESH_TIME")
                    {
                        /*******Read settings file*********/

                        Time.Default = Convert.ToDecimal(elem.ChildNodes[0].InnerText);
                        // Each value is taken by child position. If a child is missing, ChildNodes
                        // returns null and the read throws into the catch.
                        Time.Maximum = Convert.ToDecimal(elem.ChildNodes[1].InnerText);
                        Time.Minimum = Convert.ToDecimal(elem.ChildNodes[2].InnerText);

                        // Only the first REFRESH_TIME section is used.
                        break;
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Getting Resfresh Time", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }

            return Time;
        }

        /// <summary>
        /// Returns the text for a key in the selected language, or the empty string when the key is
        /// absent or the file fails to load.
        /// </summary>
        public String Get_Translation_Phrase(String word2Translate)
        {
            // The empty string is returned when the key is not present.
            string temp = "";
            try
            {
                /*********open Settings File*********************/
                XmlDocument doc = new XmlDocument();
                // The file name is rebuilt from Model and the upper-cased language, for example
                // "THP1217_ENGLISH.xml", which matches the name the constructor creates.
                doc.Load(appPath + "\\" + Model + "_" + Language_Selected.ToUpper() + ".xml");
                /* load the the root element into XmlElement object */
                XmlNode root = doc.DocumentElement;

                // Only direct children of ROOT are compared, and the match on the element name is
                // exact.
                foreach (XmlNode elem in root)
                {
                    if (elem.Name == word2Translate)
                    {
                        // The first element with the name wins.
                        temp = elem.InnerText;
                        break;
                    }
                }
            }
            catch (Exception ex)
            {
                // Each call reloads the file, so a missing language file shows this message box on
                // every lookup.
                MessageBox.Show(ex.Message, "Loading Translation File " + Language_Selected.ToUpper() + ".xml", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
            // An empty result can mean a missing key or a load error. The caller cannot tell which
            // from the return value alone.
            return temp;
        }

        /// <summary>
        /// Returns LANG_CHOSEN from the settings file, or "English" when it cannot be read.
        /// </summary>
        public String Get_Language_Selected()
        {
            // The fallback "English" is used when the file or the element is missing. It is
            // upper-cased into ENGLISH by the readers.
            string temp = "English";

            try
            {
                /*********open Settings File*********************/
                XmlDocument doc = new XmlDocument();
                // The settings file is read directly each time, not cached.
                doc.Load(Settings_File_path);
                /* load the the root element into XmlElement object */
                XmlNode root = doc.DocumentElement;

                foreach (XmlNode elem in root)
                {
                    if (elem.Name == "LANG_CHOSEN")
                    {
                        // The value is returned as stored. The default file holds ENGLISH, and
                        // Set_Language_Selected writes upper case.
                        temp = elem.InnerText;
                        break;
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Getting Language Selected", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
            return temp;
        }

        /// <summary>
        /// Saves the language in upper case so that the name built in Get_Translation_Phrase
        /// matches the language file name.
        /// </summary>
        public void Set_Language_Selected(String Language)
        {
            try
            {
                /*********open Settings File*********************/
                XmlDocument doc = new XmlDocument();
                // The whole settings file is loaded, changed in memory and saved back.
                doc.Load(Settings_File_path);
                /* load the the root element into XmlElement object */
                XmlNode root = doc.DocumentElement;

                foreach (XmlNode elem in root)
                {
                    // Only the first LANG_CHOSEN element is updated.
                    if (elem.Name == "LANG_CHOSEN")
                    {
                        // The value is upper-cased before it is stored, so "english" and "ENGLISH"
                        // select the same file.
                        elem.InnerText = Language.ToUpper();
                        break;
                    }
                }
                // The file is saved even when no LANG_CHOSEN exists. In that case the file content
                // is unchanged, but Language_Selected still switches below.
                doc.Save(Settings_File_path);
                // This is assigned after the save, so a failed load or save leaves the in-memory
                // language as it was.
                Language_Selected = Language.ToUpper();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Getting Language Selected", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
        }

        /// <summary>
        /// Sensor_Type is the displayed, translated text. It is mapped back to its key, for example
        /// "PT100", through the language file, and then that key is looked up under SENSORS.
        /// </summary>
        public Temperature_limits_struct Get_Temperature_Limits(String Sensor_Type)
        {
            // If no key's text matches, sensor stays empty. No XML element can have an empty name,
            // so both limits then stay 0.
            string sensor = "";
            Temperature_limits_struct Temp;
            Temp.Maximum = 0;
            Temp.Minimum = 0;
            try
            {
                /*********open Settings File*********************/
                XmlDocument doc = new XmlDocument();
                // The language file for the current language is loaded first to map displayed text
                // to its key.
                doc.Load(appPath + "\\" + Model + "_" + Language_Selected.ToUpper() + ".xml");
                /* load the the root element into XmlElement object */
                XmlNode root = doc.DocumentElement;

                foreach (XmlNode elem in root)
                {
                    // This matches on the element's InnerText, so the first key whose text equals
                    // Sensor_Type wins.
                    if (elem.InnerText == Sensor_Type)
                    {
                        // The element name is the sensor key. For example, "PT100" is the key for
                        // the text "PT100".
                        sensor = elem.Name;
                        break;
                    }
                }
                // The same XmlDocument is reused. Load replaces its content with the settings
                // file.
                doc.Load(Settings_File_path);
                /* load the the root element into XmlElement object */
                root = doc.DocumentElement;

                // The second pass walks the settings file's SENSORS section for the key just
                // found.
                foreach (XmlNode elme in root)
                {
                    if (elme.Name == "SENSORS")
                    {
                        // Each child of SENSORS is one sensor section, compared by name with the
                        // key.
                        foreach (XmlNode elme1 in elme)
                        {
                            if (elme1.Name == sensor)
                            {
                                foreach (XmlNode elme2 in elme1)
                                {
                                    if (elme2.Name == "TEMPERATURE")
                                    {
                                        foreach (XmlNode elme3 in elme2)
                                        {
                                            if (elme3.Name == "MAXIMUM")
                                            {
                                                // Convert.ToInt32 requires whole-number text. The
                                                // default MAXIMUM "850" gives 850.
                                                Temp.Maximum = Convert.ToInt32(elme3.InnerText);
                                            }
                                            else if (elme3.Name == "MINIMUM")
                                            {
                                                Temp.Minimum = Convert.ToInt32(elme3.InnerText);
                                            }
                                        }
                                    }
                                }
                                // The search stops after the matching sensor section, even if a
                                // later section has the same name.
                                break;
                            }
                        }
                    }
                }

            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Getting Temperature Limits", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }

            return Temp;
        }

        /// <summary>
        /// Returns the NAMUR currents in mA. For example, the stored 205 becomes 20.5.
        /// </summary>
        public NAMUR_Limits_struct Get_Namur_Limits()
        {
            NAMUR_Limits_struct Namur;
            // All four values start at 0 and are returned as 0 if OUTPUT_CURRENT is missing.
            Namur.Current_DOWN = Namur.Current_UP = Namur.Error_DownScale = Namur.Error_UpScale = 0;

            try
            {
                /*********open Settings File*********************/
                XmlDocument doc = new XmlDocument();
                doc.Load(Settings_File_path);
                /* load the the root element into XmlElement object */
                XmlNode root = doc.DocumentElement;

                foreach (XmlNode elem in root)
                {
                    // Only the first OUTPUT_CURRENT section is read.
                    if (elem.Name == "OUTPUT_CURRENT")
                    {
                        foreach (XmlNode elme1 in elem)
                        {
                            if (elme1.Name == "NAMUR_UP_SCALE")
                            {
                                // Decimal division keeps the tenth exactly. For example, 38
                                // becomes 3.8.
                                Namur.Current_UP = Convert.ToDecimal(elme1.InnerText) / 10;
                            }
                            else if (elme1.Name == "NAMUR_DOWN_SCALE")
                            {
                                Namur.Current_DOWN = Convert.ToDecimal(elme1.InnerText) / 10;
                            }
                            else if (elme1.Name == "NAMUR_UP_SCALE_ERROR")
                            {
                                Namur.Error_UpScale = Convert.ToDecimal(elme1.InnerText) / 10;
                            }
                            else if (elme1.Name == "NAMUR_DOWN_SCALE_ERROR")
                            {
                                Namur.Error_DownScale = Convert.ToDecimal(elme1.InnerText) / 10;
                            }
                        }
                        // The search stops after the first OUTPUT_CURRENT section, whether or not
                        // all four values were found.
                        break;
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Getting Namur Standard", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
            return Namur;
        }

        /// <summary>
        /// Returns the limits for the error current in mA. For example, 220 becomes 22.0 and 30
        /// becomes 3.0.
        /// </summary>
        public Error_Limits_struct Get_Error_Limits()
        {
            Error_Limits_struct Error;
            // All four values start at 0.
            Error.error_Down_maximum = Error.error_Down_minimum = Error.error_Up_maximum = Error.error_Up_minimum = 0;

            try
            {
                /*********open Settings File*********************/
                XmlDocument doc = new XmlDocument();
                doc.Load(Settings_File_path);
                /* load the the root element into XmlElement object */
                XmlNode root = doc.DocumentElement;

                foreach (XmlNode elem in root)
                {
                    if (elem.Name == "OUTPUT_CURRENT")
                    {
                        foreach (XmlNode elme1 in elem)
                        {
                            // Each stored tenth is divided by 10 in decimal. For example, 201
                            // gives 20.1.
                            if (elme1.Name == "ERROR_UP_MAX")
                            {
                                Error.error_Up_maximum = Convert.ToDecimal(elme1.InnerText) / 10;
                            }
                            else if (elme1.Name == "ERROR_UP_MIN")
                            {
                                Error.error_Up_minimum = Convert.ToDecimal(elme1.InnerText) / 10;
                            }
                            else if (elme1.Name == "ERROR_DOWN_MAX")
                            {
                                Error.error_Down_maximum = Convert.ToDecimal(elme1.InnerText) / 10;
                            }
                            else if (elme1.Name == "ERROR_DOWN_MIN")
                            {
                                Error.error_Down_minimum = Convert.ToDecimal(elme1.InnerText) / 10;
                            }
                        }
                        // Only the first OUTPUT_CURRENT section is read.
                        break;
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Getting Current Error Limits", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
            return Error;
        }

        /// <summary>
        /// Integer division truncates here. For example, 200 becomes 20, and a stored 205 would
        /// also become 20.
        /// </summary>
        public Current_Limits_struct Get_Current_Limits()
        {
            Current_Limits_struct OutLimits;
            // Both limits start at 0.
            OutLimits.current_max = OutLimits.current_min = 0;

            try
            {
                /*********open Settings File*********************/
                XmlDocument doc = new XmlDocument();
                doc.Load(Settings_File_path);
                /* load the the root element into XmlElement object */
                XmlNode root = doc.DocumentElement;

                foreach (XmlNode elem in root)
                {
                    if (elem.Name == "OUTPUT_CURRENT")
                    {
                        foreach (XmlNode elme1 in elem)
                        {
                            if (elme1.Name == "CURRENT_MAX")
                            {
                                // Convert.ToInt32 throws on text such as "20.5", which ends in the
                                // catch with the limits that were not yet reached left at 0.
                                OutLimits.current_max = Convert.ToInt32(elme1.InnerText) / 10;
                            }
                            else if (elme1.Name == "CURRENT_MIN")
                            {
                                // The default 40 gives 4 after the integer division.
                                OutLimits.current_min = Convert.ToInt32(elme1.InnerText) / 10;
                            }
                        }
                        break;
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Getting Current Limits", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
            return OutLimits;
        }

        /// <summary>
        /// Returns the offset range in mA. For example, 10 becomes 1.0 and -10 becomes -1.0.
        /// </summary>
        public Offset_Current_struct Get_Offset_Limits()
        {
            Offset_Current_struct OutOffset;
            // Both offsets start at 0.
            OutOffset.offset_max = OutOffset.offset_min = 0;

            try
            {
                /*********open Settings File*********************/
                XmlDocument doc = new XmlDocument();
                doc.Load(Settings_File_path);
                /* load the the root element into XmlElement object */
                XmlNode root = doc.DocumentElement;

                foreach (XmlNode elem in root)
                {
                    if (elem.Name == "OUTPUT_CURRENT")
                    {
                        foreach (XmlNode elme1 in elem)
                        {
                            if (elme1.Name == "OFFSET_MAX")
                            {
                                // Decimal division keeps the sign, so -10 gives -1.0 and 10 gives
                                // 1.0.
                                OutOffset.offset_max = Convert.ToDecimal(elme1.InnerText) / 10;
                            }
                            else if (elme1.Name == "OFFSET_MIN")
                            {
                                OutOffset.offset_min = Convert.ToDecimal(elme1.InnerText) / 10;
                            }
                        }
                        break;
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Getting Current Offset Limits", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
            return OutOffset;
        }

        /// <summary>
        /// Returns the translated probe names, or null when PROBES is absent or the file fails to
        /// load.
        /// </summary>
        public String[] Get_Sensor_Probes()
        {
            // The array stays null unless a PROBES element is found.
            string[] Probes = null;
            try
            {
                /*********open Settings File*********************/
                XmlDocument doc = new XmlDocument();
                doc.Load(Settings_File_path);
                /* load the the root element into XmlElement object */
                XmlElement root = doc.DocumentElement;

                foreach (XmlNode elem in root)
                {
                    if (elem.Name == "PROBES")
                    {
                        // The probe list is a single text value, for example "PT100".
                        string str = elem.InnerText;
                        // With no ';' in the text, the result is one name, as with "PT100".
                        string[] strings = str.Split(';');

                        // Count<string>() on an array gives its length, so there is one slot for
                        // each name in the split list.
                        Probes = new string[strings.Count<string>()];
                        for (int i = 0; i < Probes.Count<string>(); i++)
                        {
                            // Each name goes through the current language file. A name with no
                            // matching key becomes an empty string in the array.
                            Probes[i] = Get_Translation_Phrase(strings[i]);
                        }

                        // Only the first PROBES element is used.
                        break;
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Getting Sensor Probes", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }

            return Probes;
        }

        /// <summary>
        /// Parses hex pairs joined by ';' into bytes. A bad pair is reported, and it and the
        /// entries after it are left as 0.
        /// </summary>
        private byte[] ConvertCommand2ByteArray(string Command)
        {
            // An empty Command splits into one empty entry, which then fails Convert.ToByte and is
            // reported.
            string[] byte_strings = Command.Split(new char[] { ';' });
            // The array is sized before parsing, so a failed entry leaves zeros from that point
            // on.
            Byte[] bytes = new Byte[byte_strings.Length];
            try
            {
                for (int i = 0; i < byte_strings.Length; i++)
                {
                    // This is a base-16 parse, so "3A" gives 58. A value above FF throws an
                    // overflow exception.
                    bytes[i] = Convert.ToByte(byte_strings[i], 16);
                }

            }
            catch (Exception ex)
            {
                // The message box is the only report. The partly filled array is still returned.
                MessageBox.Show(ex.Message, "Converting Command", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }

            // The array length equals the number of ';'-separated entries.
            return bytes;
        }

        /// <summary>
        /// Sets hover delay and duration from ToolTip_delay (300 ms) and ToolTip_duration (5000
        /// ms).
        /// </summary>
        public void Add_ToolTip(Control Cont, string TooltipContent)
        {
            /* Create ToolTip */
            ToolTip tip = new ToolTip();
            /* Set ToolTip content*/
            tip.Content = TooltipContent;
            /* Associate tooltip to the control*/
            ToolTipService.SetShowDuration(Cont, ToolTip_duration);
            // Both tooltip timings are set on the control itself through the ToolTipService
            // attached properties.
            ToolTipService.SetInitialShowDelay(Cont, ToolTip_delay);
            // A new ToolTip object is created on each call, so a second call replaces the earlier
            // tip on the control.
            Cont.ToolTip = tip;
        }

        /// <summary>
        /// The image is re-encoded as PNG into a memory stream, so the BitmapImage reads from the
        /// stream rather than from the file path.
        /// </summary>
        public BitmapImage LoadImageFromFile(string imgPath)
        {
            /****create bitmap of image****/
            System.Drawing.Image img = System.Drawing.Image.FromFile(imgPath);
            /*****Create source of Biymap****/
            BitmapImage imgSource = new BitmapImage();

            // Properties such as StreamSource must be set between BeginInit and EndInit.
            imgSource.BeginInit();
            // The MemoryStream becomes the BitmapImage's source. The System.Drawing image is used
            // only to produce the PNG bytes.
            MemoryStream memory = new MemoryStream();
            // Saving as PNG re-encodes the image whatever format the file was in.
            img.Save(memory, System.Drawing.Imaging.ImageFormat.Png);
            // The stream is rewound because Save leaves the position at the end.
            memory.Seek(0, System.IO.SeekOrigin.Begin);
            imgSource.StreamSource = memory;

            imgSource.EndInit();
            // The returned image is decoded from the memory copy, not from the file path.
            return imgSource;
        }

        /// <summary>
        /// Formats bytes as upper-case hex pairs joined by ';', for example {0x3A,0x0A} becomes
        /// "3A;0A". This is the format ConvertCommand2ByteArray reads.
        /// </summary>
        private string Convert_ByteArray2String(byte[] array)
        {
            // An empty array gives the empty string.
            string Str = "";

            for (int i = 0; i < array.Length; i++)
            {
                // The "X2" format gives two upper-case hex digits with a leading zero. For
                // example, 0x0A gives "0A".
                Str = Str + array[i].ToString("X2");
                // A separator follows every byte except the last, so there is no trailing ';'.
                if (i < array.Length - 1)
                {
                    Str = Str + ";";
                }
            }
            // For example, { 0x3A, 0x01, 0x00, 0x3B } gives "3A;01;00;3B".
            return Str;
        }

        /// <summary>
        /// Maps each char to one byte. Convert.ToByte throws for chars above 255, the error is
        /// shown, and the bytes from that point stay 0.
        /// </summary>
        public byte[] ConvertString2ByteArray(String str)
        {
            // The byte array has one slot per character of the received text.
            byte[] bytes = new byte[str.Length];

            try
            {
                for (int i = 0; i < str.Length; i++)
                {
                    // Convert.ToByte(char) takes the character's code. For example, 'A' gives 65,
                    // so each received char must carry one byte value.
                    bytes[i] = Convert.ToByte(str[i]);
                }

            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Converting Answer", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }

            // The result can be shorter than a full frame when the wait timed out, and
            // Validate_Answer then rejects it.
            return bytes;
        }

        /// <summary>
        /// Reads the temperature using the class's Model value and returns 65535 on any failure, as
        /// Get_Sensor_Temperature does.
        /// </summary>
        public double Read_Temperature()
        {
            double Temperature = Get_Sensor_Temperature(Model);
            return Temperature;
        }

        /// <summary>
        /// Returns the temperature in degrees C, or 0xFFFF (65535) when configuration mode cannot
        /// be entered or there is no valid answer.
        /// </summary>
        public double Get_Sensor_Temperature(string Transmitter_Model)
        {
            // This value is returned unchanged on every failure path, including an exception
            // caught below.
            double Temperature = 0xFFFF;
            int tempvalue, index;

            try
            {
                // CONFIG_ENTER must succeed before GET_TEMP is sent. Send_Command_to_Device opens
                // and closes the port for each of the two commands.
                if (Enter_Configuration_Mode() == false)
                {
                    return Temperature;
                }

                /**Invio comando di read Temperature****/
                command = Get_Command_Info(Command_Names.GET_TEMP);
                // The shared command field is overwritten here, so it holds GET_TEMP after this
                // call.
                byte[] answer = Send_Command_to_Device(command);

                /*******Check answer******/
                if (answer[0] != 0)
                {
                    // The payload starts after start, command and length bytes. The value is a
                    // signed 32-bit big-endian integer in hundredths, for example 00 00 09 C4
                    // gives 2500, which is 25.00.
                    index = 3;
                    // A valid but shorter frame throws on this indexing, and the catch returns
                    // 0xFFFF. Shifting into an int makes a top byte of 0x80 or more negative, so
                    // FF FF FF 38 gives -200, that is -2.00.
                    tempvalue = (answer[index++] << 24);
                    tempvalue = tempvalue | answer[index++] << 16;
                    tempvalue = tempvalue | answer[index++] << 8;
                    tempvalue = tempvalue | answer[index++];
                    // Dividing by 100.0 makes this a double division, so 2500 becomes 25.0 and
                    // -200 becomes -2.0.
                    Temperature = tempvalue / 100.0;
                }
                Serial_Port.Close();
            }
            catch (Exception ex)
            {
                // The message box shows the exception, and the method then returns the failure
                // value.
                MessageBox.Show(ex.Message, "Getting Temperature Sensor", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
            return Temperature;
        }

        /// <summary>
        /// True when the CONFIG_ENTER command gets an answer that passes the checksum.
        /// </summary>
        public bool Enter_Configuration_Mode()
        {
            try
            {
                // The command is looked up fresh from the settings file on every call.
                command = Get_Command_Info(Command_Names.CONFIG_ENTER);
                byte[] answer = Send_Command_to_Device(command);

                // Any answer that passes Validate_Answer counts as entering configuration mode.
                // Its payload is not inspected.
                if (answer[0] != 0)
                {
                    return true;
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Enter Configuration Mode", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
            // This is reached when the answer failed or an exception was caught.
            return false;
        }

        /// <summary>
        /// Sends a frame and waits for the answer. It returns the validated answer, or a one-byte
        /// array {0} on open failure, timeout or bad checksum. Callers test answer[0] != 0, which
        /// holds for a valid frame starting with 0x3A.
        /// </summary>
        public byte[] Send_Command_to_Device(Command_struct cmd)
        {
            // This holds the raw bytes of the current attempt's answer.
            byte[] answer;
            // i counts send attempts. retries counts 10 ms polls within one attempt and is reset
            // for each attempt.
            int i = 0, time, retries = 0;
            // This one-byte array is the failure result. Its single element stays 0, which callers
            // test with answer[0] != 0.
            byte[] ret = new byte[NUM_BYTES_START];

            // The port settings are reloaded before each command, so changes saved by
            // Copy_Serial_Settings take effect without a restart.
            Serial_Port.Reload_Serial_Configs(Serial_Port.Read_Settings_File());

            // If the port will not open, the failure array is returned without any attempt being
            // made.
            if (Serial_Port.Open() == false)
            {
                return (ret);
            }
            // Each pass is one attempt: send, wait, then validate.
            while (i < cmd.Retries)
            {
                retries = 0;
                // Clearing before sending drops any late bytes from an earlier exchange, so they
                // cannot be counted in this answer.
                message_received = "";

                /***********Send message***********/
                Serial_Port.SendMessage(cmd.Command_bytes, 0, cmd.Command_bytes.Length);

                /*************Wait for answer**********/
                // Polls every 10 ms until the buffer holds a full frame, the length byte plus 4,
                // which for a zero payload is 4 bytes. The loop also stops on timeout or on 0xFE
                // in the second byte.
                do
                {
                    // With a 0 length byte the loop waits for 4 characters. With a length byte of
                    // 0x10 (16) it waits for 20.
                    System.Threading.Thread.Sleep(10);
                    retries++;
                    // With a 2000 ms Timeout, the break comes on poll 201, about 2010 ms after
                    // sending.
                    if ((retries * 10) > cmd.Timeout)
                    {
                        retries = 0;
                        break;
                    }
                    else if (message_received.Length >= 2 && message_received[1] == (char)0xFE)
                    {
                        // After a 0xFE marker, the extra 100 ms lets more bytes of that reply
                        // arrive before the buffer is converted and validated.
                        System.Threading.Thread.Sleep(100);
                        ret[0] = 0;
                        break;
                    }
                } while (!(message_received.Length >= 3 && message_received.Length == (message_received[2]+4)));

                // A partial frame from a timeout is also validated here. It fails the checksum and
                // uses up one retry.
                answer = ConvertString2ByteArray(message_received);

                // An answer that fails validation costs one attempt, and the frame is sent again.
                if (Validate_Answer(answer) == false)
                {
                    ret[0] = 0;
                    i++;
                }
                else
                {
                    // On success the port is closed before the validated answer is returned.
                    Serial_Port.Close();
                    return answer;
                }
            }
            // This is reached after all attempts fail, or at once when Retries is 0.
            Serial_Port.Close();
            ret[0] = 0x00;
            return ret;
        }

        /// <summary>
        /// True when the answer has at least 4 bytes and its last byte equals the sum of all
        /// previous bytes modulo 256. For example, 3A 01 00 3B passes.
        /// </summary>
        public bool Validate_Answer(byte[] answer)
        {
            bool ret;
            // The running sum is a ushort, so adding one byte to a value of at most 0xFF cannot
            // overflow it before the correction below.
            ushort Check = 0;

            // At least 4 bytes are needed: start, command, length and checksum.
            if (answer.Length >= 4)
            {
                ret = true;
                /*****Calculate check******/
                uint i;
                // The loop stops before the last byte. When it ends, i equals Length - 1, so
                // answer[i] below is the checksum byte.
                for (i = 0; i < (uint)answer.Length - 1; i++)
                {
                    Check = (ushort)(Check + answer[i]);
                    // Subtracting 0x100 when the sum passes 0xFF keeps it equal to the sum modulo
                    // 256, because each added byte is at most 0xFF.
                    if (Check > 0xFF)
                    {
                        // For example, 0xF0 + 0x20 = 0x110 becomes 0x10, the low byte of the sum.
                        Check = (ushort)(Check - 0x100);
                    }
                }

                /*********Compare answer check with calculated value *********/
                if (Check != answer[i])
                {
                    // A wrong checksum makes the whole frame invalid. The length byte is not
                    // compared here.
                    ret = false;
                }
                else
                {
                    ret = true;
                }
            }
            else
            {
                ret = false;
            }
            // The result is true only for a frame of 4 or more bytes whose checksum matches.
            return ret;
        }

        /// <summary>
        /// Returns the cable resistance in ohms, or 0xFFFF (65535) on failure. The answer uses the
        /// same big-endian hundredths format as the temperature.
        /// </summary>
        public double Get_Cable_Resistance()
        {
            // 0xFFFF is returned unchanged on every failure path.
            double Resistance = 0xFFFF;

            try
            {
                // Configuration mode is entered first, as for the temperature read.
                if (Enter_Configuration_Mode() == false)
                {
                    return Resistance;
                }
                /* meter resistencia trigger*/
                command = Get_Command_Info(Command_Names.MEASURE_RES_CABLE);
                // The shared command now holds MEASURE_RES_CABLE.
                byte[] answer = Send_Command_to_Device(command);

                /*******Check answer******/
                int index, tempvalue;
                // Only a validated answer is decoded. A shorter valid frame throws on the indexing
                // and the catch keeps 0xFFFF.
                if (answer[0] != 0)
                {
                    index = 3;
                    // For example, 00 00 04 D2 gives 1234, which is 12.34 ohms after the division
                    // by 100.0.
                    tempvalue = (answer[index++] << 24);
                    tempvalue = tempvalue | answer[index++] << 16;
                    tempvalue = tempvalue | answer[index++] << 8;
                    tempvalue = tempvalue | answer[index++];
                    Resistance = tempvalue / 100.0;
                }
                // The port is closed again after the decode.
                Serial_Port.Close();
            }
            catch (Exception ex)
            {
                // The message box shows the exception, and the method then returns the failure
                // value.
                MessageBox.Show(ex.Message, "Getting Temperature Sensor", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }

            return Resistance;
        }

        /// <summary>
        /// Returns the model, serial and versions from GET_DEVICE_INFO. When the answer is invalid,
        /// it returns Model_String NONE.
        /// </summary>
        public Device_Info_struct Get_Device_Info()
        {
            // A new struct has Model 0 and Model_String equal to the enum's first member, so the
            // explicit NONE assignments below are what mark a failed exchange.
            Device_Info_struct dev_info = new Device_Info_struct();

            try
            {
                /********Message*************/
                command = Get_Command_Info(Command_Names.GET_DEVICE_INFO);
                // GET_DEVICE_INFO is sent directly, without entering configuration mode first.
                byte[] answer = Send_Command_to_Device(command);
                if (answer[0] != 0)
                {
                    // The payload starts after the start, command and length bytes.
                    int index = 3;

                    try
                    {
                        // The model code is 2 bytes, big-endian.
                        dev_info.Model = (UInt16)(answer[index++]);
                        // The first byte becomes the high byte. For example, 00 02 gives model
                        // code 2.
                        dev_info.Model <<= 8;
                        dev_info.Model |= (byte)(answer[index++]);
                    }
                    catch
                    {
                        // If the answer is too short for the two model bytes, the code becomes 0,
                        // which the switch maps to NONE.
                        dev_info.Model = 0;
                    }

                    // Codes 1 to 4 follow the Device_Models declaration order, and anything else
                    // is NONE.
                    switch (dev_info.Model)
                    {
                        case 0x0001: dev_info.Model_String = Device_Models.THU1102; break;
                        case 0x0002: dev_info.Model_String = Device_Models.THP1217; break;
                        case 0x0003: dev_info.Model_String = Device_Models.TDU1218; break;
                        case 0x0004: dev_info.Model_String = Device_Models.TDU1219; break;
                        default: dev_info.Model_String = Device_Models.NONE; break;
                    }

                    // The serial number here is 4 bytes, big-endian, unlike the little-endian
                    // serial in GET_TOTAL_INFO.
                    dev_info.Serial_Number = (ulong)(answer[index++]);
                    // For example, 00 01 E2 40 shifts in to 0x0001E240 = 123456.
                    dev_info.Serial_Number <<= 8;
                    dev_info.Serial_Number |= (byte)(answer[index++]);
                    dev_info.Serial_Number <<= 8;
                    dev_info.Serial_Number |= (byte)(answer[index++]);
                    dev_info.Serial_Number <<= 8;
                    dev_info.Serial_Number |= (byte)(answer[index++]);

                    // Three firmware bytes and then three hardware bytes follow the serial number,
                    // in Major, Midle, Minor order.
                    dev_info.Firmware_Version.Major = (byte)(answer[index++]);
                    dev_info.Firmware_Version.Midle = (byte)(answer[index++]);
                    dev_info.Firmware_Version.Minor = (byte)(answer[index++]);

                    dev_info.Harware_Version.Major = (byte)(answer[index++]);
                    dev_info.Harware_Version.Midle = (byte)(answer[index++]);
                    dev_info.Harware_Version.Minor = (byte)(answer[index++]);
                }
                else
                {
                    // NONE marks a failed or invalid exchange.
                    dev_info.Model_String = Device_Models.NONE;
                }
            }
            catch
            {
            }

            // The outer catch swallows any exception, and the struct is returned as far as it was
            // filled.
            return dev_info;
        }

        /// <summary>
        /// Decodes a GET_TOTAL_INFO answer field by field. The index order must match the write
        /// order in Send_Configuration_to_Device. A short answer throws, and the fields read up to
        /// that point are kept.
        /// </summary>
        public Univ_Trans_001 Get_Configurations_From_Device(string Device_Model)
        {
            // Fields that are not reached keep their default values: 0, a null Descriptor and a
            // null coefficient array.
            Univ_Trans_001 Devic_Configs = new Univ_Trans_001();
            try
            {
                /**Invio comando di read configuration****/
                if (Enter_Configuration_Mode() == false)
                {
                    // An all-default struct is returned without GET_TOTAL_INFO being sent.
                    return Devic_Configs;
                }

                command = Get_Command_Info(Command_Names.GET_TOTAL_INFO);
                // The shared command field now holds GET_TOTAL_INFO.
                byte[] answer = Send_Command_to_Device(command);
                // This 4-byte scratch buffer is reused for every float in the answer.
                byte[] test = new byte[4];

                /*******Check answer******/
                if (answer[0] != 0)
                {
                    // The payload starts after the start, command and length bytes.
                    int index = 3;

                    /**** Transmitter Type*********/
                    Devic_Configs.Transmitter_Type = answer[index++];
                    // The second byte is the high byte, so 34 12 gives 0x1234.
                    Devic_Configs.Transmitter_Type |= (ushort)(answer[index++] << 8);

                    /****Descriptor*********/
                    for (int i = 0; i < NUM_BYTES_DESCRIPTOR; i++)
                    {
                        // 0xFF bytes are padding and are skipped. The index still advances so that
                        // exactly 16 bytes are consumed.
                        if (answer[index] != 0xFF)
                        {
                            // Each byte maps one-to-one to a char, so a byte from 0x80 to 0xFE
                            // becomes the Latin-1 character with that code.
                            Devic_Configs.Descriptor += Convert.ToChar(answer[index++]);
                        }
                        else
                        {
                            // Padding advances the index without adding a character, so the
                            // 16-byte field length is kept.
                            index++;
                        }
                    }

                    /******Temperature*********/
                    Devic_Configs.Temp_Max = answer[index++];
                    // The high byte is shifted into a short. For example, 0x38 then 0xFF gives
                    // -200.
                    Devic_Configs.Temp_Max |= (short)(answer[index++] << 8);

                    Devic_Configs.Temp_Min = answer[index++];
                    Devic_Configs.Temp_Min |= (short)(answer[index++] << 8);

                    /**Current Limits of transmitter output*********/
                    Devic_Configs.Curr_Max = answer[index++];
                    // The two current limits are single raw bytes, Max first.
                    Devic_Configs.Curr_Min = answer[index++];

                    /**Current Limits of transmitter Outlimits*********/
                    Devic_Configs.Curr_Out_Upper_Limit = answer[index++];
                    // The output-limit pair is read upper first, then lower.
                    Devic_Configs.Curr_Out_Lower_Limit = answer[index++];

                    /**Current Limits of transmitter ERROR limits*********/
                    Devic_Configs.Curr_Out_Lower_Error = answer[index++];
                    // Unlike the limit pair before it, the error pair comes lower first.
                    Devic_Configs.Curr_Out_Upper_Error = answer[index++];

                    /*********Sensors Types**************/
                    Devic_Configs.Sensor_Family = Define_Sensor_Family(answer[index++]);
                    // Both codes go through the byte overloads of the Define_ mappers.
                    Devic_Configs.Sensor_Type = Define_Sensor_Type(answer[index++]);

                    /***********************************/
                    Devic_Configs.Refresh_Time = answer[index++];
                    // Low byte first. For example, E8 03 gives 1000 ms.
                    Devic_Configs.Refresh_Time = (ushort)(Devic_Configs.Refresh_Time | (ushort)((answer[index++] << 8)));
                    /**********Beta NTC***********/
                    test[0] = answer[index++];
                    // Bytes are copied in wire order, and BitConverter then reads them as one
                    // float.
                    test[1] = answer[index++];
                    test[2] = answer[index++];
                    test[3] = answer[index++];

                    // BitConverter uses the host byte order, which is little-endian on the Windows
                    // platforms this code targets, matching the device byte order here.
                    Devic_Configs.Beta_NTC_PCB = BitConverter.ToSingle(test, 0);
                    /**********Resistance NTC***********/
                    test[0] = answer[index++];
                    test[1] = answer[index++];
                    test[2] = answer[index++];
                    test[3] = answer[index++];

                    // This is the second of the three board NTC floats.
                    Devic_Configs.Resistance_NTC_PCB = BitConverter.ToSingle(test, 0);
                    /**********Temperature  NTC***********/
                    test[0] = answer[index++];
                    test[1] = answer[index++];
                    test[2] = answer[index++];
                    test[3] = answer[index++];

                    // This is the third of the three board NTC floats.
                    Devic_Configs.Temperature_NTC_PCB = BitConverter.ToSingle(test, 0);
                    /**********Calibration_byte NTC***********/
                    Devic_Configs.Calibration_byte = answer[index++];
                    // For example, 0x28 has bits 3 and 5 set, so both InvertOutput and
                    // NAMUR_Activate become true.
                    if ((Devic_Configs.Calibration_byte & INVERT_OUTPUT_MASK) != 0)
                    {
                        Devic_Configs.InvertOutput = true;
                    }
                    else
                    {
                        Devic_Configs.InvertOutput = false;
                    }

                    // Bit 5 is tested independently of bit 3.
                    if ((Devic_Configs.Calibration_byte & NAMUR_STANDARD_MASK) != 0)
                    {
                        Devic_Configs.NAMUR_Activate = true;
                    }
                    else
                    {
                        Devic_Configs.NAMUR_Activate = false;
                    }
                    /***************PWM values*********************/
                    Devic_Configs.PWM_4mA = answer[index++];
                    // Each PWM value is two bytes, low byte first.
                    Devic_Configs.PWM_4mA = (ushort)(Devic_Configs.PWM_4mA | (ushort)((answer[index++] << 8)));
                    Devic_Configs.PWM_20mA = answer[index++];
                    Devic_Configs.PWM_20mA = (ushort)(Devic_Configs.PWM_20mA | (ushort)((answer[index++] << 8)));

                    /*********CTMU current and register************/
                    Devic_Configs.CTMU_Current = answer[index++];
                    // The CTMU current is two bytes, low byte first.
                    Devic_Configs.CTMU_Current = (ushort)(Devic_Configs.CTMU_Current | (ushort)((answer[index++] << 8)));
                    // The cast to sbyte keeps the bit pattern, so 0xFF becomes -1.
                    Devic_Configs.CTMU_Register = (sbyte)(answer[index++]);
                    Devic_Configs.Current_Offset = (sbyte)(answer[index++]);

                    /********Transmitter Serial Number**********/
                    Devic_Configs.Serial_Number = answer[index++];
                    // Little-endian: 40 E2 01 00 gives 123456.
                    Devic_Configs.Serial_Number |= (uint)((uint)answer[index++] << 8);
                    Devic_Configs.Serial_Number |= (uint)((uint)answer[index++] << 16);
                    Devic_Configs.Serial_Number |= (uint)((uint)answer[index++] << 24);

                    /*********Firmware and Hardware version ************/
                    Devic_Configs.Firmware_Version.Major = answer[index++];
                    // Three firmware bytes, then three hardware bytes, in Major, Midle, Minor
                    // order.
                    Devic_Configs.Firmware_Version.Midle = answer[index++];
                    Devic_Configs.Firmware_Version.Minor = answer[index++];

                    Devic_Configs.Hardware_Version.Major = answer[index++];
                    Devic_Configs.Hardware_Version.Midle = answer[index++];
                    Devic_Configs.Hardware_Version.Minor = answer[index++];

                    /*ADC Gain*/
                    Devic_Configs.ADC_Gain = answer[index++];

                    /****Current Excitation****/
                    Devic_Configs.Current_Excitation = answer[index++];

                    /*******Production Date******/
                    Devic_Configs.Production_Date.Day = answer[index++];
                    // The date bytes are taken in Day, Month, Year order.
                    Devic_Configs.Production_Date.Month = answer[index++];
                    Devic_Configs.Production_Date.Year = answer[index++];
                    /*******Result of the test ******/
                    Devic_Configs.Test_Result = answer[index++];
                    /****Voltage Reference******/
                    Devic_Configs.ADC_Voltage_Reference = answer[index++];
                    // This is two bytes, low byte first, like every 16-bit field in this block.
                    Devic_Configs.ADC_Voltage_Reference = (ushort)(Devic_Configs.ADC_Voltage_Reference | (ushort)((answer[index++] << 8)));
                    /****Test Temperature*****/
                    Devic_Configs.Test_Temperature = answer[index++];
                    // This is two bytes, low byte first.
                    Devic_Configs.Test_Temperature = (ushort)(Devic_Configs.Test_Temperature | (ushort)((answer[index++] << 8)));
                    /*Diode ADC Value*/
                    Devic_Configs.Diode_ADC_Reference = answer[index++];
                    // This is two bytes, low byte first.
                    Devic_Configs.Diode_ADC_Reference = (ushort)(Devic_Configs.Diode_ADC_Reference | (ushort)((answer[index++] << 8)));
                    /*Resistance offset*/
                    Devic_Configs.Resistance_offset = answer[index++];
                    Devic_Configs.Resistance_offset = (ushort)(Devic_Configs.Resistance_offset | (ushort)((answer[index++] << 8)));
                    /*amplifiers Gain*/
                    Devic_Configs.AmplifiersGain = answer[index++];
                    // This is two bytes, low byte first. It is the last data field before the
                    // block checksum.
                    Devic_Configs.AmplifiersGain = (ushort)(Devic_Configs.AmplifiersGain | (ushort)((answer[index++] << 8)));

                    // The checksum byte of the common block sits between it and the sensor block,
                    // so the sensor fields start right after it.
                    Devic_Configs.CHK = answer[index++];

                    /*****read Parameters*******/
                    switch (Devic_Configs.Sensor_Family)
                    {
                        // Only the RTD family has a decoder here, so for NONE the sensor structs
                        // stay at their defaults.
                        case Sensor_Family.RTD:

                            // The array is created only on this path.
                            Devic_Configs.RTD.Coeficients = new float[NUM_RTD_COEFICIENTS];
                            test[0] = answer[index++];
                            test[1] = answer[index++];
                            test[2] = answer[index++];
                            test[3] = answer[index++];
                            // The nine coefficients are read as consecutive 4-byte floats in
                            // order.
                            Devic_Configs.RTD.Coeficients[0] = BitConverter.ToSingle(test, 0);

                            test[0] = answer[index++];
                            test[1] = answer[index++];
                            test[2] = answer[index++];
                            test[3] = answer[index++];
                            Devic_Configs.RTD.Coeficients[1] = BitConverter.ToSingle(test, 0);

                            test[0] = answer[index++];
                            test[1] = answer[index++];
                            test[2] = answer[index++];
                            test[3] = answer[index++];
                            Devic_Configs.RTD.Coeficients[2] = BitConverter.ToSingle(test, 0);

                            test[0] = answer[index++];
                            test[1] = answer[index++];
                            test[2] = answer[index++];
                            test[3] = answer[index++];
                            Devic_Configs.RTD.Coeficients[3] = BitConverter.ToSingle(test, 0);

                            test[0] = answer[index++];
                            test[1] = answer[index++];
                            test[2] = answer[index++];
                            test[3] = answer[index++];
                            Devic_Configs.RTD.Coeficients[4] = BitConverter.ToSingle(test, 0);

                            test[0] = answer[index++];
                            test[1] = answer[index++];
                            test[2] = answer[index++];
                            test[3] = answer[index++];
                            Devic_Configs.RTD.Coeficients[5] = BitConverter.ToSingle(test, 0);

                            test[0] = answer[index++];
                            test[1] = answer[index++];
                            test[2] = answer[index++];
                            test[3] = answer[index++];
                            Devic_Configs.RTD.Coeficients[6] = BitConverter.ToSingle(test, 0);

                            test[0] = answer[index++];
                            test[1] = answer[index++];
                            test[2] = answer[index++];
                            test[3] = answer[index++];
                            Devic_Configs.RTD.Coeficients[7] = BitConverter.ToSingle(test, 0);

                            test[0] = answer[index++];
                            test[1] = answer[index++];
                            test[2] = answer[index++];
                            test[3] = answer[index++];
                            Devic_Configs.RTD.Coeficients[8] = BitConverter.ToSingle(test, 0);

                            test[0] = answer[index++];
                            test[1] = answer[index++];
                            test[2] = answer[index++];
                            test[3] = answer[index++];
                            // The tenth float of the block is the cable resistance, after the nine
                            // coefficients.
                            Devic_Configs.RTD.Resistance_Comp = BitConverter.ToSingle(test, 0);

                            // The wire count is sent as the number itself. Any value other than 4
                            // or 3 is taken as two wires.
                            switch (answer[index++])
                            {
                                // The wire count byte 4 maps to FOUR_WIRES.
                                case 4: Devic_Configs.RTD.Wires_Number = Number_Wires.FOUR_WIRES; break;

                                case 3: Devic_Configs.RTD.Wires_Number = Number_Wires.THREE_WIRES; break;

                                default: Devic_Configs.RTD.Wires_Number = Number_Wires.TWO_WIRES; break;

                            }
                            // The RTD decode ends with the wire-count byte.
                            break;
                    }
                }
            }
            catch
            { 
            }

            return Devic_Configs;
        }

        /// <summary>
        /// Maps the wire sensor code to the enum: only 10 is PT100, and any other value is NONE.
        /// </summary>
        private Sensor_Types Define_Sensor_Type(Byte Value)
        {
            // NONE is the starting value, so only an explicit match changes it.
            Sensor_Types Return = Sensor_Types.NONE;

            switch (Value)
            {
                case 0: Return = Sensor_Types.NONE; break;
                // 10 (0x0A) is the only code that maps to a sensor.
                case 10: Return = Sensor_Types.PT100; break;
                default: Return = Sensor_Types.NONE; break;
            }
            // For example, 10 gives PT100, and 0 or 5 gives NONE.
            return Return;
        }

        /// <summary>
        /// Maps the wire family byte: 0 is RTD, and any other value is NONE.
        /// </summary>
        private Sensor_Family Define_Sensor_Family(Byte Value)
        {
            // The RTD starting value is replaced in every branch of the switch below.
            Sensor_Family Return = Sensor_Family.RTD;

            switch (Value)
            {
                case 0:
                    // Only the wire byte 0 is RTD.
                    Return = Sensor_Family.RTD; break;

                default:
                    // Every non-zero byte is NONE.
                    Return = Sensor_Family.NONE; break;


            }
            return Return;
        }

        /// <summary>
        /// Maps back to the wire family byte: RTD becomes 0x00, and any other family becomes 0xFF.
        /// </summary>
        private Byte Define_Sensor_Family(Sensor_Family Value)
        {
            // The overloads are picked by parameter type: the byte versions decode answers and the
            // enum versions encode for sending.
            Byte Return = 0xFF;

            switch (Value)
            {
                case Sensor_Family.RTD:
                    // RTD encodes as 0x00, the value the byte overload decodes back to RTD.
                    Return = 0x00; break;

                default:
                    Return = 0xFF; break;
            }

            return Return;
        }

        /// <summary>
        /// Maps back to the wire sensor code: PT100 becomes 0x0A, and NONE or any other value
        /// becomes 0x00.
        /// </summary>
        private Byte Define_Sensor_Type(Sensor_Types Value)
        {
            // The 0xFF starting value is replaced in every branch, so the result is 0x00 or 0x0A.
            Byte Return = 0xFF;

            switch (Value)
            {
                case Sensor_Types.NONE: Return = 0x00; break;
                // PT100 encodes as 0x0A, the code the byte overload decodes back to PT100.
                case Sensor_Types.PT100: Return = 0x0A; break;
                default: Return = 0x00; break;
            }
            return Return;
        }

        /// <summary>
        /// Builds and sends the SEND_CONFIG frame: header, length, the 80-byte common block, then
        /// the sensor block when the family is RTD, then a frame checksum.
        /// </summary>
        public Func_Return Send_Configuration_to_Device(Univ_Trans_001 Transmitter)
        {
            // The result starts as success and is changed only on a failed exchange or an
            // exception.
            Func_Return Ret = Func_Return.NO_ERROR;

            try
            {
                /* Check that the device answers */
                command = Get_Command_Info(Command_Names.GET_DEVICE_INFO);
                // A GET_DEVICE_INFO exchange is done first. When it fails, nothing is sent and
                // COMM_ERROR is returned.
                byte[] answer = Send_Command_to_Device(command);
                // Only a validated GET_DEVICE_INFO answer lets the frame be built and sent.
                if (answer[0] != 0)
                {
                    /*Create array to Send**/
                    int n_bytes = 0;
                    // The payload starts with the 80-byte common block, and only the RTD family
                    // adds its 41 bytes.
                    n_bytes = NUM_BYTES_STRUCT_TRANS_UNIV;

                    switch (Transmitter.Sensor_Family)
                    {
                        case Sensor_Family.RTD:
                            // For RTD, n_bytes becomes 121.
                            n_bytes += NUM_BYTES_STRUCT_RTD;
                            break;

                    }

                    // For RTD the buffer is 1 + 1 + 1 + (80 + 41) + 1 = 125 bytes, and the length
                    // byte holds 121. For other families the buffer is 84 bytes.
                    Byte[] bytes = new Byte[NUM_BYTES_START + NUM_BYTES_CMD + NUM_BYTES_PAYLOAD + n_bytes + NUM_BYTES_CHK];
                    // index tracks the next free frame byte and advances after each write.
                    int index = 0;

                    // The command is loaded again because the GET_DEVICE_INFO lookup above
                    // replaced the shared command.
                    command = Get_Command_Info(Command_Names.SEND_CONFIG);
                    // The two stored header bytes become frame bytes 0 and 1, for example 3A 0A.
                    bytes[index++] = command.Command_bytes[0];
                    bytes[index++] = command.Command_bytes[1];
                    // Convert.ToByte throws if n_bytes exceeds 255, so the sensor blocks must keep
                    // the total payload within one byte.
                    bytes[index++] = Convert.ToByte(n_bytes);

                    // GetBytes on a UInt16 gives host-order bytes, little-endian here, which
                    // matches the read side's low-then-high order.
                    byte[] temp = BitConverter.GetBytes(Transmitter.Transmitter_Type);
                    bytes[index++] = temp[0];
                    // index is now 5, at the start of the descriptor.
                    bytes[index++] = temp[1];

                    /**Tamntar ao limite dos 16 bytes*/
                    if (Transmitter.Descriptor.Length >= NUM_BYTES_DESCRIPTOR)
                    {
                        // A descriptor longer than 16 characters is cut to its first 16.
                        temp = ConvertString2ByteArray(Transmitter.Descriptor.Substring(0, NUM_BYTES_DESCRIPTOR));
                    }
                    else
                    {
                        // Shorter text is converted as it is and padded below.
                        temp = ConvertString2ByteArray(Transmitter.Descriptor);
                    }

                    int i = 0;
                    // One byte is written for each character.
                    for (i = 0; i < temp.Length; i++)
                    {
                        bytes[index++] = temp[i];
                    }
                    // The field is padded to 16 bytes with 0xFF, the value the read side skips.
                    if (i < NUM_BYTES_DESCRIPTOR)
                    {
                        for (; i < NUM_BYTES_DESCRIPTOR; i++)
                        {
                            // For example, "TT-01" fills 5 bytes, followed by 11 bytes of 0xFF.
                            bytes[index++] = 0xFF;
                        }
                    }
                    // GetBytes on an Int16 gives low byte first, so -200 becomes 38 FF.
                    temp = BitConverter.GetBytes(Transmitter.Temp_Max);
                    bytes[index++] = temp[0];
                    bytes[index++] = temp[1];

                    temp = BitConverter.GetBytes(Transmitter.Temp_Min);
                    bytes[index++] = temp[0];
                    bytes[index++] = temp[1];

                    // The current limits are copied as single raw bytes.
                    bytes[index++] = Transmitter.Curr_Max;
                    bytes[index++] = Transmitter.Curr_Min;

                    bytes[index++] = Transmitter.Curr_Out_Upper_Limit;
                    bytes[index++] = Transmitter.Curr_Out_Lower_Limit;

                    // The lower error byte is written before the upper one, matching the read
                    // order in Get_Configurations_From_Device.
                    bytes[index++] = Transmitter.Curr_Out_Lower_Error;
                    bytes[index++] = Transmitter.Curr_Out_Upper_Error;

                    // The family and type go through the enum overloads, giving 0x00 or 0xFF and
                    // 0x0A or 0x00.
                    bytes[index++] = Define_Sensor_Family(Transmitter.Sensor_Family);
                    bytes[index++] = Define_Sensor_Type(Transmitter.Sensor_Type);

                    // Two bytes, low byte first, matching the decode.
                    temp = BitConverter.GetBytes(Transmitter.Refresh_Time);
                    bytes[index++] = temp[0];
                    bytes[index++] = temp[1];

                    // The three board NTC floats follow, four bytes each, in host order.
                    temp = BitConverter.GetBytes(Transmitter.Beta_NTC_PCB);
                    bytes[index++] = temp[0];
                    bytes[index++] = temp[1];
                    bytes[index++] = temp[2];
                    bytes[index++] = temp[3];


                    temp = BitConverter.GetBytes(Transmitter.Resistance_NTC_PCB);
                    bytes[index++] = temp[0];
                    bytes[index++] = temp[1];
                    bytes[index++] = temp[2];
                    bytes[index++] = temp[3];


                    temp = BitConverter.GetBytes(Transmitter.Temperature_NTC_PCB);
                    bytes[index++] = temp[0];
                    bytes[index++] = temp[1];
                    bytes[index++] = temp[2];
                    bytes[index++] = temp[3];

                    // The byte is sent as stored. InvertOutput and NAMUR_Activate are not merged
                    // into it here.
                    bytes[index++] = Transmitter.Calibration_byte;

                    // PWM and CTMU values are two bytes each, low byte first.
                    temp = BitConverter.GetBytes(Transmitter.PWM_4mA);
                    bytes[index++] = temp[0];
                    bytes[index++] = temp[1];

                    temp = BitConverter.GetBytes(Transmitter.PWM_20mA);
                    bytes[index++] = temp[0];
                    bytes[index++] = temp[1];

                    temp = BitConverter.GetBytes(Transmitter.CTMU_Current);
                    bytes[index++] = temp[0];
                    bytes[index++] = temp[1];

                    // The cast to byte keeps the bit pattern, so -1 becomes 0xFF.
                    bytes[index++] = (byte)Transmitter.CTMU_Register;

                    bytes[index++] = (byte)Transmitter.Current_Offset;

                    // Little-endian, four bytes, matching the read of the configuration block.
                    temp = BitConverter.GetBytes(Transmitter.Serial_Number);
                    bytes[index++] = temp[0];
                    bytes[index++] = temp[1];
                    bytes[index++] = temp[2];
                    bytes[index++] = temp[3];


                    // The firmware and hardware versions are three bytes each, in Major, Midle,
                    // Minor order.
                    bytes[index++] = Transmitter.Firmware_Version.Major;
                    bytes[index++] = Transmitter.Firmware_Version.Midle;
                    bytes[index++] = Transmitter.Firmware_Version.Minor;

                    bytes[index++] = Transmitter.Hardware_Version.Major;
                    bytes[index++] = Transmitter.Hardware_Version.Midle;
                    bytes[index++] = Transmitter.Hardware_Version.Minor;

                    // These single bytes are copied straight from the struct.
                    bytes[index++] = Transmitter.ADC_Gain;

                    bytes[index++] = Transmitter.Current_Excitation;

                    // The date is written in Day, Month, Year order.
                    bytes[index++] = Transmitter.Production_Date.Day;
                    bytes[index++] = Transmitter.Production_Date.Month;
                    bytes[index++] = Transmitter.Production_Date.Year;

                    // The test result is one raw byte.
                    bytes[index++] = Transmitter.Test_Result;

                    // The remaining 16-bit fields follow, each low byte first.
                    temp = BitConverter.GetBytes(Transmitter.ADC_Voltage_Reference);
                    bytes[index++] = temp[0];
                    bytes[index++] = temp[1];

                    temp = BitConverter.GetBytes(Transmitter.Test_Temperature);
                    bytes[index++] = temp[0];
                    bytes[index++] = temp[1];

                    temp = BitConverter.GetBytes(Transmitter.Diode_ADC_Reference);
                    bytes[index++] = temp[0];
                    bytes[index++] = temp[1];

                    temp = BitConverter.GetBytes(Transmitter.Resistance_offset);
                    bytes[index++] = temp[0];
                    bytes[index++] = temp[1];

                    // This is the last data field of the common block.
                    temp = BitConverter.GetBytes(Transmitter.AmplifiersGain);
                    bytes[index++] = temp[0];
                    bytes[index++] = temp[1];

                    // The block checksum sums the 79 bytes starting at the length byte. Byte
                    // arithmetic wraps, so the sum is modulo 256.
                    byte check = 0;
                    for (i = 0; i < (80 - 1); i++)
                    {
                        check += bytes[2 + i];
                    }
                    // index is 82 here, so the block checksum is frame byte 82 and a sensor block
                    // starts at 83.
                    bytes[index++] = check;


                    switch (Transmitter.Sensor_Family)
                    {
                        case Sensor_Family.RTD:
                            #region RTD STRUCT
                            // The nine coefficient slots are sent as zero bytes. The Coeficients
                            // array is not read here.
                            for (i = 0; i < NUM_RTD_COEFICIENTS; i++)
                            {
                                bytes[index++] = 0;
                                bytes[index++] = 0;
                                bytes[index++] = 0;
                                bytes[index++] = 0;
                            }

                            // The cable resistance fills frame bytes 119 to 122, after the nine
                            // 4-byte coefficient slots from 83 to 118.
                            temp = BitConverter.GetBytes(Transmitter.RTD.Resistance_Comp);
                            bytes[index++] = temp[0];
                            bytes[index++] = temp[1];
                            bytes[index++] = temp[2];
                            bytes[index++] = temp[3];


                            // The wire count goes out as the number 2, 3 or 4, which the read side
                            // maps back.
                            if (Transmitter.RTD.Wires_Number == Number_Wires.TWO_WIRES)
                            {
                                // The wire-count byte is frame byte 123 for RTD.
                                bytes[index++] = 2;
                            }
                            else if (Transmitter.RTD.Wires_Number == Number_Wires.THREE_WIRES)
                            {
                                bytes[index++] = 3;
                            }
                            else if (Transmitter.RTD.Wires_Number == Number_Wires.FOUR_WIRES)
                            {
                                bytes[index++] = 4;
                            }

                            #endregion
                            break;
                    }

                    // The frame checksum covers every byte before the last, including the block
                    // checksum, modulo 256. It lands in the final byte.
                    check = 0;
                    // For an RTD frame of 125 bytes, this sums bytes 0 to 123.
                    for (i = 0; i < (bytes.Length - 1); i++)
                    {
                        check += bytes[i];
                    }
                    // When every byte was filled, index equals bytes.Length - 1 here, so the frame
                    // checksum is the last byte.
                    bytes[index++] = check;
                    // The shared command keeps the timeout and retries loaded for SEND_CONFIG,
                    // with the full frame replacing the stored header.
                    command.Command_bytes = bytes;

                    /***********Send message***********/
                    answer = Send_Command_to_Device(command);

                    // Any validated answer counts as success. Its content is not inspected.
                    if (answer[0] != 0)
                    {
                        Ret = Func_Return.NO_ERROR;
                    }
                    else
                    {
                        // A failed exchange after sending is reported as COMM_ERROR.
                        Ret = Func_Return.COMM_ERROR;
                    }
                }
                else
                {
                    // A failed GET_DEVICE_INFO check is also reported as COMM_ERROR, without
                    // anything being sent.
                    Ret = Func_Return.COMM_ERROR;
                }
            }
            catch (Exception ex)
            {
                // The translated failure text is shown first, then the raw exception message.
                MessageBox.Show(Get_Translation_Phrase("SEND_CONFIG"), "", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                MessageBox.Show(ex.Message, "Sending configuration to device", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                // EXCEPTION tells the caller that the failure came from an exception and not from
                // the serial exchange.
                Ret = Func_Return.EXCEPTION;
            }

            return Ret;
        }

        /// <summary>
        /// Sends LOAD_DEFAULT. The result is COMM_ERROR when the device does not answer, and
        /// EXCEPTION when an exception occurs.
        /// </summary>
        public Func_Return Load_default_settings()
        {
            // COMM_ERROR is the starting value, so only a validated answer changes it to success.
            Func_Return Ret = Func_Return.COMM_ERROR;

            try
            {
                /***********Send message***********/
                command = Get_Command_Info(Command_Names.LOAD_DEFAULT);
                // LOAD_DEFAULT is sent without entering configuration mode first.
                byte[] answer = Send_Command_to_Device(command);

                // Any validated answer counts as success.
                if (answer[0] != 0)
                {
                    Ret = Func_Return.NO_ERROR;
                }
            }
            catch (Exception ex)
            {
                // The translated LOAD_DEFAULT text is shown, then the exception message.
                MessageBox.Show(Get_Translation_Phrase("LOAD_DEFAULT"), "", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                MessageBox.Show(ex.Message, "Sending configuration to device", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                Ret = Func_Return.EXCEPTION;
            }
            return Ret;
        }

        /// <summary>
        /// Writes the user-editable fields to an XML file tagged MODEL THP1217. Open_Configuration
        /// reads these element names back.
        /// </summary>
        public Func_Return Save_Configuration(Univ_Trans_001 Transmitter, String filePath)
        {
            try
            {
                // A new document is built each time, so the file holds only the fields written
                // here.
                XmlDocument doc = new XmlDocument();

                /* (1) the xml declaration is recommended, but not mandatory */
                XmlNode xmlDeclaration = doc.CreateXmlDeclaration("1.0", "UTF-16", null);
                doc.AppendChild(xmlDeclaration);

                XmlNode Root = doc.CreateElement("ROOT");
                doc.AppendChild(Root);


                XmlNode AssVersion = doc.CreateElement("MODEL");
                // The model name written here is a constant enum name, not taken from the Model
                // field or the connected device.
                AssVersion.InnerText = Device_Models.THP1217.ToString();
                Root.AppendChild(AssVersion);

                XmlNode Descriptor = doc.CreateElement("DESCRIPTOR");
                Descriptor.InnerText = Transmitter.Descriptor;
                Root.AppendChild(Descriptor);

                XmlNode TimeRefresh = doc.CreateElement("TIMEREFRESH");
                // The refresh time is stored as decimal text, which Convert.ToUInt16 parses back.
                TimeRefresh.InnerText = Transmitter.Refresh_Time.ToString();
                Root.AppendChild(TimeRefresh);

                XmlNode SensorType = doc.CreateElement("SENSORTYPE");
                // The enum name, such as PT100, is what Open_Configuration compares with
                // Enum.GetNames.
                SensorType.InnerText = Transmitter.Sensor_Type.ToString();
                Root.AppendChild(SensorType);

                XmlNode Wires = doc.CreateElement("WIRES");
                // Both elements are created here and appended in the branch below.
                XmlNode Wiresresist = doc.CreateElement("WIRESRESIST");

                // Both branches write the RTD wire count and cable resistance, so the file always
                // has WIRES and WIRESRESIST.
                if (Transmitter.Sensor_Type == Sensor_Types.PT100)
                {
                    // The wire count is stored as the enum member name, for example THREE_WIRES.
                    Wires.InnerText = Transmitter.RTD.Wires_Number.ToString();
                    Root.AppendChild(Wires);

                    // float.ToString uses the current culture, so the decimal separator follows
                    // the machine's settings. Open_Configuration parses it with Convert.ToDecimal
                    // under the culture in effect then.
                    Wiresresist.InnerText = Transmitter.RTD.Resistance_Comp.ToString();
                    Root.AppendChild(Wiresresist);
                }
                else
                {
                    Wires.InnerText = Transmitter.RTD.Wires_Number.ToString();
                    Root.AppendChild(Wires);

                    Wiresresist.InnerText = Transmitter.RTD.Resistance_Comp.ToString();
                    Root.AppendChild(Wiresresist);
                }

                XmlNode TempMax = doc.CreateElement("TEMPMAX");
                // The temperatures are stored as signed decimal text, for example "-200".
                TempMax.InnerText = Transmitter.Temp_Max.ToString();
                Root.AppendChild(TempMax);

                XmlNode TempMin = doc.CreateElement("TEMPMIN");
                TempMin.InnerText = Transmitter.Temp_Min.ToString();
                Root.AppendChild(TempMin);

                XmlNode CurrentMin = doc.CreateElement("CURRMIN");
                CurrentMin.InnerText = Transmitter.Curr_Min.ToString();
                Root.AppendChild(CurrentMin);

                XmlNode CurrentMax = doc.CreateElement("CURRMAX");
                CurrentMax.InnerText = Transmitter.Curr_Max.ToString();
                Root.AppendChild(CurrentMax);

                XmlNode Offset = doc.CreateElement("CURROFFSET");
                // The offset is stored as signed decimal text, for example "-5".
                Offset.InnerText = Transmitter.Current_Offset.ToString();
                Root.AppendChild(Offset);

                XmlNode invertOutput = doc.CreateElement("INVERTOUT");
                // Booleans are stored as "TRUE" or "FALSE", and the reader compares them in upper
                // case.
                invertOutput.InnerText = Transmitter.InvertOutput.ToString().ToUpper();
                Root.AppendChild(invertOutput);

                XmlNode Current_UP = doc.CreateElement("CURRLIMITUP");
                // The limit and error bytes are stored as decimal text from 0 to 255.
                Current_UP.InnerText = Transmitter.Curr_Out_Upper_Limit.ToString();
                Root.AppendChild(Current_UP);

                XmlNode Current_DOWN = doc.CreateElement("CURRLIMITDOWN");
                Current_DOWN.InnerText = Transmitter.Curr_Out_Lower_Limit.ToString();
                Root.AppendChild(Current_DOWN);

                XmlNode Current_Err_Doen = doc.CreateElement("CURRERRORDOWN");
                Current_Err_Doen.InnerText = Transmitter.Curr_Out_Lower_Error.ToString();
                Root.AppendChild(Current_Err_Doen);

                XmlNode Current_Err_UP = doc.CreateElement("CURRERRORUP");
                Current_Err_UP.InnerText = Transmitter.Curr_Out_Upper_Error.ToString();
                Root.AppendChild(Current_Err_UP);

                XmlNode Namur_Recomend = doc.CreateElement("NAMUR");
                // Like INVERTOUT, this is stored as "TRUE" or "FALSE".
                Namur_Recomend.InnerText = Transmitter.NAMUR_Activate.ToString().ToUpper();
                Root.AppendChild(Namur_Recomend);


                // Saving overwrites any existing file at filePath.
                doc.Save(filePath);
                // FILE_SAVED is returned only after the save succeeded.
                return Func_Return.FILE_SAVED;
            }
            catch (Exception e)
            {
                // e.ToString() includes the exception type and stack trace, not just the message.
                MessageBox.Show(e.ToString(), "Exception", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return Func_Return.EXCEPTION;
            }
        }

        /// <summary>
        /// Loads a file saved by Save_Configuration into Transmitter. It returns
        /// MODEL_NOT_SUPPORTED when the first child is not MODEL THP1217, and EXCEPTION when a
        /// value fails to parse.
        /// </summary>
        public Func_Return Open_Configuration(ref Univ_Trans_001 Transmitter, String filePath)
        {
            // Every path below assigns this before returning.
            Func_Return Return;

            try
            {
                // This flag starts false and is set only by a matching MODEL element.
                bool Flag_model = false;
                XmlDocument doc = new XmlDocument();
                // With no resolver, external references in the file are not fetched while loading.
                doc.XmlResolver = null;
                // Load throws on a missing file or malformed XML, and the catch then returns
                // EXCEPTION.
                doc.Load(filePath);
                // Both loops below walk the direct children of ROOT.
                XmlElement root = doc.DocumentElement;

                // The check stops at the first element. Save_Configuration always writes MODEL
                // first, so only files that start with MODEL THP1217 pass.
                foreach (XmlElement elem in root)
                {
                    // Both the name and the text must match exactly.
                    if (elem.Name == "MODEL" && elem.InnerText == (Device_Models.THP1217).ToString())
                    {
                        Flag_model = true;
                        break;
                    }
                    // When the first element does not match, this test fails and the method
                    // returns without reading any field.
                    if (Flag_model == false)
                    {
                        // No field of Transmitter has been changed at this point.
                        Return = Func_Return.MODEL_NOT_SUPPORTED;
                        return Return;
                    }
                }

                // Fields are applied as they are found. A parse error stops the loop and leaves
                // the earlier fields already changed in Transmitter.
                foreach (XmlElement elem in root)
                {
                    // Elements with other names, including MODEL, are ignored by this switch.
                    switch (elem.Name)
                    {
                        case "DESCRIPTOR":
                            // The text is copied as it is. Its length is limited only when it is
                            // sent to the device.
                            Transmitter.Descriptor = elem.InnerText;
                            break;

                        case "TIMEREFRESH":
                            // Convert.ToUInt16 throws on negative text or on values above 65535.
                            Transmitter.Refresh_Time = Convert.ToUInt16(elem.InnerText);
                            break;

                        case "SENSORTYPE":
                            // Names are compared with the enum names by index: 0 is NONE and 1 is
                            // PT100. An unknown name falls back to NONE.
                            String[] sensors = Enum.GetNames(typeof(Sensor_Types));

                            // The comparison is exact, so "pt100" does not match and falls back to
                            // NONE.
                            if (elem.InnerText == sensors[0])
                            {
                                Transmitter.Sensor_Type = Sensor_Types.NONE;
                            }
                            else if (elem.InnerText == sensors[1])
                            {
                                Transmitter.Sensor_Type = Sensor_Types.PT100;
                            }
                            else
                            {
                                Transmitter.Sensor_Type = Sensor_Types.NONE;
                            }
                            break;

                        case "WIRES":
                            // The names are taken from the enum in declaration order: TWO_WIRES,
                            // THREE_WIRES, FOUR_WIRES.
                            String[] wires = Enum.GetNames(typeof(Number_Wires));

                            // Any text other than TWO_WIRES or THREE_WIRES, including an empty
                            // value, gives FOUR_WIRES.
                            if (elem.InnerText == wires[0])
                            {
                                Transmitter.RTD.Wires_Number = Number_Wires.TWO_WIRES;
                                Transmitter.Linear.Number_Wires = Number_Wires.TWO_WIRES;
                            }
                            else if (elem.InnerText == wires[1])
                            {
                                Transmitter.RTD.Wires_Number = Number_Wires.THREE_WIRES;
                                Transmitter.Linear.Number_Wires = Number_Wires.THREE_WIRES;
                            }
                            else
                            {
                                Transmitter.RTD.Wires_Number = Number_Wires.FOUR_WIRES;
                                Transmitter.Linear.Number_Wires = Number_Wires.FOUR_WIRES;
                            }

                            break;

                        case "WIRESRESIST":
                            // The cable resistance is copied into both the Linear and the RTD
                            // structs.
                            Transmitter.Linear.Cable_Resistance = (float)(Convert.ToDecimal(elem.InnerText));
                            // The text is parsed as a decimal and then narrowed to float, so "1.5"
                            // becomes 1.5f.
                            Transmitter.RTD.Resistance_Comp = (float)(Convert.ToDecimal(elem.InnerText));
                            break;

                        case "TEMPMAX":
                            // Convert.ToInt16 accepts -32768 to 32767 and throws outside that
                            // range.
                            Transmitter.Temp_Max = Convert.ToInt16(elem.InnerText);
                            break;

                        case "TEMPMIN":
                            Transmitter.Temp_Min = Convert.ToInt16(elem.InnerText);
                            break;

                        case "CURRMIN":
                            // Convert.ToByte accepts 0 to 255, so "300" throws and ends in the
                            // catch.
                            Transmitter.Curr_Min = Convert.ToByte(elem.InnerText);
                            break;

                        case "CURRMAX":
                            Transmitter.Curr_Max = Convert.ToByte(elem.InnerText);
                            break;

                        case "CURROFFSET":
                            // Convert.ToSByte accepts -128 to 127.
                            Transmitter.Current_Offset = Convert.ToSByte(elem.InnerText);
                            break;

                        case "INVERTOUT":
                            // Upper-casing first makes the test case-insensitive, so "true" also
                            // counts.
                            if (elem.InnerText.ToUpper() == "TRUE")
                            {
                                Transmitter.InvertOutput = true;
                            }
                            else
                            {
                                Transmitter.InvertOutput = false;
                            }
                            break;

                        case "CURRLIMITUP":
                            // The limit and error values use the same 0 to 255 byte range.
                            Transmitter.Curr_Out_Upper_Limit = Convert.ToByte(elem.InnerText);
                            break;

                        case "CURRLIMITDOWN":
                            Transmitter.Curr_Out_Lower_Limit = Convert.ToByte(elem.InnerText);
                            break;

                        case "CURRERRORDOWN":
                            Transmitter.Curr_Out_Lower_Error = Convert.ToByte(elem.InnerText);
                            break;

                        case "CURRERRORUP":
                            Transmitter.Curr_Out_Upper_Error = Convert.ToByte(elem.InnerText);
                            break;

                        case "NAMUR":
                            // This uses the same case-insensitive TRUE test as INVERTOUT.
                            if (elem.InnerText.ToUpper() == "TRUE")
                            {
                                Transmitter.NAMUR_Activate = true;
                            }
                            else
                            {
                                Transmitter.NAMUR_Activate = false;
                            }
                            break;
                    }
                }

                // FILE_OPENED is set only after every element has been processed without an
                // exception.
                Return = Func_Return.FILE_OPENED;
            }
            catch (Exception e)
            {
                // The full exception text is shown in a message box with no title.
                MessageBox.Show(e.ToString());
                Return = Func_Return.EXCEPTION;
            }
            // Transmitter was passed by ref, so fields set before an exception stay changed for
            // the caller.
            return Return;
        }
    }
}

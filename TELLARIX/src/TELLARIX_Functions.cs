/*
 * Generates and reads versioned XML files next to the executable, and talks to a serial
 * transmitter using byte frames whose templates come from those files. The constructor ensures a
 * settings file (serial parameters, sensor ranges, output-current limits in tenths of mA, command
 * frames with timeouts and retries) and three language files of UI text. Each file is rebuilt only
 * when its VERSION differs from the assembly's product version. A device call looks up a command
 * by its Command_Names name and passes it to Send_Command_to_Device, which gathers reply text from
 * the receive event into message_received and returns the frame only when its checksum verifies.
 * The configuration travels as one frame: Get_Configurations_From_Device parses it into
 * Univ_Trans_001, Send_Configuration_to_Device writes the same field order back, and
 * Save_Configuration and Open_Configuration keep a subset of it in a user XML file.
 */
using System;
using System.Linq;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Media.Animation;
using My_Serial_Port;
using System.IO.Ports;
using System.Xml;
using System.Diagnostics;
using System.Windows.Threading;
using System.Windows.Markup;
using System.Windows.Controls.Primitives;
using System.IO;
using System.Reflection;
using Microsoft.Win32;

namespace TELLARIX
{
    /// <summary>
    /// Holds the file paths, the selected language, one serial port wrapper and the last command
    /// used, so an instance is meant to be created once and reused. Every public reader loads its
    /// XML file from disk on each call instead of caching it, so an edit to a generated file takes
    /// effect on the next call without a restart.
    /// </summary>
    public class TELLARIX_Functions
    {
        #region Private Constants.
        /// <summary>
        /// Frame header and trailer sizes. A frame is a start byte (0x3A), a command byte, a
        /// payload length byte, the payload, then a one-byte checksum, so a frame with payload n is
        /// n + 4 bytes long. Send_Command_to_Device uses the same rule to decide that a reply is
        /// complete.
        /// </summary>
        private const Int32 NUM_BYTES_START = 0x01;
        private const Int32 NUM_BYTES_CMD = 0x01;
        private const Int32 NUM_BYTES_PAYLOAD = 0x01;
        private const Int32 NUM_BYTES_CHK = 0x01;
        /// <summary>
        /// Descriptor width on the wire. Send_Configuration_to_Device truncates longer text to 16
        /// characters and pads shorter text with 0xFF, and Get_Configurations_From_Device skips
        /// 0xFF bytes when it rebuilds the string, so short descriptors round-trip.
        /// </summary>
        private const Int32 NUM_BYTES_DESCRIPTOR = 0x10;
        /// <summary>
        /// Size of the common configuration block, including its own checksum: 2 type + 16
        /// descriptor + 4 temperature + 6 current bytes + 2 sensor codes + 2 refresh + 12 float + 1
        /// calibration + 6 PWM/CTMU + 2 signed + 4 serial + 6 version + 2 ADC/excitation + 3 date +
        /// 1 test + 10 for five 16-bit values = 79, plus 1 checksum = 80 (0x50).
        /// </summary>
        private const Int32 NUM_BYTES_STRUCT_TRANS_UNIV = 0x50;
        /// <summary>
        /// Thermocouple and NI families add no bytes after the common block.
        /// Send_Configuration_to_Device adds this zero size for both, and it writes nothing for
        /// either family.
        /// </summary>
        private const Int32 NUM_BYTES_STRUCT_THERMOCOUPLES = 0x00;
        /// <summary>
        /// 41 bytes = nine 4-byte coefficients (36) + a 4-byte resistance compensation + 1 wires
        /// byte. These bytes follow the common block in both directions.
        /// </summary>
        private const Int32 NUM_BYTES_STRUCT_RTD = 0x29;
        /// <summary>
        /// Seventeen bytes are reserved for the NTC_PTC section. The writer fills 13 of them: three
        /// 4-byte floats (beta, resistance, temperature) and the wires byte.
        /// </summary>
        private const Int32 NUM_BYTES_STRUCT_PTC_NTC = 0x11;
        /// <summary>
        /// 21 bytes = five 4-byte floats (maximum, minimum, M, B, cable resistance) + 1 wires byte.
        /// This is the LINEAR section that is both parsed and written.
        /// </summary>
        private const Int32 NUM_BYTES_STRUCT_LINEAR = 0x15;
        /// <summary>
        /// Matches COEF_0 to COEF_8 in the settings file and the nine 4-byte floats in the RTD
        /// section of the configuration frame.
        /// </summary>
        private const Int32 NUM_RTD_COEFICIENTS = 0x09;
        #endregion

        #region Public Constants.
        /// <summary>
        /// Bit 3 (0x08) of Calibration_byte, decoded into InvertOutput. Example: Calibration_byte
        /// 0x28 has this bit and bit 5 set, so both InvertOutput and NAMUR_Activate read true.
        /// </summary>
        public const Byte INVERT_OUTPUT_MASK = (Byte)(0x01 << 3);
        /// <summary>
        /// Bit 5 (0x20) of Calibration_byte, decoded into NAMUR_Activate when a configuration is
        /// read.
        /// </summary>
        public const Byte NAMUR_STANDARD_MASK = (Byte)(0x01 << 5);
        /// <summary>
        /// Complement masks for clearing one flag with AND: 0xF7 clears the invert bit and 0xDF
        /// clears the NAMUR bit. Example: 0x28 &amp; 0xF7 = 0x20, which leaves only the NAMUR bit
        /// set. OR with the positive masks sets a bit again.
        /// </summary>
        public const Byte NO_INVERT_OUTPUT_MASK = (Byte)(~(0x01 << 3) & 0xFF);
        public const Byte NO_NAMUR_STANDARD_MASK = (Byte)(~(0x01 << 5) & 0xFF);
        #endregion

        #region Public Structs.
        /// <summary>
        /// A command as Get_Command_Info builds it from the COMMANDS section of the settings file.
        /// A default instance, with null bytes, a 0 timeout and 0 retries, comes back when the name
        /// is not found.
        /// </summary>
        public struct Command_struct
        {
            /// <summary>
            /// The complete frame to transmit. For SEND_CONFIG only the two header bytes are stored
            /// in the file, and Send_Configuration_to_Device replaces this array with the full
            /// frame before sending.
            /// </summary>
            public byte[] Command_bytes;
            /// <summary>
            /// Reply wait per attempt, in milliseconds. Send_Command_to_Device polls every 10 ms
            /// and gives up once the poll count × 10 exceeds this value.
            /// </summary>
            public Int32 Timeout;
            /// <summary>
            /// Number of send attempts. With 0 the send loop never runs and the caller gets the
            /// one-byte error array straight away.
            /// </summary>
            public Int32 Retries;
        }

        /// <summary>
        /// Refresh period values read by position from REFRESH_TIME. All three stay 0 if the file
        /// or the element cannot be read.
        /// </summary>
        public struct Refresh_Time_Struct
        {
            public decimal Default;
            public decimal Maximum;
            public decimal Minimum;
        }

        /// <summary>
        /// NAMUR current levels in mA. Each is the settings value, stored in tenths, divided by 10:
        /// for example 205 becomes 20.5 and 38 becomes 3.8.
        /// </summary>
        public struct NAMUR_Limits_struct
        {
            public decimal Current_UP;
            public decimal Current_DOWN;
            public decimal Error_UpScale;
            public decimal Error_DownScale;
        }

        /// <summary>
        /// User error-current ranges in mA, from the ERROR_* settings divided by 10. The generated
        /// defaults give an up-scale range of 20.1 to 22.0 and a down-scale range of 3.0 to 3.9.
        /// </summary>
        public struct Error_Limits_struct
        {
            public decimal error_Up_maximum;
            public decimal error_Up_minimum;
            public decimal error_Down_maximum;
            public decimal error_Down_minimum;
        }

        /// <summary>
        /// Output current range in whole mA. Get_Current_Limits uses integer division, so a stored
        /// 205 would give 20, not 20.5.
        /// </summary>
        public struct Current_Limits_struct
        {
            public int current_max;
            public int current_min;
        }

        /// <summary>
        /// Allowed output current offset in mA, read from tenths. The defaults give -1.0 to +1.0.
        /// </summary>
        public struct Offset_Current_struct
        {
            public decimal offset_max;
            public decimal offset_min;
        }

        /// <summary>
        /// Operating range in whole degrees for one sensor key. Both values stay 0 when the
        /// displayed sensor name cannot be mapped to a key in SENSORS.
        /// </summary>
        public struct Temperature_limits_struct
        {
            public int Maximum;
            public int Minimum;
        }

        #region Universal Temperature Transmitter.
        /// <summary>
        /// In-memory image of the configuration frame. The fields up to CHK appear in this order in
        /// the GET_TOTAL_INFO reply and in the frame Send_Configuration_to_Device builds, except
        /// that the lower error byte comes before the upper one on the wire. InvertOutput and
        /// NAMUR_Activate have no bytes of their own; they are decoded from Calibration_byte.
        /// Reordering the declarations is harmless, but the parser and the builder must change
        /// together.
        /// </summary>
        public struct Univ_Trans_001
        {
            // (02 Bytes) Transmitter Model
            public UInt16 Transmitter_Type;
            
            // (16 Bytes) Descriptor of the transmitter
            public string Descriptor;

            // (02 Bytes) Maximum temperature of the operation range (ºC)
            public Int16 Temp_Max;

            // (02 Bytes) Minimum temperature of the operation range (ºC)
            public Int16 Temp_Min;
            
            // (01 Byte) Maximum output current (4 - 20 Multi, actual value)
            public Byte Curr_Max;

            // (01 Byte) Minimum output current (4 - 20 Multi, actual value)
            public Byte Curr_Min;

            // (01 Byte) Current output upper limit
            public Byte Curr_Out_Upper_Limit;

            // (01 Byte) Current output lower limit
            public Byte Curr_Out_Lower_Limit;

            // (01 Byte) Current output upper error
            public Byte Curr_Out_Upper_Error;

            // (01 Byte) Current output lower error
            public Byte Curr_Out_Lower_Error;

            // (01 Byte each) Family and type of the main sensor
            public Sensor_Family Sensor_Family;
            public Sensor_Types Sensor_Type;

            // (02 Bytes) Information refresh time.
            public UInt16 Refresh_Time;

            // (04 Bytes) Pcb's Beta value.
            public float Beta_NTC_PCB;

            // (04 Bytes) Pcb's Resistance value.
            public float Resistance_NTC_PCB;

            // (04 Bytes) Pcb's Temperature value.
            public float Temperature_NTC_PCB;

            // (01 Byte) Calibration_byte
            public byte Calibration_byte;

            // (02 Bytes) PWM for 4mA
            public UInt16 PWM_4mA;

            // (02 Bytes) Pwm for 20mA
            public UInt16 PWM_20mA;
            
            // (02 Byte) CTMU Current
            public UInt16 CTMU_Current;

            // (01 Byte) CTMU Register
            public sbyte CTMU_Register;

            // (01 Byte) Current Offset
            public sbyte Current_Offset;

            // (04 Bytes) Transmitter serial number
            public UInt32 Serial_Number;

            // (03 Byte) Firmware Version
            public Version_struct Firmware_Version;

            // (03 Byte) Hardware Version
            public Version_struct Hardware_Version;

            // (01 Byte) ADC Gain
            public byte ADC_Gain;

            // (01 Byte) Current_Excitation
            public byte Current_Excitation;

            // (03 Bytes) Production Date
            public Date_Struct Production_Date;
            
            // (01 Byte) Test Result
            public byte Test_Result;

            // (02 Bytes) ADC Voltage Reference
            public UInt16 ADC_Voltage_Reference;

            // (02 Bytes) Test Temperature
            public UInt16 Test_Temperature;

            // (02 Bytes) Diode ADC Reference
            public UInt16 Diode_ADC_Reference;

            // (02 Bytes) Resistance Offset
            public UInt16 Resistance_offset;

            //(02 Bytes) Amplifier Gain
            public UInt16 AmplifiersGain;

            // Invert Output (bit of the Calibration_byte)
            public Boolean InvertOutput;

            // Activate Namur Standardization (bit of the Calibration_byte)
            public Boolean NAMUR_Activate;

            // (01 byte) Checksum
            public byte CHK;

            /// <summary>
            /// Only the sub-struct matching Sensor_Family is filled from a device reply (RTD or
            /// Linear) or written to the device (NTC_PTC, Linear or RTD). Open_Configuration puts
            /// the wires count and the resistance into both RTD and Linear, whatever the family.
            /// </summary>
            public RTD_Sensor_Struct RTD;
            public Linear_Sensor_Struct Linear;
            public NTC_PTC_Sensor_Struct NTC_PTC;
        }

        /// <summary>
        /// Three single version bytes, in major, middle, minor order, in both the device-info reply
        /// and the configuration frame.
        /// </summary>
        public struct Version_struct
        {
            public byte Major;
            public byte Midle;
            public byte Minor;
        }

        /// <summary>
        /// Day, month and year, each one byte, in that order in the frame. No range checking is
        /// done on them anywhere in this class.
        /// </summary>
        public struct Date_Struct
        {
            public byte Day;
            public byte Month;
            public byte Year;
        }

        /// <summary>
        /// Each name must equal an element name under COMMANDS in the settings file, because
        /// Get_Command_Info compares element names with the enum value's ToString(). The enum order
        /// has nothing to do with the command codes: GET_DEVICE_INFO is code 0x01 although it is
        /// listed late here.
        /// </summary>
        public enum Command_Names
        {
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
            SEND_CONFIG,
            LOAD_DEFAULT,
            WRITE_VOLTAGE_REF,
            READ_VOLTAGE_REF
        };

        /// <summary>
        /// Result of Get_Device_Info. The serial number and the versions are filled only when the
        /// model code is one the switch recognises.
        /// </summary>
        public struct Device_Info_struct
        {
            /// <summary>
            /// Raw 16-bit model code, read high byte first from reply bytes 3 and 4.
            /// </summary>
            public UInt16 Model;
            public Device_Models Model_String;
            /// <summary>
            /// Built from four reply bytes, most significant first, widened into a 64-bit field.
            /// </summary>
            public UInt64 Serial_Number;
            public Version_struct Firmware_Version;
            public Version_struct Harware_Version;
        }

        #region RTD
        /// <summary>
        /// RTD part of a configuration. Coeficients stays null unless it was parsed from a device
        /// reply whose family byte was RTD.
        /// </summary>
        public struct RTD_Sensor_Struct
        {
            // Callendar's  constants.
            public float[] Coeficients;
            // Resistence compensation.
            public float Resistance_Comp;
            // Wires Configuration
            public Number_Wires Wires_Number;
        }
        #endregion

        #region Linear Voltage Sensor
        /// <summary>
        /// Linear input part. On the wire its five floats are followed by one wires byte holding 2,
        /// 3 or 4.
        /// </summary>
        public struct Linear_Sensor_Struct
        {
            // Maximum value of linear voltage measurement.
            public float Maximum;
            // Minimum value of linear voltage measurement.
            public float Minimum;
            // Linear constant multiplier.
            public float M;
            // Linear constant offset.
            public float B;
            // Resistence compensation.
            public float Cable_Resistance;
            // Wires Configuration.
            public Number_Wires Number_Wires;
        }
        #endregion

        #region Thermocoples
        //No commands implemented; No special structure required.
        #endregion

        #region PTC and NTC
        public struct NTC_PTC_Sensor_Struct
        {
            // NTC beta constant.
            public float Beta;
            // Resistence measured at Temperature.
            public float Resistance;
            // Temperature for measured resistance.
            public float Temperature;
            // Wires Configuration.
            public Number_Wires Number_Wires; 
        }
        #endregion

        #endregion
        #endregion

        #region Private Variables.
        /// <summary>
        /// Absolute paths, built once in the constructor from appPath, the Model prefix and the
        /// suffixes below. Only Settings_File_path is used later; translations rebuild their file
        /// name from Language_Selected on each call.
        /// </summary>
        private string Settings_File_path;
        private string English_File_path;
        private string Portugues_File_path;
        private string Spanish_File_path;
        /// <summary>
        /// Directory of the running executable. All generated XML files live here, so the process
        /// needs write access to it for the rebuild-on-version-change logic to work.
        /// </summary>
        private string appPath;
        /// <summary>
        /// Reply text accumulated by Serial_Port_ReceivedMessage. Send_Command_to_Device clears it
        /// before each attempt and inspects its length and characters while it waits.
        /// </summary>
        private string message_received;

        /// <summary>
        /// Prefix of every generated file name, and the value Read_Temperature passes on. Changing
        /// it makes the constructor create a new set of files with the new prefix.
        /// </summary>
        private string Model = "THU1102";            // File name format = "THU1102_Settings.xml"
        /// <summary>
        /// Suffixes appended to appPath + "\" + Model. The settings suffix is fixed, while the
        /// language suffixes must agree with what Get_Translation_Phrase builds from the language
        /// name.
        /// </summary>
        private string Settings_file = "_Settings.xml";
        private string English_file = "_ENGLISH.xml";
        /// <summary>
        /// The Portuguese and Spanish suffixes each contain one non-ASCII letter written as a
        /// character escape. Get_Translation_Phrase rebuilds the name as "_" +
        /// Language_Selected.ToUpper() + ".xml", so a language name must upper-case to exactly
        /// these letters for its file to be found.
        /// </summary>
        private string Portugues_file = "_PORTUGU" + '\x00CA' + "S.xml";
        private string Spanish_file = "_ESPA" + '\x00D1' + "OL.xml";
        #endregion

        #region Public Variables.
        /// <summary>
        /// Language name that selects the translation file. The constructor sets it from
        /// LANG_CHOSEN, and Set_Language_Selected stores it upper-cased.
        /// </summary>
        public string Language_Selected;
        /// <summary>
        /// Product version of this assembly. It is written into each generated file's VERSION
        /// element and compared with that element to decide whether the file must be rebuilt.
        /// </summary>
        private string AssemblyVersion;
        #endregion

        #region GUI Tooltip Variables.
        /// <summary>
        /// Applied by Add_ToolTip to every control it decorates: the tooltip appears after 300 ms
        /// and stays for 5000 ms.
        /// </summary>
        private int ToolTip_delay = 300;     //ms.
        private int ToolTip_duration = 5000; //ms.
        #endregion

        #region Serial Port Variables
        /// <summary>
        /// Serial wrapper that owns the port. Send_Command_to_Device reloads its settings, opens it
        /// and closes it around every exchange, so the port is never left open between calls that
        /// return normally.
        /// </summary>
        private My_Serial_Port_conf Serial_Port = new My_Serial_Port_conf();
        /// <summary>
        /// The last command loaded. Each method that talks to the device through a named command
        /// overwrites it first, and Send_Configuration_to_Device replaces its bytes with the full
        /// configuration frame.
        /// </summary>
        private Command_struct command = new Command_struct();
        #endregion

        #region Coding Funcions.
        /// <summary>
        /// The order of steps matters. AssemblyVersion must be set before the Create_* methods
        /// compare and write it, the paths must exist before those methods run, and the language is
        /// read only after the settings file has been ensured.
        /// </summary>
        public TELLARIX_Functions()
        {
            Assembly assembly = Assembly.GetExecutingAssembly();
            // FileVersionInfo reads the version resource of the assembly file. ProductVersion is a
            // string and is compared verbatim with the VERSION text in each file.
            FileVersionInfo NewV = FileVersionInfo.GetVersionInfo(assembly.Location);

            AssemblyVersion = NewV.ProductVersion;

            // Uses the main module of the current process. If another executable hosts this class,
            // the files go next to that executable rather than next to this assembly.
            appPath = Path.GetDirectoryName(Process.GetCurrentProcess().MainModule.FileName);

            // Each path joins appPath, a backslash, the Model prefix and a suffix, for example
            // appPath\<Model>_Settings.xml.
            Settings_File_path = appPath + "\\" + Model + Settings_file;
            English_File_path = appPath + "\\" + Model + English_file;
            Portugues_File_path = appPath + "\\" + Model + Portugues_file;
            Spanish_File_path = appPath + "\\" + Model + Spanish_file;

            // Each Create_* call catches its own exceptions and shows a message box. A failure on
            // one file therefore stops neither the other three nor the constructor.
            Create_Settings_File(Settings_File_path);
            Create_English_File(English_File_path);
            Create_Portuguese_File(Portugues_File_path);
            Create_Spanish_File(Spanish_File_path);

            // Subscribed once, for the lifetime of the object. The handler only appends, so text
            // arriving between exchanges piles up until the next attempt clears message_received.
            Serial_Port.ReceivedMessage += new My_Serial_Port_conf.ReceivedMessage_Serial(Serial_Port_ReceivedMessage);

            // On a freshly generated settings file this returns the LANG_CHOSEN text "ENGLISH", so
            // the English file is used first.
            Language_Selected = Get_Language_Selected();
        }

        /// <summary>
        /// Appends rather than replaces because a reply can arrive in several pieces.
        /// Send_Command_to_Device decides when the joined text forms a whole frame.
        /// </summary>
        private void Serial_Port_ReceivedMessage(string message)
        {
            message_received += message;
        }

        /// <summary>
        /// Writes the settings file from scratch unless a file with the same VERSION already
        /// exists. A version change therefore discards any edits made to it, such as LANG_CHOSEN or
        /// the serial parameters.
        /// </summary>
        private void Create_Settings_File(string FileName)
        {
            try
            {
                if (File.Exists(FileName))
                {
                    // Get_Version_File returns "NONE" when there is no VERSION element and "ERROR"
                    // when the file cannot be parsed. Neither can equal a product version, so both
                    // fall through to delete and rebuild.
                    if (AssemblyVersion == Get_Version_File(FileName))
                        return;
                    
                    // If deletion throws (for example the file is locked), the catch below shows
                    // the message and the old file stays as it is.
                    File.Delete(FileName);
                }

                XmlDocument xmldoc = new XmlDocument();

                #region Root XML.
                // The declaration names UTF-16, and XmlDocument.Save(string) writes the file in
                // the encoding the declaration names.
                XmlNode node = xmldoc.CreateXmlDeclaration("1.0", "UTF-16", null);
                xmldoc.AppendChild(node);

                //------------ Root Node.
                XmlNode rootnode = xmldoc.CreateElement("ROOT");
                xmldoc.AppendChild(rootnode);

                XmlNode childnode;
                //------------ Version.
                childnode = xmldoc.CreateElement("VERSION");
                // VERSION is the first child of ROOT. Get_Version_File searches by element name,
                // so its position is not required for the check.
                childnode.InnerText = AssemblyVersion;
                rootnode.AppendChild(childnode);
                //------------ Languages.
                XmlNode mainnode = xmldoc.CreateElement("LANGUAGES");
                rootnode.AppendChild(mainnode);

                // Only one language element is listed here. The Portuguese and Spanish files are
                // still generated and can be selected through Set_Language_Selected.
                childnode = xmldoc.CreateElement("LANGUAGE_1");
                childnode.InnerText = "ENGLISH";
                mainnode.AppendChild(childnode);

                //------------ Language Chosen.
                childnode = xmldoc.CreateElement("LANG_CHOSEN");
                // InnerText of LANGUAGES joins the text of all its children, which with the single
                // LANGUAGE_1 entry is "ENGLISH". With a second language element the default would
                // become both names run together.
                childnode.InnerText = mainnode.InnerText;
                rootnode.AppendChild(childnode);

                //------------ Serial Port.
                mainnode = xmldoc.CreateElement("SERIAL_PORT");
                // Copy_Serial_Settings copies these values into the serial wrapper. NAME is
                // written here but not read there.
                rootnode.AppendChild(mainnode);

                childnode = xmldoc.CreateElement("NAME");
                childnode.InnerText = "COM1";
                mainnode.AppendChild(childnode);

                childnode = xmldoc.CreateElement("DATABITS");
                childnode.InnerText = "8";
                mainnode.AppendChild(childnode);

                // BAUDRATE, DATABITS and the two timeouts are parsed with Convert.ToInt32 by
                // Copy_Serial_Settings, so they must stay plain integer text.
                childnode = xmldoc.CreateElement("BAUDRATE");
                childnode.InnerText = "2400";
                mainnode.AppendChild(childnode);

                // PARITY, STOP_BITS and HANDSHAKE are handed to the serial settings as strings.
                // Which spellings are accepted depends on the serial wrapper.
                childnode = xmldoc.CreateElement("PARITY");
                childnode.InnerText = "NONE";
                mainnode.AppendChild(childnode);

                childnode = xmldoc.CreateElement("STOP_BITS");
                childnode.InnerText = "2";
                mainnode.AppendChild(childnode);

                childnode = xmldoc.CreateElement("WRITETIMEOUT");
                childnode.InnerText = "1000";
                mainnode.AppendChild(childnode);

                childnode = xmldoc.CreateElement("READTIMEOUT");
                childnode.InnerText = "1000";
                mainnode.AppendChild(childnode);

                childnode = xmldoc.CreateElement("HANDSHAKE");
                childnode.InnerText = "None";
                mainnode.AppendChild(childnode);

                //------------ Sensors.
                mainnode = xmldoc.CreateElement("SENSORS");
                // Each child of SENSORS is named after a probe key. Get_Temperature_Limits finds a
                // child by that key and reads TEMPERATURE/MINIMUM and MAXIMUM as integers.
                rootnode.AppendChild(mainnode);

                XmlNode subnode;

                //------- PT100.
                childnode = xmldoc.CreateElement("PT100");
                mainnode.AppendChild(childnode);

                subnode = xmldoc.CreateElement("TEMPERATURE");
                childnode.AppendChild(subnode);

                // MINIMUM and MAXIMUM are parsed with Convert.ToInt32, so they must stay whole
                // numbers. PT100 gives -200 to 850.
                XmlNode subsubnode = xmldoc.CreateElement("MINIMUM");
                subsubnode.InnerText = "-200";
                subnode.AppendChild(subsubnode);
                subsubnode = xmldoc.CreateElement("MAXIMUM");
                subsubnode.InnerText = "850";
                subnode.AppendChild(subsubnode);

                // Nine coefficients, COEF_0 to COEF_8, stored as exponent-notation text. The count
                // matches NUM_RTD_COEFICIENTS.
                subnode = xmldoc.CreateElement("COEFICIENTS");
                childnode.AppendChild(subnode);

                subsubnode = xmldoc.CreateElement("COEF_0");
                subsubnode.InnerText = "-2.4152169938E+02";
                subnode.AppendChild(subsubnode);
                subsubnode = xmldoc.CreateElement("COEF_1");
                subsubnode.InnerText = "2.1751586757E+00";
                subnode.AppendChild(subsubnode);
                subsubnode = xmldoc.CreateElement("COEF_2");
                subsubnode.InnerText = "4.1862108954E-03";
                subnode.AppendChild(subsubnode);
                subsubnode = xmldoc.CreateElement("COEF_3");
                subsubnode.InnerText = "-2.9473339286E-05";
                subnode.AppendChild(subsubnode);
                subsubnode = xmldoc.CreateElement("COEF_4");
                subsubnode.InnerText = "1.5764946812E-07";
                subnode.AppendChild(subsubnode);
                subsubnode = xmldoc.CreateElement("COEF_5");
                subsubnode.InnerText = "-5.0265070574E-10";
                subnode.AppendChild(subsubnode);
                subsubnode = xmldoc.CreateElement("COEF_6");
                subsubnode.InnerText = "9.6013937980E-13";
                subnode.AppendChild(subsubnode);
                subsubnode = xmldoc.CreateElement("COEF_7");
                subsubnode.InnerText = "-9.9773419505E-16";
                subnode.AppendChild(subsubnode);
                subsubnode = xmldoc.CreateElement("COEF_8");
                subsubnode.InnerText = "4.3328433527E-19";
                subnode.AppendChild(subsubnode);

                //------- PT500.
                childnode = xmldoc.CreateElement("PT500");
                mainnode.AppendChild(childnode);

                subnode = xmldoc.CreateElement("TEMPERATURE");
                childnode.AppendChild(subnode);

                subsubnode = xmldoc.CreateElement("MINIMUM");
                subsubnode.InnerText = "-200";
                subnode.AppendChild(subsubnode);
                subsubnode = xmldoc.CreateElement("MAXIMUM");
                subsubnode.InnerText = "850";
                subnode.AppendChild(subsubnode);

                subnode = xmldoc.CreateElement("COEFICIENTS");
                childnode.AppendChild(subnode);

                subsubnode = xmldoc.CreateElement("COEF_0");
                subsubnode.InnerText = "-2.4152169938E+02";
                subnode.AppendChild(subsubnode);
                // The PT500 coefficients are the PT100 ones divided by 5 to the power n for
                // COEF_n. For example, COEF_1 2.1751586757 / 5 = 0.43503173514, and COEF_2
                // 4.1862108954E-03 / 25 = 1.6744843582E-04. COEF_0 is unchanged.
                subsubnode = xmldoc.CreateElement("COEF_1");
                subsubnode.InnerText = "4.3503173515E-01";
                subnode.AppendChild(subsubnode);
                subsubnode = xmldoc.CreateElement("COEF_2");
                subsubnode.InnerText = "1.6744843582E-04";
                subnode.AppendChild(subsubnode);
                subsubnode = xmldoc.CreateElement("COEF_3");
                subsubnode.InnerText = "-2.3578671429E-07";
                subnode.AppendChild(subsubnode);
                subsubnode = xmldoc.CreateElement("COEF_4");
                subsubnode.InnerText = "2.5223914900E-10";
                subnode.AppendChild(subsubnode);
                subsubnode = xmldoc.CreateElement("COEF_5");
                subsubnode.InnerText = "-1.6084822584E-13";
                subnode.AppendChild(subsubnode);
                subsubnode = xmldoc.CreateElement("COEF_6");
                subsubnode.InnerText = "6.1448920308E-17";
                subnode.AppendChild(subsubnode);
                subsubnode = xmldoc.CreateElement("COEF_7");
                subsubnode.InnerText = "-1.2770997697E-20";
                subnode.AppendChild(subsubnode);
                subsubnode = xmldoc.CreateElement("COEF_8");
                subsubnode.InnerText = "1.1092078983E-24";
                subnode.AppendChild(subsubnode);

                //------- PT1000.
                childnode = xmldoc.CreateElement("PT1000");
                mainnode.AppendChild(childnode);

                subnode = xmldoc.CreateElement("TEMPERATURE");
                childnode.AppendChild(subnode);

                subsubnode = xmldoc.CreateElement("MINIMUM");
                subsubnode.InnerText = "-200";
                subnode.AppendChild(subsubnode);
                subsubnode = xmldoc.CreateElement("MAXIMUM");
                subsubnode.InnerText = "850";
                subnode.AppendChild(subsubnode);

                subnode = xmldoc.CreateElement("COEFICIENTS");
                childnode.AppendChild(subnode);

                subsubnode = xmldoc.CreateElement("COEF_0");
                subsubnode.InnerText = "-2.4152169938E+02";
                subnode.AppendChild(subsubnode);
                // The PT1000 coefficients are the PT100 ones divided by 10 to the power n: COEF_1
                // 2.1751586757E+00 becomes 2.1751586757E-01, and COEF_2 4.1862108954E-03 becomes
                // 4.1862108954E-05. COEF_0 again stays the same.
                subsubnode = xmldoc.CreateElement("COEF_1");
                subsubnode.InnerText = "2.1751586757E-01";
                subnode.AppendChild(subsubnode);
                subsubnode = xmldoc.CreateElement("COEF_2");
                subsubnode.InnerText = "4.1862108954E-05";
                subnode.AppendChild(subsubnode);
                subsubnode = xmldoc.CreateElement("COEF_3");
                subsubnode.InnerText = "-2.9473339286E-08";
                subnode.AppendChild(subsubnode);
                subsubnode = xmldoc.CreateElement("COEF_4");
                subsubnode.InnerText = "1.5764946813E-11";
                subnode.AppendChild(subsubnode);
                subsubnode = xmldoc.CreateElement("COEF_5");
                subsubnode.InnerText = "-5.0265070574E-15";
                subnode.AppendChild(subsubnode);
                subsubnode = xmldoc.CreateElement("COEF_6");
                subsubnode.InnerText = "9.6013937981E-19";
                subnode.AppendChild(subsubnode);
                subsubnode = xmldoc.CreateElement("COEF_7");
                subsubnode.InnerText = "-9.9773419506E-23";
                subnode.AppendChild(subsubnode);
                subsubnode = xmldoc.CreateElement("COEF_8");
                subsubnode.InnerText = "4.3328433527E-27";
                subnode.AppendChild(subsubnode);

                //------- Thermocouple_J.
                childnode = xmldoc.CreateElement("THERMOCOUPLE_J");
                // Thermocouple entries hold only a TEMPERATURE range and no COEFICIENTS, in line
                // with the empty thermocouple section of the configuration frame. Type J runs from
                // -210 to 1200.
                mainnode.AppendChild(childnode);

                subnode = xmldoc.CreateElement("TEMPERATURE");
                childnode.AppendChild(subnode);

                subsubnode = xmldoc.CreateElement("MINIMUM");
                subsubnode.InnerText = "-210";
                subnode.AppendChild(subsubnode);
                subsubnode = xmldoc.CreateElement("MAXIMUM");
                subsubnode.InnerText = "1200";
                subnode.AppendChild(subsubnode);

                //------- Thermocouple_K.
                childnode = xmldoc.CreateElement("THERMOCOUPLE_K");
                // The element name must equal the language-file key THERMOCOUPLE_K, because
                // Get_Temperature_Limits maps the displayed text to a key and then searches
                // SENSORS by that key. K runs from -270 to 1372.
                mainnode.AppendChild(childnode);

                subnode = xmldoc.CreateElement("TEMPERATURE");
                childnode.AppendChild(subnode);


                subsubnode = xmldoc.CreateElement("MINIMUM");
                subsubnode.InnerText = "-270";
                subnode.AppendChild(subsubnode);
                subsubnode = xmldoc.CreateElement("MAXIMUM");
                subsubnode.InnerText = "1372";
                subnode.AppendChild(subsubnode);

                //------- Thermocouple_S.
                childnode = xmldoc.CreateElement("THERMOCOUPLE_S");
                // S and R share the range -50 to 1768.
                mainnode.AppendChild(childnode);

                subnode = xmldoc.CreateElement("TEMPERATURE");
                childnode.AppendChild(subnode);

                subsubnode = xmldoc.CreateElement("MINIMUM");
                subsubnode.InnerText = "-50";
                subnode.AppendChild(subsubnode);
                subsubnode = xmldoc.CreateElement("MAXIMUM");
                subsubnode.InnerText = "1768";
                subnode.AppendChild(subsubnode);

                //------- Thermocouple_R.
                childnode = xmldoc.CreateElement("THERMOCOUPLE_R");
                mainnode.AppendChild(childnode);

                subnode = xmldoc.CreateElement("TEMPERATURE");
                childnode.AppendChild(subnode);

                subsubnode = xmldoc.CreateElement("MINIMUM");
                subsubnode.InnerText = "-50";
                subnode.AppendChild(subsubnode);
                subsubnode = xmldoc.CreateElement("MAXIMUM");
                subsubnode.InnerText = "1768";
                subnode.AppendChild(subsubnode);

                //------- Thermocouple_N.
                childnode = xmldoc.CreateElement("THERMOCOUPLE_N");
                // N runs from -270 to 1270.
                mainnode.AppendChild(childnode);

                subnode = xmldoc.CreateElement("TEMPERATURE");
                childnode.AppendChild(subnode);

                subsubnode = xmldoc.CreateElement("MINIMUM");
                subsubnode.InnerText = "-270";
                subnode.AppendChild(subsubnode);
                subsubnode = xmldoc.CreateElement("MAXIMUM");
                subsubnode.InnerText = "1270";
                subnode.AppendChild(subsubnode);

                //------- Thermocouple_E.
                childnode = xmldoc.CreateElement("THERMOCOUPLE_E");
                // E runs from -270 to 1372, the same bounds as K.
                mainnode.AppendChild(childnode);

                subnode = xmldoc.CreateElement("TEMPERATURE");
                childnode.AppendChild(subnode);

                subsubnode = xmldoc.CreateElement("MINIMUM");
                subsubnode.InnerText = "-270";
                subnode.AppendChild(subsubnode);
                subsubnode = xmldoc.CreateElement("MAXIMUM");
                subsubnode.InnerText = "1372";
                subnode.AppendChild(subsubnode);

                //------- Thermocouple_B.
                childnode = xmldoc.CreateElement("THERMOCOUPLE_B");
                // B starts at 0 and runs to 1820, the only thermocouple here with no negative
                // lower bound.
                mainnode.AppendChild(childnode);

                subnode = xmldoc.CreateElement("TEMPERATURE");
                childnode.AppendChild(subnode);

                subsubnode = xmldoc.CreateElement("MINIMUM");
                subsubnode.InnerText = "0";
                subnode.AppendChild(subsubnode);
                subsubnode = xmldoc.CreateElement("MAXIMUM");
                subsubnode.InnerText = "1820";
                subnode.AppendChild(subsubnode);

                //------- Thermocouple_T.
                childnode = xmldoc.CreateElement("THERMOCOUPLE_T");
                // T runs from -270 to 400.
                mainnode.AppendChild(childnode);

                subnode = xmldoc.CreateElement("TEMPERATURE");
                childnode.AppendChild(subnode);

                subsubnode = xmldoc.CreateElement("MINIMUM");
                subsubnode.InnerText = "-270";
                subnode.AppendChild(subsubnode);
                subsubnode = xmldoc.CreateElement("MAXIMUM");
                subsubnode.InnerText = "400";
                subnode.AppendChild(subsubnode);

                //------- LINEAR RESISTANCE.
                childnode = xmldoc.CreateElement("LINEAR_RESISTANCE");
                // The linear inputs reuse the TEMPERATURE/MINIMUM/MAXIMUM layout, so the same
                // reader returns their range even though it is not a temperature. This one runs
                // from 0 to 2000.
                mainnode.AppendChild(childnode);

                subnode = xmldoc.CreateElement("TEMPERATURE");
                childnode.AppendChild(subnode);

                subsubnode = xmldoc.CreateElement("MINIMUM");
                subsubnode.InnerText = "0";
                subnode.AppendChild(subsubnode);
                subsubnode = xmldoc.CreateElement("MAXIMUM");
                subsubnode.InnerText = "2000";
                subnode.AppendChild(subsubnode);

                //-------- LINEAR mV.
                childnode = xmldoc.CreateElement("LINEAR_MV");
                // LINEAR_MV runs from -8 to 100, stored under the same TEMPERATURE element name.
                mainnode.AppendChild(childnode);

                subnode = xmldoc.CreateElement("TEMPERATURE");
                childnode.AppendChild(subnode);

                subsubnode = xmldoc.CreateElement("MINIMUM");
                subsubnode.InnerText = "-8";
                subnode.AppendChild(subsubnode);
                subsubnode = xmldoc.CreateElement("MAXIMUM");
                subsubnode.InnerText = "100";
                subnode.AppendChild(subsubnode);

                //-------- LINEAR 0-1V.
                childnode = xmldoc.CreateElement("LINEAR_0_1V");
                // LINEAR_0_1V runs from -1000 to 1000.
                mainnode.AppendChild(childnode);

                subnode = xmldoc.CreateElement("TEMPERATURE");
                childnode.AppendChild(subnode);

                subsubnode = xmldoc.CreateElement("MINIMUM");
                subsubnode.InnerText = "-1000";
                subnode.AppendChild(subsubnode);
                subsubnode = xmldoc.CreateElement("MAXIMUM");
                subsubnode.InnerText = "1000";
                subnode.AppendChild(subsubnode);
                #endregion

                #region Output Current
                //------------ OUTPUT_CURRENT
                mainnode = xmldoc.CreateElement("OUTPUT_CURRENT");
                // Every value under OUTPUT_CURRENT is in tenths of a milliampere. The Get_*_Limits
                // readers each divide by 10.
                rootnode.AppendChild(mainnode);

                //CURRENT_MAX
                childnode = xmldoc.CreateElement("CURRENT_MAX");
                // Stored as 200 and 40, read as 20 and 4 mA by Get_Current_Limits. That reader
                // uses integer division, so only multiples of 10 survive exactly.
                childnode.InnerText = "200";
                mainnode.AppendChild(childnode);

                //CURRENT_MIN
                childnode = xmldoc.CreateElement("CURRENT_MIN");
                childnode.InnerText = "40";
                mainnode.AppendChild(childnode);

                //NAMUR_UP_SCALE
                childnode = xmldoc.CreateElement("NAMUR_UP_SCALE");
                // NAMUR_UP_SCALE 205 gives 20.5 mA and NAMUR_DOWN_SCALE 38 gives 3.8 mA in
                // Get_Namur_Limits.
                childnode.InnerText = "205";
                mainnode.AppendChild(childnode);

                //NAMUR_DOWN_SCALE
                childnode = xmldoc.CreateElement("NAMUR_DOWN_SCALE");
                childnode.InnerText = "38";
                mainnode.AppendChild(childnode);

                //NAMUR_UP_SCALE_ERROR
                childnode = xmldoc.CreateElement("NAMUR_UP_SCALE_ERROR");
                // Error levels: 216 gives 21.6 mA (Error_UpScale) and 32 gives 3.2 mA
                // (Error_DownScale).
                childnode.InnerText = "216";
                mainnode.AppendChild(childnode);

                //NAMUR_DOWN_SCALE_ERROR
                childnode = xmldoc.CreateElement("NAMUR_DOWN_SCALE_ERROR");
                childnode.InnerText = "32";
                mainnode.AppendChild(childnode);

                //ERROR_UP_MAX
                childnode = xmldoc.CreateElement("ERROR_UP_MAX");
                // User up-scale error range: 220 and 201 give 22.0 and 20.1 mA.
                childnode.InnerText = "220";
                mainnode.AppendChild(childnode);

                //ERROR_UP_MIN
                childnode = xmldoc.CreateElement("ERROR_UP_MIN");
                childnode.InnerText = "201";
                mainnode.AppendChild(childnode);

                //ERROR_DOWN_MAX
                childnode = xmldoc.CreateElement("ERROR_DOWN_MAX");
                // User down-scale error range: 39 and 30 give 3.9 and 3.0 mA.
                childnode.InnerText = "39";
                mainnode.AppendChild(childnode);

                //ERROR_DOWN_MIN
                childnode = xmldoc.CreateElement("ERROR_DOWN_MIN");
                childnode.InnerText = "30";
                mainnode.AppendChild(childnode);

                //OFFSET_MAX
                childnode = xmldoc.CreateElement("OFFSET_MAX");
                // Signed offset limits: 10 and -10 give +1.0 and -1.0 mA. Convert.ToDecimal
                // accepts the leading minus sign.
                childnode.InnerText = "10";
                mainnode.AppendChild(childnode);

                //OFFSET_MIN
                childnode = xmldoc.CreateElement("OFFSET_MIN");
                childnode.InnerText = "-10";
                mainnode.AppendChild(childnode);
                #endregion

                #region Sensor Probes
                //------------ PROBES
                childnode = xmldoc.CreateElement("PROBES");
                // Keys separated by semicolons. Get_Sensor_Probes splits on ';' and translates
                // each key, so every key here needs an element of the same name in each language
                // file, and no key may itself contain ';'. This list yields 14 entries.
                childnode.InnerText = "PT100;PT500;PT1000;" +
                    "THERMOCOUPLE_J;THERMOCOUPLE_K;THERMOCOUPLE_S;THERMOCOUPLE_R;THERMOCOUPLE_N;THERMOCOUPLE_B;THERMOCOUPLE_E;THERMOCOUPLE_T;" +
                    "LINEAR_RESISTANCE;LINEAR_MV;LINEAR_0_1V";
                rootnode.AppendChild(childnode);
                #endregion

                #region Refresh time
                //------------ REFRESH_TIME
                mainnode = xmldoc.CreateElement("REFRESH_TIME");
                // Get_Time_Refresh_Values reads the three children by position, so DEFAULT,
                // MAXIMUM and MINIMUM must stay in this order.
                rootnode.AppendChild(mainnode);

                //DEFAULT
                childnode = xmldoc.CreateElement("DEFAULT");
                // The UInt16 cast only affects ToString. Both 1000 and 10000 fit, and the text is
                // plain digits that Convert.ToDecimal reads back.
                childnode.InnerText = ((UInt16)1000).ToString();
                mainnode.AppendChild(childnode);

                //MAXIMUM
                childnode = xmldoc.CreateElement("MAXIMUM");
                childnode.InnerText = ((UInt16)10000).ToString();
                mainnode.AppendChild(childnode);

                //MINIMUM
                childnode = xmldoc.CreateElement("MINIMUM");
                childnode.InnerText = ((UInt16)1000).ToString();
                mainnode.AppendChild(childnode);
                #endregion

                #region Descriptor
                //------------ Descriptor
                childnode = xmldoc.CreateElement("DESCRIPTION");
                childnode.InnerText = "Head Universal";
                rootnode.AppendChild(childnode);
                #endregion

                #region Commands
                //------------ COMMANDS
                mainnode = xmldoc.CreateElement("COMMANDS");
                // Each command element must hold COMMAND, TIMEOUT and RETRIES in that order,
                // because Get_Command_Info reads ChildNodes[0], [1] and [2] by position.
                rootnode.AppendChild(mainnode);
                
                //Device info.
                childnode = xmldoc.CreateElement("GET_DEVICE_INFO");
                mainnode.AppendChild(childnode);
                // Start byte 0x3A, code 0x01, payload length 0, then the checksum (0x3A + 0x01 +
                // 0x00) mod 256 = 0x3B. The frame is stored as "3A;01;00;3B".
                Byte[] Buffer = { 0x3A, 0x00 + 0x01, 0x00, ((0x3A + 0x00 + 0x01 + 0x00) % 256) };
                // COMMAND text is uppercase two-digit hex joined by ';', the form
                // ConvertCommand2ByteArray parses back with base 16.
                subnode = xmldoc.CreateElement("COMMAND");
                subnode.InnerText = Convert_ByteArray2String(Buffer);
                childnode.AppendChild(subnode);
                subnode = xmldoc.CreateElement("TIMEOUT");
                // TIMEOUT is in milliseconds and RETRIES is an attempt count. With 2000 ms × 3, a
                // silent device costs about 6 s before GET_DEVICE_INFO reports no answer.
                subnode.InnerText = "2000";
                childnode.AppendChild(subnode);
                subnode = xmldoc.CreateElement("RETRIES");
                subnode.InnerText = "3";
                childnode.AppendChild(subnode);

                //Config mode.
                childnode = xmldoc.CreateElement("CONFIG_ENTER");
                mainnode.AppendChild(childnode);
                // Code 0x02, checksum 0x3C: "3A;02;00;3C". Enter_Configuration_Mode sends this
                // before the configuration is read.
                Byte[] Buffer2 = { 0x3A, 0x00 + 0x02, 0x00, ((0x3A + 0x00 + 0x02 + 0x00) % 256) };
                subnode = xmldoc.CreateElement("COMMAND");
                subnode.InnerText = Convert_ByteArray2String(Buffer2);
                childnode.AppendChild(subnode);
                subnode = xmldoc.CreateElement("TIMEOUT");
                subnode.InnerText = "2000";
                childnode.AppendChild(subnode);
                subnode = xmldoc.CreateElement("RETRIES");
                subnode.InnerText = "3";
                childnode.AppendChild(subnode);

                //Config mode.
                childnode = xmldoc.CreateElement("CONFIG_EXIT");
                mainnode.AppendChild(childnode);
                // Code 0x03, checksum 0x3D: "3A;03;00;3D", with a shorter 500 ms wait per attempt.
                Byte[] Buffer3 = { 0x3A, 0x00 + 0x03, 0x00, ((0x3A + 0x00 + 0x03 + 0x00) % 256) };
                subnode = xmldoc.CreateElement("COMMAND");
                subnode.InnerText = Convert_ByteArray2String(Buffer3);
                childnode.AppendChild(subnode);
                subnode = xmldoc.CreateElement("TIMEOUT");
                subnode.InnerText = "500";
                childnode.AppendChild(subnode);
                subnode = xmldoc.CreateElement("RETRIES");
                subnode.InnerText = "3";
                childnode.AppendChild(subnode);

                //Calibration Mode.
                childnode = xmldoc.CreateElement("CALIB_ENTER");
                mainnode.AppendChild(childnode);
                // Code 0x04 gives "3A;04;00;3E", with 1000 ms × 3.
                Byte[] Buffer4 = { 0x3A, 0x00 + 0x04, 0x00, ((0x3A + 0x00 + 0x04 + 0x00) % 256) };
                subnode = xmldoc.CreateElement("COMMAND");
                subnode.InnerText = Convert_ByteArray2String(Buffer4);
                childnode.AppendChild(subnode);
                subnode = xmldoc.CreateElement("TIMEOUT");
                subnode.InnerText = "1000";
                childnode.AppendChild(subnode);
                subnode = xmldoc.CreateElement("RETRIES");
                subnode.InnerText = "3";
                childnode.AppendChild(subnode);

                //Calibration Mode.
                childnode = xmldoc.CreateElement("INCREMENT_PWM4MA");
                mainnode.AppendChild(childnode);
                // Code 0x05 gives "3A;05;00;3F", with 500 ms per attempt.
                Byte[] Buffer5 = { 0x3A, 0x00 + 0x05, 0x00, ((0x3A + 0x00 + 0x05 + 0x00) % 256) };
                subnode = xmldoc.CreateElement("COMMAND");
                subnode.InnerText = Convert_ByteArray2String(Buffer5);
                childnode.AppendChild(subnode);
                subnode = xmldoc.CreateElement("TIMEOUT");
                subnode.InnerText = "500";
                childnode.AppendChild(subnode);
                subnode = xmldoc.CreateElement("RETRIES");
                subnode.InnerText = "3";
                childnode.AppendChild(subnode);

                //Calibration Mode.
                childnode = xmldoc.CreateElement("DECREMENT_PWM4MA");
                mainnode.AppendChild(childnode);
                // 0x3A + 0x06 = 0x40, so the checksum moves into the next hex decade:
                // "3A;06;00;40".
                Byte[] Buffer6 = { 0x3A, 0x00 + 0x06, 0x00, ((0x3A + 0x00 + 0x06 + 0x00) % 256) };
                subnode = xmldoc.CreateElement("COMMAND");
                subnode.InnerText = Convert_ByteArray2String(Buffer6);
                childnode.AppendChild(subnode);
                subnode = xmldoc.CreateElement("TIMEOUT");
                subnode.InnerText = "500";
                childnode.AppendChild(subnode);
                subnode = xmldoc.CreateElement("RETRIES");
                subnode.InnerText = "3";
                childnode.AppendChild(subnode);

                //Calibration Mode.
                childnode = xmldoc.CreateElement("SAVE_CALIB_4MA");
                mainnode.AppendChild(childnode);
                // Code 0x07 gives "3A;07;00;41".
                Byte[] Buffer7 = { 0x3A, 0x00 + 0x07, 0x00, ((0x3A + 0x00 + 0x07 + 0x00) % 256) };
                subnode = xmldoc.CreateElement("COMMAND");
                subnode.InnerText = Convert_ByteArray2String(Buffer7);
                childnode.AppendChild(subnode);
                subnode = xmldoc.CreateElement("TIMEOUT");
                subnode.InnerText = "1000";
                childnode.AppendChild(subnode);
                subnode = xmldoc.CreateElement("RETRIES");
                subnode.InnerText = "3";
                childnode.AppendChild(subnode);

                //Calibration Mode.
                childnode = xmldoc.CreateElement("CALIB_EXIT");
                mainnode.AppendChild(childnode);
                // Code 0x08 gives "3A;08;00;42".
                Byte[] Buffer8 = { 0x3A, 0x00 + 0x08, 0x00, ((0x3A + 0x00 + 0x08 + 0x00) % 256) };
                subnode = xmldoc.CreateElement("COMMAND");
                subnode.InnerText = Convert_ByteArray2String(Buffer8);
                childnode.AppendChild(subnode);
                subnode = xmldoc.CreateElement("TIMEOUT");
                subnode.InnerText = "1000";
                childnode.AppendChild(subnode);
                subnode = xmldoc.CreateElement("RETRIES");
                subnode.InnerText = "3";
                childnode.AppendChild(subnode);

                //Read transmitter info.
                childnode = xmldoc.CreateElement("GET_TOTAL_INFO");
                mainnode.AppendChild(childnode);
                // Code 0x09 gives "3A;09;00;43". It gets 3000 ms per attempt because the
                // configuration reply is long, and Send_Command_to_Device waits until the reply's
                // length byte + 4 characters have arrived.
                Byte[] Buffer9 = { 0x3A, 0x00 + 0x09, 0x00, ((0x3A + 0x00 + 0x09 + 0x00) % 256) };
                subnode = xmldoc.CreateElement("COMMAND");
                subnode.InnerText = Convert_ByteArray2String(Buffer9);
                childnode.AppendChild(subnode);
                subnode = xmldoc.CreateElement("TIMEOUT");
                subnode.InnerText = "3000";
                childnode.AppendChild(subnode);
                subnode = xmldoc.CreateElement("RETRIES");
                subnode.InnerText = "3";
                childnode.AppendChild(subnode);

                //Sending configurations.
                childnode = xmldoc.CreateElement("SEND_CONFIG");
                mainnode.AppendChild(childnode);
                // Only the start byte and code 0x0A are stored. Send_Configuration_to_Device
                // copies these two bytes and then appends the size, the payload and the checksum
                // at run time, so no checksum is computed here.
                Byte[] Buffer10 = { 0x3A, 0x0A };
                subnode = xmldoc.CreateElement("COMMAND");
                subnode.InnerText = Convert_ByteArray2String(Buffer10);
                childnode.AppendChild(subnode);
                subnode = xmldoc.CreateElement("TIMEOUT");
                subnode.InnerText = "3000";
                childnode.AppendChild(subnode);
                subnode = xmldoc.CreateElement("RETRIES");
                subnode.InnerText = "3";
                childnode.AppendChild(subnode);

                //Know Temperature.
                childnode = xmldoc.CreateElement("GET_TEMP");
                mainnode.AppendChild(childnode);
                // Code 0x0B gives "3A;0B;00;45". Get_Sensor_Temperature sends it.
                Byte[] Buffer11 = { 0x3A, 0x00 + 0x0B, 0x00, ((0x3A + 0x00 + 0x0B + 0x00) % 256) };
                subnode = xmldoc.CreateElement("COMMAND");
                subnode.InnerText = Convert_ByteArray2String(Buffer11);
                childnode.AppendChild(subnode);
                subnode = xmldoc.CreateElement("TIMEOUT");
                subnode.InnerText = "2000";
                childnode.AppendChild(subnode);
                subnode = xmldoc.CreateElement("RETRIES");
                subnode.InnerText = "3";
                childnode.AppendChild(subnode);

                //Continuous Temperature.
                childnode = xmldoc.CreateElement("GET_TEMP_CONT");
                mainnode.AppendChild(childnode);
                // Code 0x0C gives "3A;0C;00;46".
                byte[] Buffer12 = { 0x3A, 0x00 + 0x0C, 0x00, ((0x3A + 0x00 + 0x0C + 0x00) % 256) };
                subnode = xmldoc.CreateElement("COMMAND");
                subnode.InnerText = Convert_ByteArray2String(Buffer12);
                childnode.AppendChild(subnode);
                subnode = xmldoc.CreateElement("TIMEOUT");
                subnode.InnerText = "1000";
                childnode.AppendChild(subnode);
                subnode = xmldoc.CreateElement("RETRIES");
                subnode.InnerText = "3";
                childnode.AppendChild(subnode);

                //Stop Temperature.
                childnode = xmldoc.CreateElement("STOP_TEMP");
                mainnode.AppendChild(childnode);
                // Code 0x0D gives "3A;0D;00;47".
                Byte[] Buffer13 = { 0x3A, 0x00 + 0x0D, 0x00, ((0x3A + 0x00 + 0x0D + 0x00) % 256) };
                subnode = xmldoc.CreateElement("COMMAND");
                subnode.InnerText = Convert_ByteArray2String(Buffer13);
                childnode.AppendChild(subnode);
                subnode = xmldoc.CreateElement("TIMEOUT");
                subnode.InnerText = "500";
                childnode.AppendChild(subnode);
                subnode = xmldoc.CreateElement("RETRIES");
                subnode.InnerText = "3";
                childnode.AppendChild(subnode);

                //Calibration Mode.
                childnode = xmldoc.CreateElement("INCREMENT_PWM20MA");
                mainnode.AppendChild(childnode);
                // Code 0x0E gives "3A;0E;00;48", with 500 ms per attempt like the other step
                // commands.
                Byte[] Buffer14 = { 0x3A, 0x00 + 0x0E, 0x00, ((0x3A + 0x00 + 0x0E + 0x00) % 256) };
                subnode = xmldoc.CreateElement("COMMAND");
                subnode.InnerText = Convert_ByteArray2String(Buffer14);
                childnode.AppendChild(subnode);
                subnode = xmldoc.CreateElement("TIMEOUT");
                subnode.InnerText = "500";
                childnode.AppendChild(subnode);
                subnode = xmldoc.CreateElement("RETRIES");
                subnode.InnerText = "3";
                childnode.AppendChild(subnode);

                //Calibration Mode.
                childnode = xmldoc.CreateElement("DECREMENT_PWM20MA");
                mainnode.AppendChild(childnode);
                // Code 0x0F gives "3A;0F;00;49".
                Byte[] Buffer15 = { 0x3A, 0x00 + 0x0F, 0x00, ((0x3A + 0x00 + 0x0F + 0x00) % 256) };
                subnode = xmldoc.CreateElement("COMMAND");
                subnode.InnerText = Convert_ByteArray2String(Buffer15);
                childnode.AppendChild(subnode);
                subnode = xmldoc.CreateElement("TIMEOUT");
                subnode.InnerText = "500";
                childnode.AppendChild(subnode);
                subnode = xmldoc.CreateElement("RETRIES");
                subnode.InnerText = "3";
                childnode.AppendChild(subnode);

                //Calibration Mode.
                childnode = xmldoc.CreateElement("SAVE_CALIB_20MA");
                mainnode.AppendChild(childnode);
                // Code 0x10 gives "3A;10;00;4A".
                Byte[] Buffer16 = { 0x3A, 0x00 + 0x10, 0x00, ((0x3A + 0x00 + 0x10 + 0x00) % 256) };
                subnode = xmldoc.CreateElement("COMMAND");
                subnode.InnerText = Convert_ByteArray2String(Buffer16);
                childnode.AppendChild(subnode);
                subnode = xmldoc.CreateElement("TIMEOUT");
                subnode.InnerText = "1000";
                childnode.AppendChild(subnode);
                subnode = xmldoc.CreateElement("RETRIES");
                subnode.InnerText = "3";
                childnode.AppendChild(subnode);

                //Save user IDs.
                childnode = xmldoc.CreateElement("SAVE_USER_IDS");
                mainnode.AppendChild(childnode);
                // Header only, like SEND_CONFIG. Code 0x11 needs a payload, a length byte and a
                // checksum appended before sending.
                Byte[] Buffer17 = { 0x3A, 0x11 };
                subnode = xmldoc.CreateElement("COMMAND");
                subnode.InnerText = Convert_ByteArray2String(Buffer17);
                childnode.AppendChild(subnode);
                subnode = xmldoc.CreateElement("TIMEOUT");
                subnode.InnerText = "500";
                childnode.AppendChild(subnode);
                subnode = xmldoc.CreateElement("RETRIES");
                subnode.InnerText = "3";
                childnode.AppendChild(subnode);

                //Read user IDs.
                childnode = xmldoc.CreateElement("READ_USER_IDS");
                mainnode.AppendChild(childnode);
                // Code 0x12 gives "3A;12;00;4C".
                Byte[] Buffer18 = { 0x3A, 0x00 + 0x12, 0x00, ((0x3A + 0x00 + 0x12 + 0x00) % 256) };
                subnode = xmldoc.CreateElement("COMMAND");
                subnode.InnerText = Convert_ByteArray2String(Buffer18);
                childnode.AppendChild(subnode);
                subnode = xmldoc.CreateElement("TIMEOUT");
                subnode.InnerText = "500";
                childnode.AppendChild(subnode);
                subnode = xmldoc.CreateElement("RETRIES");
                subnode.InnerText = "3";
                childnode.AppendChild(subnode);

                //Measure cable resistance.
                childnode = xmldoc.CreateElement("MEASURE_RES_CABLE");
                mainnode.AppendChild(childnode);
                // Code 0x13 gives "3A;13;00;4D". Get_Cable_Resistance sends it and decodes reply
                // bytes 3 to 6.
                Byte[] Buffer19 = { 0x3A, 0x00 + 0x13, 0x00, ((0x3A + 0x00 + 0x13 + 0x00) % 256) };
                subnode = xmldoc.CreateElement("COMMAND");
                subnode.InnerText = Convert_ByteArray2String(Buffer19);
                childnode.AppendChild(subnode);
                subnode = xmldoc.CreateElement("TIMEOUT");
                subnode.InnerText = "2000";
                childnode.AppendChild(subnode);
                subnode = xmldoc.CreateElement("RETRIES");
                subnode.InnerText = "3";
                childnode.AppendChild(subnode);

                //Write test result.
                childnode = xmldoc.CreateElement("WRITE_TEST_RESULT");
                mainnode.AppendChild(childnode);
                // Code 0x14 gives "3A;14;00;4E".
                Byte[] Buffer20 = { 0x3A, 0x00 + 0x14, 0x00, ((0x3A + 0x00 + 0x14 + 0x00) % 256) };
                subnode = xmldoc.CreateElement("COMMAND");
                subnode.InnerText = Convert_ByteArray2String(Buffer20);
                childnode.AppendChild(subnode);
                subnode = xmldoc.CreateElement("TIMEOUT");
                subnode.InnerText = "1000";
                childnode.AppendChild(subnode);
                subnode = xmldoc.CreateElement("RETRIES");
                subnode.InnerText = "3";
                childnode.AppendChild(subnode);

                //Write test date.
                childnode = xmldoc.CreateElement("WRITE_TEST_DATE");
                mainnode.AppendChild(childnode);
                // Header only for code 0x15. As with SAVE_USER_IDS, the payload, length byte and
                // checksum must be added before sending.
                Byte[] Buffer21 = { 0x3A, 0x15 };
                subnode = xmldoc.CreateElement("COMMAND");
                subnode.InnerText = Convert_ByteArray2String(Buffer21);
                childnode.AppendChild(subnode);
                subnode = xmldoc.CreateElement("TIMEOUT");
                subnode.InnerText = "1000";
                childnode.AppendChild(subnode);
                subnode = xmldoc.CreateElement("RETRIES");
                subnode.InnerText = "3";
                childnode.AppendChild(subnode);

                //Calibrate voltage reference.
                childnode = xmldoc.CreateElement("CALIB_VOLTAGE_REF");
                mainnode.AppendChild(childnode);
                // Code 0x16 gives "3A;16;00;50". It has the longest wait, 8000 ms per attempt,
                // which is about 24 s over three tries.
                Byte[] Buffer22 = { 0x3A, 0x00 + 0x16, 0x00, ((0x3A + 0x00 + 0x16 + 0x00) % 256) }; 
                subnode = xmldoc.CreateElement("COMMAND");
                subnode.InnerText = Convert_ByteArray2String(Buffer22);
                childnode.AppendChild(subnode);
                subnode = xmldoc.CreateElement("TIMEOUT");
                subnode.InnerText = "8000";
                childnode.AppendChild(subnode);
                subnode = xmldoc.CreateElement("RETRIES");
                subnode.InnerText = "3";
                childnode.AppendChild(subnode);

                //Load default settings.
                childnode = xmldoc.CreateElement("LOAD_DEFAULT");
                mainnode.AppendChild(childnode);
                // Code 0x17 gives "3A;17;00;51". Load_default_settings sends it.
                Byte[] Buffer23 = { 0x3A, 0x00 + 0x17, 0x00, ((0x3A + 0x00 + 0x17 + 0x00) % 256) };
                subnode = xmldoc.CreateElement("COMMAND");
                subnode.InnerText = Convert_ByteArray2String(Buffer23);
                childnode.AppendChild(subnode);
                subnode = xmldoc.CreateElement("TIMEOUT");
                subnode.InnerText = "1000";
                childnode.AppendChild(subnode);
                subnode = xmldoc.CreateElement("RETRIES");
                subnode.InnerText = "3";
                childnode.AppendChild(subnode);

                //Write Voltage Reference
                childnode = xmldoc.CreateElement("WRITE_VOLTAGE_REF");
                mainnode.AppendChild(childnode);
                // The codes jump to 0x21 here: 0x3A + 0x21 = 0x5B, giving "3A;21;00;5B".
                Byte[] Buffer24 = { 0x3A, 0x00 + 0x21, 0x00, ((0x3A + 0x00 + 0x21 + 0x00) % 256) };
                subnode = xmldoc.CreateElement("COMMAND");
                subnode.InnerText = Convert_ByteArray2String(Buffer24);
                childnode.AppendChild(subnode);
                subnode = xmldoc.CreateElement("TIMEOUT");
                subnode.InnerText = "5000";
                childnode.AppendChild(subnode);
                subnode = xmldoc.CreateElement("RETRIES");
                subnode.InnerText = "3";
                childnode.AppendChild(subnode);

                //Read Voltage Reference
                childnode = xmldoc.CreateElement("READ_VOLTAGE_REF");
                mainnode.AppendChild(childnode);
                // Code 0x22 gives "3A;22;00;5C".
                Byte[] Buffer25 = { 0x3A, 0x00 + 0x22, 0x00, ((0x3A + 0x00 + 0x22 + 0x00) % 256) };
                subnode = xmldoc.CreateElement("COMMAND");
                subnode.InnerText = Convert_ByteArray2String(Buffer25);
                childnode.AppendChild(subnode);
                subnode = xmldoc.CreateElement("TIMEOUT");
                subnode.InnerText = "3000";
                childnode.AppendChild(subnode);
                subnode = xmldoc.CreateElement("RETRIES");
                subnode.InnerText = "3";
                childnode.AppendChild(subnode);
                #endregion

                // Saved only after the whole tree is built. If anything above throws, the old file
                // is already deleted and no new one exists until the next start rebuilds it.
                xmldoc.Save(FileName);
            }
            catch (Exception exp)
            {
                // The failure is reported and swallowed, so the constructor goes on. Later reads
                // of this file then fail with their own message boxes and return default values.
                System.Windows.Forms.MessageBox.Show(exp.Message, "Creating Settings.xml", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
            }
        }

        /// <summary>
        /// Builds the English UI text file. Each element name is a key for Get_Translation_Phrase,
        /// and its text is what the UI shows. The same version check as for the settings file
        /// decides whether it is rebuilt.
        /// </summary>
        private void Create_English_File(string FileName)
        {
            try
            {
                if (File.Exists(FileName))
                {
                    // Language files are rebuilt on the same VERSION comparison, so hand edits to
                    // their text survive only until the product version changes.
                    if (AssemblyVersion == Get_Version_File(FileName))
                        return;
                    
                    File.Delete(FileName);
                }

                XmlDocument xmldoc = new XmlDocument();

                #region Root XML.
                XmlNode node = xmldoc.CreateXmlDeclaration("1.0", "UTF-16", null);
                xmldoc.AppendChild(node);

                //------------ Root Node.
                XmlNode rootnode = xmldoc.CreateElement("ROOT");
                xmldoc.AppendChild(rootnode);

                XmlNode childnode;
                //------------ Version.
                childnode = xmldoc.CreateElement("VERSION");
                // VERSION sits among the phrase elements, so a lookup of the key "VERSION" returns
                // the version string.
                childnode.InnerText = AssemblyVersion;
                rootnode.AppendChild(childnode);
                #endregion

                #region Menu
                //----------- Open Config
                childnode = xmldoc.CreateElement("OPEN_CONFIG");
                // From here on every element is a direct child of ROOT, because
                // Get_Translation_Phrase scans only ROOT's children. Nested elements would not be
                // found.
                childnode.InnerText = "Open";
                rootnode.AppendChild(childnode);

                //----------- Save Config
                childnode = xmldoc.CreateElement("SAVE_CONFIG");
                childnode.InnerText = "Save";
                rootnode.AppendChild(childnode);

                //----------- Save Config as
                childnode = xmldoc.CreateElement("SAVE_CONFIG_AS");
                childnode.InnerText = "Save As";
                rootnode.AppendChild(childnode);

                //----------- EXIT
                childnode = xmldoc.CreateElement("CLOSE");
                childnode.InnerText = "End";
                rootnode.AppendChild(childnode);

                //----------- Tools
                childnode = xmldoc.CreateElement("TOOLS");
                childnode.InnerText = "Tools";
                rootnode.AppendChild(childnode);

                //----------- Read Configuration
                childnode = xmldoc.CreateElement("GET_CONFIG");
                childnode.InnerText = "Read Configuration";
                rootnode.AppendChild(childnode);
                
                //----------- Write Configuration
                childnode = xmldoc.CreateElement("SEND_CONFIG");
                childnode.InnerText = "Write Configuration";
                rootnode.AppendChild(childnode);

                //----------- Search and Connect
                childnode = xmldoc.CreateElement("SEARCH_CONNECT");
                childnode.InnerText = "Search and Connect";
                rootnode.AppendChild(childnode);

                //----------- Transmitter Calibration
                childnode = xmldoc.CreateElement("TRANS_CALIB");
                childnode.InnerText = "Transmitter Calibration";
                rootnode.AppendChild(childnode);

                #endregion

                #region Parameters

                //----------- Configuration
                childnode = xmldoc.CreateElement("CONFIGURATION");
                childnode.InnerText = "Configuration";
                rootnode.AppendChild(childnode);

                //----------- Transmitter Description
                childnode = xmldoc.CreateElement("TRANS_DESCRI");
                childnode.InnerText = "Transmitter Description";
                rootnode.AppendChild(childnode);

                //----------- Refresh Time
                childnode = xmldoc.CreateElement("REFRESH_TIME");
                childnode.InnerText = "Refresh Time";
                rootnode.AppendChild(childnode);

                //----------- Sensor Type
                childnode = xmldoc.CreateElement("SENSOR_TYPE");
                childnode.InnerText = "Sensor Type";
                rootnode.AppendChild(childnode);

                //----------- Input Configuration
                childnode = xmldoc.CreateElement("INPUT_CONFIG");
                childnode.InnerText = "Input Configurations";
                rootnode.AppendChild(childnode);

                //----------- Output Configuration
                childnode = xmldoc.CreateElement("OUTPUT_CONFIG");
                childnode.InnerText = "Output Configurations";
                rootnode.AppendChild(childnode);

                //----------- Temperature Minimal
                childnode = xmldoc.CreateElement("TEMP_MIN");
                childnode.InnerText = "Temperature Min.";
                rootnode.AppendChild(childnode);

                //----------- Temperature Maximal
                childnode = xmldoc.CreateElement("TEMP_MAX");
                childnode.InnerText = "Temperature Max.";
                rootnode.AppendChild(childnode);

                //----------- ºC
                childnode = xmldoc.CreateElement("UNIT_DEGREES");
                childnode.InnerText = "ºC";
                rootnode.AppendChild(childnode);

                //----------- Wires Number
                childnode = xmldoc.CreateElement("WIRES_NUMBER");
                childnode.InnerText = "Wires Number";
                rootnode.AppendChild(childnode);

                //----------- Wires Resistence
                childnode = xmldoc.CreateElement("RESIST_WIRES");
                childnode.InnerText = "Resistance of the Wires";
                rootnode.AppendChild(childnode);

                //----------- Measure
                childnode = xmldoc.CreateElement("MEASURE");
                childnode.InnerText = "Measure";
                rootnode.AppendChild(childnode);

                //----------- Max Current
                childnode = xmldoc.CreateElement("CURRENT_MAX");
                childnode.InnerText = "Current Max.";
                rootnode.AppendChild(childnode);

                //----------- Min Current
                childnode = xmldoc.CreateElement("CURRENT_MIN");
                childnode.InnerText = "Current Min.";
                rootnode.AppendChild(childnode);

                //----------- Invert Output
                childnode = xmldoc.CreateElement("INVERT_OUTPUT");
                childnode.InnerText = "Invert Output";
                rootnode.AppendChild(childnode);

                //----------- DownScale Error
                childnode = xmldoc.CreateElement("DOWN_ERROR");
                childnode.InnerText = "Lower Limit";
                rootnode.AppendChild(childnode);

                //----------- UpScale Error
                childnode = xmldoc.CreateElement("UP_ERROR");
                childnode.InnerText = "Upper Limit";
                rootnode.AppendChild(childnode);

                //----------- Namur NE43 Standard
                childnode = xmldoc.CreateElement("NAMUR_STANDARD");
                childnode.InnerText = "Namur NE43";
                rootnode.AppendChild(childnode);

                //----------- mA
                childnode = xmldoc.CreateElement("CURRENT_UNITS");
                childnode.InnerText = "mA";
                rootnode.AppendChild(childnode);

                //----------- PT100
                childnode = xmldoc.CreateElement("PT100");
                // Sensor texts must be unique within the file. Get_Temperature_Limits maps a
                // displayed name to its key by matching element text and takes the first match,
                // for example "Thermocouple K" maps to THERMOCOUPLE_K.
                childnode.InnerText = "PT100";
                rootnode.AppendChild(childnode);

                //----------- PT500
                childnode = xmldoc.CreateElement("PT500");
                childnode.InnerText = "PT500";
                rootnode.AppendChild(childnode);

                //----------- PT1000
                childnode = xmldoc.CreateElement("PT1000");
                childnode.InnerText = "PT1000";
                rootnode.AppendChild(childnode);

                //----------- NI100
                childnode = xmldoc.CreateElement("NI100");
                // NI, NTC and PTC names have no entry in SENSORS or PROBES of the settings file,
                // so Get_Temperature_Limits returns 0 and 0 for them.
                childnode.InnerText = "NI100";
                rootnode.AppendChild(childnode);

                //----------- NI500
                childnode = xmldoc.CreateElement("NI500");
                childnode.InnerText = "NI500";
                rootnode.AppendChild(childnode);

                //----------- NI1000
                childnode = xmldoc.CreateElement("NI1000");
                childnode.InnerText = "NI1000";
                rootnode.AppendChild(childnode);

                //----------- Thermocouple J
                childnode = xmldoc.CreateElement("THERMOCOUPLE_J");
                childnode.InnerText = "Thermocouple J";
                rootnode.AppendChild(childnode);

                //----------- Thermocouple K
                childnode = xmldoc.CreateElement("THERMOCOUPLE_K");
                childnode.InnerText = "Thermocouple K";
                rootnode.AppendChild(childnode);

                //----------- Thermocouple S
                childnode = xmldoc.CreateElement("THERMOCOUPLE_S");
                childnode.InnerText = "Thermocouple S";
                rootnode.AppendChild(childnode);

                //----------- Thermocouple R
                childnode = xmldoc.CreateElement("THERMOCOUPLE_R");
                childnode.InnerText = "Thermocouple R";
                rootnode.AppendChild(childnode);

                //----------- Thermocouple T
                childnode = xmldoc.CreateElement("THERMOCOUPLE_T");
                childnode.InnerText = "Thermocouple T";
                rootnode.AppendChild(childnode);

                //----------- Thermocouple B
                childnode = xmldoc.CreateElement("THERMOCOUPLE_B");
                childnode.InnerText = "Thermocouple B";
                rootnode.AppendChild(childnode);

                //----------- Thermocouple N
                childnode = xmldoc.CreateElement("THERMOCOUPLE_N");
                childnode.InnerText = "Thermocouple N";
                rootnode.AppendChild(childnode);

                //----------- Thermocouple E
                childnode = xmldoc.CreateElement("THERMOCOUPLE_E");
                childnode.InnerText = "Thermocouple E";
                rootnode.AppendChild(childnode);

                //----------- NTC
                childnode = xmldoc.CreateElement("NTC");
                childnode.InnerText = "NTC";
                rootnode.AppendChild(childnode);

                //----------- PTC
                childnode = xmldoc.CreateElement("PTC");
                childnode.InnerText = "PTC";
                rootnode.AppendChild(childnode);

                //----------- Linear resistence
                childnode = xmldoc.CreateElement("LINEAR_RESISTANCE");
                childnode.InnerText = "Linear Resistance";
                rootnode.AppendChild(childnode);

                //----------- Linear mV
                childnode = xmldoc.CreateElement("LINEAR_MV");
                childnode.InnerText = "Linear mV";
                rootnode.AppendChild(childnode);

                //----------- Linear voltage
                childnode = xmldoc.CreateElement("LINEAR_0_1V");
                // The ';' in this text does no harm: Get_Sensor_Probes splits the PROBES list of
                // the settings file, not language texts.
                childnode.InnerText = "Linear [-1;+1]V";
                rootnode.AppendChild(childnode);

                //------------- ohms
                childnode = xmldoc.CreateElement("OHMS_UNITS");
                childnode.InnerText = "ohms";
                rootnode.AppendChild(childnode);

                //------------- Two wires.
                childnode = xmldoc.CreateElement("TWO_WIRES");
                childnode.InnerText = "2 Wires";
                rootnode.AppendChild(childnode);

                //------------- Three Wires.
                childnode = xmldoc.CreateElement("THREE_WIRES");
                childnode.InnerText = "3 Wires";
                rootnode.AppendChild(childnode);

                //------------- Four Wires.
                childnode = xmldoc.CreateElement("FOUR_WIRES");
                childnode.InnerText = "4 Wires";
                rootnode.AppendChild(childnode);
                #endregion

                #region Buttons
                //------------ Start button
                childnode = xmldoc.CreateElement("START");
                childnode.InnerText = "Start";
                rootnode.AppendChild(childnode);

                //------------ ReStart button
                childnode = xmldoc.CreateElement("RESTART");
                childnode.InnerText = "ReStart";
                rootnode.AppendChild(childnode);

                //------------- Ajust Current
                childnode = xmldoc.CreateElement("ADJUST_CURRENT");
                childnode.InnerText = "Adjust Current";
                rootnode.AppendChild(childnode);

                //------------- Increment 
                childnode = xmldoc.CreateElement("INCREMENT");
                childnode.InnerText = "Increment";
                rootnode.AppendChild(childnode);

                //------------- Decrement
                childnode = xmldoc.CreateElement("DECREMENT");
                childnode.InnerText = "Decrement";
                rootnode.AppendChild(childnode);

                //------------- Commands
                childnode = xmldoc.CreateElement("COMMANDS");
                childnode.InnerText = "Commands";
                rootnode.AppendChild(childnode);

                //------------- Save
                childnode = xmldoc.CreateElement("SAVE");
                childnode.InnerText = "Save";
                rootnode.AppendChild(childnode);
                #endregion

                #region Dialog Boxes
                //-------------- Current Incremented
                childnode = xmldoc.CreateElement("CURRENT_INCREMENTED");
                childnode.InnerText = "Current Incremented";
                rootnode.AppendChild(childnode);

                //-------------- Current not Incremented
                childnode = xmldoc.CreateElement("CURRENT_NOT_INCREMENTED");
                // Dialog messages are looked up by key like labels, so their wording can change
                // without touching code, as long as the key stays.
                childnode.InnerText = "Current Not Incremented. Please Retry...";
                rootnode.AppendChild(childnode);

                //-------------- Current Decremented
                childnode = xmldoc.CreateElement("CURRENT_DECREMENTED");
                childnode.InnerText = "Current Decremented";
                rootnode.AppendChild(childnode);

                //-------------- Current not Decremented
                childnode = xmldoc.CreateElement("CURRENT_NOT_DECREMENTED");
                childnode.InnerText = "Current Not Decremented. Please Retry...";
                rootnode.AppendChild(childnode);

                //-------------- Calibration Started.
                childnode = xmldoc.CreateElement("CALIB_STARTED");
                childnode.InnerText = "Calibration Started";
                rootnode.AppendChild(childnode);

                //-------------- Calibration not started.
                childnode = xmldoc.CreateElement("CALIB_NOT_STARTED");
                childnode.InnerText = "Calibration Not Started. Please Retry...";
                rootnode.AppendChild(childnode);

                //-------------- Calibration Saved.
                childnode = xmldoc.CreateElement("CALIB_SAVED");
                childnode.InnerText = "Calibration Saved";
                rootnode.AppendChild(childnode);

                //-------------- Calibration not Saved.
                childnode = xmldoc.CreateElement("CALIB_NOT_SAVED");
                childnode.InnerText = "Calibration Not Saved. Please Retry...";
                rootnode.AppendChild(childnode);

                //-------------- Calibration Ended.
                childnode = xmldoc.CreateElement("CALIB_ENDED");
                childnode.InnerText = "Calibration donne";
                rootnode.AppendChild(childnode);

                //-------------- Calibration not ended.
                childnode = xmldoc.CreateElement("CALIB_NOT_ENDED");
                childnode.InnerText = "Calibration not ended. Please retry...";
                rootnode.AppendChild(childnode);

                //-------------- Calibration Step 1
                childnode = xmldoc.CreateElement("CALIB_STEP_1");
                childnode.InnerText = "Step 1 of 2 - Calibrating 4mA";
                rootnode.AppendChild(childnode);

                //-------------- Calibration Step 2
                childnode = xmldoc.CreateElement("CALIB_STEP_2");
                childnode.InnerText = "Step 2 of 2 - Calibrating 20mA";
                rootnode.AppendChild(childnode);

                //--------------- Current Offset
                childnode = xmldoc.CreateElement("CURRENT_OFFSET");
                childnode.InnerText = "Current Offset";
                rootnode.AppendChild(childnode);

                //--------------- mV
                childnode = xmldoc.CreateElement("MILIVOLTS");
                childnode.InnerText = "mV";
                rootnode.AppendChild(childnode);

                //--------------- maximal Resistence
                childnode = xmldoc.CreateElement("RES_MAX");
                childnode.InnerText = "Resistance Max.";
                rootnode.AppendChild(childnode);

                //--------------- minimal Resistence
                childnode = xmldoc.CreateElement("RES_MIN");
                childnode.InnerText = "Resistance Min.";
                rootnode.AppendChild(childnode);

                //--------------- maximal tension
                childnode = xmldoc.CreateElement("TENS_MAX");
                childnode.InnerText = "Tension Max.";
                rootnode.AppendChild(childnode);

                //--------------- minimal tension
                childnode = xmldoc.CreateElement("TENS_MIN");
                childnode.InnerText = "Tension Min.";
                rootnode.AppendChild(childnode);

                //---------------- Read Temperature
                childnode = xmldoc.CreateElement("GET_TEMPERATURE");
                childnode.InnerText = "Read Temperature";
                rootnode.AppendChild(childnode);

                //---------------- Read mV
                childnode = xmldoc.CreateElement("GET_MILIVOLTS");
                childnode.InnerText = "Read MiliVolts";
                rootnode.AppendChild(childnode);

                //---------------- Read Resistence
                childnode = xmldoc.CreateElement("GET_RESISTANCE");
                childnode.InnerText = "Read Resistance";
                rootnode.AppendChild(childnode);

                //----------------- Warning
                childnode = xmldoc.CreateElement("WARNING");
                childnode.InnerText = "Warning";
                rootnode.AppendChild(childnode);

                //--------------- Get Device Info.
                childnode = xmldoc.CreateElement("GET_DEVICE_INFO");
                // Shares its name with the GET_DEVICE_INFO command element in the settings file.
                // The two files are searched separately, so the names do not clash.
                childnode.InnerText = "No device found. Please verify if your device is connected correctly. If the problem persist, please contact your product supplier.";
                rootnode.AppendChild(childnode);

                //--------------- Send configurations.
                childnode = xmldoc.CreateElement("SEND_CONFIG");
                childnode.InnerText = "Sending configuration failed. Please retry. If the problem persist, please contact your product supplier.";
                rootnode.AppendChild(childnode);

                //--------------- Comunication Error.
                childnode = xmldoc.CreateElement("COMUNICATION_ERROR");
                childnode.InnerText = "Comunication Error.";
                rootnode.AppendChild(childnode);
                #endregion

                #region ToolTips
                //---------------- Connect button
                childnode = xmldoc.CreateElement("BTN_CONNECT");
                childnode.InnerText = "Connect";
                rootnode.AppendChild(childnode);

                //---------------- Read button
                childnode = xmldoc.CreateElement("BTN_READ");
                childnode.InnerText = "Read Device";
                rootnode.AppendChild(childnode);
                
                //---------------- Write button
                childnode = xmldoc.CreateElement("BTN_WRITE");
                childnode.InnerText = "Write Device";
                rootnode.AppendChild(childnode);

                //---------------- Report button
                childnode = xmldoc.CreateElement("BTN_PDF");
                childnode.InnerText = "Report";
                rootnode.AppendChild(childnode);

                //---------------- Load Default button
                childnode = xmldoc.CreateElement("BTN_LOAD_DEF");
                childnode.InnerText = "Load Default";
                rootnode.AppendChild(childnode);

                //---------------- Calibration button
                childnode = xmldoc.CreateElement("BTN_CALIB");
                childnode.InnerText = "Calibration";
                rootnode.AppendChild(childnode);

                //---------------- Limits
                childnode = xmldoc.CreateElement("PARAMETER");
                // Texts ending in ": " are prefixes meant to be followed directly by a value.
                childnode.InnerText = "Limits: ";
                rootnode.AppendChild(childnode);

                //---------------- Maximum
                childnode = xmldoc.CreateElement("MAXIMUM");
                // English has MAXIMUM and MINIMUM only. Portuguese and Spanish add MAXIMUM_A and
                // MINIMUM_A, and looking up those keys in English returns an empty string.
                childnode.InnerText = "Maximum: ";
                rootnode.AppendChild(childnode);

                //---------------- Minimum
                childnode = xmldoc.CreateElement("MINIMUM");
                childnode.InnerText = "Minimum: ";
                rootnode.AppendChild(childnode);
                //---------------- Open ToolTip
                childnode = xmldoc.CreateElement("TOOLTIP_OPEN");
                childnode.InnerText = "Click to open a saved configuration";
                rootnode.AppendChild(childnode);

                //----------------- Save ToolTip
                childnode = xmldoc.CreateElement("TOOLTIP_SAVE");
                childnode.InnerText = "Click to save the current configuration";
                rootnode.AppendChild(childnode);

                //------------------Save As ToolTip
                childnode = xmldoc.CreateElement("TOOLTIP_SAVE_AS");
                childnode.InnerText = "Click to save the current configuration at diferent file";
                rootnode.AppendChild(childnode);

                //-------------------- Read ToolTip
                childnode = xmldoc.CreateElement("TOOLTIP_READ");
                childnode.InnerText = "Click to read configurations from the device";
                rootnode.AppendChild(childnode);

                //--------------------- Write ToolTip
                childnode = xmldoc.CreateElement("TOOLTIP_WRITE");
                childnode.InnerText = "Click to write configurations to device";
                rootnode.AppendChild(childnode);

                //------------------- PDF Tooltip
                childnode = xmldoc.CreateElement("TOOLTIP_PDF");
                childnode.InnerText = "Click to generate the configuration report.";
                rootnode.AppendChild(childnode);

                //-------------------- Load Default ToolTip
                childnode = xmldoc.CreateElement("TOOLTIP_LOAD_DEFAULT");
                childnode.InnerText = "Click to load default factory settings";
                rootnode.AppendChild(childnode);

                //--------------------- Transmitter Discription
                childnode = xmldoc.CreateElement("TOOLTIP_DESC");
                childnode.InnerText = "String descriptor of transmitter";
                rootnode.AppendChild(childnode);

                //--------------------- Refresh Time
                childnode = xmldoc.CreateElement("TOOLTIP_REFRESH");
                childnode.InnerText = "Time in miliseconds to update the Transmitter output";
                rootnode.AppendChild(childnode);

                //--------------------- Sensor Type
                childnode = xmldoc.CreateElement("TOOLTIP_SENSOR");
                childnode.InnerText = "Choose the temperature sensor";
                rootnode.AppendChild(childnode);

                //--------------------- Temperature
                childnode = xmldoc.CreateElement("TOOLTIP_TEMPERATURE");
                childnode.InnerText = "Operating Temperature range";
                rootnode.AppendChild(childnode);

                //-------------------- Milivolts
                childnode = xmldoc.CreateElement("TOOLTIP_MILIVOLTS");
                childnode.InnerText = "Operating Milivolts range";
                rootnode.AppendChild(childnode);

                //--------------------- Resistence
                childnode = xmldoc.CreateElement("TOOLTIP_RESISTANCE");
                childnode.InnerText = "Operating Resistance range";
                rootnode.AppendChild(childnode);


                //--------------------- Wires Number
                childnode = xmldoc.CreateElement("TOOLTIP_WIRES");
                childnode.InnerText = "Wires number of the temperature sensor";
                rootnode.AppendChild(childnode);

                //-------------------- Ohms
                childnode = xmldoc.CreateElement("TOOLTIP_OHMS");
                childnode.InnerText = "Click on Measure button to measure the cable resistance.";
                rootnode.AppendChild(childnode);

                //--------------------Botão de Ohms
                childnode = xmldoc.CreateElement("TOOLTIP_BTN_MEASURE_OHMS");
                childnode.InnerText = "Click to measure the cable resistance.";
                rootnode.AppendChild(childnode);

                //-------------------- Botão Sensor Temperature
                childnode = xmldoc.CreateElement("TOOLTIP_BTN_MEASURE_TEMP");
                childnode.InnerText = "Click to measure sensor temperature.";
                rootnode.AppendChild(childnode);

                //------------------- Sensor Temperature
                childnode = xmldoc.CreateElement("TOOLTIP_TXT_TEMP");
                childnode.InnerText = "Click on the button to measure sensor temperature.";
                rootnode.AppendChild(childnode);

                //------------------- Current
                childnode = xmldoc.CreateElement("TOOLTIP_CURR");
                childnode.InnerText = "Current Output range";
                rootnode.AppendChild(childnode);

                //------------------ Invert Output
                childnode = xmldoc.CreateElement("TOOLTIP_INVERT");
                childnode.InnerText = "Toggle the output current mode.";
                rootnode.AppendChild(childnode);

                //------------------ Output Current Offset
                childnode = xmldoc.CreateElement("TOOLTIP_CURR_OFFSET");
                childnode.InnerText = "Current output offset in mA.";
                rootnode.AppendChild(childnode);

                //--------------------- Error
                childnode = xmldoc.CreateElement("TOOLTIP_ERROR");
                childnode.InnerText = "Current when sensor is below of the operation range.";
                rootnode.AppendChild(childnode);

                //---------------------- Error Up
                childnode = xmldoc.CreateElement("TOOLTIP_ERROR_UP");
                childnode.InnerText = "Current when sensor is above of the operation range.";
                rootnode.AppendChild(childnode);

                //-------------------- Current Limit
                childnode = xmldoc.CreateElement("TOOLTIP_CURRENT_LIMIT");
                childnode.InnerText = "Output Current limit. Namur NE43 or user define.";
                rootnode.AppendChild(childnode);

                //------------------- NAMUR NE43
                childnode = xmldoc.CreateElement("TOOLTIP_NAMUR");
                childnode.InnerText = "Output current according to NAMUR NE43 or user define.";
                rootnode.AppendChild(childnode);

                //------------------- NAMUR NE43 Lower Limit
                childnode = xmldoc.CreateElement("TOOLTIP_DOWNSCALE_ERROR");
                childnode.InnerText = "Define the current in case of fault error. Lower scale current.";
                rootnode.AppendChild(childnode);

                //------------------ NAMUR NE43 Upper Limit
                childnode = xmldoc.CreateElement("TOOLTIP_UPSCALE_ERROR");
                childnode.InnerText = "Define the current in case of fault error. Superior scale current.";
                rootnode.AppendChild(childnode);


                //----------------- Load Default
                childnode = xmldoc.CreateElement("LOAD_DEFAULT");
                childnode.InnerText = "Loading transmitter settings to default";
                rootnode.AppendChild(childnode);

                //---------------- Calibration ToolTip
                childnode = xmldoc.CreateElement("TOOLTIP_CALIB");
                childnode.InnerText = "Click to calibrate the transmitter";
                rootnode.AppendChild(childnode);
                #endregion

                #region Graph
                // Graph captions. TEMPERATURE here is a phrase key, separate from the TEMPERATURE
                // range elements of the settings file.
                childnode = xmldoc.CreateElement("TEMPERATURE");
                childnode.InnerText = "Temperature";
                rootnode.AppendChild(childnode);

                childnode = xmldoc.CreateElement("RESISTANCE");
                childnode.InnerText = "Resistance";
                rootnode.AppendChild(childnode);

                childnode = xmldoc.CreateElement("TENSION");
                childnode.InnerText = "Voltage";
                rootnode.AppendChild(childnode);

                childnode = xmldoc.CreateElement("CURRENT");
                childnode.InnerText = "Current";
                rootnode.AppendChild(childnode);

                childnode = xmldoc.CreateElement("CONTINUOS");
                childnode.InnerText = "Continuos";
                rootnode.AppendChild(childnode);

                childnode = xmldoc.CreateElement("ERROR_LIMITS");
                childnode.InnerText = "Error Limits";
                rootnode.AppendChild(childnode);

                childnode = xmldoc.CreateElement("UPSCALE");
                // UPSCALE names the open-circuit error and DOWNSCALE the short-circuit error,
                // which pairs the upper error current with an open input and the lower with a
                // short.
                childnode.InnerText = "Open circuit error";
                rootnode.AppendChild(childnode);

                childnode = xmldoc.CreateElement("DOWNSCALE");
                childnode.InnerText = "Short circuit error";
                rootnode.AppendChild(childnode);

                childnode = xmldoc.CreateElement("CURR_LIMITS");
                childnode.InnerText = "Current Limits";
                rootnode.AppendChild(childnode);
                #endregion

                #region Selected File

                //------------- Invalid Config
                childnode = xmldoc.CreateElement("INVALID_CONFIG");
                // Message keys for a configuration file that names another model or cannot be
                // parsed, the two failure kinds Open_Configuration reports.
                childnode.InnerText = "This file is invalid for this model.";
                rootnode.AppendChild(childnode);

                //-------------- Corrupt File
                childnode = xmldoc.CreateElement("CORRUPT_FILE");
                childnode.InnerText = "This file is invalid for this model or is corrupted.";
                rootnode.AppendChild(childnode);

                #endregion

                #region Configured device
                //-------------- Wrong Device
                childnode = xmldoc.CreateElement("WRONG_DEVICE");
                childnode.InnerText = "You are trying to read a diferent device. Please click on Search and Connect button...";
                rootnode.AppendChild(childnode);
                #endregion
                
                #region Report
                //-------------- Report Title
                childnode = xmldoc.CreateElement("REPORT_TITLE");
                childnode.InnerText = "Universal Temperature Transmitter";
                rootnode.AppendChild(childnode);
                #endregion

                #region Unsaved Configuration Question Box
                childnode = xmldoc.CreateElement("UNSAVED_QUESTION");
                childnode.InnerText = "Do you want to save the changes made to";
                rootnode.AppendChild(childnode);
                #endregion

                #region BTN Advanced and Basic Options
                childnode = xmldoc.CreateElement("BTN_ADVANCED_OPTIONS");
                childnode.InnerText = "Advanced Options";
                rootnode.AppendChild(childnode);

                childnode = xmldoc.CreateElement("TOOLTIP_AVANCADAS");
                childnode.InnerText = "Show advanced options";
                rootnode.AppendChild(childnode);

                childnode = xmldoc.CreateElement("BTN_BASIC_OPTIONS");
                childnode.InnerText = "Basic Options";
                rootnode.AppendChild(childnode);

                childnode = xmldoc.CreateElement("TOOLTIP_BASIC_OPTIONS");
                childnode.InnerText = "Show basic options";
                rootnode.AppendChild(childnode);
                #endregion

                #region Advertencia Resistencia dos fios
                childnode = xmldoc.CreateElement("RES_WARNING");
                // The "\r" inside the text is a carriage return, which gives a line break when the
                // text is shown in a message box.
                childnode.InnerText = "The Wires Resistence is different from zero.\rDo you really want to continue?";
                rootnode.AppendChild(childnode);

                childnode = xmldoc.CreateElement("RES_WARNING_TITLE");
                childnode.InnerText = "Wires Resistance";
                rootnode.AppendChild(childnode);
                #endregion

                // Written once after all keys. An exception before this leaves no English file,
                // and then every Get_Translation_Phrase call shows a load-error box and returns
                // "".
                xmldoc.Save(FileName);
            }
            catch (Exception exp)
            {
                System.Windows.Forms.MessageBox.Show(exp.Message, "Creating English Language File", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
            }
        }

        /// <summary>
        /// Builds the Portuguese file with the English key set plus extra keys: THEMES,
        /// SERIAL_CONFIG, ERROR_CONDITION, four scale keys, MAXIMUM_A and MINIMUM_A. Any key absent
        /// here makes Get_Translation_Phrase return "" while Portuguese is selected.
        /// </summary>
        private void Create_Portuguese_File(string FileName)
        {
            try
            {
                if (File.Exists(FileName))
                {
                    // Same version check and rebuild as the other generated files, so a running
                    // install keeps this file until the product version changes.
                    if (AssemblyVersion == Get_Version_File(FileName))
                        return;
                    
                    File.Delete(FileName);
                }

                XmlDocument xmldoc = new XmlDocument();

                #region Root XML.
                XmlNode node = xmldoc.CreateXmlDeclaration("1.0", "UTF-16", null);
                xmldoc.AppendChild(node);

                //------------ Root Node.
                XmlNode rootnode = xmldoc.CreateElement("ROOT");
                xmldoc.AppendChild(rootnode);

                XmlNode childnode;
                //------------ Version.
                childnode = xmldoc.CreateElement("VERSION");
                childnode.InnerText = AssemblyVersion;
                rootnode.AppendChild(childnode);
                #endregion

                #region Menu
                //----------- Open Config
                childnode = xmldoc.CreateElement("OPEN_CONFIG");
                childnode.InnerText = "Abrir";
                rootnode.AppendChild(childnode);

                //----------- Save Config
                childnode = xmldoc.CreateElement("SAVE_CONFIG");
                childnode.InnerText = "Guardar";
                rootnode.AppendChild(childnode);

                //----------- Save Config as
                childnode = xmldoc.CreateElement("SAVE_CONFIG_AS");
                childnode.InnerText = "Guardar Como...";
                rootnode.AppendChild(childnode);

                //----------- EXIT
                childnode = xmldoc.CreateElement("CLOSE");
                childnode.InnerText = "Fechar";
                rootnode.AppendChild(childnode);

                //----------- Tools
                childnode = xmldoc.CreateElement("TOOLS");
                childnode.InnerText = "Ferramentas";
                rootnode.AppendChild(childnode);

                //----------- Read Configuration
                childnode = xmldoc.CreateElement("GET_CONFIG");
                childnode.InnerText = "Ler";
                rootnode.AppendChild(childnode);

                //----------- Write Configuration
                childnode = xmldoc.CreateElement("SEND_CONFIG");
                childnode.InnerText = "Escrever";
                rootnode.AppendChild(childnode);

                //----------- Search and Connect
                childnode = xmldoc.CreateElement("SEARCH_CONNECT");
                childnode.InnerText = "Procurar e Ligar";
                rootnode.AppendChild(childnode);

                //------------ Themes
                childnode = xmldoc.CreateElement("THEMES");
                // THEMES and SERIAL_CONFIG exist only in this file. In English or Spanish their
                // lookup yields "".
                childnode.InnerText = "Temas";
                rootnode.AppendChild(childnode);
                
                //------------ Serial Settings
                childnode = xmldoc.CreateElement("SERIAL_CONFIG");
                childnode.InnerText = "Configurar Porta Serie";
                rootnode.AppendChild(childnode);

                //---------------- Transmitter Calibration
                childnode = xmldoc.CreateElement("TRANS_CALIB");
                childnode.InnerText = "Calibração Transmissor";
                rootnode.AppendChild(childnode);
                #endregion

                #region Parameters

                //------------ Configuration
                childnode = xmldoc.CreateElement("CONFIGURATION");
                childnode.InnerText = "Configuração";
                rootnode.AppendChild(childnode);

                //----------- Transmitter Description
                childnode = xmldoc.CreateElement("TRANS_DESCRI");
                childnode.InnerText = "Identificador";
                rootnode.AppendChild(childnode);

                //----------- Refresh Time
                childnode = xmldoc.CreateElement("REFRESH_TIME");
                childnode.InnerText = "Período de Actualização";
                rootnode.AppendChild(childnode);

                //----------- Sensor Type
                childnode = xmldoc.CreateElement("SENSOR_TYPE");
                childnode.InnerText = "Tipo de Sensor";
                rootnode.AppendChild(childnode);

                //----------- Input Configuration
                childnode = xmldoc.CreateElement("INPUT_CONFIG");
                childnode.InnerText = "Configurações de Entrada";
                rootnode.AppendChild(childnode);

                //----------- Output Configuration
                childnode = xmldoc.CreateElement("OUTPUT_CONFIG");
                childnode.InnerText = "Configurações de Saída";
                rootnode.AppendChild(childnode);

                //----------- Temperature Minimal
                childnode = xmldoc.CreateElement("TEMP_MIN");
                childnode.InnerText = "Temperatura Mín.";
                rootnode.AppendChild(childnode);

                //----------- Temperature Maximal
                childnode = xmldoc.CreateElement("TEMP_MAX");
                childnode.InnerText = "Temperatura Máx.";
                rootnode.AppendChild(childnode);

                //----------- ºC
                childnode = xmldoc.CreateElement("UNIT_DEGREES");
                childnode.InnerText = "ºC";
                rootnode.AppendChild(childnode);

                //----------- Wires Number
                childnode = xmldoc.CreateElement("WIRES_NUMBER");
                childnode.InnerText = "Número de Fios";
                rootnode.AppendChild(childnode);

                //----------- Wires Resistence
                childnode = xmldoc.CreateElement("RESIST_WIRES");
                childnode.InnerText = "Resistência dos fios";
                rootnode.AppendChild(childnode);

                //----------- Measure
                childnode = xmldoc.CreateElement("MEASURE");
                childnode.InnerText = "Medir";
                rootnode.AppendChild(childnode);

                //----------- Max Current
                childnode = xmldoc.CreateElement("CURRENT_MAX");
                childnode.InnerText = "Corrente Máxima";
                rootnode.AppendChild(childnode);

                //----------- Min Current
                childnode = xmldoc.CreateElement("CURRENT_MIN");
                childnode.InnerText = "Corrente Mínima";
                rootnode.AppendChild(childnode);

                //----------- Invert Output
                childnode = xmldoc.CreateElement("INVERT_OUTPUT");
                childnode.InnerText = "Inverter Saída";
                rootnode.AppendChild(childnode);

                //----------- DownScale Error
                childnode = xmldoc.CreateElement("DOWN_ERROR");
                childnode.InnerText = "Corrente Mínima";
                rootnode.AppendChild(childnode);

                //----------- UpScale Error
                childnode = xmldoc.CreateElement("UP_ERROR");
                childnode.InnerText = "Corrente Máxima";
                rootnode.AppendChild(childnode);

                //----------- Namur NE43 Standard
                childnode = xmldoc.CreateElement("NAMUR_STANDARD");
                childnode.InnerText = "Namur NE43";
                rootnode.AppendChild(childnode);

                //----------- mA
                childnode = xmldoc.CreateElement("CURRENT_UNITS");
                childnode.InnerText = "mA";
                rootnode.AppendChild(childnode);

                //----------- PT100
                childnode = xmldoc.CreateElement("PT100");
                childnode.InnerText = "PT100";
                rootnode.AppendChild(childnode);

                //----------- PT500
                childnode = xmldoc.CreateElement("PT500");
                childnode.InnerText = "PT500";
                rootnode.AppendChild(childnode);

                //----------- PT1000
                childnode = xmldoc.CreateElement("PT1000");
                childnode.InnerText = "PT1000";
                rootnode.AppendChild(childnode);

                //----------- NI100
                childnode = xmldoc.CreateElement("NI100");
                childnode.InnerText = "NI100";
                rootnode.AppendChild(childnode);

                //----------- NI500
                childnode = xmldoc.CreateElement("NI500");
                childnode.InnerText = "NI500";
                rootnode.AppendChild(childnode);

                //----------- NI1000
                childnode = xmldoc.CreateElement("NI1000");
                childnode.InnerText = "NI1000";
                rootnode.AppendChild(childnode);

                //----------- Thermocouple J
                childnode = xmldoc.CreateElement("THERMOCOUPLE_J");
                // These thermocouple texts match the Spanish file word for word. That is harmless
                // because only the file of the selected language is searched.
                childnode.InnerText = "Termopar J";
                rootnode.AppendChild(childnode);

                //----------- Thermocouple K
                childnode = xmldoc.CreateElement("THERMOCOUPLE_K");
                childnode.InnerText = "Termopar K";
                rootnode.AppendChild(childnode);

                //----------- Thermocouple S
                childnode = xmldoc.CreateElement("THERMOCOUPLE_S");
                childnode.InnerText = "Termopar S";
                rootnode.AppendChild(childnode);

                //----------- Thermocouple R
                childnode = xmldoc.CreateElement("THERMOCOUPLE_R");
                childnode.InnerText = "Termopar R";
                rootnode.AppendChild(childnode);

                //----------- Thermocouple T
                childnode = xmldoc.CreateElement("THERMOCOUPLE_T");
                childnode.InnerText = "Termopar T";
                rootnode.AppendChild(childnode);

                //----------- Thermocouple B
                childnode = xmldoc.CreateElement("THERMOCOUPLE_B");
                childnode.InnerText = "Termopar B";
                rootnode.AppendChild(childnode);

                //----------- Thermocouple N
                childnode = xmldoc.CreateElement("THERMOCOUPLE_N");
                childnode.InnerText = "Termopar N";
                rootnode.AppendChild(childnode);

                //----------- Thermocouple E
                childnode = xmldoc.CreateElement("THERMOCOUPLE_E");
                childnode.InnerText = "Termopar E";
                rootnode.AppendChild(childnode);

                //----------- NTC
                childnode = xmldoc.CreateElement("NTC");
                childnode.InnerText = "NTC";
                rootnode.AppendChild(childnode);

                //----------- PTC
                childnode = xmldoc.CreateElement("PTC");
                childnode.InnerText = "PTC";
                rootnode.AppendChild(childnode);

                //----------- Linear resistence
                childnode = xmldoc.CreateElement("LINEAR_RESISTANCE");
                childnode.InnerText = "Resistência Linear";
                rootnode.AppendChild(childnode);

                //----------- Linear mV
                childnode = xmldoc.CreateElement("LINEAR_MV");
                childnode.InnerText = "Milivolts Lineares";
                rootnode.AppendChild(childnode);

                //----------- Linear voltage
                childnode = xmldoc.CreateElement("LINEAR_0_1V");
                childnode.InnerText = "Linear [-1;+1]V";
                rootnode.AppendChild(childnode);

                //------------- ohms
                childnode = xmldoc.CreateElement("OHMS_UNITS");
                childnode.InnerText = "ohms";
                rootnode.AppendChild(childnode);

                //------------- Two wires.
                childnode = xmldoc.CreateElement("TWO_WIRES");
                childnode.InnerText = "2 Fios";
                rootnode.AppendChild(childnode);

                //------------- Three Wires.
                childnode = xmldoc.CreateElement("THREE_WIRES");
                childnode.InnerText = "3 Fios";
                rootnode.AppendChild(childnode);

                //------------- Four Wires.
                childnode = xmldoc.CreateElement("FOUR_WIRES");
                childnode.InnerText = "4 Fios";
                rootnode.AppendChild(childnode);
                #endregion

                #region Buttons
                //------------ Start button
                childnode = xmldoc.CreateElement("START");
                childnode.InnerText = "Iniciar";
                rootnode.AppendChild(childnode);

                //------------ ReStart button
                childnode = xmldoc.CreateElement("RESTART");
                childnode.InnerText = "Reiniciar";
                rootnode.AppendChild(childnode);

                //------------- Ajust Current
                childnode = xmldoc.CreateElement("ADJUST_CURRENT");
                childnode.InnerText = "Ajustar Corrente";
                rootnode.AppendChild(childnode);

                //------------- Increment 
                childnode = xmldoc.CreateElement("INCREMENT");
                childnode.InnerText = "Incrementar";
                rootnode.AppendChild(childnode);

                //------------- Decrement
                childnode = xmldoc.CreateElement("DECREMENT");
                childnode.InnerText = "Decrementar";
                rootnode.AppendChild(childnode);

                //------------- Commands
                childnode = xmldoc.CreateElement("COMMANDS");
                childnode.InnerText = "Comandos";
                rootnode.AppendChild(childnode);

                //------------- Save
                childnode = xmldoc.CreateElement("SAVE");
                childnode.InnerText = "Guardar";
                rootnode.AppendChild(childnode);
                #endregion

                #region Dialog Boxes
                //-------------- Current Incremented
                childnode = xmldoc.CreateElement("CURRENT_INCREMENTED");
                childnode.InnerText = "Corrente Incrementada";
                rootnode.AppendChild(childnode);

                //-------------- Current not Incremented
                childnode = xmldoc.CreateElement("CURRENT_NOT_INCREMENTED");
                childnode.InnerText = "Corrente não foi incrementada. Tente novamente...";
                rootnode.AppendChild(childnode);

                //-------------- Current Decremented
                childnode = xmldoc.CreateElement("CURRENT_DECREMENTED");
                childnode.InnerText = "Corrente Decrementada";
                rootnode.AppendChild(childnode);

                //-------------- Current not Decremented
                childnode = xmldoc.CreateElement("CURRENT_NOT_DECREMENTED");
                childnode.InnerText = "Current não decrementada. Tente novamente...";
                rootnode.AppendChild(childnode);

                //-------------- Calibration Started.
                childnode = xmldoc.CreateElement("CALIB_STARTED");
                childnode.InnerText = "Calibração Guardada";
                rootnode.AppendChild(childnode);

                //-------------- Calibration not started.
                childnode = xmldoc.CreateElement("CALIB_NOT_STARTED");
                childnode.InnerText = "Calibração não iniciada. Tente novamente...";
                rootnode.AppendChild(childnode);

                //-------------- Calibration Saved.
                childnode = xmldoc.CreateElement("CALIB_SAVED");
                childnode.InnerText = "Calibração guardada";
                rootnode.AppendChild(childnode);

                //-------------- Calibration not Saved.
                childnode = xmldoc.CreateElement("CALIB_NOT_SAVED");
                childnode.InnerText = "Calibração não guardada. Tente novamente...";
                rootnode.AppendChild(childnode);

                //-------------- Calibration Ended.
                childnode = xmldoc.CreateElement("CALIB_ENDED");
                childnode.InnerText = "Calibração terminada.";
                rootnode.AppendChild(childnode);

                //-------------- Calibration not ended.
                childnode = xmldoc.CreateElement("CALIB_NOT_ENDED");
                childnode.InnerText = "Calibração não terminada. Tente novamente...";
                rootnode.AppendChild(childnode);

                //-------------- Calibration Step 1
                childnode = xmldoc.CreateElement("CALIB_STEP_1");
                childnode.InnerText = "Passo 1 de 2 - A calibrar os 4mA";
                rootnode.AppendChild(childnode);

                //-------------- Calibration Step 2
                childnode = xmldoc.CreateElement("CALIB_STEP_2");
                childnode.InnerText = "Passo 2 de 2 - A calibrar os 19mA";
                rootnode.AppendChild(childnode);

                //--------------- Error Condition
                childnode = xmldoc.CreateElement("ERROR_CONDITION");
                // ERROR_CONDITION and the four scale keys that follow are absent from the English
                // file.
                childnode.InnerText = "Condição de erro";
                rootnode.AppendChild(childnode);

                //--------------- Namur Scale superior
                childnode = xmldoc.CreateElement("NAMUR_UPSCALE");
                childnode.InnerText = "Namur NE43 Escala Superior";
                rootnode.AppendChild(childnode);

                //---------------- Namur Scale inferior
                childnode = xmldoc.CreateElement("NAMUR_DOWNSCALE");
                childnode.InnerText = "Namur NE43 Escala Inferior";
                rootnode.AppendChild(childnode);

                //---------------- User Scale superior
                childnode = xmldoc.CreateElement("USER_UPSCALE");
                childnode.InnerText = "Escala Superior Utilizador";
                rootnode.AppendChild(childnode);

                //---------------- User Scale inferior
                childnode = xmldoc.CreateElement("USER_DOWNSCALE");
                childnode.InnerText = "Escala Inferior Utilizador";
                rootnode.AppendChild(childnode);

                //--------------- Current Offset
                childnode = xmldoc.CreateElement("CURRENT_OFFSET");
                childnode.InnerText = "Desvio de Corrente";
                rootnode.AppendChild(childnode);

                //--------------- mV
                childnode = xmldoc.CreateElement("MILIVOLTS");
                childnode.InnerText = "mV";
                rootnode.AppendChild(childnode);

                //--------------- maximal Resistence
                childnode = xmldoc.CreateElement("RES_MAX");
                childnode.InnerText = "Resistência Máx.";
                rootnode.AppendChild(childnode);

                //--------------- minimal Resistence
                childnode = xmldoc.CreateElement("RES_MIN");
                childnode.InnerText = "Resistência Mín.";
                rootnode.AppendChild(childnode);

                //--------------- maximal tension
                childnode = xmldoc.CreateElement("TENS_MAX");
                childnode.InnerText = "Tensão Máx.";
                rootnode.AppendChild(childnode);

                //--------------- minimal tension
                childnode = xmldoc.CreateElement("TENS_MIN");
                childnode.InnerText = "Tensão Mín.";
                rootnode.AppendChild(childnode);

                //---------------- Read Temperature
                childnode = xmldoc.CreateElement("GET_TEMPERATURE");
                childnode.InnerText = "Ler Temperatura";
                rootnode.AppendChild(childnode);

                //---------------- Read mV
                childnode = xmldoc.CreateElement("GET_MILIVOLTS");
                childnode.InnerText = "Ler MiliVolts";
                rootnode.AppendChild(childnode);

                //---------------- Read Resistence
                childnode = xmldoc.CreateElement("GET_RESISTANCE");
                childnode.InnerText = "Ler Resistência";
                rootnode.AppendChild(childnode);

                //----------------- Warning
                childnode = xmldoc.CreateElement("WARNING");
                childnode.InnerText = "Aviso";
                rootnode.AppendChild(childnode);

                //--------------- Get Device Info.
                childnode = xmldoc.CreateElement("GET_DEVICE_INFO");
                childnode.InnerText = "Não foi encontrado nenhum dispositivo. Tente novamente por favor. Se o problema persistir contacte o seu fornecedor.";
                rootnode.AppendChild(childnode);

                //--------------- Send configurations.
                childnode = xmldoc.CreateElement("SEND_CONFIG");
                childnode.InnerText = "O envio da configuração falhou. Tente novamente por favor.Se o problema persistir contacte o seu fornecedor.";
                rootnode.AppendChild(childnode);

                //--------------- Comunication Error.
                childnode = xmldoc.CreateElement("COMUNICATION_ERROR");
                childnode.InnerText = "Erro de Comunicação";
                rootnode.AppendChild(childnode);
               #endregion

                #region BUTTONS

                //---------------- Connect button
                childnode = xmldoc.CreateElement("BTN_CONNECT");
                childnode.InnerText = "Ligar";
                rootnode.AppendChild(childnode);

                //---------------- Read button
                childnode = xmldoc.CreateElement("BTN_READ");
                childnode.InnerText = "Ler";
                rootnode.AppendChild(childnode);

                //---------------- Write button
                childnode = xmldoc.CreateElement("BTN_WRITE");
                childnode.InnerText = "Escrever";
                rootnode.AppendChild(childnode);

                //---------------- Report button
                childnode = xmldoc.CreateElement("BTN_PDF");
                childnode.InnerText = "Relatório";
                rootnode.AppendChild(childnode);

                //---------------- Load Default button
                childnode = xmldoc.CreateElement("BTN_LOAD_DEF");
                childnode.InnerText = "Definições Fábrica";
                rootnode.AppendChild(childnode);

                //---------------- Calibration button
                childnode = xmldoc.CreateElement("BTN_CALIB");
                childnode.InnerText = "Calibração";
                rootnode.AppendChild(childnode);

                //---------------- Limits
                childnode = xmldoc.CreateElement("PARAMETER");
                childnode.InnerText = "Limites: ";
                rootnode.AppendChild(childnode);

                //---------------- Maximum
                childnode = xmldoc.CreateElement("MAXIMUM");
                childnode.InnerText = "Máximo: ";
                rootnode.AppendChild(childnode);

                //---------------- Maximum (feminine)
                childnode = xmldoc.CreateElement("MAXIMUM_A");
                // Feminine forms of the maximum and minimum prefixes, present only in Portuguese
                // and Spanish.
                childnode.InnerText = "Máxima: ";
                rootnode.AppendChild(childnode);

                //---------------- Minimum
                childnode = xmldoc.CreateElement("MINIMUM");
                childnode.InnerText = "Mínimo: ";
                rootnode.AppendChild(childnode);

                //---------------- Minimum (feminine)
                childnode = xmldoc.CreateElement("MINIMUM_A");
                childnode.InnerText = "Mínima: ";
                rootnode.AppendChild(childnode);
                #endregion

                #region Tooltips

                //---------------- Open ToolTip
                childnode = xmldoc.CreateElement("TOOLTIP_OPEN");
                childnode.InnerText = "Abrir um configuração guardada";
                rootnode.AppendChild(childnode);

                //----------------- Save ToolTip
                childnode = xmldoc.CreateElement("TOOLTIP_SAVE");
                childnode.InnerText = "Guardar a configuração actual";
                rootnode.AppendChild(childnode);

                //------------------Save As ToolTip
                childnode = xmldoc.CreateElement("TOOLTIP_SAVE_AS");
                childnode.InnerText = "Guardar a configuração actual noutro ficheiro";
                rootnode.AppendChild(childnode);

                //-------------------- Read ToolTip
                childnode = xmldoc.CreateElement("TOOLTIP_READ");
                childnode.InnerText = "Ler as configurações do dispositivo";
                rootnode.AppendChild(childnode);

                //--------------------- Write ToolTip
                childnode = xmldoc.CreateElement("TOOLTIP_WRITE");
                childnode.InnerText = "Escrever as configurações no dispositivo";
                rootnode.AppendChild(childnode);

                //------------------- PDF Tooltip
                childnode = xmldoc.CreateElement("TOOLTIP_PDF");
                childnode.InnerText = "Gerar um relatório da configuração em PDF";
                rootnode.AppendChild(childnode);

                //-------------------- Load Default ToolTip
                childnode = xmldoc.CreateElement("TOOLTIP_LOAD_DEFAULT");
                childnode.InnerText = "Escrever as configurações de fábrica";
                rootnode.AppendChild(childnode);

                //--------------------- Transmitter Discription
                childnode = xmldoc.CreateElement("TOOLTIP_DESC");
                childnode.InnerText = "Frase descritiva do transmissor";
                rootnode.AppendChild(childnode);

                //--------------------- Refresh Time
                childnode = xmldoc.CreateElement("TOOLTIP_REFRESH");
                childnode.InnerText = "Período de actualização da saída em milisegundos";
                rootnode.AppendChild(childnode);

                //--------------------- Sensor Type
                childnode = xmldoc.CreateElement("TOOLTIP_SENSOR");
                childnode.InnerText = "Tipo de sensor ligado ao transmissor";
                rootnode.AppendChild(childnode);

                //--------------------- Temperature
                childnode = xmldoc.CreateElement("TOOLTIP_TEMPERATURE");
                childnode.InnerText = "Gama de operação de temperatura do sensor";
                rootnode.AppendChild(childnode);

                //-------------------- Milivolts
                childnode = xmldoc.CreateElement("TOOLTIP_MILIVOLTS");
                childnode.InnerText = "Gama de operação em milivolts";
                rootnode.AppendChild(childnode);

                //--------------------- Resistence
                childnode = xmldoc.CreateElement("TOOLTIP_RESISTANCE");
                childnode.InnerText = "Gama de operação em ohms";
                rootnode.AppendChild(childnode);

                //--------------------- Wires Number
                childnode = xmldoc.CreateElement("TOOLTIP_WIRES");
                childnode.InnerText = "Número de fios do sensor";
                rootnode.AppendChild(childnode);

                //--------------------- Ohms
                childnode = xmldoc.CreateElement("TOOLTIP_OHMS");
                childnode.InnerText = "Clicar no botão Medir para medir a resistência ligada ao transmissor";
                rootnode.AppendChild(childnode);

                //--------------------Botão de Ohms
                childnode = xmldoc.CreateElement("TOOLTIP_BTN_MEASURE_OHMS");
                childnode.InnerText = "Medir a resistência ligada ao transmissor";
                rootnode.AppendChild(childnode);

                //-------------------- Botão Sensor Temperature
                childnode = xmldoc.CreateElement("TOOLTIP_BTN_MEASURE_TEMP");
                childnode.InnerText = "Medir a temperatura do sensor";
                rootnode.AppendChild(childnode);

                //------------------- Sensor Temperature
                childnode = xmldoc.CreateElement("TOOLTIP_TXT_TEMP");
                childnode.InnerText = "Clique no botão \"Ler Temperatura\" para medir a temperatura do sensor";
                rootnode.AppendChild(childnode);

                //------------------- Current
                childnode = xmldoc.CreateElement("TOOLTIP_CURR");
                childnode.InnerText = "Gama de saída da corrente em miliamperes";
                rootnode.AppendChild(childnode);

                //------------------ Invert Output
                childnode = xmldoc.CreateElement("TOOLTIP_INVERT");
                childnode.InnerText = "Inverter a saída em corrente";
                rootnode.AppendChild(childnode);

                //------------------ Output Current Offset
                childnode = xmldoc.CreateElement("TOOLTIP_CURR_OFFSET");
                childnode.InnerText = "Desvio da corrente de saída em miliamperes";
                rootnode.AppendChild(childnode);

                //--------------------- Error
                childnode = xmldoc.CreateElement("TOOLTIP_ERROR");
                childnode.InnerText = "Corrente de saída quando o sensor está abaixo da gama de operação";
                rootnode.AppendChild(childnode);

                //---------------------- Error Up
                childnode = xmldoc.CreateElement("TOOLTIP_ERROR_UP");
                childnode.InnerText = "Corrente de saída quando o sensor está acima da gama de operação";
                rootnode.AppendChild(childnode);

                //-------------------- Current Limit
                childnode = xmldoc.CreateElement("TOOLTIP_CURRENT_LIMIT");
                childnode.InnerText = "Limite da corrente de saída. Norma Namur NE43 ou definida pelo utilizador.";
                rootnode.AppendChild(childnode);

                //------------------- NAMUR NE43
                childnode = xmldoc.CreateElement("TOOLTIP_NAMUR");
                childnode.InnerText = "Corrente de saída de acordo com a norma Namur NE43 ou definida pelo utilizador.";
                rootnode.AppendChild(childnode);

                //------------------- NAMUR NE43 Lower Limit
                childnode = xmldoc.CreateElement("TOOLTIP_DOWNSCALE_ERROR");
                childnode.InnerText = "Corrente de saída no caso de falha do sensor. Fim de escala inferior.";
                rootnode.AppendChild(childnode);

                //------------------ NAMUR NE43 Upper Limit
                childnode = xmldoc.CreateElement("TOOLTIP_UPSCALE_ERROR");
                childnode.InnerText = "Corrente de saída no caso de falha do sensor. Fim de escala superior.";
                rootnode.AppendChild(childnode);


                //----------------- Load Default
                childnode = xmldoc.CreateElement("LOAD_DEFAULT");
                childnode.InnerText = "Carregar definições de fábrica";
                rootnode.AppendChild(childnode);

                //---------------- Calibration ToolTip
                childnode = xmldoc.CreateElement("TOOLTIP_CALIB");
                childnode.InnerText = "Calibrar o transmissor";
                rootnode.AppendChild(childnode);
                #endregion

                #region Graph
                childnode = xmldoc.CreateElement("TEMPERATURE");
                childnode.InnerText = "Temperatura";
                rootnode.AppendChild(childnode);

                childnode = xmldoc.CreateElement("RESISTANCE");
                childnode.InnerText = "Resistência";
                rootnode.AppendChild(childnode);

                childnode = xmldoc.CreateElement("TENSION");
                childnode.InnerText = "Tensão";
                rootnode.AppendChild(childnode);

                childnode = xmldoc.CreateElement("CURRENT");
                childnode.InnerText = "Corrente";
                rootnode.AppendChild(childnode);

                childnode = xmldoc.CreateElement("CONTINUOS");
                childnode.InnerText = "Continuo";
                rootnode.AppendChild(childnode);

                childnode = xmldoc.CreateElement("ERROR_LIMITS");
                childnode.InnerText = "Limites de erro";
                rootnode.AppendChild(childnode);

                childnode = xmldoc.CreateElement("UPSCALE");
                childnode.InnerText = "Erro em circuito aberto";
                rootnode.AppendChild(childnode);

                childnode = xmldoc.CreateElement("DOWNSCALE");
                childnode.InnerText = "Erro em curto-circuito";
                rootnode.AppendChild(childnode);

                childnode = xmldoc.CreateElement("CURR_LIMITS");
                childnode.InnerText = "Limites de Corrente";
                rootnode.AppendChild(childnode);
                #endregion

                #region Selected File

                //------------- Invalid Config
                childnode = xmldoc.CreateElement("INVALID_CONFIG");
                childnode.InnerText = "O ficheiro escolhido é inválido para este modelo de transmissor.";
                rootnode.AppendChild(childnode);

                //-------------- Corrupt File
                childnode = xmldoc.CreateElement("CORRUPT_FILE");
                childnode.InnerText = "O ficheiro escolhido é inválido para este modelo de transmissor ou está danificado.";
                rootnode.AppendChild(childnode);
                #endregion

                #region Configured device
                //-------------- Wrong Device
                childnode = xmldoc.CreateElement("WRONG_DEVICE");
                childnode.InnerText = "Está a tentar ler o dispositivo errado. Use o botão Procurar e Ligar, por favor...";
                rootnode.AppendChild(childnode);
                #endregion

                #region Report
                //-------------- Report Title
                childnode = xmldoc.CreateElement("REPORT_TITLE");
                childnode.InnerText = "Transmissor de Temperatura Universal";
                rootnode.AppendChild(childnode);
                #endregion

                #region Unsaved Configuration Question Box
                childnode = xmldoc.CreateElement("UNSAVED_QUESTION");
                // The prompt ends with a space so that a file name can be appended directly.
                childnode.InnerText = "Pretende guardar as alterações realizadas no ficheiro ";
                rootnode.AppendChild(childnode);
                #endregion

                #region BTN Advanced and Basic Options
                childnode = xmldoc.CreateElement("BTN_ADVANCED_OPTIONS");
                childnode.InnerText = "Opções Avançadas";
                rootnode.AppendChild(childnode);

                childnode = xmldoc.CreateElement("TOOLTIP_AVANCADAS");
                childnode.InnerText = "Mostrar opções avançadas";
                rootnode.AppendChild(childnode);

                childnode = xmldoc.CreateElement("BTN_BASIC_OPTIONS");
                childnode.InnerText = "Opções Básicas";
                rootnode.AppendChild(childnode);

                childnode = xmldoc.CreateElement("TOOLTIP_BASIC_OPTIONS");
                childnode.InnerText = "Mostrar opções básicas";
                rootnode.AppendChild(childnode);
                #endregion

                #region Advertencia Resistencia dos fios
                childnode = xmldoc.CreateElement("RES_WARNING");
                childnode.InnerText = "A resistência dos fios é diferente de zero.\rTem a certeza que pretende continuar?";
                rootnode.AppendChild(childnode);

                childnode = xmldoc.CreateElement("RES_WARNING_TITLE");
                childnode.InnerText = "Resistência dos Fios";
                rootnode.AppendChild(childnode);
                #endregion

                // Saved only after every key is in place, like the other builders.
                xmldoc.Save(FileName);
            }
            catch (Exception exp)
            {
                System.Windows.Forms.MessageBox.Show(exp.Message, "Creating Portuguese Language File", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
            }
        }

        /// <summary>
        /// Builds the Spanish file with the same extra keys as Portuguese (ERROR_CONDITION, the
        /// scale keys, MAXIMUM_A, MINIMUM_A) but without THEMES and SERIAL_CONFIG.
        /// </summary>
        private void Create_Spanish_File(string FileName)
        {
            try
            {
                if (File.Exists(FileName))
                {
                    // Unchanged versions skip the rebuild, so edits to this file persist only
                    // within one product version.
                    if (AssemblyVersion == Get_Version_File(FileName))
                        return;
                    
                    File.Delete(FileName);
                }

                XmlDocument xmldoc = new XmlDocument();

                #region Root XML.
                XmlNode node = xmldoc.CreateXmlDeclaration("1.0", "UTF-16", null);
                xmldoc.AppendChild(node);

                //------------ Root Node.
                XmlNode rootnode = xmldoc.CreateElement("ROOT");
                xmldoc.AppendChild(rootnode);

                XmlNode childnode;
                //------------ Version.
                childnode = xmldoc.CreateElement("VERSION");
                childnode.InnerText = AssemblyVersion;
                rootnode.AppendChild(childnode);
                #endregion

                #region Menu
                //----------- Open Config
                childnode = xmldoc.CreateElement("OPEN_CONFIG");
                childnode.InnerText = "Abrir";
                rootnode.AppendChild(childnode);

                //----------- Save Config
                childnode = xmldoc.CreateElement("SAVE_CONFIG");
                childnode.InnerText = "Guardar";
                rootnode.AppendChild(childnode);

                //----------- Save Config as
                childnode = xmldoc.CreateElement("SAVE_CONFIG_AS");
                childnode.InnerText = "Guardar Como...";
                rootnode.AppendChild(childnode);

                //----------- EXIT
                childnode = xmldoc.CreateElement("CLOSE");
                childnode.InnerText = "Cerrar";
                rootnode.AppendChild(childnode);

                //----------- Tools
                childnode = xmldoc.CreateElement("TOOLS");
                childnode.InnerText = "Herramientas";
                rootnode.AppendChild(childnode);

                //----------- Read Configuration
                childnode = xmldoc.CreateElement("GET_CONFIG");
                childnode.InnerText = "Leer";
                rootnode.AppendChild(childnode);

                //----------- Write Configuration
                childnode = xmldoc.CreateElement("SEND_CONFIG");
                childnode.InnerText = "Escribir";
                rootnode.AppendChild(childnode);

                //----------- Search and Connect
                childnode = xmldoc.CreateElement("SEARCH_CONNECT");
                childnode.InnerText = "Buscar y Conectarse";
                rootnode.AppendChild(childnode);

                //----------- Transmitter Calibration
                childnode = xmldoc.CreateElement("TRANS_CALIB");
                childnode.InnerText = "Calibración del transmisor";
                rootnode.AppendChild(childnode);
                #endregion

                #region Parameters

                //----------- Configuration
                childnode = xmldoc.CreateElement("CONFIGURATION");
                childnode.InnerText = "Configuración";
                rootnode.AppendChild(childnode);

                //----------- Transmitter Description
                childnode = xmldoc.CreateElement("TRANS_DESCRI");
                childnode.InnerText = "Identificador";
                rootnode.AppendChild(childnode);

                //----------- Refresh Time
                childnode = xmldoc.CreateElement("REFRESH_TIME");
                childnode.InnerText = "Periodo Actualización";
                rootnode.AppendChild(childnode);

                //----------- Sensor Type
                childnode = xmldoc.CreateElement("SENSOR_TYPE");
                childnode.InnerText = "Tipo de Sensor";
                rootnode.AppendChild(childnode);

                //----------- Input Configuration
                childnode = xmldoc.CreateElement("INPUT_CONFIG");
                childnode.InnerText = "Configuraciones de Entrada";
                rootnode.AppendChild(childnode);

                //----------- Output Configuration
                childnode = xmldoc.CreateElement("OUTPUT_CONFIG");
                childnode.InnerText = "Configuraciones de Salida";
                rootnode.AppendChild(childnode);

                //----------- Temperature Minimal
                childnode = xmldoc.CreateElement("TEMP_MIN");
                childnode.InnerText = "Temperatura Mín.";
                rootnode.AppendChild(childnode);

                //----------- Temperature Maximal
                childnode = xmldoc.CreateElement("TEMP_MAX");
                childnode.InnerText = "Temperatura Máx.";
                rootnode.AppendChild(childnode);

                //----------- ºC
                childnode = xmldoc.CreateElement("UNIT_DEGREES");
                childnode.InnerText = "ºC";
                rootnode.AppendChild(childnode);

                //----------- Wires Number
                childnode = xmldoc.CreateElement("WIRES_NUMBER");
                childnode.InnerText = "Número de Hilos";
                rootnode.AppendChild(childnode);

                //----------- Wires Resistence
                childnode = xmldoc.CreateElement("RESIST_WIRES");
                childnode.InnerText = "Resistencia de los Hilos";
                rootnode.AppendChild(childnode);

                //----------- Measure
                childnode = xmldoc.CreateElement("MEASURE");
                childnode.InnerText = "Medir";
                rootnode.AppendChild(childnode);

                //----------- Max Current
                childnode = xmldoc.CreateElement("CURRENT_MAX");
                childnode.InnerText = "Corriente Máxima";
                rootnode.AppendChild(childnode);

                //----------- Min Current
                childnode = xmldoc.CreateElement("CURRENT_MIN");
                childnode.InnerText = "Corriente Mínima";
                rootnode.AppendChild(childnode);

                //----------- Invert Output
                childnode = xmldoc.CreateElement("INVERT_OUTPUT");
                childnode.InnerText = "Invertir la Salida";
                rootnode.AppendChild(childnode);

                //----------- DownScale Error
                childnode = xmldoc.CreateElement("DOWN_ERROR");
                childnode.InnerText = "Corriente Mínima";
                rootnode.AppendChild(childnode);

                //----------- UpScale Error
                childnode = xmldoc.CreateElement("UP_ERROR");
                childnode.InnerText = "Corriente Máxima";
                rootnode.AppendChild(childnode);

                //----------- Namur NE43 Standard
                childnode = xmldoc.CreateElement("NAMUR_STANDARD");
                childnode.InnerText = "Namur NE43";
                rootnode.AppendChild(childnode);

                //----------- mA
                childnode = xmldoc.CreateElement("CURRENT_UNITS");
                childnode.InnerText = "mA";
                rootnode.AppendChild(childnode);

                //----------- PT100
                childnode = xmldoc.CreateElement("PT100");
                childnode.InnerText = "PT100";
                rootnode.AppendChild(childnode);

                //----------- PT500
                childnode = xmldoc.CreateElement("PT500");
                childnode.InnerText = "PT500";
                rootnode.AppendChild(childnode);

                //----------- PT1000
                childnode = xmldoc.CreateElement("PT1000");
                childnode.InnerText = "PT1000";
                rootnode.AppendChild(childnode);

                //----------- NI100
                childnode = xmldoc.CreateElement("NI100");
                childnode.InnerText = "NI100";
                rootnode.AppendChild(childnode);

                //----------- NI500
                childnode = xmldoc.CreateElement("NI500");
                childnode.InnerText = "NI500";
                rootnode.AppendChild(childnode);

                //----------- NI1000
                childnode = xmldoc.CreateElement("NI1000");
                childnode.InnerText = "NI1000";
                rootnode.AppendChild(childnode);

                //----------- Thermocouple J
                childnode = xmldoc.CreateElement("THERMOCOUPLE_J");
                childnode.InnerText = "Termopar J";
                rootnode.AppendChild(childnode);

                //----------- Thermocouple K
                childnode = xmldoc.CreateElement("THERMOCOUPLE_K");
                childnode.InnerText = "Termopar K";
                rootnode.AppendChild(childnode);

                //----------- Thermocouple S
                childnode = xmldoc.CreateElement("THERMOCOUPLE_S");
                childnode.InnerText = "Termopar S";
                rootnode.AppendChild(childnode);

                //----------- Thermocouple R
                childnode = xmldoc.CreateElement("THERMOCOUPLE_R");
                childnode.InnerText = "Termopar R";
                rootnode.AppendChild(childnode);

                //----------- Thermocouple T
                childnode = xmldoc.CreateElement("THERMOCOUPLE_T");
                childnode.InnerText = "Termopar T";
                rootnode.AppendChild(childnode);

                //----------- Thermocouple B
                childnode = xmldoc.CreateElement("THERMOCOUPLE_B");
                childnode.InnerText = "Termopar B";
                rootnode.AppendChild(childnode);

                //----------- Thermocouple N
                childnode = xmldoc.CreateElement("THERMOCOUPLE_N");
                childnode.InnerText = "Termopar N";
                rootnode.AppendChild(childnode);

                //----------- Thermocouple E
                childnode = xmldoc.CreateElement("THERMOCOUPLE_E");
                childnode.InnerText = "Termopar E";
                rootnode.AppendChild(childnode);

                //----------- NTC
                childnode = xmldoc.CreateElement("NTC");
                childnode.InnerText = "NTC";
                rootnode.AppendChild(childnode);

                //----------- PTC
                childnode = xmldoc.CreateElement("PTC");
                childnode.InnerText = "PTC";
                rootnode.AppendChild(childnode);

                //----------- Linear resistence
                childnode = xmldoc.CreateElement("LINEAR_RESISTANCE");
                childnode.InnerText = "Resistencia Linear";
                rootnode.AppendChild(childnode);

                //----------- Linear mV
                childnode = xmldoc.CreateElement("LINEAR_MV");
                childnode.InnerText = "Milivolts Lineares";
                rootnode.AppendChild(childnode);

                //----------- Linear voltage
                childnode = xmldoc.CreateElement("LINEAR_0_1V");
                childnode.InnerText = "Linear [-1;+1]V";
                rootnode.AppendChild(childnode);

                //------------- ohms
                childnode = xmldoc.CreateElement("OHMS_UNITS");
                childnode.InnerText = "ohms";
                rootnode.AppendChild(childnode);

                //------------- Two wires.
                childnode = xmldoc.CreateElement("TWO_WIRES");
                childnode.InnerText = "2 Hilos";
                rootnode.AppendChild(childnode);

                //------------- Three Wires.
                childnode = xmldoc.CreateElement("THREE_WIRES");
                childnode.InnerText = "3 Hilos";
                rootnode.AppendChild(childnode);

                //------------- Four Wires.
                childnode = xmldoc.CreateElement("FOUR_WIRES");
                childnode.InnerText = "4 Hilos";
                rootnode.AppendChild(childnode);
                #endregion

                #region Buttons
                //------------ Start button
                childnode = xmldoc.CreateElement("START");
                childnode.InnerText = "Iniciar";
                rootnode.AppendChild(childnode);

                //------------ ReStart button
                childnode = xmldoc.CreateElement("RESTART");
                childnode.InnerText = "Reiniciar";
                rootnode.AppendChild(childnode);

                //------------- Ajust Current
                childnode = xmldoc.CreateElement("ADJUST_CURRENT");
                childnode.InnerText = "Ajustar Corriente";
                rootnode.AppendChild(childnode);

                //------------- Increment 
                childnode = xmldoc.CreateElement("INCREMENT");
                childnode.InnerText = "Incrementar";
                rootnode.AppendChild(childnode);

                //------------- Decrement
                childnode = xmldoc.CreateElement("DECREMENT");
                childnode.InnerText = "Decrementar";
                rootnode.AppendChild(childnode);

                //------------- Commands
                childnode = xmldoc.CreateElement("COMMANDS");
                childnode.InnerText = "Comandos";
                rootnode.AppendChild(childnode);

                //------------- Save
                childnode = xmldoc.CreateElement("SAVE");
                childnode.InnerText = "Guardar";
                rootnode.AppendChild(childnode);
                #endregion

                #region Dialog Boxes
                //-------------- Current Incremented
                childnode = xmldoc.CreateElement("CURRENT_INCREMENTED");
                childnode.InnerText = "Corriente Incrementada";
                rootnode.AppendChild(childnode);

                //-------------- Current not Incremented
                childnode = xmldoc.CreateElement("CURRENT_NOT_INCREMENTED");
                childnode.InnerText = "La corriente no se incrementó. Inténtelo de nuevo ...";
                rootnode.AppendChild(childnode);

                //-------------- Current Decremented
                childnode = xmldoc.CreateElement("CURRENT_DECREMENTED");
                childnode.InnerText = "Corriente Decrementada";
                rootnode.AppendChild(childnode);

                //-------------- Current not Decremented
                childnode = xmldoc.CreateElement("CURRENT_NOT_DECREMENTED");
                childnode.InnerText = "Corriente no decrementada. Inténtelo de nuevo ...";
                rootnode.AppendChild(childnode);

                //-------------- Calibration Started.
                childnode = xmldoc.CreateElement("CALIB_STARTED");
                childnode.InnerText = "Calibración Guardada";
                rootnode.AppendChild(childnode);

                //-------------- Calibration not started.
                childnode = xmldoc.CreateElement("CALIB_NOT_STARTED");
                childnode.InnerText = "Calibración no iniciada. Inténtelo de nuevo ...";
                rootnode.AppendChild(childnode);

                //-------------- Calibration Saved.
                childnode = xmldoc.CreateElement("CALIB_SAVED");
                childnode.InnerText = "Calibración guardada";
                rootnode.AppendChild(childnode);

                //-------------- Calibration not Saved.
                childnode = xmldoc.CreateElement("CALIB_NOT_SAVED");
                childnode.InnerText = "Calibración no guardada. Inténtelo de nuevo ...";
                rootnode.AppendChild(childnode);

                //-------------- Calibration Ended.
                childnode = xmldoc.CreateElement("CALIB_ENDED");
                childnode.InnerText = "Calibración terminada.";
                rootnode.AppendChild(childnode);

                //-------------- Calibration not ended.
                childnode = xmldoc.CreateElement("CALIB_NOT_ENDED");
                childnode.InnerText = "Calibración no terminada. Inténtelo de nuevo...";
                rootnode.AppendChild(childnode);

                //-------------- Calibration Step 1
                childnode = xmldoc.CreateElement("CALIB_STEP_1");
                childnode.InnerText = "Passo 1 de 2 - A calibrar los 4mA";
                rootnode.AppendChild(childnode);

                //-------------- Calibration Step 2
                childnode = xmldoc.CreateElement("CALIB_STEP_2");
                childnode.InnerText = "Passo 2 de 2 - A calibrar los 19mA";
                rootnode.AppendChild(childnode);

                //--------------- Error Condition
                childnode = xmldoc.CreateElement("ERROR_CONDITION");
                // ERROR_CONDITION and the scale keys below exist here and in Portuguese only.
                childnode.InnerText = "Condición de error";
                rootnode.AppendChild(childnode);

                //--------------- Namur Scale superior
                childnode = xmldoc.CreateElement("NAMUR_UPSCALE");
                childnode.InnerText = "Namur NE43 Escala Superior";
                rootnode.AppendChild(childnode);

                //---------------- Namur Scale inferior
                childnode = xmldoc.CreateElement("NAMUR_DOWNSCALE");
                childnode.InnerText = "Namur NE43 Escala Menor";
                rootnode.AppendChild(childnode);

                //---------------- User Scale superior
                childnode = xmldoc.CreateElement("USER_UPSCALE");
                childnode.InnerText = "Escala Superior Usuario";
                rootnode.AppendChild(childnode);

                //---------------- User Scale inferior
                childnode = xmldoc.CreateElement("USER_DOWNSCALE");
                childnode.InnerText = "Escala Menor Usuario";
                rootnode.AppendChild(childnode);

                //--------------- Current Offset
                childnode = xmldoc.CreateElement("CURRENT_OFFSET");
                childnode.InnerText = "Offset de Corriente";
                rootnode.AppendChild(childnode);

                //--------------- mV
                childnode = xmldoc.CreateElement("MILIVOLTS");
                childnode.InnerText = "mV";
                rootnode.AppendChild(childnode);

                //--------------- maximal Resistence
                childnode = xmldoc.CreateElement("RES_MAX");
                childnode.InnerText = "Resistencia Máx.";
                rootnode.AppendChild(childnode);

                //--------------- minimal Resistence
                childnode = xmldoc.CreateElement("RES_MIN");
                childnode.InnerText = "Resistencia Mín.";
                rootnode.AppendChild(childnode);

                //--------------- maximal tension
                childnode = xmldoc.CreateElement("TENS_MAX");
                childnode.InnerText = "Tension Máx.";
                rootnode.AppendChild(childnode);

                //--------------- minimal tension
                childnode = xmldoc.CreateElement("TENS_MIN");
                childnode.InnerText = "Tension Mín.";
                rootnode.AppendChild(childnode);

                //---------------- Read Temperature
                childnode = xmldoc.CreateElement("GET_TEMPERATURE");
                childnode.InnerText = "Leer Temperatura";
                rootnode.AppendChild(childnode);

                //---------------- Read mV
                childnode = xmldoc.CreateElement("GET_MILIVOLTS");
                childnode.InnerText = "Leer MiliVolts";
                rootnode.AppendChild(childnode);

                //---------------- Read Resistence
                childnode = xmldoc.CreateElement("GET_RESISTANCE");
                childnode.InnerText = "Leer Resistencia";
                rootnode.AppendChild(childnode);

                //----------------- Warning
                childnode = xmldoc.CreateElement("WARNING");
                childnode.InnerText = "Aviso";
                rootnode.AppendChild(childnode);

                //--------------- Get Device Info.
                childnode = xmldoc.CreateElement("GET_DEVICE_INFO");
                childnode.InnerText = "No se encontró dispositivo. Inténtelo de nuevo, por favor. Si el problema persiste, póngase en contacto con su distribuidor.";
                rootnode.AppendChild(childnode);

                //--------------- Send configurations.
                childnode = xmldoc.CreateElement("SEND_CONFIG");
                childnode.InnerText = "Envío de la configuración ha fallado. Inténtelo de nuevo favor.Se el problema persiste, contacte con su distribuidor.";
                rootnode.AppendChild(childnode);

                //--------------- Comunication Error.
                childnode = xmldoc.CreateElement("COMUNICATION_ERROR");
                childnode.InnerText = "Error de Comunicacion";
                rootnode.AppendChild(childnode);
                #endregion

                #region BUTTONS

                //---------------- Connect button
                childnode = xmldoc.CreateElement("BTN_CONNECT");
                childnode.InnerText = "Conectarse";
                rootnode.AppendChild(childnode);

                //---------------- Read button
                childnode = xmldoc.CreateElement("BTN_READ");
                childnode.InnerText = "Leer";
                rootnode.AppendChild(childnode);

                //---------------- Write button
                childnode = xmldoc.CreateElement("BTN_WRITE");
                childnode.InnerText = "Escribir";
                rootnode.AppendChild(childnode);

                //---------------- Report button
                childnode = xmldoc.CreateElement("BTN_PDF");
                childnode.InnerText = "Informe";
                rootnode.AppendChild(childnode);

                //---------------- Load Default button
                childnode = xmldoc.CreateElement("BTN_LOAD_DEF");
                childnode.InnerText = "Definiciones Originales";
                rootnode.AppendChild(childnode);

                //---------------- Calibration button
                childnode = xmldoc.CreateElement("BTN_CALIB");
                childnode.InnerText = "Calibracion";
                rootnode.AppendChild(childnode);

                //---------------- Limits
                childnode = xmldoc.CreateElement("PARAMETER");
                childnode.InnerText = "Limites: ";
                rootnode.AppendChild(childnode);

                //---------------- Maximum
                childnode = xmldoc.CreateElement("MAXIMUM");
                childnode.InnerText = "Máximo: ";
                rootnode.AppendChild(childnode);

                //---------------- Maximum (feminine)
                childnode = xmldoc.CreateElement("MAXIMUM_A");
                // Feminine prefixes, shared with Portuguese.
                childnode.InnerText = "Máxima: ";
                rootnode.AppendChild(childnode);

                //---------------- Minimum
                childnode = xmldoc.CreateElement("MINIMUM");
                childnode.InnerText = "Mínimo: ";
                rootnode.AppendChild(childnode);

                //---------------- Minimum (feminine)
                childnode = xmldoc.CreateElement("MINIMUM_A");
                childnode.InnerText = "Mínima: ";
                rootnode.AppendChild(childnode);
                #endregion

                #region Tooltips

                //---------------- Open ToolTip
                childnode = xmldoc.CreateElement("TOOLTIP_OPEN");
                childnode.InnerText = "Abrir una configuración guardada";
                rootnode.AppendChild(childnode);

                //----------------- Save ToolTip
                childnode = xmldoc.CreateElement("TOOLTIP_SAVE");
                childnode.InnerText = "Guardar la configuración actual";
                rootnode.AppendChild(childnode);

                //------------------Save As ToolTip
                childnode = xmldoc.CreateElement("TOOLTIP_SAVE_AS");
                childnode.InnerText = "Guardar la configuración actual en otro archivo";
                rootnode.AppendChild(childnode);

                //-------------------- Read ToolTip
                childnode = xmldoc.CreateElement("TOOLTIP_READ");
                childnode.InnerText = "Leer la configuración del dispositivo";
                rootnode.AppendChild(childnode);

                //--------------------- Write ToolTip
                childnode = xmldoc.CreateElement("TOOLTIP_WRITE");
                childnode.InnerText = "Escribir la configuración del dispositivo";
                rootnode.AppendChild(childnode);

                //------------------- PDF Tooltip
                childnode = xmldoc.CreateElement("TOOLTIP_PDF");
                childnode.InnerText = "Generar un informe de configuración en formato PDF";
                rootnode.AppendChild(childnode);

                //-------------------- Load Default ToolTip
                childnode = xmldoc.CreateElement("TOOLTIP_LOAD_DEFAULT");
                childnode.InnerText = "Escribir las configuraciones de fábrica";
                rootnode.AppendChild(childnode);

                //--------------------- Transmitter Discription
                childnode = xmldoc.CreateElement("TOOLTIP_DESC");
                childnode.InnerText = "Frase descriptiva del transmisor";
                rootnode.AppendChild(childnode);

                //--------------------- Refresh Time
                childnode = xmldoc.CreateElement("TOOLTIP_REFRESH");
                childnode.InnerText = "Periodo de actualización de salida en milisegundos";
                rootnode.AppendChild(childnode);

                //--------------------- Sensor Type
                childnode = xmldoc.CreateElement("TOOLTIP_SENSOR");
                childnode.InnerText = "Tipo de sensor conectado al transmisor";
                rootnode.AppendChild(childnode);

                //--------------------- Temperature
                childnode = xmldoc.CreateElement("TOOLTIP_TEMPERATURE");
                childnode.InnerText = "Rango de temperatura de operation del sensor";
                rootnode.AppendChild(childnode);

                //-------------------- Milivolts
                childnode = xmldoc.CreateElement("TOOLTIP_MILIVOLTS");
                childnode.InnerText = "Rango de operation en milivolts";
                rootnode.AppendChild(childnode);

                //--------------------- Resistence
                childnode = xmldoc.CreateElement("TOOLTIP_RESISTANCE");
                childnode.InnerText = "Rango de operation en ohms";
                rootnode.AppendChild(childnode);


                //--------------------- Wires Number
                childnode = xmldoc.CreateElement("TOOLTIP_WIRES");
                childnode.InnerText = "Número de hilos del sensor";
                rootnode.AppendChild(childnode);

                //-------------------- Ohms
                childnode = xmldoc.CreateElement("TOOLTIP_OHMS");
                childnode.InnerText = "Haga clic en el botón Medir para medir la resistencia conectada al transmisor";
                rootnode.AppendChild(childnode);

                //--------------------Botão de Ohms
                childnode = xmldoc.CreateElement("TOOLTIP_BTN_MEASURE_OHMS");
                childnode.InnerText = "Medir la resistencia conectada al transmisor";
                rootnode.AppendChild(childnode);

                //-------------------- Botão Sensor Temperature
                childnode = xmldoc.CreateElement("TOOLTIP_BTN_MEASURE_TEMP");
                childnode.InnerText = "Medir la temperatura de sensor";
                rootnode.AppendChild(childnode);

                //------------------- Sensor Temperature
                childnode = xmldoc.CreateElement("TOOLTIP_TXT_TEMP");
                childnode.InnerText = "Clic en el botão \"Leer Temperatura\" para medir la temperatura del sensor";
                rootnode.AppendChild(childnode);

                //------------------- Current
                childnode = xmldoc.CreateElement("TOOLTIP_CURR");
                childnode.InnerText = "Rango de corriente de salida en miliamperes";
                rootnode.AppendChild(childnode);

                //------------------ Invert Output
                childnode = xmldoc.CreateElement("TOOLTIP_INVERT");
                childnode.InnerText = "Invertir la corriente de salida";
                rootnode.AppendChild(childnode);

                //------------------ Output Current Offset
                childnode = xmldoc.CreateElement("TOOLTIP_CURR_OFFSET");
                childnode.InnerText = "Offset de corriente de salida en miliamperes";
                rootnode.AppendChild(childnode);

                //--------------------- Error
                childnode = xmldoc.CreateElement("TOOLTIP_ERROR");
                childnode.InnerText = "Corriente de salida quando el sensor está abajo del rango de operacion";
                rootnode.AppendChild(childnode);

                //---------------------- Error Up
                childnode = xmldoc.CreateElement("TOOLTIP_ERROR_UP");
                childnode.InnerText = "Corriente de salida quando el sensor está por encima del rango de operacion";
                rootnode.AppendChild(childnode);

                //-------------------- Current Limit
                childnode = xmldoc.CreateElement("TOOLTIP_CURRENT_LIMIT");
                childnode.InnerText = "Limite da corriente de salida. Estándar Namur NE43 o definido por el usuario.";
                rootnode.AppendChild(childnode);

                //------------------- NAMUR NE43
                childnode = xmldoc.CreateElement("TOOLTIP_NAMUR");
                childnode.InnerText = "Corriente de salida de acuerdo con NAMUR NE43 o definido por el usuario.";
                rootnode.AppendChild(childnode);

                //------------------- NAMUR NE43 Lower Limit
                childnode = xmldoc.CreateElement("TOOLTIP_DOWNSCALE_ERROR");
                childnode.InnerText = "Corriente de salida en caso de fallo del sensor. Fim escala menor.";
                rootnode.AppendChild(childnode);

                //------------------ NAMUR NE43 Upper Limit
                childnode = xmldoc.CreateElement("TOOLTIP_UPSCALE_ERROR");
                childnode.InnerText = "Corriente de salida en caso de fallo del sensor. Fim escala menor.";
                rootnode.AppendChild(childnode);


                //----------------- Load Default
                childnode = xmldoc.CreateElement("LOAD_DEFAULT");
                childnode.InnerText = "Ajustes de Fábrica";
                rootnode.AppendChild(childnode);

                //---------------- Calibration ToolTip
                childnode = xmldoc.CreateElement("TOOLTIP_CALIB");
                childnode.InnerText = "Calibrar el transmisor";
                rootnode.AppendChild(childnode);
                #endregion

                #region Graph
                childnode = xmldoc.CreateElement("TEMPERATURE");
                childnode.InnerText = "Temperatura";
                rootnode.AppendChild(childnode);

                childnode = xmldoc.CreateElement("RESISTANCE");
                childnode.InnerText = "Resistencia";
                rootnode.AppendChild(childnode);

                childnode = xmldoc.CreateElement("TENSION");
                childnode.InnerText = "Tension";
                rootnode.AppendChild(childnode);

                childnode = xmldoc.CreateElement("CURRENT");
                childnode.InnerText = "Corriente";
                rootnode.AppendChild(childnode);

                childnode = xmldoc.CreateElement("CONTINUOS");
                childnode.InnerText = "Continuo";
                rootnode.AppendChild(childnode);

                childnode = xmldoc.CreateElement("ERROR_LIMITS");
                childnode.InnerText = "Limites de error";
                rootnode.AppendChild(childnode);

                childnode = xmldoc.CreateElement("UPSCALE");
                childnode.InnerText = "Error de circuito abierto";
                rootnode.AppendChild(childnode);

                childnode = xmldoc.CreateElement("DOWNSCALE");
                childnode.InnerText = "Error en cortocircuito";
                rootnode.AppendChild(childnode);

                childnode = xmldoc.CreateElement("CURR_LIMITS");
                childnode.InnerText = "Limites de Corriente";
                rootnode.AppendChild(childnode);
                #endregion

                #region Selected File

                //------------- Invalid Config
                childnode = xmldoc.CreateElement("INVALID_CONFIG");
                childnode.InnerText = "El archivo seleccionado no es válido para este modelo de transmisor.";
                rootnode.AppendChild(childnode);

                //-------------- Corrupt File
                childnode = xmldoc.CreateElement("CORRUPT_FILE");
                childnode.InnerText = "El archivo seleccionado no es válido para este modelo de transmisor o dañado.";
                rootnode.AppendChild(childnode);
                #endregion

                #region Configured device
                //-------------- Wrong Device
                childnode = xmldoc.CreateElement("WRONG_DEVICE");
                childnode.InnerText = "Está tratando de leer el dispositivo equivocado. Utilice el botón Buscar y Conectarse, por favor ...";
                rootnode.AppendChild(childnode);
                #endregion

                #region Report
                //-------------- Report Title
                childnode = xmldoc.CreateElement("REPORT_TITLE");
                childnode.InnerText = "Transmisor de Temperatura Universal";
                rootnode.AppendChild(childnode);
                #endregion

                #region Unsaved Configuration Question Box
                childnode = xmldoc.CreateElement("UNSAVED_QUESTION");
                childnode.InnerText = "¿Desea guardar los cambios realizados en el archivo ";
                rootnode.AppendChild(childnode);
                #endregion

                #region BTN Advanced and Basic Options
                childnode = xmldoc.CreateElement("BTN_ADVANCED_OPTIONS");
                childnode.InnerText = "Opciones Avanzadas";
                rootnode.AppendChild(childnode);

                childnode = xmldoc.CreateElement("TOOLTIP_AVANCADAS");
                childnode.InnerText = "Mostrar/Ocultar opciones avanzadas";
                rootnode.AppendChild(childnode);

                childnode = xmldoc.CreateElement("BTN_BASIC_OPTIONS");
                childnode.InnerText = "Opciones Básicas";
                rootnode.AppendChild(childnode);

                childnode = xmldoc.CreateElement("TOOLTIP_BASIC_OPTIONS");
                childnode.InnerText = "Mostrar opciones básicas";
                rootnode.AppendChild(childnode);
                #endregion

                #region Advertencia Resistencia dos fios
                childnode = xmldoc.CreateElement("RES_WARNING");
                childnode.InnerText = "La resistencia del cable es distinto de cero.\r¿Seguro que quieres escribir?";
                rootnode.AppendChild(childnode);

                childnode = xmldoc.CreateElement("RES_WARNING_TITLE");
                childnode.InnerText = "Resistencia de los hilos";
                rootnode.AppendChild(childnode);
                #endregion

                // Written in UTF-16 as declared, which keeps the accented texts intact.
                xmldoc.Save(FileName);
            }
            catch (Exception exp)
            {
                System.Windows.Forms.MessageBox.Show(exp.Message, "Creating Spanish Language File", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
            }
        }

        /// <summary>
        /// Returns the VERSION text of an XML file, "NONE" when ROOT has no VERSION child, or
        /// "ERROR" when loading or walking the file fails. The Create_* methods rebuild on any
        /// mismatch.
        /// </summary>
        private string Get_Version_File(string filePath)
        {
            string version = "NONE";
            try
            {
                XmlDocument xmldoc = new XmlDocument();
                xmldoc.Load(filePath);
                XmlElement rootelement = xmldoc.DocumentElement;

                // The foreach casts each ROOT child to XmlElement, so a comment or text node under
                // ROOT throws here and the method returns "ERROR".
                foreach (XmlElement element in rootelement)
                {
                    if (element.Name == "VERSION")
                    {
                        version = element.InnerText;
                        break;
                    }
                }
                return version;
            }
            catch
            {
                return "ERROR";
            }
        }
        #endregion

        /// <summary>
        /// Pushes the SERIAL_PORT values of the settings file into the serial wrapper's own
        /// settings store and into its live configuration. Any failure, including a missing or
        /// non-numeric value, is swallowed silently and nothing is written.
        /// </summary>
        public void Copy_Serial_Settings()
        {
            try
            {
                // These start empty, so a missing element makes Convert.ToInt32 throw before
                // Write_Settings_file runs. The wrapper's settings are then left completely
                // unchanged rather than half-updated.
                string Baudrate = "";
                string Databits = "";
                string Parity = "";
                string Stopbit = "";
                string WriteTimeout = "";
                string ReadTimeout = "";
                string Handshaking = "";

                XmlDocument xmldoc = new XmlDocument();
                xmldoc.Load(Settings_File_path);
                XmlElement rootelement = xmldoc.DocumentElement;

                // NAME has no branch below, so the port name in the wrapper's settings stays
                // whatever Read_Settings_File returned.
                foreach (XmlElement mainelement in rootelement)
                {
                    if (mainelement.Name == "SERIAL_PORT")
                    {
                        foreach (XmlElement element in mainelement)
                        {
                            if (element.Name == "DATABITS")
                                Databits = element.InnerText;

                            else if (element.Name == "BAUDRATE")
                                Baudrate = element.InnerText;

                            else if (element.Name == "PARITY")
                                Parity = element.InnerText;

                            else if (element.Name == "STOP_BITS")
                                Stopbit = element.InnerText;

                            else if (element.Name == "WRITETIMEOUT")
                                WriteTimeout = element.InnerText;

                            else if (element.Name == "READTIMEOUT")
                                ReadTimeout = element.InnerText;

                            else if (element.Name == "HANDSHAKE")
                                Handshaking = element.InnerText;
                        }
                    }
                }

                // Copies the settings from the XML to the Serial_Port object and then updates its settings file.
                My_Serial_Port_conf.Serial_Settings serial_settings = Serial_Port.Read_Settings_File();
                // Starting from the wrapper's current settings keeps every field not set here, the
                // port name included.
                serial_settings.Baudrate = Convert.ToInt32(Baudrate);
                serial_settings.Parity = Parity;
                serial_settings.DataBits = Convert.ToInt32(Databits);
                serial_settings.StopBits = Stopbit;
                serial_settings.WriteTimeout = Convert.ToInt32(WriteTimeout);
                serial_settings.ReadTimeout = Convert.ToInt32(ReadTimeout);
                serial_settings.Handshaking = Handshaking;
                // Stores the settings first and then applies them, so the stored and live settings
                // agree. Send_Command_to_Device reloads from the stored copy before every exchange
                // anyway.
                Serial_Port.Write_Settings_file(serial_settings);
                Serial_Port.Reload_Serial_Configs(serial_settings);
            }
            catch
            {
            }
        }

        /// <summary>
        /// Finds the element named Name.ToString() under COMMANDS and builds its frame, timeout and
        /// retry count from it. If the name is absent, the default struct (null bytes, 0 timeout, 0
        /// retries) comes back without any message.
        /// </summary>
        public Command_struct Get_Command_Info(Command_Names Name)
        {
            Command_struct newCommand = new Command_struct();
            // Gets the command from the XML settings file.
            try
            {
                XmlDocument xmldoc = new XmlDocument();
                xmldoc.Load(Settings_File_path);
                XmlElement rootelement = xmldoc.DocumentElement;

                foreach (XmlElement mainelement in rootelement)
                {
                    if (mainelement.Name == "COMMANDS")
                    {
                        foreach (XmlElement element in mainelement)
                        {
                            // Element names are compared case-sensitively with the enum name, so
                            // Command_Names.GET_TEMP finds the element GET_TEMP.
                            if (element.Name == Name.ToString())
                            {
                                // Positional reads: child 0 is COMMAND text such as "3A;0B;00;45",
                                // which becomes {0x3A,0x0B,0x00,0x45}; child 1 is TIMEOUT and
                                // child 2 is RETRIES. Reordering the children in the file breaks
                                // this.
                                newCommand.Command_bytes = ConvertCommand2ByteArray(element.ChildNodes[0].InnerText);
                                newCommand.Timeout = Convert.ToInt32(element.ChildNodes[1].InnerText);
                                newCommand.Retries = Convert.ToInt32(element.ChildNodes[2].InnerText);
                                break;
                            }
                        }
                        // Stops after the first COMMANDS element, whether or not the command was
                        // found in it.
                        break;
                    }
                }
            }
            catch (Exception exp)
            {
                System.Windows.Forms.MessageBox.Show(exp.Message, "Getting Command", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
            }

            // After an exception the message box has been shown and the partly filled struct is
            // returned. Callers hand it straight to Send_Command_to_Device.
            return newCommand;
        }

        /// <summary>
        /// Reads REFRESH_TIME's three children as decimals. All three stay zero when the file or
        /// the element is missing; an exception also shows a box.
        /// </summary>
        public Refresh_Time_Struct Get_Time_Refresh_Values()
        {
            Refresh_Time_Struct newRefresh_Time_Struct;
            newRefresh_Time_Struct.Default = newRefresh_Time_Struct.Maximum = newRefresh_Time_Struct.Minimum = 0;

            try
            {
                XmlDocument xmldoc = new XmlDocument();
                xmldoc.Load(Settings_File_path);
                XmlNode rootnode = xmldoc.DocumentElement;

                foreach (XmlElement element in rootnode)
                {
                    if (element.Name == "REFRESH_TIME")
                    {
                        // Positional: [0] is DEFAULT, [1] MAXIMUM and [2] MINIMUM, giving 1000,
                        // 10000 and 1000 from the generated file.
                        newRefresh_Time_Struct.Default = Convert.ToDecimal(element.ChildNodes[0].InnerText);
                        newRefresh_Time_Struct.Maximum = Convert.ToDecimal(element.ChildNodes[1].InnerText);
                        newRefresh_Time_Struct.Minimum = Convert.ToDecimal(element.ChildNodes[2].InnerText);
                        break;
                    }
                }
            }
            catch (Exception exp)
            {
                System.Windows.Forms.MessageBox.Show(exp.Message, "Getting Resfresh Time", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
            }

            return newRefresh_Time_Struct;
        }

        /// <summary>
        /// Returns the text of the first ROOT child whose name equals the key, from the file of the
        /// selected language, or "" when there is none. The file is loaded from disk on every call.
        /// </summary>
        public string Get_Translation_Phrase(string word2Translate)
        {
            string Translated = "";

            try
            {
                XmlDocument xmldoc = new XmlDocument();
                // Example: Language_Selected "English" gives appPath\<Model>_ENGLISH.xml, the same
                // name Create_English_File wrote.
                xmldoc.Load(appPath + "\\" + Model + "_" + Language_Selected.ToUpper() + ".xml");

                XmlNode rootnode = xmldoc.DocumentElement;

                foreach (XmlNode element in rootnode)
                {
                    // The key comparison is exact and case-sensitive, and the first matching
                    // element wins.
                    if (element.Name == word2Translate)
                    {
                        Translated = element.InnerText;
                        break;
                    }
                }
            }
            catch (Exception exp)
            {
                System.Windows.Forms.MessageBox.Show(exp.Message, "Loading Translation File " + Language_Selected.ToUpper() + ".xml", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
            }

            // An unknown key or a failed load returns "", so callers show blank text instead of
            // failing.
            return Translated;
        }

        /// <summary>
        /// Reads LANG_CHOSEN from the settings file. Returns "English" when the element is absent
        /// or the load fails.
        /// </summary>
        public string Get_Language_Selected()
        {
            // The fallback's casing differs from the stored "ENGLISH", but Get_Translation_Phrase
            // upper-cases the name, so both reach the same file.
            string language = "English";
            try
            {
                XmlDocument xmldoc = new XmlDocument();
                xmldoc.Load(Settings_File_path);
                XmlNode rootnode = xmldoc.DocumentElement;

                foreach (XmlNode element in rootnode)
                {
                    if (element.Name == "LANG_CHOSEN")
                    {
                        language = element.InnerText;
                        break;
                    }
                }
            }
            catch (Exception exp)
            {
                System.Windows.Forms.MessageBox.Show(exp.Message, "Getting Language Selected", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
            }

            return language;
        }

        /// <summary>
        /// Stores the language upper-cased in the settings file and in Language_Selected. The
        /// choice persists only until the settings file is rebuilt for a new version.
        /// </summary>
        public void Set_Language_Selected(string Language)
        {
            try
            {
                XmlDocument xmldoc = new XmlDocument();
                xmldoc.Load(Settings_File_path);
                XmlNode rootnode = xmldoc.DocumentElement;

                foreach (XmlNode element in rootnode)
                {
                    if (element.Name == "LANG_CHOSEN")
                    {
                        // Upper-casing makes the stored value equal the file suffix, for example
                        // "English" becomes "ENGLISH".
                        element.InnerText = Language.ToUpper();
                        break;
                    }
                }
                // The save happens even when no LANG_CHOSEN element was found. In that case the
                // file is unchanged but Language_Selected is still updated below.
                xmldoc.Save(Settings_File_path);
                Language_Selected = Language.ToUpper();
            }
            catch (Exception exp)
            {
                System.Windows.Forms.MessageBox.Show(exp.Message, "Setting Language Selected", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
            }
        }

        /// <summary>
        /// Takes a displayed, translated sensor name, maps it back to its key through the current
        /// language file, then reads that key's range from SENSORS in the settings file. Example in
        /// English: "Thermocouple K" gives THERMOCOUPLE_K, then Minimum -270 and Maximum 1372.
        /// </summary>
        public Temperature_limits_struct Get_Temperature_Limits(string Sensor_Type)
        {
            string Sensor = "";
            Temperature_limits_struct temp_limit;
            temp_limit.Maximum = temp_limit.Minimum = 0;

            try
            {
                XmlDocument xmldoc = new XmlDocument();
                // Uses the file of the selected language, so the argument must be text from that
                // language, not from another one.
                xmldoc.Load(appPath + "\\" + Model + "_" + Language_Selected.ToUpper() + ".xml");

                XmlNode rootnode = xmldoc.DocumentElement;

                foreach (XmlNode element in rootnode)
                {
                    // Matches on element text, not element name, and the first element whose text
                    // equals the argument wins.
                    if (element.InnerText == Sensor_Type)
                    {
                        Sensor = element.Name;
                        break;
                    }
                }

                // The same XmlDocument is reused: Load replaces its whole content with the
                // settings file.
                xmldoc.Load(Settings_File_path);

                rootnode = xmldoc.DocumentElement;

                foreach (XmlNode mainelement in rootnode)
                {
                    if (mainelement.Name == "SENSORS")
                    {
                        foreach (XmlNode element in mainelement)
                        {
                            // If no text matched, Sensor is "" and no element name equals it, so
                            // both limits stay 0.
                            if (element.Name == Sensor)
                            {
                                foreach (XmlNode subelement in element)
                                {
                                    if (subelement.Name == "TEMPERATURE")
                                    {
                                        foreach (XmlNode actuelement in subelement)
                                        {
                                            if (actuelement.Name == "MAXIMUM")
                                            {
                                                // Convert.ToInt32 rejects decimal text such as
                                                // "850.5". That case ends in the catch, which shows
                                                // the box and returns whatever limits were already
                                                // set.
                                                temp_limit.Maximum = Convert.ToInt32(actuelement.InnerText);
                                            }
                                            else if (actuelement.Name == "MINIMUM")
                                            {
                                                temp_limit.Minimum = Convert.ToInt32(actuelement.InnerText);
                                            }
                                        }
                                    }
                                }
                                break;
                            }
                        }
                    }
                }
            }
            catch (Exception exp)
            {
                System.Windows.Forms.MessageBox.Show(exp.Message, "Getting Temperature Limits", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
            }
            return temp_limit;
        }

        /// <summary>
        /// Reads the four NAMUR_* values from OUTPUT_CURRENT and converts tenths of mA to mA. Any
        /// value whose element is not found stays 0.
        /// </summary>
        public NAMUR_Limits_struct Get_Namur_Limits()
        {
            NAMUR_Limits_struct namur_limits;
            namur_limits.Current_DOWN = namur_limits.Current_UP = namur_limits.Error_DownScale = namur_limits.Error_UpScale = 0;

            try
            {
                XmlDocument xmldoc = new XmlDocument();
                xmldoc.Load(Settings_File_path);

                XmlNode rootnode = xmldoc.DocumentElement;

                foreach (XmlNode mainelement in rootnode)
                {
                    if (mainelement.Name == "OUTPUT_CURRENT")
                    {
                        foreach (XmlNode element in mainelement)
                        {
                            if (element.Name == "NAMUR_UP_SCALE")
                            {
                                // Decimal division keeps the fraction: 205 / 10 = 20.5 and 38 / 10
                                // = 3.8.
                                namur_limits.Current_UP = Convert.ToDecimal(element.InnerText) / 10;
                            }
                            else if (element.Name == "NAMUR_DOWN_SCALE")
                            {
                                namur_limits.Current_DOWN = Convert.ToDecimal(element.InnerText) / 10;
                            }
                            else if (element.Name == "NAMUR_UP_SCALE_ERROR")
                            {
                                namur_limits.Error_UpScale = Convert.ToDecimal(element.InnerText) / 10;
                            }
                            else if (element.Name == "NAMUR_DOWN_SCALE_ERROR")
                            {
                                namur_limits.Error_DownScale = Convert.ToDecimal(element.InnerText) / 10;
                            }

                        }
                        break;
                    }
                }
            }
            catch (Exception exp)
            {
                System.Windows.Forms.MessageBox.Show(exp.Message, "Getting Namur Standard", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
            }
            return namur_limits;
        }

        /// <summary>
        /// Same pattern for the user error ranges: ERROR_UP_MAX 220 gives 22.0, ERROR_UP_MIN 201
        /// gives 20.1, ERROR_DOWN_MAX 39 gives 3.9 and ERROR_DOWN_MIN 30 gives 3.0.
        /// </summary>
        public Error_Limits_struct Get_Error_Limits()
        {
            Error_Limits_struct error_limits;
            error_limits.error_Down_maximum = error_limits.error_Down_minimum = error_limits.error_Up_maximum = error_limits.error_Up_minimum = 0;

            try
            {
                XmlDocument xmldoc = new XmlDocument();
                xmldoc.Load(Settings_File_path);

                XmlNode rootnode = xmldoc.DocumentElement;

                foreach (XmlNode mainelement in rootnode)
                {
                    if (mainelement.Name == "OUTPUT_CURRENT")
                    {
                        foreach (XmlNode element in mainelement)
                        {
                            if (element.Name == "ERROR_UP_MAX")
                            {
                                error_limits.error_Up_maximum = Convert.ToDecimal(element.InnerText) / 10;
                            }
                            else if (element.Name == "ERROR_UP_MIN")
                            {
                                error_limits.error_Up_minimum = Convert.ToDecimal(element.InnerText) / 10;
                            }
                            else if (element.Name == "ERROR_DOWN_MAX")
                            {
                                error_limits.error_Down_maximum = Convert.ToDecimal(element.InnerText) / 10;
                            }
                            else if (element.Name == "ERROR_DOWN_MIN")
                            {
                                error_limits.error_Down_minimum = Convert.ToDecimal(element.InnerText) / 10;
                            }
                        }
                        break;
                    }
                }
            }
            catch (Exception exp)
            {
                System.Windows.Forms.MessageBox.Show(exp.Message, "Getting Current Error Limits", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
            }
            return error_limits;
        }

        /// <summary>
        /// Reads CURRENT_MAX and CURRENT_MIN from OUTPUT_CURRENT as integers. Both stay 0 when the
        /// elements are missing.
        /// </summary>
        public Current_Limits_struct Get_Current_Limits()
        {
            Current_Limits_struct current_limits;
            current_limits.current_max = current_limits.current_min = 0;

            try
            {
                XmlDocument xmldoc = new XmlDocument();
                xmldoc.Load(Settings_File_path);

                XmlNode rootnode = xmldoc.DocumentElement;

                foreach (XmlNode mainelement in rootnode)
                {
                    if (mainelement.Name == "OUTPUT_CURRENT")
                    {
                        foreach (XmlNode element in mainelement)
                        {
                            if (element.Name == "CURRENT_MAX")
                            {
                                // Integer division truncates: 200 / 10 = 20 and 40 / 10 = 4, while
                                // a stored 205 would give 20.
                                current_limits.current_max = Convert.ToInt32(element.InnerText) / 10;
                            }
                            else if (element.Name == "CURRENT_MIN")
                            {
                                current_limits.current_min = Convert.ToInt32(element.InnerText) / 10;
                            }
                        }
                        break;
                    }
                }
            }
            catch (Exception exp)
            {
                System.Windows.Forms.MessageBox.Show(exp.Message, "Getting Current Limits", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
            }

            return current_limits;
        }

        /// <summary>
        /// Reads OFFSET_MAX and OFFSET_MIN as decimals in mA. Both stay 0 on failure.
        /// </summary>
        public Offset_Current_struct Get_Offset_Limits()
        {
            Offset_Current_struct offset_limits;
            offset_limits.offset_max = offset_limits.offset_min = 0;

            try
            {
                XmlDocument xmldoc = new XmlDocument();
                xmldoc.Load(Settings_File_path);

                XmlNode rootnode = xmldoc.DocumentElement;

                foreach (XmlNode mainelement in rootnode)
                {
                    if (mainelement.Name == "OUTPUT_CURRENT")
                    {
                        foreach (XmlNode element in mainelement)
                        {
                            if (element.Name == "OFFSET_MAX")
                            {
                                // 10 / 10 = 1.0 and -10 / 10 = -1.0.
                                offset_limits.offset_max = Convert.ToDecimal(element.InnerText) / 10;
                            }
                            else if (element.Name == "OFFSET_MIN")
                            {
                                offset_limits.offset_min = Convert.ToDecimal(element.InnerText) / 10;
                            }
                        }
                        break;
                    }
                }
            }
            catch (Exception exp)
            {
                System.Windows.Forms.MessageBox.Show(exp.Message, "Getting Current Offset Limits", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
            }

            return offset_limits;
        }

        /// <summary>
        /// Returns the PROBES list of the settings file with each key replaced by its text in the
        /// current language. Returns null when PROBES is absent or loading fails.
        /// </summary>
        public string[] Get_Sensor_Probes()
        {
            string[] probes = null;

            try
            {
                XmlDocument xmldoc = new XmlDocument();
                xmldoc.Load(Settings_File_path);

                XmlNode rootnode = xmldoc.DocumentElement;

                foreach (XmlNode mainelement in rootnode)
                {
                    if (mainelement.Name == "PROBES")
                    {
                        // Separates the probes read into many strings that are stored in a string array.
                        string names = mainelement.InnerText;
                        // The default list splits into 14 keys. An empty piece, such as one from a
                        // trailing ';', becomes a lookup of "" and yields "".
                        string[] names_temp = names.Split(';');

                        probes = new string[names_temp.Count()];

                        // Creates a string array with the translatet probe sensor names.
                        for (int i = 0; i < probes.Count(); i++)
                        {
                            // Each call reloads the language file, so 14 probes mean 14 file
                            // loads. A key missing from the language file becomes "".
                            probes[i] = Get_Translation_Phrase(names_temp[i]);
                        }
                        break;
                    }
                }
            }
            catch (Exception exp)
            {
                System.Windows.Forms.MessageBox.Show(exp.Message, "Getting Sensor Probes", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
            }

            return probes;
        }

        #region Service Functions
        /// <summary>
        /// Inverse of Convert_ByteArray2String: "3A;01;00;3B" becomes {0x3A,0x01,0x00,0x3B}.
        /// </summary>
        private byte[] ConvertCommand2ByteArray(string Command)
        {
            string[] Bytes = Command.Split(';');
            byte[] Array = new byte[Bytes.Length];
            try
            {
                for (int i = 0; i < Bytes.Length; i++)
                {
                    // Each token is parsed as base-16. An invalid token shows a box and leaves the
                    // rest of the array at 0, and the array length still equals the token count.
                    Array[i] = Convert.ToByte(Bytes[i], 16);
                }
            }
            catch (Exception exp)
            {
                System.Windows.Forms.MessageBox.Show(exp.Message, "Converting Command", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
            }
            return Array;
        }

        /// <summary>
        /// Gives a WPF control a new tooltip with the class's fixed delay (300 ms) and display time
        /// (5000 ms). Any existing tooltip is replaced.
        /// </summary>
        public void Add_ToolTip(Control Cont, string TooltipContent)
        {
            ToolTip NewToolTip = new ToolTip();
            NewToolTip.Content = TooltipContent;

            // These attached properties are set on the control itself, not on the ToolTip object,
            // and they govern how the tooltip shows for that control.
            ToolTipService.SetShowDuration(Cont, ToolTip_duration);
            ToolTipService.SetInitialShowDelay(Cont, ToolTip_delay);

            Cont.ToolTip = NewToolTip;
        }

        /// <summary>
        /// Opens any image format System.Drawing can read, re-encodes it as PNG in memory and gives
        /// that stream to a WPF BitmapImage.
        /// </summary>
        public System.Windows.Media.Imaging.BitmapImage LoadImageFromFile(string imgPath)
        {
            System.Drawing.Image img = System.Drawing.Image.FromFile(imgPath);

            System.Windows.Media.Imaging.BitmapImage bi = new System.Windows.Media.Imaging.BitmapImage();
            bi.BeginInit();
            MemoryStream mst = new MemoryStream();
            img.Save(mst, System.Drawing.Imaging.ImageFormat.Png);
            // The rewind is required: after Save the stream position is at the end, and
            // BitmapImage would read nothing.
            mst.Seek(0, System.IO.SeekOrigin.Begin);
            bi.StreamSource = mst;
            bi.EndInit();
            return bi;
        }


        /// <summary>
        /// Two uppercase hex digits per byte, joined by ';' with no trailing separator: {0x3A,0x0A}
        /// becomes "3A;0A".
        /// </summary>
        private string Convert_ByteArray2String(byte[] array)
        {
            string str = "";
            for (int i = 0; i < array.Length; i++)
            {
                str += array[i].ToString("X2");
                if (i < array.Length - 1)
                    str += ";";
            }
            return str;
        }

        //Converter byte para string.
        public byte[] ConvertString2ByteArray(string str)
        {
            // One byte per character. It is used on reply text, where each received byte arrived
            // as one char, and on the descriptor.
            byte[] answer = new byte[str.Length];
            try
            {
                for (int i = 0; i < str.Length; i++)
                {
                    // Convert.ToByte(char) throws OverflowException for characters above 255. The
                    // catch shows a box and returns the array with the remaining bytes still 0.
                    answer[i] = Convert.ToByte(str[i]);
                }
            }
            catch (Exception exp)
            {
                System.Windows.Forms.MessageBox.Show(exp.Message, "Converting Answer", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
            }
            return answer;
        }

        /// <summary>
        /// Reads the temperature through Get_Sensor_Temperature using the Model prefix.
        /// </summary>
        public double Read_Temperature()
        {
            double temperature = Get_Sensor_Temperature(Model);
            return temperature;
        }

        /// <summary>
        /// Sends GET_TEMP and decodes a signed 32-bit value in hundredths of a degree from reply
        /// bytes 3 to 6. Returns 65535 when no valid reply arrives.
        /// </summary>
        public double Get_Sensor_Temperature(string Transmitter_Model)
        {
            // Value returned when the device does not answer or the reply is rejected.
            double current_temperature = 65535;
            try
            {
                command = Get_Command_Info(Command_Names.GET_TEMP);

                byte[] received_data = Send_Command_to_Device(command);

                // The failure result is the single byte 0x00, while a frame that completed the
                // wait starts with 0x3A. A nonzero byte 0 therefore marks an answer.
                if (received_data[0x00] != 0x00)
                {
                    int index = 0x03;

                    // Big-endian assembly: bytes 00 00 09 C4 give 2500, which is 25.00. Bytes FF
                    // FF FF 38 give -200, which is -2.00, because the top byte shifted by 24 lands
                    // in the int's sign bit.
                    int temperature_int = (int)received_data[index++] << 24;
                    temperature_int |= (int)received_data[index++] << 16;
                    temperature_int |= (int)received_data[index++] << 8;
                    temperature_int |= (int)received_data[index++];

                    current_temperature = Convert.ToDouble(temperature_int) / 100;
                }
                Serial_Port.Close();
            }
            catch (Exception exp)
            {
                System.Windows.Forms.MessageBox.Show(exp.Message, "Getting Temperature Sensor", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
            }
            return current_temperature;
        }

        /// <summary>
        /// Sends CONFIG_ENTER and returns true when any valid reply arrives. The reply contents are
        /// not inspected.
        /// </summary>
        public bool Enter_Configuration_Mode()
        {
            try
            {
                command = Get_Command_Info(Command_Names.CONFIG_ENTER);

                byte[] received_data = Send_Command_to_Device(command);
                if (received_data[0x00] != 0x00)
                    return true;
            }
            catch (Exception exp)
            {
                System.Windows.Forms.MessageBox.Show(exp.Message, "Enter Configuration Mode", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
            }
            return false;
        }

        /// <summary>
        /// Runs one request/response exchange with retries. It reloads the serial settings, opens
        /// the port, sends the frame up to Retries times, waits for a complete frame in
        /// message_received, and returns it as bytes once its checksum verifies. On failure it
        /// returns the one-byte array {0x00}, and every return statement here closes the port
        /// first.
        /// </summary>
        public byte[] Send_Command_to_Device(Command_struct cmd)
        {
            byte[] received_data;
            int trans_attemp = 0;
            int i = 0;
            // The failure result. Callers test byte 0 against 0x00, which a frame starting with
            // 0x3A never matches.
            byte[] error = new byte[1];

            // Fixes all Serial Port configurations.
            Serial_Port.Reload_Serial_Configs(Serial_Port.Read_Settings_File());

            // Opens the port.
            Serial_Port.Open();
            int attempt = 0;
            // Gives the port about 10 ms (ten 1 ms sleeps) to report open, then gives up without
            // sending anything.
            while (!Serial_Port.IsOpen())
            {
                System.Threading.Thread.Sleep(1);
                attempt++;
                if (attempt >= 10)
                {
                    Serial_Port.Close();
                    return error;
                }
            }

            // Sends the command up to Retries times and waits for its reply.
            for (trans_attemp = 0; trans_attemp < cmd.Retries; trans_attemp++)
            {
                // Per-attempt reset of the poll counter, the accumulated text and the input
                // buffer, so bytes left from an earlier attempt cannot be taken for this reply.
                i = 0;
                message_received = "";

                // Clears the serial port input buffer.
                Serial_Port.ClearInBuffer();

                // Sends the frame.
                Serial_Port.SendMessage(cmd.Command_bytes, 0, cmd.Command_bytes.Length);

                // Waits until it times out or a valid answer arrives.
                do
                {
                    // Checks byte arrival each 10 ms.
                    System.Threading.Thread.Sleep(10);
                    // Timeout check: with Timeout 2000 the wait ends when i reaches 201 (2010 ms).
                    // The count is in sleep steps, so real elapsed time can be somewhat longer.
                    i++;
                    // Checks if the it's not timed out.
                    if ((i * 10) > cmd.Timeout)
                    {
                        i = 0;
                        break;
                    }
                    // A second byte of 0xFE ends the wait early after a 100 ms pause. The text
                    // still goes through the checksum check below and is returned only if it
                    // passes.
                    if (message_received.Length >= 2)
                    {
                        // A second received byte of 0xFE ends the wait after 100 ms, so the rest
                        // of the frame can arrive. The text still goes to Validate_Answer below.
                        if (message_received[1] == 0xFE)
                        {
                            // The 100 ms pause lets any remaining bytes of that reply arrive
                            // before the text is converted.
                            System.Threading.Thread.Sleep(100);
                            error[0] = 0x00;
                            break;
                        }
                    }
                } while (
                    (message_received.Length < 0x03) ||
                    (message_received.Length != (message_received[0x02] + 0x04)) ||
                    (message_received[0x00] != 0x3A)
                    );

                // Converts the received data to byte array.
                received_data = ConvertString2ByteArray(message_received);

                // The wait loop ends normally once at least 3 characters have arrived, their count
                // equals the length byte + 4 and the first is 0x3A; a length byte of 0x04, for
                // example, needs 8 characters. Whether the loop ended that way, by timeout or by
                // the 0xFE case, the text is checked here.
                if (Validate_Answer(received_data) == true)
                {
                    // Closes the Port.
                    Serial_Port.Close();
                    return received_data;
                }
                else
                {
                    // A bad or partial reply just moves on to the next attempt.
                    error[0] = 0x00;
                }
            }
            // Reached only when every attempt failed.
            Serial_Port.Close();

            // In case of no answer.
            error[0] = 0x00;
            return error;

        }

        /// <summary>
        /// Accepts a frame of at least 4 bytes whose last byte equals the sum of all earlier bytes
        /// modulo 256.
        /// </summary>
        public bool Validate_Answer(byte[] answer)
        {
            bool is_Command_Correct;
            UInt16 checksum = 0;

            // First Make sure, has len bytes;
            if (answer.Length >= 0x04)
            {
                is_Command_Correct = true;
                // Calculates CHK.
                for (UInt32 i = 0x00; i < (answer.Length - 0x01); i++)
                {
                    // Example: 3A 01 00 3B sums to 0x3A + 0x01 + 0x00 = 0x3B, which matches. With
                    // bytes 0xFF and 0x3A the running sum 0x139 is folded to 0x39.
                    checksum += answer[i];
                    // Keeps the running sum in the range 0 to 255 after each byte. One byte added
                    // to a value of at most 0xFF cannot exceed 0x1FE, so one subtraction is
                    // enough.
                    if (checksum > 0xFF) checksum -= 0x0100;

                }
                // Compare the Calculated CHK to the received one !
                if (checksum != answer[(uint)(answer.Length - 0x01)])
                {
                    is_Command_Correct = false;
                }
                else
                {
                    is_Command_Correct = true;
                }
            }
            else
            {
                is_Command_Correct = false;
            }
            return is_Command_Correct;
        }

        /// <summary>
        /// Same exchange and decoding as Get_Sensor_Temperature, but for MEASURE_RES_CABLE: bytes 3
        /// to 6 big-endian signed, divided by 100, so 00 00 01 F4 gives 500, which is 5.00. Returns
        /// 65535 without a valid reply.
        /// </summary>
        public double Get_Cable_Resistance()
        {
            double resistance = 65535;

            try
            {
                command = Get_Command_Info(Command_Names.MEASURE_RES_CABLE);

                byte[] received_data = Send_Command_to_Device(command);

                if (received_data[0x00] != 0x00)
                {
                    int index = 0x03;

                    int resistance_int = (int)received_data[index++] << 24;
                    resistance_int |= (int)received_data[index++] << 16;
                    resistance_int |= (int)received_data[index++] << 8;
                    resistance_int |= (int)received_data[index++];

                    resistance = Convert.ToDouble(resistance_int) / 100;
                }
                Serial_Port.Close();
            }
            catch (Exception exp)
            {
                System.Windows.Forms.MessageBox.Show(exp.Message, "Getting Temperature Sensor", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
            }
            return resistance;
        }

        /// <summary>
        /// Sends GET_DEVICE_INFO and decodes, high byte first, the model code (bytes 3 and 4). For
        /// known models it then decodes the serial number (bytes 5 to 8), the firmware version (9
        /// to 11) and the hardware version (12 to 14). Exceptions are swallowed and the partly
        /// filled struct is returned.
        /// </summary>
        public Device_Info_struct Get_Device_Info()
        {
            Device_Info_struct device_Information = new Device_Info_struct();

            try
            {
                command = Get_Command_Info(Command_Names.GET_DEVICE_INFO);

                byte[] received_data = Send_Command_to_Device(command);

                // Without a valid reply, Model stays 0 and Model_String becomes NONE in the else
                // branch.
                if (received_data[0] != 0x00)
                {

                    int index = 0x03;
                    try
                    {
                        // High byte first: 00 01 gives 0x0001. The inner catch sets 0 if the reply
                        // is too short to hold these two bytes.
                        device_Information.Model = (UInt16)(((UInt16)received_data[index++]) << 8);
                        device_Information.Model |= (UInt16)(((UInt16)received_data[index++]));
                    }
                    catch
                    {
                        device_Information.Model = 0;
                    }

                    // The known codes are 0x0001 to 0x0008, 0x000A and 0x000B. Code 0x0009 and
                    // every other value fall to NONE.
                    switch (device_Information.Model)
                    {
                        case 0x0001:
                            device_Information.Model_String = Device_Models.THU1102;
                            break;
                        case 0x0002:
                            device_Information.Model_String = Device_Models.THP1217;
                            break;
                        case 0x0003:
                            device_Information.Model_String = Device_Models.TDU1218;
                            break;
                        case 0x0004:
                            device_Information.Model_String = Device_Models.TDU1219;
                            break;
                        case 0x0005:
                            device_Information.Model_String = Device_Models.THT1216;
                            break;
                        case 0x0006:
                            device_Information.Model_String = Device_Models.THP101;
                            break;
                        case 0x0007:
                            device_Information.Model_String = Device_Models.THT201;
                            break;
                        case 0x0008:
                            device_Information.Model_String = Device_Models.THU301;
                            break;
                        case 0x000A:
                            device_Information.Model_String = Device_Models.THP102;
                            break;
                        case 0x000B:
                            device_Information.Model_String = Device_Models.TDU301;
                            break;
                        default:
                            device_Information.Model_String = Device_Models.NONE;
                            break;
                    }
                    // For an unknown model the rest of the reply is not decoded, so the serial
                    // number and versions stay zero.
                    if (device_Information.Model_String != Device_Models.NONE)
                    {
                        // The serial number is read most significant byte first: 00 01 E2 40 gives
                        // 0x0001E240 = 123456. The configuration frame stores its own serial
                        // number low byte first.
                        device_Information.Serial_Number = ((UInt64)received_data[index++]);
                        device_Information.Serial_Number = ((device_Information.Serial_Number) << 8) | ((UInt16)received_data[index++]);
                        device_Information.Serial_Number = ((device_Information.Serial_Number) << 8) | ((UInt16)received_data[index++]);
                        device_Information.Serial_Number = ((device_Information.Serial_Number) << 8) | ((UInt16)received_data[index++]);

                        // Firmware bytes come first, then hardware, three bytes each in major,
                        // middle, minor order.
                        device_Information.Firmware_Version.Major = received_data[index++];
                        device_Information.Firmware_Version.Midle = received_data[index++];
                        device_Information.Firmware_Version.Minor = received_data[index++];

                        device_Information.Harware_Version.Major = received_data[index++];
                        device_Information.Harware_Version.Midle = received_data[index++];
                        device_Information.Harware_Version.Minor = received_data[index++];
                    }

                }
                else
                {
                    device_Information.Model_String = Device_Models.NONE;
                }
            }
            catch
            {
                // Nothing.
            }
            return device_Information;
        }

        /// <summary>
        /// Enters configuration mode, requests GET_TOTAL_INFO and unpacks the reply into
        /// Univ_Trans_001 from byte 3 on. Multi-byte integers are read low byte first and floats
        /// through BitConverter. After the 80-byte common block it parses the RTD or LINEAR
        /// section. Any failure returns what was filled so far, or an empty struct if configuration
        /// mode was not entered.
        /// </summary>
        public Univ_Trans_001 Get_Configurations_From_Device(String Device_Model)
        {
            Univ_Trans_001 transmitter = new Univ_Trans_001();

            try
            {
                // If CONFIG_ENTER gets no answer, the configuration read is skipped entirely.
                if (Enter_Configuration_Mode() == true)
                {
                    command = Get_Command_Info(Command_Names.GET_TOTAL_INFO);

                    byte[] received_data = Send_Command_to_Device(command);

                    // Scratch buffer reused for every 4-byte float below.
                    byte[] tempBuf = new byte[0x04];

                    if (received_data[0x00] != 0x00)
                    {
                        int index = 0x03;
                        // Little-endian 16-bit read at bytes 3 and 4: 01 00 gives 0x0001.
                        transmitter.Transmitter_Type = received_data[index++];
                        transmitter.Transmitter_Type = (UInt16)(transmitter.Transmitter_Type | (UInt16)received_data[index++] << 8);

                        // Sixteen descriptor bytes at offsets 5 to 20. 0xFF bytes are skipped,
                        // which removes the padding Send_Configuration_to_Device adds: 'A','B'
                        // followed by 14 × 0xFF gives "AB". Descriptor starts null and stays null
                        // when all 16 bytes are 0xFF.
                        for (int s = 0x00; s < NUM_BYTES_DESCRIPTOR; s++)
                        {
                            if (received_data[index] != 0xFF)
                                transmitter.Descriptor += Convert.ToChar(received_data[index++]);
                            else
                                index++;
                        }

                        // Signed 16-bit, low byte first: FE FF gives 0xFFFE, which is -2 after the
                        // Int16 cast.
                        transmitter.Temp_Max = (Int16)received_data[index++];
                        transmitter.Temp_Max = (Int16)(transmitter.Temp_Max | (Int16)(((UInt16)received_data[index++]) << 8));

                        transmitter.Temp_Min = (Int16)received_data[index++];
                        transmitter.Temp_Min = (Int16)(transmitter.Temp_Min | (Int16)(((UInt16)received_data[index++]) << 8));

                        transmitter.Curr_Max = received_data[index++];
                        transmitter.Curr_Min = received_data[index++];

                        transmitter.Curr_Out_Upper_Limit = received_data[index++];
                        transmitter.Curr_Out_Lower_Limit = received_data[index++];

                        // On the wire the lower error byte comes before the upper one (offsets 29
                        // and 30), the reverse of the struct's field order. The send side uses the
                        // same wire order.
                        transmitter.Curr_Out_Lower_Error = received_data[index++];
                        transmitter.Curr_Out_Upper_Error = received_data[index++];

                        // Offsets 31 and 32. Unknown codes become NONE for both family and type.
                        transmitter.Sensor_Family = Define_Sensor_Family(received_data[index++]);
                        transmitter.Sensor_Type = Define_Sensor_Type(received_data[index++]);

                        // Refresh time, low byte first at offsets 33 and 34: E8 03 gives 1000.
                        transmitter.Refresh_Time = received_data[index++];
                        transmitter.Refresh_Time = (UInt16)(transmitter.Refresh_Time | ((UInt16)received_data[index++]) << 8);

                        tempBuf[0x00] = received_data[index++];
                        tempBuf[0x01] = received_data[index++];
                        tempBuf[0x02] = received_data[index++];
                        tempBuf[0x03] = received_data[index++];
                        // BitConverter.ToSingle uses the host's byte order, so the device's float
                        // bytes are taken exactly as they arrive.
                        transmitter.Beta_NTC_PCB = BitConverter.ToSingle(tempBuf, 0x00);

                        tempBuf[0x00] = received_data[index++];
                        tempBuf[0x01] = received_data[index++];
                        tempBuf[0x02] = received_data[index++];
                        tempBuf[0x03] = received_data[index++];
                        transmitter.Resistance_NTC_PCB = BitConverter.ToSingle(tempBuf, 0x00);

                        tempBuf[0x00] = received_data[index++];
                        tempBuf[0x01] = received_data[index++];
                        tempBuf[0x02] = received_data[index++];
                        tempBuf[0x03] = received_data[index++];
                        transmitter.Temperature_NTC_PCB = BitConverter.ToSingle(tempBuf, 0x00);

                        // Offset 47. The two flags below are decoded from this byte, and the byte
                        // itself is kept; Send_Configuration_to_Device writes this byte back, not
                        // the flags.
                        transmitter.Calibration_byte = received_data[index++];
                        if ((transmitter.Calibration_byte & INVERT_OUTPUT_MASK) != 0x00)
                            transmitter.InvertOutput = true;
                        else
                            transmitter.InvertOutput = false;

                        if ((transmitter.Calibration_byte & NAMUR_STANDARD_MASK) != 0x00)
                            transmitter.NAMUR_Activate = true;
                        else
                            transmitter.NAMUR_Activate = false;

                        transmitter.PWM_4mA = received_data[index++];
                        transmitter.PWM_4mA = (UInt16)(transmitter.PWM_4mA | (((UInt16)received_data[index++]) << 8));

                        transmitter.PWM_20mA = received_data[index++];
                        transmitter.PWM_20mA = (UInt16)(transmitter.PWM_20mA | (((UInt16)received_data[index++]) << 8));

                        transmitter.CTMU_Current = received_data[index++];
                        transmitter.CTMU_Current = (UInt16)(transmitter.CTMU_Current | (((UInt16)received_data[index++]) << 8));

                        // Reinterpreted as signed: 0xFF becomes -1.
                        transmitter.CTMU_Register = (sbyte)received_data[index++];
                        transmitter.Current_Offset = (sbyte)received_data[index++];

                        // Serial number, low byte first at offsets 56 to 59: 40 E2 01 00 gives
                        // 123456.
                        transmitter.Serial_Number = received_data[index++];
                        transmitter.Serial_Number = transmitter.Serial_Number | (((UInt32)received_data[index++]) << 8);
                        transmitter.Serial_Number = transmitter.Serial_Number | (((UInt32)received_data[index++]) << 0x10);
                        transmitter.Serial_Number = transmitter.Serial_Number | (((UInt32)received_data[index++]) << 0x18);

                        transmitter.Firmware_Version.Major = received_data[index++];
                        transmitter.Firmware_Version.Midle = received_data[index++];
                        transmitter.Firmware_Version.Minor = received_data[index++];

                        transmitter.Hardware_Version.Major = received_data[index++];
                        transmitter.Hardware_Version.Midle = received_data[index++];
                        transmitter.Hardware_Version.Minor = received_data[index++];

                        transmitter.ADC_Gain = received_data[index++];

                        transmitter.Current_Excitation = received_data[index++];

                        // Day, month and year at offsets 68 to 70.
                        transmitter.Production_Date.Day = received_data[index++];
                        transmitter.Production_Date.Month = received_data[index++];
                        transmitter.Production_Date.Year = received_data[index++];

                        transmitter.Test_Result = received_data[index++];

                        transmitter.ADC_Voltage_Reference = received_data[index++];
                        transmitter.ADC_Voltage_Reference = (UInt16)(transmitter.ADC_Voltage_Reference | (((UInt16)received_data[index++]) << 8));

                        transmitter.Test_Temperature = received_data[index++];
                        transmitter.Test_Temperature = (UInt16)(transmitter.Test_Temperature | (((UInt16)received_data[index++]) << 8));

                        transmitter.Diode_ADC_Reference = received_data[index++];
                        transmitter.Diode_ADC_Reference = (UInt16)(transmitter.Diode_ADC_Reference | (((UInt16)received_data[index++]) << 8));

                        transmitter.Resistance_offset = received_data[index++];
                        transmitter.Resistance_offset = (UInt16)(transmitter.Resistance_offset | (((UInt16)received_data[index++]) << 8));

                        transmitter.AmplifiersGain = received_data[index++];
                        transmitter.AmplifiersGain = (UInt16)(transmitter.AmplifiersGain | (((UInt16)received_data[index++]) << 8));

                        // The block checksum at offset 82 is stored but not verified here. Only
                        // the whole-frame checksum was checked, by Validate_Answer.
                        transmitter.CHK = received_data[index++];

                        // The sensor-specific data starts at offset 83. Only RTD and LINEAR have a
                        // parse branch, so NTC_PTC, thermocouple and NI leave their sub-structs at
                        // their defaults.
                        switch (transmitter.Sensor_Family)
                        {
                            case Sensor_Family.RTD:

                                // The coefficient array is created only for this family, so
                                // Coeficients stays null for the others.
                                transmitter.RTD.Coeficients = new float[NUM_RTD_COEFICIENTS];

                                tempBuf[0x00] = received_data[index++];
                                tempBuf[0x01] = received_data[index++];
                                tempBuf[0x02] = received_data[index++];
                                tempBuf[0x03] = received_data[index++];
                                transmitter.RTD.Coeficients[0x00] = BitConverter.ToSingle(tempBuf, 0x00);

                                tempBuf[0x00] = received_data[index++];
                                tempBuf[0x01] = received_data[index++];
                                tempBuf[0x02] = received_data[index++];
                                tempBuf[0x03] = received_data[index++];
                                transmitter.RTD.Coeficients[0x01] = BitConverter.ToSingle(tempBuf, 0x00);

                                tempBuf[0x00] = received_data[index++];
                                tempBuf[0x01] = received_data[index++];
                                tempBuf[0x02] = received_data[index++];
                                tempBuf[0x03] = received_data[index++];
                                transmitter.RTD.Coeficients[0x02] = BitConverter.ToSingle(tempBuf, 0x00);

                                tempBuf[0x00] = received_data[index++];
                                tempBuf[0x01] = received_data[index++];
                                tempBuf[0x02] = received_data[index++];
                                tempBuf[0x03] = received_data[index++];
                                transmitter.RTD.Coeficients[0x03] = BitConverter.ToSingle(tempBuf, 0x00);

                                tempBuf[0x00] = received_data[index++];
                                tempBuf[0x01] = received_data[index++];
                                tempBuf[0x02] = received_data[index++];
                                tempBuf[0x03] = received_data[index++];
                                transmitter.RTD.Coeficients[0x04] = BitConverter.ToSingle(tempBuf, 0x00);

                                tempBuf[0x00] = received_data[index++];
                                tempBuf[0x01] = received_data[index++];
                                tempBuf[0x02] = received_data[index++];
                                tempBuf[0x03] = received_data[index++];
                                transmitter.RTD.Coeficients[0x05] = BitConverter.ToSingle(tempBuf, 0x00);

                                tempBuf[0x00] = received_data[index++];
                                tempBuf[0x01] = received_data[index++];
                                tempBuf[0x02] = received_data[index++];
                                tempBuf[0x03] = received_data[index++];
                                transmitter.RTD.Coeficients[0x06] = BitConverter.ToSingle(tempBuf, 0x00);

                                tempBuf[0x00] = received_data[index++];
                                tempBuf[0x01] = received_data[index++];
                                tempBuf[0x02] = received_data[index++];
                                tempBuf[0x03] = received_data[index++];
                                transmitter.RTD.Coeficients[0x07] = BitConverter.ToSingle(tempBuf, 0x00);

                                tempBuf[0x00] = received_data[index++];
                                tempBuf[0x01] = received_data[index++];
                                tempBuf[0x02] = received_data[index++];
                                tempBuf[0x03] = received_data[index++];
                                transmitter.RTD.Coeficients[0x08] = BitConverter.ToSingle(tempBuf, 0x00);

                                tempBuf[0x00] = received_data[index++];
                                tempBuf[0x01] = received_data[index++];
                                tempBuf[0x02] = received_data[index++];
                                tempBuf[0x03] = received_data[index++];
                                transmitter.RTD.Resistance_Comp = BitConverter.ToSingle(tempBuf, 0x00);

                                // Wires byte: 4 gives FOUR_WIRES, 3 gives THREE_WIRES, and
                                // anything else, 2 included, gives TWO_WIRES.
                                byte wires = received_data[index++];
                                switch (wires)
                                {
                                    case 0x04:
                                        transmitter.RTD.Wires_Number = Number_Wires.FOUR_WIRES;
                                        break;
                                    case 0x03:
                                        transmitter.RTD.Wires_Number = Number_Wires.THREE_WIRES;
                                        break;
                                    default:
                                        transmitter.RTD.Wires_Number = Number_Wires.TWO_WIRES;
                                        break;
                                }
                                break;
                            // LINEAR section: five floats (maximum, minimum, M, B, cable
                            // resistance), then the wires byte, 21 bytes in all.
                            case Sensor_Family.LINEAR:

                                tempBuf[0x00] = received_data[index++];
                                tempBuf[0x01] = received_data[index++];
                                tempBuf[0x02] = received_data[index++];
                                tempBuf[0x03] = received_data[index++];
                                transmitter.Linear.Maximum = BitConverter.ToSingle(tempBuf, 0x00);

                                tempBuf[0x00] = received_data[index++];
                                tempBuf[0x01] = received_data[index++];
                                tempBuf[0x02] = received_data[index++];
                                tempBuf[0x03] = received_data[index++];
                                transmitter.Linear.Minimum = BitConverter.ToSingle(tempBuf, 0x00);

                                tempBuf[0x00] = received_data[index++];
                                tempBuf[0x01] = received_data[index++];
                                tempBuf[0x02] = received_data[index++];
                                tempBuf[0x03] = received_data[index++];
                                transmitter.Linear.M = BitConverter.ToSingle(tempBuf, 0x00);

                                tempBuf[0x00] = received_data[index++];
                                tempBuf[0x01] = received_data[index++];
                                tempBuf[0x02] = received_data[index++];
                                tempBuf[0x03] = received_data[index++];
                                transmitter.Linear.B = BitConverter.ToSingle(tempBuf, 0x00);

                                tempBuf[0x00] = received_data[index++];
                                tempBuf[0x01] = received_data[index++];
                                tempBuf[0x02] = received_data[index++];
                                tempBuf[0x03] = received_data[index++];
                                transmitter.Linear.Cable_Resistance = BitConverter.ToSingle(tempBuf, 0x00);

                                switch (received_data[index++])
                                {
                                    case 0x04:
                                        transmitter.Linear.Number_Wires = Number_Wires.FOUR_WIRES;
                                        break;
                                    case 0x03:
                                        transmitter.Linear.Number_Wires = Number_Wires.THREE_WIRES;
                                        break;
                                    default:
                                        transmitter.Linear.Number_Wires = Number_Wires.TWO_WIRES;
                                        break;
                                }
                                break;
                        }
                    }
                }
            }
            catch
            {
                // Nothing.
            }

            // Partial on failure: the catch above swallows an index error from a short reply, so
            // fields past the failing offset keep their default values.
            return transmitter;
        }

        /// <summary>
        /// Maps a device code to the enum: thermocouples 0x01 to 0x08, PT types 0x0A to 0x0C, NI
        /// 0x14 to 0x16, PTC 0x1E, NTC 0x1F and linear 0x20 to 0x22. 0x00 and unknown codes give
        /// NONE. This must stay the inverse of the byte-returning overload.
        /// </summary>
        private Sensor_Types Define_Sensor_Type(byte Value)
        {
            Sensor_Types Type = Sensor_Types.NONE;
            switch (Value)
            {
                case 0x00:
                    Type = Sensor_Types.NONE;
                    break;
                case 0x01:
                    Type = Sensor_Types.THERMOCOUPLE_K;
                    break;
                case 0x02:
                    Type = Sensor_Types.THERMOCOUPLE_J;
                    break;
                case 0x03:
                    Type = Sensor_Types.THERMOCOUPLE_B;
                    break;
                case 0x04:
                    Type = Sensor_Types.THERMOCOUPLE_E;
                    break;
                case 0x05:
                    Type = Sensor_Types.THERMOCOUPLE_N;
                    break;
                case 0x06:
                    Type = Sensor_Types.THERMOCOUPLE_R;
                    break;
                case 0x07:
                    Type = Sensor_Types.THERMOCOUPLE_S;
                    break;
                case 0x08:
                    Type = Sensor_Types.THERMOCOUPLE_T;
                    break;
                case 0x0A:
                    Type = Sensor_Types.PT100;
                    break;
                case 0x0B:
                    Type = Sensor_Types.PT500;
                    break;
                case 0x0C:
                    Type = Sensor_Types.PT1000;
                    break;
                case 0x14:
                    Type = Sensor_Types.NI100;
                    break;
                case 0x15:
                    Type = Sensor_Types.NI500;
                    break;
                case 0x16:
                    Type = Sensor_Types.NI1000;
                    break;
                case 0x1E:
                    Type = Sensor_Types.PTC;
                    break;
                case 0x1F:
                    Type = Sensor_Types.NTC;
                    break;
                case 0x20:
                    Type = Sensor_Types.LINEAR_MV;
                    break;
                case 0x21:
                    Type = Sensor_Types.LINEAR_RESISTANCE;
                    break;
                case 0x22:
                    Type = Sensor_Types.LINEAR_0_1V;
                    break;
                default:
                    Type = Sensor_Types.NONE;
                    break;
            }
            return Type;
        }

        /// <summary>
        /// Family codes 0 to 4 map to RTD, NTC_PTC, THERMOCOUPLE, NI and LINEAR, and any other code
        /// gives NONE. The initial RTD value is always overwritten by the switch.
        /// </summary>
        private Sensor_Family Define_Sensor_Family(byte Value)
        {
            Sensor_Family Family = Sensor_Family.RTD;
            switch (Value)
            {
                case 0x00:
                    Family = Sensor_Family.RTD;
                    break;
                case 0x01:
                    Family = Sensor_Family.NTC_PTC;
                    break;
                case 0x02:
                    Family = Sensor_Family.THERMOCOUPLE;
                    break;
                case 0x03:
                    Family = Sensor_Family.NI;
                    break;
                case 0x04:
                    Family = Sensor_Family.LINEAR;
                    break;
                default:
                    Family = Sensor_Family.NONE;
                    break;
            }
            return Family;
        }

        /// <summary>
        /// Inverse of the family decoder. NONE and unknown values become 0xFF, which the decoder
        /// maps back to NONE.
        /// </summary>
        private byte Define_Sensor_Family(Sensor_Family Value)
        {
            byte value = 0xFF;
            switch (Value)
            {
                case Sensor_Family.RTD:
                    value = 0x00;
                    break;
                case Sensor_Family.NTC_PTC:
                    value = 0x01;
                    break;
                case Sensor_Family.THERMOCOUPLE:
                    value = 0x02;
                    break;
                case Sensor_Family.NI:
                    value = 0x03;
                    break;
                case Sensor_Family.LINEAR:
                    value = 0x04;
                    break;
                default:
                    value = 0xFF;
                    break;
            }
            return value;
        }

        /// <summary>
        /// Inverse of the type decoder. NONE and unknown values become 0x00, which the decoder maps
        /// back to NONE.
        /// </summary>
        private byte Define_Sensor_Type(Sensor_Types Value)
        {
            byte value = 0xFF;
            switch (Value)
            {
                case Sensor_Types.NONE:
                    value = 0x00;
                    break;
                case Sensor_Types.THERMOCOUPLE_K:
                    value = 0x01;
                    break;
                case Sensor_Types.THERMOCOUPLE_J:
                    value = 0x02;
                    break;
                case Sensor_Types.THERMOCOUPLE_B:
                    value = 0x03;
                    break;
                case Sensor_Types.THERMOCOUPLE_E:
                    value = 0x04;
                    break;
                case Sensor_Types.THERMOCOUPLE_N:
                    value = 0x05;
                    break;
                case Sensor_Types.THERMOCOUPLE_R:
                    value = 0x06;
                    break;
                case Sensor_Types.THERMOCOUPLE_S:
                    value = 0x07;
                    break;
                case Sensor_Types.THERMOCOUPLE_T:
                    value = 0x08;
                    break;
                case Sensor_Types.PT100:
                    value = 0x0A;
                    break;
                case Sensor_Types.PT500:
                    value = 0x0B;
                    break;
                case Sensor_Types.PT1000:
                    value = 0x0C;
                    break;
                case Sensor_Types.NI100:
                    value = 0x14;
                    break;
                case Sensor_Types.NI500:
                    value = 0x15;
                    break;
                case Sensor_Types.NI1000:
                    value = 0x16;
                    break;
                case Sensor_Types.PTC:
                    value = 0x1E;
                    break;
                case Sensor_Types.NTC:
                    value = 0x1F;
                    break;
                case Sensor_Types.LINEAR_MV:
                    value = 0x20;
                    break;
                case Sensor_Types.LINEAR_RESISTANCE:
                    value = 0x21;
                    break;
                case Sensor_Types.LINEAR_0_1V:
                    value = 0x22;
                    break;
                default:
                    value = 0x00;
                    break;
            }
            return value;
        }

        /// <summary>
        /// First checks that the device answers GET_DEVICE_INFO. It then builds a SEND_CONFIG frame
        /// (header, size, the 80-byte common block with its own checksum, the family section, a
        /// frame checksum) and sends it. Returns NO_ERROR on a valid reply, COMM_ERROR without one,
        /// and EXCEPTION if anything throws.
        /// </summary>
        public Func_Return Send_Configuration_to_Device(Univ_Trans_001 Transmitter)
        {
            // Stays COMM_ERROR when the presence check gets no answer, because the frame is then
            // never built or sent.
            Func_Return Return = Func_Return.COMM_ERROR;

            try
            {
                // GET_DEVICE_INFO is sent first, and the configuration is written only if the
                // device answers. With no answer nothing is sent and COMM_ERROR is returned.
                command = Get_Command_Info(Command_Names.GET_DEVICE_INFO);

                byte[] received_data = Send_Command_to_Device(command);

                // For the Committed Message, Size is the same.
                if (received_data[0x00] != 0x00)
                {
                    // Example sizes: RTD gives 80 + 41 = 121 and a 125-byte buffer, LINEAR gives
                    // 80 + 21 = 101, and thermocouple, NI and NONE stay at 80.
                    int size = 0x00;
                    size = NUM_BYTES_STRUCT_TRANS_UNIV;
                    if (Transmitter.Sensor_Family == Sensor_Family.NTC_PTC)
                        size += NUM_BYTES_STRUCT_PTC_NTC;
                    else if (Transmitter.Sensor_Family == Sensor_Family.LINEAR)
                        size += NUM_BYTES_STRUCT_LINEAR;
                    else if (Transmitter.Sensor_Family == Sensor_Family.RTD)
                        size += NUM_BYTES_STRUCT_RTD;
                    else if (Transmitter.Sensor_Family == Sensor_Family.THERMOCOUPLE)
                        size += NUM_BYTES_STRUCT_THERMOCOUPLES;
                    else if (Transmitter.Sensor_Family == Sensor_Family.NI)
                        size += NUM_BYTES_STRUCT_THERMOCOUPLES;

                    // Length = 1 start + 1 command + 1 size + size + 1 checksum, the same length
                    // byte + 4 rule the receive side uses.
                    byte[] Buffer = new byte[NUM_BYTES_START + NUM_BYTES_CMD + NUM_BYTES_PAYLOAD + size + NUM_BYTES_CHK];
                    int index = 0x00;
                    // Reloads the command so that Timeout and Retries come from SEND_CONFIG (3000
                    // ms × 3) and the first two bytes are its stored header.
                    command = Get_Command_Info(Command_Names.SEND_CONFIG);

                    Buffer[index++] = command.Command_bytes[0x00];
                    Buffer[index++] = command.Command_bytes[0x01];
                    // The size fits in one byte for every family; the largest is 121.
                    Buffer[index++] = Convert.ToByte(size);
                    // BitConverter.GetBytes follows the host byte order. On a little-endian host
                    // this gives the low byte first, the order Get_Configurations_From_Device
                    // reassembles.
                    byte[] temp_buf = BitConverter.GetBytes(Transmitter.Transmitter_Type);
                    Buffer[index++] = temp_buf[0x00];
                    Buffer[index++] = temp_buf[0x01];

                    // Descriptor must not be null. A null value throws here and ends in the catch,
                    // which returns EXCEPTION.
                    if (Transmitter.Descriptor.Length >= NUM_BYTES_DESCRIPTOR)
                    {
                        temp_buf = ConvertString2ByteArray(Transmitter.Descriptor.Substring(0x00, NUM_BYTES_DESCRIPTOR));
                    }
                    else
                    {
                        temp_buf = ConvertString2ByteArray(Transmitter.Descriptor);
                    }
                    int i = 0x00;

                    for (i = 0x00; i < temp_buf.Length; i++)
                    {
                        Buffer[index++] = temp_buf[i];
                    }
                    // Pads to 16 bytes with 0xFF: "TT01" gives four character bytes plus 12 ×
                    // 0xFF.
                    if (i < NUM_BYTES_DESCRIPTOR)
                    {
                        for (; i < NUM_BYTES_DESCRIPTOR; i++)
                        {
                            Buffer[index++] = 0xFF;
                        }
                    }
                    // Int16 values give two bytes each, low byte first on a little-endian host.
                    temp_buf = BitConverter.GetBytes(Transmitter.Temp_Max);
                    Buffer[index++] = temp_buf[0x00];
                    Buffer[index++] = temp_buf[0x01];
                    temp_buf = BitConverter.GetBytes(Transmitter.Temp_Min);
                    Buffer[index++] = temp_buf[0x00];
                    Buffer[index++] = temp_buf[0x01];

                    Buffer[index++] = Transmitter.Curr_Max;
                    Buffer[index++] = Transmitter.Curr_Min;

                    Buffer[index++] = Transmitter.Curr_Out_Upper_Limit;
                    Buffer[index++] = Transmitter.Curr_Out_Lower_Limit;

                    // Lower error before upper error, matching the order the read side expects at
                    // offsets 29 and 30.
                    Buffer[index++] = Transmitter.Curr_Out_Lower_Error;
                    Buffer[index++] = Transmitter.Curr_Out_Upper_Error;

                    // Unknown or NONE values encode as 0xFF for the family and 0x00 for the type.
                    Buffer[index++] = Define_Sensor_Family(Transmitter.Sensor_Family);
                    Buffer[index++] = Define_Sensor_Type(Transmitter.Sensor_Type);

                    temp_buf = BitConverter.GetBytes(Transmitter.Refresh_Time);
                    Buffer[index++] = temp_buf[0x00];
                    Buffer[index++] = temp_buf[0x01];

                    temp_buf = BitConverter.GetBytes(Transmitter.Beta_NTC_PCB);
                    Buffer[index++] = temp_buf[0x00];
                    Buffer[index++] = temp_buf[0x01];
                    Buffer[index++] = temp_buf[0x02];
                    Buffer[index++] = temp_buf[0x03];

                    temp_buf = BitConverter.GetBytes(Transmitter.Resistance_NTC_PCB);
                    Buffer[index++] = temp_buf[0x00];
                    Buffer[index++] = temp_buf[0x01];
                    Buffer[index++] = temp_buf[0x02];
                    Buffer[index++] = temp_buf[0x03];

                    temp_buf = BitConverter.GetBytes(Transmitter.Temperature_NTC_PCB);
                    Buffer[index++] = temp_buf[0x00];
                    Buffer[index++] = temp_buf[0x01];
                    Buffer[index++] = temp_buf[0x02];
                    Buffer[index++] = temp_buf[0x03];

                    // Sent exactly as stored. The InvertOutput and NAMUR_Activate booleans are not
                    // merged into it here.
                    Buffer[index++] = Transmitter.Calibration_byte;

                    temp_buf = BitConverter.GetBytes(Transmitter.PWM_4mA);
                    Buffer[index++] = temp_buf[0x00];
                    Buffer[index++] = temp_buf[0x01];

                    temp_buf = BitConverter.GetBytes(Transmitter.PWM_20mA);
                    Buffer[index++] = temp_buf[0x00];
                    Buffer[index++] = temp_buf[0x01];

                    temp_buf = BitConverter.GetBytes(Transmitter.CTMU_Current);
                    Buffer[index++] = temp_buf[0x00];
                    Buffer[index++] = temp_buf[0x01];

                    // Signed values cast to byte keep their bit pattern: -1 becomes 0xFF.
                    Buffer[index++] = (byte)Transmitter.CTMU_Register;
                    Buffer[index++] = (byte)Transmitter.Current_Offset;

                    // A UInt32 gives four bytes, low byte first on a little-endian host, the same
                    // order the reader rebuilds.
                    temp_buf = BitConverter.GetBytes(Transmitter.Serial_Number);
                    Buffer[index++] = temp_buf[0x00];
                    Buffer[index++] = temp_buf[0x01];
                    Buffer[index++] = temp_buf[0x02];
                    Buffer[index++] = temp_buf[0x03];

                    Buffer[index++] = Transmitter.Firmware_Version.Major;
                    Buffer[index++] = Transmitter.Firmware_Version.Midle;
                    Buffer[index++] = Transmitter.Firmware_Version.Minor;

                    Buffer[index++] = Transmitter.Hardware_Version.Major;
                    Buffer[index++] = Transmitter.Hardware_Version.Midle;
                    Buffer[index++] = Transmitter.Hardware_Version.Minor;

                    Buffer[index++] = Transmitter.ADC_Gain;

                    Buffer[index++] = Transmitter.Current_Excitation;

                    Buffer[index++] = Transmitter.Production_Date.Day;
                    Buffer[index++] = Transmitter.Production_Date.Month;
                    Buffer[index++] = Transmitter.Production_Date.Year;

                    Buffer[index++] = Transmitter.Test_Result;

                    temp_buf = BitConverter.GetBytes(Transmitter.ADC_Voltage_Reference);
                    Buffer[index++] = temp_buf[0x00];
                    Buffer[index++] = temp_buf[0x01];

                    temp_buf = BitConverter.GetBytes(Transmitter.Test_Temperature);
                    Buffer[index++] = temp_buf[0x00];
                    Buffer[index++] = temp_buf[0x01];

                    temp_buf = BitConverter.GetBytes(Transmitter.Diode_ADC_Reference);
                    Buffer[index++] = temp_buf[0x00];
                    Buffer[index++] = temp_buf[0x01];

                    temp_buf = BitConverter.GetBytes(Transmitter.Resistance_offset);
                    Buffer[index++] = temp_buf[0x00];
                    Buffer[index++] = temp_buf[0x01];

                    temp_buf = BitConverter.GetBytes(Transmitter.AmplifiersGain);
                    Buffer[index++] = temp_buf[0x00];
                    Buffer[index++] = temp_buf[0x01];

                    // Block checksum: adds 79 consecutive bytes from index 2 (the size byte)
                    // through index 80. Byte compound addition drops the carries, so the sum wraps
                    // modulo 256.
                    byte Checksum = 0x00;
                    for (i = 0x00; i < (79); i++)
                    {
                        Checksum += Buffer[0x02 + i];
                    }
                    // Written at index 82, the eightieth byte of the block, right after the
                    // AmplifiersGain bytes.
                    Buffer[index++] = Checksum;

                    // Specification for both sensors.
                    switch (Transmitter.Sensor_Family)
                    {
                        // Three 4-byte floats (beta, resistance, temperature) followed by one
                        // wires byte.
                        case Sensor_Family.NTC_PTC:
                            temp_buf = BitConverter.GetBytes(Transmitter.NTC_PTC.Beta);
                            Buffer[index++] = temp_buf[0x00];
                            Buffer[index++] = temp_buf[0x01];
                            Buffer[index++] = temp_buf[0x02];
                            Buffer[index++] = temp_buf[0x03];

                            temp_buf = BitConverter.GetBytes(Transmitter.NTC_PTC.Resistance);
                            Buffer[index++] = temp_buf[0x00];
                            Buffer[index++] = temp_buf[0x01];
                            Buffer[index++] = temp_buf[0x02];
                            Buffer[index++] = temp_buf[0x03];

                            temp_buf = BitConverter.GetBytes(Transmitter.NTC_PTC.Temperature);
                            Buffer[index++] = temp_buf[0x00];
                            Buffer[index++] = temp_buf[0x01];
                            Buffer[index++] = temp_buf[0x02];
                            Buffer[index++] = temp_buf[0x03];

                            // The wires count is encoded as 2, 3 or 4. If the value is none of the
                            // three enum members, no byte is written.
                            if (Transmitter.NTC_PTC.Number_Wires == Number_Wires.TWO_WIRES)
                                Buffer[index++] = 0x02;
                            else if (Transmitter.NTC_PTC.Number_Wires == Number_Wires.THREE_WIRES)
                                Buffer[index++] = 0x03;
                            else if (Transmitter.NTC_PTC.Number_Wires == Number_Wires.FOUR_WIRES)
                                Buffer[index++] = 0x04;

                            break;
                        // Five 4-byte floats plus a wires byte, the 21 bytes
                        // NUM_BYTES_STRUCT_LINEAR reserves.
                        case Sensor_Family.LINEAR:
                            temp_buf = BitConverter.GetBytes(Transmitter.Linear.Maximum);
                            Buffer[index++] = temp_buf[0x00];
                            Buffer[index++] = temp_buf[0x01];
                            Buffer[index++] = temp_buf[0x02];
                            Buffer[index++] = temp_buf[0x03];

                            temp_buf = BitConverter.GetBytes(Transmitter.Linear.Minimum);
                            Buffer[index++] = temp_buf[0x00];
                            Buffer[index++] = temp_buf[0x01];
                            Buffer[index++] = temp_buf[0x02];
                            Buffer[index++] = temp_buf[0x03];

                            temp_buf = BitConverter.GetBytes(Transmitter.Linear.M);
                            Buffer[index++] = temp_buf[0x00];
                            Buffer[index++] = temp_buf[0x01];
                            Buffer[index++] = temp_buf[0x02];
                            Buffer[index++] = temp_buf[0x03];

                            temp_buf = BitConverter.GetBytes(Transmitter.Linear.B);
                            Buffer[index++] = temp_buf[0x00];
                            Buffer[index++] = temp_buf[0x01];
                            Buffer[index++] = temp_buf[0x02];
                            Buffer[index++] = temp_buf[0x03];

                            temp_buf = BitConverter.GetBytes(Transmitter.Linear.Cable_Resistance);
                            Buffer[index++] = temp_buf[0x00];
                            Buffer[index++] = temp_buf[0x01];
                            Buffer[index++] = temp_buf[0x02];
                            Buffer[index++] = temp_buf[0x03];

                            if (Transmitter.Linear.Number_Wires == Number_Wires.TWO_WIRES)
                                Buffer[index++] = 0x02;
                            else if (Transmitter.Linear.Number_Wires == Number_Wires.THREE_WIRES)
                                Buffer[index++] = 0x03;
                            else if (Transmitter.Linear.Number_Wires == Number_Wires.FOUR_WIRES)
                                Buffer[index++] = 0x04;

                            break;
                        case Sensor_Family.RTD:

                            // The RTD coefficients go out as 36 zero bytes.
                            // Transmitter.RTD.Coeficients is not read here.
                            for (i = 0x00; i < NUM_RTD_COEFICIENTS; i++)
                            {
                                Buffer[index++] = 0x00;
                                Buffer[index++] = 0x00;
                                Buffer[index++] = 0x00;
                                Buffer[index++] = 0x00;
                            }

                            // The resistance compensation and the wires byte complete the 41-byte
                            // RTD section.
                            temp_buf = BitConverter.GetBytes(Transmitter.RTD.Resistance_Comp);
                            Buffer[index++] = temp_buf[0x00];
                            Buffer[index++] = temp_buf[0x01];
                            Buffer[index++] = temp_buf[0x02];
                            Buffer[index++] = temp_buf[0x03];

                            if (Transmitter.RTD.Wires_Number == Number_Wires.TWO_WIRES)
                                Buffer[index++] = 0x02;
                            else if (Transmitter.RTD.Wires_Number == Number_Wires.THREE_WIRES)
                                Buffer[index++] = 0x03;
                            else if (Transmitter.RTD.Wires_Number == Number_Wires.FOUR_WIRES)
                                Buffer[index++] = 0x04;
                            break;
                        // Thermocouple and NI have no section, matching their zero size.
                        case Sensor_Family.THERMOCOUPLE:

                            break;
                        case Sensor_Family.NI:

                            break;
                    }

                    // Calculates Checksum, for the Total command Frame.
                    Checksum = 0x00;
                    // Frame checksum: the sum, modulo 256, of every byte before the last buffer
                    // position, the block checksum included. It is written at the current index,
                    // which for RTD, LINEAR, THERMOCOUPLE and NI is the last position.
                    for (i = 0x00; i < (Buffer.Length - 1); i++)
                    {
                        Checksum += Buffer[i];
                    }
                    Buffer[index++] = Checksum;

                    // Sends to the device.
                    command.Command_bytes = Buffer;
                    // Any valid reply counts as success; its content is not checked.
                    received_data = Send_Command_to_Device(command);
                    if (received_data[0x00] != 0x00)
                    {
                        Return = Func_Return.NO_ERROR;
                    }
                    else
                    {
                        Return = Func_Return.COMM_ERROR;
                    }
                }
            }
            catch (Exception exp)
            {
                // Shows two boxes: first the translated SEND_CONFIG phrase, then the exception
                // text.
                System.Windows.Forms.MessageBox.Show(Get_Translation_Phrase("SEND_CONFIG"), "", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
                System.Windows.Forms.MessageBox.Show(exp.Message, "Sending configuration to device", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
                Return = Func_Return.EXCEPTION;
            }

            return Return;
        }

        /// <summary>
        /// Returns COMM_ERROR when the device does not answer, and EXCEPTION when a call throws.
        /// </summary>
        public Func_Return Load_default_settings()
        {
            Func_Return Return = Func_Return.COMM_ERROR;
            try
            {
                command = Get_Command_Info(Command_Names.LOAD_DEFAULT);

                // Success means any valid frame came back. Its payload is not inspected.
                byte[] received_data = Send_Command_to_Device(command);

                // For the Committed Message, Size is the same.
                if (received_data[0x00] != 0x00)
                {
                    Return = Func_Return.NO_ERROR;
                }
            }
            catch
            {
                Return = Func_Return.EXCEPTION;
            }
            return Return;
        }

        /// <summary>
        /// Writes a user configuration XML with MODEL first, then a fixed subset of Univ_Trans_001
        /// as text. Returns FILE_SAVED, or EXCEPTION after showing the full exception text.
        /// </summary>
        public Func_Return Save_Configuration(Univ_Trans_001 Transmitter, String filePath, Device_Models DeviceModel)
        {
            try
            {
                // Create XML
                XmlDocument xmldoc = new XmlDocument();

                #region Root XML.
                XmlNode node = xmldoc.CreateXmlDeclaration("1.0", "UTF-16", null);
                xmldoc.AppendChild(node);

                //------------ Root Node.
                XmlNode rootnode = xmldoc.CreateElement("ROOT");
                xmldoc.AppendChild(rootnode);

                XmlNode childnode;

                // MODEL must stay the first child, because Open_Configuration rejects any file
                // whose first element is not a matching MODEL.
                childnode = xmldoc.CreateElement("MODEL");
                childnode.InnerText = DeviceModel.ToString();
                rootnode.AppendChild(childnode);

                childnode = xmldoc.CreateElement("DESCRIPTOR");
                childnode.InnerText = Transmitter.Descriptor;
                rootnode.AppendChild(childnode);

                childnode = xmldoc.CreateElement("TIMEREFRESH");
                // Numbers use ToString() with the current culture, and Open_Configuration parses
                // them with the current culture too.
                childnode.InnerText = Transmitter.Refresh_Time.ToString();
                rootnode.AppendChild(childnode);

                childnode = xmldoc.CreateElement("SENSORTYPE");
                // Stored as the enum member's name, for example "PT100". Open_Configuration maps
                // it back by position in Enum.GetNames. Sensor_Family itself is not saved.
                childnode.InnerText = Transmitter.Sensor_Type.ToString();
                rootnode.AppendChild(childnode);

                XmlNode childnode2 = xmldoc.CreateElement("WIRES");

                XmlNode childnode3 = xmldoc.CreateElement("WIRESRESIST");

                // LINEAR_RESISTANCE takes its wires count and resistance from Linear. Every other
                // type, including the other linear inputs, takes them from RTD.
                if (Transmitter.Sensor_Type == Sensor_Types.LINEAR_RESISTANCE)
                {
                    childnode2.InnerText = Transmitter.Linear.Number_Wires.ToString();
                    rootnode.AppendChild(childnode2);

                    childnode3.InnerText = Transmitter.Linear.Cable_Resistance.ToString();
                    rootnode.AppendChild(childnode3);
                }
                else if (Transmitter.Sensor_Type == Sensor_Types.PT100 || Transmitter.Sensor_Type == Sensor_Types.PT500 || Transmitter.Sensor_Type == Sensor_Types.PT1000)
                {
                    childnode2.InnerText = Transmitter.RTD.Wires_Number.ToString();
                    rootnode.AppendChild(childnode2);

                    childnode3.InnerText = Transmitter.RTD.Resistance_Comp.ToString();
                    rootnode.AppendChild(childnode3);
                }
                else
                {
                    childnode2.InnerText = Transmitter.RTD.Wires_Number.ToString();
                    rootnode.AppendChild(childnode2);

                    childnode3.InnerText = Transmitter.RTD.Resistance_Comp.ToString();
                    rootnode.AppendChild(childnode3);
                }

                childnode = xmldoc.CreateElement("TEMPMAX");
                // For the LINEAR family, TEMPMAX and TEMPMIN hold Linear's float range; otherwise
                // they hold the Int16 temperatures. Open_Configuration parses both elements as
                // Int16.
                childnode.InnerText = (Transmitter.Sensor_Family == Sensor_Family.LINEAR ? Transmitter.Linear.Maximum : Transmitter.Temp_Max).ToString();
                rootnode.AppendChild(childnode);

                childnode = xmldoc.CreateElement("TEMPMIN");
                childnode.InnerText = (Transmitter.Sensor_Family == Sensor_Family.LINEAR ? Transmitter.Linear.Minimum : Transmitter.Temp_Min).ToString();
                rootnode.AppendChild(childnode);

                childnode = xmldoc.CreateElement("CURRMIN");
                childnode.InnerText = Transmitter.Curr_Min.ToString();
                rootnode.AppendChild(childnode);

                childnode = xmldoc.CreateElement("CURRMAX");
                childnode.InnerText = Transmitter.Curr_Max.ToString();
                rootnode.AppendChild(childnode);

                childnode = xmldoc.CreateElement("CURROFFSET");
                childnode.InnerText = Transmitter.Current_Offset.ToString();
                rootnode.AppendChild(childnode);

                childnode = xmldoc.CreateElement("INVERTOUT");
                // Booleans are written as "TRUE" or "FALSE". Open_Configuration compares the
                // upper-cased text with "TRUE", so any other text reads as false.
                childnode.InnerText = Transmitter.InvertOutput.ToString().ToUpper();
                rootnode.AppendChild(childnode);

                childnode = xmldoc.CreateElement("CURRLIMITUP");
                childnode.InnerText = Transmitter.Curr_Out_Upper_Limit.ToString();
                rootnode.AppendChild(childnode);

                childnode = xmldoc.CreateElement("CURRLIMITDOWN");
                childnode.InnerText = Transmitter.Curr_Out_Lower_Limit.ToString();
                rootnode.AppendChild(childnode);

                childnode = xmldoc.CreateElement("CURRERRORDOWN");
                childnode.InnerText = Transmitter.Curr_Out_Lower_Error.ToString();
                rootnode.AppendChild(childnode);

                childnode = xmldoc.CreateElement("CURRERRORUP");
                childnode.InnerText = Transmitter.Curr_Out_Upper_Error.ToString();
                rootnode.AppendChild(childnode);

                childnode = xmldoc.CreateElement("NAMUR");
                childnode.InnerText = Transmitter.NAMUR_Activate.ToString().ToUpper();
                rootnode.AppendChild(childnode);
                #endregion

                // Overwrites any existing file at filePath.
                xmldoc.Save(filePath);

                return Func_Return.FILE_SAVED;
            }
            catch (Exception exp)
            {
                System.Windows.Forms.MessageBox.Show(exp.ToString(), "Exception", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
                return Func_Return.EXCEPTION;
            }
        }

        /// <summary>
        /// Checks that the file starts with a MODEL element naming DeviceModel, then copies each
        /// recognised element into the caller's struct. Fields without an element keep their
        /// previous values. Because the struct is passed by ref, an exception midway leaves the
        /// earlier assignments in place.
        /// </summary>
        public Func_Return Open_Configuration(ref Univ_Trans_001 Transmitter, String filePath, Device_Models DeviceModel)
        {
            try
            {
                // Stays false unless the first child is a MODEL element whose text matches.
                Boolean modelFound = false;

                #region XML CHECK
                XmlDocument xmldoc = new XmlDocument();
                // With no resolver, external DTDs or entities referenced by the file are not
                // fetched during Load.
                xmldoc.XmlResolver = null;
                xmldoc.Load(filePath);
                XmlElement rootelement = xmldoc.DocumentElement;

                foreach (XmlElement element in rootelement)
                {
                    if (element.Name == "MODEL")
                    {
                        if (element.InnerText == DeviceModel.ToString())
                        {
                            modelFound = true;
                            break;
                        }
                    }
                    // This test sits inside the loop, right after the MODEL check, so it runs on
                    // the first child. Unless that first element is a MODEL with matching text,
                    // the method returns MODEL_NOT_SUPPORTED at once.
                    if (modelFound == false)
                        return Func_Return.MODEL_NOT_SUPPORTED;
                }
                #endregion

                #region XML LOAD
                // Second pass over all children. Element order no longer matters, and a repeated
                // element's last value wins.
                foreach (XmlElement element in rootelement)
                {
                    if (element.Name == "DESCRIPTOR")
                    {
                        Transmitter.Descriptor = element.InnerText;
                    }
                    if (element.Name == "TIMEREFRESH")
                    {
                        Transmitter.Refresh_Time = Convert.ToUInt16(element.InnerText);
                    }
                    if (element.Name == "SENSORTYPE")
                    {
                        // Enum.GetNames returns names sorted by their values, and each index below
                        // assigns a fixed member. The mapping therefore depends on Sensor_Types'
                        // values sorting in this order, from NONE first to LINEAR_0_1V twentieth.
                        // Text that matches no index gives NONE.
                        String[] sensors = Enum.GetNames(typeof(Sensor_Types));

                        if (element.InnerText == sensors[0x00])
                        {
                            Transmitter.Sensor_Type = Sensor_Types.NONE;
                        }
                        else if (element.InnerText == sensors[0x01])
                        {
                            Transmitter.Sensor_Type = Sensor_Types.THERMOCOUPLE_K;
                        }
                        else if (element.InnerText == sensors[0x02])
                        {
                            Transmitter.Sensor_Type = Sensor_Types.THERMOCOUPLE_J;
                        }
                        else if (element.InnerText == sensors[0x03])
                        {
                            Transmitter.Sensor_Type = Sensor_Types.THERMOCOUPLE_B;
                        }
                        else if (element.InnerText == sensors[0x04])
                        {
                            Transmitter.Sensor_Type = Sensor_Types.THERMOCOUPLE_E;
                        }
                        else if (element.InnerText == sensors[0x05])
                        {
                            Transmitter.Sensor_Type = Sensor_Types.THERMOCOUPLE_N;
                        }
                        else if (element.InnerText == sensors[0x06])
                        {
                            Transmitter.Sensor_Type = Sensor_Types.THERMOCOUPLE_R;
                        }
                        else if (element.InnerText == sensors[0x07])
                        {
                            Transmitter.Sensor_Type = Sensor_Types.THERMOCOUPLE_S;
                        }
                        else if (element.InnerText == sensors[0x08])
                        {
                            Transmitter.Sensor_Type = Sensor_Types.THERMOCOUPLE_T;
                        }
                        else if (element.InnerText == sensors[0x09])
                        {
                            Transmitter.Sensor_Type = Sensor_Types.PT100;
                        }
                        else if (element.InnerText == sensors[0x0A])
                        {
                            Transmitter.Sensor_Type = Sensor_Types.PT500;
                        }
                        else if (element.InnerText == sensors[0x0B])
                        {
                            Transmitter.Sensor_Type = Sensor_Types.PT1000;
                        }
                        else if (element.InnerText == sensors[0x0C])
                        {
                            Transmitter.Sensor_Type = Sensor_Types.NI100;
                        }
                        else if (element.InnerText == sensors[0x0D])
                        {
                            Transmitter.Sensor_Type = Sensor_Types.NI500;
                        }
                        else if (element.InnerText == sensors[0x0E])
                        {
                            Transmitter.Sensor_Type = Sensor_Types.NI1000;
                        }
                        else if (element.InnerText == sensors[0x0F])
                        {
                            Transmitter.Sensor_Type = Sensor_Types.PTC;
                        }
                        else if (element.InnerText == sensors[0x10])
                        {
                            Transmitter.Sensor_Type = Sensor_Types.NTC;
                        }
                        else if (element.InnerText == sensors[0x11])
                        {
                            Transmitter.Sensor_Type = Sensor_Types.LINEAR_MV;
                        }
                        else if (element.InnerText == sensors[0x12])
                        {
                            Transmitter.Sensor_Type = Sensor_Types.LINEAR_RESISTANCE;
                        }
                        else if (element.InnerText == sensors[0x13])
                        {
                            Transmitter.Sensor_Type = Sensor_Types.LINEAR_0_1V;
                        }
                        else
                        {
                            Transmitter.Sensor_Type = Sensor_Types.NONE;
                        }
                    }
                    if (element.Name == "WIRES")
                    {
                        // Index 0 gives TWO_WIRES and index 1 gives THREE_WIRES; any other text,
                        // unknown text included, gives FOUR_WIRES. Both RTD and Linear receive the
                        // value.
                        String[] wires = Enum.GetNames(typeof(Number_Wires));
                        if (element.InnerText == wires[0x00])
                        {
                            Transmitter.RTD.Wires_Number = Number_Wires.TWO_WIRES;
                            Transmitter.Linear.Number_Wires = Number_Wires.TWO_WIRES;

                        }
                        else if (element.InnerText == wires[0x01])
                        {
                            Transmitter.RTD.Wires_Number = Number_Wires.THREE_WIRES;
                            Transmitter.Linear.Number_Wires = Number_Wires.THREE_WIRES;
                        }
                        else
                        {
                            Transmitter.RTD.Wires_Number = Number_Wires.FOUR_WIRES;
                            Transmitter.Linear.Number_Wires = Number_Wires.FOUR_WIRES;
                        }
                    }
                    if (element.Name == "WIRESRESIST")
                    {
                        // The same resistance goes into both sub-structs, parsed as a decimal and
                        // then narrowed to float.
                        Transmitter.Linear.Cable_Resistance = (float)Convert.ToDecimal(element.InnerText);
                        Transmitter.RTD.Resistance_Comp = (float)Convert.ToDecimal(element.InnerText);
                    }
                    if (element.Name == "TEMPMAX")
                    {
                        // Parsed as Int16 and also copied into Linear's range, so both views hold
                        // the same limits after loading.
                        Transmitter.Temp_Max = Convert.ToInt16(element.InnerText);
                        Transmitter.Linear.Maximum = Transmitter.Temp_Max;
                    }
                    if (element.Name == "TEMPMIN")
                    {
                        Transmitter.Temp_Min = Convert.ToInt16(element.InnerText);
                        Transmitter.Linear.Minimum = Transmitter.Temp_Min;
                    }
                    if (element.Name == "CURRMIN")
                    {
                        // Byte parse: values outside 0 to 255 throw and end in the catch, which
                        // returns EXCEPTION.
                        Transmitter.Curr_Min = Convert.ToByte(element.InnerText);
                    }
                    if (element.Name == "CURRMAX")
                    {
                        Transmitter.Curr_Max = Convert.ToByte(element.InnerText);
                    }
                    if (element.Name == "CURROFFSET")
                    {
                        // Signed byte parse, range -128 to 127.
                        Transmitter.Current_Offset = Convert.ToSByte(element.InnerText);
                    }
                    if (element.Name == "INVERTOUT")
                    {
                        // The upper-casing makes the match case-insensitive, so "true", "True" and
                        // "TRUE" all set the flag.
                        if (element.InnerText.ToUpper() == "TRUE")
                            Transmitter.InvertOutput = true;
                        else
                        {
                            Transmitter.InvertOutput = false;
                        }
                    }
                    if (element.Name == "CURRLIMITUP")
                    {
                        Transmitter.Curr_Out_Upper_Limit = Convert.ToByte(element.InnerText);
                    }
                    if (element.Name == "CURRLIMITDOWN")
                    {
                        Transmitter.Curr_Out_Lower_Limit = Convert.ToByte(element.InnerText);
                    }
                    if (element.Name == "CURRERRORDOWN")
                    {
                        Transmitter.Curr_Out_Lower_Error = Convert.ToByte(element.InnerText);
                    }
                    if (element.Name == "CURRERRORUP")
                    {
                        Transmitter.Curr_Out_Upper_Error = Convert.ToByte(element.InnerText);
                    }
                    if (element.Name == "NAMUR")
                    {
                        if (element.InnerText.ToUpper() == "TRUE")
                            Transmitter.NAMUR_Activate = true;
                        else
                            Transmitter.NAMUR_Activate = false;

                    }
                }
                // Reached even when the file held no recognised element besides MODEL. The struct
                // is then unchanged.
                return Func_Return.FILE_OPENED;
                #endregion
            }
            catch (Exception exp)
            {
                // Shows the full exception text, stack trace included, in a plain box.
                System.Windows.Forms.MessageBox.Show(exp.ToString());
                return Func_Return.EXCEPTION;
            }
        }

        #endregion
    }
}

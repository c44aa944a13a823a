/*
 * Builds and reads the XML files that hold default serial-port settings, a table of device command
 * frames and the interface texts for each language, and talks to a device over a serial port using
 * those frames. The constructor rebuilds any file whose VERSION differs from the running product
 * version, then loads the chosen language. Each device operation looks up its frame template by
 * enum name in the settings file, adds a payload and a two-byte sum, and passes the frame to
 * Send_Command_to_Device, which opens the port, retries and checks the sum of the reply. Replies
 * arrive through an event that appends to a shared string, and that method clears the string
 * before every attempt.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Ports;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using System.Windows.Media.Effects;
using System.Xml;
using System.Diagnostics;
using System.Reflection;
using My_Serial_Port;

namespace WIRELESS_SERIAL
{
    /// <summary>
    /// The only state kept between calls is the serial port wrapper, the reply string, the selected
    /// language and the last command looked up; every file read loads the XML from disk again, so
    /// edits made to the files while the program runs are seen on the next call.
    /// Enter_Configuration_Mode is the only method here that writes the port name, baud rate and
    /// parity into the serial port library's settings, and every later send reads those settings
    /// back.
    /// </summary>
    public class WIRELESS_SERIAL_Functions
    {
        /// <summary>
        /// Each member name must match, character for character, an element name under COMMANDS in
        /// the settings file, because Get_Command_Info finds the frame through Name.ToString(). If
        /// a member is renamed without renaming the element, the lookup returns an empty
        /// Command_struct.
        /// </summary>
        public enum Command_Names
        {
            ENTER_CONFIG,
            SET_TIME_REFRESH,
            SET_COMBINATION,
            EXIT_CONFIG,
            WRITE_RF_MODULE,
            READ_RF_MODULE,
            GET_MODEL,
            GET_FW_VERSION,
            GET_HW_VERSION,
            GET_SERIAL_NUMBER,
            SET_SERIAL_NUMBER,
            GET_WN_ID,
            SET_WN_ID,
            SET_WN_CHANNEL,
            GET_WN_CHANNEL,
            SET_RF_POWER,
            SET_RF_DATA_RATE,
            GET_OPERATION_MODE,
            SET_OPERATION_MODE,
            GET_SERIAL_CONFIG,
            SET_SERIAL_CONFIG,
            SET_HW_VERSION,
        };

        /// <summary>
        /// Holds one command as loaded from the settings file: the frame bytes, the wait for a
        /// reply on each attempt, and how many times Send_Command_to_Device sends the frame. A
        /// default instance has null bytes and zero retries, and this is what Get_Command_Info
        /// returns when the name is not found.
        /// </summary>
        public struct Command_struct
        {
            /// <summary>
            /// For commands that carry a payload, the settings file stores only the first two
            /// bytes. The set methods copy them into a longer buffer, append the payload and let
            /// CalculateCHK fill the last two bytes.
            /// </summary>
            public byte[] Command_bytes;
            public int Timeout;           //in milliseconds
            /// <summary>
            /// Counts total send attempts, not extra attempts: with 3 the frame is sent up to three
            /// times, and with 0 it is never sent and Send_Command_to_Device returns the one-byte
            /// failure array.
            /// </summary>
            public int Retries;
        };

        /// <summary>
        /// getFW_Version fills this from three single reply bytes, so each part lies in 0 to 255.
        /// All three parts are zero when the read fails.
        /// </summary>
        public struct FWVersionStruct
        {
            public ushort Major;
            public ushort Minor;
            public ushort Revision;
        }

        /// <summary>
        /// getHW_Version fills this from reply bytes 2 and 3, and both parts are zero on failure.
        /// setHWVersion takes the same two values as bytes, so they also stay within 0 to 255.
        /// </summary>
        public struct HWVersionStruct
        {
            public ushort Major;
            public ushort Minor;
        }

        /// <summary>
        /// Decoded form of the serial interface settings reported by the device.
        /// getSerialPortConfig sets status to true only when all three reply codes were recognised,
        /// and setSerialPortConfig ignores status when it encodes the struct.
        /// </summary>
        public struct SerialConfigStruct
        {
            public int Baudrate;
            /// <summary>
            /// Parity.Mark here marks an unrecognised parity code from the device rather than a
            /// real setting; in the other direction, setSerialPortConfig sends Mark with the code
            /// it uses for None.
            /// </summary>
            public System.IO.Ports.Parity parity;
            /// <summary>
            /// StopBits.None likewise marks an unrecognised stop-bit code. setSerialPortConfig
            /// leaves the stop-bit byte at zero for any value other than One or Two.
            /// </summary>
            public System.IO.Ports.StopBits stopBits;
            public bool status;
        }

        /// <summary>
        /// Device role used by the operation-mode getter and setter. The numeric values equal the
        /// wire codes 0x01 and 0x02, but both methods map them with explicit branches, so changing
        /// a value here does not change what is sent or how a reply is read.
        /// </summary>
        public enum deviceProfile
        {
            /// <summary>
            /// none is returned for any unrecognised mode code. setRemoteDeviceOperationMode
            /// refuses it: the method sends nothing and returns false.
            /// </summary>
            none = 0,
            gateway = 1,
            repeater = 2,
        }

        /***********************************************************************/
        /* Declaration attributes                                              */
        /***********************************************************************/
        #region Declaration attributes

        //
        private const int MAX_MEASURES = 5;

        //Command message structure
        private const int NUM_BYTES_START = 1;
        private const int NUM_BYTES_CMD = 1;
        private const int NUM_BYTES_PAYLOAD = 1;
        private const int NUM_BYTES_CHK = 1;

        //RF Field List
        private const byte RF_UNIQUE_ID_ADD_0 = 0x2d;
        private const byte RF_UNIQUE_ID_ADD_1 = 0x2e;
        private const byte RF_UNIQUE_ID_ADD_2 = 0x2f;
        private const byte RF_UNIQUE_ID_ADD_3 = 0x30;
        private const byte RF_SYSTEM_ID_ADD_0 = 0x31;
        private const byte RF_SYSTEM_ID_ADD_1 = 0x32;
        private const byte RF_SYSTEM_ID_ADD_2 = 0x33;
        private const byte RF_SYSTEM_ID_ADD_3 = 0x34;
        private const byte RF_WIRELESS_CHANNEL = 0X00;
        /// <summary>
        /// RF_WIRELESS_POWER and RF_WIRELESS_DATA_RATE go out as byte 2 of a WRITE_RF_MODULE frame
        /// to pick which module field byte 3 sets. setWirelessNetworkChannel uses them in that
        /// order, power first and then data rate.
        /// </summary>
        private const byte RF_WIRELESS_POWER = 0x01;
        private const byte RF_WIRELESS_DATA_RATE = 0x02;

        /// <summary>
        /// Equals uint.MaxValue, 2^32 − 1 = 4294967295, the largest value that fits in the four
        /// payload bytes the serial-number and network-ID setters send.
        /// </summary>
        public const uint MAX_UINT32 = 4294967295u;

        //Files
        private string Model = "WIRELESS_SERIAL";
        /// <summary>
        /// The constructor builds the four paths once, from the executable's directory, Model and a
        /// suffix, so with the default Model the settings file is WIRELESS_SERIAL_Settings.xml next
        /// to the executable.
        /// </summary>
        private string Settings_File_path;
        private string English_File_path;
        private string Portugues_File_path;
        private string Spanish_File_path;
        private string Settings_file = "_Settings.xml";
        /// <summary>
        /// Get_Translation_Phrase does not use these fields. It builds the name again as Model +
        /// "_" + upper-cased Language_Selected + ".xml", so each language suffix must equal "_"
        /// plus an upper-cased language name: "Português" becomes PORTUGUÊS and loads
        /// WIRELESS_SERIAL_PORTUGUÊS.xml.
        /// </summary>
        private string English_file = "_ENGLISH.xml";
        private string Portugues_file = "_PORTUGUÊS.xml";
        private string Spanish_file = "_ESPAÑOL.xml";
        private string appPath;
        /// <summary>
        /// Product version of the running assembly, written into the VERSION element of each
        /// generated file. A file whose VERSION differs is deleted and rebuilt, which also discards
        /// any values changed in it since it was written.
        /// </summary>
        private string AssemblyVersion;

        //public attributes
        public string Language_Selected;

        //Tool Tip
        private int ToolTip_delay = 300;                
        /// <summary>
        /// Both tooltip values are in milliseconds: Add_ToolTip waits ToolTip_delay (300) before
        /// showing a tooltip and keeps it on screen for ToolTip_duration (5000).
        /// </summary>
        private int ToolTip_duration = 5000;           

        //Serial Port
        My_Serial_Port_conf Serial_Port = new My_Serial_Port_conf();
        /// <summary>
        /// Reply bytes stored as characters. Serial_Port_ReceivedMessage appends to it and
        /// Send_Command_to_Device empties it before every send, so data received before a send is
        /// not counted as that send's reply.
        /// </summary>
        private string message_received;
        
        //Command Frame
        public uint COMM_PERIOD_MAX = 43200; //==12h

        //Commands structure
        private Command_struct command = new Command_struct();

        //Internal Diagnostic Functions
        private byte[] INTERNAL_TEST = { 0x3A, 0x12, 0x28, 0x6F, 0x29, 0x20, 0x2B, 0x20, 0x2E, 0x7C, 0x2E, 0x20, 0x3D, 0x20, 0x3A, 0x29, 0x20, 0x23, 0x00, 0x00 }; //2 bytes of chk missing



        /// <summary>
        /// The three 868 MHz tables are parallel, and setWirelessNetworkChannel indexes them by
        /// channel − 1: the channel table gives the byte sent, and the power and data-rate tables
        /// give the values written right after it. They must keep the same length, and
        /// getMinimumWirelessChannel and getMaximumWirelessChannel read the first and last channel
        /// entries, 1 and 16.
        /// </summary>
        public ushort[] RF_CHANNELS_868HP = new ushort[16] { 1,2,3,4,5,6,7,8,9,10,11,12,13,14,15,16 };
        /// <summary>
        /// Power value for each channel, written with RF_WIRELESS_POWER: channel 13 (index 12) gets
        /// 5 and every other channel gets 4.
        /// </summary>
        public ushort[] RF_CHANNELS_POWER_868HP = new ushort[16] { 4,4,4,4,4,4,4,4,4,4,4,4,5,4,4,4 };
        /// <summary>
        /// Data-rate value for each channel, written with RF_WIRELESS_DATA_RATE: channel 1 (index
        /// 0) gets 3, channel 2 gets 5, and channel 13 gets 5.
        /// </summary>
        public ushort[] RF_CHANNELS_DATA_RATE_868HP = new ushort[16] { 3, 5, 5, 5, 5, 3, 3, 5, 5, 5, 5, 3, 5, 3, 5, 3 };
        
        //2.4GHz
        public ushort[] RF_CHANNELS_24GHz = new ushort[16] { 23, 24, 25, 48, 49, 51, 74, 75, 76, 77, 78, 79, 80, 81, 82, 83 };
        public ushort[] RF_CHANNELS_POWER_24GHz = new ushort[16] { 4,4,4,4,4,4,4,4,4,4,4,4,4,4,4,4 };
        public ushort[] RF_CHANNELS_DATA_RATE_24GHz = new ushort[16] { 5, 5, 5, 5, 5, 5, 5, 5, 5, 5, 5, 5, 5, 5, 5, 5 };

        //915MHz
        public ushort[] RF_CHANNELS_915MHz = new ushort[] { 1,   2,   3,   4,   5,   6,   7,   8,   9,  10 ,
                                                   11,  12,  13,  14,  15,  16,  17,  18,  19,  20 ,
                                                   21,  22,  23,  24,  25,  26,  27,  28,  29,  30 ,
                                                   31,  32,  33,  34,  35,  36,  37,  38,  39,  40 ,
                                                   41,  42,  43,  44,  45,  46,  47,  48,  49,  50  };

        /// <summary>
        /// Needs one entry for each entry of RF_CHANNELS_915MHz (50 in all), because
        /// setWirelessNetworkChannel indexes all three 915 MHz tables with the same channel − 1.
        /// </summary>
        public ushort[] RF_CHANNELS_POWER_915MHz = new ushort[] { 5, 5, 5, 5, 5, 5, 5, 5, 5, 5,
                                                                  5, 5, 5, 5, 5, 5, 5, 5, 5, 5,
                                                                  5, 5, 5, 5, 5, 5, 5, 5, 5, 5,
                                                                  5, 5, 5, 5, 5, 5, 5, 5, 5, 5,
                                                                  5, 5, 5, 5, 5, 5, 5, 5, 5, 5  };
        
        

        /// <summary>
        /// Data-rate table for 915 MHz, read at the same channel − 1 index. Every entry is 5, so
        /// every 915 MHz channel is written with data rate 5.
        /// </summary>
        public ushort[] RF_CHANNELS_DATA_RATE_915MHz = new ushort[]{  5, 5, 5, 5, 5, 5, 5, 5, 5, 5,
                                                                  5, 5, 5, 5, 5, 5, 5, 5, 5, 5,
                                                                  5, 5, 5, 5, 5, 5, 5, 5, 5, 5,
                                                                  5, 5, 5, 5, 5, 5, 5, 5, 5, 5,
                                                                  5, 5, 5, 5, 5, 5, 5, 5, 5, 5  };
        
        #endregion 

        /***********************************************************************/
        /* Constructor                                                         */
        /***********************************************************************/
        #region Constructor

        public WIRELESS_SERIAL_Functions()
        {
            // The version is read first because every Create_*_File call below compares it with
            // the VERSION stored in its file. After that the order matters: the paths are built
            // from the directory of the running executable (MainModule.FileName), not from the
            // working directory, then the files are created, the receive event is wired up, and
            // Get_Language_Selected runs last because it needs the settings file to exist. File
            // errors inside the Create methods show a message box instead of stopping
            // construction.
            Assembly assembly = Assembly.GetExecutingAssembly();
            FileVersionInfo fvi = FileVersionInfo.GetVersionInfo(assembly.Location);
            // ProductVersion comes from the file's version resource. It is the string compared
            // with, and written to, the VERSION element of each XML file.
            AssemblyVersion = fvi.ProductVersion;

            //Get the application path
            appPath = Path.GetDirectoryName(Process.GetCurrentProcess().MainModule.FileName);
            //Configure the path of the files
            Settings_File_path = appPath + "\\" + Model + Settings_file;
            English_File_path = appPath + "\\" + Model + English_file;
            Portugues_File_path = appPath + "\\" + Model + Portugues_file;
            Spanish_File_path = appPath + "\\" + Model + Spanish_file;
            //Check if the files exist and are not corrupted. If not, create new ones.
            Create_Settings_File(Settings_File_path);
            Create_English_File(English_File_path);
            Create_Portuguese_File(Portugues_File_path);
            Create_Spanish_File(Spanish_File_path);

            //Attach the serial read to a local function
            Serial_Port.ReceivedMessage += new My_Serial_Port_conf.ReceivedMessage_Serial(Serial_Port_ReceivedMessage);

            // The receive handler is attached just above, so from then on every chunk the serial
            // library reports is appended to message_received. This line reads LANG_CHOSEN from
            // the settings file, which is ENGLISH in a freshly built file.
            Language_Selected = Get_Language_Selected();
        }

        //Serial Port received message event handler
        private void Serial_Port_ReceivedMessage(string message)
        {
            // Appends rather than replaces because a reply can arrive in several chunks.
            // Send_Command_to_Device tests the length and the first characters of the whole string
            // to decide when the frame is complete.
            message_received += message;
        }

        #endregion

        /***********************************************************************/
        /* Files & Serial Port management functions                            */
        /***********************************************************************/
        #region Files & Serial Port management functions

        private void Create_Settings_File(string FileName)
        {
            // The settings file is rebuilt only when it is missing or its VERSION differs from
            // AssemblyVersion. Get_Version_File returns "NONE" or "ERROR" for a file that has no
            // version or fails to load, and those values give the mismatch that triggers a
            // rebuild. A rebuild writes defaults: LANG_CHOSEN back to ENGLISH, port COM1 at 1200
            // baud, and the command table below. Any exception, including a failed delete or save,
            // is shown in a message box and not rethrown.
            try
            {
                //File uploading
                if (File.Exists(FileName))
                {
                    if (AssemblyVersion == Get_Version_File(FileName))
                        return;
                    File.Delete(FileName);
                }

                XmlDocument doc = new XmlDocument();

                //xml declaration is recommended, but not mandatory
                XmlNode xmldecl;
                xmldecl = doc.CreateXmlDeclaration("1.0", "UTF-16", null);

                //create the root element
                XmlNode rootNode;
                // The declaration is appended before the root element because an XML document
                // allows it only as its first node.
                doc.AppendChild(xmldecl);
                rootNode = doc.CreateElement("ROOT");
                doc.AppendChild(rootNode);

                // VERSION must be a direct child of ROOT, because Get_Version_File looks only at
                // the root's children.
                XmlNode versionNode = doc.CreateElement("VERSION");
                versionNode.InnerText = AssemblyVersion;
                rootNode.AppendChild(versionNode);

                //Languages -----------------------------
                XmlNode langsNode = doc.CreateElement("LANGUAGES");
                rootNode.AppendChild(langsNode);
                XmlNode langNode1 = doc.CreateElement("LANGUAGE_1");
                langNode1.InnerText = "ENGLISH";
                langsNode.AppendChild(langNode1);

                XmlNode chosenLang = doc.CreateElement("LANG_CHOSEN");
                // LANG_CHOSEN starts as the only entry under LANGUAGES, ENGLISH, in upper case.
                // Get_Language_Selected returns it as stored, and Get_Translation_Phrase
                // upper-cases it again when it builds the file name.
                chosenLang.InnerText = langNode1.InnerText;
                rootNode.AppendChild(chosenLang);

                //Serial Port
                XmlNode serialPort = doc.CreateElement("SERIAL_PORT");
                // Copy_Serial_Settings reads every child of this element except NAME. The values
                // are stored as text, so BAUDRATE, DATABITS and the two timeouts must stay
                // parseable as integers, or the whole copy is skipped.
                rootNode.AppendChild(serialPort);

                // The port name actually used for sends is the one Enter_Configuration_Mode writes
                // into the serial library's settings, not this default.
                XmlNode serialPortName = doc.CreateElement("NAME");
                serialPortName.InnerText = "COM1";
                serialPort.AppendChild(serialPortName);
                XmlNode serialDataBits = doc.CreateElement("DATABITS");
                serialDataBits.InnerText = "8";
                serialPort.AppendChild(serialDataBits);
                XmlNode serialBaudrate = doc.CreateElement("BAUDRATE");
                // 1200 baud, 8 data bits, no parity and two stop bits are the defaults that
                // Copy_Serial_Settings would push to the serial library. Enter_Configuration_Mode
                // later replaces the baud rate, the parity and the stop bits.
                serialBaudrate.InnerText = "1200";
                serialPort.AppendChild(serialBaudrate);
                XmlNode serialParity = doc.CreateElement("PARITY");
                serialParity.InnerText = "NONE";
                serialPort.AppendChild(serialParity);
                XmlNode serialStopBits = doc.CreateElement("STOP_BITS");
                serialStopBits.InnerText = "2";
                serialPort.AppendChild(serialStopBits);
                XmlNode serialWriteTimeout = doc.CreateElement("WRITETIMEOUT");
                serialWriteTimeout.InnerText = "1000";
                serialPort.AppendChild(serialWriteTimeout);
                XmlNode serialReadTimeout = doc.CreateElement("READTIMEOUT");
                serialReadTimeout.InnerText = "1000";
                serialPort.AppendChild(serialReadTimeout);
                XmlNode serialHandShake = doc.CreateElement("HANDSHAKE");
                serialHandShake.InnerText = "None";
                serialPort.AppendChild(serialHandShake);

                // Commands
                XmlNode commands = doc.CreateElement("COMMANDS");
                // Each command element must hold COMMAND, TIMEOUT and RETRIES in exactly this
                // order, because Get_Command_Info reads them by child position 0, 1 and 2, not by
                // name. COMMAND is the frame as hexadecimal bytes separated by semicolons, TIMEOUT
                // is the wait per attempt in milliseconds, and RETRIES is the number of attempts.
                rootNode.AppendChild(commands);

                //ENTER CONFIG
                XmlNode command1 = doc.CreateElement("ENTER_CONFIG");
                commands.AppendChild(command1);
                // The fixed four-byte frames already end in their two-byte sum, low byte first, in
                // the same layout CalculateCHK writes: 0x3A + 0x01 = 0x3B gives 3B;00. These
                // frames are sent exactly as stored.
                byte[] bytes = { 0x3A, 0x01, 0x3B, 0x00 };
                XmlNode bytes1 = doc.CreateElement("COMMAND");
                // Convert_ByteArray2String turns {0x3A, 0x01, 0x3B, 0x00} into "3A;01;3B;00", the
                // format ConvertCommand2ByteArray parses back.
                bytes1.InnerText = Convert_ByteArray2String(bytes);
                command1.AppendChild(bytes1);
                // With TIMEOUT 2000 and RETRIES 3, each attempt waits about 2010 ms, so entering
                // configuration mode can take about 6 s before Enter_Configuration_Mode reports
                // failure.
                XmlNode timeout1 = doc.CreateElement("TIMEOUT");
                timeout1.InnerText = "2000"; //2seconds
                command1.AppendChild(timeout1);
                XmlNode retries1 = doc.CreateElement("RETRIES");
                retries1.InnerText = "3";
                command1.AppendChild(retries1);

                //SET_TIME
                command1 = doc.CreateElement("SET_TIME_REFRESH");
                commands.AppendChild(command1);
                // A two-byte entry holds only the start byte and the command byte. A method that
                // sends one of these builds a longer buffer, adds the payload and computes the sum
                // at run time. SET_TIME_REFRESH and SET_COMBINATION store the same two bytes.
                byte[] bytes2 = { 0x3A, 0x03 };
                bytes1 = doc.CreateElement("COMMAND");
                bytes1.InnerText = Convert_ByteArray2String(bytes2);
                command1.AppendChild(bytes1);
                timeout1 = doc.CreateElement("TIMEOUT");
                timeout1.InnerText = "1000";
                command1.AppendChild(timeout1);
                retries1 = doc.CreateElement("RETRIES");
                retries1.InnerText = "3";
                command1.AppendChild(retries1);

                //SET_COMBINATION
                command1 = doc.CreateElement("SET_COMBINATION");
                commands.AppendChild(command1);
                byte[] bytes3 = { 0x3A, 0x03 };
                bytes1 = doc.CreateElement("COMMAND");
                bytes1.InnerText = Convert_ByteArray2String(bytes3);
                command1.AppendChild(bytes1);
                timeout1 = doc.CreateElement("TIMEOUT");
                timeout1.InnerText = "1000";
                command1.AppendChild(timeout1);
                retries1 = doc.CreateElement("RETRIES");
                retries1.InnerText = "3";
                command1.AppendChild(retries1);

                //EXIT CONFIG
                command1 = doc.CreateElement("EXIT_CONFIG");
                commands.AppendChild(command1);
                byte[] bytes4 = { 0x3A, 0x02, 0x3C, 0x00 };
                bytes1 = doc.CreateElement("COMMAND");
                bytes1.InnerText = Convert_ByteArray2String(bytes4);
                command1.AppendChild(bytes1);
                timeout1 = doc.CreateElement("TIMEOUT");
                // With 400 ms per attempt and three attempts, ExitConfigurationMode gives up after
                // roughly 1.2 s with no valid reply.
                timeout1.InnerText = "400"; //400ms
                command1.AppendChild(timeout1);
                retries1 = doc.CreateElement("RETRIES");
                retries1.InnerText = "3";
                command1.AppendChild(retries1);

                //Write RF Module
                command1 = doc.CreateElement("WRITE_RF_MODULE");
                // setWirelessNetworkChannel looks up WRITE_RF_MODULE twice, once for power and
                // once for data rate. Byte 2 of its payload selects the module field and byte 3
                // holds the value.
                commands.AppendChild(command1);
                byte[] bytes5 = { 0x3A, 0x05 };
                bytes1 = doc.CreateElement("COMMAND");
                bytes1.InnerText = Convert_ByteArray2String(bytes5);
                command1.AppendChild(bytes1);
                timeout1 = doc.CreateElement("TIMEOUT");
                timeout1.InnerText = "1000"; //1s
                command1.AppendChild(timeout1);
                retries1 = doc.CreateElement("RETRIES");
                retries1.InnerText = "3";
                command1.AppendChild(retries1);

                //Read RF Module
                command1 = doc.CreateElement("READ_RF_MODULE");
                commands.AppendChild(command1);
                byte[] bytes6 = { 0x3A, 0x06 };
                bytes1 = doc.CreateElement("COMMAND");
                bytes1.InnerText = Convert_ByteArray2String(bytes6);
                command1.AppendChild(bytes1);
                timeout1 = doc.CreateElement("TIMEOUT");
                timeout1.InnerText = "300"; //300ms
                command1.AppendChild(timeout1);
                retries1 = doc.CreateElement("RETRIES");
                retries1.InnerText = "3";
                command1.AppendChild(retries1);

                //Write Modbus Config
                command1 = doc.CreateElement("WRITE_MODBUS_CONFIG");
                commands.AppendChild(command1);
                byte[] bytes7 = { 0x3A, 0x07 };
                bytes1 = doc.CreateElement("COMMAND");
                bytes1.InnerText = Convert_ByteArray2String(bytes7);
                command1.AppendChild(bytes1);
                timeout1 = doc.CreateElement("TIMEOUT");
                timeout1.InnerText = "500";
                command1.AppendChild(timeout1);
                retries1 = doc.CreateElement("RETRIES");
                retries1.InnerText = "3";
                command1.AppendChild(retries1);

                //Read Modbus Config
                command1 = doc.CreateElement("READ_MODBUS_CONFIG");
                commands.AppendChild(command1);
                byte[] bytes8 = { 0x3A, 0x08, 0x00, 0x42 };
                bytes1 = doc.CreateElement("COMMAND");
                bytes1.InnerText = Convert_ByteArray2String(bytes8);
                command1.AppendChild(bytes1);
                timeout1 = doc.CreateElement("TIMEOUT");
                timeout1.InnerText = "300";
                command1.AppendChild(timeout1);
                retries1 = doc.CreateElement("RETRIES");
                retries1.InnerText = "3";
                command1.AppendChild(retries1);

                //Read Power Voltage
                command1 = doc.CreateElement("READ_POWER_VOLTAGE");
                commands.AppendChild(command1);
                byte[] bytes9 = { 0x3A, 0x09, 0x00, 0x43 };
                bytes1 = doc.CreateElement("COMMAND");
                bytes1.InnerText = Convert_ByteArray2String(bytes9);
                command1.AppendChild(bytes1);
                timeout1 = doc.CreateElement("TIMEOUT");
                timeout1.InnerText = "300";
                command1.AppendChild(timeout1);
                retries1 = doc.CreateElement("RETRIES");
                retries1.InnerText = "3";
                command1.AppendChild(retries1);

                //Read Internal Temp
                command1 = doc.CreateElement("READ_INTERNAL_TEMP");
                commands.AppendChild(command1);
                byte[] bytes10 = { 0x3A, 0x0A, 0x00, 0x44 };
                bytes1 = doc.CreateElement("COMMAND");
                bytes1.InnerText = Convert_ByteArray2String(bytes10);
                command1.AppendChild(bytes1);
                timeout1 = doc.CreateElement("TIMEOUT");
                timeout1.InnerText = "400";
                command1.AppendChild(timeout1);
                retries1 = doc.CreateElement("RETRIES");
                retries1.InnerText = "3";
                command1.AppendChild(retries1);

                //Read External Temp
                command1 = doc.CreateElement("READ_EXTERNAL_TEMP");
                commands.AppendChild(command1);
                byte[] bytes11 = { 0x3A, 0x0B, 0x00, 0x45 };
                bytes1 = doc.CreateElement("COMMAND");
                bytes1.InnerText = Convert_ByteArray2String(bytes11);
                command1.AppendChild(bytes1);
                timeout1 = doc.CreateElement("TIMEOUT");
                timeout1.InnerText = "400";
                command1.AppendChild(timeout1);
                retries1 = doc.CreateElement("RETRIES");
                retries1.InnerText = "3";
                command1.AppendChild(retries1);

                //Read SERIAL_NUMBER
                command1 = doc.CreateElement("GET_SERIAL_NUMBER");
                // The GET_SERIAL_NUMBER and GET_WN_ID replies are read by their getters as four
                // little-endian bytes starting at index 2.
                commands.AppendChild(command1);
                byte[] bytes12 = { 0x3A, 0x1B, 0x55, 0x00 };
                bytes1 = doc.CreateElement("COMMAND");
                bytes1.InnerText = Convert_ByteArray2String(bytes12);
                command1.AppendChild(bytes1);
                timeout1 = doc.CreateElement("TIMEOUT");
                timeout1.InnerText = "400";
                command1.AppendChild(timeout1);
                retries1 = doc.CreateElement("RETRIES");
                retries1.InnerText = "3";
                command1.AppendChild(retries1);

                //Write SERIAL_NUMBER
                command1 = doc.CreateElement("SET_SERIAL_NUMBER");
                commands.AppendChild(command1);
                byte[] bytes13 = { 0x3A, 0x1C };
                bytes1 = doc.CreateElement("COMMAND");
                bytes1.InnerText = Convert_ByteArray2String(bytes13);
                command1.AppendChild(bytes1);
                // Each attempt waits about 610 ms (61 ticks of 10 ms), so with three attempts
                // setSerialNumber can wait about 1.8 s before it gets the failure array.
                timeout1 = doc.CreateElement("TIMEOUT");
                timeout1.InnerText = "600";
                command1.AppendChild(timeout1);
                retries1 = doc.CreateElement("RETRIES");
                retries1.InnerText = "3";
                command1.AppendChild(retries1);

                //Get Number of Connects
                command1 = doc.CreateElement("GET_NUM_CONNECTS");
                commands.AppendChild(command1);
                byte[] bytes14 = { 0x3A, 0x0C, 0x00, 0x46 };
                bytes1 = doc.CreateElement("COMMAND");
                bytes1.InnerText = Convert_ByteArray2String(bytes14);
                command1.AppendChild(bytes1);
                timeout1 = doc.CreateElement("TIMEOUT");
                timeout1.InnerText = "200";
                command1.AppendChild(timeout1);
                retries1 = doc.CreateElement("RETRIES");
                retries1.InnerText = "3";
                command1.AppendChild(retries1);

                //Get Model
                command1 = doc.CreateElement("GET_MODEL");
                commands.AppendChild(command1);
                byte[] bytes15 = { 0x3A, 0x0D, 0x47, 0x00 };
                bytes1 = doc.CreateElement("COMMAND");
                // Byte 2 of the GET_MODEL reply is the model code that translateCode2DeviceModel
                // maps. With TIMEOUT 200, each attempt waits about 210 ms.
                bytes1.InnerText = Convert_ByteArray2String(bytes15);
                command1.AppendChild(bytes1);
                timeout1 = doc.CreateElement("TIMEOUT");
                timeout1.InnerText = "200";
                command1.AppendChild(timeout1);
                retries1 = doc.CreateElement("RETRIES");
                retries1.InnerText = "3";
                command1.AppendChild(retries1);

                //Get FW Version
                command1 = doc.CreateElement("GET_FW_VERSION");
                commands.AppendChild(command1);
                byte[] bytes16 = { 0x3A, 0x10, 0x4A, 0x00 };
                bytes1 = doc.CreateElement("COMMAND");
                bytes1.InnerText = Convert_ByteArray2String(bytes16);
                command1.AppendChild(bytes1);
                timeout1 = doc.CreateElement("TIMEOUT");
                timeout1.InnerText = "200";
                command1.AppendChild(timeout1);
                retries1 = doc.CreateElement("RETRIES");
                retries1.InnerText = "3";
                command1.AppendChild(retries1);

                //Get HW Version
                command1 = doc.CreateElement("GET_HW_VERSION");
                commands.AppendChild(command1);
                byte[] bytes17 = { 0x3A, 0x21, 0x5B, 0x00 };
                bytes1 = doc.CreateElement("COMMAND");
                bytes1.InnerText = Convert_ByteArray2String(bytes17);
                command1.AppendChild(bytes1);
                timeout1 = doc.CreateElement("TIMEOUT");
                timeout1.InnerText = "200";
                command1.AppendChild(timeout1);
                retries1 = doc.CreateElement("RETRIES");
                retries1.InnerText = "3";
                command1.AppendChild(retries1);

                //Get Wireless Net ID
                command1 = doc.CreateElement("GET_WN_ID");
                commands.AppendChild(command1);
                byte[] bytes18 = { 0x3A, 0x1D, 0x57, 0x00 };
                bytes1 = doc.CreateElement("COMMAND");
                bytes1.InnerText = Convert_ByteArray2String(bytes18);
                command1.AppendChild(bytes1);
                timeout1 = doc.CreateElement("TIMEOUT");
                timeout1.InnerText = "400";
                command1.AppendChild(timeout1);
                retries1 = doc.CreateElement("RETRIES");
                retries1.InnerText = "3";
                command1.AppendChild(retries1);

                //Set Wireless Net ID
                command1 = doc.CreateElement("SET_WN_ID");
                commands.AppendChild(command1);
                byte[] bytes19 = { 0x3A, 0x1E };
                bytes1 = doc.CreateElement("COMMAND");
                bytes1.InnerText = Convert_ByteArray2String(bytes19);
                command1.AppendChild(bytes1);
                timeout1 = doc.CreateElement("TIMEOUT");
                timeout1.InnerText = "600";
                command1.AppendChild(timeout1);
                retries1 = doc.CreateElement("RETRIES");
                retries1.InnerText = "3";
                command1.AppendChild(retries1);

                //Get WIRELESS CHANNEL
                command1 = doc.CreateElement("GET_WN_CHANNEL");
                commands.AppendChild(command1);
                byte[] bytes20 = { 0x3A, 0x1F, 0x59, 0x00 };
                bytes1 = doc.CreateElement("COMMAND");
                bytes1.InnerText = Convert_ByteArray2String(bytes20);
                command1.AppendChild(bytes1);
                timeout1 = doc.CreateElement("TIMEOUT");
                timeout1.InnerText = "400";
                command1.AppendChild(timeout1);
                retries1 = doc.CreateElement("RETRIES");
                retries1.InnerText = "3";
                command1.AppendChild(retries1);

                //Set WIRELESS CHANNEL
                command1 = doc.CreateElement("SET_WN_CHANNEL");
                // SET_WN_CHANNEL is the first of the three frames setWirelessNetworkChannel sends.
                // Its payload holds the channel in bytes 2 and 3.
                commands.AppendChild(command1);
                byte[] bytes21 = { 0x3A, 0x20 };
                bytes1 = doc.CreateElement("COMMAND");
                bytes1.InnerText = Convert_ByteArray2String(bytes21);
                command1.AppendChild(bytes1);
                timeout1 = doc.CreateElement("TIMEOUT");
                timeout1.InnerText = "400";
                command1.AppendChild(timeout1);
                retries1 = doc.CreateElement("RETRIES");
                retries1.InnerText = "3";
                command1.AppendChild(retries1);

                //Set RF Power
                command1 = doc.CreateElement("SET_RF_POWER");
                commands.AppendChild(command1);
                byte[] bytes22 = { 0x3A, 0x33 };
                bytes1 = doc.CreateElement("COMMAND");
                bytes1.InnerText = Convert_ByteArray2String(bytes22);
                command1.AppendChild(bytes1);
                timeout1 = doc.CreateElement("TIMEOUT");
                timeout1.InnerText = "400";
                command1.AppendChild(timeout1);
                retries1 = doc.CreateElement("RETRIES");
                retries1.InnerText = "3";
                command1.AppendChild(retries1);

                //Set RF Data Rate
                command1 = doc.CreateElement("SET_RF_DATA_RATE");
                commands.AppendChild(command1);
                byte[] bytes23 = { 0x3A, 0x34 };
                bytes1 = doc.CreateElement("COMMAND");
                bytes1.InnerText = Convert_ByteArray2String(bytes23);
                command1.AppendChild(bytes1);
                timeout1 = doc.CreateElement("TIMEOUT");
                timeout1.InnerText = "400";
                command1.AppendChild(timeout1);
                retries1 = doc.CreateElement("RETRIES");
                retries1.InnerText = "3";
                command1.AppendChild(retries1);

                //Set OPERATION MODE
                command1 = doc.CreateElement("SET_OPERATION_MODE");
                // SET_OPERATION_MODE carries one payload byte, so setRemoteDeviceOperationMode
                // builds a five-byte frame from it.
                commands.AppendChild(command1);
                byte[] bytes24 = { 0x3A, 0x24 };
                bytes1 = doc.CreateElement("COMMAND");
                bytes1.InnerText = Convert_ByteArray2String(bytes24);
                command1.AppendChild(bytes1);
                timeout1 = doc.CreateElement("TIMEOUT");
                timeout1.InnerText = "400";
                command1.AppendChild(timeout1);
                retries1 = doc.CreateElement("RETRIES");
                retries1.InnerText = "3";
                command1.AppendChild(retries1);

                //Get OPERATION MODE
                command1 = doc.CreateElement("GET_OPERATION_MODE");
                commands.AppendChild(command1);
                byte[] bytes25 = { 0x3A, 0x25, 0x5F, 0x00 };
                bytes1 = doc.CreateElement("COMMAND");
                bytes1.InnerText = Convert_ByteArray2String(bytes25);
                command1.AppendChild(bytes1);
                timeout1 = doc.CreateElement("TIMEOUT");
                timeout1.InnerText = "400";
                command1.AppendChild(timeout1);
                retries1 = doc.CreateElement("RETRIES");
                retries1.InnerText = "3";
                command1.AppendChild(retries1);

                //Get SERIAL CONFIG
                command1 = doc.CreateElement("GET_SERIAL_CONFIG");
                // The GET_SERIAL_CONFIG reply carries the baud, parity and stop-bit codes in bytes
                // 2 to 4, which getSerialPortConfig decodes.
                commands.AppendChild(command1);
                byte[] bytes26 = { 0x3A, 0x5A, 0x94,0x00 };
                bytes1 = doc.CreateElement("COMMAND");
                bytes1.InnerText = Convert_ByteArray2String(bytes26);
                command1.AppendChild(bytes1);
                timeout1 = doc.CreateElement("TIMEOUT");
                timeout1.InnerText = "400";
                command1.AppendChild(timeout1);
                retries1 = doc.CreateElement("RETRIES");
                retries1.InnerText = "3";
                command1.AppendChild(retries1);

                //Set SERIAL CONFIG
                command1 = doc.CreateElement("SET_SERIAL_CONFIG");
                // setSerialPortConfig expands SET_SERIAL_CONFIG into a seven-byte frame with three
                // code bytes; each attempt waits about 810 ms.
                commands.AppendChild(command1);
                byte[] bytes27 = { 0x3A, 0x59 };
                bytes1 = doc.CreateElement("COMMAND");
                bytes1.InnerText = Convert_ByteArray2String(bytes27);
                command1.AppendChild(bytes1);
                timeout1 = doc.CreateElement("TIMEOUT");
                timeout1.InnerText = "800";
                command1.AppendChild(timeout1);
                retries1 = doc.CreateElement("RETRIES");
                retries1.InnerText = "3";
                command1.AppendChild(retries1);

                //Set HW VERSION
                command1 = doc.CreateElement("SET_HW_VERSION");
                // setHWVersion expands SET_HW_VERSION into a six-byte frame that holds major and
                // minor.
                commands.AppendChild(command1);
                byte[] bytes28 = { 0x3A, 0x49 };
                bytes1 = doc.CreateElement("COMMAND");
                bytes1.InnerText = Convert_ByteArray2String(bytes28);
                command1.AppendChild(bytes1);
                timeout1 = doc.CreateElement("TIMEOUT");
                timeout1.InnerText = "800";
                command1.AppendChild(timeout1);
                retries1 = doc.CreateElement("RETRIES");
                retries1.InnerText = "3";
                command1.AppendChild(retries1);

                //Save the document
                doc.Save(FileName);
            }
            catch (Exception ex)
            {
                // Failures while building or saving are reported here and swallowed, so
                // construction continues and later reads of this file fail in their own handlers.
                System.Windows.Forms.MessageBox.Show(ex.Message, "Creating Settings.xml", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Exclamation);
            }
        }

        /// <summary>
        /// Uses the same version check and rebuild as the settings file, but writes a flat list of
        /// text entries directly under ROOT, keyed by element name. Get_Translation_Phrase scans
        /// only the root's direct children, so every key must stay at this level, and a key missing
        /// from the selected language file comes back as an empty string. Line breaks inside the
        /// longer messages are written as \r.
        /// </summary>
        private void Create_English_File(string FileName)
        {
            try
            {
                //File uploading
                if (File.Exists(FileName))
                {
                    if (AssemblyVersion == Get_Version_File(FileName))
                        return;
                    File.Delete(FileName);
                }

                XmlDocument doc = new XmlDocument();

                //xml declaration is recommended, but not mandatory
                XmlNode xmldecl;
                xmldecl = doc.CreateXmlDeclaration("1.0", "UTF-16", null);

                //create the root element
                XmlNode rootNode, versionNode;
                doc.AppendChild(xmldecl);
                rootNode = doc.CreateElement("ROOT");
                doc.AppendChild(rootNode);

                // VERSION sits beside the text keys as a direct child of ROOT, where
                // Get_Version_File looks for it.
                versionNode = doc.CreateElement("VERSION");
                versionNode.InnerText = AssemblyVersion;
                rootNode.AppendChild(versionNode);

                //Serial Configuration
                XmlNode serialConfig = doc.CreateElement("SERIAL_CONFIG");
                // SERIAL_CONFIG, BAUDRATE and PARITY share names with elements of the settings
                // file, but here they are read only as translation keys from a different file.
                serialConfig.InnerText = "Serial Port Configuration";
                rootNode.AppendChild(serialConfig);
                XmlNode serialPortName = doc.CreateElement("SERIAL_PORT_NAME");
                serialPortName.InnerText = "Port";
                rootNode.AppendChild(serialPortName);
                XmlNode serialBaudrate = doc.CreateElement("BAUDRATE");
                serialBaudrate.InnerText = "Baudrate";
                rootNode.AppendChild(serialBaudrate);
                XmlNode serialParity = doc.CreateElement("PARITY");
                serialParity.InnerText = "Parity";
                rootNode.AppendChild(serialParity);
                XmlNode serialStopBits = doc.CreateElement("STOP_BITS");
                serialStopBits.InnerText = "Stop Bits";
                rootNode.AppendChild(serialStopBits);

                //Buttons
                XmlNode btnRead = doc.CreateElement("BTN_READ");
                // Callers look up button captions by key, so renaming a key means changing every
                // language file and every caller together.
                btnRead.InnerText = "Read";
                rootNode.AppendChild(btnRead);
                XmlNode btnWrite = doc.CreateElement("BTN_WRITE");
                btnWrite.InnerText = "Write";
                rootNode.AppendChild(btnWrite);

                //Wireless Stuff
                XmlNode channel = doc.CreateElement("WIRELESS_CHANNEL");
                channel.InnerText = "RF Channel";
                rootNode.AppendChild(channel);
                XmlNode netIDStr = doc.CreateElement("WN_NETWORK_ID");
                netIDStr.InnerText = "Wireless Net ID";
                rootNode.AppendChild(netIDStr);
                netIDStr = doc.CreateElement("WN_NETWORK_ID_INVALID");
                // The limit quoted in this message matches MAX_UINT32, the largest ID that the
                // four-byte payload of setWirelessNetworkID can hold.
                netIDStr.InnerText = "Invalid Wireless Network ID.\rThe value must be bigger than 0 and lower than 4294967296.";
                rootNode.AppendChild(netIDStr);


                //Others
                XmlNode refreshSerialPort = doc.CreateElement("REFRESH_SERIAL_PORTS");
                refreshSerialPort.InnerText = "Refresh Ports";
                rootNode.AppendChild(refreshSerialPort);

                //GROUPBOXES
                XmlNode gbWirelessInt = doc.CreateElement("WIRELESS_INTERFACE");
                gbWirelessInt.InnerText = "Wireless Interface";
                rootNode.AppendChild(gbWirelessInt);
                gbWirelessInt = doc.CreateElement("SERIAL_INTERFACE");
                gbWirelessInt.InnerText = "Serial Interface";
                rootNode.AppendChild(gbWirelessInt);
                gbWirelessInt = doc.CreateElement("DEVICE_PROFILE");
                gbWirelessInt.InnerText = "Profile";
                rootNode.AppendChild(gbWirelessInt);

                // The model keys WIRELESS_SERIAL_868 and WIRELESS_SERIAL_915 use the same spelling
                // as the Device_Models members, so a model's label can be looked up with its enum
                // name.
                XmlNode modelDev = doc.CreateElement("MODEL");
                modelDev.InnerText = "Model: ";
                rootNode.AppendChild(modelDev);
                modelDev = doc.CreateElement("UNKNOW_MODEL");
                modelDev.InnerText = "Unknown Model";
                rootNode.AppendChild(modelDev);
                modelDev = doc.CreateElement("WIRELESS_SERIAL_868");
                modelDev.InnerText = "WSM101 868MHz";
                rootNode.AppendChild(modelDev);
                modelDev = doc.CreateElement("WIRELESS_SERIAL_915");
                modelDev.InnerText = "WSM101 915MHz";
                rootNode.AppendChild(modelDev);
                modelDev = doc.CreateElement("WIRELESS_SERIAL_24");
                modelDev.InnerText = "WSM101 2.4GHz";
                rootNode.AppendChild(modelDev);
                modelDev = doc.CreateElement("REPEATER");
                modelDev.InnerText = "Repeater";
                rootNode.AppendChild(modelDev);
                modelDev = doc.CreateElement("GATEWAY");
                modelDev.InnerText = "Gateway";
                rootNode.AppendChild(modelDev);

                // Status and message-box texts. The longer ones use \r to break lines and are
                // stored and returned as single strings.
                XmlNode serialMsg = doc.CreateElement("STATUS_CONNECT");
                serialMsg.InnerText = "Click Connect to start configure";
                rootNode.AppendChild(serialMsg);
                serialMsg = doc.CreateElement("STATUS_READING_SUCCESSFULLY");
                serialMsg.InnerText = "Reading successfully";
                rootNode.AppendChild(serialMsg);
                serialMsg = doc.CreateElement("WRITINGERROR");
                serialMsg.InnerText = "Writing procedure fail";
                rootNode.AppendChild(serialMsg);
                serialMsg = doc.CreateElement("WRITINGSUCESS");
                serialMsg.InnerText = "Writing successfully";
                rootNode.AppendChild(serialMsg);
                serialMsg = doc.CreateElement("NOT_CONNECTED");
                serialMsg.InnerText = "Disconnected";
                rootNode.AppendChild(serialMsg);
                serialMsg = doc.CreateElement("CONNECTED_IN_CONFIGURATION");
                serialMsg.InnerText = "Configuration Mode";
                rootNode.AppendChild(serialMsg);
                serialMsg = doc.CreateElement("READ_DEVICE_FAIL_MSG");
                serialMsg.InnerText = "Read device fail.\r Please verify:\r- the device connected to computer\r-The serial port name is correct\r\rIf the problem persist, please contact your product supplier.";
                rootNode.AppendChild(serialMsg);
                serialMsg = doc.CreateElement("READ_DEVICE_SUCCESSFULY");
                serialMsg.InnerText = "Reading successfully";
                rootNode.AppendChild(serialMsg);
                serialMsg = doc.CreateElement("READ_DEVICE_FAIL");
                serialMsg.InnerText = "Reading procedure fail";
                rootNode.AppendChild(serialMsg);
                serialMsg = doc.CreateElement("EXIT_CONFIG_FAIL_MESSAGE");
                serialMsg.InnerText = "Exit configuration fail.\r Please verify:\r- the device connected to computer\r-The serial port name is correct\r\rIf the problem persist, please contact your product supplier.";
                rootNode.AppendChild(serialMsg);
                serialMsg = doc.CreateElement("WRITE_DEVICE_FAIL_MSG");
                serialMsg.InnerText = "Write device fail.\r Please verify:\r- the device connected to computer\r-The serial port name is correct\r\rIf the problem persist, please contact your product supplier.";
                rootNode.AppendChild(serialMsg);
                serialMsg = doc.CreateElement("ACTUAL_MODEL");
                serialMsg.InnerText = "You are trying to enter in configuration mode with model: ";
                rootNode.AppendChild(serialMsg);
                XmlNode message = doc.CreateElement("ENTER_CONFIGURATION_FAIL");
                message.InnerText = "Fail to enter in configuration mode";
                rootNode.AppendChild(message);
                message = doc.CreateElement("ENTER_CONFIGURATION_HEADER");
                message.InnerText = "Configuration";
                rootNode.AppendChild(message);
                message = doc.CreateElement("WRITE_HEADER");
                message.InnerText = "Write Operation";
                rootNode.AppendChild(message);
                //Loading Device Information
                message = doc.CreateElement("READING_DEVICE_MODEL");
                // Progress texts, one for each read step. Get_Translation_Phrase looks up each key
                // on its own, reloading the file every time.
                message.InnerText = "Reading model...";
                rootNode.AppendChild(message);
                message = doc.CreateElement("READING_WIRELESS_NET_ID");
                message.InnerText = "Reading Wireless Network ID...";
                rootNode.AppendChild(message);
                message = doc.CreateElement("READING_WIRELESS_ID");
                message.InnerText = "Reading RF Channel...";
                rootNode.AppendChild(message);
                message = doc.CreateElement("READING_FW_VERSION");
                message.InnerText = "Reading FW version...";
                rootNode.AppendChild(message);
                message = doc.CreateElement("READING_HW_VERSION");
                message.InnerText = "Reading HW version...";
                rootNode.AppendChild(message);
                message = doc.CreateElement("READING_SENSOR_MODEL");
                message.InnerText = "Reading sensor model...";
                rootNode.AppendChild(message);
                message = doc.CreateElement("READING_WIRELESS_ADDRESS");
                message.InnerText = "Reading wireless address...";
                rootNode.AppendChild(message);

                message = doc.CreateElement("READING_DEVICE_PROFILE");
                message.InnerText = "Reading device profile...";
                rootNode.AppendChild(message);
                message = doc.CreateElement("READING_SERIAL_CONF");
                message.InnerText = "Reading serial interface configurations...";
                rootNode.AppendChild(message);
                message = doc.CreateElement("READING_SERIAL_NUMBER");
                message.InnerText = "Reading serial number..";
                rootNode.AppendChild(message);

                //Write Device
                message = doc.CreateElement("WRITING_DEVICE_PROFILE");
                message.InnerText = "Writting device profile...";
                rootNode.AppendChild(message);
                message = doc.CreateElement("WRITING_CHANNEL");
                message.InnerText = "Writing RF channel...";
                rootNode.AppendChild(message);
                message = doc.CreateElement("WRITING_NETWORK_ID");
                message.InnerText = "Writing wireless network ID...";
                rootNode.AppendChild(message);
                message = doc.CreateElement("WRITING_SERIAL_INTERFACE");
                message.InnerText = "Writing serial interface settings";
                rootNode.AppendChild(message);

                //Save the document
                doc.Save(FileName);
            }
            catch (Exception ex)
            {
                // Reports the failure under a title naming the file; the constructor still goes on
                // to the next file.
                System.Windows.Forms.MessageBox.Show(ex.Message, "Creating English Language File", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Exclamation);
            }
        }

        /// <summary>
        /// Same structure and keys as the English builder, saved to the path ending in
        /// _PORTUGUÊS.xml. Its keys must match the English ones, because callers pass the same key
        /// to Get_Translation_Phrase whatever the language.
        /// </summary>
        private void Create_Portuguese_File(string FileName)
        {
            try
            {
                //File uploading
                if (File.Exists(FileName))
                {
                    if (AssemblyVersion == Get_Version_File(FileName))
                        return;
                    File.Delete(FileName);
                }

                XmlDocument doc = new XmlDocument();

                //xml declaration is recommended, but not mandatory
                XmlNode xmldecl;
                xmldecl = doc.CreateXmlDeclaration("1.0", "UTF-16", null);

                //create the root element
                XmlNode rootNode, versionNode;
                doc.AppendChild(xmldecl);
                rootNode = doc.CreateElement("ROOT");
                doc.AppendChild(rootNode);

                versionNode = doc.CreateElement("VERSION");
                versionNode.InnerText = AssemblyVersion;
                rootNode.AppendChild(versionNode);

                
                //Serial Configuration
                XmlNode serialConfig = doc.CreateElement("SERIAL_CONFIG");
                serialConfig.InnerText = "Configuração Porta Série";
                rootNode.AppendChild(serialConfig);
                XmlNode serialPortName = doc.CreateElement("SERIAL_PORT_NAME");
                serialPortName.InnerText = "Porta";
                rootNode.AppendChild(serialPortName);
                XmlNode serialBaudrate = doc.CreateElement("BAUDRATE");
                serialBaudrate.InnerText = "Baudrate";
                rootNode.AppendChild(serialBaudrate);
                XmlNode serialParity = doc.CreateElement("PARITY");
                serialParity.InnerText = "Paridade";
                rootNode.AppendChild(serialParity);
                XmlNode serialStopBits = doc.CreateElement("STOP_BITS");
                serialStopBits.InnerText = "Stop Bits";
                rootNode.AppendChild(serialStopBits);                

                //Buttons
                XmlNode btnRead = doc.CreateElement("BTN_READ");
                btnRead.InnerText = "Ler";
                rootNode.AppendChild(btnRead);
                XmlNode btnWrite = doc.CreateElement("BTN_WRITE");
                btnWrite.InnerText = "Escrever";
                rootNode.AppendChild(btnWrite);

                //Wireless Stuff
                XmlNode channel = doc.CreateElement("WIRELESS_CHANNEL");
                channel.InnerText = "Canal Wireless";
                rootNode.AppendChild(channel);
                XmlNode netIDStr = doc.CreateElement("WN_NETWORK_ID");
                netIDStr.InnerText = "ID Rede Wireless";
                rootNode.AppendChild(netIDStr);
                netIDStr = doc.CreateElement("WN_NETWORK_ID_INVALID");
                netIDStr.InnerText = "ID Rede Wireless inválido.\rO valor deve ser maior que 0 e menor que 4294967296.";
                rootNode.AppendChild(netIDStr);

                XmlNode refreshSerialPort = doc.CreateElement("REFRESH_SERIAL_PORTS");
                refreshSerialPort.InnerText = "Atualizar Portas";
                rootNode.AppendChild(refreshSerialPort);

                //GROUPBOXES
                XmlNode gbWirelessInt = doc.CreateElement("WIRELESS_INTERFACE");
                gbWirelessInt.InnerText = "Interface Wireless";
                rootNode.AppendChild(gbWirelessInt);
                gbWirelessInt = doc.CreateElement("SERIAL_INTERFACE");
                gbWirelessInt.InnerText = "Interface Série";
                rootNode.AppendChild(gbWirelessInt);
                gbWirelessInt = doc.CreateElement("DEVICE_PROFILE");
                gbWirelessInt.InnerText = "Perfil Dispo.";
                rootNode.AppendChild(gbWirelessInt);

                XmlNode modelDev = doc.CreateElement("MODEL");
                modelDev.InnerText = "Modelo: ";
                rootNode.AppendChild(modelDev);
                modelDev = doc.CreateElement("UNKNOW_MODEL");
                modelDev.InnerText = "Unknown Model";
                rootNode.AppendChild(modelDev);
                modelDev = doc.CreateElement("WIRELESS_SERIAL_868");
                modelDev.InnerText = "WSM101 868MHz";
                rootNode.AppendChild(modelDev);
                modelDev = doc.CreateElement("WIRELESS_SERIAL_915");
                modelDev.InnerText = "WSM101 915MHz";
                rootNode.AppendChild(modelDev);
                modelDev = doc.CreateElement("WIRELESS_SERIAL_24");
                modelDev.InnerText = "WSM101 2.4GHz";
                rootNode.AppendChild(modelDev);
                modelDev = doc.CreateElement("REPEATER");
                modelDev.InnerText = "Repetidor";
                rootNode.AppendChild(modelDev);
                modelDev = doc.CreateElement("GATEWAY");
                modelDev.InnerText = "Gateway";
                rootNode.AppendChild(modelDev);

                XmlNode serialMsg = doc.CreateElement("STATUS_CONNECT");
                serialMsg.InnerText = "Clique conectar para configurar";
                rootNode.AppendChild(serialMsg);
                serialMsg = doc.CreateElement("STATUS_READING_SUCCESSFULLY");
                serialMsg.InnerText = "Leitura bem sucedida";
                rootNode.AppendChild(serialMsg);
                serialMsg = doc.CreateElement("WRITINGERROR");
                serialMsg.InnerText = "Escrita do dispositivo falhou";
                rootNode.AppendChild(serialMsg);
                serialMsg = doc.CreateElement("WRITINGSUCESS");
                serialMsg.InnerText = "Escrita bem sucedida";
                rootNode.AppendChild(serialMsg);
                serialMsg = doc.CreateElement("NOT_CONNECTED");
                serialMsg.InnerText = "Desconectado";
                rootNode.AppendChild(serialMsg);
                serialMsg = doc.CreateElement("CONNECTED_IN_CONFIGURATION");
                serialMsg.InnerText = "Modo Configuração";
                rootNode.AppendChild(serialMsg);
                serialMsg = doc.CreateElement("READ_DEVICE_FAIL_MSG");
                serialMsg.InnerText = "A leitura falhou.\r Por favor, verifique os seguintes pontos:\r- O dispositivo está conectado ao computador\r- A porta série escolhida é a correcta\r\rSe o problema persistir, entre em contacto com o seu fornecedor.";
                rootNode.AppendChild(serialMsg);
                serialMsg = doc.CreateElement("READ_DEVICE_SUCCESSFULY");
                serialMsg.InnerText = "Leitura do dispositivo bem sucedida";
                rootNode.AppendChild(serialMsg);
                serialMsg = doc.CreateElement("READ_DEVICE_FAIL");
                serialMsg.InnerText = "Leitura do dispositivo falhou";
                rootNode.AppendChild(serialMsg);
                serialMsg = doc.CreateElement("EXIT_CONFIG_FAIL_MESSAGE");
                serialMsg.InnerText = "Salida de configuración sin éxito.\rPor favor, consulte la siguiente:\r-El dispositivo está bien conectado\r- El puerto série es lo correcto\r\rSi el problema persiste, póngase en contacto con su distribuidor.";
                rootNode.AppendChild(serialMsg);
                serialMsg = doc.CreateElement("WRITE_DEVICE_FAIL_MSG");
                serialMsg.InnerText = "Operación de escritura del dispositivo sin éxito.\rPor favor, consulte la siguiente:\r-El dispositivo está bien conectado\r- El puerto série es lo correcto\r\rSi el problema persiste, póngase en contacto con su distribuidor.\r\rDeseja continuar?";
                rootNode.AppendChild(serialMsg);
                serialMsg = doc.CreateElement("ACTUAL_MODEL");
                serialMsg.InnerText = "Está intentando ingresar la configuración en el modelo: ";
                rootNode.AppendChild(serialMsg);
                XmlNode message = doc.CreateElement("ENTER_CONFIGURATION_FAIL");
                message.InnerText = "Entrada en configuración sin éxito";
                rootNode.AppendChild(message);
                message = doc.CreateElement("ENTER_CONFIGURATION_HEADER");
                message.InnerText = "Modo de Configuración";
                rootNode.AppendChild(message);
                message = doc.CreateElement("WRITE_HEADER");
                message.InnerText = "Operación de escrita";
                rootNode.AppendChild(message);
                //Loading Device Information
                message = doc.CreateElement("READING_DEVICE_MODEL");
                message.InnerText = "A ler modelo...";
                rootNode.AppendChild(message);
                message = doc.CreateElement("READING_WIRELESS_NET_ID");
                message.InnerText = "A ler Wireless Network ID...";
                rootNode.AppendChild(message);
                message = doc.CreateElement("READING_WIRELESS_ID");
                message.InnerText = "A ler canal RF...";
                rootNode.AppendChild(message);
                message = doc.CreateElement("READING_FW_VERSION");
                message.InnerText = "A ler versão FW...";
                rootNode.AppendChild(message);
                message = doc.CreateElement("READING_HW_VERSION");
                message.InnerText = "A ler versão HW...";
                rootNode.AppendChild(message);
                message = doc.CreateElement("READING_SENSOR_MODEL");
                message.InnerText = "A ler modelo do sensor...";
                rootNode.AppendChild(message);
                message = doc.CreateElement("READING_WIRELESS_ADDRESS");
                message.InnerText = "A ler endereço wireless...";
                rootNode.AppendChild(message);
                message = doc.CreateElement("READING_DEVICE_PROFILE");
                message.InnerText = "A ler perfil de dispositivo...";
                rootNode.AppendChild(message);

                message = doc.CreateElement("READING_SERIAL_CONF");
                message.InnerText = "A ler configurações da porta série..";
                rootNode.AppendChild(message);

                message = doc.CreateElement("READING_SERIAL_NUMBER");
                message.InnerText = "A ler número de série..";
                rootNode.AppendChild(message);
                //Write Device
                message = doc.CreateElement("WRITING_DEVICE_PROFILE");
                message.InnerText = "A escrever perfil do dispositivo...";
                rootNode.AppendChild(message);
                message = doc.CreateElement("WRITING_CHANNEL");
                message.InnerText = "A escrever canal RF...";
                rootNode.AppendChild(message);
                message = doc.CreateElement("WRITING_NETWORK_ID");
                message.InnerText = "A escrever Wireless Network ID...";
                rootNode.AppendChild(message);

                message = doc.CreateElement("WRITING_SERIAL_INTERFACE");
                message.InnerText = "A escrever Baudrate, Paridade e Stop bits";
                rootNode.AppendChild(message);

                //Save the document
                doc.Save(FileName);
            }
            catch (Exception ex)
            {
                System.Windows.Forms.MessageBox.Show(ex.Message, "Creating Portuguese Language File", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Exclamation);
            }
        }

        /// <summary>
        /// Same layout again, saved under _ESPAÑOL.xml. The upper-case Ñ in the file name must
        /// equal what ToUpper produces from the stored language name, or Get_Translation_Phrase
        /// cannot find the file.
        /// </summary>
        private void Create_Spanish_File(string FileName)
        {
            try
            {
                //File uploading
                if (File.Exists(FileName))
                {
                    if (AssemblyVersion == Get_Version_File(FileName))
                        return;
                    File.Delete(FileName);
                }

                XmlDocument doc = new XmlDocument();

                //xml declaration is recommended, but not mandatory
                XmlNode xmldecl;
                xmldecl = doc.CreateXmlDeclaration("1.0", "UTF-16", null);

                //create the root element
                XmlNode rootNode, versionNode;
                doc.AppendChild(xmldecl);
                rootNode = doc.CreateElement("ROOT");
                doc.AppendChild(rootNode);

                versionNode = doc.CreateElement("VERSION");
                versionNode.InnerText = AssemblyVersion;
                rootNode.AppendChild(versionNode);


                //Serial Configuration
                XmlNode serialConfig = doc.CreateElement("SERIAL_CONFIG");
                serialConfig.InnerText = "Configuración de puerto serie";
                rootNode.AppendChild(serialConfig);
                XmlNode serialPortName = doc.CreateElement("SERIAL_PORT_NAME");
                serialPortName.InnerText = "Puerto";
                rootNode.AppendChild(serialPortName);
                XmlNode serialBaudrate = doc.CreateElement("BAUDRATE");
                serialBaudrate.InnerText = "Baudrate";
                rootNode.AppendChild(serialBaudrate);
                XmlNode serialParity = doc.CreateElement("PARITY");
                serialParity.InnerText = "Paridad";
                rootNode.AppendChild(serialParity);
                XmlNode serialStopBits = doc.CreateElement("STOP_BITS");
                serialStopBits.InnerText = "Stop Bits";
                rootNode.AppendChild(serialStopBits);
                
                //Buttons
                XmlNode btnRead = doc.CreateElement("BTN_READ");
                btnRead.InnerText = "Leer";
                rootNode.AppendChild(btnRead);
                XmlNode btnWrite = doc.CreateElement("BTN_WRITE");
                btnWrite.InnerText = "Escribir";
                rootNode.AppendChild(btnWrite);

                //Wireless Stuff
                XmlNode channel = doc.CreateElement("WIRELESS_CHANNEL");
                channel.InnerText = "Canal inalámbrico";
                rootNode.AppendChild(channel);
                XmlNode netIDStr = doc.CreateElement("WN_NETWORK_ID");
                netIDStr.InnerText = "ID Red Inalámbrica";
                rootNode.AppendChild(netIDStr);
                netIDStr = doc.CreateElement("WN_NETWORK_ID_INVALID");
                netIDStr.InnerText = "ID Red inalámbrica no valido.\rEl valor debe ser mayor que 0 y menor que 4294967296.";
                rootNode.AppendChild(netIDStr);

                XmlNode refreshSerialPort = doc.CreateElement("REFRESH_SERIAL_PORTS");
                refreshSerialPort.InnerText = "Leer puertos serie";
                rootNode.AppendChild(refreshSerialPort);

                //GROUPBOXES
                XmlNode gbWirelessInt = doc.CreateElement("WIRELESS_INTERFACE");
                gbWirelessInt.InnerText = "Interfaz Inalámbrica";
                rootNode.AppendChild(gbWirelessInt);
                gbWirelessInt = doc.CreateElement("SERIAL_INTERFACE");
                gbWirelessInt.InnerText = "Interfaz de serie";
                rootNode.AppendChild(gbWirelessInt);
                gbWirelessInt = doc.CreateElement("DEVICE_PROFILE");
                gbWirelessInt.InnerText = "Perfil de Dispo.";
                rootNode.AppendChild(gbWirelessInt);

                XmlNode modelDev = doc.CreateElement("MODEL");
                modelDev.InnerText = "Modelo: ";
                rootNode.AppendChild(modelDev);
                modelDev = doc.CreateElement("UNKNOW_MODEL");
                modelDev.InnerText = "Modelo desconocido";
                rootNode.AppendChild(modelDev);
                modelDev = doc.CreateElement("WIRELESS_SERIAL_868");
                modelDev.InnerText = "WSM101 868MHz";
                rootNode.AppendChild(modelDev);
                modelDev = doc.CreateElement("WIRELESS_SERIAL_915");
                modelDev.InnerText = "WSM101 915MHz";
                rootNode.AppendChild(modelDev);
                modelDev = doc.CreateElement("WIRELESS_SERIAL_24");
                modelDev.InnerText = "WSM101 2.4GHz";
                rootNode.AppendChild(modelDev);
                modelDev = doc.CreateElement("REPEATER");
                modelDev.InnerText = "Repetidor";
                rootNode.AppendChild(modelDev);
                modelDev = doc.CreateElement("GATEWAY");
                modelDev.InnerText = "Gateway";
                rootNode.AppendChild(modelDev);

                XmlNode serialMsg = doc.CreateElement("STATUS_CONNECT");
                serialMsg.InnerText = "Haga clic en conectar para configurar";
                rootNode.AppendChild(serialMsg);
                serialMsg = doc.CreateElement("STATUS_READING_SUCCESSFULLY");
                serialMsg.InnerText = "Lectura exitosa";
                rootNode.AppendChild(serialMsg);
                serialMsg = doc.CreateElement("WRITINGERROR");
                serialMsg.InnerText = "Error de escritura del dispositivo";
                rootNode.AppendChild(serialMsg);
                serialMsg = doc.CreateElement("WRITINGSUCESS");
                serialMsg.InnerText = "Escritura exitosa";
                rootNode.AppendChild(serialMsg);
                serialMsg = doc.CreateElement("NOT_CONNECTED");
                serialMsg.InnerText = "Desconectado";
                rootNode.AppendChild(serialMsg);
                serialMsg = doc.CreateElement("CONNECTED_IN_CONFIGURATION");
                serialMsg.InnerText = "Modo de configuración";
                rootNode.AppendChild(serialMsg);
                serialMsg = doc.CreateElement("READ_DEVICE_FAIL_MSG");
                serialMsg.InnerText = "Lectura del dispositivo sin éxito.\rPor favor, consulte la siguiente:\r-El dispositivo está bien conectado\r- El puerto série es lo correcto\r\rSi el problema persiste, póngase en contacto con su distribuidor.";
                rootNode.AppendChild(serialMsg);
                serialMsg = doc.CreateElement("READ_DEVICE_SUCCESSFULY");
                serialMsg.InnerText = "Lectura del dispositivo con éxito";
                rootNode.AppendChild(serialMsg);
                serialMsg = doc.CreateElement("READ_DEVICE_FAIL");
                serialMsg.InnerText = "Lectura del dispositivo sin éxito";
                rootNode.AppendChild(serialMsg);
                serialMsg = doc.CreateElement("EXIT_CONFIG_FAIL_MESSAGE");
                serialMsg.InnerText = "Exit configuration fail.\r Please verify:\r- the device connected to computer\r-The serial port name is correct\r\rIf the problem persist, please contact your product supplier.";
                rootNode.AppendChild(serialMsg);
                serialMsg = doc.CreateElement("WRITE_DEVICE_FAIL_MSG");
                serialMsg.InnerText = "Escrita do dispositivo falhou.\r Por favor verifique os seguintes pontos:\r- O dispositivo encontra-se bem ligado ao computador\r-A porta série escolhida é a correcta\r\rSe o problema persistir, entre em contacto com o seu fornecedor.";
                rootNode.AppendChild(serialMsg);
                serialMsg = doc.CreateElement("ACTUAL_MODEL");
                serialMsg.InnerText = "Está a tentar entrar em configuração no modelo: ";
                rootNode.AppendChild(serialMsg);
                XmlNode message = doc.CreateElement("ENTER_CONFIGURATION_FAIL");
                message.InnerText = "Entrada em modo de configuração falhou";
                rootNode.AppendChild(message);
                message = doc.CreateElement("ENTER_CONFIGURATION_HEADER");
                message.InnerText = "Em  Configuração";
                rootNode.AppendChild(message);

                message = doc.CreateElement("WRITE_HEADER");
                message.InnerText = "Operação de Escrita";
                rootNode.AppendChild(message);
                //Loading Device Information
                message = doc.CreateElement("READING_DEVICE_MODEL");
                message.InnerText = "A leer modelo...";
                rootNode.AppendChild(message);
                message = doc.CreateElement("READING_WIRELESS_NET_ID");
                message.InnerText = "A leer Wireless Network ID...";
                rootNode.AppendChild(message);
                message = doc.CreateElement("READING_WIRELESS_ID");
                message.InnerText = "A leer canal RF...";
                rootNode.AppendChild(message);
                message = doc.CreateElement("READING_FW_VERSION");
                message.InnerText = "A leer version de FW...";
                rootNode.AppendChild(message);
                message = doc.CreateElement("READING_HW_VERSION");
                message.InnerText = "A leer versão HW...";
                rootNode.AppendChild(message);
                message = doc.CreateElement("READING_SENSOR_MODEL");
                message.InnerText = "A leer modelo del sensor...";
                rootNode.AppendChild(message);
                message = doc.CreateElement("READING_WIRELESS_ADDRESS");
                message.InnerText = "A leer dirección inalámbrica...";
                rootNode.AppendChild(message);
                message = doc.CreateElement("READING_DEVICE_PROFILE");
                message.InnerText = "A leer perfil de dispositivo...";
                rootNode.AppendChild(message);
                message = doc.CreateElement("READING_SERIAL_CONF");
                message.InnerText = "A leer la configuración del puerto serie ...";
                rootNode.AppendChild(message);
                message = doc.CreateElement("READING_SERIAL_NUMBER");
                message.InnerText = "A leer número de serie..";
                rootNode.AppendChild(message);

                //Write Device
                message = doc.CreateElement("WRITING_DEVICE_PROFILE");
                message.InnerText = "A escribir perfil do dispositivo...";
                rootNode.AppendChild(message);
                message = doc.CreateElement("WRITING_CHANNEL");
                message.InnerText = "A escribir canal RF...";
                rootNode.AppendChild(message);
                message = doc.CreateElement("WRITING_NETWORK_ID");
                message.InnerText = "A escribir Wireless Network ID...";
                rootNode.AppendChild(message);

                message = doc.CreateElement("WRITING_SERIAL_INTERFACE");
                message.InnerText = "A escribir Baudrate, Paridade e Stop bits";
                rootNode.AppendChild(message);

                //Save the document
                doc.Save(FileName);
            }
            catch (Exception ex)
            {
                System.Windows.Forms.MessageBox.Show(ex.Message, "Creating Spanish Language File", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Exclamation);
            }
        }

        /// <summary>
        /// Returns the text of the first VERSION child of the root, "NONE" when there is none, and
        /// "ERROR" when the file cannot be loaded or parsed. The Create methods treat any value
        /// that differs from AssemblyVersion as a reason to rebuild, and these two sentinels are
        /// how a missing or broken version produces that difference.
        /// </summary>
        private string Get_Version_File(string filePath)
        {
            // Stays as the result when the loop below finds no VERSION element.
            string version = "NONE";

            try
            {
                //Load file
                XmlDocument doc = new XmlDocument();
                doc.Load(filePath);
                // The foreach below declares XmlElement, so it casts every child of the root. A
                // comment node directly under ROOT would raise InvalidCastException and make the
                // method return "ERROR".
                XmlElement rootFile = doc.DocumentElement;

                //Read file version
                foreach (XmlElement node in rootFile)
                {
                    if (node.Name == "VERSION")
                    {
                        version = node.InnerText;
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

        /// <summary>
        /// Pushes the SERIAL_PORT defaults from this program's settings file into the serial port
        /// library's own settings. It reads the library's current settings, overwrites the baud
        /// rate, parity, data bits, stop bits, both timeouts and the handshake, writes them back,
        /// and reloads the port. The port name is not copied, so the library keeps the name it
        /// already had.
        /// </summary>
        public void Copy_Serial_Settings()
        {
            try
            {
                //Read ws1xx_Settings file
                string _baudrate = "", _dataBits="", _parity="", _stopBits="";
                string _writeTimeout = "", _readTimeout = "", _handShake = "";
                XmlDocument doc = new XmlDocument();
                doc.Load(Settings_File_path);
                XmlElement rootSettings = doc.DocumentElement;

                //Read fields
                foreach (XmlElement node in rootSettings)
                {
                    if (node.Name == "SERIAL_PORT")
                    {
                        foreach (XmlElement node2 in node)
                        {
                            // The values are kept as text and converted below. A missing element
                            // leaves its string empty, and Convert.ToInt32("") then throws, which
                            // silently drops the whole copy.
                            if (node2.Name == "DATABITS") _dataBits = node2.InnerText;
                            else if (node2.Name == "BAUDRATE") _baudrate = node2.InnerText;
                            else if (node2.Name == "PARITY") _parity = node2.InnerText;
                            else if (node2.Name == "STOP_BITS") _stopBits = node2.InnerText;
                            else if (node2.Name == "WRITETIMEOUT") _writeTimeout = node2.InnerText;
                            else if (node2.Name == "READTIMEOUT") _readTimeout = node2.InnerText;
                            else if (node2.Name == "HANDSHAKE") _handShake = node2.InnerText;
                        }
                    }
                }
                //Read Serial_Port file
                My_Serial_Port_conf.Serial_Settings serial_Settings = Serial_Port.Read_Settings_File();

                //Copy settings to serial port file
                serial_Settings.Baudrate = Convert.ToInt32(_baudrate);
                // Parity, stop bits and handshake are passed on as the stored strings ("NONE", "2"
                // and "None" in a fresh file); the serial port library decides how to read them.
                serial_Settings.Parity = _parity;
                serial_Settings.DataBits = Convert.ToInt32(_dataBits);
                serial_Settings.StopBits = _stopBits;
                serial_Settings.WriteTimeout = Convert.ToInt32(_writeTimeout);
                serial_Settings.ReadTimeout = Convert.ToInt32(_readTimeout);
                serial_Settings.Handshaking = _handShake;

                //Write new values in serial port file
                Serial_Port.Write_Settings_file(serial_Settings);
                // Send_Command_to_Device reads the same library file and reloads it before each
                // command, so these values take effect on the next send at the latest.
                Serial_Port.Reload_Serial_Configs(serial_Settings);
            }
            catch
            {
                //p pode falhar, msm se o ficheiro nao existir
            }
        }

        #endregion
  
        /// <summary>
        /// Loads the settings file on every call, finds the first COMMANDS element and, inside it,
        /// the child named after the enum member, then parses that child's first three children as
        /// frame, timeout and retries. A malformed number or a missing child throws, shows a
        /// message box, and returns whatever fields were filled before the failure.
        /// </summary>
        public Command_struct Get_Command_Info(Command_Names Name)
        {
            // The default value also serves as the not-found result. Callers that copy
            // Command_bytes then throw inside their own try and return their failure value, and
            // the getters get the failure array because zero retries send nothing.
            Command_struct cmd = new Command_struct();
            try
            {
                XmlDocument doc = new XmlDocument();
                doc.Load(Settings_File_path);
                XmlElement rootSettings = doc.DocumentElement;
               

                //Read fields
                foreach (XmlElement node in rootSettings)
                {
                    if (node.Name == "COMMANDS")
                    {
                        foreach (XmlElement node2 in node)
                        {
                            // Matching is exact and case-sensitive: ENTER_CONFIG finds
                            // <ENTER_CONFIG> but not <Enter_Config>.
                            if (node2.Name == Name.ToString())
                            {
                                // ChildNodes counts every node, so a comment placed inside a
                                // command element ahead of COMMAND would shift these positions and
                                // the wrong text would be parsed.
                                cmd.Command_bytes = ConvertCommand2ByteArray(node2.ChildNodes[0].InnerText);
                                cmd.Timeout = Convert.ToInt32(node2.ChildNodes[1].InnerText);
                                cmd.Retries = Convert.ToInt32(node2.ChildNodes[2].InnerText);
                                break;
                            }
                        }
                        // Only the first COMMANDS element is searched; this outer break ends the
                        // scan even when no child matched.
                        break;
                    }
                }     
                //Devolve
                return cmd;
            }
            catch (Exception ex)
            {
                System.Windows.Forms.MessageBox.Show(ex.Message, "Getting Command", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Exclamation);
                return cmd;
            }
        }

        /// <summary>
        /// Loads the language file again on every call. Returns the inner text of the first root
        /// child whose name equals word2Translate, or an empty string when no such key exists. A
        /// missing or unreadable file shows a message box naming the language and also returns an
        /// empty string.
        /// </summary>
        public string Get_Translation_Phrase(string word2Translate)
        {
            string str="";
            try
            {
                XmlDocument doc = new XmlDocument();
                // The path is built from Language_Selected rather than from the stored path
                // fields: "English" becomes WIRELESS_SERIAL_ENGLISH.xml, which matches
                // English_File_path.
                doc.Load(appPath + "\\" + Model + "_" + Language_Selected.ToUpper() + ".xml");
                XmlNode rootLanguage = doc.DocumentElement;

                //Read fields
                foreach (XmlNode node in rootLanguage)
                {
                    // Only the first element with exactly this name is used; element names are
                    // compared case-sensitively.
                    if (node.Name == word2Translate)
                    {
                        str = node.InnerText;
                        break;
                    }
                }
                //Devolve
                return str;
            }
            catch (Exception ex)
            {
                System.Windows.Forms.MessageBox.Show(ex.Message, "Loading Translation File " + Language_Selected.ToUpper() + ".xml", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Exclamation);
                return str;
            }
        }

        /// <summary>
        /// Returns the text of LANG_CHOSEN exactly as stored, which is upper case when this class
        /// wrote it. Falls back to "English" when the element is absent or the file cannot be read;
        /// callers upper-case the value before using it in a file name.
        /// </summary>
        public string Get_Language_Selected()
        {
            string str = "English";
            try
            {
                XmlDocument doc = new XmlDocument();
                doc.Load(Settings_File_path);
                XmlNode rootSettings = doc.DocumentElement;

                //Read fields
                foreach (XmlNode node in rootSettings)
                {
                    if (node.Name == "LANG_CHOSEN")
                    {
                        str = node.InnerText;
                        break;
                    }
                }
                //Devolve
                return str;
            }
            catch (Exception ex)
            {
                System.Windows.Forms.MessageBox.Show(ex.Message, "Getting Language Selected", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Exclamation);
                return str;
            }
        }

        /// <summary>
        /// Stores the upper-cased name in LANG_CHOSEN, saves the file, and then updates
        /// Language_Selected, so later Get_Translation_Phrase calls load the new language file. If
        /// LANG_CHOSEN is missing, the document is unchanged but the save and the field update
        /// still happen. If loading or saving throws, the field keeps its old value.
        /// </summary>
        public void Set_Language_Selected(string Language)
        {
            try
            {
                XmlDocument doc = new XmlDocument();
                doc.Load(Settings_File_path);
                XmlNode rootSettings = doc.DocumentElement;

                //Read fields
                foreach (XmlNode node in rootSettings)
                {
                    if (node.Name == "LANG_CHOSEN")
                    {
                        // Stored upper-cased, the same form Create_Settings_File writes.
                        node.InnerText = Language.ToUpper();
                        break;
                    }
                }
                doc.Save(Settings_File_path);
                Language_Selected = Language.ToUpper();
            }
            catch (Exception ex)
            {
                System.Windows.Forms.MessageBox.Show(ex.Message, "Setting Language Selected", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Exclamation);
            }
        }

        /// <summary>
        /// Parses "3A;01;3B;00" into {0x3A, 0x01, 0x3B, 0x00}, one byte for each
        /// semicolon-separated hexadecimal token. The array is sized before parsing, so a bad token
        /// shows a message box and leaves that byte and the ones after it at zero, instead of
        /// failing the call.
        /// </summary>
        private byte[] ConvertCommand2ByteArray(string Command)
        {
            string[] bytes = Command.Split(';');
            byte[] array = new byte[bytes.Length];
            try
            {
                for (int i = 0; i < bytes.Length; i++)
                {
                    // Base 16 accepts one or two hex digits per token and either letter case, so
                    // "3A", "3a" and "3A" all give 0x3A, and "A" gives 0x0A.
                    array[i] = Convert.ToByte(bytes[i], 16);
                }
            }
            catch (Exception ex)
            {
                System.Windows.Forms.MessageBox.Show(ex.Message, "Converting Command", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Exclamation);
            }
            return array;
        }

        /// <summary>
        /// Attaches a new ToolTip holding the given text and sets the element's show delay and
        /// duration from ToolTip_delay and ToolTip_duration. Calling it again on the same control
        /// replaces the earlier tooltip.
        /// </summary>
        public void Add_ToolTip(Control Cont, string TooltipContent)
        {
            ToolTip tt = new ToolTip();
            tt.Content = TooltipContent;
            ToolTipService.SetShowDuration(Cont, ToolTip_duration);
            ToolTipService.SetInitialShowDelay(Cont, ToolTip_delay);
            Cont.ToolTip = tt;
        }

        /// <summary>
        /// A separate overload is needed because a WPF Image is a FrameworkElement, not a Control,
        /// so it does not match the first overload. The body is the same.
        /// </summary>
        public void Add_ToolTip(Image Cont, string TooltipContent)
        {
            ToolTip tt = new ToolTip();
            tt.Content = TooltipContent;
            ToolTipService.SetShowDuration(Cont, ToolTip_duration);
            ToolTipService.SetInitialShowDelay(Cont, ToolTip_delay);
            Cont.ToolTip = tt;
        }

        /// <summary>
        /// Reads the file through System.Drawing, re-encodes it as PNG into a memory stream and
        /// gives that stream to a WPF BitmapImage, so any format System.Drawing can open can be
        /// shown in WPF. StreamSource has to be set between BeginInit and EndInit.
        /// </summary>
        public System.Windows.Media.Imaging.BitmapImage LoadImageFromFile(string imgPath)
        {
            // FromFile throws when the file is missing or is not an image. Nothing here catches
            // that, which is why LoadImageFromFile2ImageControl checks that the file exists before
            // calling.
            System.Drawing.Image img = System.Drawing.Image.FromFile(imgPath);

            BitmapImage bi = new BitmapImage();
            bi.BeginInit();

            System.IO.MemoryStream ms = new System.IO.MemoryStream();
            img.Save(ms, System.Drawing.Imaging.ImageFormat.Png);
            // Save leaves the stream position at the end, so the stream is rewound; otherwise the
            // decoder would find no data to read.
            ms.Seek(0, System.IO.SeekOrigin.Begin);
            bi.StreamSource = ms;

            bi.EndInit();
            return bi;
        }

        /// <summary>
        /// The source is replaced only when the file exists, but the size and the drop shadow are
        /// applied either way, so with a missing file the control keeps its previous source at the
        /// new size.
        /// </summary>
        public void LoadImageFromFile2ImageControl(Image img, string imgPath, int width, int height)
        {
            if (System.IO.File.Exists(imgPath))
                img.Source = LoadImageFromFile(imgPath);
            img.Width = width;
            img.Height = height;
            DropShadowEffect dp = new DropShadowEffect();
            dp.Color = Colors.Black;
            dp.BlurRadius = 4;
            dp.ShadowDepth = 2;
            dp.Opacity = 0.6;
            img.Effect = dp;
        }

        /// <summary>
        /// Computes the sum of the diagnostic frame in place, sends the frame once with a 400 ms
        /// wait, and returns true only when the second byte of the reply is 0xFF. A failed send
        /// returns the one-byte array, and reading index 1 of it throws into the catch, which gives
        /// false.
        /// </summary>
        public bool getTestDiagnostic()
        {
            bool teste = false;
            Command_struct cmd = new Command_struct();
            try
            {
              
                // Because the field is passed by ref, the sum is stored back into INTERNAL_TEST
                // itself, and cmd then uses that same array. The sum covers every byte except the
                // last two, so each call writes the same two bytes again.
                CalculateCHK(ref INTERNAL_TEST);
                cmd.Command_bytes = INTERNAL_TEST;
                cmd.Retries = 1;
                cmd.Timeout = 400;

                byte[] array = Send_Command_to_Device(cmd);
                if (array[1] == 0xff) teste = true;
            }
            catch
            {
                teste = false;
            }
            return teste;
        }

        /***********************************************************************/
        /* Converters (not to be seen from external)                           */
        /***********************************************************************/
        #region Converters

        private string Convert_ByteArray2String(byte[] array)
        {
            // Writes each byte as two upper-case hex digits and separates them with semicolons,
            // with no trailing separator. An empty array gives an empty string.
            string str = "";
            for (int i = 0; i < array.Length; i++)
            {
                // X2 pads to two digits, so 0x01 becomes "01" and every token is exactly two
                // characters.
                str += array[i].ToString("X2");
                if (i < array.Length - 1) str += ";";
            }
            return str;
        }

        /// <summary>
        /// Turns the received string into bytes, one character per byte, which relies on every
        /// character holding a value from 0 to 255. Convert.ToByte(char) throws OverflowException
        /// for any larger value: the message box is shown, the remaining bytes stay zero, and
        /// Validate_Answer then usually rejects the result.
        /// </summary>
        public byte[] ConvertString2ByteArray(string str)
        {
            byte[] array = new byte[str.Length];
            try
            {
                for (int i = 0; i < str.Length; i++)
                {
                    array[i] = Convert.ToByte(str[i]);
                }
            }
            catch (Exception ex)
            {
                System.Windows.Forms.MessageBox.Show(ex.Message, "Converting Answer", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Exclamation);
            }
            return array;
        }
        #endregion

        /// <summary>
        /// Before sending, it writes the requested port name, baud rate and parity, plus one stop
        /// bit, into the serial port library's settings file, because Send_Command_to_Device takes
        /// its port configuration from that file. It then sends the stored ENTER_CONFIG frame. A
        /// timeout returns the one-byte array; reading its index 1 throws into the catch, so the
        /// method returns false.
        /// </summary>
        public bool Enter_Configuration_Mode(string PortName,int baudRate,string Parity)
        {
            try
            {
                // The current settings are read first so that fields not set here, such as data
                // bits and timeouts, keep their stored values.
                My_Serial_Port_conf.Serial_Settings s = Serial_Port.Read_Settings_File();
                s.Name = PortName;
                s.Baudrate = baudRate;
                s.Parity = Parity;
                // Stop bits are set to one here regardless of the STOP_BITS default that
                // Create_Settings_File stores.
                s.StopBits = "1";
                Serial_Port.Write_Settings_file(s);

                command = Get_Command_Info(Command_Names.ENTER_CONFIG);
                byte[] array = Send_Command_to_Device(command);
                // Here 0xFE counts as success alongside 0xFF, while the set methods accept only
                // 0xFF.
                if (array[1] == 0xff || array[1] == 0xfe)
                    return true;
                else
                    return false;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// Sends the stored EXIT_CONFIG frame. It succeeds only when the first byte of the reply is
        /// non-zero and the second is 0xFF; any exception, or any other reply, gives false.
        /// </summary>
        public bool ExitConfigurationMode()
        {
            try
            {
                // Get Command
                command = Get_Command_Info(Command_Names.EXIT_CONFIG);

                //Get bytes from serial port
                byte[] chars = Send_Command_to_Device(command);

                // On the one-byte failure array the first test is false, so the && short-circuits
                // before index 1 is read.
                if (chars[0] != 0x00 && chars[1] == 0xff) return true;
            }
            catch { }

            //Failure
            return false;
        }

        //CHECKSUM_FUNCTION
        private void CalculateCHK(ref byte[] command)
        {
            // Adds up every byte except the last two into a 16-bit value that wraps past 65535,
            // then stores it in those last two bytes. On a little-endian machine BitConverter puts
            // the low byte first, so the low byte goes to Length − 2 and the high byte to Length −
            // 1. For {0x3A, 0x49, 0x01, 0x02, 0, 0} the sum is 0x86, giving 0x86 then 0x00. The
            // caller must allocate the array with two spare bytes at the end.
            ushort sum = 0;
            byte[] ArraySum;

            for (int i = 0; i < command.Length - 2; i++)
            {
                // The byte is promoted to int and the compound assignment narrows the result back
                // to ushort, so in the default unchecked context the total wraps modulo 65536
                // instead of throwing.
                sum += command[i];
            }
            ArraySum = BitConverter.GetBytes(sum);   //convert to bytes
            command[command.Length - 1] = ArraySum[1];
            command[command.Length - 2] = ArraySum[0];
        }


        //Send bytes to device
        public byte[] Send_Command_to_Device(Command_struct cmd)
        {
            // Sends one frame and returns the first reply that passes Validate_Answer. It returns
            // the one-byte array {0x00} on any failure: the port does not report open within ten 1
            // ms polls, every attempt times out, or every reply fails its sum. The port settings
            // are read again from the serial library's file and reloaded on every call, and the
            // port is opened before the attempts and closed after them. Callers detect failure by
            // a zero first byte, or by the exception raised when they read index 1 of the one-byte
            // array.
            byte[] chars;
            
            //Read settings file
            My_Serial_Port_conf.Serial_Settings Settings = Serial_Port.Read_Settings_File();
            
            //Reload settings
            Serial_Port.Reload_Serial_Configs(Settings);
            Serial_Port.Open();
            // Wait for the port to open
            int k = 0;
            while (!Serial_Port.IsOpen())
            {
                System.Threading.Thread.Sleep(1);
                // Ten polls with Sleep(1) give the port at least about 10 ms to report open. If it
                // does not, the port is closed and the failure array returned without sending
                // anything.
                if (++k >= 10) { Serial_Port.Close(); return new byte[1] { 0x00 }; }
            }

            // NUM RETRIES
            for (int retries = 0; retries < cmd.Retries;retries++)
            {
                // Each attempt starts with a fresh tick count, an empty reply string and a cleared
                // input buffer, so bytes received before this send are not taken as its reply.
                int timeout = 0;
                //Clear Received message buffer
                message_received = "";

                //clear in buffer
                Serial_Port.ClearInBuffer();

                //SendByteArray
                Serial_Port.SendMessage(cmd.Command_bytes, 0, cmd.Command_bytes.Length);

                //Wait for the answer
                while (true)
                {
                    System.Threading.Thread.Sleep(10);  //10ms
                    // timeout counts 10 ms ticks, and the wait ends once ticks × 10 exceeds
                    // cmd.Timeout. A 400 ms timeout therefore ends on the 41st tick, about 410 ms
                    // after the send.
                    if ((++timeout) * 10 > cmd.Timeout)
                    {
                        timeout = 0;
                        break; // Error Timeout/Numeber Retries
                    }
                    // At least two characters must have arrived before either completion test can
                    // read them; a shorter reply keeps the loop waiting until the timeout.
                    if (message_received.Length >= 2)
                    {
                        // A second byte of 0xFE ends the wait after 100 ms, so the rest of the
                        // frame can arrive. The answer still goes through the checksum check below.
                        if (message_received[1]==0xfe)
                        {
                            System.Threading.Thread.Sleep(100);  //100ms
                            break;
                        }
                        // Once three characters are in, each tick sleeps an extra 100 ms so the
                        // rest of the frame can arrive. If the first character is not 0x3A, the
                        // loop continues; each such pass still adds only one 10 ms tick to the
                        // count, so in this state each counted tick takes about 110 ms.
                        if (message_received.Length >= 3)
                        {
                            System.Threading.Thread.Sleep(100);  //100ms
                            if (message_received[0] == 0x3A)
                                break; // Done
                        }
                    }
                }
                // The whole accumulated string is checked. Any bytes received after a complete
                // frame become part of the array, which moves its last two bytes and makes the sum
                // fail.
                chars = ConvertString2ByteArray(message_received);
                // A valid reply closes the port before it is returned. An invalid one moves on to
                // the next attempt and leaves the port open until the attempts run out.
                if (Validate_Answer(chars))
                {
                    Serial_Port.Close();
                    return chars;
                }
                else
                    chars = new byte[] { 0x00 };
            }
            //Close port
            Serial_Port.Close();
            //Error Timeout or Number retries overpassed
            return new byte[] { 0x00 };
        }

        //Validate the answer CHECKSUM
        public bool Validate_Answer(byte[] answer)
        {
            // Accepts an answer only when it has at least four bytes and its last two bytes, read
            // high byte first, equal the sum of all earlier bytes modulo 65536. For {0x3A, 0xFF,
            // 0x01, 0x39} the sum is 0x3A + 0xFF = 0x139, and the tail reads 0x01 << 8 | 0x39 =
            // 0x139, so the answer passes. The high-first order is the reverse of the layout
            // CalculateCHK writes into outgoing frames, so the two routines cannot stand in for
            // each other.
            bool found;
            uint chkReceived = 0;
            // Shorter answers, including the one-byte failure array, are rejected before any
            // indexing.
            if (answer.Length >= 4)
            {
                found = true;
                for (uint i = 0; i < answer.Length - 2; i++)
                {

                    chkReceived += answer[i];
                    // This wrap keeps the running sum within 16 bits so it can be compared with
                    // the two-byte tail. Each step adds at most 255, so a single subtraction is
                    // enough.
                    if (chkReceived > 65535) 
                        chkReceived -= 65536;
                }

                // The first tail byte becomes the high byte: it is shifted up 8 bits and the last
                // byte is ORed in as the low byte.
                ushort chkReceived2 = answer[answer.Length - 2];
                chkReceived2 <<= 8;
                chkReceived2 |= answer[answer.Length - 1];
                if (chkReceived != chkReceived2) found = false;
                else found = true;
            }
            else
                found = false;
            return found;
        }

        /// <summary>
        /// Sends GET_MODEL and accepts the reply only when its second byte equals the command byte
        /// of the request; byte 2 is then mapped to a model. Any other reply gives NONE. With the
        /// one-byte failure array, reading index 1 throws into the catch, which also gives NONE.
        /// </summary>
        public Device_Models getDeviceModel()
        {
            byte[] array;
            Device_Models model = Device_Models.NONE;
            try
            {
                //Get Command
                command = Get_Command_Info(Command_Names.GET_MODEL);

                //Get bytes from serial port
                array = Send_Command_to_Device(command);

                if (array[1] == command.Command_bytes[1])
                {
                    model = translateCode2DeviceModel(array[2]);
                }
                return model;
            }
            catch
            {
                return model;
            }
        }

        /// <summary>
        /// Maps reply code 0x39 to WIRELESS_SERIAL_868 and 0x3a to WIRELESS_SERIAL_915; every other
        /// code gives NONE. It must stay the inverse of the overload below.
        /// </summary>
        private Device_Models translateCode2DeviceModel(byte code)
        {
            Device_Models model = Device_Models.NONE;
            try
            {
                switch (code)
                {
                    case 0x39://WIRELESS_SERIAL_868
                         model = Device_Models.WIRELESS_SERIAL_868;
                        break;

                    case 0x3a://WIRELESS_SERIAL_915
                        model = Device_Models.WIRELESS_SERIAL_915;
                        break;

                }
                return model;
            }
            catch
            {
                return model;
            }
        }

        /// <summary>
        /// Reverse mapping of the overload above for the same two models. Any other model,
        /// including NONE, gives -1.
        /// </summary>
        private int translateCode2DeviceModel(Device_Models devModel)
        {
             int model = -1;
            try
            {
                switch (devModel)
                {
                    case Device_Models.WIRELESS_SERIAL_868:
                         model = 0x39;
                        break;

                    case Device_Models.WIRELESS_SERIAL_915:
                        model = 0x3a;
                        break;

                }
                return model;
            }
            catch
            {
                return model;
            }
        }

        /// <summary>
        /// Accepts a reply whose first byte is non-zero and whose second byte equals the
        /// GET_FW_VERSION command byte, then reads major, minor and revision from bytes 2, 3 and 4.
        /// The non-zero test short-circuits on the failure array. A valid four-byte reply has no
        /// index 4, so reading it throws and the catch returns all zeros.
        /// </summary>
        public FWVersionStruct getFW_Version()
        {
            FWVersionStruct FWVersion;
            FWVersion.Major = 0;
            FWVersion.Minor = 0;
            FWVersion.Revision = 0;
            try
            {
                //Get Command
                command = Get_Command_Info(Command_Names.GET_FW_VERSION);

                //Get bytes from serial port
                byte[] array = Send_Command_to_Device(command);
                if ((array[0] != 0x00) && (array[1] == command.Command_bytes[1]))
                {
                    FWVersion.Major = array[2];
                    FWVersion.Minor = array[3];
                    FWVersion.Revision = array[4];
                }
                else
                {
                    FWVersion.Major = 0;
                    FWVersion.Minor = 0;
                    FWVersion.Revision = 0;
                }
                
                //Devolve
                return FWVersion;
            }
            catch
            {
                FWVersion.Major = 0;
                FWVersion.Minor = 0;
                FWVersion.Revision = 0;
                return FWVersion;
            }
        }

        /// <summary>
        /// Unlike getFW_Version, this method does not compare the second byte with the command
        /// byte. Any reply whose first byte is non-zero and whose second byte is not 0xFE is read
        /// as major in byte 2 and minor in byte 3. The failure array short-circuits on the first
        /// test, and every other failure gives both parts zero.
        /// </summary>
        public HWVersionStruct getHW_Version()
        {
            HWVersionStruct HWVersion;
            HWVersion.Major = 0;
            HWVersion.Minor = 0;
            try
            {
                //Get Command
                command = Get_Command_Info(Command_Names.GET_HW_VERSION);

                //Get bytes from serial port
                byte[] array = Send_Command_to_Device(command);
                if ((array[0] != 0x00) && (array[1] != 0xFE))
                {
                    HWVersion.Major = array[2];
                    HWVersion.Minor = array[3];
                }
                else
                {
                    ushort temp =0;
                    HWVersion.Major = temp;
                    HWVersion.Minor = temp;
                }
                
                //Devolve
                return HWVersion;
            }
            catch
            {
                HWVersion.Major = 0;
                HWVersion.Minor = 0;
                return HWVersion;
            }
        }

        /// <summary>
        /// Builds a six-byte frame: the two stored bytes of SET_HW_VERSION, then major, then minor,
        /// then the sum that CalculateCHK writes into the last two bytes. For major 1 and minor 2
        /// the frame is 3A 49 01 02 86 00. Success needs a reply whose first byte is non-zero and
        /// whose second byte is 0xFF.
        /// </summary>
        public bool setHWVersion(byte major,byte minor)
        {
            byte[] chars;
            byte[] Command_bytes = new byte[6];
            try
            {
                command = Get_Command_Info(Command_Names.SET_HW_VERSION);

                Command_bytes[0] = command.Command_bytes[0];
                Command_bytes[1] = command.Command_bytes[1];

                // Major and minor go out as single bytes, so only 0 to 255 fit, the same range
                // getHW_Version reads back.
                Command_bytes[2] = major;
                Command_bytes[3] = minor;

                CalculateCHK(ref Command_bytes);
                // Only the frame in the shared command field is replaced, so this send still uses
                // the timeout and retries stored in the settings file.
                command.Command_bytes = Command_bytes;
                chars = Send_Command_to_Device(command);

                //Checks if received the same message
                if ((chars[0] != 0x00) && (chars[1] == 0xFF))
                    return true;
                else
                    return false;
            }
            catch
            {
                return false;
            }
        }

        /***********************************************************************/
        /* RF Configs                                                          */
        /***********************************************************************/
        #region RF Configs

        public uint getSerialNumber()
        {
            // Reads the serial number as four little-endian bytes at indexes 2 to 5: bytes 78 56
            // 34 12 give 0x12345678. If the second byte of the reply is 0xFE, or any exception
            // occurs (including the one from reading index 1 of the failure array), the result
            // stays at the default 0xFFFF.
            uint serial = 0xFFFF;
            try
            {
                //Get Command
                command = Get_Command_Info(Command_Names.GET_SERIAL_NUMBER);

                //Send Command
                /*Clear Serial Buffer*/
                byte[] chars = Send_Command_to_Device(command);

                // The reply must hold at least six bytes. A shorter valid reply throws on one of
                // the indexes below, and the method also returns 0xFFFF.
                if (chars[1] != 0xFE)
                {
                    serial = chars[5];
                    serial <<= 8;
                    serial |= chars[4];
                    serial <<= 8;
                    serial |= chars[3];
                    serial <<= 8;
                    serial |= chars[2];
                }
                return serial;
            }
            catch
            {
                return serial;
            }
        }

        /// <summary>
        /// Builds an eight-byte frame: the stored start and command bytes, the serial number
        /// little-endian in bytes 2 to 5, and the sum in bytes 6 and 7. For 0x12345678 the payload
        /// is 78 56 34 12, and the sum 0x3A + 0x1C + 0x78 + 0x56 + 0x34 + 0x12 = 0x16A is written
        /// as 6A 01.
        /// </summary>
        public bool setSerialNumber(uint serialNumber)
        {
            byte[] chars;
            byte[] Command_bytes = new byte[8];
            try
            {
                command = Get_Command_Info(Command_Names.SET_SERIAL_NUMBER);

                Command_bytes[0] = command.Command_bytes[0];
                Command_bytes[1] = command.Command_bytes[1];

                // Each shift moves the wanted byte to the bottom and the mask keeps only that
                // byte, so these four lines can run in any order.
                Command_bytes[5] = (byte)(0xff & serialNumber>>24);
                Command_bytes[4] = (byte)(0xff & serialNumber>>16);
                Command_bytes[3] = (byte)(0xff & serialNumber>>8);
                Command_bytes[2] = (byte)(0xff & serialNumber);
                
                CalculateCHK(ref Command_bytes);
                command.Command_bytes = Command_bytes;
                chars = Send_Command_to_Device(command);

                //Checks if received the same message
                if ((chars[0] != 0x00)  && (chars[1] == 0xFF))
                    return true;
                else
                    return false;
            }
            catch
            {
                return false;
            }
        }
        #endregion

        #region Wireless Configuration
        /// <summary>
        /// Decodes the reply the same way getSerialNumber does, using GET_WN_ID: bytes 2 to 5
        /// little-endian, or 0xFFFF when the second byte is 0xFE or any exception occurs.
        /// </summary>
        public uint getWirelessNetworkID()
        {
            byte[] chars;
            uint netID = 0xffff;
            try
            {
                //Get Command
                command = Get_Command_Info(Command_Names.GET_WN_ID);

                //Send Command
                /*Clear Serial Buffer*/
                chars = Send_Command_to_Device(command);
                if (chars[1] != 0xFE)
                {
                    netID = chars[5];
                    netID <<= 8;
                    netID |= chars[4];
                    netID <<= 8;
                    netID |= chars[3];
                    netID <<= 8;
                    netID |= chars[2];
                }
            }
            catch
            {
            }
            return netID;
        }
        
         /// <summary>
         /// Uses the same eight-byte layout as setSerialNumber with the SET_WN_ID bytes. Any uint
         /// is accepted here, including 0, so any range check is up to the caller.
         /// </summary>
         public bool setWirelessNetworkID(uint wirelessNetID)
        {
            byte[] chars;
            byte[] Command_bytes = new byte[8];
            try
            {
                command = Get_Command_Info(Command_Names.SET_WN_ID);

                Command_bytes[0] = command.Command_bytes[0];
                Command_bytes[1] = command.Command_bytes[1];

                Command_bytes[5] =(byte)(0xff & wirelessNetID >> 24);
                Command_bytes[4] = (byte)(0xff & wirelessNetID >> 16);
                Command_bytes[3] = (byte)(0xff & wirelessNetID >> 8);
                Command_bytes[2] = (byte)(0xff & wirelessNetID);
               
                CalculateCHK(ref Command_bytes);
                command.Command_bytes = Command_bytes;
                chars = Send_Command_to_Device(command);

                //Checks if received the same message
                if ((chars[0] != 0x00) && (chars[1] == 0xFF))
                    return true;
                else
                    return false;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// Sets a channel in three dependent steps: SET_WN_CHANNEL with the channel byte, then
        /// WRITE_RF_MODULE selecting RF_WIRELESS_POWER, then WRITE_RF_MODULE selecting
        /// RF_WIRELESS_DATA_RATE. Each step runs only if the previous reply had a non-zero first
        /// byte and 0xFF as its second byte. The method returns true only after all three succeed;
        /// a failure part-way returns false without undoing the earlier steps.
        /// </summary>
        public bool setWirelessNetworkChannel(UInt16 WN_CHANNEL, Device_Models devModel)
        {
            try
            {
                byte[] chars;
                byte[] Command_bytes = new byte[6];

                command = Get_Command_Info(Command_Names.SET_WN_CHANNEL);
                // The channel is cut to a byte, so 257 becomes 1, and is used as a 1-based index
                // into the model's tables: channel 13 on 868 MHz sends 13, then power 5, then data
                // rate 5. Channel 0, or one past the end of a table (17 on 868 MHz, 51 on 915
                // MHz), throws IndexOutOfRangeException, which the catch turns into false before
                // anything is sent.
                byte ch = (byte)WN_CHANNEL;

                Command_bytes[0] = command.Command_bytes[0];
                Command_bytes[1] = command.Command_bytes[1];

                // Byte 3 is the high byte of the channel and is always zero here.
                // getWirelessChannel reads the same pair, with byte 2 as the low byte and byte 3
                // as the high byte.
                Command_bytes[3] = 0;
                // Models without a table, NONE included, send the channel number unchanged and
                // then get power 3 and data rate 3.
                if (devModel == Device_Models.WIRELESS_SERIAL_868)
                    Command_bytes[2] = (byte)RF_CHANNELS_868HP[ch - 1];
                else if (devModel == Device_Models.WIRELESS_SERIAL_915)
                    Command_bytes[2] = (byte)RF_CHANNELS_915MHz[ch - 1];
                else 
                    Command_bytes[2] = ch;
                
                CalculateCHK(ref Command_bytes);
                command.Command_bytes = Command_bytes;

                chars = Send_Command_to_Device(command);

                if ((chars[0] != 0x00) && (chars[1] == 0xFF))
                {
                    // WRITE_RF_MODULE frames are six bytes: start and command bytes, the field
                    // selector in byte 2, its value in byte 3, and the sum in bytes 4 and 5.
                    Command_bytes = new byte[6];

                    command = Get_Command_Info(Command_Names.WRITE_RF_MODULE);

                    Command_bytes[0] = command.Command_bytes[0];
                    Command_bytes[1] = command.Command_bytes[1];

                    Command_bytes[2] = (byte)RF_WIRELESS_POWER;
                    Command_bytes[3] = 0;
                    if (devModel == Device_Models.WIRELESS_SERIAL_868)
                        Command_bytes[3] = (byte)RF_CHANNELS_POWER_868HP[ch - 1];
                    else if (devModel == Device_Models.WIRELESS_SERIAL_915)
                        Command_bytes[3] = (byte)RF_CHANNELS_POWER_915MHz[ch - 1];
                    else
                        Command_bytes[3] = 3;

                    CalculateCHK(ref Command_bytes);
                    command.Command_bytes = Command_bytes;
                    chars = Send_Command_to_Device(command);

                    if ((chars[0] != 0x00) && (chars[1] == 0xFF))
                    {
                        Command_bytes = new byte[6];

                        command = Get_Command_Info(Command_Names.WRITE_RF_MODULE);

                        Command_bytes[0] = command.Command_bytes[0];
                        Command_bytes[1] = command.Command_bytes[1];

                        Command_bytes[2] = (byte)RF_WIRELESS_DATA_RATE;
                        Command_bytes[3] = 0;
                        if (devModel == Device_Models.WIRELESS_SERIAL_868)
                            Command_bytes[3] = (byte)RF_CHANNELS_DATA_RATE_868HP[ch - 1];
                        else if (devModel == Device_Models.WIRELESS_SERIAL_915)
                            Command_bytes[3] = (byte)RF_CHANNELS_DATA_RATE_915MHz[ch - 1];
                        else
                            Command_bytes[3] = 3;
                        CalculateCHK(ref Command_bytes);
                        command.Command_bytes = Command_bytes;
                        chars = Send_Command_to_Device(command);

                        if ((chars[0] != 0x00) && (chars[1] == 0xFF))
                            return true;
                    }
                }
            }
            catch
            {
            }
            return false;
        }

        /// <summary>
        /// When the reply's second byte equals the GET_WN_CHANNEL command byte, returns the channel
        /// the device reports, little-endian in bytes 2 and 3; otherwise, or on any exception,
        /// returns 0xFFFF. The result is the device's channel number, not the 1-based table index
        /// setWirelessNetworkChannel takes, although for the 868 MHz and 915 MHz tables the two are
        /// equal.
        /// </summary>
        public ushort getWirelessChannel()
        {
            byte[] chars;
            ushort ret = 0xffff;
            try
            {
                //Get command
                command = Get_Command_Info(Command_Names.GET_WN_CHANNEL);

                //Send Command
                /*Clear Serial Buffer*/
                chars = Send_Command_to_Device(command);
                // Checking the second byte also catches the failure array, because reading its
                // missing index 1 throws into the catch.
                if (chars[1] == command.Command_bytes[1])
                {
                    ret = chars[3];
                    ret <<= 8;
                    ret |= chars[2];
                }
            }
            catch
            {
                ret = 0xffff;
            }
            return ret;
        }

        /// <summary>
        /// Sends a five-byte frame: the stored SET_OPERATION_MODE bytes, one profile byte (0x01 for
        /// gateway, 0x02 for repeater) and the sum. For gateway the frame is 3A 24 01 5F 00.
        /// Success means a second reply byte of 0xFF; with the failure array, reading that index
        /// throws into the catch and the method returns false.
        /// </summary>
        public bool setRemoteDeviceOperationMode(deviceProfile devProfile)
        {
            bool response = false;
            try
            {
                if (devProfile != deviceProfile.none)
                {
                    byte[] chars;
                    byte[] Command_bytes = new byte[5];

                    command = Get_Command_Info(Command_Names.SET_OPERATION_MODE);

                    Command_bytes[0] = command.Command_bytes[0];
                    Command_bytes[1] = command.Command_bytes[1];
                    // Only gateway and repeater get this far. Byte 2 takes one of the two codes,
                    // and bytes 3 and 4 receive the sum.
                    if (devProfile == deviceProfile.gateway)
                        Command_bytes[2] = 0x01;
                    else if (devProfile == deviceProfile.repeater)
                        Command_bytes[2] = 0x02;

                    CalculateCHK(ref Command_bytes);
                    command.Command_bytes = Command_bytes;
                    chars = Send_Command_to_Device(command);

                    if (chars[1] == 0xFF) response = true;
                }
            }
            catch
            {
                response = false;
            }
            return response;
        }

        /// <summary>
        /// When the reply's second byte equals the GET_OPERATION_MODE command byte, maps the third
        /// reply byte back with the same codes the setter uses. Any other reply, and any failure,
        /// gives none.
        /// </summary>
        public deviceProfile getDeviceOperationMode()
        {
            deviceProfile devProfile = deviceProfile.none;
            try
            {
                //Get Command
                command = Get_Command_Info(Command_Names.GET_OPERATION_MODE);

                //Get bytes from serial port
                byte[] chars = Send_Command_to_Device(command);
                if (chars[1] == command.Command_bytes[1])
                    switch(chars[2])
                    {
                        case 0x01:
                            devProfile = deviceProfile.gateway;
                            break;
                        case 0x02:
                            devProfile = deviceProfile.repeater;
                            break;
                        default:
                            devProfile = deviceProfile.none;
                            break;
                    }

                return devProfile;
            }
            catch
            {
                return devProfile;
            }
        }

        /// <summary>
        /// Starts from 0 baud, no parity, one stop bit and status false, which is also what a
        /// failed read returns. When the reply's second byte equals the command byte, bytes 2, 3
        /// and 4 are decoded as the baud, parity and stop-bit codes. For example 04 02 02 gives
        /// 19200 baud, Even parity and Two stop bits.
        /// </summary>
        public SerialConfigStruct getSerialPortConfig()
        {
            SerialConfigStruct serialConfig;
            serialConfig.Baudrate = 0;
            serialConfig.parity = System.IO.Ports.Parity.None;
            serialConfig.stopBits = System.IO.Ports.StopBits.One;
            serialConfig.status = false;
            try
            {
                //Get Command
                command = Get_Command_Info(Command_Names.GET_SERIAL_CONFIG);

                //Get bytes from serial port
                byte[] rxBytes = Send_Command_to_Device(command);
                if (rxBytes[1] == command.Command_bytes[1])
                {
                    switch(rxBytes[2])
                    {
                        case 0x07:
                            serialConfig.Baudrate = 115200;
                            break;
                        case 0x06:
                            serialConfig.Baudrate = 57600;
                            break;
                        case 0x05:
                            serialConfig.Baudrate = 38400;
                            break;
                        case 0x04:
                            serialConfig.Baudrate = 19200;
                            break;
                        case 0x03:
                            serialConfig.Baudrate = 14400;
                            break;
                        case 0x02:
                            serialConfig.Baudrate = 9600;
                            break;
                        case 0x01:
                            serialConfig.Baudrate = 4800;
                            break;
                        default:
                            serialConfig.Baudrate = 0;
                            break;
                    }

                    switch(rxBytes[3])
                    {
                        case 0x01:
                            serialConfig.parity = System.IO.Ports.Parity.None;
                            break;
                        case 0x02:
                            serialConfig.parity = System.IO.Ports.Parity.Even;
                            break;
                        case 0x03:
                            serialConfig.parity = System.IO.Ports.Parity.Odd;
                            break;
                        default:
                            serialConfig.parity = System.IO.Ports.Parity.Mark;
                            break;
                    }

                    switch (rxBytes[4])
                    {
                        case 0x01:
                            serialConfig.stopBits = System.IO.Ports.StopBits.One;
                            break;
                        case 0x02:
                            serialConfig.stopBits = System.IO.Ports.StopBits.Two;
                            break;
                        default:
                            serialConfig.stopBits = System.IO.Ports.StopBits.None;
                            break;
                    }
                    // A recognised code never produces 0 baud, Mark or StopBits.None, so these
                    // values work as markers, and status is true only when none of them appears.
                    if ((serialConfig.Baudrate == 0) || (serialConfig.parity == System.IO.Ports.Parity.Mark) || (serialConfig.stopBits == System.IO.Ports.StopBits.None))
                        serialConfig.status = false;
                    else
                        serialConfig.status = true;
                }
                return serialConfig;
            }
            catch
            {
                return serialConfig;
            }
        }

        /// <summary>
        /// Encodes the struct into a seven-byte frame using the inverse of the getter's tables:
        /// baud in byte 2, parity in byte 3, stop bits in byte 4, and the sum in bytes 5 and 6. For
        /// 19200, Even and Two the codes are 04 02 02, and the sum 0x3A + 0x59 + 0x04 + 0x02 + 0x02
        /// = 0x9B is written as 9B 00.
        /// </summary>
        public bool setSerialPortConfig(SerialConfigStruct serialConf)
        {
            bool response = false;

            try
            {
                byte[] chars;
                byte[] Command_bytes = new byte[7];

                //Get Command
                command = Get_Command_Info(Command_Names.SET_SERIAL_CONFIG);

                Command_bytes[0] = command.Command_bytes[0];
                Command_bytes[1] = command.Command_bytes[1];

                switch (serialConf.Baudrate)
                {
                    case 115200:
                        Command_bytes[2] = 0x07;
                        break;
                    case 57600:
                        Command_bytes[2] = 0x06;
                        break;
                    case 38400:
                        Command_bytes[2] = 0x05;
                        break;
                    case 19200:
                        Command_bytes[2] = 0x04;
                        break;
                    case 14400:
                        Command_bytes[2] = 0x03;
                        break;
                    case 9600:
                        Command_bytes[2] = 0x02;
                        break;
                    case 4800:
                        Command_bytes[2] = 0x01;
                        break;
                    // A baud rate not listed above is sent as 0x02, the code for 9600, instead of
                    // being refused.
                    default:
                        Command_bytes[2] = 0x02;
                        break;
                }

                switch (serialConf.parity)
                {
                    case System.IO.Ports.Parity.Even:
                        Command_bytes[3] = 0x02;
                        break;
                    case System.IO.Ports.Parity.None:
                        Command_bytes[3] = 0x01;
                        break;
                    case System.IO.Ports.Parity.Odd:
                        Command_bytes[3] = 0x03;
                        break;
                    // Mark, Space and any other parity go out as 0x01, the code for None.
                    default:
                        Command_bytes[3] = 0x01;
                        break;
                }

                // Stop-bit values other than One and Two match no case and leave byte 4 at its
                // initial zero.
                switch (serialConf.stopBits)
                {
                    case System.IO.Ports.StopBits.One:
                        Command_bytes[4] = 0x01;
                        break;
                    case System.IO.Ports.StopBits.Two:
                        Command_bytes[4] = 0x02;
                        break;
                }

                CalculateCHK(ref Command_bytes);
                command.Command_bytes = Command_bytes;
                chars = Send_Command_to_Device(command);

                // Only the second reply byte is checked. With the one-byte failure array, reading
                // that index throws and the catch returns false.
                if (chars[1] == 0xFF) response = true;
            }
            catch
            {
                response = false;
            }
            return response;
        }
        #endregion

        /// <summary>
        /// Returns the first entry of the model's channel table: 1 for 868 MHz, 1 for 915 MHz, and
        /// 1 for any other model.
        /// </summary>
        public int getMinimumWirelessChannel(Device_Models model)
        {
            int response = 1;
            if(model==Device_Models.WIRELESS_SERIAL_868)
                response = RF_CHANNELS_868HP[0];
            else if(model==Device_Models.WIRELESS_SERIAL_915)
                response = RF_CHANNELS_915MHz[0];
            return response;
        }

        /// <summary>
        /// Returns the last entry of the model's channel table: 16 for 868 MHz and 50 for 915 MHz.
        /// Any other model gets 1, the same value as its minimum.
        /// </summary>
        public int getMaximumWirelessChannel(Device_Models model)
        {
            int response = 1;

            if(model==Device_Models.WIRELESS_SERIAL_868)
                response = RF_CHANNELS_868HP[RF_CHANNELS_868HP.Length-1];
            else if(model==Device_Models.WIRELESS_SERIAL_915)
                response = RF_CHANNELS_915MHz[RF_CHANNELS_915MHz.Length-1];
            return response;
        }
    }
}

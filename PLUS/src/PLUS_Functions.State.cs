using System;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using My_Serial_Port;

namespace PLUS
{
    public partial class PLUS_Functions
    {
        /***********************************************************************/
        /* Declaration attributes                                              */
        /***********************************************************************/
        #region Declaration attributes

        //Files
        private string Model = "PLUS";
        private string Settings_File_path;
        private string English_File_path;
        private string Portugues_File_path;
        private string Spanish_File_path;
        private string Settings_file = "_Settings.xml";
        private string English_file = "_ENGLISH.xml";
        private string Portugues_file = "_PORTUGUÊS.xml";
        private string Spanish_file = "_ESPAÑOL.xml";
        private string appPath;
        private string AssemblyVersion;

        //public attributes
        public string Language_Selected;

        //Tool Tip
        private int ToolTip_delay = 300;
        private int ToolTip_duration = 5000;

        //Serial Port
        My_Serial_Port_conf Serial_Port = new My_Serial_Port_conf();
        /// <summary>
        /// Filled by the receive event and cleared before each send attempt and by
        /// listenSnifferMode. Each char holds one received byte.
        /// </summary>
        private string message_received;

        //Commands structure
        private Command_struct command = new Command_struct();

        //Modbus configuration last read
        private modbusConfigStruct strModbusConf = new modbusConfigStruct();

        /// <summary>
        /// Modbus baud rates by the device's code: the index is the byte exchanged (1 for 4800 up
        /// to 7 for 115200, as the wireless serial family codes them). Index 0 is no rate, so a
        /// write that finds no match is refused.
        /// </summary>
        public int[] BaudRatesAvailable = new int[] { 0, 4800, 9600, 14400, 19200, 38400, 57600, 115200 };

        //Internal Diagnostic Functions
        private byte[] INTERNAL_TEST = { 0x3A, 0x12, 0x28, 0x6F, 0x29, 0x20, 0x2B, 0x20, 0x2E, 0x7C, 0x2E, 0x20, 0x3D, 0x20, 0x3A, 0x29, 0x20, 0x23, 0x00, 0x00 }; //2 bytes of chk missing

        /// <summary>
        /// The channel, power and data-rate tables of each band are read with the same index, so
        /// their lengths must match.
        /// </summary>
        public ushort[] RF_CHANNELS_868HP = new ushort[16] { 1,2,3,4,5,6,7,8,9,10,11,12,13,14,15,16 };
        public ushort[] RF_CHANNELS_POWER_868HP = new ushort[16] { 4,4,4,4,4,4,4,4,4,4,4,4,5,4,4,4 };
        public ushort[] RF_CHANNELS_DATA_RATE_868HP = new ushort[16] { 3, 5, 5, 5, 5, 3, 3, 5, 5, 5, 5, 3, 5, 3, 5, 3 };

        //915MHz
        public ushort[] RF_CHANNELS_915MHz = new ushort[] { 1,   2,   3,   4,   5,   6,   7,   8,   9,  10 ,
                                                   11,  12,  13,  14,  15,  16,  17,  18,  19,  20 ,
                                                   21,  22,  23,  24,  25,  26,  27,  28,  29,  30 ,
                                                   31,  32,  33,  34,  35,  36,  37,  38,  39,  40 ,
                                                   41,  42,  43,  44,  45,  46,  47,  48,  49,  50  };

        public ushort[] RF_CHANNELS_POWER_915MHz = new ushort[] { 5, 5, 5, 5, 5, 5, 5, 5, 5, 5,
                                                                  5, 5, 5, 5, 5, 5, 5, 5, 5, 5,
                                                                  5, 5, 5, 5, 5, 5, 5, 5, 5, 5,
                                                                  5, 5, 5, 5, 5, 5, 5, 5, 5, 5,
                                                                  5, 5, 5, 5, 5, 5, 5, 5, 5, 5  };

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

        public PLUS_Functions()
        {
            Assembly assembly = Assembly.GetExecutingAssembly();
            FileVersionInfo fvi = FileVersionInfo.GetVersionInfo(assembly.Location);
            // The product version read here is the stamp written into and compared against every
            // generated XML file. It must be set before the Create_* calls below.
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

            Language_Selected = Get_Language_Selected();
        }

        //Serial Port received message event handler
        private void Serial_Port_ReceivedMessage(string message)
        {
            // Chunks are appended, so a frame that arrives in several pieces builds up until
            // Send_Command_to_Device reads it.
            message_received += message;
        }

        #endregion
    }
}

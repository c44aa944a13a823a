using System;
using System.IO;
using System.Windows.Media.Imaging;
using System.Xml;
using My_Serial_Port;

namespace Transmitter_Config
{
    /// <summary>
    /// The program's own helpers: images for the window, the search for the connected device and
    /// the model of a saved configuration file. It holds no WPF state.
    /// </summary>
    public class Functions
    {
        private Xml_DataBase DB = new Xml_DataBase();
        private My_Serial_Port_conf Serial_Port = new My_Serial_Port_conf();
        private string message_received = "";

        public Functions()
        {
            // Replies reach message_received through this handler.
            Serial_Port.ReceivedMessage += new My_Serial_Port_conf.ReceivedMessage_Serial(Serial_Port_ReceivedMessage);
        }

        private void Serial_Port_ReceivedMessage(string message)
        {
            message_received += message;
        }

        public BitmapImage LoadImageFromFile(string imgPath)
        {
            // The image is re-encoded to PNG in memory, so the BitmapImage decodes from the stream
            // rather than from the file path.
            System.Drawing.Image img = System.Drawing.Image.FromFile(imgPath);

            BitmapImage bi = new BitmapImage();
            bi.BeginInit();
            MemoryStream ms = new MemoryStream();
            img.Save(ms, System.Drawing.Imaging.ImageFormat.Png);
            // The stream must be rewound before EndInit, or the decoder reads from its end.
            ms.Seek(0, SeekOrigin.Begin);
            bi.StreamSource = ms;
            bi.EndInit();
            return bi;
        }

        /// <summary>
        /// Looks for a transmitter with the first serial preset (CONFIG1).
        /// </summary>
        public FUNC_RET SearchTDU(ref String[] data)
        {
            return Search_Device(0, FUNC_RET.TDU_NOT_FOUND, ref data);
        }

        /// <summary>
        /// Looks for a transmitter with the second serial preset (CONFIG2).
        /// </summary>
        public FUNC_RET SearchSARC(ref String[] data)
        {
            return Search_Device(1, FUNC_RET.SARC_NOT_FOUND, ref data);
        }

        /// <summary>
        /// Sends GET_DEVICE_INFO over the saved serial port with one serial preset of the settings
        /// file. On a valid reply (3A cmd len payload chk, chk the 8-bit sum of the other bytes)
        /// data holds its bytes as two hex digits each and DEVICE_FOUND is returned; with no
        /// reply, notFound. On EXCEPTION data[0] holds the message.
        /// </summary>
        private FUNC_RET Search_Device(int preset, FUNC_RET notFound, ref String[] data)
        {
            try
            {
                Xml_DataBase.Ser_Conf[] configs = DB.Get_Serial_Port_Configs();
                Command_struct command = DB.Get_Command_Info(Command_Names.GET_DEVICE_INFO);

                // The port name and the other settings are the saved ones; only the line settings
                // come from the preset, and the saved file is left as it was.
                My_Serial_Port_conf.Serial_Settings settings = Serial_Port.Read_Settings_File();
                settings.Baudrate = configs[preset].baudRate;
                settings.DataBits = configs[preset].Databits;
                settings.StopBits = configs[preset].StopBits;
                settings.Parity = configs[preset].Parity;
                Serial_Port.Reload_Serial_Configs(settings);

                Serial_Port.Open();
                if (!Serial_Port.IsOpen())
                    return notFound;
                try
                {
                    for (int attempt = 0; attempt < command.Retries; attempt++)
                    {
                        message_received = "";
                        Serial_Port.ClearInBuffer();
                        Serial_Port.SendMessage(command.Command_bytes, 0, command.Command_bytes.Length);
                        for (int waited = 0; waited < command.Timeout; waited += 10)
                        {
                            System.Threading.Thread.Sleep(10);
                            string reply = message_received;
                            if (reply.Length >= 4 && reply[0] == 0x3A && reply.Length == reply[2] + 4)
                            {
                                int checksum = 0;
                                for (int i = 0; i < reply.Length - 1; i++)
                                    checksum = (checksum + reply[i]) & 0xFF;
                                if (checksum != reply[reply.Length - 1])
                                    break;
                                data = new String[reply.Length];
                                for (int i = 0; i < reply.Length; i++)
                                    data[i] = ((byte)reply[i]).ToString("X2");
                                return FUNC_RET.DEVICE_FOUND;
                            }
                        }
                    }
                }
                finally
                {
                    Serial_Port.Close();
                }
                return notFound;
            }
            catch (Exception exc)
            {
                data = new String[] { exc.Message };
                return FUNC_RET.EXCEPTION;
            }
        }

        /// <summary>
        /// The model of a GET_DEVICE_INFO reply found by a search: its model code is the first two
        /// payload bytes, high byte first. DUMMY when there is no reply (null) or the code is no
        /// transmitter's.
        /// </summary>
        public Device_Models FindDevice(String[] data)
        {
            if (data == null || data.Length < 5)
                return Device_Models.DUMMY;
            int code = (Convert.ToInt32(data[3], 16) << 8) | Convert.ToInt32(data[4], 16);
            if (code >= (int)Device_Models.THU1102 && code <= (int)Device_Models.TDU301)
                return (Device_Models)code;
            return Device_Models.DUMMY;
        }

        /// <summary>
        /// The MODEL element under ROOT of a saved configuration, upper case; "" when there is
        /// none. A file that cannot be read throws.
        /// </summary>
        public string GetModelFromConfiguration(string filePath)
        {
            XmlDocument xmlDoc = new XmlDocument();
            xmlDoc.XmlResolver = null;
            xmlDoc.Load(filePath);
            XmlNode model = xmlDoc.SelectSingleNode("/ROOT/MODEL");
            if (model == null)
                return "";
            return model.InnerText.ToUpper();
        }
    }
}

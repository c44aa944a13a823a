/*
 * Holds helpers for the partial PLUS_Functions class. They read and write values in XML settings,
 * command and translation files, build WPF images and tooltips, and query and set values on a
 * device. Most device methods follow one path: Get_Command_Info looks the command up by its enum
 * name in the settings file; parameterised ones copy its first two bytes into a new frame, add
 * arguments and run CalculateCHK; then Send_Command_to_Device is called and fixed offsets of the
 * reply are decoded. Most of them store the command in the shared field command, overwriting it on
 * each call, and both readModbusConfigurations variants fill the shared strModbusConf. Device
 * failures come back as sentinel values, null or false, and XML failures mostly as a message box.
 */
using System;
using System.Linq;
using System.Windows.Controls;
using System.Xml;
using System.IO;
using System.IO.Ports;
using System.Windows;
using System.Drawing;
using System.Windows.Media.Imaging;
using System.Windows.Media;


namespace PLUS
{

    public partial class PLUS_Functions
    {

        /// <summary>
        /// Loads the XML at filePath and returns the text of the first VERSION element directly
        /// under the root. It returns "NONE" when no such element exists and "ERROR" when anything
        /// throws. That includes a missing or malformed file, or a non-element child such as a
        /// comment under the root, because the foreach casts each child to XmlElement.
        /// </summary>
        private String Get_Version_File(String filePath)
        {
            string Version = "NONE";
            try
            {
                XmlDocument xmlDoc = new XmlDocument();
                // Setting XmlResolver to null keeps the loader from fetching external DTDs or
                // entities referenced by the file; the same line appears before every Load in this
                // class.
                xmlDoc.XmlResolver = null;
                xmlDoc.Load(filePath);
                XmlElement root = xmlDoc.DocumentElement;
                // Only the first VERSION element counts; the break skips any later ones.
                foreach (XmlElement node in root)
                {
                    if (node.Name.Equals("VERSION"))
                    {
                        Version = node.InnerText;
                        break;
                    }
                }
                return Version;
            }
            catch
            {
                return "ERROR";
            }
        }

        /// <summary>
        /// Copies the SERIAL_PORT block of the settings file onto the serial port object's own
        /// stored settings. The seven values are collected as strings, then parsed, written with
        /// Write_Settings_file and applied with Reload_Serial_Configs, in that order, so the stored
        /// file and the live port agree. If a numeric element is missing, its string stays empty
        /// and Convert.ToInt32("") throws a FormatException. The empty catch then skips both the
        /// write and the reload, so nothing changes.
        /// </summary>
        public void Copy_Serial_Settings()
        {
            try
            {
                String Baudrate = "";
                String DataBits = "";
                String Parity = "";
                String StopBits = "";
                String WriteTimeout = "";
                String ReadTimeout = "";
                String Handshaking = "";
                XmlDocument xmlDoc = new XmlDocument();
                xmlDoc.XmlResolver = null;
                xmlDoc.Load(Settings_File_path);
                XmlElement root = xmlDoc.DocumentElement;
                // Unknown child tags inside SERIAL_PORT are ignored, and if the block appears more
                // than once the later values overwrite the earlier ones.
                foreach (XmlElement node in root)
                {
                    if (node.Name.Equals("SERIAL_PORT"))
                    {
                        foreach (XmlElement element in node)
                        {
                            if (element.Name.Equals("DATABITS"))
                            {
                                DataBits = element.InnerText;
                            }
                            else if (element.Name.Equals("BAUDRATE"))
                            {
                                Baudrate = element.InnerText;
                            }
                            else if (element.Name.Equals("PARITY"))
                            {
                                Parity = element.InnerText;
                            }
                            else if (element.Name.Equals("STOP_BITS"))
                            {
                                StopBits = element.InnerText;
                            }
                            else if (element.Name.Equals("WRITETIMEOUT"))
                            {
                                WriteTimeout = element.InnerText;
                            }
                            else if (element.Name.Equals("READTIMEOUT"))
                            {
                                ReadTimeout = element.InnerText;
                            }
                            else if (element.Name.Equals("HANDSHAKE"))
                            {
                                Handshaking = element.InnerText;
                            }
                        }
                    }
                }

                // Starting from the currently stored settings, rather than a new object, keeps
                // every field not assigned below, such as the port name.
                My_Serial_Port.My_Serial_Port_conf.Serial_Settings my_settings = Serial_Port.Read_Settings_File();
                // Only Baudrate, DataBits and the two timeouts are parsed as numbers; Parity,
                // StopBits and Handshaking pass through as text and are not checked here.
                my_settings.Baudrate = Convert.ToInt32(Baudrate);
                my_settings.Parity = Parity;
                my_settings.DataBits = Convert.ToInt32(DataBits);
                my_settings.StopBits = StopBits;
                my_settings.WriteTimeout = Convert.ToInt32(WriteTimeout);
                my_settings.ReadTimeout = Convert.ToInt32(ReadTimeout);
                my_settings.Handshaking = Handshaking;
                Serial_Port.Write_Settings_file(my_settings);
                Serial_Port.Reload_Serial_Configs(my_settings);
            }
            catch
            {
            }
        }

        /// <summary>
        /// Finds the entry named after the enum value inside COMMANDS and returns its bytes,
        /// timeout and retry count. For Command_Names.GET_FW_VERSION it looks for an element
        /// literally named GET_FW_VERSION. The three values are taken by position from the entry's
        /// child nodes: first the semicolon-separated hex bytes, then the timeout, then the
        /// retries, so a comment node among them shifts those positions. When nothing matches, the
        /// object is returned as new Command_struct() made it. On an exception, a message box
        /// appears and the object is returned with whatever was filled before the failure.
        /// </summary>
        public Command_struct Get_Command_Info(Command_Names Name)
        {
            Command_struct command = (Command_struct)new Command_struct();
            try
            {
                //Processing The XML
                XmlDocument xmlDoc = new XmlDocument();
                xmlDoc.XmlResolver = null;
                xmlDoc.Load(Settings_File_path);
                XmlElement root = xmlDoc.DocumentElement;
                foreach (XmlElement command_name in root)
                {

                    if (command_name.Name.Equals("COMMANDS"))
                    {
                        foreach (XmlElement parameter in command_name)
                        {
                            if (parameter.Name.Equals(Name.ToString()))
                            {
                                // ConvertCommand2ByteArray shows its own message box and leaves
                                // zeros for parts it cannot parse, so a malformed hex string does
                                // not reach this catch. A non-numeric timeout or retry count does.
                                command.Command_bytes = ConvertCommand2ByteArray(parameter.ChildNodes[0].InnerText);
                                command.Timeout = Convert.ToInt32(parameter.ChildNodes[1].InnerText);
                                command.Retries = Convert.ToInt32(parameter.ChildNodes[2].InnerText);
                                break;
                            }
                        }
                        // Leaves after the first COMMANDS element whether or not the name was
                        // found, so a second COMMANDS block is never searched.
                        break;
                    }
                }
            }
            catch (Exception Exep)
            {
                System.Windows.Forms.MessageBox.Show(Exep.Message, "Getting Command",
                    System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Exclamation);
            }
            return command;
        }

        /// <summary>
        /// Returns the text of the element named word2Translate directly under the root of the
        /// language file, or "" when none matches. The file name is built from appPath, Model and
        /// the upper-cased Language_Selected, so with Language_Selected "en" it ends in _EN.xml.
        /// The file is loaded again on every call, so a missing file also shows a message box on
        /// every call.
        /// </summary>
        public String Get_Translation_Phrase(String word2Translate)
        {
            String Answer = "";
            try
            {
                XmlDocument xmlDoc = new XmlDocument();
                xmlDoc.XmlResolver = null;
                xmlDoc.Load(appPath + "\\" + Model + "_" + Language_Selected.ToUpper() + ".xml");
                XmlNode root = xmlDoc.DocumentElement;
                foreach (XmlNode node in root)
                {
                    if (node.Name.Equals(word2Translate))
                    {
                        Answer = node.InnerText;
                        break;
                    }
                }
            }
            catch (Exception Exep)
            {
                System.Windows.Forms.MessageBox.Show(Exep.Message, "Loading Translation File " + Language_Selected.ToUpper() + ".xml",
                    System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Exclamation);
            }
            return Answer;
        }

        /// <summary>
        /// Returns the LANG_CHOSEN text from the settings file, or "English" when the element is
        /// absent or loading fails (after a message box). Set_Language_Selected stores the name
        /// upper-cased, so after a set this returns for example "ENGLISH", not the mixed-case
        /// default.
        /// </summary>
        public String Get_Language_Selected()
        {
            String lang = "English";
            try
            {
                XmlDocument xmlDoc = new XmlDocument();
                xmlDoc.XmlResolver = null;
                xmlDoc.Load(Settings_File_path);
                XmlNode root = xmlDoc.DocumentElement;
                foreach (XmlNode node in root)
                {
                    if (node.Name.Equals("LANG_CHOSEN"))
                    {
                        lang = node.InnerText;
                        break;
                    }
                }
            }
            catch (Exception Exep)
            {
                System.Windows.Forms.MessageBox.Show(Exep.Message, "Getting Language Selected",
                    System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Exclamation);
            }
            return lang;
        }

        /// <summary>
        /// Writes Language upper-cased into LANG_CHOSEN, saves the settings file, then updates
        /// Language_Selected, which Get_Translation_Phrase uses to pick its file. If LANG_CHOSEN is
        /// missing, the file is saved unchanged but the field is still updated.
        /// </summary>
        public void Set_Language_Selected(String Language)
        {
            try
            {
                XmlDocument xmlDoc = new XmlDocument();
                xmlDoc.XmlResolver = null;
                xmlDoc.Load(Settings_File_path);
                XmlNode root = xmlDoc.DocumentElement;
                foreach (XmlNode node in root)
                {
                    if (node.Name.Equals("LANG_CHOSEN"))
                    {
                        node.InnerText = Language.ToUpper();
                        break;
                    }
                }
                // Save writes the whole loaded document back, so every other setting is rewritten
                // as it was read. If Save throws, the next line is skipped and Language_Selected
                // keeps its old value.
                xmlDoc.Save(Settings_File_path);
                Language_Selected = Language.ToUpper();

            }
            catch (Exception Exep)
            {
                System.Windows.Forms.MessageBox.Show(Exep.Message, "Setting Language Selected",
                    System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Exclamation);
            }

        }

        /// <summary>
        /// Reads the semicolon-separated PROBES text and returns each entry passed through
        /// Get_Translation_Phrase, in the same order. For example, "P1;P2" gives two elements, the
        /// translations of P1 and P2. It returns null when PROBES is absent or loading fails. A
        /// trailing semicolon adds an empty entry, which translates to "".
        /// </summary>
        public String[] Get_Sensor_Probes()
        {
            String[] probes = null;
            try
            {
                XmlDocument xmlDoc = new XmlDocument();
                xmlDoc.XmlResolver = null;
                xmlDoc.Load(Settings_File_path);
                XmlElement root = xmlDoc.DocumentElement;
                foreach (XmlNode node in root)
                {
                    if (node.Name.Equals("PROBES"))
                    {
                        String Text = node.InnerText;
                        String[] probes_ID = Text.Split(';');
                        // Count<String>() is the LINQ count and equals Length here, so probes has
                        // one slot per split entry.
                        probes = new String[probes_ID.Count<String>()];
                        for (int i = 0; i < probes.Count<String>(); i++)
                        {
                            // Each entry reloads the language file, so a missing translation file
                            // shows one message box per probe.
                            probes[i] = Get_Translation_Phrase(probes_ID[i]);
                        }
                        break;
                    }
                }
            }
            catch (Exception Exep)
            {
                System.Windows.Forms.MessageBox.Show(Exep.Message, "Getting Sensor Probes",
                    System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Exclamation);
            }
            return probes;
        }

        /// <summary>
        /// Turns text such as "01;0A;FF" into the bytes 0x01, 0x0A, 0xFF, reading each part as
        /// hexadecimal. The array is sized before parsing, so if one part fails, a message box
        /// appears, earlier bytes are kept, and that byte and every later one stay 0. An empty
        /// string splits into one empty part, which throws and yields a one-byte zero array.
        /// </summary>
        private byte[] ConvertCommand2ByteArray(String Command)
        {
            string[] temp = Command.Split(';');
            byte[] command = new byte[temp.Length];
            try
            {
                for (int i = 0; i < temp.Length; i++)
                {
                    command[i] = Convert.ToByte(temp[i], 16);
                }
            }
            catch (Exception Exp)
            {
                System.Windows.Forms.MessageBox.Show(Exp.Message, "Converting Command",
                    System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Exclamation);
            }
            return command;
        }

        /// <summary>
        /// Gives Cont a new ToolTip holding the text and sets its show duration and initial delay
        /// from ToolTip_duration and ToolTip_delay through ToolTipService. Each call replaces any
        /// tooltip the control already had.
        /// </summary>
        public void Add_ToolTip(System.Windows.Controls.Control Cont, String TooltipContent)
        {
            System.Windows.Controls.ToolTip sampleToolTip = new System.Windows.Controls.ToolTip();
            sampleToolTip.Content = TooltipContent;
            ToolTipService.SetShowDuration(Cont, ToolTip_duration);
            ToolTipService.SetInitialShowDelay(Cont, ToolTip_delay);
            Cont.ToolTip = sampleToolTip;
        }

        /// <summary>
        /// Same as the Control overload. A separate overload exists because Image is not a Control;
        /// the ToolTip property and ToolTipService accept it as a FrameworkElement.
        /// </summary>
        public void Add_ToolTip(System.Windows.Controls.Image Cont, String TooltipContent)
        {
            System.Windows.Controls.ToolTip sampleToolTip = new System.Windows.Controls.ToolTip();
            sampleToolTip.Content = TooltipContent;
            ToolTipService.SetShowDuration(Cont, ToolTip_duration);
            ToolTipService.SetInitialShowDelay(Cont, ToolTip_delay);
            Cont.ToolTip = sampleToolTip;
        }
        /// <summary>
        /// Converts any file System.Drawing can open into a WPF BitmapImage by re-encoding it as
        /// PNG in memory. There is no try block, so a missing or unreadable path throws straight to
        /// the caller.
        /// </summary>
        public BitmapImage LoadImageFromFile(String imgPath)
        {
            // Init a new Image-object
            System.Drawing.Image SystemImage = System.Drawing.Image.FromFile(imgPath);
            // Init a new BitmapImage-Object
            BitmapImage MediaImage = new BitmapImage();

            // Start initialize of the BitmanImage
            MediaImage.BeginInit();

            // Save Image to an IO-Stream and...
            MemoryStream MemStream = new MemoryStream();
            // Re-encoding to PNG turns any format System.Drawing reads into a stream WPF can
            // decode. The MemoryStream stays assigned as StreamSource, which the BitmapImage reads
            // from.
            SystemImage.Save(MemStream, System.Drawing.Imaging.ImageFormat.Png);
            // Saving leaves the stream position at the end; without this rewind, EndInit would
            // start reading at the end and find no image data.
            MemStream.Seek(0, SeekOrigin.Begin);

            // ...put it as th source for the BitmapImage
            MediaImage.StreamSource = MemStream;

            // Finish initialize, image is ready to use now
            MediaImage.EndInit();
            return MediaImage;
        }

        /// <summary>
        /// Sets img's source from imgPath only when the file exists, so a missing file keeps
        /// whatever image was shown before. Width, height and a black drop shadow (blur 4, depth 2,
        /// opacity 0.6) are applied either way.
        /// </summary>
        public void LoadImageFromFile2ImageControl(System.Windows.Controls.Image img, String imgPath, int width, int height)
        {
            
            if (File.Exists(imgPath))
            {
                img.Source = LoadImageFromFile(imgPath);
            }
            img.Width = width;
            img.Height = height;
            System.Windows.Media.Effects.DropShadowEffect myDropShadowEffect = new System.Windows.Media.Effects.DropShadowEffect();
            myDropShadowEffect.Color = Colors.Black;
            myDropShadowEffect.BlurRadius = 4;
            myDropShadowEffect.ShadowDepth = 2;
            myDropShadowEffect.Opacity = 0.6;
            img.Effect = myDropShadowEffect;
        }

        /// <summary>
        /// Sends INTERNAL_TEST with a fixed 1 retry and 400 timeout rather than values from the
        /// settings file, and returns true only when the second reply byte is 0xFF. The field is
        /// passed to CalculateCHK by reference, so any change it makes stays in INTERNAL_TEST for
        /// later calls. A local Command_struct is used, so the shared command field is not touched.
        /// A null or too-short reply throws and gives false.
        /// </summary>
        public Boolean getTestDiagnostic()
        {
            Boolean result = false;
            Command_struct command = new Command_struct();
            try
            {
                CalculateCHK(ref INTERNAL_TEST);
                command.Command_bytes = INTERNAL_TEST;
                command.Retries = 1;
                command.Timeout = 400;
                Byte[] answer = Send_Command_to_Device(command);
                if (answer[1] == 0xFF)
                {
                    result = true;
                }
                else
                {
                    result = false;
                }
            }
            catch
            {
                result = false;
            }
            return result;
        }

        /// <summary>
        /// Reverses ConvertCommand2ByteArray. For example, bytes 0x01 and 0xAB give "01;AB": two
        /// upper-case hex digits per byte, with a semicolon between bytes but not after the last.
        /// An empty array gives "".
        /// </summary>
        private String Convert_ByteArray2String(Byte[] array)
        {
            String Answer = "";
            for (int i = 0; i < array.Length; i++)
            {
                Answer += array[i].ToString("X2");
                if (i < array.Length - 1)
                {
                    Answer += ";";
                }
            }
            return Answer;
        }

        /// <summary>
        /// Maps each character to one byte by its code, so "AB" becomes 0x41, 0x42. A character
        /// above 255 makes Convert.ToByte throw an OverflowException; a message box then appears,
        /// and that position and all later ones stay 0.
        /// </summary>
        public Byte[] ConvertString2ByteArray(String str)
        {
            Byte[] array = new Byte[str.Length];
            try
            {
                for (int i = 0; i < str.Length; i++)
                {
                    array[i] = Convert.ToByte(str[i]);
                }
            }
            catch (Exception Exp)
            {
                System.Windows.Forms.MessageBox.Show(Exp.Message, "Converting Answer",
                    System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Exclamation);
            }
            return array;
        }

        /// <summary>
        /// Writes the port name, baud rate, parity and one stop bit into the serial settings file,
        /// then sends ENTER_CONFIG. It returns true when the second reply byte is 0xFE or 0xFF. The
        /// file is written before sending and is not restored afterwards, so the new settings stay
        /// saved even when this returns false.
        /// </summary>
        public Boolean Enter_Configuration_Mode(String PortName, int baudRate, string Parity)
        {
            try
            {
                //Read Configurations file and change confgs to the new ones that will be applied
                My_Serial_Port.My_Serial_Port_conf.Serial_Settings my_serialPort_conf = Serial_Port.Read_Settings_File();
                my_serialPort_conf.Name = PortName;
                my_serialPort_conf.Baudrate = baudRate;
                my_serialPort_conf.Parity = Parity;
                my_serialPort_conf.StopBits = "1";
                Serial_Port.Write_Settings_file(my_serialPort_conf);

                //then get the command
                command = Get_Command_Info(Command_Names.ENTER_CONFIG);

                //send the command
                Byte[] answer = Send_Command_to_Device(command);

                // Unlike most methods in this class, 0xFE counts as success here. Only a reply
                // whose second byte is neither 0xFE nor 0xFF, or no usable reply at all, returns
                // false.
                if ((answer[1] != 0xFE) && (answer[1] != 0xFF))
                {
                    return false;
                }
                return true;
            }
            catch
            {
                return false;
            }
        }

        //function that reads modbus configurations
        public modbusConfigStruct readModbusConfigurations()
        {
            //Clearing the structure first
            strModbusConf.Address = 0;
            // The shared strModbusConf is cleared before asking, so after any failure the caller
            // gets Address 0, an empty parity and Baudrate 0, not values left from an earlier
            // call.
            strModbusConf.parity = "";
            strModbusConf.Baudrate = 0;

            // Only 0xFE in the second reply byte counts as a refusal here. The baud byte is an
            // index into BaudRatesAvailable, so answer[2] = 0 picks its first entry; an index past
            // its end throws before anything is assigned, and the cleared values are returned.
            try
            {
                //Getting the command
                command = Get_Command_Info(Command_Names.GET_MODBUS_CONFIG);
                //Sending the command
                Byte[] answer = Send_Command_to_Device(command);
                //Structure of the answer, answer[0] = CHK, answer[2] = Baudrate, answer[3] = parity, answer[4] = Address
                if (answer[1] != 0xFE)
                {
                    //Assigning to the structure the answer converted first
                    strModbusConf.Baudrate = BaudRatesAvailable[answer[2]];
                    // Parity codes 1, 2 and 3 become the enum names "None", "Even" and "Odd"; any
                    // other code leaves parity as the empty string set above.
                    if(answer[3] == 1)
                    {
                        strModbusConf.parity = Parity.None.ToString();
                    }
                    else if(answer[3] == 2)
                    {
                        strModbusConf.parity = Parity.Even.ToString();
                    }
                    else if(answer[3] == 3)
                    {
                        strModbusConf.parity = Parity.Odd.ToString();
                    }
                    // The address is the raw byte, 0 to 255, with no offset.
                    strModbusConf.Address = answer[4];
                }
            }
            catch
            {

            }
            return strModbusConf;
        }

        //function that reads modbus configurations V2, that includes parity and stop bits
        public modbusConfigStruct readModbusConfigurations_V2()
        {
            //Clearing the structure first
            strModbusConf.Address = 0;
            // Same clearing as readModbusConfigurations, plus StopBits. Both methods fill and
            // return the same shared strModbusConf, so whichever ran last decides its contents.
            strModbusConf.parity = "";
            strModbusConf.Baudrate = 0;
            strModbusConf.StopBits = "";

            // Unlike the first version, success here means the reply echoes the command code in
            // its second byte. The reply has one more field, so the address moves from answer[4]
            // to answer[5].
            try
            {
                //Getting the command
                command = Get_Command_Info(Command_Names.GET_MODBUS_CONFIG_V2);
                //Sending the command
                Byte[] answer = Send_Command_to_Device(command);
                //Structure of the answer, answer[0] = CHK, answer[1] = command, answer[2] = Baudrate, answer[3] = parity, answer[4] = stopbits, answer[5] = Address
                if (answer[1] == command.Command_bytes[1])
                {
                    //Assigning to the structure the answer converted first
                    strModbusConf.Baudrate = BaudRatesAvailable[answer[2]];
                    if (answer[3] == 1)
                    {
                        strModbusConf.parity = Parity.None.ToString();
                    }
                    else if (answer[3] == 2)
                    {
                        strModbusConf.parity = Parity.Even.ToString();
                    }
                    else if (answer[3] == 3)
                    {
                        strModbusConf.parity = Parity.Odd.ToString();
                    }
                    // Stop-bit codes 1 and 2 become "One" and "Two" from the StopBits enum; any
                    // other code leaves StopBits empty.
                    if (answer[4] == 1)
                    {
                        strModbusConf.StopBits = StopBits.One.ToString();
                    }
                    else if (answer[4] == 2)
                    {
                        strModbusConf.StopBits = StopBits.Two.ToString();
                    }
                    strModbusConf.Address = answer[5];
                }
            }
            catch
            {

            }
            return strModbusConf;
        }

        //function that reads wireless channel
        public ushort getWirelessChannel()
        {
            // 0xFFFF is returned when the reply does not echo the command code or anything throws.
            ushort channel = 0xFFFF;
            try
            {
                //Getting the command
                command = Get_Command_Info(Command_Names.GET_WN_CHANNEL);
                //Sending the command
                Byte[] answer = Send_Command_to_Device(command);
                if (answer[1] == command.Command_bytes[1])
                {
                    //Hiding the chosen bits for the channel
                    channel = answer[3];
                    // The channel arrives low byte first. For example, answer[2] = 0x0B and
                    // answer[3] = 0x00 give 0x000B, which is 11.
                    channel <<= 8;
                    channel |= answer[2];
                }
            }
            catch
            {
                channel = 0xFFFF;
            }

            return channel;
        }

        //function that reads network id
        public UInt32 getWirelessNetworkID()
        {
            // The value kept after a 0xFE reply or an exception is 0xFFFF, which is 65535 in this
            // UInt32.
            UInt32 network_id = 0xFFFF;
            try
            {
                //Getting the command
                command = Get_Command_Info(Command_Names.GET_WN_ID);
                //Sending the command
                Byte[] answer = Send_Command_to_Device(command);
                if (answer[1] != 0xFE)
                {
                    //Hiding the chosen bits for NETWORK_ID
                    network_id = answer[5];
                    // Four bytes are assembled low byte first: answer[2..5] = 78 56 34 12 gives
                    // 0x12345678. A reply shorter than six bytes throws at answer[5] before
                    // network_id changes, so the failure value is returned.
                    network_id <<= 8;
                    network_id |= answer[4];
                    network_id <<= 8;
                    network_id |= answer[3];
                    network_id <<= 8;
                    network_id |= answer[2];
                }
            }
            catch
            {
            }

            return network_id;
        }

        public float getPowervoltage()
        {
            // Returns the reply byte divided by ten, or 0 after a 0xFE reply or an exception.
            float power = 0;
            try
            {
                command = Get_Command_Info(Command_Names.GET_POWER_VOLTAGE);
                Byte[] answer = Send_Command_to_Device(command);
                if (answer[1] != 0xFE)
                {
                    power = answer[2];
                    // power is a float, so the division keeps the fraction: 123 becomes 12.3, and
                    // the range is 0 to 25.5.
                    power /= 10;
                }
            }
            catch
            {
                power = 0;
            }
            return power;
        }

        public int getInternalTemperature()
        {
            // Returns answer[2] unchanged as an int, 0 to 255 with no sign. Failure also returns
            // 0, so a real reading of 0 cannot be told apart from a failed one.
            int temperature = 0;
            try
            {
                command = Get_Command_Info(Command_Names.GET_INTERNAL_TEMP);
                Byte[] answer = Send_Command_to_Device(command);
                if (answer[1] != 0xFE)
                {
                    temperature = (int)answer[2];
                }
            }
            catch
            {
                temperature = 0;
            }
            return temperature;
        }

        //function that reads temperature
        public float getInternalTemperatureV2()
        {
            // Sends the same GET_INTERNAL_TEMP command as getInternalTemperature and reads the
            // same byte; only the return type differs. The value passes through an int, so the
            // float always holds a whole number.
            int temperature = 0;
            try
            {
                command = Get_Command_Info(Command_Names.GET_INTERNAL_TEMP);
                Byte[] answer = Send_Command_to_Device(command);
                if (answer[1] != 0xFE)
                {
                    temperature = answer[2];
                }
            }
            catch
            {
                temperature = 0;
            }
            return temperature;
        }

        //function that reads refresh time
        public ushort getRefreshTime()
        {
            // 0xFFFF marks a 0xFE reply or an exception.
            ushort refreshTime = 0xFFFF;
            try
            {
                //Getting the command
                command = Get_Command_Info(Command_Names.GET_REFRESH_TIME);
                //Sending the command
                Byte[] answer = Send_Command_to_Device(command);
                if (answer[1] != 0xFE)
                {
                    //Hiding the chosen bits for the refreshTime

                    refreshTime = answer[3];
                    // Low byte first, the same order setRefreshTime writes: answer[2] = 0x58 and
                    // answer[3] = 0x02 give 0x0258, which is 600.
                    refreshTime <<= 8;
                    refreshTime |= answer[2];
                }
            }
            catch
            {
                refreshTime = 0xFFFF;
            }

            return refreshTime;
        }

        public UInt32 getSerialNumber()
        {
            // Built the same way as getWirelessNetworkID: answer[2..5], low byte first, into 32
            // bits. 0xFFFF is kept when the reply is 0xFE or anything throws.
            UInt32 serialNumber = 0xFFFF;
            try
            {
                //Getting the command
                command = Get_Command_Info(Command_Names.GET_SERIAL_NUMBER);
                //Sending the command
                Byte[] answer = Send_Command_to_Device(command);
                if (answer[1] != 0xFE)
                {
                    //Hiding the chosen bits for the serial number
                    serialNumber = answer[5];
                    serialNumber <<= 8;
                    serialNumber |= answer[4];
                    serialNumber <<= 8;
                    serialNumber |= answer[3];
                    serialNumber <<= 8;
                    serialNumber |= answer[2];
                }
            }
            catch
            {
            }
            return serialNumber;

        }

        /// <summary>
        /// Formats three reply bytes as decimal parts joined by dots, so 1, 4 and 12 become
        /// "1.4.12". An empty string means a 0xFE reply or an exception, and getFWVersionV2 treats
        /// it as version 0.0.0.
        /// </summary>
        public String getFWVersion()
        {
            String fw_version = "";
            try
            {
                command = Get_Command_Info(Command_Names.GET_FW_VERSION);
                Byte[] answer = Send_Command_to_Device(command);
                if (answer[1] != 0xFE)
                {
                    fw_version = answer[2].ToString();
                    fw_version += ".";
                    fw_version += answer[3].ToString();
                    fw_version += ".";
                    fw_version += answer[4].ToString();
                }
            }
            catch
            {
                fw_version = "";
            }
            return fw_version;
        }

        //function that reads FW version as FWVersion_struct
        public FWVersion_struct getFWVersionV2()
        {
            // Splits the text from getFWVersion back into numbers. Only an exact three-part result
            // is parsed, so the empty string from a failed read splits into one part and leaves
            // Major, Minor and Revision at 0.
            String version = getFWVersion();
            FWVersion_struct version_struct = new FWVersion_struct();
            version_struct.Major = version_struct.Minor = version_struct.Revision = 0;
            String[] temp = version.Split('.');
            if (temp.Length == 3)
            {
                version_struct.Major = Convert.ToInt32(temp[0]);
                version_struct.Minor = Convert.ToInt32(temp[1]);
                version_struct.Revision = Convert.ToInt32(temp[2]);
            }
            return version_struct;
        }

        public String getHWVersion()
        {
            // Works like getFWVersion with two parts: bytes 2 and 1 give "2.1", and "" means a
            // 0xFE reply or an exception.
            String hw_version = "";
            try
            {
                command = Get_Command_Info(Command_Names.GET_HW_VERSION);
                Byte[] answer = Send_Command_to_Device(command);
                if (answer[1] != 0xFE)
                {
                    hw_version = answer[2].ToString();
                    hw_version += ".";
                    hw_version += answer[3].ToString();
                }
            }
            catch
            {
                hw_version = "";
            }
            return hw_version;
        }

        /// <summary>
        /// Sends SET_HW_VERSION with Major and Minor in bytes 2 and 3 of a new six-byte frame. Only
        /// the first two configured bytes are reused; timeout and retries still come from the
        /// settings file. Bytes 4 and 5 are zero when CalculateCHK runs. Returns true for any reply
        /// except one whose second byte is 0xFE, and false on an exception.
        /// </summary>
        public Boolean setHWVersion(Byte Major, Byte Minor)
        {
            //Getting the command
            Byte[] command_HW = new Byte[6];
            Boolean success = false;
            try
            {
                command = Get_Command_Info(Command_Names.SET_HW_VERSION);
                //Setting
                command_HW[0] = (byte)command.Command_bytes[0];
                command_HW[1] = command.Command_bytes[1];
                command_HW[2] = Major;
                command_HW[3] = Minor;
                CalculateCHK(ref command_HW);
                command.Command_bytes = command_HW;
                Byte[] answer = Send_Command_to_Device(command);
                if (answer[1] != 0xFE)
                {
                    success = true;
                }
            }
            catch
            {
                success = false;
            }
            return success;

        }

        //function that reads the modbus index
        public ushort getModbusIndex()
        {
            // Returns the device's byte plus one, so a reported 0 becomes 1 and 255 becomes 256.
            // That leaves 0 to mean a 0xFE reply or an exception.
            ushort ModbusIndex = 0;
            try
            {
                //Getting the command
                command = Get_Command_Info(Command_Names.GET_MODBUS_INDEX);
                //Sending the command
                Byte[] answer = Send_Command_to_Device(command);
                if (answer[1] != 0xFE)
                {
                    ModbusIndex = answer[2];
                    ModbusIndex++;
                }
            }
            catch
            {
                ModbusIndex = 0;
            }

            return ModbusIndex;
        }

        //function that reads the remote device operation mode
        public ushort getRemoteDeviceOperationMode()
        {
            // Returns the raw mode byte, which setRemoteDeviceOperationMode writes as 1 for
            // AS_DEVICE and 2 for AS_REPEATER. 0 means the reply did not echo the command code, or
            // something threw.
            ushort operationMode = 0;
            try
            {
                //Getting the command
                command = Get_Command_Info(Command_Names.GET_OPERATION_MODE);
                //Sending the command
                Byte[] answer = Send_Command_to_Device(command);
                if (answer[1] == command.Command_bytes[1])
                {
                    operationMode = answer[2];

                }
            }
            catch
            {
                operationMode = 0;
            }

            return operationMode;
        }

        //function that reads the analog input modes
        //choosen analog input can be 0 to 3
        public int getAnalogInputMode(UInt32 analogInputNumber)
        {
            // -1 marks a reply that does not echo the command code, or an exception; otherwise the
            // mode byte, 0 to 255, is returned.
            int analogInputMode = -1;
            try
            {
                //Getting the command
                command = Get_Command_Info(Command_Names.GET_ANALOG_INPUT_MODE);
                // Builds a five-byte frame: the configured command code in bytes 0 and 1, the
                // input number in byte 2, and bytes 3 and 4 left zero until CalculateCHK runs. The
                // number is cast to one byte, so 256 would be sent as 0.
                Byte[] command_analog_state = new Byte[5];
                command_analog_state[0] = command.Command_bytes[0];
                command_analog_state[1] = command.Command_bytes[1];
                command_analog_state[2] = (Byte)analogInputNumber;
                CalculateCHK(ref command_analog_state);
                command.Command_bytes = command_analog_state;
                //Sending the command
                Byte[] answer = Send_Command_to_Device(command);

                //Answer Correct == command.Command_bytes else not
                if (answer[1] == command.Command_bytes[1])
                {
                    //Structure of the answer, answer[0] = CHK, answer[1] = command, answer[2] = analog input number, answer[3] = analog input mode
                    analogInputMode = answer[3];
                }
            }
            catch
            {
                analogInputMode = -1;
            }
            return analogInputMode;
        }

        //function that reads trigger input state
        public int getTriggerInputState()
        {
            // Returns the state byte when the reply echoes the command code, otherwise -1.
            int trigger_state = -1;
            try
            {
                //Getting the command
                command = Get_Command_Info(Command_Names.GET_TRIGGER_STATE);
                //Sending the command
                Byte[] answer = Send_Command_to_Device(command);

                //Answer Correct == command.Command_bytes else not
                if (answer[1] == command.Command_bytes[1])
                {
                    //Structure of the answer, answer[0] = CHK, answer[1] = command, answer[2] = state
                    trigger_state = answer[2];
                }
            }
            catch
            {
                trigger_state = -1;
            }
            return trigger_state;
        }

        //function that set production state
        public int setProductionState()
        {
            // Returns 0 when the reply's first byte is non-zero and its second is 0xFF, and -1
            // otherwise, including on an exception. The command is sent exactly as configured,
            // with no arguments and no CalculateCHK call.
            int status = -1;
            try
            {
                //Getting the command
                command = Get_Command_Info(Command_Names.SET_PRODUCTION_CONFIGURATION);
                //Sending the command
                Byte[] answer = Send_Command_to_Device(command);

                if ((answer[0] != 0) && (answer[1] == 0xFF))
                {
                    //Structure of the answer, answer[0] = CHK, answer[1] = 0xFF
                    status = 0;
                }
            }
            catch
            {
                status = -1;
            }
            return status;
        }

        //function that toggle digital outputs
        public int toggleDigitalOuptuts()
        {
            // Uses the same reply test and return values as setProductionState, for the
            // TOGGLE_DIGITAL_OUTPUTS command.
            int status = -1;
            try
            {
                //Getting the command
                command = Get_Command_Info(Command_Names.TOGGLE_DIGITAL_OUTPUTS);
                //Sending the command
                Byte[] answer = Send_Command_to_Device(command);

                if ((answer[0] != 0) && (answer[1] == 0xFF))
                {
                    //Structure of the answer, answer[0] = CHK, answer[1] = 0xFF
                    status = 0;
                }
            }
            catch
            {
                status = -1;
            }
            return status;
        }

        //function that reads the analog input values
        //choosen analog input can be 0 to 3
        public float getAnalogInputValue(UInt32 analogInputNumber)
        {
            // Builds the same five-byte frame as getAnalogInputMode. When the reply echoes the
            // command code, four reply bytes are copied into the float; otherwise, or on an
            // exception, 0 is returned.
            Byte[] command_analog_state = new Byte[5];
            float analogInputValue = 0;
            try
            {
                //Getting the command
                command = Get_Command_Info(Command_Names.GET_ANALOG_INPUT_VALUE);
                command_analog_state[0] = command.Command_bytes[0];
                command_analog_state[1] = command.Command_bytes[1];
                command_analog_state[2] = (Byte)analogInputNumber;
                CalculateCHK(ref command_analog_state);
                command.Command_bytes = command_analog_state;
                Byte[] answer = Send_Command_to_Device(command);

                //Answer Correct == command.Command_bytes else not
                if (answer[1] == command.Command_bytes[1])
                {
                    //Structure of the answer, answer[0] = CHK, answer[1] = command, answer[2] = analog input number, answer[3..6] = analog input Value
                    unsafe
                    {
                        // The bytes go into the float's memory in address order, so on a
                        // little-endian machine answer[3] is its lowest byte: 00 00 80 3F reads as
                        // 1.0. No fixed statement is needed because analogInputValue is a local,
                        // but the project must be compiled with unsafe code allowed. A reply
                        // shorter than seven bytes throws partway through, and the catch resets
                        // the value to 0.
                        byte* pValue = (byte*)&analogInputValue;

                        //with the 4 bytes give to the analogInputValue
                        *pValue++ = answer[3];
                        *pValue++ = answer[4];
                        *pValue++ = answer[5];
                        *pValue++ = answer[6];
                    }
                }
            }
            catch
            {
                analogInputValue = 0;
            }
            return analogInputValue;
        }

        //function that gets trigger mode
        public UInt32 getTriggerSettings(UInt32 triggerSource)
        {
            // The frame is six bytes, with the source in byte 2 and bytes 3 to 5 zero when
            // CalculateCHK runs.
            Byte[] command_trigger = new Byte[6];
            // There are two failure values: 4 when the reply does not echo the command code, and 5
            // when something throws. Real modes come from answer[3].
            UInt32 triggerSettings = (byte)4;
            try
            {
                //Getting the command
                command = Get_Command_Info(Command_Names.GET_TRIGGER_MODE);
                command_trigger[0] = command.Command_bytes[0];
                command_trigger[1] = command.Command_bytes[1];
                command_trigger[2] = (Byte)triggerSource;

                CalculateCHK(ref command_trigger);
                command.Command_bytes = command_trigger;
                Byte[] answer = Send_Command_to_Device(command);

                //Answer Correct == command.Command_bytes else not
                if (answer[1] == command.Command_bytes[1])
                {
                    //Structure of the answer, answer[0] = CHK, answer[1] = command, answer[2] = trigger source, answer[3] = mode
                    triggerSettings = answer[3];
                }
            }
            catch
            {
                triggerSettings = (byte)5;
            }
            return triggerSettings;
        }

        //function that gets connection lost settings
        public ushort[] getLostConnectionSetting(UInt32 failsNumber)
        {
            // Returns three values, answer[2], answer[3] and answer[4], each widened to ushort and
            // not combined, so any multi-byte quantity among them is left for the caller to join.
            // The array becomes null when the reply does not echo the command code or an exception
            // occurs.
            ushort[] lostConnSettings = new ushort[3];
            try
            {
                //Getting the command
                command = Get_Command_Info(Command_Names.GET_CONNECTION_LOST_SETTINGS);
                Byte[] command_failNo = new Byte[5];
                command_failNo[0] = command.Command_bytes[0];
                command_failNo[1] = command.Command_bytes[1];
                command_failNo[2] = (Byte)failsNumber;
                CalculateCHK(ref command_failNo);
                command.Command_bytes = command_failNo;
                Byte[] answer = Send_Command_to_Device(command);

                //Answer Correct == command.Command_bytes else not
                if (answer[1] == command.Command_bytes[1])
                {
                    //Structure of the answer, answer[0] = CHK, answer[1] = command, answer[2] = relay, answer[3] & answer[4] = time in seconds
                    lostConnSettings[0] = answer[2];
                    lostConnSettings[1] = answer[3];
                    lostConnSettings[2] = answer[4];
                }
                else
                {
                    lostConnSettings = null;
                }
            }
            catch
            {
                lostConnSettings = null;
            }
            return lostConnSettings;
        }

        //function that gets remote switch settings
        public ushort[] getRemoteSwitchSetting(UInt32 remoteSwitchNumber)
        {
            // Uses the same frame and reply handling as getLostConnectionSetting: three separate
            // reply bytes, or null on a mismatch or exception.
            ushort[] remoSwSettings = new ushort[3];
            try
            {
                //Getting the command
                command = Get_Command_Info(Command_Names.GET_REMOTE_SWITCH_SETTINGS);
                Byte[] command_remoSw = new Byte[5];
                command_remoSw[0] = command.Command_bytes[0];
                command_remoSw[1] = command.Command_bytes[1];
                command_remoSw[2] = (Byte)remoteSwitchNumber;
                CalculateCHK(ref command_remoSw);
                command.Command_bytes = command_remoSw;
                Byte[] answer = Send_Command_to_Device(command);

                //Answer Correct == command.Command_bytes else not
                if (answer[1] == command.Command_bytes[1])
                {
                    //Structure of the answer, answer[0] = CHK, answer[1] = command, answer[2] = relay, answer[3] & answer[4] = BitPattern
                    remoSwSettings[0] = answer[2];
                    remoSwSettings[1] = answer[3];
                    remoSwSettings[2] = answer[4];
                }
                else
                {
                    remoSwSettings = null;
                }
            }
            catch
            {
                remoSwSettings = null;
            }
            return remoSwSettings;
        }

        //function that gets remote switch current status
        public ushort[] getRemoteSwitchCurrentStatus(UInt32 remoteSwitchNumber)
        {
            // Same as getRemoteSwitchSetting, but keeps only two reply bytes, answer[2] and
            // answer[3].
            ushort[] remoSwCurrStatus = new ushort[2];
            try
            {
                //Getting the command
                command = Get_Command_Info(Command_Names.GET_REMOTE_SWITCH_CURRENT_STATUS);
                Byte[] command_remoSw = new Byte[5];
                command_remoSw[0] = command.Command_bytes[0];
                command_remoSw[1] = command.Command_bytes[1];
                command_remoSw[2] = (Byte)remoteSwitchNumber;
                CalculateCHK(ref command_remoSw);
                command.Command_bytes = command_remoSw;
                Byte[] answer = Send_Command_to_Device(command);

                //Answer Correct == command.Command_bytes else not
                if (answer[1] == command.Command_bytes[1])
                {
                    //Structure of the answer, answer[0] = CHK, answer[1] = command, answer[2] = relay, answer[3] = RelayStatus
                    remoSwCurrStatus[0] = answer[2];
                    remoSwCurrStatus[1] = answer[3];
                }
                else
                {
                    remoSwCurrStatus = null;
                }
            }
            catch
            {
                remoSwCurrStatus = null;
            }
            return remoSwCurrStatus;
        }

        //function that reads analog input power warm up time in seconds
        public ushort[] getAnalogInputPowerWarmUpTime(UInt32 analogInput)
        {
            // Returns two separate values, answer[2] and answer[3]. The time is a single byte, 0
            // to 255, matching the one byte setAnalogInputPowerWarmUpTime sends. The array becomes
            // null on a mismatch or exception.
            ushort[] analogInputPowerWarmUpTime = new ushort[2];
            try
            {
                //Getting the command
                command = Get_Command_Info(Command_Names.GET_ANAL_INPUT_POWER_WARM_UP_TIME);
                Byte[] command_WarmUpTime = new Byte[5];
                command_WarmUpTime[0] = command.Command_bytes[0];
                command_WarmUpTime[1] = command.Command_bytes[1];
                command_WarmUpTime[2] = (Byte)analogInput;
                CalculateCHK(ref command_WarmUpTime);
                command.Command_bytes = command_WarmUpTime;
                Byte[] answer = Send_Command_to_Device(command);

                //Answer Correct == command.Command_bytes else not
                if (answer[1] == command.Command_bytes[1])
                {
                    //Structure of the answer, answer[0] = CHK, answer[1] = command, answer[2] = analog input number, answer[3] = TimeInSeconds
                    analogInputPowerWarmUpTime[0] = answer[2];
                    analogInputPowerWarmUpTime[1] = answer[3];
                }
                else
                {
                    analogInputPowerWarmUpTime = null;
                }
            }
            catch
            {
                analogInputPowerWarmUpTime = null;
            }
            return analogInputPowerWarmUpTime;
        }

        /// <summary>
        /// Builds a five-byte frame with 1 for on or 0 for off, reloads the port configuration from
        /// the stored settings, then sends the frame. When switching off, the baud rate is forced
        /// to 115200 in the live configuration only; Write_Settings_file is not called, so the
        /// stored file keeps its own baud. When switching on, the stored baud is used. Returns true
        /// only for a reply whose second byte is 0xFF.
        /// </summary>
        public Boolean setSnifferMode(Boolean snifferON)
        {
            Boolean resp = false;
            try
            {
                command = Get_Command_Info(Command_Names.SET_SNIFFER_MODE);
                Byte[] command_analog_state = new Byte[5];
                command_analog_state[0] = command.Command_bytes[0];
                command_analog_state[1] = command.Command_bytes[1];
                if (snifferON == true)
                {
                    command_analog_state[2] = (Byte)0x01;
                }
                else
                {
                    command_analog_state[2] = (Byte)0x00;
                }
                CalculateCHK(ref command_analog_state);
                command.Command_bytes = command_analog_state;
                My_Serial_Port.My_Serial_Port_conf.Serial_Settings my_settings = Serial_Port.Read_Settings_File();
                if (snifferON == false)
                {
                    my_settings.Baudrate = 115200;
                }
                if (Serial_Port.IsOpen())
                {
                    Serial_Port.Close();
                }
                // The reload comes before the send, so the on or off frame already travels at the
                // baud chosen above.
                Serial_Port.Reload_Serial_Configs(my_settings);
                Byte[] answer = Send_Command_to_Device(command);
                if (answer[1] == 0xFF)
                {
                    resp = true;
                }
                else
                {
                    resp = false;
                }
            }
            catch
            {
                resp = false;
            }
            return resp;
        }

        public String listenSnifferMode()
        {
            String msg = "";
            try
            {
                // The port is opened at 115200 only when it is not already open. An open port
                // keeps its current settings. Returns what arrived since the last call, one char
                // per byte; what came before the port was opened here (the reply to
                // setSnifferMode) is dropped.
                if (Serial_Port.IsOpen() == false)
                {
                    My_Serial_Port.My_Serial_Port_conf.Serial_Settings my_settings = Serial_Port.Read_Settings_File();
                    my_settings.Baudrate = 115200;
                    Serial_Port.Reload_Serial_Configs(my_settings);
                    message_received = "";
                    Serial_Port.Open();
                }
                // Reading the field and then clearing it means text returned once is not returned
                // again by the next call. If opening the port throws, msg is still "" and that is
                // what the catch lets through.
                msg = message_received;
                message_received = "";
            }
            catch
            {
            }
            return msg;

        }




        //this function sets the modbus index
        public Boolean setModbusIndex(UInt32 modbusIndex)
        {
            Boolean resp = false;
            try
            {
                // Sends the index as a single byte, so values above 255 keep only their low byte
                // (256 is sent as 0). Nothing subtracts the one that getModbusIndex adds. Any
                // reply except one with 0xFE in the second byte counts as success.
                command = Get_Command_Info(Command_Names.SET_MODBUS_INDEX);
                Byte[] command_analog_state = new Byte[5];
                command_analog_state[0] = command.Command_bytes[0];
                command_analog_state[1] = command.Command_bytes[1];
                command_analog_state[2] = (Byte)modbusIndex;
                CalculateCHK(ref command_analog_state);
                command.Command_bytes = command_analog_state;
                Byte[] answer = Send_Command_to_Device(command);
                if (answer[1] != 0xFE)
                {
                    resp = true;
                }
                else
                {
                    resp = false;
                }
            }
            catch
            {
                resp = false;
            }
            return resp;
        }

        /// <summary>
        /// Sends the 16-bit time low byte first in bytes 2 and 3 of a six-byte frame: 600 (0x0258)
        /// goes out as 0x58, 0x02, the order getRefreshTime reads back. Success requires 0xFF in
        /// the second reply byte.
        /// </summary>
        public Boolean setRefreshTime(ushort RefreshTime)
        {
            Boolean resp = false;
            try
            {
                command = Get_Command_Info(Command_Names.SET_REFRESH_TIME);
                Byte[] command_analog_state = new Byte[6];
                command_analog_state[0] = command.Command_bytes[0];
                command_analog_state[1] = command.Command_bytes[1];
                command_analog_state[2] = (Byte)RefreshTime;
                command_analog_state[3] =(Byte) (RefreshTime >> 8);
                CalculateCHK(ref command_analog_state);
                command.Command_bytes = command_analog_state;
                Byte[] answer = Send_Command_to_Device(command);
                if (answer[1] == 0xFF)
                {
                    resp = true;
                }
                else
                {
                    resp = false;
                }
            }
            catch
            {
                resp = false;
            }
            return resp;
        }

        /// <summary>
        /// Writes 1 for AS_DEVICE or 2 for AS_REPEATER into byte 2; any other enum value leaves it
        /// 0, and the frame is still sent. Success requires 0xFF in the second reply byte.
        /// </summary>
        public Boolean setRemoteDeviceOperationMode(remoteDeviceOperationMode operationMode)
        {
            Boolean resp = false;
            try
            {
                command = Get_Command_Info(Command_Names.SET_OPERATION_MODE);
                Byte[] command_burst_mode = new Byte[5];
                command_burst_mode[0] = command.Command_bytes[0];
                command_burst_mode[1] = command.Command_bytes[1];
                if (operationMode == remoteDeviceOperationMode.AS_DEVICE)
                {
                    command_burst_mode[2] = (Byte)0x01;
                }
                else if (operationMode == remoteDeviceOperationMode.AS_REPEATER)
                {
                    command_burst_mode[2] = (Byte)0x02;
                }
                CalculateCHK(ref command_burst_mode);
                command.Command_bytes = command_burst_mode;
                Byte[] answer = Send_Command_to_Device(command);
                if (answer[1] == 0xFF)
                {
                    resp = true;
                }
                else
                {
                    resp = false;
                }
            }
            catch
            {
                resp = false;
            }
            return resp;
        }

        /// <summary>
        /// Sends the input number and the time in a six-byte frame and returns true only when the
        /// second reply byte is 0xFF.
        /// </summary>
        public Boolean setAnalogInputPowerWarmUpTime(UInt32 analogInputNumber, UInt32 timeInSeconds)
        {
            Boolean success = false;
            try
            {
                command = Get_Command_Info(Command_Names.SET_ANAL_INPUT_POWER_WARM_UP_TIME);
                Byte[] data = new Byte[6];
                UInt16 time;
                data[0] = command.Command_bytes[0];
                data[1] = command.Command_bytes[1];
                data[2] = (Byte)analogInputNumber;
                // The frame holds the time in one byte, data[3]; CalculateCHK puts the checksum in
                // data[4] and data[5]. 300 seconds is sent as 0x2C.
                time = (UInt16)timeInSeconds;
                // The UInt16 cast drops bits above 16 and the Byte cast then keeps the low 8, so
                // only times from 0 to 255 arrive unchanged.
                data[3] = (Byte)time;
                CalculateCHK(ref data);
                command.Command_bytes = data;
                Byte[] answer = Send_Command_to_Device(command);
                if (answer[1] == (Byte)0xFF)
                {
                    success = true;
                }
                else
                {
                    success = false;
                }
            }
            catch
            {
                success = false;
            }
            return success;

        }

    }
}

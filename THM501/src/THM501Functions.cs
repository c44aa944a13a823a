/*
 * Builds and reads the XML files that a THM501 configuration tool keeps next to its executable: a
 * settings file that holds the chosen language, one translation file per language, and device
 * configuration files that the user saves and opens. The constructor works out the file paths from
 * the executable's folder and stamps the running product version into each settings and language
 * file. It rebuilds any of these files whose VERSION differs from that version, then reads the
 * chosen language into Language_Selected. Get_Translation_Phrase uses that field to pick a
 * language file and returns the text of the element whose name equals the requested key, so the
 * builders need matching element names for a key to work in every language. Open_Configuration and
 * Save_Configuration move Transmitter_struct and Modbus_Serial_Conf values to and from a flat XML
 * document whose first element names the device model. The remaining helpers attach images, drop
 * shadows and tooltips to WPF elements.
 */
using System;
using System.Linq;
using System.IO;
using System.Xml;
using System.Windows.Media;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Imaging;
using System.Windows.Media.Effects;
using System.Diagnostics;
using System.Reflection;


///****************************************************
/// 
///     THM501 Functions Class
/// 
///     - Function to manage the xml files
/// 
///     XML File Functions
///     - Create English Language Settings XML file
///     - Create Portuguese Language Settings XML file
///     - Create Spanish Language Settings XML file
///     
///     Language Functions
///     - Get Version of Settings file
///     - Get the translation phrase
///     - Get Language Selected in Settings file
///     - Set Language Selected in Settings file
/// 
/// 
/// *****************************************************/


namespace THM501
{
    /// <summary>
    /// Instance state is small: the paths, the product version and the chosen language. Creating an
    /// instance already touches the disk, because the constructor checks or rewrites the settings
    /// and language files, so every new instance repeats that work. The XML methods catch their own
    /// exceptions and return a fallback, such as a default string, an empty phrase or an error
    /// code, most of them after showing a Windows Forms warning box. LoadImageFromFile has no such
    /// guard and lets exceptions reach the caller.
    /// </summary>
    public class THM501Functions
    {
        #region structures

        /// <summary>
        /// Date structure
        /// </summary>
        public struct Date_Struct
        {
            /// <summary>
            /// Each part is a single byte, so each holds 0 to 255; Year can therefore not hold a
            /// four-digit year as a plain number.
            /// </summary>
            public byte Day;
            public byte Month;
            public byte Year;
        }

        /// <summary>
        /// A flat value type that describes one transmitter. Open_Configuration fills it through a
        /// ref parameter, so it edits the caller's copy in place. Save_Configuration receives it by
        /// value, so nothing Save does reaches the caller. Only some fields travel through a
        /// configuration file; a field whose element is absent from the file keeps whatever value
        /// the caller passed in.
        /// </summary>
        public struct Transmitter_struct
        {
            public string Transmitter_Model;
            /// <summary>
            /// Saved under the SERIAL_NUMBER element and read back from it; the numeric
            /// Serial_Number field further down is not touched by either configuration method.
            /// </summary>
            public string String_ID;
            /// <summary>
            /// Loaded from INPUT_MAX with Convert.ToInt16, so file text outside -32768..32767, such
            /// as "40000", sends Open_Configuration to its catch; Save_Configuration writes no
            /// INPUT_MAX element.
            /// </summary>
            public Int16 MaximumSensorVal;
            /// <summary>
            /// Loaded from INPUT_MIN under the same Int16 limits as the maximum; also not written
            /// by Save_Configuration.
            /// </summary>
            public Int16 MinimumSensorVal;
            public string Sensor_Model;
            /// <summary>
            /// Mode code saved as AQUISITION_MODE. Open parses it with Convert.ToUInt16, so
            /// negative text such as "-1" fails the load. The language files label five modes,
            /// numbered 1 to 5 in AQUISITION_MODE_1..5 and in the mV_NTC..PT100_4W entries.
            /// </summary>
            public ushort Aquisition_Mode;
            /// <summary>
            /// Read from SENSITIVITY as a double and narrowed to float, which keeps about seven
            /// significant digits; not written by Save_Configuration.
            /// </summary>
            public float SensorSensivity;
            /// <summary>
            /// Unit code round-tripped through TEMPERATURE_FORMAT; the tooltip texts number Celsius
            /// 1, Fahrenheit 2 and Kelvin 3.
            /// </summary>
            public ushort Temp_Format;
            /// <summary>
            /// A ushort, so 0 to 65535; neither configuration method reads or writes it.
            /// </summary>
            public ushort Password;
            /// <summary>
            /// TC_coef1..TC_coef4 are filled from the elements TCA..TCD in that order, lining up
            /// with a..d in the TT_TC formula text; Open reads them but Save does not write them.
            /// </summary>
            public float TC_coef1;
            public float TC_coef2;
            public float TC_coef3;
            public float TC_coef4;
            /// <summary>
            /// NonLinear_coef1..4 come from INL1..INL4 and line up with k1..k4 in the TT_NL formula
            /// text; like the TC coefficients, Open reads them and Save does not write them.
            /// </summary>
            public float NonLinear_coef1;
            public float NonLinear_coef2;
            public float NonLinear_coef3;
            public float NonLinear_coef4;
            public float Voltage_Reference;
            public float Resist_ref;
            public uint Serial_Number;
            /// <summary>
            /// Save_Configuration reads Major and Midle of this value to decide whether the
            /// stop-bits element is written; Open_Configuration never sets it.
            /// </summary>
            public Version_struct Firmware_Version;
            public Version_struct Hardware_Version;
            /// <summary>
            /// Parsed with Convert.ToUInt16 from MB_ID, accepting 0 to 65535; Save writes it with
            /// ToString, so a value saved here always parses back.
            /// </summary>
            public ushort Modbus_ID;
            /// <summary>
            /// Held as a float, so Save writes it with float.ToString in the current culture (9600
            /// becomes "9600") and Open reads it back with Convert.ToSingle in the same culture.
            /// </summary>
            public float Modbus_Baudrate;
            /// <summary>
            /// Parity code; the tooltip texts number NONE 1, EVEN 2 and ODD 3, the same order as
            /// MODBUS_PARITY_1..3.
            /// </summary>
            public ushort Modbus_Parity;
            public ushort State;
            /// <summary>
            /// Written only when Firmware_Version passes the test in Save_Configuration; Open reads
            /// MB_STOPBITS when the file has it and otherwise leaves this field as the caller set
            /// it.
            /// </summary>
            public ushort Modbus_StopBits;
        }

        /// <summary>
        /// PC-side serial settings stored with a configuration. ComPort, Baudrate and Parity are
        /// kept as the text the user picked, while RefreshTime and NodeIndex are numbers.
        /// Save_Configuration writes five of the six fields; StopBits is neither written nor read.
        /// </summary>
        public struct Modbus_Serial_Conf
        {
            /// <summary>
            /// Copied verbatim from MB_SERIAL_PORT_COMM; the code does not check that the named
            /// port exists on this machine.
            /// </summary>
            public string ComPort;
            /// <summary>
            /// Text, unlike the float baud rate in Transmitter_struct, so Open copies it without
            /// any numeric parsing.
            /// </summary>
            public string Baudrate;
            public string Parity;
            /// <summary>
            /// The field is an int, but Open reads it with Convert.ToInt16. A saved value above
            /// 32767, such as 40000, throws OverflowException and the load ends in EXCEPTION.
            /// </summary>
            public int RefreshTime;
            /// <summary>
            /// Loaded from MB_NODE_INDEX_COMM under the same Int16 range as RefreshTime.
            /// </summary>
            public int NodeIndex;
            /// <summary>
            /// Neither Save_Configuration nor Open_Configuration touches this field, so it survives
            /// a load unchanged.
            /// </summary>
            public int StopBits;
        }

        /// <summary>
        /// Three-byte version triple; each part holds 0 to 255.
        /// </summary>
        public struct Version_struct
        {
            public byte Major;
            /// <summary>
            /// Save_Configuration requires this part to be at least 4, as well as Major at least 1,
            /// before writing stop bits.
            /// </summary>
            public byte Midle;
            public byte Minor;
        }

        #endregion

        #region Variables

        // Path and Filename of Settings file
        private string Settings_File_path;
        /// <summary>
        /// Full paths of the language files, built in the constructor from appPath, Model and the
        /// suffixes below. Get_Translation_Phrase does not use these fields; it rebuilds a path of
        /// the same shape from Language_Selected.
        /// </summary>
        private string English_File_path;
        private string Portugues_File_path;
        private string Spanish_File_path;

        /// <summary>
        /// Folder of the running executable, taken from the process main module, so every generated
        /// file sits beside the program rather than in the current working directory.
        /// </summary>
        private string appPath;
        /// <summary>
        /// Product version of this assembly, stamped into the VERSION element of the settings and
        /// language files. At start-up it is compared with that element to decide whether a file is
        /// rebuilt.
        /// </summary>
        private string AssemblyVersion;

        // Model of Device
        private string Model = Device_Models.THM501.ToString();

        // Name of Settings file and place
        private string Settings_file = "_Settings.xml";
        /// <summary>
        /// Each suffix is appended to Model, giving names such as THM501_ENGLISH.xml. The part
        /// after the underscore must equal the upper-cased language name kept in the settings file,
        /// because Get_Translation_Phrase builds its path as Model + "_" +
        /// Language_Selected.ToUpper() + ".xml".
        /// </summary>
        private string English_file = "_ENGLISH.xml";
        /// <summary>
        /// The accent matters: choosing "Português" upper-cases to PORTUGUÊS and so reaches this
        /// file, while an unaccented "Portugues" would ask for a file name that is never created.
        /// </summary>
        private string Portugues_file = "_PORTUGUÊS.xml";
        /// <summary>
        /// Likewise, ESPAÑOL must keep its Ñ, and Set_Language_Selected("Español") upper-cases to
        /// exactly that.
        /// </summary>
        private string Spanish_file = "_ESPAÑOL.xml";

        // Selected language
        public string Language_Selected;

        // ToolTip parameters
        private int ToolTip_delay = 300;
        /// <summary>
        /// Both timing values are in milliseconds, as ToolTipService expects: a tooltip opens 300
        /// ms after the pointer rests on the control and closes after 5 s.
        /// </summary>
        private int ToolTip_duration = 5000;

        #endregion

        /// <summary>
        /// THM501 Constructor
        /// </summary>
        public THM501Functions()
        {
            // The version comes from the file version resource of the assembly file, namely its
            // product version string, and not from the assembly identity. Only a change in that
            // string makes the start-up check rebuild the files.
            Assembly assem = Assembly.GetExecutingAssembly();
            FileVersionInfo info = FileVersionInfo.GetVersionInfo(assem.Location);
            AssemblyVersion = info.ProductVersion;

            // Uses the process main module rather than the current directory, so the files are
            // found and written beside the executable even when the program is started from
            // another folder.
            appPath = Path.GetDirectoryName(System.Diagnostics.Process.GetCurrentProcess().MainModule.FileName);

            //-- Set path and filename of configuration xml file
            Settings_File_path = appPath + "\\" + Model + Settings_file;
            // Parts are joined with a literal backslash. With an application folder X, the English
            // path becomes X\THM501_ENGLISH.xml.
            English_File_path = appPath + "\\" + Model + English_file;
            Portugues_File_path = appPath + "\\" + Model + Portugues_file;
            Spanish_File_path = appPath + "\\" + Model + Spanish_file;

            // Create Settings and Language File
            Create_Settings_File(Settings_File_path);
            // Each builder compares the file's VERSION with AssemblyVersion, so these calls must
            // come after AssemblyVersion and the paths are set. When the version is unchanged they
            // return without writing anything.
            Create_English_File(English_File_path);
            Create_Portuguese_File(Portugues_File_path);
            // The files are created before the language is read, so a first start, or a version
            // change that rebuilt the settings file, already finds LANG_CHOSEN set to ENGLISH.
            Create_Spanish_File(Spanish_File_path);

            // Get Language to run at startup
            Language_Selected = Get_Language_Selected();

        }

        #region Functions


       /// <summary>
       /// Create a bitmapimage from file name
       /// </summary>
       /// <param name="imgPath"></param>
       /// <returns></returns>
        public BitmapImage LoadImageFromFile(string imgPath)
        {
            // Opens the picture through System.Drawing, which accepts any format GDI+ can decode.
            // A missing or undecodable file throws here, and this method has no try block, so the
            // exception reaches the caller.
            System.Drawing.Image image = System.Drawing.Image.FromFile(imgPath);
            BitmapImage bmp = new BitmapImage();
            bmp.BeginInit();
            // Re-encodes the picture as PNG into memory, so the WPF BitmapImage always decodes a
            // PNG stream whatever the source format was.
            System.IO.MemoryStream ms = new System.IO.MemoryStream();
            image.Save(ms, System.Drawing.Imaging.ImageFormat.Png);
            // Saving leaves the stream position at its end. Rewinding to 0 is needed, or
            // BitmapImage would start reading after the last byte and find no image data.
            ms.Seek(0, System.IO.SeekOrigin.Begin);
            // StreamSource has to be assigned between BeginInit and EndInit; EndInit is where the
            // image is set up from the stream.
            bmp.StreamSource = ms;
            bmp.EndInit();

            return bmp;
        }

        /// <summary>
        /// Print a image to a image control
        /// </summary>
        /// <param name="img"></param>
        /// <param name="imgPath"></param>
        /// <param name="width"></param>
        /// <param name="height"></param>
        public void LoadImageFromFile2ImageControl(Image img, string imgPath, int width, int height)
        {
            // A missing file only skips the Source assignment. The control keeps whatever image it
            // already had, and the size and drop shadow below are still applied.
            if (File.Exists(imgPath))
            {
                // File.Exists can pass for a file that GDI+ still cannot decode; LoadImageFromFile
                // then throws and this method does not catch it.
                img.Source = LoadImageFromFile(imgPath);
            }

            // Width and height are WPF device-independent units of 1/96 inch each, so 96 means one
            // inch whatever the screen resolution.
            img.Width = width;
            img.Height = height;

            // A new effect object on each call replaces any effect the image had, giving a black
            // shadow with 5-unit blur and offset at 60 % opacity.
            DropShadowEffect dfx = new DropShadowEffect();
            dfx.Color = Colors.Black;

            dfx.BlurRadius = 5;
            dfx.ShadowDepth = 5;
            dfx.Opacity = 0.6;
            img.Effect = dfx;
        }

        /// <summary>
        /// Add tooltip to a control
        /// </summary>
        /// <param name="Cont"></param>
        /// <param name="TooltipContent"></param>
        public void Add_ToolTip(Control Cont, string TooltipContent)
        {
            // A fresh ToolTip is created on each call, so calling again with new text replaces the
            // previous tooltip rather than editing it.
            ToolTip ttip = new ToolTip();
            ttip.Content = TooltipContent;
            // ToolTipService values are attached properties set on the target element, so these
            // timings apply only to this control and override the application-wide defaults for it
            // alone.
            ToolTipService.SetShowDuration(Cont, ToolTip_duration);
            ToolTipService.SetInitialShowDelay(Cont, ToolTip_delay);
            Cont.ToolTip = ttip;
            
        }

        /// <summary>
        /// Add tooltip to a control
        /// </summary>
        /// <param name="Cont"></param>
        /// <param name="TooltipContent"></param>
        public void Add_ToolTip(Image Cont, string TooltipContent)
        {
            // A separate overload is needed because a WPF Image is a FrameworkElement but not a
            // Control. The body matches the Control version, so any change belongs in both.
            ToolTip ttip = new ToolTip();
            ttip.Content = TooltipContent;
            ToolTipService.SetShowDuration(Cont, ToolTip_duration);
            ToolTipService.SetInitialShowDelay(Cont, ToolTip_delay);
            Cont.ToolTip = ttip;

        }

        /// <summary>
        /// Create THM501 Setting XML File
        /// </summary>
        /// <param name="FileName"></param>
        private void Create_Settings_File(string FileName)
        {
            // Get_Version_File returns "NONE" for a file without VERSION and "ERROR" for one it
            // cannot parse. Neither matches a product version, so both cases take the
            // delete-and-rebuild path.
            try
            {

                // Delete the file if it exists.
                if (File.Exists(FileName))
                {
                    // if the app is the same version as the file
                    if (AssemblyVersion == Get_Version_File(FileName))
                    {
                        // Leaving here keeps LANG_CHOSEN as Set_Language_Selected last saved it,
                        // which is how the chosen language survives restarts.
                        return; // nothing to do
                    }
                    else
                    {
                        // Otherwise I'll delete the file and create a new
                        File.Delete(FileName);
                    }
                }


                // A version change rebuilds the settings file from scratch, so the user's language
                // choice goes back to ENGLISH whenever the product version changes.
                XmlDocument xDOC = new XmlDocument();

                // The declaration names UTF-16, and XmlDocument.Save to a path writes with the
                // encoding given in the declaration. Accented and non-Latin text therefore comes
                // back intact when the file is loaded.
                XmlNode xdeclaration = xDOC.CreateXmlDeclaration("1.0", "UTF-16", null);
                xDOC.AppendChild(xdeclaration);

                // Get_Version_File, Get_Language_Selected and Set_Language_Selected all look only
                // at the direct children of this ROOT element.
                XmlNode root = xDOC.CreateElement("ROOT");
                xDOC.AppendChild(root);

                // application version
                XmlNode AppVersion = xDOC.CreateElement("VERSION");
                // Stamped so the next start can compare it with AssemblyVersion and keep this
                // file.
                AppVersion.InnerText = AssemblyVersion;
                root.AppendChild(AppVersion);

                // Language childrens
                XmlNode Languages = xDOC.CreateElement("LANGUAGES");
                // LANGUAGES is a separate child of ROOT; only ENGLISH is listed under it.
                root.AppendChild(Languages);

                XmlNode Language1 = xDOC.CreateElement("LANGUAGE_1");
                Language1.InnerText = "ENGLISH";
                Languages.AppendChild(Language1);


                // Language Chosen
                XmlNode xsub_LANGUAGE = xDOC.CreateElement("LANG_CHOSEN");
                // The default choice copies the text of the first listed language, giving
                // LANG_CHOSEN = ENGLISH, so Get_Translation_Phrase then opens Model +
                // "_ENGLISH.xml".
                xsub_LANGUAGE.InnerText = Language1.InnerText;
                root.AppendChild(xsub_LANGUAGE);

                // If the folder is not writable, Save throws and the catch below only warns. The
                // program carries on without a settings file, and Get_Language_Selected later
                // falls back to "English".
                xDOC.Save(FileName);


            }
            catch (Exception ex)
            {
                // The failure is only shown to the user, and the constructor goes on to build the
                // language files.
                System.Windows.Forms.MessageBox.Show(ex.Message, "Creating WGW1104 Settings.xml", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
            }
        }

        /// <summary>
        /// Create THM501 English File
        /// </summary>
        /// <param name="FileName"></param>
        private void Create_English_File(string FileName)
        {
            // Same version gate as the settings file. A matching VERSION keeps the existing file
            // as it is, including any text edited by hand.
            try
            {

                // Delete the file if it exists.
                if (File.Exists(FileName))
                {
                    // if the app is the same version as the file
                    if (AssemblyVersion == Get_Version_File(FileName))
                    {
                        return; // nothing to do
                    }
                    else
                    {
                        // Otherwise I'll delete the file and create a new
                        File.Delete(FileName);
                    }
                }

                // The file is rebuilt only on a version mismatch, so a text change here reaches
                // users only once the product version changes; until then the old file on disk is
                // kept.
                XmlDocument xDOC = new XmlDocument();

                XmlNode xdeclaration = xDOC.CreateXmlDeclaration("1.0", "UTF-16", null);
                xDOC.AppendChild(xdeclaration);

                XmlNode root = xDOC.CreateElement("ROOT");
                xDOC.AppendChild(root);

                // application version
                XmlNode AppVersion = xDOC.CreateElement("VERSION");
                // Language files carry VERSION as an ordinary child of ROOT, alongside the
                // phrases, so Get_Translation_Phrase("VERSION") would return the version text like
                // any other key.
                AppVersion.InnerText = AssemblyVersion;
                root.AppendChild(AppVersion);

                // VALUE STRINGS
                XmlNode PortName = xDOC.CreateElement("PORTNAME");
                // Each phrase is an element directly under ROOT: the element name is the lookup
                // key and its text is the translation. Names are compared exactly, so this one
                // must be requested as PORTNAME in capitals.
                PortName.InnerText = "Port Name:";
                root.AppendChild(PortName);

                XmlNode BaudRate = xDOC.CreateElement("BAUDRATE");
                BaudRate.InnerText = "Baudrate:";
                root.AppendChild(BaudRate);

                XmlNode Parity = xDOC.CreateElement("PARITY");
                Parity.InnerText = "Parity:";
                root.AppendChild(Parity);

                XmlNode Refresh_Time = xDOC.CreateElement("REFRESHTIME");
                Refresh_Time.InnerText = "Refresh Time";
                root.AppendChild(Refresh_Time);

                XmlNode Gtw_Address = xDOC.CreateElement("GTWADDRESS");
                Gtw_Address.InnerText = "Address";
                root.AppendChild(Gtw_Address);

                // GATEWAY and DBM are written by the English builder but not by the Portuguese or
                // Spanish ones. With either of those languages chosen, these keys return an empty
                // string.
                XmlNode Module_Header = xDOC.CreateElement("GATEWAY");
                Module_Header.InnerText = "Gateway";
                root.AppendChild(Module_Header);

                XmlNode Node = xDOC.CreateElement("NODE");
                Node.InnerText = "Transmitter";
                root.AppendChild(Node);

                XmlNode Node_Index = xDOC.CreateElement("NODEINDEX");
                Node_Index.InnerText = "Modbus Address";
                root.AppendChild(Node_Index);

                XmlNode Value = xDOC.CreateElement("VALUE");
                Value.InnerText = "Value";
                root.AppendChild(Value);

                XmlNode Address = xDOC.CreateElement("ADDRESS");
                Address.InnerText = "Address";
                root.AppendChild(Address);

                // CENTIGRADE and TEMPERATURE_CELSIUS both hold the Celsius symbol. They are
                // separate keys, so each must exist in every language file for callers to use
                // either.
                XmlNode Centigrade = xDOC.CreateElement("CENTIGRADE");
                Centigrade.InnerText = "ºC";
                root.AppendChild(Centigrade);

                XmlNode Fahrenheit = xDOC.CreateElement("FAHRENHEIT");
                Fahrenheit.InnerText = "F";
                root.AppendChild(Fahrenheit);

                XmlNode KELVIN = xDOC.CreateElement("KELVIN");
                KELVIN.InnerText = "K";
                root.AppendChild(KELVIN);

                XmlNode Seconds = xDOC.CreateElement("SECONDS");
                Seconds.InnerText = "mV";
                root.AppendChild(Seconds);

                XmlNode Irrad_unit = xDOC.CreateElement("IRRAD_UNIT");
                Irrad_unit.InnerText = "W/m²";
                root.AppendChild(Irrad_unit);

                XmlNode Sens_unit = xDOC.CreateElement("SENS_UNIT");
                Sens_unit.InnerText = "uv/W/m²";
                root.AppendChild(Sens_unit);

                XmlNode DBM = xDOC.CreateElement("DBM");
                DBM.InnerText = "dBm";
                root.AppendChild(DBM);

                XmlNode Serial_Number = xDOC.CreateElement("SERIALNUMBER");
                Serial_Number.InnerText = "Serial Number";
                root.AppendChild(Serial_Number);

                // The key TRANSINT carries the sensor-type label; key names do not always follow
                // their English text, so when adding a translation, match keys by name rather than
                // by wording.
                XmlNode Transmitter_model = xDOC.CreateElement("TRANSINT");
                Transmitter_model.InnerText = "Sensor Type";
                root.AppendChild(Transmitter_model);

                XmlNode Irrad_node = xDOC.CreateElement("IRRAD_MIN");
                Irrad_node.InnerText = "Irrad. Min.";
                root.AppendChild(Irrad_node);

                XmlNode Irrad_Max = xDOC.CreateElement("IRRAD_MAX");
                Irrad_Max.InnerText = "Irrad. Max";
                root.AppendChild(Irrad_Max);

                XmlNode Aquisition_mode = xDOC.CreateElement("AQUI_MODE");
                Aquisition_mode.InnerText = "Aquisition Mode";
                root.AppendChild(Aquisition_mode);

                XmlNode Sensitivity = xDOC.CreateElement("SENSITIVITY");
                Sensitivity.InnerText = "Sensitivity";
                root.AppendChild(Sensitivity);

                XmlNode Device_Temp = xDOC.CreateElement("BOARDTEMP");
                Device_Temp.InnerText = "Board Temp.";
                root.AppendChild(Device_Temp);

                // STATUS holds empty text, so looking it up returns "", the same result as a
                // missing key or a failed load. A caller cannot tell these cases apart from the
                // return value.
                XmlNode Status = xDOC.CreateElement("STATUS");
                Status.InnerText = "";
                root.AppendChild(Status);

                XmlNode Modbus = xDOC.CreateElement("MODBUS");
                Modbus.InnerText = "ModBus Configuration";
                root.AppendChild(Modbus);


                // REFRESH is the caption of the serial-port refresh action; its tooltip is the
                // separate key TTREFRESH further down.
                XmlNode refresh = xDOC.CreateElement("REFRESH");
                refresh.InnerText = "Refresh Serial Ports";
                root.AppendChild(refresh);

                XmlNode temp_format = xDOC.CreateElement("TEMP_FORMAT");
                temp_format.InnerText = "Temperature Unit";
                root.AppendChild(temp_format);

                XmlNode milivolts_unit = xDOC.CreateElement("MILIVOLTS_UNIT");
                milivolts_unit.InnerText = "mV";
                root.AppendChild(milivolts_unit);

                XmlNode milivolts = xDOC.CreateElement("MILIVOLTS");
                milivolts.InnerText = "Millivolts";
                root.AppendChild(milivolts);

                XmlNode irradiance = xDOC.CreateElement("IRRADIANCE");
                irradiance.InnerText = "Irradiance";
                root.AppendChild(irradiance);

                XmlNode irradiance_unit = xDOC.CreateElement("IRRADIANCE_UNIT");
                irradiance_unit.InnerText = "W/m²";
                root.AppendChild(irradiance_unit);

                // TEMPERATURE and TEMPERATURE_AB are two separate labels, marked CD and AB in
                // their texts.
                XmlNode temperature = xDOC.CreateElement("TEMPERATURE");
                temperature.InnerText = "Temperature (CD)";
                root.AppendChild(temperature);

                XmlNode temperature_AB = xDOC.CreateElement("TEMPERATURE_AB");
                temperature_AB.InnerText = "Temperature (AB)";
                root.AppendChild(temperature_AB);

                XmlNode temperature_celsius = xDOC.CreateElement("TEMPERATURE_CELSIUS");
                temperature_celsius.InnerText = "ºC";
                root.AppendChild(temperature_celsius);

                XmlNode temperature_kelvin = xDOC.CreateElement("TEMPERATURE_KELVIN");
                temperature_kelvin.InnerText = "K";
                root.AppendChild(temperature_kelvin);

                XmlNode temperature_fahrenheit = xDOC.CreateElement("TEMPERATURE_FAHRENHEIT");
                temperature_fahrenheit.InnerText = "F";
                root.AppendChild(temperature_fahrenheit);

                // PASSWORD has the same text in English and Portuguese, but the key must still be
                // written by each builder, or lookups return an empty string.
                XmlNode password = xDOC.CreateElement("PASSWORD");
                password.InnerText = "Password";
                root.AppendChild(password);

                // TC_a to TC_d label the four coefficients of the cubic in TT_TC; their values are
                // loaded by Open_Configuration from TCA..TCD.
                XmlNode tc_a = xDOC.CreateElement("TC_a");
                tc_a.InnerText = "TC-a";
                root.AppendChild(tc_a);

                XmlNode tc_b = xDOC.CreateElement("TC_b");
                tc_b.InnerText = "TC-b";
                root.AppendChild(tc_b);

                XmlNode tc_c = xDOC.CreateElement("TC_c");
                tc_c.InnerText = "TC-c";
                root.AppendChild(tc_c);

                XmlNode tc_d = xDOC.CreateElement("TC_d");
                tc_d.InnerText = "TC-d";
                root.AppendChild(tc_d);

                // NL_k1 to NL_k4 label k1..k4 of the TT_NL formula, whose values
                // Open_Configuration loads from INL1..INL4 into the NonLinear coefficients.
                XmlNode k1 = xDOC.CreateElement("NL_k1");
                k1.InnerText = "NL-k1";
                root.AppendChild(k1);

                XmlNode k2 = xDOC.CreateElement("NL_k2");
                k2.InnerText = "NL-k2";
                root.AppendChild(k2);

                XmlNode k3 = xDOC.CreateElement("NL_k3");
                k3.InnerText = "NL-k3";
                root.AppendChild(k3);

                XmlNode k4 = xDOC.CreateElement("NL_k4");
                k4.InnerText = "NL-k4";
                root.AppendChild(k4);

                XmlNode voltage_ref = xDOC.CreateElement("VOLTAGE_REF");
                voltage_ref.InnerText = "Volt. Ref.";
                root.AppendChild(voltage_ref);

                XmlNode resistance_ref_2F = xDOC.CreateElement("RESISTANCE_REF_2F");
                resistance_ref_2F.InnerText = "Res 4F";
                root.AppendChild(resistance_ref_2F);

                XmlNode resistance_ref_3F = xDOC.CreateElement("RESISTANCE_REF_3F");
                resistance_ref_3F.InnerText = "Res 3F";
                root.AppendChild(resistance_ref_3F);

                XmlNode resistance = xDOC.CreateElement("RESISTANCE");
                resistance.InnerText = "Resistance";
                root.AppendChild(resistance);

                XmlNode configuration = xDOC.CreateElement("CONFIGURATION");
                configuration.InnerText = "Configuration";
                root.AppendChild(configuration);

                XmlNode toolTipconfiguration = xDOC.CreateElement("TTCONFIGURATION");
                // The literals are joined with "\r", so a control showing this tooltip breaks it
                // into two lines; the second line tells the user that configuration mode is open
                // only for 5 seconds after power-up.
                toolTipconfiguration.InnerText = "Check this box to communicate with the device in configuration mode." +
                    "\r The configuration mode is available only 5 seconds after power up the device.";
                root.AppendChild(toolTipconfiguration);

                #region ToolTips

                // A multi-line message built at compile time from concatenated literals; each "\r
                // - " starts one checklist item on its own line.
                XmlNode reading_fail = xDOC.CreateElement("READING_FAIL");
                reading_fail.InnerText = "An error occurred trying read the device. Please, verify the following settings: " +
                "\r - The device is powered " +
                "\r - The device is connected to PC " +
                "\r - The modbus serial port configuration is correct";
                root.AppendChild(reading_fail);

                XmlNode report_title = xDOC.CreateElement("REPORT_TITLE");
                // REPORT_TITLE names the device type in words, while Model supplies the model code
                // for file names.
                report_title.InnerText = "PT100 Modbus Transmitter";
                root.AppendChild(report_title);

                // MB_ID, MB_BDR, MB_PAR and MB_STOP label the device's own Modbus settings. MB_ID
                // is also an element name in saved configuration files, but those are separate
                // documents, so the two uses never meet.
                XmlNode mb_id = xDOC.CreateElement("MB_ID");
                mb_id.InnerText = "Modbus ID";
                root.AppendChild(mb_id);

                XmlNode mb_bdr = xDOC.CreateElement("MB_BDR");
                mb_bdr.InnerText = "Modbus Baudrate";
                root.AppendChild(mb_bdr);

                XmlNode mb_par = xDOC.CreateElement("MB_PAR");
                mb_par.InnerText = "Modbus Parity";
                root.AppendChild(mb_par);

                XmlNode mb_stop = xDOC.CreateElement("MB_STOP");
                mb_stop.InnerText = "Modbus StopBits";
                root.AppendChild(mb_stop);

                // TT_MB_PARITY heads a list whose items TT_MB_NONE, TT_MB_EVEN and TT_MB_ODD
                // number the parity codes 1, 2 and 3, the same order as MODBUS_PARITY_1..3 further
                // down.
                XmlNode TT_Mb_Parity = xDOC.CreateElement("TT_MB_PARITY");
                TT_Mb_Parity.InnerText = "Modbus parity:";
                root.AppendChild(TT_Mb_Parity);

                XmlNode TT_Mb_None = xDOC.CreateElement("TT_MB_NONE");
                TT_Mb_None.InnerText = "1 - NONE";
                root.AppendChild(TT_Mb_None);

                XmlNode TT_Mb_Even = xDOC.CreateElement("TT_MB_EVEN");
                TT_Mb_Even.InnerText = "2 - EVEN";
                root.AppendChild(TT_Mb_Even);

                XmlNode TT_Mb_Odd = xDOC.CreateElement("TT_MB_ODD");
                TT_Mb_Odd.InnerText = "3 - ODD";
                root.AppendChild(TT_Mb_Odd);

                XmlNode TT_Mb_ID = xDOC.CreateElement("TT_MB_ID");
                TT_Mb_ID.InnerText = "Modbus address at normal operation mode";
                root.AppendChild(TT_Mb_ID);

                XmlNode TT_Mb_Baudrate = xDOC.CreateElement("TT_MB_BAUDRATE");
                TT_Mb_Baudrate.InnerText = "Modbus baudrate at normal operation mode";
                root.AppendChild(TT_Mb_Baudrate);

                // TTNODEINDEX is the tooltip for the address the PC talks to, while TT_MB_ID
                // describes the address the device uses in normal operation.
                XmlNode toolTipNode_Index = xDOC.CreateElement("TTNODEINDEX");
                toolTipNode_Index.InnerText = "Device Modbus address to communicate";
                root.AppendChild(toolTipNode_Index);

                XmlNode toolTipInterval = xDOC.CreateElement("TTINTERVAL");
                toolTipInterval.InnerText = "Period of communication";
                root.AppendChild(toolTipInterval);

                XmlNode toolTipProbeType = xDOC.CreateElement("TTPROBETYPE");
                toolTipProbeType.InnerText = "Acquisition mode:";
                root.AppendChild(toolTipProbeType);

                // WRITEMODBUS sits among the tooltips without a TT prefix. Keys are looked up by
                // exact name, so renaming one means changing every language builder and every
                // caller in step.
                XmlNode toolTipWriteModbus = xDOC.CreateElement("WRITEMODBUS");
                toolTipWriteModbus.InnerText = "Write all the data to Modbus device";
                root.AppendChild(toolTipWriteModbus);

                XmlNode toolTipPortName = xDOC.CreateElement("TTPORTNAME");
                toolTipPortName.InnerText = "Select the ModBus Port to communicate with the device";
                root.AppendChild(toolTipPortName);

                XmlNode toolTipParity = xDOC.CreateElement("TTPARITY");
                toolTipParity.InnerText = "Select the ModBus Parity to communicate with the device";
                root.AppendChild(toolTipParity);

                XmlNode toolTipBaudRate = xDOC.CreateElement("TTBAUDRATE");
                toolTipBaudRate.InnerText = "Select the ModBus Baudrate to communicate with the device";
                root.AppendChild(toolTipBaudRate);

                XmlNode toolTipReafreshTime = xDOC.CreateElement("TTREFRESHTIME");
                toolTipReafreshTime.InnerText = "Set the Period Time to ask for new values to device";
                root.AppendChild(toolTipReafreshTime);

                XmlNode toolTipGwAdd = xDOC.CreateElement("TTGATEWAYADD");
                toolTipGwAdd.InnerText = "Set the device Modbus address";
                root.AppendChild(toolTipGwAdd);

                XmlNode toolTipRefresh = xDOC.CreateElement("TTREFRESH");
                toolTipRefresh.InnerText = "Click to refresh all Serial Ports of the system ";
                root.AppendChild(toolTipRefresh);

                XmlNode toolTipImageConnect = xDOC.CreateElement("TTIMAGECONNECT");
                toolTipImageConnect.InnerText = "Click to connect to device over Modbus";
                root.AppendChild(toolTipImageConnect);

                XmlNode toolTipImageWrite = xDOC.CreateElement("TTIMAGEWRITE");
                toolTipImageWrite.InnerText = "Click to send the new data to device over Modbus";
                root.AppendChild(toolTipImageWrite);

                XmlNode toolTipImageLog = xDOC.CreateElement("TTIMAGELOGG");
                toolTipImageLog.InnerText = "Click to start logging data from this node";
                root.AppendChild(toolTipImageLog);

                XmlNode WrnLogger = xDOC.CreateElement("WRNLOGGER");
                WrnLogger.InnerText = "Logging data is running. Do you want to stop?";
                root.AppendChild(WrnLogger);

                XmlNode Warning = xDOC.CreateElement("WARNING");
                Warning.InnerText = "Warning";
                root.AppendChild(Warning);

                // mV_NTC to PT100_4W list the acquisition modes numbered 1 to 5 in the same order
                // as AQUISITION_MODE_1..5. Element names are case-sensitive, so the lower-case mV
                // prefix is part of the key.
                XmlNode mV_NTC = xDOC.CreateElement("mV_NTC");
                mV_NTC.InnerText = "1 - mV and NTC";
                root.AppendChild(mV_NTC);

                XmlNode mV_PT100_2W = xDOC.CreateElement("mV_PT100_2W");
                mV_PT100_2W.InnerText = "2 - mV and PT100 2W";
                root.AppendChild(mV_PT100_2W);

                XmlNode PT100_2W = xDOC.CreateElement("PT100_2W");
                PT100_2W.InnerText = "3 - PT100 2W";
                root.AppendChild(PT100_2W);

                XmlNode PT100_3W = xDOC.CreateElement("PT100_3W");
                PT100_3W.InnerText = "4 - PT100 3W";
                root.AppendChild(PT100_3W);

                XmlNode PT100_4W = xDOC.CreateElement("PT100_4W");
                PT100_4W.InnerText = "5 - PT100 4W";
                root.AppendChild(PT100_4W);

                

                // TTSERIALNUMBER pairs with the SERIALNUMBER label; in configuration files the
                // matching value is saved from Transmitter_struct.String_ID.
                XmlNode toolTipSerialNumber = xDOC.CreateElement("TTSERIALNUMBER");
                toolTipSerialNumber.InnerText = "Set the serial number of the device";
                root.AppendChild(toolTipSerialNumber);

                XmlNode toolTipDeviceModel = xDOC.CreateElement("TTDEVICEMODEL");
                toolTipDeviceModel.InnerText = "Set the sensor model";
                root.AppendChild(toolTipDeviceModel);

                XmlNode toolTipIrradMax = xDOC.CreateElement("TTIRRADMAX");
                toolTipIrradMax.InnerText = "Set the maximum Irradiance of the sensor";
                root.AppendChild(toolTipIrradMax);

                XmlNode toolTipIrradMin = xDOC.CreateElement("TTIRRADMIN");
                toolTipIrradMin.InnerText = "Set the minimum Irradiance of the sensor";
                root.AppendChild(toolTipIrradMin);

                XmlNode toolTipSens = xDOC.CreateElement("TTSENS");
                toolTipSens.InnerText = "Set the minimum sensitivity of the sensor";
                root.AppendChild(toolTipSens);

                // TTTEMPFORMAT heads a numbered list: TTCELSIUS 1, TTFAREN 2 and TTKELVIN 3.
                XmlNode toolTipTempFormat = xDOC.CreateElement("TTTEMPFORMAT");
                toolTipTempFormat.InnerText = "Temperature format:";
                root.AppendChild(toolTipTempFormat);

                XmlNode toolTipCelsius = xDOC.CreateElement("TTCELSIUS");
                toolTipCelsius.InnerText = "1 - Celsius";
                root.AppendChild(toolTipCelsius);

                XmlNode toolTipFarenhait = xDOC.CreateElement("TTFAREN");
                toolTipFarenhait.InnerText = "2 - Fahrenheit";
                root.AppendChild(toolTipFarenhait);

                XmlNode toolTipKelvin = xDOC.CreateElement("TTKELVIN");
                toolTipKelvin.InnerText = "3 - Kelvin";
                root.AppendChild(toolTipKelvin);

                XmlNode toolTipMilivolts = xDOC.CreateElement("TTMILIVOLTS");
                toolTipMilivolts.InnerText = "Shows the acquired milivolts";
                root.AppendChild(toolTipMilivolts);

                XmlNode toolTipIrradiance = xDOC.CreateElement("TTIRRADIANCE");
                toolTipIrradiance.InnerText = "Shows the acquired irradiance";
                root.AppendChild(toolTipIrradiance);

                XmlNode toolTipTemperature = xDOC.CreateElement("TTTEMPERATURE");
                toolTipTemperature.InnerText = "Shows the acquired temperature";
                root.AppendChild(toolTipTemperature);

                XmlNode toolTipPassword = xDOC.CreateElement("TTPASSWORD");
                toolTipPassword.InnerText = "Unlocks the access to advanced configurations";
                root.AppendChild(toolTipPassword);

                XmlNode toolTipTC = xDOC.CreateElement("TT_TC");
                // Formula texts for TT_TC and TT_NL; the superscripts ² and ³ are plain Unicode
                // characters that the UTF-16 file keeps as they are.
                toolTipTC.InnerText = "TC1(T) = a + bT + cT² + dT³";
                root.AppendChild(toolTipTC);

                XmlNode toolTipNL = xDOC.CreateElement("TT_NL");
                toolTipNL.InnerText = "I(E,T) = k1 + k2(ETC/S) + k3(ETC/S)² + k4(ETC/S)³";
                root.AppendChild(toolTipNL);

                #endregion

                // Warning strings
                XmlNode TIMEOUT = xDOC.CreateElement("TIMEOUT");
                // Status and warning texts follow. They are looked up by key like every other
                // phrase and are not tied to any exception type in this class.
                TIMEOUT.InnerText = "Timeout";
                root.AppendChild(TIMEOUT);

                XmlNode UNKNOWERROR = xDOC.CreateElement("UNKNOWERROR");
                UNKNOWERROR.InnerText = "Unknown Error";
                root.AppendChild(UNKNOWERROR);

                XmlNode IOERROR = xDOC.CreateElement("IOERROR");
                IOERROR.InnerText = "I/O Error";
                root.AppendChild(IOERROR);

                XmlNode EXCEPTION = xDOC.CreateElement("EXCEPTION");
                EXCEPTION.InnerText = "Exception";
                root.AppendChild(EXCEPTION);

                XmlNode PORTNOTAVAILABLE = xDOC.CreateElement("PORTNOTAVAILABLE");
                PORTNOTAVAILABLE.InnerText = "Port Not Available";
                root.AppendChild(PORTNOTAVAILABLE);

                XmlNode READINGSUCCESS = xDOC.CreateElement("READINGSUCCESS");
                READINGSUCCESS.InnerText = "Reading Success";
                root.AppendChild(READINGSUCCESS);

                // COMMUNICATIONON and COMMUNICATIONOFF are a pair of state texts, and both must
                // exist for a toggle display to show either state.
                XmlNode COMMUNICATIONON = xDOC.CreateElement("COMMUNICATIONON");
                COMMUNICATIONON.InnerText = "Communication ON";
                root.AppendChild(COMMUNICATIONON);

                XmlNode COMMUNICATIONOFF = xDOC.CreateElement("COMMUNICATIONOFF");
                COMMUNICATIONOFF.InnerText = "Communication OFF";
                root.AppendChild(COMMUNICATIONOFF);

                XmlNode WRITINGERROR = xDOC.CreateElement("WRITINGERROR");
                WRITINGERROR.InnerText = "Writing Error";
                root.AppendChild(WRITINGERROR);

                XmlNode WRITINGSUCESS = xDOC.CreateElement("WRITINGSUCESS");
                WRITINGSUCESS.InnerText = "Writing Success";
                root.AppendChild(WRITINGSUCESS);

                // The variable is named WRITESLAVE but the key it writes is WRITINGNODE; callers
                // must use the element name, not the variable name.
                XmlNode WRITESLAVE = xDOC.CreateElement("WRITINGNODE");
                WRITESLAVE.InnerText = "Writing Node";
                root.AppendChild(WRITESLAVE);

                XmlNode READINGERROR = xDOC.CreateElement("READINGERROR");
                READINGERROR.InnerText = "Reading Error";
                root.AppendChild(READINGERROR);

                XmlNode INVALIDVALUE = xDOC.CreateElement("INVALIDVALUE");
                // INVALIDVALUE is a full sentence for a dialog, while PARAMETER_ERROR further down
                // is a second, separate invalid-values message.
                INVALIDVALUE.InnerText = "Invalid value. Please, set a valid value and try again.";
                root.AppendChild(INVALIDVALUE);

                // ToolTips

                XmlNode READSLAVE = xDOC.CreateElement("READSLAVE");
                // READSLAVE sits under a ToolTips comment but is a short progress text like
                // WRITINGNODE.
                READSLAVE.InnerText = "Reading Slave";
                root.AppendChild(READSLAVE);

                // The OPEN_CONFIG, SAVE_CONFIG, SAVE_CONFIG_AS, BTN_PDF and BTN_LOAD_DEF captions
                // each have a matching TOOLTIP_ key right after them.
                XmlNode OPEN_CONFIG = xDOC.CreateElement("OPEN_CONFIG");
                OPEN_CONFIG.InnerText = "Open";
                root.AppendChild(OPEN_CONFIG);

                XmlNode TOOLTIP_OPEN = xDOC.CreateElement("TOOLTIP_OPEN");
                TOOLTIP_OPEN.InnerText = "Click to open a saved configuration";
                root.AppendChild(TOOLTIP_OPEN);

                XmlNode SAVE_CONFIG = xDOC.CreateElement("SAVE_CONFIG");
                SAVE_CONFIG.InnerText = "Save";
                root.AppendChild(SAVE_CONFIG);

                XmlNode TOOLTIP_SAVE = xDOC.CreateElement("TOOLTIP_SAVE");
                TOOLTIP_SAVE.InnerText = "Click to save the current configuration";
                root.AppendChild(TOOLTIP_SAVE);

                XmlNode SAVE_CONFIG_AS = xDOC.CreateElement("SAVE_CONFIG_AS");
                SAVE_CONFIG_AS.InnerText = "Save As";
                root.AppendChild(SAVE_CONFIG_AS);

                XmlNode TOOLTIP_SAVE_AS = xDOC.CreateElement("TOOLTIP_SAVE_AS");
                TOOLTIP_SAVE_AS.InnerText = "Click to save the current configuration";
                root.AppendChild(TOOLTIP_SAVE_AS);

                XmlNode BTN_PDF = xDOC.CreateElement("BTN_PDF");
                BTN_PDF.InnerText = "Report";
                root.AppendChild(BTN_PDF);

                XmlNode TOOLTIP_PDF = xDOC.CreateElement("TOOLTIP_PDF");
                TOOLTIP_PDF.InnerText = "Click to print a PDF report";
                root.AppendChild(TOOLTIP_PDF);

                XmlNode BTN_LOAD_DEF = xDOC.CreateElement("BTN_LOAD_DEF");
                BTN_LOAD_DEF.InnerText = "Load default";
                root.AppendChild(BTN_LOAD_DEF);

                XmlNode TOOLTIP_LOAD_DEFAULT = xDOC.CreateElement("TOOLTIP_LOAD_DEFAULT");
                TOOLTIP_LOAD_DEFAULT.InnerText = "Click to load default factory settings";
                root.AppendChild(TOOLTIP_LOAD_DEFAULT);

                // PARAMETER_ERROR is written only by the English builder; with Portuguese or
                // Spanish chosen, this lookup returns an empty string.
                XmlNode PARAMETER_ERROR = xDOC.CreateElement("PARAMETER_ERROR");
                PARAMETER_ERROR.InnerText = "Invalid values detected. Please verify the values and try again.";
                root.AppendChild(PARAMETER_ERROR);

                XmlNode INVALID_CONFIG = xDOC.CreateElement("INVALID_CONFIG");
                INVALID_CONFIG.InnerText = "This file is invalid for this model.";
                root.AppendChild(INVALID_CONFIG);

                XmlNode CORRUPT_FILE = xDOC.CreateElement("CORRUPT_FILE");
                CORRUPT_FILE.InnerText = "This file is invalid for this model or is corrupted.";
                root.AppendChild(CORRUPT_FILE);

                XmlNode UNSAVED_QUESTION = xDOC.CreateElement("UNSAVED_QUESTION");
                // The text ends partway through its sentence, without a file name or question
                // mark.
                UNSAVED_QUESTION.InnerText = "Do you want to save the changes made to";
                root.AppendChild(UNSAVED_QUESTION);

                #region Aquisition Mode
                // AQUISITION_MODE_1..5 hold the mode names in order 1 to 5. Technical terms such
                // as NTC10K and PT100 are the same in every language; only the wire wording is
                // translated.
                XmlNode AQUISITION_MODE_1 = xDOC.CreateElement("AQUISITION_MODE_1");
                AQUISITION_MODE_1.InnerText = "mV + NTC10K";
                root.AppendChild(AQUISITION_MODE_1);

                XmlNode AQUISITION_MODE_2 = xDOC.CreateElement("AQUISITION_MODE_2");
                AQUISITION_MODE_2.InnerText = "mV + PT100 2-Wires";
                root.AppendChild(AQUISITION_MODE_2);

                XmlNode AQUISITION_MODE_3 = xDOC.CreateElement("AQUISITION_MODE_3");
                AQUISITION_MODE_3.InnerText = "PT100 2-Wires";
                root.AppendChild(AQUISITION_MODE_3);

                XmlNode AQUISITION_MODE_4 = xDOC.CreateElement("AQUISITION_MODE_4");
                AQUISITION_MODE_4.InnerText = "PT100 3-Wires";
                root.AppendChild(AQUISITION_MODE_4);

                XmlNode AQUISITION_MODE_5 = xDOC.CreateElement("AQUISITION_MODE_5");
                AQUISITION_MODE_5.InnerText = "PT100 4-Wires";
                root.AppendChild(AQUISITION_MODE_5);
                #endregion

                #region Modbus Parity
                // MODBUS_PARITY_1..3 hold NONE, EVEN and ODD in that order, and the text is
                // identical across languages.
                XmlNode MODBUS_PARITY_1 = xDOC.CreateElement("MODBUS_PARITY_1");
                MODBUS_PARITY_1.InnerText = "NONE";
                root.AppendChild(MODBUS_PARITY_1);

                XmlNode MODBUS_PARITY_2 = xDOC.CreateElement("MODBUS_PARITY_2");
                MODBUS_PARITY_2.InnerText = "EVEN";
                root.AppendChild(MODBUS_PARITY_2);

                XmlNode MODBUS_PARITY_3 = xDOC.CreateElement("MODBUS_PARITY_3");
                MODBUS_PARITY_3.InnerText = "ODD";
                root.AppendChild(MODBUS_PARITY_3);

                #endregion

                // LOAD_DEF_CONFIRM is a yes/no question for the factory-defaults action, whose
                // button caption is BTN_LOAD_DEF.
                XmlNode LOAD_DEF_CONFIRM = xDOC.CreateElement("LOAD_DEF_CONFIRM");
                LOAD_DEF_CONFIRM.InnerText = "Do you really want set the default factory settings?";
                root.AppendChild(LOAD_DEF_CONFIRM);

                XmlNode DEVICE_NOT_READY = xDOC.CreateElement("DEVICE_NOT_READY");
                // A numbered three-item checklist: each "\r" followed by a digit starts a new
                // numbered line when the text is displayed.
                DEVICE_NOT_READY.InnerText = "The device is not ready to load the default factory settings." +
                "\r Please check the following settings: " +
                "\r1 - The device is connected to the computer " +
                "\r2 - The Modbus COM Port is correct" +
                "\r3 - The device is in configuration mode.";
                root.AppendChild(DEVICE_NOT_READY);

                // CONFIG_NOK covers only the configuration-mode condition, the third item of
                // DEVICE_NOT_READY.
                XmlNode CONFIG_NOK = xDOC.CreateElement("CONFIG_NOK");
                CONFIG_NOK.InnerText = "The device is not in configuration mode. Please set it to configuration mode to load default factory settings.";
                root.AppendChild(CONFIG_NOK);

                // SEND_CONFIG and LOG_DATA are short button captions.
                XmlNode SEND_CONFIG = xDOC.CreateElement("SEND_CONFIG");
                SEND_CONFIG.InnerText = "Send Config.";
                root.AppendChild(SEND_CONFIG);

                XmlNode LOG_DATA = xDOC.CreateElement("LOG_DATA");
                LOG_DATA.InnerText = "Log Data";
                root.AppendChild(LOG_DATA);

                // The document is saved only after every element has been appended. If building
                // throws, no new file is written, while any outdated file was already deleted by
                // the version gate above.
                xDOC.Save(FileName);


            }
            catch (Exception ex)
            {
                // The caption names the model and the language. As with the settings file, the
                // constructor continues even when this file could not be written; later lookups in
                // English then show a load-error box and return empty strings.
                System.Windows.Forms.MessageBox.Show(ex.Message, "Creating " + Model + " English Language File", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
            }
        }

        /// <summary>
        /// Create THM501 Portuguese Language File
        /// </summary>
        /// <param name="FileName"></param>
        private void Create_Portuguese_File(string FileName)
        {
            // Same version gate as the other builders. The copies need to stay alike, since a
            // different test here would leave the Portuguese file out of step with the rest.
            try
            {

                // Delete the file if it exists.
                if (File.Exists(FileName))
                {
                    // if the app is the same version as the file
                    if (AssemblyVersion == Get_Version_File(FileName))
                    {
                        return; // nothing to do
                    }
                    else
                    {
                        // Otherwise I'll delete the file and create a new
                        File.Delete(FileName);
                    }
                }

                // From here the document is built the same way as the English one, with Portuguese
                // text under the same keys.
                XmlDocument xDOC = new XmlDocument();

                XmlNode xdeclaration = xDOC.CreateXmlDeclaration("1.0", "UTF-16", null);
                xDOC.AppendChild(xdeclaration);

                XmlNode root = xDOC.CreateElement("ROOT");
                xDOC.AppendChild(root);

                // application version
                XmlNode AppVersion = xDOC.CreateElement("VERSION");
                AppVersion.InnerText = AssemblyVersion;
                root.AppendChild(AppVersion);

                // VALUE STRINGS
                XmlNode PortName = xDOC.CreateElement("PORTNAME");
                // Keys follow the same order as the English builder. Order does not affect
                // lookups, which search by name, but it keeps the builders easy to compare side by
                // side.
                PortName.InnerText = "Porta:";
                root.AppendChild(PortName);

                XmlNode BaudRate = xDOC.CreateElement("BAUDRATE");
                BaudRate.InnerText = "Baudrate:";
                root.AppendChild(BaudRate);

                XmlNode Parity = xDOC.CreateElement("PARITY");
                Parity.InnerText = "Paridade:";
                root.AppendChild(Parity);

                XmlNode Refresh_Time = xDOC.CreateElement("REFRESHTIME");
                Refresh_Time.InnerText = "Período de Leitura";
                root.AppendChild(Refresh_Time);

                XmlNode Gtw_Address = xDOC.CreateElement("GTWADDRESS");
                Gtw_Address.InnerText = "Endereço";
                root.AppendChild(Gtw_Address);

                XmlNode Node = xDOC.CreateElement("NODE");
                Node.InnerText = "Transmissor";
                root.AppendChild(Node);

                XmlNode Node_Index = xDOC.CreateElement("NODEINDEX");
                Node_Index.InnerText = "Endereço Modbus";
                root.AppendChild(Node_Index);

                XmlNode Value = xDOC.CreateElement("VALUE");
                Value.InnerText = "Valor";
                root.AppendChild(Value);

                XmlNode Address = xDOC.CreateElement("ADDRESS");
                Address.InnerText = "Endereço";
                root.AppendChild(Address);

                XmlNode Centigrade = xDOC.CreateElement("CENTIGRADE");
                Centigrade.InnerText = "ºC";
                root.AppendChild(Centigrade);

                XmlNode Fahrenheit = xDOC.CreateElement("FAHRENHEIT");
                Fahrenheit.InnerText = "F";
                root.AppendChild(Fahrenheit);

                XmlNode KELVIN = xDOC.CreateElement("KELVIN");
                KELVIN.InnerText = "K";
                root.AppendChild(KELVIN);

                XmlNode Seconds = xDOC.CreateElement("SECONDS");
                Seconds.InnerText = "mV";
                root.AppendChild(Seconds);

                XmlNode Irrad_unit = xDOC.CreateElement("IRRAD_UNIT");
                Irrad_unit.InnerText = "W/m²";
                root.AppendChild(Irrad_unit);

                XmlNode Sens_unit = xDOC.CreateElement("SENS_UNIT");
                Sens_unit.InnerText = "uv/W/m²";
                root.AppendChild(Sens_unit);

                // Accented text such as Número is stored as it is, relying on the UTF-16
                // declaration written at the top of the document.
                XmlNode Serial_Number = xDOC.CreateElement("SERIALNUMBER");
                Serial_Number.InnerText = "Número de Série";
                root.AppendChild(Serial_Number);

                XmlNode Transmitter_model = xDOC.CreateElement("TRANSINT");
                Transmitter_model.InnerText = "Tipo de Sensor";
                root.AppendChild(Transmitter_model);

                XmlNode Irrad_node = xDOC.CreateElement("IRRAD_MIN");
                Irrad_node.InnerText = "Irrad. Min.";
                root.AppendChild(Irrad_node);

                XmlNode Irrad_Max = xDOC.CreateElement("IRRAD_MAX");
                Irrad_Max.InnerText = "Irrad. Max";
                root.AppendChild(Irrad_Max);

                XmlNode Aquisition_mode = xDOC.CreateElement("AQUI_MODE");
                Aquisition_mode.InnerText = "Modo de Aquisição";
                root.AppendChild(Aquisition_mode);

                XmlNode Sensitivity = xDOC.CreateElement("SENSITIVITY");
                Sensitivity.InnerText = "Sensibilidade";
                root.AppendChild(Sensitivity);

                XmlNode Device_Temp = xDOC.CreateElement("BOARDTEMP");
                Device_Temp.InnerText = "Temp. da Placa";
                root.AppendChild(Device_Temp);

                XmlNode Status = xDOC.CreateElement("STATUS");
                Status.InnerText = "";
                root.AppendChild(Status);

                XmlNode Modbus = xDOC.CreateElement("MODBUS");
                Modbus.InnerText = "Configuração ModBus";
                root.AppendChild(Modbus);

                XmlNode refresh = xDOC.CreateElement("REFRESH");
                refresh.InnerText = "Ler Portas Série";
                root.AppendChild(refresh);

                XmlNode temp_format = xDOC.CreateElement("TEMP_FORMAT");
                temp_format.InnerText = "Unidade da Temperatura";
                root.AppendChild(temp_format);

                XmlNode milivolts_unit = xDOC.CreateElement("MILIVOLTS_UNIT");
                milivolts_unit.InnerText = "mV";
                root.AppendChild(milivolts_unit);

                XmlNode milivolts = xDOC.CreateElement("MILIVOLTS");
                milivolts.InnerText = "Milivolts";
                root.AppendChild(milivolts);

                XmlNode irradiance = xDOC.CreateElement("IRRADIANCE");
                // Irradiância and the other accented words survive because the whole file, not
                // only its name, is written and read as UTF-16.
                irradiance.InnerText = "Irradiância";
                root.AppendChild(irradiance);

                XmlNode irradiance_unit = xDOC.CreateElement("IRRADIANCE_UNIT");
                irradiance_unit.InnerText = "W/m²";
                root.AppendChild(irradiance_unit);

                XmlNode temperature = xDOC.CreateElement("TEMPERATURE");
                temperature.InnerText = "Temperatura (CD)";
                root.AppendChild(temperature);

                XmlNode temperature_AB = xDOC.CreateElement("TEMPERATURE_AB");
                temperature_AB.InnerText = "Temperatura (AB)";
                root.AppendChild(temperature_AB);

                XmlNode temperature_celsius = xDOC.CreateElement("TEMPERATURE_CELSIUS");
                temperature_celsius.InnerText = "ºC";
                root.AppendChild(temperature_celsius);

                XmlNode temperature_kelvin = xDOC.CreateElement("TEMPERATURE_KELVIN");
                temperature_kelvin.InnerText = "K";
                root.AppendChild(temperature_kelvin);

                XmlNode temperature_fahrenheit = xDOC.CreateElement("TEMPERATURE_FAHRENHEIT");
                temperature_fahrenheit.InnerText = "F";
                root.AppendChild(temperature_fahrenheit);

                XmlNode password = xDOC.CreateElement("PASSWORD");
                password.InnerText = "Password";
                root.AppendChild(password);

                XmlNode tc_a = xDOC.CreateElement("TC_a");
                tc_a.InnerText = "TC-a";
                root.AppendChild(tc_a);

                XmlNode tc_b = xDOC.CreateElement("TC_b");
                tc_b.InnerText = "TC-b";
                root.AppendChild(tc_b);

                XmlNode tc_c = xDOC.CreateElement("TC_c");
                tc_c.InnerText = "TC-c";
                root.AppendChild(tc_c);

                XmlNode tc_d = xDOC.CreateElement("TC_d");
                tc_d.InnerText = "TC-d";
                root.AppendChild(tc_d);

                XmlNode k1 = xDOC.CreateElement("NL_k1");
                k1.InnerText = "NL-k1";
                root.AppendChild(k1);

                XmlNode k2 = xDOC.CreateElement("NL_k2");
                k2.InnerText = "NL-k2";
                root.AppendChild(k2);

                XmlNode k3 = xDOC.CreateElement("NL_k3");
                k3.InnerText = "NL-k3";
                root.AppendChild(k3);

                XmlNode k4 = xDOC.CreateElement("NL_k4");
                k4.InnerText = "NL-k4";
                root.AppendChild(k4);

                XmlNode voltage_ref = xDOC.CreateElement("VOLTAGE_REF");
                voltage_ref.InnerText = "Volt. Ref.";
                root.AppendChild(voltage_ref);

                XmlNode resistance_ref_2F = xDOC.CreateElement("RESISTANCE_REF_2F");
                resistance_ref_2F.InnerText = "Res 4F";
                root.AppendChild(resistance_ref_2F);

                XmlNode resistance_ref_3F = xDOC.CreateElement("RESISTANCE_REF_3F");
                resistance_ref_3F.InnerText = "Res 3F";
                root.AppendChild(resistance_ref_3F);

                XmlNode resistance = xDOC.CreateElement("RESISTANCE");
                resistance.InnerText = "Resist.";
                root.AppendChild(resistance);

                XmlNode configuration = xDOC.CreateElement("CONFIGURATION");
                configuration.InnerText = "Configuração";
                root.AppendChild(configuration);

                XmlNode toolTipconfiguration = xDOC.CreateElement("TTCONFIGURATION");
                // The "\r" join again splits the two sentences of the configuration-mode tooltip
                // onto separate lines.
                toolTipconfiguration.InnerText = "Seleccione esta opção para comunicar com o dispositivo em modo configuração." +
                    "\r O modo de configuração está disponivel apenas durante 5 segundos após o dispositivo ser ligado.";
                root.AppendChild(toolTipconfiguration);

                #region ToolTips

                // Three checklist lines follow the heading, each started by "\r - ", as in the
                // English version of this key.
                XmlNode reading_fail = xDOC.CreateElement("READING_FAIL");
                reading_fail.InnerText = "Ocorreu um erro ao tentar ler o dispositivo. Por favor, verifique os seguintes aspectos: " +
                "\r - O dispositivo está alimentado" +
                "\r - O dispositivo está ligado ao computador" +
                "\r - As configurações da porta série Modbus estão correctas ";
                root.AppendChild(reading_fail);

                // REPORT_TITLE is translated per language, so whatever uses it shows a title in
                // the chosen language.
                XmlNode report_title = xDOC.CreateElement("REPORT_TITLE");
                report_title.InnerText = "Transmissor PT100 Modbus";
                root.AppendChild(report_title);

                XmlNode mb_id = xDOC.CreateElement("MB_ID");
                mb_id.InnerText = "ID Modbus";
                root.AppendChild(mb_id);

                XmlNode mb_bdr = xDOC.CreateElement("MB_BDR");
                mb_bdr.InnerText = "Baudrate Modbus";
                root.AppendChild(mb_bdr);

                XmlNode mb_par = xDOC.CreateElement("MB_PAR");
                mb_par.InnerText = "Paridade Modbus";
                root.AppendChild(mb_par);

                XmlNode mb_stop = xDOC.CreateElement("MB_STOP");
                mb_stop.InnerText = "StopBits Modbus";
                root.AppendChild(mb_stop);

                XmlNode TT_Mb_Parity = xDOC.CreateElement("TT_MB_PARITY");
                TT_Mb_Parity.InnerText = "Paridade Modbus:";
                root.AppendChild(TT_Mb_Parity);

                XmlNode TT_Mb_None = xDOC.CreateElement("TT_MB_NONE");
                TT_Mb_None.InnerText = "1 - NONE";
                root.AppendChild(TT_Mb_None);

                XmlNode TT_Mb_Even = xDOC.CreateElement("TT_MB_EVEN");
                TT_Mb_Even.InnerText = "2 - EVEN";
                root.AppendChild(TT_Mb_Even);

                XmlNode TT_Mb_Odd = xDOC.CreateElement("TT_MB_ODD");
                TT_Mb_Odd.InnerText = "3 - ODD";
                root.AppendChild(TT_Mb_Odd);

                XmlNode TT_Mb_ID = xDOC.CreateElement("TT_MB_ID");
                TT_Mb_ID.InnerText = "Endereço modbus do dispositivo em funcionamento normal";
                root.AppendChild(TT_Mb_ID);

                XmlNode TT_Mb_Baudrate = xDOC.CreateElement("TT_MB_BAUDRATE");
                TT_Mb_Baudrate.InnerText = "Baudrate de comunicação modbus em funcionamento normal";
                root.AppendChild(TT_Mb_Baudrate);

                XmlNode toolTipNode_Index = xDOC.CreateElement("TTNODEINDEX");
                // TTNODEINDEX and TTGATEWAYADD both describe the device's Modbus address but are
                // separate keys that callers request individually.
                toolTipNode_Index.InnerText = "Endereço do dispositivo Modbus";
                root.AppendChild(toolTipNode_Index);

                XmlNode toolTipInterval = xDOC.CreateElement("TTINTERVAL");
                toolTipInterval.InnerText = "Período de Comunicação";
                root.AppendChild(toolTipInterval);

                XmlNode toolTipProbeType = xDOC.CreateElement("TTPROBETYPE");
                toolTipProbeType.InnerText = "Modo de Aquisição:";
                root.AppendChild(toolTipProbeType);

                XmlNode toolTipWriteModbus = xDOC.CreateElement("WRITEMODBUS");
                toolTipWriteModbus.InnerText = "Escrever via Modbus todos os dados";
                root.AppendChild(toolTipWriteModbus);

                XmlNode toolTipPortName = xDOC.CreateElement("TTPORTNAME");
                toolTipPortName.InnerText = "Seleccionar a porta Modbus para comunicação";
                root.AppendChild(toolTipPortName);

                XmlNode toolTipParity = xDOC.CreateElement("TTPARITY");
                toolTipParity.InnerText = "Seleccionar a paridade de comunicação Modbus";
                root.AppendChild(toolTipParity);

                XmlNode toolTipBaudRate = xDOC.CreateElement("TTBAUDRATE");
                toolTipBaudRate.InnerText = "Seleccionar o baudrate de comunicação";
                root.AppendChild(toolTipBaudRate);

                XmlNode toolTipReafreshTime = xDOC.CreateElement("TTREFRESHTIME");
                toolTipReafreshTime.InnerText = "Definir o período de leitura do dispositivo modbus";
                root.AppendChild(toolTipReafreshTime);

                XmlNode toolTipGwAdd = xDOC.CreateElement("TTGATEWAYADD");
                toolTipGwAdd.InnerText = "Seleccionar o endereço do dispostivo modbus";
                root.AppendChild(toolTipGwAdd);

                XmlNode toolTipRefresh = xDOC.CreateElement("TTREFRESH");
                toolTipRefresh.InnerText = "Clique para ler todas as portas dos sistema ";
                root.AppendChild(toolTipRefresh);

                XmlNode toolTipImageConnect = xDOC.CreateElement("TTIMAGECONNECT");
                toolTipImageConnect.InnerText = "Clique para se conectar via modbus";
                root.AppendChild(toolTipImageConnect);

                XmlNode toolTipImageWrite = xDOC.CreateElement("TTIMAGEWRITE");
                toolTipImageWrite.InnerText = "Click para enviar novos dados via modbus";
                root.AppendChild(toolTipImageWrite);

                XmlNode toolTipImageLog = xDOC.CreateElement("TTIMAGELOGG");
                toolTipImageLog.InnerText = "Click para começar a registar dados recebidos via modbus ";
                root.AppendChild(toolTipImageLog);

                XmlNode WrnLogger = xDOC.CreateElement("WRNLOGGER");
                WrnLogger.InnerText = "O registo de dados está em execução. Pretende terminar?";
                root.AppendChild(WrnLogger);

                XmlNode Warning = xDOC.CreateElement("WARNING");
                Warning.InnerText = "Aviso";
                root.AppendChild(Warning);

                // The Portuguese list uses "e" for "and"; the leading numbers 1 to 5 keep the same
                // order as AQUISITION_MODE_1..5.
                XmlNode mV_NTC = xDOC.CreateElement("mV_NTC");
                mV_NTC.InnerText = "1 - mV e NTC";
                root.AppendChild(mV_NTC);

                XmlNode mV_PT100_2W = xDOC.CreateElement("mV_PT100_2W");
                mV_PT100_2W.InnerText = "2 - mV e PT100 2W";
                root.AppendChild(mV_PT100_2W);

                XmlNode PT100_2W = xDOC.CreateElement("PT100_2W");
                PT100_2W.InnerText = "3 - PT100 2W";
                root.AppendChild(PT100_2W);

                XmlNode PT100_3W = xDOC.CreateElement("PT100_3W");
                PT100_3W.InnerText = "4 - PT100 3W";
                root.AppendChild(PT100_3W);

                XmlNode PT100_4W = xDOC.CreateElement("PT100_4W");
                PT100_4W.InnerText = "5 - PT100 4W";
                root.AppendChild(PT100_4W);

                XmlNode toolTipSerialNumber = xDOC.CreateElement("TTSERIALNUMBER");
                toolTipSerialNumber.InnerText = "Define o número de série do dispositivo ";
                root.AppendChild(toolTipSerialNumber);

                XmlNode toolTipDeviceModel = xDOC.CreateElement("TTDEVICEMODEL");
                toolTipDeviceModel.InnerText = "Define o modelo do sensor";
                root.AppendChild(toolTipDeviceModel);

                XmlNode toolTipIrradMax = xDOC.CreateElement("TTIRRADMAX");
                toolTipIrradMax.InnerText = "Define a irradiância máxima sentida pelo sensor";
                root.AppendChild(toolTipIrradMax);

                XmlNode toolTipIrradMin = xDOC.CreateElement("TTIRRADMIN");
                toolTipIrradMin.InnerText = "Define a irradiância mínima sentida pelo sensor";
                root.AppendChild(toolTipIrradMin);

                XmlNode toolTipSens = xDOC.CreateElement("TTSENS");
                toolTipSens.InnerText = "Define a sensibilidade do sensor.";
                root.AppendChild(toolTipSens);

                XmlNode toolTipTempFormat = xDOC.CreateElement("TTTEMPFORMAT");
                toolTipTempFormat.InnerText = "Formato da Temperatura:";
                root.AppendChild(toolTipTempFormat);

                XmlNode toolTipCelsius = xDOC.CreateElement("TTCELSIUS");
                toolTipCelsius.InnerText = "1 - Celsius";
                root.AppendChild(toolTipCelsius);

                XmlNode toolTipFarenhait = xDOC.CreateElement("TTFAREN");
                toolTipFarenhait.InnerText = "2 - Fahrenheit";
                root.AppendChild(toolTipFarenhait);

                XmlNode toolTipKelvin = xDOC.CreateElement("TTKELVIN");
                toolTipKelvin.InnerText = "3 - Kelvin";
                root.AppendChild(toolTipKelvin);

                XmlNode toolTipMilivolts = xDOC.CreateElement("TTMILIVOLTS");
                toolTipMilivolts.InnerText = "Mosta os milivolts adquiridos";
                root.AppendChild(toolTipMilivolts);

                XmlNode toolTipIrradiance = xDOC.CreateElement("TTIRRADIANCE");
                toolTipIrradiance.InnerText = "Mostra a irradiância adquirida";
                root.AppendChild(toolTipIrradiance);

                XmlNode toolTipTemperature = xDOC.CreateElement("TTTEMPERATURE");
                toolTipTemperature.InnerText = "Mostra a temperatura adquirida";
                root.AppendChild(toolTipTemperature);

                XmlNode toolTipPassword = xDOC.CreateElement("TTPASSWORD");
                toolTipPassword.InnerText = "Permite acesso às configurações avançadas";
                root.AppendChild(toolTipPassword);

                // The formula strings are identical in every language; only the surrounding
                // tooltips are translated.
                XmlNode toolTipTC = xDOC.CreateElement("TT_TC");
                toolTipTC.InnerText = "TC1(T) = a + bT + cT² + dT³";
                root.AppendChild(toolTipTC);

                XmlNode toolTipNL = xDOC.CreateElement("TT_NL");
                toolTipNL.InnerText = "I(E,T) = k1 + k2(ETC/S) + k3(ETC/S)² + k4(ETC/S)³";
                root.AppendChild(toolTipNL);

                #endregion

                // Warning strings
                XmlNode TIMEOUT = xDOC.CreateElement("TIMEOUT");
                // TIMEOUT keeps the English word here, but the key still has to be present for the
                // lookup to succeed.
                TIMEOUT.InnerText = "Timeout";
                root.AppendChild(TIMEOUT);

                XmlNode UNKNOWERROR = xDOC.CreateElement("UNKNOWERROR");
                UNKNOWERROR.InnerText = "Erro desconhecido";
                root.AppendChild(UNKNOWERROR);

                XmlNode IOERROR = xDOC.CreateElement("IOERROR");
                IOERROR.InnerText = "Erro de I/O ";
                root.AppendChild(IOERROR);

                XmlNode EXCEPTION = xDOC.CreateElement("EXCEPTION");
                EXCEPTION.InnerText = "Excepção";
                root.AppendChild(EXCEPTION);

                XmlNode PORTNOTAVAILABLE = xDOC.CreateElement("PORTNOTAVAILABLE");
                PORTNOTAVAILABLE.InnerText = "Porta indisponível";
                root.AppendChild(PORTNOTAVAILABLE);

                XmlNode READINGSUCCESS = xDOC.CreateElement("READINGSUCCESS");
                READINGSUCCESS.InnerText = "Leitura com sucesso";
                root.AppendChild(READINGSUCCESS);

                XmlNode COMMUNICATIONON = xDOC.CreateElement("COMMUNICATIONON");
                COMMUNICATIONON.InnerText = "Comunicação ON";
                root.AppendChild(COMMUNICATIONON);

                XmlNode COMMUNICATIONOFF = xDOC.CreateElement("COMMUNICATIONOFF");
                COMMUNICATIONOFF.InnerText = "Comunicação OFF";
                root.AppendChild(COMMUNICATIONOFF);

                XmlNode WRITINGERROR = xDOC.CreateElement("WRITINGERROR");
                WRITINGERROR.InnerText = "Erro de escrita";
                root.AppendChild(WRITINGERROR);

                XmlNode WRITINGSUCESS = xDOC.CreateElement("WRITINGSUCESS");
                WRITINGSUCESS.InnerText = "Escrita com sucesso";
                root.AppendChild(WRITINGSUCESS);

                // WRITINGNODE and READSLAVE hold progress texts ending in an ellipsis in
                // Portuguese.
                XmlNode WRITESLAVE = xDOC.CreateElement("WRITINGNODE");
                WRITESLAVE.InnerText = "A escrever...";
                root.AppendChild(WRITESLAVE);

                XmlNode READINGERROR = xDOC.CreateElement("READINGERROR");
                READINGERROR.InnerText = "Erro de leitura";
                root.AppendChild(READINGERROR);

                XmlNode INVALIDVALUE = xDOC.CreateElement("INVALIDVALUE");
                INVALIDVALUE.InnerText = "Valor inválido. Por favor, defina um valor válido e volte a tentar.";
                root.AppendChild(INVALIDVALUE);

                // ToolTips

                XmlNode READSLAVE = xDOC.CreateElement("READSLAVE");
                // READSLAVE is "A ler..." here, a progress text matching WRITINGNODE above.
                READSLAVE.InnerText = "A ler...";
                root.AppendChild(READSLAVE);

                XmlNode OPEN_CONFIG = xDOC.CreateElement("OPEN_CONFIG");
                OPEN_CONFIG.InnerText = "Abrir";
                root.AppendChild(OPEN_CONFIG);

                XmlNode TOOLTIP_OPEN = xDOC.CreateElement("TOOLTIP_OPEN");
                TOOLTIP_OPEN.InnerText = "Clique para abrir uma configuração guardada";
                root.AppendChild(TOOLTIP_OPEN);

                XmlNode SAVE_CONFIG = xDOC.CreateElement("SAVE_CONFIG");
                SAVE_CONFIG.InnerText = "Guardar";
                root.AppendChild(SAVE_CONFIG);

                XmlNode TOOLTIP_SAVE = xDOC.CreateElement("TOOLTIP_SAVE");
                TOOLTIP_SAVE.InnerText = "Clique para guardar a configuração corrente";
                root.AppendChild(TOOLTIP_SAVE);

                XmlNode SAVE_CONFIG_AS = xDOC.CreateElement("SAVE_CONFIG_AS");
                SAVE_CONFIG_AS.InnerText = "Guardar como";
                root.AppendChild(SAVE_CONFIG_AS);

                XmlNode TOOLTIP_SAVE_AS = xDOC.CreateElement("TOOLTIP_SAVE_AS");
                TOOLTIP_SAVE_AS.InnerText = "Clique para guardar a configuração corrente";
                root.AppendChild(TOOLTIP_SAVE_AS);

                XmlNode BTN_PDF = xDOC.CreateElement("BTN_PDF");
                BTN_PDF.InnerText = "Relatório";
                root.AppendChild(BTN_PDF);

                XmlNode TOOLTIP_PDF = xDOC.CreateElement("TOOLTIP_PDF");
                TOOLTIP_PDF.InnerText = "Clique para imprimir o relatório de configuração em PDF";
                root.AppendChild(TOOLTIP_PDF);

                XmlNode BTN_LOAD_DEF = xDOC.CreateElement("BTN_LOAD_DEF");
                BTN_LOAD_DEF.InnerText = "Definições Fábrica";
                root.AppendChild(BTN_LOAD_DEF);

                XmlNode TOOLTIP_LOAD_DEFAULT = xDOC.CreateElement("TOOLTIP_LOAD_DEFAULT");
                TOOLTIP_LOAD_DEFAULT.InnerText = "Clique para escrever as configurações de fábrica";
                root.AppendChild(TOOLTIP_LOAD_DEFAULT);

                // With no PARAMETER_ERROR key in this builder, INVALID_CONFIG follows
                // TOOLTIP_LOAD_DEFAULT directly.
                XmlNode INVALID_CONFIG = xDOC.CreateElement("INVALID_CONFIG");
                INVALID_CONFIG.InnerText = "O ficheiro que pretende abrir não corresponde ao modelo do equipamento seleccionado. Por favor, seleccione outro ficheiro e volte a tentar.";
                root.AppendChild(INVALID_CONFIG);

                XmlNode CORRUPT_FILE = xDOC.CreateElement("CORRUPT_FILE");
                CORRUPT_FILE.InnerText = "O ficheiro que prentende abrir não corresponde ao modelo selecionado ou encontra-se danificado.";
                root.AppendChild(CORRUPT_FILE);

                XmlNode UNSAVED_QUESTION = xDOC.CreateElement("UNSAVED_QUESTION");
                UNSAVED_QUESTION.InnerText = "Pretende guardar as alterações feitas no ficheiro ";
                root.AppendChild(UNSAVED_QUESTION);

                #region Aquisition Mode
                // "Fios" replaces the English wire wording; the mode numbering matches the English
                // builder.
                XmlNode AQUISITION_MODE_1 = xDOC.CreateElement("AQUISITION_MODE_1");
                AQUISITION_MODE_1.InnerText = "mV + NTC10K";
                root.AppendChild(AQUISITION_MODE_1);

                XmlNode AQUISITION_MODE_2 = xDOC.CreateElement("AQUISITION_MODE_2");
                AQUISITION_MODE_2.InnerText = "mV + PT100 2-Fios";
                root.AppendChild(AQUISITION_MODE_2);

                XmlNode AQUISITION_MODE_3 = xDOC.CreateElement("AQUISITION_MODE_3");
                AQUISITION_MODE_3.InnerText = "PT100 2-Fios";
                root.AppendChild(AQUISITION_MODE_3);

                XmlNode AQUISITION_MODE_4 = xDOC.CreateElement("AQUISITION_MODE_4");
                AQUISITION_MODE_4.InnerText = "PT100 3-Fios";
                root.AppendChild(AQUISITION_MODE_4);

                XmlNode AQUISITION_MODE_5 = xDOC.CreateElement("AQUISITION_MODE_5");
                AQUISITION_MODE_5.InnerText = "PT100 4-Fios";
                root.AppendChild(AQUISITION_MODE_5);
                #endregion

                #region Modbus Parity
                // Parity names stay as NONE, EVEN and ODD, identical to the other languages.
                XmlNode MODBUS_PARITY_1 = xDOC.CreateElement("MODBUS_PARITY_1");
                MODBUS_PARITY_1.InnerText = "NONE";
                root.AppendChild(MODBUS_PARITY_1);

                XmlNode MODBUS_PARITY_2 = xDOC.CreateElement("MODBUS_PARITY_2");
                MODBUS_PARITY_2.InnerText = "EVEN";
                root.AppendChild(MODBUS_PARITY_2);

                XmlNode MODBUS_PARITY_3 = xDOC.CreateElement("MODBUS_PARITY_3");
                MODBUS_PARITY_3.InnerText = "ODD";
                root.AppendChild(MODBUS_PARITY_3);

                #endregion

                XmlNode LOAD_DEF_CONFIRM = xDOC.CreateElement("LOAD_DEF_CONFIRM");
                // The confirmation question pairs with the BTN_LOAD_DEF caption "Definições
                // Fábrica".
                LOAD_DEF_CONFIRM.InnerText = "Tem a certeza que pretende escrever as configurações de fábrica?";
                root.AppendChild(LOAD_DEF_CONFIRM);

                XmlNode DEVICE_NOT_READY = xDOC.CreateElement("DEVICE_NOT_READY");
                DEVICE_NOT_READY.InnerText = "O dispositivo não está pronto para escrever as configurações de fábrica." +
                "\r Por favor reveja os seguintes pontos: " +
                "\r1 - O dispositivo está conectado ao computador " +
                "\r2 - A porta COM escolhida para o Modbus está correcta " +
                "\r3 - O dispositivo está em modo de configuração";
                root.AppendChild(DEVICE_NOT_READY);

                XmlNode CONFIG_NOK = xDOC.CreateElement("CONFIG_NOK");
                CONFIG_NOK.InnerText = "O dispositivo não está em modo de configuração. Por favor, coloque o dispositivo em modo de configuração antes de escrever as configurações de fábrica.";
                root.AppendChild(CONFIG_NOK);

                XmlNode SEND_CONFIG = xDOC.CreateElement("SEND_CONFIG");
                SEND_CONFIG.InnerText = "Enviar Conf.";
                root.AppendChild(SEND_CONFIG);

                XmlNode LOG_DATA = xDOC.CreateElement("LOG_DATA");
                LOG_DATA.InnerText = "Reg. Dados";
                root.AppendChild(LOG_DATA);

                // If saving fails here, no Portuguese file exists, so a later lookup with
                // PORTUGUÊS chosen shows a load-error box and returns an empty string.
                xDOC.Save(FileName);


            }
            catch (Exception ex)
            {
                // Only ex.Message is shown; the stack trace is dropped, unlike the configuration
                // methods, which show ex.ToString().
                System.Windows.Forms.MessageBox.Show(ex.Message, "Ocorreu uma excepção ao criar o ficheiro " + Model + "_Portuguese.xml", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
            }
        }

        /// <summary>
        /// Create THM501 Spanish Language File
        /// </summary>
        /// <param name="FileName"></param>
        private void Create_Spanish_File(string FileName)
        {
            // The same version gate appears a third time, with the same "NONE"/"ERROR" handling
            // through Get_Version_File.
            try
            {

                // Delete the file if it exists.
                if (File.Exists(FileName))
                {
                    // if the app is the same version as the file
                    if (AssemblyVersion == Get_Version_File(FileName))
                    {
                        return; // nothing to do
                    }
                    else
                    {
                        // Otherwise I'll delete the file and create a new
                        File.Delete(FileName);
                    }
                }

                // The Spanish document follows the same key layout as the Portuguese one,
                // including the absence of GATEWAY, DBM and PARAMETER_ERROR.
                XmlDocument xDOC = new XmlDocument();

                XmlNode xdeclaration = xDOC.CreateXmlDeclaration("1.0", "UTF-16", null);
                xDOC.AppendChild(xdeclaration);

                XmlNode root = xDOC.CreateElement("ROOT");
                xDOC.AppendChild(root);

                // application version
                XmlNode AppVersion = xDOC.CreateElement("VERSION");
                AppVersion.InnerText = AssemblyVersion;
                root.AppendChild(AppVersion);

                // VALUE STRINGS
                XmlNode PortName = xDOC.CreateElement("PORTNAME");
                // Spanish texts for the same keys; like the other builders, each value is a plain
                // element under ROOT.
                PortName.InnerText = "Puerto:";
                root.AppendChild(PortName);

                XmlNode BaudRate = xDOC.CreateElement("BAUDRATE");
                BaudRate.InnerText = "Baudrate:";
                root.AppendChild(BaudRate);

                XmlNode Parity = xDOC.CreateElement("PARITY");
                Parity.InnerText = "Paridad:";
                root.AppendChild(Parity);

                XmlNode Refresh_Time = xDOC.CreateElement("REFRESHTIME");
                Refresh_Time.InnerText = "Período de lectura";
                root.AppendChild(Refresh_Time);

                XmlNode Gtw_Address = xDOC.CreateElement("GTWADDRESS");
                Gtw_Address.InnerText = "Dirección";
                root.AppendChild(Gtw_Address);

                XmlNode Node = xDOC.CreateElement("NODE");
                Node.InnerText = "Transmisor";
                root.AppendChild(Node);

                XmlNode Node_Index = xDOC.CreateElement("NODEINDEX");
                Node_Index.InnerText = "Dirección Modbus";
                root.AppendChild(Node_Index);

                XmlNode Value = xDOC.CreateElement("VALUE");
                Value.InnerText = "Valor";
                root.AppendChild(Value);

                XmlNode Address = xDOC.CreateElement("ADDRESS");
                Address.InnerText = "Dirección";
                root.AppendChild(Address);

                XmlNode Centigrade = xDOC.CreateElement("CENTIGRADE");
                Centigrade.InnerText = "ºC";
                root.AppendChild(Centigrade);

                XmlNode Fahrenheit = xDOC.CreateElement("FAHRENHEIT");
                Fahrenheit.InnerText = "F";
                root.AppendChild(Fahrenheit);

                XmlNode KELVIN = xDOC.CreateElement("KELVIN");
                KELVIN.InnerText = "K";
                root.AppendChild(KELVIN);

                XmlNode Seconds = xDOC.CreateElement("SECONDS");
                Seconds.InnerText = "mV";
                root.AppendChild(Seconds);

                XmlNode Irrad_unit = xDOC.CreateElement("IRRAD_UNIT");
                Irrad_unit.InnerText = "W/m²";
                root.AppendChild(Irrad_unit);

                XmlNode Sens_unit = xDOC.CreateElement("SENS_UNIT");
                Sens_unit.InnerText = "uv/W/m²";
                root.AppendChild(Sens_unit);

                XmlNode Serial_Number = xDOC.CreateElement("SERIALNUMBER");
                Serial_Number.InnerText = "Número de Serie";
                root.AppendChild(Serial_Number);

                XmlNode Transmitter_model = xDOC.CreateElement("TRANSINT");
                Transmitter_model.InnerText = "Tipo de Sensor";
                root.AppendChild(Transmitter_model);

                XmlNode Irrad_node = xDOC.CreateElement("IRRAD_MIN");
                Irrad_node.InnerText = "Irrad. Min.";
                root.AppendChild(Irrad_node);

                XmlNode Irrad_Max = xDOC.CreateElement("IRRAD_MAX");
                Irrad_Max.InnerText = "Irrad. Max";
                root.AppendChild(Irrad_Max);

                XmlNode Aquisition_mode = xDOC.CreateElement("AQUI_MODE");
                // Adquisición and the other accented words rely on the UTF-16 file encoding to
                // come back unchanged.
                Aquisition_mode.InnerText = "Modo de Adquisición";
                root.AppendChild(Aquisition_mode);

                XmlNode Sensitivity = xDOC.CreateElement("SENSITIVITY");
                Sensitivity.InnerText = "Sensibilidad";
                root.AppendChild(Sensitivity);

                XmlNode Device_Temp = xDOC.CreateElement("BOARDTEMP");
                Device_Temp.InnerText = "Temp. da Placa";
                root.AppendChild(Device_Temp);

                XmlNode Status = xDOC.CreateElement("STATUS");
                Status.InnerText = "";
                root.AppendChild(Status);

                XmlNode Modbus = xDOC.CreateElement("MODBUS");
                Modbus.InnerText = "Configuración ModBus";
                root.AppendChild(Modbus);

                XmlNode refresh = xDOC.CreateElement("REFRESH");
                refresh.InnerText = "Leer Puertas Serial";
                root.AppendChild(refresh);

                XmlNode temp_format = xDOC.CreateElement("TEMP_FORMAT");
                temp_format.InnerText = "Unidad de Temperatura";
                root.AppendChild(temp_format);

                XmlNode milivolts_unit = xDOC.CreateElement("MILIVOLTS_UNIT");
                milivolts_unit.InnerText = "mV";
                root.AppendChild(milivolts_unit);

                XmlNode milivolts = xDOC.CreateElement("MILIVOLTS");
                milivolts.InnerText = "Milivolts";
                root.AppendChild(milivolts);

                XmlNode irradiance = xDOC.CreateElement("IRRADIANCE");
                irradiance.InnerText = "Irradiancia";
                root.AppendChild(irradiance);

                XmlNode irradiance_unit = xDOC.CreateElement("IRRADIANCE_UNIT");
                irradiance_unit.InnerText = "W/m²";
                root.AppendChild(irradiance_unit);

                XmlNode temperature = xDOC.CreateElement("TEMPERATURE");
                temperature.InnerText = "Temperatura (CD)";
                root.AppendChild(temperature);

                XmlNode temperature_AB = xDOC.CreateElement("TEMPERATURE_AB");
                temperature_AB.InnerText = "Temperatura (AB)";
                root.AppendChild(temperature_AB);

                XmlNode temperature_celsius = xDOC.CreateElement("TEMPERATURE_CELSIUS");
                temperature_celsius.InnerText = "ºC";
                root.AppendChild(temperature_celsius);

                XmlNode temperature_kelvin = xDOC.CreateElement("TEMPERATURE_KELVIN");
                temperature_kelvin.InnerText = "K";
                root.AppendChild(temperature_kelvin);

                XmlNode temperature_fahrenheit = xDOC.CreateElement("TEMPERATURE_FAHRENHEIT");
                temperature_fahrenheit.InnerText = "F";
                root.AppendChild(temperature_fahrenheit);

                XmlNode password = xDOC.CreateElement("PASSWORD");
                password.InnerText = "Password";
                root.AppendChild(password);

                XmlNode tc_a = xDOC.CreateElement("TC_a");
                tc_a.InnerText = "TC-a";
                root.AppendChild(tc_a);

                XmlNode tc_b = xDOC.CreateElement("TC_b");
                tc_b.InnerText = "TC-b";
                root.AppendChild(tc_b);

                XmlNode tc_c = xDOC.CreateElement("TC_c");
                tc_c.InnerText = "TC-c";
                root.AppendChild(tc_c);

                XmlNode tc_d = xDOC.CreateElement("TC_d");
                tc_d.InnerText = "TC-d";
                root.AppendChild(tc_d);

                XmlNode k1 = xDOC.CreateElement("NL_k1");
                k1.InnerText = "NL-k1";
                root.AppendChild(k1);

                XmlNode k2 = xDOC.CreateElement("NL_k2");
                k2.InnerText = "NL-k2";
                root.AppendChild(k2);

                XmlNode k3 = xDOC.CreateElement("NL_k3");
                k3.InnerText = "NL-k3";
                root.AppendChild(k3);

                XmlNode k4 = xDOC.CreateElement("NL_k4");
                k4.InnerText = "NL-k4";
                root.AppendChild(k4);

                XmlNode voltage_ref = xDOC.CreateElement("VOLTAGE_REF");
                voltage_ref.InnerText = "Volt. Ref.";
                root.AppendChild(voltage_ref);

                XmlNode resistance_ref_2F = xDOC.CreateElement("RESISTANCE_REF_2F");
                resistance_ref_2F.InnerText = "Res 4F";
                root.AppendChild(resistance_ref_2F);

                XmlNode resistance_ref_3F = xDOC.CreateElement("RESISTANCE_REF_3F");
                resistance_ref_3F.InnerText = "Res 3F";
                root.AppendChild(resistance_ref_3F);

                XmlNode resistance = xDOC.CreateElement("RESISTANCE");
                resistance.InnerText = "Resist.";
                root.AppendChild(resistance);

                XmlNode configuration = xDOC.CreateElement("CONFIGURATION");
                configuration.InnerText = "Configuración";
                root.AppendChild(configuration);

                XmlNode toolTipconfiguration = xDOC.CreateElement("TTCONFIGURATION");
                toolTipconfiguration.InnerText = "Marque esta opción para comunicarse con el dispositivo en el modo de configuración." +
                    "\r El modo de configuración está disponible sólo 5 segundos después de encender el dispositivo.";
                root.AppendChild(toolTipconfiguration);

                #region ToolTips

                XmlNode reading_fail = xDOC.CreateElement("READING_FAIL");
                // The checklist format, with "\r - " per item, matches the other languages, so the
                // same display control handles every language.
                reading_fail.InnerText = "Se produjo un error al leer el dispositivo. Por favor, compruebe los siguientes ajustes: " +
                "\r - El dispositivo es alimentado " +
                "\r - El dispositivo está conectado al equipo " +
                "\r - La configuración del puerto serie Modbus es correcta";
                root.AppendChild(reading_fail);

                XmlNode report_title = xDOC.CreateElement("REPORT_TITLE");
                report_title.InnerText = "Transmisor PT100 Modbus";
                root.AppendChild(report_title);

                XmlNode mb_id = xDOC.CreateElement("MB_ID");
                mb_id.InnerText = "ID Modbus";
                root.AppendChild(mb_id);

                XmlNode mb_bdr = xDOC.CreateElement("MB_BDR");
                mb_bdr.InnerText = "Baudrate Modbus";
                root.AppendChild(mb_bdr);

                XmlNode mb_par = xDOC.CreateElement("MB_PAR");
                mb_par.InnerText = "Paridad Modbus";
                root.AppendChild(mb_par);

                XmlNode mb_stop = xDOC.CreateElement("MB_STOP");
                mb_stop.InnerText = "StopBits Modbus";
                root.AppendChild(mb_stop);

                XmlNode TT_Mb_Parity = xDOC.CreateElement("TT_MB_PARITY");
                TT_Mb_Parity.InnerText = "Paridad Modbus:";
                root.AppendChild(TT_Mb_Parity);

                XmlNode TT_Mb_None = xDOC.CreateElement("TT_MB_NONE");
                TT_Mb_None.InnerText = "1 - NONE";
                root.AppendChild(TT_Mb_None);

                XmlNode TT_Mb_Even = xDOC.CreateElement("TT_MB_EVEN");
                TT_Mb_Even.InnerText = "2 - EVEN";
                root.AppendChild(TT_Mb_Even);

                XmlNode TT_Mb_Odd = xDOC.CreateElement("TT_MB_ODD");
                TT_Mb_Odd.InnerText = "3 - ODD";
                root.AppendChild(TT_Mb_Odd);

                XmlNode TT_Mb_ID = xDOC.CreateElement("TT_MB_ID");
                TT_Mb_ID.InnerText = "Dirección Modbus en modo de operación normal";
                root.AppendChild(TT_Mb_ID);

                XmlNode TT_Mb_Baudrate = xDOC.CreateElement("TT_MB_BAUDRATE");
                TT_Mb_Baudrate.InnerText = "Velocidad de transmisión Modbus en modo de operación normal";
                root.AppendChild(TT_Mb_Baudrate);

                XmlNode toolTipNode_Index = xDOC.CreateElement("TTNODEINDEX");
                toolTipNode_Index.InnerText = "Dirección del dispositivo Modbus";
                root.AppendChild(toolTipNode_Index);

                XmlNode toolTipInterval = xDOC.CreateElement("TTINTERVAL");
                toolTipInterval.InnerText = "Período de Comunicación";
                root.AppendChild(toolTipInterval);

                XmlNode toolTipProbeType = xDOC.CreateElement("TTPROBETYPE");
                toolTipProbeType.InnerText = "Modo de adquisición:";
                root.AppendChild(toolTipProbeType);

                XmlNode toolTipWriteModbus = xDOC.CreateElement("WRITEMODBUS");
                toolTipWriteModbus.InnerText = "Escribe todos los datos a través de Modbus";
                root.AppendChild(toolTipWriteModbus);

                XmlNode toolTipPortName = xDOC.CreateElement("TTPORTNAME");
                toolTipPortName.InnerText = "Seleccionar a porta Modbus para comunicação";
                root.AppendChild(toolTipPortName);

                XmlNode toolTipParity = xDOC.CreateElement("TTPARITY");
                toolTipParity.InnerText = "Seleccione el puerto de comunicación Modbus";
                root.AppendChild(toolTipParity);

                XmlNode toolTipBaudRate = xDOC.CreateElement("TTBAUDRATE");
                toolTipBaudRate.InnerText = "Seleccione la velocidad de transmisión de la comunicación";
                root.AppendChild(toolTipBaudRate);

                XmlNode toolTipReafreshTime = xDOC.CreateElement("TTREFRESHTIME");
                toolTipReafreshTime.InnerText = "Establezca el período dispositivo Modbus lectura";
                root.AppendChild(toolTipReafreshTime);

                XmlNode toolTipGwAdd = xDOC.CreateElement("TTGATEWAYADD");
                toolTipGwAdd.InnerText = "Seleccione la dirección del dispositivo Modbus";
                root.AppendChild(toolTipGwAdd);

                XmlNode toolTipRefresh = xDOC.CreateElement("TTREFRESH");
                toolTipRefresh.InnerText = "Haga clic para leer todas las puertas del sistema";
                root.AppendChild(toolTipRefresh);

                XmlNode toolTipImageConnect = xDOC.CreateElement("TTIMAGECONNECT");
                toolTipImageConnect.InnerText = "Haga clic para conectar a través de Modbus";
                root.AppendChild(toolTipImageConnect);

                XmlNode toolTipImageWrite = xDOC.CreateElement("TTIMAGEWRITE");
                toolTipImageWrite.InnerText = "Haga clic para enviar los nuevos datos a través de Modbus";
                root.AppendChild(toolTipImageWrite);

                XmlNode toolTipImageLog = xDOC.CreateElement("TTIMAGELOGG");
                toolTipImageLog.InnerText = "Haga clic para iniciar el registro de datos recibidos a través de Modbus";
                root.AppendChild(toolTipImageLog);

                XmlNode WrnLogger = xDOC.CreateElement("WRNLOGGER");
                WrnLogger.InnerText = "El registro está en marcha. ¿Quieres terminar?";
                root.AppendChild(WrnLogger);

                XmlNode Warning = xDOC.CreateElement("WARNING");
                Warning.InnerText = "Aviso";
                root.AppendChild(Warning);

                // The Spanish list uses "&" between parts. XmlDocument escapes it as &amp; on save
                // and restores it on load, so the displayed text keeps a plain ampersand.
                XmlNode mV_NTC = xDOC.CreateElement("mV_NTC");
                mV_NTC.InnerText = "1 - mV & NTC";
                root.AppendChild(mV_NTC);

                XmlNode mV_PT100_2W = xDOC.CreateElement("mV_PT100_2W");
                mV_PT100_2W.InnerText = "2 - mV & PT100 2W";
                root.AppendChild(mV_PT100_2W);

                XmlNode PT100_2W = xDOC.CreateElement("PT100_2W");
                PT100_2W.InnerText = "3 - PT100 2W";
                root.AppendChild(PT100_2W);

                XmlNode PT100_3W = xDOC.CreateElement("PT100_3W");
                PT100_3W.InnerText = "4 - PT100 3W";
                root.AppendChild(PT100_3W);

                XmlNode PT100_4W = xDOC.CreateElement("PT100_4W");
                PT100_4W.InnerText = "5 - PT100 4W";
                root.AppendChild(PT100_4W);

                XmlNode toolTipSerialNumber = xDOC.CreateElement("TTSERIALNUMBER");
                toolTipSerialNumber.InnerText = "Establece el número de serie del dispositivo";
                root.AppendChild(toolTipSerialNumber);

                XmlNode toolTipDeviceModel = xDOC.CreateElement("TTDEVICEMODEL");
                toolTipDeviceModel.InnerText = "Establece el modelo de sensor";
                root.AppendChild(toolTipDeviceModel);

                XmlNode toolTipIrradMax = xDOC.CreateElement("TTIRRADMAX");
                toolTipIrradMax.InnerText = "Define a Irradiância máxima senstida pelo sensor";
                root.AppendChild(toolTipIrradMax);

                XmlNode toolTipIrradMin = xDOC.CreateElement("TTIRRADMIN");
                toolTipIrradMin.InnerText = "Establece la irradiancia máxima experimentada por el sensor";
                root.AppendChild(toolTipIrradMin);

                XmlNode toolTipSens = xDOC.CreateElement("TTSENS");
                toolTipSens.InnerText = "Define la sensibilidad del sensor";
                root.AppendChild(toolTipSens);

                XmlNode toolTipTempFormat = xDOC.CreateElement("TTTEMPFORMAT");
                toolTipTempFormat.InnerText = "Formato de la Temperatura:";
                root.AppendChild(toolTipTempFormat);

                XmlNode toolTipCelsius = xDOC.CreateElement("TTCELSIUS");
                toolTipCelsius.InnerText = "1 - Celsius";
                root.AppendChild(toolTipCelsius);

                XmlNode toolTipFarenhait = xDOC.CreateElement("TTFAREN");
                toolTipFarenhait.InnerText = "2 - Fahrenheit";
                root.AppendChild(toolTipFarenhait);

                XmlNode toolTipKelvin = xDOC.CreateElement("TTKELVIN");
                toolTipKelvin.InnerText = "3 - Kelvin";
                root.AppendChild(toolTipKelvin);

                XmlNode toolTipMilivolts = xDOC.CreateElement("TTMILIVOLTS");
                toolTipMilivolts.InnerText = "Muestra los milivoltios adquiridos";
                root.AppendChild(toolTipMilivolts);

                XmlNode toolTipIrradiance = xDOC.CreateElement("TTIRRADIANCE");
                toolTipIrradiance.InnerText = "Muestra la irradiancia adquirida";
                root.AppendChild(toolTipIrradiance);

                XmlNode toolTipTemperature = xDOC.CreateElement("TTTEMPERATURE");
                toolTipTemperature.InnerText = "Muestra la temperatura adquirida";
                root.AppendChild(toolTipTemperature);

                XmlNode toolTipPassword = xDOC.CreateElement("TTPASSWORD");
                toolTipPassword.InnerText = "Permite acceder a la configuración avanzada";
                root.AppendChild(toolTipPassword);

                XmlNode toolTipTC = xDOC.CreateElement("TT_TC");
                toolTipTC.InnerText = "TC1(T) = a + bT + cT² + dT³";
                root.AppendChild(toolTipTC);

                XmlNode toolTipNL = xDOC.CreateElement("TT_NL");
                toolTipNL.InnerText = "I(E,T) = k1 + k2(ETC/S) + k3(ETC/S)² + k4(ETC/S)³";
                root.AppendChild(toolTipNL);

                #endregion

                // Warning strings
                XmlNode TIMEOUT = xDOC.CreateElement("TIMEOUT");
                TIMEOUT.InnerText = "Timeout";
                root.AppendChild(TIMEOUT);

                XmlNode UNKNOWERROR = xDOC.CreateElement("UNKNOWERROR");
                UNKNOWERROR.InnerText = "Error desconocido";
                root.AppendChild(UNKNOWERROR);

                XmlNode IOERROR = xDOC.CreateElement("IOERROR");
                IOERROR.InnerText = "I/O Error";
                root.AppendChild(IOERROR);

                XmlNode EXCEPTION = xDOC.CreateElement("EXCEPTION");
                EXCEPTION.InnerText = "Excepción";
                root.AppendChild(EXCEPTION);

                XmlNode PORTNOTAVAILABLE = xDOC.CreateElement("PORTNOTAVAILABLE");
                PORTNOTAVAILABLE.InnerText = "Puerto no disponible";
                root.AppendChild(PORTNOTAVAILABLE);

                XmlNode READINGSUCCESS = xDOC.CreateElement("READINGSUCCESS");
                READINGSUCCESS.InnerText = "Lectura correcta";
                root.AppendChild(READINGSUCCESS);

                XmlNode COMMUNICATIONON = xDOC.CreateElement("COMMUNICATIONON");
                COMMUNICATIONON.InnerText = "Comunicación ON";
                root.AppendChild(COMMUNICATIONON);

                XmlNode COMMUNICATIONOFF = xDOC.CreateElement("COMMUNICATIONOFF");
                COMMUNICATIONOFF.InnerText = "Comunicación OFF";
                root.AppendChild(COMMUNICATIONOFF);

                XmlNode WRITINGERROR = xDOC.CreateElement("WRITINGERROR");
                WRITINGERROR.InnerText = "Error de escrito";
                root.AppendChild(WRITINGERROR);

                XmlNode WRITINGSUCESS = xDOC.CreateElement("WRITINGSUCESS");
                WRITINGSUCESS.InnerText = "Escribir con éxito";
                root.AppendChild(WRITINGSUCESS);

                XmlNode WRITESLAVE = xDOC.CreateElement("WRITINGNODE");
                WRITESLAVE.InnerText = "A escribir...";
                root.AppendChild(WRITESLAVE);

                XmlNode READINGERROR = xDOC.CreateElement("READINGERROR");
                READINGERROR.InnerText = "Error de lectura";
                root.AppendChild(READINGERROR);

                XmlNode INVALIDVALUE = xDOC.CreateElement("INVALIDVALUE");
                INVALIDVALUE.InnerText = "Valor no válido. Por favor, establece un valor válido y vuelva a intentarlo.";
                root.AppendChild(INVALIDVALUE);

                // ToolTips

                XmlNode READSLAVE = xDOC.CreateElement("READSLAVE");
                READSLAVE.InnerText = "A leer...";
                root.AppendChild(READSLAVE);

                XmlNode OPEN_CONFIG = xDOC.CreateElement("OPEN_CONFIG");
                OPEN_CONFIG.InnerText = "Abrir";
                root.AppendChild(OPEN_CONFIG);

                XmlNode TOOLTIP_OPEN = xDOC.CreateElement("TOOLTIP_OPEN");
                TOOLTIP_OPEN.InnerText = "Abrir una configuración guardada";
                root.AppendChild(TOOLTIP_OPEN);

                XmlNode SAVE_CONFIG = xDOC.CreateElement("SAVE_CONFIG");
                SAVE_CONFIG.InnerText = "Guardar";
                root.AppendChild(SAVE_CONFIG);

                XmlNode TOOLTIP_SAVE = xDOC.CreateElement("TOOLTIP_SAVE");
                TOOLTIP_SAVE.InnerText = "Guardar la configuración actual";
                root.AppendChild(TOOLTIP_SAVE);

                XmlNode SAVE_CONFIG_AS = xDOC.CreateElement("SAVE_CONFIG_AS");
                SAVE_CONFIG_AS.InnerText = "Guardar como";
                root.AppendChild(SAVE_CONFIG_AS);

                XmlNode TOOLTIP_SAVE_AS = xDOC.CreateElement("TOOLTIP_SAVE_AS");
                TOOLTIP_SAVE_AS.InnerText = "Guardar la configuración actual en otro archivo";
                root.AppendChild(TOOLTIP_SAVE_AS);

                XmlNode BTN_PDF = xDOC.CreateElement("BTN_PDF");
                // BTN_PDF is "Informe" here; the matching tooltip TOOLTIP_PDF follows.
                BTN_PDF.InnerText = "Informe";
                root.AppendChild(BTN_PDF);

                XmlNode TOOLTIP_PDF = xDOC.CreateElement("TOOLTIP_PDF");
                TOOLTIP_PDF.InnerText = "Generar un informe de configuración en formato PDF";
                root.AppendChild(TOOLTIP_PDF);

                XmlNode BTN_LOAD_DEF = xDOC.CreateElement("BTN_LOAD_DEF");
                BTN_LOAD_DEF.InnerText = "Definiciones Originales";
                root.AppendChild(BTN_LOAD_DEF);

                XmlNode TOOLTIP_LOAD_DEFAULT = xDOC.CreateElement("TOOLTIP_LOAD_DEFAULT");
                TOOLTIP_LOAD_DEFAULT.InnerText = "Escribir las configuraciones de fábrica";
                root.AppendChild(TOOLTIP_LOAD_DEFAULT);

                XmlNode INVALID_CONFIG = xDOC.CreateElement("INVALID_CONFIG");
                INVALID_CONFIG.InnerText = "El archivo que desea abrir no coincide con el modelo del equipo seleccionado. Por favor seleccione otro archivo y vuelva a intentarlo.";
                root.AppendChild(INVALID_CONFIG);

                XmlNode CORRUPT_FILE = xDOC.CreateElement("CORRUPT_FILE");
                CORRUPT_FILE.InnerText = "El archivo que desea abrir no coincide con el modelo seleccionado o está dañado.";
                root.AppendChild(CORRUPT_FILE);

                XmlNode UNSAVED_QUESTION = xDOC.CreateElement("UNSAVED_QUESTION");
                UNSAVED_QUESTION.InnerText = "¿Desea guardar los cambios realizados en el archivo ";
                root.AppendChild(UNSAVED_QUESTION);

                #region Aquisition Mode
                XmlNode AQUISITION_MODE_1 = xDOC.CreateElement("AQUISITION_MODE_1");
                AQUISITION_MODE_1.InnerText = "mV + NTC10K";
                root.AppendChild(AQUISITION_MODE_1);

                XmlNode AQUISITION_MODE_2 = xDOC.CreateElement("AQUISITION_MODE_2");
                // "Hilos" replaces the English wire wording; the numbering matches the other
                // builders.
                AQUISITION_MODE_2.InnerText = "mV + PT100 2-Hilos";
                root.AppendChild(AQUISITION_MODE_2);

                XmlNode AQUISITION_MODE_3 = xDOC.CreateElement("AQUISITION_MODE_3");
                AQUISITION_MODE_3.InnerText = "PT100 2-Hilos";
                root.AppendChild(AQUISITION_MODE_3);

                XmlNode AQUISITION_MODE_4 = xDOC.CreateElement("AQUISITION_MODE_4");
                AQUISITION_MODE_4.InnerText = "PT100 3-Hilos";
                root.AppendChild(AQUISITION_MODE_4);

                XmlNode AQUISITION_MODE_5 = xDOC.CreateElement("AQUISITION_MODE_5");
                AQUISITION_MODE_5.InnerText = "PT100 4-Hilos";
                root.AppendChild(AQUISITION_MODE_5);
                #endregion

                #region Modbus Parity
                XmlNode MODBUS_PARITY_1 = xDOC.CreateElement("MODBUS_PARITY_1");
                MODBUS_PARITY_1.InnerText = "NONE";
                root.AppendChild(MODBUS_PARITY_1);

                XmlNode MODBUS_PARITY_2 = xDOC.CreateElement("MODBUS_PARITY_2");
                MODBUS_PARITY_2.InnerText = "EVEN";
                root.AppendChild(MODBUS_PARITY_2);

                XmlNode MODBUS_PARITY_3 = xDOC.CreateElement("MODBUS_PARITY_3");
                MODBUS_PARITY_3.InnerText = "ODD";
                root.AppendChild(MODBUS_PARITY_3);

                #endregion

                XmlNode LOAD_DEF_CONFIRM = xDOC.CreateElement("LOAD_DEF_CONFIRM");
                // An inverted question mark opens the question; this is plain text in a UTF-16
                // file and needs no escaping.
                LOAD_DEF_CONFIRM.InnerText = "¿Está seguro de que desea escribir la configuración de fábrica?";
                root.AppendChild(LOAD_DEF_CONFIRM);

                XmlNode DEVICE_NOT_READY = xDOC.CreateElement("DEVICE_NOT_READY");
                DEVICE_NOT_READY.InnerText = "El dispositivo no está listo para escribir los ajustes de fábrica." +
                "\r Por favor, compruebe los siguientes puntos: " +
                "\r1 - El dispositivo está conectado a la computadora " +
                "\r2 - El puerto COM seleccionado es el correcto para Modbus " +
                "\r3 - El dispositivo se encuentra en modo de configuración";
                root.AppendChild(DEVICE_NOT_READY);

                XmlNode CONFIG_NOK = xDOC.CreateElement("CONFIG_NOK");
                CONFIG_NOK.InnerText = "El dispositivo no está en modo de configuración. Por favor poner el dispositivo en modo de configuración antes de escribir la configuración de fábrica.";
                root.AppendChild(CONFIG_NOK);

                XmlNode SEND_CONFIG = xDOC.CreateElement("SEND_CONFIG");
                SEND_CONFIG.InnerText = "Enviar Conf.";
                root.AppendChild(SEND_CONFIG);

                XmlNode LOG_DATA = xDOC.CreateElement("LOG_DATA");
                LOG_DATA.InnerText = "Reg. Datos";
                root.AppendChild(LOG_DATA);

                // As in the other builders, a failed save leaves no Spanish file, and lookups with
                // ESPAÑOL chosen return empty strings after a warning box.
                xDOC.Save(FileName);


            }
            catch (Exception ex)
            {
                // The caption shows the model and language so the user can tell which of the
                // builders failed.
                System.Windows.Forms.MessageBox.Show(ex.Message, "Creating " + Model + " Spanish Language File", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
            }
        }

        /// <summary>
        /// Builds a Japanese translation file with the same version gate and document layout as the
        /// other builders, writing GATEWAY and DBM as the English builder does.
        /// Get_Translation_Phrase reaches a file written here only when the file name is Model +
        /// "_" + the upper-cased name stored in LANG_CHOSEN.
        /// </summary>
        private void Create_Japanese_File(string FileName)
        {
            try
            {

                // Delete the file if it exists.
                if (File.Exists(FileName))
                {
                    // if the app is the same version as the file
                    if (AssemblyVersion == Get_Version_File(FileName))
                    {
                        return; // nothing to do
                    }
                    else
                    {
                        // Otherwise I'll delete the file and create a new
                        File.Delete(FileName);
                    }
                }

                // The layout is the same: a UTF-16 declaration, ROOT, VERSION, then one element
                // per key.
                XmlDocument xDOC = new XmlDocument();

                XmlNode xdeclaration = xDOC.CreateXmlDeclaration("1.0", "UTF-16", null);
                xDOC.AppendChild(xdeclaration);

                XmlNode root = xDOC.CreateElement("ROOT");
                xDOC.AppendChild(root);

                // application version
                XmlNode AppVersion = xDOC.CreateElement("VERSION");
                AppVersion.InnerText = AssemblyVersion;
                root.AppendChild(AppVersion);

                // VALUE STRINGS
                XmlNode PortName = xDOC.CreateElement("PORTNAME");
                // The phrases are in Japanese script, while units, formulas and parity names stay
                // in Latin characters as in the other languages.
                PortName.InnerText = "ポート名:";
                root.AppendChild(PortName);

                XmlNode BaudRate = xDOC.CreateElement("BAUDRATE");
                BaudRate.InnerText = "ボーレート:";
                root.AppendChild(BaudRate);

                XmlNode Parity = xDOC.CreateElement("PARITY");
                Parity.InnerText = "パリティ:";
                root.AppendChild(Parity);

                XmlNode Refresh_Time = xDOC.CreateElement("REFRESHTIME");
                Refresh_Time.InnerText = "リフレッシュ時間";
                root.AppendChild(Refresh_Time);

                XmlNode Gtw_Address = xDOC.CreateElement("GTWADDRESS");
                Gtw_Address.InnerText = "アドレス";
                root.AppendChild(Gtw_Address);

                // GATEWAY and DBM are written here as in the English builder.
                XmlNode Module_Header = xDOC.CreateElement("GATEWAY");
                Module_Header.InnerText = "ゲートウェイ";
                root.AppendChild(Module_Header);

                XmlNode Node = xDOC.CreateElement("NODE");
                Node.InnerText = "ノード";
                root.AppendChild(Node);

                XmlNode Node_Index = xDOC.CreateElement("NODEINDEX");
                Node_Index.InnerText = "ノードインデックス";
                root.AppendChild(Node_Index);

                XmlNode Value = xDOC.CreateElement("VALUE");
                Value.InnerText = "値";
                root.AppendChild(Value);

                XmlNode Address = xDOC.CreateElement("ADDRESS");
                Address.InnerText = "アドレス";
                root.AppendChild(Address);

                XmlNode Centigrade = xDOC.CreateElement("CENTIGRADE");
                Centigrade.InnerText = "ºC";
                root.AppendChild(Centigrade);

                XmlNode Fahrenheit = xDOC.CreateElement("FAHRENHEIT");
                Fahrenheit.InnerText = "F";
                root.AppendChild(Fahrenheit);

                XmlNode KELVIN = xDOC.CreateElement("KELVIN");
                KELVIN.InnerText = "K";
                root.AppendChild(KELVIN);

                XmlNode Seconds = xDOC.CreateElement("SECONDS");
                Seconds.InnerText = "mV";
                root.AppendChild(Seconds);

                XmlNode Irrad_unit = xDOC.CreateElement("IRRAD_UNIT");
                Irrad_unit.InnerText = "W/m²";
                root.AppendChild(Irrad_unit);

                XmlNode Sens_unit = xDOC.CreateElement("SENS_UNIT");
                Sens_unit.InnerText = "uV/W/m²";
                root.AppendChild(Sens_unit);

                XmlNode DBM = xDOC.CreateElement("DBM");
                DBM.InnerText = "dBm";
                root.AppendChild(DBM);

                XmlNode Serial_Number = xDOC.CreateElement("SERIALNUMBER");
                Serial_Number.InnerText = "シリアルナンバー";
                root.AppendChild(Serial_Number);

                XmlNode Transmitter_model = xDOC.CreateElement("TRANSINT");
                Transmitter_model.InnerText = "センサーモデル";
                root.AppendChild(Transmitter_model);

                XmlNode Irrad_node = xDOC.CreateElement("IRRAD_MIN");
                Irrad_node.InnerText = "最小放射照度";
                root.AppendChild(Irrad_node);

                XmlNode Irrad_Max = xDOC.CreateElement("IRRAD_MAX");
                Irrad_Max.InnerText = "最大放射照度";
                root.AppendChild(Irrad_Max);

                XmlNode Aquisition_mode = xDOC.CreateElement("AQUI_MODE");
                Aquisition_mode.InnerText = "取得モード";
                root.AppendChild(Aquisition_mode);

                XmlNode Sensitivity = xDOC.CreateElement("SENSITIVITY");
                Sensitivity.InnerText = "感度";
                root.AppendChild(Sensitivity);

                XmlNode Device_Temp = xDOC.CreateElement("BOARDTEMP");
                Device_Temp.InnerText = "ボード温度";
                root.AppendChild(Device_Temp);

                XmlNode Status = xDOC.CreateElement("STATUS");
                Status.InnerText = "";
                root.AppendChild(Status);

                XmlNode Modbus = xDOC.CreateElement("MODBUS");
                Modbus.InnerText = "MODBUSの設定";
                root.AppendChild(Modbus);

                XmlNode refresh = xDOC.CreateElement("REFRESH");
                refresh.InnerText = "シリアルポートをリフレッシュ";
                root.AppendChild(refresh);

                XmlNode temp_format = xDOC.CreateElement("TEMP_FORMAT");
                temp_format.InnerText = "温度フォーマット";
                root.AppendChild(temp_format);

                XmlNode milivolts_unit = xDOC.CreateElement("MILIVOLTS_UNIT");
                milivolts_unit.InnerText = "mV";
                root.AppendChild(milivolts_unit);

                XmlNode milivolts = xDOC.CreateElement("MILIVOLTS");
                milivolts.InnerText = "ミリボルト";
                root.AppendChild(milivolts);

                XmlNode irradiance = xDOC.CreateElement("IRRADIANCE");
                irradiance.InnerText = "放射照度";
                root.AppendChild(irradiance);

                XmlNode irradiance_unit = xDOC.CreateElement("IRRADIANCE_UNIT");
                irradiance_unit.InnerText = "W/m²";
                root.AppendChild(irradiance_unit);

                XmlNode temperature = xDOC.CreateElement("TEMPERATURE");
                temperature.InnerText = "温度";
                root.AppendChild(temperature);

                XmlNode temperature_celsius = xDOC.CreateElement("TEMPERATURE_CELSIUS");
                temperature_celsius.InnerText = "ºC";
                root.AppendChild(temperature_celsius);

                XmlNode temperature_kelvin = xDOC.CreateElement("TEMPERATURE_KELVIN");
                temperature_kelvin.InnerText = "K";
                root.AppendChild(temperature_kelvin);

                XmlNode temperature_fahrenheit = xDOC.CreateElement("TEMPERATURE_FAHRENHEIT");
                temperature_fahrenheit.InnerText = "F";
                root.AppendChild(temperature_fahrenheit);

                XmlNode password = xDOC.CreateElement("PASSWORD");
                password.InnerText = "パスワード";
                root.AppendChild(password);

                XmlNode tc_a = xDOC.CreateElement("TC_a");
                tc_a.InnerText = "TC-a";
                root.AppendChild(tc_a);

                XmlNode tc_b = xDOC.CreateElement("TC_b");
                tc_b.InnerText = "TC-b";
                root.AppendChild(tc_b);

                XmlNode tc_c = xDOC.CreateElement("TC_c");
                tc_c.InnerText = "TC-c";
                root.AppendChild(tc_c);

                XmlNode tc_d = xDOC.CreateElement("TC_d");
                tc_d.InnerText = "TC-d";
                root.AppendChild(tc_d);

                XmlNode k1 = xDOC.CreateElement("NL_k1");
                k1.InnerText = "NL-k1";
                root.AppendChild(k1);

                XmlNode k2 = xDOC.CreateElement("NL_k2");
                k2.InnerText = "NL-k2";
                root.AppendChild(k2);

                XmlNode k3 = xDOC.CreateElement("NL_k3");
                k3.InnerText = "NL-k3";
                root.AppendChild(k3);

                XmlNode k4 = xDOC.CreateElement("NL_k4");
                k4.InnerText = "NL-k4";
                root.AppendChild(k4);

                XmlNode voltage_ref = xDOC.CreateElement("VOLTAGE_REF");
                voltage_ref.InnerText = "電圧基準";
                root.AppendChild(voltage_ref);

                XmlNode resistance_ref_2F = xDOC.CreateElement("RESISTANCE_REF_2F");
                resistance_ref_2F.InnerText = "Res 4F";
                root.AppendChild(resistance_ref_2F);

                XmlNode resistance_ref_3F = xDOC.CreateElement("RESISTANCE_REF_3F");
                resistance_ref_3F.InnerText = "RES 3F";
                root.AppendChild(resistance_ref_3F);

                XmlNode resistance = xDOC.CreateElement("RESISTANCE");
                resistance.InnerText = "レジスタンス";
                root.AppendChild(resistance);

                XmlNode configuration = xDOC.CreateElement("CONFIGURATION");
                configuration.InnerText = "設定";
                root.AppendChild(configuration);

                XmlNode toolTipconfiguration = xDOC.CreateElement("TTCONFIGURATION");
                toolTipconfiguration.InnerText = "コンフィギュレーションモードでデバイスと通信する場合は、このチェックボックスをオンにします。" +
                    "\r コンフィギュレーションモードは、装置の電源を入れた後、わずか5秒で使用可能です。";
                root.AppendChild(toolTipconfiguration);

                #region ToolTips

                XmlNode reading_fail = xDOC.CreateElement("READING_FAIL");
                reading_fail.InnerText = "エラーは、デバイスを読んで発生しました。 、次の設定を確認してください。: " +
                "\r - デバイスは、電源が入っている " +
                "\r - デバイスがPCに接続されている " +
                "\r - MODBUSシリアルポートの設定が正しいか";
                root.AppendChild(reading_fail);

                XmlNode report_title = xDOC.CreateElement("REPORT_TITLE");
                // REPORT_TITLE has its own wording in each language; nothing keeps the
                // translations in step except the shared key.
                report_title.InnerText = "放射照度トランスミッタのModbus";
                root.AppendChild(report_title);

                XmlNode mb_id = xDOC.CreateElement("MB_ID");
                mb_id.InnerText = "mb ID";
                root.AppendChild(mb_id);

                XmlNode mb_bdr = xDOC.CreateElement("MB_BDR");
                mb_bdr.InnerText = "mb ボーレート";
                root.AppendChild(mb_bdr);

                XmlNode mb_par = xDOC.CreateElement("MB_PAR");
                mb_par.InnerText = "mb のパリティ";
                root.AppendChild(mb_par);

                XmlNode TT_Mb_Parity = xDOC.CreateElement("TT_MB_PARITY");
                TT_Mb_Parity.InnerText = "のパリティ Modbus:";
                root.AppendChild(TT_Mb_Parity);

                XmlNode TT_Mb_None = xDOC.CreateElement("TT_MB_NONE");
                TT_Mb_None.InnerText = "1 - NONE";
                root.AppendChild(TT_Mb_None);

                XmlNode TT_Mb_Even = xDOC.CreateElement("TT_MB_EVEN");
                TT_Mb_Even.InnerText = "2 - EVEN";
                root.AppendChild(TT_Mb_Even);

                XmlNode TT_Mb_Odd = xDOC.CreateElement("TT_MB_ODD");
                TT_Mb_Odd.InnerText = "3 - ODD";
                root.AppendChild(TT_Mb_Odd);

                XmlNode TT_Mb_ID = xDOC.CreateElement("TT_MB_ID");
                TT_Mb_ID.InnerText = "通常動作モードでのModbusアドレス";
                root.AppendChild(TT_Mb_ID);

                XmlNode TT_Mb_Baudrate = xDOC.CreateElement("TT_MB_BAUDRATE");
                TT_Mb_Baudrate.InnerText = "通常動作モードでのModbusボーレート";
                root.AppendChild(TT_Mb_Baudrate);

                XmlNode toolTipNode_Index = xDOC.CreateElement("TTNODEINDEX");
                toolTipNode_Index.InnerText = "デバイスのModbusアドレスは、通信する";
                root.AppendChild(toolTipNode_Index);

                XmlNode toolTipInterval = xDOC.CreateElement("TTINTERVAL");
                toolTipInterval.InnerText = "コミュニケーションの時代";
                root.AppendChild(toolTipInterval);

                XmlNode toolTipProbeType = xDOC.CreateElement("TTPROBETYPE");
                toolTipProbeType.InnerText = "取得モード:";
                root.AppendChild(toolTipProbeType);

                XmlNode toolTipWriteModbus = xDOC.CreateElement("WRITEMODBUS");
                // WRITEMODBUS has empty text here, so its lookup returns "", just as a missing key
                // would.
                toolTipWriteModbus.InnerText = "";
                root.AppendChild(toolTipWriteModbus);

                XmlNode toolTipPortName = xDOC.CreateElement("TTPORTNAME");
                toolTipPortName.InnerText = "デバイスと通信するためのModbusポートを選択";
                root.AppendChild(toolTipPortName);

                XmlNode toolTipParity = xDOC.CreateElement("TTPARITY");
                toolTipParity.InnerText = "デバイスと通信するMODBUSのパリティを選択します";
                root.AppendChild(toolTipParity);

                XmlNode toolTipBaudRate = xDOC.CreateElement("TTBAUDRATE");
                toolTipBaudRate.InnerText = "デバイスと通信するMODBUS通信速度を選択します";
                root.AppendChild(toolTipBaudRate);

                XmlNode toolTipReafreshTime = xDOC.CreateElement("TTREFRESHTIME");
                toolTipReafreshTime.InnerText = "デバイスへの新しい値を求めるために周期時間を設定します";
                root.AppendChild(toolTipReafreshTime);

                XmlNode toolTipGwAdd = xDOC.CreateElement("TTGATEWAYADD");
                toolTipGwAdd.InnerText = "機器のModbusアドレスを設定します";
                root.AppendChild(toolTipGwAdd);

                XmlNode toolTipRefresh = xDOC.CreateElement("TTREFRESH");
                toolTipRefresh.InnerText = "システムのすべてのシリアルポートをリフレッシュするにはクリック";
                root.AppendChild(toolTipRefresh);

                XmlNode toolTipImageConnect = xDOC.CreateElement("TTIMAGECONNECT");
                toolTipImageConnect.InnerText = "のModbus経由のデバイスに接続するためにクリック";
                root.AppendChild(toolTipImageConnect);

                XmlNode toolTipImageWrite = xDOC.CreateElement("TTIMAGEWRITE");
                toolTipImageWrite.InnerText = "Modbusの上でデバイスに新しいデータを送信できます";
                root.AppendChild(toolTipImageWrite);

                XmlNode toolTipImageLog = xDOC.CreateElement("TTIMAGELOGG");
                toolTipImageLog.InnerText = "このノードからのログデータを開始するためにクリック";
                root.AppendChild(toolTipImageLog);

                XmlNode WrnLogger = xDOC.CreateElement("WRNLOGGER");
                WrnLogger.InnerText = "データのロギングは実行されている。いったん停止しますか？";
                root.AppendChild(WrnLogger);

                XmlNode Warning = xDOC.CreateElement("WARNING");
                Warning.InnerText = "警告";
                root.AppendChild(Warning);

                XmlNode mV_NTC = xDOC.CreateElement("mV_NTC");
                // The acquisition-mode list keeps the numbers 1 to 5 in the same order as
                // AQUISITION_MODE_1..5.
                mV_NTC.InnerText = "1 - mVのとNTC";
                root.AppendChild(mV_NTC);

                XmlNode mV_PT100_2W = xDOC.CreateElement("mV_PT100_2W");
                mV_PT100_2W.InnerText = "2 - mVのとPT1002W";
                root.AppendChild(mV_PT100_2W);

                XmlNode PT100_2W = xDOC.CreateElement("PT100_2W");
                PT100_2W.InnerText = "3 - PT100 2W";
                root.AppendChild(PT100_2W);

                XmlNode PT100_3W = xDOC.CreateElement("PT100_3W");
                PT100_3W.InnerText = "4 - PT100 3W";
                root.AppendChild(PT100_3W);

                XmlNode PT100_4W = xDOC.CreateElement("PT100_4W");
                PT100_4W.InnerText = "5 - PT100 4W";
                root.AppendChild(PT100_4W);



                XmlNode toolTipSerialNumber = xDOC.CreateElement("TTSERIALNUMBER");
                toolTipSerialNumber.InnerText = "デバイスのシリアル番号を設定します。";
                root.AppendChild(toolTipSerialNumber);

                XmlNode toolTipDeviceModel = xDOC.CreateElement("TTDEVICEMODEL");
                toolTipDeviceModel.InnerText = "センサモデルを設定";
                root.AppendChild(toolTipDeviceModel);

                XmlNode toolTipIrradMax = xDOC.CreateElement("TTIRRADMAX");
                toolTipIrradMax.InnerText = "センサの最大放射照度を設定します";
                root.AppendChild(toolTipIrradMax);

                XmlNode toolTipIrradMin = xDOC.CreateElement("TTIRRADMIN");
                toolTipIrradMin.InnerText = "センサの最小放射照度を設定する";
                root.AppendChild(toolTipIrradMin);

                XmlNode toolTipSens = xDOC.CreateElement("TTSENS");
                toolTipSens.InnerText = "センサーの感度を設定します";
                root.AppendChild(toolTipSens);

                XmlNode toolTipTempFormat = xDOC.CreateElement("TTTEMPFORMAT");
                toolTipTempFormat.InnerText = "温度·フォーマット:";
                root.AppendChild(toolTipTempFormat);

                XmlNode toolTipCelsius = xDOC.CreateElement("TTCELSIUS");
                toolTipCelsius.InnerText = "1 - Celsius";
                root.AppendChild(toolTipCelsius);

                XmlNode toolTipFarenhait = xDOC.CreateElement("TTFAREN");
                toolTipFarenhait.InnerText = "2 - Fahrenheit";
                root.AppendChild(toolTipFarenhait);

                XmlNode toolTipKelvin = xDOC.CreateElement("TTKELVIN");
                toolTipKelvin.InnerText = "3 - Kelvin";
                root.AppendChild(toolTipKelvin);

                XmlNode toolTipMilivolts = xDOC.CreateElement("TTMILIVOLTS");
                toolTipMilivolts.InnerText = "後天ミリボルトを表示";
                root.AppendChild(toolTipMilivolts);

                XmlNode toolTipIrradiance = xDOC.CreateElement("TTIRRADIANCE");
                toolTipIrradiance.InnerText = "取得された放射照度を表示";
                root.AppendChild(toolTipIrradiance);

                XmlNode toolTipTemperature = xDOC.CreateElement("TTTEMPERATURE");
                toolTipTemperature.InnerText = "取得された温度を表示します";
                root.AppendChild(toolTipTemperature);

                XmlNode toolTipPassword = xDOC.CreateElement("TTPASSWORD");
                toolTipPassword.InnerText = "高度な設定へのアクセスのロックを解除します";
                root.AppendChild(toolTipPassword);

                XmlNode toolTipTC = xDOC.CreateElement("TT_TC");
                toolTipTC.InnerText = "TC1(T) = a + bT + cT² + dT³";
                root.AppendChild(toolTipTC);

                XmlNode toolTipNL = xDOC.CreateElement("TT_NL");
                toolTipNL.InnerText = "I(E,T) = k1 + k2(ETC/S) + k3(ETC/S)² + k4(ETC/S)³";
                root.AppendChild(toolTipNL);

                #endregion

                // Warning strings
                XmlNode TIMEOUT = xDOC.CreateElement("TIMEOUT");
                // The warning strings here are fully translated, including TIMEOUT.
                TIMEOUT.InnerText = "タイムアウト";
                root.AppendChild(TIMEOUT);

                XmlNode UNKNOWERROR = xDOC.CreateElement("UNKNOWERROR");
                UNKNOWERROR.InnerText = "不明なエラー";
                root.AppendChild(UNKNOWERROR);

                XmlNode IOERROR = xDOC.CreateElement("IOERROR");
                IOERROR.InnerText = "入出力エラー";
                root.AppendChild(IOERROR);

                XmlNode EXCEPTION = xDOC.CreateElement("EXCEPTION");
                EXCEPTION.InnerText = "例外";
                root.AppendChild(EXCEPTION);

                XmlNode PORTNOTAVAILABLE = xDOC.CreateElement("PORTNOTAVAILABLE");
                PORTNOTAVAILABLE.InnerText = "使用できないポート";
                root.AppendChild(PORTNOTAVAILABLE);

                XmlNode READINGSUCCESS = xDOC.CreateElement("READINGSUCCESS");
                READINGSUCCESS.InnerText = "読書成功";
                root.AppendChild(READINGSUCCESS);

                XmlNode COMMUNICATIONON = xDOC.CreateElement("COMMUNICATIONON");
                COMMUNICATIONON.InnerText = "コミュニケーションに関する";
                root.AppendChild(COMMUNICATIONON);

                XmlNode COMMUNICATIONOFF = xDOC.CreateElement("COMMUNICATIONOFF");
                COMMUNICATIONOFF.InnerText = "通信OFF";
                root.AppendChild(COMMUNICATIONOFF);

                XmlNode WRITINGERROR = xDOC.CreateElement("WRITINGERROR");
                WRITINGERROR.InnerText = "ライティングエラー";
                root.AppendChild(WRITINGERROR);

                XmlNode WRITINGSUCESS = xDOC.CreateElement("WRITINGSUCESS");
                WRITINGSUCESS.InnerText = "成功の書き方";
                root.AppendChild(WRITINGSUCESS);

                XmlNode WRITESLAVE = xDOC.CreateElement("WRITINGNODE");
                WRITESLAVE.InnerText = "ライティングノード";
                root.AppendChild(WRITESLAVE);

                XmlNode READINGERROR = xDOC.CreateElement("READINGERROR");
                READINGERROR.InnerText = "読み込みエラー";
                root.AppendChild(READINGERROR);

                XmlNode INVALIDVALUE = xDOC.CreateElement("INVALIDVALUE");
                INVALIDVALUE.InnerText = "プローブタイプが無効です。 、有効な値を設定して、もう一度やり直してください。";
                root.AppendChild(INVALIDVALUE);

                // ToolTips

                XmlNode READSLAVE = xDOC.CreateElement("READSLAVE");
                READSLAVE.InnerText = "読書スレーブ";
                root.AppendChild(READSLAVE);

                XmlNode OPEN_CONFIG = xDOC.CreateElement("OPEN_CONFIG");
                OPEN_CONFIG.InnerText = "オープン";
                root.AppendChild(OPEN_CONFIG);

                XmlNode TOOLTIP_OPEN = xDOC.CreateElement("TOOLTIP_OPEN");
                TOOLTIP_OPEN.InnerText = "保存された設定を開く";
                root.AppendChild(TOOLTIP_OPEN);

                XmlNode SAVE_CONFIG = xDOC.CreateElement("SAVE_CONFIG");
                SAVE_CONFIG.InnerText = "保存";
                root.AppendChild(SAVE_CONFIG);

                XmlNode TOOLTIP_SAVE = xDOC.CreateElement("TOOLTIP_SAVE");
                TOOLTIP_SAVE.InnerText = "現在の設定を保存する";
                root.AppendChild(TOOLTIP_SAVE);

                XmlNode SAVE_CONFIG_AS = xDOC.CreateElement("SAVE_CONFIG_AS");
                SAVE_CONFIG_AS.InnerText = "名前を付けて保存...";
                root.AppendChild(SAVE_CONFIG_AS);

                XmlNode TOOLTIP_SAVE_AS = xDOC.CreateElement("TOOLTIP_SAVE_AS");
                TOOLTIP_SAVE_AS.InnerText = "別のファイルに現在の設定を保存する";
                root.AppendChild(TOOLTIP_SAVE_AS);

                XmlNode BTN_PDF = xDOC.CreateElement("BTN_PDF");
                BTN_PDF.InnerText = "レポート";
                root.AppendChild(BTN_PDF);

                XmlNode TOOLTIP_PDF = xDOC.CreateElement("TOOLTIP_PDF");
                TOOLTIP_PDF.InnerText = "PDF内の構成レポートを生成します";
                root.AppendChild(TOOLTIP_PDF);

                XmlNode BTN_LOAD_DEF = xDOC.CreateElement("BTN_LOAD_DEF");
                BTN_LOAD_DEF.InnerText = "工場出荷時の設定";
                root.AppendChild(BTN_LOAD_DEF);

                XmlNode TOOLTIP_LOAD_DEFAULT = xDOC.CreateElement("TOOLTIP_LOAD_DEFAULT");
                TOOLTIP_LOAD_DEFAULT.InnerText = "工場出荷時の設定への書き込み";
                root.AppendChild(TOOLTIP_LOAD_DEFAULT);

                XmlNode INVALID_CONFIG = xDOC.CreateElement("INVALID_CONFIG");
                INVALID_CONFIG.InnerText = "開きたいファイルが選択された機器のモデルと一致していません。別のファイルを選択し、再試行してください。";
                root.AppendChild(INVALID_CONFIG);

                XmlNode CORRUPT_FILE = xDOC.CreateElement("CORRUPT_FILE");
                CORRUPT_FILE.InnerText = "開きたいファイルが選択されたモデルと一致していないか、破損している";
                root.AppendChild(CORRUPT_FILE);

                XmlNode UNSAVED_QUESTION = xDOC.CreateElement("UNSAVED_QUESTION");
                UNSAVED_QUESTION.InnerText = "ファイルへの変更を保存したい ";
                root.AppendChild(UNSAVED_QUESTION);

                #region Aquisition Mode
                XmlNode AQUISITION_MODE_1 = xDOC.CreateElement("AQUISITION_MODE_1");
                AQUISITION_MODE_1.InnerText = "mV + NTC10K";
                root.AppendChild(AQUISITION_MODE_1);

                XmlNode AQUISITION_MODE_2 = xDOC.CreateElement("AQUISITION_MODE_2");
                AQUISITION_MODE_2.InnerText = "mV + PT100 2-ワイヤー";
                root.AppendChild(AQUISITION_MODE_2);

                XmlNode AQUISITION_MODE_3 = xDOC.CreateElement("AQUISITION_MODE_3");
                AQUISITION_MODE_3.InnerText = "PT100 2-ワイヤー";
                root.AppendChild(AQUISITION_MODE_3);

                XmlNode AQUISITION_MODE_4 = xDOC.CreateElement("AQUISITION_MODE_4");
                AQUISITION_MODE_4.InnerText = "PT100 3-ワイヤー";
                root.AppendChild(AQUISITION_MODE_4);

                XmlNode AQUISITION_MODE_5 = xDOC.CreateElement("AQUISITION_MODE_5");
                AQUISITION_MODE_5.InnerText = "PT100 4-ワイヤー";
                root.AppendChild(AQUISITION_MODE_5);
                #endregion

                #region Modbus Parity
                XmlNode MODBUS_PARITY_1 = xDOC.CreateElement("MODBUS_PARITY_1");
                MODBUS_PARITY_1.InnerText = "NONE";
                root.AppendChild(MODBUS_PARITY_1);

                XmlNode MODBUS_PARITY_2 = xDOC.CreateElement("MODBUS_PARITY_2");
                MODBUS_PARITY_2.InnerText = "EVEN";
                root.AppendChild(MODBUS_PARITY_2);

                XmlNode MODBUS_PARITY_3 = xDOC.CreateElement("MODBUS_PARITY_3");
                MODBUS_PARITY_3.InnerText = "ODD";
                root.AppendChild(MODBUS_PARITY_3);

                #endregion

                XmlNode LOAD_DEF_CONFIRM = xDOC.CreateElement("LOAD_DEF_CONFIRM");
                LOAD_DEF_CONFIRM.InnerText = "あなたは本当に、デフォルトの工場出荷時の設定値を設定したいですか？";
                root.AppendChild(LOAD_DEF_CONFIRM);

                XmlNode DEVICE_NOT_READY = xDOC.CreateElement("DEVICE_NOT_READY");
                DEVICE_NOT_READY.InnerText = "デバイスは、デフォルトの工場出荷時の設定をロードする準備ができていません。" +
                "\r 以下の設定を確認してください。 " +
                "\r1 - デバイスがコンピュータに接続されている " +
                "\r2 - ModbusのCOMポートは正しいです" +
                "\r3 - デバイスは、コンフィギュレーションモードにある";
                root.AppendChild(DEVICE_NOT_READY);

                XmlNode CONFIG_NOK = xDOC.CreateElement("CONFIG_NOK");
                // A "\r" inside a single literal breaks CONFIG_NOK into two lines in this language
                // only.
                CONFIG_NOK.InnerText = "デバイスは、コンフィギュレーションモードではない。\r デフォルトの工場出荷時の設定をロードするコンフィギュレーションモードに設定してください。";
                root.AppendChild(CONFIG_NOK);

                XmlNode SEND_CONFIG = xDOC.CreateElement("SEND_CONFIG");
                SEND_CONFIG.InnerText = "設定を送信";
                root.AppendChild(SEND_CONFIG);

                XmlNode LOG_DATA = xDOC.CreateElement("LOG_DATA");
                LOG_DATA.InnerText = "検層データ";
                root.AppendChild(LOG_DATA);

                // Saved after the full tree is built, as in the other builders.
                xDOC.Save(FileName);


            }
            catch (Exception ex)
            {
                // The caption again names the model and language, and only the exception message
                // is shown.
                System.Windows.Forms.MessageBox.Show(ex.Message, "Creating " + Model + " Japanese Language File", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
            }
        }

        /// <summary>
        /// Get the Assembly Version from setting file
        /// </summary>
        /// <param name="filePath"></param>
        /// <returns></returns>
        private string Get_Version_File(string filePath)
        {
            // "NONE" is returned when ROOT has no VERSION child. Callers compare the result with
            // AssemblyVersion, so "NONE", like "ERROR", makes the file count as outdated.
            string ret = "NONE";

            try
            {
                XmlDocument xDOC = new XmlDocument();
                // Load throws for a missing file or malformed XML. The catch turns any failure
                // into "ERROR" without a message box, so the caller rebuilds silently.
                xDOC.Load(filePath);

                XmlElement root = xDOC.DocumentElement;
                // Iterating as XmlElement casts each child, so a comment or text node directly
                // under ROOT throws InvalidCastException and also ends in "ERROR". Only the first
                // VERSION child is used.
                foreach (XmlElement child in root)
                {
                    if (child.Name == "VERSION")
                    {
                        ret = child.InnerText;
                        break;
                    }
                }

                return ret;
            }
            catch
            {
                return "ERROR";
            }
        }


        /// <summary>
        /// Get Phrase and translate to the current language
        /// </summary>
        /// <param name="word2Translate"></param>
        /// <returns></returns>
        public string Get_Translation_Phrase(string word2Translate)
        {
            // Starts empty and stays empty when the key is absent or the file cannot be loaded, so
            // callers get "" rather than null.
            string msg = "";

            try
            {
                //-- Open the specified file (Read the entire file, find the node, and then display it.)

                XmlDocument xDOC = new XmlDocument();
                // The whole language file is read from disk on every call, so each label costs a
                // full parse. With Language_Selected "English", the path ends in
                // THM501_ENGLISH.xml.
                xDOC.Load(appPath + "\\" + Model + "_" + Language_Selected.ToUpper() + ".xml");

                XmlNode root = xDOC.DocumentElement;
                // Only direct children are searched, compared by exact, case-sensitive name. The
                // first match wins, so a duplicated key returns the earlier element's text.
                foreach (XmlNode child in root)
                {
                    if (child.Name == word2Translate)
                    {
                        msg = child.InnerText;
                        break;
                    }

                }


            }
            catch (Exception ex)
            {
                // A load failure shows a box on every lookup, so a missing language file can
                // produce one box per translated label.
                System.Windows.Forms.MessageBox.Show(ex.Message, "Loading Translation File " + Language_Selected.ToUpper() + ".xml", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
            }

            return msg;

        }

        /// <summary>
        /// Get Language Selected in Settings File
        /// </summary>
        /// <returns></returns>
        public string Get_Language_Selected()
        {
            // Fallback when the settings file cannot be read or has no LANG_CHOSEN;
            // Get_Translation_Phrase upper-cases it to ENGLISH, which matches the English file
            // name.
            string ret = "English";

            try
            {
                // Open the settings file
                XmlDocument xDOC = new XmlDocument();
                // Reads the settings file fresh each time, so a value changed by
                // Set_Language_Selected since start-up is seen.
                xDOC.Load(Settings_File_path);

                XmlNode root = xDOC.DocumentElement;
                // ChildNodes is walked as XmlNode, so comment or text nodes simply fail the name
                // test instead of throwing.
                foreach (XmlNode node in root.ChildNodes)
                {
                    if (node.Name == "LANG_CHOSEN")
                    {
                        // Returned as stored. Create_Settings_File writes ENGLISH and
                        // Set_Language_Selected writes upper case, so the value is normally
                        // already upper-case.
                        ret = node.InnerText;
                        break;
                    }
                }


            }
            catch (Exception ex)
            {
                System.Windows.Forms.MessageBox.Show(ex.Message, "Getting Language Selected", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
            }

            // A load failure still reaches this line with "English", after the warning box above.
            return ret;
        }

        /// <summary>
        /// Set Language Selected in Settings File
        /// </summary>
        /// <param name="Language"></param>
        public void Set_Language_Selected(string Language)
        {
            try
            {

                // Open the settings file
                XmlDocument xDOC = new XmlDocument();
                // Reloads the file instead of caching it, so the change is applied to whatever is
                // on disk now.
                xDOC.Load(Settings_File_path);

                XmlNode root = xDOC.DocumentElement;
                foreach (XmlNode node in root.ChildNodes)
                {
                    if (node.Name == "LANG_CHOSEN")
                    {
                        // Stored upper-cased; "Español", for example, becomes ESPAÑOL, matching
                        // the suffix of the Spanish file name.
                        node.InnerText = Language.ToUpper();
                        break;
                    }
                }

                // Saved even when no LANG_CHOSEN element exists, in which case the file is
                // rewritten without any change to the language.
                xDOC.Save(Settings_File_path);

                // The field changes only after the save succeeds. If loading or saving throws,
                // Language_Selected keeps its old value and lookups stay in the previous language.
                Language_Selected = Language.ToUpper();
            }
            catch (Exception ex)
            {
                // A failure is reported and swallowed; the caller gets no return value indicating
                // whether the change took effect.
                System.Windows.Forms.MessageBox.Show(ex.Message, "Setting Language Selected", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
            }
        }



        #region Configuration Manager

        /// <summary>
        /// Loads a saved configuration into the caller's structs through ref parameters. It first
        /// requires a MODEL element that matches DeviceModel, then copies each known element into
        /// its field. Fields without an element keep their incoming values, and unknown elements
        /// are ignored. It returns FILE_OPENED, MODEL_NOT_SUPPORTED, or EXCEPTION after showing the
        /// full exception text.
        /// </summary>
        public Func_Return Open_Configuration(ref Transmitter_struct Transmitter,ref Modbus_Serial_Conf mbus, string filePath,Device_Models DeviceModel)
        {
            // To ensure that the xml good model exist.
            bool Model_ok = false;

            // Parse, cast and numeric conversion errors all land in the single catch. Fields
            // assigned before the failing element keep their new values, so the structs may
            // already be partly updated when EXCEPTION is returned.
            try
            {
                //-- Open the specified file
                XmlDocument doc1 = new XmlDocument();
                doc1.Load(filePath);
                //-- Select the root element
                XmlElement root1 = doc1.DocumentElement;

                //-- Scan the child nodes of the root element
                foreach (XmlElement node1 in root1)
                {
                    //-- Determine the node name
                    switch (node1.Name)
                    {
                        // Compared with the enum member's name, such as "THM501" for
                        // Device_Models.THM501, exactly and case-sensitively.
                        case "MODEL":
                            if (node1.InnerText == DeviceModel.ToString()) 
                                Model_ok = true; //Found!
                            break;
                    }//switch

                    // The test runs after each element, so the file is accepted only if the first
                    // element under ROOT is a matching MODEL, which Save_Configuration always
                    // writes first. An empty ROOT never enters the loop, so such a file passes on
                    // to the second pass.
                    if (!Model_ok)
                        return Func_Return.MODEL_NOT_SUPPORTED;
                }

                // A second pass over the same children; the switch skips MODEL and any name it
                // does not list.
                foreach (XmlElement node1 in root1)
                {
                    //-- Determine the node name
                    switch (node1.Name)
                    {
                        case "SERIAL_NUMBER":
                            Transmitter.String_ID = node1.InnerText;
                            break;

                        case "SENSORMODEL":
                            Transmitter.Sensor_Model = node1.InnerText;
                            break;

                        case "INPUT_MIN":
                            // Convert.ToInt16 parses in the current culture and throws on text
                            // outside -32768..32767, such as "40000", which sends control to the
                            // catch.
                            Transmitter.MinimumSensorVal = Convert.ToInt16(node1.InnerText);
                            break;

                        // Uses the same Int16 conversion and range as INPUT_MIN.
                        case "INPUT_MAX":
                            Transmitter.MaximumSensorVal = Convert.ToInt16(node1.InnerText);
                            break;


                        case "AQUISITION_MODE":
                            // Convert.ToUInt16 rejects negative text such as "-1" with an
                            // OverflowException.
                            Transmitter.Aquisition_Mode = Convert.ToUInt16(node1.InnerText);
                            break;

                        case "SENSITIVITY":
                            Transmitter.SensorSensivity = (float)Convert.ToDouble(node1.InnerText);
                            break;

                        case "TEMPERATURE_FORMAT":
                            Transmitter.Temp_Format = Convert.ToUInt16(node1.InnerText);
                            break;

                        case "TCA":
                            // TCA..TCD fill TC_coef1..TC_coef4 in that order, with the same
                            // culture-dependent parsing.
                            Transmitter.TC_coef1 = (float)Convert.ToDouble(node1.InnerText);
                            break;

                        case "TCB":
                            Transmitter.TC_coef2 = (float)Convert.ToDouble(node1.InnerText);
                            break;
                        case "TCC":
                            Transmitter.TC_coef3 = (float)Convert.ToDouble(node1.InnerText);
                            break;
                        case "TCD":
                            Transmitter.TC_coef4 = (float)Convert.ToDouble(node1.InnerText);
                            break;

                        case "INL1":
                            // INL1..INL4 fill NonLinear_coef1..4 in order, each narrowed from
                            // double to float.
                            Transmitter.NonLinear_coef1 = (float)Convert.ToDouble(node1.InnerText);
                            break;
                        case "INL2":
                            Transmitter.NonLinear_coef2 = (float)Convert.ToDouble(node1.InnerText);
                            break;
                        case "INL3":
                            Transmitter.NonLinear_coef3 = (float)Convert.ToDouble(node1.InnerText);
                            break;
                        case "INL4":
                            Transmitter.NonLinear_coef4 = (float)Convert.ToDouble(node1.InnerText);
                            break;

                        case "MB_ID":
                            // The MB_* elements hold the device's own Modbus settings and go into
                            // Transmitter, while the *_COMM elements below fill the PC-side mbus
                            // struct.
                            Transmitter.Modbus_ID = Convert.ToUInt16(node1.InnerText);
                            break;
                        case "MB_BAUDRATE":
                            // Parsed as float, matching the float text that Save_Configuration
                            // writes.
                            Transmitter.Modbus_Baudrate = Convert.ToSingle(node1.InnerText);
                            break;
                        case "MB_PARITY":
                            Transmitter.Modbus_Parity = Convert.ToUInt16(node1.InnerText);
                            break;
                        case "MB_STOPBITS":
                            // A file saved without MB_STOPBITS leaves Modbus_StopBits as the
                            // caller set it.
                            Transmitter.Modbus_StopBits = Convert.ToUInt16(node1.InnerText);
                            break;


                        case "MB_SERIAL_PORT_COMM":
                            // Text fields are copied verbatim, with no parsing, so they cannot
                            // fail.
                            mbus.ComPort = node1.InnerText;
                            break;

                        case "MB_BAUDRATE_COMM":
                            mbus.Baudrate = node1.InnerText;
                            break;

                        case "MB_PARITY_COMM":
                            mbus.Parity = node1.InnerText;
                            break;

                        case "MB_REFRESH_TIME_COMM":
                            // RefreshTime and NodeIndex are int fields but are parsed as Int16, so
                            // stored values must lie in -32768..32767.
                            mbus.RefreshTime = Convert.ToInt16(node1.InnerText);
                            break;

                        case "MB_NODE_INDEX_COMM":
                            mbus.NodeIndex = Convert.ToInt16(node1.InnerText);
                            break;


                    }
                }

                // Reached only when every element has parsed; missing elements do not cause a
                // failure.
                return Func_Return.FILE_OPENED;
            }
            catch (Exception ex)
            {

                // Shows the full exception with its stack trace, unlike the file builders, then
                // reports EXCEPTION.
                System.Windows.Forms.MessageBox.Show(ex.ToString());
                return Func_Return.EXCEPTION;
            }
        }

        /// <summary>
        /// Save configurations in a xml file
        /// </summary>
        /// <param name="Transmitter"></param>
        /// <param name="modbus"></param>
        /// <param name="filePath"></param>
        /// <returns></returns>
        public Func_Return Save_Configuration(Transmitter_struct Transmitter, Modbus_Serial_Conf modbus, string filePath,Device_Models DeviceModel)
        {
            // Builds a new document from scratch, so any existing file at filePath is replaced,
            // not merged.
            try
            {

                //-- Create the xml object
                XmlDocument xDOC = new XmlDocument();

                //-- Create the xDeclaration object
                XmlNode xdeclaration = xDOC.CreateXmlDeclaration("1.0", "UTF-16", null);
                //-- Insert the xDeclaration object into the xml object
                xDOC.AppendChild(xdeclaration);

                //-- Creating the root element
                XmlNode root = xDOC.CreateElement("ROOT");
                xDOC.AppendChild(root);

                //-- Create Parent element
                XmlNode MODEL = xDOC.CreateElement("MODEL");
                // MODEL must be the first child of ROOT, because Open_Configuration rejects a file
                // whose first element is not a matching MODEL.
                MODEL.InnerText = DeviceModel.ToString();
                root.AppendChild(MODEL);

                //-- Create Parent element
                XmlNode SERIAL_NUMBER = xDOC.CreateElement("SERIAL_NUMBER");
                SERIAL_NUMBER.InnerText = Transmitter.String_ID;
                root.AppendChild(SERIAL_NUMBER);

                //-- Create Parent element
                XmlNode SENSORMODEL = xDOC.CreateElement("SENSORMODEL");
                // Sensor_Model.ToString() throws NullReferenceException when Sensor_Model is null.
                // The catch then returns EXCEPTION and no file is written.
                SENSORMODEL.InnerText = Transmitter.Sensor_Model.ToString();
                root.AppendChild(SENSORMODEL);

               
                //-- Create Parent element
                XmlNode AQUI_MODE = xDOC.CreateElement("AQUISITION_MODE");
                // Numeric fields are written with ToString in the current culture, and Open parses
                // each back with the matching Convert method.
                AQUI_MODE.InnerText = Transmitter.Aquisition_Mode.ToString();
                root.AppendChild(AQUI_MODE);

                //-- Create Parent element
                XmlNode TEMP_FORMAT = xDOC.CreateElement("TEMPERATURE_FORMAT");
                TEMP_FORMAT.InnerText = Transmitter.Temp_Format.ToString();
                root.AppendChild(TEMP_FORMAT);

                //-- Create Parent element
                XmlNode MB_ID = xDOC.CreateElement("MB_ID");
                MB_ID.InnerText = Transmitter.Modbus_ID.ToString();
                root.AppendChild(MB_ID);

                //-- Create Parent element
                XmlNode MB_BAUD = xDOC.CreateElement("MB_BAUDRATE");
                // A float such as 9600 is written as "9600"; fractional values use the current
                // culture's decimal separator.
                MB_BAUD.InnerText = Transmitter.Modbus_Baudrate.ToString();
                root.AppendChild(MB_BAUD);

                //-- Create Parent element
                XmlNode MB_PAR = xDOC.CreateElement("MB_PARITY");
                MB_PAR.InnerText = Transmitter.Modbus_Parity.ToString();
                root.AppendChild(MB_PAR);

                //-- Create Parent element
                if (Transmitter.Firmware_Version.Major >= 1 && Transmitter.Firmware_Version.Midle >= 4)
                {
                    // Both parts are tested separately: 1.4 and 1.5 write the element, while 1.3
                    // or 0.9 leave it out, and such files then load with the caller's existing
                    // stop bits.
                    XmlNode MB_STOP = xDOC.CreateElement("MB_STOPBITS");
                    MB_STOP.InnerText = Transmitter.Modbus_StopBits.ToString();
                    root.AppendChild(MB_STOP);
                }

                //-- Create Parent element
                XmlNode MB_SERIAL_PORT_COMM = xDOC.CreateElement("MB_SERIAL_PORT_COMM");
                // ComPort, Baudrate and Parity are strings, and ToString on a null one throws,
                // sending control to the catch before anything is saved.
                MB_SERIAL_PORT_COMM.InnerText = modbus.ComPort.ToString();
                root.AppendChild(MB_SERIAL_PORT_COMM);

                //-- Create Parent element
                XmlNode MB_BAUDRATE_COMM = xDOC.CreateElement("MB_BAUDRATE_COMM");
                // The baud rate is saved as the text the user picked, independent of the device's
                // float Modbus_Baudrate written above.
                MB_BAUDRATE_COMM.InnerText = modbus.Baudrate.ToString();
                root.AppendChild(MB_BAUDRATE_COMM);

                //-- Create Parent element
                XmlNode MB_PARITY_COMM = xDOC.CreateElement("MB_PARITY_COMM");
                MB_PARITY_COMM.InnerText = modbus.Parity.ToString();
                root.AppendChild(MB_PARITY_COMM);

                //-- Create Parent element
                XmlNode MB_REFRESH_TIME_COMM = xDOC.CreateElement("MB_REFRESH_TIME_COMM");
                MB_REFRESH_TIME_COMM.InnerText = modbus.RefreshTime.ToString();
                root.AppendChild(MB_REFRESH_TIME_COMM);

                //-- Create Parent element
                XmlNode MB_NODE_INDEX_COMM = xDOC.CreateElement("MB_NODE_INDEX_COMM");
                MB_NODE_INDEX_COMM.InnerText = modbus.NodeIndex.ToString();
                root.AppendChild(MB_NODE_INDEX_COMM);

                //-- Save the xml file to FILE_PATH
                xDOC.Save(filePath);

                // Returned only after Save succeeds; StopBits of the mbus struct is not part of
                // the file.
                return Func_Return.FILE_SAVED;
            }
            catch (Exception ex)
            {
                // The full exception text is shown in a warning box and reported as EXCEPTION; a
                // file already at filePath is left as it was, since Save was not reached.
                System.Windows.Forms.MessageBox.Show(ex.ToString(), "Exception", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
                return Func_Return.EXCEPTION;
            }
        }

        #endregion


        #endregion





    }


}

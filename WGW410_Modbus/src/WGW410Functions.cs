/*
 * Keeps a settings XML file and three language XML files beside the executable, and serves
 * translated UI strings and small WPF styling helpers from them. The constructor reads the product
 * version and builds the four file paths from the process directory and the model prefix. It then
 * calls each Create_* builder, which keeps an existing file only when its VERSION element equals
 * that version and otherwise deletes and rewrites it. Once the settings file exists, the
 * constructor loads LANG_CHOSEN into Language_Selected. Get_Translation_Phrase later turns that
 * value into a language file name and finds a child of ROOT by element name, and
 * Set_Language_Selected writes a new choice back to the settings file and the field. The image and
 * tooltip methods do not touch the XML state.
 */
using System;
using System.IO;
using System.Xml;
using System.Reflection;
using System.Diagnostics;
using System.Drawing;
using System.Windows;
using System.Windows.Media.Imaging;
using System.Windows.Forms;
using System.Windows.Media.Effects;
using System.Windows.Controls;

namespace WGW410_Modbus
{
    /// <summary>
    /// Creating an instance has disk side effects, because the constructor may delete and rewrite
    /// all four files. Language_Selected is the only public state, and it decides which language
    /// file Get_Translation_Phrase opens on every call.
    /// </summary>
    public class WGW410Functions
    {
        /// <summary>
        /// Only the member assigned to Model is used in this class. Its ToString() name, not its
        /// numeric value, becomes the prefix of every file name built below.
        /// </summary>
        public enum Device_Models
        {
            /// <summary>
            /// NONE is declared first, so it has the value 0 and is what default(Device_Models)
            /// yields.
            /// </summary>
            NONE,
            THU1102,
            THP1217,
            TDU1218,
            TDU1219,
            WGW1104,
            /// <summary>
            /// Model takes this member's name. Renaming the member renames every file the class
            /// reads and writes, and files created under the old name are then never opened again.
            /// </summary>
            WGW410
        }

        // Device Model
        private string Model = Device_Models.WGW410.ToString();

        // Settings Files
        private string Settings_file = "_Settings.xml";
        /// <summary>
        /// Each suffix is appended directly after Model, so the leading underscore gives names such
        /// as "&lt;Model&gt;_ENGLISH.xml". The part after the underscore must equal
        /// Language_Selected.ToUpper() for Get_Translation_Phrase to open this file.
        /// </summary>
        private string English_file = "_ENGLISH.xml";
        /// <summary>
        /// The name contains a non-ASCII letter. Set_Language_Selected upper-cases the incoming
        /// name with the current culture, so "Português" becomes "PORTUGUÊS" and matches this
        /// suffix only when that casing produces the same characters.
        /// </summary>
        private string Portugues_file = "_PORTUGUÊS.xml";
        /// <summary>
        /// Same rule as the Portuguese suffix: "Español" upper-cases to "ESPAÑOL", which must match
        /// this text character for character for the Spanish file to be found.
        /// </summary>
        private string Spanish_file = "_ESPAÑOL.xml";

        // Path Files
        private string Settings_File_path;
        /// <summary>
        /// These paths are set once in the constructor and handed to the builders.
        /// Get_Translation_Phrase does not read them; it rebuilds its own path from appPath, Model
        /// and Language_Selected.
        /// </summary>
        private string English_File_path;
        private string Portugues_File_path;
        private string Spanish_File_path;

        // Application Information
        string appPath;
        /// <summary>
        /// This is the product version of the executing assembly. It is written into the VERSION
        /// element of every generated file and compared against that element on each start, and any
        /// difference triggers a rebuild of that file.
        /// </summary>
        private string AssemblyVersion;

        //ToolTip Parameters
        private int ToolTip_delay = 300;
        /// <summary>
        /// Both tooltip values are in milliseconds, as ToolTipService expects. A tooltip appears
        /// after 0.3 s and stays visible for up to 5 s.
        /// </summary>
        private int ToolTip_duration = 5000;

        //Language Parameters
        public string Language_Selected;

        // Constructor 
        public WGW410Functions()
        {
            // Getting Version of the Application
            Assembly thisAssembly = Assembly.GetExecutingAssembly();
            // Reads the version resource of the assembly's file on disk, so thisAssembly.Location
            // must point to an existing file for this call to succeed.
            FileVersionInfo fileVersion = FileVersionInfo.GetVersionInfo(thisAssembly.Location);
            // The builders compare this string with "==". Any textual change, even in a suffix,
            // makes every generated file be rewritten on the next start.
            AssemblyVersion = fileVersion.ProductVersion;

            // Application Directory
            appPath = System.IO.Path.GetDirectoryName(System.Diagnostics.Process.GetCurrentProcess().MainModule.FileName);

            // Setting Files Path
            Settings_File_path = appPath + @"\" + Model + Settings_file;
            // Parts are joined with a literal backslash, so these are Windows-style paths. For
            // example, a process in C:\App gets C:\App\<Model>_ENGLISH.xml.
            English_File_path = appPath + @"\" + Model + English_file;
            Portugues_File_path = appPath + @"\" + Model + Portugues_file;
            Spanish_File_path = appPath + @"\" + Model + Spanish_file;

            // Creating Settings File if not exist
            Create_Settings_File(Settings_File_path);

            // Creating Languages Files if not exist
            Create_English_File(English_File_path);
            // The order of the three language builders does not matter. Each one handles only its
            // own file, and a failure in one is reported in its own message box without stopping
            // the others.
            Create_Portuguese_File(Portugues_File_path);
            // The next step reads LANG_CHOSEN, so it must run after Create_Settings_File. If the
            // settings file is still missing or unreadable at that point, Language_Selected falls
            // back to "English".
            Create_Spanish_File(Spanish_File_path);

            // Getting Language Selected
            Language_Selected = Get_Language_Selected();
        }

        // Load Image from File to Parameter
        public System.Windows.Media.Imaging.BitmapImage LoadImageFromFile(string imgPath)
        {
            // Loading Image
            System.Drawing.Image img = System.Drawing.Image.FromFile(imgPath);

            // The image is decoded with System.Drawing and re-encoded to PNG in memory, so any
            // format GDI+ can read becomes a stream the WPF BitmapImage can read. Properties set
            // between BeginInit and EndInit take effect together at EndInit.
            BitmapImage bitmapImage = new BitmapImage();
            bitmapImage.BeginInit();
            // The stream becomes the BitmapImage's StreamSource, and the image data is read from
            // it.
            MemoryStream memoryStream = new MemoryStream();
            // The image is encoded as PNG whatever the source format was. PNG is lossless, so the
            // pixels pass to WPF without recompression.
            img.Save(memoryStream, System.Drawing.Imaging.ImageFormat.Png);
            // Save leaves the stream position at the end. Without rewinding to 0, the BitmapImage
            // would start reading at the end and find no image data.
            memoryStream.Seek(0, System.IO.SeekOrigin.Begin);
            bitmapImage.StreamSource = memoryStream;
            // EndInit decodes from StreamSource. An undecodable stream throws here, and
            // Image.FromFile above throws for a missing or unreadable file; this method catches
            // neither.
            bitmapImage.EndInit();

            // The result is a WPF ImageSource, so callers can assign it directly to an Image
            // control's Source.
            return bitmapImage;
        }

        // Load Image from File to Image Control
        public void LoadImageFromFile2ImageControl(System.Windows.Controls.Image img, string imgPath, int width, int height)
        {
            // Checking if File exists.
            if (File.Exists(imgPath))
            {
                // Only an existing file is loaded. A missing path leaves the control's current
                // Source untouched instead of throwing, and the sizing and shadow below are still
                // applied.
                img.Source = LoadImageFromFile(imgPath);
            }

            // Image Sizes
            img.Width = (double)width;
            // Both sizes are set in WPF device-independent units, and the int arguments are
            // widened to double, so 32 becomes 32.0.
            img.Height = (double)height;

            // Create a dropshadow effect
            DropShadowEffect dropShadowEffect = new DropShadowEffect();
            // A new effect object is created on each call, so no two controls share an instance.
            dropShadowEffect.Color = System.Windows.Media.Colors.Black;

            // Blur radius 4 with depth 2 gives a small, soft shadow offset 2 units from the image.
            // Opacity 0.6 draws the black at 60 %.
            dropShadowEffect.BlurRadius = 4;
            dropShadowEffect.ShadowDepth = 2;
            dropShadowEffect.Opacity = 0.6;
            // Assigning Effect replaces any effect the control already had.
            img.Effect = dropShadowEffect;
        }

        // Add ToolTip to Components
        public void Add_ToolTip(System.Windows.Controls.Control Cont, string TooltipContent)
        {
            // A new ToolTip is created on each call. Calling this again for the same control
            // replaces the earlier tooltip and its text.
            System.Windows.Controls.ToolTip toolTip = new System.Windows.Controls.ToolTip();
            toolTip.Content = TooltipContent;

            // The timing goes onto the target element rather than the ToolTip, because
            // ToolTipService reads these attached properties from the element that owns the
            // tooltip.
            ToolTipService.SetShowDuration(Cont, ToolTip_duration);
            ToolTipService.SetInitialShowDelay(Cont, ToolTip_delay);

            Cont.ToolTip = toolTip;
        }

        /// <summary>
        /// This overload handles the WPF Image, which does not derive from Control. Its body
        /// matches the Control overload and applies the same 300 ms delay and 5000 ms duration.
        /// </summary>
        public void Add_ToolTip(System.Windows.Controls.Image Cont, string TooltipContent)
        {
            System.Windows.Controls.ToolTip toolTip = new System.Windows.Controls.ToolTip();
            toolTip.Content = TooltipContent;

            ToolTipService.SetShowDuration(Cont, ToolTip_duration);
            ToolTipService.SetInitialShowDelay(Cont, ToolTip_delay);

            Cont.ToolTip = toolTip;
        }

        // Create Settings File
        private void Create_Settings_File(string FileName)
        {
            // Every exception, whether from file access or XML handling, ends in the warning box
            // below and is not rethrown. Construction then continues without a valid settings
            // file, which Get_Language_Selected treats as "English".
            try
            {
                // Checking if Exist.
                if (System.IO.File.Exists(FileName))
                {
                    // An up-to-date file is kept as it is, which preserves the LANG_CHOSEN value a
                    // user set earlier. When the versions differ, or Get_Version_File returns
                    // "NONE" or "ERROR", the file is deleted and rebuilt with English selected.
                    if (AssemblyVersion == Get_Version_File(FileName)) return;

                    // Deleting File to Create a new one.
                    System.IO.File.Delete(FileName);
                }

                // XML Output Writer.
                XmlDocument xmlDoc = new XmlDocument();

                // Creating XmlDeclaration.
                XmlNode _xmlDeclaration = xmlDoc.CreateXmlDeclaration("1.0", "UTF-16", null);

                // Add the node to the document.
                xmlDoc.AppendChild(_xmlDeclaration);

                // ROOT.
                XmlNode _rootNode = xmlDoc.CreateElement("ROOT");
                // ROOT is appended after the declaration so the declaration stays the first node.
                // All content goes under this single root element, because an XML document may
                // have only one.
                xmlDoc.AppendChild(_rootNode);

                // VERSION.
                XmlNode _versionNode = xmlDoc.CreateElement("VERSION");
                // Stamped with the current product version, which is the value compared on the
                // next start.
                _versionNode.InnerText = AssemblyVersion;
                // VERSION sits directly under ROOT because Get_Version_File scans only ROOT's
                // direct children.
                _rootNode.AppendChild(_versionNode);

                // LANGUAGES.
                XmlNode _nodeLanguages = xmlDoc.CreateElement("LANGUAGES");
                _rootNode.AppendChild(_nodeLanguages);

                // LANGUAGE 1.
                XmlNode _nodeLang_1 = xmlDoc.CreateElement("LANGUAGE_1");
                _nodeLang_1.InnerText = "ENGLISH";
                _nodeLanguages.AppendChild(_nodeLang_1);

                // LANG_CHOSEN.
                XmlNode _nodeLang_chosen = xmlDoc.CreateElement("LANG_CHOSEN");
                // The initial choice copies LANGUAGE_1's text, so a freshly built settings file
                // selects "ENGLISH". Get_Translation_Phrase maps that value to the
                // "<Model>_ENGLISH.xml" file.
                _nodeLang_chosen.InnerText = _nodeLang_1.InnerText;
                // LANG_CHOSEN is placed directly under ROOT, not inside LANGUAGES, because both
                // Get_Language_Selected and Set_Language_Selected look only one level below ROOT.
                _rootNode.AppendChild(_nodeLang_chosen);

                //Save File
                xmlDoc.Save(FileName);
            }
            catch (Exception err)
            {
                System.Windows.Forms.MessageBox.Show(err.Message, "Creating WGW1104 Settings.xml", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        // Create English File
        private void Create_English_File(string FileName)
        {
            // Same keep-or-rebuild rule as the settings file: the file is kept when VERSION
            // matches and otherwise rewritten in full. Any hand edits to the phrase texts are
            // therefore lost whenever the product version changes.
            try
            {
                // Checking if Exist.
                if (System.IO.File.Exists(FileName))
                {
                    if (AssemblyVersion == Get_Version_File(FileName)) return;

                    // Deleting File to Create a new one.
                    System.IO.File.Delete(FileName);
                }

                // XML Output Writer.
                XmlDocument xmlDoc = new XmlDocument();

                // Creating XmlDeclaration.
                XmlNode _xmlDeclaration = xmlDoc.CreateXmlDeclaration("1.0", "UTF-16", null);

                // Add the node to the document.
                xmlDoc.AppendChild(_xmlDeclaration);

                // ROOT.
                XmlNode _rootNode = xmlDoc.CreateElement("ROOT");
                // Every phrase below is a direct child of ROOT. Get_Translation_Phrase looks only
                // one level deep, so a phrase nested inside another element could never be found.
                xmlDoc.AppendChild(_rootNode);

                // VERSION.
                XmlNode _versionNode = xmlDoc.CreateElement("VERSION");
                // Each language file carries its own VERSION, so it is checked and rebuilt
                // independently of the settings file and of the other languages.
                _versionNode.InnerText = AssemblyVersion;
                // VERSION is a child of ROOT like the phrases, so
                // Get_Translation_Phrase("VERSION") returns the version string just as it returns
                // any label.
                _rootNode.AppendChild(_versionNode);

                // PORTNAME.
                XmlNode _nodePortName = xmlDoc.CreateElement("PORTNAME");
                // Element names are the lookup keys passed to Get_Translation_Phrase, and a key
                // must match exactly, including case. InnerText is the string the caller receives.
                _nodePortName.InnerText = "Port Name:";
                _rootNode.AppendChild(_nodePortName);

                // BAUDRATE.
                XmlNode _nodeBaudrate = xmlDoc.CreateElement("BAUDRATE");
                // "Baudrate:" has the same text in all three files, but it is still fetched
                // through this key like any translated label.
                _nodeBaudrate.InnerText = "Baudrate:";
                _rootNode.AppendChild(_nodeBaudrate);

                // PARITY.
                XmlNode _nodeParity = xmlDoc.CreateElement("PARITY");
                _nodeParity.InnerText = "Parity:";
                // Labels such as PORTNAME, BAUDRATE and PARITY carry their trailing colon inside
                // the text. Any colon the UI shows comes from the stored phrase, not from the
                // caller.
                _rootNode.AppendChild(_nodeParity);

                // REFRESHTIME.
                XmlNode _nodeRefreshTime = xmlDoc.CreateElement("REFRESHTIME");
                _nodeRefreshTime.InnerText = "Refresh Time";
                _rootNode.AppendChild(_nodeRefreshTime);

                // TIMEUNIT.
                XmlNode _nodeTimeUnit = xmlDoc.CreateElement("TIMEUNIT");
                // TIMEUNIT and SECONDS hold the same text but are separate keys. Each can be
                // changed without affecting the other.
                _nodeTimeUnit.InnerText = "sec.";
                _rootNode.AppendChild(_nodeTimeUnit);

                // GTWADDRESS.
                XmlNode _nodeGtwEnd = xmlDoc.CreateElement("GTWADDRESS");
                _nodeGtwEnd.InnerText = "Gateway Address";
                _rootNode.AppendChild(_nodeGtwEnd);

                // GATEWAY.
                XmlNode _nodeGateway = xmlDoc.CreateElement("GATEWAY");
                // GATEWAY and GTWADDRESS are distinct keys. A lookup of one never returns the
                // other, even though both texts mention the gateway.
                _nodeGateway.InnerText = "Gateway";
                _rootNode.AppendChild(_nodeGateway);

                // NODE.
                XmlNode _nodeNode = xmlDoc.CreateElement("NODE");
                // The key name and its text differ here: the key is NODE, but the text given to
                // the caller is "Transmitter".
                _nodeNode.InnerText = "Transmitter";
                _rootNode.AppendChild(_nodeNode);

                // INDEX.
                XmlNode _nodeIndex = xmlDoc.CreateElement("NODEINDEX");
                // The comment above says INDEX, but the element written is NODEINDEX, so callers
                // must pass "NODEINDEX".
                _nodeIndex.InnerText = "Transmitter Index";
                _rootNode.AppendChild(_nodeIndex);

                // VALUE.
                XmlNode _nodeValue = xmlDoc.CreateElement("VALUE");
                _nodeValue.InnerText = "Value";
                _rootNode.AppendChild(_nodeValue);

                // ADDRESS.
                XmlNode _nodeAddress = xmlDoc.CreateElement("ADDRESS");
                _nodeAddress.InnerText = "Address";
                _rootNode.AppendChild(_nodeAddress);

                // CENTIGRADE.
                XmlNode _nodeCentigrade = xmlDoc.CreateElement("CENTIGRADE");
                // The non-ASCII character is stored as a literal. Because the file is saved as
                // UTF-16, it is written and read back without escaping.
                _nodeCentigrade.InnerText = "ºC";
                _rootNode.AppendChild(_nodeCentigrade);

                // SECONDS.
                XmlNode _nodeSeconds = xmlDoc.CreateElement("SECONDS");
                _nodeSeconds.InnerText = "sec.";
                _rootNode.AppendChild(_nodeSeconds);

                // VOLTS.
                XmlNode _nodeVolts = xmlDoc.CreateElement("VOLTS");
                _nodeVolts.InnerText = "Volt";
                _rootNode.AppendChild(_nodeVolts);

                // DBM.
                XmlNode _nodedBm = xmlDoc.CreateElement("DBM");
                _nodedBm.InnerText = "dBm";
                _rootNode.AppendChild(_nodedBm);

                // SENSTEMP.
                XmlNode _nodeSensTemp = xmlDoc.CreateElement("SENSTEMP");
                // SENSTEMP and TEMP_ANALOG further down hold the same English text but remain
                // separate keys.
                _nodeSensTemp.InnerText = "Sensor Value";
                _rootNode.AppendChild(_nodeSensTemp);

                // TRANSINT.
                XmlNode _nodeTransInt = xmlDoc.CreateElement("TRANSINT");
                _nodeTransInt.InnerText = "Comm. Period";
                _rootNode.AppendChild(_nodeTransInt);

                // PROBETYPE.
                XmlNode _nodeProbeType = xmlDoc.CreateElement("PROBETYPE");
                _nodeProbeType.InnerText = "Sensor Type";
                _rootNode.AppendChild(_nodeProbeType);

                // BATTVOLTAGE.
                XmlNode _nodeBattVoltage = xmlDoc.CreateElement("BATTVOLTAGE");
                _nodeBattVoltage.InnerText = "Power Supply";
                _rootNode.AppendChild(_nodeBattVoltage);

                // RSSI.
                XmlNode _nodeRssi = xmlDoc.CreateElement("RSSI");
                // RSSI is stored with the same text in every language file, but each file still
                // needs its own entry for the lookup to succeed.
                _nodeRssi.InnerText = "RSSI";
                _rootNode.AppendChild(_nodeRssi);

                // LIFETIME.
                XmlNode _nodeLifetime = xmlDoc.CreateElement("LIFETIME");
                _nodeLifetime.InnerText = "Elapsed Time";
                _rootNode.AppendChild(_nodeLifetime);

                // BOARDTEMP.
                XmlNode _nodeBoardTemp = xmlDoc.CreateElement("BOARDTEMP");
                _nodeBoardTemp.InnerText = "Internal Temp.";
                _rootNode.AppendChild(_nodeBoardTemp);

                //STATUS.
                XmlNode _nodeStatus = xmlDoc.CreateElement("STATUS");
                // STATUS holds empty text. A lookup of STATUS returns "", which callers cannot
                // tell apart from a missing key or a failed load.
                _nodeStatus.InnerText = "";
                _rootNode.AppendChild(_nodeStatus);

                // MODBUS.
                XmlNode _nodeMODBUS = xmlDoc.CreateElement("MODBUS");
                _nodeMODBUS.InnerText = "ModBus Configuration";
                _rootNode.AppendChild(_nodeMODBUS); 

                // REFRESH.
                XmlNode _nodeRefresh = xmlDoc.CreateElement("REFRESH");
                // REFRESH holds the short button-style text; the longer sentence about refreshing
                // serial ports is stored under TTREFRESH further down.
                _nodeRefresh.InnerText = "Refresh Serial Ports";
                _rootNode.AppendChild(_nodeRefresh);

                // TTNODEINDEX.
                XmlNode _nodeTTNodeIndex = xmlDoc.CreateElement("TTNODEINDEX");
                // The bracketed range is display text only. Nothing in this class checks a node
                // index against [0;15].
                _nodeTTNodeIndex.InnerText = "Node Index inside a Network. Range: [0;15]";
                _rootNode.AppendChild(_nodeTTNodeIndex);

                // TTINTERVAL.
                XmlNode _nodeTTInterval = xmlDoc.CreateElement("TTINTERVAL");
                // 86400 is the number of seconds in a day (24 × 3600), the upper bound quoted to
                // the user. As with the index range, nothing here enforces it.
                _nodeTTInterval.InnerText = "Node Communication Period in seconds. Range: [1;86400]";
                _rootNode.AppendChild(_nodeTTInterval);

                // TTPROBETYPE.
                XmlNode _nodeTTProbeType = xmlDoc.CreateElement("TTPROBETYPE");
                _nodeTTProbeType.InnerText = "Defines the Probe Type connected to the Transmitter";
                _rootNode.AppendChild(_nodeTTProbeType);

                // PT100_2F.
                XmlNode _nodePT100_2F = xmlDoc.CreateElement("PT100-2F");
                // These element names use a hyphen ("PT100-2F") while the C# variables use an
                // underscore, and callers must pass the hyphenated form. Hyphens are legal inside
                // XML names, so CreateElement accepts them.
                _nodePT100_2F.InnerText = "1 -> PT100 - 2 Wires";
                _rootNode.AppendChild(_nodePT100_2F);

                // PT100_3F.
                XmlNode _nodePT100_3F = xmlDoc.CreateElement("PT100-3F");
                _nodePT100_3F.InnerText = "2 -> PT100 - 3 Wires";
                _rootNode.AppendChild(_nodePT100_3F);

                // PT100_4F.
                XmlNode _nodePT100_4F = xmlDoc.CreateElement("PT100-4F");
                _nodePT100_4F.InnerText = "3 -> PT100 - 4 Wires";
                _rootNode.AppendChild(_nodePT100_4F);

                // PT500_2F.
                XmlNode _nodePT500_2F = xmlDoc.CreateElement("PT500-2F");
                _nodePT500_2F.InnerText = "4 -> PT500 - 2 Wires";
                _rootNode.AppendChild(_nodePT500_2F);

                // PT500_3F.
                XmlNode _nodePT500_3F = xmlDoc.CreateElement("PT500-3F");
                _nodePT500_3F.InnerText = "5 -> PT500 - 3 Wires";
                _rootNode.AppendChild(_nodePT500_3F);

                // PT500_4F.
                XmlNode _nodePT500_4F = xmlDoc.CreateElement("PT500-4F");
                _nodePT500_4F.InnerText = "6 -> PT500 - 4 Wires";
                _rootNode.AppendChild(_nodePT500_4F);

                // PT1000_2F.
                XmlNode _nodePT1000_2F = xmlDoc.CreateElement("PT1000-2F");
                _nodePT1000_2F.InnerText = "7 -> PT1000 - 2 Wires";
                _rootNode.AppendChild(_nodePT1000_2F);

                // PT1000_3F.
                XmlNode _nodePT1000_3F = xmlDoc.CreateElement("PT1000-3F");
                _nodePT1000_3F.InnerText = "8 -> PT1000 - 3 Wires";
                _rootNode.AppendChild(_nodePT1000_3F);

                // PT1000_4F.
                XmlNode _nodePT1000_4F = xmlDoc.CreateElement("PT1000-4F");
                _nodePT1000_4F.InnerText = "9 -> PT1000 - 4 Wires";
                _rootNode.AppendChild(_nodePT1000_4F);

                // TCK.
                XmlNode _nodeTCK = xmlDoc.CreateElement("TCK");
                // The leading numbers run from 1 to 18 across these entries: the nine PT entries
                // first, then the thermocouple letters from 10, then MV as 18. They are part of
                // the label text, so keeping them in step across the three files has to be done by
                // hand.
                _nodeTCK.InnerText = "10 -> Thermocouple K";
                _rootNode.AppendChild(_nodeTCK);

                // TCJ.
                XmlNode _nodeTCJ = xmlDoc.CreateElement("TCJ");
                _nodeTCJ.InnerText = "11 -> Thermocouple J";
                _rootNode.AppendChild(_nodeTCJ);

                // TCT.
                XmlNode _nodeTCT = xmlDoc.CreateElement("TCT");
                _nodeTCT.InnerText = "12 -> Thermocouple T";
                _rootNode.AppendChild(_nodeTCT);

                // TCS.
                XmlNode _nodeTCS = xmlDoc.CreateElement("TCS");
                _nodeTCS.InnerText = "13 -> Thermocouple S";
                _rootNode.AppendChild(_nodeTCS);

                // TCR.
                XmlNode _nodeTCR = xmlDoc.CreateElement("TCR");
                _nodeTCR.InnerText = "14 -> Thermocouple R";
                _rootNode.AppendChild(_nodeTCR);

                // TCN.
                XmlNode _nodeTCN = xmlDoc.CreateElement("TCN");
                _nodeTCN.InnerText = "15 -> Thermocouple N";
                _rootNode.AppendChild(_nodeTCN);

                // TCB.
                XmlNode _nodeTCB = xmlDoc.CreateElement("TCB");
                _nodeTCB.InnerText = "16 -> Thermocouple B";
                _rootNode.AppendChild(_nodeTCB);

                // TCE.
                XmlNode _nodeTCE = xmlDoc.CreateElement("TCE");
                _nodeTCE.InnerText = "17 -> Thermocouple E";
                _rootNode.AppendChild(_nodeTCE);

                // MV.
                XmlNode _nodeMV = xmlDoc.CreateElement("MV");
                // The range, the minus sign and the semicolon are plain characters in the label;
                // nothing parses them.
                _nodeMV.InnerText = "18 -> [-8; 100]mV";
                _rootNode.AppendChild(_nodeMV);

                // WRITEMODBUS.
                XmlNode _nodeWriteModbus = xmlDoc.CreateElement("WRITEMODBUS");
                _nodeWriteModbus.InnerText = "Write to Modbus address the Node Communication Period and Probe Type of the present Node Index.";
                _rootNode.AppendChild(_nodeWriteModbus);

                // TTPORTNAME.
                XmlNode _nodeTTPortName = xmlDoc.CreateElement("TTPORTNAME");
                // The longer sentences from here on are stored as plain text with no placeholders.
                // Get_Translation_Phrase returns them as written, without any formatting step.
                _nodeTTPortName.InnerText = "Select the ModBus Port to communicate with the Gateway";
                _rootNode.AppendChild(_nodeTTPortName);


                // TTPARITY.
                XmlNode _nodeTTParity = xmlDoc.CreateElement("TTPARITY");
                _nodeTTParity.InnerText = "Select the ModBus Parity to communicate with the Gateway";
                _rootNode.AppendChild(_nodeTTParity);

                // TTBAUDRATE.
                XmlNode _nodeTTBaudrate = xmlDoc.CreateElement("TTBAUDRATE");
                _nodeTTBaudrate.InnerText = "Select the ModBus Baudrate to communicate with the Gateway";
                _rootNode.AppendChild(_nodeTTBaudrate);

                // TTREFRESHTIME.
                XmlNode _nodeTTRefreshTime = xmlDoc.CreateElement("TTREFRESHTIME");
                _nodeTTRefreshTime.InnerText = "Set the Period Time to ask for new values to Gateway";
                _rootNode.AppendChild(_nodeTTRefreshTime);

                // TTGATEWAYADD.
                XmlNode _nodeTTGatewayAdd = xmlDoc.CreateElement("TTGATEWAYADD");
                _nodeTTGatewayAdd.InnerText = "Set the Gateway Modbus address";
                _rootNode.AppendChild(_nodeTTGatewayAdd);

                // TTREFRESH.
                XmlNode _nodeTTRefresh = xmlDoc.CreateElement("TTREFRESH");
                // The text ends in a space. InnerText returns it unchanged, so the caller receives
                // the trailing space too.
                _nodeTTRefresh.InnerText = "Click to refresh all Serial Ports system ";
                _rootNode.AppendChild(_nodeTTRefresh);

                // TTIMAGECONNECT.
                XmlNode _nodeTTImageConnect = xmlDoc.CreateElement("TTIMAGECONNECT");
                _nodeTTImageConnect.InnerText = "Click to connect to Gateway over Modbus";
                _rootNode.AppendChild(_nodeTTImageConnect);

                // TTIMAGEWRITE.
                XmlNode _nodeTTImageWrite = xmlDoc.CreateElement("TTIMAGEWRITE");
                _nodeTTImageWrite.InnerText = "Click to send the new data to Gateway over Modbus";
                _rootNode.AppendChild(_nodeTTImageWrite);

                // TTIMAGELOGG.
                XmlNode _nodeTTImageLogger = xmlDoc.CreateElement("TTIMAGELOGG");
                _nodeTTImageLogger.InnerText = "Click to start logging data to this node";
                _rootNode.AppendChild(_nodeTTImageLogger);

                // WRNLOGGER.
                XmlNode _nodeWrnLogger = xmlDoc.CreateElement("WRNLOGGER");
                // Punctuation such as the question mark is stored verbatim, and the caller
                // receives the full sentence as one string.
                _nodeWrnLogger.InnerText = "Logging data is running. Do you want to stop?";
                _rootNode.AppendChild(_nodeWrnLogger);

                // WARNING.
                XmlNode _nodeWarning = xmlDoc.CreateElement("WARNING");
                _nodeWarning.InnerText = "Warning";
                _rootNode.AppendChild(_nodeWarning);

                // TIMEOUT.
                XmlNode _nodeTimeout = xmlDoc.CreateElement("TIMEOUT");
                _nodeTimeout.InnerText = "Timeout";
                _rootNode.AppendChild(_nodeTimeout);

                // UNKNOWERROR.
                XmlNode _nodeUnkowError = xmlDoc.CreateElement("UNKNOWERROR");
                // Lookups must pass "UNKNOWERROR" exactly as it is written in this element name,
                // or they get "".
                _nodeUnkowError.InnerText = "Unknown Error";
                _rootNode.AppendChild(_nodeUnkowError);

                // IOERROR.
                XmlNode _nodeIOError = xmlDoc.CreateElement("IOERROR");
                _nodeIOError.InnerText = "I/O Error";
                _rootNode.AppendChild(_nodeIOError);

                // EXCEPTION.
                XmlNode _nodeException = xmlDoc.CreateElement("EXCEPTION");
                _nodeException.InnerText = "Exception";
                _rootNode.AppendChild(_nodeException);

                // PORTNOTAVAILABLE.
                XmlNode _nodePortNotAvailable = xmlDoc.CreateElement("PORTNOTAVAILABLE");
                _nodePortNotAvailable.InnerText = "Port Not Available";
                _rootNode.AppendChild(_nodePortNotAvailable);

                // READINGSUCCESS.
                XmlNode _nodeReadingSuccess = xmlDoc.CreateElement("READINGSUCCESS");
                _nodeReadingSuccess.InnerText = "Reading Success";
                _rootNode.AppendChild(_nodeReadingSuccess);

                // COMMUNICATIONON.
                XmlNode _nodeCommunicationON = xmlDoc.CreateElement("COMMUNICATIONON");
                _nodeCommunicationON.InnerText = "Communication ON";
                _rootNode.AppendChild(_nodeCommunicationON);

                // COMMUNICATIONOFF.
                XmlNode _nodeCommunicationOFF = xmlDoc.CreateElement("COMMUNICATIONOFF");
                _nodeCommunicationOFF.InnerText = "Communication OFF";
                _rootNode.AppendChild(_nodeCommunicationOFF);

                // WRITINGERROR.
                XmlNode _nodeWritingError = xmlDoc.CreateElement("WRITINGERROR");
                _nodeWritingError.InnerText = "Writing Error";
                _rootNode.AppendChild(_nodeWritingError);

                // WRITINGSUCESS.
                XmlNode _nodeWritingSucess = xmlDoc.CreateElement("WRITINGSUCESS");
                // As with the other keys, callers must match "WRITINGSUCESS" letter for letter.
                _nodeWritingSucess.InnerText = "Writing Sucess";
                _rootNode.AppendChild(_nodeWritingSucess);

                // WRITINGNODE.
                XmlNode _nodeWritingNode = xmlDoc.CreateElement("WRITINGNODE");
                _nodeWritingNode.InnerText = "Writing Node";
                _rootNode.AppendChild(_nodeWritingNode);

                // READINGERROR.
                XmlNode _nodeReadingError = xmlDoc.CreateElement("READINGERROR");
                _nodeReadingError.InnerText = "Reading Error";
                _rootNode.AppendChild(_nodeReadingError);

                // PROBEINVALID.
                XmlNode _nodeProbeInvalid = xmlDoc.CreateElement("PROBEINVALID");
                // PROBEINVALID and TRANSINTINVALID supply only message text. The validation they
                // describe is not done in this class.
                _nodeProbeInvalid.InnerText = "Probe Type is invalid. Please, set a valid value and try again.";
                _rootNode.AppendChild(_nodeProbeInvalid);

                // TRANSINTINVALID.
                XmlNode _nodeTransIntInvalid = xmlDoc.CreateElement("TRANSINTINVALID");
                _nodeTransIntInvalid.InnerText = "Transmission Interval is invalid. Please, set a valid value and try again.";
                _rootNode.AppendChild(_nodeTransIntInvalid);

                // READSLAVE.
                XmlNode _nodeReadingSlave = xmlDoc.CreateElement("READSLAVE");
                _nodeReadingSlave.InnerText = "Reading Slave";
                _rootNode.AppendChild(_nodeReadingSlave);

                // OUTPUT INDEX.
                XmlNode _nodeOutputIndex = xmlDoc.CreateElement("OUTPUTINDEX");
                // The comment above reads "OUTPUT INDEX", but XML names cannot contain spaces, and
                // the key actually written is "OUTPUTINDEX".
                _nodeOutputIndex.InnerText = "Output Index";
                _rootNode.AppendChild(_nodeOutputIndex);

                // MINTEMPERATURE.
                XmlNode _nodeMinTemperature = xmlDoc.CreateElement("MINTEMPERATURE");
                _nodeMinTemperature.InnerText = "Min. Value";
                _rootNode.AppendChild(_nodeMinTemperature);

                // MAXTEMPERATURE.
                XmlNode _nodeMaxTemperature = xmlDoc.CreateElement("MAXTEMPERATURE");
                _nodeMaxTemperature.InnerText = "Max. Value";
                _rootNode.AppendChild(_nodeMaxTemperature);

                // NUM_ATTEMPTS.
                XmlNode _nodeNum_Attempts = xmlDoc.CreateElement("NUM_ATTEMPTS");
                _nodeNum_Attempts.InnerText = "Num. Attempts";
                _rootNode.AppendChild(_nodeNum_Attempts);

                // STATE.
                XmlNode _nodeState = xmlDoc.CreateElement("STATE");
                _nodeState.InnerText = "Status";
                _rootNode.AppendChild(_nodeState);

                // MA.
                XmlNode _nodemA = xmlDoc.CreateElement("MA");
                _nodemA.InnerText = "mA";
                _rootNode.AppendChild(_nodemA);

                // OUTPUT.
                XmlNode _nodeOutput = xmlDoc.CreateElement("OUTPUT");
                _nodeOutput.InnerText = "Output";
                _rootNode.AppendChild(_nodeOutput);

                // CURRENT.
                XmlNode _nodeCurrent = xmlDoc.CreateElement("CURRENT");
                _nodeCurrent.InnerText = "Output Current";
                _rootNode.AppendChild(_nodeCurrent);

                // MINTEMP_ERROR.
                XmlNode _nodeMinTemp_Error = xmlDoc.CreateElement("MINTEMP_ERROR");
                // These messages say the values must be integers. This class parses no numbers; it
                // only supplies the wording.
                _nodeMinTemp_Error.InnerText = "Minimum Value: Invalid value. Must be integer";
                _rootNode.AppendChild(_nodeMinTemp_Error);

                // MAXTEMP_ERROR.
                XmlNode _nodeMaxTemp_Error = xmlDoc.CreateElement("MAXTEMP_ERROR");
                _nodeMaxTemp_Error.InnerText = "Maximum Value: Invalid value. Must be integer";
                _rootNode.AppendChild(_nodeMaxTemp_Error);

                // ATTEMPTS_ERROR.
                XmlNode _nodeAttempts_Error = xmlDoc.CreateElement("ATTEMPTS_ERROR");
                _nodeAttempts_Error.InnerText = "Timeout Communication Error: Invalid value";
                _rootNode.AppendChild(_nodeAttempts_Error);

                // TEMP_ANALOG.
                XmlNode _nodeTemp_Analog = xmlDoc.CreateElement("TEMP_ANALOG");
                _nodeTemp_Analog.InnerText = "Sensor Value";
                _rootNode.AppendChild(_nodeTemp_Analog);

                // WIRELESSNODES.
                XmlNode _nodeWirelessNodes = xmlDoc.CreateElement("WIRELESSNODES");
                _nodeWirelessNodes.InnerText = "Wireless Transmitters";
                _rootNode.AppendChild(_nodeWirelessNodes);

                // ANALOGOUTPUTS.
                XmlNode _nodeAnalogOutputs = xmlDoc.CreateElement("ANALOGOUTPUTS");
                _nodeAnalogOutputs.InnerText = "Analog Outputs";
                _rootNode.AppendChild(_nodeAnalogOutputs);

                // TTMINTEMP.
                XmlNode _nodeTTMinTemp = xmlDoc.CreateElement("TTMINTEMP");
                // 4 mA and 20 mA are the two current ends named for the minimum and maximum
                // values. No mapping between value and current is computed here.
                _nodeTTMinTemp.InnerText = "Minimum Value -> 4mA";
                _rootNode.AppendChild(_nodeTTMinTemp);

                // TTMAXTEMP.
                XmlNode _nodeTTMaxTemp = xmlDoc.CreateElement("TTMAXTEMP");
                _nodeTTMaxTemp.InnerText = "Maximum Value -> 20mA";
                _rootNode.AppendChild(_nodeTTMaxTemp);

                // TTATTEMPTS.
                XmlNode _nodeTTAttempts = xmlDoc.CreateElement("TTATTEMPTS");
                _nodeTTAttempts.InnerText = "Communication attempts to signalize communication error";
                _rootNode.AppendChild(_nodeTTAttempts);

                // TTSTATUS.
                XmlNode _nodeTTStatus = xmlDoc.CreateElement("TTSTATUS");
                // Each status line is a separate key. Building one combined text takes one
                // Get_Translation_Phrase call per key, and each call reloads the whole file.
                _nodeTTStatus.InnerText = "Status Code:";
                _rootNode.AppendChild(_nodeTTStatus);

                // TTSTATUS_1.
                XmlNode _nodeTTStatus_1 = xmlDoc.CreateElement("TTSTATUS_1");
                _nodeTTStatus_1.InnerText = "1 - Normal Operation";
                _rootNode.AppendChild(_nodeTTStatus_1);

                // TTSTATUS_2.
                XmlNode _nodeTTStatus_2 = xmlDoc.CreateElement("TTSTATUS_2");
                _nodeTTStatus_2.InnerText = "2 - Sensor Damaged";
                _rootNode.AppendChild(_nodeTTStatus_2);

                // TTSTATUS_3.
                XmlNode _nodeTTStatus_3 = xmlDoc.CreateElement("TTSTATUS_3");
                _nodeTTStatus_3.InnerText = "3 - Out of Range";
                _rootNode.AppendChild(_nodeTTStatus_3);

                // TTSTATUS_4.
                XmlNode _nodeTTStatus_4 = xmlDoc.CreateElement("TTSTATUS_4");
                _nodeTTStatus_4.InnerText = "4 - Wireless Communication Fail";
                _rootNode.AppendChild(_nodeTTStatus_4);

                // TEMP_RANGE.
                XmlNode _nodeTemp_Range = xmlDoc.CreateElement("TEMP_RANGE");
                _nodeTemp_Range.InnerText = "The measurement range is invalid. Please verify the values.";
                _rootNode.AppendChild(_nodeTemp_Range);

                // TEMP_GAP.
                XmlNode _nodeTemp_Gap = xmlDoc.CreateElement("TEMP_GAP");
                // The text quotes a minimum span of 40 between the minimum and maximum values.
                // That number lives only in this string, and nothing in this class enforces it.
                _nodeTemp_Gap.InnerText = "The minimum measurement range is 40.";
                _rootNode.AppendChild(_nodeTemp_Gap);

                //Save File
                xmlDoc.Save(FileName);
            }
            catch (Exception err)
            {
                // If the save fails after the old file was deleted, no file is left for this
                // language. Later lookups in English then report a load error and return "".
                System.Windows.Forms.MessageBox.Show(err.Message, "Creating WGW1104 English Language File", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        // Create Portuguese File
        private void Create_Portuguese_File(string FileName)
        {
            // Same keys, same nesting and same order as the English builder; only InnerText
            // differs. A key added to one builder must be added to all three, or lookups in the
            // other languages return "".
            try
            {
                // Checking if Exist.
                if (System.IO.File.Exists(FileName))
                {
                    // Each language file is versioned separately, so a Portuguese file left at an
                    // older version is rebuilt even when the English file is current.
                    if (AssemblyVersion == Get_Version_File(FileName)) return;

                    // Deleting File to Create a new one.
                    System.IO.File.Delete(FileName);
                }

                // XML Output Writer.
                XmlDocument xmlDoc = new XmlDocument();

                // Creating XmlDeclaration.
                XmlNode _xmlDeclaration = xmlDoc.CreateXmlDeclaration("1.0", "UTF-16", null);

                // Add the node to the document.
                xmlDoc.AppendChild(_xmlDeclaration);

                // ROOT.
                XmlNode _rootNode = xmlDoc.CreateElement("ROOT");
                xmlDoc.AppendChild(_rootNode);

                // VERSION.
                XmlNode _versionNode = xmlDoc.CreateElement("VERSION");
                // The VERSION written here is the same AssemblyVersion used for the other files,
                // so after one start all four files carry the same stamp.
                _versionNode.InnerText = AssemblyVersion;
                _rootNode.AppendChild(_versionNode);

                // PORTNAME.
                XmlNode _nodePortName = xmlDoc.CreateElement("PORTNAME");
                // Only the text is translated; the key stays PORTNAME. Code therefore calls
                // Get_Translation_Phrase with the same key whichever language is active.
                _nodePortName.InnerText = "Porta:";
                _rootNode.AppendChild(_nodePortName);

                // BAUDRATE.
                XmlNode _nodeBaudrate = xmlDoc.CreateElement("BAUDRATE");
                _nodeBaudrate.InnerText = "Baudrate:";
                _rootNode.AppendChild(_nodeBaudrate);

                // PARITY.
                XmlNode _nodeParity = xmlDoc.CreateElement("PARITY");
                _nodeParity.InnerText = "Paridade:";
                _rootNode.AppendChild(_nodeParity);

                // REFRESHTIME.
                XmlNode _nodeRefreshTime = xmlDoc.CreateElement("REFRESHTIME");
                _nodeRefreshTime.InnerText = "Período de Pedido";
                _rootNode.AppendChild(_nodeRefreshTime);

                // TIMEUNIT.
                XmlNode _nodeTimeUnit = xmlDoc.CreateElement("TIMEUNIT");
                // TIMEUNIT and SECONDS share text in this file too, mirroring the English pair.
                _nodeTimeUnit.InnerText = "seg.";
                _rootNode.AppendChild(_nodeTimeUnit);

                // GTWADDRESS.
                XmlNode _nodeGtwEnd = xmlDoc.CreateElement("GTWADDRESS");
                _nodeGtwEnd.InnerText = "Endereço de Gateway";
                _rootNode.AppendChild(_nodeGtwEnd);

                // GATEWAY.
                XmlNode _nodeGateway = xmlDoc.CreateElement("GATEWAY");
                _nodeGateway.InnerText = "Gateway";
                _rootNode.AppendChild(_nodeGateway);

                // NODE.
                XmlNode _nodeNode = xmlDoc.CreateElement("NODE");
                _nodeNode.InnerText = "Transmissor";
                _rootNode.AppendChild(_nodeNode);

                // INDEX.
                XmlNode _nodeIndex = xmlDoc.CreateElement("NODEINDEX");
                // The accented letters are stored as characters. The UTF-16 file keeps them intact
                // across Save and a later Load.
                _nodeIndex.InnerText = "Índice do Transmissor";
                _rootNode.AppendChild(_nodeIndex);

                // VALUE.
                XmlNode _nodeValue = xmlDoc.CreateElement("VALUE");
                _nodeValue.InnerText = "Valor";
                _rootNode.AppendChild(_nodeValue);

                // ADDRESS.
                XmlNode _nodeAddress = xmlDoc.CreateElement("ADDRESS");
                _nodeAddress.InnerText = "Endereço";
                _rootNode.AppendChild(_nodeAddress);

                // CENTIGRADE.
                XmlNode _nodeCentigrade = xmlDoc.CreateElement("CENTIGRADE");
                // Unit strings such as this one, "dBm", "RSSI" and "mA" are the same in all
                // languages but are still per-file entries that must exist for lookups.
                _nodeCentigrade.InnerText = "ºC";
                _rootNode.AppendChild(_nodeCentigrade);

                // SECONDS.
                XmlNode _nodeSeconds = xmlDoc.CreateElement("SECONDS");
                _nodeSeconds.InnerText = "seg.";
                _rootNode.AppendChild(_nodeSeconds);

                // VOLTS.
                XmlNode _nodeVolts = xmlDoc.CreateElement("VOLTS");
                _nodeVolts.InnerText = "Volt";
                _rootNode.AppendChild(_nodeVolts);

                // DBM.
                XmlNode _nodedBm = xmlDoc.CreateElement("DBM");
                _nodedBm.InnerText = "dBm";
                _rootNode.AppendChild(_nodedBm);

                // SENSTEMP.
                XmlNode _nodeSensTemp = xmlDoc.CreateElement("SENSTEMP");
                _nodeSensTemp.InnerText = "Valor Sensor";
                _rootNode.AppendChild(_nodeSensTemp);

                // TRANSINT.
                XmlNode _nodeTransInt = xmlDoc.CreateElement("TRANSINT");
                _nodeTransInt.InnerText = "Período Comuni.";
                _rootNode.AppendChild(_nodeTransInt);

                // PROBETYPE.
                XmlNode _nodeProbeType = xmlDoc.CreateElement("PROBETYPE");
                _nodeProbeType.InnerText = "Tipo de Sensor";
                _rootNode.AppendChild(_nodeProbeType);

                // BATTVOLTAGE.
                XmlNode _nodeBattVoltage = xmlDoc.CreateElement("BATTVOLTAGE");
                _nodeBattVoltage.InnerText = "Tensão Alimen.";
                _rootNode.AppendChild(_nodeBattVoltage);

                // RSSI.
                XmlNode _nodeRssi = xmlDoc.CreateElement("RSSI");
                _nodeRssi.InnerText = "RSSI";
                _rootNode.AppendChild(_nodeRssi);

                // LIFETIME.
                XmlNode _nodeLifetime = xmlDoc.CreateElement("LIFETIME");
                _nodeLifetime.InnerText = "Tempo Decorrido";
                _rootNode.AppendChild(_nodeLifetime);

                // BOARDTEMP.
                XmlNode _nodeBoardTemp = xmlDoc.CreateElement("BOARDTEMP");
                _nodeBoardTemp.InnerText = "Temp. Interna";
                _rootNode.AppendChild(_nodeBoardTemp);

                //STATUS.
                XmlNode _nodeStatus = xmlDoc.CreateElement("STATUS");
                // STATUS is empty in this file as well, so a STATUS lookup returns "" in every
                // language.
                _nodeStatus.InnerText = "";
                _rootNode.AppendChild(_nodeStatus);

                // MODBUS.
                XmlNode _nodeMODBUS = xmlDoc.CreateElement("MODBUS");
                _nodeMODBUS.InnerText = "Configuração ModBus";
                _rootNode.AppendChild(_nodeMODBUS);

                // REFRESH.
                XmlNode _nodeRefresh = xmlDoc.CreateElement("REFRESH");
                _nodeRefresh.InnerText = "Ler Portas Série";
                _rootNode.AppendChild(_nodeRefresh);

                // TTNODEINDEX.
                XmlNode _nodeTTNodeIndex = xmlDoc.CreateElement("TTNODEINDEX");
                // This tooltip repeats the [0;15] range in translated text. Bracketed ranges like
                // this one must be kept equal across files by hand.
                _nodeTTNodeIndex.InnerText = "Índice do Nodo dentro da rede. Gama: [0;15]";
                _rootNode.AppendChild(_nodeTTNodeIndex);

                // TTINTERVAL.
                XmlNode _nodeTTInterval = xmlDoc.CreateElement("TTINTERVAL");
                _nodeTTInterval.InnerText = "Período de comunicação do nodo em segundos. Gama: [1;86400]";
                _rootNode.AppendChild(_nodeTTInterval);

                // TTPROBETYPE.
                XmlNode _nodeTTProbeType = xmlDoc.CreateElement("TTPROBETYPE");
                _nodeTTProbeType.InnerText = "Tipo de Sensor conectado ao Nodo";
                _rootNode.AppendChild(_nodeTTProbeType);

                // PT100_2F.
                XmlNode _nodePT100_2F = xmlDoc.CreateElement("PT100-2F");
                // Same hyphenated keys and the same 1-to-18 numbering as the English file; only
                // the trailing word of each label changes.
                _nodePT100_2F.InnerText = "1 -> PT100 - 2 Fios";
                _rootNode.AppendChild(_nodePT100_2F);

                // PT100_3F.
                XmlNode _nodePT100_3F = xmlDoc.CreateElement("PT100-3F");
                _nodePT100_3F.InnerText = "2 -> PT100 - 3 Fios";
                _rootNode.AppendChild(_nodePT100_3F);

                // PT100_4F.
                XmlNode _nodePT100_4F = xmlDoc.CreateElement("PT100-4F");
                _nodePT100_4F.InnerText = "3 -> PT100 - 4 Fios";
                _rootNode.AppendChild(_nodePT100_4F);

                // PT500_2F.
                XmlNode _nodePT500_2F = xmlDoc.CreateElement("PT500-2F");
                _nodePT500_2F.InnerText = "4 -> PT500 - 2 Fios";
                _rootNode.AppendChild(_nodePT500_2F);

                // PT500_3F.
                XmlNode _nodePT500_3F = xmlDoc.CreateElement("PT500-3F");
                _nodePT500_3F.InnerText = "5 -> PT500 - 3 Fios";
                _rootNode.AppendChild(_nodePT500_3F);

                // PT500_4F.
                XmlNode _nodePT500_4F = xmlDoc.CreateElement("PT500-4F");
                _nodePT500_4F.InnerText = "6 -> PT500 - 4 Fios";
                _rootNode.AppendChild(_nodePT500_4F);

                // PT1000_2F.
                XmlNode _nodePT1000_2F = xmlDoc.CreateElement("PT1000-2F");
                _nodePT1000_2F.InnerText = "7 -> PT1000 - 2 Fios";
                _rootNode.AppendChild(_nodePT1000_2F);

                // PT1000_3F.
                XmlNode _nodePT1000_3F = xmlDoc.CreateElement("PT1000-3F");
                _nodePT1000_3F.InnerText = "8 -> PT1000 - 3 Fios";
                _rootNode.AppendChild(_nodePT1000_3F);

                // PT1000_4F.
                XmlNode _nodePT1000_4F = xmlDoc.CreateElement("PT1000-4F");
                _nodePT1000_4F.InnerText = "9 -> PT1000 - 4 Fios";
                _rootNode.AppendChild(_nodePT1000_4F);

                // TCK.
                XmlNode _nodeTCK = xmlDoc.CreateElement("TCK");
                _nodeTCK.InnerText = "10 -> Termopar K";
                _rootNode.AppendChild(_nodeTCK);

                // TCJ.
                XmlNode _nodeTCJ = xmlDoc.CreateElement("TCJ");
                _nodeTCJ.InnerText = "11 -> Termopar J";
                _rootNode.AppendChild(_nodeTCJ);

                // TCT.
                XmlNode _nodeTCT = xmlDoc.CreateElement("TCT");
                _nodeTCT.InnerText = "12 -> Termopar T";
                _rootNode.AppendChild(_nodeTCT);

                // TCS.
                XmlNode _nodeTCS = xmlDoc.CreateElement("TCS");
                _nodeTCS.InnerText = "13 -> Termopar S";
                _rootNode.AppendChild(_nodeTCS);

                // TCR.
                XmlNode _nodeTCR = xmlDoc.CreateElement("TCR");
                _nodeTCR.InnerText = "14 -> Termopar R";
                _rootNode.AppendChild(_nodeTCR);

                // TCN.
                XmlNode _nodeTCN = xmlDoc.CreateElement("TCN");
                _nodeTCN.InnerText = "15 -> Termopar N";
                _rootNode.AppendChild(_nodeTCN);

                // TCB.
                XmlNode _nodeTCB = xmlDoc.CreateElement("TCB");
                _nodeTCB.InnerText = "16 -> Termopar B";
                _rootNode.AppendChild(_nodeTCB);

                // TCE.
                XmlNode _nodeTCE = xmlDoc.CreateElement("TCE");
                _nodeTCE.InnerText = "17 -> Termopar E";
                _rootNode.AppendChild(_nodeTCE);

                // MV.
                XmlNode _nodeMV = xmlDoc.CreateElement("MV");
                _nodeMV.InnerText = "18 -> [-8; 100]mV";
                _rootNode.AppendChild(_nodeMV);

                // WRITEMODBUS.
                XmlNode _nodeWriteModbus = xmlDoc.CreateElement("WRITEMODBUS");
                // Translated sentences can be longer than their English counterparts. Nothing here
                // limits text length, so whatever displays the result gets the full string.
                _nodeWriteModbus.InnerText = "Escrever o Período de Comunicação e Tipo de Sonda via ModBus.";
                _rootNode.AppendChild(_nodeWriteModbus);

                // TTPORTNAME.
                XmlNode _nodeTTPortName = xmlDoc.CreateElement("TTPORTNAME");
                _nodeTTPortName.InnerText = "Seleccionar a Porta a usar para comunicar via ModBus com o Gateway.";
                _rootNode.AppendChild(_nodeTTPortName);


                // TTPARITY.
                XmlNode _nodeTTParity = xmlDoc.CreateElement("TTPARITY");
                _nodeTTParity.InnerText = "Seleccionar a Paridade a usar para comunicar via ModBus com o Gateway.";
                _rootNode.AppendChild(_nodeTTParity);

                // TTBAUDRATE.
                XmlNode _nodeTTBaudrate = xmlDoc.CreateElement("TTBAUDRATE");
                _nodeTTBaudrate.InnerText = "Seleccionar o Baudrate a usar para comunicar via ModBus com o Gateway.";
                _rootNode.AppendChild(_nodeTTBaudrate);

                // TTREFRESHTIME.
                XmlNode _nodeTTRefreshTime = xmlDoc.CreateElement("TTREFRESHTIME");
                _nodeTTRefreshTime.InnerText = "Definir o período com que são pedidos os valores ao Gateway via Modbus.";
                _rootNode.AppendChild(_nodeTTRefreshTime);

                // TTGATEWAYADD.
                XmlNode _nodeTTGatewayAdd = xmlDoc.CreateElement("TTGATEWAYADD");
                _nodeTTGatewayAdd.InnerText = "Definir o endreço do Gateway.";
                _rootNode.AppendChild(_nodeTTGatewayAdd);

                // TTREFRESH.
                XmlNode _nodeTTRefresh = xmlDoc.CreateElement("TTREFRESH");
                _nodeTTRefresh.InnerText = "Clique para pesquisar todas as portas série no sistema.";
                _rootNode.AppendChild(_nodeTTRefresh);

                // TTIMAGECONNECT.
                XmlNode _nodeTTImageConnect = xmlDoc.CreateElement("TTIMAGECONNECT");
                // The key stays TTIMAGECONNECT in every language, so a control's tooltip follows
                // the language selection once the caller fetches the text again after a switch.
                _nodeTTImageConnect.InnerText = "Clique para se conectar via Modbus ao Gateway.";
                _rootNode.AppendChild(_nodeTTImageConnect);

                // TTIMAGEWRITE.
                XmlNode _nodeTTImageWrite = xmlDoc.CreateElement("TTIMAGEWRITE");
                _nodeTTImageWrite.InnerText = "Clique para enviar os novos dados para o Gateway via Modbus.";
                _rootNode.AppendChild(_nodeTTImageWrite);

                // TTIMAGELOGG.
                XmlNode _nodeTTImageLogger = xmlDoc.CreateElement("TTIMAGELOGG");
                _nodeTTImageLogger.InnerText = "Clique para começar a registar dados deste nodo";
                _rootNode.AppendChild(_nodeTTImageLogger);

                // WRNLOGGER.
                XmlNode _nodeWrnLogger = xmlDoc.CreateElement("WRNLOGGER");
                _nodeWrnLogger.InnerText = "Registo de dados encontra-se em curso. Pretende parar?";
                _rootNode.AppendChild(_nodeWrnLogger);

                // WARNING.
                XmlNode _nodeWarning = xmlDoc.CreateElement("WARNING");
                _nodeWarning.InnerText = "Aviso";
                _rootNode.AppendChild(_nodeWarning);

                // TIMEOUT.
                XmlNode _nodeTimeout = xmlDoc.CreateElement("TIMEOUT");
                _nodeTimeout.InnerText = "Tempo Excedido";
                _rootNode.AppendChild(_nodeTimeout);

                // UNKNOWERROR.
                XmlNode _nodeUnkowError = xmlDoc.CreateElement("UNKNOWERROR");
                _nodeUnkowError.InnerText = "Erro desconhecido";
                _rootNode.AppendChild(_nodeUnkowError);

                // IOERROR.
                XmlNode _nodeIOError = xmlDoc.CreateElement("IOERROR");
                _nodeIOError.InnerText = "Erro de I/O";
                _rootNode.AppendChild(_nodeIOError);

                // EXCEPTION.
                XmlNode _nodeException = xmlDoc.CreateElement("EXCEPTION");
                // Non-ASCII letters in error words are stored as they are; no entity escaping is
                // needed in a UTF-16 file.
                _nodeException.InnerText = "Excepção";
                _rootNode.AppendChild(_nodeException);

                // PORTNOTAVAILABLE.
                XmlNode _nodePortNotAvailable = xmlDoc.CreateElement("PORTNOTAVAILABLE");
                _nodePortNotAvailable.InnerText = "Porta não disponível";
                _rootNode.AppendChild(_nodePortNotAvailable);

                // READINGSUCCESS.
                XmlNode _nodeReadingSuccess = xmlDoc.CreateElement("READINGSUCCESS");
                _nodeReadingSuccess.InnerText = "Leitura com sucesso";
                _rootNode.AppendChild(_nodeReadingSuccess);

                // COMMUNICATIONON.
                XmlNode _nodeCommunicationON = xmlDoc.CreateElement("COMMUNICATIONON");
                _nodeCommunicationON.InnerText = "Comunicação Ligada";
                _rootNode.AppendChild(_nodeCommunicationON);

                // COMMUNICATIONOFF.
                XmlNode _nodeCommunicationOFF = xmlDoc.CreateElement("COMMUNICATIONOFF");
                _nodeCommunicationOFF.InnerText = "Comunicação Desligada";
                _rootNode.AppendChild(_nodeCommunicationOFF);

                // WRITINGERROR.
                XmlNode _nodeWritingError = xmlDoc.CreateElement("WRITINGERROR");
                _nodeWritingError.InnerText = "Erro de Escrita";
                _rootNode.AppendChild(_nodeWritingError);

                // WRITINGSUCESS.
                XmlNode _nodeWritingSucess = xmlDoc.CreateElement("WRITINGSUCESS");
                _nodeWritingSucess.InnerText = "Escrita com Sucesso";
                _rootNode.AppendChild(_nodeWritingSucess);

                // WRITINGNODE.
                XmlNode _nodeWritingNode = xmlDoc.CreateElement("WRITINGNODE");
                _nodeWritingNode.InnerText = "A escrever o slave";
                _rootNode.AppendChild(_nodeWritingNode);

                // READINGERROR.
                XmlNode _nodeReadingError = xmlDoc.CreateElement("READINGERROR");
                _nodeReadingError.InnerText = "Erro de Leitura";
                _rootNode.AppendChild(_nodeReadingError);

                // PROBEINVALID.
                XmlNode _nodeProbeInvalid = xmlDoc.CreateElement("PROBEINVALID");
                // The key matches the English PROBEINVALID entry, so the same validation failure
                // shows in the selected language.
                _nodeProbeInvalid.InnerText = "Tipo de sonda inválido. Escreva um valor válido e tente novamente por favor.";
                _rootNode.AppendChild(_nodeProbeInvalid);

                // TRANSINTINVALID.
                XmlNode _nodeTransIntInvalid = xmlDoc.CreateElement("TRANSINTINVALID");
                _nodeTransIntInvalid.InnerText = "Período de Transmissão inválido. Escreva um valor permitido e tente novamente, por favor.";
                _rootNode.AppendChild(_nodeTransIntInvalid);

                // READSLAVE.
                XmlNode _nodeReadingSlave = xmlDoc.CreateElement("READSLAVE");
                _nodeReadingSlave.InnerText = "A ler o slave";
                _rootNode.AppendChild(_nodeReadingSlave);

                // OUTPUT INDEX.
                XmlNode _nodeOutputIndex = xmlDoc.CreateElement("OUTPUTINDEX");
                _nodeOutputIndex.InnerText = "Índice da Saída";
                _rootNode.AppendChild(_nodeOutputIndex);

                // MINTEMPERATURE.
                XmlNode _nodeMinTemperature = xmlDoc.CreateElement("MINTEMPERATURE");
                _nodeMinTemperature.InnerText = "Valor Min.";
                _rootNode.AppendChild(_nodeMinTemperature);

                // MAXTEMPERATURE.
                XmlNode _nodeMaxTemperature = xmlDoc.CreateElement("MAXTEMPERATURE");
                _nodeMaxTemperature.InnerText = "Valor Máx.";
                _rootNode.AppendChild(_nodeMaxTemperature);

                // NUM_ATTEMPTS.
                XmlNode _nodeNum_Attempts = xmlDoc.CreateElement("NUM_ATTEMPTS");
                // NUM_ATTEMPTS and TTATTEMPTS are separate keys, a short label and a longer
                // explanation, and each must exist in every file.
                _nodeNum_Attempts.InnerText = "Num. Tentativas";
                _rootNode.AppendChild(_nodeNum_Attempts);

                // STATE.
                XmlNode _nodeState = xmlDoc.CreateElement("STATE");
                _nodeState.InnerText = "Estado";
                _rootNode.AppendChild(_nodeState);

                // MA.
                XmlNode _nodemA = xmlDoc.CreateElement("MA");
                _nodemA.InnerText = "mA";
                _rootNode.AppendChild(_nodemA);

                // OUTPUT.
                XmlNode _nodeOutput = xmlDoc.CreateElement("OUTPUT");
                _nodeOutput.InnerText = "Saída";
                _rootNode.AppendChild(_nodeOutput);

                // CURRENT.
                XmlNode _nodeCurrent = xmlDoc.CreateElement("CURRENT");
                _nodeCurrent.InnerText = "Corrente Saída";
                _rootNode.AppendChild(_nodeCurrent);

                // MINTEMP_ERROR.
                XmlNode _nodeMinTemp_Error = xmlDoc.CreateElement("MINTEMP_ERROR");
                _nodeMinTemp_Error.InnerText = "Valor Mínimo: Valor Inválido. O valor deve ser inteiro.";
                _rootNode.AppendChild(_nodeMinTemp_Error);

                // MAXTEMP_ERROR.
                XmlNode _nodeMaxTemp_Error = xmlDoc.CreateElement("MAXTEMP_ERROR");
                _nodeMaxTemp_Error.InnerText = "Valor Máximo: Valor Inválido. O valor deve ser inteiro.";
                _rootNode.AppendChild(_nodeMaxTemp_Error);

                // ATTEMPTS_ERROR.
                XmlNode _nodeAttempts_Error = xmlDoc.CreateElement("ATTEMPTS_ERROR");
                _nodeAttempts_Error.InnerText = "Tempo de erro de comunicação: Valor Inválido";
                _rootNode.AppendChild(_nodeAttempts_Error);

                // TEMP_ANALOG.
                XmlNode _nodeTemp_Analog = xmlDoc.CreateElement("TEMP_ANALOG");
                _nodeTemp_Analog.InnerText = "Valor Sensor";
                _rootNode.AppendChild(_nodeTemp_Analog);

                // WIRELESSNODES.
                XmlNode _nodeWirelessNodes = xmlDoc.CreateElement("WIRELESSNODES");
                // Section headings such as WIRELESSNODES and ANALOGOUTPUTS are fetched by key like
                // any other label.
                _nodeWirelessNodes.InnerText = "Transmissores Wireless";
                _rootNode.AppendChild(_nodeWirelessNodes);

                // ANALOGOUTPUTS.
                XmlNode _nodeAnalogOutputs = xmlDoc.CreateElement("ANALOGOUTPUTS");
                _nodeAnalogOutputs.InnerText = "Saídas Analógicas";
                _rootNode.AppendChild(_nodeAnalogOutputs);

                // TTMINTEMP.
                XmlNode _nodeTTMinTemp = xmlDoc.CreateElement("TTMINTEMP");
                _nodeTTMinTemp.InnerText = "Valor Mínimo -> 4mA";
                _rootNode.AppendChild(_nodeTTMinTemp);

                // TTMAXTEMP.
                XmlNode _nodeTTMaxTemp = xmlDoc.CreateElement("TTMAXTEMP");
                _nodeTTMaxTemp.InnerText = "Máximo Máximo -> 20mA";
                _rootNode.AppendChild(_nodeTTMaxTemp);

                // TTATTEMPTS.
                XmlNode _nodeTTAttempts = xmlDoc.CreateElement("TTATTEMPTS");
                _nodeTTAttempts.InnerText = "Tentativas de comunicação antes de declarar erro de comunicação";
                _rootNode.AppendChild(_nodeTTAttempts);

                // TTSTATUS.
                XmlNode _nodeTTStatus = xmlDoc.CreateElement("TTSTATUS");
                _nodeTTStatus.InnerText = "Códigos de estado:";
                _rootNode.AppendChild(_nodeTTStatus);

                // TTSTATUS_1.
                XmlNode _nodeTTStatus_1 = xmlDoc.CreateElement("TTSTATUS_1");
                // The four status lines keep their leading digits 1 to 4, which are literal text
                // identical in every language.
                _nodeTTStatus_1.InnerText = "1 - Operação Normal";
                _rootNode.AppendChild(_nodeTTStatus_1);

                // TTSTATUS_2.
                XmlNode _nodeTTStatus_2 = xmlDoc.CreateElement("TTSTATUS_2");
                _nodeTTStatus_2.InnerText = "2 - Sensor com problemas";
                _rootNode.AppendChild(_nodeTTStatus_2);

                // TTSTATUS_3.
                XmlNode _nodeTTStatus_3 = xmlDoc.CreateElement("TTSTATUS_3");
                _nodeTTStatus_3.InnerText = "3 - Temperatura fora da gama";
                _rootNode.AppendChild(_nodeTTStatus_3);

                // TTSTATUS_4.
                XmlNode _nodeTTStatus_4 = xmlDoc.CreateElement("TTSTATUS_4");
                _nodeTTStatus_4.InnerText = "4 - Sem comunicação wireless";
                _rootNode.AppendChild(_nodeTTStatus_4);

                // TEMP_RANGE.
                XmlNode _nodeTemp_Range = xmlDoc.CreateElement("TEMP_RANGE");
                // This is the Portuguese counterpart of TEMP_RANGE. Like the English text, it only
                // describes a check made elsewhere.
                _nodeTemp_Range.InnerText = "Gama de medição está incorrecta. Por favor, corrija os valores e volte a tentar.";
                _rootNode.AppendChild(_nodeTemp_Range);

                // TEMP_GAP.
                XmlNode _nodeTemp_Gap = xmlDoc.CreateElement("TEMP_GAP");
                _nodeTemp_Gap.InnerText = "A gama mínima é de 40.";
                _rootNode.AppendChild(_nodeTemp_Gap);

                //Save File
                xmlDoc.Save(FileName);
            }
            catch (Exception err)
            {
                // The error is shown and swallowed. As in the other builders, a delete followed by
                // a failed save leaves this language without a file.
                System.Windows.Forms.MessageBox.Show(err.Message, "Creating WGW1104 Portuguese Language File", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        // Create Spanish File
        private void Create_Spanish_File(string FileName)
        {
            // Rebuilt under the same version rule, with keys that mirror the English and
            // Portuguese builders one for one.
            try
            {
                // Checking if Exist.
                if (System.IO.File.Exists(FileName))
                {
                    // An older or unreadable Spanish file is deleted here before the rewrite,
                    // independently of the other languages.
                    if (AssemblyVersion == Get_Version_File(FileName)) return;

                    // Deleting File to Create a new one.
                    System.IO.File.Delete(FileName);
                }

                // XML Output Writer.
                XmlDocument xmlDoc = new XmlDocument();

                // Creating XmlDeclaration.
                XmlNode _xmlDeclaration = xmlDoc.CreateXmlDeclaration("1.0", "UTF-16", null);

                // Add the node to the document.
                xmlDoc.AppendChild(_xmlDeclaration);

                // ROOT.
                XmlNode _rootNode = xmlDoc.CreateElement("ROOT");
                xmlDoc.AppendChild(_rootNode);

                // VERSION.
                XmlNode _versionNode = xmlDoc.CreateElement("VERSION");
                _versionNode.InnerText = AssemblyVersion;
                _rootNode.AppendChild(_versionNode);

                // PORTNAME.
                XmlNode _nodePortName = xmlDoc.CreateElement("PORTNAME");
                // The translated text sits under the unchanged PORTNAME key, so switching to
                // Spanish needs no change at the call site.
                _nodePortName.InnerText = "Puerto:";
                _rootNode.AppendChild(_nodePortName);

                // BAUDRATE.
                XmlNode _nodeBaudrate = xmlDoc.CreateElement("BAUDRATE");
                _nodeBaudrate.InnerText = "Baudrate:";
                _rootNode.AppendChild(_nodeBaudrate);

                // PARITY.
                XmlNode _nodeParity = xmlDoc.CreateElement("PARITY");
                _nodeParity.InnerText = "Paridad:";
                _rootNode.AppendChild(_nodeParity);

                // REFRESHTIME.
                XmlNode _nodeRefreshTime = xmlDoc.CreateElement("REFRESHTIME");
                _nodeRefreshTime.InnerText = "Período de Lectura";
                _rootNode.AppendChild(_nodeRefreshTime);

                // TIMEUNIT.
                XmlNode _nodeTimeUnit = xmlDoc.CreateElement("TIMEUNIT");
                _nodeTimeUnit.InnerText = "seg.";
                _rootNode.AppendChild(_nodeTimeUnit);

                // GTWADDRESS.
                XmlNode _nodeGtwEnd = xmlDoc.CreateElement("GTWADDRESS");
                _nodeGtwEnd.InnerText = "Dirección del Gateway";
                _rootNode.AppendChild(_nodeGtwEnd);

                // GATEWAY.
                XmlNode _nodeGateway = xmlDoc.CreateElement("GATEWAY");
                _nodeGateway.InnerText = "Gateway";
                _rootNode.AppendChild(_nodeGateway);

                // NODE.
                XmlNode _nodeNode = xmlDoc.CreateElement("NODE");
                _nodeNode.InnerText = "Transmisor";
                _rootNode.AppendChild(_nodeNode);

                // INDEX.
                XmlNode _nodeIndex = xmlDoc.CreateElement("NODEINDEX");
                _nodeIndex.InnerText = "Índice del Transmisor";
                _rootNode.AppendChild(_nodeIndex);

                // VALUE.
                XmlNode _nodeValue = xmlDoc.CreateElement("VALUE");
                _nodeValue.InnerText = "Valor";
                _rootNode.AppendChild(_nodeValue);

                // ADDRESS.
                XmlNode _nodeAddress = xmlDoc.CreateElement("ADDRESS");
                _nodeAddress.InnerText = "Dirección";
                _rootNode.AppendChild(_nodeAddress);

                // CENTIGRADE.
                XmlNode _nodeCentigrade = xmlDoc.CreateElement("CENTIGRADE");
                _nodeCentigrade.InnerText = "ºC";
                _rootNode.AppendChild(_nodeCentigrade);

                // SECONDS.
                XmlNode _nodeSeconds = xmlDoc.CreateElement("SECONDS");
                _nodeSeconds.InnerText = "seg.";
                _rootNode.AppendChild(_nodeSeconds);

                // VOLTS.
                XmlNode _nodeVolts = xmlDoc.CreateElement("VOLTS");
                _nodeVolts.InnerText = "Volt";
                _rootNode.AppendChild(_nodeVolts);

                // DBM.
                XmlNode _nodedBm = xmlDoc.CreateElement("DBM");
                _nodedBm.InnerText = "dBm";
                _rootNode.AppendChild(_nodedBm);

                // SENSTEMP.
                XmlNode _nodeSensTemp = xmlDoc.CreateElement("SENSTEMP");
                _nodeSensTemp.InnerText = "Valor Sensor";
                _rootNode.AppendChild(_nodeSensTemp);

                // TRANSINT.
                XmlNode _nodeTransInt = xmlDoc.CreateElement("TRANSINT");
                _nodeTransInt.InnerText = "Periodo Comuni.";
                _rootNode.AppendChild(_nodeTransInt);

                // PROBETYPE.
                XmlNode _nodeProbeType = xmlDoc.CreateElement("PROBETYPE");
                _nodeProbeType.InnerText = "Tipo de Sensor";
                _rootNode.AppendChild(_nodeProbeType);

                // BATTVOLTAGE.
                XmlNode _nodeBattVoltage = xmlDoc.CreateElement("BATTVOLTAGE");
                _nodeBattVoltage.InnerText = "Tensión Alimen.";
                _rootNode.AppendChild(_nodeBattVoltage);

                // RSSI.
                XmlNode _nodeRssi = xmlDoc.CreateElement("RSSI");
                _nodeRssi.InnerText = "RSSI";
                _rootNode.AppendChild(_nodeRssi);

                // LIFETIME.
                XmlNode _nodeLifetime = xmlDoc.CreateElement("LIFETIME");
                _nodeLifetime.InnerText = "Tiempo Transcu.";
                _rootNode.AppendChild(_nodeLifetime);

                // BOARDTEMP.
                XmlNode _nodeBoardTemp = xmlDoc.CreateElement("BOARDTEMP");
                _nodeBoardTemp.InnerText = "Temp. Interna";
                _rootNode.AppendChild(_nodeBoardTemp);

                //STATUS.
                XmlNode _nodeStatus = xmlDoc.CreateElement("STATUS");
                _nodeStatus.InnerText = "";
                _rootNode.AppendChild(_nodeStatus);

                // MODBUS.
                XmlNode _nodeMODBUS = xmlDoc.CreateElement("MODBUS");
                // The trailing space is part of the stored text and is returned unchanged by
                // Get_Translation_Phrase.
                _nodeMODBUS.InnerText = "ModBus Configuración ";
                _rootNode.AppendChild(_nodeMODBUS);

                // REFRESH.
                XmlNode _nodeRefresh = xmlDoc.CreateElement("REFRESH");
                _nodeRefresh.InnerText = "Leer Puertos Serie";
                _rootNode.AppendChild(_nodeRefresh);

                // TTNODEINDEX.
                XmlNode _nodeTTNodeIndex = xmlDoc.CreateElement("TTNODEINDEX");
                // The range text again states [0;15]. Matching ranges across the three files is
                // maintained only by hand.
                _nodeTTNodeIndex.InnerText = "Índice del Nodo dentro de la rede. Rango: [0;15]";
                _rootNode.AppendChild(_nodeTTNodeIndex);

                // TTINTERVAL.
                XmlNode _nodeTTInterval = xmlDoc.CreateElement("TTINTERVAL");
                _nodeTTInterval.InnerText = "Período de comunicación del nodo en segundos. Rango: [1;86400]";
                _rootNode.AppendChild(_nodeTTInterval);

                // TTPROBETYPE.
                XmlNode _nodeTTProbeType = xmlDoc.CreateElement("TTPROBETYPE");
                _nodeTTProbeType.InnerText = "Tipo de Sensor conectado al Nodo";
                _rootNode.AppendChild(_nodeTTProbeType);

                // PT100_2F.
                XmlNode _nodePT100_2F = xmlDoc.CreateElement("PT100-2F");
                // Same keys and numbering as the other files. A caller sees only the returned
                // text, never which file produced it.
                _nodePT100_2F.InnerText = "1 -> PT100 - 2 Hilos";
                _rootNode.AppendChild(_nodePT100_2F);

                // PT100_3F.
                XmlNode _nodePT100_3F = xmlDoc.CreateElement("PT100-3F");
                _nodePT100_3F.InnerText = "2 -> PT100 - 3 Hilos";
                _rootNode.AppendChild(_nodePT100_3F);

                // PT100_4F.
                XmlNode _nodePT100_4F = xmlDoc.CreateElement("PT100-4F");
                _nodePT100_4F.InnerText = "3 -> PT100 - 4 Hilos";
                _rootNode.AppendChild(_nodePT100_4F);

                // PT500_2F.
                XmlNode _nodePT500_2F = xmlDoc.CreateElement("PT500-2F");
                _nodePT500_2F.InnerText = "4 -> PT500 - 2 Hilos";
                _rootNode.AppendChild(_nodePT500_2F);

                // PT500_3F.
                XmlNode _nodePT500_3F = xmlDoc.CreateElement("PT500-3F");
                _nodePT500_3F.InnerText = "5 -> PT500 - 3 Hilos";
                _rootNode.AppendChild(_nodePT500_3F);

                // PT500_4F.
                XmlNode _nodePT500_4F = xmlDoc.CreateElement("PT500-4F");
                _nodePT500_4F.InnerText = "6 -> PT500 - 4 Hilos";
                _rootNode.AppendChild(_nodePT500_4F);

                // PT1000_2F.
                XmlNode _nodePT1000_2F = xmlDoc.CreateElement("PT1000-2F");
                _nodePT1000_2F.InnerText = "7 -> PT1000 - 2 Hilos";
                _rootNode.AppendChild(_nodePT1000_2F);

                // PT1000_3F.
                XmlNode _nodePT1000_3F = xmlDoc.CreateElement("PT1000-3F");
                _nodePT1000_3F.InnerText = "8 -> PT1000 - 3 Hilos";
                _rootNode.AppendChild(_nodePT1000_3F);

                // PT1000_4F.
                XmlNode _nodePT1000_4F = xmlDoc.CreateElement("PT1000-4F");
                _nodePT1000_4F.InnerText = "9 -> PT1000 - 4 Hilos";
                _rootNode.AppendChild(_nodePT1000_4F);

                // TCK.
                XmlNode _nodeTCK = xmlDoc.CreateElement("TCK");
                // Letter codes such as K and J are part of the label text and are identical in all
                // three files.
                _nodeTCK.InnerText = "10 -> Termopar K";
                _rootNode.AppendChild(_nodeTCK);

                // TCJ.
                XmlNode _nodeTCJ = xmlDoc.CreateElement("TCJ");
                _nodeTCJ.InnerText = "11 -> Termopar J";
                _rootNode.AppendChild(_nodeTCJ);

                // TCT.
                XmlNode _nodeTCT = xmlDoc.CreateElement("TCT");
                _nodeTCT.InnerText = "12 -> Termopar T";
                _rootNode.AppendChild(_nodeTCT);

                // TCS.
                XmlNode _nodeTCS = xmlDoc.CreateElement("TCS");
                _nodeTCS.InnerText = "13 -> Termopar S";
                _rootNode.AppendChild(_nodeTCS);

                // TCR.
                XmlNode _nodeTCR = xmlDoc.CreateElement("TCR");
                _nodeTCR.InnerText = "14 -> Termopar R";
                _rootNode.AppendChild(_nodeTCR);

                // TCN.
                XmlNode _nodeTCN = xmlDoc.CreateElement("TCN");
                _nodeTCN.InnerText = "15 -> Termopar N";
                _rootNode.AppendChild(_nodeTCN);

                // TCB.
                XmlNode _nodeTCB = xmlDoc.CreateElement("TCB");
                _nodeTCB.InnerText = "16 -> Termopar B";
                _rootNode.AppendChild(_nodeTCB);

                // TCE.
                XmlNode _nodeTCE = xmlDoc.CreateElement("TCE");
                _nodeTCE.InnerText = "17 -> Termopar E";
                _rootNode.AppendChild(_nodeTCE);

                // MV.
                XmlNode _nodeMV = xmlDoc.CreateElement("MV");
                _nodeMV.InnerText = "18 -> [-8; 100]mV";
                _rootNode.AppendChild(_nodeMV);

                // WRITEMODBUS.
                XmlNode _nodeWriteModbus = xmlDoc.CreateElement("WRITEMODBUS");
                _nodeWriteModbus.InnerText = "Escribir el Período de Comunicación y el Tipo de Sensor por el Modbus.";
                _rootNode.AppendChild(_nodeWriteModbus);

                // TTPORTNAME.
                XmlNode _nodeTTPortName = xmlDoc.CreateElement("TTPORTNAME");
                _nodeTTPortName.InnerText = "Seleccionar el Puerto para comunicar por el ModBus con el Gateway.";
                _rootNode.AppendChild(_nodeTTPortName);


                // TTPARITY.
                XmlNode _nodeTTParity = xmlDoc.CreateElement("TTPARITY");
                _nodeTTParity.InnerText = "Seleccionar la Paridad para comunicar por el ModBus con el Gateway.";
                _rootNode.AppendChild(_nodeTTParity);

                // TTBAUDRATE.
                XmlNode _nodeTTBaudrate = xmlDoc.CreateElement("TTBAUDRATE");
                _nodeTTBaudrate.InnerText = "Seleccionar el Baudrate comunicar por el ModBus con el Gateway.";
                _rootNode.AppendChild(_nodeTTBaudrate);

                // TTREFRESHTIME.
                XmlNode _nodeTTRefreshTime = xmlDoc.CreateElement("TTREFRESHTIME");
                _nodeTTRefreshTime.InnerText = "Definir el Período de Comunicación de la aplication con el Gateway por el Modbus.";
                _rootNode.AppendChild(_nodeTTRefreshTime);

                // TTGATEWAYADD.
                XmlNode _nodeTTGatewayAdd = xmlDoc.CreateElement("TTGATEWAYADD");
                _nodeTTGatewayAdd.InnerText = "Definir la dirección del Gateway.";
                _rootNode.AppendChild(_nodeTTGatewayAdd);

                // TTREFRESH.
                XmlNode _nodeTTRefresh = xmlDoc.CreateElement("TTREFRESH");
                _nodeTTRefresh.InnerText = "Haga clic para buscar todos los puertos serie del sistema.";
                _rootNode.AppendChild(_nodeTTRefresh);

                // TTIMAGECONNECT.
                XmlNode _nodeTTImageConnect = xmlDoc.CreateElement("TTIMAGECONNECT");
                _nodeTTImageConnect.InnerText = "Haga clic para conectar por el Modbus al Gateway.";
                _rootNode.AppendChild(_nodeTTImageConnect);

                // TTIMAGEWRITE.
                XmlNode _nodeTTImageWrite = xmlDoc.CreateElement("TTIMAGEWRITE");
                _nodeTTImageWrite.InnerText = "Haga clic para enviar nuevos datos al Gateway.";
                _rootNode.AppendChild(_nodeTTImageWrite);

                // TTIMAGELOGG.
                XmlNode _nodeTTImageLogger = xmlDoc.CreateElement("TTIMAGELOGG");
                _nodeTTImageLogger.InnerText = "Haga clic para comenzar a ahorrar datos a este nodo";
                _rootNode.AppendChild(_nodeTTImageLogger);

                // WRNLOGGER.
                XmlNode _nodeWrnLogger = xmlDoc.CreateElement("WRNLOGGER");
                // Inverted and normal question marks are both stored as literal characters in the
                // phrase.
                _nodeWrnLogger.InnerText = "La grabación de datos está en curso. ¿Quieres parar?";
                _rootNode.AppendChild(_nodeWrnLogger);

                // WARNING.
                XmlNode _nodeWarning = xmlDoc.CreateElement("WARNING");
                _nodeWarning.InnerText = "Advertencia";
                _rootNode.AppendChild(_nodeWarning);

                // TIMEOUT.
                XmlNode _nodeTimeout = xmlDoc.CreateElement("TIMEOUT");
                _nodeTimeout.InnerText = "Tiempo Agotado";
                _rootNode.AppendChild(_nodeTimeout);

                // UNKNOWERROR.
                XmlNode _nodeUnkowError = xmlDoc.CreateElement("UNKNOWERROR");
                _nodeUnkowError.InnerText = "Error Desconocido";
                _rootNode.AppendChild(_nodeUnkowError);

                // IOERROR.
                XmlNode _nodeIOError = xmlDoc.CreateElement("IOERROR");
                _nodeIOError.InnerText = "Error de I/O";
                _rootNode.AppendChild(_nodeIOError);

                // EXCEPTION.
                XmlNode _nodeException = xmlDoc.CreateElement("EXCEPTION");
                _nodeException.InnerText = "Excepción";
                _rootNode.AppendChild(_nodeException);

                // PORTNOTAVAILABLE.
                XmlNode _nodePortNotAvailable = xmlDoc.CreateElement("PORTNOTAVAILABLE");
                _nodePortNotAvailable.InnerText = "Puerto no disponible";
                _rootNode.AppendChild(_nodePortNotAvailable);

                // READINGSUCCESS.
                XmlNode _nodeReadingSuccess = xmlDoc.CreateElement("READINGSUCCESS");
                // Accented letters round-trip through the UTF-16 file in the same way as in the
                // Portuguese builder.
                _nodeReadingSuccess.InnerText = "Lectura con éxito";
                _rootNode.AppendChild(_nodeReadingSuccess);

                // COMMUNICATIONON.
                XmlNode _nodeCommunicationON = xmlDoc.CreateElement("COMMUNICATIONON");
                _nodeCommunicationON.InnerText = "Comunicación connectada";
                _rootNode.AppendChild(_nodeCommunicationON);

                // COMMUNICATIONOFF.
                XmlNode _nodeCommunicationOFF = xmlDoc.CreateElement("COMMUNICATIONOFF");
                _nodeCommunicationOFF.InnerText = "Comunicación desconectada";
                _rootNode.AppendChild(_nodeCommunicationOFF);

                // WRITINGERROR.
                XmlNode _nodeWritingError = xmlDoc.CreateElement("WRITINGERROR");
                _nodeWritingError.InnerText = "Error de Escrito";
                _rootNode.AppendChild(_nodeWritingError);

                // WRITINGSUCESS.
                XmlNode _nodeWritingSucess = xmlDoc.CreateElement("WRITINGSUCESS");
                _nodeWritingSucess.InnerText = "Escrito con éxito";
                _rootNode.AppendChild(_nodeWritingSucess);

                // WRITINGNODE.
                XmlNode _nodeWritingNode = xmlDoc.CreateElement("WRITINGNODE");
                _nodeWritingNode.InnerText = "A escribir en el esclavo";
                _rootNode.AppendChild(_nodeWritingNode);

                // READINGERROR.
                XmlNode _nodeReadingError = xmlDoc.CreateElement("READINGERROR");
                _nodeReadingError.InnerText = "Error de Lectura";
                _rootNode.AppendChild(_nodeReadingError);

                // PROBEINVALID.
                XmlNode _nodeProbeInvalid = xmlDoc.CreateElement("PROBEINVALID");
                _nodeProbeInvalid.InnerText = "Tipo de sensor inválido. Escriba un valor válido y vuelve a tentar, por favor.";
                _rootNode.AppendChild(_nodeProbeInvalid);

                // TRANSINTINVALID.
                XmlNode _nodeTransIntInvalid = xmlDoc.CreateElement("TRANSINTINVALID");
                _nodeTransIntInvalid.InnerText = "Período de Transmisión inválido. Escriba un valor permitido y vuelve a tentar, por favor.";
                _rootNode.AppendChild(_nodeTransIntInvalid);

                // READSLAVE.
                XmlNode _nodeReadingSlave = xmlDoc.CreateElement("READSLAVE");
                _nodeReadingSlave.InnerText = "Leyendo el esclavo";
                _rootNode.AppendChild(_nodeReadingSlave);

                // OUTPUT INDEX.
                XmlNode _nodeOutputIndex = xmlDoc.CreateElement("OUTPUTINDEX");
                _nodeOutputIndex.InnerText = "Índice de la salida";
                _rootNode.AppendChild(_nodeOutputIndex);

                // MINTEMPERATURE.
                XmlNode _nodeMinTemperature = xmlDoc.CreateElement("MINTEMPERATURE");
                _nodeMinTemperature.InnerText = "Valor Min.";
                _rootNode.AppendChild(_nodeMinTemperature);

                // MAXTEMPERATURE.
                XmlNode _nodeMaxTemperature = xmlDoc.CreateElement("MAXTEMPERATURE");
                _nodeMaxTemperature.InnerText = "Valor Máx.";
                _rootNode.AppendChild(_nodeMaxTemperature);

                // NUM_ATTEMPTS.
                XmlNode _nodeNum_Attempts = xmlDoc.CreateElement("NUM_ATTEMPTS");
                _nodeNum_Attempts.InnerText = "Núm. Intentos";
                _rootNode.AppendChild(_nodeNum_Attempts);

                // STATE.
                XmlNode _nodeState = xmlDoc.CreateElement("STATE");
                _nodeState.InnerText = "Estado";
                _rootNode.AppendChild(_nodeState);

                // MA.
                XmlNode _nodemA = xmlDoc.CreateElement("MA");
                _nodemA.InnerText = "mA";
                _rootNode.AppendChild(_nodemA);

                // OUTPUT.
                XmlNode _nodeOutput = xmlDoc.CreateElement("OUTPUT");
                _nodeOutput.InnerText = "Salida";
                _rootNode.AppendChild(_nodeOutput);

                // CURRENT.
                XmlNode _nodeCurrent = xmlDoc.CreateElement("CURRENT");
                _nodeCurrent.InnerText = "Corriente de salida";
                _rootNode.AppendChild(_nodeCurrent);

                // MINTEMP_ERROR.
                XmlNode _nodeMinTemp_Error = xmlDoc.CreateElement("MINTEMP_ERROR");
                // These Spanish error texts are shorter than the English and Portuguese ones, but
                // they sit under the same keys, so lookups behave the same.
                _nodeMinTemp_Error.InnerText = "Valor Mínimo: Valor no válido";
                _rootNode.AppendChild(_nodeMinTemp_Error);

                // MAXTEMP_ERROR.
                XmlNode _nodeMaxTemp_Error = xmlDoc.CreateElement("MAXTEMP_ERROR");
                _nodeMaxTemp_Error.InnerText = "Valor Máximo: Valor no válido";
                _rootNode.AppendChild(_nodeMaxTemp_Error);

                // ATTEMPTS_ERROR.
                XmlNode _nodeAttempts_Error = xmlDoc.CreateElement("ATTEMPTS_ERROR");
                _nodeAttempts_Error.InnerText = "Intentos de Comunicación: Valor no válido";
                _rootNode.AppendChild(_nodeAttempts_Error);

                // TEMP_ANALOG.
                XmlNode _nodeTemp_Analog = xmlDoc.CreateElement("TEMP_ANALOG");
                _nodeTemp_Analog.InnerText = "Valor Sensor";
                _rootNode.AppendChild(_nodeTemp_Analog);

                // WIRELESSNODES.
                XmlNode _nodeWirelessNodes = xmlDoc.CreateElement("WIRELESSNODES");
                // Both section headings exist in all three files, so they resolve in every
                // language.
                _nodeWirelessNodes.InnerText = "Transmisores Inalámbricos";
                _rootNode.AppendChild(_nodeWirelessNodes);

                // ANALOGOUTPUTS.
                XmlNode _nodeAnalogOutputs = xmlDoc.CreateElement("ANALOGOUTPUTS");
                _nodeAnalogOutputs.InnerText = "Salidas Analógicas";
                _rootNode.AppendChild(_nodeAnalogOutputs);

                // TTMINTEMP.
                XmlNode _nodeTTMinTemp = xmlDoc.CreateElement("TTMINTEMP");
                _nodeTTMinTemp.InnerText = "Valor Mínimo -> 4mA";
                _rootNode.AppendChild(_nodeTTMinTemp);

                // TTMAXTEMP.
                XmlNode _nodeTTMaxTemp = xmlDoc.CreateElement("TTMAXTEMP");
                _nodeTTMaxTemp.InnerText = "Valor Máximo -> 20mA";
                _rootNode.AppendChild(_nodeTTMaxTemp);

                // TTATTEMPTS.
                XmlNode _nodeTTAttempts = xmlDoc.CreateElement("TTATTEMPTS");
                _nodeTTAttempts.InnerText = "Intentos de comunicación antes de declarar error de comunicación";
                _rootNode.AppendChild(_nodeTTAttempts);

                // TTSTATUS.
                XmlNode _nodeTTStatus = xmlDoc.CreateElement("TTSTATUS");
                _nodeTTStatus.InnerText = "Los códigos de estado:";
                _rootNode.AppendChild(_nodeTTStatus);

                // TTSTATUS_1.
                XmlNode _nodeTTStatus_1 = xmlDoc.CreateElement("TTSTATUS_1");
                _nodeTTStatus_1.InnerText = "1 - Operação Normal";
                _rootNode.AppendChild(_nodeTTStatus_1);

                // TTSTATUS_2.
                XmlNode _nodeTTStatus_2 = xmlDoc.CreateElement("TTSTATUS_2");
                _nodeTTStatus_2.InnerText = "2 - Sensor com problemas";
                _rootNode.AppendChild(_nodeTTStatus_2);

                // TTSTATUS_3.
                XmlNode _nodeTTStatus_3 = xmlDoc.CreateElement("TTSTATUS_3");
                _nodeTTStatus_3.InnerText = "3 - Temperatura fuera del rango de medición";
                _rootNode.AppendChild(_nodeTTStatus_3);

                // TTSTATUS_4.
                XmlNode _nodeTTStatus_4 = xmlDoc.CreateElement("TTSTATUS_4");
                _nodeTTStatus_4.InnerText = "4 - Sin comunicación inalámbrica";
                _rootNode.AppendChild(_nodeTTStatus_4);

                // TEMP_RANGE.
                XmlNode _nodeTemp_Range = xmlDoc.CreateElement("TEMP_RANGE");
                // Same TEMP_RANGE key as the other files; only the sentence differs.
                _nodeTemp_Range.InnerText = "Rango de medición es incorrecto. Por favor, corrija los valores y vuelva a intentarlo.";
                _rootNode.AppendChild(_nodeTemp_Range);

                // TEMP_GAP.
                XmlNode _nodeTemp_Gap = xmlDoc.CreateElement("TEMP_GAP");
                _nodeTemp_Gap.InnerText = "La gama de mínima es de 40.";
                _rootNode.AppendChild(_nodeTemp_Gap);

                //Save File
                xmlDoc.Save(FileName);
            }
            catch (Exception err)
            {
                System.Windows.Forms.MessageBox.Show(err.Message, "Creating WGW1104 Spanish Language File", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        // Get Version from Language File
        private string Get_Version_File(string filePath)
        {
            // Returned when the file loads but has no VERSION child of ROOT. A caller comparing it
            // with AssemblyVersion then sees a mismatch and rebuilds the file.
            string _language = "NONE";
            // Any failure returns "ERROR": a missing file, malformed XML, or a ROOT child that is
            // not an element, which makes the XmlElement cast in the loop throw. "ERROR" also
            // differs from a real version, so it forces a rebuild.
            try
            {
                // Read the XML file
                XmlDocument doc = new XmlDocument();
                // A null resolver stops Load from fetching any external DTD or entity the file
                // refers to.
                doc.XmlResolver = null;
                doc.Load(filePath);

                // Get the root Node 
                XmlElement root = doc.DocumentElement;

                //Selecting XML Node
                foreach (XmlElement node in root.ChildNodes)
                {
                    // Only ROOT's direct children are examined, and the first VERSION wins. A
                    // VERSION nested deeper is never seen.
                    if (node.Name == "VERSION")
                    {
                        _language = node.InnerText;
                        break;
                    }
                }                
                return _language;
            }
            catch
            {
               return "ERROR";
            }            
        }

        // Select Language to Translate
        public string Get_Translation_Phrase(string word2Translate)
        {
            // An empty string comes back for an unknown key, for a failed load, and for a key
            // whose text is empty, such as STATUS.
            string _translatedWord = "";

            try
            {
                // The whole language file is loaded on every call, so N lookups mean N reads and
                // parses of the file.
                XmlDocument doc = new XmlDocument();
                doc.XmlResolver = null;
                // The file name is rebuilt from Language_Selected. "English" and "ENGLISH" both
                // give "<Model>_ENGLISH.xml", while a value with no matching file makes Load throw
                // and leads to the message box below.
                doc.Load(appPath + @"\" + Model + @"_" + Language_Selected.ToUpper() + @".xml");

                // Get the root Node 
                XmlElement root = doc.DocumentElement;

                //Selecting XML Node
                foreach (XmlNode node in root.ChildNodes)
                {
                    // The name comparison is ordinal and case-sensitive, so "portname" finds
                    // nothing. If a file contained duplicate keys, the first one would win.
                    if (node.Name == word2Translate)
                    {
                        _translatedWord = node.InnerText;
                        break;
                    }                    
                }
            }
            catch (Exception err)
            {
                // The failure is reported to the user on every call, so a missing language file
                // produces one box per lookup.
                System.Windows.Forms.MessageBox.Show(err.Message, @"Loading Translation File " + Language_Selected.ToUpper() + @".xml", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }

            return _translatedWord;
        }

        // Get Language Selected from Settings File
        public string Get_Language_Selected()
        {            
            // The fallback is in mixed case. Get_Translation_Phrase upper-cases it, so it still
            // resolves to the ENGLISH file.
            string _languageSelected = "English";
            try
            {
                XmlDocument doc = new XmlDocument();
                doc.XmlResolver = null;
                // The settings file is read on every call rather than returning the
                // Language_Selected field, so a value changed in the file on disk is picked up.
                doc.Load(Settings_File_path);

                // Get the root Node 
                XmlElement root = doc.DocumentElement;
                
                //Selecting XML Node
                foreach (XmlNode node in root.ChildNodes)
                {
                    // Only a LANG_CHOSEN directly under ROOT is read. If none exists, the fallback
                    // is returned without any message.
                    if (node.Name == "LANG_CHOSEN")
                    {
                        _languageSelected = node.InnerText;
                        break;
                    }
                }                
            }
            catch (Exception err)
            {
                // A load failure is reported here, unlike a missing element, and the fallback
                // "English" is still returned afterwards.
                System.Windows.Forms.MessageBox.Show(err.Message, "Getting Language Selected", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }

            return _languageSelected;
        }
        
        // Select Language Selected to Settings File
        public void Set_Language_Selected(string Language)
        {
            // This is a read-modify-write of the settings file. VERSION and every other element
            // are kept, so the next start does not rebuild the file.
            try
            {
                XmlDocument doc = new XmlDocument();
                doc.XmlResolver = null;
                // If the settings file is absent, Load throws and the method ends in the message
                // box. It does not create the file.
                doc.Load(Settings_File_path);

                // Get the root Node 
                XmlElement root = doc.DocumentElement;

                //Selecting XML Node
                foreach (XmlNode node in root.ChildNodes)
                {
                    if (node.Name == "LANG_CHOSEN")
                    {
                        // The value is stored upper-cased so it matches the language file
                        // suffixes. For example, "Español" becomes "ESPAÑOL" and selects
                        // "<Model>_ESPAÑOL.xml".
                        node.InnerText = Language.ToUpper();
                        break;
                    }
                }
                
                // Saving Settings
                doc.Save(Settings_File_path);
                // The field changes only after Save succeeds, so a failed save leaves the
                // in-memory choice unchanged. Any string is accepted, and a name with no matching
                // language file makes later lookups report a load error.
                this.Language_Selected = Language.ToUpper();
            }
            catch (Exception err)
            {
                System.Windows.Forms.MessageBox.Show(err.Message, "Setting Language Selected", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }       
    }
}

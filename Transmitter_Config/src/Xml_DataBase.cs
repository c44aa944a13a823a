/*
 * Keeps the application's settings and its translated interface text in XML files next to the
 * running executable. It builds these files with default content and reads or updates single
 * elements on demand. The constructor resolves the file paths and reads the chosen language, which
 * first makes sure the settings file exists at the current product version; each Create method
 * rebuilds its file only when the stored VERSION text differs. Every reader loads its file afresh,
 * scans the root's children by element name, and returns a default (null, empty, false or a
 * fallback) when the element is missing or loading fails. Command, serial and device lookups
 * depend on the exact nesting and child order written by Create_XML_Settings_File, and
 * Get_Translation_Phrase picks its file from Language_Selected, so language file names and stored
 * language names must agree.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;
using System.Windows;
using System.Xml;

namespace Transmitter_Config
{
    /// <summary>
    /// Holds no open document: each call loads its XML file from disk, so a change made by one
    /// method is seen by the next only after that method has saved. The public path fields start as
    /// bare file names and become absolute in the constructor.
    /// </summary>
    class Xml_DataBase
    {
        /// <summary>
        /// Folder of the running executable's main module. Every XML file is resolved against it,
        /// including the path Get_Translation_Phrase builds from Language_Selected.
        /// </summary>
        public string appPath = "";

         //XML FILES FOR CONFIGURATION AND PARAMETERS
        public String Xml_System_Settings = "SystemSettings.xml";
        /// <summary>
        /// Only read by this class, in Copy_Serial_Port_Name; no method here creates or writes it.
        /// </summary>
        public String Xml_Serial_Settings = "Serial_Settings.xml";
        /// <summary>
        /// Each language file name is the upper-case language name stored under LANGUAGES plus
        /// .xml. That is what lets Get_Translation_Phrase rebuild the path from Language_Selected,
        /// e.g. "ENGLISH" gives appPath\ENGLISH.xml.
        /// </summary>
        public string Xml_English  = "ENGLISH.xml";
        public string Xml_Portugues = "PORTUGUÊS.xml";
		public string Xml_Spanish = "ESPAÑOL.xml";
        
        //Assembly version
        string AssemblyVersion = "";

        //Current language selected
        public string Language_Selected;
        
        //Load the Application Path
        public Xml_DataBase() 
        {               
            // The product version read here is written into every generated file's VERSION element
            // and compared with it later. A build with a different product version therefore makes
            // each Create method discard its old file.
            System.Reflection.Assembly assem = System.Reflection.Assembly.GetExecutingAssembly();                     
            System.Diagnostics.FileVersionInfo vers = System.Diagnostics.FileVersionInfo.GetVersionInfo(assem.Location);
            AssemblyVersion = vers.ProductVersion;
            // The folder comes from the file of the process's main module, so the XML files sit
            // beside the executable that was started.
            appPath = System.IO.Path.GetDirectoryName(System.Diagnostics.Process.GetCurrentProcess().MainModule.FileName);

            //Update XML files full paths
            Xml_System_Settings = appPath + "\\" + Xml_System_Settings;
            // Each path is joined with a literal backslash, so a folder D and Serial_Settings.xml
            // give D\Serial_Settings.xml.
            Xml_Serial_Settings = appPath + "\\" + Xml_Serial_Settings;
            Xml_English = appPath + "\\" + Xml_English;
            Xml_Portugues = appPath + "\\" + Xml_Portugues;
			// These assignments and the version read above must come before the language lookup
			// that follows. That lookup calls Create_XML_Settings_File, which needs the absolute
			// settings path and the product version to decide whether to rebuild.
			Xml_Spanish = appPath + "\\" + Xml_Spanish;

            //Load actual selected language
            Language_Selected = Get_Language_Selected();


        }       
        //Creating ALL necessary files
        //****************************************************************************************
        public void Create_XML_Settings_File()
        {
            // Rebuilds SystemSettings.xml only when it is missing or its VERSION text differs from
            // the assembly's product version. A rebuild writes defaults everywhere, so the stored
            // language, serial port name and driver flags return to their defaults after a version
            // change. Any exception is shown in a warning box instead of being thrown. If it
            // happens after the old file was deleted, no file is left, and the next call builds it
            // again from scratch.
            try
            {
                if (File.Exists(Xml_System_Settings))
                {
                    // Get_Version_File returns "NONE" when there is no VERSION element and "ERROR"
                    // when the file cannot be loaded. Unless the product version is literally one
                    // of those words, either case falls through to the delete and rebuild.
                    if (AssemblyVersion == Get_Version_File(Xml_System_Settings))
                    {
                        //Do nothing - because the File already exist
                        return;
                    }
                    else
                    {
                        //DELETE THE OLD FILE
                        File.Delete(Xml_System_Settings);
                    }
                }

                XmlDocument xmlDoc = new XmlDocument();                
                // Save later writes the file in the encoding named by this declaration, which
                // keeps characters such as the Ê and Ñ in the language names below.
                XmlNode xmlNode = xmlDoc.CreateXmlDeclaration("1.0", "UTF-16", null);
                xmlDoc.AppendChild(xmlNode);
                // Every reader starts from DocumentElement and scans its direct children by name.
                // The elements appended to ROOT are therefore the top-level keys: VERSION,
                // LANGUAGES, LANG_CHOSEN, SERIAL_PORT, the two driver flags, DEVICES, INTERFACES,
                // COMMANDS and PRODLINKS.
                XmlNode parentNode = xmlDoc.CreateElement("ROOT");
                xmlDoc.AppendChild(parentNode);


                // Written first so that Get_Version_File finds it with the same root scan that the
                // Create methods use for their up-to-date check.
                XmlNode Node = xmlDoc.CreateElement("VERSION");                                                
                Node.InnerText = AssemblyVersion;
                parentNode.AppendChild(Node);

                // Get_Languages_Availables returns these entries in document order, recased to a
                // leading capital. Their upper-case form must match a language file's base name,
                // or Get_Translation_Phrase cannot load that file.
                XmlNode LANGSNode = xmlDoc.CreateElement("LANGUAGES");
                parentNode.AppendChild(LANGSNode);

                XmlNode LANGS1Node = xmlDoc.CreateElement("LANGUAGE_1");
                LANGS1Node.InnerText = "ENGLISH";
                LANGSNode.AppendChild(LANGS1Node);

                XmlNode LANGS2Node = xmlDoc.CreateElement("LANGUAGE_2");
                LANGS2Node.InnerText = "PORTUGUÊS";
                LANGSNode.AppendChild(LANGS2Node);

                XmlNode LANGS3Node = xmlDoc.CreateElement("LANGUAGE_3");
                LANGS3Node.InnerText = "ESPAÑOL";
                LANGSNode.AppendChild(LANGS3Node);


                XmlNode LANGNode = xmlDoc.CreateElement("LANG_CHOSEN");                                                
                // The default choice copies LANGUAGE_1's text, giving "ENGLISH".
                // Get_Translation_Phrase turns that into ENGLISH.xml, the same name that
                // Xml_English uses.
                LANGNode.InnerText = LANGS1Node.InnerText;
                parentNode.AppendChild(LANGNode);

                XmlNode CNode = xmlDoc.CreateElement("SERIAL_PORT");
                // Default port name; Copy_Serial_Port_Name overwrites it with the NAME text read
                // from Serial_Settings.xml.
                CNode.InnerText = "COM1";
                parentNode.AppendChild(CNode);


                XmlNode FTDI_Driver = xmlDoc.CreateElement("FTDI_DRIVERS");
                // Driver flags are stored as the text "TRUE" or "FALSE". The getters return true
                // only for the exact upper-case "TRUE", and the setters write that same form.
                FTDI_Driver.InnerText = "FALSE";
                parentNode.AppendChild(FTDI_Driver);

                XmlNode MICROCHIP_Driver = xmlDoc.CreateElement("MICROCHIP_DRIVERS");
                MICROCHIP_Driver.InnerText = "FALSE";
                parentNode.AppendChild(MICROCHIP_Driver);

                /////////////////////////////////////////////////////////DEVICES//////////////////////////////////////////////////////
                XmlNode DEVnode = xmlDoc.CreateElement("DEVICES");
                // The device tree has four levels: DEVICES, then families (only TRANSMITTERS
                // here), then groups (HEAD, DIN, WIRELESS), each holding one ICON plus its model
                // elements, and each model holding a single ICON. Get_Device_Families,
                // Get_Device_Groups, Get_Device_Groups_ICONS, Get_Device_Models and
                // Get_Device_Icons each walk this nesting level by level.
                parentNode.AppendChild(DEVnode);

                //TRANSMITTERS
                XmlNode TypeNode1 = xmlDoc.CreateElement("TRANSMITTERS");
                // The family element gets no ICON of its own, so Get_Device_Groups for
                // "TRANSMITTERS" returns just the three group names.
                DEVnode.AppendChild(TypeNode1);

                //HEAD
                XmlNode nodeGroup1 = xmlDoc.CreateElement("HEAD");
                TypeNode1.AppendChild(nodeGroup1);
                    // The group's ICON comes before its models. Get_Device_Groups_ICONS finds it
                    // by name, while Get_Device_Models and Get_Device_Icons skip it by name, so
                    // its position does not change their results.
                    XmlNode nodeHead = xmlDoc.CreateElement("ICON");
                    nodeHead.InnerText = "HEAD_ICON.png";
                    nodeGroup1.AppendChild(nodeHead);
                //ADDING MODELS TO HEAD GROUP

                    XmlNode nodeTHU1102 = xmlDoc.CreateElement("THU1102");
                    // A model element's name is what Get_Device_Models returns and what
                    // GetProductLink looks up under PRODLINKS, so a link is found only when the
                    // same name appears in both places.
                    nodeGroup1.AppendChild(nodeTHU1102);

                        //ADD THE ICON TO MODEL
                        XmlNode ThumbnailModelnodeTHU1102 = xmlDoc.CreateElement("ICON");
                        ThumbnailModelnodeTHU1102.InnerText = "THU1102.png";
                        nodeTHU1102.AppendChild(ThumbnailModelnodeTHU1102);

                    XmlNode nodeTHP1217 = xmlDoc.CreateElement("THP1217");
                    nodeGroup1.AppendChild(nodeTHP1217);

                        XmlNode ThumbnailModelnodeTHP1217 = xmlDoc.CreateElement("ICON");
                        ThumbnailModelnodeTHP1217.InnerText = "THP1217.png";
                        nodeTHP1217.AppendChild(ThumbnailModelnodeTHP1217);                  

                    XmlNode nodeTHT1216 = xmlDoc.CreateElement("THT1216");
                    nodeGroup1.AppendChild(nodeTHT1216);

                        XmlNode ThumbnailModelnodeTHT1216 = xmlDoc.CreateElement("ICON");
                        ThumbnailModelnodeTHT1216.InnerText = "THT1216.png";
                        nodeTHT1216.AppendChild(ThumbnailModelnodeTHT1216);

                    XmlNode nodeTHP101 = xmlDoc.CreateElement("THP101");
                    nodeGroup1.AppendChild(nodeTHP101);

                        XmlNode ThumbnailModelnodeTHP101 = xmlDoc.CreateElement("ICON");
                        ThumbnailModelnodeTHP101.InnerText = "THP101.png";
                        nodeTHP101.AppendChild(ThumbnailModelnodeTHP101);

                    XmlNode nodeTHT201 = xmlDoc.CreateElement("THT201");
                    nodeGroup1.AppendChild(nodeTHT201);

                        XmlNode ThumbnailModelnodeTHT201 = xmlDoc.CreateElement("ICON");
                        ThumbnailModelnodeTHT201.InnerText = "THT201.png";
                        nodeTHT201.AppendChild(ThumbnailModelnodeTHT201);

                    XmlNode nodeTHU301 = xmlDoc.CreateElement("THU301");
                    nodeGroup1.AppendChild(nodeTHU301);

                        XmlNode ThumbnailModelnodeTHU301 = xmlDoc.CreateElement("ICON");
                        ThumbnailModelnodeTHU301.InnerText = "THU301.png";
                        nodeTHU301.AppendChild(ThumbnailModelnodeTHU301);

                    XmlNode nodeTHT202 = xmlDoc.CreateElement("THT202");
                    nodeGroup1.AppendChild(nodeTHT202);

                        XmlNode ThumbnailModelnodeTHT202 = xmlDoc.CreateElement("ICON");
                        ThumbnailModelnodeTHT202.InnerText = "THT202.png";
                        nodeTHT202.AppendChild(ThumbnailModelnodeTHT202);

                    XmlNode nodeTHP102 = xmlDoc.CreateElement("THP102");
                    nodeGroup1.AppendChild(nodeTHP102);

                        XmlNode ThumbnailModelnodeTHP102 = xmlDoc.CreateElement("ICON");
                        ThumbnailModelnodeTHP102.InnerText = "THP102.png";
                        nodeTHP102.AppendChild(ThumbnailModelnodeTHP102);           

                    XmlNode nodeTHM501 = xmlDoc.CreateElement("THM501");
                    nodeGroup1.AppendChild(nodeTHM501);

                        XmlNode ThumbnailModelnodeTHM501 = xmlDoc.CreateElement("ICON");
                        ThumbnailModelnodeTHM501.InnerText = "THM501.png";
                        nodeTHM501.AppendChild(ThumbnailModelnodeTHM501);


           
                //DIN RAIL 
                XmlNode nodeGroup2 = xmlDoc.CreateElement("DIN");                        
                // Nine models were added to HEAD above, so Get_Device_Models("TRANSMITTERS",
                // "HEAD") returns nine names and Get_Device_Icons returns nine icon file names in
                // matching order.
                TypeNode1.AppendChild(nodeGroup2);

                    XmlNode nodeDIN = xmlDoc.CreateElement("ICON");
                    nodeDIN.InnerText = "DIN.png";
                    nodeGroup2.AppendChild(nodeDIN);

                    // The DIN group repeats the HEAD layout (group ICON first, then models with
                    // one ICON each), here with three models.
                    XmlNode nodeTDU1218 = xmlDoc.CreateElement("TDU1218");
                    nodeGroup2.AppendChild(nodeTDU1218);

                        XmlNode ThumbnailModelnodeTDU1218 = xmlDoc.CreateElement("ICON");
                        ThumbnailModelnodeTDU1218.InnerText = "TDU1218.png";
                        nodeTDU1218.AppendChild(ThumbnailModelnodeTDU1218);

                    XmlNode nodeTDU1219 = xmlDoc.CreateElement("TDU1219");
                    nodeGroup2.AppendChild(nodeTDU1219);

                        XmlNode ThumbnailModelnodeTDU1219 = xmlDoc.CreateElement("ICON");
                        ThumbnailModelnodeTDU1219.InnerText = "TDU1219.png";
                        nodeTDU1219.AppendChild(ThumbnailModelnodeTDU1219);

                    XmlNode nodeTDU301 = xmlDoc.CreateElement("TDU301");
                    nodeGroup2.AppendChild(nodeTDU301);

                        XmlNode ThumbnailModelnodeTDU301 = xmlDoc.CreateElement("ICON");
                        ThumbnailModelnodeTDU301.InnerText = "TDU301.png";
                        nodeTDU301.AppendChild(ThumbnailModelnodeTDU301);

                //WIRELESS 
                XmlNode nodeGroup3 = xmlDoc.CreateElement("WIRELESS");
                // Same layout again; WIRELESS ends up with five models, so its Get_Device_Models
                // result has five names.
                TypeNode1.AppendChild(nodeGroup3);

                    XmlNode nodeWIRELESS = xmlDoc.CreateElement("ICON");
                    nodeWIRELESS.InnerText = "WIRELESS.png";
                    nodeGroup3.AppendChild(nodeWIRELESS);

                    XmlNode nodeOneWireless = xmlDoc.CreateElement("WGW1104");
                    nodeGroup3.AppendChild(nodeOneWireless);

                        XmlNode ThumbnailModelnodeNodeOneWireless = xmlDoc.CreateElement("ICON");
                        ThumbnailModelnodeNodeOneWireless.InnerText = "WGW1104.png";
                        nodeOneWireless.AppendChild(ThumbnailModelnodeNodeOneWireless);


                    XmlNode nodeOneWirelessGW = xmlDoc.CreateElement("WGW410");
                    nodeGroup3.AppendChild(nodeOneWirelessGW);

                        XmlNode ThumbnailModelnodeOneWirelessGW = xmlDoc.CreateElement("ICON");
                        ThumbnailModelnodeOneWirelessGW.InnerText = "WGW410.png";
                        nodeOneWirelessGW.AppendChild(ThumbnailModelnodeOneWirelessGW);


                    XmlNode nodeDUOS = xmlDoc.CreateElement("DUOS");
                    nodeGroup3.AppendChild(nodeDUOS);

                                  XmlNode ThumbnailModelnodeDUOS = xmlDoc.CreateElement("ICON");
                        ThumbnailModelnodeDUOS.InnerText = "DUOS.png";
                        nodeDUOS.AppendChild(ThumbnailModelnodeDUOS);


                    XmlNode nodePLUS = xmlDoc.CreateElement("PLUS");
                    nodeGroup3.AppendChild(nodePLUS);

                        XmlNode ThumbnailModelnodePLUS = xmlDoc.CreateElement("ICON");
                        ThumbnailModelnodePLUS.InnerText = "PLUS.png";
                        nodePLUS.AppendChild(ThumbnailModelnodePLUS);


                    XmlNode nodePLUSSERIAL = xmlDoc.CreateElement("SERIAL");
                    nodeGroup3.AppendChild(nodePLUSSERIAL);

                    XmlNode ThumbnailModelnodePLUSSERIAL = xmlDoc.CreateElement("ICON");
                    ThumbnailModelnodePLUSSERIAL.InnerText = "SERIAL.png";
                    nodePLUSSERIAL.AppendChild(ThumbnailModelnodePLUSSERIAL);
                //////////////////////////////////////////////////////SERIAL CONFIGURATIONS///////////////////////////////////////////
                XmlNode SERnode = xmlDoc.CreateElement("INTERFACES");
                // INTERFACES holds one element per port type; Get_Serial_Port_Configs reads only
                // the USB-COM element.
                parentNode.AppendChild(SERnode);

                //Create Element for serial port type - example : USB-COM
                XmlNode SERTypeU = xmlDoc.CreateElement("USB-COM");
                SERnode.AppendChild(SERTypeU);
                //Create Elements for serial port name - example : USB Serial Port
                XmlNode SERName = xmlDoc.CreateElement("NAME");
                SERName.InnerText = "USB Serial Port";
                // NAME sits beside the CONFIG entries but stays out of the configuration list,
                // because Get_Serial_Port_Configs keeps only children whose names contain
                // "CONFIG".
                SERTypeU.AppendChild(SERName);
                //Create Elements configurations - example : 9600 8 NONE n1
                XmlNode SERconfiguration1 = xmlDoc.CreateElement("CONFIG1");
                // Children of each CONFIG element are read by position, not by name: index 0 is
                // baud rate, 1 data bits, 2 stop bits and 3 parity, so this order has to be kept.
                // The first two are parsed as integers, so their text must stay plain decimal.
                SERTypeU.AppendChild(SERconfiguration1);
                XmlNode SERbaudrate1 = xmlDoc.CreateElement("BAUDRATE");
                SERbaudrate1.InnerText = "2400";
                SERconfiguration1.AppendChild(SERbaudrate1);
                XmlNode SERdatabits1 = xmlDoc.CreateElement("DATABITS");
                SERdatabits1.InnerText = "8";
                SERconfiguration1.AppendChild(SERdatabits1);
                XmlNode SERstopbits1 = xmlDoc.CreateElement("STOPBITS");
                SERstopbits1.InnerText = "1";
                SERconfiguration1.AppendChild(SERstopbits1);
                XmlNode SERparity1 = xmlDoc.CreateElement("PARITY");
                SERparity1.InnerText = "NONE";
                SERconfiguration1.AppendChild(SERparity1);
                //Create more Elements configurations (An alternative configuration)
                XmlNode SERconfiguration2 = xmlDoc.CreateElement("CONFIG2");
                // Get_Serial_Port_Configs returns configurations in document order, so this 9600
                // entry comes back as the second element, after the 2400 one.
                SERTypeU.AppendChild(SERconfiguration2);
                XmlNode SERbaudrate2 = xmlDoc.CreateElement("BAUDRATE");
                SERbaudrate2.InnerText = "9600";
                SERconfiguration2.AppendChild(SERbaudrate2);
                XmlNode SERdatabits2 = xmlDoc.CreateElement("DATABITS");
                SERdatabits2.InnerText = "8";
                SERconfiguration2.AppendChild(SERdatabits2);
                XmlNode SERstopbits2 = xmlDoc.CreateElement("STOPBITS");
                SERstopbits2.InnerText = "1";
                SERconfiguration2.AppendChild(SERstopbits2);
                XmlNode SERparity2 = xmlDoc.CreateElement("PARITY");
                SERparity2.InnerText = "NONE";
                SERconfiguration2.AppendChild(SERparity2);

                /////////////////////////////////////////////////////////COMMANDS//////////////////////////////////////////////////////
                XmlNode CMDnode = xmlDoc.CreateElement("COMMANDS");
                // Each command element is named after a Command_Names member, because
                // Get_Command_Info matches it with Name.ToString().
                parentNode.AppendChild(CMDnode);

                //The configuration will be built in a hierarchical model
                //example:
                //If a command will be used for reading a temperature from a device, then the commnand node will be named as temperature and all that we 
                //need to know about that command, like the command itself, its retries as Value and timeout will be stored under it.

                XmlNode nodeGETDEVINFO = xmlDoc.CreateElement("GET_DEVICE_INFO");
                CMDnode.AppendChild(nodeGETDEVINFO);

                //Command as Hexadecimal
                byte[] hexa = { 0x3A, 0x01, 0x00, 0x3B};
                //Convert this buffer of bytes to a String to store on the XML file with the comand configurations
                string hexaString = "";
                // Stored as two-digit upper-case hex values joined by semicolons.
                // ConvertCommand2ByteArray splits on the semicolons and parses each piece in base
                // 16, so reading the command gives back the same bytes.
                hexaString = Convert_ByteArray2String(hexa);
                // COMMAND, TIMEOUT and RETRIES must stay in this order, because Get_Command_Info
                // reads ChildNodes[0], [1] and [2] instead of looking them up by name.
                XmlElement SubNodecom0x00 = xmlDoc.CreateElement("COMMAND");
                SubNodecom0x00.InnerText = hexaString;
                nodeGETDEVINFO.AppendChild(SubNodecom0x00);

                XmlElement SubNodeTimeout0x00 = xmlDoc.CreateElement("TIMEOUT");
                // TIMEOUT and RETRIES are parsed with Convert.ToInt32, so their text must be
                // decimal integers; for this command they come back as 1000 and 5.
                SubNodeTimeout0x00.InnerText = "1000";
                nodeGETDEVINFO.AppendChild(SubNodeTimeout0x00);

                XmlElement SubNodeRetries0x00 = xmlDoc.CreateElement("RETRIES");
                SubNodeRetries0x00.InnerText = "5";
                nodeGETDEVINFO.AppendChild(SubNodeRetries0x00);


                ///////Product Links
                XmlNode nodeProdLinks = xmlDoc.CreateElement("PRODLINKS");
                // PRODLINKS maps a model element name to the text GetProductLink returns. Lookups
                // use the exact, case-sensitive name, and an unknown model gives null.
                parentNode.AppendChild(nodeProdLinks);

                XmlNode nodeTHU1102Link = xmlDoc.CreateElement("THU1102");
                nodeTHU1102Link.InnerText = "https://www.products-vendor.example/en/product/wired-transmitters/inhead/thu1102-universal-temperature-head-transmitter-with-420-ma-output/";
                nodeProdLinks.AppendChild(nodeTHU1102Link);

                XmlNode nodeTHP1217Link = xmlDoc.CreateElement("THP1217");
                nodeTHP1217Link.InnerText = "https://www.products-vendor.example/en/product/wired-transmitters/inhead/";
                nodeProdLinks.AppendChild(nodeTHP1217Link);

                XmlNode nodeTHT1216Link = xmlDoc.CreateElement("THT1216");
                nodeTHT1216Link.InnerText = "https://www.products-vendor.example/en/product/wired-transmitters/inhead/";
                nodeProdLinks.AppendChild(nodeTHT1216Link);

                XmlNode nodeTHP101Link = xmlDoc.CreateElement("THP101");
                nodeTHP101Link.InnerText = "https://www.products-vendor.example/en/product/wired-transmitters/inhead/thp101-pt100-temperature-head-transmitter-with-420-ma-output/";
                nodeProdLinks.AppendChild(nodeTHP101Link);

                XmlNode nodeTHT201Link = xmlDoc.CreateElement("THT201");
                nodeTHT201Link.InnerText = "https://www.products-vendor.example/en/product/wired-transmitters/inhead/tht201-thermocouple-temperature-head-transmitter-with-420-ma-output/";
                nodeProdLinks.AppendChild(nodeTHT201Link);

                XmlNode nodeTHU301Link = xmlDoc.CreateElement("THU301");
                nodeTHU301Link.InnerText = "https://www.products-vendor.example/en/product/wired-transmitters/inhead/thu301-i-universal-isolated-head-transmitter/";
                nodeProdLinks.AppendChild(nodeTHU301Link);

                XmlNode nodeTHT202Link = xmlDoc.CreateElement("THT202");
                nodeTHT202Link.InnerText = "https://www.products-vendor.example/en/product/wired-transmitters/inhead/tht202-i-thermocouple-isolated-temperature-head-transmitter/";
                nodeProdLinks.AppendChild(nodeTHT202Link);

                XmlNode nodeTHP102Link = xmlDoc.CreateElement("THP102");
                nodeTHP102Link.InnerText = "https://www.products-vendor.example/en/product/wired-transmitters/inhead/thp102-i-pt100-isolated-temperature-head-transmitter/";
                nodeProdLinks.AppendChild(nodeTHP102Link);

                XmlNode nodeTHM501Link = xmlDoc.CreateElement("THM501");
                nodeTHM501Link.InnerText = "https://www.products-vendor.example/en/product/wired-transmitters/inhead/thm501-pt100-temperature-head-transmitter-with-modbus-rtu-output/";
                nodeProdLinks.AppendChild(nodeTHM501Link);

                XmlNode nodeTHM601Link = xmlDoc.CreateElement("THM601");
                nodeTHM601Link.InnerText = "https://www.products-vendor.example/en/product/wired-transmitters/inhead/";
                nodeProdLinks.AppendChild(nodeTHM601Link);

                XmlNode nodeTDU1218Link = xmlDoc.CreateElement("TDU1218");
                nodeTDU1218Link.InnerText = "https://www.products-vendor.example/en/product/wired-transmitters/din-rail/";
                nodeProdLinks.AppendChild(nodeTDU1218Link);

                XmlNode nodeTDU1219Link = xmlDoc.CreateElement("TDU1219");
                nodeTDU1219Link.InnerText = "https://www.products-vendor.example/en/product/wired-transmitters/din-rail/";
                nodeProdLinks.AppendChild(nodeTDU1219Link);

                XmlNode nodeTDU301Link = xmlDoc.CreateElement("TDU301");
                nodeTDU301Link.InnerText = "https://www.products-vendor.example/en/product/wired-transmitters/din-rail/";
                nodeProdLinks.AppendChild(nodeTDU301Link);

                XmlNode nodeWGW1104Link = xmlDoc.CreateElement("WGW1104");
                nodeWGW1104Link.InnerText = "https://www.products-vendor.example/en/product/wireless-systems/one-wireless-system/";
                nodeProdLinks.AppendChild(nodeWGW1104Link);

                XmlNode nodeWGW410Link = xmlDoc.CreateElement("WGW410");
                nodeWGW410Link.InnerText = "https://www.products-vendor.example/en/product/wireless-systems/one-wireless-system/";
                nodeProdLinks.AppendChild(nodeWGW410Link);

                XmlNode nodeDUOSLink = xmlDoc.CreateElement("DUOS");
                nodeDUOSLink.InnerText = "https://www.products-vendor.example/en/product/wireless-systems/duos/";
                nodeProdLinks.AppendChild(nodeDUOSLink);

                XmlNode nodePLUSLink = xmlDoc.CreateElement("PLUS");
                nodePLUSLink.InnerText = "https://www.products-vendor.example/en/product/wireless-systems/plus/";
                nodeProdLinks.AppendChild(nodePLUSLink);

                XmlNode nodePLUSSERIALLink = xmlDoc.CreateElement("SERIAL");
                nodePLUSSERIALLink.InnerText = "https://www.products-vendor.example/en/product/wireless-systems/plus-wireless-system/";
                nodeProdLinks.AppendChild(nodePLUSSERIALLink);

                // Saving happens only after the whole tree is built, so an exception while
                // building writes nothing.
                xmlDoc.Save(Xml_System_Settings);

            }
            catch (Exception exc)
            {
                // Errors are reported here instead of thrown, so the constructor's path through
                // this method carries on, and later loads of a missing file report their own
                // failures.
                MessageBox.Show(exc.Message, "Creating Settings.xml", MessageBoxButton.OK, MessageBoxImage.Warning);
            }
        }

        /// <summary>
        /// Builds ENGLISH.xml under the same version gate as the settings file: the file is kept
        /// when its VERSION matches, otherwise deleted and rewritten. The file is a flat list under
        /// ROOT in which each element name is a lookup key for Get_Translation_Phrase and its text
        /// is the phrase to show.
        /// </summary>
        public void Create_English_Language()
        {
            
            try
            {
                if (File.Exists(Xml_English))
                {
                    if (AssemblyVersion == Get_Version_File(Xml_English))
                    {
                        //Do nothing - because the File already exist
                        return;
                    }
                    else
                    {
                        //DELETE THE OLD FILE
                        File.Delete(Xml_English);
                    }
                }
                XmlDocument xmlDoc = new XmlDocument();
                XmlNode xmlNode = xmlDoc.CreateXmlDeclaration("1.0", "UTF-16", null);
                xmlDoc.AppendChild(xmlNode);
                XmlNode parentNode = xmlDoc.CreateElement("ROOT");
                xmlDoc.AppendChild(parentNode);

                // VERSION sits among the phrase keys because Get_Translation_Phrase scans the same
                // root children; asking it for "VERSION" returns the version string.
                XmlNode Node = xmlDoc.CreateElement("VERSION");                                                
                Node.InnerText = AssemblyVersion;
                parentNode.AppendChild(Node);

                //FILE MENU BUTTONS
                XmlNode NodeTag = xmlDoc.CreateElement("FILE");                                
                NodeTag.InnerText = "File";
                parentNode.AppendChild(NodeTag);

                 NodeTag = xmlDoc.CreateElement("OPEN_CONFIG");                                
                NodeTag.InnerText = "Open Configuration";
                parentNode.AppendChild(NodeTag);

                NodeTag = xmlDoc.CreateElement("SAVE_CONFIG");                                
                NodeTag.InnerText = "Save Configuration";
                parentNode.AppendChild(NodeTag);

                NodeTag = xmlDoc.CreateElement("SAVE_CONFIG_AS");                                
                NodeTag.InnerText = "Save Configuration As";
                parentNode.AppendChild(NodeTag);

                NodeTag = xmlDoc.CreateElement("CLOSE");                                
                NodeTag.InnerText = "Close";
                parentNode.AppendChild(NodeTag);

                //TOOLS MENU BUTTONS
                NodeTag = xmlDoc.CreateElement("TOOLS");                                
                NodeTag.InnerText = "Tools";
                parentNode.AppendChild(NodeTag);

                NodeTag = xmlDoc.CreateElement("GET_CONFIG");                                
                NodeTag.InnerText = "Read Configuration";
                parentNode.AppendChild(NodeTag);

                NodeTag = xmlDoc.CreateElement("SEND_CONFIG");                                
                NodeTag.InnerText = "Write Configuration";
                parentNode.AppendChild(NodeTag);

                NodeTag = xmlDoc.CreateElement("SEARCH_CONNECT");                                
                NodeTag.InnerText = "Search and Connect";
                parentNode.AppendChild(NodeTag);

                NodeTag = xmlDoc.CreateElement("THEMES");                                
                NodeTag.InnerText = "Themes";
                parentNode.AppendChild(NodeTag);

                NodeTag = xmlDoc.CreateElement("SERIAL_CONFIG");                                
                NodeTag.InnerText = "Serial Port Configuration";
                parentNode.AppendChild(NodeTag);

                NodeTag = xmlDoc.CreateElement("TRANS_CALIB");                                
                NodeTag.InnerText = "Transmitter Calibration";
                parentNode.AppendChild(NodeTag);

                NodeTag = xmlDoc.CreateElement("LANGUAGE");                                
                NodeTag.InnerText = "Language";
                parentNode.AppendChild(NodeTag);

                NodeTag = xmlDoc.CreateElement("ADD_NEW");                                
                NodeTag.InnerText = "Add New";
                parentNode.AppendChild(NodeTag);

                NodeTag = xmlDoc.CreateElement("HELP");                                
                NodeTag.InnerText = "Help";
                parentNode.AppendChild(NodeTag);


                NodeTag = xmlDoc.CreateElement("ABOUT");                                
                NodeTag.InnerText = "About";
                parentNode.AppendChild(NodeTag);


                //Treeview labels
                NodeTag = xmlDoc.CreateElement("TRANS_MODEL");                                
                NodeTag.InnerText = "Devices";
                parentNode.AppendChild(NodeTag);

                NodeTag = xmlDoc.CreateElement("CONFIGURATION");                                
                NodeTag.InnerText = "Configuration";
                parentNode.AppendChild(NodeTag);

                NodeTag = xmlDoc.CreateElement("TRANSMITTERS");                                
                NodeTag.InnerText = "Transmitters";
                parentNode.AppendChild(NodeTag);                

                NodeTag = xmlDoc.CreateElement("HEAD");                                
                NodeTag.InnerText = "Head";
                parentNode.AppendChild(NodeTag);

                NodeTag = xmlDoc.CreateElement("DIN");                                
                NodeTag.InnerText = "DIN Rail";
                parentNode.AppendChild(NodeTag);

                NodeTag = xmlDoc.CreateElement("WIRELESS");                                
                NodeTag.InnerText = "Wireless";
                parentNode.AppendChild(NodeTag);


                

                //Pop up buttons
                NodeTag = xmlDoc.CreateElement("GET_DEVICE_INFO");                                
                // Message texts are stored whole, with their punctuation, and
                // Get_Translation_Phrase returns them unchanged.
                NodeTag.InnerText = "No device info was found. Please retry. If the problem persist, please contact your product supplier.";
                parentNode.AppendChild(NodeTag);

                NodeTag = xmlDoc.CreateElement("SEND_CONFIG");                                
                NodeTag.InnerText = "Sending configuration was failed. Please retry. If the problem persist, please contact your product supplier.";
                parentNode.AppendChild(NodeTag);



                NodeTag = xmlDoc.CreateElement("COMUNICATION_ERROR");                
                NodeTag.InnerText = "Communication Error.";
                parentNode.AppendChild(NodeTag);


                NodeTag = xmlDoc.CreateElement("DEVICE_NOT_RECOGNIZED");                                
                NodeTag.InnerText = "The device was not recognized or is not connected. Please verify if the device is correctly connected. If the problem persist, please contact your product supplier.";
                parentNode.AppendChild(NodeTag);

                NodeTag = xmlDoc.CreateElement("UNSAVED_QUESTION");                                
                // The phrase stops mid-sentence and is returned as is, with no trailing name or
                // question mark added.
                NodeTag.InnerText = "Do you want to save the changes made to";
                parentNode.AppendChild(NodeTag);

                NodeTag = xmlDoc.CreateElement("INVALID_FILE");                                
                NodeTag.InnerText = "The model found was not recognized, or the file is invalid. Please select another file.";
                parentNode.AppendChild(NodeTag);

                //ToolTip messages
                NodeTag = xmlDoc.CreateElement("TOOLTIP_OPEN");                                
                NodeTag.InnerText = "Click to open a saved configuration";
                parentNode.AppendChild(NodeTag);

                NodeTag = xmlDoc.CreateElement("TOOLTIP_SEARCH_CONNECT");                                
                NodeTag.InnerText = "Click to search and connect to the device";
                parentNode.AppendChild(NodeTag);

                NodeTag = xmlDoc.CreateElement("FTDI_MESSAGE");                                
                NodeTag.InnerText = "FT232R Drivers not installed. Please install the FT232R drivers, or contact your product supplier.";
                parentNode.AppendChild(NodeTag);

                NodeTag = xmlDoc.CreateElement("MCP_MESSAGE");                                
                NodeTag.InnerText = "MCP2200 Drivers not installed. Please install the MCP2200 drivers, or contact your product supplier.";
                parentNode.AppendChild(NodeTag);


                NodeTag = xmlDoc.CreateElement("SEARCH_AND_CONNECT");                                
                NodeTag.InnerText = "Search and Connect";
                parentNode.AppendChild(NodeTag);

                //New Parameters
                NodeTag = xmlDoc.CreateElement("PRODUCT_LIST");                                
                // Keys added later are appended at the end. Because lookup is by name, a key's
                // position among the flat children matters only when two elements share a name.
                NodeTag.InnerText = "Product List";
                parentNode.AppendChild(NodeTag);

                NodeTag = xmlDoc.CreateElement("WEBLINK");                                
                NodeTag.InnerText = "Click to open the product web page.";
                parentNode.AppendChild(NodeTag);

                NodeTag = xmlDoc.CreateElement("GOTOPRODUCT");                                
                NodeTag.InnerText = "Click to open product configuration.";
                parentNode.AppendChild(NodeTag);

                // As with the settings file, nothing is written unless every element above was
                // created without an error.
                xmlDoc.Save(Xml_English);
            }
            catch (Exception exc)
            {
                // Failures are shown instead of thrown. While English is selected and ENGLISH.xml
                // is absent, Get_Translation_Phrase shows its own warning and returns an empty
                // string.
                MessageBox.Show(exc.Message, "Creating English Language File", MessageBoxButton.OK, MessageBoxImage.Warning);
            }
        }

        /// <summary>
        /// Builds PORTUGUÊS.xml under the same version gate, with the same key names as the English
        /// file, so changing Language_Selected changes only which file Get_Translation_Phrase
        /// opens. The file name contains a non-ASCII letter and must match the upper-cased
        /// LANGUAGE_2 entry exactly.
        /// </summary>
        public void Create_Portugese_Language()
        {
            try
            {
                if (File.Exists(Xml_Portugues))
                {
                    if (AssemblyVersion == Get_Version_File(Xml_Portugues))
                    {
                        //Do nothing - because the File already exist
                        return;
                    }
                    else
                    {
                        //DELETE THE OLD FILE
                        File.Delete(Xml_Portugues);
                    }
                }

                XmlDocument xmlDoc = new XmlDocument();
                XmlNode xmlNode = xmlDoc.CreateXmlDeclaration("1.0", "UTF-16", null);
                xmlDoc.AppendChild(xmlNode);
                XmlNode parentNode = xmlDoc.CreateElement("ROOT");
                xmlDoc.AppendChild(parentNode);

                XmlNode Node = xmlDoc.CreateElement("VERSION");                                                
                Node.InnerText = AssemblyVersion;
                parentNode.AppendChild(Node);

                
                //FILE MENU
                XmlNode NodeTag = xmlDoc.CreateElement("FILE");                                
                NodeTag.InnerText = "Ficheiro";
                parentNode.AppendChild(NodeTag);

                NodeTag = xmlDoc.CreateElement("OPEN_CONFIG");                                
                // Texts with accented letters depend on the UTF-16 declaration above to come
                // through the save intact.
                NodeTag.InnerText = "Abrir Configuração";
                parentNode.AppendChild(NodeTag);

                NodeTag = xmlDoc.CreateElement("SAVE_CONFIG");                                
                NodeTag.InnerText = "Guardar Configuração";
                parentNode.AppendChild(NodeTag);

                NodeTag = xmlDoc.CreateElement("SAVE_CONFIG_AS");                                
                NodeTag.InnerText = "Guardar Configuração Como...";
                parentNode.AppendChild(NodeTag);

                NodeTag = xmlDoc.CreateElement("CLOSE");                                
                NodeTag.InnerText = "Fechar";
                parentNode.AppendChild(NodeTag);

                //TOOLS MENU
                NodeTag = xmlDoc.CreateElement("TOOLS");                                
                NodeTag.InnerText = "Ferramentas";
                parentNode.AppendChild(NodeTag);

                NodeTag = xmlDoc.CreateElement("GET_CONFIG");                                
                NodeTag.InnerText = "Ler Configuração";
                parentNode.AppendChild(NodeTag);

                NodeTag = xmlDoc.CreateElement("SEND_CONFIG");                                
                NodeTag.InnerText = "Escrever Configuração";
                parentNode.AppendChild(NodeTag);

                NodeTag = xmlDoc.CreateElement("SEARCH_CONNECT");                                
                NodeTag.InnerText = "Procurar e Ligar";
                parentNode.AppendChild(NodeTag);

                NodeTag = xmlDoc.CreateElement("THEMES");                                
                NodeTag.InnerText = "Temas";
                parentNode.AppendChild(NodeTag);                                

                NodeTag = xmlDoc.CreateElement("SERIAL_CONFIG");                                
                NodeTag.InnerText = "Configurar Porta Serie";
                parentNode.AppendChild(NodeTag);

                NodeTag = xmlDoc.CreateElement("TRANS_CALIB");                                
                NodeTag.InnerText = "Calibração Transmissor";
                parentNode.AppendChild(NodeTag);
                                
                NodeTag = xmlDoc.CreateElement("LANGUAGE");                                
                NodeTag.InnerText = "Língua";
                parentNode.AppendChild(NodeTag);

                NodeTag = xmlDoc.CreateElement("ADD_NEW");                                
                NodeTag.InnerText = "Adicionar Novo";
                parentNode.AppendChild(NodeTag);


                NodeTag = xmlDoc.CreateElement("HELP");                                
                NodeTag.InnerText = "Ajuda";
                parentNode.AppendChild(NodeTag);

                NodeTag = xmlDoc.CreateElement("ABOUT");                                
                NodeTag.InnerText = "Acerca";
                parentNode.AppendChild(NodeTag);

                //Treeview labels
                NodeTag = xmlDoc.CreateElement("TRANS_MODEL");                                
                NodeTag.InnerText = "Dispositivos";
                parentNode.AppendChild(NodeTag);

                NodeTag = xmlDoc.CreateElement("CONFIGURATION");                                
                NodeTag.InnerText = "Configuração";
                parentNode.AppendChild(NodeTag);

                NodeTag = xmlDoc.CreateElement("TRANSMITTERS");                                
                NodeTag.InnerText = "Transmissores";
                parentNode.AppendChild(NodeTag);                

                NodeTag = xmlDoc.CreateElement("HEAD");                                
                NodeTag.InnerText = "Cabeça";
                parentNode.AppendChild(NodeTag);

                NodeTag = xmlDoc.CreateElement("DIN");                                
                NodeTag.InnerText = "Calha DIN";
                parentNode.AppendChild(NodeTag);

                NodeTag = xmlDoc.CreateElement("WIRELESS");                                
                NodeTag.InnerText = "Sem Fios";
                parentNode.AppendChild(NodeTag);
                                
                NodeTag = xmlDoc.CreateElement("GET_DEVICE_INFO");                                
                NodeTag.InnerText = "Não foi encontrado nenhum dispositivo. Tente novamente por favor. Se o problema persistir contacte o seu fornecedor.";
                parentNode.AppendChild(NodeTag);

                NodeTag = xmlDoc.CreateElement("SEND_CONFIG");                                
                NodeTag.InnerText = "O envio da configuração falhou. Tente novamente por favor.Se o problema persistir contacte o seu fornecedor.";
                parentNode.AppendChild(NodeTag);

                
                NodeTag = xmlDoc.CreateElement("COMUNICATION_ERROR");                
                NodeTag.InnerText = "Erro de Comunicação";
                parentNode.AppendChild(NodeTag);

                NodeTag = xmlDoc.CreateElement("DEVICE_NOT_RECOGNIZED");                                
                NodeTag.InnerText = " Dispositivo não conectado ou não reconhecido. Por favor verifique se o seu dispositivo se encontra correctamente conectado. Se o problema persistir contacte o seu fornecedor.";
                parentNode.AppendChild(NodeTag);


                NodeTag = xmlDoc.CreateElement("UNSAVED_QUESTION");                                
                NodeTag.InnerText = "Pretende guardar as alterações feitas no ficheiro ";
                parentNode.AppendChild(NodeTag);

                NodeTag = xmlDoc.CreateElement("INVALID_FILE");                                
                NodeTag.InnerText = "O modelo encontrado não foi reconhecido ou o ficheiro é inválido. Verifique se seleccionou o ficheiro correcto e tente novamente.";
                parentNode.AppendChild(NodeTag);

                 //ToolTip messages
                NodeTag = xmlDoc.CreateElement("TOOLTIP_OPEN");                                
                NodeTag.InnerText = "Clicar para abrir uma configuração já guardada";
                parentNode.AppendChild(NodeTag);

                NodeTag = xmlDoc.CreateElement("TOOLTIP_SEARCH_CONNECT");                                
                NodeTag.InnerText = "Clicar para procurar e ligar a um dispositivo";
                parentNode.AppendChild(NodeTag);

                NodeTag = xmlDoc.CreateElement("FTDI_MESSAGE");                                
                NodeTag.InnerText = "Os drivers do FT232R não se encontram instalados. Por favor, instale os drivers do FT232R ou contacte o seu fornecedor.";
                parentNode.AppendChild(NodeTag);

                //Pop Up message
                NodeTag = xmlDoc.CreateElement("MCP_MESSAGE");                                
                NodeTag.InnerText = "Os drivers do MCP2200 não se encontram instalados. Por favor, instale os drivers do MCP2200 ou contacte o seu fornecedor.";
                parentNode.AppendChild(NodeTag);

                NodeTag = xmlDoc.CreateElement("SEARCH_AND_CONNECT");                                
                NodeTag.InnerText = "Procurar e Ligar";
                parentNode.AppendChild(NodeTag);

                //New Parameters
                NodeTag = xmlDoc.CreateElement("PRODUCT_LIST");                                
                NodeTag.InnerText = "Lista de Produtos";
                parentNode.AppendChild(NodeTag);

                NodeTag = xmlDoc.CreateElement("WEBLINK");                                
                NodeTag.InnerText = "Clique para abrir a página web do produto";
                parentNode.AppendChild(NodeTag);

                NodeTag = xmlDoc.CreateElement("GOTOPRODUCT");                                
                NodeTag.InnerText = "Clique para ir para a configuração do produto";
                parentNode.AppendChild(NodeTag);

                xmlDoc.Save(Xml_Portugues);
            }
            catch (Exception exc)
            {
                MessageBox.Show(exc.Message, "Creating Portugese Language File", MessageBoxButton.OK, MessageBoxImage.Warning);
            }
        }

        /// <summary>
        /// Builds ESPAÑOL.xml under the same version gate, with the same key set as the other
        /// language files. Get_Translation_Phrase opens it when Language_Selected upper-cases to
        /// "ESPAÑOL".
        /// </summary>
        public void Create_Spanish_Language()
        {
            try
            {
                if (File.Exists(Xml_Spanish))
                {
                    if (AssemblyVersion == Get_Version_File(Xml_Spanish))
                    {
                        //Do nothing - because the File already exist
                        return;
                    }
                    else
                    {
                        //DELETE THE OLD FILE
                        File.Delete(Xml_Spanish);
                    }
                }

                XmlDocument xmlDoc = new XmlDocument();
                XmlNode xmlNode = xmlDoc.CreateXmlDeclaration("1.0", "UTF-16", null);
                xmlDoc.AppendChild(xmlNode);
                XmlNode parentNode = xmlDoc.CreateElement("ROOT");
                xmlDoc.AppendChild(parentNode);

                XmlNode Node = xmlDoc.CreateElement("VERSION");                                                
                Node.InnerText = AssemblyVersion;
                parentNode.AppendChild(Node);

                
                //FILE MENU
                XmlNode NodeTag = xmlDoc.CreateElement("FILE");                                
                NodeTag.InnerText = "Archivo";
                parentNode.AppendChild(NodeTag);

                NodeTag = xmlDoc.CreateElement("OPEN_CONFIG");                                
                NodeTag.InnerText = "Abrir Configuración";
                parentNode.AppendChild(NodeTag);

                NodeTag = xmlDoc.CreateElement("SAVE_CONFIG");                                
                NodeTag.InnerText = "Guardar Configuración";
                parentNode.AppendChild(NodeTag);

                NodeTag = xmlDoc.CreateElement("SAVE_CONFIG_AS");                                
                NodeTag.InnerText = "Guardar Configuración Como...";
                parentNode.AppendChild(NodeTag);

                NodeTag = xmlDoc.CreateElement("CLOSE");                                
                NodeTag.InnerText = "Cerrar";
                parentNode.AppendChild(NodeTag);

                //TOOLS MENU
                NodeTag = xmlDoc.CreateElement("TOOLS");                                
                NodeTag.InnerText = "Herramientas";
                parentNode.AppendChild(NodeTag);

                NodeTag = xmlDoc.CreateElement("GET_CONFIG");                                
                NodeTag.InnerText = "Leer Configuración";
                parentNode.AppendChild(NodeTag);

                NodeTag = xmlDoc.CreateElement("SEND_CONFIG");                                
                NodeTag.InnerText = "Escribir Configuración";
                parentNode.AppendChild(NodeTag);

                NodeTag = xmlDoc.CreateElement("SEARCH_CONNECT");                                
                NodeTag.InnerText = "Buscar y Conectarse";
                parentNode.AppendChild(NodeTag);

                NodeTag = xmlDoc.CreateElement("THEMES");                                
                NodeTag.InnerText = "Temas";
                parentNode.AppendChild(NodeTag);                                

                NodeTag = xmlDoc.CreateElement("SERIAL_CONFIG");                                
                NodeTag.InnerText = "Configurar Puerto Serie";
                parentNode.AppendChild(NodeTag);

                NodeTag = xmlDoc.CreateElement("TRANS_CALIB");                                
                NodeTag.InnerText = "Calibração Transmissor";
                parentNode.AppendChild(NodeTag);
                                
                NodeTag = xmlDoc.CreateElement("LANGUAGE");                                
                NodeTag.InnerText = "Idioma";
                parentNode.AppendChild(NodeTag);

                NodeTag = xmlDoc.CreateElement("ADD_NEW");                                
                NodeTag.InnerText = "Adicionar Novo";
                parentNode.AppendChild(NodeTag);


                NodeTag = xmlDoc.CreateElement("HELP");                                
                NodeTag.InnerText = "Ayuda";
                parentNode.AppendChild(NodeTag);

                NodeTag = xmlDoc.CreateElement("ABOUT");                                
                NodeTag.InnerText = "Sobre";
                parentNode.AppendChild(NodeTag);

                //Treeview labels
                NodeTag = xmlDoc.CreateElement("TRANS_MODEL");                                
                NodeTag.InnerText = "Dispositivos";
                parentNode.AppendChild(NodeTag);

                NodeTag = xmlDoc.CreateElement("CONFIGURATION");                                
                NodeTag.InnerText = "Configuración";
                parentNode.AppendChild(NodeTag);

                NodeTag = xmlDoc.CreateElement("TRANSMITTERS");                                
                NodeTag.InnerText = "Transmisores";
                parentNode.AppendChild(NodeTag);                

                NodeTag = xmlDoc.CreateElement("HEAD");                                
                NodeTag.InnerText = "Cabezal";
                parentNode.AppendChild(NodeTag);

                NodeTag = xmlDoc.CreateElement("DIN");                                
                NodeTag.InnerText = "Carril DIN";
                parentNode.AppendChild(NodeTag);

                NodeTag = xmlDoc.CreateElement("WIRELESS");                                
                NodeTag.InnerText = "Inalambrico";
                parentNode.AppendChild(NodeTag);

                NodeTag = xmlDoc.CreateElement("GET_DEVICE_INFO");                                
                NodeTag.InnerText = "Envío de la configuración ha fallado. Inténtelo de nuevo favor. Se el problema persiste, contacte con su distribuidor.";
                parentNode.AppendChild(NodeTag);

                NodeTag = xmlDoc.CreateElement("SEND_CONFIG");                                
                NodeTag.InnerText = "";
                parentNode.AppendChild(NodeTag);

                NodeTag = xmlDoc.CreateElement("COMUNICATION_ERROR");                
                NodeTag.InnerText = "Error de comunicación";
                parentNode.AppendChild(NodeTag);

                NodeTag = xmlDoc.CreateElement("DEVICE_NOT_RECOGNIZED");                                
                NodeTag.InnerText = "El dispositivo no está conectado o no se reconoce. Por favor, asegúrese de que su dispositivo esté conectado correctamente. Si el problema persiste, póngase en contacto con su distribuidor.";
                parentNode.AppendChild(NodeTag);


                NodeTag = xmlDoc.CreateElement("UNSAVED_QUESTION");                                
                NodeTag.InnerText = "¿Desea guardar los cambios realizados en el archivo ";
                parentNode.AppendChild(NodeTag);

                NodeTag = xmlDoc.CreateElement("INVALID_FILE");                                
                NodeTag.InnerText = "El dispositivo no se reconoce o el archivo no es válido. Asegúrese de haber seleccionado el archivo correcto y vuelva a intentarlo.";
                parentNode.AppendChild(NodeTag);

                 //ToolTip messages
                NodeTag = xmlDoc.CreateElement("TOOLTIP_OPEN");                                
                NodeTag.InnerText = "Haga clic para abrir una configuración ya guardada";
                parentNode.AppendChild(NodeTag);

                NodeTag = xmlDoc.CreateElement("TOOLTIP_SEARCH_CONNECT");                                
                NodeTag.InnerText = "Haga clic para buscar y conectarse a un dispositivo";
                parentNode.AppendChild(NodeTag);

                NodeTag = xmlDoc.CreateElement("FTDI_MESSAGE");                                
                NodeTag.InnerText = "Los controladores del FT232R no están instalados. Por favor, instale los controladores del FT232R o póngase en contacto con su distribuidor.";
                parentNode.AppendChild(NodeTag);

                //Pop Up message
                NodeTag = xmlDoc.CreateElement("MCP_MESSAGE");                                
                NodeTag.InnerText = "Los controladores del MCP2200 no están instalados. Por favor, instale los controladores del MCP2200 o póngase en contacto con su distribuidor.";
                parentNode.AppendChild(NodeTag);

                NodeTag = xmlDoc.CreateElement("SEARCH_AND_CONNECT");                                
                NodeTag.InnerText = "Buscar y Conectarse";
                parentNode.AppendChild(NodeTag);

                //New Parameters
                NodeTag = xmlDoc.CreateElement("PRODUCT_LIST");                                
                NodeTag.InnerText = "Lista de Productos";
                parentNode.AppendChild(NodeTag);

                NodeTag = xmlDoc.CreateElement("WEBLINK");                                
                NodeTag.InnerText = "Haga clic para abrir la página web del producto";
                parentNode.AppendChild(NodeTag);

                NodeTag = xmlDoc.CreateElement("GOTOPRODUCT");                                
                NodeTag.InnerText = "Haga clic para ir a la configuración del producto";
                parentNode.AppendChild(NodeTag);

                xmlDoc.Save(Xml_Spanish);
            }
            catch (Exception exc)
            {
                MessageBox.Show(exc.Message, "Creating Spanish Language File", MessageBoxButton.OK, MessageBoxImage.Warning);
            }
        }

        
        /// <summary>
        /// Returns the text of the first VERSION child of the root, "NONE" when there is none, or
        /// "ERROR" when the file cannot be loaded or parsed. The Create methods compare this with
        /// the assembly's product version to decide whether to keep a file.
        /// </summary>
        private string Get_Version_File(string filePath)
        {
            string VersionFile = "NONE";
            try
            {
                XmlDocument xmlDoc = new XmlDocument();
                // With no resolver set, external resources referenced by the file, such as a DTD
                // or external entities, are not fetched during Load; every reader in this class
                // does the same.
                xmlDoc.XmlResolver = null;
                xmlDoc.Load(filePath);
                XmlElement rootElement = xmlDoc.DocumentElement;
                // foreach over XmlElement casts each child, so a comment or text node directly
                // under ROOT throws, and the result ends up as "ERROR".
                foreach (XmlElement element in rootElement)   // Level 2 loop 1. 
                {
                    if (element.Name == "VERSION")
                    {
                        VersionFile = element.InnerText;
                        break;
                    }
                }
                return VersionFile;

            }
            catch
            {
                // The bare catch turns every failure, a missing file included, into the same
                // "ERROR" result.
                return "ERROR";
            }
        }

        //Command structure
        public Command_struct Get_Command_Info(Command_Names Name)
        {
            // Looks up the COMMANDS child whose element name equals the enum member's name and
            // fills Cmd from that element's first three children, by position. When nothing
            // matches, Cmd is returned as constructed, with none of its values filled in; on a
            // failure a warning box is shown first.
            Command_struct Cmd = new Command_struct();            
            

            try
            {
                XmlDocument xmlDoc = new XmlDocument();
                xmlDoc.XmlResolver = null;
                xmlDoc.Load(Xml_System_Settings);
                XmlElement rootElement = xmlDoc.DocumentElement;

                //COMMANDS
                foreach (XmlElement element in rootElement)   // Level 2 loop 1. 
                {

                    // The outer break stops after the first COMMANDS element, whether or not a
                    // matching command was found in it.
                    if (element.Name == "COMMANDS")
                    {

                        //Loop for each sub-element - DEVICE TYPE
                        foreach (XmlElement DevLevelOne in element)
                        {
                            
                            //Compare family type                           
                            if (DevLevelOne.Name == Name.ToString())
                            {
                                // Example: the GET_DEVICE_INFO entry written by
                                // Create_XML_Settings_File gives a Timeout of 1000 and Retries of
                                // 5. A command element with fewer than three children throws here,
                                // and Cmd keeps whatever fields were already set.
                                Cmd.Command_bytes = ConvertCommand2ByteArray(DevLevelOne.ChildNodes[0].InnerText);
                                Cmd.Timeout = Convert.ToInt32(DevLevelOne.ChildNodes[1].InnerText);
                                Cmd.Retries = Convert.ToInt32(DevLevelOne.ChildNodes[2].InnerText);
                                break;
                            }
                        }
                        break;
                    }
                }
            }
            catch (Exception exc)
            {
                MessageBox.Show(exc.Message, "Getting Command", MessageBoxButton.OK, MessageBoxImage.Warning);
            }
            // Cmd is returned from outside the try, so a failure partway through still returns the
            // fields set before the exception.
            return Cmd;
        }

        /// <summary>
        /// Returns the names of the children of DEVICES in document order, e.g. { "TRANSMITTERS" }
        /// for the generated file. Null means DEVICES was absent or the file could not be read; no
        /// warning is shown.
        /// </summary>
        public string[] Get_Device_Families()
        {            
            string[] Families = null;
            
            try
            {
                XmlDocument xmlDoc = new XmlDocument();
                xmlDoc.XmlResolver = null;
                xmlDoc.Load(Xml_System_Settings);
                XmlNode rootNode = xmlDoc.DocumentElement;

                foreach (XmlNode node1 in rootNode)   // Level 2 loop 1. 
                {
                    if (node1.Name == "DEVICES")
                    {
                        //GET THE TREE LENGTH
                        Families = new string[node1.ChildNodes.Count];
                        // The array was sized from ChildNodes.Count, which counts every child
                        // node, and the loop below fills one slot per node with that node's Name.
                        int devCnt = 0;
                        //Loop for each sub-element
                        foreach (XmlNode node2 in node1)
                        {
                            Families[devCnt++] = node2.Name;
                        }
                        break;
                    }                    
                }
            }
            catch
            {
                Families = null;
            }
            return Families;
        }

        /// <summary>
        /// Returns the child names of the named family under DEVICES, e.g. "HEAD", "DIN" and
        /// "WIRELESS" for "TRANSMITTERS". Unlike Get_Device_Models it does not skip ICON, so a
        /// family holding an ICON child would list "ICON" too. Returns null for an unknown family
        /// or a read failure.
        /// </summary>
        public string[] Get_Device_Groups(string family)
        {
            string[] Models = null;

            try
            {
                XmlDocument xmlDoc = new XmlDocument();
                xmlDoc.XmlResolver = null;
                xmlDoc.Load(Xml_System_Settings);
                XmlNode rootNode = xmlDoc.DocumentElement;

                // This outer loop has no break, so every DEVICES element is searched, and a match
                // in a later one would replace an earlier result.
                foreach (XmlNode node in rootNode )   // Level 2 loop 1. 
                {
                    if(node.Name == "DEVICES")
                    {
                        //Loop for each sub-element
                        foreach (XmlNode node2 in node)
                        {
                            //Compare family type
                            if (node2.Name == family)
                            {
                                int devCnt = 0;
                                Models = new string[node2.ChildNodes.Count];                                
                                foreach (XmlNode node3 in node2)
                                {                                    
                                    Models[devCnt++] = node3.Name;
                                }
                                break;
                            }
                        }
                    }
                }
            }
            catch
            {
                Models = null;
            }
            return Models;
        }

        /// <summary>
        /// Returns the text of the ICON child of the given group in the given family, e.g.
        /// "HEAD_ICON.png" for TRANSMITTERS and HEAD. Returns null when the family, group or ICON
        /// is absent or the file cannot be read. The value is a bare file name; this class adds no
        /// folder to it.
        /// </summary>
        public string Get_Device_Groups_ICONS(string family,string group)
        {
            string Icon = null;
            try
            {
                XmlDocument xmlDoc = new XmlDocument();
                xmlDoc.XmlResolver = null;
                xmlDoc.Load(Xml_System_Settings);
                XmlNode rootNode = xmlDoc.DocumentElement;

                //DEVICES
                foreach (XmlNode node in rootNode)   // Level 2 loop 1. 
                {
                    //Look for the DEVICES TAG
                    if (node.Name == "DEVICES")
                    {
                        //Loop for each sub-element - TYPES
                        foreach (XmlNode node2 in node)
                        {
                            //Compare type
                            if (node2.Name == family)
                            {

                                //Loop for each sub-element - GROUPs
                                foreach (XmlNode node3 in node2)
                                {
                                    //Compare group
                                    if (node3.Name == group)
                                    {
                                        //Loop for each element in the GROUP
                                        foreach (XmlNode node4 in node3)
                                        {
                                            if (node4.Name == "ICON")
                                            {
                                                Icon = node4.InnerText;
                                                // This break leaves only the innermost loop and the
                                                // group scan goes on, so if two groups shared a
                                                // name, the later group's ICON would replace the
                                                // earlier result.
                                                break;
                                            }                                            
                                        }
                                    }
                                }
                                // Leaves the family loop once the named family has been searched,
                                // whether or not the group was found.
                                break;
                            }
                        }
                    }
                }
            }
            catch
            {
                Icon = null;
            }
            return Icon;
        }

        /// <summary>
        /// Lists the model element names in a group, skipping the group's ICON, in two passes: the
        /// first counts the non-ICON children to size the array, the second fills it in the same
        /// order. For TRANSMITTERS and HEAD the generated file yields nine names. Null means the
        /// family or group was not found or the file could not be read.
        /// </summary>
        public string[] Get_Device_Models(string family, string group)
        {            
            string[] Models = null;

            try
            {
                XmlDocument xmlDoc = new XmlDocument();
                xmlDoc.XmlResolver = null;
                xmlDoc.Load(Xml_System_Settings);
                XmlNode rootNode = xmlDoc.DocumentElement;

                
                //DEVICES
                foreach (XmlNode node in rootNode)   // Level 2 loop 1. 
                {
                    //Look for the DEVICES TAG
                    if (node.Name == "DEVICES")
                    {
                        //Loop for each sub-element - TYPES
                        foreach (XmlNode node2 in node)
                        {
                            //Compare type
                            if (node2.Name == family)
                            {

                                //Loop for each sub-element - GROUPs
                                foreach (XmlNode node3 in node2)
                                {
                                    //Compare group
                                    if (node3.Name == group)
                                    {
                                        int i = 0;
                                        //Loop for each element in the GROUP - and get the size                                        
                                        foreach (XmlNode node4 in node3)
                                        {
                                            if (node4.Name != "ICON")
                                                i++;
                                        }

                                        //Create Container with right size
                                        Models = new string[i];

                                        //Loop for each element in the GROUP
                                        i = 0;
                                        // The second pass must apply the same ICON test as the
                                        // counting pass, or the index would run past the array
                                        // sized above.
                                        foreach (XmlNode node4 in node3)
                                        {
                                            if (node4.Name != "ICON")
                                                Models[i++] = node4.Name;
                                        }
                                        break;
                                    }
                                }
                                break;
                            }
                        }
                    }
                }
            }
            catch
            {
                Models = null;
            }
            return Models;
        }

        /// <summary>
        /// Returns each model's icon text in the same order as Get_Device_Models, so index k of
        /// both arrays describes the same model. The array is sized by counting non-ICON children,
        /// then filled with the text of every child of each model; with one ICON per model, as
        /// generated, the two line up. Null for an unknown family or group, or for any failure.
        /// </summary>
        public string[] Get_Device_Icons(string family, string group )
        {
            string[] Icons = null;
            try
            {
                XmlDocument xmlDoc = new XmlDocument();
                xmlDoc.XmlResolver = null;
                xmlDoc.Load(Xml_System_Settings);
                XmlNode rootNode = xmlDoc.DocumentElement;

                //DEVICES
                foreach (XmlNode node in rootNode)   // Level 2 loop 1. 
                {
                    //Look for the DEVICES TAG
                    if (node.Name == "DEVICES")
                    {
                        //Loop for each sub-element - TYPES
                        foreach (XmlNode node2 in node)
                        {
                            //Compare type
                            if (node2.Name == family)
                            {
                                //Loop for each sub-element - GROUPs
                                foreach (XmlNode node3 in node2)
                                {
                                    //Compare group
                                    if (node3.Name == group)                                    
                                    {
                                        int i = 0;
                                        //Loop for each element in the GROUP and check for the icons
                                        foreach (XmlNode node4 in node3)
                                        {
                                            if (node4.Name != "ICON")
                                            {                                              
                                                i++;
                                            }
                                        }
                                        //Create container
                                        Icons = new string[i];
                                        i = 0;
                                        //Loop for each element in the MODEL TAG and check the ICON
                                        foreach (XmlNode node4 in node3)
                                        {
                                            
                                            if (node4.Name != "ICON")
                                            {                                                
                                                // Every child of a model is taken as an icon, not
                                                // only ICON elements, so a model with a second child
                                                // would push the index past the array, and the whole
                                                // call would return null.
                                                foreach (XmlNode node5 in node4)
                                                {
                                                    Icons[i++] = node5.InnerText;
                                                }
                                            }                                            
                                        }
                                        break;
                                    }
                                }
                                break;
                            }
                        }
                    }
                }
            }
            catch
            {
                Icons = null;
            }
            return Icons;
        }

        /// <summary>
        /// Returns LANG_CHOSEN's text as stored (upper case in files written by this class), or
        /// "English" when the element is absent or the file fails to load. It calls
        /// Create_XML_Settings_File first, so the constructor, which calls this method, leaves a
        /// current settings file on disk.
        /// </summary>
        private string Get_Language_Selected()
        {
            string Language = "English";
            try
            {
                Create_XML_Settings_File();

                XmlDocument xmlDoc = new XmlDocument();
                xmlDoc.XmlResolver = null;
                xmlDoc.Load(Xml_System_Settings);
                XmlNode rootNode = xmlDoc.DocumentElement;
                foreach (XmlNode node in rootNode)   // Level 2 loop 1. 
                {
                    if (node.Name == "LANG_CHOSEN")
                    {
                        // Example: the generated default gives "ENGLISH", which
                        // Get_Translation_Phrase uses as the file base name after ToUpper.
                        Language = node.InnerText;
                        break;
                    }
                }
            }
            catch (Exception exc)
            {
                // When the settings file cannot be created or read, the warning appears here and
                // Language_Selected becomes "English", which upper-cases to ENGLISH for the
                // translation file path.
                MessageBox.Show(exc.Message, "Getting Language Selected", MessageBoxButton.OK, MessageBoxImage.Warning);
            }
            return Language;
        }

        /// <summary>
        /// Writes the language in upper case to LANG_CHOSEN, saves, and then updates
        /// Language_Selected; if anything throws, the field keeps its old value and a warning is
        /// shown. Passing "Español" stores "ESPAÑOL", the base name of the Spanish file. The
        /// Create_XML_Settings_File call first can rebuild the file with defaults after a version
        /// change, and the new choice is then written over the fresh default.
        /// </summary>
        public void Set_Language_Selected(string Language)
        {
            try
            {
                Create_XML_Settings_File();
                XmlDocument xmlDoc = new XmlDocument();
                xmlDoc.XmlResolver = null;
                xmlDoc.Load(Xml_System_Settings);
                XmlNode rootNode = xmlDoc.DocumentElement;
                foreach (XmlNode node in rootNode)   // Level 2 loop 1. 
                {
                    if (node.Name == "LANG_CHOSEN")
                    {
                        // When LANG_CHOSEN is missing, nothing in the document changes, yet it is
                        // still saved and the field is still updated below.
                        node.InnerText = Language.ToUpper();
                        break;
                    }
                }
                xmlDoc.Save(Xml_System_Settings);
                Language_Selected = Language.ToUpper();
            }
            catch(Exception exc)
            {
                MessageBox.Show(exc.Message, "Error Setting the language to " + Language + ".", MessageBoxButton.OK, MessageBoxImage.Warning);
            }
        }

        /// <summary>
        /// Opens appPath\&lt;Language_Selected in upper case&gt;.xml on every call and returns the
        /// text of the first root child whose name equals the key, compared case-sensitively. An
        /// unknown key gives an empty string with no warning; a missing or unreadable language file
        /// gives an empty string after a warning box. Example: with Language_Selected "ENGLISH",
        /// the key "TOOLS" returns "Tools".
        /// </summary>
        public string Get_Translation_Phrase(string word2Translate)
        {
            string Phrase = "";
            try
            {                
                XmlDocument xmlDoc = new XmlDocument();
                xmlDoc.XmlResolver = null;
                // The path is built from the selected language, not from the Xml_English-style
                // fields, so it matches a generated file only when the stored name upper-cases to
                // that file's base name.
                xmlDoc.Load(appPath + "\\" + Language_Selected.ToUpper() + ".xml");
                XmlNode rootNode = xmlDoc.DocumentElement;
                foreach (XmlNode node in rootNode)   // Level 2 loop 1. 
                {
                    // The search stops at the first match, so when a key appears more than once in
                    // a file, only its earliest element's text is returned.
                    if (node.Name == word2Translate)
                    {
                        Phrase = node.InnerText;
                        break;
                    }
                }
            }
            catch (Exception exc)
            {
                MessageBox.Show(exc.Message, "Loading Translation File " + Language_Selected.ToUpper() + ".xml", MessageBoxButton.OK, MessageBoxImage.Warning);                
            }
            return Phrase;
        }


        /// <summary>
        /// Copies a port name from Serial_Settings.xml into SERIAL_PORT of SystemSettings.xml,
        /// loading and saving each file separately. If the source file is missing or malformed, its
        /// load throws before anything is written, and a warning is shown.
        /// </summary>
        public void Copy_Serial_Port_Name()
        {
            try
            {
                //Copy the name of the serial port to the system settings file
                string newSP = "";
                XmlDocument xmlDoc = new XmlDocument();
                xmlDoc.XmlResolver = null;
                xmlDoc.Load(Xml_Serial_Settings);
                XmlNode rootNode = xmlDoc.DocumentElement;
                foreach (XmlNode node in rootNode)   // Level 2 loop 1. 
                {
                    // There is no break, so when several NAME children exist the last one's text
                    // wins. With none, newSP stays empty and SERIAL_PORT is set to an empty
                    // string.
                    if (node.Name == "NAME")
                    {
                        newSP = node.InnerText;
                    }
                }                
                //Set the new serial port name in file SystemSettings.xml
                xmlDoc = new XmlDocument();
                xmlDoc.XmlResolver = null;
                xmlDoc.Load(Xml_System_Settings);
                rootNode = xmlDoc.DocumentElement;
                foreach (XmlNode node in rootNode)
                {
                    // Every SERIAL_PORT child of the root receives the name, not only the first
                    // one.
                    if (node.Name == "SERIAL_PORT")
                    {
                        node.InnerText = newSP;                        
                    }
                }
                xmlDoc.Save(Xml_System_Settings);

            }
            catch (Exception exc)
            {
                MessageBox.Show(exc.Message, "Serial Port Copy" + Language_Selected.ToUpper() + ".xml", MessageBoxButton.OK, MessageBoxImage.Warning);
            }
        }

        /// <summary>
        /// Returns the LANGUAGES entries recased to a leading capital with the rest lower case,
        /// e.g. "PORTUGUÊS" becomes "Português". Set_Language_Selected upper-cases such a value
        /// back to the stored file base name. Falls back to { "English" } when LANGUAGES is missing
        /// or the file cannot be read.
        /// </summary>
        public string[] Get_Languages_Availables()
        {
            string[] Language_Array = new string[] { "English" };
            try
            {                
                XmlDocument xmlDoc = new XmlDocument();
                xmlDoc.XmlResolver = null;
                xmlDoc.Load(Xml_System_Settings);
                XmlNode rootNode = xmlDoc.DocumentElement;
                foreach (XmlNode node in rootNode)   // Level 2 loop 1. 
                {
                    if (node.Name == "LANGUAGES")
                    {
                        Language_Array = new string[node.ChildNodes.Count];
                        int indx = 0;
                        foreach (XmlNode node2 in node)
                        {
                            Language_Array[indx] = node2.InnerText.ToLower();
                            // An empty entry makes the [0] index throw. The warning is then shown,
                            // and the array comes back with that slot holding an empty string and
                            // every later slot null.
                            Language_Array[indx] = char.ToUpper(Language_Array[indx][0]) + Language_Array[indx].Substring(1);
                            indx++;
                        }
                        break;
                    }
                }
            }
            catch (Exception exc)
            {
                MessageBox.Show(exc.Message, "Getting available languages", MessageBoxButton.OK, MessageBoxImage.Warning);
            }
            return Language_Array;
        }        

        /// <summary>
        /// Formats each byte as two upper-case hex digits joined by semicolons, with no separator
        /// after the last. For example { 0x0A, 0xFF } gives "0A;FF", and an empty array gives an
        /// empty string. ConvertCommand2ByteArray does the reverse.
        /// </summary>
        private string Convert_ByteArray2String(byte [] array)
        {
            string Str_value = "";
            for ( int i = 0; i < array.Length; i++)
            {                
                Str_value += array[i].ToString("X2");
                if (i < array.Length - 1)
                {
                    Str_value += ";";
                }
            }
            return Str_value;
        }
        /// <summary>
        /// One serial configuration read from a CONFIG element. Stop bits and parity keep the
        /// stored text, e.g. "1" and "NONE", while baud rate and data bits are parsed to integers.
        /// </summary>
        public struct Ser_Conf
        {
            public int baudRate;
            public string Parity;
            public string StopBits;
            public int Databits;
        }
        /// <summary>
        /// Counts the USB-COM children whose names contain "CONFIG", sizes the result, then fills
        /// it by reading each such element's children by position. The generated file yields two
        /// entries: 2400 and 9600 baud, both with 8 data bits, "1" stop bit and "NONE" parity. On
        /// any failure a warning is shown and an empty array is returned, not a partial one.
        /// </summary>
        public Ser_Conf [] Get_Serial_Port_Configs()
        {
            Ser_Conf [] SerPortConfigs = new Ser_Conf[0];
            int NumofConfigs = 0;
            int cntConfigs = 0;
            try
            {
                XmlDocument xmlDoc = new XmlDocument();
                xmlDoc.XmlResolver = null;
                xmlDoc.Load(Xml_System_Settings);
                XmlElement rootElement = xmlDoc.DocumentElement;

                //SERIAL CONFIGURATIONS
                foreach (XmlElement elem_Interface in rootElement)   // Level 2 loop 1. 
                {
                    if (elem_Interface.Name == "INTERFACES")
                    {
                        //USB-COM Serial Port Example;
                        foreach (XmlElement elem_type in elem_Interface)
                        {
                            if (elem_type.Name == "USB-COM")
                            {
                                foreach (XmlElement elem_config in elem_type)
                                {
                                    //Count the number of configurations available
                                    if (elem_config.Name.Contains("CONFIG"))
                                    {
                                        // Contains matches any name holding "CONFIG", such as
                                        // CONFIG1 or CONFIG2, while NAME is left out.
                                        NumofConfigs++;
                                    }
                                }
                                //Create the configurations container
                                SerPortConfigs = new Ser_Conf[NumofConfigs];
                                foreach (XmlElement elem_config in elem_type)
                                {
                                    //Records the configurations
                                    if (elem_config.Name.Contains("CONFIG"))
                                    {
                                        // Positions 0 to 3 must hold baud rate, data bits, stop
                                        // bits and parity. A non-numeric value at 0 or 1, or fewer
                                        // than four children, throws and ends in the catch below.
                                        SerPortConfigs[cntConfigs].baudRate = Convert.ToInt32(elem_config.ChildNodes[0].InnerText);
                                        SerPortConfigs[cntConfigs].Databits = Convert.ToInt32(elem_config.ChildNodes[1].InnerText);
                                        SerPortConfigs[cntConfigs].StopBits = elem_config.ChildNodes[2].InnerText;
                                        SerPortConfigs[cntConfigs].Parity = elem_config.ChildNodes[3].InnerText;
                                        cntConfigs++;
                                    }
                                }
                            }
                        }
                        // Only the first INTERFACES element is searched.
                        break;
                    }
                }
            }
            catch (Exception exc)
            {
                MessageBox.Show(exc.Message, "Get Serial Port Configurations", MessageBoxButton.OK, MessageBoxImage.Warning);
                SerPortConfigs = new Ser_Conf[0];
            }
            return SerPortConfigs;
        }

        /// <summary>
        /// Splits the stored command on semicolons and parses each piece in base 16, e.g. "0A;FF"
        /// gives { 0x0A, 0xFF }. The array is sized before parsing, so a piece that fails to parse
        /// shows a warning and leaves that byte and every later one at zero; the array still comes
        /// back at full length.
        /// </summary>
        private byte[] ConvertCommand2ByteArray (string Command)
        {            
            //First we need to convert the Hexa Values to a byte Array
            string[] Command_Array = Command.Split(';');            
            // An empty string splits into one empty piece, so the result is one byte long before
            // any parsing is tried.
            byte[] byte_Array = new byte[Command_Array.Length];
            try
            {
                for (int i = 0; i < Command_Array.Length; i++)
                {
                    byte_Array[i] = Convert.ToByte(Command_Array[i], 16);
                }
            }
            catch (Exception exc)
            {
                MessageBox.Show(exc.Message, "Converting Command", MessageBoxButton.OK, MessageBoxImage.Warning);
            }
            return byte_Array;
        }

        /// <summary>
        /// Reports whether the flag element reads exactly "TRUE". Any other text, a missing element
        /// or a load failure gives false with no warning.
        /// </summary>
        public bool GetFTDIDriverState()
        {
            try
            {                
                XmlDocument xmlDoc = new XmlDocument();
                xmlDoc.XmlResolver = null;
                xmlDoc.Load(Xml_System_Settings);
                XmlNode rootNode = xmlDoc.DocumentElement;
                foreach (XmlNode node in rootNode)   // Level 2 loop 1. 
                {
                    if (node.Name == "FTDI_DRIVERS")
                    {
                        // The loop does not stop at a match that is not TRUE, so if the element
                        // appeared twice, either copy reading TRUE would give true.
                        if (node.InnerText == "TRUE")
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
        /// Same exact "TRUE" test as the getter above, applied to the second driver flag element;
        /// failures are silent and give false.
        /// </summary>
        public bool GetMICROCHIPDriverState()
        {
            try
            {
                XmlDocument xmlDoc = new XmlDocument();
                xmlDoc.XmlResolver = null;
                xmlDoc.Load(Xml_System_Settings);
                XmlNode rootNode = xmlDoc.DocumentElement;
                foreach (XmlNode node in rootNode)   // Level 2 loop 1. 
                {
                    if (node.Name == "MICROCHIP_DRIVERS")
                    {
                        if (node.InnerText == "TRUE")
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
        /// bool.ToString gives "True" or "False", and ToUpper turns that into the "TRUE"/"FALSE"
        /// form the getter compares against. Errors are swallowed, so a missing settings file
        /// leaves the flag unsaved without notice. Unlike Set_Language_Selected, this method does
        /// not create the file first.
        /// </summary>
        public void SetFTDIDriverState(bool value)
        {
            try
            {                
                XmlDocument xmlDoc = new XmlDocument();
                xmlDoc.XmlResolver = null;
                xmlDoc.Load(Xml_System_Settings);
                XmlNode rootNode = xmlDoc.DocumentElement;
                foreach (XmlNode node in rootNode)   // Level 2 loop 1. 
                {
                    if (node.Name == "FTDI_DRIVERS")
                    {
                        node.InnerText = value.ToString().ToUpper();
                        break;
                    }
                }
                xmlDoc.Save(Xml_System_Settings);
            }
            catch
            {               
            }
        }
        /// <summary>
        /// Mirrors the setter above for the second driver flag, writing the same upper-case text
        /// and failing just as silently.
        /// </summary>
        public void SetMicrochipDriverState(bool value)
        {
            try
            {                
                XmlDocument xmlDoc = new XmlDocument();
                xmlDoc.XmlResolver = null;
                xmlDoc.Load(Xml_System_Settings);
                XmlNode rootNode = xmlDoc.DocumentElement;
                foreach (XmlNode node in rootNode)   // Level 2 loop 1. 
                {
                    if (node.Name == "MICROCHIP_DRIVERS")
                    {
                        node.InnerText = value.ToString().ToUpper();
                        break;
                    }
                }
                xmlDoc.Save(Xml_System_Settings);
            }
            catch
            {                
            }
        }
        /// <summary>
        /// Returns the text of the PRODLINKS child named exactly ProductModel, or null when there
        /// is no such child or the file cannot be read. The search continues through every
        /// PRODLINKS element until it finds a match.
        /// </summary>
        public string GetProductLink(string ProductModel)
        {
            try
            {
                XmlDocument xmlDoc = new XmlDocument();
                xmlDoc.XmlResolver = null;
                xmlDoc.Load(Xml_System_Settings);
                XmlNode rootNode = xmlDoc.DocumentElement;
                foreach (XmlNode node_level1 in rootNode)   // Level 2 loop 1. 
                {
                    if (node_level1.Name == "PRODLINKS")
                    {
                        foreach (XmlNode node_level2 in node_level1)
                        {
                            if (node_level2.Name == ProductModel)
                                return node_level2.InnerText;
                        }
                    }
                }
            }
            catch
            {
            }
            // Null covers both the not-found case and a read failure, so the return value alone
            // does not tell them apart.
            return null;
        }
    }
}

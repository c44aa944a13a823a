/*
 * Writes the English user-interface text table to an XML file, and rebuilds it only when the file
 * is missing or carries a different version from the running assembly. Create_English_File
 * compares AssemblyVersion with the value Get_Version_File returns for the path, deletes a stale
 * file, and builds a new XmlDocument in memory. The document's single ROOT element holds a VERSION
 * element and then one flat element per text entry, each pairing an upper-case name with its
 * English text. Nothing is written to disk until the single save at the end, after every element
 * has been appended. Any exception along the way is shown in a message box instead of being passed
 * to the caller.
 */
using System;
using System.Timers;
using System.IO.Ports;
using Modbus;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Effects;
using System.Diagnostics;
using System.Linq;
using System.Threading;
using System.IO;
using System.Windows.Threading;
using PLUS.Properties;
using System.Reflection;
using System.Xml;
using System.Xml.XPath;
using System.Windows.Resources;
using Microsoft.Win32;

namespace PLUS
{
    public partial class PLUS_Functions
    {
        #region Private Methods

        /// <summary>
        /// Makes sure FileName holds the English text table for the current AssemblyVersion. The
        /// method returns void and catches every exception, so a failure reaches the caller only as
        /// a message box. On a later call with the same version, it stops right after the existence
        /// and version check and leaves the file untouched. A changed version, or a missing file,
        /// leads to a full rebuild of every entry below.
        /// </summary>
        private void Create_English_File(string FileName)
        {
            // The existence check, the version comparison, the delete, the tree building and the
            // save all run inside this one try block. An IO error from File.Delete, a throw from
            // Get_Version_File, or an invalid element name therefore all end the method at the
            // catch at the bottom, with no later step run.
            try
            {
                // if file already exists, check if is actualized - version
                if (System.IO.File.Exists(FileName))
                {
                    // if file is the correct version, do not perform any more operation
                    if (AssemblyVersion == Get_Version_File(FileName))
                        return;

                    // delete existing file
                    System.IO.File.Delete(FileName);
                }

                // The whole tree is built in memory first, so a throw partway through leaves
                // nothing half-written on disk. The declaration is appended before the root
                // because an XmlDocument accepts a declaration only as its first child. A document
                // also allows only one element at its top level, so every entry must go under
                // rootNode and not under doc.
                XmlDocument doc = new XmlDocument();
                // Because the declaration names UTF-16, XmlDocument.Save writes the file in that
                // encoding. Non-ASCII text such as the º in the TEMP_UNIT entry is therefore
                // stored directly. The null third argument leaves the standalone attribute out of
                // the declaration.
                XmlNode declarationNode = doc.CreateXmlDeclaration("1.0", "UTF-16", null);
                doc.AppendChild(declarationNode);
                // ROOT is the only element at document level. Every AppendChild call below targets
                // rootNode, so the file is one flat list of sibling elements with no nesting.
                // Their order in the file follows the order of the calls here, so moving a block
                // moves its entries in the saved file.
                XmlNode rootNode = doc.CreateElement("ROOT");
                doc.AppendChild(rootNode);

                // VERSION is appended first and stamps the file with the assembly version that
                // produced it. The check at the top compares AssemblyVersion with what
                // Get_Version_File returns for this path. Keeping this entry in place is what lets
                // a later call skip the rebuild when the version is unchanged.
                XmlNode Version_Node = doc.CreateElement("VERSION");
                Version_Node.InnerText = AssemblyVersion; //Version
                rootNode.AppendChild(Version_Node);

                // The serial-port configuration labels start here. Each block follows the same
                // three steps: create an element with an upper-case name, set its English text,
                // and append it to rootNode. CreateElement rejects names that are not valid XML,
                // such as ones with spaces or a leading digit. That throw lands in the catch with
                // no file saved.
                XmlNode Serial_Config_Node = doc.CreateElement("SERIAL_CONFIG");
                Serial_Config_Node.InnerText = "Serial Port Configuration"; //Serial Port Configuration
                rootNode.AppendChild(Serial_Config_Node);

                // Setting InnerText on a new element adds a single text child, so the element
                // content is exactly the string literal. The trailing // note on this and later
                // lines is a C# comment outside the literal and is never written to the file.
                XmlNode serialportname_Node = doc.CreateElement("SERIAL_PORT_NAME");
                serialportname_Node.InnerText = "Port Name"; //Port Name
                rootNode.AppendChild(serialportname_Node);

                // Label text and element name may differ in case and wording. Only the string
                // passed to CreateElement forms the element name in the file, and only the
                // InnerText string forms its content.
                XmlNode baudrate_Node = doc.CreateElement("BAUDRATE");
                baudrate_Node.InnerText = "Baudrate"; //Baudrate
                rootNode.AppendChild(baudrate_Node);

                XmlNode parity_Node = doc.CreateElement("PARITY");
                parity_Node.InnerText = "Parity"; //Parity
                rootNode.AppendChild(parity_Node);

                // TIME_REFRESH holds the label only. The matching unit symbol is stored separately
                // in SECONDS_UNIT a few entries below, so label and unit are two entries rather
                // than one combined string.
                XmlNode refreshtime_Node = doc.CreateElement("TIME_REFRESH");
                refreshtime_Node.InnerText = "Refresh Time"; //Refresh Time
                rootNode.AppendChild(refreshtime_Node);

                // GATEWAY_MODBUS_ADDRESS and MB_ADDRESS_CONFIG further down both hold the text
                // Modbus Address. Two elements with different names may carry identical text, and
                // each keeps its own copy in the file.
                XmlNode modbusaddress_Node = doc.CreateElement("GATEWAY_MODBUS_ADDRESS");
                modbusaddress_Node.InnerText = "Modbus Address"; //Modbus Address
                rootNode.AppendChild(modbusaddress_Node);

                // REFRESH_SERIAL_PORTS carries the rescan label. Its element name and text use
                // different words, which the file format allows since name and content are
                // independent strings.
                XmlNode rescanports_Node = doc.CreateElement("REFRESH_SERIAL_PORTS");
                rescanports_Node.InnerText = "Rescan ports"; //Rescan ports
                rootNode.AppendChild(rescanports_Node);

                // Unit entries such as this hold a bare symbol rather than a phrase. The content
                // is stored exactly as given, here a single character with no surrounding spaces.
                XmlNode segun_Node = doc.CreateElement("SECONDS_UNIT");
                segun_Node.InnerText = "s";
                rootNode.AppendChild(segun_Node);

                // Page header labels begin here, one per page: gateway, repeater, transmitter,
                // modbus and configuration. Each is a separate top-level sibling under ROOT like
                // every other entry.
                XmlNode pg_gateway_Node = doc.CreateElement("GATEWAY_HEADER");
                pg_gateway_Node.InnerText = "Gateway";
                rootNode.AppendChild(pg_gateway_Node);

                XmlNode pg_repeater_Node = doc.CreateElement("REPEATER_HEADER");
                pg_repeater_Node.InnerText = "Repeater";
                rootNode.AppendChild(pg_repeater_Node);

                XmlNode pg_transmitter_Node = doc.CreateElement("TRANSMITTER_HEADER");
                pg_transmitter_Node.InnerText = "Transmitter";
                rootNode.AppendChild(pg_transmitter_Node);

                // The tab between the literal and the trailing note sits outside the quotes. So,
                // as with the other tab-separated notes in this file, the stored text has no
                // trailing whitespace.
                XmlNode pg_modbus_Node = doc.CreateElement("MODBUS_HEADER");
                pg_modbus_Node.InnerText = "Modbus";	//Modbus
                rootNode.AppendChild(pg_modbus_Node);

                XmlNode pg_configuration_Node = doc.CreateElement("CONFIGURATION_HEADER");
                pg_configuration_Node.InnerText = "Configuration";
                rootNode.AppendChild(pg_configuration_Node);

                // TRANSMITTER_INDEX holds the Node Index label. The tooltip entries near the end
                // describe node indexes in the range 1 to 55, but this method only stores text and
                // checks no range.
                XmlNode pg_index_Node = doc.CreateElement("TRANSMITTER_INDEX");
                pg_index_Node.InnerText = "Node Index";
                rootNode.AppendChild(pg_index_Node);

                // MODBUS_ADDRESS and VALUE form a pair of column-style labels for an address and
                // its value. They are stored as two separate siblings like all other entries.
                XmlNode pg_mbadd_Node = doc.CreateElement("MODBUS_ADDRESS");
                pg_mbadd_Node.InnerText = "Address";	//Address
                rootNode.AppendChild(pg_mbadd_Node);

                XmlNode pg_mbval_Node = doc.CreateElement("VALUE");
                pg_mbval_Node.InnerText = "Value";	//Value
                rootNode.AppendChild(pg_mbval_Node);

                // Here the element name and its text are the same string. The unit for this
                // quantity is kept apart in RSSI_UNIT, so the label and the unit can be changed
                // independently.
                XmlNode pg_rssi_Node = doc.CreateElement("RSSI");
                pg_rssi_Node.InnerText = "RSSI";	//RSSI
                rootNode.AppendChild(pg_rssi_Node);

                // ALIVE_TIME's text says Elapsed Time, again showing that element names and
                // displayed wording are chosen independently.
                XmlNode pg_alive_time_Node = doc.CreateElement("ALIVE_TIME");
                pg_alive_time_Node.InnerText = "Elapsed Time";	// Elapsed Time
                rootNode.AppendChild(pg_alive_time_Node);

                // The next few entries, from TIME_REFRESH_MODBUS to EXT_TEMP_MODBUS, are short
                // abbreviated labels ending in a period. The period is part of the stored text.
                XmlNode pg_timerf_Node = doc.CreateElement("TIME_REFRESH_MODBUS");
                pg_timerf_Node.InnerText = "Comm. Period";	//Comm. Period
                rootNode.AppendChild(pg_timerf_Node);

                // The stored text PWR Volt. has a single space and a trailing period. The
                // whitespace inside the text survives saving and parsing because it sits in a text
                // node that also holds other characters.
                XmlNode pg_pwrvolt_Node = doc.CreateElement("PWR_VOLTAGE_MODBUS");
                pg_pwrvolt_Node.InnerText = "PWR Volt.";	//	PWR Volt.
                rootNode.AppendChild(pg_pwrvolt_Node);

                XmlNode pg_temp_int_Node = doc.CreateElement("INT_TEMP_MODBUS");
                pg_temp_int_Node.InnerText = "Int. Temp.";	//Int. Temp.
                rootNode.AppendChild(pg_temp_int_Node);

                XmlNode pg_temp_ext_Node = doc.CreateElement("EXT_TEMP_MODBUS");
                pg_temp_ext_Node.InnerText = "Ext. Temp.";	//Ext. Temp.
                rootNode.AppendChild(pg_temp_ext_Node);

                // The unit group V, ºC and dBm begins here. Each unit is its own element, so a
                // unit can be replaced without touching the labels that appear next to it.
                XmlNode v_unit_Node = doc.CreateElement("VOLTS_UNIT");
                v_unit_Node.InnerText = "V";
                rootNode.AppendChild(v_unit_Node);

                // The º character is written as-is in the UTF-16 file chosen by the declaration at
                // the top, with no character reference needed.
                XmlNode temp_unit_Node = doc.CreateElement("TEMP_UNIT");
                temp_unit_Node.InnerText = "ºC";	//ºC
                rootNode.AppendChild(temp_unit_Node);

                XmlNode rssi_unit_Node = doc.CreateElement("RSSI_UNIT");
                rssi_unit_Node.InnerText = "dBm";	//dBm
                rootNode.AppendChild(rssi_unit_Node);

                // The MB_*_CONFIG entries label the four serial settings of the configuration
                // page: address, baudrate, parity and stop bits. All four share the Modbus prefix
                // in their text.
                XmlNode pg_modbus_add_config_Node = doc.CreateElement("MB_ADDRESS_CONFIG");
                pg_modbus_add_config_Node.InnerText = "Modbus Address";	//Modbus Address
                rootNode.AppendChild(pg_modbus_add_config_Node);

                XmlNode pg_modbus_baud_config_Node = doc.CreateElement("MB_BAUD_CONFIG");
                pg_modbus_baud_config_Node.InnerText = "Modbus Baudrate";	//Modbus Baudrate
                rootNode.AppendChild(pg_modbus_baud_config_Node);

                XmlNode pg_modbus_parity_config_Node = doc.CreateElement("MB_PARITY_CONFIG");
                pg_modbus_parity_config_Node.InnerText = "Modbus Parity";	//Modbus Parity
                rootNode.AppendChild(pg_modbus_parity_config_Node);

                XmlNode pg_modbus_stopbits_config_Node = doc.CreateElement("MB_STOPBITS_CONFIG");
                pg_modbus_stopbits_config_Node.InnerText = "Modbus Stop Bits";	//Modbus Stop Bits
                rootNode.AppendChild(pg_modbus_stopbits_config_Node);

                // BTN_READ and BTN_WRITE hold the two button captions. Matching tooltip texts
                // appear near the end as TOOLTIP_READ_BUTTON and TOOLTIP_WRITE_BUTTON.
                XmlNode pg_read_btn_Node = doc.CreateElement("BTN_READ");
                pg_read_btn_Node.InnerText = "Read";        //read
                rootNode.AppendChild(pg_read_btn_Node);

                XmlNode pg_write_btn_Node = doc.CreateElement("BTN_WRITE");
                pg_write_btn_Node.InnerText = "Write";        //Write
                rootNode.AppendChild(pg_write_btn_Node);

                // Page toolbar and configuration mode buttons
                XmlNode pg_advanced_btn_Node = doc.CreateElement("BTN_ADVANCED_OPTIONS");
                // The three toolbar and mode button labels below are appended in the same way as
                // all other entries. Their position in the file has no effect on their content.
                pg_advanced_btn_Node.InnerText = "Advanced options";
                rootNode.AppendChild(pg_advanced_btn_Node);

                XmlNode pg_basic_btn_Node = doc.CreateElement("BTN_BASIC_OPTIONS");
                pg_basic_btn_Node.InnerText = "Basic options";
                rootNode.AppendChild(pg_basic_btn_Node);

                // BTN_EXIT_CONFIG holds the exit caption. EXIT_CONFIG_FAIL and
                // EXIT_CONFIG_FAIL_MESSAGE further down hold the short and long failure texts for
                // the same action.
                XmlNode pg_exit_config_btn_Node = doc.CreateElement("BTN_EXIT_CONFIG");
                pg_exit_config_btn_Node.InnerText = "Exit configuration";
                rootNode.AppendChild(pg_exit_config_btn_Node);

                // A run of device field labels starts here, covering wireless address,
                // temperatures, battery voltage, refresh time and wireless ID. Each is a separate
                // element with a full-word English label.
                XmlNode pg_wireless_add_btn_Node = doc.CreateElement("WIRELESS_ADDRESS");
                pg_wireless_add_btn_Node.InnerText = "Wireless Address";        //Wireless Address
                rootNode.AppendChild(pg_wireless_add_btn_Node);

                XmlNode pg_int_temperature_add_btn_Node = doc.CreateElement("INTERNAL_TEMPERATURE");
                pg_int_temperature_add_btn_Node.InnerText = "Internal Temperature";        //Internal Temperature
                rootNode.AppendChild(pg_int_temperature_add_btn_Node);

                XmlNode pg_ext_temperature_add_btn_Node = doc.CreateElement("EXTERNAL_TEMPERATURE");
                pg_ext_temperature_add_btn_Node.InnerText = "External Temperature";        //External Temperature
                rootNode.AppendChild(pg_ext_temperature_add_btn_Node);

                // BATTERY_VOLTAGE is a spelled-out label, distinct from the abbreviated
                // PWR_VOLTAGE_MODBUS entry earlier. Both exist as separate elements.
                XmlNode pg_battery_voltage_add_btn_Node = doc.CreateElement("BATTERY_VOLTAGE");
                pg_battery_voltage_add_btn_Node.InnerText = "Battery Voltage";        //Battery Voltage
                rootNode.AppendChild(pg_battery_voltage_add_btn_Node);

                // TIME_REFRESH_TRANSMITTER uses the text Time Refresh, while the earlier
                // TIME_REFRESH uses Refresh Time. The two element names keep these as separate
                // entries with their own wording.
                XmlNode pg_time_refresh_transmitter_add_btn_Node = doc.CreateElement("TIME_REFRESH_TRANSMITTER");
                pg_time_refresh_transmitter_add_btn_Node.InnerText = "Time Refresh";        //Time Refresh
                rootNode.AppendChild(pg_time_refresh_transmitter_add_btn_Node);

                XmlNode pg_wireless_id_add_btn_Node = doc.CreateElement("WIRELESS_ID");
                pg_wireless_id_add_btn_Node.InnerText = "Wireless ID";        //Wireless ID
                rootNode.AppendChild(pg_wireless_id_add_btn_Node);

                // MV and UA are two more bare unit symbols. The uA text is written with the plain
                // letter u rather than a micro sign, so it stays ASCII.
                XmlNode milivolts_Node = doc.CreateElement("MV");
                milivolts_Node.InnerText = "mV";//mV
                rootNode.AppendChild(milivolts_Node);

                XmlNode uA_Node = doc.CreateElement("UA");
                uA_Node.InnerText = "uA";            //uA
                rootNode.AppendChild(uA_Node);

                // The device model names start here. The variable unknow_model_Node is reused for
                // the rest of this group. Each CreateElement call returns a new node, so assigning
                // the variable again after AppendChild leaves the node already in the tree
                // unchanged. Deleting one AppendChild call drops just that one entry.
                XmlNode unknow_model_Node = doc.CreateElement("UNKNOW_MODEL");
                unknow_model_Node.InnerText = "Unknown Model";        //Unknown Model
                rootNode.AppendChild(unknow_model_Node);

                // Model entries come in band pairs. The element name carries the band as a suffix,
                // such as _868MHZ or _24GHZ, and the text repeats it in readable form such as
                // 868MHz or 2.4GHz.
                unknow_model_Node = doc.CreateElement("GATEWAY_868MHZ");
                unknow_model_Node.InnerText = "Gateway 868MHz";        //Gateway 868MHz
                rootNode.AppendChild(unknow_model_Node);

                unknow_model_Node = doc.CreateElement("REPEATER_868MHZ");
                unknow_model_Node.InnerText = "Repeater 868MHz";        //Repeater 868MHz
                rootNode.AppendChild(unknow_model_Node);

                unknow_model_Node = doc.CreateElement("END_DEVICE_868MHZ");
                unknow_model_Node.InnerText = "End Device 868MHz";        //End Device 868MHz
                rootNode.AppendChild(unknow_model_Node);

                unknow_model_Node = doc.CreateElement("GATEWAY_24GHZ");
                unknow_model_Node.InnerText = "Gateway 2.4GHz";        //Gateway 2.4GHz
                rootNode.AppendChild(unknow_model_Node);

                unknow_model_Node = doc.CreateElement("REPEATER_24GHZ");
                unknow_model_Node.InnerText = "Repeater 2.4GHz";        //Repeater 2.4GHz
                rootNode.AppendChild(unknow_model_Node);

                unknow_model_Node = doc.CreateElement("END_DEVICE_24GHZ_HP");
                // The \n inside the literal becomes a line-feed character in the element text, so
                // the label is split over two lines where the string breaks. The space before \n
                // ends the first line and is kept in the stored text.
                unknow_model_Node.InnerText = "End Device \n2.4GHz HP";        //End Device 2.4GHz HP
                rootNode.AppendChild(unknow_model_Node);

                // This entry differs from the previous one only in its last two letters, in both
                // name and text. The two are separate siblings, so their order here also sets
                // their order in the file.
                unknow_model_Node = doc.CreateElement("END_DEVICE_24GHZ_LP");
                unknow_model_Node.InnerText = "End Device \n2.4GHz LP";        //End Device 2.4GHz LP
                rootNode.AppendChild(unknow_model_Node);

                //new models add
                unknow_model_Node = doc.CreateElement("PLUS_GATEWAY_ANALOG");
                // This group pairs a product code with a band. Names without a band suffix carry
                // 868MHz in their text, and the names ending in _915MHZ further down carry 915MHz
                // for the same code.
                unknow_model_Node.InnerText = "WGW420 - 868MHz";        //WGW420
                rootNode.AppendChild(unknow_model_Node);

                unknow_model_Node = doc.CreateElement("PLUS4AI");
                unknow_model_Node.InnerText = "TWP4AI - 868MHz";        //TWP4AI
                rootNode.AppendChild(unknow_model_Node);

                unknow_model_Node = doc.CreateElement("PLUSTWPH_1UT");
                unknow_model_Node.InnerText = "TWPH1UT - 868MHz";        //TWPH1UT
                rootNode.AppendChild(unknow_model_Node);

                unknow_model_Node = doc.CreateElement("PLUS_REPEATER_ANALOG");
                unknow_model_Node.InnerText = "WRP001 - 868MHz";        //WRP001
                rootNode.AppendChild(unknow_model_Node);

                // The 915MHz variants start here. Each reuses the element name of its 868MHz
                // counterpart with _915MHZ added, and swaps only the band in the text.
                unknow_model_Node = doc.CreateElement("PLUS_GATEWAY_ANALOG_915MHZ");
                unknow_model_Node.InnerText = "WGW420 - 915MHz";        //WGW420
                rootNode.AppendChild(unknow_model_Node);

                unknow_model_Node = doc.CreateElement("PLUS4AI_915MHZ");
                unknow_model_Node.InnerText = "TWP4AI - 915MHz";        //TWP4AI
                rootNode.AppendChild(unknow_model_Node);

                unknow_model_Node = doc.CreateElement("PLUSTWPH_1UT_915MHZ");
                unknow_model_Node.InnerText = "TWPH1UT - 915MHz";        //TWPH1UT
                rootNode.AppendChild(unknow_model_Node);

                unknow_model_Node = doc.CreateElement("PLUS_REPEATER_ANALOG_915MHZ");
                unknow_model_Node.InnerText = "WRP001 - 915MHz";        //WRP001
                rootNode.AppendChild(unknow_model_Node);

                //TransAIDIT models add
                unknow_model_Node = doc.CreateElement("PLUS_TWP_4DI_4AI_1UT_915MHZ");
                // Every entry in this group puts a \n between the model code and the band. The
                // stored text therefore always has two lines, the code on the first and the band
                // on the second.
                unknow_model_Node.InnerText = "TWP-4AI/4DI/1UT \n915MHz";        //TWP-4AI/4DI/1UT 915MHz
                rootNode.AppendChild(unknow_model_Node);

                unknow_model_Node = doc.CreateElement("PLUS_TWP_4DI_4AI_1UT");
                unknow_model_Node.InnerText = "TWP-4AI/4DI/1UT \n868MHz";        //TWP-4AI/4DI/1UT 868MHz
                rootNode.AppendChild(unknow_model_Node);

                // The single-channel and dual-channel codes below come in 868MHz and 915MHz
                // versions. Counting the AI, UT and DI variants gives 3 types × 2 channel counts ×
                // 2 bands = 12 entries, from PLUS_TWP1AI_868MHZ to PLUS_TWP2DI_915MHZ.
                unknow_model_Node = doc.CreateElement("PLUS_TWP1AI_868MHZ");
                unknow_model_Node.InnerText = "TWP1AI \n868MHz";        //TWP1AI 868MHz
                rootNode.AppendChild(unknow_model_Node);

                unknow_model_Node = doc.CreateElement("PLUS_TWP2AI_868MHZ");
                unknow_model_Node.InnerText = "TWP2AI \n868MHz";        //TWP2AI 868MHz
                rootNode.AppendChild(unknow_model_Node);

                unknow_model_Node = doc.CreateElement("PLUS_TWP1AI_915MHZ");
                unknow_model_Node.InnerText = "TWP1AI \n915MHz";        //TWP1AI 915MHz
                rootNode.AppendChild(unknow_model_Node);

                unknow_model_Node = doc.CreateElement("PLUS_TWP2AI_915MHZ");
                unknow_model_Node.InnerText = "TWP2AI \n915MHz";        //TWP2AI 915MHz
                rootNode.AppendChild(unknow_model_Node);

                unknow_model_Node = doc.CreateElement("PLUS_TWP1UT_868MHZ");
                unknow_model_Node.InnerText = "TWP1UT \n868MHz";        //TWP1UT 868MHz
                rootNode.AppendChild(unknow_model_Node);

                unknow_model_Node = doc.CreateElement("PLUS_TWP2UT_868MHZ");
                unknow_model_Node.InnerText = "TWP2UT \n868MHz";        //TWP2UT 868MHz
                rootNode.AppendChild(unknow_model_Node);

                unknow_model_Node = doc.CreateElement("PLUS_TWP1UT_915MHZ");
                unknow_model_Node.InnerText = "TWP1UT \n915MHz";        //TWP1UT 915MHz
                rootNode.AppendChild(unknow_model_Node);

                unknow_model_Node = doc.CreateElement("PLUS_TWP2UT_915MHZ");
                unknow_model_Node.InnerText = "TWP2UT \n915MHz";        //TWP2UT 915MHz
                rootNode.AppendChild(unknow_model_Node);

                unknow_model_Node = doc.CreateElement("PLUS_TWP1DI_868MHZ");
                unknow_model_Node.InnerText = "TWP1DI \n868MHz";        //TWP1DI 868MHz
                rootNode.AppendChild(unknow_model_Node);

                unknow_model_Node = doc.CreateElement("PLUS_TWP2DI_868MHZ");
                unknow_model_Node.InnerText = "TWP2DI \n868MHz";        //TWP2DI 868MHz
                rootNode.AppendChild(unknow_model_Node);

                unknow_model_Node = doc.CreateElement("PLUS_TWP1DI_915MHZ");
                unknow_model_Node.InnerText = "TWP1DI \n915MHz";        //TWP1DI 915MHz
                rootNode.AppendChild(unknow_model_Node);

                unknow_model_Node = doc.CreateElement("PLUS_TWP2DI_915MHZ");
                unknow_model_Node.InnerText = "TWP2DI \n915MHz";        //TWP2DI 915MHz
                rootNode.AppendChild(unknow_model_Node);

                //Status
                XmlNode pg_status_connect_Node = doc.CreateElement("STATUS_CONNECT");
                // The status line messages start here, held in the reused variable
                // pg_status_connect_Node. The same fresh-node rule applies: every CreateElement
                // call here makes a separate element, even though the variable name stays the
                // same.
                pg_status_connect_Node.InnerText = "Click on Connect button to start...";	//Click on Connect button to start...
                rootNode.AppendChild(pg_status_connect_Node);

                pg_status_connect_Node = doc.CreateElement("STATUS_CONNECTING");
                pg_status_connect_Node.InnerText = "Connecting...";	//Connecting...
                rootNode.AppendChild(pg_status_connect_Node);

                pg_status_connect_Node = doc.CreateElement("STATUS_CONNECT_SUCCESSFULLY");
                // The CONNECT, CONNECTING, CONNECT_SUCCESSFULLY and CONNECT_FAIL entries form one
                // progress sequence for a connection attempt. Each stage has its own element, so
                // each text can be changed on its own.
                pg_status_connect_Node.InnerText = "Connection successfully";	//Connection successfully
                rootNode.AppendChild(pg_status_connect_Node);

                pg_status_connect_Node = doc.CreateElement("STATUS_CONNECT_FAIL");
                pg_status_connect_Node.InnerText = "Connection fail";	//Connection fail
                rootNode.AppendChild(pg_status_connect_Node);

                // The READING_* and WRITTING_* status entries come in progress/success pairs, one
                // for reading and one for writing. The element names are used exactly as spelled
                // here, since the name passed to CreateElement is what the file contains.
                pg_status_connect_Node = doc.CreateElement("STATUS_READING_CONFIG");
                pg_status_connect_Node.InnerText = "Reading configuration";	//Reading configuration
                rootNode.AppendChild(pg_status_connect_Node);

                pg_status_connect_Node = doc.CreateElement("STATUS_READING_SUCCESSFULLY");
                pg_status_connect_Node.InnerText = "Reading successfully";	//reading successfully
                rootNode.AppendChild(pg_status_connect_Node);

                pg_status_connect_Node = doc.CreateElement("STATUS_WRITTING_CONFIG");
                pg_status_connect_Node.InnerText = "Writing configuration";	//Writing configuration
                rootNode.AppendChild(pg_status_connect_Node);

                pg_status_connect_Node = doc.CreateElement("STATUS_WRITTING_SUCCESSFULLY");
                pg_status_connect_Node.InnerText = "Writing successfully";	//Writing successfully
                rootNode.AppendChild(pg_status_connect_Node);

                pg_status_connect_Node = doc.CreateElement("STATUS_COMUNICATION_OFF");
                pg_status_connect_Node.InnerText = "Communication off";	//Communication off
                rootNode.AppendChild(pg_status_connect_Node);

                // TIMEOUT through PORTNOTAVAILABLE are short error labels, one element each, with
                // plain one-line text.
                pg_status_connect_Node = doc.CreateElement("TIMEOUT");
                pg_status_connect_Node.InnerText = "Timeout";	 //Timeout
                rootNode.AppendChild(pg_status_connect_Node);

                pg_status_connect_Node = doc.CreateElement("UNKNOWERROR");
                pg_status_connect_Node.InnerText = "Unknown Error";//Unknow Error
                rootNode.AppendChild(pg_status_connect_Node);

                pg_status_connect_Node = doc.CreateElement("IOERROR");
                pg_status_connect_Node.InnerText = "I/O Error";	//I/O Error
                rootNode.AppendChild(pg_status_connect_Node);

                pg_status_connect_Node = doc.CreateElement("EXCEPTION");
                pg_status_connect_Node.InnerText = "Exception";	//Exception
                rootNode.AppendChild(pg_status_connect_Node);

                pg_status_connect_Node = doc.CreateElement("PORTNOTAVAILABLE");
                pg_status_connect_Node.InnerText = "Port Not Available";	//Port Not Available
                rootNode.AppendChild(pg_status_connect_Node);

                pg_status_connect_Node = doc.CreateElement("WRITINGERROR");
                pg_status_connect_Node.InnerText = "Writing Error";	//Writing error
                rootNode.AppendChild(pg_status_connect_Node);

                // WRITINGERROR, WRITINGSUCESS and WRITINGNODE hold the outcome texts of a node
                // write. WRITING_DEVICE further down holds the same Writing Node... text under a
                // different element name.
                pg_status_connect_Node = doc.CreateElement("WRITINGSUCESS");
                pg_status_connect_Node.InnerText = "Writing Success";	//Writing Success
                rootNode.AppendChild(pg_status_connect_Node);

                pg_status_connect_Node = doc.CreateElement("WRITINGNODE");
                pg_status_connect_Node.InnerText = "Writing Node...";	//Writing Node
                rootNode.AppendChild(pg_status_connect_Node);

                // CONNECTED_TO_MODBUS, NOT_CONNECTED and CONNECTED_IN_CONFIGURATION hold three
                // connection state labels. Each is independent text with no formatting characters.
                pg_status_connect_Node = doc.CreateElement("CONNECTED_TO_MODBUS");
                pg_status_connect_Node.InnerText = "Connected to Modbus";	//Connected to modbus
                rootNode.AppendChild(pg_status_connect_Node);

                pg_status_connect_Node = doc.CreateElement("NOT_CONNECTED");
                pg_status_connect_Node.InnerText = "Not Connected";	//Not Connected
                rootNode.AppendChild(pg_status_connect_Node);

                pg_status_connect_Node = doc.CreateElement("CONNECTED_IN_CONFIGURATION");
                pg_status_connect_Node.InnerText = "Configuration Mode";	//Configuration Mode
                rootNode.AppendChild(pg_status_connect_Node);

                pg_status_connect_Node = doc.CreateElement("CONNECTED_CONFIG_SUCCESSFULY");
                pg_status_connect_Node.InnerText = "Connection in configuration mode successfully";	//Connection in configuration mode successfully
                rootNode.AppendChild(pg_status_connect_Node);

                pg_status_connect_Node = doc.CreateElement("CONNECTED_CONFIG_NOK");
                pg_status_connect_Node.InnerText = "Connection in configuration has failed";	//Connection in configuration has failed.
                rootNode.AppendChild(pg_status_connect_Node);

                pg_status_connect_Node = doc.CreateElement("START_CONNECTION");
                pg_status_connect_Node.InnerText = "Click on connection button to start";	//Click on connection button to start
                rootNode.AppendChild(pg_status_connect_Node);

                pg_status_connect_Node = doc.CreateElement("READ_DEVICE_FAIL_MSG");
                // This longer message uses \r on its own as a line separator. The \r\r sequence
                // leaves an empty line between the checklist and the closing sentence, and these
                // characters go into the element text unchanged when InnerText is set.
                pg_status_connect_Node.InnerText = "Read device fail.\r Please verify:\r- the device connected to computer\r-The serial port name is correct\r\rIf the problem persist, please contact your product supplier."; //Read device fail. Please verify: - the device connected to computer -The serial port name is correct If the problem persist, please contact your product supplier
                rootNode.AppendChild(pg_status_connect_Node);

                pg_status_connect_Node = doc.CreateElement("READ_DEVICE_SUCCESSFULY");
                pg_status_connect_Node.InnerText = "Device Successfully Read"; //Device Successfully Read
                rootNode.AppendChild(pg_status_connect_Node);

                // READ_DEVICE_FAIL is the one-line form of the READ_DEVICE_FAIL_MSG text above it.
                // Both are kept so that a short and a long version exist under separate names.
                pg_status_connect_Node = doc.CreateElement("READ_DEVICE_FAIL");
                pg_status_connect_Node.InnerText = "Read device fail"; //Read device fail
                rootNode.AppendChild(pg_status_connect_Node);

                pg_status_connect_Node = doc.CreateElement("READING_DEVICE");
                pg_status_connect_Node.InnerText = "Reading device..."; //Reading device...
                rootNode.AppendChild(pg_status_connect_Node);

                pg_status_connect_Node = doc.CreateElement("EXIT_CONFIG_FAIL");
                pg_status_connect_Node.InnerText = "Exit from configuration mode fail. Please retry";   //Exit from configuration mode fail. Please retry
                rootNode.AppendChild(pg_status_connect_Node);

                pg_status_connect_Node = doc.CreateElement("EXIT_CONFIG_FAIL_MESSAGE");
                // This text repeats the read-failure checklist and adds a closing question. The
                // \r\r before the question leaves an empty line that separates it from the
                // checklist.
                pg_status_connect_Node.InnerText = "Exit configuration fail.\r Please verify:\r- the device connected to computer\r-The serial port name is correct\r\rIf the problem persist, please contact your product supplier.\r\rDo you want continue?"; //Exit from configuration mode fail. Do you want continue?
                rootNode.AppendChild(pg_status_connect_Node);

                pg_status_connect_Node = doc.CreateElement("WRITING_DEVICE");
                pg_status_connect_Node.InnerText = "Writing Node..."; //Writing Node...
                rootNode.AppendChild(pg_status_connect_Node);

                pg_status_connect_Node = doc.CreateElement("WRITE_DEVICE_FAIL_MSG");
                // WRITE_DEVICE_FAIL_MSG follows the same \r layout as READ_DEVICE_FAIL_MSG, with
                // only the first word changed from Read to Write.
                pg_status_connect_Node.InnerText = "Write device fail.\r Please verify:\r- the device connected to computer\r-The serial port name is correct\r\rIf the problem persist, please contact your product supplier."; //The device connected to computer -The serial port name is correct If the problem persist, please contact your product supplier
                rootNode.AppendChild(pg_status_connect_Node);

                pg_status_connect_Node = doc.CreateElement("ACTUAL_MODEL");
                // The text ends with a colon and a space. Whitespace at the end of element content
                // is kept when the file is saved, so this trailing space is still there in the
                // stored text.
                pg_status_connect_Node.InnerText = "You are trying to enter in configuration mode with model: ";
                rootNode.AppendChild(pg_status_connect_Node);

                pg_status_connect_Node = doc.CreateElement("CORRECT_INTERFACE");
                // CORRECT_INTERFACE is a one-sentence instruction ending in a period. Like
                // ACTUAL_MODEL above it, it is a separate entry.
                pg_status_connect_Node.InnerText = "Please, choose the correct interface.";
                rootNode.AppendChild(pg_status_connect_Node);

                pg_status_connect_Node = doc.CreateElement("SNIFFER_LISTENING");
                // The two sniffer state texts follow: one for listening and one for a failed
                // activation. Both end with a space and three dots, which are stored as given.
                pg_status_connect_Node.InnerText = "Sniffer Listening ...";
                rootNode.AppendChild(pg_status_connect_Node);

                pg_status_connect_Node = doc.CreateElement("SNIFFER_ACTIVATION_FAIL");
                pg_status_connect_Node.InnerText = "Sniffer not activated ...";
                rootNode.AppendChild(pg_status_connect_Node);

                //device description
                pg_status_connect_Node = doc.CreateElement("THERMOCOUPLE_J");
                // The sensor type labels start here: nine thermocouple entries, one per letter
                // type, J, K, N, C, R, S, T, B and E. Each pairs THERMOCOUPLE_ plus the letter
                // with the matching text.
                pg_status_connect_Node.InnerText = "Thermocouple J";
                rootNode.AppendChild(pg_status_connect_Node);

                pg_status_connect_Node = doc.CreateElement("THERMOCOUPLE_K");
                pg_status_connect_Node.InnerText = "Thermocouple K";
                rootNode.AppendChild(pg_status_connect_Node);

                pg_status_connect_Node = doc.CreateElement("THERMOCOUPLE_N");
                pg_status_connect_Node.InnerText = "Thermocouple N";
                rootNode.AppendChild(pg_status_connect_Node);

                pg_status_connect_Node = doc.CreateElement("THERMOCOUPLE_C");
                pg_status_connect_Node.InnerText = "Thermocouple C";
                rootNode.AppendChild(pg_status_connect_Node);

                pg_status_connect_Node = doc.CreateElement("THERMOCOUPLE_R");
                pg_status_connect_Node.InnerText = "Thermocouple R";
                rootNode.AppendChild(pg_status_connect_Node);

                pg_status_connect_Node = doc.CreateElement("THERMOCOUPLE_S");
                pg_status_connect_Node.InnerText = "Thermocouple S";
                rootNode.AppendChild(pg_status_connect_Node);

                pg_status_connect_Node = doc.CreateElement("THERMOCOUPLE_T");
                pg_status_connect_Node.InnerText = "Thermocouple T";
                rootNode.AppendChild(pg_status_connect_Node);

                pg_status_connect_Node = doc.CreateElement("THERMOCOUPLE_B");
                pg_status_connect_Node.InnerText = "Thermocouple B";
                rootNode.AppendChild(pg_status_connect_Node);

                pg_status_connect_Node = doc.CreateElement("THERMOCOUPLE_E");
                pg_status_connect_Node.InnerText = "Thermocouple E";
                rootNode.AppendChild(pg_status_connect_Node);

                // The resistance thermometer labels cover three elements, 100, 500 and 1000, each
                // with 2, 3 and 4 wires. That gives 3 × 3 = 9 entries, where the W suffix in both
                // name and text gives the wire count.
                pg_status_connect_Node = doc.CreateElement("PT100_2W");
                pg_status_connect_Node.InnerText = "PT100 2W";
                rootNode.AppendChild(pg_status_connect_Node);

                pg_status_connect_Node = doc.CreateElement("PT100_3W");
                pg_status_connect_Node.InnerText = "PT100 3W";
                rootNode.AppendChild(pg_status_connect_Node);

                pg_status_connect_Node = doc.CreateElement("PT100_4W");
                pg_status_connect_Node.InnerText = "PT100 4W";
                rootNode.AppendChild(pg_status_connect_Node);

                pg_status_connect_Node = doc.CreateElement("PT500_2W");
                pg_status_connect_Node.InnerText = "PT500 2W";
                rootNode.AppendChild(pg_status_connect_Node);

                pg_status_connect_Node = doc.CreateElement("PT500_3W");
                pg_status_connect_Node.InnerText = "PT500 3W";
                rootNode.AppendChild(pg_status_connect_Node);

                pg_status_connect_Node = doc.CreateElement("PT500_4W");
                pg_status_connect_Node.InnerText = "PT500 4W";
                rootNode.AppendChild(pg_status_connect_Node);

                pg_status_connect_Node = doc.CreateElement("PT1000_2W");
                pg_status_connect_Node.InnerText = "PT1000 2W";
                rootNode.AppendChild(pg_status_connect_Node);

                pg_status_connect_Node = doc.CreateElement("PT1000_3W");
                pg_status_connect_Node.InnerText = "PT1000 3W";
                rootNode.AppendChild(pg_status_connect_Node);

                pg_status_connect_Node = doc.CreateElement("PT1000_4W");
                pg_status_connect_Node.InnerText = "PT1000 4W";
                rootNode.AppendChild(pg_status_connect_Node);

                // The spelling in MILIVOLTS and its text Milivolts is stored exactly as written.
                // RESISTANCE below completes the list of input kinds that are not temperature
                // sensors.
                pg_status_connect_Node = doc.CreateElement("MILIVOLTS");
                pg_status_connect_Node.InnerText = "Milivolts";
                rootNode.AppendChild(pg_status_connect_Node);

                pg_status_connect_Node = doc.CreateElement("RESISTANCE");
                pg_status_connect_Node.InnerText = "Resistance";
                rootNode.AppendChild(pg_status_connect_Node);

                // The field labels for the transmitter description and sensor settings form
                // follow: sensor input, description, sensor type, wire count and sensor
                // temperature.
                pg_status_connect_Node = doc.CreateElement("SENSOR_INPUT");
                pg_status_connect_Node.InnerText = "Sensor Input";
                rootNode.AppendChild(pg_status_connect_Node);

                pg_status_connect_Node = doc.CreateElement("TRANSMITTER_DESCRIPTION");
                pg_status_connect_Node.InnerText = "Transmitter Description";
                rootNode.AppendChild(pg_status_connect_Node);

                pg_status_connect_Node = doc.CreateElement("SENSOR_TYPE");
                pg_status_connect_Node.InnerText = "Sensor Type";
                rootNode.AppendChild(pg_status_connect_Node);

                pg_status_connect_Node = doc.CreateElement("WIRES_NUMBER");
                pg_status_connect_Node.InnerText = "Wires Number";
                rootNode.AppendChild(pg_status_connect_Node);

                pg_status_connect_Node = doc.CreateElement("SENSOR_TEMPERATURE");
                pg_status_connect_Node.InnerText = "Sensor temperature";
                rootNode.AppendChild(pg_status_connect_Node);

                //UI Gateway Modbus
                XmlNode ui_gateway_message_Node = doc.CreateElement("ENTER_CONFIGURATION_FAIL");
                // The dialog texts start here with a new node variable, ui_gateway_message_Node.
                // Entries ending in _HEADER hold short titles, and their partner entries hold
                // longer bodies, some split with \r.
                ui_gateway_message_Node.InnerText = "Fail to enter in configuration mode";        //Fail to enter in configuration mode
                rootNode.AppendChild(ui_gateway_message_Node);

                ui_gateway_message_Node = doc.CreateElement("ENTER_CONFIGURATION_HEADER");
                ui_gateway_message_Node.InnerText = "Configuration Mode";        //Configuration Mode
                rootNode.AppendChild(ui_gateway_message_Node);

                ui_gateway_message_Node = doc.CreateElement("WRITE_HEADER");
                ui_gateway_message_Node.InnerText = "Write Operation";        //Write Operation
                rootNode.AppendChild(ui_gateway_message_Node);

                ui_gateway_message_Node = doc.CreateElement("UNKNOW_ERROR");
                // UNKNOW_ERROR uses \r to put its three sentences on separate lines. Its short
                // title is the UNKNOW_ERROR_HEADER entry right after it.
                ui_gateway_message_Node.InnerText = "Unknown error occurred.\rPlease retry.\rIf the problem persist contact your supplier";        //Unknown error occurred.
                rootNode.AppendChild(ui_gateway_message_Node);

                ui_gateway_message_Node = doc.CreateElement("UNKNOW_ERROR_HEADER");
                ui_gateway_message_Node.InnerText = "Unknown error";        //Unknown error
                rootNode.AppendChild(ui_gateway_message_Node);

                ui_gateway_message_Node = doc.CreateElement("WRNLOGGER");
                // WRNLOGGER's text is a yes/no question. WARNING, the entry after it, holds a
                // one-word title.
                ui_gateway_message_Node.InnerText = "Logging data is running. Do you want to stop?";        //Logging data is running.
                rootNode.AppendChild(ui_gateway_message_Node);

                ui_gateway_message_Node = doc.CreateElement("WARNING");
                ui_gateway_message_Node.InnerText = "Warning";        //Warning
                rootNode.AppendChild(ui_gateway_message_Node);

                ui_gateway_message_Node = doc.CreateElement("TRANSINTINVALID");
                // TRANSINTINVALID and WIRELESS_ADDRESS_INVALID hold validation messages. The
                // second one ends with a space after its final period, and that space is kept in
                // the stored text.
                ui_gateway_message_Node.InnerText = "Transmission Interval is invalid. Please, set a valid value and try again.";        //Transmission Interval is invalid.
                rootNode.AppendChild(ui_gateway_message_Node);

                ui_gateway_message_Node = doc.CreateElement("WIRELESS_ADDRESS_INVALID");
                ui_gateway_message_Node.InnerText = "The Wireless address must have a valid value.\rPlease correct the value and try again. ";        //The Wireless address must have a valid value.
                rootNode.AppendChild(ui_gateway_message_Node);

                ui_gateway_message_Node = doc.CreateElement("VALIDATE_CONFIG_HEADER");
                ui_gateway_message_Node.InnerText = "Validate configurations";        //Validate configurations
                rootNode.AppendChild(ui_gateway_message_Node);

                ui_gateway_message_Node = doc.CreateElement("MODBUS_WRITING_ERROR");
                // From here the write results come in pairs, one _ERROR entry and one _OK entry
                // per setting. A new setting added to this table therefore needs both entries to
                // keep the pattern.
                ui_gateway_message_Node.InnerText = "An error occured while writing modbus configurations";        //An error occured while writing modbus configurations
                rootNode.AppendChild(ui_gateway_message_Node);

                ui_gateway_message_Node = doc.CreateElement("WN_WRITING_ERROR");
                ui_gateway_message_Node.InnerText = "An error occured while writing wireless network ID";        //An error occured while writing WN network ID
                rootNode.AppendChild(ui_gateway_message_Node);

                ui_gateway_message_Node = doc.CreateElement("WN_WRITING_OK");
                ui_gateway_message_Node.InnerText = "Wireless Network ID - OK"; //Wireless Network ID - OK
                rootNode.AppendChild(ui_gateway_message_Node);

                ui_gateway_message_Node = doc.CreateElement("WNCH_WRITING_ERROR");
                ui_gateway_message_Node.InnerText = "An error occured while writing wireless network channel";        //An error occured while writing wireless network channel
                rootNode.AppendChild(ui_gateway_message_Node);

                ui_gateway_message_Node = doc.CreateElement("WNCH_WRITING_OK");
                ui_gateway_message_Node.InnerText = "Wireless Network Channel - OK";        //Wireless Network Channel - OK
                rootNode.AppendChild(ui_gateway_message_Node);

                ui_gateway_message_Node = doc.CreateElement("SERIAL_WRITING_ERROR");
                ui_gateway_message_Node.InnerText = "An error occured while writing serial number";        //An error occured while writing serial number
                rootNode.AppendChild(ui_gateway_message_Node);

                ui_gateway_message_Node = doc.CreateElement("SERIAL_WRITING_OK");
                ui_gateway_message_Node.InnerText = "Serial Number - OK";        //Serial Number - OK
                rootNode.AppendChild(ui_gateway_message_Node);

                ui_gateway_message_Node = doc.CreateElement("RD_OPERATION_WRITING_ERROR");
                ui_gateway_message_Node.InnerText = "An error occured while writing remote device operation";        //An error occured while writing RD operation
                rootNode.AppendChild(ui_gateway_message_Node);

                ui_gateway_message_Node = doc.CreateElement("RD_OPERATION_WRITING_OK");
                ui_gateway_message_Node.InnerText = "Remote Device Operation - OK";        //Remote Device Operation - OK
                rootNode.AppendChild(ui_gateway_message_Node);

                ui_gateway_message_Node = doc.CreateElement("MODBUS_INDEX_WRITING_ERROR");
                ui_gateway_message_Node.InnerText = "An error occured while writing modbus index";        //An error occured while writing modbus index
                rootNode.AppendChild(ui_gateway_message_Node);

                ui_gateway_message_Node = doc.CreateElement("MODBUS_INDEX_WRITING_OK");
                ui_gateway_message_Node.InnerText = "Modbus Index - OK";        //Modbus Index - OK
                rootNode.AppendChild(ui_gateway_message_Node);

                ui_gateway_message_Node = doc.CreateElement("REFRESH_TIME_WRITING_ERROR");
                ui_gateway_message_Node.InnerText = "An error occured while writing communication period";        //An error occured while writing communication period
                rootNode.AppendChild(ui_gateway_message_Node);

                ui_gateway_message_Node = doc.CreateElement("REFRESH_TIME_WRITING_OK");
                ui_gateway_message_Node.InnerText = "Communication Period - OK";        //Communication Period - OK
                rootNode.AppendChild(ui_gateway_message_Node);

                // The four analog output pairs follow, numbered 1 to 4 in both element names and
                // texts. The OK texts use bracket notation such as Analog[1].
                ui_gateway_message_Node = doc.CreateElement("ANALOG1_WRITING_ERROR");
                ui_gateway_message_Node.InnerText = "An error occured while writing analog output 1";        //An error occured while writing analog output 1
                rootNode.AppendChild(ui_gateway_message_Node);

                ui_gateway_message_Node = doc.CreateElement("ANALOG1_WRITING_OK");
                ui_gateway_message_Node.InnerText = "Analog[1] - OK";        //Analog[1] - OK
                rootNode.AppendChild(ui_gateway_message_Node);

                ui_gateway_message_Node = doc.CreateElement("ANALOG2_WRITING_ERROR");
                ui_gateway_message_Node.InnerText = "An error occured while writing analog output 2";        //An error occured while writing analog output 2
                rootNode.AppendChild(ui_gateway_message_Node);

                ui_gateway_message_Node = doc.CreateElement("ANALOG2_WRITING_OK");
                ui_gateway_message_Node.InnerText = "Analog[2] - OK";        //Analog[2] - OK
                rootNode.AppendChild(ui_gateway_message_Node);

                ui_gateway_message_Node = doc.CreateElement("ANALOG3_WRITING_ERROR");
                ui_gateway_message_Node.InnerText = "An error occured while writing analog output 3";        //An error occured while writing analog output 3
                rootNode.AppendChild(ui_gateway_message_Node);

                ui_gateway_message_Node = doc.CreateElement("ANALOG3_WRITING_OK");
                ui_gateway_message_Node.InnerText = "Analog[3] - OK";        //Analog[3] - OK
                rootNode.AppendChild(ui_gateway_message_Node);

                ui_gateway_message_Node = doc.CreateElement("ANALOG4_WRITING_ERROR");
                ui_gateway_message_Node.InnerText = "An error occured while writing analog output 4";        //An error occured while writing analog output 4
                rootNode.AppendChild(ui_gateway_message_Node);

                ui_gateway_message_Node = doc.CreateElement("ANALOG4_WRITING_OK");
                ui_gateway_message_Node.InnerText = "Analog[4] - OK";        //Analog[4] - OK
                rootNode.AppendChild(ui_gateway_message_Node);

                ui_gateway_message_Node = doc.CreateElement("TRIGGER_WRITING_ERROR");
                ui_gateway_message_Node.InnerText = "An error occured while writing trigger mode";        //An error occured while writing trigger mode
                rootNode.AppendChild(ui_gateway_message_Node);

                ui_gateway_message_Node = doc.CreateElement("TRIGGER_WRITING_OK");
                ui_gateway_message_Node.InnerText = "Set Trigger Mode - OK";        //Set Trigger Mode - OK
                rootNode.AppendChild(ui_gateway_message_Node);

                ui_gateway_message_Node = doc.CreateElement("LOST_COMM_WRITING_ERROR");
                ui_gateway_message_Node.InnerText = "An error occured while writing trigger mode";        //An error occured while writing trigger mode
                rootNode.AppendChild(ui_gateway_message_Node);

                ui_gateway_message_Node = doc.CreateElement("LOST_COMM_WRITING_OK");
                ui_gateway_message_Node.InnerText = "Set Lost Comm State Settings - OK";        //Set Lost Comm State Settings - OK
                rootNode.AppendChild(ui_gateway_message_Node);

                // REM_SWITCH and WARM_UP each have an error/OK pair. The OK texts begin with Set,
                // matching the TRIGGER_WRITING_OK and LOST_COMM_WRITING_OK entries before them.
                ui_gateway_message_Node = doc.CreateElement("REM_SWITCH_WRITING_ERROR");
                ui_gateway_message_Node.InnerText = "An error occured while writing remote switch settings";        //An error occured while writing remote switch settings
                rootNode.AppendChild(ui_gateway_message_Node);

                ui_gateway_message_Node = doc.CreateElement("REM_SWITCH_WRITING_OK");
                ui_gateway_message_Node.InnerText = "Set Remote Switch Settings - OK";        //Set remote Switch Settings - OK
                rootNode.AppendChild(ui_gateway_message_Node);

                ui_gateway_message_Node = doc.CreateElement("WARM_UP_WRITING_ERROR");
                ui_gateway_message_Node.InnerText = "An error occured while writing power warm up time settings";        //An error occured while writing warm up time
                rootNode.AppendChild(ui_gateway_message_Node);

                ui_gateway_message_Node = doc.CreateElement("WARM_UP_WRITING_OK");
                ui_gateway_message_Node.InnerText = "Set Power Warm Up Time - OK";        //Set Power Warm Up Time - OK
                rootNode.AppendChild(ui_gateway_message_Node);

                ui_gateway_message_Node = doc.CreateElement("SETTINGS_REVIEW");
                // SETTINGS_REVIEW uses one \r to split its two sentences. WRONG_PARAMETERS below
                // is its short title.
                ui_gateway_message_Node.InnerText = "Some parameters need your attention\rPlease review the correct configuration and try again."; // Some parameters need your attention.
                rootNode.AppendChild(ui_gateway_message_Node);

                ui_gateway_message_Node = doc.CreateElement("WRONG_PARAMETERS");
                ui_gateway_message_Node.InnerText = "Wrong parameters"; //Wrong parameters
                rootNode.AppendChild(ui_gateway_message_Node);

                ui_gateway_message_Node = doc.CreateElement("MODBUS_ADD_DATA_LINK");
                ui_gateway_message_Node.InnerText = "Modbus Address Data Link"; // ModBus Address Data Link
                rootNode.AppendChild(ui_gateway_message_Node);

                ui_gateway_message_Node = doc.CreateElement("MINTEMP_ERROR");
                // The range labels MINTEMP_ERROR, MAXTEMP_ERROR and CURRENT_OUT_OF_RANGE hold bare
                // descriptors rather than full sentences.
                ui_gateway_message_Node.InnerText = "Minimum value"; // Minimum value
                rootNode.AppendChild(ui_gateway_message_Node);

                ui_gateway_message_Node = doc.CreateElement("MAXTEMP_ERROR");
                ui_gateway_message_Node.InnerText = "Maximum value"; // Maximum value
                rootNode.AppendChild(ui_gateway_message_Node);

                ui_gateway_message_Node = doc.CreateElement("CURRENT_OUT_OF_RANGE");
                ui_gateway_message_Node.InnerText = "Current Values"; // Current Values
                rootNode.AppendChild(ui_gateway_message_Node);

                ui_gateway_message_Node = doc.CreateElement("ATTEMPTS_ERROR");
                // The texts of ATTEMPTS_ERROR and CURRENT_ERROR end with a space, and that space
                // is kept in the saved element content.
                ui_gateway_message_Node.InnerText = "Attempts number "; // Attemps number 
                rootNode.AppendChild(ui_gateway_message_Node);

                ui_gateway_message_Node = doc.CreateElement("CURRENT_ERROR");
                ui_gateway_message_Node.InnerText = "Current values "; // Current values
                rootNode.AppendChild(ui_gateway_message_Node);
                //Gateway Modbus - tabs

                XmlNode tab_gateway_message_Node = doc.CreateElement("REMOTE_DEVICES");
                // The tab and field labels start here with the variable tab_gateway_message_Node.
                // Each entry is still a direct child of ROOT, so this grouping exists only in the
                // code and not in the file structure.
                tab_gateway_message_Node.InnerText = "Remote Devices";        //Remote Devices
                rootNode.AppendChild(tab_gateway_message_Node);

                tab_gateway_message_Node = doc.CreateElement("ANALOG_OUPTUTS");
                tab_gateway_message_Node.InnerText = "Analog Ouptus";        //Analog Ouptus
                rootNode.AppendChild(tab_gateway_message_Node);

                tab_gateway_message_Node = doc.CreateElement("ANALOG_INPUTS");
                tab_gateway_message_Node.InnerText = "Analog Inputs";        //Analog Inputs
                rootNode.AppendChild(tab_gateway_message_Node);

                tab_gateway_message_Node = doc.CreateElement("DIGITAL_INPUTS");
                tab_gateway_message_Node.InnerText = "Digital Inputs";        //Digital Inputs
                rootNode.AppendChild(tab_gateway_message_Node);

                tab_gateway_message_Node = doc.CreateElement("DIGITAL_OUTPUTS");
                tab_gateway_message_Node.InnerText = "Digital Outputs";        //Digital Outputs
                rootNode.AppendChild(tab_gateway_message_Node);

                tab_gateway_message_Node = doc.CreateElement("SERIAL_NUMBER");
                tab_gateway_message_Node.InnerText = "Serial Number";        //Serial Number
                rootNode.AppendChild(tab_gateway_message_Node);

                tab_gateway_message_Node = doc.CreateElement("ANALOG_1");
                // Brackets and periods in these labels are ordinary text characters. Analog.[1] to
                // Analog.[4] are stored exactly as written, with the period placed before the
                // bracket.
                tab_gateway_message_Node.InnerText = "Analog.[1]";        //Analog.[1]
                rootNode.AppendChild(tab_gateway_message_Node);

                tab_gateway_message_Node = doc.CreateElement("ANALOG_2");
                tab_gateway_message_Node.InnerText = "Analog.[2]";        //Analog.[2]
                rootNode.AppendChild(tab_gateway_message_Node);

                tab_gateway_message_Node = doc.CreateElement("ANALOG_3");
                tab_gateway_message_Node.InnerText = "Analog.[3]";        //Analog.[3]
                rootNode.AppendChild(tab_gateway_message_Node);

                tab_gateway_message_Node = doc.CreateElement("ANALOG_4");
                tab_gateway_message_Node.InnerText = "Analog.[4]";        //Analog.[4]
                rootNode.AppendChild(tab_gateway_message_Node);

                tab_gateway_message_Node = doc.CreateElement("REMOTE_OUPUT");
                // Abbreviated output and input labels follow, each ending in a period, such as
                // Remote Out. and Trigger In.
                tab_gateway_message_Node.InnerText = "Remote Out.";        //Remote Out.
                rootNode.AppendChild(tab_gateway_message_Node);

                tab_gateway_message_Node = doc.CreateElement("POWER_OUTPUT");
                tab_gateway_message_Node.InnerText = "Power Out.";        //Power Out.
                rootNode.AppendChild(tab_gateway_message_Node);

                tab_gateway_message_Node = doc.CreateElement("TRIGGER_INPUT");
                tab_gateway_message_Node.InnerText = "Trigger In.";        //Trigger In.
                rootNode.AppendChild(tab_gateway_message_Node);

                tab_gateway_message_Node = doc.CreateElement("DI_STATES");
                // The vertical bars are plain text. DI_STATES lists four input numbers, and the
                // DI_STATES_1DI and DI_STATES_2DI entries below list one and two, so there are
                // three forms for devices with different input counts.
                tab_gateway_message_Node.InnerText = "DI 1|2|3|4";        //DI 1|2|3|4:
                rootNode.AppendChild(tab_gateway_message_Node);

                tab_gateway_message_Node = doc.CreateElement("RST_COUNTER_1");
                // The two counter reset labels follow, numbered 1 and 2 in both name and text.
                tab_gateway_message_Node.InnerText = "Reset Cnt.[1]";        //Reset Cnt.[1]
                rootNode.AppendChild(tab_gateway_message_Node);

                tab_gateway_message_Node = doc.CreateElement("RST_COUNTER_2");
                tab_gateway_message_Node.InnerText = "Reset Cnt.[2]";        //Reset Cnt.[2]
                rootNode.AppendChild(tab_gateway_message_Node);

                tab_gateway_message_Node = doc.CreateElement("DI_STATES_1DI");
                tab_gateway_message_Node.InnerText = "DI 1";        //DI 1
                rootNode.AppendChild(tab_gateway_message_Node);

                tab_gateway_message_Node = doc.CreateElement("DI_STATES_2DI");
                tab_gateway_message_Node.InnerText = "DI 1|2";        //DI 1|2
                rootNode.AppendChild(tab_gateway_message_Node);

                tab_gateway_message_Node = doc.CreateElement("OUTPUT_INDEX");
                tab_gateway_message_Node.InnerText = "Output Index";        //Output Index
                rootNode.AppendChild(tab_gateway_message_Node);

                tab_gateway_message_Node = doc.CreateElement("MIN_VALUE");
                // MIN_VALUE and MAX_VALUE are field labels. The tooltips near the end link the
                // minimum to 4mA and the maximum to 20mA output current in their text.
                tab_gateway_message_Node.InnerText = "Min. Value";        //Min. Value
                rootNode.AppendChild(tab_gateway_message_Node);

                tab_gateway_message_Node = doc.CreateElement("MAX_VALUE");
                tab_gateway_message_Node.InnerText = "Max. Value";        //Max. Value
                rootNode.AppendChild(tab_gateway_message_Node);

                tab_gateway_message_Node = doc.CreateElement("OFF");
                // For OFF and ON the element name and the text are the same string.
                tab_gateway_message_Node.InnerText = "OFF";        //OFF
                rootNode.AppendChild(tab_gateway_message_Node);

                tab_gateway_message_Node = doc.CreateElement("ON");
                tab_gateway_message_Node.InnerText = "ON";        //ON
                rootNode.AppendChild(tab_gateway_message_Node);

                tab_gateway_message_Node = doc.CreateElement("OUTPUT_OFFSET");
                // The last four analog-output column labels follow: output offset, attempt count,
                // modbus address link and actual current. Each has a longer tooltip counterpart
                // further down.
                tab_gateway_message_Node.InnerText = "Out. Offset";        // Out. Offset
                rootNode.AppendChild(tab_gateway_message_Node);

                tab_gateway_message_Node = doc.CreateElement("ATTEMPT_NUM");
                tab_gateway_message_Node.InnerText = "Attempts Num.";        //  Attempts Num
                rootNode.AppendChild(tab_gateway_message_Node);

                tab_gateway_message_Node = doc.CreateElement("MB_LINK");
                tab_gateway_message_Node.InnerText = "MB Add. Link";        // MB Add. Link
                rootNode.AppendChild(tab_gateway_message_Node);

                tab_gateway_message_Node = doc.CreateElement("ACTUAL_CURRENT");
                tab_gateway_message_Node.InnerText = "Act. Current";        //  Act. Current
                rootNode.AppendChild(tab_gateway_message_Node);

                //new 1.21.0.0
                tab_gateway_message_Node = doc.CreateElement("WN_NETWORK_ID");
                // The wireless network labels follow. WN_NETWORK_ID's text matches the start of
                // the WN_WRITING_OK message, and WN_NETWORK_CHANNEL uses the shorter Wireless
                // Channel.
                tab_gateway_message_Node.InnerText = "Wireless Network ID";        //Wireless Network ID
                rootNode.AppendChild(tab_gateway_message_Node);

                tab_gateway_message_Node = doc.CreateElement("WN_NETWORK_CHANNEL");
                tab_gateway_message_Node.InnerText = "Wireless Channel";        //Wireless Channel
                rootNode.AppendChild(tab_gateway_message_Node);

                tab_gateway_message_Node = doc.CreateElement("START");
                // START and STOP hold the captions for a start/stop pair.
                tab_gateway_message_Node.InnerText = "Start";        //Start
                rootNode.AppendChild(tab_gateway_message_Node);

                tab_gateway_message_Node = doc.CreateElement("STOP");
                tab_gateway_message_Node.InnerText = "Stop";        //Stop
                rootNode.AppendChild(tab_gateway_message_Node);

                tab_gateway_message_Node = doc.CreateElement("ORIGIN_ID");
                // Five single-phrase column labels follow, covering origin and destination IDs,
                // jumps, packet type and time.
                tab_gateway_message_Node.InnerText = "Origin ID";        //Origin ID
                rootNode.AppendChild(tab_gateway_message_Node);

                tab_gateway_message_Node = doc.CreateElement("DESTINATION_ID");
                tab_gateway_message_Node.InnerText = "Destination ID";        //Destination ID
                rootNode.AppendChild(tab_gateway_message_Node);

                tab_gateway_message_Node = doc.CreateElement("JUMPS");
                tab_gateway_message_Node.InnerText = "Jumps";        //Jumps
                rootNode.AppendChild(tab_gateway_message_Node);

                tab_gateway_message_Node = doc.CreateElement("PACKET_TYPE");
                tab_gateway_message_Node.InnerText = "Packet Type";        //Packet Type
                rootNode.AppendChild(tab_gateway_message_Node);

                tab_gateway_message_Node = doc.CreateElement("TIME");
                tab_gateway_message_Node.InnerText = "Time";        //Time
                rootNode.AppendChild(tab_gateway_message_Node);

                //new UI UI
                tab_gateway_message_Node = doc.CreateElement("OPERATION_MODE");
                // The operation mode labels start here. END_DEVICE and REPEATER are the two
                // choices named in the TOOLTIP_TRANSMITTER_OPERATION_MODE text near the end.
                tab_gateway_message_Node.InnerText = "Operation Mode";        //Operation mode
                rootNode.AppendChild(tab_gateway_message_Node);

                tab_gateway_message_Node = doc.CreateElement("END_DEVICE");
                tab_gateway_message_Node.InnerText = "End Device";        //End device
                rootNode.AppendChild(tab_gateway_message_Node);

                tab_gateway_message_Node = doc.CreateElement("REPEATER");
                tab_gateway_message_Node.InnerText = "Repeater";        //Repeater
                rootNode.AppendChild(tab_gateway_message_Node);

                tab_gateway_message_Node = doc.CreateElement("DEVICE");
                tab_gateway_message_Node.InnerText = "Device";        //Device
                rootNode.AppendChild(tab_gateway_message_Node);

                tab_gateway_message_Node = doc.CreateElement("GTW_MODBUS_INDEX");
                tab_gateway_message_Node.InnerText = "GTW Modbus Index";        //GTW Modbus Index
                rootNode.AppendChild(tab_gateway_message_Node);

                tab_gateway_message_Node = doc.CreateElement("ANALOG_INPUT_1_MODE");
                // The analog input mode labels are numbered 1 to 4 here. The READING_AN_ entries
                // further down use 0 to 3 in both their names and their texts.
                tab_gateway_message_Node.InnerText = "Analog Input 1 Mode";        //Analog Input 1 Mode
                rootNode.AppendChild(tab_gateway_message_Node);

                tab_gateway_message_Node = doc.CreateElement("ANALOG_INPUT_2_MODE");
                tab_gateway_message_Node.InnerText = "Analog Input 2 Mode";        //Analog Input 2 Mode
                rootNode.AppendChild(tab_gateway_message_Node);

                tab_gateway_message_Node = doc.CreateElement("ANALOG_INPUT_3_MODE");
                tab_gateway_message_Node.InnerText = "Analog Input 3 Mode";        //Analog Input 3 Mode
                rootNode.AppendChild(tab_gateway_message_Node);

                tab_gateway_message_Node = doc.CreateElement("ANALOG_INPUT_4_MODE");
                tab_gateway_message_Node.InnerText = "Analog Input 4 Mode";        //Analog Input 4 Mode
                rootNode.AppendChild(tab_gateway_message_Node);

                tab_gateway_message_Node = doc.CreateElement("COUNTER_1");
                // Counters and external temperatures each have two numbered labels, written with
                // square brackets in the text.
                tab_gateway_message_Node.InnerText = "Counter[1]";        //Counter[1]
                rootNode.AppendChild(tab_gateway_message_Node);

                tab_gateway_message_Node = doc.CreateElement("COUNTER_2");
                tab_gateway_message_Node.InnerText = "Counter[2]";        //Counter[2]
                rootNode.AppendChild(tab_gateway_message_Node);

                tab_gateway_message_Node = doc.CreateElement("EXT_TEMP_1");
                tab_gateway_message_Node.InnerText = "Ext. Temp[1]";        //Ext. Temp[1]
                rootNode.AppendChild(tab_gateway_message_Node);

                tab_gateway_message_Node = doc.CreateElement("EXT_TEMP_2");
                tab_gateway_message_Node.InnerText = "Ext. Temp[2]";        //Ext. Temp[2]
                rootNode.AppendChild(tab_gateway_message_Node);

                tab_gateway_message_Node = doc.CreateElement("CURRENT");
                // CURRENT and VOLTAGE are plain measurement kind labels, separate from the unit
                // entries earlier in the file.
                tab_gateway_message_Node.InnerText = "Current";        //Current
                rootNode.AppendChild(tab_gateway_message_Node);

                tab_gateway_message_Node = doc.CreateElement("VOLTAGE");
                tab_gateway_message_Node.InnerText = "Voltage";        //Voltage
                rootNode.AppendChild(tab_gateway_message_Node);

                tab_gateway_message_Node = doc.CreateElement("EDGE_TRIGGER");
                tab_gateway_message_Node.InnerText = "Edge Trigger Comm.";        //Edge Trigger Comm.
                rootNode.AppendChild(tab_gateway_message_Node);

                tab_gateway_message_Node = doc.CreateElement("DI_STATE");
                // The digital input trigger labels follow: a state label, an enable label, and
                // four per-input labels.
                tab_gateway_message_Node.InnerText = "DI State";        //DI State
                rootNode.AppendChild(tab_gateway_message_Node);

                tab_gateway_message_Node = doc.CreateElement("DI_ENABLE_TRIGGER");
                tab_gateway_message_Node.InnerText = "Enable DI Trigger Communication";        //Enable DI Trigger Communication
                rootNode.AppendChild(tab_gateway_message_Node);

                tab_gateway_message_Node = doc.CreateElement("DI_1");
                // DI_1 to DI_4 each end their text with a colon, which is part of the stored
                // content.
                tab_gateway_message_Node.InnerText = "Digital Input 1:";        //Digital Input 1
                rootNode.AppendChild(tab_gateway_message_Node);

                tab_gateway_message_Node = doc.CreateElement("DI_2");
                tab_gateway_message_Node.InnerText = "Digital Input 2:";        //Digital Input 2
                rootNode.AppendChild(tab_gateway_message_Node);

                tab_gateway_message_Node = doc.CreateElement("DI_3");
                tab_gateway_message_Node.InnerText = "Digital Input 3:";        //Digital Input 3
                rootNode.AppendChild(tab_gateway_message_Node);

                tab_gateway_message_Node = doc.CreateElement("DI_4");
                tab_gateway_message_Node.InnerText = "Digital Input 4:";        //Digital Input 4
                rootNode.AppendChild(tab_gateway_message_Node);

                tab_gateway_message_Node = doc.CreateElement("DISABLED");
                // The edge choices are Disabled, Rising Edge, Falling Edge, Both, Counter and No
                // Trigger, one element each. EDGE_NONE's text differs from its element name.
                tab_gateway_message_Node.InnerText = "Disabled";        //Disabled
                rootNode.AppendChild(tab_gateway_message_Node);

                tab_gateway_message_Node = doc.CreateElement("RISING_EDGE");
                tab_gateway_message_Node.InnerText = "Rising Edge";        //Rising Edge
                rootNode.AppendChild(tab_gateway_message_Node);

                tab_gateway_message_Node = doc.CreateElement("FALLING_EDGE");
                tab_gateway_message_Node.InnerText = "Falling Edge";        //Falling Edge
                rootNode.AppendChild(tab_gateway_message_Node);

                tab_gateway_message_Node = doc.CreateElement("BOTH");
                tab_gateway_message_Node.InnerText = "Both";        //Both
                rootNode.AppendChild(tab_gateway_message_Node);

                tab_gateway_message_Node = doc.CreateElement("COUNTER");
                tab_gateway_message_Node.InnerText = "Counter";        //Counter
                rootNode.AppendChild(tab_gateway_message_Node);

                tab_gateway_message_Node = doc.CreateElement("EDGE_NONE");
                tab_gateway_message_Node.InnerText = "No Trigger";        //No trigger
                rootNode.AppendChild(tab_gateway_message_Node);

                tab_gateway_message_Node = doc.CreateElement("LOST_COMM_OUTPUT");
                // The output behaviour labels for the link-lost case follow: the output label, the
                // cycle count, and the startup, link-lost and last states.
                tab_gateway_message_Node.InnerText = "Link Lost Output";        //Link Lost Output
                rootNode.AppendChild(tab_gateway_message_Node);

                tab_gateway_message_Node = doc.CreateElement("CICLES_NUMBER");
                tab_gateway_message_Node.InnerText = "Cicles Number";        //Cicles Number
                rootNode.AppendChild(tab_gateway_message_Node);

                tab_gateway_message_Node = doc.CreateElement("STARTUP_STATE");
                tab_gateway_message_Node.InnerText = "Startup State";        //Startup State
                rootNode.AppendChild(tab_gateway_message_Node);

                tab_gateway_message_Node = doc.CreateElement("COMM_LOST_STATE");
                tab_gateway_message_Node.InnerText = "Link Lost State";        //Link Lost State
                rootNode.AppendChild(tab_gateway_message_Node);

                tab_gateway_message_Node = doc.CreateElement("LAST_STATE");
                tab_gateway_message_Node.InnerText = "Last State";        //Last State
                rootNode.AppendChild(tab_gateway_message_Node);

                tab_gateway_message_Node = doc.CreateElement("REMOTE_OUTPUT");
                // The REMOTE_OUTPUT label is followed by ACTUAL_STATE, whose text ends with a
                // colon that is kept in the content.
                tab_gateway_message_Node.InnerText = "Remote Control Output";        //Remote Control Output
                rootNode.AppendChild(tab_gateway_message_Node);

                tab_gateway_message_Node = doc.CreateElement("ACTUAL_STATE");
                tab_gateway_message_Node.InnerText = "Actual State:";        // :Actual State:
                rootNode.AppendChild(tab_gateway_message_Node);

                tab_gateway_message_Node = doc.CreateElement("POWER_WARM_UP");
                // POWER_WARM_UP's text names an external power control output. WARM_UP puts the
                // seconds unit in parentheses inside its text, rather than using the separate
                // SECONDS_UNIT entry.
                tab_gateway_message_Node.InnerText = "External Power Control Output";        //External Power Control Output
                rootNode.AppendChild(tab_gateway_message_Node);

                tab_gateway_message_Node = doc.CreateElement("WARM_UP");
                tab_gateway_message_Node.InnerText = "Warm Up Time (s)";        //Warm Up Time (sec)
                rootNode.AppendChild(tab_gateway_message_Node);

                // Status READ messages
                XmlNode pg_status_reading_node = doc.CreateElement("READING_SERIAL_NUM");
                // The status texts shown while reading start here with a new variable. Most end in
                // an ellipsis, and a few in this group, such as the description and sensor
                // entries, hold OK or NOK write results instead.
                pg_status_reading_node.InnerText = "Reading Serial Number...";         //Reading Serial Number.
                rootNode.AppendChild(pg_status_reading_node);

                pg_status_reading_node = doc.CreateElement("READING_MODBUS_INDEX");
                pg_status_reading_node.InnerText = "Reading Modbus Index...";         //Reading Transmitter Modbus Index.
                rootNode.AppendChild(pg_status_reading_node);

                pg_status_reading_node = doc.CreateElement("READING_REFRESH_TIME");
                pg_status_reading_node.InnerText = "Reading Communication Period...";         //Reading Transmitter Refresh Time.
                rootNode.AppendChild(pg_status_reading_node);

                pg_status_reading_node = doc.CreateElement("READING_DEVICE_OPERATION");
                pg_status_reading_node.InnerText = "Reading Device Operation Mode...";         //Reading Device Operation Mode.
                rootNode.AppendChild(pg_status_reading_node);

                pg_status_reading_node = doc.CreateElement("READING_WN_ID");
                pg_status_reading_node.InnerText = "Reading Wireless Network ID...";         //Reading Wireless Network ID.
                rootNode.AppendChild(pg_status_reading_node);

                pg_status_reading_node = doc.CreateElement("READING_WN_CHANNEL");
                pg_status_reading_node.InnerText = "Reading Wireless Channel ...";         //Reading Wireless Network Channel.
                rootNode.AppendChild(pg_status_reading_node);

                pg_status_reading_node = doc.CreateElement("READING_AN_0");
                // The READING_AN_ names and texts count inputs from 0 to 3. That is one lower than
                // the ANALOG_INPUT_n_MODE labels above, which run from 1 to 4.
                pg_status_reading_node.InnerText = "Reading analog input[0] Mode ...";         //Reading analog input[0] Mode ...
                rootNode.AppendChild(pg_status_reading_node);

                pg_status_reading_node = doc.CreateElement("READING_AN_1");
                pg_status_reading_node.InnerText = "Reading analog input[1] Mode ...";         //Reading analog input[1] Mode ...
                rootNode.AppendChild(pg_status_reading_node);

                pg_status_reading_node = doc.CreateElement("READING_AN_2");
                pg_status_reading_node.InnerText = "Reading analog input[2] Mode ...";         //Reading analog input[2] Mode ...
                rootNode.AppendChild(pg_status_reading_node);

                pg_status_reading_node = doc.CreateElement("READING_AN_3");
                pg_status_reading_node.InnerText = "Reading analog input[3] Mode ...";         //Reading analog input[3] Mode ...
                rootNode.AppendChild(pg_status_reading_node);

                pg_status_reading_node = doc.CreateElement("READING_TRIGGER");
                // The trigger, lost-communication, remote-switch and warm-up read messages follow
                // the same order as their write-result pairs in the dialog group above.
                pg_status_reading_node.InnerText = "Reading Trigger Mode ...";         //Reading Trigger Mode ...
                rootNode.AppendChild(pg_status_reading_node);

                pg_status_reading_node = doc.CreateElement("READING_LOST_COMM");
                pg_status_reading_node.InnerText = "Reading Lost Communication Settings ...";         //Reading Lost Communication Setting
                rootNode.AppendChild(pg_status_reading_node);

                pg_status_reading_node = doc.CreateElement("READING_REMOTE_SWITCH");
                pg_status_reading_node.InnerText = "Reading Remote Switch Settings ...";         //Reading Remote Switch Output Settings
                rootNode.AppendChild(pg_status_reading_node);

                pg_status_reading_node = doc.CreateElement("READING_WARM_UP");
                pg_status_reading_node.InnerText = "Reading Power Warm Up Time...";         //Reading Power Warm Up Time...
                rootNode.AppendChild(pg_status_reading_node);

                pg_status_reading_node = doc.CreateElement("READING_INT_TEMP");
                pg_status_reading_node.InnerText = "Reading Internal Temperature...";         //Reading Internal Temperature Sensor Measurement
                rootNode.AppendChild(pg_status_reading_node);

                pg_status_reading_node = doc.CreateElement("READING_POWER_VOLT");
                pg_status_reading_node.InnerText = "Reading Power Voltage...";         //Reading Power Supply Voltage ...
                rootNode.AppendChild(pg_status_reading_node);

                pg_status_reading_node = doc.CreateElement("READING_FW_VERSION");
                // Firmware and hardware version read messages follow, each a single phrase ending
                // in an ellipsis.
                pg_status_reading_node.InnerText = "Reading Firmware Version...";         //Reading Firmware Version...
                rootNode.AppendChild(pg_status_reading_node);

                pg_status_reading_node = doc.CreateElement("READING_HW_VERSION");
                pg_status_reading_node.InnerText = "Reading Hardware Version...";         //Reading Hardware Version...
                rootNode.AppendChild(pg_status_reading_node);

                pg_status_reading_node = doc.CreateElement("READING_TRANSMITTER_DESCRIPTION");
                pg_status_reading_node.InnerText = "Reading transmitter description string...";         //Reading transmitter description string ...
                rootNode.AppendChild(pg_status_reading_node);

                pg_status_reading_node = doc.CreateElement("WRITING_TRANSMITTER_DESCRIPTION_OK");
                // Description and sensor settings each get one reading text and a pair of write
                // results marked OK and NOK.
                pg_status_reading_node.InnerText = "Writing transmitter description string - OK";         //Writing transmitter description string - OK
                rootNode.AppendChild(pg_status_reading_node);

                pg_status_reading_node = doc.CreateElement("WRITING_TRANSMITTER_DESCRIPTION_ERROR");
                pg_status_reading_node.InnerText = "Writing transmitter description string - NOK";         //Writing transmitter description string - NOK
                rootNode.AppendChild(pg_status_reading_node);

                pg_status_reading_node = doc.CreateElement("READING_SENSOR_SETTINGS");
                pg_status_reading_node.InnerText = "Reading sensor settings...";         //Reading sensor settings ...
                rootNode.AppendChild(pg_status_reading_node);

                pg_status_reading_node = doc.CreateElement("WRITING_SENSOR_SETTINGS_OK");
                pg_status_reading_node.InnerText = "Writing sensor settings - OK";         //Writing sensor settings - OK
                rootNode.AppendChild(pg_status_reading_node);

                pg_status_reading_node = doc.CreateElement("WRITING_SENSOR_SETTINGS_NOK");
                pg_status_reading_node.InnerText = "Writing sensor settings - NOK";         //Writing sensor settings - NOK
                rootNode.AppendChild(pg_status_reading_node);

                pg_status_reading_node = doc.CreateElement("READING_EXTERNAL_TEMPERATURE");
                pg_status_reading_node.InnerText = "Reading external sensor temperature...";         //Reading external sensor temperature...
                rootNode.AppendChild(pg_status_reading_node);

                pg_status_reading_node = doc.CreateElement("READING_INTERNAL_TEMPERATURE");
                pg_status_reading_node.InnerText = "Reading external sensor temperature...";         //Reading external sensor temperature...
                rootNode.AppendChild(pg_status_reading_node);

                pg_status_reading_node = doc.CreateElement("WRITING_DI_EVEN_OK");
                // The digital input write results come as two OK/NOK pairs: one for the input
                // configuration and one for the enable function.
                pg_status_reading_node.InnerText = "Writing Digital Inputs configuration - OK";         //Writing Digital Inputs configuration - OK
                rootNode.AppendChild(pg_status_reading_node);

                pg_status_reading_node = doc.CreateElement("WRITING_DI_EVEN_NOK");
                pg_status_reading_node.InnerText = "Writing Digital Inputs configuration - NOK";         //Writing Digital Inputs configuration - NOK
                rootNode.AppendChild(pg_status_reading_node);

                pg_status_reading_node = doc.CreateElement("WRITING_DI_EVEN_ENABLE_OK");
                pg_status_reading_node.InnerText = "Writing Digital Input enable function - OK";         //Writing Digital Input enable function - OK
                rootNode.AppendChild(pg_status_reading_node);

                pg_status_reading_node = doc.CreateElement("WRITING_DI_EVEN_ENABLE_NOK");
                pg_status_reading_node.InnerText = "Writing Digital Input enable function - NOK";         //Writing Digital Input enable function - NOK
                rootNode.AppendChild(pg_status_reading_node);


                //Tool tips
                XmlNode tooltip_gateway_message_Node = doc.CreateElement("TOOLTIP_COMMUNICATION_PERIOD");
                // The tooltip texts start here. This one uses \r to put its title, description and
                // range on separate lines. The range 1 to 43200 s covers up to 43200 / 3600 = 12
                // hours, but it is text only, and this method enforces no limit.
                tooltip_gateway_message_Node.InnerText = "Communication Period:\rDefine the communication period to this remote device.\r[1 to 43200]s";        //Define the communication period to this remote device. [1 to 43200]s
                rootNode.AppendChild(tooltip_gateway_message_Node);

                tooltip_gateway_message_Node = doc.CreateElement("TOOLTIP_WRITE_MODBUS");
                // This tooltip's two sentences are split by one \r, so it shows as two lines.
                tooltip_gateway_message_Node.InnerText = "Click to set data to modbus.\rThe gateway will send the information to the remote devive.";        //Click to set data to modbus.
                rootNode.AppendChild(tooltip_gateway_message_Node);

                tooltip_gateway_message_Node = doc.CreateElement("TOOLTIP_ACTIVATE_LOG");
                tooltip_gateway_message_Node.InnerText = "Click to activate/deactivate CSV data logging to actual transmitter.";        //Click to activate/deactivate CSV data logging to actual transmitter.
                rootNode.AppendChild(tooltip_gateway_message_Node);

                tooltip_gateway_message_Node = doc.CreateElement("TOOLTIP_REMOTE_OUTPUT_GTW");
                // This tooltip uses \r twice, giving three lines: set the state, click Write, and
                // the gateway forwarding note.
                tooltip_gateway_message_Node.InnerText = "Set the state of remote ouptut.\rClick on Write button to store modbus data.\rThe gateway will send the info when Transmitter is available.";        //Set the state of remote ouptut. Click on Write button to store modbus data. The gateway will send the info when Transmitter is available.
                rootNode.AppendChild(tooltip_gateway_message_Node);

                tooltip_gateway_message_Node = doc.CreateElement("TOOLTIP_NODE_INDEX_GTW");
                // The range 1 to 55 here matches the range given in
                // TOOLTIP_TRANSMITTER_MODBUS_INDEX. Both are plain text, and neither is checked by
                // this method.
                tooltip_gateway_message_Node.InnerText = "Select the Node Index [1 to 55] to see last received data";        //Select the Node Index [1 to 55] to see last received data
                rootNode.AppendChild(tooltip_gateway_message_Node);

                tooltip_gateway_message_Node = doc.CreateElement("TOOLTIP_ANALOG_OUTPUT_INDEX");
                // The output index range 1 to 8 appears only as text inside the tooltip.
                tooltip_gateway_message_Node.InnerText = "Select the Output Index [1 to 8] to see data";        //  Select the Output Index [1 to 8] to see data
                rootNode.AppendChild(tooltip_gateway_message_Node);

                tooltip_gateway_message_Node = doc.CreateElement("TOOLTIP_ANALOG_MIN_VALUE");
                // The MIN and MAX tooltips pair each value with an end of the output current
                // range, 4mA for the minimum and 20mA for the maximum. The -> arrow is stored as
                // text, and its > character is escaped on save and comes back unchanged when the
                // file is parsed.
                tooltip_gateway_message_Node.InnerText = "Minimum value -> 4mA output current";        //Min. current [4ma]
                rootNode.AppendChild(tooltip_gateway_message_Node);

                tooltip_gateway_message_Node = doc.CreateElement("TOOLTIP_ANALOG_MAX_VALUE");
                tooltip_gateway_message_Node.InnerText = "Maximum value -> 20mA output current";        //Max. current [20ma]
                rootNode.AppendChild(tooltip_gateway_message_Node);

                tooltip_gateway_message_Node = doc.CreateElement("TOOLTIP_ANALOG_OFFSET");
                // The offset tooltip gives its unit as uA, the same spelling as the UA unit entry
                // earlier in the file.
                tooltip_gateway_message_Node.InnerText = "Output current offset in uA";        //Ouput current offset in uA
                rootNode.AppendChild(tooltip_gateway_message_Node);

                tooltip_gateway_message_Node = doc.CreateElement("TOOLTIP_ANALOG_ATTEMPTS");
                // Two \r separators split this tooltip into three lines.
                tooltip_gateway_message_Node.InnerText = "Number of Communication Periods without new\rinformation to assume communication fail\rand signalize it.";        //Number of Communication Periods
                rootNode.AppendChild(tooltip_gateway_message_Node);

                tooltip_gateway_message_Node = doc.CreateElement("TOOLTIP_MODBUS_ADDRESS_LINK");
                // TOOLTIP_MODBUS_ADDRESS_LINK pairs with the MB_LINK label. TOOLTIP_ACTUAL_CURRENT
                // below pairs with ACTUAL_CURRENT.
                tooltip_gateway_message_Node.InnerText = "Modbus Address to double word to convert in current according configuration";        //Modbus Address to get analog value
                rootNode.AppendChild(tooltip_gateway_message_Node);

                tooltip_gateway_message_Node = doc.CreateElement("TOOLTIP_ACTUAL_CURRENT");
                tooltip_gateway_message_Node.InnerText = "Actual calculated current value at analog output"; // calculated current value based in Min Current, Max Current and sensor values
                rootNode.AppendChild(tooltip_gateway_message_Node);

                tooltip_gateway_message_Node = doc.CreateElement("TOOLTIP_MODBUS_ADDRESS_SLAVE_CONFIG");
                tooltip_gateway_message_Node.InnerText = "Configure the modbus address slave for the gateway device";        //Configure the modbus address slave for the gateway device
                rootNode.AppendChild(tooltip_gateway_message_Node);

                tooltip_gateway_message_Node = doc.CreateElement("TOOLTIP_MODBUS_ADDRESS_SLAVE_CONFIG");
                tooltip_gateway_message_Node.InnerText = "Configure the modbus address slave for the gateway device";        //Configure the modbus address slave for the gateway device
                rootNode.AppendChild(tooltip_gateway_message_Node);

                tooltip_gateway_message_Node = doc.CreateElement("TOOLTIP_WIRELESS_NETWORK_ID");//  Define Wireless Network ID. Has to be the same to all devices on the same network.
                tooltip_gateway_message_Node.InnerText = "Define Wireless Network ID. Has to be the same to all devices on the same network.";
                rootNode.AppendChild(tooltip_gateway_message_Node);

                tooltip_gateway_message_Node = doc.CreateElement("TOOLTIP_WIRELESS_CHANNEL");
                // This tooltip shares its second sentence with the network ID tooltip above. Each
                // still gets its own full copy of the text.
                tooltip_gateway_message_Node.InnerText = "Define Wireless Channel. Has to be the same to all devices on the same network.";        //Define Wireless Channel.
                rootNode.AppendChild(tooltip_gateway_message_Node);

                tooltip_gateway_message_Node = doc.CreateElement("TOOLTIP_READ_BUTTON");
                // The read and write button tooltips follow, each a single sentence beginning with
                // Click.
                tooltip_gateway_message_Node.InnerText = "Click to read device settings";        //  Click to read device settings
                rootNode.AppendChild(tooltip_gateway_message_Node);

                tooltip_gateway_message_Node = doc.CreateElement("TOOLTIP_WRITE_BUTTON");
                tooltip_gateway_message_Node.InnerText = "Click to write device settings";        //Click to write device settings
                rootNode.AppendChild(tooltip_gateway_message_Node);

                tooltip_gateway_message_Node = doc.CreateElement("TOOLTIP_TRANSMITTER_MODBUS_INDEX");
                // The gateway modbus window range 1 to 55 is given in brackets at the end of the
                // text.
                tooltip_gateway_message_Node.InnerText = "Define the gateway modbus window where to store the transmitter info [1 to 55]";        //Define the gateway modbus window where to store the transmitter info [1 to 55]
                rootNode.AppendChild(tooltip_gateway_message_Node);

                tooltip_gateway_message_Node = doc.CreateElement("TOOLTIP_TRANSMITTER_OPERATION_MODE");
                // Three lines are separated by \r: a heading, then one line for each operation
                // mode, each with -> before its description.
                tooltip_gateway_message_Node.InnerText = "Define de Transmitter Operation Mode:\rEnd Device -> Send info and sleep\rRepeater -> Send info and forward packets from other devices";        //Define the Transmitter Operation Mode
                rootNode.AppendChild(tooltip_gateway_message_Node);

                tooltip_gateway_message_Node = doc.CreateElement("TOOLTIP_TRANSMITTER_ANALOG_INPUTS");
                tooltip_gateway_message_Node.InnerText = "Set Analog input operation mode.";        //Set Analog input operation mode.
                rootNode.AppendChild(tooltip_gateway_message_Node);

                tooltip_gateway_message_Node = doc.CreateElement("TOOLTIP_TRANSMITTER_ANALOG_INPUTS");
                tooltip_gateway_message_Node.InnerText = "Set the operation mode of digital input communication trigger";        //Set the operation mode of digital input communication trigger
                rootNode.AppendChild(tooltip_gateway_message_Node);

                tooltip_gateway_message_Node = doc.CreateElement("TOOLTIP_TRANSMITTER_COMM_TRIGGER");
                // TOOLTIP_TRANSMITTER_COMM_TRIGGER is the digital input trigger tooltip.
                tooltip_gateway_message_Node.InnerText = "Set the operation mode of digital input communication trigger";        //Set the operation mode of digital input communication trigger
                rootNode.AppendChild(tooltip_gateway_message_Node);

                tooltip_gateway_message_Node = doc.CreateElement("TOOLTIP_TRANSMITTER_DO_COMM");
                // The DO tooltips that follow describe the digital output link-lost count, its
                // state at startup and its state after link loss, in that order.
                tooltip_gateway_message_Node.InnerText = "Communication Period cicles number to declare link lost to gateway"; //Communication Period cicles number to declare link lost to gateway
                rootNode.AppendChild(tooltip_gateway_message_Node);

                tooltip_gateway_message_Node = doc.CreateElement("TOOLTIP_TRANSMITER_DO_STARTUP_STATE");
                tooltip_gateway_message_Node.InnerText = "Digital Output state at device power-on"; //Digital Output state at device power-on
                rootNode.AppendChild(tooltip_gateway_message_Node);

                tooltip_gateway_message_Node = doc.CreateElement("TOOLTIP_TRANSMITTER_DO_LOST_COMM");
                tooltip_gateway_message_Node.InnerText = "Digital Output state when device lost communication to gateway"; //Digital Output state when device lost communication to gateway
                rootNode.AppendChild(tooltip_gateway_message_Node);

                tooltip_gateway_message_Node = doc.CreateElement("TOOLTIP_TRANSMITTER_WARM_UP_TIME");
                // This last tooltip is the final element appended before the document is saved.
                // Entries added to the table should be placed above the save so that they are
                // written to the file.
                tooltip_gateway_message_Node.InnerText = "Time in seconds to enable external power to devices before send the measurements to gateway"; //Time in seconds to enable external power to devices before send the measurements to gateway
                rootNode.AppendChild(tooltip_gateway_message_Node);

                //save document
                doc.Save(FileName);
            }
            catch (Exception ex)
            {
                // The catch covers every exception type. It shows ex.Message in a Windows Forms
                // message box with an OK button and an exclamation icon, blocks until it is
                // closed, and then returns normally. If the version differed, the old file was
                // already deleted before the failure, so no file remains at FileName until a later
                // call succeeds.
                System.Windows.Forms.MessageBox.Show(ex.Message, "Creating English Language File", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Exclamation);
            }
        }
        #endregion
    }
}

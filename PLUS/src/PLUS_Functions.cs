using System;
using System.IO.Ports;
using System.Net.Sockets;
using Winforms = System.Windows.Forms;
using System.Windows;
using System.Windows.Controls;
using System.IO;
using System.Xml;
using System.Reflection;

namespace PLUS
{
    public partial class PLUS_Functions
    {
        // Se crea el archivo de configuración en caso que no exista
        private void Create_Settings_File(String FileName)
        {
            // Rebuilds the settings file unless it already exists with the current version. Every
            // failure lands in the catch below: the delete, the version read, building the
            // document and the save. The failure is shown to the user and the method returns
            // normally, so a caller cannot tell a written file from a failed one. The old file is
            // deleted before the new document is built, and nothing is written until the single
            // Save at the end. An exception anywhere in between therefore leaves no settings file
            // on disk.
            try
            {

                // File.Exists returns false for a null, empty or malformed path, and when the file
                // cannot be accessed. All of these skip the version check and go straight to a
                // full rebuild, so a bad path fails only at Save and ends in the catch.
                if (File.Exists(FileName))
                {

                    // Verifica si en el archivo de configuración se cambió de versión
                    if (AssemblyVersion == Get_Version_File(FileName))
                    {
                        // The file is kept only when the two version strings are exactly equal.
                        // Any difference, an older or a newer number, drops the whole file. Values
                        // edited in it, such as the chosen language or the port settings, do not
                        // survive a version change.
                        return;
                    }
                    else
                    {
                        // Si se cambió de versión se elimina el archivo de configuración que se creó al ejecutar el programa
                        // por primera vez
                        File.Delete(FileName);
                    }
                }

                // Creando objeto 
                var xmlDoc = new XmlDocument();

                // Creando y añadiendo declaración del documento
                XmlNode docNode = xmlDoc.CreateXmlDeclaration("1.0", "UTF-16", null);
                // The declaration must be the first child of the document, because XmlDocument
                // refuses it after an element. Its "UTF-16" encoding is also what XmlDocument.Save
                // uses when it writes the file. Changing this string therefore changes the byte
                // encoding of the file on disk.
                xmlDoc.AppendChild(docNode);


                // Creando y añadiendo nodo RAIZ
                XmlNode configNode = xmlDoc.CreateElement("ROOT");
                // XmlDocument accepts only one element at document level, so everything else is
                // nested under ROOT. Appending a second element directly to xmlDoc would throw.
                xmlDoc.AppendChild(configNode);


                // Creando y añadiendo nodo VERSIÓN
                XmlNode versionNode = xmlDoc.CreateElement("VERSION");
                // Set from the same AssemblyVersion that the check at the top compares with
                // Get_Version_File's result.
                versionNode.InnerText = AssemblyVersion;
                // añadiendo nodo VERSION para el archivo xml
                configNode.AppendChild(versionNode);


                // Creando y añadiendo nodo LANGUAGES
                XmlNode langsNode = xmlDoc.CreateElement("LANGUAGES");
                configNode.AppendChild(langsNode);

                // Creando y añadiendo nodo LANGUAGE_N
                XmlNode langNode = xmlDoc.CreateElement("LANGUAGE_1");
                // ENGLISH is the only language written, and the numbering of the language elements
                // starts at 1.
                langNode.InnerText = "ENGLISH";
                langsNode.AppendChild(langNode);

                // Creando y añadiendo nodo LANG_CHOSEN
                XmlNode langChosenNode = xmlDoc.CreateElement("LANG_CHOSEN");
                // Copied from the LANGUAGE_1 node rather than typed again, so the default choice
                // always names a language listed under LANGUAGES.
                langChosenNode.InnerText = langNode.InnerText;              // Idioma por Defecto
                // LANG_CHOSEN is a sibling of LANGUAGES under ROOT, not one of its children.
                configNode.AppendChild(langChosenNode);


                // Creando y añadiendo nodo SERIAL PORT
                XmlNode serialPortNode = xmlDoc.CreateElement("SERIAL_PORT");
                configNode.AppendChild(serialPortNode);

                // Creando y añadiendo nodo NAME
                XmlNode nameNode = xmlDoc.CreateElement("NAME");
                // Defaults for a fresh file: COM1, 8 data bits, 1200 baud, no parity, 2 stop bits,
                // 1000 for both port timeouts and no handshake. Each value is stored as text,
                // exactly as written here.
                nameNode.InnerText = "COM1";
                serialPortNode.AppendChild(nameNode);


                // Creando y añadiendo nodo DATABITS
                XmlNode dataBitsNode = xmlDoc.CreateElement("DATABITS");
                dataBitsNode.InnerText = "8";
                serialPortNode.AppendChild(dataBitsNode);


                // Creando y añadiendo nodo BAUDRATE
                XmlNode baudRateNode = xmlDoc.CreateElement("BAUDRATE");
                baudRateNode.InnerText = "1200";
                serialPortNode.AppendChild(baudRateNode);


                // Creando y añadiendo nodo PARITY
                XmlNode parityNode = xmlDoc.CreateElement("PARITY");
                parityNode.InnerText = "NONE";
                serialPortNode.AppendChild(parityNode);


                // Creando y añadiendo nodo STOP BITS
                XmlNode stopBitsNode = xmlDoc.CreateElement("STOP_BITS");
                stopBitsNode.InnerText = "2";
                serialPortNode.AppendChild(stopBitsNode);


                // Creando y añadiendo nodo WRITETIMEOUT
                XmlNode writeTimeoutNode = xmlDoc.CreateElement("WRITETIMEOUT");
                writeTimeoutNode.InnerText = "1000";
                serialPortNode.AppendChild(writeTimeoutNode);


                // Creando y añadiendo nodo READTIMEOUT
                XmlNode readTimeoutNode = xmlDoc.CreateElement("READTIMEOUT");
                readTimeoutNode.InnerText = "1000";
                serialPortNode.AppendChild(readTimeoutNode);


                // Creando y añadiendo nodo HANDSHAKE
                XmlNode handshakeNode = xmlDoc.CreateElement("HANDSHAKE");
                handshakeNode.InnerText = "None";
                serialPortNode.AppendChild(handshakeNode);


                // Creando y añadiendo nodo COMMANDS
                XmlNode commandsNode = xmlDoc.CreateElement("COMMANDS");
                // Each child of COMMANDS is one device command with exactly three children, in
                // this order: COMMAND, TIMEOUT, RETRIES. The children follow the order of the
                // statements below, not the order of their second byte. For example,
                // SET_DEVICE_CODE (0x4F) comes after GET_MULTIPLE_EXTERNAL_TEMPERATURE (0x52), and
                // GET_PULSE_COUNTER_VALUE (0x5B) comes after GET_VOLTAGE_VALUE_MULTIPLE (0x5D).
                configNode.AppendChild(commandsNode);

                // Creando y añadiendo nodo ENTER_CONFIG para commandsNode
                XmlNode enterConfigNode = xmlDoc.CreateElement("ENTER_CONFIG");
                commandsNode.AppendChild(enterConfigNode);

                // Creando y añadiendo nodo COMMAND
                XmlNode commandNode;
                // Every command begins with 0x3A, and the second byte is what tells the entries
                // apart. In each four-byte entry the third byte is 0x00 and the last byte equals
                // the sum of the first three. Here that is 0x3A + 0x01 + 0x00 = 0x3B. All such
                // sums in this file stay below 0x100; the largest is 0x3A + 0x5E = 0x98. Two-byte
                // entries hold only the leading pair.
                byte[] tempBytes = new byte[4] { 0x3A, 0x01, 0x00, 0x3B };
                // tempBytes gets a new array before each command and is turned into text at once.
                // Reassigning it later never changes text already stored in a node.
                commandNode = xmlDoc.CreateElement("COMMAND");
                // The file keeps the text returned by Convert_ByteArray2String, not the raw bytes.
                commandNode.InnerText = Convert_ByteArray2String(tempBytes);
                enterConfigNode.AppendChild(commandNode);

                // Creando y añadiendo nodo TIMEOUT
                XmlNode timeoutNode;
                // commandNode, timeoutNode and retriesNode are reused for every command. Each
                // CreateElement makes a new node, so reassigning a variable after AppendChild
                // leaves the node already in the tree untouched.
                timeoutNode = xmlDoc.CreateElement("TIMEOUT");
                // ENTER_CONFIG has the shortest timeout in the file (300). It also has the most
                // retries (10); every other command uses 3.
                timeoutNode.InnerText = "300";
                enterConfigNode.AppendChild(timeoutNode);

                // Creando y añadiendo nodo RETRIES
                XmlNode retriesNode;
                retriesNode = xmlDoc.CreateElement("RETRIES");
                // This is the only retry count in the file other than 3.
                retriesNode.InnerText = "10";
                enterConfigNode.AppendChild(retriesNode);


                // Creando y añadiendo nodo SET_REFRESH_TIME para commandsNode
                XmlNode setRefreshTimeNode = xmlDoc.CreateElement("SET_REFRESH_TIME");
                commandsNode.AppendChild(setRefreshTimeNode);

                // Creando y añadiendo nodo COMMAND
                tempBytes = new byte[2] { 0x3A, 0x03 };
                // Two bytes only, 0x3A 0x03. This entry and WRITE_RF_MODULE have a 1000 timeout,
                // against 400 for most reads.
                commandNode = xmlDoc.CreateElement("COMMAND");
                commandNode.InnerText = Convert_ByteArray2String(tempBytes);
                setRefreshTimeNode.AppendChild(commandNode);

                // Creando y añadiendo nodo TIMEOUT
                timeoutNode = xmlDoc.CreateElement("TIMEOUT");
                timeoutNode.InnerText = "1000";
                setRefreshTimeNode.AppendChild(timeoutNode);

                // Creando y añadiendo nodo RETRIES
                retriesNode = xmlDoc.CreateElement("RETRIES");
                retriesNode.InnerText = "3";
                setRefreshTimeNode.AppendChild(retriesNode);

                // Creando y añadiendo nodo SET_COMBINATION para commandsNode
                XmlNode setCombinationNode = xmlDoc.CreateElement("SET_COMBINATION");
                commandsNode.AppendChild(setCombinationNode);

                // Creando y añadiendo nodo COMMAND
                tempBytes = new byte[2] { 0x3A, 0x03 };
                commandNode = xmlDoc.CreateElement("COMMAND");
                commandNode.InnerText = Convert_ByteArray2String(tempBytes);
                setCombinationNode.AppendChild(commandNode);

                // Creando y añadiendo nodo TIMEOUT
                timeoutNode = xmlDoc.CreateElement("TIMEOUT");
                timeoutNode.InnerText = "1000";
                setCombinationNode.AppendChild(timeoutNode);

                // Creando y añadiendo nodo RETRIES
                retriesNode = xmlDoc.CreateElement("RETRIES");
                retriesNode.InnerText = "3";
                setCombinationNode.AppendChild(retriesNode);


                // Creando y añadiendo nodo EXIT_CONFIG para commandsNode
                XmlNode exitConfigNode = xmlDoc.CreateElement("EXIT_CONFIG");
                commandsNode.AppendChild(exitConfigNode);

                // Creando y añadiendo nodo COMMAND
                tempBytes = new byte[4] { 0x3A, 0x02, 0x00, 0x3C };
                // Four bytes: 0x3A + 0x02 + 0x00 = 0x3C closes the array, the same pattern as
                // ENTER_CONFIG.
                commandNode = xmlDoc.CreateElement("COMMAND");
                commandNode.InnerText = Convert_ByteArray2String(tempBytes);
                exitConfigNode.AppendChild(commandNode);

                // Creando y añadiendo nodo TIMEOUT
                timeoutNode = xmlDoc.CreateElement("TIMEOUT");
                timeoutNode.InnerText = "400";
                exitConfigNode.AppendChild(timeoutNode);

                // Creando y añadiendo nodo RETRIES
                retriesNode = xmlDoc.CreateElement("RETRIES");
                retriesNode.InnerText = "3";
                exitConfigNode.AppendChild(retriesNode);

                // Creando y añadiendo nodo WRITE_RF_MODULE para commandsNode
                XmlNode writeRFModuleNode = xmlDoc.CreateElement("WRITE_RF_MODULE");
                commandsNode.AppendChild(writeRFModuleNode);

                // Creando y añadiendo nodo COMMAND
                tempBytes = new byte[2] { 0x3A, 0x05 };
                // Two bytes, 0x3A 0x05, with a 1000 timeout.
                commandNode = xmlDoc.CreateElement("COMMAND");
                commandNode.InnerText = Convert_ByteArray2String(tempBytes);
                writeRFModuleNode.AppendChild(commandNode);

                // Creando y añadiendo nodo TIMEOUT
                timeoutNode = xmlDoc.CreateElement("TIMEOUT");
                timeoutNode.InnerText = "1000";
                writeRFModuleNode.AppendChild(timeoutNode);

                // Creando y añadiendo nodo RETRIES
                retriesNode = xmlDoc.CreateElement("RETRIES");
                retriesNode.InnerText = "3";
                writeRFModuleNode.AppendChild(retriesNode);

                // Creando y añadiendo nodo GET_RF_MODULE para commandsNode
                XmlNode getRFModuleNode = xmlDoc.CreateElement("GET_RF_MODULE");
                commandsNode.AppendChild(getRFModuleNode);

                // Creando y añadiendo nodo COMMAND
                tempBytes = new byte[2] { 0x3A, 0x06 };
                // GET_RF_MODULE stores only two bytes (0x3A 0x06), unlike most GET entries, which
                // store four.
                commandNode = xmlDoc.CreateElement("COMMAND");
                commandNode.InnerText = Convert_ByteArray2String(tempBytes);
                getRFModuleNode.AppendChild(commandNode);

                // Creando y añadiendo nodo TIMEOUT
                timeoutNode = xmlDoc.CreateElement("TIMEOUT");
                timeoutNode.InnerText = "400";
                getRFModuleNode.AppendChild(timeoutNode);

                // Creando y añadiendo nodo RETRIES
                retriesNode = xmlDoc.CreateElement("RETRIES");
                retriesNode.InnerText = "3";
                getRFModuleNode.AppendChild(retriesNode);

                // Creando y añadiendo nodo SET_MODBUS_CONFIG para commandsNode
                XmlNode setModbusConfigNode = xmlDoc.CreateElement("SET_MODBUS_CONFIG");
                commandsNode.AppendChild(setModbusConfigNode);

                // Creando y añadiendo nodo COMMAND
                tempBytes = new byte[2] { 0x3A, 0x07 };
                // Two bytes, 0x3A 0x07. The separate SET_MODBUS_CONFIG_V2 entry further down has
                // its own bytes (0x3A 0x5F) and a 4000 timeout.
                commandNode = xmlDoc.CreateElement("COMMAND");
                commandNode.InnerText = Convert_ByteArray2String(tempBytes);
                setModbusConfigNode.AppendChild(commandNode);

                // Creando y añadiendo nodo TIMEOUT
                timeoutNode = xmlDoc.CreateElement("TIMEOUT");
                timeoutNode.InnerText = "1000";
                setModbusConfigNode.AppendChild(timeoutNode);

                // Creando y añadiendo nodo RETRIES
                retriesNode = xmlDoc.CreateElement("RETRIES");
                retriesNode.InnerText = "3";
                setModbusConfigNode.AppendChild(retriesNode);


                // Creando y añadiendo nodo GET_MODBUS_CONFIG para commandsNode
                XmlNode getModbusConfigNode = xmlDoc.CreateElement("GET_MODBUS_CONFIG");
                commandsNode.AppendChild(getModbusConfigNode);

                // Creando y añadiendo nodo COMMAND
                tempBytes = new byte[4] { 0x3A, 0x08, 0x00, 0x42 };
                // 0x3A + 0x08 + 0x00 = 0x42. GET_MODBUS_CONFIG_V2 is a separate entry with its own
                // bytes.
                commandNode = xmlDoc.CreateElement("COMMAND");
                commandNode.InnerText = Convert_ByteArray2String(tempBytes);
                getModbusConfigNode.AppendChild(commandNode);

                // Creando y añadiendo nodo TIMEOUT
                timeoutNode = xmlDoc.CreateElement("TIMEOUT");
                timeoutNode.InnerText = "400";
                getModbusConfigNode.AppendChild(timeoutNode);

                // Creando y añadiendo nodo RETRIES
                retriesNode = xmlDoc.CreateElement("RETRIES");
                retriesNode.InnerText = "3";
                getModbusConfigNode.AppendChild(retriesNode);


                // Creando y añadiendo nodo GET_POWER_VOLTAGE para commandsNode
                XmlNode getPowerVoltageNode = xmlDoc.CreateElement("GET_POWER_VOLTAGE");
                commandsNode.AppendChild(getPowerVoltageNode);

                // Creando y añadiendo nodo COMMAND
                tempBytes = new byte[4] { 0x3A, 0x09, 0x00, 0x43 };
                // 0x3A + 0x09 + 0x00 = 0x43.
                commandNode = xmlDoc.CreateElement("COMMAND");
                commandNode.InnerText = Convert_ByteArray2String(tempBytes);
                getPowerVoltageNode.AppendChild(commandNode);

                // Creando y añadiendo nodo TIMEOUT
                timeoutNode = xmlDoc.CreateElement("TIMEOUT");
                timeoutNode.InnerText = "400";
                getPowerVoltageNode.AppendChild(timeoutNode);

                // Creando y añadiendo nodo RETRIES
                retriesNode = xmlDoc.CreateElement("RETRIES");
                retriesNode.InnerText = "3";
                getPowerVoltageNode.AppendChild(retriesNode);


                // Creando y añadiendo nodo GET_INTERNAL_TEMP para commandsNode
                XmlNode getInternalTempNode = xmlDoc.CreateElement("GET_INTERNAL_TEMP");
                commandsNode.AppendChild(getInternalTempNode);

                // Creando y añadiendo nodo COMMAND
                tempBytes = new byte[4] { 0x3A, 0x0A, 0x00, 0x44 };
                // 0x3A + 0x0A + 0x00 = 0x44. GET_INT_TEMPERATURE further down is a different
                // element with different bytes (0x3F) and a longer timeout.
                commandNode = xmlDoc.CreateElement("COMMAND");
                commandNode.InnerText = Convert_ByteArray2String(tempBytes);
                getInternalTempNode.AppendChild(commandNode);

                // Creando y añadiendo nodo TIMEOUT
                timeoutNode = xmlDoc.CreateElement("TIMEOUT");
                timeoutNode.InnerText = "400";
                getInternalTempNode.AppendChild(timeoutNode);

                // Creando y añadiendo nodo RETRIES
                retriesNode = xmlDoc.CreateElement("RETRIES");
                retriesNode.InnerText = "3";
                getInternalTempNode.AppendChild(retriesNode);


                // Creando y añadiendo nodo GET_EXTERNAL_TEMP para commandsNode
                XmlNode getExternalTempNode = xmlDoc.CreateElement("GET_EXTERNAL_TEMP");
                commandsNode.AppendChild(getExternalTempNode);

                // Creando y añadiendo nodo COMMAND
                tempBytes = new byte[4] { 0x3A, 0x0B, 0x00, 0x45 };
                // 0x3A + 0x0B + 0x00 = 0x45. GET_EXT_TEMPERATURE further down is a different
                // element, using 0x3E and a 1500 timeout.
                commandNode = xmlDoc.CreateElement("COMMAND");
                commandNode.InnerText = Convert_ByteArray2String(tempBytes);
                getExternalTempNode.AppendChild(commandNode);

                // Creando y añadiendo nodo TIMEOUT
                timeoutNode = xmlDoc.CreateElement("TIMEOUT");
                timeoutNode.InnerText = "400";
                getExternalTempNode.AppendChild(timeoutNode);

                // Creando y añadiendo nodo RETRIES
                retriesNode = xmlDoc.CreateElement("RETRIES");
                retriesNode.InnerText = "3";
                getExternalTempNode.AppendChild(retriesNode);

                // Creando y añadiendo nodo GET_NUM_CONNECTS para commandsNode
                XmlNode getNumConnectsNode = xmlDoc.CreateElement("GET_NUM_CONNECTS");
                commandsNode.AppendChild(getNumConnectsNode);

                // Creando y añadiendo nodo COMMAND
                tempBytes = new byte[4] { 0x3A, 0x0C, 0x00, 0x46 };
                // 0x3A + 0x0C + 0x00 = 0x46.
                commandNode = xmlDoc.CreateElement("COMMAND");
                commandNode.InnerText = Convert_ByteArray2String(tempBytes);
                getNumConnectsNode.AppendChild(commandNode);

                // Creando y añadiendo nodo TIMEOUT
                timeoutNode = xmlDoc.CreateElement("TIMEOUT");
                timeoutNode.InnerText = "400";
                getNumConnectsNode.AppendChild(timeoutNode);

                // Creando y añadiendo nodo RETRIES
                retriesNode = xmlDoc.CreateElement("RETRIES");
                retriesNode.InnerText = "3";
                getNumConnectsNode.AppendChild(retriesNode);

                // Creando y añadiendo nodo GET_MODEL para commandsNode
                XmlNode getModelNode = xmlDoc.CreateElement("GET_MODEL");
                commandsNode.AppendChild(getModelNode);

                // Creando y añadiendo nodo COMMAND
                tempBytes = new byte[4] { 0x3A, 0x0D, 0x00, 0x47 };
                // 0x3A + 0x0D + 0x00 = 0x47.
                commandNode = xmlDoc.CreateElement("COMMAND");
                commandNode.InnerText = Convert_ByteArray2String(tempBytes);
                getModelNode.AppendChild(commandNode);

                // Creando y añadiendo nodo TIMEOUT
                timeoutNode = xmlDoc.CreateElement("TIMEOUT");
                timeoutNode.InnerText = "400";
                getModelNode.AppendChild(timeoutNode);

                // Creando y añadiendo nodo RETRIES
                retriesNode = xmlDoc.CreateElement("RETRIES");
                retriesNode.InnerText = "3";
                getModelNode.AppendChild(retriesNode);

                // Creando y añadiendo nodo GET_COMBINATION para commandsNode
                XmlNode getCombinationNode = xmlDoc.CreateElement("GET_COMBINATION");
                commandsNode.AppendChild(getCombinationNode);

                // Creando y añadiendo nodo COMMAND
                tempBytes = new byte[4] { 0x3A, 0x0E, 0x00, 0x48 };
                // 0x3A + 0x0E + 0x00 = 0x48.
                commandNode = xmlDoc.CreateElement("COMMAND");
                commandNode.InnerText = Convert_ByteArray2String(tempBytes);
                getCombinationNode.AppendChild(commandNode);

                // Creando y añadiendo nodo TIMEOUT
                timeoutNode = xmlDoc.CreateElement("TIMEOUT");
                timeoutNode.InnerText = "400";
                getCombinationNode.AppendChild(timeoutNode);

                // Creando y añadiendo nodo RETRIES
                retriesNode = xmlDoc.CreateElement("RETRIES");
                retriesNode.InnerText = "3";
                getCombinationNode.AppendChild(retriesNode);


                // Creando y añadiendo nodo GET_REFRESH_TIME para commandsNode
                XmlNode getRefreshTimeNode = xmlDoc.CreateElement("GET_REFRESH_TIME");
                commandsNode.AppendChild(getRefreshTimeNode);

                // Creando y añadiendo nodo COMMAND
                tempBytes = new byte[4] { 0x3A, 0x0F, 0x00, 0x49 };
                // 0x3A + 0x0F + 0x00 = 0x49.
                commandNode = xmlDoc.CreateElement("COMMAND");
                commandNode.InnerText = Convert_ByteArray2String(tempBytes);
                getRefreshTimeNode.AppendChild(commandNode);

                // Creando y añadiendo nodo TIMEOUT
                timeoutNode = xmlDoc.CreateElement("TIMEOUT");
                timeoutNode.InnerText = "400";
                getRefreshTimeNode.AppendChild(timeoutNode);

                // Creando y añadiendo nodo RETRIES
                retriesNode = xmlDoc.CreateElement("RETRIES");
                retriesNode.InnerText = "3";
                getRefreshTimeNode.AppendChild(retriesNode);

                // Creando y añadiendo nodo GET_FW_VERSION para commandsNode
                XmlNode getFWVersionNode = xmlDoc.CreateElement("GET_FW_VERSION");
                commandsNode.AppendChild(getFWVersionNode);

                // Creando y añadiendo nodo COMMAND
                tempBytes = new byte[4] { 0x3A, 0x10, 0x00, 0x4A };
                // 0x3A + 0x10 + 0x00 = 0x4A.
                commandNode = xmlDoc.CreateElement("COMMAND");
                commandNode.InnerText = Convert_ByteArray2String(tempBytes);
                getFWVersionNode.AppendChild(commandNode);

                // Creando y añadiendo nodo TIMEOUT
                timeoutNode = xmlDoc.CreateElement("TIMEOUT");
                timeoutNode.InnerText = "400";
                getFWVersionNode.AppendChild(timeoutNode);

                // Creando y añadiendo nodo RETRIES
                retriesNode = xmlDoc.CreateElement("RETRIES");
                retriesNode.InnerText = "3";
                getFWVersionNode.AppendChild(retriesNode);


                // Creando y añadiendo nodo GET_STATUS para commandsNode
                XmlNode getStatusNode = xmlDoc.CreateElement("GET_STATUS");
                commandsNode.AppendChild(getStatusNode);

                // Creando y añadiendo nodo COMMAND
                tempBytes = new byte[4] { 0x3A, 0x11, 0x00, 0x4B };
                // 0x3A + 0x11 + 0x00 = 0x4B. The second bytes jump from 0x11 here to 0x1B in the
                // next entry.
                commandNode = xmlDoc.CreateElement("COMMAND");
                commandNode.InnerText = Convert_ByteArray2String(tempBytes);
                getStatusNode.AppendChild(commandNode);

                // Creando y añadiendo nodo TIMEOUT
                timeoutNode = xmlDoc.CreateElement("TIMEOUT");
                timeoutNode.InnerText = "400";
                getStatusNode.AppendChild(timeoutNode);

                // Creando y añadiendo nodo RETRIES
                retriesNode = xmlDoc.CreateElement("RETRIES");
                retriesNode.InnerText = "3";
                getStatusNode.AppendChild(retriesNode);

                // Creando y añadiendo nodo GET_SERIAL_NUMBER para commandsNode
                XmlNode getSerialNumberNode = xmlDoc.CreateElement("GET_SERIAL_NUMBER");
                commandsNode.AppendChild(getSerialNumberNode);

                // Creando y añadiendo nodo COMMAND
                tempBytes = new byte[4] { 0x3A, 0x1B, 0x00, 0x55 };
                // 0x3A + 0x1B + 0x00 = 0x55.
                commandNode = xmlDoc.CreateElement("COMMAND");
                commandNode.InnerText = Convert_ByteArray2String(tempBytes);
                getSerialNumberNode.AppendChild(commandNode);

                // Creando y añadiendo nodo TIMEOUT
                timeoutNode = xmlDoc.CreateElement("TIMEOUT");
                timeoutNode.InnerText = "400";
                getSerialNumberNode.AppendChild(timeoutNode);

                // Creando y añadiendo nodo RETRIES
                retriesNode = xmlDoc.CreateElement("RETRIES");
                retriesNode.InnerText = "3";
                getSerialNumberNode.AppendChild(retriesNode);

                // Creando y añadiendo nodo SET_SERIAL_NUMBER para commandsNode
                XmlNode setSerialNumberNode = xmlDoc.CreateElement("SET_SERIAL_NUMBER");
                commandsNode.AppendChild(setSerialNumberNode);

                // Creando y añadiendo nodo COMMAND
                tempBytes = new byte[2] { 0x3A, 0x1C };
                // Two bytes, 0x3A 0x1C. Its timeout is 600, above the 400 of the neighbouring
                // entries.
                commandNode = xmlDoc.CreateElement("COMMAND");
                commandNode.InnerText = Convert_ByteArray2String(tempBytes);
                setSerialNumberNode.AppendChild(commandNode);

                // Creando y añadiendo nodo TIMEOUT
                timeoutNode = xmlDoc.CreateElement("TIMEOUT");
                timeoutNode.InnerText = "600";
                setSerialNumberNode.AppendChild(timeoutNode);

                // Creando y añadiendo nodo RETRIES
                retriesNode = xmlDoc.CreateElement("RETRIES");
                retriesNode.InnerText = "3";
                setSerialNumberNode.AppendChild(retriesNode);

                // Creando y añadiendo nodo GET_WN_ID para commandsNode
                XmlNode getIDNode = xmlDoc.CreateElement("GET_WN_ID");
                commandsNode.AppendChild(getIDNode);

                // Creando y añadiendo nodo COMMAND
                tempBytes = new byte[4] { 0x3A, 0x1D, 0x00, 0x57 };
                // 0x3A + 0x1D + 0x00 = 0x57.
                commandNode = xmlDoc.CreateElement("COMMAND");
                commandNode.InnerText = Convert_ByteArray2String(tempBytes);
                getIDNode.AppendChild(commandNode);

                // Creando y añadiendo nodo TIMEOUT
                timeoutNode = xmlDoc.CreateElement("TIMEOUT");
                timeoutNode.InnerText = "400";
                getIDNode.AppendChild(timeoutNode);

                // Creando y añadiendo nodo RETRIES
                retriesNode = xmlDoc.CreateElement("RETRIES");
                retriesNode.InnerText = "3";
                getIDNode.AppendChild(retriesNode);

                // Creando y añadiendo nodo SET_WN_ID para commandsNode
                XmlNode setIDNode = xmlDoc.CreateElement("SET_WN_ID");
                commandsNode.AppendChild(setIDNode);

                // Creando y añadiendo nodo COMMAND
                tempBytes = new byte[2] { 0x3A, 0x1E };
                // Two bytes, 0x3A 0x1E. From here on, the GET and SET entries mostly alternate by
                // second byte: the GET has four bytes and the SET two.
                commandNode = xmlDoc.CreateElement("COMMAND");
                commandNode.InnerText = Convert_ByteArray2String(tempBytes);
                setIDNode.AppendChild(commandNode);

                // Creando y añadiendo nodo TIMEOUT
                timeoutNode = xmlDoc.CreateElement("TIMEOUT");
                timeoutNode.InnerText = "400";
                setIDNode.AppendChild(timeoutNode);

                // Creando y añadiendo nodo RETRIES
                retriesNode = xmlDoc.CreateElement("RETRIES");
                retriesNode.InnerText = "3";
                setIDNode.AppendChild(retriesNode);

                // Creando y añadiendo nodo GET_WN_CHANNEL para commandsNode
                XmlNode getChannelNode = xmlDoc.CreateElement("GET_WN_CHANNEL");
                commandsNode.AppendChild(getChannelNode);

                // Creando y añadiendo nodo COMMAND
                tempBytes = new byte[4] { 0x3A, 0x1F, 0x00, 0x59 };
                // 0x3A + 0x1F + 0x00 = 0x59.
                commandNode = xmlDoc.CreateElement("COMMAND");
                commandNode.InnerText = Convert_ByteArray2String(tempBytes);
                getChannelNode.AppendChild(commandNode);

                // Creando y añadiendo nodo TIMEOUT
                timeoutNode = xmlDoc.CreateElement("TIMEOUT");
                timeoutNode.InnerText = "400";
                getChannelNode.AppendChild(timeoutNode);

                // Creando y añadiendo nodo RETRIES
                retriesNode = xmlDoc.CreateElement("RETRIES");
                retriesNode.InnerText = "3";
                getChannelNode.AppendChild(retriesNode);

                // Creando y añadiendo nodo SET_WN_CHANNEL para commandsNode
                XmlNode setChannelNode = xmlDoc.CreateElement("SET_WN_CHANNEL");
                commandsNode.AppendChild(setChannelNode);

                // Creando y añadiendo nodo COMMAND
                tempBytes = new byte[2] { 0x3A, 0x20 };
                // Two bytes, 0x3A 0x20.
                commandNode = xmlDoc.CreateElement("COMMAND");
                commandNode.InnerText = Convert_ByteArray2String(tempBytes);
                setChannelNode.AppendChild(commandNode);

                // Creando y añadiendo nodo TIMEOUT
                timeoutNode = xmlDoc.CreateElement("TIMEOUT");
                timeoutNode.InnerText = "400";
                setChannelNode.AppendChild(timeoutNode);

                // Creando y añadiendo nodo RETRIES
                retriesNode = xmlDoc.CreateElement("RETRIES");
                retriesNode.InnerText = "3";
                setChannelNode.AppendChild(retriesNode);


                // Creando y añadiendo nodo GET_HW_VERSION para commandsNode
                XmlNode getHwVersionNode = xmlDoc.CreateElement("GET_HW_VERSION");
                commandsNode.AppendChild(getHwVersionNode);

                // Creando y añadiendo nodo COMMAND
                tempBytes = new byte[4] { 0x3A, 0x21, 0x00, 0x5B };
                // 0x3A + 0x21 + 0x00 = 0x5B. The separate SET_HW_VERSION entry further down uses
                // 0x49.
                commandNode = xmlDoc.CreateElement("COMMAND");
                commandNode.InnerText = Convert_ByteArray2String(tempBytes);
                getHwVersionNode.AppendChild(commandNode);

                // Creando y añadiendo nodo TIMEOUT
                timeoutNode = xmlDoc.CreateElement("TIMEOUT");
                timeoutNode.InnerText = "400";
                getHwVersionNode.AppendChild(timeoutNode);

                // Creando y añadiendo nodo RETRIES
                retriesNode = xmlDoc.CreateElement("RETRIES");
                retriesNode.InnerText = "3";
                getHwVersionNode.AppendChild(retriesNode);

                // Creando y añadiendo nodo SET_MODBUS_INDEX para commandsNode
                XmlNode setModbusIndexNode = xmlDoc.CreateElement("SET_MODBUS_INDEX");
                commandsNode.AppendChild(setModbusIndexNode);

                // Creando y añadiendo nodo COMMAND
                tempBytes = new byte[2] { 0x3A, 0x22 };
                // Two bytes, 0x3A 0x22.
                commandNode = xmlDoc.CreateElement("COMMAND");
                commandNode.InnerText = Convert_ByteArray2String(tempBytes);
                setModbusIndexNode.AppendChild(commandNode);

                // Creando y añadiendo nodo TIMEOUT
                timeoutNode = xmlDoc.CreateElement("TIMEOUT");
                timeoutNode.InnerText = "400";
                setModbusIndexNode.AppendChild(timeoutNode);

                // Creando y añadiendo nodo RETRIES
                retriesNode = xmlDoc.CreateElement("RETRIES");
                retriesNode.InnerText = "3";
                setModbusIndexNode.AppendChild(retriesNode);


                // Creando y añadiendo nodo GET_MODBUS_INDEX para commandsNode
                XmlNode getModbusIndexNode = xmlDoc.CreateElement("GET_MODBUS_INDEX");
                commandsNode.AppendChild(getModbusIndexNode);

                // Creando y añadiendo nodo COMMAND
                tempBytes = new byte[4] { 0x3A, 0x23, 0x00, 0x5D };
                // 0x3A + 0x23 + 0x00 = 0x5D.
                commandNode = xmlDoc.CreateElement("COMMAND");
                commandNode.InnerText = Convert_ByteArray2String(tempBytes);
                getModbusIndexNode.AppendChild(commandNode);

                // Creando y añadiendo nodo TIMEOUT
                timeoutNode = xmlDoc.CreateElement("TIMEOUT");
                timeoutNode.InnerText = "400";
                getModbusIndexNode.AppendChild(timeoutNode);

                // Creando y añadiendo nodo RETRIES
                retriesNode = xmlDoc.CreateElement("RETRIES");
                retriesNode.InnerText = "3";
                getModbusIndexNode.AppendChild(retriesNode);

                // Creando y añadiendo nodo SET_OPERATION_MODE para commandsNode
                XmlNode setOperationModeNode = xmlDoc.CreateElement("SET_OPERATION_MODE");
                commandsNode.AppendChild(setOperationModeNode);

                // Creando y añadiendo nodo COMMAND
                tempBytes = new byte[2] { 0x3A, 0x24 };
                // Two bytes, 0x3A 0x24.
                commandNode = xmlDoc.CreateElement("COMMAND");
                commandNode.InnerText = Convert_ByteArray2String(tempBytes);
                setOperationModeNode.AppendChild(commandNode);

                // Creando y añadiendo nodo TIMEOUT
                timeoutNode = xmlDoc.CreateElement("TIMEOUT");
                timeoutNode.InnerText = "400";
                setOperationModeNode.AppendChild(timeoutNode);

                // Creando y añadiendo nodo RETRIES
                retriesNode = xmlDoc.CreateElement("RETRIES");
                retriesNode.InnerText = "3";
                setOperationModeNode.AppendChild(retriesNode);

                // Creando y añadiendo nodo GET_OPERATION_MODE para commandsNode
                XmlNode getOperationModeNode = xmlDoc.CreateElement("GET_OPERATION_MODE");
                commandsNode.AppendChild(getOperationModeNode);

                // Creando y añadiendo nodo COMMAND
                tempBytes = new byte[4] { 0x3A, 0x25, 0x00, 0x5F };
                // 0x3A + 0x25 + 0x00 = 0x5F.
                commandNode = xmlDoc.CreateElement("COMMAND");
                commandNode.InnerText = Convert_ByteArray2String(tempBytes);
                getOperationModeNode.AppendChild(commandNode);

                // Creando y añadiendo nodo TIMEOUT
                timeoutNode = xmlDoc.CreateElement("TIMEOUT");
                timeoutNode.InnerText = "400";
                getOperationModeNode.AppendChild(timeoutNode);

                // Creando y añadiendo nodo RETRIES
                retriesNode = xmlDoc.CreateElement("RETRIES");
                retriesNode.InnerText = "3";
                getOperationModeNode.AppendChild(retriesNode);

                // Creando y añadiendo nodo SET_ANALOG_INPUT_MODE para commandsNode
                XmlNode setAnalogInputModeNode = xmlDoc.CreateElement("SET_ANALOG_INPUT_MODE");
                commandsNode.AppendChild(setAnalogInputModeNode);

                // Creando y añadiendo nodo COMMAND
                tempBytes = new byte[2] { 0x3A, 0x26 };
                // Two bytes, 0x3A 0x26.
                commandNode = xmlDoc.CreateElement("COMMAND");
                commandNode.InnerText = Convert_ByteArray2String(tempBytes);
                setAnalogInputModeNode.AppendChild(commandNode);

                // Creando y añadiendo nodo TIMEOUT
                timeoutNode = xmlDoc.CreateElement("TIMEOUT");
                timeoutNode.InnerText = "400";
                setAnalogInputModeNode.AppendChild(timeoutNode);

                // Creando y añadiendo nodo RETRIES
                retriesNode = xmlDoc.CreateElement("RETRIES");
                retriesNode.InnerText = "3";
                setAnalogInputModeNode.AppendChild(retriesNode);

                // Creando y añadiendo nodo GET_ANALOG_INPUT_MODE para commandsNode
                XmlNode getAnalogInputModeNode = xmlDoc.CreateElement("GET_ANALOG_INPUT_MODE");
                commandsNode.AppendChild(getAnalogInputModeNode);

                // Creando y añadiendo nodo COMMAND
                tempBytes = new byte[2] { 0x3A, 0x27 };
                // This GET entry stores only two bytes (0x3A 0x27), so the four-byte pattern does
                // not apply to it.
                commandNode = xmlDoc.CreateElement("COMMAND");
                commandNode.InnerText = Convert_ByteArray2String(tempBytes);
                getAnalogInputModeNode.AppendChild(commandNode);

                // Creando y añadiendo nodo TIMEOUT
                timeoutNode = xmlDoc.CreateElement("TIMEOUT");
                timeoutNode.InnerText = "400";
                getAnalogInputModeNode.AppendChild(timeoutNode);

                // Creando y añadiendo nodo RETRIES
                retriesNode = xmlDoc.CreateElement("RETRIES");
                retriesNode.InnerText = "3";
                getAnalogInputModeNode.AppendChild(retriesNode);

                // Creando y añadiendo nodo GET_ANALOG_INPUT_VALUE para commandsNode
                XmlNode getAnalogInputValueNode = xmlDoc.CreateElement("GET_ANALOG_INPUT_VALUE");
                commandsNode.AppendChild(getAnalogInputValueNode);

                // Creando y añadiendo nodo COMMAND
                tempBytes = new byte[2] { 0x3A, 0x28 };
                // Two bytes, 0x3A 0x28.
                commandNode = xmlDoc.CreateElement("COMMAND");
                commandNode.InnerText = Convert_ByteArray2String(tempBytes);
                getAnalogInputValueNode.AppendChild(commandNode);

                // Creando y añadiendo nodo TIMEOUT
                timeoutNode = xmlDoc.CreateElement("TIMEOUT");
                // 2000 is five times the usual 400 and applies to this command alone. Each command
                // element carries its own TIMEOUT and RETRIES, so nothing here is shared between
                // entries.
                timeoutNode.InnerText = "2000";
                getAnalogInputValueNode.AppendChild(timeoutNode);

                // Creando y añadiendo nodo RETRIES
                retriesNode = xmlDoc.CreateElement("RETRIES");
                retriesNode.InnerText = "3";
                getAnalogInputValueNode.AppendChild(retriesNode);

                // Creando y añadiendo nodo SET_TRIGGER_MODE para commandsNode
                XmlNode setTriggerModeNode = xmlDoc.CreateElement("SET_TRIGGER_MODE");
                commandsNode.AppendChild(setTriggerModeNode);

                // Creando y añadiendo nodo COMMAND
                tempBytes = new byte[2] { 0x3A, 0x29 };
                // Two bytes, 0x3A 0x29.
                commandNode = xmlDoc.CreateElement("COMMAND");
                commandNode.InnerText = Convert_ByteArray2String(tempBytes);
                setTriggerModeNode.AppendChild(commandNode);

                // Creando y añadiendo nodo TIMEOUT
                timeoutNode = xmlDoc.CreateElement("TIMEOUT");
                timeoutNode.InnerText = "400";
                setTriggerModeNode.AppendChild(timeoutNode);

                // Creando y añadiendo nodo RETRIES
                retriesNode = xmlDoc.CreateElement("RETRIES");
                retriesNode.InnerText = "3";
                setTriggerModeNode.AppendChild(retriesNode);

                // Creando y añadiendo nodo GET_TRIGGER_MODE para commandsNode
                XmlNode getTriggerModeNode = xmlDoc.CreateElement("GET_TRIGGER_MODE");
                commandsNode.AppendChild(getTriggerModeNode);

                // Creando y añadiendo nodo COMMAND
                tempBytes = new byte[2] { 0x3A, 0x2A };
                // Another two-byte GET (0x3A 0x2A).
                commandNode = xmlDoc.CreateElement("COMMAND");
                commandNode.InnerText = Convert_ByteArray2String(tempBytes);
                getTriggerModeNode.AppendChild(commandNode);

                // Creando y añadiendo nodo TIMEOUT
                timeoutNode = xmlDoc.CreateElement("TIMEOUT");
                timeoutNode.InnerText = "400";
                getTriggerModeNode.AppendChild(timeoutNode);

                // Creando y añadiendo nodo RETRIES
                retriesNode = xmlDoc.CreateElement("RETRIES");
                retriesNode.InnerText = "3";
                getTriggerModeNode.AppendChild(retriesNode);

                // Creando y añadiendo nodo SET_CONNECTION_LOST_SETTINGS para commandsNode
                XmlNode setConnectionLostSettingsNode = xmlDoc.CreateElement("SET_CONNECTION_LOST_SETTINGS");
                commandsNode.AppendChild(setConnectionLostSettingsNode);

                // Creando y añadiendo nodo COMMAND
                tempBytes = new byte[2] { 0x3A, 0x2B };
                // Two bytes, 0x3A 0x2B.
                commandNode = xmlDoc.CreateElement("COMMAND");
                commandNode.InnerText = Convert_ByteArray2String(tempBytes);
                setConnectionLostSettingsNode.AppendChild(commandNode);

                // Creando y añadiendo nodo TIMEOUT
                timeoutNode = xmlDoc.CreateElement("TIMEOUT");
                timeoutNode.InnerText = "400";
                setConnectionLostSettingsNode.AppendChild(timeoutNode);

                // Creando y añadiendo nodo RETRIES
                retriesNode = xmlDoc.CreateElement("RETRIES");
                retriesNode.InnerText = "3";
                setConnectionLostSettingsNode.AppendChild(retriesNode);

                // Creando y añadiendo nodo GET_CONNECTION_LOST_SETTINGS para commandsNode
                XmlNode getConnectionLostSettingsNode = xmlDoc.CreateElement("GET_CONNECTION_LOST_SETTINGS");
                commandsNode.AppendChild(getConnectionLostSettingsNode);

                // Creando y añadiendo nodo COMMAND
                tempBytes = new byte[4] { 0x3A, 0x2C, 0x00, 0x66 };
                // 0x3A + 0x2C + 0x00 = 0x66.
                commandNode = xmlDoc.CreateElement("COMMAND");
                commandNode.InnerText = Convert_ByteArray2String(tempBytes);
                getConnectionLostSettingsNode.AppendChild(commandNode);

                // Creando y añadiendo nodo TIMEOUT
                timeoutNode = xmlDoc.CreateElement("TIMEOUT");
                timeoutNode.InnerText = "400";
                getConnectionLostSettingsNode.AppendChild(timeoutNode);

                // Creando y añadiendo nodo RETRIES
                retriesNode = xmlDoc.CreateElement("RETRIES");
                retriesNode.InnerText = "3";
                getConnectionLostSettingsNode.AppendChild(retriesNode);

                // Creando y añadiendo nodo SET_REMOTE_SWITCH_SETTINGS para commandsNode
                XmlNode setRemoteSwitchSettingsNode = xmlDoc.CreateElement("SET_REMOTE_SWITCH_SETTINGS");
                commandsNode.AppendChild(setRemoteSwitchSettingsNode);

                // Creando y añadiendo nodo COMMAND
                tempBytes = new byte[2] { 0x3A, 0x2D };
                // Two bytes, 0x3A 0x2D.
                commandNode = xmlDoc.CreateElement("COMMAND");
                commandNode.InnerText = Convert_ByteArray2String(tempBytes);
                setRemoteSwitchSettingsNode.AppendChild(commandNode);

                // Creando y añadiendo nodo TIMEOUT
                timeoutNode = xmlDoc.CreateElement("TIMEOUT");
                timeoutNode.InnerText = "400";
                setRemoteSwitchSettingsNode.AppendChild(timeoutNode);

                // Creando y añadiendo nodo RETRIES
                retriesNode = xmlDoc.CreateElement("RETRIES");
                retriesNode.InnerText = "3";
                setRemoteSwitchSettingsNode.AppendChild(retriesNode);

                // Creando y añadiendo nodo GET_REMOTE_SWITCH_SETTINGS para commandsNode
                XmlNode getRemoteSwitchSettingsNode = xmlDoc.CreateElement("GET_REMOTE_SWITCH_SETTINGS");
                commandsNode.AppendChild(getRemoteSwitchSettingsNode);

                // Creando y añadiendo nodo COMMAND
                tempBytes = new byte[2] { 0x3A, 0x2E };
                // Two-byte GET (0x3A 0x2E).
                commandNode = xmlDoc.CreateElement("COMMAND");
                commandNode.InnerText = Convert_ByteArray2String(tempBytes);
                getRemoteSwitchSettingsNode.AppendChild(commandNode);

                // Creando y añadiendo nodo TIMEOUT
                timeoutNode = xmlDoc.CreateElement("TIMEOUT");
                // 600, one of the few timeouts between 400 and 1000.
                timeoutNode.InnerText = "600";
                getRemoteSwitchSettingsNode.AppendChild(timeoutNode);

                // Creando y añadiendo nodo RETRIES
                retriesNode = xmlDoc.CreateElement("RETRIES");
                retriesNode.InnerText = "3";
                getRemoteSwitchSettingsNode.AppendChild(retriesNode);

                // Creando y añadiendo nodo GET_REMOTE_SWITCH_CURRENT_STATUS para commandsNode
                XmlNode getRemoteSwitchCurrentStatusNode = xmlDoc.CreateElement("GET_REMOTE_SWITCH_CURRENT_STATUS");
                commandsNode.AppendChild(getRemoteSwitchCurrentStatusNode);

                // Creando y añadiendo nodo COMMAND
                tempBytes = new byte[2] { 0x3A, 0x2F };
                // Two-byte GET (0x3A 0x2F).
                commandNode = xmlDoc.CreateElement("COMMAND");
                commandNode.InnerText = Convert_ByteArray2String(tempBytes);
                getRemoteSwitchCurrentStatusNode.AppendChild(commandNode);

                // Creando y añadiendo nodo TIMEOUT
                timeoutNode = xmlDoc.CreateElement("TIMEOUT");
                timeoutNode.InnerText = "400";
                getRemoteSwitchCurrentStatusNode.AppendChild(timeoutNode);

                // Creando y añadiendo nodo RETRIES
                retriesNode = xmlDoc.CreateElement("RETRIES");
                retriesNode.InnerText = "3";
                getRemoteSwitchCurrentStatusNode.AppendChild(retriesNode);

                // Creando y añadiendo nodo SET_ANAL_INPUT_POWER_WARM_UP_TIME para commandsNode
                XmlNode setAnalInputPowerWarmUpTimeNode = xmlDoc.CreateElement("SET_ANAL_INPUT_POWER_WARM_UP_TIME");
                commandsNode.AppendChild(setAnalInputPowerWarmUpTimeNode);

                // Creando y añadiendo nodo COMMAND
                tempBytes = new byte[2] { 0x3A, 0x30 };
                // Two bytes, 0x3A 0x30. The element name is spelled ANAL_INPUT here, and the GET
                // entry below uses the same spelling.
                commandNode = xmlDoc.CreateElement("COMMAND");
                commandNode.InnerText = Convert_ByteArray2String(tempBytes);
                setAnalInputPowerWarmUpTimeNode.AppendChild(commandNode);

                // Creando y añadiendo nodo TIMEOUT
                timeoutNode = xmlDoc.CreateElement("TIMEOUT");
                timeoutNode.InnerText = "400";
                setAnalInputPowerWarmUpTimeNode.AppendChild(timeoutNode);

                // Creando y añadiendo nodo RETRIES
                retriesNode = xmlDoc.CreateElement("RETRIES");
                retriesNode.InnerText = "3";
                setAnalInputPowerWarmUpTimeNode.AppendChild(retriesNode);


                // Creando y añadiendo nodo GET_ANAL_INPUT_POWER_WARM_UP_TIME para commandsNode
                XmlNode getAnalInputPowerWarmUpTimeNode = xmlDoc.CreateElement("GET_ANAL_INPUT_POWER_WARM_UP_TIME");
                commandsNode.AppendChild(getAnalInputPowerWarmUpTimeNode);

                // Creando y añadiendo nodo COMMAND
                tempBytes = new byte[2] { 0x3A, 0x31 };
                // Two-byte GET (0x3A 0x31).
                commandNode = xmlDoc.CreateElement("COMMAND");
                commandNode.InnerText = Convert_ByteArray2String(tempBytes);
                getAnalInputPowerWarmUpTimeNode.AppendChild(commandNode);

                // Creando y añadiendo nodo TIMEOUT
                timeoutNode = xmlDoc.CreateElement("TIMEOUT");
                timeoutNode.InnerText = "400";
                getAnalInputPowerWarmUpTimeNode.AppendChild(timeoutNode);

                // Creando y añadiendo nodo RETRIES
                retriesNode = xmlDoc.CreateElement("RETRIES");
                retriesNode.InnerText = "3";
                getAnalInputPowerWarmUpTimeNode.AppendChild(retriesNode);

                // Creando y añadiendo nodo SET_SNIFFER_MODE para commandsNode
                XmlNode setSnifferModeNode = xmlDoc.CreateElement("SET_SNIFFER_MODE");
                commandsNode.AppendChild(setSnifferModeNode);

                // Creando y añadiendo nodo COMMAND
                tempBytes = new byte[2] { 0x3A, 0x32 };
                // Two bytes, 0x3A 0x32. This command has a SET entry only; no GET entry is written
                // for it.
                commandNode = xmlDoc.CreateElement("COMMAND");
                commandNode.InnerText = Convert_ByteArray2String(tempBytes);
                setSnifferModeNode.AppendChild(commandNode);

                // Creando y añadiendo nodo TIMEOUT
                timeoutNode = xmlDoc.CreateElement("TIMEOUT");
                timeoutNode.InnerText = "400";
                setSnifferModeNode.AppendChild(timeoutNode);

                // Creando y añadiendo nodo RETRIES
                retriesNode = xmlDoc.CreateElement("RETRIES");
                retriesNode.InnerText = "3";
                setSnifferModeNode.AppendChild(retriesNode);

                // Creando y añadiendo nodo SET_RF_POWER para commandsNode
                XmlNode setRFPowerNode = xmlDoc.CreateElement("SET_RF_POWER");
                commandsNode.AppendChild(setRFPowerNode);

                // Creando y añadiendo nodo COMMAND
                tempBytes = new byte[2] { 0x3A, 0x33 };
                // Two bytes, 0x3A 0x33.
                commandNode = xmlDoc.CreateElement("COMMAND");
                commandNode.InnerText = Convert_ByteArray2String(tempBytes);
                setRFPowerNode.AppendChild(commandNode);

                // Creando y añadiendo nodo TIMEOUT
                timeoutNode = xmlDoc.CreateElement("TIMEOUT");
                timeoutNode.InnerText = "400";
                setRFPowerNode.AppendChild(timeoutNode);

                // Creando y añadiendo nodo RETRIES
                retriesNode = xmlDoc.CreateElement("RETRIES");
                retriesNode.InnerText = "3";
                setRFPowerNode.AppendChild(retriesNode);

                // Creando y añadiendo nodo SET_RF_DATA_RATE para commandsNode
                XmlNode setRFDataRate = xmlDoc.CreateElement("SET_RF_DATA_RATE");
                commandsNode.AppendChild(setRFDataRate);

                // Creando y añadiendo nodo COMMAND
                tempBytes = new byte[2] { 0x3A, 0x34 };
                // Two bytes, 0x3A 0x34. The variable name setRFDataRate has no Node suffix, but it
                // is used the same way as the other element nodes.
                commandNode = xmlDoc.CreateElement("COMMAND");
                commandNode.InnerText = Convert_ByteArray2String(tempBytes);
                setRFDataRate.AppendChild(commandNode);

                // Creando y añadiendo nodo TIMEOUT
                timeoutNode = xmlDoc.CreateElement("TIMEOUT");
                timeoutNode.InnerText = "400";
                setRFDataRate.AppendChild(timeoutNode);

                // Creando y añadiendo nodo RETRIES
                retriesNode = xmlDoc.CreateElement("RETRIES");
                retriesNode.InnerText = "3";
                setRFDataRate.AppendChild(retriesNode);

                // Creando y añadiendo nodo RESET_RF_MODULE para commandsNode
                XmlNode resetRFModuleNode = xmlDoc.CreateElement("RESET_RF_MODULE");
                commandsNode.AppendChild(resetRFModuleNode);

                // Creando y añadiendo nodo COMMAND
                tempBytes = new byte[4] { 0x3A, 0x35, 0x00, 0x6F };
                // 0x3A + 0x35 + 0x00 = 0x6F.
                commandNode = xmlDoc.CreateElement("COMMAND");
                commandNode.InnerText = Convert_ByteArray2String(tempBytes);
                resetRFModuleNode.AppendChild(commandNode);

                // Creando y añadiendo nodo TIMEOUT
                timeoutNode = xmlDoc.CreateElement("TIMEOUT");
                timeoutNode.InnerText = "400";
                resetRFModuleNode.AppendChild(timeoutNode);

                // Creando y añadiendo nodo RETRIES
                retriesNode = xmlDoc.CreateElement("RETRIES");
                retriesNode.InnerText = "3";
                resetRFModuleNode.AppendChild(retriesNode);

                // Creando y añadiendo nodo TOGGLE_ANALOG_OUTPUTS para commandsNode
                XmlNode toggleAnalogOutputsNode = xmlDoc.CreateElement("TOGGLE_ANALOG_OUTPUTS");
                commandsNode.AppendChild(toggleAnalogOutputsNode);

                // Creando y añadiendo nodo COMMAND
                tempBytes = new byte[4] { 0x3A, 0x36, 0x00, 0x70 };
                // 0x3A + 0x36 + 0x00 = 0x70.
                commandNode = xmlDoc.CreateElement("COMMAND");
                commandNode.InnerText = Convert_ByteArray2String(tempBytes);
                toggleAnalogOutputsNode.AppendChild(commandNode);

                // Creando y añadiendo nodo TIMEOUT
                timeoutNode = xmlDoc.CreateElement("TIMEOUT");
                timeoutNode.InnerText = "400";
                toggleAnalogOutputsNode.AppendChild(timeoutNode);

                // Creando y añadiendo nodo RETRIES
                retriesNode = xmlDoc.CreateElement("RETRIES");
                retriesNode.InnerText = "3";
                toggleAnalogOutputsNode.AppendChild(retriesNode);

                // Creando y añadiendo nodo GET_TRIGGER_STATE para commandsNode
                XmlNode getTriggerStateNode = xmlDoc.CreateElement("GET_TRIGGER_STATE");
                commandsNode.AppendChild(getTriggerStateNode);

                // Creando y añadiendo nodo COMMAND
                tempBytes = new byte[4] { 0x3A, 0x37, 0x00, 0x71 };
                // 0x3A + 0x37 + 0x00 = 0x71.
                commandNode = xmlDoc.CreateElement("COMMAND");
                commandNode.InnerText = Convert_ByteArray2String(tempBytes);
                getTriggerStateNode.AppendChild(commandNode);

                // Creando y añadiendo nodo TIMEOUT
                timeoutNode = xmlDoc.CreateElement("TIMEOUT");
                timeoutNode.InnerText = "400";
                getTriggerStateNode.AppendChild(timeoutNode);

                // Creando y añadiendo nodo RETRIES
                retriesNode = xmlDoc.CreateElement("RETRIES");
                retriesNode.InnerText = "3";
                getTriggerStateNode.AppendChild(retriesNode);

                // Creando y añadiendo nodo TOGGLE_DIGITAL_OUTPUTS para commandsNode
                XmlNode toggleDigitalOutputsNode = xmlDoc.CreateElement("TOGGLE_DIGITAL_OUTPUTS");
                commandsNode.AppendChild(toggleDigitalOutputsNode);

                // Creando y añadiendo nodo COMMAND
                tempBytes = new byte[4] { 0x3A, 0x38, 0x00, 0x72 };
                // 0x3A + 0x38 + 0x00 = 0x72.
                commandNode = xmlDoc.CreateElement("COMMAND");
                commandNode.InnerText = Convert_ByteArray2String(tempBytes);
                toggleDigitalOutputsNode.AppendChild(commandNode);

                // Creando y añadiendo nodo TIMEOUT
                timeoutNode = xmlDoc.CreateElement("TIMEOUT");
                timeoutNode.InnerText = "400";
                toggleDigitalOutputsNode.AppendChild(timeoutNode);

                // Creando y añadiendo nodo RETRIES
                retriesNode = xmlDoc.CreateElement("RETRIES");
                retriesNode.InnerText = "3";
                toggleDigitalOutputsNode.AppendChild(retriesNode);

                // Creando y añadiendo nodo SET_PRODUCTION_CONFIGURATION para commandsNode
                XmlNode setProductionConfigurationNode = xmlDoc.CreateElement("SET_PRODUCTION_CONFIGURATION");
                commandsNode.AppendChild(setProductionConfigurationNode);

                // Creando y añadiendo nodo COMMAND
                tempBytes = new byte[4] { 0x3A, 0x39, 0x00, 0x73 };
                // 0x3A + 0x39 + 0x00 = 0x73. This command's timeout is 1000.
                commandNode = xmlDoc.CreateElement("COMMAND");
                commandNode.InnerText = Convert_ByteArray2String(tempBytes);
                setProductionConfigurationNode.AppendChild(commandNode);

                // Creando y añadiendo nodo TIMEOUT
                timeoutNode = xmlDoc.CreateElement("TIMEOUT");
                timeoutNode.InnerText = "1000";
                setProductionConfigurationNode.AppendChild(timeoutNode);

                // Creando y añadiendo nodo RETRIES
                retriesNode = xmlDoc.CreateElement("RETRIES");
                retriesNode.InnerText = "3";
                setProductionConfigurationNode.AppendChild(retriesNode);

                // Creando y añadiendo nodo GET_STRING_ID para commandsNode
                XmlNode getSerialIdNode = xmlDoc.CreateElement("GET_STRING_ID");
                commandsNode.AppendChild(getSerialIdNode);

                // Creando y añadiendo nodo COMMAND
                tempBytes = new byte[4] { 0x3A, 0x3A, 0x00, 0x74 };
                // Here the second byte equals the leading 0x3A, and the sum still holds: 0x3A +
                // 0x3A + 0x00 = 0x74. The element is GET_STRING_ID, while the variable is named
                // getSerialIdNode.
                commandNode = xmlDoc.CreateElement("COMMAND");
                commandNode.InnerText = Convert_ByteArray2String(tempBytes);
                getSerialIdNode.AppendChild(commandNode);

                // Creando y añadiendo nodo TIMEOUT
                timeoutNode = xmlDoc.CreateElement("TIMEOUT");
                timeoutNode.InnerText = "400";
                getSerialIdNode.AppendChild(timeoutNode);

                // Creando y añadiendo nodo RETRIES
                retriesNode = xmlDoc.CreateElement("RETRIES");
                retriesNode.InnerText = "3";
                getSerialIdNode.AppendChild(retriesNode);

                // Creando y añadiendo nodo SET_STRING_ID para commandsNode
                XmlNode setSerialIdNode = xmlDoc.CreateElement("SET_STRING_ID");
                commandsNode.AppendChild(setSerialIdNode);

                // Creando y añadiendo nodo COMMAND
                tempBytes = new byte[2] { 0x3A, 0x3B };
                // Two bytes, 0x3A 0x3B.
                commandNode = xmlDoc.CreateElement("COMMAND");
                commandNode.InnerText = Convert_ByteArray2String(tempBytes);
                setSerialIdNode.AppendChild(commandNode);

                // Creando y añadiendo nodo TIMEOUT
                timeoutNode = xmlDoc.CreateElement("TIMEOUT");
                timeoutNode.InnerText = "400";
                setSerialIdNode.AppendChild(timeoutNode);

                // Creando y añadiendo nodo RETRIES
                retriesNode = xmlDoc.CreateElement("RETRIES");
                retriesNode.InnerText = "3";
                setSerialIdNode.AppendChild(retriesNode);

                // Creando y añadiendo nodo GET_EXT_SENSOR_SETT para commandsNode
                XmlNode getExtSensorSettNode = xmlDoc.CreateElement("GET_EXT_SENSOR_SETT");
                commandsNode.AppendChild(getExtSensorSettNode);

                // Creando y añadiendo nodo COMMAND
                tempBytes = new byte[4] { 0x3A, 0x3C, 0x00, 0x76 };
                // 0x3A + 0x3C + 0x00 = 0x76.
                commandNode = xmlDoc.CreateElement("COMMAND");
                commandNode.InnerText = Convert_ByteArray2String(tempBytes);
                getExtSensorSettNode.AppendChild(commandNode);

                // Creando y añadiendo nodo TIMEOUT
                timeoutNode = xmlDoc.CreateElement("TIMEOUT");
                timeoutNode.InnerText = "400";
                getExtSensorSettNode.AppendChild(timeoutNode);

                // Creando y añadiendo nodo RETRIES
                retriesNode = xmlDoc.CreateElement("RETRIES");
                retriesNode.InnerText = "3";
                getExtSensorSettNode.AppendChild(retriesNode);

                // Creando y añadiendo nodo SET_EXT_SENSOR_SETT para commandsNode
                XmlNode setExtSensorSettNode = xmlDoc.CreateElement("SET_EXT_SENSOR_SETT");
                commandsNode.AppendChild(setExtSensorSettNode);

                // Creando y añadiendo nodo COMMAND
                tempBytes = new byte[2] { 0x3A, 0x3D };
                // Two bytes, 0x3A 0x3D.
                commandNode = xmlDoc.CreateElement("COMMAND");
                commandNode.InnerText = Convert_ByteArray2String(tempBytes);
                setExtSensorSettNode.AppendChild(commandNode);

                // Creando y añadiendo nodo TIMEOUT
                timeoutNode = xmlDoc.CreateElement("TIMEOUT");
                timeoutNode.InnerText = "400";
                setExtSensorSettNode.AppendChild(timeoutNode);

                // Creando y añadiendo nodo RETRIES
                retriesNode = xmlDoc.CreateElement("RETRIES");
                retriesNode.InnerText = "3";
                setExtSensorSettNode.AppendChild(retriesNode);

                // Creando y añadiendo nodo GET_EXT_TEMPERATURE para commandsNode
                XmlNode getExtTemperatureNode = xmlDoc.CreateElement("GET_EXT_TEMPERATURE");
                commandsNode.AppendChild(getExtTemperatureNode);

                // Creando y añadiendo nodo COMMAND
                tempBytes = new byte[4] { 0x3A, 0x3E, 0x00, 0x78 };
                // 0x3A + 0x3E + 0x00 = 0x78.
                commandNode = xmlDoc.CreateElement("COMMAND");
                commandNode.InnerText = Convert_ByteArray2String(tempBytes);
                getExtTemperatureNode.AppendChild(commandNode);

                // Creando y añadiendo nodo TIMEOUT
                timeoutNode = xmlDoc.CreateElement("TIMEOUT");
                // 1500, shared by GET_INT_TEMPERATURE and the three GET_..._MULTIPLE and pulse
                // counter entries further down.
                timeoutNode.InnerText = "1500";
                getExtTemperatureNode.AppendChild(timeoutNode);

                // Creando y añadiendo nodo RETRIES
                retriesNode = xmlDoc.CreateElement("RETRIES");
                retriesNode.InnerText = "3";
                getExtTemperatureNode.AppendChild(retriesNode);

                // Creando y añadiendo nodo GET_INT_TEMPERATURE para commandsNode
                XmlNode getIntTemperatureNode = xmlDoc.CreateElement("GET_INT_TEMPERATURE");
                commandsNode.AppendChild(getIntTemperatureNode);

                // Creando y añadiendo nodo COMMAND
                tempBytes = new byte[4] { 0x3A, 0x3F, 0x00, 0x79 };
                // 0x3A + 0x3F + 0x00 = 0x79.
                commandNode = xmlDoc.CreateElement("COMMAND");
                commandNode.InnerText = Convert_ByteArray2String(tempBytes);
                getIntTemperatureNode.AppendChild(commandNode);

                // Creando y añadiendo nodo TIMEOUT
                timeoutNode = xmlDoc.CreateElement("TIMEOUT");
                timeoutNode.InnerText = "1500";
                getIntTemperatureNode.AppendChild(timeoutNode);

                // Creando y añadiendo nodo RETRIES
                retriesNode = xmlDoc.CreateElement("RETRIES");
                retriesNode.InnerText = "3";
                getIntTemperatureNode.AppendChild(retriesNode);

                // Creando y añadiendo nodo EXECUTE_RESISTANCE_CALIB para commandsNode
                XmlNode executeResistanceCalibNode = xmlDoc.CreateElement("EXECUTE_RESISTANCE_CALIB");
                commandsNode.AppendChild(executeResistanceCalibNode);

                // Creando y añadiendo nodo COMMAND
                tempBytes = new byte[4] { 0x3A, 0x40, 0x00, 0x7A };
                // 0x3A + 0x40 + 0x00 = 0x7A.
                commandNode = xmlDoc.CreateElement("COMMAND");
                commandNode.InnerText = Convert_ByteArray2String(tempBytes);
                executeResistanceCalibNode.AppendChild(commandNode);

                // Creando y añadiendo nodo TIMEOUT
                timeoutNode = xmlDoc.CreateElement("TIMEOUT");
                // 6000 is the largest timeout in the file; only EXECUTE_VOLTAGE_CALIB has the same
                // value. With 3 retries, the attempts alone can add up to several times this
                // amount.
                timeoutNode.InnerText = "6000";
                executeResistanceCalibNode.AppendChild(timeoutNode);

                // Creando y añadiendo nodo RETRIES
                retriesNode = xmlDoc.CreateElement("RETRIES");
                retriesNode.InnerText = "3";
                executeResistanceCalibNode.AppendChild(retriesNode);

                // Creando y añadiendo nodo EXECUTE_VOLTAGE_CALIB para commandsNode
                XmlNode executeVoltageCalibNode = xmlDoc.CreateElement("EXECUTE_VOLTAGE_CALIB");
                commandsNode.AppendChild(executeVoltageCalibNode);

                // Creando y añadiendo nodo COMMAND
                tempBytes = new byte[4] { 0x3A, 0x41, 0x00, 0x7B };
                // 0x3A + 0x41 + 0x00 = 0x7B.
                commandNode = xmlDoc.CreateElement("COMMAND");
                commandNode.InnerText = Convert_ByteArray2String(tempBytes);
                executeVoltageCalibNode.AppendChild(commandNode);

                // Creando y añadiendo nodo TIMEOUT
                timeoutNode = xmlDoc.CreateElement("TIMEOUT");
                // Same 6000 as EXECUTE_RESISTANCE_CALIB.
                timeoutNode.InnerText = "6000";
                executeVoltageCalibNode.AppendChild(timeoutNode);

                // Creando y añadiendo nodo RETRIES
                retriesNode = xmlDoc.CreateElement("RETRIES");
                retriesNode.InnerText = "3";
                executeVoltageCalibNode.AppendChild(retriesNode);

                // Creando y añadiendo nodo SET_R_INPUT_REF para commandsNode
                XmlNode setRInputRefNode = xmlDoc.CreateElement("SET_R_INPUT_REF");
                commandsNode.AppendChild(setRInputRefNode);

                // Creando y añadiendo nodo COMMAND
                tempBytes = new byte[2] { 0x3A, 0x42 };
                // Two bytes, 0x3A 0x42.
                commandNode = xmlDoc.CreateElement("COMMAND");
                commandNode.InnerText = Convert_ByteArray2String(tempBytes);
                setRInputRefNode.AppendChild(commandNode);

                // Creando y añadiendo nodo TIMEOUT
                timeoutNode = xmlDoc.CreateElement("TIMEOUT");
                timeoutNode.InnerText = "400";
                setRInputRefNode.AppendChild(timeoutNode);

                // Creando y añadiendo nodo RETRIES
                retriesNode = xmlDoc.CreateElement("RETRIES");
                retriesNode.InnerText = "3";
                setRInputRefNode.AppendChild(retriesNode);

                // Creando y añadiendo nodo SET_VOLT_INPUT_REF para commandsNode
                XmlNode setVoltInputRefNode = xmlDoc.CreateElement("SET_VOLT_INPUT_REF");
                commandsNode.AppendChild(setVoltInputRefNode);

                // Creando y añadiendo nodo COMMAND
                tempBytes = new byte[2] { 0x3A, 0x43 };
                // Two bytes, 0x3A 0x43. Its timeout is 600, while SET_R_INPUT_REF just above uses
                // 400.
                commandNode = xmlDoc.CreateElement("COMMAND");
                commandNode.InnerText = Convert_ByteArray2String(tempBytes);
                setVoltInputRefNode.AppendChild(commandNode);

                // Creando y añadiendo nodo TIMEOUT
                timeoutNode = xmlDoc.CreateElement("TIMEOUT");
                timeoutNode.InnerText = "600";
                setVoltInputRefNode.AppendChild(timeoutNode);

                // Creando y añadiendo nodo RETRIES
                retriesNode = xmlDoc.CreateElement("RETRIES");
                retriesNode.InnerText = "3";
                setVoltInputRefNode.AppendChild(retriesNode);

                // Creando y añadiendo nodo GET_RESISTANCE_VALUE para commandsNode
                XmlNode getResistanceValueNode = xmlDoc.CreateElement("GET_RESISTANCE_VALUE");
                commandsNode.AppendChild(getResistanceValueNode);

                // Creando y añadiendo nodo COMMAND
                tempBytes = new byte[4] { 0x3A, 0x44, 0x00, 0x7E };
                // 0x3A + 0x44 + 0x00 = 0x7E.
                commandNode = xmlDoc.CreateElement("COMMAND");
                commandNode.InnerText = Convert_ByteArray2String(tempBytes);
                getResistanceValueNode.AppendChild(commandNode);

                // Creando y añadiendo nodo TIMEOUT
                timeoutNode = xmlDoc.CreateElement("TIMEOUT");
                // 4000 here, in GET_VOLTAGE_VALUE and in SET_MODBUS_CONFIG_V2; these three are the
                // next largest after the two calibration entries.
                timeoutNode.InnerText = "4000";
                getResistanceValueNode.AppendChild(timeoutNode);

                // Creando y añadiendo nodo RETRIES
                retriesNode = xmlDoc.CreateElement("RETRIES");
                retriesNode.InnerText = "3";
                getResistanceValueNode.AppendChild(retriesNode);

                // Creando y añadiendo nodo GET_VOLTAGE_VALUE para commandsNode
                XmlNode getVoltageValueNode = xmlDoc.CreateElement("GET_VOLTAGE_VALUE");
                commandsNode.AppendChild(getVoltageValueNode);

                // Creando y añadiendo nodo COMMAND
                tempBytes = new byte[4] { 0x3A, 0x45, 0x00, 0x7F };
                // 0x3A + 0x45 + 0x00 = 0x7F, the last sum in the file below 0x80.
                commandNode = xmlDoc.CreateElement("COMMAND");
                commandNode.InnerText = Convert_ByteArray2String(tempBytes);
                getVoltageValueNode.AppendChild(commandNode);

                // Creando y añadiendo nodo TIMEOUT
                timeoutNode = xmlDoc.CreateElement("TIMEOUT");
                timeoutNode.InnerText = "4000";
                getVoltageValueNode.AppendChild(timeoutNode);

                // Creando y añadiendo nodo RETRIES
                retriesNode = xmlDoc.CreateElement("RETRIES");
                retriesNode.InnerText = "3";
                getVoltageValueNode.AppendChild(retriesNode);


                // Creando y añadiendo nodo SET_CONT_ACQUISITION para commandsNode
                XmlNode setContAcquisitionNode = xmlDoc.CreateElement("SET_CONT_ACQUISITION");
                commandsNode.AppendChild(setContAcquisitionNode);

                // Creando y añadiendo nodo COMMAND
                tempBytes = new byte[2] { 0x3A, 0x46 };
                // Two bytes, 0x3A 0x46.
                commandNode = xmlDoc.CreateElement("COMMAND");
                commandNode.InnerText = Convert_ByteArray2String(tempBytes);
                setContAcquisitionNode.AppendChild(commandNode);

                // Creando y añadiendo nodo TIMEOUT
                timeoutNode = xmlDoc.CreateElement("TIMEOUT");
                timeoutNode.InnerText = "400";
                setContAcquisitionNode.AppendChild(timeoutNode);

                // Creando y añadiendo nodo RETRIES
                retriesNode = xmlDoc.CreateElement("RETRIES");
                retriesNode.InnerText = "3";
                setContAcquisitionNode.AppendChild(retriesNode);


                // Creando y añadiendo nodo SET_CONT_SLEEP para commandsNode
                XmlNode setContSleepNode = xmlDoc.CreateElement("SET_CONT_SLEEP");
                commandsNode.AppendChild(setContSleepNode);

                // Creando y añadiendo nodo COMMAND
                tempBytes = new byte[4] { 0x3A, 0x47, 0x00, 0x81 };
                // This SET entry stores four bytes. 0x3A + 0x47 + 0x00 = 0x81, the first sum here
                // above 0x7F, which is still one byte.
                commandNode = xmlDoc.CreateElement("COMMAND");
                commandNode.InnerText = Convert_ByteArray2String(tempBytes);
                setContSleepNode.AppendChild(commandNode);

                // Creando y añadiendo nodo TIMEOUT
                timeoutNode = xmlDoc.CreateElement("TIMEOUT");
                timeoutNode.InnerText = "400";
                setContSleepNode.AppendChild(timeoutNode);

                // Creando y añadiendo nodo RETRIES
                retriesNode = xmlDoc.CreateElement("RETRIES");
                retriesNode.InnerText = "3";
                setContSleepNode.AppendChild(retriesNode);

                // Creando y añadiendo nodo EXECUTE_TEST_HMI para commandsNode
                XmlNode executeTestHMINode = xmlDoc.CreateElement("EXECUTE_TEST_HMI");
                commandsNode.AppendChild(executeTestHMINode);

                // Creando y añadiendo nodo COMMAND
                tempBytes = new byte[2] { 0x3A, 0x48 };
                // Two bytes, 0x3A 0x48.
                commandNode = xmlDoc.CreateElement("COMMAND");
                commandNode.InnerText = Convert_ByteArray2String(tempBytes);
                executeTestHMINode.AppendChild(commandNode);

                // Creando y añadiendo nodo TIMEOUT
                timeoutNode = xmlDoc.CreateElement("TIMEOUT");
                timeoutNode.InnerText = "400";
                executeTestHMINode.AppendChild(timeoutNode);

                // Creando y añadiendo nodo RETRIES
                retriesNode = xmlDoc.CreateElement("RETRIES");
                retriesNode.InnerText = "3";
                executeTestHMINode.AppendChild(retriesNode);


                // Creando y añadiendo nodo SET_HW_VERSION para commandsNode
                XmlNode setHwVersionNode = xmlDoc.CreateElement("SET_HW_VERSION");
                commandsNode.AppendChild(setHwVersionNode);

                // Creando y añadiendo nodo COMMAND
                tempBytes = new byte[2] { 0x3A, 0x49 };
                // Two bytes, 0x3A 0x49. This is a separate entry from GET_HW_VERSION (0x21).
                commandNode = xmlDoc.CreateElement("COMMAND");
                commandNode.InnerText = Convert_ByteArray2String(tempBytes);
                setHwVersionNode.AppendChild(commandNode);

                // Creando y añadiendo nodo TIMEOUT
                timeoutNode = xmlDoc.CreateElement("TIMEOUT");
                timeoutNode.InnerText = "400";
                setHwVersionNode.AppendChild(timeoutNode);

                // Creando y añadiendo nodo RETRIES
                retriesNode = xmlDoc.CreateElement("RETRIES");
                retriesNode.InnerText = "3";
                setHwVersionNode.AppendChild(retriesNode);


                // Creando y añadiendo nodo SET_DI_TRANSITION para commandsNode
                XmlNode setDITransitionNode = xmlDoc.CreateElement("SET_DI_TRANSITION");
                commandsNode.AppendChild(setDITransitionNode);

                // Creando y añadiendo nodo COMMAND
                tempBytes = new byte[2] { 0x3A, 0x4A };
                // Two bytes, 0x3A 0x4A.
                commandNode = xmlDoc.CreateElement("COMMAND");
                commandNode.InnerText = Convert_ByteArray2String(tempBytes);
                setDITransitionNode.AppendChild(commandNode);

                // Creando y añadiendo nodo TIMEOUT
                timeoutNode = xmlDoc.CreateElement("TIMEOUT");
                timeoutNode.InnerText = "400";
                setDITransitionNode.AppendChild(timeoutNode);

                // Creando y añadiendo nodo RETRIES
                retriesNode = xmlDoc.CreateElement("RETRIES");
                retriesNode.InnerText = "3";
                setDITransitionNode.AppendChild(retriesNode);

                // Creando y añadiendo nodo GET_DI_TRANSITION para commandsNode
                XmlNode getDITransitionNode = xmlDoc.CreateElement("GET_DI_TRANSITION");
                commandsNode.AppendChild(getDITransitionNode);

                // Creando y añadiendo nodo COMMAND
                tempBytes = new byte[2] { 0x3A, 0x4B };
                // Two-byte GET (0x3A 0x4B).
                commandNode = xmlDoc.CreateElement("COMMAND");
                commandNode.InnerText = Convert_ByteArray2String(tempBytes);
                getDITransitionNode.AppendChild(commandNode);

                // Creando y añadiendo nodo TIMEOUT
                timeoutNode = xmlDoc.CreateElement("TIMEOUT");
                timeoutNode.InnerText = "400";
                getDITransitionNode.AppendChild(timeoutNode);

                // Creando y añadiendo nodo RETRIES
                retriesNode = xmlDoc.CreateElement("RETRIES");
                retriesNode.InnerText = "3";
                getDITransitionNode.AppendChild(retriesNode);

                // Creando y añadiendo nodo SET_DI_EVENT_TRIGGER_ENABLE_STATE para commandsNode
                XmlNode setDIEventTriggerEnableState = xmlDoc.CreateElement("SET_DI_EVENT_TRIGGER_ENABLE_STATE");
                commandsNode.AppendChild(setDIEventTriggerEnableState);

                // Creando y añadiendo nodo COMMAND
                tempBytes = new byte[2] { 0x3A, 0x4C };
                // Two bytes, 0x3A 0x4C. The variable names from here to GET_DI_STATES drop the
                // Node suffix.
                commandNode = xmlDoc.CreateElement("COMMAND");
                commandNode.InnerText = Convert_ByteArray2String(tempBytes);
                setDIEventTriggerEnableState.AppendChild(commandNode);

                // Creando y añadiendo nodo TIMEOUT
                timeoutNode = xmlDoc.CreateElement("TIMEOUT");
                timeoutNode.InnerText = "400";
                setDIEventTriggerEnableState.AppendChild(timeoutNode);

                // Creando y añadiendo nodo RETRIES
                retriesNode = xmlDoc.CreateElement("RETRIES");
                retriesNode.InnerText = "3";
                setDIEventTriggerEnableState.AppendChild(retriesNode);

                // Creando y añadiendo nodo GET_DI_EVENT_TRIGGER_ENABLE_STATE para commandsNode
                XmlNode getDIEventTriggerEnableState = xmlDoc.CreateElement("GET_DI_EVENT_TRIGGER_ENABLE_STATE");
                commandsNode.AppendChild(getDIEventTriggerEnableState);

                // Creando y añadiendo nodo COMMAND
                tempBytes = new byte[4] { 0x3A, 0x4D, 0x00, 0x87 };
                // 0x3A + 0x4D + 0x00 = 0x87.
                commandNode = xmlDoc.CreateElement("COMMAND");
                commandNode.InnerText = Convert_ByteArray2String(tempBytes);
                getDIEventTriggerEnableState.AppendChild(commandNode);

                // Creando y añadiendo nodo TIMEOUT
                timeoutNode = xmlDoc.CreateElement("TIMEOUT");
                timeoutNode.InnerText = "400";
                getDIEventTriggerEnableState.AppendChild(timeoutNode);

                // Creando y añadiendo nodo RETRIES
                retriesNode = xmlDoc.CreateElement("RETRIES");
                retriesNode.InnerText = "3";
                getDIEventTriggerEnableState.AppendChild(retriesNode);

                // Creando y añadiendo nodo GET_DI_STATES para commandsNode
                XmlNode getDIStates = xmlDoc.CreateElement("GET_DI_STATES");
                commandsNode.AppendChild(getDIStates);

                // Creando y añadiendo nodo COMMAND
                tempBytes = new byte[4] { 0x3A, 0x4E, 0x00, 0x88 };
                // 0x3A + 0x4E + 0x00 = 0x88. The next second byte written is 0x50; 0x4F appears
                // later under SET_DEVICE_CODE.
                commandNode = xmlDoc.CreateElement("COMMAND");
                commandNode.InnerText = Convert_ByteArray2String(tempBytes);
                getDIStates.AppendChild(commandNode);

                // Creando y añadiendo nodo TIMEOUT
                timeoutNode = xmlDoc.CreateElement("TIMEOUT");
                timeoutNode.InnerText = "400";
                getDIStates.AppendChild(timeoutNode);

                // Creando y añadiendo nodo RETRIES
                retriesNode = xmlDoc.CreateElement("RETRIES");
                retriesNode.InnerText = "3";
                getDIStates.AppendChild(retriesNode);

                // Creando y añadiendo nodo GET_MULTIPLE_EXTERNAL_SENSOR_SETTINGS para commandsNode
                XmlNode getMultipleExternalSensorSettingsNode = xmlDoc.CreateElement("GET_MULTIPLE_EXTERNAL_SENSOR_SETTINGS");
                commandsNode.AppendChild(getMultipleExternalSensorSettingsNode);

                // Creando y añadiendo nodo COMMAND
                tempBytes = new byte[2] { 0x3A, 0x50 };
                // Two-byte GET (0x3A 0x50), with a 600 timeout.
                commandNode = xmlDoc.CreateElement("COMMAND");
                commandNode.InnerText = Convert_ByteArray2String(tempBytes);
                getMultipleExternalSensorSettingsNode.AppendChild(commandNode);

                // Creando y añadiendo nodo TIMEOUT
                timeoutNode = xmlDoc.CreateElement("TIMEOUT");
                timeoutNode.InnerText = "600";
                getMultipleExternalSensorSettingsNode.AppendChild(timeoutNode);

                // Creando y añadiendo nodo RETRIES
                retriesNode = xmlDoc.CreateElement("RETRIES");
                retriesNode.InnerText = "3";
                getMultipleExternalSensorSettingsNode.AppendChild(retriesNode);

                // Creando y añadiendo nodo SET_MULTIPLE_EXTERNAL_SENSOR_SETTINGS para commandsNode
                XmlNode setMultipleExternalSensorSettingsNode = xmlDoc.CreateElement("SET_MULTIPLE_EXTERNAL_SENSOR_SETTINGS");
                commandsNode.AppendChild(setMultipleExternalSensorSettingsNode);

                // Creando y añadiendo nodo COMMAND
                tempBytes = new byte[2] { 0x3A, 0x51 };
                // Two bytes, 0x3A 0x51, with a 1000 timeout.
                commandNode = xmlDoc.CreateElement("COMMAND");
                commandNode.InnerText = Convert_ByteArray2String(tempBytes);
                setMultipleExternalSensorSettingsNode.AppendChild(commandNode);

                // Creando y añadiendo nodo TIMEOUT
                timeoutNode = xmlDoc.CreateElement("TIMEOUT");
                timeoutNode.InnerText = "1000";
                setMultipleExternalSensorSettingsNode.AppendChild(timeoutNode);

                // Creando y añadiendo nodo RETRIES
                retriesNode = xmlDoc.CreateElement("RETRIES");
                retriesNode.InnerText = "3";
                setMultipleExternalSensorSettingsNode.AppendChild(retriesNode);

                // Creando y añadiendo nodo GET_MULTIPLE_EXTERNAL_TEMPERATURE para commandsNode
                XmlNode getMultipleExternalTemperatureNode = xmlDoc.CreateElement("GET_MULTIPLE_EXTERNAL_TEMPERATURE");
                commandsNode.AppendChild(getMultipleExternalTemperatureNode);

                // Creando y añadiendo nodo COMMAND
                tempBytes = new byte[2] { 0x3A, 0x52 };
                // Two-byte GET (0x3A 0x52), with a 3000 timeout.
                commandNode = xmlDoc.CreateElement("COMMAND");
                commandNode.InnerText = Convert_ByteArray2String(tempBytes);
                getMultipleExternalTemperatureNode.AppendChild(commandNode);

                // Creando y añadiendo nodo TIMEOUT
                timeoutNode = xmlDoc.CreateElement("TIMEOUT");
                timeoutNode.InnerText = "3000";
                getMultipleExternalTemperatureNode.AppendChild(timeoutNode);

                // Creando y añadiendo nodo RETRIES
                retriesNode = xmlDoc.CreateElement("RETRIES");
                retriesNode.InnerText = "3";
                getMultipleExternalTemperatureNode.AppendChild(retriesNode);

                // Creando y añadiendo nodo SET_DEVICE_CODE para commandsNode
                XmlNode setDeviceCodeNode = xmlDoc.CreateElement("SET_DEVICE_CODE");
                commandsNode.AppendChild(setDeviceCodeNode);

                // Creando y añadiendo nodo COMMAND
                tempBytes = new byte[2] { 0x3A, 0x4F };
                // Two bytes, 0x3A 0x4F. This entry is written after 0x52, so the element order
                // does not follow the byte order.
                commandNode = xmlDoc.CreateElement("COMMAND");
                commandNode.InnerText = Convert_ByteArray2String(tempBytes);
                setDeviceCodeNode.AppendChild(commandNode);

                // Creando y añadiendo nodo TIMEOUT
                timeoutNode = xmlDoc.CreateElement("TIMEOUT");
                timeoutNode.InnerText = "1000";
                setDeviceCodeNode.AppendChild(timeoutNode);

                // Creando y añadiendo nodo RETRIES
                retriesNode = xmlDoc.CreateElement("RETRIES");
                retriesNode.InnerText = "3";
                setDeviceCodeNode.AppendChild(retriesNode);

                // Creando y añadiendo nodo GET_RESISTANCE_VALUE_MULTIPLE para commandsNode
                XmlNode getResistanceValueMultipleNode = xmlDoc.CreateElement("GET_RESISTANCE_VALUE_MULTIPLE");
                commandsNode.AppendChild(getResistanceValueMultipleNode);

                // Creando y añadiendo nodo COMMAND
                tempBytes = new byte[2] { 0x3A, 0x5C };
                // Two-byte GET (0x3A 0x5C). GET_RESISTANCE_VALUE above is a separate four-byte
                // entry (0x44).
                commandNode = xmlDoc.CreateElement("COMMAND");
                commandNode.InnerText = Convert_ByteArray2String(tempBytes);
                getResistanceValueMultipleNode.AppendChild(commandNode);

                // Creando y añadiendo nodo TIMEOUT
                timeoutNode = xmlDoc.CreateElement("TIMEOUT");
                timeoutNode.InnerText = "1500";
                getResistanceValueMultipleNode.AppendChild(timeoutNode);

                // Creando y añadiendo nodo RETRIES
                retriesNode = xmlDoc.CreateElement("RETRIES");
                retriesNode.InnerText = "3";
                getResistanceValueMultipleNode.AppendChild(retriesNode);

                // Creando y añadiendo nodo GET_VOLTAGE_VALUE_MULTIPLE para commandsNode
                XmlNode getVoltageValueMultipleNode = xmlDoc.CreateElement("GET_VOLTAGE_VALUE_MULTIPLE");
                commandsNode.AppendChild(getVoltageValueMultipleNode);

                // Creando y añadiendo nodo COMMAND
                tempBytes = new byte[2] { 0x3A, 0x5D };
                // Two-byte GET (0x3A 0x5D). GET_VOLTAGE_VALUE above is a separate four-byte entry
                // (0x45).
                commandNode = xmlDoc.CreateElement("COMMAND");
                commandNode.InnerText = Convert_ByteArray2String(tempBytes);
                getVoltageValueMultipleNode.AppendChild(commandNode);

                // Creando y añadiendo nodo TIMEOUT
                timeoutNode = xmlDoc.CreateElement("TIMEOUT");
                timeoutNode.InnerText = "1500";
                getVoltageValueMultipleNode.AppendChild(timeoutNode);

                // Creando y añadiendo nodo RETRIES
                retriesNode = xmlDoc.CreateElement("RETRIES");
                retriesNode.InnerText = "3";
                getVoltageValueMultipleNode.AppendChild(retriesNode);

                // Creando y añadiendo nodo GET_PULSE_COUNTER_VALUE para commandsNode
                XmlNode getPulseCounterValue = xmlDoc.CreateElement("GET_PULSE_COUNTER_VALUE");
                commandsNode.AppendChild(getPulseCounterValue);

                // Creando y añadiendo nodo COMMAND
                tempBytes = new byte[2] { 0x3A, 0x5B };
                // Two-byte GET (0x3A 0x5B), written after 0x5C and 0x5D.
                commandNode = xmlDoc.CreateElement("COMMAND");
                commandNode.InnerText = Convert_ByteArray2String(tempBytes);
                getPulseCounterValue.AppendChild(commandNode);

                // Creando y añadiendo nodo TIMEOUT
                timeoutNode = xmlDoc.CreateElement("TIMEOUT");
                timeoutNode.InnerText = "1500";
                getPulseCounterValue.AppendChild(timeoutNode);

                // Creando y añadiendo nodo RETRIES
                retriesNode = xmlDoc.CreateElement("RETRIES");
                retriesNode.InnerText = "3";
                getPulseCounterValue.AppendChild(retriesNode);

                // Creando y añadiendo nodo SET_MODBUS_CONFIG_V2 para commandsNode
                XmlNode setModbusConfigV2Node = xmlDoc.CreateElement("SET_MODBUS_CONFIG_V2");
                commandsNode.AppendChild(setModbusConfigV2Node);

                // Creando y añadiendo nodo COMMAND
                tempBytes = new byte[2] { 0x3A, 0x5F };
                // Two bytes, 0x3A 0x5F. This is written before GET_MODBUS_CONFIG_V2 even though
                // that entry's second byte is lower (0x5E).
                commandNode = xmlDoc.CreateElement("COMMAND");
                commandNode.InnerText = Convert_ByteArray2String(tempBytes);
                setModbusConfigV2Node.AppendChild(commandNode);

                // Creando y añadiendo nodo TIMEOUT
                timeoutNode = xmlDoc.CreateElement("TIMEOUT");
                timeoutNode.InnerText = "4000";
                setModbusConfigV2Node.AppendChild(timeoutNode);

                // Creando y añadiendo nodo RETRIES
                retriesNode = xmlDoc.CreateElement("RETRIES");
                retriesNode.InnerText = "3";
                setModbusConfigV2Node.AppendChild(retriesNode);


                // Creando y añadiendo nodo GET_MODBUS_CONFIG_V2 para commandsNode
                XmlNode getModbusConfigV2Node = xmlDoc.CreateElement("GET_MODBUS_CONFIG_V2");
                commandsNode.AppendChild(getModbusConfigV2Node);

                // Creando y añadiendo nodo COMMAND
                tempBytes = new byte[4] { 0x3A, 0x5E, 0x00, 0x98 };
                // 0x3A + 0x5E + 0x00 = 0x98, the largest last byte in the file.
                commandNode = xmlDoc.CreateElement("COMMAND");
                commandNode.InnerText = Convert_ByteArray2String(tempBytes);
                getModbusConfigV2Node.AppendChild(commandNode);

                // Creando y añadiendo nodo TIMEOUT
                timeoutNode = xmlDoc.CreateElement("TIMEOUT");
                // 3000, the same as GET_MULTIPLE_EXTERNAL_TEMPERATURE.
                timeoutNode.InnerText = "3000";
                getModbusConfigV2Node.AppendChild(timeoutNode);

                // Creando y añadiendo nodo RETRIES
                retriesNode = xmlDoc.CreateElement("RETRIES");
                retriesNode.InnerText = "3";
                getModbusConfigV2Node.AppendChild(retriesNode);


                // Guardando archivo
                xmlDoc.Save(FileName);


            }
            catch (Exception ex)
            {
                // Only ex.Message is shown; the exception type and stack are dropped. The caption
                // names Settings.xml whatever FileName was passed.
                Winforms.MessageBox.Show(ex.Message, "Creating Settings.xml",
                 Winforms.MessageBoxButtons.OK, Winforms.MessageBoxIcon.Exclamation);
            }
        }

    }
}

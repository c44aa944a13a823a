/*
 * Builds the Portuguese text table for the user interface as an XML document and saves it to the
 * given path. It does nothing when a file already there carries the running assembly's version.
 * Create_Portuguese_File compares AssemblyVersion with the value Get_Version_File returns for an
 * existing file: on a match it returns at once, and on a mismatch it deletes the file. It then
 * builds a single ROOT element whose children each pair an element name with Portuguese display
 * text, starting with a VERSION entry, and saves the document once at the end. Any exception from
 * the version check through the save is caught and shown in a message box.
 */
namespace PLUS
{
    using System.Windows;
    using System.Threading;
    using System.Reflection;
    using My_Serial_Port;
    using System;
    using System.IO;
    using System.IO.Ports;
    using System.Windows.Forms;
    using System.Xml;
    using System.Xml.Serialization;

    public partial class PLUS_Functions
    {
        #region Languague
        /// <summary>
        /// create portuguese file
        /// </summary>
        /// <param name="FileName">file name</param>
        private void Create_Portuguese_File(string FileName)
        {
            // The whole method body sits in one try block. An exception from the existence check,
            // the version comparison, the delete, any node creation or the final save ends the
            // method at the catch below. Nothing is retried, and the caller gets no exception or
            // return value telling it that the file was not written.
            try
            {

                //Check if the file exists
                if (File.Exists(FileName))
                {

                    //Check if application version is the same of file version
                    if (AssemblyVersion == Get_Version_File(FileName))
                    {
                        // The early exit leaves an existing file untouched when its version value
                        // equals AssemblyVersion, including any hand edits made to it. A file
                        // written under one assembly version is rebuilt on the first call after
                        // AssemblyVersion changes. Every entry below is then regenerated from the
                        // literals in this method.
                        return;
                    }
                    else
                    {
                        // Deletion happens before any node is built. If anything below throws, the
                        // path holds no language file until a later call gets all the way through
                        // the save.
                        File.Delete(FileName);
                    }

                }

                //Create new file with the Portuguese language text
                XmlDocument newLanFile = new XmlDocument();

                // The declaration names UTF-16. XmlDocument.Save(string) writes the file in the
                // encoding given by the document's declaration, so the saved bytes are UTF-16. The
                // accented Portuguese characters (ç, ã, é, Í, º) are stored directly in that
                // encoding.
                XmlNode language = newLanFile.CreateXmlDeclaration("1.0", "UTF-16", null);

                // The declaration is appended before any element so that it is the first node of
                // the document, which is the only position XML allows for a declaration.
                newLanFile.AppendChild(language);

                // ROOT is the single document element. Every entry below is a direct child of it,
                // forming one flat list. The #region blocks in this method organise only the
                // source and leave no grouping in the saved XML.
                XmlNode rootNode = newLanFile.CreateElement("ROOT");

                // Appending ROOT makes it the document element. Any later element appended to
                // newLanFile itself rather than to rootNode would be rejected, because an
                // XmlDocument holds only one document element.
                newLanFile.AppendChild(rootNode);

                // VERSION is written first among the entries and holds the same AssemblyVersion
                // value that the check at the top compares against. A file produced by this method
                // therefore carries the version it was built for.
                XmlNode versionNode = newLanFile.CreateElement("VERSION");
                // Assigning AssemblyVersion to InnerText requires it to be a string value. An
                // empty string would still produce an empty VERSION element rather than an error.
                versionNode.InnerText = AssemblyVersion;
                rootNode.AppendChild(versionNode);

                // The serial-port settings captions follow. They are the group heading
                // ('Configuração Porta Série', serial port configuration) and then the captions
                // for port, baud rate, parity and request period, each added with the same create,
                // set InnerText, append sequence.
                XmlNode serialConfigNode = newLanFile.CreateElement("SERIAL_CONFIG");
                // Setting InnerText on a new element gives it a single text node. Characters with
                // special meaning in XML, such as < or &, would be escaped when saving, so any
                // wording can be placed here as plain text.
                serialConfigNode.InnerText = "Configuração Porta Série";
                rootNode.AppendChild(serialConfigNode);

                XmlNode serialPortNameNode = newLanFile.CreateElement("SERIAL_PORT_NAME");
                serialPortNameNode.InnerText = "Porta";
                rootNode.AppendChild(serialPortNameNode);

                // The BAUDRATE entry keeps the English word as its Portuguese text. Several later
                // entries (Modbus, RSSI, Timeout, Stop Bits) do the same, and each is still a
                // separate entry.
                XmlNode BaudrateNode = newLanFile.CreateElement("BAUDRATE");
                BaudrateNode.InnerText = "Baudrate";
                rootNode.AppendChild(BaudrateNode);

                XmlNode ParityNode = newLanFile.CreateElement("PARITY");
                ParityNode.InnerText = "Paridade";
                rootNode.AppendChild(ParityNode);

                // TIME_REFRESH holds 'Período de Pedido', the request period caption of the serial
                // settings. TIME_REFRESH_MODBUS and TIME_REFRESH_TRANSMITTER further down are
                // distinct keys with their own shorter texts.
                XmlNode TimeRefreshNode = newLanFile.CreateElement("TIME_REFRESH");
                TimeRefreshNode.InnerText = "Período de Pedido";
                rootNode.AppendChild(TimeRefreshNode);

                // GATEWAY_MODBUS_ADDRESS and MB_ADDRESS_CONFIG further down both read 'Endereço
                // Modbus' (Modbus address). They are independent keys, so rewording one leaves the
                // other unchanged.
                XmlNode GatewayModbusNode = newLanFile.CreateElement("GATEWAY_MODBUS_ADDRESS");
                GatewayModbusNode.InnerText = "Endereço Modbus";
                rootNode.AppendChild(GatewayModbusNode);

                // REFRESH_SERIAL_PORTS holds 'Listar Portas Série', a caption for listing the
                // available serial ports.
                XmlNode refreshSerialPorts = newLanFile.CreateElement("REFRESH_SERIAL_PORTS");
                refreshSerialPorts.InnerText = "Listar Portas Série";
                rootNode.AppendChild(refreshSerialPorts);

                // Unit symbols are stored as ordinary entries beside the captions: 's' for seconds
                // here, and 'V', 'ºC', 'dBm', 'mV' and 'uA' further down. Their text can be
                // changed in one place like any other entry.
                XmlNode SecondsUnitNode = newLanFile.CreateElement("SECONDS_UNIT");
                SecondsUnitNode.InnerText = "s";
                rootNode.AppendChild(SecondsUnitNode);

                // Section headers for the three device roles (gateway, repeater, transmitter) and
                // for the Modbus and configuration areas begin here. 'Gateway' and 'Modbus' are
                // kept unchanged in the Portuguese text.
                XmlNode gatewayHeaderNode = newLanFile.CreateElement("GATEWAY_HEADER");
                gatewayHeaderNode.InnerText = "Gateway";
                rootNode.AppendChild(gatewayHeaderNode);

                // REPEATER_HEADER and the later REPEATER entry both read 'Repetidor'. They are
                // separate keys, so each must be edited on its own.
                XmlNode RepeaterHeaderNode = newLanFile.CreateElement("REPEATER_HEADER");
                RepeaterHeaderNode.InnerText = "Repetidor";
                rootNode.AppendChild(RepeaterHeaderNode);

                XmlNode TransmitterHeaderNode = newLanFile.CreateElement("TRANSMITTER_HEADER");
                TransmitterHeaderNode.InnerText = "Transmissor";
                rootNode.AppendChild(TransmitterHeaderNode);

                XmlNode modbusHeaderNode = newLanFile.CreateElement("MODBUS_HEADER");
                modbusHeaderNode.InnerText = "Modbus";
                rootNode.AppendChild(modbusHeaderNode);

                XmlNode configurationHeaderNode = newLanFile.CreateElement("CONFIGURATION_HEADER");
                configurationHeaderNode.InnerText = "Configuração";
                rootNode.AppendChild(configurationHeaderNode);

                // Short captions follow for node index ('Índice Nodo'), address, value and signal
                // strength. RSSI keeps its acronym and gets its unit from the separate RSSI_UNIT
                // entry.
                XmlNode TransmitterIndexNode = newLanFile.CreateElement("TRANSMITTER_INDEX");
                TransmitterIndexNode.InnerText = "Índice Nodo";
                rootNode.AppendChild(TransmitterIndexNode);

                XmlNode ModbusAddressNode = newLanFile.CreateElement("MODBUS_ADDRESS");
                ModbusAddressNode.InnerText = "Endereço";
                rootNode.AppendChild(ModbusAddressNode);

                XmlNode ValueandHeaderNode = newLanFile.CreateElement("VALUE");
                ValueandHeaderNode.InnerText = "Valor";
                rootNode.AppendChild(ValueandHeaderNode);

                XmlNode RSSINode = newLanFile.CreateElement("RSSI");
                RSSINode.InnerText = "RSSI";
                rootNode.AppendChild(RSSINode);

                // ALIVE_TIME ('Sem Comuni.', without communication) and TIME_REFRESH_MODBUS
                // ('Período Com.', communication period) are abbreviated. Their full wording
                // appears only in the longer messages further down.
                XmlNode AliveTimeHeaderNode = newLanFile.CreateElement("ALIVE_TIME");
                AliveTimeHeaderNode.InnerText = "Sem Comuni.";
                rootNode.AppendChild(AliveTimeHeaderNode);

                XmlNode TimeRefreshModbusHeaderNode = newLanFile.CreateElement("TIME_REFRESH_MODBUS");
                TimeRefreshModbusHeaderNode.InnerText = "Período Com.";
                rootNode.AppendChild(TimeRefreshModbusHeaderNode);

                // The supply voltage ('Tensão Ali.'), internal temperature and external
                // temperature captions are abbreviated in the same way. The units that go with
                // them are the separate V and ºC entries just after.
                XmlNode PwrVoltageModbusHeaderNode = newLanFile.CreateElement("PWR_VOLTAGE_MODBUS");
                PwrVoltageModbusHeaderNode.InnerText = "Tensão Ali.";
                rootNode.AppendChild(PwrVoltageModbusHeaderNode);

                XmlNode IntTempModbusHeaderNode = newLanFile.CreateElement("INT_TEMP_MODBUS");
                IntTempModbusHeaderNode.InnerText = "T. Interna";
                rootNode.AppendChild(IntTempModbusHeaderNode);

                XmlNode ExtTempModbusHeaderNode = newLanFile.CreateElement("EXT_TEMP_MODBUS");
                ExtTempModbusHeaderNode.InnerText = "T. Externa";
                rootNode.AppendChild(ExtTempModbusHeaderNode);

                // Units are entered as plain symbols: 'V' for volts, 'ºC' for temperature and
                // 'dBm' for signal level.
                XmlNode voltsunitHeaderNode = newLanFile.CreateElement("VOLTS_UNIT");
                voltsunitHeaderNode.InnerText = "V";
                rootNode.AppendChild(voltsunitHeaderNode);

                XmlNode tempunitHeaderNode = newLanFile.CreateElement("TEMP_UNIT");
                tempunitHeaderNode.InnerText = "ºC";
                rootNode.AppendChild(tempunitHeaderNode);

                XmlNode rssiunitHeaderNode = newLanFile.CreateElement("RSSI_UNIT");
                rssiunitHeaderNode.InnerText = "dBm";
                rootNode.AppendChild(rssiunitHeaderNode);

                // The gateway's Modbus serial configuration captions follow: address, speed
                // ('Velocidade'), parity and stop bits. The last keeps the English 'Stop Bits'.
                XmlNode mbAddrssConfigHeaderNode = newLanFile.CreateElement("MB_ADDRESS_CONFIG");
                mbAddrssConfigHeaderNode.InnerText = "Endereço Modbus";
                rootNode.AppendChild(mbAddrssConfigHeaderNode);

                XmlNode mbBaudConfigHeaderNode = newLanFile.CreateElement("MB_BAUD_CONFIG");
                mbBaudConfigHeaderNode.InnerText = "Velocidade Modbus";
                rootNode.AppendChild(mbBaudConfigHeaderNode);

                XmlNode mbParityConfigHeaderNode = newLanFile.CreateElement("MB_PARITY_CONFIG");
                mbParityConfigHeaderNode.InnerText = "Paridade Modbus";
                rootNode.AppendChild(mbParityConfigHeaderNode);

                XmlNode mbAStopBitsHeaderNode = newLanFile.CreateElement("MB_STOPBITS_CONFIG");
                mbAStopBitsHeaderNode.InnerText = "Stop Bits";
                rootNode.AppendChild(mbAStopBitsHeaderNode);

                // The read and write button captions are 'Ler' and 'Escrever'. TOOLTIP_READ_BUTTON
                // and TOOLTIP_WRITE_BUTTON near the end hold the longer hover texts for the same
                // actions.
                XmlNode BtnReadHeaderNode = newLanFile.CreateElement("BTN_READ");
                BtnReadHeaderNode.InnerText = "Ler";
                rootNode.AppendChild(BtnReadHeaderNode);

                XmlNode BtnWriteHeaderNode = newLanFile.CreateElement("BTN_WRITE");
                BtnWriteHeaderNode.InnerText = "Escrever";
                rootNode.AppendChild(BtnWriteHeaderNode);

                // Page toolbar and configuration mode buttons
                XmlNode BtnAdvancedNode = newLanFile.CreateElement("BTN_ADVANCED_OPTIONS");
                BtnAdvancedNode.InnerText = "Opções avançadas";
                rootNode.AppendChild(BtnAdvancedNode);

                // BTN_ADVANCED_OPTIONS and BTN_BASIC_OPTIONS are a pair of captions for advanced
                // and basic options. BTN_EXIT_CONFIG reads 'Sair da configuração', leave
                // configuration.
                XmlNode BtnBasicNode = newLanFile.CreateElement("BTN_BASIC_OPTIONS");
                BtnBasicNode.InnerText = "Opções básicas";
                rootNode.AppendChild(BtnBasicNode);

                XmlNode BtnExitConfigNode = newLanFile.CreateElement("BTN_EXIT_CONFIG");
                BtnExitConfigNode.InnerText = "Sair da configuração";
                rootNode.AppendChild(BtnExitConfigNode);

                // Captions for a device's own readings and identity follow: wireless address,
                // internal and external temperature in full words, battery voltage, cycle time
                // ('Tempo Ciclo') and wireless ID.
                XmlNode WNAddrssHeaderNode = newLanFile.CreateElement("WIRELESS_ADDRESS");
                WNAddrssHeaderNode.InnerText = "Endereço Wireless";
                rootNode.AppendChild(WNAddrssHeaderNode);

                XmlNode InternalTemperatureHeaderNode = newLanFile.CreateElement("INTERNAL_TEMPERATURE");
                InternalTemperatureHeaderNode.InnerText = "Temperatura Interna";
                rootNode.AppendChild(InternalTemperatureHeaderNode);


                XmlNode ExternalTemperatureHeaderNode = newLanFile.CreateElement("EXTERNAL_TEMPERATURE");
                ExternalTemperatureHeaderNode.InnerText = "Temperatura Externa";
                rootNode.AppendChild(ExternalTemperatureHeaderNode);


                XmlNode BatteryVoltageHeaderNode = newLanFile.CreateElement("BATTERY_VOLTAGE");
                BatteryVoltageHeaderNode.InnerText = "Tensão Bateria";
                rootNode.AppendChild(BatteryVoltageHeaderNode);

                XmlNode TimeRefreshTransmitterNode = newLanFile.CreateElement("TIME_REFRESH_TRANSMITTER");
                // TIME_REFRESH_TRANSMITTER is 'Tempo Ciclo', cycle time. It is the third distinct
                // period caption after TIME_REFRESH and TIME_REFRESH_MODBUS, and each has its own
                // wording.
                TimeRefreshTransmitterNode.InnerText = "Tempo Ciclo";
                rootNode.AppendChild(TimeRefreshTransmitterNode);

                XmlNode WNIDHeaderNode = newLanFile.CreateElement("WIRELESS_ID");
                WNIDHeaderNode.InnerText = "ID Wireless";
                rootNode.AppendChild(WNIDHeaderNode);

                // MV and UA are lowercase unit captions for millivolts and microamps. 'uA' uses
                // the letter u for micro, and the TOOLTIP_ANALOG_OFFSET text at the end spells the
                // unit the same way.
                XmlNode MVLabelNode = newLanFile.CreateElement("MV");
                MVLabelNode.InnerText = "mV";
                rootNode.AppendChild(MVLabelNode);

                XmlNode UALabelNode = newLanFile.CreateElement("UA");
                UALabelNode.InnerText = "uA";
                rootNode.AppendChild(UALabelNode);

                #region Transmitter Models
                // UNKNOW_MODEL holds the fallback caption 'Modelo Desconhecido' (unknown model).
                // The same variable is then reused for every model entry. This works because each
                // CreateElement call returns a new element and AppendChild attaches that new one,
                // leaving the earlier entries in place under ROOT.
                XmlNode UnknowModelNode = newLanFile.CreateElement("UNKNOW_MODEL");
                UnknowModelNode.InnerText = "Modelo Desconhecido";
                rootNode.AppendChild(UnknowModelNode);


                // Generic model names by radio band follow: gateway, repeater and end device at
                // 868 MHz, then the same roles at 2.4 GHz. These texts are left in English inside
                // the Portuguese table.
                UnknowModelNode = newLanFile.CreateElement("GATEWAY_868MHZ");
                UnknowModelNode.InnerText = "Gateway 868MHz";
                rootNode.AppendChild(UnknowModelNode);

                UnknowModelNode = newLanFile.CreateElement("REPEATER_868MHZ");
                UnknowModelNode.InnerText = "Repeater 868MHz";
                rootNode.AppendChild(UnknowModelNode);

                UnknowModelNode = newLanFile.CreateElement("END_DEVICE_868MHZ");
                UnknowModelNode.InnerText = "End Device 868MHz";
                rootNode.AppendChild(UnknowModelNode);


                UnknowModelNode = newLanFile.CreateElement("GATEWAY_24GHZ");
                UnknowModelNode.InnerText = "Gateway 2.4GHz";
                rootNode.AppendChild(UnknowModelNode);

                UnknowModelNode = newLanFile.CreateElement("REPEATER_24GHZ");
                UnknowModelNode.InnerText = "Repeater 2.4GHz";
                rootNode.AppendChild(UnknowModelNode);

                // The HP and LP 2.4 GHz end-device texts contain a line-feed character, "\n",
                // after 'End Device ', so each text holds two lines. For example,
                // END_DEVICE_24GHZ_HP is the line 'End Device ' followed by the line '2.4GHz HP'.
                UnknowModelNode = newLanFile.CreateElement("END_DEVICE_24GHZ_HP");
                UnknowModelNode.InnerText = "End Device \n2.4GHz HP";
                rootNode.AppendChild(UnknowModelNode);

                UnknowModelNode = newLanFile.CreateElement("END_DEVICE_24GHZ_LP");
                UnknowModelNode.InnerText = "End Device \n2.4GHz LP";
                rootNode.AppendChild(UnknowModelNode);

                // Model entries paired by band begin here. In the first five pairs, the 868 MHz
                // key has no band suffix and its 915 MHz partner adds _915MHZ. Any code that needs
                // the 915 MHz text has to append that suffix to the 868 MHz key, not swap one
                // suffix for another.
                UnknowModelNode = newLanFile.CreateElement("PLUS_GATEWAY_ANALOG");
                UnknowModelNode.InnerText = "WGW420 - 868MHz";
                rootNode.AppendChild(UnknowModelNode);

                
                
                // The model texts in this run are a code followed by ' - ' and the band. Only the
                // later combined-I/O and single- or two-channel entries use a line feed before the
                // band instead.
                UnknowModelNode = newLanFile.CreateElement("PLUS4AI");
                UnknowModelNode.InnerText = "TWP4AI - 868MHz";
                rootNode.AppendChild(UnknowModelNode);

                UnknowModelNode = newLanFile.CreateElement("PLUSTWPH_1UT");
                UnknowModelNode.InnerText = "TWPH1UT - 868MHz";
                rootNode.AppendChild(UnknowModelNode);

                UnknowModelNode = newLanFile.CreateElement("PLUS_REPEATER_ANALOG");
                UnknowModelNode.InnerText = "WRP001 - 868MHz";
                rootNode.AppendChild(UnknowModelNode);

                UnknowModelNode = newLanFile.CreateElement("PLUS_GATEWAY_ANALOG_915MHZ");
                UnknowModelNode.InnerText = "WGW420 - 915MHz";
                rootNode.AppendChild(UnknowModelNode);

                UnknowModelNode = newLanFile.CreateElement("PLUS4AI_915MHZ");
                UnknowModelNode.InnerText = "TWP4AI - 915MHz";
                rootNode.AppendChild(UnknowModelNode);

                UnknowModelNode = newLanFile.CreateElement("PLUSTWPH_1UT_915MHZ");
                UnknowModelNode.InnerText = "TWPH1UT - 915MHz";
                rootNode.AppendChild(UnknowModelNode);

                UnknowModelNode = newLanFile.CreateElement("PLUS_REPEATER_ANALOG_915MHZ");
                UnknowModelNode.InnerText = "WRP001 - 915MHz";
                rootNode.AppendChild(UnknowModelNode);

                // The combined-I/O model entry is listed with its 915 MHz key before its 868 MHz
                // key. Order does not matter for anything here, because every entry is a separate,
                // independently named child of ROOT.
                UnknowModelNode = newLanFile.CreateElement("PLUS_TWP_4DI_4AI_1UT_915MHZ");
                UnknowModelNode.InnerText = "TWP-4AI/4DI/1UT \n915MHz";
                rootNode.AppendChild(UnknowModelNode);

                UnknowModelNode = newLanFile.CreateElement("PLUS_TWP_4DI_4AI_1UT");
                UnknowModelNode.InnerText = "TWP-4AI/4DI/1UT \n868MHz";
                rootNode.AppendChild(UnknowModelNode);

                // From here on, both keys of each pair carry an explicit _868MHZ or _915MHZ
                // suffix. The texts put a line feed between the model code and the band, for
                // example the code, a space, "\n", then '868MHz'.
                UnknowModelNode = newLanFile.CreateElement("PLUS_TWP1AI_868MHZ");
                UnknowModelNode.InnerText = "TWP1AI \n868MHz";
                rootNode.AppendChild(UnknowModelNode);

                UnknowModelNode = newLanFile.CreateElement("PLUS_TWP2AI_868MHZ");
                UnknowModelNode.InnerText = "TWP2AI \n868MHz";
                rootNode.AppendChild(UnknowModelNode);

                UnknowModelNode = newLanFile.CreateElement("PLUS_TWP1AI_915MHZ");
                UnknowModelNode.InnerText = "TWP1AI \n915MHz";
                rootNode.AppendChild(UnknowModelNode);

                UnknowModelNode = newLanFile.CreateElement("PLUS_TWP2AI_915MHZ");
                UnknowModelNode.InnerText = "TWP2AI \n915MHz";
                rootNode.AppendChild(UnknowModelNode);


                // This second group repeats the same four-entry pattern for the next model family:
                // one- and two-channel variants, each at 868 MHz and at 915 MHz.
                UnknowModelNode = newLanFile.CreateElement("PLUS_TWP1UT_868MHZ");
                UnknowModelNode.InnerText = "TWP1UT \n868MHz";
                rootNode.AppendChild(UnknowModelNode);

                UnknowModelNode = newLanFile.CreateElement("PLUS_TWP2UT_868MHZ");
                UnknowModelNode.InnerText = "TWP2UT \n868MHz";
                rootNode.AppendChild(UnknowModelNode);

                UnknowModelNode = newLanFile.CreateElement("PLUS_TWP1UT_915MHZ");
                UnknowModelNode.InnerText = "TWP1UT \n915MHz";
                rootNode.AppendChild(UnknowModelNode);

                UnknowModelNode = newLanFile.CreateElement("PLUS_TWP2UT_915MHZ");
                UnknowModelNode.InnerText = "TWP2UT \n915MHz";
                rootNode.AppendChild(UnknowModelNode);

                // This third group follows the same four-entry pattern. It completes the last run
                // of model keys, which all carry an explicit band suffix.
                UnknowModelNode = newLanFile.CreateElement("PLUS_TWP1DI_868MHZ");
                UnknowModelNode.InnerText = "TWP1DI \n868MHz";
                rootNode.AppendChild(UnknowModelNode);

                UnknowModelNode = newLanFile.CreateElement("PLUS_TWP2DI_868MHZ");
                UnknowModelNode.InnerText = "TWP2DI \n868MHz";
                rootNode.AppendChild(UnknowModelNode);

                UnknowModelNode = newLanFile.CreateElement("PLUS_TWP1DI_915MHZ");
                UnknowModelNode.InnerText = "TWP1DI \n915MHz";
                rootNode.AppendChild(UnknowModelNode);

                UnknowModelNode = newLanFile.CreateElement("PLUS_TWP2DI_915MHZ");
                UnknowModelNode.InnerText = "TWP2DI \n915MHz";
                rootNode.AppendChild(UnknowModelNode);


                #endregion

                // Connection status texts begin here. STATUS_CONNECT and START_CONNECTION further
                // down hold almost the same prompt to click the connect button ('Clique no botão
                // Conectar para começar'). They differ only in the capital C and the trailing
                // ellipsis, and they are separate keys.
                XmlNode statusConnectNode = newLanFile.CreateElement("STATUS_CONNECT");
                statusConnectNode.InnerText = "Clique no botão Conectar para começar...";
                rootNode.AppendChild(statusConnectNode);

                // Progress messages such as 'A Conectar...', 'A ler a configuração...' and 'A
                // escrever a configuração...' end in an ellipsis. Outcome messages such as
                // 'Conexão efectuada' or 'Leitura bem sucedida' do not.
                statusConnectNode = newLanFile.CreateElement("STATUS_CONNECTING");
                statusConnectNode.InnerText = "A Conectar...";
                rootNode.AppendChild(statusConnectNode);

                statusConnectNode = newLanFile.CreateElement("STATUS_CONNECT_SUCCESSFULLY");
                statusConnectNode.InnerText = "Conexão efectuada";
                rootNode.AppendChild(statusConnectNode);

                statusConnectNode = newLanFile.CreateElement("STATUS_CONNECT_FAIL");
                statusConnectNode.InnerText = "Conexão falhou";
                rootNode.AppendChild(statusConnectNode);

                statusConnectNode = newLanFile.CreateElement("STATUS_READING_CONFIG");
                statusConnectNode.InnerText = "A ler a configuração...";
                rootNode.AppendChild(statusConnectNode);

                statusConnectNode = newLanFile.CreateElement("STATUS_READING_SUCCESSFULLY");
                statusConnectNode.InnerText = "Leitura bem sucedida";
                rootNode.AppendChild(statusConnectNode);

                statusConnectNode = newLanFile.CreateElement("STATUS_WRITTING_CONFIG");
                statusConnectNode.InnerText = "A escrever a configuração...";
                rootNode.AppendChild(statusConnectNode);

                // STATUS_WRITTING_SUCCESSFULLY and WRITINGSUCESS below share the text 'Escrita bem
                // sucedida' (write successful). They are independent keys.
                statusConnectNode = newLanFile.CreateElement("STATUS_WRITTING_SUCCESSFULLY");
                statusConnectNode.InnerText = "Escrita bem sucedida";
                rootNode.AppendChild(statusConnectNode);

                // Error-category captions follow: communication off, timeout, unknown error, I/O
                // error, exception, port not available ('Porta Indisponível') and writing with
                // errors. 'Timeout' stays in English.
                statusConnectNode = newLanFile.CreateElement("STATUS_COMUNICATION_OFF");
                statusConnectNode.InnerText = "Comunicação OFF";
                rootNode.AppendChild(statusConnectNode);

                statusConnectNode = newLanFile.CreateElement("TIMEOUT");
                statusConnectNode.InnerText = "Timeout";
                rootNode.AppendChild(statusConnectNode);

                // UNKNOWERROR and UNKNOW_ERROR_HEADER further down both read 'Erro Desconhecido'.
                // The spelling of the element name is the only difference between the two keys.
                statusConnectNode = newLanFile.CreateElement("UNKNOWERROR");
                statusConnectNode.InnerText = "Erro Desconhecido";
                rootNode.AppendChild(statusConnectNode);

                statusConnectNode = newLanFile.CreateElement("IOERROR");
                statusConnectNode.InnerText = "Erro I/O";
                rootNode.AppendChild(statusConnectNode);

                statusConnectNode = newLanFile.CreateElement("EXCEPTION");
                statusConnectNode.InnerText = "Exceção";
                rootNode.AppendChild(statusConnectNode);

                statusConnectNode = newLanFile.CreateElement("PORTNOTAVAILABLE");
                statusConnectNode.InnerText = "Porta Indisponível";
                rootNode.AppendChild(statusConnectNode);

                statusConnectNode = newLanFile.CreateElement("WRITINGERROR");
                statusConnectNode.InnerText = "Escrita com erros";
                rootNode.AppendChild(statusConnectNode);

                statusConnectNode = newLanFile.CreateElement("WRITINGSUCESS");
                statusConnectNode.InnerText = "Escrita bem sucedida";
                rootNode.AppendChild(statusConnectNode);

                // WRITINGNODE is the progress text for writing a transmitter ('A escrever o
                // transmissor...').
                statusConnectNode = newLanFile.CreateElement("WRITINGNODE");
                statusConnectNode.InnerText = "A escrever o transmissor...";
                rootNode.AppendChild(statusConnectNode);

                #region Application Bar Status
                // Application bar status texts follow: Modbus connected, not connected,
                // configuration mode, and the success or failure of connecting in configuration
                // mode.
                statusConnectNode = newLanFile.CreateElement("CONNECTED_TO_MODBUS");
                statusConnectNode.InnerText = "Modbus conectado";
                rootNode.AppendChild(statusConnectNode);

                statusConnectNode = newLanFile.CreateElement("NOT_CONNECTED");
                statusConnectNode.InnerText = "Não conectado";
                rootNode.AppendChild(statusConnectNode);

                statusConnectNode = newLanFile.CreateElement("CONNECTED_IN_CONFIGURATION");
                statusConnectNode.InnerText = "Modo Configuração";
                rootNode.AppendChild(statusConnectNode);

                statusConnectNode = newLanFile.CreateElement("CONNECTED_CONFIG_SUCCESSFULY");
                statusConnectNode.InnerText = "Conexão em modo configuração bem sucedida";
                rootNode.AppendChild(statusConnectNode);

                statusConnectNode = newLanFile.CreateElement("CONNECTED_CONFIG_NOK");
                statusConnectNode.InnerText = "Conexão em modo configuração falhou";
                rootNode.AppendChild(statusConnectNode);

                statusConnectNode = newLanFile.CreateElement("START_CONNECTION");
                statusConnectNode.InnerText = "Clique no botão conectar para começar";
                rootNode.AppendChild(statusConnectNode);

                // READ_DEVICE_FAIL_MSG is a single value joined from literals with "\r"
                // separators. It contains a failure line and a two-item checklist: the device is
                // connected to the computer, and the chosen serial port is correct. Then come a
                // blank line, from "\r\r", and a closing line asking the user to contact the
                // supplier. All of it is one text node.
                statusConnectNode = newLanFile.CreateElement("READ_DEVICE_FAIL_MSG");
                statusConnectNode.InnerText = "A leitura falhou.\r Por favor, verifique os seguintes pontos:" + "\r- O dispositivo está conectado ao computador\r- A porta série escolhida é a correcta\r\rSe o problema persistir, entre em contacto com o seu fornecedor.";
                rootNode.AppendChild(statusConnectNode);

                // The following three entries report reading a device: success, failure, and the
                // in-progress 'A ler o dispositivo...'.
                statusConnectNode = newLanFile.CreateElement("READ_DEVICE_SUCCESSFULY");
                statusConnectNode.InnerText = "Leitura do dispositivo bem sucedida";
                rootNode.AppendChild(statusConnectNode);

                statusConnectNode = newLanFile.CreateElement("READ_DEVICE_FAIL");
                statusConnectNode.InnerText = "Leitura do dispositivo falhou";
                rootNode.AppendChild(statusConnectNode);

                statusConnectNode = newLanFile.CreateElement("READING_DEVICE");
                statusConnectNode.InnerText = "A ler o dispositivo...";
                rootNode.AppendChild(statusConnectNode);

                // EXIT_CONFIG_FAIL is the short form ('leaving configuration mode failed, please
                // try again'). EXIT_CONFIG_FAIL_MESSAGE below repeats the checklist of
                // READ_DEVICE_FAIL_MSG and ends with a question asking whether to leave
                // configuration anyway.
                statusConnectNode = newLanFile.CreateElement("EXIT_CONFIG_FAIL");
                statusConnectNode.InnerText = "Saída do modo de configuração falhou.\rVolte a tentar por favor.";
                rootNode.AppendChild(statusConnectNode);

                statusConnectNode = newLanFile.CreateElement("EXIT_CONFIG_FAIL_MESSAGE");
                // The concatenated pieces become one string. Only the "\r" characters are line
                // breaks in the stored text, and the line breaks between the + operands in the
                // source are not part of it.
                statusConnectNode.InnerText = "Saída de configuração falhou.\r Por favor verifique os seguintes pontos:"
                                       + "\r- O dispositivo encontra-se bem ligado ao computador"
                                       + "\r-A porta série escolhida é a correcta\r\r"
                                       + "Se o problema persistir, entre em contacto com o seu fornecedor."
                                       + "\r\r"
                                       + "Deseja sair de configuração?";
                // Each AppendChild has to come before the variable is reassigned by the next
                // CreateElement call. Otherwise the element just filled would never be attached to
                // ROOT and would not be saved.
                rootNode.AppendChild(statusConnectNode);
                statusConnectNode = newLanFile.CreateElement("WRITING_DEVICE");
                statusConnectNode.InnerText = "A escrever o dispositivo...";
                rootNode.AppendChild(statusConnectNode);

                // WRITE_DEVICE_FAIL_MSG repeats the checklist wording of EXIT_CONFIG_FAIL_MESSAGE
                // without the closing question. The two texts are stored separately, so a change
                // to one checklist must be made in both.
                statusConnectNode = newLanFile.CreateElement("WRITE_DEVICE_FAIL_MSG");
                statusConnectNode.InnerText = "Escrita do dispositivo falhou.\r Por favor verifique os seguintes pontos:"
                                       + "\r- O dispositivo encontra-se bem ligado ao computador"
                                       + "\r-A porta série escolhida é a correcta\r\r"
                                       + "Se o problema persistir, entre em contacto com o seu fornecedor.";
                rootNode.AppendChild(statusConnectNode);

                // ACTUAL_MODEL ('you are trying to enter configuration on model:') ends with a
                // colon and a space, so text placed right after it is already separated.
                // CORRECT_INTERFACE asks the user to choose the correct interface.
                statusConnectNode = newLanFile.CreateElement("ACTUAL_MODEL");
                statusConnectNode.InnerText = "Está a tentar entrar em configuração no modelo: ";
                rootNode.AppendChild(statusConnectNode);

                statusConnectNode = newLanFile.CreateElement("CORRECT_INTERFACE");
                statusConnectNode.InnerText = "Por favor, escolha o interface correcto.";
                rootNode.AppendChild(statusConnectNode);


                // The sniffer status pair follows: listening ('Sniffer ativado ...') and
                // activation failed ('Sniffer não activado...').
                statusConnectNode = newLanFile.CreateElement("SNIFFER_LISTENING");
                statusConnectNode.InnerText = "Sniffer ativado ...";
                rootNode.AppendChild(statusConnectNode);

                statusConnectNode = newLanFile.CreateElement("SNIFFER_ACTIVATION_FAIL");
                statusConnectNode.InnerText = "Sniffer não activado...";
                rootNode.AppendChild(statusConnectNode);

                #endregion

                #region Analog Input Modes
                // The analog input sensor modes follow. There are nine thermocouple types (J, K,
                // N, C, R, S, T, B, E), then nine PT100, PT500 and PT1000 entries in 2-, 3- and
                // 4-wire variants, then millivolts and resistance, making twenty entries in all.
                statusConnectNode = newLanFile.CreateElement("THERMOCOUPLE_J");
                statusConnectNode.InnerText = "Termopar J";
                rootNode.AppendChild(statusConnectNode);

                statusConnectNode = newLanFile.CreateElement("THERMOCOUPLE_K");
                statusConnectNode.InnerText = "Termopar K";
                rootNode.AppendChild(statusConnectNode);

                statusConnectNode = newLanFile.CreateElement("THERMOCOUPLE_N");
                statusConnectNode.InnerText = "Termopar N";
                rootNode.AppendChild(statusConnectNode);

                statusConnectNode = newLanFile.CreateElement("THERMOCOUPLE_C");
                statusConnectNode.InnerText = "Termopar C";
                rootNode.AppendChild(statusConnectNode);

                // Thermocouple texts are 'Termopar' plus the type letter, which is the same letter
                // that ends the key, for example THERMOCOUPLE_R gives 'Termopar R'.
                statusConnectNode = newLanFile.CreateElement("THERMOCOUPLE_R");
                statusConnectNode.InnerText = "Termopar R";
                rootNode.AppendChild(statusConnectNode);

                statusConnectNode = newLanFile.CreateElement("THERMOCOUPLE_S");
                statusConnectNode.InnerText = "Termopar S";
                rootNode.AppendChild(statusConnectNode);

                statusConnectNode = newLanFile.CreateElement("THERMOCOUPLE_T");
                statusConnectNode.InnerText = "Termopar T";
                rootNode.AppendChild(statusConnectNode);

                statusConnectNode = newLanFile.CreateElement("THERMOCOUPLE_B");
                statusConnectNode.InnerText = "Termopar B";
                rootNode.AppendChild(statusConnectNode);

                statusConnectNode = newLanFile.CreateElement("THERMOCOUPLE_E");
                statusConnectNode.InnerText = "Termopar E";
                rootNode.AppendChild(statusConnectNode);

                // The keys use W for wires, while the Portuguese texts use F for 'fios'. For
                // example, PT100_3W is shown as 'PT100 3F' and PT1000_4W as 'PT1000 4F'.
                statusConnectNode = newLanFile.CreateElement("PT100_2W");
                statusConnectNode.InnerText = "PT100 2F";
                rootNode.AppendChild(statusConnectNode);

                statusConnectNode = newLanFile.CreateElement("PT100_3W");
                statusConnectNode.InnerText = "PT100 3F";
                rootNode.AppendChild(statusConnectNode);

                statusConnectNode = newLanFile.CreateElement("PT100_4W");
                statusConnectNode.InnerText = "PT100 4F";
                rootNode.AppendChild(statusConnectNode);

                statusConnectNode = newLanFile.CreateElement("PT500_2W");
                statusConnectNode.InnerText = "PT500 2F";
                rootNode.AppendChild(statusConnectNode);

                statusConnectNode = newLanFile.CreateElement("PT500_3W");
                statusConnectNode.InnerText = "PT500 3F";
                rootNode.AppendChild(statusConnectNode);

                statusConnectNode = newLanFile.CreateElement("PT500_4W");
                statusConnectNode.InnerText = "PT500 4F";
                rootNode.AppendChild(statusConnectNode);

                statusConnectNode = newLanFile.CreateElement("PT1000_2W");
                statusConnectNode.InnerText = "PT1000 2F";
                rootNode.AppendChild(statusConnectNode);

                statusConnectNode = newLanFile.CreateElement("PT1000_3W");
                statusConnectNode.InnerText = "PT1000 3F";
                rootNode.AppendChild(statusConnectNode);

                statusConnectNode = newLanFile.CreateElement("PT1000_4W");
                statusConnectNode.InnerText = "PT1000 4F";
                rootNode.AppendChild(statusConnectNode);

                // MILIVOLTS and RESISTANCE close the sensor-mode list as the two non-temperature
                // modes, 'Milivolts' and 'Resistência'.
                statusConnectNode = newLanFile.CreateElement("MILIVOLTS");
                statusConnectNode.InnerText = "Milivolts";
                rootNode.AppendChild(statusConnectNode);

                statusConnectNode = newLanFile.CreateElement("RESISTANCE");
                statusConnectNode.InnerText = "Resistência";
                rootNode.AppendChild(statusConnectNode);
                #endregion

                #region Transmitter Configuration Tab
                // The transmitter configuration tab captions follow: sensor input, transmitter
                // description, sensor type, number of wires ('Núm. Fios') and sensor temperature.
                statusConnectNode = newLanFile.CreateElement("SENSOR_INPUT");
                statusConnectNode.InnerText = "Sensor Entrada";
                rootNode.AppendChild(statusConnectNode);

                statusConnectNode = newLanFile.CreateElement("TRANSMITTER_DESCRIPTION");
                statusConnectNode.InnerText = "Descrição do Transmissor";
                rootNode.AppendChild(statusConnectNode);

                statusConnectNode = newLanFile.CreateElement("SENSOR_TYPE");
                statusConnectNode.InnerText = "Tipo Sensor";
                rootNode.AppendChild(statusConnectNode);

                statusConnectNode = newLanFile.CreateElement("WIRES_NUMBER");
                statusConnectNode.InnerText = "Núm. Fios";
                rootNode.AppendChild(statusConnectNode);

                statusConnectNode = newLanFile.CreateElement("SENSOR_TEMPERATURE");
                statusConnectNode.InnerText = "Temperatura do sensor";
                rootNode.AppendChild(statusConnectNode);
                #endregion

                #region Messages
                // Dialog texts follow. Entries ending in _HEADER hold short titles such as 'Modo
                // Configuração', 'Operação de Escrita' and 'Erro Desconhecido', and the others
                // hold the longer bodies.
                XmlNode DevInConfigFail = newLanFile.CreateElement("ENTER_CONFIGURATION_FAIL");
                DevInConfigFail.InnerText = "Entrada em modo de configuração falhou";
                rootNode.AppendChild(DevInConfigFail);

                // ENTER_CONFIGURATION_HEADER and CONNECTED_IN_CONFIGURATION earlier both read
                // 'Modo Configuração' but are separate keys.
                DevInConfigFail = newLanFile.CreateElement("ENTER_CONFIGURATION_HEADER");
                DevInConfigFail.InnerText = "Modo Configuração";
                rootNode.AppendChild(DevInConfigFail);

                DevInConfigFail = newLanFile.CreateElement("WRITE_HEADER");
                DevInConfigFail.InnerText = "Operação de Escrita";
                rootNode.AppendChild(DevInConfigFail);

                // UNKNOW_ERROR is a three-sentence body separated by "\r": an unknown error
                // occurred, please try again, and contact your supplier if the problem persists.
                DevInConfigFail = newLanFile.CreateElement("UNKNOW_ERROR");
                DevInConfigFail.InnerText = "Ocorreu um erro desconhecido.\rPor favor volte a tentar.\rSe o problema persistir entre em contacto com o seu fornecedor";
                rootNode.AppendChild(DevInConfigFail);

                DevInConfigFail = newLanFile.CreateElement("UNKNOW_ERROR_HEADER");
                DevInConfigFail.InnerText = "Erro Desconhecido";
                rootNode.AppendChild(DevInConfigFail);


                // WRNLOGGER asks whether to stop data logging that is in progress. WARNING is the
                // generic word 'Aviso'.
                DevInConfigFail = newLanFile.CreateElement("WRNLOGGER");
                DevInConfigFail.InnerText = "O registo de dados encontra-se em curso. Tem a certeza que pretende parar?";
                rootNode.AppendChild(DevInConfigFail);

                DevInConfigFail = newLanFile.CreateElement("WARNING");
                DevInConfigFail.InnerText = "Aviso";
                rootNode.AppendChild(DevInConfigFail);


                // These validation bodies cover an invalid transmission interval and an invalid
                // wireless address. Each asks for a corrected value and a retry, with a "\r"
                // between the two sentences. VALIDATE_CONFIG_HEADER is the matching short title.
                DevInConfigFail = newLanFile.CreateElement("TRANSINTINVALID");
                DevInConfigFail.InnerText = "O intervalo de transmissão não é válido.\rPor favor introduza um valor válido e volte a tentar.";
                rootNode.AppendChild(DevInConfigFail);

                DevInConfigFail = newLanFile.CreateElement("WIRELESS_ADDRESS_INVALID");
                DevInConfigFail.InnerText = "O endereço wireless não é válido.\rPor favor, corrija o valor e volte a tentar.";
                rootNode.AppendChild(DevInConfigFail);

                DevInConfigFail = newLanFile.CreateElement("VALIDATE_CONFIG_HEADER");
                DevInConfigFail.InnerText = "Validação de Configuração";
                rootNode.AppendChild(DevInConfigFail);
                #endregion

                #region Write messages

                // Write-result texts follow, reporting the outcome of each configuration item
                // written to a device. The keys use the prefix of the item and an _ERROR or _OK
                // suffix.
                DevInConfigFail = newLanFile.CreateElement("MODBUS_WRITING_ERROR");
                DevInConfigFail.InnerText = "Ocorreu um erro durante a escrita das configurações modbus.";
                rootNode.AppendChild(DevInConfigFail);


                // From here, each item has an _ERROR entry ('Ocorreu um erro durante a
                // escrita...', an error occurred while writing) followed by an _OK entry made of
                // the item's name and ' - OK'. The items are wireless network ID, RF channel and
                // serial number.
                DevInConfigFail = newLanFile.CreateElement("WN_WRITING_ERROR");
                DevInConfigFail.InnerText = "Ocorreu um erro durante a escrita do ID da rede wireless";
                rootNode.AppendChild(DevInConfigFail);

                DevInConfigFail = newLanFile.CreateElement("WN_WRITING_OK");
                DevInConfigFail.InnerText = "ID Rede Wireless - OK";
                rootNode.AppendChild(DevInConfigFail);


                DevInConfigFail = newLanFile.CreateElement("WNCH_WRITING_ERROR");
                DevInConfigFail.InnerText = "Ocorreu um erro durante a escrita do canal RF da rede wireless";
                rootNode.AppendChild(DevInConfigFail);

                DevInConfigFail = newLanFile.CreateElement("WNCH_WRITING_OK");
                DevInConfigFail.InnerText = "Canal RF da rede wireless - OK";
                rootNode.AppendChild(DevInConfigFail);


                DevInConfigFail = newLanFile.CreateElement("SERIAL_WRITING_ERROR");
                DevInConfigFail.InnerText = "Ocorreu um erro durante a escrita do número de série";
                rootNode.AppendChild(DevInConfigFail);

                DevInConfigFail = newLanFile.CreateElement("SERIAL_WRITING_OK");
                DevInConfigFail.InnerText = "Número de Série - OK";
                rootNode.AppendChild(DevInConfigFail);

                // RD_OPERATION entries concern the device operation mode.
                // TOOLTIP_TRANSMITTER_OPERATION_MODE at the end describes the two modes as end
                // device and repeater.
                DevInConfigFail = newLanFile.CreateElement("RD_OPERATION_WRITING_ERROR");
                DevInConfigFail.InnerText = "Ocorreu um erro durante a escrita do modo de operação do dispositivo";
                rootNode.AppendChild(DevInConfigFail);

                DevInConfigFail = newLanFile.CreateElement("RD_OPERATION_WRITING_OK");
                DevInConfigFail.InnerText = "Modo de Operação do Dispositivo - OK";
                rootNode.AppendChild(DevInConfigFail);


                // The Modbus index and communication period write results follow the same
                // _ERROR/_OK pattern.
                DevInConfigFail = newLanFile.CreateElement("MODBUS_INDEX_WRITING_ERROR");
                DevInConfigFail.InnerText = "Ocorreu um erro durante a escrita do Índice Modbus";
                rootNode.AppendChild(DevInConfigFail);

                DevInConfigFail = newLanFile.CreateElement("MODBUS_INDEX_WRITING_OK");
                DevInConfigFail.InnerText = "Índice Modbus - OK";
                rootNode.AppendChild(DevInConfigFail);

                DevInConfigFail = newLanFile.CreateElement("REFRESH_TIME_WRITING_ERROR");
                DevInConfigFail.InnerText = "Ocorreu um erro durante a escrita do Período de Comunicação";
                rootNode.AppendChild(DevInConfigFail);

                DevInConfigFail = newLanFile.CreateElement("REFRESH_TIME_WRITING_OK");
                DevInConfigFail.InnerText = "Período de comunicação - OK";
                rootNode.AppendChild(DevInConfigFail);

                // The four analog pairs differ only by the digit 1 to 4. The _ERROR texts call
                // them analog outputs ('saída analógica n'), while the _OK texts use the bracketed
                // form 'Analógica[n] - OK'.
                DevInConfigFail = newLanFile.CreateElement("ANALOG1_WRITING_ERROR");
                DevInConfigFail.InnerText = "Ocorreu um erro durante a escrita da saída analógica 1";
                rootNode.AppendChild(DevInConfigFail);

                DevInConfigFail = newLanFile.CreateElement("ANALOG1_WRITING_OK");
                DevInConfigFail.InnerText = "Analógica[1] - OK";
                rootNode.AppendChild(DevInConfigFail);

                DevInConfigFail = newLanFile.CreateElement("ANALOG2_WRITING_ERROR");
                DevInConfigFail.InnerText = "Ocorreu um erro durante a escrita da saída analógica 2";
                rootNode.AppendChild(DevInConfigFail);

                DevInConfigFail = newLanFile.CreateElement("ANALOG2_WRITING_OK");
                DevInConfigFail.InnerText = "Analógica[2] - OK";
                rootNode.AppendChild(DevInConfigFail);

                DevInConfigFail = newLanFile.CreateElement("ANALOG3_WRITING_ERROR");
                DevInConfigFail.InnerText = "Ocorreu um erro durante a escrita da saída analógica 3";
                rootNode.AppendChild(DevInConfigFail);

                DevInConfigFail = newLanFile.CreateElement("ANALOG3_WRITING_OK");
                DevInConfigFail.InnerText = "Analógica[3] - OK";
                rootNode.AppendChild(DevInConfigFail);

                DevInConfigFail = newLanFile.CreateElement("ANALOG4_WRITING_ERROR");
                DevInConfigFail.InnerText = "Ocorreu um erro durante a escrita da saída analógica 4";
                rootNode.AppendChild(DevInConfigFail);

                DevInConfigFail = newLanFile.CreateElement("ANALOG4_WRITING_OK");
                DevInConfigFail.InnerText = "Analógica[4] - OK";
                rootNode.AppendChild(DevInConfigFail);

                // Trigger mode, lost-communication output and remote switch write results come
                // next, each as an _ERROR/_OK pair.
                DevInConfigFail = newLanFile.CreateElement("TRIGGER_WRITING_ERROR");
                DevInConfigFail.InnerText = "Ocorreu um erro durante a escrita do modo de Trigger";
                rootNode.AppendChild(DevInConfigFail);

                DevInConfigFail = newLanFile.CreateElement("TRIGGER_WRITING_OK");
                DevInConfigFail.InnerText = "Modo Trigger - OK";
                rootNode.AppendChild(DevInConfigFail);

                DevInConfigFail = newLanFile.CreateElement("LOST_COMM_WRITING_ERROR");
                DevInConfigFail.InnerText = "Ocorreu um erro durante a escrita da saída de falha de comunicação";
                rootNode.AppendChild(DevInConfigFail);

                DevInConfigFail = newLanFile.CreateElement("LOST_COMM_WRITING_OK");
                DevInConfigFail.InnerText = "Saída Perda Comunicação - OK";
                rootNode.AppendChild(DevInConfigFail);

                DevInConfigFail = newLanFile.CreateElement("REM_SWITCH_WRITING_ERROR");
                DevInConfigFail.InnerText = "Ocorreu um erro durante a escrita do Switch remoto";
                rootNode.AppendChild(DevInConfigFail);

                DevInConfigFail = newLanFile.CreateElement("REM_SWITCH_WRITING_OK");
                DevInConfigFail.InnerText = "Switch remoto - OK";
                rootNode.AppendChild(DevInConfigFail);

                // WARM_UP entries concern the power output. The _ERROR text names the power
                // output, and the _OK text names its switch-on time ('Tempo de ligação saída
                // alimentação').
                DevInConfigFail = newLanFile.CreateElement("WARM_UP_WRITING_ERROR");
                DevInConfigFail.InnerText = "Ocorreu um erro durante a escrita da saída de alimentação";
                rootNode.AppendChild(DevInConfigFail);

                DevInConfigFail = newLanFile.CreateElement("WARM_UP_WRITING_OK");
                DevInConfigFail.InnerText = "Tempo de ligação saída alimentação - OK";
                rootNode.AppendChild(DevInConfigFail);
                #endregion

                #region Validate Messages

                // SETTINGS_REVIEW is the body shown when some parameters are not correct, asking
                // the user to review and retry. WRONG_PARAMETERS is a short title. The entries
                // after these name individual fields: Modbus link address, minimum value, maximum
                // value and current values.
                DevInConfigFail = newLanFile.CreateElement("SETTINGS_REVIEW");
                DevInConfigFail.InnerText = "Alguns parâmetros não se encontram corretos.\rPor favor, reveja a configuração e volte a tentar.";
                rootNode.AppendChild(DevInConfigFail);


                DevInConfigFail = newLanFile.CreateElement("WRONG_PARAMETERS");
                DevInConfigFail.InnerText = "Parametros Errados";
                rootNode.AppendChild(DevInConfigFail);

                DevInConfigFail = newLanFile.CreateElement("MODBUS_ADD_DATA_LINK");
                DevInConfigFail.InnerText = "Endereço Link Modbus";
                rootNode.AppendChild(DevInConfigFail);

                DevInConfigFail = newLanFile.CreateElement("MINTEMP_ERROR");
                DevInConfigFail.InnerText = "Valor Mínimo";
                rootNode.AppendChild(DevInConfigFail);

                DevInConfigFail = newLanFile.CreateElement("MAXTEMP_ERROR");
                DevInConfigFail.InnerText = "Valor Máximo";
                rootNode.AppendChild(DevInConfigFail);

                DevInConfigFail = newLanFile.CreateElement("CURRENT_OUT_OF_RANGE");
                DevInConfigFail.InnerText = "Valores de Corrente";
                rootNode.AppendChild(DevInConfigFail);

                DevInConfigFail = newLanFile.CreateElement("ATTEMPTS_ERROR");
                DevInConfigFail.InnerText = "Attempts Value";
                rootNode.AppendChild(DevInConfigFail);

                DevInConfigFail = newLanFile.CreateElement("CURRENT_ERROR");
                DevInConfigFail.InnerText = "Current Error";
                rootNode.AppendChild(DevInConfigFail);

                #endregion
                
                #region Modbus Devices
                // Captions for the remote-device views follow: input and output groups, serial
                // number, per-channel analog values, remote and power outputs, trigger input,
                // digital-input state strings, counter resets, analog-output settings, wireless
                // network fields, packet fields, operation mode and input modes.
                XmlNode RemoteDevicesNode = newLanFile.CreateElement("REMOTE_DEVICES");
                RemoteDevicesNode.InnerText = "Dispositivos Remotos";
                rootNode.AppendChild(RemoteDevicesNode);

                // Each key is written exactly as spelled. Any code that finds an entry by element
                // name must use the same spelling, for example ANALOG_OUPTUTS, and REMOTE_OUPUT as
                // distinct from REMOTE_OUTPUT further down.
                RemoteDevicesNode = newLanFile.CreateElement("ANALOG_OUPTUTS");
                RemoteDevicesNode.InnerText = "Saídas Analógicas";
                rootNode.AppendChild(RemoteDevicesNode);

                RemoteDevicesNode = newLanFile.CreateElement("ANALOG_INPUTS");
                RemoteDevicesNode.InnerText = "Ent. Analógicas";
                rootNode.AppendChild(RemoteDevicesNode);

                RemoteDevicesNode = newLanFile.CreateElement("DIGITAL_INPUTS");
                RemoteDevicesNode.InnerText = "Ent. Digitais";
                rootNode.AppendChild(RemoteDevicesNode);

                RemoteDevicesNode = newLanFile.CreateElement("DIGITAL_OUTPUTS");
                RemoteDevicesNode.InnerText = "Saídas Digitais";
                rootNode.AppendChild(RemoteDevicesNode);

                // SERIAL_NUMBER is abbreviated to 'Núm. Série'. The ANALOG_1 to ANALOG_4 captions
                // use the bracket form 'Analóg.[n]'.
                RemoteDevicesNode = newLanFile.CreateElement("SERIAL_NUMBER");
                RemoteDevicesNode.InnerText = "Núm. Série";
                rootNode.AppendChild(RemoteDevicesNode);

                RemoteDevicesNode = newLanFile.CreateElement("ANALOG_1");
                RemoteDevicesNode.InnerText = "Analóg.[1]";
                rootNode.AppendChild(RemoteDevicesNode);

                RemoteDevicesNode = newLanFile.CreateElement("ANALOG_2");
                RemoteDevicesNode.InnerText = "Analóg.[2]";
                rootNode.AppendChild(RemoteDevicesNode);

                RemoteDevicesNode = newLanFile.CreateElement("ANALOG_3");
                RemoteDevicesNode.InnerText = "Analóg.[3]";
                rootNode.AppendChild(RemoteDevicesNode);

                RemoteDevicesNode = newLanFile.CreateElement("ANALOG_4");
                RemoteDevicesNode.InnerText = "Analóg.[4]";
                rootNode.AppendChild(RemoteDevicesNode);

                // REMOTE_OUPUT ('Sa. Remota') and POWER_OUTPUT ('Sa. Power') are short forms.
                // REMOTE_OUTPUT and POWER_WARM_UP near the end of this group are longer forms
                // under different keys.
                RemoteDevicesNode = newLanFile.CreateElement("REMOTE_OUPUT");
                RemoteDevicesNode.InnerText = "Sa. Remota";
                rootNode.AppendChild(RemoteDevicesNode);

                RemoteDevicesNode = newLanFile.CreateElement("POWER_OUTPUT");
                RemoteDevicesNode.InnerText = "Sa. Power";
                rootNode.AppendChild(RemoteDevicesNode);

                RemoteDevicesNode = newLanFile.CreateElement("TRIGGER_INPUT");
                RemoteDevicesNode.InnerText = "En. Trigger";
                rootNode.AppendChild(RemoteDevicesNode);

                // DI_STATES and its _1DI and _2DI variants list digital inputs separated by '|':
                // 'DI 1|2|3|4', 'DI 1' and 'DI 1|2'. These cover four, one and two inputs
                // respectively.
                RemoteDevicesNode = newLanFile.CreateElement("DI_STATES");
                RemoteDevicesNode.InnerText = "DI 1|2|3|4";
                rootNode.AppendChild(RemoteDevicesNode);

                // RST_COUNTER_1 and RST_COUNTER_2 mix the English 'Reset' with the abbreviation
                // 'Cnt.' and a bracketed counter number.
                RemoteDevicesNode = newLanFile.CreateElement("RST_COUNTER_1");
                RemoteDevicesNode.InnerText = "Reset Cnt.[1]";
                rootNode.AppendChild(RemoteDevicesNode);

                RemoteDevicesNode = newLanFile.CreateElement("RST_COUNTER_2");
                RemoteDevicesNode.InnerText = "Reset Cnt.[2]";
                rootNode.AppendChild(RemoteDevicesNode);

                RemoteDevicesNode = newLanFile.CreateElement("DI_STATES_1DI");
                RemoteDevicesNode.InnerText = "DI 1";
                rootNode.AppendChild(RemoteDevicesNode);

                RemoteDevicesNode = newLanFile.CreateElement("DI_STATES_2DI");
                RemoteDevicesNode.InnerText = "DI 1|2";
                rootNode.AppendChild(RemoteDevicesNode);

                // Analog-output settings captions follow: output index, minimum and maximum value,
                // output offset, number of attempts and Modbus link address. Each appears again in
                // the tooltips near the end of the method.
                RemoteDevicesNode = newLanFile.CreateElement("OUTPUT_INDEX");
                RemoteDevicesNode.InnerText = "Índice Saída";
                rootNode.AppendChild(RemoteDevicesNode);

                RemoteDevicesNode = newLanFile.CreateElement("MIN_VALUE");
                RemoteDevicesNode.InnerText = "Valor Min.";
                rootNode.AppendChild(RemoteDevicesNode);

                RemoteDevicesNode = newLanFile.CreateElement("MAX_VALUE");
                RemoteDevicesNode.InnerText = "Valor Máx.";
                rootNode.AppendChild(RemoteDevicesNode);

                // OFF is abbreviated ('Deslig.'), while ON is written in full ('Ligado').
                RemoteDevicesNode = newLanFile.CreateElement("OFF");
                RemoteDevicesNode.InnerText = "Deslig.";
                rootNode.AppendChild(RemoteDevicesNode);

                RemoteDevicesNode = newLanFile.CreateElement("ON");
                RemoteDevicesNode.InnerText = "Ligado";
                rootNode.AppendChild(RemoteDevicesNode);

                RemoteDevicesNode = newLanFile.CreateElement("OUTPUT_OFFSET");
                RemoteDevicesNode.InnerText = "Offset Sa.";
                rootNode.AppendChild(RemoteDevicesNode);

                RemoteDevicesNode = newLanFile.CreateElement("ATTEMPT_NUM");
                RemoteDevicesNode.InnerText = "N. Tentativas";
                rootNode.AppendChild(RemoteDevicesNode);

                RemoteDevicesNode = newLanFile.CreateElement("MB_LINK");
                RemoteDevicesNode.InnerText = "End. Link MB";
                rootNode.AppendChild(RemoteDevicesNode);

                // ACTUAL_CURRENT and CURRENT further down both read 'Corrente'.
                RemoteDevicesNode = newLanFile.CreateElement("ACTUAL_CURRENT");
                RemoteDevicesNode.InnerText = "Corrente";
                rootNode.AppendChild(RemoteDevicesNode);

                // The wireless network ID and channel captions follow, then the start and stop
                // captions ('Iniciar', 'Parar').
                RemoteDevicesNode = newLanFile.CreateElement("WN_NETWORK_ID");
                RemoteDevicesNode.InnerText = "ID Rede Wireless";
                rootNode.AppendChild(RemoteDevicesNode);

                RemoteDevicesNode = newLanFile.CreateElement("WN_NETWORK_CHANNEL");
                RemoteDevicesNode.InnerText = "Canal Wireless";
                rootNode.AppendChild(RemoteDevicesNode);

                RemoteDevicesNode = newLanFile.CreateElement("START");
                RemoteDevicesNode.InnerText = "Iniciar";
                rootNode.AppendChild(RemoteDevicesNode);

                RemoteDevicesNode = newLanFile.CreateElement("STOP");
                RemoteDevicesNode.InnerText = "Parar";
                rootNode.AppendChild(RemoteDevicesNode);

                // The packet-field captions are origin ID, destination ID, hops ('Saltos') and
                // packet type. TIME's text is 'Data', the Portuguese word for date.
                RemoteDevicesNode = newLanFile.CreateElement("ORIGIN_ID");
                RemoteDevicesNode.InnerText = "ID Origem";
                rootNode.AppendChild(RemoteDevicesNode);

                RemoteDevicesNode = newLanFile.CreateElement("DESTINATION_ID");
                RemoteDevicesNode.InnerText = "ID Destino";
                rootNode.AppendChild(RemoteDevicesNode);

                RemoteDevicesNode = newLanFile.CreateElement("JUMPS");
                RemoteDevicesNode.InnerText = "Saltos";
                rootNode.AppendChild(RemoteDevicesNode);

                RemoteDevicesNode = newLanFile.CreateElement("PACKET_TYPE");
                RemoteDevicesNode.InnerText = "Tipo Pacote";
                rootNode.AppendChild(RemoteDevicesNode);

                RemoteDevicesNode = newLanFile.CreateElement("TIME");
                RemoteDevicesNode.InnerText = "Data";
                rootNode.AppendChild(RemoteDevicesNode);

                // These are the operation-mode caption and its two choices, end device and
                // repeater. DEVICE is a generic 'Dispositivo' caption, and GTW_MODBUS_INDEX is the
                // gateway's Modbus index.
                RemoteDevicesNode = newLanFile.CreateElement("OPERATION_MODE");
                RemoteDevicesNode.InnerText = "Modo Operação";
                rootNode.AppendChild(RemoteDevicesNode);

                RemoteDevicesNode = newLanFile.CreateElement("END_DEVICE");
                RemoteDevicesNode.InnerText = "End Device";
                rootNode.AppendChild(RemoteDevicesNode);

                RemoteDevicesNode = newLanFile.CreateElement("REPEATER");
                RemoteDevicesNode.InnerText = "Repetidor";
                rootNode.AppendChild(RemoteDevicesNode);

                RemoteDevicesNode = newLanFile.CreateElement("DEVICE");
                RemoteDevicesNode.InnerText = "Dispositivo";
                rootNode.AppendChild(RemoteDevicesNode);

                RemoteDevicesNode = newLanFile.CreateElement("GTW_MODBUS_INDEX");
                RemoteDevicesNode.InnerText = "Índice Modbus GTW";
                rootNode.AppendChild(RemoteDevicesNode);

                // The per-input mode captions number the four analog inputs 1 to 4, while the
                // READING_AN_ progress texts further down number them 0 to 3.
                RemoteDevicesNode = newLanFile.CreateElement("ANALOG_INPUT_1_MODE");
                RemoteDevicesNode.InnerText = "Modo Ent. Analóg. 1";
                rootNode.AppendChild(RemoteDevicesNode);

                RemoteDevicesNode = newLanFile.CreateElement("ANALOG_INPUT_2_MODE");
                RemoteDevicesNode.InnerText = "Modo Ent. Analóg. 2";
                rootNode.AppendChild(RemoteDevicesNode);

                RemoteDevicesNode = newLanFile.CreateElement("ANALOG_INPUT_3_MODE");
                RemoteDevicesNode.InnerText = "Modo Ent. Analóg. 3";
                rootNode.AppendChild(RemoteDevicesNode);

                RemoteDevicesNode = newLanFile.CreateElement("ANALOG_INPUT_4_MODE");
                RemoteDevicesNode.InnerText = "Modo Ent. Analóg. 4";
                rootNode.AppendChild(RemoteDevicesNode);

                // Counter and external temperature captions use bracketed numbers 1 and 2. 'Ext.
                // Temp' keeps the English abbreviation.
                RemoteDevicesNode = newLanFile.CreateElement("COUNTER_1");
                RemoteDevicesNode.InnerText = "Contador[1]";
                rootNode.AppendChild(RemoteDevicesNode);

                RemoteDevicesNode = newLanFile.CreateElement("COUNTER_2");
                RemoteDevicesNode.InnerText = "Contador[2]";
                rootNode.AppendChild(RemoteDevicesNode);

                RemoteDevicesNode = newLanFile.CreateElement("EXT_TEMP_1");
                RemoteDevicesNode.InnerText = "Ext. Temp[1]";
                rootNode.AppendChild(RemoteDevicesNode);

                RemoteDevicesNode = newLanFile.CreateElement("EXT_TEMP_2");
                RemoteDevicesNode.InnerText = "Ext. Temp[2]";
                rootNode.AppendChild(RemoteDevicesNode);

                RemoteDevicesNode = newLanFile.CreateElement("CURRENT");
                RemoteDevicesNode.InnerText = "Corrente";
                rootNode.AppendChild(RemoteDevicesNode);

                // The current and voltage captions are followed by EDGE_TRIGGER ('Transição
                // Trigger'), the caption for the trigger transition setting.
                RemoteDevicesNode = newLanFile.CreateElement("VOLTAGE");
                RemoteDevicesNode.InnerText = "Tensão";
                rootNode.AppendChild(RemoteDevicesNode);

                RemoteDevicesNode = newLanFile.CreateElement("EDGE_TRIGGER");
                RemoteDevicesNode.InnerText = "Transição Trigger";
                rootNode.AppendChild(RemoteDevicesNode);

                // Digital input trigger settings follow: the state caption, the text enabling
                // communication on events, and captions DI_1 to DI_4, each ending with a colon.
                RemoteDevicesNode = newLanFile.CreateElement("DI_STATE");
                RemoteDevicesNode.InnerText = "Estado DI";
                rootNode.AppendChild(RemoteDevicesNode);

                RemoteDevicesNode = newLanFile.CreateElement("DI_ENABLE_TRIGGER");
                RemoteDevicesNode.InnerText = "Activar comunicação por evento";
                rootNode.AppendChild(RemoteDevicesNode);

                RemoteDevicesNode = newLanFile.CreateElement("DI_1");
                RemoteDevicesNode.InnerText = "Entrada Digital 1:";
                rootNode.AppendChild(RemoteDevicesNode);

                RemoteDevicesNode = newLanFile.CreateElement("DI_2");
                RemoteDevicesNode.InnerText = "Entrada Digital 2:";
                rootNode.AppendChild(RemoteDevicesNode);

                RemoteDevicesNode = newLanFile.CreateElement("DI_3");
                RemoteDevicesNode.InnerText = "Entrada Digital 3:";
                rootNode.AppendChild(RemoteDevicesNode);

                RemoteDevicesNode = newLanFile.CreateElement("DI_4");
                RemoteDevicesNode.InnerText = "Entrada Digital 4:";
                rootNode.AppendChild(RemoteDevicesNode);

                // The edge choices are disabled, rising, falling, both transitions, counter, and
                // no trigger ('Sem Trigger').
                RemoteDevicesNode = newLanFile.CreateElement("DISABLED");
                RemoteDevicesNode.InnerText = "Desactivado";
                rootNode.AppendChild(RemoteDevicesNode);

                RemoteDevicesNode = newLanFile.CreateElement("RISING_EDGE");
                RemoteDevicesNode.InnerText = "Trans. Ascendente";
                rootNode.AppendChild(RemoteDevicesNode);

                RemoteDevicesNode = newLanFile.CreateElement("FALLING_EDGE");
                RemoteDevicesNode.InnerText = "Trans. Descendente";
                rootNode.AppendChild(RemoteDevicesNode);

                RemoteDevicesNode = newLanFile.CreateElement("BOTH");
                RemoteDevicesNode.InnerText = "Ambas Trans.";
                rootNode.AppendChild(RemoteDevicesNode);

                RemoteDevicesNode = newLanFile.CreateElement("COUNTER");
                RemoteDevicesNode.InnerText = "Contador";
                rootNode.AppendChild(RemoteDevicesNode);

                RemoteDevicesNode = newLanFile.CreateElement("EDGE_NONE");
                RemoteDevicesNode.InnerText = "Sem Trigger";
                rootNode.AppendChild(RemoteDevicesNode);

                // The lost-communication output captions follow: the output itself, the number of
                // cycles, the startup state, the lost-communication state and the last state.
                RemoteDevicesNode = newLanFile.CreateElement("LOST_COMM_OUTPUT");
                RemoteDevicesNode.InnerText = "Saí. Perda Com.";
                rootNode.AppendChild(RemoteDevicesNode);

                RemoteDevicesNode = newLanFile.CreateElement("CICLES_NUMBER");
                RemoteDevicesNode.InnerText = "Número Ciclos";
                rootNode.AppendChild(RemoteDevicesNode);

                RemoteDevicesNode = newLanFile.CreateElement("STARTUP_STATE");
                RemoteDevicesNode.InnerText = "Estado Arranque";
                rootNode.AppendChild(RemoteDevicesNode);

                RemoteDevicesNode = newLanFile.CreateElement("COMM_LOST_STATE");
                RemoteDevicesNode.InnerText = "Estado Perda Com.";
                rootNode.AppendChild(RemoteDevicesNode);

                RemoteDevicesNode = newLanFile.CreateElement("LAST_STATE");
                RemoteDevicesNode.InnerText = "Último Estado";
                rootNode.AppendChild(RemoteDevicesNode);

                // These are remote output, current state and power output switch-on captions.
                // WARM_UP carries its unit inside the text ('Tempo Arranque (s)') rather than
                // relying on the separate SECONDS_UNIT entry.
                RemoteDevicesNode = newLanFile.CreateElement("REMOTE_OUTPUT");
                RemoteDevicesNode.InnerText = "Saída Remota";
                rootNode.AppendChild(RemoteDevicesNode);

                RemoteDevicesNode = newLanFile.CreateElement("ACTUAL_STATE");
                RemoteDevicesNode.InnerText = "Estado Atual";
                rootNode.AppendChild(RemoteDevicesNode);

                RemoteDevicesNode = newLanFile.CreateElement("POWER_WARM_UP");
                RemoteDevicesNode.InnerText = "Saí. Ligação Power";
                rootNode.AppendChild(RemoteDevicesNode);

                RemoteDevicesNode = newLanFile.CreateElement("WARM_UP");
                RemoteDevicesNode.InnerText = "Tempo Arranque (s)";
                rootNode.AppendChild(RemoteDevicesNode);
                #endregion

                #region messages Status
                // The progress texts for reading a device each begin 'A ler', meaning 'reading'.
                // There is one per item: serial number, Modbus index, communication period,
                // operation mode, wireless ID and channel, analog inputs 0 to 3, and the items
                // that follow.
                XmlNode ReadingMessage = newLanFile.CreateElement("READING_SERIAL_NUM");
                ReadingMessage.InnerText = "A ler Número de Série...";
                rootNode.AppendChild(ReadingMessage);

                ReadingMessage = newLanFile.CreateElement("READING_MODBUS_INDEX");
                ReadingMessage.InnerText = "A ler Índice Modbus...";
                rootNode.AppendChild(ReadingMessage);

                ReadingMessage = newLanFile.CreateElement("READING_REFRESH_TIME");
                ReadingMessage.InnerText = "A ler Período de comunicação...";
                rootNode.AppendChild(ReadingMessage);

                ReadingMessage = newLanFile.CreateElement("READING_DEVICE_OPERATION");
                ReadingMessage.InnerText = "A ler Modo de Operação...";
                rootNode.AppendChild(ReadingMessage);

                ReadingMessage = newLanFile.CreateElement("READING_WN_ID");
                ReadingMessage.InnerText = "A ler ID rede wireless...";
                rootNode.AppendChild(ReadingMessage);

                ReadingMessage = newLanFile.CreateElement("READING_WN_CHANNEL");
                ReadingMessage.InnerText = "A ler canal rede wireless...";
                rootNode.AppendChild(ReadingMessage);

                ReadingMessage = newLanFile.CreateElement("READING_AN_0");
                ReadingMessage.InnerText = "A ler entrada analógica[0]...";
                rootNode.AppendChild(ReadingMessage);

                ReadingMessage = newLanFile.CreateElement("READING_AN_1");
                ReadingMessage.InnerText = "A ler entrada analógica[1]...";
                rootNode.AppendChild(ReadingMessage);

                ReadingMessage = newLanFile.CreateElement("READING_AN_2");
                ReadingMessage.InnerText = "A ler entrada analógica[2]...";
                rootNode.AppendChild(ReadingMessage);

                ReadingMessage = newLanFile.CreateElement("READING_AN_3");
                ReadingMessage.InnerText = "A ler entrada analógica[3]...";
                rootNode.AppendChild(ReadingMessage);

                // Further reading texts cover the trigger mode, the lost-communication output
                // settings, the remote switch settings and the power output switch-on time.
                ReadingMessage = newLanFile.CreateElement("READING_TRIGGER");
                ReadingMessage.InnerText = "A ler modo Trigger...";
                rootNode.AppendChild(ReadingMessage);

                ReadingMessage = newLanFile.CreateElement("READING_LOST_COMM");
                ReadingMessage.InnerText = "A ler configurações saída perda de comunicação...";
                rootNode.AppendChild(ReadingMessage);

                ReadingMessage = newLanFile.CreateElement("READING_REMOTE_SWITCH");
                ReadingMessage.InnerText = "A ler configurações do switch remoto...";
                rootNode.AppendChild(ReadingMessage);

                ReadingMessage = newLanFile.CreateElement("READING_WARM_UP");
                ReadingMessage.InnerText = "A ler tempo de ligação de saída de Power...";
                rootNode.AppendChild(ReadingMessage);

                // Internal temperature, supply voltage, and firmware and hardware version reading
                // texts follow. FW and HW are kept as abbreviations.
                ReadingMessage = newLanFile.CreateElement("READING_INT_TEMP");
                ReadingMessage.InnerText = "A ler temperatura interna...";
                rootNode.AppendChild(ReadingMessage);

                ReadingMessage = newLanFile.CreateElement("READING_POWER_VOLT");
                ReadingMessage.InnerText = "A ler tensão de alimentação...";
                rootNode.AppendChild(ReadingMessage);

                ReadingMessage = newLanFile.CreateElement("READING_FW_VERSION");
                ReadingMessage.InnerText = "A ler versão de FW...";
                rootNode.AppendChild(ReadingMessage);

                ReadingMessage = newLanFile.CreateElement("READING_HW_VERSION");
                ReadingMessage.InnerText = "A ler versão de HW...";
                rootNode.AppendChild(ReadingMessage);

                // The transmitter description and sensor-settings texts pair a reading message
                // with write results. Success keys end in _OK. The failure suffix is _ERROR for
                // the description and _NOK for the sensor settings, so both suffixes occur.
                ReadingMessage = newLanFile.CreateElement("READING_TRANSMITTER_DESCRIPTION");
                ReadingMessage.InnerText = "A ler descrição do transmissor...";
                rootNode.AppendChild(ReadingMessage);

                ReadingMessage = newLanFile.CreateElement("WRITING_TRANSMITTER_DESCRIPTION_OK");
                ReadingMessage.InnerText = "A escrever leitura da descrição - OK";
                rootNode.AppendChild(ReadingMessage);

                ReadingMessage = newLanFile.CreateElement("WRITING_TRANSMITTER_DESCRIPTION_ERROR");
                ReadingMessage.InnerText = "Ocorreu um erro durante a escrita da descrição do tranmsissor.";
                rootNode.AppendChild(ReadingMessage);

                ReadingMessage = newLanFile.CreateElement("READING_SENSOR_SETTINGS");
                ReadingMessage.InnerText = "A ler a fonciguração do sensor...";
                rootNode.AppendChild(ReadingMessage);

                ReadingMessage = newLanFile.CreateElement("WRITING_SENSOR_SETTINGS_OK");
                ReadingMessage.InnerText = "A escrever a configuração do transmissor - OK";
                rootNode.AppendChild(ReadingMessage);

                ReadingMessage = newLanFile.CreateElement("WRITING_SENSOR_SETTINGS_NOK");
                ReadingMessage.InnerText = "Ocorreu um erro a escrever a configuração do transmissor.";
                rootNode.AppendChild(ReadingMessage);

                // READING_EXTERNAL_TEMPERATURE and READING_INTERNAL_TEMPERATURE are separate from
                // READING_INT_TEMP above. Each has its own wording.
                ReadingMessage = newLanFile.CreateElement("READING_EXTERNAL_TEMPERATURE");
                ReadingMessage.InnerText = "A ler a temperatura do sensor externo...";
                rootNode.AppendChild(ReadingMessage);

                ReadingMessage = newLanFile.CreateElement("READING_INTERNAL_TEMPERATURE");
                ReadingMessage.InnerText = "A ler a temperatura interna do transmissor...";
                rootNode.AppendChild(ReadingMessage);

                // The digital-input configuration results follow. WRITING_DI_EVEN_* covers the
                // input configuration and WRITING_DI_EVEN_ENABLE_* covers the trigger enable, each
                // as an OK/NOK pair.
                ReadingMessage = newLanFile.CreateElement("WRITING_DI_EVEN_OK");
                ReadingMessage.InnerText = "A escrever configuração das Digital Inputs - OK";
                rootNode.AppendChild(ReadingMessage);

                ReadingMessage = newLanFile.CreateElement("WRITING_DI_EVEN_NOK");
                ReadingMessage.InnerText = "Ocorreu um erro a escrever a configuração das Digital Inputs.";
                rootNode.AppendChild(ReadingMessage);

                ReadingMessage = newLanFile.CreateElement("WRITING_DI_EVEN_ENABLE_OK");
                ReadingMessage.InnerText = "A escrever a configuração de Digital Input Trigger - OK";
                rootNode.AppendChild(ReadingMessage);

                ReadingMessage = newLanFile.CreateElement("WRITING_DI_EVEN_ENABLE_NOK");
                ReadingMessage.InnerText = "Ocorreu um erro a escrever a configuração de Digital Input Trigger.";
                rootNode.AppendChild(ReadingMessage);

                #endregion
                #region Tooltip Messages
                // The tooltip texts begin here. The communication period tooltip gives an accepted
                // range of 1 to 43200 seconds, and 43200 / 3600 = 12, so the upper end is 12
                // hours. The range is only text here, and nothing in this method checks a value
                // against it.
                XmlNode TooltipMessages = newLanFile.CreateElement("TOOLTIP_COMMUNICATION_PERIOD");
                TooltipMessages.InnerText = "Periodo de Comunicação:" + "\r" +
                "Permite definir o periodo de comunicação para este dispositivo remoto." + "\r" +
                "[1 to 43200]s";

                rootNode.AppendChild(TooltipMessages);

                // TOOLTIP_WRITE_MODBUS says that clicking writes the communication period into the
                // Modbus map and that the gateway then sends the data to the corresponding
                // transmitter.
                TooltipMessages = newLanFile.CreateElement("TOOLTIP_WRITE_MODBUS");
                TooltipMessages.InnerText = "Clique para escrever o periodo de comunicação no mapa modbus." + "\r" +
                "O Gateway enviará os dados ao respetivo transmissor.";

                rootNode.AppendChild(TooltipMessages);

                // TOOLTIP_ACTIVATE_LOG describes switching data logging to a CSV file on or off
                // for the current transmitter.
                TooltipMessages = newLanFile.CreateElement("TOOLTIP_ACTIVATE_LOG");
                TooltipMessages.InnerText = "Clique para ativar/desativar o registo de dados num ficheiro CSV para o transmissor atual.";

                rootNode.AppendChild(TooltipMessages);


                // The remote output tooltip has three lines. It sets the state of the remote
                // digital output, says to click write to store it in Modbus, and says the gateway
                // sends it when the transmitter is available.
                TooltipMessages = newLanFile.CreateElement("TOOLTIP_REMOTE_OUTPUT_GTW");
                TooltipMessages.InnerText = "Define o estado da saída digital remota." + "\r" +
                                            "Clique em escrever para guardar os dados no modbus." + "\r" +
                                            "O gateway enviará os dados ao quando o transmissor estiver disponível.";

                rootNode.AppendChild(TooltipMessages);

                // Index ranges quoted in the tooltips are 1 to 55 for transmitters and 1 to 8 for
                // analog outputs. The same 1 to 55 range appears in
                // TOOLTIP_TRANSMITTER_MODBUS_INDEX further down.
                TooltipMessages = newLanFile.CreateElement("TOOLTIP_NODE_INDEX_GTW");
                TooltipMessages.InnerText = "Selecionar o indice do transmissor [1 to 55] do qual pretende ver os dados";

                rootNode.AppendChild(TooltipMessages);

                TooltipMessages = newLanFile.CreateElement("TOOLTIP_ANALOG_OUTPUT_INDEX");
                TooltipMessages.InnerText = "Selecionar a saída analógica [1 to 8] da qual pretende ver os dados";

                rootNode.AppendChild(TooltipMessages);

                // The min and max tooltips state that the minimum value corresponds to a 4 mA
                // output current and the maximum to 20 mA, which leaves a span of 20 - 4 = 16 mA
                // between them.
                TooltipMessages = newLanFile.CreateElement("TOOLTIP_ANALOG_MIN_VALUE");
                TooltipMessages.InnerText = "Valor mínimo -> Corrente de saída de 4mA";

                rootNode.AppendChild(TooltipMessages);

                TooltipMessages = newLanFile.CreateElement("TOOLTIP_ANALOG_MAX_VALUE");
                TooltipMessages.InnerText = "Valor máximo -> Corrente de saída de 20mA";

                rootNode.AppendChild(TooltipMessages);

                // The offset tooltip gives the output current deviation in microamps, written 'uA'
                // to match the UA unit entry.
                TooltipMessages = newLanFile.CreateElement("TOOLTIP_ANALOG_OFFSET");
                TooltipMessages.InnerText = "Desvio de corrente de saída em uA";

                rootNode.AppendChild(TooltipMessages);

                // The attempts tooltip describes the number of communication periods without data
                // after which the analog output signals an error current.
                // TOOLTIP_TRANSMITTER_DO_COMM below uses a similar count for declaring a lost
                // link.
                TooltipMessages = newLanFile.CreateElement("TOOLTIP_ANALOG_ATTEMPTS");
                TooltipMessages.InnerText = "Número de períodos de comunicação sem informação" + "\r" +
                "para sinalizar corrente de erro na saída analógica";

                rootNode.AppendChild(TooltipMessages);

                // The Modbus link tooltip describes the Modbus address of the quantity to be
                // converted into the output current. TOOLTIP_ACTUAL_CURRENT describes the current
                // calculated for the output.
                TooltipMessages = newLanFile.CreateElement("TOOLTIP_MODBUS_ADDRESS_LINK");
                TooltipMessages.InnerText = "Endereço modbus da grandeza a" + "\r" +
                "ser convertida em corrente na saída";

                rootNode.AppendChild(TooltipMessages);

                TooltipMessages = newLanFile.CreateElement("TOOLTIP_ACTUAL_CURRENT");
                TooltipMessages.InnerText = "Corrente atual calculada para a saída";

                rootNode.AppendChild(TooltipMessages);

                TooltipMessages = newLanFile.CreateElement("TOOLTIP_MODBUS_ADDRESS_SLAVE_CONFIG");
                TooltipMessages.InnerText = "Endereço modbus slave do gateway";

                rootNode.AppendChild(TooltipMessages);

                TooltipMessages = newLanFile.CreateElement("TOOLTIP_MODBUS_ADDRESS_SLAVE_CONFIG");
                TooltipMessages.InnerText = "Definir o endereço modbus slave do gateway";

                rootNode.AppendChild(TooltipMessages);

                // The network ID and channel tooltips both say the value must be the same on every
                // device of the network for them to communicate. The channel range quoted is 1 to
                // 16.
                TooltipMessages = newLanFile.CreateElement("TOOLTIP_WIRELESS_NETWORK_ID");
                TooltipMessages.InnerText = "Definir o ID da rede wireless." + "\r" +
                "Deve ser igual em todos os dispositivos" + "\r" +
                "da rede para que comuniquem entre si.";

                rootNode.AppendChild(TooltipMessages);

                TooltipMessages = newLanFile.CreateElement("TOOLTIP_WIRELESS_CHANNEL");
                TooltipMessages.InnerText = "Definir canal wireless [1-16]." + "\r" +
                "Deve ser igual em todos os dispositivos" + "\r" +
                "da rede para que comuniquem entre si.";

                rootNode.AppendChild(TooltipMessages);

                // The read and write button tooltips say that clicking reads or writes the
                // device's settings.
                TooltipMessages = newLanFile.CreateElement("TOOLTIP_READ_BUTTON");
                TooltipMessages.InnerText = "Clique para ler as configurações do dispositivo.";

                rootNode.AppendChild(TooltipMessages);

                TooltipMessages = newLanFile.CreateElement("TOOLTIP_WRITE_BUTTON");
                TooltipMessages.InnerText = "Clique para escrever as configurações do dispositivo.";

                rootNode.AppendChild(TooltipMessages);

                // The transmitter Modbus index tooltip describes the window of gateway Modbus
                // addresses where that transmitter's data is received, with the same 1 to 55
                // range.
                TooltipMessages = newLanFile.CreateElement("TOOLTIP_TRANSMITTER_MODBUS_INDEX");
                TooltipMessages.InnerText = "Define a janela de endereços modbus do gateway onde os dados do transmissor são recebidos [1 to 55]";

                rootNode.AppendChild(TooltipMessages);

                // The operation-mode tooltip contrasts end device, which sends its input data and
                // then goes to sleep, with repeater, which sends its input data and also forwards
                // network packets.
                TooltipMessages = newLanFile.CreateElement("TOOLTIP_TRANSMITTER_OPERATION_MODE");
                TooltipMessages.InnerText = "Define o modo de operação do transmissor:" + "\r" +
                                            "End Device -> Envia a informação das entradas e vai para sleep" + "\r" +
                                            "Repeater -> Envia a informação das entradas e reencaminha pacotes de rede";

                rootNode.AppendChild(TooltipMessages);

                TooltipMessages = newLanFile.CreateElement("TOOLTIP_TRANSMITTER_ANALOG_INPUTS");
                TooltipMessages.InnerText = "Modo de operação da entrada analógica";

                rootNode.AppendChild(TooltipMessages);

                // The communication trigger tooltip covers the digital input that triggers
                // communication. The lost-communication tooltip gives the number of periods
                // without data before a link failure is declared.
                TooltipMessages = newLanFile.CreateElement("TOOLTIP_TRANSMITTER_COMM_TRIGGER");
                TooltipMessages.InnerText = "Modo de operação da entrada digital de trigger de comunicação";

                rootNode.AppendChild(TooltipMessages);

                TooltipMessages = newLanFile.CreateElement("TOOLTIP_TRANSMITTER_DO_COMM");
                TooltipMessages.InnerText = "Número de períodos de comunicação sem informação" + "\r" +
                "para declarar falha de ligação";

                rootNode.AppendChild(TooltipMessages);

                // These tooltips describe the digital output's state when the device starts and
                // its state when communication with the gateway is lost.
                TooltipMessages = newLanFile.CreateElement("TOOLTIP_TRANSMITER_DO_STARTUP_STATE");
                TooltipMessages.InnerText = "Estado da saída digital no arranque do dispositivo";

                rootNode.AppendChild(TooltipMessages);

                TooltipMessages = newLanFile.CreateElement("TOOLTIP_TRANSMITTER_DO_LOST_COMM");
                TooltipMessages.InnerText = "Estado da saída digital quando perde comunicação com o gateway";

                rootNode.AppendChild(TooltipMessages);

                // The warm-up tooltip is the time in seconds the output is switched on before data
                // is sent to the gateway. Its text begins with a space, and InnerText stores that
                // space as part of the value.
                TooltipMessages = newLanFile.CreateElement("TOOLTIP_TRANSMITTER_WARM_UP_TIME");
                TooltipMessages.InnerText = " Tempo em segundos para ativar a saída digital antes de enviar os dados para o gateway";

                rootNode.AppendChild(TooltipMessages);
                #endregion

                // Nothing reaches disk until this call, so an exception while building entries
                // writes no new file. At this point the path holds no file, either because none
                // existed or because the outdated one was deleted above.
                newLanFile.Save(FileName);

            }
            catch (Exception Ex)
            {
                // MessageBox is fully qualified because both System.Windows and
                // System.Windows.Forms are imported and each defines a MessageBox type, so the
                // short name would be ambiguous. Only the exception message is shown, under a
                // fixed English caption, and the method then returns normally.
                System.Windows.Forms.MessageBox.Show(Ex.Message, "Creating Portuguese Language File", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }

        }
        #endregion
    }
}

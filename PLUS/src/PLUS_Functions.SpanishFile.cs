/*
 * Builds the Spanish language resource file as XML at the given path, unless a file already there
 * reports the same version as AssemblyVersion. An existing file is checked through
 * Get_Version_File and deleted when its version differs; a new XmlDocument is then built in
 * memory. That document has a UTF-16 declaration, a single ROOT element, a VERSION child holding
 * AssemblyVersion, and a long flat run of children whose element names are keys and whose text is
 * the Spanish string. Nothing is written to disk until the final Save. Any exception on the way is
 * shown in a warning message box and is not passed on to the caller.
 */
using System;
using System.IO;
using System.Xml;
using System.Windows.Forms;

namespace PLUS
{
    public partial class PLUS_Functions
    {
        // Create the Spanish language file
        private void Create_Spanish_File(string FileName)
        {
            // The version check, the delete, the document build and the save all run inside this
            // try. An unreadable, locked or malformed existing file therefore ends in the warning
            // box below instead of an exception in the caller. The method returns void, so the
            // caller gets no sign that the file was not produced.
            try
            {

                // When no file exists at FileName the version check is skipped and a fresh
                // document is built. When one exists, it is either kept as it is or deleted and
                // rebuilt.
                if (File.Exists(FileName))
                {
                    // The test is plain equality between AssemblyVersion and whatever
                    // Get_Version_File reports for the existing file. Any textual difference
                    // forces a rebuild, not only a higher or lower version. Example: a file that
                    // reports an older version string does not match the current AssemblyVersion,
                    // so the else branch deletes it and the rest of the method writes a new one
                    // stamped with the current value.
                    if (AssemblyVersion == Get_Version_File(FileName))
                    {
                        // Equal versions leave the file on disk untouched, together with any
                        // content it holds beyond what this method would write. Nothing below runs
                        // in that case.
                        return;
                    }
                    else
                    {
                        // The old file is removed before the new document is built. If Delete
                        // throws, for example because the file is open elsewhere, control jumps to
                        // the catch and no new file is written. If a later step fails after this
                        // line, the old file is already gone and the path is left empty.
                        File.Delete (FileName);
                    }
                }

                // The whole document is assembled in memory. The filesystem is touched again only
                // by the Save call at the end, so an exception while nodes are being created
                // writes nothing.
                XmlDocument xmldoc = new XmlDocument();

                // XML Declaration
                XmlNode root = xmldoc.CreateXmlDeclaration("1.0", "UTF-16", null);
                // The declaration has to be the first node of the document, so it is appended
                // before anything else. It names UTF-16 as the encoding, and XmlDocument.Save to a
                // file path writes in the encoding named by the declaration. That encoding covers
                // the accented letters and other non-ASCII characters used in the texts below.
                xmldoc.AppendChild(root);

                // Parent Node
                root = xmldoc.CreateElement("ROOT");
                // The variable root is reused here: it first held the declaration and now holds
                // the ROOT element, which becomes the one document element XML allows. Every entry
                // below is appended directly to it, so the file is a flat list of siblings with no
                // nesting.
                xmldoc.AppendChild(root);

                // Version
                XmlNode version, serial_conf, port, baud, parity, time_refresh, add_modbus, 
                    refresh_serial, seconds, header_gateway, header_repeater, header_transmitter, 
                    header_mb, header_config, num_node, add_mb, value, rssi, alive, 
                    pwr_volt, int_temp, ext_temp, volt_unit, temp_unit, rssi_unit, add_mb_config, 
                    baud_mb_config, parity_mb_config, stop_mb_config, btn_read, btn_write, ad_wls, 
                    int_temp_label, ext_temp_label, bat_volt_label, time_refresh_label, unknow_model,
                    GTW_868MHz, RPT_868MHz, ED_868MHz, GTW_24GHz, RPT_24GHz, ED_24GHZ_hp, ED_24GHZ_lp,
                    plus_gtw, plus_rpt, uV, uA, status_connect, status_connecting, 
                    status_connect_ok, status_connect_nok, status_reading, status_reading_ok, 
                    status_writting, status_writting_ok, StatusComunicationOFF, 
                    timeout, unkown_error, io_error, exception, port_no_avaible, writtingE, writtingS, write_node,
                    modbus_connected, not_connected, modbus_connected_config, modbus_conf_ok, modbus_conf_nok,
                    start_connection, read_fail, success_read, fail_read, reading, fail_exit, fail_exit_msg,
                    fail_write_msg, writting, actual_model, correct_interface, sniffer_listening, 
                    sniffer_fail, thermo_J, thermo_K, thermo_N, thermo_C, thermo_R, thermo_S, thermo_T, thermo_B, thermo_E, 
                    pt100_2, pt100_3, pt100_4, pt500_2, pt500_3, pt500_4, pt1000_2, pt1000_3, pt1000_4, mv, 
                    resistance, sensor_input, transmitter_description, sensor_type, wires_number, sensor_temperature,
                    connect_fail, enter_config_header, write_header, unknow_error, unknow_error_header, wrn_logger, warning, inv_transm, inv_wn,
                    validate_config, modbus_writting_error, wn_writting_error, wn_writting_ok, wn_channel_writting_error, wn_channel_writting_ok,
                    serial_number_writting_error, serial_number_writting_ok, rd_op_mode_writting_error, rd_op_mode_writting_ok, 
                    modbus_ind_writting_error, modbus_ind_writting_ok, refresh_time_writting_error, refresh_time_writting_ok,
                    ana_1_writting_error, ana_1_writting_ok, ana_2_writting_error, ana_2_writting_ok, ana_3_writting_error, ana_3_writting_ok, ana_4_writting_error,
                    ana_4_writting_ok, trigger_writting_error, trigger_writting_ok, lost_comm_writting_error, lost_comm_writting_ok,
                    rem_switch_writting_error, rem_switch_writting_ok, warm_up_writting_error, warm_up_writting_ok, write_fail_msg, wrongs_parameters, 
                    modbus_add_data_link, mintemp, maxtemp, cur_out_rang, attempts_error, current_error, renote_divas, 
                    analog_outs, analog_inputs, digital_inputs, digital_outputs, serial_number, ana_1, ana_2, ana_3, ana_4, remote_out, power_out, trg_input, di_states, rst_count1, 
                    rst_count2, di_1db, di_2db, di_1, di_2, di_3, di_4, out_index, min_value, max_value, off, on, out_offset, attempt, mb_link, actual_current, 
                    wnid, wn_ch_rf, start, stop, orgid, destid, jumps, packet, time, op_mode, node_mode, repeater_mode, device, gtw_ind, ana_m_1, ana_m_2, ana_m_3, ana_m_4, 
                    count1, count2, tempext1, tempext2, current, vol, edge, di_tgt_state, di_enable_trigger, disabled, rising_edge, falling_edge, both, counter, none, lost_dac, cicles_num, 
                    com_state, com_lost, last_state, remote_output, real_state, warm_up_p, warm_up_power, read_serial_num, read_modbus_ind,
                    read_refresh_time, read_dev_operation, read_wn_idt, read_wn_ch, read_ana_0, read_ana_1, read_ana_2, read_ana_3, read_trigger, read_lost_comm, 
                    read_remote_sw, read_warm_up, read_int_temp, read_pwr_volt, read_fw, read_hw, read_tran_desc, write_tran_desc_ok, write_tran_desc_nok, read_sensor,
                    write_sensor_ok, write_sensor_nok, read_ext_temp, read_int_temp_transmitter,
                    write_di_ok, write_di_nok, write_di_trigger_ok, write_di_trigger_nok, 
                    tooltip_comm_period, tooltip_write_modbus, tooltip_btn_activate_log, tooltip_remote_out_gtw, tooltip_node_indext_gtw, tooltip_ana_out,
                    tooltip_analog_min, tooltip_analog_max, tooltip_output_offset, tooltip_analog_attempts, tooltip_mb_link, tooltip_actual_current, 
                    tooltip_mb_slave_add, tooltip_write_mb_slave_add, tooltip_wn_id, tooltip_wn_ch, tooltip_read_button, tooltip_write_button,
                    tooltip_transmitter_modbus_index, tooltip_device_operating_mode, tooltip_transmitter_ana_inputs, tooltip_transmitter_comm_trigger,
                    tooltip_transmitter_do_comm, tooltip_transmitter_do_startup_state, tooltip_transmitter_do_lost_comm, tooltip_transmitter_warm_up_time;

                // VERSION is created and attached before any text entry, which makes it the first
                // child of ROOT.
                version = xmldoc.CreateElement("VERSION");
                // The file records the AssemblyVersion it was built from. On a later call, the
                // check at the top compares AssemblyVersion with what Get_Version_File reports for
                // this file to decide whether to keep it or rebuild it.
                version.InnerText = AssemblyVersion;
                root.AppendChild(version);

                // Serial port settings header
                serial_conf = xmldoc.CreateElement("SERIAL_CONFIG");
                // Each entry from here on follows the same three steps: create an element whose
                // name is the key, set InnerText to the Spanish text, and append the element to
                // ROOT. Only the text is Spanish; the element names are fixed English keys.
                serial_conf.InnerText = "Configuración de puerto serie";
                // CreateElement only makes a node that belongs to the document. That node is not
                // part of the tree, and is not saved, until AppendChild attaches it. Appending
                // also fixes its position, so entries appear in the file in the order these calls
                // run.
                root.AppendChild(serial_conf);

                // Serial port name lable
                port = xmldoc.CreateElement("SERIAL_PORT_NAME");
                // Setting InnerText replaces any children with a single text node. Characters such
                // as < and & are escaped on save, so a text can hold any character without
                // breaking the XML.
                port.InnerText = "Puerto";
                root.AppendChild(port);

                // Serial port Baud Rate
                baud = xmldoc.CreateElement("BAUDRATE");
                // Some entries keep the English word as their Spanish text. The value is stored
                // exactly as written.
                baud.InnerText = "Baudrate";
                root.AppendChild(baud);

                // Serial port Parity
                parity = xmldoc.CreateElement("PARITY");
                // Short labels like this one are single words. Longer messages further down embed
                // control characters for line breaks.
                parity.InnerText = "Paridad";
                root.AppendChild(parity);

                // Time Refresh of transmitters
                time_refresh = xmldoc.CreateElement("TIME_REFRESH");
                // This period label belongs to the serial settings group. TIME_REFRESH_MODBUS and
                // TIME_REFRESH_TRANSMITTER, further down, are separate keys with their own texts.
                time_refresh.InnerText = "Período de lectura";
                root.AppendChild(time_refresh);

                // Gateway Modbus Address
                add_modbus = xmldoc.CreateElement("GATEWAY_MODBUS_ADDRESS");
                // This text is the same as the MB_ADDRESS_CONFIG entry further down. The keys
                // differ, so each one can be reworded independently of the other.
                add_modbus.InnerText = "Dirección Modbus";
                root.AppendChild(add_modbus);

                // Refresh button
                refresh_serial = xmldoc.CreateElement("REFRESH_SERIAL_PORTS");
                // Button caption for rereading the list of serial ports. It is stored as a plain
                // sentence with no trailing punctuation.
                refresh_serial.InnerText = "Leer puertos serie";
                root.AppendChild(refresh_serial);

                // Seconds unit
                seconds = xmldoc.CreateElement("SECONDS_UNIT");
                // Unit entries hold only the symbol, with no padding. Any space a display needs
                // between a number and its unit is not part of the stored text.
                seconds.InnerText = "s";
                root.AppendChild(seconds);

                // Gateway Header name
                header_gateway = xmldoc.CreateElement("GATEWAY_HEADER");
                // The header text is the same word as in English and is kept unchanged.
                header_gateway.InnerText = "Gateway";
                root.AppendChild(header_gateway);

                // Repeater Header name
                header_repeater = xmldoc.CreateElement("REPEATER_HEADER");
                // This header text is the same as the REPEATER entry further down, but under a
                // different key.
                header_repeater.InnerText = "Repetidor";
                root.AppendChild(header_repeater);

                // Transmitter header
                header_transmitter = xmldoc.CreateElement("TRANSMITTER_HEADER");
                header_transmitter.InnerText = "Transmissor";
                root.AppendChild(header_transmitter);

                // Modbus header
                header_mb = xmldoc.CreateElement("MODBUS_HEADER");
                // The protocol name is not translated, so the text equals the English word.
                header_mb.InnerText = "Modbus";
                root.AppendChild(header_mb);

                // Configuration header
                header_config = xmldoc.CreateElement("CONFIGURATION_HEADER");
                // The accented character is kept as is, because the declared UTF-16 encoding can
                // store it.
                header_config.InnerText = "Configuración";
                root.AppendChild(header_config);

                // Transmitter index string
                num_node = xmldoc.CreateElement("TRANSMITTER_INDEX");
                num_node.InnerText = "Índice Nodo";
                root.AppendChild(num_node);

                // Modbus Address
                add_mb = xmldoc.CreateElement("MODBUS_ADDRESS");
                // This is the short form of the address label. GATEWAY_MODBUS_ADDRESS and
                // MB_ADDRESS_CONFIG hold the longer form.
                add_mb.InnerText = "Dirección";
                root.AppendChild(add_mb);

                // Value of sensor
                value = xmldoc.CreateElement("VALUE");
                value.InnerText = "Valor";
                root.AppendChild(value);

                // RSSI
                rssi = xmldoc.CreateElement("RSSI");
                // The abbreviation is the same in both languages and is stored unchanged.
                rssi.InnerText = "RSSI";
                root.AppendChild(rssi);

                // Alive time
                alive = xmldoc.CreateElement("ALIVE_TIME");
                // This text is abbreviated, and the trailing period is part of the stored string.
                alive.InnerText = "Sin Comuni.";
                root.AppendChild(alive);

                // Refresh period
                time_refresh = xmldoc.CreateElement("TIME_REFRESH_MODBUS");
                // time_refresh is reassigned here. The node it held before is already attached to
                // ROOT, so reusing the variable leaves that entry in place. The same holds for
                // each variable reused further down, such as ad_wls, plus_gtw, plus_rpt and
                // fail_write_msg.
                time_refresh.InnerText = "Período Com.";
                root.AppendChild(time_refresh);

                // Power voltage
                pwr_volt = xmldoc.CreateElement("PWR_VOLTAGE_MODBUS");
                // This is an abbreviated column label with a period, the same style as the
                // internal and external temperature labels that follow.
                pwr_volt.InnerText = "Tensión Ali.";
                root.AppendChild(pwr_volt);

                // Internal temperature
                int_temp = xmldoc.CreateElement("INT_TEMP_MODBUS");
                // Short form of the internal temperature label. INTERNAL_TEMPERATURE further down
                // holds the full wording under another key.
                int_temp.InnerText = "T. Interna";
                root.AppendChild(int_temp);

                // External temperature
                ext_temp = xmldoc.CreateElement("EXT_TEMP_MODBUS");
                // Short form of the external temperature label. EXTERNAL_TEMPERATURE further down
                // holds the full wording.
                ext_temp.InnerText = "T. Externa";
                root.AppendChild(ext_temp);

                // Volts
                volt_unit = xmldoc.CreateElement("VOLTS_UNIT");
                // Voltage unit symbol, stored alone the same way as SECONDS_UNIT.
                volt_unit.InnerText = "V";
                root.AppendChild(volt_unit);

                // Temp unit
                temp_unit = xmldoc.CreateElement("TEMP_UNIT");
                // The sign before the C is a non-ASCII character. The UTF-16 encoding named in the
                // declaration stores it without change.
                temp_unit.InnerText = "ºC";
                root.AppendChild(temp_unit);

                // RSSI unit
                rssi_unit = xmldoc.CreateElement("RSSI_UNIT");
                // The RSSI unit symbol is kept in its international form.
                rssi_unit.InnerText = "dBm";
                root.AppendChild(rssi_unit);

                // Modbus Address Config
                add_mb_config = xmldoc.CreateElement("MB_ADDRESS_CONFIG");
                // The four MB_*_CONFIG entries label the settings of the serial link. Each text
                // ends with the protocol name, which is not translated.
                add_mb_config.InnerText = "Dirección Modbus";
                root.AppendChild(add_mb_config);

                // Baud Rate Modbus
                baud_mb_config = xmldoc.CreateElement("MB_BAUD_CONFIG");
                baud_mb_config.InnerText = "Velocidad Modbus";
                root.AppendChild(baud_mb_config);

                // Parity
                parity_mb_config = xmldoc.CreateElement("MB_PARITY_CONFIG");
                parity_mb_config.InnerText = "Paridad Modbus";
                root.AppendChild(parity_mb_config);

                // StopBits
                stop_mb_config = xmldoc.CreateElement("MB_STOPBITS_CONFIG");
                // Stop Bits is kept in English; only the protocol name follows it.
                stop_mb_config.InnerText = "Stop Bits Modbus";
                root.AppendChild(stop_mb_config);

                // Read device
                btn_read = xmldoc.CreateElement("BTN_READ");
                // BTN_READ and BTN_WRITE hold the captions only. The longer help texts for these
                // buttons are TOOLTIP_READ_BUTTON and TOOLTIP_WRITE_BUTTON near the end.
                btn_read.InnerText = "Leer";
                root.AppendChild(btn_read);

                // Write device
                btn_write = xmldoc.CreateElement("BTN_WRITE");
                btn_write.InnerText = "Escribir";
                root.AppendChild(btn_write);

                // Page toolbar and configuration mode buttons
                XmlNode btn_advanced = xmldoc.CreateElement("BTN_ADVANCED_OPTIONS");
                // These three nodes are declared locally where they are created, not in the shared
                // list above. The result in the document is the same: a child of ROOT at this
                // position.
                btn_advanced.InnerText = "Opciones avanzadas";
                root.AppendChild(btn_advanced);

                XmlNode btn_basic = xmldoc.CreateElement("BTN_BASIC_OPTIONS");
                // Pairs with BTN_ADVANCED_OPTIONS; the two texts name the two option sets.
                btn_basic.InnerText = "Opciones básicas";
                root.AppendChild(btn_basic);

                XmlNode btn_exit_config = xmldoc.CreateElement("BTN_EXIT_CONFIG");
                // Caption for leaving configuration mode. The failure messages for the same step
                // are EXIT_CONFIG_FAIL and EXIT_CONFIG_FAIL_MESSAGE further down.
                btn_exit_config.InnerText = "Salir de configuración";
                root.AppendChild(btn_exit_config);

                // Wireless Address
                ad_wls = xmldoc.CreateElement("WIRELESS_ADDRESS");
                // ad_wls is reused later for WIRELESS_ID. Both entries end up in the file, each
                // with its own text.
                ad_wls.InnerText = "Dirección Wireless";
                root.AppendChild(ad_wls);

                // Internal Temperature String
                int_temp_label = xmldoc.CreateElement("INTERNAL_TEMPERATURE");
                // This is the full wording, as opposed to the abbreviated INT_TEMP_MODBUS text
                // above.
                int_temp_label.InnerText = "Temperatura Interna";
                root.AppendChild(int_temp_label);

                // External Temperature String
                ext_temp_label = xmldoc.CreateElement("EXTERNAL_TEMPERATURE");
                ext_temp_label.InnerText = "Temperatura Externa";
                root.AppendChild(ext_temp_label);

                // Voltage String
                bat_volt_label = xmldoc.CreateElement("BATTERY_VOLTAGE");
                // The accent in the second word is stored as is.
                bat_volt_label.InnerText = "Tensión Batería";
                root.AppendChild(bat_volt_label);

                // Time Refresh String
                time_refresh_label = xmldoc.CreateElement("TIME_REFRESH_TRANSMITTER");
                // The capital L makes this text differ from the TIME_REFRESH text above, which
                // uses a lower-case l. The two keys are independent of each other.
                time_refresh_label.InnerText = "Período de Lectura";
                root.AppendChild(time_refresh_label);

                // Unkow Device Model
                unknow_model = xmldoc.CreateElement("UNKNOW_MODEL");
                // The key is spelled UNKNOW_MODEL. Element names are matched exactly, including
                // case, so a lookup has to use this spelling.
                unknow_model.InnerText = "Modelo Desconocido";
                root.AppendChild(unknow_model);

                // GTW 868MHz
                GTW_868MHz = xmldoc.CreateElement("GATEWAY_868MHZ");
                // The model and product labels that follow keep their designations untranslated.
                // Only the band value after the name changes between variants.
                GTW_868MHz.InnerText = "Gateway 868MHz";
                root.AppendChild(GTW_868MHz);

                // RPT 868MHz
                RPT_868MHz = xmldoc.CreateElement("REPEATER_868MHZ");
                RPT_868MHz.InnerText = "Repeater 868MHz";
                root.AppendChild(RPT_868MHz);

                // ED 868MHz
                ED_868MHz = xmldoc.CreateElement("END_DEVICE_868MHZ");
                ED_868MHz.InnerText = "End Device 868MHz";
                root.AppendChild(ED_868MHz);

                // GTW 2.4GHz
                GTW_24GHz = xmldoc.CreateElement("GATEWAY_24GHZ");
                GTW_24GHz.InnerText = "Gateway 2.4GHz";
                root.AppendChild(GTW_24GHz);

                // RPT 2.4GHz
                RPT_24GHz = xmldoc.CreateElement("REPEATER_24GHZ");
                RPT_24GHz.InnerText = "Repeater 2.4GHz";
                root.AppendChild(RPT_24GHz);

                // ED 2.4GHz High Power
                ED_24GHZ_hp = xmldoc.CreateElement("END_DEVICE_24GHZ_HP");
                // The \n puts a newline character inside the stored text, which splits the label
                // over two lines. The LP variant below has the same structure.
                ED_24GHZ_hp.InnerText = "End Device \n2.4GHz HP";
                root.AppendChild(ED_24GHZ_hp);

                // ED 2.4GHz Low Power
                ED_24GHZ_lp = xmldoc.CreateElement("END_DEVICE_24GHZ_LP");
                ED_24GHZ_lp.InnerText = "End Device \n2.4GHz LP";
                root.AppendChild(ED_24GHZ_lp);

                // PLUS Gateway
                plus_gtw = xmldoc.CreateElement("PLUS_GATEWAY_ANALOG");
                // plus_gtw is assigned again for several model entries below. Each CreateElement
                // makes a new node, so entries already appended are not affected.
                plus_gtw.InnerText = "WGW420 - 868MHz";
                root.AppendChild(plus_gtw);

                // PLUS 4AI Transmitter
                plus_gtw = xmldoc.CreateElement("PLUS4AI");
                // Keys for the second band reuse the base key with a _915MHZ suffix, for example
                // PLUS4AI and PLUS4AI_915MHZ.
                plus_gtw.InnerText = "TWP4AI - 868MHz";
                root.AppendChild(plus_gtw);

                // PLUS 1UT Transmitter
                plus_gtw = xmldoc.CreateElement("PLUSTWPH_1UT");
                plus_gtw.InnerText = "TWPH1UT - 868MHz";
                root.AppendChild(plus_gtw);

                // PLUS Repeater
                plus_rpt = xmldoc.CreateElement("PLUS_REPEATER_ANALOG");
                // plus_rpt is assigned here and is reused for every remaining model entry,
                // whatever the model type.
                plus_rpt.InnerText = "WRP001 - 868MHz";
                root.AppendChild(plus_rpt);

                // PLUS Gateway
                plus_gtw = xmldoc.CreateElement("PLUS_GATEWAY_ANALOG_915MHZ");
                // The 915MHz group repeats the four keys above with the suffix added; only the
                // band in the text changes.
                plus_gtw.InnerText = "WGW420 - 915MHz";
                root.AppendChild(plus_gtw);

                // PLUS 4AI Transmitter
                plus_gtw = xmldoc.CreateElement("PLUS4AI_915MHZ");
                plus_gtw.InnerText = "TWP4AI - 915MHz";
                root.AppendChild(plus_gtw);

                // PLUS 1UT Transmitter
                plus_gtw = xmldoc.CreateElement("PLUSTWPH_1UT_915MHZ");
                plus_gtw.InnerText = "TWPH1UT - 915MHz";
                root.AppendChild(plus_gtw);

                // PLUS Repeater
                plus_rpt = xmldoc.CreateElement("PLUS_REPEATER_ANALOG_915MHZ");
                plus_rpt.InnerText = "WRP001 - 915MHz";
                root.AppendChild(plus_rpt);

                // PLUS TWP 4DI 4AI 1UT 915MHz
                plus_rpt = xmldoc.CreateElement("PLUS_TWP_4DI_4AI_1UT_915MHZ");
                // In this pair the 915MHz variant is written before the 868MHz one. Position in
                // the file simply follows the order of these calls and does not depend on the
                // band.
                plus_rpt.InnerText = "TWP-4AI/4DI/1UT \n915MHz";
                root.AppendChild(plus_rpt);

                // PLUS TWP 4DI 4AI 1UT 868MHz
                plus_rpt = xmldoc.CreateElement("PLUS_TWP_4DI_4AI_1UT");
                // The base key without a band suffix is the 868MHz text here, as in the earlier
                // groups.
                plus_rpt.InnerText = "TWP-4AI/4DI/1UT \n868MHz";
                root.AppendChild(plus_rpt);

                // PLUS TWP_1AI_868MHZ
                plus_rpt = xmldoc.CreateElement("PLUS_TWP1AI_868MHZ");
                // From here on, both bands carry an explicit suffix in the key, _868MHZ or
                // _915MHZ.
                plus_rpt.InnerText = "TWP1AI \n868MHz";
                root.AppendChild(plus_rpt);

                // PLUS TWP_2AI_868MHZ
                plus_rpt = xmldoc.CreateElement("PLUS_TWP2AI_868MHZ");
                plus_rpt.InnerText = "TWP2AI \n868MHz";
                root.AppendChild(plus_rpt);

                //  PLUS TWP_1AI_915MHZ
                plus_rpt = xmldoc.CreateElement("PLUS_TWP1AI_915MHZ");
                plus_rpt.InnerText = "TWP1AI \n915MHz";
                root.AppendChild(plus_rpt);

                //  PLUS TWP_2AI_915MHZ
                plus_rpt = xmldoc.CreateElement("PLUS_TWP2AI_915MHZ");
                plus_rpt.InnerText = "TWP2AI \n915MHz";
                root.AppendChild(plus_rpt);

                // PLUS TWP1UT 868MHz
                plus_rpt = xmldoc.CreateElement("PLUS_TWP1UT_868MHZ");
                // The UT, DI and AI families all follow the same layout: the 868MHz and then the
                // 915MHz variants for the 1- and 2-channel models.
                plus_rpt.InnerText = "TWP1UT \n868MHz";
                root.AppendChild(plus_rpt);

                // PLUS TWP2UT 868MHz
                plus_rpt = xmldoc.CreateElement("PLUS_TWP2UT_868MHZ");
                plus_rpt.InnerText = "TWP2UT \n868MHz";
                root.AppendChild(plus_rpt);

                // PLUS TWP1UT 915MHz
                plus_rpt = xmldoc.CreateElement("PLUS_TWP1UT_915MHZ");
                plus_rpt.InnerText = "TWP1UT \n915MHz";
                root.AppendChild(plus_rpt);

                // PLUS TWP2UT 915MHz
                plus_rpt = xmldoc.CreateElement("PLUS_TWP2UT_915MHZ");
                plus_rpt.InnerText = "TWP2UT \n915MHz";
                root.AppendChild(plus_rpt);

                // PLUS TWP1DI 868MHz
                plus_rpt = xmldoc.CreateElement("PLUS_TWP1DI_868MHZ");
                plus_rpt.InnerText = "TWP1DI \n868MHz";
                root.AppendChild(plus_rpt);

                // PLUS TWP2DI 868MHz
                plus_rpt = xmldoc.CreateElement("PLUS_TWP2DI_868MHZ");
                plus_rpt.InnerText = "TWP2DI \n868MHz";
                root.AppendChild(plus_rpt);

                // PLUS TWP1DI 915MHz
                plus_rpt = xmldoc.CreateElement("PLUS_TWP1DI_915MHZ");
                plus_rpt.InnerText = "TWP1DI \n915MHz";
                root.AppendChild(plus_rpt);

                // PLUS TWP2DI 915MHz
                plus_rpt = xmldoc.CreateElement("PLUS_TWP2DI_915MHZ");
                plus_rpt.InnerText = "TWP2DI \n915MHz";
                root.AppendChild(plus_rpt);

                // Wireless ID
                ad_wls = xmldoc.CreateElement("WIRELESS_ID");
                // This reuses ad_wls from WIRELESS_ADDRESS to create a separate WIRELESS_ID entry.
                ad_wls.InnerText = "ID Wireless";
                root.AppendChild(ad_wls);

                // mV Unit
                uV = xmldoc.CreateElement("MV");
                // The variable is named uV, but the key is MV and the text is mV. Only the key and
                // the text are stored.
                uV.InnerText = "mV";
                root.AppendChild(uV);

                // uA Unit
                uA = xmldoc.CreateElement("UA");
                // The text spells the micro prefix with a plain ASCII u.
                uA.InnerText = "uA";
                root.AppendChild(uA);

                // Wating for connection
                status_connect = xmldoc.CreateElement("STATUS_CONNECT");
                // The trailing space and three dots are part of the stored string. This method
                // does not add them when the text is displayed.
                status_connect.InnerText = "Haga clic en el botón Conectar para iniciar ...";
                root.AppendChild(status_connect);

                // Connecting ...
                status_connecting = xmldoc.CreateElement("STATUS_CONNECTING");
                status_connecting.InnerText = "Conectando ...";
                root.AppendChild(status_connecting);

                // Connected successfully
                status_connect_ok = xmldoc.CreateElement("STATUS_CONNECT_SUCCESSFULLY");
                // STATUS_CONNECT_SUCCESSFULLY and STATUS_CONNECT_FAIL pair up as the two outcomes
                // of the connecting state above.
                status_connect_ok.InnerText = "Conexión hecha";
                root.AppendChild(status_connect_ok);

                // Not connected successfully
                status_connect_nok = xmldoc.CreateElement("STATUS_CONNECT_FAIL");
                status_connect_nok.InnerText = "Error de conexión";
                root.AppendChild(status_connect_nok);

                // Reading configuratio
                status_reading = xmldoc.CreateElement("STATUS_READING_CONFIG");
                // The reading and writing status texts end in "..." like STATUS_CONNECTING. The
                // matching success texts that follow have no dots.
                status_reading.InnerText = "A leer la configuración...";
                root.AppendChild(status_reading);

                // Read Successfully
                status_reading_ok = xmldoc.CreateElement("STATUS_READING_SUCCESSFULLY");
                status_reading_ok.InnerText = "Leer con éxito";
                root.AppendChild(status_reading_ok);

                // Writing configuration
                status_writting = xmldoc.CreateElement("STATUS_WRITTING_CONFIG");
                status_writting.InnerText = "A escribir la configuración...";
                root.AppendChild(status_writting);

                // Write Successfully
                status_writting_ok = xmldoc.CreateElement("STATUS_WRITTING_SUCCESSFULLY");
                status_writting_ok.InnerText = "Escrito con éxito";
                root.AppendChild(status_writting_ok);

                // Node Communication off
                StatusComunicationOFF = xmldoc.CreateElement("STATUS_COMUNICATION_OFF");
                // The text mixes a Spanish word with an upper-case state word and is stored
                // exactly as written.
                StatusComunicationOFF.InnerText = "Comunicación OFF";
                root.AppendChild(StatusComunicationOFF);

                // Timeout Message
                timeout = xmldoc.CreateElement("TIMEOUT");
                timeout.InnerText = "Timeout";
                root.AppendChild(timeout);

                // Unkow Error Message
                unkown_error = xmldoc.CreateElement("UNKNOWERROR");
                // UNKNOWERROR, UNKNOW_ERROR and UNKNOW_ERROR_HEADER are three separate keys with
                // different texts.
                unkown_error.InnerText = "Error Desconocido";
                root.AppendChild(unkown_error);

                // I/O Error Message
                io_error = xmldoc.CreateElement("IOERROR");
                io_error.InnerText = "Error I/O";
                root.AppendChild(io_error);

                // Exception Message
                exception = xmldoc.CreateElement("EXCEPTION");
                exception.InnerText = "Excepción";
                root.AppendChild(exception);

                // Port Not Avaible Message
                port_no_avaible = xmldoc.CreateElement("PORTNOTAVAILABLE");
                // The key written to the file is PORTNOTAVAILABLE. The variable name plays no part
                // in the output.
                port_no_avaible.InnerText = "Puerto No Disponible";
                root.AppendChild(port_no_avaible);

                // Write Error Message
                writtingE = xmldoc.CreateElement("WRITINGERROR");
                writtingE.InnerText = "Escrito con errores";
                root.AppendChild(writtingE);

                // Write Success Message
                writtingS = xmldoc.CreateElement("WRITINGSUCESS");
                // The key is spelled WRITINGSUCESS. Its text is the same as
                // STATUS_WRITTING_SUCCESSFULLY, and lookups have to use each spelling exactly.
                writtingS.InnerText = "Escrito con éxito";
                root.AppendChild(writtingS);

                // Writing Node 
                write_node = xmldoc.CreateElement("WRITINGNODE");
                // This text is the same as the WRITING_DEVICE entry further down, under another
                // key.
                write_node.InnerText = "A escribir el dispositivo...";
                root.AppendChild(write_node);

                // Connected to Modbus
                modbus_connected = xmldoc.CreateElement("CONNECTED_TO_MODBUS");
                modbus_connected.InnerText = "Modbus conectado";
                root.AppendChild(modbus_connected);

                // No conexión
                not_connected = xmldoc.CreateElement("NOT_CONNECTED");
                not_connected.InnerText = "Non conectado";
                root.AppendChild(not_connected);

                // Connected to Modbus in Configuration mode
                modbus_connected_config = xmldoc.CreateElement("CONNECTED_IN_CONFIGURATION");
                // Short status label. CONNECTED_CONFIG_SUCCESSFULY and CONNECTED_CONFIG_NOK below
                // hold the full sentences for the two outcomes.
                modbus_connected_config.InnerText = "Modo Configuración";
                root.AppendChild(modbus_connected_config);

                // Conexión en configuración OK
                modbus_conf_ok = xmldoc.CreateElement("CONNECTED_CONFIG_SUCCESSFULY");
                modbus_conf_ok.InnerText = "Conexión en configuración con éxito";
                root.AppendChild(modbus_conf_ok);

                // Conexión en configuración NOK
                modbus_conf_nok = xmldoc.CreateElement("CONNECTED_CONFIG_NOK");
                modbus_conf_nok.InnerText = "Conexión en configuración sin éxito";
                root.AppendChild(modbus_conf_nok);

                // Message to start the connection with device
                start_connection = xmldoc.CreateElement("START_CONNECTION");
                // The wording is that of STATUS_CONNECT, but without the trailing " ...".
                start_connection.InnerText = "Haga clic en el botón Conectar para iniciar";
                root.AppendChild(start_connection);

                // Message to notify that reading the device failed
                read_fail = xmldoc.CreateElement("READ_DEVICE_FAIL_MSG");
                // Multi-line message. Single \r characters separate the opening sentence, the
                // request and each checklist item. A doubled \r leaves an empty line before the
                // closing advice.
                read_fail.InnerText = "Lectura del dispositivo sin éxito.\rPor favor, consulte la siguiente:\r-El dispositivo está bien conectado\r- El puerto série es lo correcto\r\rSi el problema persiste, póngase en contacto con su distribuidor.";
                root.AppendChild(read_fail);

                // Message to read device sucessfully
                success_read = xmldoc.CreateElement("READ_DEVICE_SUCCESSFULY");
                // READ_DEVICE_SUCCESSFULY and READ_DEVICE_FAIL are one-line results. The
                // multi-line READ_DEVICE_FAIL_MSG above holds the details.
                success_read.InnerText = "Lectura del dispositivo con éxito";
                root.AppendChild(success_read);

                // Message to read device with insucess
                fail_read = xmldoc.CreateElement("READ_DEVICE_FAIL");
                fail_read.InnerText = "Lectura del dispositivo sin éxito";
                root.AppendChild(fail_read);

                // Message to reading device
                reading = xmldoc.CreateElement("READING_DEVICE");
                // Progress text in the same "A ... ..." form as WRITING_DEVICE below.
                reading.InnerText = "A leer el dispositivo...";
                root.AppendChild(reading);

                // Message to notify that the exit from configuration is not possible
                fail_exit = xmldoc.CreateElement("EXIT_CONFIG_FAIL");
                // Two lines separated by \r: the failure and a request to try again.
                fail_exit.InnerText = "Salida de configuración sin éxito.\rPor favor, vuelva a intentarlo.";
                root.AppendChild(fail_exit);

                // Message to notify that the exit from configuration is not possible
                fail_exit_msg = xmldoc.CreateElement("EXIT_CONFIG_FAIL_MESSAGE");
                // This is the longer form of EXIT_CONFIG_FAIL. It adds the checklist and ends with
                // a question, so the whole text reads as a prompt that expects an answer.
                fail_exit_msg.InnerText = "Salida de configuración sin éxito.\rPor favor, consulte la siguiente:\r-El dispositivo está bien conectado\r- El puerto série es lo correcto\r\rSi el problema persiste, póngase en contacto con su distribuidor.\r\rDeseja continuar?";
                root.AppendChild(fail_exit_msg);

                // Message to notify that writing the device is not possible
                fail_write_msg = xmldoc.CreateElement("WRITE_DEVICE_FAIL_MSG");
                fail_write_msg.InnerText = "Operación de escritura del dispositivo sin éxito.\rPor favor, consulte la siguiente:\r-El dispositivo está bien conectado\r- El puerto série es lo correcto\r\rSi el problema persiste, póngase en contacto con su distribuidor.\r\rDeseja continuar?";
                root.AppendChild(fail_write_msg);

                // Message to writing device
                writting = xmldoc.CreateElement("WRITING_DEVICE");
                writting.InnerText = "A escribir el dispositivo...";
                root.AppendChild(writting);

                // Message to notify that writing the device is not possible
                fail_write_msg = xmldoc.CreateElement("WRITE_DEVICE_FAIL_MSG");
                fail_write_msg.InnerText = "Operación de escritura del dispositivo sin éxito.\rPor favor, consulte la siguiente:\r-El dispositivo está bien conectado\r- El puerto série es lo correcto\r\rSi el problema persiste, póngase en contacto con su distribuidor.";
                root.AppendChild(fail_write_msg);

                // Message to actual model
                actual_model = xmldoc.CreateElement("ACTUAL_MODEL");
                // The text ends with a colon and a space, and InnerText keeps the trailing space.
                // Anything concatenated after it is therefore separated from the colon.
                actual_model.InnerText = "Está intentando ingresar la configuración en el modelo: ";
                root.AppendChild(actual_model);

                // Message to notify that the user's needs to change the interface
                correct_interface = xmldoc.CreateElement("CORRECT_INTERFACE");
                correct_interface.InnerText = "Por favor, escolha o interface correcto.";
                root.AppendChild(correct_interface);

                // Snniffer Listening
                sniffer_listening = xmldoc.CreateElement("SNIFFER_LISTENING");
                sniffer_listening.InnerText = "Sniffer activado ...";
                root.AppendChild(sniffer_listening);

                // Snniffer Not listening
                sniffer_fail = xmldoc.CreateElement("SNIFFER_ACTIVATION_FAIL");
                sniffer_fail.InnerText = "Sniffer no activado ...";
                root.AppendChild(sniffer_fail);
                                
                // Configuración termopar J
                thermo_J = xmldoc.CreateElement("THERMOCOUPLE_J");
                // Sensor option labels come next: thermocouple types by letter, then PT100, PT500
                // and PT1000 in 2-, 3- and 4-wire forms. Each key's final letter matches the
                // letter in its text.
                thermo_J.InnerText = "Termopar J";
                root.AppendChild(thermo_J);

                // Configuración termopar K
                thermo_K = xmldoc.CreateElement("THERMOCOUPLE_K");
                thermo_K.InnerText = "Termopar K";
                root.AppendChild(thermo_K);

                // Configuración termopar N
                thermo_N = xmldoc.CreateElement("THERMOCOUPLE_N");
                thermo_N.InnerText = "Termopar N";
                root.AppendChild(thermo_N);

                // Configuración termopar C
                thermo_C = xmldoc.CreateElement("THERMOCOUPLE_C");
                thermo_C.InnerText = "Termopar C";
                root.AppendChild(thermo_C);

                // Configuración termopar R
                thermo_R = xmldoc.CreateElement("THERMOCOUPLE_R");
                thermo_R.InnerText = "Termopar R";
                root.AppendChild(thermo_R);

                // Configuración termopar S
                thermo_S = xmldoc.CreateElement("THERMOCOUPLE_S");
                thermo_S.InnerText = "Termopar S";
                root.AppendChild(thermo_S);

                // Configuración termopar T
                thermo_T = xmldoc.CreateElement("THERMOCOUPLE_T");
                thermo_T.InnerText = "Termopar T";
                root.AppendChild(thermo_T);

                // Configuración termopar B
                thermo_B = xmldoc.CreateElement("THERMOCOUPLE_B");
                thermo_B.InnerText = "Termopar B";
                root.AppendChild(thermo_B);

                // Configuración termopar E
                thermo_E = xmldoc.CreateElement("THERMOCOUPLE_E");
                thermo_E.InnerText = "Termopar E";
                root.AppendChild(thermo_E);

                // Configuración PT100 2H
                pt100_2 = xmldoc.CreateElement("PT100_2W");
                // The keys use W for the wire count and the texts use H. The digit before the
                // letter is the same in both.
                pt100_2.InnerText = "PT100 2H";
                root.AppendChild(pt100_2);

                // Configuración PT100 3H
                pt100_3 = xmldoc.CreateElement("PT100_3W");
                pt100_3.InnerText = "PT100 3H";
                root.AppendChild(pt100_3);

                // Configuración PT100 4H
                pt100_4 = xmldoc.CreateElement("PT100_4W");
                pt100_4.InnerText = "PT100 4H";
                root.AppendChild(pt100_4);

                // Configuración PT500 2H
                pt500_2 = xmldoc.CreateElement("PT500_2W");
                pt500_2.InnerText = "PT500 2H";
                root.AppendChild(pt500_2);

                // Configuración PT500 3H
                pt500_3 = xmldoc.CreateElement("PT500_3W");
                pt500_3.InnerText = "PT500 3H";
                root.AppendChild(pt500_3);

                // Configuración PT500 4H
                pt500_4 = xmldoc.CreateElement("PT500_4W");
                pt500_4.InnerText = "PT500 4H";
                root.AppendChild(pt500_4);

                // Configuración PT1000 2H
                pt1000_2 = xmldoc.CreateElement("PT1000_2W");
                pt1000_2.InnerText = "PT1000 2H";
                root.AppendChild(pt1000_2);

                // Configuración PT1000 3H
                pt1000_3 = xmldoc.CreateElement("PT1000_3W");
                pt1000_3.InnerText = "PT1000 3H";
                root.AppendChild(pt1000_3);

                // Configuración PT1000 4H
                pt1000_4 = xmldoc.CreateElement("PT1000_4W");
                pt1000_4.InnerText = "PT1000 4H";
                root.AppendChild(pt1000_4);

                // Configuración Milivolts
                mv = xmldoc.CreateElement("MILIVOLTS");
                // MILIVOLTS and RESISTANCE close the list of input types that begins with
                // THERMOCOUPLE_J.
                mv.InnerText = "Milivoltios";
                root.AppendChild(mv);

                // Resistance configuration
                resistance = xmldoc.CreateElement("RESISTANCE");
                resistance.InnerText = "Resistencia";
                root.AppendChild(resistance);

                // Sensor Input
                sensor_input = xmldoc.CreateElement("SENSOR_INPUT");
                // The header labels for the sensor settings block follow: input, description,
                // type, wire count and temperature.
                sensor_input.InnerText = "Sensor Entrada";
                root.AppendChild(sensor_input);

                // Transmitter Description
                transmitter_description = xmldoc.CreateElement("TRANSMITTER_DESCRIPTION");
                transmitter_description.InnerText = "Descripción del Transmisor";
                root.AppendChild(transmitter_description);

                // Sensor Type
                sensor_type = xmldoc.CreateElement("SENSOR_TYPE");
                sensor_type.InnerText = "Tipo Sensor";
                root.AppendChild(sensor_type);

                // Wires number
                wires_number = xmldoc.CreateElement("WIRES_NUMBER");
                // Abbreviated with a period, like the other short column labels.
                wires_number.InnerText = "Num. Hilos";
                root.AppendChild(wires_number);

                // Sensor temperature
                sensor_temperature = xmldoc.CreateElement("SENSOR_TEMPERATURE");
                sensor_temperature.InnerText = "Temperatura del sensor";
                root.AppendChild(sensor_temperature);

                // Connection Fail
                connect_fail = xmldoc.CreateElement("ENTER_CONFIGURATION_FAIL");
                // The key is ENTER_CONFIGURATION_FAIL, held in a variable named connect_fail. Only
                // the key reaches the file.
                connect_fail.InnerText = "Entrada en configuración sin éxito";
                root.AppendChild(connect_fail);

                // Enter in configuration Header
                enter_config_header = xmldoc.CreateElement("ENTER_CONFIGURATION_HEADER");
                // Header text for the configuration-mode dialogs. ENTER_CONFIGURATION_FAIL above
                // is the matching failure line.
                enter_config_header.InnerText = "Modo de Configuración";
                root.AppendChild(enter_config_header);

                // Write header to notify that the device is beeing writed
                write_header = xmldoc.CreateElement("WRITE_HEADER");
                write_header.InnerText = "Operación de escrita";
                root.AppendChild(write_header);

                // Unknow Error
                unknow_error = xmldoc.CreateElement("UNKNOW_ERROR");
                // Three lines separated by \r: the error, a request to try again, and the advice
                // to contact the distributor.
                unknow_error.InnerText = "Se produjo un error desconocido.\rPor favor, vuelva a intentarlo.\rSi el problema persiste, póngase en contacto con su distribuidor";
                root.AppendChild(unknow_error);

                // Unknow Error Header
                unknow_error_header = xmldoc.CreateElement("UNKNOW_ERROR_HEADER");
                // This is the short title for the message above and is stored under its own key.
                unknow_error_header.InnerText = "Error desconocido";
                root.AppendChild(unknow_error_header);

                // Warming to the user for the logger that is enable
                wrn_logger = xmldoc.CreateElement("WRNLOGGER");
                // The opening and closing question marks are both part of the text, as Spanish
                // punctuation requires.
                wrn_logger.InnerText = "La grabación de datos está en curso. ¿Seguro que quieres parar?";
                root.AppendChild(wrn_logger);

                // Warming to the logger
                warning = xmldoc.CreateElement("WARNING");
                // One-word title used with texts such as WRNLOGGER.
                warning.InnerText = "Advertencia";
                root.AppendChild(warning);

                // the transmission range is not valid
                inv_transm = xmldoc.CreateElement("TRANSINTINVALID");
                // Two sentences separated by \r, giving a two-line message.
                inv_transm.InnerText = "El alcance de transmisión no es válido.\rPor favor, introduzca un valor válido y vuelva a intentarlo.";
                root.AppendChild(inv_transm);

                // the Wireless Address is not valid
                inv_wn = xmldoc.CreateElement("WIRELESS_ADDRESS_INVALID");
                // Same two-line layout as TRANSINTINVALID above.
                inv_wn.InnerText = "La dirección inalámbrica no es válida.\rPor favor, corrija el valor y vuelva a intentarlo.";
                root.AppendChild(inv_wn);

                //Modbus Address Config result
                validate_config = xmldoc.CreateElement("VALIDATE_CONFIG_HEADER");
                // Title for the per-item results below. Those results come as ERROR/OK pairs
                // written next to each other.
                validate_config.InnerText = "Validación de configuración";
                root.AppendChild(validate_config);

                //Modbus Address Config result Error
                modbus_writting_error = xmldoc.CreateElement("MODBUS_WRITING_ERROR");
                modbus_writting_error.InnerText = "Se produjo un error al escribir la configuración Modbus.";
                root.AppendChild(modbus_writting_error);

                //Wireless Network Address result configuration error
                wn_writting_error = xmldoc.CreateElement("WN_WRITING_ERROR");
                // Result texts follow a pattern of keys: NAME_WRITING_ERROR for the full error
                // sentence and NAME_WRITING_OK for a short "item - OK" line.
                wn_writting_error.InnerText = "Se produjo un error durante la redacción de la identificación de la red inalámbrica";
                root.AppendChild(wn_writting_error);

                //Wireless Network Address result message written succesfull
                wn_writting_ok = xmldoc.CreateElement("WN_WRITING_OK");
                wn_writting_ok.InnerText = "ID Red Inalámbrica - OK";
                root.AppendChild(wn_writting_ok);

                //Wireless Network Address result configuration error
                wn_channel_writting_error = xmldoc.CreateElement("WNCH_WRITING_ERROR");
                wn_channel_writting_error.InnerText = "Se produjo un error durante la redacción del canal de RF de la red inalámbrica";
                root.AppendChild(wn_channel_writting_error);

                //Wireless Network Address result message written succesfull
                wn_channel_writting_ok = xmldoc.CreateElement("WNCH_WRITING_OK");
                wn_channel_writting_ok.InnerText = "Canal RF de red inalámbric - OK";
                root.AppendChild(wn_channel_writting_ok);

                //Serial Number result configuration error
                serial_number_writting_error = xmldoc.CreateElement("SERIAL_WRITING_ERROR");
                // The serial number pair follows the same ERROR/OK layout as the wireless pairs
                // above.
                serial_number_writting_error.InnerText = "Se produjo un error durante la escritura del número de serie";
                root.AppendChild(serial_number_writting_error);

                // Serial Number result message written succesfull
                serial_number_writting_ok = xmldoc.CreateElement("SERIAL_WRITING_OK");
                serial_number_writting_ok.InnerText = "Numero de Serie - OK";
                root.AppendChild(serial_number_writting_ok);

                //Device Operation result configuration error
                rd_op_mode_writting_error = xmldoc.CreateElement("RD_OPERATION_WRITING_ERROR");
                rd_op_mode_writting_error.InnerText = "Se produjo un error durante el modo de funcionamiento del dispositivo de escritura";
                root.AppendChild(rd_op_mode_writting_error);

                //Device Operation result message written succesfull
                rd_op_mode_writting_ok = xmldoc.CreateElement("RD_OPERATION_WRITING_OK");
                rd_op_mode_writting_ok.InnerText = "Modo de funcionamiento de dispositivos - OK";
                root.AppendChild(rd_op_mode_writting_ok);

                //Modbus Index result configuration error
                modbus_ind_writting_error = xmldoc.CreateElement("MODBUS_INDEX_WRITING_ERROR");
                modbus_ind_writting_error.InnerText = "Se produjo un error durante la escritura del Índice Modbus";
                root.AppendChild(modbus_ind_writting_error);

                // Modbus Index result message written succesfull
                modbus_ind_writting_ok = xmldoc.CreateElement("MODBUS_INDEX_WRITING_OK");
                modbus_ind_writting_ok.InnerText = "Índice Modbus - OK";
                root.AppendChild(modbus_ind_writting_ok);

                //Refresh Time result configuration error
                refresh_time_writting_error = xmldoc.CreateElement("REFRESH_TIME_WRITING_ERROR");
                refresh_time_writting_error.InnerText = "Se produjo un error al escribir el tiempo de refresco";
                root.AppendChild(refresh_time_writting_error);

                // Refresh Time result message written succesfull
                refresh_time_writting_ok = xmldoc.CreateElement("REFRESH_TIME_WRITING_OK");
                refresh_time_writting_ok.InnerText = "Tiempo de actualización - OK";
                root.AppendChild(refresh_time_writting_ok);

                //Analog Out 1 Config result configuration error
                ana_1_writting_error = xmldoc.CreateElement("ANALOG1_WRITING_ERROR");
                ana_1_writting_error.InnerText = "Se produjo un error durante la escritura de salida analógica 1";
                root.AppendChild(ana_1_writting_error);

                // Analog Out 1 Config result message written succesfull
                ana_1_writting_ok = xmldoc.CreateElement("ANALOG1_WRITING_OK");
                // The analog items are numbered 1 to 4 in brackets in these texts. The READING_AN_
                // entries further down number them 0 to 3.
                ana_1_writting_ok.InnerText = "Analógica[1] - OK";
                root.AppendChild(ana_1_writting_ok);

                //Analog Out 2 Config result configuration error
                ana_2_writting_error = xmldoc.CreateElement("ANALOG2_WRITING_ERROR");
                ana_2_writting_error.InnerText = "Se produjo un error durante la escritura de salida analógica 2";
                root.AppendChild(ana_2_writting_error);

                // Analog Out 2 Config result message written succesfull
                ana_2_writting_ok = xmldoc.CreateElement("ANALOG2_WRITING_OK");
                ana_2_writting_ok.InnerText = "Analógica[2] - OK";
                root.AppendChild(ana_2_writting_ok);

                //Analog Out 3 Config result configuration error
                ana_3_writting_error = xmldoc.CreateElement("ANALOG3_WRITING_ERROR");
                ana_3_writting_error.InnerText = "Se produjo un error durante la escritura de salida analógica 3";
                root.AppendChild(ana_3_writting_error);

                // Analog Out 3 Config result message written succesfull
                ana_3_writting_ok = xmldoc.CreateElement("ANALOG3_WRITING_OK");
                ana_3_writting_ok.InnerText = "Analógica[3] - OK";
                root.AppendChild(ana_3_writting_ok);

                //Analog Out 4 Config result configuration error
                ana_4_writting_error = xmldoc.CreateElement("ANALOG4_WRITING_ERROR");
                ana_4_writting_error.InnerText = "Se produjo un error durante la escritura de salida analógica 4";
                root.AppendChild(ana_4_writting_error);

                // Analog Out 4 Config result message written succesfull
                ana_4_writting_ok = xmldoc.CreateElement("ANALOG4_WRITING_OK");
                ana_4_writting_ok.InnerText = "Analógica[4] - OK";
                root.AppendChild(ana_4_writting_ok);

                //Trigger result configuration error
                trigger_writting_error = xmldoc.CreateElement("TRIGGER_WRITING_ERROR");
                // Trigger, lost-communication, remote switch and warm-up results complete the
                // ERROR/OK pairs.
                trigger_writting_error.InnerText = "Se produjo un error durante la escritura del modo de activación";
                root.AppendChild(trigger_writting_error);

                // Trigger result message written succesfull
                trigger_writting_ok = xmldoc.CreateElement("TRIGGER_WRITING_OK");
                trigger_writting_ok.InnerText = "Modo de activación - OK";
                root.AppendChild(trigger_writting_ok);

                //lost comm result configuration error
                lost_comm_writting_error = xmldoc.CreateElement("LOST_COMM_WRITING_ERROR");
                lost_comm_writting_error.InnerText = "Se produjo un error durante la escritura de salida de fallo de comunicaciones";
                root.AppendChild(lost_comm_writting_error);

                // lost comm result message written succesfull
                lost_comm_writting_ok = xmldoc.CreateElement("LOST_COMM_WRITING_OK");
                lost_comm_writting_ok.InnerText = "Salida de Pérdida de comunicación - OK";
                root.AppendChild(lost_comm_writting_ok);

                //remote switch result configuration error
                rem_switch_writting_error = xmldoc.CreateElement("REM_SWITCH_WRITING_ERROR");
                rem_switch_writting_error.InnerText = "Se produjo un error durante la escritura del interruptor remoto";
                root.AppendChild(rem_switch_writting_error);

                // remote switch result message written succesfull
                rem_switch_writting_ok = xmldoc.CreateElement("REM_SWITCH_WRITING_OK");
                rem_switch_writting_ok.InnerText = "interruptor remoto - OK";
                root.AppendChild(rem_switch_writting_ok);

                //Warm up power result configuration error
                warm_up_writting_error = xmldoc.CreateElement("WARM_UP_WRITING_ERROR");
                warm_up_writting_error.InnerText = "Se produjo un error al escribir la salida de activacion de potencia ";
                root.AppendChild(warm_up_writting_error);

                // Warm up power result message written succesfull
                warm_up_writting_ok = xmldoc.CreateElement("WARM_UP_WRITING_OK");
                // This OK text uses a different wording from its error sentence above. Each key's
                // text is independent of the others.
                warm_up_writting_ok.InnerText = "Tiempo de activation de la salida de alimentación - OK";
                root.AppendChild(warm_up_writting_ok);

                //Message to review incorrect parameters
                write_fail_msg = xmldoc.CreateElement("SETTINGS_REVIEW");
                // \r separates the statement from the request to review the settings and retry.
                write_fail_msg.InnerText = "Algunos parámetros no son correctos.\rPor favor, revise la configuración y vuelva a intentarlo.";
                root.AppendChild(write_fail_msg);

                //Wrong parameters label
                wrongs_parameters = xmldoc.CreateElement("WRONG_PARAMETERS");
                // Short title that goes with the SETTINGS_REVIEW message above.
                wrongs_parameters.InnerText = "Parámetros Incorrectos";
                root.AppendChild(wrongs_parameters);

                //Modbus link address
                modbus_add_data_link = xmldoc.CreateElement("MODBUS_ADD_DATA_LINK");
                // Full form of the link address label. MB_LINK further down holds the
                // abbreviation.
                modbus_add_data_link.InnerText = "Dirección del enlace Modbus";
                root.AppendChild(modbus_add_data_link);

                //Minimum Value
                mintemp = xmldoc.CreateElement("MINTEMP_ERROR");
                // MINTEMP_ERROR and MAXTEMP_ERROR hold short minimum and maximum value labels.
                // Their texts are stored exactly as written.
                mintemp.InnerText = "Valor Mínimo";
                root.AppendChild(mintemp);

                //Maximum Value
                maxtemp = xmldoc.CreateElement("MAXTEMP_ERROR");
                maxtemp.InnerText = "Valor Máximo";
                root.AppendChild(maxtemp);

                //Current Values
                cur_out_rang = xmldoc.CreateElement("CURRENT_OUT_OF_RANGE");
                // The text ends with a space, and InnerText keeps it. The CURRENT_ERROR text below
                // has no trailing space.
                cur_out_rang.InnerText = "Valores de Corriente ";
                root.AppendChild(cur_out_rang);

                //Attempts Value
                attempts_error = xmldoc.CreateElement("ATTEMPTS_ERROR");
                // One of the range labels grouped with MINTEMP_ERROR and MAXTEMP_ERROR above.
                attempts_error.InnerText = "Valor Tentativas";
                root.AppendChild(attempts_error);

                //Current Values
                current_error = xmldoc.CreateElement("CURRENT_ERROR");
                current_error.InnerText = "Valores de Corrente";
                root.AppendChild(current_error);

                //Remote Devices
                renote_divas = xmldoc.CreateElement("REMOTE_DEVICES");
                renote_divas.InnerText = "Dispositivos Remotos";
                root.AppendChild(renote_divas);

                //Analog Output header
                analog_outs = xmldoc.CreateElement("ANALOG_OUPTUTS");
                // A lookup has to use this key exactly as it is written, ANALOG_OUPTUTS.
                analog_outs.InnerText = "Salidas Analógicas";
                root.AppendChild(analog_outs);

                //Analog Input header
                analog_inputs = xmldoc.CreateElement("ANALOG_INPUTS");
                // The input and output headers are abbreviated with a period after the first word.
                analog_inputs.InnerText = "Ent. Analogicas";
                root.AppendChild(analog_inputs);

                //Digital input header
                digital_inputs = xmldoc.CreateElement("DIGITAL_INPUTS");
                digital_inputs.InnerText = "Ent. Digitales";
                root.AppendChild(digital_inputs);

                //Digital Output Header
                digital_outputs = xmldoc.CreateElement("DIGITAL_OUTPUTS");
                digital_outputs.InnerText = "Sal. Digitales";
                root.AppendChild(digital_outputs);

                //Serial Number header
                serial_number = xmldoc.CreateElement("SERIAL_NUMBER");
                // Abbreviated label for the serial number. SERIAL_WRITING_ERROR and
                // SERIAL_WRITING_OK are the write results for the same item.
                serial_number.InnerText = "Num. Serie";
                root.AppendChild(serial_number);

                //Input label
                ana_1 = xmldoc.CreateElement("ANALOG_1");
                // The channel labels ANALOG_1 to ANALOG_4 are numbered 1 to 4 in brackets.
                ana_1.InnerText = "Analóg.[1]";
                root.AppendChild(ana_1);

                //Input label
                ana_2 = xmldoc.CreateElement("ANALOG_2");
                ana_2.InnerText = "Analóg.[2]";
                root.AppendChild(ana_2);

                //Input label
                ana_3 = xmldoc.CreateElement("ANALOG_3");
                ana_3.InnerText = "Analóg.[3]";
                root.AppendChild(ana_3);

                //Input label
                ana_4 = xmldoc.CreateElement("ANALOG_4");
                ana_4.InnerText = "Analóg.[4]";
                root.AppendChild(ana_4);

                //Input label
                remote_out = xmldoc.CreateElement("REMOTE_OUPUT");
                // REMOTE_OUPUT and the later REMOTE_OUTPUT are two distinct keys with different
                // texts, and both are written.
                remote_out.InnerText = "Sa. Remota";
                root.AppendChild(remote_out);

                //Input label
                power_out = xmldoc.CreateElement("POWER_OUTPUT");
                power_out.InnerText = "Sa. Power";
                root.AppendChild(power_out);

                //Trigger input label
                trg_input = xmldoc.CreateElement("TRIGGER_INPUT");
                // Short label for the trigger input, in the same abbreviated style as the two
                // output labels above.
                trg_input.InnerText = "En. Trigger";
                root.AppendChild(trg_input);

                //Input label
                di_states = xmldoc.CreateElement("DI_STATES");
                // Vertical bars separate the input numbers in the text. The 1DI and 2DI variants
                // below list one and two inputs in the same way.
                di_states.InnerText = "DI 1|2|3|4";
                root.AppendChild(di_states);

                //Input label
                rst_count1 = xmldoc.CreateElement("RST_COUNTER_1");
                // The two counter reset labels are numbered [1] and [2], matching COUNTER_1 and
                // COUNTER_2 below.
                rst_count1.InnerText = "Reset Cnt.[1]";
                root.AppendChild(rst_count1);

                //Input label
                rst_count2 = xmldoc.CreateElement("RST_COUNTER_2");
                rst_count2.InnerText = "Reset Cnt.[2]";
                root.AppendChild(rst_count2);

                //Input label
                di_1db = xmldoc.CreateElement("DI_STATES_1DI");
                di_1db.InnerText = "DI 1";
                root.AppendChild(di_1db);

                //Input label
                di_2db = xmldoc.CreateElement("DI_STATES_2DI");
                di_2db.InnerText = "DI 1|2";
                root.AppendChild(di_2db);

                //Output index
                out_index = xmldoc.CreateElement("OUTPUT_INDEX");
                out_index.InnerText = "Índice Salida";
                root.AppendChild(out_index);

                //Minimum remote value
                min_value = xmldoc.CreateElement("MIN_VALUE");
                min_value.InnerText = "Valor Min.";
                root.AppendChild(min_value);

                //Maximum remote value
                max_value = xmldoc.CreateElement("MAX_VALUE");
                max_value.InnerText = "Valor Máx.";
                root.AppendChild(max_value);

                //Off string of Checkbox
                off = xmldoc.CreateElement("OFF");
                // The OFF and ON texts are abbreviations ending in a period.
                off.InnerText = "Apag.";
                root.AppendChild(off);

                //On string of Checkbox
                on = xmldoc.CreateElement("ON");
                on.InnerText = "Encen.";
                root.AppendChild(on);

                //Output Offset string
                out_offset = xmldoc.CreateElement("OUTPUT_OFFSET");
                // Abbreviated label. TOOLTIP_ANALOG_OFFSET near the end gives the longer
                // explanation and the unit.
                out_offset.InnerText = "Offset Sa.";
                root.AppendChild(out_offset);

                //Attempts number string
                attempt = xmldoc.CreateElement("ATTEMPT_NUM");
                // Abbreviated label for the attempts count. TOOLTIP_ANALOG_ATTEMPTS explains what
                // the count means.
                attempt.InnerText = "N. Intentos";
                root.AppendChild(attempt);

                //MB Link address string
                mb_link = xmldoc.CreateElement("MB_LINK");
                // Abbreviated form of MODBUS_ADD_DATA_LINK above.
                mb_link.InnerText = "Dir. Enlace MB";
                root.AppendChild(mb_link);

                //Actual Current string
                actual_current = xmldoc.CreateElement("ACTUAL_CURRENT");
                // This text is the same as the CURRENT entry further down, under another key.
                actual_current.InnerText = "Corriente";
                root.AppendChild(actual_current);

                //Wireless ID string
                wnid = xmldoc.CreateElement("WN_NETWORK_ID");
                // The trailing colon is part of the stored text, as in WN_NETWORK_CHANNEL and the
                // DI_1 to DI_4 entries.
                wnid.InnerText = "ID Red Inal.:";
                root.AppendChild(wnid);

                //Wireless Channel RF string
                wn_ch_rf = xmldoc.CreateElement("WN_NETWORK_CHANNEL");
                wn_ch_rf.InnerText = "Canal RF:";
                root.AppendChild(wn_ch_rf);

                //start logger string
                start = xmldoc.CreateElement("START");
                // START and STOP are captions for starting and stopping the data logging, the same
                // logging WRNLOGGER asks about.
                start.InnerText = "Comenzar";
                root.AppendChild(start);

                //stop logger string
                stop = xmldoc.CreateElement("STOP");
                stop.InnerText = "Terminar";
                root.AppendChild(stop);

                //Origin ID string
                orgid = xmldoc.CreateElement("ORIGIN_ID");
                // Column labels for packet details follow: origin, destination, jumps, packet type
                // and time.
                orgid.InnerText = "ID Origen";
                root.AppendChild(orgid);

                //Destination ID string
                destid = xmldoc.CreateElement("DESTINATION_ID");
                destid.InnerText = "ID Destino";
                root.AppendChild(destid);

                //Jmps string
                jumps = xmldoc.CreateElement("JUMPS");
                jumps.InnerText = "Salta";
                root.AppendChild(jumps);

                //Packet string
                packet = xmldoc.CreateElement("PACKET_TYPE");
                packet.InnerText = "Tipo Paquete";
                root.AppendChild(packet);

                //Time string
                time = xmldoc.CreateElement("TIME");
                time.InnerText = "Fecha";
                root.AppendChild(time);

                // Operation Mode Label
                op_mode = xmldoc.CreateElement("OPERATION_MODE");
                // The operation mode label comes before its two option texts, END_DEVICE and
                // REPEATER.
                op_mode.InnerText = "Modo Operación";
                root.AppendChild(op_mode);

                // End Device Label
                node_mode = xmldoc.CreateElement("END_DEVICE");
                // END_DEVICE keeps the English term as its text, while REPEATER is translated.
                node_mode.InnerText = "End Device";
                root.AppendChild(node_mode);

                // Repeater Label
                repeater_mode = xmldoc.CreateElement("REPEATER");
                repeater_mode.InnerText = "Repetidor";
                root.AppendChild(repeater_mode);

                //Device
                device = xmldoc.CreateElement("DEVICE");
                device.InnerText = "Dispositivo";
                root.AppendChild(device);

                //GTW Index address string
                gtw_ind = xmldoc.CreateElement("GTW_MODBUS_INDEX");
                gtw_ind.InnerText = "Índice Modbus GTW";
                root.AppendChild(gtw_ind);

                //Analog mode Input string
                ana_m_1 = xmldoc.CreateElement("ANALOG_INPUT_1_MODE");
                // The per-input mode labels are numbered 1 to 4 in their text.
                ana_m_1.InnerText = "Modo Ent. Analóg. 1";
                root.AppendChild(ana_m_1);

                //Analog mode Input string
                ana_m_2 = xmldoc.CreateElement("ANALOG_INPUT_2_MODE");
                ana_m_2.InnerText = "Modo Ent. Analóg. 2";
                root.AppendChild(ana_m_2);

                //Analog mode Input string
                ana_m_3 = xmldoc.CreateElement("ANALOG_INPUT_3_MODE");
                ana_m_3.InnerText = "Modo Ent. Analóg. 3";
                root.AppendChild(ana_m_3);

                //Analog mode Input string
                ana_m_4 = xmldoc.CreateElement("ANALOG_INPUT_4_MODE");
                ana_m_4.InnerText = "Modo Ent. Analóg. 4";
                root.AppendChild(ana_m_4);

                //counter string
                count1 = xmldoc.CreateElement("COUNTER_1");
                count1.InnerText = "Contador[1]";
                root.AppendChild(count1);

                //counter string
                count2 = xmldoc.CreateElement("COUNTER_2");
                count2.InnerText = "Contador[2]";
                root.AppendChild(count2);

                //External temperature string
                tempext1 = xmldoc.CreateElement("EXT_TEMP_1");
                // The external temperature labels are numbered [1] and [2], like the counters
                // above.
                tempext1.InnerText = "Temp. Ext.[1]";
                root.AppendChild(tempext1);

                //External temperature string
                tempext2 = xmldoc.CreateElement("EXT_TEMP_2");
                tempext2.InnerText = "Temp Ext.[2]";
                root.AppendChild(tempext2);

                //Current string
                current = xmldoc.CreateElement("CURRENT");
                current.InnerText = "Corriente";
                root.AppendChild(current);

                //Voltage string
                vol = xmldoc.CreateElement("VOLTAGE");
                // The accent is stored as is. VOLTS_UNIT holds the matching unit symbol.
                vol.InnerText = "Tensión";
                root.AppendChild(vol);

                //Edge trigger string
                edge = xmldoc.CreateElement("EDGE_TRIGGER");
                edge.InnerText = "Transiçión Trigger";
                root.AppendChild(edge);

                //DI Status string
                di_tgt_state = xmldoc.CreateElement("DI_STATE");
                di_tgt_state.InnerText = "Estado DI";
                root.AppendChild(di_tgt_state);

                //Enable DI trigger communications
                di_enable_trigger = xmldoc.CreateElement("DI_ENABLE_TRIGGER");
                // This is a full sentence, not a short label, so its text is longer than the
                // neighbouring entries.
                di_enable_trigger.InnerText = "Habilitar comunicación por eventos";
                root.AppendChild(di_enable_trigger);

                //Digital Input 1 
                di_1 = xmldoc.CreateElement("DI_1");
                // Each digital input label ends with a colon, which is part of the stored text.
                di_1.InnerText = "Entrada Digital 1:";
                root.AppendChild(di_1);

                //Digital Input 2 
                di_2 = xmldoc.CreateElement("DI_2");
                di_2.InnerText = "Entrada Digital 2:";
                root.AppendChild(di_2);

                //Digital Input 3 
                di_3 = xmldoc.CreateElement("DI_3");
                di_3.InnerText = "Entrada Digital 3:";
                root.AppendChild(di_3);

                //Digital Input 4 
                di_4 = xmldoc.CreateElement("DI_4");
                di_4.InnerText = "Entrada Digital 4:";
                root.AppendChild(di_4);

                //DI Disables triggers
                disabled = xmldoc.CreateElement("DISABLED");
                // The edge options DISABLED, RISING_EDGE, FALLING_EDGE, BOTH, COUNTER and
                // EDGE_NONE are separate keys written one after another.
                disabled.InnerText = "Discapacitado";
                root.AppendChild(disabled);

                //DI Triger en flanco ascendente
                rising_edge = xmldoc.CreateElement("RISING_EDGE");
                rising_edge.InnerText = "Trans. Arriba";
                root.AppendChild(rising_edge);

                //DI Triger en flanco descendento
                falling_edge = xmldoc.CreateElement("FALLING_EDGE");
                falling_edge.InnerText = "Trans. Abajo";
                root.AppendChild(falling_edge);

                //DI Triger flanco ambos flancos
                both = xmldoc.CreateElement("BOTH");
                both.InnerText = "Ambas Trans.";
                root.AppendChild(both);

                //DI Contador
                counter = xmldoc.CreateElement("COUNTER");
                counter.InnerText = "Contador";
                root.AppendChild(counter);

                //DI sin trigger
                none = xmldoc.CreateElement("EDGE_NONE");
                // The key is EDGE_NONE, not NONE. Lookups have to use the full key.
                none.InnerText = "No Trigger";
                root.AppendChild(none);

                //Analog out lost comm string
                lost_dac = xmldoc.CreateElement("LOST_COMM_OUTPUT");
                // Abbreviated label. TOOLTIP_TRANSMITTER_DO_LOST_COMM and TOOLTIP_ANALOG_ATTEMPTS
                // give the longer explanations.
                lost_dac.InnerText = "Sal. Perdida Com.";
                root.AppendChild(lost_dac);

                //Cicles number string
                cicles_num = xmldoc.CreateElement("CICLES_NUMBER");
                cicles_num.InnerText = "Numero Ciclos";
                root.AppendChild(cicles_num);

                //Comm startup state string
                com_state = xmldoc.CreateElement("STARTUP_STATE");
                // Startup and communication-lost state labels. TOOLTIP_TRANSMITER_DO_STARTUP_STATE
                // and TOOLTIP_TRANSMITTER_DO_LOST_COMM hold the help texts for them.
                com_state.InnerText = "Estado Inicio";
                root.AppendChild(com_state);

                //Comm lost state string
                com_lost = xmldoc.CreateElement("COMM_LOST_STATE");
                com_lost.InnerText = "Estado Perdida Comun.";
                root.AppendChild(com_lost);

                //Last state string
                last_state = xmldoc.CreateElement("LAST_STATE");
                last_state.InnerText = "Último Estado";
                root.AppendChild(last_state);

                //Remote output string
                remote_output = xmldoc.CreateElement("REMOTE_OUTPUT");
                remote_output.InnerText = "Salida Remota";
                root.AppendChild(remote_output);

                //Real output string
                real_state = xmldoc.CreateElement("ACTUAL_STATE");
                real_state.InnerText = "Estado Atual";
                root.AppendChild(real_state);

                //Power output string
                warm_up_p = xmldoc.CreateElement("POWER_WARM_UP");
                // Abbreviated label for the power output.
                warm_up_p.InnerText = "Sal. Activa. Power";
                root.AppendChild(warm_up_p);

                //Warm up time string
                warm_up_power = xmldoc.CreateElement("WARM_UP");
                // The unit "(s)" is included in this label's own text. SECONDS_UNIT is a separate
                // entry that holds only "s".
                warm_up_power.InnerText = "Tiempo de Inicio (s)";
                root.AppendChild(warm_up_power);

                // Reading serial number
                read_serial_num = xmldoc.CreateElement("READING_SERIAL_NUM");
                // Progress texts for each item that is read follow. Each ends in "..." and is
                // stored as a complete sentence.
                read_serial_num.InnerText = "Leyendo Numero de Serie...";
                root.AppendChild(read_serial_num);

                // Reading modbus index
                read_modbus_ind = xmldoc.CreateElement("READING_MODBUS_INDEX");
                read_modbus_ind.InnerText = "Leyendo Índice Modbus...";
                root.AppendChild(read_modbus_ind);

                // Reading refresh time
                read_refresh_time = xmldoc.CreateElement("READING_REFRESH_TIME");
                read_refresh_time.InnerText = "Leyendo Tiempo de actualización...";
                root.AppendChild(read_refresh_time);

                // Reading device operation mode
                read_dev_operation = xmldoc.CreateElement("READING_DEVICE_OPERATION");
                read_dev_operation.InnerText = "Leyendo Modo de Operación...";
                root.AppendChild(read_dev_operation);

                // Reading Wireless Network ID
                read_wn_idt = xmldoc.CreateElement("READING_WN_ID");
                read_wn_idt.InnerText = "Leyendo ID red inalambrica...";
                root.AppendChild(read_wn_idt);

                // Reading Wireless Network Channel
                read_wn_ch = xmldoc.CreateElement("READING_WN_CHANNEL");
                read_wn_ch.InnerText = "Leyendo canal RF red inalambrica...";
                root.AppendChild(read_wn_ch);

                // Reading analog input [0]
                read_ana_0 = xmldoc.CreateElement("READING_AN_0");
                // These four entries number the inputs [0] to [3], while the ANALOG_ and
                // ANALOG_INPUT_ entries use 1 to 4.
                read_ana_0.InnerText = "Leyendo entrada analógica[0]...";
                root.AppendChild(read_ana_0);

                // Reading analog input [1]
                read_ana_1 = xmldoc.CreateElement("READING_AN_1");
                read_ana_1.InnerText = "Leyendo entrada analógica[1]...";
                root.AppendChild(read_ana_1);

                // Reading analog input [2]
                read_ana_2 = xmldoc.CreateElement("READING_AN_2");
                read_ana_2.InnerText = "Leyendo entrada analógica[2]...";
                root.AppendChild(read_ana_2);

                // Reading analog input [3]
                read_ana_3 = xmldoc.CreateElement("READING_AN_3");
                read_ana_3.InnerText = "Leyendo entrada analógica[3]...";
                root.AppendChild(read_ana_3);

                // Reading trigger mode
                read_trigger = xmldoc.CreateElement("READING_TRIGGER");
                read_trigger.InnerText = "Leyendo modo Trigger...";
                root.AppendChild(read_trigger);

                // Reading lost comm
                read_lost_comm = xmldoc.CreateElement("READING_LOST_COMM");
                // This is the longest of the progress texts, but it stays on one line with no \r.
                read_lost_comm.InnerText = "Leyendo configuraciones de salida de perdida de comunicación...";
                root.AppendChild(read_lost_comm);

                // Reading remote switch
                read_remote_sw = xmldoc.CreateElement("READING_REMOTE_SWITCH");
                read_remote_sw.InnerText = "Leyendo configuraciones de switch remoto...";
                root.AppendChild(read_remote_sw);

                // Reading warm up
                read_warm_up = xmldoc.CreateElement("READING_WARM_UP");
                read_warm_up.InnerText = "Leyendo tiempo de activación de salida de alimentación...";
                root.AppendChild(read_warm_up);

                // Reading  internal temperature
                read_int_temp = xmldoc.CreateElement("READING_INT_TEMP");
                read_int_temp.InnerText = "Leyendo temperatura interna...";
                root.AppendChild(read_int_temp);

                // Reading  power voltage
                read_pwr_volt = xmldoc.CreateElement("READING_POWER_VOLT");
                read_pwr_volt.InnerText = "Leyendo voltaje...";
                root.AppendChild(read_pwr_volt);  

                // Reading  Firmware version
                read_fw = xmldoc.CreateElement("READING_FW_VERSION");
                // FW and HW stay abbreviated in the stored text.
                read_fw.InnerText = "Leyendo versión de FW...";
                root.AppendChild(read_fw);

                // Reading Hardware version
                read_hw = xmldoc.CreateElement("READING_HW_VERSION");
                read_hw.InnerText = "Leyendo versión de HW...";
                root.AppendChild(read_hw);

                // Reading transmitter description
                read_tran_desc = xmldoc.CreateElement("READING_TRANSMITTER_DESCRIPTION");
                read_tran_desc.InnerText = "Leyendo descripción del transmisor...";
                root.AppendChild(read_tran_desc);

                // success writting transmitter description
                write_tran_desc_ok = xmldoc.CreateElement("WRITING_TRANSMITTER_DESCRIPTION_OK");
                // The description pair uses OK and ERROR suffixes on the key, while the sensor
                // pair below uses OK and NOK.
                write_tran_desc_ok.InnerText = "A escribir la descripción del transmisor - OK";
                root.AppendChild(write_tran_desc_ok);

                // error writting transmitter description
                write_tran_desc_nok = xmldoc.CreateElement("WRITING_TRANSMITTER_DESCRIPTION_ERROR");
                write_tran_desc_nok.InnerText = "Se produjo un error en la escritura de la descripción del transmisor";
                root.AppendChild(write_tran_desc_nok);

                // Reading sensor settings
                read_sensor = xmldoc.CreateElement("READING_SENSOR_SETTINGS");
                read_sensor.InnerText = "Leyendo la configuración del sensor...";
                root.AppendChild(read_sensor);

                // success writting transmitter sensors
                write_sensor_ok = xmldoc.CreateElement("WRITING_SENSOR_SETTINGS_OK");
                write_sensor_ok.InnerText = "A escribir la configuración del sensor - OK";
                root.AppendChild(write_sensor_ok);

                // error writting transmitter sensors
                write_sensor_nok = xmldoc.CreateElement("WRITING_SENSOR_SETTINGS_NOK");
                write_sensor_nok.InnerText = "Se produjo un error en la escritura de configuración del sensor";
                root.AppendChild(write_sensor_nok);

                // Reading  external temperature
                read_ext_temp = xmldoc.CreateElement("READING_EXTERNAL_TEMPERATURE");
                read_ext_temp.InnerText = "Leyendo la temperatura del sensor externo...";
                root.AppendChild(read_ext_temp);

                // Reading  transmitter internal temperature
                read_int_temp_transmitter = xmldoc.CreateElement("READING_INTERNAL_TEMPERATURE");
                read_int_temp_transmitter.InnerText = "Leyendo la  temperatura interna del transmisor...";
                root.AppendChild(read_int_temp_transmitter);

                // success writting Digital Inputs
                write_di_ok = xmldoc.CreateElement("WRITING_DI_EVEN_OK");
                // The keys are spelled WRITING_DI_EVEN_OK, WRITING_DI_EVEN_NOK and so on. Lookups
                // have to match them exactly.
                write_di_ok.InnerText = "A escribir la configuración del Digital Inputs - OK";
                root.AppendChild(write_di_ok);

                // wrror writting Digital Inputs
                write_di_nok = xmldoc.CreateElement("WRITING_DI_EVEN_NOK");
                write_di_nok.InnerText = "A escribir la configuración del Digital Inputs - NOK";
                root.AppendChild(write_di_nok);

                // success writting Digital Inputs Trigger
                write_di_trigger_ok = xmldoc.CreateElement("WRITING_DI_EVEN_ENABLE_OK");
                // The trigger enable pair follows the same OK/NOK layout as the digital input pair
                // above.
                write_di_trigger_ok.InnerText = "A escribir la configuración de activación Digital Inputs Trigger - OK";
                root.AppendChild(write_di_trigger_ok);

                // error writting Digital Inputs Trigger
                write_di_trigger_nok = xmldoc.CreateElement("WRITING_DI_EVEN_ENABLE_NOK");
                write_di_trigger_nok.InnerText = "A escribir la configuración de activación Digital Inputs Trigger - NOK";
                root.AppendChild(write_di_trigger_nok);

                //Comunication Period tooltip
                tooltip_comm_period = xmldoc.CreateElement("TOOLTIP_COMMUNICATION_PERIOD");
                // The tooltip texts are built by joining literals and "\r" with +. Every part is a
                // constant, so the compiler produces one string. The range of 1 to 43200 seconds
                // in the text is only text; nothing here checks a value against it.
                tooltip_comm_period.InnerText = "Periodo de Comunicación:" + "\r" + "Permite definir el período de comunicación para este dispositivo remoto." + "\r" + "[1 to 43200]s";
                root.AppendChild(tooltip_comm_period);

                //Write button tooltip
                tooltip_write_modbus = xmldoc.CreateElement("TOOLTIP_WRITE_MODBUS");
                // Two sentences joined by \r: what the click writes, and what the gateway does
                // with it.
                tooltip_write_modbus.InnerText = "Haga clic para escribir el período de comunicación en el mapa modbus." + "\r" + "El Gateway enviará los datos al correspondiente transmisor.";
                root.AppendChild(tooltip_write_modbus);

                //Activate write file button
                tooltip_btn_activate_log = xmldoc.CreateElement("TOOLTIP_ACTIVATE_LOG");
                // A single-line tooltip with no \r.
                tooltip_btn_activate_log.InnerText = "Haga clic para activar / desactivar el registro de datos en un archivo CSV para el transmisor actual.";
                root.AppendChild(tooltip_btn_activate_log);

                //Remote Digital Output GTW tooltip
                tooltip_remote_out_gtw = xmldoc.CreateElement("TOOLTIP_REMOTE_OUTPUT_GTW");
                tooltip_remote_out_gtw.InnerText = "Define el estado de la salida digital remota." + "\r" + "Haga clic en escribir para guardar los datos en el modbus." + "\r" + "Lo gateway enviará los datos cuando el transmisor esté disponible.";
                root.AppendChild(tooltip_remote_out_gtw);

                //Transmitter index - Gateway tooltip
                tooltip_node_indext_gtw = xmldoc.CreateElement("TOOLTIP_NODE_INDEX_GTW");
                // The range 1 to 55 appears only in the text. The same range is stated again in
                // TOOLTIP_TRANSMITTER_MODBUS_INDEX.
                tooltip_node_indext_gtw.InnerText = "Seleccione el índice del transmisor [1 a 55] del que desea ver los datos";
                root.AppendChild(tooltip_node_indext_gtw);

                //Analog Output Index tooltip
                tooltip_ana_out = xmldoc.CreateElement("TOOLTIP_ANALOG_OUTPUT_INDEX");
                // The range 1 to 8 is part of the text only.
                tooltip_ana_out.InnerText = "Seleccione la salida analógica [1 a 8] de la que desea ver los datos";
                root.AppendChild(tooltip_ana_out);

                //Analog minimum tooltip
                tooltip_analog_min = xmldoc.CreateElement("TOOLTIP_ANALOG_MIN_VALUE");
                // According to these two texts, the minimum value corresponds to 4 mA of output
                // current and the maximum to 20 mA.
                tooltip_analog_min.InnerText = "Valor mínimo -> Corriente de salida de 4 mA";
                root.AppendChild(tooltip_analog_min);

                //Analog maximum tooltip
                tooltip_analog_max = xmldoc.CreateElement("TOOLTIP_ANALOG_MAX_VALUE");
                tooltip_analog_max.InnerText = "Valor máximo -> Corriente de salida de 20mA";
                root.AppendChild(tooltip_analog_max);

                //Analog output offset
                tooltip_output_offset = xmldoc.CreateElement("TOOLTIP_ANALOG_OFFSET");
                // The unit named in the text is uA, the same symbol stored under the UA key above.
                tooltip_output_offset.InnerText = "Desviación de corriente de salida en uA";
                root.AppendChild(tooltip_output_offset);

                //Analog attempts Tooltip
                tooltip_analog_attempts = xmldoc.CreateElement("TOOLTIP_ANALOG_ATTEMPTS");
                // The expression spans two source lines. Only the explicit "\r" puts a line break
                // in the string; the break in the source adds nothing.
                tooltip_analog_attempts.InnerText = "Número de períodos de comunicación sin información" + "\r" +
                    "para señalar corriente de error en la salida analógica";
                root.AppendChild(tooltip_analog_attempts);

                //Analog Out Modbus address
                tooltip_mb_link = xmldoc.CreateElement("TOOLTIP_MODBUS_ADDRESS_LINK");
                // Same layout as the tooltip above: two literals joined by an explicit \r.
                tooltip_mb_link.InnerText = "Dirección modbus de la grandeza a ser" + "\r" +
                    "convertida en corriente en la salida";
                root.AppendChild(tooltip_mb_link);

                //Current value toltip
                tooltip_actual_current = xmldoc.CreateElement("TOOLTIP_ACTUAL_CURRENT");
                // A single-line tooltip for the current shown next to ACTUAL_CURRENT.
                tooltip_actual_current.InnerText = "Corriente actual calculada para la salida";
                root.AppendChild(tooltip_actual_current);

                //Modbus Address tooltip
                tooltip_mb_slave_add = xmldoc.CreateElement("TOOLTIP_MODBUS_ADDRESS_SLAVE_CONFIG");
                tooltip_mb_slave_add.InnerText = "Dirección modbus slave de puerta de enlace";
                root.AppendChild(tooltip_mb_slave_add);

                //Modbus Address tooltip
                tooltip_write_mb_slave_add = xmldoc.CreateElement("TOOLTIP_MODBUS_ADDRESS_SLAVE_CONFIG");
                tooltip_write_mb_slave_add.InnerText = "Establecer la dirección de modbus esclavo de la puerta de enlace";
                root.AppendChild(tooltip_write_mb_slave_add);

                //Wireless network Id tooltip
                tooltip_wn_id = xmldoc.CreateElement("TOOLTIP_WIRELESS_NETWORK_ID");
                // Two lines joined by \r. The text states that the value has to be the same on
                // every device of the network.
                tooltip_wn_id.InnerText = "Establecer el ID de red inalámbrica. Debe ser igual en todos" + "\r" +
                    "los dispositivos de la red para que se comuniquen entre sí.";
                root.AppendChild(tooltip_wn_id);

                //Wireless channel tooltip
                tooltip_wn_ch = xmldoc.CreateElement("TOOLTIP_WIRELESS_CHANNEL");
                // Three lines. The channel range of 1 to 16 is written in the text, and nothing
                // here checks it.
                tooltip_wn_ch.InnerText = "Definir canal inalámbrico [1-16]." + "\r" +
                    "Debe ser igual en todos los dispositivos" + "\r" + "de la red para que se comuniquen entre sí.";
                root.AppendChild(tooltip_wn_ch);

                //READ button tooltip
                tooltip_read_button = xmldoc.CreateElement("TOOLTIP_READ_BUTTON");
                tooltip_read_button.InnerText = "Haga clic para leer la configuración del dispositivo.";
                root.AppendChild(tooltip_read_button);

                //Write button tooltip
                tooltip_write_button = xmldoc.CreateElement("TOOLTIP_WRITE_BUTTON");
                tooltip_write_button.InnerText = "Haga clic para escribir la configuración del dispositivo.";
                root.AppendChild(tooltip_write_button);

                //Transmitter Index for Gateway
                tooltip_transmitter_modbus_index = xmldoc.CreateElement("TOOLTIP_TRANSMITTER_MODBUS_INDEX");
                // This text repeats the 1 to 55 range that appears in TOOLTIP_NODE_INDEX_GTW.
                tooltip_transmitter_modbus_index.InnerText = "Define la ventana de direcciones modbus de la puerta de entrada donde se reciben los datos del transmisor [1 a 55]";
                root.AppendChild(tooltip_transmitter_modbus_index);

                //Transmitter Operating Mode
                tooltip_device_operating_mode = xmldoc.CreateElement("TOOLTIP_TRANSMITTER_OPERATION_MODE");
                // Three lines: a heading, then one line for each operating mode, END_DEVICE and
                // REPEATER, joined by \r.
                tooltip_device_operating_mode.InnerText = "Define el modo de funcionamiento del transmisor:" + "\r" +
                    "End Device -> Envía la información de las entradas y va a sleep" + "\r" +
                    "Repeater -> Envía la información de las entradas y reenvía paquetes de red";
                root.AppendChild(tooltip_device_operating_mode);

                //Transmitter Analog inputs 
                tooltip_transmitter_ana_inputs = xmldoc.CreateElement("TOOLTIP_TRANSMITTER_ANALOG_INPUTS");
                tooltip_transmitter_ana_inputs.InnerText = "Modo de funcionamiento de la entrada analógica";
                root.AppendChild(tooltip_transmitter_ana_inputs);

                //Transmitter communication trigger
                tooltip_transmitter_comm_trigger = xmldoc.CreateElement("TOOLTIP_TRANSMITTER_COMM_TRIGGER");
                tooltip_transmitter_comm_trigger.InnerText = "Modo de funcionamiento de la entrada digital de disparo de comunicación";
                root.AppendChild(tooltip_transmitter_comm_trigger);

                //Transmitter Digital out comm periods
                tooltip_transmitter_do_comm = xmldoc.CreateElement("TOOLTIP_TRANSMITTER_DO_COMM");
                // Two lines joined by \r, in the same structure as TOOLTIP_ANALOG_ATTEMPTS.
                tooltip_transmitter_do_comm.InnerText = "Número de períodos de comunicación sin información" + "\r" +
                    "para declarar error de conexión";
                root.AppendChild(tooltip_transmitter_do_comm);

                //Transmitter DO Startup state
                tooltip_transmitter_do_startup_state = xmldoc.CreateElement("TOOLTIP_TRANSMITER_DO_STARTUP_STATE");
                // The key is spelled TOOLTIP_TRANSMITER_DO_STARTUP_STATE, with a single T, and has
                // to be looked up in that form.
                tooltip_transmitter_do_startup_state.InnerText = "Estado de salida digital al iniciar el dispositivo";
                root.AppendChild(tooltip_transmitter_do_startup_state);

                //Transmitter Digital out Comm Lost
                tooltip_transmitter_do_lost_comm = xmldoc.CreateElement("TOOLTIP_TRANSMITTER_DO_LOST_COMM");
                tooltip_transmitter_do_lost_comm.InnerText = "Estado de la salida digital cuando pierde comunicación con el Gateway";
                root.AppendChild(tooltip_transmitter_do_lost_comm);

                //Transmitter Warm up time
                tooltip_transmitter_warm_up_time = xmldoc.CreateElement("TOOLTIP_TRANSMITTER_WARM_UP_TIME");
                // This is the last entry. The Save call that follows writes the whole tree,
                // declaration first, to FileName in one step; if it throws, the catch reports the
                // error.
                tooltip_transmitter_warm_up_time.InnerText = "Tiempo en segundos para activar la salida digital antes de enviar los datos a Gateway";
                root.AppendChild(tooltip_transmitter_warm_up_time);

                // Save the file
                xmldoc.Save(FileName);
            }
            catch (Exception ex)
            {
                // The caption is fixed English text, and the body is the exception's own message.
                // After the box is closed the method returns normally, so the caller carries on
                // with no file, or with none newer than a deleted one.
                MessageBox.Show(ex.Message, "Creating Spanish Language File", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }
    }
}

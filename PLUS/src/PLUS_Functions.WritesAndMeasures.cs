/*
 * Builds fixed-length command frames for a PLUS device, sends them through Send_Command_to_Device
 * and interprets the reply, covering configuration writes, calibration and measurement reads. Each
 * method takes a template from Get_Command_Info and copies its first two bytes. It fills the
 * payload and stamps a two-byte checksum into the last two bytes with CalculateCHK, then stores
 * the new array back in the shared command field before sending. Writes count as accepted when
 * reply byte 1 is 0xFF, and most also require a nonzero byte 0; reads accept a reply whose byte 1
 * matches the request's byte 1 and reinterpret four following bytes in host byte order. Every
 * failure, including exceptions, collapses into false, 0, 0xFFFF or UNKNOW_MODEL, so callers
 * cannot tell a rejected command from a broken link.
 */
using System;
using System.Text;
using System.IO.Ports;


namespace PLUS
{
    public partial class PLUS_Functions
    {
        //=======================================================================
        //                   Public methods                                 
        //=======================================================================
        //============================================
        //          Configuration methods
        //============================================
        public bool setRemoteSwitchSettings(ushort remSwitch2Configure, availableStates startState, availableStates lostCommState)
        {
            // Sends a 7-byte frame: template bytes 0-1, switch number in byte 2, start-state code
            // in byte 3, lost-communication code in byte 4, checksum in bytes 5-6. The switch
            // number is cast to byte, so 258 goes out as 2. Returns true only when reply byte 1 is
            // 0xFF; byte 0 of the reply is not checked here, unlike the Modbus and ID writes.
            bool status = false;
            try
            {
                command = Get_Command_Info(Command_Names.SET_REMOTE_SWITCH_SETTINGS);

                byte[] commandBytes = new byte[7];
                commandBytes[0] = command.Command_bytes[0];
                commandBytes[1] = command.Command_bytes[1];
                commandBytes[2] = (byte)remSwitch2Configure;
                // ON is sent as 1, LAST_STATE as 2, and any other availableStates value as 0.
                if (startState == availableStates.ON)
                    commandBytes[3] = 0x01;
                else if (startState == availableStates.LAST_STATE)
                    commandBytes[3] = 0x02;
                else
                    commandBytes[3] = 0x00;

                // Same mapping for the state used when communication is lost, so passing
                // LAST_STATE for both parameters makes bytes 3 and 4 both equal 2.
                if (lostCommState == availableStates.ON)
                    commandBytes[4] = 0x01;
                else if (lostCommState == availableStates.LAST_STATE)
                    commandBytes[4] = 0x02;
                else
                    commandBytes[4] = 0x00;

                // Must run after every payload byte is set, because the checksum sums bytes 0-4
                // and overwrites bytes 5-6.
                CalculateCHK(ref commandBytes);

                // The object passed to Send_Command_to_Device carries the frame in Command_bytes,
                // so the shared field holds this request until the next method call replaces it.
                command.Command_bytes = commandBytes;
                byte[] receivedcommand = Send_Command_to_Device(command);

                // A null reply or one shorter than two bytes throws here, and the catch below
                // reports false exactly as it would for a rejected command.
                if (receivedcommand[1] == (byte)0xFF)
                    status = true;
                else
                    status = false;
            }
            catch
            {
                status = false;
            }

            return status;
        }

        /// <summary>
        /// Configures the edge sensitivity of one trigger input with a 6-byte frame: trigger number
        /// truncated to a byte in byte 2, mode code in byte 3, checksum in bytes 4-5. Returns false
        /// on any exception or when reply byte 1 is not 0xFF.
        /// </summary>
        public bool setTriggerMode(uint trigger2Configure, triggerMode triggerMode2Set)
        {
            try
            {
                bool status = false;

                command = Get_Command_Info(Command_Names.SET_TRIGGER_MODE);

                byte[] commandBytes = new byte[6];
                commandBytes[0] = command.Command_bytes[0];
                commandBytes[1] = command.Command_bytes[1];
                commandBytes[2] = (byte)trigger2Configure;

                // RISING_EDGE is sent as 1, FALLING_EDGE as 2 and BOTH as 3; any other triggerMode
                // value is sent as 0.
                if (triggerMode2Set == triggerMode.RISING_EDGE)
                    commandBytes[3] = 0x01;
                else if (triggerMode2Set == triggerMode.FALLING_EDGE)
                    commandBytes[3] = 0x02;
                else if (triggerMode2Set == triggerMode.BOTH)
                    commandBytes[3] = 0x03;
                else
                    commandBytes[3] = 0x00;

                // Sums bytes 0-3 only, so byte 3 must already hold the mode code when this runs.
                CalculateCHK(ref commandBytes);

                command.Command_bytes = commandBytes;
                byte[] receivedcommand = Send_Command_to_Device(command);

                if (receivedcommand[1] == (byte)0xFF)
                    status = true;

                return status;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// Same frame layout and state mapping as setRemoteSwitchSettings, but byte 2 carries
        /// failsNumber; values above 255 are truncated, so 300 becomes 44.
        /// </summary>
        public bool setLostConnectionSetting(uint failsNumber, availableStates startState, availableStates lostCommSate)
        {
            try
            {
                bool status = false;

                command = Get_Command_Info(Command_Names.SET_CONNECTION_LOST_SETTINGS);

                byte[] commandBytes = new byte[7];
                commandBytes[0] = command.Command_bytes[0];
                commandBytes[1] = command.Command_bytes[1];
                commandBytes[2] = (byte)failsNumber;

                if (startState == availableStates.ON)
                    commandBytes[3] = 0x01;
                else if (startState == availableStates.LAST_STATE)
                    commandBytes[3] = 0x02;
                else
                    commandBytes[3] = 0x00;

                if (lostCommSate == availableStates.ON)
                    commandBytes[4] = 0x01;
                else if (lostCommSate == availableStates.LAST_STATE)
                    commandBytes[4] = 0x02;
                else
                    commandBytes[4] = 0x00;

                CalculateCHK(ref commandBytes);

                command.Command_bytes = commandBytes;
                byte[] receivedcommand = Send_Command_to_Device(command);

                if (receivedcommand[1] == (byte)0xFF)
                    status = true;

                return status;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// Selects current or voltage sensing for one analog input: input number in byte 2, CURRENT
        /// as 1, VOLTAGE as 2, anything else as 0, checksum in bytes 4-5. The mode comes first in
        /// the parameter list but second in the frame.
        /// </summary>
        public bool setAnalogInputMode(analogInputMode analogMode, uint analogInputNumber)
        {
            bool status = false;
            try
            {
                command = Get_Command_Info(Command_Names.SET_ANALOG_INPUT_MODE);

                byte[] commandBytes = new byte[6];
                commandBytes[0] = command.Command_bytes[0];
                commandBytes[1] = command.Command_bytes[1];
                commandBytes[2] = (byte)analogInputNumber;
                if (analogMode == analogInputMode.CURRENT)
                    commandBytes[3] = 0x01;
                else if (analogMode == analogInputMode.VOLTAGE)
                    commandBytes[3] = 0x02;
                else
                    commandBytes[3] = 0x00;

                CalculateCHK(ref commandBytes);

                command.Command_bytes = commandBytes;

                byte[] receivedcommand = Send_Command_to_Device(command);

                if (receivedcommand[1] == (byte)0xFF)
                    status = true;

                return status;
            }
            catch
            {
                return false;
            }

        }

        /// <summary>
        /// Looks up RFChannel in the channel table for the device's band and returns its 1-based
        /// position, the numbering writeWirelessNetworkChannel turns back into a table index by
        /// subtracting 1. If the model is in neither list, or the channel is not in the table, the
        /// result stays 0xFFFF (65535). Example: a value equal to the third table entry returns 3.
        /// </summary>
        public int convertRFChannel2WirelessID(ushort RFChannel, PLUS_Models device) 
        {
            int value = 0xFFFF;
            
            try
            {
                // This 868 MHz list is longer than the one in writeWirelessNetworkChannel; the TWP
                // 1- and 2-channel models appear only here, and writeWirelessNetworkChannel sends
                // their channel number without a table lookup.
                if ((device == PLUS_Models.PLUS4AI) || (device == PLUS_Models.PLUS_REPEATER_ANALOG) || (device == PLUS_Models.PLUS_GATEWAY_ANALOG) || 
                    (device == PLUS_Models.PLUSTWPH_1UT) || (device == PLUS_Models.PLUS_TWP_4DI_4AI_1UT) || (device == PLUS_Models.PLUS_TWP1AI_868MHZ)
                    || (device == PLUS_Models.PLUS_TWP2AI_868MHZ) || (device == PLUS_Models.PLUS_TWP1DI_868MHZ) || (device == PLUS_Models.PLUS_TWP2DI_868MHZ) ||
                    (device == PLUS_Models.PLUS_TWP1UT_868MHZ) || (device == PLUS_Models.PLUS_TWP2UT_868MHZ))
                {
                    // Linear scan that stops at the first match, so if an entry appeared twice the
                    // lower index would be returned; i + 1 makes position 0 report as 1.
                    for (int i = 0; i < RF_CHANNELS_868HP.Length; i++)
                    {
                        if (RFChannel == RF_CHANNELS_868HP[i])
                        {
                            value = i + 1;
                            break;
                        }
                    }
                }
                else if ((device == PLUS_Models.PLUS4AI_915MHZ) || (device == PLUS_Models.PLUS_REPEATER_ANALOG_915MHZ) || (device == PLUS_Models.PLUS_GATEWAY_ANALOG_915MHZ) ||
                    (device == PLUS_Models.PLUSTWPH_1UT_915MHZ) || (device == PLUS_Models.PLUS_TWP_4DI_4AI_1UT_915MHZ)  || (device == PLUS_Models.PLUS_TWP1AI_915MHZ)
                    || (device == PLUS_Models.PLUS_TWP2AI_915MHZ) || (device == PLUS_Models.PLUS_TWP1DI_915MHZ) || (device == PLUS_Models.PLUS_TWP2DI_915MHZ)
                    || (device == PLUS_Models.PLUS_TWP1UT_915MHZ) || (device == PLUS_Models.PLUS_TWP2UT_915MHZ))
                {
                    for (int i = 0; i < RF_CHANNELS_915MHz.Length; i++)
                    {
                        if (RFChannel == RF_CHANNELS_915MHz[i])
                        {
                            value = i + 1;
                            break;
                        }
                    }
                }

                return value;
            }
            catch
            {
                return value;
            }
        }

        /// <summary>
        /// Sends the GET_MODEL template as stored, without rebuilding the frame or recomputing its
        /// checksum, and translates reply byte 2 through TranslateDeviceModel.
        /// </summary>
        public PLUS_Models readDeviceModel()
        {
            PLUS_Models device = PLUS_Models.UNKNOW_MODEL;
            try
            {
                command = Get_Command_Info(Command_Names.GET_MODEL);

                byte[] modelCode = Send_Command_to_Device(command);
                // A reply whose byte 1 is 0xFE is not translated and leaves UNKNOW_MODEL; any
                // other value is taken as carrying a model code. Exceptions, such as a reply
                // shorter than three bytes, also leave UNKNOW_MODEL.
                if (modelCode[1] != (byte)0xFE)
                {
                    device = TranslateDeviceModel(modelCode[2]);
                }
            }
            catch
            { }
            
            return device;
        }

        /// <summary>
        /// Maps a device-reported model code to PLUS_Models; codes without a case, such as 0x0B or
        /// 0x20, return UNKNOW_MODEL. The parameter is a ushort, but readDeviceModel passes a
        /// single byte, so only 0-255 arrive from that path.
        /// </summary>
        public PLUS_Models TranslateDeviceModel(ushort value)
        {
            PLUS_Models device = PLUS_Models.UNKNOW_MODEL;

            ushort code = value;
            
            switch (code)
            {
                case 0x01: device = PLUS_Models.GATEWAY_868MHZ; break;
                case 0x02: device = PLUS_Models.REPEATER_868MHZ; break;
                case 0x03: device = PLUS_Models.END_DEVICE_868MHZ; break;
                case 0x04: device = PLUS_Models.GATEWAY_24GHZ; break;
                case 0x05: device = PLUS_Models.REPEATER_24GHZ; break;
                case 0x06: device = PLUS_Models.END_DEVICE_24GHZ_HP; break;
                case 0x07: device = PLUS_Models.END_DEVICE_24GHZ_LP; break;
                case 0x08: device = PLUS_Models.PLUS_GATEWAY_ANALOG; break;
                case 0x09: device = PLUS_Models.PLUS4AI; break;
                case 0x0A: device = PLUS_Models.PLUS_REPEATER_ANALOG; break;
                case 0x18: device = PLUS_Models.PLUSTWPH_1UT; break;
                case 0x19: device = PLUS_Models.PLUS_GATEWAY_ANALOG_915MHZ; break;
                case 0x1a: device = PLUS_Models.PLUS4AI_915MHZ; break;
                case 0x1b: device = PLUS_Models.PLUS_REPEATER_ANALOG_915MHZ; break;
                case 0x1c: device = PLUS_Models.PLUSTWPH_1UT_915MHZ; break;
                case 0x25: device = PLUS_Models.PLUS_TWP_4DI_4AI_1UT; break;
                case 0x26: device = PLUS_Models.PLUS_TWP_4DI_4AI_1UT_915MHZ; break;
                // Both 0x19 and 0x2B translate to PLUS_GATEWAY_ANALOG_915MHZ, so either code
                // yields the same enum value.
                case 0x2B: device = PLUS_Models.PLUS_GATEWAY_ANALOG_915MHZ; break;
                case 0x2D: device = PLUS_Models.PLUS_TWP1UT_868MHZ; break;
                case 0x2E: device = PLUS_Models.PLUS_TWP2UT_868MHZ;  break;
                case 0x2F: device = PLUS_Models.PLUS_TWP1AI_868MHZ; break;
                case 0x30: device = PLUS_Models.PLUS_TWP2AI_868MHZ;  break;
                case 0x31: device = PLUS_Models.PLUS_TWP1DI_868MHZ; break;
                case 0x32: device = PLUS_Models.PLUS_TWP2DI_868MHZ;  break;
                case 0x33: device = PLUS_Models.PLUS_TWP1UT_915MHZ; break;
                case 0x34: device = PLUS_Models.PLUS_TWP2UT_915MHZ;  break;
                case 0x35: device = PLUS_Models.PLUS_TWP1AI_915MHZ; break;
                case 0x36: device = PLUS_Models.PLUS_TWP2AI_915MHZ;  break;
                case 0x37: device = PLUS_Models.PLUS_TWP1DI_915MHZ; break;
                case 0x38: device = PLUS_Models.PLUS_TWP2DI_915MHZ; break;
            }

            return device;
        }


        /// <summary>
        /// Adds every byte except the last two into a 16-bit sum and writes it into the last two
        /// slots of the same array, which callers then assign to Command_bytes.
        /// BitConverter.GetBytes uses host byte order; on a little-endian host chkBytes[0] is the
        /// low byte, so the frame ends high byte then low byte. Example: for a 5-byte frame A0 01
        /// 03 ?? ?? the sum is 0xA4, so bytes 3-4 become 00 A4.
        /// </summary>
        private void CalculateCHK(ref byte[] command)
        {
            ushort CHK = 0;
            byte[] chkBytes;

            // A frame shorter than two bytes skips the loop and then throws on the Length-1 or
            // Length-2 write; the callers shown pass 5 to 8 bytes.
            for (int i = 0; i < command.Length - 2; i++)
            {
                // The cast back to ushort drops the carry, so the sum wraps modulo 65536: 0xFFFF
                // plus 0x02 becomes 0x0001.
                CHK = (ushort)(CHK + command[i]);
            }
            chkBytes = BitConverter.GetBytes(CHK);
            
            command[command.Length - 1] = chkBytes[0];
            command[command.Length - 2] = chkBytes[1];
        }

        /// <summary>
        /// Writes baud rate, parity and Modbus address in a 7-byte frame (bytes 2, 3 and 4,
        /// checksum in 5-6). Baud rate is sent as its index in BaudRatesAvailable and parity as a
        /// 1-3 code; if either cannot be resolved the method returns false before anything is sent.
        /// </summary>
        public bool writeModbusConfigurations(modbusConfigStruct mb)
        {
            byte[] receivedCommand;
            byte[] commandBytes = new byte[7];

            byte BaudrateValue = 0;
            byte ParityValue = 0;
            byte ModbusAddrValue = 0;

            try
            {
                command = Get_Command_Info(Command_Names.SET_MODBUS_CONFIG);

                //============================
                //      converting bytes
                //============================
                for (byte counter = 0; counter < BaudRatesAvailable.Length; counter++)
                {
                    // Scans the whole table without breaking, so if a rate appears more than once
                    // the last index wins. Index 0 cannot be told apart from no match and is
                    // rejected below, so only entries from index 1 onward can be sent.
                    if (BaudRatesAvailable[counter] == mb.Baudrate)
                        BaudrateValue = counter;
                }

                // Parity arrives as text and is compared case-sensitively with the
                // System.IO.Ports.Parity names: "None" gives 1, "Even" 2, "Odd" 3; "Mark",
                // "Space", "none" or null leave 0.
                if (mb.parity == Parity.None.ToString())
                    ParityValue = 1;
                else if (mb.parity == Parity.Even.ToString())
                    ParityValue = 2;
                else if (mb.parity == Parity.Odd.ToString())
                    ParityValue = 3;


                // The address is truncated to a byte: 247 stays 247, 256 becomes 0.
                ModbusAddrValue = (byte)mb.Address;

                //========================
                //  fill command bytes
                //========================
                commandBytes[0] = command.Command_bytes[0];
                commandBytes[1] = command.Command_bytes[1];

                // These returns happen before Send_Command_to_Device, so an unresolved baud rate
                // or parity never reaches the device.
                if (BaudrateValue == 0)
                    return false;

                commandBytes[2] = BaudrateValue;

                if (ParityValue == 0)
                    return false;
                commandBytes[3] = ParityValue;

                commandBytes[4] = ModbusAddrValue;

                CalculateCHK(ref commandBytes);

                command.Command_bytes = commandBytes;

                receivedCommand = Send_Command_to_Device(this.command);

                // Requires a nonzero first reply byte before looking at byte 1, so a reply of 00
                // FF is still treated as failure.
                if (receivedCommand[0] != 0)
                {
                    if (receivedCommand[1] == (byte)0xFF)
                        return true;
                    else
                        return false;
                }
                else
                    return false;
            }
            catch
            { }

            // Reached only after an exception, since every path inside the try returns.
            return false;
        }

        /// <summary>
        /// Extended form of writeModbusConfigurations. It uses the SET_MODBUS_CONFIG_V2 template
        /// and adds a stop-bits byte in position 4, which moves the address to byte 5 and the
        /// checksum to bytes 6-7 of an 8-byte frame. Baud rate and parity follow the same rules as
        /// the first version.
        /// </summary>
        public bool writeModbusConfigurations_V2(modbusConfigStruct mb)
        {
            byte[] receivedCommand;
            byte[] commandBytes = new byte[8];

            byte BaudrateValue = 0;
            byte ParityValue = 0;
            byte StopBitValue = 0;
            byte ModbusAddrValue = 0;

            try
            {
                command = Get_Command_Info(Command_Names.SET_MODBUS_CONFIG_V2);

                //============================
                //      converting bytes
                //============================
                for (byte counter = 0; counter < BaudRatesAvailable.Length; counter++)
                {
                    if (BaudRatesAvailable[counter] == mb.Baudrate)
                        BaudrateValue = counter;
                }

                if (mb.parity == Parity.None.ToString())
                    ParityValue = 1;
                else if (mb.parity == Parity.Even.ToString())
                    ParityValue = 2;
                else if (mb.parity == Parity.Odd.ToString())
                    ParityValue = 3;

                // Stop bits are matched against StopBits names: "One" gives 1, "Two" gives 2;
                // "OnePointFive", "None" or any other text leaves 0, and the method returns false
                // without sending.
                if (mb.StopBits == StopBits.One.ToString())
                    StopBitValue = 1;
                else if (mb.StopBits == StopBits.Two.ToString())
                    StopBitValue = 2;

                ModbusAddrValue = (byte)mb.Address;

                //========================
                //  fill command bytes
                //========================
                commandBytes[0] = command.Command_bytes[0];
                commandBytes[1] = command.Command_bytes[1];

                if (BaudrateValue == 0)
                    return false;

                commandBytes[2] = BaudrateValue;

                if (ParityValue == 0)
                    return false;
                commandBytes[3] = ParityValue;

                if (StopBitValue == 0)
                    return false;
                commandBytes[4] = StopBitValue;

                commandBytes[5] = ModbusAddrValue;

                CalculateCHK(ref commandBytes);

                command.Command_bytes = commandBytes;

                receivedCommand = Send_Command_to_Device(this.command);

                // Same acceptance rule as the first version: nonzero byte 0 and 0xFF in byte 1.
                if (receivedCommand[0] != 0)
                {
                    if (receivedCommand[1] == (byte)0xFF)
                        return true;
                    else
                        return false;
                }
                else
                    return false;
            }
            catch
            { }

            return false;
        }

        /// <summary>
        /// Sets the wireless channel and then, each only if the previous one was accepted, the RF
        /// power and the RF data rate for that channel, each as a separate checksummed command.
        /// Returns true only when all three replies are accepted. A failure at the power or
        /// data-rate step returns false even though the device already accepted the earlier
        /// commands, and nothing is undone.
        /// </summary>
        public bool writeWirelessNetworkChannel(ushort WN_CHANNEL, PLUS_Models model)
        {
            byte[] receivedcommand;
            byte[] commandBytes = new byte[6];

            try
            {
                command = Get_Command_Info(Command_Names.SET_WN_CHANNEL);

                // WN_CHANNEL is truncated to a byte (257 becomes 1) and used as a 1-based index
                // into the per-band tables, so channel 1 selects entry 0. Channel 0 gives index
                // -1, which throws for the listed models and ends in false.
                byte channel = (byte)WN_CHANNEL;

                commandBytes[0] = command.Command_bytes[0];
                commandBytes[1] = command.Command_bytes[1];
                // This version leaves byte 2 at 0 and puts the channel value in byte 3;
                // writeWirelessNetworkChannel_v2 uses the opposite order.
                commandBytes[2] = 0;

                //==== Modelos 868MHz ===
                if ((model == PLUS_Models.PLUS_GATEWAY_ANALOG) || (model == PLUS_Models.PLUS4AI) ||
                    (model == PLUS_Models.PLUS_REPEATER_ANALOG) || (model == PLUS_Models.PLUSTWPH_1UT) || (model == PLUS_Models.PLUS_TWP_4DI_4AI_1UT)) 
                {
                    // For these models the value sent is the table entry, not the channel number,
                    // cast down to its low 8 bits.
                    commandBytes[3] = (byte)RF_CHANNELS_868HP[channel - 1];
                }//==== Modelos 915MHz ====
                else if ((model == PLUS_Models.PLUS_GATEWAY_ANALOG_915MHZ) || (model == PLUS_Models.PLUS4AI_915MHZ) ||
                    (model == PLUS_Models.PLUS_REPEATER_ANALOG_915MHZ) || (model == PLUS_Models.PLUSTWPH_1UT_915MHZ) || (model == PLUS_Models.PLUS_TWP_4DI_4AI_1UT_915MHZ)) 
                {
                    commandBytes[3] = (byte)RF_CHANNELS_915MHz[channel - 1];
                }
                else//frames do not support the RF config codes
                {
                    // Models outside both lists, including UNKNOW_MODEL and the TWP 1- and
                    // 2-channel variants, get the raw channel number with no table lookup.
                    commandBytes[3] = channel;
                }
                

                CalculateCHK(ref commandBytes);

                command.Command_bytes = commandBytes;

                receivedcommand = Send_Command_to_Device(this.command);

                // Both conditions must hold before moving on; any other reply skips the power and
                // data-rate steps and falls through to return false.
                if ((receivedcommand[0] != 0) && (receivedcommand[1] == (byte)0xFF)) 
                {
                    // A new 5-byte array is used because the power frame is shorter: payload in
                    // byte 2, checksum in bytes 3-4.
                    commandBytes = new byte[5];

                    // Replaces the shared command field, so from here on it no longer describes
                    // the channel request.
                    command = Get_Command_Info(Command_Names.SET_RF_POWER) ;

                    commandBytes[0] = command.Command_bytes[0];
                    commandBytes[1] = command.Command_bytes[1];

                    //==== Modelos 868MHz ===
                    if ((model == PLUS_Models.PLUS_GATEWAY_ANALOG) || (model == PLUS_Models.PLUS4AI) ||
                        (model == PLUS_Models.PLUS_REPEATER_ANALOG) || (model == PLUS_Models.PLUSTWPH_1UT) || (model == PLUS_Models.PLUS_TWP_4DI_4AI_1UT))
                    {
                        // Power uses the same channel-1 index. If the power table is shorter than
                        // the channel table, the lookup throws and the method returns false after
                        // the channel was already written.
                        commandBytes[2] = (byte)RF_CHANNELS_POWER_868HP[channel - 1];
                    }//==== Modelos 915MHz ===
                    else if ((model == PLUS_Models.PLUS_GATEWAY_ANALOG_915MHZ) || (model == PLUS_Models.PLUS4AI_915MHZ) ||
                        (model == PLUS_Models.PLUS_REPEATER_ANALOG_915MHZ) || (model == PLUS_Models.PLUSTWPH_1UT_915MHZ) || (model == PLUS_Models.PLUS_TWP_4DI_4AI_1UT_915MHZ))
                    {
                        commandBytes[2] = (byte)RF_CHANNELS_POWER_915MHz[channel - 1];
                    }
                    else//frames do not support the RF config codes
                    {
                        // Unlisted models get a fixed power code of 3.
                        commandBytes[2] = 3;
                    }
                    

                    CalculateCHK(ref commandBytes);

                    command.Command_bytes = commandBytes;

                    receivedcommand = Send_Command_to_Device(this.command);
                                     
                    if ((receivedcommand[0] != 0) && (receivedcommand[1] == (byte)0xFF))
                    {
                        commandBytes = new byte[5];

                        // The third step uses the same 5-byte layout as the power frame.
                        command = Get_Command_Info(Command_Names.SET_RF_DATA_RATE);

                        commandBytes[0] = command.Command_bytes[0];
                        commandBytes[1] = command.Command_bytes[1];
                        
                        //==== Modelos 868MHz ===
                        if ((model == PLUS_Models.PLUS_GATEWAY_ANALOG) || (model == PLUS_Models.PLUS4AI) ||
                            (model == PLUS_Models.PLUS_REPEATER_ANALOG) || (model == PLUS_Models.PLUSTWPH_1UT) || (model == PLUS_Models.PLUS_TWP_4DI_4AI_1UT))
                        {
                            commandBytes[2] = (byte)RF_CHANNELS_DATA_RATE_868HP[channel - 1];
                        }//==== Modelos 915MHz ===
                        else if ((model == PLUS_Models.PLUS_GATEWAY_ANALOG_915MHZ) || (model == PLUS_Models.PLUS4AI_915MHZ) ||
                            (model == PLUS_Models.PLUS_REPEATER_ANALOG_915MHZ) || (model == PLUS_Models.PLUSTWPH_1UT_915MHZ) || (model == PLUS_Models.PLUS_TWP_4DI_4AI_1UT_915MHZ))
                        {
                            commandBytes[2] = (byte)RF_CHANNELS_DATA_RATE_915MHz[channel - 1];
                        }
                        else//frames do not support the RF config codes
                        {
                            // Unlisted models also get a fixed data-rate code of 3.
                            commandBytes[2] = 3;
                        }
                        

                        CalculateCHK(ref commandBytes);

                        command.Command_bytes = commandBytes;

                        receivedcommand = Send_Command_to_Device(this.command);

                        // The only path that returns true; every earlier rejection or exception
                        // drops to the final return false.
                        if ((receivedcommand[0] != 0) && (receivedcommand[1] == (byte)0xFF))
                            return true;                   
    
                
                    }  
                }
               
            }
            catch
            { }

            return false;
        }

        /// <summary>
        /// Same three-step sequence as writeWirelessNetworkChannel, with identical power and
        /// data-rate frames. It differs only in the channel frame, where the channel value goes in
        /// byte 2 and byte 3 is 0.
        /// </summary>
        public bool writeWirelessNetworkChannel_v2(ushort WN_CHANNEL, PLUS_Models model)
        {
            byte[] receivedcommand;
            byte[] commandBytes = new byte[6];

            try
            {
                command = Get_Command_Info(Command_Names.SET_WN_CHANNEL);

                byte channel = (byte)WN_CHANNEL;

                commandBytes[0] = command.Command_bytes[0];
                commandBytes[1] = command.Command_bytes[1];
                // Byte 3 is zero and byte 2 receives the channel code below, so the checksum
                // covers the code followed by 0.
                commandBytes[3] = 0;

                //==== Modelos 868MHz ===
                if ((model == PLUS_Models.PLUS_GATEWAY_ANALOG) || (model == PLUS_Models.PLUS4AI) ||
                    (model == PLUS_Models.PLUS_REPEATER_ANALOG) || (model == PLUS_Models.PLUSTWPH_1UT) || (model == PLUS_Models.PLUS_TWP_4DI_4AI_1UT)) 
                {
                    commandBytes[2] = (byte)RF_CHANNELS_868HP[channel - 1];
                }//==== Modelos 915MHz ====
                else if ((model == PLUS_Models.PLUS_GATEWAY_ANALOG_915MHZ) || (model == PLUS_Models.PLUS4AI_915MHZ) ||
                    (model == PLUS_Models.PLUS_REPEATER_ANALOG_915MHZ) || (model == PLUS_Models.PLUSTWPH_1UT_915MHZ) || (model == PLUS_Models.PLUS_TWP_4DI_4AI_1UT_915MHZ)) 
                {
                    commandBytes[2] = (byte)RF_CHANNELS_915MHz[channel - 1];
                }
                else//frames do not support the RF config codes
                {
                    commandBytes[2] = channel;
                }
                

                CalculateCHK(ref commandBytes);

                command.Command_bytes = commandBytes;

                receivedcommand = Send_Command_to_Device(this.command);

                // Same acceptance rule as the first version; a rejected channel write skips power
                // and data rate.
                if ((receivedcommand[0] != 0) && (receivedcommand[1] == (byte)0xFF)) 
                {
                    commandBytes = new byte[5];

                    command = Get_Command_Info(Command_Names.SET_RF_POWER) ;

                    commandBytes[0] = command.Command_bytes[0];
                    commandBytes[1] = command.Command_bytes[1];

                    //==== Modelos 868MHz ===
                    if ((model == PLUS_Models.PLUS_GATEWAY_ANALOG) || (model == PLUS_Models.PLUS4AI) ||
                        (model == PLUS_Models.PLUS_REPEATER_ANALOG) || (model == PLUS_Models.PLUSTWPH_1UT) || (model == PLUS_Models.PLUS_TWP_4DI_4AI_1UT))
                    {
                        commandBytes[2] = (byte)RF_CHANNELS_POWER_868HP[channel - 1];
                    }//==== Modelos 915MHz ===
                    else if ((model == PLUS_Models.PLUS_GATEWAY_ANALOG_915MHZ) || (model == PLUS_Models.PLUS4AI_915MHZ) ||
                        (model == PLUS_Models.PLUS_REPEATER_ANALOG_915MHZ) || (model == PLUS_Models.PLUSTWPH_1UT_915MHZ) || (model == PLUS_Models.PLUS_TWP_4DI_4AI_1UT_915MHZ))
                    {
                        commandBytes[2] = (byte)RF_CHANNELS_POWER_915MHz[channel - 1];
                    }
                    else//frames do not support the RF config codes
                    {
                        commandBytes[2] = 3;
                    }
                    

                    CalculateCHK(ref commandBytes);

                    command.Command_bytes = commandBytes;

                    receivedcommand = Send_Command_to_Device(this.command);
                                     
                    if ((receivedcommand[0] != 0) && (receivedcommand[1] == (byte)0xFF))
                    {
                        commandBytes = new byte[5];

                        command = Get_Command_Info(Command_Names.SET_RF_DATA_RATE);

                        commandBytes[0] = command.Command_bytes[0];
                        commandBytes[1] = command.Command_bytes[1];

                        //==== Modelos 868MHz ===
                        if ((model == PLUS_Models.PLUS_GATEWAY_ANALOG) || (model == PLUS_Models.PLUS4AI) ||
                            (model == PLUS_Models.PLUS_REPEATER_ANALOG) || (model == PLUS_Models.PLUSTWPH_1UT) || (model == PLUS_Models.PLUS_TWP_4DI_4AI_1UT))
                        {
                            commandBytes[2] = (byte)RF_CHANNELS_DATA_RATE_868HP[channel - 1];
                        }//==== Modelos 915MHz ===
                        else if ((model == PLUS_Models.PLUS_GATEWAY_ANALOG_915MHZ) || (model == PLUS_Models.PLUS4AI_915MHZ) ||
                            (model == PLUS_Models.PLUS_REPEATER_ANALOG_915MHZ) || (model == PLUS_Models.PLUSTWPH_1UT_915MHZ) || (model == PLUS_Models.PLUS_TWP_4DI_4AI_1UT_915MHZ))
                        {
                            commandBytes[2] = (byte)RF_CHANNELS_DATA_RATE_915MHz[channel - 1];
                        }
                        else//frames do not support the RF config codes
                        {
                            commandBytes[2] = 3;
                        }
                        

                        CalculateCHK(ref commandBytes);

                        command.Command_bytes = commandBytes;

                        receivedcommand = Send_Command_to_Device(this.command);

                        if ((receivedcommand[0] != 0) && (receivedcommand[1] == (byte)0xFF))
                            return true;                   
    
                
                    }  
                }
               
            }
            catch
            { }

            return false;
        }

        /// <summary>
        /// Sends a 32-bit wireless network ID least significant byte first in bytes 2-5, with the
        /// checksum in bytes 6-7. Example: 0x12345678 is sent as 78 56 34 12.
        /// </summary>
        public bool writeWirelessNetworkID(uint wirelessNetID)
        {
            byte[] receivedCommand;
            byte[] commandBytes = new byte[8];

            try
            {
                command = Get_Command_Info(Command_Names.SET_WN_ID);

                commandBytes[0] = command.Command_bytes[0];
                commandBytes[1] = command.Command_bytes[1];
                // The shifts pick out each byte the same way on any host, unlike the checksum and
                // float paths, which depend on host byte order.
                commandBytes[5] = (byte)(wirelessNetID >> 24);
                commandBytes[4] = (byte)(wirelessNetID >> 16);
                commandBytes[3] = (byte)(wirelessNetID >> 8);
                commandBytes[2] = (byte)(wirelessNetID);

                CalculateCHK(ref commandBytes);

                command.Command_bytes = commandBytes;

                receivedCommand = Send_Command_to_Device(this.command);

                // Accepted only for a nonzero byte 0 followed by 0xFF in byte 1; an exception also
                // returns false.
                if (receivedCommand[0] != 0)
                {
                    if (receivedCommand[1] == (byte)0xFF)
                        return true;
                    else
                        return false;
                }
                else
                    return false;
            }
            catch
            { }

            return false;
        }

        /// <summary>
        /// Same byte layout as writeWirelessNetworkID, using the SET_SERIAL_NUMBER template; serial
        /// 1000 (0x000003E8) goes out as E8 03 00 00.
        /// </summary>
        public bool writeSerialNumber(uint serialNumber)
        {
            byte[] receivedCommand;
            byte[] commandBytes = new byte[8];

            try
            {
                command = Get_Command_Info(Command_Names.SET_SERIAL_NUMBER);

                commandBytes[0] = command.Command_bytes[0];
                commandBytes[1] = command.Command_bytes[1];
                commandBytes[5] = (byte)(serialNumber >> 24);
                commandBytes[4] = (byte)(serialNumber >> 16);
                commandBytes[3] = (byte)(serialNumber >> 8);
                commandBytes[2] = (byte)serialNumber;

                CalculateCHK(ref commandBytes);

                command.Command_bytes = commandBytes;

                receivedCommand = Send_Command_to_Device(this.command);

                if (receivedCommand[0] != 0)
                {
                    if (receivedCommand[1] == (byte)0xFF)
                        return true;
                    else
                        return false;
                }
                else
                    return false;
            }
            catch
            { }

            return false;
        }

        /// <summary>
        /// Writes a raw model code in byte 2 of a 5-byte frame, checksum in bytes 3-4. The code is
        /// not checked against TranslateDeviceModel, so a code with no case there, such as 0x0B, is
        /// still sent unchanged.
        /// </summary>
        public bool writeDeviceModel(byte deviceCode)
        {
            byte[] receivedCommand;
            byte[] commandBytes = new byte[5];

            try
            {
                command = Get_Command_Info(Command_Names.SET_DEVICE_CODE);

                commandBytes[0] = command.Command_bytes[0];
                commandBytes[1] = command.Command_bytes[1];
                commandBytes[2] = deviceCode;

                CalculateCHK(ref commandBytes);

                command.Command_bytes = commandBytes;

                receivedCommand = Send_Command_to_Device(this.command);

                if (receivedCommand[0] != 0)
                {
                    if (receivedCommand[1] == (byte)0xFF)
                        return true;
                    else
                        return false;
                }
                else
                    return false;
            }
            catch
            { }

            return false;
        }

        /// <summary>
        /// Sends the calibration template unchanged and returns the float in reply bytes 2-5. The
        /// reply is accepted when its byte 1 equals the request's byte 1, not 0xFF. A mismatch or
        /// any exception returns 0, which callers cannot tell apart from a real 0 result.
        /// </summary>
        public float executeResistanceCalibration()
        {
            byte[] receivedCommand;
            float value = 0;

            try
            {
                command = Get_Command_Info(Command_Names.EXECUTE_RESISTANCE_CALIB);
                receivedCommand = Send_Command_to_Device(this.command);

                if (receivedCommand[1] == command.Command_bytes[1])
                {
                    unsafe
                    {
                        // Copies the four bytes into the float's storage in ascending address
                        // order, giving the same result as BitConverter.ToSingle(receivedCommand,
                        // 2). On a little-endian host byte 2 is least significant, so 00 00 80 3F
                        // decodes to 1.0.
                        byte* pValue = (byte*)(&value);
                        *pValue++ = receivedCommand[2];
                        *pValue++ = receivedCommand[3];
                        *pValue++ = receivedCommand[4];
                        *pValue = receivedCommand[5];
                    }
                }
                else
                    value = 0;
            }
            catch
            { }

            return value;
        }

        /// <summary>
        /// Voltage counterpart of executeResistanceCalibration, with the same reply check, bytes
        /// 2-5 float layout and 0 on failure.
        /// </summary>
        public float executeVoltageCalibration()
        {
            byte[] receivedCommand;
            float value = 0;


            try
            {
                command = Get_Command_Info(Command_Names.EXECUTE_VOLTAGE_CALIB);
                receivedCommand = Send_Command_to_Device(this.command);

                if (receivedCommand[1] == command.Command_bytes[1])
                {
                    unsafe
                    {
                        byte* pValue = (byte*)(&value);
                        *pValue++ = receivedCommand[2];
                        *pValue++ = receivedCommand[3];
                        *pValue++ = receivedCommand[4];
                        *pValue = receivedCommand[5];
                    }
                }
                else
                    value = 0;
            }
            catch
            { }

            return value;
        }


        //============================================
        //           Realtime information
        //============================================
        public float getResistance()
        {
            // Reads one resistance value using the template as stored; same acceptance check and
            // bytes 2-5 float layout as the calibration calls, and 0 on mismatch or error.
            byte[] receivedCommand;
            float value = 0;


            try
            {
                command = Get_Command_Info(Command_Names.GET_RESISTANCE_VALUE);
                receivedCommand = Send_Command_to_Device(this.command);

                if (receivedCommand[1] == command.Command_bytes[1])
                {
                    unsafe
                    {
                        byte* pValue = (byte*)(&value);
                        *pValue++ = receivedCommand[2];
                        *pValue++ = receivedCommand[3];
                        *pValue++ = receivedCommand[4];
                        *pValue = receivedCommand[5];
                    }
                }
                else
                    value = 0;
            }
            catch
            { }

            return value;
        }

        /// <summary>
        /// Retorna o valor da resistência
        /// </summary>
        /// <param name="inputIndex">1 para primeira entrada resistência</param>
        /// <returns></returns>
        public float getResistance(int inputIndex)
        {
            // The input number is cast to byte and placed in byte 2 of a new 5-byte frame with a
            // fresh checksum. The float comes from reply bytes 3-6, one position later than in the
            // parameterless read, and 0 is returned on mismatch or error.
            byte[] receivedCommand;
            float value = 0;

            byte[] bytesAux = new byte[5];
            try
            {
                command = Get_Command_Info(Command_Names.GET_RESISTANCE_VALUE_MULTIPLE);

                bytesAux[0] = command.Command_bytes[0];
                bytesAux[1] = command.Command_bytes[1];
                bytesAux[2] = (byte)inputIndex;

                CalculateCHK(ref bytesAux);
                command.Command_bytes = bytesAux;

                receivedCommand = Send_Command_to_Device(this.command);

                // Command_bytes is now bytesAux, whose byte 1 was copied from the template, so
                // this still compares against the template's command byte.
                if (receivedCommand[1] == command.Command_bytes[1])
                {
                    unsafe
                    {
                        // On a little-endian host, reply bytes 3-6 of 00 00 20 41 decode to 10.0.
                        byte* pValue = (byte*)(&value);
                        *pValue++ = receivedCommand[3];
                        *pValue++ = receivedCommand[4];
                        *pValue++ = receivedCommand[5];
                        *pValue = receivedCommand[6];
                    }
                }
                else
                    value = 0;
            }
            catch
            {}

            return value;
        }


        /// <summary>
        /// Retorna o valor do contador de pulsos
        /// </summary>
        /// <param name="inputIndex">1 para primeira entrada de interrupção de pulsos</param>
        /// <returns></returns>
        public uint getPulseCounter(int inputIndex)
        {
            // Same request layout as getResistance(int), but reply bytes 3-6 are read as an
            // unsigned count instead of a float.
            byte[] receivedCommand;
            uint value = 0;

            byte[] bytesAux = new byte[5];
            try
            {
                command = Get_Command_Info(Command_Names.GET_PULSE_COUNTER_VALUE);

                bytesAux[0] = command.Command_bytes[0];
                bytesAux[1] = command.Command_bytes[1];
                bytesAux[2] = (byte)inputIndex;

                CalculateCHK(ref bytesAux);
                command.Command_bytes = bytesAux;

                receivedCommand = Send_Command_to_Device(this.command);

                if (receivedCommand[1] == command.Command_bytes[1])
                {
                    unsafe
                    {
                        // Lowest address first, equivalent to
                        // BitConverter.ToUInt32(receivedCommand, 3); on a little-endian host 10 27
                        // 00 00 gives 0x2710, which is 10000.
                        byte* pValue = (byte*)(&value);
                        *pValue++ = receivedCommand[3];
                        *pValue++ = receivedCommand[4];
                        *pValue++ = receivedCommand[5];
                        *pValue = receivedCommand[6];
                    }
                }
                else
                    value = 0;
            }
            catch
            { }

            return value;
        }

        public float getVoltage()
        {
            // Single-input voltage read with the same framing and decoding as getResistance();
            // only the template differs.
            byte[] receivedCommand;
            float value = 0;


            try
            {
                command = Get_Command_Info(Command_Names.GET_VOLTAGE_VALUE);
                receivedCommand = Send_Command_to_Device(this.command);

                if (receivedCommand[1] == command.Command_bytes[1])
                {
                    unsafe
                    {
                        byte* pValue = (byte*)(&value);
                        *pValue++ = receivedCommand[2];
                        *pValue++ = receivedCommand[3];
                        *pValue++ = receivedCommand[4];
                        *pValue = receivedCommand[5];
                    }
                }
                else
                    value = 0;
            }
            catch
            { }

            return value;
        }

        public float getVoltage(int inputIndex)
        {
            // Indexed voltage read: input number in request byte 2, float from reply bytes 3-6, 0
            // on mismatch or error, as in getResistance(int).
            byte[] receivedCommand;
            float value = 0;

            byte[] bytesAux = new byte[5];
            try
            {
                command = Get_Command_Info(Command_Names.GET_VOLTAGE_VALUE_MULTIPLE);

                bytesAux[0] = command.Command_bytes[0];
                bytesAux[1] = command.Command_bytes[1];
                bytesAux[2] = (byte)inputIndex;

                CalculateCHK(ref bytesAux);
                command.Command_bytes = bytesAux;

                receivedCommand = Send_Command_to_Device(this.command);

                if (receivedCommand[1] == command.Command_bytes[1])
                {
                    unsafe
                    {
                        byte* pValue = (byte*)(&value);
                        *pValue++ = receivedCommand[3];
                        *pValue++ = receivedCommand[4];
                        *pValue++ = receivedCommand[5];
                        *pValue = receivedCommand[6];
                    }
                }
                else
                    value = 0;
            }
            catch
            { }

            return value;
        }


        /// <summary>
        /// Sends the reference resistance as a float in bytes 2-5 of an 8-byte frame. Returns true
        /// only for a nonzero reply byte 0 with 0xFF in byte 1.
        /// </summary>
        public bool setReferenceResistance(float resistance)
        {
            byte[] receivedCommand;

            float resistancefloat = resistance;
            bool return_value = false;

            byte[] commandBytes = new byte[8];

            try
            {
                command = Get_Command_Info(Command_Names.SET_R_INPUT_REF);

                commandBytes[0] = command.Command_bytes[0];
                commandBytes[1] = command.Command_bytes[1];


                // Bytes are copied in reverse memory order, so on a little-endian host the most
                // significant byte lands in byte 2: 1.0f, stored as 00 00 80 3F, goes out as 3F 80
                // 00 00. The measurement reads take the opposite order, least significant byte
                // first.
                unsafe
                {
                    byte* pValue = (byte*)(&resistancefloat);
                    commandBytes[5] = *pValue++;
                    commandBytes[4] = *pValue++;
                    commandBytes[3] = *pValue++;
                    commandBytes[2] = *pValue;
                }

                // The checksum covers bytes 0-5, so the float bytes must be in place before this
                // call.
                CalculateCHK(ref commandBytes);

                command.Command_bytes = commandBytes;

                receivedCommand = Send_Command_to_Device(this.command);

                if ((receivedCommand[0] != 0) && (receivedCommand[1] == (byte)0xFF))
                    return_value = true;
                else
                    return_value = false;
            }
            catch
            { }

            // An exception leaves return_value at its initial false, so a failed send and a
            // rejection look the same to the caller.
            return return_value;
        }
    }
}

/*
 * Exchanges binary command frames with a PLUS device over a serial port and turns the replies into
 * values. Each request method loads a template into the shared command field with
 * Get_Command_Info. Many of them then replace its bytes with a new frame that keeps the template's
 * first two bytes, adds a payload and runs CalculateCHK, and all of them pass it to
 * Send_Command_to_Device. That method opens the port, sends, polls message_received for a reply
 * starting with ':', checks it with Validate_Answer, retries, and closes the port. Because every
 * request method writes the same command field, two calls must not run at the same time.
 */
using System;
using System.Windows;

using System.IO.Ports;
using System.IO.Pipes;

using My_Serial_Port;

namespace PLUS
{
    public partial class PLUS_Functions
    {
        /// <summary>
        /// Plain container for Modbus serial settings; parity and StopBits are held as strings
        /// rather than as the System.IO.Ports enums.
        /// </summary>
        public struct modbusConfigStruct
        {
            public int Address;
            public int Baudrate;
            public string parity;
            public string StopBits;
        };
        
        /// <summary>
        /// Settings for writeRouterConfigurations, which reads only wirelessNetID,
        /// wirelessNetChannel and model; the serial number and version strings are not sent by it.
        /// </summary>
        public struct routerConfigStruct
        {
            /// <summary>
            /// Only the low 8 bits reach the device, because writeRouterConfigurations casts this
            /// to byte, so an ID of 300 is written as 44.
            /// </summary>
            public UInt32 wirelessNetID;
            /// <summary>
            /// Also cast to byte before use; for the two repeater models it is a 1-based index into
            /// the channel tables, so 0 makes the write fail.
            /// </summary>
            public ushort wirelessNetChannel;
            public PLUS_Models model;
            public UInt32 serialNumber;
            public string FWVersion;
            public string HWVersion;
        };
        
        /// <summary>
        /// One request as Send_Command_to_Device uses it: the frame to send, how long to wait for
        /// each attempt and how many attempts to make.
        /// </summary>
        public struct Command_struct{
            /// <summary>
            /// Sent exactly as held; most request methods replace the template bytes with a rebuilt
            /// frame before sending.
            /// </summary>
            public byte[] Command_bytes;
            /// <summary>
            /// Milliseconds per attempt: the wait loop sleeps 10 ms per tick and stops once ticks
            /// times 10 exceeds this value, so 100 ends on the 11th tick, after about 110 ms.
            /// </summary>
            public int Timeout;
            /// <summary>
            /// Total number of attempts, not extra ones after the first: the send loop runs while
            /// its counter is below this value, so 3 means three sends and 0 or less means none at
            /// all.
            /// </summary>
            public int Retries;
        }

        /// <summary>
        /// Groups identity, network, input, switch and temperature values for one remote device;
        /// sensorType, sensorFamily and their second counterparts use the same enums that
        /// convert2SensorType and convert2SensorFamily produce.
        /// </summary>
        public struct RemoteDeviceConfigStruct{
            public UInt32 serialNumber;
            public PLUS_Models model;
            public UInt16 modbusIndex;
            public UInt16 refreshTime;
            public UInt16 operationMode;
            public UInt32 wirelessNetID;
            public UInt16 wirelessNetChannel;
            public ushort analInput0;
            public ushort analInput1;
            public ushort analInput2;
            public ushort analInput3;
            public UInt16 triggerMode;
            public UInt16 RFLostConFailNumber;
            public UInt16 RFLostConStartState;
            public UInt16 RFLostConAlarmState;
            public UInt16 remoteSwitchStartState;
            public UInt16 remoteSwitchLostComm;
            public UInt16 remoteSwitchStatus;
            public UInt16 analInputPwrWarmUpTime;
            public Int32 internalTemperature;
            public float batVoltage;
            public string FWVersion;
            public string HWVersion;
            public float fltExternalTemperature;
            public float fltExternalTemperature2;
            public float fltInternalTemperature;
            public string strDescription;
            public sensorInputSensorsList sensorType;
            public sensorInputSensorsFamily sensorFamily;
            public sensorInputSensorsList sensorType2;
            public sensorInputSensorsFamily sensorFamily2;

        };

        /// <summary>
        /// Names the commands that Get_Command_Info turns into templates. Members have no explicit
        /// values, so each one equals its position counted from ENTER_CONFIG as 0. The trailing
        /// numbers record those positions, and inserting a member above any of them shifts every
        /// later value and makes those notes wrong.
        /// </summary>
        public enum Command_Names{
            ENTER_CONFIG,
            SET_REFRESH_TIME,
            SET_COMBINATION,
            EXIT_CONFIG,
            WRITE_RF_MODULE,
            GET_RF_MODULE,
            SET_MODBUS_CONFIG,
            GET_MODBUS_CONFIG,
            GET_POWER_VOLTAGE,
            GET_INTERNAL_TEMP,
            GET_EXTERNAL_TEMP,
            GET_NUM_CONNECTS,
            GET_MODEL,
            GET_COMBINATION,  
            GET_REFRESH_TIME,
            GET_FW_VERSION,
            GET_STATUS,
            GET_SERIAL_NUMBER,
            SET_SERIAL_NUMBER,
            GET_WN_ID,                          // 19
            SET_WN_ID,                          // 20
            GET_WN_CHANNEL,
            SET_WN_CHANNEL,
            GET_HW_VERSION,                     // 23
            GET_MODBUS_INDEX,                   // 24
            SET_MODBUS_INDEX,                   // 25
            SET_OPERATION_MODE,                 // 26
            GET_OPERATION_MODE,                 // 27
            SET_ANALOG_INPUT_MODE,              // 28
            GET_ANALOG_INPUT_MODE,              // 29
            GET_ANALOG_INPUT_VALUE,             // 30
            SET_TRIGGER_MODE,                   // 31
            GET_TRIGGER_MODE,                   // 32
            SET_CONNECTION_LOST_SETTINGS,       // 33
            GET_CONNECTION_LOST_SETTINGS,       // 34
            SET_REMOTE_SWITCH_SETTINGS,         // 35
            GET_REMOTE_SWITCH_SETTINGS,         // 36
            GET_REMOTE_SWITCH_CURRENT_STATUS,   // 37
            SET_ANAL_INPUT_POWER_WARM_UP_TIME,  // 38
            GET_ANAL_INPUT_POWER_WARM_UP_TIME,  // 39
            SET_SNIFFER_MODE,                   // 40
            SET_RF_POWER,                       // 41
            SET_RF_DATA_RATE,                   // 42
            RESET_RF_MODULE,                    // 43
            TOGGLE_ANALOG_OUTPUTS,              // 44
            GET_TRIGGER_STATE,                  // 45
            TOGGLE_DIGITAL_OUTPUTS,             // 46
            SET_PRODUCTION_CONFIGURATION,       // 47
            GET_STRING_ID,                      // 48
            SET_STRING_ID,                      // 49
            GET_EXT_SENSOR_SETT,                // 50
            SET_EXT_SENSOR_SETT,                // 51
            GET_EXT_TEMPERATURE,                // 52
            GET_INT_TEMPERATURE,                // 53
            EXECUTE_RESISTANCE_CALIB,           // 54
            EXECUTE_VOLTAGE_CALIB,              // 55
            SET_R_INPUT_REF,                    // 56
            SET_VOLT_INPUT_REF,                 // 57
            GET_RESISTANCE_VALUE,               // 58
            GET_VOLTAGE_VALUE,                  // 59
            SET_CONT_ACQUISITION,               // 60
            SET_CONT_SLEEP,                     // 61
            EXECUTE_TEST_HMI,                   // 62
            SET_HW_VERSION,                     // 63
            GET_DI_EVENT_TRIGGER_ENABLE_STATE,  // 64
            SET_DI_EVENT_TRIGGER_ENABLE_STATE,  // 65
            GET_DI_TRANSITION,                  // 66
            SET_DI_TRANSITION,                  // 67
            GET_DI_STATES,                      // 68
            GET_MULTIPLE_EXTERNAL_SENSOR_SETTINGS,  // 69
            SET_MULTIPLE_EXTERNAL_SENSOR_SETTINGS,  // 70
            GET_MULTIPLE_EXTERNAL_TEMPERATURE,  // 71
            SET_DEVICE_CODE,                    // 72
            GET_RESISTANCE_VALUE_MULTIPLE,      // 73
            GET_VOLTAGE_VALUE_MULTIPLE,         // 74
            GET_PULSE_COUNTER_VALUE,            // 75
            GET_MODBUS_CONFIG_V2,               // 76
            SET_MODBUS_CONFIG_V2                // 77
        };

        #region public functions
       
        //####################################################################################################################################
        // Função que envia para o device uma tensão de referência
        public unsafe bool setReferenceVoltage(float voltage){
            // Sends the voltage as a 4-byte float in bytes 2 to 5 of an 8-byte frame, after the
            // two template bytes, and returns true only when the device acknowledges it.
            byte[] aux;
            float fltCalibVal;
            bool ret = false;
            fltCalibVal = voltage;
            byte[] command2Send = new byte[8];
            try  
            {
                command = Get_Command_Info(Command_Names.SET_VOLT_INPUT_REF);                           // Obter a estrutura com as informações do comando.
                command2Send[0] = command.Command_bytes[0];
                command2Send[1] = command.Command_bytes[1];
                // Reads the float's bytes in memory order and stores them backwards. On a
                // little-endian host this puts the most significant byte first: 1.0f (0x3F800000)
                // lies in memory as 00 00 80 3F and is sent as 3F 80 00 00 in bytes 2 to 5.
                byte* pFloat = (byte*)&fltCalibVal;
                command2Send[5] = *pFloat++;
                command2Send[4] = *pFloat++;
                command2Send[3] = *pFloat++;
                command2Send[2] = *pFloat++;
                // Runs only after every payload byte is written, because the checksum has to cover
                // them; bytes 6 and 7 of the array are still unset when it is called.
                CalculateCHK(ref command2Send);                                         // Calcula CHK.
                // Replacing Command_bytes makes the rebuilt frame go out instead of the template,
                // while Timeout and Retries keep the values Get_Command_Info supplied.
                command.Command_bytes = command2Send;                                                // Coloca a mensagem montada na estrutura Command.
                aux = Send_Command_to_Device(command);                                       // Método que envia o comando para o Device e devolve a resposta                            
                // A failed exchange returns a one-byte array holding 0, so the first test rejects
                // it before aux[1] is read. A real reply starts with ':', and the device
                // acknowledges with 0xFF in the second byte.
                if ((aux[0] != 0) && (aux[1] == 0xff))                                      // Se o Device mandou ACK, comando foi executado com sucesso
                {
                    ret = true;
                }
                else                                                                        // Caso contrário a resposta não foi a esperada.
                {  
                    ret = false;
                }
            }
            catch
            {
            }

            // Any exception thrown inside the try is swallowed and leaves ret false.
            return ret;
        }

        //####################################################################################################################################
        // Função que envia o comando para o mudar os analog outputs 
        public bool writeToggleAnlogOutputs()
        {
            // Sends the TOGGLE_ANALOG_OUTPUTS template unchanged, with no payload, and reports
            // only whether the device acknowledged it.
            byte[] aux;
          
            try
            {
                command = Get_Command_Info(Command_Names.TOGGLE_ANALOG_OUTPUTS);                           // Obter a estrutura com as informações do comando.
                aux = Send_Command_to_Device(command);                                       // Método que envia o comando para o Device e devolve a resposta                            
                if ((aux[0] != 0) && (aux[1] == 0xff))                                      // Se o Device mandou ACK, comando foi executado com sucesso
                {
                    return true;
                   }
                    else                                                                        // Caso contrário a resposta não foi a esperada.
                        {  
                            return false;
                        }
            }
            catch
            {
            }
            // Reached only after an exception inside the try was caught; both normal branches
            // return earlier.
            return false;
        }

        /// <summary>
        /// Writes four radio parameters in a fixed order as WRITE_RF_MODULE frames: template bytes
        /// 0 and 1, a parameter code, a value, then the checksum. The codes are 45 for network ID,
        /// 0 for channel, 1 for RF power and 2 for data rate. Each frame is sent only after the
        /// previous one was acknowledged, so the first refusal returns false and leaves the earlier
        /// writes applied on the device.
        /// </summary>
        public bool writeRouterConfigurations(routerConfigStruct routerConfig)
        {
            byte[] tmpArray;
            // One 6-byte buffer is reused for all four frames. After the first send,
            // command.Command_bytes points to this same array, so the later copies of bytes 0 and
            // 1 read back values already in it.
            byte[] aux = new byte[6];
            
            try
            {
                command = Get_Command_Info(Command_Names.WRITE_RF_MODULE);                           // Obter a estrutura com as informações do comando.
                // Keeps only the low byte, so IDs above 255 wrap: 300 becomes 44.
                byte tempWN = (byte)routerConfig.wirelessNetID;
                aux[0] = command.Command_bytes[0];
                aux[1] = command.Command_bytes[1];
                aux[2] = 45;//Wireless network ID
                aux[3] = tempWN;

                CalculateCHK(ref aux);                                                      // Calcula CHK.
                command.Command_bytes = aux;                                                // Coloca a mensagem montada na estrutura Command. 
                tmpArray = Send_Command_to_Device(command);                                       // Método que envia o comando para o Device e devolve a resposta                            
                if ((tmpArray[0] != 0) && (tmpArray[1] == 0xff))                                      // Se o Device mandou ACK, comando foi executado com sucesso
                {
                    // Channel cut to a byte; for the repeater models it also serves as a 1-based
                    // index into the per-model tables for channel, power and data rate.
                    byte tempWC = (byte)routerConfig.wirelessNetChannel;
                    aux[0] = command.Command_bytes[0];
                    aux[1] = command.Command_bytes[1];
                    aux[2] = 0;                                                                 // WN channel
                    // Repeater models translate the channel through RF_CHANNELS_868HP or
                    // RF_CHANNELS_915MHz. With channel 0 the index becomes -1, the lookup throws
                    // and the method ends with false. Every other model is sent the channel number
                    // as given.
                    if (routerConfig.model == PLUS_Models.PLUS_REPEATER_ANALOG)
                    {
                        aux[3] = (byte)RF_CHANNELS_868HP[tempWC-1];
                    }
                    else if (routerConfig.model == PLUS_Models.PLUS_REPEATER_ANALOG_915MHZ)
                    {
                        aux[3] = (byte)RF_CHANNELS_915MHz[tempWC - 1];
                    }
                    else
                    {
                        aux[3] = tempWC;
                    }
                    CalculateCHK(ref aux);                                                      // Calcula CHK.
                    command.Command_bytes = aux;                                                // Coloca a mensagem montada na estrutura Command. 
                    tmpArray = Send_Command_to_Device(command);                                       // Método que envia o comando para o Device e devolve a resposta
                    
                    if ((tmpArray[0] != 0) && (tmpArray[1] == 0xff))                                      // Se o Device mandou ACK, comando foi executado com sucesso
                    {
                        aux[0] = command.Command_bytes[0];
                        aux[1] = command.Command_bytes[1];
                        aux[2] = 1;                                                                 //RF POWER
                        // On repeater models the power value comes from the table entry for the
                        // same channel; every other model is sent the fixed value 3.
                        if (routerConfig.model == PLUS_Models.PLUS_REPEATER_ANALOG)
                        {
                            aux[3] = (byte)RF_CHANNELS_POWER_868HP[tempWC-1];
                        }
                        else if (routerConfig.model == PLUS_Models.PLUS_REPEATER_ANALOG_915MHZ)
                        {
                            aux[3] = (byte)RF_CHANNELS_POWER_915MHz[tempWC - 1];
                        }
                        else
                        {
                            aux[3] = (byte)3; // Highest channel RF pwer
                        }
						
                        CalculateCHK(ref aux);                                                      // Calcula CHK.
                        command.Command_bytes = aux;                                                // Coloca a mensagem montada na estrutura Command. 
                        tmpArray = Send_Command_to_Device(command);                                       // Método que envia o comando para o Device e devolve a resposta
                        
                        if ((tmpArray[0] != 0) && (tmpArray[1] == 0xff))                                      // Se o Device mandou ACK, comando foi executado com sucesso
                        {
                            aux[0] = command.Command_bytes[0];
                            aux[1] = command.Command_bytes[1];
                            aux[2] = 2; //RF Data rate
                            // Same table pattern for the data rate, again with 3 for models
                            // outside the two repeaters.
                            if (routerConfig.model == PLUS_Models.PLUS_REPEATER_ANALOG)
                            {
                                aux[3] = (byte)RF_CHANNELS_DATA_RATE_868HP[tempWC-1];
                            }
                            else if (routerConfig.model == PLUS_Models.PLUS_REPEATER_ANALOG_915MHZ)
                            {
                                aux[3] = (byte)RF_CHANNELS_DATA_RATE_915MHz[tempWC - 1];
                            }
                            else
                            {
                                aux[3] = (byte)3;  // Highest data rate RF pwer
                            }
                            CalculateCHK(ref aux);                                                      // Calcula CHK.
                            command.Command_bytes = aux;                                                // Coloca a mensagem montada na estrutura Command. 
                            tmpArray = Send_Command_to_Device(command);                                       // Método que envia o comando para o Device e devolve a resposta
                            // Only this fourth acknowledgement lets the method return true.
                            if ((tmpArray[0] != 0) && (tmpArray[1] == 0xff))                                      // Se o Device mandou ACK, comando foi executado com sucesso
                            {
                            return true;  
                            }
                            else                                                                        // Caso contrário a resposta não foi a esperada.
                            {
                                return false;
                            }
                       
                            
                        }
                        else                                                                        // Caso contrário a resposta não foi a esperada.
                        {
                            return false;
                        }
                 
                    }
                    else                                                                        // Caso contrário a resposta não foi a esperada.
                    {
                        return false;
                    }
                }
                else                                                                        // Caso contrário a resposta não foi a esperada.
                {
                    return false;
                }
                
            }
            catch
            {
            }

            // Reached after a caught exception, for example a channel-table lookup with an index
            // outside the table.
            return false;
        }

        /// <summary>
        /// Reads one data byte and divides it by ten, so the result ranges from 0.0 to 25.5: a byte
        /// of 120 gives 12.0. A reply that does not echo the command's second byte, or a failed
        /// exchange, returns 0, so 0 also stands for failure.
        /// </summary>
        public double readPowerVoltage()
        {
            byte[] aux;
            double voltage = 0;
            try
            {
                command = Get_Command_Info(Command_Names.GET_POWER_VOLTAGE);
                aux = Send_Command_to_Device(command);
                // After a failed exchange the reply has one byte, so aux[1] throws
                // IndexOutOfRangeException, and the empty catch turns that into the 0 result.
                if (aux[1] == command.Command_bytes[1])
                {
                    voltage = aux[2];
                    voltage = voltage / 10.0;
                }
            }
            catch
            {
            }
            return voltage;  
        }

        /// <summary>
        /// Copies the reply's payload into description, one byte per character, treating each byte
        /// as a Latin-1 code. ret starts true and only an exception sets it false, so a reply whose
        /// first two bytes do not match returns true and leaves description as it was passed in.
        /// </summary>
        public bool readTransmitterDescriptionString(ref string description)
        {
            bool ret = true;
            try
            {
                command = Get_Command_Info(Command_Names.GET_STRING_ID);
                byte[] aux = Send_Command_to_Device(command);
                if ((aux[0] == command.Command_bytes[0]) && (aux[1] == command.Command_bytes[1]))  
                {
                    description = "";
                    // Skips the two header bytes and the two trailing checksum bytes: a 20-byte
                    // reply yields 16 characters, taken from aux[2] to aux[17].
                    for(uint it=0; it < aux.Length - 4; it++)
                    {
                        description = description + (char)aux[it+2];
                    }
                    ret = true;
                }
            }
            catch
            {
                ret = false;
            }
            return ret;
        }

       
        /// <summary>
        /// Takes the family code from reply byte 2 and the type code from byte 3 and maps them with
        /// convert2SensorFamily and convert2SensorType, so unknown codes become UNKNOWN. As in the
        /// description read, a header mismatch still returns true and leaves both ref values
        /// unchanged.
        /// </summary>
        public bool readTransmitterSensorSettings(ref sensorInputSensorsFamily sensorFamily, ref sensorInputSensorsList sensorType)
        {
            
            bool ret = true;
            try
            {
                command = Get_Command_Info(Command_Names.GET_EXT_SENSOR_SETT);
                byte[] aux = Send_Command_to_Device(command);
                if ((aux[0] == command.Command_bytes[0]) && (aux[1] == command.Command_bytes[1]))
                {
                    byte sensFam,sensType;
                    sensFam = (byte)aux[2];
                    sensType = (byte)aux[3];
                    sensorFamily = convert2SensorFamily(sensFam);
                    sensorType = convert2SensorType(sensType);
                    ret = true;
                
                }
            }
            catch
            {
                ret = false;
            }
            return ret;  
        }

        /// <summary>
        /// Same as the previous overload but asks about one sensor. sensorNumber goes into byte 2
        /// of a 5-byte request, keeping only its low 8 bits, so 256 is sent as 0, and the reply is
        /// read at the same positions.
        /// </summary>
        public bool readTransmitterSensorSettings(ref sensorInputSensorsFamily sensorFamily, ref sensorInputSensorsList sensorType, UInt32 sensorNumber)
        {

            bool ret = true;
            try
            {
                command = Get_Command_Info(Command_Names.GET_MULTIPLE_EXTERNAL_SENSOR_SETTINGS);
                byte[] command2Send = new byte[5];
                command2Send[0] = command.Command_bytes[0];
                command2Send[1] = command.Command_bytes[1];
                command2Send[2] = (byte)sensorNumber;
                CalculateCHK(ref command2Send);
                command.Command_bytes = command2Send;
                byte[] aux = Send_Command_to_Device(command);
                // The echo test compares the reply with the rebuilt frame now held in command,
                // whose first two bytes are still the template's.
                if ((aux[0] == command.Command_bytes[0]) && (aux[1] == command.Command_bytes[1]))
                {
                    byte sensFam, sensType;
                    sensFam = (byte)aux[2];
                    sensType = (byte)aux[3];
                    sensorFamily = convert2SensorFamily(sensFam);
                    sensorType = convert2SensorType(sensType);
                    ret = true;

                }
            }
            catch
            {
                ret = false;
            }
            return ret;
        }

        /// <summary>
        /// Rebuilds a float from reply bytes 2 to 5, copied straight into memory order, the reverse
        /// of how setReferenceVoltage sends one; on a little-endian host the bytes 00 00 80 3F give
        /// 1.0. Returns true only when the reply echoes both request bytes.
        /// </summary>
        public unsafe bool readTransmitterExternalSensorTemperature(ref float temperature)
        {
            bool ret = false;
            try
            {
                command = Get_Command_Info(Command_Names.GET_EXT_TEMPERATURE);
                byte[] aux = Send_Command_to_Device(command);
                if ((aux[0] == command.Command_bytes[0]) && (aux[1] == command.Command_bytes[1]))
                {
                    float fltExternalTemperature;
                    byte* piTemperature = (byte*)&fltExternalTemperature;
                    *piTemperature++ = aux[2];
                    *piTemperature++ = aux[3];
                    *piTemperature++ = aux[4];
                    *piTemperature++ = aux[5];
                    temperature = fltExternalTemperature;
                    ret = true;
                }
                else
                {
                    ret = false;
                }
            }
            catch
            {
                ret = false;
            }  
            return ret;
        }

        /// <summary>
        /// Per-sensor read: the reply carries a status byte at position 2 and the float at
        /// positions 3 to 6. The temperature is written to the ref argument before the status is
        /// checked, so a status other than 0 or 1 still updates it while the method returns false.
        /// </summary>
        public unsafe bool readTransmitterExternalSensorTemperature(ref float temperature, UInt32 sensorNumber)
        {
            bool ret = false;
            try
            {
                command = Get_Command_Info(Command_Names.GET_MULTIPLE_EXTERNAL_TEMPERATURE);
                byte[] command2Send = new byte[5];
                command2Send[0] = command.Command_bytes[0];
                command2Send[1] = command.Command_bytes[1];
                command2Send[2] = (byte)sensorNumber;
                CalculateCHK(ref command2Send);
                command.Command_bytes = command2Send;
                byte[] aux = Send_Command_to_Device(command);
                if ((aux[0] == command.Command_bytes[0]) && (aux[1] == command.Command_bytes[1]))
                {
                    float fltExternalTemperature = 0;
                    byte* piTemperature = (byte*)&fltExternalTemperature;
                    *piTemperature++ = aux[3];
                    *piTemperature++ = aux[4];
                    *piTemperature++ = aux[5];
                    *piTemperature++ = aux[6];
                    temperature = fltExternalTemperature;
                    // Both status 0 and status 1 return true, so the return value alone does not
                    // show which of the two the device sent.
                    if(aux[2] == 0)      // Status code = 0 -> Temperature within normal values
                    {
                        ret = true;
                    }
                    else if(aux[2] == 1) // Status code = 1 -> Temperature reading saturated (above max or below min (probably an open circuit detected))
                    {
                        ret = true;
                    }
                }
                else
                {
                    ret = false;
                }
            }
            catch
            {
                ret = false;
            }  
            return ret;
        }

        /// <summary>
        /// Returns true only when the header matches and data byte 2 equals 1. A 0, any other
        /// value, a header mismatch and a failed exchange all give false.
        /// </summary>
        public bool readDITriggerEnabledState()
        {
            bool ret = false;
            try
            {
                command = Get_Command_Info(Command_Names.GET_DI_EVENT_TRIGGER_ENABLE_STATE);
                byte[] aux = Send_Command_to_Device(command);
                if ((aux[0] == command.Command_bytes[0]) && (aux[1] == command.Command_bytes[1]))
                {
                    if(aux[2] == 0x01)
                    {
                        ret = true;
                    }
                    else
                    {
                        ret = false;
                    }
                }
            }
            catch
            {
                ret = false;
            }
            return ret;
        }

        /// <summary>
        /// Unpacks two bit-mask bytes into a 16-entry array of 0s and 1s, or returns null if the
        /// header does not match or the exchange fails.
        /// </summary>
        public Byte[] readDIStates()
        {
            byte[] ret = null ;
            try
            {
                command = Get_Command_Info(Command_Names.GET_DI_STATES);
                byte[] aux = Send_Command_to_Device(command);
                if ((aux[0] == command.Command_bytes[0]) && (aux[1] == command.Command_bytes[1]))
                {
                    ret = new byte[16];
                    // Bit i of reply byte 2 becomes entry i: a mask of 0x05 sets entries 0 and 2
                    // to 1 and leaves entries 1 and 3 to 7 at 0.
                    for (int i = 0; i < 8; i++)
                    {
                        if ((aux[2] & (1 << i)) == 0) // &1, &2, &4, &8, &10, &20,&40,&80 
                        {
                            ret[i] = 0;
                        }
                        else
                        {
                            ret[i] = 1;
                        }
                    }
                    // Reply byte 3 fills entries 8 to 15 the same way, so entry 9 is bit 1 of that
                    // byte.
                    for (int i = 0; i < 8; i++)
                    {
                        if ((aux[3] & (1 << i)) == 0) // &1, &2, &4, &8, &10, &20,&40,&80 
                        {
                            ret[i + 8] = 0;
                        }
                        else
                        {
                            ret[i + 8] = 1;
                        }
                    }
                }
            }
            catch
            {
                //do nothing
            }
            return ret;
        }

        /// <summary>
        /// Sends the input number in byte 2 of a 5-byte request and returns reply byte 3 as the
        /// trigger value; reply byte 2 is not read. A mismatch or failure returns 0, the same as a
        /// trigger value of 0.
        /// </summary>
        public int readDIEventTrigger(int digitalInputNumber)
        {
            int trigger = 0;
            try
            {
                command = Get_Command_Info(Command_Names.GET_DI_TRANSITION);

                byte[] command2Send = new byte[5];
                command2Send[0] = command.Command_bytes[0];
                command2Send[1] = command.Command_bytes[1];
                command2Send[2] = (byte)digitalInputNumber;
                CalculateCHK(ref command2Send);
                command.Command_bytes = command2Send;
                byte[] aux = Send_Command_to_Device(command);
                if ((aux[0] == command.Command_bytes[0]) && (aux[1] == command.Command_bytes[1]))
                {
                    trigger = aux[3];
                }
            }
            catch
            {
                trigger = 0;
            }
            return trigger;
        }

        /// <summary>
        /// Same float decoding as the single-sensor external read, using GET_INT_TEMPERATURE: bytes
        /// 2 to 5 are copied in memory order, and the method returns true only when both request
        /// bytes are echoed.
        /// </summary>
        public unsafe bool readTransmitterInternalTemperature(ref float temperature)
        {
            bool ret = false;
            try
            {
                command = Get_Command_Info(Command_Names.GET_INT_TEMPERATURE);
                byte[] aux = Send_Command_to_Device(command);
                if ((aux[0] == command.Command_bytes[0]) && (aux[1] == command.Command_bytes[1]))
                {
                    float fltExternalTemperature;
                    byte* piTemperature = (byte*)&fltExternalTemperature;
                    *piTemperature++ = aux[2];
                    *piTemperature++ = aux[3];
                    *piTemperature++ = aux[4];
                    *piTemperature++ = aux[5];
                    temperature = fltExternalTemperature;
                    ret = true;
                }
                else
                {
                    ret = false;
                }
            }
            catch
            {
                ret = false;
            }
            return ret;
        }

        //#####################################################################################################################
        //Método que converte valores inteiros em enumerador do sensor Family
        private sensorInputSensorsFamily convert2SensorFamily(byte value)
        {
            // Codes 1 to 4 map to RTD, THERMOCOUPLE, NI and LINEAR; 0 and every code above 4 give
            // UNKNOWN.
            sensorInputSensorsFamily ret = sensorInputSensorsFamily.UNKNOWN;
            switch (value)
            {
                case 1:
                    ret = sensorInputSensorsFamily.RTD;
                    break;
                case 2:
                    ret = sensorInputSensorsFamily.THERMOCOUPLE;
                    break;
                case 3:
                    ret = sensorInputSensorsFamily.NI;
                    break;
                case 4:
                    ret = sensorInputSensorsFamily.LINEAR;
                    break;
                default:
                    ret = sensorInputSensorsFamily.UNKNOWN;
                    break;
            }
            return ret;
        }

        //#####################################################################################################################
        //Método que converte o enumerador do sensor Family em valor inteiro
        private byte convertFromSensorFamily(sensorInputSensorsFamily sensor)
        {
            // Only THERMOCOUPLE and RTD have codes here, 1 and 2 in that order; every other
            // family, UNKNOWN included, gives 255.
            byte ret = 255;
            switch (sensor)
            {
                case sensorInputSensorsFamily.THERMOCOUPLE:
                    ret = 1;
                    break;
                case sensorInputSensorsFamily.RTD:
                    ret = 2;
                    break;

                default:
                    ret = 255;
                    break;
            }
            return ret;
        }

        //#####################################################################################################################
        //Método que obtém o valor inteiro do sensor Family a partir do tipo de sensor
        private byte convertFromSensorFamily(sensorInputSensorsList sensor)
        {
            // Derives the family code from a sensor type using the numbering convert2SensorFamily
            // reads. The three PT100 variants give 1, the seven thermocouple types give 2, and
            // anything else gives 255.
            byte ret = 255;
            if ((sensor == sensorInputSensorsList.PT100_2W) || (sensor == sensorInputSensorsList.PT100_3W) || (sensor == sensorInputSensorsList.PT100_4W))
            {
                ret = 1;
            }
            else 
            if ((sensor == sensorInputSensorsList.THERMOCOUPLE_J) || (sensor == sensorInputSensorsList.THERMOCOUPLE_K) || (sensor == sensorInputSensorsList.THERMOCOUPLE_N) || (sensor == sensorInputSensorsList.THERMOCOUPLE_R) || (sensor == sensorInputSensorsList.THERMOCOUPLE_S) || (sensor == sensorInputSensorsList.THERMOCOUPLE_T) || (sensor == sensorInputSensorsList.THERMOCOUPLE_C))
            {
                ret = 2;
            }
            else
            {
                ret = 255;
            }
            return ret;
        }


        //#####################################################################################################################
        //Método que converte valores inteiros em enumerador do sensor
        private sensorInputSensorsList convert2SensorType(byte value)
        {
            // Codes 1 to 3 are the PT100 2-, 3- and 4-wire variants, 10 to 15 are thermocouples K,
            // J, T, S, R and N, and 18 is thermocouple C. Codes 4 to 9, 16, 17 and all others give
            // UNKNOWN.
            sensorInputSensorsList ret = sensorInputSensorsList.UNKNOWN;
            switch (value)
            {
                case 1:
                    ret = sensorInputSensorsList.PT100_2W;
                    break;
                case 2:
                    ret = sensorInputSensorsList.PT100_3W;
                    break;
                case 3:
                    ret = sensorInputSensorsList.PT100_4W;
                    break;
                case 10:
                    ret = sensorInputSensorsList.THERMOCOUPLE_K;
                    break;
                case 11:
                    ret = sensorInputSensorsList.THERMOCOUPLE_J;
                    break;
                case 12:
                    ret = sensorInputSensorsList.THERMOCOUPLE_T;
                    break;
                case 13:
                    ret = sensorInputSensorsList.THERMOCOUPLE_S;
                    break;
                case 14:
                    ret = sensorInputSensorsList.THERMOCOUPLE_R;
                    break;
                case 15:
                    ret = sensorInputSensorsList.THERMOCOUPLE_N;
                    break;
                case 18:
                    ret = sensorInputSensorsList.THERMOCOUPLE_C;
                    break;
                default:
                    ret = sensorInputSensorsList.UNKNOWN;
                    break;
            }
            return ret;
        }

        //#####################################################################################################################
        //Método que converte o enumerador do sensor em valor inteiro
        private byte convertFromSensorType(sensorInputSensorsList sensor)
        {
            // Exact inverse of convert2SensorType for the ten listed types, so a type read and
            // written back keeps its code; UNKNOWN and any other value give 255.
            byte ret = 255;
            switch (sensor)
            {
                case sensorInputSensorsList.PT100_2W:
                    ret = 1;
                    break;
                case sensorInputSensorsList.PT100_3W:
                    ret = 2;
                    break;
                case sensorInputSensorsList.PT100_4W:
                    ret = 3;
                    break;
                case sensorInputSensorsList.THERMOCOUPLE_K:
                    ret = 10;
                    break;
                case sensorInputSensorsList.THERMOCOUPLE_J:
                    ret = 11;
                    break;
                case sensorInputSensorsList.THERMOCOUPLE_T:
                    ret = 12;
                    break;
                case sensorInputSensorsList.THERMOCOUPLE_S:
                    ret = 13;
                    break;
                case sensorInputSensorsList.THERMOCOUPLE_R:
                    ret = 14;
                    break;
                case sensorInputSensorsList.THERMOCOUPLE_N:
                    ret = 15;
                    break;
                case sensorInputSensorsList.THERMOCOUPLE_C:
                    ret = 18;
                    break;
                default:
                    ret = 255;
                    break;
            }
            return ret;
        }

        //#####################################################################################################################
        // Função que escreve no device a string de descrição.
        public bool writeTransmitterDescriptionString(string description)
        {
            // Sends exactly 16 characters in a 20-byte frame: the two template bytes, the text at
            // bytes 2 to 17, and bytes 18 and 19 left unset before CalculateCHK runs.
            bool ret = true;
            byte[] aux;
            byte[] command2Send = new byte[20];
            // Runs before the try block, so a null description throws NullReferenceException to
            // the caller instead of returning false.
            char[] charArray = description.ToCharArray();
            try
            {
                command = Get_Command_Info(Command_Names.SET_STRING_ID);
                command2Send[0] = command.Command_bytes[0];
                command2Send[1] = command.Command_bytes[1];
                // Longer text is cut to its first 16 characters and shorter text is padded with
                // spaces: "Tank1" becomes those five bytes followed by 11 spaces. Convert.ToByte
                // throws OverflowException for a character above U+00FF, which the catch turns
                // into false.
                for (UInt32 it = 0; it < 16; it++)
                {
                    if (it < (charArray.Length))
                        command2Send[it + 2] = Convert.ToByte(charArray[it]);
                    else
                        command2Send[it + 2] = Convert.ToByte(' ');
                }
                CalculateCHK(ref command2Send);
                command.Command_bytes = command2Send;
                aux = Send_Command_to_Device(command);
                // Success needs the first reply byte to echo the request and the second to be the
                // 0xFF acknowledgement.
                if ((aux[0] == command.Command_bytes[0]) && (aux[1] == 0xff))
                {
                    ret = true;
                }
                else
                {
                    ret = false;
                }
            }
            catch
            {
                ret = false;

            }
            return ret;

        }



        /// <summary>
        /// Sends the input number and the trigger index in bytes 2 and 3 of a 6-byte frame, each
        /// cut to its low byte, and returns true only on an acknowledgement.
        /// </summary>
        public bool writeDIEventTrigger(int digitalInputNumber, int triggerIndex)
        {
            bool ret = true;
            byte[] aux;
            byte[] command2Send = new byte[6];
            try
            {
                command = Get_Command_Info(Command_Names.SET_DI_TRANSITION);
                command2Send[0] = command.Command_bytes[0];
                command2Send[1] = command.Command_bytes[1];
                command2Send[2] = (byte)digitalInputNumber;
                command2Send[3] = (byte)triggerIndex; 
                CalculateCHK(ref command2Send);
                command.Command_bytes = command2Send;
                aux = Send_Command_to_Device(command);
                if ((aux[0] == command.Command_bytes[0]) && (aux[1] == 0xff))
                {
                    ret = true;
                }
                else
                {
                    ret = false;
                }
            }
            catch
            {
                ret = false;
            }
            return ret;
        }

        /// <summary>
        /// Encodes the flag as 1 or 0 in byte 2, the same value readDITriggerEnabledState compares
        /// against 1.
        /// </summary>
        public bool writeDITriggerEnableState(bool enabled)
        {
            bool ret = true;
            byte[] aux;
            byte[] command2Send = new byte[5];
            try
            {
                command = Get_Command_Info(Command_Names.SET_DI_EVENT_TRIGGER_ENABLE_STATE);
                command2Send[0] = command.Command_bytes[0];
                command2Send[1] = command.Command_bytes[1];
                if(enabled)
                    command2Send[2] = 0x01; 
                else
                    command2Send[2] = 0x00; 
                CalculateCHK(ref command2Send);
                command.Command_bytes = command2Send;
                aux = Send_Command_to_Device(command);
                if ((aux[0] == command.Command_bytes[0]) && (aux[1] == 0xff))
                {
                    ret = true;
                }
                else
                {
                    ret = false;
                }
            }
            catch
            {
                ret = false;
            }
            return ret;
        }

        //#####################################################################################################################
        //Método que envia o tipo de sensor para o dispositivo
        public bool writeTransmitterSensorInputSettings(sensorInputSensorsList sensorType)
        {
            // Both payload bytes come from one sensor type: its family code from
            // convertFromSensorFamily and its own code from convertFromSensorType. THERMOCOUPLE_K
            // is sent as 2 then 10, and UNKNOWN as 255 then 255.
            bool ret = true;
            byte[] aux;
            byte[] command2Send = new byte[6];
            try
            {
                command = Get_Command_Info(Command_Names.SET_EXT_SENSOR_SETT);
                command2Send[0] = command.Command_bytes[0];
                command2Send[1] = command.Command_bytes[1];
                command2Send[2] = (byte)convertFromSensorFamily(sensorType);
                command2Send[3] = (byte)convertFromSensorType(sensorType);
                CalculateCHK(ref command2Send);
                command.Command_bytes = command2Send;
                aux = Send_Command_to_Device(command);
                if ((aux[0] == command.Command_bytes[0]) && (aux[1] == 0xff))
                {
                    ret = true;
                }
                else
                {
                    ret = false;
                }
            }
            catch
            {
                ret = false;
            }
            return ret;
        }

        /// <summary>
        /// Per-sensor version in a 7-byte frame: byte 2 holds the sensor number cut to a byte, and
        /// bytes 3 and 4 hold the family and type codes, computed as in the single-sensor write.
        /// </summary>
        public bool writeTransmitterSensorInputSettings(sensorInputSensorsList sensorType, uint sensorNumber)
        {
            bool ret = true;
            byte[] aux;
            byte[] command2Send = new byte[7];
            try
            {
                command = Get_Command_Info(Command_Names.SET_MULTIPLE_EXTERNAL_SENSOR_SETTINGS);
                command2Send[0] = command.Command_bytes[0];
                command2Send[1] = command.Command_bytes[1];
                command2Send[2] = (byte)sensorNumber;
                command2Send[3] = (byte)convertFromSensorFamily(sensorType);
                command2Send[4] = (byte)convertFromSensorType(sensorType);
                CalculateCHK(ref command2Send);
                command.Command_bytes = command2Send;
                aux = Send_Command_to_Device(command);
                if ((aux[0] == command.Command_bytes[0]) && (aux[1] == 0xff))
                {
                    ret = true;
                }
                else
                {
                    ret = false;
                }
            }
            catch
            {
                ret = false;
            }
            return ret;
        }

        //####################################################################################################################################
        // Função que envia o comando para o Device sair do modo de configuração
        public bool ExitConfigurationMode()
        {
            // Sends the EXIT_CONFIG template with no payload. Returns true only on an
            // acknowledgement, and false after a refusal or any caught exception.
            byte[] aux;

            try
            {
                command = Get_Command_Info(Command_Names.EXIT_CONFIG);                      // Obter a estrutura com as informações do comando.
                aux = Send_Command_to_Device(command);                                       // Método que envia o comando para o Device e devolve a resposta                            

                if ((aux[0] != 0) && (aux[1] == 0xff))                                      // Se o Device mandou ACK, sai do mode de configuração
                { return true; }

                else                                                                        // Caso contrário a resposta não foi a esperada.
                { return false; }
            }
            catch
            {
            }
            return false;
        }

        // Função que envia o teste HMI título hardware
        public bool HMItest(bool activate)
        {
            // Sends 1 to start or 0 to stop the test in byte 2 of a 5-byte frame; the device
            // confirms with 0xFF in the reply's second byte.
            bool ret = true;
            byte[] aux;
            byte[] command2Send = new byte[5];

            try
            {
                command = Get_Command_Info(Command_Names.EXECUTE_TEST_HMI);
                command2Send[0] = command.Command_bytes[0];
                command2Send[1] = command.Command_bytes[1];
                if (activate)
                    command2Send[2] = 0x01;
                else
                    command2Send[2] = 0x00;
                CalculateCHK(ref command2Send);
                command.Command_bytes = command2Send;
                aux = Send_Command_to_Device(command);
                if ((aux[0] == command.Command_bytes[0]) && (aux[1] == 0xff))
                {//send response with value 0xff
                    ret = true;
                }
                else
                {
                    ret = false;
                }
            }
            catch
            {
                ret = false;
            }
            return ret;
        }

        /// <summary>
        /// Same 1-or-0 frame as HMItest, sent with the SET_CONT_ACQUISITION template.
        /// </summary>
        public bool AcquisitonModeTest(bool activate)
        {
            bool ret = true;
            byte[] aux;
            byte[] command2Send = new byte[5];

            try
            {
                command = Get_Command_Info(Command_Names.SET_CONT_ACQUISITION);
                command2Send[0] = command.Command_bytes[0];
                command2Send[1] = command.Command_bytes[1];
                if (activate)
                    command2Send[2] = 0x01;
                else
                    command2Send[2] = 0x00;
                CalculateCHK(ref command2Send);
                command.Command_bytes = command2Send;
                aux = Send_Command_to_Device(command);
                if ((aux[0] == command.Command_bytes[0]) && (aux[1] == 0xff))
                {
                    ret = true;
                }
                else
                {
                    ret = false;
                }
            }
            catch
            {
                ret = false;
            }
            return ret;
        }

        /// <summary>
        /// Same 1-or-0 frame again, sent with the SET_CONT_SLEEP template.
        /// </summary>
        public bool SleepModeTest(bool activate)
        {
            bool ret = true;
            byte[] aux;
            byte[] command2Send = new byte[5];

         
            try
            {
                command = Get_Command_Info(Command_Names.SET_CONT_SLEEP);
                command2Send[0] = command.Command_bytes[0];
                command2Send[1] = command.Command_bytes[1];
                if (activate)
                    command2Send[2] = 0x01;
                else
                    command2Send[2] = 0x00;
                CalculateCHK(ref command2Send);
                command.Command_bytes = command2Send;
                aux = Send_Command_to_Device(command);
                if ((aux[0] == command.Command_bytes[0]) && (aux[1] == 0xff))
                {
                    ret = true;
                }
                else
                {
                    ret = false;
                }
            }
            catch
            {
                ret = false;
            }
            return ret;   
        }
        #endregion

        #region Communication functions

        // Função que envia um comando para o Device e retorna um array de bytes.
        public byte[] Send_Command_to_Device(Command_struct cmd)
        {
            // Returns either a reply that passed Validate_Answer or sc1, a one-byte array holding
            // 0; callers test byte 0 to tell them apart. Exceptions from the port calls are not
            // caught here and reach the caller's catch.
            byte[] ret;                                                                    // Array de bytes que vai devolver o resultado.
            int retries = 0;                                                                // Número de tentativas.
            int utime = 0;                                                                  // Unidades de tempo.
         
            byte[] sc1 = new byte[1];                                                       // Array que serve de retorno para caso de erro.
            // The port settings are reloaded before each command, so the port opens with whatever
            // Read_Settings_File returns at that moment.
            Serial_Port.Reload_Serial_Configs(Serial_Port.Read_Settings_File());            // Lê as configurações da porta no ficheiro.
            Serial_Port.Open();                                                             // Abre a porta.
            
            int port_try = 0;
            // Polls up to 10 times with a 1 ms sleep each. If the port is still not open, the
            // method closes it and returns sc1, whose only byte is 0 from allocation.
            while (Serial_Port.IsOpen() ==false)        // Espera até a porta estar realmente aberta.
            {
                System.Threading.Thread.Sleep(1);
                ++port_try;
                if(10 <= port_try)
                {
                    Serial_Port.Close();
                    return sc1;
                }
            }
            
            while (retries < (int)cmd.Retries)                                              // Enquanto o número de tentativas for inferior ao número máximo
            {
                // Each attempt resets the timer, empties message_received and clears the input
                // buffer before sending, so bytes left from an earlier attempt are not read as
                // this one's reply.
                utime = 0;                                                                  // Zera o timeout.
                message_received = "";                                                      // O que foi recebido fica vazio.                                                                      
                Serial_Port.ClearInBuffer();                                                // Limpa o buffer de recepção.
                Serial_Port.SendMessage(cmd.Command_bytes, 0, cmd.Command_bytes.Length);    // Envia a mensagem para o Device.

                while (true)
                {
                    System.Threading.Thread.Sleep(10);                                      // Pausa uma determinada porção de tempo.
                    utime++;                                                                // Incrementa os timeouts.

                    // The timeout counts in 10 ms ticks: with a Timeout of 100 the wait ends on
                    // the 11th tick, after about 110 ms of sleeping.
                    if ((utime * 10) > cmd.Timeout)                                         // Verifica se passou o time out máximo.
                    {   
                        utime = 0;
                        break;                                                              // Sai do ciclo.
                    }

                    // 0xFE in the second position marks a refusal: the wait ends at once and the
                    // port is closed, and the loop still converts and validates what arrived.
                    if ((message_received.Length >= 2) && (message_received[1] == 0xfe))   // Se for uma mensagem de NAK
                    {
                        Serial_Port.Close();
                        sc1[0] = 0;
                        break;
                    }

                    // Once three characters are in, it waits another 100 ms for the rest of the
                    // frame. If the text does not start with ':', it keeps polling until the
                    // timeout.
                    if (message_received.Length >= 3)                                       // Se o comprimento da mensagem for de pelo menos 3 bytes.
                    {
                        System.Threading.Thread.Sleep(100);                                 // Pausa.

                        if (message_received[0] == ':')                                     // E o primeiro byte for o ':'.
                            break;                                                          // Encontrou uma mensagem como deve de ser.
                    }

                }
                // Whatever arrived, possibly nothing after a timeout, goes through conversion and
                // the checksum test; a result shorter than 4 bytes fails Validate_Answer and uses
                // up one attempt.
                ret = ConvertString2ByteArray(message_received);                            // Converte a mensagem recebida em array de bytes.

                if (Validate_Answer(ret)){                                                  // Se a resposta for válida.
                    Serial_Port.Close();                           
                    return ret;                                                             // Retorna a resposta.                                             
                }
                else                                                                        // Caso contrário a resposta é inválida.
                    sc1[0] = 0;                                                             // Atribui o 0 para indicar erro.

                retries++;                                                                  // Incrementa o número de tentativas.
            }
            // Every attempt failed, or Retries was 0 or less, so the caller gets sc1 with its
            // single 0 byte.
            Serial_Port.Close();                                                            // Fecha a porta.
            sc1[0] = 0;                                                                     // Atribui o 0 para indicar erro.
            return sc1;                                                                     // Envia o sc1 com erro, pois ultrapassou o número de tentativas.       
        }

        // Função que verifica se a mensagem recebida está correcta.
        public bool Validate_Answer(byte[] answer)
        {
            // Accepts a frame of at least 4 bytes whose last two bytes, high byte first, equal the
            // 16-bit sum of all earlier bytes: {0x3A, 0x05, 0x00, 0x3F} passes because 0x3A + 0x05
            // = 0x3F.
            bool ret;                                                                          // Returned value.
            UInt32 Checksum = 0;                                                               // Variable to get the received message Checksum in a UINT32 format
            // Fewer than 4 bytes is rejected, which covers empty input and the one-byte error
            // array.
            if (answer.Length >= 4){                                                           // Se o comprimento da mensagem for de pelo menos 4 bytes
                ret = true;
                for (uint it = 0; it < (answer.Length - 2); it++)                              // Ciclo que avança até às 2 ultimas posições do array (que é o checksum) 
                {
                    Checksum += answer[it];                                                    // Vai efectuando a soma dos bytes da mensagem.
                    // Each added byte is at most 255, so one subtraction of 0x10000 keeps the
                    // running sum within 16 bits, giving the sum modulo 65536.
                    if (Checksum > 0xffff)
                        Checksum -= 0x10000;
                }
                // Rebuilds the received checksum high byte first: the second-to-last byte goes
                // into the upper half and the last byte into the lower half.
                UInt16 Chk = answer[answer.Length - 2];                                        // Obtém o Checksum da mensagem recebida.
                Chk = (UInt16)(Chk << 8);
                Chk |= (UInt16)(answer[answer.Length - 1]);

                if (Checksum != Chk)                                                          // Se os checksums não coincidirem
                    ret = false;                                                               // Retorna false.
                else                                                                                                               
                    ret = true;                                                                // Caso contrário retorna true.
            }
            else                                                                               // Caso contrário o pacote recebido é demasiado pequeno
                ret = false;                                                                   // E retorna false.
            return ret;                                                              
        }

        #endregion
    }
}

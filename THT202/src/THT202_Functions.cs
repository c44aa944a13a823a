using System;
using System.Xml;
using TELLARIX;

namespace THT202
{
    /// <summary>
    /// THT202's view of TELLARIX_Functions: settings file, languages, commands, frames and the
    /// serial port are the base's. This class only turns the base's configuration frame into the
    /// THT202 data model (camelCase Univ_Trans_001, THT202's enums, the offset in µA) and back.
    /// </summary>
    public class THT202_Functions : TELLARIX_Functions
    {
        #region Structures.
        /// <summary>
        /// The transmitter type word of the frame. 0 means the configuration was not read.
        /// </summary>
        public enum Transmitter_Types : ushort
        {
            NOT_BRIVIREL = 0
        }

        /// <summary>
        /// The three version bytes of the frame, in the order they are sent.
        /// </summary>
        public new struct Version_struct
        {
            public byte Major;
            public byte Minor;
            public byte Revision;
        }

        public new struct Univ_Trans_001
        {
            public Transmitter_Types Transmitter_Type;
            public string Descriptor;
            public Sensor_Types sensorType;
            public Sensor_Family sensorFamily;
            public Int16 tempMax;
            public Int16 tempMin;
            // Offset in µA, as the page shows it; the frame's signed byte is in tenths of mA (1 = 100 µA).
            public Int16 currentOffset;
            // 0: downscale error signal (3.2 mA), 1: upscale (21.0 mA), the page's combo order.
            public byte namurErroSignal;
            public UInt32 serialNumber;
            public Version_struct firmwareVersion;
            public Version_struct hardwareVersion;
        }

        // The offset limits in µA, the page's spinner unit.
        public new struct Offset_Current_struct
        {
            public int offset_max;
            public int offset_min;
        }

        public new struct Device_Info_struct
        {
            public Device_Models Model;
            public Device_Models Model_String;
        }
        #endregion

        /// <summary>
        /// Error signal currents in tenths of mA, by namurErroSignal: the page's 3.2 and 21.0 mA.
        /// </summary>
        private static readonly byte[] ERROR_SIGNAL_CURRENT = { 32, 210 };

        /// <summary>
        /// Device code to model: the code is the position in Device_Models. No answer (code 0)
        /// gives TEKTHT001_DEFAULT, a code THT202 does not know gives NONE.
        /// </summary>
        public new Device_Info_struct Get_Device_Info()
        {
            Device_Info_struct info = new Device_Info_struct();
            UInt16 code = base.Get_Device_Info().Model;

            if (code == 0)
                info.Model = Device_Models.TEKTHT001_DEFAULT;
            else if (code < (UInt16)Device_Models.TEKTHT001_DEFAULT)
                info.Model = (Device_Models)code;
            else
                info.Model = Device_Models.NONE;
            info.Model_String = info.Model;
            return info;
        }

        /// <summary>
        /// The base's offset limits (mA) in µA.
        /// </summary>
        public new Offset_Current_struct Get_Offset_Limits()
        {
            TELLARIX_Functions.Offset_Current_struct limits = base.Get_Offset_Limits();
            Offset_Current_struct offset = new Offset_Current_struct();
            offset.offset_max = (int)(limits.offset_max * 1000);
            offset.offset_min = (int)(limits.offset_min * 1000);
            return offset;
        }

        /// <summary>
        /// Reads the configuration frame through the base and keeps the THT202 fields. A device
        /// that does not answer gives Transmitter_Type NOT_BRIVIREL.
        /// </summary>
        public new Univ_Trans_001 Get_Configurations_From_Device(String Device_Model)
        {
            TELLARIX_Functions.Univ_Trans_001 frame = base.Get_Configurations_From_Device(Device_Model);
            Univ_Trans_001 transmitter = new Univ_Trans_001();

            transmitter.Transmitter_Type = (Transmitter_Types)frame.Transmitter_Type;
            transmitter.Descriptor = frame.Descriptor;
            transmitter.sensorFamily = Family_From_Frame(frame.Sensor_Family);
            transmitter.sensorType = Type_From_Frame(frame.Sensor_Type, frame.RTD.Wires_Number);
            transmitter.tempMax = frame.Temp_Max;
            transmitter.tempMin = frame.Temp_Min;
            transmitter.currentOffset = (Int16)(frame.Current_Offset * 100);
            // Only an upscale current set alone means upscale.
            transmitter.namurErroSignal = (byte)((frame.Curr_Out_Lower_Error == 0 && frame.Curr_Out_Upper_Error != 0) ? 1 : 0);
            transmitter.serialNumber = frame.Serial_Number;
            transmitter.firmwareVersion.Major = frame.Firmware_Version.Major;
            transmitter.firmwareVersion.Minor = frame.Firmware_Version.Midle;
            transmitter.firmwareVersion.Revision = frame.Firmware_Version.Minor;
            transmitter.hardwareVersion.Major = frame.Hardware_Version.Major;
            transmitter.hardwareVersion.Minor = frame.Hardware_Version.Midle;
            transmitter.hardwareVersion.Revision = frame.Hardware_Version.Minor;
            return transmitter;
        }

        /// <summary>
        /// Reads the device's frame again and writes the THT202 fields over it, so calibration,
        /// serial number, versions and output range go back as the device holds them. Nothing is
        /// sent if the frame cannot be read.
        /// </summary>
        public Func_Return Send_Configuration_to_Device(Univ_Trans_001 Transmitter)
        {
            TELLARIX_Functions.Univ_Trans_001 frame = base.Get_Configurations_From_Device(Device_Models.THT202.ToString());
            if (frame.Transmitter_Type == 0)
                return Func_Return.COMM_ERROR;

            frame.Descriptor = Transmitter.Descriptor;
            frame.Sensor_Family = (TELLARIX.Sensor_Family)Enum.Parse(typeof(TELLARIX.Sensor_Family), Transmitter.sensorFamily.ToString());
            TELLARIX.Number_Wires wires;
            frame.Sensor_Type = (TELLARIX.Sensor_Types)Enum.Parse(typeof(TELLARIX.Sensor_Types), Probe_Name(Transmitter.sensorType, out wires));
            if (frame.Sensor_Family == TELLARIX.Sensor_Family.RTD)
                frame.RTD.Wires_Number = wires;
            frame.Temp_Max = Transmitter.tempMax;
            frame.Temp_Min = Transmitter.tempMin;
            frame.Current_Offset = (sbyte)(Transmitter.currentOffset / 100);
            // The chosen error current is set and the other cleared.
            frame.Curr_Out_Lower_Error = (byte)(Transmitter.namurErroSignal == 0 ? ERROR_SIGNAL_CURRENT[0] : 0);
            frame.Curr_Out_Upper_Error = (byte)(Transmitter.namurErroSignal == 0 ? 0 : ERROR_SIGNAL_CURRENT[1]);

            return To_THT202(base.Send_Configuration_to_Device(frame));
        }

        /// <summary>
        /// The base's translations (THU1102's language files) and the names THT202 adds: an RTD
        /// type shows as its probe (PT100_3W as PT100), LOAD_DEFAULT_FAIL as the communication
        /// error the base's toolbar shows for the same failure.
        /// </summary>
        public new string Get_Translation_Phrase(string word2Translate)
        {
            TELLARIX.Number_Wires wires;
            if (word2Translate == "LOAD_DEFAULT_FAIL")
                word2Translate = "COMUNICATION_ERROR";
            else if (Enum.IsDefined(typeof(Sensor_Types), word2Translate))
                word2Translate = Probe_Name((Sensor_Types)Enum.Parse(typeof(Sensor_Types), word2Translate), out wires);
            return base.Get_Translation_Phrase(word2Translate);
        }

        /// <summary>
        /// The shown names of the probes THT202 knows (no linear inputs). PT1000 comes before
        /// PT100: the page selects the first probe whose name the device's type contains.
        /// </summary>
        public new string[] Get_Sensor_Probes()
        {
            string[] probes = { "PT1000", "PT500", "PT100", "THERMOCOUPLE_J", "THERMOCOUPLE_K", "THERMOCOUPLE_S",
                "THERMOCOUPLE_R", "THERMOCOUPLE_N", "THERMOCOUPLE_B", "THERMOCOUPLE_E", "THERMOCOUPLE_T" };
            return Array.ConvertAll(probes, base.Get_Translation_Phrase);
        }

        /// <summary>
        /// True when the range lies within the sensor's temperature limits, the offset within the
        /// offset limits, and the error signal is one of the two currents, within its error limits
        /// and outside the output current range.
        /// </summary>
        public bool ValidateConfigurations(Univ_Trans_001 Transmitter)
        {
            // The limits are found by the probe's shown name, so PT100_3W looks up PT100.
            TELLARIX.Number_Wires wires;
            Temperature_limits_struct temp = Get_Temperature_Limits(Get_Translation_Phrase(Probe_Name(Transmitter.sensorType, out wires)));
            Offset_Current_struct offset = Get_Offset_Limits();
            Error_Limits_struct error = Get_Error_Limits();
            Current_Limits_struct current = Get_Current_Limits();

            if (Transmitter.tempMin < temp.Minimum || Transmitter.tempMax > temp.Maximum || Transmitter.tempMin >= Transmitter.tempMax)
                return false;
            if (Transmitter.currentOffset < offset.offset_min || Transmitter.currentOffset > offset.offset_max)
                return false;
            if (Transmitter.namurErroSignal > 1)
                return false;

            decimal error_current = ERROR_SIGNAL_CURRENT[Transmitter.namurErroSignal] / 10m;
            if (Transmitter.namurErroSignal == 0)
                return error_current >= error.error_Down_minimum && error_current <= error.error_Down_maximum && error_current < current.current_min;
            return error_current >= error.error_Up_minimum && error_current <= error.error_Up_maximum && error_current > current.current_max;
        }

        /// <summary>
        /// GET_TEMP reply: four 4-byte big-endian values in hundredths, in the order temperature,
        /// internal temperature, resistance, millivolts. With no answer the temperature is 65535.
        /// </summary>
        public new float[] Read_Temperature()
        {
            float[] values = new float[4];
            values[0] = 65535;

            byte[] received_data = Send_Command_to_Device(Get_Command_Info(Command_Names.GET_TEMP));
            if (received_data[0x00] != 0x00)
            {
                int index = 0x03;
                for (int n = 0; n < values.Length && index + 4 < received_data.Length; n++)
                {
                    int value = (int)received_data[index++] << 24;
                    value |= (int)received_data[index++] << 16;
                    value |= (int)received_data[index++] << 8;
                    value |= (int)received_data[index++];
                    values[n] = value / 100f;
                }
            }
            return values;
        }

        public new Func_Return Load_default_settings()
        {
            return To_THT202(base.Load_default_settings());
        }

        /// <summary>
        /// Writes the THT202 fields to an XML file with MODEL as the first element, as the base
        /// does; Open_Configuration requires it there.
        /// </summary>
        public Func_Return Save_Configuration(Univ_Trans_001 Transmitter, String filePath, Device_Models DeviceModel)
        {
            try
            {
                XmlDocument xmldoc = new XmlDocument();
                xmldoc.AppendChild(xmldoc.CreateXmlDeclaration("1.0", "UTF-16", null));
                XmlNode rootnode = xmldoc.CreateElement("ROOT");
                xmldoc.AppendChild(rootnode);

                string[,] fields = {
                    { "MODEL", DeviceModel.ToString() },
                    { "DESCRIPTOR", Transmitter.Descriptor },
                    { "SENSORFAMILY", Transmitter.sensorFamily.ToString() },
                    { "SENSORTYPE", Transmitter.sensorType.ToString() },
                    { "TEMPMAX", Transmitter.tempMax.ToString() },
                    { "TEMPMIN", Transmitter.tempMin.ToString() },
                    { "CURROFFSET", Transmitter.currentOffset.ToString() },
                    { "NAMURERRORSIGNAL", Transmitter.namurErroSignal.ToString() } };
                for (int i = 0; i < fields.GetLength(0); i++)
                {
                    XmlNode childnode = xmldoc.CreateElement(fields[i, 0]);
                    childnode.InnerText = fields[i, 1];
                    rootnode.AppendChild(childnode);
                }
                xmldoc.Save(filePath);
                return Func_Return.FILE_SAVED;
            }
            catch
            {
                return Func_Return.EXCEPTION;
            }
        }

        /// <summary>
        /// Loads a file written by Save_Configuration. A file whose first element is not MODEL
        /// with DeviceModel's name gives MODEL_NOT_SUPPORTED; a parse error gives EXCEPTION, and
        /// fields read before it stay changed.
        /// </summary>
        public Func_Return Open_Configuration(ref Univ_Trans_001 Transmitter, String filePath, Device_Models DeviceModel)
        {
            try
            {
                XmlDocument xmldoc = new XmlDocument();
                xmldoc.XmlResolver = null;
                xmldoc.Load(filePath);
                XmlElement rootelement = xmldoc.DocumentElement;

                XmlNode first = rootelement.FirstChild;
                if (first == null || first.Name != "MODEL" || first.InnerText != DeviceModel.ToString())
                    return Func_Return.MODEL_NOT_SUPPORTED;

                foreach (XmlElement element in rootelement)
                {
                    if (element.Name == "DESCRIPTOR")
                        Transmitter.Descriptor = element.InnerText;
                    else if (element.Name == "SENSORFAMILY")
                        Transmitter.sensorFamily = (Sensor_Family)Enum.Parse(typeof(Sensor_Family), element.InnerText);
                    else if (element.Name == "SENSORTYPE")
                        Transmitter.sensorType = (Sensor_Types)Enum.Parse(typeof(Sensor_Types), element.InnerText);
                    else if (element.Name == "TEMPMAX")
                        Transmitter.tempMax = Convert.ToInt16(element.InnerText);
                    else if (element.Name == "TEMPMIN")
                        Transmitter.tempMin = Convert.ToInt16(element.InnerText);
                    else if (element.Name == "CURROFFSET")
                        Transmitter.currentOffset = Convert.ToInt16(element.InnerText);
                    else if (element.Name == "NAMURERRORSIGNAL")
                        Transmitter.namurErroSignal = Convert.ToByte(element.InnerText);
                }
                return Func_Return.FILE_OPENED;
            }
            catch
            {
                return Func_Return.EXCEPTION;
            }
        }

        #region Conversions.
        // The base's results carry the same names.
        private static Func_Return To_THT202(TELLARIX.Func_Return value)
        {
            return (Func_Return)Enum.Parse(typeof(Func_Return), value.ToString());
        }

        private static Sensor_Family Family_From_Frame(TELLARIX.Sensor_Family family)
        {
            Sensor_Family value;
            return Enum.TryParse(family.ToString(), out value) ? value : Sensor_Family.NONE;
        }

        // PT100 with three wires is PT100_3W; a type THT202 does not list is NONE.
        private static Sensor_Types Type_From_Frame(TELLARIX.Sensor_Types type, TELLARIX.Number_Wires wires)
        {
            string name = type.ToString();
            if (type == TELLARIX.Sensor_Types.PT100 || type == TELLARIX.Sensor_Types.PT500 || type == TELLARIX.Sensor_Types.PT1000)
                name += wires == TELLARIX.Number_Wires.TWO_WIRES ? "_2W" : wires == TELLARIX.Number_Wires.THREE_WIRES ? "_3W" : "_4W";
            Sensor_Types value;
            return Enum.TryParse(name, out value) ? value : Sensor_Types.NONE;
        }

        // The inverse: PT100_3W is the probe PT100 with three wires; other names are the probe's.
        private static string Probe_Name(Sensor_Types type, out TELLARIX.Number_Wires wires)
        {
            string[] name = type.ToString().Split('_');
            wires = TELLARIX.Number_Wires.THREE_WIRES;
            if (!name[0].StartsWith("PT") || name.Length != 2)
                return type.ToString();
            wires = name[1] == "2W" ? TELLARIX.Number_Wires.TWO_WIRES : name[1] == "3W" ? TELLARIX.Number_Wires.THREE_WIRES : TELLARIX.Number_Wires.FOUR_WIRES;
            return name[0];
        }
        #endregion
    }
}

namespace PLUS
{
    /// <summary>
    /// Pages this part builds: PLUS, and DUOS, which shows the same page for its own product.
    /// </summary>
    public enum Device_Models
    {
        PLUS,
        DUOS,
    }

    /// <summary>
    /// Wireless models reported by GET_MODEL. Each value is the device's model code, the byte
    /// TranslateDeviceModel reads and writeDeviceModel sends; UNKNOW_MODEL is 0, the default.
    /// Code 0x2B reads as PLUS_GATEWAY_ANALOG_915MHZ too. Each name is also the language key of
    /// its caption.
    /// </summary>
    public enum PLUS_Models
    {
        UNKNOW_MODEL = 0x00,
        GATEWAY_868MHZ = 0x01,
        REPEATER_868MHZ = 0x02,
        END_DEVICE_868MHZ = 0x03,
        GATEWAY_24GHZ = 0x04,
        REPEATER_24GHZ = 0x05,
        END_DEVICE_24GHZ_HP = 0x06,
        END_DEVICE_24GHZ_LP = 0x07,
        PLUS_GATEWAY_ANALOG = 0x08,
        PLUS4AI = 0x09,
        PLUS_REPEATER_ANALOG = 0x0A,
        PLUSTWPH_1UT = 0x18,
        PLUS_GATEWAY_ANALOG_915MHZ = 0x19,
        PLUS4AI_915MHZ = 0x1A,
        PLUS_REPEATER_ANALOG_915MHZ = 0x1B,
        PLUSTWPH_1UT_915MHZ = 0x1C,
        PLUS_TWP_4DI_4AI_1UT = 0x25,
        PLUS_TWP_4DI_4AI_1UT_915MHZ = 0x26,
        PLUS_TWP1UT_868MHZ = 0x2D,
        PLUS_TWP2UT_868MHZ = 0x2E,
        PLUS_TWP1AI_868MHZ = 0x2F,
        PLUS_TWP2AI_868MHZ = 0x30,
        PLUS_TWP1DI_868MHZ = 0x31,
        PLUS_TWP2DI_868MHZ = 0x32,
        PLUS_TWP1UT_915MHZ = 0x33,
        PLUS_TWP2UT_915MHZ = 0x34,
        PLUS_TWP1AI_915MHZ = 0x35,
        PLUS_TWP2AI_915MHZ = 0x36,
        PLUS_TWP1DI_915MHZ = 0x37,
        PLUS_TWP2DI_915MHZ = 0x38,
    }

    /// <summary>
    /// Output states of the remote switch and lost-connection settings; each value is the byte
    /// the device exchanges (0 off, 1 on, 2 last state).
    /// </summary>
    public enum availableStates
    {
        OFF = 0,
        ON = 1,
        LAST_STATE = 2,
    }

    /// <summary>
    /// Communication trigger of a digital input; each value is the mode byte the device
    /// exchanges. getTriggerSettings returns 4 and 5 for its failures, outside these values.
    /// </summary>
    public enum triggerMode
    {
        DISABLED = 0,
        RISING_EDGE = 1,
        FALLING_EDGE = 2,
        BOTH = 3,
    }

    /// <summary>
    /// Analog input mode; each value is the mode byte the device exchanges.
    /// </summary>
    public enum analogInputMode
    {
        DISABLED = 0,
        CURRENT = 1,
        VOLTAGE = 2,
    }

    /// <summary>
    /// Operation mode of a remote device: 1 sends and sleeps (end device), 2 also repeats.
    /// </summary>
    public enum remoteDeviceOperationMode
    {
        AS_DEVICE = 1,
        AS_REPEATER = 2,
    }

    /// <summary>
    /// Sensors of a transmitter's input, in the order of their device codes; the codes
    /// themselves are mapped by convert2SensorType/convertFromSensorType. Each name but UNKNOWN
    /// is the language key of its caption.
    /// </summary>
    public enum sensorInputSensorsList
    {
        UNKNOWN,
        PT100_2W,
        PT100_3W,
        PT100_4W,
        THERMOCOUPLE_K,
        THERMOCOUPLE_J,
        THERMOCOUPLE_T,
        THERMOCOUPLE_S,
        THERMOCOUPLE_R,
        THERMOCOUPLE_N,
        THERMOCOUPLE_C,
    }

    /// <summary>
    /// Sensor families, in the order of the device codes convert2SensorFamily maps (1 to 4).
    /// </summary>
    public enum sensorInputSensorsFamily
    {
        UNKNOWN,
        RTD,
        THERMOCOUPLE,
        NI,
        LINEAR,
    }

    /// <summary>
    /// Firmware version as getFWVersionV2 splits it; 0.0.0 when the read failed.
    /// </summary>
    public struct FWVersion_struct
    {
        public int Major;
        public int Minor;
        public int Revision;
    }
}

namespace THT201
{
    #region "Enums"

    /// <summary>
    /// Models supported
    /// </summary>
    public enum Device_Models
    {
        /// <summary>
        /// Members take implicit values from 0 in declaration order, so NONE is 0 and is also the
        /// default of an unset field; inserting or reordering members shifts every later value.
        /// </summary>
        NONE,
        THU1102,
        THP1217,
        TDU1218,
        TDU1219,
        THT1216,
        THP101,
        THT201
    }

    /// <summary>
    /// Functions return
    /// </summary>
    public enum Func_Return
    {
        /// <summary>
        /// COMM_ERROR is 0, the default, so an unassigned result reads as an error rather than
        /// success.
        /// </summary>
        COMM_ERROR,
        DEVICE_NOT_FOUND,
        NO_ERROR,
        EXCEPTION,
        DEVICE_FOUND,
        FILE_NOT_SAVED,
        FILE_SAVED,
        FILE_OPENED,
        FILE_NOT_OPEN,
        MODEL_NOT_SUPPORTED,
        DEVICE_FOUND_SET_ON_TEST_MODE
    }

    /// <summary>
    /// Number wires supported by the sensors
    /// </summary>
    public enum Number_Wires
    {
        TWO_WIRES,
        THREE_WIRES,
        FOUR_WIRES
    }

    /// <summary>
    /// Family sensors
    /// </summary>
    public enum Sensor_Family
    {
        THERMOCOUPLE,
        /// <summary>
        /// Unlike the other enums, NONE here is 1, not the default.
        /// </summary>
        NONE
    }

    /// <summary>
    /// Sensors types
    /// </summary>
    public enum Sensor_Types
    {
        NONE,
        THERMOCOUPLE_K,
        THERMOCOUPLE_J,
        THERMOCOUPLE_B,
        THERMOCOUPLE_E,
        THERMOCOUPLE_N,
        THERMOCOUPLE_R,
        THERMOCOUPLE_S,
        THERMOCOUPLE_T
    }
    #endregion
}

namespace TELLARIX
{
    /// <summary>
    /// Return values
    /// </summary>
    public enum Func_Return
    {
        /// <summary>
        /// COMM_ERROR is 0, so an unassigned result reads as a communication error, not success.
        /// </summary>
        COMM_ERROR = 0,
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
    /// Sensor Models
    /// </summary>
    public enum Device_Models
    {
        /// <summary>
        /// Each member's number is the device code GET_DEVICE_INFO answers with (the numbering of
        /// THT202's Device_Models); TDU301 takes the next free code, 11.
        /// </summary>
        NONE = 0,
        THU1102,
        THP1217,
        TDU1218,
        TDU1219,
        THT1216,
        THP101,
        THT201,
        THU301,
        THT202,
        THP102,
        TDU301
    }

    /// <summary>
    /// Familia del Sensor.
    /// </summary>
    public enum Sensor_Family
    {
        NONE = 0,
        RTD,
        NTC_PTC,
        THERMOCOUPLE,
        NI,
        LINEAR
    }

    /// <summary>
    /// Tipo de Sensor.
    /// </summary>
    public enum Sensor_Types
    {
        /// <summary>
        /// Open_Configuration matches file text by index into these names, so the order is fixed.
        /// </summary>
        NONE = 0,
        THERMOCOUPLE_K,
        THERMOCOUPLE_J,
        THERMOCOUPLE_B,
        THERMOCOUPLE_E,
        THERMOCOUPLE_N,
        THERMOCOUPLE_R,
        THERMOCOUPLE_S,
        THERMOCOUPLE_T,
        PT100,
        PT500,
        PT1000,
        NI100,
        NI500,
        NI1000,
        PTC,
        NTC,
        LINEAR_MV,
        LINEAR_RESISTANCE,
        LINEAR_0_1V
    }

    /// <summary>
    /// Number of wires in the sensor
    /// </summary>
    public enum Number_Wires
    {
        TWO_WIRES = 0,
        THREE_WIRES,
        FOUR_WIRES
    }
}

namespace THT202
{
    /// <summary>
    /// Number of wires in the sensor RTD
    /// </summary>
    public enum Number_Wires
    {
        /// <summary>
        /// Values are implicit and sequential (TWO_WIRES 0, THREE_WIRES 1, FOUR_WIRES 2), so
        /// inserting or reordering members changes every stored or transmitted number after that
        /// point.
        /// </summary>
        TWO_WIRES = 0,
        THREE_WIRES,
        FOUR_WIRES
    }

    /// <summary>
    /// Sensor Models
    /// </summary>
    public enum Device_Models
    {
        /// <summary>
        /// NONE stays 0 so a default-initialised Device_Models means no model; new models belong at
        /// the end, since each member's number is its position (THP102 is 10).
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
        /// <summary>
        /// No particular device: what Get_Device_Info gives when nothing answered.
        /// </summary>
        TEKTHT001_DEFAULT
    }

    /// <summary>
    /// Return values
    /// </summary>
    public enum Func_Return
    {
        /// <summary>
        /// COMM_ERROR is 0, so a default or uninitialised Func_Return reads as a communication
        /// error rather than success; success is NO_ERROR, which is 2.
        /// </summary>
        COMM_ERROR=0,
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
    /// Tipo de Sensor.
    /// </summary>
    public enum Sensor_Types
    {
        /// <summary>
        /// Members run from 0 in declaration order (PT100_2W is 1, THERMOCOUPLE_K is 10,
        /// THERMOCOUPLE_E is 17); adding a type in the middle shifts all later values.
        /// </summary>
        NONE = 0,
        /// <summary>
        /// Tipo Sensor RTD 100 con 2 Hilos.
        /// </summary>
        PT100_2W,
        /// <summary>
        /// Tipo Sensor RTD 100 con 3 Hilos.
        /// </summary>
        PT100_3W,
        /// <summary>
        /// Tipo Sensor RTD 100 con 4 Hilos.
        /// </summary>
        PT100_4W,
        /// <summary>
        /// Tipo Sensor RTD 500 con 2 Hilos.
        /// </summary>
        PT500_2W,
        /// <summary>
        /// Tipo Sensor RTD 500 con 3 Hilos.
        /// </summary>
        PT500_3W,
        /// <summary>
        /// Sensor RTD 500 con 4 Hilos.
        /// </summary>
        PT500_4W,
        /// <summary>
        /// Tipo Sensor RTD 1000 con 2 Hilos.
        /// </summary>
        PT1000_2W,
        /// <summary>
        /// Tipo Sensor RTD 1000 con 3 Hilos.
        /// </summary>
        PT1000_3W,
        /// <summary>
        /// Tipo Sensor RTD 1000 con 4 Hilos.
        /// </summary>
        PT1000_4W,
        /// <summary>
        /// Type Sensor Thermocouple K.
        /// </summary>
        THERMOCOUPLE_K,
        /// <summary>
        /// Type Sensor Thermocouple J.
        /// </summary>
        THERMOCOUPLE_J,
        /// <summary>
        /// Type Sensor Thermocouple T.
        /// </summary>
        THERMOCOUPLE_T,
        /// <summary>
        /// Type Sensor Thermocouple S.
        /// </summary>
        THERMOCOUPLE_S,
        /// <summary>
        /// Type Sensor Thermocouple R.
        /// </summary>
        THERMOCOUPLE_R,
        /// <summary>
        /// Type Sensor Thermocouple N.
        /// </summary>
        THERMOCOUPLE_N,
        /// <summary>
        /// Type Sensor Thermocouple B.
        /// </summary>
        THERMOCOUPLE_B,
        /// <summary>
        /// Type Sensor Thermocouple E.
        /// </summary>
        THERMOCOUPLE_E
    }

    /// <summary>
    /// Familia del Sensor.
    /// </summary>
    public enum Sensor_Family
    {
        /// <summary>
        /// NONE gets 0 implicitly, the default for an unset family.
        /// </summary>
        NONE,
        /// <summary>
        /// Familia Sensor RTD.
        /// </summary>
        RTD,
        /// <summary>
        /// Familia Sensor Thermocouple.
        /// </summary>
        THERMOCOUPLE,
        /// <summary>
        /// Familia Sensor NI.
        /// </summary>
        NI,
        /// <summary>
        /// Familia Sensor Linear
        /// </summary>
        LINEAR
    }
}

/*
 * Declares int-backed enums for function results, device models, sensor types, sensor families and
 * wire counts, numbered from zero upward.
 */
using System.Resources;
using System.Windows;


namespace THT1216
{
    public enum Func_Return : int
    {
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
    public enum Device_Models : int
    {
        NONE = 0,
        THU1102,
        THP1217,
        TDU1218,
        TDU1219,
        THT1216
    }

    public enum Sensor_Types : int
    {
        NONE = 0,
        THERMOCOUPLE_K,
        THERMOCOUPLE_J,
        THERMOCOUPLE_B,
        THERMOCOUPLE_E,
        THERMOCOUPLE_N,
        THERMOCOUPLE_R,
        THERMOCOUPLE_S,
        THERMOCOUPLE_T
    }


    /// <summary>
    /// Unlike the other enums here, NONE is 1 and THERMOCOUPLE is 0.
    /// </summary>
    public enum Sensor_Family:int
    {
        THERMOCOUPLE=0,
        NONE=1
    }

    /// <summary>
    /// Values start at 0, so the stored number is the wire count minus two: FOUR_WIRES is 2.
    /// </summary>
    public enum Number_Wires : int
    {
        TWO_WIRES = 0,
        THREE_WIRES,
        FOUR_WIRES
    }
}

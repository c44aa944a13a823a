/*
 * Integer-backed enumerations for device models, function results, wire counts, sensor families
 * and sensor types; members number from zero in declaration order, so reordering or inserting one
 * shifts every later value.
 */
namespace TDU301
{
       public enum Device_Models : int
       {
           /// <summary>
           /// NONE is 0, so a default Device_Models value is NONE.
           /// </summary>
           NONE,
           THU1102,
           THP1217,
           TDU1218,
           TDU1219,
           THT1216,
           THP101,
           THT201,
           THU301,
           TDU301
       };

       public enum Func_Return : int
       {
           /// <summary>
           /// COMM_ERROR is 0 and NO_ERROR is 2, so a default Func_Return value is COMM_ERROR.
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
       };

       public enum Number_Wires : int
       {
           /// <summary>
           /// TWO_WIRES is 0, so each underlying value equals the wire count minus two.
           /// </summary>
           TWO_WIRES,
           THREE_WIRES,
           FOUR_WIRES
       };

       public enum Sensor_Family : int
       {
           NONE,
           RTD,
           THERMOCOUPLE,
           NI,
           LINEAR
       };
       public enum Sensor_Types : int
       {
           NONE,
           PT100_2W,
           PT100_3W,
           PT100_4W,
           PT500_2W,
           PT500_3W,
           PT500_4W,
           PT1000_2W,
           PT1000_3W,
           PT1000_4W,
           THERMOCOUPLE_K,
           THERMOCOUPLE_J,
           THERMOCOUPLE_T,
           THERMOCOUPLE_S,
           THERMOCOUPLE_R,
           THERMOCOUPLE_N,
           THERMOCOUPLE_B,
           THERMOCOUPLE_E
       };
}

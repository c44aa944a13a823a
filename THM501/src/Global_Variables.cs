/*
 * Declares three enums naming device models, operation result codes and sensor families.
 */
using System.Windows.Forms;
using Modbus.Device;


namespace THM501
{
    /// <summary>
    /// NONE is zero, so it is this enum's default value.
    /// </summary>
    public enum Device_Models { NONE, THM501, THM601 };

    public enum Func_Return { COMM_ERROR, DEVICE_NOT_FOUND, NO_ERROR, EXCEPTION, DEVICE_FOUND, FILE_NOT_SAVED, FILE_SAVED, FILE_OPENED, FILE_NOT_OPEN, MODEL_NOT_SUPPORTED };

    public enum Sensor_Family { RTD, THERMOCOUPLE, NTC_PTC, NI, LINEAR, IRRADIANCE, NONE };
}

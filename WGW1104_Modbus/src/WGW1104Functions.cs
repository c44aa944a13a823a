using WGW410_Modbus;

namespace WGW1104_Modbus
{
    /// <summary>
    /// The WGW1104 page's helper is WGW410Functions itself (same members; its message captions
    /// already say WGW1104), so the two gateways share its settings and language files.
    /// </summary>
    public class WGW1104Functions : WGW410Functions
    {
    }
}

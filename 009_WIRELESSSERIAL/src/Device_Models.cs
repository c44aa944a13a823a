namespace WIRELESS_SERIAL
{
    /// <summary>
    /// Radio models the tool recognises; NONE is first, so it is the default value.
    /// </summary>
    public enum Device_Models
    {
        NONE,
        WIRELESS_SERIAL_868,
        WIRELESS_SERIAL_915,
    }
}

namespace WIRELESS_SERIAL
{
    /// <summary>
    /// Radio models the tool recognises; NONE is first, so it is the default value.
    /// WIRELESS_SERIAL is the page's own model: it serves both radios, and the device tells
    /// which one it is (868 or 915).
    /// </summary>
    public enum Device_Models
    {
        NONE,
        WIRELESS_SERIAL_868,
        WIRELESS_SERIAL_915,
        WIRELESS_SERIAL,
    }
}

namespace THM601
{
    /// <summary>
    /// The THM501 page for THM601 devices: the same Modbus map and fields; its configuration
    /// files and reports carry the model THM601.
    /// </summary>
    public class THM601 : THM501.THM501
    {
        public THM601()
        {
            WorkingModel = THM501.Device_Models.THM601;
        }
    }

    public class THM601_Toolbar : THM501.THM501_Toolbar
    {
        public THM601_Toolbar(THM601 Transmitter_conf) : base(Transmitter_conf)
        {
        }
    }
}

namespace TDU301
{
    /// <summary>
    /// The TELLARIX page for the TDU301: models are passed to TELLARIX by name.
    /// </summary>
    public class TDU301 : TELLARIX.TELLARIX
    {
        public TDU301(Device_Models Model)
            : base((TELLARIX.Device_Models)System.Enum.Parse(typeof(TELLARIX.Device_Models), Model.ToString()))
        {
        }

        public new Func_Return Search_Connect()
        {
            return (Func_Return)System.Enum.Parse(typeof(Func_Return), base.Search_Connect().ToString());
        }
    }

    public class TDU301_Toolbar : TELLARIX.TELLARIX_Toolbar
    {
        public TDU301_Toolbar(TDU301 Conf, Device_Models Model)
            : base(Conf, (TELLARIX.Device_Models)System.Enum.Parse(typeof(TELLARIX.Device_Models), Model.ToString()))
        {
        }
    }
}

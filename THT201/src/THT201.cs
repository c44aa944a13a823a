namespace THT201
{
    /// <summary>
    /// The TELLARIX page for the THT201: models are passed to TELLARIX by name.
    /// </summary>
    public class THT201 : TELLARIX.TELLARIX
    {
        public THT201(Device_Models Model)
            : base((TELLARIX.Device_Models)System.Enum.Parse(typeof(TELLARIX.Device_Models), Model.ToString()))
        {
        }

        public new Func_Return Search_Connect()
        {
            return (Func_Return)System.Enum.Parse(typeof(Func_Return), base.Search_Connect().ToString());
        }
    }

    public class THT201_Toolbar : TELLARIX.TELLARIX_Toolbar
    {
        public THT201_Toolbar(THT201 Conf)
            : base(Conf, TELLARIX.Device_Models.THT201)
        {
        }
    }
}

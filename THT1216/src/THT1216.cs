namespace THT1216
{
    /// <summary>
    /// The TELLARIX page for the THT1216: models are passed to TELLARIX by name.
    /// </summary>
    public class THT1216 : TELLARIX.TELLARIX
    {
        public THT1216(Device_Models Model)
            : base((TELLARIX.Device_Models)System.Enum.Parse(typeof(TELLARIX.Device_Models), Model.ToString()))
        {
        }

        public new Func_Return Search_Connect()
        {
            return (Func_Return)System.Enum.Parse(typeof(Func_Return), base.Search_Connect().ToString());
        }
    }

    public class THT1216_Toolbar : TELLARIX.TELLARIX_Toolbar
    {
        public THT1216_Toolbar(THT1216 Conf)
            : base(Conf, TELLARIX.Device_Models.THT1216)
        {
        }
    }
}

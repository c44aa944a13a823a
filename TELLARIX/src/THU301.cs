/*
 * Gives the shared TELLARIX page and toolbar a model enum and a result enum of their own for this
 * device. Values pass to and from the TELLARIX enums by name via Enum.Parse, which throws if a
 * name is not found in the target enum.
 */
namespace THU301
{
    /// <summary>
    /// Models supported
    /// </summary>
    public enum Device_Models
    {
        THU301
    }

    /// <summary>
    /// Functions return
    /// </summary>
    public enum Func_Return
    {
        /// <summary>
        /// Results are mapped by name, not by number, so this member order need not follow
        /// TELLARIX's.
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
    }

    /// <summary>
    /// The TELLARIX page for the THU301: models are passed to TELLARIX by name.
    /// </summary>
    public class THU301 : TELLARIX.TELLARIX
    {
        public THU301(Device_Models Model)
            : base((TELLARIX.Device_Models)System.Enum.Parse(typeof(TELLARIX.Device_Models), Model.ToString()))
        {
        }

        /// <summary>
        /// The new modifier hides the base method, so callers holding a TELLARIX reference get the
        /// base result type.
        /// </summary>
        public new Func_Return Search_Connect()
        {
            return (Func_Return)System.Enum.Parse(typeof(Func_Return), base.Search_Connect().ToString());
        }
    }

    public class THU301_Toolbar : TELLARIX.TELLARIX_Toolbar
    {
        public THU301_Toolbar(THU301 Conf, Device_Models Model)
            : base(Conf, (TELLARIX.Device_Models)System.Enum.Parse(typeof(TELLARIX.Device_Models), Model.ToString()))
        {
        }
    }
}

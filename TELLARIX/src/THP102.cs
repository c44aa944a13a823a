/*
 * Gives the shared TELLARIX configuration page and toolbar their own model and result enums for
 * this device. Each value crosses to the TELLARIX enums by its name through Enum.Parse, which
 * throws if that name is not found in the target enum.
 */
namespace THP102
{
    /// <summary>
    /// Models supported
    /// </summary>
    public enum Device_Models
    {
        THP102
    }

    /// <summary>
    /// Functions return
    /// </summary>
    public enum Func_Return
    {
        /// <summary>
        /// Search_Connect converts results by name, so the order of these members need not match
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
    /// The TELLARIX page for the THP102: models are passed to TELLARIX by name.
    /// </summary>
    public class THP102 : TELLARIX.TELLARIX
    {
        public THP102(Device_Models Model)
            : base((TELLARIX.Device_Models)System.Enum.Parse(typeof(TELLARIX.Device_Models), Model.ToString()))
        {
        }

        /// <summary>
        /// This hides the base method rather than overriding it, so a call made through a TELLARIX
        /// reference returns the base enum.
        /// </summary>
        public new Func_Return Search_Connect()
        {
            return (Func_Return)System.Enum.Parse(typeof(Func_Return), base.Search_Connect().ToString());
        }
    }

    public class THP102_Toolbar : TELLARIX.TELLARIX_Toolbar
    {
        public THP102_Toolbar(THP102 Conf, Device_Models Model)
            : base(Conf, (TELLARIX.Device_Models)System.Enum.Parse(typeof(TELLARIX.Device_Models), Model.ToString()))
        {
        }
    }
}

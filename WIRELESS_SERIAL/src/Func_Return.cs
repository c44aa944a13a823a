/*
 * Enumerates result codes; COMM_ERROR comes first, so a default Func_Return is COMM_ERROR, not
 * NO_ERROR.
 */
namespace WIRELESS_SERIAL
{
    public enum Func_Return
    {
        COMM_ERROR ,
        DEVICE_NOT_FOUND,
        NO_ERROR,
        EXCEPTION,
        DEVICE_FOUND,
        FILE_NOT_SAVED,
        FILE_SAVED,
        FILE_OPENED,
        FILE_NOT_OPEN,
        MODEL_NOT_SUPPORTED,
    }
}

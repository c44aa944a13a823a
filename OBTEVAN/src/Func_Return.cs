namespace OBTEVAN
{
    /// <summary>
    /// Generel Constants used for this software.
    /// </summary>
    public enum Func_Return {
        /// <summary>
        /// Zero is the default, so an unassigned result reads as COMM_ERROR; values are explicit,
        /// keep them fixed.
        /// </summary>
        COMM_ERROR = 0,
        DEVICE_NOT_FOUND = 1,
        /// <summary>
        /// Success is 2, not 0, so compare to NO_ERROR rather than zero.
        /// </summary>
        NO_ERROR = 2,
        EXCEPTION = 3,
        DEVICE_FOUND = 4,
        MODEL_NOT_SUPPORTED = 5,
        FILE_OPENED = 6,
        FILE_SAVED=7,
        FILE_NOT_SAVED=8,
        FILE_NOT_OPEN=9,
        /// <summary>
        /// Search_Connect's result when the device answered and its configuration was read
        /// (configuration mode entered).
        /// </summary>
        DEVICE_FOUND_SET_ON_TEST_MODE = 10
    }

}

using System;

namespace Transmitter_Config
{
    /// <summary>
    /// Results of the device searches in Functions.
    /// </summary>
    public enum FUNC_RET
    {
        DEVICE_FOUND,
        TDU_NOT_FOUND,
        SARC_NOT_FOUND,
        EXCEPTION
    }

    /// <summary>
    /// Every model the program has a page for. DUMMY means no model was recognized. A
    /// transmitter's number is the model code its GET_DEVICE_INFO reply carries (FindDevice).
    /// </summary>
    public enum Device_Models
    {
        DUMMY = 0,
        THU1102 = 1,
        THP1217 = 2,
        TDU1218 = 3,
        TDU1219 = 4,
        THT1216 = 5,
        THP101 = 6,
        THT201 = 7,
        THU301 = 8,
        THT202 = 9,
        THP102 = 10,
        TDU301 = 11,
        THM501,
        THM601,
        WGW1104,
        WGW410,
        DUOS,
        PLUS,
        SERIAL
    }

    /// <summary>
    /// One command of the settings file's COMMANDS: the frame to send, the time to wait for the
    /// reply in ms and how many times to send it.
    /// </summary>
    public struct Command_struct
    {
        public byte[] Command_bytes;
        public Int32 Timeout;
        public Int32 Retries;
    }

    /// <summary>
    /// The names of the elements under COMMANDS; Get_Command_Info looks them up by name.
    /// </summary>
    public enum Command_Names
    {
        GET_DEVICE_INFO
    }
}

/*
 * Checks that settings written to the serial settings file read back unchanged and that
 * Reload_Serial_Configs rejects stop bits of "3" with an ArgumentException after accepting the
 * same settings with "2".
 */
using System;
using My_Serial_Port;
using Xunit;

namespace Configurator.Tests
{
    public class MySerialPortTests
    {
        [Fact]
        public void Settings_AreWrittenAndReadBack_AndBadStopBitsRefused()
        {
            var port = new My_Serial_Port_conf();
            var saved = port.Read_Settings_File();
            try
            {
                var wanted = new My_Serial_Port_conf.Serial_Settings
                {
                    Name = "/dev/ttyS9", Baudrate = 19200, DataBits = 7, Parity = "Even", StopBits = "2",
                    Handshaking = "None", DTR_Enable = "ENABLE", RTS_Enable = "DISABLE",
                    ReadTimeout = 500, WriteTimeout = 700, DataMode = "ASCII"
                };
                port.Write_Settings_file(wanted);
                Assert.Equal(wanted, port.Read_Settings_File());

                port.Reload_Serial_Configs(wanted);
                wanted.StopBits = "3";
                Assert.ThrowsAny<ArgumentException>(() => port.Reload_Serial_Configs(wanted));
            }
            finally
            {
                // The settings file is shared with the other tests, so its earlier contents are
                // written back even when an assertion fails.
                port.Write_Settings_file(saved);
            }
        }
    }
}

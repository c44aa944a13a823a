/*
 * Checks THM501Functions' XML configuration files and its language setting, with no device
 * involved. A transmitter and a Modbus serial setup are saved and reopened, then compared for
 * equality. Stop bits survive the round trip only when the firmware is 1.4, and a language file is
 * refused as a configuration. Switching the language changes translations and persists into a new
 * THM501Functions instance; the finally block puts English back for other tests.
 */
using System.Diagnostics;
using System.IO;
using THM501;
using Xunit;

namespace Configurator.Tests
{
    public class THM501Tests
    {
        /// <summary>
        /// Builds a transmitter with fixed fields whose only varying part is the firmware major and
        /// middle digits, which decide whether stop bits go into the file.
        /// </summary>
        private static THM501Functions.Transmitter_struct Transmitter(byte fwMajor, byte fwMidle)
        {
            var t = new THM501Functions.Transmitter_struct
            {
                String_ID = "SN-0042", Sensor_Model = "PYR-1", Aquisition_Mode = 2, Temp_Format = 1,
                Modbus_ID = 7, Modbus_Baudrate = 19200, Modbus_Parity = 2, Modbus_StopBits = 2
            };
            t.Firmware_Version.Major = fwMajor;
            t.Firmware_Version.Midle = fwMidle;
            return t;
        }

        [Fact]
        public void SavedConfiguration_OpensWithTheSameFields_StopBitsOnlyFromFirmware14()
        {
            var functions = new THM501Functions();
            var modbus = new THM501Functions.Modbus_Serial_Conf
            {
                ComPort = "COM3", Baudrate = "19200", Parity = "Even", RefreshTime = 1500, NodeIndex = 7
            };
            string path = Path.Combine(Path.GetTempPath(), "thm501_config.xml");

            var saved = Transmitter(1, 4);
            Assert.Equal(Func_Return.FILE_SAVED, functions.Save_Configuration(saved, modbus, path, Device_Models.THM501));
            // The firmware version is read from the device, not kept in the file.
            var opened = new THM501Functions.Transmitter_struct { Firmware_Version = saved.Firmware_Version };
            var openedModbus = new THM501Functions.Modbus_Serial_Conf();
            Assert.Equal(Func_Return.FILE_OPENED, functions.Open_Configuration(ref opened, ref openedModbus, path, Device_Models.THM501));
            // Struct equality covers every field, so any field lost in the file fails here.
            Assert.Equal(saved, opened);
            Assert.Equal(modbus, openedModbus);

            // Firmware before 1.4 has no stop-bits register: the file leaves the reader's value.
            functions.Save_Configuration(Transmitter(1, 3), modbus, path, Device_Models.THM501);
            // 1 differs from the 2 that Transmitter sets, so keeping 1 after reopening shows the
            // file saved under firmware 1.3 carried no stop bits.
            opened.Modbus_StopBits = 1;
            functions.Open_Configuration(ref opened, ref openedModbus, path, Device_Models.THM501);
            Assert.Equal(1, opened.Modbus_StopBits);
        }

        [Fact]
        public void FileThatIsNotAConfiguration_IsRefused()
        {
            var functions = new THM501Functions();
            // The English language file next to the running executable is XML but not a
            // configuration, so it must be refused.
            string languageFile = Path.Combine(Path.GetDirectoryName(Process.GetCurrentProcess().MainModule.FileName), "THM501_ENGLISH.xml");
            var t = new THM501Functions.Transmitter_struct();
            var m = new THM501Functions.Modbus_Serial_Conf();
            Assert.Equal(Func_Return.MODEL_NOT_SUPPORTED, functions.Open_Configuration(ref t, ref m, languageFile, Device_Models.THM501));
        }

        [Fact]
        public void LanguageSwitch_TranslatesAndIsKeptForTheNextStart()
        {
            var functions = new THM501Functions();
            try
            {
                Assert.Equal("Open", functions.Get_Translation_Phrase("OPEN_CONFIG"));
                functions.Set_Language_Selected("Español");
                Assert.Equal("Abrir", functions.Get_Translation_Phrase("OPEN_CONFIG"));
                Assert.Equal("ESPAÑOL", new THM501Functions().Language_Selected);
            }
            finally
            {
                functions.Set_Language_Selected("English");
            }
        }
    }
}

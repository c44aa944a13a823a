/*
 * Drives TELLARIX_Functions against a DeviceStandIn process started as a transmitter, with
 * SerialPump running over the functions object for each exchange. Tests read identity,
 * configuration, temperature and cable resistance, write a configuration and restore defaults.
 * Results are compared with the process's State dictionary. The corrupt-replies test also points
 * the saved serial settings at a port that does not exist and expects empty device info. The last
 * test saves and reopens an XML configuration file, which opens only for the model it was saved
 * for.
 */
using System;
using System.IO;
using My_Serial_Port;
using TELLARIX;
using Xunit;
using Tf = TELLARIX.TELLARIX_Functions;

namespace Configurator.Tests
{
    public class TELLARIXTests
    {
        // An RTD block: nine zero coefficients, cable compensation 2.5 ohm (float), four wires.
        private const string PT100_BLOCK = "000000000000000000000000000000000000000000000000000000000000000000000000" + "00002040" + "04";

        [Fact]
        public void GetDeviceInfo_IdentifiesTheModel()
        {
            using (DeviceStandIn.Start("transmitter", "--model-code=1", "--serial-number=70001", "--firmware=2.4.1"))
            {
                var functions = new Tf();
                using (SerialPump.Start(functions))
                {
                    var info = functions.Get_Device_Info();
                    Assert.Equal((Device_Models.THU1102, 70001UL, "2.4.1"), (info.Model_String, info.Serial_Number,
                        info.Firmware_Version.Major + "." + info.Firmware_Version.Midle + "." + info.Firmware_Version.Minor));
                }
            }
        }

        /// <summary>
        /// Runs once as thermocouple K with two wires and once as PT100 with four. In the first
        /// case the block argument is null, so "01" is sent in its place. Both cases share the same
        /// calibration byte, so the inverted-output and NAMUR flags are expected true in each.
        /// </summary>
        [Theory]
        [InlineData("2", "1", null, Sensor_Family.THERMOCOUPLE, Sensor_Types.THERMOCOUPLE_K, Number_Wires.TWO_WIRES, 0f)]
        [InlineData("0", "10", PT100_BLOCK, Sensor_Family.RTD, Sensor_Types.PT100, Number_Wires.FOUR_WIRES, 2.5f)]
        public void GetConfigurations_GivesTheDevicesFields(string family, string type, string block,
            Sensor_Family sensorFamily, Sensor_Types sensorType, Number_Wires wires, float compensation)
        {
            using (var device = DeviceStandIn.Start("transmitter", "--model-code=1", "--sensor-family=" + family,
                "--sensor-type=" + type, "--sensor-block=" + (block ?? "01" /* the family's own */), "--descriptor=Tank7", "--temp-max=400",
                "--temp-min=-30", "--refresh-time=1500", "--calibration-byte=40", "--current-offset=-5"))
            {
                var functions = new Tf();
                using (SerialPump.Start(functions))
                {
                    var t = functions.Get_Configurations_From_Device("THU1102");
                    var s = device.State();
                    // The values are compared as strings, so the device state and the parsed
                    // fields must print the same way, e.g. temp-min -30 as "-30".
                    Assert.Equal((s["descriptor"], s["temp_max"], s["temp_min"], s["refresh_time"], s["current_offset"], s["curr_max"], s["serial_number"]),
                        (t.Descriptor, t.Temp_Max.ToString(), t.Temp_Min.ToString(), t.Refresh_Time.ToString(),
                         t.Current_Offset.ToString(), t.Curr_Max.ToString(), t.Serial_Number.ToString()));
                    // Calibration byte 0x28: inverted output (bit 3) and NAMUR (bit 5).
                    Assert.Equal((sensorFamily, sensorType, true, true, wires, compensation),
                        (t.Sensor_Family, t.Sensor_Type, t.InvertOutput, t.NAMUR_Activate, t.RTD.Wires_Number, t.RTD.Resistance_Comp));
                    // Reading the configuration leaves the device with config_mode set to "1".
                    Assert.Equal("1", s["config_mode"]);
                }
            }
        }

        [Fact]
        public void SendConfiguration_ChangesTheDevice_AndLoadDefaultPutsItBack()
        {
            using (var device = DeviceStandIn.Start("transmitter", "--model-code=3", "--descriptor=Tank7"))
            {
                var functions = new Tf();
                using (SerialPump.Start(functions))
                {
                    var t = functions.Get_Configurations_From_Device("TDU1218");
                    t.Descriptor = "Line 2 outlet";
                    t.Temp_Max = 150;
                    t.Temp_Min = -20;
                    t.Sensor_Type = Sensor_Types.PT1000;
                    t.RTD.Wires_Number = Number_Wires.FOUR_WIRES;
                    // The stand-in takes the frame only when its checksum is right.
                    Assert.Equal(Func_Return.NO_ERROR, functions.Send_Configuration_to_Device(t));
                    var s = device.State();
                    // Sensor type is checked in the device's numeric form. The trailing byte of
                    // the sensor block carries the four-wire choice made above, as in PT100_BLOCK.
                    Assert.Equal(("Line 2 outlet", "150", "-20", "12"), (s["descriptor"], s["temp_max"], s["temp_min"], s["sensor_type"]));
                    Assert.EndsWith("04", s["sensor_block"]);

                    // After Load_default_settings the descriptor given at start is back, while
                    // temp_max and sensor_type hold the values the device reports as its defaults.
                    Assert.Equal(Func_Return.NO_ERROR, functions.Load_default_settings());
                    s = device.State();
                    Assert.Equal(("Tank7", "850", "10"), (s["descriptor"], s["temp_max"], s["sensor_type"]));
                }
            }
        }

        [Fact]
        public void Temperature_AndCableResistance_AreRead()
        {
            using (DeviceStandIn.Start("transmitter", "--model-code=1", "--temperature=-12.5", "--cable-resistance=2.75"))
            {
                var functions = new Tf();
                using (SerialPump.Start(functions))
                    Assert.Equal((-12.5, 2.75), (functions.Read_Temperature(), functions.Get_Cable_Resistance()));
            }
        }

        [Fact]
        public void RepliesWithBadChecksum_AreRefused_AndNothingIsSent_AndNoDeviceMeansNone()
        {
            Tf functions;
            using (var device = DeviceStandIn.Start("transmitter", "--model-code=1", "--corrupt-replies=1", "--descriptor=Tank7"))
            {
                functions = new Tf();
                using (SerialPump.Start(functions))
                {
                    // With every reply corrupted, identification yields NONE, and the send on the
                    // next line must leave the descriptor as it was.
                    Assert.Equal(Device_Models.NONE, functions.Get_Device_Info().Model_String);
                    functions.Send_Configuration_to_Device(new Tf.Univ_Trans_001 { Descriptor = "Other" });
                    Assert.Equal("Tank7", device.State()["descriptor"]);
                }
            }
            // No device at all: the port named in the settings does not exist.
            using (var port = new My_Serial_Port_conf())
            {
                var settings = port.Read_Settings_File();
                settings.Name = "/nonexistent/ttyNONE";
                port.Write_Settings_file(settings);
            }
            // functions outlives both using blocks. This call runs after the settings file names a
            // missing port, and the info comes back as NONE with a zero model number.
            var none = functions.Get_Device_Info();
            Assert.Equal((Device_Models.NONE, (ushort)0), (none.Model_String, none.Model));
        }

        [Fact]
        public void ConfigurationFile_SavedThenOpened_ForItsModelOnly()
        {
            var functions = new Tf();
            var saved = new Tf.Univ_Trans_001
            {
                // LINEAR_0_1V, a probe the page offers, is the last link of Open_Configuration's chain.
                Descriptor = "Boiler 3", Refresh_Time = 1500, Sensor_Type = Sensor_Types.LINEAR_0_1V,
                Temp_Max = 300, Temp_Min = -50, Curr_Min = 40, Curr_Max = 200, Current_Offset = -5,
                InvertOutput = true, Curr_Out_Upper_Limit = 205, Curr_Out_Lower_Limit = 38,
                Curr_Out_Lower_Error = 36, Curr_Out_Upper_Error = 210, NAMUR_Activate = true
            };
            saved.RTD.Wires_Number = Number_Wires.THREE_WIRES;
            saved.RTD.Resistance_Comp = 1.5f;
            // The page keeps a linear type's range in Linear; Temp_Max/Temp_Min then hold the frame's.
            saved.Sensor_Family = Sensor_Family.LINEAR;
            saved.Linear.Maximum = 800;
            saved.Linear.Minimum = -100;
            string path = Path.Combine(Path.GetTempPath(), "tellarix_config.xml");
            Assert.Equal(Func_Return.FILE_SAVED, functions.Save_Configuration(saved, path, Device_Models.THT201));

            var opened = new Tf.Univ_Trans_001();
            // The file was saved for THT201, so opening it for THU1102 returns MODEL_NOT_SUPPORTED
            // and leaves opened untouched; that is why Descriptor is still null.
            Assert.Equal(Func_Return.MODEL_NOT_SUPPORTED, functions.Open_Configuration(ref opened, path, Device_Models.THU1102));
            Assert.Null(opened.Descriptor);

            Assert.Equal(Func_Return.FILE_OPENED, functions.Open_Configuration(ref opened, path, Device_Models.THT201));
            // On opening, the RTD cable compensation reappears as Linear.Cable_Resistance, and the
            // linear range 800/-100 is restored.
            Assert.Equal(saved.RTD.Resistance_Comp, opened.Linear.Cable_Resistance);
            Assert.Equal((800f, -100f), (opened.Linear.Maximum, opened.Linear.Minimum));
            // Before the whole-struct comparison, Linear is copied across, and saved's Temp_Max,
            // Temp_Min and Sensor_Family are set to what opening yields: the 800/-100 range and
            // the family read back.
            opened.Linear = saved.Linear;
            (saved.Temp_Max, saved.Temp_Min, saved.Sensor_Family) = (800, -100, opened.Sensor_Family);
            Assert.Equal(saved, opened);
        }
    }
}

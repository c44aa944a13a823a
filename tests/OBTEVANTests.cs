using System.IO;
using System.Text;
using OBTEVAN;
using Xunit;
using Ob = OBTEVAN.OBTEVAN_Functions;

namespace Configurator.Tests
{
    public class OBTEVANTests
    {
        // THP1217's model code in GET_DEVICE_INFO (Get_Device_Info's switch).
        private const string THP1217 = "--model-code=2";

        [Fact]
        public void Device_IsIdentified_AndItsPT100ConfigurationRead()
        {
            using (var device = DeviceStandIn.Start("transmitter", THP1217, "--serial-number=70123",
                "--descriptor=Tank 7", "--temp-max=400", "--calibration-byte=40"))
            {
                var functions = new Ob();
                using (SerialPump.Start(functions))
                {
                    var info = functions.Get_Device_Info();
                    Assert.Equal((Ob.Device_Models.THP1217, 70123ul), (info.Model_String, info.Serial_Number));

                    var config = functions.Get_Configurations_From_Device("THP1217");
                    Assert.Equal(("Tank 7", (short)400, (short)-200), (config.Descriptor, config.Temp_Max, config.Temp_Min));
                    Assert.Equal((Ob.Sensor_Family.RTD, Ob.Sensor_Types.PT100, Ob.Number_Wires.THREE_WIRES),
                                 (config.Sensor_Family, config.Sensor_Type, config.RTD.Wires_Number));
                    Assert.True(config.InvertOutput && config.NAMUR_Activate);
                }
                Assert.Equal("1", device.State()["config_mode"]);
            }
        }

        [Fact]
        public void SentConfiguration_ChangesTheDevice_AndLoadDefaultPutsItBack()
        {
            using (var device = DeviceStandIn.Start("transmitter", THP1217, "--descriptor=Factory"))
            {
                var functions = new Ob();
                using (SerialPump.Start(functions))
                {
                    var config = functions.Get_Configurations_From_Device("THP1217");
                    config.Descriptor = "Line 2";
                    config.Temp_Max = 150;
                    // Only the NAMUR_CONF mask is set, so the read-back below expects NAMUR on and
                    // inversion off.
                    config.Calibration_byte = (byte)Ob.Calibration_Mask.NAMUR_CONF;
                    config.RTD.Wires_Number = Ob.Number_Wires.TWO_WIRES;
                    config.RTD.Resistance_Comp = 0.75f;
                    Assert.Equal(Func_Return.NO_ERROR, functions.Send_Configuration_to_Device(config));
                    Assert.Equal(("Line 2", "150"), (device.State()["descriptor"], device.State()["temp_max"]));

                    var read = functions.Get_Configurations_From_Device("THP1217");
                    Assert.Equal((Ob.Number_Wires.TWO_WIRES, 0.75f), (read.RTD.Wires_Number, read.RTD.Resistance_Comp));
                    Assert.True(read.NAMUR_Activate && !read.InvertOutput);

                    Assert.Equal(Func_Return.NO_ERROR, functions.Load_default_settings());
                    Assert.Equal(("Factory", "850"), (device.State()["descriptor"], device.State()["temp_max"]));
                }
            }
        }

        [Fact]
        public void TemperatureAndCableResistance_AreRead_AndNoDeviceGives65535()
        {
            Ob functions;
            using (DeviceStandIn.Start("transmitter", THP1217, "--temperature=-12.34", "--cable-resistance=2.75"))
            {
                functions = new Ob();
                using (SerialPump.Start(functions))
                {
                    // Exact double comparison: the reading must come back as exactly -12.34, not
                    // merely close to it.
                    Assert.Equal(-12.34, functions.Read_Temperature());
                    Assert.Equal(2.75, functions.Get_Cable_Resistance());
                }
            }
            // The stand-in is gone with its pty: nothing answers.
            Assert.Equal(Ob.Device_Models.NONE, functions.Get_Device_Info().Model_String);
            // 65535 is what Read_Temperature returns when no answer comes.
            Assert.Equal(65535, functions.Read_Temperature());
            // With no answer to GET_DEVICE_INFO nothing is sent, and the write reports it.
            Assert.Equal(Func_Return.COMM_ERROR, functions.Send_Configuration_to_Device(new Ob.Univ_Trans_001()));
        }

        /// <summary>
        /// Removes a leftover from an earlier run so each save starts from no file.
        /// </summary>
        private static string TempFile(string name)
        {
            string path = Path.Combine(Path.GetTempPath(), name);
            File.Delete(path);
            return path;
        }

        [Fact]
        public void ConfigurationFile_SavedThenOpened_AndOtherModelRefused()
        {
            var functions = new Ob();
            var saved = new Ob.Univ_Trans_001
            {
                Descriptor = "Boiler 3", Refresh_Time = 2000, Sensor_Type = Ob.Sensor_Types.PT100,
                Temp_Max = 300, Temp_Min = -50, Curr_Max = 200, Curr_Min = 40, Current_Offset = -5,
                Curr_Out_Upper_Limit = 205, Curr_Out_Lower_Limit = 38, Curr_Out_Upper_Error = 216, Curr_Out_Lower_Error = 32,
                InvertOutput = true, NAMUR_Activate = true
            };
            saved.RTD.Wires_Number = Ob.Number_Wires.THREE_WIRES;
            saved.RTD.Resistance_Comp = 1.5f;
            string path = TempFile("obtevan_config.xml");
            Assert.Equal(Func_Return.FILE_SAVED, functions.Save_Configuration(saved, path));

            var opened = new Ob.Univ_Trans_001();
            Assert.Equal(Func_Return.FILE_OPENED, functions.Open_Configuration(ref opened, path));
            Assert.Equal(saved.Descriptor, opened.Descriptor);
            Assert.Equal(saved.Refresh_Time, opened.Refresh_Time);
            Assert.Equal(saved.Sensor_Type, opened.Sensor_Type);
            Assert.Equal(saved.RTD.Wires_Number, opened.RTD.Wires_Number);
            Assert.Equal(saved.RTD.Resistance_Comp, opened.RTD.Resistance_Comp);
            Assert.Equal((saved.Temp_Max, saved.Temp_Min, saved.Curr_Max, saved.Curr_Min, saved.Current_Offset),
                         (opened.Temp_Max, opened.Temp_Min, opened.Curr_Max, opened.Curr_Min, opened.Current_Offset));
            Assert.Equal((saved.Curr_Out_Upper_Limit, saved.Curr_Out_Lower_Limit, saved.Curr_Out_Upper_Error, saved.Curr_Out_Lower_Error),
                         (opened.Curr_Out_Upper_Limit, opened.Curr_Out_Lower_Limit, opened.Curr_Out_Upper_Error, opened.Curr_Out_Lower_Error));
            Assert.True(opened.InvertOutput && opened.NAMUR_Activate);

            string other = TempFile("obtevan_other_model.xml");
            // A copy that differs only in its MODEL element, written as UTF-16.
            File.WriteAllText(other, File.ReadAllText(path).Replace("<MODEL>THP1217</MODEL>", "<MODEL>THU1102</MODEL>"), Encoding.Unicode);
            var untouched = new Ob.Univ_Trans_001();
            Assert.Equal(Func_Return.MODEL_NOT_SUPPORTED, functions.Open_Configuration(ref untouched, other));
            // A refused file leaves the passed object unchanged, so Descriptor is still null.
            Assert.Null(untouched.Descriptor);
        }
    }
}

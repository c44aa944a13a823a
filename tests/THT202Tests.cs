/*
 * Tests THT202_Functions against a DeviceStandIn transmitter reporting the THT202 code, plus
 * validation and file handling that need no device. Identification and configuration reads are
 * checked field by field. Writes are checked afterwards in the process's State. The current offset
 * is converted between the frame's tenths of mA and the struct's microamperes. Once the device is
 * gone, the same object reports the default model.
 */
using System.IO;
using THT202;
using Xunit;
using Fn = THT202.THT202_Functions;

namespace Configurator.Tests
{
    public class THT202Tests
    {
        // THT202's device code: its position in Device_Models.
        private const string Model = "--model-code=9";

        [Fact]
        public void IdentifiesTheDevice_ReadsItsConfiguration_AndNoDeviceIsTheDefault()
        {
            // Declared outside the using block so it can be asked for device info after the
            // process has ended.
            Fn fn;
            using (DeviceStandIn.Start("transmitter", Model, "--descriptor=Boiler 3", "--temp-max=400",
                "--temp-min=-50", "--curr-out-lower-error=0", "--serial-number=70001", "--firmware=2.4.1"))
            {
                fn = new Fn();
                using (SerialPump.Start(fn))
                {
                    Assert.Equal(Device_Models.THT202, fn.Get_Device_Info().Model_String);
                    var t = fn.Get_Configurations_From_Device("THT202");
                    Assert.NotEqual(Fn.Transmitter_Types.NOT_BRIVIREL, t.Transmitter_Type);
                    // PT100 with three wires on the wire; only the upscale error current is set.
                    Assert.Equal(("Boiler 3", Sensor_Family.RTD, Sensor_Types.PT100_3W, (short)400, (short)-50, (byte)1),
                        (t.Descriptor, t.sensorFamily, t.sensorType, t.tempMax, t.tempMin, t.namurErroSignal));
                    // The firmware 2.4.1 given at start is split into Major, Minor and Revision.
                    Assert.Equal((70001u, (byte)2, (byte)4, (byte)1),
                        (t.serialNumber, t.firmwareVersion.Major, t.firmwareVersion.Minor, t.firmwareVersion.Revision));
                }
            }
            // Compares Model, the numeric code, rather than Model_String.
            Assert.Equal(Device_Models.TEKTHT001_DEFAULT, fn.Get_Device_Info().Model);
        }

        [Fact]
        public void SendConfiguration_ChangesTheDevice_AndKeepsItsCalibration()
        {
            // pwm-4ma is set only at start and never touched by the test, so its value after
            // sending shows that the calibration survives the write.
            using (var device = DeviceStandIn.Start("transmitter", Model, "--pwm-4ma=812"))
            {
                var fn = new Fn();
                using (SerialPump.Start(fn))
                {
                    var t = fn.Get_Configurations_From_Device("THT202");
                    t.Descriptor = "Oven";
                    t.sensorFamily = Sensor_Family.THERMOCOUPLE;
                    t.sensorType = Sensor_Types.THERMOCOUPLE_K;
                    t.tempMin = 0;
                    t.tempMax = 1200;
                    t.namurErroSignal = 1;
                    // Validation comes before sending: 0 to 1200 for thermocouple K must pass.
                    Assert.True(fn.ValidateConfigurations(t));
                    Assert.Equal(Func_Return.NO_ERROR, fn.Send_Configuration_to_Device(t));
                }
                var s = device.State();
                Assert.Equal(("Oven", "2", "1", "1200", "0"),
                    (s["descriptor"], s["sensor_family"], s["sensor_type"], s["temp_max"], s["temp_min"]));
                // namurErroSignal 1 is written as lower error 0 and upper error 210, matching the
                // read test, where a lower error of 0 reads back as 1.
                Assert.Equal(("0", "210", "812"), (s["curr_out_lower_error"], s["curr_out_upper_error"], s["pwm_4ma"]));
            }
        }

        [Fact]
        public void CurrentOffset_IsMicroamperes_ReadAndSent()
        {
            // The frame holds tenths of mA: 5 is 0.5 mA.
            using (var device = DeviceStandIn.Start("transmitter", Model, "--descriptor=A", "--current-offset=5"))
            {
                var fn = new Fn();
                using (SerialPump.Start(fn))
                {
                    var t = fn.Get_Configurations_From_Device("THT202");
                    Assert.Equal(500, t.currentOffset);
                    t.currentOffset = -300;
                    Assert.True(fn.ValidateConfigurations(t));
                    Assert.Equal(Func_Return.NO_ERROR, fn.Send_Configuration_to_Device(t));
                }
                // -300 µA becomes -3 in tenths of mA on the wire.
                Assert.Equal("-3", device.State()["current_offset"]);
            }
        }

        [Theory]
        [InlineData(-250, 0)]       // below PT100's -200
        [InlineData(0, 1500)]       // offset beyond its ±1000 µA
        public void ValidateConfigurations_RefusesWhatIsOutOfLimits(short min, short offset)
        {
            var t = new Fn.Univ_Trans_001
            {
                sensorType = Sensor_Types.PT100_3W, sensorFamily = Sensor_Family.RTD,
                tempMin = min, tempMax = 100, currentOffset = offset,
            };
            Assert.False(new Fn().ValidateConfigurations(t));
        }

        [Fact]
        public void SavedConfiguration_OpensAgain_OnlyForItsModel()
        {
            var fn = new Fn();
            // GetTempFileName creates an empty file; the finally block removes it whichever
            // assertion fails.
            string path = Path.GetTempFileName();
            var saved = new Fn.Univ_Trans_001
            {
                Descriptor = "Line 7", sensorFamily = Sensor_Family.RTD, sensorType = Sensor_Types.PT1000_3W,
                tempMin = -20, tempMax = 300, currentOffset = -1, namurErroSignal = 1,
            };
            try
            {
                Assert.Equal(Func_Return.FILE_SAVED, fn.Save_Configuration(saved, path, Device_Models.THT202));
                var opened = new Fn.Univ_Trans_001();
                Assert.Equal(Func_Return.FILE_OPENED, fn.Open_Configuration(ref opened, path, Device_Models.THT202));
                Assert.Equal(saved, opened);
                Assert.Equal(Func_Return.MODEL_NOT_SUPPORTED, fn.Open_Configuration(ref opened, path, Device_Models.THU1102));
            }
            finally { File.Delete(path); }
        }

        [Fact]
        public void ReadTemperature_GivesTemperatureInternalTemperatureResistanceAndMillivolts()
        {
            using (DeviceStandIn.Start("transmitter", Model, "--temperature=21.5", "--internal-temperature=30.25",
                "--resistance=108.4", "--millivolts=0.86"))
            {
                var fn = new Fn();
                using (SerialPump.Start(fn))
                    Assert.Equal(new[] { 21.5f, 30.25f, 108.4f, 0.86f }, fn.Read_Temperature());
            }
        }
    }
}

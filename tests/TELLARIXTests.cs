using System.IO;
using TELLARIX;
using Xunit;

namespace Configurator.Tests
{
    public class TELLARIXTests
    {
        [Fact]
        public void ConfigurationFile_SavedThenOpened_ForItsModelOnly()
        {
            var functions = new TELLARIX_Functions();
            var saved = new TELLARIX_Functions.Univ_Trans_001
            {
                Descriptor = "Boiler 3", Refresh_Time = 1500, Sensor_Type = Sensor_Types.PT500,
                Temp_Max = 300, Temp_Min = -50, Curr_Min = 40, Curr_Max = 200, Current_Offset = -5,
                InvertOutput = true, Curr_Out_Upper_Limit = 205, Curr_Out_Lower_Limit = 38,
                Curr_Out_Lower_Error = 36, Curr_Out_Upper_Error = 210, NAMUR_Activate = true
            };
            saved.RTD.Wires_Number = Number_Wires.THREE_WIRES;
            saved.RTD.Resistance_Comp = 1.5f;
            string path = Path.Combine(Path.GetTempPath(), "tellarix_config.xml");
            Assert.Equal(Func_Return.FILE_SAVED, functions.Save_Configuration(saved, path, Device_Models.THT201));

            var opened = new TELLARIX_Functions.Univ_Trans_001();
            Assert.Equal(Func_Return.MODEL_NOT_SUPPORTED, functions.Open_Configuration(ref opened, path, Device_Models.THU1102));
            Assert.Null(opened.Descriptor);

            Assert.Equal(Func_Return.FILE_OPENED, functions.Open_Configuration(ref opened, path, Device_Models.THT201));
            Assert.Equal(saved.RTD.Resistance_Comp, opened.Linear.Cable_Resistance);
            opened.Linear = saved.Linear;
            Assert.Equal(saved, opened);
        }
    }
}

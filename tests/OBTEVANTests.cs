using System.IO;
using System.Text;
using OBTEVAN;
using Xunit;

namespace Configurator.Tests
{
    public class OBTEVANTests
    {
        private static string TempFile(string name)
        {
            string path = Path.Combine(Path.GetTempPath(), name);
            File.Delete(path);
            return path;
        }

        [Fact]
        public void ConfigurationFile_SavedThenOpened_AndOtherModelRefused()
        {
            var functions = new OBTEVAN_Functions();
            var saved = new OBTEVAN_Functions.Univ_Trans_001
            {
                Descriptor = "Boiler 3", Refresh_Time = 2000, Sensor_Type = OBTEVAN_Functions.Sensor_Types.PT100,
                Temp_Max = 300, Temp_Min = -50, Curr_Max = 200, Curr_Min = 40, Current_Offset = -5,
                Curr_Out_Upper_Limit = 205, Curr_Out_Lower_Limit = 38, Curr_Out_Upper_Error = 216, Curr_Out_Lower_Error = 32,
                InvertOutput = true, NAMUR_Activate = true
            };
            saved.RTD.Wires_Number = OBTEVAN_Functions.Number_Wires.THREE_WIRES;
            saved.RTD.Resistance_Comp = 1.5f;
            string path = TempFile("obtevan_config.xml");
            Assert.Equal(Func_Return.FILE_SAVED, functions.Save_Configuration(saved, path));

            var opened = new OBTEVAN_Functions.Univ_Trans_001();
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
            File.WriteAllText(other, File.ReadAllText(path).Replace("<MODEL>THP1217</MODEL>", "<MODEL>THU1102</MODEL>"), Encoding.Unicode);
            var untouched = new OBTEVAN_Functions.Univ_Trans_001();
            Assert.Equal(Func_Return.MODEL_NOT_SUPPORTED, functions.Open_Configuration(ref untouched, other));
            Assert.Null(untouched.Descriptor);
        }
    }
}

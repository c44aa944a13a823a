/*
 * Tests the Transmitter_Config layer. This covers the Xml_DataBase files for system settings and
 * languages, the device tree, translations, and the Functions helpers that read a model from a
 * saved configuration and search for a connected device. Settings and language files carry a
 * VERSION node; a file is kept while it matches and rebuilt when it differs. A rebuilt settings
 * file resets the language to English. The search test runs once against a DeviceStandIn
 * transmitter and once with the serial settings naming a port that does not exist.
 */
using System;
using System.IO;
using System.Linq;
using System.Xml;
using My_Serial_Port;
using Transmitter_Config;
using Xunit;

namespace Configurator.Tests
{
    public class TransmitterConfigTests
    {
        /// <summary>
        /// Returns the text of /ROOT/VERSION; SelectSingleNode gives null when the node is absent,
        /// so such a file makes this throw.
        /// </summary>
        private static string Version(string file)
        {
            var doc = new XmlDocument();
            doc.Load(file);
            return doc.SelectSingleNode("/ROOT/VERSION").InnerText;
        }

        private static void SetVersion(string file, string version)
        {
            var doc = new XmlDocument();
            doc.Load(file);
            doc.SelectSingleNode("/ROOT/VERSION").InnerText = version;
            doc.Save(file);
        }

        [Fact]
        public void Files_AreKeptWhileTheirVersionMatches_AndRebuiltWhenItDiffers()
        {
            var db = new Xml_DataBase();
            db.Create_English_Language();
            string version = Version(db.Xml_System_Settings);
            Assert.Equal(version, Version(db.Xml_English));

            db.Set_Language_Selected("Español");
            db.Create_XML_Settings_File();
            Assert.Equal("ESPAÑOL", new Xml_DataBase().Language_Selected);

            // An old version in the settings file makes Create_XML_Settings_File rebuild it, which
            // drops the Español choice made above.
            SetVersion(db.Xml_System_Settings, "0.0.0.1-old");
            db.Create_XML_Settings_File();
            Assert.Equal(version, Version(db.Xml_System_Settings));
            Assert.Equal("ENGLISH", new Xml_DataBase().Language_Selected);

            // The same rule holds for the English language file, rebuilt by
            // Create_English_Language.
            SetVersion(db.Xml_English, "0.0.0.1-old");
            db.Create_English_Language();
            Assert.Equal(version, Version(db.Xml_English));
        }

        [Fact]
        public void DeviceTree_HasEveryModelOnce_WithOneIconEach()
        {
            var db = new Xml_DataBase();
            Assert.Equal(new[] { "TRANSMITTERS" }, db.Get_Device_Families());
            string[] groups = db.Get_Device_Groups("TRANSMITTERS");
            Assert.Equal(new[] { "HEAD", "DIN", "WIRELESS" }, groups);
            Assert.Equal("HEAD_ICON.png", db.Get_Device_Groups_ICONS("TRANSMITTERS", "HEAD"));

            var models = groups.SelectMany(g =>
            {
                string[] names = db.Get_Device_Models("TRANSMITTERS", g);
                // Each group's icon list must be its model names with ".png" appended, in the same
                // order.
                Assert.Equal(names.Select(n => n + ".png"), db.Get_Device_Icons("TRANSMITTERS", g));
                return names;
            }).ToList();
            // The tree's labels are compared with Device_Models names when a model is selected.
            Assert.Equal(17, models.Distinct().Count());
            // 17 distinct names and 17 in all means no model appears under two groups or twice in
            // one.
            Assert.Equal(17, models.Count);
            Assert.All(models, m => Assert.True(Enum.IsDefined(typeof(Device_Models), m), m));
        }

        [Fact]
        public void Translation_FollowsTheSelectedLanguage()
        {
            var db = new Xml_DataBase();
            db.Create_English_Language();
            db.Create_Portugese_Language();
            db.Create_Spanish_Language();
            string[] languages = db.Get_Languages_Availables();
            Assert.Equal(new[] { "English", "Português", "Español" }, languages);
            string[] file = { "File", "Ficheiro", "Archivo" };
            for (int i = 0; i < languages.Length; i++)
            {
                db.Set_Language_Selected(languages[i]);
                Assert.Equal(file[i], db.Get_Translation_Phrase("FILE"));
            }
            // An unknown key gives an empty string, not an exception.
            Assert.Equal("", db.Get_Translation_Phrase("NO_SUCH_PHRASE"));
            // English is selected again so later tests start from it.
            db.Set_Language_Selected("English");
        }

        [Fact]
        public void GetModelFromConfiguration_ReadsTheModelAPartSaves()
        {
            var functions = new Functions();
            string path = Path.Combine(Path.GetTempPath(), "program_config.xml");

            var tellarix = new TELLARIX.TELLARIX_Functions.Univ_Trans_001 { Descriptor = "" };
            // A configuration saved by TELLARIX_Functions for TDU301 is read back as the model's
            // name, so the check compares the name "TDU301" rather than an enum value.
            Assert.Equal(TELLARIX.Func_Return.FILE_SAVED, new TELLARIX.TELLARIX_Functions().Save_Configuration(tellarix, path, TELLARIX.Device_Models.TDU301));
            Assert.Equal(Device_Models.TDU301.ToString(), functions.GetModelFromConfiguration(path));

            File.WriteAllText(path, "<ROOT><DESCRIPTOR>x</DESCRIPTOR></ROOT>");
            // An XML file holding only a DESCRIPTOR gives an empty model name.
            Assert.Equal("", functions.GetModelFromConfiguration(path));
        }

        [Fact]
        public void SearchTDU_FindsTheConnectedModel_AndNoneWithoutDevice()
        {
            using (DeviceStandIn.Start("transmitter", "--model-code", ((int)Device_Models.THU1102).ToString()))
            {
                var functions = new Functions();
                using (SerialPump.Start(functions))
                {
                    string[] data = null;
                    Assert.Equal(FUNC_RET.DEVICE_FOUND, functions.SearchTDU(ref data));
                    Assert.Equal(Device_Models.THU1102, functions.FindDevice(data));
                }
            }

            // With the saved settings pointing at a missing port, a new Functions finds nothing:
            // SearchTDU returns TDU_NOT_FOUND, and FindDevice given the null data returns DUMMY.
            var port = new My_Serial_Port_conf();
            var settings = port.Read_Settings_File();
            settings.Name = "/dev/no-such-port";
            port.Write_Settings_file(settings);
            var alone = new Functions();
            string[] none = null;
            Assert.Equal(FUNC_RET.TDU_NOT_FOUND, alone.SearchTDU(ref none));
            Assert.Equal(Device_Models.DUMMY, alone.FindDevice(none));
        }
    }
}

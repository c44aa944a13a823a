/*
 * Checks that WGW410Functions translates through the selected language and that a new instance
 * reads the choice back in upper case. The finally block restores English even when an assertion
 * fails.
 */
using WGW410_Modbus;
using Xunit;

namespace Configurator.Tests
{
    public class WGW410Tests
    {
        [Fact]
        public void LanguageSwitch_TranslatesAndIsKeptForTheNextStart()
        {
            var functions = new WGW410Functions();
            try
            {
                Assert.Equal("Port Name:", functions.Get_Translation_Phrase("PORTNAME"));
                functions.Set_Language_Selected("Português");
                Assert.Equal("Porta:", functions.Get_Translation_Phrase("PORTNAME"));
                Assert.Equal("PORTUGUÊS", new WGW410Functions().Language_Selected);
            }
            finally
            {
                functions.Set_Language_Selected("English");
            }
        }
    }
}

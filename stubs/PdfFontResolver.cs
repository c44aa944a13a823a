// Stand-in for the Windows font folder, used by the tests only: PDFsharp finds no platform
// fonts on Linux, so every family the reports ask for is served from a Debian font file.
using System.IO;
using PdfSharp.Fonts;

namespace Stubs
{
    public class PdfFontResolver : IFontResolver
    {
        private const string FontFolder = "/usr/share/fonts/truetype/dejavu/";

        public FontResolverInfo ResolveTypeface(string familyName, bool bold, bool italic)
        {
            return new FontResolverInfo(bold ? "DejaVuSans-Bold" : "DejaVuSans");
        }

        public byte[] GetFont(string faceName)
        {
            return File.ReadAllBytes(FontFolder + faceName + ".ttf");
        }
    }
}

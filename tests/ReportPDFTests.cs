/*
 * Exercises the two PDF report generators of ReportPDF. Each test fills a report struct and passes
 * three small blank bitmaps and a language name, then checks the file written to the temp folder.
 * Success means a null return and a PDF with exactly one page. A missing image must give a
 * non-empty error text and leave no file behind.
 */
using System.Drawing;
using System.IO;
using Xunit;

namespace Configurator.Tests
{
    public class ReportPDFTests
    {
        private static Image Blank()
        {
            return new Bitmap(4, 4);
        }

        /// <summary>
        /// Deletes any file left by an earlier run, so a later File.Exists or PageCount check sees
        /// only what this run wrote; File.Delete does nothing when the file is absent.
        /// </summary>
        private static string PdfPath(string name)
        {
            string path = Path.Combine(Path.GetTempPath(), name);
            File.Delete(path);
            return path;
        }

        private static void AssertPdf(string path)
        {
            Assert.Equal(1, PdfSharp.Pdf.IO.PdfReader.Open(path, PdfSharp.Pdf.IO.PdfDocumentOpenMode.Import).PageCount);
        }

        [Fact]
        public void HeadReport_WritesPdf_AndReturnsErrorWhenImageMissing()
        {
            var pdf = new ReportPDF.ReportPDF();
            var data = new ReportPDF.ReportPDF.Transmitter_Report_Struct
            {
                Model = "THT1216", SensorType = "PT100", TempMax = "100", TempMin = "0", NumberWires = "3",
                CurrMax = "20", CurrMin = "4", SerialNumber = "1234", FW_Version = "1.0", HW_Version = "1.0",
                ConfigurationDate = "2026-12-14", FilePath2Save = PdfPath("head_report.pdf")
            };
            Assert.Null(pdf.TransmitterHeadReport(data, Blank(), Blank(), Blank(), "ENGLISH"));
            AssertPdf(data.FilePath2Save);

            data.FilePath2Save = PdfPath("head_report_missing.pdf");
            // The second image is null here, and the struct is reused with a fresh path, so the
            // PDF written above cannot satisfy the File.Exists check.
            Assert.False(string.IsNullOrEmpty(pdf.TransmitterHeadReport(data, Blank(), null, Blank(), "ENGLISH")));
            Assert.False(File.Exists(data.FilePath2Save));
        }

        [Fact]
        public void ModbusReport_WritesPdf()
        {
            var pdf = new ReportPDF.ReportPDF();
            var data = new ReportPDF.ReportPDF.TransmitterMB_Report_Struct
            {
                Transmitter_Model = "THM501", Sensor_Model = "PT100", Modbus_ID = "1", Modbus_Baudrate = "9600",
                Modbus_Parity = "None", FW_Version = "1.0", HW_Version = "1.0", ConfigurationDate = "2026-12-14",
                FilePath2Save = PdfPath("modbus_report.pdf")
            };
            Assert.Null(pdf.TransmitterModbusReport(data, Blank(), Blank(), Blank(), "PORTUGUÊS"));
            AssertPdf(data.FilePath2Save);
        }
    }
}

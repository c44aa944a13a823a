/*
 * Builds one-page PDF configuration reports for two kinds of transmitter with PDFsharp: a
 * background image, a centred title, product and connection images, then label/value rows at fixed
 * coordinates, each row dropped when its value is null. Labels come from per-language XML files
 * beside the executable, which the constructor writes in English, Portuguese and Spanish, stamped
 * with this library's product version and rebuilt when the stamp differs. Each report checks its
 * language file exists, reloads it once per label through Get_Translation_Phrase, then saves to
 * the struct's path, returning null or an error text.
 */
using System;
using System.Xml;
using System.Diagnostics;
using System.IO.Ports;
using System.Windows;
using System.Drawing;
using System.Drawing.Printing;
using PdfSharp;
using PdfSharp.Drawing;
using PdfSharp.Drawing.Layout;
using PdfSharp.Pdf;
using PdfSharp.Fonts;
using XFontStyle = PdfSharp.Drawing.XFontStyleEx;
using System.IO;

namespace ReportPDF
{
	///<summary>
	/// Biblioteca PDF para relatórios Modbus/HART
	///</summary>
	///
	public class ReportPDF
	{
        /// <summary>
        /// Input to TransmitterHeadReport, passed by value so the report works on a copy. Every
        /// string is printed exactly as given, with no parsing or number formatting. A null string
        /// drops its row, and paired fields such as TempMin/TempMax, CurrMin/CurrMax and
        /// CurrLimitDown/CurrLimitUp need both halves set before their row appears.
        /// </summary>
        public struct Transmitter_Report_Struct
        {
            /// <summary>
            /// Drawn as the page title, centred across the full page width in the band from Y 95 to
            /// Y 140; a null value leaves the title out.
            /// </summary>
            public string Model;
            public string Image_Path;
            public string Descriptor; 
            public string TimeRefresh;
            public string SensorType;
            /// <summary>
            /// Printed together with TempMin as "[ TempMin ;  TempMax ] inputUnits"; for example
            /// "-50", "150" and "°C" give "[ -50 ;  150 ] °C".
            /// </summary>
            public string TempMax;
            public string TempMin;
            public string NumberWires;
            public string ResistanceOffset;
            /// <summary>
            /// Printed with CurrMin as "[ CurrMin ; CurrMax ] outputUnits"; for example "4", "20"
            /// and "mA" give "[ 4 ; 20 ] mA".
            /// </summary>
            public string CurrMax;
            public string CurrMin;
            /// <summary>
            /// Printed followed by currentOffsetUnits, or by outputUnits when currentOffsetUnits is
            /// null.
            /// </summary>
            public string CurrOffset;
            /// <summary>
            /// Three states: null hides the inversion row, true prints the INVERTED label text,
            /// false prints the NOT_INVERTED label text.
            /// </summary>
            public Nullable<bool> InvertOutput;
            public bool NamurActive;
            /// <summary>
            /// Printed with CurrLimitDown in the same "[ low ; high ] units" form as the output
            /// range; both must be set.
            /// </summary>
            public string CurrLimitUp;
            public string CurrLimitDown;
            /// <summary>
            /// Either or both error values may be set; the Error row shows whichever are present,
            /// each in its own brackets.
            /// </summary>
            public string CurrErrorUp;
            public string CurrErrorDown;
            /// <summary>
            /// Printed under the SERIAL_NUMBER label in the Device section.
            /// </summary>
            public string SerialNumber;
            public string FW_Version;
            public string HW_Version;
            public string ConfigurationDate;
            /// <summary>
            /// Full destination path passed straight to PdfDocument.Save; a failure there becomes
            /// the method's returned error text.
            /// </summary>
            public string FilePath2Save;
            /// <summary>
            /// Appended after the input range; a null value appends nothing, because C# string
            /// concatenation treats null as empty.
            /// </summary>
            public string inputUnits;
            /// <summary>
            /// Appended after the output range, the limits and the error values, and after the
            /// offset when currentOffsetUnits is null; null appends nothing.
            /// </summary>
            public string outputUnits;
            /// <summary>
            /// When set, overrides outputUnits for the offset row only.
            /// </summary>
            public string currentOffsetUnits;
        };

        /// <summary>
        /// Input to TransmitterModbusReport, also passed by value. String_ID is printed under the
        /// serial-number label, Sensor_Model, Aquisition_Mode and Temp_Format fill the Device
        /// Configuration section, the three Modbus_ fields fill the Modbus section, and the version
        /// and date fields fill the last section. Null strings drop their rows.
        /// </summary>
        public struct TransmitterMB_Report_Struct
        {
            /// <summary>
            /// Drawn as the page title, centred across the page in the band from Y 95 to Y 140;
            /// null leaves the title out.
            /// </summary>
            public string Transmitter_Model;
            /// <summary>
            /// Shown with the SERIAL_NUMBER label, the same key the other report uses for
            /// SerialNumber.
            /// </summary>
            public string String_ID;
            public string Sensor_Model;
            public string Aquisition_Mode;
            public string SensorSensivity;
            public string Temp_Format;
            public string MaximumSensorVal;
            public string MinimumSensorVal;
            public string NonLinear_coef1;
            public string NonLinear_coef2;
            public string NonLinear_coef3;
            public string NonLinear_coef4;
            public string TC_coef1;
            public string TC_coef2;
            public string TC_coef3;
            public string TC_coef4;
            /// <summary>
            /// Shown with the MODBUS_ID label, whose English text is "Address: ".
            /// </summary>
            public string Modbus_ID;
            public string Modbus_Baudrate;
            public string Modbus_Parity;
            public string FW_Version;
            public string HW_Version;
            public string ConfigurationDate;
            /// <summary>
            /// Destination path passed to PdfDocument.Save; a save failure is returned as the error
            /// text.
            /// </summary>
            public string FilePath2Save;
        };

        #region VarLocalClass
        /// <summary>
        /// Y of the Output header in the HART-style report; its title is drawn at 375 and its first
        /// row at 415.
        /// </summary>
        private const double HEADER_OUTPUT_Y = 355;
        /// <summary>
        /// Y of the Modbus Configuration header; title at 565, first row at 605.
        /// </summary>
        private const double HEADER_MODBUS_Y = 545;
        /// <summary>
        /// Y of the Device header in the HART-style report; title at 575, rows from 615.
        /// </summary>
        private const double HEADER_DEVICE_Y = 555;
        /// <summary>
        /// Y of the Device header in the Modbus report; title at 690, rows from 730.
        /// </summary>
        private const double HEADER_DEVICE_MODBUS_Y = 670;
        /// <summary>
        /// Header rectangles are never drawn; only their Center.Y is read, which is the header Y
        /// plus half of HEADER_HEIGHT. A header at 355 therefore gets its title at 355 + 15 + 5 =
        /// 375, and the width has no visible effect.
        /// </summary>
        private const double HEADER_WIDTH = 300;
        private const double HEADER_HEIGHT = 30;

        /// <summary>
        /// Besides placing the product image, this value is the starting Y of the first section
        /// header in both reports, so moving the image also moves the first section and its rows.
        /// </summary>
        private const double IMAGEPRODUCT_Y = 195;
        /// <summary>
        /// The product image box spans X 345 to 550 and Y 195 to 350; the connections box reuses
        /// the same X, width and height.
        /// </summary>
        private const double IMAGEPRODUCT_X = 345;
        private const double IMAGEPRODUCT_HEIGHT = 155;
        private const double IMAGEPRODUCT_WIDTH = 205;

        /// <summary>
        /// The connections image spans Y 495 to 650 at the right of the page.
        /// </summary>
        private const double IMAGECONNECTIONS_Y = 495;

        /// <summary>
        /// Vertical step after each printed row. The first row under a header is 60 points below
        /// the header Y, so the four possible Input rows fall at 255, 275, 295 and 315, clear of
        /// the Output header at 355.
        /// </summary>
        private const double LINESPACE = 20;
        /// <summary>
        /// X of the bold labels and also of every header title.
        /// </summary>
        private const double COLUN1 = 40;
        /// <summary>
        /// X of the values, leaving 150 points for each translated label; a label drawn wider than
        /// that overlaps its value, since nothing clips or wraps it.
        /// </summary>
        private const double COLUN2 = 190;


        /// <summary>
        /// Row text size; labels use the bold face and values the regular face at this size.
        /// </summary>
        private const double FONTSIZE = 14;
        /// <summary>
        /// Size of the white section header titles.
        /// </summary>
        private const double FONTSIZEHEADER = 18; 
        /// <summary>
        /// Size of the white page title.
        /// </summary>
        private const double FONTSIZETITLE = 28;

        /// <summary>
        /// Directory of the running process's main module, not of this library; language files are
        /// read from and written to this directory.
        /// </summary>
        private string appPath;
        /// <summary>
        /// Full paths of the three generated language files, built in the constructor from appPath
        /// and the file names below.
        /// </summary>
        private string Portugues_File_path;
        private string English_File_path;
        private string Spanish_File_path;
        /// <summary>
        /// Product version of this library's file; written into each language file's VERSION
        /// element and compared on construction to decide whether that file is rebuilt.
        /// </summary>
        private string AssemblyVersion;

        #endregion
        #region LanguageFiles

        /// <summary>
        /// Names follow the pattern "Report_" + Language + ".xml" used by the report and lookup
        /// methods, so the Language argument is the part between "Report_" and ".xml", for example
        /// "ENGLISH" or "PORTUGUÊS".
        /// </summary>
        private string Portugues_file = "Report_PORTUGUÊS.xml";
        private string English_file = "Report_ENGLISH.xml";
        private string Spanish_file = "Report_ESPAÑOL.xml";
        #endregion
        /// <summary>
        /// Construtor do objeto
        /// </summary>
        public ReportPDF()
        {
            //Caminho com o executável
            appPath = System.IO.Path.GetDirectoryName(System.Diagnostics.Process.GetCurrentProcess().MainModule.FileName);
            //Caminho + Filicheiro com as ligacoes ReportPDFPORTUGUESE
            Portugues_File_path = appPath + "\\" + Portugues_file;
            // Paths are joined with a backslash, so the layout of these paths assumes Windows.
            English_File_path = appPath + "\\" + English_file;
            Spanish_File_path = appPath + "\\" + Spanish_file;

            //Get Assembly Version of reportPDF class
            System.Reflection.Assembly assembly = System.Reflection.Assembly.GetExecutingAssembly();
            // Reads the version resource of the DLL holding this class; AssemblyVersion must be
            // set before the Create_* calls below, which compare it with each file's stamp.
            FileVersionInfo fi = FileVersionInfo.GetVersionInfo(assembly.Location);
            AssemblyVersion = fi.ProductVersion;
            // PDFsharp font settings are process-wide static state and must be in place before any
            // XFont is created in the report methods. The failsafe resolver from PDFsharp's
            // snippet classes is installed only when no fallback resolver is set yet, so an
            // earlier setting elsewhere in the process is kept.
            GlobalFontSettings.UseWindowsFontsUnderWindows = true;
            if (GlobalFontSettings.FallbackFontResolver == null)
                GlobalFontSettings.FallbackFontResolver = new PdfSharp.Snippets.Font.FailsafeFontResolver();


            // Runs after the paths and AssemblyVersion are set. Each call returns early when its
            // file already carries the current version, so normally only the first run after a
            // version change rewrites files; errors are shown in a message box and do not stop
            // construction.
            Create_English_Language();
            Create_Portugese_Language();
            Create_Spanish_Language();
        }
        
        /// <summary>
        /// Converts a System.Drawing image to a PDFsharp image by encoding it as PNG into memory;
        /// PNG is lossless, so the picture reaches the PDF without recompression artefacts.
        /// </summary>
        private static XImage ToXImage(System.Drawing.Image image)
        {
            MemoryStream stream = new MemoryStream();
            // A null image throws here; both report methods catch that in their outer handler and
            // return the exception message.
            image.Save(stream, System.Drawing.Imaging.ImageFormat.Png);
            // Saving leaves the stream position at the end of the data; rewinding lets FromStream
            // read the image from its first byte.
            stream.Position = 0;
            return XImage.FromStream(stream);
        }

        /// <summary>
        /// Função que cria o PDF com os dados do transmissor e os products image and connections image do transmissor
        /// </summary>
        /// <param name="Transmitter">Estrutura com os dados do Transmissor</param>
        /// <param name="ImagePathLayout">Caminho para a imagem de fundo da PDFPage</param>
        /// <param name="ImagePathProduct">Caminho para a imagem do Produto</param>
        /// <param name="ImagePathConnections">Caminho para a imagem dos pinos do Produto</param>
        /// <param name="Language">A linguaguem a utilizar</param>

        public string TransmitterHeadReport(Transmitter_Report_Struct Transmitter,
                                               System.Drawing.Image ImagePathLayout,
                                               System.Drawing.Image ImagePathProduct,
                                               System.Drawing.Image ImagePathConnections,
                                               string Language)
        {

            // Same naming rule as Get_Translation_Phrase: Language "ESPAÑOL" gives
            // appPath\Report_ESPAÑOL.xml, one of the files written by the constructor.
            string Language_file = appPath + "\\Report_" + Language + ".xml";

            // The outer handler turns any exception while building the page, such as a null image
            // or an unresolvable font, into the returned message; the PDF is then not saved.
            try
            {
                // Checked once up front; every label lookup afterwards reloads this same file, so
                // a missing file produces one warning here instead of one message box per label.
                if (System.IO.File.Exists(Language_file))
                {

                    //Cria documento PDF
                    PdfDocument document = new PdfDocument();

                    //Cria pagina PDF
                    PdfPage page = document.AddPage();

                    //Define objeto para desenhar na Pagina PDF na qual inserimos a imagem de fundo
                    XGraphics gfx = XGraphics.FromPdfPage(page);

                    //Inicializa a posição Y do primeiro cabeçalho
                    double line = IMAGEPRODUCT_Y;

                    //Inicializa os fontes para desenhar o texto
                    XFont font1 = new XFont("Calibri", FONTSIZE, XFontStyle.Regular);
                    // Regular face for values, bold for labels, and larger bold faces for section
                    // headers and the page title.
                    XFont font2 = new XFont("Calibri", FONTSIZE, XFontStyle.Bold);
                    XFont font3 = new XFont("Calibri", FONTSIZEHEADER, XFontStyle.Bold);
                    XFont font4 = new XFont("Calibri", FONTSIZETITLE, XFontStyle.Bold);
                    XSolidBrush textcolor1 = new XSolidBrush(XBrushes.Black);

                    //Desenha o Layout de fundo
                    XImage xLayout = ToXImage(ImagePathLayout);
                    // Drawn first so the title, images and text land on top of it; it is placed at
                    // the page origin at its own size.
                    gfx.DrawImage(xLayout, 0, 0);

                    // XStringFormats.Center centres the title both horizontally and vertically
                    // inside the band from 0 to the page width and from Y 95 to Y 140.
                    if (Transmitter.Model != null)
                        gfx.DrawString(Transmitter.Model, font4, XBrushes.White, new XRect(0, 95, page.Width, 45), XStringFormats.Center);

                    XPen red2pt = new XPen(XColors.Navy, 2 );
                                   
                    // Draw the images
                    XRect imageBox1 = new XRect(IMAGEPRODUCT_X, IMAGEPRODUCT_Y, IMAGEPRODUCT_WIDTH, IMAGEPRODUCT_HEIGHT);
                    // DrawImage with a rectangle scales each image into its fixed box, whatever
                    // the image's own size or aspect ratio.
                    XRect imageBox2 = new XRect(IMAGEPRODUCT_X, IMAGECONNECTIONS_Y, IMAGEPRODUCT_WIDTH, IMAGEPRODUCT_HEIGHT);
                    XImage imageProduct = ToXImage(ImagePathProduct);
                    gfx.DrawImage(imageProduct, imageBox1);
                    XImage imageConnections = ToXImage(ImagePathConnections);
                    // Both images are required; a null connections or product image throws and the
                    // method returns the exception text.
                    gfx.DrawImage(imageConnections, imageBox2);

                    //Cria retangulo de cabeçalho e desenha o cabecalho Input no retangulo de fundo azul
                    XRect headerRectOutput1 = new XRect(0, line, HEADER_WIDTH, HEADER_HEIGHT);
                    // The title is white at X 40 and the rectangle itself is not drawn, so the
                    // coloured band behind it has to come from the layout image. For the first
                    // header at 195 the title sits at 215 and the rows start at 255.
                    gfx.DrawString(Get_Translation_Phrase("INPUT", Language), font3, XBrushes.White, COLUN1, ((headerRectOutput1.Center.Y) + 5));
                    //Para ir de encontro com a imagem de cabecalho, incrementa 60 para a linha 1
                    line += 60;
              
                    //Escreve os parâmetros de Input
                    if (Transmitter.SensorType != null)
                    {
                        // Every row follows one pattern: bold translated label at COLUN1, regular
                        // value at COLUN2 on the same Y, and the cursor advances by LINESPACE only
                        // when the row was drawn, so omitted rows leave no gaps.
                        gfx.DrawString(Get_Translation_Phrase("SENSOR_TYPE", Language), font2, textcolor1, COLUN1, line);
                        gfx.DrawString(Transmitter.SensorType, font1, XBrushes.Black, COLUN2, line);
                        line += LINESPACE;
                    }
                    
                    if (Transmitter.NumberWires != null)
                    {
                        gfx.DrawString(Get_Translation_Phrase("WIRES_NUMBER", Language), font2, textcolor1, COLUN1, line);
                        gfx.DrawString(Transmitter.NumberWires, font1, XBrushes.Black, COLUN2, line);
                        line += LINESPACE;
                    }
                    
                    if (Transmitter.ResistanceOffset != null)
                    {
                        gfx.DrawString(Get_Translation_Phrase("WIRES_RESISTANCE", Language), font2, textcolor1, COLUN1, line);
                        // The value gets a fixed " ohm" suffix regardless of language.
                        gfx.DrawString(Transmitter.ResistanceOffset + " ohm", font1, XBrushes.Black, COLUN2, line);
                        line += LINESPACE;
                    }
                    
                    // Shown only when both temperatures are present; with either missing the whole
                    // row is dropped.
                    if ((Transmitter.TempMax != null) && (Transmitter.TempMin != null))
                    {
                        gfx.DrawString(Get_Translation_Phrase("INPUT_RANGE", Language), font2, textcolor1, COLUN1, line);
                        // Example: TempMin "0", TempMax "100" and inputUnits "°C" print "[ 0 ;
                        // 100 ] °C".
                        gfx.DrawString("[ " + Transmitter.TempMin + " ;  " + Transmitter.TempMax + " ] " + Transmitter.inputUnits, font1, XBrushes.Black, COLUN2, line);
                        line += COLUN1;
                    }
                    //Resets Y point to draw out-left header
                    line = HEADER_OUTPUT_Y;
                    //Cria retangulo de cabeçalho e desenha o cabecalho Output no retangulo de fundo azul
                    XRect headerRectOutput2 = new XRect(0, line, HEADER_WIDTH, HEADER_HEIGHT);
                    // The cursor was reset to the fixed Output header Y, so this section's
                    // position never depends on how many input rows were drawn; title at 375,
                    // first output row at 415.
                    gfx.DrawString(Get_Translation_Phrase("OUTPUT", Language), font3, XBrushes.White, COLUN1, ((headerRectOutput2.Center.Y) + 5));
                    //Para ir de encontro com a imagem de cabecalho, incrementa 60 para a linha 1
                    line += 60;

                    //Escreve os parâmetros de Output
                    if ((Transmitter.CurrMax != null) && (Transmitter.CurrMin != null))
                    {
                        // Both bounds are required; with "4", "20" and "mA" the value reads "[ 4 ;
                        // 20 ] mA".
                        gfx.DrawString(Get_Translation_Phrase("OUTPUT_RANGE", Language), font2, textcolor1, COLUN1, line);
                        gfx.DrawString("[ " + Transmitter.CurrMin + " ; " + Transmitter.CurrMax + " ] " + Transmitter.outputUnits, font1, XBrushes.Black, COLUN2, line);
                        line += LINESPACE;
                    }
                    if (Transmitter.CurrOffset != null)
                    {

                        gfx.DrawString(Get_Translation_Phrase("OUTPUT_OFFSET", Language), font2, textcolor1, COLUN1, line);
                        // The offset unit falls back to outputUnits when currentOffsetUnits is
                        // null; e.g. CurrOffset "0.5" with outputUnits "mA" prints "0.5 mA".
                        if (Transmitter.currentOffsetUnits != null) gfx.DrawString(Transmitter.CurrOffset + " " + Transmitter.currentOffsetUnits, font1, XBrushes.Black, COLUN2,line);
                        else gfx.DrawString(Transmitter.CurrOffset + " " +Transmitter.outputUnits, font1, XBrushes.Black, COLUN2,line);
                        line += LINESPACE;

                    }

                    if (Transmitter.InvertOutput!=null)
                    {
                        gfx.DrawString(Get_Translation_Phrase("OUTPUT_INVERSION", Language), font2, textcolor1, COLUN1, line);
                        // The nullable is compared with true; null was excluded above, so only
                        // false reaches the else branch.
                        if (Transmitter.InvertOutput == true)
                        {
                            gfx.DrawString(Get_Translation_Phrase("INVERTED", Language), font1, XBrushes.Black, COLUN2, line);
                        }
                        else
                        {
                            gfx.DrawString(Get_Translation_Phrase("NOT_INVERTED", Language), font1, XBrushes.Black, COLUN2, line);
                        }
                        line += LINESPACE;
                    }

                    if ((Transmitter.CurrLimitDown != null) && (Transmitter.CurrLimitUp != null))
                    {

                        // Both limits are required; printed as "[ CurrLimitDown ; CurrLimitUp ]
                        // outputUnits".
                        gfx.DrawString(Get_Translation_Phrase("OUTPUT_LIMITS", Language), font2, textcolor1, COLUN1, line);
                        gfx.DrawString("[ " + Transmitter.CurrLimitDown + " ; " + Transmitter.CurrLimitUp + " ] " + Transmitter.outputUnits, font1, XBrushes.Black, COLUN2, line);
                        line += LINESPACE;

                    }

                    // The Error row appears when at least one error value is set; the branches
                    // below pick the layout for one or both.
                    if ((Transmitter.CurrErrorDown != null) || (Transmitter.CurrErrorUp != null)){

                        gfx.DrawString(Get_Translation_Phrase("ERROR", Language), font2, textcolor1, COLUN1, line);

                        // With both set the values are bracketed separately, two spaces apart:
                        // "3.6", "21" and "mA" give "[ 3.6 ]  [ 21 ] mA". With only one set, just
                        // that value is bracketed.
                        if (Transmitter.CurrErrorDown != null && Transmitter.CurrErrorUp != null)
                                gfx.DrawString("[ " + Transmitter.CurrErrorDown + " ]  [ " + Transmitter.CurrErrorUp + " ] " + Transmitter.outputUnits, font1, XBrushes.Black, COLUN2, line);
                        else if (Transmitter.CurrErrorDown != null)
                                gfx.DrawString("[ " + Transmitter.CurrErrorDown + " ] " + Transmitter.outputUnits, font1, XBrushes.Black, COLUN2, line);
                        else if ( Transmitter.CurrErrorUp != null)
                            gfx.DrawString("[ " + Transmitter.CurrErrorUp + " ] " + Transmitter.outputUnits, font1, XBrushes.Black, COLUN2, line);

                        line += LINESPACE;

                    }
                   

                    if (Transmitter.TimeRefresh != null)
                    {
                        gfx.DrawString(Get_Translation_Phrase("TIME_REFRESH", Language), font2, textcolor1, COLUN1, line);
                        // The value gets a fixed " ms" suffix regardless of language.
                        gfx.DrawString(Transmitter.TimeRefresh + " ms", font1, XBrushes.Black, COLUN2, line);
                        line += LINESPACE;
                    }

                    //Resets Y to draw the device header
                    line = HEADER_DEVICE_Y;
                    //Cria retangulo de cabeçalho e desenha o cabecalho Device no retangulo de fundo azul
                    XRect headerRectDevice = new XRect(0, line, HEADER_WIDTH, HEADER_HEIGHT);
                    // The Device section restarts at 555 whatever was drawn above; title at 575
                    // and up to five rows from 615 to 695.
                    gfx.DrawString(Get_Translation_Phrase("DEVICE", Language), font3, XBrushes.White, COLUN1, ((headerRectDevice.Center.Y) + 5));
                    //Para ir de encontro com a imagem de cabecalho, incrementa 60 para a linha 1
                    line += 60;

                    //Escrever os parâmetros 

                    if (Transmitter.Descriptor != null)
                    {
                        gfx.DrawString(Get_Translation_Phrase("DESCRIPTOR", Language), font2, textcolor1, COLUN1, line);
                        gfx.DrawString(Transmitter.Descriptor, font1, XBrushes.Black, COLUN2, line);
                        line += LINESPACE;
                    }
                    
                    if (Transmitter.SerialNumber != null)
                    {
                        gfx.DrawString(Get_Translation_Phrase("SERIAL_NUMBER", Language), font2, textcolor1, COLUN1, line);
                        gfx.DrawString(Transmitter.SerialNumber, font1, XBrushes.Black, COLUN2, line);
                        line += LINESPACE;
                    }

                    if (Transmitter.FW_Version != null)
                    {
                        gfx.DrawString(Get_Translation_Phrase("FW", Language), font2, textcolor1, COLUN1, line);
                        gfx.DrawString(Transmitter.FW_Version, font1, XBrushes.Black, COLUN2, line);
                        line += LINESPACE;
                    }

                    if (Transmitter.HW_Version != null)
                    {
                        gfx.DrawString(Get_Translation_Phrase("HW", Language), font2, textcolor1, COLUN1, line);
                        gfx.DrawString(Transmitter.HW_Version, font1, XBrushes.Black, COLUN2, line);
                        line += LINESPACE;
                    }

                    if (Transmitter.ConfigurationDate != null)
                    {
                        gfx.DrawString(Get_Translation_Phrase("CONFIG_DATE", Language), font2, textcolor1, COLUN1, line);
                        gfx.DrawString(Transmitter.ConfigurationDate, font1, XBrushes.Black, COLUN2, line);
                        line += LINESPACE;
                    }

                    //Guarda o documento no disco
                    string filename = Transmitter.FilePath2Save;
                    try
                    {
                        // Writes the PDF to FilePath2Save; a failure such as a bad path or a
                        // locked file is returned here as the exception message rather than
                        // reaching the outer handler.
                        document.Save(filename);                        
                        // null signals success; callers must treat any non-null string as an error
                        // text.
                        return null;
                        
                    }
                    catch (Exception ex)
                    {
                        string error = ex.Message;
                        return error;
                    }                    

                }
                else
                {
                    // A warning box is shown and a missing-file text is also returned, so the
                    // caller gets a non-null result without the PDF being created.
                    MessageBox.Show("Language File", Language_file + "don't exist.", MessageBoxButton.OK, MessageBoxImage.Warning);
                    return (Language_file + "don't exist.");
                }
            }
            catch (Exception ex)
            {
                // Reached for exceptions raised while building the page; the message is returned
                // and nothing is saved.
                string error = ex.Message;
                return error;
            }
        }

        /// <summary>
        /// Função que cria o PDF com os dados do transmissor Modbus e os products image and connections do transmissor Modbus
        /// </summary>
        /// <param name="Transmitter">Estrutura com os dados do Transmissor Modbus</param>
        /// <param name="ImagePathLayout">Imagem de fundo da PDFPage</param>
        /// <param name="ImagePathProduct">Imagem do Produto</param>
        /// <param name="ImagePathConnections">Imagem dos pinos do Produto</param>
        /// <param name="Language">A linguaguem a utilizar</param>
        public string TransmitterModbusReport(TransmitterMB_Report_Struct Transmitter,
                                       System.Drawing.Image ImagePathLayout, 
                                       System.Drawing.Image ImagePathProduct, 
                                       System.Drawing.Image ImagePathConnections, 
                                       string Language)
        {
            // Same language-file naming and single up-front existence check as
            // TransmitterHeadReport.
            string Language_file = appPath + "\\Report_" + Language + ".xml";

            try
            {
                if (System.IO.File.Exists(Language_file))
                {

                    //Cria documento PDF
                    PdfDocument document = new PdfDocument();

                    //Cria pagina PDF
                    PdfPage page = document.AddPage();

                    //Define objeto para desenhar na Pagina PDF na qual inserimos a imagem de fundo
                    XGraphics gfx = XGraphics.FromPdfPage(page);

                    //Inicializa a posição Y do primeiro cabeçalho
                    double line = IMAGEPRODUCT_Y;

                    //Inicializa os fontes para desenhar o texto
                    XPdfFontOptions options = new XPdfFontOptions(PdfFontEncoding.Unicode, PdfFontEmbedding.Always);
                    // The options ask for Unicode encoding and always embed the font, so the PDF
                    // does not need "Arial Unicode MS" on the reader's machine; the font must
                    // still be resolvable through the font settings when the report is generated.
                    XFont font1 = new XFont("Arial Unicode MS", FONTSIZE, XFontStyle.Regular,options);
                    XFont font2 = new XFont("Arial Unicode MS", FONTSIZE, XFontStyle.Bold,options);
                    XFont font3 = new XFont("Arial Unicode MS", FONTSIZEHEADER, XFontStyle.Bold,options);
                    XFont font4 = new XFont("Arial Unicode MS", FONTSIZETITLE, XFontStyle.Bold, options);
                    XSolidBrush textcolor1 = new XSolidBrush(XBrushes.Black);

                    //Desenha o Layout de fundo
                    XImage xLayout = ToXImage(ImagePathLayout);
                    // Background drawn first at the page origin so all later drawing sits on top.
                    gfx.DrawImage(xLayout, 0, 0);

                    // Title centred in the band from Y 95 to Y 140 across the whole page width;
                    // skipped when Transmitter_Model is null.
                    if (Transmitter.Transmitter_Model != null)
                        gfx.DrawString(Transmitter.Transmitter_Model, font4, XBrushes.White, new XRect(0,95, page.Width, 45), XStringFormats.Center);

                    XPen red2pt = new XPen(XColors.Navy, 2 );
                    
                    // Draw the images
                    XRect imageBox1 = new XRect(IMAGEPRODUCT_X, IMAGEPRODUCT_Y, IMAGEPRODUCT_WIDTH, IMAGEPRODUCT_HEIGHT);
                    XRect imageBox2 = new XRect(IMAGEPRODUCT_X, IMAGECONNECTIONS_Y, IMAGEPRODUCT_WIDTH, IMAGEPRODUCT_HEIGHT);
                    XImage imageProduct = ToXImage(ImagePathProduct);
                    gfx.DrawImage(imageProduct, imageBox1);
                    XImage imageConnections = ToXImage(ImagePathConnections);
                    // Same fixed image boxes as the HART-style report: product at Y 195 to 350,
                    // connections at Y 495 to 650, both scaled to 205 by 155.
                    gfx.DrawImage(imageConnections, imageBox2);

                    //Cria retangulo de cabeçalho e desenha o cabecalho Device no retangulo de fundo azul
                    XRect headerRectOutput2 = new XRect(0, line, HEADER_WIDTH, HEADER_HEIGHT);
                    // The first header reuses the product image Y of 195, so its title sits at 215
                    // and its rows start at 255.
                    gfx.DrawString(Get_Translation_Phrase("DEVICE_CONFIGURATION",Language), font3, XBrushes.White, COLUN1, ((headerRectOutput2.Center.Y) + 5));
                    //Para ir de encontro com a imagem de cabecalho, incrementa 60 para a linha 1
                    line += 60;

                    //Escreve os parâmetros de Device
                    if (Transmitter.String_ID != null)
                    {
                        // String_ID is printed under the SERIAL_NUMBER label, sharing that
                        // translation with the other report.
                        gfx.DrawString(Get_Translation_Phrase("SERIAL_NUMBER",Language), font2, textcolor1, COLUN1, line);
                        gfx.DrawString(Transmitter.String_ID, font1, XBrushes.Black, COLUN2, line);
                        line += LINESPACE;
                    }

                    if (Transmitter.Sensor_Model != null)
                    {
                        gfx.DrawString(Get_Translation_Phrase("SENSOR_MODEL", Language), font2, textcolor1, COLUN1, line);
                        gfx.DrawString(Transmitter.Sensor_Model, font1, XBrushes.Black, COLUN2, line);
                        line += LINESPACE;
                    }

                    if (Transmitter.SensorSensivity != null) line += LINESPACE;

                    if (Transmitter.MinimumSensorVal != null) line += LINESPACE;

                    if (Transmitter.MaximumSensorVal != null) line += LINESPACE;

                    if (Transmitter.Aquisition_Mode != null)
                    {
                        // Printed as given under the ACQUISITION_MODE label.
                        gfx.DrawString(Get_Translation_Phrase("ACQUISITION_MODE", Language), font2, textcolor1, COLUN1, line);
                        gfx.DrawString(Transmitter.Aquisition_Mode, font1, XBrushes.Black, COLUN2, line);
                        line += LINESPACE;
                    }

                    if (Transmitter.Temp_Format != null)
                    {
                        // Printed as given under the TEMP_FORMAT label.
                        gfx.DrawString(Get_Translation_Phrase("TEMP_FORMAT",Language), font2, textcolor1, COLUN1, line);
                        gfx.DrawString(Transmitter.Temp_Format, font1, XBrushes.Black, COLUN2, line);
                        line += LINESPACE;
                    }

                    if (Transmitter.NonLinear_coef1 != null) line += LINESPACE;

                    if (Transmitter.NonLinear_coef2 != null) line += LINESPACE;

                    if (Transmitter.NonLinear_coef3 != null) line += LINESPACE;

                    if (Transmitter.NonLinear_coef4 != null) line += LINESPACE;

                    if (Transmitter.TC_coef1 != null) line += LINESPACE;

                    if (Transmitter.TC_coef2 != null) line += LINESPACE;

                    if (Transmitter.TC_coef3 != null) line += LINESPACE;

                    if (Transmitter.TC_coef4 != null) line += LINESPACE;

                    //Resets Y point to draw modbus header
                    line = HEADER_MODBUS_Y;
                    //Cria retangulo de cabeçalho e desenha o cabecalho Modbus no retangulo de fundo azul
                    XRect headerRectDevice = new XRect(0, line, HEADER_WIDTH, HEADER_HEIGHT);
                    // The Modbus section restarts at 545 regardless of the rows above; title at
                    // 565 and up to three rows at 605, 625 and 645, just above the Device header
                    // at 670.
                    gfx.DrawString(Get_Translation_Phrase("MODBUS_CONFIGURATION",Language), font3, XBrushes.White, COLUN1, ((headerRectDevice.Center.Y) + 5));
                    //Para ir de encontro com a imagem de cabecalho, incrementa 60 para a linha 1
                    line += 60;

                    if (Transmitter.Modbus_ID != null)
                    {
                        // Uses the MODBUS_ID key, shown as "Address: " in English, "Endereço: " in
                        // Portuguese and "Dirección: " in Spanish.
                        gfx.DrawString(Get_Translation_Phrase("MODBUS_ID",Language), font2, textcolor1, COLUN1, line);
                        gfx.DrawString(Transmitter.Modbus_ID, font1, XBrushes.Black, COLUN2, line);
                        line += LINESPACE;
                    }

                    if (Transmitter.Modbus_Baudrate != null)
                    {
                        gfx.DrawString(Get_Translation_Phrase("MODBUS_BAUDRATE",Language), font2, textcolor1, COLUN1, line);
                        gfx.DrawString(Transmitter.Modbus_Baudrate, font1, XBrushes.Black, COLUN2, line);
                        line += LINESPACE;
                    }

                    if (Transmitter.Modbus_Parity != null)
                    {
                        gfx.DrawString(Get_Translation_Phrase("MODBUS_PARITY",Language), font2, textcolor1, COLUN1, line);
                        gfx.DrawString(Transmitter.Modbus_Parity, font1, XBrushes.Black, COLUN2, line);
                        line += LINESPACE;
                    }

                    //Resets Y point to draw header
                    line = HEADER_DEVICE_MODBUS_Y;
                    //Cria retangulo de cabeçalho e desenha o cabecalho Device no retangulo de fundo azul
                    XRect headerRectDeviceModbus = new XRect(0, line, HEADER_WIDTH, HEADER_HEIGHT);
                    // Last section: the cursor restarts at 670, the title sits at 690 and rows
                    // begin at 730.
                    gfx.DrawString(Get_Translation_Phrase("DEVICE",Language), font3, XBrushes.White, COLUN1, ((headerRectDeviceModbus.Center.Y) + 5));
                    //Para ir de encontro com a imagem de cabecalho, incrementa 60 para a linha 1
                    line += 60;

                    //Escreve os parâmetros de Device

                    if (Transmitter.FW_Version != null)
                    {
                        gfx.DrawString(Get_Translation_Phrase("FW",Language), font2, textcolor1, COLUN1, line);
                        gfx.DrawString(Transmitter.FW_Version, font1, XBrushes.Black, COLUN2, line);
                        line += LINESPACE;
                    }

                    if (Transmitter.HW_Version != null)
                    {
                        gfx.DrawString(Get_Translation_Phrase("HW",Language), font2, textcolor1, COLUN1, line);
                        gfx.DrawString(Transmitter.HW_Version, font1, XBrushes.Black, COLUN2, line);
                        line += LINESPACE;
                    }

                    if (Transmitter.ConfigurationDate != null)
                    {
                        gfx.DrawString(Get_Translation_Phrase("CONFIG_DATE",Language), font2, textcolor1, COLUN1, line);
                        gfx.DrawString(Transmitter.ConfigurationDate, font1, XBrushes.Black, COLUN2, line);
                        line += LINESPACE;
                    }

                    //Guarda o documento no disco
                    string filename = Transmitter.FilePath2Save;
                    try
                    {
                        // Writes the PDF to FilePath2Save; a save failure is returned as text
                        // rather than thrown.
                        document.Save(filename);
                        // null signals success to the caller.
                        return null;
                    }
                    catch (Exception ex)
                    {
                        string error = ex.Message;
                        return error;
                    }
                }                
                else
                {
                    // A warning box is shown and a missing-file text is returned; no PDF is
                    // created.
                    MessageBox.Show("Language File", Language_file + "don't exist.", MessageBoxButton.OK, MessageBoxImage.Warning);
                    return (Language_file + "don't exist.");
                }
            }
            catch (Exception ex)
            {
                // Exceptions from building the page, such as a null image, end here and their
                // message is returned.
                string error = ex.Message;
                return error;
            }
        }

        /// <summary>
        /// Função que cria os ficheiros de linguagem em ingles (English_file), agregando todas as variáveis a ser atualizadas no relatório
        /// </summary>
        /// Cada campo terá a frase no field entrada no ficheiro de linguagem a ser utilizada em qualquer um dos relarorios
        /// Para criação dos outros ficheiros de linguagem apenas é preciso substituir as propriedades InnerText de cada field
        /// Para saber que field corresponde a que ordem, basta analisar a ordem das variáveis na estrutura de entrada
        /// do reportPDF
        public void Create_English_Language()
        {
            // Any failure here, whether reading the old file, deleting it or saving into a
            // directory without write access, ends in one warning box and the method returns
            // without retrying.
            try
            {

                // A file that exists and carries the current AssemblyVersion is left untouched,
                // hand edits included; any other existing file is deleted and rebuilt.
                // Get_Version_File reports "NONE" or "ERROR" for files without a readable stamp,
                // and those are rebuilt too.
                if (System.IO.File.Exists(English_File_path))
                {
                    if (AssemblyVersion != Get_Version_File(English_File_path)) { File.Delete(English_File_path); }
                    else return;
                }
                
                
                
                    //Cria documento de Linguagem
                    XmlDocument langFileOut = new XmlDocument();

                    //Cria nó do documento
                    XmlNode xlangOut = langFileOut.CreateXmlDeclaration("1.0", "UTF-16", null);


                    // The declaration names UTF-16 as the document encoding.
                    langFileOut.AppendChild(xlangOut);

                    //Cria variáveis para gerar o XML.    
                    //Nó principal
                    XmlNode rootOut = langFileOut.CreateElement("ROOT");
                    // ROOT is the document element; Get_Translation_Phrase and Get_Version_File
                    // look only at its direct children.
                    langFileOut.AppendChild(rootOut);

                    //TRANSMITTER LANGUAGE
                    //*****************************************
                    XmlNode version = langFileOut.CreateElement("VERSION");
                    // The stamp that later runs compare against. A text changed below reaches
                    // existing installs only after the product version changes, because a file
                    // with a matching stamp is never rewritten.
                    version.InnerText = AssemblyVersion;

                    XmlNode input = langFileOut.CreateElement("INPUT");
                    // Element names are the keys the report methods pass to Get_Translation_Phrase
                    // and must match exactly, including case; a key missing here makes its label
                    // print as an empty string.
                    input.InnerText = "Input";

                    XmlNode sensor = langFileOut.CreateElement("SENSOR_TYPE");
                    sensor.InnerText = "Sensor Type: ";

                    XmlNode sensor_model = langFileOut.CreateElement("SENSOR_MODEL");
                    sensor_model.InnerText = "Sensor Model: ";

                    XmlNode numberwires = langFileOut.CreateElement("WIRES_NUMBER");
                    numberwires.InnerText = "Wires Number: ";

                    XmlNode resistanceoffset = langFileOut.CreateElement("WIRES_RESISTANCE");
                    resistanceoffset.InnerText = "Wires Resistance: ";

                    XmlNode tempmax = langFileOut.CreateElement("INPUT_RANGE");
                    tempmax.InnerText = "Input Range: ";

                    XmlNode output = langFileOut.CreateElement("OUTPUT");
                    output.InnerText = "Output";

                    XmlNode currmax = langFileOut.CreateElement("OUTPUT_RANGE");
                    currmax.InnerText = "Ouput Range: ";

                    XmlNode currentOffset = langFileOut.CreateElement("OUTPUT_OFFSET");
                    currentOffset.InnerText = "Ouput Offset: ";

                    XmlNode outputInvertion = langFileOut.CreateElement("OUTPUT_INVERSION");
                    outputInvertion.InnerText = "Output Inversion: ";

                    XmlNode invert_inverted = langFileOut.CreateElement("INVERTED");
                    invert_inverted.InnerText = "Inverted";

                    XmlNode invert_notinverted = langFileOut.CreateElement("NOT_INVERTED");
                    invert_notinverted.InnerText = "Not Inverted";

                    XmlNode outlimits = langFileOut.CreateElement("OUTPUT_LIMITS");
                    outlimits.InnerText = "Ouput Limits: ";

                    XmlNode outerrors = langFileOut.CreateElement("ERROR");
                    outerrors.InnerText = "Error: ";

                    XmlNode device = langFileOut.CreateElement("DEVICE");
                    device.InnerText = "Device";

                    XmlNode timerefresh = langFileOut.CreateElement("TIME_REFRESH");
                    timerefresh.InnerText = "Time Refresh: ";

                    XmlNode descriptor = langFileOut.CreateElement("DESCRIPTOR");
                    descriptor.InnerText = "Descriptor: ";

                    XmlNode serialnumber = langFileOut.CreateElement("SERIAL_NUMBER");
                    // SERIAL_NUMBER is used by both reports: for SerialNumber in one and String_ID
                    // in the other.
                    serialnumber.InnerText = "Serial Number: ";

                    XmlNode fw_version = langFileOut.CreateElement("FW");
                    fw_version.InnerText = "Firmware Version: ";

                    XmlNode hw_version = langFileOut.CreateElement("HW");
                    hw_version.InnerText = "Hardware Version: ";

                    XmlNode config_date = langFileOut.CreateElement("CONFIG_DATE");
                    config_date.InnerText = "Configuration Date: ";
                    //*****************************************
                    
                    XmlNode device_configuration = langFileOut.CreateElement("DEVICE_CONFIGURATION");
                    device_configuration.InnerText = "Device Configuration";

                    XmlNode modbus_configuration = langFileOut.CreateElement("MODBUS_CONFIGURATION");
                    modbus_configuration.InnerText = "Modbus Configuration";

                    XmlNode aquisition_mode = langFileOut.CreateElement("ACQUISITION_MODE");
                    aquisition_mode.InnerText = "Acquisition Mode: ";

                    XmlNode temp_format = langFileOut.CreateElement("TEMP_FORMAT");
                    temp_format.InnerText = "Temperature Format: ";

                    XmlNode modbus_id = langFileOut.CreateElement("MODBUS_ID");
                    // Shown next to Modbus_ID in the Modbus report.
                    modbus_id.InnerText = "Address: ";

                    XmlNode modbus_baudrate = langFileOut.CreateElement("MODBUS_BAUDRATE");
                    modbus_baudrate.InnerText = "Baudrate: ";

                    XmlNode parity = langFileOut.CreateElement("MODBUS_PARITY");
                    parity.InnerText = "Parity: ";

                    // Lookup is by element name, so the order of these children does not affect
                    // translations; VERSION being first only makes the stamp quick to find.
                    rootOut.AppendChild(version);                   
                    rootOut.AppendChild(input);
                    rootOut.AppendChild(sensor);
                    rootOut.AppendChild(sensor_model);
                    rootOut.AppendChild(numberwires);
                    rootOut.AppendChild(resistanceoffset);
                    rootOut.AppendChild(tempmax);
                    rootOut.AppendChild(output);
                    rootOut.AppendChild(currmax);
                    rootOut.AppendChild(currentOffset);
                    rootOut.AppendChild(outputInvertion);
                    rootOut.AppendChild(invert_inverted);
                    rootOut.AppendChild(invert_notinverted);
                    rootOut.AppendChild(outlimits);
                    rootOut.AppendChild(outerrors);
                    rootOut.AppendChild(device);
                    rootOut.AppendChild(timerefresh);
                    rootOut.AppendChild(descriptor);
                    rootOut.AppendChild(serialnumber);
                    rootOut.AppendChild(fw_version);
                    rootOut.AppendChild(hw_version);
                    rootOut.AppendChild(config_date);
                    rootOut.AppendChild(device_configuration);
                    rootOut.AppendChild(modbus_configuration);
                    rootOut.AppendChild(aquisition_mode);
                    rootOut.AppendChild(temp_format);
                    rootOut.AppendChild(modbus_id);
                    rootOut.AppendChild(modbus_baudrate);
                    rootOut.AppendChild(parity);
                    
                    //Grava o XML
                    langFileOut.Save(English_File_path);
                
                
            }
            catch (Exception ex)
            {
                
                // The caption names the language file that could not be built.
                MessageBox.Show(ex.Message, "Creating Report English Language File", MessageBoxButton.OK, MessageBoxImage.Warning);
            }
        }

        /// <summary>
        /// Função que cria os ficheiros de linguagem em portugues (Portugues_file), agregando todas as variáveis a ser atualizadas no relatório
        /// </summary>
        /// Cada campo terá a frase no field entrada no ficheiro de linguagem a ser utilizada em qualquer um dos relarorios
        /// Para criação dos outros ficheiros de linguagem apenas é preciso substituir as propriedades InnerText de cada field
        /// Para saber que field corresponde a que ordem, basta analisar a ordem das variáveis na estrutura de entrada
        /// do reportPDF
        public void Create_Portugese_Language()
        {
            // Same keys and structure as Create_English_Language, with Portuguese texts; a key
            // added to a report has to be added to all three builders, or that language prints an
            // empty label.
            try
            {

                // The Portuguese file is kept only when its stamp equals AssemblyVersion;
                // otherwise it is deleted and regenerated below.
                if (System.IO.File.Exists(Portugues_File_path))
                {
                    if (AssemblyVersion != Get_Version_File(Portugues_File_path)) { File.Delete(Portugues_File_path); }
                    else return;
                }



                //Cria documento de Linguagem
                XmlDocument langFileOut = new XmlDocument();

                //Cria nó do documento
                XmlNode xlangOut = langFileOut.CreateXmlDeclaration("1.0", "UTF-16", null);

                // The declaration names UTF-16, matching the other two language files.
                langFileOut.AppendChild(xlangOut);

                //Cria variáveis para gerar o XML.    
                //Nó principal
                XmlNode rootOut = langFileOut.CreateElement("ROOT");
                langFileOut.AppendChild(rootOut);

                //TRANSMITTER LANGUAGE
                //*****************************************
                XmlNode version = langFileOut.CreateElement("VERSION");
                // Stamp compared on the next construction; edits to the texts below only reach an
                // existing file once the product version changes.
                version.InnerText = AssemblyVersion;

                XmlNode input = langFileOut.CreateElement("INPUT");
                // Header texts have no trailing colon; row labels end with ": " so the value at
                // COLUN2 follows the label.
                input.InnerText = "Entrada";

                XmlNode sensor = langFileOut.CreateElement("SENSOR_TYPE");
                sensor.InnerText = "Tipo de Sensor: ";

                XmlNode sensor_model = langFileOut.CreateElement("SENSOR_MODEL");
                sensor_model.InnerText = "Modelo do Sensor: ";

                XmlNode numberwires = langFileOut.CreateElement("WIRES_NUMBER");
                numberwires.InnerText = "Número de Fios: ";

                XmlNode resistanceoffset = langFileOut.CreateElement("WIRES_RESISTANCE");
                resistanceoffset.InnerText = "Resistência dos Fios: ";

                XmlNode tempmax = langFileOut.CreateElement("INPUT_RANGE");
                tempmax.InnerText = "Gama de Entrada: ";

                XmlNode output = langFileOut.CreateElement("OUTPUT");
                output.InnerText = "Saída";

                XmlNode currmax = langFileOut.CreateElement("OUTPUT_RANGE");
                currmax.InnerText = "Gama de Saída: ";

                XmlNode currentOffset = langFileOut.CreateElement("OUTPUT_OFFSET");
                currentOffset.InnerText = "Desvio da Saída: ";

                XmlNode outputInvertion = langFileOut.CreateElement("OUTPUT_INVERSION");
                outputInvertion.InnerText = "Inversão da Saída: ";

                XmlNode invert_inverted = langFileOut.CreateElement("INVERTED");
                invert_inverted.InnerText = "Invertida";

                XmlNode invert_notinverted = langFileOut.CreateElement("NOT_INVERTED");
                invert_notinverted.InnerText = "Não Invertida";

                XmlNode outlimits = langFileOut.CreateElement("OUTPUT_LIMITS");
                outlimits.InnerText = "Limites de Saída: ";

                XmlNode outerrors = langFileOut.CreateElement("ERROR");
                outerrors.InnerText = "Sinalização Erro: ";

                XmlNode device = langFileOut.CreateElement("DEVICE");
                device.InnerText = "Dispositivo";

                XmlNode timerefresh = langFileOut.CreateElement("TIME_REFRESH");
                timerefresh.InnerText = "Período de Actualização: ";

                XmlNode descriptor = langFileOut.CreateElement("DESCRIPTOR");
                descriptor.InnerText = "Identificador: ";

                XmlNode serialnumber = langFileOut.CreateElement("SERIAL_NUMBER");
                serialnumber.InnerText = "Número de Serie: ";


                XmlNode fw_version = langFileOut.CreateElement("FW");
                fw_version.InnerText = "Versão de Firmware: ";

                XmlNode hw_version = langFileOut.CreateElement("HW");
                hw_version.InnerText = "Versão de Hardware: ";

                XmlNode config_date = langFileOut.CreateElement("CONFIG_DATE");
                config_date.InnerText = "Data de Configuração: ";
                //*****************************************

                XmlNode device_configuration = langFileOut.CreateElement("DEVICE_CONFIGURATION");
                device_configuration.InnerText = "Configurações do dispositivo";

                XmlNode modbus_configuration = langFileOut.CreateElement("MODBUS_CONFIGURATION");
                modbus_configuration.InnerText = "Configurações Modbus";

                XmlNode aquisition_mode = langFileOut.CreateElement("ACQUISITION_MODE");
                aquisition_mode.InnerText = "Modo Aquisição: ";

                XmlNode temp_format = langFileOut.CreateElement("TEMP_FORMAT");
                temp_format.InnerText = "Formato Temperatura: ";

                XmlNode modbus_id = langFileOut.CreateElement("MODBUS_ID");
                modbus_id.InnerText = "Endereço: ";

                XmlNode modbus_baudrate = langFileOut.CreateElement("MODBUS_BAUDRATE");
                modbus_baudrate.InnerText = "Baudrate: ";

                XmlNode parity = langFileOut.CreateElement("MODBUS_PARITY");
                parity.InnerText = "Paridade: ";

                // Child order mirrors the English builder; lookup is by element name, so order
                // does not change results.
                rootOut.AppendChild(version);
                rootOut.AppendChild(input);
                rootOut.AppendChild(sensor);
                rootOut.AppendChild(sensor_model);
                rootOut.AppendChild(numberwires);
                rootOut.AppendChild(resistanceoffset);
                rootOut.AppendChild(tempmax);
                rootOut.AppendChild(output);
                rootOut.AppendChild(currmax);
                rootOut.AppendChild(currentOffset);
                rootOut.AppendChild(outputInvertion);
                rootOut.AppendChild(invert_inverted);
                rootOut.AppendChild(invert_notinverted);
                rootOut.AppendChild(outlimits);
                rootOut.AppendChild(outerrors);
                rootOut.AppendChild(device);
                rootOut.AppendChild(timerefresh);
                rootOut.AppendChild(descriptor);
                rootOut.AppendChild(serialnumber);
                rootOut.AppendChild(fw_version);
                rootOut.AppendChild(hw_version);
                rootOut.AppendChild(config_date);
                rootOut.AppendChild(device_configuration);
                rootOut.AppendChild(modbus_configuration);
                rootOut.AppendChild(aquisition_mode);
                rootOut.AppendChild(temp_format);
                rootOut.AppendChild(modbus_id);
                rootOut.AppendChild(modbus_baudrate);
                rootOut.AppendChild(parity);
                
                //Grava o XML
                langFileOut.Save(Portugues_File_path);
            }
            catch (Exception ex)
            {
                
                // The caption names the Portuguese file; construction continues and any existing
                // file state is left as it is.
                MessageBox.Show(ex.Message, "Creating Report Portugese Language File", MessageBoxButton.OK, MessageBoxImage.Warning);
            }
        }

        /// <summary>
        /// Função que cria os ficheiros de linguagem em Spanish (Spanish_file), agregando todas as variáveis a ser atualizadas no relatório
        /// </summary>
        /// Cada campo terá a frase no field entrada no ficheiro de linguagem a ser utilizada em qualquer um dos relarorios
        /// Para criação dos outros ficheiros de linguagem apenas é preciso substituir as propriedades InnerText de cada field
        /// Para saber que field corresponde a que ordem, basta analisar a ordem das variáveis na estrutura de entrada
        /// do reportPDF
        public void Create_Spanish_Language()
        {
            // Same keys and structure as the other two builders, with Spanish texts; failures end
            // in one warning box.
            try
            {

                // The Spanish file is reused only when its VERSION matches AssemblyVersion;
                // otherwise it is deleted and rebuilt.
                if (System.IO.File.Exists(Spanish_File_path))
                {
                    if (AssemblyVersion != Get_Version_File(Spanish_File_path)) { File.Delete(Spanish_File_path); }
                    else return;
                }



                //Cria documento de Linguagem
                XmlDocument langFileOut = new XmlDocument();

                //Cria nó do documento
                XmlNode xlangOut = langFileOut.CreateXmlDeclaration("1.0", "UTF-16", null);

                // The declaration names UTF-16, matching the other language files.
                langFileOut.AppendChild(xlangOut);

                //Cria variáveis para gerar o XML.    
                //Nó principal
                XmlNode rootOut = langFileOut.CreateElement("ROOT");
                langFileOut.AppendChild(rootOut);

                //TRANSMITTER LANGUAGE
                //*****************************************
                XmlNode version = langFileOut.CreateElement("VERSION");
                // Version stamp read back by Get_Version_File on later runs.
                version.InnerText = AssemblyVersion;

                XmlNode input = langFileOut.CreateElement("INPUT");
                input.InnerText = "Entrada";

                XmlNode sensor = langFileOut.CreateElement("SENSOR_TYPE");
                sensor.InnerText = "Tipo del Sensor: ";

                XmlNode sensor_model = langFileOut.CreateElement("SENSOR_MODEL");
                sensor_model.InnerText = "Modelo del Sensor: ";

                XmlNode numberwires = langFileOut.CreateElement("WIRES_NUMBER");
                numberwires.InnerText = "Número de Hilos: ";

                XmlNode resistanceoffset = langFileOut.CreateElement("WIRES_RESISTANCE");
                resistanceoffset.InnerText = "Resistencia de los Hilos: ";

                XmlNode tempmax = langFileOut.CreateElement("INPUT_RANGE");
                tempmax.InnerText = "Rango de Entrada: ";

                XmlNode output = langFileOut.CreateElement("OUTPUT");
                output.InnerText = "Salida";

                XmlNode currmax = langFileOut.CreateElement("OUTPUT_RANGE");
                currmax.InnerText = "Rango de Salida: ";

                XmlNode currentOffset = langFileOut.CreateElement("OUTPUT_OFFSET");
                currentOffset.InnerText = "Offset de la Salida: ";

                XmlNode outputInvertion = langFileOut.CreateElement("OUTPUT_INVERSION");
                outputInvertion.InnerText = "Inversión de la Salida: ";

                XmlNode invert_inverted = langFileOut.CreateElement("INVERTED");
                invert_inverted.InnerText = "Invertida";

                XmlNode invert_notinverted = langFileOut.CreateElement("NOT_INVERTED");
                invert_notinverted.InnerText = "No Invertida";

                XmlNode outlimits = langFileOut.CreateElement("OUTPUT_LIMITS");
                outlimits.InnerText = "Límites de la Salida: ";

                XmlNode outerrors = langFileOut.CreateElement("ERROR");
                outerrors.InnerText = "Señalización de Error: ";

                XmlNode device = langFileOut.CreateElement("DEVICE");
                device.InnerText = "Dispositivo";

                XmlNode timerefresh = langFileOut.CreateElement("TIME_REFRESH");
                timerefresh.InnerText = "Período de Actualización: ";

                XmlNode descriptor = langFileOut.CreateElement("DESCRIPTOR");
                descriptor.InnerText = "Identificador: ";

                XmlNode serialnumber = langFileOut.CreateElement("SERIAL_NUMBER");
                serialnumber.InnerText = "Número de Serie: ";

                XmlNode fw_version = langFileOut.CreateElement("FW");
                fw_version.InnerText = "Versión del Firmware: ";

                XmlNode hw_version = langFileOut.CreateElement("HW");
                hw_version.InnerText = "Versión del Hardware: ";

                XmlNode config_date = langFileOut.CreateElement("CONFIG_DATE");
                config_date.InnerText = "Fecha de Configuración: ";
                //*****************************************

                XmlNode device_configuration = langFileOut.CreateElement("DEVICE_CONFIGURATION");
                device_configuration.InnerText = "Configuración del equipo";

                XmlNode modbus_configuration = langFileOut.CreateElement("MODBUS_CONFIGURATION");
                modbus_configuration.InnerText = "Configuración Modbus";

                XmlNode aquisition_mode = langFileOut.CreateElement("ACQUISITION_MODE");
                aquisition_mode.InnerText = "Modo de Aquisición: ";

                XmlNode temp_format = langFileOut.CreateElement("TEMP_FORMAT");
                temp_format.InnerText = "Formato Temperatura: ";

                XmlNode modbus_id = langFileOut.CreateElement("MODBUS_ID");
                modbus_id.InnerText = "Dirección: ";

                XmlNode modbus_baudrate = langFileOut.CreateElement("MODBUS_BAUDRATE");
                modbus_baudrate.InnerText = "Baudrate: ";

                XmlNode parity = langFileOut.CreateElement("MODBUS_PARITY");
                parity.InnerText = "Paridad: ";

                // Same children as the other builders; a key present in one builder but not here
                // prints as an empty label in Spanish reports.
                rootOut.AppendChild(version);
                rootOut.AppendChild(input);
                rootOut.AppendChild(sensor);
                rootOut.AppendChild(sensor_model);
                rootOut.AppendChild(numberwires);
                rootOut.AppendChild(resistanceoffset);
                rootOut.AppendChild(tempmax);
                rootOut.AppendChild(output);
                rootOut.AppendChild(currmax);
                rootOut.AppendChild(currentOffset);
                rootOut.AppendChild(outputInvertion);
                rootOut.AppendChild(invert_inverted);
                rootOut.AppendChild(invert_notinverted);
                rootOut.AppendChild(outlimits);
                rootOut.AppendChild(outerrors);
                rootOut.AppendChild(device);
                rootOut.AppendChild(timerefresh);
                rootOut.AppendChild(descriptor);
                rootOut.AppendChild(serialnumber);
                rootOut.AppendChild(fw_version);
                rootOut.AppendChild(hw_version);
                rootOut.AppendChild(config_date);
                rootOut.AppendChild(device_configuration);
                rootOut.AppendChild(modbus_configuration);
                rootOut.AppendChild(aquisition_mode);
                rootOut.AppendChild(temp_format);
                rootOut.AppendChild(modbus_id);
                rootOut.AppendChild(modbus_baudrate);
                rootOut.AppendChild(parity);
                
                //Grava o XML
                langFileOut.Save(Spanish_File_path);
            }
            catch (Exception ex)
            {                
                // The caption names the Spanish file being built.
                MessageBox.Show(ex.Message, "Creating Report Spanish Language File", MessageBoxButton.OK, MessageBoxImage.Warning);
            }
        }

        
        /// <summary>
        /// Função que procura dentro de um ficheiro de linguagem a tradução para a palavra pedida 
        /// Nota: Os ficheiros de linguagem são identificados por structures:
        /// - The struct name is the translation Name
        /// - The struct innerText is the translation value
        /// </summary>
        /// <param name="word2Translate">A palavra a ser traduzida</param>
        /// <param name="Language">A extensão do ficheiro com as linguagens</param>
        /// <returns>A frase na linguagem pedida</returns>
        public string Get_Translation_Phrase(string word2Translate, string Language)
        {
            // Default result when the key is absent or the file cannot be loaded, so a failed
            // lookup prints nothing instead of throwing.
            string var = "";

            //Caminho para os ficheiros de linguagem
            String appLanguagePath = appPath + "\\" + "Report_" + Language + ".xml";

            // Errors are shown to the user here and never propagate to the report methods.
            try
            {

                //Carregar o XML da linguagem
                XmlDocument xml_file_language = new XmlDocument();
                // The whole file is parsed again on every call, once per header and per label
                // drawn in a report.
                xml_file_language.Load(appLanguagePath);
                // For the generated files this is ROOT; only its direct children are searched, and
                // nested elements are never reached.
                XmlNode Language_root = xml_file_language.DocumentElement;

                //Efetuar a leitura da Linguagem pretendida
                foreach (XmlNode rootElem in Language_root)
                {

                    // Ordinal, case-sensitive comparison of element names; the first match wins,
                    // so a duplicated key uses its earlier entry.
                    if (rootElem.Name == word2Translate)
                    {
                        var = rootElem.InnerText;
                        break;
                    }

                }
            }
            catch (Exception ex)
            {
                
                // Load failures such as a missing file or malformed XML show the exception text
                // with the file path as caption, and the empty default is returned.
                MessageBox.Show(ex.Message, appLanguagePath, MessageBoxButton.OK, MessageBoxImage.Warning);
            }

            return var;
        }

        /// <summary>
        /// Returns the VERSION text of a language file, "NONE" when ROOT has no VERSION child, or
        /// "ERROR" when the file cannot be loaded or read. The Create_* methods rebuild a file
        /// whenever this result differs from AssemblyVersion.
        /// </summary>
        private string Get_Version_File(string filePath)
        {
            string var =  "NONE";
            try
            {
                //Carregar o XML da linguagem
                XmlDocument xml_file_language = new XmlDocument();
                xml_file_language.Load(filePath);
                // The loop below casts every child of ROOT to XmlElement, so a root holding
                // comment or text nodes throws InvalidCastException and the method returns
                // "ERROR".
                XmlElement Language_root = (XmlElement)xml_file_language.DocumentElement;

                //Efetuar a leitura da versão do ficheiro
                foreach (XmlElement rootElem in Language_root)
                {

                    // The first VERSION child supplies the stamp; later duplicates are ignored.
                    if (rootElem.Name == "VERSION")
                    {
                        var = rootElem.InnerText;
                        break;
                    }

                }

                return var;
            }catch 
            {
            
                // Catches every failure, including a missing file, malformed XML or a bad cast,
                // and reports it only through this marker.
                return "ERROR";
            }

        }
	}

}

using System;
using System.Windows;
using System.Windows.Controls;
using System.IO;



namespace THM501
{
	/// <summary>
	/// Interaction logic for THM501_Toolbar.xaml
	/// </summary>
	public partial class THM501_Toolbar : UserControl
	{
        private string IconsPath = "/images/Icons/";
        private string OpenIconFile = "Open.png";
        private string SaveIconFile = "Save.png";
        private string SaveAsIconFile = "SaveAs.png";
        private string PDFReportIconFile = "PDFReport.png";
        private string DefaultConfigurationsIconFile = "DefaultConfigurations.png";

        private THM501 Transmitter_Conf;
        public THM501Functions Functions;

        private string appPath;

        /// <summary>
        /// The Functions helper comes from the configuration page, so the toolbar follows the
        /// page's language.
        /// </summary>
        public THM501_Toolbar(THM501 Transmitter_conf)
        {
            Transmitter_Conf = Transmitter_conf;
            Functions = Transmitter_Conf.Functions;

            appPath = System.IO.Path.GetDirectoryName(System.Diagnostics.Process.GetCurrentProcess().MainModule.FileName);

            create_Control();
        }

        /// <summary>
        /// Builds the toolbar in a fixed order of buttons and separators. Set_Strings2User depends
        /// on this order by index.
        /// </summary>
        private void create_Control()
		{
			this.InitializeComponent();

            // Start Open button
			System.Windows.Controls.Button button1 = new System.Windows.Controls.Button();
            button1.Click += new RoutedEventHandler(btn_Open_Click);
           	this.Add_Toolbar_Button(button1, Functions.Get_Translation_Phrase("OPEN_CONFIG"), OpenIconFile);
            Functions.Add_ToolTip(button1, Functions.Get_Translation_Phrase("TOOLTIP_OPEN"));

			System.Windows.Controls.Separator separator1 = new System.Windows.Controls.Separator();
            this.toolBar1.Items.Add(separator1);
            // Finish Open button

            // Start Save button
			System.Windows.Controls.Button button2 = new System.Windows.Controls.Button();
			button2.Click += new RoutedEventHandler(btn_Save_Click);
			this.Add_Toolbar_Button(button2, Functions.Get_Translation_Phrase("SAVE_CONFIG"), SaveIconFile);
            Functions.Add_ToolTip(button2, Functions.Get_Translation_Phrase("TOOLTIP_SAVE"));

			System.Windows.Controls.Separator separator2 = new System.Windows.Controls.Separator();
			toolBar1.Items.Add(separator2);
            // Finish Save button

   			// Start Save as button
			System.Windows.Controls.Button button_save_as = new System.Windows.Controls.Button();
            button_save_as.Click += new RoutedEventHandler(btn_Save_As_Click);
			this.Add_Toolbar_Button(button_save_as, Functions.Get_Translation_Phrase("SAVE_CONFIG_AS"), SaveAsIconFile);
            Functions.Add_ToolTip(button_save_as, Functions.Get_Translation_Phrase("TOOLTIP_SAVE_AS"));

            System.Windows.Controls.Separator button_save_as_Separator = new System.Windows.Controls.Separator();
            toolBar1.Items.Add(button_save_as_Separator);
            // Finish Save as button

          	// Start PDF Report button
			System.Windows.Controls.Button button_PDF = new System.Windows.Controls.Button();
            button_PDF.Click += new RoutedEventHandler(btn_PDF_Click);
			this.Add_Toolbar_Button(button_PDF, Functions.Get_Translation_Phrase("BTN_PDF"), PDFReportIconFile);
            Functions.Add_ToolTip(button_PDF, Functions.Get_Translation_Phrase("TOOLTIP_PDF"));

            System.Windows.Controls.Separator button_PDF_Separator = new System.Windows.Controls.Separator();
            toolBar1.Items.Add(button_PDF_Separator);
            // Finish PDF Report button

            // Start Load Default button
            System.Windows.Controls.Button buttonLoadDef = new System.Windows.Controls.Button();
            buttonLoadDef.Click += new RoutedEventHandler(btn_Load_def_Click);
			this.Add_Toolbar_Button(buttonLoadDef, Functions.Get_Translation_Phrase("BTN_LOAD_DEF"), DefaultConfigurationsIconFile);
            Functions.Add_ToolTip(buttonLoadDef, Functions.Get_Translation_Phrase("TOOLTIP_LOAD_DEFAULT"));
            // Finish Load Default button
        }

        private void btn_PDF_Click(Object sender, RoutedEventArgs e)
        {
            Transmitter_Conf.createPDF();
        }

		// Open configuration file
		private void btn_Open_Click(Object sender, RoutedEventArgs e)
        {
            Transmitter_Conf.OpenConfiguration();
        }

		// Save configuration file
		private void btn_Save_Click(Object sender, RoutedEventArgs e)
        {
            Transmitter_Conf.Save_Configuration();
        }

		// Save configurations file as
		private void btn_Save_As_Click(Object sender, RoutedEventArgs e)
        {
            Transmitter_Conf.SaveAs_Configuration();
        }

		// Load Default: the page asks for confirmation and writes the device's default passwords
		private void btn_Load_def_Click(Object sender, RoutedEventArgs e)
        {
            Transmitter_Conf.Load_DefaultSettings();
        }

        private void Add_Toolbar_Button(System.Windows.Controls.Button btn, string Message, string Image_file)
        {
            System.Windows.Controls.DockPanel dpanel = new DockPanel();
            System.Windows.Controls.Image image = new System.Windows.Controls.Image();
            image.Width = 20;
            image.Height = 20;
            // A missing icon leaves the 20x20 image empty; the button still gets its text.
            if (File.Exists(appPath + IconsPath + Image_file))
            {
                image.Source = Functions.LoadImageFromFile(appPath + IconsPath + Image_file);
            }
            image.SetValue(DockPanel.DockProperty, Dock.Top);
            dpanel.Children.Add(image);

            System.Windows.Controls.TextBlock texto = new System.Windows.Controls.TextBlock();
            texto.MinWidth = 60;
            texto.TextAlignment = TextAlignment.Center;
            texto.SetValue(DockPanel.DockProperty, Dock.Bottom);
            texto.Text = Message;
            texto.FontSize = 12;
            dpanel.Children.Add(texto);
            btn.Content = dpanel;

            toolBar1.Items.Add(btn);

        }

        /// <summary>
        /// Re-applies translated text and tooltips to the existing buttons in place. The buttons
        /// sit at the even indexes 0 to 8, each but the last followed by a separator.
        /// </summary>
        public void Set_Strings2User()
        {
            Set_Button_Strings(0, "OPEN_CONFIG", "TOOLTIP_OPEN");
            Set_Button_Strings(2, "SAVE_CONFIG", "TOOLTIP_SAVE");
            Set_Button_Strings(4, "SAVE_CONFIG_AS", "TOOLTIP_SAVE_AS");
            Set_Button_Strings(6, "BTN_PDF", "TOOLTIP_PDF");
            Set_Button_Strings(8, "BTN_LOAD_DEF", "TOOLTIP_LOAD_DEFAULT");
        }

        private void Set_Button_Strings(int index, string textKey, string tooltipKey)
        {
            System.Windows.Controls.Button toolbarButton = (System.Windows.Controls.Button)toolBar1.Items[index];
            DockPanel dpanel = (DockPanel)toolbarButton.Content;
            // Children[1] is the TextBlock because Add_Toolbar_Button adds the image first.
            System.Windows.Controls.TextBlock texto = (System.Windows.Controls.TextBlock)dpanel.Children[1];
            texto.Text = Functions.Get_Translation_Phrase(textKey);
            Functions.Add_ToolTip(toolbarButton, Functions.Get_Translation_Phrase(tooltipKey));
        }
  }
}

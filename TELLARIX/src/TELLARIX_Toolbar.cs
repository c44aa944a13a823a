/*
 * Builds a WPF toolbar of eight buttons (open, save, save as, read, write, PDF report, load
 * defaults, and the advanced/basic toggle) and forwards each click to a method on the TELLARIX
 * page it was built for. Every button but the last is followed by a separator, so the buttons sit
 * at even item indexes 0 to 14. Each button's content is a DockPanel holding a 20x20 icon and a
 * TextBlock label. Set_Strings2User later reaches the labels through that fixed layout to apply
 * translated text again, so create_Control, Add_Toolbar_Button and Set_Strings2User must keep the
 * same order and structure.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.IO;



namespace TELLARIX
{
	/// <summary>
	/// Interaction logic for TELLARIX_Toolbar.xaml
	/// </summary>
	public partial class TELLARIX_Toolbar : UserControl
	{
        /// <summary>
        /// The icon file names below are joined to appPath and this folder, e.g. appPath +
        /// "/images/Icons/" + "Open.png"; only file names are stored, not full paths.
        /// </summary>
        private string IconsPath = "/images/Icons/";
        private string OpenIconFile = "Open.png";
        private string SaveIconFile = "Save.png";
        private string SaveAsIconFile = "SaveAs.png";                
        private string SendConfigurationIconFile = "SendConfiguration.png";
        private string ReadConfigurationIconFile = "ReadConfiguration.png";        
        private string PDFReportIconFile = "PDFReport.png";
        private string DefaultConfigurationsIconFile = "DefaultConfigurations.png";
        private string AdvancedConfigurationsIconFile = "AdvancedConfigurations.png";

        /// <summary>
        /// The page that the click handlers call into; its AdvancedOptions flag also decides which
        /// label the last button shows.
        /// </summary>
        private TELLARIX Transmitter_Conf;
        /// <summary>
        /// Taken from the page and used for every translated label, every tooltip and loading icon
        /// images, so it must be set before create_Control runs.
        /// </summary>
        public TELLARIX_Functions Functions;

        private string appPath;

        public TELLARIX_Toolbar(TELLARIX Beltara_conf, Device_Models Model)
        {
            Transmitter_Conf = Beltara_conf;
            Functions = Transmitter_Conf.Functions;
            
            // The folder of the running executable, so icons are found the same way whatever the
            // current working folder is.
            appPath = System.IO.Path.GetDirectoryName(System.Diagnostics.Process.GetCurrentProcess().MainModule.FileName);
            
            // Runs after both fields above are set, because building the buttons reads Functions
            // for every label and tooltip.
            create_Control();
        }

        private void create_Control()
		{
			// Creates toolBar1 from the XAML; it must come before any Items.Add below.
			this.InitializeComponent();

            // Start Open button
			System.Windows.Controls.Button button1 = new System.Windows.Controls.Button();
            button1.Click += new RoutedEventHandler(btn_Open_Click);            
           	this.Add_Toolbar_Button(button1, Functions.Get_Translation_Phrase("OPEN_CONFIG"), OpenIconFile);
            Functions.Add_ToolTip(button1, Functions.Get_Translation_Phrase("TOOLTIP_OPEN"));            

			// Each separator shifts the next button's index by two. Adding or removing any item
			// here moves every later index that Set_Strings2User hard-codes.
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

			// Start Read Configuration button
			System.Windows.Controls.Button button_Read = new System.Windows.Controls.Button();
            button_Read.Click += new RoutedEventHandler(btn_Read_Config_Click);
			this.Add_Toolbar_Button(button_Read, Functions.Get_Translation_Phrase("BTN_READ"), ReadConfigurationIconFile);
            Functions.Add_ToolTip(button_Read, Functions.Get_Translation_Phrase("TOOLTIP_READ"));

			System.Windows.Controls.Separator button_Read_Separator = new System.Windows.Controls.Separator();
			toolBar1.Items.Add(button_Read_Separator);
			// Finish Read Configuration button
			
            // Start Write Configuration button
			System.Windows.Controls.Button button_Write = new System.Windows.Controls.Button();
            button_Write.Click += new RoutedEventHandler(btn_Write_Config_Click);
          	this.Add_Toolbar_Button(button_Write, Functions.Get_Translation_Phrase("BTN_WRITE"), SendConfigurationIconFile);
            Functions.Add_ToolTip(button_Write, Functions.Get_Translation_Phrase("TOOLTIP_WRITE"));
          	
          	System.Windows.Controls.Separator button_Write_Separator = new System.Windows.Controls.Separator();
			toolBar1.Items.Add(button_Write_Separator);
           	// Finish Write Configuration button
          	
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

            System.Windows.Controls.Separator Separ3 = new System.Windows.Controls.Separator();
            toolBar1.Items.Add(Separ3);
            // Finish Load Default button

			// Start Advanced Configuration button
			System.Windows.Controls.Button buttonAvancadas = new System.Windows.Controls.Button();
            buttonAvancadas.Click += new RoutedEventHandler(btn_Avancadas_Click);
			// The last button gets no separator, so it lands at index 14. Its first label is
			// always BTN_ADVANCED_OPTIONS whatever the page's flag is; only Set_Strings2User makes
			// the label match AdvancedOptions.
			this.Add_Toolbar_Button(buttonAvancadas,Functions.Get_Translation_Phrase("BTN_ADVANCED_OPTIONS"), AdvancedConfigurationsIconFile);
            Functions.Add_ToolTip(buttonAvancadas, Functions.Get_Translation_Phrase("TOOLTIP_AVANCADAS"));
            // Finish Advanced Configuration button
        }

		private void btn_Avancadas_Click(object sender, RoutedEventArgs e)
		{
			// The mode is toggled first, so Set_Strings2User reads the new AdvancedOptions value
			// and relabels the toggle to match.
			Transmitter_Conf.HideShowAdvancedOptions();
            Set_Strings2User();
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
        		
		// Load Default
		private void btn_Load_def_Click(Object sender, RoutedEventArgs e)
        {
            // On NO_ERROR the configuration is read back at once, so the page shows the values now
            // in the device. Any other return value leads to the message box.
            if (Transmitter_Conf.Load_Default_Settings() == Func_Return.NO_ERROR)
            {
                Transmitter_Conf.Read_Configuration();
            }
            else
            {                
                // Any failure of Load_Default_Settings shows the translated communication error
                // text, with the load default phrase as the title.
                System.Windows.MessageBox.Show(Functions.Get_Translation_Phrase("COMUNICATION_ERROR"),
                    Functions.Get_Translation_Phrase("LOAD_DEFAULT"), MessageBoxButton.OK, MessageBoxImage.Exclamation);
            }
        }

        // Write Configuration
        private void btn_Write_Config_Click(Object sender, RoutedEventArgs e)
        {
            Transmitter_Conf.Write_Configuration();
        }

		// Read Configuration
		private void btn_Read_Config_Click(Object sender, RoutedEventArgs e)
        {
            Transmitter_Conf.Read_Configuration();
        }

        /// <summary>
        /// Wraps an icon and a caption in a DockPanel, sets it as the button's content and appends
        /// the button to the toolbar, so items keep the order in which they are added.
        /// </summary>
        private void Add_Toolbar_Button(System.Windows.Controls.Button btn, string Message, string Image_file)
        {
            System.Windows.Controls.DockPanel dpanel = new DockPanel();
            System.Windows.Controls.Image image = new System.Windows.Controls.Image();
            image.Width = 20;
            image.Height = 20;
            // If the icon file is missing, the image keeps its 20x20 size but shows nothing, and
            // the button still gets its text.
            if (File.Exists(appPath + IconsPath + Image_file))
            {
                image.Source = Functions.LoadImageFromFile(appPath + IconsPath + Image_file);
            }
            image.SetValue(DockPanel.DockProperty, Dock.Top);
            // The image is added before the text, which makes the TextBlock Children[1];
            // Set_Strings2User relies on that position.
            dpanel.Children.Add(image);

            System.Windows.Controls.TextBlock texto = new System.Windows.Controls.TextBlock();
            texto.MinWidth = 60;
            texto.TextAlignment = TextAlignment.Center;
            texto.SetValue(DockPanel.DockProperty, Dock.Bottom);
            texto.Text = Message;
            texto.FontSize = 12;
            dpanel.Children.Add(texto);
            // Set_Strings2User later casts Content back to DockPanel, so the content must stay a
            // DockPanel.
            btn.Content = dpanel;
                      
            toolBar1.Items.Add(btn);

        }
        
        /// <summary>
        /// Re-applies translated labels and tooltips to the buttons already on the toolbar instead
        /// of rebuilding it. Each block casts the item at an even index to Button, its Content to
        /// DockPanel and Children[1] to TextBlock, so a change in layout makes these casts throw.
        /// </summary>
        public void Set_Strings2User()
        {
            // Tooltips here are set directly as strings on each button.
            ItemCollection myItemCollection = toolBar1.Items;
            System.Windows.Controls.Button toolbarButton = new System.Windows.Controls.Button();
            DockPanel dpanel = new DockPanel();
            System.Windows.Controls.TextBlock texto = new System.Windows.Controls.TextBlock();
            // Index 0 is the open button; the later blocks step by two over the separators.
            toolbarButton = (System.Windows.Controls.Button)myItemCollection[0];
            dpanel = (DockPanel)toolbarButton.Content;
            UIElementCollection collection = dpanel.Children;
            texto = (System.Windows.Controls.TextBlock)(collection)[1];
            texto.Text = Functions.Get_Translation_Phrase("OPEN_CONFIG");
            toolbarButton.ToolTip = Functions.Get_Translation_Phrase("TOOLTIP_OPEN");

            toolbarButton = (System.Windows.Controls.Button)myItemCollection[2];
            dpanel = (DockPanel)toolbarButton.Content;            
            collection = dpanel.Children;
            texto = (System.Windows.Controls.TextBlock)(collection)[1];
            texto.Text = Functions.Get_Translation_Phrase("SAVE_CONFIG");
            toolbarButton.ToolTip = Functions.Get_Translation_Phrase("TOOLTIP_SAVE");

            toolbarButton = (System.Windows.Controls.Button)myItemCollection[4];
            dpanel = (DockPanel)toolbarButton.Content;
            collection = dpanel.Children;
            texto = (System.Windows.Controls.TextBlock)(collection)[1];
            texto.Text = Functions.Get_Translation_Phrase("SAVE_CONFIG_AS");
            toolbarButton.ToolTip = Functions.Get_Translation_Phrase("TOOLTIP_SAVE_AS");

            toolbarButton = (System.Windows.Controls.Button)myItemCollection[6];
            dpanel = (DockPanel)toolbarButton.Content;
            collection = dpanel.Children;
            texto = (System.Windows.Controls.TextBlock)(collection)[1];
            texto.Text = Functions.Get_Translation_Phrase("BTN_READ");
            toolbarButton.ToolTip = Functions.Get_Translation_Phrase("TOOLTIP_READ");

            toolbarButton = (System.Windows.Controls.Button)myItemCollection[8];
            dpanel = (DockPanel)toolbarButton.Content;
            collection = dpanel.Children;
            texto = (System.Windows.Controls.TextBlock)(collection)[1];
            texto.Text = Functions.Get_Translation_Phrase("BTN_WRITE");
            toolbarButton.ToolTip = Functions.Get_Translation_Phrase("TOOLTIP_WRITE");

            toolbarButton = (System.Windows.Controls.Button)myItemCollection[10];
            dpanel = (DockPanel)toolbarButton.Content;
            collection = dpanel.Children;
            texto = (System.Windows.Controls.TextBlock)(collection)[1];
            texto.Text = Functions.Get_Translation_Phrase("BTN_PDF");
            toolbarButton.ToolTip = Functions.Get_Translation_Phrase("TOOLTIP_PDF");

            toolbarButton = (System.Windows.Controls.Button)myItemCollection[12];
            dpanel = (DockPanel)toolbarButton.Content;
            collection = dpanel.Children;
            texto = (System.Windows.Controls.TextBlock)(collection)[1];
            texto.Text = Functions.Get_Translation_Phrase("BTN_LOAD_DEF");
            toolbarButton.ToolTip = Functions.Get_Translation_Phrase("TOOLTIP_LOAD_DEFAULT");
            
            // Index 14 is the advanced/basic toggle, the eighth and last button (no calibration
            // button here).
            toolbarButton = (System.Windows.Controls.Button)myItemCollection[14];
            dpanel = (DockPanel)toolbarButton.Content;
            collection = dpanel.Children;
            texto = (System.Windows.Controls.TextBlock)(collection)[1];
            // The toggle names the mode it switches to: in advanced mode it shows the basic label
            // and tooltip, otherwise the advanced ones.
            if (Transmitter_Conf.AdvancedOptions)
            {
                texto.Text = Functions.Get_Translation_Phrase("BTN_BASIC_OPTIONS");
                toolbarButton.ToolTip = Functions.Get_Translation_Phrase("TOOLTIP_BASIC_OPTIONS");
            }
            else
            {
                texto.Text = Functions.Get_Translation_Phrase("BTN_ADVANCED_OPTIONS");
                toolbarButton.ToolTip = Functions.Get_Translation_Phrase("TOOLTIP_AVANCADAS");
            }
        }
  }
}

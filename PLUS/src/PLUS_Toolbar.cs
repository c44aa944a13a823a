using System;
using System.Windows;
using System.Windows.Controls;
using System.IO;

namespace PLUS
{
	/// <summary>
	/// Interaction logic for PLUS_Toolbar.xaml
	/// </summary>
	public partial class PLUS_Toolbar : UserControl
	{
        private string IconsPath = "/images/Icons/";
        private string SendConfigurationIconFile = "SendConfiguration.png";
        private string ReadConfigurationIconFile = "ReadConfiguration.png";
        private string AdvancedConfigurationsIconFile = "AdvancedConfigurations.png";

        private PLUS Transmitter_Conf;
        public PLUS_Functions Functions;

        private string appPath;

        /// <summary>
        /// The Functions helper comes from the page and must be set before create_Control, which
        /// uses it for every label and tooltip.
        /// </summary>
        public PLUS_Toolbar(PLUS conf)
        {
            Transmitter_Conf = conf;
            Functions = Transmitter_Conf.Functions;

            // This is the folder of the running executable, so icons resolve the same way
            // whatever the working folder is.
            appPath = System.IO.Path.GetDirectoryName(System.Diagnostics.Process.GetCurrentProcess().MainModule.FileName);

            create_Control();
        }

        /// <summary>
        /// Builds the toolbar: Read all, Write all, Advanced options, each followed by a
        /// separator but the last. Set_Strings2User depends on this order by index.
        /// </summary>
        private void create_Control()
		{
			this.InitializeComponent();

			// Start Read Configuration button
			System.Windows.Controls.Button button_Read = new System.Windows.Controls.Button();
            button_Read.Click += new RoutedEventHandler(btn_Read_Config_Click);
			this.Add_Toolbar_Button(button_Read, Functions.Get_Translation_Phrase("BTN_READ"), ReadConfigurationIconFile);
            Functions.Add_ToolTip(button_Read, Functions.Get_Translation_Phrase("TOOLTIP_READ_BUTTON"));

			System.Windows.Controls.Separator button_Read_Separator = new System.Windows.Controls.Separator();
			toolBar1.Items.Add(button_Read_Separator);
			// Finish Read Configuration button

            // Start Write Configuration button
			System.Windows.Controls.Button button_Write = new System.Windows.Controls.Button();
            button_Write.Click += new RoutedEventHandler(btn_Write_Config_Click);
          	this.Add_Toolbar_Button(button_Write, Functions.Get_Translation_Phrase("BTN_WRITE"), SendConfigurationIconFile);
            Functions.Add_ToolTip(button_Write, Functions.Get_Translation_Phrase("TOOLTIP_WRITE_BUTTON"));

          	System.Windows.Controls.Separator button_Write_Separator = new System.Windows.Controls.Separator();
			toolBar1.Items.Add(button_Write_Separator);
           	// Finish Write Configuration button

			// Start Advanced Configuration button
			System.Windows.Controls.Button buttonAvancadas = new System.Windows.Controls.Button();
            buttonAvancadas.Click += new RoutedEventHandler(btn_Avancadas_Click);
			this.Add_Toolbar_Button(buttonAvancadas, Functions.Get_Translation_Phrase("BTN_ADVANCED_OPTIONS"), AdvancedConfigurationsIconFile);
            // Finish Advanced Configuration button
        }

		private void btn_Avancadas_Click(object sender, RoutedEventArgs e)
		{
			// The labels are refreshed after the mode switch so the button text matches the new
			// AdvancedOptions state.
			Transmitter_Conf.HideShowAdvancedOptions();
            Set_Strings2User();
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

        private void Add_Toolbar_Button(System.Windows.Controls.Button btn, string Message, string Image_file)
        {
            System.Windows.Controls.DockPanel dpanel = new DockPanel();
            System.Windows.Controls.Image image = new System.Windows.Controls.Image();
            image.Width = 20;
            image.Height = 20;
            // If the file is missing, the image keeps its size but shows nothing, and the button
            // still gets its text.
            if (File.Exists(appPath + IconsPath + Image_file))
            {
                image.Source = Functions.LoadImageFromFile(appPath + IconsPath + Image_file);
            }
            // The image is docked at the top and the text at the bottom, so the icon sits above
            // its label.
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

        // Sets the text of the button at index; Children[1] is its TextBlock
        private void Set_Button_Text(int index, string Message, string ToolTip)
        {
            System.Windows.Controls.Button toolbarButton = (System.Windows.Controls.Button)toolBar1.Items[index];
            DockPanel dpanel = (DockPanel)toolbarButton.Content;
            ((System.Windows.Controls.TextBlock)dpanel.Children[1]).Text = Message;
            if (ToolTip != null)
                Functions.Add_ToolTip(toolbarButton, ToolTip);
        }

        /// <summary>
        /// Re-applies translated text and tooltips to the existing buttons in place, without
        /// rebuilding the toolbar. Buttons sit at indexes 0, 2 and 4.
        /// </summary>
        public void Set_Strings2User()
        {
            Set_Button_Text(0, Functions.Get_Translation_Phrase("BTN_READ"), Functions.Get_Translation_Phrase("TOOLTIP_READ_BUTTON"));
            Set_Button_Text(2, Functions.Get_Translation_Phrase("BTN_WRITE"), Functions.Get_Translation_Phrase("TOOLTIP_WRITE_BUTTON"));
            // The label names the mode the button switches to, not the current one.
            Set_Button_Text(4, Functions.Get_Translation_Phrase(Transmitter_Conf.AdvancedOptions ? "BTN_BASIC_OPTIONS" : "BTN_ADVANCED_OPTIONS"), null);
        }
  }
}

using System;
using System.Windows;
using System.Windows.Controls;
using System.IO;

namespace WIRELESS_SERIAL
{
    /// <summary>
    /// Interaction logic for WIRELESS_SERIAL_Toolbar.xaml
    /// </summary>
    public partial class WIRELESS_SERIAL_Toolbar : UserControl
    {
        private string IconsPath = "/images/Icons/";
        private string SendConfigurationIconFile = "SendConfiguration.png";
        private string ReadConfigurationIconFile = "ReadConfiguration.png";

        private WIRELESS_SERIAL Wireless_Conf;
        public WIRELESS_SERIAL_Functions Functions;

        private string appPath;

        /// <summary>
        /// The Functions helper comes from the configuration object and must be set before
        /// create_Control, which uses it for every label.
        /// </summary>
        public WIRELESS_SERIAL_Toolbar(WIRELESS_SERIAL conf)
        {
            Wireless_Conf = conf;
            Functions = Wireless_Conf.Functions;

            appPath = System.IO.Path.GetDirectoryName(System.Diagnostics.Process.GetCurrentProcess().MainModule.FileName);

            create_Control();
        }

        /// <summary>
        /// Builds the toolbar: Read, separator, Write. Set_Strings2User depends on this order by
        /// index.
        /// </summary>
        private void create_Control()
        {
            this.InitializeComponent();

            // Start Read Configuration button
            System.Windows.Controls.Button button_Read = new System.Windows.Controls.Button();
            button_Read.Click += new RoutedEventHandler(btn_Read_Config_Click);
            this.Add_Toolbar_Button(button_Read, Functions.Get_Translation_Phrase("BTN_READ"), ReadConfigurationIconFile);

            System.Windows.Controls.Separator button_Read_Separator = new System.Windows.Controls.Separator();
            toolBar1.Items.Add(button_Read_Separator);
            // Finish Read Configuration button

            // Start Write Configuration button
            System.Windows.Controls.Button button_Write = new System.Windows.Controls.Button();
            button_Write.Click += new RoutedEventHandler(btn_Write_Config_Click);
            this.Add_Toolbar_Button(button_Write, Functions.Get_Translation_Phrase("BTN_WRITE"), SendConfigurationIconFile);
            // Finish Write Configuration button
        }

        // Write Configuration
        private void btn_Write_Config_Click(Object sender, RoutedEventArgs e)
        {
            Wireless_Conf.Write_Configuration();
        }

        // Read Configuration
        private void btn_Read_Config_Click(Object sender, RoutedEventArgs e)
        {
            Wireless_Conf.Read_Configuration();
        }

        private void Add_Toolbar_Button(System.Windows.Controls.Button btn, string Message, string Image_file)
        {
            System.Windows.Controls.DockPanel dpanel = new DockPanel();
            System.Windows.Controls.Image image = new System.Windows.Controls.Image();
            image.Width = 20;
            image.Height = 20;
            // Without the icon file the image keeps its size but shows nothing.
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
        /// Re-applies translated text to the existing buttons in place: Read at index 0, Write at
        /// index 2.
        /// </summary>
        public void Set_Strings2User()
        {
            ItemCollection myItemCollection = toolBar1.Items;
            System.Windows.Controls.Button toolbarButton = (System.Windows.Controls.Button)myItemCollection[0];
            DockPanel dpanel = (DockPanel)toolbarButton.Content;
            // Children[1] is the TextBlock: Add_Toolbar_Button adds the image first.
            System.Windows.Controls.TextBlock texto = (System.Windows.Controls.TextBlock)dpanel.Children[1];
            texto.Text = Functions.Get_Translation_Phrase("BTN_READ");

            toolbarButton = (System.Windows.Controls.Button)myItemCollection[2];
            dpanel = (DockPanel)toolbarButton.Content;
            texto = (System.Windows.Controls.TextBlock)dpanel.Children[1];
            texto.Text = Functions.Get_Translation_Phrase("BTN_WRITE");
        }
  }
}

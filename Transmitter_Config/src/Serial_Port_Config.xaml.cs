using System.Windows;

namespace Transmitter_Config
{
    /// <summary>
    /// The serial port dialog: MainWindow puts the My_Serial_Port_conf control into
    /// windowsFormsHost1.
    /// </summary>
    public partial class Serial_Port_Config : Window
    {
        public Serial_Port_Config()
        {
            InitializeComponent();
        }
    }
}

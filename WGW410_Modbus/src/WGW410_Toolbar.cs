using System.Windows.Controls;

namespace WGW410_Modbus
{
    /// <summary>
    /// Interaction logic for WGW410_Toolbar.xaml. The WGW410 page runs its own connect, write and
    /// logging controls, so its toolbar holds no buttons; MainWindow shows and hides it with
    /// the page.
    /// </summary>
    public partial class WGW410_Toolbar : UserControl
    {
        private WGW410 Transmitter_Conf;

        public WGW410_Toolbar(WGW410 Gateway_conf)
        {
            Transmitter_Conf = Gateway_conf;
            this.InitializeComponent();
        }
    }
}

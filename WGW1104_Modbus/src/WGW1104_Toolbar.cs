using System.Windows.Controls;

namespace WGW1104_Modbus
{
    /// <summary>
    /// Interaction logic for WGW1104_Toolbar.xaml. The WGW1104 page runs its own connect, write and
    /// logging controls, so its toolbar holds no buttons; MainWindow shows and hides it with
    /// the page.
    /// </summary>
    public partial class WGW1104_Toolbar : UserControl
    {
        private WGW1104 Transmitter_Conf;

        public WGW1104_Toolbar(WGW1104 Gateway_conf)
        {
            Transmitter_Conf = Gateway_conf;
            this.InitializeComponent();
        }
    }
}

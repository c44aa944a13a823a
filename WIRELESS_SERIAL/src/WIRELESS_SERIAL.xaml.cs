using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Threading;
using My_Serial_Port;

namespace WIRELESS_SERIAL
{
    /// <summary>
    /// Interaction logic for WIRELESS_SERIAL.xaml: the serial radio modem's settings
    /// </summary>
    public partial class WIRELESS_SERIAL : UserControl
    {
        #region Variables

        /// <summary>
        /// Contains all the radio modem procedures
        /// </summary>
        public WIRELESS_SERIAL_Functions Functions = new WIRELESS_SERIAL_Functions();

        // The page's own model. The device says which radio it is; that model is kept in
        // DeviceModel and chooses the channel table.
        private Device_Models WorkingModel;
        private Device_Models DeviceModel = Device_Models.NONE;

        // Baud rates the device can encode, in the order of its codes 1 to 7.
        private int[] Baudrates = { 4800, 9600, 14400, 19200, 38400, 57600, 115200 };
        private System.IO.Ports.Parity[] Parities = { System.IO.Ports.Parity.None, System.IO.Ports.Parity.Even, System.IO.Ports.Parity.Odd };
        private System.IO.Ports.StopBits[] Stop_Bits = { System.IO.Ports.StopBits.One, System.IO.Ports.StopBits.Two };
        // Rates to connect with: the settings file's 1200 and the rates the radio can be set to.
        private int[] PortBaudrates = { 1200, 4800, 9600, 14400, 19200, 38400, 57600, 115200 };

        // Language key of the text shown in the status line, so a language change can relabel it.
        private string str_PgBar = "NOT_CONNECTED";

        private static Action EmptyDelegate = delegate () { };

        #endregion

        #region Constructor

        public WIRELESS_SERIAL(Device_Models workingModel)
        {
            InitializeComponent();
            WorkingModel = workingModel;

            foreach (int baud in Baudrates)
                cmbBox_Baudrate.Items.Add(baud.ToString());
            foreach (int baud in PortBaudrates)
                cmbBox_PortBaudrate.Items.Add(baud.ToString());
            foreach (System.IO.Ports.Parity parity in Parities)
            {
                cmbBox_Parity.Items.Add(parity.ToString());
                cmbBox_PortParity.Items.Add(parity.ToString());
            }
            cmbBox_StopBits.Items.Add("1");
            cmbBox_StopBits.Items.Add("2");
            // 9600 is the code the device gets for a baud rate it cannot encode.
            cmbBox_Baudrate.SelectedIndex = 1;
            cmbBox_Parity.SelectedIndex = 0;
            cmbBox_StopBits.SelectedIndex = 0;

            // Items are relabelled in place by Set_Strings2User: 0 gateway, 1 repeater.
            cmbBox_Profile.Items.Add(Functions.Get_Translation_Phrase("GATEWAY"));
            cmbBox_Profile.Items.Add(Functions.Get_Translation_Phrase("REPEATER"));
            cmbBox_Profile.SelectedIndex = 0;

            Load_Channels(DeviceModel);
        }

        private void grid_control_Loaded(object sender, RoutedEventArgs e)
        {
            Set_Strings2User();
        }

        /// <summary>
        /// Fills the channel list with the model's channel range, keeping the selected channel
        /// when it is still in range.
        /// </summary>
        private void Load_Channels(Device_Models model)
        {
            object selected = cmbBox_Channel.SelectedItem;
            cmbBox_Channel.Items.Clear();
            for (int ch = Functions.getMinimumWirelessChannel(model); ch <= Functions.getMaximumWirelessChannel(model); ch++)
                cmbBox_Channel.Items.Add(ch.ToString());
            cmbBox_Channel.SelectedItem = selected;
            if (cmbBox_Channel.SelectedIndex == -1)
                cmbBox_Channel.SelectedIndex = 0;
        }
        #endregion

        #region Read_Write

        /// <summary>
        /// Enters configuration mode and reads every setting from the device
        /// </summary>
        /// <returns>
        /// NO_ERROR if every setting was read
        /// DEVICE_NOT_FOUND if the device did not enter configuration mode or gave no model
        /// COMM_ERROR if a setting could not be read
        /// </returns>
        public Func_Return Read_Configuration()
        {
            Func_Return returnValue = Func_Return.NO_ERROR;
            SetControlInactive();

            if (!Enter_Configuration())
            {
                SetControlActive();
                return Func_Return.DEVICE_NOT_FOUND;
            }

            try
            {
                Show_Progress("READING_DEVICE_MODEL");
                DeviceModel = Functions.getDeviceModel();
                lbl_Model_Value.Content = Model_Name(DeviceModel);
                if (DeviceModel == Device_Models.NONE)
                {
                    returnValue = Func_Return.DEVICE_NOT_FOUND;
                }
                else
                {
                    Load_Channels(DeviceModel);

                    Show_Progress("READING_WIRELESS_NET_ID");
                    txtBox_NetID.Text = Functions.getWirelessNetworkID().ToString();

                    Show_Progress("READING_WIRELESS_ID");
                    ushort channel = Functions.getWirelessChannel();
                    cmbBox_Channel.SelectedItem = channel.ToString();
                    // A channel outside the model's range (0xffff when no answer came) is a
                    // failed read.
                    if (cmbBox_Channel.SelectedItem == null || cmbBox_Channel.SelectedItem.ToString() != channel.ToString())
                        returnValue = Func_Return.COMM_ERROR;

                    Show_Progress("READING_FW_VERSION");
                    WIRELESS_SERIAL_Functions.FWVersionStruct fw = Functions.getFW_Version();

                    Show_Progress("READING_HW_VERSION");
                    WIRELESS_SERIAL_Functions.HWVersionStruct hw = Functions.getHW_Version();

                    Show_Progress("READING_DEVICE_PROFILE");
                    WIRELESS_SERIAL_Functions.deviceProfile profile = Functions.getDeviceOperationMode();
                    if (profile == WIRELESS_SERIAL_Functions.deviceProfile.gateway)
                        cmbBox_Profile.SelectedIndex = 0;
                    else if (profile == WIRELESS_SERIAL_Functions.deviceProfile.repeater)
                        cmbBox_Profile.SelectedIndex = 1;
                    else
                    {
                        cmbBox_Profile.SelectedIndex = -1;
                        returnValue = Func_Return.COMM_ERROR;
                    }

                    Show_Progress("READING_SERIAL_CONF");
                    WIRELESS_SERIAL_Functions.SerialConfigStruct serialConf = Functions.getSerialPortConfig();
                    if (serialConf.status)
                    {
                        cmbBox_Baudrate.SelectedIndex = Array.IndexOf(Baudrates, serialConf.Baudrate);
                        cmbBox_Parity.SelectedIndex = Array.IndexOf(Parities, serialConf.parity);
                        cmbBox_StopBits.SelectedIndex = Array.IndexOf(Stop_Bits, serialConf.stopBits);
                    }
                    else
                        returnValue = Func_Return.COMM_ERROR;

                    Show_Progress("READING_SERIAL_NUMBER");
                    uint serialNumber = Functions.getSerialNumber();

                    lbl_Versions.Content = "SN: " + serialNumber.ToString() + "   FW: " + fw.Major.ToString() + "." + fw.Minor.ToString() + "." + fw.Revision.ToString() + "   HW: " + hw.Major.ToString() + "." + hw.Minor.ToString();
                }
            }
            catch
            {
                returnValue = Func_Return.EXCEPTION;
            }

            Exit_Configuration();

            if (returnValue == Func_Return.NO_ERROR)
                Show_Progress("READ_DEVICE_SUCCESSFULY");
            else
            {
                Show_Progress("READ_DEVICE_FAIL");
                MessageBox.Show(Functions.Get_Translation_Phrase("READ_DEVICE_FAIL_MSG"), Functions.Get_Translation_Phrase("READ_DEVICE_FAIL"), MessageBoxButton.OK, MessageBoxImage.Exclamation);
            }
            SetControlActive();
            return returnValue;
        }

        /// <summary>
        /// Enters configuration mode and writes profile, channel, network ID and serial interface
        /// to the device, in that order. It stops at the first step the device does not accept.
        /// </summary>
        /// <returns>
        /// NO_ERROR if every setting was written
        /// DEVICE_NOT_FOUND if the device did not enter configuration mode or gave no model
        /// COMM_ERROR if a setting was not accepted
        /// </returns>
        public Func_Return Write_Configuration()
        {
            // The network ID must be bigger than 0 and lower than 4294967296. Nothing is sent
            // otherwise.
            ulong netID;
            if (!UInt64.TryParse(txtBox_NetID.Text, out netID) || netID == 0 || netID > WIRELESS_SERIAL_Functions.MAX_UINT32)
            {
                MessageBox.Show(Functions.Get_Translation_Phrase("WN_NETWORK_ID_INVALID"), Functions.Get_Translation_Phrase("WRITE_HEADER"), MessageBoxButton.OK, MessageBoxImage.Exclamation);
                return Func_Return.EXCEPTION;
            }

            Func_Return returnValue = Func_Return.COMM_ERROR;
            SetControlInactive();

            if (!Enter_Configuration())
            {
                SetControlActive();
                return Func_Return.DEVICE_NOT_FOUND;
            }

            try
            {
                // The channel tables depend on the radio, so the model is asked first.
                Show_Progress("READING_DEVICE_MODEL");
                DeviceModel = Functions.getDeviceModel();
                lbl_Model_Value.Content = Model_Name(DeviceModel);
                if (DeviceModel == Device_Models.NONE)
                {
                    returnValue = Func_Return.DEVICE_NOT_FOUND;
                }
                else
                {
                    WIRELESS_SERIAL_Functions.deviceProfile profile = WIRELESS_SERIAL_Functions.deviceProfile.none;
                    if (cmbBox_Profile.SelectedIndex == 0)
                        profile = WIRELESS_SERIAL_Functions.deviceProfile.gateway;
                    else if (cmbBox_Profile.SelectedIndex == 1)
                        profile = WIRELESS_SERIAL_Functions.deviceProfile.repeater;

                    WIRELESS_SERIAL_Functions.SerialConfigStruct serialConf = new WIRELESS_SERIAL_Functions.SerialConfigStruct();
                    serialConf.Baudrate = Baudrates[cmbBox_Baudrate.SelectedIndex];
                    serialConf.parity = Parities[cmbBox_Parity.SelectedIndex];
                    serialConf.stopBits = Stop_Bits[cmbBox_StopBits.SelectedIndex];

                    Show_Progress("WRITING_DEVICE_PROFILE");
                    if (Functions.setRemoteDeviceOperationMode(profile))
                    {
                        Show_Progress("WRITING_CHANNEL");
                        // The channel tables run 1, 2, 3 ..., so the channel shown is also the
                        // 1-based table index setWirelessNetworkChannel takes.
                        if (Functions.setWirelessNetworkChannel(Convert.ToUInt16(cmbBox_Channel.SelectedItem.ToString()), DeviceModel))
                        {
                            Show_Progress("WRITING_NETWORK_ID");
                            if (Functions.setWirelessNetworkID((uint)netID))
                            {
                                Show_Progress("WRITING_SERIAL_INTERFACE");
                                if (Functions.setSerialPortConfig(serialConf))
                                    returnValue = Func_Return.NO_ERROR;
                            }
                        }
                    }
                }
            }
            catch
            {
                returnValue = Func_Return.EXCEPTION;
            }

            Exit_Configuration();

            if (returnValue == Func_Return.NO_ERROR)
                Show_Progress("WRITINGSUCESS");
            else
            {
                Show_Progress("WRITINGERROR");
                MessageBox.Show(Functions.Get_Translation_Phrase("WRITE_DEVICE_FAIL_MSG"), Functions.Get_Translation_Phrase("WRITE_HEADER"), MessageBoxButton.OK, MessageBoxImage.Exclamation);
            }
            SetControlActive();
            return returnValue;
        }

        /// <summary>
        /// Puts the device in configuration mode with the port, baud rate and parity of the
        /// connection group. The serial interface group is only what Write sends.
        /// </summary>
        private bool Enter_Configuration()
        {
            if (cmbBox_PortName.SelectedItem != null
                && Functions.Enter_Configuration_Mode(cmbBox_PortName.SelectedItem.ToString(), Convert.ToInt32(cmbBox_PortBaudrate.SelectedItem), cmbBox_PortParity.SelectedItem.ToString()))
            {
                Show_Progress("CONNECTED_IN_CONFIGURATION");
                return true;
            }
            Show_Progress("NOT_CONNECTED");
            MessageBox.Show(Functions.Get_Translation_Phrase("ENTER_CONFIGURATION_FAIL"), Functions.Get_Translation_Phrase("ENTER_CONFIGURATION_HEADER"), MessageBoxButton.OK, MessageBoxImage.Exclamation);
            return false;
        }

        private void Exit_Configuration()
        {
            if (!Functions.ExitConfigurationMode())
                MessageBox.Show(Functions.Get_Translation_Phrase("EXIT_CONFIG_FAIL_MESSAGE"), Functions.Get_Translation_Phrase("ENTER_CONFIGURATION_HEADER"), MessageBoxButton.OK, MessageBoxImage.Exclamation);
        }

        private string Model_Name(Device_Models model)
        {
            if (model == Device_Models.WIRELESS_SERIAL_868 || model == Device_Models.WIRELESS_SERIAL_915)
                return Functions.Get_Translation_Phrase(model.ToString());
            return Functions.Get_Translation_Phrase("UNKNOW_MODEL");
        }
        #endregion

        #region ControlActivity

        /// <summary>
        /// Shows the text of a language key in the status line and repaints at once, since the
        /// device calls block the UI thread.
        /// </summary>
        private void Show_Progress(string key)
        {
            str_PgBar = key;
            lbl_Status.Content = Functions.Get_Translation_Phrase(key);
            Refresh();
        }

        private void SetControlInactive()
        {
            Mouse.OverrideCursor = Cursors.Wait;
            grid_control.IsEnabled = false;
            Refresh();
        }

        private void SetControlActive()
        {
            Mouse.OverrideCursor = null;
            grid_control.IsEnabled = true;
            Refresh();
        }

        private void Refresh()
        {
            // Render priority lets the pending layout and drawing run before the next blocking
            // device call.
            this.Dispatcher.Invoke(DispatcherPriority.Render, EmptyDelegate);
        }
        #endregion

        #region Events

        private void Grid_IsVisibleChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            if (this.Visibility == Visibility.Visible)
            {
                Functions.Copy_Serial_Settings();
                // The connection starts from the saved port and the settings file's baud rate
                // and parity, which Copy_Serial_Settings has just copied there.
                My_Serial_Port_conf.Serial_Settings s = new My_Serial_Port_conf().Read_Settings_File();
                Refresh_Ports(s.Name);
                cmbBox_PortBaudrate.SelectedItem = s.Baudrate.ToString();
                cmbBox_PortParity.SelectedItem = Enum.Parse(typeof(System.IO.Ports.Parity), s.Parity, true).ToString();
            }
        }

        private void btn_RefreshPorts_Click(object sender, RoutedEventArgs e)
        {
            Refresh_Ports(cmbBox_PortName.SelectedItem);
        }

        /// <summary>
        /// Lists the serial ports, selecting the given one, or the first when it is not there.
        /// </summary>
        private void Refresh_Ports(object selected)
        {
            cmbBox_PortName.Items.Clear();
            foreach (string port in System.IO.Ports.SerialPort.GetPortNames())
                cmbBox_PortName.Items.Add(port);
            cmbBox_PortName.SelectedItem = selected;
            if (cmbBox_PortName.SelectedIndex < 0 && cmbBox_PortName.Items.Count > 0)
                cmbBox_PortName.SelectedIndex = 0;
        }
        #endregion

        #region User_Interface

        /// <summary>
        /// Set the language selected to translation database
        /// </summary>
        public void Set_Language(string Language)
        {
            Functions.Set_Language_Selected(Language);
        }

        public void Set_Strings2User()
        {
            lbl_Model.Content = Functions.Get_Translation_Phrase("MODEL");
            lbl_Model_Value.Content = Model_Name(DeviceModel);
            grpBox_Wireless.Header = Functions.Get_Translation_Phrase("WIRELESS_INTERFACE");
            lbl_Channel.Content = Functions.Get_Translation_Phrase("WIRELESS_CHANNEL");
            lbl_NetID.Content = Functions.Get_Translation_Phrase("WN_NETWORK_ID");
            grpBox_Serial.Header = Functions.Get_Translation_Phrase("SERIAL_INTERFACE");
            lbl_Baudrate.Content = Functions.Get_Translation_Phrase("BAUDRATE");
            lbl_Parity.Content = Functions.Get_Translation_Phrase("PARITY");
            lbl_StopBits.Content = Functions.Get_Translation_Phrase("STOP_BITS");
            grpBox_Connection.Header = Functions.Get_Translation_Phrase("SERIAL_CONFIG");
            lbl_PortName.Content = Functions.Get_Translation_Phrase("SERIAL_PORT_NAME");
            lbl_PortBaudrate.Content = Functions.Get_Translation_Phrase("BAUDRATE");
            lbl_PortParity.Content = Functions.Get_Translation_Phrase("PARITY");
            btn_RefreshPorts.Content = Functions.Get_Translation_Phrase("REFRESH_SERIAL_PORTS");
            grpBox_Profile.Header = Functions.Get_Translation_Phrase("DEVICE_PROFILE");
            lbl_Status.Content = Functions.Get_Translation_Phrase(str_PgBar);

            int index = cmbBox_Profile.SelectedIndex;
            cmbBox_Profile.Items[0] = Functions.Get_Translation_Phrase("GATEWAY");
            cmbBox_Profile.Items[1] = Functions.Get_Translation_Phrase("REPEATER");
            cmbBox_Profile.SelectedIndex = index;
        }
        #endregion
    }
}

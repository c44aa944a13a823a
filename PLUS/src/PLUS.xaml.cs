/*
 * Serial-port configuration page for the PLUS family of wireless devices. Connecting enters
 * configuration mode through PLUS_Functions and reads the device model. Substrings of the model's
 * enum name then decide which groups and how many inputs are shown, the channel list and some
 * captions. Each settings group has a Read_ method and, except the info group, a Write_ method
 * that moves values between its controls and the device. Read_Configuration and
 * Write_Configuration run those of the visible groups, and the per-group buttons run one. Writers
 * add one translated result line per setting to a shared list, shown in one message box.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Ports;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace PLUS
{
    /// <summary>
    /// Interaction logic for PLUS: the page of the PLUS wireless family. It enters configuration
    /// mode, reads the device model, and shows the groups of settings that kind of device has,
    /// each read and written through the PLUS_Functions member that does it.
    /// </summary>
    public partial class PLUS : System.Windows.Controls.UserControl
    {
        /// <summary>
        /// Whether the production and test group is shown
        /// </summary>
        public bool AdvancedOptions = false;
        //Path string
        private string appPath;
        //Path for the product images
        private string ProdutcsPath = @"/images/Products/";

        /// <summary>
        /// Contains all PLUS procedures
        /// </summary>
        public PLUS_Functions Functions = new PLUS_Functions();

        /// <summary>
        /// Page model (PLUS or DUOS) and the model the connected device reported
        /// </summary>
        private Device_Models WorkingModel;
        /// <summary>
        /// Is UNKNOW_MODEL whenever the page is not connected. Model_Has treats the unknown model
        /// as having every feature, so before connecting all groups are shown, though disabled.
        /// </summary>
        private PLUS_Models DeviceModel = PLUS_Models.UNKNOW_MODEL;
        /// <summary>
        /// Set and cleared only in btn_Connect_Click. Read_Configuration and Write_Configuration
        /// refuse to run while it is false, and Show_Groups enables the groups from it.
        /// </summary>
        private bool Connected = false;

        // Port speeds offered to enter configuration mode
        private int[] PortBaudrates = { 1200, 2400, 4800, 9600, 19200, 38400, 57600, 115200 };
        // Limits of the communication period, in seconds
        private const int REFRESH_TIME_MIN = 1;
        /// <summary>
        /// 43200 seconds is 12 hours, and it fits in the ushort that Write_Transmitter parses into.
        /// </summary>
        private const int REFRESH_TIME_MAX = 43200;
        // Polls what the sniffer receives while it is on
        private System.Windows.Forms.Timer tmrSniffer = new System.Windows.Forms.Timer() { Interval = 500 };

        // Creates a new instance for the given model and shows the product image
        public PLUS(Device_Models workingModel)
        {
            // Only used here, to name the product image file.
            WorkingModel = workingModel;
            // The handler is attached once. The timer itself is started and stopped by the sniffer
            // buttons and stopped when leaving configuration mode.
            tmrSniffer.Tick += new EventHandler(tmrSniffer_Tick);

            // Folder of the running executable; the product image path is appended to it.
            appPath = System.IO.Path.GetDirectoryName(System.Diagnostics.Process.GetCurrentProcess().MainModule.FileName);
            InitializeComponent();

            try
            {
                // The image is named after the page model, images/Products/PLUS.png or DUOS.png.
                if (File.Exists(appPath + ProdutcsPath + this.WorkingModel + ".png"))
                {
                    // Any failure loading the image is swallowed, and the page then shows without
                    // a picture.
                    imageProd.Source = Functions.LoadImageFromFile(appPath + ProdutcsPath + this.WorkingModel + ".png");
                }
            }
            catch { }
        }

        /// <summary>
        /// Fills the lists and the captions once the page is loaded
        /// </summary>
        private void grpBox_configuration_Loaded(object sender, RoutedEventArgs e)
        {
            // Any exception while filling the lists is swallowed, which can leave later lists
            // empty.
            try
            {
                Refresh_Ports();
                foreach (int baud in PortBaudrates)
                    cmbBaudrate.Items.Add(baud.ToString());
                // The items are strings, so the selection must also be a string to match.
                cmbBaudrate.SelectedItem = "115200";
                cmbParity.Items.Add(Parity.None.ToString());
                cmbParity.Items.Add(Parity.Even.ToString());
                cmbParity.Items.Add(Parity.Odd.ToString());
                cmbParity.SelectedIndex = 0;

                // Index 0 of BaudRatesAvailable is no rate; the others are what the gateway takes.
                for (int i = 1; i < Functions.BaudRatesAvailable.Length; i++)
                    cmbMBBaudrate.Items.Add(Functions.BaudRatesAvailable[i].ToString());
                // The Modbus parity and stop-bit items are the enum names. Read_Modbus selects
                // them by the strings the device read returns, and Write_Modbus sends the selected
                // text back.
                cmbMBParity.Items.Add(Parity.None.ToString());
                cmbMBParity.Items.Add(Parity.Even.ToString());
                cmbMBParity.Items.Add(Parity.Odd.ToString());
                cmbMBStopBits.Items.Add(StopBits.One.ToString());
                cmbMBStopBits.Items.Add(StopBits.Two.ToString());

                // The enum values themselves are added, not their names, so btn_Prod_Model_Click
                // can cast SelectedItem back to PLUS_Models. UNKNOW_MODEL cannot be chosen.
                foreach (PLUS_Models model in Enum.GetValues(typeof(PLUS_Models)))
                {
                    if (model != PLUS_Models.UNKNOW_MODEL)
                        cmbProdModel.Items.Add(model);
                }

                // Runs with DeviceModel unknown and Connected false, so the channel list uses the
                // 868 table and every group is shown but disabled.
                Fill_Channels();
                Set_Strings2User();
                Show_Groups();
                txtStatus.Text = Functions.Get_Translation_Phrase("START_CONNECTION");
            }
            catch { }
        }

        /// <summary>
        /// The handler also runs when the page is hidden; the Visibility check limits the copy to
        /// the case where it is shown.
        /// </summary>
        private void Grid_IsVisibleChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            try
            {
                // Serial settings are copied each time this page becomes visible, as the sibling
                // pages do.
                if (this.Visibility == System.Windows.Visibility.Visible)
                {
                    Functions.Copy_Serial_Settings();
                }
            }
            catch { }
        }

        /// <summary>
        /// Sets the language chnaged
        /// </summary>
        public void Set_Language(string Language)
        {
            // Only the selection is passed on. No caption on this page changes until
            // Set_Strings2User runs.
            Functions.Set_Language_Selected(Language);
        }

        #region Connection

        /// <summary>
        /// Keeps the previous port selected if it is still listed, and otherwise selects the first
        /// port. With no ports at all, nothing is selected and connecting then fails on the null
        /// check.
        /// </summary>
        private void Refresh_Ports()
        {
            object selected = cmbPortName.SelectedItem;
            cmbPortName.Items.Clear();
            foreach (string port in SerialPort.GetPortNames())
                cmbPortName.Items.Add(port);
            // Setting a port that is no longer in the list leaves SelectedIndex at -1, which the
            // next line handles.
            cmbPortName.SelectedItem = selected;
            if (cmbPortName.SelectedIndex < 0 && cmbPortName.Items.Count > 0)
                cmbPortName.SelectedIndex = 0;
        }

        private void btn_Rescan_Click(object sender, RoutedEventArgs e)
        {
            Refresh_Ports();
        }

        /// <summary>
        /// Enters configuration mode and reads the model, or leaves configuration mode when
        /// connected.
        /// </summary>
        private void btn_Connect_Click(object sender, RoutedEventArgs e)
        {
            // Every early return below clears the cursor before its message box, and the normal
            // path clears it after the try.
            Mouse.OverrideCursor = Cursors.Wait;
            try
            {
                if (!Connected)
                {
                    txtStatus.Text = Functions.Get_Translation_Phrase("STATUS_CONNECTING");
                    // A null port short-circuits before Enter_Configuration_Mode is called. The
                    // baud rate is a string such as "115200" converted to int, and parity is
                    // passed as its name, such as "None".
                    if (cmbPortName.SelectedItem == null
                        || !Functions.Enter_Configuration_Mode(cmbPortName.SelectedItem.ToString(), Convert.ToInt32(cmbBaudrate.SelectedItem), cmbParity.SelectedItem.ToString()))
                    {
                        txtStatus.Text = Functions.Get_Translation_Phrase("CONNECTED_CONFIG_NOK");
                        Mouse.OverrideCursor = null;
                        MessageBox.Show(Functions.Get_Translation_Phrase("READ_DEVICE_FAIL_MSG"), Functions.Get_Translation_Phrase("ENTER_CONFIGURATION_FAIL"), MessageBoxButton.OK, MessageBoxImage.Exclamation);
                        return;
                    }
                    // Connected must be set before Show_Groups, which enables the groups from it,
                    // and before Read_Configuration, which refuses to run otherwise.
                    Connected = true;
                    // This model drives everything after it: channel table, visible groups and
                    // input counts, and captions.
                    DeviceModel = Functions.readDeviceModel();
                    // The enum name is the language key of the model's caption. Line breaks are
                    // removed to keep it on one line in the text box.
                    txtModel.Text = Functions.Get_Translation_Phrase(DeviceModel.ToString()).Replace("\n", "");
                    // Channels and groups must be set up before Read_Configuration. Read_Wireless
                    // selects into the refilled channel list, and only visible groups are read.
                    Fill_Channels();
                    Show_Groups();
                    Set_Strings2User();
                    txtStatus.Text = Functions.Get_Translation_Phrase("CONNECTED_CONFIG_SUCCESSFULY");
                    Read_Configuration();
                }
                else
                {
                    // If leaving fails, the page stays connected and nothing else changes.
                    if (!Functions.ExitConfigurationMode())
                    {
                        Mouse.OverrideCursor = null;
                        MessageBox.Show(Functions.Get_Translation_Phrase("EXIT_CONFIG_FAIL_MESSAGE"), Functions.Get_Translation_Phrase("EXIT_CONFIG_FAIL"), MessageBoxButton.OK, MessageBoxImage.Exclamation);
                        return;
                    }
                    Connected = false;
                    // Stops the sniffer timer so it does not keep polling after configuration mode
                    // ends.
                    tmrSniffer.Stop();
                    // Going back to the unknown model makes Show_Groups show every group again,
                    // all disabled.
                    DeviceModel = PLUS_Models.UNKNOW_MODEL;
                    txtModel.Text = "";
                    Show_Groups();
                    Set_Strings2User();
                    txtStatus.Text = Functions.Get_Translation_Phrase("NOT_CONNECTED");
                }
            }
            catch { }
            // Reached after both success and a swallowed exception, so the wait cursor never stays
            // set.
            Mouse.OverrideCursor = null;
        }

        // Model kinds, told by the model names
        private bool Is_Gateway()
        {
            // Exactly these four models count as gateways; the unknown model does not.
            return DeviceModel == PLUS_Models.GATEWAY_868MHZ || DeviceModel == PLUS_Models.GATEWAY_24GHZ
                || DeviceModel == PLUS_Models.PLUS_GATEWAY_ANALOG || DeviceModel == PLUS_Models.PLUS_GATEWAY_ANALOG_915MHZ;
        }

        /// <summary>
        /// Matches a substring of the enum name. For example, PLUS_TWP2AI_868MHZ contains "AI" and
        /// "2AI" but not "UT". The unknown model matches any part.
        /// </summary>
        private bool Model_Has(string part)
        {
            // An unknown model shows every group.
            return DeviceModel == PLUS_Models.UNKNOW_MODEL || DeviceModel.ToString().Contains(part);
        }

        /// <summary>
        /// Unknown matches "1AI" first, so before connecting only one analog input is shown. Models
        /// without "1AI" or "2AI", such as PLUS4AI, get 4.
        /// </summary>
        private int Analog_Inputs()
        {
            if (Model_Has("1AI")) return 1;
            if (Model_Has("2AI")) return 2;
            return 4;
        }

        /// <summary>
        /// The unknown model is excluded on purpose, so it gets 1. Only names containing "2UT",
        /// such as PLUS_TWP2UT_868MHZ, get 2.
        /// </summary>
        private int Sensor_Inputs()
        {
            return Model_Has("2UT") && DeviceModel != PLUS_Models.UNKNOW_MODEL ? 2 : 1;
        }

        /// <summary>
        /// Works like Analog_Inputs: the unknown model gives 1, names with "2DI" give 2, and the
        /// rest give 4.
        /// </summary>
        private int Digital_Inputs()
        {
            if (Model_Has("1DI")) return 1;
            if (Model_Has("2DI")) return 2;
            return 4;
        }

        /// <summary>
        /// Shows the groups of the connected kind of device; nothing but the connection is usable
        /// outside configuration mode.
        /// </summary>
        private void Show_Groups()
        {
            // A repeater or end device counts as a transmitter. The unknown model counts as both,
            // so the Modbus and transmitter groups show together. For GATEWAY_24GHZ, only the
            // Modbus group appears beside info and wireless.
            bool gateway = Is_Gateway();
            bool transmitter = !gateway || DeviceModel == PLUS_Models.UNKNOW_MODEL;
            // The info, wireless, sniffer and production groups are never hidden here.
            grp_Modbus.Visibility = (gateway || DeviceModel == PLUS_Models.UNKNOW_MODEL) ? Visibility.Visible : Visibility.Collapsed;
            grp_Transmitter.Visibility = grp_Outputs.Visibility = transmitter ? Visibility.Visible : Visibility.Collapsed;
            grp_Analog.Visibility = (transmitter && Model_Has("AI")) ? Visibility.Visible : Visibility.Collapsed;
            grp_Sensor.Visibility = (transmitter && Model_Has("UT")) ? Visibility.Visible : Visibility.Collapsed;
            grp_DigitalInputs.Visibility = (transmitter && Model_Has("DI")) ? Visibility.Visible : Visibility.Collapsed;

            // Per-input controls follow the counts. For example, 2 analog inputs show controls 1
            // and 2 and hide 3 and 4.
            int analogs = Analog_Inputs();
            lblAnalog2.Visibility = cmbAnalog2.Visibility = analogs >= 2 ? Visibility.Visible : Visibility.Collapsed;
            lblAnalog3.Visibility = cmbAnalog3.Visibility = lblAnalog4.Visibility = cmbAnalog4.Visibility = analogs >= 4 ? Visibility.Visible : Visibility.Collapsed;
            lblSensor2.Visibility = cmbSensor2.Visibility = lblExtTemp2.Visibility = txtExtTemp2.Visibility = Sensor_Inputs() == 2 ? Visibility.Visible : Visibility.Collapsed;
            int digitals = Digital_Inputs();
            lblDI2.Visibility = cmbDI2.Visibility = lblCounter2.Visibility = txtCounter2.Visibility = digitals >= 2 ? Visibility.Visible : Visibility.Collapsed;
            lblDI3.Visibility = cmbDI3.Visibility = lblDI4.Visibility = cmbDI4.Visibility = digitals >= 4 ? Visibility.Visible : Visibility.Collapsed;

            // Every group is enabled or disabled together from Connected, so nothing but the
            // connection controls can be used outside configuration mode.
            grp_Info.IsEnabled = grp_Wireless.IsEnabled = grp_Modbus.IsEnabled = grp_Transmitter.IsEnabled = grp_Analog.IsEnabled
                = grp_Outputs.IsEnabled = grp_Sensor.IsEnabled = grp_DigitalInputs.IsEnabled = grp_Sniffer.IsEnabled = grp_Production.IsEnabled = Connected;
        }

        /// <summary>
        /// Channels are numbered from 1; the 915 MHz band has its own, longer table.
        /// </summary>
        private void Fill_Channels()
        {
            // Any model with "915" in its name uses the 915 MHz table length. All others,
            // including the unknown model, use the 868 table length.
            int count = DeviceModel.ToString().Contains("915") ? Functions.RF_CHANNELS_915MHz.Length : Functions.RF_CHANNELS_868HP.Length;
            cmbChannel.Items.Clear();
            // Item i - 1 holds channel i. Read_Wireless selects channel - 1, and Write_Wireless
            // sends SelectedIndex + 1.
            for (int i = 1; i <= count; i++)
                cmbChannel.Items.Add(i.ToString());
        }

        #endregion

        #region Read and write all

        /// <summary>
        /// Reads every group the connected device shows; true when all of them were read.
        /// </summary>
        public bool Read_Configuration()
        {
            // Info and wireless are read always, and the other groups only when visible. &= still
            // calls every reader after a failure, so one failed group does not stop the rest.
            if (!Connected)
            {
                txtStatus.Text = Functions.Get_Translation_Phrase("START_CONNECTION");
                return false;
            }
            Mouse.OverrideCursor = Cursors.Wait;
            txtStatus.Text = Functions.Get_Translation_Phrase("READING_DEVICE");
            bool ok = Read_Info();
            ok &= Read_Wireless();
            if (grp_Modbus.Visibility == Visibility.Visible) ok &= Read_Modbus();
            if (grp_Transmitter.Visibility == Visibility.Visible) ok &= Read_Transmitter();
            if (grp_Analog.Visibility == Visibility.Visible) ok &= Read_Analog();
            if (grp_Outputs.Visibility == Visibility.Visible) ok &= Read_Outputs();
            if (grp_Sensor.Visibility == Visibility.Visible) ok &= Read_Sensor();
            if (grp_DigitalInputs.Visibility == Visibility.Visible) ok &= Read_DI();
            txtStatus.Text = Functions.Get_Translation_Phrase(ok ? "READ_DEVICE_SUCCESSFULY" : "READ_DEVICE_FAIL");
            Mouse.OverrideCursor = null;
            return ok;
        }

        /// <summary>
        /// Writes every group the connected device shows and lists each setting's result.
        /// </summary>
        public bool Write_Configuration()
        {
            if (!Connected)
            {
                txtStatus.Text = Functions.Get_Translation_Phrase("START_CONNECTION");
                return false;
            }
            // One list collects the result lines of all writers, in call order, for the single
            // message box.
            List<string> results = new List<string>();
            Mouse.OverrideCursor = Cursors.Wait;
            txtStatus.Text = Functions.Get_Translation_Phrase("WRITING_DEVICE");
            // Starts with wireless because the info group has nothing to write.
            bool ok = Write_Wireless(results);
            if (grp_Modbus.Visibility == Visibility.Visible) ok &= Write_Modbus(results);
            if (grp_Transmitter.Visibility == Visibility.Visible) ok &= Write_Transmitter(results);
            if (grp_Analog.Visibility == Visibility.Visible) ok &= Write_Analog(results);
            if (grp_Outputs.Visibility == Visibility.Visible) ok &= Write_Outputs(results);
            if (grp_Sensor.Visibility == Visibility.Visible) ok &= Write_Sensor(results);
            if (grp_DigitalInputs.Visibility == Visibility.Visible) ok &= Write_DI(results);
            Show_Write_Results(ok, results);
            return ok;
        }

        /// <summary>
        /// Joins the lines with "\r" into one box. The box shows a warning icon if any setting
        /// failed.
        /// </summary>
        private void Show_Write_Results(bool ok, List<string> results)
        {
            Mouse.OverrideCursor = null;
            txtStatus.Text = Functions.Get_Translation_Phrase(ok ? "STATUS_WRITTING_SUCCESSFULLY" : "WRITINGERROR");
            MessageBox.Show(string.Join("\r", results.ToArray()), Functions.Get_Translation_Phrase("WRITE_HEADER"), MessageBoxButton.OK,
                ok ? MessageBoxImage.Information : MessageBoxImage.Exclamation);
        }

        // Adds the OK or the error text of one setting and passes its result on
        private bool Result(List<string> results, bool ok, string okKey, string errorKey)
        {
            results.Add(Functions.Get_Translation_Phrase(ok ? okKey : errorKey));
            return ok;
        }

        // Selects index in a list, leaving it as it was when the index is not there
        private static void Select(ComboBox cmb, int index)
        {
            // Out-of-range indices, such as -1 from a failed read or an unexpected device value,
            // are ignored, so the list keeps what it showed before.
            if (index >= 0 && index < cmb.Items.Count)
                cmb.SelectedIndex = index;
        }

        #endregion

        #region Groups

        // Serial number, versions, supply and internal temperature
        private bool Read_Info()
        {
            // Success depends only on the firmware version string not being empty. The other
            // values are shown as returned.
            uint serial = Functions.getSerialNumber();
            string fw = Functions.getFWVersion();
            txtSerialNumber.Text = serial.ToString();
            txtFWVersion.Text = fw;
            txtHWVersion.Text = Functions.getHWVersion();
            txtPowerVoltage.Text = Functions.getPowervoltage().ToString() + " " + Functions.Get_Translation_Phrase("VOLTS_UNIT");
            txtInternalTemp.Text = Functions.getInternalTemperature().ToString() + " " + Functions.Get_Translation_Phrase("TEMP_UNIT");
            return fw != "";
        }

        private bool Read_Wireless()
        {
            uint id = Functions.getWirelessNetworkID();
            ushort channel = Functions.getWirelessChannel();
            // 0xFFFF is taken as a failed read; in that case the network ID box is left unchanged.
            if (channel == 0xFFFF)
                return false;
            txtNetworkID.Text = id.ToString();
            // Band models answer their channel's code; the others the channel number itself.
            int number = Functions.convertRFChannel2WirelessID(channel, DeviceModel);
            // Channel 5 with no band code gives number 0xFFFF, so the raw 5 is used and index 4
            // (item "5") is selected.
            Select(cmbChannel, (number != 0xFFFF ? number : channel) - 1);
            return true;
        }

        private bool Write_Wireless(List<string> results)
        {
            uint id;
            // An unparsable ID shows a warning and adds one failure line. The channel is then not
            // written either.
            if (!uint.TryParse(txtNetworkID.Text, out id))
            {
                MessageBox.Show(Functions.Get_Translation_Phrase("WIRELESS_ADDRESS_INVALID"), Functions.Get_Translation_Phrase("WRONG_PARAMETERS"), MessageBoxButton.OK, MessageBoxImage.Exclamation);
                return Result(results, false, "WN_WRITING_OK", "WN_WRITING_ERROR");
            }
            bool ok = Result(results, Functions.writeWirelessNetworkID(id), "WN_WRITING_OK", "WN_WRITING_ERROR");
            // SelectedIndex + 1 is the channel number, so with nothing selected, 0 is sent. The
            // model is passed so the function can map the number for band models.
            ok &= Result(results, Functions.writeWirelessNetworkChannel_v2((ushort)(cmbChannel.SelectedIndex + 1), DeviceModel), "WNCH_WRITING_OK", "WNCH_WRITING_ERROR");
            return ok;
        }

        // Gateway Modbus slave settings (version 2: with stop bits)
        private bool Read_Modbus()
        {
            // A baud rate of 0 is taken as a failed read, and the controls keep their values.
            PLUS_Functions.modbusConfigStruct mb = Functions.readModbusConfigurations_V2();
            if (mb.Baudrate == 0)
                return false;
            txtMBAddress.Text = mb.Address.ToString();
            cmbMBBaudrate.SelectedItem = mb.Baudrate.ToString();
            cmbMBParity.SelectedItem = mb.parity;
            cmbMBStopBits.SelectedItem = mb.StopBits;
            return true;
        }

        private bool Write_Modbus(List<string> results)
        {
            PLUS_Functions.modbusConfigStruct mb = new PLUS_Functions.modbusConfigStruct();
            int address;
            // 1 to 247 is the Modbus slave address range. If the address is invalid or any list
            // has no selection, nothing is written and one failure line is added.
            bool ok = int.TryParse(txtMBAddress.Text, out address) && address >= 1 && address <= 247
                && cmbMBBaudrate.SelectedItem != null && cmbMBParity.SelectedItem != null && cmbMBStopBits.SelectedItem != null;
            if (ok)
            {
                mb.Address = address;
                mb.Baudrate = Convert.ToInt32(cmbMBBaudrate.SelectedItem);
                mb.parity = cmbMBParity.SelectedItem.ToString();
                mb.StopBits = cmbMBStopBits.SelectedItem.ToString();
                ok = Functions.writeModbusConfigurations_V2(mb);
            }
            return Result(results, ok, "WRITINGSUCESS", "MODBUS_WRITING_ERROR");
        }

        // Operation mode, gateway Modbus index, communication period and description
        private bool Read_Transmitter()
        {
            // All three values are read before any is checked, and each is checked separately
            // below.
            ushort mode = Functions.getRemoteDeviceOperationMode();
            ushort index = Functions.getModbusIndex();
            ushort refresh = Functions.getRefreshTime();
            string description = txtDescription.Text;
            // The current text is passed by ref, and the string that comes back is shown with
            // trailing whitespace trimmed.
            bool ok = Functions.readTransmitterDescriptionString(ref description);
            // Operation mode 1 is the first item (end device), 2 the second (repeater).
            Select(cmbOperationMode, mode - 1);
            // Index 0 and refresh 0xFFFF are treated as failed reads. The boxes keep their old
            // text, and the method returns false.
            if (index != 0) txtModbusIndex.Text = index.ToString();
            if (refresh != 0xFFFF) txtRefreshTime.Text = refresh.ToString();
            txtDescription.Text = description.TrimEnd();
            return ok && mode != 0 && index != 0 && refresh != 0xFFFF;
        }

        private bool Write_Transmitter(List<string> results)
        {
            ushort refresh;
            uint index;
            // The refresh time must be 1 to 43200 and the index at least 1. For example, "0" or
            // "50000" seconds is rejected, and then none of the four settings is written.
            if (!ushort.TryParse(txtRefreshTime.Text, out refresh) || refresh < REFRESH_TIME_MIN || refresh > REFRESH_TIME_MAX
                || !uint.TryParse(txtModbusIndex.Text, out index) || index < 1)
            {
                MessageBox.Show(Functions.Get_Translation_Phrase("SETTINGS_REVIEW"), Functions.Get_Translation_Phrase("WRONG_PARAMETERS"), MessageBoxButton.OK, MessageBoxImage.Exclamation);
                return Result(results, false, "REFRESH_TIME_WRITING_OK", "REFRESH_TIME_WRITING_ERROR");
            }
            // Index 1 is repeater; any other index, including -1, is written as end device.
            remoteDeviceOperationMode mode = cmbOperationMode.SelectedIndex == 1 ? remoteDeviceOperationMode.AS_REPEATER : remoteDeviceOperationMode.AS_DEVICE;
            bool ok = Result(results, Functions.setRemoteDeviceOperationMode(mode), "RD_OPERATION_WRITING_OK", "RD_OPERATION_WRITING_ERROR");
            // getModbusIndex shows the device's zero-based index from 1, so it goes back less one.
            ok &= Result(results, Functions.setModbusIndex(index - 1), "MODBUS_INDEX_WRITING_OK", "MODBUS_INDEX_WRITING_ERROR");
            ok &= Result(results, Functions.setRefreshTime(refresh), "REFRESH_TIME_WRITING_OK", "REFRESH_TIME_WRITING_ERROR");
            ok &= Result(results, Functions.writeTransmitterDescriptionString(txtDescription.Text), "WRITING_TRANSMITTER_DESCRIPTION_OK", "WRITING_TRANSMITTER_DESCRIPTION_ERROR");
            return ok;
        }

        /// <summary>
        /// Index i is analog input i. Analog_Inputs decides how many of these are used.
        /// </summary>
        private ComboBox[] Analog_Combos()
        {
            return new ComboBox[] { cmbAnalog1, cmbAnalog2, cmbAnalog3, cmbAnalog4 };
        }

        // Analog input modes and present values (inputs 0 to 3) and the power warm-up time
        private bool Read_Analog()
        {
            bool ok = true;
            ComboBox[] combos = Analog_Combos();
            string values = "";
            // Inputs are numbered from 0. A negative mode marks a failure, and Select ignores it.
            // The values are joined as "v0 | v1" for two inputs.
            for (int i = 0; i < Analog_Inputs(); i++)
            {
                int mode = Functions.getAnalogInputMode((uint)i);
                ok &= mode >= 0;
                Select(combos[i], mode);
                values += (i > 0 ? " | " : "") + Functions.getAnalogInputValue((uint)i);
            }
            txtAnalogValues.Text = values;
            // Only input 0's warm-up is read, and element 1 of the array is what the box shows. A
            // null array counts as a failure.
            ushort[] warmUp = Functions.getAnalogInputPowerWarmUpTime(0);
            if (warmUp != null) txtWarmUp.Text = warmUp[1].ToString();
            return ok && warmUp != null;
        }

        private bool Write_Analog(List<string> results)
        {
            bool ok = true;
            ComboBox[] combos = Analog_Combos();
            for (int i = 0; i < Analog_Inputs(); i++)
            {
                // The list order DISABLED, CURRENT, VOLTAGE matches the analogInputMode values 0
                // to 2, so the index casts directly. Keys are numbered from 1, for example
                // ANALOG1_WRITING_OK.
                ok &= Result(results, Functions.setAnalogInputMode((analogInputMode)combos[i].SelectedIndex, (uint)i),
                    "ANALOG" + (i + 1) + "_WRITING_OK", "ANALOG" + (i + 1) + "_WRITING_ERROR");
            }
            uint warmUp;
            // If the text does not parse, the setter is not called and only the failure line is
            // added.
            ok &= Result(results, uint.TryParse(txtWarmUp.Text, out warmUp) && Functions.setAnalogInputPowerWarmUpTime(0, warmUp), "WARM_UP_WRITING_OK", "WARM_UP_WRITING_ERROR");
            return ok;
        }

        // Communication trigger and trigger input state, lost-connection output and remote switch
        private bool Read_Outputs()
        {
            // All five values are read before any is shown, and each is checked separately.
            uint trigger = Functions.getTriggerSettings(0);
            int triggerState = Functions.getTriggerInputState();
            ushort[] lost = Functions.getLostConnectionSetting(0);
            ushort[] remote = Functions.getRemoteSwitchSetting(0);
            ushort[] status = Functions.getRemoteSwitchCurrentStatus(0);
            // 4 and 5 are getTriggerSettings' failures.
            Select(cmbTrigger, (int)trigger);
            if (triggerState >= 0) txtTriggerInput.Text = triggerState.ToString();
            if (lost != null)
            {
                txtCycles.Text = lost[0].ToString();
                // lost[0] is the cycle count. lost[1] and lost[2] are availableStates values,
                // which are also the list indices (OFF, ON, LAST_STATE).
                Select(cmbLostStartup, lost[1]);
                Select(cmbLostState, lost[2]);
            }
            if (remote != null)
            {
                Select(cmbRemoteStartup, remote[1]);
                Select(cmbRemoteLost, remote[2]);
            }
            if (status != null)
                txtRemoteActual.Text = Functions.Get_Translation_Phrase(status[1] != 0 ? "ON" : "OFF");
            return trigger < 4 && triggerState >= 0 && lost != null && remote != null && status != null;
        }

        private bool Write_Outputs(List<string> results)
        {
            // List indices 0 to 3 match triggerMode DISABLED to BOTH, so the index casts directly.
            bool ok = Result(results, Functions.setTriggerMode(0, (triggerMode)cmbTrigger.SelectedIndex), "TRIGGER_WRITING_OK", "TRIGGER_WRITING_ERROR");
            uint cycles;
            // If the cycle count does not parse, the setter is skipped and the failure line is
            // added.
            ok &= Result(results, uint.TryParse(txtCycles.Text, out cycles)
                && Functions.setLostConnectionSetting(cycles, (availableStates)cmbLostStartup.SelectedIndex, (availableStates)cmbLostState.SelectedIndex),
                "LOST_COMM_WRITING_OK", "LOST_COMM_WRITING_ERROR");
            ok &= Result(results, Functions.setRemoteSwitchSettings(0, (availableStates)cmbRemoteStartup.SelectedIndex, (availableStates)cmbRemoteLost.SelectedIndex),
                "REM_SWITCH_WRITING_OK", "REM_SWITCH_WRITING_ERROR");
            return ok;
        }

        // Sensor inputs and temperatures; two-input models number their inputs from 1
        private bool Read_Sensor()
        {
            // One set of ref variables is reused for both inputs and all temperatures.
            sensorInputSensorsFamily family = sensorInputSensorsFamily.UNKNOWN;
            sensorInputSensorsList type = sensorInputSensorsList.UNKNOWN;
            float temperature = 0;
            bool ok;
            if (Sensor_Inputs() == 2)
            {
                // Two-input models pass input numbers 1 and 2; single-input models use the call
                // without a number.
                ok = Functions.readTransmitterSensorSettings(ref family, ref type, 1);
                // The list leaves out UNKNOWN, so for example PT100_3W (value 2) selects item 1.
                // UNKNOWN gives -1, which Select ignores.
                Select(cmbSensor1, (int)type - 1);
                ok &= Functions.readTransmitterSensorSettings(ref family, ref type, 2);
                Select(cmbSensor2, (int)type - 1);
                // Temperatures are shown with one decimal and only when their read succeeds. They
                // do not affect the result.
                if (Functions.readTransmitterExternalSensorTemperature(ref temperature, 1)) txtExtTemp1.Text = temperature.ToString("0.0");
                if (Functions.readTransmitterExternalSensorTemperature(ref temperature, 2)) txtExtTemp2.Text = temperature.ToString("0.0");
            }
            else
            {
                ok = Functions.readTransmitterSensorSettings(ref family, ref type);
                Select(cmbSensor1, (int)type - 1);
                if (Functions.readTransmitterExternalSensorTemperature(ref temperature)) txtExtTemp1.Text = temperature.ToString("0.0");
            }
            if (Functions.readTransmitterInternalTemperature(ref temperature)) txtSensorIntTemp.Text = temperature.ToString("0.0");
            return ok;
        }

        private bool Write_Sensor(List<string> results)
        {
            bool ok;
            // Item i of the lists is sensor i + 1 (UNKNOWN is not offered).
            if (Sensor_Inputs() == 2)
            {
                // For example, item 0 sends PT100_2W. With no selection, -1 + 1 sends UNKNOWN.
                ok = Functions.writeTransmitterSensorInputSettings((sensorInputSensorsList)(cmbSensor1.SelectedIndex + 1), 1);
                ok &= Functions.writeTransmitterSensorInputSettings((sensorInputSensorsList)(cmbSensor2.SelectedIndex + 1), 2);
            }
            else
                ok = Functions.writeTransmitterSensorInputSettings((sensorInputSensorsList)(cmbSensor1.SelectedIndex + 1));
            // Both inputs share one result line.
            return Result(results, ok, "WRITING_SENSOR_SETTINGS_OK", "WRITING_SENSOR_SETTINGS_NOK");
        }

        private ComboBox[] DI_Combos()
        {
            return new ComboBox[] { cmbDI1, cmbDI2, cmbDI3, cmbDI4 };
        }

        // Digital input triggers (inputs from 1), states and counters
        private bool Read_DI()
        {
            ComboBox[] combos = DI_Combos();
            // The enable state is read and shown, but a failed read does not change the result.
            chkDITrigger.IsChecked = Functions.readDITriggerEnabledState();
            for (int i = 0; i < Digital_Inputs(); i++)
                Select(combos[i], Functions.readDIEventTrigger(i + 1));
            // The result of this method depends only on this array being non-null; the other reads
            // do not affect it.
            byte[] states = Functions.readDIStates();
            if (states != null)
            {
                string text = "";
                for (int i = 0; i < Digital_Inputs(); i++)
                    text += (i > 0 ? " | " : "") + states[i];
                txtDIStates.Text = text;
            }
            // Only counters 1 and 2 are shown, and counter 2 only for models with at least two
            // inputs.
            txtCounter1.Text = Functions.getPulseCounter(1).ToString();
            if (Digital_Inputs() >= 2) txtCounter2.Text = Functions.getPulseCounter(2).ToString();
            return states != null;
        }

        private bool Write_DI(List<string> results)
        {
            // An indeterminate (null) checkbox is written as false.
            bool ok = Result(results, Functions.writeDITriggerEnableState(chkDITrigger.IsChecked == true), "WRITING_DI_EVEN_ENABLE_OK", "WRITING_DI_EVEN_ENABLE_NOK");
            bool triggers = true;
            ComboBox[] combos = DI_Combos();
            for (int i = 0; i < Digital_Inputs(); i++)
                triggers &= Functions.writeDIEventTrigger(i + 1, combos[i].SelectedIndex);
            // Result runs before && ok, so the trigger line is added even when the enable write
            // failed.
            return Result(results, triggers, "WRITING_DI_EVEN_OK", "WRITING_DI_EVEN_NOK") && ok;
        }

        #endregion

        #region Group buttons

        /// <summary>
        /// These handlers do not check Connected; Show_Groups keeps their groups disabled while
        /// disconnected.
        /// </summary>
        private void btn_Read_Info_Click(object sender, RoutedEventArgs e) { Read_Group(Read_Info); }
        private void btn_Read_Wireless_Click(object sender, RoutedEventArgs e) { Read_Group(Read_Wireless); }
        private void btn_Read_Modbus_Click(object sender, RoutedEventArgs e) { Read_Group(Read_Modbus); }
        private void btn_Read_Transmitter_Click(object sender, RoutedEventArgs e) { Read_Group(Read_Transmitter); }
        private void btn_Read_Analog_Click(object sender, RoutedEventArgs e) { Read_Group(Read_Analog); }
        private void btn_Read_Outputs_Click(object sender, RoutedEventArgs e) { Read_Group(Read_Outputs); }
        private void btn_Read_Sensor_Click(object sender, RoutedEventArgs e) { Read_Group(Read_Sensor); }
        private void btn_Read_DI_Click(object sender, RoutedEventArgs e) { Read_Group(Read_DI); }

        private void btn_Write_Wireless_Click(object sender, RoutedEventArgs e) { Write_Group(Write_Wireless); }
        private void btn_Write_Modbus_Click(object sender, RoutedEventArgs e) { Write_Group(Write_Modbus); }
        private void btn_Write_Transmitter_Click(object sender, RoutedEventArgs e) { Write_Group(Write_Transmitter); }
        private void btn_Write_Analog_Click(object sender, RoutedEventArgs e) { Write_Group(Write_Analog); }
        private void btn_Write_Outputs_Click(object sender, RoutedEventArgs e) { Write_Group(Write_Outputs); }
        private void btn_Write_Sensor_Click(object sender, RoutedEventArgs e) { Write_Group(Write_Sensor); }
        private void btn_Write_DI_Click(object sender, RoutedEventArgs e) { Write_Group(Write_DI); }

        /// <summary>
        /// Runs one group reader and sets the status from its result.
        /// </summary>
        private void Read_Group(Func<bool> read)
        {
            Mouse.OverrideCursor = Cursors.Wait;
            txtStatus.Text = Functions.Get_Translation_Phrase("STATUS_READING_CONFIG");
            bool ok = read();
            txtStatus.Text = Functions.Get_Translation_Phrase(ok ? "STATUS_READING_SUCCESSFULLY" : "READ_DEVICE_FAIL");
            Mouse.OverrideCursor = null;
        }

        private void Write_Group(Func<List<string>, bool> write)
        {
            List<string> results = new List<string>();
            Mouse.OverrideCursor = Cursors.Wait;
            txtStatus.Text = Functions.Get_Translation_Phrase("STATUS_WRITTING_CONFIG");
            // C# evaluates arguments left to right, so write fills results before
            // Show_Write_Results reads the list and clears the cursor.
            Show_Write_Results(write(results), results);
        }

        #endregion

        #region Sniffer

        private void btn_Sniffer_Start_Click(object sender, RoutedEventArgs e)
        {
            // The first listen result is appended raw after the caption; later ticks append hex.
            if (Functions.setSnifferMode(true))
            {
                txtSniffer.Text = Functions.Get_Translation_Phrase("SNIFFER_LISTENING") + Functions.listenSnifferMode();
                tmrSniffer.Start();
            }
            else
                txtSniffer.Text = Functions.Get_Translation_Phrase("SNIFFER_ACTIVATION_FAIL");
        }

        private void btn_Sniffer_Stop_Click(object sender, RoutedEventArgs e)
        {
            // If switching the sniffer off fails, the timer keeps polling.
            if (Functions.setSnifferMode(false))
            {
                tmrSniffer.Stop();
                txtSniffer.Text = "";
            }
        }

        // Adds what the sniffer received since the last tick, as hex bytes
        private void tmrSniffer_Tick(object sender, EventArgs e)
        {
            // Each received char is shown as at least two hex digits, for example char 10 becomes
            // " 0A". Text accumulates until the sniffer is stopped.
            foreach (char c in Functions.listenSnifferMode())
                txtSniffer.Text += " " + ((int)c).ToString("X2");
        }

        #endregion

        #region Production and test (advanced options)

        /// <summary>
        /// Shared by the production actions that report only success or failure.
        /// </summary>
        private void Prod_Result(bool ok)
        {
            txtProdResult.Text = Functions.Get_Translation_Phrase(ok ? "WRITINGSUCESS" : "WRITINGERROR");
        }

        private void btn_Prod_Serial_Click(object sender, RoutedEventArgs e)
        {
            uint serial;
            // If the text does not parse, nothing is written and the error text is shown.
            bool ok = uint.TryParse(txtProdSerial.Text, out serial) && Functions.writeSerialNumber(serial);
            txtProdResult.Text = Functions.Get_Translation_Phrase(ok ? "SERIAL_WRITING_OK" : "SERIAL_WRITING_ERROR");
        }

        /// <summary>
        /// The model's enum value is its device code, so the byte cast sends that code directly.
        /// </summary>
        private void btn_Prod_Model_Click(object sender, RoutedEventArgs e)
        {
            // The model's value is its device code.
            Prod_Result(cmbProdModel.SelectedItem != null && Functions.writeDeviceModel((byte)(PLUS_Models)cmbProdModel.SelectedItem));
        }

        private void btn_Prod_HW_Click(object sender, RoutedEventArgs e)
        {
            // Expects exactly "major.minor", each part 0 to 255. "2.10" sends 2 and 10, while "2",
            // "2.1.0" and "300.1" are rejected without writing.
            string[] parts = txtProdHW.Text.Split('.');
            byte major, minor;
            Prod_Result(parts.Length == 2 && byte.TryParse(parts[0], out major) && byte.TryParse(parts[1], out minor) && Functions.setHWVersion(major, minor));
        }

        private void btn_Prod_RefRes_Click(object sender, RoutedEventArgs e)
        {
            float value;
            Prod_Result(float.TryParse(txtProdRefRes.Text, out value) && Functions.setReferenceResistance(value));
        }

        private void btn_Prod_RefVolt_Click(object sender, RoutedEventArgs e)
        {
            float value;
            Prod_Result(float.TryParse(txtProdRefVolt.Text, out value) && Functions.setReferenceVoltage(value));
        }

        private void btn_Prod_CalibRes_Click(object sender, RoutedEventArgs e)
        {
            Mouse.OverrideCursor = Cursors.Wait;
            // The calibration result is shown as returned, converted with ToString.
            txtProdResult.Text = Functions.executeResistanceCalibration().ToString();
            Mouse.OverrideCursor = null;
        }

        private void btn_Prod_CalibVolt_Click(object sender, RoutedEventArgs e)
        {
            Mouse.OverrideCursor = Cursors.Wait;
            txtProdResult.Text = Functions.executeVoltageCalibration().ToString();
            Mouse.OverrideCursor = null;
        }

        private void btn_Prod_Resistance_Click(object sender, RoutedEventArgs e)
        {
            txtProdResult.Text = Functions.getResistance().ToString();
        }

        private void btn_Prod_Voltage_Click(object sender, RoutedEventArgs e)
        {
            txtProdResult.Text = Functions.getVoltage().ToString();
        }

        private void chkProdHMI_Click(object sender, RoutedEventArgs e)
        {
            // The checkbox state after the click selects the test state; null counts as false.
            Prod_Result(Functions.HMItest(chkProdHMI.IsChecked == true));
        }

        private void chkProdAcquisition_Click(object sender, RoutedEventArgs e)
        {
            Prod_Result(Functions.AcquisitonModeTest(chkProdAcquisition.IsChecked == true));
        }

        private void chkProdSleep_Click(object sender, RoutedEventArgs e)
        {
            Prod_Result(Functions.SleepModeTest(chkProdSleep.IsChecked == true));
        }

        private void btn_Prod_ToggleDO_Click(object sender, RoutedEventArgs e)
        {
            // Treated as success only when the call returns 0, as with setProductionState below.
            Prod_Result(Functions.toggleDigitalOuptuts() == 0);
        }

        private void btn_Prod_ToggleAO_Click(object sender, RoutedEventArgs e)
        {
            Prod_Result(Functions.writeToggleAnlogOutputs());
        }

        private void btn_Prod_Diagnostic_Click(object sender, RoutedEventArgs e)
        {
            Prod_Result(Functions.getTestDiagnostic());
        }

        private void btn_Prod_State_Click(object sender, RoutedEventArgs e)
        {
            Prod_Result(Functions.setProductionState() == 0);
        }

        /// <summary>
        /// CONTROL VISIBLE ADVANCED OPTIONS OR NOT: the production and test group
        /// </summary>
        public bool HideShowAdvancedOptions()
        {
            // Flips the flag and shows or hides only the production group, returning the new
            // state.
            AdvancedOptions = !AdvancedOptions;
            grp_Production.Visibility = AdvancedOptions ? Visibility.Visible : Visibility.Collapsed;
            return AdvancedOptions;
        }

        #endregion

        #region Strings

        // Refills a list with translated items, keeping the selection
        private void Fill_Translated(ComboBox cmb, params string[] keys)
        {
            // Clearing the items drops the selection, so the index is saved first. An empty
            // selection (-1) becomes item 0.
            int selected = cmb.SelectedIndex;
            cmb.Items.Clear();
            foreach (string key in keys)
                cmb.Items.Add(Functions.Get_Translation_Phrase(key));
            cmb.SelectedIndex = selected >= 0 ? selected : 0;
        }

        /// <summary>
        /// SET ALL TEXT STRINGS WITH THE SELECTED LANGUAGE
        /// </summary>
        public void Set_Strings2User()
        {
            // Depends on Connected and DeviceModel, which is why btn_Connect_Click calls it after
            // each connect and disconnect.
            this.grpBox_configuration.Header = Functions.Get_Translation_Phrase("CONFIGURATION_HEADER");
            grp_Connection.Header = Functions.Get_Translation_Phrase("ENTER_CONFIGURATION_HEADER");
            lblPortName.Content = Functions.Get_Translation_Phrase("SERIAL_PORT_NAME");
            lblBaudrate.Content = Functions.Get_Translation_Phrase("BAUDRATE");
            lblParity.Content = Functions.Get_Translation_Phrase("PARITY");
            btn_Rescan.Content = Functions.Get_Translation_Phrase("REFRESH_SERIAL_PORTS");
            // The connect button's caption changes to the exit action while connected.
            btn_Connect.Content = Functions.Get_Translation_Phrase(Connected ? "BTN_EXIT_CONFIG" : "ENTER_CONFIGURATION_HEADER");
            txtStatus.Text = Functions.Get_Translation_Phrase(Connected ? "CONNECTED_IN_CONFIGURATION" : "START_CONNECTION");
            if (Connected) txtModel.Text = Functions.Get_Translation_Phrase(DeviceModel.ToString()).Replace("\n", "");

            // The info group is titled as a gateway or a transmitter depending on the model.
            grp_Info.Header = Functions.Get_Translation_Phrase(Is_Gateway() ? "GATEWAY_HEADER" : "TRANSMITTER_HEADER");
            lblSerialNumber.Content = Functions.Get_Translation_Phrase("SERIAL_NUMBER");
            lblPowerVoltage.Content = Functions.Get_Translation_Phrase("BATTERY_VOLTAGE");
            lblInternalTemp.Content = lblSensorIntTemp.Content = Functions.Get_Translation_Phrase("INTERNAL_TEMPERATURE");

            grp_Wireless.Header = Functions.Get_Translation_Phrase("WIRELESS_ID");
            lblNetworkID.Content = Functions.Get_Translation_Phrase("WN_NETWORK_ID");
            lblChannel.Content = Functions.Get_Translation_Phrase("WN_NETWORK_CHANNEL");
            Functions.Add_ToolTip(txtNetworkID, Functions.Get_Translation_Phrase("TOOLTIP_WIRELESS_NETWORK_ID"));
            Functions.Add_ToolTip(cmbChannel, Functions.Get_Translation_Phrase("TOOLTIP_WIRELESS_CHANNEL"));

            grp_Modbus.Header = Functions.Get_Translation_Phrase("MODBUS_HEADER");
            lblMBAddress.Content = Functions.Get_Translation_Phrase("MB_ADDRESS_CONFIG");
            lblMBBaudrate.Content = Functions.Get_Translation_Phrase("MB_BAUD_CONFIG");
            lblMBParity.Content = Functions.Get_Translation_Phrase("MB_PARITY_CONFIG");
            lblMBStopBits.Content = Functions.Get_Translation_Phrase("MB_STOPBITS_CONFIG");
            Functions.Add_ToolTip(txtMBAddress, Functions.Get_Translation_Phrase("TOOLTIP_MODBUS_ADDRESS_SLAVE_CONFIG"));

            grp_Transmitter.Header = Functions.Get_Translation_Phrase("CONFIGURATION_HEADER");
            lblOperationMode.Content = Functions.Get_Translation_Phrase("OPERATION_MODE");
            // This order puts end device at index 0 and repeater at 1, matching operation mode - 1
            // in Read_Transmitter.
            Fill_Translated(cmbOperationMode, "END_DEVICE", "REPEATER");
            lblModbusIndex.Content = Functions.Get_Translation_Phrase("GTW_MODBUS_INDEX");
            lblRefreshTime.Content = Functions.Get_Translation_Phrase("TIME_REFRESH_TRANSMITTER");
            lblSecondsUnit.Content = Functions.Get_Translation_Phrase("SECONDS_UNIT");
            lblDescription.Content = Functions.Get_Translation_Phrase("TRANSMITTER_DESCRIPTION");
            Functions.Add_ToolTip(cmbOperationMode, Functions.Get_Translation_Phrase("TOOLTIP_TRANSMITTER_OPERATION_MODE"));
            Functions.Add_ToolTip(txtModbusIndex, Functions.Get_Translation_Phrase("TOOLTIP_TRANSMITTER_MODBUS_INDEX"));
            Functions.Add_ToolTip(txtRefreshTime, Functions.Get_Translation_Phrase("TOOLTIP_COMMUNICATION_PERIOD"));

            grp_Analog.Header = Functions.Get_Translation_Phrase("ANALOG_INPUTS");
            ComboBox[] analogs = Analog_Combos();
            Label[] analogLabels = { lblAnalog1, lblAnalog2, lblAnalog3, lblAnalog4 };
            for (int i = 0; i < analogs.Length; i++)
            {
                analogLabels[i].Content = Functions.Get_Translation_Phrase("ANALOG_INPUT_" + (i + 1) + "_MODE");
                // The item order must stay DISABLED, CURRENT, VOLTAGE to match the analogInputMode
                // cast in Write_Analog.
                Fill_Translated(analogs[i], "DISABLED", "CURRENT", "VOLTAGE");
                Functions.Add_ToolTip(analogs[i], Functions.Get_Translation_Phrase("TOOLTIP_TRANSMITTER_ANALOG_INPUTS"));
            }
            lblWarmUp.Content = Functions.Get_Translation_Phrase("WARM_UP");
            lblAnalogValues.Content = Functions.Get_Translation_Phrase("VALUE");
            Functions.Add_ToolTip(txtWarmUp, Functions.Get_Translation_Phrase("TOOLTIP_TRANSMITTER_WARM_UP_TIME"));

            grp_Outputs.Header = Functions.Get_Translation_Phrase("DIGITAL_OUTPUTS");
            lblTrigger.Content = Functions.Get_Translation_Phrase("EDGE_TRIGGER");
            lblTriggerInput.Content = Functions.Get_Translation_Phrase("TRIGGER_INPUT");
            // The item order matches triggerMode values 0 to 3.
            Fill_Translated(cmbTrigger, "DISABLED", "RISING_EDGE", "FALLING_EDGE", "BOTH");
            Functions.Add_ToolTip(cmbTrigger, Functions.Get_Translation_Phrase("TOOLTIP_TRANSMITTER_COMM_TRIGGER"));
            lblLostComm.Content = Functions.Get_Translation_Phrase("LOST_COMM_OUTPUT");
            lblCycles.Content = Functions.Get_Translation_Phrase("CICLES_NUMBER");
            Functions.Add_ToolTip(txtCycles, Functions.Get_Translation_Phrase("TOOLTIP_TRANSMITTER_DO_COMM"));
            lblLostStartup.Content = lblRemoteStartup.Content = Functions.Get_Translation_Phrase("STARTUP_STATE");
            lblLostState.Content = lblRemoteLost.Content = Functions.Get_Translation_Phrase("COMM_LOST_STATE");
            foreach (ComboBox cmb in new ComboBox[] { cmbLostStartup, cmbLostState, cmbRemoteStartup, cmbRemoteLost })
                Fill_Translated(cmb, "OFF", "ON", "LAST_STATE");
            Functions.Add_ToolTip(cmbLostStartup, Functions.Get_Translation_Phrase("TOOLTIP_TRANSMITER_DO_STARTUP_STATE"));
            Functions.Add_ToolTip(cmbLostState, Functions.Get_Translation_Phrase("TOOLTIP_TRANSMITTER_DO_LOST_COMM"));
            lblRemoteOutput.Content = Functions.Get_Translation_Phrase("REMOTE_OUTPUT");
            lblRemoteActual.Content = Functions.Get_Translation_Phrase("ACTUAL_STATE");

            grp_Sensor.Header = Functions.Get_Translation_Phrase("SENSOR_INPUT");
            lblSensor1.Content = lblSensor2.Content = Functions.Get_Translation_Phrase("SENSOR_TYPE");
            List<string> sensors = new List<string>();
            // Enum order without UNKNOWN gives item i = value i + 1, the offset Read_Sensor and
            // Write_Sensor apply.
            foreach (sensorInputSensorsList sensor in Enum.GetValues(typeof(sensorInputSensorsList)))
            {
                if (sensor != sensorInputSensorsList.UNKNOWN)
                    sensors.Add(sensor.ToString());
            }
            Fill_Translated(cmbSensor1, sensors.ToArray());
            Fill_Translated(cmbSensor2, sensors.ToArray());
            // Single-input models get a caption without a number.
            lblExtTemp1.Content = Functions.Get_Translation_Phrase(Sensor_Inputs() == 2 ? "EXT_TEMP_1" : "EXTERNAL_TEMPERATURE");
            lblExtTemp2.Content = Functions.Get_Translation_Phrase("EXT_TEMP_2");

            grp_DigitalInputs.Header = Functions.Get_Translation_Phrase("DIGITAL_INPUTS");
            chkDITrigger.Content = Functions.Get_Translation_Phrase("DI_ENABLE_TRIGGER");
            ComboBox[] digitals = DI_Combos();
            Label[] digitalLabels = { lblDI1, lblDI2, lblDI3, lblDI4 };
            for (int i = 0; i < digitals.Length; i++)
            {
                digitalLabels[i].Content = Functions.Get_Translation_Phrase("DI_" + (i + 1));
                // Five items, whose index is the trigger value passed to readDIEventTrigger and
                // writeDIEventTrigger.
                Fill_Translated(digitals[i], "EDGE_NONE", "RISING_EDGE", "FALLING_EDGE", "BOTH", "COUNTER");
            }
            // Chosen by input count. For example, the unknown model counts as 1 and gets
            // DI_STATES_1DI.
            lblDIStates.Content = Functions.Get_Translation_Phrase(Digital_Inputs() == 1 ? "DI_STATES_1DI" : Digital_Inputs() == 2 ? "DI_STATES_2DI" : "DI_STATES");
            lblCounter1.Content = Functions.Get_Translation_Phrase("COUNTER_1");
            lblCounter2.Content = Functions.Get_Translation_Phrase("COUNTER_2");

            btn_Sniffer_Start.Content = Functions.Get_Translation_Phrase("START");
            btn_Sniffer_Stop.Content = Functions.Get_Translation_Phrase("STOP");

            foreach (Button btn in new Button[] { btn_Read_Info, btn_Read_Wireless, btn_Read_Modbus, btn_Read_Transmitter, btn_Read_Analog, btn_Read_Outputs, btn_Read_Sensor, btn_Read_DI })
            {
                btn.Content = Functions.Get_Translation_Phrase("BTN_READ");
                Functions.Add_ToolTip(btn, Functions.Get_Translation_Phrase("TOOLTIP_READ_BUTTON"));
            }
            foreach (Button btn in new Button[] { btn_Write_Wireless, btn_Write_Modbus, btn_Write_Transmitter, btn_Write_Analog, btn_Write_Outputs, btn_Write_Sensor, btn_Write_DI })
            {
                btn.Content = Functions.Get_Translation_Phrase("BTN_WRITE");
                Functions.Add_ToolTip(btn, Functions.Get_Translation_Phrase("TOOLTIP_WRITE_BUTTON"));
            }
        }

        #endregion
    }
}

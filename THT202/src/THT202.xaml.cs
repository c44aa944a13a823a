/*
 * A WPF user control that edits the configuration of one transmitter model. It fills its sensor
 * list and limits from THT202_Functions, reads and writes the configuration over the device link,
 * saves and opens it as XML files, and builds a PDF report. Device and file data pass through the
 * shared Universal_Transmitter struct. Read_Configuration and OpenConfiguration fill it,
 * Load_Sensor_Fields copies it into the controls, and Compile_Trasmitter_Info copies the controls
 * back before a write, a save or a report. Nearly every edit handler raises ConfigChanged, which
 * marks an open file unsaved and appends an asterisk to txtFileName; that box's TextChanged
 * handler then passes the name to the host through FileNameChanged. Device operations first
 * compare the connected model with WorkingModel in Validate_Model, and run between
 * SetControlInactive and SetControlActive, which set and clear the wait cursor.
 */
using System;
using System.Linq;
using System.Windows.Forms.Integration;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Effects;
using System.Windows.Shapes;
using System.Windows.Interop;

using System.IO;

using System.Windows.Threading;
using System.Diagnostics;
using System.Runtime.InteropServices;
using System.Drawing;
using System.Drawing.Imaging;
using Microsoft.Win32;
using System.Windows.Controls.Primitives;
using System.Windows.Media.Effects;
using System.Globalization;
using System.Windows.Ink;
using static TELLARIX.ExtensionMethods;

namespace THT202
{
    /// <summary>
    /// Interaction logic for THT202
    /// </summary>
    public partial class THT202 : System.Windows.Controls.UserControl
    {
        /// <summary>
        /// CALLED to update tabitem header when file is opened
        /// </summary>
        /// <param name="FileName"></param>
        public delegate void FileOpened_Handler(string FileName);
        /// <summary>
        /// Raised with the text of txtFileName each time that text changes, and again with that
        /// text or an empty string when the control's visibility changes. txtFileName_TextChanged
        /// invokes it without a null check, so the host must subscribe before a file is opened or
        /// saved.
        /// </summary>
        public event FileOpened_Handler FileNameChanged;
        /// <summary>
        /// CALLED to indicate that something changed in the configuration
        /// </summary>
        private delegate void ConfigChangedHandler();
        /// <summary>
        /// Invoked directly by the edit handlers, each inside its own try block. The constructor
        /// subscribes the handler that marks the open file unsaved right after InitializeComponent.
        /// </summary>
        private event ConfigChangedHandler ConfigChanged;
        
        /// <summary>
        /// Whether a configuration file is open, and its path
        /// </summary>
        private bool FileOpen = false;
        /// <summary>
        /// Full path of the current XML file. It is set only after a save dialog is accepted or a
        /// file is opened, and SaveFunction writes to it without asking whenever FileOpen is true.
        /// </summary>
        private string FilePath = "";
        /// <summary>
        /// Mirrors the visibility of the advanced limit fields. HideShowAdvancedOptions flips it,
        /// and Load_grid reads it to decide whether the NAMUR selector and its labels are shown for
        /// resistive sensors.
        /// </summary>
        public bool AdvancedOptions = false;
        /// <summary>
        /// Short file name used in txtFileName and in the unsaved-changes prompt. The asterisk that
        /// marks unsaved edits goes only into the text box, never into this field.
        /// </summary>
        private string FileName = "";
        //Path string
        private string appPath;
        //Path for the bg image for report
        private string ReportLayoutPath = @"/images/PDF/Layouts/";
        //Path for the images located in PDF folder for report
        private string ReportProdutcsPath = @"/images/PDF/Products/";
        //Path for the product images
        private string ProdutcsPath = @"/images/Products/";
        //Layout Image name
        private string LayoutName = "Layout_THU_THP.jpg";

        /// <summary>
        /// Contains all THT001 Procedures
        /// </summary>
        public THT202_Functions Functions = new THT202_Functions();
        /// <summary>
        /// Handles the different functions of the Toolbar
        /// </summary>
        public THT202_Toolbar toolbar = new THT202_Toolbar();

        /// <summary>
        /// Supported models
        /// </summary>
        private Device_Models WorkingModel;

        // Hold structers of the different fields
        private THT202_Functions.Temperature_limits_struct temp_limits = new THT202_Functions.Temperature_limits_struct();
        /// <summary>
        /// Together with temp_limits and the fields below, these structs are refilled from
        /// THT202_Functions each time Load_grid runs with a sensor selected.
        /// </summary>
        private THT202_Functions.NAMUR_Limits_struct Namur_limits = new THT202_Functions.NAMUR_Limits_struct();
        private THT202_Functions.Error_Limits_struct Error_limits = new THT202_Functions.Error_Limits_struct();
        /// <summary>
        /// Only current_min and current_max are read, and only to build the current tooltips.
        /// </summary>
        private THT202_Functions.Current_Limits_struct Current_limits = new THT202_Functions.Current_Limits_struct();
        private THT202_Functions.Refresh_Time_Struct Time_Refresh_limits = new THT202_Functions.Refresh_Time_Struct();
        /// <summary>
        /// Supplies offset_min and offset_max, which Load_grid applies as the bounds of
        /// UpDown_CurrOffset.
        /// </summary>
        private THT202_Functions.Offset_Current_struct Offset_Current_Limits = new THT202_Functions.Offset_Current_struct();
        /// <summary>
        /// The working configuration shared by device reads, device writes, file open and save, and
        /// the PDF report. The helpers take it by ref, so they update this field in place rather
        /// than a copy.
        /// </summary>
        private THT202_Functions.Univ_Trans_001 Universal_Transmitter = new THT202_Functions.Univ_Trans_001();

        /// <summary>
        /// Overwritten with a short status text at the start of the read, write and
        /// default-settings paths.
        /// </summary>
        string str_PgBar = "nada";

        /// <summary>
        /// Meaningful only while FileOpen is true. allConfigsSaved and OpenConfiguration always
        /// test the two flags together.
        /// </summary>
        bool FileSaved = true;

        // Creates a new instance for the given model and shows the product image

        public THT202(Device_Models workingModel)
        {
            // The model chooses the product and report images, and every device read or write
            // compares the connected model against it in Validate_Model.
            WorkingModel = workingModel;

            // Images are looked up beside the executable, so the base folder is taken from the
            // running process's main module rather than from the working directory.
            appPath = System.IO.Path.GetDirectoryName(System.Diagnostics.Process.GetCurrentProcess().MainModule.FileName);
            InitializeComponent();

            // Every edit handler raises ConfigChanged, so this subscription is what turns user
            // edits into the unsaved marker on the file name.
            this.ConfigChanged += new ConfigChangedHandler(TELLARIX_ConfigChanged);
            try
            {
                // The default model gets no product image or shadow. For any other model the image
                // file is optional, but the 96 by 84 size and the drop shadow are applied whether
                // or not the file was found.
                if (WorkingModel != Device_Models.TEKTHT001_DEFAULT)
                {
                    if (File.Exists(appPath + ProdutcsPath + this.WorkingModel + ".png"))
                    {
                        // The path is the base folder, the products folder and the model's enum
                        // name plus .png; a model named M loads appPath +
                        // "/images/Products/M.png".
                        imageProd.Source = Functions.LoadImageFromFile(appPath + ProdutcsPath + this.WorkingModel + ".png");
                    }
                    imageProd.Width = 96;
                    imageProd.Height = 84;
                    // Black shadow with blur radius 10, an offset of 20 device-independent units,
                    // and 60% opacity.
                    System.Windows.Media.Effects.DropShadowEffect fx1 = new System.Windows.Media.Effects.DropShadowEffect();
                    fx1.Color = System.Windows.Media.Colors.Black;
                    fx1.BlurRadius = 10.0;
                    fx1.ShadowDepth = 20;
                    fx1.Opacity = .60;
                    imageProd.Effect = fx1;
                }
            }
            catch { }
        }


        /// <summary>
        /// Only the three-wire option is ever added, so the wire selector holds a single item.
        /// Set_Strings2User rebuilds it with the same single entry after a language change.
        /// Selecting index 0 raises SelectionChanged, which marks the configuration changed only if
        /// a file is open.
        /// </summary>
        private void cmbBOx_WiresNumber_PT100_Loaded(object sender, System.Windows.RoutedEventArgs args)
        {
            cmbWiresNumber.Items.Add(Functions.Get_Translation_Phrase("THREE_WIRES")); //Add 3 wires as deafault option
            cmbWiresNumber.SelectedItem = cmbWiresNumber.Items[0]; //Select Defau
        }
        /// <summary>
        /// Loads all variables
        /// </summary>
        private void grpBox_configuration_Loaded(object sender, RoutedEventArgs e)
        {
            // The order of these steps matters. Set_Strings2User runs while the sensor list is
            // still empty, so it only relabels. HideShowAdvancedOptions then calls Load_grid,
            // which returns through its catch because no sensor is selected yet. The real limits
            // are loaded later, when SelectedIndex is set to 0.
            try
            {
                // Load the values when the grpBox_configuration is loaded.
                Set_Strings2User();
                // Inverts whatever visibility the advanced fields have at load time and sets
                // AdvancedOptions to match.
                HideShowAdvancedOptions();
                // All cmbBox_Sensor_type_Univ items will be loaded from the file

                string[] arr_CmbBox_Sensor_Type = Functions.Get_Sensor_Probes();
                // Items are added in the order Get_Sensor_Probes returns them. Set_Strings2User
                // later replaces their texts by index, so it relies on the same count and order.
                for (int contador_1 = 0; contador_1 < arr_CmbBox_Sensor_Type.Count(); contador_1++)
                {
                    cmbBox_Sensor_Type.Items.Add(arr_CmbBox_Sensor_Type[contador_1]);
                }
                // Default value in limits current
                txtLowCurrentLimit.Text = 3.8.ToString();
                // ToString uses the current culture, so in a culture with a comma decimal
                // separator these show as 3,8 and 20,5.
                txtUpperCurrentLimit.Text = 20.5.ToString();

                // Index 0 holds 3.2 and index 1 holds 21.0. The selected index is what
                // namurErroSignal stores, and createPDF reports 0 as the 3.2 mA down-scale error
                // and any other value as the 21.0 mA up-scale error.
                cmbNAMURCurrent.Items.Add(3.2.ToString());
                cmbNAMURCurrent.Items.Add(21.0.ToString());
                // Setting the value can raise the offset change handlers. With no file open yet,
                // they change nothing.
                UpDown_CurrOffset.Value = 0;
                Load_grid();

                //Name field.
                txtBox_Trans_Descritpion.Text = "DalneLorElectronics";

                // Selecting the first probe raises the selection-changed handler. That handler
                // calls Load_grid to fetch this sensor's limits, set the spin-box bounds and
                // relabel the units.
                cmbBox_Sensor_Type.SelectedIndex = 0; //Select PT100

                // These defaults replace the fetched temp_limits, so the tooltips show 0 and 100
                // until Load_grid runs again. The spin boxes keep the bounds Load_grid set.
                // Setting Min to 0 raises Max.Minimum to 50, and setting Max to 100 then lowers
                // Min.Maximum to 50.
                temp_limits.Maximum = 100;
                temp_limits.Minimum = 0;
                UpDown_Temp_Min.Value = temp_limits.Minimum;
                UpDown_Temp_Max.Value = temp_limits.Maximum;
                // The file name box stays hidden. It only carries the name: its TextChanged event
                // forwards the text to the host through FileNameChanged.
                txtFileName.Visibility = Visibility.Hidden;
                // Until this subscription runs, changes to the file name text do not raise
                // FileNameChanged.
                txtFileName.TextChanged += new TextChangedEventHandler(txtFileName_TextChanged);
            }
            catch { }
        }
        /// <summary>
        /// Loads all grid according to with sensors are selected
        /// </summary>

        private void Load_grid()
        {
            // Every branch reads SelectedItem.ToString(). With no sensor selected, the first line
            // throws, and the catch leaves all limits, bounds and labels as they were.
            try
            {
                // The shown, translated sensor text is the key passed to Get_Temperature_Limits,
                // so the fetched limits follow whatever the combo displays.
                temp_limits = Functions.Get_Temperature_Limits(this.cmbBox_Sensor_Type.SelectedItem.ToString());
                Current_limits = Functions.Get_Current_Limits();
                Offset_Current_Limits = Functions.Get_Offset_Limits();
                Namur_limits = Functions.Get_Namur_Limits();
                Error_limits = Functions.Get_Error_Limits();

                // Both spin boxes get the sensor's full range as their bounds. This also resets
                // the narrowed Max.Minimum and Min.Maximum that the value handlers keep 50 units
                // apart.
                UpDown_Temp_Max.Minimum = UpDown_Temp_Min.Minimum = temp_limits.Minimum;
                UpDown_Temp_Max.Maximum = UpDown_Temp_Min.Maximum = temp_limits.Maximum;
                UpDown_CurrOffset.Maximum = Offset_Current_Limits.offset_max;
                UpDown_CurrOffset.Minimum = Offset_Current_Limits.offset_min;

                // Values outside the new range are clamped to its edges; a minimum of -50 becomes
                // 0 if the new sensor's range starts at 0. Each clamp raises a value handler,
                // which narrows the bound of the other box again.
                if (UpDown_Temp_Min.Value < temp_limits.Minimum)
                    UpDown_Temp_Min.Value = temp_limits.Minimum;

                if (UpDown_Temp_Max.Value > temp_limits.Maximum)
                    UpDown_Temp_Max.Value = temp_limits.Maximum;

                UpDown_Temp_Max.IsEnabled = UpDown_Temp_Min.IsEnabled = true;

                // The sensor kind is decided by comparing the shown text with translated phrases.
                // A text that matches none of the lists falls to the final branch.
                if (this.cmbBox_Sensor_Type.SelectedItem.ToString() == Functions.Get_Translation_Phrase("PT100") ||
                    this.cmbBox_Sensor_Type.SelectedItem.ToString() == Functions.Get_Translation_Phrase("PT500") ||
                    this.cmbBox_Sensor_Type.SelectedItem.ToString() == Functions.Get_Translation_Phrase("PT1000") ||
                    this.cmbBox_Sensor_Type.SelectedItem.ToString() == Functions.Get_Translation_Phrase("LINEAR_RESISTANCE"))
                {

                    // The wire selector appears only for the resistive inputs.
                    this.lblWiresNumber.Visibility = this.cmbWiresNumber.Visibility = Visibility.Visible;
                    // The NAMUR selector and its labels are shown here only when advanced options
                    // are on. When they are off, this branch leaves their visibility as
                    // HideShowAdvancedOptions set it.
                    if (AdvancedOptions)
                    {
                        lblmA6.Visibility = cmbNAMURCurrent.Visibility = lblDownScaleError.Visibility = Visibility.Visible;
                    }

                    // Linear resistance switches the limit labels, units and measure button to
                    // ohms. The PT types use the degree wording.
                    if (this.cmbBox_Sensor_Type.SelectedItem.ToString() == Functions.Get_Translation_Phrase("LINEAR_RESISTANCE"))
                    {

                        this.lblTempUnit3.Content = lblTempUnit2.Content = lblTempUnit1.Content = Functions.Get_Translation_Phrase("OHMS_UNITS");
                        lblMaxTemp.Content = Functions.Get_Translation_Phrase("RES_MAX");
                        lblMinTemp.Content = Functions.Get_Translation_Phrase("RES_MIN");
                        btn_Get_Temp_PT.Content = Functions.Get_Translation_Phrase("GET_RESISTANCE");
                    }
                    else
                    {
                        this.lblTempUnit3.Content = lblTempUnit2.Content = lblTempUnit1.Content = Functions.Get_Translation_Phrase("UNIT_DEGREES");
                        lblMaxTemp.Content = Functions.Get_Translation_Phrase("TEMP_MAX");
                        lblMinTemp.Content = Functions.Get_Translation_Phrase("TEMP_MIN");
                        btn_Get_Temp_PT.Content = Functions.Get_Translation_Phrase("GET_TEMPERATURE");
                    }

                    Wires_Number_Selection();
                }
                else if (this.cmbBox_Sensor_Type.SelectedItem.ToString() == Functions.Get_Translation_Phrase("THERMOCOUPLE_J") ||
                    this.cmbBox_Sensor_Type.SelectedItem.ToString() == Functions.Get_Translation_Phrase("THERMOCOUPLE_K") ||
                    this.cmbBox_Sensor_Type.SelectedItem.ToString() == Functions.Get_Translation_Phrase("THERMOCOUPLE_R") ||
                    this.cmbBox_Sensor_Type.SelectedItem.ToString() == Functions.Get_Translation_Phrase("THERMOCOUPLE_S") ||
                    this.cmbBox_Sensor_Type.SelectedItem.ToString() == Functions.Get_Translation_Phrase("THERMOCOUPLE_T") ||
                    this.cmbBox_Sensor_Type.SelectedItem.ToString() == Functions.Get_Translation_Phrase("THERMOCOUPLE_B") ||
                    this.cmbBox_Sensor_Type.SelectedItem.ToString() == Functions.Get_Translation_Phrase("THERMOCOUPLE_N") ||
                    this.cmbBox_Sensor_Type.SelectedItem.ToString() == Functions.Get_Translation_Phrase("THERMOCOUPLE_E") ||
                    this.cmbBox_Sensor_Type.SelectedItem.ToString() == Functions.Get_Translation_Phrase("LINEAR_MV") ||
                    this.cmbBox_Sensor_Type.SelectedItem.ToString() == Functions.Get_Translation_Phrase("LINEAR_0_1V"))
                {

                    // Thermocouple and linear voltage inputs have no wire count, so the wire
                    // selector is hidden.
                    this.lblWiresNumber.Visibility = this.cmbWiresNumber.Visibility = Visibility.Hidden;
                    // Both linear voltage entries share the millivolt labels and button text; the
                    // thermocouples use the degree wording.
                    if (this.cmbBox_Sensor_Type.SelectedItem.ToString() == Functions.Get_Translation_Phrase("LINEAR_MV") || this.cmbBox_Sensor_Type.SelectedItem.ToString() == Functions.Get_Translation_Phrase("LINEAR_0_1V"))
                    {
                        lblMaxTemp.Content = Functions.Get_Translation_Phrase("TENS_MAX");
                        lblMinTemp.Content = Functions.Get_Translation_Phrase("TENS_MIN");
                        this.lblTempUnit3.Content = lblTempUnit2.Content = lblTempUnit1.Content = Functions.Get_Translation_Phrase("MILIVOLTS");
                        btn_Get_Temp_PT.Content = Functions.Get_Translation_Phrase("GET_MILIVOLTS");
                    }
                    else
                    {
                        lblMaxTemp.Content = Functions.Get_Translation_Phrase("TEMP_MAX");
                        lblMinTemp.Content = Functions.Get_Translation_Phrase("TEMP_MIN");
                        this.lblTempUnit3.Content = lblTempUnit2.Content = lblTempUnit1.Content = Functions.Get_Translation_Phrase("UNIT_DEGREES");
                        btn_Get_Temp_PT.Content = Functions.Get_Translation_Phrase("GET_TEMPERATURE");
                    }

                }
                else
                {
                    // Any other sensor hides the whole sensor grid. No branch above makes it
                    // visible again, so it stays hidden after this runs.
                    this.grid_PT_Sensor_Universal.Visibility = Visibility.Hidden;
                }
            }
            catch { }
        }


        //When a config changes, this function gets called
        private void TELLARIX_ConfigChanged()
        {
            // Edits are tracked only while a file is open. With no file, FileSaved is left
            // untouched and allConfigsSaved stays true.
            if (this.FileOpen)
            {
                this.FileSaved = false;
                // Setting the text raises txtFileName's TextChanged, which sends the marked name
                // to the host; config.xml becomes config.xml*.
                txtFileName.Text = FileName + "*";
            }
        }

        public /*Returns true if no unsaved changes*/bool allConfigsSaved()
        {

            // No file open gives true; with a file open, the result is FileSaved.
            return !this.FileOpen || this.FileSaved;  //if not open: return true, or(||) if true, filesaved?
        }


        /// <summary>
        /// Gets the file name
        /// </summary>
        /// <returns></returns>
        public String GetFileName()
        {
            // Returns null, not an empty string, when no file is open.
            if (this.FileOpen)
            {
                return this.FileName;
            }
            else
            {
                return null;
            }
        }

        #region "Event Handlers"

        /// <summary>
        /// This and the other edit handlers raise ConfigChanged inside a try block with an empty
        /// catch, so an exception in the change tracking does not leave the WPF event handler.
        /// </summary>
        private void txtBox_Trans_Descritpion_Univ_TextChanged(object sender, TextChangedEventArgs e)
        {
            try
            {
                ConfigChanged();
            }
            catch { }
        }



        private void UpDown_CurrOffset_PT100_ValueChanged(object sender, RoutedPropertyChangedEventArgs<object> e)
        {
            try
            {
                ConfigChanged();
            }
            catch { }
        }




        /// <summary>
        /// Checks the connected model before reading, unlike btn_GetTemp_Click, which reads without
        /// a check.
        /// </summary>
        private void btn_Get_Temp_PT_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                SetControlInactive();
                // The array is replaced by the result of Read_Temperature. Index 0 feeds the main
                // display; in calibration mode, index 3 feeds the millivolt box, index 2 the
                // resistance box and index 1 the internal temperature box.
                float[] temp_value = new float[4];
                THT202_Functions.Device_Info_struct Device_Info = new THT202_Functions.Device_Info_struct();
                Device_Info = Functions.Get_Device_Info();
                // On a mismatch, Validate_Model has already shown a message box and cleared the
                // cursor, so this branch simply skips the read.
                if (Validate_Model(Device_Info.Model_String) == Func_Return.DEVICE_FOUND)
                {
                    temp_value = Functions.Read_Temperature();

                    //added for hardware varible attribute
                    if (temp_value[0] == 65535)
                    {
                        // A reading equal to 65535 is shown as the over-range text and -247 as the
                        // under-range text. Any other value is printed with one decimal in the
                        // invariant culture, so 23.456 shows as 23.5 regardless of the user's
                        // culture.
                        txt_Temp_PT.Text = " > Máx";
                    }
                    else if (temp_value[0] == -247)
                    {
                        txt_Temp_PT.Text = " < Min";
                    }
                    else
                    {
                        txt_Temp_PT.Text = temp_value[0].ToString("F1", CultureInfo.InvariantCulture);
                    }

                    // The extra readings appear only when the toolbar's calibration flag equals 1.
                    // Otherwise they are hidden and their texts cleared, so values from an earlier
                    // calibration-mode read do not remain.
                    if (toolbar.CALIBRATION_BUTTON_ON == 1)
                    {
                        this.lblProdInternalTemp.Visibility = lblProdMilivolts.Visibility = lblProdResistance.Visibility = txtProdMilivolts.Visibility = txtProdResistance.Visibility = txtProdIntTemp.Visibility = Visibility.Visible;
                        // Millivolts and resistance are shown with five decimals and the internal
                        // temperature with three, all in the invariant culture.
                        txtProdMilivolts.Text = temp_value[3].ToString("F5", CultureInfo.InvariantCulture);
                        txtProdResistance.Text = temp_value[2].ToString("F5", CultureInfo.InvariantCulture);
                        txtProdIntTemp.Text = temp_value[1].ToString("F3", CultureInfo.InvariantCulture);
                    }
                    else
                    {
                        this.lblProdInternalTemp.Visibility = lblProdMilivolts.Visibility = lblProdResistance.Visibility = txtProdMilivolts.Visibility = txtProdResistance.Visibility = txtProdIntTemp.Visibility = Visibility.Hidden;
                        txtProdMilivolts.Text = txtProdResistance.Text = txtProdIntTemp.Text = "";
                    }
                }
            }
            catch { }
            // Runs after the try/catch, so the cursor is restored even when the device read
            // throws.
            SetControlActive();
        }
        /// <summary>
        /// Reads the measured value from the device and shows it
        /// </summary>
        private void btn_GetTemp_Click(object sender, RoutedEventArgs e)
        {

            // Performs no model check and sets no wait cursor. It uses the same over-range and
            // under-range mapping and one-decimal format as btn_Get_Temp_PT_Click.
            try
            {
                float[] temp_value = new float[4];
                temp_value = Functions.Read_Temperature();

                //added for hardware varible attribute
                if (temp_value[0] == 65535)
                {
                    txt_Temp_PT.Text = " > Máx";
                }
                else if (temp_value[0] == -247)
                {
                    txt_Temp_PT.Text = " < Min";
                }
                else
                {
                    txt_Temp_PT.Text = temp_value[0].ToString("F1", CultureInfo.InvariantCulture);
                }
            }
            catch { }
        }
        /// <summary>
        /// Reloads the limits for the selected sensor
        /// </summary>
        private void cmbBox_Sensor_Type_Univ_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // Load_grid runs before ConfigChanged, so the limits, bounds and labels already match
            // the new sensor when the change is flagged.
            try
            {
                Load_grid();
                ConfigChanged();
            }
            catch { }
        }


        /// <summary>
        /// Flags the configuration as changed
        /// </summary>
        private void UpDown_TimeRefresh_Univ_ValueChanged(object sender, RoutedPropertyChangedEventArgs<object> e)
        {
            try
            {
                ConfigChanged();
            }
            catch { }
        }



        private void UpDown_Temp_Min_PT100_ValueChanged(object sender, RoutedPropertyChangedEventArgs<object> e)
        {
            try
            {
                // Keeps at least 50 units between the limits: setting the minimum to 20 raises the
                // maximum's lower bound to 70.
                this.UpDown_Temp_Max.Minimum = this.UpDown_Temp_Min.Value + 50;
                ConfigChanged();
            }
            catch { }
        }

        private void UpDown_Temp_Max_PT100_ValueChanged(object sender, RoutedPropertyChangedEventArgs<object> e)
        {
            try
            {
                // Mirror rule: a maximum of 150 lowers the minimum's upper bound to 100.
                this.UpDown_Temp_Min.Maximum = this.UpDown_Temp_Max.Value - 50;
                ConfigChanged();
            }
            catch { }
        }


        // Flags the configuration as changed when the number of wires changes
        private void cmbBOx_WiresNumber_PT100_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            try
            {
                ConfigChanged();
                Wires_Number_Selection();
            }
            catch { }
        }

        private void Wires_Number_Selection()
        {

        }




        /// <summary>
        /// Requests the cable resistance only when a device of WorkingModel is connected, then
        /// flags the configuration as changed. The cursor is restored after the try/catch on every
        /// path.
        /// </summary>
        private void btn_Measure_Res_PT100_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                SetControlInactive();
                THT202_Functions.Device_Info_struct Device_Info = new THT202_Functions.Device_Info_struct();
                Device_Info = Functions.Get_Device_Info();
                if (Validate_Model(Device_Info.Model_String) == Func_Return.DEVICE_FOUND)
                {
                    Functions.Get_Cable_Resistance();
                    ConfigChanged();
                }
            }
            catch { }
            SetControlActive();
        }


        /// <summary>
        /// Checking and unchecking both flag the configuration as changed.
        /// </summary>
        private void chkBox_Invert_Output_PT100_Checked(object sender, RoutedEventArgs e)
        {
            try
            {
                ConfigChanged();
            }
            catch { }
        }

        private void chkBox_Invert_Output_PT100_Unchecked(object sender, RoutedEventArgs e)
        {
            try
            {
                ConfigChanged();
            }
            catch { }
        }


        private void UpDown_Down_Limit_PT100_ValueChanged(object sender, RoutedPropertyChangedEventArgs<object> e)
        {
            try
            {
                ConfigChanged();
            }
            catch { }
        }

        private void UpDown_UP_Limit_PT100_ValueChanged(object sender, RoutedPropertyChangedEventArgs<object> e)
        {
            try
            {
                ConfigChanged();
            }
            catch { }
        }

        private void UpDown_DownScale_Error_PT100_ValueChanged(object sender, RoutedPropertyChangedEventArgs<object> e)
        {
            try
            {
                ConfigChanged();
            }
            catch { }
        }

        private void UpDown_UPScale_Error_PT100_ValueChanged(object sender, RoutedPropertyChangedEventArgs<object> e)
        {
            try
            {
                ConfigChanged();
            }
            catch { }
        }

        private void txt_Res_Comp_PT100_TextChanged(object sender, TextChangedEventArgs e)
        {
            try
            {
                ConfigChanged();
            }
            catch { }
        }

        /// <summary>
        /// Invokes FileNameChanged directly, with no try block, so a host subscriber must already
        /// be attached when the file name text changes.
        /// </summary>
        private void txtFileName_TextChanged(object sender, TextChangedEventArgs e)
        {
            FileNameChanged(txtFileName.Text);
        }

        #endregion


        /// <summary>
        /// Checks if the device is a supported transmitter and reads the data
        /// </summary>
        /// <returns>
        ///DEVICE_FOUND_SET_ON_TEST_MODE if transmitter found and its configuration read
        ///DEVICE_FOUND if transmitter found
        ///DEVICE_NOT_FOUND if no device found
        ///EXCEPTION if something went wrong (unknown)
        /// </returns>
        public Func_Return Search_Connect()
        {
            // Any model other than the default counts as found, even if it differs from
            // WorkingModel. Read_Configuration then validates it and shows its own message; only a
            // configuration read without error (configuration mode entered) is reported as such.
            try
            {
                THT202_Functions.Device_Info_struct Device_Info = new THT202_Functions.Device_Info_struct();
                Device_Info = Functions.Get_Device_Info();

                if (Device_Info.Model != Device_Models.TEKTHT001_DEFAULT)
                {
                    if (Read_Configuration() == Func_Return.NO_ERROR)
                        return Func_Return.DEVICE_FOUND_SET_ON_TEST_MODE;
                }
                else
                {
                    return Func_Return.DEVICE_NOT_FOUND;
                }

            }
            catch
            {
                return Func_Return.EXCEPTION;
            }
            // Reached when a non-default device is seen but Read_Configuration returns something
            // other than NO_ERROR.
            return Func_Return.DEVICE_FOUND;
        }
        /// <summary>
        /// Checks for the existence of a device and loads the current configuration from the device
        /// </summary>
        /// <returns></returns>
        public Func_Return Read_Configuration()
        {
            str_PgBar = "Reading Device...";
            Func_Return returnValue = Func_Return.EXCEPTION;
            // The wait cursor is set here and again by SetControlInactive. On a failed check,
            // Validate_Model clears it before returning.
            Mouse.OverrideCursor = System.Windows.Input.Cursors.Wait;
            SetControlInactive();
            THT202_Functions.Device_Info_struct Device_Info = new THT202_Functions.Device_Info_struct();
            Device_Info = Functions.Get_Device_Info();
            //check if device is correct
            Func_Return Validation = Validate_Model(Device_Info.Model_String);
            // This early return skips SetControlActive. The override cursor has already been
            // cleared by Validate_Model.
            if (Validation != Func_Return.DEVICE_FOUND)
            {
                return Validation;
            }

            btn_Get_Temp_PT.Focusable = true;
            Keyboard.Focus(btn_Get_Temp_PT);

            try
            {
                // The device configuration replaces the held transmitter struct before any field
                // is filled. A NOT_BRIVIREL type leaves the fields untouched, and the method then
                // returns EXCEPTION.
                Universal_Transmitter = Functions.Get_Configurations_From_Device(this.WorkingModel.ToString());

                if (Universal_Transmitter.Transmitter_Type != THT202_Functions.Transmitter_Types.NOT_BRIVIREL)
                {

                    this.txtBox_Trans_Descritpion.Text = Universal_Transmitter.Descriptor;
                    int i = 0;

                    // Looks for the index of the combo item whose text equals the translated enum
                    // name of the device's sensor type. If no item matches, the selection is
                    // unchanged. A matching selection raises SelectionChanged, which reloads the
                    // limits and flags a change.
                    foreach (var item in cmbBox_Sensor_Type.Items)
                    {
                        var cbi = (ComboBoxItem)cmbBox_Sensor_Type.ItemContainerGenerator.ContainerFromItem(item);
                        if (item.ToString() == Functions.Get_Translation_Phrase((Universal_Transmitter.sensorType.ToString())))
                        {
                            cmbBox_Sensor_Type.SelectedIndex = i;
                            break;
                        }
                        i++;
                    }
                    // Serial number and versions are shown only in calibration mode, as SN, FW and
                    // HW values; each version is written as major.minor.revision, for example
                    // 1.2.0.
                    if (toolbar.CALIBRATION_BUTTON_ON == 1)
                    {
                        lblSeriaNumber.Visibility = Visibility.Visible;
                        lblSeriaNumber.Content = "SN: " + Universal_Transmitter.serialNumber.ToString() + "   FW: " + Universal_Transmitter.firmwareVersion.Major.ToString()+"."+Universal_Transmitter.firmwareVersion.Minor.ToString()+"."+Universal_Transmitter.firmwareVersion.Revision.ToString() + "   HW: " + Universal_Transmitter.hardwareVersion.Major.ToString() + "." + Universal_Transmitter.hardwareVersion.Minor.ToString() + "." + Universal_Transmitter.hardwareVersion.Revision.ToString();
                    }
                    // Load_Sensor_Fields pushes the struct into the controls, then
                    // Compile_Trasmitter_Info reads the controls back into the struct. Afterwards
                    // the struct holds exactly what the controls can represent, and createPDF
                    // relies on this when it reads the struct.
                    Load_Sensor_Fields();
                    Compile_Trasmitter_Info(ref this.Universal_Transmitter);
                    returnValue = Func_Return.NO_ERROR;
                }
            }
            catch { returnValue = Func_Return.EXCEPTION; }

            SetControlActive();
            return returnValue;
        }

        /// <summary>
        /// Empties and reloads the selected sensor options with the variables in the device
        /// </summary>
        private void Load_Sensor_Fields()
        {
            try
            {
                // Matches by containment. The translated name of the device's type must contain
                // the combo text, so a type name that extends a probe's text still selects that
                // probe. The first item in list order that matches wins.
                foreach (var item in cmbBox_Sensor_Type.Items)
                {
                    if (Functions.Get_Translation_Phrase(Universal_Transmitter.sensorType.ToString()).Contains(item.ToString()))
                    {
                        cmbBox_Sensor_Type.SelectedItem = item;
                        break;
                    }
                }

                // The grid is reloaded before the values are set, so the spin boxes already have
                // the new sensor's bounds when tempMax and tempMin are applied.
                Load_grid(); //Reload the limits datagrids

                this.txtBox_Trans_Descritpion.Text = Universal_Transmitter.Descriptor;


                // Max is set before Min, and each set raises a handler that narrows the other box.
                // For example, tempMax 200 makes UpDown_Temp_Min.Maximum 150 before tempMin is
                // applied.
                this.UpDown_Temp_Max.Value = Convert.ToInt32(Universal_Transmitter.tempMax);
                this.UpDown_Temp_Min.Value = Convert.ToInt32(Universal_Transmitter.tempMin);
                UpDown_CurrOffset.Value = Convert.ToInt32(Universal_Transmitter.currentOffset);

                // The stored error signal is used directly as the index: 0 selects 3.2 and 1
                // selects 21.0.
                cmbNAMURCurrent.SelectedIndex = Universal_Transmitter.namurErroSignal;



                int num = 0;
                string cmb2String = "";
                // The wire count is the first character after the first underscore of the enum
                // name. PT100_3W splits into PT100 and 3W, giving "3", and THERMOCOUPLE_J gives
                // "J". That character is then searched for in the texts of the wire items.
                string[] cmbBox_Sensor_Type_TEKHD = Universal_Transmitter.sensorType.ToString().Split('_');
                if (cmbBox_Sensor_Type_TEKHD.Length != 1)
                {
                    cmb2String = cmbBox_Sensor_Type_TEKHD[1][0].ToString();
                }
                // Each item that does not match resets the selection to index 0 before the next
                // one is tried, so without a match the first wire option stays selected.
                foreach (var item in cmbWiresNumber.Items)
                {
                    var cbi = (ComboBoxItem)cmbWiresNumber.ItemContainerGenerator.ContainerFromItem(item);
                    if (item.ToString().Contains(cmb2String))
                    {
                        cmbWiresNumber.SelectedIndex = num;
                        break;
                    }
                    this.cmbWiresNumber.SelectedIndex = 0;
                    num++;
                }
            }
            catch (Exception ex)
            {
                // Any failure while filling the controls is shown in a message box with the
                // exception message. The controls filled before the failure keep their new values.
                MessageBox.Show(ex.Message, "Loading sensor fields", MessageBoxButton.OK, MessageBoxImage.Exclamation);
            }
        }
        /// <summary>
        /// Loads information into the Universal Device struct
        /// </summary>
        /// <param name="Transmitter"></param>
        private void Compile_Trasmitter_Info(ref THT202_Functions.Univ_Trans_001 Transmitter)
        {
            try
            {

                // The struct is updated in place through ref, so callers that pass
                // Universal_Transmitter see the changes. Errors are shown in this method's own
                // message box and are not passed on.
                Load_Sensor_Config(ref Transmitter);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Compiling Transmitter info", MessageBoxButton.OK, MessageBoxImage.Exclamation);
            }
        }

        /// <summary>
        /// Loads sensor information into the Universal Device struct
        /// </summary>
        /// <param name="Transmitter"></param>
        private void Load_Sensor_Config(ref THT202_Functions.Univ_Trans_001 Transmitter)
        {
            try
            {
                // Values are copied without range checks here. Write_Configuration runs
                // ValidateConfigurations afterwards; SaveFunction and createPDF do not.
                Transmitter.Descriptor = this.txtBox_Trans_Descritpion.Text;

                // Each thermocouple entry sets both the family and the type. The linear entries
                // match no branch, so for them the family and type keep whatever the struct
                // already held.
                if (cmbBox_Sensor_Type.SelectedItem.ToString() == Functions.Get_Translation_Phrase("THERMOCOUPLE_J"))
                {
                    Transmitter.sensorFamily = Sensor_Family.THERMOCOUPLE;
                    Transmitter.sensorType = Sensor_Types.THERMOCOUPLE_J;
                }
                else if (cmbBox_Sensor_Type.SelectedItem.ToString() == Functions.Get_Translation_Phrase("THERMOCOUPLE_K"))
                {
                    Transmitter.sensorFamily = Sensor_Family.THERMOCOUPLE;
                    Transmitter.sensorType = Sensor_Types.THERMOCOUPLE_K;
                }
                else if (cmbBox_Sensor_Type.SelectedItem.ToString() == Functions.Get_Translation_Phrase("THERMOCOUPLE_R"))
                {
                    Transmitter.sensorFamily = Sensor_Family.THERMOCOUPLE;
                    Transmitter.sensorType = Sensor_Types.THERMOCOUPLE_R;
                }
                else if (cmbBox_Sensor_Type.SelectedItem.ToString() == Functions.Get_Translation_Phrase("THERMOCOUPLE_S"))
                {
                    Transmitter.sensorFamily = Sensor_Family.THERMOCOUPLE;
                    Transmitter.sensorType = Sensor_Types.THERMOCOUPLE_S;
                }
                else if (cmbBox_Sensor_Type.SelectedItem.ToString() == Functions.Get_Translation_Phrase("THERMOCOUPLE_T"))
                {
                    Transmitter.sensorFamily = Sensor_Family.THERMOCOUPLE;
                    Transmitter.sensorType = Sensor_Types.THERMOCOUPLE_T;
                }
                else if (cmbBox_Sensor_Type.SelectedItem.ToString() == Functions.Get_Translation_Phrase("THERMOCOUPLE_B"))
                {
                    Transmitter.sensorFamily = Sensor_Family.THERMOCOUPLE;
                    Transmitter.sensorType = Sensor_Types.THERMOCOUPLE_B;
                }
                else if (cmbBox_Sensor_Type.SelectedItem.ToString() == Functions.Get_Translation_Phrase("THERMOCOUPLE_N"))
                {
                    Transmitter.sensorFamily = Sensor_Family.THERMOCOUPLE;
                    Transmitter.sensorType = Sensor_Types.THERMOCOUPLE_N;
                }
                else if (cmbBox_Sensor_Type.SelectedItem.ToString() == Functions.Get_Translation_Phrase("THERMOCOUPLE_E"))
                {
                    Transmitter.sensorFamily = Sensor_Family.THERMOCOUPLE;
                    Transmitter.sensorType = Sensor_Types.THERMOCOUPLE_E;
                }
                else if (cmbBox_Sensor_Type.SelectedItem.ToString() == Functions.Get_Translation_Phrase("PT100"))
                {
                    // RTD types combine the probe with the selected wire option; PT100 with three
                    // wires gives PT100_3W. If the wire text matches none of the three phrases,
                    // sensorType keeps its earlier value while sensorFamily has already been set
                    // to RTD.
                    Transmitter.sensorFamily = Sensor_Family.RTD;
                    if (cmbWiresNumber.SelectedItem.ToString() == Functions.Get_Translation_Phrase("TWO_WIRES"))
                    {
                        Transmitter.sensorType = Sensor_Types.PT100_2W;
                    }
                    else if (cmbWiresNumber.SelectedItem.ToString() == Functions.Get_Translation_Phrase("THREE_WIRES"))
                    {
                        Transmitter.sensorType = Sensor_Types.PT100_3W;
                    }
                    else if (cmbWiresNumber.SelectedItem.ToString() == Functions.Get_Translation_Phrase("FOUR_WIRES"))
                    {
                        Transmitter.sensorType = Sensor_Types.PT100_4W;
                    }
                }
                else if (cmbBox_Sensor_Type.SelectedItem.ToString() == Functions.Get_Translation_Phrase("PT1000"))
                {
                    Transmitter.sensorFamily = Sensor_Family.RTD;
                    if (cmbWiresNumber.SelectedItem.ToString() == Functions.Get_Translation_Phrase("TWO_WIRES"))
                    {
                        Transmitter.sensorType = Sensor_Types.PT1000_2W;
                    }
                    else if (cmbWiresNumber.SelectedItem.ToString() == Functions.Get_Translation_Phrase("THREE_WIRES"))
                    {
                        Transmitter.sensorType = Sensor_Types.PT1000_3W;
                    }
                    else if (cmbWiresNumber.SelectedItem.ToString() == Functions.Get_Translation_Phrase("FOUR_WIRES"))
                    {
                        Transmitter.sensorType = Sensor_Types.PT1000_4W;
                    }
                }
                else if (cmbBox_Sensor_Type.SelectedItem.ToString() == Functions.Get_Translation_Phrase("PT500"))
                {
                    Transmitter.sensorFamily = Sensor_Family.RTD;
                    if (cmbWiresNumber.SelectedItem.ToString() == Functions.Get_Translation_Phrase("TWO_WIRES"))
                    {
                        Transmitter.sensorType = Sensor_Types.PT500_2W;
                    }
                    else if (cmbWiresNumber.SelectedItem.ToString() == Functions.Get_Translation_Phrase("THREE_WIRES"))
                    {
                        Transmitter.sensorType = Sensor_Types.PT500_3W;
                    }
                    else if (cmbWiresNumber.SelectedItem.ToString() == Functions.Get_Translation_Phrase("FOUR_WIRES"))
                    {
                        Transmitter.sensorType = Sensor_Types.PT500_4W;
                    }

                }
                // Each value is converted to a 16-bit integer. A value outside the Int16 range
                // throws, and the catch then shows the exception with the fields after it left
                // unassigned.
                Transmitter.currentOffset = Convert.ToInt16(this.UpDown_CurrOffset.Value);
                Transmitter.tempMax = Convert.ToInt16(this.UpDown_Temp_Max.Value);
                Transmitter.tempMin = Convert.ToInt16(this.UpDown_Temp_Min.Value);
                // With no selection the struct keeps its earlier error-signal value.
                if (cmbNAMURCurrent.SelectedIndex >= 0)
                    Transmitter.namurErroSignal = (byte)cmbNAMURCurrent.SelectedIndex;
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.ToString(), "Loading Sensor config", MessageBoxButton.OK, MessageBoxImage.Exclamation);
            }
        }

        /// <summary>
        /// Write all sensor configuration to the device
        /// </summary>
        /// <returns>
        /// NO_ERROR if abandons 
        /// EXCEPTION if something went wrong on it
        /// </returns>
        public Func_Return Write_Configuration()
        {
            // Starts as NO_ERROR, so a configuration that ValidateConfigurations rejects returns
            // NO_ERROR without anything being sent.
            Func_Return returnValue = Func_Return.NO_ERROR;
            SetControlInactive();

            //Check if device is the right one
            THT202_Functions.Device_Info_struct Device_Info = new THT202_Functions.Device_Info_struct();
            Device_Info = Functions.Get_Device_Info();
            //Validate device
            Func_Return Validation = Validate_Model(Device_Info.Model_String);
            if (Validation != Func_Return.DEVICE_FOUND)
            {
                returnValue = Validation;
            }
            else
            {
                //Verify and Load all the config from the device
                Universal_Transmitter = Functions.Get_Configurations_From_Device(this.WorkingModel.ToString());
                btn_Get_Temp_PT.Focusable = true;
                Keyboard.Focus(btn_Get_Temp_PT);
                Compile_Trasmitter_Info(ref this.Universal_Transmitter);
                if (Functions.ValidateConfigurations(Universal_Transmitter))
                {
                    str_PgBar = "Writting Configuration to Device...";
                    btn_Get_Temp_PT.Focusable = true;
                    Keyboard.Focus(btn_Get_Temp_PT);
                    // The method returns whatever Send_Configuration_to_Device reports.
                    returnValue = Functions.Send_Configuration_to_Device(Universal_Transmitter);
                }
            }
            // Reached on every path, including a failed model check, so the wait cursor is always
            // cleared here.
            SetControlActive();
            return returnValue;
        }


        /// <summary>
        /// Sets the wait cursor to indicate that the control is busy
        /// </summary>
        private void SetControlInactive()
        {
            // Pairs with SetControlActive; callers run their device work between the two calls on
            // the UI thread.
            Mouse.OverrideCursor = System.Windows.Input.Cursors.Wait;
            this.Refresh();
        }
        /// <summary>
        /// Changes the control opacity and normalizes cursor indicating that the control is active
        /// </summary>
        private void SetControlActive()
        {
            // Clears the cursor override and sets grid_control back to full opacity.
            Mouse.OverrideCursor = null;
            this.grid_control.Opacity = 1;
            this.Refresh();
        }
        /// <summary>
        /// Loads all settings to a modbus writer to set the default sensor configuration, read the limits from the device, and set the device name to a default
        /// </summary>
        /// <returns></returns>
        public Func_Return Load_Default_Settings()
        {
            // Only delegates to Functions. The controls are not reloaded here, so they keep
            // showing the earlier values.
            str_PgBar = "Setting defaults...";
            Func_Return returnValue = Functions.Load_default_settings();
            return returnValue;

        }
        /// <summary>
        /// Calls the Save_File method to save a new configuration to a file
        /// </summary>
        /// <returns></returns>
        public Func_Return Save_Configuration()
        {
            // With a file open, this overwrites FilePath without a dialog; with no file open,
            // SaveFunction asks for a path first, as Save As does.
            return this.SaveFunction();

        }

        /// <summary>
        /// Calls the Save_File method to save a new configuration to a selected file
        /// </summary>
        public Func_Return SaveAs_Configuration()
        {
            // Clearing FileOpen forces SaveFunction to show the dialog. If the save does not
            // complete, the earlier open state, path and name are restored.
            bool wasOpen = this.FileOpen;
            string oldPath = this.FilePath;
            string oldName = this.FileName;
            this.FileOpen = false;
            Func_Return result = this.SaveFunction();
            if (result != Func_Return.FILE_SAVED)
            {
                this.FileOpen = wasOpen;
                this.FilePath = oldPath;
                this.FileName = oldName;
            }
            return result;
        }
        /// <summary>
        /// Saves the current configuration to a new file
        /// </summary>
        private Func_Return SaveFunction()
        {
            try
            {
                Microsoft.Win32.SaveFileDialog sfd = new Microsoft.Win32.SaveFileDialog();
                sfd.CheckPathExists = true;
                // DefaultExt adds .xml when the user types a name without an extension.
                sfd.DefaultExt = ".xml";
                sfd.Filter = "XML files|*.xml";
                Keyboard.Focus(btn_Get_Temp_PT);
                if (!this.FileOpen)
                {
                    // ShowDialog returns a nullable bool, and .Value is false when the dialog is
                    // cancelled. Cancelling leaves FilePath and FileName as they were.
                    if (sfd.ShowDialog().Value == false)
                    {
                        return Func_Return.FILE_NOT_SAVED;
                    }
                    // FileName is the full path, used for writing; SafeFileName is only the name
                    // with its extension, used for display.
                    this.FilePath = sfd.FileName;
                    this.FileName = sfd.SafeFileName;
                }
                // The controls are compiled into the struct just before writing, so the file
                // matches what is on screen.
                Compile_Trasmitter_Info(ref Universal_Transmitter);
                // Only EXCEPTION counts as a failure here; any other result of Save_Configuration
                // is treated as a successful save.
                if (Functions.Save_Configuration(Universal_Transmitter, this.FilePath, WorkingModel) == Func_Return.EXCEPTION)
                {
                    return Func_Return.FILE_NOT_SAVED;
                }
                this.FileSaved = true;
                this.FileOpen = true;
                // Setting the plain name without the asterisk raises FileNameChanged, so the host
                // shows the saved state.
                this.txtFileName.Text = FileName;

                return Func_Return.FILE_SAVED;
            }
            catch
            {
                // An exception after the dialog leaves the new FilePath and FileName in place with
                // FileOpen unchanged. SaveAs_Configuration restores the old values because
                // EXCEPTION is not FILE_SAVED.
                return Func_Return.EXCEPTION;
            }
        }
        /// <summary>
        /// Allows the user to select a saved configuration file and loads it into the program
        /// </summary>
        /// <returns></returns>
        public Func_Return OpenConfiguration()
        {
            try
            {
                Microsoft.Win32.OpenFileDialog ofd = new Microsoft.Win32.OpenFileDialog();
                ofd.CheckPathExists = true;
                ofd.DefaultExt = ".xml";
                ofd.Filter = "XML files|*.xml";
                // The prompt appears only when an open file has unsaved edits: Yes saves first, No
                // discards them, and Cancel ends without opening anything.
                if ((this.FileOpen) && (!this.FileSaved))
                {
                    MessageBoxResult response = MessageBox.Show(Functions.Get_Translation_Phrase("UNSAVED_QUESTION") + " " + FileName + " ?", "DalneLor Configurator", MessageBoxButton.YesNoCancel, MessageBoxImage.Question);
                    if (response == MessageBoxResult.Yes)
                    {
                        Save_Configuration();
                    }
                    else if (response == MessageBoxResult.Cancel)
                    {
                        return Func_Return.FILE_NOT_OPEN;
                    }
                }
                if (ofd.ShowDialog().Value == false)
                {
                    return Func_Return.FILE_OPENED;
                }
                // Open_Configuration fills Universal_Transmitter through ref. WorkingModel is
                // passed along, and a file for another model comes back as MODEL_NOT_SUPPORTED.
                Func_Return openValue = Functions.Open_Configuration(ref Universal_Transmitter, ofd.FileName, this.WorkingModel);
                // On an unsupported model or a read error, the path, FileOpen, FileName and the
                // fields stay as before.
                if (openValue == Func_Return.MODEL_NOT_SUPPORTED)
                {
                    MessageBox.Show(Functions.Get_Translation_Phrase("INVALID_CONFIG"), "", MessageBoxButton.OK, MessageBoxImage.Asterisk);
                    return openValue;
                }
                else if (openValue == Func_Return.EXCEPTION)
                {
                    MessageBox.Show(Functions.Get_Translation_Phrase("CORRUPT_FILE"), "", MessageBoxButton.OK, MessageBoxImage.Asterisk);
                    return openValue;
                }
                // The file state is set only after the file was read as a supported configuration.
                this.FilePath = ofd.FileName;
                this.FileOpen = true;
                this.FileName = ofd.SafeFileName;

                // Fills the controls from the loaded struct. FileOpen is already true, so the
                // change handlers mark the file unsaved and add the asterisk during this call.
                Load_Sensor_Fields();

                // These two steps come after Load_Sensor_Fields so that they undo the unsaved mark
                // it caused: the plain name replaces the asterisked one and FileSaved becomes
                // true.
                this.txtFileName.Text = FileName;
                this.FileSaved = true;

                return openValue;
            }
            catch
            {
                return Func_Return.EXCEPTION;
            }
        }
        /// <summary>
        /// Opens a file by its path and its file name
        /// </summary>
        /// <param name="filePath">file path</param>
        /// <param name="fileName">file name</param>
        public Func_Return OpenConfiguration(string filePath, string fileName)
        {
            try
            {

                // Same flow as the dialog version but without the unsaved-changes prompt; the
                // caller supplies both the full path and the display name.
                Func_Return openValue = Functions.Open_Configuration(ref Universal_Transmitter, filePath, this.WorkingModel);

                if (openValue == Func_Return.MODEL_NOT_SUPPORTED)
                {
                    MessageBox.Show(Functions.Get_Translation_Phrase("INVALID_CONFIG"), "", MessageBoxButton.OK, MessageBoxImage.Asterisk);
                    return openValue;
                }
                else if (openValue == Func_Return.EXCEPTION)
                {
                    MessageBox.Show(Functions.Get_Translation_Phrase("CORRUPT_FILE"), "", MessageBoxButton.OK, MessageBoxImage.Asterisk);
                    return openValue;
                }
                this.FilePath = filePath;
                this.FileOpen = true;
                this.FileName = fileName;
                // As in the dialog version, loading the fields marks the file unsaved, and the two
                // steps after it clear that mark.
                Load_Sensor_Fields();
                this.txtFileName.Text = this.FileName;
                this.FileSaved = true;
                return openValue;
            }
            catch
            {
                return Func_Return.EXCEPTION;
            }
        }

        /// <summary>
        /// Sets the language chnaged
        /// </summary>

        public void Set_Language(string Language)
        {
            // Only changes the language held by Functions. The controls are relabelled when
            // Set_Strings2User runs; the tooltips are translated each time they are built.
            Functions.Set_Language_Selected(Language);
        }


        /// <summary>
        /// CREATE THE TechData PDF REPORT.
        /// </summary>
        public void createPDF()
        {
            // Reading the device first refreshes Universal_Transmitter and, through
            // Compile_Trasmitter_Info, aligns it with the controls. Any result other than NO_ERROR
            // ends without a report.
            if (this.Read_Configuration() == Func_Return.NO_ERROR) //Verify if the theres no error reading config.
            {
                System.Drawing.Image img = null;
                ReportPDF.ReportPDF PDF = new ReportPDF.ReportPDF();
                ReportPDF.ReportPDF.Transmitter_Report_Struct Transmitter_Report = new ReportPDF.ReportPDF.Transmitter_Report_Struct();
                // Model starts as the enum name; the translated report title is appended only
                // after the save dialog is accepted.
                Transmitter_Report.Model = this.WorkingModel.ToString();
                Transmitter_Report.Descriptor = this.Universal_Transmitter.Descriptor;
                Transmitter_Report.outputUnits = "mA";
                Transmitter_Report.currentOffsetUnits = "uA";


                //C PDF CONFIGURATION DATE INFO, COMES AS FOLOWS DD-MM-YYYY.
                Transmitter_Report.ConfigurationDate = String.Concat(System.DateTime.Today.Day.ToString(), "-", System.DateTime.Today.Month.ToString(), "-", System.DateTime.Today.Year.ToString());
                Transmitter_Report.CurrOffset = this.Universal_Transmitter.currentOffset.ToString();
                Transmitter_Report.ResistanceOffset = null;
                Transmitter_Report.InvertOutput = null;
                Transmitter_Report.FW_Version = this.Universal_Transmitter.firmwareVersion.Major.ToString() + "." + this.Universal_Transmitter.firmwareVersion.Minor.ToString() + "." + this.Universal_Transmitter.firmwareVersion.Revision.ToString();
                Transmitter_Report.HW_Version = this.Universal_Transmitter.hardwareVersion.Major.ToString() + "." + this.Universal_Transmitter.hardwareVersion.Minor.ToString() + "." + this.Universal_Transmitter.hardwareVersion.Revision.ToString();
                Transmitter_Report.TempMax = this.Universal_Transmitter.tempMax.ToString();
                Transmitter_Report.TempMin = this.Universal_Transmitter.tempMin.ToString();
                // The output range and current limits are fixed texts, not read from the advanced
                // fields. ToString uses the current culture, so 3.8 may appear as 3,8.
                Transmitter_Report.CurrMin = (4).ToString();
                Transmitter_Report.CurrMax = (20).ToString();
                Transmitter_Report.CurrLimitDown = (3.8).ToString();
                Transmitter_Report.CurrLimitUp = (20.5).ToString();
                // Only one error current is filled: signal 0 gives the 3.2 mA down-scale value,
                // and any other value gives the 21.0 mA up-scale value.
                if (Universal_Transmitter.namurErroSignal == 0)
                {
                    Transmitter_Report.CurrErrorDown = (3.2).ToString();
                    Transmitter_Report.CurrErrorUp = null;
                }
                else
                {
                    Transmitter_Report.CurrErrorUp = (21.0).ToString();
                    Transmitter_Report.CurrErrorDown = null;
                }
                Transmitter_Report.SerialNumber = "I" + this.Universal_Transmitter.serialNumber.ToString();
                Transmitter_Report.SensorType = Functions.Get_Translation_Phrase((this.Universal_Transmitter.sensorType).ToString());

                // The connection image depends on the family. RTD picks the file by wire count;
                // model M with three wires loads M_RTD_3F.png from the PDF products folder.
                // Thermocouples use M_Thermocouple.png. Other families leave img null and the
                // units and wire count unset. Image.FromFile throws when a file is missing, and
                // nothing in this method catches it.
                if (Universal_Transmitter.sensorFamily == Sensor_Family.RTD)
                {

                    Transmitter_Report.inputUnits = "ºC";
                    if (Universal_Transmitter.sensorType == Sensor_Types.PT100_2W || Universal_Transmitter.sensorType == Sensor_Types.PT500_2W || Universal_Transmitter.sensorType == Sensor_Types.PT1000_2W)
                    {
                        Transmitter_Report.NumberWires = "2";
                        img = System.Drawing.Image.FromFile(appPath + ReportProdutcsPath + this.WorkingModel + "_RTD_2F.png");

                    }
                    else if (Universal_Transmitter.sensorType == Sensor_Types.PT100_3W || Universal_Transmitter.sensorType == Sensor_Types.PT500_3W || Universal_Transmitter.sensorType == Sensor_Types.PT1000_3W)
                    {
                        Transmitter_Report.NumberWires = "3";
                        img = System.Drawing.Image.FromFile(appPath + ReportProdutcsPath + this.WorkingModel + "_RTD_3F.png");
                    }
                    else if (Universal_Transmitter.sensorType == Sensor_Types.PT100_4W || Universal_Transmitter.sensorType == Sensor_Types.PT500_4W || Universal_Transmitter.sensorType == Sensor_Types.PT1000_4W)
                    {
                        Transmitter_Report.NumberWires = "4";
                        img = System.Drawing.Image.FromFile(appPath + ReportProdutcsPath + this.WorkingModel + "_RTD_4F.png");
                        Transmitter_Report.ResistanceOffset = null;
                    }
                }
                else if (Universal_Transmitter.sensorFamily == Sensor_Family.THERMOCOUPLE)
                {
                    Transmitter_Report.inputUnits = "ºC";
                    //TC should have the same image for 2, 3, or 4, wires
                    Transmitter_Report.ResistanceOffset = null;
                    Transmitter_Report.NumberWires = null;
                    img = System.Drawing.Image.FromFile(appPath + ReportProdutcsPath + this.WorkingModel + "_Thermocouple.png");
                }

                Microsoft.Win32.SaveFileDialog sfd = new Microsoft.Win32.SaveFileDialog();
                sfd.CheckPathExists = true;
                sfd.DefaultExt = ".pdf";
                sfd.Filter = "PDF files|*.pdf";
                // Nothing is written if the PDF dialog is cancelled. The background and product
                // images are loaded only after the dialog is accepted.
                if (sfd.ShowDialog().Value == true)
                {
                    Transmitter_Report.FilePath2Save = sfd.FileName; //*PDF Path to save

                    Transmitter_Report.Model = Transmitter_Report.Model + " " + Functions.Get_Translation_Phrase("REPORT_TITLE");
                    System.Drawing.Image bg_Image = System.Drawing.Image.FromFile(appPath + ReportLayoutPath + LayoutName);   //Select bg image
                    System.Drawing.Image Image = null; //THT001 IMAGE UP TOP
                    Image = System.Drawing.Image.FromFile(appPath + ReportProdutcsPath + this.WorkingModel + ".png");
                    // A non-null return is treated as an error text and shown to the user; null
                    // means the report was created.
                    string createPDFreturn = PDF.TransmitterHeadReport(Transmitter_Report, bg_Image, Image, img, Functions.Get_Language_Selected());
                    if (createPDFreturn != null)
                    {
                        MessageBox.Show(createPDFreturn, "", MessageBoxButton.OK, MessageBoxImage.Exclamation);
                    }
                }
            }
        }




        //Called if this tab is clicked and loads the serial port settings
        private void Grid_IsVisibleChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            try
            {
                // Tests this control's Visibility rather than the event's new value. When visible,
                // the serial settings are copied and the host receives the current file name;
                // otherwise the host receives an empty name.
                if (this.Visibility == System.Windows.Visibility.Visible)
                {
                    Functions.Copy_Serial_Settings();
                }
                if (this.Visibility == System.Windows.Visibility.Visible)
                {
                    this.FileNameChanged(txtFileName.Text);
                }
                else
                {
                    this.FileNameChanged("");
                }
            }
            catch { }
        }


        private void txtBox_Trans_Descritpion_Univ_MouseEnter(object sender, MouseEventArgs e)
        {
            // The tooltip is rebuilt on each mouse enter, so its text follows the language
            // selected at that moment.
            Functions.Add_ToolTip(this.txtBox_Trans_Descritpion, Functions.Get_Translation_Phrase("TOOLTIP_DESC"));

        }



        private void cmbBox_Sensor_Type_Univ_MouseEnter(object sender, MouseEventArgs e)
        {
            Functions.Add_ToolTip(cmbBox_Sensor_Type, Functions.Get_Translation_Phrase("TOOLTIP_SENSOR"));
        }

        private void UpDown_Temp_Min_PT100_MouseEnter(object sender, MouseEventArgs e)
        {
            Tooltip_Temperature_MAx_Min();
        }

        private void UpDown_Temp_Max_PT100_MouseEnter(object sender, MouseEventArgs e)
        {
            Tooltip_Temperature_MAx_Min();
        }

        private void Tooltip_Temperature_MAx_Min()
        {
            // The text is a translated prefix followed by the minimum and the maximum of
            // temp_limits, each on its own line. With the load-time defaults, those numbers are 0
            // and 100.
            if (this.cmbBox_Sensor_Type.SelectedItem.ToString() == Functions.Get_Translation_Phrase("LINEAR_MV") ||
                    this.cmbBox_Sensor_Type.SelectedItem.ToString() == Functions.Get_Translation_Phrase("LINEAR_0_1V"))
            {
                Functions.Add_ToolTip(UpDown_Temp_Min, Functions.Get_Translation_Phrase("TOOLTIP_MILIVOLTS")
                    + System.Environment.NewLine + Functions.Get_Translation_Phrase("MINIMUM") + temp_limits.Minimum.ToString() +
                    System.Environment.NewLine + Functions.Get_Translation_Phrase("MAXIMUM") + temp_limits.Maximum.ToString());
            }
            else if (this.cmbBox_Sensor_Type.SelectedItem.ToString() == Functions.Get_Translation_Phrase("LINEAR_RESISTANCE"))
            {
                Functions.Add_ToolTip(UpDown_Temp_Min, Functions.Get_Translation_Phrase("TOOLTIP_RESISTANCE")
                    + System.Environment.NewLine + Functions.Get_Translation_Phrase("MINIMUM") + temp_limits.Minimum.ToString() +
                    System.Environment.NewLine + Functions.Get_Translation_Phrase("MAXIMUM") + temp_limits.Maximum.ToString());
            }
            else
            {
                Functions.Add_ToolTip(UpDown_Temp_Min, Functions.Get_Translation_Phrase("TOOLTIP_TEMPERATURE")
                    + System.Environment.NewLine + Functions.Get_Translation_Phrase("MINIMUM") + temp_limits.Minimum.ToString() +
                    System.Environment.NewLine + Functions.Get_Translation_Phrase("MAXIMUM") + temp_limits.Maximum.ToString());
            }
            // The maximum box reuses the ToolTip object just set on the minimum box, so both show
            // the same range text.
            UpDown_Temp_Max.ToolTip = UpDown_Temp_Min.ToolTip;
        }


        private void cmbBOx_WiresNumber_PT100_MouseEnter(object sender, MouseEventArgs e)
        {
            Functions.Add_ToolTip(cmbWiresNumber, Functions.Get_Translation_Phrase("TOOLTIP_WIRES"));
        }

        private void txt_Res_Comp_PT100_KeyDown(object sender, System.Windows.Input.KeyEventArgs e)
        {

            // Only the listed keys reach the text box: the top-row digits, the numpad digits, the
            // numpad decimal key, comma and period. Every other key, editing and navigation keys
            // included, is marked handled.
            if (!(e.Key == Key.D1 ||
                       e.Key == Key.D2 ||
                       e.Key == Key.D3 ||
                       e.Key == Key.D4 ||
                       e.Key == Key.D5 ||
                       e.Key == Key.D6 ||
                       e.Key == Key.D7 ||
                       e.Key == Key.D8 ||
                       e.Key == Key.D9 ||
                       e.Key == Key.D0 ||
                       e.Key == Key.NumPad0 ||
                       e.Key == Key.NumPad1 ||
                       e.Key == Key.NumPad2 ||
                       e.Key == Key.NumPad3 ||
                       e.Key == Key.NumPad4 ||
                       e.Key == Key.NumPad5 ||
                       e.Key == Key.NumPad6 ||
                       e.Key == Key.NumPad7 ||
                       e.Key == Key.NumPad8 ||
                       e.Key == Key.NumPad9 ||
                       e.Key == Key.Decimal ||
                       e.Key == Key.OemComma ||
                       e.Key == Key.OemPeriod))
            {

                e.Handled = true;
                return;
            }

        }

        private void btn_Get_Temp_PT_MouseEnter(object sender, MouseEventArgs e)
        {
            Functions.Add_ToolTip(btn_Get_Temp_PT, Functions.Get_Translation_Phrase("TOOLTIP_BTN_MEASURE_TEMP"));
        }

        private void txt_Temp_PT_MouseEnter(object sender, MouseEventArgs e)
        {
            Functions.Add_ToolTip(txt_Temp_PT, Functions.Get_Translation_Phrase("TOOLTIP_TXT_TEMP"));
        }

        private void UpDown_Curr_Min_PT100_MouseEnter(object sender, MouseEventArgs e)
        {
            // The minimum comes from Current_limits, and the maximum is the current text of
            // txtMaxCurrent, which is 20 after HideShowAdvancedOptions hides the advanced fields.
            Functions.Add_ToolTip(this.txtMinCurrent, Functions.Get_Translation_Phrase("TOOLTIP_CURR") + System.Environment.NewLine + Functions.Get_Translation_Phrase("MINIMUM") +
                Current_limits.current_min.ToString() + System.Environment.NewLine + Functions.Get_Translation_Phrase("MAXIMUM") + txtMaxCurrent.Text);
        }

        private void UpDown_Curr_Max_PT100_MouseEnter(object sender, MouseEventArgs e)
        {
            // The minimum is the current text of txtMinCurrent, and the maximum comes from
            // Current_limits.
            Functions.Add_ToolTip(this.txtMaxCurrent, Functions.Get_Translation_Phrase("TOOLTIP_CURR") + System.Environment.NewLine + Functions.Get_Translation_Phrase("MINIMUM") +
               txtMinCurrent.Text + System.Environment.NewLine + Functions.Get_Translation_Phrase("MAXIMUM") + Current_limits.current_max.ToString());
        }

        private void UpDown_CurrOffset_PT100_MouseEnter(object sender, MouseEventArgs e)
        {
            Functions.Add_ToolTip(this.UpDown_CurrOffset, Functions.Get_Translation_Phrase("TOOLTIP_CURR_OFFSET"));
        }

        private void UpDown_Down_Limit_PT100_MouseEnter(object sender, MouseEventArgs e)
        {
            Functions.Add_ToolTip(txtLowCurrentLimit, Functions.Get_Translation_Phrase("TOOLTIP_ERROR"));

        }

        private void UpDown_UP_Limit_PT100_MouseEnter(object sender, MouseEventArgs e)
        {
            Functions.Add_ToolTip(txtUpperCurrentLimit, Functions.Get_Translation_Phrase("TOOLTIP_ERROR_UP"));
        }

        private void UpDown_DownScale_Error_PT100_MouseEnter(object sender, MouseEventArgs e)
        {

            Functions.Add_ToolTip(this.cmbNAMURCurrent, Functions.Get_Translation_Phrase("TOOLTIP_DOWNSCALE_ERROR"));
        }




        /// <summary>
        /// SET ALL TEXT STRINGS WITH THE SELECTED LANGUAGE
        /// </summary>
        public void Set_Strings2User()
        {
            this.grpBox_configuration.Header = Functions.Get_Translation_Phrase("CONFIGURATION");
            this.lbl_Trans_Descritpion_Univ.Content = Functions.Get_Translation_Phrase("TRANS_DESCRI");
            this.lbl_Sensor_Type_Univ.Content = Functions.Get_Translation_Phrase("SENSOR_TYPE");
            this.lblInputConfig.Content = Functions.Get_Translation_Phrase("INPUT_CONFIG");
            this.lblOutputConfig.Content = Functions.Get_Translation_Phrase("OUTPUT_CONFIG");
            this.lblMinTemp.Content = Functions.Get_Translation_Phrase("TEMP_MIN");
            this.lblMaxTemp.Content = Functions.Get_Translation_Phrase("TEMP_MAX");
            this.lblTempUnit3.Content = lblTempUnit2.Content = lblTempUnit1.Content = Functions.Get_Translation_Phrase("UNIT_DEGREES");
            this.lblMaxCurrent.Content = Functions.Get_Translation_Phrase("CURRENT_MAX");
            this.lblMinCurrent.Content = Functions.Get_Translation_Phrase("CURRENT_MIN");
            // lblOffsetCurrent gets the units text here and is given the offset phrase further
            // down, so the later text is the one shown.
            this.lblmA1.Content = lblmA2.Content = lblmA3.Content = lblmA4.Content = lblmA6.Content = lblmA4.Content = lblOffsetCurrent.Content = Functions.Get_Translation_Phrase("CURRENT_UNITS");
            this.lblWiresNumber.Content = Functions.Get_Translation_Phrase("WIRES_NUMBER");

            this.lblDownLimit.Content = Functions.Get_Translation_Phrase("DOWN_ERROR");
            this.lblUPLimit.Content = Functions.Get_Translation_Phrase("UP_ERROR");
            this.btn_Get_Temp_PT.Content = Functions.Get_Translation_Phrase("GET_TEMPERATURE");
            this.lblOffsetCurrent.Content = Functions.Get_Translation_Phrase("CURRENT_OFFSET");
            this.lbl_error_Limits.Content = Functions.Get_Translation_Phrase("ERROR_LIMITS");
            this.lblDownScaleError.Content = Functions.Get_Translation_Phrase("DOWNSCALE");
            this.lbl_Current_Limits.Content = Functions.Get_Translation_Phrase("CURR_LIMITS");

            // Busca y remplaza los datos de traducción de probe type
            string[] arr_CmbBox_Sensor_Type = Functions.Get_Sensor_Probes();
            // The selected index is saved before the texts are replaced, so it can be restored
            // afterwards.
            int tmpCmbBox_Sensor_Type = cmbBox_Sensor_Type.SelectedIndex;

            if (this.cmbBox_Sensor_Type.Items.Count != 0)
            {
                for (int n = 0; n < this.cmbBox_Sensor_Type.Items.Count; n++)
                {
                    // Texts are replaced by position, so Get_Sensor_Probes must return at least as
                    // many entries, in the same order, as when the list was filled. A shorter
                    // array throws IndexOutOfRangeException.
                    this.cmbBox_Sensor_Type.Items[n] = arr_CmbBox_Sensor_Type[n];
                }

                // Restoring the index raises SelectionChanged, which reloads the limits and marks
                // an open file unsaved.
                cmbBox_Sensor_Type.SelectedIndex = tmpCmbBox_Sensor_Type;
            }

            // Busca y remplaza los datos de traducción de Wires number selection
            int arr_CmbWiresNumber = 0;

            // An index of -1 means nothing is selected; index 0 is used in that case.
            if (cmbWiresNumber.SelectedIndex != -1)
            {
                arr_CmbWiresNumber = cmbWiresNumber.SelectedIndex;
            }


            if (this.cmbWiresNumber.Items.Count != 0)
            {
                // Rebuilt only if the list was already filled by the loaded handler. It always
                // ends with the single three-wire entry, translated into the new language.
                this.cmbWiresNumber.Items.Clear();
                this.cmbWiresNumber.Items.Add(Functions.Get_Translation_Phrase("THREE_WIRES")); //Add 3 wires as deafault option
                this.cmbWiresNumber.SelectedIndex = arr_CmbWiresNumber; //Select Defaul
            }
        }






        /// <summary>
        /// CHECK IF CONNECTED DEVICE IS CORRECT
        /// </summary>
        /// <param name="deviceInfo"></param>
        private Func_Return Validate_Model(Device_Models deviceInfo)
        {
            // Three outcomes. The same model as WorkingModel gives DEVICE_FOUND with no message.
            // The default model is treated as no device and gives DEVICE_NOT_FOUND. Any other
            // model gives MODEL_NOT_SUPPORTED. Both failures show a message box and clear the wait
            // cursor, so callers can return without restoring it.
            if (deviceInfo != this.WorkingModel)
            {
                if (deviceInfo == Device_Models.TEKTHT001_DEFAULT)
                {
                    MessageBox.Show(Functions.Get_Translation_Phrase("GET_DEVICE_INFO"), "", MessageBoxButton.OK, MessageBoxImage.Asterisk);
                    Mouse.OverrideCursor = null;
                    return Func_Return.DEVICE_NOT_FOUND;
                }
                else
                {
                    MessageBox.Show(Functions.Get_Translation_Phrase("WRONG_DEVICE"), "", MessageBoxButton.OK, MessageBoxImage.Asterisk);
                    Mouse.OverrideCursor = null;
                    return Func_Return.MODEL_NOT_SUPPORTED;
                }
            }
            return Func_Return.DEVICE_FOUND;
        }

        /// <summary>
        /// CONTROL VISIBLE ADVANCED OPTIONS OR NOT
        /// </summary>
        public bool HideShowAdvancedOptions()
        {

            // A toggle keyed on the visibility of txtLowCurrentLimit. If it is visible, the
            // advanced fields are hidden; otherwise they are shown. Each call flips the state and
            // returns the new AdvancedOptions.
            if (this.txtLowCurrentLimit.Visibility == Visibility.Visible)
            {
                AdvancedOptions = false;
                this.lblDownScaleError.Visibility = this.lbl_Current_Limits.Visibility = this.separator4.Visibility = this.lblDownLimit.Visibility = this.txtLowCurrentLimit.Visibility = this.lblmA3.Visibility = this.lblUPLimit.Visibility = this.txtUpperCurrentLimit.Visibility = this.lblmA4.Visibility = this.lbl_error_Limits.Visibility = this.separator1.Visibility = this.cmbNAMURCurrent.Visibility = this.lblmA6.Visibility = this.lblOffsetCurrent.Visibility = this.UpDown_CurrOffset.Visibility = lblmA5.Visibility = Visibility.Hidden;

                // Hiding the advanced fields also sets the shown output range to 4 and 20. Both
                // current boxes stay disabled in either state.
                this.txtMinCurrent.Text = (4).ToString();
                this.txtMaxCurrent.Text = (20).ToString();
                this.txtMinCurrent.IsEnabled = this.txtMaxCurrent.IsEnabled = false;
            }
            else
            {
                AdvancedOptions = true;
                this.lblDownScaleError.Visibility = this.lbl_Current_Limits.Visibility = this.separator4.Visibility = this.lblDownLimit.Visibility = this.txtLowCurrentLimit.Visibility = this.lblmA3.Visibility = this.lblUPLimit.Visibility = this.txtUpperCurrentLimit.Visibility = this.lblmA4.Visibility = this.lbl_error_Limits.Visibility = this.separator1.Visibility = this.cmbNAMURCurrent.Visibility = this.lblmA6.Visibility = this.lblOffsetCurrent.Visibility = this.UpDown_CurrOffset.Visibility = lblmA5.Visibility = Visibility.Visible;
                this.txtMinCurrent.IsEnabled = this.txtMaxCurrent.IsEnabled = false;
            }
            // Load_grid re-applies the visibility for the current sensor, including the NAMUR
            // selector for resistive sensors when advanced options are on.
            Load_grid();
            return AdvancedOptions;
        }

        private void UpDown_CurrOffset_PreviewTextInput(object sender, System.Windows.Input.TextCompositionEventArgs e)
        {

        }

        private void UpDown_CurrOffset_ValueChanged(object sender, RoutedPropertyChangedEventArgs<object> e)
        {
            try
            {
                // Uses the same change flagging as the offset handler near the top of the class;
                // either one marks an open file unsaved.
                ConfigChanged();
            }
            catch { }
        }

        private void cmbNAMURCurrent_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            try
            {
                ConfigChanged();
            }
            catch { }
        }

        private void UpDown_Temp_Min_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                // KeyDown flags a change on any key, even one that does not alter the value.
                ConfigChanged();
            }
            catch { }
        }

        private void UpDown_Temp_Max_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                ConfigChanged();
            }
            catch { }
        }

        private void UpDown_CurrOffset_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                // As with the temperature boxes, any key press in the offset box marks an open
                // file unsaved.
                ConfigChanged();
            }
            catch { }
        }


    }
}

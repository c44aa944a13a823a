/*
 * Hosts a WPF configuration panel for one transmitter model. It loads limit ranges and translated
 * labels into spinners and combo boxes, reads a device's configuration into those fields, and
 * compiles the fields back into Universal_Transmitter, which is then sent to the device, saved to
 * or opened from an XML file, or printed as a PDF report. Universal_Transmitter is the state that
 * device reads, file opens, compiles and reports all pass through, while the limit tables fetched
 * by Load_grid bound the spinners. The field handlers raise the private ConfigChanged event, which
 * marks an open file unsaved and adds an asterisk to its displayed name. The selected sensor is
 * recognised by comparing combo box text with translated phrases, so the combo items and those
 * phrases must come from the same language.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using System.IO;
using Microsoft.Win32;
using System.Linq;
using System.Windows.Resources;

namespace TELLARIX
{
    /// <summary>
    /// Interaction logic for TELLARIX.xaml
    /// </summary>
    public partial class TELLARIX : UserControl
    {
        /// <summary>
        /// Takes no arguments; the subscriber added in the constructor reacts to any field change
        /// in the same way.
        /// </summary>
        delegate void ConfigChangedHandler();        
        /// <summary>
        /// Carries the text of txtFileName, including any unsaved asterisk, or an empty string when
        /// the control is hidden.
        /// </summary>
        public delegate void FileOpened_Handler(string FileName);

        
        /// <summary>
        /// True once a configuration has been saved to or opened from a file. While it is false,
        /// edits do not mark anything unsaved and Save asks for a path.
        /// </summary>
        bool FileOpen = false;
        /// <summary>
        /// Set when converting a field throws inside Compile_Trasmitter_Info or Load_Sensor_Config.
        /// Write_Configuration and SaveFunction read it right after compiling, and when it is set
        /// they send or save nothing.
        /// </summary>
        bool CompileFailed = false;
        /// <summary>
        /// Full path of the current file. The save and open paths write it, and it is passed to
        /// Functions.Save_Configuration.
        /// </summary>
        string FilePath;
        /// <summary>
        /// Holds the state last chosen by HideShowAdvancedOptions; Load_grid reads it to decide
        /// whether the advanced RTD fields are shown again.
        /// </summary>
        public bool AdvancedOptions;
        /// <summary>
        /// Directory of the running executable; the product, report layout and sensor image folders
        /// below are appended to it.
        /// </summary>
        string appPath;
        /// <summary>
        /// Raised by the field handlers through this.ConfigChanged(). It is subscribed in the
        /// constructor only after InitializeComponent, so a handler fired while the XAML loads
        /// finds a null delegate, and the try/catch around each call absorbs the resulting
        /// exception.
        /// </summary>
        event ConfigChangedHandler ConfigChanged;
        /// <summary>
        /// Raised from txtFileName_TextChanged and Grid_IsVisibleChanged with the name to display.
        /// </summary>
        public event FileOpened_Handler FileNameChanged;

        /// <summary>
        /// Device, translation, limit table, file and tooltip calls all go through this one
        /// instance.
        /// </summary>
        public TELLARIX_Functions Functions = new TELLARIX_Functions();

        //variaveis de comunicação com o dispositivo
        private TELLARIX_Functions.Temperature_limits_struct temp_limits = new TELLARIX_Functions.Temperature_limits_struct();
        /// <summary>
        /// Values written into the four limit and error spinners whenever chk_Namur_PT100 becomes
        /// checked.
        /// </summary>
        private TELLARIX_Functions.NAMUR_Limits_struct Namur_limits = new TELLARIX_Functions.NAMUR_Limits_struct();
        /// <summary>
        /// Ranges for the limit and error spinners, applied by Load_grid and applied again when
        /// NAMUR is unchecked.
        /// </summary>
        private TELLARIX_Functions.Error_Limits_struct Error_limits = new TELLARIX_Functions.Error_Limits_struct();
        /// <summary>
        /// Range of the two output current spinners.
        /// </summary>
        private TELLARIX_Functions.Current_Limits_struct Current_limits = new TELLARIX_Functions.Current_Limits_struct();
        /// <summary>
        /// Minimum, maximum and default refresh time; the default seeds the refresh spinner when
        /// the group box loads.
        /// </summary>
        private TELLARIX_Functions.Refresh_Time_Struct Time_Refresh_limits = new TELLARIX_Functions.Refresh_Time_Struct();
        /// <summary>
        /// Range of the current offset spinner.
        /// </summary>
        private TELLARIX_Functions.Offset_Current_struct Offset_Current_Limits = new TELLARIX_Functions.Offset_Current_struct();
        /// <summary>
        /// The configuration shared by device reads, file opens, compiles, saves and reports.
        /// Currents inside are whole numbers in tenths of the displayed unit: 4.0 is kept as 40 and
        /// shown again as 40 / 10 = 4.0.
        /// </summary>
        private TELLARIX_Functions.Univ_Trans_001 Universal_Transmitter = new TELLARIX_Functions.Univ_Trans_001();

        //Flag para saber se Save/SaveAs os dados foram guardados com sucesso ou não.
        bool FileSaved = true;
        //string with the name of the file
        string FileName = "";
        /// <summary>
        /// Model this panel was built for. Validate_Model rejects any other attached model, and its
        /// enum name picks the product and report images.
        /// </summary>
        private Device_Models WorkingModel;

        //variaveis para os relatorios
        String ReportLayoutPath = "/images/PDF/Layouts/";
        /// <summary>
        /// Folder of the per-model report images, named with the model plus "_Thermocouple.png" or
        /// "_RTD_&lt;wires&gt;F.png".
        /// </summary>
        String ReportProdutcsPath = "/images/PDF/Products/";
        /// <summary>
        /// Folder of the product picture shown on the panel, named after WorkingModel.
        /// </summary>
        String ProdutcsPath = "/images/Products/";
        /// <summary>
        /// Background layout image used for every report, whatever the model.
        /// </summary>
        String LayoutName = "Layout_THU_THP.jpg";


        /// <summary>
        /// Stores the model, resolves the application folder, builds the XAML and subscribes the
        /// change tracker before loading the product picture.
        /// </summary>
        public TELLARIX(Device_Models workingModel)
        {
            this.WorkingModel = workingModel;
            // MainModule.FileName is the executable's full path; GetDirectoryName drops the file
            // name so the relative image folders can be appended.
            appPath = System.IO.Path.GetDirectoryName((System.Diagnostics.Process.GetCurrentProcess().MainModule.FileName));
            InitializeComponent();
            // From here on, field handlers reach TELLARIX_ConfigChanged instead of a null event.
            this.ConfigChanged += TELLARIX_ConfigChanged;
            // An exception while loading or styling the picture is swallowed, so it cannot stop
            // the control from being constructed.
            try
            {

                // With no model (NONE) no product picture is loaded.
                if (WorkingModel != Device_Models.NONE)
                {
                    // Enum ToString gives the member name, so a model named X looks for appPath +
                    // "/images/Products/X.png". If the file is missing, the image stays empty, but
                    // the size and shadow below are still applied.
                    if (File.Exists(appPath + ProdutcsPath + this.WorkingModel + ".png"))
                        imageProd.Source = Functions.LoadImageFromFile(appPath + ProdutcsPath + this.WorkingModel + ".png");

                    // The fixed 96 x 84 size applies whether or not a picture was found.
                    imageProd.Width = 96;
                    imageProd.Height = 84;

                    // A soft black drop shadow, 10 blur, 20 depth and 60 % opacity, is attached to
                    // the product picture.
                    System.Windows.Media.Effects.DropShadowEffect dropShadowEffect = new System.Windows.Media.Effects.DropShadowEffect();
                    dropShadowEffect.Color = Colors.Black;
                    dropShadowEffect.BlurRadius = 10;
                    dropShadowEffect.ShadowDepth = 20;
                    dropShadowEffect.Opacity = 0.6;

                    imageProd.Effect = dropShadowEffect;
                }

            }
            catch { }

        }

        #region Loads

        /// <summary>
        /// Fills the wire-count combo with three translated entries. Their order matters: index 0
        /// is two wires, 1 is three and 2 is four, and Set_Strings2User rewrites them by these
        /// indices.
        /// </summary>
        private void cmbBOx_WiresNumber_PT100_Loaded(object sender, RoutedEventArgs e)
        {
            cmbBOx_WiresNumber_PT100.Items.Add(Functions.Get_Translation_Phrase("TWO_WIRES"));
            cmbBOx_WiresNumber_PT100.Items.Add(Functions.Get_Translation_Phrase("THREE_WIRES"));
            cmbBOx_WiresNumber_PT100.Items.Add(Functions.Get_Translation_Phrase("FOUR_WIRES"));
            // Two wires is preselected, so SelectedItem is never null for the wire comparisons in
            // Load_Sensor_Config.
            this.cmbBOx_WiresNumber_PT100.SelectedItem = cmbBOx_WiresNumber_PT100.Items[0];
        }
        /// <summary>
        /// Builds the initial form: translated labels, advanced toggle, sensor list, limits, then
        /// default values. Any exception in these steps is swallowed, leaving later steps undone.
        /// </summary>
        private void grpBox_configuration_Loaded(object sender, RoutedEventArgs e)
        {
            try
            {

                // The sensor combo is still empty here, so the item renaming in Set_Strings2User
                // is skipped. Its refresh value of 1000 is replaced by the table default further
                // down.
                Set_Strings2User();

                // Flips the advanced state once; which way it goes depends on the visibility
                // lbl_Time_Refresh has in the XAML.
                HideShowAdvancedOptions();

                // The probe names come back already translated, and Load_grid and
                // Compile_Trasmitter_Info compare against the same translations.
                string[] Sensors = Functions.Get_Sensor_Probes();

                for (int counter = 0; counter < Sensors.Count(); counter++)
                    this.cmbBox_Sensor_Type_Univ.Items.Add(Sensors[counter]);

                // No sensor is selected yet, so this Load_grid call stops inside its own catch
                // where it first reads SelectedItem. Setting SelectedIndex to 0 below raises
                // SelectionChanged, which runs Load_grid again for the first probe.
                Load_grid();

                // Default descriptor text; setting it raises the description TextChanged handler.
                this.txtBox_Trans_Descritpion_Univ.Text = "DalneLorElectronics";

                this.cmbBox_Sensor_Type_Univ.SelectedIndex = 0;//RTD parameters
                // The spinners start at the edges of the ranges Load_grid just fetched: the full
                // temperature span, the full current span and the widest error limits.
                this.UpDown_Temp_Min_PT100.Value = temp_limits.Minimum;
                this.UpDown_Temp_Max_PT100.Value = temp_limits.Maximum;
                this.UpDown_TimeRefresh_Univ.Value = (int)Time_Refresh_limits.Default;
                this.UpDown_Curr_Max_PT100.Value = Current_limits.current_max;
                this.UpDown_Curr_Min_PT100.Value = Current_limits.current_min;
                this.UpDown_DownScale_Error_PT100.Value = Error_limits.error_Down_minimum;
                this.UpDown_UPScale_Error_PT100.Value = Error_limits.error_Up_maximum;
                // If the box was unchecked, this raises chk_Namur_PT100_Checked, which overwrites
                // the limit and error values set above with Namur_limits and locks those four
                // spinners.
                this.chk_Namur_PT100.IsChecked = true;

                //hide show textbox
                this.txtFileName.Visibility = Visibility.Hidden;
                // From now on, every change of the file name text, including the asterisk, is
                // forwarded to FileNameChanged.
                this.txtFileName.TextChanged += new TextChangedEventHandler(txtFileName_TextChanged);

            }
            catch { }
        }
        /// <summary>
        /// Re-reads the limit tables, applies them as spinner ranges, clamps the temperature values
        /// into the new span and sets the wiring controls and unit labels for the selected sensor.
        /// It runs on every sensor change, from HideShowAdvancedOptions and from
        /// Load_Sensor_Fields. All of it sits in one catch, so a failure part way through leaves
        /// the remaining steps undone.
        /// </summary>
        private void Load_grid()
        {
            try
            {
                Time_Refresh_limits = Functions.Get_Time_Refresh_Values();

                // Only the temperature table is looked up by sensor name; the other tables are
                // fetched without arguments.
                temp_limits = Functions.Get_Temperature_Limits(this.cmbBox_Sensor_Type_Univ.SelectedItem.ToString());

                Current_limits = Functions.Get_Current_Limits();

                Offset_Current_Limits = Functions.Get_Offset_Limits();

                Namur_limits = Functions.Get_Namur_Limits();

                Error_limits = Functions.Get_Error_Limits();

                // Both temperature spinners get one shared range, which the min/max ValueChanged
                // handlers then narrow against each other.
                UpDown_Temp_Max_PT100.Minimum = UpDown_Temp_Min_PT100.Minimum = temp_limits.Minimum;
                UpDown_Temp_Max_PT100.Maximum = UpDown_Temp_Min_PT100.Maximum = temp_limits.Maximum;

                UpDown_TimeRefresh_Univ.Maximum = (int)Time_Refresh_limits.Maximum;
                UpDown_TimeRefresh_Univ.Minimum = (int)Time_Refresh_limits.Minimum;

                UpDown_Curr_Min_PT100.Minimum = UpDown_Curr_Max_PT100.Minimum = Current_limits.current_min;
                UpDown_Curr_Min_PT100.Maximum = UpDown_Curr_Max_PT100.Maximum = Current_limits.current_max;

                // The offset goes back to 0 on every call, so changing the sensor drops an entered
                // offset; Load_Sensor_Fields sets it again after calling Load_grid.
                UpDown_CurrOffset_PT100.Value = (decimal)0;
                UpDown_CurrOffset_PT100.Maximum = Offset_Current_Limits.offset_max;
                UpDown_CurrOffset_PT100.Minimum = Offset_Current_Limits.offset_min;

                // Error and limit spinners share ranges: both down spinners use the error_Down
                // bounds and both up spinners use the error_Up bounds.
                UpDown_DownScale_Error_PT100.Maximum = UpDown_Down_Limit_PT100.Maximum = Error_limits.error_Down_maximum;
                UpDown_DownScale_Error_PT100.Minimum = UpDown_Down_Limit_PT100.Minimum = Error_limits.error_Down_minimum;
                UpDown_UPScale_Error_PT100.Maximum = UpDown_UP_Limit_PT100.Maximum = Error_limits.error_Up_maximum;
                UpDown_UPScale_Error_PT100.Minimum = UpDown_UP_Limit_PT100.Minimum = Error_limits.error_Up_minimum;
                

                // Clamps values left from the previous sensor. For example, a minimum of -200
                // becomes 0 when the new sensor's lowest limit is 0.
                if (this.UpDown_Temp_Min_PT100.Value < temp_limits.Minimum) { this.UpDown_Temp_Min_PT100.Value = temp_limits.Minimum; }

                if (this.UpDown_Temp_Max_PT100.Value > temp_limits.Maximum) { this.UpDown_Temp_Max_PT100.Value = temp_limits.Maximum; }

                // Both temperature spinners are re-enabled on every sensor change.
                this.UpDown_Temp_Max_PT100.IsEnabled = this.UpDown_Temp_Min_PT100.IsEnabled = true;

                #region PT / RES sensor fields

                // Resistive inputs (PT100, PT500, PT1000 and LINEAR_RESISTANCE) show the
                // wire-count controls.
                if (this.cmbBox_Sensor_Type_Univ.SelectedItem.ToString() == Functions.Get_Translation_Phrase("PT100") ||
                    this.cmbBox_Sensor_Type_Univ.SelectedItem.ToString() == Functions.Get_Translation_Phrase("PT500") ||
                    this.cmbBox_Sensor_Type_Univ.SelectedItem.ToString() == Functions.Get_Translation_Phrase("PT1000") ||
                    this.cmbBox_Sensor_Type_Univ.SelectedItem.ToString() == Functions.Get_Translation_Phrase("LINEAR_RESISTANCE"))
                {
                    lbl_Wires_Number_PT100.Visibility = this.cmbBOx_WiresNumber_PT100.Visibility = Visibility.Visible;

                    // The cable-resistance and downscale error controls come back only in advanced
                    // mode; in basic mode they stay as HideShowAdvancedOptions left them.
                    if (AdvancedOptions)
                    {
                        this.UpDown_DownScale_Error_PT100.Visibility =
                        lbl_DownScale_error_RTD.Visibility =
                        lbl_mA_6_PT100.Visibility =
                        lbl_Res_Comp_PT100.Visibility =
                        this.txt_Res_Comp_PT100.Visibility =
                        this.lbl_ohms_PT100.Visibility =
                        this.btn_Measure_Res_PT100.Visibility = Visibility.Visible;
                    }


                    // Linear resistance relabels the range in ohms and the measure button as a
                    // resistance reading; PT sensors use degrees.
                    if (this.cmbBox_Sensor_Type_Univ.SelectedItem.ToString() == Functions.Get_Translation_Phrase("LINEAR_RESISTANCE"))
                    {
                        lbl_Temp_Unit_1_PT100.Content =
                        lbl_Temp_Unit_2_PT100.Content =
                        lbl_Temp_Unit_3_PT100.Content = Functions.Get_Translation_Phrase("OHMS_UNITS");
                        lbl_Temp_Max_PT100.Content = Functions.Get_Translation_Phrase("RES_MAX");
                        lbl_Temp_Min_PT100.Content = Functions.Get_Translation_Phrase("RES_MIN");
                        this.btn_Get_Temp_PT.Content = Functions.Get_Translation_Phrase("GET_RESISTANCE");
                    }
                    else
                    {
                        lbl_Temp_Unit_1_PT100.Content =
                        lbl_Temp_Unit_2_PT100.Content =
                        lbl_Temp_Unit_3_PT100.Content = Functions.Get_Translation_Phrase("UNIT_DEGREES");
                        lbl_Temp_Max_PT100.Content = Functions.Get_Translation_Phrase("TEMP_MAX");
                        lbl_Temp_Min_PT100.Content = Functions.Get_Translation_Phrase("TEMP_MIN");
                        this.btn_Get_Temp_PT.Content = Functions.Get_Translation_Phrase("GET_TEMPERATURE");

                    }
                }
                #endregion

                else if (this.cmbBox_Sensor_Type_Univ.SelectedItem.ToString() == Functions.Get_Translation_Phrase("THERMOCOUPLE_J") ||
                        this.cmbBox_Sensor_Type_Univ.SelectedItem.ToString() == Functions.Get_Translation_Phrase("THERMOCOUPLE_K") ||
                        this.cmbBox_Sensor_Type_Univ.SelectedItem.ToString() == Functions.Get_Translation_Phrase("THERMOCOUPLE_R") ||
                        this.cmbBox_Sensor_Type_Univ.SelectedItem.ToString() == Functions.Get_Translation_Phrase("THERMOCOUPLE_S") ||
                        this.cmbBox_Sensor_Type_Univ.SelectedItem.ToString() == Functions.Get_Translation_Phrase("THERMOCOUPLE_T") ||
                        this.cmbBox_Sensor_Type_Univ.SelectedItem.ToString() == Functions.Get_Translation_Phrase("THERMOCOUPLE_B") ||
                        this.cmbBox_Sensor_Type_Univ.SelectedItem.ToString() == Functions.Get_Translation_Phrase("THERMOCOUPLE_N") ||
                        this.cmbBox_Sensor_Type_Univ.SelectedItem.ToString() == Functions.Get_Translation_Phrase("THERMOCOUPLE_E") ||
                        this.cmbBox_Sensor_Type_Univ.SelectedItem.ToString() == Functions.Get_Translation_Phrase("LINEAR_MV") ||
                        this.cmbBox_Sensor_Type_Univ.SelectedItem.ToString() == Functions.Get_Translation_Phrase("LINEAR_0_1V"))
                {

                    // Thermocouples and the two voltage inputs hide the wire, cable-resistance and
                    // downscale error controls, even in advanced mode.
                    lbl_Wires_Number_PT100.Visibility =
                    this.cmbBOx_WiresNumber_PT100.Visibility =
                    lbl_Res_Comp_PT100.Visibility =
                    this.txt_Res_Comp_PT100.Visibility =
                    this.lbl_ohms_PT100.Visibility =
                    this.btn_Measure_Res_PT100.Visibility =
                    Visibility.Hidden;

                    this.UpDown_DownScale_Error_PT100.Visibility =
                    lbl_DownScale_error_RTD.Visibility =
                    lbl_mA_6_PT100.Visibility = Visibility.Hidden;

                    // The voltage inputs show their range in millivolts; thermocouples keep
                    // degrees.
                    if (this.cmbBox_Sensor_Type_Univ.SelectedItem.ToString() == Functions.Get_Translation_Phrase("LINEAR_MV") ||
                        this.cmbBox_Sensor_Type_Univ.SelectedItem.ToString() == Functions.Get_Translation_Phrase("LINEAR_0_1V"))
                    {
                        lbl_Temp_Max_PT100.Content = Functions.Get_Translation_Phrase("TENS_MAX");
                        lbl_Temp_Min_PT100.Content = Functions.Get_Translation_Phrase("TENS_MIN");
                        lbl_Temp_Unit_1_PT100.Content =
                        lbl_Temp_Unit_2_PT100.Content =
                        lbl_Temp_Unit_3_PT100.Content = Functions.Get_Translation_Phrase("MILIVOLTS");
                        this.btn_Get_Temp_PT.Content = Functions.Get_Translation_Phrase("GET_MILIVOLTS");
                    }
                    else
                    {
                        lbl_Temp_Max_PT100.Content = Functions.Get_Translation_Phrase("TEMP_MAX");
                        lbl_Temp_Min_PT100.Content = Functions.Get_Translation_Phrase("TEMP_MIN");
                        lbl_Temp_Unit_1_PT100.Content =
                        lbl_Temp_Unit_2_PT100.Content =
                        lbl_Temp_Unit_3_PT100.Content = Functions.Get_Translation_Phrase("UNIT_DEGREES");
                        this.btn_Get_Temp_PT.Content = Functions.Get_Translation_Phrase("GET_TEMPERATURE");
                    }
                }

                else
                    this.grid_PT_Sensor_Universal.Visibility = this.grid_PT_Sensor_Universal.Visibility = Visibility.Hidden;
            }
            catch { }
        }


        #endregion


        #region ConfigChanged Events from the transmiter


        /// <summary>
        /// Only an open file can become unsaved. The shown name is always FileName plus one
        /// asterisk, so ten edits of a.xml still show a.xml*. Setting the text raises
        /// txtFileName_TextChanged, which forwards the name to FileNameChanged.
        /// </summary>
        private void TELLARIX_ConfigChanged()
        {
            if (FileOpen)
            {
                this.FileSaved = false;
                this.txtFileName.Text = this.FileName + "*";
            }
        }
        /// <summary>
        /// Returns false only while a file is open with unsaved edits. With no file open it returns
        /// true even after edits, because TELLARIX_ConfigChanged ignores them then.
        /// </summary>
        public Boolean allConfigsSaved()
        {
            if (FileOpen == true && FileSaved == false) { return false; }
            else return true;
        }
        /// <summary>
        /// Returns null when no file is open; otherwise returns FileName, which never carries the
        /// asterisk.
        /// </summary>
        public String GetFileName()
        {
            if (this.FileOpen) { return this.FileName; }
            else return null;
        }
        /// <summary>
        /// Any edit of the descriptor counts as a configuration change.
        /// </summary>
        private void txtBox_Trans_Descritpion_Univ_TextChanged(object sender, TextChangedEventArgs e)
        {
            try { this.ConfigChanged(); }
            catch { }
        }
        /// <summary>
        /// The two NAMUR boxes mirror each other: each handler sets the other box. WPF raises
        /// Checked or Unchecked only when the state really changes, so the pair settles after one
        /// round instead of looping.
        /// </summary>
        private void chk_Namur_Error_PT100_Checked(object sender, RoutedEventArgs e)
        {
            try
            {
                this.chk_Namur_PT100.IsChecked = true;
                this.ConfigChanged();
            }
            catch { }
        }
        /// <summary>
        /// Unchecking the error box unchecks the limit box, whose handler restores the device
        /// values and unlocks the spinners.
        /// </summary>
        private void chk_Namur_Error_PT100_Unchecked(object sender, RoutedEventArgs e)
        {
            try
            {
                this.chk_Namur_PT100.IsChecked = false;
                this.ConfigChanged();
            }
            catch { }
        }
        /// <summary>
        /// Offset changes, including the reset to 0 in Load_grid, count as configuration changes.
        /// </summary>
        private void UpDown_CurrOffset_PT100_ValueChanged(object sender, RoutedPropertyChangedEventArgs<object> e)
        {
            try { this.ConfigChanged(); }
            catch { }
        }
        /// <summary>
        /// Checks the attached model, then reads one measured value. SetControlActive sits after
        /// the catch, so the cursor is restored even when validation fails or the read throws.
        /// </summary>
        private void btn_Get_Temp_PT_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                SetControlInactive();

                double T;

                TELLARIX_Functions.Device_Info_struct Dispositivo = new TELLARIX_Functions.Device_Info_struct();

                Dispositivo = Functions.Get_Device_Info();

                if (Validate_Model(Dispositivo.Model_String) == Func_Return.DEVICE_FOUND)
                {
                    T = Functions.Read_Temperature();

                    // Two exact returned values are shown as the markers " > Máx" and " < Min"
                    // instead of a number; any other value is printed in the current culture.
                    if (T == 65535) { this.txt_Temp_PT.Text = " > Máx"; }

                    else if (T == -247.0) { this.txt_Temp_PT.Text = " < Min"; }

                    else { this.txt_Temp_PT.Text = T.ToString(); }
                }
            }
            catch { }

            SetControlActive();
        }
        /// <summary>
        /// Same display as btn_Get_Temp_PT_Click, but reads without checking the device model or
        /// changing the cursor.
        /// </summary>
        private void btn_GetTemp_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                double T = Functions.Read_Temperature();

                if (T == 65535) { this.txt_Temp_PT.Text = " > Máx"; }

                else if (T == -247.0) { this.txt_Temp_PT.Text = " < Min"; }

                else { this.txt_Temp_PT.Text = T.ToString(); }
            }
            catch { }
        }
        /// <summary>
        /// Load_grid runs before the change is reported, so the ranges and labels already match the
        /// new sensor.
        /// </summary>
        private void cmbBox_Sensor_Type_Univ_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            try
            {
                Load_grid();
                this.ConfigChanged();
            }
            catch { }
        }
        private void UpDown_TimeRefresh_Univ_ValueChanged(object sender, RoutedPropertyChangedEventArgs<object> e)
        {
            try { this.ConfigChanged(); }
            catch { }
        }
        /// <summary>
        /// Keeps the temperature pair ordered: the max spinner's lower bound follows the min value.
        /// With Min 0 and Max 100, Max.Minimum becomes 0 and Min.Maximum becomes 100.
        /// </summary>
        private void UpDown_Temp_Min_PT100_ValueChanged(object sender, RoutedPropertyChangedEventArgs<object> e)
        {
            try
            {
                UpDown_Temp_Max_PT100.Minimum = UpDown_Temp_Min_PT100.Value;
                this.ConfigChanged();
            }
            catch { }
        }
        /// <summary>
        /// The mirror of the min handler: the min spinner's upper bound follows the max value.
        /// </summary>
        private void UpDown_Temp_Max_PT100_ValueChanged(object sender, RoutedPropertyChangedEventArgs<object> e)
        {
            try
            {
                UpDown_Temp_Min_PT100.Maximum = UpDown_Temp_Max_PT100.Value;
                this.ConfigChanged();
            }
            catch { }
        }
        /// <summary>
        /// A wire-count change is reported only; the stored count is read from the combo at compile
        /// time.
        /// </summary>
        private void cmbBOx_WiresNumber_PT100_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            try { this.ConfigChanged(); }
            catch { }
        }
        /// <summary>
        /// Measures the cable resistance on a validated device and shows it in the compensation
        /// box, then restores the cursor whatever happened.
        /// </summary>
        private void btn_Measure_Res_PT100_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                SetControlInactive();

                double res;

                TELLARIX_Functions.Device_Info_struct Dispositivo = new TELLARIX_Functions.Device_Info_struct();

                Dispositivo = Functions.Get_Device_Info();

                if (Validate_Model(Dispositivo.Model_String) == Func_Return.DEVICE_FOUND)
                {
                    res = Functions.Get_Cable_Resistance();
                    // Convert.ToString uses the current culture, so the text can be parsed back by
                    // Convert.ToSingle at compile time. Setting it also raises
                    // txt_Res_Comp_PT100_TextChanged, so ConfigChanged runs twice here with the
                    // same result.
                    this.txt_Res_Comp_PT100.Text = Convert.ToString(res);
                    this.ConfigChanged();
                }
            }
            catch { }

            SetControlActive();
        }
        /// <summary>
        /// Same cross-bounding as the temperature pair: the max current spinner cannot be lowered
        /// below the min value.
        /// </summary>
        private void UpDown_Curr_Min_PT100_ValueChanged(object sender, RoutedPropertyChangedEventArgs<object> e)
        {
            try { UpDown_Curr_Max_PT100.Minimum = UpDown_Curr_Min_PT100.Value; this.ConfigChanged(); }
            catch { }
        }
        /// <summary>
        /// The min current spinner's upper bound follows the max value.
        /// </summary>
        private void UpDown_Curr_Max_PT100_ValueChanged(object sender, RoutedPropertyChangedEventArgs<object> e)
        {
            try { UpDown_Curr_Min_PT100.Maximum = UpDown_Curr_Max_PT100.Value; this.ConfigChanged(); }
            catch { }
        }
        /// <summary>
        /// NAMUR mode: the four limit and error spinners take the fixed Namur_limits values and are
        /// disabled, so while the box is checked Load_Sensor_Config compiles those values.
        /// </summary>
        private void chk_Namur_PT100_Checked(object sender, RoutedEventArgs e)
        {
            try
            {
                this.UpDown_UP_Limit_PT100.Value = this.Namur_limits.Current_UP;
                this.UpDown_Down_Limit_PT100.Value = this.Namur_limits.Current_DOWN;
                this.UpDown_UPScale_Error_PT100.Value = this.Namur_limits.Error_UpScale;
                this.UpDown_DownScale_Error_PT100.Value = this.Namur_limits.Error_DownScale;
                this.UpDown_Down_Limit_PT100.IsEnabled = false;
                this.UpDown_UP_Limit_PT100.IsEnabled = false;
                this.UpDown_DownScale_Error_PT100.IsEnabled = false;
                this.UpDown_UPScale_Error_PT100.IsEnabled = false;
                this.chk_Namur_Error_PT100.IsChecked = true;
                this.ConfigChanged();
            }
            catch { }
        }
        /// <summary>
        /// Leaving NAMUR mode: the ranges from Error_limits are restored before the values are
        /// written. The values come from Universal_Transmitter, so the spinners show the last read
        /// or opened configuration, each byte in tenths, e.g. 38 becomes 3.8 and 205 becomes 20.5.
        /// </summary>
        private void chk_Namur_PT100_Unchecked(object sender, RoutedEventArgs e)
        {
            try
            {
                this.UpDown_UPScale_Error_PT100.Maximum = UpDown_UP_Limit_PT100.Maximum = Error_limits.error_Up_maximum;
                this.UpDown_UPScale_Error_PT100.Minimum = UpDown_UP_Limit_PT100.Minimum = Error_limits.error_Up_minimum;
                this.UpDown_DownScale_Error_PT100.Maximum = UpDown_Down_Limit_PT100.Maximum = Error_limits.error_Down_maximum;
                this.UpDown_DownScale_Error_PT100.Minimum = UpDown_Down_Limit_PT100.Minimum = Error_limits.error_Down_minimum;

                this.UpDown_UP_Limit_PT100.Value = Convert.ToDecimal(Universal_Transmitter.Curr_Out_Upper_Limit) / 10;
                this.UpDown_Down_Limit_PT100.Value = Convert.ToDecimal(Universal_Transmitter.Curr_Out_Lower_Limit) / 10;
                this.UpDown_DownScale_Error_PT100.Value = Convert.ToDecimal(Universal_Transmitter.Curr_Out_Lower_Error) / 10;
                this.UpDown_UPScale_Error_PT100.Value = Convert.ToDecimal(Universal_Transmitter.Curr_Out_Upper_Error) / 10;

                this.UpDown_Down_Limit_PT100.IsEnabled = true;
                this.UpDown_UP_Limit_PT100.IsEnabled = true;
                this.UpDown_DownScale_Error_PT100.IsEnabled = true;
                this.UpDown_UPScale_Error_PT100.IsEnabled = true;
                this.chk_Namur_Error_PT100.IsChecked = false;
                this.ConfigChanged();
            }
            catch { }
        }
        /// <summary>
        /// Inversion is read from the box at compile time; here it is only reported.
        /// </summary>
        private void chkBox_Invert_Output_PT100_Checked(object sender, RoutedEventArgs e)
        {
            try { this.ConfigChanged(); }
            catch { }
        }
        private void chkBox_Invert_Output_PT100_Unchecked(object sender, RoutedEventArgs e)
        {
            try { this.ConfigChanged(); }
            catch { }
        }
        /// <summary>
        /// The four limit and error spinners report changes only; their values are compiled later.
        /// </summary>
        private void UpDown_Down_Limit_PT100_ValueChanged(object sender, RoutedPropertyChangedEventArgs<object> e)
        {
            try { this.ConfigChanged(); }
            catch { }
        }
        private void UpDown_UP_Limit_PT100_ValueChanged(object sender, RoutedPropertyChangedEventArgs<object> e)
        {
            try { this.ConfigChanged(); }
            catch { }
        }
        private void UpDown_DownScale_Error_PT100_ValueChanged(object sender, RoutedPropertyChangedEventArgs<object> e)
        {
            try { this.ConfigChanged(); }
            catch { }
        }
        private void UpDown_UPScale_Error_PT100_ValueChanged(object sender, RoutedPropertyChangedEventArgs<object> e)
        {
            try { this.ConfigChanged(); }
            catch { }
        }
        /// <summary>
        /// Typing in the compensation box and the KeyUp separator rewrite both report a change.
        /// </summary>
        private void txt_Res_Comp_PT100_TextChanged(object sender, TextChangedEventArgs e)
        {
            try { this.ConfigChanged(); }
            catch { }
        }
        /// <summary>
        /// Forwards the displayed name, asterisk included, to the host.
        /// </summary>
        private void txtFileName_TextChanged(object sender, TextChangedEventArgs e)
        {
            FileNameChanged(this.txtFileName.Text);
        }
        #endregion

        //connect and get device configs
        public Func_Return Search_Connect()
        {
            // Returns DEVICE_NOT_FOUND when no model answers, DEVICE_FOUND_SET_ON_TEST_MODE when
            // Read_Configuration returns NO_ERROR, and EXCEPTION when anything throws. A model
            // that answered but whose read returned anything else reaches the final return and
            // gives DEVICE_FOUND.
            try
            {
                TELLARIX_Functions.Device_Info_struct Info = new TELLARIX_Functions.Device_Info_struct();

                Info = Functions.Get_Device_Info();

                if (Info.Model_String != Device_Models.NONE)
                {
                    // Read_Configuration enters configuration mode and reads the device's configuration.
                    if (Read_Configuration() == Func_Return.NO_ERROR)
                        return Func_Return.DEVICE_FOUND_SET_ON_TEST_MODE;
                }
                else { return Func_Return.DEVICE_NOT_FOUND; }

            }
            catch { return Func_Return.EXCEPTION; }
            return Func_Return.DEVICE_FOUND;
        }
        //get device configs
        public Func_Return Read_Configuration()
        {
            // Stays EXCEPTION unless the device reports a nonzero Transmitter_Type and loading the
            // fields does not throw.
            Func_Return Return_Value = Func_Return.EXCEPTION;

            // The wait cursor covers the whole application until SetControlActive or
            // Validate_Model clears it.
            Mouse.OverrideCursor = Cursors.Wait;

            SetControlInactive();

            TELLARIX_Functions.Device_Info_struct Dispositivo = new TELLARIX_Functions.Device_Info_struct();
            Dispositivo = Functions.Get_Device_Info();

            Func_Return Valid = Validate_Model(Dispositivo.Model_String);

            // On a wrong or missing model the method returns here. Validate_Model has already
            // cleared the cursor, because SetControlActive below is not reached on this path.
            if (Valid != Func_Return.DEVICE_FOUND)
            {
                return Valid;
            }
            else
            {
                btn_Get_Temp_PT.Focusable = true;
                Keyboard.Focus(btn_Get_Temp_PT);
                try
                {

                    // Replaces whatever was opened or compiled before with the device's
                    // configuration, looked up by model name.
                    Universal_Transmitter = Functions.Get_Configurations_From_Device(this.WorkingModel.ToString());

                    // A Transmitter_Type of 0 loads nothing and leaves the result as EXCEPTION.
                    if (Universal_Transmitter.Transmitter_Type != 0)
                    {

                        UpDown_TimeRefresh_Univ.Value = (int)Universal_Transmitter.Refresh_Time;
                        txtBox_Trans_Descritpion_Univ.Text = Universal_Transmitter.Descriptor;

                        // When the index changes, selecting the matching translated sensor raises
                        // SelectionChanged, which runs Load_grid for that sensor before the values
                        // are written. If no item matches, the previous selection stays.
                        int i = 0;
                        foreach (object item in cmbBox_Sensor_Type_Univ.Items)
                        {
                            if (item.ToString() == Functions.Get_Translation_Phrase(Universal_Transmitter.Sensor_Type.ToString()))
                            {
                                cmbBox_Sensor_Type_Univ.SelectedIndex = i;
                                break;
                            }
                            i++;
                        }


                        // Pushes every device value into the spinners, boxes and combos.
                        Load_Sensor_Fields();

                        // Compiling right after loading writes the fields back into
                        // Universal_Transmitter. The object then holds the values as the form
                        // shows them, with the invert and NAMUR bits of Calibration_byte set from
                        // the check boxes.
                        Compile_Trasmitter_Info(ref Universal_Transmitter);
                        Return_Value = Func_Return.NO_ERROR;

                    }

                }
                catch { Return_Value = Func_Return.EXCEPTION; }


                SetControlActive();
            }
            return Return_Value;
        }
        //put the configs on the tabs
        private void Load_Sensor_Fields()
        {
            // The loop has no break, so if several items equal the translated sensor name, the
            // last one is selected.
            try
            {

                foreach (object item in cmbBox_Sensor_Type_Univ.Items)
                {

                    if (item.ToString() == Functions.Get_Translation_Phrase(Universal_Transmitter.Sensor_Type.ToString()))
                        cmbBox_Sensor_Type_Univ.SelectedItem = item;

                }


                // Runs before any value is written, so the ranges, the offset reset and the unit
                // labels already match the sensor; the offset it resets is set again below.
                Load_grid();

                // LINEAR_MV, LINEAR_RESISTANCE and LINEAR_0_1V close Sensor_Types. As in
                // Load_Sensor_Config, their range, wires and cable resistance are in Linear.
                bool Linear = Universal_Transmitter.Sensor_Type >= Sensor_Types.LINEAR_MV;
                txtBox_Trans_Descritpion_Univ.Text = Universal_Transmitter.Descriptor;
                UpDown_TimeRefresh_Univ.Value = (int)Universal_Transmitter.Refresh_Time;
                // The same two spinners hold a temperature range or, for linear inputs, the Linear
                // range converted to Int32.
                UpDown_Temp_Max_PT100.Value = Linear ? Convert.ToInt32(Universal_Transmitter.Linear.Maximum) : Universal_Transmitter.Temp_Max;
                UpDown_Temp_Min_PT100.Value = Linear ? Convert.ToInt32(Universal_Transmitter.Linear.Minimum) : Universal_Transmitter.Temp_Min;
                // Bytes in tenths divided by 10m give decimal spinner values, e.g. Curr_Min 40 and
                // Curr_Max 200 show 4.0 and 20.0.
                UpDown_Curr_Max_PT100.Value = Universal_Transmitter.Curr_Max / 10m;
                UpDown_Curr_Min_PT100.Value = Universal_Transmitter.Curr_Min / 10m;
                // The offset goes through double: -5 * 0.1 gives -0.5, and 3 * 0.1 gives
                // 0.30000000000000004, which Convert.ToDecimal rounds to 15 significant digits,
                // giving 0.3.
                double aux = Universal_Transmitter.Current_Offset;
                aux *= 0.1;
                UpDown_CurrOffset_PT100.Value = Convert.ToDecimal(aux); chkBox_Invert_Output_PT100.IsChecked = Universal_Transmitter.InvertOutput;
                // NAMUR order matters. Unchecking here goes through the mirrored boxes, re-enables
                // the limit spinners and refills them; then the four device values are written.
                // When NAMUR is on, checking the box after those values replaces them with
                // Namur_limits.
                if (Universal_Transmitter.NAMUR_Activate == false) { this.chk_Namur_Error_PT100.IsChecked = false; }
                UpDown_Down_Limit_PT100.Value = Convert.ToDecimal(Universal_Transmitter.Curr_Out_Lower_Limit) / 10;
                UpDown_UP_Limit_PT100.Value = Convert.ToDecimal(Universal_Transmitter.Curr_Out_Upper_Limit) / 10;
                UpDown_UPScale_Error_PT100.Value = Convert.ToDecimal(Universal_Transmitter.Curr_Out_Upper_Error) / 10;
                UpDown_DownScale_Error_PT100.Value = Convert.ToDecimal(Universal_Transmitter.Curr_Out_Lower_Error) / 10;
                if (Universal_Transmitter.NAMUR_Activate == true) { this.chk_Namur_Error_PT100.IsChecked = true; }

                // Linear inputs keep their cable resistance in Linear, and RTDs keep theirs in
                // RTD.Resistance_Comp.
                txt_Res_Comp_PT100.Text = (Linear ? Universal_Transmitter.Linear.Cable_Resistance : Universal_Transmitter.RTD.Resistance_Comp).ToString();
                int i = 0;
                // The wire enum name, e.g. THREE_WIRES, is translated and compared with the combo
                // items. Each non-matching item sets index 0, so THREE_WIRES passes index 0 and
                // ends at index 1, and a name with no match leaves two wires selected.
                string Nwires_str = (Linear ? Universal_Transmitter.Linear.Number_Wires : Universal_Transmitter.RTD.Wires_Number).ToString();
                foreach (object item in cmbBOx_WiresNumber_PT100.Items)
                {
                    if (item.ToString() == Functions.Get_Translation_Phrase(Nwires_str))
                    {
                        cmbBOx_WiresNumber_PT100.SelectedIndex = i;
                        break;
                    }
                    else
                        cmbBOx_WiresNumber_PT100.SelectedIndex = 0;


                    i++;
                }


            }
            catch (Exception e)
            {
                // The failure is shown to the user; fields set before it keep their new values.
                MessageBox.Show(e.Message, "Loading sensor fields", MessageBoxButton.OK, MessageBoxImage.Warning);
            }
        }
        //Compila a informação dos grids nas variaveis
        private void Compile_Trasmitter_Info(ref TELLARIX_Functions.Univ_Trans_001 Transmitter)
        {
            // Copies the form into Transmitter in place: descriptor, refresh time, and sensor
            // family and type, then Load_Sensor_Config adds ranges, wiring, currents and flag
            // bits. Fields the form has no control for keep the values Transmitter already holds.
            try
            {
                // Cleared at the start of every compile, so the flag reports only this run.
                CompileFailed = false;
                //get general transmitter info
                Transmitter.Descriptor = txtBox_Trans_Descritpion_Univ.Text;
                // The refresh spinner value is narrowed to UInt16.
                Transmitter.Refresh_Time = (UInt16)UpDown_TimeRefresh_Univ.Value;


                // Each probe of the PROBES list sets its family and type here. For any other
                // selection both fields keep the values already in Transmitter.
                if (this.cmbBox_Sensor_Type_Univ.SelectedItem.ToString() == Functions.Get_Translation_Phrase("THERMOCOUPLE_J"))
                {
                    Transmitter.Sensor_Family = Sensor_Family.THERMOCOUPLE;
                    Transmitter.Sensor_Type = Sensor_Types.THERMOCOUPLE_J;
                }
                else if (this.cmbBox_Sensor_Type_Univ.SelectedItem.ToString() == Functions.Get_Translation_Phrase("THERMOCOUPLE_K"))
                {
                    Transmitter.Sensor_Family = Sensor_Family.THERMOCOUPLE;
                    Transmitter.Sensor_Type = Sensor_Types.THERMOCOUPLE_K;
                }
                else if (this.cmbBox_Sensor_Type_Univ.SelectedItem.ToString() == Functions.Get_Translation_Phrase("THERMOCOUPLE_R"))
                {
                    Transmitter.Sensor_Family = Sensor_Family.THERMOCOUPLE;
                    Transmitter.Sensor_Type = Sensor_Types.THERMOCOUPLE_R;
                }
                else if (this.cmbBox_Sensor_Type_Univ.SelectedItem.ToString() == Functions.Get_Translation_Phrase("THERMOCOUPLE_S"))
                {
                    Transmitter.Sensor_Family = Sensor_Family.THERMOCOUPLE;
                    Transmitter.Sensor_Type = Sensor_Types.THERMOCOUPLE_S;
                }
                else if (this.cmbBox_Sensor_Type_Univ.SelectedItem.ToString() == Functions.Get_Translation_Phrase("THERMOCOUPLE_T"))
                {
                    Transmitter.Sensor_Family = Sensor_Family.THERMOCOUPLE;
                    Transmitter.Sensor_Type = Sensor_Types.THERMOCOUPLE_T;
                }
                else if (this.cmbBox_Sensor_Type_Univ.SelectedItem.ToString() == Functions.Get_Translation_Phrase("THERMOCOUPLE_B"))
                {
                    Transmitter.Sensor_Family = Sensor_Family.THERMOCOUPLE;
                    Transmitter.Sensor_Type = Sensor_Types.THERMOCOUPLE_B;
                }
                else if (this.cmbBox_Sensor_Type_Univ.SelectedItem.ToString() == Functions.Get_Translation_Phrase("THERMOCOUPLE_N"))
                {
                    Transmitter.Sensor_Family = Sensor_Family.THERMOCOUPLE;
                    Transmitter.Sensor_Type = Sensor_Types.THERMOCOUPLE_N;
                }
                else if (this.cmbBox_Sensor_Type_Univ.SelectedItem.ToString() == Functions.Get_Translation_Phrase("THERMOCOUPLE_E"))
                {
                    Transmitter.Sensor_Family = Sensor_Family.THERMOCOUPLE;
                    Transmitter.Sensor_Type = Sensor_Types.THERMOCOUPLE_E;
                }
                else if (this.cmbBox_Sensor_Type_Univ.SelectedItem.ToString() == Functions.Get_Translation_Phrase("PT100"))
                {
                    // PT sensors belong to the RTD family; Load_Sensor_Config then fills the RTD
                    // part for them.
                    Transmitter.Sensor_Family = Sensor_Family.RTD;
                    Transmitter.Sensor_Type = Sensor_Types.PT100;
                }
                else if (this.cmbBox_Sensor_Type_Univ.SelectedItem.ToString() == Functions.Get_Translation_Phrase("PT500"))
                {
                    Transmitter.Sensor_Family = Sensor_Family.RTD;
                    Transmitter.Sensor_Type = Sensor_Types.PT500;
                }
                else if (this.cmbBox_Sensor_Type_Univ.SelectedItem.ToString() == Functions.Get_Translation_Phrase("PT1000"))
                {
                    Transmitter.Sensor_Family = Sensor_Family.RTD;
                    Transmitter.Sensor_Type = Sensor_Types.PT1000;
                }
                else if (this.cmbBox_Sensor_Type_Univ.SelectedItem.ToString() == Functions.Get_Translation_Phrase("LINEAR_RESISTANCE"))
                {
                    // LINEAR_RESISTANCE is in the LINEAR family here, although Load_grid groups it
                    // with the PT sensors for the wiring controls.
                    Transmitter.Sensor_Family = Sensor_Family.LINEAR;
                    Transmitter.Sensor_Type = Sensor_Types.LINEAR_RESISTANCE;
                }
                else if (this.cmbBox_Sensor_Type_Univ.SelectedItem.ToString() == Functions.Get_Translation_Phrase("LINEAR_MV"))
                {
                    Transmitter.Sensor_Family = Sensor_Family.LINEAR;
                    Transmitter.Sensor_Type = Sensor_Types.LINEAR_MV;
                }
                else if (this.cmbBox_Sensor_Type_Univ.SelectedItem.ToString() == Functions.Get_Translation_Phrase("LINEAR_0_1V"))
                {
                    Transmitter.Sensor_Family = Sensor_Family.LINEAR;
                    Transmitter.Sensor_Type = Sensor_Types.LINEAR_0_1V;
                }

                // Runs after family and type are set. It reads the combo text again to choose
                // which part receives the range and wiring.
                Load_Sensor_Config(ref Transmitter);
            }
            catch (Exception e)
            {
                CompileFailed = true;
                MessageBox.Show(e.Message, "Compiling Transmitter info", MessageBoxButton.OK, MessageBoxImage.Warning);
            }
        }
        /// <summary>
        /// Writes range, wiring, cable resistance, currents, inversion and NAMUR into Transmitter.
        /// Any conversion failure sets CompileFailed and shows the full exception text, including
        /// the stack trace.
        /// </summary>
        private void Load_Sensor_Config(ref TELLARIX_Functions.Univ_Trans_001 Transmitter)
        {
            try
            {

                if (this.cmbBox_Sensor_Type_Univ.SelectedItem.ToString() == Functions.Get_Translation_Phrase("LINEAR_RESISTANCE") ||
                    this.cmbBox_Sensor_Type_Univ.SelectedItem.ToString() == Functions.Get_Translation_Phrase("LINEAR_MV") ||
                    this.cmbBox_Sensor_Type_Univ.SelectedItem.ToString() == Functions.Get_Translation_Phrase("LINEAR_0_1V"))
                {
                    // Linear inputs write their range only into Linear; Temp_Max and Temp_Min keep
                    // their earlier values.
                    Transmitter.Linear.Maximum = Convert.ToInt16(UpDown_Temp_Max_PT100.Value);
                    Transmitter.Linear.Minimum = Convert.ToInt16(UpDown_Temp_Min_PT100.Value);

                    if (this.cmbBox_Sensor_Type_Univ.SelectedItem.ToString() == Functions.Get_Translation_Phrase("LINEAR_MV") ||
                        this.cmbBox_Sensor_Type_Univ.SelectedItem.ToString() == Functions.Get_Translation_Phrase("LINEAR_0_1V"))
                    {
                        // The voltage inputs are stored as two wires, and their cable resistance
                        // is left unchanged.
                        Transmitter.Linear.Number_Wires = Number_Wires.TWO_WIRES;
                    }
                    else if (this.cmbBOx_WiresNumber_PT100.SelectedItem.ToString() == Functions.Get_Translation_Phrase("TWO_WIRES"))
                    {
                        Transmitter.Linear.Number_Wires = Number_Wires.TWO_WIRES;
                        // Convert.ToSingle parses in the current culture. An empty or non-numeric
                        // box throws FormatException, which sets CompileFailed and so blocks
                        // sending and saving.
                        Transmitter.Linear.Cable_Resistance = Convert.ToSingle(this.txt_Res_Comp_PT100.Text);
                    }
                    else if (this.cmbBOx_WiresNumber_PT100.SelectedItem.ToString() == Functions.Get_Translation_Phrase("THREE_WIRES"))
                    {
                        Transmitter.Linear.Number_Wires = Number_Wires.THREE_WIRES;
                        // For three wires, only THU1102 keeps the typed value in Linear; other
                        // models store 0 there.
                        if (WorkingModel == Device_Models.THU1102)
                            Transmitter.Linear.Cable_Resistance = Convert.ToSingle(this.txt_Res_Comp_PT100.Text);
                        else { Transmitter.Linear.Cable_Resistance = 0; this.txt_Res_Comp_PT100.Text = Transmitter.RTD.Resistance_Comp.ToString(); }

                    }
                    else
                    {
                        // Four wires store 0 cable resistance in Linear.
                        Transmitter.Linear.Number_Wires = Number_Wires.FOUR_WIRES;
                        Transmitter.Linear.Cable_Resistance = 0; this.txt_Res_Comp_PT100.Text = Transmitter.RTD.Resistance_Comp.ToString();
                    }



                }
                else
                {
                    // Thermocouples and RTDs store their range in Temp_Max and Temp_Min as Int16.
                    Transmitter.Temp_Max = Convert.ToInt16(UpDown_Temp_Max_PT100.Value);
                    Transmitter.Temp_Min = Convert.ToInt16(UpDown_Temp_Min_PT100.Value);

                    if (this.cmbBox_Sensor_Type_Univ.SelectedItem.ToString() == Functions.Get_Translation_Phrase("PT100") ||
                       this.cmbBox_Sensor_Type_Univ.SelectedItem.ToString() == Functions.Get_Translation_Phrase("PT500") ||
                       this.cmbBox_Sensor_Type_Univ.SelectedItem.ToString() == Functions.Get_Translation_Phrase("PT1000"))
                    {
                        // The typed compensation is stored first for every wire count; the
                        // four-wire branch then replaces it with 0 and shows 0 in the box.
                        Transmitter.RTD.Resistance_Comp = Convert.ToSingle(this.txt_Res_Comp_PT100.Text);

                        if (this.cmbBOx_WiresNumber_PT100.SelectedItem.ToString() == Functions.Get_Translation_Phrase("TWO_WIRES"))
                        {
                            Transmitter.RTD.Wires_Number = Number_Wires.TWO_WIRES;
                        }
                        else if (this.cmbBOx_WiresNumber_PT100.SelectedItem.ToString() == Functions.Get_Translation_Phrase("THREE_WIRES"))
                        {
                            Transmitter.RTD.Wires_Number = Number_Wires.THREE_WIRES;
                            if (WorkingModel == Device_Models.THU1102)
                                Transmitter.RTD.Resistance_Comp = Convert.ToSingle(this.txt_Res_Comp_PT100.Text);
                            else { Transmitter.RTD.Resistance_Comp = Convert.ToSingle(this.txt_Res_Comp_PT100.Text); this.txt_Res_Comp_PT100.Text = Transmitter.RTD.Resistance_Comp.ToString(); }
                        }
                        else
                        {
                            Transmitter.RTD.Wires_Number = Number_Wires.FOUR_WIRES;
                            Transmitter.RTD.Resistance_Comp = 0; this.txt_Res_Comp_PT100.Text = Transmitter.RTD.Resistance_Comp.ToString();
                        }


                    }
                    else
                    {
                        // Thermocouples record two wires in the RTD part; their compensation value
                        // is left unchanged.
                        Transmitter.RTD.Wires_Number = Number_Wires.TWO_WIRES;
                    }
                }

                //Current and offset

                int aux;
                // Currents are stored as whole tenths: 4.0 gives 40 and 20.5 gives 205.
                // Convert.ToByte throws OverflowException outside 0..255, so 25.6 giving 256
                // fails, and the catch sets CompileFailed.
                aux = Convert.ToInt32((decimal)UpDown_Curr_Min_PT100.Value * 10);
                Transmitter.Curr_Min = Convert.ToByte(aux);
                aux = Convert.ToInt32((decimal)UpDown_Curr_Max_PT100.Value * 10);
                Transmitter.Curr_Max = Convert.ToByte(aux);
                // The offset can be negative and is stored as a signed byte, so only -12.8 to 12.7
                // fit; -0.5 is stored as -5.
                aux = Convert.ToInt32((decimal)UpDown_CurrOffset_PT100.Value * 10);
                Transmitter.Current_Offset = Convert.ToSByte(aux);


                //current limits

                aux = Convert.ToInt32((decimal)UpDown_Down_Limit_PT100.Value * 10);
                // Limit and error currents use the same tenths scale, e.g. 3.8 becomes 38.
                Transmitter.Curr_Out_Lower_Limit = Convert.ToByte(aux);
                aux = Convert.ToInt32((decimal)UpDown_UP_Limit_PT100.Value * 10);
                Transmitter.Curr_Out_Upper_Limit = Convert.ToByte(aux);
                aux = Convert.ToInt32((decimal)UpDown_DownScale_Error_PT100.Value * 10);
                Transmitter.Curr_Out_Lower_Error = Convert.ToByte(aux);
                aux = Convert.ToInt32((decimal)UpDown_UPScale_Error_PT100.Value * 10);
                Transmitter.Curr_Out_Upper_Error = Convert.ToByte(aux);


                if (chkBox_Invert_Output_PT100.IsChecked == true)
                {
                    // Bit 3 (0x08) of Calibration_byte carries the invert flag; the AND with 0xf7
                    // clears only that bit and keeps the others as read.
                    Transmitter.Calibration_byte |= 0x08;//1000
                    Transmitter.InvertOutput = true;
                }
                else
                {
                    Transmitter.Calibration_byte &= 0xf7; //1111 0111
                    Transmitter.InvertOutput = false;
                }


                if (chk_Namur_PT100.IsChecked == true)
                {
                    // Bit 5 (0x20) carries NAMUR, and 0xdf clears only that bit. With both boxes
                    // checked, a byte of 0x00 becomes 0x28.
                    Transmitter.Calibration_byte |= 0x20;//0010 0000
                    Transmitter.NAMUR_Activate = true;
                }
                else
                {
                    Transmitter.Calibration_byte &= 0xdf; //1101 1111
                    Transmitter.NAMUR_Activate = false;
                }
            }
            catch (Exception e)
            {
                CompileFailed = true;
                MessageBox.Show(e.ToString(), "Loading Sensor config", MessageBoxButton.OK, MessageBoxImage.Warning);
            }
        }

        //Download
        public Func_Return Write_Configuration()
        {
            // Sends the form to a validated device. The configuration is read fresh before
            // compiling, so values the form does not set, such as serial number, versions and the
            // other Calibration_byte bits, are sent back as the device reported them.
            SetControlInactive();
            Func_Return ReturnValue;


            TELLARIX_Functions.Device_Info_struct Dispositivo = new TELLARIX_Functions.Device_Info_struct();
            Dispositivo = Functions.Get_Device_Info();
            Func_Return Valid = Validate_Model(Dispositivo.Model_String);
            // A wrong or missing model skips reading and sending and returns Validate_Model's
            // result; SetControlActive still runs.
            if (Valid != Func_Return.DEVICE_FOUND)
            {
                ReturnValue = Valid;
            }
            else
            {

                Universal_Transmitter = Functions.Get_Configurations_From_Device(this.WorkingModel.ToString());

                btn_Get_Temp_PT.Focusable = true;
                Keyboard.Focus(btn_Get_Temp_PT);
                Compile_Trasmitter_Info(ref Universal_Transmitter);

                // A field that cannot be converted is shown and nothing is sent.
                ReturnValue = CompileFailed ? Func_Return.EXCEPTION : Functions.Send_Configuration_to_Device(Universal_Transmitter);
            }
            SetControlActive();
            return ReturnValue;
        }
        //blocks or "unblocks" the control

        private void SetControlInactive()
        {
            // Sets the application-wide wait cursor, which stays until SetControlActive or
            // Validate_Model clears it.
            Mouse.OverrideCursor = Cursors.Wait;
            this.Refresh();
        }
        private void SetControlActive()
        {

            // Clearing OverrideCursor gives every control its own cursor back, and the grid is
            // reset to full opacity.
            Mouse.OverrideCursor = null;
            this.grid_control.Opacity = 1;
            this.Refresh();
        }
        //function for the sensor  < Default values > button
        public Func_Return Load_Default_Settings()
        {
            // Returns Functions' result unchanged; the fields here are not reloaded.
            Func_Return result = Functions.Load_default_settings();

            return result;

        }

        //Function for the Save button
        public Func_Return Save_Configuration()
        {
            // Saves to the open file without a dialog, or asks for a path when no file is open.
            Func_Return result = SaveFunction();
            return result;

        }

        //Function for the Save as.. button
        public Func_Return SaveAs_Configuration()
        {
            // Clearing FileOpen forces the save dialog even when a file is already open. If the
            // save does not complete, the earlier open state, path and name are restored.
            bool wasOpen = FileOpen;
            string oldPath = FilePath;
            string oldName = FileName;
            FileOpen = false;
            Func_Return result = SaveFunction();
            if (result != Func_Return.FILE_SAVED)
            {
                FileOpen = wasOpen;
                FilePath = oldPath;
                FileName = oldName;
            }
            return result;

        }

        /// <summary>
        /// Chooses the path, compiles the form into Universal_Transmitter and writes it.
        /// FILE_NOT_SAVED comes from a cancelled dialog, a failed compile or an EXCEPTION from
        /// Functions.Save_Configuration; EXCEPTION is returned when anything here throws.
        /// </summary>
        private Func_Return SaveFunction()
        {

            try
            {
                SaveFileDialog sfd = new SaveFileDialog();
                sfd.CheckPathExists = true;
                sfd.DefaultExt = ".xml";
                sfd.Filter = "XML files|*.xml";

                if (this.FileOpen == false)
                {
                    if (sfd.ShowDialog() == false)
                        return Func_Return.FILE_NOT_SAVED;
                    else
                    {
                        // FilePath keeps the full path for writing, and FileName takes
                        // SafeFileName, the name without its folder, for display. Both are set
                        // before the write, so after a failed plain Save they point at the chosen
                        // file while FileOpen stays false.
                        this.FilePath = sfd.FileName;
                        this.FileName = sfd.SafeFileName;
                    }
                }

                Compile_Trasmitter_Info(ref Universal_Transmitter);


                // A field that cannot be converted saves nothing, as it sends nothing. Otherwise
                // only an EXCEPTION result from Save_Configuration counts as a failure, and any
                // other result marks the file saved.
                if (CompileFailed || Functions.Save_Configuration(Universal_Transmitter, FilePath, WorkingModel) == Func_Return.EXCEPTION)
                    return Func_Return.FILE_NOT_SAVED;

                // Setting the text to the bare name drops the asterisk and raises FileNameChanged
                // through txtFileName_TextChanged.
                FileSaved = true;
                FileOpen = true;
                txtFileName.Text = FileName;
                return Func_Return.FILE_SAVED;
            }
            catch { return Func_Return.EXCEPTION; }
        }
        //fucntion for the open button
        public Func_Return OpenConfiguration()
        {
            // Opens a configuration file chosen in a dialog, after offering to save unsaved edits,
            // and loads it into the form.
            try
            {
                Func_Return ret;
                OpenFileDialog ofd = new OpenFileDialog();
                ofd.CheckPathExists = true;
                ofd.DefaultExt = ".xml";
                ofd.Filter = "XML files|*.xml";

                // With unsaved edits, Yes saves first without checking the result, No continues
                // and drops the edits, and Cancel returns FILE_NOT_OPEN before any dialog opens.
                if (FileOpen == true && FileSaved == false)
                {
                    MessageBoxResult result = MessageBox.Show(Functions.Get_Translation_Phrase("UNSAVED_QUESTION") + " " + this.FileName + " ?", "DalneLor Configurator", MessageBoxButton.YesNoCancel, MessageBoxImage.Question);

                    if (result == MessageBoxResult.Yes) { this.Save_Configuration(); }
                    else if (result == MessageBoxResult.Cancel) { return Func_Return.FILE_NOT_OPEN; }
                }

                if (ofd.ShowDialog() == false)
                    return Func_Return.FILE_OPENED;
                else
                {

                    // Open_Configuration fills Universal_Transmitter by reference and checks it
                    // against the working model. MODEL_NOT_SUPPORTED and EXCEPTION are each shown
                    // with a translated message and returned.
                    ret = Functions.Open_Configuration(ref Universal_Transmitter, ofd.FileName, this.WorkingModel);

                    if (ret == Func_Return.MODEL_NOT_SUPPORTED)
                    {
                        MessageBox.Show(Functions.Get_Translation_Phrase("INVALID_CONFIG"), "", MessageBoxButton.OK, MessageBoxImage.Information);
                        return ret;
                    }
                    if (ret == Func_Return.EXCEPTION)
                    {
                        MessageBox.Show(Functions.Get_Translation_Phrase("CORRUPT_FILE"), "", MessageBoxButton.OK, MessageBoxImage.Information);
                        return ret;
                    }

                    // File state changes only after Open_Configuration succeeds. On failure the
                    // previous file path, name and flags stay.
                    this.FilePath = ofd.FileName;
                    this.FileOpen = true;
                    this.FileName = ofd.SafeFileName;
                    // Load_Sensor_Fields can raise ConfigChanged through the field handlers while
                    // FileOpen is already true, which adds an asterisk and clears FileSaved.
                    // Setting the text and FileSaved afterwards undoes that, so a freshly opened
                    // file shows as saved.
                    Load_Sensor_Fields();
                    this.txtFileName.Text = FileName;
                    this.FileSaved = true;
                    return ret;
                }

            }
            catch { return Func_Return.EXCEPTION; }
        }
        //fucntion for the memoryTeK
        public Func_Return OpenConfiguration(String filePath, String fileName)
        {
            // Opens a given path with no dialog and no unsaved-edits prompt; fileName is shown
            // exactly as passed. Steps run in the same order as the dialog overload, so the file
            // is still marked saved after Load_Sensor_Fields.
            try
            {
                Func_Return ret = Functions.Open_Configuration(ref Universal_Transmitter, filePath, this.WorkingModel);
                if (ret == Func_Return.MODEL_NOT_SUPPORTED)
                {
                    MessageBox.Show(Functions.Get_Translation_Phrase("INVALID_CONFIG"), "", MessageBoxButton.OK, MessageBoxImage.Information);
                    return ret;
                }
                if (ret == Func_Return.EXCEPTION)
                {
                    MessageBox.Show(Functions.Get_Translation_Phrase("CORRUPT_FILE"), "", MessageBoxButton.OK, MessageBoxImage.Information);
                    return ret;
                }

                this.FilePath = filePath;
                this.FileOpen = true;
                this.FileName = fileName;
                Load_Sensor_Fields();
                this.txtFileName.Text = FileName;
                this.FileSaved = true;
                return ret;

            }
            catch { return Func_Return.EXCEPTION; }
        }
        //function to change the actual language
        public void Set_Language(String Language)
        {
            // Changes the language inside Functions only; labels and combo texts change when
            // Set_Strings2User is called.
            Functions.Set_Language_Selected(Language);
        }

        //Fucntion for the report button
        public void createPDF()
        {
            // The report is built from a fresh device read, and nothing is produced unless
            // Read_Configuration gives NO_ERROR. No exception is caught here, so a missing image
            // file or a failing conversion goes to the caller.
            if (Read_Configuration() == Func_Return.NO_ERROR)
            {
                // Stays null for a sensor that matches neither branch below, and is passed to the
                // report as null.
                System.Drawing.Image Sensor_image = null;
                ReportPDF.ReportPDF pdf = new ReportPDF.ReportPDF();
                ReportPDF.ReportPDF.Transmitter_Report_Struct TransmitterData = new ReportPDF.ReportPDF.Transmitter_Report_Struct();

                TransmitterData.Model = this.WorkingModel.ToString();
                TransmitterData.Descriptor = Universal_Transmitter.Descriptor;

                TransmitterData.outputUnits = "mA";

                // Day, month and year joined with hyphens, without zero padding.
                TransmitterData.ConfigurationDate = System.DateTime.Today.Day + "-" + System.DateTime.Today.Month + "-" + System.DateTime.Today.Year;


                // Stored tenths are divided by 10.0 and printed in the current culture, e.g. 38
                // becomes "3.8" or "3,8", and 200 becomes "20".
                TransmitterData.CurrErrorDown = Convert.ToString(Universal_Transmitter.Curr_Out_Lower_Error / 10.0);
                TransmitterData.CurrErrorUp = Convert.ToString(Universal_Transmitter.Curr_Out_Upper_Error / 10.0);
                TransmitterData.CurrLimitDown = Convert.ToString(Universal_Transmitter.Curr_Out_Lower_Limit / 10.0);
                TransmitterData.CurrLimitUp = Convert.ToString(Universal_Transmitter.Curr_Out_Upper_Limit / 10.0);
                TransmitterData.CurrMax = Convert.ToString(Universal_Transmitter.Curr_Max / 10.0);
                TransmitterData.CurrMin = Convert.ToString(Universal_Transmitter.Curr_Min / 10.0);
                TransmitterData.CurrOffset = Convert.ToString(Universal_Transmitter.Current_Offset / 10.0);
                // Versions are printed as Major.Midle.Minor.
                TransmitterData.FW_Version = Convert.ToString(Universal_Transmitter.Firmware_Version.Major) + "." + Convert.ToString(Universal_Transmitter.Firmware_Version.Midle) + "." + Convert.ToString(Universal_Transmitter.Firmware_Version.Minor);
                TransmitterData.HW_Version = Convert.ToString(Universal_Transmitter.Hardware_Version.Major) + "." + Convert.ToString(Universal_Transmitter.Hardware_Version.Midle) + "." + Convert.ToString(Universal_Transmitter.Hardware_Version.Minor);
                // Linear inputs print their range, kept in Linear by Load_Sensor_Config.
                TransmitterData.TempMax = Convert.ToString(Universal_Transmitter.Sensor_Family == Sensor_Family.LINEAR ? Universal_Transmitter.Linear.Maximum : Universal_Transmitter.Temp_Max);
                TransmitterData.TempMin = Convert.ToString(Universal_Transmitter.Sensor_Family == Sensor_Family.LINEAR ? Universal_Transmitter.Linear.Minimum : Universal_Transmitter.Temp_Min);
                TransmitterData.TimeRefresh = Convert.ToString(Universal_Transmitter.Refresh_Time);
                TransmitterData.InvertOutput = Universal_Transmitter.InvertOutput;
                TransmitterData.NamurActive = Universal_Transmitter.NAMUR_Activate;
                TransmitterData.SerialNumber = Convert.ToString(Universal_Transmitter.Serial_Number);
                TransmitterData.SensorType = Functions.Get_Translation_Phrase(Universal_Transmitter.Sensor_Type.ToString());

                // Thermocouples and the voltage inputs share the thermocouple picture and clear the
                // wiring fields. RTD and LINEAR_RESISTANCE get the picture of their wire count (as
                // Load_grid groups them); four wires have no cable resistance.
                if (Universal_Transmitter.Sensor_Family == Sensor_Family.THERMOCOUPLE ||
                    Universal_Transmitter.Sensor_Type == Sensor_Types.LINEAR_MV ||
                    Universal_Transmitter.Sensor_Type == Sensor_Types.LINEAR_0_1V)
                {
                    // Degrees is the default unit; the voltage inputs, which are in the LINEAR
                    // family, switch to translated millivolts.
                    TransmitterData.inputUnits = "ºC";
                    if (Universal_Transmitter.Sensor_Family == Sensor_Family.LINEAR)
                        TransmitterData.inputUnits = Functions.Get_Translation_Phrase("MILIVOLTS");
                    TransmitterData.ResistanceOffset = null;
                    TransmitterData.NumberWires = null;
                    // Thermocouples and voltage inputs load appPath + "/images/PDF/Products/" +
                    // model + "_Thermocouple.png"; Image.FromFile throws if that file is missing.
                    Sensor_image = System.Drawing.Image.FromFile(appPath + ReportProdutcsPath + this.WorkingModel + "_Thermocouple.png");

                }
                else if (Universal_Transmitter.Sensor_Family == Sensor_Family.RTD || Universal_Transmitter.Sensor_Family == Sensor_Family.LINEAR)
                {
                    // RTD values come from the RTD part, and LINEAR_RESISTANCE replaces the wires,
                    // unit and cable resistance with its Linear values.
                    Number_Wires Wires = Universal_Transmitter.RTD.Wires_Number;
                    TransmitterData.inputUnits = "ºC";
                    TransmitterData.ResistanceOffset = Convert.ToString(Universal_Transmitter.RTD.Resistance_Comp);
                    if (Universal_Transmitter.Sensor_Family == Sensor_Family.LINEAR)
                    {
                        Wires = Universal_Transmitter.Linear.Number_Wires;
                        TransmitterData.inputUnits = Functions.Get_Translation_Phrase("OHMS_UNITS");
                        TransmitterData.ResistanceOffset = Convert.ToString(Universal_Transmitter.Linear.Cable_Resistance);
                    }

                    // Any wire value other than two or three is printed as 4, and its resistance
                    // line is dropped.
                    if (Wires == Number_Wires.TWO_WIRES)
                        TransmitterData.NumberWires = "2";
                    else if (Wires == Number_Wires.THREE_WIRES)
                        TransmitterData.NumberWires = "3";
                    else
                    {
                        TransmitterData.NumberWires = "4";
                        TransmitterData.ResistanceOffset = null;
                    }
                    // The wire digit picks the picture; three wires load model + "_RTD_3F.png".
                    Sensor_image = System.Drawing.Image.FromFile(appPath + ReportProdutcsPath + this.WorkingModel + "_RTD_" + TransmitterData.NumberWires + "F.png");
                }
                SaveFileDialog sfd = new SaveFileDialog();
                sfd.CheckPathExists = true;
                sfd.DefaultExt = ".pdf";
                sfd.Filter = "PDF files|*.pdf";
                // Cancelling this dialog ends the method after the device read, with no report and
                // no message.
                if (sfd.ShowDialog() == true)
                {
                    TransmitterData.FilePath2Save = sfd.FileName;
                    // The translated report title is appended to the model only after a path is
                    // chosen.
                    TransmitterData.Model = TransmitterData.Model + " " + Functions.Get_Translation_Phrase("REPORT_TITLE");
                    System.Drawing.Image Layout_image = System.Drawing.Image.FromFile(appPath + ReportLayoutPath + LayoutName);
                    System.Drawing.Image Product_image = null;
                    Product_image = System.Drawing.Image.FromFile(appPath + ReportProdutcsPath + this.WorkingModel + ".png");

                    // A non-null returned string is shown as a warning; null gives no message.
                    String ret = pdf.TransmitterHeadReport(TransmitterData, Layout_image, Product_image, Sensor_image, Functions.Get_Language_Selected());

                    if (ret != null)
                        MessageBox.Show(ret, "", MessageBoxButton.OK, MessageBoxImage.Warning);
                }

            }
        }


        #region Hide / Show
        /// <summary>
        /// Tests the Visibility of this control, not of the grid that raised the event. When shown,
        /// it calls Copy_Serial_Settings and reports the current file name; when hidden, it reports
        /// an empty name.
        /// </summary>
        private void Grid_IsVisibleChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            try
            {
                if (this.Visibility == Visibility.Visible)
                    Functions.Copy_Serial_Settings();

                if (this.Visibility == Visibility.Visible) { FileNameChanged(this.txtFileName.Text); }
                else { FileNameChanged(""); }
            }
            catch { }
        }
        #endregion

        #region ToolTips

        /// <summary>
        /// Tooltip handlers rebuild their text on each mouse enter, so the text follows the current
        /// language and spinner values.
        /// </summary>
        private void txtBox_Trans_Descritpion_Univ_MouseEnter(object sender, MouseEventArgs e)
        {
            Functions.Add_ToolTip(txtBox_Trans_Descritpion_Univ, Functions.Get_Translation_Phrase("TOOLTIP_DESC"));
        }
        private void cmbBox_Sensor_Type_Univ_MouseEnter(object sender, MouseEventArgs e)
        {
            Functions.Add_ToolTip(cmbBox_Sensor_Type_Univ, Functions.Get_Translation_Phrase("TOOLTIP_SENSOR"));
        }
        private void UpDown_Temp_Min_PT100_MouseEnter(object sender, MouseEventArgs e)
        {
            Tooltip_Temperature_MAx_Min();
        }
        private void UpDown_Temp_Max_PT100_MouseEnter(object sender, MouseEventArgs e)
        {
            Tooltip_Temperature_MAx_Min();
        }
        /// <summary>
        /// Picks the millivolt, resistance or temperature text by sensor. The minimum shown is the
        /// sensor's lowest limit, and the maximum is the current Max spinner value. Both spinners
        /// then share the tooltip built for the Min spinner.
        /// </summary>
        private void Tooltip_Temperature_MAx_Min()
        {
            if (this.cmbBox_Sensor_Type_Univ.SelectedItem.ToString() == Functions.Get_Translation_Phrase("LINEAR_MV") || this.cmbBox_Sensor_Type_Univ.SelectedItem.ToString() == Functions.Get_Translation_Phrase("LINEAR_0_1V"))
                Functions.Add_ToolTip(UpDown_Temp_Min_PT100, Functions.Get_Translation_Phrase("TOOLTIP_MILIVOLTS") + Environment.NewLine + Functions.Get_Translation_Phrase("MINIMUM") + temp_limits.Minimum.ToString() + Environment.NewLine + Functions.Get_Translation_Phrase("MAXIMUM") + UpDown_Temp_Max_PT100.Value.ToString());
            else if (this.cmbBox_Sensor_Type_Univ.SelectedItem.ToString() == Functions.Get_Translation_Phrase("LINEAR_RESISTANCE"))
                Functions.Add_ToolTip(UpDown_Temp_Min_PT100, Functions.Get_Translation_Phrase("TOOLTIP_RESISTANCE") + Environment.NewLine + Functions.Get_Translation_Phrase("MINIMUM") + temp_limits.Minimum.ToString() + Environment.NewLine + Functions.Get_Translation_Phrase("MAXIMUM") + UpDown_Temp_Max_PT100.Value.ToString());
            else
                Functions.Add_ToolTip(UpDown_Temp_Min_PT100, Functions.Get_Translation_Phrase("TOOLTIP_TEMPERATURE") + Environment.NewLine + Functions.Get_Translation_Phrase("MINIMUM") + temp_limits.Minimum.ToString() + Environment.NewLine + Functions.Get_Translation_Phrase("MAXIMUM") + UpDown_Temp_Max_PT100.Value.ToString());

            UpDown_Temp_Max_PT100.ToolTip = UpDown_Temp_Min_PT100.ToolTip;
        }

        private void cmbBOx_WiresNumber_PT100_MouseEnter(object sender, MouseEventArgs e)
        {
            Functions.Add_ToolTip(cmbBOx_WiresNumber_PT100, Functions.Get_Translation_Phrase("TOOLTIP_WIRES"));
        }
        private void txt_Res_Comp_PT100_MouseEnter(object sender, MouseEventArgs e)
        {
            Functions.Add_ToolTip(txt_Res_Comp_PT100, Functions.Get_Translation_Phrase("TOOLTIP_OHMS"));
        }
        /// <summary>
        /// Only top-row digits, keypad digits, the keypad decimal key, comma and period get
        /// through; any other key is marked handled, so it never reaches the box.
        /// </summary>
        private void txt_Res_Comp_PT100_KeyDown(object sender, System.Windows.Input.KeyEventArgs e)
        {
            if ((e.Key >= Key.D0 && e.Key <= Key.D9) ||
                  (e.Key >= Key.NumPad0 && e.Key <= Key.NumPad9) ||
                 e.Key == Key.Decimal ||
                 e.Key == Key.OemComma ||
                 e.Key == Key.OemPeriod)
            {
            }
            else
                e.Handled = true;
        }

        /// <summary>
        /// Rewrites both ',' and '.' to the current culture's decimal separator so Convert.ToSingle
        /// in Load_Sensor_Config can parse the text. With a ',' separator, "1.5" becomes "1,5".
        /// </summary>
        private void txt_Res_Comp_PT100_KeyUp(object sender, System.Windows.Input.KeyEventArgs e)
        {
            String str = this.txt_Res_Comp_PT100.Text;

            try
            {
                this.txt_Res_Comp_PT100.Text = str.Replace(",", System.Globalization.NumberFormatInfo.CurrentInfo.NumberDecimalSeparator);

                this.txt_Res_Comp_PT100.Text = this.txt_Res_Comp_PT100.Text.Replace(".", System.Globalization.NumberFormatInfo.CurrentInfo.NumberDecimalSeparator);
            }
            catch { }
        }
        private void btn_Measure_Res_PT100_MouseEnter(object sender, MouseEventArgs e)
        {
            Functions.Add_ToolTip(btn_Measure_Res_PT100, Functions.Get_Translation_Phrase("TOOLTIP_BTN_MEASURE_OHMS"));
        }
        private void btn_Get_Temp_PT_MouseEnter(object sender, MouseEventArgs e)
        {
            Functions.Add_ToolTip(btn_Get_Temp_PT, Functions.Get_Translation_Phrase("TOOLTIP_BTN_MEASURE_TEMP"));
        }
        private void txt_Temp_PT_MouseEnter(object sender, MouseEventArgs e)
        {
            Functions.Add_ToolTip(txt_Temp_PT, Functions.Get_Translation_Phrase("TOOLTIP_TXT_TEMP"));
        }
        private void UpDown_TimeRefresh_Univ_MouseEnter(object sender, MouseEventArgs e)
        {
            // Shows the table limits, not the current value, as the allowed refresh range.
            Functions.Add_ToolTip(UpDown_TimeRefresh_Univ, Functions.Get_Translation_Phrase("TOOLTIP_REFRESH") + Environment.NewLine + Functions.Get_Translation_Phrase("MINIMUM") + Time_Refresh_limits.Minimum.ToString() + Environment.NewLine + Functions.Get_Translation_Phrase("MAXIMUM") + Time_Refresh_limits.Maximum.ToString());
        }
        private void UpDown_Curr_Min_PT100_MouseEnter(object sender, MouseEventArgs e)
        {
            // The min current tooltip shows the table minimum and the current Max value, matching
            // the cross-bounds set in the ValueChanged handlers.
            Functions.Add_ToolTip(UpDown_Curr_Min_PT100, Functions.Get_Translation_Phrase("TOOLTIP_CURR") + Environment.NewLine + Functions.Get_Translation_Phrase("MINIMUM") + Current_limits.current_min.ToString() + Environment.NewLine + Functions.Get_Translation_Phrase("MAXIMUM") + UpDown_Curr_Max_PT100.Value.ToString());
        }
        private void UpDown_Curr_Max_PT100_MouseEnter(object sender, MouseEventArgs e)
        {
            // The max current tooltip shows the current Min value and the table maximum.
            Functions.Add_ToolTip(UpDown_Curr_Max_PT100, Functions.Get_Translation_Phrase("TOOLTIP_CURR") + Environment.NewLine + Functions.Get_Translation_Phrase("MINIMUM") + UpDown_Curr_Min_PT100.Value.ToString() + Environment.NewLine + Functions.Get_Translation_Phrase("MAXIMUM") + Current_limits.current_max.ToString());
        }
        private void chkBox_Invert_Output_PT100_MouseEnter(object sender, MouseEventArgs e)
        {
            // Shows the mapping of range ends to currents. Inverted, a 0..100 range with 4..20
            // output reads "0 --> 20" and "100 --> 4"; otherwise 0 maps to 4 and 100 to 20.
            if (chkBox_Invert_Output_PT100.IsChecked == true)
            {
                Functions.Add_ToolTip(chkBox_Invert_Output_PT100, Functions.Get_Translation_Phrase("TOOLTIP_INVERT") + Environment.NewLine + Functions.Get_Translation_Phrase("TEMPERATURE") + "=" + UpDown_Temp_Min_PT100.Value.ToString() + Functions.Get_Translation_Phrase("UNIT_DEGREES") + " --> " + UpDown_Curr_Max_PT100.Value.ToString() + Functions.Get_Translation_Phrase("CURRENT_UNITS") + Environment.NewLine + Functions.Get_Translation_Phrase("TEMPERATURE") + "=" + UpDown_Temp_Max_PT100.Value.ToString() + Functions.Get_Translation_Phrase("UNIT_DEGREES") + " --> " + UpDown_Curr_Min_PT100.Value.ToString() + Functions.Get_Translation_Phrase("CURRENT_UNITS"));
            }
            else
            {
                Functions.Add_ToolTip(chkBox_Invert_Output_PT100, Functions.Get_Translation_Phrase("TOOLTIP_INVERT") + Environment.NewLine + Functions.Get_Translation_Phrase("TEMPERATURE") + "=" + UpDown_Temp_Min_PT100.Value.ToString() + Functions.Get_Translation_Phrase("UNIT_DEGREES") + " --> " + UpDown_Curr_Min_PT100.Value.ToString() + Functions.Get_Translation_Phrase("CURRENT_UNITS") + Environment.NewLine + Functions.Get_Translation_Phrase("TEMPERATURE") + "=" + UpDown_Temp_Max_PT100.Value.ToString() + Functions.Get_Translation_Phrase("UNIT_DEGREES") + " --> " + UpDown_Curr_Max_PT100.Value.ToString() + Functions.Get_Translation_Phrase("CURRENT_UNITS"));
            }
        }
        private void UpDown_CurrOffset_PT100_MouseEnter(object sender, MouseEventArgs e)
        {
            Functions.Add_ToolTip(UpDown_CurrOffset_PT100, Functions.Get_Translation_Phrase("TOOLTIP_CURR_OFFSET"));
        }
        private void UpDown_Down_Limit_PT100_MouseEnter(object sender, MouseEventArgs e)
        {
            Functions.Add_ToolTip(UpDown_Down_Limit_PT100, Functions.Get_Translation_Phrase("TOOLTIP_ERROR"));
        }
        private void UpDown_UP_Limit_PT100_MouseEnter(object sender, MouseEventArgs e)
        {
            Functions.Add_ToolTip(UpDown_UP_Limit_PT100, Functions.Get_Translation_Phrase("TOOLTIP_ERROR_UP"));
        }
        private void UpDown_DownScale_Error_PT100_MouseEnter(object sender, MouseEventArgs e)
        {
            Functions.Add_ToolTip(UpDown_DownScale_Error_PT100, Functions.Get_Translation_Phrase("TOOLTIP_DOWNSCALE_ERROR"));
        }
        private void UpDown_UPScale_Error_PT100_MouseEnter(object sender, MouseEventArgs e)
        {
            Functions.Add_ToolTip(UpDown_UPScale_Error_PT100, Functions.Get_Translation_Phrase("TOOLTIP_UPSCALE_ERROR"));
        }
        private void chk_Namur_Error_PT100_MouseEnter(object sender, MouseEventArgs e)
        {
            try
            {
                // The error NAMUR box lists the upscale and downscale error spinner values.
                Functions.Add_ToolTip(chk_Namur_Error_PT100, Functions.Get_Translation_Phrase("TOOLTIP_NAMUR") + Environment.NewLine + Functions.Get_Translation_Phrase("MAXIMUM") + UpDown_UPScale_Error_PT100.Value.ToString() + Functions.Get_Translation_Phrase("CURRENT_UNITS") + Environment.NewLine + Functions.Get_Translation_Phrase("MINIMUM") + UpDown_DownScale_Error_PT100.Value.ToString() + Functions.Get_Translation_Phrase("CURRENT_UNITS"));
            }
            catch { }
        }

        private void chk_Namur_PT100_MouseEnter(object sender, MouseEventArgs e)
        {
            try
            {
                // The limit NAMUR box lists the up and down limit spinner values.
                Functions.Add_ToolTip(chk_Namur_PT100, Functions.Get_Translation_Phrase("TOOLTIP_CURRENT_LIMIT") + Environment.NewLine + Functions.Get_Translation_Phrase("MAXIMUM") + UpDown_UP_Limit_PT100.Value.ToString() + Functions.Get_Translation_Phrase("CURRENT_UNITS") + Environment.NewLine + Functions.Get_Translation_Phrase("MINIMUM") + UpDown_Down_Limit_PT100.Value.ToString() + Functions.Get_Translation_Phrase("CURRENT_UNITS"));
            }
            catch { }
        }
        #endregion ToolTips

        //function that sets the GUI strings relative to the actual language
        public void Set_Strings2User()
        {
            // Applies the current language to every label and button, then renames the combo items
            // in place and restores their selection by index.
            grpBox_configuration.Header = Functions.Get_Translation_Phrase("CONFIGURATION");

            lbl_Trans_Descritpion_Univ.Content = Functions.Get_Translation_Phrase("TRANS_DESCRI");
            lbl_Time_Refresh.Content = Functions.Get_Translation_Phrase("REFRESH_TIME");
            lbl_Sensor_Type_Univ.Content = Functions.Get_Translation_Phrase("SENSOR_TYPE");

            //RTD parameters
            this.lbl_Input_Config_PT100.Content = Functions.Get_Translation_Phrase("INPUT_CONFIG");
            this.lbl_Output_Config_PT100.Content = Functions.Get_Translation_Phrase("OUTPUT_CONFIG");
            lbl_Temp_Min_PT100.Content = Functions.Get_Translation_Phrase("TEMP_MIN");
            lbl_Temp_Max_PT100.Content = Functions.Get_Translation_Phrase("TEMP_MAX");
            lbl_Temp_Unit_1_PT100.Content = lbl_Temp_Unit_2_PT100.Content = lbl_Temp_Unit_3_PT100.Content = Functions.Get_Translation_Phrase("UNIT_DEGREES");
            this.lbl_Curr_Max_PT100.Content = Functions.Get_Translation_Phrase("CURRENT_MAX");
            this.lbl_Curr_Min_PT100.Content = Functions.Get_Translation_Phrase("CURRENT_MIN");
            // All milliamp and offset unit labels share the one translated current unit.
            this.lbl_mA_1_PT100.Content = this.lbl_mA_2_PT100.Content = this.lbl_mA_3_PT100.Content = this.lbl_mA_4_PT100.Content = this.lbl_mA_6_PT100.Content = this.lbl_mA_7_PT100.Content = this.lbl_mA_4_PT100.Content = lbl_Curr_Offset_PT100.Content = Functions.Get_Translation_Phrase("CURRENT_UNITS");
            this.chkBox_Invert_Output_PT100.Content = Functions.Get_Translation_Phrase("INVERT_OUTPUT");
            this.lbl_Wires_Number_PT100.Content = Functions.Get_Translation_Phrase("WIRES_NUMBER");
            this.lbl_Res_Comp_PT100.Content = Functions.Get_Translation_Phrase("RESIST_WIRES");
            this.lbl_ohms_PT100.Content = Functions.Get_Translation_Phrase("OHMS_UNITS");
            this.lbl_Down_Limit_PT100.Content = Functions.Get_Translation_Phrase("DOWN_ERROR");
            this.lbl_UP_Limit_PT100.Content = Functions.Get_Translation_Phrase("UP_ERROR");
            this.chk_Namur_PT100.Content = this.chk_Namur_Error_PT100.Content = Functions.Get_Translation_Phrase("NAMUR_STANDARD");
            this.btn_Measure_Res_PT100.Content = Functions.Get_Translation_Phrase("MEASURE");
            // Resets the measure button to the temperature text; Load_grid sets the
            // sensor-specific text the next time it runs.
            this.btn_Get_Temp_PT.Content = Functions.Get_Translation_Phrase("GET_TEMPERATURE");
            // Resets the refresh time to 1000 on every call; when the value changes, its handler
            // runs and can mark an open file unsaved.
            this.UpDown_TimeRefresh_Univ.Value = 1000;
            this.lbl_Curr_Offset_PT100.Content = Functions.Get_Translation_Phrase("CURRENT_OFFSET");
            this.lbl_error_Limits.Content = Functions.Get_Translation_Phrase("ERROR_LIMITS");
            this.lbl_UpScale_error_RTD.Content = Functions.Get_Translation_Phrase("UPSCALE");
            this.lbl_DownScale_error_RTD.Content = Functions.Get_Translation_Phrase("DOWNSCALE");
            this.lbl_Current_Limits.Content = Functions.Get_Translation_Phrase("CURR_LIMITS");


            // Items are replaced by position, so Get_Sensor_Probes must return at least as many
            // entries as the combo holds, in the same order. The saved index then restores the
            // selection.
            string[] Sensors = Functions.Get_Sensor_Probes();
            int temp = this.cmbBox_Sensor_Type_Univ.SelectedIndex;
            if (this.cmbBox_Sensor_Type_Univ.Items.Count != 0)
            {
                for (int counter = 0; counter < this.cmbBox_Sensor_Type_Univ.Items.Count; counter++)
                {
                    this.cmbBox_Sensor_Type_Univ.Items[counter] = Sensors[counter];
                }
                this.cmbBox_Sensor_Type_Univ.SelectedIndex = temp;
            }

            // With no selection (-1), two wires is restored. The three wire items are rewritten at
            // indices 0, 1 and 2, the order the Loaded handler added them in.
            int temp2 = 0;
            if (this.cmbBOx_WiresNumber_PT100.SelectedIndex != -1)
            {
                temp2 = this.cmbBOx_WiresNumber_PT100.SelectedIndex;
            }
            if (this.cmbBOx_WiresNumber_PT100.Items.Count != 0)
            {
                this.cmbBOx_WiresNumber_PT100.Items[0] = Functions.Get_Translation_Phrase("TWO_WIRES");
                this.cmbBOx_WiresNumber_PT100.Items[1] = Functions.Get_Translation_Phrase("THREE_WIRES");
                this.cmbBOx_WiresNumber_PT100.Items[2] = Functions.Get_Translation_Phrase("FOUR_WIRES");
                this.cmbBOx_WiresNumber_PT100.SelectedIndex = temp2;
            }
        }
        private Func_Return Validate_Model(Device_Models deviceInfo)
        {

            // Any model other than WorkingModel is rejected. NONE means no device answered
            // and gives DEVICE_NOT_FOUND. Any other model gives MODEL_NOT_SUPPORTED.
            if (deviceInfo != this.WorkingModel)
            {
                if (deviceInfo == Device_Models.NONE)
                {
                    MessageBox.Show(Functions.Get_Translation_Phrase("GET_DEVICE_INFO"), "", MessageBoxButton.OK, MessageBoxImage.Information);
                    // The cursor is cleared here because Read_Configuration returns on a mismatch
                    // without reaching SetControlActive.
                    Mouse.OverrideCursor = null;
                    return Func_Return.DEVICE_NOT_FOUND;
                }
                else
                {
                    MessageBox.Show(Functions.Get_Translation_Phrase("WRONG_DEVICE"), "", MessageBoxButton.OK, MessageBoxImage.Information);
                    Mouse.OverrideCursor = null;
                    return Func_Return.MODEL_NOT_SUPPORTED;
                }
            }
            else
                return Func_Return.DEVICE_FOUND;
        }

        /// <summary>
        /// Toggles between basic and advanced mode, using the current visibility of
        /// lbl_Time_Refresh as the state, and returns the new AdvancedOptions value.
        /// </summary>
        public Boolean HideShowAdvancedOptions()
        {
            if (lbl_Time_Refresh.Visibility == Visibility.Visible)
            {
                AdvancedOptions = false;

                // Basic mode hides the refresh time, cable resistance, limit, error, offset and
                // invert controls.
                lbl_Time_Refresh.Visibility =
                this.UpDown_TimeRefresh_Univ.Visibility =
                lbl_Res_Comp_PT100.Visibility =
                this.txt_Res_Comp_PT100.Visibility =
                this.lbl_ohms_PT100.Visibility =
                this.btn_Measure_Res_PT100.Visibility =
                this.lbl_Current_Limits.Visibility =
                separator4.Visibility =
                this.lbl_Down_Limit_PT100.Visibility =
                this.UpDown_Down_Limit_PT100.Visibility =
                this.lbl_mA_3_PT100.Visibility =
                this.lbl_UP_Limit_PT100.Visibility =
                this.UpDown_UP_Limit_PT100.Visibility =
                this.lbl_mA_4_PT100.Visibility =
                this.chk_Namur_PT100.Visibility =
                this.lbl_error_Limits.Visibility =
                separator1.Visibility =
                this.lbl_DownScale_error_RTD.Visibility =
                this.UpDown_DownScale_Error_PT100.Visibility =
                this.lbl_UpScale_error_RTD.Visibility =
                this.UpDown_UPScale_Error_PT100.Visibility =
                lbl_mA_7_PT100.Visibility =
                lbl_mA_6_PT100.Visibility =
                chk_Namur_Error_PT100.Visibility =
                lbl_Curr_Offset_PT100.Visibility =
                this.UpDown_CurrOffset_PT100.Visibility =
                lbl_mA_5_PT100.Visibility =
                chkBox_Invert_Output_PT100.Visibility =
                lblMs.Visibility = Visibility.Hidden;

                // Basic mode fixes the output span at 4 to 20 and locks both spinners. Setting
                // them raises their ValueChanged handlers, which move the cross-bounds and report
                // a change.
                UpDown_Curr_Min_PT100.Value = 4;
                UpDown_Curr_Max_PT100.Value = 20;
                UpDown_Curr_Min_PT100.IsEnabled = UpDown_Curr_Max_PT100.IsEnabled = false;

            }

            else
            {
                AdvancedOptions = true;
                lbl_Time_Refresh.Visibility =
                this.UpDown_TimeRefresh_Univ.Visibility =
                lbl_Res_Comp_PT100.Visibility =
                this.txt_Res_Comp_PT100.Visibility =
                this.lbl_ohms_PT100.Visibility =
                this.btn_Measure_Res_PT100.Visibility =
                this.lbl_Current_Limits.Visibility =
                separator4.Visibility =
                this.lbl_Down_Limit_PT100.Visibility =
                this.UpDown_Down_Limit_PT100.Visibility =
                this.lbl_mA_3_PT100.Visibility =
                this.lbl_UP_Limit_PT100.Visibility =
                this.UpDown_UP_Limit_PT100.Visibility =
                this.lbl_mA_4_PT100.Visibility =
                this.chk_Namur_PT100.Visibility =
                this.lbl_error_Limits.Visibility =
                separator1.Visibility =
                this.lbl_DownScale_error_RTD.Visibility =
                this.UpDown_DownScale_Error_PT100.Visibility =
                this.lbl_UpScale_error_RTD.Visibility =
                this.UpDown_UPScale_Error_PT100.Visibility =
                lbl_mA_7_PT100.Visibility =
                lbl_mA_6_PT100.Visibility =
                chk_Namur_Error_PT100.Visibility =
                lbl_Curr_Offset_PT100.Visibility =
                this.UpDown_CurrOffset_PT100.Visibility =
                lbl_mA_5_PT100.Visibility =
                chkBox_Invert_Output_PT100.Visibility =
                lblMs.Visibility = Visibility.Visible;

                // Advanced mode unlocks the current spinners but keeps their values until the user
                // or a device read changes them.
                UpDown_Curr_Min_PT100.IsEnabled = UpDown_Curr_Max_PT100.IsEnabled = true;
            }

            // Load_grid reapplies sensor-dependent visibility, hiding the wiring controls again
            // for thermocouples after the block above showed them.
            Load_grid();

            return AdvancedOptions;
        }



    }
}

/*
 * A WPF user control that shows and edits the settings of one transmitter model through a shared
 * OBTEVAN_Functions instance. It reads a configuration from the device or from an XML file into
 * TransmitterPT100 and copies it into the controls with Load_Sensor_Fields.
 * Compile_Trasmitter_Info and Load_Sensor_Config copy the controls back into that struct, holding
 * currents as tenths of a mA, before the struct is written to the device, saved to a file or
 * turned into a PDF report. Control edits raise the private ConfigChanged event, which marks an
 * open file as unsaved. Device calls first check the connected model against WorkingModel in
 * Validate_Model and show a wait cursor until they end.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.IO;
using System.Windows.Input;
using Microsoft.Win32;
using ReportPDF;
using My_Serial_Port;
using TELLARIX;


namespace OBTEVAN
{
    /// <summary>
    /// Lógica de interacción para OBTEVAN.xaml
    /// </summary>
    public partial class OBTEVAN : UserControl
    {
        #region Variables

        /// <summary>
        /// FileOpen turns true once a save or open succeeds, tying the control to a file. FileSaved
        /// turns false on any ConfigChanged while a file is open and turns true again after a
        /// successful save or open. allConfigsSaved and OpenConfiguration read the two flags
        /// together.
        /// </summary>
        bool FileOpen = false, FileSaved = true;
        /// <summary>
        /// FileName holds only the file's name as shown in txtFileName. FilePath holds the full
        /// path given to Functions.Save_Configuration and stays null until the first save dialog or
        /// open sets it.
        /// </summary>
        string FileName = "", FilePath;

        /// <summary>
        /// Device access, translation, limits and file I/O all go through this one instance, so a
        /// language chosen with Set_Language applies to every later Get_Translation_Phrase call in
        /// this control.
        /// </summary>
        public OBTEVAN_Functions Functions = new OBTEVAN_Functions();
        /// <summary>
        /// Load_grid replaces each of these limit structs with values from Functions. The Loaded
        /// handler then copies some of them into the controls as defaults, and the tooltips show
        /// them as ranges.
        /// </summary>
        private OBTEVAN_Functions.Temperature_limits_struct temp_limits = new OBTEVAN_Functions.Temperature_limits_struct();
        private OBTEVAN_Functions.NAMUR_Limits_struct Namur_limits = new OBTEVAN_Functions.NAMUR_Limits_struct();
        private OBTEVAN_Functions.Error_Limits_struct Error_limits = new OBTEVAN_Functions.Error_Limits_struct();
        private OBTEVAN_Functions.Current_Limits_struct Current_limits = new OBTEVAN_Functions.Current_Limits_struct();
        private OBTEVAN_Functions.Refresh_Time_Struct Time_Refresh_limits = new OBTEVAN_Functions.Refresh_Time_Struct();
        private OBTEVAN_Functions.Offset_Current_struct Offset_Current_Limits = new OBTEVAN_Functions.Offset_Current_struct();
        /// <summary>
        /// TransmitterPT100 is the working configuration. It is filled from the device or a file,
        /// rewritten from the controls by Compile_Trasmitter_Info, and then sent or saved. Methods
        /// take it by ref, so they update this field directly.
        /// </summary>
        private OBTEVAN_Functions.Univ_Trans_001 TransmitterPT100 = new OBTEVAN_Functions.Univ_Trans_001();

        /// <summary>
        /// AdvancedOptions is changed only by HideShowAdvancedOptions. With two or three wires, it
        /// decides whether the cable resistance compensation fields may be shown.
        /// </summary>
        public bool AdvancedOptions = false;
        /// <summary>
        /// Compile_Trasmitter_Info clears CompileFailed at its start, and either it or
        /// Load_Sensor_Config sets it when a conversion throws. Write_Configuration and
        /// SaveFunction check it right after compiling and stop before sending or saving.
        /// </summary>
        private bool CompileFailed = false;

        /// <summary>
        /// These folder paths are joined to appPath by plain concatenation, so each one begins with
        /// a separator. File names come from WorkingModel's enum name: for example, THP1217 gives
        /// appPath + "/images/Products/THP1217.png".
        /// </summary>
        private string str_PgBar = "nada", ReportLayoutPath = "/images/PDF/Layouts/", ReportProdutcsPath = "/images/PDF/Products/",
                       ProdutcsPath = "/images/Products/", LayoutName = "Layout_THU_THP.jpg", appPath;
        /// <summary>
        /// WorkingModel is the only model this control accepts. Validate_Model compares the
        /// connected device with it, and it also names the product and wiring images.
        /// </summary>
        OBTEVAN_Functions.Device_Models WorkingModel = OBTEVAN_Functions.Device_Models.NONE;

        /// <summary>
        /// FileNameChanged is raised without a null check. A host must subscribe before txtFileName
        /// changes or the control's visibility changes, or the raise throws NullReferenceException.
        /// </summary>
        public event FileOpened_Handler FileNameChanged;
        public delegate void FileOpened_Handler(string FileName);

        /// <summary>
        /// ConfigChanged has one subscriber, THP1217_ConfigChanged, added in the constructor.
        /// Handlers that raise it inside try blocks swallow the NullReferenceException that a raise
        /// would throw before that subscription exists.
        /// </summary>
        private delegate void ConfigChangedHandler();
        private event ConfigChangedHandler ConfigChanged;

        #endregion

        #region Constructor and Initializer_Functions

        public OBTEVAN(OBTEVAN_Functions.Device_Models workingModel)
        {
            InitializeComponent();
            WorkingModel = workingModel;
            // appPath is the folder of the running executable. Every image this control loads is
            // found relative to it.
            appPath = Path.GetDirectoryName(System.Diagnostics.Process.GetCurrentProcess().MainModule.FileName);

            // This subscription comes after InitializeComponent. Control events fired while the
            // XAML loads therefore find ConfigChanged still null.
            ConfigChanged += new ConfigChangedHandler(THP1217_ConfigChanged);

            try
            {
                // The product image is set only when its file exists. The size and drop shadow
                // below are applied in either case.
                if (File.Exists(appPath + ProdutcsPath + WorkingModel + ".png"))
                {
                    imageProd.Source = LoadImageFromFile(appPath + ProdutcsPath + WorkingModel + ".png");
                }

                imageProd.Width = 96;
                imageProd.Height = 84;
                System.Windows.Media.Effects.DropShadowEffect myDropShadowEffect = new System.Windows.Media.Effects.DropShadowEffect();
                myDropShadowEffect.Color = System.Windows.Media.Colors.Black;
                myDropShadowEffect.BlurRadius = 10;
                myDropShadowEffect.ShadowDepth = 20;
                myDropShadowEffect.Opacity = 0.6;
                imageProd.Effect = myDropShadowEffect;
            }
            catch
            {
                // Any failure while loading or styling the image is ignored, so the control still
                // opens without the picture.
                ;
            }
        }

        private void grpBox_configuration_Loaded(object sender, RoutedEventArgs e)
        {
            try
            {
                // Labels are translated first. The sensor combo is still empty at this point, so
                // Set_Strings2User skips re-translating its items.
                Set_Strings2User();
                // HideShowAdvancedOptions flips whatever state lbl_Time_Refresh's visibility gives
                // at load. Its inner Load_grid call has no sensor selection yet, so its exception
                // is caught inside Load_grid, and the later call here loads the limits.
                HideShowAdvancedOptions();
                string []sensorArray=Functions.Get_Sensor_Probes();
                for(int x=0;x<sensorArray.Count();x++)
                    cmbBox_Sensor_Type_Univ.Items.Add(sensorArray[x]);
                // Selecting index 0 fires cmbBox_Sensor_Type_Univ_SelectionChanged, which runs
                // Load_grid and raises ConfigChanged before the explicit Load_grid below.
                cmbBox_Sensor_Type_Univ.SelectedIndex = 0;
                // Load_grid runs here so the limit structs hold values from Functions before the
                // lines below copy them into the spinners.
                Load_grid();
                // A fixed default description is shown until a device read or a file supplies one.
                txtBox_Trans_Descritpion_Univ.Text = "DalneLorElectronics";
                cmbBox_Sensor_Type_Univ.SelectedIndex = 0;
                
                // Defaults are set as follows. The temperatures span the whole range of the
                // selected sensor. The refresh time takes its default. The currents span the
                // allowed range. The error values start at the lowest down-scale and highest
                // up-scale limits.
                UpDown_Temp_Min_PT100.Value = temp_limits.Minimum;
                UpDown_Temp_Max_PT100.Value = temp_limits.Maximum;
                UpDown_TimeRefresh_Univ.Value = (int)Time_Refresh_limits.Default;
                UpDown_Curr_Max_PT100.Value = Current_limits.current_max;
                UpDown_Curr_Min_PT100.Value = Current_limits.current_min;
                UpDown_DownScale_Error_PT100.Value = Error_limits.error_Down_minimum;
                UpDown_UPScale_Error_PT100.Value = Error_limits.error_Up_maximum;
                // Checking NAMUR runs chk_Namur_PT100_Checked. That handler overwrites the limit
                // and error values just set with the NAMUR values and disables those four
                // spinners.
                chk_Namur_PT100.IsChecked = true;

                // txtFileName is hidden, but its TextChanged handler still passes every new name
                // to FileNameChanged.
                txtFileName.Visibility = System.Windows.Visibility.Hidden;
            }
            catch
            {
                ;
            }
        }

        private void cmbBOx_WiresNumber_PT100_Loaded(object sender, RoutedEventArgs e)
        {
            // The items are added in this order. Set_Strings2User later re-translates them by
            // index 0, 1 and 2, and the first item, two wires, is selected by default.
            cmbBOx_WiresNumber_PT100.Items.Add(Functions.Get_Translation_Phrase("TWO_WIRES"));
            cmbBOx_WiresNumber_PT100.Items.Add(Functions.Get_Translation_Phrase("THREE_WIRES"));
            cmbBOx_WiresNumber_PT100.Items.Add(Functions.Get_Translation_Phrase("FOUR_WIRES"));
            cmbBOx_WiresNumber_PT100.SelectedItem = cmbBOx_WiresNumber_PT100.Items[0];
        }

        /// <summary>
        /// Reloads every limit from Functions, applies the limits as spinner ranges, and then sets
        /// which PT100 fields are visible. Any exception ends the method silently at that step,
        /// with earlier ranges already applied. Examples are an empty sensor selection, or advanced
        /// mode with no wire selection.
        /// </summary>
        private void Load_grid()
        {
            try
            {
                // Read the limits: time, temperature, current
                Time_Refresh_limits = Functions.Get_Time_Refresh_Values();
                // The temperature range depends on the display text of the selected sensor. This
                // line needs a selection and is the reason Load_grid runs again after each sensor
                // change.
                temp_limits = Functions.Get_Temperature_Limits(cmbBox_Sensor_Type_Univ.SelectedItem.ToString());
                Current_limits = Functions.Get_Current_Limits();
                Offset_Current_Limits = Functions.Get_Offset_Limits();

                // Read the NAMUR limits
                Namur_limits = Functions.Get_Namur_Limits();
                Error_limits = Functions.Get_Error_Limits();
                            
                // Load the limits
                UpDown_Temp_Max_PT100.Minimum = UpDown_Temp_Min_PT100.Minimum = temp_limits.Minimum;
                UpDown_Temp_Max_PT100.Maximum = UpDown_Temp_Min_PT100.Maximum = temp_limits.Maximum;

                UpDown_TimeRefresh_Univ.Maximum = (int)Time_Refresh_limits.Maximum;
                UpDown_TimeRefresh_Univ.Minimum = (int)Time_Refresh_limits.Minimum;

                UpDown_Curr_Min_PT100.Minimum = UpDown_Curr_Max_PT100.Minimum = Current_limits.current_min;
                UpDown_Curr_Min_PT100.Maximum = UpDown_Curr_Max_PT100.Maximum = Current_limits.current_max;
                // The offset returns to zero on every call, so a sensor change or an
                // advanced-options toggle clears it. Load_Sensor_Fields sets the offset after its
                // own Load_grid call, so a loaded value is kept.
                UpDown_CurrOffset_PT100.Value = 0;
                UpDown_CurrOffset_PT100.Maximum = Offset_Current_Limits.offset_max;
                UpDown_CurrOffset_PT100.Minimum = Offset_Current_Limits.offset_min;

                //for NAMUR STANDARD 
                UpDown_DownScale_Error_PT100.Maximum = UpDown_Down_Limit_PT100.Maximum = Error_limits.error_Down_maximum;
                UpDown_DownScale_Error_PT100.Minimum = UpDown_Down_Limit_PT100.Minimum = Error_limits.error_Down_minimum;
                UpDown_UPScale_Error_PT100.Maximum = UpDown_UP_Limit_PT100.Maximum = Error_limits.error_Up_maximum;
                UpDown_UPScale_Error_PT100.Minimum = UpDown_UP_Limit_PT100.Minimum = Error_limits.error_Up_minimum;

                // The check compares translated text. It therefore matches the current language
                // only once Set_Strings2User has rewritten the combo items.
                if (cmbBox_Sensor_Type_Univ.SelectedItem.ToString() == Functions.Get_Translation_Phrase("PT100"))
                {
                    // The compensation fields appear only in advanced mode with two or three
                    // wires, the same rule as cmbBOx_WiresNumber_PT100_SelectionChanged. With four
                    // wires, Load_Sensor_Config leaves Resistance_Comp at zero.
                    if (AdvancedOptions && cmbBOx_WiresNumber_PT100.SelectedItem.ToString() != Functions.Get_Translation_Phrase("FOUR_WIRES"))
                    {
                        lbl_Res_Comp_PT100.Visibility = txt_Res_Comp_PT100.Visibility = lbl_ohms_PT100.Visibility = btn_Measure_Res_PT100.Visibility = System.Windows.Visibility.Visible;
                    }
                    else
                    {
                        lbl_Res_Comp_PT100.Visibility = txt_Res_Comp_PT100.Visibility = lbl_ohms_PT100.Visibility = btn_Measure_Res_PT100.Visibility = System.Windows.Visibility.Hidden;
                    }
                    grid_PT_Sensor_Universal.Visibility = System.Windows.Visibility.Visible;
                    lbl_Wires_Number_PT100.Visibility = System.Windows.Visibility.Visible;
                    cmbBOx_WiresNumber_PT100.Visibility = System.Windows.Visibility.Visible;
                    lbl_Temp_Unit_3_PT100.Content = lbl_Temp_Unit_2_PT100.Content = lbl_Temp_Unit_1_PT100.Content = Functions.Get_Translation_Phrase("UNIT_DEGREES");
                    lbl_Temp_Max_PT100.Content = Functions.Get_Translation_Phrase("TEMP_MAX");
                    lbl_Temp_Min_PT100.Content = Functions.Get_Translation_Phrase("TEMP_MIN");
                    btn_Get_Temp_PT.Content = Functions.Get_Translation_Phrase("GET_TEMPERATURE");
                }
                else
                {
                    // Any sensor other than PT100 hides the whole PT100 input grid.
                    grid_PT_Sensor_Universal.Visibility = System.Windows.Visibility.Hidden;
                    grid_PT_Sensor_Universal.Visibility = System.Windows.Visibility.Hidden;
                }
            }
            catch
            {
                ;
            }
        }
        #endregion

        #region ValueChanged

        private void UpDown_CurrOffset_PT100_ValueChanged(object sender, RoutedPropertyChangedEventArgs<object> e)
        {
            try
            {
                // Raising the event inside try keeps a change fired during XAML loading, before
                // the constructor subscribes, from escaping this handler.
                ConfigChanged();
            }
            catch
            {
                ;
            }
        }

        /// <summary>
        /// Reads the live temperature after checking the connected model. SetControlActive runs
        /// after the try block, so the wait cursor is reset even when a device call throws.
        /// </summary>
        private void btn_Get_Temp_PT_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                double validValue;
                OBTEVAN_Functions.Device_Info_struct deviceInfo = new OBTEVAN_Functions.Device_Info_struct();
                SetControlInactive();

                deviceInfo = Functions.Get_Device_Info();
                if (Validate_Model(deviceInfo.Model_String) == Func_Return.DEVICE_FOUND)
                {
                    validValue = Functions.Read_Temperature();
                    // Read_Temperature returns 65535 and -247 as markers, which are shown as the
                    // over-maximum and under-minimum texts. Any other reading is shown in the
                    // current culture's number format.
                    if (validValue == 65535)
                        txt_Temp_PT.Text = " > Máx";
                    else if (validValue == -247)
                        txt_Temp_PT.Text = " < Min";
                    else
                        txt_Temp_PT.Text = validValue.ToString();
                }
            }
            catch
            {
                ;
            }
            SetControlActive();
        }


        /// <summary>
        /// Uses the same display mapping as btn_Get_Temp_PT_Click, but without the model check or
        /// the wait cursor. An exception from Read_Temperature is not caught in this handler.
        /// </summary>
        private void btn_GetTemp_Click(object sender, RoutedEventArgs e)
        {
            double temp = Functions.Read_Temperature();
            if (temp == 65535)
            {
                txt_Temp_PT.Text = " > Máx";
            }
            else if (temp == -247)
            {
                txt_Temp_PT.Text = " < Min";
            }
            else
            {
                txt_Temp_PT.Text = temp.ToString();
            }
        }

        private void cmbBox_Sensor_Type_Univ_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            
            try
            {
                // A new sensor changes the temperature range and which fields are visible. The
                // grid is therefore reloaded before the change is recorded as an edit.
                Load_grid();
                ConfigChanged();
            }
            catch
            {
                ;
            }
        }

        private void txt_Res_Comp_PT100_KeyDown(object sender, KeyEventArgs e)
        {
            // Marks every key as handled except the top-row digits, the keypad digits, Decimal,
            // OemComma and OemPeriod.
            if (!(e.Key == Key.D1 || e.Key == Key.D2 || e.Key == Key.D3 || e.Key == Key.D4 || e.Key == Key.D5 ||
                  e.Key == Key.D6 || e.Key == Key.D7 || e.Key == Key.D8 || e.Key == Key.D9 || e.Key == Key.D0 ||
                  e.Key == Key.NumPad0 || e.Key == Key.NumPad1 || e.Key == Key.NumPad2 || e.Key == Key.NumPad3 ||
                  e.Key == Key.NumPad4 || e.Key == Key.NumPad5 || e.Key == Key.NumPad6 || e.Key == Key.NumPad7 ||
                  e.Key == Key.NumPad8 || e.Key == Key.NumPad9 || e.Key == Key.Decimal || e.Key == Key.OemComma) &&
                  !(e.Key == Key.OemPeriod))
                e.Handled = true;
        }

        private void txt_Res_Comp_PT100_KeyUp(object sender, KeyEventArgs e)
        {
            string s = txt_Res_Comp_PT100.Text;
            try
            {
                // After each key, both ',' and '.' are replaced with the current culture's decimal
                // separator, so Convert.ToSingle in Load_Sensor_Config can parse what was typed.
                // With ',' as the culture's separator, 1.5 becomes 1,5. Each assignment to Text
                // raises TextChanged and so ConfigChanged.
                txt_Res_Comp_PT100.Text = s.Replace(",", System.Globalization.NumberFormatInfo.CurrentInfo.NumberDecimalSeparator);
                txt_Res_Comp_PT100.Text = txt_Res_Comp_PT100.Text.Replace(".", System.Globalization.NumberFormatInfo.CurrentInfo.NumberDecimalSeparator);
            }
            catch
            {
                ;
            }
        }
        private void txt_Res_Comp_PT100_TextChanged(object sender, TextChangedEventArgs e)
        {
            try
            {
                ConfigChanged();
            }
            catch
            {
                ;
            }
        }


        private void UpDown_TimeRefresh_Univ_ValueChanged(object sender, RoutedPropertyChangedEventArgs<object> e)
        {
            try
            {
                ConfigChanged();
            }
            catch
            {
                ;
            }
        }

        private void UpDown_Temp_Min_PT100_ValueChanged(object sender, RoutedPropertyChangedEventArgs<object> e)
        {
            try
            {
                // Raising the minimum lifts the floor of the maximum spinner. For example, moving
                // the minimum from 0 to 50 makes 50 the lowest allowed maximum. Together with the
                // maximum's handler, this keeps minimum at or below maximum from both sides.
                UpDown_Temp_Max_PT100.Minimum = UpDown_Temp_Min_PT100.Value;
                ConfigChanged();
            }
            catch
            {
                ;
            }
        }

        private void UpDown_Temp_Max_PT100_ValueChanged(object sender, RoutedPropertyChangedEventArgs<object> e)
        {
            try
            {
                // Lowering the maximum caps the minimum spinner at the new value. With a maximum
                // of 100, the minimum can go no higher than 100.
                UpDown_Temp_Min_PT100.Maximum = UpDown_Temp_Max_PT100.Value;
                ConfigChanged();
            }
            catch
            {
                ;
            }
        }

        private void cmbBOx_WiresNumber_PT100_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            try
            {
                // A null selection throws here, and the outer catch ignores it, so neither
                // visibility nor ConfigChanged changes for that event.
                if ((cmbBOx_WiresNumber_PT100.SelectedItem.ToString() == Functions.Get_Translation_Phrase("TWO_WIRES") || cmbBOx_WiresNumber_PT100.SelectedItem.ToString() == Functions.Get_Translation_Phrase("THREE_WIRES")) && AdvancedOptions)
                {
                    try
                    {
                        btn_Measure_Res_PT100.Visibility =
                        lbl_Res_Comp_PT100.Visibility =
                        txt_Res_Comp_PT100.Visibility =
                        lbl_ohms_PT100.Visibility = System.Windows.Visibility.Visible;
                    }
                    catch
                    {
                        ;
                    }
                }
                else
                {
                    // Outside advanced mode, or with four wires, the fields are hidden and
                    // TransmitterPT100 records four wires. Load_Sensor_Config sets Wires_Number
                    // again from the combo selection, so the selection is what is finally sent or
                    // saved.
                    TransmitterPT100.RTD.Wires_Number = OBTEVAN_Functions.Number_Wires.FOUR_WIRES;
                    btn_Measure_Res_PT100.Visibility =
                    lbl_Res_Comp_PT100.Visibility =
                    txt_Res_Comp_PT100.Visibility =
                    lbl_ohms_PT100.Visibility = System.Windows.Visibility.Hidden;
                }
                ConfigChanged();
            }
            catch
            {
                ;
            }
        }

        /// <summary>
        /// Asks the device for the cable resistance after the same model check used for temperature
        /// reads. The wait cursor is cleared after the try block in every case.
        /// </summary>
        private void btn_Measure_Res_PT100_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                double validValue;
                OBTEVAN_Functions.Device_Info_struct deviceInfo = new OBTEVAN_Functions.Device_Info_struct();
                SetControlInactive();

                deviceInfo = Functions.Get_Device_Info();
                if (Validate_Model(deviceInfo.Model_String) == Func_Return.DEVICE_FOUND)
                {
                    validValue = Functions.Get_Cable_Resistance();
                    // Convert.ToString uses the current culture, the same one Convert.ToSingle
                    // uses when reading the box back. Setting Text raises TextChanged, which
                    // records an edit.
                    txt_Res_Comp_PT100.Text = Convert.ToString(validValue);
                }
            }
            catch
            {
                ;
            }
            SetControlActive();
        }

        private void UpDown_Curr_Min_PT100_ValueChanged(object sender, RoutedPropertyChangedEventArgs<object> e)
        {
            try
            {
                // With a minimum of 4 and a maximum of 20, raising the minimum to 6 makes 6 the
                // lowest value the maximum spinner accepts.
                UpDown_Curr_Max_PT100.Minimum = UpDown_Curr_Min_PT100.Value;
                ConfigChanged();
            }
            catch
            {
                ;
            }
        }
        private void UpDown_Curr_Max_PT100_ValueChanged(object sender, RoutedPropertyChangedEventArgs<object> e)
        {
            try
            {
                // Lowering the maximum to 18 caps the minimum spinner at 18. This pairs with the
                // minimum handler so the current range cannot invert.
                UpDown_Curr_Min_PT100.Maximum = UpDown_Curr_Max_PT100.Value;
                ConfigChanged();
            }
            catch
            {
                ;
            }
        }

        private void chk_Namur_PT100_Checked(object sender, RoutedEventArgs e)
        {
            try
            {
                // NAMUR puts the fixed values from Namur_limits into all four limit and error
                // spinners. It then disables the spinners so those values cannot be edited while
                // NAMUR is on.
                UpDown_UP_Limit_PT100.Value = Namur_limits.Current_UP;
                UpDown_Down_Limit_PT100.Value = Namur_limits.Current_DOWN;
                UpDown_UPScale_Error_PT100.Value = Namur_limits.Error_UpScale;
                UpDown_DownScale_Error_PT100.Value = Namur_limits.Error_DownScale;
                UpDown_Down_Limit_PT100.IsEnabled = false;
                UpDown_UP_Limit_PT100.IsEnabled = false;
                UpDown_DownScale_Error_PT100.IsEnabled = false;
                UpDown_UPScale_Error_PT100.IsEnabled = false;
                // Checking chk_Namur_Error_PT100 runs its Checked handler, which sets this box to
                // true again. That assignment raises no further event because IsChecked already
                // holds true, so the two boxes do not loop.
                chk_Namur_Error_PT100.IsChecked = true;
                ConfigChanged();
            }
            catch
            {
                ;
            }
        }
        private void chk_Namur_PT100_Unchecked(object sender, RoutedEventArgs e)
        {
            try
            {
                // Leaving NAMUR first restores the full error limit ranges, so the values set next
                // are not clipped to NAMUR settings.
                UpDown_UPScale_Error_PT100.Maximum = UpDown_UP_Limit_PT100.Maximum = Error_limits.error_Up_maximum;
                UpDown_UPScale_Error_PT100.Minimum = UpDown_UP_Limit_PT100.Minimum = Error_limits.error_Up_minimum;
                UpDown_DownScale_Error_PT100.Maximum = UpDown_Down_Limit_PT100.Maximum = Error_limits.error_Down_maximum;
                UpDown_DownScale_Error_PT100.Minimum = UpDown_Down_Limit_PT100.Minimum = Error_limits.error_Down_minimum;

                // These values come from TransmitterPT100 in tenths of a mA: a
                // Curr_Out_Upper_Limit of 205 gives 20.5. Before any device read or file open,
                // they are whatever the struct holds when constructed.
                UpDown_UP_Limit_PT100.Value = Convert.ToDecimal(TransmitterPT100.Curr_Out_Upper_Limit) / 10;
                UpDown_Down_Limit_PT100.Value = Convert.ToDecimal(TransmitterPT100.Curr_Out_Lower_Limit) / 10;
                UpDown_DownScale_Error_PT100.Value = Convert.ToDecimal(TransmitterPT100.Curr_Out_Lower_Error) / 10;
                UpDown_UPScale_Error_PT100.Value = Convert.ToDecimal(TransmitterPT100.Curr_Out_Upper_Error) / 10;
                UpDown_Down_Limit_PT100.IsEnabled = true;
                UpDown_UP_Limit_PT100.IsEnabled = true;
                UpDown_DownScale_Error_PT100.IsEnabled = true;
                UpDown_UPScale_Error_PT100.IsEnabled = true;
                // Unchecking the second box runs its Unchecked handler. That handler sets this box
                // to false, which it already is, so nothing is raised again.
                chk_Namur_Error_PT100.IsChecked = false;
                ConfigChanged();
            }
            catch
            {
                ;
            }
        }

        private void chk_Namur_Error_PT100_Checked(object sender, RoutedEventArgs e)
        {
            // The two NAMUR check boxes mirror each other. All of the value and enable logic lives
            // in chk_Namur_PT100's handlers.
            chk_Namur_PT100.IsChecked = true;
        }

        private void chk_Namur_Error_PT100_Unchecked(object sender, RoutedEventArgs e)
        {
            chk_Namur_PT100.IsChecked = false;
        }

        private void txtFileName_TextChanged(object sender, TextChangedEventArgs e)
        {
            // Passes each new file name to subscribers, including the trailing '*' that
            // THP1217_ConfigChanged adds for unsaved edits.
            FileNameChanged(txtFileName.Text);
        }

        private void chkBox_Invert_Output_PT100_Checked(object sender, RoutedEventArgs e)
        {
            // Load_Sensor_Config stores output inversion as a Calibration_byte flag. This handler
            // only records the edit.
            ConfigChanged();
        }

        private void chkBox_Invert_Output_PT100_Unchecked(object sender, RoutedEventArgs e)
        {
            ConfigChanged();
        }

        private void UpDown_Down_Limit_PT100_ValueChanged(object sender, RoutedPropertyChangedEventArgs<object> e)
        {
            ConfigChanged();
        }

        private void UpDown_UP_Limit_PT100_ValueChanged(object sender, RoutedPropertyChangedEventArgs<object> e)
        {
            ConfigChanged();
        }

        private void UpDown_DownScale_Error_PT100_ValueChanged(object sender, RoutedPropertyChangedEventArgs<object> e)
        {
            ConfigChanged();
        }

        private void UpDown_UPScale_Error_PT100_ValueChanged(object sender, RoutedPropertyChangedEventArgs<object> e)
        {
            ConfigChanged();
        }

        private void UpDown_DownScale_Error_PT100_MouseEnter(object sender, System.Windows.Input.MouseEventArgs e)
        {
            // Tooltips are built on each mouse entry, so they always show the current language and
            // values.
            Functions.Add_ToolTip(UpDown_DownScale_Error_PT100, Functions.Get_Translation_Phrase("TOOLTIP_DOWNSCALE_ERROR"));
        }

        private void UpDown_UPScale_Error_PT100_MouseEnter(object sender, System.Windows.Input.MouseEventArgs e)
        {
            Functions.Add_ToolTip(UpDown_UPScale_Error_PT100, Functions.Get_Translation_Phrase("TOOLTIP_UPSCALE_ERROR"));
        }

        private void THP1217_ConfigChanged()
        {
            // Unsaved-edit tracking applies only while a file is open. The shown name is rebuilt
            // from FileName rather than appended to, so repeated edits keep a single '*': cfg.xml
            // becomes cfg.xml*. The assignment reaches the host through txtFileName_TextChanged.
            if (FileOpen)
            {
                FileSaved = false;
                txtFileName.Text = FileName + "*";
            }
        }

        #endregion

        #region Read/Write Configuration

        // Evaluate whether all configurations were saved
        public bool allConfigsSaved()
        {
            // Edits made before any file is saved or opened are never tracked, so this returns
            // true for them.
            if (FileOpen && !FileSaved)
                return false;

            return true;
        }

        // Get saved filename
        public string GetFileName()
        {
            // Returns null, not an empty string, when no file is tied to the control.
            if (FileOpen)
                return FileName;
            else
                return null;
        }

        // Gets the connected device and reads its configuration.
        public Func_Return Search_Connect()
        {
            // Results map as follows. Model NONE gives DEVICE_NOT_FOUND. A known model with a
            // Read_Configuration result of NO_ERROR gives DEVICE_FOUND_SET_ON_TEST_MODE. A known
            // model with any other read result gives DEVICE_FOUND. Any exception gives EXCEPTION.
            try
            {
                OBTEVAN_Functions.Device_Info_struct deviceInfo = new OBTEVAN_Functions.Device_Info_struct();
                deviceInfo = Functions.Get_Device_Info();

                if (deviceInfo.Model_String != OBTEVAN_Functions.Device_Models.NONE)
                {
                    // The reported model is passed on as the layout to read, but
                    // Read_Configuration still checks the connected device against WorkingModel.
                    if (Read_Configuration(deviceInfo.Model_String) == Func_Return.NO_ERROR)
                        return Func_Return.DEVICE_FOUND_SET_ON_TEST_MODE;
                }
                else
                    return Func_Return.DEVICE_NOT_FOUND;
            }
            catch
            {
                return Func_Return.EXCEPTION;
            }

            return Func_Return.DEVICE_FOUND;
        }

        // Reads the configuration from the device
        public Func_Return Read_Configuration(OBTEVAN_Functions.Device_Models Model)
        {
            str_PgBar = "Reading Device...";

            Func_Return err = Func_Return.EXCEPTION;
            // The wait cursor is set before validation. When the model is rejected, Validate_Model
            // clears the cursor itself before the early return below.
            SetControlInactive();

            OBTEVAN_Functions.Device_Info_struct deviceInfo = new OBTEVAN_Functions.Device_Info_struct();
            deviceInfo = Functions.Get_Device_Info();
            err = Validate_Model(deviceInfo.Model_String);
            if (err != Func_Return.DEVICE_FOUND)
                return err;

            // Focus moves to the temperature button. Focusable is set first because Keyboard.Focus
            // succeeds only on focusable elements.
            btn_Get_Temp_PT.Focusable = true;
            Keyboard.Focus(btn_Get_Temp_PT);

            try
            {
                // Model.ToString() names the configuration to read. A Transmitter_Type of 0 leaves
                // err at EXCEPTION and leaves the controls unchanged.
                TransmitterPT100 = Functions.Get_Configurations_From_Device(Model.ToString());
                if (TransmitterPT100.Transmitter_Type != 0)
                {
                    UpDown_TimeRefresh_Univ.Value = TransmitterPT100.Refresh_Time;
                    txtBox_Trans_Descritpion_Univ.Text = TransmitterPT100.Descriptor;
                    int index = 0;
                    // The sensor is matched by translated name. Selecting it fires
                    // SelectionChanged, which reloads the grid ranges for that sensor.
                    foreach (object item in cmbBox_Sensor_Type_Univ.Items)
                    {
                        if (item.ToString() == Functions.Get_Translation_Phrase(TransmitterPT100.Sensor_Type.ToString()))
                        {
                            cmbBox_Sensor_Type_Univ.SelectedIndex = index;
                            break;
                        }
                        index++;
                    }
                    // Load_Sensor_Fields copies the rest of the struct into the controls.
                    // Compile_Trasmitter_Info then writes the controls back, so TransmitterPT100
                    // ends up holding the values as the controls accepted and converted them.
                    Load_Sensor_Fields();
                    Compile_Trasmitter_Info(ref TransmitterPT100);

                    err = Func_Return.NO_ERROR;
                }
            }
            catch
            {
                err = Func_Return.EXCEPTION;
            }
            // The cursor is reset here only when validation passed; the early return above relies
            // on Validate_Model to reset it.
            SetControlActive();
            return err;
        }

        /// <summary>
        /// Copies TransmitterPT100 into the controls. Control events fire as values change, so this
        /// also runs the NAMUR and min/max handlers and raises ConfigChanged. Callers that open
        /// files set FileSaved to true afterwards.
        /// </summary>
        private void Load_Sensor_Fields()
        {
            try
            {
                // There is no break, so the last item whose text matches the translated sensor
                // type is the one left selected.
                foreach (object item in cmbBox_Sensor_Type_Univ.Items)
                {
                    if (item.ToString() == Functions.Get_Translation_Phrase(TransmitterPT100.Sensor_Type.ToString()))
                    {
                        cmbBox_Sensor_Type_Univ.SelectedItem = item;
                    }
                }
                // Load_grid runs before the values are written, so each spinner already has the
                // range for the selected sensor.
                Load_grid();

                txtBox_Trans_Descritpion_Univ.Text = TransmitterPT100.Descriptor;
                UpDown_TimeRefresh_Univ.Value = TransmitterPT100.Refresh_Time;
                UpDown_Temp_Max_PT100.Value = TransmitterPT100.Temp_Max;
                UpDown_Temp_Min_PT100.Value = TransmitterPT100.Temp_Min;
                // The device and file hold currents in tenths of a mA, so a stored 205 shows as
                // 20.5.
                UpDown_Curr_Max_PT100.Value = TransmitterPT100.Curr_Max / 10m;
                UpDown_Curr_Min_PT100.Value = TransmitterPT100.Curr_Min / 10m;
                // Current_Offset is also in tenths of a mA and can be negative. A stored -5
                // becomes -0.5.
                double aux = TransmitterPT100.Current_Offset;
                aux = aux * 0.1;
                UpDown_CurrOffset_PT100.Value = Convert.ToDecimal(aux);
                chkBox_Invert_Output_PT100.IsChecked = TransmitterPT100.InvertOutput;

                // The order here matters. Unchecking the error box first runs both Unchecked
                // handlers, which re-enable the spinners and restore full ranges. The limits below
                // are then written freely.
                if (!TransmitterPT100.NAMUR_Activate)
                {
                    chk_Namur_Error_PT100.IsChecked = false;
                }
                UpDown_Down_Limit_PT100.Value = Convert.ToDecimal(TransmitterPT100.Curr_Out_Lower_Limit) / 10;
                UpDown_UP_Limit_PT100.Value = Convert.ToDecimal(TransmitterPT100.Curr_Out_Upper_Limit) / 10;
                UpDown_UPScale_Error_PT100.Value = Convert.ToDecimal(TransmitterPT100.Curr_Out_Upper_Error) / 10;
                UpDown_DownScale_Error_PT100.Value = Convert.ToDecimal(TransmitterPT100.Curr_Out_Lower_Error) / 10;

                // When NAMUR is active, checking the box runs chk_Namur_PT100_Checked. That
                // handler replaces the four limit and error values just loaded with the
                // Namur_limits values and disables the spinners.
                if (TransmitterPT100.NAMUR_Activate)
                {
                    chk_Namur_Error_PT100.IsChecked = true;
                }
                int index = 0;
                string str=""; 
                // Only an RTD sensor supplies a wire count and cable resistance. For other
                // families, str stays empty and the loop below falls back to index 0.
                if(TransmitterPT100.Sensor_Family==OBTEVAN_Functions.Sensor_Family.RTD){
                    txt_Res_Comp_PT100.Text = Convert.ToString(TransmitterPT100.RTD.Resistance_Comp);
                    str=TransmitterPT100.RTD.Wires_Number.ToString();
                }
                // Each item that does not match resets the selection to 0 before the index moves
                // on. For THREE_WIRES, the first pass sets 0 and the second pass matches and
                // selects 1. When nothing matches, the selection ends at 0.
                foreach (object item in cmbBOx_WiresNumber_PT100.Items)
                {
                    if (item.ToString() == Functions.Get_Translation_Phrase(str))
                    {
                        cmbBOx_WiresNumber_PT100.SelectedIndex = index;
                        break;
                    }
                    cmbBOx_WiresNumber_PT100.SelectedIndex = 0;
                    index++;
                }
            }
            catch (System.Exception exception)
            {
                // Any exception stops the copy at that field and is reported in a message box
                // instead of being thrown.
                MessageBox.Show(exception.Message, "Loading sensor fields", MessageBoxButton.OK, MessageBoxImage.Exclamation);
            }
        }

        /// <summary>
        /// Copies the controls into Transmitter. Only a PT100 selection sets Sensor_Family and
        /// Sensor_Type; any other selection keeps the ones already in the struct.
        /// </summary>
        private void Compile_Trasmitter_Info(ref OBTEVAN_Functions.Univ_Trans_001 Transmitter)
        {
            try
            {
                // The flag is cleared on every compile, so a failure from an earlier attempt does
                // not block this one.
                CompileFailed = false;
                Transmitter.Descriptor = txtBox_Trans_Descritpion_Univ.Text;
                Transmitter.Refresh_Time = (ushort)UpDown_TimeRefresh_Univ.Value;

                if (cmbBox_Sensor_Type_Univ.SelectedItem.ToString() == Functions.Get_Translation_Phrase("PT100"))
                {
                    Transmitter.Sensor_Family = OBTEVAN_Functions.Sensor_Family.RTD;
                    Transmitter.Sensor_Type = OBTEVAN_Functions.Sensor_Types.PT100;
                }
                // Load_Sensor_Config catches its own exceptions, sets CompileFailed and shows its
                // own message, so this catch covers only the lines above.
                Load_Sensor_Config(ref Transmitter);
            }
            catch (System.Exception exception)
            {
                CompileFailed = true;
                System.Windows.MessageBox.Show(exception.Message, "Compiling Transmitter info", MessageBoxButton.OK, MessageBoxImage.Exclamation);
            }
        }
        private void Load_Sensor_Config(ref OBTEVAN_Functions.Univ_Trans_001 Transmitter)
        {

            try
            {
                // Convert.ToInt16 rounds a decimal to the nearest integer, with ties going to
                // even. It throws OverflowException outside -32768..32767, which ends up in the
                // catch below.
                Transmitter.Temp_Max = Convert.ToInt16(UpDown_Temp_Max_PT100.Value);
                Transmitter.Temp_Min = Convert.ToInt16(UpDown_Temp_Min_PT100.Value);
                // Resistance_Comp starts at zero, so a four-wire configuration always stores zero
                // compensation.
                Transmitter.RTD.Resistance_Comp = 0;
                if (cmbBOx_WiresNumber_PT100.SelectedItem.ToString() == Functions.Get_Translation_Phrase("TWO_WIRES"))
                {
                    Transmitter.RTD.Wires_Number = OBTEVAN_Functions.Number_Wires.TWO_WIRES;
                    // Convert.ToSingle parses with the current culture. Empty or non-numeric text
                    // throws FormatException, which sets CompileFailed and stops the later fields
                    // from being filled.
                    Transmitter.RTD.Resistance_Comp = Convert.ToSingle(txt_Res_Comp_PT100.Text);
                }
                else if (cmbBOx_WiresNumber_PT100.SelectedItem.ToString() == Functions.Get_Translation_Phrase("THREE_WIRES"))
                {
                    Transmitter.RTD.Wires_Number = OBTEVAN_Functions.Number_Wires.THREE_WIRES;
                    Transmitter.RTD.Resistance_Comp = Convert.ToSingle(txt_Res_Comp_PT100.Text);
                }
                else
                { //4 wires
                    Transmitter.RTD.Wires_Number = OBTEVAN_Functions.Number_Wires.FOUR_WIRES;
                }

                // Currents are stored in a byte as tenths of a mA: 4 mA becomes 40 and 20.5 mA
                // becomes 205. Convert.ToByte rounds half to even and throws OverflowException
                // below 0 or above 255 (25.5 mA).
                Transmitter.Curr_Min = Convert.ToByte((UpDown_Curr_Min_PT100.Value * 10));
                Transmitter.Curr_Max = Convert.ToByte((UpDown_Curr_Max_PT100.Value * 10));

                // The offset uses a signed byte, so the range is -128..127 in tenths, that is
                // -12.8..12.7 mA. For example, -0.5 becomes -5.
                Transmitter.Current_Offset = Convert.ToSByte((UpDown_CurrOffset_PT100.Value * 10));

                Transmitter.Curr_Out_Lower_Limit = Convert.ToByte((UpDown_Down_Limit_PT100.Value * 10));
                Transmitter.Curr_Out_Upper_Limit = Convert.ToByte((UpDown_UP_Limit_PT100.Value * 10));

                Transmitter.Curr_Out_Lower_Error = Convert.ToByte((UpDown_DownScale_Error_PT100.Value * 10));
                Transmitter.Curr_Out_Upper_Error = Convert.ToByte((UpDown_UPScale_Error_PT100.Value * 10));

                if (chkBox_Invert_Output_PT100.IsChecked == true)
                {
                    // Setting uses OR with the mask, and clearing uses AND with the mask's
                    // complement. Every other bit of Calibration_byte keeps the value that came
                    // from the device or file. The bool field is updated alongside so both forms
                    // agree.
                    Transmitter.Calibration_byte = (byte)(Transmitter.Calibration_byte | ((byte)OBTEVAN_Functions.Calibration_Mask.INVERT_OUTPUT));
                    Transmitter.InvertOutput = true;
                }
                else
                {
                    Transmitter.Calibration_byte = (byte)(Transmitter.Calibration_byte & ((byte)(~OBTEVAN_Functions.Calibration_Mask.INVERT_OUTPUT)));
                    Transmitter.InvertOutput = false;
                }

                if (chk_Namur_PT100.IsChecked == true)
                {
                    // The NAMUR flag follows the same OR/AND-complement rule. The NAMUR check box,
                    // not the values in the spinners, decides the flag.
                    Transmitter.Calibration_byte = (byte)(Transmitter.Calibration_byte | ((byte)OBTEVAN_Functions.Calibration_Mask.NAMUR_CONF));
                    Transmitter.NAMUR_Activate = true;
                }
                else
                {
                    Transmitter.Calibration_byte = (byte)(Transmitter.Calibration_byte & ((byte)(~OBTEVAN_Functions.Calibration_Mask.NAMUR_CONF)));
                    Transmitter.NAMUR_Activate = false;
                }
            }
            catch (System.Exception exception)
            {
                CompileFailed = true;
                System.Windows.MessageBox.Show(exception.Message, "Loading Sensor config", MessageBoxButton.OK, MessageBoxImage.Exclamation);
            }
        }

        /// <summary>
        /// Write the configuration to the device
        /// </summary>
        public Func_Return Write_Configuration()
        {
            // Write order is: wait cursor, model check, compile the controls, stop on a compile
            // failure, send. When the model is rejected, Validate_Model has already cleared the
            // cursor.
            Func_Return err = Func_Return.EXCEPTION;
            SetControlInactive();

            OBTEVAN_Functions.Device_Info_struct deviceInfo = new OBTEVAN_Functions.Device_Info_struct();
            deviceInfo = Functions.Get_Device_Info();
            err = Validate_Model(deviceInfo.Model_String);
            if (err != Func_Return.DEVICE_FOUND)
                return err;

            str_PgBar = "Writting Configuration to Device...";

            btn_Get_Temp_PT.Focusable = true;
            Keyboard.Focus(btn_Get_Temp_PT);
            // The controls are compiled into TransmitterPT100 before sending. A conversion
            // error is shown and nothing is sent.
            Compile_Trasmitter_Info(ref TransmitterPT100);
            if (CompileFailed)
            {
                SetControlActive();
                return Func_Return.EXCEPTION;
            }
            // The result of Send_Configuration_to_Device is passed straight back to the caller.
            err = Functions.Send_Configuration_to_Device(TransmitterPT100);

            SetControlActive();
            return err;
        }

        /// <summary>
        /// Loads the default settings to the device
        /// </summary>
        public Func_Return Load_Default_Settings()
        {
            // Unlike read and write, this call does no model check and sets no wait cursor. It
            // only passes on the result from Functions.
            str_PgBar = "Setting defaults...";

            Func_Return err = Functions.Load_default_settings();

            return err;
        }
        #endregion

        #region Events


        private void Grid_IsVisibleChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            // Tests this control's own Visibility rather than the sender's, and copies the serial
            // settings each time it is shown.
            if (this.Visibility == Visibility.Visible)
            {
               
                 Functions.Copy_Serial_Settings();
            }
        }

        private void txtBox_Trans_Descritpion_Univ_MouseEnter(object sender, System.Windows.Input.MouseEventArgs e)
        {
            Functions.Add_ToolTip(txtBox_Trans_Descritpion_Univ, Functions.Get_Translation_Phrase("TOOLTIP_DESC"));
        }

        private void cmbBox_Sensor_Type_Univ_MouseEnter(object sender, System.Windows.Input.MouseEventArgs e)
        {
            Functions.Add_ToolTip(cmbBox_Sensor_Type_Univ, Functions.Get_Translation_Phrase("TOOLTIP_SENSOR"));
        }

        private void UpDown_Temp_Min_PT100_MouseEnter(object sender, System.Windows.Input.MouseEventArgs e)
        {
            // Linear mV and linear resistance inputs get their own tooltip heading. All three
            // tooltips show the sensor's lowest limit and the maximum spinner's current value as
            // the bounds.
            if (cmbBox_Sensor_Type_Univ.SelectedItem.ToString() == Functions.Get_Translation_Phrase("LINEAR_MV"))
            {

                Functions.Add_ToolTip(UpDown_Temp_Min_PT100, Functions.Get_Translation_Phrase("TOOLTIP_MILIVOLTS")+ Environment.NewLine +
                                                             Functions.Get_Translation_Phrase("MINIMUM") + temp_limits.Minimum.ToString()+ Environment.NewLine +
                                                             Functions.Get_Translation_Phrase("MAXIMUM") + UpDown_Temp_Max_PT100.Value.ToString());
            }
            else if (cmbBox_Sensor_Type_Univ.SelectedItem.ToString() == Functions.Get_Translation_Phrase("LINEAR_RESISTANCE"))
            {

                Functions.Add_ToolTip(UpDown_Temp_Min_PT100, Functions.Get_Translation_Phrase("TOOLTIP_RESISTANCE")+ Environment.NewLine +
                                                             Functions.Get_Translation_Phrase("MINIMUM") + temp_limits.Minimum.ToString()+ Environment.NewLine +
                                                             Functions.Get_Translation_Phrase("MAXIMUM") + UpDown_Temp_Max_PT100.Value.ToString());
            }
            else
            {
                Functions.Add_ToolTip(UpDown_Temp_Min_PT100, Functions.Get_Translation_Phrase("TOOLTIP_TEMPERATURE") + Environment.NewLine +
                                                             Functions.Get_Translation_Phrase("MINIMUM") + temp_limits.Minimum.ToString() + Environment.NewLine +
                                                             Functions.Get_Translation_Phrase("MAXIMUM") + UpDown_Temp_Max_PT100.Value.ToString());
            }
        }

        private void UpDown_Temp_Max_PT100_MouseEnter(object sender, System.Windows.Input.MouseEventArgs e)
        {
                // Mirrors the minimum's tooltip. The lower bound shown is the minimum spinner's
                // current value, and the upper bound is the sensor limit.
                Functions.Add_ToolTip(UpDown_Temp_Max_PT100, Functions.Get_Translation_Phrase("TOOLTIP_TEMPERATURE") + Environment.NewLine +
                                                             Functions.Get_Translation_Phrase("MINIMUM") + UpDown_Temp_Min_PT100.Value.ToString() + Environment.NewLine +
                                                             Functions.Get_Translation_Phrase("MAXIMUM") + temp_limits.Maximum.ToString());
        }

        private void cmbBOx_WiresNumber_PT100_MouseEnter(object sender, System.Windows.Input.MouseEventArgs e)
        {
            Functions.Add_ToolTip(cmbBOx_WiresNumber_PT100, Functions.Get_Translation_Phrase("TOOLTIP_WIRES"));
        }

        private void txt_Res_Comp_PT100_MouseEnter(object sender, System.Windows.Input.MouseEventArgs e)
        {
            Functions.Add_ToolTip(txt_Res_Comp_PT100, Functions.Get_Translation_Phrase("TOOLTIP_OHMS"));
        }

        private void btn_Measure_Res_PT100_MouseEnter(object sender, System.Windows.Input.MouseEventArgs e)
        {
            Functions.Add_ToolTip(btn_Measure_Res_PT100, Functions.Get_Translation_Phrase("TOOLTIP_BTN_MEASURE_OHMS"));
        }
        private void btn_Get_Temp_PT_MouseEnter(object sender, System.Windows.Input.MouseEventArgs e)
        {
            Functions.Add_ToolTip(btn_Get_Temp_PT, Functions.Get_Translation_Phrase("TOOLTIP_BTN_MEASURE_TEMP"));
        }

        private void txt_Temp_PT_MouseEnter(object sender, System.Windows.Input.MouseEventArgs e)
        {
            Functions.Add_ToolTip(txt_Temp_PT, Functions.Get_Translation_Phrase("TOOLTIP_TXT_TEMP"));
        }

        private void UpDown_TimeRefresh_Univ_MouseEnter(object sender, System.Windows.Input.MouseEventArgs e)
        {
            // The refresh range shown comes from Time_Refresh_limits, as loaded by the latest
            // Load_grid call.
            Functions.Add_ToolTip(UpDown_TimeRefresh_Univ, Functions.Get_Translation_Phrase("TOOLTIP_REFRESH") + Environment.NewLine +
                                                           Functions.Get_Translation_Phrase("MINIMUM") + Time_Refresh_limits.Minimum.ToString() + Environment.NewLine +
                                                           Functions.Get_Translation_Phrase("MAXIMUM") + Time_Refresh_limits.Maximum.ToString());
        }

        private void UpDown_Curr_Min_PT100_MouseEnter(object sender, System.Windows.Input.MouseEventArgs e)
        {

            // Shows the allowed floor from Current_limits and the current maximum spinner value as
            // the ceiling, matching how the ValueChanged handlers restrict it.
            Functions.Add_ToolTip(UpDown_Curr_Min_PT100, Functions.Get_Translation_Phrase("TOOLTIP_CURR") + Environment.NewLine +
                                                         Functions.Get_Translation_Phrase("MINIMUM") + Current_limits.current_min.ToString() + Environment.NewLine +
                                                         Functions.Get_Translation_Phrase("MAXIMUM") + UpDown_Curr_Max_PT100.Value.ToString());
        }

        private void UpDown_Curr_Max_PT100_MouseEnter(object sender, System.Windows.Input.MouseEventArgs e)
        {

            Functions.Add_ToolTip(UpDown_Curr_Max_PT100, Functions.Get_Translation_Phrase("TOOLTIP_CURR") + Environment.NewLine +
                                                        Functions.Get_Translation_Phrase("MINIMUM") + UpDown_Curr_Min_PT100.Value.ToString() + Environment.NewLine +
                                                        Functions.Get_Translation_Phrase("MAXIMUM") + Current_limits.current_max.ToString());
        }

        private void chkBox_Invert_Output_PT100_MouseEnter(object sender, System.Windows.Input.MouseEventArgs e)
        {

            // The tooltip shows which current each end of the temperature range produces. When
            // inverted, the lowest temperature maps to the maximum current and the highest
            // temperature to the minimum current; otherwise the ends map directly.
            if (chkBox_Invert_Output_PT100.IsChecked == true)
            {
                Functions.Add_ToolTip(chkBox_Invert_Output_PT100, Functions.Get_Translation_Phrase("TOOLTIP_INVERT") + Environment.NewLine +
                                                                  Functions.Get_Translation_Phrase("TEMPERATURE") + "=" + UpDown_Temp_Min_PT100.Value.ToString() + Functions.Get_Translation_Phrase("UNIT_DEGREES") + " --> " + UpDown_Curr_Max_PT100.Value.ToString() + Functions.Get_Translation_Phrase("CURRENT_UNITS") + Environment.NewLine +
                                                                  Functions.Get_Translation_Phrase("TEMPERATURE") + "=" + UpDown_Temp_Max_PT100.Value.ToString() + Functions.Get_Translation_Phrase("UNIT_DEGREES") + " --> " + UpDown_Curr_Min_PT100.Value.ToString() + Functions.Get_Translation_Phrase("CURRENT_UNITS"));
            }
            else
            {
                Functions.Add_ToolTip(chkBox_Invert_Output_PT100, Functions.Get_Translation_Phrase("TOOLTIP_INVERT") + Environment.NewLine +
                                                                  Functions.Get_Translation_Phrase("TEMPERATURE") + "=" + UpDown_Temp_Min_PT100.Value.ToString() + Functions.Get_Translation_Phrase("UNIT_DEGREES") + " --> " + UpDown_Curr_Min_PT100.Value.ToString() + Functions.Get_Translation_Phrase("CURRENT_UNITS") + Environment.NewLine +
                                                                  Functions.Get_Translation_Phrase("TEMPERATURE") + "=" + UpDown_Temp_Max_PT100.Value.ToString() + Functions.Get_Translation_Phrase("UNIT_DEGREES") + " --> " + UpDown_Curr_Max_PT100.Value.ToString() + Functions.Get_Translation_Phrase("CURRENT_UNITS"));
            }
        }

        private void UpDown_CurrOffset_PT100_MouseEnter(object sender, System.Windows.Input.MouseEventArgs e)
        {
            Functions.Add_ToolTip(UpDown_CurrOffset_PT100, Functions.Get_Translation_Phrase("TOOLTIP_CURR_OFFSET"));
        }

        private void UpDown_Down_Limit_PT100_MouseEnter(object sender, System.Windows.Input.MouseEventArgs e)
        {
            Functions.Add_ToolTip(UpDown_Down_Limit_PT100, Functions.Get_Translation_Phrase("TOOLTIP_ERROR"));
        }

        private void UpDown_UP_Limit_PT100_MouseEnter(object sender, System.Windows.Input.MouseEventArgs e)
        {
            Functions.Add_ToolTip(UpDown_UP_Limit_PT100, Functions.Get_Translation_Phrase("TOOLTIP_ERROR_UP"));
        }

        private void chk_Namur_PT100_MouseEnter(object sender, System.Windows.Input.MouseEventArgs e)
        {
            try
            {
                // The text is built from live spinner values. A failure while building it is
                // ignored, and the previous tooltip remains.
                Functions.Add_ToolTip(chk_Namur_PT100, Functions.Get_Translation_Phrase("TOOLTIP_CURRENT_LIMIT") + Environment.NewLine +
                                                       Functions.Get_Translation_Phrase("MAXIMUM")+UpDown_UP_Limit_PT100.Value.ToString() + Functions.Get_Translation_Phrase("CURRENT_UNITS") + Environment.NewLine +
                                                       Functions.Get_Translation_Phrase("MINIMUM")+UpDown_Down_Limit_PT100.Value.ToString() + Functions.Get_Translation_Phrase("CURRENT_UNITS"));
            }
            catch
            {
                ;
            }
        }

        private void chk_Namur_Error_PT100_MouseEnter(object sender, System.Windows.Input.MouseEventArgs e)
        {
            try
            {
                Functions.Add_ToolTip(chk_Namur_Error_PT100, Functions.Get_Translation_Phrase("TOOLTIP_NAMUR") + Environment.NewLine +
                                                            Functions.Get_Translation_Phrase("MAXIMUM")+UpDown_UPScale_Error_PT100.Value.ToString() + Functions.Get_Translation_Phrase("CURRENT_UNITS") + Environment.NewLine +
                                                            Functions.Get_Translation_Phrase("MINIMUM")+UpDown_DownScale_Error_PT100.Value.ToString() + Functions.Get_Translation_Phrase("CURRENT_UNITS"));
            }
            catch
            {
                ;
            }

        }

        #endregion

        #region Save/Load Files

        /// <summary>
        /// Save the configuration to the file selected, if it's a new file prompts for the save dialog
        /// </summary>
        public Func_Return Save_Configuration()
        {
            // Saves to the file already open without a dialog. If no file is open, SaveFunction
            // asks for one.
            return SaveFunction();
        }

        public Func_Return SaveAs_Configuration()
        {
            // Clearing FileOpen forces the save dialog, even when a file is already open. If the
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
        /// Shows the save dialog only when no file is open, then compiles the controls and writes
        /// TransmitterPT100 as XML to FilePath.
        /// </summary>
        private Func_Return SaveFunction()
        {
            try
            {
                SaveFileDialog dlg = new SaveFileDialog();
                dlg.CheckPathExists = true;
                dlg.DefaultExt = ".xml"; // Default file extension
                dlg.Filter = "XML files|*.xml"; // Filter files by extension

                if (!FileOpen)
                {
                    // ShowDialog returns a nullable bool, and a cancel returns FILE_NOT_SAVED with
                    // nothing changed.
                    if (dlg.ShowDialog().Value == false)
                        return Func_Return.FILE_NOT_SAVED;

                    // The path and name are taken before the save is tried. If the compile or
                    // write then fails, they stay changed while FileOpen stays false;
                    // SaveAs_Configuration puts them back.
                    FilePath = dlg.FileName;
                    FileName = dlg.SafeFileName;

                }
                Compile_Trasmitter_Info(ref TransmitterPT100);
                // A field that cannot be converted saves nothing, as it sends nothing. Otherwise
                // only an EXCEPTION result counts as a failure, and any other return marks the
                // file as saved.
                if (CompileFailed || Functions.Save_Configuration(TransmitterPT100, FilePath) == Func_Return.EXCEPTION)
                {
                    return Func_Return.FILE_NOT_SAVED;
                }

                // Only after a successful write does the control become tied to the file. Setting
                // txtFileName drops any '*' and passes the clean name on through FileNameChanged.
                FileSaved = true;
                FileOpen = true;
                txtFileName.Text = FileName;
                return Func_Return.FILE_SAVED;
            }
            catch
            {
                return Func_Return.EXCEPTION;
            }
        }

        /// <summary>
        /// Opens a configuration file in the selected path and updates the grid
        /// </summary>
        public Func_Return OpenConfiguration()
        {
            // Opens a configuration chosen in a dialog. Unsaved edits to an open file are first
            // handled through a Yes/No/Cancel question.
            try
            {
                Func_Return returnVal;
                OpenFileDialog dlg = new OpenFileDialog();
                dlg.CheckPathExists = true;
                dlg.DefaultExt = ".xml"; // Default file extension
                dlg.Filter = "XML files|*.xml"; // Filter files by extension

                if (FileOpen && !FileSaved)
                {
                    // Yes saves to the current file without a dialog, because FileOpen is true,
                    // and its result is not checked. No discards the edits. Cancel stops before
                    // the open dialog and returns FILE_NOT_OPEN.
                    MessageBoxResult result = MessageBox.Show(Functions.Get_Translation_Phrase("UNSAVED_QUESTION") + " " + FileName + " ?", "DalneLor Configurator", MessageBoxButton.YesNoCancel, MessageBoxImage.Question);
                    if (result == MessageBoxResult.Yes)
                    {
                        Save_Configuration();
                    }
                    else if (result == MessageBoxResult.Cancel)
                    {
                        return Func_Return.FILE_NOT_OPEN;
                    }
                }
                if (dlg.ShowDialog().Value == false)
                    return Func_Return.FILE_NOT_OPEN;

                // Open_Configuration fills TransmitterPT100 by ref from the selected file.
                returnVal = Functions.Open_Configuration(ref TransmitterPT100, dlg.FileName);

                // On failure, FilePath, FileOpen and FileName keep their previous values, but
                // TransmitterPT100 was passed by ref and may already be changed.
                if (returnVal == Func_Return.MODEL_NOT_SUPPORTED)
                {
                    MessageBox.Show(Functions.Get_Translation_Phrase("INVALID_CONFIG"), "", MessageBoxButton.OK, MessageBoxImage.Information);
                    return returnVal;
                }
                if (returnVal == Func_Return.EXCEPTION)
                {
                    MessageBox.Show(Functions.Get_Translation_Phrase("CORRUPT_FILE"), "", MessageBoxButton.OK, MessageBoxImage.Information);
                    return returnVal;
                }

                // Load_Sensor_Fields raises ConfigChanged through the control events, which would
                // mark the file unsaved. FileSaved and txtFileName are therefore set after it, so
                // a freshly opened file shows as clean.
                FilePath = dlg.FileName;
                FileOpen = true;

                FileName = dlg.SafeFileName;
                Load_Sensor_Fields();
                txtFileName.Text = FileName;
                FileSaved = true;
                return returnVal;
            }
            catch
            {
                return Func_Return.EXCEPTION;
            }
        }

        /// <summary>
        /// Opens a configuration file in the selected path and updates the grid
        /// </summary>
        public Func_Return OpenConfiguration(string filePath, string fileName)
        {
            // Opens a file the caller names, with no dialog and no unsaved-edits question. Edits
            // to the file open before are discarded.
            try
            {
                Func_Return returnVal;

                returnVal = Functions.Open_Configuration(ref TransmitterPT100, filePath);

                if (returnVal == Func_Return.MODEL_NOT_SUPPORTED)
                {
                    MessageBox.Show(Functions.Get_Translation_Phrase("INVALID_CONFIG"), "", MessageBoxButton.OK, MessageBoxImage.Information);
                    return returnVal;
                }
                if (returnVal == Func_Return.EXCEPTION)
                {
                    MessageBox.Show(Functions.Get_Translation_Phrase("CORRUPT_FILE"), "", MessageBoxButton.OK, MessageBoxImage.Information);
                    return returnVal;
                }

                // The caller's fileName becomes the shown name; it is not derived from filePath.
                FilePath = filePath;
                FileOpen = true;

                FileName = fileName;
                Load_Sensor_Fields();
                txtFileName.Text = FileName;
                FileSaved = true;
                return returnVal;
            }
            catch
            {
                return Func_Return.EXCEPTION;
            }
        }
        #endregion

        #region PDF
        public void createPDF()
        {
            // A fresh device read comes first. If that read does not return NO_ERROR, nothing else
            // happens and no report is made.
            if (Read_Configuration(OBTEVAN_Functions.Device_Models.THP1217) == Func_Return.NO_ERROR)
            {
                System.Drawing.Image imageSensorType = null;
                ReportPDF.ReportPDF clase_PDF = new ReportPDF.ReportPDF();
                ReportPDF.ReportPDF.Transmitter_Report_Struct reportInfo = new ReportPDF.ReportPDF.Transmitter_Report_Struct();

                // The report's model name and the read use THP1217 whatever WorkingModel is, while
                // all report images are chosen by WorkingModel.
                reportInfo.Model = OBTEVAN_Functions.Device_Models.THP1217.ToString();
                reportInfo.Descriptor = TransmitterPT100.Descriptor;

                reportInfo.inputUnits = "ºC";
                reportInfo.outputUnits = "mA";

                // Day, month and year are joined with '-' without zero padding.
                reportInfo.ConfigurationDate = DateTime.Today.Day.ToString() + "-" + DateTime.Today.Month.ToString() + "-" + DateTime.Today.Year.ToString();
                
                // Stored tenths are divided by 10.0 for the report, so a Curr_Out_Lower_Error of
                // 36 prints as "3.6" in a culture that uses '.'.
                reportInfo.CurrErrorDown = (TransmitterPT100.Curr_Out_Lower_Error / 10.0).ToString();
                reportInfo.CurrErrorUp = (TransmitterPT100.Curr_Out_Upper_Error / 10.0).ToString();
                reportInfo.CurrLimitDown = (TransmitterPT100.Curr_Out_Lower_Limit / 10.0).ToString();
                reportInfo.CurrLimitUp = (TransmitterPT100.Curr_Out_Upper_Limit / 10.0).ToString();

                reportInfo.CurrMax = (TransmitterPT100.Curr_Max / 10.0).ToString();
                reportInfo.CurrMin = (TransmitterPT100.Curr_Min / 10.0).ToString();
                reportInfo.CurrOffset = (TransmitterPT100.Current_Offset / 10.0).ToString();

                // The resistance offset stays in the report only for two wires. The three-wire and
                // four-wire branches clear it to null.
                reportInfo.ResistanceOffset = Convert.ToString(TransmitterPT100.RTD.Resistance_Comp);

                reportInfo.FW_Version = TransmitterPT100.Firmware_Version.Major.ToString() + "." + TransmitterPT100.Firmware_Version.Midle.ToString() + "." + TransmitterPT100.Firmware_Version.Minor.ToString();
                reportInfo.HW_Version = TransmitterPT100.Hardware_Version.Major.ToString() + "." + TransmitterPT100.Hardware_Version.Midle.ToString() + "." + TransmitterPT100.Hardware_Version.Minor.ToString();


                reportInfo.TempMax = TransmitterPT100.Temp_Max.ToString();
                reportInfo.TempMin = TransmitterPT100.Temp_Min.ToString();

                reportInfo.SensorType = TransmitterPT100.Sensor_Type.ToString();

                if (TransmitterPT100.RTD.Wires_Number == OBTEVAN_Functions.Number_Wires.TWO_WIRES)
                {
                    reportInfo.NumberWires = "2";
                    // The wiring image name adds a suffix to WorkingModel. Image.FromFile throws
                    // when the file is missing, and createPDF does not catch it, so the exception
                    // reaches the caller.
                    imageSensorType = System.Drawing.Image.FromFile(appPath + ReportProdutcsPath + WorkingModel + "_RTD_2F.png");
                }
                else if (TransmitterPT100.RTD.Wires_Number == OBTEVAN_Functions.Number_Wires.THREE_WIRES)
                {
                    reportInfo.NumberWires = "3";
                    imageSensorType = System.Drawing.Image.FromFile(appPath + ReportProdutcsPath + WorkingModel + "_RTD_3F.png");
                    reportInfo.ResistanceOffset = null;
                }
                else if (TransmitterPT100.RTD.Wires_Number == OBTEVAN_Functions.Number_Wires.FOUR_WIRES)
                {
                    reportInfo.NumberWires = "4";
                    imageSensorType = System.Drawing.Image.FromFile(appPath + ReportProdutcsPath +WorkingModel  +"_RTD_4F.png");
                    reportInfo.ResistanceOffset = null;
                }
                reportInfo.TimeRefresh = TransmitterPT100.Refresh_Time.ToString();
                reportInfo.InvertOutput = TransmitterPT100.InvertOutput;
                reportInfo.NamurActive = TransmitterPT100.NAMUR_Activate;
                reportInfo.SerialNumber = TransmitterPT100.Serial_Number.ToString();
                
                SaveFileDialog dlg = new SaveFileDialog();
                dlg.CheckPathExists = true;
                dlg.DefaultExt = ".pdf"; // Default file extension
                dlg.Filter = "PDF files|*.pdf"; // Filter files by extension


                // The layout and product images are loaded only after the user picks a target
                // file.
                if (dlg.ShowDialog().Value == true)
                {
                    reportInfo.Model = reportInfo.Model + " " +Functions.Get_Translation_Phrase("REPORT_TITLE");
                    reportInfo.FilePath2Save = dlg.FileName;
                    System.Drawing.Image imageLayout = System.Drawing.Image.FromFile((appPath + ReportLayoutPath) + LayoutName);
                    System.Drawing.Image imageModel = System.Drawing.Image.FromFile(appPath + ReportProdutcsPath + WorkingModel + ".png");
                    // TransmitterHeadReport receives the report fields, three images and the
                    // selected language. A non-null string it returns is shown as a warning.
                    string result = clase_PDF.TransmitterHeadReport(reportInfo, imageLayout, imageModel, imageSensorType, Functions.Get_Language_Selected());

                    if (result != null)
                        MessageBox.Show(result, "", MessageBoxButton.OK, MessageBoxImage.Exclamation);
                }
            }
        }


        #endregion

        /// <summary>
        /// Set the language selected to translation database
        /// </summary>
        public void Set_Language(string Language)
        {
            // Only the language used by Functions changes here. Labels keep their text until
            // Set_Strings2User runs again.
            Functions.Set_Language_Selected(Language);
        }
       
        private static System.Windows.Media.Imaging.BitmapSource CreateBitmapSourceFromBitmap(Stream stream)
        {
            // BitmapCacheOption.OnLoad decodes the whole stream at once. Single() throws unless
            // the image has exactly one frame. Freezing makes the bitmap read-only and usable from
            // other threads.
            System.Windows.Media.Imaging.BitmapDecoder decoder = System.Windows.Media.Imaging.BitmapDecoder.Create(stream, System.Windows.Media.Imaging.BitmapCreateOptions.PreservePixelFormat, System.Windows.Media.Imaging.BitmapCacheOption.OnLoad);
            var writeable = new System.Windows.Media.Imaging.WriteableBitmap(decoder.Frames.Single()); writeable.Freeze();
            return writeable;
        }

        #region  ControlActivity
        private void SetControlInactive()
        {
            // The wait cursor applies to the whole application until SetControlActive or
            // Validate_Model sets Mouse.OverrideCursor back to null.
            Mouse.OverrideCursor = Cursors.Wait;
            this.Refresh();
        }

        private void SetControlActive()
        {
            Mouse.OverrideCursor = null;
            // Besides clearing the cursor, this always sets grid_control's opacity to full.
            grid_control.Opacity = 1;
            this.Refresh();
        }
        #endregion

        private void Grid_IsVisibleChanged_1(object sender, DependencyPropertyChangedEventArgs e)
        {
            // Each time the control is shown, the serial settings are copied. Subscribers then get
            // the current file name when it becomes visible and an empty name when it is hidden.
            if (this.Visibility == Visibility.Visible)
            {

                Functions.Copy_Serial_Settings();
            }
            if (this.Visibility == System.Windows.Visibility.Visible)
            {
                FileNameChanged(txtFileName.Text);
            }
            else
            {
                FileNameChanged("");
            }
        }

        private void txtBox_Trans_Descritpion_Univ_TextChanged(object sender, TextChangedEventArgs e)
        {
            try
            {
                // Editing the description marks an open file unsaved. Compile_Trasmitter_Info
                // copies the text into Descriptor.
                ConfigChanged();
            }
            catch
            {
                ;
            }
        }

        private void txtBox_Trans_Descritpion_Univ_TextChanged_1(object sender, TextChangedEventArgs e)
        {
            try
            {
                // Does the same as the handler above and raises ConfigChanged for each text change
                // it is attached to.
                ConfigChanged();
            }
            catch
            {
                ;
            }
        }

        #region User_Interface
        /// <summary>
        /// Writes translated text to every label and button. It then re-translates the combo items
        /// in place, so a language change takes effect without reloading the control.
        /// </summary>
        public void Set_Strings2User()
        {
            grpBox_configuration.Header = Functions.Get_Translation_Phrase("CONFIGURATION");
            lbl_Trans_Descritpion_Univ.Content = Functions.Get_Translation_Phrase("TRANS_DESCRI");
            lbl_Time_Refresh.Content = Functions.Get_Translation_Phrase("REFRESH_TIME");
            lbl_Sensor_Type_Univ.Content = Functions.Get_Translation_Phrase("SENSOR_TYPE");
            lbl_Input_Config_PT100.Content = Functions.Get_Translation_Phrase("INPUT_CONFIG");
            lbl_Output_Config_PT100.Content = Functions.Get_Translation_Phrase("OUTPUT_CONFIG");
            lbl_Temp_Min_PT100.Content = Functions.Get_Translation_Phrase("TEMP_MIN");
            lbl_Temp_Max_PT100.Content = Functions.Get_Translation_Phrase("TEMP_MAX");
            lbl_Temp_Unit_2_PT100.Content = lbl_Temp_Unit_1_PT100.Content = lbl_Temp_Unit_3_PT100.Content = Functions.Get_Translation_Phrase("UNIT_DEGREES");
            lbl_Curr_Max_PT100.Content = Functions.Get_Translation_Phrase("CURRENT_MAX");
            lbl_Curr_Min_PT100.Content = Functions.Get_Translation_Phrase("CURRENT_MIN");
            // Every mA label, plus the offset label, gets the current unit text here. The offset
            // label's text is replaced by its own caption a few lines below.
            lbl_mA_1_PT100.Content = lbl_mA_2_PT100.Content = lbl_mA_3_PT100.Content = lbl_mA_4_PT100.Content = lbl_mA_6_PT100.Content = lbl_mA_7_PT100.Content = lbl_mA_4_PT100.Content = lbl_Curr_Offset_PT100.Content = Functions.Get_Translation_Phrase("CURRENT_UNITS");
            chkBox_Invert_Output_PT100.Content = Functions.Get_Translation_Phrase("INVERT_OUTPUT");
            lbl_Wires_Number_PT100.Content = Functions.Get_Translation_Phrase("WIRES_NUMBER");
            lbl_Res_Comp_PT100.Content = Functions.Get_Translation_Phrase("RESIST_WIRES");
            lbl_ohms_PT100.Content = Functions.Get_Translation_Phrase("OHMS_UNITS");
            lbl_Down_Limit_PT100.Content = Functions.Get_Translation_Phrase("DOWN_ERROR");
            lbl_UP_Limit_PT100.Content = Functions.Get_Translation_Phrase("UP_ERROR");
            chk_Namur_PT100.Content = chk_Namur_Error_PT100.Content = Functions.Get_Translation_Phrase("NAMUR_STANDARD");
            btn_Measure_Res_PT100.Content = Functions.Get_Translation_Phrase("MEASURE");
            btn_Get_Temp_PT.Content= Functions.Get_Translation_Phrase("GET_TEMPERATURE");
            // The refresh time is reset to 1000 on every call. At load, the Loaded handler
            // overwrites it with Time_Refresh_limits.Default, but a later call after a language
            // change leaves 1000.
            UpDown_TimeRefresh_Univ.Value = 1000;

            lbl_Curr_Offset_PT100.Content=Functions.Get_Translation_Phrase("CURRENT_OFFSET");
            lbl_error_Limits.Content=Functions.Get_Translation_Phrase("ERROR_LIMITS");
            lbl_UpScale_error_RTD.Content = Functions.Get_Translation_Phrase("UPSCALE");
            lbl_DownScale_error_RTD.Content=Functions.Get_Translation_Phrase("DOWNSCALE");
            lbl_Current_Limits.Content=Functions.Get_Translation_Phrase("CURR_LIMITS");



            // SensorArray must have at least as many entries as the combo already holds. The index
            // is captured first and re-applied after the items are replaced, so the same position
            // stays selected.
            string[] SensorArray = Functions.Get_Sensor_Probes();
            int index = cmbBox_Sensor_Type_Univ.SelectedIndex;
            if (cmbBox_Sensor_Type_Univ.Items.Count != 0)
            {
                for (int x = 0; x < cmbBox_Sensor_Type_Univ.Items.Count; x++)
                    cmbBox_Sensor_Type_Univ.Items[x] = SensorArray[x];
                cmbBox_Sensor_Type_Univ.SelectedIndex = index;
            }

            // A wire count combo with no selection (-1) falls back to the first entry. The
            // replacement below expects exactly the three items added by
            // cmbBOx_WiresNumber_PT100_Loaded.
            int selectedIndex = 0; // use first value for default
            if (cmbBOx_WiresNumber_PT100.SelectedIndex != -1)
            {
                selectedIndex = cmbBOx_WiresNumber_PT100.SelectedIndex;
            }
            if (cmbBOx_WiresNumber_PT100.Items.Count != 0)
            {
                cmbBOx_WiresNumber_PT100.Items[0] = Functions.Get_Translation_Phrase("TWO_WIRES");
                cmbBOx_WiresNumber_PT100.Items[1] = Functions.Get_Translation_Phrase("THREE_WIRES");
                cmbBOx_WiresNumber_PT100.Items[2] = Functions.Get_Translation_Phrase("FOUR_WIRES");
                cmbBOx_WiresNumber_PT100.SelectedIndex = selectedIndex;
            }
        }
        #endregion

        /// <summary>
        /// Validate if the device exists and the model is correct
        /// </summary>
        /// <param name="deviceInfo">The device model to compare</param>
        /// <returns>
        /// DEVICE_FOUND - device found and the model the same as host information
        /// DEVICE_NOT_FOUND - device not available
        /// MODEL_NOT_SUPPORTED - model don't match with the software
        /// </returns>
        private Func_Return Validate_Model(OBTEVAN_Functions.Device_Models deviceInfo)
        {
            // Returns DEVICE_FOUND only when the connected model equals WorkingModel. A different
            // model gives MODEL_NOT_SUPPORTED, and NONE gives DEVICE_NOT_FOUND. Both failures show
            // a message and clear the wait cursor, which the read and write paths rely on when
            // they return early.
            if (deviceInfo != WorkingModel)
            {
                if (deviceInfo != OBTEVAN_Functions.Device_Models.NONE)
                {
                    MessageBox.Show(Functions.Get_Translation_Phrase("WRONG_DEVICE"), "", MessageBoxButton.OK, MessageBoxImage.Information);
                    Mouse.OverrideCursor = null;
                    return Func_Return.MODEL_NOT_SUPPORTED;
                }
                else
                {
                    MessageBox.Show(Functions.Get_Translation_Phrase("GET_DEVICE_INFO"), "", MessageBoxButton.OK, MessageBoxImage.Information);
                    Mouse.OverrideCursor = null;
                    return Func_Return.DEVICE_NOT_FOUND;
                }
            }

            return Func_Return.DEVICE_FOUND;


        }

        public bool HideShowAdvancedOptions()
        {
            // Each call flips the mode, judged from lbl_Time_Refresh's current visibility, and
            // returns the new AdvancedOptions value. Hiding or showing that label anywhere else
            // would change which way the next call goes.
            if (lbl_Time_Refresh.Visibility == System.Windows.Visibility.Visible)
            {
                AdvancedOptions = false;
                lbl_Time_Refresh.Visibility = UpDown_TimeRefresh_Univ.Visibility =
                lbl_Res_Comp_PT100.Visibility =
                txt_Res_Comp_PT100.Visibility =
                lbl_ohms_PT100.Visibility =
                btn_Measure_Res_PT100.Visibility =
                lbl_Current_Limits.Visibility =
                separator4.Visibility =
                lbl_Down_Limit_PT100.Visibility =
                UpDown_Down_Limit_PT100.Visibility =
                lbl_mA_3_PT100.Visibility =
                lbl_UP_Limit_PT100.Visibility =
                UpDown_UP_Limit_PT100.Visibility =
                lbl_mA_4_PT100.Visibility =
                chk_Namur_PT100.Visibility =
                lbl_error_Limits.Visibility =
                separator1.Visibility =
                lbl_DownScale_error_RTD.Visibility =
                UpDown_DownScale_Error_PT100.Visibility =
                lbl_UpScale_error_RTD.Visibility =
                UpDown_UPScale_Error_PT100.Visibility =
                lbl_mA_7_PT100.Visibility =
                lbl_mA_6_PT100.Visibility =
                chk_Namur_Error_PT100.Visibility =
                lbl_Curr_Offset_PT100.Visibility =
                UpDown_CurrOffset_PT100.Visibility =
                lbl_mA_5_PT100.Visibility =
                chkBox_Invert_Output_PT100.Visibility =
                lblMs.Visibility=System.Windows.Visibility.Hidden;


                // Basic mode fixes the output to 4 and 20 mA and disables those two spinners, so
                // only the advanced mode can change the current span.
                UpDown_Curr_Min_PT100.Value = 4;
                UpDown_Curr_Max_PT100.Value = 20;

                UpDown_Curr_Min_PT100.IsEnabled = UpDown_Curr_Max_PT100.IsEnabled = false;
            }
            else
            {
                AdvancedOptions = true;
                lbl_Time_Refresh.Visibility = UpDown_TimeRefresh_Univ.Visibility =
                lbl_Res_Comp_PT100.Visibility =
                txt_Res_Comp_PT100.Visibility =
                lbl_ohms_PT100.Visibility =
                btn_Measure_Res_PT100.Visibility =
                lbl_Current_Limits.Visibility =
                separator4.Visibility =
                lbl_Down_Limit_PT100.Visibility =
                UpDown_Down_Limit_PT100.Visibility =
                lbl_mA_3_PT100.Visibility =
                lbl_UP_Limit_PT100.Visibility =
                UpDown_UP_Limit_PT100.Visibility =
                lbl_mA_4_PT100.Visibility =
                chk_Namur_PT100.Visibility =
                lbl_error_Limits.Visibility =
                separator1.Visibility =
                lbl_DownScale_error_RTD.Visibility =
                UpDown_DownScale_Error_PT100.Visibility =
                lbl_UpScale_error_RTD.Visibility =
                UpDown_UPScale_Error_PT100.Visibility =
                lbl_mA_7_PT100.Visibility =
                lbl_mA_6_PT100.Visibility =
                chk_Namur_Error_PT100.Visibility =
                lbl_Curr_Offset_PT100.Visibility =
                UpDown_CurrOffset_PT100.Visibility =
                lbl_mA_5_PT100.Visibility =
                chkBox_Invert_Output_PT100.Visibility =
                lblMs.Visibility = System.Windows.Visibility.Visible;
            
                // Advanced mode re-enables the current span, but keeps whatever values basic mode
                // set.
                UpDown_Curr_Min_PT100.IsEnabled = UpDown_Curr_Max_PT100.IsEnabled = true;
            }
            // Load_grid reapplies the ranges and the resistance field visibility that the block
            // assignment above just forced. With four wires or a non-PT100 sensor, those fields
            // are hidden again.
            Load_grid();
            return AdvancedOptions;
        }


            /// <summary>
            /// Loads an image with System.Drawing, re-encodes it as PNG into memory, and hands that
            /// stream to a WPF BitmapImage between BeginInit and EndInit.
            /// </summary>
            public static System.Windows.Media.Imaging.BitmapImage LoadImageFromFile(
      string imgPath)
            {
                // Open a Stream and decode a PNG image
                System.Drawing.Image image = System.Drawing.Image.FromFile(@imgPath);

                System.Windows.Media.Imaging.BitmapImage logo = new System.Windows.Media.Imaging.BitmapImage();
                logo.BeginInit();
                MemoryStream memory = new MemoryStream();
                image.Save(memory, System.Drawing.Imaging.ImageFormat.Png);
                // Saving leaves the stream positioned at its end, so it is rewound before the
                // decoder reads it from the start.
                memory.Seek(0, SeekOrigin.Begin);
                logo.StreamSource = memory;
                logo.EndInit();
                return logo;
            }


    }

}

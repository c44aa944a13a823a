/*
 * Builds and runs the main window of a WPF configuration tool that holds one configuration control
 * and one toolbar per device model, all created in the constructor and stacked hidden in the same
 * cells of grid_Controls. A pair becomes visible in one of three ways: clicking a model leaf in
 * the tree, opening an XML configuration file, or a search that identifies a connected device.
 * When the last two succeed they end by selecting the model's leaf, so
 * TreeView_Model_SelectedItemChanged runs for them as well, hiding every pair and showing one.
 * Language changes relabel the window by position in the tree and toolbar the constructor built,
 * then pass the language to every device control. Closing the window, like opening a file, asks
 * about unsaved configurations page by page.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using System.Windows.Shapes;
using System.Windows.Media.Effects;
using System.Drawing;
using System.Diagnostics;
using My_Serial_Port;
using TELLARIX;
using TDU301;
using WIRELESS_SERIAL;
using THT1216;
using THT201;
using THP101;
using THU301;
using THT202;
using THP102;
using PLUS;
using DUOS;
using WGW1104_Modbus;
using WGW410_Modbus;
using THM501;
using THM601;
using OBTEVAN;
using Image = System.Windows.Controls.Image;

namespace Transmitter_Config
{
    public partial class MainWindow : Window
    {
        #region Global constants
        /// <summary>
        /// Milliseconds before a tooltip appears; both Add_ToolTip overloads set it on every
        /// control they give a tooltip.
        /// </summary>
        private const int ToolTip_delay = 300;
        /// <summary>
        /// Milliseconds a tooltip stays open; it is set next to ToolTip_delay on the same controls.
        /// </summary>
        private const int ToolTip_duration = 5000;
        /// <summary>
        /// Width and height in pixels of the icons in menu items and in the model tree, so menu
        /// text and tree text line up on icons of one size.
        /// </summary>
        private const int MENU_ICON_SIZE = 18;
        #endregion
        #region Classes
        /// <summary>
        /// Assigned first in the constructor, because every translated header, the model tree and
        /// the language list are read through calls on it before any other step runs.
        /// </summary>
        Xml_DataBase DB;
        /// <summary>
        /// Its calls load every icon image and supply the search results and the model name from a
        /// file that SearchAndConnect and OpenConfiguration branch on.
        /// </summary>
        Functions General_Functions;
        #endregion
        #region Menus
        //File
        MenuItem Menu_Serial_Port_Config = new MenuItem();
        //Tools
        MenuItem Menu_Search_Connect = new MenuItem();
        MenuItem Menu_Send_Config = new MenuItem();
        MenuItem Menu_Read_Config = new MenuItem();
        MenuItem Menu_Calibration = new MenuItem();
        /// <summary>
        /// Becomes a submenu of Tools; each of its seven items replaces the application resource
        /// dictionary with one theme file.
        /// </summary>
        MenuItem Menu_Themes = new MenuItem();
        
        MenuItem subMenu_Open = new MenuItem();
        MenuItem subMenu_Save = new MenuItem();
        MenuItem subMenu_SaveAs = new MenuItem();
        MenuItem subMenu_Close = new MenuItem();
        //Help
        MenuItem About = new MenuItem();

        /// <summary>
        /// A WPF element can have only one parent, so this separator is used once, in the File
        /// menu; the Tools menu creates its own separators as locals.
        /// </summary>
        Separator Menu_Separator = new Separator();
        //Themes
        MenuItem Menu_BureauBlack = new MenuItem();
        MenuItem Menu_BureauBlue = new MenuItem();
        MenuItem Menu_ExpressionDark = new MenuItem();
        MenuItem Menu_ExpressionLight = new MenuItem();
        MenuItem Menu_ShinyBlue = new MenuItem();
        MenuItem Menu_ShinyRed = new MenuItem();
        MenuItem Menu_WhistlerBlue = new MenuItem();

        /// <summary>
        /// Filled in the constructor with one child per language string; each child's header is
        /// that raw string, which Menu_language_Click hands to Set_Languages.
        /// </summary>
        MenuItem Menu_Languages = new MenuItem();
        #endregion
        #region Controls
        /// <summary>
        /// Each model has a configuration control and a toolbar that are created together, placed
        /// hidden in grid_Controls by AddDeviceControls and shown or hidden together. THU1102,
        /// TDU1218 and TDU1219 share the TELLARIX types and are told apart by the Device_Models
        /// value passed to their constructors.
        /// </summary>
        private TELLARIX.TELLARIX THU1102TransmitterConf;
        private TELLARIX.TELLARIX_Toolbar THU1102TransmitterToolbar;
        private TELLARIX.TELLARIX TDU1218TransmitterConf;
        private TELLARIX.TELLARIX_Toolbar TDU1218TransmitterToolbar;
        private TELLARIX.TELLARIX TDU1219TransmitterConf;
        private TELLARIX.TELLARIX_Toolbar TDU1219TransmitterToolbar;
        private OBTEVAN.OBTEVAN THP1217TransmitterConf;
        private OBTEVAN.OBTEVAN_Toolbar THP1217TransmitterToolbar;
        private THT1216.THT1216 THT1216TransmitterConf;
        private THT1216.THT1216_Toolbar THT1216TransmitterToolbar;
        private THP101.THP101 THP101TransmitterConf;
        private THP101.THP101_Toolbar THP101TransmitterToolbar;
        private THT201.THT201 THT201TransmitterConf;
        private THT201.THT201_Toolbar THT201TransmitterToolbar;
        private THU301.THU301 THU301TransmitterConf;
        private THU301.THU301_Toolbar THU301TransmitterToolbar;
        private THT202.THT202 THT202TransmitterConf;
        private THT202.THT202_Toolbar THT202TransmitterToolbar;
        private THP102.THP102 THP102TransmitterConf;
        private THP102.THP102_Toolbar THP102TransmitterToolbar;
        /// <summary>
        /// The two gateway pairs keep _Configurator and Toolbar names; the constructor subscribes
        /// no FileNameChanged handler for them, and Set_Languages calls no Set_Strings2User on
        /// their toolbars.
        /// </summary>
        private WGW1104_Modbus.WGW1104 WGW1104_Configurator;
        private WGW1104_Modbus.WGW1104_Toolbar WGW1104Toolbar;
        private WGW410_Modbus.WGW410 WGW410_Configurator;
        private WGW410_Modbus.WGW410_Toolbar WGW410Toolbar;
        private THM501.THM501 THM501TransmitterConf;
        private THM501.THM501_Toolbar THM501TransmitterToolbar;
        private THM601.THM601 THM601TransmitterConf;
        private THM601.THM601_Toolbar THM601TransmitterToolbar;
        private DUOS.DUOS DUOSTransmitterConf;
        private DUOS.DUOS_Toolbar DUOSTransmitterToolbar;
        private PLUS.PLUS PLUSTransmitterConf;
        private PLUS.PLUS_Toolbar PLUSTransmitterToolbar;
        private TDU301.TDU301 TDU301TransmitterConf;
        private TDU301.TDU301_Toolbar TDU301TransmitterToolbar;
        private WIRELESS_SERIAL.WIRELESS_SERIAL WirelessSerialConf;
        private WIRELESS_SERIAL.WIRELESS_SERIAL_Toolbar WirelessSerialToolbar;
        #endregion

        #region Icons_Names
        //Icons list
        string[] iconNames = {"THU1102",
                    "THP1217",
                    "THT1216",
                    "THP101",
                    "THT201",
                    "THM501",
                    "THU301",
                    "THP102",
                    "THT202",
                    "TDU1218",
                    "TDU1219",
                    "TDU301",
                    "WGW1104",
                    "WGW410",
                    "DUOS",
                    "PLUS",
                    "SERIAL"};
        #endregion
        #region Global_variables
        //Toolbar buttons
        Button btn_Open_tool = new Button();
        /// <summary>
        /// Set_Strings2User relabels these two buttons by toolbar position: Open at index 0, a
        /// separator at index 1, Search and connect at index 2. Inserting any toolbar item ahead of
        /// them shifts those indexes.
        /// </summary>
        Button btn_SearchConnect_tool = new Button();

        System.Timers.Timer tmr_splash = new System.Timers.Timer(50);
        /// <summary>
        /// Fixed prefix of the window title; TransmitterUniversalConf_FileOpened appends the opened
        /// file name to it.
        /// </summary>
        private string AppTilte = "DalneLor Configurator";
        Microsoft.Windows.Controls.BusyIndicator busy = new Microsoft.Windows.Controls.BusyIndicator();

        /// <summary>
        /// bw_DoWork, bw_ProgressChanged and bw_RunWorkerCompleted have the signatures of this
        /// worker's DoWork, ProgressChanged and RunWorkerCompleted events.
        /// </summary>
        System.ComponentModel.BackgroundWorker bw = new System.ComponentModel.BackgroundWorker();

        /// <summary>
        /// Directory of the running executable, set in the constructor. Icon paths are built as
        /// appPath + IconsPath + file name, so a directory X gives X\images\Icons\Open.png for the
        /// Open icon.
        /// </summary>
        private string appPath; //Path of executable
        /// <summary>
        /// The leading backslash joins it to appPath, which GetDirectoryName returns without a
        /// trailing separator; the trailing one lets a bare file name follow directly.
        /// </summary>
        private string IconsPath = "\\images\\Icons\\";

        //File names of icons
        String SplashScreenName = "SplashScreen.png";
        /// <summary>
        /// These names are relative to appPath + IconsPath. The menu, toolbar and tree builders
        /// check File.Exists first, so a missing file leaves an empty image instead of an error.
        /// </summary>
        String SearcAndConnectIconFile = "SearchAndConnect.png";
        String OpenConfigurationIconFile = "Open.png";
        String CloseApplicationIconFile = "Close.png";
        String SerailPortIconFile = "SerialPort.png";
        String DictionaryIconFile = "Dictionary.png";
        String AboutIconFile = "About.png";

        #endregion

        /// <summary>
        /// Builds the whole UI in a fixed order: DB and the helper object first, since everything
        /// later reads translations through DB; then the home icons, the toolbar, the splash, the
        /// model tree, the menus and last one hidden control and toolbar pair per model.
        /// Set_Strings2User later indexes into the tree and toolbar made here, so their order is
        /// part of the contract.
        /// </summary>
        public MainWindow()
        {
            InitializeComponent();
            // MainModule.FileName is the full executable path; GetDirectoryName keeps only its
            // folder, with no trailing backslash.
            appPath = System.IO.Path.GetDirectoryName(Process.GetCurrentProcess().MainModule.FileName);
            DB = new Xml_DataBase();
            General_Functions = new Functions();
            DB.Create_XML_Settings_File(); //Create xml config file if it doesn't exists already
            // These calls run before the first DB.Get_Translation_Phrase call below, which reads
            // the button captions.
            DB.Create_English_Language();
            DB.Create_Portugese_Language();
            DB.Create_Spanish_Language();
            //Toolbar home screen icons
            createIconsHomeScreen(iconNames);
            #region Toolbar_buttons
            //Open configuration
            btn_Open_tool.Click += new RoutedEventHandler(btn_Open_tool_Click);
            // Add_Toolbar_Button appends to toolBar_Global, so this button lands at index 0, where
            // Set_Strings2User looks for it.
            Add_Toolbar_Button(btn_Open_tool, DB.Get_Translation_Phrase("OPEN_CONFIG"), OpenConfigurationIconFile);
            // The tooltip object set here is later replaced by a plain string in Set_Strings2User;
            // the delay and duration set by Add_ToolTip stay on the button.
            Add_ToolTip(btn_Open_tool, DB.Get_Translation_Phrase("TOOLTIP_OPEN"));

            //Separator     
            Separator Toolbar_Separator = new Separator();
            // Takes toolbar index 1, which puts Search and connect at index 2.
            toolBar_Global.Items.Add(Toolbar_Separator);

            //Search and connect
            btn_SearchConnect_tool.Click += new RoutedEventHandler(btn_SearchConnect_tool_Click);
            // Third item of toolBar_Global, read back as items[2] by Set_Strings2User.
            Add_Toolbar_Button(btn_SearchConnect_tool, DB.Get_Translation_Phrase("SEARCH_CONNECT"), SearcAndConnectIconFile);
            Add_ToolTip(btn_SearchConnect_tool, DB.Get_Translation_Phrase("TOOLTIP_SEARCH_CONNECT"));

            #endregion
            #region Splash Screen: Initialization and show logo supported devices
            //Splash screen - Parameter --> Resource name 
            SplashScreen splashScreen = new SplashScreen(SplashScreenName);
            // Show(true) lets WPF close the splash on its own once the application has loaded;
            // Close starts a two-second fade-out.
            splashScreen.Show(true);
            splashScreen.Close(new TimeSpan(0, 0, 2));
            // Blocks this constructor, and with it the UI thread, for 2000 ms before the model
            // tree and menus are built.
            System.Threading.Thread.Sleep(2000 /* the desired lifetime of the splash screen */);
            #endregion

            #region Add Treeview_Items_Device_Models

            //Add Transmitter types
            grpBox_Trans_Models.Header = DB.Get_Translation_Phrase("TRANS_MODEL");
            
            // The tree has three levels: family, group and model. Families and groups show
            // translated text; model leaves show the raw model string, which
            // TreeView_Model_SelectedItemChanged and SearchAndSelectTreeViewItem compare against.
            string[] deviceFamilies = DB.Get_Device_Families();
            TreeViewItem newTreeViewItem = new TreeViewItem(); //For the family
            TreeViewItem itemGroup = new TreeViewItem(); //For the group


            //Add Transmitter models
            //Number of families iteration
            for (int i = 0; i < deviceFamilies.Length; i++)
            {
                // Families pass an empty image path; File.Exists is false for the bare icon folder
                // path, so addTreeViewItemCommon leaves their image without a source and without a
                // size.
                newTreeViewItem = addTreeviewItem(TreeView_Model, "", DB.Get_Translation_Phrase(deviceFamilies[i]));

                //Number of groups iteration
                string[] deviceGroups = DB.Get_Device_Groups(deviceFamilies[i]);
                for (int b = 0; b < deviceGroups.Length; b++)
                {
                    // Groups get an icon name looked up by family and group; their label is
                    // translated like the family's.
                    itemGroup = addTreeviewItem(newTreeViewItem, DB.Get_Device_Groups_ICONS(deviceFamilies[i], deviceGroups[b]), DB.Get_Translation_Phrase(deviceGroups[b]));
                    //Add models
                    string[] deviceModels = DB.Get_Device_Models(deviceFamilies[i], deviceGroups[b]);
                    // deviceIcons is indexed in step with deviceModels, so it needs at least as
                    // many entries; a shorter array throws IndexOutOfRangeException at
                    // deviceIcons[c].
                    string[] deviceIcons = DB.Get_Device_Icons(deviceFamilies[i], deviceGroups[b]);
                    for (int c = 0; c < deviceModels.Length; c++)
                    {
                        // The leaf text is the model string itself, not a translation, which keeps
                        // it equal to the names the selection code compares with.
                        addTreeviewItem(itemGroup, deviceIcons[c], deviceModels[c]);
                    }
                }                
            }
            #endregion  

            #region Add MenuItems
            #region File
            //Menu File
            Menu_File.Header = DB.Get_Translation_Phrase("FILE");
            //Open
            AddMenuItem(subMenu_Open, DB.Get_Translation_Phrase("OPEN_CONFIG"), appPath + IconsPath + OpenConfigurationIconFile);
            // The File menu ends up as Open, the shared separator, then Close.
            subMenu_Open.Click += new RoutedEventHandler(subMenu_Open_Click);
            Menu_File.Items.Add(subMenu_Open);

            //Separator
            Menu_File.Items.Add(Menu_Separator);

            //Close
            AddMenuItem(subMenu_Close, DB.Get_Translation_Phrase("CLOSE"), appPath + IconsPath + CloseApplicationIconFile);
            subMenu_Close.Click += new RoutedEventHandler(subMenu_Close_Click);
            // Close calls this.Close(), which raises the Closing event and so the unsaved-changes
            // prompts in Main_Window_Closing.
            Menu_File.Items.Add(subMenu_Close);
            #endregion
            #region Tools
            //Search and connect
            AddMenuItem(Menu_Search_Connect, DB.Get_Translation_Phrase("SEARCH_CONNECT"), appPath + IconsPath + SearcAndConnectIconFile);
            Menu_Search_Connect.Click += new RoutedEventHandler(Menu_Search_Connect_Click);
            Menu_Search_Connect.IsEnabled = true;
            Menu_Tools.Items.Add(Menu_Search_Connect);
            //Separator 
            Separator Menu_Separator2 = new Separator();
            // A fresh separator is needed here because Menu_Separator already belongs to the File
            // menu.
            Menu_Tools.Items.Add(Menu_Separator2);
            //Serial port
            AddMenuItem(Menu_Serial_Port_Config, DB.Get_Translation_Phrase("SERIAL_CONFIG"), appPath + IconsPath + SerailPortIconFile);
            Menu_Serial_Port_Config.Click += new RoutedEventHandler(Menu_Serial_Port_Config_Click);
            Menu_Tools.Items.Add(Menu_Serial_Port_Config);
            //Separator  
            Separator Menu_Separator5 = new Separator();
            Menu_Tools.Items.Add(Menu_Separator5);

            Menu_Tools.Header = DB.Get_Translation_Phrase("TOOLS");
            Menu_Themes.Header = DB.Get_Translation_Phrase("THEMES");
            // Headers for the menus built so far are set from DB; Set_Strings2User sets the same
            // keys again when the language changes.
            Menu_Themes.Click += new RoutedEventHandler(Menu_Themes_Click);
            //Themes
            //Bureau Black
            Menu_BureauBlack.Header = "Bureau Black";
            // Theme headers are literal English text and are not touched by Set_Strings2User, so
            // they stay the same in every language.
            Menu_BureauBlack.Click += new RoutedEventHandler(Menu_BureauBlack_Click);
            Menu_Themes.Items.Add(Menu_BureauBlack);

            //Bureau Blue
            Menu_BureauBlue.Header = "Bureau Blue";
            Menu_BureauBlue.Click += new RoutedEventHandler(Menu_BureauBlue_Click);
            Menu_Themes.Items.Add(Menu_BureauBlue);

            //Expression Dark
            Menu_ExpressionDark.Header = "Expression Dark ";
            Menu_ExpressionDark.Click += new RoutedEventHandler(Menu_ExpressionDark_Click);
            Menu_Themes.Items.Add(Menu_ExpressionDark);

            //Expression Light
            Menu_ExpressionLight.Header = "Expression Light";
            Menu_ExpressionLight.Click += new RoutedEventHandler(Menu_ExpressionLight_Click);
            Menu_Themes.Items.Add(Menu_ExpressionLight);

            //Shiny Blue
            Menu_ShinyBlue.Header = "Shiny Blue";
            Menu_ShinyBlue.Click += new RoutedEventHandler(Menu_ShinyBlue_Click);
            Menu_Themes.Items.Add(Menu_ShinyBlue);

            //Shiny Red
            Menu_ShinyRed.Header = "Shiny Red";
            Menu_ShinyRed.Click += new RoutedEventHandler(Menu_ShinyRed_Click);
            Menu_Themes.Items.Add(Menu_ShinyRed);

            //Whistler Blue
            Menu_WhistlerBlue.Header = "Whistler Blue";
            Menu_WhistlerBlue.Click += new RoutedEventHandler(Menu_WhistlerBlue_Click);
            Menu_Themes.Items.Add(Menu_WhistlerBlue);
            // The Themes submenu is added after its seven items, below the second Tools separator.
            Menu_Tools.Items.Add(Menu_Themes);

            //Languages
            AddMenuItem(Menu_Languages, DB.Get_Translation_Phrase("LANGUAGE"), appPath + IconsPath + DictionaryIconFile);
            Menu_Tools.Items.Add(Menu_Languages);
            string[] languages_;
            // Each returned string becomes one menu item whose header is that string, and its icon
            // is looked for as <language>.png in the icon folder; the item is left without a
            // picture when that file is missing.
            languages_ = DB.Get_Languages_Availables();
            for (int a = 0; a < languages_.Length; a++)
            {
                MenuItem newLanguage = new MenuItem();
                AddMenuItem(newLanguage, languages_[a], appPath + IconsPath + languages_[a] + ".png");
                // Every language item shares one handler, which reads the language back from the
                // clicked item's header.
                newLanguage.Click += new RoutedEventHandler(Menu_language_Click);
                Menu_Languages.Items.Add(newLanguage);
            }

            #endregion
            #region Help
            Menu_Help.Header = DB.Get_Translation_Phrase("HELP");
            // AddMenuItem is used for Help as for File and Tools, with a full icon path.
            AddMenuItem(About, DB.Get_Translation_Phrase("ABOUT"), appPath + IconsPath + AboutIconFile);
            About.Click += new RoutedEventHandler(About_Click);
                 
            Menu_Help.Items.Add(About);
            #endregion
            #endregion

            // Called before any device control is constructed, and again in
            // Menu_Serial_Port_Config_Click after the serial port dialog closes.
            DB.Copy_Serial_Port_Name();
            #region Device Controls
            //THU1102
            THU1102TransmitterConf = new TELLARIX.TELLARIX(TELLARIX.Device_Models.THU1102);
            // Each model follows the same steps: build the configuration control, build its
            // toolbar bound to that control, add both hidden through AddDeviceControls and, for
            // models that raise FileNameChanged, route that event to
            // TransmitterUniversalConf_FileOpened so the title shows the opened file.
            THU1102TransmitterToolbar = new TELLARIX.TELLARIX_Toolbar(THU1102TransmitterConf,TELLARIX.Device_Models.THU1102);
            AddDeviceControls(THU1102TransmitterToolbar, THU1102TransmitterConf);
            // The delegate type is declared inside each control class, so every model needs its
            // own subscription even though they all reach the same handler.
            THU1102TransmitterConf.FileNameChanged += new TELLARIX.TELLARIX.FileOpened_Handler(TransmitterUniversalConf_FileOpened);
           //TDHP
            THP1217TransmitterConf = new OBTEVAN.OBTEVAN(OBTEVAN.OBTEVAN_Functions.Device_Models.THP1217);
            // THP1217 uses the OBTEVAN types; its model value is nested in OBTEVAN_Functions, and
            // its toolbar takes only the control.
            THP1217TransmitterToolbar = new OBTEVAN.OBTEVAN_Toolbar(THP1217TransmitterConf);
            AddDeviceControls(THP1217TransmitterToolbar, THP1217TransmitterConf);
            THP1217TransmitterConf.FileNameChanged += new OBTEVAN.OBTEVAN.FileOpened_Handler(TransmitterUniversalConf_FileOpened);
           //TDU1218
            TDU1218TransmitterConf = new TELLARIX.TELLARIX(TELLARIX.Device_Models.TDU1218);
            TDU1218TransmitterToolbar = new TELLARIX.TELLARIX_Toolbar(TDU1218TransmitterConf,TELLARIX.Device_Models.TDU1218);
            AddDeviceControls(TDU1218TransmitterToolbar, TDU1218TransmitterConf);
            TDU1218TransmitterConf.FileNameChanged += new TELLARIX.TELLARIX.FileOpened_Handler(TransmitterUniversalConf_FileOpened);
            //TDU1219
            TDU1219TransmitterConf = new TELLARIX.TELLARIX(TELLARIX.Device_Models.TDU1219);
            TDU1219TransmitterToolbar = new TELLARIX.TELLARIX_Toolbar(TDU1219TransmitterConf,TELLARIX.Device_Models.TDU1219);
            AddDeviceControls(TDU1219TransmitterToolbar, TDU1219TransmitterConf);
            TDU1219TransmitterConf.FileNameChanged += new TELLARIX.TELLARIX.FileOpened_Handler(TransmitterUniversalConf_FileOpened);            
            //THT1216
            THT1216TransmitterConf = new THT1216.THT1216(THT1216.Device_Models.THT1216);
            THT1216TransmitterToolbar = new THT1216.THT1216_Toolbar(THT1216TransmitterConf);
            AddDeviceControls(THT1216TransmitterToolbar, THT1216TransmitterConf);
            THT1216TransmitterConf.FileNameChanged += new THT1216.THT1216.FileOpened_Handler(TransmitterUniversalConf_FileOpened);
            //WGW1104
            WGW1104_Configurator = new WGW1104();
            // The WGW1104 control is built without a model argument, and no FileNameChanged
            // handler is attached to it.
            WGW1104Toolbar = new WGW1104_Modbus.WGW1104_Toolbar(WGW1104_Configurator);
            AddDeviceControls(WGW1104Toolbar, WGW1104_Configurator);
            //WGW410
            WGW410_Configurator = new WGW410();
            WGW410Toolbar = new WGW410_Modbus.WGW410_Toolbar(WGW410_Configurator);
            AddDeviceControls(WGW410Toolbar, WGW410_Configurator);
            //THP101
            THP101TransmitterConf = new THP101.THP101(THP101.Device_Models.THP101);
            THP101TransmitterToolbar = new THP101.THP101_Toolbar(THP101TransmitterConf);
            AddDeviceControls(THP101TransmitterToolbar, THP101TransmitterConf);
            THP101TransmitterConf.FileNameChanged += new THP101.THP101.FileOpened_Handler(TransmitterUniversalConf_FileOpened);
            //THT201
            THT201TransmitterConf = new THT201.THT201(THT201.Device_Models.THT201);
            THT201TransmitterToolbar = new THT201.THT201_Toolbar(THT201TransmitterConf);
            AddDeviceControls(THT201TransmitterToolbar, THT201TransmitterConf);
            THT201TransmitterConf.FileNameChanged += new THT201.THT201.FileOpened_Handler(TransmitterUniversalConf_FileOpened);
            //THU301
            THU301TransmitterConf = new THU301.THU301(THU301.Device_Models.THU301);
            THU301TransmitterToolbar = new THU301.THU301_Toolbar(THU301TransmitterConf,THU301.Device_Models.THU301);
            AddDeviceControls(THU301TransmitterToolbar, THU301TransmitterConf);
            THU301TransmitterConf.FileNameChanged += new THU301.THU301.FileOpened_Handler(TransmitterUniversalConf_FileOpened);
            //THT202
            THT202TransmitterConf = new THT202.THT202(THT202.Device_Models.THT202);
            THT202TransmitterToolbar = new THT202.THT202_Toolbar(THT202TransmitterConf, THT202.Device_Models.THT202);
            AddDeviceControls(THT202TransmitterToolbar, THT202TransmitterConf);
            THT202TransmitterConf.FileNameChanged += new THT202.THT202.FileOpened_Handler(TransmitterUniversalConf_FileOpened);
            //THP102
            THP102TransmitterConf = new THP102.THP102(THP102.Device_Models.THP102);
            THP102TransmitterToolbar = new THP102.THP102_Toolbar(THP102TransmitterConf, THP102.Device_Models.THP102);
            AddDeviceControls(THP102TransmitterToolbar, THP102TransmitterConf);
            THP102TransmitterConf.FileNameChanged += new THP102.THP102.FileOpened_Handler(TransmitterUniversalConf_FileOpened);             
            //THM501
            THM501TransmitterConf = new THM501.THM501();
            // THM501 and THM601 controls take no model argument but raise FileNameChanged like the
            // others.
            THM501TransmitterToolbar = new THM501.THM501_Toolbar(THM501TransmitterConf);
            AddDeviceControls(THM501TransmitterToolbar, THM501TransmitterConf);
            THM501TransmitterConf.FileNameChanged += new THM501.THM501.FileOpened_Handler(TransmitterUniversalConf_FileOpened);            
            //THM601
            THM601TransmitterConf = new THM601.THM601();
            THM601TransmitterToolbar = new THM601.THM601_Toolbar(THM601TransmitterConf);
            AddDeviceControls(THM601TransmitterToolbar, THM601TransmitterConf);
            THM601TransmitterConf.FileNameChanged += new THM601.THM601.FileOpened_Handler(TransmitterUniversalConf_FileOpened);
            //DUOS
            DUOSTransmitterConf = new DUOS.DUOS(DUOS.Device_Models.DUOS);
            // DUOS, PLUS and the wireless serial pair get no FileNameChanged subscription here, so
            // opening files in them does not change the window title through this class.
            DUOSTransmitterToolbar = new DUOS.DUOS_Toolbar(DUOSTransmitterConf);
            AddDeviceControls(DUOSTransmitterToolbar, DUOSTransmitterConf);
            //PLUS
            PLUSTransmitterConf = new PLUS.PLUS(PLUS.Device_Models.PLUS);
            PLUSTransmitterToolbar = new PLUS.PLUS_Toolbar(PLUSTransmitterConf);
            AddDeviceControls(PLUSTransmitterToolbar, PLUSTransmitterConf);
            //TDU301
            TDU301TransmitterConf = new TDU301.TDU301(TDU301.Device_Models.TDU301);
            TDU301TransmitterToolbar = new TDU301.TDU301_Toolbar(TDU301TransmitterConf,TDU301.Device_Models.TDU301);
            AddDeviceControls(TDU301TransmitterToolbar, TDU301TransmitterConf);
            TDU301TransmitterConf.FileNameChanged += new TDU301.TDU301.FileOpened_Handler(TransmitterUniversalConf_FileOpened); 
            //Wireless Serial
            WirelessSerialConf = new WIRELESS_SERIAL.WIRELESS_SERIAL(WIRELESS_SERIAL.Device_Models.WIRELESS_SERIAL);
            // This pair is shown when the tree or home icon name is SERIAL.
            WirelessSerialToolbar = new WIRELESS_SERIAL.WIRELESS_SERIAL_Toolbar(WirelessSerialConf);
            AddDeviceControls(WirelessSerialToolbar,WirelessSerialConf);
            #endregion
        }
        #region
        private void About_Click(object sender, RoutedEventArgs e)
        {
            // The About box receives this window as its constructor argument.
            WPFAboutBox1 About_Window = new WPFAboutBox1(this);
            About_Window.Icon = General_Functions.LoadImageFromFile(appPath + IconsPath + "Dalnelor_Icon.png");
            // ShowDialog blocks until the About box closes; its icon comes from the same folder as
            // the menu icons.
            About_Window.ShowDialog();
            
        }




        /// <summary>
        /// Moves itself onto busy's dispatcher thread when called from elsewhere: BeginInvoke
        /// queues this same method and returns at once, and the queued call then passes CheckAccess
        /// and sets IsBusy. The caller does not wait for the flag to change.
        /// </summary>
        private void Show_BusyIndicator()
        {
            if (!busy.Dispatcher.CheckAccess())
            {
                busy.Dispatcher.BeginInvoke(new Action(() => Show_BusyIndicator()));
                return;
            }

            busy.IsBusy = true;
        }


        /// <summary>
        /// Runs on the worker thread. When cancellation is already pending it sets e.Cancel and
        /// returns early; otherwise it sets busy.IsBusy through Dispatcher.Invoke, which blocks the
        /// worker until the UI thread has run the lambda, and then reports progress 1.
        /// </summary>
        private void bw_DoWork(object sender, System.ComponentModel.DoWorkEventArgs e)
        {
            System.ComponentModel.BackgroundWorker worker = sender as System.ComponentModel.BackgroundWorker;

            if (worker.CancellationPending == true)
            {
                e.Cancel = true;
                this.busy.IsBusy = false;
                return;
            }
            this.Dispatcher.Invoke(
                new Action(
                    () =>
                    {
                        this.busy.IsBusy = true;
                    }
                    )
                );
            worker.ReportProgress(1);


        }


        private void bw_ProgressChanged(object sender, System.ComponentModel.ProgressChangedEventArgs e)
        {


        }

        /// <summary>
        /// Cancelled, failed and normally finished runs all end with IsBusy false; the early
        /// returns only skip the final assignment.
        /// </summary>
        private void bw_RunWorkerCompleted(object sender, System.ComponentModel.RunWorkerCompletedEventArgs e)
        {
            if (e.Cancelled)
            {
                this.busy.IsBusy = false;
                return;
            }
            if (e.Error != null)
            {
                this.busy.IsBusy = false;
                return;
            }
            this.busy.IsBusy = false;
        }
        /// <summary>
        /// Its single string parameter matches each control's FileOpened_Handler delegate, so one
        /// method serves every model that raises FileNameChanged.
        /// </summary>
        private void TransmitterUniversalConf_FileOpened(string FileName)
        {
            // Two spaces, a dash and two spaces separate the app name from the file name, for
            // example "DalneLor Configurator  -  a.xml".
            Title = AppTilte + "  -  " + FileName;
        }
        private void Model_Item_Unselected(object sender, RoutedEventArgs e)
        {
            Menu_Calibration.IsEnabled = false;
        }
        private void Model_Item_Selected(object sender, RoutedEventArgs e)
        {
            Menu_Calibration.IsEnabled = true;
        }
        /// <summary>
        /// Hides every control and toolbar pair and the home grid, so a caller must set one pair,
        /// or grid_Home, back to Visible afterwards. Hidden keeps layout space, and since all pairs
        /// share the same grid cells that keeps the layout still. A new model's pair must be added
        /// here, or it stays visible under the next one shown.
        /// </summary>
        private void HideProgramControls()
        {
            //THU1102
            THU1102TransmitterConf.Visibility = Visibility.Hidden;
            THU1102TransmitterToolbar.Visibility = Visibility.Hidden;
            //TDU1218
            TDU1218TransmitterConf.Visibility = Visibility.Hidden;
            TDU1218TransmitterToolbar.Visibility = Visibility.Hidden;
            //TDU1219
            TDU1219TransmitterConf.Visibility = Visibility.Hidden;
            TDU1219TransmitterToolbar.Visibility = Visibility.Hidden;
            //THP1217
            THP1217TransmitterConf.Visibility = Visibility.Hidden;
            THP1217TransmitterToolbar.Visibility = Visibility.Hidden;
            //WGW1104
            WGW1104_Configurator.Visibility = Visibility.Hidden;
            WGW1104Toolbar.Visibility = Visibility.Hidden;
            //THT1216
            THT1216TransmitterConf.Visibility = Visibility.Hidden;
            THT1216TransmitterToolbar.Visibility = Visibility.Hidden;
            //WGW410
            WGW410_Configurator.Visibility = Visibility.Hidden;
            WGW410Toolbar.Visibility = Visibility.Hidden;
            //THP101
            THP101TransmitterConf.Visibility = Visibility.Hidden;
            THP101TransmitterToolbar.Visibility = Visibility.Hidden;
            //THT201
            THT201TransmitterConf.Visibility = Visibility.Hidden;
            THT201TransmitterToolbar.Visibility = Visibility.Hidden;
            //THM501
            THM501TransmitterConf.Visibility = Visibility.Hidden;
            THM501TransmitterToolbar.Visibility = Visibility.Hidden;
            //THM601
            THM601TransmitterConf.Visibility = Visibility.Hidden;
            THM601TransmitterToolbar.Visibility = Visibility.Hidden;
            //DUOS
            DUOSTransmitterConf.Visibility = Visibility.Hidden;
            DUOSTransmitterToolbar.Visibility = Visibility.Hidden;
            //PLUS
            PLUSTransmitterConf.Visibility = Visibility.Hidden;
            PLUSTransmitterToolbar.Visibility = Visibility.Hidden;
            //THU301
            THU301TransmitterConf.Visibility = Visibility.Hidden;
            THU301TransmitterToolbar.Visibility = Visibility.Hidden;
            //THT202
            THT202TransmitterConf.Visibility = Visibility.Hidden;
            THT202TransmitterToolbar.Visibility = Visibility.Hidden;
            //THP102
            THP102TransmitterConf.Visibility = Visibility.Hidden;
            THP102TransmitterToolbar.Visibility = Visibility.Hidden;
            //TDU301
            TDU301TransmitterConf.Visibility = Visibility.Hidden;
            TDU301TransmitterToolbar.Visibility = Visibility.Hidden;
            //Wireless serial
            WirelessSerialConf.Visibility = Visibility.Hidden;
            WirelessSerialToolbar.Visibility = Visibility.Hidden;
            // The home grid is hidden as well; each caller's fallback branch shows it again when
            // no model matches.
            grid_Home.Visibility = Visibility.Hidden;



        }

        #endregion
        /// <summary>
        /// Reads the selected node's label and shows the pair whose model name equals it. Family
        /// and group labels are translated text that matches no model name, so selecting them falls
        /// through to the home grid; model leaves hold the raw model string and pick their pair.
        /// </summary>
        private void TreeView_Model_SelectedItemChanged(object sender, RoutedPropertyChangedEventArgs<object> e)
        {
            TreeViewItem selectedItem = (TreeViewItem)TreeView_Model.SelectedItem;

            // The header is the StackPanel built by addTreeViewItemCommon: Children[0] is the icon
            // image, Children[1] the text label.
            string name = ((TextBlock)
             ((StackPanel)
           selectedItem.Header).Children[1]).Text;
            // Everything is hidden first so only the branch taken below decides what is visible.
            HideProgramControls();
            
            // Device_Models here is the unqualified enum in scope for this class, not the
            // namespace-qualified ones passed to the constructors; ToString gives the member name,
            // e.g. THU1102, compared case-sensitively with the leaf text.
            if (name == Device_Models.THU1102.ToString())
            {                
                //THU1102
                THU1102TransmitterConf.Visibility = Visibility.Visible;
                THU1102TransmitterToolbar.Visibility = Visibility.Visible;                
            }
            else if (name == Device_Models.THP1217.ToString())
            {
                //THP1217
                THP1217TransmitterConf.Visibility = Visibility.Visible;
                THP1217TransmitterToolbar.Visibility = Visibility.Visible;             
            }
            else if (name == Device_Models.TDU1218.ToString())
            {                
                //TDU1218
                TDU1218TransmitterConf.Visibility = Visibility.Visible;
                TDU1218TransmitterToolbar.Visibility = Visibility.Visible;                
            }
            else if (name == Device_Models.TDU1219.ToString())
            {
                //TDU1219
                TDU1219TransmitterConf.Visibility = Visibility.Visible;
                TDU1219TransmitterToolbar.Visibility = Visibility.Visible;             
            }
            else if (name == Device_Models.WGW1104.ToString())
            {
                //WGW1104
                WGW1104_Configurator.Visibility = Visibility.Visible;
                WGW1104Toolbar.Visibility = Visibility.Visible; 
            }
            else if (name == Device_Models.THT1216.ToString())
            {               
                //THT1216
                THT1216TransmitterConf.Visibility = Visibility.Visible;
                THT1216TransmitterToolbar.Visibility = Visibility.Visible;
            }
            else if (name == Device_Models.WGW410.ToString())
            {                
                //WGW410
                WGW410_Configurator.Visibility = Visibility.Visible;
                WGW410Toolbar.Visibility = Visibility.Visible;  
            }
            else if (name == Device_Models.THP101.ToString())
            {    
                //THP101
                THP101TransmitterConf.Visibility = Visibility.Visible;
                THP101TransmitterToolbar.Visibility = Visibility.Visible;
            }
            else if (name == Device_Models.THT201.ToString())
            {
                //THT201
                THT201TransmitterConf.Visibility = Visibility.Visible;
                THT201TransmitterToolbar.Visibility = Visibility.Visible;
            }
            else if (name == Device_Models.THM501.ToString())
            {                
                //THM501
                THM501TransmitterConf.Visibility = Visibility.Visible;
                THM501TransmitterToolbar.Visibility = Visibility.Visible; 
            }
            else if (name == Device_Models.THM601.ToString())
            {                
                //THM601
                THM601TransmitterConf.Visibility = Visibility.Visible;
                THM601TransmitterToolbar.Visibility = Visibility.Visible;
            }
            else if (name == Device_Models.DUOS.ToString())
            {
                //DUOS
                DUOSTransmitterConf.Visibility = Visibility.Visible;
                DUOSTransmitterToolbar.Visibility = Visibility.Visible; 
            }
            else if (name == Device_Models.PLUS.ToString())
            {
                //PLUS
                PLUSTransmitterConf.Visibility = Visibility.Visible;
                PLUSTransmitterToolbar.Visibility = Visibility.Visible;
            }
            else if (name == Device_Models.THU301.ToString())
            {
                //THU301
                THU301TransmitterConf.Visibility = Visibility.Visible;
                THU301TransmitterToolbar.Visibility = Visibility.Visible;
            }
            else if (name == Device_Models.THT202.ToString())
            {
                //THT202
                THT202TransmitterConf.Visibility = Visibility.Visible;
                THT202TransmitterToolbar.Visibility = Visibility.Visible;
            }
            else if (name == Device_Models.THP102.ToString())
            {
                //THP102
                THP102TransmitterConf.Visibility = Visibility.Visible;
                THP102TransmitterToolbar.Visibility = Visibility.Visible;
            }
            else if (name == Device_Models.TDU301.ToString())
            {
                //TDU301
                TDU301TransmitterConf.Visibility = Visibility.Visible;
                TDU301TransmitterToolbar.Visibility = Visibility.Visible;
            }
            else if (name == Device_Models.SERIAL.ToString())
            {
                //Wireless Serial
                WirelessSerialConf.Visibility = Visibility.Visible;
                WirelessSerialToolbar.Visibility = Visibility.Visible;
            }
            else
            {
                //Shown home screen
                grid_Home.Visibility = Visibility.Visible;
            }

        }
        #region Event handler
        #region Toolbar_buttons
        private void btn_SearchConnect_tool_Click(object sender, RoutedEventArgs e)
        {
            // Toolbar and Tools menu both lead to the same search routine.
            SearchAndConnect();
        }     
      
        private void btn_Open_tool_Click(object sender, RoutedEventArgs e)
        {
            OpenConfiguration();
        }
        #endregion
        #region Menus
        #region Tools
        private void Menu_Search_Connect_Click(object sender, RoutedEventArgs e)
        {
            SearchAndConnect();
        }

        private void Menu_Send_Config_Click(object sender, RoutedEventArgs e)
        {
        }

        private void Menu_Read_Config_Click(object sender, RoutedEventArgs e)
        {
        }


        /// <summary>
        /// Looks only at the direct children of parentContainer and compares items by reference.
        /// Because the items added are TreeViewItems, each is its own container; ContainerFromItem
        /// yields null when no container exists, and such an item is skipped. Setting IsSelected
        /// raises SelectedItemChanged, which shows the matching pair. Any exception is swallowed
        /// and reported as false.
        /// </summary>
        private static bool ExpandAndSelectItem(ItemsControl parentContainer, object itemToSelect)
        {
            try
            {
                foreach (object item in parentContainer.Items)
                {
                    TreeViewItem treeItem = parentContainer.ItemContainerGenerator.ContainerFromItem(item) as TreeViewItem;
                    if (item == itemToSelect && treeItem != null)
                    {
                        // Selecting the node is what triggers TreeView_Model_SelectedItemChanged;
                        // BringIntoView and Focus then scroll to it and give it keyboard focus.
                        treeItem.IsSelected = true;
                        treeItem.BringIntoView();
                        treeItem.Focus();
                        return true;
                    }
                }
            }
            catch
            {
                
            }
            return false;
        } 
        #endregion
        #region Language
        private void addNew_language_Click(object sender, RoutedEventArgs e)
        {
        }

        private void Menu_language_Click(object sender, RoutedEventArgs e)
        {
            // The cast holds because AddMenuItem stored the language as a string header.
            MenuItem selMenu = (MenuItem)sender;
            string language = (string)(selMenu.Header);
            // Set_Languages stores the choice and relabels this window and every device control.
            Set_Languages(language);
        }

        #endregion
        #region File
        private void subMenu_Open_Click(object sender, RoutedEventArgs e)
        {
            OpenConfiguration();
        }

        private void subMenu_Save_Click(object sender, RoutedEventArgs e)
        {
        }

        private void subMenu_SaveAs_Click(object sender, RoutedEventArgs e)
        {
        }

        private void subMenu_Close_Click(object sender, RoutedEventArgs e)
        {
            // Raises the Closing event, so Main_Window_Closing may cancel the close if the user
            // answers Cancel.
            this.Close();
        }

        #endregion
        #region Themes

        private void Menu_WhistlerBlue_Click(object sender, RoutedEventArgs e)
        {
            // Assigning Source replaces the contents of the application-level resource dictionary
            // with the theme file; the seven theme handlers differ only in the file name.
            Application.Current.Resources.Source = new Uri("../../Themes/WhistlerBlue.xaml", UriKind.RelativeOrAbsolute);
        }

        private void Menu_ShinyRed_Click(object sender, RoutedEventArgs e)
        {
            Application.Current.Resources.Source = new Uri("../../Themes/ShinyRed.xaml", UriKind.RelativeOrAbsolute);
        }

        private void Menu_ShinyBlue_Click(object sender, RoutedEventArgs e)
        {
            Application.Current.Resources.Source = new Uri("../../Themes/ShinyBlue.xaml", UriKind.RelativeOrAbsolute);
        }

        private void Menu_ExpressionLight_Click(object sender, RoutedEventArgs e)
        {
            Application.Current.Resources.Source = new Uri("../../Themes/ExpressionLight.xaml", UriKind.RelativeOrAbsolute);
        }

        private void Menu_ExpressionDark_Click(object sender, RoutedEventArgs e)
        {
            Application.Current.Resources.Source = new Uri("../../Themes/ExpressionDark.xaml", UriKind.RelativeOrAbsolute);
        }

        private void Menu_BureauBlue_Click(object sender, RoutedEventArgs e)
        {
            Application.Current.Resources.Source = new Uri("../../Themes/BureauBlue.xaml", UriKind.RelativeOrAbsolute);
        }

        private void Menu_BureauBlack_Click(object sender, RoutedEventArgs e)
        {
            Application.Current.Resources.Source = new Uri("../../Themes/BureauBlack.xaml", UriKind.RelativeOrAbsolute);
        }

        private void Menu_Themes_Click(object sender, RoutedEventArgs e)
        {
            
        }
        #endregion
        #region Serial Port Config.
        private void Menu_Serial_Port_Config_Click(object sender, RoutedEventArgs e)
        {
            // A WinForms control is hosted inside a WPF dialog through its WindowsFormsHost.
            My_Serial_Port_conf newConfWindow = new My_Serial_Port_conf();
            Serial_Port_Config serialPortConf = new Serial_Port_Config();
            serialPortConf.windowsFormsHost1.Child = newConfWindow;
            // The dialog takes the hosted control's width and height.
            serialPortConf.Width = newConfWindow.Width;
            serialPortConf.Height = newConfWindow.Height;
            serialPortConf.ShowDialog();
            // Runs only after ShowDialog returns, repeating the call the constructor makes before
            // building the device controls.
            DB.Copy_Serial_Port_Name();
        }
        #endregion
        #endregion
        #endregion
        #region Others
        #region Initializing
        private void Window_Loaded(object sender, RoutedEventArgs e)
        {            
            // Runs after the constructor, so the tree and toolbar that Set_Strings2User indexes
            // into already exist; it applies the language DB.Language_Selected returns to this
            // window and every device control.
            Set_Languages(DB.Language_Selected);
        }

        /// <summary>
        /// Two overloads exist because a root item is added to the TreeView and a nested item to a
        /// TreeViewItem. Both append at the end, so insertion order is display order and the index
        /// order Set_Strings2User relies on.
        /// </summary>
        private TreeViewItem addTreeviewItem(TreeView Parent, string ImagePath, string Header)
        {
            TreeViewItem item = new TreeViewItem();
            item = (TreeViewItem)addTreeViewItemCommon(ImagePath, Header);
            Parent.Items.Add(item);
            return item;
        }
        private TreeViewItem addTreeviewItem(TreeViewItem Parent, string ImagePath, string Header)
        {
            TreeViewItem item = new TreeViewItem();
            item =(TreeViewItem)addTreeViewItemCommon(ImagePath, Header);
            Parent.Items.Add(item);
            return item;
        }
        /// <summary>
        /// Builds a TreeViewItem whose header is a horizontal StackPanel with exactly two children,
        /// the image at index 0 and the text at index 1; selection, search and relabelling all read
        /// the label by that index. Every item starts expanded, so the whole tree is open when the
        /// window shows.
        /// </summary>
        private object addTreeViewItemCommon(string ImagePath, string Header)
        {
            TreeViewItem item = new TreeViewItem();
            StackPanel stackPanel = new StackPanel();
            stackPanel.Orientation = Orientation.Horizontal;
            //Image
            Image image = new Image();
            // A failure while loading the icon or setting up its shadow leaves the item with its
            // text and an empty image.
            try
            {
                // False both for a missing file and for an empty ImagePath, since the icon folder
                // itself is not a file; the image then has no source.
                if (System.IO.File.Exists(appPath + IconsPath + ImagePath))
                {
                    image.Source = General_Functions.LoadImageFromFile(appPath + IconsPath + ImagePath);
                }
                // An image with no source and no size takes no space, so items given an empty path
                // have their text start at the left edge.
                if (ImagePath != "")
                {//For the group no icon
                    image.Width = MENU_ICON_SIZE;
                    image.Height = MENU_ICON_SIZE;
                }
                #region Icon_effect

                // The shadow is applied to every image, including ones that got no source.
                DropShadowEffect myDropShadowEffect = new DropShadowEffect();
                myDropShadowEffect.Color = Colors.Black;

                // Set the depth of the shadow being cast.
                myDropShadowEffect.ShadowDepth = 3;

                // Set the shadow opacity.
                myDropShadowEffect.Opacity = 0.8;


                myDropShadowEffect.BlurRadius = 3;
                image.Effect = myDropShadowEffect;
                #endregion
            }
            catch
            {
            }
            //Text label
            TextBlock textblock = new TextBlock();
            // The 6-pixel left margin separates the label from its icon.
            textblock.Margin = new Thickness(6, 2, 2, 2);
            textblock.Text = Header;
            stackPanel.Children.Add(image);
            stackPanel.Children.Add(textblock);
            item.Header = stackPanel;
            item.IsExpanded = true;
            return item;
        }
        /// <summary>
        /// Content is a DockPanel with a 20x20 image docked on top at Children[0] and the caption
        /// docked at the bottom at Children[1]; Set_Strings2User reads Children[1] to relabel. The
        /// button is appended to toolBar_Global, so the order of calls sets its toolbar index.
        /// </summary>
        private void Add_Toolbar_Button(Button btn, string Message, string Image_file)
        {
            DockPanel Toolbar_btn_DockP = new DockPanel();

            #region Image_Toolbar_Button
            //Add a neew button to the toolbar
            Image Toolbar_btn_Img = new Image();
            // A missing icon file leaves the 20x20 slot empty; the caption still shows.
            if (System.IO.File.Exists(appPath + IconsPath + Image_file))
            {
                Toolbar_btn_Img.Source = General_Functions.LoadImageFromFile(appPath + IconsPath + Image_file);
            }
            Toolbar_btn_Img.Width = 20;
            Toolbar_btn_Img.Height = 20;
            Toolbar_btn_Img.SetValue(DockPanel.DockProperty, Dock.Top);
            Toolbar_btn_DockP.Children.Add(Toolbar_btn_Img);
            #endregion
            #region Text_Toolbar_Button
            TextBlock Toolbar_btn_txtBlk = new TextBlock();
            // A 60-pixel minimum keeps buttons with short captions from becoming narrow.
            Toolbar_btn_txtBlk.MinWidth = 60; ;
            Toolbar_btn_txtBlk.TextAlignment = TextAlignment.Center;
            Toolbar_btn_txtBlk.SetValue(DockPanel.DockProperty, Dock.Bottom);
            Toolbar_btn_txtBlk.Text = Message;
            Toolbar_btn_txtBlk.FontSize = 12;
            Toolbar_btn_DockP.Children.Add(Toolbar_btn_txtBlk);

            //Add the images and label to the global button
            btn.Content = Toolbar_btn_DockP;
            #endregion

            #region added_toolbar_controls
            toolBar_Global.Items.Add(btn);
            #endregion

        }

        /// <summary>
        /// Function to add a new tooltip to a specified control
        /// </summary>
        /// <param name="Cont">Use this parameter when you want to add a tooltip to a Control. Example btn</param>
        /// <param name="TooltipContent">Tooltip content</param>
        public void Add_ToolTip(Control Cont, string TooltipContent)
        {
            // Wraps the text in a ToolTip and sets the show delay and duration on the control
            // itself. Those attached values stay on the control when its ToolTip is later
            // replaced, as Set_Strings2User does with a plain string.
            ToolTip Tooltip_cont = new ToolTip();
            Tooltip_cont.Content = TooltipContent;

            ToolTipService.SetShowDuration(Cont, ToolTip_duration);
            ToolTipService.SetInitialShowDelay(Cont, ToolTip_delay);
            Cont.ToolTip = Tooltip_cont;
        }

        /// <summary>
        ///  Function to add a new tooltip to a specified TextBlock
        /// </summary>
        /// <param name="txtBlock"> Use this parameter when you want to add a tooltip to a TextBlock object. Example TextBlock</param>
        /// <param name="TooltipContent">Tooltip content</param>
        public void Add_ToolTip(TextBlock txtBlock, string TooltipContent)
        {
            // TextBlock is not a Control, so it needs its own overload; ToolTipService works on
            // any DependencyObject, and the same timing is applied.
            ToolTip Tooltip_cont = new ToolTip();
            Tooltip_cont.Content = TooltipContent;

            ToolTipService.SetShowDuration(txtBlock,ToolTip_duration);
            ToolTipService.SetInitialShowDelay(txtBlock, ToolTip_delay);
            txtBlock.ToolTip = Tooltip_cont;
        }
        #endregion

        #region Search&Connect
        /// <summary>
        /// Probes for a device first with SearchTDU and, only when that reports TDU_NOT_FOUND, with
        /// SearchSARC; on EXCEPTION the first array entry is shown as the warning text and the
        /// method returns. The model is taken from the SARC result if FindDevice recognises it,
        /// else from the TDU result. The matching control's Search_Connect must then report
        /// DEVICE_FOUND_SET_ON_TEST_MODE before the tree leaf is selected, which in turn shows that
        /// pair.
        /// </summary>
        private void SearchAndConnect()
        {
            FUNC_RET ret;
            String[] SARC_Data = null;
            // The wait cursor overrides every element's cursor until it is set back to null on
            // each return path below.
            System.Windows.Input.Mouse.OverrideCursor = System.Windows.Input.Cursors.Wait;
            #region TDU_search
            String[] TDU_Data = null;
            ret = General_Functions.SearchTDU(ref TDU_Data);
            if (ret == FUNC_RET.EXCEPTION)
            {
                // On EXCEPTION the first element of the returned array holds the message shown to
                // the user.
                System.Windows.Forms.MessageBox.Show(TDU_Data[0], "", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
                System.Windows.Input.Mouse.OverrideCursor = null;
                return;
            }
            else if (ret == FUNC_RET.TDU_NOT_FOUND)
            {
                ret = General_Functions.SearchSARC(ref SARC_Data);
                if (ret == FUNC_RET.EXCEPTION)
                {
                    System.Windows.Forms.MessageBox.Show(SARC_Data[0], "", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
                    System.Windows.Input.Mouse.OverrideCursor = null;
                    return;
                }
            }
            #endregion
            #region Data_Analyzing
            // Analyze        
            //Dummy model = transmitter is TDU device
            Device_Models myModel = Device_Models.DUMMY;
            // A DUMMY result from the SARC data means the TDU data is examined instead.
            myModel = General_Functions.FindDevice(SARC_Data);
            if (myModel == Device_Models.DUMMY)
                myModel = General_Functions.FindDevice(TDU_Data);
            #endregion
        
            Device_Models device = myModel;
            // Only models with a case here can be reached by search; the gateways, DUOS, PLUS,
            // SERIAL and DUMMY all go to the default warning. A recognised model whose
            // Search_Connect returns anything else leaves the tree unchanged and shows no message.
            switch (device)
            {
                //THU1102 ------------------------------------------------------------
                case Device_Models.THU1102:
                    if (THU1102TransmitterConf.Search_Connect() == TELLARIX.Func_Return.DEVICE_FOUND_SET_ON_TEST_MODE)
                    {
                        // ToString gives the enum member name, and SearchAndSelectTreeViewItem
                        // upper-cases it before comparing with the leaf labels.
                        SearchAndSelectTreeViewItem(myModel.ToString());
                    }
                    break;
                //THP1217 ------------------------------------------------------------
                case Device_Models.THP1217:
                    if (THP1217TransmitterConf.Search_Connect() == OBTEVAN.Func_Return.DEVICE_FOUND_SET_ON_TEST_MODE)
                    {
                        SearchAndSelectTreeViewItem(myModel.ToString());
                    }
                    break;
                //TDU1218 ------------------------------------------------------------
                case Device_Models.TDU1218:
                    if (TDU1218TransmitterConf.Search_Connect() == TELLARIX.Func_Return.DEVICE_FOUND_SET_ON_TEST_MODE)
                    {
                        SearchAndSelectTreeViewItem(myModel.ToString());
                    }
                    break;
                //TDU1219 ------------------------------------------------------------
                case Device_Models.TDU1219:
                    if (TDU1219TransmitterConf.Search_Connect() == TELLARIX.Func_Return.DEVICE_FOUND_SET_ON_TEST_MODE)
                    {
                        SearchAndSelectTreeViewItem(myModel.ToString());
                    }
                    break;
                //THT1216 ------------------------------------------------------------
                case Device_Models.THT1216:
                    if (THT1216TransmitterConf.Search_Connect() == THT1216.Func_Return.DEVICE_FOUND_SET_ON_TEST_MODE)
                    {
                        SearchAndSelectTreeViewItem(myModel.ToString());
                    }
                    break;
                //THP101 ------------------------------------------------------------
                case Device_Models.THP101:
                    if (THP101TransmitterConf.Search_Connect() == THP101.Func_Return.DEVICE_FOUND_SET_ON_TEST_MODE)
                    {
                        SearchAndSelectTreeViewItem(myModel.ToString());
                    }
                    break;
                //THT201 ------------------------------------------------------------
                case Device_Models.THT201:
                    if (THT201TransmitterConf.Search_Connect() == THT201.Func_Return.DEVICE_FOUND_SET_ON_TEST_MODE)
                    {
                        SearchAndSelectTreeViewItem(myModel.ToString());
                    }
                    break;
                //THU301 ------------------------------------------------------------
                case Device_Models.THU301:
                    if (THU301TransmitterConf.Search_Connect() == THU301.Func_Return.DEVICE_FOUND_SET_ON_TEST_MODE)
                    {
                        SearchAndSelectTreeViewItem(myModel.ToString());
                    }
                    break;
                //THT202 ------------------------------------------------------------
                case Device_Models.THT202:
                    if (THT202TransmitterConf.Search_Connect() == THT202.Func_Return.DEVICE_FOUND_SET_ON_TEST_MODE)
                    {
                        SearchAndSelectTreeViewItem(myModel.ToString());
                    }
                    break;
                case Device_Models.THP102:
                    if (THP102TransmitterConf.Search_Connect() == THP102.Func_Return.DEVICE_FOUND_SET_ON_TEST_MODE)
                    {
                        SearchAndSelectTreeViewItem(myModel.ToString());
                    }
                    break;
                //TDU301 ------------------------------------------------------------
                case Device_Models.TDU301:
                    if (TDU301TransmitterConf.Search_Connect() == TDU301.Func_Return.DEVICE_FOUND_SET_ON_TEST_MODE)
                    {
                        SearchAndSelectTreeViewItem(myModel.ToString());
                    }
                    break;
                default:
                    // Shown when no model could be identified from either search result, or for a
                    // model without a case above.
                    System.Windows.MessageBox.Show(DB.Get_Translation_Phrase("DEVICE_NOT_RECOGNIZED"), "Search and Connect", MessageBoxButton.OK, MessageBoxImage.Warning);
                    break;
            }
            // Clears the wait cursor so elements use their own cursors again.
            System.Windows.Input.Mouse.OverrideCursor = null;
        }
        #endregion

        #region SearchAndExpand_TreeViewItem
        /// <summary>
        /// Search and select a specified item in a treeview item
        /// </summary>
        /// <param name="Item2Search">String of the item to search in the treeview item</param>
        /// <returns>True if item found or false if the item is not found</returns>
        private bool SearchAndSelectTreeViewItem(string Item2Search)
        {
            // Walks exactly three levels, family, group and model, and compares each leaf's text
            // with the search string upper-cased, so a leaf only matches when its label is in
            // upper case: "thp101" finds a leaf labelled THP101 but not one labelled Thp101. Every
            // match is selected in turn and ret holds the result for the last match, or false when
            // none matched.
            bool ret = false;
            // The casts hold because every node was added through addTreeviewItem as a
            // TreeViewItem.
            foreach (TreeViewItem item in TreeView_Model.Items)
            {
                foreach (TreeViewItem subItem in item.Items)
                {
                    foreach (TreeViewItem subItem2 in subItem.Items)
                    {
                        if (((TextBlock)
           ((StackPanel)
             subItem2.Header).Children[1]).Text == Item2Search.ToUpper())
                        {
                            // The group is passed as the parent, since ExpandAndSelectItem only
                            // looks at the parent's direct children.
                            ret = ExpandAndSelectItem(subItem, subItem2);                          
                        }
                    }
                }
            }
            return ret;
        }
        #endregion
        #region OpenConfig
        /// <summary>
        /// After a file is picked, the model read from it is compared with each upper-cased model
        /// name. The matching pair is shown first; if it has unsaved changes the user is asked to
        /// save, discard or cancel, and Cancel returns with the pair shown and its old
        /// configuration kept. The file is then opened in that control and its leaf selected. An
        /// unknown model brings back the home grid with an invalid-file message, and any exception
        /// is shown in a message box.
        /// </summary>
        private void OpenConfiguration()
        {
            try
            {
                Microsoft.Win32.OpenFileDialog openFile = new Microsoft.Win32.OpenFileDialog();
                System.Windows.DialogResultConverter dialogResult = new System.Windows.DialogResultConverter();

                openFile.CheckPathExists = true;
                openFile.DefaultExt = ".xml";
                // The dialog lists only files ending in .xml.
                openFile.Filter = "XML files|*.xml";

                HideProgramControls();

                // OpenFileDialog.ShowDialog returns true only when a file was chosen, so nothing
                // below runs when the dialog is dismissed.
                if ((bool)openFile.ShowDialog())
                {
                    #region  THU1102
                    // Comparisons use ToUpper on the enum name, so a match needs Model in upper
                    // case: "THU1102" selects the first branch, while "thu1102" ends in the
                    // invalid-file branch.
                    String Model = General_Functions.GetModelFromConfiguration(openFile.FileName);
                    if (Model == Device_Models.THU1102.ToString().ToUpper())
                    {
                        //First shown it
                        THU1102TransmitterConf.Visibility = Visibility.Visible;
                        THU1102TransmitterToolbar.Visibility = Visibility.Visible;
                        //If there are pending configs to be saved, prompt user
                        if (THU1102TransmitterConf.allConfigsSaved() == false)
                        {
                            String fileName = THU1102TransmitterConf.GetFileName();
                            // Yes saves the pending configuration first, No goes on to open the
                            // new file over it, and Cancel returns before OpenConfiguration is
                            // called.
                            MessageBoxResult msgResult = FileOpenOrUnsaved(fileName);
                            if (msgResult == MessageBoxResult.Yes)
                            {
                                THU1102TransmitterConf.Save_Configuration();
                            }
                            else if (msgResult == MessageBoxResult.Cancel)
                            {
                                return;
                            }
                        }

                        // The control receives both the full path and SafeFileName, which is the
                        // file name without its folder.
                        THU1102TransmitterConf.OpenConfiguration(openFile.FileName, openFile.SafeFileName);
                        //Search and expand treeview item
                        SearchAndSelectTreeViewItem(Model);
                    }
                    #endregion
                    #region THP1217
                    else if (Model == Device_Models.THP1217.ToString().ToUpper())
                    {
                        // Same sequence as the THU1102 branch: show the pair, ask about unsaved
                        // changes, open the file, then select the leaf.
                        THP1217TransmitterConf.Visibility = Visibility.Visible;
                        THP1217TransmitterToolbar.Visibility = Visibility.Visible;
                        //If there are pending configs to be saved, prompt user
                        if (THP1217TransmitterConf.allConfigsSaved() == false)
                        {
                            String fileName = THP1217TransmitterConf.GetFileName();
                            MessageBoxResult msgResult = FileOpenOrUnsaved(fileName);
                            if (msgResult == MessageBoxResult.Yes)
                            {
                                THP1217TransmitterConf.Save_Configuration();
                            }
                            else if (msgResult == MessageBoxResult.Cancel)
                            {
                                return;
                            }
                        }
                        THP1217TransmitterConf.OpenConfiguration(openFile.FileName, openFile.SafeFileName);
                        //Search and expand treeview item
                        SearchAndSelectTreeViewItem(Model);
                    }
                    #endregion
                    #region TDU1218
                    else if (Model == Device_Models.TDU1218.ToString().ToUpper())
                    {
                        TDU1218TransmitterConf.Visibility = Visibility.Visible;
                        TDU1218TransmitterToolbar.Visibility = Visibility.Visible;
                        //If there are pending configs to be saved, prompt user
                        if (TDU1218TransmitterConf.allConfigsSaved() == false)
                        {
                            String fileName = TDU1218TransmitterConf.GetFileName();
                            MessageBoxResult msgResult = FileOpenOrUnsaved(fileName);
                            if (msgResult == MessageBoxResult.Yes)
                            {
                                TDU1218TransmitterConf.Save_Configuration();
                            }
                            else if (msgResult == MessageBoxResult.Cancel)
                            {
                                return;
                            }
                        }

                        TDU1218TransmitterConf.OpenConfiguration(openFile.FileName, openFile.SafeFileName);
                        //Search and expand treeview item
                        SearchAndSelectTreeViewItem(Model);
                    }
                    #endregion
                    #region TDU1219
                    else if (Model == Device_Models.TDU1219.ToString().ToUpper())
                    {
                        TDU1219TransmitterConf.Visibility = Visibility.Visible;
                        TDU1219TransmitterToolbar.Visibility = Visibility.Visible;
                        //If there are pending configs to be saved, prompt user
                        if (TDU1219TransmitterConf.allConfigsSaved() == false)
                        {
                            String fileName = TDU1219TransmitterConf.GetFileName();
                            MessageBoxResult msgResult = FileOpenOrUnsaved(fileName);
                            if (msgResult == MessageBoxResult.Yes)
                            {
                                TDU1219TransmitterConf.Save_Configuration();
                            }
                            else if (msgResult == MessageBoxResult.Cancel)
                            {
                                return;
                            }
                        }

                        TDU1219TransmitterConf.OpenConfiguration(openFile.FileName, openFile.SafeFileName);
                        //Search and expand treeview item
                        SearchAndSelectTreeViewItem(Model);
                    }
                    #endregion
                    #region THT1216
                    else if (Model == Device_Models.THT1216.ToString().ToUpper())
                    {
                        THT1216TransmitterConf.Visibility = Visibility.Visible;
                        THT1216TransmitterToolbar.Visibility = Visibility.Visible;
                        //If there are pending configs to be saved, prompt user
                        if (THT1216TransmitterConf.allConfigsSaved() == false)
                        {
                            String fileName = THT1216TransmitterConf.GetFileName();
                            MessageBoxResult msgResult = FileOpenOrUnsaved(fileName);
                            if (msgResult == MessageBoxResult.Yes)
                            {
                                THT1216TransmitterConf.Save_Configuration();
                            }
                            else if (msgResult == MessageBoxResult.Cancel)
                            {
                                return;
                            }
                        }

                        THT1216TransmitterConf.OpenConfiguration(openFile.FileName, openFile.SafeFileName);
                        //Search and expand treeview item
                        SearchAndSelectTreeViewItem(Model);
                    }
                    #endregion
                    #region THP101
                    else if (Model == Device_Models.THP101.ToString().ToUpper())
                    {
                        THP101TransmitterConf.Visibility = Visibility.Visible;
                        THP101TransmitterToolbar.Visibility = Visibility.Visible;
                        //If there are pending configs to be saved, prompt user
                        if (THP101TransmitterConf.allConfigsSaved() == false)
                        {
                            String fileName = THP101TransmitterConf.GetFileName();
                            MessageBoxResult msgResult = FileOpenOrUnsaved(fileName);
                            if (msgResult == MessageBoxResult.Yes)
                            {
                                THP101TransmitterConf.Save_Configuration();
                            }
                            else if (msgResult == MessageBoxResult.Cancel)
                            {
                                return;
                            }
                        }
                        THP101TransmitterConf.OpenConfiguration(openFile.FileName, openFile.SafeFileName);
                        //Search and expand treeview item
                        SearchAndSelectTreeViewItem(Model);
                    }
                    #endregion
                    #region THT201
                    else if (Model == Device_Models.THT201.ToString().ToUpper())
                    {
                        THT201TransmitterConf.Visibility = Visibility.Visible;
                        THT201TransmitterToolbar.Visibility = Visibility.Visible;
                        //If there are pending configs to be saved, prompt user
                        if (THT201TransmitterConf.allConfigsSaved() == false)
                        {
                            String fileName = THT201TransmitterConf.GetFileName();
                            MessageBoxResult msgResult = FileOpenOrUnsaved(fileName);
                            if (msgResult == MessageBoxResult.Yes)
                            {
                                THT201TransmitterConf.Save_Configuration();
                            }
                            else if (msgResult == MessageBoxResult.Cancel)
                            {
                                return;
                            }
                        }

                        THT201TransmitterConf.OpenConfiguration(openFile.FileName, openFile.SafeFileName);
                        //Search and expand treeview item
                        SearchAndSelectTreeViewItem(Model);
                    }
                    #endregion
                    #region THM501
                    else if (Model == Device_Models.THM501.ToString().ToUpper())
                    {
                        THM501TransmitterConf.Visibility = Visibility.Visible;
                        THM501TransmitterToolbar.Visibility = Visibility.Visible;
                        //If there are pending configs to be saved, prompt user
                        if (THM501TransmitterConf.allConfigsSaved() == false)
                        {
                            String fileName = THM501TransmitterConf.GetFileName();
                            MessageBoxResult msgResult = FileOpenOrUnsaved(fileName);
                            if (msgResult == MessageBoxResult.Yes)
                            {
                                THM501TransmitterConf.Save_Configuration();
                            }
                            else if (msgResult == MessageBoxResult.Cancel)
                            {
                                return;
                            }
                        }
                        THM501TransmitterConf.OpenConfiguration(openFile.FileName, openFile.SafeFileName);
                        //Search and expand treeview item
                        SearchAndSelectTreeViewItem(Model);
                    }
                    #endregion
                    #region THM601
                    else if (Model == Device_Models.THM601.ToString().ToUpper())
                    {
                        THM601TransmitterConf.Visibility = Visibility.Visible;
                        THM601TransmitterToolbar.Visibility = Visibility.Visible;
                        //If there are pending configs to be saved, prompt user
                        if (THM601TransmitterConf.allConfigsSaved() == false)
                        {
                            String fileName = THM601TransmitterConf.GetFileName();
                            MessageBoxResult msgResult = FileOpenOrUnsaved(fileName);
                            if (msgResult == MessageBoxResult.Yes)
                            {
                                THM601TransmitterConf.Save_Configuration();
                            }
                            else if (msgResult == MessageBoxResult.Cancel)
                            {
                                return;
                            }
                        }
                        THM601TransmitterConf.OpenConfiguration(openFile.FileName, openFile.SafeFileName);
                        //Search and expand treeview item
                        SearchAndSelectTreeViewItem(Model);
                    }
                    #endregion
                    #region THU301
                    else if (Model == Device_Models.THU301.ToString().ToUpper())
                    {
                        THU301TransmitterConf.Visibility = Visibility.Visible;
                        THU301TransmitterToolbar.Visibility = Visibility.Visible;
                        //If there are pending configs to be saved, prompt user
                        if (THU301TransmitterConf.allConfigsSaved() == false)
                        {
                            String fileName = THU301TransmitterConf.GetFileName();
                            MessageBoxResult msgResult = FileOpenOrUnsaved(fileName);
                            if (msgResult == MessageBoxResult.Yes)
                            {
                                THU301TransmitterConf.Save_Configuration();
                            }
                            else if (msgResult == MessageBoxResult.Cancel)
                            {
                                return;
                            }
                        }
                        THU301TransmitterConf.OpenConfiguration(openFile.FileName, openFile.SafeFileName);
                        //Search and expand treeview item
                        SearchAndSelectTreeViewItem(Model);
                    }
                    #endregion
                    #region THT202
                    else if (Model == Device_Models.THT202.ToString().ToUpper())
                    {
                        THT202TransmitterConf.Visibility = Visibility.Visible;
                        THT202TransmitterToolbar.Visibility = Visibility.Visible;
                        //If there are pending configs to be saved, prompt user
                        if (THT202TransmitterConf.allConfigsSaved() == false)
                        {
                            String fileName = THT202TransmitterConf.GetFileName();
                            MessageBoxResult msgResult = FileOpenOrUnsaved(fileName);
                            if (msgResult == MessageBoxResult.Yes)
                            {
                                THT202TransmitterConf.Save_Configuration();
                            }
                            else if (msgResult == MessageBoxResult.Cancel)
                            {
                                return;
                            }
                        }
                        THT202TransmitterConf.OpenConfiguration(openFile.FileName, openFile.SafeFileName);
                        //Search and expand treeview item
                        SearchAndSelectTreeViewItem(Model);
                    }
                    #endregion
                    #region THP102
                    else if (Model == Device_Models.THP102.ToString().ToUpper())
                    {
                        THP102TransmitterConf.Visibility = Visibility.Visible;
                        THP102TransmitterToolbar.Visibility = Visibility.Visible;
                        //If there are pending configs to be saved, prompt user
                        if (THP102TransmitterConf.allConfigsSaved() == false)
                        {
                            String fileName = THP102TransmitterConf.GetFileName();
                            MessageBoxResult msgResult = FileOpenOrUnsaved(fileName);
                            if (msgResult == MessageBoxResult.Yes)
                            {
                                THP102TransmitterConf.Save_Configuration();
                            }
                            else if (msgResult == MessageBoxResult.Cancel)
                            {
                                return;
                            }
                        }
                        THP102TransmitterConf.OpenConfiguration(openFile.FileName, openFile.SafeFileName);
                        //Search and expand treeview item
                        SearchAndSelectTreeViewItem(Model);
                    }
                    #endregion
                    #region TDU301
                    else if (Model == Device_Models.TDU301.ToString().ToUpper())
                    {
                        TDU301TransmitterConf.Visibility = Visibility.Visible;
                        TDU301TransmitterToolbar.Visibility = Visibility.Visible;
                        //If there are pending configs to be saved, prompt user
                        if (TDU301TransmitterConf.allConfigsSaved() == false)
                        {
                            String fileName = TDU301TransmitterConf.GetFileName();
                            MessageBoxResult msgResult = FileOpenOrUnsaved(fileName);
                            if (msgResult == MessageBoxResult.Yes)
                            {
                                TDU301TransmitterConf.Save_Configuration();
                            }
                            else if (msgResult == MessageBoxResult.Cancel)
                            {
                                return;
                            }
                        }
                        TDU301TransmitterConf.OpenConfiguration(openFile.FileName, openFile.SafeFileName);
                        //Search and expand treeview item
                        SearchAndSelectTreeViewItem(Model);
                    }
                    #endregion
                    else
                    {
                        // Reached for any model without a branch above, including models that do
                        // appear in the tree such as the gateways, DUOS, PLUS and SERIAL.
                        grid_Home.Visibility = Visibility.Visible;
                        System.Windows.MessageBox.Show(DB.Get_Translation_Phrase("INVALID_FILE"), "", MessageBoxButton.OK, MessageBoxImage.Exclamation);
                    }
                }
            
            }
            catch (Exception excp)
            {
                // The message of any exception thrown while opening is shown; pairs made visible
                // before the throw stay visible.
                System.Windows.MessageBox.Show(excp.Message, "", MessageBoxButton.OK, MessageBoxImage.Exclamation);
            }
        }

        #endregion
        private void SplashScreen_Run()
        {
        }
        /// <summary>
        /// Setting e.Cancel keeps the window open. Pages are asked in a fixed order; Cancel on any
        /// page stops the checks and keeps the window open, while pages already answered Yes have
        /// been saved by then.
        /// </summary>
        private void Main_Window_Closing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // Every page that keeps a configuration file is checked for unsaved changes before the
            // window closes.
            String fileName = null;
            #region THP1217
            //If there are pending configs to be saved, prompt user
            if (THP1217TransmitterConf.allConfigsSaved() == false)
            {
                fileName = THP1217TransmitterConf.GetFileName();
                MessageBoxResult msgResult = FileOpenOrUnsaved(fileName);
                if (msgResult == MessageBoxResult.Yes)
                {
                    THP1217TransmitterConf.Save_Configuration();
                }
                else if (msgResult == MessageBoxResult.Cancel)
                {
                    // Cancel on this page stops the closing and skips the prompts for every later
                    // page.
                    e.Cancel = true;
                    return;
                }
            }
            #endregion
            #region THU1102
            //If there are pending configs to be saved, prompt user
            if (THU1102TransmitterConf.allConfigsSaved() == false)
            {
                fileName = THU1102TransmitterConf.GetFileName();
                MessageBoxResult msgResult = FileOpenOrUnsaved(fileName);
                if (msgResult == MessageBoxResult.Yes)
                {
                    THU1102TransmitterConf.Save_Configuration();
                }
                else if (msgResult == MessageBoxResult.Cancel)
                {
                    e.Cancel = true;
                    return;
                }
            }
            #endregion
            #region TDU1218
            //If there are pending configs to be saved, prompt user
            if (TDU1218TransmitterConf.allConfigsSaved() == false)
            {
                fileName = TDU1218TransmitterConf.GetFileName();
                MessageBoxResult msgResult = FileOpenOrUnsaved(fileName);
                if (msgResult == MessageBoxResult.Yes)
                {
                    TDU1218TransmitterConf.Save_Configuration();
                }
                else if (msgResult == MessageBoxResult.Cancel)
                {
                    e.Cancel = true;
                    return;
                }
            }
            #endregion
            #region TDU1219
            //If there are pending configs to be saved, prompt user
            if (TDU1219TransmitterConf.allConfigsSaved() == false)
            {
                fileName = TDU1219TransmitterConf.GetFileName();
                MessageBoxResult msgResult = FileOpenOrUnsaved(fileName);
                if (msgResult == MessageBoxResult.Yes)
                {
                    TDU1219TransmitterConf.Save_Configuration();
                }
                else if (msgResult == MessageBoxResult.Cancel)
                {
                    e.Cancel = true;
                    return;
                }
            }
            #endregion
            #region Other pages
            // The other pages are asked the same way, and a Cancel leaves the rest unchecked.
            bool CloseCancelled(bool saved, String name, Action save)
            {
                // Returns true only for Cancel: a saved page returns false without a prompt, Yes
                // saves and continues, No continues without saving.
                if (saved) return false;
                MessageBoxResult msgResult = FileOpenOrUnsaved(name);
                if (msgResult == MessageBoxResult.Yes)
                    save();
                return msgResult == MessageBoxResult.Cancel;
            }
            // The || chain short-circuits, so after the first page that returns true the later
            // pages are neither asked nor saved. Each page's allConfigsSaved and GetFileName are
            // evaluated as arguments before CloseCancelled runs, even for a saved page. A false
            // result here lets the window close.
            e.Cancel = CloseCancelled(THT1216TransmitterConf.allConfigsSaved(), THT1216TransmitterConf.GetFileName(), () => THT1216TransmitterConf.Save_Configuration())
                || CloseCancelled(THP101TransmitterConf.allConfigsSaved(), THP101TransmitterConf.GetFileName(), () => THP101TransmitterConf.Save_Configuration())
                || CloseCancelled(THT201TransmitterConf.allConfigsSaved(), THT201TransmitterConf.GetFileName(), () => THT201TransmitterConf.Save_Configuration())
                || CloseCancelled(THM501TransmitterConf.allConfigsSaved(), THM501TransmitterConf.GetFileName(), () => THM501TransmitterConf.Save_Configuration())
                || CloseCancelled(THM601TransmitterConf.allConfigsSaved(), THM601TransmitterConf.GetFileName(), () => THM601TransmitterConf.Save_Configuration())
                || CloseCancelled(THU301TransmitterConf.allConfigsSaved(), THU301TransmitterConf.GetFileName(), () => THU301TransmitterConf.Save_Configuration())
                || CloseCancelled(THT202TransmitterConf.allConfigsSaved(), THT202TransmitterConf.GetFileName(), () => THT202TransmitterConf.Save_Configuration())
                || CloseCancelled(THP102TransmitterConf.allConfigsSaved(), THP102TransmitterConf.GetFileName(), () => THP102TransmitterConf.Save_Configuration())
                || CloseCancelled(TDU301TransmitterConf.allConfigsSaved(), TDU301TransmitterConf.GetFileName(), () => TDU301TransmitterConf.Save_Configuration());
            #endregion
        }
        #region FileOpenOrUnsaved

        /// <summary>
        /// Builds the question from the UNSAVED_QUESTION phrase, a space, the file name and " ?",
        /// so a.xml gives "&lt;phrase&gt; a.xml ?". With YesNoCancel buttons, closing the box with
        /// its title-bar button returns Cancel.
        /// </summary>
        MessageBoxResult FileOpenOrUnsaved(String fileName)
        {
            return MessageBox.Show(DB.Get_Translation_Phrase("UNSAVED_QUESTION") + " " + fileName + " ?", "DalneLor Configurator", MessageBoxButton.YesNoCancel, MessageBoxImage.Question);
        }
        #endregion
        #region ConvertImage2Icon
        /// <summary>
        /// Converts a GDI+ Bitmap into a WPF image source through an HBITMAP handle; the Bitmap is
        /// disposed here, so the caller must not use it afterwards.
        /// </summary>
        public static System.Windows.Media.ImageSource ToBitmapSource(Bitmap source)
        {
            IntPtr ip = source.GetHbitmap();
            System.Windows.Media.ImageSource bs = System.Windows.Interop.Imaging.CreateBitmapSourceFromHBitmap(ip, IntPtr.Zero, System.Windows.Int32Rect.Empty, System.Windows.Media.Imaging.BitmapSizeOptions.FromEmptyOptions());
            source.Dispose();
            return bs;
        }
      
        /// <summary>
        /// Throws ArgumentNullException for a null bitmap and returns null when there is no
        /// application dispatcher or when encoding or decoding fails. The bitmap is saved as PNG
        /// into a memory stream and decoded on the application's dispatcher thread, called
        /// synchronously when needed, so the stream is still open while decoding runs.
        /// </summary>
        public static System.Windows.Media.Imaging.BitmapSource CreateBitmapSourceFromBitmap(Bitmap bitmap)
        {
            if (bitmap == null)
                throw new ArgumentNullException("bitmap");

            if (Application.Current.Dispatcher == null)
                return null;

            try
            {
                
                using (System.IO.MemoryStream memoryStream = new System.IO.MemoryStream())
            {
                
                bitmap.Save(memoryStream, System.Drawing.Imaging.ImageFormat.Png);

                // Saving leaves the stream positioned at its end; the decoder reads from the
                // current position, so it must be rewound.
                memoryStream.Seek(0, System.IO.SeekOrigin.Begin);

                if (InvokeRequired)
                {
                    // Dispatcher.Invoke blocks until the overload taking a Stream has run on the
                    // application's thread, and its result is cast back to BitmapSource.
                    return Application.Current.Dispatcher.Invoke(new Func<System.IO.Stream, BitmapSource>(CreateBitmapSourceFromBitmap), System.Windows.Threading.DispatcherPriority.Normal, memoryStream) as BitmapSource;
                }

                return CreateBitmapSourceFromBitmap(memoryStream);
                }
            }
            catch (Exception ex)
            {
                return null;
            }
            
        }

        /// <summary>
        /// True when the calling thread's dispatcher differs from the application's.
        /// Dispatcher.CurrentDispatcher creates a dispatcher for a thread that has none, and that
        /// one never equals the application's.
        /// </summary>
        private static bool InvokeRequired
        {
            get
            {
                return System.Windows.Threading.Dispatcher.CurrentDispatcher != Application.Current.Dispatcher;
            }
        }

        private static System.Windows.Media.Imaging.BitmapSource CreateBitmapSourceFromBitmap(System.IO.Stream stream)
        {
            // BitmapCacheOption.OnLoad reads all pixels during Create, so the result does not
            // depend on the stream staying open afterwards.
            var bitmapDecoder = System.Windows.Media.Imaging.BitmapDecoder.Create(stream,System.Windows.Media.Imaging.BitmapCreateOptions.PreservePixelFormat,System.Windows.Media.Imaging.BitmapCacheOption.OnLoad);

            // Single throws unless the decoded image has exactly one frame, which holds for the
            // PNG written above.
            var wbmp = new System.Windows.Media.Imaging.WriteableBitmap(bitmapDecoder.Frames.Single());
            // Freezing makes the bitmap read-only and usable from any thread, including the one
            // that asked for it.
            wbmp.Freeze();
            return wbmp;
        }
        #endregion
        #region Global_functions
        
        /// <summary>
        /// Relabels controls made in the constructor by position rather than by reference: family i
        /// is TreeView_Model.Items[i], group b is that family's Items[b], and each label is
        /// Children[1] of the header. The lists from DB must keep the order and count they had at
        /// construction; one more family would make Items[i] throw ArgumentOutOfRangeException.
        /// Model leaves keep their untranslated names.
        /// </summary>
        void Set_Strings2User()
        {
            // Plain strings replace the ToolTip objects set by Add_ToolTip; the delay and duration
            // attached to the buttons remain.
            btn_SearchConnect_tool.ToolTip = DB.Get_Translation_Phrase("TOOLTIP_SEARCH_CONNECT");
            btn_Open_tool.ToolTip = DB.Get_Translation_Phrase("TOOLTIP_OPEN");

            Menu_Help.Header = DB.Get_Translation_Phrase("HELP");
            About.Header = DB.Get_Translation_Phrase("ABOUT");
            Menu_File.Header = DB.Get_Translation_Phrase("FILE");
            subMenu_Open.Header = DB.Get_Translation_Phrase("OPEN_CONFIG");
            subMenu_Close.Header = DB.Get_Translation_Phrase("CLOSE");
            Menu_Search_Connect.Header = DB.Get_Translation_Phrase("SEARCH_CONNECT");
            Menu_Tools.Header = DB.Get_Translation_Phrase("TOOLS");
            Menu_Themes.Header = DB.Get_Translation_Phrase("THEMES");
            Menu_Languages.Header = DB.Get_Translation_Phrase("LANGUAGE");
            Menu_Serial_Port_Config.Header = DB.Get_Translation_Phrase("SERIAL_CONFIG");
            grpBox_HomeGrid.Header = DB.Get_Translation_Phrase("PRODUCT_LIST");
            grpBox_Trans_Models.Header = DB.Get_Translation_Phrase("TRANS_MODEL");
            #region Treeview_Model
            String[] deviceFamilies;
            TreeViewItem newTreeViewItem;
            TreeViewItem groupTreeViewItem;
            StackPanel stackPanel;
            TextBlock textblock;
            deviceFamilies = DB.Get_Device_Families();
            for (int i = 0; i < deviceFamilies.Length; i++)
            {
                //Families
                newTreeViewItem = (TreeViewItem)TreeView_Model.Items[i];
                stackPanel = (StackPanel)newTreeViewItem.Header;
                UIElementCollection collct = stackPanel.Children;
                textblock = (TextBlock)stackPanel.Children[1];
                textblock.Text = DB.Get_Translation_Phrase(deviceFamilies[i]);
                
                //Groups
                string[] deviceGroups = DB.Get_Device_Groups(deviceFamilies[i]);
                for (int b = 0; b < deviceGroups.Length; b++)
                {
                    groupTreeViewItem = (TreeViewItem)newTreeViewItem.Items[b];
                    stackPanel = (StackPanel)groupTreeViewItem.Header;
                    textblock = (TextBlock)stackPanel.Children[1];                    
                    textblock.Text = DB.Get_Translation_Phrase(deviceGroups[b]);
                }
              
            }
            #endregion
            #region Toolbar_General
            ItemCollection items;
            items = toolBar_Global.Items;

            Button btn;
            // items[0] is the Open button, items[1] the separator and items[2] Search and connect,
            // as added in the constructor.
            btn = (Button)items[0];
            DockPanel dockPanel;
            dockPanel = (DockPanel)btn.Content;
            UIElementCollection collections = dockPanel.Children;
            TextBlock txt;
            // Children[1] of the button's DockPanel is the caption TextBlock; Children[0] is the
            // icon.
            txt = (TextBlock)collections[1];
            txt.Text = DB.Get_Translation_Phrase("OPEN_CONFIG");

            btn = (Button)items[2];
            dockPanel = (DockPanel)btn.Content;
            collections = dockPanel.Children;
            txt = (TextBlock)collections[1];
            txt.Text = DB.Get_Translation_Phrase("SEARCH_CONNECT");
            #endregion
        }
        
        /// <summary>
        /// Stores the choice first, then relabels this window, then hands the same language string
        /// to every device control, calling its Set_Language before the Set_Strings2User calls for
        /// it and for its toolbar. A model added to the constructor needs a matching block here to
        /// follow language changes.
        /// </summary>
        void Set_Languages(String language)
        {
            
            // Called before Set_Strings2User, so every phrase that method fetches is read after
            // the new choice is stored.
            DB.Set_Language_Selected(language);
            //Set strings from the xml file to the application DalneLor configurator application
            Set_Strings2User();
            //Set strings to the configurator TELLARIX transmitter
            THU1102TransmitterConf.Set_Language(language);
            THU1102TransmitterToolbar.Set_Strings2User();
            THU1102TransmitterConf.Set_Strings2User();
            //Set strings to the configurator OBTEVAN transmitter
            THP1217TransmitterConf.Set_Language(language);
            THP1217TransmitterToolbar.Set_Strings2User();
            THP1217TransmitterConf.Set_Strings2User();
            //Set strings to the configurator TDU1218 transmitter
            TDU1218TransmitterConf.Set_Language(language);
            TDU1218TransmitterToolbar.Set_Strings2User();
            TDU1218TransmitterConf.Set_Strings2User();
            //Set strings to the configurator TDU1219 transmitter
            TDU1219TransmitterConf.Set_Language(language);
            TDU1219TransmitterToolbar.Set_Strings2User();
            TDU1219TransmitterConf.Set_Strings2User();
            //THT1216
            THT1216TransmitterConf.Set_Language(language);
            THT1216TransmitterToolbar.Set_Strings2User();
            THT1216TransmitterConf.Set_Strings2User();
            //THP101
            THP101TransmitterConf.Set_Language(language);
            THP101TransmitterToolbar.Set_Strings2User();
            THP101TransmitterConf.Set_Strings2User();
            //THT201
            THT201TransmitterConf.Set_Language(language);
            THT201TransmitterToolbar.Set_Strings2User();
            THT201TransmitterConf.Set_Strings2User();
            //WGW1104
            WGW1104_Configurator.Set_Language(language);
            WGW1104_Configurator.Set_Strings2User();
            //WGW410
            WGW410_Configurator.Set_Language(language);
            WGW410_Configurator.Set_Strings2User();
            //THM501
            THM501TransmitterConf.Set_Language(language);
            THM501TransmitterToolbar.Set_Strings2User();
            THM501TransmitterConf.Set_Strings2User();
            //THM601
            THM601TransmitterConf.Set_Language(language);
            THM601TransmitterToolbar.Set_Strings2User();
            THM601TransmitterConf.Set_Strings2User();
            //DUOS
            DUOSTransmitterConf.Set_Language(language);
            DUOSTransmitterToolbar.Set_Strings2User();
            DUOSTransmitterConf.Set_Strings2User();
            //PLUS
            PLUSTransmitterConf.Set_Language(language);
            PLUSTransmitterToolbar.Set_Strings2User();
            PLUSTransmitterConf.Set_Strings2User();
            //THU301
            THU301TransmitterConf.Set_Language(language);
            THU301TransmitterToolbar.Set_Strings2User();
            THU301TransmitterConf.Set_Strings2User();
            //THT202
            THT202TransmitterConf.Set_Language(language);
            THT202TransmitterToolbar.Set_Strings2User();
            THT202TransmitterConf.Set_Strings2User();
            //THP102
            THP102TransmitterConf.Set_Language(language);
            THP102TransmitterToolbar.Set_Strings2User();
            THP102TransmitterConf.Set_Strings2User();
            //TDU301
            TDU301TransmitterConf.Set_Language(language);
            TDU301TransmitterToolbar.Set_Strings2User();
            TDU301TransmitterConf.Set_Strings2User();
            //Wireles serial
            WirelessSerialConf.Set_Language(language);
            WirelessSerialToolbar.Set_Strings2User();
            WirelessSerialConf.Set_Strings2User();
        }
        #endregion
        #region Home_grid

        /// <summary>
        /// Lays icons out row by row in a grid of 5 columns and at most 4 rows, so at most 20 cells
        /// are used. With the 17 names in iconNames, rows 0 to 2 are full and row 3 holds columns 0
        /// and 1. An empty name leaves its cell blank but still uses it, and once a fifth row would
        /// start the loop returns and the remaining names are dropped.
        /// </summary>
        private void createIconsHomeScreen(string[] icons2create)
        {
            //Parameters to create the buttons in the home screen
            int column = 0, row = 0;
            int columnMax = 5;
            int rowMax = 4;
            //Reding the names of the available icons
            for (int i = 0; i < icons2create.Length; i++)
            {
                // Empty names skip the button but not the column step below.
                if (icons2create[i] != "")
                    createButtonInGrid(icons2create[i], column, row);
                column++;
                if (column == columnMax)
                {
                    column = 0;//Starts index of columns
                    row++;//Increment row index
                    // Reached after the 20th cell; for 17 names the loop ends before this.
                    if (row == rowMax)
                    {
                        return;
                    }
                }
            }
        }
        /// <summary>
        /// Each cell is a vertical StackPanel: a 60x60 button whose background is the model's icon,
        /// with its text made transparent, and a centred label below it. Both carry the model name
        /// in Name: the button's click selects that leaf in the tree and the label's click opens
        /// the product link. Setting Name throws ArgumentException unless the name is a valid
        /// identifier, so names must start with a letter or underscore.
        /// </summary>
        private void createButtonInGrid(string name, int column, int row)
        {
            StackPanel panelTotal = new StackPanel();
            panelTotal.Orientation = Orientation.Vertical;
            panelTotal.VerticalAlignment = VerticalAlignment.Center;
            StackPanel panelBtnName = new StackPanel();
            panelBtnName.Orientation = Orientation.Horizontal;
            panelBtnName.HorizontalAlignment = HorizontalAlignment.Center;

            Button newButton = new Button();
            // FindResource throws if no HomeButtonStyle resource is reachable from this window
            // when the constructor runs.
            newButton.Style = (Style)FindResource("HomeButtonStyle");
            newButton.Name = name;
            newButton.Content = name;
            // The name stays in Content but is drawn transparent, so only the background icon
            // shows.
            newButton.Foreground = System.Windows.Media.Brushes.Transparent;
            if (System.IO.File.Exists(appPath + IconsPath + name + ".png"))
            {                
                // Without an icon file the button keeps the style's background and stays
                // clickable.
                newButton.Background = (System.Windows.Media.Brush)new System.Windows.Media.ImageBrush(General_Functions.LoadImageFromFile(appPath + IconsPath + name + ".png"));
            }
            newButton.Width = 60;
            newButton.Height = 60;
            newButton.BorderBrush = System.Windows.Media.Brushes.Transparent;
            Add_ToolTip(newButton, DB.Get_Translation_Phrase("GOTOPRODUCT"));
            // The click handler reads the button's Name, not its content, to find the tree leaf.
            newButton.Click += new RoutedEventHandler(ButtonHomeGrid_Click);
            newButton.MouseEnter += new System.Windows.Input.MouseEventHandler(newButton_MouseEnter);
            newButton.MouseLeave += new System.Windows.Input.MouseEventHandler(newButton_MouseLeave);
            panelTotal.Children.Add(newButton);
            panelTotal.Children.Add(panelBtnName);
            TextBlock newLabel = new TextBlock();
            newLabel.Name = name;//For getting the product's link webpage
            newLabel.HorizontalAlignment = HorizontalAlignment.Center;
            newLabel.FontSize = 14;
            newLabel.MouseEnter += new System.Windows.Input.MouseEventHandler(newLabel_MouseEnter);
            newLabel.MouseLeave += new System.Windows.Input.MouseEventHandler(newLabel_MouseLeave);
            newLabel.MouseLeftButtonUp += new System.Windows.Input.MouseButtonEventHandler(newLabel_MouseLeftButtonUp);
            newLabel.Text = name;
            panelBtnName.Children.Add(newLabel);
            Add_ToolTip(newLabel, DB.Get_Translation_Phrase("WEBLINK"));
        // grid_home_groupbox needs 5 columns and 4 rows defined for this layout; WPF places an
        // index beyond the last defined column or row in the last one.
        Grid.SetColumn(panelTotal, column);
        Grid.SetRow(panelTotal, row);
        grid_home_groupbox.Children.Add(panelTotal);
        
    }
    #region Buttons_and_labels_events
    /// <summary>
    /// Looks up the link by the upper-cased label name; a null result does nothing, and any
    /// exception from the lookup or from Process.Start is swallowed so a bad link never reaches the
    /// user.
    /// </summary>
    private void newLabel_MouseLeftButtonUp(object sender, System.Windows.Input.MouseButtonEventArgs e)
    {
        TextBlock tb = new TextBlock();
        tb = (TextBlock)sender;
        try
        {
            String weblink = DB.GetProductLink(tb.Name.ToString().ToUpper());
            if (weblink != null)
                Process.Start(weblink);
        }
        catch { }
    }

    /// <summary>
    /// Undoes MouseEnter; the foreground is set back to Black, not to a theme colour.
    /// </summary>
    private void newLabel_MouseLeave(object sender, System.Windows.Input.MouseEventArgs e)
    {
        TextBlock tb = new TextBlock();
        tb = (TextBlock)sender;
        tb.Foreground = System.Windows.Media.Brushes.Black;
        tb.FontWeight = FontWeights.Normal;
        tb.TextDecorations = null;
        // Clearing the override returns every element to its own cursor.
        System.Windows.Input.Mouse.OverrideCursor = null;
    }

    /// <summary>
    /// A TextDecoration with no Location set is an underline, so hovering gives a blue, semi-bold,
    /// underlined label. The hand cursor applies across the application until MouseLeave clears it.
    /// </summary>
    private void newLabel_MouseEnter(object sender, System.Windows.Input.MouseEventArgs e)
    {
        TextBlock tb = new TextBlock();
        tb = (TextBlock)sender;
        tb.FontWeight = FontWeights.SemiBold;
        tb.Foreground = System.Windows.Media.Brushes.Blue;
        TextDecorationCollection tdc = new TextDecorationCollection();
        TextDecoration td = new TextDecoration();
        tdc.Add(td);
        tb.TextDecorations = tdc;

        System.Windows.Input.Mouse.OverrideCursor = System.Windows.Input.Cursors.Hand;
    }
    /// <summary>
    /// Builds a TextBlock underlined by a gray pen of thickness 1, which FontRecommended scales by
    /// the font's recommended underline thickness.
    /// </summary>
    private TextBlock CreateUnderlinedTextBlock(string text)
    {
        TextDecoration Td = new TextDecoration();
        System.Windows.Media.Pen Pn = new System.Windows.Media.Pen();
        Td.Pen = new System.Windows.Media.Pen(System.Windows.Media.Brushes.Gray, 1);
        Td.PenThicknessUnit = TextDecorationUnit.FontRecommended;
        TextDecorationCollection TdCol = new TextDecorationCollection();
        TdCol.Add(Td);
        TextBlock tb = new TextBlock() { TextDecorations = TdCol, Text = text };
        return tb;
    }
    private void newButton_MouseLeave(object sender, System.Windows.Input.MouseEventArgs e)
    {
        System.Windows.Input.Mouse.OverrideCursor = null;
    }

    private void newButton_MouseEnter(object sender, System.Windows.Input.MouseEventArgs e)
    {
        // The hand cursor set on entering a home button is cleared by newButton_MouseLeave.
        System.Windows.Input.Mouse.OverrideCursor = System.Windows.Input.Cursors.Hand;
    }

    /// <summary>
    /// Same lookup as newLabel_MouseLeftButtonUp, keyed on an Image's Name instead of a label's.
    /// </summary>
    private void img_MouseUp(object sender, System.Windows.Input.MouseButtonEventArgs e)
    {
        Image img = new Image();
        img = (Image)sender;
        try
        {
            String weblink = DB.GetProductLink(img.Name.ToString().ToUpper());
            if (weblink != null)
                Process.Start(weblink);
        }
        catch { }
    }

    private void img_MouseLeave(object sender, System.Windows.Input.MouseEventArgs e)
    {
        System.Windows.Input.Mouse.OverrideCursor = null;
    }

    private void img_MouseEnter(object sender, System.Windows.Input.MouseEventArgs e)
    {
        System.Windows.Input.Mouse.OverrideCursor = System.Windows.Input.Cursors.Hand;
    }

    #endregion
    #region Add_MenuItems

    /// <summary>
    /// Add a menu items to Tools menu
    /// </summary>
    private void AddMenuItem(MenuItem menuItem, string MenuHeader, string ImagePath)
        {
            // Unlike the tree and toolbar helpers, ImagePath here is already a full path. It is
            // used for File, Tools and Help items alike.
            Image newItem_Image = new Image();
            if (System.IO.File.Exists(ImagePath))
            {
                newItem_Image.Source = General_Functions.LoadImageFromFile(ImagePath);
            }
            // The icon box is 18x18 even when the file is missing, so the menu text of every item
            // stays aligned.
            newItem_Image.Width = newItem_Image.Height = MENU_ICON_SIZE;
            menuItem.Icon = newItem_Image;

            menuItem.Header = MenuHeader;
        }
    #endregion

    #region Add_Device_Control
    /// <param name="toolbar">Toolbar corresponding to the current transmitter</param>
    /// <param name="ConfigurationControl">Control with the current transmitter configuration</param>
    void AddDeviceControls(UIElement toolbar, UIElement ConfigurationControl)
    {
        #region Configuration_TDU
        // Every configuration control sits at row 2, column 2 spanning two rows and two columns,
        // and every toolbar at row 1, column 0 spanning three columns. All pairs therefore overlap
        // in the same cells and visibility alone decides which one shows. Both are added Hidden,
        // and a null argument is skipped.
        if (ConfigurationControl != null)
        { 
        Grid.SetColumn(ConfigurationControl, 2);
        Grid.SetRow(ConfigurationControl, 2);
        Grid.SetRowSpan(ConfigurationControl, 2);
        Grid.SetColumnSpan(ConfigurationControl, 2);
        grid_Controls.Children.Add(ConfigurationControl);
        ConfigurationControl.Visibility = Visibility.Hidden;
        }
        #endregion
        #region Toolbar
        if (toolbar != null)
        {
            // No column is set, so the toolbar stays in column 0 and spans columns 0 to 2.
            Grid.SetRow(toolbar, 1);
            Grid.SetColumnSpan(toolbar, 3);
            grid_Controls.Children.Add(toolbar);
            toolbar.Visibility = Visibility.Hidden;
        }
        #endregion
    }
    #endregion

    void ButtonHomeGrid_Click(object sender, RoutedEventArgs e)
    {
        // The button's Name is the model name from iconNames; selecting the leaf raises
        // SelectedItemChanged, which shows the pair. A name with no leaf of the same upper-case
        // text selects nothing.
        Button selectedButon = (Button)sender;
        //Find and expand item in Model_treeview
        SearchAndSelectTreeViewItem(selectedButon.Name);
    }
        #endregion
    #region GUI_THU
    private void wGW11031_Loaded(object sender, RoutedEventArgs e)
    {

    }
    #endregion
#endregion
}
}

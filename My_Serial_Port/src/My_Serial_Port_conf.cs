/*
 * A user control that lets the user choose serial port settings, applies each choice at once to
 * the one SerialPort it owns, and keeps the settings in an XML file beside the executable. The
 * constructor makes sure the file exists, reads it into the shared Serial_Sett struct, then fills
 * the combo boxes, radio buttons and check boxes from it. Setting those controls fires the same
 * change handlers a user would, so each loaded value flows into the port and is written back to
 * the file. Every handler follows one pattern: set the port property, set the matching Serial_Sett
 * field, then rewrite the whole file from the struct. Incoming bytes are gathered on the port's
 * event thread and passed on through ReceivedMessage, while pin changes are marshalled to the UI
 * thread to refresh the line-signal boxes.
 */
using System;
using System.IO;
using System.IO.Ports;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using System.Xml;

namespace My_Serial_Port
{
    public partial class My_Serial_Port_conf : UserControl
    {
        /// <summary>
        /// Subscribers get the characters gathered in one DataReceived call, and it is raised on
        /// the serial port's event thread rather than the UI thread, so a subscriber that touches
        /// controls has to marshal with Invoke.
        /// </summary>
        public delegate void ReceivedMessage_Serial(string message);
        public event ReceivedMessage_Serial ReceivedMessage;

        /// <summary>
        /// The single port this control configures and drives; it holds SerialPort defaults until
        /// the constructor's handlers or Reload_Serial_Configs assign the saved values.
        /// </summary>
        private SerialPort SerialPort_t = new SerialPort();

        /// <summary>
        /// Filled from SerialPort.GetPortNames in the constructor; Create_Settings_File replaces it
        /// with the one entry "COM0" when no ports are reported, and the port combo box is filled
        /// from this array only after that.
        /// </summary>
        private string[] SerialPort_Names;
        /// <summary>
        /// These arrays feed the combo boxes, and Create_Settings_File takes its first-run defaults
        /// from them by index: index 4 here gives "9600" and index 2 of DataBits gives "8", so
        /// reordering an array changes the defaults.
        /// </summary>
        private string[] BaudRates = { "600", "1200", "2400", "4800", "9600", "14400", "19200", "28800", "38400", "56000", "57600", "115200", "128000", "256000" };
        /// <summary>
        /// The comma form "1,5" is what the stop-bits handler matches for OnePointFive, and it is
        /// stored in the file as written.
        /// </summary>
        private string[] StopBits = { "1", "1,5", "2" };
        private string[] DataBits = { "6", "7", "8", "9" };
        private string[] Parity = { "None", "Odd", "Even", "Mark", "Space" };
        /// <summary>
        /// These texts must match the case labels in cmbBox_Handshaking_SelectedIndexChanged; any
        /// other text falls through to Handshake.None.
        /// </summary>
        private string[] Handshaking = { "None", "RTS", "RTS XON/XOFF", "XOn/XOff" };

        /// <summary>
        /// The in-memory copy of every saved setting; each handler changes one field and then
        /// writes the whole struct, so the file mirrors all fields of this value, not just the one
        /// that changed.
        /// </summary>
        private Serial_Settings Serial_Sett = new Serial_Settings();
        /// <summary>
        /// A value type, so passing it to Write_Settings_file or assigning it in
        /// Reload_Serial_Configs copies it; the int fields hold parsed numbers, the string fields
        /// the exact text written to and read from the XML.
        /// </summary>
        public struct Serial_Settings
        {
            public string Name;
            public int Baudrate;
            public int DataBits;
            public string Parity;
            public string Handshaking;
            public string StopBits;
            /// <summary>
            /// Holds "ENABLE" or "DISABLE"; any text other than "ENABLE" is treated as disabled
            /// wherever it is applied.
            /// </summary>
            public string DTR_Enable;
            public string RTS_Enable;
            public int ReadTimeout;
            public int WriteTimeout;
            /// <summary>
            /// Holds the caption of the chosen radio button, for example "Big Endian Unicode"; the
            /// constructor selects that button for any text that does not match one of the other
            /// six captions.
            /// </summary>
            public string DataMode;
        }

        /// <summary>
        /// Relative name only; every access builds the full path as appPath + "\\" + this name.
        /// </summary>
        private string SerialSettingsFile = "Serial_Settings.xml"; 
        /// <summary>
        /// Directory of the running process's main module file; it is set in the constructor before
        /// any file access, since every settings method builds its path from it.
        /// </summary>
        private string appPath;

        //CONSTRUCTOR--
        public My_Serial_Port_conf()
        {
            // Must run first so the controls exist before the code below assigns them and triggers
            // their handlers.
            InitializeComponent();
            
            // The handlers are attached before the port is ever opened; SerialPort raises
            // PinChanged and DataReceived on its own event thread.
            SerialPort_t.PinChanged += new SerialPinChangedEventHandler(SerialPort_PinChanged);
            SerialPort_t.DataReceived += new SerialDataReceivedEventHandler(SerialPort_DataReceived);
            SerialPort_t.ErrorReceived += new SerialErrorReceivedEventHandler(SerialPort_ErrorReceived);

            //SERIAL PORT SETTINGS--
            //PEGAR TODAS AS PORTAS SERIAIS--
            SerialPort_Names = SerialPort.GetPortNames();

            //CAMINHO ONDE O PROGRAMA SALVA OS ARQUIVOS DE CONFIGURAÇÃO--=
            appPath = Path.GetDirectoryName(System.Diagnostics.Process.GetCurrentProcess().MainModule.FileName);

            //CRIA O ARQUIVO DE CONFIGURAÇÃO DA SERIAL-
            Create_Settings_File();

            //LE O ARQUIVO DE CONFIGURAÇÃO DA SERIAL--
            Serial_Sett = Read_Settings_File();

            //APLICA OS TIMEOUTS SALVOS--
            try
            {
                // All four lines share one try: if a saved timeout is above the up-down maximum of
                // 10000, setting Value throws and the rest is skipped, so a saved read timeout of
                // 20000 reaches the port while both up-down controls keep their designer value of
                // 1000.
                SerialPort_t.ReadTimeout = Serial_Sett.ReadTimeout;
                SerialPort_t.WriteTimeout = Serial_Sett.WriteTimeout;
                // ValueChanged fires only when the loaded value differs from the designer's 1000;
                // that handler then writes the same value to the port and back to the file.
                num_ReadTimout.Value = Serial_Sett.ReadTimeout;
                num_WriteTimout.Value = Serial_Sett.WriteTimeout;
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Serial Port", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }

            //CONFIGURANDO O PORT NAME DA SERIAL--
           foreach (string s in SerialPort_Names)
            {
                // Filled after Create_Settings_File has run, so on a machine with no ports the
                // list shows the placeholder "COM0".
                cmbBox_SerialPortName.Items.Add(s);
            }
          
            //ATRIBUI A PORTA SELECIONADO A SERIAL
            cmbBox_SerialPortName.Text = Serial_Sett.Name;
            
            //adicionando os BAUDRATES CONHECIDOS--
            foreach (string s in BaudRates)
            {
                cmbBox_BaudRate.Items.Add(s);
            }
            // When the text matches an entry, setting Text on a drop-down list selects it and
            // raises SelectedIndexChanged, which applies the value to the port and rewrites the
            // file with the already-loaded Serial_Sett, so the saved data stays the same.
            cmbBox_BaudRate.Text = Serial_Sett.Baudrate.ToString();

            //adicionando os STOP BITS CONHECIDOS--
            foreach (string s in StopBits)
            {
                cmbBox_StopBits.Items.Add(s);
            }
            // The stored text is matched against the list entries, so a saved "1,5" selects an
            // item but "1.5" does not.
            cmbBox_StopBits.Text = Serial_Sett.StopBits;

            //adicionando os DATA BITS--
            foreach (string s in DataBits)
            {
                cmbBox_DataBits.Items.Add(s);
            }

            // DataBits is kept as an int, so it is turned back into text to match an entry such as
            // "8".
            cmbBox_DataBits.Text = Serial_Sett.DataBits.ToString();
            
            //adicionando os PARITY--
            foreach (string s in Parity)
            {
                cmbBox_Parity.Items.Add(s);
            }
            cmbBox_Parity.Text = Serial_Sett.Parity;

            //ADICIONANDO O HANDSHAKING--
            foreach (string s in Handshaking)
            {
                cmbBox_Handshaking.Items.Add(s);
            }
            cmbBox_Handshaking.Text = Serial_Sett.Handshaking;

            // Compares against the exact captions the radio handlers save; checking a button
            // raises its CheckedChanged handler, which sets the port encoding and rewrites the
            // file, and any other DATAMODE text, including null after a failed read, selects Big
            // Endian Unicode.
            if (Serial_Sett.DataMode == "Default")
            {
                rbtn_Default.Checked = true;
            }
            else if (Serial_Sett.DataMode == "ASCII")
            {
                rbtn_ASCII.Checked = true;
            }
            else if (Serial_Sett.DataMode == "UTF32")
            {
                rbtn_UTF32.Checked = true;
            }
            else if (Serial_Sett.DataMode == "UTF7")
            {
                rbtn_UTF7.Checked = true;
            }
            else if (Serial_Sett.DataMode == "UTF8")
            {
                rbtn_UTF8.Checked = true;
            }
            else if (Serial_Sett.DataMode == "Unicode")
            {
                rbtn_Unicode.Checked = true;
            }
            else
            {
                rbtn_BigEndianUnicode.Checked = true;
            }
          
            // Only the exact text "ENABLE" turns DTR on; CheckedChanged fires only when the state
            // changes from the unchecked designer default, so "DISABLE" leaves the port's
            // DtrEnable untouched.
            if (Serial_Sett.DTR_Enable == "ENABLE")
            {
                chkDTR.Checked = true;
            }
            else
            {
                chkDTR.Checked = false;
            }

            if (Serial_Sett.RTS_Enable == "ENABLE")
            {
                chkRTS.Checked = true;
            }
            else
            {
                chkRTS.Checked = false;
            }
        }

        /// <summary>
        /// Unchecking DTR and RTS raises their handlers, which also drop those lines on the port
        /// and save "DISABLE"; CD, DSR and CTS are display boxes that UpdatePinState sets from the
        /// port.
        /// </summary>
        private void LineSignals_Clear()
        {
            chkDTR.Checked = false;
            chkCD.Checked = false;
            chkDSR.Checked = false;
            chkRTS.Checked = false;
            chkCTS.Checked = false;
        }

        /// <summary>
        /// The handler does not test Checked, so it also runs when this button is cleared because
        /// another button in the group was chosen; every Data Mode handler below behaves the same
        /// way.
        /// </summary>
        private void rbtn_Default_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                // The encoding governs the string and char overloads of SendMessage, but not
                // SerialPort_DataReceived, which turns each byte into a char directly.
                SerialPort_t.Encoding = Encoding.Default;
                // Saves the button caption, which the constructor and Reload_Serial_Configs later
                // compare against.
                Serial_Sett.DataMode = rbtn_Default.Text;
                Write_Settings_file(Serial_Sett);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Serial Port", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
        }

        private void rbtn_Unicode_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                SerialPort_t.Encoding = Encoding.Unicode;
                Serial_Sett.DataMode = rbtn_Unicode.Text;
                Write_Settings_file(Serial_Sett);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Serial Port", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
        }

        private void rbtn_ASCII_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                SerialPort_t.Encoding = Encoding.ASCII;
                Serial_Sett.DataMode = rbtn_ASCII.Text;
                Write_Settings_file(Serial_Sett);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Serial Port", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
        }

        private void rbtn_UTF32_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                SerialPort_t.Encoding = Encoding.UTF32;
                Serial_Sett.DataMode = rbtn_UTF32.Text;
                Write_Settings_file(Serial_Sett);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Serial Port", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
        }

        private void rbtn_UTF7_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                SerialPort_t.Encoding = Encoding.UTF7;
                Serial_Sett.DataMode = rbtn_UTF7.Text;
                Write_Settings_file(Serial_Sett);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Serial Port", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
        }

        private void rbtn_UTF8_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                SerialPort_t.Encoding = Encoding.UTF8;
                Serial_Sett.DataMode = rbtn_UTF8.Text;
                Write_Settings_file(Serial_Sett);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Serial Port", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
        }

        private void rbtn_BigEndianUnicode_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                // The caption saved here, "Big Endian Unicode", is what Reload_Serial_Configs
                // matches after upper-casing it.
                SerialPort_t.Encoding = Encoding.BigEndianUnicode;
                Serial_Sett.DataMode = rbtn_BigEndianUnicode.Text;
                Write_Settings_file(Serial_Sett);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Serial Port", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
        }
        private void chkDTR_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                // Maps the check state both to the port's DTR line and to the "ENABLE"/"DISABLE"
                // text kept in the file.
                if (chkDTR.Checked == true)
                {
                    SerialPort_t.DtrEnable = true;
                    Serial_Sett.DTR_Enable = "ENABLE";
                }
                else
                {
                    SerialPort_t.DtrEnable = false;
                    Serial_Sett.DTR_Enable = "DISABLE";
                }
                Write_Settings_file(Serial_Sett);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Serial Port", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
            
        }

        private void chkRTS_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                if (chkRTS.Checked == true)
                {
                    SerialPort_t.RtsEnable = true;
                    Serial_Sett.RTS_Enable = "ENABLE";
                }
                else
                {
                    SerialPort_t.RtsEnable = false;
                    Serial_Sett.RTS_Enable = "DISABLE";
                }
                Write_Settings_file(Serial_Sett);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Serial Port", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
        }

        private void cmbBox_SerialPortName_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                // The port name is assigned first and the field takes its value from it;
                // SerialPort refuses a new name while the port is open, and then the exception
                // skips both the field update and the file write and is shown in a message box.
                Serial_Sett.Name = SerialPort_t.PortName = cmbBox_SerialPortName.Text;
                Write_Settings_file(Serial_Sett);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Serial Port", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
        }

        private void cmbBox_BaudRate_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                // Convert.ToInt32 parses the selected text, for example "115200" into 115200; the
                // port receives the number before the field, so a value the port rejects leaves
                // Serial_Sett unchanged.
                Serial_Sett.Baudrate =  SerialPort_t.BaudRate = Convert.ToInt32(cmbBox_BaudRate.Text);
                Write_Settings_file(Serial_Sett);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Serial Port", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
        }

        private void cmbBox_DataBits_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                // Each listed text maps to its number and any other text, including an empty
                // selection, falls back to 8; if the port rejects the value, neither the field nor
                // the file changes.
                switch (cmbBox_DataBits.Text)
                {
                    case "6":
                        Serial_Sett.DataBits = SerialPort_t.DataBits = 6;
                        break;
                    case "7":
                        Serial_Sett.DataBits = SerialPort_t.DataBits = 7;
                        break;
                    case "8":
                        Serial_Sett.DataBits = SerialPort_t.DataBits = 8;
                        break;
                    case "9":
                        Serial_Sett.DataBits = SerialPort_t.DataBits = 9;
                        break;
                    default:
                        Serial_Sett.DataBits = SerialPort_t.DataBits = 8;
                        break;
                }
                Write_Settings_file(Serial_Sett);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Serial Port", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
        }

        private void cmbBox_Parity_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                // Matched case-sensitively against the list captions, with anything else,
                // including "None", giving Parity.None; the field then keeps the raw text rather
                // than the enum.
                switch (cmbBox_Parity.Text)
                {
                    case "Space":
                        SerialPort_t.Parity = System.IO.Ports.Parity.Space;
                        break;
                    case "Even":
                        SerialPort_t.Parity = System.IO.Ports.Parity.Even;
                        break;
                    case "Odd":
                        SerialPort_t.Parity = System.IO.Ports.Parity.Odd;
                        break;
                    case "Mark":
                        SerialPort_t.Parity = System.IO.Ports.Parity.Mark;
                        break;
                    default:
                        SerialPort_t.Parity = System.IO.Ports.Parity.None;
                        break;
                }
                Serial_Sett.Parity = cmbBox_Parity.Text;
                Write_Settings_file(Serial_Sett);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Serial Port", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
        }

        private void cmbBox_StopBits_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                // The text is stored before the port is set, so if the port rejects the value the
                // field still changes while the file write is skipped; any text other than "1" and
                // "1,5" means two stop bits.
                Serial_Sett.StopBits = cmbBox_StopBits.Text;
                if (cmbBox_StopBits.Text == "1")
                {
                    SerialPort_t.StopBits = System.IO.Ports.StopBits.One;
                }
                else if (cmbBox_StopBits.Text == "1,5")
                {
                    SerialPort_t.StopBits = System.IO.Ports.StopBits.OnePointFive;
                }
                else
                {
                    SerialPort_t.StopBits = System.IO.Ports.StopBits.Two;
                }
                Write_Settings_file(Serial_Sett);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Serial Port", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
        }

        private void cmbBox_Handshaking_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                // "RTS" selects RTS/CTS hardware flow control, "RTS XON/XOFF" both hardware and
                // software control, and "XOn/XOff" software control only; any other text means
                // none.
                switch (cmbBox_Handshaking.Text)
                {
                    case "RTS":
                        SerialPort_t.Handshake = Handshake.RequestToSend;
                        break;
                    case "RTS XON/XOFF":
                        SerialPort_t.Handshake = Handshake.RequestToSendXOnXOff;
                        break;
                    case "XOn/XOff":
                        SerialPort_t.Handshake = Handshake.XOnXOff;
                        break;
                    default:
                        SerialPort_t.Handshake = Handshake.None;
                        break;
                }
                Serial_Sett.Handshaking = cmbBox_Handshaking.Text;
                Write_Settings_file(Serial_Sett);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Serial Port", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
        }

        private void num_ReadTimout_ValueChanged(object sender, EventArgs e)
        {
            try
            {
                // The up-down holds a whole-number decimal limited to 0 through 10000 by the
                // designer, so Convert.ToInt32 yields that many milliseconds, for example 1000.
                Serial_Sett.ReadTimeout = SerialPort_t.ReadTimeout = Convert.ToInt32(num_ReadTimout.Value);
                Write_Settings_file(Serial_Sett);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Serial Port", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
        }

        private void num_WriteTimout_ValueChanged(object sender, EventArgs e)
        {
            try
            {
                Serial_Sett.WriteTimeout = SerialPort_t.WriteTimeout = Convert.ToInt32(num_WriteTimout.Value);
                Write_Settings_file(Serial_Sett);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Serial Port", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
        }

        //EVENTO PARA TRATAMENTO DOS LINE SIGNALS--
        private void SerialPort_PinChanged(object sender, SerialPinChangedEventArgs e)
        {
            // Raised on the port's event thread, so it only delegates to UpdatePinState, which
            // moves the work to the UI thread.
            UpdatePinState();
        }

        private void UpdatePinState()
        {
            try
            {
                // Invoke runs the lambda on the control's own thread and waits for it, reading CD,
                // CTS and DSR fresh from the port each time; if Invoke throws, for instance after
                // the control's handle is gone, the update is dropped silently.
                this.Invoke(new ThreadStart(() =>
                {
                    chkCD.Checked = SerialPort_t.CDHolding;
                    chkCTS.Checked = SerialPort_t.CtsHolding;
                    chkDSR.Checked = SerialPort_t.DsrHolding;
                }));
            }
            catch
            {
                return;
            } 
        }

        //EVENTOS--
        public void SerialPort_DataReceived(object sender, SerialDataReceivedEventArgs e)
        {
            // The empty catch discards any exception from reading or from the ReceivedMessage
            // call, so nothing reaches the port's event thread and the gathered text is not
            // delivered.
            try
            {
                string message = "";

                while (SerialPort_t.BytesToRead != 0)
                {
                    // Each byte becomes the char with the same code, 0 to 255, ignoring the port's
                    // Encoding, so bytes 0x48 and 0x69 give "Hi"; bytes arriving after BytesToRead
                    // reaches zero wait for the next DataReceived call.
                    message += Convert.ToChar(SerialPort_t.ReadByte());
                }

                //NOTIFICA AO EVENTO QUE EXISTE UMA NOVA MENSAGEM PARA SER TRATADA--
               ReceivedMessage(message);
            }
            catch { }
        }

        public void SerialPort_ErrorReceived(object sender, SerialErrorReceivedEventArgs e)
        {
           
        }

        //MÉTODOS--
        public Boolean Open()
        {
            try
            {
                // Returns true only when this call opened the port; false means it was already
                // open or Open threw, for example because the named port is missing or busy.
                if (SerialPort_t.IsOpen == false)
                {
                    SerialPort_t.Open();
                    return true;
                }
                return false;
            }
            catch
            {
                return false;
            }
        }

        public void Close()
        {
            try
            {
                SerialPort_t.Close();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Serial Port - CLOSE", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
            
        }

        public void SendMessage(string message)
        {
            try
            {
                // While the port is closed the message is dropped with no notice; the string is
                // encoded with the port's current Encoding, picked by the Data Mode buttons.
                if (SerialPort_t.IsOpen == true)
                {
                    SerialPort_t.Write(message);
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Serial Port - SEND MESSAGE", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
            
        }

        public void SendMessage(byte[] byte_array, int byte_offset, int byte_count)
        {
            try
            {
                if (SerialPort_t.IsOpen == true)
                {
                    // Sends byte_count raw bytes starting at byte_offset, so the Data Mode setting
                    // has no effect on them.
                    SerialPort_t.Write(byte_array, byte_offset, byte_count);
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Serial Port- SEND MESSAGE 2", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
        }

        public void SendMessage(char[] char_array, int char_offset, int char_count)
        {
            try
            {
                if (SerialPort_t.IsOpen == true)
                {
                    // The chars are encoded with the port's Encoding before sending, as in the
                    // string overload.
                    SerialPort_t.Write(char_array, char_offset, char_count);
                    
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Serial Port - SEND MESSAGE 3", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
        }

        public byte Get_Byte_Received()
        {
            // There is no catch here: ReadByte blocks until a byte arrives or ReadTimeout passes
            // and then throws TimeoutException to the caller, and it reads from the same buffer
            // that SerialPort_DataReceived drains.
            return Convert.ToByte(SerialPort_t.ReadByte());
        }

        //CRIA O ARQUIVO XML DAS SERIAIS--
        private void Create_Settings_File()
        {
            // An existing file is never overwritten, so saved settings survive restarts; the
            // defaults below are written only on first run or after the file is deleted.
            if (File.Exists(appPath + "\\" + SerialSettingsFile)) return;

            try
            {
                XmlDocument doc = new XmlDocument();
                XmlNode declaration = doc.CreateXmlDeclaration("1.0", "UTF-8", null);
                doc.AppendChild(declaration);

                XmlNode root = doc.CreateElement("SETTINGS");

                doc.AppendChild(root);

                XmlNode name = doc.CreateElement("NAME");
                //Se nenhuma porta existe passaremos esse valor
                if (SerialPort_Names.Length < 1)
                {
                    // With no ports present, the placeholder "COM0" replaces the array so that
                    // index 0 below exists; the constructor later lists this same array in the
                    // combo box.
                    SerialPort_Names = new string[1];
                    SerialPort_Names[0] = "COM0";
                }
                name.InnerText = SerialPort_Names[0];
                root.AppendChild(name);

                XmlNode baudrate = doc.CreateElement("BAUDRATE");
                // Defaults come from the arrays by index: 9600 baud, 8 data bits, parity None, one
                // stop bit and handshaking None.
                baudrate.InnerText = BaudRates[4];
                root.AppendChild(baudrate);

                XmlNode databits = doc.CreateElement("DATABITS");
                databits.InnerText = DataBits[2];
                root.AppendChild(databits);

                XmlNode parity = doc.CreateElement("PARITY");
                parity.InnerText = Parity[0];
                root.AppendChild(parity);

                XmlNode stopbits = doc.CreateElement("STOPBITS");
                stopbits.InnerText = StopBits[0];
                root.AppendChild(stopbits);

                XmlNode handshaking = doc.CreateElement("HANDSHAKING");
                handshaking.InnerText = Handshaking[0];
                root.AppendChild(handshaking);

                XmlNode dtr = doc.CreateElement("DTR");
                dtr.InnerText = "DISABLE";
                root.AppendChild(dtr);

                XmlNode rts = doc.CreateElement("RTS");
                rts.InnerText = "DISABLE";
                root.AppendChild(rts);

                XmlNode datamode = doc.CreateElement("DATAMODE");
                datamode.InnerText = "Default";
                root.AppendChild(datamode);

                XmlNode readtimeout = doc.CreateElement("READTIMEOUT");
                // Timeouts are in milliseconds and match the 1000 the up-down controls show at
                // design time.
                readtimeout.InnerText = "1000";
                root.AppendChild(readtimeout);

                XmlNode writetimeout = doc.CreateElement("WRITETIMEOUT");
                writetimeout.InnerText = "1000";
                root.AppendChild(writetimeout);

                
               
                // A failure to save, for example in a program folder that cannot be written, is
                // reported only through the message box below.
                doc.Save(appPath + "\\" + SerialSettingsFile);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "XML File - Serial Settings Creation ", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
        }

        //ESCREVE NO ARQUIVO XML--
        public void Write_Settings_file(Serial_Settings Serial)
        {
            try
            {
                //SE O ARQUIVO NÃO EXISTIR, RECRIA ELE--
                if (!File.Exists(appPath + "\\" + SerialSettingsFile))
                {
                    // Recreates the file with defaults first so that the loop below has elements
                    // to overwrite.
                    Create_Settings_File();
                }

                //FAZ A LEITURA DOS ARQUIVOS DE CONFIGURAÇÃO--
                XmlDocument doc = new XmlDocument();
                // With no resolver set, loading does not fetch external DTDs or entities
                // referenced by the file.
                doc.XmlResolver = null;
                //CARREGA O ARQUIVO DE CONFIGURAÇÃO--
                doc.Load(appPath + "\\" + SerialSettingsFile);
                //PEGA O ROOT--
                XmlNode root = doc.DocumentElement;
                /* 
                 atualiza os valores que foram alterados na página, caso algum dos valores não tenha sido alterado,
                 a página manda os valores ja lidos antes e o valor não será alterado.
                 */
                //loop nos filhos do ROOT--
                foreach (XmlElement element in root)
                {
                    //verifica em qual das chaves o loop esta--
                    switch (element.Name)
                    {
                        // Only elements already in the file are updated; elements with other names
                        // stay as they are, and a setting whose element is missing is not added.
                        case "NAME":
                            element.InnerText = Serial.Name;
                            break;
                        case "BAUDRATE":
                            element.InnerText = Serial.Baudrate.ToString();
                            break;
                        case "DATABITS":
                            element.InnerText = Serial.DataBits.ToString();
                            break;
                        case "STOPBITS":
                            element.InnerText = Serial.StopBits;
                            break;
                        case "PARITY":
                            element.InnerText = Serial.Parity;
                            break;
                        case "HANDSHAKING":
                            element.InnerText = Serial.Handshaking;
                            break;
                        case "DTR":
                            element.InnerText = Serial.DTR_Enable;
                            break;
                        case "RTS":
                            element.InnerText = Serial.RTS_Enable;
                            break;
                        case "READTIMEOUT":
                            element.InnerText = Serial.ReadTimeout.ToString();
                            break;
                        case "WRITETIMEOUT":
                            element.InnerText = Serial.WriteTimeout.ToString();
                            break;
                        case "DATAMODE":
                            element.InnerText = Serial.DataMode;
                            break;
                    }
                }
                // The whole document is loaded and saved again on every control change.
                doc.Save(appPath + "\\" + SerialSettingsFile);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "XML Writing", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
        }

        //lendo o Arquivo XML de Settings(CONFIGURAÇÕES)--
        public Serial_Settings Read_Settings_File()
        {
            // Starts with null strings and zero numbers; a missing element, or any element after
            // an exception, leaves its field at that value, and the partly filled struct is still
            // returned.
            Serial_Settings Serial = new Serial_Settings();

            try
            {
                //SE O ARQUIVO NÃO EXISTIR, RECRIA ELE--
                if (!File.Exists(appPath + "\\" + SerialSettingsFile))
                {
                    Create_Settings_File();
                }
                //FAZ A LEITURA DOS ARQUIVOS DE CONFIGURAÇÃO--
                XmlDocument doc = new XmlDocument();
                doc.XmlResolver = null;
                //CARREGA O ARQUIVO DE CONFIGURAÇÃO--
                doc.Load(appPath + "\\" + SerialSettingsFile);
                //PEGA O ROOT--
                XmlNode root = doc.DocumentElement;
                //loop nos filhos do ROOT--
                foreach (XmlElement element in root)
                {
                    //verifica em qual das chaves o loop esta--
                    switch (element.Name)
                    {
                        case "NAME":
                            Serial.Name = element.InnerText;
                            break;
                        case "BAUDRATE":
                            // Convert.ToInt32 throws on text that is not a number; the catch then
                            // shows the error and the loop stops, so later elements stay unread.
                            Serial.Baudrate = Convert.ToInt32(element.InnerText);
                            break;
                        case "DATABITS":
                            Serial.DataBits = Convert.ToInt32(element.InnerText);
                            break;
                        case "STOPBITS":
                            Serial.StopBits = element.InnerText;
                            break;
                        case "PARITY":
                            Serial.Parity = element.InnerText;
                            break;
                        case "HANDSHAKING":
                            Serial.Handshaking = element.InnerText;
                            break;
                        case "DTR":
                            Serial.DTR_Enable = element.InnerText;
                            break;
                        case "RTS":
                            Serial.RTS_Enable = element.InnerText;
                            break;
                        case "READTIMEOUT":
                            Serial.ReadTimeout = Convert.ToInt32(element.InnerText);
                            break;
                        case "WRITETIMEOUT":
                            Serial.WriteTimeout = Convert.ToInt32(element.InnerText);
                            break;
                        case "DATAMODE":
                            Serial.DataMode = element.InnerText;
                            break;
                    }
                }

                // Saves the unchanged document back, so the file is rewritten in the layout
                // XmlDocument produces.
                doc.Save(appPath + "\\" + SerialSettingsFile);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "XML Reading", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }

            // Returned even after an error, so the caller cannot tell a full read from a partial
            // one.
            return Serial;
        }

        public void Reload_Serial_Configs(Serial_Settings Serial)
        {
            // Applies a settings struct straight to the port without updating the controls, which
            // keep their previous values; there is no try/catch, so exceptions such as a rename on
            // an open port reach the caller.
            SerialPort_t.PortName = Serial.Name;
            SerialPort_t.BaudRate = Serial.Baudrate;
            SerialPort_t.DataBits = Serial.DataBits;
            // Accepts both "1.5" and "1,5"; any unrecognised text sets StopBits.None.
            if (Serial.StopBits == "1")
            {
                SerialPort_t.StopBits = System.IO.Ports.StopBits.One;
            }
            else if (Serial.StopBits == "1.5" || Serial.StopBits == "1,5")
            {
                SerialPort_t.StopBits = System.IO.Ports.StopBits.OnePointFive;
            }
            else if (Serial.StopBits == "2")
            {
                SerialPort_t.StopBits = System.IO.Ports.StopBits.Two;
            } 
            else
            {
                SerialPort_t.StopBits = System.IO.Ports.StopBits.None;
            }
            // Compared after ToUpper, so case is ignored, which requires Parity, Handshaking and
            // DataMode to be non-null; unrecognised parity text leaves the port's previous parity
            // in place.
            if (Serial.Parity.ToUpper() == "NONE")
            {
                SerialPort_t.Parity = System.IO.Ports.Parity.None;
            }
            else if (Serial.Parity.ToUpper() == "ODD")
            {
                SerialPort_t.Parity = System.IO.Ports.Parity.Odd;
            }
            else if (Serial.Parity.ToUpper() == "EVEN")
            {
                SerialPort_t.Parity = System.IO.Ports.Parity.Even;
            }
            else if (Serial.Parity.ToUpper() == "SPACE")
            {
                SerialPort_t.Parity = System.IO.Ports.Parity.Space;
            }
            else if (Serial.Parity.ToUpper() == "MARK")
            {
                SerialPort_t.Parity = System.IO.Ports.Parity.Mark;
            }
            //FLOW CONTROL
            if (Serial.Handshaking.ToUpper() == "NONE")
            {
                // Matches the same captions the handshaking combo offers, ignoring case; unknown
                // text leaves the previous handshake.
                SerialPort_t.Handshake = Handshake.None;
            }
            else if (Serial.Handshaking.ToUpper() == "XON/XOFF")
            {
                SerialPort_t.Handshake = Handshake.XOnXOff;
            }
            else if (Serial.Handshaking.ToUpper() == "RTS XON/XOFF")
            {
                SerialPort_t.Handshake = Handshake.RequestToSendXOnXOff;
            }
            else if (Serial.Handshaking.ToUpper() == "RTS")
            {
                SerialPort_t.Handshake = Handshake.RequestToSend;
            }

            SerialPort_t.ReadTimeout = Serial.ReadTimeout;
            SerialPort_t.WriteTimeout = Serial.WriteTimeout;
            //DATA MODE BITS
            if (Serial.DataMode.ToUpper() == "ASCII")
            {
                // The upper-cased captions match the radio button texts, including "BIG ENDIAN
                // UNICODE"; unknown text keeps the previous encoding.
                SerialPort_t.Encoding = Encoding.ASCII;
            }
            else if (Serial.DataMode.ToUpper() == "UTF32")
            {
                SerialPort_t.Encoding = Encoding.UTF32;
            }
            else if (Serial.DataMode.ToUpper() == "UTF8")
            {
                SerialPort_t.Encoding = Encoding.UTF8;
            }
            else if (Serial.DataMode.ToUpper() == "UTF7")
            {
                SerialPort_t.Encoding = Encoding.UTF7;
            }
            else if (Serial.DataMode.ToUpper() == "UNICODE")
            {
                SerialPort_t.Encoding = Encoding.Unicode;
            }
            else if (Serial.DataMode.ToUpper() == "DEFAULT")
            {
                SerialPort_t.Encoding = Encoding.Default;
            }
            else if (Serial.DataMode.ToUpper() == "BIG ENDIAN UNICODE")
            {
                SerialPort_t.Encoding = Encoding.BigEndianUnicode;
            }
            if (Serial.DTR_Enable == "ENABLE")
            {
                SerialPort_t.DtrEnable = true;
            }
            else
            {
                SerialPort_t.DtrEnable = false;
            }
            if (Serial.RTS_Enable == "ENABLE")
            {
                SerialPort_t.RtsEnable = true;
            }
            else
            {
                SerialPort_t.RtsEnable = false;
            }
            // Replaces the in-memory settings so that later handler writes and btn_Save store this
            // struct rather than the old one.
            Serial_Sett = Serial;
        }

        private void btn_Save_Click(object sender, EventArgs e)
        {
            // Writes the current struct again; because every change already saves, this mainly
            // recreates the file if it was deleted or edited outside the program.
            Write_Settings_file(Serial_Sett);
        }

        private void chkDSR_CheckedChanged(object sender, EventArgs e)
        {

        }

        private void chkCTS_CheckedChanged(object sender, EventArgs e)
        {

        }

        public Boolean IsOpen()
        {
            // Reports the port's live state, including opens made through Open.
            return SerialPort_t.IsOpen;
        }
        /// <summary>
        /// Empties the receive buffer by reading it and throwing the text away; does nothing while
        /// the port is closed.
        /// </summary>
        public void ClearInBuffer()
        {
            //asegurarnos que el puerto esta abierto
            if (SerialPort_t.IsOpen == true)
            {
                //limpiar cualquier dato que pueda estar en el buffer
                SerialPort_t.ReadExisting();
            }
        }
    }
}

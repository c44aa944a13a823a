/*
 * Runs a two-step current-output calibration of a transmitter over the device command link, plus a
 * separate reference-voltage calibration. The Start button sends the enter-calibration command and
 * enables the increment, decrement and save buttons. Each save stores the current step, moving
 * from the 4 mA point to the 20 mA point and then disabling the adjust buttons, while Close sends
 * the exit command. Every exchange goes through Functions: Get_Command_Info fills the shared
 * command field, and Send_Command_to_Device returns the reply, where a zero first byte counts as
 * failure. The reference-voltage path depends on the model passed to the constructor.
 */
using System;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using Microsoft.Win32;
using System.IO.Ports;
using System.Text;
using System.Windows.Threading;
using System.Windows.Media;
using static TELLARIX.ExtensionMethods;

namespace THT202
{
    public partial class Calibration : System.Windows.Controls.UserControl
    {
        /// <summary>
        /// Selects which output point the adjust and save commands act on; the 4 mA point is always
        /// worked first, and only a successful save moves on to 20 mA.
        /// </summary>
        private enum PWM_UNDER_CALIBRATION
        {
            PWM_4MA = 0,
            PWM_20MA
        }

        /// <summary>
        /// Current step, set to PWM_4MA by the constructor and by each successful start, and
        /// advanced only by a successful 4 mA save.
        /// </summary>
        private PWM_UNDER_CALIBRATION Calibrating_PWM;
        /// <summary>
        /// True from a successful CALIB_ENTER until a successful CALIB_EXIT; while it is false,
        /// Button_Close_Click sends nothing.
        /// </summary>
        private bool Calibration_Running;
        private Device_Models Transmitter_Model;

        /// <summary>
        /// Shared by every handler and overwritten before each send, so it describes only the most
        /// recent command; Calibrate_VRef_TDU121X replaces its Command_bytes with a frame it builds
        /// itself.
        /// </summary>
        THT202_Functions.Command_struct command = new THT202_Functions.Command_struct();

        THT202_Functions Functions = new THT202_Functions ();

        /// <summary>
        /// Only its ProgressChanged event is hooked up here; the adjust handlers call
        /// ReportProgress on the UI thread to raise it.
        /// </summary>
        BackgroundWorker background = new BackgroundWorker();

        /// <summary>
        /// Model is kept for the reference-voltage path; the adjust, save and close buttons stay
        /// disabled, and the progress bar and step label stay hidden, until a start succeeds.
        /// </summary>
        public Calibration(Device_Models Model)
        {
            InitializeComponent();

            Calibrating_PWM = PWM_UNDER_CALIBRATION.PWM_4MA;

            Transmitter_Model = Model;

            // Inicializar botões
            btn_PWM_Decrement.IsEnabled = false;
            btn_PWM_Increment.IsEnabled = false;
            btn_Save.IsEnabled = false;
            btn_close.IsEnabled = false;

            // Inicializar tradução
            btn_restart.Content = Functions.Get_Translation_Phrase("START");
            btn_close.Content = Functions.Get_Translation_Phrase("CLOSE");
            btn_PWM_Increment.Content = Functions.Get_Translation_Phrase("INCREMENT");
            btn_PWM_Decrement.Content = Functions.Get_Translation_Phrase("DECREMENT");
            btn_Save.Content = Functions.Get_Translation_Phrase("SAVE");
            grpBox_Adjust.Header = Functions.Get_Translation_Phrase("ADJUST_CURRENT");
            grpBox_Commands.Header = Functions.Get_Translation_Phrase("COMMANDS");
            chk_continuos.Content = Functions.Get_Translation_Phrase("CONTINUOS");

            // Iniciar estado das barras de progrso e etiqueta da calibração
            lst_Messages.Margin = new Thickness(0, 105, 0, 0);
            pgrBar_Steps.Visibility = System.Windows.Visibility.Hidden;
            pgrBar_Steps.Maximum = 100;
            pgrBar_Steps.Minimum = 0;
            lbl_state.Visibility = System.Windows.Visibility.Hidden;      

            // ReportProgress throws unless WorkerReportsProgress is true, so this must be set
            // before any adjust click can call it.
            background.WorkerSupportsCancellation = true;
            background.WorkerReportsProgress = true;
            background.ProgressChanged += background_ProgressChanged;

            // For THU1102 the label shows fixed text because that model's value is read back from
            // the device; every other model uses the value typed into txtCalVRef.
            if (Transmitter_Model == Device_Models.THU1102)
            {
                lbl_VRef.Content = "1024mV @ PT100";
            }
            else
            {
                lbl_VRef.Content = "Enter the VRef mV";
            }
        }

        /// <summary>
        /// Calls the Refresh extension from TELLARIX.ExtensionMethods on this control each time an
        /// adjust handler reports progress.
        /// </summary>
        void background_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            this.Refresh();
        }

        private void btn_PWM_Increment_Click(object sender, RoutedEventArgs e)
        {
            // Repeats the increment while the check box stays checked. A communication error or
            // a failed reply clears the box in PWM_Increment, which ends the loop.
            do
            {
                PWM_Increment();

                // ReportProgress is skipped while the worker is busy; otherwise it raises
                // ProgressChanged, which calls Refresh.
                if (!background.IsBusy)
                {
                    background.ReportProgress(0);
                }

                // Lets pending input run, so the check box can be unchecked during the loop.
                Process_Pending_Input();

            } while (chk_continuos.IsChecked == true);
        }

        /// <summary>
        /// Pushes a nested dispatcher frame that ends once a Background-priority callback runs.
        /// Input and rendering have higher priority than Background, so queued clicks and redraws
        /// are handled first. Without this, the continuous loop would hold the UI thread and the
        /// check box could never be cleared.
        /// </summary>
        private void Process_Pending_Input()
        {
            DispatcherFrame frame = new DispatcherFrame();
            Dispatcher.BeginInvoke(DispatcherPriority.Background, new Action(() => frame.Continue = false));
            Dispatcher.PushFrame(frame);
        }

        /// <summary>
        /// Sends the increment for the current step and puts the result at the top of the message
        /// list. On success, reply bytes 3 and 4 form a value with the high byte first: 0x01 and
        /// 0x2C give 300. A zero first byte or any exception clears the continuous box, so the
        /// click loop stops after this pass.
        /// </summary>
        private void PWM_Increment()
        {
            try
            {
                if (Calibrating_PWM == PWM_UNDER_CALIBRATION.PWM_4MA)
                {
                    command = Functions.Get_Command_Info(THT202_Functions.Command_Names.INCREMENT_PWM4MA);
                }
                else
                {
                    command = Functions.Get_Command_Info(THT202_Functions.Command_Names.INCREMENT_PWM20MA);
                }

                byte[] Data_received;

                Data_received = Functions.Send_Command_to_Device(command);

                // The reply is indexed without a length check; a short reply throws
                // IndexOutOfRangeException, which the catch below handles like any other
                // communication error.
                if (Data_received[0] != 0)
                {
                    int PWM = Data_received[3] << 8 | Data_received[4];
                    lst_Messages.Items.Insert(0, (Functions.Get_Translation_Phrase("CURRENT_INCREMENTED") + " " + PWM.ToString()));
                }
                else
                {
                    ListBoxItem item = new ListBoxItem();
                    chk_continuos.IsChecked = false;
                    item.Content = Functions.Get_Translation_Phrase("CURRENT_NOT_INCREMENTED");
                    item.Foreground = new SolidColorBrush(Colors.Red);
                    lst_Messages.Items.Insert(0, item);
                    return;
                }
            }
            catch
            {
                chk_continuos.IsChecked = false;
                ListBoxItem item = new ListBoxItem();
                item.Content = Functions.Get_Translation_Phrase("COMUNICATION_ERROR");
                item.Foreground = new SolidColorBrush(Colors.Red);
                lst_Messages.Items.Insert(0, item);
            }
            
        }

        /// <summary>
        /// Single step only: unlike the increment handler, it does not repeat while the continuous
        /// box is checked.
        /// </summary>
        private void btn_PWM_Decrement_Click(object sender, RoutedEventArgs e)
        {
            PWM_Decrement();

            if (!background.IsBusy)
            {
                background.ReportProgress(0);
            }
        }

        /// <summary>
        /// Same exchange as PWM_Increment but with the decrement commands. Here a zero first byte
        /// logs the failure and leaves the continuous box as it is; only an exception clears it.
        /// </summary>
        private void PWM_Decrement()
        {
            try
            {
                if (Calibrating_PWM == PWM_UNDER_CALIBRATION.PWM_4MA)
                {
                    command = Functions.Get_Command_Info(THT202_Functions.Command_Names.DECREMENT_PWM4MA);
                }
                else
                {
                    command = Functions.Get_Command_Info(THT202_Functions.Command_Names.DECREMENT_PWM20MA);
                }

                byte[] Data_received;

                Data_received = Functions.Send_Command_to_Device(command);

                if (Data_received[0] != 0)
                {
                    int PWM = Data_received[3] << 8 | Data_received[4];
                    lst_Messages.Items.Insert(0, (Functions.Get_Translation_Phrase("CURRENT_DECREMENTED") + " " + PWM.ToString()));
                }
                else
                {
                    ListBoxItem item = new ListBoxItem();
                    item.Content = Functions.Get_Translation_Phrase("CURRENT_NOT_DECREMENTED");
                    item.Foreground = new SolidColorBrush(Colors.Red);
                    lst_Messages.Items.Insert(0, item);
                    return;
                }
            }
            catch
            {
                chk_continuos.IsChecked = false;
                ListBoxItem item = new ListBoxItem();
                item.Content = Functions.Get_Translation_Phrase("COMUNICATION_ERROR");
                item.Foreground = new SolidColorBrush(Colors.Red);
                lst_Messages.Items.Insert(0, item);
            }  
        }

        /// <summary>
        /// Also serves as restart: each success goes back to the 4 mA step with progress 0, even
        /// after a save, so a calibration that is partly done starts over.
        /// </summary>
        private void btn_restart_Click(object sender, RoutedEventArgs e)
        {
            command = Functions.Get_Command_Info(THT202_Functions.Command_Names.CALIB_ENTER);

            byte[] Data_received = Functions.Send_Command_to_Device (command);

            if (Data_received[0] != 0)
            {
                lst_Messages.Items.Insert(0, Functions.Get_Translation_Phrase("CALIB_STARTED"));

                Calibrating_PWM = PWM_UNDER_CALIBRATION.PWM_4MA;
                btn_PWM_Decrement.IsEnabled = true;
                btn_PWM_Increment.IsEnabled = true;
                btn_Save.IsEnabled = true;
                // After the first success the caption reads RESTART and keeps that text.
                btn_restart.Content = Functions.Get_Translation_Phrase("RESTART");
                Calibration_Running = true;
                btn_close.IsEnabled = true;

                // Para aumentar a lista de mensagens
                lst_Messages.Margin = new Thickness(0, 150, 0, 0);

                // Iniciar barra de progresso e mensagem
                lbl_state.Content = Functions.Get_Translation_Phrase("CALIB_STEP_1");
                lbl_state.Visibility = Visibility.Visible;
                pgrBar_Steps.Visibility = Visibility.Visible;
                // Progress is 0 at the 4 mA step, 50 after its save and 100 after the 20 mA save.
                pgrBar_Steps.Value = 0;
            }
            else
            {
                ListBoxItem item = new ListBoxItem();
                item.Content = Functions.Get_Translation_Phrase("CALIB_NOT_STARTED");
                item.Foreground = new SolidColorBrush(Colors.Red);
                lst_Messages.Items.Insert(0, item);
            }          
        }

        /// <summary>
        /// Saves the step in progress. A save at 4 mA moves to 20 mA and sets the bar to 50; a save
        /// at 20 mA disables the adjust and save buttons and sets it to 100, which leaves only
        /// restart and close. On failure the step does not change, so the user can adjust and save
        /// again.
        /// </summary>
        private void btn_Save_Click(object sender, RoutedEventArgs e)
        {
            if (Calibrating_PWM == PWM_UNDER_CALIBRATION.PWM_4MA)
            {
                command = Functions.Get_Command_Info (THT202_Functions.Command_Names.SAVE_CALIB_4MA);
            }
            else
            {
                command = Functions.Get_Command_Info (THT202_Functions.Command_Names.SAVE_CALIB_20MA);
            }

            byte[] Data_received = Functions.Send_Command_to_Device(command);

            if (Data_received[0] != 0)
            {
                lst_Messages.Items.Insert(0, Functions.Get_Translation_Phrase("CALIB_SAVED"));

                if (Calibrating_PWM == PWM_UNDER_CALIBRATION.PWM_4MA)
                {
                    Calibrating_PWM = PWM_UNDER_CALIBRATION.PWM_20MA;

                    // Para a barra de progresso para 50%
                    lbl_state.Content = Functions.Get_Translation_Phrase("CALIB_STEP_2");
                    pgrBar_Steps.Value = 50;
                }
                else
                {
                    btn_PWM_Decrement.IsEnabled = false;
                    btn_PWM_Increment.IsEnabled = false;
                    btn_Save.IsEnabled = false;

                    // Para a barra de progresso para 100%
                    pgrBar_Steps.Value = 100;
                    lbl_state.Content = Functions.Get_Translation_Phrase("CALIB_ENDED");
                }
            }
            else
            {
                ListBoxItem item = new ListBoxItem();
                item.Content = Functions.Get_Translation_Phrase("CALIB_NOT_SAVED");
                item.Foreground = new SolidColorBrush(Colors.Red);
                lst_Messages.Items.Insert(0, item);
            }
        }

        private void btn_close_Click(object sender, RoutedEventArgs e)
        {
            Button_Close_Click();
        }

        private void Button_Close_Click()
        {
            // Nothing is sent unless a start succeeded and no exit has succeeded since.
            if (Calibration_Running == false) return;

            command = Functions.Get_Command_Info(THT202_Functions.Command_Names.CALIB_EXIT);

            byte[] Data_received = Functions.Send_Command_to_Device(command);

            // On success only the running flag and the buttons are reset; the progress bar, the
            // step label and Calibrating_PWM keep their values until the next start.
            if (Data_received[0] != 0)
            {
                lst_Messages.Items.Insert(0, Functions.Get_Translation_Phrase("CALIB_ENDED"));

                // Quando a calibração termina coloca tudo nos valores iniciais
                Calibration_Running = false;
                btn_close.IsEnabled = false;
                btn_Save.IsEnabled = btn_PWM_Decrement.IsEnabled = btn_PWM_Increment.IsEnabled = false;
            }
            else
            {
                ListBoxItem item = new ListBoxItem();
                item.Content = Functions.Get_Translation_Phrase("CALIB_NOT_ENDED");
                item.Foreground = new SolidColorBrush(Colors.Red);
                lst_Messages.Items.Insert(0, item);
            }

        }

        /// <summary>
        /// Chooses by the model given to the constructor: THU1102 reads its reference from the
        /// device, and every other model writes the typed value.
        /// </summary>
        private void btnCalVRef_Click(object sender, RoutedEventArgs e)
        {
            if (Transmitter_Model == Device_Models.THU1102)
            {
                Calibrate_VRef_THU1102();
            }
            else
            {
                Calibrate_VRef_TDU121X();
            }
        }

        /// <summary>
        /// Enters configuration mode, then sends a six-byte frame: the two WRITE_VOLTAGE_REF
        /// command bytes, a fixed 0x02, the millivolt value with the high byte first, and a
        /// checksum. Every failure shows a message box and returns without sending anything
        /// further.
        /// </summary>
        private void Calibrate_VRef_TDU121X()
        {
            byte[] Data_received;
            byte[] Data_to_send = new byte[6] { 0, 0, 0, 0, 0, 0 };
            UInt16 VRef_mv = 0;
            byte[] BytesRef = new byte[2];
            int soma = 0;

            // colocar o transmissor em modo de configuração
            command = Functions.Get_Command_Info(THT202_Functions.Command_Names.CONFIG_ENTER);
            // A zero first byte means configuration mode was not entered, so the method stops
            // before the reference frame is built.
            Data_received = Functions.Send_Command_to_Device(command);

            // Verificar se foi coloc4ado no modo de configuração
            if (Data_received[0] == 0)
            {
                // Mensagem a dizer que o comando n foi recebido
                MessageBoxResult msg = MessageBox.Show("Comando de entrada em configuração não recebido. Resposta não recebida", "Entrar em configuração", MessageBoxButton.OK, MessageBoxImage.Asterisk);
                return;
            }

            // Enviar a tensão de referência
            command = Functions.Get_Command_Info(THT202_Functions.Command_Names.WRITE_VOLTAGE_REF);

            Data_to_send[0] = command.Command_bytes[0];
            Data_to_send[1] = command.Command_bytes[1];
            Data_to_send[2] = 0x02;

           
            try
            {
                // Convert.ToUInt16 throws for empty, non-numeric or negative text and for values
                // above 65535; the catch reports this before anything is sent.
                VRef_mv = Convert.ToUInt16(txtCalVRef.Text);
                // BitConverter follows machine byte order. On a little-endian machine 1024 gives
                // {0x00, 0x04}, so byte 3 becomes 0x04 and byte 4 becomes 0x00, high byte first.
                BytesRef = BitConverter.GetBytes(VRef_mv);

                // Pôr o primeiro byte em primeiro
                Data_to_send[4] = BytesRef[0];
                Data_to_send[3] = BytesRef[1];

                // Calcular o checksum
                for (uint i = 0; i < Data_to_send.Length-1; i++)
                {
                    // Sums bytes 0 to 4 modulo 256. Before each add soma is at most 255, so one
                    // subtraction keeps it in range: a running 250 plus 0x10 gives 266, which
                    // becomes 10.
                    soma += Data_to_send[i];

                    if (soma > 255) soma -= 256;
                }

                Data_to_send[5] = Convert.ToByte (soma);

                // command goes to the send below carrying this built frame in place of the
                // looked-up bytes.
                command.Command_bytes = Data_to_send;
            }
            catch
            {
                // Mensagem a dizer que a tensão não é válida
                MessageBoxResult msg = MessageBox.Show("Ocorreu um erro na conversão da tensão de referência.\r Verifique se o valor é positivo, inteiro e representa a tensão de referência em mV.", "Tensão de referência", MessageBoxButton.OK, MessageBoxImage.Asterisk);
                return;
            }

            
            // Enviar o comando
            Data_received = Functions.Send_Command_to_Device (command);

            // Verificar se foi calibrado
            if (Data_received[0] != 0)
            { 
                // Verificar se recebeu o comando correcto
                if (Data_received[1] == 0xFF)
                {
                    // Mensagem a dizer que calibrou
                    txtCalVRef.Text = "Saved";
                }
                else
                {
                    // Mensagem a dizer que o comando n foi recebido
                    MessageBoxResult msg = MessageBox.Show("Calibração da tensão de referência não efectuada.\r Comando recebido é diferente do espectável.", "Tensão referência", MessageBoxButton.OK, MessageBoxImage.Asterisk);
                    return;
                }
            }
            else
            {
                // Mensagem a dizer que o comando n foi recebido
                MessageBoxResult msg = MessageBox.Show("Calibração da tensão de referência não efectuada.\r Resposta não recebida", "Tensão referência", MessageBoxButton.OK, MessageBoxImage.Asterisk);
                return;
            }

        }

        /// <summary>
        /// Enters configuration mode, then sends CALIB_VOLTAGE_REF. The reply counts only if its
        /// byte 1 matches byte 1 of the command. Bytes 3 and 4 are read high byte first, so 0x04
        /// and 0x00 show as 1024 in txtCalVRef.
        /// </summary>
        private void Calibrate_VRef_THU1102()
        {
            byte[] Data_received;

            // colocar o transmissor em modo de configuração
            command = Functions.Get_Command_Info(THT202_Functions.Command_Names.CONFIG_ENTER);
            Data_received = Functions.Send_Command_to_Device(command);

            // Verificar se foi coloc4ado no modo de configuração
            if (Data_received[0] == 0)
            {
                // Mensagem a dizer que o comando n foi recebido
                MessageBoxResult msg = MessageBox.Show("Comando de entrada em configuração não recebido. Resposta não recebida", "Entrar em configuração", MessageBoxButton.OK, MessageBoxImage.Asterisk);
                return;
            }

            // Enviar o comando de calibração de tensão de referência
            command = Functions.Get_Command_Info(THT202_Functions.Command_Names.CALIB_VOLTAGE_REF);
            Data_received = Functions.Send_Command_to_Device(command);

            // Verificar se foi calibrado
            if (Data_received[0] != 0)
            {
                // Verificar se recebeu o comando correcto
                if (Data_received[1] == command.Command_bytes[1])
                {
                    // Transformar a tensão de referência em decimal e mostrar
                    UInt16 Value = Data_received[3];
                    Value <<= 8;
                    Value |= Data_received[4];
                    txtCalVRef.Text = Value.ToString();
                }
                else
                {
                    // Mensagem a dizer que o comando n foi recebido
                    MessageBoxResult msg = MessageBox.Show("Calibração da tensão de referência não efectuada.\r Comando recebido é diferente do espectável.", "Tensão referência", MessageBoxButton.OK, MessageBoxImage.Asterisk);
                    return;
                }
            }
            else
            {
                // Mensagem a dizer que o comando n foi recebido
                MessageBoxResult msg = MessageBox.Show("Calibração da tensão de referência não efectuada.\r Resposta não recebida", "Tensão referência", MessageBoxButton.OK, MessageBoxImage.Asterisk);
                return;
            }
        }
    }
}

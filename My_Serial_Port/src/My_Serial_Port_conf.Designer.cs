namespace My_Serial_Port
{
    partial class My_Serial_Port_conf
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.cmbBox_SerialPortName = new System.Windows.Forms.ComboBox();
            this.grpBox_SerialPortConf = new System.Windows.Forms.GroupBox();
            this.lbl_Handshaking = new System.Windows.Forms.Label();
            this.cmbBox_Handshaking = new System.Windows.Forms.ComboBox();
            this.label1 = new System.Windows.Forms.Label();
            this.cmbBox_StopBits = new System.Windows.Forms.ComboBox();
            this.cmbBox_Parity = new System.Windows.Forms.ComboBox();
            this.lbl_Parity = new System.Windows.Forms.Label();
            this.lbl_DataBits = new System.Windows.Forms.Label();
            this.cmbBox_DataBits = new System.Windows.Forms.ComboBox();
            this.lbl_BaudRate = new System.Windows.Forms.Label();
            this.cmbBox_BaudRate = new System.Windows.Forms.ComboBox();
            this.lbl_SerialPortName = new System.Windows.Forms.Label();
            this.grpBox_LineSignals = new System.Windows.Forms.GroupBox();
            this.chkRTS = new System.Windows.Forms.CheckBox();
            this.chkCD = new System.Windows.Forms.CheckBox();
            this.chkDSR = new System.Windows.Forms.CheckBox();
            this.chkCTS = new System.Windows.Forms.CheckBox();
            this.chkDTR = new System.Windows.Forms.CheckBox();
            this.grpBox_DataMode = new System.Windows.Forms.GroupBox();
            this.rbtn_BigEndianUnicode = new System.Windows.Forms.RadioButton();
            this.rbtn_UTF8 = new System.Windows.Forms.RadioButton();
            this.rbtn_UTF7 = new System.Windows.Forms.RadioButton();
            this.rbtn_UTF32 = new System.Windows.Forms.RadioButton();
            this.rbtn_Unicode = new System.Windows.Forms.RadioButton();
            this.rbtn_ASCII = new System.Windows.Forms.RadioButton();
            this.rbtn_Default = new System.Windows.Forms.RadioButton();
            this.lblReadTimout = new System.Windows.Forms.Label();
            this.lblWriteTimout = new System.Windows.Forms.Label();
            this.grpBox_Timout = new System.Windows.Forms.GroupBox();
            this.num_WriteTimout = new System.Windows.Forms.NumericUpDown();
            this.num_ReadTimout = new System.Windows.Forms.NumericUpDown();
            this.btn_Save = new System.Windows.Forms.Button();
            this.grpBox_SerialPortConf.SuspendLayout();
            this.grpBox_LineSignals.SuspendLayout();
            this.grpBox_DataMode.SuspendLayout();
            this.grpBox_Timout.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.num_WriteTimout)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.num_ReadTimout)).BeginInit();
            this.SuspendLayout();
            // 
            // cmbBox_SerialPortName
            // 
            this.cmbBox_SerialPortName.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbBox_SerialPortName.FormattingEnabled = true;
            this.cmbBox_SerialPortName.Location = new System.Drawing.Point(6, 44);
            this.cmbBox_SerialPortName.Name = "cmbBox_SerialPortName";
            this.cmbBox_SerialPortName.Size = new System.Drawing.Size(76, 21);
            this.cmbBox_SerialPortName.TabIndex = 1;
            this.cmbBox_SerialPortName.SelectedIndexChanged += new System.EventHandler(this.cmbBox_SerialPortName_SelectedIndexChanged);
            // 
            // grpBox_SerialPortConf
            // 
            this.grpBox_SerialPortConf.Controls.Add(this.lbl_Handshaking);
            this.grpBox_SerialPortConf.Controls.Add(this.cmbBox_Handshaking);
            this.grpBox_SerialPortConf.Controls.Add(this.label1);
            this.grpBox_SerialPortConf.Controls.Add(this.cmbBox_StopBits);
            this.grpBox_SerialPortConf.Controls.Add(this.cmbBox_Parity);
            this.grpBox_SerialPortConf.Controls.Add(this.lbl_Parity);
            this.grpBox_SerialPortConf.Controls.Add(this.lbl_DataBits);
            this.grpBox_SerialPortConf.Controls.Add(this.cmbBox_DataBits);
            this.grpBox_SerialPortConf.Controls.Add(this.lbl_BaudRate);
            this.grpBox_SerialPortConf.Controls.Add(this.cmbBox_BaudRate);
            this.grpBox_SerialPortConf.Controls.Add(this.lbl_SerialPortName);
            this.grpBox_SerialPortConf.Controls.Add(this.cmbBox_SerialPortName);
            this.grpBox_SerialPortConf.Location = new System.Drawing.Point(0, 0);
            this.grpBox_SerialPortConf.Name = "grpBox_SerialPortConf";
            this.grpBox_SerialPortConf.Size = new System.Drawing.Size(257, 129);
            this.grpBox_SerialPortConf.TabIndex = 2;
            this.grpBox_SerialPortConf.TabStop = false;
            this.grpBox_SerialPortConf.Text = "Serial Port Settings";
            // 
            // lbl_Handshaking
            // 
            this.lbl_Handshaking.AutoSize = true;
            this.lbl_Handshaking.Location = new System.Drawing.Point(169, 77);
            this.lbl_Handshaking.Name = "lbl_Handshaking";
            this.lbl_Handshaking.Size = new System.Drawing.Size(70, 13);
            this.lbl_Handshaking.TabIndex = 12;
            this.lbl_Handshaking.Text = "Handshaking";
            // 
            // cmbBox_Handshaking
            // 
            this.cmbBox_Handshaking.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbBox_Handshaking.FormattingEnabled = true;
            this.cmbBox_Handshaking.Location = new System.Drawing.Point(172, 96);
            this.cmbBox_Handshaking.Name = "cmbBox_Handshaking";
            this.cmbBox_Handshaking.Size = new System.Drawing.Size(76, 21);
            this.cmbBox_Handshaking.TabIndex = 11;
            this.cmbBox_Handshaking.SelectedIndexChanged += new System.EventHandler(this.cmbBox_Handshaking_SelectedIndexChanged);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(86, 77);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(49, 13);
            this.label1.TabIndex = 10;
            this.label1.Text = "Stop Bits";
            // 
            // cmbBox_StopBits
            // 
            this.cmbBox_StopBits.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbBox_StopBits.FormattingEnabled = true;
            this.cmbBox_StopBits.Location = new System.Drawing.Point(89, 96);
            this.cmbBox_StopBits.Name = "cmbBox_StopBits";
            this.cmbBox_StopBits.Size = new System.Drawing.Size(76, 21);
            this.cmbBox_StopBits.TabIndex = 9;
            this.cmbBox_StopBits.SelectedIndexChanged += new System.EventHandler(this.cmbBox_StopBits_SelectedIndexChanged);
            // 
            // cmbBox_Parity
            // 
            this.cmbBox_Parity.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbBox_Parity.FormattingEnabled = true;
            this.cmbBox_Parity.Location = new System.Drawing.Point(7, 96);
            this.cmbBox_Parity.Name = "cmbBox_Parity";
            this.cmbBox_Parity.Size = new System.Drawing.Size(76, 21);
            this.cmbBox_Parity.TabIndex = 8;
            this.cmbBox_Parity.SelectedIndexChanged += new System.EventHandler(this.cmbBox_Parity_SelectedIndexChanged);
            // 
            // lbl_Parity
            // 
            this.lbl_Parity.AutoSize = true;
            this.lbl_Parity.Location = new System.Drawing.Point(4, 77);
            this.lbl_Parity.Name = "lbl_Parity";
            this.lbl_Parity.Size = new System.Drawing.Size(33, 13);
            this.lbl_Parity.TabIndex = 7;
            this.lbl_Parity.Text = "Parity";
            // 
            // lbl_DataBits
            // 
            this.lbl_DataBits.AutoSize = true;
            this.lbl_DataBits.Location = new System.Drawing.Point(167, 25);
            this.lbl_DataBits.Name = "lbl_DataBits";
            this.lbl_DataBits.Size = new System.Drawing.Size(50, 13);
            this.lbl_DataBits.TabIndex = 6;
            this.lbl_DataBits.Text = "Data Bits";
            // 
            // cmbBox_DataBits
            // 
            this.cmbBox_DataBits.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbBox_DataBits.FormattingEnabled = true;
            this.cmbBox_DataBits.Location = new System.Drawing.Point(170, 44);
            this.cmbBox_DataBits.Name = "cmbBox_DataBits";
            this.cmbBox_DataBits.Size = new System.Drawing.Size(76, 21);
            this.cmbBox_DataBits.TabIndex = 5;
            this.cmbBox_DataBits.SelectedIndexChanged += new System.EventHandler(this.cmbBox_DataBits_SelectedIndexChanged);
            // 
            // lbl_BaudRate
            // 
            this.lbl_BaudRate.AutoSize = true;
            this.lbl_BaudRate.Location = new System.Drawing.Point(85, 25);
            this.lbl_BaudRate.Name = "lbl_BaudRate";
            this.lbl_BaudRate.Size = new System.Drawing.Size(58, 13);
            this.lbl_BaudRate.TabIndex = 4;
            this.lbl_BaudRate.Text = "Baud Rate";
            // 
            // cmbBox_BaudRate
            // 
            this.cmbBox_BaudRate.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbBox_BaudRate.FormattingEnabled = true;
            this.cmbBox_BaudRate.Location = new System.Drawing.Point(88, 44);
            this.cmbBox_BaudRate.Name = "cmbBox_BaudRate";
            this.cmbBox_BaudRate.Size = new System.Drawing.Size(76, 21);
            this.cmbBox_BaudRate.TabIndex = 3;
            this.cmbBox_BaudRate.SelectedIndexChanged += new System.EventHandler(this.cmbBox_BaudRate_SelectedIndexChanged);
            // 
            // lbl_SerialPortName
            // 
            this.lbl_SerialPortName.AutoSize = true;
            this.lbl_SerialPortName.Location = new System.Drawing.Point(7, 25);
            this.lbl_SerialPortName.Name = "lbl_SerialPortName";
            this.lbl_SerialPortName.Size = new System.Drawing.Size(55, 13);
            this.lbl_SerialPortName.TabIndex = 2;
            this.lbl_SerialPortName.Text = "Serial Port";
            // 
            // grpBox_LineSignals
            // 
            this.grpBox_LineSignals.Controls.Add(this.chkRTS);
            this.grpBox_LineSignals.Controls.Add(this.chkCD);
            this.grpBox_LineSignals.Controls.Add(this.chkDSR);
            this.grpBox_LineSignals.Controls.Add(this.chkCTS);
            this.grpBox_LineSignals.Controls.Add(this.chkDTR);
            this.grpBox_LineSignals.Location = new System.Drawing.Point(3, 132);
            this.grpBox_LineSignals.Name = "grpBox_LineSignals";
            this.grpBox_LineSignals.Size = new System.Drawing.Size(116, 119);
            this.grpBox_LineSignals.TabIndex = 13;
            this.grpBox_LineSignals.TabStop = false;
            this.grpBox_LineSignals.Text = "Line Signals";
            // 
            // chkRTS
            // 
            this.chkRTS.AutoSize = true;
            this.chkRTS.Location = new System.Drawing.Point(59, 20);
            this.chkRTS.Name = "chkRTS";
            this.chkRTS.Size = new System.Drawing.Size(48, 17);
            this.chkRTS.TabIndex = 6;
            this.chkRTS.Text = "RTS";
            this.chkRTS.UseVisualStyleBackColor = true;
            this.chkRTS.CheckedChanged += new System.EventHandler(this.chkRTS_CheckedChanged);
            // 
            // chkCD
            // 
            this.chkCD.AutoSize = true;
            this.chkCD.Enabled = false;
            this.chkCD.Location = new System.Drawing.Point(59, 43);
            this.chkCD.Name = "chkCD";
            this.chkCD.Size = new System.Drawing.Size(41, 17);
            this.chkCD.TabIndex = 9;
            this.chkCD.Text = "CD";
            this.chkCD.UseVisualStyleBackColor = true;
            // 
            // chkDSR
            // 
            this.chkDSR.AutoSize = true;
            this.chkDSR.Enabled = false;
            this.chkDSR.Location = new System.Drawing.Point(4, 43);
            this.chkDSR.Name = "chkDSR";
            this.chkDSR.Size = new System.Drawing.Size(49, 17);
            this.chkDSR.TabIndex = 8;
            this.chkDSR.Text = "DSR";
            this.chkDSR.UseVisualStyleBackColor = true;
            this.chkDSR.CheckedChanged += new System.EventHandler(this.chkDSR_CheckedChanged);
            // 
            // chkCTS
            // 
            this.chkCTS.AutoSize = true;
            this.chkCTS.Enabled = false;
            this.chkCTS.Location = new System.Drawing.Point(4, 66);
            this.chkCTS.Name = "chkCTS";
            this.chkCTS.Size = new System.Drawing.Size(47, 17);
            this.chkCTS.TabIndex = 7;
            this.chkCTS.Text = "CTS";
            this.chkCTS.UseVisualStyleBackColor = true;
            this.chkCTS.CheckedChanged += new System.EventHandler(this.chkCTS_CheckedChanged);
            // 
            // chkDTR
            // 
            this.chkDTR.AutoSize = true;
            this.chkDTR.Location = new System.Drawing.Point(4, 20);
            this.chkDTR.Name = "chkDTR";
            this.chkDTR.Size = new System.Drawing.Size(49, 17);
            this.chkDTR.TabIndex = 5;
            this.chkDTR.Text = "DTR";
            this.chkDTR.UseVisualStyleBackColor = true;
            this.chkDTR.CheckedChanged += new System.EventHandler(this.chkDTR_CheckedChanged);
            // 
            // grpBox_DataMode
            // 
            this.grpBox_DataMode.Controls.Add(this.rbtn_BigEndianUnicode);
            this.grpBox_DataMode.Controls.Add(this.rbtn_UTF8);
            this.grpBox_DataMode.Controls.Add(this.rbtn_UTF7);
            this.grpBox_DataMode.Controls.Add(this.rbtn_UTF32);
            this.grpBox_DataMode.Controls.Add(this.rbtn_Unicode);
            this.grpBox_DataMode.Controls.Add(this.rbtn_ASCII);
            this.grpBox_DataMode.Controls.Add(this.rbtn_Default);
            this.grpBox_DataMode.Location = new System.Drawing.Point(123, 132);
            this.grpBox_DataMode.Name = "grpBox_DataMode";
            this.grpBox_DataMode.Size = new System.Drawing.Size(134, 119);
            this.grpBox_DataMode.TabIndex = 14;
            this.grpBox_DataMode.TabStop = false;
            this.grpBox_DataMode.Text = "Data Mode";
            // 
            // rbtn_BigEndianUnicode
            // 
            this.rbtn_BigEndianUnicode.AutoSize = true;
            this.rbtn_BigEndianUnicode.Location = new System.Drawing.Point(7, 88);
            this.rbtn_BigEndianUnicode.Name = "rbtn_BigEndianUnicode";
            this.rbtn_BigEndianUnicode.Size = new System.Drawing.Size(119, 17);
            this.rbtn_BigEndianUnicode.TabIndex = 22;
            this.rbtn_BigEndianUnicode.TabStop = true;
            this.rbtn_BigEndianUnicode.Text = "Big Endian Unicode";
            this.rbtn_BigEndianUnicode.UseVisualStyleBackColor = true;
            this.rbtn_BigEndianUnicode.CheckedChanged += new System.EventHandler(this.rbtn_BigEndianUnicode_CheckedChanged);
            // 
            // rbtn_UTF8
            // 
            this.rbtn_UTF8.AutoSize = true;
            this.rbtn_UTF8.Location = new System.Drawing.Point(72, 65);
            this.rbtn_UTF8.Name = "rbtn_UTF8";
            this.rbtn_UTF8.Size = new System.Drawing.Size(52, 17);
            this.rbtn_UTF8.TabIndex = 21;
            this.rbtn_UTF8.TabStop = true;
            this.rbtn_UTF8.Text = "UTF8";
            this.rbtn_UTF8.UseVisualStyleBackColor = true;
            this.rbtn_UTF8.CheckedChanged += new System.EventHandler(this.rbtn_UTF8_CheckedChanged);
            // 
            // rbtn_UTF7
            // 
            this.rbtn_UTF7.AutoSize = true;
            this.rbtn_UTF7.Location = new System.Drawing.Point(7, 65);
            this.rbtn_UTF7.Name = "rbtn_UTF7";
            this.rbtn_UTF7.Size = new System.Drawing.Size(52, 17);
            this.rbtn_UTF7.TabIndex = 20;
            this.rbtn_UTF7.TabStop = true;
            this.rbtn_UTF7.Text = "UTF7";
            this.rbtn_UTF7.UseVisualStyleBackColor = true;
            this.rbtn_UTF7.CheckedChanged += new System.EventHandler(this.rbtn_UTF7_CheckedChanged);
            // 
            // rbtn_UTF32
            // 
            this.rbtn_UTF32.AutoSize = true;
            this.rbtn_UTF32.Location = new System.Drawing.Point(72, 42);
            this.rbtn_UTF32.Name = "rbtn_UTF32";
            this.rbtn_UTF32.Size = new System.Drawing.Size(58, 17);
            this.rbtn_UTF32.TabIndex = 19;
            this.rbtn_UTF32.TabStop = true;
            this.rbtn_UTF32.Text = "UTF32";
            this.rbtn_UTF32.UseVisualStyleBackColor = true;
            this.rbtn_UTF32.CheckedChanged += new System.EventHandler(this.rbtn_UTF32_CheckedChanged);
            // 
            // rbtn_Unicode
            // 
            this.rbtn_Unicode.AutoSize = true;
            this.rbtn_Unicode.Location = new System.Drawing.Point(7, 42);
            this.rbtn_Unicode.Name = "rbtn_Unicode";
            this.rbtn_Unicode.Size = new System.Drawing.Size(65, 17);
            this.rbtn_Unicode.TabIndex = 18;
            this.rbtn_Unicode.TabStop = true;
            this.rbtn_Unicode.Text = "Unicode";
            this.rbtn_Unicode.UseVisualStyleBackColor = true;
            this.rbtn_Unicode.CheckedChanged += new System.EventHandler(this.rbtn_Unicode_CheckedChanged);
            // 
            // rbtn_ASCII
            // 
            this.rbtn_ASCII.AutoSize = true;
            this.rbtn_ASCII.Location = new System.Drawing.Point(72, 19);
            this.rbtn_ASCII.Name = "rbtn_ASCII";
            this.rbtn_ASCII.Size = new System.Drawing.Size(52, 17);
            this.rbtn_ASCII.TabIndex = 17;
            this.rbtn_ASCII.TabStop = true;
            this.rbtn_ASCII.Text = "ASCII";
            this.rbtn_ASCII.UseVisualStyleBackColor = true;
            this.rbtn_ASCII.CheckedChanged += new System.EventHandler(this.rbtn_ASCII_CheckedChanged);
            // 
            // rbtn_Default
            // 
            this.rbtn_Default.AutoSize = true;
            this.rbtn_Default.Location = new System.Drawing.Point(7, 19);
            this.rbtn_Default.Name = "rbtn_Default";
            this.rbtn_Default.Size = new System.Drawing.Size(59, 17);
            this.rbtn_Default.TabIndex = 15;
            this.rbtn_Default.TabStop = true;
            this.rbtn_Default.Text = "Default";
            this.rbtn_Default.UseVisualStyleBackColor = true;
            this.rbtn_Default.CheckedChanged += new System.EventHandler(this.rbtn_Default_CheckedChanged);
            // 
            // lblReadTimout
            // 
            this.lblReadTimout.AutoSize = true;
            this.lblReadTimout.Location = new System.Drawing.Point(4, 25);
            this.lblReadTimout.Name = "lblReadTimout";
            this.lblReadTimout.Size = new System.Drawing.Size(90, 13);
            this.lblReadTimout.TabIndex = 13;
            this.lblReadTimout.Text = "Read Timout (ms)";
            // 
            // lblWriteTimout
            // 
            this.lblWriteTimout.AutoSize = true;
            this.lblWriteTimout.Location = new System.Drawing.Point(126, 25);
            this.lblWriteTimout.Name = "lblWriteTimout";
            this.lblWriteTimout.Size = new System.Drawing.Size(89, 13);
            this.lblWriteTimout.TabIndex = 15;
            this.lblWriteTimout.Text = "Write Timout (ms)";
            // 
            // grpBox_Timout
            // 
            this.grpBox_Timout.Controls.Add(this.num_WriteTimout);
            this.grpBox_Timout.Controls.Add(this.num_ReadTimout);
            this.grpBox_Timout.Controls.Add(this.lblWriteTimout);
            this.grpBox_Timout.Controls.Add(this.lblReadTimout);
            this.grpBox_Timout.Location = new System.Drawing.Point(3, 255);
            this.grpBox_Timout.Name = "grpBox_Timout";
            this.grpBox_Timout.Size = new System.Drawing.Size(254, 84);
            this.grpBox_Timout.TabIndex = 14;
            this.grpBox_Timout.TabStop = false;
            this.grpBox_Timout.Text = "Serial Port Timouts";
            // 
            // num_WriteTimout
            // 
            this.num_WriteTimout.Location = new System.Drawing.Point(129, 42);
            this.num_WriteTimout.Maximum = new decimal(new int[] {
            10000,
            0,
            0,
            0});
            this.num_WriteTimout.Name = "num_WriteTimout";
            this.num_WriteTimout.Size = new System.Drawing.Size(72, 20);
            this.num_WriteTimout.TabIndex = 17;
            this.num_WriteTimout.Value = new decimal(new int[] {
            1000,
            0,
            0,
            0});
            this.num_WriteTimout.ValueChanged += new System.EventHandler(this.num_WriteTimout_ValueChanged);
            // 
            // num_ReadTimout
            // 
            this.num_ReadTimout.Location = new System.Drawing.Point(7, 42);
            this.num_ReadTimout.Maximum = new decimal(new int[] {
            10000,
            0,
            0,
            0});
            this.num_ReadTimout.Name = "num_ReadTimout";
            this.num_ReadTimout.Size = new System.Drawing.Size(72, 20);
            this.num_ReadTimout.TabIndex = 16;
            this.num_ReadTimout.Value = new decimal(new int[] {
            1000,
            0,
            0,
            0});
            this.num_ReadTimout.ValueChanged += new System.EventHandler(this.num_ReadTimout_ValueChanged);
            // 
            // btn_Save
            // 
            this.btn_Save.Location = new System.Drawing.Point(3, 345);
            this.btn_Save.Name = "btn_Save";
            this.btn_Save.Size = new System.Drawing.Size(75, 23);
            this.btn_Save.TabIndex = 15;
            this.btn_Save.Text = "Save";
            this.btn_Save.UseVisualStyleBackColor = true;
            this.btn_Save.Click += new System.EventHandler(this.btn_Save_Click);
            // 
            // My_Serial_Port_conf
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.btn_Save);
            this.Controls.Add(this.grpBox_Timout);
            this.Controls.Add(this.grpBox_DataMode);
            this.Controls.Add(this.grpBox_LineSignals);
            this.Controls.Add(this.grpBox_SerialPortConf);
            this.Name = "My_Serial_Port_conf";
            this.Size = new System.Drawing.Size(261, 372);
            this.grpBox_SerialPortConf.ResumeLayout(false);
            this.grpBox_SerialPortConf.PerformLayout();
            this.grpBox_LineSignals.ResumeLayout(false);
            this.grpBox_LineSignals.PerformLayout();
            this.grpBox_DataMode.ResumeLayout(false);
            this.grpBox_DataMode.PerformLayout();
            this.grpBox_Timout.ResumeLayout(false);
            this.grpBox_Timout.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.num_WriteTimout)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.num_ReadTimout)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.ComboBox cmbBox_SerialPortName;
        private System.Windows.Forms.GroupBox grpBox_SerialPortConf;
        private System.Windows.Forms.ComboBox cmbBox_BaudRate;
        private System.Windows.Forms.Label lbl_SerialPortName;
        private System.Windows.Forms.Label lbl_DataBits;
        private System.Windows.Forms.ComboBox cmbBox_DataBits;
        private System.Windows.Forms.Label lbl_BaudRate;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.ComboBox cmbBox_StopBits;
        private System.Windows.Forms.ComboBox cmbBox_Parity;
        private System.Windows.Forms.Label lbl_Parity;
        private System.Windows.Forms.Label lbl_Handshaking;
        private System.Windows.Forms.ComboBox cmbBox_Handshaking;
        private System.Windows.Forms.GroupBox grpBox_LineSignals;
        private System.Windows.Forms.CheckBox chkRTS;
        private System.Windows.Forms.CheckBox chkCD;
        private System.Windows.Forms.CheckBox chkDSR;
        private System.Windows.Forms.CheckBox chkCTS;
        private System.Windows.Forms.CheckBox chkDTR;
        private System.Windows.Forms.GroupBox grpBox_DataMode;
        private System.Windows.Forms.RadioButton rbtn_ASCII;
        private System.Windows.Forms.RadioButton rbtn_Default;
        private System.Windows.Forms.RadioButton rbtn_BigEndianUnicode;
        private System.Windows.Forms.RadioButton rbtn_UTF8;
        private System.Windows.Forms.RadioButton rbtn_UTF7;
        private System.Windows.Forms.RadioButton rbtn_UTF32;
        private System.Windows.Forms.RadioButton rbtn_Unicode;
        private System.Windows.Forms.Label lblReadTimout;
        private System.Windows.Forms.Label lblWriteTimout;
        private System.Windows.Forms.GroupBox grpBox_Timout;
        private System.Windows.Forms.NumericUpDown num_WriteTimout;
        private System.Windows.Forms.NumericUpDown num_ReadTimout;
        private System.Windows.Forms.Button btn_Save;
    }
}

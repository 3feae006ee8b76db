using System;
using System.ComponentModel;
using System.Drawing;

namespace EngineInterfaceConfigNet
{
    partial class MainForm
    {
        /// <summary>
        /// Erforderliche Designervariable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Verwendete Ressourcen bereinigen.
        /// </summary>
        /// <param name="disposing">True, wenn verwaltete Ressourcen gelöscht werden sollen; andernfalls False.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Vom Windows Form-Designer generierter Code

        /// <summary>
        /// Erforderliche Methode für die Designerunterstützung.
        /// Der Inhalt der Methode darf nicht mit dem Code-Editor geändert werden.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MainForm));
            this.PortGroupBox = new System.Windows.Forms.GroupBox();
            this.PortName = new System.Windows.Forms.ComboBox();
            this.ConnectButton = new System.Windows.Forms.Button();
            this.groupBoxDeviceAdress = new System.Windows.Forms.GroupBox();
            this.comboBoxDeviceAddress = new System.Windows.Forms.ComboBox();
            this.buttonSelectDevice = new System.Windows.Forms.Button();
            this.textBoxTrimTabLeft = new System.Windows.Forms.TextBox();
            this.textBoxTrimTabRight = new System.Windows.Forms.TextBox();
            this.buttonCalibrate = new System.Windows.Forms.Button();
            this.textBoxCalibrate = new System.Windows.Forms.TextBox();
            this.timerTrimdataCheck = new System.Windows.Forms.Timer(this.components);
            this.timerCalibrationTimeout = new System.Windows.Forms.Timer(this.components);
            this.buttonReset = new System.Windows.Forms.Button();
            this.labelRudderAngle = new System.Windows.Forms.Label();
            this.labelTemperatur = new System.Windows.Forms.Label();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.buttonRFintervallWrite = new System.Windows.Forms.Button();
            this.buttonRFInstanceWrite = new System.Windows.Forms.Button();
            this.labelRFInstance = new System.Windows.Forms.Label();
            this.textBoxRFInstance = new System.Windows.Forms.TextBox();
            this.labelRFIntervall = new System.Windows.Forms.Label();
            this.textBoxRFIntervall = new System.Windows.Forms.TextBox();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.buttonTEMPenableWrite = new System.Windows.Forms.Button();
            this.buttonTEMPsouceWrite = new System.Windows.Forms.Button();
            this.lableTEMPsource = new System.Windows.Forms.Label();
            this.textBoxTEMPsource = new System.Windows.Forms.TextBox();
            this.buttonTEMPinstanceWrite = new System.Windows.Forms.Button();
            this.label1 = new System.Windows.Forms.Label();
            this.textBoxTEMPinstance = new System.Windows.Forms.TextBox();
            this.checkBoxTMPenable = new System.Windows.Forms.CheckBox();
            this.toolTipSource = new System.Windows.Forms.ToolTip(this.components);
            this.timerNMEA2k_DataCheck = new System.Windows.Forms.Timer(this.components);
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.pictureBox2 = new System.Windows.Forms.PictureBox();
            this.pictureBox3 = new System.Windows.Forms.PictureBox();
            this.pictureBox4 = new System.Windows.Forms.PictureBox();
            this.pictureBox5 = new System.Windows.Forms.PictureBox();
            this.pictureBox6 = new System.Windows.Forms.PictureBox();
            this.pictureBox7 = new System.Windows.Forms.PictureBox();
            this.pictureBox8 = new System.Windows.Forms.PictureBox();
            this.pictureBox9 = new System.Windows.Forms.PictureBox();
            this.pictureBox10 = new System.Windows.Forms.PictureBox();
            this.checkBoxRudderInvert = new System.Windows.Forms.CheckBox();
            this.buttonRFInvertWrite = new System.Windows.Forms.Button();
            this.aGaugeRudder = new System.Windows.Forms.AGauge();
            this.PortGroupBox.SuspendLayout();
            this.groupBoxDeviceAdress.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.groupBox2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox5)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox6)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox7)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox8)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox9)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox10)).BeginInit();
            this.SuspendLayout();
            // 
            // PortGroupBox
            // 
            this.PortGroupBox.Controls.Add(this.PortName);
            this.PortGroupBox.Controls.Add(this.ConnectButton);
            this.PortGroupBox.Location = new System.Drawing.Point(8, 6);
            this.PortGroupBox.Name = "PortGroupBox";
            this.PortGroupBox.Size = new System.Drawing.Size(460, 50);
            this.PortGroupBox.TabIndex = 0;
            this.PortGroupBox.TabStop = false;
            this.PortGroupBox.Text = "Port [Actisence NGT-1 oder kompatibles Gateway";
            // 
            // PortName
            // 
            this.PortName.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.PortName.FormattingEnabled = true;
            this.PortName.Location = new System.Drawing.Point(6, 17);
            this.PortName.Name = "PortName";
            this.PortName.Size = new System.Drawing.Size(350, 21);
            this.PortName.TabIndex = 1;
            // 
            // ConnectButton
            // 
            this.ConnectButton.Location = new System.Drawing.Point(364, 15);
            this.ConnectButton.Name = "ConnectButton";
            this.ConnectButton.Size = new System.Drawing.Size(90, 25);
            this.ConnectButton.TabIndex = 0;
            this.ConnectButton.Text = "Verbinden";
            this.ConnectButton.UseVisualStyleBackColor = true;
            this.ConnectButton.Click += new System.EventHandler(this.ConnectButton_Click);
            // 
            // groupBoxDeviceAdress
            // 
            this.groupBoxDeviceAdress.Controls.Add(this.comboBoxDeviceAddress);
            this.groupBoxDeviceAdress.Location = new System.Drawing.Point(8, 62);
            this.groupBoxDeviceAdress.Name = "groupBoxDeviceAdress";
            this.groupBoxDeviceAdress.Size = new System.Drawing.Size(460, 50);
            this.groupBoxDeviceAdress.TabIndex = 1;
            this.groupBoxDeviceAdress.TabStop = false;
            this.groupBoxDeviceAdress.Text = "Gerät";
            // 
            // comboBoxDeviceAddress
            // 
            this.comboBoxDeviceAddress.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxDeviceAddress.FormattingEnabled = true;
            this.comboBoxDeviceAddress.Location = new System.Drawing.Point(6, 17);
            this.comboBoxDeviceAddress.Name = "comboBoxDeviceAddress";
            this.comboBoxDeviceAddress.Size = new System.Drawing.Size(448, 21);
            this.comboBoxDeviceAddress.TabIndex = 0;
            this.comboBoxDeviceAddress.SelectedIndexChanged += new System.EventHandler(this.comboBoxDeviceAdress_SelectedIndexChanged);
            // 
            // buttonSelectDevice
            // 
            this.buttonSelectDevice.Enabled = false;
            this.buttonSelectDevice.Location = new System.Drawing.Point(372, 118);
            this.buttonSelectDevice.Name = "buttonSelectDevice";
            this.buttonSelectDevice.Size = new System.Drawing.Size(90, 25);
            this.buttonSelectDevice.TabIndex = 3;
            this.buttonSelectDevice.Text = "Auswählen";
            this.buttonSelectDevice.UseVisualStyleBackColor = true;
            this.buttonSelectDevice.Click += new System.EventHandler(this.buttonSelectDevice_Click);
            // 
            // textBoxTrimTabLeft
            // 
            this.textBoxTrimTabLeft.Cursor = System.Windows.Forms.Cursors.Default;
            this.textBoxTrimTabLeft.Location = new System.Drawing.Point(14, 363);
            this.textBoxTrimTabLeft.Name = "textBoxTrimTabLeft";
            this.textBoxTrimTabLeft.ReadOnly = true;
            this.textBoxTrimTabLeft.Size = new System.Drawing.Size(100, 20);
            this.textBoxTrimTabLeft.TabIndex = 9;
            this.textBoxTrimTabLeft.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // textBoxTrimTabRight
            // 
            this.textBoxTrimTabRight.Cursor = System.Windows.Forms.Cursors.Default;
            this.textBoxTrimTabRight.Location = new System.Drawing.Point(360, 363);
            this.textBoxTrimTabRight.Name = "textBoxTrimTabRight";
            this.textBoxTrimTabRight.ReadOnly = true;
            this.textBoxTrimTabRight.Size = new System.Drawing.Size(100, 20);
            this.textBoxTrimTabRight.TabIndex = 10;
            this.textBoxTrimTabRight.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // buttonCalibrate
            // 
            this.buttonCalibrate.Enabled = false;
            this.buttonCalibrate.Location = new System.Drawing.Point(187, 326);
            this.buttonCalibrate.Name = "buttonCalibrate";
            this.buttonCalibrate.Size = new System.Drawing.Size(100, 25);
            this.buttonCalibrate.TabIndex = 11;
            this.buttonCalibrate.Text = "OK";
            this.buttonCalibrate.UseVisualStyleBackColor = true;
            this.buttonCalibrate.Visible = false;
            this.buttonCalibrate.Click += new System.EventHandler(this.buttonCalibrate_Click);
            // 
            // textBoxCalibrate
            // 
            this.textBoxCalibrate.Cursor = System.Windows.Forms.Cursors.Default;
            this.textBoxCalibrate.Location = new System.Drawing.Point(164, 300);
            this.textBoxCalibrate.Name = "textBoxCalibrate";
            this.textBoxCalibrate.Size = new System.Drawing.Size(147, 20);
            this.textBoxCalibrate.TabIndex = 13;
            this.textBoxCalibrate.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // timerTrimdataCheck
            // 
            this.timerTrimdataCheck.Enabled = true;
            this.timerTrimdataCheck.Interval = 5000;
            this.timerTrimdataCheck.Tick += new System.EventHandler(this.timer1_Tick);
            // 
            // timerCalibrationTimeout
            // 
            this.timerCalibrationTimeout.Interval = 30000;
            this.timerCalibrationTimeout.Tick += new System.EventHandler(this.timerCalibrationTimeout_Tick);
            // 
            // buttonReset
            // 
            this.buttonReset.Enabled = false;
            this.buttonReset.Location = new System.Drawing.Point(187, 359);
            this.buttonReset.Name = "buttonReset";
            this.buttonReset.Size = new System.Drawing.Size(100, 25);
            this.buttonReset.TabIndex = 14;
            this.buttonReset.Text = "Reset";
            this.buttonReset.UseVisualStyleBackColor = true;
            this.buttonReset.Click += new System.EventHandler(this.buttonReset_Click);
            // 
            // labelRudderAngle
            // 
            this.labelRudderAngle.AutoSize = true;
            this.labelRudderAngle.Location = new System.Drawing.Point(12, 347);
            this.labelRudderAngle.Name = "labelRudderAngle";
            this.labelRudderAngle.Size = new System.Drawing.Size(56, 13);
            this.labelRudderAngle.TabIndex = 15;
            this.labelRudderAngle.Text = "Ruderlage";
            // 
            // labelTemperatur
            // 
            this.labelTemperatur.AutoSize = true;
            this.labelTemperatur.Location = new System.Drawing.Point(357, 347);
            this.labelTemperatur.Name = "labelTemperatur";
            this.labelTemperatur.Size = new System.Drawing.Size(61, 13);
            this.labelTemperatur.TabIndex = 16;
            this.labelTemperatur.Text = "Temperatur";
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.buttonRFInvertWrite);
            this.groupBox1.Controls.Add(this.checkBoxRudderInvert);
            this.groupBox1.Controls.Add(this.buttonRFintervallWrite);
            this.groupBox1.Controls.Add(this.buttonRFInstanceWrite);
            this.groupBox1.Controls.Add(this.labelRFInstance);
            this.groupBox1.Controls.Add(this.textBoxRFInstance);
            this.groupBox1.Controls.Add(this.labelRFIntervall);
            this.groupBox1.Controls.Add(this.textBoxRFIntervall);
            this.groupBox1.Location = new System.Drawing.Point(8, 149);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(106, 178);
            this.groupBox1.TabIndex = 32;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Ruderlage";
            // 
            // buttonRFintervallWrite
            // 
            this.buttonRFintervallWrite.Enabled = false;
            this.buttonRFintervallWrite.Image = ((System.Drawing.Image)(resources.GetObject("buttonRFintervallWrite.Image")));
            this.buttonRFintervallWrite.Location = new System.Drawing.Point(59, 82);
            this.buttonRFintervallWrite.Name = "buttonRFintervallWrite";
            this.buttonRFintervallWrite.Size = new System.Drawing.Size(32, 32);
            this.buttonRFintervallWrite.TabIndex = 29;
            this.buttonRFintervallWrite.UseVisualStyleBackColor = true;
            this.buttonRFintervallWrite.Click += new System.EventHandler(this.buttonRFintervallWrite_Click);
            // 
            // buttonRFInstanceWrite
            // 
            this.buttonRFInstanceWrite.Enabled = false;
            this.buttonRFInstanceWrite.Image = ((System.Drawing.Image)(resources.GetObject("buttonRFInstanceWrite.Image")));
            this.buttonRFInstanceWrite.Location = new System.Drawing.Point(59, 32);
            this.buttonRFInstanceWrite.Name = "buttonRFInstanceWrite";
            this.buttonRFInstanceWrite.Size = new System.Drawing.Size(32, 32);
            this.buttonRFInstanceWrite.TabIndex = 28;
            this.buttonRFInstanceWrite.UseVisualStyleBackColor = true;
            this.buttonRFInstanceWrite.Click += new System.EventHandler(this.buttonRFInstanceWrite_Click);
            // 
            // labelRFInstance
            // 
            this.labelRFInstance.AutoSize = true;
            this.labelRFInstance.Location = new System.Drawing.Point(9, 18);
            this.labelRFInstance.Name = "labelRFInstance";
            this.labelRFInstance.Size = new System.Drawing.Size(77, 13);
            this.labelRFInstance.TabIndex = 27;
            this.labelRFInstance.Text = "Instanz (0-255)";
            // 
            // textBoxRFInstance
            // 
            this.textBoxRFInstance.Location = new System.Drawing.Point(10, 34);
            this.textBoxRFInstance.MaxLength = 3;
            this.textBoxRFInstance.Name = "textBoxRFInstance";
            this.textBoxRFInstance.Size = new System.Drawing.Size(43, 20);
            this.textBoxRFInstance.TabIndex = 26;
            // 
            // labelRFIntervall
            // 
            this.labelRFIntervall.AutoSize = true;
            this.labelRFIntervall.Location = new System.Drawing.Point(9, 68);
            this.labelRFIntervall.Name = "labelRFIntervall";
            this.labelRFIntervall.Size = new System.Drawing.Size(86, 13);
            this.labelRFIntervall.TabIndex = 25;
            this.labelRFIntervall.Text = "Intervall (50-200)";
            // 
            // textBoxRFIntervall
            // 
            this.textBoxRFIntervall.Location = new System.Drawing.Point(10, 84);
            this.textBoxRFIntervall.MaxLength = 3;
            this.textBoxRFIntervall.Name = "textBoxRFIntervall";
            this.textBoxRFIntervall.Size = new System.Drawing.Size(43, 20);
            this.textBoxRFIntervall.TabIndex = 24;
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.buttonTEMPenableWrite);
            this.groupBox2.Controls.Add(this.buttonTEMPsouceWrite);
            this.groupBox2.Controls.Add(this.lableTEMPsource);
            this.groupBox2.Controls.Add(this.textBoxTEMPsource);
            this.groupBox2.Controls.Add(this.buttonTEMPinstanceWrite);
            this.groupBox2.Controls.Add(this.label1);
            this.groupBox2.Controls.Add(this.textBoxTEMPinstance);
            this.groupBox2.Controls.Add(this.checkBoxTMPenable);
            this.groupBox2.Location = new System.Drawing.Point(360, 149);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(108, 178);
            this.groupBox2.TabIndex = 33;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "Temperatur";
            // 
            // buttonTEMPenableWrite
            // 
            this.buttonTEMPenableWrite.Enabled = false;
            this.buttonTEMPenableWrite.Image = ((System.Drawing.Image)(resources.GetObject("buttonTEMPenableWrite.Image")));
            this.buttonTEMPenableWrite.Location = new System.Drawing.Point(55, 139);
            this.buttonTEMPenableWrite.Name = "buttonTEMPenableWrite";
            this.buttonTEMPenableWrite.Size = new System.Drawing.Size(32, 32);
            this.buttonTEMPenableWrite.TabIndex = 39;
            this.buttonTEMPenableWrite.UseVisualStyleBackColor = true;
            this.buttonTEMPenableWrite.Click += new System.EventHandler(this.buttonTEMPenableWrite_Click);
            // 
            // buttonTEMPsouceWrite
            // 
            this.buttonTEMPsouceWrite.Enabled = false;
            this.buttonTEMPsouceWrite.Image = ((System.Drawing.Image)(resources.GetObject("buttonTEMPsouceWrite.Image")));
            this.buttonTEMPsouceWrite.Location = new System.Drawing.Point(55, 81);
            this.buttonTEMPsouceWrite.Name = "buttonTEMPsouceWrite";
            this.buttonTEMPsouceWrite.Size = new System.Drawing.Size(32, 32);
            this.buttonTEMPsouceWrite.TabIndex = 38;
            this.buttonTEMPsouceWrite.UseVisualStyleBackColor = true;
            this.buttonTEMPsouceWrite.Click += new System.EventHandler(this.buttonTEMPsouceWrite_Click);
            // 
            // lableTEMPsource
            // 
            this.lableTEMPsource.AutoSize = true;
            this.lableTEMPsource.Location = new System.Drawing.Point(5, 67);
            this.lableTEMPsource.Name = "lableTEMPsource";
            this.lableTEMPsource.Size = new System.Drawing.Size(70, 13);
            this.lableTEMPsource.TabIndex = 37;
            this.lableTEMPsource.Text = "Quelle Temp.";
            // 
            // textBoxTEMPsource
            // 
            this.textBoxTEMPsource.Location = new System.Drawing.Point(6, 83);
            this.textBoxTEMPsource.MaxLength = 1;
            this.textBoxTEMPsource.Name = "textBoxTEMPsource";
            this.textBoxTEMPsource.Size = new System.Drawing.Size(43, 20);
            this.textBoxTEMPsource.TabIndex = 36;
            // 
            // buttonTEMPinstanceWrite
            // 
            this.buttonTEMPinstanceWrite.Enabled = false;
            this.buttonTEMPinstanceWrite.Image = ((System.Drawing.Image)(resources.GetObject("buttonTEMPinstanceWrite.Image")));
            this.buttonTEMPinstanceWrite.Location = new System.Drawing.Point(55, 31);
            this.buttonTEMPinstanceWrite.Name = "buttonTEMPinstanceWrite";
            this.buttonTEMPinstanceWrite.Size = new System.Drawing.Size(32, 32);
            this.buttonTEMPinstanceWrite.TabIndex = 35;
            this.buttonTEMPinstanceWrite.UseVisualStyleBackColor = true;
            this.buttonTEMPinstanceWrite.Click += new System.EventHandler(this.buttonTEMPinstanceWrite_Click);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(5, 17);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(74, 13);
            this.label1.TabIndex = 34;
            this.label1.Text = "Instanz Temp.";
            // 
            // textBoxTEMPinstance
            // 
            this.textBoxTEMPinstance.Location = new System.Drawing.Point(6, 33);
            this.textBoxTEMPinstance.MaxLength = 3;
            this.textBoxTEMPinstance.Name = "textBoxTEMPinstance";
            this.textBoxTEMPinstance.Size = new System.Drawing.Size(43, 20);
            this.textBoxTEMPinstance.TabIndex = 33;
            // 
            // checkBoxTMPenable
            // 
            this.checkBoxTMPenable.AutoSize = true;
            this.checkBoxTMPenable.Location = new System.Drawing.Point(6, 119);
            this.checkBoxTMPenable.Name = "checkBoxTMPenable";
            this.checkBoxTMPenable.Size = new System.Drawing.Size(80, 17);
            this.checkBoxTMPenable.TabIndex = 32;
            this.checkBoxTMPenable.Text = "Temperatur";
            this.checkBoxTMPenable.UseVisualStyleBackColor = true;
            // 
            // toolTipSource
            // 
            this.toolTipSource.AutoPopDelay = 15000;
            this.toolTipSource.InitialDelay = 500;
            this.toolTipSource.ReshowDelay = 100;
            this.toolTipSource.ToolTipIcon = System.Windows.Forms.ToolTipIcon.Info;
            // 
            // timerNMEA2k_DataCheck
            // 
            this.timerNMEA2k_DataCheck.Interval = 1000;
            this.timerNMEA2k_DataCheck.Tick += new System.EventHandler(this.timerNMEA2k_DataCheck_Tick);
            // 
            // pictureBox1
            // 
            this.pictureBox1.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox1.Image")));
            this.pictureBox1.Location = new System.Drawing.Point(132, 175);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(20, 13);
            this.pictureBox1.TabIndex = 34;
            this.pictureBox1.TabStop = false;
            // 
            // pictureBox2
            // 
            this.pictureBox2.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox2.Image")));
            this.pictureBox2.Location = new System.Drawing.Point(139, 205);
            this.pictureBox2.Name = "pictureBox2";
            this.pictureBox2.Size = new System.Drawing.Size(18, 13);
            this.pictureBox2.TabIndex = 35;
            this.pictureBox2.TabStop = false;
            // 
            // pictureBox3
            // 
            this.pictureBox3.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox3.Image")));
            this.pictureBox3.Location = new System.Drawing.Point(155, 232);
            this.pictureBox3.Name = "pictureBox3";
            this.pictureBox3.Size = new System.Drawing.Size(16, 13);
            this.pictureBox3.TabIndex = 36;
            this.pictureBox3.TabStop = false;
            // 
            // pictureBox4
            // 
            this.pictureBox4.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox4.Image")));
            this.pictureBox4.Location = new System.Drawing.Point(178, 253);
            this.pictureBox4.Name = "pictureBox4";
            this.pictureBox4.Size = new System.Drawing.Size(18, 12);
            this.pictureBox4.TabIndex = 37;
            this.pictureBox4.TabStop = false;
            // 
            // pictureBox5
            // 
            this.pictureBox5.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox5.Image")));
            this.pictureBox5.Location = new System.Drawing.Point(208, 264);
            this.pictureBox5.Name = "pictureBox5";
            this.pictureBox5.Size = new System.Drawing.Size(18, 11);
            this.pictureBox5.TabIndex = 38;
            this.pictureBox5.TabStop = false;
            // 
            // pictureBox6
            // 
            this.pictureBox6.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox6.Image")));
            this.pictureBox6.Location = new System.Drawing.Point(245, 263);
            this.pictureBox6.Name = "pictureBox6";
            this.pictureBox6.Size = new System.Drawing.Size(15, 14);
            this.pictureBox6.TabIndex = 39;
            this.pictureBox6.TabStop = false;
            // 
            // pictureBox7
            // 
            this.pictureBox7.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox7.Image")));
            this.pictureBox7.Location = new System.Drawing.Point(274, 252);
            this.pictureBox7.Name = "pictureBox7";
            this.pictureBox7.Size = new System.Drawing.Size(16, 13);
            this.pictureBox7.TabIndex = 40;
            this.pictureBox7.TabStop = false;
            // 
            // pictureBox8
            // 
            this.pictureBox8.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox8.Image")));
            this.pictureBox8.Location = new System.Drawing.Point(299, 232);
            this.pictureBox8.Name = "pictureBox8";
            this.pictureBox8.Size = new System.Drawing.Size(14, 12);
            this.pictureBox8.TabIndex = 41;
            this.pictureBox8.TabStop = false;
            // 
            // pictureBox9
            // 
            this.pictureBox9.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox9.Image")));
            this.pictureBox9.Location = new System.Drawing.Point(315, 206);
            this.pictureBox9.Name = "pictureBox9";
            this.pictureBox9.Size = new System.Drawing.Size(14, 12);
            this.pictureBox9.TabIndex = 42;
            this.pictureBox9.TabStop = false;
            // 
            // pictureBox10
            // 
            this.pictureBox10.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox10.Image")));
            this.pictureBox10.Location = new System.Drawing.Point(320, 176);
            this.pictureBox10.Name = "pictureBox10";
            this.pictureBox10.Size = new System.Drawing.Size(14, 11);
            this.pictureBox10.TabIndex = 43;
            this.pictureBox10.TabStop = false;
            // 
            // checkBoxRudderInvert
            // 
            this.checkBoxRudderInvert.AutoSize = true;
            this.checkBoxRudderInvert.Location = new System.Drawing.Point(10, 121);
            this.checkBoxRudderInvert.Name = "checkBoxRudderInvert";
            this.checkBoxRudderInvert.Size = new System.Drawing.Size(76, 17);
            this.checkBoxRudderInvert.TabIndex = 30;
            this.checkBoxRudderInvert.Text = "Invertieren";
            this.checkBoxRudderInvert.UseVisualStyleBackColor = true;
            // 
            // buttonRFInvertWrite
            // 
            this.buttonRFInvertWrite.Enabled = false;
            this.buttonRFInvertWrite.Image = ((System.Drawing.Image)(resources.GetObject("buttonRFInvertWrite.Image")));
            this.buttonRFInvertWrite.Location = new System.Drawing.Point(59, 139);
            this.buttonRFInvertWrite.Name = "buttonRFInvertWrite";
            this.buttonRFInvertWrite.Size = new System.Drawing.Size(32, 32);
            this.buttonRFInvertWrite.TabIndex = 31;
            this.buttonRFInvertWrite.UseVisualStyleBackColor = true;
            this.buttonRFInvertWrite.Click += new System.EventHandler(this.buttonRFInvertWrite_Click);
            // 
            // aGaugeRudder
            // 
            this.aGaugeRudder.BaseArcColor = System.Drawing.Color.Gray;
            this.aGaugeRudder.BaseArcRadius = 70;
            this.aGaugeRudder.BaseArcStart = 0;
            this.aGaugeRudder.BaseArcSweep = 180;
            this.aGaugeRudder.BaseArcWidth = 2;
            this.aGaugeRudder.Center = new System.Drawing.Point(100, 100);
            this.aGaugeRudder.Location = new System.Drawing.Point(135, 81);
            this.aGaugeRudder.MaxValue = 90F;
            this.aGaugeRudder.MinValue = -90F;
            this.aGaugeRudder.Name = "aGaugeRudder";
            this.aGaugeRudder.NeedleColor1 = System.Windows.Forms.AGaugeNeedleColor.Gray;
            this.aGaugeRudder.NeedleColor2 = System.Drawing.Color.DimGray;
            this.aGaugeRudder.NeedleRadius = 80;
            this.aGaugeRudder.NeedleType = System.Windows.Forms.NeedleType.Advance;
            this.aGaugeRudder.NeedleWidth = 2;
            this.aGaugeRudder.ScaleLinesInterColor = System.Drawing.Color.Black;
            this.aGaugeRudder.ScaleLinesInterInnerRadius = 73;
            this.aGaugeRudder.ScaleLinesInterOuterRadius = 80;
            this.aGaugeRudder.ScaleLinesInterWidth = 1;
            this.aGaugeRudder.ScaleLinesMajorColor = System.Drawing.Color.Black;
            this.aGaugeRudder.ScaleLinesMajorInnerRadius = 70;
            this.aGaugeRudder.ScaleLinesMajorOuterRadius = 80;
            this.aGaugeRudder.ScaleLinesMajorStepValue = 20F;
            this.aGaugeRudder.ScaleLinesMajorWidth = 2;
            this.aGaugeRudder.ScaleLinesMinorColor = System.Drawing.Color.Gray;
            this.aGaugeRudder.ScaleLinesMinorInnerRadius = 75;
            this.aGaugeRudder.ScaleLinesMinorOuterRadius = 80;
            this.aGaugeRudder.ScaleLinesMinorTicks = 9;
            this.aGaugeRudder.ScaleLinesMinorWidth = 1;
            this.aGaugeRudder.ScaleNumbersColor = System.Drawing.SystemColors.Control;
            this.aGaugeRudder.ScaleNumbersFormat = null;
            this.aGaugeRudder.ScaleNumbersRadius = 90;
            this.aGaugeRudder.ScaleNumbersRotation = 0;
            this.aGaugeRudder.ScaleNumbersStartScaleLine = 0;
            this.aGaugeRudder.ScaleNumbersStepScaleLines = 1;
            this.aGaugeRudder.Size = new System.Drawing.Size(205, 201);
            this.aGaugeRudder.TabIndex = 17;
            this.aGaugeRudder.Text = "aGauge1";
            this.aGaugeRudder.Value = 0F;
            // 
            // MainForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(478, 397);
            this.Controls.Add(this.pictureBox10);
            this.Controls.Add(this.pictureBox9);
            this.Controls.Add(this.pictureBox8);
            this.Controls.Add(this.pictureBox7);
            this.Controls.Add(this.pictureBox6);
            this.Controls.Add(this.pictureBox5);
            this.Controls.Add(this.pictureBox4);
            this.Controls.Add(this.pictureBox3);
            this.Controls.Add(this.pictureBox2);
            this.Controls.Add(this.pictureBox1);
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.groupBoxDeviceAdress);
            this.Controls.Add(this.aGaugeRudder);
            this.Controls.Add(this.labelTemperatur);
            this.Controls.Add(this.labelRudderAngle);
            this.Controls.Add(this.buttonReset);
            this.Controls.Add(this.textBoxCalibrate);
            this.Controls.Add(this.buttonCalibrate);
            this.Controls.Add(this.textBoxTrimTabRight);
            this.Controls.Add(this.textBoxTrimTabLeft);
            this.Controls.Add(this.buttonSelectDevice);
            this.Controls.Add(this.PortGroupBox);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "MainForm";
            this.Text = "ELVETEC Ruderlagegeber RFT-1 Config Tool";
            this.PortGroupBox.ResumeLayout(false);
            this.groupBoxDeviceAdress.ResumeLayout(false);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox5)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox6)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox7)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox8)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox9)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox10)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.GroupBox PortGroupBox;
        private System.Windows.Forms.ComboBox PortName;
        private System.Windows.Forms.Button ConnectButton;
        private System.Windows.Forms.GroupBox groupBoxDeviceAdress;
        private System.Windows.Forms.ComboBox comboBoxDeviceAddress;
        private System.Windows.Forms.Button buttonSelectDevice;
        private System.Windows.Forms.TextBox textBoxTrimTabLeft;
        private System.Windows.Forms.TextBox textBoxTrimTabRight;
        private System.Windows.Forms.Button buttonCalibrate;
        private System.Windows.Forms.TextBox textBoxCalibrate;
        private System.Windows.Forms.Timer timerTrimdataCheck;
        private System.Windows.Forms.Timer timerCalibrationTimeout;
        private System.Windows.Forms.Button buttonReset;
        private System.Windows.Forms.Label labelRudderAngle;
        private System.Windows.Forms.Label labelTemperatur;
        private System.Windows.Forms.AGauge aGaugeRudder;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.Button buttonRFintervallWrite;
        private System.Windows.Forms.Button buttonRFInstanceWrite;
        private System.Windows.Forms.Label labelRFInstance;
        private System.Windows.Forms.TextBox textBoxRFInstance;
        private System.Windows.Forms.Label labelRFIntervall;
        private System.Windows.Forms.TextBox textBoxRFIntervall;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.Button buttonTEMPenableWrite;
        private System.Windows.Forms.Button buttonTEMPsouceWrite;
        private System.Windows.Forms.Label lableTEMPsource;
        private System.Windows.Forms.TextBox textBoxTEMPsource;
        private System.Windows.Forms.Button buttonTEMPinstanceWrite;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox textBoxTEMPinstance;
        private System.Windows.Forms.CheckBox checkBoxTMPenable;
        private System.Windows.Forms.ToolTip toolTipSource;
        private System.Windows.Forms.Timer timerNMEA2k_DataCheck;
        private System.Windows.Forms.PictureBox pictureBox1;
        private System.Windows.Forms.PictureBox pictureBox2;
        private System.Windows.Forms.PictureBox pictureBox3;
        private System.Windows.Forms.PictureBox pictureBox4;
        private System.Windows.Forms.PictureBox pictureBox5;
        private System.Windows.Forms.PictureBox pictureBox6;
        private System.Windows.Forms.PictureBox pictureBox7;
        private System.Windows.Forms.PictureBox pictureBox8;
        private System.Windows.Forms.PictureBox pictureBox9;
        private System.Windows.Forms.PictureBox pictureBox10;
        private System.Windows.Forms.Button buttonRFInvertWrite;
        private System.Windows.Forms.CheckBox checkBoxRudderInvert;
    }
}

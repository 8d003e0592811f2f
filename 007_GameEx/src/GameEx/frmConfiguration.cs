/*
 * Builds a six-tab configuration dialog and wires control events to the form's handlers.
 */
namespace GameEx
{
    using System;
    using System.Drawing;
    using System.Windows.Forms;
    using System.ComponentModel;
    using System.Collections.Generic;

    public partial class frmConfig : System.Windows.Forms.Form
    {
        /// <summary>
        /// Layout stays suspended during setup so controls are laid out once at the end.
        /// </summary>
        private void InitializeComponent()
        {
            this.butExit = new System.Windows.Forms.Button();
            this.tabPlugin = new System.Windows.Forms.TabControl();
            this.tabLCD = new System.Windows.Forms.TabPage();
            this.grpRandomLCD = new System.Windows.Forms.GroupBox();
            this.lblRandomLCDSecs = new System.Windows.Forms.Label();
            this.butRandomLCDTest = new System.Windows.Forms.Button();
            this.txtRandomLCD = new System.Windows.Forms.TextBox();
            this.txtRandomLCDSecs = new System.Windows.Forms.TextBox();
            this.chkRandomLCDEnabled = new System.Windows.Forms.CheckBox();
            this.butRandomLCDRemove = new System.Windows.Forms.Button();
            this.butRandomLCDAdd = new System.Windows.Forms.Button();
            this.lstRandomLCD = new System.Windows.Forms.ListBox();
            this.grpLCDSettings = new System.Windows.Forms.GroupBox();
            this.chkUSB = new System.Windows.Forms.CheckBox();
            this.butTestLCD = new System.Windows.Forms.Button();
            this.chkLCDEnabled = new System.Windows.Forms.CheckBox();
            this.lblScrollSpeed = new System.Windows.Forms.Label();
            this.cboScrollSpeed = new System.Windows.Forms.ComboBox();
            this.lblLCDFont = new System.Windows.Forms.Label();
            this.cboLCDFont = new System.Windows.Forms.ComboBox();
            this.lblLCDSize = new System.Windows.Forms.Label();
            this.cboLCDSize = new System.Windows.Forms.ComboBox();
            this.lblLCDDevice = new System.Windows.Forms.Label();
            this.cboLCDDevice = new System.Windows.Forms.ComboBox();
            this.grpBetaBrite = new System.Windows.Forms.GroupBox();
            this.chkRandomSpecialGraphics = new System.Windows.Forms.CheckBox();
            this.cboSpecialGraphics = new System.Windows.Forms.ComboBox();
            this.cboTextColor = new System.Windows.Forms.ComboBox();
            this.cboDisplayMode = new System.Windows.Forms.ComboBox();
            this.lblSpecialGraphics = new System.Windows.Forms.Label();
            this.lblTextColor = new System.Windows.Forms.Label();
            this.lblDisplayMode = new System.Windows.Forms.Label();
            this.grpComPort = new System.Windows.Forms.GroupBox();
            this.butConfigure = new System.Windows.Forms.Button();
            this.lblStopBits = new System.Windows.Forms.Label();
            this.cboStopBits = new System.Windows.Forms.ComboBox();
            this.lblParity = new System.Windows.Forms.Label();
            this.cboParity = new System.Windows.Forms.ComboBox();
            this.lblDataBits = new System.Windows.Forms.Label();
            this.cboDataBits = new System.Windows.Forms.ComboBox();
            this.lblBaudRate = new System.Windows.Forms.Label();
            this.lblComPort = new System.Windows.Forms.Label();
            this.cboPortNum = new System.Windows.Forms.ComboBox();
            this.cboBaudRate = new System.Windows.Forms.ComboBox();
            this.tabLEDInputMap = new System.Windows.Forms.TabPage();
            this.grpInputCodes = new System.Windows.Forms.GroupBox();
            this.lblInputCode = new System.Windows.Forms.Label();
            this.cboInputCode = new System.Windows.Forms.ComboBox();
            this.lblInputType = new System.Windows.Forms.Label();
            this.cboInputType = new System.Windows.Forms.ComboBox();
            this.butEnterInputCode = new System.Windows.Forms.Button();
            this.butClearInputCodes = new System.Windows.Forms.Button();
            this.butAddInputCode = new System.Windows.Forms.Button();
            this.lvwLEDInputMap = new System.Windows.Forms.ListView();
            this.colInputControl = new System.Windows.Forms.ColumnHeader();
            this.colInputDevice = new System.Windows.Forms.ColumnHeader();
            this.colInputId = new System.Windows.Forms.ColumnHeader();
            this.colInputType = new System.Windows.Forms.ColumnHeader();
            this.colInputSingle = new System.Windows.Forms.ColumnHeader();
            this.colInputRed = new System.Windows.Forms.ColumnHeader();
            this.colInputGreen = new System.Windows.Forms.ColumnHeader();
            this.colInputBlue = new System.Windows.Forms.ColumnHeader();
            this.colInputCodes = new System.Windows.Forms.ColumnHeader();
            this.grpLEDInputs = new System.Windows.Forms.GroupBox();
            this.lblInputDevice = new System.Windows.Forms.Label();
            this.cboInputDevice = new System.Windows.Forms.ComboBox();
            this.lblInputBlue = new System.Windows.Forms.Label();
            this.nudBlue = new System.Windows.Forms.NumericUpDown();
            this.lblInputGreen = new System.Windows.Forms.Label();
            this.nudGreen = new System.Windows.Forms.NumericUpDown();
            this.lblInputRed = new System.Windows.Forms.Label();
            this.nudRed = new System.Windows.Forms.NumericUpDown();
            this.lblInputSingle = new System.Windows.Forms.Label();
            this.nudSingle = new System.Windows.Forms.NumericUpDown();
            this.nudLEDId = new System.Windows.Forms.NumericUpDown();
            this.cboLEDType = new System.Windows.Forms.ComboBox();
            this.lblLEDType = new System.Windows.Forms.Label();
            this.lblLEDId = new System.Windows.Forms.Label();
            this.tabProfileEditor = new System.Windows.Forms.TabPage();
            this.lvwProfileEditor = new System.Windows.Forms.ListView();
            this.colProfileControl = new System.Windows.Forms.ColumnHeader();
            this.colProfileLabel = new System.Windows.Forms.ColumnHeader();
            this.colProfileState = new System.Windows.Forms.ColumnHeader();
            this.colProfileSingle = new System.Windows.Forms.ColumnHeader();
            this.colProfileRed = new System.Windows.Forms.ColumnHeader();
            this.colProfileGreen = new System.Windows.Forms.ColumnHeader();
            this.colProfileBlue = new System.Windows.Forms.ColumnHeader();
            this.colAlwaysActive = new System.Windows.Forms.ColumnHeader();
            this.grpSystemProfile = new System.Windows.Forms.GroupBox();
            this.txtControlLabel = new System.Windows.Forms.TextBox();
            this.lblControlLabel = new System.Windows.Forms.Label();
            this.cboSystem = new System.Windows.Forms.ComboBox();
            this.lblSystem = new System.Windows.Forms.Label();
            this.lstGameName = new System.Windows.Forms.ListBox();
            this.grpLEDSettings = new System.Windows.Forms.GroupBox();
            this.chkLEDState = new System.Windows.Forms.CheckBox();
            this.chkAlwaysActive = new System.Windows.Forms.CheckBox();
            this.trkSingle = new System.Windows.Forms.TrackBar();
            this.lblProfileBlue = new System.Windows.Forms.Label();
            this.lblProfileSingle = new System.Windows.Forms.Label();
            this.lblProfileGreen = new System.Windows.Forms.Label();
            this.lblProfileRed = new System.Windows.Forms.Label();
            this.trkBlue = new System.Windows.Forms.TrackBar();
            this.trkGreen = new System.Windows.Forms.TrackBar();
            this.trkRed = new System.Windows.Forms.TrackBar();
            this.tabEvents = new System.Windows.Forms.TabPage();
            this.lvwEvents = new System.Windows.Forms.ListView();
            this.colEventName = new System.Windows.Forms.ColumnHeader();
            this.colDevice = new System.Windows.Forms.ColumnHeader();
            this.colValue = new System.Windows.Forms.ColumnHeader();
            this.grpEvent = new System.Windows.Forms.GroupBox();
            this.rdoEventMame = new System.Windows.Forms.RadioButton();
            this.rdoEventGameEx = new System.Windows.Forms.RadioButton();
            this.grpEventDevice = new System.Windows.Forms.GroupBox();
            this.lblEventType = new System.Windows.Forms.Label();
            this.cboEventType = new System.Windows.Forms.ComboBox();
            this.lblEventValue = new System.Windows.Forms.Label();
            this.cboEventDevice = new System.Windows.Forms.ComboBox();
            this.cboEventValue = new System.Windows.Forms.ComboBox();
            this.lblEventDevice = new System.Windows.Forms.Label();
            this.butLEDEventTest = new System.Windows.Forms.Button();
            this.txtEventValue = new System.Windows.Forms.TextBox();
            this.tabOptions1 = new System.Windows.Forms.TabPage();
            this.grpMiscOptions = new System.Windows.Forms.GroupBox();
            this.chkVerboseLogging = new System.Windows.Forms.CheckBox();
            this.chkSamplesEnable = new System.Windows.Forms.CheckBox();
            this.grpColorMapping = new System.Windows.Forms.GroupBox();
            this.cboColors = new System.Windows.Forms.ComboBox();
            this.butColor = new System.Windows.Forms.Button();
            this.txtBlueColor = new System.Windows.Forms.TextBox();
            this.txtGreenColor = new System.Windows.Forms.TextBox();
            this.txtRedColor = new System.Windows.Forms.TextBox();
            this.lblBlueColor = new System.Windows.Forms.Label();
            this.lblGreenColor = new System.Windows.Forms.Label();
            this.lblRedColor = new System.Windows.Forms.Label();
            this.tbBlueColor = new System.Windows.Forms.TrackBar();
            this.tbGreenColor = new System.Windows.Forms.TrackBar();
            this.tbRedColor = new System.Windows.Forms.TrackBar();
            this.grpAttractOptions = new System.Windows.Forms.GroupBox();
            this.chkAttractModeEnable = new System.Windows.Forms.CheckBox();
            this.butTestAttract = new System.Windows.Forms.Button();
            this.lblSeconds = new System.Windows.Forms.Label();
            this.lblChangeAttract = new System.Windows.Forms.Label();
            this.nudChangeAttract = new System.Windows.Forms.NumericUpDown();
            this.chkLWAXAttract = new System.Windows.Forms.CheckBox();
            this.chkDemoAttract = new System.Windows.Forms.CheckBox();
            this.chkAudioAttract = new System.Windows.Forms.CheckBox();
            this.chkPlasmaAttract = new System.Windows.Forms.CheckBox();
            this.grpLEDOptions = new System.Windows.Forms.GroupBox();
            this.chkLightGameButtonsInList = new System.Windows.Forms.CheckBox();
            this.chkUseGameExProfileInList = new System.Windows.Forms.CheckBox();
            this.chkPACDriveEnable = new System.Windows.Forms.CheckBox();
            this.nudPulseSpeed = new System.Windows.Forms.NumericUpDown();
            this.chkLEDsOffGameRun = new System.Windows.Forms.CheckBox();
            this.chkLEDWizEnable = new System.Windows.Forms.CheckBox();
            this.lblGlobalPulseSpeed = new System.Windows.Forms.Label();
            this.tabOptions = new System.Windows.Forms.TabPage();
            this.grpRandomSample = new System.Windows.Forms.GroupBox();
            this.butRandomSampleTest = new System.Windows.Forms.Button();
            this.lblRandomSampleSecs = new System.Windows.Forms.Label();
            this.txtRandomSampleSecs = new System.Windows.Forms.TextBox();
            this.chkRandomSampleEnabled = new System.Windows.Forms.CheckBox();
            this.butRandomSampleRemove = new System.Windows.Forms.Button();
            this.butRandomSampleAdd = new System.Windows.Forms.Button();
            this.lstRandomSample = new System.Windows.Forms.ListBox();
            this.grpRandomSpeech = new System.Windows.Forms.GroupBox();
            this.butRandomSpeechTest = new System.Windows.Forms.Button();
            this.txtRandomSpeech = new System.Windows.Forms.TextBox();
            this.lblRandomSpeechSecs = new System.Windows.Forms.Label();
            this.txtRandomSpeechSecs = new System.Windows.Forms.TextBox();
            this.chkRandomSpeechEnabled = new System.Windows.Forms.CheckBox();
            this.butRandomSpeechRemove = new System.Windows.Forms.Button();
            this.butRandomSpeechAdd = new System.Windows.Forms.Button();
            this.lstRandomSpeech = new System.Windows.Forms.ListBox();
            this.grpMameOptions = new System.Windows.Forms.GroupBox();
            this.lblIni = new System.Windows.Forms.Label();
            this.txtExe = new System.Windows.Forms.TextBox();
            this.lblCtrlr = new System.Windows.Forms.Label();
            this.butExe = new System.Windows.Forms.Button();
            this.lblCfg = new System.Windows.Forms.Label();
            this.txtCfg = new System.Windows.Forms.TextBox();
            this.lblExe = new System.Windows.Forms.Label();
            this.butCfg = new System.Windows.Forms.Button();
            this.butIni = new System.Windows.Forms.Button();
            this.txtCtrlr = new System.Windows.Forms.TextBox();
            this.txtIni = new System.Windows.Forms.TextBox();
            this.butCtrlr = new System.Windows.Forms.Button();
            this.grpSpeech = new System.Windows.Forms.GroupBox();
            this.chkSpeechEnabled = new System.Windows.Forms.CheckBox();
            this.txtSpeechTest = new System.Windows.Forms.TextBox();
            this.butSpeechTest = new System.Windows.Forms.Button();
            this.trkVolume = new System.Windows.Forms.TrackBar();
            this.lblVolume = new System.Windows.Forms.Label();
            this.trkRate = new System.Windows.Forms.TrackBar();
            this.lblRate = new System.Windows.Forms.Label();
            this.lblVoice = new System.Windows.Forms.Label();
            this.cboVoice = new System.Windows.Forms.ComboBox();
            this.butSave = new System.Windows.Forms.Button();
            this.statusStrip1 = new System.Windows.Forms.StatusStrip();
            this.toolStripStatusLabel1 = new System.Windows.Forms.ToolStripStatusLabel();
            this.picHeader = new System.Windows.Forms.PictureBox();
            this.tabPlugin.SuspendLayout();
            this.tabLCD.SuspendLayout();
            this.grpRandomLCD.SuspendLayout();
            this.grpLCDSettings.SuspendLayout();
            this.grpBetaBrite.SuspendLayout();
            this.grpComPort.SuspendLayout();
            this.tabLEDInputMap.SuspendLayout();
            this.grpInputCodes.SuspendLayout();
            this.grpLEDInputs.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudBlue)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudGreen)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudRed)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudSingle)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudLEDId)).BeginInit();
            this.tabProfileEditor.SuspendLayout();
            this.grpSystemProfile.SuspendLayout();
            this.grpLEDSettings.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.trkSingle)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.trkBlue)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.trkGreen)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.trkRed)).BeginInit();
            this.tabEvents.SuspendLayout();
            this.grpEvent.SuspendLayout();
            this.grpEventDevice.SuspendLayout();
            this.tabOptions1.SuspendLayout();
            this.grpMiscOptions.SuspendLayout();
            this.grpColorMapping.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tbBlueColor)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbGreenColor)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbRedColor)).BeginInit();
            this.grpAttractOptions.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudChangeAttract)).BeginInit();
            this.grpLEDOptions.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudPulseSpeed)).BeginInit();
            this.tabOptions.SuspendLayout();
            this.grpRandomSample.SuspendLayout();
            this.grpRandomSpeech.SuspendLayout();
            this.grpMameOptions.SuspendLayout();
            this.grpSpeech.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.trkVolume)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.trkRate)).BeginInit();
            this.statusStrip1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picHeader)).BeginInit();
            this.SuspendLayout();
            // 
            // butExit
            // 
            this.butExit.Location = new System.Drawing.Point(497, 437);
            this.butExit.Name = "butExit";
            this.butExit.Size = new System.Drawing.Size(117, 32);
            this.butExit.TabIndex = 36;
            this.butExit.Text = "Exit";
            this.butExit.Click += new System.EventHandler(this.butExit_Click);
            // 
            // tabPlugin
            // 
            this.tabPlugin.Controls.Add(this.tabLCD);
            this.tabPlugin.Controls.Add(this.tabLEDInputMap);
            this.tabPlugin.Controls.Add(this.tabProfileEditor);
            this.tabPlugin.Controls.Add(this.tabEvents);
            this.tabPlugin.Controls.Add(this.tabOptions1);
            this.tabPlugin.Controls.Add(this.tabOptions);
            this.tabPlugin.Location = new System.Drawing.Point(8, 104);
            this.tabPlugin.Name = "tabPlugin";
            this.tabPlugin.SelectedIndex = 0;
            this.tabPlugin.Size = new System.Drawing.Size(608, 327);
            this.tabPlugin.TabIndex = 7;
            // 
            // tabLCD
            // 
            this.tabLCD.BackColor = System.Drawing.Color.Transparent;
            this.tabLCD.Controls.Add(this.grpRandomLCD);
            this.tabLCD.Controls.Add(this.grpLCDSettings);
            this.tabLCD.Controls.Add(this.grpBetaBrite);
            this.tabLCD.Controls.Add(this.grpComPort);
            this.tabLCD.Location = new System.Drawing.Point(4, 22);
            this.tabLCD.Name = "tabLCD";
            this.tabLCD.Size = new System.Drawing.Size(600, 301);
            this.tabLCD.TabIndex = 0;
            this.tabLCD.Text = "LCD";
            this.tabLCD.UseVisualStyleBackColor = true;
            // 
            // grpRandomLCD
            // 
            this.grpRandomLCD.Controls.Add(this.lblRandomLCDSecs);
            this.grpRandomLCD.Controls.Add(this.butRandomLCDTest);
            this.grpRandomLCD.Controls.Add(this.txtRandomLCD);
            this.grpRandomLCD.Controls.Add(this.txtRandomLCDSecs);
            this.grpRandomLCD.Controls.Add(this.chkRandomLCDEnabled);
            this.grpRandomLCD.Controls.Add(this.butRandomLCDRemove);
            this.grpRandomLCD.Controls.Add(this.butRandomLCDAdd);
            this.grpRandomLCD.Controls.Add(this.lstRandomLCD);
            this.grpRandomLCD.Location = new System.Drawing.Point(304, 136);
            this.grpRandomLCD.Name = "grpRandomLCD";
            this.grpRandomLCD.Size = new System.Drawing.Size(288, 145);
            this.grpRandomLCD.TabIndex = 25;
            this.grpRandomLCD.TabStop = false;
            this.grpRandomLCD.Text = "Random LCD";
            // 
            // lblRandomLCDSecs
            // 
            this.lblRandomLCDSecs.AutoSize = true;
            this.lblRandomLCDSecs.Location = new System.Drawing.Point(242, 51);
            this.lblRandomLCDSecs.Name = "lblRandomLCDSecs";
            this.lblRandomLCDSecs.Size = new System.Drawing.Size(31, 13);
            this.lblRandomLCDSecs.TabIndex = 15;
            this.lblRandomLCDSecs.Text = "Secs";
            // 
            // butRandomLCDTest
            // 
            this.butRandomLCDTest.Location = new System.Drawing.Point(188, 75);
            this.butRandomLCDTest.Name = "butRandomLCDTest";
            this.butRandomLCDTest.Size = new System.Drawing.Size(84, 24);
            this.butRandomLCDTest.TabIndex = 14;
            this.butRandomLCDTest.Text = "Test";
            this.butRandomLCDTest.UseVisualStyleBackColor = true;
            this.butRandomLCDTest.Click += new System.EventHandler(this.butRandomLCDTest_Click);
            // 
            // txtRandomLCD
            // 
            this.txtRandomLCD.Location = new System.Drawing.Point(17, 109);
            this.txtRandomLCD.Name = "txtRandomLCD";
            this.txtRandomLCD.Size = new System.Drawing.Size(158, 20);
            this.txtRandomLCD.TabIndex = 13;
            // 
            // txtRandomLCDSecs
            // 
            this.txtRandomLCDSecs.Location = new System.Drawing.Point(188, 48);
            this.txtRandomLCDSecs.Name = "txtRandomLCDSecs";
            this.txtRandomLCDSecs.Size = new System.Drawing.Size(47, 20);
            this.txtRandomLCDSecs.TabIndex = 12;
            this.txtRandomLCDSecs.TextChanged += new System.EventHandler(this.txtRandomLCDSecs_TextChanged);
            // 
            // chkRandomLCDEnabled
            // 
            this.chkRandomLCDEnabled.AutoSize = true;
            this.chkRandomLCDEnabled.Location = new System.Drawing.Point(188, 22);
            this.chkRandomLCDEnabled.Name = "chkRandomLCDEnabled";
            this.chkRandomLCDEnabled.Size = new System.Drawing.Size(65, 17);
            this.chkRandomLCDEnabled.TabIndex = 11;
            this.chkRandomLCDEnabled.Text = "Enabled";
            this.chkRandomLCDEnabled.UseVisualStyleBackColor = true;
            this.chkRandomLCDEnabled.CheckedChanged += new System.EventHandler(this.chkRandomLCDEnabled_CheckedChanged);
            // 
            // butRandomLCDRemove
            // 
            this.butRandomLCDRemove.Location = new System.Drawing.Point(237, 106);
            this.butRandomLCDRemove.Name = "butRandomLCDRemove";
            this.butRandomLCDRemove.Size = new System.Drawing.Size(34, 24);
            this.butRandomLCDRemove.TabIndex = 10;
            this.butRandomLCDRemove.Text = "-";
            this.butRandomLCDRemove.UseVisualStyleBackColor = true;
            this.butRandomLCDRemove.Click += new System.EventHandler(this.butRandomLCDRemove_Click);
            // 
            // butRandomLCDAdd
            // 
            this.butRandomLCDAdd.Location = new System.Drawing.Point(188, 106);
            this.butRandomLCDAdd.Name = "butRandomLCDAdd";
            this.butRandomLCDAdd.Size = new System.Drawing.Size(34, 24);
            this.butRandomLCDAdd.TabIndex = 9;
            this.butRandomLCDAdd.Text = "+";
            this.butRandomLCDAdd.UseVisualStyleBackColor = true;
            this.butRandomLCDAdd.Click += new System.EventHandler(this.butRandomLCDAdd_Click);
            // 
            // lstRandomLCD
            // 
            this.lstRandomLCD.FormattingEnabled = true;
            this.lstRandomLCD.Location = new System.Drawing.Point(16, 22);
            this.lstRandomLCD.Name = "lstRandomLCD";
            this.lstRandomLCD.Size = new System.Drawing.Size(159, 82);
            this.lstRandomLCD.TabIndex = 8;
            // 
            // grpLCDSettings
            // 
            this.grpLCDSettings.Controls.Add(this.chkUSB);
            this.grpLCDSettings.Controls.Add(this.butTestLCD);
            this.grpLCDSettings.Controls.Add(this.chkLCDEnabled);
            this.grpLCDSettings.Controls.Add(this.lblScrollSpeed);
            this.grpLCDSettings.Controls.Add(this.cboScrollSpeed);
            this.grpLCDSettings.Controls.Add(this.lblLCDFont);
            this.grpLCDSettings.Controls.Add(this.cboLCDFont);
            this.grpLCDSettings.Controls.Add(this.lblLCDSize);
            this.grpLCDSettings.Controls.Add(this.cboLCDSize);
            this.grpLCDSettings.Controls.Add(this.lblLCDDevice);
            this.grpLCDSettings.Controls.Add(this.cboLCDDevice);
            this.grpLCDSettings.Location = new System.Drawing.Point(8, 10);
            this.grpLCDSettings.Name = "grpLCDSettings";
            this.grpLCDSettings.Size = new System.Drawing.Size(288, 120);
            this.grpLCDSettings.TabIndex = 13;
            this.grpLCDSettings.TabStop = false;
            this.grpLCDSettings.Text = "LCD Settings";
            // 
            // chkUSB
            // 
            this.chkUSB.AutoSize = true;
            this.chkUSB.Location = new System.Drawing.Point(224, 17);
            this.chkUSB.Name = "chkUSB";
            this.chkUSB.Size = new System.Drawing.Size(48, 17);
            this.chkUSB.TabIndex = 24;
            this.chkUSB.Text = "USB";
            this.chkUSB.UseVisualStyleBackColor = true;
            this.chkUSB.CheckedChanged += new System.EventHandler(this.chkUSB_CheckedChanged);
            // 
            // butTestLCD
            // 
            this.butTestLCD.Location = new System.Drawing.Point(15, 32);
            this.butTestLCD.Name = "butTestLCD";
            this.butTestLCD.Size = new System.Drawing.Size(75, 25);
            this.butTestLCD.TabIndex = 17;
            this.butTestLCD.Text = "Test";
            this.butTestLCD.UseVisualStyleBackColor = true;
            this.butTestLCD.Click += new System.EventHandler(this.butTestLCD_Click);
            // 
            // chkLCDEnabled
            // 
            this.chkLCDEnabled.AutoSize = true;
            this.chkLCDEnabled.Location = new System.Drawing.Point(16, 17);
            this.chkLCDEnabled.Name = "chkLCDEnabled";
            this.chkLCDEnabled.Size = new System.Drawing.Size(65, 17);
            this.chkLCDEnabled.TabIndex = 16;
            this.chkLCDEnabled.Text = "Enabled";
            this.chkLCDEnabled.CheckedChanged += new System.EventHandler(this.chkLCDEnabled_CheckedChanged);
            // 
            // lblScrollSpeed
            // 
            this.lblScrollSpeed.AutoSize = true;
            this.lblScrollSpeed.Location = new System.Drawing.Point(197, 63);
            this.lblScrollSpeed.Name = "lblScrollSpeed";
            this.lblScrollSpeed.Size = new System.Drawing.Size(70, 13);
            this.lblScrollSpeed.TabIndex = 22;
            this.lblScrollSpeed.Text = "Scroll Speed:";
            // 
            // cboScrollSpeed
            // 
            this.cboScrollSpeed.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboScrollSpeed.Location = new System.Drawing.Point(200, 80);
            this.cboScrollSpeed.Name = "cboScrollSpeed";
            this.cboScrollSpeed.Size = new System.Drawing.Size(72, 21);
            this.cboScrollSpeed.TabIndex = 23;
            this.cboScrollSpeed.SelectedIndexChanged += new System.EventHandler(this.cboScrollSpeed_SelectedIndexChanged);
            // 
            // lblLCDFont
            // 
            this.lblLCDFont.AutoSize = true;
            this.lblLCDFont.Location = new System.Drawing.Point(101, 63);
            this.lblLCDFont.Name = "lblLCDFont";
            this.lblLCDFont.Size = new System.Drawing.Size(31, 13);
            this.lblLCDFont.TabIndex = 20;
            this.lblLCDFont.Text = "Font:";
            // 
            // cboLCDFont
            // 
            this.cboLCDFont.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboLCDFont.Location = new System.Drawing.Point(104, 80);
            this.cboLCDFont.Name = "cboLCDFont";
            this.cboLCDFont.Size = new System.Drawing.Size(72, 21);
            this.cboLCDFont.TabIndex = 21;
            this.cboLCDFont.SelectedIndexChanged += new System.EventHandler(this.cboLCDFont_SelectedIndexChanged);
            // 
            // lblLCDSize
            // 
            this.lblLCDSize.AutoSize = true;
            this.lblLCDSize.Location = new System.Drawing.Point(13, 63);
            this.lblLCDSize.Name = "lblLCDSize";
            this.lblLCDSize.Size = new System.Drawing.Size(30, 13);
            this.lblLCDSize.TabIndex = 18;
            this.lblLCDSize.Text = "Size:";
            // 
            // cboLCDSize
            // 
            this.cboLCDSize.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboLCDSize.Location = new System.Drawing.Point(16, 80);
            this.cboLCDSize.Name = "cboLCDSize";
            this.cboLCDSize.Size = new System.Drawing.Size(72, 21);
            this.cboLCDSize.TabIndex = 19;
            this.cboLCDSize.SelectedIndexChanged += new System.EventHandler(this.cboLCDSize_SelectedIndexChanged);
            // 
            // lblLCDDevice
            // 
            this.lblLCDDevice.AutoSize = true;
            this.lblLCDDevice.Location = new System.Drawing.Point(101, 18);
            this.lblLCDDevice.Name = "lblLCDDevice";
            this.lblLCDDevice.Size = new System.Drawing.Size(44, 13);
            this.lblLCDDevice.TabIndex = 14;
            this.lblLCDDevice.Text = "Device:";
            // 
            // cboLCDDevice
            // 
            this.cboLCDDevice.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboLCDDevice.Location = new System.Drawing.Point(104, 36);
            this.cboLCDDevice.Name = "cboLCDDevice";
            this.cboLCDDevice.Size = new System.Drawing.Size(167, 21);
            this.cboLCDDevice.TabIndex = 15;
            this.cboLCDDevice.SelectedIndexChanged += new System.EventHandler(this.cboLCDDevice_SelectedIndexChanged);
            // 
            // grpBetaBrite
            // 
            this.grpBetaBrite.Controls.Add(this.chkRandomSpecialGraphics);
            this.grpBetaBrite.Controls.Add(this.cboSpecialGraphics);
            this.grpBetaBrite.Controls.Add(this.cboTextColor);
            this.grpBetaBrite.Controls.Add(this.cboDisplayMode);
            this.grpBetaBrite.Controls.Add(this.lblSpecialGraphics);
            this.grpBetaBrite.Controls.Add(this.lblTextColor);
            this.grpBetaBrite.Controls.Add(this.lblDisplayMode);
            this.grpBetaBrite.Location = new System.Drawing.Point(8, 136);
            this.grpBetaBrite.Name = "grpBetaBrite";
            this.grpBetaBrite.Size = new System.Drawing.Size(288, 145);
            this.grpBetaBrite.TabIndex = 24;
            this.grpBetaBrite.TabStop = false;
            this.grpBetaBrite.Text = "BetaBrite Settings";
            // 
            // chkRandomSpecialGraphics
            // 
            this.chkRandomSpecialGraphics.AutoSize = true;
            this.chkRandomSpecialGraphics.Location = new System.Drawing.Point(104, 106);
            this.chkRandomSpecialGraphics.Name = "chkRandomSpecialGraphics";
            this.chkRandomSpecialGraphics.Size = new System.Drawing.Size(149, 17);
            this.chkRandomSpecialGraphics.TabIndex = 31;
            this.chkRandomSpecialGraphics.Text = "Random Special Graphics";
            this.chkRandomSpecialGraphics.UseVisualStyleBackColor = true;
            this.chkRandomSpecialGraphics.CheckedChanged += new System.EventHandler(this.chkRandomSpecialGraphics_CheckedChanged);
            // 
            // cboSpecialGraphics
            // 
            this.cboSpecialGraphics.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboSpecialGraphics.Location = new System.Drawing.Point(104, 73);
            this.cboSpecialGraphics.Name = "cboSpecialGraphics";
            this.cboSpecialGraphics.Size = new System.Drawing.Size(168, 21);
            this.cboSpecialGraphics.TabIndex = 30;
            this.cboSpecialGraphics.SelectedIndexChanged += new System.EventHandler(this.cboSpecialGraphics_SelectedIndexChanged);
            // 
            // cboTextColor
            // 
            this.cboTextColor.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboTextColor.Location = new System.Drawing.Point(104, 49);
            this.cboTextColor.Name = "cboTextColor";
            this.cboTextColor.Size = new System.Drawing.Size(168, 21);
            this.cboTextColor.TabIndex = 28;
            this.cboTextColor.SelectedIndexChanged += new System.EventHandler(this.cboTextColor_SelectedIndexChanged);
            // 
            // cboDisplayMode
            // 
            this.cboDisplayMode.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboDisplayMode.Location = new System.Drawing.Point(104, 25);
            this.cboDisplayMode.Name = "cboDisplayMode";
            this.cboDisplayMode.Size = new System.Drawing.Size(168, 21);
            this.cboDisplayMode.TabIndex = 26;
            this.cboDisplayMode.SelectedIndexChanged += new System.EventHandler(this.cboDisplayMode_SelectedIndexChanged);
            // 
            // lblSpecialGraphics
            // 
            this.lblSpecialGraphics.Location = new System.Drawing.Point(5, 77);
            this.lblSpecialGraphics.Name = "lblSpecialGraphics";
            this.lblSpecialGraphics.Size = new System.Drawing.Size(98, 16);
            this.lblSpecialGraphics.TabIndex = 29;
            this.lblSpecialGraphics.Text = "Special Graphics:";
            this.lblSpecialGraphics.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // lblTextColor
            // 
            this.lblTextColor.Location = new System.Drawing.Point(5, 53);
            this.lblTextColor.Name = "lblTextColor";
            this.lblTextColor.Size = new System.Drawing.Size(98, 16);
            this.lblTextColor.TabIndex = 27;
            this.lblTextColor.Text = "Text Color:";
            this.lblTextColor.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // lblDisplayMode
            // 
            this.lblDisplayMode.Location = new System.Drawing.Point(7, 29);
            this.lblDisplayMode.Name = "lblDisplayMode";
            this.lblDisplayMode.Size = new System.Drawing.Size(98, 16);
            this.lblDisplayMode.TabIndex = 25;
            this.lblDisplayMode.Text = "Display Mode:";
            this.lblDisplayMode.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // grpComPort
            // 
            this.grpComPort.Controls.Add(this.butConfigure);
            this.grpComPort.Controls.Add(this.lblStopBits);
            this.grpComPort.Controls.Add(this.cboStopBits);
            this.grpComPort.Controls.Add(this.lblParity);
            this.grpComPort.Controls.Add(this.cboParity);
            this.grpComPort.Controls.Add(this.lblDataBits);
            this.grpComPort.Controls.Add(this.cboDataBits);
            this.grpComPort.Controls.Add(this.lblBaudRate);
            this.grpComPort.Controls.Add(this.lblComPort);
            this.grpComPort.Controls.Add(this.cboPortNum);
            this.grpComPort.Controls.Add(this.cboBaudRate);
            this.grpComPort.Location = new System.Drawing.Point(304, 10);
            this.grpComPort.Name = "grpComPort";
            this.grpComPort.Size = new System.Drawing.Size(288, 120);
            this.grpComPort.TabIndex = 1;
            this.grpComPort.TabStop = false;
            this.grpComPort.Text = "Com Port Settings";
            // 
            // butConfigure
            // 
            this.butConfigure.Location = new System.Drawing.Point(112, 32);
            this.butConfigure.Name = "butConfigure";
            this.butConfigure.Size = new System.Drawing.Size(160, 25);
            this.butConfigure.TabIndex = 4;
            this.butConfigure.Text = "Configure Port...";
            this.butConfigure.Click += new System.EventHandler(this.butConfigure_Click);
            // 
            // lblStopBits
            // 
            this.lblStopBits.AutoSize = true;
            this.lblStopBits.Location = new System.Drawing.Point(221, 63);
            this.lblStopBits.Name = "lblStopBits";
            this.lblStopBits.Size = new System.Drawing.Size(52, 13);
            this.lblStopBits.TabIndex = 11;
            this.lblStopBits.Text = "Stop Bits:";
            // 
            // cboStopBits
            // 
            this.cboStopBits.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboStopBits.Location = new System.Drawing.Point(224, 80);
            this.cboStopBits.Name = "cboStopBits";
            this.cboStopBits.Size = new System.Drawing.Size(48, 21);
            this.cboStopBits.TabIndex = 12;
            this.cboStopBits.SelectedIndexChanged += new System.EventHandler(this.cboStopBits_SelectedIndexChanged);
            // 
            // lblParity
            // 
            this.lblParity.AutoSize = true;
            this.lblParity.Location = new System.Drawing.Point(165, 63);
            this.lblParity.Name = "lblParity";
            this.lblParity.Size = new System.Drawing.Size(36, 13);
            this.lblParity.TabIndex = 9;
            this.lblParity.Text = "Parity:";
            // 
            // cboParity
            // 
            this.cboParity.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboParity.Location = new System.Drawing.Point(168, 80);
            this.cboParity.Name = "cboParity";
            this.cboParity.Size = new System.Drawing.Size(48, 21);
            this.cboParity.TabIndex = 10;
            this.cboParity.SelectedIndexChanged += new System.EventHandler(this.cboParity_SelectedIndexChanged);
            // 
            // lblDataBits
            // 
            this.lblDataBits.AutoSize = true;
            this.lblDataBits.Location = new System.Drawing.Point(109, 63);
            this.lblDataBits.Name = "lblDataBits";
            this.lblDataBits.Size = new System.Drawing.Size(53, 13);
            this.lblDataBits.TabIndex = 7;
            this.lblDataBits.Text = "Data Bits:";
            // 
            // cboDataBits
            // 
            this.cboDataBits.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboDataBits.Location = new System.Drawing.Point(112, 80);
            this.cboDataBits.Name = "cboDataBits";
            this.cboDataBits.Size = new System.Drawing.Size(48, 21);
            this.cboDataBits.TabIndex = 8;
            this.cboDataBits.SelectedIndexChanged += new System.EventHandler(this.cboDataBits_SelectedIndexChanged);
            // 
            // lblBaudRate
            // 
            this.lblBaudRate.AutoSize = true;
            this.lblBaudRate.Location = new System.Drawing.Point(13, 63);
            this.lblBaudRate.Name = "lblBaudRate";
            this.lblBaudRate.Size = new System.Drawing.Size(61, 13);
            this.lblBaudRate.TabIndex = 5;
            this.lblBaudRate.Text = "Baud Rate:";
            // 
            // lblComPort
            // 
            this.lblComPort.AutoSize = true;
            this.lblComPort.Location = new System.Drawing.Point(13, 19);
            this.lblComPort.Name = "lblComPort";
            this.lblComPort.Size = new System.Drawing.Size(29, 13);
            this.lblComPort.TabIndex = 2;
            this.lblComPort.Text = "Port:";
            // 
            // cboPortNum
            // 
            this.cboPortNum.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboPortNum.Location = new System.Drawing.Point(16, 36);
            this.cboPortNum.Name = "cboPortNum";
            this.cboPortNum.Size = new System.Drawing.Size(88, 21);
            this.cboPortNum.TabIndex = 3;
            this.cboPortNum.SelectedIndexChanged += new System.EventHandler(this.cboPortNum_SelectedIndexChanged);
            // 
            // cboBaudRate
            // 
            this.cboBaudRate.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboBaudRate.Location = new System.Drawing.Point(16, 80);
            this.cboBaudRate.Name = "cboBaudRate";
            this.cboBaudRate.Size = new System.Drawing.Size(88, 21);
            this.cboBaudRate.TabIndex = 6;
            this.cboBaudRate.SelectedIndexChanged += new System.EventHandler(this.cboBaudRate_SelectedIndexChanged);
            // 
            // tabLEDInputMap
            // 
            this.tabLEDInputMap.BackColor = System.Drawing.Color.Transparent;
            this.tabLEDInputMap.Controls.Add(this.grpInputCodes);
            this.tabLEDInputMap.Controls.Add(this.lvwLEDInputMap);
            this.tabLEDInputMap.Controls.Add(this.grpLEDInputs);
            this.tabLEDInputMap.Location = new System.Drawing.Point(4, 22);
            this.tabLEDInputMap.Name = "tabLEDInputMap";
            this.tabLEDInputMap.Size = new System.Drawing.Size(600, 301);
            this.tabLEDInputMap.TabIndex = 1;
            this.tabLEDInputMap.Text = "LED Input Map";
            this.tabLEDInputMap.UseVisualStyleBackColor = true;
            this.tabLEDInputMap.Visible = false;
            this.tabLEDInputMap.Enter += new System.EventHandler(this.tabLEDInputMap_Enter);
            // 
            // grpInputCodes
            // 
            this.grpInputCodes.Controls.Add(this.lblInputCode);
            this.grpInputCodes.Controls.Add(this.cboInputCode);
            this.grpInputCodes.Controls.Add(this.lblInputType);
            this.grpInputCodes.Controls.Add(this.cboInputType);
            this.grpInputCodes.Controls.Add(this.butEnterInputCode);
            this.grpInputCodes.Controls.Add(this.butClearInputCodes);
            this.grpInputCodes.Controls.Add(this.butAddInputCode);
            this.grpInputCodes.Location = new System.Drawing.Point(302, 10);
            this.grpInputCodes.Name = "grpInputCodes";
            this.grpInputCodes.Size = new System.Drawing.Size(288, 120);
            this.grpInputCodes.TabIndex = 3;
            this.grpInputCodes.TabStop = false;
            this.grpInputCodes.Text = "Input Codes";
            // 
            // lblInputCode
            // 
            this.lblInputCode.AutoSize = true;
            this.lblInputCode.Location = new System.Drawing.Point(12, 64);
            this.lblInputCode.Name = "lblInputCode";
            this.lblInputCode.Size = new System.Drawing.Size(62, 13);
            this.lblInputCode.TabIndex = 24;
            this.lblInputCode.Text = "Input Code:";
            // 
            // cboInputCode
            // 
            this.cboInputCode.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboInputCode.FormattingEnabled = true;
            this.cboInputCode.Location = new System.Drawing.Point(15, 83);
            this.cboInputCode.Name = "cboInputCode";
            this.cboInputCode.Size = new System.Drawing.Size(165, 21);
            this.cboInputCode.TabIndex = 23;
            // 
            // lblInputType
            // 
            this.lblInputType.AutoSize = true;
            this.lblInputType.Location = new System.Drawing.Point(12, 19);
            this.lblInputType.Name = "lblInputType";
            this.lblInputType.Size = new System.Drawing.Size(61, 13);
            this.lblInputType.TabIndex = 22;
            this.lblInputType.Text = "Input Type:";
            // 
            // cboInputType
            // 
            this.cboInputType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboInputType.FormattingEnabled = true;
            this.cboInputType.Location = new System.Drawing.Point(15, 37);
            this.cboInputType.Name = "cboInputType";
            this.cboInputType.Size = new System.Drawing.Size(165, 21);
            this.cboInputType.TabIndex = 4;
            this.cboInputType.SelectedIndexChanged += new System.EventHandler(this.cboInputType_SelectedIndexChanged);
            // 
            // butEnterInputCode
            // 
            this.butEnterInputCode.Location = new System.Drawing.Point(209, 82);
            this.butEnterInputCode.Name = "butEnterInputCode";
            this.butEnterInputCode.Size = new System.Drawing.Size(66, 23);
            this.butEnterInputCode.TabIndex = 3;
            this.butEnterInputCode.Text = "...";
            this.butEnterInputCode.UseVisualStyleBackColor = true;
            this.butEnterInputCode.Click += new System.EventHandler(this.butEnterInputCode_Click);
            // 
            // butClearInputCodes
            // 
            this.butClearInputCodes.Location = new System.Drawing.Point(209, 41);
            this.butClearInputCodes.Name = "butClearInputCodes";
            this.butClearInputCodes.Size = new System.Drawing.Size(66, 23);
            this.butClearInputCodes.TabIndex = 2;
            this.butClearInputCodes.Text = "Clear";
            this.butClearInputCodes.UseVisualStyleBackColor = true;
            this.butClearInputCodes.Click += new System.EventHandler(this.butClearInputCodes_Click);
            // 
            // butAddInputCode
            // 
            this.butAddInputCode.Location = new System.Drawing.Point(209, 16);
            this.butAddInputCode.Name = "butAddInputCode";
            this.butAddInputCode.Size = new System.Drawing.Size(66, 23);
            this.butAddInputCode.TabIndex = 1;
            this.butAddInputCode.Text = "Add";
            this.butAddInputCode.UseVisualStyleBackColor = true;
            this.butAddInputCode.Click += new System.EventHandler(this.butAddInputCode_Click);
            // 
            // lvwLEDInputMap
            // 
            this.lvwLEDInputMap.Activation = System.Windows.Forms.ItemActivation.OneClick;
            this.lvwLEDInputMap.CheckBoxes = true;
            this.lvwLEDInputMap.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.colInputControl,
            this.colInputDevice,
            this.colInputId,
            this.colInputType,
            this.colInputSingle,
            this.colInputRed,
            this.colInputGreen,
            this.colInputBlue,
            this.colInputCodes});
            this.lvwLEDInputMap.FullRowSelect = true;
            this.lvwLEDInputMap.GridLines = true;
            this.lvwLEDInputMap.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
            this.lvwLEDInputMap.HideSelection = false;
            this.lvwLEDInputMap.Location = new System.Drawing.Point(8, 140);
            this.lvwLEDInputMap.MultiSelect = false;
            this.lvwLEDInputMap.Name = "lvwLEDInputMap";
            this.lvwLEDInputMap.Size = new System.Drawing.Size(582, 152);
            this.lvwLEDInputMap.TabIndex = 1;
            this.lvwLEDInputMap.UseCompatibleStateImageBehavior = false;
            this.lvwLEDInputMap.View = System.Windows.Forms.View.Details;
            this.lvwLEDInputMap.ItemChecked += new System.Windows.Forms.ItemCheckedEventHandler(this.lvwLEDInputMap_ItemChecked);
            this.lvwLEDInputMap.SelectedIndexChanged += new System.EventHandler(this.lvwLEDInputMap_SelectedIndexChanged);
            // 
            // colInputControl
            // 
            this.colInputControl.Text = "Control";
            this.colInputControl.Width = 117;
            // 
            // colInputDevice
            // 
            this.colInputDevice.Text = "Device";
            // 
            // colInputId
            // 
            this.colInputId.Text = "Id";
            this.colInputId.Width = 31;
            // 
            // colInputType
            // 
            this.colInputType.Text = "Type";
            this.colInputType.Width = 45;
            // 
            // colInputSingle
            // 
            this.colInputSingle.Text = "Single";
            this.colInputSingle.Width = 46;
            // 
            // colInputRed
            // 
            this.colInputRed.Text = "Red";
            this.colInputRed.Width = 43;
            // 
            // colInputGreen
            // 
            this.colInputGreen.Text = "Green";
            this.colInputGreen.Width = 47;
            // 
            // colInputBlue
            // 
            this.colInputBlue.Text = "Blue";
            this.colInputBlue.Width = 44;
            // 
            // colInputCodes
            // 
            this.colInputCodes.Text = "Input Codes";
            this.colInputCodes.Width = 145;
            // 
            // grpLEDInputs
            // 
            this.grpLEDInputs.Controls.Add(this.lblInputDevice);
            this.grpLEDInputs.Controls.Add(this.cboInputDevice);
            this.grpLEDInputs.Controls.Add(this.lblInputBlue);
            this.grpLEDInputs.Controls.Add(this.nudBlue);
            this.grpLEDInputs.Controls.Add(this.lblInputGreen);
            this.grpLEDInputs.Controls.Add(this.nudGreen);
            this.grpLEDInputs.Controls.Add(this.lblInputRed);
            this.grpLEDInputs.Controls.Add(this.nudRed);
            this.grpLEDInputs.Controls.Add(this.lblInputSingle);
            this.grpLEDInputs.Controls.Add(this.nudSingle);
            this.grpLEDInputs.Controls.Add(this.nudLEDId);
            this.grpLEDInputs.Controls.Add(this.cboLEDType);
            this.grpLEDInputs.Controls.Add(this.lblLEDType);
            this.grpLEDInputs.Controls.Add(this.lblLEDId);
            this.grpLEDInputs.Location = new System.Drawing.Point(8, 10);
            this.grpLEDInputs.Name = "grpLEDInputs";
            this.grpLEDInputs.Size = new System.Drawing.Size(288, 120);
            this.grpLEDInputs.TabIndex = 0;
            this.grpLEDInputs.TabStop = false;
            this.grpLEDInputs.Text = "LED Inputs";
            // 
            // lblInputDevice
            // 
            this.lblInputDevice.AutoSize = true;
            this.lblInputDevice.Location = new System.Drawing.Point(13, 18);
            this.lblInputDevice.Name = "lblInputDevice";
            this.lblInputDevice.Size = new System.Drawing.Size(44, 13);
            this.lblInputDevice.TabIndex = 21;
            this.lblInputDevice.Text = "Device:";
            // 
            // cboInputDevice
            // 
            this.cboInputDevice.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboInputDevice.FormattingEnabled = true;
            this.cboInputDevice.Location = new System.Drawing.Point(16, 38);
            this.cboInputDevice.Name = "cboInputDevice";
            this.cboInputDevice.Size = new System.Drawing.Size(115, 21);
            this.cboInputDevice.TabIndex = 20;
            this.cboInputDevice.SelectedIndexChanged += new System.EventHandler(this.cboInputDevice_SelectedIndexChanged);
            // 
            // lblInputBlue
            // 
            this.lblInputBlue.AutoSize = true;
            this.lblInputBlue.ForeColor = System.Drawing.Color.Blue;
            this.lblInputBlue.Location = new System.Drawing.Point(215, 64);
            this.lblInputBlue.Name = "lblInputBlue";
            this.lblInputBlue.Size = new System.Drawing.Size(31, 13);
            this.lblInputBlue.TabIndex = 19;
            this.lblInputBlue.Text = "Blue:";
            // 
            // nudBlue
            // 
            this.nudBlue.Location = new System.Drawing.Point(218, 81);
            this.nudBlue.Maximum = new decimal(new int[] {
            32,
            0,
            0,
            0});
            this.nudBlue.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.nudBlue.Name = "nudBlue";
            this.nudBlue.ReadOnly = true;
            this.nudBlue.Size = new System.Drawing.Size(51, 20);
            this.nudBlue.TabIndex = 18;
            this.nudBlue.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.nudBlue.ValueChanged += new System.EventHandler(this.nudBlue_ValueChanged);
            // 
            // lblInputGreen
            // 
            this.lblInputGreen.AutoSize = true;
            this.lblInputGreen.ForeColor = System.Drawing.Color.Green;
            this.lblInputGreen.Location = new System.Drawing.Point(158, 64);
            this.lblInputGreen.Name = "lblInputGreen";
            this.lblInputGreen.Size = new System.Drawing.Size(39, 13);
            this.lblInputGreen.TabIndex = 17;
            this.lblInputGreen.Text = "Green:";
            // 
            // nudGreen
            // 
            this.nudGreen.Location = new System.Drawing.Point(161, 81);
            this.nudGreen.Maximum = new decimal(new int[] {
            32,
            0,
            0,
            0});
            this.nudGreen.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.nudGreen.Name = "nudGreen";
            this.nudGreen.ReadOnly = true;
            this.nudGreen.Size = new System.Drawing.Size(51, 20);
            this.nudGreen.TabIndex = 16;
            this.nudGreen.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.nudGreen.ValueChanged += new System.EventHandler(this.nudGreen_ValueChanged);
            // 
            // lblInputRed
            // 
            this.lblInputRed.AutoSize = true;
            this.lblInputRed.ForeColor = System.Drawing.Color.Red;
            this.lblInputRed.Location = new System.Drawing.Point(101, 64);
            this.lblInputRed.Name = "lblInputRed";
            this.lblInputRed.Size = new System.Drawing.Size(30, 13);
            this.lblInputRed.TabIndex = 15;
            this.lblInputRed.Text = "Red:";
            // 
            // nudRed
            // 
            this.nudRed.Location = new System.Drawing.Point(104, 81);
            this.nudRed.Maximum = new decimal(new int[] {
            32,
            0,
            0,
            0});
            this.nudRed.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.nudRed.Name = "nudRed";
            this.nudRed.ReadOnly = true;
            this.nudRed.Size = new System.Drawing.Size(51, 20);
            this.nudRed.TabIndex = 14;
            this.nudRed.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.nudRed.ValueChanged += new System.EventHandler(this.nudRed_ValueChanged);
            // 
            // lblInputSingle
            // 
            this.lblInputSingle.AutoSize = true;
            this.lblInputSingle.Location = new System.Drawing.Point(13, 64);
            this.lblInputSingle.Name = "lblInputSingle";
            this.lblInputSingle.Size = new System.Drawing.Size(39, 13);
            this.lblInputSingle.TabIndex = 13;
            this.lblInputSingle.Text = "Single:";
            // 
            // nudSingle
            // 
            this.nudSingle.Location = new System.Drawing.Point(16, 81);
            this.nudSingle.Maximum = new decimal(new int[] {
            32,
            0,
            0,
            0});
            this.nudSingle.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.nudSingle.Name = "nudSingle";
            this.nudSingle.ReadOnly = true;
            this.nudSingle.Size = new System.Drawing.Size(51, 20);
            this.nudSingle.TabIndex = 12;
            this.nudSingle.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.nudSingle.ValueChanged += new System.EventHandler(this.nudSingle_ValueChanged);
            // 
            // nudLEDId
            // 
            this.nudLEDId.Location = new System.Drawing.Point(177, 16);
            this.nudLEDId.Maximum = new decimal(new int[] {
            32,
            0,
            0,
            0});
            this.nudLEDId.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.nudLEDId.Name = "nudLEDId";
            this.nudLEDId.ReadOnly = true;
            this.nudLEDId.Size = new System.Drawing.Size(94, 20);
            this.nudLEDId.TabIndex = 8;
            this.nudLEDId.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.nudLEDId.ValueChanged += new System.EventHandler(this.nudLEDId_ValueChanged);
            // 
            // cboLEDType
            // 
            this.cboLEDType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboLEDType.FormattingEnabled = true;
            this.cboLEDType.Location = new System.Drawing.Point(177, 38);
            this.cboLEDType.Name = "cboLEDType";
            this.cboLEDType.Size = new System.Drawing.Size(94, 21);
            this.cboLEDType.TabIndex = 7;
            this.cboLEDType.SelectedIndexChanged += new System.EventHandler(this.cboLEDType_SelectedIndexChanged);
            // 
            // lblLEDType
            // 
            this.lblLEDType.Location = new System.Drawing.Point(128, 41);
            this.lblLEDType.Name = "lblLEDType";
            this.lblLEDType.Size = new System.Drawing.Size(44, 18);
            this.lblLEDType.TabIndex = 6;
            this.lblLEDType.Text = "Type:";
            this.lblLEDType.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblLEDId
            // 
            this.lblLEDId.Location = new System.Drawing.Point(127, 18);
            this.lblLEDId.Name = "lblLEDId";
            this.lblLEDId.Size = new System.Drawing.Size(44, 13);
            this.lblLEDId.TabIndex = 0;
            this.lblLEDId.Text = "Id:";
            this.lblLEDId.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // tabProfileEditor
            // 
            this.tabProfileEditor.Controls.Add(this.lvwProfileEditor);
            this.tabProfileEditor.Controls.Add(this.grpSystemProfile);
            this.tabProfileEditor.Controls.Add(this.grpLEDSettings);
            this.tabProfileEditor.Location = new System.Drawing.Point(4, 22);
            this.tabProfileEditor.Name = "tabProfileEditor";
            this.tabProfileEditor.Size = new System.Drawing.Size(600, 301);
            this.tabProfileEditor.TabIndex = 4;
            this.tabProfileEditor.Text = "Profile Editor";
            this.tabProfileEditor.UseVisualStyleBackColor = true;
            this.tabProfileEditor.Enter += new System.EventHandler(this.tabProfileEditor_Enter);
            // 
            // lvwProfileEditor
            // 
            this.lvwProfileEditor.Activation = System.Windows.Forms.ItemActivation.OneClick;
            this.lvwProfileEditor.CheckBoxes = true;
            this.lvwProfileEditor.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.colProfileControl,
            this.colProfileLabel,
            this.colProfileState,
            this.colProfileSingle,
            this.colProfileRed,
            this.colProfileGreen,
            this.colProfileBlue,
            this.colAlwaysActive});
            this.lvwProfileEditor.FullRowSelect = true;
            this.lvwProfileEditor.GridLines = true;
            this.lvwProfileEditor.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
            this.lvwProfileEditor.HideSelection = false;
            this.lvwProfileEditor.Location = new System.Drawing.Point(8, 140);
            this.lvwProfileEditor.MultiSelect = false;
            this.lvwProfileEditor.Name = "lvwProfileEditor";
            this.lvwProfileEditor.Size = new System.Drawing.Size(582, 152);
            this.lvwProfileEditor.TabIndex = 8;
            this.lvwProfileEditor.UseCompatibleStateImageBehavior = false;
            this.lvwProfileEditor.View = System.Windows.Forms.View.Details;
            this.lvwProfileEditor.ItemChecked += new System.Windows.Forms.ItemCheckedEventHandler(this.lvwProfileEditor_ItemChecked);
            this.lvwProfileEditor.SelectedIndexChanged += new System.EventHandler(this.lvwProfileEditor_SelectedIndexChanged);
            // 
            // colProfileControl
            // 
            this.colProfileControl.Text = "Control";
            this.colProfileControl.Width = 116;
            // 
            // colProfileLabel
            // 
            this.colProfileLabel.Text = "Label";
            this.colProfileLabel.Width = 83;
            // 
            // colProfileState
            // 
            this.colProfileState.Text = "State";
            this.colProfileState.Width = 44;
            // 
            // colProfileSingle
            // 
            this.colProfileSingle.Text = "Single";
            this.colProfileSingle.Width = 44;
            // 
            // colProfileRed
            // 
            this.colProfileRed.Text = "Red";
            this.colProfileRed.Width = 44;
            // 
            // colProfileGreen
            // 
            this.colProfileGreen.Text = "Green";
            this.colProfileGreen.Width = 47;
            // 
            // colProfileBlue
            // 
            this.colProfileBlue.Text = "Blue";
            this.colProfileBlue.Width = 44;
            // 
            // colAlwaysActive
            // 
            this.colAlwaysActive.Text = "Always Active";
            this.colAlwaysActive.Width = 83;
            // 
            // grpSystemProfile
            // 
            this.grpSystemProfile.Controls.Add(this.txtControlLabel);
            this.grpSystemProfile.Controls.Add(this.lblControlLabel);
            this.grpSystemProfile.Controls.Add(this.cboSystem);
            this.grpSystemProfile.Controls.Add(this.lblSystem);
            this.grpSystemProfile.Controls.Add(this.lstGameName);
            this.grpSystemProfile.Location = new System.Drawing.Point(8, 10);
            this.grpSystemProfile.Name = "grpSystemProfile";
            this.grpSystemProfile.Size = new System.Drawing.Size(381, 120);
            this.grpSystemProfile.TabIndex = 7;
            this.grpSystemProfile.TabStop = false;
            this.grpSystemProfile.Text = "System Profile";
            // 
            // txtControlLabel
            // 
            this.txtControlLabel.Location = new System.Drawing.Point(14, 85);
            this.txtControlLabel.Name = "txtControlLabel";
            this.txtControlLabel.Size = new System.Drawing.Size(147, 20);
            this.txtControlLabel.TabIndex = 12;
            this.txtControlLabel.TextChanged += new System.EventHandler(this.txtLCDLabel_TextChanged);
            // 
            // lblControlLabel
            // 
            this.lblControlLabel.AutoSize = true;
            this.lblControlLabel.Location = new System.Drawing.Point(11, 69);
            this.lblControlLabel.Name = "lblControlLabel";
            this.lblControlLabel.Size = new System.Drawing.Size(36, 13);
            this.lblControlLabel.TabIndex = 13;
            this.lblControlLabel.Text = "Label:";
            // 
            // cboSystem
            // 
            this.cboSystem.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboSystem.FormattingEnabled = true;
            this.cboSystem.Location = new System.Drawing.Point(14, 38);
            this.cboSystem.Name = "cboSystem";
            this.cboSystem.Size = new System.Drawing.Size(147, 21);
            this.cboSystem.TabIndex = 11;
            this.cboSystem.SelectedIndexChanged += new System.EventHandler(this.cboSystem_SelectedIndexChanged);
            // 
            // lblSystem
            // 
            this.lblSystem.AutoSize = true;
            this.lblSystem.Location = new System.Drawing.Point(11, 22);
            this.lblSystem.Name = "lblSystem";
            this.lblSystem.Size = new System.Drawing.Size(44, 13);
            this.lblSystem.TabIndex = 10;
            this.lblSystem.Text = "System:";
            // 
            // lstGameName
            // 
            this.lstGameName.FormattingEnabled = true;
            this.lstGameName.Location = new System.Drawing.Point(174, 24);
            this.lstGameName.Name = "lstGameName";
            this.lstGameName.Size = new System.Drawing.Size(192, 82);
            this.lstGameName.TabIndex = 2;
            this.lstGameName.SelectedIndexChanged += new System.EventHandler(this.lstGameName_SelectedIndexChanged);
            // 
            // grpLEDSettings
            // 
            this.grpLEDSettings.Controls.Add(this.chkLEDState);
            this.grpLEDSettings.Controls.Add(this.chkAlwaysActive);
            this.grpLEDSettings.Controls.Add(this.trkSingle);
            this.grpLEDSettings.Controls.Add(this.lblProfileBlue);
            this.grpLEDSettings.Controls.Add(this.lblProfileSingle);
            this.grpLEDSettings.Controls.Add(this.lblProfileGreen);
            this.grpLEDSettings.Controls.Add(this.lblProfileRed);
            this.grpLEDSettings.Controls.Add(this.trkBlue);
            this.grpLEDSettings.Controls.Add(this.trkGreen);
            this.grpLEDSettings.Controls.Add(this.trkRed);
            this.grpLEDSettings.Location = new System.Drawing.Point(395, 10);
            this.grpLEDSettings.Name = "grpLEDSettings";
            this.grpLEDSettings.Size = new System.Drawing.Size(195, 120);
            this.grpLEDSettings.TabIndex = 5;
            this.grpLEDSettings.TabStop = false;
            this.grpLEDSettings.Text = "LED Settings";
            // 
            // chkLEDState
            // 
            this.chkLEDState.AutoSize = true;
            this.chkLEDState.Location = new System.Drawing.Point(15, 94);
            this.chkLEDState.Name = "chkLEDState";
            this.chkLEDState.Size = new System.Drawing.Size(51, 17);
            this.chkLEDState.TabIndex = 14;
            this.chkLEDState.Text = "State";
            this.chkLEDState.UseVisualStyleBackColor = true;
            this.chkLEDState.CheckedChanged += new System.EventHandler(this.chkLEDState_CheckedChanged);
            // 
            // chkAlwaysActive
            // 
            this.chkAlwaysActive.AutoSize = true;
            this.chkAlwaysActive.Location = new System.Drawing.Point(90, 94);
            this.chkAlwaysActive.Name = "chkAlwaysActive";
            this.chkAlwaysActive.Size = new System.Drawing.Size(92, 17);
            this.chkAlwaysActive.TabIndex = 13;
            this.chkAlwaysActive.Text = "Always Active";
            this.chkAlwaysActive.UseVisualStyleBackColor = true;
            this.chkAlwaysActive.CheckedChanged += new System.EventHandler(this.chkAlwaysActive_CheckedChanged);
            // 
            // trkSingle
            // 
            this.trkSingle.AutoSize = false;
            this.trkSingle.Location = new System.Drawing.Point(54, 20);
            this.trkSingle.Maximum = 49;
            this.trkSingle.Name = "trkSingle";
            this.trkSingle.Size = new System.Drawing.Size(128, 16);
            this.trkSingle.TabIndex = 8;
            this.trkSingle.TickFrequency = 7;
            this.trkSingle.Scroll += new System.EventHandler(this.trkSingle_Scroll);
            // 
            // lblProfileBlue
            // 
            this.lblProfileBlue.ForeColor = System.Drawing.Color.Blue;
            this.lblProfileBlue.Location = new System.Drawing.Point(10, 73);
            this.lblProfileBlue.Name = "lblProfileBlue";
            this.lblProfileBlue.Size = new System.Drawing.Size(45, 13);
            this.lblProfileBlue.TabIndex = 12;
            this.lblProfileBlue.Text = "Blue:";
            this.lblProfileBlue.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblProfileSingle
            // 
            this.lblProfileSingle.Location = new System.Drawing.Point(10, 22);
            this.lblProfileSingle.Name = "lblProfileSingle";
            this.lblProfileSingle.Size = new System.Drawing.Size(45, 13);
            this.lblProfileSingle.TabIndex = 1;
            this.lblProfileSingle.Text = "Single:";
            this.lblProfileSingle.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblProfileGreen
            // 
            this.lblProfileGreen.ForeColor = System.Drawing.Color.Green;
            this.lblProfileGreen.Location = new System.Drawing.Point(10, 57);
            this.lblProfileGreen.Name = "lblProfileGreen";
            this.lblProfileGreen.Size = new System.Drawing.Size(45, 13);
            this.lblProfileGreen.TabIndex = 11;
            this.lblProfileGreen.Text = "Green:";
            this.lblProfileGreen.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblProfileRed
            // 
            this.lblProfileRed.ForeColor = System.Drawing.Color.Red;
            this.lblProfileRed.Location = new System.Drawing.Point(10, 42);
            this.lblProfileRed.Name = "lblProfileRed";
            this.lblProfileRed.Size = new System.Drawing.Size(45, 13);
            this.lblProfileRed.TabIndex = 10;
            this.lblProfileRed.Text = "Red:";
            this.lblProfileRed.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // trkBlue
            // 
            this.trkBlue.AutoSize = false;
            this.trkBlue.Location = new System.Drawing.Point(54, 73);
            this.trkBlue.Maximum = 49;
            this.trkBlue.Name = "trkBlue";
            this.trkBlue.Size = new System.Drawing.Size(128, 16);
            this.trkBlue.TabIndex = 9;
            this.trkBlue.TickFrequency = 7;
            this.trkBlue.Scroll += new System.EventHandler(this.trkBlue_Scroll);
            // 
            // trkGreen
            // 
            this.trkGreen.AutoSize = false;
            this.trkGreen.Location = new System.Drawing.Point(54, 57);
            this.trkGreen.Maximum = 49;
            this.trkGreen.Name = "trkGreen";
            this.trkGreen.Size = new System.Drawing.Size(128, 16);
            this.trkGreen.TabIndex = 4;
            this.trkGreen.TickFrequency = 7;
            this.trkGreen.Scroll += new System.EventHandler(this.trkGreen_Scroll);
            // 
            // trkRed
            // 
            this.trkRed.AutoSize = false;
            this.trkRed.Location = new System.Drawing.Point(54, 42);
            this.trkRed.Maximum = 49;
            this.trkRed.Name = "trkRed";
            this.trkRed.Size = new System.Drawing.Size(128, 16);
            this.trkRed.TabIndex = 2;
            this.trkRed.TickFrequency = 7;
            this.trkRed.Scroll += new System.EventHandler(this.trkRed_Scroll);
            // 
            // tabEvents
            // 
            this.tabEvents.Controls.Add(this.lvwEvents);
            this.tabEvents.Controls.Add(this.grpEvent);
            this.tabEvents.Controls.Add(this.grpEventDevice);
            this.tabEvents.Location = new System.Drawing.Point(4, 22);
            this.tabEvents.Name = "tabEvents";
            this.tabEvents.Size = new System.Drawing.Size(600, 301);
            this.tabEvents.TabIndex = 5;
            this.tabEvents.Text = "Events";
            this.tabEvents.UseVisualStyleBackColor = true;
            // 
            // lvwEvents
            // 
            this.lvwEvents.CheckBoxes = true;
            this.lvwEvents.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.colEventName,
            this.colDevice,
            this.colValue});
            this.lvwEvents.FullRowSelect = true;
            this.lvwEvents.GridLines = true;
            this.lvwEvents.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
            this.lvwEvents.HideSelection = false;
            this.lvwEvents.Location = new System.Drawing.Point(8, 140);
            this.lvwEvents.MultiSelect = false;
            this.lvwEvents.Name = "lvwEvents";
            this.lvwEvents.Size = new System.Drawing.Size(582, 152);
            this.lvwEvents.TabIndex = 2;
            this.lvwEvents.UseCompatibleStateImageBehavior = false;
            this.lvwEvents.View = System.Windows.Forms.View.Details;
            this.lvwEvents.ItemChecked += new System.Windows.Forms.ItemCheckedEventHandler(this.lvwEvents_ItemChecked);
            this.lvwEvents.SelectedIndexChanged += new System.EventHandler(this.lvwEvents_SelectedIndexChanged);
            // 
            // colEventName
            // 
            this.colEventName.Text = "Name";
            this.colEventName.Width = 144;
            // 
            // colDevice
            // 
            this.colDevice.Text = "Device";
            this.colDevice.Width = 122;
            // 
            // colValue
            // 
            this.colValue.Text = "Value";
            this.colValue.Width = 275;
            // 
            // grpEvent
            // 
            this.grpEvent.Controls.Add(this.rdoEventMame);
            this.grpEvent.Controls.Add(this.rdoEventGameEx);
            this.grpEvent.Location = new System.Drawing.Point(8, 10);
            this.grpEvent.Name = "grpEvent";
            this.grpEvent.Size = new System.Drawing.Size(288, 120);
            this.grpEvent.TabIndex = 1;
            this.grpEvent.TabStop = false;
            this.grpEvent.Text = "Event";
            // 
            // rdoEventMame
            // 
            this.rdoEventMame.AutoSize = true;
            this.rdoEventMame.Location = new System.Drawing.Point(16, 37);
            this.rdoEventMame.Name = "rdoEventMame";
            this.rdoEventMame.Size = new System.Drawing.Size(57, 17);
            this.rdoEventMame.TabIndex = 3;
            this.rdoEventMame.TabStop = true;
            this.rdoEventMame.Text = "MAME";
            this.rdoEventMame.UseVisualStyleBackColor = true;
            // 
            // rdoEventGameEx
            // 
            this.rdoEventGameEx.AutoSize = true;
            this.rdoEventGameEx.Location = new System.Drawing.Point(16, 21);
            this.rdoEventGameEx.Name = "rdoEventGameEx";
            this.rdoEventGameEx.Size = new System.Drawing.Size(65, 17);
            this.rdoEventGameEx.TabIndex = 2;
            this.rdoEventGameEx.TabStop = true;
            this.rdoEventGameEx.Text = "GameEx";
            this.rdoEventGameEx.UseVisualStyleBackColor = true;
            this.rdoEventGameEx.CheckedChanged += new System.EventHandler(this.rdoEventGameEx_CheckedChanged);
            // 
            // grpEventDevice
            // 
            this.grpEventDevice.Controls.Add(this.lblEventType);
            this.grpEventDevice.Controls.Add(this.cboEventType);
            this.grpEventDevice.Controls.Add(this.lblEventValue);
            this.grpEventDevice.Controls.Add(this.cboEventDevice);
            this.grpEventDevice.Controls.Add(this.cboEventValue);
            this.grpEventDevice.Controls.Add(this.lblEventDevice);
            this.grpEventDevice.Controls.Add(this.butLEDEventTest);
            this.grpEventDevice.Controls.Add(this.txtEventValue);
            this.grpEventDevice.Location = new System.Drawing.Point(302, 10);
            this.grpEventDevice.Name = "grpEventDevice";
            this.grpEventDevice.Size = new System.Drawing.Size(288, 120);
            this.grpEventDevice.TabIndex = 3;
            this.grpEventDevice.TabStop = false;
            this.grpEventDevice.Text = "Device";
            // 
            // lblEventType
            // 
            this.lblEventType.AutoSize = true;
            this.lblEventType.Location = new System.Drawing.Point(18, 20);
            this.lblEventType.Name = "lblEventType";
            this.lblEventType.Size = new System.Drawing.Size(34, 13);
            this.lblEventType.TabIndex = 24;
            this.lblEventType.Text = "Type:";
            this.lblEventType.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // cboEventType
            // 
            this.cboEventType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboEventType.Location = new System.Drawing.Point(21, 37);
            this.cboEventType.Name = "cboEventType";
            this.cboEventType.Size = new System.Drawing.Size(92, 21);
            this.cboEventType.TabIndex = 25;
            this.cboEventType.SelectedIndexChanged += new System.EventHandler(this.cboEventType_SelectedIndexChanged);
            // 
            // lblEventValue
            // 
            this.lblEventValue.AutoSize = true;
            this.lblEventValue.Location = new System.Drawing.Point(18, 64);
            this.lblEventValue.Name = "lblEventValue";
            this.lblEventValue.Size = new System.Drawing.Size(37, 13);
            this.lblEventValue.TabIndex = 22;
            this.lblEventValue.Text = "Value:";
            this.lblEventValue.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // cboEventDevice
            // 
            this.cboEventDevice.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboEventDevice.Location = new System.Drawing.Point(122, 38);
            this.cboEventDevice.Name = "cboEventDevice";
            this.cboEventDevice.Size = new System.Drawing.Size(147, 21);
            this.cboEventDevice.TabIndex = 19;
            this.cboEventDevice.SelectedIndexChanged += new System.EventHandler(this.cboEventDevice_SelectedIndexChanged);
            // 
            // cboEventValue
            // 
            this.cboEventValue.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboEventValue.Location = new System.Drawing.Point(21, 81);
            this.cboEventValue.Name = "cboEventValue";
            this.cboEventValue.Size = new System.Drawing.Size(147, 21);
            this.cboEventValue.TabIndex = 23;
            this.cboEventValue.SelectedIndexChanged += new System.EventHandler(this.cboEventValue_SelectedIndexChanged);
            // 
            // lblEventDevice
            // 
            this.lblEventDevice.AutoSize = true;
            this.lblEventDevice.Location = new System.Drawing.Point(119, 21);
            this.lblEventDevice.Name = "lblEventDevice";
            this.lblEventDevice.Size = new System.Drawing.Size(44, 13);
            this.lblEventDevice.TabIndex = 18;
            this.lblEventDevice.Text = "Device:";
            this.lblEventDevice.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // butLEDEventTest
            // 
            this.butLEDEventTest.Location = new System.Drawing.Point(177, 77);
            this.butLEDEventTest.Name = "butLEDEventTest";
            this.butLEDEventTest.Size = new System.Drawing.Size(92, 27);
            this.butLEDEventTest.TabIndex = 21;
            this.butLEDEventTest.Text = "Test";
            this.butLEDEventTest.UseVisualStyleBackColor = true;
            this.butLEDEventTest.Click += new System.EventHandler(this.butLEDEventTest_Click);
            // 
            // txtEventValue
            // 
            this.txtEventValue.Location = new System.Drawing.Point(21, 81);
            this.txtEventValue.Name = "txtEventValue";
            this.txtEventValue.Size = new System.Drawing.Size(147, 20);
            this.txtEventValue.TabIndex = 26;
            this.txtEventValue.TextChanged += new System.EventHandler(this.txtEventValue_TextChanged);
            // 
            // tabOptions1
            // 
            this.tabOptions1.BackColor = System.Drawing.Color.Transparent;
            this.tabOptions1.Controls.Add(this.grpMiscOptions);
            this.tabOptions1.Controls.Add(this.grpColorMapping);
            this.tabOptions1.Controls.Add(this.grpAttractOptions);
            this.tabOptions1.Controls.Add(this.grpLEDOptions);
            this.tabOptions1.Location = new System.Drawing.Point(4, 22);
            this.tabOptions1.Name = "tabOptions1";
            this.tabOptions1.Size = new System.Drawing.Size(600, 301);
            this.tabOptions1.TabIndex = 2;
            this.tabOptions1.Text = "Options 1";
            this.tabOptions1.UseVisualStyleBackColor = true;
            // 
            // grpMiscOptions
            // 
            this.grpMiscOptions.Controls.Add(this.chkVerboseLogging);
            this.grpMiscOptions.Controls.Add(this.chkSamplesEnable);
            this.grpMiscOptions.Location = new System.Drawing.Point(302, 140);
            this.grpMiscOptions.Name = "grpMiscOptions";
            this.grpMiscOptions.Size = new System.Drawing.Size(288, 146);
            this.grpMiscOptions.TabIndex = 18;
            this.grpMiscOptions.TabStop = false;
            this.grpMiscOptions.Text = "Misc Options";
            // 
            // chkVerboseLogging
            // 
            this.chkVerboseLogging.AutoSize = true;
            this.chkVerboseLogging.Location = new System.Drawing.Point(16, 43);
            this.chkVerboseLogging.Name = "chkVerboseLogging";
            this.chkVerboseLogging.Size = new System.Drawing.Size(106, 17);
            this.chkVerboseLogging.TabIndex = 4;
            this.chkVerboseLogging.Text = "Verbose Logging";
            this.chkVerboseLogging.CheckedChanged += new System.EventHandler(this.chkVerboseLogging_CheckedChanged);
            // 
            // chkSamplesEnable
            // 
            this.chkSamplesEnable.AutoSize = true;
            this.chkSamplesEnable.Location = new System.Drawing.Point(16, 27);
            this.chkSamplesEnable.Name = "chkSamplesEnable";
            this.chkSamplesEnable.Size = new System.Drawing.Size(102, 17);
            this.chkSamplesEnable.TabIndex = 3;
            this.chkSamplesEnable.Text = "Enable Samples";
            this.chkSamplesEnable.CheckedChanged += new System.EventHandler(this.chkSamplesEnable_CheckedChanged);
            // 
            // grpColorMapping
            // 
            this.grpColorMapping.Controls.Add(this.cboColors);
            this.grpColorMapping.Controls.Add(this.butColor);
            this.grpColorMapping.Controls.Add(this.txtBlueColor);
            this.grpColorMapping.Controls.Add(this.txtGreenColor);
            this.grpColorMapping.Controls.Add(this.txtRedColor);
            this.grpColorMapping.Controls.Add(this.lblBlueColor);
            this.grpColorMapping.Controls.Add(this.lblGreenColor);
            this.grpColorMapping.Controls.Add(this.lblRedColor);
            this.grpColorMapping.Controls.Add(this.tbBlueColor);
            this.grpColorMapping.Controls.Add(this.tbGreenColor);
            this.grpColorMapping.Controls.Add(this.tbRedColor);
            this.grpColorMapping.Location = new System.Drawing.Point(8, 140);
            this.grpColorMapping.Name = "grpColorMapping";
            this.grpColorMapping.Size = new System.Drawing.Size(288, 146);
            this.grpColorMapping.TabIndex = 17;
            this.grpColorMapping.TabStop = false;
            this.grpColorMapping.Text = "LED Color Mapping";
            // 
            // cboColors
            // 
            this.cboColors.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboColors.FormattingEnabled = true;
            this.cboColors.Location = new System.Drawing.Point(65, 27);
            this.cboColors.Name = "cboColors";
            this.cboColors.Size = new System.Drawing.Size(166, 21);
            this.cboColors.TabIndex = 30;
            this.cboColors.SelectedIndexChanged += new System.EventHandler(this.cboColors_SelectedIndexChanged);
            // 
            // butColor
            // 
            this.butColor.Location = new System.Drawing.Point(221, 62);
            this.butColor.Name = "butColor";
            this.butColor.Size = new System.Drawing.Size(48, 48);
            this.butColor.TabIndex = 19;
            // 
            // txtBlueColor
            // 
            this.txtBlueColor.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.txtBlueColor.Location = new System.Drawing.Point(197, 96);
            this.txtBlueColor.Name = "txtBlueColor";
            this.txtBlueColor.ReadOnly = true;
            this.txtBlueColor.Size = new System.Drawing.Size(18, 13);
            this.txtBlueColor.TabIndex = 29;
            this.txtBlueColor.Text = "0";
            // 
            // txtGreenColor
            // 
            this.txtGreenColor.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.txtGreenColor.Location = new System.Drawing.Point(197, 80);
            this.txtGreenColor.Name = "txtGreenColor";
            this.txtGreenColor.ReadOnly = true;
            this.txtGreenColor.Size = new System.Drawing.Size(18, 13);
            this.txtGreenColor.TabIndex = 26;
            this.txtGreenColor.Text = "0";
            // 
            // txtRedColor
            // 
            this.txtRedColor.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.txtRedColor.Location = new System.Drawing.Point(197, 64);
            this.txtRedColor.Name = "txtRedColor";
            this.txtRedColor.ReadOnly = true;
            this.txtRedColor.Size = new System.Drawing.Size(18, 13);
            this.txtRedColor.TabIndex = 23;
            this.txtRedColor.Text = "0";
            // 
            // lblBlueColor
            // 
            this.lblBlueColor.ForeColor = System.Drawing.Color.Blue;
            this.lblBlueColor.Location = new System.Drawing.Point(17, 94);
            this.lblBlueColor.Name = "lblBlueColor";
            this.lblBlueColor.Size = new System.Drawing.Size(42, 15);
            this.lblBlueColor.TabIndex = 27;
            this.lblBlueColor.Text = "Blue:";
            this.lblBlueColor.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblGreenColor
            // 
            this.lblGreenColor.ForeColor = System.Drawing.Color.Green;
            this.lblGreenColor.Location = new System.Drawing.Point(17, 78);
            this.lblGreenColor.Name = "lblGreenColor";
            this.lblGreenColor.Size = new System.Drawing.Size(42, 15);
            this.lblGreenColor.TabIndex = 24;
            this.lblGreenColor.Text = "Green:";
            this.lblGreenColor.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblRedColor
            // 
            this.lblRedColor.ForeColor = System.Drawing.Color.Red;
            this.lblRedColor.Location = new System.Drawing.Point(17, 62);
            this.lblRedColor.Name = "lblRedColor";
            this.lblRedColor.Size = new System.Drawing.Size(42, 15);
            this.lblRedColor.TabIndex = 21;
            this.lblRedColor.Text = "Red:";
            this.lblRedColor.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // tbBlueColor
            // 
            this.tbBlueColor.AutoSize = false;
            this.tbBlueColor.Location = new System.Drawing.Point(65, 94);
            this.tbBlueColor.Maximum = 49;
            this.tbBlueColor.Name = "tbBlueColor";
            this.tbBlueColor.Size = new System.Drawing.Size(128, 16);
            this.tbBlueColor.TabIndex = 28;
            this.tbBlueColor.TickFrequency = 7;
            this.tbBlueColor.ValueChanged += new System.EventHandler(this.tbBlueColor_ValueChanged);
            // 
            // tbGreenColor
            // 
            this.tbGreenColor.AutoSize = false;
            this.tbGreenColor.Location = new System.Drawing.Point(65, 78);
            this.tbGreenColor.Maximum = 49;
            this.tbGreenColor.Name = "tbGreenColor";
            this.tbGreenColor.Size = new System.Drawing.Size(128, 16);
            this.tbGreenColor.TabIndex = 25;
            this.tbGreenColor.TickFrequency = 7;
            this.tbGreenColor.ValueChanged += new System.EventHandler(this.tbGreenColor_ValueChanged);
            // 
            // tbRedColor
            // 
            this.tbRedColor.AutoSize = false;
            this.tbRedColor.Location = new System.Drawing.Point(65, 62);
            this.tbRedColor.Maximum = 49;
            this.tbRedColor.Name = "tbRedColor";
            this.tbRedColor.Size = new System.Drawing.Size(128, 16);
            this.tbRedColor.TabIndex = 22;
            this.tbRedColor.TickFrequency = 7;
            this.tbRedColor.ValueChanged += new System.EventHandler(this.tbRedColor_ValueChanged);
            // 
            // grpAttractOptions
            // 
            this.grpAttractOptions.Controls.Add(this.chkAttractModeEnable);
            this.grpAttractOptions.Controls.Add(this.butTestAttract);
            this.grpAttractOptions.Controls.Add(this.lblSeconds);
            this.grpAttractOptions.Controls.Add(this.lblChangeAttract);
            this.grpAttractOptions.Controls.Add(this.nudChangeAttract);
            this.grpAttractOptions.Controls.Add(this.chkLWAXAttract);
            this.grpAttractOptions.Controls.Add(this.chkDemoAttract);
            this.grpAttractOptions.Controls.Add(this.chkAudioAttract);
            this.grpAttractOptions.Controls.Add(this.chkPlasmaAttract);
            this.grpAttractOptions.Location = new System.Drawing.Point(302, 10);
            this.grpAttractOptions.Name = "grpAttractOptions";
            this.grpAttractOptions.Size = new System.Drawing.Size(288, 120);
            this.grpAttractOptions.TabIndex = 7;
            this.grpAttractOptions.TabStop = false;
            this.grpAttractOptions.Text = "Attract Mode Options";
            // 
            // chkAttractModeEnable
            // 
            this.chkAttractModeEnable.AutoSize = true;
            this.chkAttractModeEnable.Location = new System.Drawing.Point(16, 43);
            this.chkAttractModeEnable.Name = "chkAttractModeEnable";
            this.chkAttractModeEnable.Size = new System.Drawing.Size(59, 17);
            this.chkAttractModeEnable.TabIndex = 16;
            this.chkAttractModeEnable.Text = "Enable";
            this.chkAttractModeEnable.CheckedChanged += new System.EventHandler(this.chkAttractModeEnable_CheckedChanged);
            // 
            // butTestAttract
            // 
            this.butTestAttract.Location = new System.Drawing.Point(146, 76);
            this.butTestAttract.Name = "butTestAttract";
            this.butTestAttract.Size = new System.Drawing.Size(120, 30);
            this.butTestAttract.TabIndex = 15;
            this.butTestAttract.Text = "Test Attract";
            this.butTestAttract.UseVisualStyleBackColor = true;
            this.butTestAttract.Click += new System.EventHandler(this.butTestAttract_Click);
            // 
            // lblSeconds
            // 
            this.lblSeconds.AutoSize = true;
            this.lblSeconds.Location = new System.Drawing.Point(224, 24);
            this.lblSeconds.Name = "lblSeconds";
            this.lblSeconds.Size = new System.Drawing.Size(47, 13);
            this.lblSeconds.TabIndex = 10;
            this.lblSeconds.Text = "seconds";
            // 
            // lblChangeAttract
            // 
            this.lblChangeAttract.AutoSize = true;
            this.lblChangeAttract.Location = new System.Drawing.Point(16, 24);
            this.lblChangeAttract.Name = "lblChangeAttract";
            this.lblChangeAttract.Size = new System.Drawing.Size(137, 13);
            this.lblChangeAttract.TabIndex = 8;
            this.lblChangeAttract.Text = "Change Attract Mode every";
            this.lblChangeAttract.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // nudChangeAttract
            // 
            this.nudChangeAttract.AutoSize = true;
            this.nudChangeAttract.Location = new System.Drawing.Point(166, 22);
            this.nudChangeAttract.Maximum = new decimal(new int[] {
            60,
            0,
            0,
            0});
            this.nudChangeAttract.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.nudChangeAttract.Name = "nudChangeAttract";
            this.nudChangeAttract.ReadOnly = true;
            this.nudChangeAttract.Size = new System.Drawing.Size(48, 20);
            this.nudChangeAttract.TabIndex = 9;
            this.nudChangeAttract.Value = new decimal(new int[] {
            10,
            0,
            0,
            0});
            this.nudChangeAttract.ValueChanged += new System.EventHandler(this.nudChangeAttract_ValueChanged);
            // 
            // chkLWAXAttract
            // 
            this.chkLWAXAttract.AutoSize = true;
            this.chkLWAXAttract.Location = new System.Drawing.Point(16, 59);
            this.chkLWAXAttract.Name = "chkLWAXAttract";
            this.chkLWAXAttract.Size = new System.Drawing.Size(121, 17);
            this.chkLWAXAttract.TabIndex = 11;
            this.chkLWAXAttract.Text = "LWAX Attract Mode";
            this.chkLWAXAttract.CheckedChanged += new System.EventHandler(this.chkLWAXAttract_CheckedChanged);
            // 
            // chkDemoAttract
            // 
            this.chkDemoAttract.AutoSize = true;
            this.chkDemoAttract.Location = new System.Drawing.Point(16, 75);
            this.chkDemoAttract.Name = "chkDemoAttract";
            this.chkDemoAttract.Size = new System.Drawing.Size(118, 17);
            this.chkDemoAttract.TabIndex = 12;
            this.chkDemoAttract.Text = "Demo Attract Mode";
            this.chkDemoAttract.CheckedChanged += new System.EventHandler(this.chkDemoAttract_CheckedChanged);
            // 
            // chkAudioAttract
            // 
            this.chkAudioAttract.AutoSize = true;
            this.chkAudioAttract.Location = new System.Drawing.Point(16, 91);
            this.chkAudioAttract.Name = "chkAudioAttract";
            this.chkAudioAttract.Size = new System.Drawing.Size(117, 17);
            this.chkAudioAttract.TabIndex = 13;
            this.chkAudioAttract.Text = "Audio Attract Mode";
            this.chkAudioAttract.CheckedChanged += new System.EventHandler(this.chkAudioAttract_CheckedChanged);
            // 
            // chkPlasmaAttract
            // 
            this.chkPlasmaAttract.AutoSize = true;
            this.chkPlasmaAttract.Location = new System.Drawing.Point(146, 59);
            this.chkPlasmaAttract.Name = "chkPlasmaAttract";
            this.chkPlasmaAttract.Size = new System.Drawing.Size(124, 17);
            this.chkPlasmaAttract.TabIndex = 14;
            this.chkPlasmaAttract.Text = "Plasma Attract Mode";
            this.chkPlasmaAttract.CheckedChanged += new System.EventHandler(this.chkPlasmaAttract_CheckedChanged);
            // 
            // grpLEDOptions
            // 
            this.grpLEDOptions.Controls.Add(this.chkLightGameButtonsInList);
            this.grpLEDOptions.Controls.Add(this.chkUseGameExProfileInList);
            this.grpLEDOptions.Controls.Add(this.chkPACDriveEnable);
            this.grpLEDOptions.Controls.Add(this.nudPulseSpeed);
            this.grpLEDOptions.Controls.Add(this.chkLEDsOffGameRun);
            this.grpLEDOptions.Controls.Add(this.chkLEDWizEnable);
            this.grpLEDOptions.Controls.Add(this.lblGlobalPulseSpeed);
            this.grpLEDOptions.Location = new System.Drawing.Point(8, 10);
            this.grpLEDOptions.Name = "grpLEDOptions";
            this.grpLEDOptions.Size = new System.Drawing.Size(288, 120);
            this.grpLEDOptions.TabIndex = 0;
            this.grpLEDOptions.TabStop = false;
            this.grpLEDOptions.Text = "LED Options";
            // 
            // chkLightGameButtonsInList
            // 
            this.chkLightGameButtonsInList.AutoSize = true;
            this.chkLightGameButtonsInList.Location = new System.Drawing.Point(16, 93);
            this.chkLightGameButtonsInList.Name = "chkLightGameButtonsInList";
            this.chkLightGameButtonsInList.Size = new System.Drawing.Size(149, 17);
            this.chkLightGameButtonsInList.TabIndex = 10;
            this.chkLightGameButtonsInList.Text = "Light Game Buttons in List";
            this.chkLightGameButtonsInList.CheckedChanged += new System.EventHandler(this.chkLightGameButtonsInList_CheckedChanged);
            // 
            // chkUseGameExProfileInList
            // 
            this.chkUseGameExProfileInList.AutoSize = true;
            this.chkUseGameExProfileInList.Location = new System.Drawing.Point(16, 78);
            this.chkUseGameExProfileInList.Name = "chkUseGameExProfileInList";
            this.chkUseGameExProfileInList.Size = new System.Drawing.Size(150, 17);
            this.chkUseGameExProfileInList.TabIndex = 9;
            this.chkUseGameExProfileInList.Text = "Use GameEx Profile in List";
            this.chkUseGameExProfileInList.CheckedChanged += new System.EventHandler(this.chkUseGameExProfileInList_CheckedChanged);
            // 
            // chkPACDriveEnable
            // 
            this.chkPACDriveEnable.AutoSize = true;
            this.chkPACDriveEnable.Location = new System.Drawing.Point(16, 40);
            this.chkPACDriveEnable.Name = "chkPACDriveEnable";
            this.chkPACDriveEnable.Size = new System.Drawing.Size(108, 17);
            this.chkPACDriveEnable.TabIndex = 8;
            this.chkPACDriveEnable.Text = "Enable PACDrive";
            this.chkPACDriveEnable.CheckedChanged += new System.EventHandler(this.chkPACDriveEnable_CheckedChanged);
            // 
            // nudPulseSpeed
            // 
            this.nudPulseSpeed.Location = new System.Drawing.Point(227, 23);
            this.nudPulseSpeed.Maximum = new decimal(new int[] {
            7,
            0,
            0,
            0});
            this.nudPulseSpeed.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.nudPulseSpeed.Name = "nudPulseSpeed";
            this.nudPulseSpeed.ReadOnly = true;
            this.nudPulseSpeed.Size = new System.Drawing.Size(48, 20);
            this.nudPulseSpeed.TabIndex = 6;
            this.nudPulseSpeed.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.nudPulseSpeed.ValueChanged += new System.EventHandler(this.nudPulseSpeed_ValueChanged);
            // 
            // chkLEDsOffGameRun
            // 
            this.chkLEDsOffGameRun.AutoSize = true;
            this.chkLEDsOffGameRun.Location = new System.Drawing.Point(16, 63);
            this.chkLEDsOffGameRun.Name = "chkLEDsOffGameRun";
            this.chkLEDsOffGameRun.Size = new System.Drawing.Size(165, 17);
            this.chkLEDsOffGameRun.TabIndex = 3;
            this.chkLEDsOffGameRun.Text = "LEDs Off When Game is Run";
            this.chkLEDsOffGameRun.CheckedChanged += new System.EventHandler(this.chkLEDsOffGameRun_CheckedChanged);
            // 
            // chkLEDWizEnable
            // 
            this.chkLEDWizEnable.AutoSize = true;
            this.chkLEDWizEnable.Location = new System.Drawing.Point(16, 24);
            this.chkLEDWizEnable.Name = "chkLEDWizEnable";
            this.chkLEDWizEnable.Size = new System.Drawing.Size(101, 17);
            this.chkLEDWizEnable.TabIndex = 1;
            this.chkLEDWizEnable.Text = "Enable LEDWiz";
            this.chkLEDWizEnable.CheckedChanged += new System.EventHandler(this.chkLEDWizEnable_CheckedChanged);
            // 
            // lblGlobalPulseSpeed
            // 
            this.lblGlobalPulseSpeed.AutoSize = true;
            this.lblGlobalPulseSpeed.Location = new System.Drawing.Point(151, 25);
            this.lblGlobalPulseSpeed.Name = "lblGlobalPulseSpeed";
            this.lblGlobalPulseSpeed.Size = new System.Drawing.Size(70, 13);
            this.lblGlobalPulseSpeed.TabIndex = 5;
            this.lblGlobalPulseSpeed.Text = "Pulse Speed:";
            this.lblGlobalPulseSpeed.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // tabOptions
            // 
            this.tabOptions.Controls.Add(this.grpRandomSample);
            this.tabOptions.Controls.Add(this.grpRandomSpeech);
            this.tabOptions.Controls.Add(this.grpMameOptions);
            this.tabOptions.Controls.Add(this.grpSpeech);
            this.tabOptions.Location = new System.Drawing.Point(4, 22);
            this.tabOptions.Name = "tabOptions";
            this.tabOptions.Size = new System.Drawing.Size(600, 301);
            this.tabOptions.TabIndex = 6;
            this.tabOptions.Text = "Options 2";
            this.tabOptions.UseVisualStyleBackColor = true;
            // 
            // grpRandomSample
            // 
            this.grpRandomSample.Controls.Add(this.butRandomSampleTest);
            this.grpRandomSample.Controls.Add(this.lblRandomSampleSecs);
            this.grpRandomSample.Controls.Add(this.txtRandomSampleSecs);
            this.grpRandomSample.Controls.Add(this.chkRandomSampleEnabled);
            this.grpRandomSample.Controls.Add(this.butRandomSampleRemove);
            this.grpRandomSample.Controls.Add(this.butRandomSampleAdd);
            this.grpRandomSample.Controls.Add(this.lstRandomSample);
            this.grpRandomSample.Location = new System.Drawing.Point(302, 140);
            this.grpRandomSample.Name = "grpRandomSample";
            this.grpRandomSample.Size = new System.Drawing.Size(288, 146);
            this.grpRandomSample.TabIndex = 3;
            this.grpRandomSample.TabStop = false;
            this.grpRandomSample.Text = "Random Sample";
            // 
            // butRandomSampleTest
            // 
            this.butRandomSampleTest.Location = new System.Drawing.Point(189, 78);
            this.butRandomSampleTest.Name = "butRandomSampleTest";
            this.butRandomSampleTest.Size = new System.Drawing.Size(84, 24);
            this.butRandomSampleTest.TabIndex = 12;
            this.butRandomSampleTest.Text = "Test";
            this.butRandomSampleTest.UseVisualStyleBackColor = true;
            this.butRandomSampleTest.Click += new System.EventHandler(this.butRandomSampleTest_Click);
            // 
            // lblRandomSampleSecs
            // 
            this.lblRandomSampleSecs.AutoSize = true;
            this.lblRandomSampleSecs.Location = new System.Drawing.Point(239, 54);
            this.lblRandomSampleSecs.Name = "lblRandomSampleSecs";
            this.lblRandomSampleSecs.Size = new System.Drawing.Size(31, 13);
            this.lblRandomSampleSecs.TabIndex = 11;
            this.lblRandomSampleSecs.Text = "Secs";
            // 
            // txtRandomSampleSecs
            // 
            this.txtRandomSampleSecs.Location = new System.Drawing.Point(189, 51);
            this.txtRandomSampleSecs.Name = "txtRandomSampleSecs";
            this.txtRandomSampleSecs.Size = new System.Drawing.Size(47, 20);
            this.txtRandomSampleSecs.TabIndex = 10;
            this.txtRandomSampleSecs.TextChanged += new System.EventHandler(this.txtRandomSampleSecs_TextChanged);
            // 
            // chkRandomSampleEnabled
            // 
            this.chkRandomSampleEnabled.AutoSize = true;
            this.chkRandomSampleEnabled.Location = new System.Drawing.Point(188, 25);
            this.chkRandomSampleEnabled.Name = "chkRandomSampleEnabled";
            this.chkRandomSampleEnabled.Size = new System.Drawing.Size(65, 17);
            this.chkRandomSampleEnabled.TabIndex = 9;
            this.chkRandomSampleEnabled.Text = "Enabled";
            this.chkRandomSampleEnabled.UseVisualStyleBackColor = true;
            this.chkRandomSampleEnabled.CheckedChanged += new System.EventHandler(this.chkRandomSampleEnabled_CheckedChanged);
            // 
            // butRandomSampleRemove
            // 
            this.butRandomSampleRemove.Location = new System.Drawing.Point(239, 109);
            this.butRandomSampleRemove.Name = "butRandomSampleRemove";
            this.butRandomSampleRemove.Size = new System.Drawing.Size(34, 24);
            this.butRandomSampleRemove.TabIndex = 8;
            this.butRandomSampleRemove.Text = "-";
            this.butRandomSampleRemove.UseVisualStyleBackColor = true;
            this.butRandomSampleRemove.Click += new System.EventHandler(this.butRandomSampleRemove_Click);
            // 
            // butRandomSampleAdd
            // 
            this.butRandomSampleAdd.Location = new System.Drawing.Point(189, 109);
            this.butRandomSampleAdd.Name = "butRandomSampleAdd";
            this.butRandomSampleAdd.Size = new System.Drawing.Size(34, 24);
            this.butRandomSampleAdd.TabIndex = 7;
            this.butRandomSampleAdd.Text = "+";
            this.butRandomSampleAdd.UseVisualStyleBackColor = true;
            this.butRandomSampleAdd.Click += new System.EventHandler(this.butRandomSampleAdd_Click);
            // 
            // lstRandomSample
            // 
            this.lstRandomSample.FormattingEnabled = true;
            this.lstRandomSample.Location = new System.Drawing.Point(17, 23);
            this.lstRandomSample.Name = "lstRandomSample";
            this.lstRandomSample.Size = new System.Drawing.Size(159, 108);
            this.lstRandomSample.TabIndex = 6;
            // 
            // grpRandomSpeech
            // 
            this.grpRandomSpeech.Controls.Add(this.butRandomSpeechTest);
            this.grpRandomSpeech.Controls.Add(this.txtRandomSpeech);
            this.grpRandomSpeech.Controls.Add(this.lblRandomSpeechSecs);
            this.grpRandomSpeech.Controls.Add(this.txtRandomSpeechSecs);
            this.grpRandomSpeech.Controls.Add(this.chkRandomSpeechEnabled);
            this.grpRandomSpeech.Controls.Add(this.butRandomSpeechRemove);
            this.grpRandomSpeech.Controls.Add(this.butRandomSpeechAdd);
            this.grpRandomSpeech.Controls.Add(this.lstRandomSpeech);
            this.grpRandomSpeech.Location = new System.Drawing.Point(8, 140);
            this.grpRandomSpeech.Name = "grpRandomSpeech";
            this.grpRandomSpeech.Size = new System.Drawing.Size(288, 146);
            this.grpRandomSpeech.TabIndex = 2;
            this.grpRandomSpeech.TabStop = false;
            this.grpRandomSpeech.Text = "Random Speech";
            // 
            // butRandomSpeechTest
            // 
            this.butRandomSpeechTest.Location = new System.Drawing.Point(187, 78);
            this.butRandomSpeechTest.Name = "butRandomSpeechTest";
            this.butRandomSpeechTest.Size = new System.Drawing.Size(84, 24);
            this.butRandomSpeechTest.TabIndex = 7;
            this.butRandomSpeechTest.Text = "Test";
            this.butRandomSpeechTest.UseVisualStyleBackColor = true;
            this.butRandomSpeechTest.Click += new System.EventHandler(this.butRandomSpeechTest_Click);
            // 
            // txtRandomSpeech
            // 
            this.txtRandomSpeech.Location = new System.Drawing.Point(16, 112);
            this.txtRandomSpeech.Name = "txtRandomSpeech";
            this.txtRandomSpeech.Size = new System.Drawing.Size(158, 20);
            this.txtRandomSpeech.TabIndex = 6;
            // 
            // lblRandomSpeechSecs
            // 
            this.lblRandomSpeechSecs.AutoSize = true;
            this.lblRandomSpeechSecs.Location = new System.Drawing.Point(238, 54);
            this.lblRandomSpeechSecs.Name = "lblRandomSpeechSecs";
            this.lblRandomSpeechSecs.Size = new System.Drawing.Size(31, 13);
            this.lblRandomSpeechSecs.TabIndex = 5;
            this.lblRandomSpeechSecs.Text = "Secs";
            // 
            // txtRandomSpeechSecs
            // 
            this.txtRandomSpeechSecs.Location = new System.Drawing.Point(187, 51);
            this.txtRandomSpeechSecs.Name = "txtRandomSpeechSecs";
            this.txtRandomSpeechSecs.Size = new System.Drawing.Size(47, 20);
            this.txtRandomSpeechSecs.TabIndex = 4;
            this.txtRandomSpeechSecs.TextChanged += new System.EventHandler(this.txtRandomSpeechSecs_TextChanged);
            // 
            // chkRandomSpeechEnabled
            // 
            this.chkRandomSpeechEnabled.AutoSize = true;
            this.chkRandomSpeechEnabled.Location = new System.Drawing.Point(187, 25);
            this.chkRandomSpeechEnabled.Name = "chkRandomSpeechEnabled";
            this.chkRandomSpeechEnabled.Size = new System.Drawing.Size(65, 17);
            this.chkRandomSpeechEnabled.TabIndex = 3;
            this.chkRandomSpeechEnabled.Text = "Enabled";
            this.chkRandomSpeechEnabled.UseVisualStyleBackColor = true;
            this.chkRandomSpeechEnabled.CheckedChanged += new System.EventHandler(this.chkRandomSpeechEnabled_CheckedChanged);
            // 
            // butRandomSpeechRemove
            // 
            this.butRandomSpeechRemove.Location = new System.Drawing.Point(236, 109);
            this.butRandomSpeechRemove.Name = "butRandomSpeechRemove";
            this.butRandomSpeechRemove.Size = new System.Drawing.Size(34, 24);
            this.butRandomSpeechRemove.TabIndex = 2;
            this.butRandomSpeechRemove.Text = "-";
            this.butRandomSpeechRemove.UseVisualStyleBackColor = true;
            this.butRandomSpeechRemove.Click += new System.EventHandler(this.butRandomSpeechRemove_Click);
            // 
            // butRandomSpeechAdd
            // 
            this.butRandomSpeechAdd.Location = new System.Drawing.Point(187, 109);
            this.butRandomSpeechAdd.Name = "butRandomSpeechAdd";
            this.butRandomSpeechAdd.Size = new System.Drawing.Size(34, 24);
            this.butRandomSpeechAdd.TabIndex = 1;
            this.butRandomSpeechAdd.Text = "+";
            this.butRandomSpeechAdd.UseVisualStyleBackColor = true;
            this.butRandomSpeechAdd.Click += new System.EventHandler(this.butRandomSpeechAdd_Click);
            // 
            // lstRandomSpeech
            // 
            this.lstRandomSpeech.FormattingEnabled = true;
            this.lstRandomSpeech.Location = new System.Drawing.Point(15, 25);
            this.lstRandomSpeech.Name = "lstRandomSpeech";
            this.lstRandomSpeech.Size = new System.Drawing.Size(159, 82);
            this.lstRandomSpeech.TabIndex = 0;
            // 
            // grpMameOptions
            // 
            this.grpMameOptions.Controls.Add(this.lblIni);
            this.grpMameOptions.Controls.Add(this.txtExe);
            this.grpMameOptions.Controls.Add(this.lblCtrlr);
            this.grpMameOptions.Controls.Add(this.butExe);
            this.grpMameOptions.Controls.Add(this.lblCfg);
            this.grpMameOptions.Controls.Add(this.txtCfg);
            this.grpMameOptions.Controls.Add(this.lblExe);
            this.grpMameOptions.Controls.Add(this.butCfg);
            this.grpMameOptions.Controls.Add(this.butIni);
            this.grpMameOptions.Controls.Add(this.txtCtrlr);
            this.grpMameOptions.Controls.Add(this.txtIni);
            this.grpMameOptions.Controls.Add(this.butCtrlr);
            this.grpMameOptions.Location = new System.Drawing.Point(302, 10);
            this.grpMameOptions.Name = "grpMameOptions";
            this.grpMameOptions.Size = new System.Drawing.Size(288, 120);
            this.grpMameOptions.TabIndex = 1;
            this.grpMameOptions.TabStop = false;
            this.grpMameOptions.Text = "Mame Options";
            // 
            // lblIni
            // 
            this.lblIni.Location = new System.Drawing.Point(7, 90);
            this.lblIni.Name = "lblIni";
            this.lblIni.Size = new System.Drawing.Size(51, 15);
            this.lblIni.TabIndex = 11;
            this.lblIni.Text = "Ini:";
            this.lblIni.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // txtExe
            // 
            this.txtExe.Location = new System.Drawing.Point(64, 19);
            this.txtExe.Name = "txtExe";
            this.txtExe.Size = new System.Drawing.Size(172, 20);
            this.txtExe.TabIndex = 0;
            this.txtExe.TextChanged += new System.EventHandler(this.txtExe_TextChanged);
            // 
            // lblCtrlr
            // 
            this.lblCtrlr.Location = new System.Drawing.Point(7, 67);
            this.lblCtrlr.Name = "lblCtrlr";
            this.lblCtrlr.Size = new System.Drawing.Size(51, 15);
            this.lblCtrlr.TabIndex = 10;
            this.lblCtrlr.Text = "Ctrlr:";
            this.lblCtrlr.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // butExe
            // 
            this.butExe.Location = new System.Drawing.Point(242, 19);
            this.butExe.Name = "butExe";
            this.butExe.Size = new System.Drawing.Size(29, 20);
            this.butExe.TabIndex = 1;
            this.butExe.Text = "...";
            this.butExe.UseVisualStyleBackColor = true;
            this.butExe.Click += new System.EventHandler(this.butExe_Click);
            // 
            // lblCfg
            // 
            this.lblCfg.Location = new System.Drawing.Point(7, 44);
            this.lblCfg.Name = "lblCfg";
            this.lblCfg.Size = new System.Drawing.Size(51, 15);
            this.lblCfg.TabIndex = 9;
            this.lblCfg.Text = "Cfg:";
            this.lblCfg.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // txtCfg
            // 
            this.txtCfg.Location = new System.Drawing.Point(64, 42);
            this.txtCfg.Name = "txtCfg";
            this.txtCfg.Size = new System.Drawing.Size(172, 20);
            this.txtCfg.TabIndex = 2;
            this.txtCfg.TextChanged += new System.EventHandler(this.txtCfg_TextChanged);
            // 
            // lblExe
            // 
            this.lblExe.Location = new System.Drawing.Point(7, 22);
            this.lblExe.Name = "lblExe";
            this.lblExe.Size = new System.Drawing.Size(51, 15);
            this.lblExe.TabIndex = 8;
            this.lblExe.Text = "Exe:";
            this.lblExe.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // butCfg
            // 
            this.butCfg.Location = new System.Drawing.Point(242, 42);
            this.butCfg.Name = "butCfg";
            this.butCfg.Size = new System.Drawing.Size(29, 20);
            this.butCfg.TabIndex = 3;
            this.butCfg.Text = "...";
            this.butCfg.UseVisualStyleBackColor = true;
            this.butCfg.Click += new System.EventHandler(this.butCfg_Click);
            // 
            // butIni
            // 
            this.butIni.Location = new System.Drawing.Point(242, 88);
            this.butIni.Name = "butIni";
            this.butIni.Size = new System.Drawing.Size(29, 20);
            this.butIni.TabIndex = 7;
            this.butIni.Text = "...";
            this.butIni.UseVisualStyleBackColor = true;
            this.butIni.Click += new System.EventHandler(this.butIni_Click);
            // 
            // txtCtrlr
            // 
            this.txtCtrlr.Location = new System.Drawing.Point(64, 65);
            this.txtCtrlr.Name = "txtCtrlr";
            this.txtCtrlr.Size = new System.Drawing.Size(172, 20);
            this.txtCtrlr.TabIndex = 4;
            this.txtCtrlr.TextChanged += new System.EventHandler(this.txtCtrlr_TextChanged);
            // 
            // txtIni
            // 
            this.txtIni.Location = new System.Drawing.Point(64, 88);
            this.txtIni.Name = "txtIni";
            this.txtIni.Size = new System.Drawing.Size(172, 20);
            this.txtIni.TabIndex = 6;
            this.txtIni.TextChanged += new System.EventHandler(this.txtIni_TextChanged);
            // 
            // butCtrlr
            // 
            this.butCtrlr.Location = new System.Drawing.Point(242, 65);
            this.butCtrlr.Name = "butCtrlr";
            this.butCtrlr.Size = new System.Drawing.Size(29, 20);
            this.butCtrlr.TabIndex = 5;
            this.butCtrlr.Text = "...";
            this.butCtrlr.UseVisualStyleBackColor = true;
            this.butCtrlr.Click += new System.EventHandler(this.butCtrlr_Click);
            // 
            // grpSpeech
            // 
            this.grpSpeech.Controls.Add(this.chkSpeechEnabled);
            this.grpSpeech.Controls.Add(this.txtSpeechTest);
            this.grpSpeech.Controls.Add(this.butSpeechTest);
            this.grpSpeech.Controls.Add(this.trkVolume);
            this.grpSpeech.Controls.Add(this.lblVolume);
            this.grpSpeech.Controls.Add(this.trkRate);
            this.grpSpeech.Controls.Add(this.lblRate);
            this.grpSpeech.Controls.Add(this.lblVoice);
            this.grpSpeech.Controls.Add(this.cboVoice);
            this.grpSpeech.Location = new System.Drawing.Point(8, 10);
            this.grpSpeech.Name = "grpSpeech";
            this.grpSpeech.Size = new System.Drawing.Size(288, 120);
            this.grpSpeech.TabIndex = 0;
            this.grpSpeech.TabStop = false;
            this.grpSpeech.Text = "Speech";
            // 
            // chkSpeechEnabled
            // 
            this.chkSpeechEnabled.AutoSize = true;
            this.chkSpeechEnabled.Location = new System.Drawing.Point(23, 23);
            this.chkSpeechEnabled.Name = "chkSpeechEnabled";
            this.chkSpeechEnabled.Size = new System.Drawing.Size(65, 17);
            this.chkSpeechEnabled.TabIndex = 17;
            this.chkSpeechEnabled.Text = "Enabled";
            this.chkSpeechEnabled.UseVisualStyleBackColor = true;
            this.chkSpeechEnabled.CheckedChanged += new System.EventHandler(this.chkSpeechEnabled_CheckedChanged);
            // 
            // txtSpeechTest
            // 
            this.txtSpeechTest.Location = new System.Drawing.Point(93, 21);
            this.txtSpeechTest.Name = "txtSpeechTest";
            this.txtSpeechTest.Size = new System.Drawing.Size(97, 20);
            this.txtSpeechTest.TabIndex = 16;
            this.txtSpeechTest.Text = "This is a test";
            // 
            // butSpeechTest
            // 
            this.butSpeechTest.Location = new System.Drawing.Point(196, 19);
            this.butSpeechTest.Name = "butSpeechTest";
            this.butSpeechTest.Size = new System.Drawing.Size(77, 24);
            this.butSpeechTest.TabIndex = 15;
            this.butSpeechTest.Text = "Test";
            this.butSpeechTest.UseVisualStyleBackColor = true;
            this.butSpeechTest.Click += new System.EventHandler(this.butSpeechTest_Click);
            // 
            // trkVolume
            // 
            this.trkVolume.AutoSize = false;
            this.trkVolume.Location = new System.Drawing.Point(71, 88);
            this.trkVolume.Maximum = 100;
            this.trkVolume.Name = "trkVolume";
            this.trkVolume.Size = new System.Drawing.Size(202, 16);
            this.trkVolume.TabIndex = 14;
            this.trkVolume.TickFrequency = 5;
            this.trkVolume.Scroll += new System.EventHandler(this.trkVolume_Scroll);
            // 
            // lblVolume
            // 
            this.lblVolume.Location = new System.Drawing.Point(14, 89);
            this.lblVolume.Name = "lblVolume";
            this.lblVolume.Size = new System.Drawing.Size(51, 15);
            this.lblVolume.TabIndex = 13;
            this.lblVolume.Text = "Volume:";
            this.lblVolume.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // trkRate
            // 
            this.trkRate.AutoSize = false;
            this.trkRate.Location = new System.Drawing.Point(71, 72);
            this.trkRate.Minimum = -10;
            this.trkRate.Scroll += new System.EventHandler(this.trkRate_Scroll);
            this.trkRate.Name = "trkRate";
            this.trkRate.Size = new System.Drawing.Size(202, 16);
            this.trkRate.TabIndex = 12;
            // 
            // lblRate
            // 
            this.lblRate.Location = new System.Drawing.Point(17, 72);
            this.lblRate.Name = "lblRate";
            this.lblRate.Size = new System.Drawing.Size(48, 17);
            this.lblRate.TabIndex = 11;
            this.lblRate.Text = "Rate:";
            this.lblRate.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblVoice
            // 
            this.lblVoice.Location = new System.Drawing.Point(16, 47);
            this.lblVoice.Name = "lblVoice";
            this.lblVoice.Size = new System.Drawing.Size(49, 18);
            this.lblVoice.TabIndex = 10;
            this.lblVoice.Text = "Voice:";
            this.lblVoice.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // cboVoice
            // 
            this.cboVoice.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboVoice.FormattingEnabled = true;
            this.cboVoice.Location = new System.Drawing.Point(71, 47);
            this.cboVoice.Name = "cboVoice";
            this.cboVoice.Size = new System.Drawing.Size(203, 21);
            this.cboVoice.TabIndex = 9;
            this.cboVoice.SelectedIndexChanged += new System.EventHandler(this.cboVoice_SelectedIndexChanged);
            // 
            // butSave
            // 
            this.butSave.Location = new System.Drawing.Point(8, 437);
            this.butSave.Name = "butSave";
            this.butSave.Size = new System.Drawing.Size(117, 32);
            this.butSave.TabIndex = 39;
            this.butSave.Text = "Save";
            this.butSave.Click += new System.EventHandler(this.butSave_Click);
            // 
            // statusStrip1
            // 
            this.statusStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripStatusLabel1});
            this.statusStrip1.Location = new System.Drawing.Point(0, 475);
            this.statusStrip1.Name = "statusStrip1";
            this.statusStrip1.Size = new System.Drawing.Size(626, 22);
            this.statusStrip1.SizingGrip = false;
            this.statusStrip1.TabIndex = 40;
            this.statusStrip1.Text = "statusStrip1";
            // 
            // toolStripStatusLabel1
            // 
            this.toolStripStatusLabel1.Name = "toolStripStatusLabel1";
            this.toolStripStatusLabel1.Size = new System.Drawing.Size(0, 17);
            // 
            // picHeader
            // 
            this.picHeader.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.picHeader.Image = global::GameEx.Properties.Resources.PluginLCD;
            this.picHeader.Location = new System.Drawing.Point(10, 6);
            this.picHeader.Name = "picHeader";
            this.picHeader.Size = new System.Drawing.Size(604, 94);
            this.picHeader.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.picHeader.TabIndex = 38;
            this.picHeader.TabStop = false;
            // 
            // frmConfig
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.ClientSize = new System.Drawing.Size(626, 497);
            this.Controls.Add(this.statusStrip1);
            this.Controls.Add(this.butSave);
            this.Controls.Add(this.picHeader);
            this.Controls.Add(this.tabPlugin);
            this.Controls.Add(this.butExit);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.Name = "frmConfig";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Configuration";
            this.Load += new System.EventHandler(this.Config_Load);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.Configuration_FormClosed);
            this.tabPlugin.ResumeLayout(false);
            this.tabLCD.ResumeLayout(false);
            this.grpRandomLCD.ResumeLayout(false);
            this.grpRandomLCD.PerformLayout();
            this.grpLCDSettings.ResumeLayout(false);
            this.grpLCDSettings.PerformLayout();
            this.grpBetaBrite.ResumeLayout(false);
            this.grpBetaBrite.PerformLayout();
            this.grpComPort.ResumeLayout(false);
            this.grpComPort.PerformLayout();
            this.tabLEDInputMap.ResumeLayout(false);
            this.grpInputCodes.ResumeLayout(false);
            this.grpInputCodes.PerformLayout();
            this.grpLEDInputs.ResumeLayout(false);
            this.grpLEDInputs.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudBlue)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudGreen)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudRed)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudSingle)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudLEDId)).EndInit();
            this.tabProfileEditor.ResumeLayout(false);
            this.grpSystemProfile.ResumeLayout(false);
            this.grpSystemProfile.PerformLayout();
            this.grpLEDSettings.ResumeLayout(false);
            this.grpLEDSettings.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.trkSingle)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.trkBlue)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.trkGreen)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.trkRed)).EndInit();
            this.tabEvents.ResumeLayout(false);
            this.grpEvent.ResumeLayout(false);
            this.grpEvent.PerformLayout();
            this.grpEventDevice.ResumeLayout(false);
            this.grpEventDevice.PerformLayout();
            this.tabOptions1.ResumeLayout(false);
            this.grpMiscOptions.ResumeLayout(false);
            this.grpMiscOptions.PerformLayout();
            this.grpColorMapping.ResumeLayout(false);
            this.grpColorMapping.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tbBlueColor)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbGreenColor)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbRedColor)).EndInit();
            this.grpAttractOptions.ResumeLayout(false);
            this.grpAttractOptions.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudChangeAttract)).EndInit();
            this.grpLEDOptions.ResumeLayout(false);
            this.grpLEDOptions.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudPulseSpeed)).EndInit();
            this.tabOptions.ResumeLayout(false);
            this.grpRandomSample.ResumeLayout(false);
            this.grpRandomSample.PerformLayout();
            this.grpRandomSpeech.ResumeLayout(false);
            this.grpRandomSpeech.PerformLayout();
            this.grpMameOptions.ResumeLayout(false);
            this.grpMameOptions.PerformLayout();
            this.grpSpeech.ResumeLayout(false);
            this.grpSpeech.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.trkVolume)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.trkRate)).EndInit();
            this.statusStrip1.ResumeLayout(false);
            this.statusStrip1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picHeader)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
    }
}

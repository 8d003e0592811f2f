/*
 * Backs a WinForms settings dialog that edits shared LED, attract-mode, speech, sample and MAME
 * settings held in Global and Settings. The input-map part mirrors Global.InputMaps.InputMap into
 * the lvwLEDInputMap list view, one row per entry in the same order, so a row index is also the
 * map index. Selecting a row loads that entry into the detail controls with their change handlers
 * detached; each later edit writes back into both the map entry and the matching list-view column,
 * and most relight the controls through Global.LEDFunctions.LightControlsNoProfile.
 * PopulateOptions copies stored values into the option controls, and the small handlers push each
 * change straight back.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;

namespace GameEx
{
    public partial class frmConfig : Form
    {
        /// <summary>
        /// Container for designer-created components of the form.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private Button butExit;
        private TabPage tabLCD;
        private GroupBox grpLCDSettings;
        private CheckBox chkLCDEnabled;
        private Label lblScrollSpeed;
        private ComboBox cboScrollSpeed;
        private Label lblLCDFont;
        private ComboBox cboLCDFont;
        private Label lblLCDSize;
        private ComboBox cboLCDSize;
        private Label lblLCDDevice;
        private ComboBox cboLCDDevice;
        private GroupBox grpBetaBrite;
        private ComboBox cboSpecialGraphics;
        private ComboBox cboTextColor;
        private ComboBox cboDisplayMode;
        private Label lblSpecialGraphics;
        private Label lblTextColor;
        private Label lblDisplayMode;
        private GroupBox grpComPort;
        private Button butConfigure;
        private Label lblStopBits;
        private ComboBox cboStopBits;
        private Label lblParity;
        private ComboBox cboParity;
        private Label lblDataBits;
        private ComboBox cboDataBits;
        private Label lblBaudRate;
        private Label lblComPort;
        private ComboBox cboPortNum;
        private ComboBox cboBaudRate;
        private TabPage tabLEDInputMap;
        private TabPage tabOptions1;
        private GroupBox grpLEDOptions;
        private NumericUpDown nudChangeAttract;
        private NumericUpDown nudPulseSpeed;
        private CheckBox chkPlasmaAttract;
        private Label lblChangeAttract;
        private CheckBox chkDemoAttract;
        private CheckBox chkLEDsOffGameRun;
        private CheckBox chkLEDWizEnable;
        private CheckBox chkLWAXAttract;
        private CheckBox chkAudioAttract;
        private Label lblGlobalPulseSpeed;
        private GroupBox grpAttractOptions;
        private Label lblSeconds;
        private TabControl tabPlugin;
        private TrackBar tbBlueColor;
        private TrackBar tbGreenColor;
        private TrackBar tbRedColor;
        private Label lblRedColor;
        private Label lblGreenColor;
        private Label lblBlueColor;
        private TextBox txtRedColor;
        private TextBox txtGreenColor;
        private TextBox txtBlueColor;
        private Button butColor;
        private GroupBox grpColorMapping;
        private Button butTestLCD;
        private Button butTestAttract;
        private GroupBox grpLEDInputs;
        /// <summary>
        /// Column layout used throughout: sub-item 0 is the control name, then 1 Device, 2 Id, 3
        /// Type, 4 Single, 5 Red, 6 Green, 7 Blue and 8 the joined input codes; row N always shows
        /// InputMap[N].
        /// </summary>
        private ListView lvwLEDInputMap;
        private GroupBox grpInputCodes;
        private Button butClearInputCodes;
        private Button butAddInputCode;
        private Label lblLEDId;
        private TabPage tabProfileEditor;
        private TrackBar trkSingle;
        private Label lblProfileSingle;
        private GroupBox grpLEDSettings;
        private Label lblProfileBlue;
        private Label lblProfileGreen;
        private Label lblProfileRed;
        private TrackBar trkBlue;
        private TrackBar trkGreen;
        private TrackBar trkRed;
        private ListView lvwProfileEditor;
        private ColumnHeader colProfileControl;
        private ColumnHeader colProfileSingle;
        private ColumnHeader colProfileRed;
        private ColumnHeader colProfileBlue;
        private ColumnHeader colAlwaysActive;
        private ColumnHeader colProfileGreen;
        private GroupBox grpSystemProfile;
        /// <summary>
        /// Holds the LED types allowed for the selected row's device; SetLEDType refills it, and
        /// index 0 is "Single" for both devices it handles.
        /// </summary>
        private ComboBox cboLEDType;
        private Label lblLEDType;
        private CheckBox chkAlwaysActive;
        private ListBox lstGameName;
        private ComboBox cboSystem;
        private Label lblSystem;
        private NumericUpDown nudLEDId;
        private CheckBox chkLEDState;
        private ColumnHeader colProfileState;
        private ColumnHeader colProfileLabel;
        private Label lblControlLabel;
        private TextBox txtControlLabel;
        private PictureBox picHeader;
        private ColumnHeader colInputControl;
        private ColumnHeader colInputId;
        private ColumnHeader colInputType;
        private ColumnHeader colInputSingle;
        private ColumnHeader colInputRed;
        private ColumnHeader colInputGreen;
        private ColumnHeader colInputBlue;
        private ColumnHeader colInputCodes;
        private Label lblInputBlue;
        private NumericUpDown nudBlue;
        private Label lblInputGreen;
        private NumericUpDown nudGreen;
        private Label lblInputRed;
        private NumericUpDown nudRed;
        private Label lblInputSingle;
        private NumericUpDown nudSingle;
        private TabPage tabEvents;
        private GroupBox grpEvent;
        private ListView lvwEvents;
        private ColumnHeader colEventName;
        private ColumnHeader colValue;
        private RadioButton rdoEventMame;
        private RadioButton rdoEventGameEx;
        private Button butLEDEventTest;
        private Label lblEventDevice;
        private ComboBox cboEventDevice;
        private Label lblEventValue;
        private ComboBox cboEventValue;
        private Label lblEventType;
        private ComboBox cboEventType;
        private ColumnHeader colDevice;
        private GroupBox grpEventDevice;
        private TextBox txtEventValue;
        /// <summary>
        /// Its items follow LEDColor.ColorNames, so its SelectedIndex is used directly as an index
        /// into LEDColor.ColorArray.
        /// </summary>
        private ComboBox cboColors;
        private GroupBox grpMiscOptions;
        private Button butSave;
        private ColumnHeader colInputDevice;
        private Label lblInputDevice;
        private ComboBox cboInputDevice;
        private TabPage tabOptions;
        private GroupBox grpSpeech;
        private GroupBox grpRandomSample;
        private GroupBox grpRandomSpeech;
        private GroupBox grpMameOptions;
        private TextBox txtExe;
        private Button butExe;
        private Button butIni;
        private TextBox txtIni;
        private Button butCtrlr;
        private TextBox txtCtrlr;
        private Button butCfg;
        private TextBox txtCfg;
        private Label lblIni;
        private Label lblCtrlr;
        private Label lblCfg;
        private Label lblExe;
        private CheckBox chkPACDriveEnable;
        private ListBox lstRandomSpeech;
        private Button butRandomSpeechAdd;
        private TextBox txtRandomSpeechSecs;
        private CheckBox chkRandomSpeechEnabled;
        private Button butRandomSpeechRemove;
        private Label lblRandomSampleSecs;
        private TextBox txtRandomSampleSecs;
        private CheckBox chkRandomSampleEnabled;
        private Button butRandomSampleRemove;
        private Button butRandomSampleAdd;
        private ListBox lstRandomSample;
        private Label lblRandomSpeechSecs;
        private TextBox txtRandomSpeech;
        private CheckBox chkSpeechEnabled;
        private TextBox txtSpeechTest;
        private Button butSpeechTest;
        private TrackBar trkVolume;
        private Label lblVolume;
        private TrackBar trkRate;
        private Label lblRate;
        private Label lblVoice;
        private ComboBox cboVoice;
        private Button butRandomSpeechTest;
        private Button butRandomSampleTest;
        private CheckBox chkSamplesEnable;
        private CheckBox chkAttractModeEnable;
        private CheckBox chkRandomSpecialGraphics;
        private GroupBox grpRandomLCD;
        private Button butRandomLCDTest;
        private TextBox txtRandomLCD;
        private TextBox txtRandomLCDSecs;
        private CheckBox chkRandomLCDEnabled;
        private Button butRandomLCDRemove;
        private Button butRandomLCDAdd;
        private ListBox lstRandomLCD;
        private Label lblRandomLCDSecs;
        private StatusStrip statusStrip1;
        private ToolStripStatusLabel toolStripStatusLabel1;
        private CheckBox chkUSB;
        private CheckBox chkLightGameButtonsInList;
        private CheckBox chkUseGameExProfileInList;
        private CheckBox chkVerboseLogging;
        private Button butEnterInputCode;
        private Label lblInputCode;
        /// <summary>
        /// Filled by cboInputType_SelectedIndexChanged with key, joystick or mouse codes, depending
        /// on the chosen code type.
        /// </summary>
        private ComboBox cboInputCode;
        private Label lblInputType;
        private ComboBox cboInputType;

        /// <summary>
        /// Rebuilds the whole input-map list from Global.InputMaps and resets the device and
        /// code-type pickers.
        /// </summary>
        private void PopulateLEDInputMap()
        {
            // Detached while rows are built, because setting each row's Checked raises
            // ItemChecked, which would write Enabled back and relight once per row.
            lvwLEDInputMap.SelectedIndexChanged -= new System.EventHandler(this.lvwLEDInputMap_SelectedIndexChanged);
            lvwLEDInputMap.ItemChecked -= new ItemCheckedEventHandler(this.lvwLEDInputMap_ItemChecked);

            cboInputDevice.Items.Clear();
            cboInputDevice.Items.AddRange(InputMapNode.DeviceTypeString);

            cboInputType.Items.Clear();
            // Clear leaves cboInputType with no selection (-1), so assigning 0 below is always a
            // real change; the code-type handler then fills cboInputCode from the chosen text.
            cboInputType.Items.AddRange(InputCodeType);
            cboInputType.SelectedIndex = 0;

            lvwLEDInputMap.Items.Clear();
            // Rows are appended to an empty list in map order, which keeps row idx matched to
            // InputMap[idx] for every handler that reads SelectedItems[0].Index.
            for (int idx = 0; idx < Global.InputMaps.InputMap.Count; idx++)
            {
                lvwLEDInputMap.Items.Add(Global.InputMaps.InputMap[idx].Control);
                // Must be false for the per-sub-item ForeColor set below to show; with it true,
                // every cell takes the row's style.
                lvwLEDInputMap.Items[idx].UseItemStyleForSubItems = false;
                lvwLEDInputMap.Items[idx].Checked = Global.InputMaps.InputMap[idx].Enabled;
                lvwLEDInputMap.Items[idx].SubItems.AddRange(new string[] { 
                    Global.InputMaps.InputMap[idx].Device, 
                    Global.InputMaps.InputMap[idx].Id.ToString(),
                    Global.InputMaps.InputMap[idx].Type, 
                    Global.InputMaps.InputMap[idx].Single.ToString(), 
                    Global.InputMaps.InputMap[idx].Red.ToString(), 
                    Global.InputMaps.InputMap[idx].Green.ToString(), 
                    Global.InputMaps.InputMap[idx].Blue.ToString(), 
                    Global.InputMaps.InputMap[idx].InputCodesToString() });

                // Tints the Red, Green and Blue columns (sub-items 5, 6 and 7) with their own
                // color.
                lvwLEDInputMap.Items[idx].SubItems[5].ForeColor = Color.Red;
                lvwLEDInputMap.Items[idx].SubItems[6].ForeColor = Color.Green;
                lvwLEDInputMap.Items[idx].SubItems[7].ForeColor = Color.Blue;
            }

            for (int idx = 0; idx < lvwLEDInputMap.Columns.Count; idx++)
            {
                // -2 is the list view's autosize width, so each column refits after the rows are
                // filled.
                lvwLEDInputMap.Columns[idx].Width = -2;
            }

            // Reattached only after every row exists, so user checks and selections from here on
            // write to the map.
            lvwLEDInputMap.SelectedIndexChanged += new System.EventHandler(this.lvwLEDInputMap_SelectedIndexChanged);
            lvwLEDInputMap.ItemChecked += new ItemCheckedEventHandler(this.lvwLEDInputMap_ItemChecked);
        }

        /// <summary>
        /// Swaps the code list to match the chosen code type and selects its first entry, which
        /// assumes each code list has at least one item; any other text leaves cboInputCode as it
        /// was.
        /// </summary>
        private void cboInputType_SelectedIndexChanged(object sender, EventArgs e)
        {
            switch (cboInputType.Text)
            {
                case "Key Code":
                    cboInputCode.Items.Clear();
                    cboInputCode.Items.AddRange(Global.InputCodes.KeyCodes);
                    cboInputCode.SelectedIndex = 0;
                    break;
                case "Joystick Code":
                    cboInputCode.Items.Clear();
                    cboInputCode.Items.AddRange(Global.InputCodes.JoyCodes);
                    cboInputCode.SelectedIndex = 0;
                    break;
                case "Mouse Code":
                    cboInputCode.Items.Clear();
                    cboInputCode.Items.AddRange(Global.InputCodes.MouseCodes);
                    cboInputCode.SelectedIndex = 0;
                    break;
            }
        }

        /// <summary>
        /// Passes 49 to SetLEDIntensityAll for every LEDWiz LED, then reselects row 0 so the detail
        /// controls load that entry and the LEDs relight.
        /// </summary>
        private void tabLEDInputMap_Enter(object sender, EventArgs e)
        {
            Global.LEDWiz.SetLEDIntensityAll(49);

            // Clearing first makes adding index 0 a real change even if row 0 was already
            // selected; the clear's own SelectedIndexChanged finds nothing selected and does
            // nothing.
            lvwLEDInputMap.SelectedIndices.Clear();
            // Assumes the map has at least one row.
            lvwLEDInputMap.SelectedIndices.Add(0);
        }

        /// <summary>
        /// Stores the new device for the selected row; like the other editors it needs a row
        /// selected, since SelectedItems[0] is read unguarded.
        /// </summary>
        private void cboInputDevice_SelectedIndexChanged(object sender, EventArgs e)
        {
            int idx = lvwLEDInputMap.SelectedItems[0].Index;
            string text = cboInputDevice.Text;

            // Must be stored before SetLEDType, which switches on the entry's Device rather than
            // on the combo text.
            Global.InputMaps.InputMap[idx].Device = text;
            lvwLEDInputMap.Items[idx].SubItems[1].Text = text;

            SetLEDType();
            // SetLEDType has just refilled cboLEDType, so index 0 ("Single") is a fresh selection;
            // once a row has been selected, this raises cboLEDType_SelectedIndexChanged, which
            // stores the type and relights.
            cboLEDType.SelectedIndex = 0;
        }

        /// <summary>
        /// Writes the LED id to the selected entry and column 2; the value goes through text and
        /// Convert.StrToInt, and SetLEDType limits it to 1..16 for both known devices.
        /// </summary>
        private void nudLEDId_ValueChanged(object sender, EventArgs e)
        {
            int idx = lvwLEDInputMap.SelectedItems[0].Index;
            string text = nudLEDId.Value.ToString();

            Global.InputMaps.InputMap[idx].Id = Convert.StrToInt(text);
            lvwLEDInputMap.Items[idx].SubItems[2].Text = text;
        }

        /// <summary>
        /// Sets the ranges and type choices of the detail controls to suit the selected entry's
        /// device; a device other than these two leaves the previous ranges and items in place.
        /// </summary>
        private void SetLEDType()
        {
            int idx = lvwLEDInputMap.SelectedItems[0].Index;
            switch(Global.InputMaps.InputMap[idx].Device)
            {
                case "LEDWiz":
                    nudLEDId.Minimum = 1;
                    nudLEDId.Maximum = 16;
                    cboLEDType.Items.Clear();
                    cboLEDType.Items.Add("Single");
                    cboLEDType.Items.Add("RGB");
                    // LEDWiz allows Single or RGB, with each channel number from 1 to 32.
                    nudSingle.Minimum = 1;
                    nudSingle.Maximum = 32;
                    nudRed.Minimum = 1;
                    nudRed.Maximum = 32;
                    nudGreen.Minimum = 1;
                    nudGreen.Maximum = 32;
                    nudBlue.Minimum = 1;
                    nudBlue.Maximum = 32;
                    break;
                // PACDrive allows only Single, with the channel number from 1 to 16.
                case "PACDrive":
                    nudLEDId.Minimum = 1;
                    nudLEDId.Maximum = 16;
                    cboLEDType.Items.Clear();
                    cboLEDType.Items.Add("Single");
                    nudSingle.Minimum = 1;
                    nudSingle.Maximum = 16;
                    // Clamps the stored value before it is loaded into nudSingle, whose Value
                    // setter rejects numbers above Maximum; e.g. a PACDrive entry with Single 20
                    // becomes 16, column 4 shows "16", and the later nudSingle.Value = 16
                    // succeeds.
                    if(Global.InputMaps.InputMap[idx].Single > 16)
                    {
                        Global.InputMaps.InputMap[idx].Single = 16;
                        lvwLEDInputMap.Items[idx].SubItems[4].Text = Global.InputMaps.InputMap[idx].Single.ToString();
                    }
                    break;
            }
        }

        /// <summary>
        /// Enables only the channel inputs that fit the chosen type: the single channel for
        /// "Single", the three color channels for "RGB"; any other text leaves them unchanged.
        /// </summary>
        private void SetLEDInputState()
        {
            switch(cboLEDType.Text)
            {
                case "Single":
                    nudSingle.Enabled = true;
                    nudRed.Enabled = false;
                    nudGreen.Enabled = false;
                    nudBlue.Enabled = false;
                    break;
                case "RGB":
                    nudSingle.Enabled = false;
                    nudRed.Enabled = true;
                    nudGreen.Enabled = true;
                    nudBlue.Enabled = true;
                    break;
            }
        }

        /// <summary>
        /// Updates which channel inputs are editable, then stores the type in the entry and column
        /// 3 and relights with the new type.
        /// </summary>
        private void cboLEDType_SelectedIndexChanged(object sender, EventArgs e)
        {
            int idx = lvwLEDInputMap.SelectedItems[0].Index;
            string text = cboLEDType.Text;

            SetLEDInputState();

            Global.InputMaps.InputMap[idx].Type = text;
            lvwLEDInputMap.Items[idx].SubItems[3].Text = text;

            Global.LEDFunctions.LightControlsNoProfile();
        }

        /// <summary>
        /// Stores the single-LED channel in the entry and column 4, then relights so the change
        /// shows on the hardware at once.
        /// </summary>
        private void nudSingle_ValueChanged(object sender, EventArgs e)
        {
            int idx = lvwLEDInputMap.SelectedItems[0].Index;
            string text = nudSingle.Value.ToString();

            Global.InputMaps.InputMap[idx].Single = Convert.StrToInt(text);
            lvwLEDInputMap.Items[idx].SubItems[4].Text = text;

            Global.LEDFunctions.LightControlsNoProfile();
        }

        /// <summary>
        /// Same as the single channel, for the red channel in column 5.
        /// </summary>
        private void nudRed_ValueChanged(object sender, EventArgs e)
        {
            int idx = lvwLEDInputMap.SelectedItems[0].Index;
            string text = nudRed.Value.ToString();

            Global.InputMaps.InputMap[idx].Red = Convert.StrToInt(text);
            lvwLEDInputMap.Items[idx].SubItems[5].Text = text;

            Global.LEDFunctions.LightControlsNoProfile();
        }

        /// <summary>
        /// Same pattern for the green channel in column 6.
        /// </summary>
        private void nudGreen_ValueChanged(object sender, EventArgs e)
        {
            int idx = lvwLEDInputMap.SelectedItems[0].Index;
            string text = nudGreen.Value.ToString();

            Global.InputMaps.InputMap[idx].Green = Convert.StrToInt(text);
            lvwLEDInputMap.Items[idx].SubItems[6].Text = text;

            Global.LEDFunctions.LightControlsNoProfile();
        }

        /// <summary>
        /// Same pattern for the blue channel in column 7.
        /// </summary>
        private void nudBlue_ValueChanged(object sender, EventArgs e)
        {
            int idx = lvwLEDInputMap.SelectedItems[0].Index;
            string text = nudBlue.Value.ToString();

            Global.InputMaps.InputMap[idx].Blue = Convert.StrToInt(text);
            lvwLEDInputMap.Items[idx].SubItems[7].Text = text;

            Global.LEDFunctions.LightControlsNoProfile();
        }

        /// <summary>
        /// Appends the code chosen in cboInputCode to the entry, re-renders column 8 from the whole
        /// list, and refits that column because the text only grows.
        /// </summary>
        private void butAddInputCode_Click(object sender, EventArgs e)
        {
            int idx = lvwLEDInputMap.SelectedItems[0].Index;
            string text = cboInputCode.Text;

            Global.InputMaps.InputMap[idx].InputCodes.Add(text);
            lvwLEDInputMap.Items[idx].SubItems[8].Text = Global.InputMaps.InputMap[idx].InputCodesToString();
            lvwLEDInputMap.Columns[8].Width = -2;
        }

        /// <summary>
        /// Removes every input code from the entry and blanks column 8.
        /// </summary>
        private void butClearInputCodes_Click(object sender, EventArgs e)
        {
            int idx = lvwLEDInputMap.SelectedItems[0].Index;

            Global.InputMaps.InputMap[idx].InputCodes.Clear();
            lvwLEDInputMap.Items[idx].SubItems[8].Text = "";
        }

        /// <summary>
        /// Captures a code from the frmInput dialog; the result is read from the static
        /// frmInput.InputName only when the dialog returns OK.
        /// </summary>
        private void butEnterInputCode_Click(object sender, EventArgs e)
        {
            using (frmInput frm = new frmInput())
            {
                if (frm.ShowDialog(this) == DialogResult.OK)
                {      
                    int idx = lvwLEDInputMap.SelectedItems[0].Index;
                    string text = frmInput.InputName;

                    // An empty or null capture clears all of the entry's codes; any other result
                    // is appended, as the Add button does.
                    if (String.IsNullOrEmpty(text))
                    {
                        Global.InputMaps.InputMap[idx].InputCodes.Clear();
                        lvwLEDInputMap.Items[idx].SubItems[8].Text = "";
                    }
                    else
                    {
                        Global.InputMaps.InputMap[idx].InputCodes.Add(text);
                        lvwLEDInputMap.Items[idx].SubItems[8].Text = Global.InputMaps.InputMap[idx].InputCodesToString();
                    }
                }
            }
        }

        /// <summary>
        /// Relies on row index equalling map index to store the checkbox as the entry's Enabled
        /// flag, then relights.
        /// </summary>
        private void lvwLEDInputMap_ItemChecked(object sender, ItemCheckedEventArgs e)
        {
            Global.InputMaps.InputMap[e.Item.Index].Enabled = e.Item.Checked;
            Global.LEDFunctions.LightControlsNoProfile();
        }

        /// <summary>
        /// Loads the newly selected entry into the detail controls; clearing a selection also
        /// raises this event, hence the count check.
        /// </summary>
        private void lvwLEDInputMap_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (lvwLEDInputMap.SelectedIndices.Count > 0)
            {
                int idx = lvwLEDInputMap.SelectedItems[0].Index;

                // Every editing handler is detached while values load; otherwise each assignment
                // below would write the same value back into the entry and relight once per
                // control.
                lvwLEDInputMap.SelectedIndexChanged -= new System.EventHandler(this.lvwLEDInputMap_SelectedIndexChanged);
                lvwLEDInputMap.ItemChecked -= new ItemCheckedEventHandler(this.lvwLEDInputMap_ItemChecked);

                cboInputDevice.SelectedIndexChanged -= new System.EventHandler(this.cboInputDevice_SelectedIndexChanged);
                nudLEDId.ValueChanged -= new System.EventHandler(this.nudLEDId_ValueChanged);
                cboLEDType.SelectedIndexChanged -= new System.EventHandler(this.cboLEDType_SelectedIndexChanged);
                nudSingle.ValueChanged -= new System.EventHandler(this.nudSingle_ValueChanged);
                nudRed.ValueChanged -= new System.EventHandler(this.nudRed_ValueChanged);
                nudGreen.ValueChanged -= new System.EventHandler(this.nudGreen_ValueChanged);
                nudBlue.ValueChanged -= new System.EventHandler(this.nudBlue_ValueChanged);

                // Runs before the values are assigned so that cboLEDType holds the type names and
                // the numeric ranges fit this device, as the Value setters reject out-of-range
                // numbers.
                SetLEDType();

                cboInputDevice.Text = Global.InputMaps.InputMap[idx].Device;
                nudLEDId.Value = Global.InputMaps.InputMap[idx].Id;
                // Matches only if the stored type is one of the names SetLEDType just added.
                cboLEDType.Text = Global.InputMaps.InputMap[idx].Type;
                nudSingle.Value = Global.InputMaps.InputMap[idx].Single;
                nudRed.Value = Global.InputMaps.InputMap[idx].Red;
                nudGreen.Value = Global.InputMaps.InputMap[idx].Green;
                nudBlue.Value = Global.InputMaps.InputMap[idx].Blue;
                // Called after the type text is set, so the enabled inputs match the loaded type.
                SetLEDInputState();

                // Reattached in the same set that was removed; after the first selection the
                // detail handlers are live, even if they weren't wired before.
                lvwLEDInputMap.SelectedIndexChanged += new System.EventHandler(this.lvwLEDInputMap_SelectedIndexChanged);
                lvwLEDInputMap.ItemChecked += new ItemCheckedEventHandler(this.lvwLEDInputMap_ItemChecked);

                cboInputDevice.SelectedIndexChanged += new System.EventHandler(this.cboInputDevice_SelectedIndexChanged);
                nudLEDId.ValueChanged += new System.EventHandler(this.nudLEDId_ValueChanged);
                cboLEDType.SelectedIndexChanged += new System.EventHandler(this.cboLEDType_SelectedIndexChanged);
                nudSingle.ValueChanged += new System.EventHandler(this.nudSingle_ValueChanged);
                nudRed.ValueChanged += new System.EventHandler(this.nudRed_ValueChanged);
                nudGreen.ValueChanged += new System.EventHandler(this.nudGreen_ValueChanged);
                nudBlue.ValueChanged += new System.EventHandler(this.nudBlue_ValueChanged);

                // One relight for the whole selection instead of one per loaded control.
                Global.LEDFunctions.LightControlsNoProfile();
            }
        }

        /// <summary>
        /// Copies current LED, attract, speech, sample, logging, MAME path and random-item values
        /// into the option controls.
        /// </summary>
        private void PopulateOptions()
        {
            chkLEDWizEnable.Checked = Global.LEDWiz.Enabled;
            nudPulseSpeed.Value = Global.LEDWiz.PulseSpeed;
            chkPACDriveEnable.Checked = Global.PACDrive.Enabled;
            chkLEDsOffGameRun.Checked = Settings.LED.LEDsOffGameRun;
            chkUseGameExProfileInList.Checked = Settings.LED.UseGameExProfileInList;
            chkLightGameButtonsInList.Checked = Settings.LED.LightGameButtonsInList;

            chkAttractModeEnable.Checked = Settings.AttractMode.Enabled;
            nudChangeAttract.Value = Settings.AttractMode.ChangeAttract;
            chkLWAXAttract.Checked = Settings.AttractMode.LWAXAttract;
            chkDemoAttract.Checked = Settings.AttractMode.DemoAttract;
            chkAudioAttract.Checked = Settings.AttractMode.AudioAttract;
            chkPlasmaAttract.Checked = Settings.AttractMode.PlasmaAttract;

            // Color names are appended in ColorArray order, which cboColors_SelectedIndexChanged
            // relies on to index colors.
            for (int idx = 0; idx < LEDColor.ColorNames.Length; idx++)
            {
                cboColors.Items.Add(LEDColor.ColorNames[idx].Name);
            }

            cboVoice.Items.AddRange(Global.Speech.GetVoices());
            cboVoice.Text = Global.Speech.Voice;
            chkSpeechEnabled.Checked = Global.Speech.Enabled;
            trkRate.Value = Global.Speech.Rate;
            trkVolume.Value = Global.Speech.Volume;            

            chkSamplesEnable.Checked = Global.Sample.Enabled;

            chkVerboseLogging.Checked = Settings.General.VerboseLogging;

            txtExe.Text = Settings.Mame.Files.Exe;
            txtCfg.Text = Settings.Mame.Folders.Cfg;
            txtCtrlr.Text = Settings.Mame.Folders.Ctrlr;
            txtIni.Text = Settings.Mame.Folders.Ini;

            chkRandomSpeechEnabled.Checked = Global.RandomSpeech.Enabled;
            txtRandomSpeechSecs.Text = Global.RandomSpeech.Secs.ToString();
            // The random speech and sample lists are shown from copies made by ToArray, so
            // list-box edits don't change Global's collections by themselves.
            lstRandomSpeech.Items.AddRange(Global.RandomSpeech.Items.ToArray());

            chkRandomSampleEnabled.Checked = Global.RandomSample.Enabled;
            txtRandomSampleSecs.Text = Global.RandomSample.Secs.ToString();
            lstRandomSample.Items.AddRange(Global.RandomSample.Items.ToArray());

            // Done after the color names are added, so index 0 exists and
            // cboColors_SelectedIndexChanged loads the first color into the trackbars.
            cboColors.SelectedIndex = 0;

            cboLCDDevice.SelectedIndex = 0;
        }

        /// <summary>
        /// Each handler from here on pushes one control value straight into the Global or Settings
        /// field that PopulateOptions read it from.
        /// </summary>
        private void chkLEDWizEnable_CheckedChanged(object sender, EventArgs e)
        {
            Global.LEDWiz.Enabled = chkLEDWizEnable.Checked;
        }

        private void chkPACDriveEnable_CheckedChanged(object sender, EventArgs e)
        {
            Global.PACDrive.Enabled = chkPACDriveEnable.Checked;
        }

        private void chkLEDsOffGameRun_CheckedChanged(object sender, EventArgs e)
        {
            Settings.LED.LEDsOffGameRun = chkLEDsOffGameRun.Checked;
        }

        private void chkUseGameExProfileInList_CheckedChanged(object sender, EventArgs e)
        {
            Settings.LED.UseGameExProfileInList = chkUseGameExProfileInList.Checked;
        }

        private void chkLightGameButtonsInList_CheckedChanged(object sender, EventArgs e)
        {
            Settings.LED.LightGameButtonsInList = chkLightGameButtonsInList.Checked;
        }

        /// <summary>
        /// NumericUpDown gives a decimal, cast here to the int the LEDWiz setting holds;
        /// nudChangeAttract below is handled the same way.
        /// </summary>
        private void nudPulseSpeed_ValueChanged(object sender, EventArgs e)
        {
            Global.LEDWiz.PulseSpeed = (int)nudPulseSpeed.Value;
        }

        private void nudChangeAttract_ValueChanged(object sender, EventArgs e)
        {
            Settings.AttractMode.ChangeAttract = (int)nudChangeAttract.Value;
        }

        private void chkAttractModeEnable_CheckedChanged(object sender, EventArgs e)
        {
            Settings.AttractMode.Enabled = chkAttractModeEnable.Checked;
        }

        private void chkLWAXAttract_CheckedChanged(object sender, EventArgs e)
        {
            Settings.AttractMode.LWAXAttract = chkLWAXAttract.Checked;
        }

        private void chkDemoAttract_CheckedChanged(object sender, EventArgs e)
        {
            Settings.AttractMode.DemoAttract = chkDemoAttract.Checked;
        }

        private void chkAudioAttract_CheckedChanged(object sender, EventArgs e)
        {
            Settings.AttractMode.AudioAttract = chkAudioAttract.Checked;
        }

        private void chkPlasmaAttract_CheckedChanged(object sender, EventArgs e)
        {
            Settings.AttractMode.PlasmaAttract = chkPlasmaAttract.Checked;
        }

        /// <summary>
        /// The button caption doubles as the running flag: "Test Attract" means stopped, and any
        /// other caption is treated as running.
        /// </summary>
        private void butTestAttract_Click(object sender, EventArgs e)
        {
            if (butTestAttract.Text == "Test Attract")
            {
                butTestAttract.Text = "Stop";
                // Applies the current attract settings before starting, so the test uses what the
                // dialog shows.
                Global.LEDAttract.SetOptions();
                Global.LEDAttract.StartAttractRandom();
            }
            else
            {
                butTestAttract.Text = "Test Attract";
                // After stopping, turns every LED off on both LEDWiz and PACDrive.
                Global.LEDAttract.StopAttractRandom();
                Global.LEDWiz.SetLEDStateAll(false);
                Global.PACDrive.SetLEDStateAll(false);
            }
        }

        /// <summary>
        /// Loads the chosen color's channels into the three trackbars and previews it on butColor;
        /// each trackbar assignment also raises its own handler, which writes the same value back
        /// and updates its text box.
        /// </summary>
        private void cboColors_SelectedIndexChanged(object sender, EventArgs e)
        {
            tbRedColor.Value = LEDColor.ColorArray[cboColors.SelectedIndex].R;
            tbGreenColor.Value = LEDColor.ColorArray[cboColors.SelectedIndex].G;
            tbBlueColor.Value = LEDColor.ColorArray[cboColors.SelectedIndex].B;

            butColor.BackColor = LEDColor.ColorArray[cboColors.SelectedIndex].ToColor();
        }

        /// <summary>
        /// Writes the red trackbar into the selected color, mirrors it in txtRedColor and refreshes
        /// the preview.
        /// </summary>
        private void tbRedColor_ValueChanged(object sender, EventArgs e)
        {
            // With no color selected there is no ColorArray entry to write, so the move is
            // ignored.
            if(cboColors.SelectedIndex == -1)
            {
                return;
            }

            LEDColor.ColorArray[cboColors.SelectedIndex].R = tbRedColor.Value;
            txtRedColor.Text = tbRedColor.Value.ToString();

            butColor.BackColor = LEDColor.ColorArray[cboColors.SelectedIndex].ToColor();
        }

        /// <summary>
        /// Same as the red handler, for the green channel and txtGreenColor.
        /// </summary>
        private void tbGreenColor_ValueChanged(object sender, EventArgs e)
        {
            if (cboColors.SelectedIndex == -1)
            {
                return;
            }

            LEDColor.ColorArray[cboColors.SelectedIndex].G = tbGreenColor.Value;
            txtGreenColor.Text = tbGreenColor.Value.ToString();

            butColor.BackColor = LEDColor.ColorArray[cboColors.SelectedIndex].ToColor();
        }
    }
}

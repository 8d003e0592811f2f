/*
 * Links the LCD tab of the configuration form to the shared device objects held in Global, one per
 * supported display. PopulateLCD fills the lists and defaults, then picks the first device.
 * Changing the device copies that device's stored settings into the controls. Each control handler
 * then branches on cboLCDDevice.Text and writes its value back to the matching device. Because the
 * handlers key on the device's display text, a device added to the list needs a case in each
 * switch, or its settings are silently ignored by the default branch.
 */
using System;
using System.Windows.Forms;

namespace GameEx
{
	public partial class frmConfig : Form
	{
		/// <summary>
		/// Fills every LCD list from its name array and selects default entries. Any exception is
		/// logged and the remaining steps are skipped, so the lists below the failing line stay
		/// empty.
		/// </summary>
		void PopulateLCD()
		{
			try
			{
				// The size, port, parity and stop-bit handlers cast or offset SelectedIndex
				// directly, so each list's item order has to match the order the devices expect.
				cboLCDDevice.Items.AddRange(LCDSystemNames);
				cboLCDSize.Items.AddRange(LCDSizeNames);
				cboLCDSize.SelectedIndex = 1;
				cboLCDFont.Items.AddRange(LCDFontNames);
				cboLCDFont.SelectedIndex = 3;
				cboScrollSpeed.Items.AddRange(ScrollSpeedNames);
				cboScrollSpeed.SelectedIndex = 4;
				// Builds COM1 to COM8 so that list index + 1 is the port number; the port handler
				// and the Configure button rely on this.
				for (int i = 0; i < 8; i++)
				{
					cboPortNum.Items.Add("COM" + (i + 1).ToString());
				}
				// Converts the first available port number to a list index, e.g. 3 gives index 2,
				// "COM3". A result outside 1 to 8 has no matching entry and throws into the catch
				// below.
				cboPortNum.SelectedIndex = ComPort.GetFirstAvailPort() - 1;
				cboBaudRate.Items.AddRange(BaudRateNames);
				cboBaudRate.SelectedIndex = 0;
				cboDataBits.Items.AddRange(DataBitNames);
				cboDataBits.SelectedIndex = 3;
				cboParity.Items.AddRange(ParityNames);
				cboParity.SelectedIndex = 2;
				cboStopBits.Items.AddRange(StopBitNames);
				cboStopBits.SelectedIndex = 1;

				cboDisplayMode.Items.AddRange(BetaBrite.ModeNames);
				cboDisplayMode.SelectedIndex = 12;
				cboTextColor.Items.AddRange(BetaBrite.ColorNames);
				cboTextColor.SelectedIndex = 11;
				cboSpecialGraphics.Items.AddRange(BetaBrite.SpecialGraphicsName);
				cboSpecialGraphics.SelectedIndex = 0;
				chkRandomSpecialGraphics.Checked = Global.BetaBrite.RandomSpecialGraphics;

				// Set after all other lists are filled, so that any SelectedIndexChanged handling
				// for the device finds every list it updates already populated.
				cboLCDDevice.SelectedIndex = 0;

                chkRandomLCDEnabled.Checked = Global.RandomLCD.Enabled;
                txtRandomLCDSecs.Text = Global.RandomLCD.Secs.ToString();
                // The list box starts as a copy of Global.RandomLCD.Items in the same order; the
                // add and remove buttons keep the two lists aligned by index.
                lstRandomLCD.Items.AddRange(Global.RandomLCD.Items.ToArray());
			}
			catch (Exception except)
			{
				LogFile.WriteEntry("PopulateLCD", "Config.LCD", except.Message, except.StackTrace);
			}
		}

		/// <summary>
		/// Opens or closes the selected device, then copies the device's Enabled flag back into the
		/// check box. If Initialize fails to enable the device, the box is unchecked again to match
		/// it.
		/// </summary>
		void chkLCDEnabled_CheckedChanged(object sender, EventArgs e)
		{
			toolStripStatusLabel1.Text = "";
			try
			{
				switch (cboLCDDevice.Text)
				{
					case "BetaBrite":
						if (chkLCDEnabled.Checked)
							Global.BetaBrite.Initialize();
						else
							Global.BetaBrite.Close();
						// Setting Checked to a new value raises this handler again; with the box
						// now unchecked it only calls Close, so the chain ends.
						chkLCDEnabled.Checked = Global.BetaBrite.Enabled;
						break;
					case "BPP-440":
						if (chkLCDEnabled.Checked)
							Global.BPP440.Initialize();
						else
							Global.BPP440.Close();
						chkLCDEnabled.Checked = Global.BPP440.Enabled;
						break;
					case "CrystalFontz 631":
						if (chkLCDEnabled.Checked)
							Global.CrystalFontz631.Initialize();
						else
							Global.CrystalFontz631.Close();
						chkLCDEnabled.Checked = Global.CrystalFontz631.Enabled;
						break;
					case "CrystalFontz 632/4":
						if (chkLCDEnabled.Checked)
							Global.CrystalFontz632.Initialize();
						else
							Global.CrystalFontz632.Close();
						chkLCDEnabled.Checked = Global.CrystalFontz632.Enabled;
						break;
					case "PJRC":
						if (chkLCDEnabled.Checked)
							Global.PJRC.Initialize();
						else
							Global.PJRC.Close();
						chkLCDEnabled.Checked = Global.PJRC.Enabled;
						break;
					case "ProLite":
						if (chkLCDEnabled.Checked)
							Global.ProLite.Initialize();
						else
							Global.ProLite.Close();
						chkLCDEnabled.Checked = Global.ProLite.Enabled;
						break;
					default:
						break;
				}
			}
			catch (Exception except)
			{
				// Shows the failure on the status bar, which was cleared on entry, as well as
				// logging it.
				toolStripStatusLabel1.Text = except.Message;
				LogFile.WriteEntry("chkLCDEnabled_CheckedChanged", "Config.LCD", except.Message, except.StackTrace);
			}
		}

		/// <summary>
		/// Only BetaBrite has a USB option. The port is closed before PortType changes, then
		/// reopened under the new type if the LCD box is checked.
		/// </summary>
		void chkUSB_CheckedChanged(object sender, EventArgs e)
		{
			toolStripStatusLabel1.Text = "";
			try
			{
				switch (cboLCDDevice.Text)
				{
					case "BetaBrite":
						Global.BetaBrite.Close();
						Global.BetaBrite.PortType = (chkUSB.Checked ? BetaBrite.PortTypes.Usb : BetaBrite.PortTypes.Serial);
						if (chkLCDEnabled.Checked)
							Global.BetaBrite.Initialize();
						else
							Global.BetaBrite.Close();
						chkLCDEnabled.Checked = Global.BetaBrite.Enabled;
						break;
				}
			}
			catch (Exception except)
			{
				toolStripStatusLabel1.Text = except.Message;
				LogFile.WriteEntry("chkUSB_CheckedChanged", "Config.LCD", except.Message, except.StackTrace);
			}
		}

		/// <summary>
		/// Loads the chosen device's stored settings into the shared controls and enables only the
		/// controls that device uses, e.g. font and scroll speed for PJRC alone.
		/// </summary>
		void cboLCDDevice_SelectedIndexChanged(object sender, EventArgs e)
		{
			try
			{
				grpBetaBrite.Enabled = false;
				// Detached so that showing the stored Enabled value below does not start or stop
				// the device; it is attached again after the switch.
				chkLCDEnabled.CheckedChanged -= new EventHandler(chkLCDEnabled_CheckedChanged);
				switch (cboLCDDevice.Text)
				{
					case "BetaBrite":
						grpBetaBrite.Enabled = true;
						cboLCDSize.SelectedIndex = 2;
						cboLCDFont.Enabled = false;
						cboScrollSpeed.Enabled = false;
						grpBetaBrite.Enabled = true;
						// Selects the list entry whose text matches, e.g. PortNum 3 gives "COM3".
						// Entries are chosen by text, so the stored value must match an existing
						// list entry to be selected.
						cboPortNum.Text = "COM" + Global.BetaBrite.PortNum.ToString();
						cboBaudRate.Text = Global.BetaBrite.BaudRate.ToString();
						cboDataBits.Text = Global.BetaBrite.DataBits.ToString();
						// Parity and stop bits are stored as enums whose integer values are used
						// directly as list indexes.
						cboParity.SelectedIndex = (int)Global.BetaBrite.Parity;
						cboStopBits.SelectedIndex = (int)Global.BetaBrite.StopBits;
						chkLCDEnabled.Checked = Global.BetaBrite.Enabled;
						cboDisplayMode.SelectedIndex = Global.BetaBrite.GetModeIndex();
						cboTextColor.SelectedIndex = Global.BetaBrite.GetColorIndex();
						cboSpecialGraphics.SelectedIndex = Global.BetaBrite.GetGraphicsIndex();
						chkUSB.Checked = Global.BetaBrite.PortType == BetaBrite.PortTypes.Usb;
						break;
					case "BPP-440":
						cboLCDSize.SelectedIndex = 2;
						cboLCDFont.Enabled = false;
						cboScrollSpeed.Enabled = false;
						grpBetaBrite.Enabled = false;
						cboPortNum.Text = "COM" + Global.BPP440.PortNum.ToString();
						cboBaudRate.Text = Global.BPP440.BaudRate.ToString();
						cboDataBits.Text = Global.BPP440.DataBits.ToString();
						cboParity.SelectedIndex = (int)Global.BPP440.Parity;
						cboStopBits.SelectedIndex = (int)Global.BPP440.StopBits;
						chkLCDEnabled.Checked = Global.BPP440.Enabled;
						break;
					case "CrystalFontz 631":
						cboLCDSize.SelectedIndex = 0;
						cboLCDFont.Enabled = false;
						cboScrollSpeed.Enabled = false;
						grpBetaBrite.Enabled = false;
						cboPortNum.Text = "COM" + Global.CrystalFontz631.PortNum.ToString();
						cboBaudRate.Text = Global.CrystalFontz631.BaudRate.ToString();
						cboDataBits.Text = Global.CrystalFontz631.DataBits.ToString();
						cboParity.SelectedIndex = (int)Global.CrystalFontz631.Parity;
						cboStopBits.SelectedIndex = (int)Global.CrystalFontz631.StopBits;
						chkLCDEnabled.Checked = Global.CrystalFontz631.Enabled;
						break;
					case "CrystalFontz 632/4":
						cboLCDSize.SelectedIndex = 0;
						cboLCDFont.Enabled = false;
						cboScrollSpeed.Enabled = false;
						grpBetaBrite.Enabled = false;
						cboPortNum.Text = "COM" + Global.CrystalFontz632.PortNum.ToString();
						cboBaudRate.Text = Global.CrystalFontz632.BaudRate.ToString();
						cboDataBits.Text = Global.CrystalFontz632.DataBits.ToString();
						cboParity.SelectedIndex = (int)Global.CrystalFontz632.Parity;
						cboStopBits.SelectedIndex = (int)Global.CrystalFontz632.StopBits;
						chkLCDEnabled.Checked = Global.CrystalFontz632.Enabled;
						break;
					case "PJRC":
						// PJRC keeps its own size, font and scroll speed, so these are read from
						// the device instead of using a fixed size index like the other devices.
						cboLCDSize.SelectedIndex = (int) Global.PJRC.LCDSize;
						cboLCDFont.Enabled = true;
						cboScrollSpeed.Enabled = true;
						grpBetaBrite.Enabled = false;
						cboPortNum.Text = "COM" + Global.PJRC.PortNum.ToString();
						cboBaudRate.Text = Global.PJRC.BaudRate.ToString();
						cboDataBits.Text = Global.PJRC.DataBits.ToString();
						cboParity.SelectedIndex = (int)Global.PJRC.Parity;
						cboStopBits.SelectedIndex = (int)Global.PJRC.StopBits;
						chkLCDEnabled.Checked = Global.PJRC.Enabled;
						cboLCDSize.SelectedIndex = (int) Global.PJRC.LCDSize;
						cboLCDFont.SelectedIndex = Global.PJRC.LCDFont;
						cboScrollSpeed.SelectedIndex = Global.PJRC.ScrollSpeed;
						break;
					case "ProLite":
						cboLCDSize.SelectedIndex = 2;
						cboLCDFont.Enabled = false;
						cboScrollSpeed.Enabled = false;
						grpBetaBrite.Enabled = false;
						cboPortNum.Text = "COM" + Global.ProLite.PortNum.ToString();
						cboBaudRate.Text = Global.ProLite.BaudRate.ToString();
						cboDataBits.Text = Global.ProLite.DataBits.ToString();
						cboParity.SelectedIndex = (int) Global.ProLite.Parity;
						cboStopBits.SelectedIndex = (int) Global.ProLite.StopBits;
						chkLCDEnabled.Checked = Global.ProLite.Enabled;
						break;
					default:
						break;
				}
				chkLCDEnabled.CheckedChanged += new EventHandler(chkLCDEnabled_CheckedChanged);
			}
			catch (Exception except)
			{
				LogFile.WriteEntry("cboLCDDevice_SelectedIndexChanged", "Config.LCD", except.Message, except.StackTrace);
			}
		}

		/// <summary>
		/// Casts the selected index straight to the current device's size enum, so the size list
		/// order must match each device's enum order.
		/// </summary>
		void cboLCDSize_SelectedIndexChanged(object sender, EventArgs e)
		{
			try
			{
				switch (cboLCDDevice.Text)
				{
					case "BetaBrite":
						Global.BetaBrite.LCDSize = (BetaBrite.LCDSizeType)cboLCDSize.SelectedIndex;
						break;
					case "BPP-440":
						Global.BPP440.LCDSize = (BPP440.LCDSizeType)cboLCDSize.SelectedIndex;
						break;
					case "CrystalFontz 631":
						Global.CrystalFontz631.LCDSize = (CrystalFontz631.LCDSizeType)cboLCDSize.SelectedIndex;
						break;
					case "CrystalFontz 632/4":
						Global.CrystalFontz632.LCDSize = (CrystalFontz632.LCDSizeType)cboLCDSize.SelectedIndex;
						break;
					case "PJRC":
						Global.PJRC.LCDSize = (PJRC.LCDSizeType) cboLCDSize.SelectedIndex;
						break;
					case "ProLite":
						Global.ProLite.LCDSize = (ProLite.LCDSizeType)cboLCDSize.SelectedIndex;
						break;
					default:
						break;
				}
			}
			catch (Exception except)
			{
				LogFile.WriteEntry("cboLCDSize_SelectedIndexChanged", "Config.LCD", except.Message, except.StackTrace);
			}
		}

		/// <summary>
		/// Only PJRC stores a font; for other devices the selection is ignored.
		/// </summary>
		void cboLCDFont_SelectedIndexChanged(object sender, EventArgs e)
		{
			if (cboLCDDevice.Text == "PJRC")
				Global.PJRC.LCDFont = cboLCDFont.SelectedIndex;
		}

		/// <summary>
		/// Only PJRC stores a scroll speed, kept as the raw list index.
		/// </summary>
		void cboScrollSpeed_SelectedIndexChanged(object sender, EventArgs e)
		{
			if (cboLCDDevice.Text == "PJRC")
				Global.PJRC.ScrollSpeed = cboScrollSpeed.SelectedIndex;
		}

		/// <summary>
		/// Stores the port number as index + 1, e.g. the third entry "COM3" stores 3.
		/// </summary>
		void cboPortNum_SelectedIndexChanged(object sender, EventArgs e)
		{
			try
			{
				switch (cboLCDDevice.Text)
				{
					case "BetaBrite":
						Global.BetaBrite.PortNum = cboPortNum.SelectedIndex + 1;
						break;
					case "BPP-440":
						Global.BPP440.PortNum = cboPortNum.SelectedIndex + 1;
						break;
					case "CrystalFontz 631":
						Global.CrystalFontz631.PortNum = cboPortNum.SelectedIndex + 1;
						break;
					case "CrystalFontz 632/4":
						Global.CrystalFontz632.PortNum = cboPortNum.SelectedIndex + 1;
						break;
					case "PJRC":
						Global.PJRC.PortNum = cboPortNum.SelectedIndex + 1;
						break;
					case "ProLite":
						Global.ProLite.PortNum = cboPortNum.SelectedIndex + 1;
						break;
					default:
						break;
				}
			}
			catch (Exception except)
			{
				LogFile.WriteEntry("cboPortNum_SelectedIndexChanged", "Config.LCD", except.Message, except.StackTrace);
			}
		}

		/// <summary>
		/// Passes the form's window handle and the port number built from the list index, as in the
		/// port handler above.
		/// </summary>
		void butConfigure_Click(object sender, EventArgs e)
		{
			ComPort.ConfigPort(this.Handle, cboPortNum.SelectedIndex + 1);
		}

		/// <summary>
		/// Parses the selected text as a number rather than using the index, since the list shows
		/// actual baud rates.
		/// </summary>
		void cboBaudRate_SelectedIndexChanged(object sender, EventArgs e)
		{
			try
			{
				switch (cboLCDDevice.Text)
				{
					case "BetaBrite":
						Global.BetaBrite.BaudRate = Convert.StrToInt(cboBaudRate.Text);
						break;
					case "BPP-440":
						Global.BPP440.BaudRate = Convert.StrToInt(cboBaudRate.Text);
						break;
					case "CrystalFontz 631":
						Global.CrystalFontz631.BaudRate = Convert.StrToInt(cboBaudRate.Text);
						break;
					case "CrystalFontz 632/4":
						Global.CrystalFontz632.BaudRate = Convert.StrToInt(cboBaudRate.Text);
						break;
					case "PJRC":
						Global.PJRC.BaudRate = Convert.StrToInt(cboBaudRate.Text);
						break;
					case "ProLite":
						Global.ProLite.BaudRate = Convert.StrToInt(cboBaudRate.Text);
						break;
					default:
						break;
				}
			}
			catch (Exception except)
			{
				LogFile.WriteEntry("cboBaudRate_SelectedIndexChanged", "Config.LCD", except.Message, except.StackTrace);
			}
		}

		/// <summary>
		/// Data bits are likewise parsed from the entry text.
		/// </summary>
		void cboDataBits_SelectedIndexChanged(object sender, EventArgs e)
		{
			try
			{
				switch (cboLCDDevice.Text)
				{
					case "BetaBrite":
						Global.BetaBrite.DataBits = Convert.StrToInt(cboDataBits.Text);
						break;
					case "BPP-440":
						Global.BPP440.DataBits = Convert.StrToInt(cboDataBits.Text);
						break;
					case "CrystalFontz 631":
						Global.CrystalFontz631.DataBits = Convert.StrToInt(cboDataBits.Text);
						break;
					case "CrystalFontz 632/4":
						Global.CrystalFontz632.DataBits = Convert.StrToInt(cboDataBits.Text);
						break;
					case "PJRC":
						Global.PJRC.DataBits = Convert.StrToInt(cboDataBits.Text);
						break;
					case "ProLite":
						Global.ProLite.DataBits = Convert.StrToInt(cboDataBits.Text);
						break;
					default:
						break;
				}
			}
			catch (Exception except)
			{
				LogFile.WriteEntry("cboDataBits_SelectedIndexChanged", "Config.LCD", except.Message, except.StackTrace);
			}
		}

		/// <summary>
		/// The list index is cast directly to the parity enum, the reverse of the cast used when a
		/// device is loaded.
		/// </summary>
		void cboParity_SelectedIndexChanged(object sender, EventArgs e)
		{
			try
			{
				switch (cboLCDDevice.Text)
				{
					case "BetaBrite":
						Global.BetaBrite.Parity = (SerialPort.ParityType)cboParity.SelectedIndex;
						break;
					case "BPP-440":
						Global.BPP440.Parity = (SerialPort.ParityType)cboParity.SelectedIndex;
						break;
					case "CrystalFontz 631":
						Global.CrystalFontz631.Parity = (SerialPort.ParityType)cboParity.SelectedIndex;
						break;
					case "CrystalFontz 632/4":
						Global.CrystalFontz632.Parity = (SerialPort.ParityType)cboParity.SelectedIndex;
						break;
					case "PJRC":
						Global.PJRC.Parity = (SerialPort.ParityType)cboParity.SelectedIndex;
						break;
					case "ProLite":
						Global.ProLite.Parity = (SerialPort.ParityType)cboParity.SelectedIndex;
						break;
					default:
						break;
				}
			}
			catch (Exception except)
			{
				LogFile.WriteEntry("cboParity_SelectedIndexChanged", "Config.LCD", except.Message, except.StackTrace);
			}
		}

		/// <summary>
		/// Same index-to-enum mapping as parity, for stop bits.
		/// </summary>
		void cboStopBits_SelectedIndexChanged(object sender, EventArgs e)
		{
			try
			{
				switch (cboLCDDevice.Text)
				{
					case "BetaBrite":
						Global.BetaBrite.StopBits = (SerialPort.StopBitsType)cboStopBits.SelectedIndex;
						break;
					case "BPP-440":
						Global.BPP440.StopBits = (SerialPort.StopBitsType)cboStopBits.SelectedIndex;
						break;
					case "CrystalFontz 631":
						Global.CrystalFontz631.StopBits = (SerialPort.StopBitsType)cboStopBits.SelectedIndex;
						break;
					case "CrystalFontz 632/4":
						Global.CrystalFontz632.StopBits = (SerialPort.StopBitsType)cboStopBits.SelectedIndex;
						break;
					case "PJRC":
						Global.PJRC.StopBits = (SerialPort.StopBitsType)cboStopBits.SelectedIndex;
						break;
					case "ProLite":
						Global.ProLite.StopBits = (SerialPort.StopBitsType)cboStopBits.SelectedIndex;
						break;
					default:
						break;
				}
			}
			catch (Exception except)
			{
				LogFile.WriteEntry("cboStopBits_SelectedIndexChanged", "Config.LCD", except.Message, except.StackTrace);
			}
		}

		/// <summary>
		/// Mode list positions do not map straight to mode values, so the index is looked up in
		/// ModeNamesValues; that array must be kept in the same order and length as ModeNames.
		/// </summary>
		private void cboDisplayMode_SelectedIndexChanged(object sender, EventArgs e)
		{
			if (cboLCDDevice.Text == "BetaBrite")
				Global.BetaBrite.DisplayMode = (BetaBrite.Mode)BetaBrite.ModeNamesValues[cboDisplayMode.SelectedIndex];
		}

		/// <summary>
		/// Looks up the color value for the selected position in ColorValues, which must parallel
		/// ColorNames.
		/// </summary>
		private void cboTextColor_SelectedIndexChanged(object sender, EventArgs e)
		{
			if (cboLCDDevice.Text == "BetaBrite")
				Global.BetaBrite.TextColor = (BetaBrite.Colors)BetaBrite.ColorValues[cboTextColor.SelectedIndex];
		}

		/// <summary>
		/// Maps the selected position through SpecialGraphicsValues, kept parallel to
		/// SpecialGraphicsName.
		/// </summary>
		private void cboSpecialGraphics_SelectedIndexChanged(object sender, EventArgs e)
		{
			if (cboLCDDevice.Text == "BetaBrite")
				Global.BetaBrite.SpecialGraphics = (BetaBrite.Graphics)BetaBrite.SpecialGraphicsValues[cboSpecialGraphics.SelectedIndex];
		}

		/// <summary>
		/// Sends a fixed sample game name, a "Joy" label and eight button labels to whichever
		/// device is selected, so the layout can be checked without a game.
		/// </summary>
		private void butTestLCD_Click(object sender, EventArgs e)
		{
			try
			{
				Global.LCDFunctions.SendLCDButtons(null, cboLCDDevice.Text, "Game Name", "Joy", new string[] { "Button1", "Button2", "Button3", "Button4", "Button5", "Button6", "Button7", "Button8" });
			}
			catch (Exception except)
			{
				LogFile.WriteEntry("butTestLCD_Click", "Config.LCD", except.Message, except.StackTrace);
			}
		}

        /// <summary>
        /// Applies to the BetaBrite object whatever device is selected; PopulateLCD loaded this box
        /// from the same flag.
        /// </summary>
        private void chkRandomSpecialGraphics_CheckedChanged(object sender, EventArgs e)
        {
            Global.BetaBrite.RandomSpecialGraphics = chkRandomSpecialGraphics.Checked;
        }

        private void chkRandomLCDEnabled_CheckedChanged(object sender, EventArgs e)
        {
            Global.RandomLCD.Enabled = chkRandomLCDEnabled.Checked;
        }

        /// <summary>
        /// Runs on every keystroke, so Secs follows each partial edit of the text.
        /// </summary>
        private void txtRandomLCDSecs_TextChanged(object sender, EventArgs e)
        {
            Global.RandomLCD.Secs = Convert.StrToInt(txtRandomLCDSecs.Text);
        }

        /// <summary>
        /// Needs a selected message; with none, nothing is sent.
        /// </summary>
        private void butRandomLCDTest_Click(object sender, EventArgs e)
        {
            if (lstRandomLCD.SelectedIndex == -1)
                return;
            Global.LCDFunctions.SendLCDOutput(cboLCDDevice.Text, lstRandomLCD.Text);
        }

        /// <summary>
        /// Empty text is ignored. Duplicates are allowed, and the text is added to both lists to
        /// keep their indexes aligned.
        /// </summary>
        private void butRandomLCDAdd_Click(object sender, EventArgs e)
        {
            if (String.IsNullOrEmpty(txtRandomLCD.Text))
                return;
            Global.RandomLCD.Items.Add(txtRandomLCD.Text);
            lstRandomLCD.Items.Add(txtRandomLCD.Text);
        }

        /// <summary>
        /// Removes from Global.RandomLCD.Items first, because removing from the list box changes
        /// its SelectedIndex; in the other order the wrong item, or none, would be removed from the
        /// stored list.
        /// </summary>
        private void butRandomLCDRemove_Click(object sender, EventArgs e)
        {
            if (lstRandomLCD.SelectedIndex == -1)
                return;
            Global.RandomLCD.Items.RemoveAt(lstRandomLCD.SelectedIndex);
            lstRandomLCD.Items.RemoveAt(lstRandomLCD.SelectedIndex);
        }

		/// <summary>
		/// Disposes the designer's component container when called from Dispose, then lets the base
		/// form release its own resources.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}
    }
}

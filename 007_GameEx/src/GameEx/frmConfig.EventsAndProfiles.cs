/*
 * Wires the configuration form's controls straight to the shared Settings and Global objects, so
 * each change takes effect when it happens and not on a later save. The simple handlers copy one
 * control value into one setting. The list editors keep a visible list and a backing collection in
 * the same order and use the same index on both. While a list is refilled, its change handlers are
 * detached so that loading rows does not write back into the data being read. In the profile
 * editor, selecting a system loads its games, selecting a game loads its rows, and each row edit
 * is saved to an ini file and sent to the LEDs.
 */
using System;
using System.IO;
using System.Drawing;
using System.Windows.Forms;
using System.Timers;

namespace GameEx
{
	public partial class frmConfig : Form
	{	
		#region Exe.Emulation

		/// <summary>
		/// Changes only the blue part of the colour slot picked in cboColors, then shows the new
		/// value in the text box and the whole colour on the swatch button.
		/// </summary>
		private void tbBlueColor_ValueChanged(object sender, EventArgs e)
		{
			// With no slot selected, SelectedIndex is -1 and indexing ColorArray with it would
			// fail.
			if (cboColors.SelectedIndex == -1)
				return;

			LEDColor.ColorArray[cboColors.SelectedIndex].B = tbBlueColor.Value;
			txtBlueColor.Text = tbBlueColor.Value.ToString();
			butColor.BackColor = LEDColor.ColorArray[cboColors.SelectedIndex].ToColor();
		}

		private void chkSpeechEnabled_CheckedChanged(object sender, EventArgs e)
		{
			Global.Speech.Enabled = chkSpeechEnabled.Checked;
		}

		private void butSpeechTest_Click(object sender, EventArgs e)
		{
			Global.Speech.Speak(null, txtSpeechTest.Text);
		}

		private void cboVoice_SelectedIndexChanged(object sender, EventArgs e)
		{
			Global.Speech.Voice = cboVoice.Text;
			// Rate and volume are read back after the voice is set, so the trackbars show the
			// speech object's values for the new voice.
			trkRate.Value = Global.Speech.Rate;
			trkVolume.Value = Global.Speech.Volume;
		}

		private void trkRate_Scroll(object sender, EventArgs e)
		{
			Global.Speech.Rate = trkRate.Value;
		}

		private void trkVolume_Scroll(object sender, EventArgs e)
		{
			Global.Speech.Volume = trkVolume.Value;
		}

		private void butExe_Click(object sender, EventArgs e)
		{
			string FullPath = null;
			// The dialog result is applied only on success. The chained assignment fills both the
			// text box and the setting, and the text box's TextChanged handler then writes the
			// same value again.
			if (FileIO.TryGetExe(this, out FullPath))
					this.txtExe.Text = Settings.Mame.Files.Exe = FullPath;
		}

		private void butCfg_Click(object sender, EventArgs e)
		{
			string FullPath = null;
			if (FileIO.TryGetFolder(this, out FullPath))
				this.txtCfg.Text = Settings.Mame.Folders.Cfg = FullPath;
		}

		private void butCtrlr_Click(object sender, EventArgs e)
		{
			string FullPath = null;
			if (FileIO.TryGetFolder(this, out FullPath))
				this.txtCtrlr.Text = Settings.Mame.Folders.Ctrlr = FullPath;
		}

		private void butIni_Click(object sender, EventArgs e)
		{
			string FullPath = null;
			if (FileIO.TryGetFolder(this, out FullPath))
				this.txtIni.Text = Settings.Mame.Folders.Ini = FullPath;
		}

		/// <summary>
		/// Typing in these path boxes writes the setting on every change, so a half-typed path is
		/// stored until editing ends.
		/// </summary>
		private void txtExe_TextChanged(object sender, EventArgs e)
		{
			Settings.Mame.Files.Exe = this.txtExe.Text;
		}

		private void txtCfg_TextChanged(object sender, EventArgs e)
		{
			Settings.Mame.Folders.Cfg = this.txtCfg.Text;
		}

		private void txtCtrlr_TextChanged(object sender, EventArgs e)
		{
			Settings.Mame.Folders.Ctrlr = this.txtCtrlr.Text;
		}

		private void txtIni_TextChanged(object sender, EventArgs e)
		{
			Settings.Mame.Folders.Ini = this.txtIni.Text;
		}

		#endregion

		#region Speech

		private void chkRandomSpeechEnabled_CheckedChanged(object sender, EventArgs e)
		{
			Global.RandomSpeech.Enabled = chkRandomSpeechEnabled.Checked;
		}

		private void txtRandomSpeechSecs_TextChanged(object sender, EventArgs e)
		{
			// The seconds text goes through the project's Convert.StrToInt on each keystroke, so
			// every partial number is applied as it is typed.
			Global.RandomSpeech.Secs = Convert.StrToInt(txtRandomSpeechSecs.Text);
		}

		private void butRandomSpeechTest_Click(object sender, EventArgs e)
		{
			if (this.lstRandomSpeech.SelectedIndex == -1)
				return;

			Global.Speech.Speak(null, this.lstRandomSpeech.Text);
		}

		private void butRandomSpeechAdd_Click(object sender, EventArgs e)
		{
			if (String.IsNullOrEmpty(this.txtRandomSpeech.Text))
				return;

			// The global list and the list box are appended together, so that an item's index is
			// the same in both and removal can use one index.
			Global.RandomSpeech.Items.Add(this.txtRandomSpeech.Text);
			this.lstRandomSpeech.Items.Add(this.txtRandomSpeech.Text);
		}

		private void butRandomSpeechRemove_Click(object sender, EventArgs e)
		{
			if (this.lstRandomSpeech.SelectedIndex == -1)
				return;

			// The global entry is removed first, because removing the list box item can change
			// SelectedIndex before it is read a second time.
			Global.RandomSpeech.Items.RemoveAt(this.lstRandomSpeech.SelectedIndex);
			this.lstRandomSpeech.Items.RemoveAt(this.lstRandomSpeech.SelectedIndex);
		}

		#endregion

		#region Sample

		private void chkRandomSampleEnabled_CheckedChanged(object sender, EventArgs e)
		{
			Global.RandomSample.Enabled = chkRandomSampleEnabled.Checked;
		}

		private void txtRandomSampleSecs_TextChanged(object sender, EventArgs e)
		{
			Global.RandomSample.Secs = Convert.StrToInt(txtRandomSampleSecs.Text);
		}

		private void butRandomSampleTest_Click(object sender, EventArgs e)
		{
			if (this.lstRandomSample.SelectedIndex == -1)
				return;

			Global.Sample.PlaySound(null, this.lstRandomSample.Text);
		}

		private void butRandomSampleAdd_Click(object sender, EventArgs e)
		{
			string FileName = null;
			// TryGetWav opens at the samples folder, and only a file that was actually chosen is
			// added to both lists.
			if (FileIO.TryGetWav(this, Settings.Folders.Samples, out FileName))
			{
				Global.RandomSample.Items.Add(FileName);
				this.lstRandomSample.Items.Add(FileName);
			}
		}

		private void butRandomSampleRemove_Click(object sender, EventArgs e)
		{
			if (this.lstRandomSample.SelectedIndex == -1)
				return;

			// As with speech, the backing list is trimmed before the list box so that both
			// removals use the same selected index.
			Global.RandomSample.Items.RemoveAt(this.lstRandomSample.SelectedIndex);
			this.lstRandomSample.Items.RemoveAt(this.lstRandomSample.SelectedIndex);
		}

		private void chkSamplesEnable_CheckedChanged(object sender, EventArgs e)
		{
			Global.Sample.Enabled = this.chkSamplesEnable.Checked;
		}

		#endregion

		#region Logging

		private void chkVerboseLogging_CheckedChanged(object sender, EventArgs e)
		{
			Settings.General.VerboseLogging = chkVerboseLogging.Checked;
		}

		#endregion

		#region Emulator Event

		/// <summary>
		/// Checking the GameEx radio raises its CheckedChanged handler when the state changes, and
		/// that handler fills the event-type list.
		/// </summary>
		private void PopulateEvents()
		{
			rdoEventGameEx.Checked = true;
		}

		private void rdoEventGameEx_CheckedChanged(object sender, EventArgs e)
		{
			// GameEx events offer four kinds and Mame events only LCD and LED. GetSelectedEvent
			// and lvwEvents_ItemChecked branch on the same split.
			if (rdoEventGameEx.Checked)
			{
				cboEventType.Items.Clear();
				cboEventType.Items.AddRange(new object[] { "LCD", "LED", "Speech", "Sample" });
			}
			else
			{
				cboEventType.Items.Clear();
				cboEventType.Items.AddRange(new object[] { "LCD", "LED" });
			}

			// Items.Clear resets the selection to -1, so setting index 0 always raises
			// cboEventType_SelectedIndexChanged, which rebuilds the event list.
			cboEventType.SelectedIndex = 0;
		}

		/// <summary>
		/// Finds the backing EventNode for the selected row. It relies on the rows having been
		/// built in array order by cboEventType_SelectedIndexChanged, so row index n is array
		/// element n. The caller must make sure a row is selected. It returns null when the type
		/// text matches no case.
		/// </summary>
		private EventNode GetSelectedEvent()
		{
			EventNode eventNode = null;

			if (rdoEventGameEx.Checked)
			{
				switch (cboEventType.Text)
				{
					case "LCD":
						eventNode = Global.Events.GameEx.LCDEventArray[this.lvwEvents.SelectedItems[0].Index];
						break;
					case "LED":
						eventNode = Global.Events.GameEx.LEDEventArray[this.lvwEvents.SelectedItems[0].Index];
						break;
					case "Speech":
						eventNode = Global.Events.GameEx.SpeechEventArray[this.lvwEvents.SelectedItems[0].Index];
						break;
					case "Sample":
						eventNode = Global.Events.GameEx.SampleEventArray[this.lvwEvents.SelectedItems[0].Index];
						break;
				}
			}
			else
			{
				switch (cboEventType.Text)
				{
					case "LCD":
						eventNode = Global.Events.Mame.LCDEventArray[this.lvwEvents.SelectedItems[0].Index];
						break;
					case "LED":
						eventNode = Global.Events.Mame.LEDEventArray[this.lvwEvents.SelectedItems[0].Index];
						break;
				}
			}

			return eventNode;
		}

		private void ShowSelectedItem()
		{
			if (this.lvwEvents.SelectedItems.Count == 0)
				return;

			EventNode eventNode = GetSelectedEvent();

			// Both value controls are filled because only one is visible for a given type. Setting
			// them can raise their change handlers, which store the same values back into the node
			// and the row.
			cboEventDevice.Text = eventNode.Device;
			cboEventValue.Text = eventNode.Value;
			txtEventValue.Text = eventNode.Value;
		}

		/// <summary>
		/// Stores a row's check box in the Enabled flag of the matching array element, chosen by
		/// the same system and type split as GetSelectedEvent.
		/// </summary>
		private void lvwEvents_ItemChecked(object sender, ItemCheckedEventArgs e)
		{
			if (rdoEventGameEx.Checked)
			{
				switch (cboEventType.Text)
				{
					case "LCD":
						Global.Events.GameEx.LCDEventArray[e.Item.Index].Enabled = e.Item.Checked;
						break;
					case "LED":
						Global.Events.GameEx.LEDEventArray[e.Item.Index].Enabled = e.Item.Checked;
						break;
					case "Speech":
						Global.Events.GameEx.SpeechEventArray[e.Item.Index].Enabled = e.Item.Checked;
						break;
					case "Sample":
						Global.Events.GameEx.SampleEventArray[e.Item.Index].Enabled = e.Item.Checked;
						break;
				}
			}
			else
			{
				switch (cboEventType.Text)
				{
					case "LCD":
						Global.Events.Mame.LCDEventArray[e.Item.Index].Enabled = e.Item.Checked;
						break;
					case "LED":
						Global.Events.Mame.LEDEventArray[e.Item.Index].Enabled = e.Item.Checked;
						break;
				}
			}
		}

		private void lvwEvents_SelectedIndexChanged(object sender, EventArgs e)
		{
			ShowSelectedItem();
		}

		/// <summary>
		/// Rebuilds the device choices, the value editor and the event rows for the chosen type.
		/// ItemChecked is detached first, because setting Checked on each new row would otherwise
		/// write Enabled back into the arrays while they are being read.
		/// </summary>
		private void cboEventType_SelectedIndexChanged(object sender, EventArgs e)
		{
			lvwEvents.ItemChecked -= new ItemCheckedEventHandler(lvwEvents_ItemChecked);

			switch (cboEventType.Text)
			{
				case "LCD":
					lblEventDevice.Visible = true;
					cboEventDevice.Visible = true;
					cboEventDevice.Items.Clear();
					cboEventDevice.Items.Add("<All>");
					// LCD devices are "<All>" followed by the LCD system names. The value is free
					// text, so the text box is shown instead of the combo.
					cboEventDevice.Items.AddRange(LCDSystemNames);	
					txtEventValue.Visible = true;
					cboEventValue.Visible = false;
					if (rdoEventGameEx.Checked)
					{
						this.lvwEvents.Items.Clear();
						for (int j = 0; j < Global.Events.GameEx.LCDEventArray.Count; j++)
						{
							this.lvwEvents.Items.Add(Global.Events.GameEx.LCDEventArray[j].Name);
							this.lvwEvents.Items[j].Checked = Global.Events.GameEx.LCDEventArray[j].Enabled;
							// Each row has three columns: the name as the item text, then device
							// and value as subitems 1 and 2. The edit handlers below update those
							// columns.
							this.lvwEvents.Items[j].SubItems.AddRange(new string[2] { Global.Events.GameEx.LCDEventArray[j].Device, Global.Events.GameEx.LCDEventArray[j].Value });
						}
					}
					else
					{
						this.lvwEvents.Items.Clear();
						for (int j = 0; j < Global.Events.Mame.LCDEventArray.Count; j++)
						{
							this.lvwEvents.Items.Add(Global.Events.Mame.LCDEventArray[j].Name);
							this.lvwEvents.Items[j].Checked = Global.Events.Mame.LCDEventArray[j].Enabled;
							this.lvwEvents.Items[j].SubItems.AddRange(new string[2] { Global.Events.Mame.LCDEventArray[j].Device, Global.Events.Mame.LCDEventArray[j].Value });
						}
					}
					break;
				case "LED":
					cboEventType.Text = "LED";
					lblEventDevice.Visible = true;
					cboEventDevice.Visible = true;
					cboEventDevice.Items.Clear();
					cboEventDevice.Items.AddRange(new object[3] { "<All>", "LEDWiz", "PACDrive" });
					txtEventValue.Visible = false;
					cboEventValue.Visible = true;
					if (rdoEventGameEx.Checked)
					{
						cboEventValue.Items.Clear();
						cboEventValue.Items.Add("<Off>");
						cboEventValue.Items.Add("<Random>");
						// For GameEx LED events, the value list holds two special entries followed
						// by the file list from the LWAX folder.
						cboEventValue.Items.AddRange(Global.LWAXXml.GetLWAXFileList(Settings.Folders.LWAX));
						this.lvwEvents.Items.Clear();
						for (int j = 0; j < Global.Events.GameEx.LEDEventArray.Count; j++)
						{
							this.lvwEvents.Items.Add(Global.Events.GameEx.LEDEventArray[j].Name);
							this.lvwEvents.Items[j].Checked = Global.Events.GameEx.LEDEventArray[j].Enabled;
							this.lvwEvents.Items[j].SubItems.AddRange(new string[2] { Global.Events.GameEx.LEDEventArray[j].Device, Global.Events.GameEx.LEDEventArray[j].Value });
						}
					}
					else
					{
						cboEventValue.Items.Clear();
						// For Mame LED events, the choices are the control names from
						// ControlArray.
						for (int j = 0; j < GameEx.Controls.ControlArray.Length; j++)
							cboEventValue.Items.Add(GameEx.Controls.ControlArray[j].Name);
						
						this.lvwEvents.Items.Clear();
						for (int j = 0; j < Global.Events.Mame.LEDEventArray.Count; j++)
						{
							this.lvwEvents.Items.Add(Global.Events.Mame.LEDEventArray[j].Name);
							this.lvwEvents.Items[j].Checked = Global.Events.Mame.LEDEventArray[j].Enabled;
							this.lvwEvents.Items[j].SubItems.AddRange(new string[2] { Global.Events.Mame.LEDEventArray[j].Device, Global.Events.Mame.LEDEventArray[j].Value });
						}
					}
					break;
				case "Speech":
					cboEventType.Text = "Speech";
					lblEventDevice.Visible = false;
					cboEventDevice.Visible = false;
					cboEventValue.Items.Clear();
					txtEventValue.Visible = true;
					cboEventValue.Visible = false;
					if (rdoEventGameEx.Checked)
					{
						this.lvwEvents.Items.Clear();
						for (int j = 0; j < Global.Events.GameEx.SpeechEventArray.Count; j++)
						{
							this.lvwEvents.Items.Add(Global.Events.GameEx.SpeechEventArray[j].Name);
							this.lvwEvents.Items[j].Checked = Global.Events.GameEx.SpeechEventArray[j].Enabled;
							this.lvwEvents.Items[j].SubItems.AddRange(new string[2] { Global.Events.GameEx.SpeechEventArray[j].Device, Global.Events.GameEx.SpeechEventArray[j].Value });
						}
					}
					else
					{
						// No Mame speech or sample events exist, so the list is simply emptied.
						this.lvwEvents.Items.Clear();
					}
					break;
				case "Sample":
					cboEventType.Text = "Sample";
					lblEventDevice.Visible = false;
					cboEventDevice.Visible = false;
					cboEventValue.Items.Clear();
					txtEventValue.Visible = false;
					cboEventValue.Visible = true;
					if (rdoEventGameEx.Checked)
					{
						cboEventValue.Items.Clear();
						cboEventValue.Items.Add("<Off>");
						cboEventValue.Items.Add("<Random>");
						cboEventValue.Items.AddRange(Global.Sample.GetSampleFileList(Settings.Folders.Samples));
						this.lvwEvents.Items.Clear();
						for (int j = 0; j < Global.Events.GameEx.SampleEventArray.Count; j++)
						{
							this.lvwEvents.Items.Add(Global.Events.GameEx.SampleEventArray[j].Name);
							this.lvwEvents.Items[j].Checked = Global.Events.GameEx.SampleEventArray[j].Enabled;
							this.lvwEvents.Items[j].SubItems.AddRange(new string[2] { Global.Events.GameEx.SampleEventArray[j].Device, Global.Events.GameEx.SampleEventArray[j].Value });
						}
					}
					else
					{
						this.lvwEvents.Items.Clear();
					}
					break;
			}

			// Selecting row 0 raises lvwEvents_SelectedIndexChanged, which loads that event into
			// the editors.
			lvwEvents.ItemChecked += new ItemCheckedEventHandler(lvwEvents_ItemChecked);
			lvwEvents.SelectedIndices.Clear();
			lvwEvents.SelectedIndices.Add(0);
		}

		private void cboEventDevice_SelectedIndexChanged(object sender, EventArgs e)
		{
			if (this.lvwEvents.SelectedItems.Count == 0)
				return;

			EventNode eventNode = GetSelectedEvent();
			// Writes the device to the backing node and mirrors it into column 1 of the same row,
			// so the list and the data stay the same.
			eventNode.Device = cboEventDevice.Text;
			this.lvwEvents.Items[lvwEvents.SelectedItems[0].Index].SubItems[1].Text = eventNode.Device;
		}

		private void cboEventValue_SelectedIndexChanged(object sender, EventArgs e)
		{
			if (this.lvwEvents.SelectedItems.Count == 0)
				return;

			EventNode eventNode = GetSelectedEvent();
			eventNode.Value = cboEventValue.Text;
			this.lvwEvents.Items[lvwEvents.SelectedItems[0].Index].SubItems[2].Text = eventNode.Value;
		}

		private void txtEventValue_TextChanged(object sender, EventArgs e)
		{
			if (this.lvwEvents.SelectedItems.Count == 0)
				return;

			EventNode eventNode = GetSelectedEvent();
			eventNode.Value = txtEventValue.Text;
			// The value goes into column 2, the same column that cboEventValue updates. Only one
			// of the two controls is visible for a given type.
			this.lvwEvents.Items[lvwEvents.SelectedItems[0].Index].SubItems[2].Text = eventNode.Value;
		}

		private void butLEDEventTest_Click(object sender, EventArgs e)
		{
			if (this.lvwEvents.SelectedItems.Count == 0)
				return;

			// The event is played by the name in the row's first column, under the system picked
			// by the radio buttons.
			if (rdoEventGameEx.Checked)
				Global.Events.PlayEvent(EventNode.SystemType.GameEx, this.lvwEvents.SelectedItems[0].SubItems[0].Text);
			else
				Global.Events.PlayEvent(EventNode.SystemType.Mame, this.lvwEvents.SelectedItems[0].SubItems[0].Text);
		}

		#endregion

		#region Profile Editor


		/// <summary>
		/// Detaches the three handlers while the system list and the rows are rebuilt, then
		/// reattaches them before selecting system 0. That selection sets off the chain: system,
		/// then games, then first game, then profile rows, then first row. At least one emulator
		/// must exist for index 0 to be valid.
		/// </summary>
		private void PopulateProfileEditor()
		{
			cboSystem.SelectedIndexChanged -= new EventHandler(cboSystem_SelectedIndexChanged);
			this.lvwProfileEditor.ItemChecked -= new ItemCheckedEventHandler(this.lvwProfileEditor_ItemChecked);
			this.lvwProfileEditor.SelectedIndexChanged -= new EventHandler(this.lvwProfileEditor_SelectedIndexChanged);

			// Combo Box of Systems
			this.cboSystem.Items.Clear();
			foreach (Emulator em in Global.GameExFunctions.EmulatorArray)
				this.cboSystem.Items.Add(em.TitleText);

			this.lvwProfileEditor.Items.Clear();
			for (int i = 0; i < GameEx.Controls.ControlArray.Length; i++)
			{
				this.lvwProfileEditor.Items.Add(GameEx.Controls.ControlArray[i].Name);
				this.lvwProfileEditor.Items[i].Checked = false; // default
				// Seven empty subitems give each row columns 1 to 7: label, state, single, red,
				// green, blue and always-active. Every handler below uses these indices.
				this.lvwProfileEditor.Items[i].SubItems.AddRange(new string[7] { "", "", "", "", "", "", "" });
			}

			cboSystem.SelectedIndexChanged += new EventHandler(cboSystem_SelectedIndexChanged);
			this.lvwProfileEditor.ItemChecked += new ItemCheckedEventHandler(this.lvwProfileEditor_ItemChecked);
			this.lvwProfileEditor.SelectedIndexChanged += new EventHandler(this.lvwProfileEditor_SelectedIndexChanged);

			// Select first system, this will then populate the Games
			this.cboSystem.SelectedIndex = 0;
		}
		
		private void tabProfileEditor_Enter(object sender, EventArgs e)
		{
			// Reselecting the first game when the tab is entered reloads that game's profile rows
			// and lights its controls.
			this.lstGameName.SelectedIndices.Clear();
			if (this.lstGameName.Items.Count > 0)
				this.lstGameName.SelectedIndices.Add(0);
		}

		private void cboSystem_SelectedIndexChanged(object sender, EventArgs e)
		{
			this.lstGameName.Items.Clear();

			// List of Games
			string[] games = Global.GameExFunctions.GetGameList(cboSystem.SelectedIndex);
			// Selecting the first game raises lstGameName_SelectedIndexChanged, which loads the
			// profile rows for that game.
			this.lstGameName.Items.AddRange(games);
			if (lstGameName.Items.Count > 0)
			{
				this.lstGameName.SelectedIndices.Clear();
				this.lstGameName.SelectedIndices.Add(0);
			}
		}

		/// <summary>
		/// Copies each InputMap entry's profile into the row with the same index. This needs
		/// InputMap to have no more entries than there are rows, and the rows come from
		/// ControlArray. Any exception is logged, and the handler is then left attached exactly
		/// once.
		/// </summary>
		private void lstGameName_SelectedIndexChanged(object sender, EventArgs e)
		{
			try
			{
				this.lvwProfileEditor.ItemChecked -= new ItemCheckedEventHandler(this.lvwProfileEditor_ItemChecked); // so it doesnt fire events when repopulating

				string EmuName, GameName;
				GetGameInfo(out EmuName, out GameName);
				// GetSystemInputMaps is called only when Global.Emulators exists. The loop reads
				// whatever Global.InputMaps holds afterwards.
				if (Global.Emulators !=  null)
					Global.Emulators.GetSystemInputMaps(EmuName, GameName);

				for (int iIndex = 0; iIndex < Global.InputMaps.InputMap.Count; iIndex++)
				{
					// Per-subitem ForeColor takes effect only when the item style is not applied
					// to subitems, so the red, green and blue columns can be tinted.
					this.lvwProfileEditor.Items[iIndex].UseItemStyleForSubItems = false;
					this.lvwProfileEditor.Items[iIndex].Checked = Global.InputMaps.InputMap[iIndex].Profile.Enabled;
					this.lvwProfileEditor.Items[iIndex].SubItems[1].Text = Global.InputMaps.InputMap[iIndex].Profile.Label;
					this.lvwProfileEditor.Items[iIndex].SubItems[2].Text = Global.InputMaps.InputMap[iIndex].Profile.State.ToString();
					this.lvwProfileEditor.Items[iIndex].SubItems[3].Text = Global.InputMaps.InputMap[iIndex].Profile.Single.ToString();
					this.lvwProfileEditor.Items[iIndex].SubItems[4].Text = Global.InputMaps.InputMap[iIndex].Profile.Red.ToString();
					this.lvwProfileEditor.Items[iIndex].SubItems[5].Text = Global.InputMaps.InputMap[iIndex].Profile.Green.ToString();
					this.lvwProfileEditor.Items[iIndex].SubItems[6].Text = Global.InputMaps.InputMap[iIndex].Profile.Blue.ToString();
					this.lvwProfileEditor.Items[iIndex].SubItems[7].Text = Global.InputMaps.InputMap[iIndex].Profile.AlwaysActive.ToString();
					this.lvwProfileEditor.Items[iIndex].SubItems[4].ForeColor = Color.Red;
					this.lvwProfileEditor.Items[iIndex].SubItems[5].ForeColor = Color.Green;
					this.lvwProfileEditor.Items[iIndex].SubItems[6].ForeColor = Color.Blue;
				}

				this.lvwProfileEditor.ItemChecked += new ItemCheckedEventHandler(this.lvwProfileEditor_ItemChecked);
				this.lvwProfileEditor.SelectedIndices.Clear();
				this.lvwProfileEditor.SelectedIndices.Add(0);
			}
			catch (Exception ex)
			{
				LogFile.WriteEntry("lstGameName_SelectedIndexChanged", "Config.ProfileEditor", ex.Message, ex.StackTrace);
				this.lvwProfileEditor.ItemChecked -= new ItemCheckedEventHandler(this.lvwProfileEditor_ItemChecked);
				// Removing before adding leaves exactly one subscription, whether or not the
				// exception came before the reattach in the try block.
				this.lvwProfileEditor.ItemChecked += new ItemCheckedEventHandler(this.lvwProfileEditor_ItemChecked);
			}
		}

		#endregion

		#region Profile Editor Events

		/// <summary>
		/// Each panel handler writes one column of the selected row and then calls SaveProfile,
		/// which reads the whole row. The column must therefore be updated first. All of these
		/// handlers need a selected row.
		/// </summary>
		private void txtLCDLabel_TextChanged(object sender, EventArgs e)
		{
			int iIndex = this.lvwProfileEditor.SelectedItems[0].Index;
			this.lvwProfileEditor.Items[iIndex].SubItems[1].Text = txtControlLabel.Text;
			SaveProfile(this.lvwProfileEditor.Items[iIndex]);
		}
		
		/// <summary>
		/// Saves one row under the game's section of Profiles/&lt;EmuName&gt;.ini, keyed by the
		/// control name. A checked row stores columns 1 to 7 joined by commas. For example, label
		/// "Fire", state True, single 255, red 255, green 0, blue 0 and always-active False give
		/// "Fire,True,255,255,0,0,False". An unchecked row writes null for the key.
		/// </summary>
		private void SaveProfile(ListViewItem lvi)
		{
			int ledID = (int)nudLEDId.Value;
			string EmuName, GameName;
			GetGameInfo(out EmuName, out GameName);

			IniFile iniFile = new IniFile(Path.Combine(Settings.Folders.Profiles, EmuName + ".ini"));

			if (lvi.Checked)
			{
				string Data = string.Format("{0},{1},{2},{3},{4},{5},{6}", 
					lvi.SubItems[1].Text, 
					lvi.SubItems[2].Text, 
					lvi.SubItems[3].Text, 
					lvi.SubItems[4].Text, 
					lvi.SubItems[5].Text, 
					lvi.SubItems[6].Text, 
					lvi.SubItems[7].Text);
				// GameName comes from GetGameInfo, so for MAME the section name is the resolved
				// game name and not the list text.
				iniFile.WriteString(GameName, lvi.SubItems[0].Text, Data);
			}
			else
			{
				iniFile.WriteString(GameName, lvi.SubItems[0].Text, null);
			}

			// write in-memory data to disk
			iniFile.Flush();

			// send data out to LEDs
			Global.LEDFunctions.LightControls(EmuName, GameName);
		}

		/// <summary>
		/// Scroll is raised by user movement, so the saved value is the one the user dragged to.
		/// </summary>
		private void trkSingle_Scroll(object sender, EventArgs e)
		{
			int iIndex = this.lvwProfileEditor.SelectedItems[0].Index;
			this.lvwProfileEditor.Items[iIndex].SubItems[3].Text = trkSingle.Value.ToString();
			SaveProfile(this.lvwProfileEditor.Items[iIndex]);
		}

		private void trkRed_Scroll(object sender, EventArgs e)
		{
			int iIndex = this.lvwProfileEditor.SelectedItems[0].Index;
			this.lvwProfileEditor.Items[iIndex].SubItems[4].Text = trkRed.Value.ToString();
			SaveProfile(this.lvwProfileEditor.Items[iIndex]);
		}

		private void trkGreen_Scroll(object sender, EventArgs e)
		{
			int iIndex = this.lvwProfileEditor.SelectedItems[0].Index;
			this.lvwProfileEditor.Items[iIndex].SubItems[5].Text = trkGreen.Value.ToString();
			SaveProfile(this.lvwProfileEditor.Items[iIndex]);
		}

		private void trkBlue_Scroll(object sender, EventArgs e)
		{
			int iIndex = this.lvwProfileEditor.SelectedItems[0].Index;
			this.lvwProfileEditor.Items[iIndex].SubItems[6].Text = trkBlue.Value.ToString();
			SaveProfile(this.lvwProfileEditor.Items[iIndex]);
		}

		private void chkLEDState_CheckedChanged(object sender, EventArgs e)
		{
			int iIndex = this.lvwProfileEditor.SelectedItems[0].Index;
			this.lvwProfileEditor.Items[iIndex].SubItems[2].Text = chkLEDState.Checked.ToString();
			SaveProfile(this.lvwProfileEditor.Items[iIndex]);
		}

		private void chkAlwaysActive_CheckedChanged(object sender, EventArgs e)
		{
			int iIndex = this.lvwProfileEditor.SelectedItems[0].Index;
			this.lvwProfileEditor.Items[iIndex].SubItems[7].Text = chkAlwaysActive.Checked.ToString();
			SaveProfile(this.lvwProfileEditor.Items[iIndex]);
		}

		/// <summary>
		/// Checking or unchecking a row saves the whole row, which writes either the joined data or
		/// null.
		/// </summary>
		private void lvwProfileEditor_ItemChecked(object sender, ItemCheckedEventArgs e)
		{
			// Save profile
			SaveProfile(e.Item);
		}
		
		/// <summary>
		/// Loads the selected row's columns into the edit panel. The panel handlers are detached
		/// first, so that filling the panel does not call SaveProfile and rewrite the file with
		/// values read from it.
		/// </summary>
		private void lvwProfileEditor_SelectedIndexChanged(object sender, EventArgs e)
		{
			// If nothing selected then do nothing
			if (this.lvwProfileEditor.SelectedIndices.Count == 0)
				return;

			int iIndex = this.lvwProfileEditor.SelectedItems[0].Index;

			this.txtControlLabel.TextChanged -= new EventHandler(this.txtLCDLabel_TextChanged);
			this.trkSingle.Scroll -= new EventHandler(this.trkSingle_Scroll);
			this.trkRed.Scroll -= new EventHandler(this.trkRed_Scroll);
			this.trkGreen.Scroll -= new EventHandler(this.trkGreen_Scroll);
			this.trkBlue.Scroll -= new EventHandler(this.trkBlue_Scroll);
			this.chkLEDState.CheckedChanged -= new EventHandler(this.chkLEDState_CheckedChanged);
			this.chkAlwaysActive.CheckedChanged -= new EventHandler(this.chkAlwaysActive_CheckedChanged);

			// populate panel
			this.txtControlLabel.Text = this.lvwProfileEditor.Items[iIndex].SubItems[1].Text;

			// get color settings
			this.trkSingle.Value = Convert.StrToInt(this.lvwProfileEditor.Items[iIndex].SubItems[3].Text);
			this.trkRed.Value = Convert.StrToInt(this.lvwProfileEditor.Items[iIndex].SubItems[4].Text);
			this.trkGreen.Value = Convert.StrToInt(this.lvwProfileEditor.Items[iIndex].SubItems[5].Text);
			this.trkBlue.Value = Convert.StrToInt(this.lvwProfileEditor.Items[iIndex].SubItems[6].Text);
			this.chkLEDState.Checked = Convert.StrToBool(this.lvwProfileEditor.Items[iIndex].SubItems[2].Text);
			this.chkAlwaysActive.Checked = Convert.StrToBool(this.lvwProfileEditor.Items[iIndex].SubItems[7].Text);

			this.txtControlLabel.TextChanged += new EventHandler(this.txtLCDLabel_TextChanged);
			this.trkSingle.Scroll += new EventHandler(this.trkSingle_Scroll);
			this.trkRed.Scroll += new EventHandler(this.trkRed_Scroll);
			this.trkGreen.Scroll += new EventHandler(this.trkGreen_Scroll);
			this.trkBlue.Scroll += new EventHandler(this.trkBlue_Scroll);
			this.chkLEDState.CheckedChanged += new EventHandler(this.chkLEDState_CheckedChanged);
			this.chkAlwaysActive.CheckedChanged += new EventHandler(this.chkAlwaysActive_CheckedChanged);

			// Test LED
			string EmuName, GameName;
			GetGameInfo(out EmuName, out GameName);
			// Lights the LEDs for the current game, so the selected profile can be seen on the
			// hardware.
			Global.LEDFunctions.LightControls(EmuName, GameName);
		}

		// Get emu and game name based on selection of cboSystem and lstGameName
		private void GetGameInfo(out string EmuName, out string GameName)
		{
			// In the MAME list, list index i maps to GameArray[i - 1]. For example, index 3 gives
			// GameArray[2], and index 0 keeps the list text as the game name. For Favorites, the
			// emulator name comes from the chosen favourite and the game name stays the list text.
			int iIndex = lstGameName.SelectedIndex;
			EmuName = cboSystem.Text;
			GameName = lstGameName.Text;

			switch (cboSystem.Text)
			{
				case "MAME":
					// Index 0 or -1 has no GameArray entry, so the list text is kept.
					if (iIndex <= 0)
						break;
					GameName = Global.MameXml.GameArray[iIndex - 1].Name;
					break;
				case "Favorites":
					// With no selection (-1), EmuName stays the system text "Favorites".
					if (iIndex == -1)
						break;
					EmuName = Global.Favorites.FavoriteArray[iIndex].EmuName;
					break;
			}
		}
		#endregion
	}
}

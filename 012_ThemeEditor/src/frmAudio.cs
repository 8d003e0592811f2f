/*
 * Lets the user preview and replace five theme sounds by working on copies in the system temp
 * folder. On load, each wav file in Theme.Folders.Media is copied to the temp folder. Play points
 * the embedded media player at the temp copy for the selected list row, and Change overwrites that
 * copy with a chosen file and sets bChange. Ok copies the temp files back to the media folder only
 * when bChange is set. Both Ok and Cancel then close the player and delete the temp copies before
 * closing the form.
 */
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;
using System;
using System.Diagnostics;
using System.IO;
using System.Windows.Forms;

namespace ThemeEditor
{
	public partial class frmAudio : System.Windows.Forms.Form
	{
		
		/// <summary>
		/// Starts false and is set by btnChange_Click once a file has been picked; btnOk_Click
		/// reads it to decide whether the temp copies are written back.
		/// </summary>
		private bool bChange;
		#region " Windows Form Designer generated code "
		private void AxWindowsMediaPlayer2_Enter(object sender, System.EventArgs e)
		{
		}

		private void grpAudio_Enter(object sender, System.EventArgs e)
		{
		}
		#endregion
		
		#region " Functions "

		/// <summary>
		/// Returns false when the source is missing or the copy throws; the exception is logged
		/// through LogFile.WriteEntry. An existing destination is overwritten.
		/// </summary>
		private bool CopyFile(string s, string d)
		{
			if (File.Exists(s))
			{
				try
				{
					File.Copy(s, d, true);

					return true;
				}
				catch (Exception ex)
				{
					// Records the exception in the Visual Basic Err state and clears it again
					// after logging, so no error is left pending after a failed copy.
					ProjectData.SetProjectError(ex);
					Exception eX = ex;
					LogFile.WriteEntry("CopyFile", "frmAudio", eX.Message, eX.StackTrace);

					ProjectData.ClearProjectError();
					return false;
				}
			}
			return false;
		}

		/// <summary>
		/// Returns false when the file does not exist or the delete throws. Only a thrown exception
		/// is logged.
		/// </summary>
		private bool DeleteFile(string f)
		{
			if (File.Exists(f))
			{
				try
				{
					File.Delete(f);
					return true;
				}
				catch (Exception ex)
				{
					ProjectData.SetProjectError(ex);
					Exception eX = ex;
					LogFile.WriteEntry("DeleteFile", "frmAudio", eX.Message, eX.StackTrace);

					ProjectData.ClearProjectError();
					return false;
				}
			}

			return false;
		}
		
		#endregion
		
		#region " Form Events "

		private void frmAudio_Load(object sender, EventArgs e)
		{
			// The order of these items fixes the indexes 0–4 used by btnPlay_Click and
			// btnChange_Click; for example, index 3 "Launch" maps to Launch.wav.
			lstAudio.Items.Add("Intro Sound");
			lstAudio.Items.Add("Select");
			lstAudio.Items.Add("Focus");
			lstAudio.Items.Add("Launch");
			lstAudio.Items.Add("Exit Screensaver");

			// A sound missing from the media folder is simply not staged, because CopyFile returns
			// false without copying.
			CopyFile(Path.Combine(Theme.Folders.Media, "IntroSound.wav"), Path.Combine(Path.GetTempPath(), "IntroSound.wav"));
			CopyFile(Path.Combine(Theme.Folders.Media, "Select.wav"), Path.Combine(Path.GetTempPath(), "Select.wav"));
			CopyFile(Path.Combine(Theme.Folders.Media, "Focus.wav"), Path.Combine(Path.GetTempPath(), "Focus.wav"));
			CopyFile(Path.Combine(Theme.Folders.Media, "Launch.wav"), Path.Combine(Path.GetTempPath(), "Launch.wav"));
			CopyFile(Path.Combine(Theme.Folders.Media, "ExitScreensaver.wav"), Path.Combine(Path.GetTempPath(), "ExitScreensaver.wav"));

			AxWindowsMediaPlayer2.settings.volume = 100;
		}

		private void btnOk_Click(object sender, EventArgs e)
		{
			// All five temp files are copied back, not just the changed one. Files that were not
			// changed still hold the content staged on load.
			if (bChange)
			{
				CopyFile(Path.Combine(Path.GetTempPath(), "IntroSound.wav"), Path.Combine(Theme.Folders.Media, "IntroSound.wav"));
				CopyFile(Path.Combine(Path.GetTempPath(), "Select.wav"), Path.Combine(Theme.Folders.Media, "Select.wav"));
				CopyFile(Path.Combine(Path.GetTempPath(), "Focus.wav"), Path.Combine(Theme.Folders.Media, "Focus.wav"));
				CopyFile(Path.Combine(Path.GetTempPath(), "Launch.wav"), Path.Combine(Theme.Folders.Media, "Launch.wav"));
				CopyFile(Path.Combine(Path.GetTempPath(), "ExitScreensaver.wav"), Path.Combine(Theme.Folders.Media, "ExitScreensaver.wav"));
			}
			// Closing the player first releases the temp file it was given as URL, so the deletes
			// below are not blocked by it.
			AxWindowsMediaPlayer2.close();

			DeleteFile(Path.Combine(Path.GetTempPath(), "IntroSound.wav"));
			DeleteFile(Path.Combine(Path.GetTempPath(), "Select.wav"));
			DeleteFile(Path.Combine(Path.GetTempPath(), "Focus.wav"));
			DeleteFile(Path.Combine(Path.GetTempPath(), "Launch.wav"));
			DeleteFile(Path.Combine(Path.GetTempPath(), "ExitScreensaver.wav"));

			Close();
		}

		private void btnCancel_Click(object sender, EventArgs e)
		{
			// Cancel deletes the temp copies without writing anything back, so the media folder
			// keeps its original sounds.
			AxWindowsMediaPlayer2.close();
			
			DeleteFile(Path.Combine(Path.GetTempPath(), "IntroSound.wav"));
			DeleteFile(Path.Combine(Path.GetTempPath(), "Select.wav"));
			DeleteFile(Path.Combine(Path.GetTempPath(), "Focus.wav"));
			DeleteFile(Path.Combine(Path.GetTempPath(), "Launch.wav"));
			DeleteFile(Path.Combine(Path.GetTempPath(), "ExitScreensaver.wav"));

			Close();
		}

		private void btnPlay_Click(object sender, EventArgs e)
		{
			// When nothing is selected, SelectedIndex is -1, which matches no case, so nothing is
			// loaded.
			switch (lstAudio.SelectedIndex)
			{
				case 0:
					AxWindowsMediaPlayer2.URL = Path.Combine(Path.GetTempPath(), "IntroSound.wav");
					break;
				case 1:
					AxWindowsMediaPlayer2.URL = Path.Combine(Path.GetTempPath(), "Select.wav");
					break;
				case 2:
					AxWindowsMediaPlayer2.URL = Path.Combine(Path.GetTempPath(), "Focus.wav");
					break;
				case 3:
					AxWindowsMediaPlayer2.URL = Path.Combine(Path.GetTempPath(), "Launch.wav");
					break;
				case 4:
					AxWindowsMediaPlayer2.URL = Path.Combine(Path.GetTempPath(), "ExitScreensaver.wav");
					break;
			}
		}

		private void btnChange_Click(object sender, EventArgs e)
		{
			if (lstAudio.SelectedIndex != -1)
			{
				// Clearing URL detaches the player from any temp file it was playing before that
				// file is overwritten below.
				AxWindowsMediaPlayer2.URL = "";

				OpenFileDialog d = new OpenFileDialog();
				d.InitialDirectory = Theme.Folders.Media;
				d.Filter = "Wav Files (*.wav).|*.wav";

				if (d.ShowDialog(this) == DialogResult.OK)
				{
					if (d.CheckFileExists)
					{
						// The chosen file is always copied under the fixed temp name for the
						// selected row, so its own file name does not matter.
						switch (lstAudio.SelectedIndex)
						{
							case 0:
								CopyFile(d.FileName, Path.Combine(Path.GetTempPath(), "IntroSound.wav"));
								bChange = true;
								break;
							case 1:
								CopyFile(d.FileName, Path.Combine(Path.GetTempPath(), "Select.wav"));
								bChange = true;
								break;
							case 2:
								CopyFile(d.FileName, Path.Combine(Path.GetTempPath(), "Focus.wav"));
								bChange = true;
								break;
							case 3:
								CopyFile(d.FileName, Path.Combine(Path.GetTempPath(), "Launch.wav"));
								bChange = true;
								break;
							case 4:
								CopyFile(d.FileName, Path.Combine(Path.GetTempPath(), "ExitScreensaver.wav"));
								bChange = true;
								break;
						}
					}
				}
			}
		}
		#endregion
	}
}

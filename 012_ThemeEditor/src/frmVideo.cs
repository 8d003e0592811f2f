using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using Microsoft.VisualBasic.CompilerServices;

namespace ThemeEditor
{
	/// <summary>
	/// Edit, Video: the theme's background videos, one per module and one per emulator, named as
	/// the background images they play over (MEDIA\&lt;VideoFiles[i]&gt; plus one of
	/// VideoExtensions). As in frmAudio, a replaced video waits in the temp folder until OK.
	/// </summary>
	public partial class frmVideo : System.Windows.Forms.Form
	{
		/// <summary>
		/// Parallel to VideoFiles: the staged replacement of each entry, or null when unchanged.
		/// </summary>
		private string[] StagedFiles;
		private bool bChange;

		#region " Functions "

		/// <summary>
		/// The theme's current video for the entry, the first extension found; "" when there is none.
		/// </summary>
		private string FindVideo(int index)
		{
			foreach (string ext in Globals.VideoExtensions)
			{
				string f = Path.Combine(Theme.Folders.Media, Globals.VideoFiles[index] + ext);
				if (File.Exists(f))
				{
					return f;
				}
			}
			return "";
		}

		private void CopyFile(string s, string d)
		{
			try
			{
				File.Copy(s, d, true);
			}
			catch (Exception ex)
			{
				ProjectData.SetProjectError(ex);
				LogFile.WriteEntry("CopyFile", "frmVideo", ex.Message, ex.StackTrace);
				ProjectData.ClearProjectError();
			}
		}

		private void DeleteStagedFiles()
		{
			foreach (string f in StagedFiles)
			{
				if (f != null && File.Exists(f))
				{
					File.Delete(f);
				}
			}
		}

		#endregion

		#region " Form Events "

		/// <summary>
		/// The lists start again from their original module entries each time, then take one entry
		/// per emulator, so emulators added by an earlier opening never pile up.
		/// </summary>
		private void frmVideo_Load(object sender, EventArgs e)
		{
			List<string> names = new List<string>(Globals.VideoNames_Orig);
			List<string> files = new List<string>(Globals.VideoFiles_Orig);
			foreach (string emulator in Globals.EmulatorList)
			{
				names.Add(emulator);
				files.Add("Theme_Background_" + emulator);
			}
			Globals.VideoNames = names.ToArray();
			Globals.VideoFiles = files.ToArray();
			StagedFiles = new string[Globals.VideoFiles.Length];

			lstVideo.Items.AddRange(Globals.VideoNames);
			AxWindowsMediaPlayer1.settings.volume = 100;
		}

		/// <summary>
		/// A replaced video takes the place of every earlier video of its entry, whatever their
		/// extensions, so the front-end finds only the new one.
		/// </summary>
		private void btnOk_Click(object sender, EventArgs e)
		{
			// The player is closed first so it holds none of the files replaced or deleted here.
			AxWindowsMediaPlayer1.close();
			if (bChange)
			{
				for (int i = 0; i < StagedFiles.Length; i++)
				{
					if (StagedFiles[i] != null)
					{
						for (string old = FindVideo(i); old != ""; old = FindVideo(i))
						{
							File.Delete(old);
						}
						CopyFile(StagedFiles[i], Path.Combine(Theme.Folders.Media, Path.GetFileName(StagedFiles[i])));
					}
				}
			}
			DeleteStagedFiles();
			Close();
		}

		private void btnCancel_Click(object sender, EventArgs e)
		{
			AxWindowsMediaPlayer1.close();
			DeleteStagedFiles();
			Close();
		}

		/// <summary>
		/// Plays the staged replacement when there is one, else the theme's video.
		/// </summary>
		private void btnPlay_Click(object sender, EventArgs e)
		{
			int i = lstVideo.SelectedIndex;
			if (i != -1)
			{
				AxWindowsMediaPlayer1.URL = StagedFiles[i] ?? FindVideo(i);
			}
		}

		private void btnChange_Click(object sender, EventArgs e)
		{
			int i = lstVideo.SelectedIndex;
			if (i != -1)
			{
				// Clearing the URL stops playback so the staged file can be overwritten.
				AxWindowsMediaPlayer1.URL = "";

				OpenFileDialog d = new OpenFileDialog();
				d.InitialDirectory = Theme.Folders.Media;
				string patterns = "*" + string.Join(";*", Globals.VideoExtensions);
				d.Filter = "Video Files (" + patterns + ").|" + patterns;

				if (d.ShowDialog(this) == DialogResult.OK)
				{
					if (StagedFiles[i] != null && File.Exists(StagedFiles[i]))
					{
						File.Delete(StagedFiles[i]);
					}
					StagedFiles[i] = Path.Combine(Path.GetTempPath(), Globals.VideoFiles[i] + Path.GetExtension(d.FileName).ToLower());
					CopyFile(d.FileName, StagedFiles[i]);
					bChange = true;
				}
			}
		}

		#endregion
	}
}

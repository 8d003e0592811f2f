using System;
using System.IO;
using System.Windows.Forms;
using Microsoft.VisualBasic.CompilerServices;

namespace ThemeEditor
{
	/// <summary>
	/// Edit, Scroller: the scrolling text the front-end shows for each emulator, read from the
	/// theme's MEDIA\&lt;emulator&gt;_scroller.txt. Edits are kept until OK writes the changed files.
	/// </summary>
	public partial class frmScroller : System.Windows.Forms.Form
	{
		/// <summary>
		/// Parallel to the emulator list: each scroller's text, and whether it was edited.
		/// </summary>
		private string[] ScrollerText;
		private bool[] bChange;
		private bool bReady;

		private string ScrollerFile(int index)
		{
			return Path.Combine(Theme.Folders.Media, Globals.EmulatorList[index] + "_scroller.txt");
		}

		#region " Form Events "

		private void frmScroller_Load(object sender, EventArgs e)
		{
			ScrollerText = new string[Globals.EmulatorList.Count];
			bChange = new bool[Globals.EmulatorList.Count];
			for (int i = 0; i < Globals.EmulatorList.Count; i++)
			{
				lstScroller.Items.Add(Globals.EmulatorList[i]);
				ScrollerText[i] = File.Exists(ScrollerFile(i)) ? File.ReadAllText(ScrollerFile(i)) : "";
			}
			bReady = true;

			if (lstScroller.Items.Count > 0)
			{
				lstScroller.SelectedIndex = 0;
			}
		}

		private void lstScroller_SelectedIndexChanged(object sender, EventArgs e)
		{
			if (lstScroller.SelectedIndex != -1)
			{
				// The text box is filled without counting as an edit.
				bReady = false;
				txtScroller.Text = ScrollerText[lstScroller.SelectedIndex];
				bReady = true;
			}
		}

		private void txtScroller_TextChanged(object sender, EventArgs e)
		{
			if (bReady & lstScroller.SelectedIndex != -1)
			{
				ScrollerText[lstScroller.SelectedIndex] = txtScroller.Text;
				bChange[lstScroller.SelectedIndex] = true;
			}
		}

		private void btnOk_Click(object sender, EventArgs e)
		{
			for (int i = 0; i < bChange.Length; i++)
			{
				if (bChange[i])
				{
					try
					{
						File.WriteAllText(ScrollerFile(i), ScrollerText[i]);
					}
					catch (Exception ex)
					{
						ProjectData.SetProjectError(ex);
						LogFile.WriteEntry("btnOk_Click", "frmScroller", ex.Message, ex.StackTrace);
						ProjectData.ClearProjectError();
					}
				}
			}
			Close();
		}

		private void btnCancel_Click(object sender, EventArgs e)
		{
			Close();
		}

		#endregion
	}
}

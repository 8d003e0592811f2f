/*
 * Creates the form's embedded media player control once, places and sizes it from AppState values,
 * and hides its interface, context menu and error dialogs. On any exception it logs, removes and
 * disposes a partly built control, clears g and returns false.
 */
using global::System;
using global::System.Drawing;
using global::System.Windows.Forms;

public partial class MainForm : global::System.Windows.Forms.Form
{
	private bool CreatePlayerControl()
	{
		try
		{
			// When g already exists nothing is rebuilt and the method returns true.
			if (null == this.g)
			{
				this.g = new AxWMPLib.AxWindowsMediaPlayer();
				this.g.BeginInit();
				this.g.Enabled = true;
				Control axHost = this.g;
				axHost.Location = new Point(96, 32);
				axHost.Name = "AxWindowsMediaPlayer1";
				this.Controls.Add(axHost);
				this.g.EndInit();
				Control axHost2 = this.g;
				axHost2.Left = 0;
				axHost2.Top = 0;
				axHost2.Width = global::AppState.fd;
				axHost2.Height = global::AppState.fc;
				if (global::AppState.sg)
				{
					axHost2.Left = Convert.ToInt32((double)global::AppState.sd / 2.0);
					axHost2.Top = Convert.ToInt32((double)global::AppState.sf / 2.0);
				}
				this.g.uiMode = "none";
				axHost2.TabIndex = 1;
				this.g.stretchToFit = true;
				this.g.enableContextMenu = false;
				this.g.settings.enableErrorDialogs = false;
			}
		}
		catch (Exception ex)
		{
			global::Logger.h("Error creating windows media player control.");
			if (null != this.g)
			{
				this.Controls.Remove(this.g);
				this.g.Dispose();
				this.g = null;
			}
			return false;
		}
		return true;
	}
}

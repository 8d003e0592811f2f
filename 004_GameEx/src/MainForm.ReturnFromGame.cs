/*
 * Brings the main form back after an external game ends. When ConfigParser.cag is false, it waits
 * for the VideoPlayer.cdj thread to stop, restores the window and its visibility, and
 * reinitializes graphics through kk while keeping AppState.te at its prior value. It then resets
 * shared state fields and re-enables timers. Two helpers report whether an "ehshell" process or
 * EmulatorRegistry flags are active, and whether a process id is still running.
 */
using System;
using System.Diagnostics;
using System.Windows.Forms;

public partial class MainForm : Form
{
	private void ReturnFromGame()
	{
		if (!ConfigParser.cag)
		{
			if (VideoPlayer.cdj != null)
			{
				VideoPlayer.h = true;
				// Polls every 100 through vr, setting VideoPlayer.h again on each pass, until the
				// thread ends.
				while (VideoPlayer.cdj.IsAlive)
				{
					vr(100);
					VideoPlayer.h = true;
				}
				if (AppState.jd)
				{
					Visible = true;
					WindowState = FormWindowState.Minimized;
					ed();
					Visible = false;
				}
				VideoPlayer.cdj = null;
			}
			ny();
			f.Enabled = true;
		}
		if (!ConfigParser.cag)
		{
			vr(50);
			Logger.h("Restoring Window");
			if (AppState.jd)
			{
				WindowState = atj;
			}
			Visible = true;
			if (AppState.jd)
			{
				sx();
			}
			AudioController.j.aa = true;
			Logger.h("Reinitializing Graphics System");
			int previousValue = AppState.te;
			try
			{
				kk(false, false);
			}
			catch (Exception ex)
			{
				// A failure inside kk still leaves AppState.te at the value it had before the
				// reinitialization before the exception propagates.
				AppState.te = previousValue;
				throw ex;
			}
			// Restored on success too, so kk leaves te unchanged either way.
			AppState.te = previousValue;
			if (ViewRefresher.bzu)
			{
				AppState.ok = 1;
			}
			Visible = true;
		}
		// Exceptions from oa or ob are swallowed so the return sequence still completes.
		try
		{
			ChatState.bo = oa();
			ChatState.bp = ob();
		}
		catch (Exception)
		{
		}
		if (DisplayInfo.b > 0)
		{
			e.Enabled = true;
			d.Enabled = true;
		}
		AppState.ei = true;
		b.Enabled = true;
		DisplayState.e = 58;
		ScrollState.w = 0.05;
		AppState.mo = -21;
		GameList.i[AppState.oq].aa = "";
		AppState.dp = "";
		AppState.ky = false;
		na();
		Logger.h("Returning to GameEx");
	}

	private bool IsMediaCenterActive()
	{
		if (EmulatorRegistry.q || EmulatorRegistry.p || EmulatorRegistry.s)
		{
			return true;
		}
		if (!AppState.hq)
		{
			return false;
		}
		if (StringUtil.bl(Process.GetProcessesByName("ehshell")) >= 0)
		{
			return true;
		}
		return false;
	}

	private bool IsProcessRunning(int processId)
	{
		try
		{
			// GetProcessById throws for an id with no running process, and the catch turns that
			// into false.
			if (Process.GetProcessById(processId).HasExited)
			{
				return false;
			}
			return true;
		}
		catch (Exception)
		{
			return false;
		}
	}
}

/*
 * Launches the selected game entry through a batch file and supervises the run until it ends. The
 * method saves its own process priority, prepares the shared front-end state, writes
 * DATA\runitgame.bat and starts it through cmd.exe. It then drops its own priority and polls until
 * the watched process count changes or an exit condition is met. On the way out it closes any
 * leftover emulator processes, restores the saved priority, and runs the optional LaunchAfter
 * command. It also records the session and refreshes the list. The early return during the
 * animation happens before the priority is changed, so there is nothing to restore at that point.
 */
using System;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using File = System.IO.File;
using Thread = System.Threading.Thread;

public partial class MainForm : Form
{
	private void RunGame()
	{
		try
		{
			// awl and awm hold the priority settings that every later return path restores. If
			// reading them fails, the fields keep whatever they held before.
			this.awl = Process.GetCurrentProcess().PriorityClass;
		}
		catch (Exception)
		{
		}
		try
		{
			this.awm = Process.GetCurrentProcess().PriorityBoostEnabled;
		}
		catch (Exception)
		{
		}
		// Clears a leftover ExitFlags.c, since the poll loop breaks as soon as it is true.
		ExitFlags.c = false;
		// Used only for the session record at the end, and only when Flags.c is 0.
		DateTime startTime = StringUtil.bt();
		Rectangle overlayBounds = default(Rectangle);
		Rectangle bannerBounds = default(Rectangle);
		bool useGamepad = false;
		if (Flags.c == 0 && DisplayConfig.cb != null)
		{
			AppState.mr = true;
			overlayBounds.X = 0;
			overlayBounds.Y = 0;
			overlayBounds.Width = DisplayConfig.cb.cnl.a();
			overlayBounds.Height = DisplayConfig.cb.cnl.b();
			bannerBounds.X = 0;
			// Anchors the banner to the bottom edge, for example AppState.fc = 1080 with a height
			// of 100 gives Y = 980.
			bannerBounds.Y = AppState.fc - DisplayConfig.cb.cnl.b();
			bannerBounds.Width = AppState.fd;
			bannerBounds.Height = DisplayConfig.cb.cnl.b();
			string title = "";
			string description = "";
			if (Flags.c == 0)
			{
				AppState.bw = false;
				if (AppState.bl)
				{
					title = AppConfig2.ConfigValues.ha + " " + GameList.i[AppState.oq].d;
				}
				AppState.ok = 0;
			}
			if (Flags.c == 0)
			{
				if (AppState.bl)
				{
					if (!this.bdl || AppState.hu)
					{
						description = StringUtil.al(GameList.i[AppState.oq].e, 70);
					}
					else
					{
						description = StringUtil.al(GameList.q.e, 70);
					}
				}
				// title is non-empty only when AppState.bl is set, so li runs only in that case.
				if (StringCompare.a(title, "", false) != 0)
				{
					this.li("", title, description, "", false);
				}
				AppState.iq.bwf = AppConfig2.ConfigValues.ip;
				// The condition equals bdl || hu || te == 700. In that case GameList.q stays the
				// current entry; otherwise the selected row GameList.i[oq] is copied into
				// GameList.q.
				if (!(!this.bdl && !AppState.hu && AppState.te != 700))
				{
					AppState.iq.b = GameList.q.e;
					AppState.er = GameList.q;
				}
				else
				{
					AppState.iq.b = GameList.i[AppState.oq].e;
					GameList.q = GameList.i[AppState.oq];
					AppState.er = GameList.i[AppState.oq];
				}
				try
				{
					AppState.ep = AppState.iq.b;
					AppState.eq = AppState.iq.b;
					AppState.es = "Daphne";
				}
				catch (Exception)
				{
					this.vr(24);
					AppState.ep = AppState.iq.b;
					AppState.es = "Daphne";
					AppState.eq = AppState.iq.b;
				}
			}
		}
		// RunGame must be called repeatedly here. The first call resets w from 1.0 to 0.89, and
		// each call subtracts 0.06 and returns while w > -1.0, so launch goes ahead only after
		// about thirty more calls. When cag is set, this wait is skipped entirely.
		if (Flags.c == 0 && !ConfigParser.cag)
		{
			if (ScrollState.w == 1.0)
			{
				ViewRefresher.a(ref ViewRefresher.n);
				ScrollState.w = 0.89;
				AudioController.c.o(14, true);
			}
			if (ScrollState.w > -1.0)
			{
				ScrollState.w -= 0.06;
				return;
			}
		}
		Flags.d = true;
		if (Flags.c == 0)
		{
			if (AppState.rh)
			{
				if (!this.bdl && AppState.te != 700)
				{
					string refreshResult = "";
					this.hf(GameList.i[AppState.oq].p, false, true, false, ref refreshResult, false, false);
				}
				// AppState.hb is a shared field used as the counter. The loop bound is inclusive,
				// so entries 0 through lastChoice all get n = true.
				int lastChoice = StringUtil.bl(ChoiceList.i);
				AppState.hb = 0;
				while (AppState.hb <= lastChoice)
				{
					ChoiceList.i[AppState.hb].n = true;
					AppState.hb++;
				}
			}
			try
			{
				this.ah(false, true, false, false);
			}
			catch (Exception)
			{
			}
			if (SystemInfo2.d() == 1)
			{
				AppState.jn = BackupOptions.BakSelected.notselected;
			}
			this.wx(true, false);
			AppState.gk = 0L;
			if (HandleHelper.hi(ViewRefresher.i) == HandleHelper.ProcessKind.b || HandleHelper.hi(ViewRefresher.i) == HandleHelper.ProcessKind.d)
			{
				// Convert.ToInt64 rounds to the nearest even integer, so 2500 / 1000 = 2.5 stores
				// 2. For any other handle kind, gk stays 0.
				AppState.gk = Convert.ToInt64(HandleHelper.hy(ViewRefresher.i, 0) / 1000.0);
			}
			HandleHelper.bb(ref ViewRefresher.i);
			HandleHelper.bb(ref ViewRefresher.h);
		}
		AppState.ky = true;
		this.e.Enabled = false;
		this.d.Enabled = false;
		AppState.ob = 0;
		AppState.ok = 0;
		ConfigParser.c(GameList.i[AppState.oq].d);
		StringUtil.bt();
		int playCount = 0;
		if (ConfigParser.cag)
		{
			// With cag set, Flags.c is forced to 0 here, so the play-count, setup and
			// session-record steps run.
			Flags.c = 0;
		}
		if (Flags.c == 0)
		{
			// The count is read before FavoriteStore.a is called, so iq.n shows the value from
			// before this launch.
			playCount = FavoriteStore.dhw(1000, GameList.i[AppState.oq].p);
			AppState.iq.n = playCount.ToString();
			FavoriteStore.a(1000, GameList.i[AppState.oq].p, true, true);
		}
		this.ed();
		AppState.mr = false;
		this.ed();
		Thread.Sleep(200);
		this.ed();
		Thread.Sleep(200);
		this.ed();
		// File.Create truncates the batch file, so each launch writes it fresh using the asp
		// encoding.
		StreamWriter streamWriter = new StreamWriter(File.Create(StringUtil.@as(AppState.cat + "\\DATA\\runitgame.bat", "\\", Logger.cba)), this.asp);
		streamWriter.WriteLine("");
		streamWriter.WriteLine("@ECHO OFF");
		if (ConfigParser.cak)
		{
			// Code page 65001 makes the console treat the batch text as UTF-8.
			streamWriter.WriteLine("chcp 65001");
		}
		streamWriter.WriteLine(StringUtil.al(EmulatorRegistry.al, 2));
		// The same value goes into the batch as a line of its own and into the logged command
		// line.
		string emulatorDrive = StringUtil.al(EmulatorRegistry.al, 2);
		streamWriter.WriteLine("CD \"" + EmulatorRegistry.al + "\"");
		// When af reports a space in the executable path ak, the path is wrapped in quotes. Either
		// way, the line is passed through rt together with the game's d field and whether Flags.c
		// is non-zero.
		if (StringUtil.af(EmulatorRegistry.ak, " ") > 0)
		{
			streamWriter.WriteLine(this.rt(string.Concat(new string[]
			{
				"\"",
				EmulatorRegistry.ak,
				"\" ",
				GameList.i[AppState.oq].d,
				" ",
				EmulatorRegistry.aj,
				" ",
				GameList.i[AppState.oq].i
			}), GameList.i[AppState.oq].d, Flags.c != 0));
		}
		else
		{
			streamWriter.WriteLine(this.rt(string.Concat(new string[]
			{
				EmulatorRegistry.ak,
				" ",
				GameList.i[AppState.oq].d,
				" ",
				EmulatorRegistry.aj,
				" ",
				GameList.i[AppState.oq].i
			}), GameList.i[AppState.oq].d, Flags.c != 0));
		}
		streamWriter.Flush();
		streamWriter.Close();
		streamWriter.Dispose();
		// This string is only written to the log; the process actually started is the batch file
		// at the ConfigParser.a call below.
		string commandLine = "cmd.exe /c " + emulatorDrive + " " + EmulatorRegistry.al + "\\\"" + EmulatorRegistry.ak + "\" " + GameList.i[AppState.oq].d + " " + EmulatorRegistry.aj + " " + GameList.i[AppState.oq].i;
		string batchPath = "\"" + AppState.cat + "\\DATA\\runitgame.bat\"";
		Logger.h("Running: " + commandLine);
		this.e.Enabled = false;
		this.d.Enabled = false;
		AppState.ob = 0;
		this.ed();
		Thread.Sleep(50);
		AppState.ei = false;
		this.b.Enabled = false;
		Thread.Sleep(50);
		if (Flags.c == 0)
		{
			InputState.brp = false;
			InputState.bro = false;
			GamepadBridge.n = -1;
			this.mt(true, "");
			this.vr(150);
			this.ky(false);
		}
		this.f.Enabled = false;
		this.tc();
		if (StringCompare.a(AppState.IniReader.a("Daphne", "LaunchBefore", ""), "", false) != 0)
		{
			try
			{
				// The LaunchBefore value is combined with the "[rom]" token and the game's d field
				// before being handed on. Any failure is ignored, and the launch continues.
				ConfigParser.a(ConfigParser.a(StringUtil.ba(AppState.IniReader.a("Daphne", "LaunchBefore", "")), "[rom]", GameList.i[AppState.oq].d), 1, false);
				this.vr(2100);
			}
			catch (Exception)
			{
			}
		}
		int processId = ConfigParser.a("cmd.exe /c " + batchPath, 0, false);
		AppState.em = StringUtil.bt();
		DateTime lastActivity = StringUtil.bt();
		string processName = Process.GetProcessById(processId).ProcessName;
		try
		{
			// The front end runs at Idle priority with boosting off while the game plays. The
			// saved values are put back on every path out of the loop.
			Process.GetCurrentProcess().PriorityClass = ProcessPriorityClass.Idle;
		}
		catch (Exception)
		{
		}
		try
		{
			Process.GetCurrentProcess().PriorityBoostEnabled = false;
		}
		catch (Exception)
		{
		}
		this.vr(200);
		// The baseline count is taken after a delay; any later difference from it ends the loop as
		// an exit.
		int processCount = StringUtil.bl(Process.GetProcessesByName(processName));
		this.vr(300);
		AppState.iq.c = "";
		this.ed();
		this.vr(300);
		bool emulatorExited = false;
		// In this branch the method plays an .mp4 named after the game's d field instead of
		// polling. The emulator-exited flag stays false, so the kill pass still runs, and the
		// method then returns before the after-launch steps.
		if (FileFilters.e)
		{
			this.vr(10000);
			VideoPlayer.a(EmulatorRegistry.z + "\\" + GameList.i[AppState.oq].d + ".mp4", true);
			this.vr(20);
		}
		else
		{
			if (ConfigParser.dgz(AppState.IniReader.a("DAPHNE", "USEGAMEPAD", "FALSE")))
			{
				useGamepad = true;
			}
			// pollTick cycles 1, 2, 0, so the time-limit and inactivity checks run on every third
			// pass.
			int pollTick = 0;
			do
			{
				this.ny();
				if (StringCompare.a(ChoiceList.s, "", false) != 0)
				{
					ChatState.bf = ChoiceList.s;
					ChoiceList.s = "";
				}
				if (pollTick < 2)
				{
					pollTick++;
				}
				else
				{
					pollTick = 0;
				}
				// When a() is false and cag is not set, the method restores priority and returns
				// at once, skipping the kill pass and the session record.
				if (!AppState.a() && !ConfigParser.cag)
				{
					AppState.lw = true;
					try
					{
						Process.GetCurrentProcess().PriorityClass = this.awl;
					}
					catch (Exception)
					{
					}
					try
					{
						Process.GetCurrentProcess().PriorityBoostEnabled = this.awm;
					}
					catch (Exception)
					{
					}
					return;
				}
				this.pe();
				if (pollTick == 0)
				{
					// ew limits total play time, measured from em. bu limits time without
					// activity, measured from lastActivity, which is reset whenever nx() returns
					// true.
					if (AppState.ew > 0 && StringUtil.bp(8, AppState.em, StringUtil.bt(), 1, 1) >= AppState.ew)
					{
						break;
					}
					if (AppState.bu > 0)
					{
						if (this.nx())
						{
							lastActivity = StringUtil.bt();
						}
						if (StringUtil.bp(8, lastActivity, StringUtil.bt(), 1, 1) >= AppState.bu)
						{
							break;
						}
					}
				}
				if (!useGamepad)
				{
					// nx() is sampled eight times with vr(45) between samples, so activity is
					// checked several times per pass. When bu is 0, there is a single wait of 100
					// when brp is set and 350 otherwise.
					if (AppState.bu > 0)
					{
						if (AppState.bu > 0 && this.nx())
						{
							lastActivity = StringUtil.bt();
						}
						this.vr(45);
						if (AppState.bu > 0 && this.nx())
						{
							lastActivity = StringUtil.bt();
						}
						this.vr(45);
						if (AppState.bu > 0 && this.nx())
						{
							lastActivity = StringUtil.bt();
						}
						this.vr(45);
						if (AppState.bu > 0 && this.nx())
						{
							lastActivity = StringUtil.bt();
						}
						this.vr(45);
						this.ed();
						if (AppState.bu > 0 && this.nx())
						{
							lastActivity = StringUtil.bt();
						}
						this.vr(45);
						if (AppState.bu > 0 && this.nx())
						{
							lastActivity = StringUtil.bt();
						}
						this.vr(45);
						if (AppState.bu > 0 && this.nx())
						{
							lastActivity = StringUtil.bt();
						}
						this.vr(45);
						if (AppState.bu > 0 && this.nx())
						{
							lastActivity = StringUtil.bt();
						}
						this.vr(45);
						this.ed();
					}
					else
					{
						if (InputState.brp)
						{
							this.vr(100);
						}
						else
						{
							this.vr(350);
						}
						this.ed();
					}
				}
				else
				{
					this.vr(10);
					GamepadBridge.e();
					this.ed();
				}
				int currentCount = StringUtil.bl(Process.GetProcessesByName(processName));
				// A negative count is also treated as an exit. emulatorExited is set so that the
				// kill pass below is skipped.
				if (currentCount != processCount || currentCount < 0)
				{
					this.ed();
					this.vr(500);
					this.ed();
					this.tb(false);
					if (StringCompare.a(FallbackCommands.e, "", false) != 0 && StringCompare.a(FallbackCommands.f, "", false) != 0)
					{
						this.OpenMediaFile(FallbackCommands.f, true, true);
					}
					emulatorExited = true;
					break;
				}
				// The mask -268435456 keeps the top four bits. The chat path needs ag and bits set
				// in ay(50), plus bits in ay(52), or in ay(54) together with cm.
				if (ExitFlags.c || GamepadBridge.b() || VolumeInfo.ax(166) != 0 || (ChatState.ag && (VolumeInfo.ay(50) & -268435456) != 0 && ((VolumeInfo.ay(52) & -268435456) != 0 || ((VolumeInfo.ay(54) & -268435456) != 0 && ChatState.cm))))
				{
					break;
				}
			}
			while (StringCompare.a(ChatState.ch, "BACK", false) != 0 && StringCompare.a(ChatState.bf, "BACK", false) != 0 && !this.oj() && !this.nw() && !this.nr());
		}
		// Reached on every loop break other than an exit. A process is matched either by its name
		// with ".exe" removed or by its window title. One that matches both tests receives both
		// close-then-kill sequences, and all errors are swallowed.
		if (!emulatorExited)
		{
			Process[] processes = Process.GetProcesses();
			for (int i = 0; i < processes.Length; i++)
			{
				Process process = processes[i];
				if (StringCompare.a(StringUtil.@as(StringUtil.aj(process.ProcessName), ".exe", ""), "daphne", false) == 0
					|| StringCompare.a(StringUtil.@as(StringUtil.aj(process.ProcessName), ".exe", ""), "singe", false) == 0
					|| StringCompare.a(StringUtil.@as(StringUtil.aj(process.ProcessName), ".exe", ""), "hypseus", false) == 0
					|| StringCompare.a(StringUtil.@as(StringUtil.aj(process.ProcessName), ".exe", ""), "mame", false) == 0)
				{
					this.ed();
					try
					{
						process.CloseMainWindow();
					}
					catch (Exception)
					{
					}
					this.vr(400);
					this.ed();
					this.vr(500);
					this.ed();
					this.vr(200);
					this.ed();
					try
					{
						process.Kill();
					}
					catch (Exception)
					{
					}
					this.ed();
					this.vr(50);
					this.ed();
				}
				if (StringUtil.ca(StringUtil.ak(process.MainWindowTitle), "*DAPHNE*") || StringUtil.ca(StringUtil.ak(process.MainWindowTitle), "*HYPSEUS*") || StringUtil.ca(StringUtil.ak(process.MainWindowTitle), "*SINGE*"))
				{
					this.ed();
					try
					{
						process.CloseMainWindow();
					}
					catch (Exception)
					{
					}
					this.vr(400);
					this.ed();
					this.vr(500);
					this.ed();
					this.vr(200);
					this.ed();
					try
					{
						process.Kill();
					}
					catch (Exception)
					{
					}
					this.ed();
					this.vr(50);
					this.ed();
				}
			}
			this.tb(false);
			if (StringCompare.a(FallbackCommands.e, "", false) != 0 && StringCompare.a(FallbackCommands.f, "", false) != 0)
			{
				this.OpenMediaFile(FallbackCommands.f, true, true);
			}
		}
		if (FileFilters.e)
		{
			try
			{
				Process.GetCurrentProcess().PriorityClass = this.awl;
			}
			catch (Exception)
			{
			}
			try
			{
				Process.GetCurrentProcess().PriorityBoostEnabled = this.awm;
			}
			catch (Exception)
			{
			}
			return;
		}
		try
		{
			Process.GetCurrentProcess().PriorityClass = this.awl;
		}
		catch (Exception)
		{
		}
		try
		{
			Process.GetCurrentProcess().PriorityBoostEnabled = this.awm;
		}
		catch (Exception)
		{
		}
		this.vr(250);
		this.ed();
		this.vr(250);
		this.ed();
		if (Flags.c == 0)
		{
			// Written only when Flags.c is 0, using the start time taken before the intro
			// animation.
			this.to(startTime, GameList.i[AppState.oq].p, "", 1000, false, false);
		}
		if (StringCompare.a(AppState.IniReader.a("Daphne", "LaunchAfter", ""), "", false) != 0)
		{
			try
			{
				ConfigParser.a(ConfigParser.a(StringUtil.ba(AppState.IniReader.a("Daphne", "LaunchAfter", "")), "[rom]", GameList.i[AppState.oq].d), 1, false);
				this.vr(2100);
			}
			catch (Exception)
			{
			}
		}
		Launcher.LaunchInfo launchInfo = default(Launcher.LaunchInfo);
		launchInfo.b = "DAPHNE";
		launchInfo.c = "";
		launchInfo.d = EmulatorRegistry.al;
		launchInfo.e = GameList.i[AppState.oq].d;
		// Field g of the game entry fills both f.d and f.c.
		launchInfo.f.d = GameList.i[AppState.oq].g;
		launchInfo.f.c = GameList.i[AppState.oq].g;
		launchInfo.f.a = GameList.i[AppState.oq].i;
		launchInfo.f.b = GameList.i[AppState.oq].f;
		Launcher.a(launchInfo, "", Flags.c != 0);
		this.rs();
		if (useGamepad)
		{
			GamepadBridge.f();
		}
		// Refreshes GameList.q in the same cases where the earlier branch kept it as the current
		// entry.
		if (Flags.c == 0 && (this.bdl || AppState.hu))
		{
			string refreshResult = "";
			this.hf(GameList.q.p, false, false, false, ref refreshResult, false, false);
		}
		this.vr(900);
		this.oi();
		try
		{
			Process.GetCurrentProcess().PriorityClass = this.awl;
		}
		catch (Exception)
		{
		}
		try
		{
			Process.GetCurrentProcess().PriorityBoostEnabled = this.awm;
		}
		catch (Exception)
		{
		}
	}
}

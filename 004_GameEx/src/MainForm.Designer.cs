using System;
using System.Diagnostics;
using System.IO;
using System.Threading;
using System.Windows.Forms;

public partial class MainForm : Form
{
	private void LaunchGame(bool launchApp = false, int appId = 0)
	{
		int mouseMode = default(int);
		string alsoLaunch = "";
		if (ScrollState.w < -1d)
		{
			if (AppState.tx)
			{
				mouseMode = -1;
			}
			else
			{
				mouseMode = AppState.IniReader.a("ExternalApplications", "EmulateMouse_" + GameList.i[AppState.oq].u.ToString(), -1);
				if (mouseMode >= 0)
				{
					mouseMode += 3;
				}
			}
			alsoLaunch = AppState.IniReader.a("ExternalApplications", "alsolaunch_" + GameList.i[AppState.oq].u.ToString(), "");
			if (launchApp)
			{
				if (appId == 2001)
				{
					AppState.oq = 1;
				}
				int id = appId;
				GameList.i[1].d = IniReader.a("ExternalApplications", "Snap_" + StringUtil.@as(ObjectConverter.dnq(id), " ", ""), "");
				GameList.i[1].e = IniReader.a("ExternalApplications", "Name_" + StringUtil.@as(ObjectConverter.dnq(id), " ", ""), "");
				GameList.i[1].i = IniReader.a("ExternalApplications", "cmd_" + StringUtil.@as(ObjectConverter.dnq(id), " ", ""), "");
				GameList.i[1].f = StringUtil.@as(StringUtil.aj(IniReader.a("ExternalApplications", "Path_" + StringUtil.@as(ObjectConverter.dnq(id), " ", ""), "")), "[apppath]", AppState.cat);
				GameList.i[1].s = IniReader.a("ExternalApplications", "ShowDesktop_" + StringUtil.@as(ObjectConverter.dnq(id), " ", ""), "");
				GameList.i[1].p = "-|-App-|-";
				GameList.i[1].g = IniReader.a("ExternalApplications", "MapKeys_" + StringUtil.@as(ObjectConverter.dnq(id), " ", ""), "");
				GameList.i[1].u = id;
				if (AppState.tx)
				{
					mouseMode = -1;
				}
				else
				{
					mouseMode = AppState.IniReader.a("ExternalApplications", "EmulateMouse_" + GameList.i[1].u.ToString(), -1);
					if (mouseMode >= 0)
					{
						mouseMode += 3;
					}
				}
			}
			if (mouseMode >= 0 && !ChatState.bzf)
			{
				GamepadMouse.a(false);
			}
		}
		AppState.iq.bwf = AppConfig2.ConfigValues.ip;
		AppState.iq.c = "";
		AppState.iq.b = GameList.i[AppState.oq].e;
		AppState.ok = 0;
		e.Enabled = false;
		d.Enabled = false;
		AppState.ob = 0;
		if (!Flags.e)
		{
			if (ScrollState.w == 1d)
			{
				ViewRefresher.a(ref ViewRefresher.n);
				AudioController.c.o(14, true);
				ScrollState.w = 0.89;
			}
			if (ScrollState.w > -1d)
			{
				ScrollState.w -= 0.06;
				return;
			}
			if (ChatState.ao || StringCompare.a(AppState.IniReader.a("ExternalApplications", "HelpText_" + GameList.i[AppState.oq].u.ToString(), ""), "", false) != 0)
			{
				string helpText = "";
				if (ChatState.@as)
				{
					helpText += AppConfig2.ConfigValues.q;
				}
				if (StringCompare.a(AppState.IniReader.a("ExternalApplications", "HelpText_" + GameList.i[AppState.oq].u.ToString(), ""), "", false) != 0)
				{
					if (StringCompare.a(helpText, "", false) != 0)
					{
						helpText = helpText + StringUtil.cdv + StringUtil.cdv;
					}
					helpText += AppState.IniReader.a("ExternalApplications", "HelpText_" + GameList.i[AppState.oq].u.ToString(), "");
				}
				if (StringCompare.a(helpText, "", false) != 0)
				{
					vl(helpText, 10);
				}
			}
			try
			{
				ah(false, true, false, false);
			}
			catch (Exception)
			{
			}
			if (GameList.i[AppState.oq].u == 99)
			{
				sv();
			}
			AppState.gk = 0L;
			if (HandleHelper.hi(ViewRefresher.i) == HandleHelper.ProcessKind.b | HandleHelper.hi(ViewRefresher.i) == HandleHelper.ProcessKind.d)
			{
				AppState.gk = Convert.ToInt64((double)HandleHelper.hy(ViewRefresher.i, 0) / 1000.0);
			}
			AppState.ky = true;
			AppState.ok = 0;
			ed();
			AppState.mr = false;
			wx(true, false);
		}
		StreamWriter writer = new(File.Create(AppState.cat + "\\DATA\\runitgame.bat"), asp);
		writer.WriteLine("");
		if (ConfigParser.cak)
		{
			writer.WriteLine("chcp 65001");
		}
		writer.WriteLine(StringUtil.al(GameList.i[AppState.oq].f, 2));
		string drive = StringUtil.al(GameList.i[AppState.oq].f, 2);
		writer.WriteLine("CD \"" + GameList.i[AppState.oq].f + "\"");
		writer.WriteLine(AppState.IniReader.a("ExternalApplications", "Launchbefore_" + GameList.i[AppState.oq].u.ToString(), ""));
		if (GameList.i[AppState.oq].u == 99)
		{
			if (!AppState.jd)
			{
				writer.WriteLine("setupwizard.exe -arcademode");
			}
			else
			{
				writer.WriteLine("setupwizard.exe");
			}
		}
		else
		{
			writer.WriteLine(GameList.i[AppState.oq].i);
		}
		writer.WriteLine(AppState.IniReader.a("ExternalApplications", "Launchafter_" + GameList.i[AppState.oq].u.ToString(), ""));
		writer.Flush();
		writer.Close();
		string runCommand = "cmd.exe /c " + drive + " " + GameList.i[AppState.oq].i;
		string batchPath = "\"" + AppState.cat + "\\DATA\\runitgame.bat\"";
		Logger.h("Running: " + runCommand);
		if (mouseMode >= 0)
		{
			Logger.h("Gamepad mouse emulation on");
		}
		e.Enabled = false;
		d.Enabled = false;
		AppState.ob = 0;
		ed();
		Thread.Sleep(50);
		Thread.Sleep(50);
		ed();
		vr(50);
		ed();
		InputState.brp = false;
		InputState.bro = false;
		mt(true, "");
		ky(false);
		f.Enabled = false;
		AppState.ei = false;
		b.Enabled = false;
		if (GameList.i[AppState.oq].u == 99)
		{
			AppState.IniReader.dfv();
		}
		if (StringCompare.a(alsoLaunch, "", false) != 0)
		{
			Logger.h("Also Launching: \"" + alsoLaunch + "\"");
			try
			{
				ConfigParser.a(alsoLaunch, 1, false);
			}
			catch (Exception)
			{
			}
		}
		if (!Flags.e)
		{
			tc();
		}
		int processId;
		if (GameList.i[AppState.oq].u == 99)
		{
			if (!AppState.jd)
			{
				processId = ConfigParser.a("cmd.exe /c " + batchPath, 1, false);
			}
			else
			{
				processId = ConfigParser.a("cmd.exe /c " + batchPath, 0, false);
			}
		}
		else
		{
			processId = ConfigParser.a("cmd.exe /c " + batchPath, 0, false);
		}
		string processName = Process.GetProcessById(processId).ProcessName;
		AppState.em = StringUtil.bt();
		DateTime lastActivity = StringUtil.bt();
		if (StringCompare.a(IniReader.a("ExternalApplications", "sendkeys_" + StringUtil.@as(ObjectConverter.dnq(GameList.i[AppState.oq].u), " ", ""), ""), "", false) != 0)
		{
			ed();
			try
			{
				vr(IniReader.a("ExternalApplications", "WaitBeforeKeys_" + StringUtil.@as(ObjectConverter.dnq(GameList.i[AppState.oq].u), " ", ""), 1000));
				ed();
				SendKeys.SendWait(IniReader.a("ExternalApplications", "sendkeys_" + StringUtil.@as(ObjectConverter.dnq(GameList.i[AppState.oq].u), " ", ""), ""));
				ed();
				vr(100);
				ed();
			}
			catch (Exception)
			{
			}
		}
		vr(1000);
		ConfigParser.dgz(GameList.i[AppState.oq].s);
		if (GameList.i[AppState.oq].u == 99)
		{
			GameList.i[AppState.oq].s = "True";
		}
		ConfigParser.dgz(GameList.i[AppState.oq].s);
		int desktopTimer = 0;
		if (ConfigParser.dgz(GameList.i[AppState.oq].s))
		{
			desktopTimer = cm();
		}
		int initialCount = StringUtil.bl(Process.GetProcessesByName(processName));
		ny();
		int tick = 0;
		bool exitRequested = false;
		bool processEnded = false;
		while (true)
		{
			if (desktopTimer != 0 && cm() - desktopTimer > 7500)
			{
				desktopTimer = 0;
				mv();
			}
			if (StringCompare.a(ChoiceList.s, "", false) != 0)
			{
				ChatState.bf = ChoiceList.s;
				ChoiceList.s = "";
			}
			if (!AppState.a())
			{
				AppState.lw = true;
				return;
			}
			if (tick < 2)
			{
				tick++;
			}
			else
			{
				tick = 0;
			}
			pe();
			if (tick == 0)
			{
				if (AppState.ew > 0 && StringUtil.bp(8, AppState.em, StringUtil.bt(), 1, 1) >= AppState.ew)
				{
					break;
				}
				if (AppState.bu > 0)
				{
					if (nx())
					{
						lastActivity = StringUtil.bt();
					}
					if (StringUtil.bp(8, lastActivity, StringUtil.bt(), 1, 1) >= AppState.bu)
					{
						break;
					}
				}
			}
			if (mouseMode < 0 && !ChatState.am)
			{
				vr(45);
				if (AppState.bu > 0 && nx())
				{
					lastActivity = StringUtil.bt();
				}
				vr(45);
				if (AppState.bu > 0 && nx())
				{
					lastActivity = StringUtil.bt();
				}
				vr(45);
				if (AppState.bu > 0 && nx())
				{
					lastActivity = StringUtil.bt();
				}
				vr(45);
				if (AppState.bu > 0 && nx())
				{
					lastActivity = StringUtil.bt();
				}
				ed();
				vr(45);
				if (AppState.bu > 0 && nx())
				{
					lastActivity = StringUtil.bt();
				}
				vr(45);
				if (AppState.bu > 0 && nx())
				{
					lastActivity = StringUtil.bt();
				}
				vr(45);
				if (AppState.bu > 0 && nx())
				{
					lastActivity = StringUtil.bt();
				}
				vr(45);
				if (AppState.bu > 0 && nx())
				{
					lastActivity = StringUtil.bt();
				}
				ed();
			}
			else
			{
				vr(16);
				if (mouseMode >= 0)
				{
					nt(mouseMode);
				}
				if (ChatState.am)
				{
					exitRequested = su(-1);
				}
			}
			int currentCount = StringUtil.bl(Process.GetProcessesByName(processName));
			if (currentCount != initialCount || currentCount < 0)
			{
				processEnded = true;
				break;
			}
			if (!ConfigParser.dgz(GameList.i[AppState.oq].g) && !AppState.hq)
			{
				continue;
			}
			if (exitRequested || (VolumeInfo.ax(166) != 0 || nw() || (ChatState.ag && (unchecked((int)0xF0000000) & VolumeInfo.ay(50)) != 0 && ((unchecked((int)0xF0000000) & VolumeInfo.ay(52)) != 0 || ((unchecked((int)0xF0000000) & VolumeInfo.ay(54)) != 0 && ChatState.cm))) || (ChatState.ag & VolumeInfo.ax(27) != 0) || GamepadBridge.b() || StringCompare.a(ChatState.ch, "BACK", false) == 0 || StringCompare.a(ChatState.bf, "BACK", false) == 0) && ConfigParser.dgz(GameList.i[AppState.oq].g))
			{
				break;
			}
			if (oj())
			{
				break;
			}
		}
		if (!processEnded)
		{
			Process[] processes = Process.GetProcesses();
			foreach (Process process in processes)
			{
				if (StringCompare.a(StringUtil.ak(process.ProcessName), StringUtil.ak(StringUtil.aq(GameList.i[AppState.oq].i, StringUtil.ac(GameList.i[AppState.oq].i, Logger.cba) + 1, StringUtil.ac(GameList.i[AppState.oq].i, ".") - 1 - StringUtil.ac(GameList.i[AppState.oq].i, Logger.cba))), false) == 0)
				{
					process.CloseMainWindow();
					ed();
					vr(400);
					ed();
					vr(400);
					ed();
					vr(500);
					try
					{
						process.Kill();
						vr(500);
						ed();
						vr(400);
					}
					catch (Exception)
					{
					}
					vr(200);
				}
			}
			vr(400);
			ed();
			try
			{
				Process[] remaining = Process.GetProcesses();
				foreach (Process process in remaining)
				{
					if (StringCompare.a(StringUtil.ak(process.ProcessName), StringUtil.ak(StringUtil.aq(GameList.i[AppState.oq].i, StringUtil.ac(GameList.i[AppState.oq].i, Logger.cba) + 1, StringUtil.ac(GameList.i[AppState.oq].i, ".") - 1 - StringUtil.ac(GameList.i[AppState.oq].i, Logger.cba))), false) == 0)
					{
						try
						{
							process.CloseMainWindow();
							ed();
							vr(300);
							ed();
							vr(300);
							ed();
							vr(500);
						}
						catch (Exception)
						{
						}
						try
						{
							process.Kill();
							vr(400);
							ed();
							vr(400);
						}
						catch (Exception)
						{
						}
						try
						{
							process.Close();
							vr(400);
							ed();
							vr(400);
						}
						catch (Exception)
						{
						}
						try
						{
							process.Dispose();
							vr(500);
							ed();
							vr(500);
						}
						catch (Exception)
						{
						}
						vr(400);
						ed();
						vr(400);
					}
				}
			}
			catch (Exception)
			{
			}
		}
		if (mouseMode >= 0)
		{
			if (ChatState.u.e && ChatState.u.e)
			{
				VolumeInfo.q(5, 0, 0, 0, 0);
			}
			if (ChatState.u.f && ChatState.u.e)
			{
				VolumeInfo.q(17, 0, 0, 0, 0);
			}
			GamepadMouse.b();
			if (ChatState.bzf)
			{
				GamepadMouse.dgm(false);
			}
		}
		if (!Flags.e)
		{
			if (GameList.i[AppState.oq].u == 99)
			{
				AppState.mq = true;
				try
				{
					ky(true);
				}
				catch (Exception)
				{
				}
				ed();
				base.WindowState = atj;
				base.Visible = true;
				ed();
				if (AppState.jd)
				{
					sx();
				}
				ed();
				ChatState.bo = oa();
				ChatState.bp = ob();
				if (DisplayInfo.b > 0)
				{
					e.Enabled = true;
					d.Enabled = true;
				}
				AppState.ei = true;
				b.Enabled = true;
				DisplayState.e = 58;
				ScrollState.w = 0.05;
				AppState.mo = -20;
				GameList.i[AppState.oq].aa = "";
				f.Enabled = true;
				AppState.dp = "";
				ah(false, false, false, false);
				AppState.ky = false;
				f.Enabled = true;
				ed();
				c(true, "", false);
				return;
			}
			vr(100);
			ed();
			tb(false);
			if (ViewRefresher.bzu)
			{
				AppState.ok = 1;
			}
			if (StringCompare.a(FallbackCommands.e, "", false) != 0 && StringCompare.a(FallbackCommands.f, "", false) != 0)
			{
				OpenMediaFile(FallbackCommands.f, true, true);
			}
			if (ConfigParser.dgz(GameList.i[AppState.oq].s) && !AppState.jd)
			{
				mt(true, "");
			}
			ed();
			vr(100);
			ed();
			base.WindowState = atj;
			base.Visible = true;
			ed();
			if (AppState.jd)
			{
				sx();
			}
			ed();
			ed();
			Thread.Sleep(100);
			base.Visible = true;
			ed();
			ed();
			Thread.Sleep(100);
			kk(false, false);
			ed();
			Thread.Sleep(100);
			ed();
			Thread.Sleep(100);
			ChatState.bo = oa();
			ChatState.bp = ob();
			if (DisplayInfo.b > 0)
			{
				e.Enabled = true;
				d.Enabled = true;
			}
			AppState.ei = true;
			b.Enabled = true;
			DisplayState.e = 58;
			ScrollState.w = 0.05;
			AppState.mo = -20;
			GameList.i[AppState.oq].aa = "";
			f.Enabled = true;
			AppState.dp = "";
			ah(false, false, false, false);
			AppState.ky = false;
			f.Enabled = true;
		}
	}

	private string BuildShellCommand(string width, string height, bool fromList)
	{
		string command = IniReader.a("ShellBeforeLaunch", "");
		command = StringUtil.ba(command);
		if (StringCompare.a(command, "", false) != 0)
		{
			try
			{
				command = StringUtil.ba(command);
				command = ConfigParser.a(command, "[ARESX]", width);
				command = ConfigParser.a(command, "[ARESY]", height);
				string romKey;
				if (!fromList)
				{
					command = ConfigParser.a(command, "[ORESX]", StringUtil.ba(ObjectConverter.dnq(GameList.i[AppState.oq].m)));
					command = ConfigParser.a(command, "[ORESY]", StringUtil.ba(ObjectConverter.dnq(GameList.i[AppState.oq].n)));
					if (StringCompare.a(GameList.i[AppState.oq].e, AppConfig2.ConfigValues.hf, false) == 0 | (StringCompare.a(GameList.i[AppState.oq].e, AppConfig2.ConfigValues.hg, false) == 0))
					{
						command = ConfigParser.a(command, "[GAME]", GameList.q.e);
					}
					else
					{
						command = ConfigParser.a(command, "[GAME]", GameList.i[AppState.oq].e);
					}
					command = ConfigParser.a(command, "[ROM]", GameList.i[AppState.oq].d);
					if (StringCompare.a(GameList.q.o, "", false) != 0)
					{
						romKey = GameList.q.o;
					}
					else
					{
						romKey = GameList.q.d;
					}
				}
				else
				{
					command = ConfigParser.a(command, "[ORESX]", StringUtil.ba(ObjectConverter.dnq(GameList.m[AppState.hp].m)));
					command = ConfigParser.a(command, "[ORESY]", StringUtil.ba(ObjectConverter.dnq(GameList.m[AppState.hp].n)));
					command = ConfigParser.a(command, "[GAME]", GameList.m[AppState.hp].e);
					command = ConfigParser.a(command, "[ROM]", GameList.m[AppState.hp].d);
					if (StringCompare.a(GameList.m[AppState.hp].o, "", false) != 0)
					{
						romKey = GameList.m[AppState.hp].o;
					}
					else
					{
						romKey = GameList.m[AppState.hp].d;
					}
				}
				int bestLength = 0;
				int controlType = 3;
				string controls = StringUtil.@as(ConfigReader.g.a(romKey, "P1Controls", ""), " ", "");
				if (StringCompare.a(controls, "", false) != 0)
				{
					controls = StringUtil.aj(controls);
					int count = StringUtil.bl(ChatState.ah);
					for (int index = 1; index <= count; index++)
					{
						if (StringCompare.a(ChatState.ah[index].c, "", false) != 0 && StringUtil.ai(ChatState.ah[index].c) > 4 && StringUtil.ca(StringUtil.aj(controls), "*" + StringUtil.@as(StringUtil.aj(StringUtil.aq(ChatState.ah[index].c, 2, StringUtil.ai(ChatState.ah[index].c) - 2)), " ", "") + "*") && bestLength < StringUtil.ai(StringUtil.@as(StringUtil.aj(StringUtil.aq(ChatState.ah[index].c, 2, StringUtil.ai(ChatState.ah[index].c) - 2)), " ", "")))
						{
							bestLength = StringUtil.ai(StringUtil.@as(StringUtil.aj(StringUtil.aq(ChatState.ah[index].c, 2, StringUtil.ai(ChatState.ah[index].c) - 2)), " ", ""));
							controlType = ChatState.ah[index].a;
						}
					}
				}
				command = ConfigParser.a(command, "[CONTROL]", StringUtil.ba(ObjectConverter.dnq(controlType)));
			}
			catch (Exception)
			{
			}
		}
		return command;
	}

	private string GetShellOnExitCommand()
	{
		string command = StringUtil.an(StringUtil.aw(IniReader.a("ShellOnExit", "")));
		return command;
	}

	private void OpenMediaFile(string path, bool play, bool keepTitle)
	{
		if (ConfigParser.cag)
		{
			return;
		}
		aup = "";
		if (aud != null && aud.IsAlive)
		{
			return;
		}
		int start = 1;
		// The three patterns were empty, which let no station through: they are the protocols the scan below looks for.
		if (!StringUtil.ca(path, "http*") && !StringUtil.ca(path, "mms*") && !StringUtil.ca(path, "ftp*"))
		{
			return;
		}
		if (play & (!keepTitle))
		{
			FallbackCommands.e = "LOADING";
		}
		FallbackCommands.d = 0;
		FallbackCommands.c = "";
		FallbackCommands.f = path;
		FallbackCommands.a = path;
		FallbackCommands.b = play;
		if (!keepTitle || (StringCompare.a(FallbackCommands.e, "", false) == 0))
		{
			FallbackCommands.e = GameList.i[AppState.oq].p;
		}
		if (ConfigParser.dgz(AppState.IniReader.dgb("LoadRadioOnThread", "True")))
		{
			aud = new Thread(sb)
			{
				IsBackground = true,
				Priority = ThreadPriority.BelowNormal
			};
			aud.Start();
			return;
		}
		HandleHelper.bb(ref AppState.dr);
		vr(100);
		AppState.dr = HandleHelper.gj(ref path, 0, 0, null, 0);
		if (AppState.dr == 0)
		{
			AppState.dr = HandleHelper.ce(HandleHelper.OpenSource.a, ref path, 0L, 0L, HandleHelper.OpenFlags.a);
			if (AppState.dr == 0)
			{
				string content = "";
				try
				{
					content = wb(path);
				}
				catch (Exception)
				{
					FallbackCommands.e = "";
					FallbackCommands.f = "";
					return;
				}
				if (StringCompare.a(content, "", false) == 0)
				{
					FallbackCommands.e = "";
					FallbackCommands.f = "";
					return;
				}
				bool opened = false;
				do
				{
					int position = StringUtil.ae(start, StringUtil.aj(content), "mms:");
					if (position <= 0)
					{
						position = StringUtil.ae(start, StringUtil.aj(content), "http:");
					}
					if (position <= 0)
					{
						position = StringUtil.ae(start, StringUtil.aj(content), "ftp:");
					}
					if (position <= 0)
					{
						FallbackCommands.e = "";
						FallbackCommands.f = "";
						return;
					}
					int length = 1;
					while (position + length <= StringUtil.ai(content))
					{
						if (length > 3000)
						{
							FallbackCommands.e = "";
							FallbackCommands.f = "";
							return;
						}
						string character = StringUtil.aq(content, position + length, 1);
						if (StringCompare.a(character, " ", false) != 0 && StringCompare.a(character, "\"", false) != 0 && StringCompare.a(character, "'", false) != 0 && StringCompare.a(character, ">", false) != 0 && StringCompare.a(character, StringUtil.cdv, false) != 0 && StringCompare.a(character, StringUtil.cdu, false) != 0 && StringCompare.a(character, StringUtil.cdr, false) != 0)
						{
							length++;
							continue;
						}
						break;
					}
					path = StringUtil.aq(content, position, length);
					if (StringUtil.ca(StringUtil.aj(path), "mms*"))
					{
						path += "#0";
					}
					else
					{
						AppState.dr = HandleHelper.gj(ref path, 0, 0, null, 0);
					}
					if (AppState.dr == 0)
					{
						AppState.dr = HandleHelper.ce(HandleHelper.OpenSource.a, ref path, 0L, 0L, HandleHelper.OpenFlags.g);
					}
					if (AppState.dr != 0)
					{
						opened = true;
						break;
					}
					start = position + 4;
				}
				while (start < StringUtil.ai(content) - 2);
				if (!opened)
				{
					FallbackCommands.e = "";
					FallbackCommands.f = "";
					return;
				}
			}
		}
		if (play)
		{
			if (!keepTitle | (StringCompare.a(FallbackCommands.e, "", false) == 0))
			{
				FallbackCommands.e = GameList.i[AppState.oq].p;
			}
			HandleHelper.ho(AppState.dr, 0);
		}
		AppState.iq.c = FallbackCommands.e;
		AppState.iq.f = "";
		AppState.iq.g = "";
	}

	private void CloseProcessesByName(string name, bool force)
	{
		bool found = false;
		try
		{
			Process[] processes = Process.GetProcesses();
			foreach (Process process in processes)
			{
				if (StringCompare.a(StringUtil.ak(process.ProcessName), StringUtil.ak(name), false) == 0)
				{
					found = true;
					try
					{
						if (force)
						{
							try
							{
								process.Kill();
							}
							catch (Exception)
							{
							}
							return;
						}
						process.CloseMainWindow();
						ed();
						vr(400);
						ed();
						vr(100);
						ed();
						vr(400);
					}
					catch (Exception)
					{
					}
				}
			}
			if (!found)
			{
				return;
			}
			vr(600);
			ed();
			try
			{
				Process[] remaining = Process.GetProcesses();
				foreach (Process process in remaining)
				{
					if (StringCompare.a(StringUtil.ak(process.ProcessName), StringUtil.ak(name), false) == 0)
					{
						try
						{
							process.Kill();
							vr(400);
							ed();
							vr(400);
						}
						catch (Exception)
						{
						}
						try
						{
							process.Kill();
							vr(300);
							ed();
						}
						catch (Exception)
						{
						}
					}
				}
			}
			catch (Exception)
			{
			}
		}
		catch (Exception)
		{
		}
	}
}

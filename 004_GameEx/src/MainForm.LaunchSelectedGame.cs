/*
 * Picks and starts games from the shared row list GameList.i and works out input-mapping choices
 * for MAME-style entries. It also closes a fixed list of helper processes by name, turns a
 * system's text into rows of "||TEXT||" lines, and chooses a random game across systems and
 * launches it. All of these methods read and write the same shared state rather than passing it
 * along. That state is the selected row AppState.oq, the row count AppState.op, the row buffer
 * GameList.i and the current emulator index EmulatorRegistry.bl. ScrollState.w acts as a countdown
 * that LaunchSelectedGame waits on and LaunchFirstMatch sets to -1.0 so that the wait is skipped.
 */
using System;
using System.Diagnostics;
using System.Runtime.CompilerServices;
using System.Windows.Forms;

using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;

public partial class MainForm : Form
{
	/// <summary>
	/// Reports true when StringUtil.bl over the matching processes is above -1, and false if
	/// anything throws while looking them up.
	/// </summary>
	private bool IsProcessRunning(string processName)
	{
		bool IsAppRunning = default;
		try
		{
			if (StringUtil.bl(Process.GetProcessesByName(processName)) > -1)
			{
				IsAppRunning = true;
			}
		}
		catch (Exception)
		{
			IsAppRunning = false;
		}

		return IsAppRunning;
	}

	/// <summary>
	/// Starts the row at AppState.oq. For emulators flagged db it first counts ScrollState.w down
	/// across repeated calls, and it puts the list and selection back after the launch.
	/// </summary>
	private void LaunchSelectedGame()
	{
		// Only the current emulator's db flag decides between the countdown path and a direct
		// launch.
		if (EmulatorRegistry.bf[EmulatorRegistry.bl].db)
		{
			// A value of exactly 1.0 starts a new countdown: ViewRefresher.a is called once and
			// the counter drops to 0.89.
			if (Conversions.ToDouble(ScrollState.w) == 1.0)
			{
				ViewRefresher.a(ref ViewRefresher.n);
				ScrollState.w = 0.89;
			}

			// Each call takes 0.06 off and returns without launching. Starting from 1.0, the first
			// call leaves about 0.83, the 32nd leaves about -1.03, and only the 33rd reaches the
			// launch below. A value of -1.0, as LaunchFirstMatch sets it, is not above -1.0, so
			// that call launches at once.
			if (Conversions.ToDouble(ScrollState.w) > -1.0)
			{
				ScrollState.w = Conversions.ToDouble(ScrollState.w) - 0.06;
				return;
			}

			// The selection, the row count and rows 0 through op are saved because the he and ol
			// calls below may change them. Rows past op are not saved or restored.
			int lastselect1 = AppState.oq;
			int lastrows1 = AppState.op;
			GameList.GameEntry[] old_buffer = new GameList.GameEntry[StringUtil.bl(GameList.i) + 1];

			for (int i = 0, loopTo = lastrows1; i <= loopTo; i++)
				old_buffer[i] = GameList.i[i];

			// A positive ac on the selected row replaces the current emulator index before the
			// launch.
			if (GameList.i[AppState.oq].ac > 0)
			{
				EmulatorRegistry.bl = GameList.i[AppState.oq].ac;
			}

			string game = GameList.i[AppState.oq].p;
			string table = GameList.i[AppState.oq].e;
			bool IsReset = false;
			bool IsListExit = false;
			bool IsHome = false;
			string whatsthis = "";

			// The row index returned by he is kept in AppState.oq only while ol(false) runs. After
			// that it is overwritten by the saved selection.
			AppState.oq = he(game, table, IsReset, IsListExit, IsHome, ref whatsthis, false, false);

			ol(false);

			// The saved selection, row count and rows are put back in that order, so the list
			// looks as it did before the launch.
			AppState.oq = lastselect1;
			AppState.op = lastrows1;

			for (int i = 0, loopTo1 = lastrows1; i <= loopTo1; i++)
				GameList.i[i] = old_buffer[i];
		}
		else
		{
			// Without the db flag there is no countdown and nothing is saved. The list stays as ol
			// leaves it.
			if (GameList.i[AppState.oq].ac > 0)
			{
				EmulatorRegistry.bl = GameList.i[AppState.oq].ac;
			}

			ol(false);
		}
	}

	/// <summary>
	/// Returns the mapping string from CONFIG\mameemumap.ini for row index. The lookups go in a
	/// fixed order: the ROM name, then the driver, then the shortened driver, then analog controls,
	/// then game properties. The first lookup that succeeds wins. GetMapIndex follows the same
	/// order but returns a number instead.
	/// </summary>
	private string GetMapPropertyName(int index)
	{
		GameList.GameEntry curVec = default;
		Boolean UseAnalogs = default;
		string MapINGUID;

		// When bzk.bzm is off, no mapping is looked up and the result is an empty string.
		if (MameOptions.bzk.bzm == false)
		{
			MapINGUID = "";
			return MapINGUID;
		}

		// Finds the entry in GameList.k whose d matches this row's d, ignoring case, and takes the
		// driver name from the same index of GameList.s. With no match, curVec stays default and
		// romdrive stays empty.
		GameList.GameEntry Window = GameList.i[index];
		string romdrive = "";
		for (int i = 1, loopTo = StringUtil.bl(GameList.k); i <= loopTo; i++)
		{
			if (StringCompare.a(GameList.k[i].d.ToLower(), Window.d.ToLower(), false) == 0)
			{
				curVec = GameList.k[i];
				romdrive = GameList.s[i];
				break;
			}
		}

		var objcc = new IniFile(AppState.cat + @"\CONFIG\mameemumap.ini");

		// A ROM-specific entry wins over everything else. The dp result of that same MAPROMS value
		// is returned.
		if (dq(objcc.a("MAPROMS", Window.d, "")))
		{
			MapINGUID = dp(objcc.a("MAPROMS", Window.d, ""));
			return MapINGUID;
		}

		// A MAPDRIVER entry keyed by the full driver name is checked next.
		string tmpMap = objcc.a("MAPDRIVER", romdrive, "");

		if (dq(tmpMap))
		{
			MapINGUID = dp(objcc.a("MAPDRIVER", romdrive, ""));
			return MapINGUID;
		}

		// For some games we need to strip the Year - some vector games do this
		if (StringUtil.ai(romdrive) > 2)
		{
			// This is tried only when ai of the driver name is above 2. The key is the aq result
			// of the driver name with the length reduced by two.
			tmpMap = objcc.a("MAPDRIVER", StringUtil.aq(romdrive, 1, StringUtil.ai(romdrive) - 2), "");
			if (dq(tmpMap))
			{
				MapINGUID = dp(objcc.a("MAPDRIVER", StringUtil.aq(romdrive, 1, StringUtil.ai(romdrive) - 2), ""));
				return MapINGUID;
			}
		}

		// For the analog lookups, the row's o is used when it is non-empty, and its d is used
		// otherwise.
		string findmygame = "";

		if ((string.IsNullOrEmpty(Window.o) == false))
		{
			findmygame = Window.o;
		}
		else
		{
			findmygame = Window.d;
		}

		// The analog check needs both a positive bzk.f and ExitFlags.d. Any one of the four
		// P1_AD_STICK keys being non-empty is enough. An exception here is swallowed, and the
		// property checks below still run.
		if (MameOptions.bzk.f > 0 & ExitFlags.d)
		{
			try
			{
				if ((string.IsNullOrEmpty(ConfigReader.g.a(findmygame, "P1_AD_STICK_X", "")) == false))
				{
					UseAnalogs = true;
				}

				if ((string.IsNullOrEmpty(ConfigReader.g.a(findmygame, "P1_AD_STICK_Y", "")) == false))
				{
					UseAnalogs = true;
				}

				if ((string.IsNullOrEmpty(ConfigReader.g.a(findmygame, "P1_AD_STICK_X_EXT", "")) == false))
				{
					UseAnalogs = true;
				}

				if ((string.IsNullOrEmpty(ConfigReader.g.a(findmygame, "P1_AD_STICK_Y_EXT", "")) == false))
				{
					UseAnalogs = true;
				}

				if (UseAnalogs)
				{
					MapINGUID = dp(objcc.a("MAPPROPERTIES", "Analog", ""));
					return MapINGUID;
				}
			}
			catch (Exception) { }
		}

		// The properties are tested in a fixed priority: Cocktail, Vertical, Gun, TrackBall,
		// Vector, then Horizontal. Each needs its bzk setting above 0. A vertical cocktail game
		// gets Cocktail when bzk.c is set. It falls to Vertical only when bzk.c is 0.
		if (Window.y & MameOptions.bzk.c > 0)
		{
			MapINGUID = dp(objcc.a("MAPPROPERTIES", "Cocktail", ""));
		}
		else if (StringCompare.a(Window.l.ToLower(), "v", false) == 0 & MameOptions.bzk.b > 0)
		{
			MapINGUID = dp(objcc.a("MAPPROPERTIES", "Vertical", ""));
		}
		else if (StringUtil.af(StringUtil.aj(curVec.z), "lightgun") > 0 & MameOptions.bzk.e > 0)
		{
			MapINGUID = dp(objcc.a("MAPPROPERTIES", "Gun", ""));
		}
		else if (StringUtil.af(StringUtil.aj(curVec.z), "trackball") > 0 & MameOptions.bzk.h > 0)
		{
			MapINGUID = dp(objcc.a("MAPPROPERTIES", "TrackBall", ""));
		}
		else if (curVec.m == 0 & MameOptions.bzk.g > 0)
		{
			MapINGUID = dp(objcc.a("MAPPROPERTIES", "Vector", ""));
		}
		else if ((StringCompare.a(Window.l.ToLower(), "h", false) == 0 | StringCompare.a(Window.l.ToLower(), "hh", false) == 0 | StringCompare.a(Window.l.ToLower(), "hhh", false) == 0) & MameOptions.bzk.d > 0)
		{
			MapINGUID = dp(objcc.a("MAPPROPERTIES", "Horizontal", ""));
		}
		else
		{
			// An empty string means no mapping applies.
			MapINGUID = "";
		}

		return MapINGUID;
	}

	/// <summary>
	/// Returns the numeric mapping for row index, following the same order as GetMapPropertyName.
	/// It returns 1001 when a string mapping exists for the ROM or driver. It returns 1000 for the
	/// special value when EmulatorRegistry.ai is set and ak is non-empty. It returns an emulator
	/// index when that emulator has af or dd set. It returns 0 for an explicit 0, and otherwise the
	/// matching bzk number from the property checks.
	/// </summary>
	private int GetMapIndex(int index)
	{
		GameList.GameEntry curVec = default;
		bool UseAnalogs = default;

		int tMap;

		// With bzk.bzm off the result is 0, the same result as no mapping found.
		if (MameOptions.bzk.bzm == false)
		{
			tMap = 0;
			return tMap;
		}

		GameList.GameEntry Window = GameList.i[index];
		string romdrive = "";
		for (int i = 1, loopTo = StringUtil.bl(GameList.k); i <= loopTo; i++)
		{
			if (StringCompare.a(GameList.k[i].d.ToLower(), Window.d.ToLower(), false) == 0)
			{
				curVec = GameList.k[i];
				romdrive = GameList.s[i];
				break;
			}
		}

		var objcc = new IniFile(AppState.cat + @"\CONFIG\mameemumap.ini");

		// Step 1 : check for specific Rom
		if (dq(objcc.a("MAPROMS", Window.d, "")))
		{
			// 1001 marks that a string mapping exists. GetMapPropertyName returns that same string
			// in this case.
			tMap = 1001;
			return tMap;
		}

		// The same MAPROMS key is read again as an integer, with -1 passed as the fallback for a
		// missing entry.
		int tmpMap = objcc.a("MAPROMS", Window.d, -1);

		// 1000 counts only when EmulatorRegistry.ai is set and ak is non-empty. Otherwise it falls
		// through to the range test, which succeeds only when 1000 is a valid index into bf.
		if (tmpMap == 1000 & EmulatorRegistry.ai & StringCompare.a(EmulatorRegistry.ak, "", false) != 0)
		{
			tMap = 1000;
			return tMap;
		}

		// An index is returned only when it lies from 1 to StringUtil.bl(bf) and that emulator has
		// af or dd set. For example, a ROM mapped to 4, where bf[4].af is true, returns 4.
		if (tmpMap > 0 & tmpMap <= StringUtil.bl(EmulatorRegistry.bf))
		{
			if (EmulatorRegistry.bf[tmpMap].af || EmulatorRegistry.bf[tmpMap].dd)
			{
				tMap = tmpMap;
				return tMap;
			}
		}

		// Because driver matches with 'GAMES' option - the rom check must be done above here

		if (tmpMap == 0)
		{
			// An explicit 0 for the ROM stops the search here, so driver and property mappings are
			// never consulted for that ROM.
			tMap = 0;
			return tMap;
		}

		// Step 2 Check Driver mapping

		string tmpDriverMap = objcc.a("MAPDRIVER", romdrive, "");

		// if driver is in mapping use it
		if (dq(tmpDriverMap))
		{
			tMap = 1001;
			return tMap;
		}

		// For some games we need to strip the Year - some vector games do this
		// Step 2A check drive without year mapping
		if (StringUtil.ai(romdrive) > 2)
		{
			tmpDriverMap = objcc.a("MAPDRIVER", StringUtil.aq(romdrive, 1, StringUtil.ai(romdrive) - 2), "");

			if (dq(tmpDriverMap))
			{
				tMap = 1001;
				return tMap;
			}
		}

		// Driver match to 'GAMES' no overrides - so we need to break out now - as don;t check for controls on driver
		tmpMap = objcc.a("MAPDRIVER", romdrive, -1);

		// Step 2B check drive without year mapping - for direct matches - we only do this for direct matches to 'GAMES'
		if (tmpMap == -1 && StringUtil.ai(romdrive) > 2)
		{
			// This second integer read happens only when the full-driver read gave -1. It repeats
			// the 1000 and index tests on the shortened key. A value found under the full driver
			// key gets only the 0 test below, so a 1000 or an emulator index stored there is not
			// returned by itself.
			tmpMap = objcc.a("MAPDRIVER", StringUtil.aq(romdrive, 1, StringUtil.ai(romdrive) - 2), -1);

			if (tmpMap == 1000 & EmulatorRegistry.ai & StringCompare.a(EmulatorRegistry.ak, "", false) != 0)
			{
				tMap = 1000;
				return tMap;
			}

			if (tmpMap > 0 & tmpMap <= StringUtil.bl(EmulatorRegistry.bf))
			{
				if (EmulatorRegistry.bf[tmpMap].af || EmulatorRegistry.bf[tmpMap].dd)
				{
					tMap = tmpMap;
					return tMap;
				}
			}
		}

		// A 0 from either driver read stops the search before the property checks.
		if (tmpMap == 0)
		{
			tMap = 0;
			return tMap;
		}

		// Step 3 : check Properties

		string findmygame = "";

		if ((string.IsNullOrEmpty(Window.o) == false))
		{
			findmygame = Window.o;
		}
		else
		{
			findmygame = Window.d;
		}

		// When a game has analog stick entries, bzk.f is returned. It overrides the orientation
		// and control checks that follow.
		if (MameOptions.bzk.f > 0 & ExitFlags.d)
		{
			try
			{
				if ((string.IsNullOrEmpty(ConfigReader.g.a(findmygame, "P1_AD_STICK_X", "")) == false))
				{
					UseAnalogs = true;
				}

				if ((string.IsNullOrEmpty(ConfigReader.g.a(findmygame, "P1_AD_STICK_Y", "")) == false))
				{
					UseAnalogs = true;
				}

				if ((string.IsNullOrEmpty(ConfigReader.g.a(findmygame, "P1_AD_STICK_X_EXT", "")) == false))
				{
					UseAnalogs = true;
				}

				if ((string.IsNullOrEmpty(ConfigReader.g.a(findmygame, "P1_AD_STICK_Y_EXT", "")) == false))
				{
					UseAnalogs = true;
				}

				if (UseAnalogs)
				{
					tMap = MameOptions.bzk.f;
					return tMap;
				}
			}
			catch (Exception) { }
		}

		// The result is the bzk setting of the first property that matches. For example, a
		// vertical non-cocktail game with no analog keys and bzk.b = 3 returns 3.
		if (Window.y & MameOptions.bzk.c > 0)
		{
			tMap = MameOptions.bzk.c;
		}
		else if (StringCompare.a(Window.l.ToLower(), "v", false) == 0 & MameOptions.bzk.b > 0)
		{
			tMap = MameOptions.bzk.b;
		}
		else if (StringUtil.af(StringUtil.aj(curVec.z), "lightgun") > 0 & MameOptions.bzk.e > 0)
		{
			tMap = MameOptions.bzk.e;
		}
		else if (StringUtil.af(StringUtil.aj(curVec.z), "trackball") > 0 & MameOptions.bzk.h > 0)
		{
			tMap = MameOptions.bzk.h;
		}
		else if (curVec.m == 0 & MameOptions.bzk.g > 0)
		{
			tMap = MameOptions.bzk.g;
		}
		else if ((StringCompare.a(Window.l.ToLower(), "h", false) == 0 | StringCompare.a(Window.l.ToLower(), "hh", false) == 0 | StringCompare.a(Window.l.ToLower(), "hhh", false) == 0) & MameOptions.bzk.d > 0)
		{
			tMap = MameOptions.bzk.d;
		}
		else
		{
			// If no property matches, the result is 0, the same result as an explicit 0 mapping.
			tMap = 0;
			return tMap;
		}

		return tMap;
	}

	/// <summary>
	/// Asks each listed helper program to close, then kills whatever is left, working through the
	/// names one at a time. Exceptions are caught for each process, so one failure never stops the
	/// rest.
	/// </summary>
	private void CloseEmulatorProcesses()
	{
		// mv runs before any process is touched.
		mv();

		// Close  and KIll stuff if running
		Process MyProcess;
		Process[] runningProcesses;

		// Each name is queried twice. The second query picks up only the processes that survived
		// the close request. vr is called with 2800 after every close request and with 300 or 100
		// after every kill. For example, two running copies lead to two close requests and two
		// vr(2800) calls.
		runningProcesses = Process.GetProcessesByName("MovieDatabase.exe");
		for (int i = 0, loopTo = runningProcesses.Length - 1; i <= loopTo; i++)
		{
			MyProcess = runningProcesses[i];
			try
			{
				MyProcess.CloseMainWindow();
				vr(2800);
			}
			catch (Exception)
			{
			}
		}

		runningProcesses = Process.GetProcessesByName("MovieDatabase.exe");
		for (int i = 0, loopTo1 = runningProcesses.Length - 1; i <= loopTo1; i++)
		{
			MyProcess = runningProcesses[i];
			try
			{
				MyProcess.Kill();
				vr(300);
			}
			catch (Exception)
			{
			}
		}

		// Names are tried both with and without ".exe", each as a separate query.
		runningProcesses = Process.GetProcessesByName("MovieDatabase");
		for (int i = 0, loopTo2 = runningProcesses.Length - 1; i <= loopTo2; i++)
		{
			MyProcess = runningProcesses[i];
			try
			{
				MyProcess.CloseMainWindow();
				vr(2800);
			}
			catch (Exception)
			{
			}
		}

		runningProcesses = Process.GetProcessesByName("MovieDatabase");
		for (int i = 0, loopTo3 = runningProcesses.Length - 1; i <= loopTo3; i++)
		{
			MyProcess = runningProcesses[i];
			try
			{
				MyProcess.Kill();
				vr(300);
			}
			catch (Exception)
			{
			}
		}

		runningProcesses = Process.GetProcessesByName("PluginManager.exe");
		for (int i = 0, loopTo4 = runningProcesses.Length - 1; i <= loopTo4; i++)
		{
			MyProcess = runningProcesses[i];
			try
			{
				MyProcess.CloseMainWindow();
				vr(2800);
			}
			catch (Exception)
			{
			}
		}

		runningProcesses = Process.GetProcessesByName("PluginManager.exe");
		for (int i = 0, loopTo5 = runningProcesses.Length - 1; i <= loopTo5; i++)
		{
			MyProcess = runningProcesses[i];
			try
			{
				MyProcess.Kill();
				vr(300);
			}
			catch (Exception)
			{
			}
		}

		runningProcesses = Process.GetProcessesByName("PluginManager");
		for (int i = 0, loopTo6 = runningProcesses.Length - 1; i <= loopTo6; i++)
		{
			MyProcess = runningProcesses[i];
			try
			{
				MyProcess.CloseMainWindow();
				vr(2800);
			}
			catch (Exception)
			{
			}
		}

		runningProcesses = Process.GetProcessesByName("PluginManager");
		for (int i = 0, loopTo7 = runningProcesses.Length - 1; i <= loopTo7; i++)
		{
			MyProcess = runningProcesses[i];
			try
			{
				MyProcess.Kill();
				vr(300);
			}
			catch (Exception)
			{
			}
		}

		runningProcesses = Process.GetProcessesByName("GameExtender");
		for (int i = 0, loopTo8 = runningProcesses.Length - 1; i <= loopTo8; i++)
		{
			MyProcess = runningProcesses[i];
			try
			{
				MyProcess.CloseMainWindow();
				vr(2800);
			}
			catch (Exception)
			{
			}
		}

		runningProcesses = Process.GetProcessesByName("GameExtender");
		for (int i = 0, loopTo9 = runningProcesses.Length - 1; i <= loopTo9; i++)
		{
			MyProcess = runningProcesses[i];
			try
			{
				MyProcess.Kill();
				vr(300);
			}
			catch (Exception)
			{
			}
		}

		runningProcesses = Process.GetProcessesByName("GameExtender.exe");
		for (int i = 0, loopTo10 = runningProcesses.Length - 1; i <= loopTo10; i++)
		{
			MyProcess = runningProcesses[i];
			try
			{
				MyProcess.CloseMainWindow();
				vr(2800);
			}
			catch (Exception)
			{
			}
		}

		runningProcesses = Process.GetProcessesByName("GameExtender.exe");
		for (int i = 0, loopTo11 = runningProcesses.Length - 1; i <= loopTo11; i++)
		{
			MyProcess = runningProcesses[i];
			try
			{
				MyProcess.Kill();
				vr(2800);
			}
			catch (Exception)
			{
			}
		}

		runningProcesses = Process.GetProcessesByName("GameExtender.exe");
		for (int i = 0, loopTo12 = runningProcesses.Length - 1; i <= loopTo12; i++)
		{
			MyProcess = runningProcesses[i];
			try
			{
				MyProcess.Kill();
				vr(2800);
			}
			catch (Exception)
			{
			}
		}

		runningProcesses = Process.GetProcessesByName("HideOS");
		for (int i = 0, loopTo13 = runningProcesses.Length - 1; i <= loopTo13; i++)
		{
			MyProcess = runningProcesses[i];
			try
			{
				MyProcess.CloseMainWindow();
				vr(2800);
			}
			catch (Exception)
			{
			}
		}

		runningProcesses = Process.GetProcessesByName("HideOS");
		for (int i = 0, loopTo14 = runningProcesses.Length - 1; i <= loopTo14; i++)
		{
			MyProcess = runningProcesses[i];
			try
			{
				MyProcess.Kill();
				vr(300);
			}
			catch (Exception)
			{
			}
		}

		runningProcesses = Process.GetProcessesByName("ShowLog");
		for (int i = 0, loopTo15 = runningProcesses.Length - 1; i <= loopTo15; i++)
		{
			MyProcess = runningProcesses[i];
			try
			{
				MyProcess.CloseMainWindow();
				vr(2800);
			}
			catch (Exception)
			{
			}
		}

		runningProcesses = Process.GetProcessesByName("ShowLog");
		for (int i = 0, loopTo16 = runningProcesses.Length - 1; i <= loopTo16; i++)
		{
			MyProcess = runningProcesses[i];
			try
			{
				MyProcess.Kill();
				vr(300);
			}
			catch (Exception)
			{
			}
		}

		runningProcesses = Process.GetProcessesByName("ThemeEditor");
		for (int i = 0, loopTo17 = runningProcesses.Length - 1; i <= loopTo17; i++)
		{
			MyProcess = runningProcesses[i];
			try
			{
				MyProcess.CloseMainWindow();
				vr(2800);
			}
			catch (Exception)
			{
			}
		}

		runningProcesses = Process.GetProcessesByName("ThemeEditor");
		for (int i = 0, loopTo18 = runningProcesses.Length - 1; i <= loopTo18; i++)
		{
			MyProcess = runningProcesses[i];
			try
			{
				MyProcess.Kill();
				vr(300);
			}
			catch (Exception)
			{
			}
		}

		runningProcesses = Process.GetProcessesByName("hidoes");
		for (int i = 0, loopTo19 = runningProcesses.Length - 1; i <= loopTo19; i++)
		{
			MyProcess = runningProcesses[i];
			try
			{
				MyProcess.CloseMainWindow();
				vr(2800);
			}
			catch (Exception)
			{
			}
		}

		runningProcesses = Process.GetProcessesByName("hideos");
		for (int i = 0, loopTo20 = runningProcesses.Length - 1; i <= loopTo20; i++)
		{
			MyProcess = runningProcesses[i];
			try
			{
				MyProcess.Kill();
				vr(100);
			}
			catch (Exception)
			{
			}
		}

		runningProcesses = Process.GetProcessesByName("showlog");
		for (int i = 0, loopTo21 = runningProcesses.Length - 1; i <= loopTo21; i++)
		{
			MyProcess = runningProcesses[i];
			try
			{
				MyProcess.Kill();
				vr(100);
			}
			catch (Exception)
			{
			}
		}

		runningProcesses = Process.GetProcessesByName("GameExConfig");
		for (int i = 0, loopTo22 = runningProcesses.Length - 1; i <= loopTo22; i++)
		{
			MyProcess = runningProcesses[i];
			try
			{
				MyProcess.CloseMainWindow();
				vr(2800);
			}
			catch (Exception)
			{
			}
		}

		runningProcesses = Process.GetProcessesByName("GameExConfig");
		for (int i = 0, loopTo23 = runningProcesses.Length - 1; i <= loopTo23; i++)
		{
			MyProcess = runningProcesses[i];
			try
			{
				MyProcess.Kill();
				vr(100);
			}
			catch (Exception)
			{
			}
		}

		runningProcesses = Process.GetProcessesByName("SetupWizard");
		for (int i = 0, loopTo24 = runningProcesses.Length - 1; i <= loopTo24; i++)
		{
			MyProcess = runningProcesses[i];
			try
			{
				MyProcess.CloseMainWindow();
				vr(2800);
			}
			catch (Exception)
			{
			}
		}

		runningProcesses = Process.GetProcessesByName("SetupWizard");
		for (int i = 0, loopTo25 = runningProcesses.Length - 1; i <= loopTo25; i++)
		{
			MyProcess = runningProcesses[i];
			try
			{
				MyProcess.Kill();
				vr(100);
			}
			catch (Exception)
			{
			}
		}

		runningProcesses = Process.GetProcessesByName("WeatherSelect");
		for (int i = 0, loopTo26 = runningProcesses.Length - 1; i <= loopTo26; i++)
		{
			MyProcess = runningProcesses[i];
			try
			{
				MyProcess.Kill();
				vr(100);
			}
			catch (Exception)
			{
			}
		}

		runningProcesses = Process.GetProcessesByName("WeatherSelect");
		for (int i = 0, loopTo27 = runningProcesses.Length - 1; i <= loopTo27; i++)
		{
			MyProcess = runningProcesses[i];
			try
			{
				MyProcess.Kill();
				vr(100);
			}
			catch (Exception)
			{
			}
		}

		runningProcesses = Process.GetProcessesByName("WeatherSelect.exe");
		for (int i = 0, loopTo28 = runningProcesses.Length - 1; i <= loopTo28; i++)
		{
			MyProcess = runningProcesses[i];
			try
			{
				MyProcess.Kill();
				vr(100);
			}
			catch (Exception)
			{
			}
		}

		runningProcesses = Process.GetProcessesByName("WeatherSelect.exe");
		for (int i = 0, loopTo29 = runningProcesses.Length - 1; i <= loopTo29; i++)
		{
			MyProcess = runningProcesses[i];
			try
			{
				MyProcess.Kill();
				vr(100);
			}
			catch (Exception)
			{
			}
		}

		runningProcesses = Process.GetProcessesByName("AdvancedConfigEditor");
		for (int i = 0, loopTo30 = runningProcesses.Length - 1; i <= loopTo30; i++)
		{
			MyProcess = runningProcesses[i];
			try
			{
				MyProcess.CloseMainWindow();
				vr(2800);
			}
			catch (Exception)
			{
			}
		}

		runningProcesses = Process.GetProcessesByName("AdvancedConfigEditor");
		for (int i = 0, loopTo31 = runningProcesses.Length - 1; i <= loopTo31; i++)
		{
			MyProcess = runningProcesses[i];
			try
			{
				MyProcess.Kill();
				vr(100);
			}
			catch (Exception)
			{
			}
		}

		runningProcesses = Process.GetProcessesByName("HideOS.exe");
		for (int i = 0, loopTo32 = runningProcesses.Length - 1; i <= loopTo32; i++)
		{
			MyProcess = runningProcesses[i];
			try
			{
				MyProcess.CloseMainWindow();
				vr(2800);
			}
			catch (Exception)
			{
			}
		}

		runningProcesses = Process.GetProcessesByName("HideOS.exe");
		for (int i = 0, loopTo33 = runningProcesses.Length - 1; i <= loopTo33; i++)
		{
			MyProcess = runningProcesses[i];
			try
			{
				MyProcess.Kill();
				vr(300);
			}
			catch (Exception)
			{
			}
		}

		runningProcesses = Process.GetProcessesByName("ShowLog.exe");
		for (int i = 0, loopTo34 = runningProcesses.Length - 1; i <= loopTo34; i++)
		{
			MyProcess = runningProcesses[i];
			try
			{
				MyProcess.CloseMainWindow();
				vr(2800);
			}
			catch (Exception)
			{
			}
		}

		runningProcesses = Process.GetProcessesByName("ShowLog.exe");
		for (int i = 0, loopTo35 = runningProcesses.Length - 1; i <= loopTo35; i++)
		{
			MyProcess = runningProcesses[i];
			try
			{
				MyProcess.Kill();
				vr(300);
			}
			catch (Exception)
			{
			}
		}

		runningProcesses = Process.GetProcessesByName("ThemeEditor.exe");
		for (int i = 0, loopTo36 = runningProcesses.Length - 1; i <= loopTo36; i++)
		{
			MyProcess = runningProcesses[i];
			try
			{
				MyProcess.CloseMainWindow();
				vr(2800);
			}
			catch (Exception)
			{
			}
		}

		runningProcesses = Process.GetProcessesByName("ThemeEditor.exe");
		for (int i = 0, loopTo37 = runningProcesses.Length - 1; i <= loopTo37; i++)
		{
			MyProcess = runningProcesses[i];
			try
			{
				MyProcess.Kill();
				vr(300);
			}
			catch (Exception)
			{
			}
		}

		runningProcesses = Process.GetProcessesByName("hidoes.exe");
		for (int i = 0, loopTo38 = runningProcesses.Length - 1; i <= loopTo38; i++)
		{
			MyProcess = runningProcesses[i];
			try
			{
				MyProcess.CloseMainWindow();
				vr(2800);
			}
			catch (Exception)
			{
			}
		}

		runningProcesses = Process.GetProcessesByName("showlog.exe");
		for (int i = 0, loopTo39 = runningProcesses.Length - 1; i <= loopTo39; i++)
		{
			MyProcess = runningProcesses[i];
			try
			{
				MyProcess.Kill();
				vr(100);
			}
			catch (Exception)
			{
			}
		}

		runningProcesses = Process.GetProcessesByName("GameExConfig.exe");
		for (int i = 0, loopTo40 = runningProcesses.Length - 1; i <= loopTo40; i++)
		{
			MyProcess = runningProcesses[i];
			try
			{
				MyProcess.CloseMainWindow();
				vr(2800);
			}
			catch (Exception)
			{
			}
		}

		runningProcesses = Process.GetProcessesByName("GameExConfig.exe");
		for (int i = 0, loopTo41 = runningProcesses.Length - 1; i <= loopTo41; i++)
		{
			MyProcess = runningProcesses[i];
			try
			{
				MyProcess.Kill();
				vr(100);
			}
			catch (Exception)
			{
			}
		}

		runningProcesses = Process.GetProcessesByName("SetupWizard.exe");
		for (int i = 0, loopTo42 = runningProcesses.Length - 1; i <= loopTo42; i++)
		{
			MyProcess = runningProcesses[i];
			try
			{
				MyProcess.CloseMainWindow();
				vr(2800);
			}
			catch (Exception)
			{
			}
		}

		runningProcesses = Process.GetProcessesByName("SetupWizard.exe");
		for (int i = 0, loopTo43 = runningProcesses.Length - 1; i <= loopTo43; i++)
		{
			MyProcess = runningProcesses[i];
			try
			{
				MyProcess.Kill();
				vr(100);
			}
			catch (Exception)
			{
			}
		}
		runningProcesses = Process.GetProcessesByName("AdvancedConfigEditor.exe");
		for (int i = 0, loopTo44 = runningProcesses.Length - 1; i <= loopTo44; i++)
		{
			MyProcess = runningProcesses[i];
			try
			{
				MyProcess.CloseMainWindow();
				vr(2800);
			}
			catch (Exception)
			{
			}
		}

		runningProcesses = Process.GetProcessesByName("AdvancedConfigEditor.exe");
		for (int i = 0, loopTo45 = runningProcesses.Length - 1; i <= loopTo45; i++)
		{
			MyProcess = runningProcesses[i];
			try
			{
				MyProcess.Kill();
				vr(100);
			}
			catch (Exception)
			{
			}
		}
	}


	/// <summary>
	/// Fills GameList.i from row 1 with text lines built from emulator index's cg, and sets
	/// AppState.op to the last row written.
	/// </summary>
	private void BuildDescriptionLines(int index)
	{
		// GameList.a runs before any row is written.
		GameList.a();
		int o1 = 1;
		// The cg text is split on StringUtil.cdv, and each part is wrapped on its own.
		string[] CdvSplit = StringUtil.ax(EmulatorRegistry.bf[index].cg, StringUtil.cdv);
		foreach (var tmps1 in CdvSplit)
		{
			// The wrapped lines are read back from AppState.ko, so this call must run before ko is
			// read for each part.
			WrapTextIntoLines(AppState.td, 10, tmps1 + " ", -1);
			if (AppState.ko.Count > 0)
			{
				foreach (var mHdr1 in AppState.ko)
				{
					// Each wrapped line becomes one row, with a trailing space in e and "||TEXT||"
					// in d.
					GameList.i[o1].e = mHdr1.ToString() + " ";
					GameList.i[o1].d = "||TEXT||";
					o1 += 1;
				}
			}
			else
			{
				// A part that wraps to no lines still takes one blank row. For example, parts that
				// wrap to 3 lines and then 0 lines fill rows 1 to 4 and set op to 4.
				GameList.i[o1].e = " ";
				GameList.i[o1].d = "||TEXT||";
				o1 += 1;
			}
		}
		AppState.op = o1 - 1;
	}

	/// <summary>
	/// Chooses a game at random, with each system weighted by how many rows it lists, and launches
	/// it. The current list can take part as the first range. On any failure it leaves AppState.te
	/// at 8.
	/// </summary>
	private void LaunchFirstMatch()
	{
		bool ReturnValue = false;
		int prev, shuffleArraySize = 0;
		// Rows 1 to 100 hold one entry per qualifying system. Column 0 is its row count, column 1
		// is the emulator index, and columns 2 and 3 are its first and last pick numbers. Row 0 is
		// not used.
		int[,] shuffleArray = new int[100 + 1, 3 + 1];
		int mN;

		// Set last header
		if (!AppState.jr)
		{
			AppState.pc = "";
			hh("", "", "", false, false);
			// prev is the size of the range that belongs to the list already shown. When
			// AppState.jr is set that range is empty.
			prev = AppState.op;
		}
		else
		{
			// Don't have the users system dropdown list and top list so start random game at top
			prev = 0;
		}

		// this section is to stop random selecting the top (default) position it looks rubbish
		if (AppState.op > 1 & !AppState.jr)
		{
			// The current list takes picks 1 to op only when it has more than one row. Otherwise
			// picks start with the first system.
			shuffleArraySize = AppState.op;
		}

		// To collect all multiple order selections mixed in with single order selections
		int shuffleArrayCount = 0;
		int m;

		// Only the first part of bf is scanned. Convert.ToInt32 rounds to the nearest whole
		// number, with halves going to even, so a bl of 8 scans 5 systems and a bl of 4 scans 2.
		int loopTo = Convert.ToInt32(StringUtil.bl(EmulatorRegistry.bf) / 1.6);

		for (m = 1; m <= loopTo; m++)
		{
			// A system is included only when af and df are both set, and only if dc leaves it with
			// more than one row.
			if (EmulatorRegistry.bf[m].af & EmulatorRegistry.bf[m].df)
			{
				dc(false, m, "ALL", "AllSystems", "GAMES", "||ALL||", false, true, false, false, true, false);
				if (AppState.op > 1)
				{
					shuffleArrayCount = shuffleArrayCount + 1;
					// Ranges follow one another without gaps. With a current list of 5 rows, a
					// system of 10 rows takes 6 to 15, and a later system of 3 rows takes 16 to
					// 18. The total is then 18.
					shuffleArray[shuffleArrayCount, 0] = AppState.op;
					shuffleArray[shuffleArrayCount, 1] = m;
					shuffleArray[shuffleArrayCount, 2] = shuffleArraySize + 1;
					shuffleArraySize = shuffleArraySize + AppState.op;
					shuffleArray[shuffleArrayCount, 3] = shuffleArraySize;
				}
			}
		}

		// The bd result is scaled by the total number of picks and rounded. Anything below 1
		// becomes 1, so a total of 0 still yields pick 1.
		mN = Convert.ToInt32(StringUtil.bd() * shuffleArraySize);
		if (mN < 1)
		{
			mN = 1;
		}
		Launcher.LaunchInfo dxRun = default;
		// A pick inside the current list's range launches from that list. A later pick uses the
		// system whose range holds it. In the example above, 4 stays on the current list, and 12
		// selects the 10-row system at row 12 - 5 = 7.
		if (mN <= prev)
		{
			// Don't have the old system dropdow and list anymore so start top
			// This does mean that although you can get a different random set of games
			//someones Slice will be repeated if they go again
			hh("", "", "", false, false);
			// The pick is selected first so that hd receives that row's d. Row 1 is then the row
			// used to fill dxRun.
			AppState.oq = mN;
			// Setting -1.0 means LaunchSelectedGame's countdown would not delay a launch.
			ScrollState.w = -1.0;
			string whatsthis = GameList.i[AppState.oq].d;
			bool whatthis = false;
			bool whatsit = false;
			bool IsHome = false;
			string refText = "";
			hd(whatsthis, whatthis, whatsit, IsHome, ref refText, false, false);
			AppState.oq = 1;
			lo();

			dxRun.b = "MAME";
			dxRun.c = GameList.q.e; // the game hd keeps (row 1 is its page's play row)
			dxRun.d = MameOptions.s;
			dxRun.e = GameList.i[AppState.oq].d;
			dxRun.f.e = GameList.i[AppState.oq].p;
			dxRun.g.c = GameList.i[AppState.oq].o;
			dxRun.g.a = GameList.i[AppState.oq].t;
			dxRun.g.b = GameList.i[AppState.oq].z;
			dxRun.f.a = GameList.i[AppState.oq].i;
			dxRun.f.c = GameList.i[AppState.oq].h;
			dxRun.f.d = GameList.i[AppState.oq].g;
			dxRun.f.b = GameList.i[AppState.oq].f;

			// If Our GAME says run Mame - then this should meet the criteria for mame options
			// It just stops all the conflicts of random mame with our game from starting
			Launcher.cbs = 0;
			// Launcher.cbs is 0 on this path, and any exception from the launch is swallowed. Only
			// a true result from Launcher.a sets ReturnValue and calls RunGame.
			try
			{
				if (Launcher.a(dxRun, ""))
				{
					ReturnValue = true;
					RunGame("");
				}
			}
			catch (Exception)
			{
			}

			// With bdm set, AppState.te becomes 7 and AppState.pc and la are cleared, whether or
			// not the launch worked.
			if (bdm)
			{
				AppState.te = 7;
				AppState.pc = "";
				AppState.la = AppState.pc;
			}

		}
		else
		{
			// Ranges are checked in the order they were filled. The first one whose start and end
			// bound the pick wins.
			int loopTo1 = StringUtil.bl(shuffleArray);
			for (m = 1; m <= loopTo1; m++)
			{
				if (mN >= shuffleArray[m, 2] & mN <= shuffleArray[m, 3])
				{
					ScrollState.w = -1.0;
					EmulatorRegistry.bl = shuffleArray[m, 1];
					dc(false, shuffleArray[m, 1], "ALL", "AllSystems", "GAMES", "||ALL||", false, true, false, false, true, false);
					// dc reloads the picked system's rows, and the pick becomes a row in that list
					// by taking off the range's start minus one.
					AppState.oq = mN - (shuffleArray[m, 2] - 1);
					string whatsthis = GameList.i[AppState.oq].p;
					string whatthis = GameList.i[AppState.oq].e;
					bool whatsit = false;
					bool IsHome = false;
					bool IsRunE = false;
					string refText = "";
					// he returns the row that is read below, after lo runs.
					AppState.oq = he(whatsthis, whatthis, whatsit, IsHome, IsRunE, ref refText, false, false);
					lo();
					if (GameList.i[AppState.oq].ac > 0)
					{
						EmulatorRegistry.bl = GameList.i[AppState.oq].ac;
					}

					// dxRun is reset so that nothing set on the other path reaches this launch.
					// Its b and d come from the current emulator's aj and ao.
					dxRun = default;
					dxRun.b = EmulatorRegistry.bf[EmulatorRegistry.bl].aj;
					dxRun.c = GameList.q.e;
					dxRun.d = EmulatorRegistry.bf[EmulatorRegistry.bl].ao;
					dxRun.e = GameList.i[AppState.oq].d;
					dxRun.f.a = GameList.i[AppState.oq].i;
					dxRun.f.c = GameList.i[AppState.oq].h;
					dxRun.f.d = GameList.i[AppState.oq].g;
					dxRun.f.b = GameList.i[AppState.oq].f;
					dxRun.f.e = GameList.i[AppState.oq].p;

					// Launcher.cbs is set to the emulator index here, unlike the other path, which
					// sets it to 0.
					Launcher.cbs = EmulatorRegistry.bl;
					if (Launcher.a(dxRun, ""))
					{
						ReturnValue = true;
						ol(false);
					}

					// When bdm is not set, the loop stops after the launch without changing
					// AppState.te.
					if (!bdm)
					{
						break;
					}

					// te is set to 1001 or 1003 even when the launch failed. In that case the
					// check at the end replaces it with 8. The 1003 test looks at the picked
					// system, while the db test looks at EmulatorRegistry.bl, which the row's ac
					// may have changed.
					AppState.te = 1001;
					if (StringCompare.a(EmulatorRegistry.bf[shuffleArray[m, 1]].cz, "", false) != 0 && EmulatorRegistry.bf[shuffleArray[m, 1]].br)
					{
						AppState.te = 1003;
					}

					if (EmulatorRegistry.bf[EmulatorRegistry.bl].db)
					{
						AppState.tl = true;
					}

					break;
				}

			}
		}

		// AppState.te 8 marks that no launch succeeded, including the case where the pick fell in
		// no range.
		if (!ReturnValue)
		{
			// This covers launches that threw or returned false on either path.
			AppState.te = 8;
		}
	}
}

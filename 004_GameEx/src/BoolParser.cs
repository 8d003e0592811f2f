/*
 * Holds static helpers used across the program: forgiving number parsing, character stripping for
 * names and paths, width-based text wrapping, time formatting, one-shot environment probes whose
 * answers are kept in static flags, window focus and enumeration through InputState, a launcher
 * that splits a command line into program and arguments, and lookups that turn a game or media
 * entry into a file path. The probes that set a "checked" flag on their first call return the
 * stored answer from then on, so later changes go unseen. ResolveScreenshotPath and
 * ResolveExtrasPath share DatabaseQuery.cbh through CachedConnectionString and reopen it only when
 * the connection string changes.
 */
using System;
using System.Collections;
using System.Data;
using System.Data.Odbc;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using System.Windows.Forms;
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;

internal partial class BoolParser
{
	/// <summary>
	/// Lower-cased connection string that DatabaseQuery.cbh was last opened with. Both resolve
	/// methods compare against it to decide whether to reopen. It stays null until the first open
	/// succeeds.
	/// </summary>
	public static string CachedConnectionString;

	/// <summary>
	/// Set by the first IsKeyHeld call; from then on that method returns PortAvailable without
	/// asking InputState again.
	/// </summary>
	public static bool KeyStateChecked;

	public static bool PortAvailable;

	public static bool ScanStarted;

	public static bool ScanCompleted;

	public static bool ExportEnabled;

	public static bool ImportEnabled;

	public static bool CacheWarmed;

	public static bool RetryPending;

	/// <summary>
	/// Set by the first HasLavOrFfdshowFilters call; FiltersInstalled then holds the answer that
	/// every later call returns.
	/// </summary>
	public static bool FiltersChecked;

	public static bool FiltersInstalled;

	/// <summary>
	/// Set by the first CheckProcessStateOnce call, which then answers with StateFound.
	/// </summary>
	public static bool StateChecked;

	public static bool StateFound;

	public static bool IsOptionSet;

	public static int RetryCount;

	/// <summary>
	/// Rewritten on every IsRemoteSession call rather than cached.
	/// </summary>
	public static bool IsTerminalSession;

	/// <summary>
	/// GetWindowTitles creates WindowEnumCallback once and reuses it. Because the delegate lives in
	/// a static field, it stays reachable for as long as the class is loaded.
	/// </summary>
	public static bool CallbackInitialized;

	public static InputState.WindowEnumProc WindowEnumCallback;

	/// <summary>
	/// One-entry cache for ResolveScreenshotPath, keyed by emulator index and game key.
	/// LastDatabasePath holds the game key, not a path, and LastResolvedPath holds the result,
	/// including "".
	/// </summary>
	public static int LastProviderIndex;

	public static string LastDatabasePath;

	public static string LastResolvedPath;

	/// <summary>
	/// Filled by CollectWindowTitle and cleared at the start of each GetWindowTitles call. Callers
	/// receive this same instance, so the next call changes a list that an earlier caller still
	/// holds.
	/// </summary>
	private static ArrayList WindowTitles;

	public static string PendingText;

	/// <summary>
	/// Commas become dots before invariant parsing, so "3,5" gives 3.5 and "1,000" gives 1. A null
	/// value throws inside the try, and any parse failure also returns 0.
	/// </summary>
	public static double ParseDoubleOrZeroComma(string value)
	{
		try
		{
			return double.Parse(value.Replace(",", "."), CultureInfo.InvariantCulture);
		}
		catch (Exception)
		{
		}
		return 0.0;
	}

	/// <summary>
	/// Parses without swapping commas. The invariant culture treats a comma as a group separator,
	/// so "3,5" parses as 35 here but as 3.5 in ParseDoubleOrZeroComma.
	/// </summary>
	public static double ParseDoubleOrZeroInvariant(string value)
	{
		try
		{
			double number = double.Parse(value, CultureInfo.InvariantCulture);
			return number;
		}
		catch (Exception)
		{
		}
		return 0.0;
	}

	/// <summary>
	/// Same as ParseDoubleOrZeroComma, but takes any object through ToString. A null value returns
	/// 0 through the catch.
	/// </summary>
	public static double ParseObjectDoubleOrZero(object value)
	{
		try
		{
			return double.Parse(value.ToString().Replace(",", "."), CultureInfo.InvariantCulture);
		}
		catch (Exception)
		{
		}
		return 0.0;
	}

	/// <summary>
	/// Passes the text through StringUtil.@as once per listed character, each with an empty
	/// replacement. Spaces, brackets, parentheses, underscores, hyphens and semicolons are not in
	/// this list.
	/// </summary>
	public static string StripFileNameSymbols(string text)
	{
		text = StringUtil.@as(text, "/", "");
		text = StringUtil.@as(text, "\\", "");
		text = StringUtil.@as(text, "!", "");
		text = StringUtil.@as(text, "?", "");
		text = StringUtil.@as(text, ",", "");
		text = StringUtil.@as(text, "#", "");
		text = StringUtil.@as(text, "@", "");
		text = StringUtil.@as(text, "$", "");
		text = StringUtil.@as(text, "£", "");
		text = StringUtil.@as(text, "&", "");
		text = StringUtil.@as(text, "{", "");
		text = StringUtil.@as(text, "}", "");
		text = StringUtil.@as(text, "~", "");
		text = StringUtil.@as(text, "¬", "");
		text = StringUtil.@as(text, "\"", "");
		text = StringUtil.@as(text, "%", "");
		text = StringUtil.@as(text, "*", "");
		text = StringUtil.@as(text, "^", "");
		text = StringUtil.@as(text, ">", "");
		text = StringUtil.@as(text, "<", "");
		text = StringUtil.@as(text, "+", "");
		text = StringUtil.@as(text, "=", "");
		text = StringUtil.@as(text, "|", "");
		text = StringUtil.@as(text, "'", "");
		text = StringUtil.@as(text, ":", "");
		text = StringUtil.@as(text, ".", "");
		return text;
	}

	/// <summary>
	/// Builds lines by adding LaunchFlags.v widths character by character. A line is cut when
	/// startX plus the accumulated width reaches maxWidth less a quarter of the "W" entry's width.
	/// For example, with startX 10, maxWidth 100 and a "W" width of 20, characters are appended
	/// while 10 + lineWidth stays below 95. Any exception returns the lines gathered so far.
	/// maxLines does not affect the result.
	/// </summary>
	public static string[] WrapText(int startX, int maxWidth, string text, int maxLines = -1)
	{
		ArrayList lines = new ArrayList();
		try
		{
			AppState.ko.Clear();
			// Empty input returns a one-element array whose single entry is null, not an empty
			// array.
			if (StringCompare.a(StringUtil.ba(text), "", false) == 0)
			{
				return new string[1];
			}
			int lineWidth = 0;
			string line = "";
			int length = StringUtil.ai(text);
			// position counts from 1, and the loop may move it backwards when a line is cut at a
			// space.
			for (int position = 1; position <= length; position++)
			{
				if (startX + lineWidth < maxWidth - Convert.ToInt32(LaunchFlags.v[StringUtil.s("W")].Width / 4.0))
				{
					line += StringUtil.aq(text, position, 1);
				}
				else
				{
					// Past the limit, the current character is still appended. Then two backward
					// scans look for a space: lastSpace walks text down from position, and
					// lineSpace walks line down from its end.
					bool noSpace = false;
					line += StringUtil.aq(text, position, 1);
					int lastSpace = position;
					while (lastSpace >= 1)
					{
						if (StringCompare.a(StringUtil.aq(text, lastSpace, 1), " ", false) == 0)
						{
							break;
						}
						lastSpace += -1;
					}
					int lineSpace = StringUtil.ai(line);
					while (lineSpace >= 1)
					{
						if (StringCompare.a(StringUtil.aq(line, lineSpace, 1), " ", false) == 0)
						{
							break;
						}
						// noSpace is set only when the scan reaches the first character of line
						// without meeting a space. The whole overlong line is then kept and the
						// text is broken mid-word.
						if (lineSpace == 1)
						{
							noSpace = true;
						}
						lineSpace += -1;
					}
					// With a space found, line is cut at lineSpace and position jumps back to
					// lastSpace, so the characters after that space are read again into the next
					// line.
					if (!noSpace)
					{
						line = StringUtil.aq(line, 1, lineSpace);
						if (lastSpace > 1)
						{
							position = lastSpace;
						}
					}
					if (StringCompare.a(StringUtil.ba(line), "", false) != 0)
					{
						lines.Add(StringUtil.ba(line));
					}
					lineWidth = 0;
					line = "";
				}
				// After a cut, this adds the width of the character at the new position to a
				// lineWidth that was just reset, although that character is not appended to the
				// new line.
				lineWidth += LaunchFlags.v[StringUtil.s(StringUtil.aq(text, position, 1))].Width;
			}
			if (StringCompare.a(StringUtil.ba(line), "", false) != 0)
			{
				lines.Add(StringUtil.ba(line));
			}
		}
		catch (Exception)
		{
		}
		return (string[])lines.ToArray(typeof(string));
	}

	/// <summary>
	/// Null gives "". Unlike StripNameSymbols, spaces and parentheses are kept.
	/// </summary>
	public static string StripPathSymbols(string text)
	{
		return (!Information.IsNothing(text)) ? text.Replace(".", "").Replace("/", "").Replace("\\", "").Replace("[", "").Replace("]", "").Replace("!", "").Replace("@", "").Replace("?", "")
			.Replace("|", "")
			.Replace("'", "")
			.Replace("*", "")
			.Replace(">", "")
			.Replace("<", "")
			.Replace("`", "")
			.Replace("¬", "")
			.Replace("\"", "")
			.Replace("£", "")
			.Replace("$", "")
			.Replace("%", "")
			.Replace("^", "")
			.Replace("&", "")
			.Replace("_", "")
			.Replace("-", "")
			.Replace("+", "")
			.Replace("=", "")
			.Replace("}", "")
			.Replace("{", "")
			.Replace("#", "")
			.Replace("~", "")
			.Replace(";", "")
			.Replace(":", "")
			.Replace(",", "")
			.Replace("|", "") : "";
	}

	/// <summary>
	/// Same removals as StripPathSymbols, plus spaces and parentheses, so multi-word names collapse
	/// into one token.
	/// </summary>
	public static string StripNameSymbols(string text)
	{
		return (!Information.IsNothing(text)) ? text.Replace(".", "").Replace("/", "").Replace("\\", "").Replace(" ", "").Replace("[", "").Replace("]", "").Replace("(", "").Replace(")", "")
			.Replace("!", "")
			.Replace("@", "")
			.Replace("?", "")
			.Replace("|", "")
			.Replace("'", "")
			.Replace("*", "")
			.Replace(">", "")
			.Replace("<", "")
			.Replace("`", "")
			.Replace("¬", "")
			.Replace("\"", "")
			.Replace("£", "")
			.Replace("$", "")
			.Replace("%", "")
			.Replace("^", "")
			.Replace("&", "")
			.Replace("_", "")
			.Replace("-", "")
			.Replace("+", "")
			.Replace("=", "")
			.Replace("}", "")
			.Replace("{", "")
			.Replace("#", "")
			.Replace("~", "")
			.Replace(";", "")
			.Replace(":", "")
			.Replace(",", "")
			.Replace("|", "") : "";
	}

	/// <summary>
	/// Splits the total by flooring: 3725 gives minutes 62 and seconds 5, then hours 1 and minutes
	/// 2. Each part is prefixed with "0" and passed to StringUtil.au with 2. Totals of 59 or below,
	/// including negatives, take the short form at the bottom.
	/// </summary>
	public static string FormatDuration(long totalSeconds)
	{
		if (totalSeconds > 59)
		{
			// The arithmetic runs in float, which holds whole numbers exactly only up to
			// 16,777,216.
			float seconds = totalSeconds;
			float minutes = seconds / 60f;
			minutes = Convert.ToInt32(Math.Floor((double)minutes));
			seconds -= minutes * 60f;
			float hours = minutes / 60f;
			hours = Convert.ToInt32(Math.Floor((double)hours));
			minutes -= hours * 60f;
			return StringUtil.au("0" + StringUtil.ba(ObjectText.a(hours)), 2) + ":" + StringUtil.au("0" + StringUtil.ba(ObjectText.a(minutes)), 2) + ":" + StringUtil.au("0" + StringUtil.ba(ObjectText.a(seconds)), 2);
		}
		return "00:00:" + StringUtil.au("0" + StringUtil.ba(ObjectText.a(totalSeconds)), 2);
	}

	/// <summary>
	/// Thread.Sleep(-1) blocks indefinitely. Other negative values throw
	/// ArgumentOutOfRangeException, which is swallowed here, so the call returns at once.
	/// </summary>
	public static void Pause(int milliseconds)
	{
		try
		{
			Thread.Sleep(milliseconds);
		}
		catch (Exception)
		{
		}
	}

	/// <summary>
	/// Only the first call queries InputState.bi. Its result, or 0 if it throws, decides
	/// PortAvailable for the rest of the run.
	/// </summary>
	public static bool IsKeyHeld()
	{
		if (KeyStateChecked)
		{
			return PortAvailable;
		}
		KeyStateChecked = true;
		int state = 0;
		try
		{
			state = InputState.bi(86);
		}
		catch (Exception)
		{
		}
		if (state != 0)
		{
			PortAvailable = true;
			return true;
		}
		PortAvailable = false;
		return false;
	}

	public static bool IsDisabled()
	{
		return false;
	}

	/// <summary>
	/// A major version below 6 is false. Otherwise "major.minor" is parsed, so 10.0 gives 10 and
	/// 6.3 gives 6.3; either value at 6.2 or above is true. Versions 6.0 and 6.1 fall through to
	/// InputState.t, which returns true only when it sets a nonzero result and false if it throws.
	/// </summary>
	public static bool IsWindows8OrLater()
	{
		if (Environment.OSVersion.Version.Major < 6)
		{
			return false;
		}
		if (ParseDoubleOrZeroComma(Environment.OSVersion.Version.Major + "." + Environment.OSVersion.Version.Minor) >= 6.2)
		{
			return true;
		}
		int result = 0;
		try
		{
			InputState.t(ref result);
			if (result != 0)
			{
				return true;
			}
		}
		catch (Exception)
		{
			return false;
		}
		return false;
	}

	/// <summary>
	/// True only when InputState.ab, given the ten-character digit string and 10, returns a
	/// positive count. An exception counts as 0.
	/// </summary>
	public static bool CanReadNumericInput()
	{
		string digits = "0123456789";
		int count = 0;
		try
		{
			count = InputState.ab(ref digits, 10);
		}
		catch (Exception)
		{
		}
		return count > 0;
	}

	/// <summary>
	/// ProcessName normally carries no ".exe", so each name is checked both with and without it,
	/// after StringUtil.aj. A failure while listing processes returns false.
	/// </summary>
	public static bool IsKodiRunning()
	{
		checked
		{
			try
			{
				Process[] processes = Process.GetProcesses();
				for (int i = 0; i < processes.Length; i++)
				{
					Process process = processes[i];
					if (StringCompare.a(StringUtil.aj(process.ProcessName), "xbmc.exe", false) == 0 | (StringCompare.a(StringUtil.aj(process.ProcessName), "xbmc", false) == 0))
					{
						return true;
					}
					if (StringCompare.a(StringUtil.aj(process.ProcessName), "kodi.exe", false) == 0 | (StringCompare.a(StringUtil.aj(process.ProcessName), "kodi", false) == 0))
					{
						return true;
					}
				}
				return false;
			}
			catch (Exception)
			{
				return false;
			}
		}
	}

	public static bool IsUnsupported()
	{
		return false;
	}

	/// <summary>
	/// Has the same effect as calling CheckProcessStateOnce directly: the first call returns false,
	/// and later calls return StateFound.
	/// </summary>
	public static bool IsProcessRunningCached()
	{
		return (!StateChecked) ? CheckProcessStateOnce() : StateFound;
	}

	/// <summary>
	/// The first call only marks StateChecked and returns false, without probing anything.
	/// StateFound is read here but never assigned in this class.
	/// </summary>
	public static bool CheckProcessStateOnce()
	{
		if (StateChecked)
		{
			return StateFound;
		}
		StateChecked = true;
		return false;
	}

	/// <summary>
	/// The four folder checks use non-short-circuit |, so all four run. CheckProcessStateOnce is
	/// consulted only when none of them matches. The first call decides the answer for the rest of
	/// the run, and an exception yields false.
	/// </summary>
	public static bool HasLavOrFfdshowFilters()
	{
		if (FiltersChecked)
		{
			return FiltersInstalled;
		}
		FiltersChecked = true;
		try
		{
			if ((FileHelper.b(Environment.GetFolderPath(Environment.SpecialFolder.ProgramFilesX86) + "\\ffdshow") | FileHelper.b(Environment.GetFolderPath(Environment.SpecialFolder.ProgramFilesX86) + "\\lav filters") | FileHelper.b(Environment.GetFolderPath(Environment.SpecialFolder.ProgramFiles) + "\\ffdshow") | FileHelper.b(Environment.GetFolderPath(Environment.SpecialFolder.ProgramFiles) + "\\lav filters")) || CheckProcessStateOnce())
			{
				FiltersInstalled = true;
				return true;
			}
		}
		catch (Exception)
		{
		}
		FiltersInstalled = false;
		return false;
	}

	/// <summary>
	/// Builds "year-month-day hour:minute:second" from a 24-hour Hour. Each field after the year is
	/// prefixed with "0" and passed to StringUtil.au with 2.
	/// </summary>
	public static string FormatTimestamp(DateTime time)
	{
		return ObjectText.dnk(time.Year) + "-" + StringUtil.au("0" + time.Month, 2) + "-" + StringUtil.au("0" + time.Day, 2) + " " + StringUtil.au("0" + time.Hour, 2) + ":" + StringUtil.au("0" + time.Minute, 2) + ":" + StringUtil.au("0" + time.Second, 2);
	}

	/// <summary>
	/// Compares the handle from InputState.ar with the given handle as 64-bit values, so the check
	/// works the same in 32- and 64-bit processes.
	/// </summary>
	public static bool IsActiveWindow(IntPtr handle)
	{
		return InputState.ar().ToInt64() == handle.ToInt64();
	}

	/// <summary>
	/// InputState.ap is given the handle from InputState.ar, and its result is compared with
	/// InputState.aq. When the two ids differ, the InputState.at and InputState.cd calls are placed
	/// between InputState.@as with true and InputState.@as with false for that same pair of ids.
	/// When the ids match, the two calls run alone.
	/// </summary>
	public static void ActivateWindow(IntPtr handle)
	{
		uint foregroundThread = InputState.ap(InputState.ar(), IntPtr.Zero);
		uint currentThread = InputState.aq();
		if (foregroundThread != currentThread)
		{
			InputState.@as(foregroundThread, currentThread, true);
			InputState.at(handle);
			InputState.cd(handle, 5);
			InputState.@as(foregroundThread, currentThread, false);
		}
		else
		{
			InputState.at(handle);
			InputState.cd(handle, 5);
		}
	}

	/// <summary>
	/// Rereads SystemInformation.TerminalServerSession on each call and stores the answer in
	/// IsTerminalSession. An exception stores and returns false.
	/// </summary>
	public static bool IsRemoteSession()
	{
		try
		{
			if (SystemInformation.TerminalServerSession)
			{
				IsTerminalSession = true;
				return true;
			}
		}
		catch (Exception)
		{
		}
		IsTerminalSession = false;
		return false;
	}

	/// <summary>
	/// WindowTitles must exist before the first GetWindowTitles call, because that method clears
	/// the list before it enumerates.
	/// </summary>
	static BoolParser()
	{
		BoolParser.RetryPending = false;
		BoolParser.PendingText = "";
		BoolParser.WindowTitles = new ArrayList();
	}

	/// <summary>
	/// Clears the shared list and passes the single cached callback to InputState.af. Each entry
	/// added by the callback has the form "title--||--handle". An exception returns a new empty
	/// list instead of the shared one.
	/// </summary>
	public static ArrayList GetWindowTitles()
	{
		WindowTitles.Clear();
		try
		{
			if (!CallbackInitialized)
			{
				WindowEnumCallback = new InputState.WindowEnumProc(CollectWindowTitle);
				CallbackInitialized = true;
			}
			InputState.af(WindowEnumCallback, 0);
			return WindowTitles;
		}
		catch (Exception)
		{
		}
		return new ArrayList();
	}

	/// <summary>
	/// Reads up to 255 characters through InputState.by into a fresh builder. Windows with empty
	/// titles are still added. The callback returns true after each added entry and false only when
	/// an exception occurs.
	/// </summary>
	private static bool CollectWindowTitle(int handle, int parameter)
	{
		StringBuilder title = new StringBuilder(255);
		try
		{
			InputState.by((IntPtr)handle, title, 255);
			WindowTitles.Add(title.ToString() + "--||--" + handle);
			return true;
		}
		catch (Exception)
		{
		}
		return false;
	}

	/// <summary>
	/// windowStyle 0 and 6 start hidden with CreateNoWindow, 1 and unknown values start normal, 2
	/// starts minimized and 3 starts maximized. The command is split into program and arguments in
	/// up to three stages. Exceptions from Process.Start reach the caller. The call returns the new
	/// process id, after the process exits when waitForExit is set.
	/// </summary>
	public static int StartProcess(string command, short windowStyle = 1, bool waitForExit = false)
	{
		command = StringUtil.ba(command);
		Process process = new Process();
		string fileName = command;
		string arguments = "";
		switch (windowStyle)
		{
		case 0:
			process.StartInfo.WindowStyle = ProcessWindowStyle.Hidden;
			break;
		case 1:
			process.StartInfo.WindowStyle = ProcessWindowStyle.Normal;
			break;
		case 3:
			process.StartInfo.WindowStyle = ProcessWindowStyle.Maximized;
			break;
		case 2:
			process.StartInfo.WindowStyle = ProcessWindowStyle.Minimized;
			break;
		case 6:
			process.StartInfo.WindowStyle = ProcessWindowStyle.Hidden;
			process.StartInfo.CreateNoWindow = true;
			break;
		default:
			process.StartInfo.WindowStyle = ProcessWindowStyle.Normal;
			break;
		}
		// quoted records that the first stage handled the command. It keeps the space-splitting
		// fallback below from overwriting that result.
		bool quoted = false;
		checked
		{
			if (StringCompare.a(StringUtil.aq(command, 1, 1), "\"", false) == 0 & (StringUtil.ae(2, command, "\"") > 2) & (StringUtil.ae(2, command, "\"") <= StringUtil.ai(command)))
			{
				// The quotes only bound the name: Windows' start takes them off, Mono's looks for a file so named. The name
				// takes this system's separator: Mono runs a program by the name it is given, and by <program>\x.exe it finds
				// no x.exe.config beside it (its binding redirects unapplied).
				fileName = StringUtil.ba(StringUtil.aq(command, 1, StringUtil.ae(2, command, "\""))).Trim('"').Replace('\\', Path.DirectorySeparatorChar);
				if (StringUtil.ae(2, command, "\"") < StringUtil.ai(command))
				{
					arguments = StringUtil.ba(StringUtil.ap(command, StringUtil.ae(2, command, "\"") + 1));
				}
				quoted = true;
			}
			else
			{
				// Without leading quotes, the code looks for ".bat" and ".exe" in the command
				// after StringUtil.aj. ".exe" is used when no ".bat" is found or when ".exe" comes
				// first.
				int extensionPosition = StringUtil.af(StringUtil.aj(command), ".bat");
				if ((extensionPosition == 0) || (StringUtil.af(StringUtil.aj(command), ".exe") < extensionPosition & (StringUtil.af(StringUtil.aj(command), ".exe") > 0)))
				{
					extensionPosition = StringUtil.af(StringUtil.aj(command), ".exe");
				}
				// Splitting here happens only when the extension comes no later than the first
				// space and at least five characters remain from it. The +5 moves past the
				// extension to the start of the arguments.
				if ((extensionPosition > 0) & (extensionPosition + 5 <= StringUtil.ai(command)) & (StringUtil.af(command, " ") >= extensionPosition))
				{
					extensionPosition += 5;
					if (StringUtil.af(StringUtil.ba(StringUtil.aj(command)), StringUtil.aj(StringUtil.ba(StringUtil.aq(command, 1, extensionPosition - 2)))) == 1)
					{
						arguments = StringUtil.ba(StringUtil.ap(command, extensionPosition));
						fileName = StringUtil.ba(StringUtil.aq(command, 1, extensionPosition - 2));
					}
				}
			}
			// Fallback for a command that has a space but no argument split yet. The first piece
			// from StringUtil.ax becomes the program, and the remaining pieces are joined with
			// single spaces as the arguments.
			if (StringCompare.a(arguments, "", false) == 0 & (StringUtil.af(command, " ") > 0) & !quoted)
			{
				string[] parts = StringUtil.ax(command, "");
				fileName = parts[0];
				int lastIndex = StringUtil.bl(parts);
				for (int i = 1; i <= lastIndex; i++)
				{
					if (StringCompare.a(arguments, "", false) != 0)
					{
						arguments += " ";
					}
					arguments += parts[i];
				}
			}
			// Style 0 also gets CreateNoWindow here, matching style 6.
			if (windowStyle == 0)
			{
				process.StartInfo.CreateNoWindow = true;
			}
			process.StartInfo.FileName = fileName;
			process.StartInfo.Arguments = arguments;
			process.Start();
			if (waitForExit)
			{
				process.WaitForExit();
			}
			return process.Id;
		}
	}

	/// <summary>
	/// Matches case-insensitively: StringUtil.aj is applied to both text and search before
	/// Contains. Each pass reads the matched piece back from the unmodified text, so Replace works
	/// on the casing actually present. "Foo foo" with search "FOO" takes one pass for "Foo" and one
	/// for "foo".
	/// </summary>
	public static string ReplaceAllOccurrences(string text, string search, string replacement)
	{
		int passes = 0;
		string lowerSearch = StringUtil.aj(search);
		while (StringUtil.aj(text).Contains(lowerSearch))
		{
			passes = checked(passes + 1);
			int position = StringUtil.af(StringUtil.aj(text), lowerSearch);
			string oldValue = StringUtil.aq(text, position, lowerSearch.Length);
			text = text.Replace(oldValue, replacement);
			// If the replacement itself contains the search string, Contains stays true after each
			// pass. This cap ends the loop after the 5001st pass.
			if (passes > 5000)
			{
				break;
			}
		}
		return text;
	}

	/// <summary>
	/// Null and "" both give "". The first pattern removes "v", a digit run, any single character,
	/// another digit run and an optional lowercase letter, so both "v1.2b" and "v1_2" go. The last
	/// pattern removes a non-word character, "Rev" or "rev", an optional non-word character and a
	/// number, so "Game Rev 3" becomes "Game". An uppercase "V" is not matched.
	/// </summary>
	public static string StripVersionTags(string name)
	{
		return (!Information.IsNothing(name)) ? ((StringCompare.a(name, "", false) != 0) ? Regex.Replace(Regex.Replace(Regex.Replace(name, "v[0-9]+.[0-9]+[a-z]?", "").Replace("  ", " "), "[ ]$+", ""), "(\\W(Rev|rev)(|\\W))(\\d+\\.?\\d*[a-z]*)", "").Replace("  ", " ") : "") : "";
	}

	/// <summary>
	/// True only when StringUtil.aj of the value equals one of the four words; every other input,
	/// including unknown words, gives false.
	/// </summary>
	public static bool ParseBooleanText(string value)
	{
		string text = StringUtil.aj(value);
		return ((StringCompare.a(text, "true", false) != 0 && StringCompare.a(text, "on", false) != 0 && StringCompare.a(text, "yes", false) != 0 && StringCompare.a(text, "1", false) != 0) ? false : true);
	}

	public static int BoolToInt(bool value)
	{
		return value ? 1 : 0;
	}

	/// <summary>
	/// The gameName argument is replaced by the name read from the database, so the caller's value
	/// never affects the result. A preview video is tried first and a screenshot second. Every
	/// return except an exception updates the one-entry cache.
	/// </summary>
	public static string ResolveScreenshotPath(int emulatorIndex, string gameKey, string gameName)
	{
		// The same index and key return the cached result immediately, including a cached "",
		// without touching the database or the disk.
		if ((emulatorIndex == LastProviderIndex) & (StringCompare.a(gameKey, LastDatabasePath, false) == 0))
		{
			return LastResolvedPath;
		}
		LastProviderIndex = emulatorIndex;
		LastDatabasePath = gameKey;
		string connectionString = "Driver={Microsoft Access Driver (*.mdb, *.accdb)};Dbq=" + EmulatorRegistry.bf[emulatorIndex].cy;
		// The key must split through StringUtil.ax into something that StringUtil.bl reports as
		// other than 0. Its first piece must also parse as a long; otherwise "" is cached and
		// returned.
		if (StringUtil.bl(StringUtil.ax(gameKey, "")) == 0)
		{
			LastResolvedPath = "";
			return "";
		}
		long gameId;
		if (!long.TryParse(StringUtil.ax(gameKey, "")[0], out gameId))
		{
			LastResolvedPath = "";
			return "";
		}
		// The SQL text is built from the parsed long formatted with the invariant culture, so only
		// an integer ever reaches the query.
		string query = "Select ScrnshotFilename, Games.Name from games where ga_id=" + gameId.ToString(CultureInfo.InvariantCulture);
		// The connection is reopened only when the lower-cased connection string differs from the
		// cached one. Close and Dispose have separate try blocks, so a failure in one does not
		// skip the other.
		if (StringCompare.a(StringUtil.aj(StringUtil.ba(connectionString)), StringUtil.aj(StringUtil.ba(CachedConnectionString)), false) != 0)
		{
			try
			{
				if (StringCompare.a(CachedConnectionString, "", false) != 0)
				{
					try
					{
						DatabaseQuery.cbh.Close();
					}
					catch (Exception)
					{
					}
					try
					{
						DatabaseQuery.cbh.Dispose();
					}
					catch (Exception)
					{
					}
				}
				DatabaseQuery.cbh = new OdbcConnection(connectionString);
				DatabaseQuery.cbh.Open();
				// CachedConnectionString changes only after Open succeeds, so a failed open leaves
				// the old value and is attempted again on the next call.
				CachedConnectionString = StringUtil.aj(connectionString);
			}
			catch (Exception)
			{
				LastResolvedPath = "";
				return "";
			}
		}
		// A query with no rows caches and returns "". Column 0 holds the screenshot file name and
		// column 1 the game name.
		DataTable dataTable = DatabaseQuery.a(DatabaseQuery.cbh, query);
		if (dataTable.Rows.Count == 0)
		{
			LastResolvedPath = "";
			return "";
		}
		gameName = dataTable.Rows[0][1].ToString();
		// The video search runs only when the emulator entry's ax is non-empty and the database
		// name is non-empty.
		if (StringCompare.a(EmulatorRegistry.bf[emulatorIndex].ax, "", false) != 0 && StringCompare.a(gameName, "", false) != 0)
		{
			string originalName = gameName;
			string video;
			// Each pass tries name variants in a fixed order. Each variant goes through FileUtil.h
			// and FileUtil.al, with "mp4" first and "avi" second. A later variant is tried only
			// while video is still "".
			while (true)
			{
				gameName = gameName.ToLower();
				video = FileUtil.al(EmulatorRegistry.bf[emulatorIndex].ax, FileUtil.h(gameName, ""), "mp4");
				if (StringCompare.a(video, "", false) == 0)
				{
					video = FileUtil.al(EmulatorRegistry.bf[emulatorIndex].ax, FileUtil.h(gameName, ""), "avi");
				}
				// Variant: the name after StringUtil.@as with "+" and "-", tried when a "+" is
				// found. This rewritten name carries into the later variants.
				if ((StringCompare.a(video, "", false) == 0) & (StringUtil.af(gameName, "+") > 0))
				{
					gameName = StringUtil.@as(gameName, "+", "-");
					video = FileUtil.al(EmulatorRegistry.bf[emulatorIndex].ax, FileUtil.h(gameName, ""), "mp4");
					if (StringCompare.a(video, "", false) == 0)
					{
						video = FileUtil.al(EmulatorRegistry.bf[emulatorIndex].ax, FileUtil.h(gameName, ""), "avi");
					}
				}
				// Variant: the name with both "the " and ", the" passed through StringUtil.@as. It
				// is kept in withoutArticle and does not change gameName.
				if ((StringCompare.a(video, "", false) == 0) & ((StringUtil.af(gameName, "the ") > 0) | (StringUtil.af(gameName, ", the") > 0)))
				{
					string withoutArticle = StringUtil.@as(gameName, "the ", "");
					withoutArticle = StringUtil.@as(withoutArticle, ", the", "");
					video = FileUtil.al(EmulatorRegistry.bf[emulatorIndex].ax, FileUtil.h(withoutArticle, ""), "mp4");
					if (StringCompare.a(video, "", false) == 0)
					{
						video = FileUtil.al(EmulatorRegistry.bf[emulatorIndex].ax, FileUtil.h(withoutArticle, ""), "avi");
					}
				}
				// A trailing-article form is rewritten to lead with "the ", and the
				// leading-article form is then rewritten to end with ", the". Both rewrites change
				// gameName for the steps after them.
				if ((StringCompare.a(video, "", false) == 0) & (StringUtil.af(gameName, ", the") > 0))
				{
					gameName = "the " + StringUtil.@as(gameName, ", the", "");
					video = FileUtil.al(EmulatorRegistry.bf[emulatorIndex].ax, FileUtil.h(gameName, ""), "mp4");
					if (StringCompare.a(video, "", false) == 0)
					{
						video = FileUtil.al(EmulatorRegistry.bf[emulatorIndex].ax, FileUtil.h(gameName, ""), "avi");
					}
				}
				if ((StringCompare.a(video, "", false) == 0) & (StringUtil.af(gameName, "the ") > 0))
				{
					gameName = StringUtil.@as(gameName, "the ", "") + ", the";
					video = FileUtil.al(EmulatorRegistry.bf[emulatorIndex].ax, FileUtil.h(gameName, ""), "mp4");
					if (StringCompare.a(video, "", false) == 0)
					{
						video = FileUtil.al(EmulatorRegistry.bf[emulatorIndex].ax, FileUtil.h(gameName, ""), "avi");
					}
				}
				// Last attempt for this pass: FileUtil.am replaces FileUtil.al for the current
				// name, with "mp4" tried before "avi".
				if (StringCompare.a(video, "", false) == 0)
				{
					video = FileUtil.am(EmulatorRegistry.bf[emulatorIndex].ax, FileUtil.h(gameName, ""), "mp4");
					if (StringCompare.a(video, "", false) == 0)
					{
						video = FileUtil.am(EmulatorRegistry.bf[emulatorIndex].ax, FileUtil.h(gameName, ""), "avi");
					}
				}
				// The loop runs again only when nothing was found and StringUtil.ai reports
				// originalName as longer than 4.
				if (!((StringCompare.a(video, "", false) == 0) & (StringUtil.ai(originalName) > 4)))
				{
					break;
				}
				// A retry needs ". " in the two-character piece at 2 or at 3. When it is there,
				// everything up to the first space is dropped and the search repeats on the
				// shorter name; otherwise the loop ends.
				gameName = originalName;
				if ((StringCompare.a(StringUtil.aq(gameName, 2, 2), ". ", false) != 0) && (StringCompare.a(StringUtil.aq(gameName, 3, 2), ". ", false) != 0))
				{
					break;
				}
				gameName = StringUtil.ap(gameName, StringUtil.af(gameName, " ") + 1);
				originalName = gameName;
			}
			if (StringCompare.a(video, "", false) != 0)
			{
				LastResolvedPath = video;
				return video;
			}
		}
		// Screenshot fallback: the folders under keys "1" and then "2" of the [Pictures] section
		// of paths.ini are tried, then each subdirectory of the emulator's bk folder. An empty
		// screenshot name caches and returns "" before any folder is checked.
		IniFile paths = new IniFile(EmulatorRegistry.bf[emulatorIndex].bk + "\\paths.ini");
		string folder = paths.a("Pictures", "1", "");
		string screenshot = dataTable.Rows[0][0].ToString();
		if (StringCompare.a(screenshot, "", false) == 0)
		{
			LastResolvedPath = "";
			return "";
		}
		if (StringCompare.a(folder, "", false) != 0 && FileHelper.dhm(folder + "\\" + screenshot))
		{
			LastResolvedPath = folder + "\\" + screenshot;
			return folder + "\\" + screenshot;
		}
		folder = paths.a("Pictures", "2", "");
		if (StringCompare.a(folder, "", false) != 0 && FileHelper.dhm(folder + "\\" + screenshot))
		{
			LastResolvedPath = folder + "\\" + screenshot;
			return folder + "\\" + screenshot;
		}
		// Directory.GetDirectories throws if bk does not exist, and nothing here catches that.
		string[] directories = Directory.GetDirectories(EmulatorRegistry.bf[emulatorIndex].bk);
		for (int i = 0; i < directories.Length; i = checked(i + 1))
		{
			string directory = directories[i];
			if (FileHelper.dhm(directory + "\\" + screenshot))
			{
				LastResolvedPath = directory + "\\" + screenshot;
				return directory + "\\" + screenshot;
			}
		}
		LastResolvedPath = "";
		return "";
	}

	/// <summary>
	/// Shares the connection handling of ResolveScreenshotPath but keeps no result cache. Folders
	/// are the outer loop and rows the inner one. The first row that passes FileUtil.ay and exists
	/// under the current folder wins. The folder order is Extras "1", Extras "2", then each
	/// subdirectory of bk.
	/// </summary>
	public static string ResolveExtrasPath(int emulatorIndex, string gameKey)
	{
		IniFile paths = new IniFile(EmulatorRegistry.bf[emulatorIndex].bk + "\\paths.ini");
		string folder = paths.a("Extras", "1", "");
		string connectionString = "Driver={Microsoft Access Driver (*.mdb, *.accdb)};Dbq=" + EmulatorRegistry.bf[emulatorIndex].cy;
		if (StringUtil.bl(StringUtil.ax(gameKey, "")) == 0)
		{
			return "";
		}
		long gameId;
		if (!long.TryParse(StringUtil.ax(gameKey, "")[0], out gameId))
		{
			return "";
		}
		// The query joins Games to Extras, so a game can yield several rows, one per extra.
		string query = "SELECT Path FROM Games INNER JOIN Extras ON Games.GA_Id = Extras.GA_Id where games.ga_id=" + gameId.ToString(CultureInfo.InvariantCulture);
		if (StringCompare.a(StringUtil.aj(StringUtil.ba(connectionString)), StringUtil.aj(StringUtil.ba(CachedConnectionString)), false) != 0)
		{
			try
			{
				if (StringCompare.a(CachedConnectionString, "", false) != 0)
				{
					try
					{
						DatabaseQuery.cbh.Close();
					}
					catch (Exception)
					{
					}
					try
					{
						DatabaseQuery.cbh.Dispose();
					}
					catch (Exception)
					{
					}
				}
				DatabaseQuery.cbh = new OdbcConnection(connectionString);
				DatabaseQuery.cbh.Open();
				CachedConnectionString = StringUtil.aj(connectionString);
			}
			catch (Exception)
			{
				return "";
			}
		}
		DataTable dataTable = DatabaseQuery.a(DatabaseQuery.cbh, query);
		if (dataTable.Rows.Count == 0)
		{
			return "";
		}
		if (StringCompare.a(folder, "", false) != 0)
		{
			foreach (DataRow row in dataTable.Rows)
			{
				string extra = row[0].ToString();
				if (FileUtil.ay(extra) && FileHelper.dhm(folder + "\\" + extra))
				{
					return folder + "\\" + extra;
				}
			}
		}
		folder = paths.a("Extras", "2", "");
		if (StringCompare.a(folder, "", false) != 0)
		{
			foreach (DataRow row in dataTable.Rows)
			{
				string extra = row[0].ToString();
				if (FileUtil.ay(extra) && FileHelper.dhm(folder + "\\" + extra))
				{
					return folder + "\\" + extra;
				}
			}
		}
		string[] directories = Directory.GetDirectories(EmulatorRegistry.bf[emulatorIndex].bk);
		for (int i = 0; i < directories.Length; i = checked(i + 1))
		{
			string directory = directories[i];
			foreach (DataRow row in dataTable.Rows)
			{
				string extra = row[0].ToString();
				if (FileUtil.ay(extra) && FileHelper.dhm(directory + "\\" + extra))
				{
					return directory + "\\" + extra;
				}
			}
		}
		return "";
	}

	/// <summary>
	/// Turns a media path into something playable, unpacking archives and copying small files into
	/// a cache folder. Several steps change the process-wide current directory and leave it
	/// changed. Karaoke files also open companion audio through AudioHelper into
	/// NavigationHistory.h.
	/// </summary>
	public static string ResolveMediaPath(string path, bool directPlay)
	{
		// When StringUtil.af reports one of these three prefixes at position 1 of the lower-cased
		// path, the path is returned unchanged.
		if (StringUtil.af(StringUtil.aj(path), "hdhomerun") == 1)
		{
			return path;
		}
		if (StringUtil.af(StringUtil.aj(path), "http:/") == 1)
		{
			return path;
		}
		if (StringUtil.af(StringUtil.aj(path), "https:/") == 1)
		{
			return path;
		}
		// The extension, put through StringUtil.aj and with its dot removed by StringUtil.@as,
		// drives every branch below.
		string extension = StringUtil.@as(StringUtil.aj(Path.GetExtension(path)), ".", "");
		// In direct play, a path that passes FileUtil.az and is neither iso nor zip returns at
		// once, and zip is unpacked here. Any other path, including iso, falls through to the
		// shared steps below.
		if (directPlay)
		{
			if (FileUtil.az(path) & (StringCompare.a(extension, "iso", false) != 0) & (StringCompare.a(extension, "zip", false) != 0))
			{
				return path;
			}
			if (StringCompare.a(extension, "zip", false) == 0)
			{
				// The current directory is first set to AppState.car and then to the unzip folder.
				// The folder goes through FileUtil.ac and StringUtil.h first, and an exception
				// from StringUtil.h is ignored.
				Directory.SetCurrentDirectory(AppState.car);
				FileUtil.ac(FileUtil.ab() + "Unzipped7-Zip");
				try
				{
					StringUtil.h(FileUtil.ab() + "Unzipped7-Zip");
				}
				catch (Exception)
				{
				}
				Directory.SetCurrentDirectory(FileUtil.ab() + "Unzipped7-Zip");
				// The path goes through StringUtil.@as with StringUtil.v(133) and "?". The
				// executable runs hidden (style 0), and waiting for it to exit ensures the
				// extracted files are present before the listing.
				StartProcess("\"" + AppState.car + "\\7za.exe\" x -bd -y \"" + StringUtil.@as(path, StringUtil.v(133), "?") + "\"", 0, true);
				string[] extracted = FileHelper.a(FileUtil.ab() + "Unzipped7-Zip", "*.*");
				for (int i = 0; i < extracted.Length; i = checked(i + 1))
				{
					string file = extracted[i];
					if (FileUtil.az(file) & (StringCompare.a(StringUtil.aj(StringUtil.@as(Path.GetExtension(file), ".", "")), "iso", false) != 0) & (StringCompare.a(StringUtil.aj(StringUtil.@as(Path.GetExtension(file), ".", "")), "zip", false) != 0))
					{
						return file;
					}
				}
				// Returns the archive path itself when no extracted file passes FileUtil.az while
				// being neither iso nor zip.
				return path;
			}
		}
		else if (FileUtil.az(path) & (StringCompare.a(extension, "zip", false) != 0) & (StringCompare.a(extension, "cdg", false) != 0) & (StringCompare.a(extension, "kar", false) != 0) & (StringCompare.a(extension, "iso", false) != 0))
		{
			// Outside direct play, a path that passes FileUtil.az returns unchanged unless it is
			// zip, cdg, kar or iso.
			return path;
		}
		// For iso, the m2ts files under BDMV\Stream on the drive named by ButtonState.e[0] are
		// listed, and the full name of the largest one is returned. If none is found, the original
		// path is returned.
		if (StringCompare.a(extension, "iso", false) == 0)
		{
			string[] streams = new string[0];
			FileSystemInfo[] streamFiles = FileUtil.ae(ButtonState.e[0].ToString() + ":\\BDMV\\Stream", "*.*", "*.m2ts", false);
			for (int i = 0; i < streamFiles.Length; i = checked(i + 1))
			{
				FileInfo streamFile = (FileInfo)streamFiles[i];
				streams = (string[])ArrayHelper.a(streams, new string[StringUtil.bl(streams) + 1 + 1]);
				// Each key is the file length padded with zeros through StringUtil.au with 20,
				// then "||" and the full name. Keys of equal width sort as text in the same order
				// as their numbers, so lengths 900 and 12000 sort correctly. That is why the last
				// element after Array.Sort is the largest file.
				streams[StringUtil.bl(streams)] = StringUtil.au("0000000000000000000000000000000000000000000000000000" + streamFile.Length, 20) + "||" + streamFile.FullName;
			}
			if (StringUtil.bl(streams) < 0)
			{
				return path;
			}
			Array.Sort(streams);
			return StringUtil.ax(streams[StringUtil.bl(streams)], "||")[1];
		}
		// The cache folder lives under AppState.car. An .avi already there under the same base
		// name is reused only when a companion audio branch below runs.
		string copiedFolder = AppState.car + "\\MEDIA\\COPIEDVIDEOS";
		string baseName = Path.GetFileNameWithoutExtension(path);
		bool audioStarted = false;
		string audioPath;
		// kar, or zip with a cached .mid, takes the .mid branch; cdg, or zip with a cached .mp3,
		// takes the .mp3 branch. A zip with both runs both branches, and the second assignment to
		// NavigationHistory.h replaces the first. AudioHelper.bb is always called before the
		// handle is reassigned. A new audio file is opened only when AppState.mv is set.
		if (FileHelper.dhm(copiedFolder + "\\" + baseName + ".avi"))
		{
			if ((StringCompare.a(extension, "kar", false) == 0) | ((StringCompare.a(extension, "zip", false) == 0) & FileHelper.dhm(copiedFolder + "\\" + baseName + ".mid")))
			{
				audioStarted = true;
				AudioHelper.bb(ref NavigationHistory.h);
				if (AppState.mv)
				{
					audioPath = copiedFolder + "\\" + baseName + ".mid";
					NavigationHistory.h = AudioHelper.ci(default(AudioHelper.AudioDevice), ref audioPath, 0L, 0L, 0, 44000);
				}
			}
			if ((StringCompare.a(extension, "cdg", false) == 0) | ((StringCompare.a(extension, "zip", false) == 0) & FileHelper.dhm(copiedFolder + "\\" + baseName + ".mp3")))
			{
				audioStarted = true;
				AudioHelper.bb(ref NavigationHistory.h);
				if (AppState.mv)
				{
					audioPath = copiedFolder + "\\" + baseName + ".mp3";
					NavigationHistory.h = AudioHelper.gh(default(AudioHelper.AudioDevice), ref audioPath, 0L, 0L, AudioHelper.AudioOpenMode.a);
				}
			}
			if (audioStarted)
			{
				return copiedFolder + "\\" + baseName + ".avi";
			}
		}
		// When a() of the EmulatorDatabase built from the path, divided by 1024 twice, exceeds
		// 150, the original path is returned without copying.
		EmulatorDatabase mediaFile = new EmulatorDatabase(path);
		if ((double)mediaFile.a() / 1024.0 / 1024.0 > 150.0)
		{
			return path;
		}
		if (!FileUtil.t(ref copiedFolder))
		{
			StringUtil.h(copiedFolder);
		}
		// From here on, file names are appended directly to copiedFolder because it now ends with
		// a backslash.
		copiedFolder += "\\";
		// The zip is unpacked as in the direct-play branch. The first kar or cdg file found
		// replaces path, extension and baseName, so the copy steps below act on it. Without one,
		// the first extracted file that passes FileUtil.az and is neither iso nor zip is returned.
		if (StringCompare.a(extension, "zip", false) == 0)
		{
			Directory.SetCurrentDirectory(AppState.car);
			FileUtil.ac(FileUtil.ab() + "Unzipped7-Zip");
			try
			{
				StringUtil.h(FileUtil.ab() + "Unzipped7-Zip");
			}
			catch (Exception)
			{
			}
			Directory.SetCurrentDirectory(FileUtil.ab() + "Unzipped7-Zip");
			bool karaokeFound = false;
			StartProcess("\"" + AppState.car + "\\7za.exe\" x -bd -y \"" + StringUtil.@as(path, StringUtil.v(133), "?") + "\"", 0, true);
			string[] extracted = FileHelper.a(FileUtil.ab() + "Unzipped7-Zip", "*.*");
			checked
			{
				for (int j = 0; j < extracted.Length; j++)
				{
					string file = extracted[j];
					if ((StringCompare.a(StringUtil.aj(StringUtil.@as(Path.GetExtension(file), ".", "")), "kar", false) == 0 | (StringCompare.a(StringUtil.aj(StringUtil.@as(Path.GetExtension(file), ".", "")), "cdg", false) == 0)))
					{
						path = file;
						extension = StringUtil.aj(StringUtil.@as(Path.GetExtension(file), ".", ""));
						baseName = Path.GetFileNameWithoutExtension(path);
						karaokeFound = true;
						break;
					}
				}
				if (!karaokeFound)
				{
					string[] others = FileHelper.a(FileUtil.ab() + "Unzipped7-Zip", "*.*");
					for (int k = 0; k < others.Length; k++)
					{
						string file = others[k];
						if (FileUtil.az(file) & (StringCompare.a(StringUtil.aj(StringUtil.@as(Path.GetExtension(file), ".", "")), "iso", false) != 0) & (StringCompare.a(StringUtil.aj(StringUtil.@as(Path.GetExtension(file), ".", "")), "zip", false) != 0))
						{
							return file;
						}
					}
				}
			}
		}
		// The source is copied under the .avi name only when that file is missing, so an existing
		// cached copy is never refreshed. Exceptions from File.Copy reach the caller.
		if (!FileHelper.dhm(copiedFolder + baseName + ".avi"))
		{
			File.Copy(path, copiedFolder + baseName + ".avi", true);
		}
		// A cdg brings along an .mp3 of the same base name from the folder given by FileUtil.be,
		// copied only if that file exists and has no copy yet. A kar is copied again under the
		// .mid name.
		if ((StringCompare.a(extension, "cdg", false) == 0) && FileHelper.dhm(FileUtil.be(path) + "\\" + baseName + ".mp3") && !FileHelper.dhm(copiedFolder + baseName + ".mp3"))
		{
			File.Copy(FileUtil.be(path) + "\\" + baseName + ".mp3", copiedFolder + baseName + ".mp3", true);
		}
		if ((StringCompare.a(extension, "kar", false) == 0) && !FileHelper.dhm(copiedFolder + baseName + ".mid"))
		{
			File.Copy(path, copiedFolder + baseName + ".mid", true);
		}
		// The same audio handling as the cached-.avi branch, with AudioHelper.bb called before
		// NavigationHistory.h is reassigned. Here the choice depends on the extension alone.
		if (StringCompare.a(extension, "kar", false) == 0)
		{
			AudioHelper.bb(ref NavigationHistory.h);
			if (AppState.mv)
			{
				audioPath = copiedFolder + "\\" + baseName + ".mid";
				NavigationHistory.h = AudioHelper.ci(default(AudioHelper.AudioDevice), ref audioPath, 0L, 0L, 0, 44000);
			}
		}
		if (StringCompare.a(extension, "cdg", false) == 0)
		{
			AudioHelper.bb(ref NavigationHistory.h);
			if (AppState.mv)
			{
				audioPath = copiedFolder + "\\" + baseName + ".mp3";
				NavigationHistory.h = AudioHelper.gh(default(AudioHelper.AudioDevice), ref audioPath, 0L, 0L, AudioHelper.AudioOpenMode.a);
			}
		}
		return copiedFolder + baseName + ".avi";
	}

	/// <summary>
	/// Builds a suffix such as " (Disc 1) (USA) (v1.1)" from tags in the file name; "Game (Disc 1
	/// of 2) (USA) v1.1" gives exactly that. gameName only has to be non-empty.
	/// </summary>
	public static string BuildRegionSuffix(int emulatorIndex, string fileName, string gameName)
	{
		string result;
		checked
		{
			// An emulator entry with bs set, or an empty fileName or gameName, gives "".
			if (EmulatorRegistry.bf[emulatorIndex].bs || StringCompare.a(fileName, "", false) == 0 || StringCompare.a(gameName, "", false) == 0)
			{
				result = "";
			}
			else
			{
				string suffix = "";
				RegexOptions regexOptions = RegexOptions.IgnoreCase;
				// The disc number must sit inside ( or [, with an optional "disc" before it. It
				// must be followed by "/ n" or "of n", or, after "disc", by the closing bracket.
				// So "[1/2]" and "(disc 3)" give " (Disc 1)" and " (Disc 3)".
				Match match = Regex.Match(fileName, "(?<=(\\(|\\[)(disc\\s*)?)\\d+(?=((\\s*/\\s*\\d+)|(\\s*of\\s*\\d+))\\s*(\\]|\\)))|(((?<=(\\(|\\[)(disc\\s*))\\d+)(?=\\s*(\\]|\\))))", regexOptions);
				if (match.Success)
				{
					suffix = string.Format(" (Disc {0})", match.Groups[0].Value);
				}
				// Only the first matching region tag is added, in this order. Each tag must fill
				// its whole bracket, so "(Japan, USA)" matches the Japan pattern, while "(eu-us)"
				// misses the single-region patterns and reaches Europe/USA.
				if (Regex.IsMatch(fileName, "[\\[\\(](j|jp|jap|japan|(japan,.*))[\\]\\)]", regexOptions))
				{
					suffix += " (Japan)";
				}
				else if (Regex.IsMatch(fileName, "[\\[\\(](e||eu|euro|europe)[\\]\\)]", regexOptions))
				{
					suffix += " (Europe)";
				}
				else if (Regex.IsMatch(fileName, "[\\[\\(](u|us|usa|america|american)[\\]\\)]", regexOptions))
				{
					suffix += " (USA)";
				}
				else if (Regex.IsMatch(fileName, "[\\[\\(](g|de|german|germany)[\\]\\)]", regexOptions))
				{
					suffix += " (German)";
				}
				else if (Regex.IsMatch(fileName, "[\\[\\(](f|fr|france|french)[\\]\\)]", regexOptions))
				{
					suffix += " (France)";
				}
				else if (Regex.IsMatch(fileName, "[\\[\\(](s|sp|es|spain|spanish)[\\]\\)]", regexOptions))
				{
					suffix += " (Spain)";
				}
				else if (Regex.IsMatch(fileName, "[\\[\\(](i|it|italy|italian)[\\]\\)]", regexOptions))
				{
					suffix += " (Italy)";
				}
				else if (Regex.IsMatch(fileName, "[\\[\\(](kr|korea|korean)[\\]\\)]", regexOptions))
				{
					suffix += " (Korea)";
				}
				else if (Regex.IsMatch(fileName, "[\\[\\(](eu-us|eu/us|us-eu|eu,us)[\\]\\)]", regexOptions))
				{
					suffix += " (Europe/USA)";
				}
				else if (Regex.IsMatch(fileName, "[\\[\\(](pal)[\\]\\)]", regexOptions))
				{
					suffix += " (PAL)";
				}
				else if (Regex.IsMatch(fileName, "[\\[\\(](ntsc)[\\]\\)]", regexOptions))
				{
					suffix += " (NTSC)";
				}

				// This pattern is case-sensitive. A digit run after "v", or after "rev" and at
				// least one non-word character, becomes " (vN)", so "(rev 2)" gives " (v2)". Beta
				// and demo tags are checked only when no version is found.
				Match versionMatch = Regex.Match(fileName, "(?<=v|rev\\W+?)(\\d+\\.?\\d*[a-z]*)");
				if (versionMatch.Success)
				{
					suffix += string.Format(" (v{0})", versionMatch.Groups[0].Value);
				}
				else if (Regex.IsMatch(fileName, "(\\[|\\()(b|beta|promo)(\\]|\\))", regexOptions))
				{
					suffix += " (Beta)";
				}
				else if (Regex.IsMatch(fileName, "(\\[|\\()(\\.?demo)(\\]|\\))", regexOptions))
				{
					suffix += " (Demo)";
				}
				result = suffix;
			}
			return result;
		}
	}

	/// <summary>
	/// Resets and then sets flags in GameList.t by fixed index. GameList.t must reach at least
	/// index 10050, or the ranged loops below throw IndexOutOfRangeException. When an index is
	/// assigned more than once, the last assignment wins.
	/// </summary>
	public static void ConfigureItemTable()
	{
		// Every entry from 0 to StringUtil.bl(GameList.t) gets d = 10000000.0 before the flags are
		// set.
		int lastIndex = StringUtil.bl(GameList.t);
		for (int i = 0; i <= lastIndex; i++)
		{
			GameList.t[i].d = 10000000.0;
		}
		// Both loops are inclusive: 101 entries from 3200 to 3300 and 51 entries from 10000 to
		// 10050 get b set.
		int j = 3200;
		checked
		{
			do
			{
				GameList.t[j].b = true;
				j++;
			}
			while (j <= 3300);
			int k = 10000;
			do
			{
				GameList.t[k].b = true;
				k++;
			}
			while (k <= 10050);
			// f and g of AppState.gy become -1. b and c each become 0.02 plus one fifth of
			// StringUtil.be(0.5f).
			AppState.gy.f = -1;
			AppState.gy.g = -1;
			AppState.gy.b = 0.02 + StringUtil.be(0.5f) / 5f;
			AppState.gy.c = 0.02 + StringUtil.be(0.5f) / 5f;
			GameList.t[29].b = true;
			GameList.t[1003].a = true;
			GameList.t[1004].a = true;
			GameList.t[220].a = true;
			GameList.t[228].a = true;
			GameList.t[221].a = true;
			GameList.t[222].a = true;
			GameList.t[223].a = true;
			GameList.t[224].a = true;
			GameList.t[225].a = true;
			GameList.t[226].a = true;
			GameList.t[227].a = true;
			GameList.t[228].a = true;
			GameList.t[229].a = true;
			// Entries 670 to 672 get b only when AppState.dz is false, and are cleared otherwise.
			if (!AppState.dz)
			{
				GameList.t[670].b = true;
				GameList.t[671].b = true;
				GameList.t[672].b = true;
			}
			else
			{
				GameList.t[670].b = false;
				GameList.t[671].b = false;
				GameList.t[672].b = false;
			}
			GameList.t[2220].a = true;
			GameList.t[2221].a = true;
			GameList.t[2222].a = true;
			GameList.t[2223].a = true;
			GameList.t[2224].a = true;
			GameList.t[2225].a = true;
			GameList.t[2226].a = true;
			GameList.t[2227].a = true;
			GameList.t[2228].a = true;
			GameList.t[2229].a = true;
			GameList.t[121].g = true;
			GameList.t[30].b = true;
			GameList.t[304].b = true;
			GameList.t[50].b = true;
			GameList.t[135].b = true;
			GameList.t[399].b = true;
			GameList.t[401].b = true;
			GameList.t[341].b = true;
			GameList.t[402].b = true;
			GameList.t[403].b = true;
			GameList.t[404].b = true;
			GameList.t[2020].b = true;
			GameList.t[2021].b = true;
			GameList.t[405].b = true;
			GameList.t[406].b = true;
			GameList.t[407].b = true;
			GameList.t[410].b = true;
			GameList.t[1005].b = true;
			GameList.t[500].b = true;
			GameList.t[501].b = true;
			GameList.t[503].b = true;
			GameList.t[600].b = true;
			GameList.t[700].b = true;
			GameList.t[800].b = true;
			GameList.t[801].b = true;
			GameList.t[550].b = true;
			GameList.t[551].b = true;
			GameList.t[2000].b = true;
			GameList.t[8].b = true;
			GameList.t[81].b = true;
			GameList.t[82].b = true;
			GameList.t[83].b = true;
			GameList.t[84].b = true;
			GameList.t[85].b = true;
			GameList.t[9].b = true;
			GameList.t[25].b = true;
			GameList.t[45].b = true;
			GameList.t[600].b = true;
			GameList.t[700].b = true;
			GameList.t[10].k = true;
			GameList.t[11].k = true;
			GameList.t[12].k = true;
			GameList.t[14].k = true;
			GameList.t[15].k = true;
			GameList.t[16].k = true;
			GameList.t[17].k = true;
			GameList.t[18].k = true;
			GameList.t[19].k = true;
			GameList.t[110].k = true;
			GameList.t[111].k = true;
			GameList.t[112].k = true;
			GameList.t[113].k = true;
			GameList.t[114].k = true;
			GameList.t[115].k = true;
			GameList.t[116].k = true;
			GameList.t[117].k = true;
			GameList.t[118].k = true;
			GameList.t[300].k = true;
			GameList.t[300].k = true;
			GameList.t[300].k = true;
			GameList.t[300].k = true;
			GameList.t[300].k = true;
			GameList.t[300].k = true;
			GameList.t[600].k = true;
			GameList.t[601].k = true;
			GameList.t[300].b = true;
			GameList.t[400].b = true;
			GameList.t[81].b = true;
			GameList.t[82].b = true;
			GameList.t[83].b = true;
			GameList.t[84].b = true;
			GameList.t[85].b = true;
			GameList.t[86].b = true;
			// Entry 130 has b cleared here and g set further down, so it ends with b false and g
			// true.
			GameList.t[130].b = false;
			GameList.t[1001].b = true;
			GameList.t[1002].b = true;
			GameList.t[2010].g = true;
			GameList.t[2011].b = true;
			GameList.t[2012].b = true;
			GameList.t[2013].b = true;
			GameList.t[120].g = true;
			GameList.t[125].g = true;
			GameList.t[1205].g = true;
			GameList.t[70].g = true;
			GameList.t[10].g = true;
			GameList.t[11].g = true;
			GameList.t[12].g = true;
			GameList.t[13].g = true;
			GameList.t[14].g = true;
			GameList.t[15].g = true;
			GameList.t[16].g = true;
			GameList.t[17].g = true;
			GameList.t[18].g = true;
			GameList.t[601].g = true;
			GameList.t[110].g = true;
			GameList.t[111].g = true;
			GameList.t[112].g = true;
			GameList.t[113].g = true;
			GameList.t[114].g = true;
			GameList.t[115].g = true;
			GameList.t[116].g = true;
			GameList.t[117].g = true;
			GameList.t[10].g = true;
			GameList.t[10].g = true;
			GameList.t[16].g = true;
			GameList.t[40].g = true;
			GameList.t[410].g = true;
			GameList.t[1005].g = true;
			GameList.t[130].g = true;
			GameList.t[131].g = true;
			GameList.t[132].g = true;
			GameList.t[133].g = true;
			GameList.t[134].g = true;
			GameList.t[120].g = true;
			GameList.t[125].g = true;
			GameList.t[1205].g = true;
			GameList.t[20].h = true;
			GameList.t[21].h = true;
			GameList.t[1001].h = true;
			GameList.t[9].i = true;
			GameList.t[1002].i = true;
			GameList.t[4000].c = true;
			GameList.t[4001].c = true;
			GameList.t[4002].c = true;
			// Entry 2010 gets b only when LaunchFlags.j is set, on top of the g flag it already
			// received.
			if (LaunchFlags.j)
			{
				GameList.t[2010].b = true;
			}
		}
	}
}

/*
 * Converts high score files under MameOptions.o\hi into text by running an external tool, caches
 * the results in an INI file, and parses or strips tags from text. It also rebuilds the
 * AppState.bx Machine, turns a position into a grid column and row, and turns gamepad and keyboard
 * state into key events or VolumeInfo.q calls. LoadHighScoreText runs the tool and stores the
 * table rows it finds. ParseScoreTable turns the same pipe-separated text into an array indexed by
 * column, then row. ApplyKeyboardInput and ApplyControllerInput each build a fresh
 * InputConfig.InputState and compare it with ChatState.u, the state saved by the previous call, so
 * a press or release is sent only when a flag changes; ReleaseHeldInputs reads that saved state.
 * Most state is static and shared: AppState.hb doubles as the pad loop counter, and bgn keeps the
 * hiscore.dat argument between calls.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Text;
using System.Windows.Forms;

public partial class MainForm : Form
{

	/// <summary>
	/// Returns the tool's raw output for the game. It returns "" when the name is blank, the name
	/// list is missing or too short, the name isn't in the list, the .hi file check fails, or the
	/// tool gives no table. With useCache set, a stored FullString is returned before the tool
	/// runs. updated becomes true whenever the INI cache is written: after table rows are stored,
	/// or when the write stamp for an empty result is recorded.
	/// </summary>
	private string LoadHighScoreText(string gameName, bool useCache, ref bool updated)
	{
		// Cleared first, so every early return reports that the cache did not change.
		updated = false;

		string result;
		// A name that is empty once spaces and StringUtil.cdx are removed returns "" before any
		// cache or file work.
		if (global::StringCompare.a(global::StringUtil.@as(global::StringUtil.@as(gameName, " ", ""), global::StringUtil.cdx, ""), "", false) == 0)
		{
			result = "";
		}
		else
		{
			// nd() loads the name list only when the list is missing and ConfigParser.h() is
			// false. The null test that follows covers both a skipped load and a load that left
			// the list null.
			if (global::HiScoreCache.a == null & !global::ConfigParser.h())
			{
				nd();
			}
			if (global::HiScoreCache.a == null)
			{
				result = "";
			}
			else
			{
				// A list for which StringUtil.bl gives less than 3 is treated as unusable.
				if (global::StringUtil.bl(global::HiScoreCache.a) < 3)
				{
					result = "";
				}
				else
				{
					// The name is rewritten through aj and ba before the lookup, and this form is
					// used for the file path and the INI keys below.
					gameName = global::StringUtil.ba(global::StringUtil.aj(gameName));
					// Array.BinarySearch needs an array sorted in default string order. Each entry
					// carries a trailing space, so the name plus " " must match an element
					// exactly; a negative result means not found.
					if (global::System.Array.BinarySearch(global::HiScoreCache.a, gameName + " ") < 0)
					{
						result = "";
					}
					else
					{
						try
						{
							// If Logger.dho returns false for the .hi file, or throws, the call
							// ends with "".
							if (!global::Logger.dho(global::MameOptions.o + "\\hi\\" + gameName + ".hi"))
							{
								return "";
							}
						}
						catch (Exception)
						{
							return "";
						}
						// The INI cache is opened once and kept in HiScoreCache.b for later calls.
						if (global::HiScoreCache.b == null)
						{
							global::HiScoreCache.b = new global::IniFile(global::AppState.cat + "\\DATA\\MAMEHiScores.ini");
						}
						// StringUtil.bt() supplies the fallback time used when reading the file's
						// time through CachedDownload throws.
						global::System.DateTime lastWrite = global::StringUtil.bt();
						string lastWriteStamp = "";
						try
						{
							global::CachedDownload hiFile = new global::CachedDownload(global::MameOptions.o + "\\hi\\" + gameName + ".hi");
							lastWrite = hiFile.dhj();
						}
						catch (Exception)
						{
						}
						try
						{
							// Year, month, day, hour, minute and second are joined as plain
							// numbers with no padding or separator. The stamp is only compared for
							// equality with the stored LastWriteTime.
							lastWriteStamp = lastWrite.Year.ToString() + lastWrite.Month + lastWrite.Day + lastWrite.Hour + lastWrite.Minute + lastWrite.Second;
						}
						catch (Exception)
						{
						}
						if (useCache)
						{
							// A cached FullString is returned when both the stored value and its
							// AppState.b form are non-empty. It was stored through AppState.a
							// further down.
							string fullString = global::HiScoreCache.b.a(gameName, "FullString", "");
							if (global::StringCompare.a(fullString, "", false) != 0)
							{
								fullString = global::AppState.b(fullString);
								if (global::StringCompare.a(fullString, "", false) != 0)
								{
									return fullString;
								}
							}
							// LastWriteTime is written only when an earlier run produced no table.
							// An unchanged stamp therefore skips the tool run and returns "" at
							// once.
							if (global::StringCompare.a(lastWriteStamp, "", false) != 0 && global::StringCompare.a(lastWriteStamp, global::HiScoreCache.b.a(gameName, "LastWriteTime", ""), false) == 0)
							{
								return "";
							}
						}
						global::System.Diagnostics.Process process = new global::System.Diagnostics.Process();
						process.StartInfo.FileName = Path.Combine(global::AppState.cat, "Hi2Txt.exe");
						// bgn caches the -hiscoredat argument for later calls. The plugin folder's
						// hiscore.dat is tried first, then the one directly in MameOptions.o. " "
						// marks that FileUtil.bc accepted neither, so the search is not repeated.
						if (global::StringCompare.a(bgn, "", false) == 0)
						{
							string datPath = global::MameOptions.o + "\\plugins\\hiscore\\hiscore.dat";
							if (global::FileUtil.bc(ref datPath))
							{
								bgn = "-hiscoredat \"" + global::MameOptions.o + "\\plugins\\hiscore\\hiscore.dat\" ";
							}
							else
							{
								datPath = global::MameOptions.o + "\\hiscore.dat";
								if (global::FileUtil.bc(ref datPath))
								{
									bgn = "-hiscoredat \"" + global::MameOptions.o + "\\hiscore.dat\" ";
								}
								else
								{
									bgn = " ";
								}
							}
						}
						string arguments = "-descr \"" + global::AppState.cat + "\\DATA\\hiscoredb\" -r \"" + global::MameOptions.o + "\\hi\\" + gameName + ".hi\"";
						string hiscoreDatArgument = bgn;
						// The " " marker becomes an empty prefix, so the tool then runs with only
						// -descr and -r.
						if (global::StringCompare.a(hiscoreDatArgument, " ", false) == 0)
						{
							hiscoreDatArgument = "";
						}
						process.StartInfo.Arguments = hiscoreDatArgument + arguments;
						// Redirecting StandardOutput requires UseShellExecute to be off; UTF8
						// decoding is set for the tool's text.
						process.StartInfo.UseShellExecute = false;
						process.StartInfo.RedirectStandardOutput = true;
						process.StartInfo.StandardOutputEncoding = global::System.Text.Encoding.UTF8;
						process.StartInfo.CreateNoWindow = true;
						try
						{
							process.Start();
						}
						catch (Exception)
						{
							return "";
						}
						string output = "";
						bool outputRead = false;
						try
						{
							// ReadToEnd blocks until the tool closes its output. outputRead
							// records success, and the WaitForExit and Dispose calls below run
							// only then.
							output = process.StandardOutput.ReadToEnd();
							outputRead = true;
						}
						catch (Exception)
						{
						}
						// The output is treated as a table only when af reports both "|" and cdv
						// in it.
						if (global::StringUtil.af(output, "|") > 0 && global::StringUtil.af(output, global::StringUtil.cdv) > 0)
						{
							string[] lines = global::StringUtil.ax(output, global::StringUtil.cdv);
							// rowIndex counts lines that pass the bl test on their "|" split. Row
							// 0 is the header, stored as Fields along with the whole cleaned
							// output as FullString. Rows 1 to 3 become HI_1 to HI_3, and the loop
							// stops at the fifth such line.
							int rowIndex = -1;
							for (int i = 0; i < lines.Length; i++)
							{
								string line = lines[i];
								if (global::StringUtil.bl(global::StringUtil.ax(line, "|")) > 0)
								{
									rowIndex++;
									if (rowIndex > 3)
									{
										break;
									}
									if (rowIndex > 0)
									{
										global::HiScoreCache.b.b(global::StringUtil.aj(gameName), "HI_" + rowIndex, global::StringUtil.@as(global::StringUtil.@as(global::StringUtil.@as(line, "   ", " "), "  ", " "), "  ", " "));
									}
									else
									{
										global::HiScoreCache.b.b(global::StringUtil.aj(gameName), "Fields", line);
										// FullString is the trimmed whole output after the cdv and
										// space replacements, passed through AppState.a. The
										// useCache path above reads it back on later calls.
										global::HiScoreCache.b.b(global::StringUtil.aj(gameName), "FullString", global::AppState.a(global::StringUtil.@as(global::StringUtil.@as(global::StringUtil.@as(global::StringUtil.@as(global::StringUtil.@as(output.Trim(), global::StringUtil.cdv + global::StringUtil.cdv + global::StringUtil.cdv, global::StringUtil.cdv), global::StringUtil.cdv + global::StringUtil.cdv, global::StringUtil.cdv), "   ", " "), "  ", " "), "  ", " ")));
									}
								}
							}
							// The caller gets the raw output, not the cleaned FullString.
							updated = true;
							if (outputRead & !process.HasExited)
							{
								process.WaitForExit();
							}
							if (outputRead)
							{
								process.Dispose();
							}
							result = output;
						}
						else
						{
							// With no table, the stamp is saved so that the next cached call for
							// an unchanged file returns early at the LastWriteTime check.
							if (global::StringCompare.a(lastWriteStamp, "", false) != 0)
							{
								global::HiScoreCache.b.b(gameName, "LastWriteTime", lastWriteStamp);
								updated = true;
							}
							if (outputRead & !process.HasExited)
							{
								process.WaitForExit();
							}
							if (outputRead)
							{
								process.Dispose();
							}
							result = "";
						}
					}
				}
			}
		}
		return result;
	}

	private string[,] ParseScoreTable(string text)
	{
		string[,] result;
		if (global::StringUtil.af(text, "|") <= 0 || global::StringUtil.af(text, global::StringUtil.cdv) <= 0)
		{
			result = null;
		}
		else
		{
			string[] lines = global::StringUtil.ax(text, global::StringUtil.cdv);
			checked
			{
				int lastColumn = global::StringUtil.bl(global::StringUtil.ax(lines[0], "|"));
				int lastRow = -1;
				string[,] table;
				for (int lastLine = global::StringUtil.bl(lines), line = 0; line <= lastLine; line++)
				{
					if (global::StringUtil.af(lines[line], "|") <= 0)
					{
						break;
					}
					lastRow++;
				}
				// The array is indexed column first. Each line is split again for every cell and
				// read with the column range taken from lines[0].
				table = new string[lastColumn + 1, lastRow + 1];
				for (int row = 0; row <= lastRow; row++)
				{
					for (int column = 0; column <= lastColumn; column++)
					{
						table[column, row] = global::StringUtil.ax(lines[row], "|")[column];
					}
				}
				result = table;
			}
		}
		return result;
	}

	/// <summary>
	/// Walks text one character at a time with 1-based positions, dropping tags that open with &lt;
	/// or &amp;. A tag's text, delimiters included, builds up in tag, and closing a tag that af
	/// finds in breakTags emits cdv. tag keeps the last closed tag, so text after a tag found in
	/// skipTags is dropped until another tag closes. If only spaces are left, the original text is
	/// returned.
	/// </summary>
	private string StripAmpersandTags(string text, string skipTags, string breakTags)
	{
		string result = "";
		string closingChar = "";
		bool inTag = false;
		string tag = "";
		int length = global::StringUtil.ai(text);
		for (int position = 1; position <= length; position++)
		{
			string ch = global::StringUtil.aq(text, position, 1);
			if (inTag)
			{
				tag += ch;
				// The closing test compares the ak forms of the character and closingChar. An
				// unclosed tag swallows the rest of the text.
				if (global::StringCompare.a(global::StringUtil.ak(ch), global::StringUtil.ak(closingChar), false) == 0)
				{
					inTag = false;
					if (global::StringUtil.af(global::StringUtil.ak(breakTags), global::StringUtil.ak(tag)) > 0)
					{
						result += global::StringUtil.cdv;
					}
				}
			}
			else if (global::StringUtil.af(global::StringUtil.ak("<&"), global::StringUtil.ak(ch)) > 0)
			{
				// The position af gives for ch within "<&" is reused as a position in ">;", so
				// each opener gets its own closing character.
				int openIndex = global::StringUtil.af(global::StringUtil.ak("<&"), global::StringUtil.ak(ch));
				closingChar = global::StringUtil.aq(">;", openIndex, 1);
				inTag = true;
				tag = ch;
			}
			else if (global::StringUtil.af(global::StringUtil.ak(skipTags), global::StringUtil.ak(tag)) == 0 || global::StringCompare.a(tag, "", false) == 0)
			{
				result += ch;
			}
		}
		// If stripping left nothing or only spaces, the input is returned instead, so a blank
		// result occurs only when text itself is blank.
		if (global::StringCompare.a(global::StringUtil.@as(result, " ", ""), "", false) == 0)
		{
			result = text;
		}
		return result;
	}

	/// <summary>
	/// Same walk as StripAmpersandTags, but only &lt; opens a tag, so &amp; sequences pass through
	/// as text. There is no empty-tag test, so text before the first tag is kept only when af with
	/// an empty tag gives 0.
	/// </summary>
	private string StripAngleTags(string text, string skipTags, string breakTags)
	{
		string result = "";
		string closingChar = "";
		bool inTag = false;
		string tag = "";
		int length = global::StringUtil.ai(text);
		for (int position = 1; position <= length; position++)
		{
			string ch = global::StringUtil.aq(text, position, 1);
			if (inTag)
			{
				tag += ch;
				if (global::StringCompare.a(global::StringUtil.ak(ch), global::StringUtil.ak(closingChar), false) == 0)
				{
					inTag = false;
					if (global::StringUtil.af(global::StringUtil.ak(breakTags), global::StringUtil.ak(tag)) > 0)
					{
						result += global::StringUtil.cdv;
					}
				}
			}
			else if (global::StringUtil.af(global::StringUtil.ak("<"), global::StringUtil.ak(ch)) > 0)
			{
				int openIndex = global::StringUtil.af(global::StringUtil.ak("<"), global::StringUtil.ak(ch));
				closingChar = global::StringUtil.aq(">;", openIndex, 1);
				inTag = true;
				tag = ch;
			}
			else if (global::StringUtil.af(global::StringUtil.ak(skipTags), global::StringUtil.ak(tag)) == 0)
			{
				result += ch;
			}
		}
		if (global::StringCompare.a(global::StringUtil.@as(result, " ", ""), "", false) == 0)
		{
			result = text;
		}
		return result;
	}

	/// <summary>
	/// nm receives bgz's value before bgz is set, so the first call passes whatever bgz held and
	/// every later call passes true.
	/// </summary>
	private void ApplyInitialState()
	{
		nm(bgz, false);
		bgz = true;
	}

	/// <summary>
	/// Creates AppState.bx on first use. An existing instance goes through d() then a(...) when by
	/// is set, or when bra is still set from an earlier pass. by and bra are both cleared
	/// afterwards.
	/// </summary>
	private void UpdateEmulator()
	{
		// created stops a freshly built Machine from being torn down with d() and rebuilt in the
		// same call.
		bool created = false;
		MainForm owner;
		if (global::AppState.bx == null)
		{
			owner = this;
			global::AppState.bx = new global::Machine(ref owner, global::AppState.oq, 1, 1, global::AppState.rz, global::AudioController.c, global::AppState.sv);
			global::AppState.bx.bra = true;
			created = true;
		}
		if (global::AppState.by)
		{
			if (!created)
			{
				global::AppState.bx.d();
				owner = this;
				global::AppState.bx.a(ref owner, global::AppState.oq, 1, 1, global::AppState.rz, global::AudioController.c, global::AppState.sv);
				global::AppState.bx.bra = true;
			}
		}
		else if (!created)
		{
			if (global::AppState.bx.bra)
			{
				global::AppState.bx.d();
				owner = this;
				global::AppState.bx.a(ref owner, global::AppState.oq, 1, 1, global::AppState.rz, global::AudioController.c, global::AppState.sv);
			}
		}
		global::AppState.by = false;
		if (global::AppState.bx != null)
		{
			global::AppState.bx.bra = false;
			// While kt or bx.p is alive, only bx.a(DisplayConfig.es) runs; the brc scan, g() and n
			// wait for a later call.
			if (global::AppState.kt != null && global::AppState.kt.IsAlive)
			{
				global::AppState.bx.a(global::DisplayConfig.es);
			}
			else
			{
				if (global::AppState.bx.p != null && global::AppState.bx.p.IsAlive)
				{
					global::AppState.bx.a(global::DisplayConfig.es);
				}
				else
				{
					// Nothing more happens when ScrollState.w is below 1.0 or ScrollState.aa is
					// negative; | evaluates both comparisons.
					if (!(global::ScrollState.w < 1.0 | global::ScrollState.aa < 0.0))
					{
						if (global::AppState.kt == null || !global::AppState.kt.IsAlive)
						{
							// bqy is cleared, then set again only if the scan reaches a cell whose
							// i is "" before any null cell. The scan goes column by column over
							// brc[row, column] and stops at the first null or empty cell.
							if (global::AppState.bx.bqy)
							{
								if (global::AppState.bx.brc == null)
								{
									global::AppState.bx.bqy = false;
								}
								else
								{
									global::AppState.bx.bqy = false;
									bool done = false;
									for (int lastColumn = global::StringUtil.bm(global::AppState.bx.brc, 2), column = 0; column <= lastColumn; column++)
									{
										for (int lastRow = global::StringUtil.bl(global::AppState.bx.brc), row = 0; row <= lastRow; row++)
										{
											if (global::AppState.bx.brc[row, column] == null)
											{
												done = true;
												break;
											}
											if (global::StringCompare.a(global::AppState.bx.brc[row, column].i, "", false) == 0)
											{
												global::AppState.bx.bqy = true;
												done = true;
												break;
											}
										}
										if (done)
										{
											break;
										}
									}
								}
							}
							// If bqy is still set, g() is called and any exception it throws is
							// discarded; otherwise n is set. bx.a(DisplayConfig.es) follows on
							// both paths.
							if (global::AppState.bx.bqy)
							{
								try
								{
									global::AppState.bx.g();
								}
								catch (Exception)
								{
								}
							}
							else
							{
								global::AppState.bx.n = true;
							}
							global::AppState.bx.a(global::DisplayConfig.es);
						}
					}
				}
			}
		}
	}

	/// <summary>
	/// Returns 1 unless bx exists and AppState.pz is 2. The position oq + 1 - np is wrapped by
	/// repeatedly subtracting bx.dfo(), which gives 1 to dfo() for a positive position and a
	/// positive dfo(). With dfo() of 4, oq 9 and np 0, 10 becomes 6, then 2. A position of zero or
	/// less is returned unchanged.
	/// </summary>
	private int GetCurrentColumn()
	{
		int result;
		if (global::AppState.bx == null)
		{
			result = 1;
		}
		else
		{
			if (global::AppState.pz != 2)
			{
				result = 1;
			}
			else
			{
				int column = global::AppState.oq + 1 - global::AppState.np;
				checked
				{
					while (column > global::AppState.bx.dfo())
					{
						column -= global::AppState.bx.dfo();
					}
				}
				result = column;
			}
		}
		return result;
	}

	/// <summary>
	/// Counts how many subtractions of bx.dfo() the same position needs, plus 1, so it pairs with
	/// GetCurrentColumn: position 10 with dfo() of 4 is row 3, column 2. Returns 1 in the same
	/// cases GetCurrentColumn does.
	/// </summary>
	private int GetCurrentRow()
	{
		int result;
		if (global::AppState.bx == null)
		{
			result = 1;
		}
		else
		{
			if (global::AppState.pz != 2)
			{
				result = 1;
			}
			else
			{
				int row = 1;
				int position = global::AppState.oq + 1 - global::AppState.np;
				checked
				{
					while (position > global::AppState.bx.dfo())
					{
						position -= global::AppState.bx.dfo();
						row++;
					}
				}
				result = row;
			}
		}
		return result;
	}

	/// <summary>
	/// Calls DataBank.dji, in ascending order, with the index of each set flag in ChatState.ak from
	/// 0 up to StringUtil.bl of the array. Convert.ToInt16 throws OverflowException for an index
	/// above 32767.
	/// </summary>
	private void SendKeyStates()
	{
		checked
		{
			int key;
			int lastKey = global::StringUtil.bl(global::ChatState.ak);
			key = 0;
			while (true)
			{
				if (key > lastKey)
				{
					break;
				}
				if (global::ChatState.ak[key])
				{
					global::DataBank.dji(Convert.ToInt16(key));
				}
				key++;
			}
		}
	}

	/// <summary>
	/// Returns false if StringUtil.bl of ChatState.aj is negative. It also returns false as soon as
	/// VolumeInfo.ay of any code has none of the top four bits set (mask 0xF0000000). Otherwise it
	/// returns true, including for an array that passes the bl test but has no elements.
	/// </summary>
	private bool AllDevicesReady()
	{
		bool result;
		if (global::StringUtil.bl(global::ChatState.aj) < 0)
		{
			result = false;
		}
		else
		{
			int[] keys = global::ChatState.aj;
			int index = 0;
			checked
			{
				while (true)
				{
					if (index >= keys.Length)
					{
						break;
					}
					if ((global::VolumeInfo.ay(keys[index]) & -268435456) == 0)
					{
						result = false;
						return result;
					}
					index++;
				}
			}
			result = true;
		}
		return result;
	}

	/// <summary>
	/// Runs 3 passes of 16 rounds, and each round scans codes 0 to 255 through VolumeInfo.ax. ed()
	/// is called for a code with a nonzero ax result, at most 15 times over the whole run. It is
	/// also called once after every scan and once after every pass, so it runs between 51 and 66
	/// times in all.
	/// </summary>
	private void RunRefreshLoop()
	{
		checked
		{
			int pass = 0;
			int refreshCount = 0;
			int key;
			int round;
			do
			{
				round = 0;
				do
				{
					key = 0;
					do
					{
						// The test appears twice, so one code can trigger two ed() calls. ax is
						// evaluated first in each test, so it runs 24,576 times whatever
						// refreshCount is.
						if ((global::VolumeInfo.ax(key) != 0 && refreshCount < 15))
						{
							ed();
							refreshCount++;
						}
						if ((global::VolumeInfo.ax(key) != 0 && refreshCount < 15))
						{
							ed();
							refreshCount++;
						}
						key++;
					}
					while (key <= 255);
					ed();
					round++;
				}
				while (round <= 15);
				ed();
				pass++;
			}
			while (pass <= 2);
		}
	}

	/// <summary>
	/// Reads pads when ChatState.z is set and always reads named keys. Each held direction is
	/// applied through VolumeInfo.q code 1 by step. Codes 3 and 5, or 9 and 17, are sent only when
	/// e or f changes against ChatState.u. Directions repeat on every call while held, but buttons
	/// act once per change. Always returns false; an exception stops the work and leaves
	/// ChatState.u as it was.
	/// </summary>
	private bool ApplyKeyboardInput(int step)
	{
		bool result = false;

		global::InputConfig.InputState state = default;
		try
		{
			if (global::ChatState.z)
			{
				int lastPad = global::StringUtil.bl(GamepadBridge.brw);
				checked
				{
					// AppState.hb is a shared static used as the pad index; it ends one past
					// lastPad.
					global::AppState.hb = 0;
					while (global::AppState.hb <= lastPad)
					{
						if (GamepadBridge.a(global::AppState.hb, false))
						{
							bool[] buttons = global::InputState.bru;
							// An axis counts only beyond ±500. brs.c below -500 sets a and above
							// 500 sets c, and brs.d sets bso and b the same way. All pads read are
							// merged into one state.
							if (global::InputState.brs.c < -500)
							{
								state.a = true;
							}
							if (global::InputState.brs.c > 500)
							{
								state.c = true;
							}
							if (global::InputState.brs.d < -500)
							{
								state.bso = true;
							}
							if (global::InputState.brs.d > 500)
							{
								state.b = true;
							}
							if (buttons[0])
							{
								state.e = true;
							}
							if (buttons[1])
							{
								state.f = true;
							}
						}
						global::AppState.hb++;
					}
				}
			}
			// Key names are read after GamepadMouse.b(false). Any of the listed names sets its
			// flag, on top of any pad input.
			GamepadMouse.b(false);
			if (GamepadMouse.c("LEFT") || GamepadMouse.c("leftarrow") || GamepadMouse.c("numpad4"))
			{
				state.a = true;
			}
			if (GamepadMouse.c("RIGHT") || GamepadMouse.c("rightarrow") || GamepadMouse.c("numpad6"))
			{
				state.c = true;
			}
			if (GamepadMouse.c("UP") || GamepadMouse.c("uparrow") || GamepadMouse.c("numpad8"))
			{
				state.bso = true;
			}
			if (GamepadMouse.c("DOWN") || GamepadMouse.c("downarrow") || GamepadMouse.c("numpad2"))
			{
				state.b = true;
			}
			if (GamepadMouse.c("leftcontrol") || GamepadMouse.c("d7"))
			{
				state.e = true;
			}
			if (GamepadMouse.c("leftalt") || GamepadMouse.c("l") || GamepadMouse.c("h"))
			{
				state.f = true;
			}
			// b and bso move along q's third argument, c and a along its second. When opposite
			// directions are held together, both calls are made.
			if (state.b)
			{
				global::VolumeInfo.q(1, 0, step, 0, 0);
			}
			if (state.bso)
			{
				global::VolumeInfo.q(1, 0, -step, 0, 0);
			}
			if (state.c)
			{
				global::VolumeInfo.q(1, step, 0, 0, 0);
			}
			if (state.a)
			{
				global::VolumeInfo.q(1, -step, 0, 0, 0);
			}
			if (state.e)
			{
				if (!global::ChatState.u.e)
				{
					global::VolumeInfo.q(3, 0, 0, 0, 0);
				}
			}
			else if (global::ChatState.u.e)
			{
				global::VolumeInfo.q(5, 0, 0, 0, 0);
			}
			if (state.f)
			{
				if (!global::ChatState.u.f)
				{
					global::VolumeInfo.q(9, 0, 0, 0, 0);
				}
			}
			else if (global::ChatState.u.f)
			{
				global::VolumeInfo.q(17, 0, 0, 0, 0);
			}
			global::ChatState.u = state;
		}
		catch (Exception)
		{
		}
		return result;
	}

	/// <summary>
	/// Always returns false, and does nothing, not even updating ChatState.u, when neither
	/// ChatState.z nor bsk.h is set. Pads are read only when z and bsk.g are both set. With bsk.h
	/// set, named keys are added and directions move through VolumeInfo.q by bsk.i. Without bsk.h,
	/// directions, e and f become KeySender presses and releases for codes in bsk.f. An exception
	/// skips the rest and leaves ChatState.u unchanged.
	/// </summary>
	private bool ApplyControllerInput()
	{
		bool result = false;

		global::InputConfig.InputState state = default;
		try
		{
			if (!global::ChatState.z & !global::InputConfig.bsk.h)
			{
				result = false;
			}
			else
			{
				if (global::ChatState.z & global::InputConfig.bsk.g)
				{
					bool anyInput = false;
					int lastPad = global::StringUtil.bl(GamepadBridge.brw);
					checked
					{
						global::AppState.hb = 0;
						while (global::AppState.hb <= lastPad)
						{
							if (GamepadBridge.a(global::AppState.hb, false))
							{
								bool[] buttons = global::InputState.brs.a;
								// Pads with brw[hb].g set have their axes swapped: brs.c sets b
								// and bso and brs.d sets a and c, instead of the usual a/c and
								// bso/b.
								if (GamepadBridge.brw[global::AppState.hb].g)
								{
									if (global::InputState.brs.c < -500)
									{
										state.b = true;
										anyInput = true;
									}
									if (global::InputState.brs.c > 500)
									{
										state.bso = true;
										anyInput = true;
									}
									if (global::InputState.brs.d < -500)
									{
										state.a = true;
										anyInput = true;
									}
									if (global::InputState.brs.d > 500)
									{
										state.c = true;
										anyInput = true;
									}
								}
								else
								{
									if (global::InputState.brs.c < -500)
									{
										state.a = true;
										anyInput = true;
									}
									if (global::InputState.brs.c > 500)
									{
										state.c = true;
										anyInput = true;
									}
									if (global::InputState.brs.d < -500)
									{
										state.bso = true;
										anyInput = true;
									}
									if (global::InputState.brs.d > 500)
									{
										state.b = true;
										anyInput = true;
									}
								}
								if (buttons[0])
								{
									state.e = true;
									anyInput = true;
								}
								if (buttons[1])
								{
									state.f = true;
									anyInput = true;
								}
								if (buttons[2])
								{
									state.g = true;
									anyInput = true;
								}
								if (buttons[3])
								{
									state.h = true;
									anyInput = true;
								}
								if (buttons[4])
								{
									state.i = true;
									anyInput = true;
								}
								if (buttons[5])
								{
									state.j = true;
									anyInput = true;
								}
								// Buttons 0 to 5 are read without a check. Buttons 6 to 11 each
								// need StringUtil.bl(buttons) to be above their index minus one.
								if (global::StringUtil.bl(buttons) > 5 && buttons[6])
								{
									state.k = true;
									anyInput = true;
								}
								if (global::StringUtil.bl(buttons) > 6 && buttons[7])
								{
									state.l = true;
									anyInput = true;
								}
								if (global::StringUtil.bl(buttons) > 7 && buttons[8])
								{
									state.m = true;
									anyInput = true;
								}
								if (global::StringUtil.bl(buttons) > 8 && buttons[9])
								{
									state.n = true;
									anyInput = true;
								}
								if (global::StringUtil.bl(buttons) > 9 && buttons[10])
								{
									state.o = true;
									anyInput = true;
								}
								if (global::StringUtil.bl(buttons) > 10 && buttons[11])
								{
									state.p = true;
									anyInput = true;
								}
							}
							global::AppState.hb++;
						}
					}
					// This fallback polls devices 0 to 3 only when no pad gave input. Any
					// exception sets bhc, which turns it off for every later call.
					if (!anyInput && !bhc)
					{
						try
						{
							checked
							{
								global::AppState.hb = 0;
								do
								{
									global::InputState.brt = global::DeviceSource.a((global::DeviceId)global::AppState.hb);
									if (global::InputState.brt.dfe())
									{
										// Each reading counts as pressed when it casts to 0. dfg()
										// gives the four directions and dff() the buttons for e to
										// n.
										if ((int)global::InputState.brt.dfg().c() == 0)
										{
											state.a = true;
											anyInput = true;
										}
										if ((int)global::InputState.brt.dfg().d() == 0)
										{
											state.c = true;
											anyInput = true;
										}
										if ((int)global::InputState.brt.dfg().a() == 0)
										{
											state.bso = true;
											anyInput = true;
										}
										if ((int)global::InputState.brt.dfg().b() == 0)
										{
											state.b = true;
											anyInput = true;
										}
										if ((int)global::InputState.brt.dff().h() == 0)
										{
											state.e = true;
											anyInput = true;
										}
										if ((int)global::InputState.brt.dff().i() == 0)
										{
											state.f = true;
											anyInput = true;
										}
										if ((int)global::InputState.brt.dff().j() == 0)
										{
											state.g = true;
											anyInput = true;
										}
										if ((int)global::InputState.brt.dff().k() == 0)
										{
											state.h = true;
											anyInput = true;
										}
										if ((int)global::InputState.brt.dff().e() == 0)
										{
											state.i = true;
											anyInput = true;
										}
										if ((int)global::InputState.brt.dff().f() == 0)
										{
											state.j = true;
											anyInput = true;
										}
										if ((int)global::InputState.brt.dff().b() == 0)
										{
											state.k = true;
											anyInput = true;
										}
										if ((int)global::InputState.brt.dff().a() == 0)
										{
											state.l = true;
											anyInput = true;
										}
										if ((int)global::InputState.brt.dff().c() == 0)
										{
											state.m = true;
											anyInput = true;
										}
										if ((int)global::InputState.brt.dff().d() == 0)
										{
											state.n = true;
											anyInput = true;
										}
									}
									global::AppState.hb++;
								}
								while (global::AppState.hb <= 3);
							}
						}
						catch (Exception)
						{
							bhc = true;
						}
					}
				}
				// With bsk.h, named keys join the pad state, and directions move by bsk.i through
				// VolumeInfo.q code 1 on every call while held. Without bsk.h, no key names are
				// read at all.
				if (global::InputConfig.bsk.h)
				{
					GamepadMouse.b(false);
					if (GamepadMouse.c("LEFT") || GamepadMouse.c("leftarrow") || GamepadMouse.c("numpad4"))
					{
						state.a = true;
					}
					if (GamepadMouse.c("RIGHT") || GamepadMouse.c("rightarrow") || GamepadMouse.c("numpad6"))
					{
						state.c = true;
					}
					if (GamepadMouse.c("UP") || GamepadMouse.c("uparrow") || GamepadMouse.c("numpad8"))
					{
						state.bso = true;
					}
					if (GamepadMouse.c("DOWN") || GamepadMouse.c("downarrow") || GamepadMouse.c("numpad2"))
					{
						state.b = true;
					}
					if (GamepadMouse.c("leftcontrol") || GamepadMouse.c("d7"))
					{
						state.e = true;
					}
					if (GamepadMouse.c("leftalt") || GamepadMouse.c("l") || GamepadMouse.c("h"))
					{
						state.f = true;
					}
					if (state.b)
					{
						global::VolumeInfo.q(1, 0, global::InputConfig.bsk.i, 0, 0);
					}
					if (state.bso)
					{
						global::VolumeInfo.q(1, 0, -global::InputConfig.bsk.i, 0, 0);
					}
					if (state.c)
					{
						global::VolumeInfo.q(1, global::InputConfig.bsk.i, 0, 0, 0);
					}
					if (state.a)
					{
						global::VolumeInfo.q(1, -global::InputConfig.bsk.i, 0, 0, 0);
					}
				}
				else
				{
					// Direction codes come from bsk.f: a uses f.a, c uses f.bsn, b uses f.b and
					// bso uses f.d, each only when above 0. KeySender.a gets (1, code, false,
					// false) on the press edge and (1, code, true) on the release edge, judged
					// against ChatState.u.
					if (global::InputConfig.bsk.f.a > 0)
					{
						if (state.a)
						{
							if (!global::ChatState.u.a)
							{
								global::KeySender.a(1, (byte)global::InputConfig.bsk.f.a, false, false);
							}
						}
						else if (global::ChatState.u.a)
						{
							global::KeySender.a(1, (byte)global::InputConfig.bsk.f.a, true);
						}
					}
					if (global::InputConfig.bsk.f.bsn > 0)
					{
						if (state.c)
						{
							if (!global::ChatState.u.c)
							{
								global::KeySender.a(1, (byte)global::InputConfig.bsk.f.bsn, false, false);
							}
						}
						else if (global::ChatState.u.c)
						{
							global::KeySender.a(1, (byte)global::InputConfig.bsk.f.bsn, true);
						}
					}
					if (global::InputConfig.bsk.f.b > 0)
					{
						if (state.b)
						{
							if (!global::ChatState.u.b)
							{
								global::KeySender.a(1, (byte)global::InputConfig.bsk.f.b, false, false);
							}
						}
						else if (global::ChatState.u.b)
						{
							global::KeySender.a(1, (byte)global::InputConfig.bsk.f.b, true);
						}
					}
					if (global::InputConfig.bsk.f.d > 0)
					{
						if (state.bso)
						{
							if (!global::ChatState.u.bso)
							{
								global::KeySender.a(1, (byte)global::InputConfig.bsk.f.d, false, false);
							}
						}
						else if (global::ChatState.u.bso)
						{
							global::KeySender.a(1, (byte)global::InputConfig.bsk.f.d, true);
						}
					}
				}
				// e and f go to KeySender codes bsk.f.e and bsk.f.f when bsk.h is off. When bsk.h
				// is on they go to VolumeInfo.q codes 3/5 and 9/17, the same codes
				// ApplyKeyboardInput uses.
				if (!global::InputConfig.bsk.h)
				{
					if (global::InputConfig.bsk.f.e > 0)
					{
						if (state.e)
						{
							if (!global::ChatState.u.e)
							{
								global::KeySender.a(1, (byte)global::InputConfig.bsk.f.e, false, false);
							}
						}
						else if (global::ChatState.u.e)
						{
							global::KeySender.a(1, (byte)global::InputConfig.bsk.f.e, true);
						}
					}
					if (global::InputConfig.bsk.f.f > 0)
					{
						if (state.f)
						{
							if (!global::ChatState.u.f)
							{
								global::KeySender.a(1, (byte)global::InputConfig.bsk.f.f, false, false);
							}
						}
						else if (global::ChatState.u.f)
						{
							global::KeySender.a(1, (byte)global::InputConfig.bsk.f.f, true);
						}
					}
				}
				else
				{
					if (state.e)
					{
						if (!global::ChatState.u.e)
						{
							global::VolumeInfo.q(3, 0, 0, 0, 0);
						}
					}
					else if (global::ChatState.u.e)
					{
						global::VolumeInfo.q(5, 0, 0, 0, 0);
					}
					if (state.f)
					{
						if (!global::ChatState.u.f)
						{
							global::VolumeInfo.q(9, 0, 0, 0, 0);
						}
					}
					else if (global::ChatState.u.f)
					{
						global::VolumeInfo.q(17, 0, 0, 0, 0);
					}
				}
				// Only pad reading can set g to p, so their key events are sent under the same z
				// and bsk.g test.
				if (global::ChatState.z & global::InputConfig.bsk.g)
				{
					if (global::InputConfig.bsk.f.g > 0)
					{
						if (state.g)
						{
							if (!global::ChatState.u.g)
							{
								global::KeySender.a(1, (byte)global::InputConfig.bsk.f.g, false, false);
							}
						}
						else if (global::ChatState.u.g)
						{
							global::KeySender.a(1, (byte)global::InputConfig.bsk.f.g, true);
						}
					}
					if (global::InputConfig.bsk.f.h > 0)
					{
						if (state.h)
						{
							if (!global::ChatState.u.h)
							{
								global::KeySender.a(1, (byte)global::InputConfig.bsk.f.h, false, false);
							}
						}
						else if (global::ChatState.u.h)
						{
							global::KeySender.a(1, (byte)global::InputConfig.bsk.f.h, true);
						}
					}
					if (global::InputConfig.bsk.f.i > 0)
					{
						if (state.i)
						{
							if (!global::ChatState.u.i)
							{
								global::KeySender.a(1, (byte)global::InputConfig.bsk.f.i, false, false);
							}
						}
						else if (global::ChatState.u.i)
						{
							global::KeySender.a(1, (byte)global::InputConfig.bsk.f.i, true);
						}
					}
					if (global::InputConfig.bsk.f.j > 0)
					{
						if (state.j)
						{
							if (!global::ChatState.u.j)
							{
								global::KeySender.a(1, (byte)global::InputConfig.bsk.f.j, false, false);
							}
						}
						else if (global::ChatState.u.j)
						{
							global::KeySender.a(1, (byte)global::InputConfig.bsk.f.j, true);
						}
					}
					if (global::InputConfig.bsk.f.k > 0)
					{
						if (state.k)
						{
							if (!global::ChatState.u.k)
							{
								global::KeySender.a(1, (byte)global::InputConfig.bsk.f.k, false, false);
							}
						}
						else if (global::ChatState.u.k)
						{
							global::KeySender.a(1, (byte)global::InputConfig.bsk.f.k, true);
						}
					}
					if (global::InputConfig.bsk.f.l > 0)
					{
						if (state.l)
						{
							if (!global::ChatState.u.l)
							{
								global::KeySender.a(1, (byte)global::InputConfig.bsk.f.l, false, false);
							}
						}
						else if (global::ChatState.u.l)
						{
							global::KeySender.a(1, (byte)global::InputConfig.bsk.f.l, true);
						}
					}
					if (global::InputConfig.bsk.f.m > 0)
					{
						if (state.m)
						{
							if (!global::ChatState.u.m)
							{
								global::KeySender.a(1, (byte)global::InputConfig.bsk.f.m, false, false);
							}
						}
						else if (global::ChatState.u.m)
						{
							global::KeySender.a(1, (byte)global::InputConfig.bsk.f.m, true);
						}
					}
					if (global::InputConfig.bsk.f.n > 0)
					{
						if (state.n)
						{
							if (!global::ChatState.u.n)
							{
								global::KeySender.a(1, (byte)global::InputConfig.bsk.f.n, false, false);
							}
						}
						else if (global::ChatState.u.n)
						{
							global::KeySender.a(1, (byte)global::InputConfig.bsk.f.n, true);
						}
					}
					if (global::InputConfig.bsk.f.o > 0)
					{
						if (state.o)
						{
							if (!global::ChatState.u.o)
							{
								global::KeySender.a(1, (byte)global::InputConfig.bsk.f.o, false, false);
							}
						}
						else if (global::ChatState.u.o)
						{
							global::KeySender.a(1, (byte)global::InputConfig.bsk.f.o, true);
						}
					}
					if (global::InputConfig.bsk.f.p > 0)
					{
						if (state.p)
						{
							if (!global::ChatState.u.p)
							{
								global::KeySender.a(1, (byte)global::InputConfig.bsk.f.p, false, false);
							}
						}
						else if (global::ChatState.u.p)
						{
							global::KeySender.a(1, (byte)global::InputConfig.bsk.f.p, true);
						}
					}
				}
				// Saving the merged state is what makes the next call's edge tests work;
				// ReleaseHeldInputs reads it too.
				global::ChatState.u = state;
			}
		}
		catch (Exception)
		{
		}
		return result;
	}

	/// <summary>
	/// Sends a release for every flag still set in ChatState.u. The directions are released only
	/// when bsk.h is off and their code is set, as ApplyControllerInput presses them; e and f use
	/// VolumeInfo.q codes when bsk.h is set. ChatState.u is left as it is. Always returns false.
	/// </summary>
	private bool ReleaseHeldInputs()
	{
		try
		{
			if (global::ChatState.u.a && !global::InputConfig.bsk.h && global::InputConfig.bsk.f.a > 0)
			{
				global::KeySender.a(1, (byte)global::InputConfig.bsk.f.a, true);
			}
			if (global::ChatState.u.c && !global::InputConfig.bsk.h && global::InputConfig.bsk.f.bsn > 0)
			{
				global::KeySender.a(1, (byte)global::InputConfig.bsk.f.bsn, true);
			}
			if (global::ChatState.u.b && !global::InputConfig.bsk.h && global::InputConfig.bsk.f.b > 0)
			{
				global::KeySender.a(1, (byte)global::InputConfig.bsk.f.b, true);
			}
			if (global::ChatState.u.bso && !global::InputConfig.bsk.h && global::InputConfig.bsk.f.d > 0)
			{
				global::KeySender.a(1, (byte)global::InputConfig.bsk.f.d, true);
			}
			// e and f follow the same bsk.h switch as in ApplyControllerInput, so each release
			// takes the same path as its press.
			if (!global::InputConfig.bsk.h)
			{
				if (global::ChatState.u.e)
				{
					global::KeySender.a(1, (byte)global::InputConfig.bsk.f.e, true);
				}
				if (global::ChatState.u.f)
				{
					global::KeySender.a(1, (byte)global::InputConfig.bsk.f.f, true);
				}
			}
			else
			{
				if (global::ChatState.u.e)
				{
					global::VolumeInfo.q(5, 0, 0, 0, 0);
				}
				if (global::ChatState.u.f)
				{
					global::VolumeInfo.q(17, 0, 0, 0, 0);
				}
			}
			// g to p are released whatever bsk.h or ChatState.z now is.
			if (global::ChatState.u.g)
			{
				global::KeySender.a(1, (byte)global::InputConfig.bsk.f.g, true);
			}
			if (global::ChatState.u.h)
			{
				global::KeySender.a(1, (byte)global::InputConfig.bsk.f.h, true);
			}
			if (global::ChatState.u.i)
			{
				global::KeySender.a(1, (byte)global::InputConfig.bsk.f.i, true);
			}
			if (global::ChatState.u.j)
			{
				global::KeySender.a(1, (byte)global::InputConfig.bsk.f.j, true);
			}
			if (global::ChatState.u.k)
			{
				global::KeySender.a(1, (byte)global::InputConfig.bsk.f.k, true);
			}
			if (global::ChatState.u.l)
			{
				global::KeySender.a(1, (byte)global::InputConfig.bsk.f.l, true);
			}
			if (global::ChatState.u.m)
			{
				global::KeySender.a(1, (byte)global::InputConfig.bsk.f.m, true);
			}
			if (global::ChatState.u.n)
			{
				global::KeySender.a(1, (byte)global::InputConfig.bsk.f.n, true);
			}
			if (global::ChatState.u.o)
			{
				global::KeySender.a(1, (byte)global::InputConfig.bsk.f.o, true);
			}
			if (global::ChatState.u.p)
			{
				global::KeySender.a(1, (byte)global::InputConfig.bsk.f.p, true);
			}
		}
		catch (Exception)
		{
		}

		return false;
	}

	/// <summary>
	/// Reads ChatState.af as codes separated by "|"; "", "-1" and "0" mean no codes. Each part,
	/// with spaces and cdx removed, is parsed when StringUtil.az accepts it, and parse exceptions
	/// are skipped. Returns false at the first counted code whose VolumeInfo.ay value has none of
	/// the top four bits set, and false when no code counted. Otherwise it calls ed() once and
	/// returns true.
	/// </summary>
	private bool ApplyConfiguredKeys()
	{
		bool result;
		if (global::StringCompare.a(global::ChatState.af, "", false) == 0 || global::StringCompare.a(global::ChatState.af, "-1", false) == 0 || global::StringCompare.a(global::ChatState.af, "0", false) == 0)
		{
			result = false;
		}
		else
		{
			string[] parts = global::StringUtil.ax(global::ChatState.af, "|");
			bool anyValid = false;
			checked
			{
				for (int index = 0; index < parts.Length; index++)
				{
					string part = parts[index];
					part = global::StringUtil.@as(global::StringUtil.@as(part, " ", ""), global::StringUtil.cdx, "");
					if (global::StringCompare.a(part, "", false) != 0 && global::StringUtil.az(part))
					{
						try
						{
							int keyCode = int.Parse(part);
							// & evaluates both sides. Codes from 1 to 254 count and all others are
							// ignored, so "300|0" counts nothing and returns false.
							if (keyCode > 0 & keyCode < 255)
							{
								anyValid = true;
								if ((global::VolumeInfo.ay(keyCode) & -268435456) == 0)
								{
									return false;
								}
							}
						}
						catch (Exception)
						{
						}
					}
				}
				if (!anyValid)
				{
					result = false;
				}
				else
				{
					ed();
					result = true;
				}
			}
		}
		return result;
	}
}

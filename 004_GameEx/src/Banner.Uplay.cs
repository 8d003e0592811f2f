/*
 * Turns a launcher's loaded game list into the game table, map file and filter state of one slot
 * in EmulatorRegistry.Emulators. ImportUplayGames, ImportGogGames and ImportEpicGames each do
 * nothing unless their Load method returns true, and then share the same steps: rebuild the slot's
 * exclusion list from its ExcludedFilesWithNames setting, filter the records into "key ||-||title"
 * lines, sort them, and, unless a temp EMU_<n>.dbcur file exists, rebuild Games and a
 * gameex_<platform>.map file. Platform serves as a scratch value during the run and ends each
 * successful run as "[PC] Microsoft Windows". ImportUplayGames also keeps per-game data in
 * DATA\Uplaydata.ini, copies artwork out of the launcher's asset cache, writes an
 * EMU_<n>.dbcacheini file and starts a background media thread once.
 */
using global::System;
using global::System.IO;
using global::System.Threading;
using global::System.Windows.Forms;

public partial class MainForm : Form
{
	/// <summary>
	/// The index selects the emulator slot that receives the games, and the same index names its
	/// settings section "Emulator_&lt;index&gt;".
	/// </summary>
	private void ImportUplayGames(int index)
	{
		if (this.LoadUplayGames())
		{
			int emu = index;
			string section = "Emulator_" + emu.ToString();
			// ExcludedNames is cleared first, so that running the import again rebuilds the list
			// instead of appending to it.
			EmulatorRegistry.Emulators[emu].ExcludedNames = "";
			// Entries in ExcludedFilesWithNames are separated by ";", and only the part before
			// "|-|" is kept, so "abc|-|Abc Game;xyz|-|Xyz" gives ExcludedNames "abc;xyz".
			string[] excludedEntries = StringUtil.Split(IniReader.Read(section, "ExcludedFilesWithNames", ""), ";");
			EmulatorRegistry.Emulators[emu].ExcludedFilesWithNames = IniReader.Read(section, "ExcludedFilesWithNames", "");
			EmulatorRegistry.Emulators[emu].ExcludedFiles = IniReader.Read(section, "ExcludedFiles", "");
			string[] items = excludedEntries;
			for (int i = 0; i < items.Length; i = checked(i + 1))
			{
				string[] parts = StringUtil.Split(items[i], "|-|");
				// Empty first parts, such as the one after a trailing ";", are skipped so the list
				// never holds an empty name.
				if (!(StringCompare.Compare(parts[0], "", false) == 0))
				{
					if (StringCompare.Compare(EmulatorRegistry.Emulators[emu].ExcludedNames, "", false) != 0)
					{
						EmulatorRegistry.Emulators[emu].ExcludedNames = EmulatorRegistry.Emulators[emu].ExcludedNames + ";";
					}
					EmulatorRegistry.Emulators[emu].ExcludedNames = EmulatorRegistry.Emulators[emu].ExcludedNames + parts[0];
				}
			}
			// The pattern list is rebuilt from ExcludedNames, and only entries containing "*" or
			// "?" become patterns; plain names stay for the exact lookup below.
			EmulatorRegistry.Emulators[emu].ExcludedPatterns = new string[0];
			items = StringUtil.Split(EmulatorRegistry.Emulators[emu].ExcludedNames, ";");
			for (int j = 0; j < items.Length; j = checked(j + 1))
			{
				string pattern = items[j];
				if (StringUtil.InStr(pattern, "*") > 0 | StringUtil.InStr(pattern, "?") > 0)
				{
					// Grows the array by one slot, and the next line fills that new last slot.
					EmulatorRegistry.Emulators[emu].ExcludedPatterns = (string[])ArrayResizer.Resize(EmulatorRegistry.Emulators[emu].ExcludedPatterns, new string[StringUtil.UBound(EmulatorRegistry.Emulators[emu].ExcludedPatterns) + 1 + 1]);
					// Lowercases the pattern to match the lowered keys, and turns each "[" into
					// "[[]" and each "]" into "[]]" so brackets match literally. Placeholders are
					// used so that the "]" added by the first replacement isn't rewritten by the
					// second: "a[1]*" becomes "a[[]1[]]*".
					EmulatorRegistry.Emulators[emu].ExcludedPatterns[StringUtil.UBound(EmulatorRegistry.Emulators[emu].ExcludedPatterns)] = StringUtil.Replace(StringUtil.Replace(StringUtil.Replace(StringUtil.Replace(StringUtil.LCase(pattern), "[", "{LSQ}[{RS}"), "]", "{LSQ}]{RS}"), "{LSQ}", "["), "{RS}", "]");
				}
			}
			// Wraps the list in ";" so a lookup for ";key;" matches only whole entries, the first
			// and last included: "abc;xyz" becomes ";abc;xyz;", and "ab" is then not found.
			if (StringUtil.Len(EmulatorRegistry.Emulators[emu].ExcludedNames) > 1)
			{
				if (StringCompare.Compare(StringUtil.Left(EmulatorRegistry.Emulators[emu].ExcludedNames, 1), ";", false) != 0)
				{
					EmulatorRegistry.Emulators[emu].ExcludedNames = ";" + EmulatorRegistry.Emulators[emu].ExcludedNames;
				}
				if (StringCompare.Compare(StringUtil.Right(EmulatorRegistry.Emulators[emu].ExcludedNames, 1), ";", false) != 0)
				{
					EmulatorRegistry.Emulators[emu].ExcludedNames += ";";
				}
			}
			// This value is temporary; Platform is set again before the map file is named and at
			// the end.
			EmulatorRegistry.Emulators[index].Platform = "Uplay";
			int count = 0;
			// Holds each game's name, exe and install path under a section named by its cleaned
			// key; sections that already have a GameName are left as they are.
			IniFile uplayData = new IniFile(AppState.AppPath + "\\DATA\\Uplaydata.ini");
			string snapPath = AppState.AppPath + "\\MEDIA\\UPLAY\\Snap";
			string boxPath = AppState.AppPath + "\\MEDIA\\UPLAY\\Box";
			// "cache\\assets" is appended directly to the InstallDir value read from the
			// local-machine registry, with no separator added.
			string assetsPath = AppState.RegistryStore.GetValue(RegistryKeys.RegistryHives.LocalMachine, "Software\\UBISOFT\\Launcher", "InstallDir", "").ToString() + "cache\\assets";
			MainForm.UplayEntry entry;
			string key;
			string file;
			foreach (object obj in this.uplayGames)
			{
				// A null element becomes a default UplayEntry rather than being skipped.
				if (obj == null)
				{
					entry = default(MainForm.UplayEntry);
				}
				else
				{
					entry = (MainForm.UplayEntry)obj;
				}
				// The key serves as the ini section, the base name of copied artwork files and,
				// later, the rom name.
				key = FileUtil.SafeName(ConfigParser.CleanTitle(entry.Name));
				// Only games with no stored GameName get artwork copied and values written, so
				// later runs leave known games untouched.
				if (StringCompare.Compare(uplayData.GetValue(key, "GameName"), "", false) == 0)
				{
					if (StringCompare.Compare(entry.SnapImage, "", false) != 0)
					{
						file = assetsPath + "\\" + entry.SnapImage;
						// FileUtil.Exists takes the path by ref, so file is reused, first for the
						// cached source and then for the target.
						if (FileUtil.Exists(ref file))
						{
							file = snapPath + "\\" + key + Path.GetExtension(entry.SnapImage);
							if (!FileUtil.Exists(ref file))
							{
								// Copies only when the cached image exists and no target exists,
								// keeping the image's extension under the key name; the overwrite
								// flag does not come into play because of that check.
								File.Copy(assetsPath + "\\" + entry.SnapImage, snapPath + "\\" + key + Path.GetExtension(entry.SnapImage), true);
							}
						}
					}
					if (StringCompare.Compare(entry.BoxImage, "", false) != 0)
					{
						file = assetsPath + "\\" + entry.BoxImage;
						if (FileUtil.Exists(ref file))
						{
							file = boxPath + "\\" + key + Path.GetExtension(entry.BoxImage);
							if (!FileUtil.Exists(ref file))
							{
								File.Copy(assetsPath + "\\" + entry.BoxImage, boxPath + "\\" + key + Path.GetExtension(entry.BoxImage), true);
							}
						}
					}
					uplayData.WriteValue(key, "GameName", entry.Name);
					uplayData.WriteValue(key, "exe", entry.Exe);
					uplayData.WriteValue(key, "path", entry.InstallPath);
				}
			}
			// Written out once, after every new game has been added.
			uplayData.Save();
			string[] lines = new string[0];
			// The second pass reads the name back from uplayData, so a game whose stored GameName
			// is empty is left out.
			foreach (object obj2 in this.uplayGames)
			{
				if (obj2 == null)
				{
					entry = default(MainForm.UplayEntry);
				}
				else
				{
					entry = (MainForm.UplayEntry)obj2;
				}
				string gameKey = FileUtil.SafeName(ConfigParser.CleanTitle(entry.Name));
				string gameName = uplayData.ReadValue(gameKey, "GameName", "");
				if (StringCompare.Compare(gameName, "", false) != 0)
				{
					bool excluded = false;
					// Exact, case-insensitive match against the ";"-wrapped list.
					if (StringUtil.InStr(StringUtil.LCase(EmulatorRegistry.Emulators[index].ExcludedNames), ";" + StringUtil.LCase(gameKey) + ";") > 0)
					{
						excluded = true;
					}
					else
					{
						// Otherwise each wildcard pattern is tried against the lowered key, and
						// the first match excludes the game.
						string lowerKey = StringUtil.LCase(gameKey);
						string[] patterns = EmulatorRegistry.Emulators[index].ExcludedPatterns;
						for (int k = 0; k < patterns.Length; k = checked(k + 1))
						{
							string mask = patterns[k];
							if (StringUtil.Like(lowerKey, mask))
							{
								excluded = true;
								break;
							}
						}
					}
					if (!excluded)
					{
						count++;
						lines = (string[])ArrayResizer.Resize(lines, new string[StringUtil.UBound(lines) + 1 + 1]);
						// The line starts with the key, so the later sort orders games by key, not
						// by name; the space before the separator is removed by the Trim that
						// follows the split.
						lines[StringUtil.UBound(lines)] = gameKey + " ||-||" + gameName;
					}
				}
			}
			// When the temp EMU_<n>.dbcur file exists, Games, the map file and the filters keep
			// their current state, and only Platform is reset below.
			if (!Logger.FileExists(FileUtil.TempPath() + "EMU_" + emu.ToString() + ".dbcur"))
			{
				// Slot 0 is left unused and games fill slots 1 to count, so three kept games give
				// an array of length 4.
				EmulatorRegistry.Emulators[emu].Games = new EmulatorRegistry.CachedEntry[count + 1];
				int added = 0;
				// This value names the map file; it contains no dot, so
				// GetFileNameWithoutExtension returns it unchanged, giving DATA\gameex_[PC]
				// Uplay.map.
				EmulatorRegistry.Emulators[emu].Platform = "[PC] Uplay";
				StreamWriter mapWriter = Logger.CreateWriter(AppState.AppPath + "\\DATA\\gameex_" + Path.GetFileNameWithoutExtension(EmulatorRegistry.Emulators[emu].Platform) + ".map");
				EmulatorRegistry.Emulators[emu].MapFile = AppState.AppPath + "\\DATA\\gameex_" + Path.GetFileNameWithoutExtension(EmulatorRegistry.Emulators[emu].Platform) + ".map";
				EmulatorRegistry.Emulators[emu].UseMapFile = true;
				// Writes an [Item_n] section for each game, numbered the same as the Games slots.
				StreamWriter cacheWriter = Logger.CreateWriter(AppState.AppPath + "\\DATA\\" + "EMU_" + emu.ToString() + ".dbcacheini");
				// Copies the slot's list mode into shared AppState.
				AppState.ListMode = EmulatorRegistry.Emulators[emu].ListMode;
				int last = StringUtil.UBound(lines);
				for (int l = 0; l <= last; l++)
				{
					lines[l] = StringUtil.Trim(lines[l]);
				}
				// Uses the default string comparer, which compares by culture; trimming first
				// keeps leading spaces from changing the order.
				Array.Sort<string>(lines);
				foreach (string line in lines)
				{
					// Index 0 is the key and index 1 the stored game name.
					string romName = StringUtil.Trim(StringUtil.Split(line, "||-||")[0]);
					string title = StringUtil.Trim(StringUtil.Split(line, "||-||")[1]);
					added++;
					EmulatorRegistry.Emulators[emu].Games[added].RomName = romName;
					EmulatorRegistry.Emulators[emu].Games[added].Name = title;
					EmulatorRegistry.Emulators[emu].Games[added].Notes = "";
					// Looks up a description under "ContentID_<key>" and yields an empty string
					// when that section is missing.
					string description = uplayData.ReadValue("ContentID_" + romName, "description", "");
					description = StringUtil.Trim(description);
					cacheWriter.WriteLine("[Item_" + added.ToString() + "]");
					cacheWriter.WriteLine("Description=" + description);
					cacheWriter.WriteLine("RomNameWOExt=" + romName);
					cacheWriter.WriteLine("RomName=" + romName);
					cacheWriter.WriteLine("Name=" + EmulatorRegistry.Emulators[emu].Games[added].Name);
					EmulatorRegistry.Emulators[emu].Games[added].Description = description;
					// Double quotes in the name become single quotes so the quoted field stays
					// whole: a name written with quotes around X, as "The "X" Game", is stored as
					// "The 'X' Game".
					mapWriter.WriteLine(romName + " \"" + StringUtil.Trim(StringUtil.Replace(EmulatorRegistry.Emulators[emu].Games[added].Name, "\"", "'")) + "\"");
				}
				// Every sorted line is added, so added equals count and the array keeps length
				// count+1.
				EmulatorRegistry.Emulators[emu].Games = (EmulatorRegistry.CachedEntry[])ArrayResizer.Resize(EmulatorRegistry.Emulators[emu].Games, new EmulatorRegistry.CachedEntry[added + 1]);
				// Both writers are flushed, closed and released before the filters are cleared.
				mapWriter.Flush();
				mapWriter.Close();
				ResourceDisposer.Release(ref mapWriter);
				cacheWriter.Flush();
				cacheWriter.Close();
				ResourceDisposer.Release(ref cacheWriter);
				// All five filter lists are emptied for the new game table.
				EmulatorRegistry.Emulators[emu].GenreFilter = new string[0];
				EmulatorRegistry.Emulators[emu].YearFilter = new string[0];
				EmulatorRegistry.Emulators[emu].PublisherFilter = new string[0];
				EmulatorRegistry.Emulators[emu].DeveloperFilter = new string[0];
				EmulatorRegistry.Emulators[emu].RatingFilter = new string[0];
			}
			// Runs whether or not the table was rebuilt.
			EmulatorRegistry.Emulators[emu].Platform = "[PC] Microsoft Windows";
			// The media thread is created only while the field is null, so it starts once per
			// form; it runs as a background thread at lowest priority and does not keep the
			// process alive.
			if (this.uplayMediaThread == null)
			{
				this.uplayMediaThread = new Thread(new ThreadStart(this.FetchUplayMedia));
				this.uplayMediaThread.Priority = ThreadPriority.Lowest;
				this.uplayMediaThread.IsBackground = true;
				this.uplayMediaThread.Start();
			}
		}
	}

	/// <summary>
	/// Follows the same exclusion steps as ImportUplayGames; it copies no artwork, writes no cache
	/// file and starts no thread.
	/// </summary>
	private void ImportGogGames(int index)
	{
		if (this.LoadGogGames())
		{
			int emu = index;
			string section = "Emulator_" + emu.ToString();
			EmulatorRegistry.Emulators[emu].ExcludedNames = "";
			string[] excludedEntries = StringUtil.Split(IniReader.Read(section, "ExcludedFilesWithNames", ""), ";");
			EmulatorRegistry.Emulators[emu].ExcludedFilesWithNames = IniReader.Read(section, "ExcludedFilesWithNames", "");
			EmulatorRegistry.Emulators[emu].ExcludedFiles = IniReader.Read(section, "ExcludedFiles", "");
			string[] items = excludedEntries;
			for (int i = 0; i < items.Length; i = checked(i + 1))
			{
				string[] parts = StringUtil.Split(items[i], "|-|");
				if (!(StringCompare.Compare(parts[0], "", false) == 0))
				{
					if (StringCompare.Compare(EmulatorRegistry.Emulators[emu].ExcludedNames, "", false) != 0)
					{
						EmulatorRegistry.Emulators[emu].ExcludedNames = EmulatorRegistry.Emulators[emu].ExcludedNames + ";";
					}
					EmulatorRegistry.Emulators[emu].ExcludedNames = EmulatorRegistry.Emulators[emu].ExcludedNames + parts[0];
				}
			}
			EmulatorRegistry.Emulators[emu].ExcludedPatterns = new string[0];
			items = StringUtil.Split(EmulatorRegistry.Emulators[emu].ExcludedNames, ";");
			for (int j = 0; j < items.Length; j = checked(j + 1))
			{
				string pattern = items[j];
				if (StringUtil.InStr(pattern, "*") > 0 | StringUtil.InStr(pattern, "?") > 0)
				{
					EmulatorRegistry.Emulators[emu].ExcludedPatterns = (string[])ArrayResizer.Resize(EmulatorRegistry.Emulators[emu].ExcludedPatterns, new string[StringUtil.UBound(EmulatorRegistry.Emulators[emu].ExcludedPatterns) + 1 + 1]);
					EmulatorRegistry.Emulators[emu].ExcludedPatterns[StringUtil.UBound(EmulatorRegistry.Emulators[emu].ExcludedPatterns)] = StringUtil.Replace(StringUtil.Replace(StringUtil.Replace(StringUtil.Replace(StringUtil.LCase(pattern), "[", "{LSQ}[{RS}"), "]", "{LSQ}]{RS}"), "{LSQ}", "["), "{RS}", "]");
				}
			}
			if (StringUtil.Len(EmulatorRegistry.Emulators[emu].ExcludedNames) > 1)
			{
				if (StringCompare.Compare(StringUtil.Left(EmulatorRegistry.Emulators[emu].ExcludedNames, 1), ";", false) != 0)
				{
					EmulatorRegistry.Emulators[emu].ExcludedNames = ";" + EmulatorRegistry.Emulators[emu].ExcludedNames;
				}
				if (StringCompare.Compare(StringUtil.Right(EmulatorRegistry.Emulators[emu].ExcludedNames, 1), ";", false) != 0)
				{
					EmulatorRegistry.Emulators[emu].ExcludedNames += ";";
				}
			}
			EmulatorRegistry.Emulators[index].Platform = "GOG";
			int count = 0;
			// The GOGdata.ini object is created and then discarded, and nothing is read from it.
			_ = new IniFile(AppState.AppPath + "\\DATA\\GOGdata.ini");
			string[] lines = new string[0];
			MainForm.GogGameRecord record;
			string key;
			string title;
			foreach (object obj in this.gogGames)
			{
				if (obj == null)
				{
					// A null element becomes a default GogGameRecord.
					record = default(MainForm.GogGameRecord);
				}
				else
				{
					record = (MainForm.GogGameRecord)obj;
				}
				// Exclusion and sorting use GameId, while the title becomes both rom name and
				// display name below.
				key = record.GameId;
				title = record.Title;
				// Records with an empty title are skipped.
				if (StringCompare.Compare(title, "", false) != 0)
				{
					bool excluded = false;
					if (StringUtil.InStr(StringUtil.LCase(EmulatorRegistry.Emulators[index].ExcludedNames), ";" + StringUtil.LCase(key) + ";") > 0)
					{
						excluded = true;
					}
					else
					{
						string lowerKey = StringUtil.LCase(key);
						string[] patterns = EmulatorRegistry.Emulators[index].ExcludedPatterns;
						for (int k = 0; k < patterns.Length; k = checked(k + 1))
						{
							string mask = patterns[k];
							if (StringUtil.Like(lowerKey, mask))
							{
								excluded = true;
								break;
							}
						}
					}
					if (!excluded)
					{
						count++;
						lines = (string[])ArrayResizer.Resize(lines, new string[StringUtil.UBound(lines) + 1 + 1]);
						lines[StringUtil.UBound(lines)] = key + " ||-||" + title;
					}
				}
			}
			if (!Logger.FileExists(FileUtil.TempPath() + "EMU_" + emu.ToString() + ".dbcur"))
			{
				EmulatorRegistry.Emulators[emu].Games = new EmulatorRegistry.CachedEntry[count + 1];
				int added = 0;
				// Gives DATA\gameex_[PC] GOG.map as the map path.
				EmulatorRegistry.Emulators[emu].Platform = "[PC] GOG";
				StreamWriter mapWriter = Logger.CreateWriter(AppState.AppPath + "\\DATA\\gameex_" + Path.GetFileNameWithoutExtension(EmulatorRegistry.Emulators[emu].Platform) + ".map");
				EmulatorRegistry.Emulators[emu].MapFile = AppState.AppPath + "\\DATA\\gameex_" + Path.GetFileNameWithoutExtension(EmulatorRegistry.Emulators[emu].Platform) + ".map";
				EmulatorRegistry.Emulators[emu].UseMapFile = true;
				AppState.ListMode = EmulatorRegistry.Emulators[emu].ListMode;
				int last = StringUtil.UBound(lines);
				for (int l = 0; l <= last; l++)
				{
					lines[l] = StringUtil.Trim(lines[l]);
				}
				Array.Sort<string>(lines);
				foreach (string line in lines)
				{
					// The GameId part is discarded, so RomName and Name both hold the title and
					// Description stays empty.
					_ = StringUtil.Trim(StringUtil.Split(line, "||-||")[0]);
					string gameTitle = StringUtil.Trim(StringUtil.Split(line, "||-||")[1]);
					added++;
					EmulatorRegistry.Emulators[emu].Games[added].RomName = gameTitle;
					EmulatorRegistry.Emulators[emu].Games[added].Name = gameTitle;
					EmulatorRegistry.Emulators[emu].Games[added].Notes = "";
					EmulatorRegistry.Emulators[emu].Games[added].Description = "";
					mapWriter.WriteLine(gameTitle + " \"" + StringUtil.Trim(StringUtil.Replace(EmulatorRegistry.Emulators[emu].Games[added].Name, "\"", "'")) + "\"");
				}
				// Trims the array to added+1; added again equals count.
				EmulatorRegistry.Emulators[emu].Games = (EmulatorRegistry.CachedEntry[])ArrayResizer.Resize(EmulatorRegistry.Emulators[emu].Games, new EmulatorRegistry.CachedEntry[added + 1]);
				mapWriter.Flush();
				mapWriter.Close();
				ResourceDisposer.Release(ref mapWriter);
				EmulatorRegistry.Emulators[emu].GenreFilter = new string[0];
				EmulatorRegistry.Emulators[emu].YearFilter = new string[0];
				EmulatorRegistry.Emulators[emu].PublisherFilter = new string[0];
				EmulatorRegistry.Emulators[emu].DeveloperFilter = new string[0];
				EmulatorRegistry.Emulators[emu].RatingFilter = new string[0];
			}
			// Reset whether or not the table was rebuilt.
			EmulatorRegistry.Emulators[index].Platform = "[PC] Microsoft Windows";
		}
	}

	/// <summary>
	/// Same steps as ImportGogGames, with the record's Name serving as key, title and rom name.
	/// </summary>
	private void ImportEpicGames(int index)
	{
		if (this.LoadEpicGames())
		{
			int emu = index;
			string section = "Emulator_" + emu.ToString();
			EmulatorRegistry.Emulators[emu].ExcludedNames = "";
			string[] excludedEntries = StringUtil.Split(IniReader.Read(section, "ExcludedFilesWithNames", ""), ";");
			EmulatorRegistry.Emulators[emu].ExcludedFilesWithNames = IniReader.Read(section, "ExcludedFilesWithNames", "");
			EmulatorRegistry.Emulators[emu].ExcludedFiles = IniReader.Read(section, "ExcludedFiles", "");
			string[] items = excludedEntries;
			for (int i = 0; i < items.Length; i = checked(i + 1))
			{
				string[] parts = StringUtil.Split(items[i], "|-|");
				if (!(StringCompare.Compare(parts[0], "", false) == 0))
				{
					if (StringCompare.Compare(EmulatorRegistry.Emulators[emu].ExcludedNames, "", false) != 0)
					{
						EmulatorRegistry.Emulators[emu].ExcludedNames = EmulatorRegistry.Emulators[emu].ExcludedNames + ";";
					}
					EmulatorRegistry.Emulators[emu].ExcludedNames = EmulatorRegistry.Emulators[emu].ExcludedNames + parts[0];
				}
			}
			EmulatorRegistry.Emulators[emu].ExcludedPatterns = new string[0];
			items = StringUtil.Split(EmulatorRegistry.Emulators[emu].ExcludedNames, ";");
			for (int j = 0; j < items.Length; j = checked(j + 1))
			{
				string pattern = items[j];
				if (StringUtil.InStr(pattern, "*") > 0 | StringUtil.InStr(pattern, "?") > 0)
				{
					EmulatorRegistry.Emulators[emu].ExcludedPatterns = (string[])ArrayResizer.Resize(EmulatorRegistry.Emulators[emu].ExcludedPatterns, new string[StringUtil.UBound(EmulatorRegistry.Emulators[emu].ExcludedPatterns) + 1 + 1]);
					EmulatorRegistry.Emulators[emu].ExcludedPatterns[StringUtil.UBound(EmulatorRegistry.Emulators[emu].ExcludedPatterns)] = StringUtil.Replace(StringUtil.Replace(StringUtil.Replace(StringUtil.Replace(StringUtil.LCase(pattern), "[", "{LSQ}[{RS}"), "]", "{LSQ}]{RS}"), "{LSQ}", "["), "{RS}", "]");
				}
			}
			if (StringUtil.Len(EmulatorRegistry.Emulators[emu].ExcludedNames) > 1)
			{
				if (StringCompare.Compare(StringUtil.Left(EmulatorRegistry.Emulators[emu].ExcludedNames, 1), ";", false) != 0)
				{
					EmulatorRegistry.Emulators[emu].ExcludedNames = ";" + EmulatorRegistry.Emulators[emu].ExcludedNames;
				}
				if (StringCompare.Compare(StringUtil.Right(EmulatorRegistry.Emulators[emu].ExcludedNames, 1), ";", false) != 0)
				{
					EmulatorRegistry.Emulators[emu].ExcludedNames += ";";
				}
			}
			EmulatorRegistry.Emulators[index].Platform = "Epic";
			int count = 0;
			// The Epicdata.ini object is created and then discarded.
			_ = new IniFile(AppState.AppPath + "\\DATA\\Epicdata.ini");
			string[] lines = new string[0];
			EpicLaunchInfo record;
			string key;
			string title;
			foreach (object obj in this.epicGames)
			{
				if (obj == null)
				{
					// A null element becomes a default EpicLaunchInfo.
					record = default(EpicLaunchInfo);
				}
				else
				{
					record = (EpicLaunchInfo)obj;
				}
				// Because the key is the display name, exclusions for this slot match game names,
				// case-insensitively.
				key = record.Name;
				title = record.Name;
				if (StringCompare.Compare(title, "", false) != 0)
				{
					bool excluded = false;
					if (StringUtil.InStr(StringUtil.LCase(EmulatorRegistry.Emulators[index].ExcludedNames), ";" + StringUtil.LCase(key) + ";") > 0)
					{
						excluded = true;
					}
					else
					{
						string lowerKey = StringUtil.LCase(key);
						string[] patterns = EmulatorRegistry.Emulators[index].ExcludedPatterns;
						for (int k = 0; k < patterns.Length; k = checked(k + 1))
						{
							string mask = patterns[k];
							if (StringUtil.Like(lowerKey, mask))
							{
								excluded = true;
								break;
							}
						}
					}
					if (!excluded)
					{
						count++;
						lines = (string[])ArrayResizer.Resize(lines, new string[StringUtil.UBound(lines) + 1 + 1]);
						lines[StringUtil.UBound(lines)] = key + " ||-||" + title;
					}
				}
			}
			if (!Logger.FileExists(FileUtil.TempPath() + "EMU_" + emu.ToString() + ".dbcur"))
			{
				EmulatorRegistry.Emulators[emu].Games = new EmulatorRegistry.CachedEntry[count + 1];
				int added = 0;
				// Gives DATA\gameex_[PC] Epic.map as the map path.
				EmulatorRegistry.Emulators[emu].Platform = "[PC] Epic";
				StreamWriter mapWriter = Logger.CreateWriter(AppState.AppPath + "\\DATA\\gameex_" + Path.GetFileNameWithoutExtension(EmulatorRegistry.Emulators[emu].Platform) + ".map");
				EmulatorRegistry.Emulators[emu].MapFile = AppState.AppPath + "\\DATA\\gameex_" + Path.GetFileNameWithoutExtension(EmulatorRegistry.Emulators[emu].Platform) + ".map";
				EmulatorRegistry.Emulators[emu].UseMapFile = true;
				AppState.ListMode = EmulatorRegistry.Emulators[emu].ListMode;
				int last = StringUtil.UBound(lines);
				for (int l = 0; l <= last; l++)
				{
					lines[l] = StringUtil.Trim(lines[l]);
				}
				Array.Sort<string>(lines);
				foreach (string line in lines)
				{
					// Both parts of the line hold the same name, so the first is discarded.
					_ = StringUtil.Trim(StringUtil.Split(line, "||-||")[0]);
					string gameTitle = StringUtil.Trim(StringUtil.Split(line, "||-||")[1]);
					added++;
					EmulatorRegistry.Emulators[emu].Games[added].RomName = gameTitle;
					EmulatorRegistry.Emulators[emu].Games[added].Name = gameTitle;
					EmulatorRegistry.Emulators[emu].Games[added].Notes = "";
					EmulatorRegistry.Emulators[emu].Games[added].Description = "";
					mapWriter.WriteLine(gameTitle + " \"" + StringUtil.Trim(StringUtil.Replace(EmulatorRegistry.Emulators[emu].Games[added].Name, "\"", "'")) + "\"");
				}
				EmulatorRegistry.Emulators[emu].Games = (EmulatorRegistry.CachedEntry[])ArrayResizer.Resize(EmulatorRegistry.Emulators[emu].Games, new EmulatorRegistry.CachedEntry[added + 1]);
				mapWriter.Flush();
				mapWriter.Close();
				ResourceDisposer.Release(ref mapWriter);
				EmulatorRegistry.Emulators[emu].GenreFilter = new string[0];
				EmulatorRegistry.Emulators[emu].YearFilter = new string[0];
				EmulatorRegistry.Emulators[emu].PublisherFilter = new string[0];
				EmulatorRegistry.Emulators[emu].DeveloperFilter = new string[0];
				EmulatorRegistry.Emulators[emu].RatingFilter = new string[0];
			}
			// The slot's platform ends as "[PC] Microsoft Windows"; no media thread is started
			// here.
			EmulatorRegistry.Emulators[index].Platform = "[PC] Microsoft Windows";
		}
	}
}

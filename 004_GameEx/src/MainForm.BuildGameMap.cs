/*
 * Builds the game list for emulator slot a from TeknoParrot user profiles. Each profile name
 * selects a metadata JSON file under the configured TeknoParrot folder, and when the perfectcab
 * setting is on, matching video and image files must also pass the same FileUtil.bc check. The
 * kept paths are sorted, and each file's game_name, game_genre and release_year strings are cut
 * out by quote searching. These are stored in the slot's entry array j and written both to a cache
 * ini under DATA and to a map file whose path the slot's bx then holds. Afterwards the genre,
 * year, h and i values become distinct lists on the slot, br is set, and bw(a) is called last.
 */
using System;
using System.IO;
using System.Collections;
using Microsoft.VisualBasic.CompilerServices;
using System.Windows.Forms;

public partial class MainForm : System.Windows.Forms.Form
{
	private void BuildGameMap(int a)
	{
		bool requireMedia;
		ArrayList metadataFiles;
		string[] sortedFiles;
		int index;
		int count;
		StreamWriter mapWriter;
		ArrayList genres;
		ArrayList uniqueGenres;
		ArrayList years;
		ArrayList uniqueYears;
		ArrayList hValues;
		ArrayList uniqueHValues;
		ArrayList iValues;
		ArrayList uniqueIValues;
		StreamWriter cacheWriter;
		string last;
		IEnumerator fileEnum;
		string[] files;
		int fileIndex;
		string romName;
		string json;
		string[] lines;
		string name;
		string genre;
		string year;
		int pos;
		string description;
		IEnumerator yearEnum;
		IEnumerator genreEnum;
		IEnumerator hEnum;
		IEnumerator iEnum;
		if (ug())
		{
			requireMedia = ConfigParser.dgz(AppState.IniReader.a("general", "perfectcab", "true"));
			// The whole rebuild runs only when Logger.dho returns false for this slot's .dbcur
			// path under FileUtil.ab().
			if (!Logger.dho(FileUtil.ab() + "EMU_" + Conversions.ToString(a) + ".dbcur"))
			{
				this.bmb = true;
				{
					var profiles = Logger.a(AppState.IniReader.a("teknoparrot", "folder", "C:\\TeknoParrot") + "\\userprofiles", "*.xml");
					metadataFiles = new ArrayList();
					foreach (var profile in profiles)
					{
						var path = AppState.IniReader.a("teknoparrot", "folder", "C:\\TeknoParrot") + "\\metadata\\" + Path.GetFileNameWithoutExtension(profile) + ".json";
						// go over the metadata files and add them to list
						if (FileUtil.bc(ref path))
						{
							// With perfectcab on, a profile is dropped unless both the .mp4 in the
							// slot's ax folder and the .png in its cp folder pass FileUtil.bc; the
							// check order means a failed video skips the image check.
							if (requireMedia)
							{
								path = EmulatorRegistry.bf[a].ax + "\\" + Path.GetFileNameWithoutExtension(profile) + ".mp4";
								if (!FileUtil.bc(ref path))
								{
									continue;
								}
								path = EmulatorRegistry.bf[a].cp + "\\" + Path.GetFileNameWithoutExtension(profile) + ".png";
								if (!FileUtil.bc(ref path))
								{
									continue;
								}
							}
							// The path is rebuilt here because path was overwritten by the media
							// checks above.
							metadataFiles.Add(AppState.IniReader.a("teknoparrot", "folder", "C:\\TeknoParrot") + "\\metadata\\" + Path.GetFileNameWithoutExtension(profile) + ".json");
						}
					}
				}
				// sort the entries and find total count
				sortedFiles = new string[metadataFiles.Count - 1 + 1];
				// Starting at -1 makes the first increment write slot 0, filling the array of
				// exactly metadataFiles.Count entries.
				index = -1;
				fileEnum = metadataFiles.GetEnumerator();
				while (fileEnum.MoveNext())
				{
					var file = ObjectConverter.a(fileEnum.Current);
					index = checked(index + 1);
					sortedFiles[index] = file;
				}
				if (fileEnum is IDisposable)
				{
					(fileEnum as IDisposable).Dispose();
				}
				Array.Sort<string>(sortedFiles);
				// Entries are written from index 1 upward, so slot 0 stays unused and the array is
				// trimmed to count + 1 after the loop.
				EmulatorRegistry.bf[a].j = new EmulatorRegistry.CachedEntry[StringUtil.bl(sortedFiles) + 1 + 1];
				count = 0;
				EmulatorRegistry.bf[a].cz = "[Arcade] ArcadePC";
				// GetFileNameWithoutExtension leaves "[Arcade] ArcadePC" unchanged, so the map
				// file is named "gameex_[Arcade] ArcadePC.map".
				mapWriter = Logger.a(AppState.cat + "\\DATA\\gameex_" + Path.GetFileNameWithoutExtension(EmulatorRegistry.bf[a].cz) + ".map");
				EmulatorRegistry.bf[a].bx = AppState.cat + "\\DATA\\gameex_" + Path.GetFileNameWithoutExtension(EmulatorRegistry.bf[a].cz) + ".map";
				genres = new ArrayList();
				uniqueGenres = new ArrayList();
				years = new ArrayList();
				uniqueYears = new ArrayList();
				hValues = new ArrayList();
				uniqueHValues = new ArrayList();
				iValues = new ArrayList();
				uniqueIValues = new ArrayList();
				cacheWriter = Logger.a(AppState.cat + "\\DATA\\EMU_" + Conversions.ToString(a) + ".dbcacheini");
				AppState.qt = EmulatorRegistry.bf[a].ai;
				files = sortedFiles;
				for (fileIndex = 0; fileIndex < files.Length; fileIndex++)
				{
					var file = files[fileIndex];
					romName = Path.GetFileNameWithoutExtension(file);
					{
						// The reader is closed right after ReadToEnd, so only the json string is
						// used below.
						var reader = Logger.dhp(file);
						json = reader.ReadToEnd();
						reader.Close();
						reader.Dispose();
					}

					lines = StringUtil.ax(json, StringUtil.cdv);
					// If splitting yields fewer than two pieces, a second separator and then a
					// third are tried.
					if (StringUtil.bl(lines) < 2)
					{
						lines = StringUtil.ax(json, StringUtil.cdu);
					}
					if (StringUtil.bl(lines) < 2)
					{
						lines = StringUtil.ax(json, StringUtil.cdr);
					}
					name = "";
					genre = "";
					year = "";
					// Zero from the search counts as not found and leaves name empty; otherwise
					// two quote searches, each starting one past the last hit, step past the quote
					// closing the key and the quote opening the value.
					pos = StringUtil.af(StringUtil.aj(json), "\"game_name\":");
					if (pos > 0)
					{
						pos = checked(pos + 1);
						pos = StringUtil.ae(pos, json, "\"");
						pos = checked(pos + 1);
						pos = StringUtil.ae(pos, json, "\"");
						if (pos > 0)
						{
							pos = checked(pos + 1);
							// A quote right at the value start means an empty value, so the field
							// stays "".
							if (StringCompare.a(StringUtil.aq(json, pos, 1), "\"", false) != 0)
							{
								var nameEnd = StringUtil.ae(pos, json, "\"");
								if (nameEnd > 0)
								{
									name = StringUtil.aq(json, pos, nameEnd - pos);
								}
							}
						}
					}
					pos = StringUtil.af(StringUtil.aj(json), "\"game_genre\":");
					if (pos > 0)
					{
						pos = checked(pos + 1);
						pos = StringUtil.ae(pos, json, "\"");
						pos = checked(pos + 1);
						pos = StringUtil.ae(pos, json, "\"");
						if (pos > 0)
						{
							pos = checked(pos + 1);
							if (StringCompare.a(StringUtil.aq(json, pos, 1), "\"", false) != 0)
							{
								var genreEnd = StringUtil.ae(pos, json, "\"");
								if (genreEnd > 0)
								{
									genre = StringUtil.aq(json, pos, genreEnd - pos);
								}
							}
						}
					}
					pos = StringUtil.af(StringUtil.aj(json), "\"release_year\":");
					if (pos > 0)
					{
						pos = checked(pos + 1);
						pos = StringUtil.ae(pos, json, "\"");
						pos = checked(pos + 1);
						pos = StringUtil.ae(pos, json, "\"");
						if (pos > 0)
						{
							pos = checked(pos + 1);
							if (StringCompare.a(StringUtil.aq(json, pos, 1), "\"", false) != 0)
							{
								var yearEnd = StringUtil.ae(pos, json, "\"");
								if (yearEnd > 0)
								{
									year = StringUtil.aq(json, pos, yearEnd - pos);
								}
							}
						}
					}
					// Incrementing before use puts the first game at j[1]; with three files count
					// ends at 3 and the trimmed array has length 4.
					count = checked(count + 1);
					EmulatorRegistry.bf[a].j[count].a = romName;
					EmulatorRegistry.bf[a].j[count].c = name;
					EmulatorRegistry.bf[a].j[count].h = "";
					EmulatorRegistry.bf[a].j[count].i = "";
					EmulatorRegistry.bf[a].j[count].e = genre;
					EmulatorRegistry.bf[a].j[count].bwc = year;
					genres.Add(EmulatorRegistry.bf[a].j[count].e);
					hValues.Add(EmulatorRegistry.bf[a].j[count].h);
					iValues.Add(EmulatorRegistry.bf[a].j[count].i);
					years.Add(EmulatorRegistry.bf[a].j[count].bwc);
					EmulatorRegistry.bf[a].j[count].f = "";
					description = "";
					description = StringUtil.ba(description);
					cacheWriter.WriteLine("[Item_" + Conversions.ToString(count) + "]");
					cacheWriter.WriteLine("Description=" + description);
					cacheWriter.WriteLine("RomNameWOExt=" + romName);
					cacheWriter.WriteLine("RomName=" + romName);
					cacheWriter.WriteLine("Name=" + EmulatorRegistry.bf[a].j[count].c);
					EmulatorRegistry.bf[a].j[count].g = description;
					// Double quotes inside the name go through @as with "'" so the name can sit
					// between the double quotes of the map line.
					mapWriter.WriteLine(romName + " \"" + StringUtil.ba(StringUtil.@as(EmulatorRegistry.bf[a].j[count].c, "\"", "'")) + "\"");
				}
				// Trimming to count + 1 keeps slot 0 plus one entry per processed file.
				EmulatorRegistry.bf[a].j = (EmulatorRegistry.CachedEntry[])ArrayResizer.a(EmulatorRegistry.bf[a].j, new EmulatorRegistry.CachedEntry[count + 1]);
				mapWriter.Flush();
				mapWriter.Close();
				ResourceDisposer.a(ref mapWriter);
				cacheWriter.Flush();
				cacheWriter.Close();
				ResourceDisposer.a(ref cacheWriter);
				last = "";
				// Sorting lets the passes below drop duplicates by comparing each value only with
				// the last one kept.
				genres.Sort();
				years.Sort();
				hValues.Sort();
				iValues.Sort();
				yearEnum = years.GetEnumerator();
				while (yearEnum.MoveNext())
				{
					var value = ObjectConverter.a(yearEnum.Current);
					// A value is kept when its ba/aj form differs from the last kept one and it is
					// not empty after @as removes spaces; sorted years "", "1999", "1999", "2003"
					// give "1999", "2003".
					if ((StringCompare.a(StringUtil.ba(StringUtil.aj(value)), last, false) != 0) & (StringCompare.a(StringUtil.@as(value, " ", ""), "", false) != 0))
					{
						uniqueYears.Add(value);
						last = StringUtil.ba(StringUtil.aj(value));
					}
				}
				if (yearEnum is IDisposable)
				{
					(yearEnum as IDisposable).Dispose();
				}
				// When anything was kept, an empty string goes in at index 0, turning the example
				// into "", "1999", "2003"; if nothing was kept the list stays empty.
				if (StringCompare.a(last, "", false) != 0)
				{
					uniqueYears.Insert(0, "");
				}
				last = "";
				genreEnum = genres.GetEnumerator();
				while (genreEnum.MoveNext())
				{
					var value = ObjectConverter.a(genreEnum.Current);
					if ((StringCompare.a(StringUtil.ba(StringUtil.aj(value)), last, false) != 0) & (StringCompare.a(StringUtil.@as(value, " ", ""), "", false) != 0))
					{
						uniqueGenres.Add(value);
						last = StringUtil.ba(StringUtil.aj(value));
					}
				}
				if (genreEnum is IDisposable)
				{
					(genreEnum as IDisposable).Dispose();
				}
				if (StringCompare.a(last, "", false) != 0)
				{
					uniqueGenres.Insert(0, "");
				}
				last = "";
				// Every h value set above is "", so this pass keeps nothing and no leading blank
				// is inserted.
				hEnum = hValues.GetEnumerator();
				while (hEnum.MoveNext())
				{
					var value = ObjectConverter.a(hEnum.Current);
					if ((StringCompare.a(StringUtil.ba(StringUtil.aj(value)), last, false) != 0) & (StringCompare.a(StringUtil.@as(value, " ", ""), "", false) != 0))
					{
						uniqueHValues.Add(value);
						last = StringUtil.ba(StringUtil.aj(value));
					}
				}
				if (hEnum is IDisposable)
				{
					(hEnum as IDisposable).Dispose();
				}
				if (StringCompare.a(last, "", false) != 0)
				{
					uniqueHValues.Insert(0, "");
				}
				last = "";
				// Same as the h pass: all i values are "", leaving uniqueIValues empty.
				iEnum = iValues.GetEnumerator();
				while (iEnum.MoveNext())
				{
					var value = ObjectConverter.a(iEnum.Current);
					if ((StringCompare.a(StringUtil.ba(StringUtil.aj(value)), last, false) != 0) & (StringCompare.a(StringUtil.@as(value, " ", ""), "", false) != 0))
					{
						uniqueIValues.Add(value);
						last = StringUtil.ba(StringUtil.aj(value));
					}
				}
				if (iEnum is IDisposable)
				{
					(iEnum as IDisposable).Dispose();
				}
				if (StringCompare.a(last, "", false) != 0)
				{
					uniqueIValues.Insert(0, "");
				}
				EmulatorRegistry.bf[a].z = (string[])uniqueGenres.ToArray(typeof(string));
				EmulatorRegistry.bf[a].ab = (string[])uniqueHValues.ToArray(typeof(string));
				EmulatorRegistry.bf[a].ac = (string[])uniqueIValues.ToArray(typeof(string));
				EmulatorRegistry.bf[a].ad = (string[])uniqueYears.ToArray(typeof(string));
				EmulatorRegistry.bf[a].ae = new string[]{};
				EmulatorRegistry.bf[a].cz = "[Arcade] ArcadePC";
				// br is set only after j and every list above are stored, and bw(a) is called
				// after that.
				EmulatorRegistry.bf[a].br = true;
				bw(a);
			}
		}
	}
}

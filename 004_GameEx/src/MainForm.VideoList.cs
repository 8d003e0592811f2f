/*
 * Fills the video browser's entry list for one location string, writing entries into GameList.i
 * from slot 1 upward. The d value written into each entry is itself a location string that this
 * method parses, so each level of browsing is built by a fresh call. The location picks the view.
 * An empty location gives the root: UPnP devices, a browse-all entry and the configured folders.
 * "movies" and "movies::|…" read the SQLite MOVIES table, "C:\<FriendlyName>" opens a UPnP server,
 * " - Browse all - " lists drives, and any other path lists a folder with its DVD folders and
 * playlists. State is kept across calls in bhm (last location), bhn (checked video folders joined
 * by semicolons), bho and bhl, and AppState.oo follows the last filled slot.
 */
using System;
using System.Collections;
using System.Data;
using System.IO;
using System.Windows.Forms;

public partial class MainForm : Form
{
    /// <summary>
    /// location takes one of the forms the overview lists, or "LAST", and the empty default selects
    /// the root view. Suffixes ":m3ugroup=&lt;group&gt;" and ":listm3u", which this method appends
    /// to playlist entries, are removed before anything else reads location.
    /// </summary>
    private void BuildMediaList(string location = "")
	{
		// Becomes true once a playlist entry carries a non-empty xui-id attribute; at the end it
		// makes hy() run.
		bool hasXuiIds = false;
		// "LAST" rebuilds whatever location the previous call stored in bhm.
		if (StringCompare.a(location, "LAST", false) == 0)
		{
			location = bhm;
		}
		// Next free slot; entries start at slot 1, and the empty-list checks later read slots 1
		// and 2.
		int index = 1;
		GameList.a();
		// groupFilter and listM3u switch the folder listing into playlist mode. listM3u expands
		// one playlist into group entries plus its ungrouped items. A non-empty groupFilter drops
		// items whose group-title differs from it.
		string groupFilter = "";
		bool listM3u = false;
		bool m3uHandled = false;
		string m3uSource = "";
		// These record whether playlist items or group entries were added; hs() is skipped at the
		// end when exactly one of them is true.
		bool hasM3uItems = false;
		bool hasM3uGroups = false;
		string[] videoPaths;
		string connectionString;
		global::System.Data.SQLite4.SQLiteConnection connection;
		int pathIndex;
		string[] groupParts;
		// Group entries are built as playlist path + ":m3ugroup=" + group title, so groupParts[0]
		// is the playlist path, kept in m3uSource, and groupParts[1] is the group to filter on.
		// location becomes a value cut from that playlist path, and the folder listing below is
		// run on it.
		if (StringUtil.af(location, ":m3ugroup=") > 0)
		{
			groupParts = StringUtil.ax(location, ":m3ugroup=");
			m3uSource = groupParts[0];
			location = StringUtil.aq(groupParts[0], 1, StringUtil.ac(groupParts[0], FileHelper.caz) - 1);
			groupFilter = groupParts[1];
		}
		string[] listParts;
		// The ":listm3u" suffix is only handled when no group filter was found, so a group
		// location never also sets listM3u; the non-short-circuit & still evaluates both sides.
		if (StringUtil.af(location, ":listm3u") > 0 & StringCompare.a(groupFilter, "", false) == 0)
		{
			listParts = StringUtil.ax(location, ":listm3u");
			m3uSource = listParts[0];
			location = StringUtil.aq(listParts[0], 1, StringUtil.ac(listParts[0], FileHelper.caz) - 1);
			listM3u = true;
		}
		// Stored after the suffixes are removed but before the reset below. "LAST" therefore comes
		// back without playlist mode, and an unrecognised location is stored as given even though
		// the root is shown.
		bhm = location;
		// Any location that is not a path with a backslash or slash, a movies location or the browse-all
		// marker is reset to the root view.
		if (!StringUtil.ca(location, "*\\*") & !StringUtil.ca(location, "*/*") & StringCompare.a(StringUtil.aj(location), "movies", false) != 0 & !(StringUtil.af(StringUtil.aj(location), "movies:") == 1) & !(StringUtil.af(StringUtil.aj(location), "movies|") == 1) & StringCompare.a(StringUtil.aj(location), StringUtil.aj(" - browse all - "), false) != 0)
		{
			location = "";
		}
		string checkPath;
		// Only the root view runs these checks. Each path is tested with FileUtil.t and handed to
		// StringUtil.h when that test fails. GAMEEX\DOWNLOADS is where the .url playlist cache
		// files are read and written further down.
		if (StringCompare.a(location, "", false) == 0)
		{
			checkPath = AppState.car + "\\MEDIA\\UPNP";
			if (!FileUtil.t(ref checkPath))
			{
				StringUtil.h(AppState.car + "\\MEDIA\\UPNP");
			}
			checkPath = FileUtil.ab() + "\\GAMEEX";
			if (!FileUtil.t(ref checkPath))
			{
				StringUtil.h(FileUtil.ab() + "\\GAMEEX");
			}
			checkPath = FileUtil.ab() + "\\GAMEEX\\DOWNLOADS";
			if (!FileUtil.t(ref checkPath))
			{
				StringUtil.h(FileUtil.ab() + "\\GAMEEX\\DOWNLOADS");
			}
		}
		AppState.pa = 1;
		int lastValid;
		string[] candidates;
		int candidateIndex;
		string candidate;
		int lastPath;
		int joinIndex;
		int lastKept;
		string[] storedParts;
		int storedIndex;
		string storedPart;
		ArrayList categories;
		IEnumerator categoryEnumerator = default;
		string category;
		string[] movieParts;
		string column;
		string whereClause;
		DataTable movieTable;
		IEnumerator movieEnumerator = default;
		DataRow movieRow;
		bool inVideoPath;
		string[] pathList;
		int pathListIndex;
		string videoPath;
		DataTable valueTable;
		ArrayList values;
		ArrayList distinctValues;
		string previousValue;
		IEnumerator valueRowEnumerator = default;
		string[] rowValues;
		int rowValueIndex;
		string rowValue;
		IEnumerator valueEnumerator = default;
		string value;
		IEnumerator distinctEnumerator = default;
		string distinctValue;
		IEnumerator deviceEnumerator = default;
		UpnpDeviceEntry device;
		int lastPathIndex;
		string[] folders;
		int folderIndex;
		string folder;
		string folderPath;
		DirectoryInfo folderInfo;
		uint serialNumber = default;
		string volumeName;
		string fileSystemName;
		int maxComponentLength = default;
		int fileSystemFlags = default;
		int driveType;
		string driveLabel;
		string tempPath;
		bool serverFound;
		string containerId;
		int serverIndex;
		string serverName;
		IEnumerator serverEnumerator = default;
		UpnpDeviceEntry server;
		string[] idParts;
		global::UPNPLib.UPnPDevice upnpDevice;
		MediaObject[] items;
		IEnumerator serviceEnumerator = default;
		global::UPNPLib.UPnPService service;
		bool hasItems;
		MediaObject[] itemsToCheck;
		int checkIndex;
		MediaObject[] itemList;
		int itemIndex;
		MediaObject item;
		MediaObject videoItem;
		MediaResource resource;
		string title;
		DriveInfo[] drives;
		int driveIndex;
		DriveInfo drive;
		FileSystemInfo[] entries;
		int entryIndex;
		FileSystemInfo entry;
		bool isDvdFolder;
		DataTable dvdInfo;
		string filePath;
		string fileTitle;
		bool addFile;
		bool isPlaylist;
		string playlistText;
		string playlistUrl;
		bool fromCache;
		EmulatorDatabase cacheFile;
		StreamReader cacheReader;
		StreamWriter cacheWriter;
		StreamReader playlistReader;
		string seenGroups;
		string[] extInfEntries;
		int lastEntry;
		int entryNumber;
		string[] entryLines;
		bool isGroup;
		string groupTitle;
		string logo;
		string xuiId;
		DataTable fileInfo;
		// An empty bhn means the folder list has not been built yet; after the first build it is
		// reused by later calls. VideoPath (default c:\), otherVideoPath and TVVideoPath are
		// joined with semicolons, and ButtonState.s is added when bo() is true. Each [myvideos] or
		// [mypictures] token is replaced by two semicolon-separated folders: a per-user one and
		// the all-users value from the Shell Folders registry key.
		if (StringCompare.a(bhn, "", false) == 0)
		{
			bhn = ConfigReader.a("VideoPath", "c:\\") + ";" + ConfigReader.a("otherVideoPath", "") + ";" + ConfigReader.a("TVVideoPath", "");
			if (bo())
			{
				bhn += ";" + ButtonState.s;
			}
			bhn = StringUtil.@as(bhn, "[myvideos]", FileUtil.aw() + ";" + AppState.RegistryReader.a(RegistryHives.RegistryHive.b, "SOFTWARE\\Microsoft\\Windows\\CurrentVersion\\Explorer\\Shell Folders", "CommonVideo", "").ToString());
			bhn = StringUtil.@as(bhn, "[mypictures]", Environment.GetFolderPath(Environment.SpecialFolder.MyPictures) + ";" + AppState.RegistryReader.a(RegistryHives.RegistryHive.b, "SOFTWARE\\Microsoft\\Windows\\CurrentVersion\\Explorer\\Shell Folders", "CommonPictures", "").ToString());
			// Candidates are kept when FileUtil.t accepts them or when they are a bare [myvideos]
			// or [mypictures] token. Kept ones are packed from slot 0, and lastValid ends as the
			// last kept slot. Example: candidates "x:\gone" (rejected) and "c:\films" (kept) move
			// lastValid from -1 to 0 and put "c:\films" in videoPaths[0].
			if (StringUtil.af(bhn, ";") > 0)
			{
				string[] configuredPaths = StringUtil.ax(bhn, ";");
				videoPaths = new string[StringUtil.bl(configuredPaths) + 1];
				lastValid = -1;
				candidates = configuredPaths;
				for (candidateIndex = 0; candidateIndex < candidates.Length; candidateIndex = checked(candidateIndex + 1))
				{
					candidate = candidates[candidateIndex];
					checkPath = StringUtil.ba(candidate);
					if (FileUtil.t(ref checkPath) | StringCompare.a(StringUtil.ba(StringUtil.aj(candidate)), "[myvideos]", false) == 0 | StringCompare.a(StringUtil.ba(StringUtil.aj(candidate)), "[mypictures]", false) == 0)
					{
						lastValid = checked(lastValid + 1);
						videoPaths[lastValid] = StringUtil.ba(candidate);
					}
				}
				// If nothing survives, videoPaths becomes a one-slot array holding null, so later
				// loops still see one element.
				if (lastValid < 0)
				{
					videoPaths = new string[1];
				}
				else
				{
					// The new array handed to ArrayHelper.a has lastValid + 1 slots, one for each
					// kept path.
					videoPaths = (string[])ArrayHelper.a(videoPaths, new string[lastValid + 1]);
				}
			}
			else
			{
				// Without a semicolon, the whole string is taken as the only path, without the
				// existence check.
				videoPaths = new string[1];
				videoPaths[0] = bhn;
			}
			// The kept paths are joined back into bhn, so later calls skip the configuration read
			// and take the cached branch below.
			bhn = "";
			lastPath = StringUtil.bl(videoPaths);
			joinIndex = 0;
			while (joinIndex <= lastPath)
			{
				if (joinIndex > 0)
				{
					bhn += ";";
				}
				bhn += videoPaths[joinIndex];
				joinIndex = checked(joinIndex + 1);
			}
		}
		else if (StringUtil.af(bhn, ";") > 0)
		{
			// A cached bhn is split and re-checked with the same rule on every call. A folder that
			// stops passing drops out of videoPaths for this call, but bhn is left unchanged, so
			// it can return later.
			string[] storedPaths = StringUtil.ax(bhn, ";");
			videoPaths = new string[StringUtil.bl(storedPaths) + 1];
			lastKept = -1;
			storedParts = storedPaths;
			for (storedIndex = 0; storedIndex < storedParts.Length; storedIndex = checked(storedIndex + 1))
			{
				storedPart = storedParts[storedIndex];
				checkPath = StringUtil.ba(storedPart);
				if (FileUtil.t(ref checkPath) | StringCompare.a(StringUtil.ba(StringUtil.aj(storedPart)), "[myvideos]", false) == 0 | StringCompare.a(StringUtil.ba(StringUtil.aj(storedPart)), "[mypictures]", false) == 0)
				{
					lastKept = checked(lastKept + 1);
					videoPaths[lastKept] = StringUtil.ba(storedPart);
				}
			}
			if (lastKept < 0)
			{
				videoPaths = new string[1];
			}
			else
			{
				videoPaths = (string[])ArrayHelper.a(videoPaths, new string[lastKept + 1]);
			}
		}
		else
		{
			// A cached single path is used as it stands.
			videoPaths = new string[1];
			videoPaths[0] = bhn;
		}
		// The database is optional. If Open throws, connection is disposed and set to null, and
		// several exits below test for null before closing it.
		connectionString = ConnectionStrings.b;
		connection = new global::System.Data.SQLite4.SQLiteConnection(connectionString);
		try
		{
			connection.Open();
		}
		catch (Exception)
		{
			connection.Dispose();
			connection = null;
		}
		// The "movies" view lists seven category entries whose d is "movies::|<category>", so
		// choosing one re-enters the "movies:" branch.
		if (StringCompare.a(StringUtil.aj(location), "movies", false) == 0)
		{
			categories = new ArrayList();
			categories.Add(Resources.DefaultStrings.j);
			categories.Add(Resources.DefaultStrings.g);
			categories.Add(Resources.DefaultStrings.i);
			categories.Add(Resources.DefaultStrings.k);
			categories.Add(Resources.DefaultStrings.h);
			categories.Add(Resources.DefaultStrings.l);
			categories.Add(Resources.DefaultStrings.m);
			try
			{
				categoryEnumerator = categories.GetEnumerator();
				while (categoryEnumerator.MoveNext())
				{
					category = ObjectText.a(categoryEnumerator.Current);
					// A "[\]ZZ" prefix in t and a "[\] " prefix in e, with s set to "1000", is the
					// pattern most folder-like entries in this method use.
					GameList.i[index].t = StringUtil.ak("[\\]ZZ" + category);
					GameList.i[index].e = "[\\] " + category;
					GameList.i[index].d = "movies::|" + category;
					GameList.i[index].p = "videos";
					GameList.i[index].s = "1000";
					GameList.i[index].r = "";
					AppState.oo = index;
					index = checked(index + 1);
				}
			}
			finally
			{
				if (categoryEnumerator is IDisposable)
				{
					(categoryEnumerator as IDisposable)?.Dispose();
				}
			}
		}
		else
		{
			// "movies::|<category>" lists the distinct values of one column, and
			// "movies::|<column>::|<value>" lists the films that carry that value. The category
			// text is mapped to a column name. Categories with no mapping here, including
			// DefaultStrings.g and DefaultStrings.j, keep their own text as the column name.
			if (StringUtil.af(StringUtil.aj(location), "movies:") == 1)
			{
				movieParts = StringUtil.ax(location, "::|");
				column = StringUtil.aj(movieParts[1]);
				checkPath = column;
				if (StringCompare.a(checkPath, StringUtil.aj(Resources.DefaultStrings.m), false) == 0)
				{
					column = "rating";
				}
				else if (StringCompare.a(checkPath, StringUtil.aj(Resources.DefaultStrings.h), false) == 0)
				{
					column = "yr";
				}
				else if (StringCompare.a(checkPath, StringUtil.aj(Resources.DefaultStrings.g), false) != 0)
				{
					if (StringCompare.a(checkPath, StringUtil.aj(Resources.DefaultStrings.i), false) == 0)
					{
						column = "director";
					}
					else if (StringCompare.a(checkPath, StringUtil.aj(Resources.DefaultStrings.l), false) == 0)
					{
						column = "collection";
					}
					else if (StringCompare.a(checkPath, StringUtil.aj(Resources.DefaultStrings.k), false) == 0)
					{
						column = "genre";
					}
				}
				// Films are listed when a value follows the category, or when the category is
				// DefaultStrings.j; with j and no value, whereClause stays empty and every MOVIES
				// row is read.
				if (StringUtil.bl(movieParts) > 1 || StringCompare.a(StringUtil.aj(movieParts[1]), StringUtil.aj(Resources.DefaultStrings.j), false) == 0)
				{
					whereClause = "";
					if (StringUtil.bl(movieParts) > 1)
					{
						// Single quotes are doubled for the SQL literal. The four conditions match
						// the value as the first, last, middle or only item of a |-separated cell.
						// Example: value Drama matches "Drama|Comedy", "War|Drama",
						// "War|Drama|Comedy" and "Drama", but not "Dramatic".
						string filterValue = StringUtil.@as(movieParts[2], "'", "''");
						whereClause = "WHERE " + column + " like '" + filterValue + "|%' or " + column + " like '%|" + filterValue + "' or " + column + " like '%|" + filterValue + "|%' or " + column + " ='" + filterValue + "'";
					}
					// A column named "titles" drops the filter, so every film is listed.
					if (StringCompare.a(column, "titles", false) == 0)
					{
						whereClause = "";
					}
					movieTable = DatabaseQuery.a(ref connection, "SELECT * FROM MOVIES " + whereClause + " ORDER BY NAME");
					try
					{
						movieEnumerator = movieTable.Rows.GetEnumerator();
						while (movieEnumerator.MoveNext())
						{
							movieRow = (DataRow)movieEnumerator.Current;
							// A row is skipped only when yr and genre are both empty and the
							// description, after StringUtil.aj, equals "no data available".
							if (StringCompare.a(movieRow["yr"].ToString(), "", false) != 0 || StringCompare.a(movieRow["genre"].ToString(), "", false) != 0 || StringCompare.a(StringUtil.aj(movieRow["Description"].ToString()), "no data available", false) != 0)
							{
								inVideoPath = false;
								// A filepath that gives "http" at position 1 bypasses the folder
								// check. Any other filepath must contain one of this call's video
								// paths, so films outside the currently accepted folders are not
								// shown.
								if (StringUtil.af(StringUtil.aj(movieRow["filepath"].ToString()), "http") == 1)
								{
									inVideoPath = true;
								}
								else
								{
									pathList = videoPaths;
									for (pathListIndex = 0; pathListIndex < pathList.Length; pathListIndex = checked(pathListIndex + 1))
									{
										videoPath = pathList[pathListIndex];
										if (StringCompare.a(videoPath, "", false) != 0)
										{
											videoPath = StringUtil.aj(videoPath);
											if (StringUtil.af(StringUtil.aj(movieRow["filepath"].ToString()), videoPath) > 0)
											{
												inVideoPath = true;
												break;
											}
										}
									}
								}
								if (inVideoPath)
								{
									// A film entry points d at the stored filepath and copies
									// name, yr, Description and genre into e, f, z and i.
									GameList.i[index].d = movieRow["filepath"].ToString();
									GameList.i[index].p = "videos";
									GameList.i[index].e = movieRow["name"].ToString();
									GameList.i[index].f = movieRow["yr"].ToString();
									GameList.i[index].w = 90001;
									GameList.i[index].z = movieRow["Description"].ToString();
									GameList.i[index].i = movieRow["genre"].ToString();
									GameList.i[index].r = "GETRATING";
									AppState.oo = index;
									index = checked(index + 1);
								}
							}
						}
					}
					finally
					{
						if (movieEnumerator is IDisposable)
						{
							(movieEnumerator as IDisposable)?.Dispose();
						}
					}
					// With no film listed, slot 1 becomes the DefaultStrings.hw placeholder with
					// an empty d, and AppState.oo, oq and np are set to 1. Otherwise hs() runs on
					// the filled list.
					if (StringCompare.a(GameList.i[1].e, "", false) == 0)
					{
						GameList.i[1].e = Resources.DefaultStrings.hw;
						GameList.i[1].d = "";
						AppState.oo = 1;
						AppState.oq = 1;
						AppState.np = 1;
					}
					else
					{
						hs();
					}
					// This view returns here, so the close and placeholder steps at the end of the
					// method are not reached.
					connection.Close();
					return;
				}
				// With only the category given, each distinct cell is split on "|" so every part
				// counts as its own value. Example: cells "Drama|Comedy" and "Drama" give Drama,
				// Comedy, Drama; empty parts are dropped.
				if (StringUtil.bl(movieParts) == 1)
				{
					valueTable = DatabaseQuery.a(ref connection, "SELECT DISTINCT " + column + " FROM MOVIES");
					values = new ArrayList();
					try
					{
						valueRowEnumerator = valueTable.Rows.GetEnumerator();
						while (valueRowEnumerator.MoveNext())
						{
							rowValues = StringUtil.ax(((DataRow)valueRowEnumerator.Current)[0].ToString(), "|");
							for (rowValueIndex = 0; rowValueIndex < rowValues.Length; rowValueIndex = checked(rowValueIndex + 1))
							{
								rowValue = rowValues[rowValueIndex];
								if (StringCompare.a(rowValue, "", false) != 0)
								{
									values.Add(rowValue);
								}
							}
						}
					}
					finally
					{
						if (valueRowEnumerator is IDisposable)
						{
							(valueRowEnumerator as IDisposable)?.Dispose();
						}
					}
					// After sorting, a value is kept only when its StringUtil.aj form differs from
					// that of the last kept value, so equal neighbours collapse. Example: sorted
					// Comedy, Drama, Drama becomes Comedy, Drama.
					values.Sort();
					distinctValues = new ArrayList();
					previousValue = "fdfjdojfdojreerRERE";
					try
					{
						valueEnumerator = values.GetEnumerator();
						while (valueEnumerator.MoveNext())
						{
							value = ObjectText.a(valueEnumerator.Current);
							if (StringCompare.a(StringUtil.aj(value), previousValue, false) != 0)
							{
								distinctValues.Add(value);
								previousValue = StringUtil.aj(value);
							}
						}
					}
					finally
					{
						if (valueEnumerator is IDisposable)
						{
							(valueEnumerator as IDisposable)?.Dispose();
						}
					}
					// Rating and year values are reversed after the ascending sort, so they run in
					// descending text order.
					distinctValues.Sort();
					if (StringCompare.a(column, "rating", false) == 0 || StringCompare.a(column, "yr", false) == 0)
					{
						distinctValues.Reverse();
					}
					try
					{
						distinctEnumerator = distinctValues.GetEnumerator();
						while (distinctEnumerator.MoveNext())
						{
							distinctValue = ObjectText.a(distinctEnumerator.Current);
							// Each value entry points at "movies::|<column>::|<value>". On
							// re-entry the column name matches none of the category texts, so it
							// is kept as the column and the filtered film list is built from it.
							GameList.i[index].d = "movies::|" + column + "::|" + distinctValue;
							GameList.i[index].t = StringUtil.ak("[\\]ZZ" + distinctValue);
							GameList.i[index].e = "[\\] " + distinctValue;
							GameList.i[index].p = "videos";
							GameList.i[index].s = "1000";
							GameList.i[index].r = "";
							// For actor and director values, a jpg under MEDIA\people, named from
							// FileUtil.g of the value, is used for both aa and r when FileUtil.ap
							// accepts that path.
							if (StringCompare.a(column, "actors", false) == 0 || StringCompare.a(column, "director", false) == 0)
							{
								if (FileUtil.ap(AppState.car + "\\MEDIA\\people\\" + FileUtil.g(distinctValue) + ".jpg"))
								{
									GameList.i[index].aa = AppState.car + "\\MEDIA\\people\\" + FileUtil.g(distinctValue) + ".jpg";
									GameList.i[index].r = AppState.car + "\\MEDIA\\people\\" + FileUtil.g(distinctValue) + ".jpg";
								}
							}
							AppState.oo = index;
							index = checked(index + 1);
						}
					}
					finally
					{
						if (distinctEnumerator is IDisposable)
						{
							(distinctEnumerator as IDisposable)?.Dispose();
						}
					}
					if (StringCompare.a(GameList.i[1].e, "", false) == 0)
					{
						GameList.i[1].e = Resources.DefaultStrings.hw;
						GameList.i[1].d = "";
						AppState.oo = 1;
						AppState.oq = 1;
						AppState.np = 1;
					}
					connection.Close();
					return;
				}
			}
			// Root view: po(false) runs first. Then come one entry per device in bhj, the
			// browse-all entry, and one entry per configured folder that passes the checks below.
			if (StringCompare.a(location, "", false) == 0)
			{
				po(false);
				if (bhj.Count > 0)
				{
					try
					{
						deviceEnumerator = bhj.GetEnumerator();
						while (deviceEnumerator.MoveNext())
						{
							device = (UpnpDeviceEntry)deviceEnumerator.Current;
							// A device entry's d is "C:\" plus its FriendlyName; the server branch
							// below compares locations of this form against bhj to find the device
							// again.
							GameList.i[index].t = StringUtil.ak("[\\]ZZ" + ((global::UPNPLib.IUPnPDevice)device.a).FriendlyName);
							GameList.i[index].e = StringUtil.ak("[\\] " + ((global::UPNPLib.IUPnPDevice)device.a).FriendlyName);
							GameList.i[index].d = "C:\\" + ((global::UPNPLib.IUPnPDevice)device.a).FriendlyName;
							GameList.i[index].p = "videos";
							GameList.i[index].s = "1000";
							try
							{
								// An exception from IconURL is ignored, so a device without a
								// usable icon still gets its entry.
								GameList.i[index].r = ((global::UPNPLib.IUPnPDevice)device.a).IconURL("image/jpeg", 150, 150, 32);
							}
							catch (Exception)
							{
							}
							AppState.oo = index;
							index = checked(index + 1);
						}
					}
					finally
					{
						if (deviceEnumerator is IDisposable)
						{
							(deviceEnumerator as IDisposable)?.Dispose();
						}
					}
				}
				// The browse-all d is recognised by the reset check at the top and by the drive
				// branch below, both of which compare StringUtil.aj forms.
				GameList.i[index].d = " - Browse all - ";
				GameList.i[index].p = "videos";
				GameList.i[index].s = "1000";
				GameList.i[index].t = StringUtil.ak("[\\] - Browse all -");
				GameList.i[index].e = StringUtil.ak("[\\] - Browse all -");
				AppState.oo = index;
				index = checked(index + 1);
				// Each path is trimmed with StringUtil.ba. A [myvideos] or [mypictures] token is
				// passed to BoolParser.a with two folders joined by "|", and the result is split
				// on "|", so one token can yield two folder entries.
				lastPathIndex = StringUtil.bl(videoPaths);
				pathIndex = 0;
				while (pathIndex <= lastPathIndex)
				{
					videoPaths[pathIndex] = StringUtil.ba(videoPaths[pathIndex]);
					videoPaths[pathIndex] = BoolParser.a(videoPaths[pathIndex], "[myvideos]", FileUtil.aw() + "|" + AppState.RegistryReader.a(RegistryHives.RegistryHive.b, "SOFTWARE\\Microsoft\\Windows\\CurrentVersion\\Explorer\\Shell Folders", "CommonVideo", "").ToString());
					videoPaths[pathIndex] = BoolParser.a(videoPaths[pathIndex], "[mypictures]", Environment.GetFolderPath(Environment.SpecialFolder.MyPictures) + "|" + AppState.RegistryReader.a(RegistryHives.RegistryHive.b, "SOFTWARE\\Microsoft\\Windows\\CurrentVersion\\Explorer\\Shell Folders", "CommonPictures", "").ToString());
					folders = StringUtil.ax(videoPaths[pathIndex], "|");
					for (folderIndex = 0; folderIndex < folders.Length; folderIndex = checked(folderIndex + 1))
					{
						folder = folders[folderIndex];
						// A folder is listed when FileUtil.t accepts it and fl rejects it. When fm
						// accepts it, the first subdirectory from Directory.GetDirectories is
						// listed instead, and that call throws if there is none.
						if (FileUtil.t(ref folder))
						{
							folderPath = folder;
							if (!fl(folderPath))
							{
								if (fm(folderPath))
								{
									folderPath = Directory.GetDirectories(folderPath)[0];
								}
								folderInfo = new DirectoryInfo(folderPath);
								GameList.i[index].d = folderInfo.FullName;
								GameList.i[index].p = "videos";
								GameList.i[index].s = "1000";
								// When StringUtil.au of the folder name gives ":" or ":\", the
								// entry is labelled as a drive from its volume data. Other folders
								// are labelled with their own name.
								if (StringCompare.a(StringUtil.au(folderInfo.Name, 1), ":", false) == 0 | StringCompare.a(StringUtil.au(folderInfo.Name, 2), ":\\", false) == 0)
								{
									// Both buffers are sized to the 200 passed to VolumeInfo.b.
									// tempPath is reloaded before each call because both calls
									// take it by ref.
									volumeName = StringUtil.j(200);
									fileSystemName = StringUtil.j(200);
									tempPath = folderInfo.Name;
									driveType = VolumeInfo.a(ref tempPath);
									tempPath = folderInfo.Name;
									VolumeInfo.b(ref tempPath, ref volumeName, 200, ref serialNumber, ref maxComponentLength, ref fileSystemFlags, ref fileSystemName, 200);
									driveLabel = "";
									// Case 3 is labelled "System" when its first character matches
									// the root of Environment.SystemDirectory. Otherwise, like
									// unlisted values, it uses the volume label, unless that label
									// with spaces removed is empty or shorter than 3 characters.
									// Example: label "C D" shrinks to "CD", length 2, and gives
									// "Local Disk".
									switch (driveType)
									{
									case 3:
										if (StringCompare.a(StringUtil.aj(StringUtil.al(folderInfo.Name, 1)), StringUtil.aj(StringUtil.al(Directory.GetDirectoryRoot(Environment.SystemDirectory), 1)), false) == 0)
										{
											driveLabel = "System";
										}
										else if (StringCompare.a(StringUtil.@as(StringUtil.ba(volumeName), " ", ""), "", false) == 0 | StringUtil.ai(StringUtil.@as(StringUtil.ba(volumeName), " ", "")) < 3)
										{
											driveLabel = "Local Disk";
										}
										else
										{
											driveLabel = StringUtil.ba(volumeName);
										}
										break;
									case 5:
										driveLabel = "CD/DVD";
										break;
									case 6:
										driveLabel = "RAM Disc";
										break;
									case 4:
										driveLabel = Resources.DefaultStrings.lh;
										break;
									case 2:
										if (StringCompare.a(StringUtil.al(StringUtil.aj(folderInfo.Name), 2), "a:", false) == 0)
										{
											driveLabel = "3.5 Floppy";
										}
										else
										{
											driveLabel = "Removable Disc";
										}
										break;
									default:
										if (StringCompare.a(StringUtil.@as(StringUtil.ba(volumeName), " ", ""), "", false) == 0 | StringUtil.ai(StringUtil.@as(StringUtil.ba(volumeName), " ", "")) < 3)
										{
											driveLabel = "Local Disk";
										}
										else
										{
											driveLabel = StringUtil.ba(volumeName);
										}
										break;
									}
									// Drive entries get "[\][" plus the name in t rather than the
									// ZZ prefix used for folders.
									GameList.i[index].t = StringUtil.aj(@"[\][" + folderInfo.Name);
									GameList.i[index].e = StringUtil.ak("[\\] " + driveLabel + " (" + folderInfo.Name + ")");
								}
								else
								{
									GameList.i[index].t = StringUtil.ak("[\\]ZZ" + folderInfo.Name);
									GameList.i[index].e = StringUtil.ak("[\\] " + folderInfo.Name);
									// A folder equal to the all-users CommonPictures or
									// CommonVideo path from the registry gets " SHARED" appended
									// to its text.
									if (StringCompare.a(StringUtil.ba(StringUtil.aj(folderPath)), StringUtil.aj(StringUtil.ba(AppState.RegistryReader.a(RegistryHives.RegistryHive.b, "SOFTWARE\\Microsoft\\Windows\\CurrentVersion\\Explorer\\Shell Folders", "CommonPictures", "").ToString())), false) == 0 || StringCompare.a(StringUtil.ba(StringUtil.aj(folderPath)), StringUtil.aj(StringUtil.ba(AppState.RegistryReader.a(RegistryHives.RegistryHive.b, "SOFTWARE\\Microsoft\\Windows\\CurrentVersion\\Explorer\\Shell Folders", "CommonVideo", "").ToString())), false) == 0)
									{
										GameList.i[index].e = GameList.i[index].e + " SHARED";
									}
								}
								AppState.oo = index;
								index = checked(index + 1);
							}
						}
					}
					pathIndex = checked(pathIndex + 1);
				}
				// If oo is still at slot 1 while slot 2 has text, oo moves to slot 2.
				if (AppState.oo == 1 & StringCompare.a(GameList.i[2].e, "", false) != 0)
				{
					AppState.oo = 2;
				}
				hy();
				// index == 2 means only one slot was filled. With bhj empty, that slot is the
				// browse-all entry, so the method closes the connection and calls itself with that
				// entry's d, showing the drive list directly.
				if (index == 2 & bhj.Count <= 0)
				{
					if (connection != null)
					{
						connection.Close();
					}
					BuildMediaList(GameList.i[1].d);
					return;
				}
			}
			else
			{
				// Any exception in the server, drive or folder listing is swallowed; the listing
				// keeps what was filled so far, and the end-of-list steps still run.
				try
				{
					ll();
					serverFound = false;
					po(false);
					containerId = "0";
					serverIndex = 0;
					serverName = "";
					if (bhj.Count > 0)
					{
						try
						{
							serverEnumerator = bhj.GetEnumerator();
							while (serverEnumerator.MoveNext())
							{
								server = (UpnpDeviceEntry)serverEnumerator.Current;
								// A location matches a device when it equals "C:\<FriendlyName>"
								// or starts with that text followed by "==-==". The text after the
								// separator becomes the container id. serverIndex counts the
								// devices passed, so it indexes bhj afterwards.
								if (StringCompare.a(location, "C:\\" + ((global::UPNPLib.IUPnPDevice)server.a).FriendlyName, false) == 0 || StringUtil.af(location, "C:\\" + ((global::UPNPLib.IUPnPDevice)server.a).FriendlyName + "==-==") == 1)
								{
									serverName = ((global::UPNPLib.IUPnPDevice)server.a).FriendlyName;
									idParts = StringUtil.ax(location, "==-==");
									if (StringUtil.bl(idParts) == 1)
									{
										containerId = idParts[1];
									}
									serverFound = true;
									break;
								}
								serverIndex = checked(serverIndex + 1);
							}
						}
						finally
						{
							if (serverEnumerator is IDisposable)
							{
								(serverEnumerator as IDisposable)?.Dispose();
							}
						}
					}
					if (serverFound)
					{
						ll();
						upnpDevice = ((UpnpDeviceEntry)bhj[serverIndex]).a;
						try
						{
							serviceEnumerator = ((global::UPNPLib.IUPnPServices)((global::UPNPLib.IUPnPDevice)upnpDevice).Services).GetEnumerator();
							while (serviceEnumerator.MoveNext())
							{
								service = (global::UPNPLib.UPnPService)serviceEnumerator.Current;
								// Only a ContentDirectory:1 service is stored in bhl; if the
								// device has none, bhl keeps whatever it held before.
								if (StringCompare.a(((global::UPNPLib.IUPnPService)service).ServiceTypeIdentifier, "urn:schemas-upnp-org:service:ContentDirectory:1", false) == 0)
								{
									bhl = service;
									break;
								}
							}
						}
						finally
						{
							if (serviceEnumerator is IDisposable)
							{
								(serviceEnumerator as IDisposable)?.Dispose();
							}
						}
						items = null;
						// For the server root ("0"), container "2" is tried first. "0" is used
						// instead when bb returns null or an array with no elements; the loop
						// below only tests whether a first element exists.
						if (StringCompare.a(containerId, "0", false) == 0)
						{
							containerId = "2";
							items = bb(containerId.ToString());
							if (items == null)
							{
								containerId = "0";
								items = bb(containerId.ToString());
							}
							else
							{
								hasItems = false;
								itemsToCheck = items;
								checkIndex = 0;
								while (checkIndex < itemsToCheck.Length)
								{
									_ = itemsToCheck[checkIndex];
									hasItems = true;
									break;
								}
								if (!hasItems)
								{
									containerId = "0";
									items = bb(containerId.ToString());
								}
							}
						}
						else
						{
							items = bb(containerId.ToString());
						}
						if (items != null)
						{
							itemList = items;
							for (itemIndex = 0; itemIndex < itemList.Length; itemIndex = checked(itemIndex + 1))
							{
								item = itemList[itemIndex];
								ed();
								try
								{
									// A container becomes a folder entry whose d adds "==-==" and
									// item.a() to the server location, so opening it re-enters
									// this branch with that container id.
									if (item is MediaContainer)
									{
										GameList.i[index].t = StringUtil.ak("[\\]ZZ" + serverName);
										GameList.i[index].d = "C:\\" + serverName + "==-==" + item.a();
										GameList.i[index].p = "videos";
										GameList.i[index].e = StringUtil.ak("[\\] " + item.c());
										GameList.i[index].s = "1000";
										AppState.oo = index;
										index = checked(index + 1);
									}
									else if (StringUtil.af(StringUtil.aj(item.g()), "video") > 0)
									{
										videoItem = item;
										if (videoItem != null && videoItem is MediaResource)
										{
											resource = (MediaResource)videoItem;
											try
											{
												// The first resource's k value is the entry's d; any
												// exception leaves d as it was.
												GameList.i[index].d = resource.djr()[0].k.ToString();
											}
											catch (Exception)
											{
											}
											// An item without a d is skipped before index moves,
											// so the next item reuses the same slot.
											if (StringCompare.a(GameList.i[index].d, "", false) == 0)
											{
												continue;
											}
											GameList.i[index].p = "videos";
											title = ((MediaObject)resource).c();
											if (StringUtil.ai(title) > 4 && StringCompare.a(StringUtil.au(StringUtil.aj(title), 4), ".mp4", false) == 0 | StringCompare.a(StringUtil.au(StringUtil.aj(title), 4), ".m4v", false) == 0 | StringCompare.a(StringUtil.au(StringUtil.aj(title), 4), ".mkv", false) == 0)
											{
												title = StringUtil.aq(title, 1, StringUtil.ai(title) - 4);
											}
											GameList.i[index].e = title;
											GameList.i[index].f = title;
											GameList.i[index].w = 90001;
											GameList.i[index].r = "GETRATING";
											if (resource.e() != null)
											{
												GameList.i[index].i = resource.e();
											}
											// The year is the text before the first "-" of d().
											// Example: "2004-05-01" gives "2004". A result of
											// "1900" is cleared below.
											if (((MediaObject)resource).d() != null)
											{
												if (StringCompare.a(((MediaObject)resource).d(), "", false) != 0)
												{
													GameList.i[index].f = StringUtil.ax(((MediaObject)resource).d(), "-")[0];
													if (StringCompare.a(StringUtil.ba(GameList.i[index].f), "1900", false) == 0 && videoItem.d() != null && StringCompare.a(videoItem.d(), "", false) != 0)
													{
														GameList.i[index].f = StringUtil.ax(videoItem.d(), "-")[0];
													}
												}
												else if (videoItem.d() != null && StringCompare.a(videoItem.d(), "", false) != 0)
												{
													GameList.i[index].f = StringUtil.ax(videoItem.d(), "-")[0];
												}
											}
											else if (videoItem.d() != null && StringCompare.a(videoItem.d(), "", false) != 0)
											{
												GameList.i[index].f = StringUtil.ax(videoItem.d(), "-")[0];
											}
											if (StringCompare.a(StringUtil.ba(GameList.i[index].f), "1900", false) == 0)
											{
												GameList.i[index].f = "";
											}
											GameList.i[index].s = resource.d();
											GameList.i[index].z = ((MediaObject)resource).e();
											// A description equal to the title (compared after
											// StringUtil.ba and aj) is cleared. An empty
											// description is looked up in MOVIES by exact NAME,
											// with quotes doubled.
											if (StringCompare.a(StringUtil.aj(StringUtil.ba(GameList.i[index].z)), StringUtil.aj(StringUtil.ba(GameList.i[index].e)), false) == 0)
											{
												GameList.i[index].z = "";
											}
											if (StringCompare.a(GameList.i[index].z, "", false) == 0)
											{
												GameList.i[index].z = DatabaseQuery.a(ref connection, "MOVIES", "Description", "[NAME]='" + StringUtil.@as(GameList.i[index].e, "'", "''") + "'", "");
											}
											AppState.oo = index;
											index = checked(index + 1);
										}
									}
									// When AppState.a() returns false, the method closes the
									// connection and returns at once, skipping lo(), hs(), hy()
									// and the placeholder step.
									if (!AppState.a())
									{
										if (connection != null)
										{
											connection.Close();
										}
										return;
									}
								}
								catch (Exception)
								{
								}
							}
						}
						lo();
					}
					else if (StringCompare.a(StringUtil.aj(location), StringUtil.aj(" - browse all - "), false) == 0)
					{
						// Each drive becomes an entry whose d is its root name, such as "C:\",
						// which the folder branch then lists.
						drives = DriveInfo.GetDrives();
						for (driveIndex = 0; driveIndex < drives.Length; driveIndex = checked(driveIndex + 1))
						{
							drive = drives[driveIndex];
							GameList.i[index].d = drive.Name;
							GameList.i[index].p = "videos";
							GameList.i[index].s = "1000";
							GameList.i[index].t = StringUtil.aj("[\\] " + drive.Name);
							GameList.i[index].e = StringUtil.ak("[\\] " + drive.Name);
							AppState.oo = index;
							index = checked(index + 1);
						}
					}
					else
					{
						// Directories are listed only outside playlist mode, that is, with listM3u
						// false and no group filter.
						entries = FileUtil.ae(location, "*.*", "*.*", false);
						for (entryIndex = 0; entryIndex < entries.Length; entryIndex = checked(entryIndex + 1))
						{
							entry = entries[entryIndex];
							if (entry is DirectoryInfo)
							{
								if (!listM3u & StringCompare.a(groupFilter, "", false) == 0)
								{
									isDvdFolder = false;
									// A folder with a video_ts subfolder is treated as a DVD.
									// Example: D:\Films\Alien gives d =
									// D:\Films\Alien\video_ts\Alien.dummyvob.
									tempPath = entry.FullName + "\\video_ts";
									if (FileUtil.t(ref tempPath))
									{
										isDvdFolder = true;
									}
									if (isDvdFolder)
									{
										GameList.i[index].d = entry.FullName + @"\video_ts\" + entry.Name + ".dummyvob";
										GameList.i[index].p = "videos";
										GameList.i[index].e = entry.Name;
										GameList.i[index].f = StringUtil.ak(StringUtil.ap(location, checked(StringUtil.ac(location, FileHelper.caz) + 1)));
										GameList.i[index].w = 90001;
										if (bo())
										{
											GameList.i[index].m = 1303;
										}
										// The first matching row's Description and yr, found by
										// exact NAME with quotes doubled, are copied into z and i.
										dvdInfo = DatabaseQuery.a(ref connection, "Select Description,yr from MOVIES where [NAME]='" + StringUtil.@as(GameList.i[index].e, "'", "''") + "'");
										if (dvdInfo.Rows.Count > 0)
										{
											GameList.i[index].z = dvdInfo.Rows[0][0].ToString();
											GameList.i[index].i = dvdInfo.Rows[0][1].ToString();
										}
										dvdInfo.Dispose();
										GameList.i[index].r = "GETRATING";
										AppState.oo = index;
										index = checked(index + 1);
									}
									else
									{
										GameList.i[index].d = entry.FullName;
										GameList.i[index].p = "videos";
										GameList.i[index].e = StringUtil.ak("[\\] " + entry.Name);
										GameList.i[index].s = "1000";
										GameList.i[index].f = StringUtil.ak(StringUtil.ap(location, checked(StringUtil.ac(location, FileHelper.caz) + 1)));
										AppState.oo = index;
										index = checked(index + 1);
									}
								}
							}
							else if (Path.GetExtension(entry.FullName) != "" && StringUtil.af(StringUtil.aj(";" + CategoryState.b + ";"), StringUtil.aj(Path.GetExtension(entry.FullName)) + ";") > 0)
							{
								// A file qualifies when its extension followed by ";" occurs in
								// ";" + CategoryState.b + ";", compared through StringUtil.aj.
								// Example: with ".avi;.mkv", Movie.mkv is looked up as ".mkv;" in
								// ";.avi;.mkv;".
								filePath = entry.FullName;
								fileTitle = Path.GetFileNameWithoutExtension(entry.FullName);
								addFile = true;
								isPlaylist = false;
								playlistText = "";
								// A .url shortcut's playlist address is the url key of its
								// InternetShortcut section. While bho is false, the first shortcut
								// with an address sets bho and may read the cached file under
								// GAMEEX\DOWNLOADS named by FileUtil.g of the address. It is read
								// when dhi() is true and the absolute StringUtil.bp result is
								// below 12.
								if (StringCompare.a(StringUtil.aj(Path.GetExtension(filePath)), ".url", false) == 0)
								{
									IniFile2 shortcut = new IniFile2(filePath);
									playlistUrl = shortcut.c("InternetShortcut", "url");
									fromCache = false;
									if (StringCompare.a(playlistUrl, "", false) != 0 & !bho)
									{
										bho = true;
										cacheFile = new EmulatorDatabase(FileUtil.ab() + "\\GAMEEX\\DOWNLOADS\\" + FileUtil.g(playlistUrl));
										if (cacheFile.dhi() && Math.Abs(StringUtil.bp(7, cacheFile.dhh(), StringUtil.bt(), 1, 1)) < 12L)
										{
											cacheReader = FileHelper.dhn(FileUtil.ab() + "\\GAMEEX\\DOWNLOADS\\" + FileUtil.g(playlistUrl));
											try
											{
												playlistText = cacheReader.ReadToEnd();
											}
											catch (Exception)
											{
											}
											cacheReader.Close();
											cacheReader.Dispose();
											cacheReader = null;
											fromCache = true;
										}
									}
									// Without the cache, the text comes from wb(playlistUrl), with
									// errors ignored. When StringUtil.ai of the text exceeds 70,
									// it is written to the cache file for later calls.
									if (!fromCache)
									{
										try
										{
											playlistText = wb(playlistUrl);
										}
										catch (Exception)
										{
										}
										if (StringUtil.ai(playlistText) > 70)
										{
											cacheWriter = FileHelper.a(FileUtil.ab() + "\\GAMEEX\\DOWNLOADS\\" + FileUtil.g(playlistUrl));
											try
											{
												cacheWriter.Write(playlistText);
											}
											catch (Exception)
											{
											}
											cacheWriter.Close();
											cacheWriter.Dispose();
										}
									}
									// A shortcut or .m3u file is treated as a playlist only when
									// its text contains "#EXTINF:"; otherwise addFile is cleared
									// and the file is not listed.
									if (StringUtil.af(playlistText, "#EXTINF:") > 0)
									{
										isPlaylist = true;
									}
									else
									{
										addFile = false;
									}
								}
								if (StringCompare.a(StringUtil.aj(Path.GetExtension(filePath)), ".m3u", false) == 0)
								{
									playlistReader = FileHelper.dhn(filePath);
									try
									{
										playlistText = playlistReader.ReadToEnd();
									}
									catch (Exception)
									{
									}
									playlistReader.Close();
									playlistReader.Dispose();
									playlistReader = null;
									if (StringUtil.af(playlistText, "#EXTINF:") > 0)
									{
										isPlaylist = true;
									}
									else
									{
										addFile = false;
									}
								}
								// Outside playlist mode, a playlist becomes one folder-like entry
								// with d = path + ":listm3u". Opening it re-enters this method,
								// which removes the suffix and sets listM3u.
								if (isPlaylist)
								{
									if (!listM3u & StringCompare.a(groupFilter, "", false) == 0)
									{
										GameList.i[index].d = filePath + ":listm3u";
										GameList.i[index].p = "videos";
										GameList.i[index].e = StringUtil.ak("[\\] " + fileTitle);
										GameList.i[index].s = "1000";
										GameList.i[index].f = "";
										AppState.oo = index;
										index = checked(index + 1);
										addFile = false;
										continue;
									}
									// In playlist mode, any playlist other than m3uSource is
									// passed over.
									if (listM3u | StringCompare.a(groupFilter, "", false) != 0 && StringCompare.a(m3uSource, entry.FullName, false) != 0)
									{
										continue;
									}
									seenGroups = "";
									// Part 0, the text before the first "#EXTINF:", is skipped.
									// Each entry is split on StringUtil.cdt, on cds when that
									// gives more parts, and on cdp when there is still no second
									// part.
									extInfEntries = StringUtil.ax(playlistText, "#EXTINF:");
									lastEntry = StringUtil.bl(extInfEntries);
									for (entryNumber = 1; entryNumber <= lastEntry; entryNumber = checked(entryNumber + 1))
									{
										entryLines = StringUtil.ax(extInfEntries[entryNumber], StringUtil.cdt);
										if (StringUtil.bl(entryLines) < StringUtil.bl(StringUtil.ax(extInfEntries[entryNumber], StringUtil.cds)))
										{
											entryLines = StringUtil.ax(extInfEntries[entryNumber], StringUtil.cds);
										}
										if (StringUtil.bl(entryLines) < 1)
										{
											entryLines = StringUtil.ax(extInfEntries[entryNumber], StringUtil.cdp);
										}
										// The first line holds the attributes and, after a comma,
										// the title; the next line holds the stream address.
										if (StringUtil.bl(entryLines) > 0 && StringUtil.af(entryLines[0], ",") > 1)
										{
											addFile = true;
											isGroup = false;
											groupTitle = "";
											// Example: the first line -1 tvg-logo="a.png"
											// group-title="News",BBC One yields groupTitle News
											// and logo a.png, since "logo=\"" also matches inside
											// tvg-logo.
											if (StringUtil.af(entryLines[0], "group-title=\"") > 0)
											{
												groupTitle = StringUtil.ba(StringUtil.ax(StringUtil.ax(entryLines[0], "group-title=\"")[1], "\"")[0]);
												// With a group filter, entries of other groups are
												// dropped. Without one, a grouped entry becomes a
												// group entry, and seenGroups, holding ";name;"
												// pieces, keeps each group to one entry. Example:
												// groups News, Sport, News give two entries.
												if (StringCompare.a(groupTitle, "", false) != 0)
												{
													if (StringCompare.a(groupFilter, "", false) != 0)
													{
														if (StringCompare.a(groupTitle, groupFilter, false) != 0)
														{
															addFile = false;
														}
													}
													else
													{
														isGroup = true;
													}
												}
											}
											if (isGroup)
											{
												if (StringUtil.af(seenGroups, ";" + StringUtil.aj(groupTitle) + ";") > 0)
												{
													addFile = false;
													continue;
												}
												seenGroups = seenGroups + ";" + StringUtil.aj(groupTitle) + ";";
											}
											logo = "";
											if (StringUtil.af(entryLines[0], "logo=\"") > 0)
											{
												logo = StringUtil.ax(StringUtil.ax(entryLines[0], "logo=\"")[1], "\"")[0];
											}
											xuiId = "";
											if (StringUtil.af(entryLines[0], "xui-id=\"") > 0)
											{
												xuiId = StringUtil.ax(StringUtil.ax(entryLines[0], "xui-id=\"")[1], "\"")[0];
												if (StringCompare.a(xuiId, "", false) != 0)
												{
													hasXuiIds = true;
													// The id is prefixed with 28 zeros and passed to
													// StringUtil.au with 16; the result goes into t.
													xuiId = StringUtil.au("0000000000000000000000000000" + xuiId, 16);
												}
											}
											if (addFile)
											{
												if (isGroup)
												{
													// A group entry's d carries ":m3ugroup=" and the
													// group title, so opening it lists that group's
													// items from the same playlist.
													hasM3uGroups = true;
													GameList.i[index].d = filePath + ":m3ugroup=" + groupTitle;
													GameList.i[index].p = "videos";
													GameList.i[index].e = StringUtil.ak("[\\] " + groupTitle);
													GameList.i[index].s = "1000";
													GameList.i[index].f = fileTitle;
													AppState.oo = index;
													index = checked(index + 1);
													addFile = false;
													m3uHandled = true;
												}
												else
												{
													// An item entry's d is the address line plus ":m3u".
													// f is the group title, or the playlist path when
													// there is no group, and s and t take the logo and
													// padded id.
													hasM3uItems = true;
													GameList.i[index].e = StringUtil.ba(StringUtil.ap(entryLines[0], checked(StringUtil.ac(entryLines[0], ",") + 1)));
													GameList.i[index].d = StringUtil.ba(entryLines[1]) + ":m3u";
													GameList.i[index].p = "videos";
													if (StringCompare.a(groupTitle, "", false) != 0)
													{
														GameList.i[index].f = groupTitle;
													}
													else
													{
														GameList.i[index].f = filePath;
													}
													GameList.i[index].s = logo;
													GameList.i[index].t = xuiId;
													GameList.i[index].r = "GETRATING";
													AppState.oo = index;
													index = checked(index + 1);
													addFile = false;
													m3uHandled = true;
												}
											}
										}
									}
								}
								// m3uHandled is only set in playlist mode, so the folder loop ends
								// after the one playlist it expands.
								if (m3uHandled)
								{
									break;
								}
								// Plain files are listed only outside playlist mode. Description
								// and yr come from MOVIES by exact match on the name shown.
								if (!listM3u & StringCompare.a(groupFilter, "", false) == 0)
								{
									if (addFile)
									{
										GameList.i[index].d = entry.FullName;
										GameList.i[index].p = "videos";
										GameList.i[index].e = StringUtil.aq(entry.Name, 1, StringUtil.ac(entry.Name, ".") - 1);
										GameList.i[index].f = StringUtil.ak(StringUtil.ap(location, checked(StringUtil.ac(location, FileHelper.caz) + 1)));
										GameList.i[index].w = 90001;
										fileInfo = DatabaseQuery.a(ref connection, "Select Description,yr from MOVIES where [NAME]='" + StringUtil.@as(GameList.i[index].e, "'", "''") + "'");
										if (fileInfo.Rows.Count > 0)
										{
											GameList.i[index].z = fileInfo.Rows[0][0].ToString();
											GameList.i[index].i = fileInfo.Rows[0][1].ToString();
										}
										fileInfo.Dispose();
										GameList.i[index].r = "GETRATING";
										AppState.oo = index;
										index = checked(index + 1);
									}
								}
							}
						}
					}
				}
				catch (Exception)
				{
				}
				// Sorting and xui-id handling follow the flags set while the playlist was read.
				lo();
				if (!(!hasM3uGroups & hasM3uItems | hasM3uGroups & !hasM3uItems))
				{
					hs();
				}
				if (hasXuiIds)
				{
					hy();
				}
			}
			// The connection is closed if it opened. If slot 1 is still empty, it becomes the
			// DefaultStrings.hw placeholder with an empty d, and AppState.oo, oq and np are set to
			// 1.
			if (connection != null)
			{
				connection.Close();
			}
			if (StringCompare.a(GameList.i[1].e, "", false) == 0)
			{
				GameList.i[1].e = Resources.DefaultStrings.hw;
				GameList.i[1].d = "";
				AppState.oo = 1;
				AppState.oq = 1;
				AppState.np = 1;
			}
		}
	}
}

/*
 * Builds the entry list for a file browser view, and runs a UPnP media server search that happens
 * only once. PopulateMediaList either lists the drive roots or lists one folder's subfolders and
 * files that are not read-only. The drive roots are cached in FileUtil.bs after the first
 * successful build. Entries are written from index 1, and the array is then cut down to the last
 * filled slot. The history in bck carries over between calls: a root listing clears it, and a
 * folder listing appends to it. The two UPnP methods share bna, bhg and bhk, so the finder is
 * created once and later calls return at once.
 */
using System;
using System.Collections;
using System.IO;
using System.Windows.Forms;
using UPNPLib;

public partial class MainForm : Form
{
	/// <summary>
	/// The caller must pass an array long enough for every root or folder item found. Slot 0 is
	/// never written here, and at the end the array is replaced by one of lastIndex + 1 slots.
	/// </summary>
	private void PopulateMediaList(string path, ref GameList.GameEntry[] entries)
	{
		if (path == null)
		{
			path = "";
		}
		// Text after "|&|" becomes filePattern when the split yields a second part, and otherwise
		// the pattern stays "*.*".
		string[] array = StringUtil.ax(path, "|&|");
		path = array[0];
		string filePattern = "*.*";
		if (StringUtil.bl(array) == 1)
		{
			filePattern = array[1];
		}
		path = StringUtil.@as(path, "\\", Logger.cba);
		if (StringCompare.a(path, "", false) != 0 & StringCompare.a(Logger.cba, "/", false) == 0 && path.Contains("/"))
		{
			path = StringUtil.@as(path, "//", "/");
			path = StringUtil.@as(path, "//", "/");
			path = StringUtil.@as(path, "//", "/");
			if (StringUtil.ai(path) > 1 && StringCompare.a(StringUtil.au(path, 1), "/", false) == 0)
			{
				path = StringUtil.aq(path, 1, StringUtil.ai(path) - 1);
			}
		}
		if (!StringUtil.ca(path, "*\\*") & !StringUtil.ca(path, "*/*"))
		{
			path = "";
		}
		AppState.pa = 1;
		// lastIndex tracks the highest slot filled so far and stays -1 while nothing is added.
		int index = 1;
		string excluded = "";
		int lastIndex = -1;
		string rootList = "";
		// The drive list is built only once and kept in FileUtil.bs. An exception is logged and
		// the build is tried again on the next call.
		if (!FileUtil.br)
		{
			try
			{
				// FileUtil.br is set to true before the drives are read, which is why the catch
				// below resets it so that a later call can retry.
				FileUtil.q("a");
				FileUtil.r("a");
				FileUtil.br = true;
				DriveInfo[] drives = DriveInfo.GetDrives();
				FileUtil.bs = new string[StringUtil.bl(drives) + 1];
				int num = StringUtil.bl(drives);
				for (int i = 0; i <= num; i++)
				{
					FileUtil.bs[i] = StringUtil.aj(StringUtil.aq(drives[i].Name, 1, 1));
				}
				// Array.BinarySearch below needs FileUtil.bs to be sorted, so it is sorted here
				// and again after each added value. A negative result means the value is not
				// present yet.
				Array.Sort<string>(FileUtil.bs);
				ArrayList arrayList = FileUtil.n();
				if (arrayList != null)
				{
					foreach (object obj in arrayList)
					{
						string text = ObjectConverter.a(obj);
						if (StringUtil.ai(text) >= 1)
						{
							string text2 = StringUtil.aj(StringUtil.aq(text, 1, 1));
							if (Array.BinarySearch<string>(FileUtil.bs, text2) < 0)
							{
								FileUtil.bs = (string[])ArrayResizer.a(FileUtil.bs, new string[StringUtil.bl(FileUtil.bs) + 1 + 1]);
								FileUtil.bs[StringUtil.bl(FileUtil.bs)] = text2;
								Array.Sort<string>(FileUtil.bs);
							}
						}
					}
				}
				// The values from FileUtil.o() are merged in the same way as those from
				// FileUtil.n(), so a value found in several sources is stored once.
				ArrayList arrayList2 = FileUtil.o();
				if (arrayList2 != null)
				{
					foreach (object obj2 in arrayList2)
					{
						string text3 = ObjectConverter.a(obj2);
						if (StringUtil.ai(text3) >= 1)
						{
							string text4 = StringUtil.aj(StringUtil.aq(text3, 1, 1));
							if (Array.BinarySearch<string>(FileUtil.bs, text4) < 0)
							{
								FileUtil.bs = (string[])ArrayResizer.a(FileUtil.bs, new string[StringUtil.bl(FileUtil.bs) + 1 + 1]);
								FileUtil.bs[StringUtil.bl(FileUtil.bs)] = text4;
								Array.Sort<string>(FileUtil.bs);
							}
						}
					}
				}
			}
			catch (Exception ex)
			{
				Logger.d(ex.Message + StringUtil.cdv + ex.StackTrace);
				FileUtil.br = false;
				// After a failure, FileUtil.bs keeps what was built so far, or becomes an empty
				// array if nothing was built, so the loop below can still run.
				if (FileUtil.bs == null)
				{
					FileUtil.bs = new string[0];
				}
			}
		}
		// Each cached value becomes a root followed by ":\\", with ";" between roots. For example,
		// C and D give "C:\;D:\".
		foreach (string text6 in FileUtil.bs)
		{
			if (StringCompare.a(rootList, "", false) != 0)
			{
				rootList += ";";
			}
			rootList = rootList + text6 + ":\\";
		}
		rootList = StringUtil.@as(rootList, ";;", ";");
		rootList = StringUtil.@as(rootList, ";;", ";");
		rootList = StringUtil.@as(rootList, ";;", ";");
		rootList = StringUtil.@as(rootList, ";;", ";");
		string[] roots = StringUtil.ax(rootList, ";");
		// seen holds every root already listed, each wrapped in ";" on both sides, so a root that
		// appears twice yields one entry.
		string seen = "";
		// An empty path, including one blanked above, or "root" lists the drive roots and clears
		// the history in bck.
		if (StringCompare.a(path, "", false) == 0 || StringCompare.a(path, "root", false) == 0)
		{
			bck = "";
			int num4 = StringUtil.bl(roots);
			for (int l = 0; l <= num4; l++)
			{
				roots[l] = StringUtil.ba(roots[l]);
				try
				{
					string[] array3 = StringUtil.ax(roots[l], "|");
					for (int m = 0; m < array3.Length; m++)
					{
						string text8 = array3[m];
						if (StringUtil.af(seen, ";" + StringUtil.ba(StringUtil.aj(text8)) + ";") <= 0)
						{
							seen = seen + ";" + StringUtil.ba(StringUtil.aj(text8)) + ";";
							try
							{
								DirectoryInfo directoryInfo = new DirectoryInfo(text8);
								entries[index].d = StringUtil.ak(directoryInfo.FullName);
								entries[index].p = "media";
								entries[index].s = "1000";
								entries[index].t = StringUtil.ak("[\\] " + directoryInfo.Name);
								entries[index].e = StringUtil.ak("[\\] (" + directoryInfo.Name + ")");
								// Roots whose name does not end in ":" or ":\\" get "ZZ" after the
								// "[\\]" marker in t, and a different e form.
								if (!(StringCompare.a(StringUtil.au("  " + directoryInfo.Name, 1), ":", false) == 0 | StringCompare.a(StringUtil.au("  " + directoryInfo.Name, 2), ":\\", false) == 0))
								{
									entries[index].t = StringUtil.ak("[\\]ZZ" + directoryInfo.Name);
									entries[index].e = StringUtil.ak("[\\] " + directoryInfo.Name);
								}
								lastIndex = index;
								index++;
							}
							catch (Exception ex4)
							{
								entries[index].d = text8;
								entries[index].p = "media";
								entries[index].s = "1000";
								entries[index].t = StringUtil.ak("[\\] " + Path.GetFileName(text8));
								entries[index].e = StringUtil.ak("[\\] " + Path.GetFileName(text8));
								lastIndex = index;
								index++;
							}
						}
					}
				}
				catch (Exception ex5)
				{
				}
			}
			// hz runs on the filled array before the final resize.
			hz(ref entries);
		}
		else
		{
			// bck records each path opened, separated by "|||||", and the new path is always
			// appended first.
			if (StringCompare.a(bck, "", false) != 0)
			{
				bck += "|||||";
			}
			bck += path;
			try
			{
				if (StringUtil.af(bck, "|||||") > 0)
				{
					// The history is cut back at the first element of array4 that equals path, at
					// position k. bck is rebuilt from elements 0 to k-1 and path is appended
					// again. With elements A, B, C, B and path B, k is 1, so bck ends as
					// "A|||||B".
					string[] array4 = StringUtil.ax(bck, "|||||");
					int num5 = 0;
					int num6 = StringUtil.bl(array4) - 1;
					for (num5 = 0; num5 <= num6; num5++)
					{
						if (StringCompare.a(array4[num5], path, false) == 0)
						{
							num5--;
							bck = "";
							int num7 = num5;
							for (int n = 0; n <= num7; n++)
							{
								if (StringCompare.a(bck, "", false) != 0)
								{
									bck += "|||||";
								}
								bck += array4[n];
							}
							if (StringCompare.a(bck, "", false) != 0)
							{
								bck += "|||||";
							}
							bck += path;
							break;
						}
					}
				}
				// FileUtil.ah receives the folder path, "*.*" and the pattern taken from the "|&|"
				// suffix.
				FileSystemInfo[] array5 = FileUtil.ah(path, "*.*", filePattern, false);
				for (int num8 = 0; num8 < array5.Length; num8++)
				{
					FileSystemInfo fileSystemInfo = array5[num8];
					// Folders and files both become "videos" entries. Folders also get s "1000"
					// and their own full path in r.
					if (fileSystemInfo is DirectoryInfo)
					{
						entries[index].d = fileSystemInfo.FullName;
						entries[index].p = "videos";
						entries[index].e = " [\\] " + fileSystemInfo.Name;
						entries[index].s = "1000";
						entries[index].f = StringUtil.ak(StringUtil.ap(path, StringUtil.ac(path, Logger.cba) + 1));
						entries[index].r = fileSystemInfo.FullName;
						lastIndex = index;
						index++;
					}
					else
					{
						// Files marked read-only are skipped, while a file whose attributes cannot
						// be read is kept.
						bool flag3 = true;
						try
						{
							if ((fileSystemInfo.Attributes & FileAttributes.ReadOnly) == FileAttributes.ReadOnly)
							{
								flag3 = false;
							}
						}
						catch (Exception ex6)
						{
							flag3 = true;
						}
						if (flag3 && StringUtil.af(excluded, ";" + StringUtil.aj(fileSystemInfo.FullName) + ";") <= 0)
						{
							entries[index].d = fileSystemInfo.FullName;
							entries[index].p = "videos";
							if (StringUtil.ac(fileSystemInfo.Name, ".") > 1)
							{
								entries[index].e = StringUtil.aq(fileSystemInfo.Name, 1, StringUtil.ac(fileSystemInfo.Name, ".") - 1);
							}
							else
							{
								entries[index].e = fileSystemInfo.Name;
							}
							entries[index].f = StringUtil.ak(StringUtil.ap(path, StringUtil.ac(path, Logger.cba) + 1));
							entries[index].r = StringUtil.aq(entries[index].d, 1, StringUtil.ac(entries[index].d, Logger.cba) - 1);
							lastIndex = index;
							index++;
						}
					}
				}
			}
			catch (Exception ex7)
			{
				// An error while listing is logged, and the entries added before it remain. ht
				// still runs afterwards.
				Logger.d(ex7.Message + StringUtil.cdv + ex7.StackTrace);
			}
			ht(ref entries);
			int num9 = StringUtil.bl(entries);
			// The loop starts at slot 1 and stops after the first slot whose d is empty, leaving
			// the later slots untouched.
			for (int num10 = 1; num10 <= num9; num10++)
			{
				entries[num10].e = StringUtil.ba(entries[num10].e);
				if (StringCompare.a(entries[num10].d, "", false) == 0)
				{
					break;
				}
			}
		}
		// When slot 1 has an empty e, lastIndex becomes -1, so the resize below yields an empty
		// array.
		if (StringCompare.a(entries[1].e, "", false) == 0)
		{
			lastIndex = -1;
		}
		// For example, items in slots 1 to 5 give an array of six slots, with slot 0 unused.
		entries = (GameList.GameEntry[])ArrayResizer.a(entries, new GameList.GameEntry[lastIndex + 1]);
	}

	private void DiscoverUpnpServers()
	{
		// bhk means the search is finished. When ConfigParser.h() holds, no search runs and the
		// flag is set at once.
		if (ConfigParser.h())
		{
			bhk = true;
			return;
		}
		// Nothing inside this method's loop sets bhk, so the wait ends early only if other code
		// sets it.
		if (bhk)
		{
			return;
		}
		try
		{
			// The finder is created and started only while bna is null, so a repeat call waits on
			// the search that already exists. bhj is cleared just before a new search starts.
			if (bna == null)
			{
				bhk = false;
				bhj.Clear();
				bna = new UPnPDeviceFinderClass();
				bhg = bna.CreateAsyncFind("urn:schemas-upnp-org:device:MediaServer:1", 0U, n);
				bna.StartAsyncFind(bhg);
			}
			int start = cm();
			// The loop polls every 25 ms for up to 23000 ms, or until bhk is set elsewhere.
			while (cm() < start + 23000)
			{
				if (bhk)
				{
					break;
				}
				vr(25);
			}
		}
		catch (Exception ex)
		{
		}
		// bhk is set even after a timeout or error, so every later call returns immediately.
		bhk = true;
	}

	/// <summary>
	/// Runs the same search and wait as DiscoverUpnpServers, but logs when a new search starts.
	/// When quiet is false, ll() runs before the wait and lo() runs after it.
	/// </summary>
	private void SearchUpnpServers(bool quiet)
	{
		if (ConfigParser.h())
		{
			bhk = true;
			return;
		}
		if (bhk)
		{
			return;
		}
		if (!quiet)
		{
			ll();
		}
		try
		{
			if (bna == null)
			{
				Logger.h("Starting Search for UPNP Media Servers");
				bhk = false;
				bhj.Clear();
				bna = new UPnPDeviceFinderClass();
				bhg = bna.CreateAsyncFind("urn:schemas-upnp-org:device:MediaServer:1", 0U, n);
				bna.StartAsyncFind(bhg);
			}
			int start = cm();
			while (cm() < start + 23000)
			{
				if (bhk)
				{
					break;
				}
				// On each poll AppState.qt and AppState.qu are cleared and ed() is called, whereas
				// DiscoverUpnpServers only calls vr.
				AppState.qt = "";
				AppState.qu = "";
				vr(25);
				ed();
			}
		}
		catch (Exception ex)
		{
		}
		if (!quiet)
		{
			lo();
		}
		// As in DiscoverUpnpServers, bhk ends true after success, timeout or an error.
		bhk = true;
	}
}

/*
 * Fills the caller's GameEntry array, from index 1 upward, with the media browser listing for one
 * location, then replaces it with a new array whose length is lastEntry + 1. When path is "" or
 * "root", it adds an entry for each UpnpDeviceEntry in bhj and for each configured media folder;
 * drive roots get a drive-type label. Any other path is appended to the "|||||"-joined trail in
 * bcj, and a "...." entry leads back to the previous trail element or "root". The rest of the
 * listing comes from a UPnP container when path starts with "C:\" plus a device FriendlyName, and
 * from the file system otherwise.
 */
using System;

public partial class MainForm : System.Windows.Forms.Form
{

	private void PopulateMediaList(string path, ref GameList.GameEntry[] entries)

	{
		int audioCount = 0;
		System.Collections.IEnumerator browseEnumerator = null, serviceEnumerator = null, deviceEnumerator = null;
		// serialNumber, maxComponentLength and fileSystemFlags are only passed by ref to
		// VolumeInfo.b; their values are not read afterwards.
		uint serialNumber = 0;
		int maxComponentLength = 0, fileSystemFlags = 0;
		bool deviceFound = false;
		int pathIndex;
		if (!StringUtil.ca(path, "*\\*") & !StringUtil.ca(path, "*/*"))
		{
			path = "";
		}
		AppState.pa = 1;
		// Filling starts at index 1, so index 0 is never written here. lastEntry stays -1 until an
		// entry is added, and -1 gives a zero-length array at the end. Writes through nextEntry
		// are unchecked, so the caller's array must have room for every entry added.
		var nextEntry = 1;
		var karaokeFiles = "";
		var lastEntry = -1;
		string[] paths = {};
		// Seven configured values are joined with ';'. A key whose value is empty, such as an
		// unset "otherVideoPath", leaves two separators side by side, for example "c:\;;".
		var pathList = ConfigReader.a("VideoPath", "c:\\") + ";" + ConfigReader.a("Pictures", "Paths", "c:\\") + ";" + ConfigReader.a("MusicPlayList", "") + ";" + ConfigReader.a("eBook", "Paths", "c:\\") + ";" + ConfigReader.a("KARAOKE", "PATH", "C:\\") + ";" + ConfigReader.a("otherVideoPath", "") + ";" + ConfigReader.a("TVVideoPath", "");
		if (bo())
		{
			// The extra ButtonState.s path is appended only when bo() returns true.
			pathList += ';' + ButtonState.s;
		}

		// The same call with ";;" and ";" runs four times in a row before the list is split on
		// ';'.
		pathList = StringUtil.@as(pathList,";;",";");
		pathList = StringUtil.@as(pathList,";;",";");
		pathList = StringUtil.@as(pathList,";;",";");
		pathList = StringUtil.@as(pathList,";;",";");
		var configuredPaths = StringUtil.ax(pathList,";");
		int index;
		for (index = StringUtil.bl(configuredPaths), pathIndex = 0;pathIndex <= index;pathIndex++)
		{
			if (StringCompare.a(StringUtil.@as(StringUtil.@as(configuredPaths[pathIndex], " ", ""), StringUtil.cdv, ""), "",false)!= 0) 
			{
				var duplicate =false;
				int lastKnown, knownIndex;
				for (lastKnown = StringUtil.bl(paths), knownIndex = 0; knownIndex <= lastKnown; knownIndex++)
				{
                    if (StringCompare.a(StringUtil.@as(StringUtil.@as(StringUtil.aj(paths[knownIndex])," ", ""), StringUtil.cdv, ""),StringUtil.@as(StringUtil.@as(StringUtil.aj(configuredPaths[pathIndex])," ",""),StringUtil.cdv, ""),false) == 0)
					{
							duplicate = true;
					}
				}
				if (!duplicate)
				{
					if (FileUtil.t(ref configuredPaths[pathIndex]))
					{
						paths =(string[])ArrayHelper.a(paths, new string[ StringUtil.bl(paths) + 1+1]); 
						paths[ StringUtil.bl(paths)] = configuredPaths[pathIndex];
					}
				}
			}
		}
		paths = StringUtil.ax(pathList,";");
		// Each processed folder is recorded here as ";folder;", after the StringUtil.ba and
		// StringUtil.aj calls. The record is made before FileUtil.t is checked, so a folder that
		// fails that check is still marked as seen.
		var seenPaths = "";
		if (StringCompare.a(path, "",false) == 0 | StringCompare.a(path, "root",false) == 0)
		{
			path = "";
			// At root the navigation trail in bcj starts over, so the next browse call begins a
			// fresh trail.
			bcj = "";
			// pn() runs before bhj is read, both here and in the browse branch.
			pn();
			if (bhj.Count > 0)
			{
				try
				{
					deviceEnumerator = bhj.GetEnumerator();
					while (deviceEnumerator.MoveNext())
					{
						var device = (UpnpDeviceEntry)deviceEnumerator.Current;
						// Device entries get "[\\]ZZ" in t and a d of "C:\" plus FriendlyName. The
						// browse branch later matches path against that same "C:\" plus
						// FriendlyName to pick the device.
						entries[nextEntry].t = StringUtil.ak("[\\]ZZ" + device.a.FriendlyName);
						entries[nextEntry].e = StringUtil.ak("[\\] " + device.a.FriendlyName);
						entries[nextEntry].d = "C:\\" + device.a.FriendlyName;
						entries[nextEntry].p = "videos";
						entries[nextEntry].s = "1000";
						lastEntry = nextEntry;
						nextEntry++;
					}

				}
				finally
				{
					// The enumerator is disposed in finally, so it is released even when filling
					// an entry throws.
					if (deviceEnumerator is System.IDisposable)
					{
						(deviceEnumerator as System.IDisposable).Dispose();
					}
				}
			}
			int lastIndex = StringUtil.bl(paths);
			 for (index = 0; index <= lastIndex; index++)
            {
                // The tokens "[myvideos]" and "[mypictures]" are passed to BoolParser.a, each with
                // a '|'-joined pair of folders. One side is FileUtil.aw() or the user's My
                // Pictures folder from Environment.GetFolderPath; the other is the CommonVideo or
                // CommonPictures value under the Shell Folders key.
                paths[index] = StringUtil.ba(paths[index]);
                paths[index] = BoolParser.a(paths[index], "[myvideos]", FileUtil.aw() + "|" + AppState.RegistryReader.a(RegistryHives.RegistryHive.b, "SOFTWARE\\Microsoft\\Windows\\CurrentVersion\\Explorer\\Shell Folders", "CommonVideo", ""));
                paths[index] = BoolParser.a(paths[index], "[mypictures]", System.Environment.GetFolderPath(System.Environment.SpecialFolder.MyPictures) + "|" + AppState.RegistryReader.a(RegistryHives.RegistryHive.b, "SOFTWARE\\Microsoft\\Windows\\CurrentVersion\\Explorer\\Shell Folders", "CommonPictures", ""));
                // An exception abandons the remaining '|' parts of the current configured path and
                // is swallowed; the outer loop continues with the next path.
                try
                {
                    // A configured path can hold several folders separated by '|', and each part
                    // is handled on its own.
                    var parts = StringUtil.ax(paths[index],"|");
                    for (int partIndex = 0; partIndex < parts.Length; partIndex+=1)
					{
						string folder = parts[partIndex];
                        if ((StringUtil.af(seenPaths, ";" + StringUtil.ba(StringUtil.aj(folder))+";") <= 0))
                        {
                            seenPaths += ";" + StringUtil.ba(StringUtil.aj(folder)) + ";";
                            // FileUtil.t takes folder by ref, so the folder used from here on is
                            // the value after that call. Folders for which fl returns true are
                            // skipped.
                            if ((FileUtil.t(ref folder) && !fl(folder)))
                            {
                                if ((fm(folder)))
                                {
                                    // When fm(folder) is true, the first subdirectory replaces the
                                    // folder. If there is none, Directory.GetDirectories(...)[0]
                                    // throws, and the catch below drops the rest of this
                                    // configured path.
                                    folder = System.IO.Directory.GetDirectories(folder)[0];
                                }
                                var folderInfo = new System.IO.DirectoryInfo(folder);
                                entries[nextEntry].d = folderInfo.FullName;
                                entries[nextEntry].p = "media";
                                entries[nextEntry].s = "1000";
                                // DirectoryInfo.Name of a drive root such as "D:\" is the root
                                // itself, so these comparisons against ":" and ":\\" pick out
                                // drive roots for the labelled-drive branch.
                                if ((StringCompare.a(StringUtil.au( "  " + folderInfo.Name,1), ":",false) == 0 | StringCompare.a(StringUtil.au( "  " + folderInfo.Name,2), ":\\",false) == 0))
                                {
                                    var volumeName = StringUtil.j(200);
                                    var fileSystemName = StringUtil.j(200);
                                    string rootName ;
									// rootName is reset from folderInfo.Name before each
									// VolumeInfo call because both calls take it by ref and may
									// change it.
									rootName=folderInfo.Name;
                                    int driveType = VolumeInfo.a(ref rootName);
									rootName=folderInfo.Name;
									VolumeInfo.b(ref rootName, ref volumeName, 200, ref serialNumber, ref maxComponentLength, ref fileSystemFlags, ref fileSystemName, 200);
                                    var driveLabel = "";
                                    // The label comes from the number VolumeInfo.a returned: 3 and
                                    // unknown values use the volume name, 5 is "CD/DVD", 6 is "RAM
                                    // Disc", 4 uses resource string lh, and 2 is floppy or
                                    // removable.
                                    switch (driveType)
                                    {
                                        case 3:
                                            // A type-3 drive whose name matches the root of
                                            // Environment.SystemDirectory under
                                            // StringUtil.al(...,1) and StringUtil.aj is labelled
                                            // "System", whatever its volume name.
                                            if ((StringCompare.a(StringUtil.aj(StringUtil.al(folderInfo.Name, 1)), StringUtil.aj(StringUtil.al(System.IO.Directory.GetDirectoryRoot(System.Environment.SystemDirectory), 1)),false) == 0))
                                            {
                                                driveLabel = "System";
                                            }
                                            else if ((StringCompare.a(StringUtil.@as(StringUtil.ba(volumeName), " ", ""), "",false) == 0 | StringUtil.ai(StringUtil.@as(StringUtil.ba(volumeName), " ", "")) < 3))
                                            {
                                                // The generic "Local Disk" label is used when the
                                                // volume name with spaces removed is empty, or when
                                                // StringUtil.ai of it is below 3.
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
                                            // For type 2, a name whose StringUtil.al(...,2) result
                                            // matches "a:" is labelled "3.5 Floppy". Every other
                                            // type-2 drive is "Removable Disc".
                                            if ((StringCompare.a(StringUtil.al(StringUtil.aj(folderInfo.Name), 2),"a:",false) == 0))
                                            {
                                                driveLabel = "3.5 Floppy";
                                            }
                                            else
                                            {
                                                driveLabel = "Removable Disc";
                                            }
                                            break;
                                        default:
                                            if ((StringCompare.a(StringUtil.@as(StringUtil.ba(volumeName), " ", ""), "",false) == 0 | StringUtil.ai(StringUtil.@as(StringUtil.ba(volumeName), " ", "")) < 3))
                                            {
                                                driveLabel = "Local Disk";
                                            }
                                            else
                                            {
                                                driveLabel = StringUtil.ba(volumeName);
                                            }
                                            break;
                                    }
                                    // Drive roots get a t prefix of "[\\][" while folders and
                                    // devices get "[\\]ZZ", so the two groups carry different t
                                    // prefixes.
                                    entries[nextEntry].t = StringUtil.aj("[\\][" + folderInfo.Name);
                                    entries[nextEntry].e = StringUtil.ak("[\\] " + driveLabel + " (" + folderInfo.Name + ")");
                                }
                                else
                                {
                                    entries[nextEntry].t = StringUtil.ak("[\\]ZZ" + folderInfo.Name);
                                    entries[nextEntry].e = StringUtil.ak("[\\] " + folderInfo.Name);
                                    // A folder matching the CommonPictures or CommonVideo value
                                    // under Shell Folders has " SHARED" appended to its e.
                                    if ((StringCompare.a(StringUtil.ba(StringUtil.aj(folder)),StringUtil.aj(StringUtil.ba(AppState.RegistryReader.a(RegistryHives.RegistryHive.b, "SOFTWARE\\Microsoft\\Windows\\CurrentVersion\\Explorer\\Shell Folders", "CommonPictures", "").ToString())),false) == 0 | StringCompare.a(StringUtil.ba(StringUtil.aj(folder)), StringUtil.aj(StringUtil.ba(AppState.RegistryReader.a(RegistryHives.RegistryHive.b, "SOFTWARE\\Microsoft\\Windows\\CurrentVersion\\Explorer\\Shell Folders", "CommonVideo", "").ToString())),false) == 0))
                                    {
                                        entries[nextEntry].e += " SHARED";
                                    }
                                }
                                lastEntry = nextEntry;
                                nextEntry++;
                            }
                        }
                    }
                }
                catch (Exception)
                {
                }
            }
            // hz runs on the root entries before the count check below.
            this.hz(ref entries);

			// nextEntry equal to 2 means exactly one root entry, at index 1, was added. Its d is
			// opened directly by recursion, and that inner call sizes the array itself. bcj is
			// cleared afterwards, and the early return skips the sizing in this outer call.
			if (nextEntry== 2)
			{
				PopulateMediaList(entries[1].d,ref  entries);
                bcj = "";
                return;
			}
		}
		else
		{
			// The trail grows by one element per call. For example, "D:\Movies" then "D:\Movies\A"
			// gives "D:\Movies|||||D:\Movies\A".
			if (StringCompare.a(bcj, "",false) != 0)
			{
				bcj+="|||||";
			}
			bcj+= path;
			try
			{
				if (StringUtil.af(bcj,"|||||") > 0)
				{
					var history = StringUtil.ax(bcj,"|||||");
					int historyIndex = 0;
					bool found = false;
					int lastHistory;
					// The loop bound is one less than StringUtil.bl(history), so the newly
					// appended path itself is left out of the search. A match means an earlier
					// trail element was revisited.
					for (lastHistory = StringUtil.bl(history) - 1, historyIndex = 0; historyIndex <= lastHistory; historyIndex++)
					{
						if (StringCompare.a(history[historyIndex],path,false) == 0)
						{
							found = true;
							// After a match, historyIndex points one element before the match. bcj
							// is rebuilt from history[0] up to that point and path is appended
							// again, so the trail is cut back to the revisited location. For
							// example, a match at index 0 gives historyIndex -1, a trail holding
							// only path, and a "...." entry leading to "root".
							historyIndex--;
							bcj = "";
                            int keepUpTo;
							int copyIndex;
							for (keepUpTo = historyIndex, copyIndex = 0; copyIndex <= keepUpTo; copyIndex++)
							{
								if (StringCompare.a(bcj, "",false) != 0)
								{
									bcj+="|||||";
								}
								bcj+= history[copyIndex];
							}
							if (StringCompare.a(bcj, "",false) != 0)
							{
								bcj+="|||||";
							}
							bcj+= path;
							break;
						}
					}
					string parentPath;
					if (!found)
					{
						// Without a match, the loop leaves historyIndex one past lastHistory, and
						// this decrement points it at history[lastHistory], the element just
						// before the appended path.
						historyIndex--;
					}
					if (historyIndex >= 0)
					{
						parentPath = history[historyIndex];
					}
					else
					{
						parentPath = "root";
					}
					// The "...." entry ends with d and r set to parentPath, p "videos" and s
					// "1000". t and e keep the "[\\]  ...." forms.
					entries[nextEntry].d = "[\\]  ....";
					entries[nextEntry].t = "[\\]  ....";
					entries[nextEntry].p = "videos";
					entries[nextEntry].e = " [\\]  ....";
					entries[nextEntry].s = "1000";
					entries[nextEntry].r = "[\\]  ....";
					entries[nextEntry].d = parentPath;
					entries[nextEntry].p = "videos";
					entries[nextEntry].s = "1000";
					entries[nextEntry].r = parentPath;
					lastEntry = nextEntry;
					nextEntry++;
				}
				else
				{
					// A trail with a single element goes back to "root".
					entries[nextEntry].d = "[\\]  ....";
					entries[nextEntry].t = "[\\]  ....";
					entries[nextEntry].p = "videos";
					entries[nextEntry].e = " [\\]  ....";
					entries[nextEntry].s = "1000";
					entries[nextEntry].r = "[\\]  ....";
					entries[nextEntry].d = "root";
					entries[nextEntry].p = "videos";
					entries[nextEntry].s = "1000";
					entries[nextEntry].r = "root";
					lastEntry = nextEntry;
					nextEntry++;
				}
				pn();
				// containerId stays "0" unless path carries a "==-==" part. Device entries made at
				// root have no such part.
				var containerId = "0";
				int deviceIndex = 0;
				var deviceName = "";
				if (bhj.Count > 0)
				{
					try
					{
						browseEnumerator = bhj.GetEnumerator();
						while (browseEnumerator.MoveNext())
						{
							var deviceEntry = (UpnpDeviceEntry)browseEnumerator.Current;
							// deviceIndex counts the devices passed before the match. The device
							// is then fetched again as bhj[deviceIndex], so that index has to line
							// up with the enumeration order.
							if ((StringUtil.af(path,"C:\\" + deviceEntry.a.FriendlyName) == 1))
							{
								deviceName = deviceEntry.a.FriendlyName;
								string[] pathParts;
								pathParts = StringUtil.ax(path,"==-==");
								// Container entries made below store d as "C:\" + device name +
								// "==-==" + item.a(). Here the part after "==-==" becomes
								// containerId for bb.
								if ((StringUtil.bl(pathParts) == 1))
								{
									containerId = pathParts[1];
								}
								deviceFound = true;
								break;
							}
							deviceIndex += 1;
						}
					}
					finally
					{
						if (browseEnumerator is IDisposable)
						{
							(browseEnumerator as IDisposable).Dispose();
						}
					}
				}
				UPNPLib.IUPnPDevice upnpDevice;
				if (deviceFound)
				{
					upnpDevice = ((UpnpDeviceEntry) bhj[deviceIndex]).a;
					try
					{
			   			 serviceEnumerator = ((upnpDevice.Services).GetEnumerator());
						while (serviceEnumerator.MoveNext())
						{
							UPNPLib.UPnPService service = (UPNPLib.UPnPService)serviceEnumerator.Current;

							// The device's ContentDirectory:1 service is stored in bhl before bb
							// runs. If no such service is found, bhl keeps whatever value it held
							// before.
							if (StringCompare.a(service.ServiceTypeIdentifier, "urn:schemas-upnp-org:service:ContentDirectory:1",false) == 0)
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
							(serviceEnumerator as IDisposable).Dispose();
						}
					}
					MediaObject[] items = null;
					items = bb(containerId);
					if (items!= null)
					{
						MediaObject[] itemList= items;
						for (int itemIndex = 0; itemIndex < itemList.Length; itemIndex+=1)
						{
							MediaObject item = itemList[itemIndex];
							if ( item is MediaContainer)
							{
								if ((StringCompare.a(item.g(), "object.container.playlistContainer",false) != 0 | 1!= 0))
								{
									entries[nextEntry].t = StringUtil.ak("[\\]ZZ" + deviceName);
									// This d round-trips: the next call with it finds the device
									// by its "C:\" prefix and reads containerId from the part
									// after "==-==".
									entries[nextEntry].d = "C:\\" + deviceName + "==-==" + item.a();
									entries[nextEntry].p = "videos";
									entries[nextEntry].e = StringUtil.ak(" [\\] " + item.c());
									entries[nextEntry].s = "1000";
									lastEntry = nextEntry;
									nextEntry++;
								}
							}
							else if ((item is MediaObject | 1 != 0) && (StringUtil.af(StringUtil.aj(item.g()),"video") > 0 | StringUtil.af(StringUtil.aj(item.g()),"audio") > 0 | StringUtil.af(StringUtil.aj(item.g()),"music") > 0 | StringUtil.af(StringUtil.aj(item.g()),"image") > 0 | StringUtil.af(StringUtil.aj(item.g()),"picture") > 0 | StringUtil.af(StringUtil.aj(item.g()),"photo") > 0))
									{
									// Non-container items reach this point only when an af check
									// on item.g() finds video, audio, music, image, picture or
									// photo.
									var mediaItem =item;
									// Only MediaResource items become entries; other objects that
									// pass the type checks are skipped.
									if ((!((mediaItem == null)) && (mediaItem is MediaResource)))
									{
										try
										{
											var resource = (MediaResource) mediaItem;
											try
											{
												// If reading resource.djr()[0].k throws, the error
												// is swallowed and d is left as it was.
												entries[nextEntry].d = resource.djr()[0].k.ToString();
											}
											catch (Exception)
											{
											}
											if ((StringUtil.af( StringUtil.aj(item.g()),"audio") > 0 | StringUtil.af( StringUtil.aj(item.g()),"music") > 0))
											{
												audioCount += 1;
												entries[nextEntry].p = "audio";
											}
											else if ((StringUtil.af(StringUtil.aj(item.g()),"image") > 0 | StringUtil.af(StringUtil.aj(item.g()),"picture") > 0 | StringUtil.af(StringUtil.aj(item.g()),"photo") > 0))
											{
												entries[nextEntry].p = "picture";
											}
											else
											{
												entries[nextEntry].p = "video";
											}
											string title = ((MediaObject)resource).c();
											// A title longer than four characters that passes the
											// '.' check on its last four characters is cut to
											// StringUtil.ai(title) - 4 characters.
											if ((StringUtil.ai(title) > 4) && (StringUtil.af(StringUtil.au(StringUtil.aj(title),4),".") == 1))
											{
												title = StringUtil.aq(title,1,StringUtil.ai(title) - 4);
											}
											entries[nextEntry].e = title;
											entries[nextEntry].f = title;
											entries[nextEntry].r = title;
											if (resource.e() != null)
											{
												entries[nextEntry].i = resource.e();
											}
											// When resource.d() or mediaItem.d() is non-empty, f
											// is set to its first '-' separated part. Otherwise f
											// keeps the title.
											if (((MediaObject)resource).d() != null)
											{
												if (StringCompare.a(((MediaObject)resource).d(),"",false) != 0)
												{
													entries[nextEntry].f = StringUtil.ax(((MediaObject)resource).d(),"-")[0];
												}
												else if (((mediaItem.d() != null) && StringCompare.a(mediaItem.d(), "",false) != 0))
												{
													entries[nextEntry].f = StringUtil.ax(mediaItem.d(),"-")[0];
												}
											}
											else if (((mediaItem.d() != null) && StringCompare.a(mediaItem.d(), "",false) != 0))
											{
												entries[nextEntry].f = StringUtil.ax(mediaItem.d(),"-")[0];
											}
											// Audio and music items replace f and i with
											// resource.c() and resource.b().
											if (StringUtil.af(StringUtil.aj(item.g()),"audio") > 0 | StringUtil.af(StringUtil.aj(item.g()),"music") > 0)
											{
												entries[nextEntry].f = resource.c();
												entries[nextEntry].s = resource.e();
												entries[nextEntry].i = resource.b();
											}
											// This runs for every item type after the audio block,
											// so s ends as resource.d().
											entries[nextEntry].s = resource.d();
											entries[nextEntry].z = ((MediaObject)resource).e();
											lastEntry = nextEntry;
											// A failure anywhere in this block skips the item
											// without advancing nextEntry, so the next item reuses
											// the same slot.
											nextEntry++;
										}
										catch (Exception)
										{
										}
									}
								}

							}
						}
				}
				else
				{
					// Entries from FileUtil.ah are told apart with "is DirectoryInfo": subfolders
					// become "videos" entries, and files are filtered by extension below.
					var files = FileUtil.ah(path,"*.*","*.*",false);
					for (int fileIndex = 0; fileIndex < files.Length; fileIndex+=1)
					{
						var file = files[fileIndex];
						if (file is System.IO.DirectoryInfo)
						{
							entries[nextEntry].d = file.FullName;
							entries[nextEntry].p = "videos";
							entries[nextEntry].e = StringUtil.ak(" [\\] " + file.Name);
							entries[nextEntry].s = "1000";
							entries[nextEntry].f = StringUtil.ak(StringUtil.ap(path, StringUtil.ac(path, FileHelper.caz) + 1));
							entries[nextEntry].r = file.FullName;
							lastEntry = nextEntry;
							nextEntry++;
						}
						else if (System.IO.Path.GetExtension(file.FullName) != "" && (StringUtil.af(StringUtil.aj(";" + CategoryState.cap + ";*.mp1;*.mp2;*.mp3;*.ogg;*.wma;*.wav;*.m4a;*.flac;*.png;*.gif;*.jpg;*.jpeg;*.bmp;*.pdf;*.kar;*.cdg;*.cbr;*.cbz;*.cbt;*.txt;"), StringUtil.aj(System.IO.Path.GetExtension(file.FullName)) + ";") > 0))
						{
							bool include = true;
							// Read-only files get no entry.
							if ((file.Attributes & System.IO.FileAttributes.ReadOnly) == System.IO.FileAttributes.ReadOnly)
							{
								include = false;
							}
							if (include)
							{
								// The switch works on four-character endings, so ".flac" and
								// ".jpeg" appear as "flac" and "jpeg".
								switch (StringUtil.aj(StringUtil.au(StringUtil.aj(file.FullName),4)))
								{
									case ".sid":
									case ".mp1":
									case ".mp2":
									case ".mp3":
									case ".ogg":
									case ".wma":
									case ".wav":
									case ".m4a":
									case "flac":
										audioCount += 1;
										break;
								}
								// When FileHelper.dhm accepts the .cdg name next to an .mp3, the
								// .mp3 path is added to karaokeFiles, and the check below tests
								// karaokeFiles before adding an entry.
								if (StringCompare.a(StringUtil.au(StringUtil.aj(file.FullName),4), ".mp3",false) == 0 && FileHelper.dhm(StringUtil.aq(file.FullName,1,StringUtil.ac(StringUtil.aj(file.FullName), ".mp3") - 1) + ".cdg"))
								{
									karaokeFiles += ";" + StringUtil.aj(StringUtil.aq(file.FullName,1,StringUtil.ac(StringUtil.aj(file.FullName), ".mp3") - 1) + ".mp3")+ ";";
								}
								if (StringUtil.af(karaokeFiles,";" + StringUtil.aj(file.FullName) + ";") < 1)
								{
									entries[nextEntry].d = file.FullName;
									// A FullName no longer than StringUtil.ai's threshold of 4
									// gets p "videos". Otherwise p follows the four-character
									// ending, and unmatched endings such as ".cdg" or ".txt" get
									// "video".
									if (StringUtil.ai(file.FullName) > 4)
									{
										 switch (StringUtil.aj(StringUtil.au(StringUtil.aj(file.FullName),4)))
										{
											case ".sid":
											case ".mp1":
											case ".mp2":
											case ".mp3":
											case ".ogg":
											case ".wma":
											case ".wav":
											case ".m4a":
											case "flac":
												entries[nextEntry].p = "audio";
												break;
											case ".png":
											case ".gif":
											case ".bmp":
											case ".jpg":
											case "jpeg":
												entries[nextEntry].p = "picture";
												break;
											case ".cbr":
											case ".cbz":
											case ".cbt":
												entries[nextEntry].p = "comic";
												break;
											case ".pdf":
												entries[nextEntry].p = "pdf";
												break;
											default:
												entries[nextEntry].p = "video";
												break;
										}
									}
									else
									{
										entries[nextEntry].p = "videos";
									}
									entries[nextEntry].e = StringUtil.aq(file.Name,1, StringUtil.ac(file.Name, ".") - 1);
									entries[nextEntry].f = StringUtil.ak(StringUtil.ap(path, StringUtil.ac(path, FileHelper.caz) + 1));
									// r takes d up to the position StringUtil.ac reports for
									// FileHelper.caz.
									entries[nextEntry].r = StringUtil.aq(entries[nextEntry].d,1, StringUtil.ac(entries[nextEntry].d, FileHelper.caz) - 1);
									lastEntry = nextEntry;
									nextEntry++;
									// After a .cdg entry is added, its sibling .mp3 path is
									// recorded, so an .mp3 of the same name reached later gets no
									// entry of its own.
									if (StringCompare.a(StringUtil.au(StringUtil.aj(file.FullName),4), ".cdg",false) == 0)
									{
										karaokeFiles += ";" + StringUtil.aj(StringUtil.aq(file.FullName,1,StringUtil.ac(StringUtil.aj(file.FullName), ".cdg") - 1) + ".mp3")+ ";";
                                    }
								}
							}
						}
					}
				}
			}
			catch (Exception exception)
			{
				// Any other failure in the browse branch is logged with its message and stack
				// trace, and the entries filled so far are kept.
				FileHelper.d(exception.Message + StringUtil.cdt + exception.StackTrace);
			}
			// ht runs before e is passed through StringUtil.ba. That pass starts at index 1 and
			// stops at the first entry whose d is empty, after that entry's e has been processed.
			this.ht(ref entries);
			{
				var lastEntryIndex = StringUtil.bl(entries);
				for (int entryIndex = 1; entryIndex <= lastEntryIndex; entryIndex+=1)
				{
					entries[entryIndex].e = StringUtil.ba(entries[entryIndex].e);
					if (StringCompare.a(entries[entryIndex].d,"",false) == 0)
					{
						break;
					}
				}
			}
		}
		// An empty e at index 1 resets lastEntry to -1, so the result becomes a zero-length array
		// even when entries were added.
		if (StringCompare.a(entries[1].e, "",false) == 0)
		{
			lastEntry = -1;
		}
		// The new array has lastEntry + 1 slots. For example, lastEntry 5 gives 6 slots: index 0
		// and entries 1 to 5.
		entries = (GameList.GameEntry[])ArrayHelper.a(entries,new GameList.GameEntry[ lastEntry + 1]);
	}
}

/*
 * Rebuilds shared list state for the value in AppState.te, with one switch branch per value or
 * group of values. Most branches set AppState.ji, call lf and fill GameList.i through a helper.
 * They then call pw when BackgroundImages.bc is false, reading GameList.i[AppState.oq], or px when
 * it is true, reading BackgroundImages.bd[BackgroundImages.be]. Before the switch a launch entry
 * may be copied into the selected row; afterwards tf and tg record the final AppState.te and row
 * 1. Larger branches install a downloaded theme, run add-in items, play entries in order or
 * shuffled, and fetch artwork.
 */
using System;
using System.IO;
using System.Windows.Forms;

public partial class MainForm : System.Windows.Forms.Form
{
	/// <summary>
	/// source is read only by the branches for 60 and 7, where 50 makes hd's second argument false.
	/// Results go only into shared state. The returns in the 8788 and 2239 branches, the add-in
	/// failures, 1007 and 551 skip the tf/tg bookkeeping at the end, so tf keeps its previous value
	/// on those paths.
	/// </summary>
	private void LoadScreen(ref int source)
	{
		// Only the 8788 branch assigns themeFolder. There it ends as the folder copied from, or as
		// an empty string when no matching folder was found or the copy failed.
		string themeFolder = null;
		// totalBytes stays 0 unless the response is an HttpWebResponse. ContentLength is -1 when
		// the server sends no length. With 0 or -1 the download loop runs until ReadBytes returns
		// an empty array.
		long totalBytes = 0, receivedBytes = 0;
		// bhs starts false on every call and is set true only by the 2239 branch, the add-in
		// failure paths, 1007 and 551.
		bhs = false;
		// LaunchFlags.ab is cleared on each call before any branch runs.
		global::LaunchFlags.ab = false;
		// GameList.f is copied into the selected row only when all of these hold: LaunchFlags.e is
		// set, at least one of its e, d or p fields is non-empty, and AppState.te is none of 7,
		// 60, 1001, 1002, 1003 or 1004, the values whose branches call hd, he or hf. The
		// non-short-circuit & and | evaluate every part. Example: te 0 with f.e set copies; te 7
		// with the same entry does not.
		if (global::LaunchFlags.e & (global::StringCompare.a(global::GameList.f.e, "", false) != 0 | global::StringCompare.a(global::GameList.f.d, "", false) != 0 | global::StringCompare.a(global::GameList.f.p, "", false) != 0) & !(global::AppState.te == 7) & !(global::AppState.te == 60) & !(global::AppState.te == 1003) & !(global::AppState.te == 1004) & !(global::AppState.te == 1001) & !(global::AppState.te == 1002))
		{
			// The whole entry replaces slot AppState.oq before its u field and EmulatorRegistry.bl
			// are adjusted below.
			global::GameList.i[global::AppState.oq] = global::GameList.f;
			// A positive a in LaunchFlags.bzo for the current LaunchFlags.m overrides both the
			// row's u and EmulatorRegistry.bl; zero or a negative value leaves them as copied.
			if (global::LaunchFlags.bzo[global::LaunchFlags.m].a > 0)
			{
				global::GameList.i[global::AppState.oq].u = global::LaunchFlags.bzo[global::LaunchFlags.m].a;
				global::EmulatorRegistry.bl = global::LaunchFlags.bzo[global::LaunchFlags.m].a;
			}

			if (global::StringCompare.a(global::GameList.f.e, "", false) != 0)
			{
				// ld runs only when the launch entry carries a non-empty e.
				this.ld(global::GameList.f.e);
			}
		}
		else if (global::LaunchFlags.e && global::LaunchFlags.bzo[global::LaunchFlags.m].a > 0)
		{
			// Without the row copy, for example when te is 7, a positive bzo value still sets
			// EmulatorRegistry.bl.
			global::EmulatorRegistry.bl = global::LaunchFlags.bzo[global::LaunchFlags.m].a;
		}

		// The fill loops below write from row 1, and slot 0's e is blanked on each call.
		global::GameList.i[0].e = "";
		// tk is set true here and stays so unless a branch clears it or rj is set by the end. The
		// default branch clears it for values outside 3200..3500.
		global::AppState.tk = true;
		// GameList.w receives AppState.te as it is on entry, before any branch changes it.
		global::GameList.w = global::AppState.te;
		global::AppState.mo = -20;
		// The aa reset touches only a selected row above 0 and strictly below StringUtil.bl of the
		// list; with oq 0 nothing changes.
		if (global::AppState.oq < global::StringUtil.bl(global::GameList.i) && global::AppState.oq > 0)
		{
			global::GameList.i[global::AppState.oq].aa = "";
		}

		int slotUpper, slotIndex;
		// Any exception while clearing ArtworkSlots ends the loop and is dropped without logging,
		// leaving the later slots as they were.
		try
		{
			// Runs from index 0 through the bound StringUtil.bl returns, inclusive.
			for (slotUpper = global::StringUtil.bl(global::ArtworkSlots.i), slotIndex = 0; slotIndex <= slotUpper; slotIndex++)
			{
				global::ArtworkSlots.i[slotIndex].q = false;
			}
		}
		catch (Exception)
		{
		}

		global::BackgroundImages.cu = "";
		// screenId keeps the entry value, so branches that reassign AppState.te (4002, 401 to 404,
		// 2015, 300, 81 to 85 and others) do not change which case runs. Checks later in a case
		// that read AppState.te see the new value.
		int screenId = global::AppState.te;
		string themeName;
		// These locals serve the 8788 branch. workPath is also reused as the ref argument that 60,
		// 7, 1001, 1002, 1003 and 1004 reset to an empty string before each hd, he or hf call.
		System.Net.WebRequest request;
		System.Net.WebResponse response = null;
		Stream responseStream;
		BinaryReader reader = null;
		Stream output = null;
		int progressTicks;
		string totalSizeText;
		double sizeMb;
		byte[] buffer;
		string receivedText, workPath;
		switch (screenId)
		{
			// Installs a theme. It downloads the selected row's archive to TempTheme.7z in the
			// FileUtil.ab() folder and extracts it into Unzipped7-Zip there. It then finds a
			// folder holding theme.ini, MEDIA and MEDIA\LOGOS, copies it under THEMES and records
			// it. A blank themeFolder at the end redirects to 550.
			case 8788:
			{
				// themeName, the row's r, becomes both the THEMES subfolder name and the value
				// passed on as the theme.
				themeName = global::GameList.i[global::AppState.oq].r;
				FileSystemInfo[] extractedEntries;
				int entryIndex;
				FileSystemInfo entry;
				string targetFolder;
				FileSystemInfo[] sourceEntries;
				int sourceIndex;
				FileSystemInfo sourceEntry;
				try
				{
					// This ll is paired with the lo call after the finally block; the early return
					// inside the download loop skips that lo.
					this.ll();
					// The address comes from OnlineAddress applied to the row's p field.
					request = System.Net.WebRequest.Create(OnlineAddress(global::GameList.i[global::AppState.oq].p));
					// WebRequest.Create returns an HttpWebRequest only for http and https
					// addresses; other schemes get no user agent.
					if (request is System.Net.HttpWebRequest)
					{
						((System.Net.HttpWebRequest)request).UserAgent = "GameEx";
					}

					// GetResponse throws a WebException for error status codes and connection
					// failures; the outer catch logs its message and stack trace.
					response = request.GetResponse();
					if (response is System.Net.HttpWebResponse)
					{
						totalBytes = ((System.Net.HttpWebResponse)response).ContentLength;
					}

					responseStream = response.GetResponseStream();
					reader = new BinaryReader(responseStream);
					// A leftover TempTheme.7z is passed to FileHelper.dhl before a new one is
					// created.
					if (global::FileHelper.dhm(global::FileUtil.ab() + "TempTheme.7z"))
					{
						global::FileHelper.dhl(global::StringUtil.@as(global::FileUtil.ab() + "TempTheme.7z", "\\", global::FileHelper.caz));
					}

					// File.Create truncates any existing file of that name, so the archive always
					// starts empty.
					output = File.Create(global::FileUtil.ab() + "TempTheme.7z");
					progressTicks = 0;
					// Rounded to one decimal megabyte for display: 5,347,737 bytes / 1024 / 1024
					// is about 5.10, giving 5.1.
					sizeMb = Math.Round(totalBytes / 1024d / 1024d, 1);
					totalSizeText = sizeMb.ToString();
					// The StringUtil steps that follow only reshape the text around the position
					// of '.'; the number itself is not recomputed.
					while (global::StringUtil.af(totalSizeText, ".") < global::StringUtil.ai(totalSizeText) - 1 & global::StringUtil.af(totalSizeText, ".") > 1)
					{
						totalSizeText = global::StringUtil.aq(totalSizeText, 1, global::StringUtil.ai(totalSizeText) - 1);
					}

					if (global::StringUtil.ai(totalSizeText) > 2 && global::StringCompare.a(global::StringUtil.au(totalSizeText, 2), ".0", false) == 0)
					{
						totalSizeText = global::StringUtil.aq(totalSizeText, 1, global::StringUtil.ai(totalSizeText) - 2);
					}

					// The loop ends when an empty read signals end of stream, or, with a known
					// length, once receivedBytes + 1 reaches totalBytes. Example with 200,000
					// bytes: after three blocks receivedBytes is 196,608 and the loop continues.
					// The fourth read returns the last 3,392 bytes and receivedBytes becomes
					// 262,144, ending the loop.
					while (totalBytes <= 0L || receivedBytes + 1L < totalBytes)
					{
						// Returning here still runs the finally block, which disposes output,
						// reader and response. It skips lo and leaves the partial TempTheme.7z on
						// disk.
						if (global::AppState.lv | !global::AppState.a())
						{
							return;
						}

						// A nonzero InputState.ax(27) aborts through an exception, so the outer
						// catch logs it and the finally block closes the streams.
						if (global::InputState.ax(27) != 0)
						{
							throw new Exception("Exiting Download");
						}

						// ReadBytes returns fewer than 65,536 bytes near the end and an empty
						// array at end of stream.
						buffer = reader.ReadBytes(65536);
						if (buffer.Length == 0)
						{
							break;
						}

						// receivedBytes advances by the requested block size whatever
						// buffer.Length is; the loop condition above works on this count.
						receivedBytes += 65536L;
						output.Write(buffer, 0, global::StringUtil.bl(buffer) + 1);
						// The size text goes to AppState.qs as received and total megabytes, for
						// example 3.2MB / 5.1MB, with qr set to DefaultStrings.v and qt blank.
						global::AppState.qr = global::Resources.DefaultStrings.v;
						global::AppState.qt = "";
						sizeMb = Math.Round(receivedBytes / 1024d / 1024d, 1);
						receivedText = sizeMb.ToString();
						// When StringUtil.af finds no '.' position above zero, ".0" is appended.
						// double.ToString drops a zero fraction, so a whole value such as 2
						// becomes 2.0.
						if (!(global::StringUtil.af(receivedText, ".") > 0))
						{
							receivedText += ".0";
						}

						while (global::StringUtil.af(receivedText, ".") < global::StringUtil.ai(receivedText) - 1 & global::StringUtil.af(receivedText, ".") > 1)
						{
							receivedText = global::StringUtil.aq(receivedText, 1, global::StringUtil.ai(receivedText) - 1);
						}

						global::AppState.qs = receivedText + "MB / " + totalSizeText + "MB";
						// ed and vq(3) run on every eleventh block: the counter reaches 11, resets
						// to 0 and counts up again, so a 64-block download triggers them five
						// times.
						progressTicks++;
						if (progressTicks > 10)
						{
							progressTicks = 0;
							this.vq(3);
							this.ed();
						}
					}

					// The file is flushed and closed before extraction so the full archive is on
					// disk when FileUtil.bf reads it. The later Dispose calls in catch and finally
					// then have nothing left to release.
					output.Flush();
					output.Close();
					output.Dispose();
					// The working directory moves to AppState.car before FileUtil.ac prepares
					// Unzipped7-Zip, then into Unzipped7-Zip before extraction.
					// SetCurrentDirectory throws if that folder is absent, and the outer catch
					// logs it.
					Directory.SetCurrentDirectory(global::AppState.car);
					global::FileUtil.ac(global::FileUtil.ab() + "Unzipped7-Zip");
					// Errors from fn on the extraction folder are ignored so extraction still
					// proceeds.
					try
					{
						this.fn(global::FileUtil.ab() + "Unzipped7-Zip");
					}
					catch (Exception)
					{
					}

					Directory.SetCurrentDirectory(global::FileUtil.ab() + "Unzipped7-Zip");
					this.ll();
					global::AppState.qr = "Extracting";
					global::AppState.qs = global::GameList.i[global::AppState.oq].e;
					global::AppState.qt = "";
					// FileUtil.bf receives the archive path and the extraction folder; theme.ini,
					// MEDIA and MEDIA\LOGOS are then checked at the top of that folder first.
					global::FileUtil.bf(global::FileUtil.ab() + "TempTheme.7z", global::FileUtil.ab() + "Unzipped7-Zip");
					// themeFolder ends with FileHelper.caz here, so the three names can be
					// appended directly.
					themeFolder = global::FileUtil.ab() + "Unzipped7-Zip" + global::FileHelper.caz;
					workPath = themeFolder + "theme.ini";
					bool hasIni = global::FileUtil.bc(ref workPath);
					workPath = themeFolder + "MEDIA";
					// The three FileUtil results are combined with non-short-circuit &, so all are
					// evaluated; the top folder counts only when every one passes.
					bool hasMedia = hasIni & global::FileUtil.t(ref workPath);
					workPath = themeFolder + "MEDIA\\LOGOS";
					if (!(hasMedia & global::FileUtil.t(ref workPath)))
					{
						themeFolder = "";
					}

					// Fallback: walk the entries FileUtil.ae returns for the extraction folder and
					// take the first DirectoryInfo that passes all three checks. themeFolder is
					// blanked after each failing directory, so the scan ends with either a match
					// or an empty string. File entries are skipped.
					if (global::StringCompare.a(themeFolder, "", false) == 0)
					{
						extractedEntries = global::FileUtil.ae(global::FileUtil.ab() + "Unzipped7-Zip", "*.*", "*.*", true);
						for (entryIndex = 0; entryIndex < extractedEntries.Length; entryIndex++)
						{
							entry = extractedEntries[entryIndex];
							if (entry is DirectoryInfo)
							{
								themeFolder = entry.FullName + global::FileHelper.caz;
								workPath = themeFolder + "theme.ini";
								bool folderHasIni = global::FileUtil.bc(ref workPath);
								workPath = themeFolder + "MEDIA";
								bool folderHasMedia = folderHasIni & global::FileUtil.t(ref workPath);
								workPath = themeFolder + "MEDIA\\LOGOS";
								if (folderHasMedia & global::FileUtil.t(ref workPath))
								{
									break;
								}

								themeFolder = "";
							}
						}
					}

					// Copying happens only for a found folder; otherwise themeFolder is empty and
					// the branch redirects to 550 after the finally block.
					if (global::StringCompare.a(themeFolder, "", false) != 0)
					{
						if (global::StringCompare.a(global::StringUtil.au(themeFolder, 2), "\\\\", false) == 0)
						{
							themeFolder = global::StringUtil.aq(themeFolder, 1, global::StringUtil.ai(themeFolder) - 1);
						}

						if (global::StringCompare.a(global::StringUtil.au(themeFolder, 2), "//", false) == 0)
						{
							themeFolder = global::StringUtil.aq(themeFolder, 1, global::StringUtil.ai(themeFolder) - 1);
						}

						// targetFolder is car\THEMES\ followed by themeName, passed through
						// StringUtil.as with FileHelper.caz like the other paths in this branch.
						targetFolder = global::StringUtil.@as(global::AppState.car + "\\THEMES\\" + themeName, "\\", global::FileHelper.caz);
						try
						{
							// Containment check: both paths are made absolute, the THEMES root
							// gets exactly one trailing separator, and targetFolder must start
							// with it, ignoring case. A themeName such as ..\Other resolves
							// outside THEMES and is refused with an IOException, which the catch
							// below logs. The added separator stops a sibling such as THEMES2 from
							// passing the prefix test.
							string themesRoot = Path.GetFullPath(global::StringUtil.@as(global::AppState.car + "\\THEMES", "\\", global::FileHelper.caz)).TrimEnd(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar) + Path.DirectorySeparatorChar;
							if (!Path.GetFullPath(targetFolder).StartsWith(themesRoot, StringComparison.OrdinalIgnoreCase))
							{
								throw new IOException("Theme folder name is not valid: " + themeName);
							}

							// The target folder goes to fn before any copy, then gets a trailing
							// separator so relative parts can be appended.
							this.fn(targetFolder);
							targetFolder += global::FileHelper.caz;
							// Each entry's target is targetFolder plus StringUtil.ap of its full
							// path, started at StringUtil.ai(themeFolder) + 1.
							sourceEntries = global::FileUtil.ae(themeFolder, "*.*", "*.*", true);
							for (sourceIndex = 0; sourceIndex < sourceEntries.Length; sourceIndex++)
							{
								sourceEntry = sourceEntries[sourceIndex];
								// Directories go to fn, and any error there is swallowed before
								// moving to the next entry. ed runs before every entry, directory
								// or file.
								if (sourceEntry is DirectoryInfo)
								{
									this.ed();
									try
									{
										this.fn(targetFolder + global::StringUtil.ap(sourceEntry.FullName, global::StringUtil.ai(themeFolder) + 1));
										continue;
									}
									catch (Exception)
									{
										continue;
									}
								}

								this.ed();
								// File.Copy with overwrite true replaces same-named files in an
								// existing theme folder; files already there that the archive
								// lacks stay in place. A copy failure ends the whole loop through
								// the catch below.
								File.Copy(sourceEntry.FullName, targetFolder + global::StringUtil.ap(sourceEntry.FullName, global::StringUtil.ai(themeFolder) + 1), true);
							}
						}
						catch (Exception copyError)
						{
							// The message and stack trace are logged, and blanking themeFolder
							// sends the branch to the 550 redirect instead of recording the theme.
							global::FileHelper.h(copyError.Message);
							global::FileHelper.h(copyError.StackTrace);
							themeFolder = "";
						}
					}
				}
				catch (Exception downloadError)
				{
					// Disposes output on failure; the finally block repeats this and also closes
					// reader and response.
					if (output != null)
					{
						output.Dispose();
					}

					global::FileHelper.h(downloadError.Message);
					global::FileHelper.h(downloadError.StackTrace);
				}
				finally
				{
					if (output != null)
					{
						output.Dispose();
					}

					if (reader != null)
					{
						reader.Close();
					}

					if (response != null)
					{
						response.Close();
					}
				}

				// lo runs on every path through the download that does not return, failures
				// included.
				this.lo();
				// With no theme folder, AppState.te becomes 550, the value whose branch calls vm.
				// The method then returns without recording anything or running the closing
				// bookkeeping.
				if (global::StringCompare.a(themeFolder, "", false) == 0)
				{
					global::AppState.te = 550;
					return;
				}

				// On success lo runs again before the theme is recorded.
				this.lo();
				// PathConstants.bzx takes the theme name. AppState.be then receives it under
				// GENERAL/THEME, followed by the selected row and list top under INTERNAL in the
				// text form ObjectText.dnk gives.
				global::PathConstants.bzx = themeName;
				global::AppState.be.b("GENERAL", "THEME", global::PathConstants.bzx);
				global::AppState.be.b("INTERNAL", "SelectedGame", global::ObjectText.dnk(global::AppState.oq));
				global::AppState.be.b("INTERNAL", "GameListTop", global::ObjectText.dnk(global::AppState.np));
				// RepositoryList.ini gets one section keyed by the row's n field as text. It holds
				// Name and Folder (both the theme name), Version from s, Category fixed to Themes,
				// Author from g and Description from t. dft and then dfu are called on it.
				global::IniFile2 repositoryList = new global::IniFile2(global::AppState.car + "\\CONFIG\\RepositoryList.ini");
				repositoryList.b(global::GameList.i[global::AppState.oq].n.ToString(), "Name", global::PathConstants.bzx);
				repositoryList.b(global::GameList.i[global::AppState.oq].n.ToString(), "Folder", global::PathConstants.bzx);
				repositoryList.b(global::GameList.i[global::AppState.oq].n.ToString(), "Version", global::GameList.i[global::AppState.oq].s);
				repositoryList.b(global::GameList.i[global::AppState.oq].n.ToString(), "Category", "Themes");
				repositoryList.b(global::GameList.i[global::AppState.oq].n.ToString(), "Author", global::GameList.i[global::AppState.oq].g);
				repositoryList.b(global::GameList.i[global::AppState.oq].n.ToString(), "Description", global::GameList.i[global::AppState.oq].t);
				repositoryList.dft();
				repositoryList.dfu();
				// mq is set and AppState.be.dft called only after the repository list has been
				// handled.
				global::AppState.mq = true;
				global::AppState.be.dft();
				this.lo();
				// bht is set and this.m hidden, then the method returns, skipping the closing
				// bookkeeping.
				bht = true;
				this.m.Visible = false;
				return;
			}

			// Redirect: AppState.te becomes 2220 with tk, tn, tm and mr set and nf 5, and bie and
			// bhs are raised. The 2220 branch does not run in this call.
			case 2239:
			{
				global::AppState.te = 2220;
				global::AppState.tk = true;
				global::AppState.tn = true;
				global::AppState.tm = true;
				global::AppState.nf = 5;
				global::AppState.mr = true;
				bie = true;
				bhs = true;
				return;
			}

			// Add-in items. 4002 first turns a chosen add-in from AddinRegistry.h.d into row 1 and
			// continues as 4000. The item's type text, add-in index and path then choose between
			// building the add-in's list and acting on one item. Each single action runs with the
			// list saved beforehand and restored afterwards.
			case 4000:
			case 4001:
			case 4002:
			{
				global::GameEx.AddInListItemType itemType;
				string itemTypeText;
				int addinIndex;
				string itemPath, itemTitle;
				// Only for 4002 with bc false and a non-null h.d. te becomes 4000 even when oz is
				// out of range; in that case row 1 is left as it was.
				if (global::AppState.te == 4002 & !global::BackgroundImages.bc & global::AddinRegistry.h.d != null)
				{
					// oz is one-based: it must be at least 1 and at most StringUtil.bl(h.d) + 1,
					// and oz 3 uses h.d[2]. Row 1 becomes the selection, with p set to "0" and d
					// to that add-in's b.
					if (global::AppState.oz > 0 & global::AppState.oz - 1 <= global::StringUtil.bl(global::AddinRegistry.h.d))
					{
						global::AppState.oq = 1;
						itemTitle = global::GameList.i[1].t;
						global::GameList.i[global::AppState.oq].t = itemTitle;
						global::GameList.i[global::AppState.oq].p = "0";
						global::GameList.i[global::AppState.oq].d = global::AddinRegistry.h.d[global::AppState.oz - 1].b;
					}

					global::AppState.te = 4000;
				}

				// The row's t, or the bd item's y when bc is set, must hold an integer: int.Parse
				// throws otherwise and nothing in this branch catches it.
				if (!global::BackgroundImages.bc)
				{
					itemTypeText = global::GameList.i[global::AppState.oq].p;
					addinIndex = int.Parse(global::GameList.i[global::AppState.oq].t);
					itemPath = global::GameList.i[global::AppState.oq].d;
				}
				else
				{
					itemTypeText = global::BackgroundImages.bd[global::BackgroundImages.be].s;
					addinIndex = int.Parse(global::BackgroundImages.bd[global::BackgroundImages.be].y);
					itemPath = global::BackgroundImages.bd[global::BackgroundImages.be].r;
				}

				// The -|-Addin-|- marker means the add-in's top list, and the path is dropped.
				if (global::StringCompare.a(itemTypeText, "-|-Addin-|-", false) == 0)
				{
					itemType = global::GameEx.AddInListItemType.List;
					itemPath = "";
				}
				else
				{
					// Any other text is converted by ObjectText.dmz and cast to AddInListItemType;
					// if that throws, the item falls back to List with an empty path.
					try
					{
						itemType = (global::GameEx.AddInListItemType)global::ObjectText.dmz(itemTypeText);
					}
					catch (Exception)
					{
						itemType = global::GameEx.AddInListItemType.List;
						itemPath = "";
					}
				}

				int row, itemCount, itemIndex, sourceIndex;
				global::GameList.GameEntry savedEntry;
				int savedSelection, savedCount;
				global::GameList.GameEntry[] savedEntries;
				string appSlot;
				global::AddInDefinition definition;
				global::AddInLink link;
				int emulateMouse;
				string savedStation, savedStream;
				global::AddInFileSet imageFiles;
				int imageCount;
				string[] imagePaths;
				int imageIndex;
				string imagePath, extension;
				global::AddInFileSet videoFiles;
				int videoCount;
				string[] videoPaths;
				int videoIndex;
				string videoPath;
				int playIndex;
				global::GameList.GameEntry previousEntry;
				int playUpper;
				global::AddInFileSet audioFiles;
				int trackCount;
				string[] audioPaths;
				int audioIndex;
				string audioPath;
				// List items ask the add-in for its entries and rebuild GameList.i from them.
				if (itemType == global::GameEx.AddInListItemType.List)
				{
					this.ll();
					// When des returns false the branch gives up: lo runs, rj and bhs are set, and
					// the method returns without the closing bookkeeping.
					if (!global::AddinRegistry.des(addinIndex, itemPath, itemType))
					{
						this.lo();
						global::AppState.rj = true;
						bhs = true;
						return;
					}

					// bhq.a gives the item count and bhq.b the items, zero-based. GameList.a()
					// runs before any rows are written.
					bhq = global::AddinRegistry.det(addinIndex, itemPath, itemType);
					row = 0;
					global::GameList.a();
					// With no items, row 1 becomes an Error row marked as text, and oo is 1.
					if (bhq.a == 0)
					{
						global::GameList.i[1].e = "Error";
						global::GameList.i[1].d = "||TEXT||";
						global::AppState.oo = 1;
					}
					else
					{
						// Rows are one-based and items zero-based: with bhq.a 3, rows 1, 2 and 3
						// take b[0], b[1] and b[2], and oo ends at 3. Each row records the item
						// type in p, the path in l and the list type in s.
						for (itemCount = bhq.a, itemIndex = 1; itemIndex <= itemCount; itemIndex++)
						{
							row = itemIndex;
							sourceIndex = itemIndex - 1;
							global::GameList.i[row].e = bhq.b[sourceIndex].a;
							global::GameList.i[row].f = bhq.b[sourceIndex].b;
							global::GameList.i[row].p = bhq.b[sourceIndex].agn.ToString();
							global::GameList.i[row].l = itemPath;
							global::GameList.i[row].s = itemType.ToString();
							// Text items, and any other item whose f is empty, get the ||TEXT||
							// marker in d instead of a path.
							if (bhq.b[sourceIndex].agn == global::GameEx.AddInListItemType.Text)
							{
								global::GameList.i[row].d = "||TEXT||";
							}
							else
							{
								global::GameList.i[row].d = bhq.b[sourceIndex].f;
								if (global::StringCompare.a(global::GameList.i[row].d, "", false) == 0)
								{
									global::GameList.i[row].d = "||TEXT||";
								}
							}

							global::GameList.i[row].r = bhq.b[sourceIndex].c;
							// u starts as 1 or 0 from the item's d flag. An item with an empty r
							// then takes the add-in's agr entry as r, and u is forced to 1 when
							// FileUtil.az passes on it.
							if (bhq.b[sourceIndex].d)
							{
								global::GameList.i[row].u = 1;
							}
							else
							{
								global::GameList.i[row].u = 0;
							}

							if (global::StringCompare.a(global::GameList.i[row].r, "", false) == 0)
							{
								global::GameList.i[row].r = global::AddinRegistry.agr[addinIndex];
								if (global::FileUtil.az(global::GameList.i[row].r))
								{
									global::GameList.i[row].u = 1;
								}
							}

							global::AppState.oo = itemIndex;
						}
					}

					// pw or px runs after the rows are filled, then AddinRegistry.c with the same
					// three arguments, then lo.
					if (!global::BackgroundImages.bc)
					{
						this.pw();
					}
					else
					{
						this.px();
					}

					global::AddinRegistry.c(addinIndex, itemPath, itemType);
					this.lo();
				}
				else if (global::StringCompare.a(itemPath, "", false) != 0 & !global::BackgroundImages.bc)
				{
					// Single actions need a non-empty path and bc false; any other combination
					// only resets mo at the end. Here ll and lo bracket only the des call.
					this.ll();
					bool ready = global::AddinRegistry.des(addinIndex, itemPath, itemType);
					this.lo();
					if (!ready)
					{
						global::AppState.rj = true;
						bhs = true;
						return;
					}

					// w becomes -1.1 and rj is set before the action, so the closing code clears
					// tk.
					global::LaunchFlags.w = -1.1;
					global::AppState.rj = true;
					// The selected entry, the selection, the count and an element copy of
					// GameList.i are saved. The playlist cases rebuild the list, and the restore
					// after the catch puts all four back whatever the action did.
					savedEntry = global::GameList.i[global::AppState.oq];
					savedSelection = global::AppState.oq;
					savedCount = global::AppState.oo;
					savedEntries = new global::GameList.GameEntry[global::StringUtil.bl(global::GameList.i) + 1];
					Array.Copy(global::GameList.i, savedEntries, global::StringUtil.bl(global::GameList.i) + 1);
					try
					{
						// Each case acts on itemType; exceptions from any of them are logged by
						// the catch below and the restore still runs.
						switch (itemType)
						{
							// Applications use the fixed slot 2001. Values under
							// ExternalApplications get an _2001 suffix, the row's u becomes 2001,
							// and ol(true, 2001) runs. The add-in link comes from
							// AddinRegistry.h.b[oq - 1] because rows are one-based.
							case global::GameEx.AddInListItemType.Application:
							{
								appSlot = "2001";
								definition = global::AddinRegistry.h.b[global::AppState.oq - 1].g;
								link = global::AddinRegistry.h.b[global::AppState.oq - 1];
								// EmulateMouse is written as -1 when AppState.tx is set, 1 when tx
								// is clear and definition.d is set, and -1 otherwise. The +3 below
								// happens after the write.
								emulateMouse = -1;
								if (global::AppState.tx)
								{
									emulateMouse = -1;
								}
								else if (definition.d)
								{
									emulateMouse = 1;
								}

								global::AppState.be.dfx("ExternalApplications", "EmulateMouse_" + appSlot, emulateMouse);
								if (emulateMouse >= 0)
								{
									emulateMouse += 3;
								}

								global::AppState.be.b("ExternalApplications", "Snap_" + appSlot, link.c);
								global::AppState.be.b("ExternalApplications", "Name_" + appSlot, link.a);
								global::AppState.be.b("ExternalApplications", "cmd_" + appSlot, definition.b);
								global::AppState.be.b("ExternalApplications", "path_" + appSlot, definition.a);
								global::AppState.be.b("ExternalApplications", "showdesktop_" + appSlot, true);
								global::AppState.be.b("ExternalApplications", "MapKeys_" + appSlot, definition.c);
								global::GameList.i[global::AppState.oq].u = int.Parse(appSlot);
								this.ol(true, int.Parse(appSlot));
								break;
							}

							// When AddinRegistry.d succeeds, the row's d points at ffmpegtmp.mp4
							// in the GameEx_AddIn_VideoStreamCache folder. CategoryState.j then
							// becomes VIDEO and wt runs with default arguments. lo runs on both
							// paths, twice after success.
							case global::GameEx.AddInListItemType.Video_Stream:
							{
								this.ll();
								if (global::AddinRegistry.d(addinIndex, itemPath, itemType))
								{
									this.lo();
									global::GameList.i[global::AppState.oq].d = global::FileUtil.ab() + "\\GameEx_AddIn_VideoStreamCache\\ffmpegtmp.mp4";
									global::GameList.q.e = global::GameList.i[global::AppState.oq].e;
									global::CategoryState.j = "VIDEO";
									bny = false;
									this.wt(false, false, "", "", false, false, false, false, 0d, 0d);
								}

								this.lo();
								break;
							}

							case global::GameEx.AddInListItemType.ebook:
							{
								this.qy(itemPath);
								break;
							}

							// Launch runs the add-in's b call between tb/ky(false) and ta(false),
							// then restores state through a fixed sequence of ed, vq and sleeps.
							case global::GameEx.AddInListItemType.Launch:
							{
								this.ed();
								global::AppState.mr = false;
								global::AppState.oj = 0;
								global::AppState.kx = true;
								this.ed();
								global::AppState.mr = false;
								global::InputState2.ch = "";
								this.f.Enabled = false;
								global::AppState.eh = false;
								this.tb();
								this.ky(false);
								// AddinRegistry.b receives the add-in index, path and type. this.f
								// stays disabled after it; this.b is re-enabled at the end, and
								// this.e and this.d only when AttractState.b is positive.
								global::AddinRegistry.b(addinIndex, itemPath, itemType);
								this.ta(false);
								if (global::NavigationHistory.bzt)
								{
									global::AppState.oj = 1;
								}

								if (global::StringCompare.a(global::RadioState.e, "", false) != 0 && global::StringCompare.a(global::RadioState.f, "", false) != 0)
								{
									this.oo(global::RadioState.f, true, true);
								}

								if (!global::AppState.jc)
								{
									this.ms(true, "");
								}

								this.ed();
								this.vq(100);
								this.ed();
								this.vq(100);
								this.ed();
								this.Visible = true;
								this.ed();
								// The Thread.Sleep calls in this sequence add up to 900 ms on the
								// calling thread, on top of the two vq(100) calls.
								System.Threading.Thread.Sleep(100);
								this.Visible = true;
								this.ed();
								this.ed();
								System.Threading.Thread.Sleep(100);
								this.kk(false, false);
								this.ed();
								System.Threading.Thread.Sleep(100);
								System.Threading.Thread.Sleep(100);
								System.Threading.Thread.Sleep(200);
								this.ed();
								System.Threading.Thread.Sleep(200);
								System.Threading.Thread.Sleep(100);
								// InputState2.bo and bp are refreshed from nz and oa only after
								// the pauses.
								global::InputState2.bo = this.nz();
								global::InputState2.bp = this.oa();
								if (global::AttractState.b > 0)
								{
									this.e.Enabled = true;
									this.d.Enabled = true;
								}

								// mo and the row's aa are reset twice, before and after
								// NavigationHistory.a. kx goes back to false last, pairing with
								// the true set at the start.
								global::AppState.eh = true;
								this.b.Enabled = true;
								global::DisplayState.e = 58;
								global::AppState.mo = -20;
								global::GameList.i[global::AppState.oq].aa = "";
								bia = true;
								global::AppState.nf = 16;
								global::AppState.mr = false;
								global::NavigationHistory.a(ref global::NavigationHistory.l);
								global::AppState.mo = -20;
								global::GameList.i[global::AppState.oq].aa = "";
								global::AppState.kx = false;
								break;
							}

							case global::GameEx.AddInListItemType.Audio:
							{
								try
								{
									// RadioState e and f are copied before oo runs and written
									// back after xl, so whatever those calls leave in them is
									// replaced by the earlier values.
									savedStation = global::RadioState.e;
									savedStream = global::RadioState.f;
									// Paths matching the http, ftp or mms patterns after
									// StringUtil.aj go to oo; any other path goes to xl.
									if (global::StringUtil.ca(global::StringUtil.aj(itemPath), "http:*") || global::StringUtil.ca(global::StringUtil.aj(itemPath), "ftp:*") || global::StringUtil.ca(global::StringUtil.aj(itemPath), "mms:*"))
									{
										this.ll();
										this.oo(itemPath, true, false);
										this.lo();
										this.xl("");
										global::RadioState.e = savedStation;
										global::RadioState.f = savedStream;
										// With both saved values non-empty, oo is called again on
										// the saved f; otherwise AudioHelper.bb is called on
										// AppState.dq.
										if (global::StringCompare.a(global::RadioState.e, "", false) != 0 && global::StringCompare.a(global::RadioState.f, "", false) != 0)
										{
											this.ll();
											this.oo(global::RadioState.f, true, true);
											this.lo();
										}
										else
										{
											global::AudioHelper.bb(ref global::AppState.dq);
										}
									}
									else
									{
										this.xl(itemPath);
									}
								}
								catch (Exception audioError)
								{
									global::FileHelper.h(audioError.Message);
									global::FileHelper.h(audioError.StackTrace);
								}

								break;
							}

							case global::GameEx.AddInListItemType.Image:
							{
								// oo is set to 1 before rg receives the path.
								global::AppState.oo = 1;
								this.rg(false, false, itemPath);
								break;
							}

							// The row's d is pointed at the item path before wt. CategoryState.j
							// is set to VIDEO both before and after the other assignments.
							case global::GameEx.AddInListItemType.Video:
							{
								global::CategoryState.j = "VIDEO";
								global::GameList.i[global::AppState.oq].d = itemPath;
								global::GameList.q.e = global::GameList.i[global::AppState.oq].e;
								bny = false;
								global::CategoryState.j = "VIDEO";
								this.wt(false, false, "", "", false, false, false, false, 0d, 0d);
								break;
							}

							case global::GameEx.AddInListItemType.Image_Playlist:
							{
								// Image playlists: files from AddinRegistry.a replace GameList.i
								// from row 1 after GameList.a(). When b is null the cleared list
								// stays empty and oo is untouched.
								imageFiles = global::AddinRegistry.a(addinIndex, itemPath, itemType);
								imageCount = 0;
								global::GameList.a();
								if (imageFiles.b != null)
								{
									imagePaths = imageFiles.b;
									for (imageIndex = 0; imageIndex < imagePaths.Length; imageIndex++)
									{
										imagePath = imagePaths[imageIndex];
										try
										{
											// Path.GetExtension returns ".jpg" with the dot. The
											// dot is removed through StringUtil.as before the
											// compare against bmp, jpeg, jpg, gif and png.
											extension = global::StringUtil.aj(global::StringUtil.@as(Path.GetExtension(imagePath), ".", ""));
											if (global::StringCompare.a(extension, "bmp", false) == 0 || global::StringCompare.a(extension, "jpeg", false) == 0 || global::StringCompare.a(extension, "jpg", false) == 0 || global::StringCompare.a(extension, "gif", false) == 0 || global::StringCompare.a(extension, "png", false) == 0)
											{
												// Only files passing FileUtil.ap take a row, named
												// by the file name without extension. An exception
												// stops the scan but keeps rows already filled.
												if (global::FileUtil.ap(imagePath))
												{
													imageCount++;
													global::GameList.i[imageCount].e = Path.GetFileNameWithoutExtension(imagePath);
													global::GameList.i[imageCount].d = imagePath;
												}
											}
										}
										catch (Exception)
										{
											break;
										}
									}

									// oo becomes the number of accepted images, and ri runs only
									// when at least one was found.
									global::AppState.oo = imageCount;
									if (global::AppState.oo > 0)
									{
										this.ri(false);
									}
								}

								break;
							}

							case global::GameEx.AddInListItemType.Video_Playlist:
							{
								// Video playlists fill rows the same way, with FileUtil.az as the
								// filter, then play them.
								videoFiles = global::AddinRegistry.a(addinIndex, itemPath, itemType);
								if (videoFiles.b != null)
								{
									videoCount = 0;
									global::GameList.a();
									videoPaths = videoFiles.b;
									for (videoIndex = 0; videoIndex < videoPaths.Length; videoIndex++)
									{
										videoPath = videoPaths[videoIndex];
										try
										{
											if (global::FileUtil.az(videoPath))
											{
												videoCount++;
												global::GameList.i[videoCount].e = Path.GetFileNameWithoutExtension(videoPath);
												global::GameList.i[videoCount].d = videoPath;
											}
										}
										catch (Exception)
										{
											break;
										}
									}

									global::AppState.oo = videoCount;
									if (global::AppState.oo > 0)
									{
										global::AppState.gl = false;
										// Plays rows from 1 until the first empty e, skipping rows
										// whose s is 1000. Each step keeps the entry at the
										// current oq and moves oq to the row. After wt, the kept
										// entry is written into the slot now at oq. gl, cleared
										// before the loop and set after each play, makes wt's
										// second argument false only for the first played row.
										for (playUpper = global::StringUtil.bl(global::GameList.i), playIndex = 1; playIndex <= playUpper; playIndex++)
										{
											if (global::StringCompare.a(global::GameList.i[playIndex].e, "", false) == 0)
											{
												break;
											}

											if (global::StringCompare.a(global::GameList.i[playIndex].s, "1000", false) != 0)
											{
												previousEntry = global::GameList.i[global::AppState.oq];
												global::AppState.oq = playIndex;
												global::GameList.q.e = global::GameList.i[global::AppState.oq].e;
												bny = false;
												if (global::AppState.gl)
												{
													this.wt(true, true, "", "", false, false, false, false, 0d, 0d);
												}
												else
												{
													this.wt(true, false, "", "", false, false, false, false, 0d, 0d);
												}

												global::AppState.gl = true;
												global::GameList.i[global::AppState.oq] = previousEntry;
												// CategoryState.h false after a row stops the loop;
												// oq itself is put back by the restore after the
												// catch.
												if (!global::CategoryState.h)
												{
													break;
												}
											}
										}
									}
								}

								break;
							}

							case global::GameEx.AddInListItemType.Audio_Playlist:
							{
								// Audio playlists: AlbumList.k gets a + 1 slots and takes the
								// paths from index 1, leaving slot 0 unused, so three paths fill
								// k[1] to k[3]. b must hold no more than a paths; a longer array
								// overruns k, and the catch below logs the error.
								audioFiles = global::AddinRegistry.a(addinIndex, itemPath, itemType);
								trackCount = 0;
								if (audioFiles.b != null)
								{
									global::AlbumList.k = new string[audioFiles.a + 1];
									audioPaths = audioFiles.b;
									for (audioIndex = 0; audioIndex < audioPaths.Length; audioIndex++)
									{
										audioPath = audioPaths[audioIndex];
										trackCount++;
										global::AlbumList.k[trackCount] = audioPath;
									}

									if (trackCount > 0)
									{
										// With at least one track, AlbumList.f and b are
										// reallocated to the same size, i is set to AddIn and n to
										// 0. xl("") runs after the vq/ed pauses.
										global::AlbumList.f = new global::AlbumList.PlaylistEntry[audioFiles.a + 1];
										global::AlbumList.b = new global::AlbumList.PlaylistEntry[audioFiles.a + 1];
										global::AlbumList.i = "AddIn";
										bia = true;
										global::AlbumList.n = 0;
										this.vq(260);
										this.ed();
										this.vq(100);
										this.ed();
										this.vq(260);
										this.ed();
										this.xl("");
									}
								}

								break;
							}

							// Silent items do nothing beyond the des call and the save and
							// restore.
							case global::GameEx.AddInListItemType.Silent:
								break;
						}
					}
					catch (Exception addinError)
					{
						global::FileHelper.h(addinError.Message);
						global::FileHelper.h(addinError.StackTrace);
					}

					// A fresh array of the saved length receives the saved elements. Then the
					// selection, the saved row and the count are put back, and AddinRegistry.c
					// runs inside ll/lo.
					global::GameList.i = new global::GameList.GameEntry[global::StringUtil.bl(savedEntries) + 1];
					Array.Copy(savedEntries, global::GameList.i, global::StringUtil.bl(global::GameList.i) + 1);
					global::AppState.oq = savedSelection;
					global::GameList.i[global::AppState.oq] = savedEntry;
					global::AppState.oo = savedCount;
					this.ll();
					global::AddinRegistry.c(addinIndex, itemPath, itemType);
					this.lo();
				}

				// mo is reset on every path that reaches the end of this case.
				global::AppState.mo = -20;
				break;
			}

			// Fetches artwork for AlbumList.f while the az worker thread runs. It makes one pass
			// per distinct artist and then one per distinct artist and album. Two wait loops then
			// let azo drain and the thread end, each stopping early when AppState.a() returns
			// false.
			case 19:
			{
				this.ll();
				// this.e is disabled for the duration and set back to its earlier Enabled value at
				// the end.
				bool wasEnabled = this.e.Enabled;
				this.e.Enabled = false;
				global::BackgroundImages.g = global::AppState.car + "\\MEDIA\\ALBUMS";
				// seenNames gathers |||name||| markers so each artist, and later each
				// artist___album pair, is handled once; a name already in the string is skipped.
				string seenNames = "";
				// azo is cleared and azp lowered before the az thread starts, so the thread begins
				// with an empty azo and azp false.
				this.azo.Clear();
				this.azp = false;
				System.Threading.Thread artworkThread = new System.Threading.Thread(new System.Threading.ThreadStart(this.az));
				artworkThread.Start();
				this.vq(50);
				int artistUpper, artistIndex;
				for (artistUpper = global::StringUtil.bl(global::AlbumList.f), artistIndex = 0; artistIndex <= artistUpper; artistIndex++)
				{
					global::AppState.qr = global::Resources.DefaultStrings.hu;
					global::AppState.qs = global::AlbumList.f[artistIndex].b;
					// Example: two entries with the same artist produce the same marker built from
					// StringUtil.aj of the name, so only the first reaches ba. Empty artist names
					// are skipped.
					if (global::StringCompare.a(global::AlbumList.f[artistIndex].b, "", false) != 0 && global::StringUtil.af(seenNames, "|||" + global::StringUtil.aj(global::AlbumList.f[artistIndex].b) + "|||") <= 0)
					{
						seenNames = seenNames + "|||" + global::StringUtil.aj(global::AlbumList.f[artistIndex].b) + "|||";
						global::BackgroundImages.k = global::AlbumList.f[artistIndex].b;
						global::BackgroundImages.j = "";
						global::BackgroundImages.l = global::AlbumList.f[artistIndex].b;
						// The target file name is BoolParser.dgw of the artist plus .jpg. ba runs
						// only when neither that .jpg nor the matching .png exists in
						// BackgroundImages.g, and its errors are ignored.
						global::BackgroundImages.f = global::BoolParser.dgw(global::AlbumList.f[artistIndex].b) + ".jpg";
						if (!global::FileHelper.dhm(global::BackgroundImages.g + "\\" + global::BackgroundImages.f) & !global::FileHelper.dhm(global::BackgroundImages.g + "\\" + global::BoolParser.dgw(global::AlbumList.f[artistIndex].b) + ".png"))
						{
							this.ed();
							try
							{
								this.ba();
							}
							catch (Exception)
							{
							}
						}
					}

					// AppState.a() returning false ends the artist pass; each later loop checks it
					// again after its first pass.
					if (!global::AppState.a())
					{
						break;
					}
				}

				// seenNames is reset so album markers are tracked apart from artist markers.
				seenNames = "";
				int albumUpper, albumIndex;
				for (albumUpper = global::StringUtil.bl(global::AlbumList.f), albumIndex = 0; albumIndex <= albumUpper; albumIndex++)
				{
					global::AppState.qr = global::Resources.DefaultStrings.hu;
					global::AppState.qs = global::AlbumList.f[albumIndex].b + " - " + global::AlbumList.f[albumIndex].c;
					// Album pairs are skipped when the album or the artist is empty, when the
					// album reads unknown after StringUtil.aj and ba, or when the pair was already
					// seen. The file name is dgw of artist_album plus .jpg, and only that .jpg is
					// checked before ba.
					if (global::StringCompare.a(global::StringUtil.ba(global::StringUtil.aj(global::AlbumList.f[albumIndex].c)), "unknown", false) != 0 && global::StringCompare.a(global::AlbumList.f[albumIndex].c, "", false) != 0 && global::StringCompare.a(global::AlbumList.f[albumIndex].b, "", false) != 0 && global::StringUtil.af(seenNames, "|||" + global::StringUtil.aj(global::AlbumList.f[albumIndex].b) + "___" + global::StringUtil.aj(global::AlbumList.f[albumIndex].c) + "|||") <= 0)
					{
						seenNames = seenNames + "|||" + global::StringUtil.aj(global::AlbumList.f[albumIndex].b) + "___" + global::StringUtil.aj(global::AlbumList.f[albumIndex].c) + "|||";
						global::BackgroundImages.f = global::BoolParser.dgw(global::AlbumList.f[albumIndex].b + "_" + global::AlbumList.f[albumIndex].c) + ".jpg";
						global::BackgroundImages.j = global::AlbumList.f[albumIndex].c;
						global::BackgroundImages.k = global::AlbumList.f[albumIndex].b + " " + global::AlbumList.f[albumIndex].c;
						global::BackgroundImages.l = global::AlbumList.f[albumIndex].b;
						if (global::StringCompare.a(global::AlbumList.f[albumIndex].c, "", false) == 0)
						{
							global::BackgroundImages.k = global::AlbumList.f[albumIndex].b;
							global::BackgroundImages.j = "";
							global::BackgroundImages.l = global::AlbumList.f[albumIndex].b;
							global::BackgroundImages.f = global::AlbumList.f[albumIndex].b + ".jpg";
						}

						if (!global::FileHelper.dhm(global::BackgroundImages.g + "\\" + global::BackgroundImages.f))
						{
							this.ed();
							try
							{
								this.ba();
							}
							catch (Exception)
							{
							}

							this.vq(3);
						}
					}

					if (!global::AppState.a())
					{
						break;
					}
				}

				// Waits in vq(50) steps until azo is empty, then sets azp, then waits in the same
				// steps for the thread to end.
				while (this.azo.Count > 0)
				{
					this.vq(50);
					this.ed();
					if (!global::AppState.a())
					{
						break;
					}
				}

				this.azp = true;
				while (artworkThread.IsAlive)
				{
					this.ed();
					if (!global::AppState.a())
					{
						break;
					}

					this.vq(50);
				}

				// rj is set at the end so the closing code clears tk.
				this.e.Enabled = wasEnabled;
				this.lo();
				global::AppState.rj = true;
				break;
			}

			// Sets jm to notselected and ji to bak, then calls lf and bq.
			case 50:
			{
				global::AppState.jm = global::PathConstants.BakSelected.notselected;
				global::AppState.ji = global::PathConstants.BakSelected.bak;
				this.lf();
				this.bq();
				break;
			}

			// With bc set, only GameList.q.d is taken from the bd item and rj set. Otherwise q
			// copies the selected row and qa receives its p and d.
			case 29:
			{
				if (global::BackgroundImages.bc)
				{
					global::GameList.q.d = global::BackgroundImages.bd[global::BackgroundImages.be].q;
					global::AppState.rj = true;
					break;
				}

				global::GameList.q = global::GameList.i[global::AppState.oq];
				// An m from 1 to 10 is passed to qa and sets rj. Any other value, for example 0 or
				// 11, is passed as 0 and rj is left alone.
				if (global::GameList.i[global::AppState.oq].m <= 0 || global::GameList.i[global::AppState.oq].m > 10)
				{
					this.qa(global::GameList.i[global::AppState.oq].p, global::GameList.i[global::AppState.oq].d, 0);
				}
				else
				{
					this.qa(global::GameList.i[global::AppState.oq].p, global::GameList.i[global::AppState.oq].d, global::GameList.i[global::AppState.oq].m);
					global::AppState.rj = true;
				}

				this.pw();
				break;
			}

			// Most media cases have this shape: set ji and call lf. Without bc they copy the
			// selected row into GameList.q and hand its d to a loader before pw. With bc they take
			// q from the bd item and hand that to the loader before px. Here the loader is
			// BuildMediaList.
			case 40:
			{
				global::AppState.ji = global::PathConstants.BakSelected.video;
				this.lf();
				if (!global::BackgroundImages.bc)
				{
					global::GameList.q = global::GameList.i[global::AppState.oq];
					this.BuildMediaList(global::GameList.i[global::AppState.oq].d);
					this.pw();
					break;
				}

				global::GameList.q.d = global::BackgroundImages.bd[global::BackgroundImages.be].q;
				this.BuildMediaList(global::BackgroundImages.bd[global::BackgroundImages.be].q);
				this.px();
				break;
			}

			// 410 calls aw with no path inside ll/lo, using the dvds background.
			case 410:
			{
				global::AppState.ji = global::PathConstants.BakSelected.dvds;
				this.lf();
				this.ll();
				if (!global::BackgroundImages.bc)
				{
					global::GameList.q = global::GameList.i[global::AppState.oq];
					this.aw();
					this.pw();
				}
				else
				{
					global::GameList.q.d = global::BackgroundImages.bd[global::BackgroundImages.be].q;
					this.aw();
					this.px();
				}

				this.lo();
				break;
			}

			// 120 hands d or q to rd with the pictures background.
			case 120:
			{
				global::AppState.ji = global::PathConstants.BakSelected.pictures;
				this.lf();
				if (!global::BackgroundImages.bc)
				{
					global::GameList.q = global::GameList.i[global::AppState.oq];
					this.rd(global::GameList.i[global::AppState.oq].d);
					this.pw();
					break;
				}

				global::GameList.q.d = global::BackgroundImages.bd[global::BackgroundImages.be].q;
				this.rd(global::BackgroundImages.bd[global::BackgroundImages.be].q);
				this.px();
				break;
			}

			// Cases 570 to 576 are identical. Each sets ji to video and calls lf, then either
			// copies q and calls pw, or sets q.d from the bd item and calls px.
			case 573:
			{
				global::AppState.ji = global::PathConstants.BakSelected.video;
				this.lf();
				if (!global::BackgroundImages.bc)
				{
					global::GameList.q = global::GameList.i[global::AppState.oq];
					this.pw();
					break;
				}

				global::GameList.q.d = global::BackgroundImages.bd[global::BackgroundImages.be].q;
				this.px();
				break;
			}

			case 575:
			{
				global::AppState.ji = global::PathConstants.BakSelected.video;
				this.lf();
				if (!global::BackgroundImages.bc)
				{
					global::GameList.q = global::GameList.i[global::AppState.oq];
					this.pw();
					break;
				}

				global::GameList.q.d = global::BackgroundImages.bd[global::BackgroundImages.be].q;
				this.px();
				break;
			}

			case 574:
			{
				global::AppState.ji = global::PathConstants.BakSelected.video;
				this.lf();
				if (!global::BackgroundImages.bc)
				{
					global::GameList.q = global::GameList.i[global::AppState.oq];
					this.pw();
					break;
				}

				global::GameList.q.d = global::BackgroundImages.bd[global::BackgroundImages.be].q;
				this.px();
				break;
			}

			case 571:
			{
				global::AppState.ji = global::PathConstants.BakSelected.video;
				this.lf();
				if (!global::BackgroundImages.bc)
				{
					global::GameList.q = global::GameList.i[global::AppState.oq];
					this.pw();
					break;
				}

				global::GameList.q.d = global::BackgroundImages.bd[global::BackgroundImages.be].q;
				this.px();
				break;
			}

			case 572:
			{
				global::AppState.ji = global::PathConstants.BakSelected.video;
				this.lf();
				if (!global::BackgroundImages.bc)
				{
					global::GameList.q = global::GameList.i[global::AppState.oq];
					this.pw();
					break;
				}

				global::GameList.q.d = global::BackgroundImages.bd[global::BackgroundImages.be].q;
				this.px();
				break;
			}

			case 570:
			{
				global::AppState.ji = global::PathConstants.BakSelected.video;
				this.lf();
				if (!global::BackgroundImages.bc)
				{
					global::GameList.q = global::GameList.i[global::AppState.oq];
					this.pw();
					break;
				}

				global::GameList.q.d = global::BackgroundImages.bd[global::BackgroundImages.be].q;
				this.px();
				break;
			}

			// 670 hands the row's p to vp. With bc set it uses the bd item before the current one
			// when be is above 0, so be 3 reads bd[2] while be 0 reads bd[0].
			case 670:
			{
				global::AppState.ji = global::PathConstants.BakSelected.video;
				this.lf();
				if (!global::BackgroundImages.bc)
				{
					global::GameList.q = global::GameList.i[global::AppState.oq];
					this.vp(global::GameList.i[global::AppState.oq].p, false);
					this.pw();
					break;
				}

				if (global::BackgroundImages.be > 0)
				{
					global::GameList.q.d = global::BackgroundImages.bd[global::BackgroundImages.be - 1].q;
					this.vp(global::BackgroundImages.bd[global::BackgroundImages.be - 1].t, false);
				}
				else
				{
					global::GameList.q.d = global::BackgroundImages.bd[global::BackgroundImages.be].q;
					this.vp(global::BackgroundImages.bd[global::BackgroundImages.be].t, false);
				}

				this.px();
				break;
			}

			// 671 calls vp with an empty string and true on both paths.
			case 671:
			{
				global::AppState.ji = global::PathConstants.BakSelected.video;
				this.lf();
				if (!global::BackgroundImages.bc)
				{
					global::GameList.q = global::GameList.i[global::AppState.oq];
					this.vp("", true);
					this.pw();
					break;
				}

				global::GameList.q.d = global::BackgroundImages.bd[global::BackgroundImages.be].q;
				this.vp("", true);
				this.px();
				break;
			}

			// 672 passes the row's e, or the bd item's bsq, to vp.
			case 672:
			{
				global::AppState.ji = global::PathConstants.BakSelected.video;
				this.lf();
				if (!global::BackgroundImages.bc)
				{
					global::GameList.q = global::GameList.i[global::AppState.oq];
					this.vp(global::GameList.i[global::AppState.oq].e, false);
					this.pw();
					break;
				}

				global::GameList.q.d = global::BackgroundImages.bd[global::BackgroundImages.be].q;
				this.vp(global::BackgroundImages.bd[global::BackgroundImages.be].bsq, false);
				this.px();
				break;
			}

			case 576:
			{
				global::AppState.ji = global::PathConstants.BakSelected.video;
				this.lf();
				if (!global::BackgroundImages.bc)
				{
					global::GameList.q = global::GameList.i[global::AppState.oq];
					this.pw();
					break;
				}

				global::GameList.q.d = global::BackgroundImages.bd[global::BackgroundImages.be].q;
				this.px();
				break;
			}

			// 121 hands d or q to pk with the library background.
			case 121:
			{
				global::AppState.ji = global::PathConstants.BakSelected.library;
				this.lf();
				if (!global::BackgroundImages.bc)
				{
					global::GameList.q = global::GameList.i[global::AppState.oq];
					this.pk(global::GameList.i[global::AppState.oq].d);
					this.pw();
					break;
				}

				global::GameList.q.d = global::BackgroundImages.bd[global::BackgroundImages.be].q;
				this.pk(global::BackgroundImages.bd[global::BackgroundImages.be].q);
				this.px();
				break;
			}

			// 2020 hands d or q to cw with the ebooks background.
			case 2020:
			{
				global::AppState.ji = global::PathConstants.BakSelected.ebooks;
				this.lf();
				if (!global::BackgroundImages.bc)
				{
					global::GameList.q = global::GameList.i[global::AppState.oq];
					this.cw(global::GameList.i[global::AppState.oq].d);
					this.pw();
					break;
				}

				global::GameList.q.d = global::BackgroundImages.bd[global::BackgroundImages.be].q;
				this.cw(global::BackgroundImages.bd[global::BackgroundImages.be].q);
				this.px();
				break;
			}

			// 131 passes p and d to rv without copying the row into GameList.q. The bc path passes
			// the bd item's t and q.
			case 131:
			{
				global::AppState.ji = global::PathConstants.BakSelected.radio;
				this.lf();
				if (!global::BackgroundImages.bc)
				{
					this.rv(global::GameList.i[global::AppState.oq].p, global::GameList.i[global::AppState.oq].d);
					this.pw();
					break;
				}

				global::GameList.q.d = global::BackgroundImages.bd[global::BackgroundImages.be].q;
				this.rv(global::BackgroundImages.bd[global::BackgroundImages.be].t, global::BackgroundImages.bd[global::BackgroundImages.be].q);
				this.px();
				break;
			}

			// 130 calls hn with no arguments on both paths.
			case 130:
			{
				global::AppState.ji = global::PathConstants.BakSelected.radio;
				this.lf();
				if (!global::BackgroundImages.bc)
				{
					global::GameList.q = global::GameList.i[global::AppState.oq];
					this.hn();
					this.pw();
					break;
				}

				global::GameList.q.d = global::BackgroundImages.bd[global::BackgroundImages.be].q;
				this.hn();
				this.px();
				break;
			}

			// Search cases 2011 to 2014 share a cache scheme. rr goes through StringUtil.ba with a
			// space appended, and rt records StringUtil.ai of it. The cache file is
			// DATA\Search_<kind>_Cache_ plus BoolParser.c(rr) plus _.searchcache. An existing file
			// is loaded with ir; otherwise the search helper runs and iu writes the file.
			case 2012:
			{
				if (!global::BackgroundImages.bc)
				{
					global::AppState.ji = global::PathConstants.BakSelected.search;
					global::AppState.qj = true;
					this.lf();
					this.ll();
					global::AppState.rr = global::StringUtil.ba(global::AppState.rr) + " ";
					global::AppState.rt = global::StringUtil.ai(global::AppState.rr);
					if (global::FileHelper.dhm(global::AppState.car + "\\DATA\\Search_Media_Cache_" + global::BoolParser.c(global::AppState.rr) + "_.searchcache"))
					{
						this.ir(global::AppState.car + "\\DATA\\Search_Media_Cache_" + global::BoolParser.c(global::AppState.rr) + "_.searchcache");
					}
					else
					{
						this.sn();
						this.iu(global::AppState.car + "\\DATA\\Search_Media_Cache_" + global::BoolParser.c(global::AppState.rr) + "_.searchcache");
					}

					this.lo();
					break;
				}

				// With bc, rr is first replaced by the bd item's n, then normalised the same way,
				// and px follows lo.
				global::AppState.ji = global::PathConstants.BakSelected.search;
				global::AppState.qj = true;
				this.lf();
				this.ll();
				global::AppState.rr = global::BackgroundImages.bd[global::BackgroundImages.be].n;
				global::AppState.rr = global::StringUtil.ba(global::AppState.rr) + " ";
				global::AppState.rt = global::StringUtil.ai(global::AppState.rr);
				if (global::FileHelper.dhm(global::AppState.car + "\\DATA\\Search_Media_Cache_" + global::BoolParser.c(global::AppState.rr) + "_.searchcache"))
				{
					this.ir(global::AppState.car + "\\DATA\\Search_Media_Cache_" + global::BoolParser.c(global::AppState.rr) + "_.searchcache");
				}
				else
				{
					this.sn();
					this.iu(global::AppState.car + "\\DATA\\Search_Media_Cache_" + global::BoolParser.c(global::AppState.rr) + "_.searchcache");
				}

				this.lo();
				this.px();
				break;
			}

			case 2011:
			{
				if (!global::BackgroundImages.bc)
				{
					global::AppState.ji = global::PathConstants.BakSelected.search;
					global::AppState.qj = true;
					this.lf();
					this.ll();
					global::AppState.rr = global::StringUtil.ba(global::AppState.rr) + " ";
					global::AppState.rt = global::StringUtil.ai(global::AppState.rr);
					// If anything in the cached or fresh path throws, sp and then iu are retried,
					// each with its own silent catch, so a failing cache write still leaves the sp
					// results.
					try
					{
						if (global::FileHelper.dhm(global::AppState.car + "\\DATA\\Search_Games_Cache_" + global::BoolParser.c(global::AppState.rr) + "_.searchcache"))
						{
							this.ir(global::AppState.car + "\\DATA\\Search_Games_Cache_" + global::BoolParser.c(global::AppState.rr) + "_.searchcache");
						}
						else
						{
							this.sp();
							this.iu(global::AppState.car + "\\DATA\\Search_Games_Cache_" + global::BoolParser.c(global::AppState.rr) + "_.searchcache");
						}
					}
					catch (Exception)
					{
						try
						{
							this.sp();
						}
						catch (Exception)
						{
						}

						try
						{
							this.iu(global::AppState.car + "\\DATA\\Search_Games_Cache_" + global::BoolParser.c(global::AppState.rr) + "_.searchcache");
						}
						catch (Exception)
						{
						}
					}

					this.lo();
					this.pw();
					break;
				}

				global::AppState.ji = global::PathConstants.BakSelected.search;
				global::AppState.qj = true;
				this.lf();
				this.ll();
				global::AppState.rr = global::BackgroundImages.bd[global::BackgroundImages.be].n;
				global::AppState.rr = global::StringUtil.ba(global::AppState.rr) + " ";
				global::AppState.rt = global::StringUtil.ai(global::AppState.rr);
				try
				{
					if (global::FileHelper.dhm(global::AppState.car + "\\DATA\\Search_Games_Cache_" + global::BoolParser.c(global::AppState.rr) + "_.searchcache"))
					{
						this.ir(global::AppState.car + "\\DATA\\Search_Games_Cache_" + global::BoolParser.c(global::AppState.rr) + "_.searchcache");
					}
					else
					{
						this.sp();
						this.iu(global::AppState.car + "\\DATA\\Search_Games_Cache_" + global::BoolParser.c(global::AppState.rr) + "_.searchcache");
					}
				}
				catch (Exception)
				{
					try
					{
						this.sp();
					}
					catch (Exception)
					{
					}

					try
					{
						this.iu(global::AppState.car + "\\DATA\\Search_Games_Cache_" + global::BoolParser.c(global::AppState.rr) + "_.searchcache");
					}
					catch (Exception)
					{
					}
				}

				this.lo();
				this.px();
				break;
			}

			// 2015 normalises rr and rt only without bc; with bc, rr is the bd item's n as is.
			// Both paths end with AppState.te set to 570.
			case 2015:
			{
				if (!global::BackgroundImages.bc)
				{
					global::AppState.ji = global::PathConstants.BakSelected.search;
					global::AppState.qj = true;
					this.lf();
					global::AppState.rr = global::StringUtil.ba(global::AppState.rr) + " ";
					global::AppState.rt = global::StringUtil.ai(global::AppState.rr);
					this.pw();
				}
				else
				{
					global::AppState.ji = global::PathConstants.BakSelected.search;
					global::AppState.qj = true;
					this.lf();
					this.ll();
					global::AppState.rr = global::BackgroundImages.bd[global::BackgroundImages.be].n;
					this.px();
				}

				global::AppState.te = 570;
				break;
			}

			case 2014:
			{
				if (!global::BackgroundImages.bc)
				{
					global::AppState.ji = global::PathConstants.BakSelected.search;
					global::AppState.qj = true;
					this.lf();
					this.ll();
					global::AppState.rr = global::StringUtil.ba(global::AppState.rr) + " ";
					global::AppState.rt = global::StringUtil.ai(global::AppState.rr);
					if (global::FileHelper.dhm(global::AppState.car + "\\DATA\\Search_YouTube_Cache_" + global::BoolParser.c(global::AppState.rr) + "_.searchcache"))
					{
						global::EmulatorDatabase cacheFile = new global::EmulatorDatabase(global::AppState.car + "\\DATA\\Search_YouTube_Cache_" + global::BoolParser.c(global::AppState.rr) + "_.searchcache");
						// Only the path without bc checks the cache's age. cacheFile.dhh() and
						// StringUtil.bt() go to StringUtil.bp with 4, and an absolute result above
						// 1 rebuilds the cache with xn and iu; otherwise ir loads the file.
						if (Math.Abs(global::StringUtil.bp(4, cacheFile.dhh(), global::StringUtil.bt(), 1, 1)) > 1L)
						{
							this.xn();
							this.iu(global::AppState.car + "\\DATA\\Search_YouTube_Cache_" + global::BoolParser.c(global::AppState.rr) + "_.searchcache");
						}
						else
						{
							this.ir(global::AppState.car + "\\DATA\\Search_YouTube_Cache_" + global::BoolParser.c(global::AppState.rr) + "_.searchcache");
						}
					}
					else
					{
						this.xn();
						this.iu(global::AppState.car + "\\DATA\\Search_YouTube_Cache_" + global::BoolParser.c(global::AppState.rr) + "_.searchcache");
					}

					this.lo();
					this.pw();
					break;
				}

				global::AppState.ji = global::PathConstants.BakSelected.search;
				global::AppState.qj = true;
				this.lf();
				this.ll();
				global::AppState.rr = global::BackgroundImages.bd[global::BackgroundImages.be].n;
				global::AppState.rr = global::StringUtil.ba(global::AppState.rr) + " ";
				global::AppState.rt = global::StringUtil.ai(global::AppState.rr);
				if (global::FileHelper.dhm(global::AppState.car + "\\DATA\\Search_YouTube_Cache_" + global::BoolParser.c(global::AppState.rr) + "_.searchcache"))
				{
					this.ir(global::AppState.car + "\\DATA\\Search_YouTube_Cache_" + global::BoolParser.c(global::AppState.rr) + "_.searchcache");
				}
				else
				{
					this.xn();
					this.iu(global::AppState.car + "\\DATA\\Search_YouTube_Cache_" + global::BoolParser.c(global::AppState.rr) + "_.searchcache");
				}

				this.lo();
				this.px();
				break;
			}

			// 2013 uses the Jukebox cache with sq as the search helper.
			case 2013:
			{
				if (!global::BackgroundImages.bc)
				{
					global::AppState.ji = global::PathConstants.BakSelected.search;
					global::AppState.qj = true;
					this.lf();
					this.ll();
					global::AppState.rr = global::StringUtil.ba(global::AppState.rr) + " ";
					global::AppState.rt = global::StringUtil.ai(global::AppState.rr);
					if (global::FileHelper.dhm(global::AppState.car + "\\DATA\\Search_Jukebox_Cache_" + global::BoolParser.c(global::AppState.rr) + "_.searchcache"))
					{
						this.ir(global::AppState.car + "\\DATA\\Search_Jukebox_Cache_" + global::BoolParser.c(global::AppState.rr) + "_.searchcache");
					}
					else
					{
						this.sq();
						this.iu(global::AppState.car + "\\DATA\\Search_Jukebox_Cache_" + global::BoolParser.c(global::AppState.rr) + "_.searchcache");
					}

					this.lo();
					this.pw();
					break;
				}

				global::AppState.ji = global::PathConstants.BakSelected.search;
				global::AppState.qj = true;
				this.lf();
				this.ll();
				global::AppState.rr = global::BackgroundImages.bd[global::BackgroundImages.be].n;
				global::AppState.rr = global::StringUtil.ba(global::AppState.rr) + " ";
				global::AppState.rt = global::StringUtil.ai(global::AppState.rr);
				if (global::FileHelper.dhm(global::AppState.car + "\\DATA\\Search_Jukebox_Cache_" + global::BoolParser.c(global::AppState.rr) + "_.searchcache"))
				{
					this.ir(global::AppState.car + "\\DATA\\Search_Jukebox_Cache_" + global::BoolParser.c(global::AppState.rr) + "_.searchcache");
				}
				else
				{
					this.sq();
					this.iu(global::AppState.car + "\\DATA\\Search_Jukebox_Cache_" + global::BoolParser.c(global::AppState.rr) + "_.searchcache");
				}

				this.lo();
				this.px();
				break;
			}

			// 2010 clears the list and runs pw, then sets py to 2. Row 1 then gets
			// DefaultStrings.ca as e, the -|-SEARCH-|- marker in p and search in d.
			case 2010:
			{
				global::AppState.ji = global::PathConstants.BakSelected.search;
				global::AppState.qj = true;
				this.lf();
				global::GameList.a();
				this.pw();
				global::AppState.py = 2;
				global::GameList.i[1].e = global::Resources.DefaultStrings.ca;
				global::GameList.i[1].p = "-|-SEARCH-|-";
				global::GameList.i[1].d = "search";
				if (!global::BackgroundImages.bc)
				{
					break;
				}

				// Back from the results the page keeps the focus it was left with (py 2): py 1 gave it to the caption
				// row, where the loop hands no key to the search (sm) and ENTER confirms a caption.
				break;
			}

			// 132, 134 and 133 set ji to radio before and after lf, then call rx, rz or ry; ry
			// gets the row's d or the bd item's q.
			case 132:
			{
				global::AppState.ji = global::PathConstants.BakSelected.radio;
				this.lf();
				global::AppState.ji = global::PathConstants.BakSelected.radio;
				if (!global::BackgroundImages.bc)
				{
					global::GameList.q = global::GameList.i[global::AppState.oq];
					this.rx();
					this.pw();
					break;
				}

				global::GameList.q.d = global::BackgroundImages.bd[global::BackgroundImages.be].q;
				this.rx();
				this.px();
				break;
			}

			case 134:
			{
				global::AppState.ji = global::PathConstants.BakSelected.radio;
				this.lf();
				global::AppState.ji = global::PathConstants.BakSelected.radio;
				if (!global::BackgroundImages.bc)
				{
					global::GameList.q = global::GameList.i[global::AppState.oq];
					this.rz();
					this.pw();
					break;
				}

				global::GameList.q.d = global::BackgroundImages.bd[global::BackgroundImages.be].q;
				this.rz();
				this.px();
				break;
			}

			case 133:
			{
				global::AppState.ji = global::PathConstants.BakSelected.radio;
				this.lf();
				global::AppState.ji = global::PathConstants.BakSelected.radio;
				if (!global::BackgroundImages.bc)
				{
					global::GameList.q = global::GameList.i[global::AppState.oq];
					this.ry(global::GameList.i[global::AppState.oq].d);
					this.pw();
					break;
				}

				global::GameList.q.d = global::BackgroundImages.bd[global::BackgroundImages.be].q;
				this.ry(global::BackgroundImages.bd[global::BackgroundImages.be].q);
				this.px();
				break;
			}

			// 399 passes d, e, p and z of the row to ij, or q, bsq, t and an empty string from the
			// bd item.
			case 399:
			{
				global::AppState.ji = global::PathConstants.BakSelected.video;
				this.lf();
				global::AppState.ji = global::PathConstants.BakSelected.video;
				if (!global::BackgroundImages.bc)
				{
					this.ij(global::GameList.i[global::AppState.oq].d, global::GameList.i[global::AppState.oq].e, global::GameList.i[global::AppState.oq].p, global::GameList.i[global::AppState.oq].z);
					this.pw();
					break;
				}

				this.ij(global::BackgroundImages.bd[global::BackgroundImages.be].q, global::BackgroundImages.bd[global::BackgroundImages.be].bsq, global::BackgroundImages.bd[global::BackgroundImages.be].t, "");
				this.px();
				break;
			}

			// Errors from an(true) are ignored; tn and rj are set either way.
			case 341:
			{
				try
				{
					this.an(true);
				}
				catch (Exception)
				{
				}

				global::AppState.tn = true;
				global::AppState.rj = true;
				break;
			}

			// 404 and 405 pass the selected row to wt with its fifth argument true, ignoring
			// errors. When the Karaoke/unmutemic value from AppState.be parses true,
			// AudioHelper.gx(Handle) runs before and gy after. The value is read again afterwards,
			// so each call uses it as it stands at that moment.
			case 404:
			{
				// te becomes 400 before wt runs, so code reading AppState.te during and after the
				// call sees 400.
				global::AppState.te = 400;
				if (global::BoolParser.dgx(global::AppState.be.a("Karaoke", "unmutemic", "false")))
				{
					global::AudioHelper.gx(this.Handle);
				}

				bny = false;
				try
				{
					this.wt(false, false, global::GameList.i[global::AppState.oq].d, global::GameList.i[global::AppState.oq].e, true, false, false, false, 0d, 0d);
				}
				catch (Exception)
				{
				}

				if (global::BoolParser.dgx(global::AppState.be.a("Karaoke", "unmutemic", "false")))
				{
					global::AudioHelper.gy();
				}

				// Only 404 calls AppState.a() when rv is -1 after wt.
				if (global::AppState.rv == -1)
				{
					global::AppState.a();
				}

				global::AppState.tn = true;
				global::AppState.rj = true;
				break;
			}

			case 405:
			{
				global::AppState.te = 400;
				if (global::BoolParser.dgx(global::AppState.be.a("Karaoke", "unmutemic", "false")))
				{
					global::AudioHelper.gx(this.Handle);
				}

				bny = false;
				try
				{
					this.wt(false, false, global::GameList.i[global::AppState.oq].d, global::GameList.i[global::AppState.oq].e, true, false, false, false, 0d, 0d);
				}
				catch (Exception)
				{
				}

				if (global::BoolParser.dgx(global::AppState.be.a("Karaoke", "unmutemic", "false")))
				{
					global::AudioHelper.gy();
				}

				global::AppState.tn = true;
				global::AppState.rj = true;
				break;
			}

			// Passes each track of AlbumList.b to wt in order, then restores the selected row.
			// Nothing is passed when bc is set.
			case 403:
			{
				global::AppState.te = 400;
				int trackIndex;
				// savedEntry is set here so the restore at the end also works when bc is set and
				// the loop never runs.
				global::GameList.GameEntry savedEntry = global::GameList.i[global::AppState.oq];
				bool continuing = false;
				int firstTrack, lastTrack;
				string trackFile;
				bool isLast;
				if (!global::BackgroundImages.bc)
				{
					global::AppState.ji = global::PathConstants.BakSelected.video;
					this.lf();
					global::AppState.ji = global::PathConstants.BakSelected.video;
					// Track 1 is skipped when its bzs is empty. When StringUtil.bl(AlbumList.b) is
					// 0, lastTrack is below firstTrack and the loop does not run.
					firstTrack = 1;
					if (global::StringUtil.bl(global::AlbumList.b) > 0 && global::StringCompare.a(global::AlbumList.b[1].bzs, "", false) == 0)
					{
						firstTrack = 2;
					}

					if (global::BoolParser.dgx(global::AppState.be.a("Karaoke", "unmutemic", "false")))
					{
						global::AudioHelper.gx(this.Handle);
					}

					for (lastTrack = global::StringUtil.bl(global::AlbumList.b), trackIndex = firstTrack; trackIndex <= lastTrack; trackIndex++)
					{
						// Index 0 can come from the step back below. It is lifted to 1, then to 2
						// when track 1's bzs is empty.
						if (trackIndex == 0)
						{
							trackIndex = 1;
						}

						if (global::StringCompare.a(global::AlbumList.b[1].bzs, "", false) == 0 & trackIndex == 1)
						{
							trackIndex = 2;
						}

						savedEntry = global::GameList.i[global::AppState.oq];
						trackFile = global::AlbumList.b[trackIndex].f;
						// isLast is true only for the final index and goes in as wt's fifth
						// argument. The second argument is false on the first call and true on
						// every later one.
						isLast = false;
						if (trackIndex == global::StringUtil.bl(global::AlbumList.b))
						{
							isLast = true;
						}

						bny = false;
						try
						{
							if (continuing)
							{
								this.wt(false, true, trackFile, global::AlbumList.b[trackIndex].bzs, isLast, false, false, false, 0d, 0d);
							}
							else
							{
								this.wt(false, false, trackFile, global::AlbumList.b[trackIndex].bzs, isLast, false, false, false, 0d, 0d);
							}
						}
						catch (Exception)
						{
						}

						continuing = true;
						// When rv is -1 after a track, the index drops by two so the loop
						// increment lands on the previous track: from 5 it becomes 3, then 4. From
						// 1 or 2 it becomes 0, and the increment brings it back to 1.
						if (global::AppState.rv == -1)
						{
							if (trackIndex - 2 >= 0)
							{
								trackIndex -= 2;
							}
							else
							{
								trackIndex = 0;
							}
						}

						// & binds tighter than ||, so the loop stops at the last track, or when
						// CategoryState.h is false and rv is 0.
						if (trackIndex == global::StringUtil.bl(global::AlbumList.b) || !global::CategoryState.h & global::AppState.rv == 0)
						{
							break;
						}
					}

					if (global::BoolParser.dgx(global::AppState.be.a("Karaoke", "unmutemic", "false")))
					{
						global::AudioHelper.gy();
					}
				}

				global::AppState.tn = true;
				// The row at oq is restored from savedEntry, and rj is set, on every path
				// including bc.
				global::GameList.i[global::AppState.oq] = savedEntry;
				global::AppState.rj = true;
				break;
			}

			// Passes rows of GameList.i to wt from row 1 until the first empty e, skipping rows
			// whose s is 1000, then restores oq.
			case 401:
			{
				global::AppState.te = 400;
				int entryIndex;
				global::GameList.GameEntry savedEntry;
				int savedSelection = global::AppState.oq;
				bool continuing = false;
				int lastEntry;
				if (!global::BackgroundImages.bc)
				{
					global::AppState.ji = global::PathConstants.BakSelected.video;
					this.lf();
					global::AppState.ji = global::PathConstants.BakSelected.video;
					for (lastEntry = global::StringUtil.bl(global::GameList.i), entryIndex = 1; entryIndex <= lastEntry; entryIndex++)
					{
						if (global::StringCompare.a(global::GameList.i[entryIndex].e, "", false) == 0)
						{
							break;
						}

						if (global::StringCompare.a(global::GameList.i[entryIndex].s, "1000", false) != 0)
						{
							// Before each call the entry at the current oq is kept; oq then moves
							// to the row. After wt, the kept entry is written into the slot now at
							// oq. The first wt call gets false as its second argument and later
							// ones true.
							savedEntry = global::GameList.i[global::AppState.oq];
							global::AppState.oq = entryIndex;
							global::GameList.q.e = global::GameList.i[global::AppState.oq].e;
							bny = false;
							if (continuing)
							{
								this.wt(true, true, "", "", false, false, false, false, 0d, 0d);
							}
							else
							{
								this.wt(true, false, "", "", false, false, false, false, 0d, 0d);
							}

							continuing = true;
							global::GameList.i[global::AppState.oq] = savedEntry;
							// CategoryState.h false after a row stops the loop.
							if (!global::CategoryState.h)
							{
								break;
							}
						}
					}

					global::AppState.oq = savedSelection;
				}

				global::AppState.tn = true;
				// rj is set only when nf is 16 and AppState.te is still 400; otherwise the case
				// ends with only tn set.
				if (global::AppState.nf != 16 || global::AppState.te != 400)
				{
					break;
				}

				global::AppState.rj = true;
				break;
			}

			// Shuffled pass: rows 1..oo are copied aside, and those with a non-empty e that
			// StringUtil.af finds no [\\] marker in are gathered. They are shuffled and passed to
			// wt, repeating while CategoryState.h holds. The original rows and count are put back
			// at the end.
			case 402:
			{
				global::AppState.te = 400;
				// Both arrays have oo + 1 slots and are used from index 1; AppState.ha serves as
				// the copy index.
				global::GameList.GameEntry[] originalEntries = new global::GameList.GameEntry[global::AppState.oo + 1];
				global::GameList.GameEntry[] shuffled = new global::GameList.GameEntry[global::AppState.oo + 1];
				int nextSlot, index;
				int originalCount = global::AppState.oo;
				global::AppState.ha = 1;
				while (global::AppState.ha <= originalCount)
				{
					originalEntries[global::AppState.ha] = global::GameList.i[global::AppState.ha];
					global::AppState.ha++;
				}

				global::GameList.a();
				nextSlot = 1;
				// filterCount reads AppState.oo after GameList.a() has run.
				int filterCount = global::AppState.oo;
				index = 1;
				for ( ; index <= filterCount; index++)
				{
					if (global::StringUtil.af(originalEntries[index].e, "[\\]") <= 0 && global::StringCompare.a(originalEntries[index].e, "", false) != 0)
					{
						shuffled[nextSlot] = originalEntries[index];
						nextSlot++;
					}
				}

				int playIndex;
				global::GameList.GameEntry savedEntry;
				int savedSelection;
				bool continuing;
				int swapUpper;
				global::GameList.GameEntry swapEntry;
				int swapIndex, copyUpper, playUpper;
				// With no qualifying entry nextSlot stays 1, nothing is passed to wt, and the
				// restore below still runs. Otherwise oo becomes the number gathered: 7 entries
				// give nextSlot 8 and oo 7.
				if (nextSlot > 1)
				{
					global::AppState.oo = nextSlot - 1;
					shuffled = (global::GameList.GameEntry[])global::ArrayHelper.a(shuffled, new global::GameList.GameEntry[nextSlot - 1 + 1]);
					global::AppState.te = 400;
					savedSelection = global::AppState.oq;
					continuing = false;
					if (!global::BackgroundImages.bc)
					{
						global::AppState.ji = global::PathConstants.BakSelected.video;
						this.lf();
						global::AppState.ji = global::PathConstants.BakSelected.video;
						do
						{
							swapUpper = nextSlot - 1;
							index = 1;
							for ( ; index <= swapUpper; index++)
							{
								swapEntry = shuffled[index];
								// The swap partner is StringUtil.bd() times (oo - 1), rounded by
								// Convert.ToInt32 to the nearest integer with ties to even, plus
								// one, then clamped to 1..oo. With oo 5 and bd() 0.5: 0.5 * 4 = 2,
								// so position 3.
								swapIndex = Convert.ToInt32(global::StringUtil.bd() * (global::AppState.oo - 1)) + 1;
								if (swapIndex < 1)
								{
									swapIndex = 1;
								}

								if (swapIndex > global::AppState.oo)
								{
									swapIndex = global::AppState.oo;
								}

								shuffled[index] = shuffled[swapIndex];
								shuffled[swapIndex] = swapEntry;
							}

							// The shuffled order is written into rows 1..oo before the pass, and
							// again on every repeat.
							copyUpper = global::AppState.oo;
							index = 1;
							for ( ; index <= copyUpper; index++)
							{
								global::GameList.i[index] = shuffled[index];
							}

							continuing = false;
							// Mirrors 401, except that the row at index oo gets false as wt's
							// first argument.
							for (playUpper = global::AppState.oo, playIndex = 1; playIndex <= playUpper; playIndex++)
							{
								if (global::StringCompare.a(global::GameList.i[playIndex].e, "", false) == 0)
								{
									break;
								}

								if (global::StringCompare.a(global::GameList.i[playIndex].s, "1000", false) != 0)
								{
									savedEntry = global::GameList.i[global::AppState.oq];
									global::AppState.oq = playIndex;
									global::GameList.q.e = global::GameList.i[global::AppState.oq].e;
									bny = false;
									if (playIndex == global::AppState.oo)
									{
										if (continuing)
										{
											this.wt(false, true, "", "", false, false, false, false, 0d, 0d);
										}
										else
										{
											this.wt(false, false, "", "", false, false, false, false, 0d, 0d);
										}
									}
									else if (continuing)
									{
										this.wt(true, true, "", "", false, false, false, false, 0d, 0d);
									}
									else
									{
										this.wt(true, false, "", "", false, false, false, false, 0d, 0d);
									}

									continuing = true;
									global::GameList.i[global::AppState.oq] = savedEntry;
									if (!global::CategoryState.h)
									{
										break;
									}
								}
							}
						}
						while (global::CategoryState.h);
						// oq is restored only after the repeat loop ends.
						global::AppState.oq = savedSelection;
					}
				}

				// The restore takes StringUtil.bl(originalEntries) as the count and copies rows
				// back from 1 after GameList.a().
				global::AppState.oo = global::StringUtil.bl(originalEntries);
				global::GameList.a();
				int restoreUpper = global::AppState.oo;
				index = 1;
				for ( ; index <= restoreUpper; index++)
				{
					global::GameList.i[index] = originalEntries[index];
				}

				// As in 401, rj is set only when nf is 16 and AppState.te is 400.
				global::AppState.tn = true;
				if (global::AppState.nf != 16 || global::AppState.te != 400)
				{
					break;
				}

				global::AppState.rj = true;
				break;
			}

			// 69 sets tn and rj and clears tm.
			case 69:
			{
				global::AppState.tn = true;
				global::AppState.rj = true;
				global::AppState.tm = false;
				break;
			}

			// 1005 hands the row's d, or the bd item's q, to av.
			case 1005:
			{
				global::AppState.ji = global::PathConstants.BakSelected.dvds;
				this.lf();
				if (!global::BackgroundImages.bc)
				{
					global::GameList.q = global::GameList.i[global::AppState.oq];
					this.av(global::GameList.i[global::AppState.oq].d);
					this.pw();
					break;
				}

				global::GameList.q.d = global::BackgroundImages.bd[global::BackgroundImages.be].q;
				this.av(global::BackgroundImages.bd[global::BackgroundImages.be].q);
				this.px();
				break;
			}

			// bn runs only without bc. If AppState.a() then returns false, bhs is set and the
			// method returns, skipping the closing bookkeeping.
			case 1007:
			{
				if (!global::BackgroundImages.bc)
				{
					this.bn(global::GameList.i[global::AppState.oq].d);
				}

				if (!global::AppState.a())
				{
					bhs = true;
					return;
				}

				global::AppState.rj = true;
				global::AppState.tn = true;
				break;
			}

			// Passes the selected row to wt and restores the row afterwards. A row whose d
			// contains :m3u also has that d written back explicitly after the restore.
			case 400:
			{
				global::GameList.GameEntry savedEntry;
				string savedPath;
				if (!global::BackgroundImages.bc)
				{
					global::AppState.ji = global::PathConstants.BakSelected.video;
					this.lf();
					global::AppState.ji = global::PathConstants.BakSelected.video;
					bny = false;
					savedEntry = global::GameList.i[global::AppState.oq];
					if (global::StringUtil.af(global::GameList.i[global::AppState.oq].d, ":m3u") > 0)
					{
						savedPath = global::GameList.i[global::AppState.oq].d;
						this.wt(false, false, "", "", false, false, false, false, 0d, 0d);
						global::GameList.i[global::AppState.oq] = savedEntry;
						global::GameList.i[global::AppState.oq].d = savedPath;
					}
					else
					{
						this.wt(false, false, "", "", false, false, false, false, 0d, 0d);
						global::GameList.i[global::AppState.oq] = savedEntry;
					}
				}

				global::AppState.tn = true;
				// && binds tighter than ||, so rj is set only when nf is 16 and AppState.te is 400
				// or 121.
				if (global::AppState.nf != 16 || global::AppState.te != 400 && global::AppState.te != 121)
				{
					break;
				}

				global::AppState.rj = true;
				break;
			}

			// 300 builds menu 0 and sets AppState.te to 8 without calling pw or px.
			case 300:
			{
				global::AppState.ji = global::PathConstants.BakSelected.Start;
				this.lf();
				this.BuildMenu(0);
				global::AppState.te = 8;
				break;
			}

			// 10 and 110 share ll/lo: 10 waits for the aum thread and builds with oe, while 110
			// takes the karaoke path.
			case 10:
			case 110:
			{
				bool loaderRunning;
				this.ll();
				if (global::AppState.te != 110)
				{
					global::AppState.ji = global::PathConstants.BakSelected.juke;
					this.lf();
					global::AppState.ji = global::PathConstants.BakSelected.juke;
					// Polls every 100 ms through vq until aum is null or no longer alive. fm is
					// cleared on each pass, and an exception while checking counts as not running.
					while (true)
					{
						global::AppState.fm = false;
						loaderRunning = false;
						try
						{
							if (this.aum == null)
							{
								loaderRunning = false;
							}
							else if (this.aum.IsAlive)
							{
								loaderRunning = true;
							}
						}
						catch (Exception)
						{
						}

						if (!loaderRunning)
						{
							break;
						}

						this.ed();
						this.vq(100);
					}

					if (!global::BackgroundImages.bc)
					{
						// & binds tighter than |, so xh runs when Capabilities.c is false, or when
						// d is false and OptionFlags.a & !AppState.bm does not hold. After it, c
						// and d are set true; errors are ignored.
						if (!global::Capabilities.c | !global::Capabilities.d & !(global::OptionFlags.a & !global::AppState.bm))
						{
							try
							{
								this.f.Enabled = false;
								this.xh(true, false, false);
								global::Capabilities.c = true;
								global::Capabilities.d = true;
							}
							catch (Exception)
							{
							}
						}

						this.oe("", "", "", "");
						this.pw();
						bia = true;
					}
					else
					{
						this.oe("", "", "", "");
						this.px();
					}

					// d is cleared afterwards unless OptionFlags.a is set and AppState.bm is not.
					if (!(global::OptionFlags.a & !global::AppState.bm))
					{
						global::Capabilities.d = false;
					}

					// With AppState.bd set, this ends on oc(1) with te 12 and en 0; no pw or px
					// follows this oc call.
					if (global::AppState.bd)
					{
						global::Capabilities.g = false;
						global::AppState.en = 0;
						this.oc(1);
						global::AppState.te = 12;
					}
				}
				else
				{
					// 110 clears Capabilities.c, and rm runs only when AppState.fm is false. On
					// the bc path ji is set and lf called a second time.
					global::Capabilities.c = false;
					global::AppState.ji = global::PathConstants.BakSelected.karaoke;
					this.lf();
					if (!global::BackgroundImages.bc)
					{
						if (!global::AppState.fm)
						{
							this.rm();
						}

						this.oe("", "", "", "");
						this.pw();
					}
					else
					{
						global::AppState.ji = global::PathConstants.BakSelected.karaoke;
						this.lf();
						if (!global::AppState.fm)
						{
							this.rm();
						}

						this.oe("", "", "", "");
						this.px();
					}
				}

				this.lo();
				break;
			}

			// 30 sets entries of AppState.lq for the emulator in EmulatorRegistry.bl, or for the
			// bd item's z with bc. With bc false it then either starts a process or passes the
			// address to wt.
			case 30:
			{
				global::AppState.ji = global::PathConstants.BakSelected.Start;
				this.lf();
				global::AppState.ji = global::PathConstants.BakSelected.Start;
				this.nx();
				global::AppState.tm = true;
				global::InputState2.be = false;
				// InputState.ax is called with 166 and 8 here, and again on the bc path.
				global::InputState.ax(166);
				global::InputState.ax(8);
				if (!global::BackgroundImages.bc)
				{
					// For 500 and 501, the row is copied into q and its d stored in that lq slot's
					// a with b true. 503 only sets b. 505 sets b false and c true, and stores a
					// web player address built from d.
					if (global::EmulatorRegistry.bl == 500)
					{
						global::AppState.lq[500].b = true;
						global::GameList.q = global::GameList.i[global::AppState.oq];
						global::AppState.lq[500].a = global::GameList.i[global::AppState.oq].d;
					}

					if (global::EmulatorRegistry.bl == 501)
					{
						global::AppState.lq[501].b = true;
						global::GameList.q = global::GameList.i[global::AppState.oq];
						global::AppState.lq[501].a = global::GameList.i[global::AppState.oq].d;
					}

					if (global::EmulatorRegistry.bl == 503)
					{
						global::AppState.lq[503].b = true;
					}

					if (global::EmulatorRegistry.bl == 505)
					{
						global::AppState.lq[505].b = false;
						global::GameList.q = global::GameList.i[global::AppState.oq];
						global::AppState.lq[505].a = "https://movies.netflix.com/WiPlayer?movieid=" + global::GameList.i[global::AppState.oq].d + "&pt_rank=0&pt_row=-1&pt_location=TV";
						global::AppState.lq[505].c = true;
					}

					// When BoolParser.h() is true, a process is started on the 505 address;
					// otherwise on the row's s when its StringUtil.aj form contains http;
					// otherwise on its d. Errors are ignored; the form is then minimized and bc
					// and rj set.
					if (global::BoolParser.h())
					{
						try
						{
							if (global::EmulatorRegistry.bl == 505)
							{
								System.Diagnostics.Process.Start("https://movies.netflix.com/WiPlayer?movieid=" + global::GameList.i[global::AppState.oq].d + "&pt_rank=0&pt_row=-1&pt_location=TV");
							}
							else if (global::StringUtil.af(global::StringUtil.aj(global::GameList.i[global::AppState.oq].s), "http") > 0)
							{
								System.Diagnostics.Process.Start(global::GameList.i[global::AppState.oq].s);
							}
							else
							{
								System.Diagnostics.Process.Start(global::GameList.i[global::AppState.oq].d);
							}
						}
						catch (Exception)
						{
						}

						this.WindowState = FormWindowState.Minimized;
						global::BackgroundImages.bc = true;
						global::AppState.rj = true;
					}
					else
					{
						// The page's video plays in the embedded player (the YouTube list's address for 503), then back.
						this.wt(false, false, global::EmulatorRegistry.bl == 503 ? global::AppState.lr[503].a : global::ObjectText.a(global::AppState.lq[global::EmulatorRegistry.bl].a), global::GameList.i[global::AppState.oq].s, false, false, false, false, 0d, 0d);
						global::AppState.rj = true;
					}
				}
				else
				{
					// With bc set, only the lq entries for 500, 503 and 501 are filled, using the
					// bd item's z and q.
					global::InputState.ax(166);
					global::InputState.ax(8);
					if (global::BackgroundImages.bd[global::BackgroundImages.be].z == 500)
					{
						global::AppState.lq[500].b = true;
						global::AppState.lq[500].a = global::BackgroundImages.bd[global::BackgroundImages.be].q;
					}

					if (global::BackgroundImages.bd[global::BackgroundImages.be].z == 503)
					{
						global::AppState.lq[503].b = true;
					}

					if (global::BackgroundImages.bd[global::BackgroundImages.be].z == 501)
					{
						global::AppState.lq[501].b = true;
						global::AppState.lq[501].a = global::BackgroundImages.bd[global::BackgroundImages.be].q;
					}
				}

				break;
			}

			// 2000 runs su and hi inside ll and calls dd when avv is false. It then builds flagged
			// emulators with Constants, runs hh and pi, clears tk and sets tn and rj before lo.
			case 2000:
			{
				this.ll();
				this.su();
				this.hi("", "", "", false, false);
				if (!this.avv)
				{
					this.ll();
					this.dd(false);
				}

				int emulatorIndex, emulatorUpper;
				// The upper index is StringUtil.bl(bf) / 1.6 rounded by Convert.ToInt32: a bound
				// of 160 gives 100 and 7 gives 4. Index 0 is not visited.
				for (emulatorUpper = Convert.ToInt32(global::StringUtil.bl(global::EmulatorRegistry.bf) / 1.6), emulatorIndex = 1; emulatorIndex <= emulatorUpper; emulatorIndex++)
				{
					if (global::EmulatorRegistry.bf[emulatorIndex].af)
					{
						this.Constants(false, emulatorIndex, "", "", "", "", false, true, false, false, true, false);
					}
				}

				this.hh("", "", "", true, false);
				global::AppState.tk = false;
				global::AppState.tn = true;
				global::AppState.rj = true;
				this.pi();
				this.lo();
				break;
			}

			// 20, 220 and 304 share one body: 304 uses ox and the Start background, the others vo
			// and da.
			case 20:
			case 220:
			case 304:
			{
				// hideWait is true on every path, so lo always runs at the end.
				bool hideWait = true;
				this.ll();
				if (!this.avv)
				{
					this.dd(false);
					hideWait = true;
				}
				else if (global::StringCompare.a(global::EmulatorRegistry.bf[global::EmulatorRegistry.bl].bx, "", false) == 0)
				{
					hideWait = true;
				}

				if (global::AppState.te != 304)
				{
					this.vo();
					global::AppState.ji = global::PathConstants.BakSelected.emu;
				}
				else
				{
					global::AppState.ji = global::PathConstants.BakSelected.Start;
					this.lf();
					global::AppState.ji = global::PathConstants.BakSelected.Start;
				}

				if (!global::BackgroundImages.bc)
				{
					if (global::AppState.te == 304)
					{
						this.ox(global::EmulatorRegistry.bl);
					}
					else
					{
						this.da(true, global::EmulatorRegistry.bl);
					}

					this.pw();
					// For values other than 304, an emulator with cw set for which df returns true
					// gets tk cleared and a second pw. Then mr is set, qf runs, and tn and tm are
					// set.
					if (global::AppState.te != 304 && global::EmulatorRegistry.bf[global::EmulatorRegistry.bl].cw && this.df(global::EmulatorRegistry.bl))
					{
						global::AppState.tk = false;
						this.pw();
						global::AppState.mr = true;
						this.qf();
						global::AppState.tn = true;
						global::AppState.tm = true;
					}
				}
				else
				{
					if (global::AppState.te == 304)
					{
						// With bc, 304 forces AppState.pc to EMUERR before ox gets the bd item's
						// z.
						if (global::StringCompare.a(global::AppState.pc, "EMUERR", false) != 0)
						{
							global::AppState.pc = "EMUERR";
						}

						this.ox(global::BackgroundImages.bd[global::BackgroundImages.be].z);
					}
					else
					{
						this.da(true, global::BackgroundImages.bd[global::BackgroundImages.be].z);
					}

					this.px();
					// The bc path checks cw on the bd item's emulator but calls df with
					// EmulatorRegistry.bl.
					if (global::AppState.te != 304 && global::EmulatorRegistry.bf[global::BackgroundImages.bd[global::BackgroundImages.be].z].cw && this.df(global::EmulatorRegistry.bl))
					{
						global::AppState.tk = false;
						this.pw();
						global::AppState.mr = true;
						this.qf();
						global::AppState.tn = true;
						global::AppState.tm = true;
					}
				}

				if (hideWait)
				{
					this.lo();
				}

				// When AppState.te is not 304, the emulator's cy is non-empty and cd is false, te
				// becomes 220 and bhp is set. Example: entering as 20 with such an emulator leaves
				// te at 220.
				if (global::AppState.te == 304 || !(global::StringCompare.a(global::EmulatorRegistry.bf[global::EmulatorRegistry.bl].cy, "", false) != 0 & !global::EmulatorRegistry.bf[global::EmulatorRegistry.bl].cd))
				{
					break;
				}

				global::AppState.te = 220;
				this.bhp = true;
				break;
			}

			// 2220 forces EmulatorRegistry.bl to 1 before building with Constants; the 2220..2229
			// test picks the AllGames background over vo.
			case 2220:
			{
				this.ll();
				if (!this.avv)
				{
					this.dd(false);
				}

				global::EmulatorRegistry.bl = 1;
				if (global::AppState.te >= 2220 && global::AppState.te <= 2229)
				{
					global::AppState.ji = global::PathConstants.BakSelected.AllGames;
					this.lf();
					global::AppState.ji = global::PathConstants.BakSelected.AllGames;
				}
				else
				{
					this.vo();
					global::AppState.ji = global::PathConstants.BakSelected.emu;
				}

				if (!global::BackgroundImages.bc)
				{
					this.Constants(true, global::EmulatorRegistry.bl, "", "", "", "", false, false, true, false, true, true);
					this.pw();
				}
				else
				{
					this.Constants(true, global::EmulatorRegistry.bl, "", "", "", "", false, false, true, false, true, true);
					this.px();
				}

				this.lo();
				break;
			}

			// 14 and 114 pass e, or the bd item's p, as oe's third argument.
			case 14:
			case 114:
			{
				global::AppState.ji = global::PathConstants.BakSelected.juke;
				this.lf();
				global::AppState.ji = global::PathConstants.BakSelected.juke;
				if (!global::BackgroundImages.bc)
				{
					this.oe("", "", global::GameList.i[global::AppState.oq].e, "");
					this.pw();
					break;
				}

				this.oe("", "", global::BackgroundImages.bd[global::BackgroundImages.be].p, "");
				this.px();
				break;
			}

			// 800 and 801 build with rk or LoadGameList(false). When LaunchFlags e or d is set and
			// bc is false, oq and np are read through AppState.be.a from INTERNAL
			// GLaunchListSelected_<m> and GLaunchListTop_<m>, default 1. For example, m 3 reads
			// GLaunchListSelected_3.
			case 800:
			{
				global::AppState.ji = global::PathConstants.BakSelected.MostPlayed;
				this.lf();
				global::AppState.ji = global::PathConstants.BakSelected.MostPlayed;
				if (!global::BackgroundImages.bc)
				{
					this.rk();
					this.pw();
				}
				else
				{
					this.rk();
					this.px();
				}

				if (!((global::LaunchFlags.e | global::LaunchFlags.d) & !global::BackgroundImages.bc))
				{
					break;
				}

				global::AppState.oq = global::AppState.be.a("INTERNAL", "GLaunchListSelected_" + global::LaunchFlags.m.ToString(), 1);
				global::AppState.np = global::AppState.be.a("INTERNAL", "GLaunchListTop_" + global::LaunchFlags.m.ToString(), 1);
				break;
			}

			case 801:
			{
				global::AppState.ji = global::PathConstants.BakSelected.LastPlayed;
				this.lf();
				global::AppState.ji = global::PathConstants.BakSelected.LastPlayed;
				if (!global::BackgroundImages.bc)
				{
					this.LoadGameList(false);
					this.pw();
				}
				else
				{
					this.LoadGameList(false);
					this.px();
				}

				if (!((global::LaunchFlags.e | global::LaunchFlags.d) & !global::BackgroundImages.bc))
				{
					break;
				}

				global::AppState.oq = global::AppState.be.a("INTERNAL", "GLaunchListSelected_" + global::LaunchFlags.m.ToString(), 1);
				global::AppState.np = global::AppState.be.a("INTERNAL", "GLaunchListTop_" + global::LaunchFlags.m.ToString(), 1);
				break;
			}

			// 1151 calls rl(true) with the juke background.
			case 1151:
			{
				global::AppState.ji = global::PathConstants.BakSelected.juke;
				this.lf();
				global::AppState.ji = global::PathConstants.BakSelected.juke;
				if (!global::BackgroundImages.bc)
				{
					this.rl(true);
					this.pw();
					break;
				}

				this.rl(true);
				this.px();
				break;
			}

			// 15 and 115 pass f, g, i and p of the row, or m, o, p and t of the bd item, to oe.
			case 15:
			case 115:
			{
				global::AppState.ji = global::PathConstants.BakSelected.juke;
				this.lf();
				global::AppState.ji = global::PathConstants.BakSelected.juke;
				if (!global::BackgroundImages.bc)
				{
					this.oe(global::GameList.i[global::AppState.oq].f, global::GameList.i[global::AppState.oq].g, global::GameList.i[global::AppState.oq].i, global::GameList.i[global::AppState.oq].p);
					this.pw();
					break;
				}

				this.oe(global::BackgroundImages.bd[global::BackgroundImages.be].m, global::BackgroundImages.bd[global::BackgroundImages.be].o, global::BackgroundImages.bd[global::BackgroundImages.be].p, global::BackgroundImages.bd[global::BackgroundImages.be].t);
				this.px();
				break;
			}

			// 17 and 117 call od with three empty strings inside ll/lo.
			case 17:
			case 117:
			{
				global::AppState.ji = global::PathConstants.BakSelected.juke;
				this.lf();
				global::AppState.ji = global::PathConstants.BakSelected.juke;
				this.ll();
				if (!global::BackgroundImages.bc)
				{
					this.od("", "", "");
					this.pw();
				}
				else
				{
					this.od("", "", "");
					this.px();
				}

				this.lo();
				break;
			}

			// 16 and 116 pass e, or the bd item's o, as oe's second argument.
			case 16:
			case 116:
			{
				global::AppState.ji = global::PathConstants.BakSelected.juke;
				this.lf();
				global::AppState.ji = global::PathConstants.BakSelected.juke;
				if (!global::BackgroundImages.bc)
				{
					this.oe("", global::GameList.i[global::AppState.oq].e, "", "");
					this.pw();
					break;
				}

				this.oe("", global::BackgroundImages.bd[global::BackgroundImages.be].o, "", "");
				this.px();
				break;
			}

			// 11/111, 12/112 and 13/113 call oc with 0, 1 and 2; 18 calls sc.
			case 11:
			case 111:
			{
				global::AppState.ji = global::PathConstants.BakSelected.juke;
				this.lf();
				global::AppState.ji = global::PathConstants.BakSelected.juke;
				if (!global::BackgroundImages.bc)
				{
					this.oc(0);
					this.pw();
					break;
				}

				this.oc(0);
				this.px();
				break;
			}

			case 12:
			case 112:
			{
				global::AppState.ji = global::PathConstants.BakSelected.juke;
				this.lf();
				global::AppState.ji = global::PathConstants.BakSelected.juke;
				if (!global::BackgroundImages.bc)
				{
					this.oc(1);
					this.pw();
					break;
				}

				this.oc(1);
				this.px();
				break;
			}

			case 18:
			{
				global::AppState.ji = global::PathConstants.BakSelected.juke;
				this.lf();
				global::AppState.ji = global::PathConstants.BakSelected.juke;
				if (!global::BackgroundImages.bc)
				{
					this.sc();
					this.pw();
					break;
				}

				this.sc();
				this.px();
				break;
			}

			case 13:
			case 113:
			{
				global::AppState.ji = global::PathConstants.BakSelected.juke;
				this.lf();
				global::AppState.ji = global::PathConstants.BakSelected.juke;
				if (!global::BackgroundImages.bc)
				{
					this.oc(2);
					this.pw();
					break;
				}

				this.oc(2);
				this.px();
				break;
			}

			// 224/2224, 226/2226, 228/2228 and 222/2222 each pass the row's d, or a bd field, in a
			// different Constants argument. The last argument is true only for 2222 through 2229.
			case 224:
			case 2224:
			{
				bool allGames = false;
				// For 224 allGames stays false; for 2224 it is true. The next test chooses the
				// AllGames background with lf for 2220..2229, and vo otherwise.
				if (global::AppState.te >= 2222 & global::AppState.te <= 2229)
				{
					allGames = true;
				}

				if (global::AppState.te >= 2220 && global::AppState.te <= 2229)
				{
					global::AppState.ji = global::PathConstants.BakSelected.AllGames;
					this.lf();
					global::AppState.ji = global::PathConstants.BakSelected.AllGames;
				}
				else
				{
					global::AppState.ji = global::PathConstants.BakSelected.emu;
					this.vo();
					global::AppState.ji = global::PathConstants.BakSelected.emu;
				}

				if (!global::BackgroundImages.bc)
				{
					// The row's d goes in Constants' fourth argument here; with bc, the bd item's
					// o does.
					this.Constants(true, global::EmulatorRegistry.bl, "", global::GameList.i[global::AppState.oq].d, "", "", true, false, false, false, true, allGames);
					this.pw();
				}
				else
				{
					this.Constants(true, global::EmulatorRegistry.bl, "", global::BackgroundImages.bd[global::BackgroundImages.be].o, "", "", true, false, false, false, true, allGames);
					this.px();
				}

				break;
			}

			case 228:
			case 2228:
			{
				bool allGames = false;
				if (global::AppState.te >= 2222 & global::AppState.te <= 2229)
				{
					allGames = true;
				}

				if (global::AppState.te >= 2220 && global::AppState.te <= 2229)
				{
					global::AppState.ji = global::PathConstants.BakSelected.AllGames;
					this.lf();
					global::AppState.ji = global::PathConstants.BakSelected.AllGames;
				}
				else
				{
					global::AppState.ji = global::PathConstants.BakSelected.emu;
					this.vo();
					global::AppState.ji = global::PathConstants.BakSelected.emu;
				}

				if (!global::BackgroundImages.bc)
				{
					// The sixth argument takes the row's d here; with bc, the bd item's o.
					this.Constants(true, global::EmulatorRegistry.bl, "", "", "", global::GameList.i[global::AppState.oq].d, true, false, false, false, true, allGames);
					this.pw();
				}
				else
				{
					this.Constants(true, global::EmulatorRegistry.bl, "", "", "", global::BackgroundImages.bd[global::BackgroundImages.be].o, true, false, false, false, true, allGames);
					this.px();
				}

				break;
			}

			case 226:
			case 2226:
			{
				bool allGames = false;
				if (global::AppState.te >= 2222 & global::AppState.te <= 2229)
				{
					allGames = true;
				}

				if (global::AppState.te >= 2220 && global::AppState.te <= 2229)
				{
					global::AppState.ji = global::PathConstants.BakSelected.AllGames;
					this.lf();
					global::AppState.ji = global::PathConstants.BakSelected.AllGames;
				}
				else
				{
					global::AppState.ji = global::PathConstants.BakSelected.emu;
					this.vo();
					global::AppState.ji = global::PathConstants.BakSelected.emu;
				}

				if (!global::BackgroundImages.bc)
				{
					// The fifth argument takes the row's d here; with bc, the bd item's m.
					this.Constants(true, global::EmulatorRegistry.bl, "", "", global::GameList.i[global::AppState.oq].d, "", true, false, false, false, true, allGames);
					this.pw();
				}
				else
				{
					this.Constants(true, global::EmulatorRegistry.bl, "", "", global::BackgroundImages.bd[global::BackgroundImages.be].m, "", true, false, false, false, true, allGames);
					this.px();
				}

				break;
			}

			// 229 may switch selection music before ig runs for EmulatorRegistry.bl.
			case 229:
			{
				global::AppState.ji = global::PathConstants.BakSelected.emu;
				this.vo();
				global::AppState.ji = global::PathConstants.BakSelected.emu;
				bool folderExists;
				string musicFolder;
				// Music starts only when the PlaySelectionMusic value in section emulator_<bl> of
				// AppState.be parses true and AppState.tx is false. A folder equal to
				// EmulatorRegistry.bj is left alone, so the same folder is not restarted.
				// Otherwise, when FileUtil.t passes, og runs only if bj was empty; then
				// AudioHelper.bb runs on AppState.dq, bj takes the folder, Capabilities.c is
				// cleared and ro(true, folder) runs. This block recurs in 1001, 1003/1004 and 221
				// to 227.
				if (global::BoolParser.dgx(global::AppState.be.a("emulator_" + global::EmulatorRegistry.bl.ToString(), "PlaySelectionMusic", "False")) && !global::AppState.tx)
				{
					folderExists = false;
					musicFolder = global::AppState.be.a("emulator_" + global::EmulatorRegistry.bl.ToString(), "SelectionMusicFolder", "C\\sdhwsduiwhdiuwhdiuw\\swhiushwiuehwiu");
					if (global::StringCompare.a(musicFolder, global::EmulatorRegistry.bj, false) != 0)
					{
						if (global::FileUtil.t(ref musicFolder))
						{
							folderExists = true;
						}

						if (folderExists)
						{
							if (global::StringCompare.a(global::EmulatorRegistry.bj, "", false) == 0)
							{
								this.og();
							}

							global::AudioHelper.bb(ref global::AppState.dq);
							global::EmulatorRegistry.bj = musicFolder;
							global::Capabilities.c = false;
							this.ro(true, musicFolder);
						}
					}
				}

				if (!global::BackgroundImages.bc)
				{
					this.ig(global::EmulatorRegistry.bl);
					this.pw();
				}
				else
				{
					this.ig(global::EmulatorRegistry.bl);
					this.px();
				}

				break;
			}

			case 222:
			case 2222:
			{
				bool allGames = false;
				if (global::AppState.te >= 2222 & global::AppState.te <= 2229)
				{
					allGames = true;
				}

				if (global::AppState.te >= 2220 && global::AppState.te <= 2229)
				{
					global::AppState.ji = global::PathConstants.BakSelected.AllGames;
					this.lf();
					global::AppState.ji = global::PathConstants.BakSelected.AllGames;
				}
				else
				{
					global::AppState.ji = global::PathConstants.BakSelected.emu;
					this.vo();
					global::AppState.ji = global::PathConstants.BakSelected.emu;
				}

				if (!global::BackgroundImages.bc)
				{
					// The third argument takes the row's d here; with bc, the bd item's p.
					this.Constants(true, global::EmulatorRegistry.bl, global::GameList.i[global::AppState.oq].d, "", "", "", true, false, false, false, true, allGames);
					this.pw();
				}
				else
				{
					this.Constants(true, global::EmulatorRegistry.bl, global::BackgroundImages.bd[global::BackgroundImages.be].p, "", "", "", true, false, false, false, true, allGames);
					this.px();
				}

				break;
			}

			// 0, 1, 2, 3, 4, 5 and 6 use the Favorites background when StringUtil.aj of
			// AppState.pc equals fav, and bak otherwise.
			case 0:
			{
				if (global::StringCompare.a(global::StringUtil.aj(global::AppState.pc), "fav", false) == 0)
				{
					global::AppState.ji = global::PathConstants.BakSelected.Favorites;
					this.lf();
					global::AppState.ji = global::PathConstants.BakSelected.Favorites;
				}
				else
				{
					global::AppState.ji = global::PathConstants.BakSelected.bak;
					this.lf();
				}

				if (!global::BackgroundImages.bc)
				{
					this.hh("", "", "", false, false);
					// When pc equals AppState.kz, the saved ny and nz become oq and np and pw is
					// skipped; otherwise pw runs.
					if (global::StringCompare.a(global::AppState.pc, global::AppState.kz, false) == 0)
					{
						global::AppState.oq = global::AppState.ny;
						global::AppState.np = global::AppState.nz;
					}
					else
					{
						this.pw();
					}
				}
				else
				{
					this.hh("", "", "", false, false);
					this.px();
				}

				// Launch flags override the selection, as in 800.
				if ((global::LaunchFlags.e | global::LaunchFlags.d) & !global::BackgroundImages.bc)
				{
					global::AppState.oq = global::AppState.be.a("INTERNAL", "GLaunchListSelected_" + global::LaunchFlags.m.ToString(), 1);
					global::AppState.np = global::AppState.be.a("INTERNAL", "GLaunchListTop_" + global::LaunchFlags.m.ToString(), 1);
				}

				// The prompt is raised when jr is clear, pc is not fav, BoolParser.h() is false,
				// and either DATA\gamelist.txt is missing or MAMEPromptUpdate parses true. It
				// writes False to INTERNAL MAMEPromptUpdate, fills AppState.gt with true, 0.05, 4
				// and DefaultStrings.lm, and clears mr.
				if (!((!global::FileHelper.dhm(global::AppState.car + "\\DATA\\gamelist.txt") || global::BoolParser.dgx(global::AppState.be.b("MAMEPromptUpdate", ""))) & !global::AppState.jr & global::StringCompare.a(global::StringUtil.aj(global::AppState.pc), "fav", false) != 0 & !global::BoolParser.h()))
				{
					break;
				}

				global::AppState.be.b("INTERNAL", "MAMEPromptUpdate", "False");
				global::AppState.gt.a = true;
				global::AppState.gt.e = 0.05;
				global::AppState.gt.b = 4;
				global::AppState.gt.c = global::Resources.DefaultStrings.lm;
				global::AppState.mr = false;
				break;
			}

			case 1:
			{
				if (global::StringCompare.a(global::StringUtil.aj(global::AppState.pc), "fav", false) == 0)
				{
					global::AppState.ji = global::PathConstants.BakSelected.Favorites;
					this.lf();
					global::AppState.ji = global::PathConstants.BakSelected.Favorites;
				}
				else
				{
					global::AppState.ji = global::PathConstants.BakSelected.bak;
					this.lf();
					global::AppState.ji = global::PathConstants.BakSelected.bak;
				}

				// hk builds the list; a pc equal to kz restores ou and nu instead of calling pw.
				this.hk();
				if (!global::BackgroundImages.bc)
				{
					if (global::StringCompare.a(global::AppState.pc, global::AppState.kz, false) == 0)
					{
						global::AppState.oq = global::AppState.ou;
						global::AppState.np = global::AppState.nu;
					}
					else
					{
						this.pw();
					}
				}
				else
				{
					this.px();
				}

				break;
			}

			// 10001 sets nf to 90 after pw or px.
			case 10001:
			{
				global::AppState.ji = global::PathConstants.BakSelected.Start;
				this.lf();
				global::AppState.ji = global::PathConstants.BakSelected.Start;
				if (!global::BackgroundImages.bc)
				{
					this.pw();
				}
				else
				{
					this.px();
				}

				global::AppState.nf = 90;
				break;
			}

			// 10000 posts the stored user name and password, then shows two fixed rows.
			case 10000:
			{
				global::AppState.ji = global::PathConstants.BakSelected.Start;
				this.lf();
				global::AppState.ji = global::PathConstants.BakSelected.Start;
				if (!global::BackgroundImages.bc)
				{
					this.pw();
				}
				else
				{
					this.px();
				}

				try
				{
					// Raising the connection limit and adding TLS 1.2 each sit in their own empty
					// catch; the | keeps any protocols already enabled.
					System.Net.ServicePointManager.DefaultConnectionLimit = 25;
				}
				catch (Exception)
				{
				}

				System.Net.WebClient client;
				string userName, password, storedPassword;
				int itemCount;
				try
				{
					System.Net.ServicePointManager.SecurityProtocol = System.Net.ServicePointManager.SecurityProtocol | System.Net.SecurityProtocolType.Tls12;
				}
				catch (Exception)
				{
				}

				client = new System.Net.WebClient();
				userName = "";
				password = "";
				// The pass value under Software\GameExOnline comes from RegistryReader.a; when it
				// is empty, an empty user name and password are sent.
				storedPassword = global::AppState.RegistryReader.a(global::RegistryHives.RegistryHive.a, @"Software\GameExOnline", "pass", "").ToString();
				if (global::StringCompare.a(storedPassword, "", false) != 0)
				{
					global::Cipher cipher = new global::Cipher();
					cipher.a(global::Cipher.CipherMode.b);
					// A value without the |||EE tag is passed through cipher.a, tagged and stored
					// back, so later calls find the tag and skip this step.
					if (global::StringUtil.af(storedPassword, "|||EE") <= 0)
					{
						storedPassword = cipher.a(storedPassword, "CIPHER_KEY_PLACEHOLDER") + "|||EE";
						global::AppState.RegistryReader.a(global::RegistryHives.RegistryHive.a, @"Software\GameExOnline", "pass", storedPassword, true);
					}

					// A non-empty u value is required before U and the password are read.
					if (global::StringCompare.a(global::AppState.RegistryReader.a(global::RegistryHives.RegistryHive.a, @"Software\GameExOnline", "u", "").ToString(), "", false) != 0)
					{
						userName = global::AppState.RegistryReader.a(global::RegistryHives.RegistryHive.a, @"Software\GameExOnline", "U", "").ToString();
						try
						{
							// The part before |||EE, split off by StringUtil.ax, is passed to
							// cipher.b; any error blanks both user name and password.
							password = cipher.b(global::StringUtil.ax(global::AppState.RegistryReader.a(global::RegistryHives.RegistryHive.a, @"Software\GameExOnline", "pass", "").ToString(), "|||EE")[0], "CIPHER_KEY_PLACEHOLDER");
						}
						catch (Exception)
						{
							password = "";
							userName = "";
						}
					}
				}

				try
				{
					client.Headers["Content-Type"] = "application/x-www-form-urlencoded";
					// Both fields go through StringUtil.x and are posted as a form. Any failure is
					// ignored, and the client is disposed either way.
					client.UploadString("https://online.example/utility.aspx", "u=" + global::StringUtil.x(userName) + "&p=" + global::StringUtil.x(password));
				}
				catch (Exception)
				{
				}

				client.Dispose();
				client = null;
				// The list becomes two rows, Change Emulator and Edit ROM folder, each with its
				// own marker in d and p, and oo ends at 2.
				global::GameList.a();
				itemCount = 0;
				itemCount++;
				global::GameList.i[itemCount].e = "Change Emulator";
				global::GameList.i[itemCount].d = "-|-CHANGEEMU-|-";
				global::GameList.i[itemCount].p = "-|-CHANGEEMU-|-";
				global::AppState.oo = itemCount;
				itemCount++;
				global::GameList.i[itemCount].e = "Edit ROM folder";
				global::GameList.i[itemCount].d = "-|-EDITROMPATH-|-";
				global::GameList.i[itemCount].p = "-|-EDITROMPATH-|-";
				global::AppState.oo = itemCount;
				break;
			}

			case 2:
			{
				if (global::StringCompare.a(global::StringUtil.aj(global::AppState.pc), "fav", false) == 0)
				{
					global::AppState.ji = global::PathConstants.BakSelected.Favorites;
					this.lf();
					global::AppState.ji = global::PathConstants.BakSelected.Favorites;
				}
				else
				{
					global::AppState.ji = global::PathConstants.BakSelected.bak;
					this.lf();
				}

				if (!global::BackgroundImages.bc)
				{
					// A d containing || is replaced by e in hh's third argument; with bc, the bd
					// item's p is used.
					if (global::StringUtil.af(global::GameList.i[global::AppState.oq].d, "||") > 0)
					{
						this.hh("", "", global::GameList.i[global::AppState.oq].e, false, false);
					}
					else
					{
						this.hh("", "", global::GameList.i[global::AppState.oq].d, false, false);
					}

					this.pw();
				}
				else
				{
					this.hh("", "", global::BackgroundImages.bd[global::BackgroundImages.be].p, false, false);
					this.px();
				}

				break;
			}

			case 3:
			{
				if (global::StringCompare.a(global::StringUtil.aj(global::AppState.pc), "fav", false) == 0)
				{
					global::AppState.ji = global::PathConstants.BakSelected.Favorites;
					this.lf();
					global::AppState.ji = global::PathConstants.BakSelected.Favorites;
				}
				else
				{
					global::AppState.ji = global::PathConstants.BakSelected.bak;
					this.lf();
					global::AppState.ji = global::PathConstants.BakSelected.bak;
				}

				// hl builds the list; a pc equal to kz restores ot and nv.
				this.hl();
				if (!global::BackgroundImages.bc)
				{
					if (global::StringCompare.a(global::AppState.pc, global::AppState.kz, false) == 0)
					{
						global::AppState.oq = global::AppState.ot;
						global::AppState.np = global::AppState.nv;
					}
					else
					{
						this.pw();
					}
				}
				else
				{
					this.px();
				}

				break;
			}

			case 4:
			{
				if (global::StringCompare.a(global::StringUtil.aj(global::AppState.pc), "fav", false) == 0)
				{
					global::AppState.ji = global::PathConstants.BakSelected.Favorites;
					this.lf();
					global::AppState.ji = global::PathConstants.BakSelected.Favorites;
				}
				else
				{
					global::AppState.ji = global::PathConstants.BakSelected.bak;
					this.lf();
				}

				if (!global::BackgroundImages.bc)
				{
					// 4 uses hh's second argument; bc uses the bd item's o.
					if (global::StringUtil.af(global::GameList.i[global::AppState.oq].d, "||") > 0)
					{
						this.hh("", global::GameList.i[global::AppState.oq].e, "", false, false);
					}
					else
					{
						this.hh("", global::GameList.i[global::AppState.oq].d, "", false, false);
					}

					this.pw();
				}
				else
				{
					this.hh("", global::BackgroundImages.bd[global::BackgroundImages.be].o, "", false, false);
					this.px();
				}

				break;
			}

			case 5:
			{
				if (global::StringCompare.a(global::StringUtil.aj(global::AppState.pc), "fav", false) == 0)
				{
					global::AppState.ji = global::PathConstants.BakSelected.Favorites;
					this.lf();
					global::AppState.ji = global::PathConstants.BakSelected.Favorites;
				}
				else
				{
					global::AppState.ji = global::PathConstants.BakSelected.bak;
					this.lf();
					global::AppState.ji = global::PathConstants.BakSelected.bak;
				}

				// hr builds the list; a pc equal to kz restores os and nw.
				this.hr();
				if (!global::BackgroundImages.bc)
				{
					if (global::StringCompare.a(global::AppState.pc, global::AppState.kz, false) == 0)
					{
						global::AppState.oq = global::AppState.os;
						global::AppState.np = global::AppState.nw;
					}
					else
					{
						this.pw();
					}
				}
				else
				{
					this.px();
				}

				break;
			}

			case 9:
			{
				global::AppState.ji = global::PathConstants.BakSelected.daphne;
				this.lf();
				this.hm();
				if (!global::BackgroundImages.bc)
				{
					// Both outcomes of the kz comparison call pw.
					if (global::StringCompare.a(global::AppState.pc, global::AppState.kz, false) == 0)
					{
						this.pw();
					}
					else
					{
						this.pw();
					}
				}
				else
				{
					this.px();
				}

				break;
			}

			case 6:
			{
				if (global::StringCompare.a(global::StringUtil.aj(global::AppState.pc), "fav", false) == 0)
				{
					global::AppState.ji = global::PathConstants.BakSelected.Favorites;
					this.lf();
					global::AppState.ji = global::PathConstants.BakSelected.Favorites;
				}
				else
				{
					global::AppState.ji = global::PathConstants.BakSelected.bak;
					this.lf();
				}

				if (!global::BackgroundImages.bc)
				{
					// 6 uses hh's first argument; bc uses the bd item's m.
					if (global::StringUtil.af(global::GameList.i[global::AppState.oq].d, "||") > 0)
					{
						this.hh(global::GameList.i[global::AppState.oq].e, "", "", false, false);
					}
					else
					{
						this.hh(global::GameList.i[global::AppState.oq].d, "", "", false, false);
					}

					this.pw();
				}
				else
				{
					this.hh(global::BackgroundImages.bd[global::BackgroundImages.be].m, "", "", false, false);
					this.px();
				}

				break;
			}

			case 45:
			{
				global::AppState.ji = global::PathConstants.BakSelected.video;
				this.lf();
				global::AppState.ji = global::PathConstants.BakSelected.video;
				this.ll();
				if (!global::BackgroundImages.bc)
				{
					this.wu(true);
					this.pw();
				}
				else
				{
					// With bc set, wu(true) runs without px.
					this.wu(true);
				}

				this.lo();
				global::AppState.tk = false;
				global::AppState.tn = true;
				global::AppState.rj = true;
				break;
			}

			// 1205 and 125 call ri(false), clear tk and set rj.
			case 1205:
			{
				global::AppState.ji = global::PathConstants.BakSelected.pictures;
				this.lf();
				global::AppState.ji = global::PathConstants.BakSelected.pictures;
				if (!global::BackgroundImages.bc)
				{
					this.ri(false);
					this.pw();
				}
				else
				{
					this.ri(false);
					this.px();
				}

				global::AppState.tk = false;
				global::AppState.rj = true;
				break;
			}

			// 601 calls sz with the juke background.
			case 601:
			{
				global::AppState.ji = global::PathConstants.BakSelected.juke;
				this.lf();
				global::AppState.ji = global::PathConstants.BakSelected.juke;
				if (!global::BackgroundImages.bc)
				{
					this.sz();
					this.pw();
					break;
				}

				this.sz();
				this.px();
				break;
			}

			case 125:
			{
				global::AppState.ji = global::PathConstants.BakSelected.pictures;
				this.lf();
				global::AppState.ji = global::PathConstants.BakSelected.pictures;
				if (!global::BackgroundImages.bc)
				{
					this.ri(false);
					this.pw();
				}
				else
				{
					this.ri(false);
					this.px();
				}

				global::AppState.tk = false;
				global::AppState.rj = true;
				break;
			}

			// 600 calls xl("") only without bc; rj is set either way.
			case 600:
			{
				if (!global::BackgroundImages.bc)
				{
					global::AppState.ji = global::PathConstants.BakSelected.juke;
					this.lf();
					global::AppState.ji = global::PathConstants.BakSelected.juke;
					this.xl("");
				}

				global::AppState.rj = true;
				break;
			}

			case 700:
			{
				this.ll();
				if (!global::BackgroundImages.bc)
				{
					global::AppState.ji = global::PathConstants.BakSelected.Start;
					this.lf();
					global::AppState.ji = global::PathConstants.BakSelected.Start;
					this.oy();
				}

				this.lo();
				// rj is left unset only when bdl is set and bc is false.
				if (this.bdl && !global::BackgroundImages.bc)
				{
					break;
				}

				global::AppState.rj = true;
				break;
			}

			case 550:
			{
				global::AppState.ji = global::PathConstants.BakSelected.ThemePicker;
				this.lf();
				global::AppState.ji = global::PathConstants.BakSelected.ThemePicker;
				this.ll();
				if (!global::BackgroundImages.bc)
				{
					this.vm();
					this.pw();
				}
				else
				{
					this.vm();
					this.px();
				}

				this.lo();
				break;
			}

			case 551:
			{
				global::AppState.ji = global::PathConstants.BakSelected.ThemePicker;
				this.lf();
				global::AppState.ji = global::PathConstants.BakSelected.ThemePicker;
				if (global::StringUtil.af(global::StringUtil.aj(global::GameList.i[global::AppState.oq].p), "https://") == 1)
				{
					global::AppState.gt.a = true;
					global::AppState.gt.e = 0.05;
					global::AppState.gt.b = 30;
					global::AppState.gt.c = global::Resources.DefaultStrings.ah;
					global::AppState.gt.d = global::GameList.i[global::AppState.oq].m.ToString() + "MB";
					global::AppState.te = 550;
					break;
				}

				// Otherwise the row's d becomes PathConstants.bzx; if rj is already set, the case
				// ends here without writing it.
				global::PathConstants.bzx = global::GameList.i[global::AppState.oq].d;
				if (global::AppState.rj)
				{
					break;
				}

				// The theme and selection are written as in the download branch, bht and bhs are
				// set, and the method returns without the closing bookkeeping.
				global::AppState.be.b("GENERAL", "THEME", global::PathConstants.bzx);
				global::AppState.be.b("INTERNAL", "SelectedGame", global::ObjectText.dnk(global::AppState.oq));
				global::AppState.be.b("INTERNAL", "GameListTop", global::ObjectText.dnk(global::AppState.np));
				bht = true;
				bhs = true;
				return;
			}

			case 503:
			{
				global::AppState.ji = global::PathConstants.BakSelected.YouTube;
				this.lf();
				// this.e and this.d are disabled during xm. They are re-enabled, with oa reset,
				// only when AttractState.b is positive.
				this.e.Enabled = false;
				this.d.Enabled = false;
				this.ll();
				if (!global::BackgroundImages.bc)
				{
					this.xm();
					this.pw();
				}
				else
				{
					this.xm();
					this.px();
				}

				if (global::AttractState.b > 0)
				{
					global::AppState.oa = 0;
					this.e.Enabled = true;
					this.d.Enabled = true;
				}

				this.lo();
				break;
			}

			// 500 matches 503 but calls qw with the news background.
			case 500:
			{
				global::AppState.ji = global::PathConstants.BakSelected.news;
				this.lf();
				this.e.Enabled = false;
				this.d.Enabled = false;
				this.ll();
				if (!global::BackgroundImages.bc)
				{
					this.qw();
					this.pw();
				}
				else
				{
					this.qw();
					this.px();
				}

				if (global::AttractState.b > 0)
				{
					global::AppState.oa = 0;
					this.e.Enabled = true;
					this.d.Enabled = true;
				}

				this.lo();
				break;
			}

			case 504:
			{
				global::AppState.ji = global::PathConstants.BakSelected.YouTube;
				this.lf();
				this.ll();
				if (!global::BackgroundImages.bc)
				{
					// 504 and 501 call qv with p, or the bd item's t, plus DefaultStrings.kf or ks
					// and false.
					this.qv(global::GameList.i[global::AppState.oq].p, global::Resources.DefaultStrings.kf, false);
					this.pw();
				}
				else
				{
					this.qv(global::BackgroundImages.bd[global::BackgroundImages.be].t, global::Resources.DefaultStrings.kf, false);
					this.px();
				}

				this.lo();
				break;
			}

			case 501:
			{
				global::AppState.ji = global::PathConstants.BakSelected.news;
				this.lf();
				this.ll();
				if (!global::BackgroundImages.bc)
				{
					this.qv(global::GameList.i[global::AppState.oq].p, global::Resources.DefaultStrings.ks, false);
					this.pw();
				}
				else
				{
					this.qv(global::BackgroundImages.bd[global::BackgroundImages.be].t, global::Resources.DefaultStrings.ks, false);
					this.px();
				}

				this.lo();
				break;
			}

			// Both paths hand the selected row's d to oo; afterwards AppState.te becomes 130 when
			// tx is set, and 131 otherwise.
			case 135:
			{
				global::AppState.ji = global::PathConstants.BakSelected.radio;
				this.lf();
				global::AppState.ji = global::PathConstants.BakSelected.radio;
				this.ll();
				if (!global::BackgroundImages.bc)
				{
					this.oo(global::GameList.i[global::AppState.oq].d, true, false);
					this.pw();
				}
				else
				{
					this.oo(global::GameList.i[global::AppState.oq].d, true, false);
					this.px();
				}

				if (global::AppState.tx)
				{
					global::AppState.te = 130;
				}
				else
				{
					global::AppState.te = 131;
				}

				this.lo();
				break;
			}

			// 25 calls cz after vo.
			case 25:
			{
				global::AppState.ji = global::PathConstants.BakSelected.emu;
				this.vo();
				global::AppState.ji = global::PathConstants.BakSelected.emu;
				if (!global::BackgroundImages.bc)
				{
					this.cz();
					this.pw();
					break;
				}

				this.cz();
				this.px();
				break;
			}

			// 60 hands AppState.io to hd without bc. With bc, a source of 50 makes the second
			// argument false, so the call is hd(q, false, ...).
			case 60:
			{
				global::AppState.ji = global::PathConstants.BakSelected.bak;
				this.lf();
				if (!global::BackgroundImages.bc)
				{
					workPath = "";
					this.hd(global::AppState.io, true, false, false, ref workPath, false, false);
					this.pw();
				}
				else
				{
					if (source == 50)
					{
						workPath = "";
						this.hd(global::BackgroundImages.bd[global::BackgroundImages.be].q, false, false, false, ref workPath, false, false);
					}
					else
					{
						workPath = "";
						this.hd(global::BackgroundImages.bd[global::BackgroundImages.be].q, true, false, false, ref workPath, false, false);
					}

					this.px();
				}

				break;
			}

			// 7 matches 60 except that the row's d replaces AppState.io.
			case 7:
			{
				global::AppState.ji = global::PathConstants.BakSelected.bak;
				this.lf();
				if (!global::BackgroundImages.bc)
				{
					workPath = "";
					this.hd(global::GameList.i[global::AppState.oq].d, true, false, false, ref workPath, false, false);
					this.pw();
				}
				else
				{
					if (source == 50)
					{
						workPath = "";
						this.hd(global::BackgroundImages.bd[global::BackgroundImages.be].q, false, false, false, ref workPath, false, false);
					}
					else
					{
						workPath = "";
						this.hd(global::BackgroundImages.bd[global::BackgroundImages.be].q, true, false, false, ref workPath, false, false);
					}

					this.px();
				}

				break;
			}

			case 1003:
			case 1004:
			{
				this.vo();
				global::AppState.ji = global::PathConstants.BakSelected.emu;
				if (global::BoolParser.dgx(global::AppState.be.a("emulator_" + global::EmulatorRegistry.bl.ToString(), "PlaySelectionMusic", "False")) && !global::AppState.tx)
				{
					bool folderExists = false;
					string musicFolder = global::AppState.be.a("emulator_" + global::EmulatorRegistry.bl.ToString(), "SelectionMusicFolder", "C\\sdhwsduiwhdiuwhdiuw\\swhiushwiuehwiu");
					if (global::StringCompare.a(musicFolder, global::EmulatorRegistry.bj, false) != 0)
					{
						if (global::FileUtil.t(ref musicFolder))
						{
							folderExists = true;
						}

						if (folderExists)
						{
							if (global::StringCompare.a(global::EmulatorRegistry.bj, "", false) == 0)
							{
								this.og();
							}

							global::AudioHelper.bb(ref global::AppState.dq);
							global::EmulatorRegistry.bj = musicFolder;
							global::Capabilities.c = false;
							this.ro(true, musicFolder);
						}
					}
				}

				if (!global::BackgroundImages.bc)
				{
					workPath = "";
					this.he(global::GameList.i[global::AppState.oq].p, global::GameList.i[global::AppState.oq].e, true, false, false, ref workPath, false, false);
					this.pw();
				}
				else
				{
					// With bc, an item with non-empty v and a y that is neither OTHERSYS nor
					// ||Rate|| uses v and w. When v is empty but y is still neither marker, it
					// uses u and w; otherwise u and bsq.
					if (global::StringCompare.a(global::BackgroundImages.bd[global::BackgroundImages.be].v, "", false) != 0 & global::StringCompare.a(global::BackgroundImages.bd[global::BackgroundImages.be].y, "OTHERSYS", false) != 0 & global::StringCompare.a(global::BackgroundImages.bd[global::BackgroundImages.be].y, "||Rate||", false) != 0)
					{
						workPath = "";
						this.he(global::BackgroundImages.bd[global::BackgroundImages.be].v, global::BackgroundImages.bd[global::BackgroundImages.be].w, true, false, false, ref workPath, false, false);
					}
					else if (global::StringCompare.a(global::BackgroundImages.bd[global::BackgroundImages.be].y, "OTHERSYS", false) != 0 & global::StringCompare.a(global::BackgroundImages.bd[global::BackgroundImages.be].y, "||Rate||", false) != 0)
					{
						workPath = "";
						this.he(global::BackgroundImages.bd[global::BackgroundImages.be].u, global::BackgroundImages.bd[global::BackgroundImages.be].w, true, false, false, ref workPath, false, false);
					}
					else
					{
						workPath = "";
						this.he(global::BackgroundImages.bd[global::BackgroundImages.be].u, global::BackgroundImages.bd[global::BackgroundImages.be].bsq, true, false, false, ref workPath, false, false);
					}

					this.px();
				}

				break;
			}

			// 221/2221, 223/2223, 225/2225 and 227/2227 each list strings from per-emulator arrays
			// into GameList.i from row 1: ae then z, ac, ad or ab. ih(false) runs first in each.
			case 221:
			case 2221:
			{
				this.ih(false);
				if (global::AppState.te >= 2220 && global::AppState.te <= 2229)
				{
					global::AppState.ji = global::PathConstants.BakSelected.AllGames;
					this.lf();
					global::AppState.ji = global::PathConstants.BakSelected.AllGames;
				}
				else
				{
					global::AppState.ji = global::PathConstants.BakSelected.emu;
					this.vo();
					global::AppState.ji = global::PathConstants.BakSelected.emu;
				}

				global::GameList.a();
				// bv runs on EmulatorRegistry.bl before the list is filled, and re, rc and rd are
				// cleared.
				this.bv(global::EmulatorRegistry.bl);
				global::AppState.re = "";
				global::AppState.rc = "";
				global::AppState.rd = "";
				int row = 1;
				int[] emulators;
				bool folderExists;
				string musicFolder;
				if (global::BoolParser.dgx(global::AppState.be.a("emulator_" + global::EmulatorRegistry.bl.ToString(), "PlaySelectionMusic", "False")) && !global::AppState.tx)
				{
					folderExists = false;
					musicFolder = global::AppState.be.a("emulator_" + global::EmulatorRegistry.bl.ToString(), "SelectionMusicFolder", "C\\sdhwsduiwhdiuwhdiuw\\swhiushwiuehwiu");
					if (global::StringCompare.a(musicFolder, global::EmulatorRegistry.bj, false) != 0)
					{
						if (global::FileUtil.t(ref musicFolder))
						{
							folderExists = true;
						}

						if (folderExists)
						{
							if (global::StringCompare.a(global::EmulatorRegistry.bj, "", false) == 0)
							{
								this.og();
							}

							global::AudioHelper.bb(ref global::AppState.dq);
							global::EmulatorRegistry.bj = musicFolder;
							global::Capabilities.c = false;
							this.ro(true, musicFolder);
						}
					}
				}

				emulators = new int[0];
				int emulatorUpper, emulatorIndex, groupIndex;
				int[] members;
				int memberIndex, member;
				// Emulators to list: for 2221..2229, every index with af set and a non-null z.
				// Otherwise only bl when df(bl) is true, or else the members of group dg(bl) whose
				// z is not null.
				if (global::AppState.te >= 2221 && global::AppState.te <= 2229)
				{
					for (emulatorUpper = global::StringUtil.bl(global::EmulatorRegistry.bf), emulatorIndex = 0; emulatorIndex <= emulatorUpper; emulatorIndex++)
					{
						if (global::EmulatorRegistry.bf[emulatorIndex].af && global::EmulatorRegistry.bf[emulatorIndex].z != null)
						{
							emulators = (int[])global::ArrayHelper.a(emulators, new int[global::StringUtil.bl(emulators) + 1 + 1]);
							emulators[global::StringUtil.bl(emulators)] = emulatorIndex;
						}
					}
				}
				else if (this.df(global::EmulatorRegistry.bl))
				{
					emulators = new int[1];
					emulators[0] = global::EmulatorRegistry.bl;
				}
				else
				{
					groupIndex = this.dg(global::EmulatorRegistry.bl);
					members = global::EmulatorRegistry.bg[groupIndex].i;
					for (memberIndex = 0; memberIndex < members.Length; memberIndex++)
					{
						member = members[memberIndex];
						if (global::EmulatorRegistry.bf[member].z != null)
						{
							emulators = (int[])global::ArrayHelper.a(emulators, new int[global::StringUtil.bl(emulators) + 1 + 1]);
							emulators[global::StringUtil.bl(emulators)] = member;
						}
					}
				}

				// Each emulator's array is read from index 1, skipping slot 0. Empty strings are
				// skipped, and oo tracks the last row written.
				for (int listIndex = 0; listIndex < emulators.Length; listIndex++)
				{
					int emulator = emulators[listIndex];
					int entryUpper = global::StringUtil.bl(global::EmulatorRegistry.bf[emulator].ae);
					global::AppState.ha = 1;
					while (global::AppState.ha <= entryUpper)
					{
						if (global::StringCompare.a(global::EmulatorRegistry.bf[emulator].ae[global::AppState.ha], "", false) != 0)
						{
							global::GameList.i[row].e = global::EmulatorRegistry.bf[emulator].ae[global::AppState.ha];
							global::GameList.i[row].d = global::EmulatorRegistry.bf[emulator].ae[global::AppState.ha];
							// p and s are set unless te is outside 2221..2229 and the emulator's k
							// flag is set. p reads <te>--<emulator>||||=<value>, so 2221, emulator
							// 4 and Puzzle give 2221--4||||=Puzzle, and s is 90348.
							if (!((global::AppState.te < 2221 || global::AppState.te > 2229) & global::EmulatorRegistry.bf[emulator].k))
							{
								global::GameList.i[row].p = global::AppState.te.ToString() + "--" + emulator.ToString() + "||||=" + global::EmulatorRegistry.bf[emulator].ae[global::AppState.ha];
								global::GameList.i[row].s = "90348";
							}

							global::AppState.oo = row;
							row++;
						}

						global::AppState.ha++;
					}
				}

				// A second pass appends the z arrays after all ae rows, in the same emulator
				// order.
				for (int listIndex = 0; listIndex < emulators.Length; listIndex++)
				{
					int emulator = emulators[listIndex];
					int entryUpper = global::StringUtil.bl(global::EmulatorRegistry.bf[emulator].z);
					global::AppState.ha = 1;
					while (global::AppState.ha <= entryUpper)
					{
						if (global::StringCompare.a(global::EmulatorRegistry.bf[emulator].z[global::AppState.ha], "", false) != 0)
						{
							global::GameList.i[row].e = global::EmulatorRegistry.bf[emulator].z[global::AppState.ha];
							global::GameList.i[row].d = global::EmulatorRegistry.bf[emulator].z[global::AppState.ha];
							if (!((global::AppState.te < 2221 || global::AppState.te > 2229) & global::EmulatorRegistry.bf[emulator].k))
							{
								global::GameList.i[row].p = global::AppState.te.ToString() + "--" + emulator.ToString() + "||||=" + global::EmulatorRegistry.bf[emulator].z[global::AppState.ha];
								global::GameList.i[row].s = "90348";
							}

							global::AppState.oo = row;
							row++;
						}

						global::AppState.ha++;
					}
				}

				this.hs();
				this.jf();
				// An empty list gets one row with DefaultStrings.hs as e, and oo 1.
				if (global::StringCompare.a(global::GameList.i[1].e, "", false) == 0)
				{
					global::AppState.oo = 1;
					global::GameList.i[1].e = global::Resources.DefaultStrings.hs;
				}

				if (global::BackgroundImages.bc)
				{
					this.px();
					break;
				}

				this.pw();
				break;
			}

			case 223:
			case 2223:
			{
				this.ih(false);
				if (global::AppState.te >= 2220 && global::AppState.te <= 2229)
				{
					global::AppState.ji = global::PathConstants.BakSelected.AllGames;
					this.lf();
					global::AppState.ji = global::PathConstants.BakSelected.AllGames;
				}
				else
				{
					global::AppState.ji = global::PathConstants.BakSelected.emu;
					this.vo();
					global::AppState.ji = global::PathConstants.BakSelected.emu;
				}

				global::AppState.re = "";
				global::AppState.rc = "";
				global::AppState.rd = "";
				global::GameList.a();
				int row = 1;
				int[] emulators;
				bool folderExists;
				string musicFolder;
				if (global::BoolParser.dgx(global::AppState.be.a("emulator_" + global::EmulatorRegistry.bl.ToString(), "PlaySelectionMusic", "False")) && !global::AppState.tx)
				{
					folderExists = false;
					musicFolder = global::AppState.be.a("emulator_" + global::EmulatorRegistry.bl.ToString(), "SelectionMusicFolder", "C\\sdhwsduiwhdiuwhdiuw\\swhiushwiuehwiu");
					if (global::StringCompare.a(musicFolder, global::EmulatorRegistry.bj, false) != 0)
					{
						if (global::FileUtil.t(ref musicFolder))
						{
							folderExists = true;
						}

						if (folderExists)
						{
							if (global::StringCompare.a(global::EmulatorRegistry.bj, "", false) == 0)
							{
								this.og();
							}

							global::AudioHelper.bb(ref global::AppState.dq);
							global::EmulatorRegistry.bj = musicFolder;
							global::Capabilities.c = false;
							this.ro(true, musicFolder);
						}
					}
				}

				emulators = new int[0];
				int emulatorUpper, emulatorIndex, groupIndex;
				int[] members;
				int memberIndex, member;
				if (global::AppState.te >= 2221 && global::AppState.te <= 2229)
				{
					for (emulatorUpper = global::StringUtil.bl(global::EmulatorRegistry.bf), emulatorIndex = 0; emulatorIndex <= emulatorUpper; emulatorIndex++)
					{
						if (global::EmulatorRegistry.bf[emulatorIndex].af && global::EmulatorRegistry.bf[emulatorIndex].z != null)
						{
							emulators = (int[])global::ArrayHelper.a(emulators, new int[global::StringUtil.bl(emulators) + 1 + 1]);
							emulators[global::StringUtil.bl(emulators)] = emulatorIndex;
						}
					}
				}
				else if (this.df(global::EmulatorRegistry.bl))
				{
					emulators = new int[1];
					emulators[0] = global::EmulatorRegistry.bl;
				}
				else
				{
					groupIndex = this.dg(global::EmulatorRegistry.bl);
					members = global::EmulatorRegistry.bg[groupIndex].i;
					for (memberIndex = 0; memberIndex < members.Length; memberIndex++)
					{
						member = members[memberIndex];
						// bv runs for each group member while collecting, and again for each
						// emulator before its ac array is read.
						this.bv(member);
						if (global::EmulatorRegistry.bf[member].z != null)
						{
							emulators = (int[])global::ArrayHelper.a(emulators, new int[global::StringUtil.bl(emulators) + 1 + 1]);
							emulators[global::StringUtil.bl(emulators)] = member;
						}
					}
				}

				for (int listIndex = 0; listIndex < emulators.Length; listIndex++)
				{
					int emulator = emulators[listIndex];
					this.bv(emulator);
					int entryUpper = global::StringUtil.bl(global::EmulatorRegistry.bf[emulator].ac);
					global::AppState.ha = 1;
					while (global::AppState.ha <= entryUpper)
					{
						if (global::StringCompare.a(global::EmulatorRegistry.bf[emulator].ac[global::AppState.ha], "", false) != 0)
						{
							global::GameList.i[row].e = global::EmulatorRegistry.bf[emulator].ac[global::AppState.ha];
							global::GameList.i[row].d = global::EmulatorRegistry.bf[emulator].ac[global::AppState.ha];
							if (!((global::AppState.te < 2221 || global::AppState.te > 2229) & global::EmulatorRegistry.bf[emulator].k))
							{
								global::GameList.i[row].p = global::AppState.te.ToString() + "--" + emulator.ToString() + "||||=" + global::EmulatorRegistry.bf[emulator].ac[global::AppState.ha];
								global::GameList.i[row].s = "90348";
							}

							global::AppState.oo = row;
							row++;
						}

						global::AppState.ha++;
					}
				}

				this.jf();
				if (global::StringCompare.a(global::GameList.i[1].e, "", false) == 0)
				{
					global::AppState.oo = 1;
					global::GameList.i[1].e = global::Resources.DefaultStrings.hs;
				}

				if (global::BackgroundImages.bc)
				{
					this.px();
					break;
				}

				this.pw();
				break;
			}

			case 227:
			case 2227:
			{
				this.ih(false);
				if (global::AppState.te >= 2220 && global::AppState.te <= 2229)
				{
					global::AppState.ji = global::PathConstants.BakSelected.AllGames;
					this.lf();
					global::AppState.ji = global::PathConstants.BakSelected.AllGames;
				}
				else
				{
					global::AppState.ji = global::PathConstants.BakSelected.emu;
					this.vo();
					global::AppState.ji = global::PathConstants.BakSelected.emu;
				}

				global::AppState.re = "";
				global::AppState.rc = "";
				global::AppState.rd = "";
				global::GameList.a();
				int row = 1;
				int[] emulators;
				bool folderExists;
				string musicFolder;
				if (global::BoolParser.dgx(global::AppState.be.a("emulator_" + global::EmulatorRegistry.bl.ToString(), "PlaySelectionMusic", "False")) && !global::AppState.tx)
				{
					folderExists = false;
					musicFolder = global::AppState.be.a("emulator_" + global::EmulatorRegistry.bl.ToString(), "SelectionMusicFolder", "C\\sdhwsduiwhdiuwhdiuw\\swhiushwiuehwiu");
					if (global::StringCompare.a(musicFolder, global::EmulatorRegistry.bj, false) != 0)
					{
						if (global::FileUtil.t(ref musicFolder))
						{
							folderExists = true;
						}

						if (folderExists)
						{
							if (global::StringCompare.a(global::EmulatorRegistry.bj, "", false) == 0)
							{
								this.og();
							}

							global::AudioHelper.bb(ref global::AppState.dq);
							global::EmulatorRegistry.bj = musicFolder;
							global::Capabilities.c = false;
							this.ro(true, musicFolder);
						}
					}
				}

				emulators = new int[0];
				int emulatorUpper, emulatorIndex, groupIndex;
				int[] members;
				int memberIndex, member;
				if (global::AppState.te >= 2221 && global::AppState.te <= 2229)
				{
					for (emulatorUpper = global::StringUtil.bl(global::EmulatorRegistry.bf), emulatorIndex = 0; emulatorIndex <= emulatorUpper; emulatorIndex++)
					{
						if (global::EmulatorRegistry.bf[emulatorIndex].af && global::EmulatorRegistry.bf[emulatorIndex].z != null)
						{
							emulators = (int[])global::ArrayHelper.a(emulators, new int[global::StringUtil.bl(emulators) + 1 + 1]);
							emulators[global::StringUtil.bl(emulators)] = emulatorIndex;
						}
					}
				}
				else if (this.df(global::EmulatorRegistry.bl))
				{
					emulators = new int[1];
					emulators[0] = global::EmulatorRegistry.bl;
				}
				else
				{
					groupIndex = this.dg(global::EmulatorRegistry.bl);
					members = global::EmulatorRegistry.bg[groupIndex].i;
					for (memberIndex = 0; memberIndex < members.Length; memberIndex++)
					{
						member = members[memberIndex];
						this.bv(member);
						if (global::EmulatorRegistry.bf[member].z != null)
						{
							emulators = (int[])global::ArrayHelper.a(emulators, new int[global::StringUtil.bl(emulators) + 1 + 1]);
							emulators[global::StringUtil.bl(emulators)] = member;
						}
					}
				}

				for (int listIndex = 0; listIndex < emulators.Length; listIndex++)
				{
					int emulator = emulators[listIndex];
					this.bv(emulator);
					// 227 reads the ab arrays, with bv called the same way as in 223.
					int entryUpper = global::StringUtil.bl(global::EmulatorRegistry.bf[emulator].ab);
					global::AppState.ha = 1;
					while (global::AppState.ha <= entryUpper)
					{
						if (global::StringCompare.a(global::EmulatorRegistry.bf[emulator].ab[global::AppState.ha], "", false) != 0)
						{
							global::GameList.i[row].e = global::EmulatorRegistry.bf[emulator].ab[global::AppState.ha];
							global::GameList.i[row].d = global::EmulatorRegistry.bf[emulator].ab[global::AppState.ha];
							if (!((global::AppState.te < 2221 || global::AppState.te > 2229) & global::EmulatorRegistry.bf[emulator].k))
							{
								global::GameList.i[row].p = global::AppState.te.ToString() + "--" + emulator.ToString() + "||||=" + global::EmulatorRegistry.bf[emulator].ab[global::AppState.ha];
								global::GameList.i[row].s = "90348";
							}

							global::AppState.oo = row;
							row++;
						}

						global::AppState.ha++;
					}
				}

				this.jf();
				if (global::StringCompare.a(global::GameList.i[1].e, "", false) == 0)
				{
					global::AppState.oo = 1;
					global::GameList.i[1].e = global::Resources.DefaultStrings.hs;
				}

				if (global::BackgroundImages.bc)
				{
					this.px();
					break;
				}

				this.pw();
				break;
			}

			case 225:
			case 2225:
			{
				this.ih(false);
				if (global::AppState.te >= 2220 && global::AppState.te <= 2229)
				{
					global::AppState.ji = global::PathConstants.BakSelected.AllGames;
					this.lf();
					global::AppState.ji = global::PathConstants.BakSelected.AllGames;
				}
				else
				{
					global::AppState.ji = global::PathConstants.BakSelected.emu;
					this.vo();
					global::AppState.ji = global::PathConstants.BakSelected.emu;
				}

				global::GameList.a();
				global::AppState.re = "";
				global::AppState.rc = "";
				global::AppState.rd = "";
				int row = 1;
				int[] emulators;
				bool folderExists;
				string musicFolder;
				if (global::BoolParser.dgx(global::AppState.be.a("emulator_" + global::EmulatorRegistry.bl.ToString(), "PlaySelectionMusic", "False")) && !global::AppState.tx)
				{
					folderExists = false;
					musicFolder = global::AppState.be.a("emulator_" + global::EmulatorRegistry.bl.ToString(), "SelectionMusicFolder", "C\\sdhwsduiwhdiuwhdiuw\\swhiushwiuehwiu");
					if (global::StringCompare.a(musicFolder, global::EmulatorRegistry.bj, false) != 0)
					{
						if (global::FileUtil.t(ref musicFolder))
						{
							folderExists = true;
						}

						if (folderExists)
						{
							if (global::StringCompare.a(global::EmulatorRegistry.bj, "", false) == 0)
							{
								this.og();
							}

							global::AudioHelper.bb(ref global::AppState.dq);
							global::EmulatorRegistry.bj = musicFolder;
							global::Capabilities.c = false;
							this.ro(true, musicFolder);
						}
					}
				}

				this.bv(global::EmulatorRegistry.bl);
				emulators = new int[0];
				int emulatorUpper, emulatorIndex, groupIndex;
				int[] members;
				int memberIndex, member;
				if (global::AppState.te >= 2221 && global::AppState.te <= 2229)
				{
					for (emulatorUpper = global::StringUtil.bl(global::EmulatorRegistry.bf), emulatorIndex = 0; emulatorIndex <= emulatorUpper; emulatorIndex++)
					{
						// 225 filters and reads on ad instead of z, with one bv call on bl before
						// collecting.
						if (global::EmulatorRegistry.bf[emulatorIndex].af && global::EmulatorRegistry.bf[emulatorIndex].ad != null)
						{
							emulators = (int[])global::ArrayHelper.a(emulators, new int[global::StringUtil.bl(emulators) + 1 + 1]);
							emulators[global::StringUtil.bl(emulators)] = emulatorIndex;
						}
					}
				}
				else if (this.df(global::EmulatorRegistry.bl))
				{
					emulators = new int[1];
					emulators[0] = global::EmulatorRegistry.bl;
				}
				else
				{
					groupIndex = this.dg(global::EmulatorRegistry.bl);
					members = global::EmulatorRegistry.bg[groupIndex].i;
					for (memberIndex = 0; memberIndex < members.Length; memberIndex++)
					{
						member = members[memberIndex];
						if (global::EmulatorRegistry.bf[member].ad != null)
						{
							emulators = (int[])global::ArrayHelper.a(emulators, new int[global::StringUtil.bl(emulators) + 1 + 1]);
							emulators[global::StringUtil.bl(emulators)] = member;
						}
					}
				}

				for (int listIndex = 0; listIndex < emulators.Length; listIndex++)
				{
					int emulator = emulators[listIndex];
					int entryUpper = global::StringUtil.bl(global::EmulatorRegistry.bf[emulator].ad);
					global::AppState.ha = 1;
					while (global::AppState.ha <= entryUpper)
					{
						if (global::StringCompare.a(global::EmulatorRegistry.bf[emulator].ad[global::AppState.ha], "", false) != 0)
						{
							global::GameList.i[row].e = global::EmulatorRegistry.bf[emulator].ad[global::AppState.ha];
							global::GameList.i[row].d = global::EmulatorRegistry.bf[emulator].ad[global::AppState.ha];
							if (!((global::AppState.te < 2221 || global::AppState.te > 2229) & global::EmulatorRegistry.bf[emulator].k))
							{
								global::GameList.i[row].p = global::AppState.te.ToString() + "--" + emulator.ToString() + "||||=" + global::EmulatorRegistry.bf[emulator].ad[global::AppState.ha];
								global::GameList.i[row].s = "90348";
							}

							global::AppState.oo = row;
							row++;
						}

						global::AppState.ha++;
					}
				}

				// For 2221..2229 with jr clear and a non-empty GameList.k[1].d, the non-empty f
				// values of GameList.k are appended with emulator 0 in p and s 90349.
				if (global::AppState.te >= 2221 & global::AppState.te <= 2229 & !global::AppState.jr & global::StringCompare.a(global::GameList.k[1].d, "", false) != 0)
				{
					int extraUpper = global::StringUtil.bl(global::GameList.k);
					global::AppState.ha = 1;
					while (global::AppState.ha <= extraUpper)
					{
						if (global::StringCompare.a(global::GameList.k[global::AppState.ha].f, "", false) != 0)
						{
							global::GameList.i[row].e = global::GameList.k[global::AppState.ha].f;
							global::GameList.i[row].d = global::GameList.k[global::AppState.ha].f;
							global::GameList.i[row].p = global::AppState.te.ToString() + "--" + 0.ToString() + "||||=" + global::GameList.k[global::AppState.ha].f;
							global::GameList.i[row].s = "90349";
							global::AppState.oo = row;
							row++;
						}

						global::AppState.ha++;
					}
				}

				this.jf();
				if (global::StringCompare.a(global::GameList.i[1].e, "", false) == 0)
				{
					global::AppState.oo = 1;
					global::GameList.i[1].e = global::Resources.DefaultStrings.hs;
				}

				if (global::BackgroundImages.bc)
				{
					this.px();
					break;
				}

				this.pw();
				break;
			}

			case 1001:
			{
				this.vo();
				global::AppState.ji = global::PathConstants.BakSelected.emu;
				// selectedEntry holds the row as it is before the music block; he receives its p
				// and e.
				global::GameList.GameEntry selectedEntry = global::GameList.i[global::AppState.oq];
				if (global::BoolParser.dgx(global::AppState.be.a("emulator_" + global::EmulatorRegistry.bl.ToString(), "PlaySelectionMusic", "False")) && !global::AppState.tx)
				{
					bool folderExists = false;
					string musicFolder = global::AppState.be.a("emulator_" + global::EmulatorRegistry.bl.ToString(), "SelectionMusicFolder", "C\\sdhwsduiwhdiuwhdiuw\\swhiushwiuehwiu");
					if (global::StringCompare.a(musicFolder, global::EmulatorRegistry.bj, false) != 0)
					{
						if (global::FileUtil.t(ref musicFolder))
						{
							folderExists = true;
						}

						if (folderExists)
						{
							if (global::StringCompare.a(global::EmulatorRegistry.bj, "", false) == 0)
							{
								this.og();
							}

							global::AudioHelper.bb(ref global::AppState.dq);
							global::EmulatorRegistry.bj = musicFolder;
							global::Capabilities.c = false;
							this.ro(true, musicFolder);
						}
					}
				}

				if (!global::BackgroundImages.bc)
				{
					workPath = "";
					this.he(selectedEntry.p, selectedEntry.e, true, false, false, ref workPath, false, false);
					this.pw();
				}
				else
				{
					if (global::StringCompare.a(global::BackgroundImages.bd[global::BackgroundImages.be].v, "", false) != 0 & global::StringCompare.a(global::BackgroundImages.bd[global::BackgroundImages.be].y, "OTHERSYS", false) != 0 & global::StringCompare.a(global::BackgroundImages.bd[global::BackgroundImages.be].y, "||Rate||", false) != 0)
					{
						workPath = "";
						this.he(global::BackgroundImages.bd[global::BackgroundImages.be].v, global::BackgroundImages.bd[global::BackgroundImages.be].w, true, false, false, ref workPath, false, false);
					}
					else if (global::StringCompare.a(global::BackgroundImages.bd[global::BackgroundImages.be].y, "OTHERSYS", false) != 0 & global::StringCompare.a(global::BackgroundImages.bd[global::BackgroundImages.be].y, "||Rate||", false) != 0)
					{
						workPath = "";
						this.he(global::BackgroundImages.bd[global::BackgroundImages.be].u, global::BackgroundImages.bd[global::BackgroundImages.be].w, true, false, false, ref workPath, false, false);
					}
					else
					{
						workPath = "";
						this.he(global::BackgroundImages.bd[global::BackgroundImages.be].u, global::BackgroundImages.bd[global::BackgroundImages.be].bsq, true, false, false, ref workPath, false, false);
					}

					this.px();
				}

				// After loading, an emulator with a non-empty cy and br set moves AppState.te to
				// 1003.
				if (global::StringCompare.a(global::EmulatorRegistry.bf[global::EmulatorRegistry.bl].cy, "", false) == 0 || !global::EmulatorRegistry.bf[global::EmulatorRegistry.bl].br)
				{
					break;
				}

				global::AppState.te = 1003;
				break;
			}

			// 1002 hands the row's p, or the bd item's u, to hf with the daphne background.
			case 1002:
			{
				global::AppState.ji = global::PathConstants.BakSelected.daphne;
				this.lf();
				if (!global::BackgroundImages.bc)
				{
					workPath = "";
					this.hf(global::GameList.i[global::AppState.oq].p, true, false, false, ref workPath, false, false);
					this.pw();
				}
				else
				{
					workPath = "";
					this.hf(global::BackgroundImages.bd[global::BackgroundImages.be].u, true, false, false, ref workPath, false, false);
					this.px();
				}

				break;
			}

			// 8 builds menu 0. 81 to 85 build menus 1 to 5 and set AppState.te to 8, and 85 also
			// applies the launch selection keys.
			case 8:
			{
				global::AppState.ji = global::PathConstants.BakSelected.Start;
				this.lf();
				global::AppState.ji = global::PathConstants.BakSelected.Start;
				this.BuildMenu(0);
				if (!global::BackgroundImages.bc)
				{
					this.pw();
				}
				else
				{
					this.px();
				}

				break;
			}

			case 81:
			{
				global::AppState.ji = global::PathConstants.BakSelected.MAMESelect;
				this.lf();
				global::AppState.ji = global::PathConstants.BakSelected.MAMESelect;
				this.BuildMenu(1);
				global::AppState.te = 8;
				if (!global::BackgroundImages.bc)
				{
					this.pw();
				}
				else
				{
					this.px();
				}

				break;
			}

			case 82:
			{
				global::AppState.ji = global::PathConstants.BakSelected.EmulatorSelect;
				this.lf();
				global::AppState.ji = global::PathConstants.BakSelected.EmulatorSelect;
				this.BuildMenu(2);
				global::AppState.te = 8;
				if (!global::BackgroundImages.bc)
				{
					this.pw();
				}
				else
				{
					this.px();
				}

				break;
			}

			case 83:
			{
				global::AppState.ji = global::PathConstants.BakSelected.Start;
				this.lf();
				global::AppState.ji = global::PathConstants.BakSelected.Start;
				this.BuildMenu(3);
				global::AppState.te = 8;
				if (!global::BackgroundImages.bc)
				{
					this.pw();
				}
				else
				{
					this.px();
				}

				break;
			}

			case 84:
			{
				global::AppState.ji = global::PathConstants.BakSelected.Start;
				this.lf();
				global::AppState.ji = global::PathConstants.BakSelected.Start;
				this.BuildMenu(4);
				global::AppState.te = 8;
				if (!global::BackgroundImages.bc)
				{
					this.pw();
				}
				else
				{
					this.px();
				}

				break;
			}

			case 85:
			{
				global::AppState.ji = global::PathConstants.BakSelected.Start;
				this.lf();
				global::AppState.ji = global::PathConstants.BakSelected.Start;
				this.BuildMenu(5);
				global::AppState.te = 8;
				if (!global::BackgroundImages.bc)
				{
					this.pw();
				}
				else
				{
					this.px();
				}

				if (!((global::LaunchFlags.e | global::LaunchFlags.d) & !global::BackgroundImages.bc))
				{
					break;
				}

				global::AppState.oq = global::AppState.be.a("INTERNAL", "GLaunchListSelected_" + global::LaunchFlags.m.ToString(), 1);
				global::AppState.np = global::AppState.be.a("INTERNAL", "GLaunchListTop_" + global::LaunchFlags.m.ToString(), 1);
				break;
			}

			// 1170 changes nothing, so tk keeps the true value set before the switch unless rj is
			// set.
			case 1170:
			{
				break;
			}

			default:
			{
				// Values 3200 through 3500 build menu 0; any other unlisted value only clears tk.
				if (global::AppState.te >= 3200 & global::AppState.te <= 3500)
				{
					global::AppState.ji = global::PathConstants.BakSelected.Start;
					this.lf();
					global::AppState.ji = global::PathConstants.BakSelected.Start;
					this.BuildMenu(0);
					if (!global::BackgroundImages.bc)
					{
						this.pw();
					}
					else
					{
						this.px();
					}
				}
				else
				{
					global::AppState.tk = false;
				}

				break;
			}
		}

		// tf takes AppState.te as it stands after the branch, so for 4002 it records 4000 and for
		// 300 it records 8.
		global::AppState.tf = global::AppState.te;
		// tg joins te, oo and row 1's p, r, ac, e and d with no separators, so te 8 with oo 12
		// starts it with 812.
		global::AppState.tg = global::AppState.te.ToString() + global::AppState.oo.ToString() + global::GameList.i[1].p + global::GameList.i[1].r + global::GameList.i[1].ac.ToString() + global::GameList.i[1].e + global::GameList.i[1].d;
		// If rj was set anywhere in this call, tk ends false.
		if (global::AppState.rj)
		{
			global::AppState.tk = false;
		}
	}
}

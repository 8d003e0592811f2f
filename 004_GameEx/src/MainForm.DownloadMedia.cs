/*
 * Gathers media files for each game from GetSteamGameEntries, and keeps small string helpers and
 * caches on the same form. DownloadMedia goes through each entry. For each one it may fill in a
 * video (store download, the largest local file, or a trailer search), a snapshot (a store
 * screenshot or a drawn icon) and a box image. It then sets FileUtil flags and calls steamData.dfv
 * when anything changed. GetCachedFolderSize remembers results in the bmc field, and
 * HasNonAsciiChars reuses its last answer through the bmd and bme fields.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.Net;
using System.Windows.Forms;

public partial class MainForm : System.Windows.Forms.Form
{

	/// <summary>
	/// Runs the whole loop and checks AppState.lw between each stage, returning at once if it is
	/// set. Each entry gets its own try block, so a failure on one game skips its remaining stages
	/// and moves on to the next entry.
	/// </summary>
	private void DownloadMedia()
	{
		string snapPath = "";
		string boxPath = "";
		string videoPath = "";
		bool mediaChanged = false;

		try
		{
			// Any exception from setting the protocol is ignored, so the run goes on with whatever
			// the platform allows.
			ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls12;
		}
		catch (Exception)
		{
		}

		snapPath = AppState.cat + "\\MEDIA\\steam\\snap";
		boxPath = AppState.cat + "\\MEDIA\\steam\\box";
		videoPath = AppState.cat + "\\MEDIA\\steam\\video";
		IniFile steamData = new IniFile(AppState.cat + "\\DATA\\steamdatav2.ini");
		string[] entries = GetSteamGameEntries();
		int lastIndex = entries.Length - 1;
		for (int index = 0; index <= lastIndex; index++)
		{
			// Entries are "|||"-separated. Field 0 holds the id, field 1 a location searched for
			// local videos, and field 3 a file whose icon can become a snapshot.
			string appId = StringUtil.ax(entries[index], "|||")[0];
			appId = StringUtil.ba(appId);
			try
			{
				if (AppState.lw)
				{
					return;
				}
				string storePage = "";

				// The store page is only requested when StringUtil.ai of the id is below 12. For
				// other ids storePage stays empty, so the marker searches below find nothing.
				if (StringUtil.ai(appId) < 12)
				{
					try
					{
						storePage = wb("https://store.steampowered.com/app/" + appId + "/");
					}
					catch (Exception ex)
					{
						Logger.h(ex.Message);
					}
				}

				if (AppState.lw)
				{
					return;
				}
				// If the store request was expected but gave an empty page, the entry is skipped
				// entirely, including its snapshot and box stages.
				bool noStorePage = StringCompare.a(storePage, "", false) == 0 & StringUtil.ai(appId) < 12;
				if (noStorePage)
				{
					continue;
				}
				int pos;
				bool hasVideo = Logger.dho(videoPath + "\\" + appId + ".flv") || Logger.dho(videoPath + "\\" + appId + ".avi") || Logger.dho(videoPath + "\\" + appId + ".mp4") || Logger.dho(videoPath + "\\" + appId + ".mpg");
				if (!hasVideo)
				{
					// A ".mpd?" match in the page starts a download into the
					// GameEx_Video_Download8 scratch folder. That folder is emptied first, so the
					// first file found afterwards comes from this download.
					pos = StringUtil.af(storePage, ".mpd?");
					if (pos > 0)
					{
						try
						{
							if (!Logger.b(FileUtil.ab() + "\\GameEx_Video_Download8"))
							{
								StringUtil.h(FileUtil.ab() + "\\GameEx_Video_Download8");
							}
							else
							{
								string[] oldFiles = Logger.a(FileUtil.ab() + "\\GameEx_Video_Download8", "*.*");
								for (int i = 0; i < oldFiles.Length; i++)
								{
									string oldFile = oldFiles[i];
									try
									{
										Logger.dhn(oldFile);
									}
									catch (Exception)
									{
									}
								}
							}
							bool downloaded = false;
							try
							{
								downloaded = wa("https://store.steampowered.com/app/" + appId + "/", FileUtil.ab() + "\\GameEx_Video_Download8");
							}
							catch (Exception)
							{
							}
							try
							{
								// Checks again after the download, which may take a while, so a
								// stop request or a false AppState.a() ends the run before any
								// copy is made.
								if (AppState.lw | !AppState.a())
								{
									return;
								}
							}
							catch (Exception)
							{
								return;
							}
							if (downloaded)
							{
								string[] files = System.IO.Directory.GetFiles(FileUtil.ab() + "\\GameEx_Video_Download8");
								foreach (string file in files)
								{
									try
									{
										System.IO.File.Copy(file, videoPath + "\\" + appId + ".mp4");
									}
									catch (Exception)
									{
									}
									break;
								}
							}
							string[] leftFiles = Logger.a(FileUtil.ab() + "\\GameEx_Video_Download8", "*.*");
							for (int i = 0; i < leftFiles.Length; i++)
							{
								string leftFile = leftFiles[i];
								try
								{
									Logger.dhn(leftFile);
								}
								catch (Exception)
								{
								}
							}
							// Set even when the download or the copy failed, because the scratch
							// folder was still touched.
							mediaChanged = true;
						}
						catch (Exception)
						{
						}
					}
					else
					{
						// The .nop file counts as existing media here, so an earlier negative
						// result stops the local search from running again.
						bool hasAnyVideo = Logger.dho(videoPath + "\\" + appId + ".nop") || Logger.dho(videoPath + "\\" + appId + ".avi") || Logger.dho(videoPath + "\\" + appId + ".wmv") || Logger.dho(videoPath + "\\" + appId + ".flv") || Logger.dho(videoPath + "\\" + appId + ".mpg") || Logger.dho(videoPath + "\\" + appId + ".mp4");
						if (!hasAnyVideo)
						{

							string[] localVideos = new string[]
							{

							};
							try
							{
								localVideos = FileUtil.ba(StringUtil.ax(entries[index], "|||")[1], "*.*", "*.avi;*.mpg;*.mp4", true, false);
							}
							catch (Exception)
							{
							}
							bool foundVideos = StringUtil.bl(localVideos) >= 0;
							if (foundVideos)
							{
								string largestVideo = localVideos[0];
								long largestSize = -1L;
								for (int k = 0; k < localVideos.Length; k++)
								{
									string videoFile = localVideos[k];
									// Files already under the MEDIA folder are skipped, so a video
									// is never picked from GameEx's own output.
									bool outsideMedia = StringUtil.af(StringUtil.aj(videoFile), StringUtil.aj(AppState.cat + "\\MEDIA\\")) <= 0;
									if (outsideMedia)
									{
										try
										{
											CachedDownload videoInfo = new CachedDownload(videoFile);
											// Keeps the file with the greatest CachedDownload.a()
											// value. For values 10 and 50 the second file wins.
											// Starting at -1 means a file whose value is 0 is
											// recorded but then fails hasLargest.
											bool isLarger = videoInfo.a() > largestSize;
											if (isLarger)
											{
												largestSize = videoInfo.a();
												largestVideo = videoFile;
											}
										}
										catch (Exception)
										{
										}
									}
								}
								bool hasLargest = largestSize > 0L;
								if (hasLargest)
								{
									// The extension is mapped so the copy matches the names
									// checked above: wmv becomes avi, mpeg becomes mpg and m4v
									// becomes mp4. A "clip.wmv" is stored as appId + ".avi".
									string extension = StringUtil.@as(StringUtil.aj(System.IO.Path.GetExtension(largestVideo)), ".", "");
									bool isWmv = StringCompare.a(extension, "wmv", false) == 0;
									if (isWmv)
									{
										extension = "avi";
									}
									bool isMpeg = StringCompare.a(extension, "mpeg", false) == 0;
									if (isMpeg)
									{
										extension = "mpg";
									}
									bool isM4v = StringCompare.a(extension, "m4v", false) == 0;
									if (isM4v)
									{
										extension = "mp4";
									}
									try
									{
										System.IO.File.Copy(largestVideo, videoPath + "\\" + appId + "." + extension);
									}
									catch (Exception)
									{
									}
								}
								else
								{
									// Creates an empty .nop marker when no candidate qualified, so
									// later runs skip this search.
									Logger.a(videoPath + "\\" + appId + ".nop").Close();
								}
							}
							else if (StringUtil.ai(appId) > 12)
							{
								Logger.a(videoPath + "\\" + appId + ".nop").Close();
							}
						}
						string trailerUrl = "";
						// SearchedForVideocnt is only ever increased below, so the trailer search
						// runs at most once per id. This block runs even when a local video was
						// just copied.
						bool notSearched = steamData.a("AppID_" + appId, "SearchedForVideocnt", 0) <= 0;
						if (notSearched)
						{
							string gameName = steamData.a("AppID_" + appId, "GameName", "");
							string videoId = BuildSearchFeed(gameName + " official trailer", true);
							bool hasVideoId = StringCompare.a(videoId, "", false) != 0;
							if (hasVideoId)
							{
								trailerUrl = "https://www.youtube.com/embed/" + videoId;
							}
							mediaChanged = true;
						}
						bool hasTrailer = StringCompare.a(trailerUrl, "", false) != 0;
						if (hasTrailer)
						{
							bool noDownloadDir = !Logger.b(FileUtil.ab() + "\\GameEx_Video_Download2");
							if (noDownloadDir)
							{
								StringUtil.h(FileUtil.ab() + "\\GameEx_Video_Download2");
							}
							else
							{
								string[] oldFiles = Logger.a(FileUtil.ab() + "\\GameEx_Video_Download2", "*.*");
								for (int l = 0; l < oldFiles.Length; l++)
								{
									string oldFile = oldFiles[l];
									try
									{
										Logger.dhn(oldFile);
									}
									catch (Exception)
									{
									}
								}
							}
							// The trailer download uses its own scratch folder,
							// GameEx_Video_Download2. It is cleared before and after, like the
							// store download.
							bool trailerDownloaded = wa(trailerUrl, FileUtil.ab() + "\\GameEx_Video_Download2");
							if (trailerDownloaded)
							{
								try
								{
									if (AppState.lw | !AppState.a())
									{
										return;
									}
								}
								catch (Exception)
								{
									return;
								}
								string[] files = System.IO.Directory.GetFiles(FileUtil.ab() + "\\GameEx_Video_Download2");
								foreach (string file in files)
								{
									try
									{
										System.IO.File.Copy(file, videoPath + "\\" + appId + ".mp4");
									}
									catch (Exception)
									{
									}
									break;
								}
							}
							string[] leftFiles = Logger.a(FileUtil.ab() + "\\GameEx_Video_Download2", "*.*");
							for (int n = 0; n < leftFiles.Length; n++)
							{
								string leftFile = leftFiles[n];
								try
								{
									Logger.dhn(leftFile);
								}
								catch (Exception)
								{
								}
							}
							mediaChanged = true;
						}
						// The count is increased even when no trailer id was found, so a failed
						// search is not repeated.
						steamData.dfz("AppID_" + appId, "SearchedForVideocnt", steamData.a("AppID_" + appId, "SearchedForVideocnt", 0) + 1);
					}
				}
				if (AppState.lw)
				{
					return;
				}
				bool hasSnap = Logger.dho(snapPath + "\\" + appId + ".jpg");
				if (!hasSnap)
				{
					pos = StringUtil.af(storePage, "<div class=\"screenshot_holder\">");
					if (pos > 0)
					{
						pos = StringUtil.ae(pos, storePage, "https://");
						if (pos > 0)
						{
							int endPos = StringUtil.ae(pos, storePage, "\"");
							if (endPos > 0)
							{
								try
								{
									vz(StringUtil.aq(storePage, pos, endPos - pos), snapPath + "\\" + appId + ".jpg");
									mediaChanged = true;
								}
								catch (Exception)
								{
								}
							}
						}
					}
					else
					{
						// When no screenshot exists and the id is not a store one, the icon of the
						// file in field 3 is drawn as a PNG snapshot. This needs more than three
						// fields.
						bool useIcon = StringUtil.ai(appId) > 12 & StringUtil.bl(StringUtil.ax(entries[index], "|||")) > 2;
						if (useIcon)
						{
							Bitmap bitmap = new Bitmap(128, 128);
							Graphics graphics = Graphics.FromImage(bitmap);
							Icon icon = null;
							try
							{
								icon = Icon.ExtractAssociatedIcon(StringUtil.ax(entries[index], "|||")[3]);
								graphics.CompositingQuality = CompositingQuality.HighQuality;
								graphics.InterpolationMode = InterpolationMode.HighQualityBicubic;
								graphics.PixelOffsetMode = PixelOffsetMode.HighQuality;
								graphics.SmoothingMode = SmoothingMode.HighQuality;
								// The icon is drawn at 80×80, offset 16 px, in the 128×128 bitmap,
								// which leaves a 32 px blank band on the right and bottom.
								graphics.DrawIcon(icon, new Rectangle(16, 16, 80, 80));
								icon.Dispose();
								bitmap.Save(string.Concat(new string[]
								{
											snapPath,
											"\\",
											appId,
											".png"
								}), ImageFormat.Png);
							}
							catch (Exception)
							{
							}
							// The graphics and bitmap are disposed outside the try, so they are
							// released even when extraction or saving fails.
							graphics.Dispose();
							bitmap.Dispose();
						}
					}
				}
				if (AppState.lw)
				{
					return;
				}
				// A box image is fetched only for store ids that have neither a .jpg nor a .png
				// box yet.
				bool needsBox = !Logger.dho(boxPath + "\\" + appId + ".jpg") & !Logger.dho(boxPath + "\\" + appId + ".png") & StringUtil.ai(appId) < 12;
				if (needsBox)
				{
					try
					{
						vz("https://cdn.akamai.steamstatic.com/steam/apps/" + appId + "/header.jpg", boxPath + "\\" + appId + ".jpg");
						if (AppState.lw)
						{
							return;
						}
						mediaChanged = true;
					}
					catch (Exception)
					{
					}
				}
			}
			catch (Exception)
			{
			}
		}
		if (mediaChanged)
		{
			// These flags and the ini save are only set when mediaChanged is true, so a run that
			// changed nothing leaves them untouched.
			FileUtil.bwm = true;
			FileUtil.bwn = true;
			FileUtil.bwr = true;
			FileUtil.bxj = true;
			FileUtil.bxb = true;
			FileUtil.bxx = true;
			FileUtil.bxq = true;
			steamData.dfv();
		}
	}

	/// <summary>
	/// Returns a stored size when some bmc entry contains the path text followed by "||". Otherwise
	/// it measures the folder through FileUtil.aj, appends a "path||size" entry and returns the
	/// size. A null bmc is replaced by an empty array before the first append.
	/// </summary>
	private long GetCachedFolderSize(string path)
	{
		checked
		{
			long result;
			if (bmc != null)
			{

				string[] cache = bmc;
				for (int i = 0; i < cache.Length; i++)
				{
					string entry = cache[i];
					if (StringUtil.af(entry, StringUtil.aj(path) + "||") > 0)
					{
						result = StringUtil.a(StringUtil.ax(entry, "||")[1]);
						return result;
					}
				}
			}
			else
			{
				bmc = new string[]
				{

				};
			}
			long size = 0L;
			FileUtil.aj(path, "*.*", "*.*", ref size);
			// Grows bmc by copying it into a new, larger array before the new entry is written.
			bmc = (string[])ArrayResizer.a(bmc, new string[StringUtil.bl(bmc) + 1 + 1]);
			bmc[StringUtil.bl(bmc)] = StringUtil.aj(path) + "||" + size;
			result = size;
			return result;
		}
	}

	/// <summary>
	/// Walks the string one character at a time, from position 1 to its length. Each character's
	/// StringUtil.bn result is prefixed with "00" and passed to StringUtil.au with 2, and the
	/// pieces are joined. An empty input gives an empty string.
	/// </summary>
	private string ToHexString(string value)
	{
		checked
		{
			string text = "";
			int length = StringUtil.ai(value);
			for (int position = 1; position <= length; position++)
			{
				text += StringUtil.au("00" + StringUtil.bn(StringUtil.s(StringUtil.aq(value, position, 1))), 2);
			}
			return text;
		}
	}

	/// <summary>
	/// Keeps only characters whose StringUtil.u value is between 0 and 255. If none survive, the
	/// input is returned unchanged rather than an empty string.
	/// </summary>
	private string StripNonAscii(string value)
	{
		checked
		{
			string text = "";
			int length = StringUtil.ai(value);
			for (int position = 1; position <= length; position++)
			{
				bool isSingleByte = StringUtil.u(StringUtil.aq(value, position, 1)) >= 0 && StringUtil.u(StringUtil.aq(value, position, 1)) <= 255;
				if (isSingleByte)
				{
					text += StringUtil.aq(value, position, 1);
				}
			}
			bool isEmpty = StringCompare.a(text, "", false) == 0;
			if (isEmpty)
			{
				text = value;
			}
			return text;
		}
	}

	/// <summary>
	/// Answers from bme when the value equals the one stored in bmd, so repeated calls with the
	/// same text skip the scan.
	/// </summary>
	private bool HasNonAsciiChars(string value)
	{
		checked
		{
			bool result;
			if (StringCompare.a(bmd, value, false) == 0)
			{
				result = bme;
			}
			else
			{
				bmd = value;
				// When ConfigParser.b() is true, the answer is false without scanning.
				bool skipCheck = ConfigParser.b();
				if (skipCheck)
				{
					result = false;
				}
				else
				{
					int length = StringUtil.ai(value);
					for (int position = 1; position <= length; position++)
					{
						bool isWide = StringUtil.u(StringUtil.aq(value, position, 1)) < 0 || StringUtil.u(StringUtil.aq(value, position, 1)) > 255;
						if (isWide)
						{
							// A character outside 0–255 counts only when it is not 65533, the
							// Unicode replacement character U+FFFD, so text that already lost
							// characters in conversion is not reported.
							bool isNotReplacement = StringUtil.u(StringUtil.aq(value, position, 1)) != 65533;
							if (isNotReplacement)
							{
								bme = true;
								result = true;
								return result;
							}
						}
					}
					bme = false;
					result = false;
				}
			}
			return result;
		}
	}
}

/*
 * Talks to a remote media catalog over HTTP. Login stores a session id and user type, GetSystems
 * joins the downloaded system and media lists into GameEntry records, and SearchGame downloads a
 * name/URL list for one system and media pair. SearchGame then tries the game name, followed by
 * the spellings AddNameVariants generates, against that list through FindBestMatch, and its
 * DownloadResult can be saved with DownloadTo or Download. The systems, media and search request
 * URLs all carry the sessionId that Login fills. SearchGame, FindBestMatch and AddNameVariants
 * share the file arrays, the urlByName map and a bucket index, and these are rebuilt only when the
 * system/media pair changes. Text requests reuse one lazily created WebClient, which ReleaseClient
 * or Close disposes.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.IO;
using System.Net;
using System.Text;

public class DownloadClient
{
	public const string ClientIdOne = "CLIENT_ID_ONE_PLACEHOLDER";

	public const string ClientIdTwo = "CLIENT_ID_TWO_PLACEHOLDER";

	public const string ClientIdThree = "CLIENT_ID_THREE_PLACEHOLDER";

	/// <summary>
	/// SearchGame appends one lowercased ";system;media;gameName;" key here for each search whose
	/// list step completed without throwing. It is emptied by setting Length to 0 when the
	/// system/media scope changes.
	/// </summary>
	public StringBuilder searchKeyBuffer;

	/// <summary>
	/// Snapshot of searchKeyBuffer that SearchGame tests with Contains before any work. Because
	/// every key is wrapped in ';' on both sides, a game name only matches as a whole field. The
	/// starting value " " holds no ';', so nothing matches before the first search.
	/// </summary>
	public string searchKeyCache;

	/// <summary>
	/// Reset to "" at the start of each Login and appended as the sessionid query value of the
	/// systems, media and search requests.
	/// </summary>
	private string sessionId;

	/// <summary>
	/// Read from the UserType attribute of the login response with int.Parse, and exposed again as
	/// AccountLevel.
	/// </summary>
	public int UserType;

	/// <summary>
	/// Created on first use by DownloadText and reused by later text requests until ReleaseClient
	/// disposes it and sets it back to null.
	/// </summary>
	private WebClient webClient;

	/// <summary>
	/// Incremented for each exception in SearchGame's list step. Nothing in this class resets it,
	/// so once it passes 10 every later failure throws.
	/// </summary>
	private int searchFailures;

	/// <summary>
	/// Lowercased "system;media" of the last search. A new value clears the search-key cache and
	/// urlByName.
	/// </summary>
	private string currentSearchScope;

	/// <summary>
	/// Key of the list currently held in the file arrays. SearchGame downloads again only when
	/// StringUtil.aj(media + "_" + system) differs from it.
	/// </summary>
	private string loadedListKey;

	/// <summary>
	/// List names with ".ext" appended, parallel by position to fileUrls and fileEntries when
	/// filled. FindBestMatch lowercases and sorts this array in place through its ref parameter,
	/// after which positions no longer line up with fileUrls.
	/// </summary>
	private string[] fileNames;

	private string[] fileUrls;

	/// <summary>
	/// Each stored entry as name + "||" + url, filled alongside the other two arrays.
	/// </summary>
	private string[] fileEntries;

	/// <summary>
	/// Maps each lowercased list name to its URL. It is built by FindBestMatch before the names are
	/// sorted, so it is the only pairing that stays valid after the sort.
	/// </summary>
	private Dictionary<string, string> urlByName;

	/// <summary>
	/// System/media key the current index was built for. SearchGame sets it to "" after a new list
	/// download, which forces FindBestMatch to rebuild.
	/// </summary>
	private string indexedKey;

	/// <summary>
	/// A 257 by 257 grid of buckets built by FindBestMatch. The row comes from the first-character
	/// value, the column from the second. Column 256 of each row collects every name of that row.
	/// </summary>
	private DownloadClient.SearchIndexEntry[,] index;

	public static bool TraceEnabled = false;

	public static bool DebugEnabled = false;

	/// <summary>
	/// Outcome of SearchGame. On a hit, Matched is set with Url and Extension filled in. FromCache
	/// is set alone when the same key was already searched in the current scope. Every field keeps
	/// its default on a miss.
	/// </summary>
	public struct DownloadResult
	{
		public bool FromCache;

		public bool Matched;

		public string Title;

		public string Url;

		public string Extension;

		public bool Found => Matched;

		/// <summary>Already asked in this scope (FromCache): neither a match nor a miss.</summary>
		public bool Failed => FromCache;
	}

	/// <summary>
	/// One catalog system built by GetSystems, holding the GameExName and Lookup values of its line
	/// and one MediaInfo per entry of its Media value.
	/// </summary>
	public struct GameEntry
	{
		public string Name;

		public string ShortName;

		public DownloadClient.MediaInfo[] Media;

		public DownloadClient.MediaInfo[] MediaTypes => Media;
	}

	/// <summary>
	/// Extensions stays null when GetSystems finds no &lt;Media line whose name matches MediaType.
	/// </summary>
	public struct MediaInfo
	{
		public string MediaType;

		public string[] Extensions;

		public string Name => MediaType;
	}

	public enum DownloadSession
	{
		Standard = 0
	}

	/// <summary>
	/// One index bucket. KeyList and ValueList gather entries during a rebuild and are then copied
	/// into Keys and Values. Keys hold the names as stored. Values hold the same names after the
	/// StringUtil.@as chain over "'", " ", "-" and "!", and the second search pass reads them.
	/// </summary>
	private struct SearchIndexEntry
	{
		public string[] Keys;

		public string[] Values;

		public ArrayList KeyList;

		public ArrayList ValueList;
	}

	/// <summary>
	/// Starts with one-slot file arrays, empty scope and list keys, and an empty cache, which
	/// SearchGame replaces on its first call.
	/// </summary>
	public DownloadClient()
	{
		this.searchKeyBuffer = new StringBuilder();
		this.searchKeyCache = " ";
		this.webClient = null;
		this.currentSearchScope = "";
		this.loadedListKey = "";
		this.fileNames = new string[1];
		this.fileUrls = new string[1];
		this.fileEntries = new string[1];
		this.urlByName = new Dictionary<string, string>();
	}

	/// <summary>
	/// Posts user, apiKey and product as a form body to the login page, with the address passed
	/// through MainForm.OnlineAddress. Returns true only when a session id came out of the
	/// response. Exceptions from the request and from the session parse are swallowed, leaving
	/// sessionId at the "" set before the request.
	/// </summary>
	public bool Login(DownloadClient.DownloadSession session, string user, string apiKey, string product)
	{
		WebClient client = new WebClient();
		string response = "";
		// Clearing first means a failed login never leaves the session of an earlier successful
		// one in place.
		this.sessionId = "";
		client.Headers["Content-Type"] = "application/x-www-form-urlencoded";
		string body = "user=" + StringUtil.x(user) + "&api=" + StringUtil.x(apiKey) + "&product=" + product;
		try
		{
			response = client.UploadString(MainForm.OnlineAddress("https://api2.media-catalog.example/login.aspx"), body);
			int position = StringUtil.af(response, "Session=\"");
			if (position > 0)
			{
				position += StringUtil.ai("Session=\"");
				if (StringCompare.a(StringUtil.aq(response, position, 1).ToString(), "\"", false) != 0)
				{
					response = StringUtil.ap(response, position);
					this.sessionId = StringUtil.aq(response, 1, StringUtil.af(response, "\"") - 1);
				}
			}
		}
		catch (Exception)
		{
		}
		// The UserType parse runs only for a logged-in session and sits outside the try, so a
		// non-numeric UserType value makes Login throw instead of returning false.
		if (StringCompare.a(this.sessionId, "", false) != 0)
		{
			int position = StringUtil.af(response, "UserType=\"");
			if (position > 0)
			{
				position += StringUtil.ai("UserType=\"");
				if (StringCompare.a(StringUtil.aq(response, position, 1).ToString(), "\"", false) != 0)
				{
					response = StringUtil.ap(response, position);
					this.UserType = int.Parse(StringUtil.aq(response, 1, StringUtil.af(response, "\"") - 1));
				}
			}
			// The client is disposed on both return paths, because it is local to this call rather
			// than the shared webClient.
			client.Dispose();
			return true;
		}
		client.Dispose();
		return false;
	}

	/// <summary>
	/// Downloads the systems text and the media text and joins them. Each &lt;System line gives
	/// GameExName, Lookup and a Media value, and each &lt;Media line gives a media name and an
	/// Extensions value. Throws "Error downloading systems" when the first text lacks a &lt;System
	/// line or yields no entries. Throws "Error downloading media extensions" when the media
	/// request fails or yields none.
	/// </summary>
	public DownloadClient.GameEntry[] GetSystems()
	{
		string systemsText = "";
		// A failed download is swallowed here, so it shows up as the "Error downloading systems"
		// exception below, because systemsText is still "".
		try
		{
			systemsText = this.DownloadText("https://api2.media-catalog.example/getsystems.aspx?sessionid=" + this.sessionId);
		}
		catch (Exception)
		{
		}
		if (StringUtil.af(systemsText, "<System ") <= 0)
		{
			throw new Exception("Error downloading systems");
		}
		// Each entry is kept as "name||lookup||media" and split on "||" later, so the attribute
		// values must not themselves contain "||".
		ArrayList systems = new ArrayList();
		string[] systemLines = StringUtil.ax(systemsText, StringUtil.cdt);
		for (int i = 0; i < systemLines.Length; i++)
		{
			string line = systemLines[i];
			if (StringUtil.af(line, "<System ") > 0)
			{
				int position = 0;
				position = StringUtil.af(line, "GameExName");
				position = StringUtil.ae(position, line, "\"");
				string rest = StringUtil.ap(line, position + StringUtil.ai("\""));
				string entry = "";
				entry += StringUtil.aq(rest, 1, StringUtil.af(rest, "\"") - 1);
				entry += "||";
				position = StringUtil.af(line, "<System ");
				position = StringUtil.ae(position, line, "\"");
				position = StringUtil.ae(position, line, "Lookup");
				position = StringUtil.ae(position, line, "\"");
				rest = StringUtil.ap(line, position + StringUtil.ai("\""));
				entry += StringUtil.aq(rest, 1, StringUtil.af(rest, "\"") - 1);
				entry += "||";
				position = StringUtil.ae(position, line, "Media");
				position = StringUtil.ae(position, line, "\"");
				rest = StringUtil.ap(line, position + StringUtil.ai("\""));
				entry += StringUtil.aq(rest, 1, StringUtil.af(rest, "\"") - 1);
				systems.Add(entry);
			}
		}
		if (systems.Count == 0)
		{
			throw new Exception("Error downloading systems");
		}
		// Unlike the systems request, a failure here is turned straight into the media-extensions
		// exception.
		string mediaText = "";
		try
		{
			mediaText = this.DownloadText("https://api2.media-catalog.example/getmedias.aspx?sessionid=" + this.sessionId);
		}
		catch (Exception)
		{
			throw new Exception("Error downloading media extensions");
		}
		string[] mediaLines = StringUtil.ax(mediaText, StringUtil.cdt);
		ArrayList medias = new ArrayList();
		for (int j = 0; j < mediaLines.Length; j++)
		{
			string line = mediaLines[j];
			if (StringUtil.af(line, "<Media ") > 0)
			{
				int position = StringUtil.af(line, "\"");
				string rest = StringUtil.ap(line, position + StringUtil.ai("\""));
				string entry = "";
				entry += StringUtil.aj(StringUtil.aq(rest, 1, StringUtil.af(rest, "\"") - 1));
				entry += "||";
				position = StringUtil.ae(position, line, "Extensions");
				position = StringUtil.ae(position, line, "\"");
				rest = StringUtil.ap(line, position + StringUtil.ai("\""));
				entry += StringUtil.aq(rest, 1, StringUtil.af(rest, "\"") - 1);
				medias.Add(entry);
			}
		}
		if (medias.Count == 0)
		{
			throw new Exception("Error downloading media extensions");
		}
		// Systems.Count - 1 + 1 is just Count. For example, 3 system lines give 3 GameEntry slots,
		// indexed 0 to 2 by the loop below.
		DownloadClient.GameEntry[] result = new DownloadClient.GameEntry[systems.Count - 1 + 1];
		int lastSystem = systems.Count - 1;
		for (int k = 0; k <= lastSystem; k++)
		{
			string[] fields = StringUtil.ax(systems[k].ToString(), "||");
			result[k].Name = StringUtil.ba(fields[0]);
			result[k].ShortName = StringUtil.ba(fields[1]);
			string[] mediaTypes = StringUtil.ax(fields[2], ",");
			// One MediaInfo slot per entry of the system's Media value, sized through
			// StringUtil.bl as last index + 1.
			result[k].Media = new DownloadClient.MediaInfo[StringUtil.bl(mediaTypes) + 1];
			int lastMedia = StringUtil.bl(mediaTypes);
			for (int l = 0; l <= lastMedia; l++)
			{
				result[k].Media[l].MediaType = mediaTypes[l];
				// Each media type scans the whole medias list and takes the first line that passes
				// the StringUtil.aj comparison. The break stops at that first hit, so a later
				// duplicate media line is ignored.
				foreach (object current in medias)
				{
					string[] mediaFields = StringUtil.ax(ObjectText.a(current), "||");
					if (StringCompare.a(StringUtil.aj(mediaFields[0]), StringUtil.aj(result[k].Media[l].MediaType), false) == 0)
					{
						string[] extensions = StringUtil.ax(mediaFields[1], ",");
						result[k].Media[l].Extensions = new string[StringUtil.bl(extensions) + 1];
						int lastExtension = StringUtil.bl(extensions);
						for (int m = 0; m <= lastExtension; m++)
						{
							result[k].Media[l].Extensions[m] = extensions[m];
						}
						break;
					}
				}
			}
		}
		return result;
	}

	/// <summary>
	/// Saves result.Url to targetPath with a fresh WebClient. It disposes the client before
	/// rethrowing any exception, so the caller sees the download error itself.
	/// </summary>
	public void DownloadTo(DownloadClient.DownloadResult result, string targetPath)
	{
		WebClient client = new WebClient();
		try
		{
			client.DownloadFile(result.Url, targetPath);
		}
		catch (Exception ex)
		{
			client.Dispose();
			throw ex;
		}
		client.Dispose();
	}

	/// <summary>
	/// Returns the stored key of the first list name that fits pattern, or "" when none does;
	/// SearchGame looks that key up in urlByName. Builds urlByName and the index when the
	/// system/media key is new. Then runs two passes, the second with spaces taken out of the
	/// pattern and comparing against bucket Values, each trying four rules in order. The rules are:
	/// a StringUtil.ca hit followed by a version-like mark; a hit whose " - " lies at the prefix
	/// end; a numbered-sequel title equal to the pattern's title; a retry cut before "starring",
	/// "staring" or "featuring".
	/// </summary>
	private string FindBestMatch(ref string[] names, ref string[] urls, string pattern, string system, string media)
	{
		if (StringCompare.a(this.indexedKey, StringUtil.aj(system + "__" + media), false) != 0)
		{
			// Dictionary.Add throws on a repeated name, and the empty catch skips it, so the first
			// URL for a lowercased name wins. The StringUtil.ai step is skipped for that repeat.
			this.urlByName.Clear();
			int lastName = StringUtil.bl(names);
			for (int i = 0; i <= lastName; i++)
			{
				// This writes into the caller's fileNames through ref. The lowercased strings
				// become the keys FindBestMatch returns and SearchGame looks up.
				names[i] = names[i].ToLower();
				try
				{
					this.urlByName.Add(names[i], urls[i]);
					if (StringUtil.ai(names[i]) < 2)
					{
						names[i] += StringUtil.v(0);
					}
				}
				catch (Exception)
				{
				}
			}
			// Recording the key before the build lets later calls for the same system and media
			// reuse the index.
			this.indexedKey = StringUtil.aj(system + "__" + media);
			this.index = new DownloadClient.SearchIndexEntry[257, 257];
			// Sorting only names, after urlByName is filled, keeps lookups right while fileUrls
			// stays in its old order. Because buckets are filled in sorted order, every rule below
			// meets candidates in sorted order too.
			Array.Sort<string>(names);
			int first = 0;
			do
			{
				int second = 0;
				do
				{
					// Every bucket first gets empty arrays and lists, so a bucket no name reaches
					// still reads as zero-length.
					this.index[first, second].Keys = new string[0];
					this.index[first, second].Values = new string[0];
					this.index[first, second].KeyList = new ArrayList();
					this.index[first, second].ValueList = new ArrayList();
					second++;
				}
				while (second <= 256);
				first++;
			}
			while (first <= 256);
			// Each name goes into its row's catch-all column 256 here and into its [firstChar,
			// secondChar] bucket in the next loop, so a row's names appear in two places.
			for (int i = 0; i <= lastName; i++)
			{
				int firstChar = StringUtil.s(StringUtil.aq(names[i], 1, 1));
				this.index[firstChar, 256].KeyList.Add(StringUtil.@as(names[i], StringUtil.v(0), ""));
				this.index[firstChar, 256].ValueList.Add(StringUtil.@as(StringUtil.@as(StringUtil.@as(StringUtil.@as(StringUtil.@as(names[i], "'", ""), " ", ""), "-", ""), "!", ""), StringUtil.v(0), ""));
			}
			for (int i = 0; i <= lastName; i++)
			{
				int firstChar = StringUtil.s(StringUtil.aq(names[i], 1, 1));
				int secondChar = StringUtil.s(StringUtil.aq(names[i], 2, 1));
				this.index[firstChar, secondChar].KeyList.Add(StringUtil.@as(names[i], StringUtil.v(0), ""));
				this.index[firstChar, secondChar].ValueList.Add(StringUtil.@as(StringUtil.@as(StringUtil.@as(StringUtil.@as(StringUtil.@as(names[i], "'", ""), " ", ""), "-", ""), "!", ""), StringUtil.v(0), ""));
			}
			// Copies each bucket's lists into arrays. Keys and Values get the same length and
			// order because each name adds one entry to both lists.
			first = 0;
			do
			{
				int second = 0;
				do
				{
					if (this.index[first, second].KeyList.Count > 0)
					{
						this.index[first, second].Keys = (string[])this.index[first, second].KeyList.ToArray(typeof(string));
					}
					else
					{
						this.index[first, second].Keys = new string[0];
					}
					if (this.index[first, second].ValueList.Count > 0)
					{
						this.index[first, second].Values = (string[])this.index[first, second].ValueList.ToArray(typeof(string));
					}
					else
					{
						this.index[first, second].Values = new string[0];
					}
					second++;
				}
				while (second <= 256);
				first++;
			}
			while (first <= 256);
		}
		// Column 256 stays selected when the check below finds "*" at the second place of the
		// pattern, for example a one-character game name followed by "*.*".
		int secondBucket = 256;
		pattern = StringUtil.@as(pattern, "/", "?");
		pattern = StringUtil.@as(pattern, "\\", "?");
		pattern = StringUtil.@as(pattern, ":", "?");
		pattern = StringUtil.aj(pattern);
		if (StringCompare.a(StringUtil.aq(pattern, 2, 1), "*", false) != 0)
		{
			secondBucket = StringUtil.s(StringUtil.aj(StringUtil.aq(pattern, 2, 1)));
		}
		// Exactly two passes run. The second one reads Values but still returns the Keys entry at
		// the same index, so the result is always a urlByName key.
		int pass = 0;
		while (true)
		{
			pass++;
			if (pass > 2)
			{
				break;
			}
			if (pass > 1)
			{
				pattern = StringUtil.@as(pattern, " ", "");
			}
			// An exception ends only the current pass, and the second pass still runs with its own
			// attempt.
			try
			{
				string title = StringUtil.aj(StringUtil.ba(StringUtil.ax(pattern, "-")[0]));
				string prefix = StringUtil.aq(pattern, 1, StringUtil.af(pattern, "*") - 1);
				string extension = StringUtil.ap(pattern, StringUtil.ac(pattern, ".") + 1);
				string candidate = "";
				// The bucket is chosen once per pass. secondBucket was worked out before the
				// second pass edits the pattern, so both passes use the same column.
				DownloadClient.SearchIndexEntry bucket = this.index[StringUtil.s(StringUtil.aq(pattern, 1, 1)), secondBucket];
				int last = StringUtil.bl(bucket.Keys);
				for (int i = 0; i <= last; i++)
				{
					candidate = bucket.Keys[i];
					if (pass > 1)
					{
						candidate = bucket.Values[i];
					}
					// Rule one: after a StringUtil.ca hit, the file name's text past the prefix is
					// scanned over spaces and hyphens. The hit is accepted when the next character
					// is '!', '.', '1', '(' or '[', or when the next two are "v." or "v" followed
					// by a digit.
					if (StringUtil.ca(candidate, pattern))
					{
						string fileName = StringUtil.ap(candidate, StringUtil.ac(candidate, FileHelper.caz) + 1);
						fileName = StringUtil.aj(StringUtil.@as(fileName, "_", " "));
						int position = StringUtil.ai(prefix) + 1;
						while (StringCompare.a(StringUtil.aq(fileName, position, 1).ToString(), " ", false) == 0 | StringCompare.a(StringUtil.aq(fileName, position, 1).ToString(), "-", false) == 0)
						{
							position++;
						}
						string nextChar = StringUtil.aq(fileName, position, 1);
						if (StringCompare.a(nextChar, "!", false) == 0 || StringCompare.a(nextChar, ".", false) == 0 || StringCompare.a(nextChar, "1", false) == 0 || StringCompare.a(nextChar, "(", false) == 0 || StringCompare.a(nextChar, "[", false) == 0)
						{
							return bucket.Keys[i];
						}
						switch (StringUtil.aq(fileName, position, 2))
						{
							case "v.":
							case "v0":
							case "v1":
							case "v2":
							case "v3":
							case "v4":
							case "v5":
							case "v6":
							case "v7":
							case "v8":
							case "v9":
								return bucket.Keys[i];
						}
					}
				}
				// Rule two, tried only after rule one fails for the whole bucket: the candidate's
				// " - " must lie past 3, at or before the prefix length + 1, and the pattern must
				// have no '-'. The conditions use non-short-circuit &, so all of them are
				// evaluated.
				for (int i = 0; i <= last; i++)
				{
					candidate = bucket.Keys[i];
					if (pass > 1)
					{
						candidate = bucket.Values[i];
					}
					if (StringUtil.ca(Path.GetFileName(candidate), pattern) && (StringUtil.af(candidate, " - ") > 3 & StringUtil.af(pattern, "-") <= 0 & StringUtil.af(candidate, " - ") <= StringUtil.ai(prefix) + 1))
					{
						return bucket.Keys[i];
					}
				}
				// Rule three runs only when the pattern yields more than one '-' part.
				if (StringUtil.bl(StringUtil.ax(pattern, "-")) > 0)
				{
					for (int i = 0; i <= last; i++)
					{
						candidate = bucket.Keys[i];
						if (pass > 1)
						{
							candidate = bucket.Values[i];
						}
						string[] parts = StringUtil.ax(Path.GetFileName(candidate), "-");
						// The bl > 0 guard ensures parts[1] exists before it is read.
						if (StringUtil.bl(parts) > 0)
						{
							parts[0] = StringUtil.aj(StringUtil.ba(parts[0]));
							parts[1] = StringUtil.ba(parts[1]);
							string[] words = StringUtil.ax(parts[0], " ");
							if (StringUtil.bl(words) > 0)
							{
								// The last word before the candidate's first '-' must be one of 2
								// to 7 or ii to vi. The whole part before '-' must then equal
								// title, which is the pattern's own part before '-'.
								string lastWord = StringUtil.aj(words[StringUtil.bl(words)]);
								switch (lastWord)
								{
									case "2":
									case "3":
									case "4":
									case "5":
									case "6":
									case "7":
									case "ii":
									case "iii":
									case "iv":
									case "v":
									case "vi":
										if (StringCompare.a(parts[0], title, false) == 0)
										{
											return bucket.Keys[i];
										}
										break;
								}
							}
						}
					}
				}
				// Rule four: the pattern is cut before each of these words it holds, then rebuilt
				// with "*." and the extension taken from the uncut pattern.
				if (StringUtil.af(pattern, "starring") > 3 || StringUtil.af(pattern, "staring") > 3 || StringUtil.af(pattern, "featuring") > 3)
				{
					if (StringUtil.af(pattern, "starring") > 3)
					{
						pattern = StringUtil.ba(StringUtil.aq(pattern, 1, StringUtil.af(pattern, "starring") - 1));
					}
					if (StringUtil.af(pattern, "staring") > 3)
					{
						pattern = StringUtil.ba(StringUtil.aq(pattern, 1, StringUtil.af(pattern, "staring") - 1));
					}
					if (StringUtil.af(pattern, "featuring") > 3)
					{
						pattern = StringUtil.ba(StringUtil.aq(pattern, 1, StringUtil.af(pattern, "featuring") - 1));
					}
					pattern = pattern + "*." + StringUtil.aj(extension);
					bucket = this.index[StringUtil.s(StringUtil.aq(pattern, 1, 1)), secondBucket];
					for (int i = 0; i <= last; i++)
					{
						candidate = bucket.Keys[i];
						if (pass > 1)
						{
							candidate = bucket.Values[i];
						}
						if (StringUtil.ca(Path.GetFileName(candidate), pattern))
						{
							return bucket.Keys[i];
						}
					}
				}
			}
			catch (Exception)
			{
			}
		}
		// Neither pass matched, and SearchGame treats "" as a miss.
		return "";
	}

	/// <summary>
	/// Returns a default, unmatched result for an empty name. Returns a FromCache result for a key
	/// already searched in this scope. Otherwise it downloads the list when the media/system pair
	/// changed and records the key. It then tries FindBestMatch on gameName and on each spelling
	/// AddNameVariants produces, filling Url and Extension from the first hit.
	/// </summary>
	public DownloadClient.DownloadResult SearchGame(string gameName, string media, string system)
	{
		DownloadClient.DownloadResult result = default(DownloadClient.DownloadResult);
		if (StringCompare.a(gameName, "", false) == 0)
		{
			result.Matched = false;
			return result;
		}
		// A new scope drops every remembered key and the name-to-URL map, so earlier games are
		// searched again under the new pair.
		if (StringCompare.a(this.currentSearchScope, string.Concat(system, ";", media).ToLower(), false) != 0)
		{
			this.searchKeyCache = " ";
			this.searchKeyBuffer.Length = 0;
			this.currentSearchScope = string.Concat(system, ";", media).ToLower();
			this.urlByName.Clear();
		}
		// A repeated key returns at once with only FromCache set, so no download or matching is
		// repeated for the same game in this scope.
		if (this.searchKeyCache.Contains(string.Concat(new string[]
		{
			";",
			system,
			";",
			media,
			";",
			gameName,
			";"
		}).ToLower()))
		{
			DownloadClient.DownloadResult cached = default(DownloadClient.DownloadResult);
			cached.FromCache = true;
			return cached;
		}
		try
		{
			// Clearing indexedKey together with the arrays makes the next FindBestMatch rebuild
			// its index from the new list.
			if (StringCompare.a(this.loadedListKey, StringUtil.aj(media + "_" + system), false) != 0)
			{
				this.fileNames = new string[0];
				this.fileUrls = new string[0];
				this.fileEntries = new string[0];
				this.indexedKey = "";
				// If the request took more than 68000 by the AppState.m.cm() measure, the same
				// request is sent once more, and its text replaces the first.
				int started = AppState.m.cm();
				string listText = this.DownloadText("https://api.media-catalog.example/searchbulk.aspx?testnorecords=1&teststruct=1&biggertimeout=1&txt=1&more2=1&GetList=1&system=" + system + "&media=" + media + "&sessionid=" + this.sessionId);
				if (AppState.m.cm() - started > 68000)
				{
					listText = this.DownloadText("https://api.media-catalog.example/searchbulk.aspx?testnorecords=1&teststruct=1&biggertimeout=1&txt=1&more2=1&GetList=1&system=" + system + "&media=" + media + "&sessionid=" + this.sessionId);
				}
				string[] lines = StringUtil.ax(StringUtil.aj(StringUtil.ba(listText)), StringUtil.cdt);
				// Without "||" in the text, the arrays stay empty. loadedListKey is still set
				// below, so this pair is not requested again until the pair changes.
				if (StringUtil.af(listText, "||") > 1)
				{
					// count is the index of the last stored entry. For example, 5 lines with 3
					// usable rows end with count 2, and the arrays are reduced through
					// ArrayHelper.a to 3 slots. No usable row leaves count at -1 and gives empty
					// arrays.
					int count = -1;
					this.fileNames = new string[StringUtil.bl(lines) + 1];
					this.fileUrls = new string[StringUtil.bl(lines) + 1];
					this.fileEntries = new string[StringUtil.bl(lines) + 1];
					for (int i = 0; i < lines.Length; i++)
					{
						string[] fields = StringUtil.ax(lines[i], "||");
						if (StringUtil.bl(fields) > 1)
						{
							fields[0] = StringUtil.aj(StringUtil.ba(fields[0]));
							fields[1] = StringUtil.aj(StringUtil.ba(fields[1]));
							if (StringCompare.a(fields[0], "", false) != 0 & StringCompare.a(fields[1], "", false) != 0)
							{
								count++;
								// The ".ext" suffix gives each stored name an extension part for
								// the "gameName*.*" patterns built below.
								this.fileNames[count] = fields[0] + ".ext";
								this.fileUrls[count] = fields[1];
								this.fileEntries[count] = fields[0] + "||" + fields[1];
							}
						}
					}
					if (count < 0)
					{
						this.fileNames = new string[0];
						this.fileUrls = new string[0];
						this.fileEntries = new string[0];
					}
					else
					{
						this.fileNames = (string[])ArrayHelper.a(this.fileNames, new string[count + 1]);
						this.fileUrls = (string[])ArrayHelper.a(this.fileUrls, new string[count + 1]);
						this.fileEntries = (string[])ArrayHelper.a(this.fileEntries, new string[count + 1]);
					}
				}
				this.loadedListKey = StringUtil.aj(media + "_" + system);
			}
			// The key is recorded only when the list step finished. A thrown exception skips it,
			// so the same game is searched again next time.
			this.searchKeyBuffer.Append(string.Concat(new string[]
			{
				";",
				system,
				";",
				media,
				";",
				gameName,
				";"
			}).ToLower());
			this.searchKeyCache = this.searchKeyBuffer.ToString();
		}
		catch (Exception ex)
		{
			// The message goes to FileHelper.h. The 11th failure in this instance, and each one
			// after it, raises "Error Performing Search".
			FileHelper.h(ex.Message);
			this.searchFailures++;
			if (this.searchFailures > 10)
			{
				throw new Exception("Error Performing Search");
			}
		}
		if (StringUtil.bl(this.fileNames) >= 0)
		{
			string match = this.FindBestMatch(ref this.fileNames, ref this.fileUrls, gameName + "*.*", system, media);
			if (StringCompare.a(match, "", false) != 0)
			{
				string url = "";
				// match is a lowercased urlByName key. If it is absent, url ends up null and Url
				// is just the base address.
				this.urlByName.TryGetValue(match, out url);
				result.Url = "http://api.media-catalog.example/" + url;
				result.Matched = true;
				result.Extension = StringUtil.ap(url, StringUtil.ac(url, ".") + 1);
				return result;
			}
			// The list starts with gameName itself, so AddNameVariants also includes that name and
			// its cleaned forms among the spellings it returns.
			ArrayList variants = new ArrayList();
			variants.Add(gameName);
			this.AddNameVariants(ref variants, "");
			foreach (object variant in variants)
			{
				string variantName = ObjectText.a(variant);
				// An exception while trying one spelling only skips that spelling.
				try
				{
					match = this.FindBestMatch(ref this.fileNames, ref this.fileUrls, variantName + "*.*", system, media);
					if (StringCompare.a(match, "", false) != 0)
					{
						string url = "";
						this.urlByName.TryGetValue(match, out url);
						result.Url = "http://api.media-catalog.example/" + url;
						result.Matched = true;
						result.Extension = StringUtil.ap(url, StringUtil.ac(url, ".") + 1);
						return result;
					}
				}
				catch (Exception)
				{
				}
			}
		}
		return result;
	}

	/// <summary>
	/// Replaces the contents of names with a sorted list of distinct spellings. It derives shorter
	/// forms without trailing "(…" and "[…" parts, text before '?', and a split at the first
	/// lower-to-upper case change. It adds moved or dropped leading "the" and "a", swaps for ³/3,
	/// °/degrees, jr./jnr./junior and dr./doctor, and an optional region form. Then it applies
	/// single, paired and cumulative substitutions from the replacements table and one fixed
	/// cleanup chain plus BoolParser.StripVersionTags.
	/// </summary>
	private void AddNameVariants(ref ArrayList names, string region)
	{
		ArrayList replacements = new ArrayList();
		ArrayList candidates = new ArrayList();
		ArrayList stripped = new ArrayList();
		ArrayList variants = new ArrayList();
		// SearchGame passes "" here. Only the first space-separated word of region is used.
		region = StringUtil.ba(StringUtil.aj(StringUtil.ax(region, " ")[0]));
		for (int i = 0; i < names.Count; i++)
		{
			string name = StringUtil.ba(names[i].ToString());
			// StripParenthesis is applied until the name stops changing, and every intermediate
			// form is kept, so a name with two trailing groups contributes two shorter names.
			while (StringCompare.a(name, StringUtil.ba(this.StripParenthesis(name)), false) != 0)
			{
				name = StringUtil.ba(this.StripParenthesis(name));
				stripped.Add(name);
			}
		}
		// The stripped forms are added after the loop, so the bracket pass that follows also works
		// on names already stripped of parentheses.
		for (int i = 0; i < stripped.Count; i++)
		{
			names.Add(stripped[i].ToString());
		}
		stripped.Clear();
		for (int i = 0; i < names.Count; i++)
		{
			string name = StringUtil.ba(names[i].ToString());
			while (StringCompare.a(name, StringUtil.ba(this.StripBrackets(name)), false) != 0)
			{
				name = StringUtil.ba(this.StripBrackets(name));
				stripped.Add(name);
			}
		}
		for (int i = 0; i < stripped.Count; i++)
		{
			names.Add(stripped[i].ToString());
		}
		stripped.Clear();
		for (int i = 0; i < names.Count; i++)
		{
			if (StringUtil.af(names[i].ToString(), "?") > 1)
			{
				variants.Add(StringUtil.aq(names[i].ToString(), 1, StringUtil.af(names[i].ToString(), "?") - 1));
			}
		}
		for (int i = 0; i < names.Count; i++)
		{
			bool found = false;
			int length = StringUtil.ai(names[i].ToString());
			// Positions start at 2 so a previous character always exists. found ends both loops,
			// so only the first place per name that passes the test yields a variant.
			for (int position = 2; position <= length; position++)
			{
				int firstUpper = StringUtil.s("A");
				int lastUpper = StringUtil.s("Z");
				for (int upper = firstUpper; upper <= lastUpper; upper++)
				{
					if (StringCompare.a(StringUtil.aq(names[i].ToString(), position, 1).ToString(), StringUtil.v(upper), false) == 0 && (StringCompare.a(StringUtil.aq(names[i].ToString(), position - 1, 1).ToString(), StringUtil.v(StringUtil.s("a")), false) >= 0 & StringCompare.a(StringUtil.aq(names[i].ToString(), position - 1, 1).ToString(), StringUtil.v(StringUtil.s("z")), false) <= 0))
					{
						found = true;
						variants.Add(StringUtil.aq(names[i].ToString(), 1, position - 1) + " " + StringUtil.ap(names[i].ToString(), position));
						break;
					}
				}
				if (found)
				{
					break;
				}
			}
		}
		// Names starting with "the " get the article dropped or moved to ", the". Every other name
		// gets "the " put in front and " the" or ", the" added behind. Names holding "the"
		// elsewhere also get those three forms built from the name with "the " taken out.
		for (int i = 0; i < names.Count; i++)
		{
			if (StringUtil.af(StringUtil.aj(names[i].ToString()), "the ") == 1)
			{
				variants.Add(StringUtil.ap(names[i].ToString(), 5));
				variants.Add(StringUtil.ap(names[i].ToString(), 5) + ", the");
			}
			else
			{
				variants.Add("the " + names[i].ToString());
				variants.Add(names[i].ToString() + " the");
				variants.Add(names[i].ToString() + ", the");
				if (StringUtil.af(StringUtil.aj(names[i].ToString()), "the") > 0)
				{
					variants.Add("the " + StringUtil.@as(StringUtil.aj(names[i].ToString()), "the ", " "));
					variants.Add(StringUtil.@as(StringUtil.aj(names[i].ToString()), "the ", " ") + " the");
					variants.Add(StringUtil.@as(StringUtil.aj(names[i].ToString()), "the ", " ") + ", the");
				}
			}
		}
		// ", the " and ", a " inside a name yield forms without the article and with it moved to
		// the front.
		for (int i = 0; i < names.Count; i++)
		{
			if (StringUtil.af(StringUtil.aj(names[i].ToString()), ", the ") > 1)
			{
				variants.Add(StringUtil.@as(StringUtil.aj(names[i].ToString()), ", the ", ""));
				variants.Add("the " + StringUtil.@as(StringUtil.aj(names[i].ToString()), ", the ", ""));
				variants.Add(StringUtil.@as(StringUtil.aj(names[i].ToString()), ", the", ""));
				variants.Add("the " + StringUtil.@as(StringUtil.aj(names[i].ToString()), ", the", ""));
			}
		}
		for (int i = 0; i < names.Count; i++)
		{
			if (StringUtil.af(StringUtil.aj(names[i].ToString()), ", a ") > 1)
			{
				variants.Add(StringUtil.@as(StringUtil.aj(names[i].ToString()), ", a ", ""));
				variants.Add("a " + StringUtil.@as(StringUtil.aj(names[i].ToString()), ", a ", ""));
				variants.Add(StringUtil.@as(StringUtil.aj(names[i].ToString()), ", a", ""));
				variants.Add("a " + StringUtil.@as(StringUtil.aj(names[i].ToString()), ", a", ""));
			}
		}
		// The symbol and abbreviation passes go both ways, and the degrees pass is listed twice.
		// The repeats only add duplicates, which the later sort-and-skip steps remove.
		for (int i = 0; i < names.Count; i++)
		{
			if (StringUtil.af(StringUtil.aj(names[i].ToString()), "³") > 1)
			{
				variants.Add(StringUtil.@as(StringUtil.aj(names[i].ToString()), "³", "3"));
				variants.Add(StringUtil.@as(StringUtil.aj(names[i].ToString()), "³", " 3"));
			}
		}
		for (int i = 0; i < names.Count; i++)
		{
			if (StringUtil.af(StringUtil.aj(names[i].ToString()), "°") > 1)
			{
				variants.Add(StringUtil.@as(StringUtil.aj(names[i].ToString()), "°", "degrees"));
				variants.Add(StringUtil.@as(StringUtil.aj(names[i].ToString()), "°", " degrees"));
			}
		}
		for (int i = 0; i < names.Count; i++)
		{
			if (StringUtil.af(StringUtil.aj(names[i].ToString()), "degrees") > 1)
			{
				variants.Add(StringUtil.@as(StringUtil.aj(names[i].ToString()), "degrees", "°"));
				variants.Add(StringUtil.@as(StringUtil.aj(names[i].ToString()), " degrees", "°"));
			}
		}
		for (int i = 0; i < names.Count; i++)
		{
			if (StringUtil.af(StringUtil.aj(names[i].ToString()), "3") > 1)
			{
				variants.Add(StringUtil.@as(StringUtil.aj(names[i].ToString()), "3", "³"));
				variants.Add(StringUtil.@as(StringUtil.aj(names[i].ToString()), " 3", "³"));
			}
		}
		for (int i = 0; i < names.Count; i++)
		{
			if (StringUtil.af(StringUtil.aj(names[i].ToString()), "degrees") > 1)
			{
				variants.Add(StringUtil.@as(StringUtil.aj(names[i].ToString()), "degrees", "°"));
				variants.Add(StringUtil.@as(StringUtil.aj(names[i].ToString()), " degrees", "°"));
			}
		}
		for (int i = 0; i < names.Count; i++)
		{
			if (StringUtil.af(StringUtil.aj(names[i].ToString()), "jnr.") > 1)
			{
				variants.Add(StringUtil.@as(StringUtil.aj(names[i].ToString()), "jnr.", "junior"));
			}
		}
		for (int i = 0; i < names.Count; i++)
		{
			if (StringUtil.af(StringUtil.aj(names[i].ToString()), "junior") > 1)
			{
				variants.Add(StringUtil.@as(StringUtil.aj(names[i].ToString()), "junior", "jnr."));
			}
		}
		for (int i = 0; i < names.Count; i++)
		{
			if (StringUtil.af(StringUtil.aj(names[i].ToString()), "jr.") > 1)
			{
				variants.Add(StringUtil.@as(StringUtil.aj(names[i].ToString()), "jr.", "junior"));
			}
		}
		for (int i = 0; i < names.Count; i++)
		{
			if (StringUtil.af(StringUtil.aj(names[i].ToString()), "junior") > 1)
			{
				variants.Add(StringUtil.@as(StringUtil.aj(names[i].ToString()), "junior", "jr."));
			}
		}
		for (int i = 0; i < names.Count; i++)
		{
			if (StringUtil.af(StringUtil.aj(names[i].ToString()), "dr.") > 1)
			{
				variants.Add(StringUtil.@as(StringUtil.aj(names[i].ToString()), "dr.", "doctor"));
			}
		}
		for (int i = 0; i < names.Count; i++)
		{
			if (StringUtil.af(StringUtil.aj(names[i].ToString()), "doctor") > 1)
			{
				variants.Add(StringUtil.@as(StringUtil.aj(names[i].ToString()), "doctor", "dr."));
			}
		}
		// Region forms append " *(" and the region to each name and are added before the plain
		// names and variants.
		if (StringCompare.a(region, "", false) != 0 & StringCompare.a(region, "unknown", false) != 0)
		{
			for (int i = 0; i < names.Count; i++)
			{
				candidates.Add(names[i].ToString() + " *(" + region);
			}
		}
		for (int i = 0; i < names.Count; i++)
		{
			candidates.Add(names[i]);
		}
		for (int i = 0; i < variants.Count; i++)
		{
			candidates.Add(variants[i]);
		}
		// Every candidate goes through the same fixed chain of StringUtil.@as calls over runs of
		// spaces, '-' and '_'. Each call sees the output of the one before, so reordering the
		// chain changes the result.
		ArrayList normalized = new ArrayList();
		for (int i = 0; i < candidates.Count; i++)
		{
			normalized.Add(StringUtil.@as(StringUtil.@as(StringUtil.@as(StringUtil.@as(StringUtil.@as(StringUtil.@as(StringUtil.@as(StringUtil.@as(StringUtil.@as(StringUtil.@as(StringUtil.@as(StringUtil.@as(StringUtil.@as(StringUtil.@as(StringUtil.@as(StringUtil.@as(StringUtil.@as(StringUtil.@as(StringUtil.@as(StringUtil.@as(StringUtil.@as(StringUtil.@as(StringUtil.@as(StringUtil.@as(StringUtil.@as(StringUtil.@as(StringUtil.@as(StringUtil.@as(StringUtil.@as(StringUtil.@as(StringUtil.@as(StringUtil.@as(StringUtil.@as(StringUtil.aj(StringUtil.ba(candidates[i].ToString())), "  ", " "), "   ", " "), "  ", " "), "   ", " "), "-_-", "-_"), "-_-_-", "-_"), "-_-_-)", "-_"), "-__-", "-_"), "-__-__-", "-_"), "-__-__-)", "-_"), "-_-_-_-_-", "-_"), "__", "_"), "___", "_"), "_ _", "_"), "_ _ _", "_"), "- -", "- "), "- - -", "- "), "- - - -", "- "), "- - - - -", "- "), "  ", " "), "   ", " "), "  ", " "), "   ", " "), "- -", "- "), "- - -", "- "), "- - - -", "- "), "- - - - -", "- "), "-_-", "-_"), "-_-_-", "-_"), "-_-_-)", "-_"), "-_-_-_-_-", "-_"), "__", "_"), "___", "_"));
		}
		candidates.Clear();
		// After sorting, equal strings sit next to each other, so skipping an entry that equals
		// the previous one keeps exactly one copy of each.
		normalized.Sort();
		string previous = "";
		for (int i = 0; i < normalized.Count; i++)
		{
			string current = normalized[i].ToString();
			if (StringCompare.a(current, previous, false) != 0)
			{
				candidates.Add(current);
			}
			previous = current;
		}
		// Each entry is "from||to". An entry ending in "||" has an empty replacement, and "!||"
		// appears twice.
		replacements.Add("-|| ");
		replacements.Add(" ||-");
		replacements.Add("+||-");
		replacements.Add("~||-");
		replacements.Add("-||~");
		replacements.Add(".||-");
		replacements.Add(" ||_");
		replacements.Add(".||");
		replacements.Add("'||");
		replacements.Add("!||");
		replacements.Add(" and || & ");
		replacements.Add(" & || and ");
		replacements.Add(" n || and ");
		replacements.Add("s ||'s ");
		replacements.Add("n||'n'");
		replacements.Add("? || - ");
		replacements.Add("? ||-");
		replacements.Add("?||");
		replacements.Add("?||-");
		replacements.Add("!||");
		replacements.Add("-||");
		replacements.Add("n||'n");
		replacements.Add("'s||s");
		replacements.Add("2||ii");
		replacements.Add("ii||2");
		replacements.Add("3||iii");
		replacements.Add("iii||3");
		replacements.Add(" ||");
		replacements.Add(": || - ");
		replacements.Add(": ||-");
		replacements.Add(": || ");
		replacements.Add("  ||");
		names.Clear();
		string text = "";
		// For each candidate this adds the candidate itself, each single substitution whose "from"
		// occurs, and each ordered pair j then k of different entries where either "from" occurs.
		// It also adds every step of one cumulative chain through the table. With 32 entries that
		// can exceed a thousand strings per candidate before deduplication.
		for (int i = 0; i < candidates.Count; i++)
		{
			names.Add(candidates[i].ToString());
			text = "";
			for (int j = 0; j < replacements.Count; j++)
			{
				text = StringUtil.aj(candidates[i].ToString());
				if (StringUtil.af(text, StringUtil.ax(replacements[j].ToString(), "||")[0]) > 0)
				{
					names.Add(StringUtil.@as(text, StringUtil.ax(replacements[j].ToString(), "||")[0], StringUtil.ax(replacements[j].ToString(), "||")[1]));
				}
				for (int k = 0; k < replacements.Count; k++)
				{
					text = StringUtil.aj(candidates[i].ToString());
					// Because of the ||, a pair is added even when only the k entry's "from"
					// occurs. The j substitution is then applied first, even if it changes
					// nothing.
					if (StringUtil.af(text, StringUtil.ax(replacements[j].ToString(), "||")[0]) > 0 || StringUtil.af(text, StringUtil.ax(replacements[k].ToString(), "||")[0]) > 0)
					{
						text = StringUtil.@as(text, StringUtil.ax(replacements[j].ToString(), "||")[0], StringUtil.ax(replacements[j].ToString(), "||")[1]);
						if (StringCompare.a(replacements[j].ToString(), replacements[k].ToString(), false) != 0)
						{
							names.Add(StringUtil.@as(text, StringUtil.ax(replacements[k].ToString(), "||")[0], StringUtil.ax(replacements[k].ToString(), "||")[1]));
						}
					}
				}
			}
			text = StringUtil.aj(candidates[i].ToString());
			for (int j = 0; j < replacements.Count; j++)
			{
				if (StringUtil.af(text, StringUtil.ax(replacements[j].ToString(), "||")[0]) > 0)
				{
					text = StringUtil.@as(text, StringUtil.ax(replacements[j].ToString(), "||")[0], StringUtil.ax(replacements[j].ToString(), "||")[1]);
					names.Add(text);
				}
			}
		}
		normalized.Clear();
		for (int i = 0; i < names.Count; i++)
		{
			if (names[i] != null)
			{
				string cleaned = StringUtil.@as(StringUtil.@as(StringUtil.@as(StringUtil.@as(StringUtil.@as(StringUtil.@as(StringUtil.@as(StringUtil.@as(StringUtil.@as(StringUtil.@as(StringUtil.@as(StringUtil.@as(StringUtil.@as(StringUtil.@as(StringUtil.@as(StringUtil.@as(StringUtil.@as(StringUtil.@as(StringUtil.@as(StringUtil.@as(StringUtil.@as(StringUtil.@as(StringUtil.@as(StringUtil.@as(StringUtil.@as(StringUtil.@as(StringUtil.@as(StringUtil.@as(StringUtil.@as(StringUtil.@as(StringUtil.@as(StringUtil.@as(StringUtil.@as(StringUtil.aj(StringUtil.ba(names[i].ToString())), "  ", " "), "   ", " "), "  ", " "), "   ", " "), "-_-", "-_"), "-_-_-", "-_"), "-_-_-)", "-_"), "-__-", "-_"), "-__-__-", "-_"), "-__-__-)", "-_"), "-_-_-_-_-", "-_"), "__", "_"), "___", "_"), "_ _", "_"), "_ _ _", "_"), "- -", "- "), "- - -", "- "), "- - - -", "- "), "- - - - -", "- "), "  ", " "), "   ", " "), "  ", " "), "   ", " "), "- -", "- "), "- - -", "- "), "- - - -", "- "), "- - - - -", "- "), "-_-", "-_"), "-_-_-", "-_"), "-_-_-)", "-_"), "-_-_-_-_-", "-_"), "__", "_"), "___", "_");
				normalized.Add(cleaned);
				// When BoolParser.StripVersionTags gives a different string, that form is added
				// too, next to the cleaned one.
				if (StringCompare.a(BoolParser.StripVersionTags(cleaned), cleaned, false) != 0)
				{
					normalized.Add(BoolParser.StripVersionTags(cleaned));
				}
			}
		}
		// names is cleared and refilled from the sorted, deduplicated list, which is the result
		// the caller reads through ref.
		names.Clear();
		normalized.Sort();
		previous = "";
		for (int i = 0; i < normalized.Count; i++)
		{
			if (normalized[i] != null)
			{
				string current = normalized[i].ToString();
				if (StringCompare.a(current, previous, false) != 0)
				{
					names.Add(current);
				}
				previous = current;
			}
		}
	}

	/// <summary>
	/// Returns name unchanged when StringUtil.ac yields 0 or 1 for "(". Otherwise it keeps the text
	/// before that position, passed through StringUtil.ba.
	/// </summary>
	private string StripParenthesis(string name)
	{
		int position = StringUtil.ac(name, "(");
		string result;
		if (position == 0 || position == 1)
		{
			result = name;
		}
		else
		{
			result = StringUtil.ba(StringUtil.aq(name, 1, position - 1));
		}
		return result;
	}

	/// <summary>
	/// Same rule as StripParenthesis, applied to "[".
	/// </summary>
	private string StripBrackets(string name)
	{
		int position = StringUtil.ac(name, "[");
		string result;
		if (position == 0 || position == 1)
		{
			result = name;
		}
		else
		{
			result = StringUtil.ba(StringUtil.aq(name, 1, position - 1));
		}
		return result;
	}

	/// <summary>
	/// Posts a FileNames form value to the bulk search page through a TimedWebClient built with
	/// 240000, and returns the reply decoded as UTF-8. It returns "" if the post throws. Media
	/// containing "system_intro" or "database" send that word in place of the names joined with
	/// StringUtil.cdt.
	/// </summary>
	public string UploadSearchFiles(string[] fileNames, string media, string system)
	{
		TimedWebClient client = new TimedWebClient(240000);
		NameValueCollection values = new NameValueCollection();
		string joined = "";
		for (int i = 0; i < fileNames.Length; i++)
		{
			string fileName = fileNames[i];
			if (StringCompare.a(joined, "", false) != 0)
			{
				joined += StringUtil.cdt;
			}
			joined += fileName;
		}
		if (StringUtil.af(StringUtil.aj(media), "system_intro") > 0)
		{
			values.Add("FileNames", "system_intro");
		}
		else if (StringUtil.af(StringUtil.aj(media), "database") > 0)
		{
			values.Add("FileNames", "database");
		}
		else
		{
			values.Add("FileNames", joined);
		}
		byte[] bytes;
		try
		{
			bytes = client.UploadValues(new Uri("https://api.media-catalog.example/searchbulk.aspx?system=" + system + "&media=" + media + "&sessionid=" + this.sessionId), "POST", values);
		}
		catch (Exception)
		{
			client.Dispose();
			return "";
		}
		client.Dispose();
		return Encoding.UTF8.GetString(bytes);
	}

	public int AccountLevel => UserType;

	public DownloadClient.GameEntry[] GetSources() => GetSystems();

	public DownloadClient.DownloadResult Fetch(string gameName, string media, string system) => SearchGame(gameName, media, system);

	/// <summary>
	/// Looks the game up and saves the found media to targetPath (the four-field "name|||path|||media|||system"
	/// entries of MainForm.DownloadQueue.cs's download queues).
	/// </summary>
	public void Download(string gameName, string media, string system, string targetPath)
	{
		DownloadClient.DownloadResult result = SearchGame(gameName, media, system);
		if (result.Found)
		{
			DownloadTo(result, targetPath);
		}
	}

	public void Close() => ReleaseClient();

	/// <summary>
	/// Disposes the shared client and sets it to null, so the next DownloadText creates a fresh
	/// one. Errors from Dispose are ignored. Calling it with no client does nothing.
	/// </summary>
	public void ReleaseClient()
	{
		if (this.webClient != null)
		{
			try
			{
				this.webClient.Dispose();
			}
			catch (Exception)
			{
			}
			try
			{
				this.webClient = null;
			}
			catch (Exception)
			{
			}
		}
	}

	/// <summary>
	/// Creates the shared client with UTF-8 encoding on first use and passes every URL through
	/// MainForm.OnlineAddress. Errors go to the caller: GetSystems and SearchGame catch them, each
	/// in its own way.
	/// </summary>
	private string DownloadText(string url)
	{
		if (this.webClient == null)
		{
			this.webClient = new WebClient();
			this.webClient.Encoding = Encoding.UTF8;
		}
		try
		{
			return this.webClient.DownloadString(MainForm.OnlineAddress(url));
		}
		catch (Exception ex)
		{
			throw ex;
		}
	}
}

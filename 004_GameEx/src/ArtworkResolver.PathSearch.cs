/*
 * Finds files on disk for a named item. Two recursive walkers gather matching files and
 * directories, and one of them stops at a shared 5 MiB running total. Several resolvers turn a
 * display name into file name patterns by dropping parenthesised or bracketed suffixes, version
 * tags and a leading or trailing "The", then return the first match their search helper finds. Two
 * existence checks answer from per-directory listings kept in static state, each with its own
 * cache: a directory is listed once, its lowercased names go into a dictionary, and later queries
 * find it by binary search over sorted keys.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using UnityEngine;

internal partial class ArtworkResolver
{
	/// <summary>
	/// Returns null when the directory pattern matches "system volume". Otherwise each level adds
	/// its matching files first, then each matching subdirectory followed by everything found
	/// beneath it. A null pattern skips that kind of entry, while an empty one becomes "*.*".
	/// Errors from unreadable directories are swallowed, so a failing branch contributes nothing.
	/// </summary>
	public static FileSystemInfo[] GetMatchingEntries(DirectoryInfo directory, string directoryPattern, string filePatterns, bool recursive = true)
	{
		FileSystemInfo[] result = null;
		if (!ArrayUtil.Matches(ArrayUtil.LCase(directoryPattern), "system volume"))
		{
			// Directories whose full path matches "system volume" are still listed but not
			// descended into.
			if (ArrayUtil.Matches(ArrayUtil.LCase(directory.FullName), "system volume"))
			{
				recursive = false;
			}
			bool hasDirectoryPattern = directoryPattern != null;
			bool hasFilePatterns = filePatterns != null;
			if (hasDirectoryPattern && directoryPattern.Length == 0)
			{
				directoryPattern = "*.*";
			}
			if (hasFilePatterns && filePatterns.Length == 0)
			{
				filePatterns = "*.*";
			}
			ArrayList entries = new ArrayList();
			ArrayList matchedDirectories = new ArrayList();
			// Shows the last path segment of the directory being scanned; for example,
			// C:\Games\Art gives "Art".
			AppState.PanelFooter = ArrayUtil.Split(ArrayUtil.Replace(directory.FullName, "\\", "/"), "/")[ArrayUtil.UBound(ArrayUtil.Split(ArrayUtil.Replace(directory.FullName, "\\", "/"), "/"))];
			if (hasFilePatterns)
			{
				string[] patterns = filePatterns.Split(new char[1] { ';' });
				foreach (string pattern in patterns)
				{
					try
					{
						entries.AddRange(directory.GetFiles(pattern));
					}
					catch (Exception)
					{
					}
				}
			}
			// Lets the UI process pending events between directory reads, since the walk is
			// synchronous.
			AppState.MainWindow.ApplicationDoEvents();
			if (hasDirectoryPattern)
			{
				try
				{
					DirectoryInfo[] matching = directory.GetDirectories(directoryPattern);
					foreach (DirectoryInfo matchingDirectory in matching)
					{
						matchedDirectories.Add(matchingDirectory.FullName);
					}
				}
				catch (Exception)
				{
				}
			}
			try
			{
				// Matched directories were recorded by full name beforehand, so this one pass over
				// every subdirectory can both add the matches and recurse into every child,
				// matched or not.
				DirectoryInfo[] subdirectories = directory.GetDirectories();
				foreach (DirectoryInfo subdirectory in subdirectories)
				{
					if (matchedDirectories.Contains(subdirectory.FullName))
					{
						entries.Add(subdirectory);
					}
					if (!recursive)
					{
						continue;
					}
					try
					{
						// The recursive call uses the default recursive=true, so only the child's
						// own "system volume" check can switch recursion off below it.
						entries.AddRange(GetMatchingEntries(subdirectory, directoryPattern, filePatterns));
					}
					catch (Exception)
					{
					}
				}
			}
			catch (Exception)
			{
			}
			result = (FileSystemInfo[])entries.ToArray(typeof(FileSystemInfo));
		}
		return result;
	}

	/// <summary>
	/// Overload that takes a path string; totalSize is passed by reference, so the caller sees the
	/// final running total.
	/// </summary>
	public static FileSystemInfo[] GetEntriesLimited(string path, string directoryPattern, string filePatterns, ref long totalSize)
	{
		return GetEntriesUnderLimit(new DirectoryInfo(path), directoryPattern, filePatterns, ref totalSize);
	}

	/// <summary>
	/// There is no exception handling here, so an unreadable directory throws to the caller, and
	/// filePatterns must be non-null because it is split directly. totalSize is shared by every
	/// recursive call. Once it passes 5,242,880 bytes (5 MiB), later calls return empty and each
	/// level that sees the overflow clears its own list, so the top-level result is empty.
	/// </summary>
	public static FileSystemInfo[] GetEntriesUnderLimit(DirectoryInfo directory, string directoryPattern, string filePatterns, ref long totalSize)
	{
		FileSystemInfo[] result;
		ArrayList entries = new ArrayList();
		if (totalSize > 5242880L)
		{
			result = (FileSystemInfo[])entries.ToArray(typeof(FileSystemInfo));
		}
		else
		{
			ArrayList matchedDirectories = new ArrayList();
			AppState.PanelFooter = ArrayUtil.Split(ArrayUtil.Replace(directory.FullName, "\\", "/"), "/")[ArrayUtil.UBound(ArrayUtil.Split(ArrayUtil.Replace(directory.FullName, "\\", "/"), "/"))];
			string[] patterns = filePatterns.Split(new char[1] { ';' });
			foreach (string pattern in patterns)
			{
				entries.AddRange(directory.GetFiles(pattern));
			}
			// Only the first fileCount entries are this level's own files; entries added after
			// them come from subdirectories, whose recursive calls already counted their sizes.
			int fileCount = entries.Count;
			DirectoryInfo[] matching = directory.GetDirectories(directoryPattern);
			foreach (DirectoryInfo matchingDirectory in matching)
			{
				matchedDirectories.Add(matchingDirectory.FullName);
			}
			DirectoryInfo[] subdirectories = directory.GetDirectories();
			foreach (DirectoryInfo subdirectory in subdirectories)
			{
				if (matchedDirectories.Contains(subdirectory.FullName))
				{
					entries.Add(subdirectory);
				}
				// Children are summed before this level's files. Example: a child holding one
				// 3,000,000-byte file returns it with totalSize at 3,000,000; if this level holds
				// another 3,000,000 bytes, the total reaches 6,000,000 and this level discards
				// everything, including the child's entry.
				entries.AddRange(GetEntriesUnderLimit(subdirectory, directoryPattern, filePatterns, ref totalSize));
			}
			FileSystemInfo[] collected = (FileSystemInfo[])entries.GetRange(0, fileCount).ToArray(typeof(FileSystemInfo));
			foreach (FileSystemInfo entry in collected)
			{
				if (entry is FileInfo)
				{
					totalSize += ((FileInfo)entry).Length;
					if (totalSize > 5242880L)
					{
						// The exact total no longer matters after this point, because the list is
						// cleared below.
						break;
					}
				}
			}
			// Checked even when this level has no files, so an overflow reached inside a child
			// also empties this level.
			if (totalSize > 5242880L)
			{
				entries.Clear();
			}
			result = (FileSystemInfo[])entries.ToArray(typeof(FileSystemInfo));
		}
		return result;
	}

	/// <summary>
	/// Tries names from most to least exact and returns the first hit, or "" on Android or when
	/// nothing matches. Example: for "Foo (USA) [!]" with png, it checks Foo (USA) [!].png, then
	/// Foo.png, then FindFile with "Foo (*.png". The name is then cut at the parenthesis, so the
	/// bracket step no longer applies.
	/// </summary>
	public static string ResolveFilePath(string folder, string name, string extension)
	{
		if (FileLogHelper.GetPlatform() == RuntimePlatform.Android)
		{
			return "";
		}
		if (FileExistsCached(ArrayUtil.Trim(folder) + "\\" + ArrayUtil.Trim(name) + "." + extension))
		{
			return ArrayUtil.Trim(folder) + "\\" + ArrayUtil.Trim(name) + "." + extension;
		}
		// InStr is 1-based, so "> 1" needs at least one character before the parenthesis; a name
		// that starts with "(" is left whole.
		if (ArrayUtil.InStr(name, "(") > 1)
		{
			string withoutParen = ArrayUtil.Trim(ArrayUtil.Mid(name, 1, ArrayUtil.InStr(name, "(") - 1));
			if (FileExistsCached(folder + "\\" + withoutParen + "." + extension))
			{
				return folder + "\\" + withoutParen + "." + extension;
			}
			string parenMatch = FindFile(folder, withoutParen + " (*." + extension);
			if (!string.IsNullOrEmpty(parenMatch))
			{
				return parenMatch;
			}
			// Later steps work on the shortened name.
			name = withoutParen;
		}
		if (ArrayUtil.InStr(name, "[") > 1)
		{
			string withoutBracket = ArrayUtil.Trim(ArrayUtil.Mid(name, 1, ArrayUtil.InStr(name, "[") - 1));
			if (FileExistsCached(folder + "\\" + withoutBracket + "." + extension))
			{
				return folder + "\\" + withoutBracket + "." + extension;
			}
			string bracketMatch = FindFile(folder, withoutBracket + " [*." + extension);
			if (!string.IsNullOrEmpty(bracketMatch))
			{
				return bracketMatch;
			}
			name = withoutBracket;
		}
		// When StripVersion changes the name, the method ends in this branch. It searches for the
		// stripped name plus " v*", then for the unstripped name plus " (*", and returns ""
		// instead of reaching the final step.
		if (Converter.StripVersion(name) != name)
		{
			string versionMatch = FindFile(folder, ArrayUtil.Trim(Converter.StripVersion(name)) + " v*." + extension);
			if (!string.IsNullOrEmpty(versionMatch))
			{
				return versionMatch;
			}
			string versionParenMatch = FindFile(folder, ArrayUtil.Trim(name) + " (*." + extension);
			if (!string.IsNullOrEmpty(versionParenMatch))
			{
				return versionParenMatch;
			}
			return "";
		}
		// Last step for unversioned names: any file named as the trimmed name followed by a
		// parenthesised suffix.
		string trimmedName = ArrayUtil.Trim(name);
		string trimmedMatch = FindFile(folder, trimmedName + " (*." + extension);
		if (!string.IsNullOrEmpty(trimmedMatch))
		{
			return trimmedMatch;
		}
		return "";
	}

	/// <summary>
	/// Follows the same reduction ladder as ResolveFilePath but makes no exact-existence checks;
	/// every step goes through FindFileByName.
	/// </summary>
	public static string ResolvePathCandidate(string folder, string name, string extension)
	{
		if (FileLogHelper.GetPlatform() == RuntimePlatform.Android)
		{
			return "";
		}
		if (ArrayUtil.InStr(name, "(") > 1)
		{
			string withoutParen = ArrayUtil.Trim(ArrayUtil.Mid(name, 1, ArrayUtil.InStr(name, "(") - 1));
			string parenMatch = FindFileByName(folder, withoutParen + " (*." + extension);
			if (!string.IsNullOrEmpty(parenMatch))
			{
				return parenMatch;
			}
			name = withoutParen;
		}
		if (ArrayUtil.InStr(name, "[") > 1)
		{
			string withoutBracket = ArrayUtil.Trim(ArrayUtil.Mid(name, 1, ArrayUtil.InStr(name, "[") - 1));
			string bracketMatch = FindFileByName(folder, withoutBracket + " [*." + extension);
			if (!string.IsNullOrEmpty(bracketMatch))
			{
				return bracketMatch;
			}
			name = withoutBracket;
		}
		if (Converter.StripVersion(name) != name)
		{
			string versionMatch = FindFileByName(folder, ArrayUtil.Trim(Converter.StripVersion(name)) + " v*." + extension);
			if (!string.IsNullOrEmpty(versionMatch))
			{
				return versionMatch;
			}
			string versionParenMatch = FindFileByName(folder, ArrayUtil.Trim(name) + " (*." + extension);
			if (!string.IsNullOrEmpty(versionParenMatch))
			{
				return versionParenMatch;
			}
			return "";
		}
		string trimmedName = ArrayUtil.Trim(name);
		string trimmedMatch = FindFileByName(folder, trimmedName + " (*." + extension);
		if (!string.IsNullOrEmpty(trimmedMatch))
		{
			return trimmedMatch;
		}
		return "";
	}

	/// <summary>
	/// Adds article variants to the ladder and falls back to a built path instead of "". It has no
	/// Android check, unlike ResolveArticlePathChecked.
	/// </summary>
	public static string ResolveArticlePath(string folder, string name, string extension)
	{
		// Colons and hyphens become ? before any pattern is built, so every candidate carries ? in
		// those positions.
		name = ArrayUtil.Replace(name, ":", "?");
		name = ArrayUtil.Replace(name, "-", "?");
		ArrayList candidates = new ArrayList();
		candidates.Add(name);
		// Example: "The Legend" adds "Legend" and "Legend, the", while "Legend, The" takes the
		// else branch and adds "The Legend" and "Legend". The unchanged name is always tried
		// first.
		if (ArrayUtil.InStr(ArrayUtil.LCase(name), "the ") == 1)
		{
			candidates.Add(ArrayUtil.MidFrom(name, 5));
			candidates.Add(ArrayUtil.MidFrom(name, 5) + ", the");
		}
		else if (ArrayUtil.InStr(ArrayUtil.LCase(name), ", the") > 1)
		{
			string withoutArticle = ArrayUtil.Trim(ArrayUtil.Mid(name, 1, ArrayUtil.InStr(ArrayUtil.LCase(name), ", the") - 1));
			candidates.Add("The " + withoutArticle);
			candidates.Add(withoutArticle);
		}
		foreach (string candidate in candidates)
		{
			// Commas become ? too, so the ", the" variant is searched as "Legend? the".
			name = ArrayUtil.Replace(candidate, ",", "?");
			if (ArrayUtil.InStr(name, "(") > 1)
			{
				string withoutParen = ArrayUtil.Trim(ArrayUtil.Mid(name, 1, ArrayUtil.InStr(name, "(") - 1));
				string parenMatch = FindFile(folder, withoutParen + " (*." + extension);
				if (!string.IsNullOrEmpty(parenMatch))
				{
					return parenMatch;
				}
				name = withoutParen;
			}
			if (ArrayUtil.InStr(name, "[") > 1)
			{
				string withoutBracket = ArrayUtil.Trim(ArrayUtil.Mid(name, 1, ArrayUtil.InStr(name, "[") - 1));
				string bracketMatch = FindFile(folder, withoutBracket + " [*." + extension);
				if (!string.IsNullOrEmpty(bracketMatch))
				{
					return bracketMatch;
				}
				name = withoutBracket;
			}
			if (Converter.StripVersion(name) != name)
			{
				string versionMatch = FindFile(folder, ArrayUtil.Trim(Converter.StripVersion(name)) + " v*." + extension);
				if (!string.IsNullOrEmpty(versionMatch))
				{
					return versionMatch;
				}
				string versionParenMatch = FindFile(folder, ArrayUtil.Trim(name) + " (*." + extension);
				if (!string.IsNullOrEmpty(versionParenMatch))
				{
					return versionParenMatch;
				}
				// Unlike ResolveFilePath, a versioned candidate that finds nothing moves on to the
				// next candidate instead of ending the search.
				continue;
			}
			string trimmedName = ArrayUtil.Trim(name);
			string trimmedMatch = FindFile(folder, trimmedName + " (*." + extension);
			if (!string.IsNullOrEmpty(trimmedMatch))
			{
				return trimmedMatch;
			}
		}
		// Reached only when no candidate matched. The path is built from name as the loop last
		// reshaped it, so it can still hold ? characters and need not exist.
		return folder + "\\" + name + "." + extension;
	}

	/// <summary>
	/// Same as ResolveArticlePath, except that it returns "" on Android and searches with
	/// FindFileLarge.
	/// </summary>
	public static string ResolveArticlePathChecked(string folder, string name, string extension)
	{
		if (FileLogHelper.GetPlatform() == RuntimePlatform.Android)
		{
			return "";
		}
		name = ArrayUtil.Replace(name, ":", "?");
		name = ArrayUtil.Replace(name, "-", "?");
		ArrayList candidates = new ArrayList();
		candidates.Add(name);
		if (ArrayUtil.InStr(ArrayUtil.LCase(name), "the ") == 1)
		{
			candidates.Add(ArrayUtil.MidFrom(name, 5));
			candidates.Add(ArrayUtil.MidFrom(name, 5) + ", the");
		}
		else if (ArrayUtil.InStr(ArrayUtil.LCase(name), ", the") > 1)
		{
			string withoutArticle = ArrayUtil.Trim(ArrayUtil.Mid(name, 1, ArrayUtil.InStr(ArrayUtil.LCase(name), ", the") - 1));
			candidates.Add("The " + withoutArticle);
			candidates.Add(withoutArticle);
		}
		foreach (string candidate in candidates)
		{
			name = ArrayUtil.Replace(candidate, ",", "?");
			if (ArrayUtil.InStr(name, "(") > 1)
			{
				string withoutParen = ArrayUtil.Trim(ArrayUtil.Mid(name, 1, ArrayUtil.InStr(name, "(") - 1));
				string parenMatch = FindFileLarge(folder, withoutParen + " (*." + extension);
				if (!string.IsNullOrEmpty(parenMatch))
				{
					return parenMatch;
				}
				name = withoutParen;
			}
			if (ArrayUtil.InStr(name, "[") > 1)
			{
				string withoutBracket = ArrayUtil.Trim(ArrayUtil.Mid(name, 1, ArrayUtil.InStr(name, "[") - 1));
				string bracketMatch = FindFileLarge(folder, withoutBracket + " [*." + extension);
				if (!string.IsNullOrEmpty(bracketMatch))
				{
					return bracketMatch;
				}
				name = withoutBracket;
			}
			if (Converter.StripVersion(name) != name)
			{
				string versionMatch = FindFileLarge(folder, ArrayUtil.Trim(Converter.StripVersion(name)) + " v*." + extension);
				if (!string.IsNullOrEmpty(versionMatch))
				{
					return versionMatch;
				}
				string versionParenMatch = FindFileLarge(folder, ArrayUtil.Trim(name) + " (*." + extension);
				if (!string.IsNullOrEmpty(versionParenMatch))
				{
					return versionParenMatch;
				}
				continue;
			}
			string trimmedName = ArrayUtil.Trim(name);
			string trimmedMatch = FindFileLarge(folder, trimmedName + " (*." + extension);
			if (!string.IsNullOrEmpty(trimmedMatch))
			{
				return trimmedMatch;
			}
		}
		return folder + "\\" + name + "." + extension;
	}

	/// <summary>
	/// The first query for a directory lists it once and stores its lowercased file names; later
	/// queries for any file in it become dictionary lookups. BasePath and LastIndex remember the
	/// last directory found, so repeated queries in one folder skip the binary search. Setting
	/// IsCancelled makes the next call drop the whole cache.
	/// </summary>
	public static bool FileExistsCached(string path)
	{
		path = ArrayUtil.Replace(path, "\\", FileLogHelper.DirectorySeparator);
		string originalPath = path;
		if (IsCancelled)
		{
			DirectoryFileLists.Clear();
			DirectoryFileMaps.Clear();
			BasePath = "";
			LastIndex = -2;
			DirectoryKeys.Clear();
			CachedIndex = -1;
			ShareFilters = new string[0];
			ShareLabels = new string[0];
			ExtensionCodes = new int[0];
			IsCancelled = false;
		}
		// Paths outside 3 to 255 characters, or not rooted as UNC, drive letter or (on Unix-like
		// systems) the listed leading characters, are rejected without touching the disk.
		if (ArrayUtil.Len(path) < 3)
		{
			return false;
		}
		if (ArrayUtil.Len(path) > 255)
		{
			return false;
		}
		if (ArrayUtil.Substr(path, 1, 2) != "\\\\" && ArrayUtil.Substr(path, 2, 1) != ":" && !(Converter.IsUnixLike() & ArrayUtil.Substr(path, 1, 1) == FileLogHelper.DirectorySeparator | Converter.IsUnixLike() & ArrayUtil.Substr(path, 1, 1) == "/" | Converter.IsUnixLike() & ArrayUtil.Substr(ArrayUtil.LCase(path), 1, 1) == "j"))
		{
			return false;
		}
		// A ? rejects the path here, so wildcard names from the resolvers never reach the cache.
		if (path.Contains("|") || path.Contains("?") || ArrayUtil.CountOf(path, ":") > 4 || path.Contains("\""))
		{
			return false;
		}
		// Lowercasing both the query and the stored names makes the lookup case-insensitive.
		path = path.ToLower();
		string[] fileNames;
		string directoryKey;
		try
		{
			directoryKey = ArrayUtil.LCase(Path.GetDirectoryName(path));
		}
		catch (Exception)
		{
			return false;
		}
		int index;
		if (directoryKey == BasePath)
		{
			index = LastIndex;
		}
		else
		{
			// Keys are stored with a trailing "|", which the checks above reject inside paths, so
			// the search appends it too; a negative result means the directory is not cached.
			index = Array.BinarySearch(ShareFilters, directoryKey + "|");
		}
		path = Path.GetFileName(path);
		if (index > -1)
		{
			LastIndex = index;
			BasePath = directoryKey;
			// On a cache hit, names with no dot or a leading dot count as missing. InStr returns 1
			// for a leading dot, so the second test is the one that catches ".hidden".
			if (ArrayUtil.InStr(path, ".") <= 0 || path == "")
			{
				return false;
			}
			if (ArrayUtil.Substr(path, 1, 1) == ".")
			{
				return false;
			}
			// Turns a position in the sorted key array into the insertion position that
			// DirectoryFileMaps uses.
			index = ExtensionCodes[index];
			return ((Dictionary<string, int>)DirectoryFileMaps[index]).TryGetValue(path, out int _);
		}
		BasePath = "";
		LastIndex = -2;
		// Directory keys containing "http" are never listed or cached.
		if (ArrayUtil.InStr(directoryKey, "http") > 0)
		{
			return false;
		}
		string directoryPath = Path.GetDirectoryName(originalPath);
		if (CheckUnreachablePath(ref directoryPath))
		{
			fileNames = FileLogHelper.GetFiles(Path.GetDirectoryName(originalPath), "*.*");
			int upperFile = ArrayUtil.UBound(fileNames);
			for (int i = 0; i <= upperFile; i++)
			{
				fileNames[i] = Path.GetFileName(fileNames[i].ToLower());
			}
			// UBound above 0 means two or more names.
			if (ArrayUtil.UBound(fileNames) > 0)
			{
				Array.Sort(fileNames);
			}
		}
		else
		{
			fileNames = new string[0];
		}
		CachedIndex = -1;
		// Evicts the oldest directory once more than 550 are cached, so the count stays at 551
		// after the add below. The parallel lists and CachedListings all shift down by one so
		// their indices stay aligned.
		if (DirectoryKeys.Count > 550)
		{
			DirectoryFileLists.RemoveAt(0);
			DirectoryKeys.RemoveAt(0);
			DirectoryFileMaps.RemoveAt(0);
			Array.Copy(CachedListings, 1, CachedListings, 0, CachedListings.Length - 1);
			CachedIndex = -1;
			BasePath = "";
		}
		Dictionary<string, int> fileMap = new Dictionary<string, int>();
		foreach (string key in fileNames)
		{
			fileMap[key] = 6;
		}
		DirectoryFileMaps.Add(fileMap);
		DirectoryFileLists.Add(fileNames);
		DirectoryKeys.Add(directoryKey + "|");
		// Every miss rebuilds the lookup arrays: ShareFilters is a sorted copy of the keys for
		// binary search, and each ShareLabels entry holds the key, a NUL and the insertion index.
		// Example: the third directory added gets a label ending in NUL and "002", which int.Parse
		// reads as 2.
		ShareFilters = (string[])DirectoryKeys.ToArray(typeof(string));
		ShareLabels = new string[ArrayUtil.UBound(ShareFilters) + 1];
		int upperKey = ArrayUtil.UBound(ShareFilters);
		for (int j = 0; j <= upperKey; j++)
		{
			ShareLabels[j] = ShareFilters[j] + ArrayUtil.Chr(0) + "00" + j.ToString();
		}
		Array.Sort(ShareFilters);
		Array.Sort(ShareLabels);
		// ExtensionCodes[k] is parsed from the k-th sorted label, and lookups use it as the
		// DirectoryFileMaps index for the k-th sorted key.
		ExtensionCodes = new int[ArrayUtil.UBound(ShareFilters) + 1];
		Array.Resize(ref CachedListings, DirectoryKeys.Count - 1 + 1);
		CachedListings[DirectoryKeys.Count - 1].Names = (string[])DirectoryFileLists[DirectoryKeys.Count - 1];
		int upperLabel = ArrayUtil.UBound(ShareFilters);
		for (int k = 0; k <= upperLabel; k++)
		{
			ExtensionCodes[k] = int.Parse(ArrayUtil.Split(ShareLabels[k], ArrayUtil.Chr(0))[1]);
		}
		// The new map answers this query; the next query for the same directory is served from the
		// cache.
		return fileMap.TryGetValue(path, out int _);
	}

	/// <summary>
	/// Works like FileExistsCached over its own separate cache (FolderList, CredentialList,
	/// SecondaryKeys and related fields) and stores each answer in IsBusy. A call with the same
	/// path as the previous one returns that stored answer without any other check. HasNewServers
	/// does the job that IsCancelled does in FileExistsCached and clears this cache on the next
	/// call.
	/// </summary>
	public static bool FileExistsCheck(string path)
	{
		path = ArrayUtil.Replace(path, "\\", FileLogHelper.DirectorySeparator);
		if (LastFileCheckPath == path)
		{
			return IsBusy;
		}
		LastFileCheckPath = path;
		// Outside WindowsPlayer and WSAPlayerX64, UNC, double-slash and drive-letter paths are
		// rejected, so on those platforms only the Unix-like root forms checked below can pass.
		if (!(FileLogHelper.GetPlatform() == RuntimePlatform.WindowsPlayer) & !(FileLogHelper.GetPlatform() == RuntimePlatform.WSAPlayerX64))
		{
			if (ArrayUtil.Len(path) < 2)
			{
				IsBusy = false;
				return false;
			}
			if (ArrayUtil.Mid(path, 1, 2) == "//" | ArrayUtil.Mid(path, 1, 2) == "\\\\" | ArrayUtil.Mid(path, 2, 1) == ":")
			{
				IsBusy = false;
				return false;
			}
		}
		string originalPath = path;
		if (HasNewServers)
		{
			CurrentServerName = "";
			ScanIndex = -2;
			ConnectionList.Clear();
			FolderList.Clear();
			CredentialList.Clear();
			CachedIndex = -1;
			SecondaryKeys = new string[0];
			SecondarySortedKeys = new string[0];
			SecondaryKeyIndexes = new int[0];
			HasNewServers = false;
		}
		if (ArrayUtil.Len(path) < 3)
		{
			IsBusy = false;
			return false;
		}
		if (ArrayUtil.Len(path) > 255)
		{
			IsBusy = false;
			return false;
		}
		if (ArrayUtil.Substr(path, 1, 2) != "\\\\" && ArrayUtil.Substr(path, 2, 1) != ":" && !(Converter.IsUnixLike() & ArrayUtil.Substr(path, 1, 1) == FileLogHelper.DirectorySeparator | Converter.IsUnixLike() & ArrayUtil.Substr(path, 1, 1) == "/" | Converter.IsUnixLike() & ArrayUtil.Substr(ArrayUtil.LCase(path), 1, 1) == "j"))
		{
			IsBusy = false;
			return false;
		}
		// Unlike FileExistsCached, * is also rejected, and http: or https: paths are refused
		// before any directory lookup.
		if (path.Contains("|") || path.Contains("*") || path.Contains("?") || ArrayUtil.CountOf(path, ":") > 4 || path.Contains("\""))
		{
			IsBusy = false;
			return false;
		}
		path = path.ToLower();
		if (ArrayUtil.LCase(path).Contains("http:"))
		{
			IsBusy = false;
			return false;
		}
		if (ArrayUtil.LCase(path).Contains("https:"))
		{
			IsBusy = false;
			return false;
		}
		string[] fileNames;
		string directoryKey;
		try
		{
			directoryKey = ArrayUtil.LCase(Path.GetDirectoryName(path));
		}
		catch (Exception)
		{
			IsBusy = false;
			IsBusy = false;
			return false;
		}
		int index;
		if (directoryKey == CurrentServerName)
		{
			index = ScanIndex;
		}
		else
		{
			index = Array.BinarySearch(SecondaryKeys, directoryKey + "|");
		}
		path = Path.GetFileName(path);
		// Here the dot checks run before the cache lookup, so they apply to both hits and misses.
		if (ArrayUtil.InStr(path, ".") <= 0 || path == "")
		{
			IsBusy = false;
			return false;
		}
		if (ArrayUtil.Substr(path, 1, 1) == ".")
		{
			IsBusy = false;
			return false;
		}
		if (index > -1)
		{
			ScanIndex = index;
			CurrentServerName = directoryKey;
			// SecondaryKeyIndexes maps the sorted key position to the insertion position in
			// CredentialList.
			index = SecondaryKeyIndexes[index];
			bool found = ((Dictionary<string, int>)CredentialList[index]).TryGetValue(path, out int _);
			IsBusy = found;
			return found;
		}
		CurrentServerName = "";
		ScanIndex = -2;
		string directoryPath = Path.GetDirectoryName(originalPath);
		if (CheckUnreachablePath(ref directoryPath))
		{
			fileNames = FileLogHelper.GetFiles(Path.GetDirectoryName(originalPath), "*.*");
			int upperFile = ArrayUtil.UBound(fileNames);
			for (int i = 0; i <= upperFile; i++)
			{
				fileNames[i] = Path.GetFileName(fileNames[i].ToLower());
			}
			if (ArrayUtil.UBound(fileNames) > 0)
			{
				Array.Sort(fileNames);
			}
		}
		else
		{
			fileNames = new string[0];
		}
		CachedIndex = -1;
		// Evicts the oldest directory once more than 850 are cached; the three lists and
		// SecondaryListings shift together.
		if (FolderList.Count > 850)
		{
			CredentialList.RemoveAt(0);
			ConnectionList.RemoveAt(0);
			FolderList.RemoveAt(0);
			Array.Copy(SecondaryListings, 1, SecondaryListings, 0, SecondaryListings.Length - 1);
			CurrentServerName = "";
			CachedIndex = -1;
		}
		Dictionary<string, int> fileMap = new Dictionary<string, int>();
		foreach (string key in fileNames)
		{
			fileMap[key] = 6;
		}
		CredentialList.Add(fileMap);
		ConnectionList.Add(fileNames);
		FolderList.Add(directoryKey + "|");
		// Rebuilt the same way as ShareFilters and ShareLabels: sorted keys for the search, and
		// sorted key-NUL-index labels from which SecondaryKeyIndexes is parsed.
		SecondaryKeys = (string[])FolderList.ToArray(typeof(string));
		SecondarySortedKeys = new string[ArrayUtil.UBound(SecondaryKeys) + 1];
		int upperKey = ArrayUtil.UBound(SecondaryKeys);
		for (int j = 0; j <= upperKey; j++)
		{
			SecondarySortedKeys[j] = SecondaryKeys[j] + ArrayUtil.Chr(0) + "00" + j.ToString();
		}
		Array.Sort(SecondaryKeys);
		Array.Sort(SecondarySortedKeys);
		SecondaryKeyIndexes = new int[ArrayUtil.UBound(SecondaryKeys) + 1];
		Array.Resize(ref SecondaryListings, FolderList.Count - 1 + 1);
		SecondaryListings[FolderList.Count - 1].Names = (string[])ConnectionList[FolderList.Count - 1];
		int upperLabel = ArrayUtil.UBound(SecondaryKeys);
		for (int k = 0; k <= upperLabel; k++)
		{
			SecondaryKeyIndexes[k] = int.Parse(ArrayUtil.Split(SecondarySortedKeys[k], ArrayUtil.Chr(0))[1]);
		}
		// IsBusy keeps this result for the same-path shortcut at the top of the method.
		bool exists = fileMap.TryGetValue(path, out int _);
		IsBusy = exists;
		return exists;
	}
}

using System;
using System.IO;

/// <summary>
/// Matches a game to the download service's file list, and remembers the games it has none for: a ".notf" file in
/// the media folder's "NOT FOUND" folder, so later scans skip them.
/// </summary>
internal sealed class MediaFetcher
{
	public MediaFetcher(bool option)
	{
	}

	public bool IsMarkedNotFound(string notFoundFile) => File.Exists(notFoundFile);

	/// <summary>The entry of files whose name, less its extension, is name (any case); "" when there is none.</summary>
	public string FindMatch(string[] files, string name, string platform, string mediaType)
	{
		foreach (string file in files)
		{
			if (string.Equals(Path.GetFileNameWithoutExtension(file), name, StringComparison.OrdinalIgnoreCase))
				return file;
		}
		return "";
	}

	public void MarkNotFound(string folder, string name)
	{
		string notFoundFolder = Path.Combine(folder, "NOT FOUND");
		Directory.CreateDirectory(notFoundFolder);
		File.WriteAllText(Path.Combine(notFoundFolder, name + ".notf"), "");
	}
}

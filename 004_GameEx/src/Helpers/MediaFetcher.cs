using System;
using System.IO;

/// <summary>
/// The download service's matching of a game to the media service's file list, and its "NOT FOUND" markers: an
/// empty NAME.notf in the media folder's NOT FOUND folder keeps a game that has no file from being asked again.
/// </summary>
internal sealed class MediaFetcher
{
	/// <summary>The one caller passes false; nothing shows what true would change.</summary>
	public MediaFetcher(bool flag)
	{
	}

	/// <summary>The service's file whose name, without folder and extension, is the game's name (case ignored); "" for none.</summary>
	public string FindMatch(string[] files, string name, string platform, string mediaType)
	{
		foreach (string file in files)
		{
			string path = file.Replace('\\', '/');
			if (string.Equals(Path.GetFileNameWithoutExtension(path.Substring(path.LastIndexOf('/') + 1)), name, StringComparison.OrdinalIgnoreCase))
				return file;
		}
		return "";
	}

	public bool IsMarkedNotFound(string markerPath) => File.Exists(markerPath);

	/// <summary>Writes folder\NOT FOUND\name.notf.</summary>
	public void MarkNotFound(string folder, string name)
	{
		try
		{
			string notFound = Path.Combine(folder, "NOT FOUND");
			Directory.CreateDirectory(notFound);
			File.WriteAllText(Path.Combine(notFound, name + ".notf"), "");
		}
		catch (Exception)
		{
		}
	}
}

using System.IO;

// The artwork scan's helpers (RunArtworkScan): status, the download queue and the NOT FOUND markers.
public partial class MainForm
{
    /// <summary>The scan's status line: LOG\LogArtWorkDownload.txt, and the panel's subtitle unless skipSubtitle.</summary>
    private void ShowStatus(object message, bool skipSubtitle) => FileLogHelper.WriteArtWorkLog(ObjectText.a(message), skipSubtitle);

    /// <summary>Whether the file is there (a NOT FOUND marker, a parent's art), whatever the case of its name.</summary>
    private bool CachedFileExists(string path) => Logger.dho(path);

    /// <summary>A "url|||path" entry for the download queue's thread (RunDownloadQueue).</summary>
    private void QueueDownload(string entry)
    {
        lock (downloadQueue)
        {
            downloadQueue.Add(entry);
        }
    }

    /// <summary>Marks a game the service has no art of: the empty file &lt;path&gt;.ntf (its NOT FOUND folder made where missing).</summary>
    private void WriteNotFoundMarker(string path)
    {
        path = StringUtil.@as(path + ".ntf", @"\", Logger.cba);
        Directory.CreateDirectory(Path.GetDirectoryName(path));
        File.WriteAllText(path, "");
    }

    /// <summary>One more game the scan asks the service for. Nothing in the code at hand reads a count of them (no
    /// twin, no field), so it changes nothing.</summary>
    private void StepProgress(int count)
    {
    }
}

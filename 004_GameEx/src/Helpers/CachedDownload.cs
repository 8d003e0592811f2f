/// <summary>
/// MainForm's name for the port's SafeFileInfo (src/GameEx/SafeFileInfo.cs): a file's length (a), last write
/// time (dhj) and existence (dhk), read as neutral values when the file can't be had.
/// </summary>
internal sealed class CachedDownload : GameEx.SafeFileInfo
{
    public CachedDownload(string fileName) : base(fileName)
    {
    }

    public long a() => Length;
    public System.DateTime dhj() => LastWriteTime;
    public bool dhk() => Exists;
}

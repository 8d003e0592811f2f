using System;
using System.IO;

/// <summary>
/// A data file the code checks before it reads it (an emulator's .db3/.mdb or XML list, a download or
/// search cache, zinclist.dat): whether it exists, its size and when it was last written.
/// </summary>
internal sealed partial class EmulatorDatabase
{
    private readonly FileInfo file;

    public EmulatorDatabase(string path)
    {
        file = new FileInfo(path.Replace('\\', Path.DirectorySeparatorChar));
    }

    public bool dhi() { file.Refresh(); return file.Exists; }

    public bool Exists() => dhi();

    public long a() { file.Refresh(); return file.Length; }

    public DateTime dhh() { file.Refresh(); return file.LastWriteTime; }

    public DateTime ReadModified() => dhh();
}

/*
 * Reads a shell link file whole in the constructor and keeps its target, working folder and
 * arguments, each "" when absent. The header's flags at 0x14 say which blocks follow. pos starts
 * past the header, whose size is the file's first four bytes, and steps over each block in file
 * order. The target is the link info's local path plus its suffix, or else the relative path
 * string resolved against the link's own folder.
 */
using System;
using System.IO;
using System.Text;

/// <summary>
/// A Windows shortcut (.lnk) that a launch runs through its batch file: d() the target, c() the working folder,
/// a() the arguments. Read from the file's shell-link layout, so it works without the Windows shell.
/// </summary>
internal sealed class ShortcutFile : IDisposable
{
    private readonly string target = "", workingFolder = "", arguments = "";

    public ShortcutFile(string path)
    {
        byte[] data = File.ReadAllBytes(path);
        uint flags = BitConverter.ToUInt32(data, 0x14);
        bool unicode = (flags & 0x80) != 0;
        int pos = BitConverter.ToInt32(data, 0);
        // Flag 0x1 marks an item id list, which is skipped by its two-byte size; its contents are
        // not read.
        if ((flags & 0x1) != 0)
            pos += 2 + BitConverter.ToUInt16(data, pos);
        if ((flags & 0x2) != 0)
        {
            int infoSize = BitConverter.ToInt32(data, pos);
            int headerSize = BitConverter.ToInt32(data, pos + 4);
            if ((BitConverter.ToInt32(data, pos + 8) & 0x1) != 0)
            {
                // A link info header of 0x24 bytes or more carries Unicode path offsets at 28 and
                // 32; a shorter one has only the ANSI offsets at 16 and 24. ShortcutBuilder writes
                // a 0x1C header, so its paths are read as ANSI, with the base path at offset 0x2D.
                bool wide = headerSize >= 0x24;
                string basePath = wide ? ReadZeroEnded(data, pos + BitConverter.ToInt32(data, pos + 28), true)
                                       : ReadZeroEnded(data, pos + BitConverter.ToInt32(data, pos + 16), false);
                string suffix = wide && BitConverter.ToInt32(data, pos + 32) > 0
                    ? ReadZeroEnded(data, pos + BitConverter.ToInt32(data, pos + 32), true)
                    : ReadZeroEnded(data, pos + BitConverter.ToInt32(data, pos + 24), false);
                target = basePath + suffix;
            }
            pos += infoSize;
        }
        string relativePath = "";
        // The strings follow in this order, each present when its flag is set: name, relative path,
        // working folder, arguments.
        foreach (uint flag in new uint[] { 0x4, 0x8, 0x10, 0x20 })
        {
            if ((flags & flag) == 0)
                continue;
            int count = BitConverter.ToUInt16(data, pos);
            pos += 2;
            // count is in characters, so Unicode text takes count * 2 bytes.
            string text = unicode ? Encoding.Unicode.GetString(data, pos, count * 2) : Encoding.Default.GetString(data, pos, count);
            pos += unicode ? count * 2 : count;
            if (flag == 0x8) relativePath = text;
            else if (flag == 0x10) workingFolder = text;
            else if (flag == 0x20) arguments = text;
        }
        if (target.Length == 0 && relativePath.Length > 0)
            target = Path.GetFullPath(Path.Combine(Path.GetDirectoryName(Path.GetFullPath(path)), relativePath));
    }

    private static string ReadZeroEnded(byte[] data, int start, bool wide)
    {
        int end = start;
        if (wide)
        {
            while (end + 1 < data.Length && (data[end] != 0 || data[end + 1] != 0)) end += 2;
            return Encoding.Unicode.GetString(data, start, end - start);
        }
        while (end < data.Length && data[end] != 0) end++;
        return Encoding.Default.GetString(data, start, end - start);
    }

    public string a() => arguments;
    public string c() => workingFolder;
    public string d() => target;

    public void Dispose()
    {
    }
}

// Stand-in for the user32 system-cursor calls: SetSystemCursor, and the copy of a cursor's image that
// Cursor.CopyHandle makes (a Windows HCURSOR; under Mono it is an X cursor that Icon.FromHandle can't
// take). Off Windows there are no system cursors to replace: SetSystemCursor records, per cursor id,
// a copy of the image it was given (the system owns what it is given), and CopyCursor draws the
// cursor into an icon handle.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Windows.Forms;

public static class User32
{
    /// <summary>The image each system cursor id was last set to.</summary>
    public static readonly Dictionary<int, Bitmap> SystemCursors = new Dictionary<int, Bitmap>();

    private static bool OnWindows => Environment.OSVersion.Platform == PlatformID.Win32NT;

    [DllImport("user32.dll", EntryPoint = "SetSystemCursor", SetLastError = true)]
    private static extern bool NativeSetSystemCursor(IntPtr hCursor, int id);

    public static bool SetSystemCursor(IntPtr hCursor, int id)
    {
        if (OnWindows)
            return NativeSetSystemCursor(hCursor, id);
        lock (SystemCursors) SystemCursors[id] = Icon.FromHandle(hCursor).ToBitmap();
        return true;
    }

    public static IntPtr CopyCursor(Cursor cursor)
    {
        if (OnWindows)
            return cursor.CopyHandle();
        var image = new Bitmap(32, 32);
        using (var g = Graphics.FromImage(image))
            cursor.Draw(g, new Rectangle(0, 0, 32, 32));
        return image.GetHicon();
    }
}

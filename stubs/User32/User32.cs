// Stand-in for the user32 system-cursor calls: SetSystemCursor, and the copy of a cursor's image that
// Cursor.CopyHandle makes (a Windows HCURSOR; under Mono it is an X cursor that Icon.FromHandle can't
// take). Off Windows there are no system cursors to replace: SetSystemCursor records, per cursor id,
// the handle it was given, and CopyCursor draws the cursor into an icon handle.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Windows.Forms;

public static class User32
{
    /// <summary>The handle each system cursor id was last set to.</summary>
    public static readonly Dictionary<int, IntPtr> SystemCursors = new Dictionary<int, IntPtr>();

    private static bool OnWindows => Environment.OSVersion.Platform == PlatformID.Win32NT;

    [DllImport("user32.dll", EntryPoint = "SetSystemCursor", SetLastError = true)]
    private static extern bool NativeSetSystemCursor(IntPtr hCursor, int id);

    public static bool SetSystemCursor(IntPtr hCursor, int id)
    {
        lock (SystemCursors) SystemCursors[id] = hCursor;
        return OnWindows ? NativeSetSystemCursor(hCursor, id) : true;
    }

    public static IntPtr CopyCursor(Cursor cursor)
    {
        if (OnWindows)
            return cursor.CopyHandle();
        using (var image = new Bitmap(32, 32))
        {
            using (var g = Graphics.FromImage(image))
                cursor.Draw(g, new Rectangle(0, 0, 32, 32));
            return image.GetHicon();
        }
    }
}

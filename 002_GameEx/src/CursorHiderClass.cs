/*
 * Swaps the system-wide cursors for a transparent image and later puts them back. Construction
 * takes a snapshot of fourteen standard cursors into SavedCursors, and each entry carries its
 * numeric system cursor id. HideCursors points every saved id at the transparent resource.
 * ShowCursors writes the saved copies back and then takes a fresh snapshot. Both need the snapshot
 * to exist, and the constructor makes sure of that before it returns.
 */
using System;
using System.Runtime.InteropServices;
using HideCursor;
using System.Windows.Forms;
using System.Drawing;

public class CursorHiderClass
{
    /// <summary>
    /// Forwards to the User32 helper; the id is one of the IDC_ values below, recovered from
    /// IconType.Name.
    /// </summary>
    private static bool SetSystemCursor(IntPtr hCursor, int id) => User32.SetSystemCursor(hCursor, id);
    [DllImport(@"user32.dll", EntryPoint = "LoadCursorFromFileA", ExactSpelling = true, CharSet = CharSet.Ansi, SetLastError = true)]
    private static extern IntPtr LoadCursorFromFile([MarshalAs(UnmanagedType.VBByRefStr)] ref string lpFileName);

    /// <summary>
    /// Numeric ids of the standard system cursors; SaveCurrentCursors turns each into a decimal
    /// string on one IconType, and SetCur converts it back to an int.
    /// </summary>
    private const uint IDC_APPSTARTING = 32650;
    private const uint IDC_ARROW = 32512;
    private const uint IDC_HAND = 32649;
    private const uint IDC_CROSS = 32515;
    private const uint IDC_HELP = 32651;
    private const uint IDC_IBEAM = 32513;
    private const uint IDC_NO = 32648;
    private const uint IDC_SIZEALL = 32646;
    private const uint IDC_SIZENESW = 32643;
    private const uint IDC_SIZENS = 32645;
    private const uint IDC_SIZENWSE = 32642;
    private const uint IDC_SIZEWE = 32644;
    private const uint IDC_UP = 32516;
    private const uint IDC_WAIT = 32514;

    /// <summary>
    /// Holds one IconType per standard cursor; every SaveCurrentCursors call replaces it with a new
    /// collection instead of clearing it.
    /// </summary>
    private Microsoft.VisualBasic.Collection SavedCursors;
    private Microsoft.VisualBasic.Collection TransparentCursors;

    private LogClass Logger;

    public CursorHiderClass()
    {
        SavedCursors = new Microsoft.VisualBasic.Collection();
        TransparentCursors = new Microsoft.VisualBasic.Collection();

        // Logging is switched off right after creation, so every Log call in this class returns
        // without writing.
        Logger = new LogClass("HideCursor.log");
        Logger.EnableLogging = false;

        // Taking the snapshot here means HideCursors has entries to iterate even when it is the
        // first call made.
        SaveCurrentCursors();
    }

    /// <summary>
    /// Pairs a system cursor id, stored as its decimal string, with a copied image of that cursor.
    /// SetCur() reapplies the saved image, and SetCur(Icon) applies a different image to the same
    /// id.
    /// </summary>
    private class IconType
    {
        public Object Name;
        public Icon oldIcon;

        private LogClass Logger;

        public IconType(string cName, Icon cIcon)
        {
            Logger = new LogClass("HideCursor.log");

            Name = cName;
            oldIcon = cIcon;
        }

        public void SetCur()
        {
            // A Name such as "32512" is converted back to 32512 before it is handed to
            // SetSystemCursor.
            SetSystemCursor(oldIcon.Handle, Microsoft.VisualBasic.CompilerServices.Conversions.ToInteger(Name));
        }

        public void SetCur(Icon newIcon)
        {
            SetSystemCursor(newIcon.Handle, Microsoft.VisualBasic.CompilerServices.Conversions.ToInteger(Name));
        }
    }

    public void HideCursors()
    {
        Logger.Log("Hiding cursors");

        // The snapshot is iterated only for its ids; every one of the fourteen receives the same
        // transparent image.
        foreach (IconType cur in SavedCursors)
        {
            cur.SetCur(HideCursor.My.Resources.Resources.transparent);
        }

        Logger.Log("Cursors hidden");
    }

    public void ShowCursors()
    {
        Logger.Log("Showing cursors");

        foreach (IconType cur in SavedCursors)
        {
            cur.SetCur();
        }

        // Taking a new snapshot after restoring means the next hide/show cycle restores the
        // cursors as they look now.
        SaveCurrentCursors();

        Logger.Log("Cursors shown");
    }

    public void SaveCurrentCursors()
    {
        Logger.Log("Saving cursors");

        // A new collection replaces the old one, so repeated calls never pile up duplicate
        // entries.
        SavedCursors = new Microsoft.VisualBasic.Collection();

        // Each line copies a WinForms standard cursor, wraps the copy in an Icon and tags it with
        // the matching IDC_ id; the order only sets the iteration order.
        SavedCursors.Add(new IconType(IDC_APPSTARTING.ToString(), Icon.FromHandle(User32.CopyCursor(Cursors.AppStarting))));
        SavedCursors.Add(new IconType(IDC_ARROW.ToString(), Icon.FromHandle(User32.CopyCursor(Cursors.Arrow))));
        SavedCursors.Add(new IconType(IDC_HAND.ToString(), Icon.FromHandle(User32.CopyCursor(Cursors.Hand))));
        SavedCursors.Add(new IconType(IDC_CROSS.ToString(), Icon.FromHandle(User32.CopyCursor(Cursors.Cross))));
        SavedCursors.Add(new IconType(IDC_HELP.ToString(), Icon.FromHandle(User32.CopyCursor(Cursors.Help))));
        SavedCursors.Add(new IconType(IDC_IBEAM.ToString(), Icon.FromHandle(User32.CopyCursor(Cursors.IBeam))));
        SavedCursors.Add(new IconType(IDC_NO.ToString(), Icon.FromHandle(User32.CopyCursor(Cursors.No))));
        SavedCursors.Add(new IconType(IDC_SIZEALL.ToString(), Icon.FromHandle(User32.CopyCursor(Cursors.SizeAll))));
        SavedCursors.Add(new IconType(IDC_SIZENESW.ToString(), Icon.FromHandle(User32.CopyCursor(Cursors.SizeNESW))));
        SavedCursors.Add(new IconType(IDC_SIZENS.ToString(), Icon.FromHandle(User32.CopyCursor(Cursors.SizeNS))));
        SavedCursors.Add(new IconType(IDC_SIZENWSE.ToString(), Icon.FromHandle(User32.CopyCursor(Cursors.SizeNWSE))));
        SavedCursors.Add(new IconType(IDC_SIZEWE.ToString(), Icon.FromHandle(User32.CopyCursor(Cursors.SizeWE))));
        SavedCursors.Add(new IconType(IDC_UP.ToString(), Icon.FromHandle(User32.CopyCursor(Cursors.UpArrow))));
        SavedCursors.Add(new IconType(IDC_WAIT.ToString(), Icon.FromHandle(User32.CopyCursor(Cursors.WaitCursor))));
    }
}

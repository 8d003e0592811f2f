/// <summary>The window's hold over the desktop: the settings c() reads for the display.</summary>
internal sealed partial class DisplayState
{
    // c: HideShowTaskBar, the taskbar is hidden while the window has the focus; d: HIDEDESKTOP, RunLoop keeps the
    // desktop hidden (mv); e: the frames the return from a game waits (58).
    public static bool c, d;
    public static int e;
}

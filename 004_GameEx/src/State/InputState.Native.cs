using System;
using System.Runtime.InteropServices;
using System.Text;

/// <summary>
/// The window calls BoolParser makes through InputState (which window has the focus, bringing one to the
/// front, listing the top-level windows' titles): the Win32 functions their call shapes name. Off Windows
/// there is no user32; the callers that run there catch the failure.
/// </summary>
internal partial class InputState
{
    public delegate bool WindowEnumProc(int handle, int parameter);

    [DllImport("user32.dll", EntryPoint = "GetForegroundWindow")]
    public static extern IntPtr ar();

    [DllImport("user32.dll", EntryPoint = "GetWindowThreadProcessId")]
    public static extern uint ap(IntPtr window, IntPtr processId);

    [DllImport("kernel32.dll", EntryPoint = "GetCurrentThreadId")]
    public static extern uint aq();

    [DllImport("user32.dll", EntryPoint = "AttachThreadInput")]
    public static extern bool @as(uint attach, uint attachTo, bool doAttach);

    [DllImport("user32.dll", EntryPoint = "SetForegroundWindow")]
    public static extern bool at(IntPtr window);

    [DllImport("user32.dll", EntryPoint = "ShowWindow")]
    public static extern bool cd(IntPtr window, int command);

    [DllImport("user32.dll", EntryPoint = "EnumWindows")]
    public static extern bool af(WindowEnumProc callback, int parameter);

    [DllImport("user32.dll", EntryPoint = "GetWindowText", CharSet = CharSet.Auto)]
    public static extern int by(IntPtr window, StringBuilder text, int maxLength);

    [DllImport("user32.dll", EntryPoint = "GetSystemMetrics")]
    static extern int GetSystemMetrics(int index);

    /// <summary>A system metric (86: tablet PC, 4096: remote session); off Windows the remote-session flag
    /// comes from WinForms and the others read 0.</summary>
    public static int bi(int index)
    {
        if (index == 4096)
            return System.Windows.Forms.SystemInformation.TerminalServerSession ? 1 : 0;
        return Environment.OSVersion.Platform == PlatformID.Win32NT ? GetSystemMetrics(index) : 0;
    }

    public static int IsFlagSet(int index) => bi(index);

    [DllImport("dwmapi.dll", EntryPoint = "DwmIsCompositionEnabled")]
    public static extern int t(ref int enabled);

    [DllImport("user32.dll", EntryPoint = "RegisterWindowMessage", CharSet = CharSet.Auto)]
    static extern int RegisterWindowMessage(string name);

    /// <summary>The id of a registered window message (QueryCancelAutoPlay, Windows Explorer's AutoPlay); off
    /// Windows there is no such message and it reads 0.</summary>
    public static int bg(ref string name) => Environment.OSVersion.Platform == PlatformID.Win32NT ? RegisterWindowMessage(name) : 0;
}

using System;
using System.Diagnostics;
using System.Windows.Forms;

/// <summary>
/// The start menu's power commands: -|-Suspend-|- and -|-Hibernate-|- set AppState.gz to 1 or 11, and the main loop
/// (MainForm.RunLoop) then puts the machine to sleep through a, with the state LaunchTarget names.
/// </summary>
internal sealed class ExternalLauncher
{
    /// <summary>Puts the machine into the power state; false when the system refuses.</summary>
    public static bool a(PowerState state, bool force)
    {
        if (Environment.OSVersion.Platform != PlatformID.Win32NT)
        {
            return Record("Power: " + state);
        }
        return Application.SetSuspendState(state, force, false);
    }

    /// <summary>The power entry chosen before the program closed (1 Turn Off, 2 Log Off, 3 Restart): Windows' shutdown
    /// command. Off Windows nothing is switched off: the call is recorded in the log (the stand-in).</summary>
    public static bool b(int action)
    {
        string option = action == 2 ? "/l" : action == 3 ? "/r /t 0" : "/s /t 0";
        if (Environment.OSVersion.Platform != PlatformID.Win32NT)
        {
            return Record("Power: shutdown " + option);
        }
        Process.Start(new ProcessStartInfo("shutdown.exe", option) { UseShellExecute = false, CreateNoWindow = true });
        return true;
    }

    static bool Record(string call)
    {
        FileHelper.h(call + " (recorded, nothing switched off)");
        return false;
    }
}

/// <summary>The power states of the start menu's commands: e Suspend, f Hibernate.</summary>
internal static class LaunchTarget
{
    public const PowerState e = PowerState.Suspend;
    public const PowerState f = PowerState.Hibernate;
}

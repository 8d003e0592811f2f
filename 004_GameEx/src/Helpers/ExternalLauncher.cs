using System.Windows.Forms;

/// <summary>
/// The start menu's power commands: -|-Suspend-|- and -|-Hibernate-|- set AppState.gz to 1 or 11, and the main loop
/// (MainForm.RunLoop) then puts the machine to sleep through a, with the state LaunchTarget names.
/// </summary>
internal sealed class ExternalLauncher
{
    /// <summary>Puts the machine into the power state; false when the system refuses.</summary>
    public static bool a(PowerState state, bool force) => Application.SetSuspendState(state, force, false);
}

/// <summary>The power states of the start menu's commands: e Suspend, f Hibernate.</summary>
internal static class LaunchTarget
{
    public const PowerState e = PowerState.Suspend;
    public const PowerState f = PowerState.Hibernate;
}

/// <summary>
/// The control-panel (cp) view: d = enabled ([cpenabled]), e = the controls.ini path ([cppath]), also the "cp"
/// artwork folder; c = the panel is showing; a = its input is held. ExitRequested and IsMame are the readable
/// files' flags for leaving the panel and for a MAME game's panel.
/// </summary>
internal static class ControlsState
{
    public static bool a;
    public static bool c;
    public static bool d;
    public static string e;
    public static bool ExitRequested;
    public static bool IsMame;
}

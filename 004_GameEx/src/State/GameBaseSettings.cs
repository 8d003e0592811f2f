/// <summary>The [gamebase] settings: a = enabled, c = the Gamebase folder (a launch's batch file changes into it).</summary>
internal static class GameBaseSettings
{
    public static bool a;
    public static string c;
}

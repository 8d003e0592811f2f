/// <summary>The played-game publishing: Enabled, and the player, game and play time the publishing thread sends.</summary>
internal static class PublishSettings
{
    public static bool Enabled;
    public static string Player;
    public static string Game;
    public static double PlayTime;
}

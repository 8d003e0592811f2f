/// <summary>Build B's name of NavigationHistory (the same sound handles i and h, and l, n, v); bzu is B's bzt.</summary>
internal sealed partial class ViewRefresher : NavigationHistory
{
    public static bool bzu { get => bzt; set => bzt = value; }
}

/// <summary>The choice list (B build): i = its entries (n = to be refreshed), s = a command word queued for the
/// loop (handed to ChatState.bf), t = the list is to be rebuilt.</summary>
internal static class ChoiceList
{
    public static Entry[] i;
    public static string s = "";
    public static bool t;

    public struct Entry
    {
        public bool n;
    }
}

/// <summary>
/// Starting a new list. The menu builders fill GameList.i from index 1 without resizing it (BuildMenu,
/// MainForm.LaserdiscMenu.cs), the list loaders grow it themselves with ArrayHelper.a, so a cleared list has room.
/// </summary>
internal sealed partial class GameList
{
    public const int ClearedLength = 1000;

    public static void a()
    {
        i = new GameEntry[ClearedLength + 1];
    }

    public static void Clear() => a();

    public static void Reset() => a();
}

internal sealed partial class AddinRegistry
{
    /// <summary>The add-ins loaded (none: 004 holds no add-in loader), their names (agr) and kinds (agq).</summary>
    public static object[] ago = new object[0];
    public static string[] agr = new string[0];
    public static int[] agq = new int[0];
    public static HInfo h = new HInfo();
    public static int m;
    public static object[] ags = new object[0];
    /// <summary>An add-in's list page: a its item count, b its items (picked by row - 1), d its stations.</summary>
    /// <summary>The name of add-in <paramref name="index"/>, the caption of its view.</summary>
    public static string b(int index) => agr[index];
    /// <summary>The menu title of add-in <paramref name="index"/>: the entry the add-in gets on the menus of
    /// GameEx.decompiled.cs (its name, as for b).</summary>
    public static string a(int index) => b(index);
    public class HInfo
    {
        public int a;
        public DItem[] d;
        public AddInLink[] b;
    }
    public struct DItem
    {
        public string b;
    }

    // The add-in calls of the add-in pages (MainForm.LoadScreen.cs, views 4000-4002). No add-in is ever loaded (004 holds no
    // add-in loader, ago stays empty), so the add-in at an index is never there and each call answers "nothing":
    // not opened, no items, no stream, no files.

    /// <summary>Opens item path of type itemType on add-in index; false when the add-in can't (then the page stays).</summary>
    public static bool des(int index, string path, global::GameEx.AddInListItemType itemType)
    {
        return Has(index);
    }

    /// <summary>The list the add-in shows for path; kept in h, where the page reads the picked item back.</summary>
    public static HInfo det(int index, string path, global::GameEx.AddInListItemType itemType)
    {
        h = new HInfo { b = new AddInLink[0] };
        return h;
    }

    /// <summary>Closes the item that des opened.</summary>
    public static void c(int index, string path, global::GameEx.AddInListItemType itemType)
    {
    }

    /// <summary>Fetches a video stream item into the stream cache; true when the file is there to play.</summary>
    public static bool d(int index, string path, global::GameEx.AddInListItemType itemType)
    {
        return false;
    }

    /// <summary>Runs a Launch item while the front-end waits.</summary>
    public static void b(int index, string path, global::GameEx.AddInListItemType itemType)
    {
    }

    /// <summary>The files of a playlist item.</summary>
    public static AddInFileSet a(int index, string path, global::GameEx.AddInListItemType itemType)
    {
        return new AddInFileSet { b = new string[0] };
    }

    private static bool Has(int index)
    {
        return index >= 0 && index < ago.Length && ago[index] != null;
    }
}


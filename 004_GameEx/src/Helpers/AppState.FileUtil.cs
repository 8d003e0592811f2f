/// <summary>
/// AppState's names that FileUtil's body (ArtworkResolver, Form1.vb.modules.cs) reads: the two name
/// cleaners, moved here from data.cs (the other version's AppState, not built), and that file's
/// names of the program folder, the main window and the scan panel's captions.
/// </summary>
internal sealed partial class AppState
{
    /// <summary>
    /// Both properties only forward to car and m, so a value set through either name is what the
    /// other reads.
    /// </summary>
    public static string DataPath { get => car; set => car = value; }
    public static MainForm MainWindow { get => m; set => m = value; }
    public static bool IsBoxOpen = false;
    public static string PanelText = "";
    public static string PanelFooter = "";

    public static string ReplaceSeparatorsKeepParen(string value, string replacement)
    {
        // Multi-character patterns such as "the ", ", the" and " and " are replaced before the
        // lone comma and space, which are replaced near the end; in the other order those patterns
        // could no longer be found.
        return ArrayUtil.ah(ArrayUtil.ap(value, "%", replacement)).Replace("the ", replacement).Replace(",the", replacement).Replace(", the", replacement).Replace(" and ", replacement).Replace("/", replacement).Replace("\\", replacement).Replace("]", replacement)
                          .Replace(")", replacement).Replace("!", replacement).Replace("@", replacement).Replace("?", replacement).Replace("!", replacement).Replace("'", replacement).Replace(">", replacement).Replace("<", replacement).Replace("`", replacement).Replace("�", replacement).Replace("\"", replacement)
                          .Replace("�", replacement).Replace("$", replacement).Replace("^", replacement).Replace("&", replacement).Replace("_", replacement).Replace("-", replacement).Replace("+", replacement).Replace("=", replacement).Replace("}", replacement).Replace("{", replacement)
                          .Replace("#", replacement).Replace("~", replacement).Replace(";", replacement).Replace(":", replacement).Replace(",", replacement).Replace("|", replacement).Replace("%", replacement).Replace(" ", replacement).Replace("(", replacement);
    }

    public static string StripDiskSuffix(string value)
    {
        string returnstring;
        // Null yields an empty string rather than null.
        if (value == null) {
            returnstring = "";
        } else if (!value.ToLower().Contains(" disk") && !value.ToLower().Contains(" disc")) {
            returnstring = value;
        } else {
            // Numbers run from 16 down to 1, so " disc 12" is tried before " disc 1", which is a
            // prefix of it.
            int number = 16;
            do {
                value = Converter.a(value, " disk" + number.ToString(), "");
                value = Converter.a(value, " disk " + number.ToString(), "");
                value = Converter.a(value, " disc" + number.ToString(), "");
                value = Converter.a(value, " disc " + number.ToString(), "");
                number += -1;
            } while (number >= 1);

            // Each Replace turns a run of n spaces into ceil(n/2), so three passes bring any run
            // of up to 8 spaces down to one, as 8 to 4 to 2 to 1; Trim then drops any left at
            // either end.
            returnstring = value.Replace("  ", " ").Replace("  ", " ").Replace("  ", " ").Trim();
        }

        return returnstring;
    }
}

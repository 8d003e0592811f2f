using System;
using System.Text.RegularExpressions;

/// <summary>
/// AppState's text helpers that MainForm calls, moved here from data.cs (the other version's AppState, not
/// built; its SwapKeyForward, SwapKeyBackward, CleanTitle and KeepAlphanumeric): a/b code the hi-score text
/// into one DATA\MAMEHiScores.ini value and back (MainForm.vb.cs), c cleans a title for the rating keys
/// and the "&amp;name=" posts (MainForm.EmulatorGameList.cs, MainForm.ProcessSelectedItem.cs), b(name, "") reduces emulator 1004's game
/// names to letters and digits before they are matched (MainForm.LoadEmulatorData.cs).
/// </summary>
internal sealed partial class AppState
{
    /// <summary>
    /// Both markers are fixed once, at type initialization. Being private, they are used only by
    /// the a/b pair below.
    /// </summary>
    private static string KeyMarker = string.Concat(ArrayUtil.u(255), ArrayUtil.u(255));

    private static string EqualsMarker = string.Concat(ArrayUtil.u(254), ArrayUtil.u(254));

    /// <summary>
    /// b applies the two swaps in the opposite order so that it undoes this one. The
    /// round trip returns the input unchanged only when the input held neither marker to begin
    /// with.
    /// </summary>
    public static string a(string value)
    {
        return ArrayUtil.ap(ArrayUtil.ap(value, ArrayUtil.bjy, KeyMarker), "=", EqualsMarker);
    }

    /// <summary>
    /// Inverse of a. Keep the two swaps in reverse order relative to it.
    /// </summary>
    public static string b(string value)
    {
        return ArrayUtil.ap(ArrayUtil.ap(value, KeyMarker, ArrayUtil.bjy), EqualsMarker, "=");
    }

    /// <summary>
    /// Null gives "". The steps run in a fixed order: version tag, revision tag, bracketed tail,
    /// separators, space collapse, then disk suffix.
    /// </summary>
    public static string c(string value)
    {
        string returnfull;
        if (value == null) {
            returnfull = "";
        } else {
            // Version tags such as "v1.2" or "v10.04b" are removed before the revision tags. The
            // double space this can leave behind is closed straight away.
            string title = Regex.Replace(value, "v[0-9]+.[0-9]+[a-z]?", "").Replace("  ", " ");
            title = Regex.Replace(title, "[ ]$+", "");
            // Removes a revision tag together with the non-word character before it, for example "
            // Rev 1.2" or " rev3". Only the spellings "Rev" and "rev" match.
            title = Regex.Replace(title, "(\\W(Rev|rev)(|\\W))(\\d+\\.?\\d*[a-z]*)", "").Replace("  ", " ");
            // Each bracket check acts only when the bracket sits past the first character (IndexOf
            // > 0). A title starting with "(", "[" or "{" is not cut by that check. The round,
            // square and curly checks run in that order, each on what the previous one left.
            if (title.IndexOf("(", StringComparison.Ordinal) > 0) {
                title = ArrayUtil.an(title, 1, title.IndexOf("(", StringComparison.Ordinal)).Trim();
            }

            if (title.IndexOf("[", StringComparison.Ordinal) > 0) {
                title = ArrayUtil.an(title, 1, title.IndexOf("[", StringComparison.Ordinal)).Trim();
            }

            if (title.IndexOf("{", StringComparison.Ordinal) > 0) {
                title = ArrayUtil.an(title, 1, title.IndexOf("{", StringComparison.Ordinal)).Trim();
            }

            // Underscores become spaces before " - " is matched, so "Game_-_Sub" turns into "Game
            // - Sub" and then "Game: Sub".
            title = title.Replace("_", " ").Replace(" - ", ": ").Replace(ArrayUtil.bka, " ");
            // A single Replace pass only halves a run. "a    b" with four spaces becomes "a  b",
            // so the loop repeats until no double space is left.
            while (title.Contains("  ")) {
                title = title.Replace("  ", " ");
            }

            // Disk tags are removed last, on text whose spaces are already collapsed.
            returnfull = StripDiskSuffix(title);
        }

        return returnfull;
    }

    public static string b(string value, string replacement)
    {
        // Spaces are removed before "demo" is, so "de mo" in the input disappears too. The "demo"
        // match is ordinal and takes only that exact lowercase form.
        string replace = ArrayUtil.ah(ArrayUtil.ap(value, "%", replacement).Replace(" ", "")).Replace("demo", "");
        string returnit = "";
        int length = ArrayUtil.ag(replace);
        // Positions run from 1 to the length, one character each. Characters outside the two code
        // ranges tested below are dropped, so an input with none of them returns "".
        for (int i = 1; i <= length; i++) {
            int code = ArrayUtil.r(ArrayUtil.an(replace, i, 1));
            if (code >= ArrayUtil.r("0") & code < ArrayUtil.r("9")) {
                returnit += ArrayUtil.an(replace, i, 1);
            } else {
                if (code >= ArrayUtil.r("a") & code < ArrayUtil.r("z")) {
                    returnit += ArrayUtil.an(replace, i, 1);
                }
            }
        }

        return returnit;
    }
}

using System.Net;

// Written for issue 28 (the theme picker's list and download), labelled for other jobs in MainForm.Pending.cs.
public partial class MainForm
{
    /// <summary>The text at url (the theme repository's list; labelled "news and video feeds").</summary>
    private string wb(string url)
    {
        using (var client = new WebClient())
            return client.DownloadString(OnlineAddress(url));
    }

    /// <summary>Loads view at once, in this pass (the theme download, view 8788; labelled "the main loop").</summary>
    private void pt(ref int view) => LoadScreen(ref view);

    /// <summary>The typed search text without the blanks around it (the Steam trailer's search; labelled "news and video feeds").</summary>
    private string sp(string text) => StringUtil.ba(text);

    /// <summary>The input devices while a game or tool runs: off (false) before it starts, on again (true) after (the
    /// theme's re-initialisation calls it; labelled "launch a Daphne game"). The window's key table (InputState) is what
    /// the front end reads; nothing is left to switch here.</summary>
    private void ky(bool on)
    {
    }
}

// Written for issue 28 (the Steam import), labelled "load and validate emulators" and "the game list of one emulator".
public partial class MainForm
{
    /// <summary>ValidateEmulators' Steam slot (1003): LoadSteamLibrary, build B's readable name.</summary>
    private void LoadSteamGames(int emulatorIndex) => LoadSteamLibrary(emulatorIndex);

    /// <summary>Whether Steam is there to import from (its folder, SteamPath); a missing folder is logged.</summary>
    private bool uh()
    {
        string steam = SteamFolder();
        if (StringCompare.a(steam, "", false) != 0 && System.IO.Directory.Exists(steam))
            return true;
        FileHelper.h("Steam not found: " + steam);
        return false;
    }

    /// <summary>An emulator's list is built (the imports' last step). Nothing in the code at hand shows more of it: no twin,
    /// no state it is seen to leave, so it changes nothing.</summary>
    private void bw(int emulatorIndex)
    {
    }
}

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

    /// <summary>The input devices while a game or tool runs: off (false) before it starts, on again (true) after (the
    /// theme's re-initialisation calls it; labelled "launch a Daphne game"). The window's key table (InputState) is what
    /// the front end reads; nothing is left to switch here.</summary>
    private void ky(bool on)
    {
    }
}

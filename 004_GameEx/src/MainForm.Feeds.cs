using System.Net;

// News and video feeds (views 500, 501, 503, 504): build A's names of the feed readers MainForm.GridNavigationKeys.cs and
// MainForm.SetMusicPlayList.cs hold, and the web fetch and search text they call.
public partial class MainForm
{
    /// <summary>View 500: the [news] URL_n feeds, one row each.</summary>
    private void qw() => LoadNewsFeeds();

    /// <summary>The YouTube search's list (build B's name): the items of the feed built from the reply.</summary>
    private string qw(string feed, string label, bool linkOnly) => LoadVideoFeed(feed, label, linkOnly);

    /// <summary>Views 501 and 504: the items of the feed (a URL, or the feed's XML that the row above keeps).</summary>
    private void qv(object feed, string label, bool linkOnly) => LoadVideoFeed(ObjectText.a(feed), label, linkOnly);

    /// <summary>View 503: the YouTube search of the search text (AppState.rr).</summary>
    private void xm() => SearchDefault();

    /// <summary>The text at url (a web page, the search service's reply, the theme repository's list).</summary>
    private string wb(string url)
    {
        using (var client = new WebClient())
            return client.DownloadString(OnlineAddress(url));
    }

    /// <summary>The loading state on while a list is fetched (lo ends it).</summary>
    private void lm(bool showProgress) => ll();

    /// <summary>The typed search text without the blanks around it (AppState.rr keeps a trailing space).</summary>
    private string sp(string text) => StringUtil.ba(text);
}

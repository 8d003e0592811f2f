// The page list and the back history's methods that no file holds, written from their callers.
public partial class MainForm
{
    /// <summary>
    /// Acts on the entry the caller has just put at GameList.i[AppState.oq] (its command p, mr set): the launch
    /// list's start and list change (MainForm.cs, RunLoop) and the page list's sub-list (BuildPageList, ISLIST). It is
    /// HandleSelection forced past its key gate, as qf() is HandleSelection unforced; the caller has just given the
    /// list the focus (py 2), which HandleSelection reads under build B's name pz.
    /// </summary>
    private void qg(bool forceSelect)
    {
        if (AppState.py < 3)
            AppState.pz = AppState.py;
        HandleSelection(forceSelect, false);
    }

    /// <summary>BuildPageList, once the large-image page view (su) has taken the page's art path (BackgroundImages.cu)
    /// and while the caption row is not scrolling fast (AppState.ak); its one caller shows no more of its job, and the
    /// media display loads cu's art itself, so it does nothing.</summary>
    private void ak(bool arg0)
    {
    }

    /// <summary>RefreshListView, the first time a jukebox or karaoke view opens with the theme's custom layout
    /// (BackupOptions.h, which nothing sets); no caller shows its job.</summary>
    private void fx()
    {
    }

    /// <summary>fx's companion on the same line of RefreshListView; no caller shows its job.</summary>
    private void kd(bool arg0, bool arg1)
    {
    }

    /// <summary>RefreshListView after a list is rebuilt, while AppState.fk (which nothing sets) and no start-page
    /// image list; no caller shows its job.</summary>
    private void im(int arg0, object arg1, bool arg2, bool arg3)
    {
    }
}

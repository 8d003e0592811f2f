// MainForm methods of the selection and the list loads on the start menu (HandleSelection, HandleNavigationKeys,
// RunLoop), written from their callers. The handlers are named by their place in the obfuscator's sequence: A's
// pw/px are RestoreListSelection/SyncSelectionFromTrack (MainForm.LoadScreen.cs: "if (!BackgroundImages.bc) pw(); else
// px();"), A's qa(string, string, int) is SelectSystemAndRate (MainForm.LoadScreen.cs:977), A's qe the key poll and A's qf
// HandleSelection; build B's names are A's plus one (B's qr is CommitSelectionState).
public partial class MainForm
{
    /// <summary>
    /// HandleSelection's first handler (B's pz, A's py): ProcessPendingCommand (MainForm.SelectCommands.cs), which comes after
    /// RestoreListSelection (B's px) and SyncSelectionFromTrack (B's py) in the same file.
    /// </summary>
    private bool pz() => ProcessPendingCommand();

    /// <summary>HandleSelection's second handler (B's qa, A's pz): ProcessSecondaryCommand (MainForm.SelectCommands.cs).</summary>
    private bool qa() => ProcessSecondaryCommand();

    /// <summary>
    /// HandleSelection's last handler (B's qd, A's qc): the selection by view of build A, HandleSelectedItem
    /// (MainForm.HandleSelectedItem.cs), which follows ProcessSelectedItem (B's qc) in the sequence and takes the views the other
    /// three leave (121, 2012, 2013, 2020, 1001 to 1004 and the MAME lists' non-MAME rows).
    /// </summary>
    private bool qd() => HandleSelectedItem();

    /// <summary>LoadScreen's selection of a new list (A's pw): the saved position of the list, or row 1.</summary>
    private void pw() => RestoreListSelection();

    /// <summary>
    /// Drops the command word waiting for the main loop (InputState2.bf, B's ChatState.bf) and the held key's word: RunLoop
    /// while the loading screen shows, the confirmation dialog for each key it has used, LaunchGame before it waits
    /// for the game. True when a command was waiting. Build B's callers that test the result (MainForm.Designer.cs,
    /// MainForm.RunGameBatch.cs: "if (AppState.bu > 0 &amp;&amp; nx()) lastActivity = now") mean A's nw (B's letters are A's plus
    /// one; B's ny is this method): for them a command pending counts as activity.
    /// </summary>
    private bool nx()
    {
        bool pending = StringCompare.a(InputState2.bf, "", false) != 0;
        InputState2.bf = "";
        InputState2.ch = "";
        return pending;
    }

    /// <summary>
    /// HandleSelection, before the navigation step of each pass, unless it is called to keep the view (B's ql, A's
    /// qk, between the page caption qk(int) and HandleNavigationKeys in the sequence). Nothing in the code at hand
    /// shows what ql does: it has no readable or build-A twin, and no state is read after it that nothing else sets.
    /// </summary>
    private void ql()
    {
    }

    /// <summary>
    /// HandleNavigationKeys and HandleNavigationKeys2, before each move of the selection (and on RIGHT even when the move
    /// is refused), and ReturnFromGame at its end (A's mz, which LaunchGame calls before "Returning to GameEx").
    /// Nothing in the code at hand shows what na does: it has no readable twin, and the state the moves need (the
    /// focus sound, the previous row, the selection's animation) is CommitSelectionState's (qr).
    /// </summary>
    private void na()
    {
    }

    /// <summary>
    /// RunLoop, every 721st pass while the window is full screen (AppState.jc is Windowed). Nothing in the code at hand
    /// shows what wl does: it is called nowhere else, and no readable or build-B twin of it is found.
    /// </summary>
    private void wl()
    {
    }

    /// <summary>Whether MAME can be used: not DisableMAME, and MAMEEXE, MAMEPATH and ROMPATH set (as c() tests it).</summary>
    private static bool MameConfigured()
    {
        return !AppState.jr && StringCompare.a(CoreInfo.p, "", false) != 0 && StringCompare.a(CoreInfo.o, "", false) != 0
            && StringCompare.a(CoreInfo.s, "", false) != 0;
    }

    /// <summary>
    /// Loads the MAME games into GameList.k (LoadGameList, 5 arguments): c() before it creates videos, the rating
    /// service before it walks GameList.k (MainForm.ProcessSelectedItem.cs), view 2000 before the lists are rebuilt. With no MAME the
    /// list is empty: rows 1 to 15 blank (slot 0 unused), which every caller reads as no MAME games (GameList.k[1].e
    /// empty); BuildMenu's multi-player tests read rows 1 to 15 when k has at least 16 rows.
    /// </summary>
    private void hi(string filter, string subFilter, string search, bool rebuild, bool keepSelection)
    {
        if (!MameConfigured())
        {
            GameList.k = new GameList.GameEntry[16];
            FileHelper.h("MAME not configured: no MAME games");
            return;
        }
        LoadMameGames(rebuild);
    }

    /// <summary>
    /// Puts the MAME games into the shown list GameList.i (LoadMameList): the MAME views (LoadScreen case 0), the
    /// first-match launch, the video creation. With no MAME games the list takes the program's "no games" row, as
    /// an emulator's list does (Constants, MainForm.EmulatorGameList.cs): the NoGamesFound text in row 1, no rom. The count (oo) is left
    /// to the view: ValidateEmulators calls this behind the start page and puts GameList.i back after, not the count.
    /// </summary>
    private void hh(string filter, string subFilter, string search, bool rebuild, bool keepSelection)
    {
        if (GameList.k == null)
        {
            hi(filter, subFilter, search, rebuild, keepSelection);
        }
        if (FavouritesList())
        {
            return;
        }
        if (!MameConfigured() || StringUtil.bl(GameList.k) < 1 || StringCompare.a(GameList.k[1].e, "", false) == 0)
        {
            GameList.a();
            GameList.i[1].e = Resources.DefaultStrings.hs;
            GameList.i[1].d = "";
            return;
        }
        ShowMameGames(filter, subFilter, search);
    }
}

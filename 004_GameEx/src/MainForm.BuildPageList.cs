/*
 * Splits the current entry list, GameList.i, into menu pages and switches between them. The pages
 * are kept in parallel per-page arrays under LaunchFlags.p. A rebuild runs when GameList.i[0]
 * lacks the PROCESSEDLIST marker, when AppState.su or the large-image setting differs from the
 * last build, or when it is forced. During a rebuild, each ISLIST entry gets its own page, filled
 * by calling qg and then undoing it; when AppState.su is set, every entry gets a page. Other named
 * entries gather into one loose page, followed by titles from qj and trailing back, home and
 * optional control pages. Afterwards, a change of page, AppState.te or AppState.py copies the
 * selected page into GameList.i, and the bf* fields keep the last selection for the next rebuild.
 */
using System;
using System.Windows.Forms;

public partial class MainForm : Form
{
    /// <summary>
    /// Returns true on every path, including both early exits, so callers cannot tell from the
    /// result whether a rebuild happened. forceRebuild is also raised inside the method when
    /// LaunchFlags.p.q, p.r or p.m is null, which makes the rebuild condition below true.
    /// </summary>
    private bool BuildPageList(bool forceRebuild)
    {
        // Mirrors AppState.sp. It is compared with bfl, the value from the previous build, so
        // toggling AppState.sp alone causes a rebuild.
        bool useLargeImages = false;
        // Counts pages while they are built. It starts at 0 and is bumped to 1 when page 1 is
        // reserved. Near the end it is reused as the counter of the qj loop.
        int pageCount = 0;
        if (AppState.sp)
        {
            useLargeImages = true;
        }
        if (LaunchFlags.p.q == null || LaunchFlags.p.r == null)
        {
            forceRebuild = true;
        }
        if ((LaunchFlags.p.m == null))
        {
            forceRebuild = true;
        }
        // These values are overwritten by qg, pv and the page loop while each list page loads.
        // They are written back after lo runs, so the caller sees the same selection, list path,
        // emulator index and display mode as before.
        bool savedStateFlag1 = AppState.tn;
        bool savedStateFlag2 = AppState.tm;
        bool savedStateFlag3 = AppState.tk;
        int savedSelectedIndex = AppState.oq;
        int savedEmulatorIndex = EmulatorRegistry.bl;
        int savedDisplayMode = AppState.hx;
        string savedListPath = AppState.pc;
        bool savedListMode = AppState.mr;
        bool savedHistoryFlag = NavigationHistory.c;
        bool savedFirstRowFlag = AppState.jg;
        // The count of entries to split into pages. It is re-read from AppState.oo on the forced
        // path below, after GameList.i[0] is cleared.
        int originalCount = AppState.oo;
        bool rebuilt = false;
        // Slot 0 never holds a loose entry; it later carries the list markers. A length of one
        // therefore means no loose entries were found.
        GameList.GameEntry[] looseItems = new GameList.GameEntry[1];
        // Because the operators are non-short-circuit, every comparison is evaluated. Any one of
        // them being true starts a rebuild: the list is not marked processed, AppState.su changed
        // since the last build (bfm), the call is forced, or the large-image setting changed
        // (bfl).
        if (StringCompare.a(GameList.i[0].z, "PROCESSEDLIST", false) != 0 | bfm != AppState.su | forceRebuild | useLargeImages != bfl)
        {
            // AudioHelper.bb receives NavigationHistory.h by reference before any page array is
            // touched.
            AudioHelper.bb(ref NavigationHistory.h);
            // A forced call takes this exit when p.k and p.f both exist and the current page index
            // p.b still fits within p.k's bound. Only ww runs, p.q and p.r are replaced with new
            // arrays sized from p.f, and the page arrays themselves are kept.
            if ((LaunchFlags.p.k != null & LaunchFlags.p.f != null & forceRebuild) && StringUtil.bl(LaunchFlags.p.k) >= LaunchFlags.p.b)
            {
                ww(false, true);
                LaunchFlags.p.q = new PageImage[StringUtil.bl(LaunchFlags.p.f) + 1];
                LaunchFlags.p.r = new PageHandler[StringUtil.bl(LaunchFlags.p.f) + 1];
                return true;
            }

            AppState.th = AppState.te;
            // These record the mode and the large-image setting this build is made for, which the
            // rebuild condition above compares against on the next call.
            bfm = AppState.su;
            bfl = useLargeImages;
            AppState.aj = false;
            ww(false, true);
            LaunchFlags.p.r = new PageHandler[1];
            ll();
            // With p.k set and forceRebuild true, this point is reached only when p.f is null,
            // because the earlier check would otherwise have returned. If p.b still fits p.k and
            // BackgroundImages.bc or AppState.rj is set, the method returns without rebuilding.
            if (LaunchFlags.p.k is not null & forceRebuild)
            {
                if (StringUtil.bl(LaunchFlags.p.k) >= LaunchFlags.p.b)
                {
                    if (BackgroundImages.bc | AppState.rj)
                    {
                        return true;
                    }

                    // Clearing z removes the PROCESSEDLIST marker from GameList.i[0].
                    GameList.i[0].z = "";
                    GameList.i[0].i = "";
                    // Re-reads AppState.oo, so the split uses the current count.
                    originalCount = AppState.oo;
                }
                else
                {
                    // The page index falls back to the first page when the old one no longer fits
                    // p.k, or when there is nothing to keep.
                    LaunchFlags.p.b = 1;
                }
            }
            else
            {
                LaunchFlags.p.b = 1;
            }

            // Keeps the list, the selected entry and AppState.te as they were before the rebuild,
            // in bfb, bez and bey.
            bfb = GameList.u;
            bez = GameList.i[AppState.oq];
            bey = AppState.te;
            if (LaunchFlags.p.q is not null)
            {
                // Each old page image is passed to AssetCache.a by reference before p.q is
                // replaced later in the rebuild.
                int lastImage = StringUtil.bl(LaunchFlags.p.q);
                for (int imageIndex = 0; imageIndex <= lastImage; imageIndex++)
                {
                    AssetCache.a(ref LaunchFlags.p.q[imageIndex]);
                }
            }

            if (LaunchFlags.p.r is not null)
            {
                int lastHandler = StringUtil.bl(LaunchFlags.p.r);
                // Null slots are skipped.
                for (int handlerIndex = 0; handlerIndex <= lastHandler; handlerIndex++)
                {
                    if (LaunchFlags.p.r[handlerIndex] is not null)
                    {
                        // Exceptions from diw and from clearing the slot are swallowed separately.
                        // A handler that throws therefore still has its slot cleared, and the loop
                        // goes on to the next handler.
                        try
                        {
                            LaunchFlags.p.r[handlerIndex].diw();
                        }
                        catch (Exception)
                        {
                        }

                        try
                        {
                            LaunchFlags.p.r[handlerIndex] = null;
                        }
                        catch (Exception)
                        {
                        }
                    }
                }
            }

            rebuilt = true;
            // qg replaces GameList.i and AppState.oo while it loads a list page. This copy lets
            // the loop restore the original list after each list page.
            GameList.GameEntry[] originalItems = new GameList.GameEntry[StringUtil.bl(GameList.i) + 1];
            NavigationHistory.c = false;
            // When AppState.an is false, page 1 is reserved. It receives the first list page's
            // data below and is retitled with DefaultStrings.bq at the end.
            if (!AppState.an)
            {
                pageCount++;
            }

            // Sized for the worst case, in which every entry becomes its own page. For example,
            // with AppState.oo = 5 and page 1 reserved, each array has 7 slots: index 0 is unused,
            // page 1 is reserved, and slots 2 to 6 take up to five item pages.
            GameList.j = new GameList.GameEntry[AppState.oo + pageCount + 1][];
            LaunchFlags.p.f = new string[AppState.oo + pageCount + 1];
            LaunchFlags.p.p = new double[AppState.oo + pageCount + 1];
            LaunchFlags.p.o = new int[AppState.oo + pageCount + 1];
            LaunchFlags.p.n = new GameList.GameEntry[AppState.oo + pageCount + 1];
            LaunchFlags.p.k = new int[AppState.oo + pageCount + 1];
            LaunchFlags.p.l = new int[AppState.oo + pageCount + 1];
            LaunchFlags.p.m = new bool[AppState.oo + pageCount + 1];
            LaunchFlags.p.i = new int[AppState.oo + pageCount + 1];
            LaunchFlags.p.g = new string[AppState.oo + pageCount + 1];
            LaunchFlags.p.j = new int[AppState.oo + pageCount + 1];
            // The copy starts at index 1, so slot 0 of originalItems stays default.
            int copyLast = originalCount;
            for (int copyIndex = 1; copyIndex <= copyLast; copyIndex++)
            {
                originalItems[copyIndex] = GameList.i[copyIndex];
            }

            int itemLast = originalCount;
            // The bound is fixed at originalCount, so the loop covers the original entries even
            // though qg changes GameList.i and AppState.oo inside it.
            for (int itemIndex = 1; itemIndex <= itemLast; itemIndex++)
            {
                // Without AppState.su, entries not marked ISLIST do not become pages. Those whose
                // name e is non-empty once spaces are removed join the loose page; blank names are
                // dropped.
                if (StringCompare.a(GameList.i[itemIndex].z, "ISLIST", false) != 0 & !AppState.su)
                {
                    if (StringCompare.a(StringUtil.@as(GameList.i[itemIndex].e, " ", ""), "", false) != 0)
                    {
                        // Swaps looseItems for an array one slot longer through ArrayHelper.a and
                        // stores the entry in its last slot.
                        looseItems = (GameList.GameEntry[])ArrayHelper.a(looseItems, new GameList.GameEntry[StringUtil.bl(looseItems) + 1 + 1]);
                        looseItems[StringUtil.bl(looseItems)] = GameList.i[itemIndex];
                    }
                }
                else
                {
                    // The entry becomes the next page. Its starting array of two slots holds the
                    // entry itself at index 1.
                    pageCount++;
                    GameList.j[pageCount] = new GameList.GameEntry[2];
                    // The first list page is also written to the reserved page 1. For example,
                    // with AppState.an false and the first ISLIST entry at item 3: pageCount goes
                    // from 1 to 2, drops back to 1 for the copy, then returns to 2. Pages 1 and 2
                    // then carry the same entry, list path, emulator index, position and display
                    // mode.
                    if (!AppState.an & pageCount == 2)
                    {
                        pageCount--;
                        GameList.j[pageCount] = new GameList.GameEntry[2];
                        GameList.j[pageCount][1] = GameList.i[itemIndex];
                        LaunchFlags.p.n[pageCount] = GameList.i[itemIndex];
                        LaunchFlags.p.g[pageCount] = AppState.pc;
                        LaunchFlags.p.i[pageCount] = EmulatorRegistry.bl;
                        LaunchFlags.p.k[pageCount] = AppState.te;
                        LaunchFlags.p.l[pageCount] = AppState.te;
                        LaunchFlags.p.j[pageCount] = AppState.hx;
                        pageCount++;
                    }

                    GameList.j[pageCount][1] = GameList.i[itemIndex];
                    LaunchFlags.p.n[pageCount] = GameList.i[itemIndex];
                    LaunchFlags.p.g[pageCount] = AppState.pc;
                    LaunchFlags.p.i[pageCount] = EmulatorRegistry.bl;
                    LaunchFlags.p.k[pageCount] = AppState.te;
                    LaunchFlags.p.l[pageCount] = AppState.te;
                    LaunchFlags.p.j[pageCount] = AppState.hx;
                    // Clears the entry's image name aa.
                    GameList.i[itemIndex].aa = "";
                    AppState.oq = itemIndex;
                    // The page title is the entry name in angle brackets; an entry named Arcade
                    // becomes <Arcade>. Restoring a selection later matches against these titles.
                    LaunchFlags.p.f[pageCount] = "<" + GameList.i[itemIndex].e + ">";
                    LaunchFlags.p.k[pageCount] = AppState.te;
                    LaunchFlags.p.n[pageCount] = GameList.i[itemIndex];
                    // For a list entry, AppState.mr, py and hx are set and qg(true) is called. The
                    // entries it leaves in GameList.i become this page's contents. The position
                    // before loading goes to p.k and the position after loading goes to p.l.
                    if ((StringCompare.a(GameList.i[itemIndex].z, "ISLIST", false) == 0 && !AppState.su))
                    {
                        int savedPosition = AppState.te;
                        AppState.mr = true;
                        BackgroundImages.bc = false;
                        AppState.hx = 0;
                        AppState.py = 2;
                        qg(true);
                        AppState.oq = itemIndex;
                        LaunchFlags.p.g[pageCount] = AppState.pc;
                        LaunchFlags.p.i[pageCount] = EmulatorRegistry.bl;
                        AppState.tn = true;
                        pv(ref AppState.ti);
                        LaunchFlags.p.l[pageCount] = AppState.te;
                        LaunchFlags.p.k[pageCount] = savedPosition;
                        AppState.oq = 1;
                        AppState.mo = -20;
                        BackgroundImages.cu = "";
                        BackgroundImages.bx = false;
                        BackgroundImages.cc = false;
                        BackgroundImages.bso = false;
                        BackgroundImages.cu = "";
                        LaunchFlags.p.j[pageCount] = AppState.hx;
                        // Sized from AppState.oo as qg left it. The child entries are copied with
                        // their image names aa cleared.
                        GameList.j[pageCount] = new GameList.GameEntry[AppState.oo + 1];
                        int childLast = AppState.oo;
                        for (int childIndex = 1; childIndex <= childLast; childIndex++)
                        {
                            GameList.j[pageCount][childIndex] = GameList.i[childIndex];
                            GameList.j[pageCount][childIndex].aa = "";
                        }

                        if (AppState.su)
                        {
                            // With AppState.su, the first child takes the page entry's name.
                            GameList.j[pageCount][1].e = LaunchFlags.p.n[pageCount].e;
                        }

                        // Everything qg changed is put back before the next entry is examined.
                        // GameList.i is rebuilt from originalItems and AppState.oo from
                        // originalCount, so later indices still point into the original list.
                        AppState.te = savedPosition;
                        AppState.pc = savedListPath;
                        EmulatorRegistry.bl = savedEmulatorIndex;
                        AppState.hx = savedDisplayMode;
                        GameList.i = new GameList.GameEntry[StringUtil.bl(originalItems) + 1];
                        AppState.oo = originalCount;
                        int restoreLast = AppState.oo;
                        for (int restoreIndex = 1; restoreIndex <= restoreLast; restoreIndex++)
                        {
                            GameList.i[restoreIndex] = originalItems[restoreIndex];
                        }
                    }
                    else
                    {
                        // A plain entry in AppState.su mode: the page holds just that entry. Its
                        // name is copied again into the page entry and, with AppState.su, into the
                        // page's first slot.
                        LaunchFlags.p.n[pageCount].e = GameList.i[itemIndex].e;
                        if (AppState.su)
                        {
                            GameList.j[pageCount][1].e = LaunchFlags.p.n[pageCount].e;
                        }
                    }

                    // Marks the current list as processed, so the rebuild condition stays false on
                    // later calls. The q marker is BIGIMAGES in AppState.su mode, or BIGIMAGES2
                    // when large images are on.
                    GameList.i[0].z = "PROCESSEDLIST";
                    GameList.i[pageCount].aa = "";
                    if (AppState.su | useLargeImages)
                    {
                        GameList.i[0].q = "BIGIMAGES";
                        if (useLargeImages)
                        {
                            GameList.i[0].q = "BIGIMAGES2";
                        }
                    }
                }
            }

            // The state changed while loading list pages is reset, lo runs, and then the snapshot
            // taken at the start is written back.
            AppState.gt.a = false;
            AppState.mo = -20;
            BackgroundImages.cu = "";
            lo();
            AppState.tn = savedStateFlag1;
            AppState.tm = savedStateFlag2;
            AppState.tk = savedStateFlag3;
            AppState.oq = savedSelectedIndex;
            AppState.mr = savedListMode;
            NavigationHistory.c = savedHistoryFlag;
            AppState.jg = savedFirstRowFlag;
            asx = true;
            AppState.jf = false;
            // Trims the titles, page entries and page contents to pageCount + 1 slots, dropping
            // the unused worst-case slots. The other per-page arrays keep their larger size.
            LaunchFlags.p.f = (string[])ArrayHelper.a(LaunchFlags.p.f, new string[pageCount + 1]);
            LaunchFlags.p.n = (GameList.GameEntry[])ArrayHelper.a(LaunchFlags.p.n, new GameList.GameEntry[pageCount + 1]);
            GameList.j = (GameList.GameEntry[][])ArrayHelper.a(GameList.j, new GameList.GameEntry[pageCount + 1][]);
            // The loose page is added only outside AppState.su, when at least one loose entry was
            // found and the pages array is longer than one slot.
            if (StringUtil.bl(looseItems) > 0 && StringUtil.bl(GameList.j) > 0 && !AppState.su)
            {
                pageCount++;
                // Slot 0 of the loose list carries the same processed and image markers as a built
                // list, so showing it does not cause a rebuild.
                looseItems[0].z = "PROCESSEDLIST";
                if (AppState.su | useLargeImages)
                {
                    looseItems[0].q = "BIGIMAGES";
                    if (useLargeImages)
                    {
                        looseItems[0].q = "BIGIMAGES2";
                    }
                }

                LaunchFlags.p.f = (string[])ArrayHelper.a(LaunchFlags.p.f, new string[pageCount + 1]);
                LaunchFlags.p.k = (int[])ArrayHelper.a(LaunchFlags.p.k, new int[pageCount + 1]);
                LaunchFlags.p.l = (int[])ArrayHelper.a(LaunchFlags.p.l, new int[pageCount + 1]);
                LaunchFlags.p.n = (GameList.GameEntry[])ArrayHelper.a(LaunchFlags.p.n, new GameList.GameEntry[pageCount + 1]);
                LaunchFlags.p.m = (bool[])ArrayHelper.a(LaunchFlags.p.m, new bool[pageCount + 1]);
                GameList.j = (GameList.GameEntry[][])ArrayHelper.a(GameList.j, new GameList.GameEntry[pageCount + 1][]);
                // The loose page is given display mode 10 and titled with DefaultStrings.ks in
                // angle brackets. Its page entry is marked DONTPROCESS.
                LaunchFlags.p.j[pageCount] = 10;
                LaunchFlags.p.m[pageCount] = true;
                LaunchFlags.p.f[pageCount] = "<" + Resources.DefaultStrings.ks + ">";
                GameList.j[pageCount] = looseItems;
                LaunchFlags.p.k[pageCount] = AppState.te;
                LaunchFlags.p.n[pageCount].e = Resources.DefaultStrings.ks;
                LaunchFlags.p.l[pageCount] = AppState.te;
                LaunchFlags.p.n[pageCount].z = "DONTPROCESS";
            }

            // p.bzp is first set to the number of item pages. It is raised after the extra and
            // control pages are appended.
            LaunchFlags.p.bzp = pageCount;
            // Recreated so that every slot, from 0 to the last item page, is true.
            LaunchFlags.p.m = new bool[pageCount + 1];
            int flagLast = pageCount;
            for (int flagIndex = 0; flagIndex <= flagLast; flagIndex++)
            {
                LaunchFlags.p.m[flagIndex] = true;
            }

            GameList.i[0].z = "PROCESSEDLIST";
            if (AppState.su | useLargeImages)
            {
                GameList.i[0].q = "BIGIMAGES";
                if (useLargeImages)
                {
                    GameList.i[0].q = "BIGIMAGES2";
                }
            }

            // With no pages at all, p.f keeps a single slot and the page index goes back to 1.
            if (pageCount == 0)
            {
                LaunchFlags.p.f = new string[1];
                LaunchFlags.p.b = 1;
            }

            // AppState.ah takes p.f's bound before extra and control pages are appended.
            AppState.ah = StringUtil.bl(LaunchFlags.p.f);
            AppState.oq = 1;
            // qj is asked for up to ten extra page titles, numbered 1 to 10, and the loop stops at
            // the first empty one. Each title goes into a new last slot of p.f. The same index of
            // p.k receives AppState.te, and the same index of p.n receives the title with an empty
            // image name.
            pageCount = 1;
            do
            {
                string extraPage = qj(pageCount);
                if (StringCompare.a(extraPage, "", false) == 0)
                {
                    break;
                }

                LaunchFlags.p.f = (string[])ArrayHelper.a(LaunchFlags.p.f, new string[StringUtil.bl(LaunchFlags.p.f) + 1 + 1]);
                LaunchFlags.p.h = (int[])ArrayHelper.a(LaunchFlags.p.h, new int[StringUtil.bl(LaunchFlags.p.f) + 1 + 1]);
                LaunchFlags.p.n = (GameList.GameEntry[])ArrayHelper.a(LaunchFlags.p.n, new GameList.GameEntry[StringUtil.bl(LaunchFlags.p.f) + 1 + 1]);
                LaunchFlags.p.k = (int[])ArrayHelper.a(LaunchFlags.p.k, new int[StringUtil.bl(LaunchFlags.p.f) + 1 + 1]);
                LaunchFlags.p.l = (int[])ArrayHelper.a(LaunchFlags.p.l, new int[StringUtil.bl(LaunchFlags.p.f) + 1 + 1]);
                LaunchFlags.p.k[StringUtil.bl(LaunchFlags.p.f)] = AppState.te;
                LaunchFlags.p.f[StringUtil.bl(LaunchFlags.p.f)] = extraPage;
                LaunchFlags.p.n[StringUtil.bl(LaunchFlags.p.f)].e = extraPage;
                LaunchFlags.p.n[StringUtil.bl(LaunchFlags.p.f)].aa = "";
                pageCount++;
            }
            while (pageCount <= 10);
            if (!AppState.an)
            {
                // Page 1 is retitled with DefaultStrings.bq, and its entry takes that title and
                // the changeview.png image.
                LaunchFlags.p.f[1] = "<" + Resources.DefaultStrings.bq + ">";
                LaunchFlags.p.n[1].e = LaunchFlags.p.f[1];
                LaunchFlags.p.n[1].aa = "changeview.png";
                // A set AppState.ac sends the menu back to page 1 once; the flag is then cleared.
                if (AppState.ac)
                {
                    LaunchFlags.p.b = 1;
                }

                AppState.ac = false;
                // The back page (DefaultStrings.br, back.png) and the home page
                // (DefaultStrings.bs, home.png) are appended in that order, each extending p.f,
                // p.h and p.n.
                LaunchFlags.p.f = (string[])ArrayHelper.a(LaunchFlags.p.f, new string[StringUtil.bl(LaunchFlags.p.f) + 1 + 1]);
                LaunchFlags.p.h = (int[])ArrayHelper.a(LaunchFlags.p.h, new int[StringUtil.bl(LaunchFlags.p.f) + 1 + 1]);
                LaunchFlags.p.n = (GameList.GameEntry[])ArrayHelper.a(LaunchFlags.p.n, new GameList.GameEntry[StringUtil.bl(LaunchFlags.p.f) + 1 + 1]);
                LaunchFlags.p.f[StringUtil.bl(LaunchFlags.p.f)] = "<" + Resources.DefaultStrings.br + ">";
                LaunchFlags.p.n[StringUtil.bl(LaunchFlags.p.f)].aa = "back.png";
                LaunchFlags.p.n[StringUtil.bl(LaunchFlags.p.f)].e = LaunchFlags.p.f[StringUtil.bl(LaunchFlags.p.f)];
                LaunchFlags.p.f = (string[])ArrayHelper.a(LaunchFlags.p.f, new string[StringUtil.bl(LaunchFlags.p.f) + 1 + 1]);
                LaunchFlags.p.h = (int[])ArrayHelper.a(LaunchFlags.p.h, new int[StringUtil.bl(LaunchFlags.p.f) + 1 + 1]);
                LaunchFlags.p.n = (GameList.GameEntry[])ArrayHelper.a(LaunchFlags.p.n, new GameList.GameEntry[StringUtil.bl(LaunchFlags.p.f) + 1 + 1]);
                LaunchFlags.p.f[StringUtil.bl(LaunchFlags.p.f)] = "<" + Resources.DefaultStrings.bs + ">";
                LaunchFlags.p.n[StringUtil.bl(LaunchFlags.p.f)].e = LaunchFlags.p.f[StringUtil.bl(LaunchFlags.p.f)];
                LaunchFlags.p.n[StringUtil.bl(LaunchFlags.p.f)].aa = "home.png";
                // The control page is added when AppState.ia is false and any of ll, pp, pq, lg,
                // lf or jv is false or hu is true. It is also added when AppState.ia is true and
                // AppState.ll is false.
                if ((!AppState.ll || !AppState.pp || !AppState.pq || !AppState.lg || !AppState.lf || !AppState.jv || AppState.hu) & !AppState.ia || (!AppState.ll & AppState.ia))
                {
                    LaunchFlags.p.f = (string[])ArrayHelper.a(LaunchFlags.p.f, new string[StringUtil.bl(LaunchFlags.p.f) + 1 + 1]);
                    LaunchFlags.p.h = (int[])ArrayHelper.a(LaunchFlags.p.h, new int[StringUtil.bl(LaunchFlags.p.f) + 1 + 1]);
                    LaunchFlags.p.n = (GameList.GameEntry[])ArrayHelper.a(LaunchFlags.p.n, new GameList.GameEntry[StringUtil.bl(LaunchFlags.p.f) + 1 + 1]);
                    LaunchFlags.p.f[StringUtil.bl(LaunchFlags.p.f)] = "<" + Resources.DefaultStrings.bp + ">";
                    LaunchFlags.p.n[StringUtil.bl(LaunchFlags.p.f)].e = LaunchFlags.p.f[StringUtil.bl(LaunchFlags.p.f)];
                    LaunchFlags.p.n[StringUtil.bl(LaunchFlags.p.f)].aa = "control.png";
                }
            }
            else
            {
                // With AppState.an set there is no reserved page 1, so only the back, home and
                // optional control pages are appended.
                LaunchFlags.p.f = (string[])ArrayHelper.a(LaunchFlags.p.f, new string[StringUtil.bl(LaunchFlags.p.f) + 1 + 1]);
                LaunchFlags.p.h = (int[])ArrayHelper.a(LaunchFlags.p.h, new int[StringUtil.bl(LaunchFlags.p.f) + 1 + 1]);
                LaunchFlags.p.n = (GameList.GameEntry[])ArrayHelper.a(LaunchFlags.p.n, new GameList.GameEntry[StringUtil.bl(LaunchFlags.p.f) + 1 + 1]);
                LaunchFlags.p.f[StringUtil.bl(LaunchFlags.p.f)] = "<" + Resources.DefaultStrings.br + ">";
                LaunchFlags.p.n[StringUtil.bl(LaunchFlags.p.f)].e = LaunchFlags.p.f[StringUtil.bl(LaunchFlags.p.f)];
                LaunchFlags.p.n[StringUtil.bl(LaunchFlags.p.f)].aa = "back.png";
                LaunchFlags.p.f = (string[])ArrayHelper.a(LaunchFlags.p.f, new string[StringUtil.bl(LaunchFlags.p.f) + 1 + 1]);
                LaunchFlags.p.h = (int[])ArrayHelper.a(LaunchFlags.p.h, new int[StringUtil.bl(LaunchFlags.p.f) + 1 + 1]);
                LaunchFlags.p.n = (GameList.GameEntry[])ArrayHelper.a(LaunchFlags.p.n, new GameList.GameEntry[StringUtil.bl(LaunchFlags.p.f) + 1 + 1]);
                LaunchFlags.p.f[StringUtil.bl(LaunchFlags.p.f)] = "<" + Resources.DefaultStrings.bs + ">";
                LaunchFlags.p.n[StringUtil.bl(LaunchFlags.p.f)].e = LaunchFlags.p.f[StringUtil.bl(LaunchFlags.p.f)];
                LaunchFlags.p.n[StringUtil.bl(LaunchFlags.p.f)].aa = "home.png";
                if ((!AppState.ll || !AppState.pp || !AppState.pq || !AppState.lg || !AppState.lf || !AppState.jv || AppState.hu) & !AppState.ia || (!AppState.ll & AppState.ia))
                {
                    LaunchFlags.p.f = (string[])ArrayHelper.a(LaunchFlags.p.f, new string[StringUtil.bl(LaunchFlags.p.f) + 1 + 1]);
                    LaunchFlags.p.h = (int[])ArrayHelper.a(LaunchFlags.p.h, new int[StringUtil.bl(LaunchFlags.p.f) + 1 + 1]);
                    LaunchFlags.p.n = (GameList.GameEntry[])ArrayHelper.a(LaunchFlags.p.n, new GameList.GameEntry[StringUtil.bl(LaunchFlags.p.f) + 1 + 1]);
                    LaunchFlags.p.f[StringUtil.bl(LaunchFlags.p.f)] = "<" + Resources.DefaultStrings.bp + ">";
                    LaunchFlags.p.n[StringUtil.bl(LaunchFlags.p.f)].e = LaunchFlags.p.f[StringUtil.bl(LaunchFlags.p.f)];
                    LaunchFlags.p.n[StringUtil.bl(LaunchFlags.p.f)].aa = "control.png";
                }
            }

            // p.bzp now counts every page, item, loose, extra and control. Empty handler and image
            // arrays of matching size are created.
            LaunchFlags.p.bzp = StringUtil.bl(LaunchFlags.p.f);
            LaunchFlags.p.r = new PageHandler[StringUtil.bl(LaunchFlags.p.f) + 1];
            LaunchFlags.p.q = new PageImage[StringUtil.bl(LaunchFlags.p.f) + 1];
            // In AppState.su or large-image mode, each page's handler slot is cleared and
            // FileUtil.az receives the image name of the page's entry.
            if (AppState.su | useLargeImages)
            {
                LaunchFlags.p.q = new PageImage[StringUtil.bl(LaunchFlags.p.f) + 1];
                LaunchFlags.p.n = (GameList.GameEntry[])ArrayHelper.a(LaunchFlags.p.n, new GameList.GameEntry[StringUtil.bl(LaunchFlags.p.f) + 1]);
                int pageLast = StringUtil.bl(LaunchFlags.p.q);
                for (int pageIndex = 1; pageIndex <= pageLast; pageIndex++)
                {
                    LaunchFlags.p.r[pageIndex] = null;
                    FileUtil.az(LaunchFlags.p.n[pageIndex].aa);
                }
            }

            // Most per-page arrays are padded to twenty slots past the last page. p.l is the
            // exception and gets two.
            LaunchFlags.p.h = (int[])ArrayHelper.a(LaunchFlags.p.h, new int[StringUtil.bl(LaunchFlags.p.f) + 20 + 1]);
            LaunchFlags.p.o = (int[])ArrayHelper.a(LaunchFlags.p.o, new int[StringUtil.bl(LaunchFlags.p.f) + 20 + 1]);
            LaunchFlags.p.p = (double[])ArrayHelper.a(LaunchFlags.p.p, new double[StringUtil.bl(LaunchFlags.p.f) + 20 + 1]);
            LaunchFlags.p.f = (string[])ArrayHelper.a(LaunchFlags.p.f, new string[StringUtil.bl(LaunchFlags.p.f) + 20 + 1]);
            LaunchFlags.p.n = (GameList.GameEntry[])ArrayHelper.a(LaunchFlags.p.n, new GameList.GameEntry[StringUtil.bl(LaunchFlags.p.f) + 20 + 1]);
            LaunchFlags.p.m = (bool[])ArrayHelper.a(LaunchFlags.p.m, new bool[StringUtil.bl(LaunchFlags.p.f) + 20 + 1]);
            LaunchFlags.p.k = (int[])ArrayHelper.a(LaunchFlags.p.k, new int[StringUtil.bl(LaunchFlags.p.f) + 20 + 1]);
            LaunchFlags.p.l = (int[])ArrayHelper.a(LaunchFlags.p.l, new int[StringUtil.bl(LaunchFlags.p.f) + 1 + 1]);
            LaunchFlags.p.g = (string[])ArrayHelper.a(LaunchFlags.p.g, new string[StringUtil.bl(LaunchFlags.p.f) + 20 + 1]);
            LaunchFlags.p.i = (int[])ArrayHelper.a(LaunchFlags.p.i, new int[StringUtil.bl(LaunchFlags.p.f) + 20 + 1]);
            LaunchFlags.p.j = (int[])ArrayHelper.a(LaunchFlags.p.j, new int[StringUtil.bl(LaunchFlags.p.f) + 20 + 1]);
            // nk runs only when neither AppState.au nor AppState.su is set.
            if (!AppState.au & !AppState.su)
            {
                nk();
            }
        }

        // Switching runs after a rebuild, or when AppState.te, p.b or AppState.py differs from the
        // values recorded at the last switch (bfj, bfi, bfk). Because | binds tighter than ||, the
        // whole condition is a plain OR of the four tests.
        if (rebuilt || bfj != AppState.te | bfi != LaunchFlags.p.b || bfk != AppState.py)
        {
            if (rebuilt)
            {
                asx = true;
                AppState.py = 1;
                // After a rebuild the view returns to AppState.py = 1 and the caption scroll
                // offset is set to 60000.
                captionRowScroll.X = 60000;
            }

            LaunchFlags.aa = LaunchFlags.bzn;
            if (rebuilt)
            {
                // After a rebuild the selection starts at the first row, unless a saved selection
                // is restored below.
                AppState.oq = 1;
                AppState.np = 1;
            }

            if (!AppState.su)
            {
                // A saved selection is restored on the page of the saved page's title, where the new
                // menu has it (a page added since, as Last Played after a first game, moves it along),
                // so a stale page index is not applied to another page.
                if (bfe is not null)
                {
                    int savedPage = Array.IndexOf(LaunchFlags.p.f, bfe[bfg], 1, LaunchFlags.p.bzp);
                    // Array.IndexOf returns -1 when the title is not found, and the search starts
                    // at index 1. A positive result therefore means a real page was matched. The
                    // saved view, selection and row are applied only right after a rebuild.
                    if (savedPage > 0 & rebuilt & !AppState.su)
                    {
                        AppState.py = bfa;
                        LaunchFlags.p.b = savedPage;
                        AppState.oq = bfc;
                        AppState.np = bfd;
                        AppState.jf = false;
                    }
                }
            }
            else if (bff is not null && (StringUtil.bl(bff) == LaunchFlags.p.bzp))
            {
                bool sameSubPages = true;
                int subLast = LaunchFlags.p.bzp;
                for (int subIndex = 1; subIndex <= subLast; subIndex++)
                {
                    if (StringCompare.a(bff[subIndex], LaunchFlags.p.f[subIndex], false) != 0)
                    {
                        sameSubPages = false;
                        break;
                    }
                }

                if (sameSubPages & rebuilt)
                {
                    if (!AppState.su)
                    {
                        AppState.py = 2;
                        LaunchFlags.p.b = bfg;
                        AppState.oq = bfc;
                        AppState.np = bfd;
                    }
                    else
                    {
                        LaunchFlags.p.b = bfh;
                    }
                }
            }

            // The switch applies when p.b lies within the bounds of p.n; otherwise the else branch
            // shows an empty text row.
            if (StringUtil.bl(LaunchFlags.p.n) >= LaunchFlags.p.b)
            {
                if (LaunchFlags.p.m[LaunchFlags.p.b] | !LaunchFlags.p.m[LaunchFlags.p.b])
                {
                    // Moving to another page without a rebuild while AppState.py is 1 sends the
                    // selection back to the first row.
                    if ((!AppState.su && !(bfi == LaunchFlags.p.b)) & !rebuilt & AppState.py == 1)
                    {
                        AppState.oq = 1;
                        AppState.np = 1;
                    }

                    // AppState.al is reset when the page index changed since the last switch.
                    if ((!(bfi == LaunchFlags.p.b) & LaunchFlags.p.m[1]))
                    {
                        AppState.al = 0;
                    }

                    if (!AppState.su)
                    {
                        if (StringUtil.bl(GameList.j) >= LaunchFlags.p.b)
                        {
                            // The selected page's contents become the shown list. The reserved
                            // page 1 instead shows a single placeholder entry whose d is ||TEXT||.
                            GameList.i = GameList.j[LaunchFlags.p.b];
                            if ((LaunchFlags.p.b == 1 & !AppState.an))
                            {
                                GameList.i = new GameList.GameEntry[2];
                                GameList.i[1].d = "||TEXT||";
                            }
                        }

                        if (AppState.sp)
                        {
                            GameList.i[0].q = "BIGIMAGES2";
                        }

                        GameList.i[0].z = "PROCESSEDLIST";
                    }

                    // Outside AppState.su, AppState.te is set to the position recorded for this
                    // page.
                    if (!AppState.su && StringUtil.bl(LaunchFlags.p.l) >= LaunchFlags.p.b & LaunchFlags.p.m[1])
                    {
                        AppState.te = LaunchFlags.p.l[LaunchFlags.p.b];
                    }

                    // In AppState.su mode the selected row follows the page index, and the page's
                    // image name goes to BackgroundImages.cu. The page entry is copied into the
                    // list only when AppState.tm, tn and tk are all set.
                    if (AppState.su)
                    {
                        AppState.np = 1;
                        AppState.oq = LaunchFlags.p.b;
                        AppState.mo = -20;
                        BackgroundImages.cu = LaunchFlags.p.n[LaunchFlags.p.b].aa;
                        if ((AppState.tm & AppState.tn & AppState.tk))
                        {
                            GameList.i[AppState.oq] = LaunchFlags.p.n[LaunchFlags.p.b];
                        }

                        // ak(false) is called unless AppState.ak is set; any exception it throws
                        // is ignored.
                        try
                        {
                            if (!AppState.ak)
                            {
                                ak(false);
                            }
                        }
                        catch (Exception)
                        {
                        }
                    }

                    if (AppState.su | useLargeImages)
                    {
                        GameList.i[0].q = "BIGIMAGES";
                        GameList.i[0].z = "PROCESSEDLIST";
                        if (useLargeImages)
                        {
                            GameList.i[0].q = "BIGIMAGES2";
                        }
                    }

                    if (AppState.sp)
                    {
                        GameList.i[0].q = "BIGIMAGES2";
                    }

                    // With AppState.py at 1, slot 0 becomes a header. In AppState.su mode it takes
                    // the whole page entry; otherwise its i, g and f are cleared and its name e is
                    // set to the page's name. Other views outside AppState.su clear that name.
                    if (AppState.py == 1)
                    {
                        if (AppState.su)
                        {
                            GameList.i[0] = LaunchFlags.p.n[LaunchFlags.p.b];
                        }
                        else
                        {
                            GameList.i[0].i = "";
                            GameList.i[0].g = "";
                            GameList.i[0].f = "";
                            GameList.i[0].e = LaunchFlags.p.n[LaunchFlags.p.b].e;
                        }
                    }
                    else if (!AppState.su)
                    {
                        GameList.i[0].e = "";
                    }

                    // AppState.oo is set to the number of leading entries that have a name or a d
                    // value, stopping at the first entry with both empty. With entries 1 and 2
                    // filled and entry 3 blank, oo becomes 2. If entry 1 is blank, oo keeps its
                    // previous value.
                    int entryLast = StringUtil.bl(GameList.i);
                    for (int entryIndex = 1; entryIndex <= entryLast; entryIndex++)
                    {
                        if ((StringCompare.a(GameList.i[entryIndex].e, "", false) == 0 & StringCompare.a(GameList.i[entryIndex].d, "", false) == 0))
                        {
                            break;
                        }

                        AppState.oo = entryIndex;
                    }

                    GameList.i[0].z = "PROCESSEDLIST";
                    if (AppState.su)
                    {
                        GameList.i[0].q = "BIGIMAGES";
                    }

                    if (useLargeImages)
                    {
                        GameList.i[0].q = "BIGIMAGES2";
                    }

                    // These record the view and position just applied, so an unchanged later call
                    // skips this block.
                    bfk = AppState.py;
                    bfj = AppState.te;
                    // The list path, emulator index and display mode are taken from the selected
                    // page. The loose, extra and control pages record no list path, so they keep
                    // page 2's.
                    int listPage = LaunchFlags.p.g[LaunchFlags.p.b] is null ? 2 : LaunchFlags.p.b;
                    AppState.pc = LaunchFlags.p.g[listPage];
                    EmulatorRegistry.bl = LaunchFlags.p.i[listPage];
                    AppState.hx = LaunchFlags.p.j[listPage];
                    AppState.mo = -20;
                    BackgroundImages.cu = "";
                    // AppState.bx.d() is called only when bx is set.
                    if (!(AppState.bx is null))
                    {
                        AppState.bx.d();
                    }

                    bfi = LaunchFlags.p.b;
                    // Slot 0's d is cleared when p.m[1] is true.
                    if (LaunchFlags.p.m[1])
                    {
                        GameList.i[0].d = "";
                    }
                }
                else
                {
                    // The page index is past p.n. With AppState.py at 1 and p.m[1] true, slot 0
                    // becomes a ||TEXT|| row titled from p.f when the index fits there.
                    // AppState.mo becomes 1 only when LaunchFlags.w equals 1.
                    if ((AppState.py == 1 & LaunchFlags.p.m[1]))
                    {
                        BackgroundImages.cu = "";
                        if (LaunchFlags.w == 1d)
                        {
                            AppState.mo = 1;
                        }

                        if (!AppState.su)
                        {
                            AppState.oq = 1;
                            AppState.np = 1;
                        }

                        GameList.i[0].i = "";
                        GameList.i[0].g = "";
                        GameList.i[0].f = "";
                        GameList.i[0].d = "||TEXT||";
                        if (!AppState.su)
                        {
                            AppState.oo = 1;
                        }

                        GameList.i[0].z = "PROCESSEDLIST";
                        if (StringUtil.bl(LaunchFlags.p.f) >= LaunchFlags.p.b & LaunchFlags.p.b > 0)
                        {
                            GameList.i[0].e = LaunchFlags.p.f[LaunchFlags.p.b];
                        }
                    }
                }

                // The last page seen is recorded whether or not the index fitted p.n.
                bfi = LaunchFlags.p.b;
            }
        }

        if (rebuilt)
        {
            // After a rebuild, bfi is set to -1, so for any non-negative p.b the next call sees a
            // page change and runs the switch block again.
            bfi = -1;
        }

        // The selection is saved only when AppState.tk, tm and tn are all set.
        if (AppState.tk & AppState.tm & AppState.tn)
        {
            if (!AppState.su)
            {
                // Outside AppState.su, a new page or row is saved unless AppState.py is 50. With
                // AppState.py at 2, slot 0's name is cleared first.
                if ((bfg != LaunchFlags.p.b || bfc != AppState.oq) && AppState.py != 50)
                {
                    if (!AppState.su && AppState.py == 2)
                    {
                        GameList.i[0].e = "";
                    }

                    bfa = AppState.py;
                    bfe = LaunchFlags.p.f;
                    // bfe keeps the titles up to p.bzp, which are the range searched when a saved
                    // selection is restored after a rebuild.
                    bfe = (string[])ArrayHelper.a(bfe, new string[LaunchFlags.p.bzp + 1]);
                    bfg = LaunchFlags.p.b;
                    bfc = AppState.oq;
                    bfd = AppState.np;
                }
            }
            else if (bfh != LaunchFlags.p.b)
            {
                // In AppState.su mode only the page index and the titles are kept, and only when
                // the page changed.
                bfh = LaunchFlags.p.b;
                bff = LaunchFlags.p.f;
                bff = (string[])ArrayHelper.a(bff, new string[LaunchFlags.p.bzp + 1]);
            }
        }

        // A selection of 0 is raised to 1.
        if (AppState.oq == 0)
        {
            AppState.oq = 1;
        }

        // In AppState.su or AppState.sp mode, when PathConstants.h is set and AppState.ji is not
        // yet StartPageImageList, ji is switched to it, jj becomes notselected and lf runs.
        // Because ji is set, lf runs at most once until ji changes again.
        if ((AppState.su | AppState.sp) & PathConstants.h & !(AppState.ji == PathConstants.BakSelected.StartPageImageList))
        {
            AppState.jj = PathConstants.BakSelected.notselected;
            AppState.ji = PathConstants.BakSelected.StartPageImageList;
            lf();
        }

        return true;
    }
}

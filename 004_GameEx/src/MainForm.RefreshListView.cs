/*
 * Refreshes the shown game list while nf is 16, working almost entirely through shared static
 * state in AppState, BrowseState, GameList, EmulatorRegistry and ScrollState. When to is false it
 * may start the zoom and then resets a few flags; once to is set, a pass stores the last-list
 * keys, picks a theme file, snapshots the cursor and filter fields, and pushes onto or pops from
 * the BrowseState.bd history. It then reads the LIST_SETTINGS section for te into the image and
 * background flags. Finally it decides whether a full rebuild is needed, and either rebuilds in
 * place through pw and im or hands the ti snapshot to StartWorker. The snapshot has to be taken
 * before the push or pop, because the forced going-back path writes it back into the popped entry.
 * When tm is set and te is neither 30 nor 1170, the method instead moves nf to 5.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Xml.Linq;
using AxWMPLib;
using Console = System.Console;

public partial class MainForm : Form
{

    /// <summary>
    /// Rebuilds or reloads the shown game list. reuseState keeps the saved last-list status, back
    /// history, cursor reset and image caches untouched. skipListSettings skips rereading the
    /// per-list LIST_SETTINGS section. forceRebuild requests a full rebuild and may also be set
    /// inside the method for certain list types.
    /// </summary>
    private void RefreshListView(bool reuseState, bool skipListSettings, bool forceRebuild)
    {
        // The whole body is skipped when bhw is true and no rebuild was forced. In that case even
        // bjf keeps the value it had from the previous call.
        if (forceRebuild || !bhw)
        {
            // bjf is cleared on every call that gets past the guard. It is set again only in the
            // forced going-back path further down, so after the call it shows whether that path
            // overwrote the popped history entry during this call.
            bjf = false;
            // Everything else depends on nf being 16. For any other nf, the call ends after
            // clearing bjf.
            if (AppState.nf == 16)
            {
                // Because rj is cleared at the start of every state-16 pass, it can be true at the
                // going-back test near the end only if one of the calls made in between sets it.
                AppState.rj = false;
                // The first entry into this state starts the zoom animation at 0.06, and the flag
                // `to` keeps it from restarting.
                if (AppState.ti == 50 || AppState.ti == 17 && AppState.te == 10 && !BrowseState.bc)
                {
                    // The enclosing test reads as ti == 50, or else ti == 17 together with te ==
                    // 10 and bc false, because && binds tighter than ||. Once to is true, later
                    // calls skip the w reset, so the zoom value is not set back to 0.06.
                    if (!AppState.to)
                    {
                        AppState.to = true;
                        // 0.06 is above the 0.01 threshold tested below, so a draw for te 400 to
                        // 405 in this same pass takes the inset-rectangle path.
                        ScrollState.w = 0.06;
                    }
                }

                // The expression uses the non-short-circuit operator |, so every comparison is
                // evaluated, and 400 is tested twice. A zoom factor w above 0.01 draws a centred,
                // shrunken rectangle inset by w of half the screen on each side. Example: with
                // fe=1920 and w=0.06, x is 1+960*0.06=58.6 and the width is 1+2*(960-57.6)=1805.8.
                // Below that threshold, the full screen is drawn instead.
                if (AppState.te == 400 | AppState.te == 402 | AppState.te == 403 | AppState.te == 401 | AppState.te == 400 | AppState.te == 404 | AppState.te == 405)
                {
                    // For the vertical axis, with fc=1080 and w=0.06, y is 1+540*0.06=33.4 and the
                    // height is 1+2*(540-32.4)=1016.2. The second rectangle always starts at 0,0
                    // and takes its size from al.cnl.a() and al.cnl.b().
                    if (ScrollState.w > 0.01)
                        DisplayConfig.al.m(new RectangleF(Convert.ToSingle(1 + AppState.fd / 2.0 * ScrollState.w), Convert.ToSingle(1 + AppState.fc / 2.0 * ScrollState.w), Convert.ToSingle(1 + 2 * (AppState.fd / 2.0 - AppState.fd / 2.0 * ScrollState.w)), Convert.ToSingle(1 + 2 * (AppState.fc / 2.0 - AppState.fc / 2.0 * ScrollState.w))), new Rectangle(0, 0, DisplayConfig.al.cnl.a(), DisplayConfig.al.cnl.b()), 255);
                    else
                        DisplayConfig.es.ai(new Rectangle(0, 0, AppState.fd, AppState.fc), DisplayConfig.al, DisplayConfig.ev);
                }

                // @or is zeroed on every state-16 pass, before the branch on to, whichever way
                // that branch goes.
                AppState.@or = 0;

                // Setting to in the zoom start above also sends this same pass into the else
                // branch, so a pass that starts the zoom never runs the reset block here.
                if (!AppState.to)
                {
                    // The null check guards bx. bx is used again further down, where d() is called
                    // on it, under the same kind of check.
                    if (AppState.bx is not null)
                        AppState.bx.a();

                    kh();

                    // Clearing jb lets the theme check further down run again the next time a pass
                    // reaches it, because that block sets jb and runs only while jb is false.
                    bie = false;
                    AppState.jb = false;
                    if (AppState.to && AppState.te == 30 && EmulatorRegistry.bl == 600 && EmulatorRegistry.bl == 600 && ChatState.ao)
                    {
                        var notice = "";

                        if (ChatState.@as)
                            notice += AppConfig2.ConfigValues.q;

                        if (StringCompare.a(notice, "", false) != 0)
                            vl(notice, 10);
                    }
                }
                else
                {
                    // In the branch taken while to is true, te 30 skips both hiding h and j and
                    // the possible kk call.
                    if (AppState.te != 30)
                    {
                        // Whenever either control is visible, both are hidden together. |
                        // evaluates both Visible reads.
                        if (h.Visible | j.Visible)
                        {
                            h.Visible = false;
                            j.Visible = false;
                        }

                        // kk(false, false) runs only when none of q, cax, h() or jd holds, je is
                        // set and jc is not. je is cleared whenever this outer guard passes, so kk
                        // does not run again until je is set once more.
                        if (!ConfigParser.q & !Options.cax & !ConfigParser.h() & !AppState.jd)
                        {
                            if (AppState.je & !AppState.jc)
                                kk(false, false);
                            AppState.je = false;
                        }
                    }

                    // The main refresh runs when tm is false or te is 30 or 1170. With tm true and
                    // any other te, the final else branch runs instead and hands over to state 5.
                    if (!AppState.tm | AppState.te == 30 | AppState.te == 1170)
                    {
                        // ki() is called for every te that reaches the main refresh except 30 and
                        // 1170.
                        if (AppState.te != 30 && AppState.te != 1170)
                            ki();

                        if (AppState.tm)
                            ChoiceList.t = true;

                        // When tl is true, every remaining step is skipped: the INI save, history,
                        // settings, cache clearing and rebuild.
                        if (!AppState.tl)
                        {
                            // Types 30, 1170, 400 to 410, 501 and 504 never reach the LastStatus
                            // save. The switch below then exempts a further set of types.
                            if (AppState.te != 30 && AppState.te != 1170 && !(AppState.te >= 400 & AppState.te <= 410) && AppState.te != 504 && AppState.te != 501)
                            {
                                // For example, te 20 falls to default and, when reuseState is
                                // false, overwrites every LastStatus key. te 17 is listed, so the
                                // keys keep the values from the last type that was saved.
                                switch (AppState.te)
                                {
                                    case 11:
                                    case 12:
                                    case 13:
                                    case 14:
                                    case 15:
                                    case 16:
                                    case 17:
                                    case 18:
                                    case 85:
                                    case 111:
                                    case 112:
                                    case 113:
                                    case 114:
                                    case 115:
                                    case 116:
                                    case 117:
                                    case 341:
                                    case 403:
                                    case 404:
                                    case 601:
                                    case 700:
                                    case 2011:
                                    case 2012:
                                    case 2013:
                                    case 2014:
                                    case 4000:
                                    case 4001:
                                    case 4002:
                                        break;

                                    default:
                                        {
                                            if (!reuseState)
                                            {
                                                // Saves the current filter, emulator, list type and
                                                // game, so the last list can be restored on the next
                                                // start. The list types in the cases above are not
                                                // saved.
                                                AppState.IniReader.b("LastStatus", "SpecialFilter", AppState.pc);
                                                // MaxGames is written with dfz and op, unlike the
                                                // string keys around it. op is the same count that
                                                // RebuildAppList reads as its loop limit.
                                                AppState.IniReader.dfz("LastStatus", "MaxGames", AppState.op);
                                                AppState.IniReader.b("LastStatus", "OldSpecialFilter", AppState.la);
                                                AppState.IniReader.b("LastStatus", "CurEmulator", EmulatorRegistry.bl.ToString());
                                                AppState.IniReader.b("LastStatus", "ListType", AppState.te.ToString());
                                                AppState.IniReader.b("LastStatus", "CurBak", AppState.jj.ToString());
                                                AppState.IniReader.b("LastStatus", "GameName", GameList.q.e);
                                                it(AppState.cat + @"\DATA\LastList.txt");
                                            }

                                            break;
                                        }
                                }
                            }

                            bie = false;
                            ChoiceList.t = true;

                            // jb makes the theme choice run at most once until it is cleared
                            // again. The only clearing shown is in the branch taken while to is
                            // false.
                            if (!AppState.jb)
                            {
                                AppState.jb = true;
                                // No theme file is switched unless BackupOptions.h is set.
                                // Otherwise d keeps whatever file it already holds.
                                if (BackupOptions.h)
                                {
                                    int themeListType;
                                    // While going back, the theme follows the list type of the
                                    // entry being returned to. That is one below the current index
                                    // when one exists, otherwise the current slot.
                                    if (!BrowseState.bc)
                                        themeListType = AppState.te;
                                    else if (BrowseState.be > 1)
                                        themeListType = BrowseState.bd[BrowseState.be - 1].b;
                                    else
                                        themeListType = BrowseState.bd[BrowseState.be].b;
                                    // Lists that are not flagged in GameList.t and are not among
                                    // the excluded types use the general theme file, reloaded only
                                    // when it differs from the one loaded. The other lists switch
                                    // to the per-emulator theme ini when its path differs and the
                                    // emulator has a name. If that ini is missing, only the
                                    // emulator's scroller text is loaded.
                                    if ((!GameList.t[themeListType].a && !(themeListType == 20)) & !(themeListType == 21) & !(themeListType == 1001) & !(themeListType == 1003) & !(themeListType == 1004))
                                    {
                                        // d is reloaded from path g only when e.a() and d.a()
                                        // differ. That reload is followed by sk with an empty
                                        // string and a layout pass at the fd by fc size, the same
                                        // size used for the full-screen rectangle above.
                                        if (StringCompare.a(BackupOptions.e.a(), BackupOptions.d.a(), false) != 0)
                                        {
                                            BackupOptions.d = new IniFile(BackupOptions.g);
                                            sk("");
                                            ApplyThemeLayout(AppState.fd, AppState.fc, false, true);
                                        }
                                    }
                                    else if (StringCompare.a(StringUtil.aj(BackupOptions.d.a()), StringUtil.aj(AppState.cat + @"\THEMES\" + AppState.IniReader.dgb("THEME", "") + @"\" + EmulatorRegistry.bf[EmulatorRegistry.bl].aj + ".ini"), false) != 0 && StringCompare.a(EmulatorRegistry.bf[EmulatorRegistry.bl].aj, "", false) != 0)
                                    {
                                        // Both branches build the same scroller path, aj plus
                                        // "_scroller.txt" in the theme's MEDIA folder. For aj
                                        // "abc" it ends in \MEDIA\abc_scroller.txt. Only the first
                                        // branch replaces d and calls ApplyThemeLayout.
                                        if (Logger.dho(AppState.cat + @"\THEMES\" + AppState.IniReader.dgb("THEME", "") + @"\" + EmulatorRegistry.bf[EmulatorRegistry.bl].aj + ".ini"))
                                        {
                                            BackupOptions.d = new IniFile(AppState.cat + @"\THEMES\" + AppState.IniReader.dgb("THEME", "") + @"\" + EmulatorRegistry.bf[EmulatorRegistry.bl].aj + ".ini");
                                            ApplyThemeLayout(AppState.fd, AppState.fc, false, true);
                                            string scrollerFile = EmulatorRegistry.bf[EmulatorRegistry.bl].aj + "_scroller.txt";
                                            sk(AppState.cat + @"\THEMES\" + AppState.IniReader.dgb("THEME", "") + @"\MEDIA\" + scrollerFile);
                                        }
                                        else
                                        {
                                            string scrollerFile = EmulatorRegistry.bf[EmulatorRegistry.bl].aj + "_scroller.txt";
                                            sk(AppState.cat + @"\THEMES\" + AppState.IniReader.dgb("THEME", "") + @"\MEDIA\" + scrollerFile);
                                        }
                                    }
                                }
                            }

                            // gd() runs only while FontFactory.x is false and te is not 8. A pass
                            // with te 8 leaves x false, so the next pass with another type still
                            // calls it.
                            if (!FontFactory.x & AppState.te != 8)
                            {
                                FontFactory.x = true;
                                gd();
                            }

                            // When ti is 30, avh is set to cover the whole fd by fc area from 0,0.
                            if (AppState.ti == 30)
                            {
                                avh.X = 0;
                                avh.Y = 0;
                                avh.Width = AppState.fd;
                                avh.Height = AppState.fc;
                            }

                            // jn records the list's value before any change, unless the old state
                            // is being reused.
                            if (!reuseState)
                                AppState.jn = AppState.jj;

                            // Snapshots the cursor, selection and filter state before the history
                            // push or pop below changes it. The forced-rebuild path writes these
                            // values back into the history entry when going back.
                            bif = AppState.oq; big = AppState.np; bih = AppState.rc; bii = AppState.re; bij = AppState.rd; bik = AppState.ou; bil = AppState.nu; bim = AppState.ot; bin = AppState.nv; bio = AppState.os; bip = AppState.nw; biq = AppState.ny; bir = AppState.nz; bis = GameList.q.d; bit = GameList.i[AppState.oq].p; biu = GameList.i[AppState.oq].l; biv = GameList.i[AppState.oq].s; biw = GameList.i[AppState.oq].t; bix = GameList.q.e; biy = GameList.i[1].p; biz = GameList.i[1].r; bja = GameList.i[1].e; bjb = AppState.rr; bjc = AppState.la; bjd = EmulatorRegistry.bk; bje = AppState.ti;

                            if (!reuseState)
                            {
                                // No push happens while bc is true. That case is handled by the
                                // pop further down instead.
                                if (!BrowseState.bc)
                                {
                                    // For te 20, the push is skipped only when the current
                                    // emulator's cx is set and df(bl) also returns true. Any other
                                    // te passes this test.
                                    if (AppState.te != 20 || AppState.te == 20 && (!EmulatorRegistry.bf[EmulatorRegistry.bl].cx || !df(EmulatorRegistry.bl)))
                                    {
                                        // Types 45, 551, 300 and 135, and a pass with tu set,
                                        // leave the history unchanged.
                                        if (AppState.te != 45 && AppState.te != 551 && AppState.te != 300 && AppState.te != 135 && !AppState.tu)
                                        {
                                            // Pushes the current cursor, filter, list type and
                                            // emulator onto the back history at index
                                            // BrowseState.be, then makes the new list type and
                                            // emulator current and advances the index. The current
                                            // list type is copied only after the old one has been
                                            // saved into field b, so the pushed entry keeps the
                                            // list being left.
                                            BrowseState.bd[BrowseState.be].n = AppState.rr; BrowseState.bd[BrowseState.be].e = AppState.oq; BrowseState.bd[BrowseState.be].f = AppState.np; BrowseState.bd[BrowseState.be].p = AppState.rc; BrowseState.bd[BrowseState.be].m = AppState.re; BrowseState.bd[BrowseState.be].o = AppState.rd; BrowseState.bd[BrowseState.be].g = AppState.ou; BrowseState.bd[BrowseState.be].h = AppState.nu; BrowseState.bd[BrowseState.be].i = AppState.ot; BrowseState.bd[BrowseState.be].j = AppState.nv; BrowseState.bd[BrowseState.be].k = AppState.os; BrowseState.bd[BrowseState.be].l = AppState.nw; BrowseState.bd[BrowseState.be].c = AppState.ny; BrowseState.bd[BrowseState.be].d = AppState.nz; BrowseState.bd[BrowseState.be].bsr = GameList.q.e; BrowseState.bd[BrowseState.be].q = GameList.q.d; BrowseState.bd[BrowseState.be].t = GameList.i[AppState.oq].p; BrowseState.bd[BrowseState.be].y = GameList.i[AppState.oq].t; BrowseState.bd[BrowseState.be].r = GameList.i[AppState.oq].l; BrowseState.bd[BrowseState.be].s = GameList.i[AppState.oq].s; BrowseState.bd[BrowseState.be].u = GameList.i[1].p; BrowseState.bd[BrowseState.be].v = GameList.i[1].r; BrowseState.bd[BrowseState.be].w = GameList.i[1].e; BrowseState.bd[BrowseState.be].x = AppState.la; BrowseState.bd[BrowseState.be].b = AppState.ti; BrowseState.bd[BrowseState.be].z = EmulatorRegistry.bk; AppState.ti = AppState.te; EmulatorRegistry.bk = EmulatorRegistry.bl; BrowseState.be++;
                                            // When the push runs one past the last usable slot,
                                            // entries 2..n shift down by one and the oldest at
                                            // slot 1 is dropped. The index is then pinned to the
                                            // last slot. Example: with a last index of 20,
                                            // reaching 21 moves slot 2 to 1 through slot 21 to 20
                                            // and sets the index to 20.
                                            if (BrowseState.be == StringUtil.bl(BrowseState.bd) + 1)
                                            {
                                                for (int last = StringUtil.bl(BrowseState.bd) - 1, i = 1; i <= last; i++)
                                                    BrowseState.bd[i] = BrowseState.bd[i + 1];
                                                BrowseState.be = StringUtil.bl(BrowseState.bd);
                                            }
                                        }
                                    }
                                }

                                // tu is cleared whether or not it blocked the push, so a set tu
                                // suppresses at most one push.
                                AppState.tu = false;

                                // Going back pops one level only when an earlier entry exists,
                                // because slot 0 is never restored. The popped entry's list type
                                // and emulator also become the "previous" ones, so the next push
                                // records them.
                                if (BrowseState.bc && BrowseState.be - 1 > 0)
                                {
                                    BrowseState.be--;

                                    AppState.rr = BrowseState.bd[BrowseState.be].n; AppState.oq = BrowseState.bd[BrowseState.be].e; AppState.np = BrowseState.bd[BrowseState.be].f; AppState.ot = BrowseState.bd[BrowseState.be].i; AppState.nv = BrowseState.bd[BrowseState.be].j; AppState.os = BrowseState.bd[BrowseState.be].k; AppState.nw = BrowseState.bd[BrowseState.be].l; AppState.ou = BrowseState.bd[BrowseState.be].g; AppState.nu = BrowseState.bd[BrowseState.be].h; AppState.ny = BrowseState.bd[BrowseState.be].c; AppState.nz = BrowseState.bd[BrowseState.be].d; AppState.te = BrowseState.bd[BrowseState.be].b; AppState.pc = BrowseState.bd[BrowseState.be].x; EmulatorRegistry.bl = BrowseState.bd[BrowseState.be].z; AppState.ti = AppState.te; EmulatorRegistry.bk = EmulatorRegistry.bl;
                                }

                                // Clamps an index left one past the end so later reads of bd[be]
                                // stay within the array.
                                if (BrowseState.be == StringUtil.bl(BrowseState.bd) + 1)
                                    BrowseState.be = StringUtil.bl(BrowseState.bd);

                                // This reset comes after the push or pop, so it also overrides
                                // cursor values just restored from history. jg is cleared with the
                                // fields, so the reset happens only once.
                                if (AppState.jg && !ScrollState.d && !ScrollState.e)
                                {
                                    AppState.np = 1; AppState.oq = 1; AppState.nu = 1; AppState.ou = 1; AppState.nw = 1; AppState.os = 1; AppState.ny = 1; AppState.nz = 1; AppState.ot = 1; AppState.nv = 1; AppState.jg = false;
                                }
                            }

                            // Both groups call ge, fx and kd(true, true) once, and only while bhp
                            // is false, h is set and ea is off. They differ in rx, which is false
                            // for 110 to 117, 403 and 404 and true for 10 to 18 and 601. Only the
                            // first group touches dr.
                            switch (AppState.te)
                            {
                                case 110:
                                case 111:
                                case 112:
                                case 113:
                                case 114:
                                case 115:
                                case 116:
                                case 117:
                                case 403:
                                case 404:
                                    {
                                        if (!bhp & BackupOptions.h & !AppState.ea)
                                        {
                                            ge();
                                            fx();
                                            kd(true, true);
                                        }

                                        // bhp is set after the first call, so the ge, fx and kd
                                        // sequence runs at most once while bhp stays true.
                                        bhp = true;
                                        AppState.rx = false;
                                        // bb receives dr by ref, so it can replace the stored
                                        // value. It is called only when hi returns a nonzero
                                        // result for dr.
                                        if (HandleHelper.hi(AppState.dr) != 0)
                                            HandleHelper.bb(ref AppState.dr);
                                        break;
                                    }
                                case 10:
                                case 11:
                                case 12:
                                case 13:
                                case 14:
                                case 15:
                                case 16:
                                case 17:
                                case 18:
                                case 601:
                                    {
                                        if (!bhp & BackupOptions.h & !AppState.ea)
                                        {
                                            ge();
                                            fx();
                                            kd(true, true);
                                        }

                                        bhp = true;
                                        AppState.rx = true;
                                        break;
                                    }
                            }

                            // A type flagged in GameList.t[te].a sets bhp without running the ge,
                            // fx and kd sequence.
                            if (GameList.t[AppState.te].a)
                                bhp = true;

                            Launcher.d();

                            // cx is cleared and bx.d() is called on every pass that gets here,
                            // whatever reuseState is.
                            BrowseState.cx = "";
                            if (AppState.bx is not null)
                                AppState.bx.d();

                            // al is zeroed only for a fresh list. With reuseState set, it keeps
                            // its value, like the caches below.
                            if (!reuseState)
                                AppState.al = 0;
                            // The array is replaced by a new zeroed one of the same length, which
                            // clears it without changing its size.
                            if (!reuseState && ScrollState.p.o is not null)
                                ScrollState.p.o = new int[StringUtil.bl(ScrollState.p.o) + 1];

                            if (ScrollState.p.r is not null & !reuseState)
                            {
                                // Each cached item is disposed of and released separately.
                                // Swallowing the error lets one failing entry not stop cleanup of
                                // the rest.
                                for (int lastIndex = StringUtil.bl(ScrollState.p.r), i = 0; i <= lastIndex; i++)
                                {
                                    if (ScrollState.p.r[i] is not null)
                                    {
                                        try
                                        {
                                            ScrollState.p.r[i].diz();
                                        }
                                        catch
                                        {
                                        }

                                        try
                                        {
                                            ScrollState.p.r[i] = null;
                                        }
                                        catch
                                        {
                                        }
                                    }
                                }
                            }

                            // Resets the cursor to 1 when it points past the last game, so the
                            // GameList.i[@or] reads below stay in range.
                            if (AppState.oq > StringUtil.bl(GameList.i))
                                AppState.oq = 1;
                            if (!reuseState)
                            {
                                // u takes the entry under the cursor and v the te it belongs to.
                                // oq has just been checked against the upper bound of GameList.i,
                                // so the index is in range.
                                GameList.u = GameList.i[AppState.oq];
                                GameList.v = AppState.te;
                                AppState.ab = 0;
                                DisplayConfig.a(ref DisplayConfig.eo);
                                BrowseState.cy = "";
                            }

                            // The settings block runs only while bie is false, and it sets bie at
                            // once.
                            if (!bie)
                            {
                                bie = true;
                                // List settings are read only when ea is on, bd is off and the
                                // caller did not pass skipListSettings. Otherwise every display
                                // flag keeps its earlier value.
                                bool settingsLocked = AppState.bd;
                                if (AppState.ea & !settingsLocked && !skipListSettings)
                                {
                                    // sl and sm are cleared before the section is read. sl is set
                                    // again only by a wheel list, and sm is not set again in this
                                    // method.
                                    AppState.sl = false;
                                    AppState.sm = false;
                                    // The old sv and qk values are kept so the cache and
                                    // background resets below can tell whether the new settings
                                    // changed them.
                                    bool previousLargeImages = AppState.sv;
                                    bool previousBackground = AppState.qk;
                                    string sectionSuffix = "";
                                    string sectionKey = AppState.te.ToString();
                                    // Example: te 226 with emulator bl 5 gives sectionKey "20" and
                                    // suffix "_EMU_5", so the section read is
                                    // "LIST_SETTINGS_20_EMU_5".
                                    switch (AppState.te)
                                    {
                                        case 20:
                                        case 220:
                                        case 222:
                                        case 224:
                                        case 226:
                                        case 228:
                                            {
                                                sectionSuffix = "_EMU_" + EmulatorRegistry.bl.ToString();
                                                sectionKey = "20";
                                                break;
                                            }
                                    }

                                    // Types 80 to 89 take key "8" and keep the empty suffix, so
                                    // they share one section and no emulator number is added.
                                    switch (AppState.te)
                                    {
                                        case 80:
                                        case 81:
                                        case 82:
                                        case 83:
                                        case 84:
                                        case 85:
                                        case 86:
                                        case 87:
                                        case 88:
                                        case 89:
                                            {
                                                sectionKey = "8";
                                                break;
                                            }
                                    }

                                    // Example: te 3300 reads section "LIST_SETTINGS_8", the same
                                    // section as te 85.
                                    if (AppState.te >= 3200 & AppState.te <= 3500)
                                        sectionKey = "8";

                                    // Most list types read their own section, "LIST_SETTINGS_"
                                    // plus the type number. Emulator lists share section "20" with
                                    // an "_EMU_<n>" suffix, for example "LIST_SETTINGS_20_EMU_3".
                                    // Types 80 to 89 and 3200 to 3500 read section "8".
                                    AppState.mb = ConfigParser.dgz(IniReader.a("LIST_SETTINGS_" + sectionKey + sectionSuffix, "DisplayBackgroundImageEmu", ""));
                                    // The default is "True", so when the key is missing lz ends up
                                    // false and qk true, which keeps the background shown.
                                    AppState.lz = !ConfigParser.dgz(IniReader.a("LIST_SETTINGS_" + sectionKey + sectionSuffix, "DisplayBackgroundImage", "True"));
                                    AppState.so = ConfigParser.dgz(IniReader.a("LIST_SETTINGS_" + sectionKey + sectionSuffix, "DisplayStartPageMenuImage", "False"));
                                    AppState.sq = ConfigParser.dgz(IniReader.a("LIST_SETTINGS_" + sectionKey + sectionSuffix, "DisplayStartPageMenuImage2", "False"));
                                    AppState.sp = ConfigParser.dgz(IniReader.a("LIST_SETTINGS_" + sectionKey + sectionSuffix, "DisplayStartPageListNotForceBakSnap", "False"));
                                    // After this step qk is always the inverse of lz. Later steps
                                    // that set lz false also set qk true, which keeps the two in
                                    // step.
                                    if (AppState.lz)
                                    {
                                        AppState.qk = false;
                                    }
                                    else
                                    {
                                        AppState.qk = true;
                                    }

                                    // DisplayImageList is checked for each of its accepted values
                                    // in turn, and at most one block matches. "3" gives large and
                                    // small images, "1" gives large only, "2" gives small only,
                                    // "true" gives the plain image list and "false" turns images
                                    // off. The small-image flag st survives only when sr is set. A
                                    // value that matches none of these leaves the earlier flags as
                                    // they were.
                                    if (StringCompare.a(IniReader.a("LIST_SETTINGS_" + sectionKey + sectionSuffix, "DisplayImageList", "False"), "3", false) == 0)
                                    {
                                        AppState.st = true;
                                        AppState.sv = true;
                                        AppState.si = true;
                                        AppState.sl = false;
                                        if (!AppState.sr)
                                            AppState.st = false;
                                    }

                                    if (StringCompare.a(IniReader.a("LIST_SETTINGS_" + sectionKey + sectionSuffix, "DisplayImageList", "False"), "1", false) == 0)
                                    {
                                        AppState.st = false;
                                        AppState.sv = true;
                                        AppState.si = true;
                                        AppState.sl = false;
                                    }

                                    if (StringCompare.a(IniReader.a("LIST_SETTINGS_" + sectionKey + sectionSuffix, "DisplayImageList", "False"), "2", false) == 0)
                                    {
                                        AppState.st = true;
                                        AppState.sv = false;
                                        AppState.si = true;
                                        AppState.sl = false;
                                        if (!AppState.sr)
                                            AppState.st = false;
                                    }

                                    if (StringCompare.a(StringUtil.aj(IniReader.a("LIST_SETTINGS_" + sectionKey + sectionSuffix, "DisplayImageList", "False")), "true", false) == 0)
                                    {
                                        AppState.st = false;
                                        AppState.sv = false;
                                        AppState.si = true;
                                        AppState.sl = false;
                                    }

                                    // The "false" block does not touch sl. sl was already cleared
                                    // above, so it stays false unless the wheel setting below sets
                                    // it.
                                    if (StringCompare.a(StringUtil.aj(IniReader.a("LIST_SETTINGS_" + sectionKey + sectionSuffix, "DisplayImageList", "False")), "false", false) == 0)
                                    {
                                        AppState.st = false;
                                        AppState.sv = false;
                                        AppState.si = false;
                                    }

                                    // Checked after DisplayImageList, so a wheel list overrides
                                    // any image layout and both start-page menu images.
                                    if (StringCompare.a(StringUtil.aj(IniReader.a("LIST_SETTINGS_" + sectionKey + sectionSuffix, "DisplayWheelList", "False")), "true", false) == 0)
                                    {
                                        AppState.st = false;
                                        AppState.sv = false;
                                        AppState.si = false;
                                        AppState.sl = true;
                                        AppState.so = false;
                                        AppState.so = false;
                                        AppState.sq = false;
                                    }

                                    // The image cache is cleared when the large-image choice
                                    // changes, so images sized for the old layout are not reused.
                                    if (AppState.si & !(previousLargeImages == AppState.sv))
                                        if (AppState.bx is not null)
                                            AppState.bx.d();

                                    // The same list of types appears in the switch that sets sn
                                    // further down. Any type listed here loses the first
                                    // start-page menu image.
                                    bool allowMenuImage = true;
                                    switch (AppState.te)
                                    {
                                        case 1:
                                        case 3:
                                        case 5:
                                        case 7:
                                        case 10:
                                        case 13:
                                        case 14:
                                        case 15:
                                        case 16:
                                        case 17:
                                        case 18:
                                        case 25:
                                        case 29:
                                        case 60:
                                        case 110:
                                        case 111:
                                        case 113:
                                        case 117:
                                        case 130:
                                        case 131:
                                        case 132:
                                        case 133:
                                        case 134:
                                        case 135:
                                        case 221:
                                        case 223:
                                        case 225:
                                        case 227:
                                        case 229:
                                        case 304:
                                        case 399:
                                        case 500:
                                        case 501:
                                        case 503:
                                        case 504:
                                        case 601:
                                        case 1001:
                                        case 1002:
                                        case 1003:
                                        case 1004:
                                        case 1005:
                                        case 2010:
                                        case 2014:
                                        case 2020:
                                        case 2221:
                                        case 2223:
                                        case 2225:
                                        case 2227:
                                            {
                                                allowMenuImage = false;
                                                break;
                                            }
                                    }

                                    // The first start-page menu image is allowed only with large
                                    // images, outside the type 8, 80–89 and 3200–3500 lists, and
                                    // outside the types excluded in the switch above. The second
                                    // menu image is allowed only for those grouped lists, and only
                                    // without large images.
                                    if (!(AppState.si & AppState.sv & (AppState.te != 8 && (AppState.te < 80 || AppState.te > 89) && !(AppState.te >= 3200 & AppState.te <= 3500)) & allowMenuImage))
                                        AppState.so = false;

                                    // Example: te 85 with si true and sv false keeps sq. te 85
                                    // with sv true, or te 20 in any case, clears sq.
                                    if (!(AppState.si & (AppState.te == 8 || AppState.te >= 80 && AppState.te <= 89 || AppState.te >= 3200 & AppState.te <= 3500) & !AppState.sv))
                                        AppState.sq = false;

                                    // A change in whether the background is shown clears the
                                    // cached background path and the current game's image entry.
                                    // Setting mp to -20 then makes the next draw reload it.
                                    if (previousBackground != AppState.qk)
                                    {
                                        // The bounds check keeps the aa write inside GameList.i
                                        // when oq points past its end. dp is cleared in any case.
                                        AppState.dp = "";
                                        if (AppState.oq <= StringUtil.bl(GameList.i))
                                            GameList.i[AppState.oq].aa = "";
                                        AppState.mo = -20;
                                    }
                                }
                            }

                            // This runs even when the settings block was skipped. So a set sq
                            // always leaves sv false and si true for the rest of the pass.
                            if (AppState.sq)
                            {
                                AppState.sv = false;
                                AppState.si = true;
                            }

                            // sn can become true only when to, si and ea all hold, and te is 8 or
                            // 3200 to 3500, so is set, or entry 0's z is "PROCESSEDLIST". For a
                            // type in the list below, sn keeps whatever value it already had.
                            if ((AppState.te == 8 || AppState.te >= 3200 & AppState.te <= 3500 || AppState.so || StringCompare.a(GameList.i[0].z, "PROCESSEDLIST", false) == 0) && AppState.to && AppState.si && AppState.ea)
                            {
                                switch (AppState.te)
                                {
                                    case 1:
                                    case 3:
                                    case 5:
                                    case 7:
                                    case 10:
                                    case 13:
                                    case 14:
                                    case 15:
                                    case 16:
                                    case 17:
                                    case 18:
                                    case 25:
                                    case 29:
                                    case 60:
                                    case 110:
                                    case 111:
                                    case 113:
                                    case 117:
                                    case 130:
                                    case 131:
                                    case 132:
                                    case 133:
                                    case 134:
                                    case 135:
                                    case 221:
                                    case 223:
                                    case 225:
                                    case 227:
                                    case 229:
                                    case 304:
                                    case 399:
                                    case 500:
                                    case 501:
                                    case 503:
                                    case 504:
                                    case 601:
                                    case 1001:
                                    case 1002:
                                    case 1003:
                                    case 1004:
                                    case 1005:
                                    case 2010:
                                    case 2014:
                                    case 2020:
                                    case 2221:
                                    case 2223:
                                    case 2225:
                                    case 2227:
                                        break;

                                    default:
                                        {
                                            AppState.sn = true;
                                            break;
                                        }
                                }

                                // When sn and sv are both true, the background is switched on,
                                // overriding what DisplayBackgroundImage gave lz and qk.
                                if (AppState.sn & AppState.sv)
                                {
                                    AppState.lz = false;
                                    AppState.qk = true;
                                }
                            }
                            else
                            {
                                AppState.sn = false;
                            }

                            // bje is the ti snapshot taken before the history change. Leaving 341,
                            // or entering 341 or 1170, therefore forces a full rebuild.
                            if (bje == 341 | AppState.te == 341 | AppState.te == 1170)
                                forceRebuild = true;

                            switch (AppState.te)
                            {
                                case 20:
                                case 50:
                                case 125:
                                case 220:
                                case 304:
                                case 400:
                                case 401:
                                case 402:
                                case 403:
                                case 404:
                                case 405:
                                case 600:
                                case 700:
                                case 1205:
                                case 2000:
                                case 4000:
                                case 4001:
                                case 4002:
                                    {
                                        forceRebuild = true;
                                        break;
                                    }
                            }

                            // A non-null auv whose IsAlive is true also forces the rebuild path,
                            // so StartWorker is not called while it is alive.
                            if (auv is not null)
                            {
                                if (auv.IsAlive)
                                    forceRebuild = true;
                            }

                            // The first assignment is immediately overwritten, so only -12 takes
                            // effect.
                            BrowseState.ao = -9;

                            BrowseState.ao = -12;

                            // A forced rebuild is handled in place. Otherwise bje is passed by ref
                            // to StartWorker.
                            if (forceRebuild)
                            {
                                // pw receives te by ref, so the te values tested further down in
                                // this path are the ones left after pw returns.
                                pw(ref AppState.te);

                                // When bht is true, only the cursor is fixed. The history
                                // overwrite, the flag resets and the redraw below are all skipped.
                                if (bht)
                                {
                                    // Game indexes start at 1, so a cursor of 0 is moved onto the
                                    // first game before it is used as an index.
                                    if (AppState.oq == 0)
                                        AppState.oq = 1;
                                }
                                else
                                {
                                    if (AppState.oq == 0)
                                        AppState.oq = 1;
                                    if (BrowseState.bc)
                                    {
                                        // When going back with a forced rebuild, the entry just
                                        // popped is overwritten with the snapshot taken before the
                                        // pop. bjf records that this happened.
                                        bjf = true;
                                        BrowseState.bd[BrowseState.be].e = bif;
                                        BrowseState.bd[BrowseState.be].f = big;
                                        BrowseState.bd[BrowseState.be].p = bih;
                                        BrowseState.bd[BrowseState.be].m = bii;
                                        BrowseState.bd[BrowseState.be].o = bij;
                                        BrowseState.bd[BrowseState.be].g = bik;
                                        BrowseState.bd[BrowseState.be].h = bil;
                                        BrowseState.bd[BrowseState.be].i = bim;
                                        BrowseState.bd[BrowseState.be].j = bin;
                                        BrowseState.bd[BrowseState.be].k = bio;
                                        BrowseState.bd[BrowseState.be].l = bip;
                                        BrowseState.bd[BrowseState.be].c = biq;
                                        BrowseState.bd[BrowseState.be].d = bir;
                                        BrowseState.bd[BrowseState.be].q = bis;
                                        BrowseState.bd[BrowseState.be].t = bit;
                                        BrowseState.bd[BrowseState.be].y = biw;
                                        BrowseState.bd[BrowseState.be].r = biu;
                                        BrowseState.bd[BrowseState.be].s = biv;
                                        BrowseState.bd[BrowseState.be].bsr = bix;
                                        BrowseState.bd[BrowseState.be].u = biy;
                                        BrowseState.bd[BrowseState.be].v = biz;
                                        BrowseState.bd[BrowseState.be].w = bja;
                                        // Field b gets bje, the ti from before the pop, rather
                                        // than the type that was just popped. z and x likewise get
                                        // the bjd and bjc snapshots.
                                        BrowseState.bd[BrowseState.be].b = bje;
                                        BrowseState.bd[BrowseState.be].z = bjd;
                                        BrowseState.bd[BrowseState.be].x = bjc;
                                    }

                                    // Going-back mode ends after a rebuild unless rk requests it
                                    // to stay on. rk was set to false when entering state 16.
                                    BrowseState.bc = false;
                                    if (AppState.rj)
                                        BrowseState.bc = true;

                                    // This is the same reset used when the background setting
                                    // changes: mo becomes -20 and the entry at oq loses its aa
                                    // value. oq is at least 1 at this point.
                                    AppState.mo = -20;
                                    GameList.i[AppState.oq].aa = "";
                                    // dp survives only when BrowseState.bx is true. Even then it
                                    // is cleared for te 800, 801 and 2011, or whenever si is set.
                                    if (!BrowseState.bx)
                                        AppState.dp = "";

                                    if (AppState.te == 800 || AppState.te == 2011 || AppState.te == 801 || AppState.si)
                                        AppState.dp = "";

                                    // ns is held true only while im redraws the current item. im
                                    // is skipped when a start-page menu image will draw instead.
                                    AppState.ns = true;
                                    // Nothing is redrawn unless fk is set. rm is cleared only in
                                    // that case.
                                    if (AppState.fk)
                                    {
                                        AppState.rm = false;
                                        if (!AppState.sn && !AppState.so)
                                            im(AppState.np, AppState.oq, false, false);
                                    }

                                    AppState.ns = false;
                                }
                            }
                            else
                            {
                                // bje is passed by ref, so StartWorker can change the snapshot as
                                // well as read it.
                                StartWorker(ref bje);
                            }
                        }
                    }
                    else
                    {
                        // This branch runs only when tm is true and te is neither 30 nor 1170. oi
                        // keeps the te that was current when the hand-over to state 5 happened.
                        AppState.oi = AppState.te; // build B's oj here is A's oi (MainForm.cs sets it so); A's oj is the music state
                        // Any pz value other than 1 becomes 2. A list flagged in GameList.t[...].b
                        // also forces pz to 2 when ea is off. After that, the app switches to
                        // state 5.
                        if (AppState.pz != 1)
                            AppState.pz = 2;
                        if (GameList.t[AppState.te].b & AppState.pz == 1 && !AppState.ea)
                            AppState.pz = 2;
                        AppState.nf = 5;

                        // atc is cleared on every hand-over. lb, kb and kj are then called in that
                        // order, and only when fk is set.
                        atc = false;
                        if (AppState.fk)
                        {
                            lb(false, false);
                            kb();
                            kj(true, true, true, 0, 0);
                        }
                    }
                }
            }
        }
    }

}

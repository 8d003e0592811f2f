/*
 * Acts on the list row at index AppState.oq according to AppState.te. The methods share static
 * state and take no arguments: te, oq, np, the GameList.i rows and the paired Playlist.k and
 * Playlist.b arrays. RestoreListSelection and SyncSelectionFromTrack only set oq and np, either
 * from stored keys or from an entry of BrowseState.bd. ProcessPendingCommand and
 * ProcessSecondaryCommand branch on te and on fields of row GameList.i[oq]. Most branches forward
 * to another te through Keys10p, and others rebuild or extend the playlist arrays from list rows.
 * Each returns true when a branch acted; the te 17 and 117 branches do their real work only after
 * ScrollState.w has counted down over repeated calls.
 */
using Microsoft.VisualBasic.CompilerServices;
using System;
using System.Windows.Forms;

public partial class MainForm : Form {
    /// <summary>
    /// Sets oq and np to 1. It replaces them with stored values only when ScrollState.e or
    /// ScrollState.d is set and none of BrowseState.bc, te == 304 and ScrollState.o holds. Both
    /// values come from AppState.IniReader.a in section INTERNAL with 1 as the third argument.
    /// </summary>
    private void RestoreListSelection() {
        // Both start at 1, so a skipped restore leaves them at 1 rather than at their previous
        // values.
        global::AppState.oq = 1;
        global::AppState.np = 1;
        // The & evaluates both sides. The restore is skipped whenever BrowseState.bc is set, te is
        // 304 or ScrollState.o is set.
        if ((global::ScrollState.e || global::ScrollState.d) & !(global::BrowseState.bc || global::AppState.te == 304 || global::ScrollState.o)) {
            // The key text ends in ScrollState.m's text, so each m has its own pair of keys; with
            // m at 3 the keys are GLaunchListSelected_3 and GLaunchListTop_3.
            global::AppState.oq = global::AppState.IniReader.a("INTERNAL", "GLaunchListSelected_" + global::ScrollState.m.ToString(), 1);
            global::AppState.np = global::AppState.IniReader.a("INTERNAL", "GLaunchListTop_" + global::ScrollState.m.ToString(), 1);
            global::ScrollState.o = false;
        }
    }

    /// <summary>
    /// Copies fields e and f of entry BrowseState.be of BrowseState.bd into oq and np. be must be a
    /// valid index of bd.
    /// </summary>
    private void SyncSelectionFromTrack() {
        global::AppState.oq = global::BrowseState.bd[global::BrowseState.be].e;
        global::AppState.np = global::BrowseState.bd[global::BrowseState.be].f;
    }

    /// <summary>
    /// Returns true when a branch acted and false when te and the selected row match none. The
    /// tests run in order and the first match wins: the yes/25 test, then te 11, 111, 501/2014/504,
    /// 503, 500 and 550, then the row's t against ||Rate||, and last te 17.
    /// </summary>
    private bool ProcessPendingCommand() {
        bool handled = false;
        // aj is applied to the row's d before the test against "yes", and te must also be 25. mr
        // is raised before Keys7p runs.
        if ((global::StringCompare.a(global::StringUtil.aj(global::GameList.i[global::AppState.oq].d), "yes", false) == 0) & global::AppState.te == 25) {
            global::AppState.mr = true;
            this.Keys7p();
            handled = true;
        } else {
            // The row's p is read once, before any Keys10p call, and only the 503 branch uses it.
            string p = global::GameList.i[global::AppState.oq].p;
            // Each forwarding branch calls Keys10p with a follow-on te and true, false, true, then
            // reports handled.
            if (global::AppState.te == 11) {
                this.Keys10p(14, true, false, true);
                handled = true;
            } else if (global::AppState.te == 111) {
                this.Keys10p(114, true, false, true);
                handled = true;
            } else if ((global::AppState.te == 501) | (global::AppState.te == 2014) | (global::AppState.te == 504)) {
                // The branch turns on what ConfigParser.SecondSystemDirStatic returns for
                // IniReader.a("RotatePlus90", "False"). When that is true, nothing is called, mr
                // is lowered, and the call still counts as handled.
                if (global::ConfigParser.SecondSystemDirStatic(global::IniReader.a("RotatePlus90", "False"))) {
                    global::AppState.mr = false;
                    handled = true;
                } else {
                    // EmulatorRegistry.bl is 500 unless te is 2014 or 504, or StringUtil.af
                    // returns a positive result for the row's d and a fixed URL. In those cases it
                    // becomes 501, so te 501 with any other d keeps 500.
                    global::EmulatorRegistry.bl = 500;
                    if ((global::AppState.te == 2014) | (global::AppState.te == 504) | (global::StringUtil.af(global::GameList.i[global::AppState.oq].d, "http://www.hulu.com") > 0)) {
                        global::EmulatorRegistry.bl = 501;
                    }
                    // Keys10p(30) runs after EmulatorRegistry.bl is chosen, and pc, la and the
                    // row's aa are set only after it returns.
                    this.Keys10p(30, true, false, true);
                    global::AppState.pc = "HTML";
                    global::AppState.la = global::AppState.pc;
                    global::GameList.i[global::AppState.oq].aa = "";
                    global::GameList.i[global::AppState.oq].aa = "";
                    handled = true;
                }
            } else if (global::AppState.te == 503) {
                // Only the p read at the top is compared here.
                if (global::StringCompare.a(p, "-|-STARTSEARCH-|-", false) == 0) {
                    this.Keys10p(2010, true, false, true);
                    global::GameList.i[global::AppState.oq].aa = "";
                    // la is tested before it is overwritten with SEARCH below. So jg is raised
                    // only when la held a non-empty value from before this call and BrowseState.bc
                    // is clear.
                    if ((global::StringCompare.a(global::AppState.la, "", false) != 0) && !global::BrowseState.bc) {
                        global::AppState.jg = true;
                    }
                    global::AppState.pc = "SEARCH";
                    global::AppState.la = global::AppState.pc;
                    handled = true;
                } else {
                    // Any other p on te 503 forwards to 504, one of the te values the branch above
                    // accepts.
                    this.Keys10p(504, true, false, true);
                    handled = true;
                }
            } else if (global::AppState.te == 500) {
                // 500 forwards to 501 and 550 to 551, with the same Keys10p arguments as the other
                // forwarding branches.
                this.Keys10p(501, true, false, true);
                handled = true;
            } else if (global::AppState.te == 550) {
                this.Keys10p(551, true, false, true);
                handled = true;
            } else if (global::StringCompare.a(global::GameList.i[global::AppState.oq].t, "||Rate||", false) == 0) {
                this.Keys10p(29, true, false, true);
                global::AppState.pc = "||Rate||";
                global::AppState.la = global::AppState.pc;
                handled = true;
            } else if (global::AppState.te == 17) {
                // w at exactly 1.0 starts the countdown. The view is refreshed through
                // ViewRefresher.a, mr is raised and w drops to 0.89, so later calls skip this
                // block until w is 1.0 again.
                if (global::ScrollState.w == 1.0) {
                    global::ViewRefresher.a(ref global::ViewRefresher.l);
                    global::AppState.mr = true;
                    global::ScrollState.w = 0.89;
                }
                // While w is above zero, each call only lowers it by z and reports handled. The
                // list action below runs on the first call that finds w at or below zero. With z =
                // 0.1 that is the tenth call in all: 0.89 goes to 0.79 on the first call, and to
                // about -0.01 on the ninth. mr, raised for the countdown, is lowered then, or the
                // next list would confirm its row by itself.
                if (global::ScrollState.w > 0.0) {
                    global::ScrollState.w = global::ScrollState.w - global::ScrollState.z;
                    handled = true;
                } else {
                    global::AppState.mr = false;
                    // Keys10p gets 10 and false as its last argument here, where the forwarding
                    // branches pass true.
                    this.Keys10p(10, true, false, false);
                    int slot;
                    int row;
                    string swapPath;
                    // The row's e is matched in turn against bracketed config values. jn, jo and
                    // db are compared with aj applied to both sides, then cx, kq, kr and cp
                    // without it. A row matching none falls to the final else, which branches on
                    // the row's d: -|-CDRIP-|-, -|-CD-|- or anything else.
                    if (global::StringCompare.a(global::StringUtil.aj(global::GameList.i[global::AppState.oq].e), "[" + global::StringUtil.aj(global::AppConfig2.ConfigValues.jn) + "]", false) == 0) {
                        // Resets the playlist to two slots with only slot 1 filled by a fixed
                        // path, calls HandleHelper.bb on AppState.dr and sets n to 1. ProjectData
                        // records and clears any exception, so a failure part way keeps whatever
                        // was assigned before it.
                        try {
                            // FallbackCommands.e and f are cleared together whenever e is
                            // non-empty. The same pair of assignments comes before each rebuild
                            // below.
                            if (global::StringCompare.a(global::FallbackCommands.e, "", false) != 0) {
                                global::FallbackCommands.e = "";
                                global::FallbackCommands.f = "";
                            }
                            global::Playlist.k = new string[2];
                            global::Playlist.b = new global::Playlist.PlaylistEntry[2];
                            global::Playlist.k[1] = @"C:\nothingness.mp3";
                            global::HandleHelper.bb(ref global::AppState.dr);
                            global::Playlist.n = 1;
                        } catch (Exception projectError) {
                            ProjectData.SetProjectError(projectError);
                            ProjectData.ClearProjectError();
                        }
                    } else if (global::StringCompare.a(global::StringUtil.aj(global::GameList.i[global::AppState.oq].e), "[" + global::StringUtil.aj(global::AppConfig2.ConfigValues.jo) + "]", false) == 0) {
                        if (global::StringCompare.a(global::FallbackCommands.e, "", false) != 0) {
                            global::FallbackCommands.e = "";
                            global::FallbackCommands.f = "";
                        }
                        // Walks every slot from 1 to the count taken before the loop, pairing it
                        // with a row index computed from StringUtil.bd(). Convert.ToInt32 rounds,
                        // so with bl(k) at 5 and bd() at 0.5 the product 2.0 gives row 3.
                        global::Playlist.PlaylistEntry[] swapEntry = new global::Playlist.PlaylistEntry[1];
                        int count = global::StringUtil.bl(global::Playlist.k);
                        slot = 1;
                        while (slot <= count) {
                            row = 1 + Convert.ToInt32(global::StringUtil.bd() * (global::StringUtil.bl(global::Playlist.k) - 1));
                            // A swap happens only when row lies between 1 and bl(k) and both
                            // k[row] and k[slot] are non-empty. Path and entry are swapped
                            // together, so k and b stay paired slot by slot; row equal to slot
                            // changes nothing.
                            if (((row > 0) && (row <= global::StringUtil.bl(global::Playlist.k)) && (global::StringCompare.a(global::Playlist.k[row], "", false) != 0)) && (global::StringCompare.a(global::Playlist.k[slot], "", false) != 0)) {
                                swapPath = global::Playlist.k[slot];
                                swapEntry[0] = global::Playlist.b[slot];
                                global::Playlist.b[slot] = global::Playlist.b[row];
                                global::Playlist.b[row] = swapEntry[0];
                                global::Playlist.k[slot] = global::Playlist.k[row];
                                global::Playlist.k[row] = swapPath;
                            }
                            slot++;
                        }
                        global::HandleHelper.bb(ref global::AppState.dr);
                        global::Playlist.n = 1;
                    } else if (global::StringCompare.a(global::StringUtil.aj(global::GameList.i[global::AppState.oq].e), "[" + global::StringUtil.aj(global::AppConfig2.ConfigValues.db) + "]", false) == 0) {
                        // Moves to te 15 with or at 0 and oq and np at 1, then renames row 1, the
                        // new oq, in both e and f. No Keys10p call is made.
                        global::AppState.@or = 0;
                        global::AppState.oq = 1;
                        global::AppState.np = 1;
                        global::AppState.te = 15;
                        global::GameList.i[global::AppState.oq].e = "-|-PLAYLIST-|- ()";
                        global::GameList.i[global::AppState.oq].f = "-|-PLAYLIST-|- ()";
                    } else if (global::StringCompare.a(global::GameList.i[global::AppState.oq].e, "[" + global::AppConfig2.ConfigValues.cx + "]", false) == 0) {
                        // cx passes true as the last Keys10p argument, while kq, kr and cp pass
                        // false.
                        this.Keys10p(403, false, false, true);
                    } else if (global::StringCompare.a(global::GameList.i[global::AppState.oq].e, "[" + global::AppConfig2.ConfigValues.kq + "]", false) == 0) {
                        this.Keys10p(600, false, false, false);
                    } else if (global::StringCompare.a(global::GameList.i[global::AppState.oq].e, "[" + global::AppConfig2.ConfigValues.kr + "]", false) == 0) {
                        this.Keys10p(601, false, false, false);
                    } else if (global::StringCompare.a(global::GameList.i[global::AppState.oq].e, "[" + global::AppConfig2.ConfigValues.cp + "]", false) == 0) {
                        this.Keys10p(18, false, false, false);
                    } else {
                        if (global::StringCompare.a(global::FallbackCommands.e, "", false) != 0) {
                            global::FallbackCommands.e = "";
                            global::FallbackCommands.f = "";
                        }
                        // resetPlaylist becomes true only when the row's e equals jm, compared
                        // without brackets. It is later handed to LoadPlaylist as its first
                        // argument.
                        bool resetPlaylist = false;
                        // For a row whose d is neither -|-CD-|- nor -|-CDRIP-|-,
                        // AppState.IniReader.b gets section GENERAL and key JukeboxPlayList. The
                        // value is empty for the jm row and the row's e otherwise.
                        if ((global::StringCompare.a(global::GameList.i[global::AppState.oq].d, "-|-CD-|-", false) != 0) & (global::StringCompare.a(global::GameList.i[global::AppState.oq].d, "-|-CDRIP-|-", false) != 0)) {
                            if (global::StringCompare.a(global::GameList.i[global::AppState.oq].e, global::AppConfig2.ConfigValues.jm, false) == 0) {
                                global::AppState.IniReader.b("GENERAL", "JukeboxPlayList", "");
                                resetPlaylist = true;
                            } else {
                                // Only k is replaced at this point, not b, before HandleHelper.bb
                                // runs, control f is disabled and n drops to 0. CollectionState.d
                                // is raised.
                                global::AppState.IniReader.b("GENERAL", "JukeboxPlayList", global::GameList.i[global::AppState.oq].e);
                                global::CollectionState.d = true;
                                global::Playlist.k = new string[2];
                                global::Playlist.k[1] = @"C:\nothingness.mp3";
                                global::HandleHelper.bb(ref global::AppState.dr);
                                this.f.Enabled = false;
                                global::Playlist.n = 0;
                            }
                        }
                        if ((global::StringCompare.a(global::GameList.i[global::AppState.oq].d, "-|-CD-|-", false) != 0) & (global::StringCompare.a(global::GameList.i[global::AppState.oq].d, "-|-CDRIP-|-", false) != 0)) {
                            this.CreateInnerPlayList();
                            // LoadPlaylist runs after CreateInnerPlayList and receives
                            // resetPlaylist, which is true only for the jm row. Keys8p follows.
                            this.LoadPlaylist(resetPlaylist, false, false);
                            this.Keys8p();
                        } else if (global::StringCompare.a(global::GameList.i[global::AppState.oq].d, "-|-CDRIP-|-", false) == 0) {
                            // Controls e and d are disabled for the rip and re-enabled afterwards
                            // only when DisplayInfo.b is above zero.
                            this.e.Enabled = false;
                            this.d.Enabled = false;
                            this.CreateInnerPlayList();
                            // With &&, tw is tested only after RipDisc returns true. A false
                            // result or an empty tw skips the whole block, and only the steps
                            // after it run.
                            if (this.RipDisc() && (global::StringCompare.a(global::AppState.tw, "", false) != 0)) {
                                global::AppState.@or = 0;
                                global::AppState.oq = 1;
                                global::AppState.np = 1;
                                global::AppState.te = 15;
                                this.f.Enabled = false;
                                // CollectionState.e is cleared before LoadPlaylist runs with true
                                // as its first argument.
                                global::CollectionState.e = false;
                                this.LoadPlaylist(true, false, false);
                                // Row 1 is renamed to tw plus " (Ripped CD)" before Keys11p is
                                // given that name. The same name is assigned again after the copy
                                // loop.
                                global::GameList.i[global::AppState.oq].e = global::AppState.tw + " (Ripped CD)";
                                this.Keys11p(global::GameList.i[global::AppState.oq].e, "", "", "");
                                if (global::StringCompare.a(global::FallbackCommands.e, "", false) != 0) {
                                    global::FallbackCommands.e = "";
                                    global::FallbackCommands.f = "";
                                }
                                // The playlist restarts at two slots before the copy loop fills it
                                // from the list rows.
                                global::Playlist.k = new string[2];
                                global::Playlist.b = new global::Playlist.PlaylistEntry[2];
                                global::Playlist.k[1] = @"C:\nothingness.mp3";
                                this.f.Enabled = false;
                                global::HandleHelper.bb(ref global::AppState.dr);
                                global::Playlist.n = 0;
                                // CollectionState.b is set to 1 before the copy.
                                // ProcessSecondaryCommand's last branch resets the playlist only
                                // when b is 0 or under its other listed conditions, so later plain
                                // picks append to this list.
                                global::CollectionState.b = 1;
                                // Copies rows from 3 upward, stopping at the first row with an
                                // empty d or after row bl(GameList.i). Whenever slot bl(k) is
                                // already filled, k and b are replaced through ArrayResizer.a by
                                // arrays of length bl(k)+2 and bl(b)+2. The row's d, f, i and e
                                // then go into slot bl(k) of both arrays; b is indexed by k's bl,
                                // so both stay on one slot.
                                int lastRow = global::StringUtil.bl(global::GameList.i);
                                row = 3;
                                while (row <= lastRow) {
                                    if (global::StringCompare.a(global::GameList.i[row].d, "", false) == 0) {
                                        break;
                                    }
                                    if (global::StringCompare.a(global::Playlist.k[global::StringUtil.bl(global::Playlist.k)], "", false) != 0) {
                                        global::Playlist.k = (string[])global::ArrayResizer.a(global::Playlist.k, new string[global::StringUtil.bl(global::Playlist.k) + 1 + 1]);
                                        global::Playlist.b = (global::Playlist.PlaylistEntry[])global::ArrayResizer.a(global::Playlist.b, new global::Playlist.PlaylistEntry[global::StringUtil.bl(global::Playlist.b) + 1 + 1]);
                                    }
                                    global::Playlist.k[global::StringUtil.bl(global::Playlist.k)] = global::GameList.i[row].d;
                                    global::Playlist.b[global::StringUtil.bl(global::Playlist.k)].c = global::GameList.i[row].f;
                                    global::Playlist.b[global::StringUtil.bl(global::Playlist.k)].b = global::GameList.i[row].i;
                                    global::Playlist.b[global::StringUtil.bl(global::Playlist.k)].bzt = global::GameList.i[row].e;
                                    global::Playlist.b[global::StringUtil.bl(global::Playlist.k)].f = global::GameList.i[row].d;
                                    row++;
                                }
                                global::GameList.i[global::AppState.oq].e = global::AppState.tw + " (Ripped CD)";
                                global::Playlist.n = 0;
                                this.f.Enabled = true;
                            }
                            this.Keys8p();
                            // n is 0 after this block whether or not the rip went ahead.
                            global::Playlist.n = 0;
                            if (global::DisplayInfo.b > 0) {
                                this.e.Enabled = true;
                                this.d.Enabled = true;
                            }
                        } else {
                            // Reached for a row whose d is -|-CD-|-. te moves to 15 and row 1 is
                            // renamed and passed to Keys11p. The playlist is then rebuilt from
                            // every row starting at 1.
                            global::Playlist.n = -1;
                            global::AppState.@or = 0;
                            global::AppState.oq = 1;
                            global::AppState.np = 1;
                            global::AppState.te = 15;
                            this.f.Enabled = false;
                            global::Playlist.n = 0;
                            global::HandleHelper.bb(ref global::AppState.dr);
                            // Row 1's e is set before the copy, so b's bzt for row 1 receives
                            // -|-CD-|- (). The trailing * is added only after the loop.
                            global::GameList.i[global::AppState.oq].e = "-|-CD-|- ()";
                            this.Keys11p(global::GameList.i[global::AppState.oq].e, "", "", "");
                            if (global::StringCompare.a(global::FallbackCommands.e, "", false) != 0) {
                                global::FallbackCommands.e = "";
                                global::FallbackCommands.f = "";
                            }
                            global::Playlist.k = new string[2];
                            global::Playlist.b = new global::Playlist.PlaylistEntry[2];
                            global::Playlist.k[1] = @"C:\nothingness.mp3";
                            // As on the rip path, b at 1 makes later picks in
                            // ProcessSecondaryCommand append to this list.
                            global::CollectionState.b = 1;
                            int lastRow = global::StringUtil.bl(global::GameList.i);
                            // Unlike the other copies, this one starts at row 1, so rows 1 and 2
                            // are copied too; growth follows the same bl(k)+2 rule.
                            row = 1;
                            while (row <= lastRow) {
                                if (global::StringCompare.a(global::GameList.i[row].d, "", false) == 0) {
                                    break;
                                }
                                if (global::StringCompare.a(global::Playlist.k[global::StringUtil.bl(global::Playlist.k)], "", false) != 0) {
                                    global::Playlist.k = (string[])global::ArrayResizer.a(global::Playlist.k, new string[global::StringUtil.bl(global::Playlist.k) + 1 + 1]);
                                    global::Playlist.b = (global::Playlist.PlaylistEntry[])global::ArrayResizer.a(global::Playlist.b, new global::Playlist.PlaylistEntry[global::StringUtil.bl(global::Playlist.b) + 1 + 1]);
                                }
                                global::Playlist.k[global::StringUtil.bl(global::Playlist.k)] = global::GameList.i[row].d;
                                global::Playlist.b[global::StringUtil.bl(global::Playlist.k)].c = global::GameList.i[row].f;
                                global::Playlist.b[global::StringUtil.bl(global::Playlist.k)].b = global::GameList.i[row].i;
                                global::Playlist.b[global::StringUtil.bl(global::Playlist.k)].bzt = global::GameList.i[row].e;
                                global::Playlist.b[global::StringUtil.bl(global::Playlist.k)].f = global::GameList.i[row].d;
                                row++;
                            }
                            // or, oq and np are reset again after the loop. Row 1's e gains a
                            // trailing *, so it differs from the name Keys11p received.
                            this.f.Enabled = true;
                            global::AppState.@or = 0;
                            global::AppState.oq = 1;
                            global::AppState.np = 1;
                            global::GameList.i[global::AppState.oq].e = "-|-CD-|- ()*";
                            global::Playlist.n = 0;
                        }
                        // Every path through the final else ends with control f enabled.
                        this.f.Enabled = true;
                    }
                    // handled is true for every path after the countdown, including a cx, kq, kr
                    // or cp match whose only action is Keys10p.
                    handled = true;
                }
            }
        }
        return handled;
    }

    /// <summary>
    /// Returns true when a branch acted. te 117 repeats the te 17 countdown and list actions with
    /// 110 and 115 in place of 10 and 15 and without the kr and cp cases. A run of te values then
    /// forwards through Keys10p. The last branch takes te 110, 114, 115, 116, 10, 14, 15, 16 and 18
    /// and queues the selected row, or the whole list, into Playlist.k and Playlist.b.
    /// </summary>
    private bool ProcessSecondaryCommand() {
        bool handled = false;
        if (global::AppState.te == 117) {
            // Same w countdown as under te 17: the first call with w at 1.0 refreshes the view,
            // raises mr and starts w at 0.89, and each call with w above zero only subtracts z.
            if (global::ScrollState.w == 1.0) {
                global::ViewRefresher.a(ref global::ViewRefresher.l);
                global::AppState.mr = true;
                global::ScrollState.w = 0.89;
            }
            if (global::ScrollState.w > 0.0) {
                global::ScrollState.w = global::ScrollState.w - global::ScrollState.z;
                handled = true;
            } else {
                global::AppState.mr = false;
                // Keys10p gets 110 here where the te 17 path passes 10.
                this.Keys10p(110, true, false, false);
                int slot;
                int row;
                string swapPath;
                // Same bracketed matches as te 17 for jn, jo and db, except that db moves te to
                // 115 instead of 15.
                if (global::StringCompare.a(global::StringUtil.aj(global::GameList.i[global::AppState.oq].e), "[" + global::StringUtil.aj(global::AppConfig2.ConfigValues.jn) + "]", false) == 0) {
                    try {
                        if (global::StringCompare.a(global::FallbackCommands.e, "", false) != 0) {
                            global::FallbackCommands.e = "";
                            global::FallbackCommands.f = "";
                        }
                        global::Playlist.k = new string[2];
                        global::Playlist.b = new global::Playlist.PlaylistEntry[2];
                        global::Playlist.k[1] = @"C:\nothingness.mp3";
                        global::HandleHelper.bb(ref global::AppState.dr);
                        global::Playlist.n = 1;
                    } catch (Exception projectError) {
                        ProjectData.SetProjectError(projectError);
                        ProjectData.ClearProjectError();
                    }
                } else if (global::StringCompare.a(global::StringUtil.aj(global::GameList.i[global::AppState.oq].e), "[" + global::StringUtil.aj(global::AppConfig2.ConfigValues.jo) + "]", false) == 0) {
                    if (global::StringCompare.a(global::FallbackCommands.e, "", false) != 0) {
                        global::FallbackCommands.e = "";
                        global::FallbackCommands.f = "";
                    }
                    global::Playlist.PlaylistEntry[] swapEntry = new global::Playlist.PlaylistEntry[1];
                    int count = global::StringUtil.bl(global::Playlist.k);
                    slot = 1;
                    while (slot <= count) {
                        row = 1 + Convert.ToInt32(global::StringUtil.bd() * (global::StringUtil.bl(global::Playlist.k) - 1));
                        if (((row > 0) && (row <= global::StringUtil.bl(global::Playlist.k)) && (global::StringCompare.a(global::Playlist.k[row], "", false) != 0)) && (global::StringCompare.a(global::Playlist.k[slot], "", false) != 0)) {
                            swapPath = global::Playlist.k[slot];
                            swapEntry[0] = global::Playlist.b[slot];
                            global::Playlist.b[slot] = global::Playlist.b[row];
                            global::Playlist.b[row] = swapEntry[0];
                            global::Playlist.k[slot] = global::Playlist.k[row];
                            global::Playlist.k[row] = swapPath;
                        }
                        slot++;
                    }
                    global::HandleHelper.bb(ref global::AppState.dr);
                    global::Playlist.n = 1;
                } else if (global::StringCompare.a(global::StringUtil.aj(global::GameList.i[global::AppState.oq].e), "[" + global::StringUtil.aj(global::AppConfig2.ConfigValues.db) + "]", false) == 0) {
                    global::AppState.@or = 0;
                    global::AppState.oq = 1;
                    global::AppState.np = 1;
                    global::AppState.te = 115;
                    global::GameList.i[global::AppState.oq].e = "-|-PLAYLIST-|- ()";
                    global::GameList.i[global::AppState.oq].f = "-|-PLAYLIST-|- ()";
                } else if (global::StringCompare.a(global::GameList.i[global::AppState.oq].e, "[" + global::AppConfig2.ConfigValues.cx + "]", false) == 0) {
                    // cx passes false as the last Keys10p argument here, where the te 17 path
                    // passes true.
                    this.Keys10p(403, false, false, false);
                } else if (global::StringCompare.a(global::GameList.i[global::AppState.oq].e, "[" + global::AppConfig2.ConfigValues.kq + "]", false) == 0) {
                    this.Keys10p(600, false, false, false);
                } else {
                    // Rows matching no bracketed value have no jm case here. A non-disc row's e
                    // always goes to IniReader.b under JukeboxPlayList, and LoadPlaylist gets
                    // false as its first argument.
                    if (global::StringCompare.a(global::FallbackCommands.e, "", false) != 0) {
                        global::FallbackCommands.e = "";
                        global::FallbackCommands.f = "";
                    }
                    if ((global::StringCompare.a(global::GameList.i[global::AppState.oq].d, "-|-CD-|-", false) != 0) & (global::StringCompare.a(global::GameList.i[global::AppState.oq].d, "-|-CDRIP-|-", false) != 0)) {
                        global::AppState.IniReader.b("GENERAL", "JukeboxPlayList", global::GameList.i[global::AppState.oq].e);
                    }
                    // k is replaced by two slots and HandleHelper.bb runs for every row type, disc
                    // rows included, before the type test below.
                    global::Playlist.k = new string[2];
                    global::Playlist.k[1] = @"C:\nothingness.mp3";
                    global::HandleHelper.bb(ref global::AppState.dr);
                    this.f.Enabled = false;
                    if ((global::StringCompare.a(global::GameList.i[global::AppState.oq].d, "-|-CD-|-", false) != 0) & (global::StringCompare.a(global::GameList.i[global::AppState.oq].d, "-|-CDRIP-|-", false) != 0)) {
                        this.CreateInnerPlayList();
                        this.LoadPlaylist(false, false, false);
                        this.Keys8p();
                    } else if (global::StringCompare.a(global::GameList.i[global::AppState.oq].d, "-|-CDRIP-|-", false) == 0) {
                        this.e.Enabled = false;
                        this.d.Enabled = false;
                        this.CreateInnerPlayList();
                        // Here & evaluates both sides, but RipDisc is still called first, so tw is
                        // read after the rip as on the te 17 path.
                        if (this.RipDisc() & (global::StringCompare.a(global::AppState.tw, "", false) != 0)) {
                            global::AppState.@or = 0;
                            global::AppState.oq = 1;
                            global::AppState.np = 1;
                            // te moves to 115 here where the te 17 rip path moves to 15.
                            global::AppState.te = 115;
                            this.f.Enabled = false;
                            this.LoadPlaylist(true, false, false);
                            global::GameList.i[global::AppState.oq].e = global::AppState.tw + " (Ripped CD)";
                            this.Keys11p(global::GameList.i[global::AppState.oq].e, "", "", "");
                            if (global::StringCompare.a(global::FallbackCommands.e, "", false) != 0) {
                                global::FallbackCommands.e = "";
                                global::FallbackCommands.f = "";
                            }
                            global::Playlist.k = new string[2];
                            global::Playlist.b = new global::Playlist.PlaylistEntry[2];
                            global::Playlist.k[1] = @"C:\nothingness.mp3";
                            this.f.Enabled = false;
                            global::HandleHelper.bb(ref global::AppState.dr);
                            global::Playlist.n = 0;
                            global::CollectionState.b = 1;
                            int lastRow = global::StringUtil.bl(global::GameList.i);
                            // As on screen 17, the copy starts at row 3: rows 1 and 2 queue the
                            // entire list.
                            row = 3;
                            while (row <= lastRow) {
                                if (global::StringCompare.a(global::GameList.i[row].d, "", false) == 0) {
                                    break;
                                }
                                if (global::StringCompare.a(global::Playlist.k[global::StringUtil.bl(global::Playlist.k)], "", false) != 0) {
                                    global::Playlist.k = (string[])global::ArrayResizer.a(global::Playlist.k, new string[global::StringUtil.bl(global::Playlist.k) + 1 + 1]);
                                    global::Playlist.b = (global::Playlist.PlaylistEntry[])global::ArrayResizer.a(global::Playlist.b, new global::Playlist.PlaylistEntry[global::StringUtil.bl(global::Playlist.b) + 1 + 1]);
                                }
                                global::Playlist.k[global::StringUtil.bl(global::Playlist.k)] = global::GameList.i[row].d;
                                global::Playlist.b[global::StringUtil.bl(global::Playlist.k)].c = global::GameList.i[row].f;
                                global::Playlist.b[global::StringUtil.bl(global::Playlist.k)].b = global::GameList.i[row].i;
                                global::Playlist.b[global::StringUtil.bl(global::Playlist.k)].bzt = global::GameList.i[row].e;
                                global::Playlist.b[global::StringUtil.bl(global::Playlist.k)].f = global::GameList.i[row].d;
                                row++;
                            }
                            global::GameList.i[global::AppState.oq].e = global::AppState.tw + " (Ripped CD)";
                            global::Playlist.n = 0;
                            this.f.Enabled = true;
                        }
                        this.Keys8p();
                        // As under te 17, controls e and d stay disabled when DisplayInfo.b is
                        // zero or below.
                        if (global::DisplayInfo.b > 0) {
                            this.e.Enabled = true;
                            this.d.Enabled = true;
                        }
                    } else {
                        // This is the same CD rebuild as under te 17, but te becomes 115 and row 1
                        // gets the * name in f as well as e.
                        global::Playlist.n = -1;
                        global::AppState.@or = 0;
                        global::AppState.oq = 1;
                        global::AppState.np = 1;
                        global::AppState.te = 115;
                        this.f.Enabled = false;
                        global::Playlist.n = 0;
                        global::HandleHelper.bb(ref global::AppState.dr);
                        global::GameList.i[global::AppState.oq].e = "-|-CD-|- ()";
                        this.Keys11p(global::GameList.i[global::AppState.oq].e, "", "", "");
                        if (global::StringCompare.a(global::FallbackCommands.e, "", false) != 0) {
                            global::FallbackCommands.e = "";
                            global::FallbackCommands.f = "";
                        }
                        global::Playlist.k = new string[2];
                        global::Playlist.b = new global::Playlist.PlaylistEntry[2];
                        global::Playlist.k[1] = @"C:\nothingness.mp3";
                        global::CollectionState.b = 1;
                        int lastRow = global::StringUtil.bl(global::GameList.i);
                        row = 1;
                        while (row <= lastRow) {
                            if (global::StringCompare.a(global::GameList.i[row].d, "", false) == 0) {
                                break;
                            }
                            if (global::StringCompare.a(global::Playlist.k[global::StringUtil.bl(global::Playlist.k)], "", false) != 0) {
                                global::Playlist.k = (string[])global::ArrayResizer.a(global::Playlist.k, new string[global::StringUtil.bl(global::Playlist.k) + 1 + 1]);
                                global::Playlist.b = (global::Playlist.PlaylistEntry[])global::ArrayResizer.a(global::Playlist.b, new global::Playlist.PlaylistEntry[global::StringUtil.bl(global::Playlist.b) + 1 + 1]);
                            }
                            global::Playlist.k[global::StringUtil.bl(global::Playlist.k)] = global::GameList.i[row].d;
                            global::Playlist.b[global::StringUtil.bl(global::Playlist.k)].c = global::GameList.i[row].f;
                            global::Playlist.b[global::StringUtil.bl(global::Playlist.k)].b = global::GameList.i[row].i;
                            global::Playlist.b[global::StringUtil.bl(global::Playlist.k)].bzt = global::GameList.i[row].e;
                            global::Playlist.b[global::StringUtil.bl(global::Playlist.k)].f = global::GameList.i[row].d;
                            row++;
                        }
                        this.f.Enabled = true;
                        // The second reset after the loop leaves oq on row 1 for the * rename.
                        global::AppState.@or = 0;
                        global::AppState.oq = 1;
                        global::AppState.np = 1;
                        global::GameList.i[global::AppState.oq].e = "-|-CD-|- ()*";
                        global::GameList.i[global::AppState.oq].f = "-|-CD-|- ()*";
                        global::Playlist.n = 0;
                    }
                    // n is set to 0 and f is enabled after every row type in this else.
                    global::Playlist.n = 0;
                    this.f.Enabled = true;
                }
                handled = true;
            }
        } else if (global::AppState.te == 12) {
            this.Keys10p(15, true, false, true);
            handled = true;
        } else if (global::AppState.te == 13) {
            this.Keys10p(16, true, false, true);
            handled = true;
        } else if (global::AppState.te == 112) {
            this.Keys10p(115, true, false, true);
            handled = true;
        } else if (global::AppState.te == 113) {
            this.Keys10p(116, true, false, true);
            handled = true;
        } else if (global::AppState.te == 601) {
            // The row's d goes to IniReader.b under section Visualize and key Current before
            // Keys10p(600) runs.
            global::AppState.IniReader.b("Visualize", "Current", global::GameList.i[global::AppState.oq].d);
            this.Keys10p(600, true, false, true);
            handled = true;
        } else if (global::AppState.te == 221) {
            this.Keys10p(222, true, false, true);
            handled = true;
        } else if (global::AppState.te == 223) {
            this.Keys10p(224, true, false, true);
            handled = true;
        } else if (global::AppState.te == 227) {
            this.Keys10p(228, true, false, true);
            handled = true;
        } else if (global::AppState.te == 225) {
            this.Keys10p(226, true, false, true);
            handled = true;
        } else if (global::AppState.te == 2221) {
            this.Keys10p(2222, true, false, true);
            handled = true;
        } else if (global::AppState.te == 2223) {
            this.Keys10p(2224, true, false, true);
            handled = true;
        } else if (global::AppState.te == 2225) {
            this.Keys10p(2226, true, false, true);
            handled = true;
        } else if (global::AppState.te == 2227) {
            this.Keys10p(2228, true, false, true);
            handled = true;
        } else if (global::AppState.te == 1) {
            this.Keys10p(2, true, false, true);
            handled = true;
        } else if (global::AppState.te == 3) {
            this.Keys10p(4, true, false, true);
            handled = true;
        } else if (global::AppState.te == 5) {
            this.Keys10p(6, true, false, true);
            handled = true;
        } else if ((global::AppState.te == 110) | (global::AppState.te == 601) | (global::AppState.te == 114) | (global::AppState.te == 115) | (global::AppState.te == 116) | (global::AppState.te == 10) | (global::AppState.te == 14) | (global::AppState.te == 15) | (global::AppState.te == 16) | (global::AppState.te == 18)) {
            // The view is refreshed through ViewRefresher.a before any playlist change.
            global::ViewRefresher.a(ref global::ViewRefresher.l);
            // The reset needs three things: t is not 1CLICK, d is not ENTIRELISTYOUTUBE, and
            // CollectionState.b is 0 or d is ENTIRELIST or FallbackCommands.e is non-empty. &
            // binds tighter than &&, so the first two tests are grouped. With b set to 1 here, a
            // later plain or ADDENTIRELIST row appends, while ENTIRELIST starts over.
            if ((global::StringCompare.a(global::GameList.i[global::AppState.oq].t, "1CLICK", false) != 0) & (global::StringCompare.a(global::GameList.i[global::AppState.oq].d, "ENTIRELISTYOUTUBE", false) != 0) && ((global::CollectionState.b == 0) | (global::StringCompare.a(global::GameList.i[global::AppState.oq].d, "ENTIRELIST", false) == 0) | (global::StringCompare.a(global::FallbackCommands.e, "", false) != 0))) {
                if (global::StringCompare.a(global::FallbackCommands.e, "", false) != 0) {
                    global::FallbackCommands.e = "";
                    global::FallbackCommands.f = "";
                }
                // Two slots, the fixed path in slot 1, HandleHelper.bb on dr and n at 1, the same
                // reset as the jn case under te 17.
                global::Playlist.k = new string[2];
                global::Playlist.b = new global::Playlist.PlaylistEntry[2];
                global::Playlist.k[1] = @"C:\nothingness.mp3";
                global::HandleHelper.bb(ref global::AppState.dr);
                global::Playlist.n = 1;
                global::CollectionState.b = 1;
            }
            // Three list-wide commands in d: ENTIRELISTYOUTUBE builds a URL and leaves at once,
            // and the other two copy rows into the playlist.
            if ((global::StringCompare.a(global::GameList.i[global::AppState.oq].d, "ENTIRELISTYOUTUBE", false) == 0) | (global::StringCompare.a(global::GameList.i[global::AppState.oq].d, "ENTIRELIST", false) == 0) | (global::StringCompare.a(global::GameList.i[global::AppState.oq].d, "ADDENTIRELIST", false) == 0)) {
                if (global::StringCompare.a(global::GameList.i[global::AppState.oq].d, "ENTIRELISTYOUTUBE", false) == 0) {
                    // This early return skips the mr reset at the end. It moves te to 30 with nf
                    // at 16 and tl, tm and to cleared.
                    this.BuildPlaylistUrl(false, true, false);
                    global::AppState.nf = 16;
                    global::AppState.tm = false;
                    global::AppState.to = false;
                    global::AppState.te = 30;
                    global::AppState.tl = false;
                    handled = true;
                    return handled;
                }
                int lastRow = global::StringUtil.bl(global::GameList.i);
                // The copy starts at row 3 and ends at the first row with an empty d. Growth and
                // slot use follow the bl(k)+2 rule of the other copies.
                int row = 3;
                while (row <= lastRow) {
                    if (global::StringCompare.a(global::GameList.i[row].d, "", false) == 0) {
                        break;
                    }
                    if (global::StringCompare.a(global::GameList.i[global::AppState.oq].d, "ENTIRELISTYOUTUBE", false) != 0) {
                        if (global::StringCompare.a(global::Playlist.k[global::StringUtil.bl(global::Playlist.k)], "", false) != 0) {
                            global::Playlist.k = (string[])global::ArrayResizer.a(global::Playlist.k, new string[global::StringUtil.bl(global::Playlist.k) + 1 + 1]);
                            global::Playlist.b = (global::Playlist.PlaylistEntry[])global::ArrayResizer.a(global::Playlist.b, new global::Playlist.PlaylistEntry[global::StringUtil.bl(global::Playlist.b) + 1 + 1]);
                        }
                        global::Playlist.k[global::StringUtil.bl(global::Playlist.k)] = global::GameList.i[row].d;
                        global::Playlist.b[global::StringUtil.bl(global::Playlist.k)].c = global::GameList.i[row].f;
                        global::Playlist.b[global::StringUtil.bl(global::Playlist.k)].b = global::GameList.i[row].i;
                        global::Playlist.b[global::StringUtil.bl(global::Playlist.k)].bzt = global::GameList.i[row].e;
                        global::Playlist.b[global::StringUtil.bl(global::Playlist.k)].f = global::GameList.i[row].d;
                    }
                    row++;
                }
            } else {
                // Of the te values reaching here, only 10, 14, 15, 16 and 18 qualify, and only
                // when Playlist.o is set and slot bl(k) already holds this row's d. kx is raised,
                // and n moves from 1 to bl(k)-1 when bl(k) exceeds 1; with bl(k) at 4 and n at 1,
                // n becomes 3.
                if (((global::AppState.te != 110) & (global::AppState.te != 111) & (global::AppState.te != 112) & (global::AppState.te != 113) & (global::AppState.te != 114) & (global::AppState.te != 115) & (global::AppState.te != 116) & (global::AppState.te != 117)) && (global::Playlist.o && (global::StringCompare.a(global::Playlist.k[global::StringUtil.bl(global::Playlist.k)], global::GameList.i[global::AppState.oq].d, false) == 0))) {
                    global::AppState.kx = true;
                    if (((global::StringUtil.bl(global::Playlist.k) > 1) & (global::Playlist.n == 1))) {
                        global::Playlist.n = global::StringUtil.bl(global::Playlist.k) - 1;
                    }
                    this.Keys24p(global::AppConfig2.ConfigValues.ip);
                }
                // A row whose t is not 1CLICK is queued unless slot bl(k) already holds its d.
                // Picking one row twice in a row adds it once, but it can be queued again after
                // another row.
                if (global::StringCompare.a(global::GameList.i[global::AppState.oq].t, "1CLICK", false) != 0) {
                    if (global::StringCompare.a(global::Playlist.k[global::StringUtil.bl(global::Playlist.k)], global::GameList.i[global::AppState.oq].d, false) != 0) {
                        // For any t other than 1CLICKJUKE, the row is appended. A filled last slot
                        // first grows both arrays by the bl+2 rule, and Keys24p gets ay; an empty
                        // last slot is filled as it stands.
                        if (global::StringCompare.a(global::GameList.i[global::AppState.oq].t, "1CLICKJUKE", false) != 0) {
                            if (global::StringCompare.a(global::Playlist.k[global::StringUtil.bl(global::Playlist.k)], "", false) != 0) {
                                global::Playlist.k = (string[])global::ArrayResizer.a(global::Playlist.k, new string[global::StringUtil.bl(global::Playlist.k) + 1 + 1]);
                                global::Playlist.b = (global::Playlist.PlaylistEntry[])global::ArrayResizer.a(global::Playlist.b, new global::Playlist.PlaylistEntry[global::StringUtil.bl(global::Playlist.b) + 1 + 1]);
                                this.Keys24p(global::AppConfig2.ConfigValues.ay);
                            }
                            // For te 110 to 117, asw is set to true.
                            if (((global::AppState.te == 110) | (global::AppState.te == 111) | (global::AppState.te == 112) | (global::AppState.te == 113) | (global::AppState.te == 114) | (global::AppState.te == 115) | (global::AppState.te == 116) | (global::AppState.te == 117))) {
                                asw = true;
                            }
                        } else {
                            // A 1CLICKJUKE row replaces the playlist. Keys24p gets ip, k and b
                            // restart at one element each and are then grown through
                            // ArrayResizer.a, HandleHelper.bb runs and n drops to 0.
                            this.Keys24p(global::AppConfig2.ConfigValues.ip);
                            global::Playlist.k = new string[1];
                            global::Playlist.b = new global::Playlist.PlaylistEntry[1];
                            global::Playlist.k = (string[])global::ArrayResizer.a(global::Playlist.k, new string[global::StringUtil.bl(global::Playlist.k) + 1 + 1]);
                            global::Playlist.b = (global::Playlist.PlaylistEntry[])global::ArrayResizer.a(global::Playlist.b, new global::Playlist.PlaylistEntry[global::StringUtil.bl(global::Playlist.b) + 1 + 1]);
                            global::HandleHelper.bb(ref global::AppState.dr);
                            global::Playlist.n = 0;
                        }
                        // The row's d, f, i and e land in slot bl(k) of k and b. b is indexed by
                        // k's bl, so the pair stays aligned.
                        global::Playlist.k[global::StringUtil.bl(global::Playlist.k)] = global::GameList.i[global::AppState.oq].d;
                        global::Playlist.b[global::StringUtil.bl(global::Playlist.k)].c = global::GameList.i[global::AppState.oq].f;
                        global::Playlist.b[global::StringUtil.bl(global::Playlist.k)].f = global::GameList.i[global::AppState.oq].d;
                        global::Playlist.b[global::StringUtil.bl(global::Playlist.k)].b = global::GameList.i[global::AppState.oq].i;
                        global::Playlist.b[global::StringUtil.bl(global::Playlist.k)].bzt = global::GameList.i[global::AppState.oq].e;
                    }
                } else {
                    // For a 1CLICK row, n becomes one less than the row's m, so m at 5 gives 4,
                    // and HandleHelper.bb runs. On te 110 to 117, te then moves to 405 when it was
                    // 110 and to 404 otherwise, nf becomes 16, tl, tm and to are cleared, and the
                    // method returns at once.
                    global::Playlist.n = global::GameList.i[global::AppState.oq].m - 1;
                    global::HandleHelper.bb(ref global::AppState.dr);
                    if ((global::AppState.te == 110) | (global::AppState.te == 111) | (global::AppState.te == 112) | (global::AppState.te == 113) | (global::AppState.te == 114) | (global::AppState.te == 115) | (global::AppState.te == 116) | (global::AppState.te == 117)) {
                        global::AppState.tl = false;
                        global::AppState.tm = false;
                        global::AppState.to = false;
                        global::AppState.nf = 16;
                        if (global::AppState.te != 110) {
                            global::AppState.te = 404;
                        } else {
                            global::AppState.te = 405;
                        }
                        global::AppState.mr = false;
                        handled = true;
                        return handled;
                    }
                }
            }
            // Every path of the last branch that does not return early lowers mr and reports
            // handled.
            global::AppState.mr = false;
            handled = true;
        }
        // false here means te matched none of the branches.
        return handled;
    }
}

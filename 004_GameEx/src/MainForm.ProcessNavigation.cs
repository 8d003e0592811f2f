/*
 * Handles a confirm on the start-page menu of the main form by reading and rewriting static flags
 * held in AppState, ChatState, ScrollState and GameList, and in the settings file behind
 * IniReader. ProcessNavigation first passes a busy gate and arms pz. It then runs its confirm path
 * only when pz is 1, nf is 5 and the one-shot latch tr is clear, and it computes oz from the
 * scroll position before anything else. The confirmed label decides the work: the bq entry cycles
 * the list display mode, writes it under a LIST_SETTINGS section and reloads the list; the br, bp
 * and bs entries set flags or switch te and return; any other entry maps oz to a new te through a
 * chain keyed on the current te. Most of those switches only write nf, tm, to, tl and te and call
 * nothing. Because tr, pz, bef and the AppState flags persist between calls, each call's result
 * depends on the calls before it.
 */
using global::System;
using global::System.Collections;
using global::System.Collections.Generic;
using global::System.ComponentModel;
using global::System.Data;
using global::System.Diagnostics;
using global::System.Drawing;
using global::System.IO;

using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;
using Microsoft.VisualBasic.FileIO;
using Microsoft.Win32;

using global::System.Runtime.InteropServices;
using global::System.Windows.Forms;
using global::System.Xml;
using SharpDX;
using SharpDX.Direct3D9;
using PointF = global::System.Drawing.PointF;
using Rectangle = global::System.Drawing.Rectangle;
using Task = global::System.Threading.Tasks.Task;

public partial class MainForm : Form
{
    /// <summary>
    /// Handles a confirmed selection on the start-page menu. The entry labelled bq switches the
    /// list display mode and saves it under a per-section LIST_SETTINGS key. The br, bp and bs
    /// entries raise flags or switch the view. Any other entry opens a section chosen from tf and
    /// the relative index oz. Almost all state lives in static fields and in fields of this form,
    /// so each call depends on what earlier calls left behind.
    /// </summary>
    private void ProcessNavigation()
    {
        // Copied once at entry. The bq path later sets ChatState.be to false, and this copy does
        // not see that change, so it takes effect only from the next call.
        bool doneMenuListViewInitialChange = global::ChatState.be;
        // displaySnapMenu holds AppState.bd and is used only in the busy test below. While bd is
        // set the whole method does nothing, and that includes not clearing the tr latch.
        bool displaySnapMenu = global::AppState.bd;
        // Nothing runs while bji, bjk, AppState.dw or AppState.bd is set. | and & evaluate both
        // sides here.
        if (!(bji | bjk) && !(global::AppState.dw | displaySnapMenu))
        {
            // The outer & operators do not short-circuit, so every operand is evaluated. The inner
            // || reads GameList.i[0].q only when sv is false, so GameList.i needs an element 0
            // whenever sv is false. Inside the negation, & binds tighter than |, giving
            // (doneMenuListViewInitialChange & menuListViewChanged & aw <= 0) | ENTER. pz is therefore set to 1
            // only on a pass where that confirm condition does not hold. The confirm path below
            // requires pz == 1.
            if (global::AppState.sn & (global::AppState.sv || global::StringCompare.a(global::GameList.i[0].q, "BIGIMAGES", false) == 0) & !global::AppState.mr & global::AppState.tl & global::AppState.to & !(doneMenuListViewInitialChange & menuListViewChanged & global::ChatState.aw <= 0 | global::StringCompare.a(global::ChatState.bf, "ENTER", false) == 0))
            {
                // Within this method pz moves only between 1, set here, and 2, set when a confirm
                // is handled, so once armed it stays 1 across calls until a confirm gets past the
                // latch. The test also needs tl and to, so a pass right after a section switch,
                // which clears both, cannot arm pz.
                global::AppState.pz = 1;
            }
            // menuOffset is 2220 when cb is set and 0 otherwise, and only the default section
            // branch adds it. With cb set, oz 2 and a non-empty GameList.r.i give tf = 2222, the
            // same value the 1003 and 1004 branches use. Without cb, the same case gives 2.
            int menuOffset = 0;
            if (global::AppState.cb)
            {
                menuOffset = 2220;
            }
            // The confirm path needs pz == 1 and ng == 5. It is skipped while tf is 30 or a
            // dialog shows (UpdateInfo.a, the dialog gt's a).
            if (global::AppState.te != 30 && !global::AppState.UpdateInfo.a && global::AppState.pz == 1 && global::AppState.nf == 5)
            {
                // na is called before the latch check, so it also runs on a pass that then returns
                // because tr is still set.
                if (global::StringCompare.a(global::ChatState.bf, "ENTER", false) == 0)
                {
                    this.na();
                }

                // Grouped as (doneMenuListViewInitialChange & menuListViewChanged & aw <= 0) | ENTER, with every
                // operand evaluated. When this is false, the else at 1327 clears tr, which re-arms
                // the latch tested just below.
                if (doneMenuListViewInitialChange & menuListViewChanged & global::ChatState.aw <= 0 | global::StringCompare.a(global::ChatState.bf, "ENTER", false) == 0)
                {
                    // oz is the selected index relative to ai, and the section branches below
                    // match against it. For example, b = 7 and ai = 5 give oz = 2. It is assigned
                    // before the tr check, so it updates even on calls that return early.
                    global::AppState.oz = global::ScrollState.p.b - global::AppState.ai;
                    // A pass that reaches this point with tr still set returns after oz has been
                    // recomputed but before the label is examined, so none of the branches below
                    // run twice for one confirm.
                    if (global::AppState.tr)
                    {
                        return;
                    }

                    // tr, ts, tt and pz change before the label is examined. The br, bp, bs and
                    // page-entry paths that return early therefore still leave the latch set and
                    // pz at 2.
                    global::AppState.tr = true;
                    global::AppState.ts = true;
                    global::AppState.tt = 0.001;
                    // The confirmed caption hands the focus to the list it opens, as the page branch below does (a
                    // ||TEXT|| view takes the row's focus back as it is drawn).
                    global::AppState.pz = 2;
                    // ViewRefresher.a is called with ViewRefresher.l by reference on every confirm
                    // that passes the latch, whatever entry is selected, and before any branch
                    // changes te.
                    global::ViewRefresher.a(ref global::ViewRefresher.l);
                    // The selected label f[b] is compared with the configured bq text wrapped in
                    // angle brackets. The checks at 506, 512 and 533 do the same with br, bp and
                    // bs, and those at 904, 913, 1017 and 1026 use gn and bo.
                    if (global::StringCompare.a(global::ScrollState.p.f[global::ScrollState.p.b], "<" + global::AppConfig2.ConfigValues.bq + ">", false) == 0)
                    {
                        // The bq path begins with wx and a run of DisplayConfig.a calls on fields
                        // passed by reference. All of them happen before any LIST_SETTINGS value
                        // is read or written, and before te is replaced from GameList.v near the
                        // end of this path.
                        this.wx(true, false);
                        global::DisplayConfig.a(ref global::DisplayConfig.eh);
                        global::DisplayConfig.a(ref global::DisplayConfig.ek);
                        global::DisplayConfig.a(ref global::DisplayConfig.eg);
                        global::DisplayConfig.a(ref global::DisplayConfig.ej);
                        global::DisplayConfig.a(ref global::DisplayConfig.eg);
                        global::DisplayConfig.a(ref global::DisplayConfig.dy);
                        global::DisplayConfig.a(ref global::DisplayConfig.eo);
                        global::DisplayConfig.a(ref global::DisplayConfig.el);
                        // The saved flag and ChatState.be are changed together. Until be is set
                        // again, doneMenuListViewInitialChange is false on later calls, so the
                        // test at 52 passes only on ENTER.
                        global::AppState.IniReader.b("Internal", "DoneMenuListViewInitialChange2", "true");
                        global::ChatState.be = false;
                        // emuSuffix stays empty unless te is 20 or one of the even sections 220 to
                        // 228. Only those sections get a separate settings block for each
                        // EmulatorRegistry.bl value.
                        string emuSuffix = "";
                        // listKey defaults to te as text. For example, te 60 reads and writes
                        // LIST_SETTINGS_60, and te 221, being odd, keeps LIST_SETTINGS_221 instead
                        // of joining key 20.
                        string listKey = global::AppState.te.ToString();
                        int lastWheelList;
                        // Sections 20 and 220..228 share the key "20" but stay separate per
                        // EmulatorRegistry.bl through the suffix. Sections 80..89 share the key
                        // "8". For example, tf = 224 with bl = 3 uses section
                        // "LIST_SETTINGS_20_EMU_3", and tf = 85 uses "LIST_SETTINGS_8". Any other
                        // tf uses its own number with no suffix.
                        switch (global::AppState.te)
                        {
                            case 20:
                            case 220:
                            case 222:
                            case 224:
                            case 226:
                            case 228:
                                // EmulatorRegistry.bl is appended through ToString, so te 20 with
                                // bl 0 uses the section LIST_SETTINGS_20_EMU_0.
                                emuSuffix = "_EMU_" + global::EmulatorRegistry.bl.ToString();
                                listKey = "20";
                                break;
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
                                // 8.ToString() yields "8", the key the 3200 to 3500 range is also
                                // given just below, so sections 80 to 89 and 3200 to 3500 all
                                // share LIST_SETTINGS_8.
                                listKey = 8.ToString();
                                break;
                        }

                        // Both bounds are inclusive. Every tf from 3200 to 3500 shares the key "8"
                        // with no suffix, so they all read and write one settings section.
                        if (global::AppState.te >= 3200 & global::AppState.te <= 3500)
                        {
                            // No case in the switch above covers 3200 to 3500, so emuSuffix is
                            // already empty here. For example, te 3300 ends with listKey "8" and
                            // uses section LIST_SETTINGS_8.
                            listKey = 8.ToString();
                        }

                        // mb is read here, may be toggled at 411, and is written back at 440.
                        global::AppState.mb = global::ConfigParser.dgz(global::IniReader.a("LIST_SETTINGS_" + listKey + emuSuffix, "DisplayBackgroundImageEmu", ""));
                        // After this, lz and qk are always opposite. The branches below keep that
                        // pairing wherever they set both.
                        if (global::StringCompare.a(global::StringUtil.aj(global::IniReader.a("LIST_SETTINGS_" + listKey + emuSuffix, "DisplayBackgroundImage", "")), "snap", false) == 0)
                        {
                            // Every bq confirm reloads lz and qk from DisplayBackgroundImage
                            // before the steps below. The lz those steps test is therefore the
                            // stored choice, not whatever an earlier call left in AppState.
                            global::AppState.lz = true;
                            global::AppState.qk = false;
                        }
                        else
                        {
                            global::AppState.lz = false;
                            global::AppState.qk = true;
                        }

                        // Both permissions start true. They are only ever cleared below and never
                        // set back, so any one failing check is enough to turn either off for this
                        // confirm.
                        bool allowStartPageImage = true;
                        bool allowWheelList = true;
                        // Sections listed here never get the wheel list. The list at 202 for the
                        // start-page image is similar but not the same: 8, 12 and 570..576 appear
                        // only here, and 223 and 2223 appear only there. Edit each list
                        // separately.
                        switch (global::AppState.te)
                        {
                            case 1:
                            case 3:
                            case 5:
                            case 7:
                            case 8:
                            case 10:
                            case 12:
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
                            case 225:
                            case 227:
                            case 229:
                            case 304:
                            case 399:
                            case 500:
                            case 501:
                            case 503:
                            case 504:
                            case 570:
                            case 571:
                            case 572:
                            case 573:
                            case 574:
                            case 575:
                            case 576:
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
                            case 2225:
                            case 2227:
                                // A te in this list turns off the wheel list whatever
                                // ScrollState.ab and GameList.i[1].d hold. The checks after this
                                // switch can only turn it off further, never back on.
                                allowWheelList = false;
                                break;
                            default:
                                // The range is inclusive at both ends: te 3200 and te 3500 both
                                // disable the wheel list, while 3199 and 3501 reach the checks
                                // below with it still allowed.
                                if (global::AppState.te >= 3200 & global::AppState.te <= 3500)
                                {
                                    allowWheelList = false;
                                }

                                break;
                        }

                        // GameList.i must have an element 1. Spaces are removed before the
                        // comparison, so a value made only of spaces counts as empty and also
                        // turns off the wheel list.
                        if (global::StringCompare.a(global::StringUtil.@as(global::GameList.i[1].d, " ", ""), "", false) == 0)
                        {
                            allowWheelList = false;
                        }

                        if (!global::ScrollState.ab)
                        {
                            // ScrollState.ab only gates entering the wheel list. The branches that
                            // advance or leave a wheel list already showing test sl and lz without
                            // allowWheelList, so a false ab does not keep the view in the wheel
                            // list.
                            allowWheelList = false;
                        }

                        switch (global::AppState.te)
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
                                // te 8, 12, 570 to 576 and 3200 to 3500 keep allowStartPageImage
                                // true. For 8 and 3200 to 3500 this makes no difference: the first
                                // start-page alternative excludes them by te, and the second
                                // alternative does not test allowStartPageImage at all.
                                allowStartPageImage = false;
                                break;
                        }

                        // leftWheelList is set only on the confirm that leaves the wheel list and
                        // lasts for this call alone, unlike sl and lz, which persist in AppState.
                        bool leftWheelList = false;
                        // The stored counter is read once, here. The writes at 260 and 264 do not
                        // change lastWheelList, so the test at 267 still sees the value from
                        // before those writes.
                        lastWheelList = global::AppState.IniReader.a("LIST_SETTINGS_" + listKey + emuSuffix, "LastDisplayedWheelList", 0);
                        // While allowWheelList, sv and not sl all hold, the stored counter steps 1
                        // to 2 to 3 and resets to 0 after 3. A stored 0 is left alone here and
                        // instead enters the wheel list at 267. Starting from a stored 1, the
                        // writes go 2, 3, 0, and the fourth such confirm, which reads 0, enters
                        // the wheel list.
                        if (allowWheelList & global::AppState.sv & !global::AppState.sl & lastWheelList > 2)
                        {
                            // When a stored 3 is reset to 0, lastWheelList still holds 3. The
                            // entry test just below therefore fails on this confirm, and the wheel
                            // list is entered only on the next confirm that reads the stored 0.
                            global::AppState.IniReader.dfz("LIST_SETTINGS_" + listKey + emuSuffix, "LastDisplayedWheelList", 0);
                        }
                        else if (allowWheelList & global::AppState.sv & !global::AppState.sl & lastWheelList != 0)
                        {
                            // A stored 1 becomes 2 and a stored 2 becomes 3. Any value that is
                            // neither 0 nor above 2 passes this test, so a stored negative such as
                            // -1 is written back as 0.
                            global::AppState.IniReader.dfz("LIST_SETTINGS_" + listKey + emuSuffix, "LastDisplayedWheelList", lastWheelList + 1);
                        }

                        // These three branches step the wheel list through its states. The first
                        // confirm enters it with lz false, the next sets lz, and the one after
                        // leaves it. Leaving stores 1, so the counter above starts over. sv, si,
                        // sq and so are all cleared on entry.
                        if (allowWheelList & global::AppState.sv & !global::AppState.sl & lastWheelList == 0)
                        {
                            // Entering sets sl and clears sv. With sv clear, the counter tests
                            // above, which all need sv, fail on the following confirms, so the two
                            // sl branches decide what happens next.
                            global::AppState.sl = true;
                            global::AppState.sv = false;
                            global::AppState.si = false;
                            global::AppState.sq = false;
                            global::AppState.so = false;
                            global::AppState.lz = false;
                        }
                        else if (global::AppState.sl & !global::AppState.lz)
                        {
                            // This step runs whenever sl is set and lz is clear, without looking
                            // at allowWheelList, sv or the counter. It sets lz and sets the other
                            // wheel-list flags again as on entry.
                            global::AppState.lz = true;
                            global::AppState.sl = true;
                            global::AppState.sv = false;
                            global::AppState.si = false;
                            global::AppState.sq = false;
                            global::AppState.so = false;
                        }
                        else if (global::AppState.sl & global::AppState.lz)
                        {
                            // Leaving clears lz and sl but restores none of sv, si, sq or so,
                            // which entry cleared; this step sets none of them back.
                            global::AppState.lz = false;
                            // leftWheelList lets the start-page image test at 293 succeed on the
                            // same confirm that leaves the wheel list, even though sv was cleared
                            // when the list was entered.
                            leftWheelList = true;
                            global::AppState.sl = false;
                            global::AppState.IniReader.dfz("LIST_SETTINGS_" + listKey + emuSuffix, "LastDisplayedWheelList", 1);
                        }

                        // & binds tighter than ||, so this is two alternatives. The first needs
                        // all of these: so is false, sv is set without sl or the wheel list was
                        // just left, tf is neither 8 nor in 3200..3500, lz is false, and the
                        // section allows the start-page image. The second needs all of these: sq
                        // is false, si is set, tf is 8 or in 3200..3500, sv is false and lz is
                        // false. Either one enters the start-page image path; otherwise the else
                        // branch runs.
                        if (!global::AppState.so & (global::AppState.sv & !global::AppState.sl | leftWheelList) & (global::AppState.te != 8 && !(global::AppState.te >= 3200 & global::AppState.te <= 3500)) & !global::AppState.lz & allowStartPageImage || !global::AppState.sq & global::AppState.si & (global::AppState.te == 8 || global::AppState.te >= 3200 & global::AppState.te <= 3500) & !global::AppState.sv & !global::AppState.lz)
                        {
                            // The inner test is true exactly when the second alternative matched,
                            // because the first alternative excludes te 8 and 3200 to 3500. A
                            // match on the second alternative raises sq, and a match on the first
                            // raises so.
                            if (global::AppState.si & (global::AppState.te == 8 || global::AppState.te >= 3200 & global::AppState.te <= 3500) & !global::AppState.sv)
                            {
                                // Neither sq nor so is cleared on this path. Each alternative
                                // requires its flag to be false, so the same alternative cannot
                                // match again until the else branch has cleared both flags.
                                global::AppState.sq = true;
                            }
                            else
                            {
                                global::AppState.so = true;
                            }

                            // sp flips on every pass through this path, and lz is then set to its
                            // inverse. Successive visits therefore alternate: sp false becomes
                            // true with lz false, then sp true becomes false with lz true.
                            if (!global::AppState.sp)
                            {
                                global::AppState.sp = true;
                            }
                            else
                            {
                                global::AppState.sp = false;
                            }

                            if (!global::AppState.sp)
                            {
                                global::AppState.lz = true;
                            }
                            else
                            {
                                global::AppState.lz = false;
                            }
                        }
                        else
                        {
                            // Both start-page flags are cleared before the mode changes below, so
                            // one confirm through here opens the start-page path again for the
                            // next confirm, if its other conditions hold.
                            global::AppState.so = false;
                            global::AppState.sq = false;
                            // While sl is set the nested mode changes are skipped entirely, and
                            // only DisplayBackgroundImage is rewritten below, from the current lz.
                            if (!global::AppState.sl)
                            {
                                // Without a start-page match, repeated confirms walk six states of
                                // si, sv and lz. The order is: neither si nor lz, then lz only,
                                // then si only, then si with lz, then si with sv, then si with sv
                                // and lz, then back to none. Each case below moves to the next
                                // state. qk ends opposite to lz in every case, and bx is called on
                                // some steps.
                                if (global::AppState.si)
                                {
                                    if (!global::AppState.sv)
                                    {
                                        if (global::AppState.lz)
                                        {
                                            // bx is checked for null before each call. When it is
                                            // null the flag changes in the case still happen and
                                            // only the call is skipped.
                                            if (global::AppState.bx != null)
                                            {
                                                global::AppState.bx.d();
                                            }

                                            // oq and np are set to 1 in every nested case except
                                            // the one without si that only turns lz on.
                                            global::AppState.oq = 1;
                                            global::AppState.np = 1;
                                            global::AppState.si = true;
                                            global::AppState.ea = true;
                                            global::AppState.lz = false;
                                            global::AppState.qk = true;
                                            // This case sets sv while keeping si, so the next
                                            // confirm reaches the si-with-sv cases. ea is raised
                                            // here and in the two other cases that clear lz.
                                            global::AppState.sv = true;
                                        }
                                        else
                                        {
                                            // lz is turned on with qk off, and bx.h is called only
                                            // after the flags have changed.
                                            global::AppState.lz = true;
                                            global::AppState.qk = false;
                                            if (global::AppState.bx != null)
                                            {
                                                global::AppState.bx.h();
                                            }

                                            global::AppState.oq = 1;
                                            global::AppState.np = 1;
                                        }
                                    }
                                    else if (!global::AppState.lz)
                                    {
                                        // sv stays set here, so this step only adds lz. The next
                                        // confirm reaches the case that clears si and sv together.
                                        global::AppState.lz = true;
                                        global::AppState.qk = false;
                                        if (global::AppState.bx != null)
                                        {
                                            global::AppState.bx.h();
                                        }

                                        global::AppState.oq = 1;
                                        global::AppState.np = 1;
                                    }
                                    else
                                    {
                                        // This is the only case that clears si, which returns to
                                        // the state the no-si cases handle. It does not call bx.
                                        global::AppState.sv = false;
                                        global::AppState.si = false;
                                        global::AppState.oq = 1;
                                        global::AppState.np = 1;
                                        global::AppState.ea = true;
                                        global::AppState.lz = false;
                                        global::AppState.qk = true;
                                    }
                                }
                                else if (!global::AppState.lz)
                                {
                                    // Without si, turning lz on is the whole step, and bx, oq and
                                    // np are left as they are.
                                    global::AppState.lz = true;
                                    global::AppState.qk = false;
                                }
                                else
                                {
                                    // Leaving the no-si state calls bx.h and then bx.d. No other
                                    // case here calls both.
                                    if (global::AppState.bx != null)
                                    {
                                        global::AppState.bx.h();
                                        global::AppState.bx.d();
                                    }

                                    global::AppState.oq = 1;
                                    global::AppState.np = 1;
                                    // From here si is set and sv and lz are cleared, the state the
                                    // case with si but no sv and no lz handles on the next
                                    // confirm.
                                    global::AppState.si = true;
                                    // bef is a field, so its count survives between calls. On
                                    // every second visit to this branch (bef reaching 2), mb
                                    // toggles. st turns off if it was on, and turns on only when
                                    // sr is set. bef then resets to 0. Example: bef going 0 to 1
                                    // changes nothing; going 1 to 2 toggles and returns it to 0.
                                    bef++;
                                    if (bef == 2)
                                    {
                                        if (global::AppState.st)
                                        {
                                            global::AppState.st = false;
                                        }
                                        else if (global::AppState.sr)
                                        {
                                            global::AppState.st = true;
                                        }

                                        if (!global::AppState.mb)
                                        {
                                            global::AppState.mb = true;
                                        }
                                        else
                                        {
                                            global::AppState.mb = false;
                                        }

                                        bef = 0;
                                    }

                                    global::AppState.sv = false;
                                    global::AppState.ea = true;
                                    global::AppState.lz = false;
                                    global::AppState.qk = true;
                                }
                            }

                            // DisplayBackgroundImage is written only from this else branch. After
                            // a start-page confirm the stored key keeps its earlier value, even
                            // though that path changed lz.
                            if (global::AppState.lz)
                            {
                                global::AppState.IniReader.b("LIST_SETTINGS_" + listKey + emuSuffix, "DisplayBackgroundImage", "Snap");
                            }
                            else
                            {
                                global::AppState.IniReader.b("LIST_SETTINGS_" + listKey + emuSuffix, "DisplayBackgroundImage", "True");
                            }
                        }

                        // These keys are written on every bq confirm, whichever path ran above.
                        global::AppState.IniReader.b("LIST_SETTINGS_" + listKey + emuSuffix, "DisplayBackgroundImageEmu", global::AppState.mb);
                        global::AppState.IniReader.b("LIST_SETTINGS_" + listKey + emuSuffix, "DisplayStartPageMenuImage", global::AppState.so.ToString());
                        global::AppState.IniReader.b("LIST_SETTINGS_" + listKey + emuSuffix, "DisplayStartPageMenuImage2", global::AppState.sq.ToString());
                        global::AppState.IniReader.b("LIST_SETTINGS_" + listKey + emuSuffix, "DisplayStartPageListNotForceBakSnap", global::AppState.sp.ToString());
                        // DisplayWheelList records sl as it stands after this confirm, so a
                        // confirm that entered or left the wheel list is stored at once.
                        global::AppState.IniReader.b("LIST_SETTINGS_" + listKey + emuSuffix, "DisplayWheelList", global::AppState.sl);
                        // DisplayImageList packs si, sv and st into one value. si with sv and st
                        // gives "3". si with sv only gives "1". si with st only gives "2". si
                        // alone gives "True", and no si gives "False". sv and st are ignored when
                        // si is false.
                        if (global::AppState.si)
                        {
                            if (global::AppState.sv)
                            {
                                if (global::AppState.st)
                                {
                                    global::AppState.IniReader.b("LIST_SETTINGS_" + listKey + emuSuffix, "DisplayImageList", "3");
                                }
                                else
                                {
                                    global::AppState.IniReader.b("LIST_SETTINGS_" + listKey + emuSuffix, "DisplayImageList", "1");
                                }
                            }
                            else if (global::AppState.st)
                            {
                                global::AppState.IniReader.b("LIST_SETTINGS_" + listKey + emuSuffix, "DisplayImageList", "2");
                            }
                            else
                            {
                                global::AppState.IniReader.b("LIST_SETTINGS_" + listKey + emuSuffix, "DisplayImageList", "True");
                            }
                        }
                        else
                        {
                            global::AppState.IniReader.b("LIST_SETTINGS_" + listKey + emuSuffix, "DisplayImageList", "False");
                        }

                        // Clearing mr lets the arming test at the start of the method pass again
                        // on a later call, since that test needs mr false. The page-entry path
                        // sets mr true instead.
                        global::AppState.mr = false;
                        global::AppState.ae = "";
                        global::BrowseState.cu = "";
                        global::ScrollState.aa = global::ScrollState.bzo;
                        this.ny();
                        // mo becomes -1 on this path, while the bp path sets it to -20.
                        global::AppState.mo = -1;
                        // oq may have just been set to 1 by the nested cases above. In that case
                        // aa is cleared on entry 1 rather than on the entry oq held before.
                        // GameList.i must have an element at oq.
                        global::GameList.i[global::AppState.oq].aa = "";
                        global::AppState.dp = "";
                        global::AudioController.c.n(3, true);
                        this.ge();
                        // ac follows sq as it stands after the toggles above.
                        if (global::AppState.sq)
                        {
                            global::AppState.ac = true;
                        }
                        else
                        {
                            global::AppState.ac = false;
                        }

                        // Entry 0 loses z and i on every bq confirm, which needs GameList.i to
                        // have an element 0.
                        global::GameList.i[0].z = "";
                        global::GameList.i[0].i = "";
                        // GameList.u replaces the entry at @or only when its e is non-empty.
                        if (global::StringCompare.a(global::GameList.u.e, "", false) != 0)
                        {
                            // oq, possibly reset to 1 by the nested cases, picks the entry that
                            // GameList.u replaces. When u.e is empty, the entry at oq keeps what
                            // it held, apart from aa cleared above.
                            global::GameList.i[global::AppState.oq] = global::GameList.u;
                        }

                        // tf is taken from GameList.v before iq is called with it. The settings
                        // keys above were built from the tf as it was before this line.
                        global::AppState.te = global::GameList.v;
                        // iq receives the new te with false for its other three arguments, whereas
                        // the bp path passes 85 with true, false, true.
                        this.iq(global::AppState.te, false, false, false);
                        // to is set after iq, and the arming test needs it along with tl. Nothing
                        // on this path sets tl.
                        global::AppState.to = true;
                        // RefreshListView runs last on this path, after te, to and GameList.i have
                        // been updated.
                        this.RefreshListView(true, false, true);
                        // asw is a field of this form, and within this method only this path
                        // raises it.
                        asw = true;
                    }
                    else
                    {
                        // br changes nothing but ChatState.cr before returning. tr, ts, tt and pz
                        // were already updated above, so the latch stays set and pz is 2.
                        if (global::StringCompare.a(global::ScrollState.p.f[global::ScrollState.p.b], "<" + global::AppConfig2.ConfigValues.br + ">", false) == 0)
                        {
                            global::ChatState.cr = true;
                            return;
                        }

                        if (global::StringCompare.a(global::ScrollState.p.f[global::ScrollState.p.b], "<" + global::AppConfig2.ConfigValues.bp + ">", false) == 0)
                        {
                            // When ia is set, only lw is raised and the section is not opened.
                            if (global::AppState.ia)
                            {
                                // The return comes before iq, mo, la or pc are touched. A bp
                                // confirm under ia therefore leaves the list state as it was,
                                // apart from the latch and pz set above.
                                global::AppState.lw = true;
                                return;
                            }

                            // Section 85 is one of the sections 80 to 89 that the bq path files
                            // under key "8", so its list settings are shared with 3200 to 3500.
                            this.iq(85, true, false, true);
                            global::AppState.mo = -20;
                            global::GameList.i[global::AppState.oq].aa = "";
                            // la is tested here before it is overwritten with "LIST" below. jg is
                            // raised only when la held a non-empty value before this confirm and
                            // BrowseState.bc is clear.
                            if (global::StringCompare.a(global::AppState.la, "", false) != 0 && !global::BrowseState.bc)
                            {
                                global::AppState.jg = true;
                            }

                            // pc is set first and la copies it, so both end as "LIST". Once
                            // raised, jg is not cleared here.
                            global::AppState.pc = "LIST";
                            global::AppState.la = global::AppState.pc;
                            return;
                        }

                        if (global::StringCompare.a(global::ScrollState.p.f[global::ScrollState.p.b], "<" + global::AppConfig2.ConfigValues.bs + ">", false) == 0)
                        {
                            // The bs entry opens section 8 directly, without calling iq and
                            // without touching mo or GameList.i. It returns with nf at 16, so the
                            // confirm path stays closed while nf differs from 5.
                            global::AppState.hx = 0;
                            global::AppState.pc = "";
                            global::AppState.tl = false;
                            // te 8 is a section whose list settings use key "8" with no suffix.
                            global::AppState.te = 8;
                            global::AppState.nf = 16;
                            global::AppState.tm = false;
                            global::AppState.to = false;
                            global::AppState.mr = false;
                            return;
                        }

                        // & binds tighter than &&, so both null checks are evaluated first. m[b]
                        // and n[b] are indexed only when neither array is null and sm is set (page mode;
                        // build B wrote sn, and sv for su, A's letters plus one). An
                        // entry whose n[b].z is "DONTPROCESS" skips this block and goes on to the
                        // section branches.
                        if (global::ScrollState.p.m != null & global::ScrollState.p.n != null && global::AppState.sm && global::ScrollState.p.m[global::ScrollState.p.b] && global::StringCompare.a(global::ScrollState.p.n[global::ScrollState.p.b].z, "DONTPROCESS", false) != 0)
                        {
                            // ny runs for every page entry that reaches this block, before the
                            // ||TEXT|| check decides whether the entry is opened or falls through.
                            this.ny();
                            // An entry whose d is not "||TEXT||" is opened, and without su any
                            // page's list takes the focus. A "||TEXT||" entry with su set falls
                            // through to the section branches.
                            if (global::StringCompare.a(global::ScrollState.p.n[global::ScrollState.p.b].d, "||TEXT||", false) != 0 | !global::AppState.su)
                            {
                                global::AppState.pz = 2;
                                if (!global::AppState.su)
                                {
                                    // Without su the page draws its entry's list (GameList.j[b], te its view l[b]):
                                    // the confirm gives that list the focus, and its own ENTER opens the row chosen.
                                    // (The entry confirmed again under k[b] opened that list as pages of its own,
                                    // each of its lists loaded, and the page's reload puts te back to l[b] first.)
                                    return;
                                }

                                // With su @or becomes b below, which can be 0.
                                if (global::AppState.oq == 0)
                                {
                                    global::AppState.oq = 1;
                                }

                                if (global::AppState.su)
                                {
                                    // BrowseState.cu takes the entry's aa before oq is moved to b.
                                    global::BrowseState.cu = global::ScrollState.p.n[global::ScrollState.p.b].aa;
                                    global::AppState.oq = global::ScrollState.p.b;
                                }

                                // su is always set here, so oq equals b. For example, b = 4 stores
                                // n[4] into GameList.i[4], and GameList.i must already have that
                                // index.
                                global::GameList.i[global::AppState.oq] = global::ScrollState.p.n[global::ScrollState.p.b];
                                if (global::AppState.su)
                                {
                                    global::AppState.pz = 2;
                                }

                                // Setting mr makes the arming test fail until mr is cleared again,
                                // which within this method happens on the bq and bs paths.
                                global::AppState.mr = true;
                                return;
                            }

                            // The bound is checked before indexing k. If the test fails, tf keeps
                            // its value.
                            if (global::AppState.sm && global::StringUtil.bl(global::ScrollState.p.k) >= global::ScrollState.p.b)
                            {
                                // The new te selects the branch below on this same call. For
                                // example, k[b] = 40 with oz = 2 opens 401 without BrowseState.cp
                                // and 402 with it.
                                global::AppState.te = global::ScrollState.p.k[global::ScrollState.p.b];
                            }
                        }

                        if (global::AppState.te == 4000 | global::AppState.te == 4001 | global::AppState.te == 4002)
                        {
                            // qk is called with oz. A non-empty result calls iq with 4002 and
                            // returns; an empty result leaves te where it was and changes nothing
                            // else.
                            if (global::StringCompare.a(this.qk(global::AppState.oz), "", false) != 0)
                            {
                                this.iq(4002, true, false, false);
                                return;
                            }
                        }
                        else if (global::AppState.te == 10 | global::AppState.te == 11 | global::AppState.te == 12 | global::AppState.te == 13 | global::AppState.te == 14 | global::AppState.te == 15 | global::AppState.te == 16 | global::AppState.te == 17 | global::AppState.te == 17 | global::AppState.te == 18 | global::AppState.te == 601)
                        {
                            // oz values outside 1 to 7 match none of these tests, so te keeps its
                            // value while the latch and pz changes above still stand. For example,
                            // b = 6 with ai = 5 gives oz 1 and opens 10.
                            if (global::AppState.oz == 1)
                            {
                                // Each section switch in this chain writes the same fields: nf 16,
                                // tm, to and tl false, then te. With nf at 16 the confirm path
                                // stays closed until nf is 5 again. With to and tl false, pz
                                // cannot be armed again until both are set.
                                global::AppState.nf = 16;
                                global::AppState.tm = false;
                                global::AppState.to = false;
                                global::AppState.te = 10;
                                global::AppState.tl = false;
                            }

                            if (global::AppState.oz == 2)
                            {
                                global::AppState.nf = 16;
                                global::AppState.tm = false;
                                global::AppState.to = false;
                                global::AppState.te = 11;
                                global::AppState.tl = false;
                            }

                            // oz 3 and oz 4 both open 12 and differ only in eo, which is 0 for oz
                            // 3 and 1 for oz 4. oz 6 opens 17 and oz 7 opens 19.
                            if (global::AppState.oz == 3)
                            {
                                // Within this method eo is written only by these two oz values.
                                global::AppState.eo = 0;
                                global::AppState.nf = 16;
                                global::AppState.tm = false;
                                global::AppState.to = false;
                                global::AppState.te = 12;
                                global::AppState.tl = false;
                            }

                            if (global::AppState.oz == 4)
                            {
                                global::AppState.eo = 1;
                                global::AppState.nf = 16;
                                global::AppState.tm = false;
                                global::AppState.to = false;
                                global::AppState.te = 12;
                                global::AppState.tl = false;
                            }

                            if (global::AppState.oz == 5)
                            {
                                global::AppState.nf = 16;
                                global::AppState.tm = false;
                                global::AppState.to = false;
                                global::AppState.te = 13;
                                global::AppState.tl = false;
                            }

                            if (global::AppState.oz == 6)
                            {
                                global::AppState.nf = 16;
                                global::AppState.tm = false;
                                global::AppState.to = false;
                                global::AppState.te = 17;
                                global::AppState.tl = false;
                            }

                            if (global::AppState.oz == 7)
                            {
                                global::AppState.nf = 16;
                                global::AppState.tm = false;
                                global::AppState.to = false;
                                global::AppState.te = 19;
                                global::AppState.tl = false;
                            }
                        }
                        else if (global::AppState.te == 110 | global::AppState.te == 111 | global::AppState.te == 112 | global::AppState.te == 113 | global::AppState.te == 114 | global::AppState.te == 115 | global::AppState.te == 117 | global::AppState.te == 117 | global::AppState.te == 116)
                        {
                            // Here oz 1, 2, 3, 4 and 5 open 110, 111, 110, 117 and 403. Each if
                            // compares oz with a different number, so at most one of them fires.
                            if (global::AppState.oz == 1)
                            {
                                global::AppState.nf = 16;
                                global::AppState.tm = false;
                                global::AppState.to = false;
                                global::AppState.te = 110;
                                global::AppState.tl = false;
                            }

                            if (global::AppState.oz == 2)
                            {
                                global::AppState.nf = 16;
                                global::AppState.tm = false;
                                global::AppState.to = false;
                                global::AppState.te = 111;
                                global::AppState.tl = false;
                            }

                            // The karaoke mode (build B's fm, A's fl: one click plays a song) toggles
                            // and is saved under KARAOKE / MODE before tf is set to 110, as oz 1.
                            if (global::AppState.oz == 3)
                            {
                                // fl flips on every oz 3 confirm in this family. Starting from
                                // false, the first such confirm sets it true and the next sets it
                                // false again.
                                if (global::AppState.fl)
                                {
                                    global::AppState.fl = false;
                                }
                                else
                                {
                                    global::AppState.fl = true;
                                }

                                global::AppState.IniReader.b("KARAOKE", "MODE", global::AppState.fl.ToString());
                                global::AppState.nf = 16;
                                global::AppState.tm = false;
                                global::AppState.to = false;
                                global::AppState.te = 110;
                                global::AppState.tl = false;
                            }

                            if (global::AppState.oz == 5)
                            {
                                global::AppState.nf = 16;
                                global::AppState.tm = false;
                                global::AppState.to = false;
                                // oz 5 leaves this family for section 403, the only target here
                                // outside 110 to 117.
                                global::AppState.te = 403;
                                global::AppState.tl = false;
                            }

                            if (global::AppState.oz == 4)
                            {
                                global::AppState.nf = 16;
                                global::AppState.tm = false;
                                global::AppState.to = false;
                                global::AppState.te = 117;
                                global::AppState.tl = false;
                            }
                        }
                        else if (global::AppState.te == 20 | global::AppState.te == 21)
                        {
                            // Only oz 1 acts for 20 and 21, opening 25. Any other oz leaves te as
                            // it is.
                            if (global::AppState.oz == 1)
                            {
                                global::AppState.nf = 16;
                                global::AppState.tm = false;
                                global::AppState.to = false;
                                global::AppState.te = 25;
                                global::AppState.tl = false;
                            }
                        }
                        else if (global::AppState.te == 40)
                        {
                            if (global::AppState.oz == 1)
                            {
                                if (!global::BrowseState.cp)
                                {
                                    global::AppState.nf = 16;
                                    global::AppState.tm = false;
                                    global::AppState.to = false;
                                    global::AppState.te = 45;
                                    global::AppState.tl = false;
                                }
                                else
                                {
                                    global::AppState.nf = 16;
                                    global::AppState.tm = false;
                                    global::AppState.to = false;
                                    global::AppState.te = 401;
                                    global::AppState.tl = false;
                                }
                            }

                            // Without BrowseState.cp, oz 1 opens 45, oz 2 opens 401 and oz 3 opens
                            // 402. With cp set, oz 1 opens 401, and both oz 2 and oz 3 open 402.
                            if (global::AppState.oz == 2 & !global::BrowseState.cp)
                            {
                                global::AppState.nf = 16;
                                global::AppState.tm = false;
                                global::AppState.to = false;
                                global::AppState.te = 401;
                                global::AppState.tl = false;
                            }

                            if (global::AppState.oz == 3 | (global::AppState.oz == 2 & global::BrowseState.cp))
                            {
                                global::AppState.nf = 16;
                                global::AppState.tm = false;
                                global::AppState.to = false;
                                global::AppState.te = 402;
                                global::AppState.tl = false;
                            }
                        }
                        else if (global::AppState.te == 410 | global::AppState.te == 1005)
                        {
                            // For 410 and 1005, oz 1 and oz 2 both open 401, and every other oz
                            // does nothing.
                            if (global::AppState.oz == 1)
                            {
                                global::AppState.nf = 16;
                                global::AppState.tm = false;
                                global::AppState.to = false;
                                global::AppState.te = 401;
                                global::AppState.tl = false;
                            }

                            if (global::AppState.oz == 2)
                            {
                                global::AppState.nf = 16;
                                global::AppState.tm = false;
                                global::AppState.to = false;
                                global::AppState.te = 401;
                                global::AppState.tl = false;
                            }
                        }
                        else if (global::AppState.te == 120 | global::AppState.te == 121)
                        {
                            // Only oz 1 acts: it opens 125 from 120 and 1205 from 121.
                            if (global::AppState.oz == 1)
                            {
                                if (global::AppState.te == 120)
                                {
                                    global::AppState.nf = 16;
                                    global::AppState.tm = false;
                                    global::AppState.to = false;
                                    global::AppState.te = 125;
                                    global::AppState.tl = false;
                                }
                                else
                                {
                                    global::AppState.nf = 16;
                                    global::AppState.tm = false;
                                    global::AppState.to = false;
                                    global::AppState.te = 1205;
                                    global::AppState.tl = false;
                                }
                            }
                        }
                        else if (global::AppState.te >= 220 && global::AppState.te <= 229 | global::AppState.te == 1003)
                        {
                            // | binds tighter than &&, so the branch condition reads te >= 220 &&
                            // (te <= 229 | te == 1003). It holds only for 220 to 229 and for 1003.
                            // oz 1 opens 220 in every one of them.
                            if (global::AppState.oz == 1)
                            {
                                global::AppState.nf = 16;
                                global::AppState.tm = false;
                                global::AppState.to = false;
                                global::AppState.te = 220;
                                global::AppState.tl = false;
                            }

                            // For 1003, a non-empty GameList.r.i sends oz 2 to 2222 and copies r.i
                            // into GameList.i[@or].d; with r.i empty, oz 2 opens 221. The same
                            // rule applies to r.g for oz 3 (2224 or 223), r.f for oz 5 (2226 or
                            // 225) and r.h for oz 4 (2228 or 227). For 220..229 the fallback
                            // targets are always used.
                            if (global::AppState.te == 1003 & global::StringCompare.a(global::GameList.r.i, "", false) != 0)
                            {
                                if (global::AppState.oz == 2)
                                {
                                    global::AppState.nf = 16;
                                    global::AppState.tm = false;
                                    global::AppState.to = false;
                                    global::AppState.te = 2222;
                                    global::AppState.tl = false;
                                    // The string from GameList.r is copied into the entry at oq as
                                    // it stands, and oq is not changed anywhere in this chain.
                                    global::GameList.i[global::AppState.oq].d = global::GameList.r.i;
                                }
                            }
                            else if (global::AppState.oz == 2)
                            {
                                global::AppState.nf = 16;
                                global::AppState.tm = false;
                                global::AppState.to = false;
                                global::AppState.te = 221;
                                global::AppState.tl = false;
                            }

                            if (global::AppState.te == 1003 & global::StringCompare.a(global::GameList.r.g, "", false) != 0)
                            {
                                if (global::AppState.oz == 3)
                                {
                                    global::AppState.nf = 16;
                                    global::AppState.tm = false;
                                    global::AppState.to = false;
                                    global::AppState.te = 2224;
                                    global::AppState.tl = false;
                                    global::GameList.i[global::AppState.oq].d = global::GameList.r.g;
                                }
                            }
                            else if (global::AppState.oz == 3)
                            {
                                global::AppState.nf = 16;
                                global::AppState.tm = false;
                                global::AppState.to = false;
                                global::AppState.te = 223;
                                global::AppState.tl = false;
                            }

                            if (global::AppState.te == 1003 & global::StringCompare.a(global::GameList.r.f, "", false) != 0)
                            {
                                if (global::AppState.oz == 5)
                                {
                                    global::AppState.nf = 16;
                                    global::AppState.tm = false;
                                    global::AppState.to = false;
                                    global::AppState.te = 2226;
                                    global::AppState.tl = false;
                                    global::GameList.i[global::AppState.oq].d = global::GameList.r.f;
                                }
                            }
                            else if (global::AppState.oz == 5)
                            {
                                global::AppState.nf = 16;
                                global::AppState.tm = false;
                                global::AppState.to = false;
                                global::AppState.te = 225;
                                global::AppState.tl = false;
                            }

                            if (global::AppState.te == 1003 & global::StringCompare.a(global::GameList.r.h, "", false) != 0)
                            {
                                if (global::AppState.oz == 4)
                                {
                                    global::AppState.nf = 16;
                                    global::AppState.tm = false;
                                    global::AppState.to = false;
                                    global::AppState.te = 2228;
                                    global::AppState.tl = false;
                                    // The oz 4 target stores r.h and r.q joined by "||".
                                    global::GameList.i[global::AppState.oq].d = global::GameList.r.h + "||" + global::GameList.r.q;
                                }
                            }
                            else if (global::AppState.oz == 4)
                            {
                                global::AppState.nf = 16;
                                global::AppState.tm = false;
                                global::AppState.to = false;
                                global::AppState.te = 227;
                                global::AppState.tl = false;
                            }

                            // These label checks do not depend on oz and run after the oz tests. A
                            // gn or bo entry therefore replaces whatever tf was set above, with 25
                            // or 229 respectively.
                            if (global::StringCompare.a(global::ScrollState.p.f[global::ScrollState.p.b], "<" + global::AppConfig2.ConfigValues.gn + ">", false) == 0)
                            {
                                global::AppState.nf = 16;
                                global::AppState.tm = false;
                                global::AppState.to = false;
                                global::AppState.te = 25;
                                global::AppState.tl = false;
                            }

                            if (global::StringCompare.a(global::ScrollState.p.f[global::ScrollState.p.b], "<" + global::AppConfig2.ConfigValues.bo + ">", false) == 0)
                            {
                                global::AppState.nf = 16;
                                global::AppState.tm = false;
                                global::AppState.to = false;
                                global::AppState.te = 229;
                                global::AppState.tl = false;
                            }
                        }
                        else if (global::AppState.te >= 2220 && global::AppState.te <= 2229 || global::AppState.te == 1004)
                        {
                            // This branch mirrors the 1003 branch with targets in the 2220s. oz 1
                            // opens 2220, and the fallbacks for oz 2, 3, 5 and 4 are 2221, 2223,
                            // 2225 and 2227. With a non-empty r field, 1004 opens 2222, 2224, 2226
                            // or 2228 and copies that field.
                            if (global::AppState.oz == 1)
                            {
                                global::AppState.nf = 16;
                                global::AppState.tm = false;
                                global::AppState.to = false;
                                global::AppState.te = 2220;
                                global::AppState.tl = false;
                            }

                            if (global::AppState.te == 1004 & global::StringCompare.a(global::GameList.r.i, "", false) != 0)
                            {
                                if (global::AppState.oz == 2)
                                {
                                    global::AppState.nf = 16;
                                    global::AppState.tm = false;
                                    global::AppState.to = false;
                                    global::AppState.te = 2222;
                                    global::AppState.tl = false;
                                    global::GameList.i[global::AppState.oq].d = global::GameList.r.i;
                                }
                            }
                            else if (global::AppState.oz == 2)
                            {
                                global::AppState.nf = 16;
                                global::AppState.tm = false;
                                global::AppState.to = false;
                                global::AppState.te = 2221;
                                global::AppState.tl = false;
                            }

                            if (global::AppState.te == 1004 & global::StringCompare.a(global::GameList.r.g, "", false) != 0)
                            {
                                if (global::AppState.oz == 3)
                                {
                                    global::AppState.nf = 16;
                                    global::AppState.tm = false;
                                    global::AppState.to = false;
                                    global::AppState.te = 2224;
                                    global::AppState.tl = false;
                                    global::GameList.i[global::AppState.oq].d = global::GameList.r.g;
                                }
                            }
                            else if (global::AppState.oz == 3)
                            {
                                global::AppState.nf = 16;
                                global::AppState.tm = false;
                                global::AppState.to = false;
                                global::AppState.te = 2223;
                                global::AppState.tl = false;
                            }

                            if (global::AppState.te == 1004 & global::StringCompare.a(global::GameList.r.f, "", false) != 0)
                            {
                                if (global::AppState.oz == 5)
                                {
                                    global::AppState.nf = 16;
                                    global::AppState.tm = false;
                                    global::AppState.to = false;
                                    global::AppState.te = 2226;
                                    global::AppState.tl = false;
                                    global::GameList.i[global::AppState.oq].d = global::GameList.r.f;
                                }
                            }
                            else if (global::AppState.oz == 5)
                            {
                                global::AppState.nf = 16;
                                global::AppState.tm = false;
                                global::AppState.to = false;
                                global::AppState.te = 2225;
                                global::AppState.tl = false;
                            }

                            if (global::AppState.te == 1004 & global::StringCompare.a(global::GameList.r.h, "", false) != 0)
                            {
                                if (global::AppState.oz == 4)
                                {
                                    global::AppState.nf = 16;
                                    global::AppState.tm = false;
                                    global::AppState.to = false;
                                    global::AppState.te = 2228;
                                    global::AppState.tl = false;
                                    global::GameList.i[global::AppState.oq].d = global::GameList.r.h + "||" + global::GameList.r.q;
                                }
                            }
                            else if (global::AppState.oz == 4)
                            {
                                global::AppState.nf = 16;
                                global::AppState.tm = false;
                                global::AppState.to = false;
                                global::AppState.te = 2227;
                                global::AppState.tl = false;
                            }

                            // The gn and bo labels override here as in the 1003 branch, sending te
                            // from the 2220s to 25 or 229.
                            if (global::StringCompare.a(global::ScrollState.p.f[global::ScrollState.p.b], "<" + global::AppConfig2.ConfigValues.gn + ">", false) == 0)
                            {
                                global::AppState.nf = 16;
                                global::AppState.tm = false;
                                global::AppState.to = false;
                                global::AppState.te = 25;
                                global::AppState.tl = false;
                            }

                            if (global::StringCompare.a(global::ScrollState.p.f[global::ScrollState.p.b], "<" + global::AppConfig2.ConfigValues.bo + ">", false) == 0)
                            {
                                global::AppState.nf = 16;
                                global::AppState.tm = false;
                                global::AppState.to = false;
                                global::AppState.te = 229;
                                global::AppState.tl = false;
                            }
                        }
                        else if (global::AppState.te > 129 && global::AppState.te <= 134)
                        {
                            // The test covers 130 to 134. oz 1, 2 and 3 open 134, 132 and 130, in
                            // that reversed order, and other oz values do nothing.
                            if (global::AppState.oz == 1)
                            {
                                global::AppState.nf = 16;
                                global::AppState.tm = false;
                                global::AppState.to = false;
                                global::AppState.te = 134;
                                global::AppState.tl = false;
                            }

                            if (global::AppState.oz == 2)
                            {
                                global::AppState.nf = 16;
                                global::AppState.tm = false;
                                global::AppState.to = false;
                                global::AppState.te = 132;
                                global::AppState.tl = false;
                            }

                            if (global::AppState.oz == 3)
                            {
                                global::AppState.nf = 16;
                                global::AppState.tm = false;
                                global::AppState.to = false;
                                global::AppState.te = 130;
                                global::AppState.tl = false;
                            }
                        }
                        else if (global::AppState.te == 2010)
                        {
                            // Nothing opens here unless sp(rr) gives a non-empty string. oz 1, 2
                            // and 3 open 2011, 2012 and 2013. oz 4 opens 2014 when FlagHolder.a is
                            // set and 2015 otherwise. oz 5 always opens 2015.
                            if (global::StringCompare.a(Conversions.ToString(this.sp(global::AppState.rr)), "", false) != 0)
                            {
                                if (global::AppState.oz == 2)
                                {
                                    global::AppState.nf = 16;
                                    global::AppState.tm = false;
                                    global::AppState.to = false;
                                    global::AppState.te = 2012;
                                    global::AppState.tl = false;
                                }

                                if (global::AppState.oz == 3)
                                {
                                    global::AppState.nf = 16;
                                    global::AppState.tm = false;
                                    global::AppState.to = false;
                                    global::AppState.te = 2013;
                                    global::AppState.tl = false;
                                }

                                if (global::AppState.oz == 1)
                                {
                                    global::AppState.nf = 16;
                                    global::AppState.tm = false;
                                    global::AppState.to = false;
                                    global::AppState.te = 2011;
                                    global::AppState.tl = false;
                                }

                                if (global::AppState.oz == 4 & global::FlagHolder.a)
                                {
                                    global::AppState.nf = 16;
                                    global::AppState.tm = false;
                                    global::AppState.to = false;
                                    global::AppState.te = 2014;
                                    global::AppState.tl = false;
                                }

                                if (global::AppState.oz == 4 & !global::FlagHolder.a)
                                {
                                    global::AppState.nf = 16;
                                    global::AppState.tm = false;
                                    global::AppState.to = false;
                                    global::AppState.te = 2015;
                                    global::AppState.tl = false;
                                }

                                if (global::AppState.oz == 5)
                                {
                                    global::AppState.nf = 16;
                                    global::AppState.tm = false;
                                    global::AppState.to = false;
                                    global::AppState.te = 2015;
                                    global::AppState.tl = false;
                                }
                            }
                        }
                        else if (global::AppState.te == 504 | global::AppState.te == 2014)
                        {
                            // Nothing opens here unless op is above 1. With op at 0 or 1, every oz
                            // leaves te unchanged.
                            if (global::AppState.op > 1)
                            {
                                if (global::AppState.oz == 1)
                                {
                                    global::AppState.nf = 16;
                                    global::AppState.tm = false;
                                    global::AppState.to = false;
                                    // te 30 closes the whole confirm path on later calls, since
                                    // that path runs only while te is not 30.
                                    global::AppState.te = 30;
                                    global::AppState.tl = false;
                                    // oz 1 and oz 2 both call BuildPlaylistUrl after setting te to
                                    // 30, and only oz 2 passes true as its first argument.
                                    this.BuildPlaylistUrl(false, false, false);
                                }

                                if (global::AppState.oz == 2)
                                {
                                    global::AppState.nf = 16;
                                    global::AppState.tm = false;
                                    global::AppState.to = false;
                                    global::AppState.te = 30;
                                    global::AppState.tl = false;
                                    this.BuildPlaylistUrl(true, false, false);
                                }
                            }
                        }
                        else if (global::AppState.te >= 570 & global::AppState.te <= 579)
                        {
                            // oz 1 to 4 open 570, 573, 574 and 575, so 571, 572 and 576 to 579 are
                            // not targets of this branch.
                            if (global::AppState.oz == 1)
                            {
                                global::AppState.nf = 16;
                                global::AppState.tm = false;
                                global::AppState.to = false;
                                global::AppState.te = 570;
                                global::AppState.tl = false;
                            }

                            if (global::AppState.oz == 2)
                            {
                                global::AppState.nf = 16;
                                global::AppState.tm = false;
                                global::AppState.to = false;
                                global::AppState.te = 573;
                                global::AppState.tl = false;
                            }

                            if (global::AppState.oz == 3)
                            {
                                global::AppState.nf = 16;
                                global::AppState.tm = false;
                                global::AppState.to = false;
                                global::AppState.te = 574;
                                global::AppState.tl = false;
                            }

                            if (global::AppState.oz == 4)
                            {
                                global::AppState.nf = 16;
                                global::AppState.tm = false;
                                global::AppState.to = false;
                                global::AppState.te = 575;
                                global::AppState.tl = false;
                            }
                        }
                        else if (global::AppState.te == 670 | global::AppState.te == 671 | global::AppState.te == 672)
                        {
                            // Only oz 1 acts for 670 to 672. It sets te to 671 before the sweep,
                            // so the switch is in place even if every folder fails.
                            if (global::AppState.oz == 1)
                            {
                                global::AppState.nf = 16;
                                global::AppState.tm = false;
                                global::AppState.to = false;
                                global::AppState.te = 671;
                                global::AppState.tl = false;
                                // Numbered folders 0 through 20 under cat + "\DATA\IPTV\LIVE\" are
                                // visited, 21 in all, from ...\LIVE\0 to ...\LIVE\20. Each file
                                // listed for "*.*" is passed to Logger.dhn. An exception for one
                                // file is swallowed so the remaining files still run, and an
                                // exception for a folder moves on to the next number.
                                int channel = 0;
                                do
                                {
                                    try
                                    {
                                        // Each folder is tested with Logger.b before Logger.a
                                        // lists it, and a number whose test fails is skipped
                                        // without listing.
                                        if (global::Logger.b(global::AppState.cat + "\\DATA\\IPTV\\LIVE\\" + channel))
                                        {
                                            string[] files = global::Logger.a(global::AppState.cat + "\\DATA\\IPTV\\LIVE\\" + channel, "*.*");
                                            // If Logger.a returned null, reading files.Length
                                            // would throw, and the outer catch would move on to
                                            // the next number.
                                            for (int i = 0; i < files.Length; i = checked(i + 1))
                                            {
                                                string file = files[i];
                                                try
                                                {
                                                    global::Logger.dhn(file);
                                                }
                                                catch (global::System.Exception)
                                                {
                                                }
                                            }
                                        }
                                    }
                                    catch (global::System.Exception)
                                    {
                                    }

                                    channel++;
                                }
                                while (channel <= 20);
                                // Returns after the sweep with tf set to 671; nothing below runs.
                                return;
                            }
                        }
                        else
                        {
                            // This is the default branch for every other tf. oz 1 sets tf to 0. oz
                            // 2, 3, 4 and 5 open 1, 3, 3 and 5, with one exception: when tf is 7
                            // or 60 and the matching GameList.r field is non-empty, the target is
                            // 2, 4, 8 or 6 plus menuOffset, and that field is copied into
                            // GameList.i[@or].d.
                            if (global::AppState.oz == 1)
                            {
                                global::AppState.nf = 16;
                                global::AppState.tm = false;
                                global::AppState.to = false;
                                global::AppState.te = 0;
                                global::AppState.tl = false;
                            }

                            // Each test reads te again, and an earlier oz test may already have
                            // changed it, but oz has one value, so at most one target is set.
                            // Example: te 7, cb clear, oz 3 and a non-empty r.g give te 4 and copy
                            // r.g; with r.g empty the same confirm opens 3.
                            if ((global::AppState.te == 7 | global::AppState.te == 60) & global::StringCompare.a(global::GameList.r.i, "", false) != 0)
                            {
                                if (global::AppState.oz == 2)
                                {
                                    global::AppState.nf = 16;
                                    global::AppState.tm = false;
                                    global::AppState.to = false;
                                    global::AppState.te = 2 + menuOffset;
                                    global::AppState.tl = false;
                                    global::GameList.i[global::AppState.oq].d = global::GameList.r.i;
                                }
                            }
                            else if (global::AppState.oz == 2)
                            {
                                global::AppState.nf = 16;
                                global::AppState.tm = false;
                                global::AppState.to = false;
                                global::AppState.te = 1;
                                global::AppState.tl = false;
                            }

                            if ((global::AppState.te == 7 | global::AppState.te == 60) & global::StringCompare.a(global::GameList.r.g, "", false) != 0)
                            {
                                if (global::AppState.oz == 3)
                                {
                                    global::AppState.nf = 16;
                                    global::AppState.tm = false;
                                    global::AppState.to = false;
                                    global::AppState.te = 4 + menuOffset;
                                    global::AppState.tl = false;
                                    global::GameList.i[global::AppState.oq].d = global::GameList.r.g;
                                }
                            }
                            else if (global::AppState.oz == 3)
                            {
                                global::AppState.nf = 16;
                                global::AppState.tm = false;
                                global::AppState.to = false;
                                global::AppState.te = 3;
                                global::AppState.tl = false;
                            }

                            if ((global::AppState.te == 7 | global::AppState.te == 60) & global::StringCompare.a(global::GameList.r.h, "", false) != 0)
                            {
                                if (global::AppState.oz == 4)
                                {
                                    global::AppState.nf = 16;
                                    global::AppState.tm = false;
                                    global::AppState.to = false;
                                    // Here r.h is copied alone, while the 1003 and 1004 branches
                                    // append "||" and r.q for the same oz.
                                    global::AppState.te = 8 + menuOffset;
                                    global::AppState.tl = false;
                                    global::GameList.i[global::AppState.oq].d = global::GameList.r.h;
                                }
                            }
                            else if (global::AppState.oz == 4)
                            {
                                global::AppState.nf = 16;
                                global::AppState.tm = false;
                                global::AppState.to = false;
                                global::AppState.te = 3;
                                global::AppState.tl = false;
                            }

                            if ((global::AppState.te == 7 | global::AppState.te == 60) & global::StringCompare.a(global::GameList.r.f, "", false) != 0)
                            {
                                if (global::AppState.oz == 5)
                                {
                                    global::AppState.nf = 16;
                                    global::AppState.tm = false;
                                    global::AppState.to = false;
                                    // With cb set, te 60, oz 5 and a non-empty r.f give 6 + 2220 =
                                    // 2226, the number the 1003 and 1004 branches open for oz 5.
                                    global::AppState.te = 6 + menuOffset;
                                    global::AppState.tl = false;
                                    global::GameList.i[global::AppState.oq].d = global::GameList.r.f;
                                    return;
                                }
                            }
                            else if (global::AppState.oz == 5)
                            {
                                global::AppState.nf = 16;
                                global::AppState.tm = false;
                                global::AppState.to = false;
                                global::AppState.te = 5;
                                global::AppState.tl = false;
                                return;
                            }
                        }
                    }
                }
                else
                {
                    // Clearing tr on a pass without a confirm lets the next confirm run the action
                    // again.
                    global::AppState.tr = false;
                }
            }
        }
    }
}

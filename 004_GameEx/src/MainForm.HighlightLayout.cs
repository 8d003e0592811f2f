/*
 * Lays out, once per frame, a horizontal row of bracketed captions and the highlight box around
 * the selected one, keeping its state in AppState, LaunchFlags.p and InputState2 as well as in
 * this form's counters and scroll fields. UpdateLayout first ticks its frame counters and may fire
 * one pending MAME launch, then sizes AppState.ow from the screen dimensions and layout flags,
 * stacking five boxes in mode nf 15. A page reset, a set dw or mode nf 10 only releases the cached
 * page images and handlers. Otherwise the pointer is mapped into form coordinates, a caption list
 * is built from qj or from the default resource strings, and each caption is walked left to right
 * to scroll the row, hit-test clicks and paint the selected caption's highlight and glow. Scroll
 * offset, pulse widths, timers and selection all persist between calls, so each call builds on the
 * state left by the frames before it.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

public partial class MainForm : Form
{
    /// <summary>
    /// Recomputes the highlight box (AppState.ow) and the caption row each frame. With measureOnly
    /// true, no highlight, glow or caption is painted, but the scroll offset, selection and
    /// hit-testing still advance exactly as when drawing, so a measuring pass still changes state.
    /// </summary>
    private void UpdateLayout(bool measureOnly)
    {
        // Counts the captions built on this frame. It stays 0 on the paths that skip the caption
        // list, and it is compared with the adopted count LaunchFlags.p.bzp to detect a changed
        // list.
        int itemCount = 0;
        // Filled only on the frame when a pending dl launch fires. Otherwise it is never read.
        Launcher.LaunchInfo launchInfo = new Launcher.LaunchInfo();
        // glowRect and glowSource are rebuilt from scratch on every frame and are only read when
        // AppState.ts is set for the selected caption.
        Rectangle glowRect = new Rectangle();
        Rectangle glowSource = new Rectangle();
        // AppState.bd is read once at entry, so the gc adjustment and the cache release further
        // down both test the value bd had when the frame started.
        bool pageResetFlag = AppState.bd;
        // These frame counters drive the click lockout (bem) and the timeout that clears
        // AppState.ak (beq).
        if (this.bem > 0)
            --this.bem;
        // beq rises by one on every frame and wraps to 0 once it passes 10, clearing ak each time
        // it wraps, whether or not ak was set on this pass.
        ++this.beq;
        if (this.beq > 10)
        {
            this.beq = 0;
            AppState.ak = false;
        }
        // In the h layout the caption row's vertical anchor atr.Y follows bzw.ad.Y on every frame,
        // before any other layout step reads it.
        if (PathConstants.h)
            this.atr.Y = PathConstants.bzw.ad.Y;
        // Forces py to 1 when both the su test and the sm test pass (either flag, or "BIGIMAGES"
        // in GameList.i[0].q) and mr is clear. Because the inner || short-circuits, i[0].q is read
        // only when su or sm is false, so GameList.i[0] must exist in that case.
        if ((AppState.su || StringCompare.a(GameList.i[0].q, "BIGIMAGES", false) == 0) & (AppState.sm || StringCompare.a(GameList.i[0].q, "BIGIMAGES", false) == 0) & !AppState.mr)
            AppState.py = 1;
        // Once LaunchFlags.w passes 0.5 with a pending dl request, one launch is made and dl is
        // cleared, so it fires only once.
        if (LaunchFlags.w > 0.5 && AppState.te != 50 && AppState.dl)
        {
            // The launch is described from the GameList.q entry under the emulator name "MAME",
            // with CoreInfo.s as the third field. The Group fields copy the entry's Players and
            // Controls.
            launchInfo.b = "MAME";
            launchInfo.c = GameList.q.e;
            launchInfo.d = CoreInfo.s;
            launchInfo.e = GameList.q.d;
            launchInfo.f.e = GameList.q.p;
            launchInfo.g.c = GameList.q.o;
            launchInfo.g.a = GameList.q.t;
            launchInfo.g.b = GameList.q.z;
            launchInfo.f.a = GameList.q.i;
            launchInfo.f.c = GameList.q.h;
            launchInfo.f.d = GameList.q.g;
            launchInfo.f.b = GameList.q.f;
            launchInfo.Group.Players = GameList.q.Players;
            launchInfo.Group.Control = GameList.q.Controls;
            // dl is cleared only after Launcher.a returns. If that call throws, dl stays set, and
            // the same launch is attempted on the next frame once w is still above 0.5.
            Launcher.a(launchInfo);
            AppState.dl = false;
        }
        // Because dl was just cleared on a launch frame, that frame still goes on to lay out the
        // row. Only a request that cannot fire yet (w at or below 0.5, or te equal to 50) blocks
        // the layout.
        if (!AppState.dl)
        {
            // rk takes oz before any layout. When te is 30, this copy is the only layout work done
            // on the frame.
            AppState.rk = AppState.oz;
            if (AppState.te != 30)
            {
                // ok advances 0.35 per frame and picks the highlight frame further down. From 0 it
                // rounds to 1 after two frames (0.70), and it leaves the range of cases once it
                // rounds past 30.
                AppState.ok += 0.35;
                AppState.ow.X = 20;
                // fc is the vertical extent here (the pointer's bn is later bounded by it). Both
                // branches start Y at 160, but only this one adds the size-dependent offsets.
                if (AppState.fc > 480 || AppState.gm > 0)
                {
                    AppState.ow.Y = 160;
                    // The ranges stack. For example, fc = 1080 and gm = 0 give 160 + 60 + 18 =
                    // 238, or 223 with dz. fc = 768 on a screen with fd = 1366 falls in 720 to 800
                    // and gives 186.
                    if (AppState.fc + AppState.gm > 719 & AppState.fc + AppState.gm < 801 & AppState.fd > 1199)
                        AppState.ow.Y += 26;
                    if (AppState.fc + AppState.gm > 800)
                        AppState.ow.Y += 60;
                    if (AppState.fc + AppState.gm > 1000)
                        AppState.ow.Y += 18;
                    if (AppState.dz)
                        AppState.ow.Y -= 15;
                }
                else
                    AppState.ow.Y = 160;
                // mp replaces every offset so far with a fixed top of 24. For example, with l = 10
                // and nb set, Y becomes 24 + 44 + 20 = 88, or 78 with dz.
                if (AppState.mp)
                {
                    AppState.ow.Y = 24;
                    if (AppState.dz)
                        AppState.ow.Y -= 10;
                    if (AppState.nb)
                        AppState.ow.Y += 44;
                    if (AppState.nb)
                        AppState.ow.Y += ControlSettings.l * 2;
                }
                else if (!PathConstants.h & ControlSettings.s > 0)
                    AppState.ow.Y += Convert.ToInt32(ControlSettings.l * 2.15 * ControlSettings.q);
                // The h layout discards the Y computed above and puts the box at bzw.ad. The ib
                // and ai offsets below still apply on top of it.
                if (PathConstants.h)
                {
                    AppState.ow.X = PathConstants.bzw.ad.X;
                    AppState.ow.Y = PathConstants.bzw.ad.Y;
                }
                // The ib steps add up. For example, ib = 2 adds 30 + 15 = 45, and ib = 4 adds 30 +
                // 15 + 97 = 142.
                if (AppState.ib > 1.0)
                {
                    AppState.ow.Y += 30;
                    if (AppState.ib > 1.5)
                        AppState.ow.Y += 15;
                    if (AppState.ib > 3.0)
                        AppState.ow.Y += 97;
                }
                // ai is added everywhere except in the h layout when bzw.ad sits below bzw.y,
                // where the box keeps the bzw.ad position unchanged.
                if (!(PathConstants.h & PathConstants.bzw.ad.Y > PathConstants.bzw.y.Y))
                    AppState.ow.Y += AppState.ai;
                // With ea, the row anchor atr.Y is moved by the height of the avc entry for "W".
                // Under mp it is shifted down from its current value, otherwise it is set outright
                // from AssetCache.bm.x().
                if (AppState.ea)
                {
                    if (AppState.mp)
                    {
                        AppState.ow.Y = 20;
                        if (AppState.nb)
                            this.atr.Y += Convert.ToInt32(this.avc[StringUtil.s("W")].Height * 1.00033);
                    }
                    else
                        this.atr.Y = Convert.ToInt32(AssetCache.bm.x() + this.avc[StringUtil.s("W")].Height * 1.00033);
                }
                // Outside mode nf 16 both dimensions scale with LaunchFlags.w, so the box grows as
                // w rises. Mode nf 16 uses the same formulas fixed at full scale.
                if (AppState.nf != 16)
                {
                    // The width grows with LaunchFlags.w. For example, with pm = 300 and w = 0.5,
                    // the width is 206.67 + 150, which rounds to 357.
                    AppState.ow.Width = Convert.ToInt32(206.66666666666666 + AppState.pm * LaunchFlags.w);
                    // For example, w = 1, avp = 0, q = 1 and l = 10 give Convert.ToInt32(24.5) =
                    // 24, since halves round to even, plus 12, for a height of 36.
                    AppState.ow.Height = Convert.ToInt32((24.5 * LaunchFlags.w - this.avp) * ControlSettings.q) + Convert.ToInt32(ControlSettings.l * 1.2);
                    // The h and ea widths replace the formula above. ea wins when both are set,
                    // because it is assigned last.
                    if (PathConstants.h)
                        AppState.ow.Width = Convert.ToInt32(PathConstants.bzw.ad.Width * LaunchFlags.w);
                    if (AppState.ea)
                        AppState.ow.Width = Convert.ToInt32(AppState.pn * 0.95 * LaunchFlags.w);
                }
                else
                {
                    // This is the branch above with w fixed at 1.0, so in mode nf 16 the box is
                    // sized at once rather than growing.
                    AppState.ow.Width = Convert.ToInt32(206.66666666666666 + AppState.pm * 1.0);
                    AppState.ow.Height = Convert.ToInt32((24.5 - this.avp) * ControlSettings.q) + Convert.ToInt32(ControlSettings.l * 1.2);
                    if (PathConstants.h)
                        AppState.ow.Width = PathConstants.bzw.ad.Width;
                    if (AppState.ea)
                        AppState.ow.Width = Convert.ToInt32(AppState.pn * 0.95);
                }
                // ov is the source rectangle for the highlight frames. It starts at the origin and
                // takes its size from AssetCache.cu.cnj, whichever frame image is later drawn.
                AppState.ov.X = 0;
                AppState.ov.Y = 0;
                AppState.ov.Width = AssetCache.cu.cnj.a();
                AppState.ov.Height = AssetCache.cu.cnj.b();
                // Screens wider or taller than 2800 push the box 30 to the right, except in the h
                // layout, which keeps bzw.ad.X.
                if ((AppState.fd > 2800 || AppState.fc > 2800) & !PathConstants.h)
                    AppState.ow.X += 30;
                // ea places the box at 2.97 percent of fd. For example, fd = 1920 gives 57.024,
                // which becomes 57.
                if (AppState.ea)
                    AppState.ow.X = Convert.ToInt32(AppState.fd * 0.0297);
                // oy keeps a copy of the box as computed so far. Mode nf 15 below takes the same
                // copy so it can restore the first box after stacking.
                if (AppState.oz == 1)
                {
                    AppState.oy.X = AppState.ow.X;
                    AppState.oy.Y = AppState.ow.Y;
                    AppState.oy.Width = AppState.ow.Width;
                    AppState.oy.Height = AppState.ow.Height;
                }
                if (AppState.nf == 15)
                {
                    AppState.oy.X = AppState.ow.X;
                    AppState.oy.Y = AppState.ow.Y;
                    AppState.oy.Width = AppState.ow.Width;
                    AppState.oy.Height = AppState.ow.Height;
                    // ox must hold at least six entries, since indexes 1 to 5 are written and
                    // index 0 is left untouched. Only X and Y change between the stacked boxes, so
                    // all five share ow's width and height.
                    AppState.ox[1] = AppState.ow;
                    // Mode 15 keeps five stacked boxes in ox[1..5], each one row pitch below the
                    // last. Then ow is restored to the first box.
                    AppState.ow.Y += Convert.ToInt32((30.5 - this.avp) * ControlSettings.q) + ControlSettings.l;
                    AppState.ox[2] = AppState.ow;
                    AppState.ow.Y += Convert.ToInt32((30.5 - this.avp) * ControlSettings.q) + ControlSettings.l;
                    AppState.ox[3] = AppState.ow;
                    AppState.ow.Y += Convert.ToInt32((30.5 - this.avp) * ControlSettings.q) + ControlSettings.l;
                    AppState.ox[4] = AppState.ow;
                    AppState.ow.Y += Convert.ToInt32((30.5 - this.avp) * ControlSettings.q) + ControlSettings.l;
                    AppState.ox[5] = AppState.ow;
                    AppState.ow.X = AppState.oy.X;
                    AppState.ow.Y = AppState.oy.Y;
                }
                // ku is the box's horizontal centre and gc is its top. For example, X = 20 and
                // Width = 357 give 198.5, which rounds to 198.
                AppState.ku = Convert.ToInt32(AppState.ow.X + AppState.ow.Width / 2.0);
                AppState.gc = AppState.ow.Y;
                // After a page reset with dz, outside the h layout, gc follows the caption anchor
                // 9 pixels below atr.Y instead of the box top.
                if (AppState.dz & pageResetFlag & !PathConstants.h)
                    AppState.gc = this.atr.Y + 9;
                // A page reset, or dw, releases the cached page images and handlers. Errors from
                // each release are swallowed so the rest still run.
                if (AppState.dw || pageResetFlag)
                {
                    // Each PageImage is given its y() call before q is set to null. On a later
                    // frame q is then null, and this block is skipped until q is filled again.
                    if (LaunchFlags.p.q != null)
                    {
                        foreach (PageImage page in LaunchFlags.p.q)
                        {
                            if (page != null)
                            {
                                try
                                {
                                    page.y();
                                }
                                catch (Exception ex)
                                {
                                }
                            }
                        }
                        try
                        {
                            LaunchFlags.p.q = null;
                        }
                        catch (Exception ex)
                        {
                        }
                    }
                    // Handlers are released the same way through diw() and then dropped by setting
                    // r to null.
                    if (LaunchFlags.p.r != null)
                    {
                        foreach (PageHandler handler in LaunchFlags.p.r)
                        {
                            if (handler != null)
                            {
                                try
                                {
                                    handler.diw();
                                }
                                catch (Exception ex)
                                {
                                }
                            }
                        }
                        try
                        {
                            LaunchFlags.p.r = null;
                        }
                        catch (Exception ex)
                        {
                        }
                    }
                }
                else if (AppState.nf == 10)
                {
                    // Mode nf 10 releases the same caches on every frame. Because the caption row
                    // is built only in the final else, in this mode no pointer mapping, caption
                    // list, scrolling or click test happens.
                    if (LaunchFlags.p.q != null)
                    {
                        foreach (PageImage page in LaunchFlags.p.q)
                        {
                            if (page != null)
                            {
                                try
                                {
                                    page.y();
                                }
                                catch (Exception ex)
                                {
                                }
                            }
                        }
                        try
                        {
                            LaunchFlags.p.q = null;
                        }
                        catch (Exception ex)
                        {
                        }
                    }
                    if (LaunchFlags.p.r != null)
                    {
                        foreach (PageHandler handler in LaunchFlags.p.r)
                        {
                            if (handler != null)
                            {
                                try
                                {
                                    handler.diw();
                                }
                                catch (Exception ex)
                                {
                                }
                            }
                        }
                        try
                        {
                            LaunchFlags.p.r = null;
                        }
                        catch (Exception ex)
                        {
                        }
                    }
                }
                else
                {
                    // This derives the pointer position in form coordinates. Rotated layouts (fv)
                    // swap the axes, and fz mirrors them.
                    if (AppState.fv)
                    {
                        // For example, with fv set and fz clear, fc = 1080 and nz() = 100 give bn
                        // = 980, and bm takes oa() directly.
                        if (!AppState.fz)
                        {
                            InputState2.bn = AppState.fc - this.nz();
                            InputState2.bm = this.oa();
                        }
                        else
                        {
                            InputState2.bn = this.nz();
                            InputState2.bm = AppState.fd - this.oa();
                        }
                    }
                    else
                    {
                        InputState2.bm = this.nz();
                        InputState2.bn = this.oa();
                    }
                    // With sg, half of sd and half of sf come off the two axes. For example, sd =
                    // 200 moves bm left by 100.
                    if (AppState.sg)
                    {
                        InputState2.bm -= Convert.ToInt32(AppState.sd / 2.0);
                        InputState2.bn -= Convert.ToInt32(AppState.sf / 2.0);
                    }
                    // ata is cleared on every frame and set again only when a click lands inside a
                    // caption box. Afterwards it tells whether this frame's click hit the row.
                    this.ata = false;
                    // With jc, the pointer is made relative to the form: horizontally by Left plus
                    // half of ja, vertically by Top plus ix.
                    if (AppState.jc)
                        InputState2.bm = InputState2.bm - this.Left - Convert.ToInt32(AppState.ja / 2.0);
                    if (AppState.jc)
                        InputState2.bn = InputState2.bn - this.Top - AppState.ix;
                    // On a secondary display the screen's origin is taken off the pointer
                    // position.
                    if (!AppState.jc & Options.g & StringUtil.bl(Screen.AllScreens) > 0)
                    {
                        InputState2.bm -= Screen.AllScreens[1].Bounds.Left;
                        InputState2.bn -= Screen.AllScreens[1].Bounds.Top;
                    }
                    // The row's left anchor is ni + 57, or ni + 78 with am. For example, ni = 100
                    // gives 157. In the h layout a nonzero bzw.ad.X replaces it.
                    this.atr.X = Convert.ToInt32(AppState.ni) + 62 - 5;
                    if (InputState2.am)
                        this.atr.X += 21;
                    if (PathConstants.bzw.ad.X != 0 && PathConstants.h)
                        this.atr.X = PathConstants.bzw.ad.X;
                    // cn <= 0 short-circuits before EmulatorRegistry.bf is indexed, so bf is read
                    // only for a positive cn. cn 2100 also needs jr, and LaunchFlags.d lets the
                    // row be built in every case.
                    if ((AppState.cn <= 0 || !EmulatorRegistry.bf[AppState.cn].af) && (AppState.cn != 2100 || AppState.jr) || LaunchFlags.d)
                    {
                        // On the first frame with the row, 13 caption slots and 13 pulse widths
                        // are allocated, and both page caches are dropped with them.
                        if (LaunchFlags.p.f == null)
                        {
                            LaunchFlags.p.f = new string[13];
                            LaunchFlags.p.h = new int[13];
                            LaunchFlags.p.r = null;
                            LaunchFlags.p.q = null;
                        }
                        // Slots are 1-based, so index 0 stays unused. The array is sized one
                        // larger than p.f.
                        string[] captions = new string[StringUtil.bl(LaunchFlags.p.f) + 1];
                        // The default list is used when the GameList.t entry for te has its b
                        // flag, when te is 8, or when qj(1) gives an empty caption. qj(1) is
                        // called again in the loop and at the append step below.
                        if (GameList.t[AppState.te].b || AppState.te == 8 || StringCompare.a(this.qj(1), "", false) == 0)
                        {
                            // Without an, the list is bq, br, bs and maybe bp (3 or 4 entries).
                            // With an, bq is dropped, giving 2 or 3.
                            if (!AppState.an)
                            {
                                captions[1] = "<" + Resources.DefaultStrings.bq + ">";
                                captions[2] = "<" + Resources.DefaultStrings.br + ">";
                                captions[3] = "<" + Resources.DefaultStrings.bs + ">";
                                itemCount = 3;
                                // This condition decides whether the extra bp caption is offered.
                                // The same test is repeated in every branch that builds the list.
                                if ((!AppState.ll || !AppState.pp || !AppState.pq || !AppState.lg || !AppState.lf || !AppState.jv || AppState.hu) & !AppState.ia || !AppState.ll & AppState.ia)
                                {
                                    captions[4] = "<" + Resources.DefaultStrings.bp + ">";
                                    itemCount = 4;
                                }
                            }
                            else
                            {
                                captions[1] = "<" + Resources.DefaultStrings.br + ">";
                                captions[2] = "<" + Resources.DefaultStrings.bs + ">";
                                itemCount = 2;
                                if ((!AppState.ll || !AppState.pp || !AppState.pq || !AppState.lg || !AppState.lf || !AppState.jv || AppState.hu) & !AppState.ia || !AppState.ll & AppState.ia)
                                {
                                    captions[3] = "<" + Resources.DefaultStrings.bp + ">";
                                    itemCount = 3;
                                }
                            }
                        }
                        else
                        {
                            // Up to seven captions come from qj. The first empty one ends the
                            // list. If slot 1 is empty, the default entries are used instead.
                            short slot = 1;
                            // For example, if qj gives "A", "B" and then "", slots 1 and 2 become
                            // "<A>" and "<B>" and itemCount is 2. The append step then adds bq,
                            // br, bs and maybe bp, giving up to 6 entries.
                            do
                            {
                                string caption = this.qj(slot);
                                if (StringCompare.a(caption, "", false) == 0)
                                {
                                    // An empty slot 1 yields br, bs and maybe bp, never bq,
                                    // whatever an is. Since qj(1) is empty, the append step below
                                    // adds nothing.
                                    if (slot == 1)
                                    {
                                        captions[1] = "<" + Resources.DefaultStrings.br + ">";
                                        captions[2] = "<" + Resources.DefaultStrings.bs + ">";
                                        if ((!AppState.ll || !AppState.pp || !AppState.pq || !AppState.lg || !AppState.lf || !AppState.jv || AppState.hu) & !AppState.ia || !AppState.ll & AppState.ia)
                                        {
                                            captions[3] = "<" + Resources.DefaultStrings.bp + ">";
                                            itemCount = 3;
                                            break;
                                        }
                                        itemCount = 2;
                                        break;
                                    }
                                    itemCount = slot - 1;
                                    break;
                                }
                                captions[slot] = "<" + caption + ">";
                                // A seventh caption sets itemCount to 7, and the loop ends as slot
                                // reaches 8. With the four fixed entries this fills slots up to
                                // 11.
                                if (slot == 7)
                                    itemCount = 7;
                                ++slot;
                            }
                            while (slot <= 7);
                            // When real captions exist, the fixed entries follow them. bq is left
                            // out when AppState.an is set.
                            if (!GameList.t[AppState.te].b && AppState.te != 8 && StringCompare.a(this.qj(1), "", false) != 0)
                            {
                                if (!AppState.an)
                                    captions[++itemCount] = "<" + Resources.DefaultStrings.bq + ">";
                                captions[++itemCount] = "<" + Resources.DefaultStrings.br + ">";
                                captions[++itemCount] = "<" + Resources.DefaultStrings.bs + ">";
                                if ((!AppState.ll || !AppState.pp || !AppState.pq || !AppState.lg || !AppState.lf || !AppState.jv || AppState.hu) & !AppState.ia || !AppState.ll & AppState.ia)
                                    captions[++itemCount] = "<" + Resources.DefaultStrings.bp + ">";
                            }
                        }
                        bool captionsChanged = false;
                        // Any change in the count or in slots 1 to 8 counts as a change of list.
                        // Non-short-circuit | is used, so every comparison runs.
                        if (itemCount != LaunchFlags.p.bzp | StringCompare.a(LaunchFlags.p.f[1], captions[1], false) != 0 | StringCompare.a(LaunchFlags.p.f[2], captions[2], false) != 0 | StringCompare.a(LaunchFlags.p.f[3], captions[3], false) != 0 | StringCompare.a(LaunchFlags.p.f[4], captions[4], false) != 0 | StringCompare.a(LaunchFlags.p.f[5], captions[5], false) != 0 | StringCompare.a(LaunchFlags.p.f[6], captions[6], false) != 0 | StringCompare.a(LaunchFlags.p.f[7], captions[7], false) != 0 | StringCompare.a(LaunchFlags.p.f[8], captions[8], false) != 0)
                            captionsChanged = true;
                        // While sm, sn or sp is set, or GameList.i[0].z is "PROCESSEDLIST", a new
                        // list is never adopted, and the row keeps showing the old captions.
                        if (AppState.sm || AppState.sn || AppState.sp)
                            captionsChanged = false;
                        else if (AppState.sn || StringCompare.a(GameList.i[0].z, "PROCESSEDLIST", false) == 0)
                            captionsChanged = false;
                        // While LaunchFlags.w is still small (the window is still opening), the
                        // row is parked far off-screen at captionRowScroll.X = 60000 and asx is set. The new
                        // captions are adopted on a later frame, once asx is already set.
                        if (captionsChanged)
                        {
                            // For example, w = 0.05 always parks the row. w = 0.12 parks it only
                            // with fj. tn without tm parks it at any w.
                            if (LaunchFlags.w < 0.099 || (AppState.fj & LaunchFlags.w < 0.16) || (AppState.tn && !AppState.tm))
                            {
                                this.captionRowScroll.X = 60000;
                                this.asx = true;
                            }
                            else if (this.asx)
                            {
                                // Clearing aj lets the highlight and glow paint again, because
                                // both are skipped while aj is set.
                                AppState.aj = false;
                                this.asx = true;
                                // Storing the new count in bzp and the new array in f makes the
                                // comparison above match from the next frame on, so the list is
                                // adopted only once.
                                LaunchFlags.p.bzp = itemCount;
                                // Before the list is replaced, the cached page images and handlers
                                // are released and cleared, and the selection goes back to the
                                // first caption.
                                LaunchFlags.p.f = captions;
                                if (LaunchFlags.p.q != null)
                                {
                                    foreach (PageImage page in LaunchFlags.p.q)
                                    {
                                        if (page != null)
                                        {
                                            try
                                            {
                                                page.y();
                                            }
                                            catch (Exception ex)
                                            {
                                            }
                                        }
                                    }
                                }
                                if (LaunchFlags.p.r != null)
                                {
                                    foreach (PageHandler handler in LaunchFlags.p.r)
                                    {
                                        if (handler != null)
                                        {
                                            try
                                            {
                                                handler.diw();
                                            }
                                            catch (Exception ex)
                                            {
                                            }
                                        }
                                    }
                                }
                                try
                                {
                                    LaunchFlags.p.q = null;
                                }
                                catch (Exception ex)
                                {
                                }
                                try
                                {
                                    LaunchFlags.p.r = null;
                                }
                                catch (Exception ex)
                                {
                                }
                                // Both the selection b and beo go back to 1, so the walk below
                                // starts with the first caption selected.
                                LaunchFlags.p.b = 1;
                                this.beo = 1;
                            }
                        }
                        // The selection index b is 1-based. Zero, or a value past the current
                        // count, wraps to the first caption.
                        if (LaunchFlags.p.b == 0)
                            LaunchFlags.p.b = 1;
                        if (LaunchFlags.p.b > LaunchFlags.p.bzp)
                            LaunchFlags.p.b = 1;
                        // With sm and su, the anchor moves to three widths of the "W" entry in
                        // LaunchFlags.u, replacing the ni-based anchor.
                        if (AppState.sm & AppState.su)
                            this.atr.X = LaunchFlags.u[StringUtil.s("W")].Width * 3;
                        // The row starts at the anchor atr.X, less the scroll offset captionRowScroll.X. It is
                        // clamped so it never starts right of the anchor, even when captionRowScroll.X is
                        // negative.
                        int x = this.atr.X - this.captionRowScroll.X;
                        if (x > this.atr.X)
                            x = this.atr.X;
                        // The walk runs over the adopted count bzp, not itemCount. Until a new
                        // list is adopted, the old captions in p.f are the ones laid out and
                        // clicked.
                        int lastItem = LaunchFlags.p.bzp;
                        int item = 1;
                        while (item <= lastItem)
                        {
                            // h[item] is a pulse width per caption. The selected caption grows by
                            // 2 each frame up to 12, and every other caption shrinks by 2 down to
                            // 0. Mode py 2 shrinks them all. The width is split across both sides
                            // of the caption below, through h / 2.
                            if (LaunchFlags.p.h[item] > 0 & (item != LaunchFlags.p.b || AppState.py == 2))
                                LaunchFlags.p.h[item] -= 2;
                            if (LaunchFlags.p.h[item] < 12 & item == LaunchFlags.p.b & AppState.py != 2)
                                LaunchFlags.p.h[item] += 2;
                            // isSelected needs py to be 1, so with any other py no caption is
                            // highlighted and the selection-driven scroll branches stay idle.
                            bool isSelected = false;
                            if (item == LaunchFlags.p.b && AppState.py == 1)
                                isSelected = true;
                            // In mode nf 15 the row only slides: on item 1, captionRowScroll.X
                            // steps by one 48th of 6000 - x. For example, x = 1200 gives a step of
                            // 100. At 6000 or more, asx is set and ben, bep and beo are reset.
                            if (AppState.nf == 15)
                            {
                                if (item == 1 && this.captionRowScroll.X < 6000)
                                {
                                    if ((6000 - x) / 48.0 < 1.0)
                                        ++this.captionRowScroll.X;
                                    else
                                        this.captionRowScroll.X += Convert.ToInt32((6000 - x) / 48.0);
                                }
                                else if (this.captionRowScroll.X >= 6000)
                                {
                                    this.asx = true;
                                    this.ben = 0;
                                    this.bep = 1;
                                    this.beo = 1;
                                }
                            }
                            else if (isSelected & !this.asx & x > this.atr.X & this.uw(x, this.atr.Y, LaunchFlags.p.f[item], isSelected, true, LaunchFlags.p.h[item], item) > AppState.fd - LaunchFlags.u[StringUtil.s("W")].Width * 3)
                            {
                                this.ben = 1;
                                // A row start below -9000 jumps 6000 in one step, on top of the
                                // eased step below.
                                if (x < -9000)
                                    this.captionRowScroll.X += 6000;
                                // Scrolls left when the selected caption's right edge passes the
                                // limit, which is the screen width minus three "W" widths. It
                                // moves one sixth of the overshoot per frame, at least 1 pixel.
                                // For example, an overshoot of 120 gives a step of 20, then about
                                // 17, and so on, which eases the row into place.
                                if ((this.uw(x, this.atr.Y, LaunchFlags.p.f[item], isSelected, true, LaunchFlags.p.h[item], item) - (AppState.fd - LaunchFlags.u[StringUtil.s("W")].Width * 3)) / 6.0 < 1.0)
                                    ++this.captionRowScroll.X;
                                else
                                {
                                    // A single step larger than one fifteenth of the screen width
                                    // (128 px on a 1920 px screen) sets AppState.ak and restarts
                                    // the beq counter. The top of the method clears ak again after
                                    // 11 more frames.
                                    if (Math.Abs(Convert.ToInt32((this.uw(x, this.atr.Y, LaunchFlags.p.f[item], isSelected, true, LaunchFlags.p.h[item], item) - (AppState.fd - LaunchFlags.u[StringUtil.s("W")].Width * 3)) / 6.0)) > AppState.fd / 15.0)
                                    {
                                        AppState.ak = true;
                                        this.beq = 0;
                                    }
                                    this.captionRowScroll.X += Convert.ToInt32((this.uw(x, this.atr.Y, LaunchFlags.p.f[item], isSelected, true, LaunchFlags.p.h[item], item) - (AppState.fd - LaunchFlags.u[StringUtil.s("W")].Width * 3)) / 6.0);
                                    // ber keeps the offset after a right-overshoot step. In the
                                    // settled branch it follows captionRowScroll.X every frame.
                                    this.ber = this.captionRowScroll.X;
                                }
                            }
                            else if ((isSelected & !this.asx || this.asx & item == 1 && LaunchFlags.w == 1.0) & x < this.atr.X)
                            {
                                this.ben = 2;
                                // This mirrors the overshoot case for a caption that has scrolled
                                // past the left anchor atr.X. Here captionRowScroll.X is reduced by one sixth
                                // of the gap, at least 1, so the row moves back right.
                                if (Math.Abs(Convert.ToInt32((this.atr.X - x) / 6.0)) > AppState.fd / 15.0)
                                {
                                    AppState.ak = true;
                                    this.beq = 0;
                                }
                                if ((this.atr.X - x) / 6.0 < 1.0)
                                    --this.captionRowScroll.X;
                                else
                                    this.captionRowScroll.X -= Convert.ToInt32((this.atr.X - x) / 6.0);
                            }
                            else if (isSelected & !this.asx & x > this.atr.X & this.uw(x, this.atr.Y, LaunchFlags.p.f[item], isSelected, true, LaunchFlags.p.h[item], item) > AppState.fd - LaunchFlags.u[StringUtil.s("W")].Width * 3)
                            {
                                this.ben = 1;
                                if (Math.Abs(Convert.ToInt32((this.uw(x, this.atr.Y, LaunchFlags.p.f[item], isSelected, true, LaunchFlags.p.h[item], item) - (AppState.fd - LaunchFlags.u[StringUtil.s("W")].Width * 3)) / 6.0)) > AppState.fd / 15.0)
                                {
                                    AppState.ak = true;
                                    this.beq = 0;
                                }
                                if ((this.uw(x, this.atr.Y, LaunchFlags.p.f[item], isSelected, true, LaunchFlags.p.h[item], item) - (AppState.fd - LaunchFlags.u[StringUtil.s("W")].Width * 3)) / 6.0 < 1.0)
                                    ++this.captionRowScroll.X;
                                else
                                    this.captionRowScroll.X += Convert.ToInt32((this.uw(x, this.atr.Y, LaunchFlags.p.f[item], isSelected, true, LaunchFlags.p.h[item], item) - (AppState.fd - LaunchFlags.u[StringUtil.s("W")].Width * 3)) / 6.0);
                            }
                            else
                            {
                                // asx is cleared only here: on item 1, at w 1.0, once no scroll
                                // branch applies, which means once the row start is no longer left
                                // of the anchor. Mode nf 15 never reaches this branch.
                                this.ber = this.captionRowScroll.X;
                                if (item == 1 && LaunchFlags.w == 1.0 && this.asx)
                                {
                                    this.asx = false;
                                    this.ben = 0;
                                }
                            }
                            // The box starts one pixel left of the caption's pulse-shifted start.
                            // uw returns the caption's right edge, so the width is that edge plus
                            // 4 minus X.
                            AppState.ow.X = x - Convert.ToInt32(LaunchFlags.p.h[item] / 2.0) - 1;
                            // Subtracting ai from Y and adding it to the height keeps the bottom
                            // edge fixed. For example, atr.Y = 200 and ai = 10 give Y = 189 and
                            // height H + 13, so the bottom is 202 + H, the same as with ai = 0.
                            AppState.ow.Y = this.atr.Y - 1;
                            // With sm and su, the box's top comes from AppState.ry before ai is
                            // applied. In the big-image case below its height comes from ry as
                            // well.
                            if (AppState.sm && AppState.su)
                                AppState.ow.Y = AppState.ry.Y;
                            AppState.ow.Y -= AppState.ai;
                            AppState.ow.Width = this.uw(x - Convert.ToInt32(LaunchFlags.p.h[item] / 2.0), this.atr.Y, LaunchFlags.p.f[item], isSelected, true, LaunchFlags.p.h[item], item) + 4 - AppState.ow.X;
                            AppState.ow.Height = LaunchFlags.u[StringUtil.s("W")].Height + 3;
                            AppState.ow.Height += AppState.ai;
                            if ((AppState.sm || StringCompare.a(GameList.i[0].q, "BIGIMAGES", false) == 0) & (AppState.su || StringCompare.a(GameList.i[0].q, "BIGIMAGES", false) == 0))
                                AppState.ow.Height = AppState.ry.Height;
                            // A click selects this caption only when the pointer is inside the
                            // window bounds and inside this caption's box. The box must be
                            // computed before this test, because the test reads AppState.ow as
                            // just set for the current item.
                            if (InputState2.bw == 1 && AppState.of == 0.0 && this.mo() && InputState2.bm > 0 && InputState2.bm < AppState.fd && InputState2.bn > 0 && InputState2.bn < AppState.fc && InputState2.bm >= AppState.ow.X && InputState2.bm <= AppState.ow.X + AppState.ow.Width && InputState2.bn >= AppState.ow.Y && InputState2.bn <= AppState.ow.Y + AppState.ow.Height)
                            {
                                this.ata = true;
                                // A click on the caption that is already selected, with py already
                                // 1, changes nothing and leaves the lockout untouched.
                                if (LaunchFlags.p.b != item || AppState.py != 1)
                                {
                                    // bem is set to 19 below and counts down once per frame at the
                                    // top of the method. This keeps a held click from reselecting
                                    // a caption for the next 19 frames.
                                    if (this.bem == 0 || AppState.py != 1)
                                    {
                                        // When am is set and the selection moves, aw becomes 2. It
                                        // stays 0 when aq is set and the clicked caption lies
                                        // fully in view: starting at or right of the anchor and
                                        // not past the right limit.
                                        if (InputState2.am & LaunchFlags.p.b != item)
                                        {
                                            InputState2.aw = 2;
                                            if (InputState2.aq && x >= this.atr.X & !(x > this.atr.X & this.uw(x, this.atr.Y, LaunchFlags.p.f[item], isSelected, true, LaunchFlags.p.h[item], item) > AppState.fd - LaunchFlags.u[StringUtil.s("W")].Width * 3))
                                                InputState2.aw = 0;
                                        }
                                        // Both grows make sure h can be indexed by the previous
                                        // selection c and by the current item before h[c] is read
                                        // on the next line.
                                        if (StringUtil.bl(LaunchFlags.p.h) < LaunchFlags.p.c)
                                            LaunchFlags.p.h = (int[])ArrayHelper.a(LaunchFlags.p.h, new int[LaunchFlags.p.c + 1]);
                                        if (StringUtil.bl(LaunchFlags.p.h) < item)
                                            LaunchFlags.p.h = (int[])ArrayHelper.a(LaunchFlags.p.h, new int[item + 1]);
                                        // The navigation history is recorded only when the
                                        // selection moves to a different caption whose pulse width
                                        // is above 2, or on the first selection, when c is 0.
                                        if (!(LaunchFlags.p.c == item) & LaunchFlags.p.h[LaunchFlags.p.c] > 2 | LaunchFlags.p.c == 0)
                                        {
                                            NavigationHistory.a(ref NavigationHistory.v);
                                            LaunchFlags.p.c = item;
                                        }
                                        // The lockout, the new selection and py = 1 are set
                                        // together. The next frame therefore grows this caption's
                                        // pulse and treats it as selected.
                                        this.bem = 19;
                                        LaunchFlags.p.b = item;
                                        AppState.py = 1;
                                    }
                                }
                            }
                            // ow is overwritten for every later item at the shared box step above,
                            // so it holds the selected caption's box only during this iteration.
                            // That is why the painting has to happen here, inside the loop. This
                            // copy leaves out the ai and ry adjustments.
                            if (isSelected && !AppState.rl)
                            {
                                AppState.ow.X = x - Convert.ToInt32(LaunchFlags.p.h[item] / 2.0) - 1;
                                AppState.ow.Y = this.atr.Y - 1;
                                AppState.ow.Width = this.uw(x - Convert.ToInt32(LaunchFlags.p.h[item] / 2.0), this.atr.Y, LaunchFlags.p.f[item], isSelected, true, LaunchFlags.p.h[item], item) + 4 - AppState.ow.X;
                                AppState.ow.Height = LaunchFlags.u[StringUtil.s("W")].Height + 3;
                                AppState.ov.Width = AssetCache.cu.cnj.a();
                                AppState.ov.X = 0;
                                AppState.ov.Y = 0;
                                AppState.ov.Height = AssetCache.cu.cnj.b();
                                // bel takes the caption count once the window is fully open with
                                // tn and tk set and no pending list change. Below w 0.15 it is
                                // forced to -1.
                                if (LaunchFlags.w == 1.0 & AppState.tn & AppState.tk & !captionsChanged)
                                    this.bel = LaunchFlags.p.bzp;
                                if (LaunchFlags.w < 0.15)
                                    this.bel = -1;
                                // Nothing is painted in the big-image layout (sm or "BIGIMAGES",
                                // and su or "BIGIMAGES") or while aj is set. The glow timer below
                                // is still not advanced in this case.
                                if (!((AppState.sm || StringCompare.a(GameList.i[0].q, "BIGIMAGES", false) == 0) & (AppState.su || StringCompare.a(GameList.i[0].q, "BIGIMAGES", false) == 0)) & !AppState.aj)
                                {
                                    // The highlight frame needs a box below the top edge, a uw
                                    // result of at least three times the "W" height, ai at 0 and a
                                    // drawing pass. If ok rounds to 0 or to more than 30, no case
                                    // matches.
                                    if (((AppState.ow.Y > 0 && !AppState.rl) & this.uw(x - Convert.ToInt32(LaunchFlags.p.h[item] / 2.0), this.atr.Y, LaunchFlags.p.f[item], isSelected, true, LaunchFlags.p.h[item], item) >= LaunchFlags.u[StringUtil.s("W")].Height * 3 && AppState.ai == 0) & !AppState.aj && !measureOnly)
                                    {
                                        // ok grows by 0.35 each frame. Rounding it picks one of 30
                                        // highlight frames, and values above 30 draw nothing.
                                        switch (Convert.ToInt32(AppState.ok))
                                        {
                                            // Each case passes ow, one frame image, ov and ev to
                                            // AssetCache.Painter.aj. The frames run ct through dx
                                            // in this order, with cbm at 28. ov is sized from cu's
                                            // cnj for every frame image.
                                            case 1:
                                                AssetCache.Painter.aj(AppState.ow, AssetCache.ct, AppState.ov, AssetCache.ev);
                                                break;
                                            case 2:
                                                AssetCache.Painter.aj(AppState.ow, AssetCache.cu, AppState.ov, AssetCache.ev);
                                                break;
                                            case 3:
                                                AssetCache.Painter.aj(AppState.ow, AssetCache.cv, AppState.ov, AssetCache.ev);
                                                break;
                                            case 4:
                                                AssetCache.Painter.aj(AppState.ow, AssetCache.cw, AppState.ov, AssetCache.ev);
                                                break;
                                            case 5:
                                                AssetCache.Painter.aj(AppState.ow, AssetCache.cx, AppState.ov, AssetCache.ev);
                                                break;
                                            case 6:
                                                AssetCache.Painter.aj(AppState.ow, AssetCache.cy, AppState.ov, AssetCache.ev);
                                                break;
                                            case 7:
                                                AssetCache.Painter.aj(AppState.ow, AssetCache.cz, AppState.ov, AssetCache.ev);
                                                break;
                                            case 8:
                                                AssetCache.Painter.aj(AppState.ow, AssetCache.da, AppState.ov, AssetCache.ev);
                                                break;
                                            case 9:
                                                AssetCache.Painter.aj(AppState.ow, AssetCache.db, AppState.ov, AssetCache.ev);
                                                break;
                                            case 10:
                                                AssetCache.Painter.aj(AppState.ow, AssetCache.dc, AppState.ov, AssetCache.ev);
                                                break;
                                            case 11:
                                                AssetCache.Painter.aj(AppState.ow, AssetCache.dd, AppState.ov, AssetCache.ev);
                                                break;
                                            case 12:
                                                AssetCache.Painter.aj(AppState.ow, AssetCache.de, AppState.ov, AssetCache.ev);
                                                break;
                                            case 13:
                                                AssetCache.Painter.aj(AppState.ow, AssetCache.df, AppState.ov, AssetCache.ev);
                                                break;
                                            case 14:
                                                AssetCache.Painter.aj(AppState.ow, AssetCache.dg, AppState.ov, AssetCache.ev);
                                                break;
                                            case 15:
                                                AssetCache.Painter.aj(AppState.ow, AssetCache.dh, AppState.ov, AssetCache.ev);
                                                break;
                                            case 16:
                                                AssetCache.Painter.aj(AppState.ow, AssetCache.di, AppState.ov, AssetCache.ev);
                                                break;
                                            case 17:
                                                AssetCache.Painter.aj(AppState.ow, AssetCache.dj, AppState.ov, AssetCache.ev);
                                                break;
                                            case 18:
                                                AssetCache.Painter.aj(AppState.ow, AssetCache.dk, AppState.ov, AssetCache.ev);
                                                break;
                                            case 19:
                                                AssetCache.Painter.aj(AppState.ow, AssetCache.dl, AppState.ov, AssetCache.ev);
                                                break;
                                            case 20:
                                                AssetCache.Painter.aj(AppState.ow, AssetCache.dm, AppState.ov, AssetCache.ev);
                                                break;
                                            case 21:
                                                AssetCache.Painter.aj(AppState.ow, AssetCache.dn, AppState.ov, AssetCache.ev);
                                                break;
                                            case 22:
                                                AssetCache.Painter.aj(AppState.ow, AssetCache.dp, AppState.ov, AssetCache.ev);
                                                break;
                                            case 23:
                                                AssetCache.Painter.aj(AppState.ow, AssetCache.dq, AppState.ov, AssetCache.ev);
                                                break;
                                            case 24:
                                                AssetCache.Painter.aj(AppState.ow, AssetCache.dr, AppState.ov, AssetCache.ev);
                                                break;
                                            case 25:
                                                AssetCache.Painter.aj(AppState.ow, AssetCache.ds, AppState.ov, AssetCache.ev);
                                                break;
                                            case 26:
                                                AssetCache.Painter.aj(AppState.ow, AssetCache.dt, AppState.ov, AssetCache.ev);
                                                break;
                                            case 27:
                                                AssetCache.Painter.aj(AppState.ow, AssetCache.du, AppState.ov, AssetCache.ev);
                                                break;
                                            case 28:
                                                AssetCache.Painter.aj(AppState.ow, AssetCache.cbm, AppState.ov, AssetCache.ev);
                                                break;
                                            case 29:
                                                AssetCache.Painter.aj(AppState.ow, AssetCache.dw, AppState.ov, AssetCache.ev);
                                                break;
                                            case 30:
                                                AssetCache.Painter.aj(AppState.ow, AssetCache.dx, AppState.ov, AssetCache.ev);
                                                break;
                                        }
                                    }
                                    // The glow block runs even on a measuring pass. Only the paint
                                    // call checks measureOnly, so tt advances and ts can turn off
                                    // without anything being drawn.
                                    if (AppState.ts)
                                    {
                                        glowRect.X = AppState.ow.X;
                                        glowRect.Y = AppState.ow.Y;
                                        // The glow width is (2/3) × tt of the box width. For
                                        // example, a 300 px box with tt = 1.5 gives 300 px. tt
                                        // grows by 0.39 each frame, and the glow stops once tt
                                        // exceeds 2.97.
                                        glowRect.Width = Convert.ToInt32(AppState.ow.Width * AppState.tt - AppState.ow.Width * AppState.tt / 1.5);
                                        // The glow uses the box's full height and starts at its
                                        // top-left corner. Its source rectangle spans
                                        // AssetCache.ch's cnj size.
                                        glowRect.Height = AppState.ow.Height;
                                        glowSource.X = 0;
                                        glowSource.Y = 0;
                                        glowSource.Width = AssetCache.ch.cnj.a();
                                        glowSource.Height = AssetCache.ch.cnj.b();
                                        // The glow is drawn only when it has a positive size and
                                        // sits at a positive X and Y, with ai at 0 and aj clear.
                                        // At tt = 0 the width is 0, so the first frame draws
                                        // nothing.
                                        if ((glowRect.Width > 0 && glowRect.Height > 0 && glowRect.X > 0 && glowRect.Y > 0 && AppState.ai == 0) & !AppState.aj & this.uw(x - Convert.ToInt32(LaunchFlags.p.h[item] / 2.0), this.atr.Y, LaunchFlags.p.f[item], isSelected, true, LaunchFlags.p.h[item], item) >= LaunchFlags.u[StringUtil.s("W")].Height * 3)
                                        {
                                            if (!((AppState.sm || StringCompare.a(GameList.i[0].q, "BIGIMAGES", false) == 0) & (AppState.su || StringCompare.a(GameList.i[0].q, "BIGIMAGES", false) == 0)) && !measureOnly)
                                                AssetCache.Painter.aj(glowRect, AssetCache.ch, glowSource, AssetCache.ev);
                                        }
                                        // From tt = 0, seven steps reach 2.73 and the eighth
                                        // reaches 3.12. The glow therefore ends after eight frames
                                        // unless ts is set again.
                                        AppState.tt += 0.39f;
                                        if (AppState.tt > 2.97)
                                            AppState.ts = false;
                                    }
                                }
                            }
                            // x moves on to the end of this caption, so the next caption starts
                            // there. The only difference from the measuring pass is the fifth
                            // argument to uw.
                            if (!measureOnly)
                                x = this.uw(x - Convert.ToInt32(LaunchFlags.p.h[item] / 2.0), this.atr.Y, LaunchFlags.p.f[item], isSelected, false, LaunchFlags.p.h[item], item);
                            else
                                x = this.uw(x - Convert.ToInt32(LaunchFlags.p.h[item] / 2.0), this.atr.Y, LaunchFlags.p.f[item], isSelected, true, LaunchFlags.p.h[item], item);
                            // item runs from 1 to bzp. p.h is indexed by item without a size
                            // check, so it must be at least bzp + 1 long. It grows only in the
                            // click path.
                            ++item;
                        }
                        // When the selection changes, the previous and current selection are
                        // recorded in beo and bep.
                        if (this.bep != LaunchFlags.p.b)
                        {
                            // For example, a move from caption 2 to 5 sets beo = 2 and bep = 5 and
                            // resets ben to 0. With no change, all three keep their values.
                            this.ben = 0;
                            this.beo = this.bep;
                            this.bep = LaunchFlags.p.b;
                        }
                    }
                }
            }
        }
    }
}

/*
 * Runs one pass of the form's main cycle and leaves everything it changes in shared state for the
 * next call. While bhv is set, the pass runs a wait loop. That loop draws an animated loading box
 * once bhu has been set long enough and runs queued requests. Once bhu clears, it applies restarts
 * and background restores. Otherwise the pass goes through focus handling, hidden launch mode,
 * start-up list selection, power and remote commands, input actions, dialogs, fades, list drawing,
 * captions, overlays, the intro logo and frame pacing. State is shared through static holders such
 * as AppState, LaunchFlags, InputState2, EmulatorRegistry, GameList and BackgroundImages and
 * through fields of this form, so the order of steps inside a pass matters. Worker threads kept in
 * fields are started here and polled with IsAlive, never joined, and exceptions in the menu pass
 * are counted in AppState.ms, escalating from silent retries to display reinitialisation and then
 * to an error exit.
 */
using System;
using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;

public partial class MainForm : Form
{
    /// <summary>
    /// One call runs at most one pass of the main cycle. Every path ends in return or break, except
    /// the wait inside the bhv branch and the continue after the gt.b == 30 confirmation. The
    /// caller is expected to call again.
    /// </summary>
    private void RunLoop()
    {
        // In windowed mode, every 721 calls wl runs and the counter restarts.
        if (!AppState.jc)
        {
            // The counter moves only while jc is clear. With jc set it keeps its last value, so
            // leaving and re-entering that mode resumes the count instead of restarting it.
            // Starting from 0, the 721st counting call lifts it above 720.
            ban = ban + 1;
            if (ban > 720)
            {
                this.wl();
                // ban is reset only after wl returns. If wl throws, the exception leaves RunLoop
                // with ban still above 720, so the next counting call tries wl again at once.
                ban = 0;
            }
        }
        // Each iteration takes one of two branches, chosen by bhv. bhv is rewritten inside the
        // first branch, around lf and vo and when bhu is found clear. A call that sees bhu clear
        // can therefore go on to run a full menu pass on the next iteration of this same loop.
        while (true)
        {
            // The incoming bhu value is kept so that bhv can be restored after lf or vo runs. bhv
            // is cleared during those calls so they do not re-enter this branch.
            bool previousState = bhu;
            // The loading frame, lf, vo and the end-of-loading steps all live in this branch. The
            // menu branch in the else part runs only when bhv is clear at the top of an iteration.
            if (bhv)
            {
                // nx runs at the top of every wait iteration, before the bhx and bhy requests are
                // read. The menu pass also calls it on many of its input paths.
                this.nx();
                // frameDrawn is reset on each iteration and set only after a complete loading
                // frame, including its 10 ms wait. At the bottom of the loop it decides whether
                // the call ends or the loop sleeps and repeats.
                bool frameDrawn = false;
                // bhx and bhy are one-shot requests. Each flag is cleared before its call, so a
                // call that throws is not retried. The empty catch keeps the wait loop running
                // whatever lf or vo does.
                if (bhx)
                {
                    bhv = false;
                    bhx = false;
                    try
                    {
                        this.lf();
                    }
                    catch (Exception)
                    {
                    }
                    // bhv takes the bhu value captured at the top of this iteration, not its own
                    // earlier value. If bhu was already clear, the branch is not re-entered on the
                    // next iteration even before the !bhu step below runs.
                    bhv = previousState;
                }
                // When both requests are set in the same iteration, lf runs first and vo second.
                // bhv is cleared around each call and restored after it.
                if (bhy)
                {
                    bhv = false;
                    bhy = false;
                    try
                    {
                        this.vo();
                    }
                    catch (Exception)
                    {
                    }
                    bhv = previousState;
                }
                try
                {
                    // rl is cleared at the start of every wait iteration, whether or not a frame
                    // is drawn, and once more just before ka below.
                    AppState.rl = false;
                    // The loading screen draws only after bhu has been set for more than 1000
                    // milliseconds and a renderer exists. Until then the wait loop only sleeps.
                    if (bhu & this.cm() - bhr > 1000 && CommandHub.CommandSender != null)
                    {
                        // The render target j is created from the renderer on the first drawn
                        // frame and kept in AssetCache. The menu pass later hands the same object
                        // to bu before and after drawing the list.
                        if (AssetCache.j == null)
                        {
                            AssetCache.j = CommandHub.CommandSender.bt();
                        }
                        // bad and bae record the loading art's width and height for this frame.
                        // They are read from ag before any of the box geometry is computed.
                        bad = AssetCache.ag.cnj.a();
                        bae = AssetCache.ag.cnj.b();
                        // scale is passed to vw for both the art and the strip, so the two stay in
                        // step when drawn at double size.
                        double scale = 1d;
                        // Above 2400 pixels on either axis, vw draws the loading art at double
                        // scale and the box moves 15 pixels lower.
                        if (AppState.fd > 2400 | AppState.fc > 2400)
                        {
                            scale = 2d;
                        }
                        // When ag() reports false, mi(true) runs before anything is drawn. The
                        // menu pass uses ag() the same way when it decides whether the menu is
                        // shown.
                        if (!CommandHub.CommandSender.ag())
                        {
                            this.mi(true);
                        }
                        // al(1d) is called on every drawn loading frame. The menu pass calls it
                        // again before kz when aq is set.
                        CommandHub.CommandSender.al(1d);
                        // The strip scrolls 2 pixels per frame only once the zoom-in has finished
                        // (baa == 1). It wraps at 448.
                        if (baa == 1d)
                        {
                            // nj lives in AppState, so the scroll position is kept between calls
                            // and between loading periods. Nothing here resets it when loading
                            // starts again.
                            AppState.nj = AppState.nj + 2f;
                        }
                        // The wrap test follows the step in the same frame. From 0 in steps of 2
                        // the value reaches 450, which is reset to 0 before use, so the drawn
                        // offset covers 0 to 448.
                        if (AppState.nj > 448f)
                        {
                            AppState.nj = 0f;
                        }
                        // bal is the source rectangle cut from the strip image ah. Its X scrolls
                        // with nj, its width is the box art width minus 63, and its height is the
                        // strip's own height.
                        bal.X = AppState.nj;
                        bal.Y = 0f;
                        bal.Width = AssetCache.ag.cnj.a() - 63;
                        bal.Height = AssetCache.ah.cnj.b();
                        // bam is the destination box, centred on the screen and then shifted 30
                        // pixels right and 80 down. For example, fd = 1920, fc = 1080 and a
                        // 600×400 art give X = 960 - 300 + 30 = 690 and Y = 540 - 200 + 80 = 420.
                        bam.X = Convert.ToSingle(AppState.fd / 2d - AssetCache.ag.cnj.a() / 2d + 30d);
                        bam.Y = Convert.ToSingle(AppState.fc / 2d - AssetCache.ag.cnj.b() / 2d + 80d);
                        if (scale == 2d)
                        {
                            // The extra 15 pixels apply only to the unrotated box. The hn branch
                            // below writes bam.Y afresh and does not add them.
                            bam.Y = bam.Y + 15f;
                        }
                        // With hn set the strip scrolls vertically and the screen axes swap: fc is
                        // used for X and fd for Y. fz picks the other offset pair.
                        if (AppState.hn)
                        {
                            // In the rotated layout the strip scrolls along Y. Its width is the
                            // strip's own width and its height is the art height minus 63, the
                            // swap of the unrotated case.
                            bal.X = 0f;
                            bal.Y = AppState.nj;
                            bal.Width = AssetCache.ah.cnj.a();
                            bal.Height = AssetCache.ag.cnj.b() - 63;
                            if (!AppState.fz)
                            {
                                // Without fz the box is offset 51 across and 30 down from the
                                // swapped centre. For example, fc = 1080 and an art 600 wide give
                                // X = 540 - 300 + 51 = 291.
                                bam.X = Convert.ToSingle(AppState.fc / 2d - AssetCache.ag.cnj.a() / 2d + 51d);
                                bam.Y = Convert.ToSingle(AppState.fd / 2d - AssetCache.ag.cnj.b() / 2d + 30d);
                            }
                            else
                            {
                                // With fz set the offsets become 79 across and 33 down, which is
                                // 28 and 3 pixels more than the other pair.
                                bam.X = Convert.ToSingle(AppState.fc / 2d - AssetCache.ag.cnj.a() / 2d + 79d);
                                bam.Y = Convert.ToSingle(AppState.fd / 2d - AssetCache.ag.cnj.b() / 2d + 33d);
                            }
                        }
                        // The box takes the strip's source size, so before the zoom the strip is
                        // drawn at one source pixel per box pixel.
                        bam.Width = bal.Width;
                        bam.Height = bal.Height;
                        // baa zooms the box about its centre. For example, a width of 200 at baa =
                        // 0.5 shifts X by 50 and draws 100 wide.
                        bam.X = Convert.ToSingle(bam.X + (bam.Width - bam.Width * baa) / 2d);
                        bam.Y = Convert.ToSingle(bam.Y + (bam.Height - bam.Height * baa) / 2d);
                        // Width and height are scaled only after X and Y have been shifted,
                        // because the shift above must use the unscaled size. Swapping the order
                        // would move the box off centre.
                        bam.Width = Convert.ToSingle(bam.Width * baa);
                        bam.Height = Convert.ToSingle(bam.Height * baa);
                        // rl is cleared a second time just before ka, after the geometry work.
                        AppState.rl = false;
                        // ka and mb run before the art is drawn on each loading frame. The menu
                        // pass calls ka with all flags false and runs mb later, in the same order.
                        this.ka(true, false, false);
                        this.mb();
                        // The art is drawn centred on the screen through vw at the chosen scale,
                        // with the whole image as the source and full alpha. This happens even on
                        // the first frame, before the zoomed box has any size.
                        AssetCache.ag.m(this.vw(new RectangleF(Convert.ToSingle(AppState.fd / 2d - AssetCache.ag.cnj.a() / 2d), Convert.ToSingle(AppState.fc / 2d - AssetCache.ag.cnj.b() / 2d), AssetCache.ag.cnj.a(), AssetCache.ag.cnj.b()), scale), new Rectangle(0, 0, AssetCache.ag.cnj.a(), AssetCache.ag.cnj.b()), (byte)255);
                        // Drawing is skipped while the zoomed box is empty, such as on the first
                        // frame when baa may still be 0.
                        if (bam.Width > 0f & bam.Height > 0f)
                        {
                            // The strip goes into the zoomed box through vw, with bal as the
                            // source, so only the scrolled part of the strip is shown.
                            AssetCache.ah.l(this.vw(bam, scale), bal, (byte)255);
                            // The caption needs three things: a menu level nf other than 15, a
                            // caption text in qr, and a finished zoom. The & binds before &&, so
                            // the last two tests are evaluated together after the nf test.
                            if (AppState.nf != 15 && StringCompare.a(AppState.qr, "", false) != 0 & baa == 1d)
                            {
                                try
                                {
                                    // The caption alpha rises by 10 per frame and stops at 190.
                                    // The cast to byte happens before the cap, so at 250 it would
                                    // wrap. The clamp at 190 prevents that.
                                    bft = (byte)(bft + 10);
                                    if (bft > 190)
                                    {
                                        bft = 190;
                                    }
                                    // lu gets qr twice, then qs and qt, then 0 and the current
                                    // alpha. A failure in lu only skips the caption for this
                                    // frame, and the alpha keeps its new value.
                                    this.lu(AppState.qr, AppState.qr, AppState.qs, AppState.qt, 0, bft);
                                }
                                catch (Exception)
                                {
                                }
                            }
                        }
                        // On the DVD view (te = 400), a renderer reporting ag() is told to bb. On
                        // any other view the same report leads to kv instead.
                        if (AppState.te == 400)
                        {
                            if (CommandHub.CommandSender.ag())
                            {
                                CommandHub.CommandSender.bb();
                            }
                        }
                        else if (CommandHub.CommandSender.ag())
                        {
                            this.kv(true, false, false);
                        }
                        // baa grows by 0.05 per frame. From 0 that reaches 1 in 20 frames, and any
                        // overshoot is clamped.
                        if (baa < 1d)
                        {
                            baa = baa + 0.05;
                        }
                        if (baa > 1d)
                        {
                            baa = 1d;
                        }
                        // Each drawn frame waits 10 ms here, the same wait as an undrawn
                        // iteration. frameDrawn then ends the call at the bottom of the loop.
                        this.vq(10);
                        frameDrawn = true;
                    }
                }
                catch (Exception)
                {
                }
                // Once the worker clears bhu, the loading state ends. Pending restarts, background
                // restores and the overlay redraw are handled before normal passes resume.
                if (!bhu)
                {
                    // bhv is cleared before the pending work, so even if the restart step below
                    // returns early, the next call goes to the menu branch.
                    bhv = false;
                    if (bia)
                    {
                        // bia is cleared first, so f is re-enabled once per request.
                        bia = false;
                        this.f.Enabled = true;
                    }
                    // A restart request reloads settings and reinitialises with mq set. If c
                    // fails, hm is set so the next pass logs an error and hands over to cp.
                    if (bht)
                    {
                        // bht is cleared first, so the restart runs once per request even if a
                        // later step in it throws out of RunLoop.
                        bht = false;
                        // With mq set, the next menu pass runs as a test. A failure then takes the
                        // logging exit path in the catch at the end. A pass that reaches the end
                        // logs success and clears mq.
                        AppState.mq = true;
                        AppState.be.dft();
                        this.lo();
                        this.ky(true);
                        if (!this.c(true, PathConstants.bzx, false))
                        {
                            AppState.hm = true;
                        }
                        // m is hidden and the call returns before the background restore below, so
                        // a restart skips the bhs handling for this loading period.
                        this.m.Visible = false;
                        return;
                    }
                    // bhs chooses between two endings. With bhs set, only oq is corrected. Without
                    // it, the saved background is restored, several display values are reset and
                    // the overlay may be redrawn.
                    if (bhs)
                    {
                        // Index 0 is never used as the current list position, so oq is raised to 1
                        // in both branches.
                        if (AppState.oq == 0)
                        {
                            AppState.oq = 1;
                        }
                    }
                    else
                    {
                        if (AppState.oq == 0)
                        {
                            AppState.oq = 1;
                        }
                        // Restores the saved background settings into the current history slot,
                        // then clears bc so the restore happens once.
                        if (BackgroundImages.bc)
                        {
                            // bjf is set only when a restore happens, before the slot is
                            // overwritten.
                            bjf = true;
                            // The target slot is bd[be], the current history slot. Each slot field
                            // takes one form field, so a new slot field needs a matching
                            // assignment here before it can be restored.
                            BackgroundImages.bd[BackgroundImages.be].e = bif;
                            BackgroundImages.bd[BackgroundImages.be].f = big;
                            BackgroundImages.bd[BackgroundImages.be].p = bih;
                            BackgroundImages.bd[BackgroundImages.be].m = bii;
                            BackgroundImages.bd[BackgroundImages.be].o = bij;
                            BackgroundImages.bd[BackgroundImages.be].g = bik;
                            BackgroundImages.bd[BackgroundImages.be].h = bil;
                            BackgroundImages.bd[BackgroundImages.be].i = bim;
                            BackgroundImages.bd[BackgroundImages.be].j = bin;
                            BackgroundImages.bd[BackgroundImages.be].k = bio;
                            BackgroundImages.bd[BackgroundImages.be].l = bip;
                            BackgroundImages.bd[BackgroundImages.be].c = biq;
                            BackgroundImages.bd[BackgroundImages.be].d = bir;
                            BackgroundImages.bd[BackgroundImages.be].q = bis;
                            BackgroundImages.bd[BackgroundImages.be].t = bit;
                            BackgroundImages.bd[BackgroundImages.be].y = biw;
                            BackgroundImages.bd[BackgroundImages.be].r = biu;
                            BackgroundImages.bd[BackgroundImages.be].s = biv;
                            BackgroundImages.bd[BackgroundImages.be].bsq = bix;
                            BackgroundImages.bd[BackgroundImages.be].u = biy;
                            BackgroundImages.bd[BackgroundImages.be].v = biz;
                            BackgroundImages.bd[BackgroundImages.be].w = bja;
                            BackgroundImages.bd[BackgroundImages.be].b = bje;
                            BackgroundImages.bd[BackgroundImages.be].z = bjd;
                            BackgroundImages.bd[BackgroundImages.be].x = bjc;
                        }
                        // bc is cleared after the restore and set again only when rj is set. With
                        // rj, the restore therefore runs again at the end of the next loading
                        // period.
                        BackgroundImages.bc = false;
                        if (AppState.rj)
                        {
                            BackgroundImages.bc = true;
                        }
                        // Setting mo = -20 together with an empty aa on the current entry also
                        // happens after a device reset and on HOME.
                        AppState.mo = -20;
                        GameList.i[AppState.oq].aa = "";
                        // dn is emptied unless bx is set. It is emptied regardless for views 800,
                        // 2011 and 801, or when sh is set.
                        if (!BackgroundImages.bx)
                        {
                            AppState.dn = "";
                        }
                        if (AppState.te == 800 || AppState.te == 2011 || AppState.te == 801 || AppState.sh)
                        {
                            AppState.dn = "";
                        }
                        // ns is set just before the overlay draw and cleared just after. The menu
                        // pass uses the same bracket around its DrawOverlay calls.
                        AppState.ns = true;
                        if (AppState.fj)
                        {
                            // rl is cleared whenever fj is set, even when sm or sn then skips the
                            // overlay draw.
                            AppState.rl = false;
                            if (!AppState.sm && !AppState.sn)
                            {
                                this.DrawOverlay(AppState.np, AppState.oq, false, false);
                            }
                        }
                        AppState.ns = false;
                    }
                }
                // Leaving maximised windowed mode resets every cached image resolution to 0. This
                // forces the cached images to rebuild at the new size before kk reinitialises.
                if (AppState.jc & WindowState == FormWindowState.Maximized)
                {
                    // A maximised window in windowed mode is put back to Normal, and sw runs
                    // before the cache settings are zeroed. The menu branch repeats this block but
                    // ends it with break instead of return.
                    WindowState = FormWindowState.Normal;
                    this.sw();
                    atl = false;
                    atm = false;
                    AppState.be.b("CachedImagesMenuFont", "Res", "0");
                    AppState.be.b("CachedImages", "Res", "0");
                    AppState.be.b("CachedImages", "bakRes", "0");
                    AppState.be.b("CachedImagesMenuFont3d", "Res", "0");
                    AppState.be.b("CachedImages3d", "Res", "0");
                    AppState.be.b("CachedImages3d", "bakRes", "0");
                    // jc is cleared and ln set before kk, so kk runs with windowed mode already
                    // off.
                    AppState.jc = false;
                    AppState.ln = true;
                    this.kk(false, false);
                    return;
                }
                // If the worker thread dies while bhu is still set, this ends the loading state
                // after 100 milliseconds instead of waiting forever.
                if (bhu & this.cm() - bhr > 100 && bhz != null && !bhz.IsAlive)
                {
                    // Clearing bhu here does not clear bhv. The !bhu steps above therefore run on
                    // the next call, which finishes the loading state.
                    bhu = false;
                    return;
                }
                // After one drawn loading frame, control returns to the caller. Otherwise the wait
                // sleeps 10 milliseconds and checks again.
                if (frameDrawn)
                {
                    // break leaves the while loop and RunLoop ends. The menu branch does not run
                    // in this call.
                    break;
                }
                // Without a drawn frame, the loop waits 10 ms and goes round again. A call can
                // stay here as long as bhu is set and either the 1000 ms delay has not passed or
                // no renderer exists.
                this.vq(10);
            }
            else
            {
                // In a focus-sensitive mode, losing focus minimises the window and sets azy. The
                // next passes then only pump messages until focus returns.
                if ((!AppState.jc & !azy & (AppState.jd | AppState.je)) && !AppState.mq)
                {
                    // The test applies outside windowed mode, with azy clear, jd or je set and mq
                    // clear. mu runs before the focus check and again when the check fails. If caf
                    // is set or mo() is true, the pass simply continues.
                    this.mu();
                    if (!(BoolParser.caf || this.mo()))
                    {
                        this.mu();
                        // azy is set before the window changes. From then on, each call goes to
                        // the azy branch below until mo() reports true.
                        azy = true;
                        this.ky(true);
                        // The window is sent to the back and nb(true) runs before the border,
                        // control box and minimise box are turned on. WindowState is set last.
                        SendToBack();
                        this.nb(true);
                        FormBorderStyle = FormBorderStyle.Sizable;
                        ControlBox = true;
                        MinimizeBox = true;
                        WindowState = FormWindowState.Minimized;
                        return;
                    }
                }
                if (azy)
                {
                    // Regaining focus restores and reinitialises once, then clears azy.
                    if (this.mo())
                    {
                        // ms(true, "") and nb(false) reverse the nb(true) used when focus was
                        // lost. kk reinitialises before the call returns, so drawing resumes on
                        // the next call.
                        this.ms(true, "");
                        this.nb(false);
                        BringToFront();
                        azy = false;
                        this.kk(false, false);
                        return;
                    }
                    // While focus is still away, the call pumps messages with ed, waits 5 ms and
                    // returns without drawing.
                    this.ed();
                    this.vq(5);
                    return;
                }
                // Clears the finished file worker reference so later checks see it as free.
                if (FileUtil.bwj != null && !FileUtil.bwj.IsAlive)
                {
                    // The reference is dropped only after the thread has ended. A live thread is
                    // left in place.
                    FileUtil.bwj = null;
                }
                // While bji is set, every pass renders PDF pages instead of the menu.
                if (bji)
                {
                    // RenderPdfPages gets the DATA folder under car. Because the call returns
                    // right after, no other step of the menu pass runs while bji is set.
                    this.RenderPdfPages(AppState.car + "\\DATA");
                    return;
                }
                if (AppState.mq & LaunchFlags.d)
                {
                    BackgroundImages.cu = "";
                    AppState.mo = -1;
                }
                // The rest of the pass runs inside this try. Its catch counts consecutive failures
                // in ms and chooses between a retry, a display reinitialisation and an exit.
                try
                {
                    // While the y flag is held elsewhere, this pass only sleeps and pumps
                    // messages. The same wait appears before each drawing step below.
                    if (EmulatorRegistry.y)
                    {
                        // The loop has no time limit and nothing inside it clears y. It ends only
                        // when y is cleared, either by code run through ed or by code outside this
                        // method.
                        while (EmulatorRegistry.y)
                        {
                            this.vq(13);
                            this.ed();
                        }
                    }
                    // Hidden launch mode. The window goes windowed, runs lk and lv until k is
                    // cleared, then waits for the bat and bau download threads. It exits with lv
                    // set 2 seconds later.
                    if (LaunchFlags.k & !AppState.mq)
                    {
                        // jc is set before js, so the switch to windowed mode happens once and
                        // later calls in hidden launch mode skip it. A failure in js is ignored,
                        // and messages are pumped either way.
                        if (!AppState.jc)
                        {
                            AppState.jc = true;
                            try
                            {
                                this.js(false, false, false);
                            }
                            catch (Exception)
                            {
                            }
                            this.ed();
                        }
                        // p is cleared, gn takes this form's handle and the three caption strings
                        // are emptied before any drawing in this mode.
                        AppState.p = false;
                        AppState.gn = Handle;
                        AppState.qr = "";
                        AppState.qs = "";
                        AppState.qt = "";
                        AppState.qp = AppState.jg;
                        // lo and dd(true) run here only while avv is clear, the same guard the
                        // start-up finalisation uses further down.
                        if (!avv)
                        {
                            this.lo();
                            this.dd(true);
                        }
                        // lo runs between waits of 100 and 90 ms, before the wait for the auw
                        // thread.
                        this.vq(100);
                        this.lo();
                        this.vq(90);
                        // Waits up to about 400 × 10 = 4 seconds for the auw thread, then
                        // continues regardless.
                        if (auw != null)
                        {
                            // The count is tested after it is raised, so the loop gives up on the
                            // 401st wait, about 4.01 seconds in.
                            int waitCount = 0;
                            while (auw.IsAlive)
                            {
                                this.vq(10);
                                waitCount = waitCount + 1;
                                if (waitCount > 400)
                                {
                                    break;
                                }
                            }
                        }
                        AppState.p = false;
                        // If a() reports false here, break leaves the outer loop and RunLoop ends
                        // before the launch loop starts. k stays set, so the next call comes back
                        // into this block, with jc already set.
                        if (!AppState.a())
                        {
                            break;
                        }
                        // gn, the captions and qp are set a second time, after kk and before the
                        // first lk call.
                        AppState.gn = Handle;
                        this.kk(false, false);
                        AppState.qr = "";
                        AppState.qs = "";
                        AppState.qt = "";
                        AppState.qp = AppState.jg;
                        this.lk(true);
                        // k is cleared by an exit request (lv or n) or when a() reports false.
                        // Drawing is skipped while the window is minimised.
                        while (LaunchFlags.k)
                        {
                            // Every iteration waits 13 ms first, so lk and lv run no more often
                            // than once per 13 ms.
                            this.vq(13);
                            // Clearing k does not stop the current iteration. lk, lv and ed still
                            // run once more before the loop test sees k cleared.
                            if (AppState.lv || AppState.n)
                            {
                                LaunchFlags.k = false;
                            }
                            if (!AppState.a())
                            {
                                LaunchFlags.k = false;
                            }
                            // While the window is minimised, lk and lv are skipped but ed still
                            // pumps messages on every iteration.
                            if (WindowState != FormWindowState.Minimized)
                            {
                                try
                                {
                                    this.lk(true);
                                }
                                catch (Exception)
                                {
                                }
                                try
                                {
                                    this.lv();
                                }
                                catch (Exception)
                                {
                                }
                            }
                            this.ed();
                        }
                        // The download wait has no time limit. It ends when both threads have
                        // ended, on an exit request, or when a() reports false.
                        while (true)
                        {
                            // k is held true during the download wait so that other checks still
                            // see launch mode.
                            LaunchFlags.k = true;
                            // downloadsDone starts true and is cleared by either live download
                            // thread. An exit request or a() reporting false then forces it back
                            // to true, so those end the wait even with threads still running.
                            bool downloadsDone = true;
                            if (bat != null && bat.IsAlive)
                            {
                                downloadsDone = false;
                            }
                            if (bau != null && bau.IsAlive)
                            {
                                downloadsDone = false;
                            }
                            if (AppState.lv || AppState.n)
                            {
                                downloadsDone = true;
                            }
                            if (!AppState.a())
                            {
                                downloadsDone = true;
                            }
                            if (downloadsDone)
                            {
                                break;
                            }
                            // The wait keeps drawing through lk and lv whenever the window is not
                            // minimised. A failure in either call is ignored.
                            if (WindowState != FormWindowState.Minimized)
                            {
                                try
                                {
                                    this.lk(true);
                                }
                                catch (Exception)
                                {
                                }
                                try
                                {
                                    this.lv();
                                }
                                catch (Exception)
                                {
                                }
                            }
                            // The status caption is rewritten on every wait iteration. qs shows
                            // the sum, so bap = 2 and baq = 1 give "3 remaining.".
                            AppState.qr = "Waiting for downloads";
                            // The status line shows the combined count bap + baq.
                            AppState.qs = Convert.ToString(bap + baq) + " remaining.";
                            this.ed();
                        }
                        // k is cleared so the next call skips this block. After lo and a 2-second
                        // wait, lv is set, and the exit handling near the end of the menu pass
                        // acts on it in a later pass.
                        LaunchFlags.k = false;
                        this.lo();
                        this.vq(2000);
                        AppState.lv = true;
                        break;
                    }
                    // The start-up launch runs once, when the fade value passes 0.09, or passes
                    // 0.005 in launch-list mode, or at once if the window is minimised.
                    bool fadeVisible = LaunchFlags.w > 0.09 || (LaunchFlags.d || LaunchFlags.e) && LaunchFlags.w > 0.005 || WindowState == FormWindowState.Minimized;
                    if (!azt & fadeVisible)
                    {
                        // azt is set before the work, so a throw inside the launch cannot run it
                        // twice. The menu pass also sets azt unconditionally further down, so this
                        // block can run only on a pass that reaches it before any pass has reached
                        // that point.
                        azt = true;
                        // The list launch is skipped when bas exists or avv is set. lo below still
                        // runs in that case.
                        if (bas == null & !avv)
                        {
                            // lo and ll run before dd(false). A failure in dd is ignored, and the
                            // list choice below still runs.
                            this.lo();
                            this.ll();
                            try
                            {
                                this.dd(false);
                            }
                            catch (Exception)
                            {
                            }
                            if (LaunchFlags.d || LaunchFlags.e)
                            {
                                // A negative saved index selects the last list entry. An index
                                // past the end wraps to 0. The chosen index is saved before use.
                                if (LaunchFlags.m < 0)
                                {
                                    LaunchFlags.m = StringUtil.bl(LaunchFlags.bzo);
                                }
                                // For example, with entries 0 to 4, m = -1 becomes 4 and m = 7
                                // becomes 0, while m = 4 is kept as it is.
                                if (LaunchFlags.m > StringUtil.bl(LaunchFlags.bzo))
                                {
                                    LaunchFlags.m = 0;
                                }
                                // The key is "GLaunchListArraySelected_1". The + 1 is string
                                // concatenation, so the suffix is fixed whatever m is.
                                AppState.be.dfx("INTERNAL", "GLaunchListArraySelected_" + 1, LaunchFlags.m);
                                // The entry kind is chosen in order: a category name, then a named
                                // list, then the fixed ids 10000 and 1000, then the first entry
                                // without jr, then a positive emulator id. Anything else falls
                                // back to the start-control list.
                                if (StringCompare.a(LaunchFlags.bzo[LaunchFlags.m].i, "", false) != 0)
                                {
                                    // Only this branch uses view 1 and clears pc. The other
                                    // branches use view 8 and clear tk. Every branch sets mr,
                                    // which marks the list as pending until mr is cleared after
                                    // the load below.
                                    AppState.te = 1;
                                    GameList.i[AppState.oq].e = LaunchFlags.bzo[LaunchFlags.m].i;
                                    GameList.i[AppState.oq].d = "||catlist||";
                                    GameList.i[AppState.oq].p = "0" + "||||=" + LaunchFlags.bzo[LaunchFlags.m].i;
                                    GameList.i[AppState.oq].s = "90349";
                                    AppState.mr = true;
                                    AppState.pc = "";
                                }
                                else if (StringCompare.a(LaunchFlags.bzo[LaunchFlags.m].bzq, "", false) != 0)
                                {
                                    AppState.te = 8;
                                    // An entry whose bzq is "OTHERLIST" takes p from e. Any other
                                    // non-empty bzq is used as p itself. In both cases d comes
                                    // from c.
                                    if (StringCompare.a(LaunchFlags.bzo[LaunchFlags.m].bzq, "OTHERLIST", false) == 0)
                                    {
                                        GameList.i[AppState.oq].p = LaunchFlags.bzo[LaunchFlags.m].e;
                                        GameList.i[AppState.oq].d = LaunchFlags.bzo[LaunchFlags.m].c;
                                    }
                                    else
                                    {
                                        GameList.i[AppState.oq].p = LaunchFlags.bzo[LaunchFlags.m].bzq;
                                        GameList.i[AppState.oq].d = LaunchFlags.bzo[LaunchFlags.m].c;
                                    }
                                    AppState.mr = true;
                                    AppState.tk = false;
                                }
                                else if (LaunchFlags.bzo[LaunchFlags.m].a == 10000)
                                {
                                    // The fixed ids set p and d to the same marker string, so the
                                    // two fields agree for these built-in lists.
                                    AppState.te = 8;
                                    GameList.i[AppState.oq].p = "-|-STARTCONTROL-|-";
                                    GameList.i[AppState.oq].d = GameList.i[AppState.oq].p;
                                    AppState.mr = true;
                                    AppState.tk = false;
                                }
                                else if (LaunchFlags.bzo[LaunchFlags.m].a == 1000)
                                {
                                    AppState.te = 8;
                                    GameList.i[AppState.oq].p = "-|-Daphne-|-";
                                    GameList.i[AppState.oq].d = GameList.i[AppState.oq].p;
                                    AppState.mr = true;
                                    AppState.tk = false;
                                }
                                else if (LaunchFlags.m == 0 & !AppState.jr)
                                {
                                    // Only index 0 takes this branch, and only while jr is clear.
                                    // With jr set, index 0 falls through to the emulator-id test
                                    // below.
                                    AppState.te = 8;
                                    GameList.i[AppState.oq].p = "-|-MAMEALL-|-";
                                    GameList.i[AppState.oq].d = GameList.i[AppState.oq].p;
                                    AppState.mr = true;
                                    AppState.tk = false;
                                }
                                else
                                {
                                    AppState.te = 8;
                                    // A positive a is stored in both u and ac of the current
                                    // entry. A zero or negative a falls back to the start-control
                                    // marker.
                                    if (LaunchFlags.bzo[LaunchFlags.m].a > 0)
                                    {
                                        GameList.i[AppState.oq].p = "-|-Emu-|-";
                                        GameList.i[AppState.oq].d = GameList.i[AppState.oq].p;
                                        AppState.mr = true;
                                        AppState.tk = false;
                                        GameList.i[AppState.oq].u = LaunchFlags.bzo[LaunchFlags.m].a;
                                        GameList.i[AppState.oq].ac = LaunchFlags.bzo[LaunchFlags.m].a;
                                    }
                                    else
                                    {
                                        GameList.i[AppState.oq].p = "-|-STARTCONTROL-|-";
                                        GameList.i[AppState.oq].d = GameList.i[AppState.oq].p;
                                        AppState.mr = true;
                                        AppState.tk = false;
                                    }
                                }
                                // After the list is chosen it is loaded straight away with a full
                                // fade (w = 1). mr is cleared so the next passes do not treat it
                                // as pending.
                                AppState.of = 0d;
                                AppState.py = 2;
                                this.qg(true);
                                AppState.tn = true;
                                this.qi(true, true, true);
                                LaunchFlags.w = 1d;
                                AppState.tn = true;
                                AppState.tm = true;
                                AppState.tk = true;
                                AppState.mr = false;
                                BackgroundImages.bc = false;
                            }
                            // y is cleared after the launch, so the y wait loops later in this
                            // pass do not block.
                            EmulatorRegistry.y = false;
                            avw = true;
                            Launcher.c();
                        }
                        // lo runs whether or not the list launch above took place.
                        this.lo();
                    }
                    if (!avv)
                    {
                        // The start-up list is finalised only when both fades have reached 1, or
                        // the window is minimised so that no fade is drawn.
                        bool fadedIn = LaunchFlags.w >= 1d || WindowState == FormWindowState.Minimized;
                        bool backgroundFadedIn = LaunchFlags.aa >= 1d || WindowState == FormWindowState.Minimized;
                        // Nothing in this block sets avv. While avv stays clear and the test
                        // holds, lo and dd(true) run on every pass, not once.
                        if (azt & fadedIn & backgroundFadedIn & !EmulatorRegistry.y)
                        {
                            this.lo();
                            this.dd(true);
                            EmulatorRegistry.y = false;
                        }
                    }
                    // am and CommandLineFlags.d are cleared on every pass that reaches this point,
                    // before the power and command handling.
                    AppState.am = false;
                    CommandLineFlags.d = false;
                    // gz is a small state machine. 1 becomes 2 and 11 becomes 12 one pass later,
                    // which gives one pump of messages. 2 and 12 then suspend or hibernate the machine
                    // (LaunchTarget e and f), and gz becomes 5, which ends the cycle unless caf is set, until the
                    // resume (atd) sets it back to 0, or at once when the system refuses the power call.
                    if (AppState.gz == 5 & !BoolParser.caf)
                    {
                        break;
                    }
                    // hm is not cleared here. Each later pass that gets this far logs "ERROR" and
                    // calls cp again until something clears it.
                    if (AppState.hm)
                    {
                        FileHelper.h("ERROR");
                        this.cp(null);
                        break;
                    }
                    if (AppState.gz == 2)
                    {
                        // gz moves to 5 before tb and the 3-second wait, so from the next pass the
                        // gz == 5 test above stops the pass at that point.
                        AppState.gz = 5;
                        this.tb();
                        this.vq(3000);
                        this.ed();
                        // The ExternalLauncher object is created and discarded. The power call
                        // itself goes through the static a with target e.
                        new ExternalLauncher();
                        if (!ExternalLauncher.a(LaunchTarget.e, false))
                        {
                            AppState.gz = 0;
                        }
                        break;
                    }
                    if (AppState.gz == 12)
                    {
                        AppState.gz = 5;
                        this.tb();
                        this.vq(3000);
                        this.ed();
                        new ExternalLauncher();
                        // Same sequence with target f. gz returns to 0 only when a reports
                        // failure.
                        if (!ExternalLauncher.a(LaunchTarget.f, false))
                        {
                            AppState.gz = 0;
                        }
                        break;
                    }
                    // gz becomes 2 after ed, so the power call runs on the next pass, not this
                    // one, and this pass goes on with gz = 2.
                    if (AppState.gz == 1)
                    {
                        this.ed();
                        AppState.gz = 2;
                    }
                    // The 11 → 12 path has the same one-pass delay before the call with target f.
                    if (AppState.gz == 11)
                    {
                        this.ed();
                        AppState.gz = 12;
                    }
                    // Either q or p flag closes the front end. lv is set first so the close path
                    // treats this as an intended exit.
                    if (EmulatorRegistry.q || EmulatorRegistry.p)
                    {
                        // A failure in Close is ignored. break ends the pass whether or not the
                        // form closed.
                        AppState.lv = true;
                        try
                        {
                            Close();
                        }
                        catch (Exception)
                        {
                        }
                        break;
                    }
                    // s is cleared whenever dw is clear. While dw is set, it keeps its value.
                    if (EmulatorRegistry.s & !AppState.dw)
                    {
                        EmulatorRegistry.s = false;
                    }
                    // Remote commands arrive in m.b and are compared in lower case through aj.
                    // "exitgame" is overwritten with "ignore" so it runs once. exitgame and
                    // playgame are ignored while dw is set.
                    if (StringCompare.a(StringUtil.aj(EmulatorRegistry.m.b), "exitgame", false) == 0 & !AppState.dw)
                    {
                        EmulatorRegistry.m.b = "ignore";
                        EmulatorRegistry.a();
                    }
                    // Unlike exitgame, playgame leaves m.b unchanged here.
                    if (StringCompare.a(StringUtil.aj(EmulatorRegistry.m.b), "playgame", false) == 0 & !AppState.dw)
                    {
                        try
                        {
                            // A playgame command while minimised only restores the window and sets
                            // azu. The next playgame then runs pc and minimises the window again.
                            if (WindowState == FormWindowState.Minimized)
                            {
                                WindowState = FormWindowState.Normal;
                                azu = true;
                                // break leaves the outer loop and ends the call with azu set. pc
                                // is not run for this command.
                                break;
                            }
                        }
                        catch (Exception)
                        {
                        }
                        try
                        {
                            Activate();
                        }
                        catch (Exception)
                        {
                        }
                        // With caf set, a new renderer is created before playing. The first
                        // playgame also runs rq once, guarded by azv.
                        if (BoolParser.caf)
                        {
                            try
                            {
                                // If construction fails, the previous renderer stays in
                                // CommandSender, because the assignment happens only after the
                                // constructor returns. w is set to -1 either way.
                                CommandHub.CommandSender = new MediaEngine(this, 120, 120, true, false, false, false);
                            }
                            catch (Exception)
                            {
                            }
                            LaunchFlags.w = -1d;
                            if (!azv)
                            {
                                azv = true;
                                // azv is set before rq, so rq runs at most once for this form even
                                // if it throws.
                                this.rq();
                            }
                        }
                        // pc runs for every playgame that reaches here, with or without caf.
                        this.pc();
                        // After pc, an azu set by an earlier playgame received while minimised
                        // sends the window back to Minimized and ends the pass.
                        if (azu)
                        {
                            azu = false;
                            try
                            {
                                WindowState = FormWindowState.Minimized;
                            }
                            catch (Exception)
                            {
                            }
                            break;
                        }
                    }
                    // restoregame and removegame are checked even while dw is set. Neither test
                    // changes m.b.
                    if (StringCompare.a(StringUtil.aj(EmulatorRegistry.m.b), "restoregame", false) == 0)
                    {
                        this.pa(false);
                    }
                    if (StringCompare.a(StringUtil.aj(EmulatorRegistry.m.b), "removegame", false) == 0)
                    {
                        this.pa(true);
                    }
                    // The == 1 test accepts commands that begin with "rate---". Elsewhere in this
                    // pass, a positive af result is used as a plain contains test.
                    if (StringUtil.af(StringUtil.aj(EmulatorRegistry.m.b), "rate---") == 1)
                    {
                        this.oz();
                    }
                    // With caf set the pass ends here, so none of the drawing below runs in that
                    // mode.
                    if (BoolParser.caf)
                    {
                        break;
                    }
                    // azu lasts only until the next pass that gets this far. A second playgame
                    // must arrive before then for the re-minimise after pc to happen.
                    azu = false;
                    if (BoolParser.caf)
                    {
                        break;
                    }
                    // This is the same correction of position 0 as in the loading branch, repeated
                    // here because this branch does not pass through that code.
                    if (AppState.oq == 0)
                    {
                        AppState.oq = 1;
                    }
                    // When the am flag is set, a change of view level (py) clears the pending
                    // input state once by setting aw = 2.
                    if (InputState2.am && AppState.ft != AppState.py & !InputState2.aq)
                    {
                        // The & binds before &&, so aq must be clear and py must differ from ft.
                        // ft then takes py, so the reset happens once per change of level.
                        InputState2.aw = 2;
                        AppState.ft = AppState.py;
                    }
                    // An artwork command is turned into an input action only when rl is clear, so
                    // it waits until the full-screen view is done.
                    if (StringCompare.a(ArtworkSlots.s, "", false) != 0 && !AppState.rl)
                    {
                        // bf receives the artwork command as if it were a key, so the input
                        // handling later in this pass treats it like any other action.
                        InputState2.bf = ArtworkSlots.s;
                        ArtworkSlots.s = "";
                    }
                    // bl is cleared on every pass. dg is cleared once the background fade aa has
                    // reached exactly 1.
                    AppState.bl = false;
                    if (LaunchFlags.aa == 1d)
                    {
                        BackgroundImages.dg = false;
                    }
                    // This is the same maximised-window reset as in the loading branch. Here it
                    // ends the pass with break.
                    if (AppState.jc & WindowState == FormWindowState.Maximized)
                    {
                        WindowState = FormWindowState.Normal;
                        this.sw();
                        atl = false;
                        atm = false;
                        AppState.be.b("CachedImagesMenuFont", "Res", "0");
                        AppState.be.b("CachedImages", "Res", "0");
                        AppState.be.b("CachedImages", "bakRes", "0");
                        AppState.be.b("CachedImagesMenuFont3d", "Res", "0");
                        AppState.be.b("CachedImages3d", "Res", "0");
                        AppState.be.b("CachedImages3d", "bakRes", "0");
                        AppState.jc = false;
                        AppState.ln = true;
                        this.kk(false, false);
                        break;
                    }
                    // ast advances 0.5 per pass and wraps from above 50000 back to 49000, so it
                    // never returns to zero.
                    ast = ast + 0.5d;
                    if (ast > 50000d)
                    {
                        ast = 49000d;
                    }
                    // azt is set on every pass that reaches this point, which closes the start-up
                    // launch block above for the rest of the run.
                    azt = true;
                    // Operator precedence groups this test as: (cn >= 0 and bf[cn].af), or cn ==
                    // 1000, or (cn == 0 and not jr). All the remaining && tests then apply to that
                    // group.
                    if (AppState.cn >= 0 && EmulatorRegistry.bf[AppState.cn].af | AppState.cn == 1000 | AppState.cn == 0 & !AppState.jr && !LaunchFlags.d && !LaunchFlags.e && azt && avv)
                    {
                        // py is set to 2 even when the view test below blocks the load.
                        AppState.py = 2;
                        // The excluded te values are views that already show a list of their own,
                        // so the auto-start does not reload on top of them.
                        if (AppState.te != 20 && AppState.te != 220 && AppState.te != 1003 && AppState.te != 1004 && AppState.te != 225 && AppState.te != 223 && AppState.te != 222 && AppState.te != 221 && AppState.te != 228 && AppState.te != 227 && AppState.te != 224 && AppState.te != 226 && AppState.te != 1001 && AppState.te != 1002 && AppState.te != 9 && AppState.te != 0 && AppState.te != 7 && AppState.te != 50 && AppState.te != 29)
                        {
                            // The load runs only on menu levels 5 and 16. The views passed to iq
                            // below (0, 9 and 20) all appear in the exclusion list above, so the
                            // test stops matching once te has been switched to one of them.
                            if (AppState.nf == 5 || AppState.nf == 16)
                            {
                                if (AppState.cn == 0)
                                {
                                    this.iq(0, true, false, false);
                                    // In each of the three cases, bl is set to cn before the
                                    // loader call and cp is set after it.
                                    EmulatorRegistry.bl = AppState.cn;
                                    this.hh("", "", "", false, false);
                                    BackgroundImages.cp = true;
                                }
                                else if (AppState.cn == 1000)
                                {
                                    this.iq(9, true, false, false);
                                    EmulatorRegistry.bl = AppState.cn;
                                    this.hm();
                                    BackgroundImages.cp = true;
                                }
                                else
                                {
                                    this.iq(20, true, false, false);
                                    EmulatorRegistry.bl = AppState.cn;
                                    this.da(true, EmulatorRegistry.bl);
                                    BackgroundImages.cp = true;
                                }
                            }
                        }
                    }
                    // The same kind of auto-start for an emulator group bi, which loads the
                    // group's first emulator i[0] through da. nf is not tested here.
                    if (EmulatorRegistry.bi > 0 && EmulatorRegistry.bg[EmulatorRegistry.bi].a && azt && avv)
                    {
                        AppState.py = 2;
                        if (AppState.te != 20 && AppState.te != 220 && AppState.te != 1003 && AppState.te != 1004 && AppState.te != 225 && AppState.te != 223 && AppState.te != 222 && AppState.te != 221 && AppState.te != 228 && AppState.te != 227 && AppState.te != 224 && AppState.te != 226 && AppState.te != 1001 && AppState.te != 1002 && AppState.te != 9 && AppState.te != 0 && AppState.te != 7 && AppState.te != 50 && AppState.te != 29)
                        {
                            this.da(true, EmulatorRegistry.bg[EmulatorRegistry.bi].i[0]);
                        }
                    }
                    // The fixed id 2100 uses its own exclusion list, views 0 to 7 and 29. iq(0)
                    // switches to view 0, which is on that list.
                    if (AppState.cn == 2100 && !LaunchFlags.d && !LaunchFlags.e && !AppState.jr && azt && avv)
                    {
                        AppState.py = 2;
                        if (AppState.te != 0 && AppState.te != 1 && AppState.te != 2 && AppState.te != 3 && AppState.te != 4 && AppState.te != 5 && AppState.te != 6 && AppState.te != 7 && AppState.te != 29)
                        {
                            if (AppState.nf == 5 || AppState.nf == 16)
                            {
                                this.iq(0, true, false, false);
                                EmulatorRegistry.bl = 0;
                                BackgroundImages.cp = true;
                            }
                        }
                    }
                    // A pending bj value stops the album playlist by replacing it with a two-slot
                    // array that holds a placeholder path, and then of is called.
                    if (StringCompare.a(EmulatorRegistry.bj, "", false) != 0 && AppState.te != 20 && AppState.te != 220 && AppState.te != 1003 && AppState.te != 1004 && AppState.te != 225 && AppState.te != 223 && AppState.te != 227 && AppState.te != 222 && AppState.te != 221 && AppState.te != 228 && AppState.te != 224 && AppState.te != 226 && AppState.te != 1001)
                    {
                        EmulatorRegistry.bj = "";
                        // Slot 0 of k stays null. Only k[1] is filled before of runs.
                        AlbumList.k = new string[2];
                        AlbumList.b = new AlbumList.PlaylistEntry[2];
                        AlbumList.k[1] = "C:\\nothingness.mp3";
                        this.of();
                    }
                    // cp and cq count down by one per pass and stop at 0, so a value of n lasts n
                    // more passes.
                    if (AppState.cp > 0)
                    {
                        AppState.cp = AppState.cp - 1;
                    }
                    if (AppState.cq > 0)
                    {
                        AppState.cq = AppState.cq - 1;
                    }
                    // bl returns the last index, so this check keeps bi within bg before it is
                    // used.
                    if (EmulatorRegistry.bi > 0 && StringUtil.bl(EmulatorRegistry.bg) >= EmulatorRegistry.bi && EmulatorRegistry.bg[EmulatorRegistry.bi].a)
                    {
                        // This switches te to 20 directly, without iq, on every pass while the
                        // group is marked a.
                        EmulatorRegistry.bl = EmulatorRegistry.bg[EmulatorRegistry.bi].i[0];
                        AppState.te = 20;
                        bdl = false;
                        bdm = false;
                        AppState.py = 2;
                        AppState.jp = 2;
                        AppState.fp = false;
                    }
                    // In launch-list mode these flags are forced on every pass, so values set
                    // elsewhere are overridden here. ob = -117 sets the caption's vertical origin.
                    if (LaunchFlags.d)
                    {
                        AppState.py = 2;
                        AppState.jp = 2;
                        AppState.fp = false;
                        AppState.fq = false;
                        AppState.ly = true;
                        AppState.qj = false;
                        AppState.mp = false;
                        AppState.ho = false;
                        AppState.nb = false;
                        AppState.ob = -117d;
                    }
                    // While lz is set, these display flags are forced on each pass and an is set.
                    if (AppState.lz)
                    {
                        AppState.ly = true;
                        AppState.sk = false;
                        AppState.su = false;
                        AppState.sh = false;
                        AppState.sp = false;
                        AppState.sn = false;
                        AppState.ly = true;
                        AppState.qj = false;
                        AppState.sh = false;
                        AppState.sk = false;
                        AppState.an = true;
                    }
                    // Once de reaches 100, dd and asu both advance by 0.5 per pass.
                    if (AppState.de >= 100)
                    {
                        AppState.dd = AppState.dd + 0.5d;
                        asu = asu + 0.5d;
                    }
                    // gq is false from here until the end of a pass that completes, where it is
                    // set true again.
                    AppState.gq = false;
                    // ed moves by 3 per pass toward 0 while bw == 1. Otherwise it moves toward ath
                    // - 1, but only while ao is loaded.
                    if (InputState2.bw == 1)
                    {
                        // For example, ed = 5 goes to 2 and then to -1, which is clamped to 0.
                        if (AppState.ed > 0)
                        {
                            AppState.ed = AppState.ed - 3;
                        }
                        if (AppState.ed < 0)
                        {
                            AppState.ed = 0;
                        }
                    }
                    else if (AssetCache.ao != null && AppState.ed < ath - 1)
                    {
                        // The limit is tested before 3 is added, so ed can end up to 2 above ath -
                        // 1. For example, ath = 10 and ed = 8 give 11.
                        AppState.ed = AppState.ed + 3;
                    }
                    if (!AppState.mr)
                    {
                        // cbt is set whenever mr is clear and is not cleared anywhere in this
                        // method.
                        Launcher.cbt = true;
                    }
                    // With no radio source named in e or f, a live radio thread is interrupted.
                    // Once it has ended, the reference is dropped.
                    if (StringCompare.a(RadioState.e, "", false) == 0 & StringCompare.a(RadioState.f, "", false) == 0 && aud != null)
                    {
                        // Thread.Interrupt raises ThreadInterruptedException in the thread when it
                        // next blocks. The interrupt is repeated on each pass until the thread has
                        // ended, and then the reference is dropped.
                        if (aud.IsAlive)
                        {
                            try
                            {
                                aud.Interrupt();
                            }
                            catch (Exception)
                            {
                            }
                        }
                        else
                        {
                            aud = null;
                        }
                    }
                    // On a change of level, eo is mirrored about the fade range: 7 normally, 14 in
                    // launch-list mode.
                    if (AppState.qa == 2 & AppState.py != 2)
                    {
                        // qa holds py from the previous pass (it is set below), so this fires on
                        // the pass where py first leaves 2. For example, eo = 5 becomes 2 outside
                        // launch-list mode and 9 in it.
                        if (LaunchFlags.d)
                        {
                            AppState.eo = 14d - AppState.eo;
                        }
                        else
                        {
                            AppState.eo = 7d - AppState.eo;
                        }
                        AppState.@or = AppState.oq;
                    }
                    // Coming back to level 2 resets eo, so the selection animation starts again
                    // from 0.
                    if (AppState.qa != 2 & AppState.py == 2)
                    {
                        AppState.eo = 0d;
                    }
                    // t is set when either input string, bf or ch, is non-empty.
                    if (StringCompare.a(InputState2.bf, "", false) != 0 | StringCompare.a(InputState2.ch, "", false) != 0)
                    {
                        ArtworkSlots.t = true;
                    }
                    // u holds aa from the previous pass, so this fires on the pass where the
                    // background fade first reaches 1.
                    if (LaunchFlags.aa == 1d & ArtworkSlots.u != 1d)
                    {
                        ArtworkSlots.t = true;
                    }
                    ArtworkSlots.u = LaunchFlags.aa;
                    // qa takes py only after both level tests above, so those tests compare this
                    // pass with the previous one.
                    AppState.qa = AppState.py;
                    bool rotateRequested;
                    // A rotation request comes from bf = "FLIP" or from bg set to 90, 270 or 0.
                    if (StringCompare.a(InputState2.bf, "FLIP", false) != 0 && StringCompare.a(InputState2.bg, "90", false) != 0 && StringCompare.a(InputState2.bg, "270", false) != 0)
                        rotateRequested = StringCompare.a(InputState2.bg, "0", false) == 0;
                    else
                        rotateRequested = true;
                    // When bg holds one of the three angles and that angle is not already stored,
                    // it is copied into bf below and replaces any other action in bf.
                    if (rotateRequested)
                    {
                        bool rotationUnchanged = false;
                        // A request for the rotation already stored is dropped by clearing bg. The
                        // stored values map 90 to "true", 270 to "1" and 0 to "false".
                        if (StringCompare.a(InputState2.bg, "90", false) == 0 || StringCompare.a(InputState2.bg, "270", false) == 0 || StringCompare.a(InputState2.bg, "0", false) == 0)
                        {
                            // The stored value is read through aj, which lowers it. The "True"
                            // written for 90 therefore compares equal to "true" on a later
                            // request.
                            string rotation = InputState2.bg;
                            if (StringCompare.a(rotation, "90", false) != 0)
                            {
                                if (StringCompare.a(rotation, "270", false) == 0)
                                {
                                    if (StringCompare.a(StringUtil.aj(AppState.be.dfz("RotatePlus90", "")), "1", false) == 0)
                                    {
                                        rotationUnchanged = true;
                                    }
                                }
                                else if (StringCompare.a(rotation, "0", false) == 0)
                                {
                                    if (StringCompare.a(StringUtil.aj(AppState.be.dfz("RotatePlus90", "")), "false", false) == 0)
                                    {
                                        rotationUnchanged = true;
                                    }
                                }
                            }
                            else if (StringCompare.a(StringUtil.aj(AppState.be.dfz("RotatePlus90", "")), "true", false) == 0)
                            {
                                rotationUnchanged = true;
                            }
                        }
                        if (rotationUnchanged)
                        {
                            // Only the unchanged case clears bg. A request that is applied leaves
                            // bg as it was.
                            InputState2.bg = "";
                        }
                        else
                        {
                            if (StringCompare.a(InputState2.bg, "90", false) == 0 || StringCompare.a(InputState2.bg, "270", false) == 0 || StringCompare.a(InputState2.bg, "0", false) == 0)
                            {
                                InputState2.bf = InputState2.bg;
                            }
                            // action is bf after a possible copy from bg. FLIP takes the stepping
                            // path, 90 and 270 write their own values, and any other text,
                            // including "0", writes "False".
                            string action = InputState2.bf;
                            if (StringCompare.a(action, "FLIP", false) != 0)
                            {
                                if (StringCompare.a(action, "90", false) == 0)
                                {
                                    AppState.be.b("GENERAL", "RotatePlus90", "True");
                                }
                                else if (StringCompare.a(action, "270", false) == 0)
                                {
                                    AppState.be.b("GENERAL", "RotatePlus90", "1");
                                }
                                else
                                {
                                    AppState.be.b("GENERAL", "RotatePlus90", "False");
                                }
                            }
                            else
                            {
                                // FLIP steps through the stored values false → true → 1 → 2 → 3 →
                                // false. An empty or "no" value counts as the start, and a value
                                // not in the list is left unchanged.
                                switch (StringUtil.aj(AppState.be.dfz("RotatePlus90", "False")) ?? "")
                                {
                                    // A null result from aj is treated as "", which lands in this
                                    // first group and writes "True".
                                    case "false":
                                    case "no":
                                    case "":
                                        AppState.be.b("GENERAL", "RotatePlus90", "True");
                                        break;
                                    case "true":
                                    case "yes":
                                        AppState.be.b("GENERAL", "RotatePlus90", "1");
                                        break;
                                    case "1":
                                        AppState.be.b("GENERAL", "RotatePlus90", "2");
                                        break;
                                    case "2":
                                        AppState.be.b("GENERAL", "RotatePlus90", "3");
                                        break;
                                    case "3":
                                        AppState.be.b("GENERAL", "RotatePlus90", "false");
                                        break;
                                }
                            }
                            // A rotation change invalidates the game font caches, reloads
                            // deadzones (doubled) and the configured resolution, then
                            // reinitialises. The fade runs from 0.001 to 0.91 so the new layout
                            // fades in.
                            atl = false;
                            atm = false;
                            // Here the game font caches are set to 1, while the window-mode reset
                            // elsewhere writes "0" to the other caches. atl and atm are cleared in
                            // both.
                            AppState.be.dfx("CachedImagesGameFont", "Res", 1);
                            AppState.be.dfx("CachedImagesGameFontFaded", "Res", 1);
                            // The deadzones are read fresh and doubled. For example, a Deadzonex
                            // of 10 gives sd = 20.
                            AppState.sd = ConfigReader.a("Deadzonex", 0) * 2;
                            AppState.sf = ConfigReader.a("Deadzoney", 0) * 2;
                            AppState.fd = ConfigReader.a("XRESOLUTION", 0);
                            AppState.fc = ConfigReader.a("YRESOLUTION", 0);
                            // With hj set, the configured resolution just read is replaced by md
                            // and me.
                            if (AppState.hj)
                            {
                                AppState.fd = AppState.md;
                                AppState.fc = AppState.me;
                            }
                            AppState.be.dft();
                            // sg is cleared and nx runs before kk reinitialises with the new
                            // settings.
                            AppState.sg = false;
                            this.nx();
                            this.kk(false, false);
                            // tm is false while qi runs and set true afterwards, with w raised to
                            // 0.91. qi gets only its third flag true here.
                            AppState.tm = false;
                            AppState.nf = 16;
                            AppState.tn = true;
                            LaunchFlags.w = 0.001;
                            AppState.tk = false;
                            AppState.tu = true;
                            this.qi(false, false, true);
                            AppState.tm = true;
                            LaunchFlags.w = 0.91;
                            // The pass ends here. The drawing below is skipped, and bf is not
                            // cleared, because that happens only at the end of a full pass.
                            break;
                        }
                    }
                    // aul is true only between here and the point after ka further down.
                    aul = true;
                    // x eases toward w by a third of the change on each pass. It is pinned to 1 at
                    // full fade and never drops below 0.081.
                    if (LaunchFlags.y < LaunchFlags.w)
                    {
                        // y holds w from the previous pass, so x moves only on passes where w
                        // changed. For example, w rising from 0.4 to 1 adds 0.2 to x.
                        LaunchFlags.x = LaunchFlags.x + (LaunchFlags.w - LaunchFlags.y) / 3d;
                    }
                    if (LaunchFlags.y > LaunchFlags.w)
                    {
                        LaunchFlags.x = LaunchFlags.x - (LaunchFlags.y - LaunchFlags.w) / 3d;
                    }
                    if (LaunchFlags.x > 1d)
                    {
                        LaunchFlags.x = 1d;
                    }
                    if (LaunchFlags.w == 1d)
                    {
                        LaunchFlags.x = 1d;
                    }
                    if (LaunchFlags.x < 0.081)
                    {
                        LaunchFlags.x = 0.081;
                    }
                    // y takes w after the update, ready for the comparison on the next pass.
                    LaunchFlags.y = LaunchFlags.w;
                    // avq cycles 1..9 so that slower jobs are spread across passes: artwork reset
                    // on 1 and 2, the DVD check on 2, controls on 3, the update check on 4,
                    // captions and volume on 5, and the process check on 6.
                    avq = avq + 1;
                    if (avq > 9)
                    {
                        // Once it has wrapped, the counter runs 1 to 9 and back to 1, so each
                        // numbered job runs once every nine passes.
                        avq = 1;
                    }
                    // The artwork slot reset is split across passes, with 30..60 on pass 1 and
                    // 0..29 on pass 2. Each slot takes the current view, emulator and ei state.
                    if (avq == 1 && AppState.rg)
                    {
                        // ha is a shared field used as the loop counter, so after this loop it
                        // holds 61. The range 30 to 60 covers 31 slots.
                        AppState.ha = 30;
                        do
                        {
                            ArtworkSlots.i[AppState.ha].a = AppState.te;
                            ArtworkSlots.i[AppState.ha].byu = EmulatorRegistry.bl;
                            ArtworkSlots.i[AppState.ha].n = false;
                            ArtworkSlots.i[AppState.ha].p = AppState.ei;
                            AppState.ha = AppState.ha + 1;
                        }
                        while (AppState.ha <= 60);
                    }
                    if (avq == 2)
                    {
                        if (AppState.rg)
                        {
                            // After this loop ha holds 30, and slots 0 to 29 carry the same values
                            // as the upper slots.
                            AppState.ha = 0;
                            do
                            {
                                ArtworkSlots.i[AppState.ha].a = AppState.te;
                                ArtworkSlots.i[AppState.ha].byu = EmulatorRegistry.bl;
                                ArtworkSlots.i[AppState.ha].n = false;
                                ArtworkSlots.i[AppState.ha].p = AppState.ei;
                                AppState.ha = AppState.ha + 1;
                            }
                            while (AppState.ha <= 29);
                        }
                        // A disc insert switches to the DVD view (400) once. The three short waits
                        // let the switch draw before input resumes.
                        if (!AppState.mq && ButtonState.t && AppState.te != 400)
                        {
                            // te is set to 400 inside this block, so the switch fires once and not
                            // again while te stays 400.
                            AppState.nf = 16;
                            LaunchFlags.w = 0.5;
                            AppState.tk = false;
                            AppState.te = 400;
                            AppState.tm = false;
                            AppState.tn = false;
                            AppState.mr = false;
                            // bl takes the emulator id u of the current entry before the view
                            // switch.
                            EmulatorRegistry.bl = GameList.i[AppState.oq].u;
                            CategoryState.j = "DVD";
                            AppState.pc = "DVD";
                            AppState.kz = AppState.pc;
                            this.vq(50);
                            this.ed();
                            this.vq(50);
                            this.ed();
                            this.vq(50);
                            this.ed();
                        }
                    }
                    // ei is read by the slot fill above and then cleared here. A value set late in
                    // one pass therefore reaches the slots only if the next pass has avq 1 or 2.
                    AppState.ei = false;
                    // The update check runs once, guarded by he, and only after the ato thread has
                    // finished.
                    if (avq == 4 && UpdateState.a && !AppState.he && AppState.tk && !AppState.tx && ato != null && !ato.IsAlive)
                    {
                        // he is set before the check, so the check runs once even if fn or the
                        // config read throws.
                        AppState.he = true;
                        try
                        {
                            // fn runs on the AutoUpdate folder first. A failure is ignored, and
                            // the folder test below still runs.
                            this.fn(AppState.car + "\\DATA\\AutoUpdate");
                        }
                        catch (Exception)
                        {
                        }
                        string updateFolder = AppState.car + "\\DATA\\AutoUpdate";
                        // t takes the path by reference and returns a boolean. The config is read
                        // only when it is true.
                        if (FileUtil.t(ref updateFolder))
                        {
                            IniFile2 updateConfig = new IniFile2(AppState.car + "\\DATA\\AutoUpdate" + "\\Config.ini");
                            // The Update key is read with a default of "FALSE" and parsed by dgx.
                            if (BoolParser.dgx(updateConfig.a("SETTINGS", "Update", "FALSE")))
                            {
                                // The prompt is raised only when the downloaded version matches
                                // this string exactly. A config without the update flag is reset
                                // to False with an empty version.
                                if (StringCompare.a(updateConfig.a("SETTINGS", "VERSION", ""), "19.89", false) == 0)
                                {
                                    // Dialog kind 6 starts its fade at 0.05. ENTER on it later
                                    // runs aq(false) and ends the pass.
                                    AppState.gt.a = true;
                                    AppState.gt.e = 0.05;
                                    AppState.gt.b = 6;
                                    AppState.gt.c = Resources.DefaultStrings.fn;
                                    AppState.gt.d = Resources.DefaultStrings.fo;
                                    UpdateState.c = true;
                                    AppState.mr = false;
                                }
                            }
                            else
                            {
                                updateConfig.b("SETTINGS", "Update", "False");
                                updateConfig.b("SETTINGS", "Version", "");
                                updateConfig.dft();
                            }
                        }
                    }
                    // The dialog fade gt.e rises 0.082 per pass from its start value. From 0.05 it
                    // reaches 1 after 12 passes.
                    if (AppState.gt.a)
                    {
                        // From 0.05, twelve steps of 0.082 give 1.034, which is clamped to 1.
                        if (AppState.gt.e < 1d)
                        {
                            AppState.gt.e = AppState.gt.e + 0.082;
                            if (AppState.gt.e > 1d)
                            {
                                AppState.gt.e = 1d;
                            }
                        }
                        else
                        {
                            AppState.gt.e = 1d;
                        }
                        // Any key other than BACK or ENTER is consumed while the dialog is open.
                        // In launch-list mode GLAUNCHBACK counts as BACK.
                        bool otherAction = StringCompare.a(InputState2.ch, "", false) != 0 & !(StringCompare.a(InputState2.ch, "BACK", false) == 0 | StringCompare.a(InputState2.ch, "ENTER", false) == 0);
                        bool notLaunchBack;
                        if (LaunchFlags.d || LaunchFlags.e)
                            notLaunchBack = StringCompare.a(InputState2.bf, "GLAUNCHBACK", false) != 0;
                        else
                            notLaunchBack = true;
                        // nx runs for any other key held in ch, unless launch-list mode has
                        // GLAUNCHBACK in bf.
                        if (otherAction & notLaunchBack)
                        {
                            this.nx();
                        }
                        if (StringCompare.a(InputState2.bf, "BACK", false) == 0 || LaunchFlags.d | LaunchFlags.e && StringCompare.a(InputState2.bf, "GLAUNCHBACK", false) == 0)
                        {
                            // BACK closes the dialog without running its action. Kind 30 also sets
                            // te to 550 before nx.
                            AppState.gt.a = false;
                            if (AppState.gt.b == 30)
                            {
                                AppState.te = 550;
                            }
                            this.nx();
                        }
                        // ENTER confirms the dialog. The action depends on gt.b: 30 view change, 6
                        // update, 20/21/22 media actions, 4 exit menu, and 1/3/2 removal of a game
                        // from a list.
                        if (StringCompare.a(InputState2.bf, "ENTER", false) == 0 || !InputState2.be && InputState2.by)
                        {
                            // by and be are cleared together with the dialog flag, before any
                            // kind-specific action.
                            InputState2.by = false;
                            this.nx();
                            InputState2.be = false;
                            AppState.gt.a = false;
                            if (AppState.gt.b == 30)
                            {
                                AppState.te = 8788;
                                int nextView = 8788;
                                // pt receives 8788 by reference after te has been set to the same
                                // value. A 16 ms wait follows before the loop repeats.
                                this.pt(ref nextView);
                                this.vq(16);
                                // The gt.b == 30 path repeats the wait loop at once instead of
                                // finishing this pass.
                                continue;
                            }
                            if (AppState.gt.b == 6)
                            {
                                // Kind 6 runs aq(false) and ends the pass at once, so none of the
                                // later kinds are tested.
                                this.aq(false);
                                break;
                            }
                            // Kinds 20 to 22 all clear mr. Kinds 21 and 22 also switch te, to 400
                            // and 121 respectively.
                            if (AppState.gt.b == 20)
                            {
                                AppState.mr = false;
                                this.rl(false);
                            }
                            if (AppState.gt.b == 21)
                            {
                                AppState.mr = false;
                                CategoryState.j = "DVD";
                                // The current entry is saved across wt and then written back, so
                                // starting the DVD view does not overwrite it.
                                GameList.GameEntry savedEntry = GameList.i[AppState.oq];
                                // te is set to 400 and bny cleared before wt runs with its default
                                // arguments.
                                AppState.te = 400;
                                bny = false;
                                this.wt(false, false, "", "", false, false, false, false, 0d, 0d);
                                GameList.i[AppState.oq] = savedEntry;
                            }
                            if (AppState.gt.b == 22)
                            {
                                AppState.nf = 16;
                                AppState.tk = false;
                                AppState.te = 121;
                                // The drive letter is formed from the character code of "a" plus
                                // the offset j. For example, j = 3 gives "d:\".
                                GameList.i[AppState.oq].d = StringUtil.v(StringUtil.s("a") + ButtonState.j) + ":\\";
                                AppState.tm = false;
                                AppState.tn = false;
                                AppState.mr = false;
                                AppState.pc = "MEDIAPLAYER";
                                AppState.kz = AppState.pc;
                            }
                            if (AppState.gt.b == 4 & (AppState.te == 8 | AppState.te == 0))
                            {
                                // Kind 4 acts only on views 8 and 0. nf = 15 leads to the kz call
                                // near the end of the pass.
                                AppState.nf = 15;
                                AppState.mr = false;
                                AppState.oz = 0;
                            }
                            if (AppState.gt.b == 1)
                            {
                                // Removal from the main list is offered on views 0, 2, 4 and 6
                                // only. On other views, ENTER just closes the dialog.
                                if (AppState.te == 0 || AppState.te == 2 || AppState.te == 4 || AppState.te == 6)
                                {
                                    // Removal from the main list adds ";name;" to the excluded set
                                    // and saves it. If the last item was removed, oq moves back
                                    // one so it stays inside the list.
                                    CoreInfo.ad += ";" + GameList.i[AppState.oq].d + ";";
                                    // aj is applied to the whole set after appending, so the saved
                                    // names are lower case.
                                    CoreInfo.ad = StringUtil.aj(CoreInfo.ad);
                                    AppState.be.b("General", "ExcludedMAMERoms", CoreInfo.ad);
                                    AppState.be.dft();
                                    GameList.h = AppState.te;
                                    // te = 69 marks a list reload. The old view is kept in
                                    // GameList.h and restored when the 69 marker is handled below.
                                    AppState.te = 69;
                                    AppState.tn = true;
                                    AppState.tm = false;
                                    // The two a calls report progress and then "Ready". For the
                                    // main list the emulator argument is 0.
                                    EmulatorRegistry.a("Removing Game", GameList.i[AppState.oq].d, GameList.i[AppState.oq].p, 0, false);
                                    EmulatorRegistry.a("Ready");
                                    if (AppState.oq == AppState.oo)
                                    {
                                        AppState.oq = AppState.oq - 1;
                                    }
                                    AppState.tk = false;
                                    AppState.nf = 16;
                                    this.ld(Resources.DefaultStrings.at);
                                }
                            }
                            if (AppState.gt.b == 3)
                            {
                                // Removal from favourites clears the favourite flag in the store
                                // that matches the entry source: the emulator table, the fixed id
                                // 1000 table, or the main list by case-insensitive name.
                                if ((AppState.te == 0 || AppState.te == 2 || AppState.te == 4 || AppState.te == 6) && StringCompare.a(StringUtil.aj(AppState.pc), "fav", false) == 0 && StringCompare.a(GameList.i[AppState.oq].d, "", false) != 0)
                                {
                                    this.ld(Resources.DefaultStrings.ar);
                                    BoolParser.c(GameList.i[AppState.oq].d);
                                    string source = GameList.i[AppState.oq].s;
                                    // "[EMU]" entries are cleared by their own u and p. The second
                                    // source tag is cleared under id 1000, and any other source by
                                    // a name search in k.
                                    if (StringCompare.a(source, "[EMU]", false) != 0)
                                    {
                                        if (StringCompare.a(source, "[DAPHNE]", false) == 0)
                                        {
                                            DatabaseQuery.a(1000, GameList.i[AppState.oq].d, false);
                                        }
                                        else
                                        {
                                            int lastGame = StringUtil.bl(GameList.k);
                                            // The search starts at 1 and stops at the first match,
                                            // so at most one entry has v cleared. Both sides of
                                            // the comparison go through aj.
                                            for (int gameIndex = 1; gameIndex <= lastGame; gameIndex = gameIndex + 1)
                                            {
                                                if (StringCompare.a(StringUtil.aj(GameList.k[gameIndex].d), StringUtil.aj(GameList.i[AppState.oq].d), false) == 0)
                                                {
                                                    GameList.k[gameIndex].v = false;
                                                    DatabaseQuery.a(0, GameList.k[gameIndex].d, false);
                                                    break;
                                                }
                                            }
                                        }
                                    }
                                    else
                                    {
                                        DatabaseQuery.a(GameList.i[AppState.oq].u, GameList.i[AppState.oq].p, false);
                                    }
                                    // Here @or keeps the removed position before oq moves back,
                                    // unlike the main-list removal above.
                                    if (AppState.oq == AppState.oo)
                                    {
                                        AppState.@or = AppState.oq;
                                        AppState.oq = AppState.oq - 1;
                                    }
                                    GameList.h = AppState.te;
                                    AppState.te = 69;
                                    AppState.tn = true;
                                    AppState.tm = false;
                                    AppState.tk = false;
                                    AppState.nf = 16;
                                }
                            }
                            if (AppState.gt.b == 2)
                            {
                                // Emulator list removal is offered on this set of views, the same
                                // set the DELETE handler uses when it opens kind 2.
                                if (AppState.te == 20 || AppState.te == 21 || AppState.te == 220 || AppState.te == 2220 || AppState.te == 2222 || AppState.te == 2224 || AppState.te == 2226 || AppState.te == 228 || AppState.te == 2228 || AppState.te == 222 || AppState.te == 224 || AppState.te == 226)
                                {
                                    this.ld(Resources.DefaultStrings.at);
                                    // Emulator lists keep two exclusion strings, one by file and
                                    // one by file with its name. Only the named form is saved to
                                    // settings.
                                    EmulatorRegistry.bf[EmulatorRegistry.bl].cr += ";" + GameList.i[AppState.oq].p + ";";
                                    EmulatorRegistry.bf[EmulatorRegistry.bl].cs += ";" + GameList.i[AppState.oq].p + "|-|" + GameList.i[AppState.oq].e + ";";
                                    EmulatorRegistry.a("Removing Game", GameList.i[AppState.oq].d, GameList.i[AppState.oq].p, EmulatorRegistry.bl, false);
                                    EmulatorRegistry.a("Ready");
                                    // The section name is "EMULATOR_" followed by bl, for example
                                    // "EMULATOR_3" for emulator 3.
                                    AppState.be.b("EMULATOR_" + EmulatorRegistry.bl.ToString(), "ExcludedFilesWithNames", EmulatorRegistry.bf[EmulatorRegistry.bl].cs);
                                    AppState.be.dft();
                                    if (AppState.oq == AppState.oo)
                                    {
                                        AppState.@or = AppState.oq;
                                        AppState.oq = AppState.oq - 1;
                                    }
                                    GameList.h = AppState.te;
                                    AppState.te = 69;
                                    AppState.tn = true;
                                    AppState.tm = false;
                                    AppState.tk = false;
                                    AppState.nf = 16;
                                }
                            }
                        }
                    }
                    if (StringCompare.a(InputState2.bf, "", false) != 0)
                    {
                        // DELETE opens a confirmation dialog only on level 2 with a non-empty
                        // entry. The dialog kind decides the removal path on ENTER.
                        if (StringCompare.a(InputState2.bf, "DELETE", false) == 0 && AppState.py == 2 && StringCompare.a(GameList.i[AppState.oq].d, "", false) != 0)
                        {
                            // Views 0, 2, 4 and 6 open kind 1, or kind 3 when the list pc is
                            // "fav". The emulator views open kind 2. Other views get no dialog,
                            // but nx still runs.
                            if (AppState.te == 0 || AppState.te == 2 || AppState.te == 4 || AppState.te == 6)
                            {
                                AppState.gt.a = true;
                                AppState.gt.e = 0.05;
                                if (StringCompare.a(StringUtil.aj(AppState.pc), "fav", false) != 0)
                                {
                                    AppState.gt.b = 1;
                                }
                                else
                                {
                                    AppState.gt.b = 3;
                                }
                                AppState.gt.c = Resources.DefaultStrings.ld;
                            }
                            if (AppState.te == 20 || AppState.te == 21 || AppState.te == 220 || AppState.te == 2220 || AppState.te == 2222 || AppState.te == 228 || AppState.te == 2228 || AppState.te == 2224 || AppState.te == 2226 || AppState.te == 222 || AppState.te == 224 || AppState.te == 226)
                            {
                                AppState.gt.a = true;
                                AppState.gt.e = 0.05;
                                AppState.gt.b = 2;
                                AppState.gt.c = Resources.DefaultStrings.ld;
                            }
                            this.nx();
                        }
                        if (StringCompare.a(InputState2.bf, "FORWARD", false) == 0)
                        {
                            // Seeks move 500000 units, and a rewind never goes below 0. They apply
                            // only when a stream exists, is playing (oj not 0 or 6) and is not
                            // radio.
                            if (AudioHelper.hi(AppState.dq) != 0 && AppState.oj != 0 && AppState.oj != 6 && StringCompare.a(RadioState.e, "", false) == 0)
                            {
                                // hy gives the current position and hx sets it. For example, at
                                // 1,200,000 FORWARD moves to 1,700,000 and REWIND to 700,000. At
                                // 300,000, REWIND stops at 0.
                                AudioHelper.hx(AppState.dq, AudioHelper.hy(AppState.dq, 0) + 500000L, 0);
                            }
                            // nx runs after every seek key, whether or not the seek happened.
                            this.nx();
                        }
                        if (StringCompare.a(InputState2.bf, "REWIND", false) == 0)
                        {
                            if (AudioHelper.hi(AppState.dq) != 0 && AppState.oj != 0 && AppState.oj != 6 && StringCompare.a(RadioState.e, "", false) == 0)
                            {
                                AudioHelper.hx(AppState.dq, Math.Max(0L, AudioHelper.hy(AppState.dq, 0) - 500000L), 0);
                            }
                            this.nx();
                        }
                        if (StringCompare.a(InputState2.bf, "PAUSE", false) == 0)
                        {
                            // PAUSE toggles between stopped (oj = 0) and playing (oj = 1). PLAY
                            // only starts playback, and STOP only stops it.
                            if (AudioHelper.hi(AppState.dq) != 0 && AppState.oj != 0 && AppState.oj != 6)
                            {
                                if (AppState.oj != 0)
                                {
                                    AppState.oj = 0;
                                }
                                // bzt follows the playback state: false after PAUSE or STOP stops
                                // playback, true after PAUSE or PLAY starts it.
                                NavigationHistory.bzt = false;
                                this.ld(Resources.DefaultStrings.aw);
                            }
                            else
                            {
                                NavigationHistory.bzt = true;
                                if (AppState.oj != 1)
                                {
                                    AppState.oj = 1;
                                }
                                this.ld(Resources.DefaultStrings.ax);
                            }
                            this.nx();
                        }
                        if (StringCompare.a(InputState2.bf, "PLAY", false) == 0)
                        {
                            // PLAY starts playback only when there is no stream or it is stopped
                            // (oj 0 or 6). While playing, it only runs nx.
                            if (AudioHelper.hi(AppState.dq) == 0 || AppState.oj == 0 || AppState.oj == 6)
                            {
                                NavigationHistory.bzt = true;
                                if (AppState.oj != 1)
                                {
                                    AppState.oj = 1;
                                }
                                this.ld(Resources.DefaultStrings.ax);
                            }
                            this.nx();
                        }
                        if (StringCompare.a(InputState2.bf, "STOP", false) == 0)
                        {
                            if (AudioHelper.hi(AppState.dq) != 0 && AppState.oj != 0 && AppState.oj != 6)
                            {
                                if (AppState.oj != 0)
                                {
                                    AppState.oj = 0;
                                }
                                NavigationHistory.bzt = false;
                                this.ld(Resources.DefaultStrings.aw);
                            }
                            this.nx();
                        }
                    }
                    // These window checks run only in windowed mode and only while no exit is
                    // pending.
                    if (AppState.jc && !AppState.lv)
                    {
                        // In windowed mode, a window below 300×200 or minimised skips drawing for
                        // this pass and waits 200 milliseconds.
                        if (Width < 300 || Height < 200 || WindowState == FormWindowState.Minimized)
                        {
                            // ei is set, and the pass waits 200 ms and ends before any drawing.
                            AppState.ei = true;
                            this.vq(200);
                            break;
                        }
                        if (!this.mo())
                        {
                            // An unfocused window still draws, but ei is set for the artwork slots
                            // on a later pass.
                            AppState.ei = true;
                        }
                    }
                    // The key sequence buffer hv holds slots 1..5 and fills as keys arrive. A
                    // repeated key or BACK restarts it. Slot 0 stays null, so the first key always
                    // differs from the slot before it.
                    if (StringCompare.a(InputState2.ch, "BACK", false) == 0)
                    {
                        AppState.hv = new string[6];
                        AppState.hw = 1;
                    }
                    // An action of "1" is not recorded in the buffer.
                    if (StringCompare.a(InputState2.bf, "", false) != 0 && StringCompare.a(InputState2.bf, "1", false) != 0)
                    {
                        if (AppState.hw < 1)
                        {
                            AppState.hw = 1;
                        }
                        // For example, PAGEUP, PAGEDOWN, PAGEDOWN stores the first two keys and
                        // then resets on the repeat, so the third is not stored.
                        if (StringCompare.a(AppState.hv[AppState.hw - 1], InputState2.bf, false) != 0)
                        {
                            AppState.hv[AppState.hw] = InputState2.bf;
                            AppState.hw = AppState.hw + 1;
                        }
                        else
                        {
                            AppState.hv = new string[6];
                            AppState.hw = 1;
                        }
                        // On view 8, the sequence PAGEUP PAGEDOWN LEFT UP then VOLUP or VOLUPAUT
                        // toggles hu and rebuilds the menu.
                        if (AppState.hw == 6)
                        {
                            // With slots 1 to 5 filled, the buffer is tested and then reset,
                            // matched or not.
                            bool sequenceMatched = false;
                            if (AppState.te == 8 && StringCompare.a(AppState.hv[1], "PAGEUP", false) == 0 && StringCompare.a(AppState.hv[2], "PAGEDOWN", false) == 0 && StringCompare.a(AppState.hv[3], "LEFT", false) == 0 && StringCompare.a(AppState.hv[4], "UP", false) == 0)
                            {
                                if (StringCompare.a(AppState.hv[5], "VOLUP", false) == 0 || StringCompare.a(AppState.hv[5], "VOLUPAUT", false) == 0)
                                {
                                    sequenceMatched = true;
                                }
                            }
                            if (sequenceMatched)
                            {
                                if (AppState.hu)
                                {
                                    AppState.hu = false;
                                }
                                else
                                {
                                    AppState.hu = true;
                                }
                                this.BuildMenu(0);
                            }
                            AppState.hw = 1;
                            AppState.hv = new string[6];
                        }
                    }
                    // avm mirrors whether the aum thread is alive. A finished thread reference is
                    // dropped.
                    if (aum == null)
                    {
                        avm = false;
                    }
                    else if (aum.IsAlive)
                    {
                        avm = true;
                    }
                    else
                    {
                        aum = null;
                    }
                    // w is clamped to 1 here, before the list drawing further down reads it.
                    if (LaunchFlags.w > 1d)
                    {
                        LaunchFlags.w = 1d;
                    }
                    // During playback on view 30, Back-type keys set cr so that this pass leaves
                    // playback. The key codes are read through ax.
                    if (avq == 3 && (!InputState2.w | EmulatorRegistry.bl == 600) && AppState.te == 30 && StringCompare.a(InputState2.ch, "", false) == 0 && AppState.tk && !InputState2.cr)
                    {
                        // Any of the listed key codes sets cr, and the tests continue, so several
                        // can match in one pass with the same effect.
                        if (InputState.ax(166) != 0)
                        {
                            InputState2.cr = true;
                        }
                        if (InputState.ax(8) != 0)
                        {
                            InputState2.cr = true;
                        }
                        if (InputState2.ag & InputState.ax(27) != 0)
                        {
                            InputState2.cr = true;
                        }
                        if (!InputState2.w)
                        {
                            // The key code 57 counts only when cm is set.
                            if (InputState2.cm && InputState.ax(57) != 0)
                            {
                                InputState2.cr = true;
                            }
                            if (InputState.ax(49) != 0)
                            {
                                // SendWait sends an Enter keystroke to the active window and waits
                                // until it has been processed.
                                SendKeys.SendWait("{ENTER}");
                            }
                            if (StringCompare.a(InputState2.ch, "BACK", false) == 0)
                            {
                                avi.X = 0;
                                avi.Y = 0;
                                avi.Width = AppState.fd;
                                avi.Height = AppState.fc;
                                aux.X = 0;
                                aux.Y = 0;
                                if (AssetCache.ab != null)
                                {
                                    aux.Width = AssetCache.ab.cnj.a();
                                    aux.Height = AssetCache.ab.cnj.b();
                                }
                                else
                                {
                                    aux.Width = AssetCache.Painter.cnj.a();
                                    aux.Height = AssetCache.Painter.cnj.b();
                                }
                            }
                        }
                    }
                    if (avq == 5)
                    {
                        // On view 9 the i and k captions are emptied. Elsewhere they come from the
                        // current entry's i and g.
                        if (AppState.te == 9)
                        {
                            AppState.ip.i = "";
                            AppState.ip.k = "";
                        }
                        else
                        {
                            AppState.ip.k = GameList.i[AppState.oq].g;
                            AppState.ip.i = GameList.i[AppState.oq].i;
                        }
                        // h is kept only on views 7 and 60 and emptied on all other views.
                        if (!(AppState.te == 7 | AppState.te == 60))
                        {
                            AppState.ip.h = "";
                        }
                        // The & here acts as a logical and, so views 0 to 7 take the dt caption.
                        if (AppState.te >= 0 & AppState.te <= 7)
                        {
                            AppState.ip.l = Resources.DefaultStrings.dt;
                        }
                        else if (AppState.te == 1001 || AppState.te == 1003 || AppState.te == 1004 || AppState.te == 22 || AppState.te == 220 || AppState.te == 2220 || AppState.te == 21 || AppState.te == 227)
                        {
                            AppState.ip.l = EmulatorRegistry.bf[EmulatorRegistry.bl].aj;
                        }
                        else if (AppState.te == 9 || AppState.te == 1002)
                        {
                            AppState.ip.l = Resources.DefaultStrings.fu;
                        }
                        else
                        {
                            AppState.ip.l = "";
                        }
                        // n and m are emptied on each pass with avq 5.
                        AppState.ip.n = "";
                        AppState.ip.m = "";
                        // kf 2 and 1 apply a mute or unmute request once, then reset to 0. The
                        // stream is touched only when no radio source is named.
                        if (AppState.kf == 2)
                        {
                            AppState.kv = true;
                            if (StringCompare.a(RadioState.e, "", false) == 0)
                            {
                                AudioHelper.bb(ref AppState.dq);
                            }
                            AppState.kf = 0;
                            this.ld(Resources.DefaultStrings.av);
                        }
                        // Both requests call the same bb on dq. They differ only in the flag set
                        // (kv or kw) and the message shown.
                        if (AppState.kf == 1)
                        {
                            AppState.kw = true;
                            this.ld(Resources.DefaultStrings.au);
                            if (StringCompare.a(RadioState.e, "", false) == 0)
                            {
                                AudioHelper.bb(ref AppState.dq);
                            }
                            AppState.kf = 0;
                        }
                    }
                    // bl returns the last index, so ">= 0" means at least one ehshell process is
                    // running. Each one is killed, and the front end then closes, with lv set
                    // unless the aua thread is still alive.
                    if (AppState.hq && avq == 6 && StringUtil.bl(Process.GetProcessesByName("ehshell")) >= 0)
                    {
                        FileHelper.h("Detected Media Center launched");
                        // lv is set only when no aua thread is alive. With aua running, the form
                        // still closes below, but without lv.
                        bool exitRequested = true;
                        if (aua != null && aua.IsAlive)
                        {
                            exitRequested = false;
                        }
                        if (exitRequested)
                        {
                            AppState.lv = true;
                        }
                        Process[] mediaCenterProcesses = Process.GetProcessesByName("ehshell");
                        // Each process is killed and followed by waits of 3 and 0.4 seconds with a
                        // message pump between them, so n processes hold the pass for about 3.4 ×
                        // n seconds.
                        for (int processIndex = 0; processIndex < mediaCenterProcesses.Length; processIndex = checked(processIndex + 1))
                        {
                            Process mediaCenter = mediaCenterProcesses[processIndex];
                            FileHelper.h("Killing Media Center");
                            mediaCenter.Kill();
                            McePlugin.c = true;
                            this.vq(3000);
                            this.ed();
                            this.vq(400);
                        }
                        // b = 2 is set and the form closes once all processes have been handled.
                        // break ends the pass.
                        McePlugin.b = 2;
                        Close();
                        break;
                    }
                    // JoystickInput.h runs on every pass that gets this far, before the overlay.
                    JoystickInput.h();
                    if (InputState2.bze)
                    {
                        // HudOverlay.c runs when bze is set, or on view 30 when the current
                        // emulator's lq entry has b set and tk is set.
                        HudOverlay.c();
                    }
                    else if (AppState.te == 30 && AppState.lq[EmulatorRegistry.bl].b && AppState.tk)
                    {
                        HudOverlay.c();
                    }
                    // Outside windowed mode, focus changes toggle nb and ms. This keeps the
                    // full-screen window in front only while it has focus.
                    if (!AppState.jc & !CommandLineFlags.e & !BoolParser.caf)
                    {
                        // While focused, nb(false) runs only when bgj is clear and DisplayState.c
                        // is set, and ms runs unless je is set. While unfocused, nb(true) runs
                        // only when bgj and DisplayState.c are both set, and mu follows.
                        if (this.mo())
                        {
                            if (!bgj & DisplayState.c)
                            {
                                this.nb(false);
                            }
                            if (!AppState.je)
                            {
                                this.ms(true, "");
                            }
                        }
                        else
                        {
                            if (bgj & DisplayState.c)
                            {
                                this.nb(true);
                            }
                            this.mu();
                        }
                    }
                    // When the renderer reports bp, the device is tested with bn. A recoverable
                    // device is reset by bg and the display rebuilt. Otherwise this pass waits 1
                    // second and ends, unless rn is "1".
                    if (CommandHub.CommandSender.bp())
                    {
                        if (CommandHub.CommandSender.bn())
                        {
                            CommandHub.CommandSender.bg();
                            // Outside windowed mode the follow-up depends on gz. During a power
                            // change (gz 5) the window is forced to the front and cycled through
                            // Minimized and Maximized. Otherwise ms runs unless je is set.
                            if (!AppState.jc)
                            {
                                if (AppState.gz != 5)
                                {
                                    if (!AppState.je)
                                    {
                                        this.ms(true, "");
                                    }
                                }
                                else
                                {
                                    BringToFront();
                                    Activate();
                                    Focus();
                                    try
                                    {
                                        // i receives the main window handle of this process. A
                                        // failure is ignored.
                                        StringUtil.i(Process.GetCurrentProcess().MainWindowHandle);
                                    }
                                    catch (Exception)
                                    {
                                    }
                                    // Minimising and then maximising with a message pump between
                                    // the two forces the window to reclaim full screen after the
                                    // device reset.
                                    WindowState = FormWindowState.Minimized;
                                    this.ed();
                                    WindowState = FormWindowState.Maximized;
                                    this.ed();
                                }
                                // As on HOME, mo = -20 and an empty aa on the current entry are
                                // set before kk reinitialises.
                                AppState.mo = -20;
                                GameList.i[AppState.oq].aa = "";
                                this.kk(false, false);
                            }
                            else
                            {
                                AppState.mo = -20;
                                GameList.i[AppState.oq].aa = "";
                                // In windowed mode, jx runs in place of kk, after the same mo and
                                // aa reset.
                                this.jx(false, true, false, true, 0, 0, 0, true, true, false);
                            }
                        }
                        else if (StringCompare.a(AppState.rn, "1", false) != 0)
                        {
                            // A device that cannot be reset, with rn other than "1", leads to a
                            // 1-second wait and the end of the pass. Outside windowed mode and
                            // power changes, mu, mv, my and nb(true) also run first.
                            if (!AppState.jc && AppState.gz != 5)
                            {
                                this.mu();
                                try
                                {
                                    if (DisplayState.d)
                                    {
                                        this.mv();
                                        this.my();
                                    }
                                }
                                catch (Exception)
                                {
                                }
                                try
                                {
                                    this.nb(true);
                                }
                                catch (Exception)
                                {
                                }
                            }
                            this.vq(1000);
                            break;
                        }
                        // A recoverable reset and the rn == "1" case both end after a 5 ms sleep,
                        // so no drawing happens on a pass where bp was reported.
                        System.Threading.Thread.Sleep(5);
                        break;
                    }
                    // ny runs on every pass that reaches the draw stage.
                    this.ny();
                    // A renderer angle of -1 is reset to 0 unless fy is set.
                    if (CommandHub.CommandSender.ak() == -1 & !AppState.fy)
                    {
                        CommandHub.CommandSender.an(0);
                    }
                    if (AppState.te == 30)
                    {
                        if (AppState.tn)
                        {
                            // On view 30, lb(false, true) runs while tn is set. Later in the pass,
                            // lb(false, false) is skipped in the same case.
                            this.lb(false, true);
                        }
                        // With tn set, the fade test counts as passed.
                        bool fadedOut;
                        if (!AppState.tn)
                            fadedOut = LaunchFlags.w < 0.09;
                        else
                            fadedOut = true;
                        bool overlaysReady;
                        // On view 30, rl (full-screen playback) is set only after the menu has
                        // faded below 0.09 and, if any overlay control is visible, after ej has
                        // passed 4.
                        if (!(!asl & !this.j.Visible & !this.h.Visible & !this.k.Visible))
                            overlaysReady = AppState.ej > 4;
                        else
                            overlaysReady = true;
                        // asl counts like a visible control here. Any of the four keeps rl off
                        // until ej passes 4.
                        if (fadedOut & overlaysReady)
                        {
                            AppState.rl = true;
                        }
                    }
                    // The menu is hidden when the window lacks focus in windowed mode outside view
                    // 30, or when ag() reports true.
                    bool showMenu = true;
                    if (AppState.te != 30 && AppState.jc & !this.mo())
                    {
                        showMenu = false;
                    }
                    if (CommandHub.CommandSender.ag())
                    {
                        showMenu = false;
                    }
                    // Open artwork slots always force the menu back on.
                    if (ArtworkSlots.n)
                    {
                        AppState.rl = false;
                    }
                    // On view 30 with go and rl clear, the menu shows only while w is at most 0.2.
                    if (AppState.te == 30 && !AppState.go & !AppState.rl)
                    {
                        showMenu = true;
                        if (LaunchFlags.w > 0.2)
                        {
                            showMenu = false;
                        }
                    }
                    if (!AppState.go)
                    {
                        if (!AppState.rl & showMenu)
                        {
                            // With go clear, rl clear and the menu shown, view 30 calls at(true).
                            // Other views call qu at full fade and then mi(true).
                            if (AppState.te == 30)
                            {
                                CommandHub.CommandSender.at(true);
                            }
                            else
                            {
                                if (LaunchFlags.w == 1d)
                                {
                                    this.qu();
                                }
                                this.mi(true);
                            }
                        }
                    }
                    // of is forced to 0 once ng passes 60, and a value of -1 is cleared on any
                    // pass.
                    if (AppState.ng > 60d)
                    {
                        AppState.of = 0d;
                    }
                    if (AppState.of == -1d)
                    {
                        AppState.of = 0d;
                    }
                    AppState.on = false;
                    // on is the inverse of rl for the rest of this pass.
                    if (!AppState.rl)
                    {
                        AppState.on = true;
                    }
                    // ka runs with all flags false on every pass, after the menu decision.
                    this.ka(false, false, false);
                    AppState.tj = false;
                    // Minimising sets ei, which the artwork slots pick up on a later pass.
                    if (WindowState == FormWindowState.Minimized)
                    {
                        AppState.ei = true;
                    }
                    aul = false;
                    // iu and it hold the last two values of aa: the previous pass's and this
                    // pass's.
                    AppState.iu = AppState.it;
                    AppState.it = LaunchFlags.aa;
                    // The artwork fetch applies only to views that allow it and only while pd is
                    // set. pa steps through 1 (check), 2 (thread running) and 3 (done).
                    if (Capabilities.f && AppState.pd && GameList.t[AppState.te].k || (AppState.te == 1005 && AppState.pd || (AppState.te == 410 && AppState.pd || (AppState.te == 40 && AppState.pd || AppState.te == 2013))))
                    {
                        // View 2013 passes the test above even with pd clear. A fetch starts only
                        // when pa is 1 and the background fade aa has finished.
                        if (AppState.pa == 1 & LaunchFlags.aa >= 1d)
                        {
                            // Views 410, 40 and 1005 use the cover-art path further down. All
                            // other views use the album-art path here.
                            if (AppState.te != 410 && AppState.te != 40 && AppState.te != 1005)
                            {
                                // Local folder or album art in the entry folder stops the
                                // download. The entries checked first are folder.jpg and
                                // folder.png.
                                bool folderArtFound = false;
                                // The tests stop at the first file found, in the order folder.jpg,
                                // folder.png, album.jpg, album.png, folder.jpeg, album.jpeg.
                                if (FileHelper.dhm(GameList.i[AppState.oq].r + "folder.jpg"))
                                {
                                    folderArtFound = true;
                                }
                                else if (FileHelper.dhm(GameList.i[AppState.oq].r + "folder.png"))
                                {
                                    folderArtFound = true;
                                }
                                else if (FileHelper.dhm(GameList.i[AppState.oq].r + "album.jpg"))
                                {
                                    folderArtFound = true;
                                }
                                else if (FileHelper.dhm(GameList.i[AppState.oq].r + "album.png"))
                                {
                                    folderArtFound = true;
                                }
                                else if (FileHelper.dhm(GameList.i[AppState.oq].r + "folder.jpeg"))
                                {
                                    folderArtFound = true;
                                }
                                else if (FileHelper.dhm(GameList.i[AppState.oq].r + "album.jpeg"))
                                {
                                    folderArtFound = true;
                                }
                                // Text album views never use folder art. An entry with neither
                                // artist nor title counts as having art, so nothing is fetched. An
                                // entry with a title but no artist always tries to fetch.
                                if (AppState.te == 11 || AppState.te == 12 & AppState.en == 1 & StringCompare.a(GameList.i[AppState.oq].d, "||TEXT||", false) == 0)
                                {
                                    folderArtFound = false;
                                }
                                if (!(AppState.te == 12) & StringCompare.a(StringUtil.aj(GameList.i[AppState.oq].f + GameList.i[AppState.oq].i), "", false) == 0)
                                {
                                    folderArtFound = true;
                                }
                                if (!(AppState.te == 12) & StringCompare.a(GameList.i[AppState.oq].f, "", false) == 0 & StringCompare.a(GameList.i[AppState.oq].i, "", false) != 0)
                                {
                                    folderArtFound = false;
                                }
                                // The file name is dgw of i + "_" + f, or of i alone when f is
                                // empty. For example, i "X" and f "Y" give dgw("X_Y").
                                string albumFile = BoolParser.dgw(GameList.i[AppState.oq].i + "_" + GameList.i[AppState.oq].f);
                                if (StringCompare.a(GameList.i[AppState.oq].f, "", false) == 0)
                                {
                                    albumFile = BoolParser.dgw(GameList.i[AppState.oq].i);
                                }
                                // Both the .jpg and the .png under MEDIA\ALBUMS must be missing,
                                // and no folder art found, before a fetch is considered.
                                if (!FileHelper.dhm(AppState.car + "\\MEDIA\\ALBUMS\\" + albumFile + ".jpg") & !FileHelper.dhm(AppState.car + "\\MEDIA\\ALBUMS\\" + albumFile + ".png") && !folderArtFound)
                                {
                                    bool canStart = true;
                                    // Only one art thread runs at a time. A request that arrives
                                    // while the thread is alive is dropped for this pass.
                                    if (auq != null && auq.IsAlive)
                                    {
                                        canStart = false;
                                    }
                                    if (canStart)
                                    {
                                        BackgroundImages.g = AppState.car + "\\MEDIA\\ALBUMS";
                                        // The default request uses i and f. The text-view and
                                        // empty-f cases below use e or i alone, and view 12 with a
                                        // non-empty p uses p in place of f.
                                        BackgroundImages.f = BoolParser.dgw(GameList.i[AppState.oq].i + "_" + GameList.i[AppState.oq].f) + ".jpg";
                                        BackgroundImages.j = GameList.i[AppState.oq].f;
                                        BackgroundImages.k = GameList.i[AppState.oq].i + " " + GameList.i[AppState.oq].f;
                                        BackgroundImages.l = GameList.i[AppState.oq].i;
                                        if (AppState.te == 11 || AppState.te == 12 & AppState.en == 1 & StringCompare.a(GameList.i[AppState.oq].d, "||TEXT||", false) == 0)
                                        {
                                            BackgroundImages.k = GameList.i[AppState.oq].e;
                                            BackgroundImages.j = "";
                                            BackgroundImages.l = GameList.i[AppState.oq].e;
                                            BackgroundImages.f = BoolParser.dgw(GameList.i[AppState.oq].e) + ".jpg";
                                        }
                                        else if (!(AppState.te == 12) & StringCompare.a(GameList.i[AppState.oq].f, "", false) == 0)
                                        {
                                            BackgroundImages.k = GameList.i[AppState.oq].i;
                                            BackgroundImages.j = "";
                                            BackgroundImages.l = GameList.i[AppState.oq].i;
                                            BackgroundImages.f = BoolParser.dgw(GameList.i[AppState.oq].i) + ".jpg";
                                        }
                                        else if (AppState.te == 12 & StringCompare.a(GameList.i[AppState.oq].p, "", false) != 0)
                                        {
                                            BackgroundImages.j = GameList.i[AppState.oq].p;
                                            BackgroundImages.k = GameList.i[AppState.oq].i + " " + GameList.i[AppState.oq].p;
                                            BackgroundImages.f = BoolParser.dgw(GameList.i[AppState.oq].i + "_" + GameList.i[AppState.oq].p) + ".jpg";
                                        }
                                        // All request fields are set before the ay thread starts.
                                        // pa = 2 then marks the fetch as running, and pb records
                                        // its key.
                                        auq = new System.Threading.Thread(new System.Threading.ThreadStart(this.ay));
                                        auq.Start();
                                        AppState.pa = 2;
                                        AppState.pb = GameList.i[AppState.oq].f + GameList.i[AppState.oq].i;
                                    }
                                }
                            }
                            else if (StringUtil.af(GameList.i[AppState.oq].e, "[\\]") <= 0 & StringCompare.a(GameList.i[AppState.oq].d, "", false) != 0)
                            {
                                // Cover art is tried only when e does not contain the text "[\]"
                                // and d is not empty. The folder is MEDIA\DVD, or MEDIA\UPNP when
                                // the entry has a source s.
                                string coverFolder = AppState.car + "\\MEDIA\\DVD" + "\\";
                                if (StringCompare.a(GameList.i[AppState.oq].s, "", false) != 0)
                                {
                                    coverFolder = AppState.car + "\\MEDIA\\UPNP" + "\\";
                                }
                                // The fetch starts only when the cover-folder .jpg and both BOXART
                                // files are missing.
                                if (!FileHelper.dhm(coverFolder + GameList.i[AppState.oq].e + ".jpg") & !FileHelper.dhm(AppState.car + "\\MEDIA\\VIDEOS\\BOXART\\" + GameList.i[AppState.oq].e + ".jpg") & !FileHelper.dhm(AppState.car + "\\MEDIA\\VIDEOS\\BOXART\\" + GameList.i[AppState.oq].e + ".png"))
                                {
                                    // A cover fetch starts when auq is null or its thread has
                                    // ended. The two branches set the same fields. A live ay or bd
                                    // thread blocks a new one.
                                    if (auq == null)
                                    {
                                        BackgroundImages.h = GameList.i[AppState.oq].s;
                                        string mediaKind = "";
                                        // A file counts as "tv" when it is not an http link and
                                        // its extension appears in the ;-separated list w.
                                        if (StringUtil.af(StringUtil.aj(GameList.i[AppState.oq].d), "http") != 1 && StringUtil.af(AppState.w, ";" + StringUtil.aj(FileUtil.be(GameList.i[AppState.oq].d) + ";")) > 0)
                                        {
                                            mediaKind = "tv";
                                        }
                                        BackgroundImages.i = mediaKind;
                                        BackgroundImages.g = AppState.car + "\\MEDIA\\DVD";
                                        if (StringCompare.a(BackgroundImages.h, "", false) != 0)
                                        {
                                            BackgroundImages.g = AppState.car + "\\MEDIA\\UPNP";
                                        }
                                        BackgroundImages.f = GameList.i[AppState.oq].e + ".jpg";
                                        BackgroundImages.j = GameList.i[AppState.oq].f;
                                        BackgroundImages.k = GameList.i[AppState.oq].e;
                                        BackgroundImages.l = GameList.i[AppState.oq].i;
                                        auq = new System.Threading.Thread(new System.Threading.ThreadStart(this.bd));
                                        auq.Start();
                                        AppState.pa = 2;
                                        AppState.pb = GameList.i[AppState.oq].e;
                                    }
                                    else if (!auq.IsAlive)
                                    {
                                        string mediaKind = "";
                                        if (StringUtil.af(StringUtil.aj(GameList.i[AppState.oq].d), "http") != 1 && StringUtil.af(AppState.w, ";" + StringUtil.aj(FileUtil.be(GameList.i[AppState.oq].d) + ";")) > 0)
                                        {
                                            mediaKind = "tv";
                                        }
                                        BackgroundImages.i = mediaKind;
                                        BackgroundImages.g = AppState.car + "\\MEDIA\\DVD";
                                        BackgroundImages.h = GameList.i[AppState.oq].s;
                                        if (StringCompare.a(BackgroundImages.h, "", false) != 0)
                                        {
                                            BackgroundImages.g = AppState.car + "\\MEDIA\\UPNP";
                                        }
                                        BackgroundImages.f = GameList.i[AppState.oq].e + ".jpg";
                                        BackgroundImages.j = GameList.i[AppState.oq].f;
                                        BackgroundImages.k = GameList.i[AppState.oq].e;
                                        BackgroundImages.l = GameList.i[AppState.oq].i;
                                        auq = new System.Threading.Thread(new System.Threading.ThreadStart(this.bd));
                                        auq.Start();
                                        AppState.pa = 2;
                                        AppState.pb = GameList.i[AppState.oq].e;
                                    }
                                }
                            }
                        }
                        // When the art thread finishes, mo = -30 makes the display reload artwork.
                        if (AppState.pa == 2 && !auq.IsAlive)
                        {
                            // pa = 3 means the pa == 1 test above no longer starts a fetch. ad is
                            // emptied along with setting mo = -30.
                            AppState.pa = 3;
                            AppState.ad = "";
                            AppState.mo = -30;
                        }
                    }
                    // lc records the selection the display was last updated for, so this runs once
                    // per change of oq while rg is set.
                    if (AppState.rg & AppState.te != 30 && AppState.lc != AppState.oq)
                    {
                        this.UpdateMediaDisplay(false, true, false, false);
                        AppState.lc = AppState.oq;
                    }
                    if (EmulatorRegistry.y)
                    {
                        // This is the same unbounded y wait as earlier in the pass, placed between
                        // drawing steps.
                        while (EmulatorRegistry.y)
                        {
                            this.vq(10);
                            this.ed();
                        }
                    }
                    if (AppState.te != 30)
                    {
                        // On views other than 30, UpdateMediaDisplay runs every pass with all
                        // flags false, in addition to the once-per-selection call above.
                        this.UpdateMediaDisplay(false, false, false, false);
                        // ag runs on views outside 8, 81 to 85 and 3200 to 3500, or on any view
                        // while ly is set, unless BoolParser.h() reports true.
                        if (AppState.te != 8 && !(AppState.te >= 81 & AppState.te <= 85) && !(AppState.te >= 3200 & AppState.te <= 3500) || AppState.ly)
                        {
                            if (!BoolParser.h())
                            {
                                this.ag();
                            }
                        }
                        // Background change runs only at full fade and when the current layer
                        // setting (qc) does not already suppress it.
                        if (!(BackgroundImages.bq & AppState.qc == 1 | BackgroundImages.bp & AppState.qc != 1) && LaunchFlags.w == 1d & AppState.qe >= 0)
                        {
                            // am receives t only at full fade and with qe not negative.
                            this.am(BackgroundImages.t);
                        }
                        // tl(false) runs on every view except 30.
                        this.tl(false);
                    }
                    if (EmulatorRegistry.y)
                    {
                        while (EmulatorRegistry.y)
                        {
                            this.vq(10);
                            this.ed();
                        }
                    }
                    if (!AppState.aq)
                    {
                        // Without aq, mb runs here, before the list is drawn. With aq set, it runs
                        // after the input handling.
                        this.mb();
                    }
                    if (InputState2.cb && InputState2.cl)
                    {
                        // When both cb and cl are set, ch is emptied and the three flags are
                        // cleared together.
                        InputState2.ch = "";
                        InputState2.ck = false;
                        InputState2.cl = false;
                        InputState2.cb = false;
                    }
                    // The te = 69 marker is swapped back to the saved view while captions are
                    // chosen. g records it so the marker is put back afterwards.
                    if (AppState.te == 69)
                    {
                        GameList.g = true;
                        AppState.te = GameList.h;
                    }
                    else
                    {
                        GameList.g = false;
                    }
                    // On menu level 5, the fade rises by z per pass until it reaches 1. It is
                    // paused while mr is set. Launch-list mode only advances the ok counter and
                    // does not call kc.
                    if (AppState.nf == 5)
                    {
                        // For example, with z = 0.05 and w = 0.97, the next step gives 1.02, which
                        // is clamped to 1.
                        if (LaunchFlags.w < 1d)
                        {
                            if (!AppState.mr)
                            {
                                LaunchFlags.w = LaunchFlags.w + LaunchFlags.z;
                                if (LaunchFlags.w >= 1d)
                                {
                                    LaunchFlags.w = 1d;
                                }
                            }
                        }
                        else
                        {
                            LaunchFlags.w = 1d;
                        }
                        if (LaunchFlags.w > 0d)
                        {
                            if (!LaunchFlags.d & !LaunchFlags.e)
                            {
                                this.kc(false);
                            }
                            else
                            {
                                AppState.ok = AppState.ok + 0.35;
                            }
                        }
                    }
                    if (AppState.nf == 10 || AppState.nf == 15 || AppState.nf == 16)
                    {
                        // On level 16, kc runs even when w is 0. Levels 10 and 15 need w above 0.
                        if (LaunchFlags.w > 0d || AppState.nf == 16)
                        {
                            if (!LaunchFlags.d & !LaunchFlags.e)
                            {
                                this.kc(false);
                            }
                            else
                            {
                                AppState.ok = AppState.ok + 0.35;
                            }
                        }
                    }
                    if (PathConstants.h)
                    {
                        // With a layout (h set), gc takes the Y of the layout's ab rectangle.
                        AppState.gc = PathConstants.bzw.ab.Y;
                    }
                    // The te = 69 marker is put back after the fade steps, so kc sees the saved
                    // view rather than the marker.
                    if (GameList.g)
                    {
                        AppState.te = 69;
                        GameList.g = false;
                    }
                    // ok cycles back to 1 once it passes 29.
                    if (AppState.ok > 29d)
                    {
                        // From 1 in steps of 0.35, ok passes 29 after about 80 steps and starts
                        // again at 1.
                        AppState.ok = 1d;
                    }
                    ava = 0;
                    // Intro level 2 moves the caption in. ng passing 170 advances to level 3.
                    if (AppState.nf == 2)
                    {
                        // For example, from ng = 5, 111 steps of 1.5 take ng past 170 and end
                        // level 2.
                        AppState.nh = AppState.nh + 0.1;
                        AppState.ng = AppState.ng + 1.5;
                        AppState.ni = AppState.ni + 1d;
                        if (!LaunchFlags.d)
                        {
                            // ob moves 1 per pass, or 0.88 in launch-list mode, while nh moves 0.1
                            // and ni moves 1.
                            AppState.ob = AppState.ob + 1d;
                        }
                        else
                        {
                            AppState.ob = AppState.ob + 0.88;
                        }
                        if (AppState.ng > 170d)
                        {
                            AppState.nf = 3;
                        }
                    }
                    if (AppState.mp && AppState.nb)
                    {
                        // ava is 17 when both mp and nb are set, otherwise 0. The vj calls
                        // subtract it from the caption's Y.
                        ava = 17;
                    }
                    else
                    {
                        ava = 0;
                    }
                    // The caption origin is ni + 54 across and ob + oc + 69 - ava down. The value
                    // 54 comes from the 59 - 5 that every vj call here repeats.
                    if (AppState.ng > 1d && AppState.nf != 10 && AppState.te != 1170 || LaunchFlags.d)
                    {
                        // With ea set, the 69 taken off ob cancels the + 69 in the vj calls, and
                        // oc and ava are 0. The caption's Y is then x() - 1 (or 20 with mp) less
                        // the glyph share. For example, x() = 30 gives 29 minus that share.
                        if (AppState.ea)
                        {
                            if (AppState.mp)
                            {
                                AppState.ob = 20d;
                            }
                            else
                            {
                                AppState.ob = AssetCache.bm.x() - 1;
                            }
                            ava = 0;
                            AppState.oc = 0;
                            AppState.ob = AppState.ob - 69d;
                            // The caption moves up by a share of the "A" glyph height: 17 % when
                            // x() is below 4, otherwise 20 %. For example, a height of 40 gives 7
                            // or 8 pixels.
                            if (AssetCache.bm.x() < 4)
                            {
                                AppState.ob = AppState.ob - Convert.ToInt32(avc[StringUtil.s("A")].Height * 0.17);
                            }
                            else
                            {
                                AppState.ob = AppState.ob - Convert.ToInt32(avc[StringUtil.s("A")].Height * 0.2);
                            }
                        }
                        // Captions are drawn when mp is clear or both mp and nb are set, outside
                        // view 30. Launch-list mode draws them regardless.
                        if ((!AppState.mp || AppState.mp && AppState.nb) && AppState.te != 30 || LaunchFlags.d)
                        {
                            // The caption is drawn only if its origin is on screen: ni + 54 must
                            // be above 1, and ob + 69 above 1, or ob + 200 above 1 when nc is set.
                            // Launch-list mode skips this test.
                            if (AppState.ni + 59d - 5d > 1d && (AppState.ob + 69d > 1d || AppState.nc && AppState.ob + 200d > 1d) || LaunchFlags.d)
                            {
                                // This is the same te = 69 swap as above, undone after the caption
                                // has been chosen.
                                if (AppState.te == 69)
                                {
                                    GameList.g = true;
                                    AppState.te = GameList.h;
                                }
                                else
                                {
                                    GameList.g = false;
                                }
                                if (AppState.te == 4000 || AppState.te == 4001 || AppState.te == 4002)
                                {
                                    // The add-in index is checked against the list bounds before
                                    // the caption is read.
                                    if (StringUtil.bl(AddinRegistry.ago) >= AddinRegistry.m & AddinRegistry.m >= 0)
                                    {
                                        this.vj(Convert.ToInt32(AppState.ni) + 59 - 5, Convert.ToInt32(AppState.ob) + AppState.oc + 69 - ava, AddinRegistry.b(AddinRegistry.m));
                                        AppState.ip.bwe = AddinRegistry.b(AddinRegistry.m);
                                    }
                                }
                                else if (AppState.te == 29)
                                {
                                    this.vj(Convert.ToInt32(AppState.ni) + 59 - 5, Convert.ToInt32(AppState.ob) + AppState.oc + 69 - ava, Resources.DefaultStrings.e);
                                    AppState.ip.bwe = Resources.DefaultStrings.e;
                                }
                                else if (AppState.dw)
                                {
                                    this.vj(Convert.ToInt32(AppState.ni) + 59 - 5, Convert.ToInt32(AppState.ob) + AppState.oc + 69 - ava, Resources.DefaultStrings.du);
                                    AppState.ip.bwe = Resources.DefaultStrings.du;
                                }
                                else if (AppState.te >= 3200 & AppState.te <= 3500)
                                {
                                    // Views 3200 to 3500 index bjg.c by te - 3200, so every view
                                    // in that range needs an entry at index 0 to 300.
                                    this.vj(Convert.ToInt32(AppState.ni) + 59 - 5, Convert.ToInt32(AppState.ob) + AppState.oc + 69 - ava, bjg.c[AppState.te - 3200]);
                                    AppState.ip.bwe = bjg.c[AppState.te - 3200];
                                }
                                else if (AppState.te != 8)
                                {
                                    bool captionDone = false;
                                    // The list-name captions apply outside views 20, 21, 121, 1003
                                    // and 1004 and outside views whose t entry has a set. View
                                    // 1001 qualifies only for the "FAV" list.
                                    if (AppState.te != 20 && AppState.te != 21 && AppState.te != 121 && !GameList.t[AppState.te].a && AppState.te != 1003 && AppState.te != 1004)
                                    {
                                        if (AppState.te != 1001 || AppState.te == 1001 && StringCompare.a(AppState.pc, "FAV", false) == 0)
                                        {
                                            // Views 25, 257 and 258 skip the list names and fall
                                            // through to the captionDone checks below.
                                            if (AppState.te != 25 && AppState.te != 257 && AppState.te != 258)
                                            {
                                                captionDone = true;
                                                bool listCaptionFound = true;
                                                string listCaption = null;
                                                string listCaptionTag = null;
                                                // List captions are keyed by the lower-case list
                                                // name in pc. The error list shows "Error" but
                                                // records the longer tag in bwe.
                                                switch (StringUtil.aj(AppState.pc) ?? "")
                                                {
                                                    case "": listCaption = Resources.DefaultStrings.dt; break;
                                                    case "multi": listCaption = Resources.DefaultStrings.ew; break;
                                                    case "emuerr": listCaption = "Error"; listCaptionTag = "Emulator Error"; break;
                                                    case "search": listCaption = Resources.DefaultStrings.bv; break;
                                                    case "2player": listCaption = Resources.DefaultStrings.eb; break;
                                                    case "4player": listCaption = Resources.DefaultStrings.ed; break;
                                                    case "zinc": listCaption = Resources.DefaultStrings.fj; break;
                                                    case "fav": listCaption = Resources.DefaultStrings.dw; break;
                                                    case "daphne": listCaption = Resources.DefaultStrings.fu; break;
                                                    case "themes": listCaption = Resources.DefaultStrings.di; break;
                                                    case "jukebox": listCaption = Resources.DefaultStrings.fq; break;
                                                    case "ebook": listCaption = Resources.DefaultStrings.cf; break;
                                                    case "mediaplayer": listCaption = Resources.DefaultStrings.cd; break;
                                                    case "karaoke": listCaption = Resources.DefaultStrings.fs; break;
                                                    case "dvddisk": listCaption = Resources.DefaultStrings.cw; break;
                                                    case "vector": listCaption = Resources.DefaultStrings.dy; break;
                                                    case "original": listCaption = Resources.DefaultStrings.@is; break;
                                                    case "adult": listCaption = Resources.DefaultStrings.iu; break;
                                                    case "neogeo": listCaption = Resources.DefaultStrings.eu; break;
                                                    case "cps": listCaption = Resources.DefaultStrings.ea; break;
                                                    case "golden": listCaption = Resources.DefaultStrings.es; break;
                                                    case "atari": listCaption = Resources.DefaultStrings.eg; break;
                                                    case "gun": listCaption = Resources.DefaultStrings.ei; break;
                                                    case "trackball": listCaption = Resources.DefaultStrings.ek; break;
                                                    case "spinner": listCaption = Resources.DefaultStrings.em; break;
                                                    case "model2": listCaption = Resources.DefaultStrings.eo; break;
                                                    case "horizontal": listCaption = Resources.DefaultStrings.fc; break;
                                                    case "chd": listCaption = Resources.DefaultStrings.fe; break;
                                                    case "notplayed": listCaption = Resources.DefaultStrings.fg; break;
                                                    case "vertical": listCaption = Resources.DefaultStrings.fi; break;
                                                    case "video": listCaption = Resources.DefaultStrings.fm; break;
                                                    case "pictures": listCaption = Resources.DefaultStrings.ig; break;
                                                    case "radio": listCaption = Resources.DefaultStrings.ih; break;
                                                    case "most": listCaption = Resources.DefaultStrings.kz; break;
                                                    case "last": listCaption = Resources.DefaultStrings.kx; break;
                                                    default: listCaptionFound = false; break;
                                                }
                                                // A name not in the switch falls through to the
                                                // view-number checks below.
                                                if (listCaptionFound)
                                                {
                                                    this.vj(Convert.ToInt32(AppState.ni) + 59 - 5, Convert.ToInt32(AppState.ob) + AppState.oc + 69 - ava, listCaption);
                                                    AppState.ip.bwe = listCaptionTag ?? listCaption;
                                                }
                                                else
                                                {
                                                    // On view 1002 the caption is set here and the chain
                                                    // below still runs, so a later match replaces bwe.
                                                    if (AppState.te == 1002)
                                                    {
                                                        this.vj(Convert.ToInt32(AppState.ni) + 59 - 5, Convert.ToInt32(AppState.ob) + AppState.oc + 69 - ava, Resources.DefaultStrings.fu);
                                                        AppState.ip.bwe = Resources.DefaultStrings.fu;
                                                    }
                                                    // A custom list named "custommamelist=[Name]" shows
                                                    // Name with the brackets removed.
                                                    if (StringUtil.af(AppState.pc.ToLower(), "custommamelist") > 0)
                                                    {
                                                        // ax splits pc at "=", and part 1 follows the first
                                                        // "=". Its brackets are stripped by the two @as
                                                        // calls.
                                                        string[] listParts = StringUtil.ax(AppState.pc, "=");
                                                        listParts[1] = StringUtil.@as(StringUtil.@as(listParts[1], "]", ""), "[", "");
                                                        this.vj(Convert.ToInt32(AppState.ni) + 59 - 5, Convert.ToInt32(AppState.ob) + AppState.oc + 69 - ava, listParts[1]);
                                                        AppState.ip.bwe = listParts[1];
                                                    }
                                                    else if (AppState.te == 503 || AppState.te == 504)
                                                    {
                                                        this.vj(Convert.ToInt32(AppState.ni) + 59 - 5, Convert.ToInt32(AppState.ob) + AppState.oc + 69 - ava, Resources.DefaultStrings.kl);
                                                        AppState.ip.bwe = Resources.DefaultStrings.kl;
                                                    }
                                                    else if (AppState.te == 501 || AppState.te == 500)
                                                    {
                                                        this.vj(Convert.ToInt32(AppState.ni) + 59 - 5, Convert.ToInt32(AppState.ob) + AppState.oc + 69 - ava, Resources.DefaultStrings.kj);
                                                        AppState.ip.bwe = Resources.DefaultStrings.kj;
                                                    }
                                                    else
                                                    {
                                                        // The remaining view ranges are 0 to 7, 10 to 18
                                                        // with 601, 110 to 117, and 2010 to 2015. Any other
                                                        // view draws no caption on this path.
                                                        int view = AppState.te;
                                                        if (view >= 0 && view <= 7)
                                                        {
                                                            this.vj(Convert.ToInt32(AppState.ni) + 59 - 5, Convert.ToInt32(AppState.ob) + AppState.oc + 69 - ava, Resources.DefaultStrings.dt);
                                                            AppState.ip.bwe = Resources.DefaultStrings.dt;
                                                        }
                                                        else if (view >= 10 && view <= 18 || view == 601)
                                                        {
                                                            this.vj(Convert.ToInt32(AppState.ni) + 59 - 5, Convert.ToInt32(AppState.ob) + AppState.oc + 69 - ava, Resources.DefaultStrings.fq);
                                                            AppState.ip.bwe = Resources.DefaultStrings.fq;
                                                        }
                                                        else if (view >= 110 && view <= 117)
                                                        {
                                                            this.vj(Convert.ToInt32(AppState.ni) + 59 - 5, Convert.ToInt32(AppState.ob) + AppState.oc + 69 - ava, Resources.DefaultStrings.fs);
                                                            AppState.ip.bwe = Resources.DefaultStrings.fs;
                                                        }
                                                        else if (view >= 2010 && view <= 2015)
                                                        {
                                                            this.vj(Convert.ToInt32(AppState.ni) + 59 - 5, Convert.ToInt32(AppState.ob) + AppState.oc + 69 - ava, Resources.DefaultStrings.bv);
                                                            AppState.ip.bwe = Resources.DefaultStrings.bv;
                                                        }
                                                    }
                                                }
                                            }
                                        }
                                    }
                                    if (!captionDone)
                                    {
                                        // Views 257 and 258, view 121 and views 2220 to 2229 have
                                        // fixed captions. Three pc values are then tested before
                                        // the emulator captions.
                                        if (AppState.te == 257 || AppState.te == 258)
                                        {
                                            this.vj(Convert.ToInt32(AppState.ni) + 59 - 5, Convert.ToInt32(AppState.ob) + AppState.oc + 69 - ava, Resources.DefaultStrings.bi);
                                            AppState.ip.bwe = Resources.DefaultStrings.bi;
                                        }
                                        else if (AppState.te == 121)
                                        {
                                            this.vj(Convert.ToInt32(AppState.ni) + 59 - 5, Convert.ToInt32(AppState.ob) + AppState.oc + 69 - ava, Resources.DefaultStrings.cd);
                                            AppState.ip.bwe = Resources.DefaultStrings.cd;
                                        }
                                        else if (AppState.te >= 2220 & AppState.te <= 2229)
                                        {
                                            this.vj(Convert.ToInt32(AppState.ni) + 59 - 5, Convert.ToInt32(AppState.ob) + AppState.oc + 69 - ava, Resources.DefaultStrings.bl);
                                            AppState.ip.bwe = Resources.DefaultStrings.bl;
                                        }
                                        else if (StringCompare.a(AppState.pc, "ONLINEMOSTPLAYED", false) == 0)
                                        {
                                            this.vj(Convert.ToInt32(AppState.ni) + 59 - 5, Convert.ToInt32(AppState.ob) + AppState.oc + 69 - ava, Resources.DefaultStrings.kz);
                                            AppState.ip.bwe = Resources.DefaultStrings.kz;
                                        }
                                        else if (StringCompare.a(AppState.pc, "ONLINEFAVORITES", false) == 0)
                                        {
                                            this.vj(Convert.ToInt32(AppState.ni) + 59 - 5, Convert.ToInt32(AppState.ob) + AppState.oc + 69 - ava, Resources.DefaultStrings.dw);
                                            AppState.ip.bwe = Resources.DefaultStrings.dw;
                                        }
                                        else if (StringCompare.a(AppState.pc, "HIGHESTRATED", false) == 0)
                                        {
                                            this.vj(Convert.ToInt32(AppState.ni) + 59 - 5, Convert.ToInt32(AppState.ob) + AppState.oc + 69 - ava, Resources.DefaultStrings.bzv);
                                            AppState.ip.bwe = Resources.DefaultStrings.bzv;
                                        }
                                        else if (!EmulatorRegistry.v)
                                        {
                                            // Without v, the caption is field aj of bf. Views
                                            // 1001, 1003 and 1004 read the emulator from the first
                                            // list entry's u, so the caption follows the list
                                            // contents rather than bl.
                                            int view = AppState.te;
                                            // Views 1001, 1003 and 1004 take the caption from the
                                            // emulator of the first entry. Other views use the
                                            // current emulator bl.
                                            if (view == 1001 || view == 1003 || view == 1004)
                                            {
                                                this.vj(Convert.ToInt32(AppState.ni) + 59 - 5, Convert.ToInt32(AppState.ob) + AppState.oc + 69 - ava, EmulatorRegistry.bf[GameList.i[1].u].aj);
                                                AppState.ip.bwe = EmulatorRegistry.bf[GameList.i[1].u].aj;
                                            }
                                            else
                                            {
                                                this.vj(Convert.ToInt32(AppState.ni) + 59 - 5, Convert.ToInt32(AppState.ob) + AppState.oc + 69 - ava, EmulatorRegistry.bf[EmulatorRegistry.bl].aj);
                                                AppState.ip.bwe = EmulatorRegistry.bf[EmulatorRegistry.bl].aj;
                                            }
                                        }
                                        else if (this.df(EmulatorRegistry.bl))
                                        {
                                            int view = AppState.te;
                                            if (view == 1001 || view == 1003 || view == 1004)
                                            {
                                                this.vj(Convert.ToInt32(AppState.ni) + 59 - 5, Convert.ToInt32(AppState.ob) + AppState.oc + 69 - ava, EmulatorRegistry.bf[GameList.i[1].u].aj);
                                                AppState.ip.bwe = EmulatorRegistry.bf[GameList.i[1].u].aj;
                                            }
                                            else
                                            {
                                                this.vj(Convert.ToInt32(AppState.ni) + 59 - 5, Convert.ToInt32(AppState.ob) + AppState.oc + 69 - ava, EmulatorRegistry.bf[EmulatorRegistry.bl].aj);
                                                AppState.ip.bwe = EmulatorRegistry.bf[EmulatorRegistry.bl].aj;
                                            }
                                        }
                                        else
                                        {
                                            // When df(bl) is false, the caption is field f of bg
                                            // at the index dg returns. For the first-entry views,
                                            // df is tested again on that entry's u.
                                            int view = AppState.te;
                                            if (view == 1001 || view == 1003 || view == 1004)
                                            {
                                                if (this.df(GameList.i[1].u))
                                                {
                                                    this.vj(Convert.ToInt32(AppState.ni) + 59 - 5, Convert.ToInt32(AppState.ob) + AppState.oc + 69 - ava, EmulatorRegistry.bf[GameList.i[1].u].aj);
                                                    AppState.ip.bwe = EmulatorRegistry.bf[GameList.i[1].u].aj;
                                                }
                                                else
                                                {
                                                    this.vj(Convert.ToInt32(AppState.ni) + 59 - 5, Convert.ToInt32(AppState.ob) + AppState.oc + 69 - ava, EmulatorRegistry.bg[this.dg(GameList.i[1].u)].f);
                                                    AppState.ip.bwe = EmulatorRegistry.bg[this.dg(GameList.i[1].u)].f;
                                                }
                                            }
                                            else
                                            {
                                                this.vj(Convert.ToInt32(AppState.ni) + 59 - 5, Convert.ToInt32(AppState.ob) + AppState.oc + 69 - ava, EmulatorRegistry.bg[this.dg(EmulatorRegistry.bl)].f);
                                                AppState.ip.bwe = EmulatorRegistry.bg[this.dg(EmulatorRegistry.bl)].f;
                                            }
                                        }
                                    }
                                }
                                else if (AppState.nf != 2 && AppState.nf != 3)
                                {
                                    // On view 8, the caption comes from the menu depth hx. Any
                                    // depth above 5 shows the default string.
                                    if (this.qm() && AppState.hx != 1)
                                    {
                                        // qm() with hx other than 1 uses bjg.c[0]. Otherwise the
                                        // depth hx picks a fixed string.
                                        this.vj(Convert.ToInt32(AppState.ni) + 59 - 5, Convert.ToInt32(AppState.ob) + AppState.oc + 69 - ava, bjg.c[0]);
                                        AppState.ip.bwe = bjg.c[0];
                                    }
                                    else
                                    {
                                        switch (AppState.hx)
                                        {
                                            case 0:
                                                this.vj(Convert.ToInt32(AppState.ni) + 59 - 5, Convert.ToInt32(AppState.ob) + AppState.oc + 69 - ava, Resources.DefaultStrings.dr);
                                                AppState.ip.bwe = Resources.DefaultStrings.dr;
                                                break;
                                            case 1:
                                                this.vj(Convert.ToInt32(AppState.ni) + 59 - 5, Convert.ToInt32(AppState.ob) + AppState.oc + 69 - ava, Resources.DefaultStrings.jb);
                                                AppState.ip.bwe = Resources.DefaultStrings.jb;
                                                break;
                                            case 2:
                                                this.vj(Convert.ToInt32(AppState.ni) + 59 - 5, Convert.ToInt32(AppState.ob) + AppState.oc + 69 - ava, Resources.DefaultStrings.jc);
                                                AppState.ip.bwe = Resources.DefaultStrings.jc;
                                                break;
                                            case 3:
                                                this.vj(Convert.ToInt32(AppState.ni) + 59 - 5, Convert.ToInt32(AppState.ob) + AppState.oc + 69 - ava, Resources.DefaultStrings.jr);
                                                AppState.ip.bwe = Resources.DefaultStrings.jr;
                                                break;
                                            case 4:
                                                this.vj(Convert.ToInt32(AppState.ni) + 59 - 5, Convert.ToInt32(AppState.ob) + AppState.oc + 69 - ava, Resources.DefaultStrings.je);
                                                AppState.ip.bwe = Resources.DefaultStrings.je;
                                                break;
                                            case 5:
                                                this.vj(Convert.ToInt32(AppState.ni) + 59 - 5, Convert.ToInt32(AppState.ob) + AppState.oc + 69 - ava, Resources.DefaultStrings.jd);
                                                AppState.ip.bwe = Resources.DefaultStrings.jd;
                                                break;
                                            default:
                                                this.vj(Convert.ToInt32(AppState.ni) + 59 - 5, Convert.ToInt32(AppState.ob) + AppState.oc + 69 - ava, Resources.DefaultStrings.ks);
                                                AppState.ip.bwe = Resources.DefaultStrings.ks;
                                                break;
                                        }
                                    }
                                }
                                // te = 69 is restored after the caption has been chosen.
                                if (GameList.g)
                                {
                                    AppState.te = 69;
                                    GameList.g = false;
                                }
                            }
                        }
                    }
                    if (!AppState.mp & !LaunchFlags.d)
                    {
                        // For example, fc = 1080 with gm = 0, dz clear and no layout gives 135 +
                        // 30 + 40 + 14 = 219.
                        aut = 135;
                        // aut is the list top offset. It grows with vertical resolution, where gm
                        // is added to fc: +20 for 720..800 on wide screens, +30 above 800, +40
                        // more above 1000, and +14 more without dz or a layout.
                        if (AppState.fc + AppState.gm > 719 & AppState.fc + AppState.gm < 801 & AppState.fd > 1199)
                        {
                            aut += 20;
                        }
                        if (AppState.fc + AppState.gm > 800)
                        {
                            aut += 30;
                        }
                        if (AppState.fc + AppState.gm > 1000)
                        {
                            aut += 40;
                            if (!AppState.dz & !PathConstants.h)
                            {
                                aut += 14;
                            }
                        }
                    }
                    else if (LaunchFlags.d)
                    {
                        // Launch-list mode keeps the base value of 135. The remaining case, with
                        // mp set, uses 56.
                        aut = 135;
                    }
                    else
                    {
                        aut = 56;
                    }
                    // An ib value above 3 adds 97 more, unless dz is set.
                    if (AppState.ib > 3d & !AppState.dz)
                    {
                        aut += 97;
                    }
                    if (AppState.nf == 5 || AppState.nf == 10 || AppState.nf == 15 || AppState.nf == 16)
                    {
                        // While the menu fade w is still running, the background fade is forced to
                        // 1 and eo is reset.
                        if (LaunchFlags.w != 1d)
                        {
                            LaunchFlags.aa = 1d;
                            AppState.eo = 0d;
                        }
                        // la(false) runs on each of these levels before the bottom strip.
                        this.la(false);
                        if (!PathConstants.h)
                        {
                            // Without a layout, si covers a strip along the bottom of the screen
                            // sized from the "g" glyph. A glyph 30 high gives a strip that starts
                            // at fc - 31 and is 32 high. With a layout, its ah rectangle is used
                            // unless it is empty.
                            this.si("", new Rectangle(0, AppState.fc - (LaunchFlags.u[StringUtil.s("g")].Height + 1), AppState.fd, LaunchFlags.u[StringUtil.s("g")].Height + 2));
                        }
                        else if (PathConstants.bzw.ah != new Rectangle())
                        {
                            this.si("", new Rectangle(PathConstants.bzw.ah.X, PathConstants.bzw.ah.Y, PathConstants.bzw.ah.Width, PathConstants.bzw.ah.Height));
                        }
                        if (AppState.te == 50 && AppState.tk)
                        {
                            // bp gets rebuild as false and a null bitmap by reference. dl is set
                            // afterwards.
                            bool rebuild = false;
                            Bitmap preview = null;
                            this.bp(rebuild, ref preview, 0);
                            AppState.dl = true;
                        }
                        // The panel layout is computed once, when ls is still 0. It is 250 + pm
                        // wide and sits 25 pixels from the right edge.
                        if (AppState.ls == 0)
                        {
                            // For example, with fd = 1920 and pm = 0, ls = 250 and lu = 1645. Once
                            // ls is non-zero, these values are not recomputed here.
                            AppState.ls = 250 + AppState.pm;
                            AppState.lu = AppState.fd - 25 - AppState.ls;
                            if (AppState.mp)
                            {
                                // lt is 14 below ob + aut with mp set, and 33 below it otherwise.
                                AppState.lt = Convert.ToInt32(AppState.ob) + aut + 14;
                            }
                            else
                            {
                                AppState.lt = Convert.ToInt32(AppState.ob) + aut + 33;
                            }
                        }
                        ava = 0;
                        if (ControlSettings.v)
                        {
                            // auy starts at 6 when ControlSettings.v is set. With nb and mp both
                            // set, ava and auy gain 48, and auy also gains l when l is positive.
                            auy = 6;
                        }
                        else
                        {
                            auy = 0;
                        }
                        if (AppState.nb && AppState.mp)
                        {
                            ava += 48;
                            auy += 48;
                            if (ControlSettings.l > 0)
                            {
                                auy += ControlSettings.l;
                            }
                        }
                        // These list draws are skipped on level 10 and on views 30 and 1170. dz
                        // without a layout uses km except on view 50, no dz uses kl, and a layout
                        // uses ko.
                        if (AppState.nf != 10 && AppState.te != 30 && AppState.te != 1170)
                        {
                            if (!PathConstants.h)
                            {
                                if (AppState.dz)
                                {
                                    if (AppState.te != 50)
                                    {
                                        this.km();
                                    }
                                }
                                else
                                {
                                    this.kl();
                                }
                            }
                            else
                            {
                                this.ko();
                            }
                        }
                    }
                    // bzn is reset to 0 on every pass.
                    LaunchFlags.bzn = 0d;
                    // The background fade step and the ct value both depend on the transition
                    // style cs. Any value above 0.96 snaps to 1.
                    if (LaunchFlags.aa < 1d)
                    {
                        // With cs = 0, aa rises 0.03 per pass, so from 0 it passes 0.96 after
                        // about 33 passes and snaps to 1.
                        switch (BackgroundImages.cs)
                        {
                            case -2:
                                LaunchFlags.aa = LaunchFlags.aa + 0.035;
                                BackgroundImages.ct = 0d;
                                break;
                            case -1:
                                LaunchFlags.aa = LaunchFlags.aa + 0.02;
                                BackgroundImages.ct = 0d;
                                break;
                            case 0:
                                LaunchFlags.aa = LaunchFlags.aa + 0.03;
                                BackgroundImages.ct = 0.05;
                                break;
                            case 1:
                                LaunchFlags.aa = LaunchFlags.aa + 0.04;
                                BackgroundImages.ct = 0.1;
                                break;
                            case 2:
                                LaunchFlags.aa = LaunchFlags.aa + 0.049;
                                BackgroundImages.ct = 0.15;
                                break;
                            case 3:
                                LaunchFlags.aa = LaunchFlags.aa + 0.054;
                                BackgroundImages.ct = 0.2;
                                break;
                            case 4:
                                LaunchFlags.aa = LaunchFlags.aa + 0.065;
                                BackgroundImages.ct = 0.25;
                                break;
                            case 5:
                                LaunchFlags.aa = LaunchFlags.aa + 0.065;
                                BackgroundImages.ct = 0.3;
                                break;
                            case 6:
                                LaunchFlags.aa = LaunchFlags.aa + 0.065;
                                BackgroundImages.ct = 0.35;
                                break;
                            case 7:
                                LaunchFlags.aa = LaunchFlags.aa + 0.065;
                                BackgroundImages.ct = 0.4;
                                break;
                            default:
                                LaunchFlags.aa = LaunchFlags.aa + 0.05;
                                BackgroundImages.ct = 0.15;
                                break;
                        }
                    }
                    if (LaunchFlags.aa > 0.96)
                    {
                        LaunchFlags.aa = 1d;
                    }
                    if (LaunchFlags.w == 1d)
                    {
                        // eo counts passes at full fade. It is capped further down, at 7 or at 14
                        // in launch-list mode.
                        AppState.eo = AppState.eo + 1d;
                    }
                    // After more than 5 repeated moves, eo and @or reset so the selection stops
                    // animating during fast scrolling.
                    if (InputState2.cq > 5)
                    {
                        AppState.eo = 0d;
                        AppState.@or = 0;
                    }
                    // cq counts passes that have an action in bf while the selection differs from
                    // @or. PAGE actions in ch also count in kn. An empty ch resets both.
                    if (AppState.@or != AppState.oq & StringCompare.a(InputState2.bf, "", false) != 0)
                    {
                        InputState2.cq = InputState2.cq + 1;
                        if (StringUtil.af(InputState2.ch, "PAGE") > 0)
                        {
                            AppState.kn = AppState.kn + 1;
                        }
                    }
                    if (StringCompare.a(InputState2.ch, "", false) == 0)
                    {
                        InputState2.cq = 0;
                        AppState.kn = 0;
                    }
                    if (LaunchFlags.d)
                    {
                        if (AppState.eo > 14d)
                        {
                            AppState.eo = 14d;
                        }
                    }
                    else if (AppState.eo > 7d)
                    {
                        AppState.eo = 7d;
                    }
                    // The list bounds are checked under lock k because another thread may replace
                    // GameList.i. A selection outside the list or on an empty entry is reset to 1.
                    lock (AppState.k)
                    {
                        // The || chain tests the bounds first, so GameList.i[oq] is read only once
                        // oq is known not to exceed the last index.
                        if (AppState.np > StringUtil.bl(GameList.i) || AppState.oq > StringUtil.bl(GameList.i) || AppState.oq < AppState.np || StringCompare.a(GameList.i[AppState.oq].d, "", false) == 0 & AppState.oq > 0 || StringCompare.a(GameList.i[1].d, "", false) == 0)
                        {
                            // Both np and oq return to 1, the first used position.
                            AppState.oq = 1;
                            AppState.np = 1;
                        }
                    }
                    if (EmulatorRegistry.y)
                    {
                        while (EmulatorRegistry.y)
                        {
                            this.vq(10);
                            this.ed();
                        }
                    }
                    // rotationAngle is read before the overlay draw and decides how the list
                    // rectangles are built below.
                    int rotationAngle = CommandHub.CommandSender.ak();
                    AppState.ns = true;
                    // This first overlay call passes false as the last flag. The list itself is
                    // drawn only after the second call below.
                    this.DrawOverlay(AppState.np, AppState.oq, false, false);
                    AppState.ns = false;
                    // scrollOffset is the current list scroll nr. It is added to the Y of the
                    // second rectangle in the unrotated draw.
                    float scrollOffset = Convert.ToSingle(AppState.nr);
                    float clipTop = 0f;
                    float clipBottom = 0f;
                    // Without a second renderer, the part of the list scrolled past the screen
                    // edge is clipped. In rotated modes the clipping is dropped, or for 90 degrees
                    // applied only when sl is set, because the target is turned.
                    if (CommandHub.a == null)
                    {
                        if (scrollOffset < 0f)
                        {
                            if (AppState.ry.Y + scrollOffset < 0f)
                            {
                                // For example, ry.Y = 10 and an offset of -40 give clipTop = 30,
                                // the part above the screen edge.
                                clipTop = Math.Abs(AppState.ry.Y + scrollOffset);
                                if (rotationAngle == 270 || rotationAngle == 90 && AppState.sl)
                                {
                                    clipTop = 0f;
                                }
                            }
                        }
                        else if (scrollOffset > 0f)
                        {
                            if (AppState.ry.Height + scrollOffset + AppState.ry.Y > AssetCache.f.cnj.b())
                            {
                                if (rotationAngle == 270 || rotationAngle == 90)
                                {
                                    // For example, ry.Y = 100, a height of 900 and an offset of 50
                                    // on a target 1000 high give clipBottom = 50. In rotated modes
                                    // the target's width is used in place of its height.
                                    clipBottom = Math.Abs(AssetCache.f.cnj.a() - (AppState.ry.Height + scrollOffset + AppState.ry.Y));
                                }
                                else
                                {
                                    clipBottom = Math.Abs(AssetCache.f.cnj.b() - (AppState.ry.Height + scrollOffset + AppState.ry.Y));
                                }
                            }
                            if (rotationAngle == 270 || rotationAngle == 90 && AppState.sl)
                            {
                                clipBottom = 0f;
                            }
                        }
                        else
                        {
                            clipTop = 0f;
                        }
                    }
                    if (AppState.sl)
                    {
                        // sl drops the offset after the clip sizes have been computed from it.
                        scrollOffset = 0f;
                    }
                    // The list is drawn only when d is set and the renderer reports ag().
                    if (AssetCache.d & CommandHub.CommandSender.ag())
                    {
                        AppState.ns = true;
                        // The second overlay call passes true, and the list is drawn only when it
                        // returns true.
                        if (this.DrawOverlay(AppState.np, AppState.oq, false, true))
                        {
                            AppState.ns = false;
                            if (AssetCache.d)
                            {
                                if (AssetCache.f != null)
                                {
                                    // The angle is set to 0 and bu gets j before the list draws.
                                    // The rectangles below therefore handle 90 and 270 degrees
                                    // themselves.
                                    CommandHub.CommandSender.an(0);
                                    CommandHub.CommandSender.bu(AssetCache.j);
                                    // The list alpha follows (w - 0.35) × 255, clamped to 0..255.
                                    // For example, w = 0.6 gives 64. A full fade always gives 255.
                                    int alpha = Convert.ToInt32((LaunchFlags.w - 0.35) * 255d);
                                    if (LaunchFlags.w >= 1d)
                                    {
                                        alpha = 255;
                                    }
                                    if (alpha < 0)
                                    {
                                        alpha = 0;
                                    }
                                    if (alpha > 255)
                                    {
                                        alpha = 255;
                                    }
                                    // Between fade values 0.3 and 0.7, azw moves 0.012 per pass:
                                    // up above 0.5 and down below it. Outside that band it is 1.
                                    bool midFade;
                                    if (!(LaunchFlags.w < 0.7))
                                        midFade = false;
                                    else
                                        midFade = LaunchFlags.w > 0.3;
                                    if (midFade & LaunchFlags.w < 1d)
                                    {
                                        if (LaunchFlags.w >= 0.5)
                                        {
                                            azw = azw + 0.012;
                                        }
                                        else if (LaunchFlags.w > 0d)
                                        {
                                            azw = azw - 0.012;
                                        }
                                    }
                                    else
                                    {
                                        azw = 1d;
                                    }
                                    // On level 16 with fj set, azw is pinned at 1 and alpha at
                                    // 255, overriding the fade values above.
                                    if (AppState.fj & AppState.nf == 16)
                                    {
                                        azw = 1d;
                                        alpha = 255;
                                    }
                                    // listWidth starts as the list's right edge.
                                    int listWidth = AppState.ry.X + AppState.ry.Width;
                                    // The list spans the full screen width unless sl is set and
                                    // the list ends inside the screen. A layout shifts the list to
                                    // start at ry.X.
                                    if (listWidth > AppState.fd || !AppState.sl)
                                    {
                                        listWidth = AppState.fd;
                                    }
                                    int listLeft = 0;
                                    if (PathConstants.h)
                                    {
                                        listLeft = AppState.ry.X;
                                        // With a layout, the list starts at ry.X and its width
                                        // loses that offset.
                                        listWidth = listWidth - AppState.ry.X;
                                    }
                                    if (rotationAngle == 90)
                                    {
                                        clipBottom = 0f;
                                        // For 90 degrees, X and Y swap and the list is placed from
                                        // the far edge fc, so the scroll offset is subtracted. 270
                                        // degrees adds it.
                                        AssetCache.f.l(this.vu(new RectangleF(AppState.fc - AppState.ry.Y + clipTop - (AppState.ry.Height - clipBottom - clipTop), listLeft, AppState.ry.Height - clipBottom - clipTop, listWidth), azw), new RectangleF(AppState.fc - AppState.ry.Y + clipTop - (AppState.ry.Height - clipBottom - clipTop) - scrollOffset, listLeft, AppState.ry.Height - clipBottom - clipTop, listWidth), (byte)alpha);
                                    }
                                    else if (rotationAngle == 270)
                                    {
                                        // For 270 degrees the list starts at ry.Y plus the top
                                        // clip, and the offset is added to the second rectangle.
                                        AssetCache.f.l(this.vu(new RectangleF(AppState.ry.Y + clipTop, listLeft, AppState.ry.Height - clipBottom - clipTop, listWidth), azw), new RectangleF(AppState.ry.Y + clipTop + scrollOffset, listLeft, AppState.ry.Height - clipBottom - clipTop, listWidth), (byte)alpha);
                                    }
                                    else
                                    {
                                        int listTop = AppState.ry.Y;
                                        int listHeight = AppState.ry.Height;
                                        // The two rectangles share size and X and differ only in
                                        // the scroll offset added to the second one's Y.
                                        AssetCache.f.l(this.vu(new RectangleF(listLeft, listTop + clipTop, listWidth, listHeight - clipBottom - clipTop), azw), new RectangleF(listLeft, listTop + scrollOffset + clipTop, listWidth, listHeight - clipBottom - clipTop), (byte)alpha);
                                    }
                                }
                                // d is cleared only when the second overlay call returned true.
                                // Otherwise it stays set, and the draw is tried again on the next
                                // pass.
                                AssetCache.d = false;
                            }
                        }
                        AppState.ns = false;
                    }
                    // The saved angle is restored after drawing the list at angle 0.
                    CommandHub.CommandSender.an(rotationAngle);
                    // The scroll offset decays by a factor of 1.21 each pass, or 1.4 when ci is
                    // below 34. It snaps to 0 when the next step rounds to 1 or less, or stops
                    // changing.
                    double scrollDamping = 1.21;
                    if (AppState.ci < 34d)
                    {
                        // For example, nr = 100 with a damping of 1.21 goes to about 82.6, then
                        // 68.3. nr = 2 gives 1.65, which rounds to 2, the same as nr, so it snaps
                        // to 0.
                        scrollDamping = 1.4;
                    }
                    if (AppState.nr != 0d)
                    {
                        if (AppState.sl)
                        {
                            if (Math.Abs(Convert.ToInt32(AppState.nr / scrollDamping)) <= 1 | Math.Abs(Convert.ToInt32(AppState.nr / scrollDamping)) == Math.Abs(Convert.ToInt32(AppState.nr)))
                            {
                                AppState.nr = 0d;
                            }
                            else
                            {
                                AppState.nr = AppState.nr / scrollDamping;
                                // nt receives the new nr divided once more, one step ahead of it.
                                AppState.nt = AppState.nr / scrollDamping;
                            }
                        }
                        else if (Math.Abs(Convert.ToInt32(AppState.nr / scrollDamping)) <= 1 | Math.Abs(Convert.ToInt32(AppState.nr / scrollDamping)) == Math.Abs(Convert.ToInt32(AppState.nr)))
                        {
                            AppState.nr = 0d;
                        }
                        else
                        {
                            AppState.nr = AppState.nr / scrollDamping;
                        }
                    }
                    // bu gets j again after the list draw and the angle restore, before lw and lq.
                    CommandHub.CommandSender.bu(AssetCache.j);
                    if (!AppState.aq)
                    {
                        this.lw();
                    }
                    // lq runs only when hr has a positive width.
                    if (AppState.hr.Width > 0)
                    {
                        this.lq();
                    }
                    lock (AppState.k)
                    {
                        // This second check also keeps oq and np at or below oo, which the earlier
                        // check does not test.
                        if (StringUtil.bl(GameList.i) < AppState.oq || StringUtil.bl(GameList.i) < AppState.np || StringCompare.a(GameList.i[1].d, "", false) == 0 || StringCompare.a(GameList.i[AppState.oq].d, "", false) == 0 & AppState.oq > 0 || AppState.oq < AppState.np & AppState.oq > 0 || AppState.oq > AppState.oo || AppState.np > AppState.oo)
                        {
                            AppState.oq = 1;
                            AppState.np = 1;
                        }
                    }
                    // Each main list view keeps its own position and page, so returning to it
                    // restores the last selection.
                    if (AppState.tk)
                    {
                        // Views 2, 4 and 6 and all other views keep no saved position here.
                        switch (AppState.te)
                        {
                            case 0:
                                AppState.ny = AppState.oq;
                                AppState.nz = AppState.np;
                                break;
                            case 1:
                                AppState.ou = AppState.oq;
                                AppState.nu = AppState.np;
                                break;
                            case 3:
                                AppState.ot = AppState.oq;
                                AppState.nv = AppState.np;
                                break;
                            case 5:
                                AppState.os = AppState.oq;
                                AppState.nw = AppState.np;
                                break;
                        }
                    }
                    // This repeat of the bounds test runs outside lock k.
                    if (AppState.np > StringUtil.bl(GameList.i) || AppState.oq > StringUtil.bl(GameList.i))
                    {
                        AppState.oq = 1;
                        AppState.np = 1;
                    }
                    if (!AppState.aq)
                    {
                        // lb is skipped on level 16 with fj set outside views 30 and 1170, and on
                        // view 30 while tn is set.
                        if (AppState.nf != 16 || !AppState.fj || AppState.te == 30 || AppState.te == 1170)
                        {
                            if (!(AppState.te == 30 & AppState.tn))
                            {
                                this.lb(false, false);
                            }
                        }
                    }
                    auo = 0;
                    if (AppState.mp)
                    {
                        // auo is pr when mp is set and 0 otherwise, before kb runs.
                        auo = AppState.pr;
                    }
                    // kb has the same guard as lb above, except that view 1170 does not exempt it
                    // from the level-16 skip.
                    if (AppState.nf != 16 || !AppState.fj || AppState.te == 30)
                    {
                        if (!(AppState.te == 30 & AppState.tn))
                        {
                            this.kb();
                        }
                    }
                    // HOME returns to the root menu (view 8) and clears list navigation history.
                    // On the root menu at depth 0 it does nothing.
                    if (AppState.te != 8 || AppState.hx > 0)
                    {
                        if (StringCompare.a(InputState2.bf, "HOME", false) == 0)
                        {
                            AppState.hx = 0;
                            AppState.pc = "";
                            AppState.tk = false;
                            AppState.te = 8;
                            AppState.nf = 16;
                            AppState.tm = false;
                            AppState.tn = false;
                            AppState.mr = false;
                            AppState.mo = -20;
                            GameList.i[AppState.oq].aa = "";
                            NavigationHistory.a(ref NavigationHistory.p);
                        }
                    }
                    if (!AppState.mp || AppState.nb)
                    {
                        if (!AppState.aq)
                        {
                            if (AppState.nf != 16 || !AppState.fj || AppState.te == 30 || AppState.te == 1170)
                            {
                                // kj runs when mp is clear or nb is set, with aq clear and the
                                // same level-16 guard as lb.
                                this.kj(true, true, true, 0, 0);
                            }
                        }
                    }
                    if (StringCompare.a(InputState2.bf, "BACK", false) == 0 || InputState2.cr)
                    {
                        // History moves back only when no dialog is open at this point in the
                        // pass.
                        if (!AppState.gt.a)
                        {
                            NavigationHistory.a(ref NavigationHistory.p);
                            // BACK reloads the previous background slot only if one exists above
                            // slot 1 and is not marked -1.
                            if (BackgroundImages.be > 1 && BackgroundImages.bd[BackgroundImages.be - 1].b != -1 && BackgroundImages.be - 1 > 0)
                            {
                                BackgroundImages.bc = true;
                                AppState.nf = 16;
                                AppState.tm = false;
                                AppState.tn = false;
                                AppState.tk = false;
                                AppState.rb = 0;
                            }
                        }
                    }
                    // cr is cleared on every pass that reaches here, so a Back key read on view 30
                    // acts once.
                    InputState2.cr = false;
                    // aq changes the draw order. Without it the overlays draw before the input
                    // handling. With it they draw after. The two blocks must stay in step.
                    if (!AppState.aq)
                    {
                        bool fullScreenView = AppState.te == 30 || AppState.te == 1170;
                        if (AppState.dz)
                        {
                            if (!(fullScreenView & AppState.tn))
                            {
                                this.kf();
                            }
                        }
                        else if (!(fullScreenView & AppState.tn))
                        {
                            this.kg();
                        }
                        this.qe();
                        bool inputIdle;
                        // For example, on level 5 with an action in bf, no dialog and te other
                        // than 50, inputIdle is true only when py is 1 and dz is set.
                        if ((StringCompare.a(InputState2.bf, "", false) != 0 || AppState.mr || AppState.te == 2010) && !AppState.gt.a && AppState.te != 50 && AppState.nf == 5)
                        {
                            inputIdle = AppState.py == 1 && AppState.dz;
                        }
                        else
                        {
                            inputIdle = true;
                        }
                        // qf runs only when input is pending on an active list, or always on view
                        // 2010 when t[2010].b is set.
                        if (!(inputIdle & !(GameList.t[2010].b & AppState.te == 2010)))
                        {
                            if (!EmulatorRegistry.y)
                            {
                                this.qf();
                            }
                            // If bjh or bji is set after qf, the pass ends here, before the
                            // remaining draw and the clearing of bf.
                            if (bjh)
                            {
                                break;
                            }
                            if (bji)
                            {
                                break;
                            }
                        }
                        // pz copies py only while py is below 3.
                        if (AppState.py < 3)
                        {
                            AppState.pz = AppState.py;
                        }
                        if (!AppState.mp && AppState.te != 30 && AppState.te != 1170)
                        {
                            this.il();
                        }
                        // ih also forces nf to 15. rl is cleared before kz.
                        if (AppState.nf == 15 || AppState.ih)
                        {
                            if (AppState.ih)
                            {
                                AppState.nf = 15;
                            }
                            AppState.rl = false;
                            this.kz();
                        }
                        // On exit, kh is called twice and the form closes only after tn confirms
                        // the fade-out.
                        if (AppState.lv)
                        {
                            AppState.oj = 0;
                            this.kh();
                            this.kh();
                            AppState.tm = true;
                            // If tn is not yet set, the pass continues, and kh runs again on the
                            // next pass until tn is set.
                            if (AppState.tn)
                            {
                                Close();
                                break;
                            }
                        }
                        // qi receives mq as its third flag on every pass without aq.
                        this.qi(false, false, AppState.mq);
                    }
                    if (!(AppState.te == 30 & AppState.tn) && AppState.aq)
                    {
                        // With aq set, mb runs here instead of before the list draw.
                        this.mb();
                    }
                    if (AppState.aq)
                    {
                        if (AppState.nf != 16 || !AppState.fj || AppState.te == 30 || AppState.te == 1170)
                        {
                            if (!(AppState.te == 30 & AppState.tn))
                            {
                                this.lb(false, false);
                            }
                        }
                    }
                    if (!AppState.mp || AppState.nb)
                    {
                        if (AppState.aq && !(AppState.te == 30 & AppState.tn))
                        {
                            if (AppState.nf != 16 || !AppState.fj || AppState.te == 30 || AppState.te == 1170)
                            {
                                this.kj(true, true, true, 0, 0);
                            }
                        }
                    }
                    if (AppState.aq)
                    {
                        this.lw();
                    }
                    if (AppState.aq)
                    {
                        bool fullScreenView = AppState.te == 30 || AppState.te == 1170;
                        if (AppState.dz)
                        {
                            if (!(fullScreenView & AppState.tn))
                            {
                                this.kf();
                            }
                        }
                        else if (!(fullScreenView & AppState.tn))
                        {
                            this.kg();
                        }
                        this.qe();
                        bool inputIdle;
                        if ((StringCompare.a(InputState2.bf, "", false) != 0 || AppState.mr || AppState.te == 2010) && !AppState.gt.a && AppState.te != 50 && AppState.nf == 5)
                        {
                            inputIdle = AppState.py == 1 && AppState.dz;
                        }
                        else
                        {
                            inputIdle = true;
                        }
                        // In this order, bjh and bji are not tested after qf, and al(1d) is called
                        // before kz below.
                        if (!(inputIdle & !(GameList.t[2010].b & AppState.te == 2010)) && !EmulatorRegistry.y)
                        {
                            this.qf();
                        }
                        if (AppState.py < 3)
                        {
                            AppState.pz = AppState.py;
                        }
                        if (!AppState.mp && AppState.te != 30 && AppState.te != 1170)
                        {
                            this.il();
                        }
                        if (AppState.nf == 15 || AppState.ih)
                        {
                            CommandHub.CommandSender.al(1d);
                            if (AppState.ih)
                            {
                                AppState.nf = 15;
                            }
                            AppState.rl = false;
                            this.kz();
                        }
                        if (AppState.lv)
                        {
                            AppState.oj = 0;
                            this.kh();
                            this.kh();
                            AppState.tm = true;
                            if (AppState.tn)
                            {
                                Close();
                                break;
                            }
                        }
                        this.qi(false, false, AppState.mq);
                    }
                    // The intro runs while oh is below 180. The logo zooms in (mz up 0.03), holds
                    // for about 120 passes, then fades (mz down 0.02). Once oh passes 172, oh
                    // jumps to 4900 and the menu starts.
                    if (AppState.oh < 180d)
                    {
                        if (AppState.na < 0.99)
                        {
                            // From 0, na reaches 0.99 after about 354 steps of 0.0028.
                            AppState.na = AppState.na + 0.0028;
                        }
                        if (AssetCache.af != null)
                        {
                            avt.Height = Convert.ToInt32(AssetCache.af.cnj.b() * ((double)AppState.fd / (double)AssetCache.af.cnj.a()));
                            if (avt.Height < AppState.fc)
                            {
                                avt.Height = Convert.ToInt32(AssetCache.af.cnj.b() * ((double)AppState.fc / (double)AssetCache.af.cnj.b()));
                                avt.Width = Convert.ToInt32(AssetCache.af.cnj.a() * ((double)AppState.fc / (double)AssetCache.af.cnj.b()));
                            }
                            else
                            {
                                avt.Width = Convert.ToInt32(AssetCache.af.cnj.a() * ((double)AppState.fd / (double)AssetCache.af.cnj.a()));
                            }
                            // The splash source rectangle shrinks about its centre by na. For
                            // example, with a width of 1000 and na = 0.5, it is 500 wide at X =
                            // 250.
                            avu.Width = Convert.ToInt32(AssetCache.af.cnj.a() * AppState.na);
                            avu.Height = Convert.ToInt32(AssetCache.af.cnj.b() * AppState.na);
                            avu.X = Convert.ToInt32((AssetCache.af.cnj.a() - AssetCache.af.cnj.a() * AppState.na) / 2d);
                            avu.Y = Convert.ToInt32((AssetCache.af.cnj.b() - AssetCache.af.cnj.b() * AppState.na) / 2d);
                            avt.X = 0;
                            avt.Y = 0;
                            avt.Width = AppState.fd;
                            avt.Height = AppState.fc;
                        }
                        // mz rises only while oh is 0. From 0 it reaches 0.98 after 33 steps of
                        // 0.03.
                        if (AppState.oh == 0d && AppState.mz < 0.98)
                        {
                            AppState.mz = AppState.mz + 0.03;
                        }
                        if (AppState.mz >= 0.98 && AppState.oh < 122d)
                        {
                            // oh counts one per pass while mz is at least 0.98 and oh is below
                            // 122, and mz is held at 1 meanwhile.
                            AppState.oh = AppState.oh + 1d;
                            AppState.mz = 1d;
                        }
                        if (AppState.oh > 120d && AppState.mz >= 0.03)
                        {
                            AppState.mz = AppState.mz - 0.02;
                        }
                        // Above 120, oh counts one per pass (two on the pass that crosses 120), so
                        // the fade lasts about 51 passes while mz falls by 0.02 each pass.
                        if (AppState.oh > 120d && AppState.oh < 3000d)
                        {
                            AppState.oh = AppState.oh + 1d;
                        }
                        if (AppState.oh > 172d && AppState.oh < 3000d)
                        {
                            // The menu starts with ni = -34 and ob = -36, or ob = -50 in
                            // launch-list mode, and with ng = 5.
                            AppState.of = 0d;
                            AppState.oh = 4900d;
                            AppState.ni = -148d;
                            AppState.ob = -150d;
                            AppState.ni = AppState.ni + 114d;
                            if (!LaunchFlags.d)
                            {
                                AppState.ob = AppState.ob + 114d;
                            }
                            else
                            {
                                AppState.ob = AppState.ob + 100d;
                            }
                            AppState.ng = 5d;
                            // Outside the launch-list modes the menu opens on view 8, or on ol
                            // when om is set. The launch-list modes go to level 5 instead.
                            if (!LaunchFlags.d && !LaunchFlags.e)
                            {
                                AppState.nf = 16;
                                AppState.tm = false;
                                AppState.tn = false;
                                if (!AppState.om)
                                {
                                    AppState.te = 8;
                                }
                                else
                                {
                                    AppState.te = AppState.ol;
                                }
                                AppState.tk = false;
                            }
                            else
                            {
                                AppState.nf = 5;
                            }
                        }
                        int logoWidth = AssetCache.ep.cnj.a();
                        int logoHeight = AssetCache.ep.cnj.b();
                        avs.X = 0;
                        avs.Y = 0;
                        avs.Width = AssetCache.ep.cnj.a();
                        avs.Height = AssetCache.ep.cnj.b();
                        // For example, a 400×200 logo at mz = 0.5 on a 1920×1080 screen is 200×100
                        // at (860, 490).
                        avr.Y = Convert.ToInt32(AppState.fc / 2d - logoHeight / 2d * AppState.mz);
                        avr.X = Convert.ToInt32(AppState.fd / 2d - logoWidth / 2d * AppState.mz);
                        avr.Width = Convert.ToInt32(AssetCache.ep.cnj.a() * AppState.mz);
                        avr.Height = Convert.ToInt32(AssetCache.ep.cnj.b() * AppState.mz);
                        // A logo wider or taller than the screen is fitted to the screen width and
                        // centred vertically.
                        if (avr.Width + avr.X > AppState.fd || avr.Height + avr.Y > AppState.fc)
                        {
                            // For example, a 2400×600 logo at mz = 1 on a 1920×1080 screen becomes
                            // 1920×480 at y = 300. The width ratio is used even when the overflow
                            // is vertical.
                            avr.Height = Convert.ToInt32(avr.Height * ((double)AppState.fd / (double)avr.Width));
                            avr.Width = AppState.fd;
                            avr.X = 0;
                            avr.Y = Convert.ToInt32(AppState.fc / 2d - avr.Height / 2d);
                        }
                        // kp draws the intro on every pass while oh is below 180.
                        this.kp();
                    }
                    else
                    {
                        // After the intro, the splash image is released. kp runs until oh reaches
                        // 5000.
                        AssetCache.a(ref AssetCache.af);
                        // From 4900, kp runs for 100 more passes, until oh reaches 5000.
                        if (AppState.oh < 5000d)
                        {
                            AppState.oh = AppState.oh + 1d;
                            this.kp();
                        }
                    }
                    if (AppState.te == 1170 & AppState.tn && AppState.nf != 10 && CommandHub.k != null)
                    {
                        // On view 1170 with tn set outside level 10, the second output k shows
                        // string li at full alpha.
                        CommandHub.CommandSender.al(1d);
                        CommandHub.CommandSender.cll = 255;
                        CommandHub.k.a(1, 1, 10, Resources.DefaultStrings.li);
                    }
                    // Level 10 draws through kt. On other levels, the image ae is released when it
                    // exists.
                    if (AppState.nf == 10)
                    {
                        this.kt();
                    }
                    else if (AssetCache.ae != null)
                    {
                        AssetCache.a(ref AssetCache.ae);
                    }
                    if (AppState.nf == 89 | AppState.nf == 90)
                    {
                        // Levels 89 and 90 draw through ks.
                        this.ks();
                    }
                    if (bid)
                    {
                        bid = false;
                        // The stored password is converted once. A value that already ends with
                        // the |||EE marker is left alone, so the write-back cannot happen twice.
                        string password = AppState.RegistryReader.a(RegistryHives.RegistryHive.a, "Software\\GameExOnline", "pass", "").ToString();
                        if (StringCompare.a(password, "", false) != 0 && StringUtil.af(password, "|||EE") <= 0)
                        {
                            Cipher cipher = new Cipher();
                            cipher.a(Cipher.CipherMode.b);
                            password = cipher.a(password, "CIPHER_KEY_PLACEHOLDER") + "|||EE";
                            AppState.RegistryReader.a(RegistryHives.RegistryHive.a, "Software\\GameExOnline", "pass", password, true);
                        }
                        // Hardware is reported only when both a user name and a password are
                        // stored. bid is cleared first, so this runs once per request.
                        if (StringCompare.a(AppState.RegistryReader.a(RegistryHives.RegistryHive.a, "Software\\GameExOnline", "U", "").ToString(), "", false) != 0 & StringCompare.a(password, "", false) != 0)
                        {
                            // StreamQuality defaults to 3 and Privacy to 0 when the settings lack
                            // them.
                            EmulatorRegistry.k = AppState.be.a("GameExOnline", "StreamQuality", 3);
                            EmulatorRegistry.l = AppState.be.a("GameExOnline", "Privacy", 0);
                            // Stream quality outside 0..10 falls back to 3, the same default the
                            // read uses.
                            if (EmulatorRegistry.k < 0 || EmulatorRegistry.k > 10)
                            {
                                EmulatorRegistry.k = 3;
                            }
                            // The adapter list is sized at 31 slots, fills duplicate descriptions
                            // once each, then shrinks to adapterCount + 1 entries. With no
                            // adapters, adapterCount stays -1 and the array ends empty.
                            EmulatorRegistry.t.d = new string[31];
                            int adapterCount = -1;
                            SharpDX.Direct3D9.Direct3D direct3D = new SharpDX.Direct3D9.Direct3D();
                            foreach (SharpDX.Direct3D9.AdapterInformation adapter in direct3D.Adapters)
                            {
                                string description = adapter.Details.Description;
                                bool alreadyListed = false;
                                int lastAdapter = StringUtil.bl(EmulatorRegistry.t.d);
                                // The duplicate scan covers all 31 slots, including those not yet
                                // filled.
                                for (int adapterIndex = 0; adapterIndex <= lastAdapter; adapterIndex = adapterIndex + 1)
                                {
                                    if (StringCompare.a(EmulatorRegistry.t.d[adapterIndex], description, false) == 0)
                                    {
                                        alreadyListed = true;
                                        break;
                                    }
                                }
                                if (!alreadyListed)
                                {
                                    adapterCount = adapterCount + 1;
                                    EmulatorRegistry.t.d[adapterCount] = description;
                                }
                            }
                            // The Direct3D object is disposed here because it is only needed to
                            // enumerate adapters.
                            direct3D.Dispose();
                            // ArrayHelper.a copies into an array of adapterCount + 1 entries. For
                            // example, two adapters with the same description fill only slot 0, so
                            // the result has one entry.
                            EmulatorRegistry.t.d = (string[])ArrayHelper.a(EmulatorRegistry.t.d, new string[adapterCount + 1]);
                            // bl returns the last index, so adding 1 gives the screen count.
                            EmulatorRegistry.t.c = StringUtil.bl(Screen.AllScreens) + 1;
                            try
                            {
                                // The processor name comes from ProcessorNameString, or from
                                // Identifier when that is empty. Each value is read twice, once
                                // for the test and once for use. A registry failure leaves b
                                // unchanged.
                                if (StringCompare.a(AppState.RegistryReader.a(RegistryHives.RegistryHive.b, "HARDWARE\\DESCRIPTION\\System\\CentralProcessor\\0", "ProcessorNameString", "").ToString(), "", false) != 0)
                                {
                                    // The processor name has cdv removed and is trimmed by ba.
                                    // Runs of three and two spaces are then collapsed twice each,
                                    // so up to about eight spaces shrink to one.
                                    EmulatorRegistry.t.b =
                                        StringUtil.@as(
                                            StringUtil.@as(
                                                StringUtil.@as(
                                                    StringUtil.@as(
                                                        StringUtil.ba(
                                                            StringUtil.@as(
                                                                AppState.RegistryReader.a(RegistryHives.RegistryHive.b,
                                                                    "HARDWARE\\DESCRIPTION\\System\\CentralProcessor\\0",
                                                                    "ProcessorNameString", "").ToString(), StringUtil.cdv, "")),
                                                        "   ", " "), "   ", " "), "  ", " "), "  ", " ");
                                }
                                else if (StringCompare.a(AppState.RegistryReader.a(RegistryHives.RegistryHive.b,
                                    "HARDWARE\\DESCRIPTION\\System\\CentralProcessor\\0", "Identifier", "").ToString(), "",
                                    false) != 0)
                                {
                                    EmulatorRegistry.t.b =
                                        StringUtil.@as(
                                            StringUtil.@as(
                                                StringUtil.@as(
                                                    StringUtil.@as(
                                                        StringUtil.ba(
                                                            StringUtil.@as(
                                                                AppState.RegistryReader.a(RegistryHives.RegistryHive.b, "HARDWARE\\DESCRIPTION\\System\\CentralProcessor\\0",
                                                                    "Identifier", "").ToString(), StringUtil.cdv, "")),
                                                        "   ", " "), "   ", " "), "  ", " "), "  ", " ");
                                }
                            }
                            catch (Exception)
                            {
                            }
                            // p() is divided by 1024 twice, so a value of 8,589,934,592 gives
                            // 8192.
                            EmulatorRegistry.t.a = Convert.ToInt32(StringUtil.p() / 1024d / 1024d);
                            // bvs takes the result of dmv from SystemInfo.a().
                            EmulatorRegistry.bvs = SystemInfo.a().dmv();
                            bool canStartUpload = true;
                            // Only one upload thread runs at a time. A request that arrives while
                            // one is alive is dropped and is not queued.
                            if (EmulatorRegistry.bvt != null && EmulatorRegistry.bvt.IsAlive)
                            {
                                canStartUpload = false;
                            }
                            if (canStartUpload)
                            {
                                // dy(5) runs before the thread starts, and a 50 ms wait follows
                                // Start.
                                this.dy(5);
                                EmulatorRegistry.bvt = new System.Threading.Thread(new System.Threading.ThreadStart(this.dx));
                                // The upload thread is a background thread, so it cannot keep the
                                // process alive on exit. Lowest priority keeps it from competing
                                // with rendering.
                                EmulatorRegistry.bvt.IsBackground = true;
                                EmulatorRegistry.bvt.Priority = System.Threading.ThreadPriority.Lowest;
                                EmulatorRegistry.bvt.Start();
                                this.vq(50);
                            }
                        }
                    }
                    if (AppState.gt.a)
                    {
                        // kq draws the dialog on each pass while gt.a is set. The text follows
                        // only once the fade gt.e is exactly 1.
                        this.kq();
                        // Dialog text is placed from the bottom-right corner of the dialog image.
                        // Offsets are chosen by resolution band: above 2800, above 1800, or
                        // smaller. Dialog kind 999 has no button captions.
                        if (AppState.gt.e == 1d && AssetCache.x != null)
                        {
                            double dialogScale = 1d;
                            // The compact layout needs ib = 1 and both axes at most 2800. For
                            // example, fd = 1280 and a dialog 400 wide place the text at X = 1280
                            // - 400 - 20 + 10 = 870.
                            if (AppState.ib == 1d & !(AppState.fd > 2800 | AppState.fc > 2800))
                            {
                                this.ve(AppState.fd - Convert.ToInt32(AssetCache.x.cnj.a() * dialogScale) - 20 + 10, AppState.fc - Convert.ToInt32(AssetCache.x.cnj.b() * dialogScale) - 20 + 10, AppState.gt.c, false, false, true, false, false);
                                this.ve(AppState.fd - Convert.ToInt32(AssetCache.x.cnj.a() * dialogScale) - 20 + 10, AppState.fc - Convert.ToInt32(AssetCache.x.cnj.b() * dialogScale) - 20 + 10 + 30, AppState.gt.d, false, false, true, false, false);
                                if (AppState.gt.b != 999)
                                {
                                    // In this layout the button captions sit at fixed heights, fc
                                    // - 100 and fc - 60.
                                    this.ve(AppState.fd - Convert.ToInt32(AssetCache.x.cnj.a() * dialogScale) - 20 + 10, AppState.fc - 20 - 20 - 30 - 30, Resources.DefaultStrings.lb, false, false, true, false, false);
                                    this.ve(AppState.fd - Convert.ToInt32(AssetCache.x.cnj.a() * dialogScale) - 20 + 10, AppState.fc - 20 - 20 - 20, Resources.DefaultStrings.lc, false, false, true, false, false);
                                }
                            }
                            else if (AppState.fd > 2800)
                            {
                                this.ve(AppState.fd - Convert.ToInt32(AssetCache.x.cnj.a() * dialogScale) - 20 + 10 + 20, AppState.fc - Convert.ToInt32(AssetCache.x.cnj.b() * dialogScale) - 20 + 10 + 20, AppState.gt.c, false, false, true, false, false);
                                // The larger layouts space the lines by the height of the "W"
                                // glyph instead of a fixed 30 pixels.
                                this.ve(AppState.fd - Convert.ToInt32(AssetCache.x.cnj.a() * dialogScale) - 20 + 10 + 20, AppState.fc - Convert.ToInt32(AssetCache.x.cnj.b() * dialogScale) - 20 + 10 + LaunchFlags.u[StringUtil.s("W")].Height + 20, AppState.gt.d, false, false, true, false, false);
                                if (AppState.gt.b != 999)
                                {
                                    this.ve(AppState.fd - Convert.ToInt32(AssetCache.x.cnj.a() * dialogScale) - 20 + 10 + 20, AppState.fc - 20 - 20 - LaunchFlags.u[StringUtil.s("W")].Height - LaunchFlags.u[StringUtil.s("W")].Height - 20, Resources.DefaultStrings.lb, false, false, true, false, false);
                                    this.ve(AppState.fd - Convert.ToInt32(AssetCache.x.cnj.a() * dialogScale) - 20 + 10 + 20, AppState.fc - 20 - 20 - LaunchFlags.u[StringUtil.s("W")].Height - 20, Resources.DefaultStrings.lc, false, false, true, false, false);
                                }
                            }
                            else if (AppState.fd > 1800)
                            {
                                this.ve(AppState.fd - Convert.ToInt32(AssetCache.x.cnj.a() * dialogScale) - 20 + 8 + 20, AppState.fc - Convert.ToInt32(AssetCache.x.cnj.b() * dialogScale) - 20 + 10 + 20, AppState.gt.c, false, false, true, false, false);
                                this.ve(AppState.fd - Convert.ToInt32(AssetCache.x.cnj.a() * dialogScale) - 20 + 8 + 20, AppState.fc - Convert.ToInt32(AssetCache.x.cnj.b() * dialogScale) - 20 + 10 + LaunchFlags.u[StringUtil.s("W")].Height + 20, AppState.gt.d, false, false, true, false, false);
                                if (AppState.gt.b != 999)
                                {
                                    this.ve(AppState.fd - Convert.ToInt32(AssetCache.x.cnj.a() * dialogScale) - 20 + 0 + 20, AppState.fc - 20 - 20 - LaunchFlags.u[StringUtil.s("W")].Height - LaunchFlags.u[StringUtil.s("W")].Height - 20, Resources.DefaultStrings.lb, false, false, true, false, false);
                                    this.ve(AppState.fd - Convert.ToInt32(AssetCache.x.cnj.a() * dialogScale) - 20 + 0 + 20, AppState.fc - 20 - 20 - LaunchFlags.u[StringUtil.s("W")].Height - 20, Resources.DefaultStrings.lc, false, false, true, false, false);
                                }
                            }
                            else
                            {
                                // The smallest layout uses the glyph height for spacing, without
                                // the extra 20-pixel margins.
                                this.ve(AppState.fd - Convert.ToInt32(AssetCache.x.cnj.a() * dialogScale) - 20 + 10, AppState.fc - Convert.ToInt32(AssetCache.x.cnj.b() * dialogScale) - 20 + 10, AppState.gt.c, false, false, true, false, false);
                                this.ve(AppState.fd - Convert.ToInt32(AssetCache.x.cnj.a() * dialogScale) - 20 + 10, AppState.fc - Convert.ToInt32(AssetCache.x.cnj.b() * dialogScale) - 20 + 10 + LaunchFlags.u[StringUtil.s("W")].Height, AppState.gt.d, false, false, true, false, false);
                                if (AppState.gt.b != 999)
                                {
                                    this.ve(AppState.fd - Convert.ToInt32(AssetCache.x.cnj.a() * dialogScale) - 20 + 10, AppState.fc - 20 - 20 - LaunchFlags.u[StringUtil.s("W")].Height - LaunchFlags.u[StringUtil.s("W")].Height, Resources.DefaultStrings.lb, false, false, true, false, false);
                                    this.ve(AppState.fd - Convert.ToInt32(AssetCache.x.cnj.a() * dialogScale) - 20 + 10, AppState.fc - 20 - 20 - LaunchFlags.u[StringUtil.s("W")].Height, Resources.DefaultStrings.lc, false, false, true, false, false);
                                }
                            }
                        }
                    }
                    // tf runs on every pass that gets this far, before the a() check.
                    this.tf(false, false, false, false);
                    if (!AppState.a())
                    {
                        // When a() reports false, the pass ends before frame pacing, so bf is not
                        // cleared.
                        break;
                    }
                    // In focus-sensitive mode, the display is reinitialised after a device loss
                    // once the device can be reset.
                    if (AppState.te != 400 && AppState.te != 30)
                    {
                        // When any of q, cax, h() or jd is set and a second renderer a exists, kk
                        // runs on every such pass.
                        if (!BoolParser.q & !Options.cax & !BoolParser.h() & !AppState.jd)
                        {
                            if (AppState.je & !AppState.jc)
                            {
                                // With je set outside windowed mode, a lost device that cannot be
                                // reset ends the pass. A reset, or a device that is not lost,
                                // leads to kk and clears je.
                                if (CommandHub.CommandSender.bp())
                                {
                                    if (CommandHub.CommandSender.bn())
                                    {
                                        CommandHub.CommandSender.bg();
                                        this.kk(false, false);
                                        AppState.je = false;
                                    }
                                    else
                                    {
                                        break;
                                    }
                                }
                                else
                                {
                                    this.kk(false, false);
                                    AppState.je = false;
                                }
                            }
                        }
                        else if (CommandHub.a != null)
                        {
                            this.kk(false, false);
                        }
                    }
                    if (AppState.te != 30)
                    {
                        // ld("") runs on every pass outside view 30, before the badge logic.
                        this.ld("");
                        // currentEntry starts as the main selection and is replaced only in the
                        // side-list case.
                        GameList.GameEntry currentEntry = GameList.i[AppState.oq];
                        // During a side list, the badge follows the side list entry b instead of
                        // the main selection.
                        if (LaunchFlags.p.n != null && AppState.sm & AppState.su & StringUtil.bl(LaunchFlags.p.n) >= LaunchFlags.p.b)
                        {
                            currentEntry = LaunchFlags.p.n[LaunchFlags.p.b];
                        }
                        bool canShowBadge = true;
                        // A live bbs thread suspends the badge logic for this pass, leaving its
                        // alpha and state as they are.
                        if (bbs != null && bbs.IsAlive)
                        {
                            canShowBadge = false;
                        }
                        if (canShowBadge)
                        {
                            // The badge shows only when bdj names the current entry and is longer
                            // than 2 characters. It fades in by 4 per pass up to 216 and fades out
                            // by 4 once ak passes 10.
                            if (AssetCache.ai != null & ((StringCompare.a(bdj, currentEntry.p, false) == 0 | StringCompare.a(bdj, currentEntry.z, false) == 0 & currentEntry.w == 90005 | StringCompare.a(bdj, currentEntry.z, false) == 0 & currentEntry.w == 90001 | StringCompare.a(bdj, currentEntry.s, false) == 0 & currentEntry.w == 90002) & StringUtil.ai(bdj) > 2))
                            {
                                if (StringCompare.a(StringUtil.aq(bdj, 1, 2), "-|", false) != 0 & AppState.fr & currentEntry.w > 0 & currentEntry.w < 100000 & LaunchFlags.w == 1d)
                                {
                                    // The badge is drawn once aj is above 3. With fd = 1920, ea
                                    // gives a margin of 1920 × 0.0157 ≈ 30 pixels. Without ea the
                                    // margin is 12.
                                    if (AssetCache.aj > 3)
                                    {
                                        if (LaunchFlags.d)
                                        {
                                            AssetCache.ai.q(new Rectangle(Convert.ToInt32(AppState.fd / 2d - AssetCache.ai.cnj.a() / 2d), AppState.fc - 12 - AssetCache.ai.cnj.b(), AssetCache.ai.cnj.a(), AssetCache.ai.cnj.b()), (byte)AssetCache.aj);
                                        }
                                        else if (!PathConstants.h)
                                        {
                                            if (AppState.ea)
                                            {
                                                AssetCache.ai.q(new Rectangle(Convert.ToInt32(AppState.fd * 0.0157), Convert.ToInt32(AppState.fc - AppState.fd * 0.0157) - AssetCache.ai.cnj.b(), AssetCache.ai.cnj.a(), AssetCache.ai.cnj.b()), (byte)AssetCache.aj);
                                            }
                                            else
                                            {
                                                AssetCache.ai.q(new Rectangle(12, AppState.fc - 12 - AssetCache.ai.cnj.b(), AssetCache.ai.cnj.a(), AssetCache.ai.cnj.b()), (byte)AssetCache.aj);
                                            }
                                        }
                                        else
                                        {
                                            AssetCache.ai.q(new Rectangle(PathConstants.bzw.ai.X, PathConstants.bzw.ai.Y, PathConstants.bzw.ai.Width, PathConstants.bzw.ai.Height), (byte)AssetCache.aj);
                                        }
                                    }
                                    // After a reset, ak is 11, so a matching entry keeps aj at 0
                                    // until ak is brought to 10 or below.
                                    if (AssetCache.ak > 10)
                                    {
                                        if (AssetCache.aj > 3)
                                        {
                                            AssetCache.aj = AssetCache.aj - 4;
                                        }
                                    }
                                    else if (AssetCache.aj < 216)
                                    {
                                        AssetCache.aj = AssetCache.aj + 4;
                                    }
                                }
                                else
                                {
                                    // A mismatch resets the badge state so that a new entry starts
                                    // from alpha 0.
                                    AssetCache.ak = 11;
                                    AssetCache.aj = 0;
                                    bdj = "";
                                    bdk = "";
                                }
                            }
                            else
                            {
                                // With no match, the image ai is released and bdk is emptied as
                                // well.
                                AssetCache.ak = 11;
                                AssetCache.aj = 0;
                                bdj = "";
                                if (AssetCache.ai != null)
                                {
                                    AssetCache.a(ref AssetCache.ai);
                                    bdk = "";
                                }
                            }
                        }
                    }
                    if (WindowState != FormWindowState.Minimized)
                    {
                        // On view 30 with tn and rl set, this 5 ms wait stands in for the frame
                        // pacing below.
                        if (AppState.te == 30 & AppState.tn & AppState.rl)
                        {
                            this.vq(5);
                        }
                        // lx(false) runs on every pass while the window is not minimised.
                        this.lx(false);
                        // kv runs while rl is clear or ArtworkSlots.w is below 4, provided go is
                        // clear.
                        if (!AppState.rl || ArtworkSlots.w < 4)
                        {
                            if (!AppState.go)
                            {
                                this.kv(false, false, false);
                            }
                        }
                        AppState.kj = true;
                        if (AppState.kj && !AppState.rl)
                        {
                            // Frame pacing. The wait aims at one frame period of 1000 / cg
                            // milliseconds, taken from the start time held in azx. A zero or
                            // negative elapsed time is replaced by a full period, so a reset clock
                            // cannot produce a negative wait.
                            int elapsed = this.cm() - azx;
                            if (elapsed < 1000d / AppState.cg)
                            {
                                double divisor = 1d;
                                // For example, with cg = 60 and a clock that went back, elapsed
                                // becomes 17. waitTime = 16.67 - 17 - 1 is then negative, so no
                                // wait happens.
                                if (elapsed <= 0)
                                {
                                    elapsed = Convert.ToInt32(1000d / AppState.cg);
                                }
                                // The wait is the remaining part of the period minus 1
                                // millisecond. For example, with cg = 60 and elapsed = 10,
                                // waitTime = 16.67 - 10 - 1 = 5.67. Waits below 1
                                // millisecond are skipped.
                                double waitTime = 1000d / AppState.cg - elapsed;
                                waitTime = waitTime - 1d;
                                if (Convert.ToInt32(waitTime / divisor) >= 1)
                                {
                                    this.vq(Convert.ToInt32(waitTime / divisor));
                                }
                            }
                        }
                    }
                    // gq is set only on a pass that reaches this point.
                    AppState.gq = true;
                    if (AppState.mq)
                    {
                        // The log line marks that the test pass started by mq has completed. mq is
                        // cleared so later passes run normally.
                        FileHelper.h("Testing Main Loop Once: Main Loop ran successfully");
                        AppState.mq = false;
                    }
                    // kx and ky are cleared at the end of each complete pass.
                    AppState.kx = false;
                    AppState.ky = false;
                    // The input action is cleared after every successful pass, so each key is
                    // handled once.
                    InputState2.bf = "";
                    if (!AppState.rl)
                    {
                        // While rl is set the failure count is kept, so failures during playback
                        // passes add up across successful ones.
                        AppState.ms = 0;
                    }
                    // A complete pass leaves the loop here.
                    break;
                }
                catch (Exception ex)
                {
                    // When mq is set, this pass is a startup test run or a reinitialisation. Any
                    // exception then logs, opens the log viewer, releases the renderer and closes
                    // the form instead of retrying.
                    if (AppState.mq)
                    {
                        // The separator is logged only when cz is clear.
                        if (!AppState.cz)
                        {
                            FileHelper.h("--**--");
                        }
                        FileHelper.h("ERRORS DETECTED: EXITING");
                        FileHelper.h(ex.Message);
                        FileHelper.h(ex.StackTrace);
                        // A stack trace from either Direct3D wrapper gets the extra wp handling
                        // before exit. The match is case-insensitive because both sides go through
                        // aj.
                        if (StringUtil.af(StringUtil.aj(ex.StackTrace), StringUtil.aj("SlimDX")) > 0 || StringUtil.af(StringUtil.aj(ex.StackTrace), StringUtil.aj("sharpdx")) > 0)
                        {
                            this.wp();
                        }
                        // showlog.exe in the car folder is started through BoolParser.a with 3 and
                        // false, before the renderer is released.
                        BoolParser.a("\"" + AppState.car + "\\showlog.exe\"", 3, false);
                        this.ed();
                        try
                        {
                            CommandHub.CommandSender.bf();
                        }
                        catch (Exception)
                        {
                        }
                        this.ed();
                        // nb(true) and lv = true come before the final message pumps, the 100 ms
                        // wait and Close.
                        this.nb(true);
                        AppState.lv = true;
                        this.ed();
                        this.ed();
                        this.vq(100);
                        Close();
                    }
                    else
                    {
                        // Out-of-range emulator or view indexes are pulled back before the next
                        // pass, so the same index fault does not repeat every frame.
                        if (EmulatorRegistry.bl < 0 || EmulatorRegistry.bl > StringUtil.bl(EmulatorRegistry.bf))
                        {
                            // An emulator index outside bf is reset to 0, and a view outside
                            // GameList.t switches to view 8 through iq.
                            EmulatorRegistry.bl = 0;
                        }
                        if (AppState.te < 0 | AppState.te > StringUtil.bl(GameList.t))
                        {
                            this.iq(8, false, false, false);
                        }
                        // ms counts consecutive failed passes. The success path resets it to 0
                        // whenever rl is clear. Only the first exception of a run is kept in el.
                        AppState.ms = AppState.ms + 1;
                        if (AppState.ms == 1)
                        {
                            AppState.el = ex;
                        }
                        // Recovery is tried by count. At 21 the display is reinitialised and the
                        // count drops back to 15. At 40 a full reinitialisation runs with mq set,
                        // so any later failure takes the exit path above.
                        if (AppState.ms == 40)
                        {
                            FileHelper.h("16 Consecutive Exceptions Occured: Trying reinitialisation");
                            AppState.mq = true;
                            // The five pumps, with a 200 ms wait and four 100 ms waits, add up to
                            // 600 ms before c runs.
                            this.vq(200);
                            this.ed();
                            this.vq(100);
                            this.ed();
                            this.vq(100);
                            this.ed();
                            this.vq(100);
                            this.ed();
                            this.vq(100);
                            this.ed();
                            // c runs with mq set, so a failure on the next pass takes the exit
                            // path. break ends this pass without reaching the handling for 21.
                            this.c(true, "", false);
                            break;
                        }
                        // The first attempt runs only when the remote session state from j()
                        // differs from the stored flag q. The second attempt runs once, guarded by
                        // cw, and waits longer. If both attempts are skipped or fail, the pass
                        // logs, sets ax and hands the exception to cp.
                        if (AppState.ms == 21)
                        {
                            // q is not updated here, so while j() and q differ, this first attempt
                            // repeats each time the count climbs back to 21.
                            if (BoolParser.j() != BoolParser.q)
                            {
                                FileHelper.h(ex.Message);
                                FileHelper.h(ex.StackTrace);
                                FileHelper.h("21 Consecutive Exceptions Occured");
                                if (BoolParser.j())
                                {
                                    FileHelper.h("Remote Desktop Session Started");
                                }
                                else
                                {
                                    FileHelper.h("Remote Desktop Session Ended");
                                }
                                FileHelper.h(ex.Message);
                                FileHelper.h(ex.StackTrace);
                                FileHelper.h("Trying reinitialising the display after sleeping for 1 second");
                                FileHelper.h("Exception count will be dropped to 15");
                                // Dropping the count to 15 rather than 0 means six more
                                // consecutive failures bring the count back to 21.
                                AppState.ms = 15;
                                bool displayFailed = false;
                                this.vq(1000);
                                try
                                {
                                    // jt is the display reinitialisation for both attempts. Its
                                    // own failure is logged and leads to the next attempt or to
                                    // the exit.
                                    this.jt(false, false, false, false);
                                }
                                catch (Exception displayException)
                                {
                                    FileHelper.h("Exception initializing display");
                                    FileHelper.h(displayException.Message);
                                    FileHelper.h(displayException.StackTrace);
                                    displayFailed = true;
                                }
                                // A successful reinitialisation leaves this pass without reporting
                                // the error. The next call runs a fresh pass.
                                if (!displayFailed)
                                {
                                    break;
                                }
                            }
                            if (!AppState.cw && !AppState.mq)
                            {
                                // cw is set before the attempt, so this 4-second attempt happens
                                // once for this run.
                                AppState.cw = true;
                                FileHelper.h("21 Consecutive Exceptions Occured");
                                FileHelper.h(ex.Message);
                                FileHelper.h(ex.StackTrace);
                                FileHelper.h("Trying reinitialising the display after sleeping for 4 seconds");
                                FileHelper.h("Exception count will be dropped to 15");
                                AppState.ms = 15;
                                bool displayFailed = false;
                                this.vq(4000);
                                try
                                {
                                    this.jt(false, false, false, false);
                                }
                                catch (Exception displayException)
                                {
                                    FileHelper.h("Exception initializing display");
                                    FileHelper.h(displayException.Message);
                                    FileHelper.h(displayException.StackTrace);
                                    displayFailed = true;
                                }
                                if (!displayFailed)
                                {
                                    break;
                                }
                            }
                            FileHelper.h("--**--");
                            FileHelper.h("21 Consecutive Exceptions Occured: Exiting");
                            AppState.ax = true;
                            DatabaseQuery.a();
                            // If the program keeps running after cp, the count carries on past 21,
                            // so further failures reach the reinitialisation at 40.
                            this.cp(ex);
                        }
                    }
                    // Every handled failure ends the pass here. bf is not cleared, so the same
                    // input action is seen again on the next pass.
                    break;
                }
            }
        }
    }
}

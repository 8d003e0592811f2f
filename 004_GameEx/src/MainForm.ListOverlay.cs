/*
 * Lays out a vertical list of captions taken from GameList.i and, when the SharpDX Direct3D9
 * device can render, draws it, then prints a position counter below it. It draws either as a plain
 * list or, in certain modes, as a wheel centred on the selection. Inputs and results all pass
 * through shared static state: AppState, LaunchFlags, ControlSettings and PathConstants supply
 * screen size, fonts and mode flags, and the method writes back row geometry (atp, atr,
 * AppState.ry, AppState.ao), the row count AppState.od and a clamped AppState.oq. A pass first
 * settles which overlay modes apply, then places the first row, then walks rows down to the bottom
 * margin, and finally formats the counter. List-wide markers are always read from GameList.i[0].
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Microsoft.VisualBasic.CompilerServices;

public partial class MainForm : Form
{
    /// <summary>
    /// Lays out and draws the list overlay, then prints the position counter. The whole body runs
    /// under the AppState.k lock. It returns true only from the list branch, when the device could
    /// render and presentFrame was set; every other path returns false. With layoutOnly set,
    /// several early exits are skipped so the row geometry in atp, atr, AppState.ry and AppState.ao
    /// is still computed without drawing.
    /// </summary>
    /// <summary>DrawOverlay from the first shown row AppState.np with AppState.oq selected, as every list caller passes them.</summary>
    private bool DrawOverlay(bool layoutOnly, bool presentFrame) => DrawOverlay(AppState.np, AppState.oq, layoutOnly, presentFrame);

    /// <summary>
    /// firstIndex only seeds the running row index, so the first row drawn can sit one or two
    /// entries above it. selectedIndex is only compared with that index, to pick the highlighted
    /// row and to decide whose fade value ab is reset.
    /// </summary>
    private bool DrawOverlay(int firstIndex, int selectedIndex, bool layoutOnly, bool presentFrame)
    {
        // Extra pixels added to every caption's X. It gains 4 when fd > 1700, 30 on screens over
        // 2800 without ea, and 9 more when fd > 2800 without a custom layout. For example, fd =
        // 3840 with ea off gives 4 + 30 + 9 = 43.
        int textOffset = 0;
        // iconRect is rebuilt from the current row for each icon. listRect only feeds the left
        // edge and width of AppState.ry.
        Rectangle iconRect = default;
        Rectangle listRect = default;
        // Blank upper slots in the wheel layout. They are inserted when too few entries precede
        // the selection to fill the rows above the centre.
        int skipRows = 0;
        // itemCount is read from AppState.oo before the lock is taken. It is used for the
        // empty-list exit, the wheel clamps and the counter total.
        int itemCount = AppState.oo;
        // Every read and write of the shared state below happens under AppState.k, including the
        // early returns, which release the lock as they leave the block.
        lock (AppState.k)
        {
            // Once set in the ea layout, reachedBottom stays set for the rest of the row loop, so
            // the normal fit branch is never chosen again this pass.
            bool reachedBottom = false;
            // With LaunchFlags.d set, gj is cleared here, and both highlight conditions in the row
            // loop need gj.
            if (LaunchFlags.d)
            {
                AppState.gj = false;
            }

            // In LaunchFlags.d mode this keeps atp.Y from before the small-screen nudges. It is
            // restored later so that AppState.ry.Y matches it.
            int savedTop = 0;
            if (LaunchFlags.d == false)
                AppState.ns = false;

            // fadeLevel is a snapshot of LaunchFlags.w. It becomes atx and aty in page mode,
            // scales the wheel alpha, picks the device clear path and slides the counter's X.
            double fadeLevel = LaunchFlags.w;
            // These two early exits come before any geometry is touched, so atp, atr and
            // AppState.ry keep the values from the previous call.
            if (AppState.te == 30 & AppState.tn)
            {
                return false;
            }

            if (AppState.te == 1170 & AppState.tn)
            {
                return false;
            }

            // When item 1 has both e and d comparing to "" with result 0, the list counts as empty
            // and nothing is laid out.
            if (StringCompare.a(GameList.i[1].e, "", false) == 0 & StringCompare.a(GameList.i[1].d, "", false) == 0)
                return false;
            // al rises by 12 per call and is capped at 255. From 0 it needs 22 calls: 21 × 12 =
            // 252, and the 22nd step to 264 is clamped. It serves as the caption alpha when atx is
            // 1 and as the alpha of the row background sprite.
            if (AppState.al < 255)
            {
                AppState.al = AppState.al + 12;
                if (AppState.al > 255)
                    AppState.al = 255;
            }

            // drawItems is cleared when the device cannot render, or once nm or CommandHub.j.a
            // takes over the list. The row loop then keeps laying rows out without drawing them.
            bool drawItems = true;
            // With a custom layout, positions come from PathConstants.bzw. Its member y is the
            // list box, ad.Y is compared with y.Y to decide whether AppState.ai is added, and ae
            // places the counter.
            bool customLayout = PathConstants.h;
            // si and sj start from last call's sh and sk. LaunchFlags.d forces sh and si off and
            // sj and sk on, so that mode always goes down the sj path.
            AppState.si = AppState.sh;
            AppState.sj = AppState.sk;
            if (LaunchFlags.d)
            {
                AppState.sh = false;
                AppState.si = false;
                AppState.sj = true;
                AppState.sk = true;
            }

            // Page mode (sm) is only reconsidered when te is 8 or in 3200..3500, or sn is set, or
            // the list is PROCESSEDLIST. tn, sh and dz must also all be set and LaunchFlags.d off.
            // Any other case clears sm.
            if ((AppState.te == 8 || AppState.te >= 3200 & AppState.te <= 3500 || AppState.sn || StringCompare.a(GameList.i[0].z, "PROCESSEDLIST", false) == 0) && AppState.tn && AppState.sh && AppState.dz && LaunchFlags.d == false)
            {
                // For the listed te codes, sm is cleared unless the list is PROCESSEDLIST, in
                // which case its previous value stands. Every other code, including 8 and
                // 3200..3500, turns sm on and si off.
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
                    case 114:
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
                    case 2223:
                    case 2225:
                    case 2227:
                    {
                        if (StringCompare.a(GameList.i[0].z, "PROCESSEDLIST", false) != 0)
                        {
                            AppState.sm = false;
                        }

                        break;
                    }

                    default:
                    {
                        AppState.sm = true;
                        AppState.si = false;
                        break;
                    }
                }

                // Page mode together with su clears ly and sets qj. Both flags are read again in
                // the row loop's background test.
                if (AppState.sm & AppState.su)
                {
                    AppState.ly = false;
                    AppState.qj = true;
                }

                if (AppState.sm)
                {
                    AppState.si = false;
                }
            }
            else
            {
                AppState.sm = false;
            }

            // Without page mode, ah is reset to 0. With it, si is forced off and by on, so the nm
            // path is never taken while sm holds.
            if (!AppState.sm)
            {
                AppState.ah = 0;
            }
            else
            {
                AppState.si = false;
                AppState.by = true;
            }

            // si survives only when none of these apply. The listed te codes, or te in 3200..3500,
            // while tn holds turn si off and by on. by without tn also clears it. So does an
            // item-1 d that, after StringUtil.@as with " " and "", compares to "" with result 0.
            if (AppState.si)
            {
                switch (AppState.te)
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
                    case 114:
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
                    {
                        if (AppState.tn)
                        {
                            AppState.si = false;
                            AppState.by = true;
                        }

                        break;
                    }

                    default:
                    {
                        if (AppState.te >= 3200 & AppState.te <= 3500 && AppState.tn)
                        {
                            AppState.si = false;
                            AppState.by = true;
                        }

                        break;
                    }
                }

                if (AppState.by & AppState.tn == false)
                {
                    AppState.si = false;
                }

                if (AppState.tn & StringCompare.a(StringUtil.@as(GameList.i[1].d, " ", ""), "", false) == 0)
                {
                    AppState.si = false;
                    AppState.by = true;
                }
            }

            // bdu is cleared on every tn pass. The next pass without tn and with sl off then sets
            // CommandHub.j.aa once and marks bdu, so that branch fires once per tn cycle.
            if (AppState.tn)
                bdu = false;
            // sj is cleared for the listed te codes or 3200..3500, unless LaunchFlags.d is set. An
            // empty item-1 d also clears it, as does having neither LaunchFlags.d nor
            // LaunchFlags.ab. When tn is off, the previous sl decides the outcome.
            if (AppState.sj)
            {
                if (LaunchFlags.d == false)
                {
                    switch (AppState.te)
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
                        case 114:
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
                        {
                            AppState.sj = false;
                            break;
                        }

                        default:
                        {
                            if (AppState.te >= 3200 & AppState.te <= 3500)
                            {
                                AppState.sj = false;
                            }

                            break;
                        }
                    }
                }

                if (StringCompare.a(StringUtil.@as(GameList.i[1].d, " ", ""), "", false) == 0)
                {
                    AppState.sj = false;
                }

                if (LaunchFlags.d == false && LaunchFlags.ab == false)
                {
                    AppState.sj = false;
                }

                if (AppState.tn == false)
                {
                    if (AppState.sl == false)
                    {
                        AppState.sj = false;
                        if (!bdu)
                        {
                            CommandHub.j.aa = true;
                            bdu = true;
                        }
                    }
                    else
                    {
                        AppState.sj = true;
                    }
                }
            }

            // sl records this call's sj result for the next call. When sj is off outside
            // LaunchFlags.d, CommandHub.j.aa is set on every call, not only once.
            if (AppState.sj == false)
            {
                AppState.sl = false;
                if (LaunchFlags.d == false)
                    CommandHub.j.aa = true;
            }
            else
            {
                AppState.sl = true;
            }

            if (AppState.sm)
                AppState.si = false;
            // forceHighlight lets the highlight tests pass even when te is not 8 or hx is nonzero.
            bool forceHighlight = AppState.ke;
            if (AppState.nf == 10)
            {
                return false;
            }

            if (AppState.fd > 1700)
                textOffset = textOffset + 4;
            // atx scales horizontal placement and aty divides row heights when gw is 1. Both are 1
            // except in page mode, where they follow fadeLevel, unless fj holds with nf 16.
            if (AppState.fj & AppState.nf == 16)
            {
                atx = 1d;
                aty = 1d;
            }
            else if (AppState.sm)
            {
                atx = fadeLevel;
                aty = fadeLevel;
            }
            else
            {
                atx = 1d;
                aty = 1d;
            }

            // A near-zero atx, a low fadeLevel with fj, or rl stops a drawing call here. A
            // layoutOnly call carries on to compute geometry.
            if (atx < 0.01 || fadeLevel < 0.151 & AppState.fj || AppState.rl)
            {
                if (!layoutOnly)
                {
                    return false;
                }
            }

            // ao, ap and hr.Width are reset before the remaining early exits, so callers never see
            // values left over from a previous list after a false return.
            AppState.ao = 0;
            AppState.ap.X = 0;
            AppState.ap.Y = 0;
            AppState.ap.Width = 0;
            AppState.ap.Height = 0;
            AppState.hr.Width = 0;
            // These te and ti checks are the exits that layoutOnly bypasses. A layout-only call
            // still reaches the geometry below even in those modes.
            if (AppState.te == 30 && AppState.tn && !layoutOnly)
            {
                return false;
            }

            if (AppState.te == 50 || AppState.ti == 50)
            {
                if (AppState.tn && !layoutOnly)
                {
                    return false;
                }
            }

            if (AppState.ti == 50 && !layoutOnly)
            {
                return false;
            }

            // GameList.z receives the horizontal scale for this pass.
            GameList.z = atx;
            // bottomMargin and bottomAdjust reserve space below the last row in the fit test. With
            // mp off they are 24 and 0. With mp on they are 14 and 13, or 3 and 15 when fc is 264.
            // The branch further down may overwrite them again.
            int bottomMargin, bottomAdjust;
            if (AppState.mp == false)
            {
                bottomMargin = 24;
                bottomAdjust = 0;
            }
            else
            {
                bottomMargin = 14;
                bottomAdjust = 13;
                if (AppState.fc == 264)
                {
                    bottomAdjust = 15;
                    bottomMargin = 3;
                }
            }

            // This finds the first row's top without mp. It starts at 160, adds 26 when fc + gm is
            // 720..800 with fd ≥ 1200, adds 60 above 800 and 18 more above 1000, then subtracts 15
            // with dz. For example, fc = 1080 with gm = 0 gives 160 + 60 + 18 = 238, or 223 with
            // dz.
            if (AppState.mp == false)
            {
                atp.Y = 160;
                if (LaunchFlags.d)
                {
                    atp.Y = 85;
                    if (AppState.fc < 289)
                    {
                        atp.Y = 63;
                    }

                    if (AppState.fd < 580)
                    {
                        atp.Y = 55;
                    }
                }

                if (AppState.fc + AppState.gm > 719 & AppState.fc + AppState.gm < 801 & AppState.fd > 1199)
                {
                    atp.Y += 26;
                }

                if (AppState.fc + AppState.gm > 800)
                {
                    atp.Y += 60;
                }

                if (AppState.fc + AppState.gm > 1000)
                {
                    atp.Y += 18;
                }

                if (AppState.dz)
                {
                    atp.Y -= 15;
                }

                // LaunchFlags.d replaces the top with 23 scaled to the screen width plus two font
                // heights. Conversions.ToInteger rounds to nearest with halves to even. For
                // example, fd = 1280 gives 23 / 1.5 = 15.33, which rounds to 15, before the font
                // height is added.
                if (LaunchFlags.d)
                {
                    atp.Y = 23;
                    atp.Y = Conversions.ToInteger(atp.Y / (1920d / AppState.fd));
                    atp.Y += LaunchFlags.v[StringUtil.s("W")].Height * 2;
                    savedTop = atp.Y;
                    if (AppState.fc < 700)
                    {
                        atp.Y += 6;
                    }

                    if (AppState.fc < 400)
                    {
                        atp.Y += 3;
                    }

                    // In LaunchFlags.d mode the list rectangle keeps equal margins above and
                    // below: its height is fc minus twice its top.
                    AppState.ry.Y = atp.Y;
                    AppState.ry.Height = AppState.fc - AppState.ry.Y * 2;
                    if (AppState.sl & LaunchFlags.d)
                    {
                        AppState.ry.Width = AppState.fd;
                    }
                }
            }
            else
            {
                // With mp on, the top starts at 56. It adds 7 with ControlSettings.v, and 48 plus
                // 2 × ControlSettings.l with nb, then subtracts 10 with dz.
                atp.Y = 56;
                if (ControlSettings.v)
                {
                    atp.Y += 7;
                }

                if (AppState.nb)
                {
                    atp.Y += 48;
                }

                if (AppState.nb)
                {
                    atp.Y += ControlSettings.l * 2;
                }

                if (AppState.dz)
                {
                    atp.Y -= 10;
                }
            }

            if (customLayout)
            {
                atp.Y = PathConstants.bzw.y.Y;
            }

            // AppState.ai is added unless a custom layout has ad.Y below y.Y. The same rule later
            // subtracts ai from atr and adds it to ry.
            if (!(customLayout & PathConstants.bzw.ad.Y > PathConstants.bzw.y.Y))
            {
                atp.Y += AppState.ai;
            }

            // ao tracks the same running Y as atp.Y and drives the bottom-fit tests. The two can
            // differ because atp.Y steps are divided by aty when gw is 1, while ao steps are not.
            AppState.ao = atp.Y;
            // scale places the current row and rowScale grows 1.5% per drawn caption, so rows
            // widen progressively during a fade. For example, atx = 0.5 reaches 0.5 × 1.015^10 ≈
            // 0.58 after ten rows.
            double scale = atx;
            double rowScale = atx;
            if (customLayout == false)
            {
                // The left edge slides in from the right as scale grows. With fd = 1920 and pm =
                // 0, scale 1 gives X = 1920 − 1664 = 256 and scale 0.5 gives 1088. Width is what
                // remains to 35 px from the right edge, so 1629 at scale 1.
                atp.X = Conversions.ToInteger(AppState.fd - Math.Abs(256 + AppState.pm - AppState.fd) * scale);
                if (LaunchFlags.d)
                {
                    atp.X = Conversions.ToInteger(AppState.fd - Math.Abs(44 - AppState.fd) * scale);
                }

                if (AppState.fd > 2800 || AppState.fc > 2800)
                {
                    atp.X += 30;
                }

                atp.Width = Conversions.ToInteger((AppState.fd - (atp.X + 35)) * atx);
                if (AppState.fd > 2800 || AppState.fc > 2800)
                {
                    atp.Width -= 30;
                    if (AppState.ea == false)
                        textOffset = textOffset + 30;
                }

                if (AppState.ea)
                {
                    // In the ea layout the edges are fractions of the screen width. With fd = 1920
                    // and pn = 0, X = 114.048, which rounds to 114, and Width = 1920 − 114 −
                    // 57.024, which rounds to 1749.
                    atp.X = Conversions.ToInteger((AppState.pn * 0.95d + AppState.fd * 0.0594d) * scale);
                    atp.Width = Conversions.ToInteger(AppState.fd - atp.X - AppState.fd * 0.0297d * scale);
                }
            }
            else
            {
                atp.X = Conversions.ToInteger(PathConstants.bzw.y.X + (PathConstants.bzw.y.Width - PathConstants.bzw.y.Width * scale));
                atp.Width = PathConstants.bzw.y.Width - (atp.X - PathConstants.bzw.y.X);
            }

            // A list with no width draws nothing, but layout-only callers still get the vertical
            // geometry.
            if (atp.Width < 1 & !layoutOnly)
            {
                return false;
            }

            // On screens taller than 288 and wider than 580, the row height follows the settings.
            // For example, l = 2 and q = 1.5 give 33. The margin is reset to 24, and dz reserves
            // three more rows of that height plus 3: 36 × 3 = 108, for a margin of 132.
            if ((!AppState.mp || AppState.mp && ControlSettings.v) && AppState.fc > 288 && AppState.fd > 580)
            {
                atp.Height = Conversions.ToInteger((20 + ControlSettings.l) * ControlSettings.q);
                bottomMargin = 24;
                bottomAdjust = 0;
                if (AppState.dz)
                {
                    bottomMargin = bottomMargin + Conversions.ToInteger((20 + ControlSettings.l) * ControlSettings.q + 3.0d) * 3;
                }
            }
            else
            {
                // Small screens use fixed heights of 16, or 15 below 580 wide. Below 300 high the
                // margin is replaced with −22 or −9, which also discards the dz increment made
                // just before.
                if (AppState.dz)
                {
                    bottomMargin = bottomMargin + 51;
                }

                atp.Height = 16;
                if (AppState.fd < 580)
                {
                    atp.Height = 15;
                }

                if (AppState.fc < 300)
                {
                    if (AppState.fc < 288)
                    {
                        bottomMargin = -22;
                    }
                    else
                    {
                        bottomMargin = -9;
                    }
                }
            }

            if (AppState.fc == 1080 & AppState.dz)
            {
                AppState.ao = AppState.ao + 10;
            }

            if (AppState.bd & AppState.dz & !customLayout)
            {
                bottomMargin = bottomMargin - 20;
            }

            // atr keeps the unscaled height. With gw = 1, atp.Height is divided by aty, so rows
            // grow while the fade is partial: 33 / 0.5 = 66.
            atr.Height = atp.Height;
            if (AppState.gw == 1)
            {
                atp.Height = Conversions.ToInteger(atp.Height / aty);
            }

            // grow holds the extra pixels of a highlighted row. Until a highlight is met it is 0,
            // so the step-ups before the loop subtract nothing for it.
            double grow = 0d;
            if (ControlSettings.p == true)
            {
                atp.Height = LaunchFlags.u[StringUtil.s("W")].Height + 2;
                atr.Height = atp.Height;
            }

            // baseRect is a snapshot of the row's X, Width and Height. Each row restores these
            // from it, so highlight growth never accumulates across rows.
            Rectangle baseRect = atp;
            // Larger ib values push the list down: 30 above 1, 45 above 1.5 and 113 above 3.
            // Without dz the margin grows by 34, plus 17 above 1.5. For example, ib = 2 without dz
            // moves Y by 45 and adds 51 to the margin.
            if (AppState.ib > 1d)
            {
                atp.Y += 30;
                if (AppState.ib > 1.5d)
                {
                    atp.Y += 15;
                    if (!AppState.dz)
                    {
                        bottomMargin = bottomMargin + 17;
                    }

                    if (AppState.ib > 3d)
                    {
                        atp.Y += 68;
                    }
                }

                if (!AppState.dz)
                {
                    bottomMargin = bottomMargin + 34;
                }
            }

            // When ControlSettings.s is positive, the list and margin shift by l × 2.15 × q. For
            // example, l = 2 and q = 1.5 give 6.45, which rounds to 6.
            if (!customLayout & ControlSettings.s > 0)
            {
                atp.Y += Conversions.ToInteger(ControlSettings.l * 2.15d * ControlSettings.q);
                bottomMargin = bottomMargin + Conversions.ToInteger(ControlSettings.l * 2.15d * ControlSettings.q);
            }

            // atr sits above the first row, offset by 1.395 or 1.65 row heights. A 33-pixel row
            // with the 1.65 factor gives 54.45, which rounds to 54, so atr.Y = atp.Y − 54.
            if (!customLayout & (ControlSettings.s > 0 & AppState.fd >= 500))
            {
                atr.Y = atp.Y - Conversions.ToInteger(atp.Height * 1.395d);
            }
            else
            {
                atr.Y = atp.Y - Conversions.ToInteger(atp.Height * 1.65d);
            }

            if (!(customLayout & PathConstants.bzw.ad.Y > PathConstants.bzw.y.Y))
            {
                atr.Y -= AppState.ai;
            }

            // For te 2010, or ti 2010 without tn, a drawing call hands over to sl() and returns. A
            // layout-only call skips this hand-over.
            if ((layoutOnly == false) & (AppState.te == 2010 | (AppState.tn == false & AppState.ti == 2010)))
            {
                if (AppState.tn || AppState.ti == 2010)
                {
                    AppState.ns = false;
                    this.sl();
                    return false;
                }
            }

            // Empty lists and mq return here. This is after atp and atr are set, so layout-only
            // callers still get them.
            if (itemCount == 0 || AppState.mq)
            {
                return false;
            }

            // atv and atw take their size from the textures AssetCache.ct and AssetCache.ci. They
            // are the source rectangles for the highlight sprite and the row background.
            atv.X = 0;
            atv.Y = 0;
            atw.X = 0;
            atw.Y = 0;
            // The 14 px taken off here applies to every fit test in the row loop.
            bottomMargin = bottomMargin - 14;
            atv.Width = AssetCache.ct.cnj.a();
            atv.Height = AssetCache.ct.cnj.b();
            // od restarts at 2 and is then moved up and down by the step-ups and the row loop. It
            // ends as the row count that feeds oe.
            AppState.od = 2;
            int index = firstIndex;
            // With bd and dz outside a custom layout, the first row is pinned 9 px below the
            // header rectangle.
            if (AppState.bd & !customLayout & AppState.dz)
            {
                atp.Y = atr.Y + 9;
                AppState.ao = atp.Y;
            }

            atw.Width = AssetCache.ci.cnj.a();
            atw.Height = AssetCache.ci.cnj.b();
            // The ea layout discards the earlier top. It rebuilds atp.Y from 20 or
            // AssetCache.bm.x(), adds avc font height and u font height terms depending on nb and
            // bd, then adds ai.
            if (AppState.ea)
            {
                if (AppState.mp)
                {
                    atp.Y = 20;
                    if (AppState.nb)
                    {
                        atp.Y += Conversions.ToInteger(avc[StringUtil.s("W")].Height * 1.00033d);
                    }
                }
                else
                {
                    atp.Y = Conversions.ToInteger(AssetCache.bm.x() + avc[StringUtil.s("W")].Height * 1.00033d);
                }

                if (AppState.bd == false)
                {
                    atp.Y += Conversions.ToInteger(LaunchFlags.u[StringUtil.s("W")].Height * 2.001d);
                }

                atp.Y += AppState.ai;
            }

            // AppState.ry uses the same slide formula as the rows but with 250 and no scale. With
            // fd = 1920 and pm = 0, X = 250 and Width = 1920 − 285 = 1635. Wide screens shift
            // right by 30 and narrow by 30.
            if (customLayout == false)
            {
                AppState.ry.X = AppState.fd - Math.Abs(250 + AppState.pm - AppState.fd) * 1;
                if (LaunchFlags.d)
                {
                    AppState.ry.X = AppState.fd - Math.Abs(44 - AppState.fd) * 1;
                }

                listRect.X = AppState.fd - Math.Abs(250 + AppState.pm - AppState.fd) * 1;
                if (LaunchFlags.d)
                {
                    listRect.X = AppState.fd - Math.Abs(44 - AppState.fd) * 1;
                }

                if (AppState.fd > 2800 || AppState.fc > 2800)
                {
                    AppState.ry.X = AppState.ry.X + 30;
                    listRect.X = listRect.X + 30;
                }

                AppState.ry.Width = (AppState.fd - (listRect.X + 35)) * 1;
                if (AppState.fd > 2800 || AppState.fc > 2800)
                {
                    AppState.ry.Width = AppState.ry.Width - 30;
                }

                if (AppState.ea)
                {
                    int left = Conversions.ToInteger(AppState.pn * 0.95d + AppState.fd * 0.0594d);
                    AppState.ry.X = left;
                    AppState.ry.Width = Conversions.ToInteger(AppState.fd - left - AppState.fd * 0.0297d);
                }
            }
            else
            {
                AppState.ry.X = PathConstants.bzw.y.X + (PathConstants.bzw.y.Width - PathConstants.bzw.y.Width * 1);
                AppState.ry.Width = PathConstants.bzw.y.Width;
            }

            // The list height runs from the top down to the counter line. For fc = 1080, fonts 20
            // high, q = 1 and Y = 238: 1032, then +4 − 12 = 1024, then −22 and −32 gives 970, and
            // −238 leaves 732.
            AppState.ry.Y = atp.Y;
            AppState.ry.Height = AppState.fc - LaunchFlags.v[StringUtil.s("W")].Height - 28;
            if (AppState.fc == 1050)
            {
                AppState.ry.Height = AppState.ry.Height + 16;
            }

            if (AppState.fc < 300 && AppState.fc < 300)
            {
                if (AppState.fd > 580)
                {
                    AppState.ry.Height = AppState.fc - LaunchFlags.v[StringUtil.s("W")].Height - 14;
                }
                else
                {
                    AppState.ry.Height = AppState.fc - LaunchFlags.v[StringUtil.s("W")].Height - 8;
                }
            }

            AppState.ry.Height = AppState.ry.Height + (Conversions.ToInteger(4.0d * ControlSettings.q) - Conversions.ToInteger(12.0d / ControlSettings.q));
            AppState.ry.Height = AppState.ry.Height - Conversions.ToInteger(LaunchFlags.u[StringUtil.s("W")].Height * 1.12d);
            AppState.ry.Height = AppState.ry.Height - Conversions.ToInteger(LaunchFlags.u[StringUtil.s("W")].Height * 1.61d);
            AppState.ry.Height = AppState.ry.Height - AppState.ry.Y;
            // In a custom layout the height comes from the box, and the top is lowered by ai
            // unless ad.Y lies below y.Y.
            if (customLayout)
            {
                AppState.ry.Height = PathConstants.bzw.y.Height - AppState.ai;
            }

            if ((customLayout & PathConstants.bzw.ad.Y > PathConstants.bzw.y.Y) == false & customLayout)
            {
                AppState.ry.Y = AppState.ry.Y + AppState.ai;
            }

            // Without fv, fw, a custom layout or LaunchFlags.d, an active sl makes the list area a
            // square as wide as it is high, flush with the right screen edge.
            if ((AppState.fv | AppState.fw) == false & PathConstants.h == false && AppState.sl & LaunchFlags.d == false)
            {
                if ((double)AppState.fd / (double)AppState.fc < 1.4d)
                {
                    AppState.ry.Width = AppState.ry.Height * 1;
                }
                else
                {
                    AppState.ry.Width = AppState.ry.Height * 1;
                }

                AppState.ry.X = AppState.fd - AppState.ry.Width;
            }

            if (AppState.sl & LaunchFlags.d)
            {
                if (AppState.sl & LaunchFlags.d)
                {
                    AppState.ry.Width = AppState.fd;
                }

                AppState.ry.Height = AppState.fc - AppState.ry.Y * 2;
            }

            // Once si is off during tn, bx.h() is called and bx dropped, so the call happens once
            // per bx.
            if (AppState.si == false && AppState.bx != null && AppState.tn)
            {
                AppState.bx.h();
                AppState.bx = null;
            }

            // LaunchFlags.d mode ignores the ea and step adjustments. The top goes back to
            // savedTop and the area spans the full width with equal margins.
            if (LaunchFlags.d)
            {
                atp.Y = savedTop;
                AppState.ry.Y = atp.Y;
                if (AppState.sl & LaunchFlags.d)
                {
                    AppState.ry.Width = AppState.fd;
                }

                AppState.ry.Height = AppState.fc - AppState.ry.Y * 2;
            }

            // When BuildPageList(false) returns false, page mode is dropped for the rest of this
            // call. That sends control to the row list.
            bool skipList = false;
            if (AppState.sm)
            {
                if (this.BuildPageList(false) == false)
                {
                    AppState.sm = false;
                }

                // While page mode holds, the page view with su, or a BIGIMAGES list, replaces the
                // row list entirely. Only the counter below still prints.
                if (AppState.sm & (AppState.su || StringCompare.a(GameList.i[0].q, "BIGIMAGES", false) == 0))
                {
                    skipList = true;
                }
            }

            // A "||TEXT||" marker only sets py to 1 and draws no rows. A BIGIMAGES list draws no
            // rows here either. All other lists are drawn below.
            if (!skipList)
            {
                if (StringCompare.a(GameList.i[0].d, "||TEXT||", false) == 0)
                {
                    AppState.py = 1;
                }
                else if (StringCompare.a(GameList.i[0].q, "BIGIMAGES", false) != 0)
                {
                    // Layout-only calls stop here with ns cleared. They return the first-row
                    // geometry and AppState.ry, but no per-row positions.
                    if (layoutOnly)
                    {
                        AppState.ns = false;
                        return false;
                    }

                    // The wheel is used for lists that are not PROCESSEDLIST, with z set and no
                    // page mode. te must be 8, 3200..3500 or 80..89 while tn holds; without tn, ti
                    // must be.
                    bool wheelList = StringCompare.a(GameList.i[0].z, "PROCESSEDLIST", false) != 0 & AppState.z & AppState.sm == false;
                    bool wheelMode = AppState.te == 8 || AppState.te >= 3200 & AppState.te <= 3500 || AppState.te >= 80 & AppState.te <= 89;
                    bool wheelModeBefore = AppState.ti == 8 || AppState.ti >= 3200 & AppState.ti <= 3500 || AppState.ti >= 80 & AppState.ti <= 89;
                    bool wheelActive = (wheelMode & AppState.tn) || (wheelModeBefore & AppState.tn == false);
                    if (wheelList & wheelActive)
                    {
                        // Rows that fit the list height set the wheel size. With ry.Height = 732
                        // and e.Height = 30: 732 / 29 rounds to 25. Half of 25 rounds to 12, as a
                        // half goes to even, so halfRows = 12. The start values are alpha 21,
                        // rowHeight 10 and indentX 90.
                        AppState.od = Conversions.ToInteger(AppState.ry.Height / (ControlSettings.e.Height * 0.9d + 2.0d));
                        int visibleLimit = AppState.od;
                        if (visibleLimit > itemCount)
                        {
                            visibleLimit = itemCount;
                        }

                        visibleLimit = Conversions.ToInteger(visibleLimit / 2.0d);
                        int halfRows = Conversions.ToInteger(AppState.od / 2.0d);
                        int alpha = Conversions.ToInteger(255.0d / halfRows);
                        int rowY = AppState.ry.Y;
                        int rowX = AppState.ry.X;
                        int rowHeight = Conversions.ToInteger(ControlSettings.e.Height * 4 / (double)halfRows);
                        int indentX = Conversions.ToInteger(ControlSettings.e.Height / 4.0d * halfRows);
                        // Comparing bdq with oq records the direction of the last selection move
                        // in bdr. bdq only catches up with oq while LaunchFlags.aa exceeds 0.175.
                        if (bdq < AppState.oq)
                        {
                            bdr = 2;
                            bds = 1d;
                        }

                        if (bdq > AppState.oq)
                        {
                            bdr = 1;
                            bds = 1d;
                        }

                        if (bds >= 0d)
                        {
                            bds -= 0.11d;
                        }

                        if (bds < 0d)
                            bds = 0d;
                        bds = 0d;
                        if (bds == 0.0d)
                        {
                            bdr = 0;
                        }

                        if (LaunchFlags.aa > 0.175d)
                        {
                            bdq = AppState.oq;
                        }

                        // This places the selection on slot halfRows. The first row moves back
                        // while it can. At row 1, oq may move forward under tn, tm off and a low
                        // fade; otherwise blank slots are added. With halfRows = 12, np = 1 and oq
                        // = 3, nine blanks are added, since 3 + 9 = 12.
                        int itemIndex = AppState.np;
                        while ((AppState.oq - (AppState.np - 1) + skipRows < halfRows) && (AppState.oq <= itemCount) && (AppState.oq > 0) && (skipRows < halfRows - 1))
                        {
                            if (AppState.np > 1)
                            {
                                AppState.np = AppState.np - 1;
                            }
                            else if (AppState.tn && AppState.tm == false && fadeLevel < 0.2d && AppState.oq < visibleLimit)
                            {
                                AppState.oq = AppState.oq + 1;
                            }
                            else
                            {
                                skipRows = skipRows + 1;
                            }
                        }

                        // A selection past the centre pulls the first row forward, or moves oq
                        // back once np reaches itemCount. For example, np = 1 and oq = 20 with
                        // halfRows = 12 end at np = 9, since 20 − 8 = 12.
                        while ((AppState.oq - (AppState.np - 1) > halfRows) && (AppState.oq <= itemCount) && (AppState.oq > 1))
                        {
                            if (AppState.np < itemCount)
                            {
                                AppState.np = AppState.np + 1;
                            }
                            else
                            {
                                AppState.oq = AppState.oq - 1;
                            }
                        }

                        itemIndex = AppState.np;
                        int totalRows = AppState.od;
                        AppState.od = 0;
                        // The upper half grows toward the centre. Each slot adds 2 + height to
                        // rowY, pulls the indent in by e.Height / 4 (7.5 rounds to 8), and raises
                        // alpha and height. Blank slots advance without drawing. The centre row is
                        // drawn 1.2 times taller.
                        for (int row = 1; row <= halfRows; row++)
                        {
                            if (itemIndex > itemCount)
                                break;
                            int height = rowHeight;
                            if (skipRows == 0)
                            {
                                AppState.od = AppState.od + 1;
                                index = index + 1;
                                if (row == halfRows)
                                {
                                    height = Conversions.ToInteger(height * 1.2d);
                                }

                                string caption = GameList.i[itemIndex].e;
                                if (alpha > 255)
                                    alpha = 255;
                                if (alpha < 0)
                                    alpha = 0;
                                // ControlSettings.i.a is called with true as its last argument.
                                // Its result plus pm is tested against ry.Width, and caption is
                                // replaced by StringUtil.aq(caption, 1, StringUtil.ai(caption) −
                                // 1) until the test passes or ai reaches 2.
                                if (StringUtil.ai(caption) > 1)
                                {
                                    while (ControlSettings.i.a(caption, rowX, rowY, height, false, Color.FromArgb(alpha, 255, 255, 255), 1f, true) + AppState.pm > AppState.ry.Width && StringUtil.ai(caption) > 2)
                                        caption = StringUtil.aq(caption, 1, StringUtil.ai(caption) - 1);
                                }

                                if (StringCompare.a(caption, "", false) != 0)
                                {
                                    // This draw passes false as the last argument. Its alpha is
                                    // the slot alpha scaled by fadeLevel, so the wheel fades as a
                                    // whole.
                                    ControlSettings.i.a(caption, rowX + indentX, rowY, height, false, Color.FromArgb(Conversions.ToInteger(alpha * fadeLevel), 255, 255, 255), 1f, false);
                                }

                                itemIndex = itemIndex + 1;
                            }

                            rowY = rowY + height + 2;
                            indentX = indentX - Conversions.ToInteger(ControlSettings.e.Height / 4.0d);
                            alpha = alpha + Conversions.ToInteger(255.0d / halfRows);
                            rowHeight = rowHeight + Conversions.ToInteger(ControlSettings.e.Height * 0.8d / halfRows);
                            if (skipRows > 0)
                                skipRows = skipRows - 1;
                        }

                        // This steps indent, alpha and height back by two increments. The first
                        // row below the centre then matches the row above it, making the wheel
                        // symmetric.
                        indentX = indentX + Conversions.ToInteger(ControlSettings.e.Height / 4.0d);
                        alpha = alpha - Conversions.ToInteger(255.0d / halfRows);
                        rowHeight = rowHeight - Conversions.ToInteger(ControlSettings.e.Height * 0.8d / halfRows);
                        indentX = indentX + Conversions.ToInteger(ControlSettings.e.Height / 4.0d);
                        alpha = alpha - Conversions.ToInteger(255.0d / halfRows);
                        rowHeight = rowHeight - Conversions.ToInteger(ControlSettings.e.Height * 0.8d / halfRows);
                        // The lower half mirrors the upper: it indents out, fades and shrinks. It
                        // stops at totalRows, at the list end, or when a row would cross the
                        // bottom of ry.
                        for (int row = halfRows + 1; row <= totalRows; row++)
                        {
                            if (itemIndex > itemCount || rowHeight + rowY > AppState.ry.Y + AppState.ry.Height)
                                break;
                            AppState.od = AppState.od + 1;
                            index = index + 1;
                            string caption = GameList.i[itemIndex].e;
                            if (alpha > 255)
                                alpha = 255;
                            if (alpha < 0)
                                alpha = 0;
                            if (StringUtil.ai(caption) > 1)
                            {
                                while (ControlSettings.i.a(caption, rowX, rowY, rowHeight, false, Color.FromArgb(alpha, 255, 255, 255), 1f, true) + AppState.pm > AppState.ry.Width && StringUtil.ai(caption) > 2)
                                    caption = StringUtil.aq(caption, 1, StringUtil.ai(caption) - 1);
                            }

                            if (StringCompare.a(caption, "", false) != 0)
                            {
                                ControlSettings.i.a(caption, rowX + indentX, rowY, rowHeight, false, Color.FromArgb(Conversions.ToInteger(alpha * fadeLevel), 255, 255, 255), 1f, false);
                            }

                            rowY = rowY + rowHeight + 2;
                            indentX = indentX + Conversions.ToInteger(ControlSettings.e.Height / 4.0d);
                            alpha = alpha - Conversions.ToInteger(255.0d / halfRows);
                            itemIndex = itemIndex + 1;
                            rowHeight = rowHeight - Conversions.ToInteger(ControlSettings.e.Height * 0.8d / halfRows);
                        }
                    }
                    else
                    {
                        // Captions use al at full scale and 255 × atx while scaling, clamped to
                        // 0..255.
                        int textAlpha;
                        if (atx == 1d)
                        {
                            textAlpha = AppState.al;
                        }
                        else
                        {
                            textAlpha = Conversions.ToInteger(255.0d * atx);
                        }

                        if (textAlpha < 0)
                            textAlpha = 0;
                        if (textAlpha > 255)
                            textAlpha = 255;
                        // spareRows lets at most two rows past the fit point be handled before the
                        // loop breaks, so a partially visible row at the bottom is still drawn.
                        int spareRows = 2;
                        // When the start index is above 1, the first row moves up one pitch, with
                        // index and od reduced. The pitch matches the per-row advance with grow
                        // still 0. For example, a 20 px font under ControlSettings.p gives 20 + 2
                        // + 2 = 24.
                        if (index > 1)
                        {
                            if (ControlSettings.p)
                            {
                                int fontHeight = LaunchFlags.u[StringUtil.s("W")].Height;
                                int gap = Conversions.ToInteger(fontHeight * 0.1d);
                                if (gap < 1)
                                    gap = 1;
                                atp.Y -= fontHeight + 2 + gap;
                                AppState.ao = AppState.ao - (fontHeight + 2) - gap;
                            }
                            else if (AppState.fd > 580 && AppState.fc > 288 && (!AppState.mp || AppState.mp && ControlSettings.v))
                            {
                                if (AppState.gw == 1)
                                {
                                    atp.Y -= Conversions.ToInteger((22 + ControlSettings.l) * ControlSettings.q / aty);
                                }
                                else
                                {
                                    atp.Y -= Conversions.ToInteger((22 + ControlSettings.l) * ControlSettings.q);
                                }

                                AppState.ao = AppState.ao - Conversions.ToInteger((22 + ControlSettings.l) * ControlSettings.q);
                            }
                            else if (AppState.fd > 580)
                            {
                                AppState.ao = AppState.ao - 18;
                                if (AppState.gw == 1)
                                {
                                    atp.Y -= Conversions.ToInteger(18d / aty);
                                }
                                else
                                {
                                    atp.Y -= 18;
                                }
                            }
                            else
                            {
                                AppState.ao = AppState.ao - 15;
                                if (AppState.gw == 1)
                                {
                                    atp.Y -= Conversions.ToInteger(15d / aty);
                                }
                                else
                                {
                                    atp.Y -= 15;
                                }
                            }

                            atp.Y = Conversions.ToInteger(atp.Y - grow * 2d);
                            AppState.ao = Conversions.ToInteger(AppState.ao - grow * 2d);
                            spareRows = 2;
                            index = index - 1;
                            AppState.od = AppState.od - 1;
                        }

                        if (AppState.ib > 3d)
                        {
                            AppState.ao = AppState.ao + 56;
                        }

                        // atx and aty become 1 here. The second step-up and every row advance are
                        // therefore unscaled, and the atx == 1 tests in the row loop hold.
                        // Starting at index 5 ends at index 3, two pitches higher.
                        atx = 1d;
                        aty = 1d;
                        if (index > 1)
                        {
                            if (ControlSettings.p)
                            {
                                int fontHeight = LaunchFlags.u[StringUtil.s("W")].Height;
                                int gap = Conversions.ToInteger(fontHeight * 0.1d);
                                if (gap < 1)
                                    gap = 1;
                                atp.Y -= fontHeight + 2 + gap;
                                AppState.ao = AppState.ao - (fontHeight + 2) - gap;
                            }
                            else if (AppState.fd > 580 && AppState.fc > 288 && (!AppState.mp || AppState.mp && ControlSettings.v))
                            {
                                if (AppState.gw == 1)
                                {
                                    atp.Y -= Conversions.ToInteger((22 + ControlSettings.l) * ControlSettings.q / aty);
                                }
                                else
                                {
                                    atp.Y -= Conversions.ToInteger((22 + ControlSettings.l) * ControlSettings.q);
                                }

                                AppState.ao = AppState.ao - Conversions.ToInteger((22 + ControlSettings.l) * ControlSettings.q);
                            }
                            else if (AppState.fd > 580)
                            {
                                AppState.ao = AppState.ao - 18;
                                if (AppState.gw == 1)
                                {
                                    atp.Y -= Conversions.ToInteger(18d / aty);
                                }
                                else
                                {
                                    atp.Y -= 18;
                                }
                            }
                            else
                            {
                                AppState.ao = AppState.ao - 15;
                                if (AppState.gw == 1)
                                {
                                    atp.Y -= Conversions.ToInteger(15d / aty);
                                }
                                else
                                {
                                    atp.Y -= 15;
                                }
                            }

                            atp.Y = Conversions.ToInteger(atp.Y - grow * 2d);
                            AppState.ao = Conversions.ToInteger(AppState.ao - grow * 2d);
                            spareRows = 2;
                            index = index - 1;
                            AppState.od = AppState.od - 1;
                        }

                        // Rendering needs CommandHub.c, plus either c.ae() or CommandHub.a. te
                        // must not be 30 or 400, c.bp() must be false and c.ag() true.
                        bool canRender = true;
                        if (CommandHub.c == null)
                        {
                            canRender = false;
                        }

                        if (CommandHub.c != null && CommandHub.c.ae() is null & CommandHub.a is null)
                        {
                            canRender = false;
                        }

                        if (AppState.te == 30 | AppState.te == 400)
                        {
                            canRender = false;
                        }

                        if (CommandHub.c != null && CommandHub.c.bp())
                        {
                            canRender = false;
                        }

                        if (CommandHub.c != null && CommandHub.c.ag() == false)
                        {
                            canRender = false;
                        }

                        // When drawing and presenting, and with no CommandHub.a, AssetCache.j is
                        // fetched once from c.bt() and c.bu is given AssetCache.f.cod. Target and
                        // z-buffer are cleared to transparent black, with c.ak() called first at
                        // full fade. Otherwise AssetCache.d is set and rows are only laid out.
                        if (canRender & presentFrame)
                        {
                            if (CommandHub.a is null)
                            {
                                if (AssetCache.j is null)
                                {
                                    AssetCache.j = CommandHub.c.bt();
                                }

                                CommandHub.c.bu(AssetCache.f.cod);
                            }

                            if (CommandHub.a is null)
                            {
                                if (fadeLevel >= 1d)
                                {
                                    CommandHub.c.ak();
                                    CommandHub.c.ae().Clear(SharpDX.Direct3D9.ClearFlags.Target | SharpDX.Direct3D9.ClearFlags.ZBuffer, new SharpDX.Mathematics.Interop.RawColorBGRA(0, 0, 0, 0), 1f, 0);
                                }
                                else
                                {
                                    CommandHub.c.ae().Clear(SharpDX.Direct3D9.ClearFlags.Target | SharpDX.Direct3D9.ClearFlags.ZBuffer, new SharpDX.Mathematics.Interop.RawColorBGRA(0, 0, 0, 0), 1f, 0);
                                }
                            }
                        }
                        else
                        {
                            AssetCache.d = true;
                            drawItems = false;
                        }

                        // heightFixed makes AppState.ry.Height get trimmed to the first
                        // overflowing row's top only once.
                        bool heightFixed = false;
                        if (AppState.fd > 2800 && PathConstants.h == false)
                        {
                            textOffset = textOffset + 9;
                        }

                        // Rows past the list end still advance atp.Y and ao, so with a positive
                        // pitch the bottom tests eventually run out of spareRows and break. Those
                        // two breaks are the only exits.
                        while (true)
                        {
                            // A row overflows when ao + bottomMargin + 21q + 2l reaches fc − 11.
                            // For example, fc = 1080, margin 10, q = 1 and l = 2 overflow once ao
                            // reaches 1034. The first overflow trims ry, and each one uses up a
                            // spare row.
                            if (!customLayout && AppState.ao + bottomMargin + 21.0d * ControlSettings.q + ControlSettings.l * 2 >= AppState.fc - 11)
                            {
                                if (spareRows <= 0)
                                    break;
                                if (spareRows == 2 && !heightFixed)
                                {
                                    if (!LaunchFlags.d)
                                    {
                                        AppState.ry.Height = atp.Y - AppState.ry.Y;
                                    }
                                    else
                                    {
                                        AppState.ry.Height = AppState.fc - AppState.ry.Y * 2;
                                        if (AppState.sl & LaunchFlags.d)
                                        {
                                            AppState.ry.Width = AppState.fd;
                                        }
                                    }

                                    heightFixed = true;
                                }

                                spareRows = spareRows - 1;
                                AppState.od = AppState.od - 1;
                            }

                            // In the ea layout, a row within about 5 font heights of the screen
                            // bottom stops normal fitting, unless si holds.
                            if (AppState.ea && atp.Y + Conversions.ToInteger(LaunchFlags.u[StringUtil.s("W")].Height * 1.1d) > AppState.fc - LaunchFlags.u[StringUtil.s("W")].Height * 5 && !AppState.si)
                            {
                                reachedBottom = true;
                            }

                            bool drawThisRow = false;
                            // In a custom layout, a row whose bottom reaches the box bottom is
                            // still drawn, but it uses up a spare row. The first such row trims
                            // AppState.ry to its top.
                            if (customLayout)
                            {
                                if (atp.Y + atp.Height >= PathConstants.bzw.y.Y + PathConstants.bzw.y.Height)
                                {
                                    if (spareRows <= 0)
                                        break;
                                    if (spareRows == 2 && !heightFixed)
                                    {
                                        AppState.ry.Height = atp.Y - AppState.ry.Y;
                                        heightFixed = true;
                                    }

                                    drawThisRow = true;
                                    spareRows = spareRows - 1;
                                    AppState.od = AppState.od - 1;
                                }
                                else
                                {
                                    drawThisRow = true;
                                }
                            }

                            if (customLayout == false)
                            {
                                // A row fits while its bottom plus 49q, the margin and 2l stays
                                // above fc − 11. Its index must also be within
                                // StringUtil.bl(GameList.i). Failing that, rows below Y = 2 are
                                // still drawn as overflow, and the first of them trims ry.
                                bool fits = AppState.ao + 25.0d * ControlSettings.q + 24.0d * ControlSettings.q + bottomMargin - bottomAdjust + ControlSettings.l * 2 < AppState.fc - 11 && atp.Width > 0 && index <= StringUtil.bl(GameList.i);
                                if (fits & reachedBottom == false)
                                {
                                    drawThisRow = true;
                                }
                                else if (atp.Y > 2 && atp.Width > 0 && index <= StringUtil.bl(GameList.i))
                                {
                                    if (spareRows == 2)
                                    {
                                        AppState.od = AppState.od - 1;
                                    }

                                    if (heightFixed == false)
                                    {
                                        AppState.ry.Height = atp.Y - AppState.ry.Y;
                                        if (LaunchFlags.d)
                                        {
                                            if (AppState.sl & LaunchFlags.d)
                                            {
                                                AppState.ry.Width = AppState.fd;
                                            }

                                            AppState.ry.Height = AppState.fc - AppState.ry.Y * 2;
                                        }

                                        heightFixed = true;
                                    }

                                    drawThisRow = true;
                                }
                            }

                            bool highlighted = false;
                            // The selected row grows by eo under these conditions. The row equal
                            // to AppState.@or grows by 7 − eo, or 14 − eo with LaunchFlags.d.
                            // Text-marker rows never grow.
                            if (selectedIndex == index && AppState.gj && customLayout == false && AppState.py == 2 && (AppState.te == 8 || forceHighlight) && (AppState.hx == 0 || forceHighlight) && atx == 1d && AppState.tn && StringCompare.a(GameList.i[index].d, "||TEXT||", false) != 0 && StringCompare.a(GameList.i[index].d, "---TEXT---", false) != 0)
                            {
                                grow = AppState.eo;
                                highlighted = true;
                            }
                            else if (AppState.@or == index && AppState.gj && customLayout == false && (AppState.hx == 0 || forceHighlight) && (AppState.te == 8 || forceHighlight) && atx == 1d && AppState.tn && StringCompare.a(GameList.i[index].d, "||TEXT||", false) != 0 && StringCompare.a(GameList.i[index].d, "---TEXT---", false) != 0)
                            {
                                if (LaunchFlags.d)
                                {
                                    grow = 14.0d - AppState.eo;
                                }
                                else
                                {
                                    grow = 7.0d - AppState.eo;
                                }

                                highlighted = true;
                            }

                            int growOffset;
                            // A highlight grows the row around its centre: 2g taller, 4g wider and
                            // 2g further left. With grow 3, a 1629×33 row at X 256 becomes 1641×39
                            // at X 250, and captions shift by growOffset = 6.
                            atp.Height = baseRect.Height;
                            atp.Width = baseRect.Width;
                            atp.X = baseRect.X;
                            if (highlighted)
                            {
                                atp.Height = Conversions.ToInteger(atp.Height + grow * 2d);
                                atp.Width = Conversions.ToInteger(atp.Width + grow * 4d);
                                atp.X = Conversions.ToInteger(atp.X - grow * 2d);
                                growOffset = Conversions.ToInteger(grow * 2d);
                            }
                            else
                            {
                                // Clearing grow here keeps the advance below from adding highlight
                                // space for plain rows. scale follows rowScale only while both
                                // stay below 1.
                                grow = 0d;
                                growOffset = 0;
                                if (rowScale > 1d || atx == 1d)
                                {
                                    scale = 1d;
                                }
                                else
                                {
                                    scale = rowScale;
                                }

                                if (customLayout == false)
                                {
                                    atp.X = Conversions.ToInteger(AppState.fd - Math.Abs(256 + AppState.pm - AppState.fd) * scale);
                                    if (LaunchFlags.d)
                                    {
                                        atp.X = Conversions.ToInteger(AppState.fd - Math.Abs(44 - AppState.fd) * scale);
                                    }

                                    if (AppState.fd > 2800 || AppState.fc > 2800)
                                    {
                                        atp.X += 30;
                                    }

                                    atp.Width = Conversions.ToInteger((AppState.fd - (atp.X + 35)) * scale);
                                    if (AppState.fd > 2800 || AppState.fc > 2800)
                                    {
                                        atp.Width -= 30;
                                    }

                                    if (AppState.ea)
                                    {
                                        atp.X = Conversions.ToInteger((AppState.pn * 0.95d + AppState.fd * 0.0594d) * scale);
                                        atp.Width = Conversions.ToInteger(AppState.fd - atp.X - AppState.fd * 0.0297d * scale);
                                    }
                                }
                                else
                                {
                                    atp.X = Conversions.ToInteger(PathConstants.bzw.y.X + (PathConstants.bzw.y.Width - PathConstants.bzw.y.Width * scale));
                                    atp.Width = PathConstants.bzw.y.Width - (atp.X - PathConstants.bzw.y.X);
                                }
                            }

                            // Indices past StringUtil.bl(GameList.i) are never drawn, though the
                            // loop keeps advancing.
                            if (index > StringUtil.bl(GameList.i))
                            {
                                drawThisRow = false;
                            }

                            if (drawThisRow)
                            {
                                // Rows with an empty caption are skipped but still advance index
                                // and od, so numbering stays aligned with GameList.i.
                                if (StringCompare.a(GameList.i[index].e, "", false) != 0)
                                {
                                    // Only the selected row keeps its ab fade value. Every other
                                    // drawn row restarts from 0, so a newly selected row fades in
                                    // again.
                                    if (selectedIndex != index)
                                    {
                                        GameList.i[index].ab = 0;
                                    }

                                    if (drawItems)
                                    {
                                        // In the si view, the first drawable row hands the list to
                                        // nm(). Without a custom layout, ry first loses one font
                                        // height. The remaining rows are laid out but not drawn.
                                        if (AppState.si & layoutOnly == false)
                                        {
                                            AppState.ns = false;
                                            if (PathConstants.h == false)
                                            {
                                                AppState.ry.Height = AppState.ry.Height - LaunchFlags.u[StringUtil.s("W")].Height;
                                            }

                                            this.nm();
                                            drawItems = false;
                                        }

                                        // On the sj path, hr takes the row matching
                                        // AlbumList.k[AlbumList.n], and CommandHub.j.a(false)
                                        // draws instead of the rows.
                                        if (AppState.sj & layoutOnly == false)
                                        {
                                            if (AlbumList.n <= StringUtil.bl(AlbumList.k) && AlbumList.n >= 0 && StringCompare.a(GameList.i[index].d, AlbumList.k[AlbumList.n], false) == 0 & StringCompare.a(GameList.i[index].d, "", false) != 0)
                                            {
                                                AppState.hr = atp;
                                            }

                                            if (AppState.sl & LaunchFlags.d)
                                            {
                                                AppState.ry.Width = AppState.fd;
                                            }

                                            CommandHub.j.a(false);
                                            drawItems = false;
                                        }
                                    }

                                    if (drawItems)
                                    {
                                        // Plain rows get a background sprite only when ly is off
                                        // and the qj background is not both available and shown.
                                        // bdt counts calls on the first row, up to 80, so the
                                        // sprite appears from the 11th such call. Screen bounds,
                                        // LaunchFlags.d off and ma off are also required.
                                        if (selectedIndex != index || AppState.py != 2 || atx < 1d || AppState.tn == false)
                                        {
                                            bool listShown = AppState.ly == false;
                                            bool backgroundOn = AppState.qj;
                                            bool hasBackground;
                                            if (AppState.ma == false)
                                            {
                                                hasBackground = StringCompare.a(BackgroundImages.cy, "", false) != 0;
                                            }
                                            else
                                            {
                                                hasBackground = true;
                                            }

                                            bool backgroundReady = backgroundOn & hasBackground & AssetCache.eo != null;
                                            bool pageShown;
                                            if (AppState.sh)
                                            {
                                                pageShown = AppState.sn;
                                            }
                                            else
                                            {
                                                pageShown = true;
                                            }

                                            if (listShown & !(backgroundReady & pageShown))
                                            {
                                                if (bdt < 80 & index == AppState.np)
                                                {
                                                    bdt += 1;
                                                }

                                                if (LaunchFlags.d == false & bdt > 10 & AppState.ma == false & atp.Width > 1 && atp.X >= 0 && atp.X + 2 < AppState.fd * 3 - atp.Width && atp.Y + 2 < AppState.fc - atp.Height)
                                                {
                                                    AssetCache.ci.m(atp, atw, (byte)AppState.al);
                                                }
                                            }
                                            else
                                            {
                                                bdt = 0;
                                            }
                                        }

                                        // hr records the rectangle of the row whose d matches the
                                        // current AlbumList.k entry, after checking that
                                        // AlbumList.n is in range.
                                        if (AlbumList.n <= StringUtil.bl(AlbumList.k) && AlbumList.n >= 0 && StringCompare.a(GameList.i[index].d, AlbumList.k[AlbumList.n], false) == 0 & StringCompare.a(GameList.i[index].d, "", false) != 0)
                                        {
                                            AppState.hr = atp;
                                        }

                                        // The selected row's ab rises by 18 per call to 255: 15
                                        // calls from 0, since 14 × 18 = 252. With LaunchFlags.d
                                        // off, the highlight texture is chosen by AppState.ok from
                                        // 1 to 30. Any other ok value draws no highlight.
                                        if (layoutOnly == false && selectedIndex == index && AppState.py == 2 && atp.Width > 1 && atp.X >= 0 && atp.X + 2 < AppState.fd * 3 - atp.Width && atp.Y + 2 < AppState.fc - atp.Height && atx >= 0.95d && AppState.tn)
                                        {
                                            if (GameList.i[index].ab < 255)
                                            {
                                                GameList.i[index].ab += 18;
                                                if (GameList.i[index].ab > 255)
                                                    GameList.i[index].ab = 255;
                                            }

                                            if (LaunchFlags.d == false)
                                            {
                                                byte highlightAlpha = 255;
                                                switch (Convert.ToInt32(AppState.ok))
                                                {
                                                    case 1:
                                                        AssetCache.ct.m(atp, atv, highlightAlpha);
                                                        break;
                                                    case 2:
                                                        AssetCache.cu.m(atp, atv, highlightAlpha);
                                                        break;
                                                    case 3:
                                                        AssetCache.cv.m(atp, atv, highlightAlpha);
                                                        break;
                                                    case 4:
                                                        AssetCache.cw.m(atp, atv, highlightAlpha);
                                                        break;
                                                    case 5:
                                                        AssetCache.cx.m(atp, atv, highlightAlpha);
                                                        break;
                                                    case 6:
                                                        AssetCache.cy.m(atp, atv, highlightAlpha);
                                                        break;
                                                    case 7:
                                                        AssetCache.cz.m(atp, atv, highlightAlpha);
                                                        break;
                                                    case 8:
                                                        AssetCache.da.m(atp, atv, highlightAlpha);
                                                        break;
                                                    case 9:
                                                        AssetCache.db.m(atp, atv, highlightAlpha);
                                                        break;
                                                    case 10:
                                                        AssetCache.dc.m(atp, atv, highlightAlpha);
                                                        break;
                                                    case 11:
                                                        AssetCache.dd.m(atp, atv, highlightAlpha);
                                                        break;
                                                    case 12:
                                                        AssetCache.de.m(atp, atv, highlightAlpha);
                                                        break;
                                                    case 13:
                                                        AssetCache.df.m(atp, atv, highlightAlpha);
                                                        break;
                                                    case 14:
                                                        AssetCache.dg.m(atp, atv, highlightAlpha);
                                                        break;
                                                    case 15:
                                                        AssetCache.dh.m(atp, atv, highlightAlpha);
                                                        break;
                                                    case 16:
                                                        AssetCache.di.m(atp, atv, highlightAlpha);
                                                        break;
                                                    case 17:
                                                        AssetCache.dj.m(atp, atv, highlightAlpha);
                                                        break;
                                                    case 18:
                                                        AssetCache.dk.m(atp, atv, highlightAlpha);
                                                        break;
                                                    case 19:
                                                        AssetCache.dl.m(atp, atv, highlightAlpha);
                                                        break;
                                                    case 20:
                                                        AssetCache.dm.m(atp, atv, highlightAlpha);
                                                        break;
                                                    case 21:
                                                        AssetCache.dn.m(atp, atv, highlightAlpha);
                                                        break;
                                                    case 22:
                                                        AssetCache.dp.m(atp, atv, highlightAlpha);
                                                        break;
                                                    case 23:
                                                        AssetCache.dq.m(atp, atv, highlightAlpha);
                                                        break;
                                                    case 24:
                                                        AssetCache.dr.m(atp, atv, highlightAlpha);
                                                        break;
                                                    case 25:
                                                        AssetCache.ds.m(atp, atv, highlightAlpha);
                                                        break;
                                                    case 26:
                                                        AssetCache.dt.m(atp, atv, highlightAlpha);
                                                        break;
                                                    case 27:
                                                        AssetCache.du.m(atp, atv, highlightAlpha);
                                                        break;
                                                    case 28:
                                                        AssetCache.cbm.m(atp, atv, highlightAlpha);
                                                        break;
                                                    case 29:
                                                        AssetCache.dw.m(atp, atv, highlightAlpha);
                                                        break;
                                                    case 30:
                                                        AssetCache.dx.m(atp, atv, highlightAlpha);
                                                        break;
                                                }
                                            }
                                        }

                                        int iconWidth = 0;
                                        // AppState.no is the Y just below this row, one pixel past
                                        // its bottom.
                                        AppState.no = atp.Y + atp.Height + 1;
                                        if (layoutOnly == false)
                                        {
                                            // When av is set, it is cleared and nl(false, true)
                                            // runs between ll() and lo(). Any exception from nl is
                                            // caught, so lo() always follows ll().
                                            if (AppState.av)
                                            {
                                                AppState.av = false;
                                                this.ll();
                                                try
                                                {
                                                    this.nl(false, true);
                                                }
                                                catch (Exception)
                                                {
                                                }

                                                this.lo();
                                            }

                                            // A row shows an icon when icons are wanted and
                                            // BackgroundImages.u compares to "" with a nonzero
                                            // result. It also does so when StringUtil.af of its
                                            // caption with "[\\]" gives 1.
                                            bool iconsWanted;
                                            if (AppState.aw == false)
                                            {
                                                iconsWanted = AppState.au == false;
                                            }
                                            else
                                            {
                                                iconsWanted = true;
                                            }

                                            bool showIcon;
                                            if ((iconsWanted & StringCompare.a(BackgroundImages.u, "", false) != 0) == false)
                                            {
                                                showIcon = StringUtil.af(GameList.i[index].e, "[\\]") == 1;
                                            }
                                            else
                                            {
                                                showIcon = true;
                                            }

                                            if (showIcon & LaunchFlags.d == false)
                                            {
                                                // The icon is square, as wide as the row is high,
                                                // and moves 8 px right on wide screens. It is drawn
                                                // only when it lies on screen. iconWidth then pushes
                                                // the caption right by the icon width plus 1.
                                                if (GameList.i[index].w > 0 && GameList.i[index].w < 12999 || StringUtil.af(GameList.i[index].e, "[\\]") == 1)
                                                {
                                                    iconRect = atp;
                                                    iconRect.Width = atp.Height;
                                                    if (AppState.fd > 2800 && PathConstants.h == false)
                                                    {
                                                        iconRect.X = iconRect.X + 8;
                                                    }

                                                    if (iconRect.Width > 1 && iconRect.X >= 0 && iconRect.X + 2 < AppState.fd - iconRect.Width && iconRect.Y + 2 < AppState.fc - iconRect.Height)
                                                    {
                                                        if (StringUtil.af(GameList.i[index].e, "[\\]") == 1)
                                                        {
                                                            AssetCache.es.aj(iconRect, AssetCache.cc, new Rectangle(0, 0, AssetCache.cc.cnj.a(), AssetCache.cc.cnj.b()), AssetCache.ev);
                                                        }
                                                        else
                                                        {
                                                            // The first time an icon from the atlases is needed,
                                                            // au is set and nk() runs between ll() and lo(). An
                                                            // exception from nk is swallowed.
                                                            if (AppState.au == false)
                                                            {
                                                                AppState.au = true;
                                                                this.ll();
                                                                try
                                                                {
                                                                    this.nk();
                                                                }
                                                                catch (Exception)
                                                                {
                                                                }

                                                                this.lo();
                                                            }

                                                            // The atlas is picked by w in bands of 1000: 1..1000
                                                            // uses az, 1001..2000 uses ba, and so on up to bl
                                                            // below 12999. avf[w] gives the source rectangle.
                                                            // For example, w = 2500 draws from bb with
                                                            // avf[2500].
                                                            if (GameList.i[index].w > 0 && GameList.i[index].w < 12999)
                                                            {
                                                                if (GameList.i[index].w <= 4000)
                                                                {
                                                                    if (GameList.i[index].w > 0 && GameList.i[index].w < 1001 && AssetCache.az is not null)
                                                                    {
                                                                        AssetCache.es.aj(iconRect, AssetCache.az, avf[GameList.i[index].w], AssetCache.ev);
                                                                    }

                                                                    if (GameList.i[index].w > 1000 && GameList.i[index].w < 2001 && AssetCache.ba is not null)
                                                                    {
                                                                        AssetCache.es.aj(iconRect, AssetCache.ba, avf[GameList.i[index].w], AssetCache.ev);
                                                                    }

                                                                    if (GameList.i[index].w > 2000 && GameList.i[index].w < 3001 && AssetCache.bb is not null)
                                                                    {
                                                                        AssetCache.es.aj(iconRect, AssetCache.bb, avf[GameList.i[index].w], AssetCache.ev);
                                                                    }

                                                                    if (GameList.i[index].w > 3000 && GameList.i[index].w < 4001 && AssetCache.bc is not null)
                                                                    {
                                                                        AssetCache.es.aj(iconRect, AssetCache.bc, avf[GameList.i[index].w], AssetCache.ev);
                                                                    }
                                                                }

                                                                if (GameList.i[index].w <= 8000)
                                                                {
                                                                    if (GameList.i[index].w > 4000 && GameList.i[index].w < 5001 && AssetCache.bd is not null)
                                                                    {
                                                                        AssetCache.es.aj(iconRect, AssetCache.bd, avf[GameList.i[index].w], AssetCache.ev);
                                                                    }

                                                                    if (GameList.i[index].w > 5000 && GameList.i[index].w < 6001 && AssetCache.be is not null)
                                                                    {
                                                                        AssetCache.es.aj(iconRect, AssetCache.be, avf[GameList.i[index].w], AssetCache.ev);
                                                                    }

                                                                    if (GameList.i[index].w > 6000 && GameList.i[index].w < 7001 && AssetCache.bf is not null)
                                                                    {
                                                                        AssetCache.es.aj(iconRect, AssetCache.bf, avf[GameList.i[index].w], AssetCache.ev);
                                                                    }

                                                                    if (GameList.i[index].w > 7000 && GameList.i[index].w < 8001 && AssetCache.bg is not null)
                                                                    {
                                                                        AssetCache.es.aj(iconRect, AssetCache.bg, avf[GameList.i[index].w], AssetCache.ev);
                                                                    }
                                                                }
                                                                else
                                                                {
                                                                    if (GameList.i[index].w > 8000 && GameList.i[index].w < 9001 && AssetCache.bh is not null)
                                                                    {
                                                                        AssetCache.es.aj(iconRect, AssetCache.bh, avf[GameList.i[index].w], AssetCache.ev);
                                                                    }

                                                                    if (GameList.i[index].w > 9000 && GameList.i[index].w < 10001 && AssetCache.bi is not null)
                                                                    {
                                                                        AssetCache.es.aj(iconRect, AssetCache.bi, avf[GameList.i[index].w], AssetCache.ev);
                                                                    }

                                                                    if (GameList.i[index].w > 10000 && GameList.i[index].w < 11001 && AssetCache.bj is not null)
                                                                    {
                                                                        AssetCache.es.aj(iconRect, AssetCache.bj, avf[GameList.i[index].w], AssetCache.ev);
                                                                    }

                                                                    if (GameList.i[index].w > 11000 && GameList.i[index].w < 12001 && AssetCache.bk is not null)
                                                                    {
                                                                        AssetCache.es.aj(iconRect, AssetCache.bk, avf[GameList.i[index].w], AssetCache.ev);
                                                                    }

                                                                    if (GameList.i[index].w > 12000 && GameList.i[index].w < 13001 && AssetCache.bl is not null)
                                                                    {
                                                                        AssetCache.es.aj(iconRect, AssetCache.bl, avf[GameList.i[index].w], AssetCache.ev);
                                                                    }
                                                                }
                                                            }
                                                        }

                                                        iconWidth = iconRect.Width + 1;
                                                    }
                                                }
                                            }

                                            // w = 120000 draws the square cd icon. This path has
                                            // no on-screen check.
                                            if (GameList.i[index].w == 120000 && LaunchFlags.d == false)
                                            {
                                                iconRect = atp;
                                                iconRect.Width = atp.Height * 1;
                                                if (AppState.fd > 2800 && PathConstants.h == false)
                                                {
                                                    iconRect.X = iconRect.X + 8;
                                                }

                                                iconWidth = iconRect.Width + 1;
                                                AssetCache.es.aj(iconRect, AssetCache.cd, new Rectangle(0, 0, AssetCache.cd.cnj.a(), AssetCache.cd.cnj.b()), AssetCache.ev);
                                            }

                                            // Codes 100000..100007 draw a wider icon, 1.45 row
                                            // heights wide. A 33 px row gives 47.85, which rounds
                                            // to 48. mf() loads the textures when AssetCache.l is
                                            // null. Codes 100008..119999 reserve the width without
                                            // drawing.
                                            if (GameList.i[index].w >= 100000 && GameList.i[index].w < 120000 && LaunchFlags.d == false)
                                            {
                                                iconRect = atp;
                                                iconRect.Width = Conversions.ToInteger(atp.Height * 1.45d);
                                                iconWidth = iconRect.Width + 1;
                                                if (AppState.fd > 2800 && PathConstants.h == false)
                                                {
                                                    iconRect.X = iconRect.X + 8;
                                                }

                                                if (AssetCache.l is null)
                                                {
                                                    this.mf();
                                                }

                                                switch (GameList.i[index].w)
                                                {
                                                    case 100000:
                                                        AssetCache.es.aj(iconRect, AssetCache.l, new Rectangle(0, 0, AssetCache.l.cnj.a(), AssetCache.l.cnj.b()), AssetCache.ev);
                                                        break;
                                                    case 100001:
                                                        AssetCache.es.aj(iconRect, AssetCache.m, new Rectangle(0, 0, AssetCache.m.cnj.a(), AssetCache.m.cnj.b()), AssetCache.ev);
                                                        break;
                                                    case 100002:
                                                        AssetCache.es.aj(iconRect, AssetCache.n, new Rectangle(0, 0, AssetCache.n.cnj.a(), AssetCache.n.cnj.b()), AssetCache.ev);
                                                        break;
                                                    case 100003:
                                                        AssetCache.es.aj(iconRect, AssetCache.o, new Rectangle(0, 0, AssetCache.o.cnj.a(), AssetCache.o.cnj.b()), AssetCache.ev);
                                                        break;
                                                    case 100004:
                                                        AssetCache.es.aj(iconRect, AssetCache.p, new Rectangle(0, 0, AssetCache.p.cnj.a(), AssetCache.p.cnj.b()), AssetCache.ev);
                                                        break;
                                                    case 100005:
                                                        AssetCache.es.aj(iconRect, AssetCache.q, new Rectangle(0, 0, AssetCache.q.cnj.a(), AssetCache.q.cnj.b()), AssetCache.ev);
                                                        break;
                                                    case 100006:
                                                        AssetCache.es.aj(iconRect, AssetCache.r, new Rectangle(0, 0, AssetCache.r.cnj.a(), AssetCache.r.cnj.b()), AssetCache.ev);
                                                        break;
                                                    case 100007:
                                                        AssetCache.es.aj(iconRect, AssetCache.s, new Rectangle(0, 0, AssetCache.s.cnj.a(), AssetCache.s.cnj.b()), AssetCache.ev);
                                                        break;
                                                }
                                            }

                                            // The caption X is 6 + textOffset − growOffset +
                                            // iconWidth + the list's left edge at the current
                                            // scale. With fd = 1920, pm = 0, scale 1, no icon and
                                            // no offsets, this gives 6 + 256 = 262. LaunchFlags.d
                                            // uses 9 and the 44 formula. A custom layout adds 6
                                            // inside the box.
                                            int textX;
                                            if (customLayout == false)
                                            {
                                                if (LaunchFlags.d == false)
                                                {
                                                    textX = Conversions.ToInteger(6 + textOffset - growOffset + (iconWidth + (AppState.pn * 0.95d + AppState.fd * 0.0594d) * scale));
                                                    if (AppState.ea == false)
                                                    {
                                                        textX = Conversions.ToInteger(6 + textOffset - growOffset + (iconWidth + (AppState.fd - Math.Abs(256 + AppState.pm - AppState.fd) * scale)));
                                                    }
                                                }
                                                else
                                                {
                                                    textX = Conversions.ToInteger(9 + textOffset - growOffset + (iconWidth + (AppState.fd - Math.Abs(44 - AppState.fd) * scale)));
                                                }
                                            }
                                            else
                                            {
                                                textX = Conversions.ToInteger(0 + textOffset - growOffset + (iconWidth + 6 + PathConstants.bzw.y.X + (PathConstants.bzw.y.Width - PathConstants.bzw.y.Width * scale)));
                                            }

                                            // Text-marker rows go through vi. Other rows go
                                            // through vc. Rows with the "[\\]" mark pass
                                            // StringUtil.ap(e, 5) instead of the whole caption.
                                            int textY = Conversions.ToInteger(grow + (atp.Y - 1));
                                            if (StringCompare.a(GameList.i[index].d, "||TEXT||", false) == 0 || StringCompare.a(GameList.i[index].d, "---TEXT---", false) == 0)
                                            {
                                                this.vi(textX, textY, GameList.i[index].e, growOffset * 2, (byte)textAlpha, false);
                                            }
                                            else if (StringUtil.af(GameList.i[index].e, "[\\]") == 1)
                                            {
                                                this.vc(textX, textY, StringUtil.ap(GameList.i[index].e, 5), false, growOffset * 2, -1, (byte)textAlpha, false);
                                            }
                                            else
                                            {
                                                this.vc(textX, textY, GameList.i[index].e, false, growOffset * 2, -1, (byte)textAlpha, false);
                                            }
                                        }
                                    }

                                    // Only rows with a caption grow rowScale and so widen the
                                    // following rows.
                                    rowScale = rowScale * 1.015d;
                                    index = index + 1;
                                }
                                else
                                {
                                    index = index + 1;
                                }

                                AppState.od = AppState.od + 1;
                            }

                            // Each pass moves down one pitch plus twice the grow. A 36 px pitch
                            // after a row grown by 3 advances 42. Without sl, nq records this
                            // step.
                            int rowTop = atp.Y;
                            if (ControlSettings.p == true)
                            {
                                int fontHeight = LaunchFlags.u[StringUtil.s("W")].Height;
                                int gap = Conversions.ToInteger(fontHeight * 0.1d);
                                if (gap < 1)
                                    gap = 1;
                                atp.Y += fontHeight + 2 + gap;
                                AppState.ao = AppState.ao + (fontHeight + 2) + gap;
                            }
                            else if (AppState.fd > 580 && AppState.fc > 288 && (!AppState.mp || AppState.mp && ControlSettings.v))
                            {
                                if (AppState.gw == 1)
                                {
                                    atp.Y += Conversions.ToInteger((22 + ControlSettings.l) * ControlSettings.q / aty);
                                }
                                else
                                {
                                    atp.Y += Conversions.ToInteger((22 + ControlSettings.l) * ControlSettings.q);
                                }

                                AppState.ao = AppState.ao + Conversions.ToInteger((22 + ControlSettings.l) * ControlSettings.q);
                            }
                            else if (AppState.fd > 580)
                            {
                                AppState.ao = AppState.ao + 18;
                                if (AppState.gw == 1)
                                {
                                    atp.Y += Conversions.ToInteger(18d / aty);
                                }
                                else
                                {
                                    atp.Y += 18;
                                }
                            }
                            else
                            {
                                AppState.ao = AppState.ao + 15;
                                if (AppState.gw == 1)
                                {
                                    atp.Y += Conversions.ToInteger(15d / aty);
                                }
                                else
                                {
                                    atp.Y += 15;
                                }
                            }

                            atp.Y = Conversions.ToInteger(atp.Y + grow * 2d);
                            AppState.ao = Conversions.ToInteger(AppState.ao + grow * 2d);
                            if (AppState.sl == false)
                            {
                                AppState.nq = atp.Y - rowTop;
                            }
                        }

                        // After a rendered, presented pass the method returns true here. The
                        // counter code below is therefore skipped on that path.
                        if (canRender & presentFrame)
                        {
                            return true;
                        }
                    }
                }
            }

            // In the si view, the row count comes from bx.dfl() × bx.dfm() + 1, and oq is kept at
            // 1 or more.
            if (AppState.si && AppState.bx != null)
            {
                AppState.od = AppState.bx.dfl() * AppState.bx.dfm() + 1;
                if (AppState.oq < 1)
                    AppState.oq = 1;
            }

            // The counter line sits one font height and 28 px above the screen bottom. For
            // example, fc = 1080 with a 20 px font gives 1032 (16 lower when fc = 1050). dx then
            // adds ToInteger(4q) − ToInteger(12 / q): 1032 + 4 − 12 = 1024 for q = 1.
            atp.Y = AppState.fc - LaunchFlags.v[StringUtil.s("W")].Height - 28;
            AppState.ao = AppState.fc - LaunchFlags.u[StringUtil.s("W")].Height - 28;
            if (AppState.fc == 1050)
            {
                atp.Y += 16;
                AppState.ao = AppState.ao + 16;
            }

            if (AppState.fc < 300 && AppState.fc < 300)
            {
                if (AppState.fd > 580)
                {
                    atp.Y = AppState.fc - LaunchFlags.v[StringUtil.s("W")].Height - 14;
                    AppState.ao = AppState.fc - LaunchFlags.v[StringUtil.s("W")].Height - 14;
                }
                else
                {
                    atp.Y = AppState.fc - LaunchFlags.v[StringUtil.s("W")].Height - 8;
                    AppState.ao = AppState.fc - LaunchFlags.v[StringUtil.s("W")].Height - 8;
                }
            }

            AppState.dx = atp.Y + Conversions.ToInteger(4.0d * ControlSettings.q) - Conversions.ToInteger(12.0d / ControlSettings.q);
            // In the ea layout the counter sits 2.87 font heights from the bottom. fc = 1080 with
            // a 20 px font gives 1080 − 57 = 1023, and ao is zeroed.
            if (AppState.ea)
            {
                AppState.ao = 0;
                AppState.dx = AppState.fc - Conversions.ToInteger(LaunchFlags.u[StringUtil.s("W")].Height * 2.87d);
                atp.Y = AppState.dx;
            }

            // oe takes the final row count, and is multiplied by five when rb exceeds 27.
            if (!AppState.si)
            {
                AppState.oe = AppState.od;
                if (AppState.rb > 27)
                {
                    AppState.oe = AppState.oe * 5;
                }

                // After a normal pass, oq is clamped to the last index shown, index − 1. During a
                // fade with sh, oq is left unchanged, and so in the page view that draws no rows
                // (skipList), where oq is the page's entry.
                if (!(AppState.sh & fadeLevel < 1d) && !skipList)
                {
                    if (index < AppState.oq)
                    {
                        AppState.oq = index - 1;
                    }

                    if (AppState.oq > index - 1)
                    {
                        AppState.oq = index - 1;
                    }
                }
            }

            // A partial scale sets cp and cq to 12. This only happens when the row list was
            // skipped, since the list path resets atx to 1.
            if (atx != 1d)
            {
                AppState.cp = 12;
                AppState.cq = 12;
            }

            // The counter prints at full scale, and always outside a custom layout.
            if (atx == 1d || customLayout == false)
            {
                // The list name comes from AppState.re. Its playlist markers show as "Playlist
                // (Current)" and its CD markers show AppState.tv.
                string listName = AppState.re;
                if (StringCompare.a(AppState.re, "-|-PLAYLIST-|- ()", false) == 0 || StringCompare.a(AppState.re, "-|-PLAYLIST-|- ()*", false) == 0)
                {
                    listName = "Playlist (Current)";
                }

                if (StringCompare.a(AppState.re, "-|-CD-|- ()", false) == 0 || StringCompare.a(AppState.re, "-|-CD-|- ()*", false) == 0 || StringCompare.a(AppState.re, "-|-CD-|- ()**", false) == 0)
                {
                    listName = AppState.tv;
                }

                string suffix;
                // The suffix is built from the name, rc passed through StringUtil.@as with "%%%"
                // and "", and rd. When rd is "--v--", only the name is kept. For example, re
                // "Arcade" then gives " (Arcade)".
                if (StringCompare.a(AppState.re, "", false) != 0 || StringCompare.a(AppState.rc, "", false) != 0 || StringCompare.a(AppState.rd, "", false) != 0)
                {
                    suffix = " (" + listName + StringUtil.@as(AppState.rc, "%%%", "") + AppState.rd + ")";
                }
                else
                {
                    suffix = "";
                }

                if (StringCompare.a(AppState.rd, "--v--", false) == 0 & StringCompare.a(listName, "", false) != 0)
                {
                    suffix = " (" + listName + ")";
                }

                if (LaunchFlags.d)
                {
                    atp.Y += 9;
                }

                atq.Y = atp.Y;
                // jo gates the counter. It shows when oq is positive or in page mode. A BIGIMAGES
                // list always counts as page mode, and there the position and total come from
                // LaunchFlags.p.b and LaunchFlags.p.bzp.
                if (AppState.jo)
                {
                    bool bigImages = StringCompare.a(GameList.i[0].q, "BIGIMAGES", false) == 0;
                    bool pageMode = (AppState.sm || bigImages) & (AppState.su || bigImages);
                    if (AppState.oq > 0 || pageMode)
                    {
                        int position = AppState.oq;
                        int total = itemCount;
                        if (pageMode)
                        {
                            position = LaunchFlags.p.b;
                            total = LaunchFlags.p.bzp;
                        }

                        // With dz the counter is printed compact as "position|total". Otherwise it
                        // is position, Resources.bzu.dl and total separated by spaces. X slides
                        // with the fade as shift + fadeLevel × (256 + pm): on a 4K screen at full
                        // fade with pm 0 that is 30 + 256 = 286.
                        if (customLayout == false)
                        {
                            int shift = 0;
                            if (AppState.fd > 2800 || AppState.fc > 2800)
                            {
                                shift = shift + 30;
                            }

                            if (AppState.dz)
                            {
                                if (AppState.ea)
                                {
                                    // The ea counter sits at the list's left edge, 0.68 font
                                    // heights below dx. Its alpha is 255 × fadeLevel clamped to
                                    // 0..255, so it fades with the list.
                                    int counterY = AppState.dx - Conversions.ToInteger(LaunchFlags.u[StringUtil.s("W")].Height * 0.7d) + Conversions.ToInteger(LaunchFlags.u[StringUtil.s("W")].Height * 1.38d);
                                    int counterX = Conversions.ToInteger(AppState.pn * 0.95d + AppState.fd * 0.0594d);
                                    int counterAlpha = Conversions.ToInteger(255.0d * fadeLevel);
                                    if (counterAlpha < 0)
                                        counterAlpha = 0;
                                    if (counterAlpha > 255)
                                        counterAlpha = 255;
                                    this.vi(counterX, counterY, position + "|" + total + suffix, 0, (byte)counterAlpha, false);
                                }
                                else if (AppState.mp == false)
                                {
                                    this.vi(shift + Conversions.ToInteger(fadeLevel * (256 + AppState.pm)), atp.Y, position + "|" + total + suffix, 0, 255, false);
                                }
                                else
                                {
                                    this.vi(shift + Conversions.ToInteger(fadeLevel * (256 + AppState.pm)), atp.Y, position + "|" + total + suffix, 0, 255, false);
                                }
                            }
                            else if (AppState.mp == false)
                            {
                                if (LaunchFlags.d == false)
                                {
                                    this.vi(shift + Conversions.ToInteger(fadeLevel * (256 + AppState.pm)), atp.Y, position + " " + Resources.bzu.dl + " " + total + suffix, 0, 255, false);
                                }
                                else
                                {
                                    // In LaunchFlags.d mode the counter's X comes from AppState.ni
                                    // plus 57 instead of the fade formula.
                                    this.vi(shift + Convert.ToInt32(AppState.ni) + 62 - 5, atp.Y, position + " " + Resources.bzu.dl + " " + total + suffix, 0, 255, false);
                                }
                            }
                            else
                            {
                                this.vi(shift + Conversions.ToInteger(fadeLevel * (256 + AppState.pm)), atp.Y, position + " " + Resources.bzu.dl + " " + total + suffix, 0, 255, false);
                            }
                        }
                        else if (AppState.dz)
                        {
                            // In a custom layout the counter goes to PathConstants.bzw.ae: compact
                            // through vi with dz, or spelled out through vc otherwise.
                            this.vi(PathConstants.bzw.ae.X, PathConstants.bzw.ae.Y, position + "|" + total + suffix, 0, 255, false);
                        }
                        else
                        {
                            this.vc(PathConstants.bzw.ae.X, PathConstants.bzw.ae.Y, position + " " + Resources.bzu.dl + " " + total + suffix, false, 0, -1, 255, false);
                        }
                    }
                }
            }
        }

        // Every path that does not present a rendered list ends here with false, including those
        // that printed only the counter.
        return false;
    }
}
